// ig_shared.js - common client script of the UltraWebNavigator controls.
// Holds the smart callback: ASP.NET's client callback to a control (ICallbackEventHandler),
// framed as Infragistics.WebUI.Shared.SmartCallback reads and writes it.

// Posts the page's form fields with __CALLBACKID/__CALLBACKPARAM to the page and hands the
// control's GetCallbackResult() to done(result), or an error text to fail(text).
function ig_doCallback(target, arg, done, fail)
{
	var form = window.theForm || document.forms[0], body = [], i, j, el, type;
	for (i = 0; i < form.elements.length; i++)
	{
		el = form.elements[i];
		type = (el.type || "").toLowerCase();
		if (!el.name || el.disabled || /^(submit|button|image|reset|file)$/.test(type) || ((type == "checkbox" || type == "radio") && !el.checked))
			continue;
		if (el.tagName == "SELECT")
		{
			for (j = 0; j < el.options.length; j++)
				if (el.options[j].selected)
					body.push(encodeURIComponent(el.name) + "=" + encodeURIComponent(el.options[j].value));
		}
		else
			body.push(encodeURIComponent(el.name) + "=" + encodeURIComponent(el.value));
	}
	body.push("__CALLBACKID=" + encodeURIComponent(target), "__CALLBACKPARAM=" + encodeURIComponent(arg));
	var xhr = new XMLHttpRequest();
	xhr.open("POST", form.action, true);
	xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
	xhr.onreadystatechange = function ()
	{
		if (xhr.readyState != 4)
			return;
		var r = xhr.responseText, m = /^(\d+)\|/.exec(r);
		if (xhr.status != 200 || r.charAt(0) == "e")
		{
			if (fail)
				fail(xhr.status != 200 ? xhr.statusText : r.substring(1));
			return;
		}
		if (m)
		{
			// "<length>|<event validation><result>": keep the new event validation field
			var v = r.substr(m[0].length, +m[1]), f = form.elements["__EVENTVALIDATION"];
			if (v && f)
				f.value = v;
			r = r.substring(m[0].length + +m[1]);
		}
		if (r.charAt(0) == "s")
			r = r.substring(1);
		done(r);
	};
	xhr.send(body.join("&"));
}

// Smart callback: context is an object of key/value pairs handed to the control's
// ISmartCallbackRender.Render(Hashtable); done(html) gets the control's rendered result.
function ig_smartCallback(uniqueId, context, done, fail)
{
	var arg = "id=" + encodeURIComponent(uniqueId), k;
	for (k in context)
		arg += "&" + encodeURIComponent(k) + "=" + encodeURIComponent(context[k]);
	ig_doCallback(uniqueId, arg, function (r)
	{
		var regs = r.split("|"), i, j, pairs, reg;
		for (i = 0; i < regs.length; i++)
		{
			pairs = regs[i].split("&");
			reg = {};
			for (j = 0; j < pairs.length; j++)
				reg[pairs[j].substring(0, pairs[j].indexOf("="))] = decodeURIComponent(pairs[j].substring(pairs[j].indexOf("=") + 1));
			if (reg.id == uniqueId)
				return done(reg.html || "");
		}
		done("");
	}, fail);
}
