using System;
using System.Web;
using System.Web.UI;

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>
	/// Registers the controls' script includes and resolves their directories.
	/// </summary>
	public static class ClientScript
	{
		/// <summary>
		/// True when the control's page is handling a client callback.
		/// </summary>
		public static bool IsInsideOfCallBack(Control control)
		{
			return control.Page != null && control.Page.IsCallback;
		}

		/// <summary>
		/// Registers the common script file once per page (a leading ~ is resolved).
		/// </summary>
		public static void RegisterCommonScriptResource(Page page, string fileName)
		{
			if (page == null || fileName == null || fileName.Length == 0)
				return;
			page.ClientScript.RegisterClientScriptInclude(typeof(ClientScript), "IGCommonScript", page.ResolveUrl(fileName));
		}

		/// <summary>
		/// Registers the control's script under key: fileName (resolved against the control) when the
		/// page set one, else the embedded resource embeddedName of the assembly of type.
		/// </summary>
		/// <param name="scriptDirectory">Not used (every caller passes an empty string).</param>
		/// <param name="embeddedName">Manifest name of the embedded script.</param>
		/// <param name="fileName">The script URL set by the page; empty, or equal to embeddedName, for the embedded script.</param>
		/// <param name="versionName">File name of the script version (informational).</param>
		/// <param name="control">The control that registers the script.</param>
		/// <param name="key">The client script key.</param>
		/// <param name="type">The control type the script is registered for.</param>
		public static void ResolveAndRegisterClientScriptInclude(string scriptDirectory, string embeddedName, string fileName, string versionName, Control control, string key, Type type)
		{
			Page page = control.Page;
			string url;
			if (fileName == null || fileName.Length == 0 || fileName == embeddedName)
				url = page.ClientScript.GetWebResourceUrl(type, embeddedName);
			else
				url = control.ResolveUrl(fileName);
			page.ClientScript.RegisterClientScriptInclude(type, key, url);
		}

		/// <summary>
		/// Returns the image directory with a leading ~ resolved (through the control, or the application
		/// path when there is no control) and ending with '/'.
		/// </summary>
		public static string ResolveImageDirectory(string imageDirectory, Control control)
		{
			if (imageDirectory == null || imageDirectory.Length == 0)
				return imageDirectory;
			if (imageDirectory.StartsWith("~"))
			{
				if (control != null)
					imageDirectory = control.ResolveUrl(imageDirectory);
				else if (HttpRuntime.AppDomainAppVirtualPath != null)
					imageDirectory = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + imageDirectory.Substring(1);
			}
			if (!imageDirectory.EndsWith("/"))
				imageDirectory += "/";
			return imageDirectory;
		}
	}
}
