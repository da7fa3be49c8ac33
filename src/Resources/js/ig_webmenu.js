// ig_webmenu.js - client script of the up-level UltraWebMenu (RenderDhtmlMenu) and, as ig_webmenux.js
// (a link to this file), of the enhanced one (RenderDhtmlMenu3).
// One script drives both markups: both are registered under the one key "IGWebMenuScript", so a page
// with both kinds of menu loads only the first, and both define the same igmenu_ functions.
// Per menu the page holds igmenu_<Name>_Menu (properties) and igmenu_<Name>_Events ([handler, post]),
// items are elements with id "<Name>_i_j", sub-menus "<Name>_i_jM", and the hidden field <UniqueID>
// carries "_i_j:Chck=0|1<%;" entries back to the server.

var igmenu_m = Object.create(null);

// Startup call of every menu: reads its arrays, keeps the check state of its items in the hidden field,
// attaches the handlers the enhanced markup does not carry and raises InitializeMenu(menuId).
function igmenu_initMenu(name)
{
	var p = window["igmenu_" + name + "_Menu"], m, l, i;
	// the enhanced menu leaves out the style slot for Classic and WebStandard
	if (typeof p[2] != "number")
		p.splice(2, 0, 0);
	m = igmenu_m[name] = { n: name, p: p, e: window["igmenu_" + name + "_Events"], open: [], cur: null, t: null };
	m.main = document.getElementById(name + "_MainM");
	m.f = document.getElementById(p[0]);
	m.off = !!m.main.closest("[disabled]");
	l = document.querySelectorAll("[igchk]");
	for (i = 0; i < l.length; i++)
		if (igmenu_menuOf(l[i]) == m)
			igmenu_state(m, l[i], l[i].getAttribute("igChk") == "1");
	if (!m.main.getAttribute("onmouseover") && !m.main.querySelector("[onmouseover]"))
	{
		l = document.querySelectorAll("[submenu]");
		for (i = 0; i < l.length; i++)
			if (igmenu_menuOf(l[i]) == m)
				igmenu_attach(l[i]);
	}
	else
	{
		// keys on the focused top table itself (the items carry their own handlers)
		m.main.addEventListener("keydown", function (e) { if (e.target == m.main) igmenu_kbMD(m.main, e); });
		m.main.addEventListener("keyup", function (e) { if (e.target == m.main) igmenu_kbNav(m.main, e); });
	}
	igmenu_fire(m, 0, [name]);
}

function igmenu_attach(el)
{
	var h = { mouseover: igmenu_mouseover, mouseout: igmenu_mouseout, mousedown: igmenu_mousedown, mouseup: igmenu_mouseup,
		keydown: igmenu_kbMD, keyup: igmenu_kbNav, focusin: igmenu_kbFocus, selectstart: igmenu_selectStart }, k;
	for (k in h)
		el.addEventListener(k, (function (f) { return function (e) { f(el, e); }; })(h[k]));
}

// The menu an element belongs to, from the first id on its way up that starts with a menu's Name.
function igmenu_menuOf(el)
{
	for (; el && el.getAttribute; el = el.parentNode)
		if (el.id && igmenu_m[el.id.split("_")[0]])
			return igmenu_m[el.id.split("_")[0]];
	return null;
}

// The item (element with id "<Name>_i_j") an element is in; null for separators.
function igmenu_item(el)
{
	for (; el && el.getAttribute; el = el.parentNode)
		if (/^[^_]+(_\d+)+$/.test(el.id) && igmenu_m[el.id.split("_")[0]])
			return el.getAttribute("igSep") ? null : el;
	return null;
}

// The positioned box holding an element: the submenu='1' element, or its container='1' parent (enhanced).
function igmenu_box(el)
{
	while (!el.getAttribute("submenu"))
		el = el.parentNode;
	return el.parentNode.getAttribute && el.parentNode.getAttribute("container") ? el.parentNode : el;
}

// The enabled items of a box, in order.
function igmenu_items(m, box)
{
	var l = box.querySelectorAll("[id^='" + m.n + "_']"), r = [], i;
	for (i = 0; i < l.length; i++)
		if (igmenu_item(l[i]) == l[i] && !l[i].getAttribute("igDisabled"))
			r.push(l[i]);
	return r;
}

