using System;
using System.ComponentModel;
using System.Xml;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Writes the nodes or items and the styles of a tree or menu to an XML document.
	/// </summary>
	/// <remarks>
	/// The format uses the property names themselves:
	/// <code>
	/// &lt;UltraWebTree Name="..."&gt;             (UltraWebMenu for a menu)
	///   &lt;Style BackColor="..." /&gt;              the control's style
	///   &lt;Styles&gt;&lt;Style CssClass="..." Font-Bold="True" ... /&gt;&lt;/Styles&gt;
	///   &lt;Levels&gt;&lt;Level Index="0" LevelClass="..." ... /&gt;&lt;/Levels&gt;
	///   &lt;Nodes&gt;                                  (Items for a menu)
	///     &lt;Node Text="..." TargetUrl="..." Expanded="True" ...&gt;   (Item for a menu)
	///       &lt;Style ... /&gt;                        the node's own style
	///       &lt;Nodes&gt;...&lt;/Nodes&gt;                  the child nodes
	///     &lt;/Node&gt;
	///   &lt;/Nodes&gt;
	/// &lt;/UltraWebTree&gt;
	/// </code>
	/// An attribute is written only when the property differs from its default; a name with a dash
	/// (Font-Bold) is a property of a sub-object, as in page markup.
	/// </remarks>
	public class XmlWrite
	{
		/// <summary>
		/// These lists decide both what is written and what XmlRead reads back. A property left out
		/// here is lost on a round trip.
		/// </summary>
		internal static readonly string[] NodeProps = { "Text", "Tag", "TargetUrl", "TargetFrame", "ImageUrl", "SelectedImageUrl", "ToolTip", "CheckBox", "Checked", "Expanded", "ShowExpand", "Enabled", "Hidden", "CssClass", "IslandClass", "HoverClass", "HiliteClass", "DataKey" };

		internal static readonly string[] ItemProps = { "Text", "Tag", "TargetUrl", "TargetFrame", "ImageUrl", "HoverImageUrl", "ToolTip", "CheckBox", "Checked", "Enabled", "Hidden", "Separator", "AccessKey", "CssClass", "IslandClass", "HoverClass", "HiliteClass", "DataKey" };

		internal static readonly string[] StyleProps = { "CssClass", "BackColor", "ForeColor", "BackgroundImage", "BorderColor", "BorderStyle", "BorderWidth", "Cursor", "CustomRules", "Height", "Width",
			"Font-Names", "Font-Size", "Font-Bold", "Font-Italic", "Font-Underline", "Font-Overline", "Font-Strikeout",
			"Margin-Top", "Margin-Right", "Margin-Bottom", "Margin-Left", "Padding-Top", "Padding-Right", "Padding-Bottom", "Padding-Left",
			"BorderDetails-ColorTop", "BorderDetails-ColorRight", "BorderDetails-ColorBottom", "BorderDetails-ColorLeft",
			"BorderDetails-StyleTop", "BorderDetails-StyleRight", "BorderDetails-StyleBottom", "BorderDetails-StyleLeft",
			"BorderDetails-WidthTop", "BorderDetails-WidthRight", "BorderDetails-WidthBottom", "BorderDetails-WidthLeft" };

		internal static readonly string[] LevelProps = { "Index", "LevelClass", "LevelHoverClass", "LevelHiliteClass", "LevelIslandClass", "LevelImage", "LevelCheckBoxes", "CheckboxColumnName" };

		/// <summary>
		/// Fresh instances supply the default values. A property equal to its default is not
		/// written, so reading back relies on the target starting at defaults.
		/// </summary>
		private Node defaultNode = new Node();
		private Item defaultItem = new Item();
		private Style defaultStyle = new Style();
		private Level defaultLevel = new Level();

		/// <summary>
		/// Constructor.
		/// </summary>
		public XmlWrite()
		{
		}

		/// <summary>
		/// Writes the nodes or items and/or the styles and levels of the control into the document.
		/// </summary>
		public void WriteXmlDoc(bool writeData, bool writeStyles, XmlDocument doc, ProjectProps projectProps, RenderProps rp)
		{
			bool menu = projectProps.IsMenu();
			XmlElement root = doc.CreateElement(menu ? "UltraWebMenu" : "UltraWebTree");
			root.SetAttribute("Name", rp.Name);
			// XmlDocument allows one root element, so doc must not have one yet.
			doc.AppendChild(root);

			if (writeStyles)
			{
				WriteStyle(root, rp.Style);
				// The Styles and Levels elements are written even when empty.
				XmlElement styles = Append(root, "Styles");
				foreach (Style style in rp.Styles)
					AppendProps(styles, "Style", style, StyleProps, defaultStyle);
				XmlElement levels = Append(root, "Levels");
				foreach (Level level in rp.Levels)
					AppendProps(levels, "Level", level, LevelProps, defaultLevel);
			}

			if (writeData)
				WriteLeafs(Append(root, menu ? "Items" : "Nodes"), rp.Leafs);
		}

		private void WriteLeafs(XmlElement parent, LeafCollection leafs)
		{
			foreach (Leaf leaf in leafs)
			{
				bool node = leaf is Node;
				// The element name follows the leaf's type, and the child collection element is
				// named after its parent's type.
				XmlElement el = node ? AppendProps(parent, "Node", leaf, NodeProps, defaultNode) : AppendProps(parent, "Item", leaf, ItemProps, defaultItem);
				if (leaf.HasStyle)
					WriteStyle(el, leaf.Style);
				if (leaf.HasLeafs)
					WriteLeafs(Append(el, node ? "Nodes" : "Items"), leaf.Leafs);
			}
		}

		private void WriteStyle(XmlElement parent, Infragistics.WebUI.Shared.Style style)
		{
			if (style == null)
				return;
			XmlElement el = AppendProps(parent, "Style", style, StyleProps, defaultStyle);
			// A style holding only default values leaves no empty Style element behind.
			if (!el.HasAttributes)
				parent.RemoveChild(el);
		}

		private static XmlElement Append(XmlElement parent, string name)
		{
			return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
		}

		private static XmlElement AppendProps(XmlElement parent, string name, object obj, string[] props, object defaults)
		{
			XmlElement el = Append(parent, name);
			foreach (string prop in props)
			{
				string value = GetString(obj, prop);
				// Null values are never written, and the comparison is made on the invariant
				// strings.
				if (value != null && value != GetString(defaults, prop))
					el.SetAttribute(prop, value);
			}
			return el;
		}

		/// <summary>
		/// Finds the property named by a path such as "Font-Bold"; obj becomes the object that carries it.
		/// </summary>
		internal static PropertyDescriptor FindProperty(ref object obj, string path)
		{
			// Each part but the last names a sub-object. For "Font-Bold", obj moves from the style
			// to its Font and the Bold descriptor is returned. A missing part or a null sub-object
			// gives null.
			string[] names = path.Split('-');
			for (int i = 0; i < names.Length; i++)
			{
				PropertyDescriptor pd = obj == null ? null : TypeDescriptor.GetProperties(obj)[names[i]];
				if (pd == null || i == names.Length - 1)
					return pd;
				obj = pd.GetValue(obj);
			}
			return null;
		}

		/// <summary>
		/// Returns the value of the property as an invariant string, null when it has none.
		/// </summary>
		internal static string GetString(object obj, string path)
		{
			PropertyDescriptor pd = FindProperty(ref obj, path);
			object value = pd == null ? null : pd.GetValue(obj);
			if (value == null)
				return null;
			// Properties typed object are written with ToString, and XmlRead sets them back as
			// plain strings.
			if (pd.PropertyType == typeof(object))
				return value.ToString();
			return pd.Converter.ConvertToInvariantString(value);
		}
	}
}
