using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Names the arguments a client-side event handler receives.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private string arguments;

		/// <summary>
		/// Creates the attribute with the handler's argument list.
		/// </summary>
		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		/// <summary>
		/// The handler's argument list.
		/// </summary>
		public string Arguments
		{
			get { return arguments; }
		}
	}

	/// <summary>
	/// Names the XML namespace used for the control's IntelliSense schema.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private string targetNamespace;

		/// <summary>
		/// Creates the attribute with the schema namespace.
		/// </summary>
		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		/// <summary>
		/// The schema namespace.
		/// </summary>
		public string TargetNamespace
		{
			get { return targetNamespace; }
		}
	}

	/// <summary>
	/// A control whose client-side events a designer can edit.
	/// </summary>
	public interface IGetClientSideEvents
	{
		/// <summary>The client-side name of the control.</summary>
		string GetClientSideControlName();

		/// <summary>The object holding the client-side event handlers.</summary>
		object GetClientSideEvents();
	}

	/// <summary>
	/// Design-time editor of CSS class names (used by Visual Studio only).
	/// </summary>
	public class ClassUIEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Design-time editor of file paths (used by Visual Studio only).
	/// </summary>
	public class FilePathUIEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Converter of a Tag value: a Tag written in page markup stays a string.
	/// </summary>
	public class TagConverter : StringConverter
	{
	}
}