// The element that carries an item's class and keyboard handlers (the cell of a <tr> item).
function igmenu_cell(it)
{
	return it.tagName == "TR" ? it.cells[0] : it;
}

function igmenu_cls(el, c, on)
{
	var a = (c || "").split(" "), i;
	for (i = 0; i < a.length; i++)
		if (a[i])
			el.classList.toggle(a[i], on);
}

// Calls the client-side handler named in Events[i] with args.
function igmenu_fire(m, i, args)
{
	var f = m.e[i][0] && window[m.e[i][0]];
	if (typeof f == "function")
		f.apply(null, args);
}

// Hover look of an item: igHov or the menu's HoverItemClass, ighovimage; raises ItemHover(menuId, itemId, bHover).
function igmenu_hov(m, it, on)
{
	var img = it.getAttribute("ighovimage") && it.querySelector("img:not([igchkimg])");
	igmenu_cls(igmenu_cell(it), it.getAttribute("igHov") || m.p[4], on);
	if (img && on)
	{
		img.igSrc = img.igSrc || img.src;
		img.src = it.getAttribute("ighovimage");
	}
	else if (img && img.igSrc)
		img.src = img.igSrc;
	igmenu_fire(m, 4, [m.n, it.id, on]);
}

function igmenu_owner(m, it)
{
	for (var i = 0; i < m.open.length; i++)
		if (m.open[i].item == it)
			return true;
	return false;
}

// Makes it the current item: closes the sub-menus below its box and opens its own (unless noOpen).
function igmenu_hover(m, it, noOpen)
{
	var box = igmenu_box(it), k = m.open.length, o;
	while (k-- && m.open[k].box != box);
	o = m.open[k + 1];
	igmenu_close(m, o && o.item == it ? k + 2 : k + 1);
	if (m.cur && m.cur != it && !igmenu_owner(m, m.cur))
		igmenu_hov(m, m.cur, false);
	if (m.cur != it)
		igmenu_hov(m, it, true);
	m.cur = it;
	if (!noOpen && it.getAttribute("igChildId") && !it.getAttribute("igDisabled") && !(o && o.item == it))
		igmenu_open(m, it);
}

// Shows the sub-menu of it below a top item of a horizontal menu, else beside it;
// raises SubMenuDisplay(menuId, itemId, true).
function igmenu_open(m, it)
{
	var box = igmenu_box(document.getElementById(it.getAttribute("igChildId"))), r = it.getBoundingClientRect();
	box.style.display = "";
	if (m.p[1] == 1 && it.getAttribute("igTop"))
		igmenu_place(box, r.left, r.bottom);
	else
		igmenu_place(box, m.p[23] ? r.left - box.offsetWidth : r.right, r.top);
	if (it.getAttribute("igTop"))
		igmenu_cls(igmenu_cell(it), m.p[5], true);
	m.open.push({ item: it, box: box });
	igmenu_scroller(m, box);
	igmenu_fire(m, 3, [m.n, it.id, true]);
}

// Shows a box at window coordinates x, y.
function igmenu_place(box, x, y)
{
	var op, q;
	box.style.display = "";
	op = box.offsetParent;
	if (op && op != document.body && op != document.documentElement)
	{
		q = op.getBoundingClientRect();
		x += op.scrollLeft - q.left;
		y += op.scrollTop - q.top;
	}
	else
	{
		x += window.pageXOffset;
		y += window.pageYOffset;
	}
	box.style.left = x + "px";
	box.style.top = y + "px";
	box.style.visibility = "visible";
}

// Hides the open sub-menus from index i on.
function igmenu_close(m, i)
{
	var o;
	while (m.open.length > i)
	{
		o = m.open.pop();
		o.box.style.visibility = "hidden";
		o.box.style.display = "none";
		igmenu_cls(igmenu_cell(o.item), m.p[5], false);
		if (o.item != m.cur)
			igmenu_hov(m, o.item, false);
		igmenu_fire(m, 3, [m.n, o.item.id, false]);
	}
}

function igmenu_closeAll(m)
{
	clearTimeout(m.t);
	igmenu_close(m, 0);
	if (m.cur)
		igmenu_hov(m, m.cur, false);
	m.cur = null;
}

