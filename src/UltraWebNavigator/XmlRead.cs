using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Reads nodes or items and styles from an XML document in the format that <see cref="XmlWrite"/> writes.
	/// </summary>
	/// <remarks>
	/// Node and Item elements become nodes or items (whichever the collection holds); Nodes, Items and any
	/// other unknown element only group them; Style, Styles and Levels elements are read as styles.
	/// </remarks>
	public class XmlRead
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public XmlRead()
		{
		}

		/// <summary>
		/// Reads the nodes or items and/or the styles and levels of the document into the control,
		/// and returns the number of nodes or items read.
		/// </summary>
		public int ReadXmlDoc(bool readData, bool readStyles, XmlDocument doc, ProjectProps projectProps, RenderProps rp)
		{
			XmlElement root = doc.DocumentElement;
			if (readStyles && root != null)
			{
				foreach (XmlNode child in root.ChildNodes)
				{
					if (child.Name == "Style")
						ReadProps(child, rp.Style, XmlWrite.StyleProps);
					else if (child.Name == "Styles")
						ReadStyles(child, rp.Styles);
					else if (child.Name == "Levels")
						ReadLevels(child, rp.Levels);
				}
			}
			// Styles are read first and only from direct children of the root. The result is 0
			// when data is not read.
			return readData ? FillNodes(doc, rp.Leafs) : 0;
		}

		/// <summary>
		/// Adds the nodes or items of the document to the collection and returns how many were added.
		/// </summary>
		public int FillNodes(XmlDocument doc, LeafCollection leafs)
		{
			// The walk starts at the document, so the root element, whatever its name, only
			// groups.
			return ReadLeafs(doc, leafs);
		}

		/// <summary>
		/// Applies the XSL file to the data file and reads the result.
		/// </summary>
		public void TransformXmlDocIn(string xslFile, string dataUrl, ProjectProps projectProps, RenderProps rp)
		{
			XslCompiledTransform xsl = new XslCompiledTransform();
			xsl.Load(xslFile);
			MemoryStream output = new MemoryStream();
			xsl.Transform(dataUrl, null, output);
			// Transform leaves the stream at its end, so it is rewound before loading.
			output.Position = 0;
			XmlDocument doc = new XmlDocument();
			doc.Load(output);
			ReadXmlDoc(true, true, doc, projectProps, rp);
		}

		private int ReadLeafs(XmlNode parent, LeafCollection leafs)
		{
			int count = 0;
			foreach (XmlNode el in parent.ChildNodes)
			{
				// Text, comments and style elements are not leaves. Any other non-leaf element is
				// walked through.
				if (el.NodeType != XmlNodeType.Element || el.Name == "Style" || el.Name == "Styles" || el.Name == "Levels")
					continue;
				if (el.Name != "Node" && el.Name != "Item")
				{
					count += ReadLeafs(el, leafs);
					continue;
				}
				// The collection decides whether a Node or an Item is made, not the element name.
				Leaf leaf = NewLeaf(leafs);
				ReadProps(el, leaf, leaf is Node ? XmlWrite.NodeProps : XmlWrite.ItemProps);
				if (el["Style"] != null)
					ReadProps(el["Style"], leaf.Style, XmlWrite.StyleProps);
				count++;
				// Only a child element other than Style can hold child leaves.
				if (el.SelectSingleNode("*[name()!='Style']") != null)
					count += ReadLeafs(el, leaf.Leafs);
			}
			return count;
		}

		/// <summary>
		/// Adds a new node to Nodes or a new item to Items.
		/// </summary>
		internal static Leaf NewLeaf(LeafCollection leafs)
		{
			// Any collection other than Items is taken to be Nodes.
			if (leafs is Items)
				return ((Items)leafs).Add(new Item());
			return ((Nodes)leafs).Add(new Node());
		}

		private static void ReadStyles(XmlNode parent, Styles styles)
		{
			foreach (XmlNode el in parent.ChildNodes)
			{
				if (el.Name != "Style")
					continue;
				string key = ((XmlElement)el).GetAttribute("CssClass");
				// Styles are matched by CssClass, so an existing style is updated rather than
				// added twice.
				Style style = styles.Lookup(key);
				if (style == null)
					style = styles.Add(key, new Style());
				ReadProps(el, style, XmlWrite.StyleProps);
			}
		}

		private static void ReadLevels(XmlNode parent, Levels levels)
		{
			foreach (XmlNode el in parent.ChildNodes)
			{
				if (el.Name == "Level")
					ReadProps(el, levels[int.Parse(((XmlElement)el).GetAttribute("Index"))], XmlWrite.LevelProps);
			}
		}

		private static void ReadProps(XmlNode el, object obj, string[] props)
		{
			foreach (string prop in props)
			{
				XmlAttribute attr = el.Attributes[prop];
				if (attr == null)
					continue;
				object target = obj;
				PropertyDescriptor pd = XmlWrite.FindProperty(ref target, prop);
				// Unknown paths and read-only properties are skipped. A value that fails to
				// convert throws.
				if (pd == null || pd.IsReadOnly)
					continue;
				if (pd.PropertyType == typeof(object) || pd.PropertyType == typeof(string))
					pd.SetValue(target, attr.Value);
				else
					pd.SetValue(target, pd.Converter.ConvertFromInvariantString(attr.Value));
			}
		}
	}
}
