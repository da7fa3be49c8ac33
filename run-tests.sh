#!/usr/bin/env bash
# Builds the library and the tests, serves the example site (./start-example.sh), runs the xunit tests
# under Mono and the browser tests under node, and ends with one line "N passed, N failed".
set -u
cd "$(dirname "$0")"
export PORT="${PORT:-8080}" BASE_URL="http://127.0.0.1:${PORT:-8080}/"
./start-example.sh || { echo "0 passed, 1 failed"; exit 1; }
trap './start-example.sh stop >/dev/null 2>&1' EXIT

passed=0; failed=0
dotnet build tests/UltraWebNavigator.Tests -c Release -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
mono "$runner" tests/UltraWebNavigator.Tests/bin/Release/net48/UltraWebNavigator.Tests.dll -noshadow -noappdomain | tee /tmp/xunit.out
line=$(grep -E 'Total: [0-9]+' /tmp/xunit.out | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); fail=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
err=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skip=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
if [ -z "$line" ]; then failed=$((failed+1)); else passed=$((passed+total-fail-skip)); failed=$((failed+fail+err)); fi

if ls tests/browser/*.test.js >/dev/null 2>&1; then
  [ -x /usr/bin/chromium ] || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq chromium >/dev/null; }
  (cd tests/browser && npm install --no-audit --no-fund --silent)
  node --test --test-reporter=tap tests/browser/ | tee /tmp/node.out
  p=$(grep -E '^# pass [0-9]+' /tmp/node.out | awk '{print $3}'); f=$(grep -E '^# fail [0-9]+' /tmp/node.out | awk '{print $3}')
  if [ -z "$p" ]; then failed=$((failed+1)); else passed=$((passed+p)); failed=$((failed+f)); fi
fi

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