// The page shows a popup menu (Menu[1] 3) with igmenu_showMenu, at page coordinates x, y when given, else at
// the pointer of evnt; an item click, a mousedown outside it or Esc hides it again.
function igmenu_showMenu(menuName, evnt, x, y)
{
	var m = igmenu_m[menuName];
	igmenu_hideMenu(m);
	igmenu_place(igmenu_box(m.main), x == null ? evnt.clientX : x - window.pageXOffset, y == null ? evnt.clientY : y - window.pageYOffset);
}

// Closes the open sub-menus; a popup menu hides itself too.
function igmenu_hideMenu(m)
{
	var box = igmenu_box(m.main);
	igmenu_closeAll(m);
	if (m.p[1] == 3)
	{
		box.style.visibility = "hidden";
		box.style.display = "none";
	}
}

function igmenu_popDown(e)
{
	for (var k in igmenu_m)
		if (igmenu_m[k].p[1] == 3 && (e.type == "keydown" ? e.keyCode == 27 : igmenu_menuOf(e.target) != igmenu_m[k]))
			igmenu_hideMenu(igmenu_m[k]);
}
document.addEventListener("mousedown", igmenu_popDown);
document.addEventListener("keydown", igmenu_popDown);

// A sub-menu taller than the window scrolls: scroll images (Menu[19-22]) above and below its items.
function igmenu_scroller(m, box)
{
	var s = box.querySelector("[scrollDiv]"), top = box.getBoundingClientRect().top;
	if (!s || s.igUp || top + box.offsetHeight <= window.innerHeight)
		return;
	s.style.display = "block";
	s.style.overflow = "hidden";
	s.style.height = Math.max(window.innerHeight - top - 40, 40) + "px";
	s.igUp = igmenu_arrow(m, s, -1);
	s.igDn = igmenu_arrow(m, s, 1);
	igmenu_arrows(m, s);
}

function igmenu_arrow(m, s, d)
{
	var img = document.createElement("img");
	img.style.cssText = "display:block;margin:auto;";
	img.onmouseover = function (e)
	{
		igmenu_mouseover(img, e);
		img.igT = setInterval(function () { s.scrollTop += 8 * d; igmenu_arrows(m, s); }, 30);
	};
	img.onmouseout = function (e)
	{
		clearInterval(img.igT);
		igmenu_mouseout(img, e);
	};
	s.parentNode.insertBefore(img, d < 0 ? s : s.nextSibling);
	return img;
}

function igmenu_arrows(m, s)
{
	s.igUp.src = m.p[s.scrollTop > 0 ? 19 : 20];
	s.igDn.src = m.p[s.scrollTop + s.clientHeight < s.scrollHeight ? 21 : 22];
}

// Keeps "<addr>:Chck=0|1<%;" for the item in the hidden field, replacing an earlier entry.
function igmenu_state(m, it, on)
{
	var addr = it.id.substr(m.n.length), entries = m.f.value.split("<%;"), v = "", i;
	for (i = 0; i < entries.length; i++)
		if (entries[i] && entries[i].split(":")[0] != addr)
			v += entries[i] + "<%;";
	m.f.value = v + addr + ":Chck=" + (on ? 1 : 0) + "<%;";
}

// Click on an item: a check item toggles (ItemChecked, then :Check/:Uncheck when the server listens);
// any other raises ItemClick, then goes to its URL or posts :MenuClick when the server listens.
function igmenu_click(m, it, target)
{
	var id = it.id, on, g, a, url, frame;
	if (m.off || it.getAttribute("igDisabled"))
		return;
	if (it.getAttribute("igChk") != null)
	{
		on = it.getAttribute("igChk") != "1";
		it.setAttribute("igChk", on ? "1" : "0");
		g = it.querySelector("[igchkimg]");
		if (g && g.tagName == "IMG")
			g.src = m.p[on ? 15 : 16];
		else if (g)
			g.textContent = on ? "a" : "";
		igmenu_fire(m, 1, [m.n, id, on]);
		// posting now: the field keeps the old state and the verb sets the new one, so the server
		// raises MenuItemChecked with the right old value
		igmenu_state(m, it, m.e[1][1] ? !on : on);
		if (m.e[1][1])
			__doPostBack(m.p[0], id + (on ? ":Check" : ":Uncheck"));
		return;
	}
	igmenu_fire(m, 2, [m.n, id]);
	igmenu_hideMenu(m);
	a = m.p[7] && it.querySelector("a[href]");
	if (a)
	{
		if (!a.contains(target))
			a.click();
		return;
	}
	url = it.getAttribute("igUrl") || m.p[25];
	frame = it.getAttribute("igFrame") || m.p[26];
	if (url && frame)
		window.open(url, frame);
	else if (url)
		location.href = url;
	else if (m.e[2][1])
		__doPostBack(m.p[0], id + ":MenuClick");
}

