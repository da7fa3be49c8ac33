/*
 * Rebuilds a tree of Node objects from a flat state string, finds a node from an
 * underscore-separated address, and copies client-posted XML onto object properties by reflection.
 * LoadNodes calls getAddressComponents once per entry. The two share the loadIndex cursor, which
 * holds the current parse position in the string. ProcessXmlData walks XML attributes and child
 * elements by matching their names to property names. It adds node check, expand, collapse and
 * edit events to the caller's eventList.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Xml;
	using System.Web;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;

	internal class Utility 
	{
		/// <summary>
		/// Cursor into the state string. It starts at zero, and only getAddressComponents moves it,
		/// so every recursive LoadNodes call continues from where the last entry ended.
		/// </summary>
		int loadIndex;
		/// <summary>
		/// Depth comes from comparing the current entry's address part count with level. More parts
		/// nests the new node under the last node in nodes and recurses one level down. Fewer parts
		/// climbs up, adds the node there and ends this level. An equal count appends a sibling.
		/// Returns false once the entries run out.
		/// </summary>
		private bool LoadNodes(Nodes nodes, string state, int level, ArrayList arrayList, Nodes topNodes)
		{
			while (true)
			{
				string adds = this.getAddressComponents(state, arrayList);
				if (adds == null)
					return false;
				// An entry value is "text|flag". Any other token count gives a node with null text
				// that is not expanded.
				string[] tokens = adds.Split(new char[] {'|'});
				string val = null;
				string expandedFlag = null;
				if (tokens.Length == 2)
				{
					val = tokens[0];
					expandedFlag = tokens[1];
				}
				Node node = new Node(val, (Style)null);
				if (expandedFlag == "1")
					node.Expanded = true;
				else
					node.Expanded = false;
				if (arrayList.Count > level)
				{
					int index = nodes.Count;
					// A deeper entry must follow a sibling it can nest under.
					if (index == 0) throw new Exception();
					Node parent = nodes[index-1];
					parent.Nodes.Add(node);					
					if (this.LoadNodes(parent.Nodes, state, level + 1, arrayList, topNodes)) {
						continue;
					}
					if (arrayList.Count < level)
						return false;
				}
				else if (arrayList.Count < level)
				{
					// With level 3 and a one-part address, levelsUp is 2, so the loop climbs two
					// owner collections. It falls back to topNodes where an owner has no parent.
					int levelsUp = level - arrayList.Count;
					Nodes tempNodes = nodes;
					for (int j = 1; j <= levelsUp; j++)
					{
						Node 	ownerNode = tempNodes.OwnerNode;
						Node 	parentNode = ownerNode.Parent;
						if ( parentNode == null )
							tempNodes = topNodes;
						else
							tempNodes = parentNode.Nodes;
					}
					tempNodes.Add(node);
					// Returning false lets each caller's arrayList.Count < level check unwind the
					// remaining levels.
					return false;
				}
				else
					nodes.Add(node);
			}
		}

		/// <summary>
		/// For "0_1=A|1&lt;%;" with loadIndex 0, arrayList becomes ["0","1"], the method returns
		/// "A|1", and loadIndex ends at 10. Returns null when no "=" or no "&lt;%;" terminator
		/// follows.
		/// </summary>
		private string getAddressComponents(string state, ArrayList arrayList)
		{
			string lstrRet;
			int index = state.IndexOf("=", loadIndex);
			
			if (index == -1)
				return null;

			arrayList.Clear();
			arrayList.AddRange(state.Substring(loadIndex, index - loadIndex).Split(new char[] { '_' }));
			loadIndex = state.IndexOf("<%;", loadIndex);
			if (loadIndex == -1)
				return null;

			index += 1;
			lstrRet = state.Substring(index, loadIndex - index);
			loadIndex += 3;
			return lstrRet;
		}

		/// <summary>
		/// The first address part is skipped. Each later part is a 1-based index into the current
		/// collection, so "T_2_1" gives topNodes[1].Nodes[0]. A single-part address returns null.
		/// </summary>
		protected Node NodeFromAddress(string address, Nodes topNodes)
		{
			string[] 	lstrarrParts = address.Split(new char[] {'_'});
			int 		partCount	= lstrarrParts.Length;
			Nodes 		nodes		= topNodes;
			Node 		node		= null;
			for(int i = 1; i < partCount; i++)
			{
				int index = System.Convert.ToInt16(lstrarrParts[i]) - 1;
				if (index < 0  || index > nodes.Count)
					return null;
				node = nodes[index];
				if (node == null)
					return null;
				nodes = node.Nodes;
			}
			return node;
		}
	}


	/// <summary>
	/// Parses the client state and applies values to the appropriate properties.
	/// </summary>
	internal class ClientStateXmlParser
	{
		public static void ProcessXmlData( UltraWebTree webTree, XmlNode xmlNode, object currentObj, ArrayList eventList )
		{
			ProcessXmlData( webTree, xmlNode, currentObj, false, eventList );
		}


		/// <summary>
		/// Attribute names pick properties on currentObj. Values are URL-decoded as UTF-7, then
		/// converted from string unless the property type is object. Properties that cannot take a
		/// string are skipped.
		/// </summary>
		public static void ProcessXmlData( UltraWebTree webTree, XmlNode xmlNode, object currentObj, bool ignoreCase, ArrayList eventList )
		{ 
			if ( ( null == xmlNode ) || ( null == currentObj ) ) return;

			object decodedValue = null;
			
			foreach ( XmlAttribute xmlAttr in xmlNode.Attributes )
			{
				PropertyDescriptor pd = TypeDescriptor.GetProperties( currentObj ).Find( xmlAttr.Name, ignoreCase );

				if ( null != pd )
				{
					decodedValue = HttpUtility.UrlDecode( xmlAttr.Value, System.Text.Encoding.UTF7 );

					if ( pd.Converter.CanConvertFrom( typeof( string ) ) || pd.PropertyType == typeof( object ) )
					{                            
						if ( pd.PropertyType != typeof( object ) )
						{
							decodedValue = pd.Converter.ConvertFromString( (string)decodedValue );
						}
						// Check, text and expand changes cast currentObj to Node. The check and
						// text events store the old value beside the node.
						if(xmlAttr.Name =="Checked")
						{
							Node checkedNode=(Node)currentObj;
							bool oldState = checkedNode.Checked;
							pd.SetValue( currentObj, decodedValue );
							Triplet eventItem = new Triplet(EventType.CheckNode, checkedNode, oldState);
							eventList.Add( eventItem );	
						}	
						else if(xmlAttr.Name =="Expanded")
						{
							Node expandingNode = (Node)currentObj;
							//set the new value on the node
							pd.SetValue( currentObj, decodedValue );
							if ( decodedValue is bool )
							{
								if ( (bool)decodedValue )
								{
									// An expand event carries the XML element name. A collapse
									// event carries only the node.
									Triplet eventItem = new Triplet( EventType.ExpandNode, expandingNode, xmlNode.Name );
									eventList.Add( eventItem );
								}
								else
								{
									Pair eventItem = new Pair( EventType.CollapseNode, expandingNode );
									eventList.Add( eventItem );
								}
							}
						}	
						else if ( xmlAttr.Name == "Text" )
						{
							Node node = (Node)currentObj;
							string oldText = node.Text;
							pd.SetValue( currentObj, decodedValue );
							
							Triplet eventItem = new Triplet( EventType.EditNode, node, oldText );
							eventList.Add( eventItem );
						}	
						else if ( xmlAttr.Name == "CssClass" )
						{
							// CssClass is written to both the node and its Style, and raises no
							// event.
							Node node = (Node)currentObj;							
							node.CssClass = (string)decodedValue;
							node.Style.CssClass = (string)decodedValue;
						}	
						else
						{
							pd.SetValue( currentObj, decodedValue );
						}

						
					}
				}
			}

			// Child elements whose names match a property recurse into that property's current
			// value. A null value stops at the guard at the top.
			foreach ( XmlNode innerXmlNode in xmlNode.ChildNodes )
			{
				PropertyDescriptor pd = TypeDescriptor.GetProperties( currentObj ).Find( innerXmlNode.Name, ignoreCase );
				if ( null != pd )
				{
					ProcessXmlData( webTree, innerXmlNode, pd.GetValue( currentObj ), ignoreCase, eventList );
				}
			}
		}
	}

	/// <summary>
	/// This attribute is used with the various events that are translated to XML and subsequently parsed by the server.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited=false, AllowMultiple=true)]
	internal sealed class LinkedEventAttribute : Attribute
	{
		internal string eventName;

		internal LinkedEventAttribute( string eventName )
		{
			this.eventName = eventName;
		}

		internal string EventName
		{
			get { return this.eventName; }
		}
	}
}
