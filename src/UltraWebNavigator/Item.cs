#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using System.Text;



#endregion

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// <result>Child of a Node or of another Item.</result>
	/// <p class="body">
	/// Item objects are children of Node objects. If
	/// another Item object is provided in the constructor, it becomes the parent object of that Item.
	/// It is used as a visual element, for example, in a
	/// navigator's-side menu.  It provides functionality for any action
	/// that is taken on it.  When actions occur, such as clicking on an Item, Item events are raised.
	/// </p>
	/// <p class="body">
	/// Many events
	/// are raised by the Item.  For instance, when an Item is clicked upon
	/// in the navigator, the client-side event OnItemClick is raised.
	/// This event immediately communicates necessary information via [client-client] postback to the
	/// server so that it can be captured in a server-side event as an
	/// OnClientClick event.  
	/// </p>
	/// <p class="body">
	/// When actions are taken on the client
	/// such as those that collapse or expand a expandable island (see <see cref="UltraWebNavigator.IslandType"/>), the client-side actions carry forth.  For
	/// instance, if an expandable island is capable of being expanded, it
	/// expands on click.
	/// </p>
	/// </summary>
	[Serializable]	
	public class Item : Leaf
	{
		#region Constructors
		/// <summary>
		/// <result>Instantiates a new Item object.</result>
		/// </summary>
		public Item() : base()
		{
		}

		/// <summary>
		/// Instantiates a new Item object.
		/// </summary>
		/// <param name="text">The text of the Item.</param>
		/// <param name="style">The Style of the Item.</param>
		public Item(string text, Infragistics.WebUI.Shared.Style style)
		{
			// A null style leaves Style unset, so HasStyle stays false until Style is first read.
			if(style!=null)
			{
				// The Style setter only stores the reference, so tracking on the supplied style is
				// started here; its later changes are then recorded.
				this.Style=style;
				((IStateManager)style).TrackViewState();
			}
			((IStateManager)this).TrackViewState();
			// Text is assigned after tracking starts, so its key is marked dirty and is written by
			// the next view state save.
			this.Text=text;
		}

		/// <summary>
		/// Instantiates a new Item object.
		/// </summary>
		/// <param name="text">The text of the Item.</param>
		/// <param name="tag">The custom tag of the Item.</param>
		/// <param name="imageUrl">The URL of the image.</param>
		/// <param name="targetUrl">The URL of the destination.</param>
		/// <param name="targetFrame">The target frame.</param>
		public Item(string text, string tag, string imageUrl, string targetUrl, string targetFrame)
		{
			// This constructor never starts tracking, so these values count as initial state until
			// the item is tracked. Null or empty arguments are skipped, and those properties keep
			// reading null.
			if (text != null && text.Length > 0)
			{
				this.Text = text;
			}//if

			if (tag != null && tag.Length > 0)
			{
				this.Tag = tag;
			}//if

			if (imageUrl != null && imageUrl.Length > 0)
			{
				this.ImageUrl = imageUrl;
			}//if

			if (targetUrl != null && targetUrl.Length > 0)
			{
				this.TargetUrl = targetUrl;
			}//if

			if (targetFrame != null && targetFrame.Length > 0)
			{
				this.TargetFrame = targetFrame;
			}//if
		}//Item

		#endregion

		#region properties

		/// <summary>
		/// Gets a reference to all child Items.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Items Items 
		{
			get 
			{
				// Created on first read. When the item already tracks, the new collection is
				// tracked too, so children added later are recorded.
				if (this.leafsCollection == null) 
				{	
					this.leafsCollection = new Items(this);
					if (((IStateManager)this).IsTrackingViewState)
						((IStateManager)leafsCollection).TrackViewState();
				}
				return (Items)this.leafsCollection;
			}
		} 

		/// <summary>
		/// Creates the Items collection
		/// for this item.  This method is provided for consistency
		/// with the Node class so that either item can be referenced
		/// before hand.
		/// </summary>
		protected override void CreateLeafs()
		{
			// Replaces any existing collection; Leafs calls this only while none exists.
			this.leafsCollection = new Items(this);
			if (((IStateManager)this).IsTrackingViewState)
				((IStateManager)leafsCollection).TrackViewState();
		}

		/// <summary>
		/// Returns whether the Item has child Items.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal bool HasItems 
		{
			// True for an existing but empty collection, unlike HasLeafs, which also needs at
			// least one child. Reading Items or FirstItem makes this true.
			get { return !(this.leafsCollection == null);}
		}//property HasItems
		
		/// <summary>
		/// Sets the collection of child Items for this Item.
		/// </summary>
		/// <param name="items">the Items collection</param>
		internal void setItems(Items items) 
		{ 
			// The given collection is used as is; tracking is started on it only when this item
			// already tracks.
			this.leafsCollection = items;
			if (((IStateManager)this).IsTrackingViewState)
				((IStateManager)leafsCollection).TrackViewState();
		}

		/// <summary>
		/// Returns the parent Item of this Item. Can return null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Item Parent 
		{
			get 
			{
				// Null for a detached item and for an item whose collection has no owner, as with
				// one built by the parameterless Items constructor.
				if (this._ownerLeafs != null ) 
				{
					return (Item)this._ownerLeafs._ownerLeaf;
				}
				return null;
			}
		}//Parent

		/// <summary>
		/// Returns the parent Item of this Item. Can return null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Item Owner 
		{
			// Gives the same result as Parent.
			get {
				if (this._ownerLeafs != null ) {
					return (Item)this._ownerLeafs._ownerLeaf;
				}
				return null;
			}
		}

		/// <summary>
		/// <result>Returns the item's text if not null or empty.  Otherwise, returns "MenuItem"</result>
		/// </summary>
		public override string ToString() 
		{
			// Empty text falls back to a localized resource string rather than returning an empty
			// string.
			if (this.Text == null || this.Text.Length == 0) {
				return SR.GetString("MenuItem");
			}
			return this.Text;
		}

		/// <summary>
		/// <result>Gets or sets an object associated with the child Node being bound to the Node.</result>
		/// <p class="body">
		/// A DataKey value is an object associated with the Node that is
		/// bound to the Node.  In the case of an XmlDataDocument, this is the
		/// XmlElement object.
		/// </p>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		public object DataKey
		{
			get
			{
				// The value lives in view state, so it must be a type the page's state formatter
				// can persist.
				object val=ViewState["dataKey"];
				if (val != null) 
					return val;
				return null;
			}
			set
			{
				ViewState["dataKey"]=value;
			}
		}

		/// <summary>
		/// <result>Gets or sets the image displayed when hovering over this Item.</result>
		/// </summary>
		///  <remarks>If you pass a byte[] as the HoverImageUrl, it assumes the bytes are an encoded image. The UltraWebNavigator will register a file in the virtual directory of the application (assuming read/write permissions) that will be rendered as the image for the tab.
        /// If you are rendering images in the application, please ensure that write permissions are set to allow for this. You can also control the directory, the name of the rendered file, whether to clear the temp files, and the 
		/// extension of the file by setting the properties of the UltraWebNavigator.SystemImagesDetails object.
        /// <p class="body">You can use the graphical elements provided with the UltraWebNavigator.</p>
        /// <p class="body">To do so, copy the appropriate (based on the desired appearance) image files provided with the control from its \UltraWebNavigator\Graphics directory (all of which carry the same name as the property they are intended to update)</p>
        /// <p class="body">UltraWebNavigator - Adding UltraWebNavigator Graphical Elements to the Web Application</p> 
 		///</remarks>
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[UrlProperty()]
		public string HoverImageUrl
		{
			get
			{
				object val=ViewState["HoverImageUrl"];
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				ViewState["HoverImageUrl"]=value;
			}
		}


		/// <summary>
		/// <result>Gets or sets whether this Item is a separator.</result>
		/// <p class="body">
		/// A separator renders the either of its two neighboring Items with their borders touching. Item.Separator is another convenient way to enhance the appearance of your UltraWebNavigator.
		/// </p>
		/// </summary>
		[DefaultValue(false)]
		public bool Separator
		{
			get
			{
				// Unset reads as false.
				if (ViewState["Separator"] == null) return false;
				return (bool)ViewState["Separator"];
			}
			set
			{
				ViewState["Separator"] = value;
			}
		}

		/// <summary>
		/// Returns the Item's next sibling if one exists.  Otherwise null is returned.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Item NextItem
		{
			get
			{
				if (this._ownerLeafs != null )
				{
					return (Item)this._ownerLeafs.nextSibling(this);
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the Item's previous sibling if one exists.  Otherwise null is returned.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Item PrevItem
		{
            get
            {
                if (this._ownerLeafs == null)
                    return null;
                return (Item)this._ownerLeafs.prevSibling(this);
            }
        }//PrevItem

		/// <summary>
		/// This returns the Item's next Item on its parent
		/// level if it has one. The parent's next sibling is returned if this Item doesn't have one. Null is
		/// returned if no more Items are found.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private Item NextSiblingParent()
		{
			// Walks up the ancestors until one has a next sibling. Example: with top-level items A
			// and D, and C the last child of A, C returns D. Returns null when no ancestor has a
			// later sibling.
			if (this.NextItem != null)
				return this.NextItem;
			if (this.Owner != null)
				return this.Owner.NextSiblingParent();
			return null;
		}

		/// <summary>
		/// <result>
		/// Convenience method to retrieve the child Item with an Index of 0.
		/// </result>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Item FirstItem
		{
			get
			{
				// Reading this creates an empty child collection when none exists, so HasItems
				// becomes true even for an item without children.
				return this.Items[0];
			}
		}
		#endregion //properties

		#region methods
		/// <summary>
		/// Imports data from the specified ICollection and dataMember into the Items collection.
		/// </summary>
		/// <param name="dataSource">The ICollection implemented data source to use.</param>
		/// <param name="dataMember">The datamember.</param>
        /// <Exception cref="ArgumentException">Exception if there are incorrect data types or incorrectly linked properties</Exception>
		public void DataBind(ICollection dataSource, string dataMember)
		{
			// Binding needs the owning control. An item not yet in a collection, or whose
			// collection has no control, throws before the data source is looked at, even when the
			// source is null.
			UltraWebMenu menu = null;
			if (this._ownerLeafs != null) 
			{
				menu = (UltraWebMenu)this._ownerLeafs.Control;
			}

			if (menu == null) 
			{
				throw new Exception(SR.GetString("LE_V2_Exception_2"));
			} //if
			// A null data source binds nothing and leaves Items untouched.
			if (dataSource != null)
			{
				DataBindMenu dataBinding = new DataBindMenu(menu);
				
				if (dataSource is DataSet)
				{
					// A DataSet must be narrowed to one table by name. Binding then uses that
					// table's DefaultView, so its current sort and row filter apply.
					if (dataMember == null || dataMember.Length == 0)
						throw new DataException(SR.GetString("LE_V2_Exception_3"));

					DataSet ds = (DataSet)dataSource;
					DataView dv = ds.Tables[dataMember].DefaultView;
					dataBinding.DataBind(dv, dataMember, this.Items);
				}
				else
				{
					dataBinding.DataBind(dataSource, dataMember, this.Items);
				}
			}
		}
		#endregion //methods

        #region ReadXml Methods
        /// <summary>
        /// Reads Xml into the Items collection.
        /// <seealso cref="Leaf.ReadXmlDoc"/>
        /// </summary>
        /// <param name="xmlDoc">The XmlDocument to read.</param>
        /// <returns>integer representing the number of items that were added during this operation.</returns>
        public override int ReadXmlDoc(XmlDocument xmlDoc)
		{
			XmlRead xmlRead = new XmlRead();
			// Results go into this item's child collection, which is created if needed.
			return xmlRead.FillNodes(xmlDoc, this.Items);
		}
		#endregion

        /// <summary>
        /// <result>Gets or sets the shortcut key of the Item (used by keyboard) </result>
        /// </summary>
		/// <remarks><b>Shift+alpha key (65-90)</b> or <b>Alt+alpha key (65-90)</b> is the valid key combination, otherwise it will have no effect.</remarks>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		public string AccessKey
		{
			get
			{
				object val=ViewState["AccessKey"];
				// Unset reads as null.
				if (val != null) return (string)val;
				return null;
			}
			set
			{
				this.ViewState["AccessKey"]=value;
			}
		}
	}
}
