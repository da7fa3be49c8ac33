// ig_webtree.js - client script of the up-level UltraWebTree (RenderDhtmlTree).
// Reads igtree_<Name>_Tree/_Levels/_Events/_cs, drives the rendered node divs and keeps the
// client state in the hidden field (<WebTree SelectedNode=..><Nodes><id attr=../></Nodes></WebTree>).

var igtree_trees = {};
var igtree_editing = null;
var igtree_dragNode = null;

function igtree_getElementById(id)
{
	return document.getElementById(id);
}

function igtree_initTree(name)
{
	var p = window["igtree_" + name + "_Tree"];
	var t = {
		Id: name, UniqueId: p[0], Props: p, Levels: window["igtree_" + name + "_Levels"] || [],
		Events: window["igtree_" + name + "_Events"] || [], ClientState: window["igtree_" + name + "_cs"] || [],
		Element: document.getElementById("T_" + name), sel: p[15], scroll: null, state: {}, orig: {}, order: [], img: {}
	};
	igtree_trees[name] = t;
	igtree_prepare(t, t.Element);
	if (p[15])
		igtree_setSelected(t, p[15], true);
	var n = p[16] && document.getElementById(p[16]);
	if (n)
		t.Element.scrollTop = n.offsetTop - t.Element.offsetTop;
	// Automatic load on demand re-binds from the expanded nodes: send them all.
	if (p[10] == 2)
		for (var i = 0; i < t.ClientState.length; i++)
			if (t.ClientState[i][1] == 1)
				igtree_setState(t, name + t.ClientState[i][0], "Expanded", "true", "");
	igtree_fireEvent(t, 11, name);
	return t;
}

// Learns the expander images of the nodes under root and makes them draggable if the tree allows it.
function igtree_prepare(t, root)
{
	var imgs = root.querySelectorAll("img[imgType=exp]"), i, c, node;
	for (i = 0; i < imgs.length; i++)
	{
		node = igtree_nodeFromElement(t, imgs[i]);
		c = node && document.getElementById("M_" + node.id);
		if (c)
			t.img[igtree_kind(t, node) + igtree_isExpanded(c)] = imgs[i].src;
	}
	if (t.Props[21])
	{
		var nodes = root.querySelectorAll("div[id^='" + t.Id + "_']");
		for (i = 0; i < nodes.length; i++)
			nodes[i].draggable = true;
	}
}

// The node div an element belongs to (id '<Name>_i_j').
function igtree_nodeFromElement(t, el)
{
	for (; el && el != t.Element; el = el.parentNode)
		if (el.tagName == "DIV" && el.id && el.id.indexOf(t.Id + "_") == 0)
			return el;
	return null;
}

// Node object handed to the drag handlers.
function igtree_getNodeById(id)
{
	var el = document.getElementById(id);
	return el ? { Id: id, Element: el, getText: function () { return igtree_textElement(el).textContent; } } : null;
}

function igtree_textElement(node)
{
	return node.querySelector("span[igtxt]");
}

// Element that carries the node's classes: the node div with FullNodeSelect, else its text span.
function igtree_styleElement(t, node)
{
	return t.Props[41] ? node : igtree_textElement(node);
}

function igtree_setClass(el, cls, on)
{
	var c = (cls || "").split(" "), i;
	for (i = 0; i < c.length; i++)
		if (el && c[i])
			el.classList[on ? "add" : "remove"](c[i]);
}

function igtree_isExpanded(c)
{
	return c.style.display != "none";
}

// Position of a node among its shown siblings, as the server picks its line image: O only, F first root, L last, M middle.
function igtree_kind(t, node)
{
	var a = node.id.split("_"), n = +a[a.length - 1], pre = a.slice(0, a.length - 1).join("_") + "_";
	var prev = document.getElementById(pre + (n - 1)), next = document.getElementById(pre + (n + 1));
	if (a.length > 2)
		return next ? "M" : "L";
	return !prev && !next ? "O" : !prev ? "F" : !next ? "L" : "M";
}

