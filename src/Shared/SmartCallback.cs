using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Reads a smart callback's argument into one context per registered control and frames the controls' rendered results for the client.
	/// </summary>
	/// <remarks>
	/// Wire format (the argument of ASP.NET's client callback, and its result):
	/// <para>Request: one registration per control, separated by '|'. A registration is a list of
	/// key=value pairs separated by '&amp;', each key and value encoded with encodeURIComponent.
	/// The key "id" names the control by its UniqueID (left out or not found: the control that handles
	/// the callback); every other pair goes into that control's context Hashtable. The tree sends
	/// nodeId, dataPath, displayChain and level, e.g.
	/// <c>id=UltraWebTree1&amp;nodeId=UltraWebTree1_1_2&amp;dataPath=%2Fa%2Fb&amp;displayChain=01&amp;level=1</c>.</para>
	/// <para>Response: one entry per registration, in the same order and format:
	/// <c>id=&lt;UniqueID&gt;&amp;html=&lt;rendered html&gt;</c>, values encoded so that decodeURIComponent restores them.</para>
	/// </remarks>
	public class SmartCallback
	{
		private ArrayList registeredControls = new ArrayList();

		/// <summary>
		/// The registered controls as Triplets: First is the control, Second its context Hashtable, Third the rendered result.
		/// </summary>
		public ICollection RegisteredControls
		{
			get { return registeredControls; }
		}

		/// <summary>
		/// Parses the callback argument into one registration per control.
		/// </summary>
		public static SmartCallback CreateSmartCallback(string eventArgument, Page page, Control control)
		{
			SmartCallback callback = new SmartCallback();
			// An empty argument still yields one registration, with an empty context, for the
			// handling control.
			foreach (string registration in eventArgument.Split('|'))
			{
				Hashtable context = new Hashtable();
				foreach (string pair in registration.Split('&'))
				{
					int eq = pair.IndexOf('=');
					// Pairs with no '=' or an empty key are dropped. A repeated key overwrites the
					// earlier value.
					if (eq > 0)
						context[HttpUtility.UrlDecode(pair.Substring(0, eq))] = HttpUtility.UrlDecode(pair.Substring(eq + 1));
				}
				string id = (string)context["id"];
				// A missing or unknown id falls back to the control that handles the callback, so
				// every registration has a control.
				Control target = (id == null || page == null) ? null : page.FindControl(id);
				callback.registeredControls.Add(new Triplet(target == null ? control : target, context, null));
			}
			return callback;
		}

		/// <summary>
		/// Frames the rendered results of the registered controls for the client.
		/// </summary>
		public string EmitResponse()
		{
			StringBuilder response = new StringBuilder();
			foreach (Triplet registration in registeredControls)
			{
				if (response.Length > 0)
					response.Append('|');
				response.Append("id=").Append(Encode(((Control)registration.First).UniqueID));
				// A registration that was never rendered still gets an entry with empty html,
				// which keeps the response in request order.
				response.Append("&html=").Append(Encode(registration.Third == null ? "" : registration.Third.ToString()));
			}
			return response.ToString();
		}

		private static string Encode(string s)
		{
			// UrlEncode writes spaces as '+', which decodeURIComponent leaves alone. A literal '+'
			// is already %2B, so only spaces are changed by Replace.
			return HttpUtility.UrlEncode(s).Replace("+", "%20");
		}
	}
}
