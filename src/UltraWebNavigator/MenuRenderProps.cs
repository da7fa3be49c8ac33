using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;


namespace Infragistics.WebUI.UltraWebNavigator 
{
	/// <summary>
	/// Class that holds the parameters used by the Menu control in order to render
	/// its appareance.  Changes in the properties before or during render will effect
	/// the rendered output of the Menu.
	/// </summary>	
	public class MenuRenderProps
	{
		#region Private Variables

		/// <summary>
		/// Its view state tracking decides whether the lazily created styles start tracking.
		/// </summary>
		RenderProps rp;

		//The following variables are to match the property grid to the order that the 
		// Infragistics grid displays the setting.
		private string javaScriptFileName = "";
		private string separatorClass = null;
		private string topSelectedStyleClass = null;
		private string disabledClass = null;
		private string islandClass = null;
		private string itemClass = null;
		private string hoverItemClass = null;
				
		internal bool enhancedRendering = false;
		internal TopItemSpacing topItemSpacing = TopItemSpacing.Auto;

		private Style topLevelHoverItemStyle = null;
		private Style headerStyle = null;
		private Style topLevelParentItemStyle = null;
		private Style topLevelLeafItemStyle = null;
		private Style parentItemStyle = null;
		private Style leafItemStyle = null;
		private Style topSelectedStyle = null;
		private Style separatorStyle = null;
		private Style disabledStyle = null;
		private Style islandStyle = null;
		private Style itemStyle = null;
		private Style hoverItemStyle = null;
		internal string javaArraysFileName = null;
		private WebMenuStyle webMenuStyle = 0;
		internal bool leftHandDisplay = false;
		internal bool borderCollapse = false;
		internal string topSelectedClass = null;
		internal string topLevelHoverItemClass = null;
		internal string headerClass = null;
		internal string topLevelParentItemClass = null;
		internal string topLevelLeafItemClass = null;
		internal string parentItemClass = null;
		internal string leafItemClass = null;

		/// <summary>
		/// Default page offsets of the menu are 20 on both axes.
		/// </summary>
		private int _left = 20;
		internal int _top = 20;
		internal bool hideDropDowns = true;

		internal const string defaultXPSpacerImage = "ig_menuXPSpacer1.gif";
		/// <summary>
		/// Unit is a value type, so each instance gets its own copy of this default width.
		/// </summary>
		internal static Unit defaultXPSpacerWidth = new Unit("25px");
		private string xpSpacerImage = defaultXPSpacerImage;
		private Unit xpSpacerWidth = defaultXPSpacerWidth;

		#endregion Private Variables

		internal MenuRenderProps(RenderProps rp)
		{
			this.rp = rp;

			// Reading the getter creates the hover style here, so HasHoverItemStyle is already
			// true once the constructor has run.
			Style hoverStyle = HoverItemStyle;
		}
	
		#region Class Properties
		
		/// <summary>
		/// Style class that will affect the HTML TD used to delimit the Items on the UltraWebCommandBar control.
		/// </summary>
		public string SeparatorClass
		{
			get
			{
				return this.separatorClass;
			}
			set
			{
				this.separatorClass = value;
			}
		}

		/// <summary>
		/// Style class that will be applied to the Top Selected Items on the UltraWebCommandBar control.  
		/// </summary>
		public string TopSelectedStyleClass
		{
			get
			{
				return this.topSelectedStyleClass;
			}
			set
			{
				this.topSelectedStyleClass = value;
			}
		}
		/// <summary>
		/// Style class that should be used for Items disabled on the UltraWebCommandBar control. 
		/// </summary>
		public string DisabledClass
		{
			get
			{
				return this.disabledClass;
			}
			set
			{
				this.disabledClass = value;
			}
		}
		
		/// <summary>
		/// Style class that should be used for the HoverItem on the UltraWebCommandBar.
		/// </summary>
		public string HoverItemClass
		{
			get
			{
				return this.hoverItemClass;
			}
			set
			{
				this.hoverItemClass = value;
			}
		}

		/// <summary>
		/// Style class that should be used for ALL Items on the UltraWebCommandBar control.  This class is
		/// applied to the outermost TD around the Item as well as its child Items.  User UI classes to allow more 
		/// granular control of the appearance of the Item.
		/// </summary>
		public string ItemClass
		{
			get
			{
				return this.itemClass;
			}
			set
			{
				this.itemClass = value;
			}
		}
		public string IslandClass
		{
			get
			{
				return this.islandClass;
			}
			set
			{
				this.islandClass = value;
			}
		}

		/// <summary>
		/// Used to set the look the hover item.
		/// </summary>
		public Style TopLevelHoverItemStyle
		{
			get
			{
				if ( this.topLevelHoverItemStyle == null )
				{
					// A style created after rp started tracking view state must track too, or
					// changes made to it now would not be saved.
					this.topLevelHoverItemStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.topLevelHoverItemStyle).TrackViewState();
				}
				return this.topLevelHoverItemStyle;
			}
		}