function igtree_setExpandImage(t, node, expanded)
{
	var img = node.querySelector("img[imgType=exp]"), p = t.Props, k;
	if (!img)
		return;
	if (p[8])
		img.src = expanded ? p[4] : p[3];
	else
	{
		k = igtree_kind(t, node);
		t.img[k + !expanded] = img.src;
		img.src = p[33]["OFLM".indexOf(k) + (expanded ? 0 : 4)] || t.img[k + expanded] || (expanded ? p[4] : p[3]);
	}
}

// Expands or collapses a node on the client; quiet: no postback (single branch expand of the siblings).
function igtree_expand(t, node, expand, quiet)
{
	var p = t.Props, id = node.id, c = document.getElementById("M_" + id), i, sib;
	if (!c || !p[31] || igtree_isExpanded(c) == expand)
		return;
	if (expand && p[9])
	{
		sib = c.parentNode.children;
		for (i = 0; i < sib.length; i++)
			if (sib[i] != node && sib[i].id.indexOf(t.Id + "_") == 0)
				igtree_expand(t, sib[i], false, true);
	}
	c.style.display = expand ? "" : "none";
	igtree_setExpandImage(t, node, expand);
	igtree_setState(t, id, "Expanded", expand ? "true" : "false", expand ? "false" : "true");
	igtree_fireEvent(t, expand ? 16 : 15, t.Id, id);
	if (expand && c.getAttribute("igPop") == "false")
		igtree_demandLoad(t, node, c);
	else if (!quiet && t.Events[expand ? 16 : 15][1])
		igtree_postBack(t, "");
}

function igtree_toggle(t, node)
{
	var c = document.getElementById("M_" + node.id);
	if (c)
		igtree_expand(t, node, !igtree_isExpanded(c));
}

// Loads the children of a node that has none yet: Manual and Automatic post back, the rest ask the tree by smart callback.
function igtree_demandLoad(t, node, c)
{
	var p = t.Props, id = node.id, a = id.substring(t.Id.length + 1).split("_"), chain = "", i;
	igtree_fireEvent(t, 17, t.Id, id);
	if (p[10] == 1)
		return igtree_postBack(t, id + ":DemandLoad");
	if (p[10] == 2)
		return igtree_postBack(t, "");
	// one flag per ancestor of the children, nearest first: 1 when it has a next sibling
	for (i = a.length; i > 0; i--)
		chain += document.getElementById(t.Id + "_" + a.slice(0, i - 1).concat(+a[i - 1] + 1).join("_")) ? "1" : "0";
	c.innerHTML = p[37];
	ig_smartCallback(t.UniqueId, { nodeId: id, dataPath: node.getAttribute("igPath") || "", displayChain: chain, level: a.length - 1 },
		function (html)
		{
			c.innerHTML = html;
			c.setAttribute("igPop", "true");
			igtree_prepare(t, c);
		},
		function (err)
		{
			c.innerHTML = err;
		});
}

// Client state kept for the server; a value set back to what it was is dropped.
function igtree_setState(t, id, name, value, orig)
{
	var s = t.state[id], k = id + " " + name;
	if (!s)
	{
		s = t.state[id] = {};
		t.order.push(id);
	}
	if (!(k in t.orig))
		t.orig[k] = orig;
	if (t.orig[k] === value)
		delete s[name];
	else
		s[name] = value;
	igtree_writeState(t);
}

