using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

// The pages share the site's generated HM_Arrays.js, as one browser's requests would: one request at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UltraWebNavigator.Tests
{
	// Drives a page of the example site (served by ./start-example.sh, as run-tests.sh does) the way a browser does:
	// GET, then POST back every hidden field the page holds with __EVENTTARGET / __EVENTARGUMENT set.
	public class PageClient
	{
		/// <summary>
		/// Must end with a slash, because page names are appended to it directly.
		/// </summary>
		static readonly string BaseUrl = Environment.GetEnvironmentVariable("BASE_URL") ?? "http://127.0.0.1:8080/";
		readonly string url;
		public string Html;

		public PageClient(string page)
		{
			url = BaseUrl + page;
			Html = Send(null);
		}

		public string Message
		{
			get { return Regex.Match(Html, "<span id=\"Msg\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value; }
		}

		public PageClient PostBack(string target, string argument)
		{
			NameValueCollection form = new NameValueCollection();
			foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\"[^>]*>"))
			{
				string name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
				// Attribute values arrive HTML-encoded, so they are decoded before posting;
				// sending them encoded would alter values such as the view state.
				form[name] = HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
			}
			// Set after the copy so they replace the page's own hidden __EVENTTARGET and
			// __EVENTARGUMENT.
			form["__EVENTTARGET"] = target;
			form["__EVENTARGUMENT"] = argument;
			Html = Send(form);
			return this;
		}

		string Send(NameValueCollection form)
		{
			using (WebClient client = new WebClient())
			{
				client.Encoding = Encoding.UTF8;
				try
				{
					return form == null ? client.DownloadString(url) : Encoding.UTF8.GetString(client.UploadValues(url, form));
				}
				catch (WebException e)
				{
					// Only a failure with no response is rethrown; an error status's body is
					// returned as Html so tests can still inspect it.
					if (e.Response == null)
						throw;
					return new System.IO.StreamReader(e.Response.GetResponseStream()).ReadToEnd();
				}
			}
		}

		public static string Get(string path)
		{
			using (WebClient client = new WebClient())
				return client.DownloadString(BaseUrl + path);
		}
	}
}
