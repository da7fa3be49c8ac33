// Up-level tree (example/UpLevelTree.aspx, ig_webtree.js + ig_shared.js) in headless Chromium.
const { test } = require('node:test');
const assert = require('node:assert');
const { openPage } = require('./site');

const open = () => openPage('UpLevelTree.aspx', () => window.oUpTree);

const shown = (page, id) => page.evaluate((id) => document.getElementById(id).style.display != 'none', id);

test('expands and collapses on the client without a postback', async () => {
	const page = await open();
	await page.evaluate(() => { window.samePage = true; });
	assert.strictEqual(await page.getAttribute('#T_UpTree', 'title'), "The kitchen garden's tree");
	assert.strictEqual(await shown(page, 'M_UpTree_1'), false);
	await page.click('#UpTree_1 img[imgType=exp]');
	assert.strictEqual(await shown(page, 'M_UpTree_1'), true);
	await page.click('#UpTree_1 img[imgType=exp]');
	assert.strictEqual(await shown(page, 'M_UpTree_1'), false);
	assert.strictEqual(await page.evaluate(() => window.samePage), true);
	await page.close();
});

test('a click on a node raises NodeClicked', async () => {
	const page = await open();
	await Promise.all([page.waitForNavigation(), page.click('#UpTree_2 span[igtxt]')]);
	assert.match(await page.textContent('#Events'), /NodeClicked:Vegetables/);
	await page.close();
});

test('a checked box and an expanded node reach the server on the next postback', async () => {
	const page = await open();
	await page.click('#UpTree_1 img[imgType=exp]');
	await page.click('#UpTree_1_1 input[igchk]');
	await Promise.all([page.waitForNavigation(), page.click('#Post')]);
	const events = await page.textContent('#Events');
	assert.match(events, /NodeChecked False->True:Apple/);
	assert.match(events, /NodeExpanded:Fruit/);
	await page.close();
});

test('a smart-callback load on demand inserts the children', async () => {
	const page = await open();
	await page.click('#UpTree_3 img[imgType=exp]');
	await page.waitForSelector('#UpTree_3_2');
	assert.match(await page.textContent('#M_UpTree_3'), /Load on demand child 1.*Load on demand child 2/s);
	await page.close();
});

test('a client-side event handler runs', async () => {
	const page = await open();
	await page.click('#UpTree_2 input[igchk]');
	assert.match(await page.textContent('#ClientLog'), /NodeChecked:UpTree_2:true/);
	await page.close();
});