// Mouse handlers of the menu tables (t is the table, the item comes from the event).
function igmenu_mouseover(t, e)
{
	var m = igmenu_menuOf(t), it = igmenu_item(e.target);
	if (!m || m.off)
		return;
	clearTimeout(m.t);
	if (it && it != m.cur)
		igmenu_hover(m, it);
}

function igmenu_mouseout(t, e)
{
	var m = igmenu_menuOf(t);
	if (!m || igmenu_menuOf(e.relatedTarget) == m)
		return;
	if (m.cur && !igmenu_owner(m, m.cur))
	{
		igmenu_hov(m, m.cur, false);
		m.cur = null;
	}
	clearTimeout(m.t);
	m.t = setTimeout(function () { igmenu_closeAll(m); }, +m.p[14] || 1000);
}

function igmenu_mousedown(t, e)
{
	var m = igmenu_menuOf(t);
	if (m)
		m.down = igmenu_item(e.target);
}

function igmenu_mouseup(t, e)
{
	var m = igmenu_menuOf(t), it = igmenu_item(e.target);
	if (m && it && it == m.down && e.button == 0)
		igmenu_click(m, it, e.target);
}

function igmenu_selectStart()
{
	if (window.event)
		window.event.preventDefault();
}

// Keyboard: focus makes the item current; keydown clicks on Enter; keyup moves with the arrows
// (along a horizontal top row with Left/Right, Down opens; elsewhere Up/Down, Right opens, Left goes back)
// and closes on Esc.
function igmenu_kbFocus(el, e)
{
	var it = igmenu_item(e.target), m = igmenu_menuOf(it);
	if (it && m && it != m.cur)
		igmenu_hover(m, it);
}

function igmenu_kbMD(el, e)
{
	var m = igmenu_menuOf(el), it = igmenu_item(e.target) || m.cur, k = e.keyCode;
	if (k == 13 || k == 27 || (k >= 37 && k <= 40))
		e.preventDefault();
	if (k == 13 && it)
		igmenu_click(m, it, e.target);
}

function igmenu_kbNav(el, e)
{
	var m = igmenu_menuOf(el), it = igmenu_item(e.target) || m.cur, k = e.keyCode, row, l, i, next, o;
	if (k == 27)
	{
		igmenu_closeAll(m);
		return m.main.focus();
	}
	if (k < 37 || k > 40)
		return;
	if (!it)
		next = igmenu_items(m, igmenu_box(m.main))[0];
	else
	{
		row = m.p[1] == 1 && it.getAttribute("igTop");
		l = igmenu_items(m, igmenu_box(it));
		i = l.indexOf(it);
		o = m.open[m.open.length - 1];
		if (k == (row ? 39 : 40) || k == (row ? 37 : 38))
			next = l[(i + (k == 39 || k == 40 ? 1 : -1) + l.length) % l.length];
		else if (k == (row ? 40 : 39) && it.getAttribute("igChildId"))
		{
			igmenu_hover(m, it);
			next = igmenu_items(m, igmenu_box(document.getElementById(it.getAttribute("igChildId"))))[0];
		}
		else if (k == 37 && !row && o && o.box == igmenu_box(it))
		{
			igmenu_close(m, m.open.length - 1);
			igmenu_hover(m, o.item, true);
			return igmenu_focus(o.item);
		}
	}
	if (next)
	{
		igmenu_hover(m, next, true);
		igmenu_focus(next);
	}
}

function igmenu_focus(it)
{
	var t = igmenu_cell(it);
	t = t.getAttribute("onkeydown") ? t : t.querySelector("[onkeydown]") || t;
	if (!t.hasAttribute("tabindex"))
		t.tabIndex = -1;
	t.focus();
}
