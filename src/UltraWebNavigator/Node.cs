/*
 * Represents one entry of a tree control. Its text, images and flags live in view state inherited
 * from Leaf, and its children are a lazily created Nodes collection owned by this node. A node
 * reaches its tree through the collection that holds it (_ownerLeafs.Control), which drives
 * selection, expand and collapse events, load-on-demand binding and data binding. Navigation
 * properties walk the tree in display order over FirstNode, NextNode, PrevNode and Owner. Child
 * collections, margin and padding are created on first access.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Node object
	/// Summary description for Node.
	/// </summary>
	[Serializable()]	
	public class Node : Leaf , IComparable
	{
		#region	Member Variables
		/// <summary>
		/// Margin and padding stay null until their properties are first read; HasMargin and
		/// HasPadding test them without creating them.
		/// </summary>
		internal Margin margin;
		internal Padding padding;
		#endregion	//	Member Variables

        #region constructors
        /// <summary>
		/// Node constructor
		/// </summary>
		public Node() 
		{
		}

		/// <summary>
		/// Node constructor
		/// </summary>
		public Node( string text, Infragistics.WebUI.Shared.Style style )
		{
			// A null style is skipped; a given style starts tracking its own view state so changes
			// made to it from now on are saved.
			if ( style != null )
			{
				this.Style = style; 
				((IStateManager)style).TrackViewState();
			}

			// Tracking starts before Text is assigned, so the text is recorded as a change and
			// persists across postbacks.
			this.TrackViewState();
			this.Text = text;
		}

		/// <summary>
		/// Node constructor
		/// </summary>
		public Node( string text, string tag, string imageUrl, string targetUrl, string targetFrame )
		{
			// Null or empty arguments are skipped, leaving those view-state keys unset instead of
			// storing empty strings.
			if ( text != null && text.Length > 0 )
				this.Text = text;

			if ( tag != null && tag.Length > 0 )
				this.Tag = tag;
			if ( imageUrl != null && imageUrl.Length > 0 )
				this.ImageUrl = imageUrl;
			if ( targetUrl != null && targetUrl.Length > 0 )
				this.TargetUrl = targetUrl;
			if ( targetFrame != null && targetFrame.Length > 0 )
				this.TargetFrame = targetFrame;
		}
		#endregion	//	constructor

		#region Properties

		/// <summary>
		/// Selected property
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Selected
		{
			get
			{
				// A node not in a collection, or in one without a control, reads as unselected;
				// the selection itself lives only in the tree's SelectedNode.
				UltraWebTree tree = this._ownerLeafs != null ? (UltraWebTree)this._ownerLeafs.Control : null;
				if ( tree != null )
				{
					if ( tree.SelectedNode == this )
					{
						return true;
					}
					else
						return false;
				}
				else
					return false;
			}
			set
			{
				UltraWebTree tree = this._ownerLeafs != null ? (UltraWebTree)this._ownerLeafs.Control : null;
				if ( tree != null )
				{
					// Setting true replaces whatever node was selected. Setting false clears the
					// selection only if this node holds it, so deselecting a node that is not
					// selected does nothing. Without an owning tree the value is dropped.
					if ( value )
					{
						tree.SelectedNode = this;
					}
					else if ( tree.SelectedNode == this )
					{
						tree.SelectedNode = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the selectedImageUrl.
		/// Summary description for selectedImageUrl.
		/// </summary>
		[
		UrlProperty(),
		Editor( typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor) ),
		NotifyParentProperty(true),		
		LocalizedDescription("LD_PropertyObject_P_SelectedImage")
		]	
		public string SelectedImageUrl
		{
			get
			{
				object o = ViewState["selectedImageUrl"];
				if ( o != null )
				{
					return (string) o;
				}

				return null;
			}
			set
			{
				ViewState["selectedImageUrl"] = value;
			}
		}

		/// <summary>
		/// Nodes property
		/// </summary>
        [
        NotifyParentProperty(true),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
		public Nodes Nodes
		{
			get
			{
				// Created on first access; when this node already tracks view state, the new
				// collection tracks too, so nodes added later are saved.
				if ( leafsCollection == null )
				{
					leafsCollection = new Nodes(this);
                    
                    if ( this.IsTrackingViewState )
                        leafsCollection.TrackViewState();
				}

				return (Nodes)leafsCollection;
			}
		}
		
		/// <summary>
		/// CreateLeafs
		/// </summary>
		protected override void CreateLeafs()
		{
			// Unlike the Nodes getter, this always replaces the existing collection with a fresh,
			// empty one.
			leafsCollection = new Nodes(this);

            if ( this.IsTrackingViewState )
                leafsCollection.TrackViewState();
		}
		
		/// <summary>
		/// HasNodes property
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool HasNodes
		{
			get
			{
				// Reads the field directly, so checking for children does not create an empty
				// collection the way the Nodes getter would.
				return this.leafsCollection != null ? true : false;
			}
		}

		/// <summary>
		/// setNodes property
		/// </summary>
		internal void setNodes(Nodes nodes)
		{
			leafsCollection = nodes;

			if ( this.IsTrackingViewState )
				leafsCollection.TrackViewState();
		}
		
		/// <summary>
		/// Parent property
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public Node Parent
		{
			get
			{
				// Returns the node owning the collection that holds this node; a node outside any
				// collection has no parent.
				if ( this._ownerLeafs != null )
					return (Node)this._ownerLeafs._ownerLeaf;
				else
					return null;
			}
		}
		
		/// <summary>
		/// DataKey property
		/// </summary>
		[
		NotifyParentProperty(true),
		Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        public object DataKey
		{
			get
			{
				object o = ViewState["dataKey"];
				if ( o != null )
				{
					return o;
				}

				return null;
			}
			set
			{
				ViewState["dataKey"] = value;
			}
		}
		#endregion // Properties

		#region Methods
		/// <summary>
		/// ToString method
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if ( this.Text == null || this.Text.Length == 0 )
				return "Tree Node";

			return this.Text;
		}
		#endregion // Methods

		#region Properties : Index accessors
		/// <summary>
		/// Expanded property
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		LocalizedDescription("LD_NodePropertyObject_P_Expanded")
		]
		public bool Expanded
		{
			get
			{
				object o = ViewState["expanded"];
				return o != null && (bool)o;
			}
			set
			{
				if ( this._ownerLeafs != null )
				{
					UltraWebTree tree = (UltraWebTree)_ownerLeafs.Control;
					// Only expanding, not collapsing, can trigger binding. It needs
					// AutomaticSmartCallbacks and a hierarchical source, either a DataSourceID or
					// a DataSource implementing IHierarchicalEnumerable. Children are then bound
					// before the flag is stored, and only while Populated is false.
					if ( value && tree != null && tree.LoadOnDemand == Infragistics.WebUI.UltraWebNavigator.LoadOnDemand.AutomaticSmartCallbacks )
					{
						if ( (tree.DataSourceID != null && tree.DataSourceID.Length > 0) || tree.DataSource is IHierarchicalEnumerable ) 
						{
							if (!this.Populated ) 
							{
								tree.BindTopLevelNodes(this, this.GetIdString());
							}
						}
					}
				}
				ViewState["expanded"] = value;
			}
		}

		internal void SetExpanded(bool value)
		{
			// Sets the flag without the load-on-demand binding done by the Expanded setter.
			ViewState["expanded"] = value;
		}

		/// <summary>
		/// Populated property.
		/// </summary>
		[
        NotifyParentProperty(true),
		DefaultValue(false),
		Description( "Shows the Expand image next to nodes with no children. (LoadOnDemand only).")
		]
		internal bool Populated
		{
			get
			{
				// Checked by the Expanded setter so children are bound only once; an unset key
				// reads as false.
				object o = ViewState["PopId"];
				if ( o != null )
                    return (Boolean)o;
				else
                    return false;
			}
			set
			{
				ViewState["PopId"] = value;
			}
		}

		/// <summary>
		/// Accessed by designer.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ), DefaultValue( false )]
		public bool LoadOnDemand
		{
			get
			{
				// Same value as ShowExpand under another name; both read and write the showExpand
				// key.
				return this.ShowExpand;
			}
			set
			{
				this.ShowExpand = value;
			}
		}

        /// <summary>
        /// Shows the Expand image next to nodes with no children. (LoadOnDemand only).
        /// </summary>
		[
        DefaultValue(false),
        Description("Shows the Expand image next to nodes with no children. (LoadOnDemand only).")
		]
        [NotifyParentProperty(true)]
		public bool ShowExpand
		{
			get
			{
				object o = ViewState["showExpand"];
				return o != null && (bool)o;
			}
			set
			{
				ViewState["showExpand"] = value;
			}
		}

		/// <summary>
		/// Margin property
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_Margin"),
		NotifyParentProperty(true)
		]
		public Margin Margin
		{
			get
			{
				if ( this.margin == null )
				{
					// Tracking starts right away so values assigned to the new margin are saved;
					// an instance passed to the setter is stored as is.
					this.margin = new Margin();
					this.margin.TrackViewState();
				}

				return this.margin;
			}
			set
			{
				this.margin = value;
			}
		}

		/// <summary>
		/// HasMargin property
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool HasMargin
		{
			get
			{
				return this.margin != null ? true : false;
			}
		}
		#endregion // Properties : Index accessors

		#region Properties : Pixel accessors
		/// <summary>
		/// Padding property
		/// </summary>
		[
		NotifyParentProperty(true),
		LocalizedDescription("LD_UltraWebTree_P_Padding")
		]
		public Padding Padding
		{
			get
			{
				if ( this.padding == null )
				{
					// Same lazy creation and immediate tracking as Margin.
					this.padding = new Padding();
					this.padding.TrackViewState();
				}

				return this.padding;
			}
			set
			{
				this.padding = value;
			}
		}

		/// <summary>
		/// HasPadding property
		/// </summary>
        [Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool HasPadding
		{
			get
			{
				return this.padding != null ? true : false;
			}
		}
		#endregion // Properties : Pixel accessors

		#region Methods
		/// <summary>
		/// Collapse - collapses the given node and raises the NodeCollapse event
		/// </summary>
        /// <param name="all">Collapse all nodes recursively</param>
		public void Collapse( bool all )
		{
			// Does nothing when already collapsed, so NodeCollapse is raised only on a real change
			// and only for this node, even when all descendants are collapsed too.
			if ( this.Expanded )
			{
				this.toggle(false, all);
				UltraWebTree tree = (UltraWebTree)this._ownerLeafs.Control;
				if ( tree != null )
					tree.OnNodeCollapse( this );
			}
		}

		/// <summary>
		/// Expand - expands the given node and raises the NodeExpand event
		/// </summary>
        /// <param name="all">Expand all nodes recursively.</param>
		public void Expand( bool all )
		{
			// Acts only when collapsed and raises NodeExpand once for this node; with all true,
			// descendants expanded by the recursion raise no event.
			if ( !this.Expanded )
			{
				this.toggle(true, all);
				UltraWebTree tree = (UltraWebTree)this._ownerLeafs.Control;
				if ( tree != null )
					tree.OnNodeExpand( this );
			}
		}

		/// <summary>
		/// Toggle method
		/// </summary>
		/// <param name="all"></param>
		public void Toggle ( bool all )
		{
			// Flips the state without raising NodeExpand or NodeCollapse, unlike Expand and
			// Collapse.
			this.toggle( !this.Expanded, all);
		}

		/// <summary>
		/// internal toggle method
		/// </summary>
		/// <param name="exp"></param>
		/// <param name="all"></param>
		internal void toggle( bool exp, bool all )
		{
			// Goes through the Expanded setter, so expanding may load children on demand before
			// the recursion below walks them.
			this.Expanded = exp;

			if ( !all )
				return;

			// Visits the direct children through FirstNode and NextNode; each child recurses into
			// its own children with the same value.
			for ( Node n = this.FirstNode; n != null; n=n.NextNode )
				n.toggle( exp, all );
		}
		#endregion // Methods

		#region Properties

		/// <summary>
		/// NextVisible property
		/// </summary> 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public Leaf NextVisible
		{
			get
			{
				// Display-order successor: the first child when the node is expanded and has
				// children, else the next sibling, else the next node found by climbing through
				// the owners.
				if ( this.FirstNode != null && this.Expanded ) 
					return this.FirstNode;
				if ( this.NextNode != null ) 
					return this.NextNode;

				// dont need to know if parent is expanded, because this code ain't reached unless it is. 
				if ( this.Owner != null )
					return this.Owner.NextSiblingParent();

				return null;
            }
		}

		/// <summary>
		/// NextNode property
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Node NextNode
		{
			get
			{
				return (Node)this.NextLeaf;
			}		
		}
		
		/// <summary>
		/// PrevNode property
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Node PrevNode
		{
			get
			{
				return (Node)this.PrevLeaf;
			}		
		}
		
		/// <summary>
		/// NextSiblingParent
		/// </summary>
		/// <returns></returns>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private Node NextSiblingParent()
		{
			return (Node)base.NextSiblingParent();
		}

		/// <summary>
		/// PrevVisible property
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Node PrevVisible
		{
			get
			{
				// Display-order predecessor: with no previous sibling the owner is returned;
				// otherwise the result is the previous sibling's deepest visible last descendant,
				// found by repeatedly taking the last child of each expanded node.
				if ( this.PrevNode != null )
				{
					if ( !this.PrevNode.Expanded )
					{
						return this.PrevNode;
					}
					else
					{
						Node n = this.PrevNode;
						while ( n.Expanded )
						{
							Node expandedNode = n;
							// For example, take a previous sibling A that is expanded with
							// children B and C, where C is expanded with a collapsed child D. The
							// loop goes from A to C to D and returns D. If the last-child lookup
							// yields null, the expanded node just left is returned.
							n = n.Nodes[n.Nodes.Count-1];
							if ( n == null ) 
								return expandedNode; 
						}
						return n;
					}
				}
				else
					return (Node)Owner;
			}
		}

		/// <summary>
		/// FirstNode property
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Node FirstNode
		{
			get
			{
				return (Node)this.FirstLeaf; 
			}		
		}
		#endregion // Properties

		#region Data Binding
		/// <summary>
		/// DataBind
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="dataMember"></param>
		public void DataBind(ICollection dataSource, string dataMember)
		{
			UltraWebTree tree = null;
			if ( this._ownerLeafs != null )
				tree = (UltraWebTree)this._ownerLeafs.Control;

			// Binding needs the owning tree, so a node not yet in a tree throws before anything is
			// read from the source.
			if ( tree == null )
				throw new Exception(SR.GetString("LE_V2_Exception_4"));

			// A null source binds nothing and throws nothing.
			if ( dataSource != null )
			{
				DataBindTree dataBinding = new DataBindTree( tree );

				if ( dataSource is DataSet )
				{
					// A DataSet needs dataMember to name the table whose DefaultView is bound; any
					// other collection goes straight to DataBindTree with dataMember unchanged.
					if ( dataMember == null || dataMember.Length == 0 )
						throw new DataException(SR.GetString("LE_V2_Exception_3"));

					DataSet ds = (DataSet)dataSource;
					DataView dv = ds.Tables[dataMember].DefaultView;
					dataBinding.DataBind( dv, dataMember, this.Nodes );
				}
				else
				{
					dataBinding.DataBind( dataSource, dataMember, this.Nodes );
				}
			}
		}

		#endregion // Data Binding

		#region Xml Loading

		/// <summary>
		/// Fills the child nodes from an XML document.
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <returns></returns>
		public override int ReadXmlDoc(XmlDocument xmlDoc)
		{
			// Nodes read from the document are added to this node's Nodes collection, which is
			// created if needed; the return value is whatever FillNodes reports.
			XmlRead reader = new XmlRead();
			return reader.FillNodes( xmlDoc, this.Nodes );
		}

		#endregion  // Xml Loading

		#region IComparable Members
		
		/// <summary>
		/// IComparable.CompareTo
		/// </summary>
		/// <param name="compareValue"></param>
		/// <returns></returns>
		public int CompareTo(Object compareValue)
		{
			Node node = (Node)compareValue;
			// Orders by Text in the current culture, ignoring case when Nodes.bCaseSensitive is
			// false, so "apple" and "Apple" then compare as 0. Throws InvalidCastException when
			// compareValue is not a Node.
			return string.Compare(this.Text, node.Text, (Nodes.bCaseSensitive == false), System.Globalization.CultureInfo.CurrentCulture );
		}
		#endregion // IComparable Members

	}
}
