#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using System.ComponentModel.Design;
using System.Drawing.Design;

#endregion

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;  


namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// The Leaf class is the base class for the <see cref="Item"/> and <see cref="Node"/> classes.  This abstract class defines base functionality for both the Item and Node classes.
	/// </summary>
	public abstract class Leaf : IStateManager
	{
		#region Declarations

		/// <summary>
		/// Null until a child collection is needed; HasLeafs treats null and empty alike.
		/// </summary>
		internal LeafCollection leafsCollection;
		/// <summary>
		/// The collection that holds this leaf. While it is null the leaf is detached: Index reads
		/// 0 and there are no siblings and no owner.
		/// </summary>
		internal LeafCollection _ownerLeafs;
		/// <summary>
		/// Held only in memory, not in view state, so DataItem is null again on a later request.
		/// </summary>
		private object _dataItem;

		private Infragistics.WebUI.Shared.Style style;

        /// <summary>
        /// Set by TrackViewState and not reset here. While it is true, the bag, style and children
        /// are tracked as soon as they are created lazily.
        /// </summary>
        internal bool IsTrackingViewState;
        /// <summary>
        /// State on this Control's contents.
        /// </summary>
        private StateBag _viewState;
        
		#endregion //Declarations

		#region Constructor
		/// <summary>
		/// Leaf constructor.
		/// </summary>
		internal Leaf() { }
		#endregion

		#region reference properties

		/// <summary>
		/// Creates the collection of child leafs for this Leaf.
		/// </summary>
		protected abstract void CreateLeafs();

		/// <summary>
		/// Gets a reference to the Leafs collection for this Leaf.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal LeafCollection Leafs
		{
			get
			{
				// Creation is delegated so that each subclass builds its own collection type.
				if (leafsCollection == null)
				{
					this.CreateLeafs();
				}
				return this.leafsCollection;
			}
		}

		/// <summary>
		/// Returns whether the Item has child Items.
		/// </summary>
		internal bool HasLeafs
		{
			get
			{
				return !(this.leafsCollection == null || 0 == this.leafsCollection.Count);
			}
		}//property HasLeafs

		/// <summary>
		/// Gets a reference to the Leafs collection for this Leaf.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal Leaf Owner
		{
			get
			{
				if (this._ownerLeafs != null)
				{
					return _ownerLeafs._ownerLeaf;
				}
				return null;
			}
		}
		/// <summary>
		/// Sets the collection of leafs this leaf exists in.
		/// </summary>
		/// <param name="leafs">The collection of leafs this leaf exists in.</param>
		internal void setOwnerLeafs(LeafCollection leafs) 
		{
			// Only the owner reference changes; the leaf is neither added to nor removed from
			// either collection.
			this._ownerLeafs = leafs;
		}

		#endregion
		#region methods


		public string GetIdString()
		{
			string nameString = "";

			string idString = "";

			// Walks from this leaf to the top, prepending "_" and the one-based index at each
			// level. Example: the third child of the first child of the second top-level leaf
			// gives "_2_1_3". A detached leaf gives "_1".
			for (Leaf current = this; current != null; current = current.Owner)
			{
				idString = "_" + (current.Index + 1).ToString();
				nameString = nameString.Insert(0, idString);
			}

			return nameString;
		}

		/// <summary>
		/// Returns true if the Node currently has data bound to it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		[Browsable(false)]
		public bool DataBound
		{
			get
			{
				object val = ViewState["DataBound"];

				if (val == null)
					return false;

				return (bool) val;
			}
		}

		/// <summary>
		/// Sets the Node.DataBound value.
		/// </summary>
		/// <param name="dataBound">a boolean indicating whether the Node has been bound to data.</param>
		internal void SetDataBound(bool dataBound)
		{
			// Stored in view state, so DataBound survives postbacks while DataItem does not.
			ViewState["DataBound"]=dataBound;
		}

		/// <summary>
		/// Returns the data item this Node is currently bound to.
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public object DataItem
		{
			get
			{
				return this._dataItem;
			}
		}

		internal void SetDataItem(object dataItem)
		{
			this._dataItem=dataItem;
		}


		/// <summary>
		/// Returns the last xpath expression bound to this Node.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		public string DataPath
		{
			get
			{
				// Unset reads as an empty string, not null.
				string val=  (string)ViewState["DataPath"];
				if (val == null) 
					return string.Empty;
				return val;
			}
			set
			{
				ViewState["DataPath"] = value;
			}
		}


		internal void SetDataPath(string  dataPath)
		{
			this.DataPath = dataPath;
		}

		internal void SetNodes(Nodes childNodes)
		{
			// Replaces the child collection as given, without starting tracking on it or setting
			// its owner.
			this.leafsCollection=childNodes;
		}

		/// <summary>
		/// Gets or sets an object containing any custom data that you wish to associate with this Leaf.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		[TypeConverter(typeof(Infragistics.WebUI.Design.TagConverter))]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_PropertyObject_P_Tag")]
		[LocalizedCategory("LC_Behavior")]
		public System.Object Tag
		{
			get
			{
				// Stored in view state, so the value must be a type the page's state formatter can
				// persist. Unset reads as null.
				return ViewState["tag"];
			}
			set
			{
				ViewState["tag"]=value;	
			}
		}

		/// <summary>
		/// Convenience method for the Tag property to get and set the tag as a string
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public string TagString
		{
			get 
			{
				// A Tag that is not a string reads as null here. Setting this property replaces
				// Tag whatever type it held before.
				if (Tag is string) 
				{
					return (string)Tag;
				}
				else return null;
			}
			set 
			{
				Tag=value;
			}
		}

		/// <summary>
		/// <result>Gets or sets the text associated with this Leaf.</result>
		/// <p class="body">
		/// The text of the leaf.  This is the only required property that all leafs
		/// must have.
		/// </p>
		/// </summary>
		[LocalizedDescription("LD_PropertyObject_P_Text")]
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				object val=ViewState["text"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				//URLEncoding removes the space and causes problems
				//
				if (value == "NotSet")
					value += " ";
				// Reads therefore return "NotSet " with the trailing space. The match is exact and
				// case-sensitive; other values are stored as given.
				ViewState["text"]=value;	
			}
		}

		/// <summary>
		/// <result>Gets or sets the text to display in the tooltip.  Can be overridden by setting the <see cref="Node.TooltipClickEvents"/> and <see cref="Node.TooltipHoverEvents"/> properties.</result>
		/// <p class="body">
		/// Used to display the text inside of a tooltip that is aligned
		/// to the leaf in the navigator.  The tooltip is subject to various
		/// events that display and hide the tooltip.
		/// </p>
		/// </summary>
		[LocalizedDescription("LD_PropertyObject_P_Tooltip")]
		[NotifyParentProperty(true)]
		[Browsable(false)]
        [Obsolete("The ToolTip property should be used in place of the Title property")]
		public string Title
		{
			get
			{
				// Forwards to ToolTip, so both names share the "tooltip" key.
				return this.ToolTip;
			}
			set
			{
				this.ToolTip = value;
			}
		}
        
		/// <summary>
		/// <result>Gets or sets the text to display in the tooltip.  Can be overridden by setting the <see cref="Node.TooltipClickEvents"/> and <see cref="Node.TooltipHoverEvents"/> properties.</result>
		/// <p class="body">
		/// Used to display the text inside of a tooltip that is aligned
		/// to the leaf in the navigator.  The tooltip is subject to various
		/// events that display and hide the tooltip.
		/// </p>
		/// </summary>
		[LocalizedDescription("LD_PropertyObject_P_Tooltip")]
		[NotifyParentProperty(true)]
		public string ToolTip
		{
			get
			{
				object val=ViewState["tooltip"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["tooltip"]=value;
			}
		}


		/// <summary>
		/// <result>Gets or sets whether to display a CheckBox for this leaf.</result>
		/// <p class="body">
		/// Specifies whether to display a check box for this leaf. The text,
		/// link behavior, and position of the checkbox, relative to the
		/// leaf properties, are all customizable.
		/// </p>
		/// <p class="body">
		/// When HighlightChecked is false, setting this property to true also displays a node highlight-image (onHtml) to indicate its checked state.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(CheckBoxes.NotSet)]
		[LocalizedDescription("LD_PropertyObject_P_CheckBox")]
		public Infragistics.WebUI.UltraWebNavigator.CheckBoxes CheckBox
		{
			get
			{
				object val=ViewState["checkbox"];
				if (val != null) return (CheckBoxes)val;
				return CheckBoxes.NotSet;
			}
			set
			{
				ViewState["checkbox"] = value;
			}
		}

		/// <summary>
		/// <result>Gets or sets whether or not the NodeChecked has occurred for this Leaf</result>
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LinkedEvent("OnNodeChecked")]
		[LocalizedDescription("LD_PropertyObject_P_Checked")]
		public bool Checked
		{
			get
			{
				object val=ViewState["check"];
				if (val != null) return (bool)val;
				return false;
			}
			set
			{
				ViewState["check"] = value;
			}
		}

		/// <summary>
		/// <result>Gets or sets whether this leaf is enabled.</result>
		/// <p class="body">
		/// Enables or disables this leaf in the navigator. When false,
		/// the leaf will render disabled and will not raise any events
		/// from the client or server.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[LocalizedDescription("LD_PropertyObject_P_Enabled")]
		public bool Enabled
		{
			get
			{
				object val=ViewState["enabled"];
				// Unset reads as true, which matches the DefaultValue attribute.
				if (val == null) return true;
				return (bool)val;
			}
			set
			{
				ViewState["enabled"]=value;
			}
		}


		/// <summary>
		/// <result>Gets or sets whether this leaf is visible.</result>
		/// <p class="body">
		/// Determines whether this leaf is visible in the navigator.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_PropertyObject_P_Hidden")]
		public bool Hidden
		{
			get
			{
				object val=ViewState["hidden"];
				if (val == null) return false;
				return (bool)val;
			}
			set
			{
				ViewState["hidden"]=value;
			}
		}

		/// <summary>
		/// <result>Gets or sets the css class rendered when in an idle state.</result>
		/// <p class="body">
		/// The class that is rendered when in an idle state.  If
		/// this property is not specified, the value will be inherited from the parent
		/// of this Leaf.  
		/// </p>
		/// <p class="body">
		/// The <see cref="Style">Style</see> of this Leaf
		/// will only reflect the properties specified during a post
		/// back, and not those of the css class.  This property must
		/// be set using the form postback message.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_PropertyObject_P_CssClass")]
		public string CssClass
		{
			get
			{
				object val=ViewState["cssClass"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["cssClass"]=value;
			}
		}

		/// <summary>
		/// <result>Gets or sets the css class rendered when an island for this child collection.</result>
		/// <p class="body">
		/// The class that is rendered when the child collection of this Leaf is rendered in an island
		/// of multiple levels of nodes.  If
		/// this property is not specified, the value will be inherited from the parent
		/// of this Leaf.  
		/// </p>
		/// <p class="body">
		/// The <see cref="Style">Style</see> of this Leaf
		/// will only reflect the properties specified during a post
		/// back, and not those of the css class.  This property must
		/// be set using the form postback message. Also note that
		/// IslandStyle will override IslandClass.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_PropertyObject_P_IslandClass")]
		public string IslandClass
		{
			get
			{
				object val=ViewState["islandClass"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["islandClass"]=value;
			}
		}



		/// <summary>
		/// <result>Gets or sets the css class rendered when hovering over this Leaf.</result>
		/// <p class="body">
		/// The class that is rendered when hovering over this Leaf.
		/// If this property is not specified, the value will be
		/// inherited from the parent of this Leaf.  The Style
		/// of this Leaf will only reflect the properties specified
		/// during a post back, and not those of the css class.  This
		/// property must be set using the form postback message.  In
		/// addition, the RolloverAction property must be set to
		/// <see cref="RolloverAction.Default"/> for the HoverClass property
		/// to execute.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_PropertyObject_P_HoverClass")]
		public string HoverClass
		{
			get
			{
				object val=ViewState["hoverClass"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["hoverClass"]=value;
			}
		}

		/// <summary>
		/// <result>Gets or sets the css class rendered when this Leaf is selected.</result>
		/// <p class="body">
		/// The class that is rendered when this Leaf is selected.
		/// If this property is not specified, the value will be
		/// inherited from the parent of this Leaf.  The Style
		/// of this Leaf will only reflect the properties specified
		/// during a post back, and not those of the css class.  This
		/// property must be set using the form postback message.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_PropertyObject_P_HiliteClass")]
		public string HiliteClass
		{
			get
			{
				object val=ViewState["hiliteClass"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["hiliteClass"]=value;
			}
		}

		/// <summary>
		/// <result>Gets or sets the custom style for the leaf.</result>
		/// <p class="body">
		/// The custom style for this Leaf.  This Style is applied over the css
		/// class of this Leaf, the css class of it's parent Leaf, or the 
		/// primary css class set on the navigator, depending on the state of 
		/// each of these.
		/// </p>
		/// </summary>
		[LocalizedDescription("LD_PropertyObject_P_Style")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Infragistics.WebUI.Shared.Style Style
		{
			get
			{
				// Created on first read, so reading Style makes HasStyle true even when nothing is
				// set; IsDirty therefore also checks IsEmpty. A leaf that already tracks makes the
				// new style track from creation.
				if (null == this.style)
				{
					this.style = new Infragistics.WebUI.Shared.Style(IsTrackingViewState);
                    if (((IStateManager)this).IsTrackingViewState)
                        ((IStateManager)this.style).TrackViewState();
				}
				return this.style;
			}
			set
			{
				// The setter does not start tracking on the new style; callers that need that call
				// TrackViewState on the style themselves.
				this.style = value;
			}
		}

		/// <summary>
		/// <result>Indicates whether this object has a custom style.</result>
        /// <p class="body">Indicates whether this object has a custom style.</p>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal bool HasStyle
		{
			get
			{
				return null != this.style;
			}
		}

		/// <summary>
		/// <result>Gets or sets the link to follow when the leaf is clicked.</result>
		/// <p class="body">
		/// When set, the TargetUrl determines the path of the link that will
		/// be followed upon a click event on this leaf.  This path can
		/// either be relative or absolute.  This link can also refer
		/// to an external file or a javascript function. Setting this
		/// property makes this Navigator leaf a Hyperlink.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_PropertyObject_P_TargetUrl")]
		public string TargetUrl
		{
			get
			{
				object val=ViewState["targetUrl"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["targetUrl"]=value;
			}
		}

		/// <summary>
		/// <result>Gets or sets the frame in which the TargetUrl is opened.</result>
		/// <p class="body">
		/// When set, the TargetURL will be opened within the specified frame.
		/// If the URL is an external URL (URL to a different site), then
		/// the site may alter this property, so that it is appropriate for
		/// their site.  This can only be set if the TargetURL is set.
		/// </p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_PropertyObject_P_TargetFrame")]
		public string TargetFrame
		{
			get
			{
				object val=ViewState["targetFrame"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["targetFrame"]=value;
			}
		}

		/// <summary>
		/// <result>Gets or sets the image displayed for the leaf.</result>
		/// <p class="body">
		///  Allows you to specify an image that represents this leaf. This can be images you create or graphical elements that are provided
		///  via the <see cref="DesignMethods.SetGraphicalAppearance"/> design-time method (which sets this property as applicable)
		/// </p>
		/// </summary>
		///<remarks>If you pass a byte[] as the ImageUrl, it assumes the bytes are an encoded image. The UltraWebNavigator will register a file in the virtual directory of the application (assuming read/write permissions) that will be rendered as the image for the tab.
        /// If you are rendering images in the application, please ensure that write permissions are set to allow for this. You can also control the directory, the name of the rendered file, whether to clear the temp files, and the 
		///extension of the file by setting the properties of the UltraWebNavigator.SystemImagesDetails object.
        /// <p class="body">You can use the graphical elements provided with the UltraWebNavigator.</p>
        /// <p class="body">To do so, copy the appropriate (based on the desired appearance) image files provided with the control from its \UltraWebNavigator\Graphics directory (all of which carry the same name as the property they are intended to update)</p>
        /// <p class="body">UltraWebNavigator - Adding UltraWebNavigator Graphical Elements to the Web Application</p> 
 		///</remarks>
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_PropertyObject_P_Image")]
		[UrlProperty()]
		public string ImageUrl
		{
			get
			{
				object val=ViewState["imageUrl"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["imageUrl"]=value;
			}
		}

		
		/// <summary>
		/// Determines whether the specified leaf is a child of this Leaf.
		/// </summary>
		/// <param name="leaf">The Leaf to check against.</param>
		/// <returns>Returns true if the Leaf passed in is a child of this Leaf.  This method ignores Separators and considers them part of the collection.</returns>
		public bool IsChild(Leaf leaf) 
		{			
			// Scans the direct children in order, so the cost grows with the number of children. A
			// null argument, or a leaf without children, gives false.
			Leaf current = this.FirstLeaf;
			if (leaf == null || current == null) return false;
			if (current == leaf) return true;
			while (((current = current.NextLeaf) != null) && (current != leaf)){}
			if (current != null)return true;
			return false;
		}

		/// <summary>
		/// Determines whether the specified leaf is a descendent of this Leaf.
		/// </summary>
		/// <param name="leaf">The Leaf to check against.</param>
		/// <returns>Returns true if the Leaf passed in is a descendent of this Leaf.  This method ignores Separators and considers them part of the collection.</returns>
		internal bool IsDescendant(Leaf leaf) 
		{
			// Checks the direct children first, then recurses into each child's subtree, so the
			// cost grows with the size of the whole subtree.
			Leaf current = this.FirstLeaf;
			if (leaf == null || current == null) return false;
			if (this.IsChild(leaf)) 
				return true;
			while(current != null)
			{
				if(current.IsDescendant(leaf))
					return true;
				current = current.NextLeaf;
			}
			return false;
		}

		/// <summary>
		/// Returns the next sibling of this Leaf.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal Leaf NextLeaf
		{
			get
			{
				if (this._ownerLeafs != null)
				{
					return _ownerLeafs.nextSibling(this);	
				}
				return null;
			}
		}//NextLeaf

		/// <summary>
		/// Returns the prev sibling of this Leaf.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal Leaf PrevLeaf
		{
			get
			{
				if (this._ownerLeafs != null)
				{
					return this._ownerLeafs.prevSibling(this);
				}
				return null;
			}
		}//PrevLeaf

		/// <summary>
		/// Returns the parent's next sibling.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal Leaf NextSiblingParent()
		{
			// Example: for the last child of a leaf that has a next sibling, this returns that
			// sibling. Returns null when no ancestor has one.
			if (this.NextLeaf != null)
				return this.NextLeaf;
			if (this.Owner != null)
				return this.Owner.NextSiblingParent();
			return null;
		}

		/// <summary>
		/// Returns the first child of this Leaf.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal Leaf FirstLeaf
		{
			get
			{
				if (this.HasLeafs)
				{
					// HasLeafs is checked first, so reading FirstLeaf never creates an empty
					// collection.
					return Leafs.Index(0);
				}
				return null;
			}
		}//FirstLeaf


		/// <summary>
		/// Returns the index (depth) level of this Leaf.
		/// This value starts at zero and increments by one for each sublevel that the Leaf
		/// traverses above <see cref="Nodes.IslandLevel">Nodes.IslandLevel</see>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Level
		{
			get
			{
				// Counts the ancestors: a top-level leaf is 0 and its children are 1. Example: a
				// leaf two collections below the top reads 2.
				Leaf owner = this.Owner;
				int level = 0;
				while (owner != null)
				{
					level++;
					owner = owner.Owner;
				}
				return level;
			}
		}


		/// <summary>
		/// Returns the index of this Leaf in the collection of leaves in which it resides. 
		/// The Index value starts at zero.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int Index
		{
			get
			{
				if (this._ownerLeafs != null)
				{
					return _ownerLeafs.index(this);
				}
				// A detached leaf reports 0, the same value as a first child.
				return 0;
			}
		}//Index


		/// <summary>
		/// Reads a file on disk and imports it into the Leaf.  This method
		/// will import the xml into a Leaf regardless of the Leaf type.  Any unrecognized/unsupported
		/// tags such as Items and Nodes will be added as a child of the current collection.  In
		/// the case of an unsupported tag, it will be rendered as 'null'.  This is barely useful 
		/// but allows for use of an xml file that start with an element such as <Items></Items>.
		/// </summary>
		/// <param name="filename">The physical path to the file to read.</param>
		/// <returns>integer representing the number of items that were added during this operation.</returns>
        /// <exception cref="System.ArgumentException">An improper file was provided.
        /// <para>-or-</para>
        /// <para>An improper XML document was provided.</para>
        /// </exception>
        /// <exception cref="System.Security.SecurityException">Current security settings have disabled the specified operation.</exception>
        /// <exception cref="System.IO.FileNotFoundException">The provided file could not be found.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">The provided directory could not be found.</exception>
        /// <exception cref="System.IO.PathTooLongException">The provided path, file name or both exceed the maximum length.</exception>
		public int ReadXmlFile(string filename)
		{
			// The reader is closed in the finally block even when reading or parsing throws.
			XmlTextReader xmlReader = new XmlTextReader(filename);
			try
			{
				return this.ReadXmlText(xmlReader);
			}
			finally
			{
				xmlReader.Close();
			}
		}


		/// <summary>
		/// Imports an XmlDocument into the Leaf. This method can be used to import
		/// the xml into a Leaf currently in use, or into a newly created node.
		/// Based on the main Xml element of the Xml Document (Items element when adding to an Items collection),
		/// custom tags will be interpretted, and child nodes added if they exist, within the
		/// main Xml element.
		/// </summary>
		/// <param name="xmlReader">XmlTextReader</param>
		/// <returns>integer representing the number of items that were added during this operation.</returns>
		public int ReadXmlText(XmlTextReader xmlReader)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// Clearing both resolvers keeps external DTDs and entities from being fetched during
			// the load.
			xmlDoc.XmlResolver = null;
			// A null reader skips only the resolver assignment; it is still passed to Load.
			if (xmlReader != null)
				xmlReader.XmlResolver = null;
			xmlDoc.Load(xmlReader);
			return this.ReadXmlDoc(xmlDoc);
		}//ReadXmlText

		/// <summary>
		/// Reads an xml file based on the Control's xml document.
		/// </summary>
		/// <param name="xmlDoc">XmlDocument</param>
		/// <returns>integer representing the number of items that were added during this operation.</returns>
        /// <exception cref="ArgumentException">Exception occured during read.</exception>
		public abstract int ReadXmlDoc(XmlDocument xmlDoc);

		#endregion //methods

		#region StateBag
		/// <summary>
		/// View State on this Control's contents.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        protected StateBag ViewState 
        {
            get {
                if (null == this._viewState) 
                {
                    // false makes keys case-sensitive, so "text" and "Text" would be separate
                    // entries. When the leaf already tracks, the bag tracks from creation, so
                    // values set after that are saved.
                    this._viewState = new StateBag(false);
                    if (this.IsTrackingViewState)
                        ((IStateManager)(this._viewState)).TrackViewState();
                }

                return _viewState;
            }
        }

        /// <summary>
        /// Determines whether the state of this Leaf has changed.
        /// </summary>
        /// <returns>Returns True if any state of this Leaf is dirty, False otherwise.</returns>
        internal bool IsDirty ()
        {
			StateBag vs = this._viewState;
            if (null != vs) 
            {
                ICollection keys = vs.Keys;

                foreach (String key in keys) 
                    if (vs.IsItemDirty(key)) return true;
            }

			// A style that exists but is empty does not count as a change.
			if (this.HasStyle && false == Style.IsEmpty())
				return true;

			// Also check if the margin and padding are dirty.
			//
			if( this is Node )
			{
				Node node = this as Node;
				
				// For a Node, margin or padding counts as dirty as soon as it exists, whatever its
				// values.
				if ( node.HasMargin )
					return true;

				if ( node.HasPadding )
					return true;
			}

			return false;
        }

        /// <summary>
        /// Set in view state when a Node is added to the leaf.  This needs to occur
        /// regardless of whether it is databound...meaning do an explicit add rather
        /// than an implicit one
        /// </summary>
        internal bool Inserted
        {
            get
            {
                // Kept under the "Idx" key. Unset reads as false.
                object val = ViewState["Idx"];
                if (null != val) return (bool)val;
                return false;
            }
			set
			{
				this.ViewState ["Idx"] = value; 
			}
        }

        internal void SetDirty ()
        {
			// Marks every existing key dirty, so the next save writes the whole bag. Nothing
			// happens when the bag was never created.
			StateBag vs = this._viewState;
            if (null != vs) 
            {
                ICollection keys = vs.Keys;

                foreach (String key in keys) 
                    vs.SetItemDirty(key, true);

				if (this.HasStyle)
					this.Style.SetDirty();
            }
        }

        #endregion
        #region IStateManager  (private methods)


        bool IStateManager.IsTrackingViewState 
        {
            get { return IsTrackingViewState; }
        }

        void IStateManager.LoadViewState(Object savedState) 
        {
            object[] allStates = null;

            object vsState = null;

            if (null != savedState) 
            {
                // The layout is shared with SaveViewState: [0] bag, [1] children, [2] style, and
                // for a Node also [3] margin and [4] padding. Any other length for the leaf's type
                // throws.
                allStates = (object[])savedState;

				if ( this is Node )
				{
					if ( allStates.Length != 5 ) 
					{
						throw new ArgumentException("Invalid ViewState");
					}
				}

				else
				{
					if ( allStates.Length != 3 ) 
					{
						throw new ArgumentException("Invalid ViewState");
					}
				}

				vsState = allStates[0];

			}

			((IStateManager)ViewState).LoadViewState(vsState);

            // The bag is loaded even when savedState is null. Children load through Leafs, which
            // creates the collection if it does not exist yet.
            if (allStates != null && null != allStates[1])
                ((IStateManager)Leafs).LoadViewState(allStates[1]);

			// Reading Style here creates it when missing, so a restored leaf with style state ends
			// with HasStyle true.
			if (allStates != null && null != allStates[2])
            {
                ((IStateManager)this.Style).LoadViewState(allStates[2]);
            }
			
			// LoadViewState for margin and padding.
			//
			if( this is Node )
			{
				Node node = (Node)this;

				if (allStates != null && null != allStates[3])
				{
					((IStateManager)node.Margin).LoadViewState(allStates[3]);
				}

				if (allStates != null && null != allStates[4])
				{
					((IStateManager)node.Padding).LoadViewState(allStates[4]);
				}
			}
        }

        object IStateManager.SaveViewState() 
        {
            object vsState = null;
            object leafState = null;
            object styleState = null;
			// We need to save view state for margin and padding as well.
			//
			object marginState = null;
			object paddingState = null;

			// Nothing is saved, not even children or style, unless this leaf's own bag has been
			// created.
			if (this._viewState != null)
			{

				vsState = ((IStateManager)(this._viewState)).SaveViewState();
				// An empty child collection saves nothing.
				if (HasLeafs)
					leafState = ((IStateManager)this.leafsCollection).SaveViewState();
            
				if (HasStyle)
				{
					styleState = ((IStateManager)this.Style).SaveViewState();
				}

				if( this is Node )
				{
					Node node = (Node)this;
				
					if ( node.HasMargin )
					{
						// Reassign the properties to force the dirty flag on
						//
						Infragistics.WebUI.Shared.Rectangle margin = node.Margin;
						margin.Bottom = margin.Bottom;
						margin.Left   = margin.Left;
						margin.Top    = margin.Top;
						margin.Right  = margin.Right;

						marginState = ((IStateManager)node.Margin).SaveViewState();
					}
				
					if ( node.HasPadding )
					{
						// Reassign the properties to force the dirty flag on
						//
						Infragistics.WebUI.Shared.Rectangle padding = node.Padding;
						padding.Bottom = padding.Bottom;
						padding.Left   = padding.Left;
						padding.Top    = padding.Top;
						padding.Right  = padding.Right;

						paddingState = ((IStateManager)node.Padding).SaveViewState();
					}
				}

				// The array is built only when some part has state. Its length must equal the one
				// LoadViewState checks for this leaf type.
				if (vsState != null || 
					leafState != null || 
					styleState != null ||
					marginState != null ||
					paddingState != null)
				{
					object[] allStates;

					if ( this is Node )
						allStates = new object[5];
					else
						allStates = new object[3];

					allStates[0] = vsState;
					allStates[1] = leafState;
					allStates[2] = styleState;

					if ( this is Node )
					{
						allStates[3] = marginState;
						allStates[4] = paddingState;
					}

					return allStates;
				}

				
				return null;
			}

			return null;
        }

        void IStateManager.TrackViewState() 
        {
            TrackViewState();
        }

        internal void TrackViewState() 
        {
            // The flag is set first so that objects the lazy getters create afterwards start
            // tracking. The existing bag, children, style, margin and padding are tracked here.
            IsTrackingViewState = true;

            if (this._viewState != null)
                ((IStateManager)(this._viewState)).TrackViewState();
            
            if (this.HasLeafs)
                ((IStateManager)this.leafsCollection).TrackViewState();
            
            if (this.HasStyle)
            {
                    ((IStateManager)this.Style).TrackViewState();
            }

            // TrackViewState for the margin and padding.
            //
            if( this is Node )
            {
                if ( ((Node)this).HasMargin )
                    ((IStateManager)((Node)this).Margin).TrackViewState();

                if ( ((Node)this).HasPadding )
                    ((IStateManager)((Node)this).Padding).TrackViewState();
            }
        }
		#endregion // IStateManager
	}//Leaf
}
