// Headless Chromium on the example site, shared by the browser tests: one browser per test file.
const { before, after } = require('node:test');
const { chromium } = require('playwright-core');

const BASE_URL = process.env.BASE_URL || 'http://127.0.0.1:8080/';
let browser;

before(async () => {
	browser = await chromium.launch({
		executablePath: '/usr/bin/chromium',
		args: ['--headless', '--no-sandbox', '--disable-gpu', '--disable-quic', '--no-first-run',
			'--disable-background-networking', '--disable-component-update', '--disable-sync'],
	});
});

after(async () => {
	await browser.close();
});

// Opens a page of the site with the trial alert dismissed; waits for ready() when given.
async function openPage(path, ready) {
	const page = await browser.newPage();
	page.on('dialog', (d) => d.dismiss()); // the trial alert
	await page.goto(new URL(path, BASE_URL).href);
	if (ready)
		await page.waitForFunction(ready);
	return page;
}

module.exports = { openPage };
