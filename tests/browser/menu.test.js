// Menus in headless Chromium: the up-level ones of example/Menus.aspx (a horizontal ig_webmenu.js menu, a vertical
// enhanced one and a popup) and the down-level one of example/Default.aspx (HierMenus arrays shown by stubs/HM_Loader.js).
const { test } = require('node:test');
const assert = require('node:assert');
const { openPage } = require('./site');

const open = () => openPage('Menus.aspx', () => window.igmenu_m && igmenu_m.UpMenu && igmenu_m.XMenu && igmenu_m.PopMenu);

const visible = (page, sel) => page.isVisible(sel);

test('hovering an item opens its sub-menu in both up-level menus', async () => {
	const page = await open();
	assert.strictEqual(await visible(page, '#UpMenu_2M'), false);
	await page.hover('#UpMenu_2');
	assert.strictEqual(await visible(page, '#UpMenu_2M'), true);
	await page.hover('#UpMenu_2_2');
	assert.strictEqual(await visible(page, '#UpMenu_2_2M'), true);
	assert.strictEqual(await visible(page, '#XMenu_1M'), false);
	await page.mouse.move(600, 600); // the pointer leaves: the open sub-menus close
	await page.waitForSelector('#UpMenu_2M', { state: 'hidden' });
	await page.hover('#XMenu_1');
	assert.strictEqual(await visible(page, '#XMenu_1M'), true);
	// the item below the separator starts a row of its own
	const bold = await page.locator('#XMenu_3').boundingBox(), colours = await page.locator('#XMenu_1').boundingBox();
	assert.strictEqual(bold.x, colours.x);
	await page.close();
});

test('a click on a sub-item raises MenuItemClicked', async () => {
	const page = await open();
	await page.hover('#UpMenu_1');
	await Promise.all([page.waitForNavigation(), page.click('#UpMenu_1_2')]);
	assert.match(await page.textContent('#Events'), /UpMenu MenuItemClicked:Save/);
	await page.hover('#XMenu_1');
	await Promise.all([page.waitForNavigation(), page.click('#XMenu_1_2')]);
	assert.match(await page.textContent('#Events'), /XMenu MenuItemClicked:Green/);
	await page.close();
});

test('a check item raises MenuItemChecked and stays checked over the next postback', async () => {
	const page = await open();
	await page.hover('#UpMenu_2');
	await Promise.all([page.waitForNavigation(), page.click('#UpMenu_2_1')]);
	assert.match(await page.textContent('#Events'), /UpMenu MenuItemChecked:Status bar/);
	assert.strictEqual(await page.getAttribute('#UpMenu_2_1', 'igChk'), '1');
	await Promise.all([page.waitForNavigation(), page.click('#Post')]);
	assert.strictEqual(await page.getAttribute('#UpMenu_2_1', 'igChk'), '1');
	await page.close();
});

test('a client-side event handler runs', async () => {
	const page = await open();
	await page.hover('#UpMenu_1');
	assert.match(await page.textContent('#ClientLog'), /SubMenuDisplay:UpMenu_1;/);
	await page.evaluate(() => { window.__doPostBack = () => {}; });
	await page.click('#XMenu_1 [igtxt]');
	assert.match(await page.textContent('#ClientLog'), /ItemClick:XMenu_1;/);
	await page.close();
});

test('a right-click shows the popup menu at the pointer; a click outside hides it, a sub-item raises MenuItemClicked', async () => {
	const page = await open();
	const area = await page.locator('#PopArea').boundingBox();
	await page.mouse.click(area.x + 20, area.y + 30, { button: 'right' });
	const box = await page.locator('#PopMenu_MainM').boundingBox();
	assert.deepStrictEqual([box.x, box.y], [area.x + 20, area.y + 30]);
	await page.mouse.click(600, 10);
	assert.strictEqual(await visible(page, '#PopMenu_MainM'), false);
	await page.click('#PopArea', { button: 'right' });
	await page.hover('#PopMenu_3');
	assert.strictEqual(await visible(page, '#PopMenu_3M'), true);
	await Promise.all([page.waitForNavigation(), page.click('#PopMenu_3_2')]);
	assert.match(await page.textContent('#Events'), /PopMenu MenuItemClicked:Picture/);
	await page.close();
});

test('the down-level menu opens on hover and a click on a sub-item raises MenuItemClicked', async () => {
	const page = await openPage('Default.aspx');
	await page.hover('a:text-is("File")');
	await Promise.all([page.waitForNavigation(), page.click('a:text-is("Open")')]);
	assert.match(await page.textContent('#Msg'), /MenuItemClicked: Open/);
	await page.close();
});
