using System;
using System.Xml;

namespace Infragistics.WebUI.Util.Serialization
{
	/// <summary>
	/// Implemented by controls whose appearance can be saved to and loaded from a preset file.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>
		/// The preset mask: its root element's child elements name the control properties that a preset carries.
		/// </summary>
		XmlDocument FilterDocument { get; }
	}
}
