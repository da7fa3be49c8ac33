using System;
using System.Web;
using System.Web.UI;

namespace Infragistics.Shared
{
	/// <summary>
	/// What the renderers need to know about the requesting browser, read from the page's request.
	/// Everything is false when there is no request.
	/// </summary>
	public class ClientMachine
	{
		private string userAgent = "";
		private int ieVersion;
		private bool isNetscape;

		/// <summary>
		/// Reads the browser of the request of the control's page.
		/// </summary>
		public ClientMachine(Control control)
		{
			Page page = control != null ? control.Page : null;
			// Without a page or a current HTTP context nothing is read: userAgent stays "" and
			// ieVersion 0, so every property below returns false.
			if (page == null || HttpContext.Current == null)
				return;
			HttpRequest request = page.Request;
			if (request.UserAgent != null)
				userAgent = request.UserAgent;
			HttpBrowserCapabilities browser = request.Browser;
			string name = browser != null ? browser.Browser : "";

			// The version is the run of digits right after "MSIE ". "MSIE 10.0" gives 10 and "MSIE
			// 5.5" gives 5. With no digits ieVersion stays 0. Trident without MSIE counts as 11,
			// and otherwise an "IE" capabilities name gives its major version.
			int msie = userAgent.IndexOf("MSIE ");
			if (msie >= 0)
			{
				int end = msie + 5;
				while (end < userAgent.Length && char.IsDigit(userAgent[end]))
					end++;
				if (end > msie + 5)
					ieVersion = int.Parse(userAgent.Substring(msie + 5, end - msie - 5));
			}
			else if (userAgent.IndexOf("Trident/") >= 0)
				ieVersion = 11;
			else if (name == "IE")
				ieVersion = browser.MajorVersion;

			// Either the capabilities name or the raw user agent text is enough to set the flag.
			isNetscape = name == "Netscape" || name == "Firefox" || userAgent.IndexOf("Netscape") >= 0 || userAgent.IndexOf("Firefox") >= 0;
		}

		/// <summary>True for Internet Explorer.</summary>
		public bool IsIE
		{
			get { return ieVersion > 0; }
		}

		/// <summary>True for Internet Explorer 5.x.</summary>
		public bool IsIE5
		{
			get { return ieVersion == 5; }
		}

		/// <summary>True for Internet Explorer 5 or later.</summary>
		public bool IsIE5_Plus
		{
			get { return ieVersion >= 5; }
		}

		/// <summary>True for a Macintosh.</summary>
		public bool IsMac
		{
			get { return userAgent.IndexOf("Mac") >= 0; }
		}

		/// <summary>True for Netscape and Firefox.</summary>
		public bool IsNetscape
		{
			get { return isNetscape; }
		}

		/// <summary>True for Safari (and other WebKit browsers that call themselves Safari).</summary>
		public bool IsSafari
		{
			get { return userAgent.IndexOf("Safari") >= 0; }
		}
	}
}