// Attribute values are URL-decoded twice by the server, the second time as UTF-7: write the value
// in UTF-7 (every character outside the direct set as its own +base64- run), then escape every byte.
function igtree_escape(v)
{
	var b = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
	return String(v).replace(/[^A-Za-z0-9'(),.\/:? -]/g, function (ch)
	{
		var c = ch.charCodeAt(0);
		return "+" + b.charAt(c >> 10) + b.charAt((c >> 4) & 63) + b.charAt((c & 15) << 2) + "-";
	}).replace(/[^A-Za-z0-9]/g, function (ch) { return "%" + ch.charCodeAt(0).toString(16); });
}

function igtree_writeState(t)
{
	var f = document.getElementById(t.UniqueId), x = "<WebTree", i, n, a, s;
	if (!f)
		return;
	if (t.sel != t.Props[15])
		x += " SelectedNode=\"" + t.sel + "\"";
	if (t.scroll != null)
		x += " ScrollTopPos=\"" + t.scroll + "\"";
	x += "><Nodes>";
	for (i = 0; i < t.order.length; i++)
	{
		s = t.state[t.order[i]];
		a = "";
		for (n in s)
			a += " " + n + "=\"" + igtree_escape(s[n]) + "\"";
		if (a)
			x += "<" + t.order[i] + a + "/>";
	}
	f.value = encodeURIComponent(x + "</Nodes></WebTree>");
}

function igtree_postBack(t, arg)
{
	__doPostBack(t.UniqueId, arg);
}

// Calls the client handler named in Events[i] with the remaining arguments; returns its result.
function igtree_fireEvent(t, i)
{
	var ev = t.Events[i], f = ev && ev[0] && window[ev[0]];
	if (typeof f == "function")
		return f.apply(null, Array.prototype.slice.call(arguments, 2));
}

function igtree_setSelected(t, id, on)
{
	var node = document.getElementById(id), img, src;
	if (!node)
		return;
	igtree_setClass(igtree_styleElement(t, node), node.getAttribute("HiliteClass") || t.Props[1], on);
	img = node.querySelector("img[igimg]");
	if (!img)
		return;
	if (on)
	{
		if (!node.getAttribute("igUnselImage"))
			node.setAttribute("igUnselImage", img.getAttribute("src"));
		src = node.getAttribute("igSelImage") || t.Props[12];
	}
	else
		src = node.getAttribute("igUnselImage");
	if (src)
		img.src = src;
}

// Selects a node (null: none); returns true when the selection changed.
function igtree_select(t, node)
{
	var id = node ? node.id : "", old = t.sel;
	if (!t.Props[5] || id == old || igtree_fireEvent(t, 6, t.Id, old, id) === true)
		return false;
	if (old)
		igtree_setSelected(t, old, false);
	t.sel = id;
	if (node)
	{
		igtree_setSelected(t, id, true);
		node.scrollIntoView({ block: "nearest" });
	}
	igtree_writeState(t);
	igtree_fireEvent(t, 2, t.Id, id);
	return true;
}

// A click on the node itself: select, NodeClick handler, expand on click, then navigate or post back.
function igtree_click(t, node, button, inAnchor)
{
	var p = t.Props, changed = igtree_select(t, node), url = node.getAttribute("igUrl") || p[19], frame;
	igtree_fireEvent(t, 14, t.Id, node.id, button);
	if (p[39])
		igtree_toggle(t, node);
	if (url && !inAnchor)
	{
		frame = node.getAttribute("igFrame") || p[20];
		if (frame)
			window.open(url, frame);
		else
			location.href = url;
	}
	else if (!inAnchor && t.Events[14][1])
		igtree_postBack(t, node.id + ":Clicked");
	else if (changed && t.Events[2][1])
		igtree_postBack(t, "");
}

function igtree_check(t, node, box)
{
	var v = box.checked;
	igtree_setState(t, node.id, "Checked", v ? "true" : "false", v ? "false" : "true");
	igtree_fireEvent(t, 8, t.Id, node.id, v);
	if (t.Events[8][1])
		igtree_postBack(t, "");
}

function igtree_nodeclick(e, name)
{
	var t = igtree_trees[name], el = e.target, node = t && igtree_nodeFromElement(t, el);
	if (!node || !t.Props[18] || node.getAttribute("nodeDisabled"))
		return;
	if (el.getAttribute("imgType") == "exp")
		igtree_toggle(t, node);
	else if (el.getAttribute("igchk"))
		igtree_check(t, node, el);
	else
		igtree_click(t, node, e.button, !!(el.closest && el.closest("a")));
}

function igtree_dblclick(e, name)
{
	var t = igtree_trees[name], node = t && igtree_nodeFromElement(t, e.target);
	if (node && !e.target.getAttribute("imgType") && !e.target.getAttribute("igchk"))
		igtree_beginedit(t, node);
}

function igtree_contextmenu(e, name)
{
}

function igtree_selectStart()
{
	var e = window.event;
	if (e && e.target.tagName != "INPUT")
		e.preventDefault();
}

function igtree_onscroll(name)
{
	var t = igtree_trees[name];
	if (t)
	{
		t.scroll = t.Element.scrollTop;
		igtree_writeState(t);
	}
}

function igtree_hover(t, node)
{
	if (t.hover)
		igtree_setClass(igtree_styleElement(t, t.hover), t.hover.getAttribute("HoverClass") || t.Props[2], false);
	t.hover = node;
	if (node)
		igtree_setClass(igtree_styleElement(t, node), node.getAttribute("HoverClass") || t.Props[2], true);
}

function igtree_mouseover(e, name)
{
	var t = igtree_trees[name], node = t && igtree_nodeFromElement(t, e.target);
	if (t && node != t.hover)
		igtree_hover(t, node && !node.getAttribute("nodeDisabled") ? node : null);
}

function igtree_mouseout(e, name)
{
	var t = igtree_trees[name];
	if (t && t.hover && igtree_nodeFromElement(t, e.relatedTarget) != t.hover)
		igtree_hover(t, null);
}

// Arrows move the selection and expand/collapse, Enter clicks, space checks, F2 edits.
function igtree_keydown(e, name)
{
	var t = igtree_trees[name], k = e.keyCode, cur, nodes, i, next = null, c, box;
	if (!t || e.target.id == name + "_tb")
		return;
	igtree_fireEvent(t, 12, name, k);
	cur = t.sel && document.getElementById(t.sel);
	nodes = Array.prototype.filter.call(t.Element.querySelectorAll("div[id^='" + name + "_']"), function (n) { return n.getClientRects().length > 0; });
	i = nodes.indexOf(cur);
	c = cur && document.getElementById("M_" + cur.id);
	if (k == 38 || k == 40)
		next = nodes[i < 0 ? 0 : i + (k == 38 ? -1 : 1)];
	else if (k == 39 && cur)
	{
		if (c && !igtree_isExpanded(c))
			igtree_expand(t, cur, true);
		else if (nodes[i + 1] && nodes[i + 1].id.indexOf(cur.id + "_") == 0)
			next = nodes[i + 1];
	}
	else if (k == 37 && cur)
	{
		if (c && igtree_isExpanded(c))
			igtree_expand(t, cur, false);
		else
			next = document.getElementById(cur.id.substring(0, cur.id.lastIndexOf("_")));
	}
	else if (k == 13 && cur)
		igtree_click(t, cur, 0, false);
	else if (k == 32 && cur && (box = cur.querySelector("input[igchk]")) && !box.disabled)
	{
		box.checked = !box.checked;
		igtree_check(t, cur, box);
	}
	else if (k == 113 && cur)
		igtree_beginedit(t, cur);
	else
		return;
	e.preventDefault();
	if (next && igtree_select(t, next) && t.Events[2][1])
		igtree_postBack(t, "");
}

function igtree_keyup(e, name)
{
	var t = igtree_trees[name];
	if (t && e.target.id != name + "_tb")
		igtree_fireEvent(t, 13, name, e.keyCode);
}

// Node editing in the edit box <Name>_tb placed over the node text.
function igtree_beginedit(t, node)
{
	var tb = document.getElementById(t.Id + "_tb"), span = igtree_textElement(node), r, op, o, left, top;
	if (!t.Props[6] || !tb || igtree_editing || igtree_fireEvent(t, 4, t.Id, node.id) === true)
		return;
	igtree_editing = { t: t, node: node };
	tb.value = span.textContent;
	tb.style.display = "";
	r = span.getBoundingClientRect();
	op = tb.offsetParent;
	if (op && op != document.body)
	{
		o = op.getBoundingClientRect();
		left = r.left - o.left - op.clientLeft + op.scrollLeft;
		top = r.top - o.top - op.clientTop + op.scrollTop;
	}
	else
	{
		left = r.left + window.pageXOffset;
		top = r.top + window.pageYOffset;
	}
	tb.style.left = left + "px";
	tb.style.top = top + "px";
	if (!tb.className)
		tb.style.width = Math.max(r.width + 20, 80) + "px";
	tb.focus();
	tb.select();
	igtree_fireEvent(t, 0, t.Id, node.id);
}

function igtree_endedit(accept)
{
	var ed = igtree_editing, t, id, tb, v, span, old, changed = false;
	if (!ed)
		return;
	igtree_editing = null;
	t = ed.t;
	id = ed.node.id;
	tb = document.getElementById(t.Id + "_tb");
	v = tb.value;
	span = igtree_textElement(ed.node);
	old = span.textContent;
	tb.style.display = "none";
	if (accept && v != old && igtree_fireEvent(t, 5, t.Id, id, v) !== true && igtree_fireEvent(t, 7, t.Id, id, v) !== true)
	{
		(span.querySelector("a") || span).textContent = v;
		igtree_setState(t, id, "Text", v, old);
		igtree_fireEvent(t, 3, t.Id, id);
		changed = true;
	}
	igtree_fireEvent(t, 1, t.Id, id);
	if (changed && t.Events[1][1])
		igtree_postBack(t, "");
}

function igtree_editKeyDown(e, name)
{
	var ed = igtree_editing;
	if (!ed)
		return;
	igtree_fireEvent(ed.t, 9, name, ed.node.id, e.keyCode);
	if (e.keyCode == 13 || e.keyCode == 27)
	{
		e.preventDefault();
		igtree_endedit(e.keyCode == 13);
		ed.t.Element.focus();
	}
}

function igtree_editKeyUp(e, name)
{
	var ed = igtree_editing;
	if (ed)
		igtree_fireEvent(ed.t, 10, name, ed.node.id, e.keyCode);
}

function igtree_editClickHandler()
{
	if (window.event)
		window.event.stopPropagation();
}

// Drag and drop (HTML5): drop on a node posts back <target>:Dropped:<source node id>:<data>.
function igtree_dragstart(e, name)
{
	var t = igtree_trees[name], node = t && igtree_nodeFromElement(t, e.target);
	if (!node)
		return;
	igtree_dragNode = node;
	e.dataTransfer.setData("text", igtree_textElement(node).textContent);
	igtree_fireEvent(t, 23, t, igtree_getNodeById(node.id), e.dataTransfer, e);
}

function igtree_drag(e, name)
{
	var t = igtree_trees[name];
	if (t && igtree_dragNode)
		igtree_fireEvent(t, 18, t, igtree_getNodeById(igtree_dragNode.id), e.dataTransfer, e);
}

function igtree_dragend(e, name)
{
	var t = igtree_trees[name];
	if (t && igtree_dragNode)
		igtree_fireEvent(t, 19, t, igtree_getNodeById(igtree_dragNode.id), e.dataTransfer, e);
	igtree_dragNode = null;
}

function igtree_dragenter(e, name)
{
	var t = igtree_trees[name], node = t && igtree_nodeFromElement(t, e.target);
	if (!node)
		return;
	e.preventDefault();
	igtree_hover(t, node);
	igtree_fireEvent(t, 20, t, igtree_getNodeById(node.id), e.dataTransfer, e);
}

function igtree_dragover(e, name)
{
	var t = igtree_trees[name], node = t && igtree_nodeFromElement(t, e.target);
	if (!node)
		return;
	e.preventDefault();
	igtree_fireEvent(t, 22, t, igtree_getNodeById(node.id), e.dataTransfer, e);
}

function igtree_dragleave(e, name)
{
	var t = igtree_trees[name], node = t && igtree_nodeFromElement(t, e.target);
	if (node)
		igtree_fireEvent(t, 21, t, igtree_getNodeById(node.id), e.dataTransfer, e);
}

function igtree_drop(e, name)
{
	var t = igtree_trees[name], node = t && igtree_nodeFromElement(t, e.target), src = igtree_dragNode ? igtree_dragNode.id : "";
	if (!node)
		return;
	e.preventDefault();
	igtree_hover(t, null);
	if (igtree_fireEvent(t, 24, t, igtree_getNodeById(node.id), e.dataTransfer, e) !== true && t.Events[24][1])
		igtree_postBack(t, node.id + ":Dropped:" + src + ":" + encodeURIComponent(e.dataTransfer.getData("text")));
}
