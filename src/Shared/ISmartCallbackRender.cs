using System.Collections;
using System.IO;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A control that renders part of itself for a smart callback.
	/// </summary>
	public interface ISmartCallbackRender
	{
		/// <summary>Renders the part described by context.</summary>
		StringWriter Render(Hashtable context);
	}
}
