// HM_Loader.js - a small stand-in for DHTML Lab's HierMenus loader, which is outside code (not part of this
// product, not shipped with it). Written only from what RenderDownLevelMenu emits: the server writes
// HM_Arrays.js into the application root, holding
//   HM_Array1 = [[width, left, top, font color, hover font color, background, hover background, border color,
//                 separator color, top is permanent, top is horizontal, ...], ["text", "url", 1,0,1], ...]
// and HM_Array1_<i> = [[], item, ...] for the sub-items of the i-th item, recursively.
// This loads that file, shows the menu at left/top and opens sub-menus on hover; an item is a link to its url
// (a page, or the __doPostBack(...':MenuClick') that raises MenuItemClicked).

// Page-relative, as the file lies in the application root: for pages in that folder.
document.write('<script src="HM_Arrays.js?' + new Date().getTime() + '"><\/script>');

var HM_open = [], HM_timer;

document.addEventListener("DOMContentLoaded", function ()
{
	if (window.HM_Array1 && HM_Array1[0] && HM_Array1[0][9])
		HM_menu("HM_Array1", HM_Array1[0][1], HM_Array1[0][2], 0);
});

function HM_menu(name, x, y, level)
{
	var p = HM_Array1[0], a = window[name], d = document.createElement("div"), horiz = level == 0 && p[10] == 1, i;
	d.style.cssText = "position:absolute;z-index:1000;left:" + x + "px;top:" + y + "px;background:" + p[5] +
		";border:1px solid " + p[7] + ";font:13px sans-serif;" + (horiz ? "white-space:nowrap;" : "");
	for (i = 1; i < a.length; i++)
		if (a[i])
			HM_item(d, name, i, horiz, level);
	document.body.appendChild(d);
	return d;
}

function HM_item(d, name, i, horiz, level)
{
	var p = HM_Array1[0], e = window[name][i], sub = name + "_" + i, it = document.createElement("a");
	it.innerHTML = e[0];
	if (e[1])
		it.href = e[1];
	it.style.cssText = "display:" + (horiz ? "inline-block" : "block") + ";width:" + p[0] + "px;padding:2px 4px;color:" +
		p[3] + ";text-decoration:none;cursor:default;";
	it.onmouseover = function ()
	{
		var r = it.getBoundingClientRect();
		clearTimeout(HM_timer);
		HM_close(level + 1);
		it.style.color = p[4];
		it.style.background = p[6];
		if (window[sub])
			HM_open.push(HM_menu(sub, (horiz ? r.left : r.right) + window.pageXOffset, (horiz ? r.bottom : r.top) + window.pageYOffset, level + 1));
	};
	it.onmouseout = function ()
	{
		it.style.color = p[3];
		it.style.background = "";
		HM_timer = setTimeout(function () { HM_close(1); }, 500);
	};
	d.appendChild(it);
}

// Removes the open sub-menus of level and deeper.
function HM_close(level)
{
	while (HM_open.length >= level)
		document.body.removeChild(HM_open.pop());
}