		public bool HasTopLevelHoverItemStyle
		{
			get
			{
				// Tests for the style without creating it, unlike the getter, which creates the
				// style on first read.
				return ( this.topLevelHoverItemStyle != null );
			}
		}

		/// <summary>
		/// Used to set the look the header.
		/// </summary>
		public Style HeaderStyle
		{
			get
			{
				if ( this.headerStyle == null )
				{
					// Same lazy creation as the other styles: the getter never returns null.
					this.headerStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.headerStyle).TrackViewState();
				}
				return this.headerStyle;
			}
		}

		public bool HasHeaderStyle
		{
			get
			{
				return ( this.headerStyle != null );
			}
		}
		/// <summary>
		/// Used to set the look the top level menu items with submenus when they are selected..
		/// </summary>
		public Style TopLevelParentItemStyle
		{
			get
			{
				if ( this.topLevelParentItemStyle == null )
				{
					this.topLevelParentItemStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.topLevelParentItemStyle).TrackViewState();
				}
				return this.topLevelParentItemStyle;
			}
		}

		public bool HasTopLevelParentItemStyle
		{
			get
			{
				return ( this.topLevelParentItemStyle != null );
			}
		}
		/// <summary>
		/// Used to set the look the top level item with no submenu when it is selected..
		/// </summary>
		public Style TopLevelLeafItemStyle
		{
			get
			{
				if ( this.topLevelLeafItemStyle == null )
				{
					this.topLevelLeafItemStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.topLevelLeafItemStyle).TrackViewState();
				}
				return this.topLevelLeafItemStyle;
			}
		}

		public bool HasTopLevelLeafItemStyle
		{
			get
			{
				return ( this.topLevelLeafItemStyle != null );
			}
		}
		/// <summary>
		/// Used to set the look a submenu item with a sibling at the same level and a child below.
		/// </summary>
		public Style ParentItemStyle
		{
			get
			{
				if ( this.parentItemStyle == null )
				{
					this.parentItemStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.parentItemStyle).TrackViewState();
				}
				return this.parentItemStyle;
			}
		}

		public bool HasParentItemStyle
		{
			get
			{
				return ( this.parentItemStyle != null );
			}
		}
		/// <summary>
		/// Used to set the look a submenu item with no children.
		/// </summary>
		public Style LeafItemStyle
		{
			get
			{
				if ( this.leafItemStyle == null )
				{
					this.leafItemStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.leafItemStyle).TrackViewState();
				}
				return this.leafItemStyle;
			}
		}

		public bool HasLeafItemStyle
		{
			get
			{
				return ( this.leafItemStyle != null );
			}
		}

		/// <summary>
		/// Used to style the selected items in the top area of the menu when it is selected.
		/// </summary>
		public Style TopSelectedStyle
		{
			get
			{
				if ( this.topSelectedStyle == null )
				{
					this.topSelectedStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.topSelectedStyle).TrackViewState();
				}
				return this.topSelectedStyle;
			}
		}

		public bool HasTopSelectedStyle
		{
			get
			{
				return ( this.topSelectedStyle != null );
			}
		}

		/// <summary>
		/// Used to style the spacer in menus with separators.
		/// </summary>
		public Style SeparatorStyle
		{
			get
			{
				if ( this.separatorStyle == null )
				{
					this.separatorStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.separatorStyle).TrackViewState();
				}
				return this.separatorStyle;
			}
		}



		public bool HasSeparatorStyle
		{
			get
			{
				return ( this.separatorStyle != null );
			}
		}


		/// <summary>
		/// Used to set the look of items when disabled.
		/// </summary>
		public Style DisabledStyle
		{
			get
			{
				if ( this.disabledStyle == null )
				{
					this.disabledStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.disabledStyle).TrackViewState();
				}
				return this.disabledStyle;
			}
		}

		public bool HasDisabledStyle
		{
			get
			{
				return ( this.disabledStyle != null );
			}
		}

		/// <summary>
		/// Created on first read like the other styles; use HasIslandStyle to test for it without
		/// creating it.
		/// </summary>
		public Style IslandStyle
		{
			get
			{
				if ( this.islandStyle == null )
				{
					this.islandStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.islandStyle).TrackViewState();
				}
				return this.islandStyle;
			}
		}

		/// <summary>
		/// False until IslandStyle has been read once.
		/// </summary>
		public bool HasIslandStyle
		{
			get
			{
				return ( this.islandStyle != null );
			}
		}

		/// <summary>
		/// Used to set the appearence of the items when they are not hovered.
		/// </summary>
		public Style ItemStyle
		{
			get
			{
				if ( this.itemStyle == null )
				{
					this.itemStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.itemStyle).TrackViewState();
				}
				return this.itemStyle;
			}
		}

		public bool HasItemStyle
		{
			get
			{
				return ( this.itemStyle != null );
			}
		}
		/// <summary>
		/// Used to set the appearence of the items when they are hovered.
		/// </summary>
		public Style HoverItemStyle
		{
			get
			{
				if ( this.hoverItemStyle == null )
				{
					this.hoverItemStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.hoverItemStyle).TrackViewState();
				}
				return this.hoverItemStyle;
			}
		}

		/// <summary>
		/// Always true for a constructed instance, because the constructor reads HoverItemStyle.
		/// </summary>
		public bool HasHoverItemStyle
		{
			get
			{
				return ( this.hoverItemStyle != null );
			}
		}

		/// <summary>
		/// The filename of the javascript file with the JavaScript implementation.
		/// </summary>
		public string JavaScriptFileName
		{
			get
			{
				return this.javaScriptFileName;
			}
			set
			{
				this.javaScriptFileName = value;
			}
		}
		/// <summary>
		/// The filename of the javascript file with the menu structure.
		/// </summary>
		public string JavaArraysFileName
		{
			get{return javaArraysFileName;}
			set
			{
				javaArraysFileName = value;
			}
		}
		/// <summary>
		/// The page X offset for the top of the menu.
		/// </summary>
		public int Left
		{
			// Defaults to 20 when never set.
			get{return _left;}
			set
			{
				_left = value;
			}
		}
		/// <summary>
		/// The page Y offset for the top of the menu.
		/// </summary>
		public int Top
		{
			// Defaults to 20 when never set.
			get{ return _top;}
			set
			{
				_top = value;
			}
		}
		/// <summary>
		/// Get or sets the WebMenuStyle.
		/// </summary>
		public WebMenuStyle WebMenuStyle
		{
			get{ return webMenuStyle;}
			set
			{
				webMenuStyle = value;
			}
		}
		/// <summary>
		/// Whether to render the menu from right to left.
		/// </summary>
		public bool LeftHandDisplay
		{
			get{return leftHandDisplay;}
			set
			{
				leftHandDisplay = value;
			}
		}
		/// <summary>
		/// Whether to collapse the borders of the separate HTML TD elements.
		/// </summary>
		public bool BorderCollapse
		{
			get{return borderCollapse;}
			set
			{
				borderCollapse = value;
			}
		}
		/// <summary>
		/// Get or set the CSS class for selected items at the top level of the menu.
		/// </summary>
		public string TopSelectedClass
		{
			get{return topSelectedClass;}
			set
			{
				topSelectedClass = value;
			}
		}
		/// <summary>
		/// Get or set the CSS class for hovered items at the top level of the menu.
		/// </summary>
		public string TopLevelHoverItemClass
		{
			get{return topLevelHoverItemClass;}
			set
			{
				topLevelHoverItemClass = value;
			}
		}
		/// <summary>
		/// Get or set the CSS class for the menu header.
		/// </summary>
		public string HeaderClass
		{
			get{return headerClass;}
			set
			{
				headerClass = value;
			}
		}
		/// <summary>
		/// Get or set the CSS class for a selected parent item.
		/// </summary>
		public string TopLevelParentItemClass
		{
			get{return topLevelParentItemClass;}
			set
			{
				topLevelParentItemClass = value;
			}
		}
		/// <summary>
		/// Get or set the CSS class for a selected leaf item.
		/// </summary>
		public string TopLevelLeafItemClass
		{
			get{return topLevelLeafItemClass;}
			set
			{
				topLevelLeafItemClass = value;
			}
		}
		/// <summary>
		/// Get or set the CSS class for a parent item.
		/// </summary>
		public string ParentItemClass
		{
			get{return parentItemClass;}
			set
			{
				parentItemClass = value;
			}
		}
		/// <summary>
		/// Get or set the CSS class for a leaf item.
		/// </summary>
		public string LeafItemClass
		{
			get{return leafItemClass;}
			set
			{
				leafItemClass = value;
			}
		}
		/// <summary>
		/// The image used to space the text of menu XP Menus from its image if images are used.
		/// </summary>
		public string XpSpacerImage
		{
			// Defaults to defaultXPSpacerImage.
			get{return xpSpacerImage;}
			set
			{
				xpSpacerImage = value;
			}
		}
		/// <summary>
		/// The width of the spacer used to space the text of XP Menus from its image.
		/// </summary>
		public Unit XpSpacerWidth
		{
			// Defaults to defaultXPSpacerWidth, 25 pixels.
			get{return xpSpacerWidth;}
			set
			{
				xpSpacerWidth = value;
			}
		}
		#endregion Class Properties
	}
}
