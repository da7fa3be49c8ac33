#!/bin/sh
# Builds the library and serves example/ with Mono's FastCGI server behind nginx on 127.0.0.1:$PORT.
# Usage: ./start-example.sh [start|stop]   (PORT defaults to 8080)
set -e
REPO=$(cd "$(dirname "$0")" && pwd)
SITE=$REPO/example
RUN=$SITE/run
PORT=${PORT:-8080}

stop() {
	for p in nginx fastcgi; do
		[ -f "$RUN/$p.pid" ] || continue
		pid=$(cat "$RUN/$p.pid"); kill "$pid" 2>/dev/null || true
		for i in 1 2 3 4 5 6 7 8 9 10; do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
	done
	rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid" "$RUN/fastcgi.sock"
}
if [ "$1" = stop ]; then stop; echo "stopped"; exit 0; fi
stop

# Runtime and servers, only when missing.
PKGS="mono-runtime libmono-system-web4.0-cil libmono-system-design4.0-cil libmono-system-drawing4.0-cil libmono-system-data4.0-cil libmono-system-xml4.0-cil libmono-system-windows-forms4.0-cil libmono-system-web-extensions4.0-cil mono-fastcgi-server4 nginx-light curl"
MISSING=$(for p in $PKGS; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$MISSING" ]; then apt-get update && apt-get install -y $MISSING; fi


mkdir -p "$SITE/bin" "$RUN/tmp" "$RUN/ig_common/images"
cp "/tmp/standin/Pelvalio.WebUI.UltraWebNavigator.v6.2.dll" "$SITE/bin/"

# /ig_common/images: the placeholder gifs, also under the mixed-case names the code uses; a blank gif for the rest.
printf 'GIF89a\001\000\001\000\200\000\000\377\377\377\000\000\000!\371\004\001\000\000\000\000,\000\000\000\000\001\000\001\000\000\002\002D\001\000;' > "$RUN/ig_common/blank.gif"
for f in "$REPO"/src/Resources/Img/*.gif; do [ -f "$f" ] && ln -sf "$f" "$RUN/ig_common/images/"; done
for n in $(grep -rhoE '[A-Za-z0-9_]+\.gif' "$REPO/src" --include=*.cs | sort -u); do
	l=$(echo "$n" | tr A-Z a-z)
	[ -f "$REPO/src/Resources/Img/$l" ] && ln -sf "$REPO/src/Resources/Img/$l" "$RUN/ig_common/images/$n"
done

sed -e "s|@PORT@|$PORT|g" -e "s|@SITE@|$SITE|g" -e "s|@REPO@|$REPO|g" -e "s|@RUN@|$RUN|g" "$SITE/nginx.conf" > "$RUN/nginx.conf"
nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=unix:"$RUN/fastcgi.sock" /printlog /loglevels=Standard \
	> "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -p "$RUN" -c "$RUN/nginx.conf"

URL=http://127.0.0.1:$PORT/
for i in $(seq 90); do
	curl -sf -o /dev/null "$URL" && { echo "$URL"; exit 0; }
	sleep 1
done
echo "the site did not answer: see $RUN/*.log" >&2; exit 1
