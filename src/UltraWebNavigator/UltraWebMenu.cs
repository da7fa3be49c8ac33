/*
 * Renders a hierarchical menu as a data-bound server control. Almost every public property reads
 * or writes the shared RenderProps object in rp, which the renderer, the XML reader, the preset
 * methods and view state all work from. Items come from markup, from an XML file (optionally run
 * through an XSL transform), from a DataSet or IEnumerable through DataBindMenu, or from a
 * hierarchical data source through DataBindings and BindItemChildren. OnPreRender picks a renderer
 * and registers the scripts it produces, and Render reuses that renderer to write the HTML.
 * Postbacks address items by underscore-separated, one-based index paths, both for click and check
 * events and for replaying checkbox state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebNavigator.Design;
using Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.Design;
using Infragistics.Shared;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Server control that renders a hierarchical menu.
	/// </summary>
		[ LicenseProviderAttribute ( typeof(UltraLicenseProvider) ) ]
		[ IntellisenseTargetNamespace( "http://schemas.example/ASPNET/WebControls/WebMenu" ) ]
		[UltraLicense("UltraWebNavigator")]
		[ToolboxData("<{0}:UltraWebMenu runat=server></{0}:UltraWebMenu>")]
		[ParseChildren(true)]
		[DefaultEvent("MenuItemClicked")]
		[DefaultProperty ( "Items" )]
		[Designer("Infragistics.WebUI.UltraWebMenu.Design.UltraMenuDesigner,Pelvalio.WebUI.UltraWebMenu.v6.2.Design, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")] 
		public class UltraWebMenu : System.Web.UI.WebControls.HierarchicalDataBoundControl, 
			IPostBackEventHandler, IPostBackDataHandler, IUltraLicensedComponent,
			Infragistics.WebUI.Design.IGetClientSideEvents,
			ISupportPresetSerialization
		{
		/// <summary>
		/// Shared render state. The constructor creates it, and nearly every property getter and
		/// setter below delegates to it. It is handed to each renderer, to XmlRead, to the preset
		/// helpers and to view state, so all of them see the same values.
		/// </summary>
		internal RenderProps rp;
		private string fileUrl = null;
		private string xslFile = null;
		/// <summary>
		/// Binds a DataSet view or a plain IEnumerable into rp.Items. PerformDataBinding uses it
		/// only when a non-hierarchical DataSource was assigned. LoadViewState re-points it at rp.
		/// </summary>
		private DataBindMenu dataBinding;
		/// <summary>
		/// Holds a DataSource value that is not null, not hierarchical and not an IDataSource. Such
		/// values never reach base.DataSource, and PerformDataBinding checks this field first.
		/// </summary>
		private object dataSource;
		/// <summary>
		/// Cached renderer. OnPreRender builds it once per instance, and Render builds it again
		/// when it is still null or the control is in design mode.
		/// </summary>
		private NavRendererBase renderer;
		private ItemBindingCollection _bindings;
		/// <summary>
		/// Set after a hierarchical bind that had a DataSourceID or a DataSource.
		/// PerformDataBinding reads it in its early-return test.
		/// </summary>
		private bool _dataBound;
		/// <summary>
		/// Cache for the preset filter mask loaded by ISupportPresetSerialization.FilterDocument.
		/// It stays null if loading fails, so the next access tries again.
		/// </summary>
		private System.Xml.XmlDocument filterDoc;
		private UltraLicense license;
		private int[] levelCounters = new int[30];
		 /// <summary>
		 /// Embedded resource names used as defaults. The constructor assigns SubMenuImageDefault
		 /// to rp.ExpandImage.
		 /// </summary>
		 internal static string SubMenuImageDefault = "Infragistics.WebUI.UltraWebNavigator.Img.ig_menutri.gif";
		 internal static string ScrollImageTopDefault = "Infragistics.WebUI.UltraWebNavigator.Img.igmenu_scrollup.gif";
		 internal static string ScrollImageTopDisabledDefault = "Infragistics.WebUI.UltraWebNavigator.Img.igmenu_scrollup_disabled.gif";
		 internal static string ScrollImageBottomDefault = "Infragistics.WebUI.UltraWebNavigator.Img.igmenu_scrolldown.gif";
		 internal static string ScrollImageBottomDisabledDefault = "Infragistics.WebUI.UltraWebNavigator.Img.igmenu_scrolldown_disabled.gif";
		 /// <summary>
		 /// Embedded menu script resource. OnPreRender registers it, swapping in the enhanced
		 /// variant when EnhancedRendering is on, and the JavaScriptFilename setter maps the legacy
		 /// script path to it.
		 /// </summary>
		 internal string JavaScriptFileNameDefault = "Infragistics.WebUI.UltraWebNavigator.js.ig_webmenu.js";

		/// <summary>
		/// Initializes a new <see cref="UltraWebMenu"/>
		/// </summary>
		public UltraWebMenu()
		{
			// The RenderProps instance is created before anything else, because every later line
			// in the constructor sets a value on it. Its back-reference to this control is set
			// right away.
			rp = new RenderProps();
			rp.webMenu = this;
		
			// Starting values for the image folder and the expand arrow. The designer or markup
			// can overwrite them later.
			rp.ImageDirectory = "/ig_common/images";
			rp.ExpandImage = SubMenuImageDefault;

			// Verify the license.
			//
			try { this.license = System.ComponentModel.LicenseManager.Validate( typeof(UltraWebMenu), this ) as UltraLicense; }
			catch ( System.NullReferenceException ) {}

			// The item, style and level collections and the project settings must exist before
			// DataBindMenu is created and before any property access, because the property
			// accessors dereference them without null checks.
			rp.Items = new Items();
			rp.styles = new Styles();
			rp.Levels = new Levels();
			
			rp.projectProps = new ProjectProps();

			// New menus start as horizontal menus. The WebMenuTarget getter maps this back to
			// WebMenuTarget.HorizontalMenu.
			rp.ProjectProps.ComponentTarget =  ComponentTarget.HorizontalMenu;

			// The binder keeps a reference to this control. LoadViewState later re-points its rp
			// field.
			dataBinding = new DataBindMenu( this );
			
			// Items are attached to the control in Init, once markup parsing has filled the Items
			// collection.
			this.Init += new EventHandler( Control_Init );
		}

		/// <summary>
		/// Design-time support reports the control ID as its client-side name and exposes
		/// MenuClientSideEvents as the editable event set.
		/// </summary>
		string IGetClientSideEvents.GetClientSideControlName( )
		{
			return this.ID;
		}

		object IGetClientSideEvents.GetClientSideEvents( )
		{
			return this.MenuClientSideEvents;
		}

		/// <summary>
		/// Passes this control down through the nested item collections so that items created from
		/// markup can reach their owning menu.
		/// </summary>
		private void Control_Init( object sender, EventArgs e )
		{
			// Associate the control with the nested items collections.
			//
			this.Items.setControl( this );
		}

		#region CreateControlStyle
		/// <summary>For internal use only</summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{			
			// return the style we've got stored in the control's property dictionary
			return rp.Style;
		}
		#endregion // CreateControlStyle
		
		#region EnhancedRendering

		[	LocalizedDescription("LD_EnhancedRendering")
			,LocalizedCategory("LC_Behavior")
			,DefaultValue( false )
		]
		public bool EnhancedRendering
		{	
			get
			{	

				return this.rp.MenuProps.enhancedRendering;
			}
			set
			{
				// The style migration below runs only in design mode and only when the value
				// actually changes. At run time the setter just stores the flag.
				if ( rp.DesignMode )
				{
					// When the user toggles the enhanced rendering property, move the
					// colors and font sizes from the island style to the items.
					//
					if ( this.rp.MenuProps.enhancedRendering != value  )
					{
						// Turning enhanced rendering on moves colour and font size off the island
						// style. Turning it off leaves every style as it is.
						if ( value == true )
						{
							// Example: IslandStyle.ForeColor is Navy, the control's ForeColor is
							// empty, and ItemStyle is non-empty with no colour. The control and
							// ItemStyle both become Navy, and the island colour is then cleared.
							// An item style that is entirely empty is skipped and stays empty.
							if(rp.MenuProps.HasIslandStyle && !rp.MenuProps.IslandStyle.IsEmpty() && IslandStyle.ForeColor != Color.Empty)
							{
								// Only assign the value if the fore color is not set.
								//
								if( this.ForeColor == Color.Empty )
									this.ForeColor = IslandStyle.ForeColor;

								if ( ! rp.MenuProps.ItemStyle.IsEmpty( ) && rp.MenuProps.ItemStyle.ForeColor == Color.Empty )
									ItemStyle.ForeColor = IslandStyle.ForeColor;
								if ( ! rp.MenuProps.ParentItemStyle.IsEmpty( ) && ParentItemStyle.ForeColor == Color.Empty )
									ParentItemStyle.ForeColor = IslandStyle.ForeColor;
								if ( ! rp.MenuProps.LeafItemStyle.IsEmpty( ) && LeafItemStyle.ForeColor == Color.Empty )
									LeafItemStyle.ForeColor = IslandStyle.ForeColor;

								// Clearing the island colour leaves the migrated copies on the
								// control and item styles as the only source of that colour.
								IslandStyle.ForeColor = Color.Empty;
						
							}
    
            

							// Font size follows the same rule as the colour above: a size is
							// copied only to targets whose size is unset, then removed from the
							// island style.
							if(rp.MenuProps.HasIslandStyle && !rp.MenuProps.IslandStyle.IsEmpty() && IslandStyle.Font.Size != FontUnit.Empty)
							{
						
								// Only assign the value if the font size is not set.
								//
								if( this.Font.Size == FontUnit.Empty )
									this.Font.Size = IslandStyle.Font.Size;

								if ( ! rp.MenuProps.ItemStyle.IsEmpty( ) && rp.MenuProps.ItemStyle.Font.Size == FontUnit.Empty )
									ItemStyle.Font.Size = IslandStyle.Font.Size;
								if ( ! rp.MenuProps.ParentItemStyle.IsEmpty( ) && ParentItemStyle.Font.Size == FontUnit.Empty )
									ParentItemStyle.Font.Size = IslandStyle.Font.Size;
								if ( ! rp.MenuProps.LeafItemStyle.IsEmpty( ) && LeafItemStyle.Font.Size == FontUnit.Empty )
									LeafItemStyle.Font.Size = IslandStyle.Font.Size;

								IslandStyle.Font.Size= FontUnit.Empty;
							}
						}
					}
				}

				// The flag is stored in every case, after any design-time migration. The renderer
				// choice in getRenderer and the script choice in OnPreRender both read it.
				this.rp.MenuProps.enhancedRendering = value;
			}
		}
		#endregion //EnhancedRendering

		#region TopItemSpacing

			[	
			LocalizedCategory("LC_Appearance")
				,LocalizedDescription("LD_TopItemSpacing")
				,DefaultValue( TopItemSpacing.Auto )
			]
			public TopItemSpacing TopItemSpacing
			{
				get
				{
					return this.rp.MenuProps.topItemSpacing;
				}
				set
				{
					rp.MenuProps.topItemSpacing = value;
				}
			}
		
		#endregion // TopItemSpacing


		#region Section508Compliant
		/// <remarks>
		/// <p class="body">Enables rendering this control in 508 comliant form. When enabled, the graphical menu 
		/// renders sub menus as a tree. Normally, the graphical user interface menu renders sub menus aligned to the 
		/// mouse pointer as it hovers over the parent menu item.  Sub menus in 508 rendering are aligned to the parent menu item.
		/// Keyboard navigation is provided for both rendering methods.</p>
		/// </remarks>
		[LocalizedDescription("LD_Section508Compliant")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool Section508Compliant
		{
			get
			{
				return rp.Section508Compliant;
			}
			set
			{
				rp.Section508Compliant = value;
			}
		}
		#endregion // Section508Compliant

		#region MaxDataBindDepth
		/// <remarks>
		/// <p class="body">Represents the maximum Depth, or nesting levels in the menu tree structure, to populate when using the DataBinding</p>
		/// </remarks>
		[LocalizedDescription("LD_MaxDataBindDepth")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( -1 )]
		public int MaxDataBindDepth
		{
			get
			{
				// Stored on rp and checked by BindItemChildren. A value of -1 means no depth
				// limit. Otherwise top-level items are depth 0, and children are fetched only
				// while the current depth is below this value.
				return rp.MaxDataBindDepth;
			}
			set
			{
				rp.MaxDataBindDepth = value;
			}
		}
		#endregion // MaxDataBindDepth

		#region TargetUrl
		[LocalizedDescription("LD_TargetUrl")]
		[LocalizedCategory("LC_Behavior")]
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TargetUrl
		{
			get
			{
				return rp.TargetUrl;
			}
			set
			{
				rp.TargetUrl = value;
			}
		}
		#endregion // TargetUrl

		#region TargetFrame
		[LocalizedDescription("LD_TargetFrame")]
		[LocalizedCategory("LC_Behavior")]
		public string TargetFrame
		{
			get
			{
				return rp.TargetFrame;
			}
			set
			{
				rp.TargetFrame = value;
			}
		}
		#endregion // TargetFrame

		#region TopLevelHoverItemStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_TopLevelHoverItemStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style TopLevelHoverItemStyle
		{
			get
			{
				return this.rp.MenuProps.TopLevelHoverItemStyle;
			}
		}
		#region ShouldSerializeTopLevelHoverItemStyle
		/// <summary>
		/// Each ShouldSerialize method tells the designer to persist its style only when the style
		/// holds at least one setting, which keeps empty style tags out of the page markup.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeTopLevelHoverItemStyle( )
		{ return ! this.TopLevelHoverItemStyle.IsEmpty( ); }
		#endregion //ShouldSerializeTopLevelHoverItemStyle
		#endregion // TopLevelHoverItemStyle

		#region HeaderStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_HeaderStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style HeaderStyle
		{
			get
			{
				return this.rp.MenuProps.HeaderStyle;
			}
		}
		#region ShouldSerializeTopLevelHeaderStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeTopLevelHeaderStyle( )
		{ return ! this.HeaderStyle.IsEmpty( ); }
		#endregion //ShouldSerializeTopLevelHeaderStyle
		#endregion // HeaderStyle

		#region MergeStyles
		[
		LocalizedCategory("LC_Styles"),
		DefaultValue( true ),
		LocalizedDescription("LD_MergeStyles")
		]
		public bool MergeStyles
		{
			get
			{
				return this.rp.MergeStyles;
			}
			set
			{
				this.rp.MergeStyles = value;
			}
		}
		#endregion // MergeStyles

		#region TopLevelItemImageUrl
		/// <summary>
		/// Gets or sets the url of the image that will be applied to all root nodes with sub items
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_TopLevelItemImageUrl"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		System.Web.UI.UrlProperty()
		]
		public string TopLevelItemImageUrl
		{
			get
			{
				return rp.RootNodeImageUrl;
			}
			set
			{
				rp.RootNodeImageUrl = value;
			}
		}
		#endregion // TopLevelItemImageUrl

		#region LeafItemImageUrl
		/// <summary>
		/// Gets or sets the url of the image that will be applied to all leaf nodes with no sub items
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_LeafItemImageUrl"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
				System.Web.UI.UrlProperty()
		]
		public string LeafItemImageUrl
		{
			get
			{
				return rp.LeafNodeImageUrl;
			}
			set
			{
				rp.LeafNodeImageUrl = value;
			}
		}
		#endregion // LeafItemImageUrl

		#region ParentItemImageUrl
		/// <summary>
		/// Gets or sets the url of the image that will be applied to all parent nodes without sub items
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ParentItemImageUrl"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
				System.Web.UI.UrlProperty()
		]
		public string ParentItemImageUrl
		{
			get
			{
				return rp.ParentNodeImageUrl;
			}
			set
			{
				rp.ParentNodeImageUrl = value;
			}
		}
		#endregion // ParentItemImageUrl


		#region TopLevelParentItemStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_TopLevelParentItemStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style TopLevelParentItemStyle
		{
			get
			{
				return this.rp.MenuProps.TopLevelParentItemStyle;
			}
		}
		#endregion // TopLevelParentItemStyle

		#region TopLevelLeafItemStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_TopLevelLeafItemStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style TopLevelLeafItemStyle
		{
			get
			{
				return this.rp.MenuProps.TopLevelLeafItemStyle;
			}
		}
		#endregion // TopLevelLeafItemStyle

		#region ParentItemStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_ParentItemStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style ParentItemStyle
		{
			get
			{
				return this.rp.MenuProps.ParentItemStyle;
			}
		}
		#endregion // ParentItemStyle

		#region LeafItemStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_LeafItemStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style LeafItemStyle
		{
			get
			{
				return this.rp.MenuProps.LeafItemStyle;
			}
		}
		#endregion // LeafItemStyle

		#region TopSelectedStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_TopSelectedStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style TopSelectedStyle
		{
			get
			{
				return this.rp.MenuProps.TopSelectedStyle;
			}
		}
		#endregion // TopSelectedStyle

		#region SeparatorStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_SeparatorStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style SeparatorStyle
		{
			get
			{
				return this.rp.MenuProps.SeparatorStyle;
			}
		}
		#endregion // SeparatorStyle

		#region DisabledStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_DisabledStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get
			{
				return this.rp.MenuProps.DisabledStyle;
			}
		}
		#endregion // DisabledStyle

		#region IslandStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_IslandStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get
			{
				return this.rp.MenuProps.IslandStyle;
			}
		}
		#endregion // IslandStyle

		#region ItemStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_ItemStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style ItemStyle
		{
			get
			{
				return this.rp.MenuProps.ItemStyle;
			}
		}
		#endregion // ItemStyle

		#region HoverItemStyle
		[
		LocalizedCategory("LC_Styles"),
		LocalizedDescription("LD_HoverItemStyle"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),  
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		]
		public Infragistics.WebUI.Shared.Style HoverItemStyle
		{
			get
			{
				return this.rp.MenuProps.HoverItemStyle;
			}
		}

		#region ShouldSerializeHoverItemStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeHoverItemStyle( )
		{ return ! this.HoverItemStyle.IsEmpty( ); }
		#endregion //ShouldSerializeHoverItemStyle

		#region ShouldSerializeItemStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeItemStyle( )
		{ return ! this.ItemStyle.IsEmpty( ); }
		#endregion //ShouldSerializeItemStyle

		#region ShouldSerializeIslandStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeIslandStyle( )
		{ return ! this.IslandStyle.IsEmpty( ); }

		#endregion //ShouldSerializeIslandStyle

		#region ShouldSerializeDisabledStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeDisabledStyle( )
		{ return ! this.DisabledStyle.IsEmpty( ); }
		#endregion //ShouldSerializeDisabledStyle

		#region ShouldSerializeSeparatorStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeSeparatorStyle( )
		{ return ! this.SeparatorStyle.IsEmpty( ); }
		#endregion //ShouldSerializeSeparatorStyle

		#region ShouldSerializeTopSelectedStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeTopSelectedStyle( )
		{ return ! this.TopSelectedStyle.IsEmpty( ); }
		#endregion //ShouldSerializeTopSelectedStyle

		#region ShouldSerializeItems
		/// <summary>
		/// Items and Levels are persisted only when they hold at least one entry.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeItems( )
		{ return this.Items.Count > 0; }
		#endregion //ShouldSerializeItems

		#region ShouldSerializeLevels
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeLevels( )
		{ return this.Levels.Count > 0; }
		#endregion //ShouldSerializeLevels

		#region ShouldSerializeTopLevelParentItemStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeTopLevelParentItemStyle( )
		{ return ! this.TopLevelParentItemStyle.IsEmpty( ); }
		#endregion //ShouldSerializeTopLevelParentItemStyle

		#region ShouldSerializeTopLevelLeafItemStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeTopLevelLeafItemStyle( )
		{ return ! this.TopLevelLeafItemStyle.IsEmpty( ); }
		#endregion //ShouldSerializeTopLevelLeafItemStyle

		#region ShouldSerializeParentItemStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeParentItemStyle( )
		{ return ! this.ParentItemStyle.IsEmpty( ); }
		#endregion //ShouldSerializeParentItemStyle

		#region ShouldSerializeLeafItemStyle
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeLeafItemStyle( )
		{ return ! this.LeafItemStyle.IsEmpty( ); }
		#endregion //ShouldSerializeLeafItemStyle

		#endregion // HoverItemStyle

		#region HideDropDowns
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_HideDropDowns"),
		DefaultValue( true )
		]
		public bool HideDropDowns
		{
			get
			{
				return rp.MenuProps.hideDropDowns;
			}
			set
			{
				rp.MenuProps.hideDropDowns = value;
			}
		}
		#endregion // HideDropDowns

		#region LeftHandDisplay
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_LeftHandDisplay"),
		DefaultValue( false )
		]
		public bool LeftHandDisplay
		{
			get
			{
				return rp.MenuProps.leftHandDisplay;
			}
			set
			{
				rp.MenuProps.leftHandDisplay = value;
			}
		}
		#endregion // LeftHandDisplay

		#region BorderCollapse
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_BorderCollapse"),
		DefaultValue( false )
		]
		public bool BorderCollapse
		{
			get
			{
				return rp.MenuProps.borderCollapse;
			}
			set
			{
				rp.MenuProps.borderCollapse = value;
			}
		}
		#endregion // BorderCollapse

		#region XPSpacerImage
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_XPSpacerImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
				System.Web.UI.UrlProperty()
		]
		[DefaultValue( "ig_menuXPSpacer1.gif" )]
		public string XPSpacerImage
		{
			get
			{
				return rp.MenuProps.XpSpacerImage;
			}
			set
			{
				rp.MenuProps.XpSpacerImage = value;
			}
		}
		#endregion // XPSpacerImage

		#region XPSpacerWidth
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_XPSpacerWidth")
		]
		[DefaultValue(typeof(Unit), "25px")]
		public Unit XPSpacerWidth
		{
			get
			{
				return rp.MenuProps.XpSpacerWidth;
			}
			set
			{
				rp.MenuProps.XpSpacerWidth = value;
			}
		}
		#endregion // XPSpacerWidth
		
		#region CompactRendering
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_CompactRendering"),
		DefaultValue( true )
		]
		public bool CompactRendering
		{
			get
			{
				return rp.CompactRendering;
			}
			set
			{
				rp.CompactRendering = value;
			}
		}
		#endregion // CompactRendering
		
		#region ExpandEffects
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_ExpandEffects"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)
		]
		public ExpandEffects ExpandEffects
		{
			get { return rp.ExpandEffects; }
			set { rp.ExpandEffects = value; }
		}
		#endregion // ExpandEffects

		#region CheckBoxes
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_CheckBoxes"),
		DefaultValue( false )

		]
		public bool CheckBoxes
		{
			get
			{
				return rp.CheckBoxes;
			}
			set
			{
				rp.CheckBoxes = value;

			}
		}
		#endregion // CheckBoxes

		#region WebMenuStyle
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebMenuStyle"),
		DefaultValue( WebMenuStyle.WebStandard )
		]
		public WebMenuStyle WebMenuStyle
		{
			get
			{
				return this.rp.MenuProps.WebMenuStyle;
			}
			set
			{
				rp.MenuProps.WebMenuStyle = value;
			}
		}
		#endregion // WebMenuStyle

		#region TopAligment
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TopAligment")]
		[DefaultValue(TextAlignment.Left)]
		public TextAlignment TopAligment
		{
			get
			{
				return rp.TopAlignment;
			}
			set
			{
				rp.TopAlignment = value;
			}
		}
		#endregion // TopAligment

		#region CheckedImage
		/// <summary>
		/// Gets or sets the image that will be used with checked nodes.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_CheckedImage")]
		[UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public string CheckedImage
		{
			get
			{
				return rp.CheckedImage;
			}
			set
			{
				rp.CheckedImage = value;
			}
		}
		#endregion // CheckedImage

		#region ItemPaddingTop
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingTop")]
		[DefaultValue(2)]
		public int ItemPaddingTop
		{
			get
			{
				return this.rp.ItemPaddingTop;
			}
			set
			{
				this.rp.ItemPaddingTop = value;
			}
		}
		#endregion // ItemPaddingTop

		#region ItemSpacingTop
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemSpacingTop")]
		[DefaultValue(1)]
		public int ItemSpacingTop
		{
			get
			{
				return this.rp.ItemSpacingTop;
			}
			set
			{
				this.rp.ItemSpacingTop = value;
			}
		}
		#endregion // ItemSpacingTop

		#region ItemPaddingSubMenus
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingSubMenus")]
		[DefaultValue(2)]
		public int ItemPaddingSubMenus
		{
			get
			{
				return this.rp.ItemPaddingSubMenus;
			}
			set
			{
				this.rp.ItemPaddingSubMenus = value;
			}
		}
		#endregion // ItemPaddingSubMenus

		#region ItemSpacingSubMenus
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemSpacingSubMenus")]
		[DefaultValue(0)]
		public int ItemSpacingSubMenus
		{
			get
			{
				return this.rp.ItemSpacingSubMenus;
			}
			set
			{
				this.rp.ItemSpacingSubMenus = value;
			}
		}
		#endregion // ItemSpacingSubMenus

		#region UncheckedImage
		/// <summary>
		/// Gets or sets the image that will be used with unchecked nodes.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public string UncheckedImage
		{
			get
			{
				return rp.UncheckedImage;
			}
			set
			{
				rp.UncheckedImage = value;
			}
		}
		#endregion // UncheckedImage

		#region DisabledClass
		[DefaultValue("")]
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		[LocalizedDescription("LD_UltraWebMenu_P_DisabledClass")]
		public string DisabledClass
		{
			get
			{
				return rp.DisabledClass;
			}
			set
			{
				rp.DisabledClass = value;
			}
		}
		#endregion // DisabledClass

		#region TopSelectedClass
		[DefaultValue("")]
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		[LocalizedDescription("LD_UltraWebMenu_P_TopSelectedClass")]
		public string TopSelectedClass
		{
			get
			{
				return rp.MenuProps.topSelectedClass;
			}
			set
			{
				rp.MenuProps.topSelectedClass = value;
			}
		}
		#endregion // TopSelectedClass

		#region MenuClientSideEvents
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_MenuClientSideEvents"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		NotifyParentProperty(true)
		]
		public MenuClientSideEvents MenuClientSideEvents
		{
			get { return rp.MenuClientSideEvents; }
			set { rp.MenuClientSideEvents = value; }
		}
		#endregion // MenuClientSideEvents
		
		#region WebMenuTarget
		/// <summary>
		///  The WebMenuTarget property maps to the ComponentTarget property of the project settings:
		///  horizontal, vertical or popup menu.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_WebMenuTarget"),
		DefaultValue( typeof(Infragistics.WebUI.UltraWebNavigator.WebMenuTarget), "HorizontalMenu" )
		]
		public WebMenuTarget WebMenuTarget
		{
			// Converts the ComponentTarget stored in the project settings to the public enum. Any
			// other stored value reads as HorizontalMenu.
			get
			{
				if ( rp.ProjectProps.ComponentTarget == ComponentTarget.HorizontalMenu )
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.HorizontalMenu;
				if ( rp.ProjectProps.ComponentTarget == ComponentTarget.VerticalMenu )
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.VerticalMenu;
				if ( rp.ProjectProps.ComponentTarget == ComponentTarget.PopupMenu )
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.PopupMenu;

				// Default in case nothing else has been assigned
				return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.HorizontalMenu;
			}
			// Only the three menu targets are written through. Any other value leaves the stored
			// ComponentTarget unchanged.
			set
			{
				if ( value == WebMenuTarget.HorizontalMenu )
					rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;
				if ( value == WebMenuTarget.VerticalMenu )
					rp.ProjectProps.ComponentTarget = ComponentTarget.VerticalMenu;
				if ( value == WebMenuTarget.PopupMenu )
					rp.ProjectProps.ComponentTarget = ComponentTarget.PopupMenu;
			}
		}
		#endregion // WebMenuTarget
		
		#region Items
		
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebMenu_P_Items"),
		Browsable( false ),
		PersistenceMode( PersistenceMode.InnerProperty )
		]
		public Items Items
		{
			// Root item collection on rp. Reset, ClearAll, TransformXmlFileIn and the binding code
			// clear or refill this same instance.
			get { return this.rp.Items; }
		}
		#endregion // Items

		#region Levels

		[ 
Browsable(false),
PersistenceMode( PersistenceMode.InnerProperty )
		]
		public Levels Levels
		{
			get { return this.rp.Levels; }
		}
		#endregion // Levels

		#region Cursor
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue("Default")
		]
		public Infragistics.WebUI.Shared.Cursors Cursor
		{
			get
			{
				return cursor;
			}
			set
			{
				cursor = value;
			}
		}
		/// <summary>
		/// Kept on the control rather than on rp. Render copies it into rp.Style.Cursor just before
		/// rendering.
		/// </summary>
		Infragistics.WebUI.Shared.Cursors cursor = Infragistics.WebUI.Shared.Cursors.Default;
		#endregion // Cursor

		#region RenderAnchors
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_RenderAnchors"),
		DefaultValue(false)
		]
		public bool RenderAnchors
		{
			get
			{
				return rp.RenderAnchors;
			}
			set
			{
				rp.RenderAnchors = value;
			}
		}
		#endregion // RenderAnchors

		#region Padding
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebMenu_P_Padding"),
		DefaultValue(null)
		]
		public Padding Padding
		{
			get
			{
				// Padding and Margin are read-only views into the control-level style on rp, so
				// changes made through them reach the rendered output directly.
				return rp.Style.Padding;
			}
		}
		#endregion // Padding

		#region Margin
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebMenu_P_Margin"),
		DefaultValue(null)
		]
		public Margin Margin
		{
			get
			{
				return rp.Style.Margin;
			}
		}
		#endregion // Margin

		#region SubMenuImage
		/// <remarks>
		/// <p class="body">This property lets you specify an image to be displayed next to an item that has sub items when the WebStandard style is applied.</p>
		/// </remarks>
		[	LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_SubMenuImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		System.Web.UI.UrlProperty()
		]
		[DefaultValue("ig_menutri.gif")]
		public string SubMenuImage
		{

			get
			{
				return rp.SubMenuImage;
			}
			set
			{
				rp.SubMenuImage = value;
			}
		}
		#endregion // SubMenuImage

		#region ScrollImageTop
		/// <remarks>
		/// <p class="body">This is the scroll up image used when there are enough items in the top level 
		/// to require scrolling.</p>
		/// </remarks>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ScrollImageTop"),
		UrlProperty,
		DefaultValue(""),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollImageTop
		{
			get
			{
				return rp.ScrollImageTop;
			}
			set
			{
				rp.ScrollImageTop = value;
			}
		}
		#endregion // ScrollImageTop

		#region ScrollImageBottom
		/// <remarks>
		/// <p class="body">This is the scroll down image used when there are enough items in the top level 
		/// to require scrolling.</p>
		/// </remarks>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ScrollImageBottom"),
		UrlProperty,
		DefaultValue(""),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollImageBottom
		{
			get
			{
				return rp.ScrollImageBottom;
			}
			set
			{
				rp.ScrollImageBottom = value;
			}
		}
		#endregion // ScrollImageBottom
		
		#region ScrollImageTopDisabled
		/// <remarks>
		/// <p class="body">Gets or sets the image to be displayed when the Menu has been scrolled all the way to the top (and
		/// hence scrolling up is not possible)</p>
		/// </remarks>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ScrollImageTopDisabled"),
		UrlProperty,
		DefaultValue(""),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollImageTopDisabled
		{
			get
			{
				return rp.ScrollImageTopDisabled;
			}
			set
			{
				rp.ScrollImageTopDisabled = value;
			}
		}
		#endregion // ScrollImageTopDisabled
		
		#region ScrollImageBottomDisabled
		/// <remarks>
		/// <p class="body">Gets or sets the image to be displayed when the Menu has been scrolled all the way to the bottom (and
		/// hence scrolling down is not possible)</p>
		/// </remarks>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ScrollImageBottomDisabled"),
		UrlProperty,
		DefaultValue(""),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollImageBottomDisabled
		{
			get
			{
				return rp.ScrollImageBottomDisabled;
			}
			set
			{
				rp.ScrollImageBottomDisabled = value;
			}
		}

		#endregion // ScrollImageBottomDisabled
		
		#region ImageDirectory
		/// <remarks>
		/// <p class="body">When using ImageUrls set ImageDirectory to extend partial ImageUrls to a fully
		/// qualified address.
		/// </p>
		/// </remarks>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ImageDirectory"),
		UrlProperty,
		DefaultValue("/ig_common/images/")
		]
		public string ImageDirectory
		{
			get
			{
				return rp.ImageDirectory;
			}
			set
			{
				rp.ImageDirectory = value;
			}
		}
		#endregion // ImageDirectory


		#region BackImageUrl
		/// <remarks>
		/// <p class="body">Specifies the image url to use as the rendered menu's background.</p>
		/// </remarks>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_BackImageUrl"),
		DefaultValue(""),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		UrlProperty()
		]
		public string BackImageUrl
		{
			get
			{
				// The background image is stored on the control-level style, not as a separate
				// setting.
				return rp.Style.BackgroundImage;
			}
			set
			{
				rp.Style.BackgroundImage = value;
			}
		}
		#endregion // BackImageUrl

		#region DefaultItemClass
		[DefaultValue("")]
		[Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		public string DefaultItemClass
		{
			get
			{
				return rp.DefaultItemClass;
			}
			set
			{
				rp.DefaultItemClass = value;
			}
		}
		#endregion // DefaultItemClass

		#region DefaultImage
		/// <remarks>
		/// <p class="body">This image is substituted for any image that is not explicitly designated in
		/// the Node Settings or Container type settings.</p>
		/// </remarks>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_DefaultImage"),
		DefaultValue(""),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		UrlProperty()
		]
		public string DefaultImage
		{
			get
			{
				return rp.DefaultImage;
			}
			set
			{
				rp.DefaultImage = value;
			}
		}
		#endregion // DefaultImage

		#region CssClass
		[DefaultValue("")]
		[LocalizedCategory("LC_CSS Classes")]
		[Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string CssClass
		{
			get
			{
				return rp.CssClass;
			}
			set
			{
				rp.CssClass = value;
			}
		}
		#endregion // CssClass

		#region HoverClass
		[DefaultValue("")]
		[LocalizedCategory("LC_CSS Classes"),EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		[Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string HoverClass
		{
			get
			{
				return rp.HoverClass;
			}
			set
			{
				rp.HoverClass = value;
			}
		}
		#endregion // HoverClass

		#region SeparatorClass
		[DefaultValue("")]
		[LocalizedCategory("LC_CSS Classes"),EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		[Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SeparatorClass
		{
			get
			{
				return rp.SeparatorClass;
			}
			set
			{
				rp.SeparatorClass = value;
			}
		}
		#endregion // SeparatorClass

		#region DefaultIslandClass
		[DefaultValue("")]
		[LocalizedCategory("LC_CSS Classes"),EditorBrowsable(EditorBrowsableState.Never),Browsable(false)]
		[Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public string DefaultIslandClass
		{
			get
			{
				return rp.DefaultIslandClass;
			}
			set
			{
				rp.DefaultIslandClass = value;
			}
		}
		#endregion // DefaultIslandClass

		#region Styles
		[
PersistenceMode( PersistenceMode.InnerProperty ),
LocalizedCategory("LC_Appearance"),
LocalizedDescription("LD_UltraWebMenu_P_Styles"),
DefaultValue("")
		]
		public Styles Styles
		{
			get { return this.rp.styles; }
		}
		#endregion // Styles

		#region FileUrl
		[LocalizedDescription("LD_UltraWebMenu_M_FileUrl")]
		[LocalizedCategory("LC_Data")]
		[Browsable(true)]
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string FileUrl
		{
			get
			{
				return this.fileUrl;
			}
			// Surrounding whitespace is trimmed so that the Length test in PerformDataBinding and
			// the path combination in ReadXmlFile use the bare path. Null is stored as null.
			set
			{
				this.fileUrl = value;
				if ( fileUrl != null )
					this.fileUrl = this.fileUrl.Trim( );
			}
		}
		#endregion // FileUrl

		#region FileFlags
		/// <summary>
		/// Decides which parts of the FileUrl document PerformDataBinding reads: items, styles, or
		/// both.
		/// </summary>
		private Infragistics.WebUI.UltraWebNavigator.FileFlags fileFlags = Infragistics.WebUI.UltraWebNavigator.FileFlags.StylesAndItems;
		[
		DefaultValue( typeof(Infragistics.WebUI.UltraWebNavigator.FileFlags), "StylesAndItems" ),
		LocalizedDescription("LD_UltraWebMenu_P_FileFlags"),
		LocalizedCategory("LC_Data")
		]
		public Infragistics.WebUI.UltraWebNavigator.FileFlags FileFlags
		{
			get
			{
				return this.fileFlags;
			}
			set
			{
				fileFlags = value;
			}
		}
		#endregion // FileFlags

		#region XSLFile
		[
		DefaultValue(""),
		LocalizedDescription("LD_UltraWebMenu_P_XSLFile"),
		LocalizedCategory("LC_File URLs"),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		]
		public string XSLFile
		{
			get
			{
				return this.xslFile;
			}
			set
			{
				this.xslFile = value;
			}
		}
		#endregion // XSLFile

		#region JavaScriptFilename
		[
		LocalizedCategory("LC_JavaScript_Files"),
		LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFilename")
		]
		public string JavaScriptFilename
		{
			get
			{
					return rp.MenuProps.JavaScriptFileName;
			}
			// The legacy external script path is mapped to the embedded resource name. Any other
			// value is stored unchanged, and OnPreRender registers it as the script resource.
			set
			{
				// The old script file name maps to the embedded script.
				if ( value == "/ig_scripts2/ig_webmenu2.js" )
					rp.MenuProps.JavaScriptFileName = JavaScriptFileNameDefault;
				else
				{
					rp.MenuProps.JavaScriptFileName = value;
				}
			}
		}
		#endregion // JavaScriptFilename

		#region JavaScriptFileNameCommon
		[
		LocalizedCategory("LC_JavaScript_Files"),
		LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFileNameCommon2"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string JavaScriptFileNameCommon
		{
			get
			{
					return rp.JavaScriptFileNameCommon;
			}
			set
			{
					rp.JavaScriptFileNameCommon = value;
			}
		}
		#endregion // JavaScriptFileNameCommon
		
		#region BrowserTarget
		/// <summary>
		/// Gets or sets the target DOM browser level
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_BrowserTarget"),
		DefaultValue( typeof(Infragistics.WebUI.UltraWebNavigator.BrowserTarget), "Auto" )
		]
		public BrowserTarget BrowserTarget
		{
			get
			{
				return rp.ProjectProps.BrowserTarget;
			}
			set
			{
				rp.ProjectProps.BrowserTarget = value;
			}
		}
		#endregion // BrowserTarget
		
		#region AutoPostBack
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_AutoPostBack"),
		DefaultValue( false )
		]
		public bool AutoPostBack
		{
			get
			{
				return rp.AutoPostBack;
			}
			set
			{
				rp.AutoPostBack = value;
			}
		}
		#endregion // AutoPostBack

		#region InitializeDefaultStyles
		/// <summary>
		/// This will reinitialize all styles for the top level
		/// nav bar and child container
		/// </summary>
		public void InitializeDefaultStyles()
		{
			// Delegates to rp. Reinitializing the default menu styles replaces any styles already
			// applied there.
			rp.InitializeDefaultMenuStyles();
		}
		#endregion // InitializeDefaultStyles

		#region ClearAll()
		/// <summary>
		/// Clears only the root items. Styles and levels are left alone.
		/// </summary>
		private void ClearAll()
		{
			this.rp.Items.Clear();
		}
		#endregion // ClearAll

		#region Reset
		
		/// <summary>
		/// For Uncommon Tasks Only, Resets Attributes, Styles and Nodes
		/// </summary>
		public void Reset()
		{
			// Clears the control style and then the items, named styles and levels. The other
			// properties on rp keep their values.
			rp.Style.Reset( );
			this.Items.Clear( );
			this.Styles.Clear( );
			this.Levels.Clear( );
		}
		#endregion // Reset

		#region SetStylePresets
		/// <example_code lang="cs">
		///	 [C#]
		///	private void UltraWebMenu2_Load(object sender, System.EventArgs e)
		///	{
		///		// There are several possible arguments to pass in.  See documentation
		///		// for all possible values.
		///		UltraMenu.SetStylePresets(WebMenuStylePresets.WebStandard, true);
		///	}
		/// </example_code>
		/// <example_code lang="cs">
		///	 [Visual Basic]
		///	Private Sub UltraWebMenu2_Load(ByVal sender As Object, ByVal e As System.EventArgs) Handles MyBase.Load
		///		' There are several possible arguments to pass in.  See documentation
		///		' for all possible values.
		///		UltraMenu.SetStylePresets(WebMenuStylePresets.WebStandard, True)
		///	End Sub
		/// </example_code>
		/// <remarks>
		/// Presets are handled at run-time for use in server side scenarios.  There are several
		/// presets at your disposal: below is a list of them.
		/// <ul>
		/// <li>WebStandard- Default</li>
		/// <li>JetBlack</li>
		/// <li>Office2003Silver- MS Office 2003 silver color theme</li>
		/// <li>Office2003Blue- MS Office 2003 blue color theme</li>
		/// <li>Office2003Olive- MS Office 2003 olive color theme</li>
		/// <li>Win2000- Microsoft Windows 2000 client look</li>
		/// <li>WinXPSilver- Microsoft Windows XP client look with silver color theme</li>
		/// <li>WinXPBlue- Microsoft Windows XP client look with blue color theme</li>
		/// <li>WinXPOlive- Microsoft Windows XP client look with olive color theme</li>
		/// <li>MSDN</li>	
		/// </ul>
		/// </remarks>
		[Obsolete("Deprecated in NetAdvantage 2004 Volume 3: Use the LoadPreset method instead to access the XML preset."), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetStylePresets(WebMenuStylePresets preset, bool resetStyles)
		{
			// Reset only the style properties and not all the properties.
			//
			if ( resetStyles )
				PresetMethods.ResetMenuStyles( this.rp );
			
			// The back-reference is set again before a preset runs, so preset code that reaches
			// the control through rp finds this instance.
			rp.webMenu = this;

			// Each preset value has its own helper that writes style values into rp. A value not
			// listed here applies no preset, though the optional style reset above has already
			// run.
			if ( preset == WebMenuStylePresets.WebStandard )
				PresetMethods.DoWebStandardMenu(rp);
			else if ( preset == WebMenuStylePresets.JetBlack )
				PresetMethods.DoJetBlackMenu(rp);
			else if ( preset == WebMenuStylePresets.Office2003Silver )
				PresetMethods.DoOffice2003Silver(rp);
			else if ( preset == WebMenuStylePresets.Office2003Blue )
				PresetMethods.DoOffice2003Blue(rp);
			else if ( preset == WebMenuStylePresets.Office2003Olive )
				PresetMethods.DoOffice2003Olive(rp);
			else if ( preset == WebMenuStylePresets.Win2000 )
				PresetMethods.DoWinClientMenu(rp);
			else if ( preset == WebMenuStylePresets.WinXPSilver )
				PresetMethods.DoXPClientMenuSilver(rp);
			else if ( preset == WebMenuStylePresets.WinXPBlue )
				PresetMethods.DoXPClientMenuBlue(rp);
			else if ( preset == WebMenuStylePresets.WinXPOlive )
				PresetMethods.DoXPClientMenuOlive(rp);
			else if ( preset == WebMenuStylePresets.MSDN )
				PresetMethods.DoMSDNMenu(rp);
		}
		#endregion // SetStylePresets

		#region Menu item events
		
		#region MenuItemClicked
		/// <summary>
		/// Handlers are kept in explicit private delegate fields so that OnPreRender can check for
		/// null and turn on client-side event firing only when someone is listening.
		/// </summary>
		private MenuItemClickedEventHandler menuItemClickedHandler;
		public event MenuItemClickedEventHandler MenuItemClicked
		{
			
			// Synchronized locks the instance while a handler is added or removed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.menuItemClickedHandler += value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.menuItemClickedHandler -= value;
			}
		}
		#endregion // MenuItemClicked
		
		#region MenuItemChecked
		private MenuItemCheckedEventHandler menuItemCheckedHandler;
		public event MenuItemCheckedEventHandler MenuItemChecked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.menuItemCheckedHandler += value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.menuItemCheckedHandler -= value;
			}
		}
		#endregion // MenuItemChecked

		#region MenuItemBound
		
		private MenuItemBoundEventHandler menuItemBoundHandler;
		public event MenuItemBoundEventHandler MenuItemBound
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.menuItemBoundHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.menuItemBoundHandler -= value;
			}
		}
		#endregion // MenuItemBound

		#region OnMenuItemClick
		/// <summary>
		/// Called by RaisePostBackEvent for a MenuClick argument. With no handler it returns
		/// without doing anything.
		/// </summary>
		internal void OnMenuItemClick(Item item)
		{
			if (this.menuItemClickedHandler == null)
			{
			
				return;
			}
			else
			{
				this.menuItemClickedHandler(this, new WebMenuItemEventArgs(item));
				return;
			}
		}
		#endregion // OnMenuItemClick
		
		#region OnMenuItemChecked
		/// <summary>
		/// Raised after the item's Checked value has already changed. The handler receives the
		/// previous value, so it can compare old and new.
		/// </summary>
		public virtual void OnMenuItemChecked(Item item, bool oldChecked)
		{
			if (this.menuItemCheckedHandler == null)
			{
			
				return;
			}
			else
			{
				this.menuItemCheckedHandler(this, new WebMenuItemCheckedEventArgs(item, oldChecked));
				return;
			}
		}
		#endregion // OnMenuItemChecked

		#region OnMenuItemBound
		/// <summary>
		/// Raises the MenuItemBound event for an item created during data binding.
		/// </summary>
		/// <param name="item"></param>
		internal void OnMenuItemBound(Item item)
		{
			// Raised once for each item created by BindItemChildren, while the item's data object
			// is attached. The data object is detached again as soon as this returns.
			if (this.menuItemBoundHandler == null)
			{
			
				return;
			}
			else
			{
				this.menuItemBoundHandler(this, new WebMenuItemEventArgs(item));
				return;
			}
		}
		#endregion // OnMenuItemBound

		#region NodeFromAddress
		/// <summary>
		/// Walks an index path from the root. Example: "M_2_1" splits into "M", "2" and "1". The
		/// first part is skipped; "2" becomes index 1 (the second root item) and "1" becomes index
		/// 0 (that item's first child). The last item reached is returned, and null is returned
		/// when an index is below zero or the lookup gives null. Convert.ToInt16 throws on parts
		/// that are not numeric.
		/// </summary>
		protected Item NodeFromAddress(string address)
		{
			// get the array of indexes
			string[] indexes = address.Split('_');
			
			// get the count
			int count = indexes.Length;
			
			// always start with a reference to the
			// root collection
			Items items = this.Items;
			
			// ref to the item we'll return
			Item item = null;
			
			// start with 1, first element will be empty string
			for ( int i = 1; i < count; i ++ )
			{
				// the client side addresses are one based
				int index = System.Convert.ToInt16(indexes[i]) - 1;
				
				// if index value is negative or out of range,
				// we've got invalid index, therefore should return null
				if (( index < 0 ) || ( index > items.Count))
				{
					return null;
				}

				// Each step goes one level deeper: the next index is applied to the children of
				// the item just found.
				item = items[index];

				if ( item == null )
				{
					return null;
				}

				// assign down to the node level
				items = item.Items;
			}
			
			return item;
		}
		#endregion // NodeFromAddress
		#region GetItemFromId
		/// <summary>
		/// Public form of the same index-path lookup as NodeFromAddress. It has the same parsing
		/// rules and the same null results.
		/// </summary>
		public Item GetItemFromId(string address)
		{
			// get the array of indexes
			string[] indexes = address.Split('_');
			
			// get the count
			int count = indexes.Length;
			
			// always start with a reference to the
			// root collection
			Items items = this.Items;
			
			// ref to the item we'll return
			Item item = null;
			
			// start with 1, first element will be empty string
			for ( int i = 1; i < count; i ++ )
			{
				// the client side addresses are one based
				int index = System.Convert.ToInt16(indexes[i]) - 1;

				// if index value is negative or out of range,
				// we've got invalid index, therefore should return null
				if (( index < 0 ) || ( index > items.Count))
				{
					return null;
				}

				item = items[index];

				if ( item == null )
				{
					return null;
				}

				// assign down to the node level
				items = item.Items;
			}
			return item;
		}
		#endregion // GetItemFromId

		#region RaiseDataPostBackEvent == RaisePostBackEvent
		#region RaisePostBackEvent == RaisePostBackEvent
		/// <summary>
		/// Call this from client scripts to raise the menu item clicked and
		/// menu item checked events.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			// The argument has the form "address:action", for example "M_2_1:MenuClick". Anything
			// without exactly one colon is ignored, and so is an address that does not resolve to
			// an item.
			if ( eventArgument == null ) return;
			string[] args = eventArgument.Split(':');
			if(args == null) return;
			if ( args.Length != 2 ) return;
			// The item is looked up first. Each action below also tests for null, so an unknown
			// address raises no event.
			Item item = NodeFromAddress(args[0]);
			if ( item != null && args[1] == "MenuClick" )
			{
				OnMenuItemClick(item);
			}
			else if ( item != null && args[1] == "Check" )
			{
				// Check and Uncheck both capture the old value, set the new one and then raise
				// MenuItemChecked with the old value, so handlers can detect that nothing actually
				// changed.
				bool oldChecked = item.Checked;
				item.Checked = true;
				OnMenuItemChecked(item, oldChecked);
			}

			// This is a separate test rather than part of the chain above. Because args[1] holds a
			// single value, at most one branch still runs.
			if ( item != null && args[1] == "Uncheck" )
			{
				bool oldChecked = item.Checked;
				item.Checked = false;
				OnMenuItemChecked(item, oldChecked);
			}
		}
		#endregion // RaisePostBackEvent

		#region LoadPostData
		/// <summary>
		/// The control reads the field posted under its own UniqueID, not postDataKey. Returning
		/// true for any non-empty value makes the page call RaisePostDataChangedEvent later in the
		/// request.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection values)
		{
			_value = values[this.UniqueID];
			if ( _value != null && _value.Length > 0 )
			{
				return true;
			}
			return false;
		}

		#endregion // LoadPostData

		#region RaisePostDataChangedEvent
		/// <summary>
		/// Replays the client's checkbox state from _value. Entries are separated by "&lt;%;".
		/// Example: "M_1_2:Chck=1&lt;%;M_3:Chck=0&lt;%;" sets the second child of the first root
		/// item to checked and the third root item to unchecked. Each entry needs at least four
		/// characters after its colon for the type read.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			int start = 0;

			// Each entry of the posted state ends with the "<%;" operator and has
			// the form id:type, optionally followed by =value.
			int foundOperator = _value.IndexOf("<%;",0);
			Item item = null;
			while(foundOperator >= 0)
			{
				// The entry runs from the current start position to the next separator, with the
				// separator left out.
				string entryFull = _value.Substring(start, foundOperator-start);
				
				// The type is the four characters after the first colon. Only "Chck" entries
				// change anything, but every entry is still parsed.
				string type = entryFull.Substring(entryFull.IndexOf(":")+1,4);
				string check = null;
				bool isChecked = false;
				if(type == "Chck")
				{
					// The value is everything after the first "=". Exactly "1" means checked; any
					// other text means unchecked.
					check = entryFull.Substring(entryFull.IndexOf("=")+1);
					if(check == "1")
						isChecked = true;
					else
						isChecked = false;
				}
				// The part before the colon is an index path like the one NodeFromAddress takes,
				// and it is walked the same way with one-based indexes. No range check is made
				// here before indexing.
				string idOnly = entryFull.Substring(0,entryFull.IndexOf(":"));
				string[] indexes = idOnly.Split('_');
				int cnt = indexes.Length;
				Items iterator = this.Items;
				item = null;
				for (int i = 1; i < cnt; i++)
				{
					string indexStr = indexes[i];
					int index = System.Convert.ToInt16(indexStr);
					// The posted index is one-based, so "2" selects iterator[1].
					item = iterator[index-1];
					if(item == null)
						break;
					iterator = item.Items;
				}
				if(item != null && type == "Chck")
					item.Checked = isChecked;
				// Skips the three-character separator so the next search starts at the following
				// entry.
				start = foundOperator+3; // move past the operator
				foundOperator = _value.IndexOf("<%;",start);
			}
		}

		/// <summary>
		/// Raw posted state kept by LoadPostData for RaisePostDataChangedEvent. The page calls
		/// these two methods in that order during postback processing.
		/// </summary>
		string _value = "";
		#endregion // RaisePostDataChangedEvent
		#endregion // RaiseDataPostBackEvent == RaisePostBackEvent

		#endregion
		
		#region Data Members

		#region DataSource
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebTree_P_DataSource"),
		DefaultValue(null),
		Browsable(false)
		]
		public override object DataSource
		{
			get
			{
				return base.DataSource;
			}
			// Hierarchical sources, IDataSource instances and null go to the base control, and the
			// private dataSource field is cleared. Any other object, such as a DataSet, is kept
			// only in the private field, so the getter, which returns base.DataSource, does not
			// show it.
			set
			{
				if ( value == null || value is System.Web.UI.IHierarchicalDataSource || 
					value is IDataSource || value is IHierarchicalEnumerable )
				{
					this.dataSource = null;
					base.DataSource = value;
					return;
				}

				// PerformDataBinding checks this field before it considers the base data source.
				this.dataSource = value;
			}
		}
		#endregion // DataSource
		
		#region ReadXmlFile
		/// <summary>
		/// The file name is resolved against the application's physical root and read with
		/// ReadXmlText. The method returns what ReadXmlDoc returns, or -1 when an exception occurs
		/// in the designer and is swallowed there.
		/// </summary>
		public int ReadXmlFile(string filename, bool bReadData, bool bReadStyles)
		{
			string dataUrlString = "";
			// The APPL_PHYSICAL_PATH server variable gives the application root on disk.
			// Path.Combine returns filename unchanged if it is already a rooted path.
			string tmpPath = Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			dataUrlString = Path.Combine( tmpPath, filename );
			//file open
			int rtValue = -1;
			try 
			{
				XmlTextReader xmlReader = new XmlTextReader(dataUrlString);
				// With a null resolver the reader does not fetch external DTDs or entities that
				// the file references.
				xmlReader.XmlResolver = null;
				try
				{
					rtValue = ReadXmlText(xmlReader, bReadData, bReadStyles);
				}
				finally
				{
					xmlReader.Close();
				}
			}
			catch(Exception e)
			{
				// Outside the designer, and also when the page has no Site, the exception
				// propagates to the caller. In design mode it is dropped so a bad file does not
				// stop the design surface.
				if( Page.Site == null || ( Page.Site != null && Page.Site.DesignMode == false ) )
				{
					throw e;
				}
			}
			return rtValue;
		}
		#endregion // ReadXmlFile

		#region ReadXmlText(string,bool,bool)
		/// <summary>
		/// Loads the whole document into memory from the reader and hands it to ReadXmlDoc. The
		/// caller owns the reader and closes it.
		/// </summary>
		public int ReadXmlText(XmlTextReader xmlReader, bool bReadData, bool bReadStyles)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlReader);
			return ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
		}
		#endregion // ReadXmlText(string,bool,bool)

		#region ReadXmlDoc
		/// <summary>
		/// XmlRead fills the project settings and rp from the document. bReadData and bReadStyles
		/// select items, styles or both, matching the FileFlags options used by PerformDataBinding.
		/// </summary>
		public int ReadXmlDoc(XmlDocument xmlDoc, bool bReadData, bool bReadStyles)
		{
			XmlRead xmlRd = new XmlRead();
			
			return xmlRd.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, rp.projectProps, this.rp );
		}
		#endregion // ReadXmlDoc
		#region TransformXmlFileIn
		/// <summary>
		/// Existing root items are removed first, so the transformed document replaces the menu
		/// instead of adding to it. Both paths are combined with the application's physical root.
		/// </summary>
		public void TransformXmlFileIn(string dataUrl, string xslFile)
		{
			this.Items.Clear();

			string tmpPath = Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			XmlRead xmlRd = new XmlRead();
			xmlRd.TransformXmlDocIn( Path.Combine(tmpPath, xslFile), Path.Combine(tmpPath, dataUrl), rp.projectProps, this.rp);
		}
		#endregion // TransformXmlFileIn
		#region Find(string, bool) == Find(bool, string)

		/// <summary>
		/// Depth-first search through the enumerator from GetEnumerator. It returns the first item
		/// whose Text matches, or null. With caseSensitive false, "file" matches "File".
		/// </summary>
		public Item Find(string text, bool caseSensitive)
		{
			foreach( Item item in this )
			{
				if( compare(text, item.Text, caseSensitive))
				{
					return item;
				}
			}
			return null;
		}
		#endregion // Find(string, bool) == Find(bool, string)

		#region Find(object)
		/// <summary>
		/// Matches items by calling dataTag.Equals on each item's Tag, so dataTag must not be null.
		/// The first match is returned, or null when none matches.
		/// </summary>
		public Item Find(object dataTag)
		{
			foreach( Item item in this )
			{
				if( dataTag.Equals(item.Tag) )
				{
					return item;
				}
			}
			return null;
		}
		#endregion // Find(object)

		#region FindNext(Item, string, bool) == FindNext(Item, bool, string)
		/// <summary>
		/// Same text match as Find, but ItemEnumerator is given startAfterItem and begins its walk
		/// from that item. Calling it again with the last result walks through every match in turn.
		/// </summary>
		public Item FindNext(Item startAfterItem, string text, bool caseSensitive)
		{
			// use our custom enumerator
			// to support the "startAfterItem"
			IEnumerator iter = new ItemEnumerator(this, startAfterItem);

			bool hasMore = iter.MoveNext();
			while ( hasMore )
			{
				Item item = (Item)iter.Current;
				if(item != null)
				{
					if(compare(text, item.Text, caseSensitive)) 
					{
						return item;
					}
				}
			
				// get the next item
				hasMore = iter.MoveNext();
			}
		
			return null;
		}

		/// <summary>
		/// string.Compare takes an ignore-case flag, so the case-sensitive request is negated. The
		/// comparison uses the current culture, so case folding follows the request's culture.
		/// </summary>
		private bool compare(string a, string b, bool bCase)
		{
			bool bRt = false;
			// strings are equal when the comparison returns zero
			if (string.Compare(a, b, !(bCase), CultureInfo.CurrentCulture) == 0)
			{
				bRt = true;
			}
			return bRt;
		}
		#endregion // FindNext(Item, string, bool) == FindNext(Item, bool, string)

		#region FindNext(Item, object)
		/// <summary>
		/// Tag-based version of FindNext. It has the same starting rule and the same null
		/// precondition on dataTag as Find(object).
		/// </summary>
		public Item FindNext(Item startAfterItem, object dataTag)
		{
			// use our custom enumerator
			// to support the "startAfterItem"
			IEnumerator iter = new ItemEnumerator(this, startAfterItem);

			bool hasMore = iter.MoveNext();
			while ( hasMore )
			{
				Item item = (Item)iter.Current;
				if(item != null)
				{
					if(dataTag.Equals(item.Tag)) 
					{
						return item;
					}
				}
			
				// get the next item
				hasMore = iter.MoveNext();
			}
		
			return null;
		}
		#endregion // FindNext(Item, object)

		#region GetEnumerator
		/// <summary>
		/// Walks the whole item tree through ItemEnumerator. This enumerator drives the foreach
		/// loops in both Find overloads.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new ItemEnumerator(this);
		}
		#endregion // GetEnumerator


		#endregion
		/// <summary>
		/// Chooses a renderer and stores it in the renderer field as well as returning it. In the
		/// designer the DHTML renderer is always used. Otherwise BrowserTarget decides, and with
		/// Auto the requesting browser decides.
		/// </summary>
		private NavRendererBase getRenderer() 
	{
		// In the designer always render the DHTML menu.
		if ( this.Site != null && this.Site.DesignMode )
		{
			// EnhancedRendering switches every DHTML case below between the RenderDhtmlMenu3 and
			// RenderDhtmlMenu variants.
			if (this.EnhancedRendering == true)
			{
				this.renderer = new RenderDhtmlMenu3(this.rp);
			}
			else
			{
				this.renderer = new RenderDhtmlMenu(this.rp);
			}
			return this.renderer;
		}
		
		// Otherwise figure out what to do based on the browserTarget
		if(this.BrowserTarget == BrowserTarget.DownLevel)
		{
			rp.Browser = "Nav4";
			this.renderer = new RenderDownLevelMenu(rp);
		}
		else if(this.BrowserTarget == BrowserTarget.UpLevel)
		{
			if (this.EnhancedRendering == true)
			{
				this.renderer = new RenderDhtmlMenu3(this.rp);
			}
			else
			{
				this.renderer = new RenderDhtmlMenu(this.rp);
			}
		}
		else
		{
			// Determine the best output to render out
			// from the requesting browser.
			string browser = Page.Request.Browser.Browser;
			// Only the major version number is used. Example: "6.0" splits to "6" and gives 6, so
			// the DHTML renderer is chosen; "4.7" gives 4, which is not above 4, so the down-level
			// renderer is chosen.
			string browserVersionString = Page.Request.Browser.Version;
			string[] split = browserVersionString.Split('.');
			int browserVersion = 0;
			try
			{
				// If the major part does not parse, the exception is swallowed and the version
				// stays 0, which leads to the down-level renderer.
				if (split.Length > 0)
					browserVersion = System.Convert.ToInt32(split[0]);
			}
			catch (Exception )
			{}
		
			// Only "IE" and "Netscape" browsers with a major version above 4 get a DHTML renderer.
			// Any other browser name gets the down-level renderer whatever its version.
			if(browser == "IE")
			{
				if(browserVersion > 4)
				{
					if (this.EnhancedRendering == true)
					{
						this.renderer = new RenderDhtmlMenu3(this.rp);
					}
					else
					{
						this.renderer = new RenderDhtmlMenu(this.rp);
					}
				}
				else
				{
					this.renderer = new RenderDownLevelMenu(this.rp);
				}
			}                
			else if(browser == "Netscape") 
			{
				if(browserVersion > 4)
				{
					if (this.EnhancedRendering == true)
					{
						this.renderer = new RenderDhtmlMenu3(this.rp);
					}
					else
					{
						this.renderer = new RenderDhtmlMenu(this.rp);
					}
				}
				else
				{
					this.renderer = new RenderDownLevelMenu(this.rp);
				}
			}
			else
			{
				// If it's come to this, user is not on
				// a supported platform (browser)
				this.renderer = new RenderDownLevelMenu(this.rp);
			}
		}

		return this.renderer;
	}

		#region PreRenderMenu
		
		[Obsolete("Deprecated. Should not be used.")]
		public void PreRenderMenu(object sender, System.EventArgs e)
		{
			// Forwards to OnPreRender, so calling it also runs the base pre-render step again.
			OnPreRender( e );
		}
/// <include file='IGDoc.xml' path='IGDoc/IGMember[@name="UltraWebMenu.OnPreRender"]/*' />
		protected override void OnPreRender( EventArgs e )
		{
			// Gets the page ready for Render. It refreshes the identity values on rp, picks the
			// renderer if none is cached, decides which client events cause a postback, and
			// registers the common script, the menu script and the three blocks produced by the
			// renderer, in that order.
			base.OnPreRender( e );

			// The renderer output uses rp.Name, so the unique ID is copied and cleaned before any
			// script is generated.
			rp.UniqueID = this.UniqueID;

			rp.CleanName();

			rp.webMenu = this;
			rp.owner = this;
			// Once a renderer exists it is kept, so BrowserTarget and EnhancedRendering changes
			// made after this point are not seen by the run-time render.
			if (null == this.renderer)
				this.renderer = getRenderer();

			// With AutoPostBack, clicks and checks always post back. Without it, each event posts
			// back only when a server-side handler is attached, which avoids round trips that
			// nothing would handle.
			if (this.AutoPostBack)
			{
				rp.FireMenuItemClickedEvent = true;
				rp.FireMenuItemCheckedEvent = true;
			}
			else
			{
				// The events are fired only when a handler is present.
				if(this.menuItemClickedHandler != null)
					rp.FireMenuItemClickedEvent = true;
				else
					rp.FireMenuItemClickedEvent = false;
				if(this.menuItemCheckedHandler != null)
					rp.FireMenuItemCheckedEvent = true;
				else
					rp.FireMenuItemCheckedEvent = false;
			}

			// get the path for the current request - application relative
			string dirPath = Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			// Stored as a physical path: the application root followed by "HM_Arrays.js".
			rp.MenuProps.javaArraysFileName = dirPath;
			rp.MenuProps.javaArraysFileName += "HM_Arrays.js";

			// Registering for raise events makes the page call RaisePostBackEvent on this control.
			// Requesting a postback reference makes sure the page emits the client postback
			// function the menu script calls.
			Page.RegisterRequiresRaiseEvent( this );
			// The returned reference string is not needed here. The call matters for the postback
			// script it causes the page to emit.
			Page.ClientScript.GetPostBackEventReference( this, "" );

			// The common script has to be registered before the menu script.
			//
			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(this.Page,this.rp.JavaScriptFileNameCommon);
			
			// Embedded name, version file name and configured file name for the menu script.
			// Enhanced rendering changes all three together.
			string jsFileEmbedded  = this.JavaScriptFileNameDefault;
			string jsFileEmbeddedVersion = "ig_webmenu.js";
			string jsFileResource = this.JavaScriptFilename;

			// Enhanced rendering uses its own script file.
			//
			if ( EnhancedRendering )
			{
				// Example: "ig_webmenu.js" becomes "ig_webmenux.js", both for the configured file
				// and for the embedded resource name.
				jsFileResource = jsFileResource.Replace( "webmenu.js", "webmenux.js" );
				jsFileEmbedded = jsFileEmbedded.Replace( "webmenu.js", "webmenux.js" );
				jsFileEmbeddedVersion = "webmenux.js";
			}
			
			// Resolve the path to the script file.
			//
			Type type = this.GetType( );
			// Climbs from a derived class up to UltraWebMenu, so that the embedded script is
			// looked up against the type whose assembly holds it. If no such base exists the loop
			// ends with null.
			while ( null != type && "UltraWebMenu" != type.Name )
				type = type.BaseType;

			// The common script was registered just above, so it is included before this menu
			// script, which relies on it.
			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude( string.Empty, jsFileEmbedded, jsFileResource, jsFileEmbeddedVersion, this, "IGWebMenuScript", type );

			string javaScriptString;

			// Down-level output loads "HM_Loader.js". That case is registered under its own key,
			// so it cannot clash with the DHTML script block.
			javaScriptString = this.renderer.RenderGeneralJavaScript();
			int downLevelScriptfoundIndex = javaScriptString.IndexOf("HM_Loader.js");
			// IndexOf returns -1 when the marker is absent, which selects the DHTML key.
			if ( downLevelScriptfoundIndex != -1 )
			{
				this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), "IGServerMenuDownLevel", javaScriptString);
			}
			else
			{
				this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), "IGServerMenuJS", javaScriptString);
			}

			javaScriptString = this.renderer.RenderStyleClasses();
			// The style classes and the menu-specific script are keyed by the menu name, so two
			// menus on one page register separate blocks. Two blocks with the same key would be
			// registered once.
			this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), "IGSMenu_" + rp.Name, javaScriptString);
			
			javaScriptString = this.renderer.RenderSpecificJavaScript();
			// The instance-specific script is registered last, after the general script and the
			// style classes it may refer to.
			this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), rp.Name + "JavaScript", javaScriptString);
		}
		#endregion // PreRenderMenu

		#region Render
		/// <summary>
		/// Writes the menu through the renderer. It first refreshes rp with identity, design-mode
		/// state and the control's runtime settings, so the renderer sees the current values even
		/// if they changed after OnPreRender.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{			
			// A fresh ClientMachine is built from this control on every render and stored on rp.
			rp.Client = new Infragistics.Shared.ClientMachine(this);

			// In the designer the menu renders with the designer's
			// native rendering.
			if (this.Site != null && this.Site.DesignMode == true)
			{
				rp.DesignMode = true;
			}

			rp.UniqueID = this.UniqueID;

			rp.CleanName();

			rp.webMenu = this;

			rp.owner = this;

			// In the designer the item references are rebuilt on each render, and because
			// setReferences clears the owning control, the control is attached again right after.
			if( rp.DesignMode == true )
			{
				rp.Items.setReferences( null );

				// setReferences clears the control, so set it again.
				rp.Items.setControl( this );
			} 

			// The DrillDown style is accepted at run time only for an enhanced vertical menu. Any
			// other combination throws while rendering. In design mode the check is skipped.
			if( this.Page != null && rp.DesignMode == false && this.WebMenuStyle == WebMenuStyle.DrillDown )
			{
				if( !this.EnhancedRendering || this.WebMenuTarget != WebMenuTarget.VerticalMenu )
				{
					throw new Exception(SR.GetString("LE_DrillDownException") );
				}
			}

			// check the renderer
			if (( null == this.renderer ) || rp.DesignMode == true)
				this.renderer = getRenderer();


			// Cursor, enabled, visible and view-state settings, plus the LEFT, TOP and POSITION
			// inline styles, are copied onto rp. The renderer reads them from there and not from
			// the control.
			rp.Style.Cursor = Cursor;
			rp.Enabled = Enabled;
			rp.Visible = Visible;
			rp.enableViewState = EnableViewState;
			rp.Left = this.Attributes.CssStyle["LEFT"];
			rp.Top = this.Attributes.CssStyle["TOP"];
			rp.Position = this.Attributes.CssStyle["POSITION"];
		
			// If no renderer was cached, or in design mode, getRenderer has just built a new one,
			// so design-time changes to rendering options show up right away.
			renderer.Render(output);
		}
		#endregion // Render
		#region LoadViewState/TrackViewState/SaveViewState
		/// <summary>
		/// Expects the three-slot array written by SaveViewState: base state, rp state and
		/// DataBindings state. Any other length throws. Null savedState still passes null to the
		/// base.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			Object baseState = null;
			object[] state = null;
			if (savedState != null) 
			{
				state = (object[])savedState;
				// A length check here fails fast on state written by a different layout, before
				// any slot is read.
				if (state.Length != 3)
					throw new ArgumentException("Invalid ViewState");

				baseState = state[0];
			}
			// The base state is restored before the menu state because the base class expects its
			// own slot. The rp and DataBindings slots are each skipped when null.
			base.LoadViewState(baseState);

			if(state != null && state[1] != null)
				((IStateManager)rp).LoadViewState(state[1]);
			if(state != null && state[2] != null)
				((IStateManager)this.DataBindings).LoadViewState(state[2]);

			// The binder is re-pointed at rp in case the restored state is now held on a different
			// object.
			this.dataBinding.rp = rp;

			// Restored items must be linked again and re-attached to this control. This follows
			// the same clear-then-attach order used in Render.
			rp.Items.setReferences(null);

			rp.Items.setControl(this);
		}	

		/// <summary>
		/// Starts tracking on the base, rp and DataBindings together, so later changes to any of
		/// them are written by SaveViewState.
		/// </summary>
		protected override void TrackViewState() 
		{
			base.TrackViewState();

			((IStateManager)this.rp).TrackViewState();
			((IStateManager)this.DataBindings).TrackViewState();
		}
	 
		/// <summary>
		/// Packs the base, rp and DataBindings states into a three-slot array. When all three are
		/// null it returns null, and nothing is stored for this control.
		/// </summary>
		protected override Object SaveViewState() 
		{
			object baseState = base.SaveViewState();	
			object nodeState = ((IStateManager)rp).SaveViewState();

			object dataBindingsState = ((IStateManager)this.DataBindings).SaveViewState();
			// One non-null part is enough to store the whole array. LoadViewState then skips the
			// null slots.
			if ((null != baseState) || (null != nodeState) || (null != dataBindingsState)) 
			{
				object[] state = new object[3];
				state[0] = baseState;
				state[1] = nodeState;
				state[2] = dataBindingsState;
				return state;
			}
			return null;
		}
		#endregion // LoadViewState/TrackViewState/SaveViewState

		#region DataBinding
		#region Public Properties

		#region DataMember

		[	
		DefaultValue(""),
		LocalizedCategory("Data"),
	]
		public string DataMember
		{
			get 
			{
				// Kept in ViewState so it survives postbacks. A missing entry reads as an empty
				// string, never null.
				Object dataMemberObj = ViewState["DataMember"];
				if (dataMemberObj != null) 
					return (string)dataMemberObj;
				return String.Empty;
			}
			set 
			{
				ViewState["DataMember"] = value;
			}
		}
		#endregion // DataMember

		#endregion // Public Properties

		#region PerformDataBinding
		/*Overrides data binding to respond to the file url, a data set or a hierarchical data source.
		*/
		protected override void PerformDataBinding()
		{
			// Chooses one data source, checked in this order: FileUrl (with XSLFile if set), then
			// a DataSet or enumerable in the private dataSource field, then the base hierarchical
			// data source. Each branch returns or finishes without trying the next one.
			if ( null != fileUrl && fileUrl.Length > 0 )
			{
				// The file is not read in the designer.
				if ( this.Page.Site != null && this.Page.Site.DesignMode )
					return;

				// A non-empty XSLFile makes the XML go through the transform and skips FileFlags
				// entirely.
				if ((null != this.XSLFile) && (this.XSLFile.Length > 0))
				{
					TransformXmlFileIn(this.FileUrl, this.XSLFile);
					return;
				}

				// ReadXmlDoc receives the project settings that hold BrowserTarget, so reading the
				// file may change it. It is saved here and put back after the read.
				BrowserTarget browserTarget = this.BrowserTarget;
				// Exactly one of these tests can match. Example: StylesOnly calls ReadXmlFile with
				// bReadData false and bReadStyles true, so items in the file are ignored.
				if (this.FileFlags == FileFlags.ItemsOnly)
				{
					ReadXmlFile(this.FileUrl, true, false);
				}
				if (this.FileFlags == FileFlags.StylesOnly)
				{
					ReadXmlFile(this.FileUrl, false, true);
				}
				if (this.FileFlags == FileFlags.StylesAndItems)
				{
					ReadXmlFile(this.FileUrl, true, true);
				}

				// Put back after the file read, so the markup or code setting wins over any value
				// stored in the file.
				this.BrowserTarget = browserTarget;
				return;
			}

			// A DataSet needs DataMember to name the table. Its DefaultView is bound, so any
			// sorting or filtering set on that view applies.
			if ( this.dataSource != null )
			{
				if ( this.dataSource is DataSet )
				{
					// Without a table name there is no way to choose a table, so a DataException
					// is thrown.
					if ( null == DataMember || DataMember.Length == 0 )
						throw new DataException( SR.GetString("LE_V2_Exception_3") );
					
					DataSet ds = (DataSet)this.dataSource;

					// Indexing Tables by a name that does not exist returns null, and DefaultView
					// then fails on that null.
					DataView dv = ds.Tables[DataMember].DefaultView;
					dataBinding.DataBind( dv, this.DataMember, rp.Items );
				}

				// Any other enumerable value is bound directly. DataMember is passed along with
				// it.
				if ( this.dataSource is IEnumerable )
				{
					IEnumerable enumerable = (IEnumerable)this.dataSource;
					dataBinding.DataBind( enumerable, this.DataMember, rp.Items );
					return;
				}
			}
			else
			{
				// Lets the base class do its binding before the hierarchy is walked.
				base.PerformDataBinding();

				if ( !this.DesignMode && this._dataBound && this.DataSourceID == null || this.DataSourceID.Length == 0 )
				{
					if ( this.DataSource == null )
						return;
				}

				// A temporary item wraps the root Items collection, so the top level can go
				// through the same item-based code used for child levels.
				Item dummyItem = new Item();
				dummyItem.setItems(this.Items);
				BindTopLevelItems( dummyItem );

				// Marks the control as bound only when a data source is actually set by ID or by
				// object.
				if((this.DataSourceID != null && this.DataSourceID.Length > 0) ||
					this.DataSource != null)
				{
					_dataBound = true;
				}
			}
		}

		#endregion // PerformDataBinding

		#region DataBindings
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Browsable(false),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedDescription("TreeView_DataBindings")
		]
		public virtual ItemBindingCollection DataBindings
		{
			// Created on first access and held for the life of the control. View state code and
			// BindItemChildren both use this single instance.
			get
			{
				if(this._bindings == null)
				{
					this._bindings = new ItemBindingCollection(this);				
				}
				return this._bindings;
			}
		}
		/// <summary>
		/// Gets the view for the wrapper item's data path and binds its top-level rows into the
		/// root Items. Nothing happens unless a DataSourceID or DataSource is set. An enumerable
		/// that comes back null clears the existing items.
		/// </summary>
		private void BindTopLevelItems( Item item )
		{
			HierarchicalDataSourceView view = base.GetData(item.DataPath);
			
			// A bound source that gives no view is treated as a configuration error and throws.
			if (IsBoundUsingDataSourceID || DataSource != null)
			{
				if (view == null)
				{
					throw new InvalidOperationException(SR.GetString("TreeView_DataSourceReturnedNullView", new object[] { this.ID }));
				}

				// In the designer an empty source throws, so the design surface reports it and
				// does not show an empty menu. The check reads only the first element.
				if (this.DesignMode == true)
				{
					bool isDataSourceEmpty = true;
					IHierarchicalEnumerable hierarchicalEnumerable = view.Select();
					foreach (object obj in hierarchicalEnumerable)
					{
						isDataSourceEmpty = false;
						break;
					}
					if (isDataSourceEmpty)
					{
						throw new Exception(SR.GetString("InvalidDataSource"));
					}
				}
				// Select is called a second time for the actual bind, so the design-time check
				// above does not use up the enumerable that is bound.
				IHierarchicalEnumerable enumerable = view.Select();
				if (enumerable != null)
				{
					this.BindItemChildren(item, enumerable, true, true);
				}
				else
				{
					item.Items.Clear();
				}
			}
		}

		/// <summary>
		/// Rebuilds menuItem.Items from the enumerable and then recurses into each row that has
		/// children. Each row's values come from the ItemBinding that matches its type and depth,
		/// or, failing that, from INavigateUIData. Example with MaxDataBindDepth 0: root rows are
		/// bound at depth 0, but 0 &lt; 0 is false, so no children are fetched.
		/// </summary>
		private void BindItemChildren(Item menuItem, IHierarchicalEnumerable enumerable, bool ignoreLoadOnDemand, bool firstLevel)
		{
			// The top level is always depth 0. Below it, depth is the parent item's Level plus
			// one. The ignoreLoadOnDemand parameter is not read here.
			int depth = menuItem.Level + 1;
			if (firstLevel)
			{
				depth = 0;
			}
			// At a level past the limit the existing children are left as they are. Otherwise they
			// are cleared before the rows are added.
			if ((this.MaxDataBindDepth == -1) || (depth <= this.MaxDataBindDepth))
			{
				// Clearing first means a rebind replaces the items instead of adding duplicates.
				menuItem.Items.Clear();
				foreach (object dataItem in enumerable)
				{
					IHierarchyData hierarchyData = enumerable.GetHierarchyData(dataItem);
					string text = null;
					string tag = null;
					string targetUrl = string.Empty;
					string imageUrl = string.Empty;
					string toolTip = string.Empty;
					string targetFrame = string.Empty;
					bool checkBoxVisible = false;
					ItemBinding bindingFromContext = null;
					string type = string.Empty;
					type = hierarchyData.Type;
					// The binding is looked up by the row's hierarchy type and current depth. Rows
					// with no matching binding fall back to INavigateUIData, or to ToString for
					// the text.
					bindingFromContext = DataBindings.GetBindingFromContext(type, depth);
					if (bindingFromContext != null)
					{
						PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(dataItem);
						string textField = bindingFromContext.TextField;
						if (textField.Length > 0)
						{
							PropertyDescriptor textProperty = properties.Find(textField, true);
							if (textProperty != null)
							{
								object textValue = textProperty.GetValue(dataItem);
								if (textValue != null)
								{
									// With a format string such as "{0:C}", string.Format is
									// applied to the raw field value. Without one, ToString is
									// used.
									if (bindingFromContext.FormatString.Length > 0)
									{
										text = string.Format(bindingFromContext.FormatString, textValue);
									}
									else
									{
										text = textValue.ToString();
									}
								}
							}
						}
						// For each value, a non-empty field value wins over the binding's fixed
						// value, and the fixed value is the fallback. The same pattern repeats for
						// tag, image URL, target URL and tooltip.
						if ((string.IsNullOrEmpty(text)) && (bindingFromContext.Text != null) && (bindingFromContext.Text.Length > 0))
						{
							text = bindingFromContext.Text;
						}
						string tagField = bindingFromContext.TagField;
						if (tagField.Length > 0)
						{
							PropertyDescriptor tagProperty = properties.Find(tagField, true);
							if (tagProperty != null)
							{
								object tagValue = tagProperty.GetValue(dataItem);
								if (tagValue != null)
								{
									tag = tagValue.ToString();
								}
							}
						}
						// The tag falls back when the field gave null or an empty string. The
						// fixed Tag may itself be null.
						if ((tag == null) || (tag.Length == 0))
						{
							tag = bindingFromContext.Tag;
						}
						string imageUrlField = bindingFromContext.ImageUrlField;
						if (imageUrlField.Length > 0)
						{
							PropertyDescriptor imageUrlProperty = properties.Find(imageUrlField, true);
							if (imageUrlProperty != null)
							{
								object imageUrlValue = imageUrlProperty.GetValue(dataItem);
								if (imageUrlValue != null)
								{
									imageUrl = imageUrlValue.ToString();

									if (imageUrl.StartsWith("~/http") || imageUrl.StartsWith("~/file://"))
										imageUrl = imageUrl.Remove(0, 2);
								}
							}
						}
						if (imageUrl.Length == 0)
						{
							imageUrl = bindingFromContext.ImageUrl;
						}
						string targetUrlField = bindingFromContext.TargetUrlField;
						if (targetUrlField.Length > 0)
						{
							PropertyDescriptor targetUrlProperty = properties.Find(targetUrlField, true);
							if (targetUrlProperty != null)
							{
								object targetUrlValue = targetUrlProperty.GetValue(dataItem);
								if (targetUrlValue != null)
								{
									targetUrl = targetUrlValue.ToString();
								}
							}
						}
						if (targetUrl.Length == 0)
						{
							targetUrl = bindingFromContext.TargetUrl;
						}
						string toolTipField = bindingFromContext.ToolTipField;
						if (toolTipField.Length > 0)
						{
							PropertyDescriptor toolTipProperty = properties.Find(toolTipField, true);
							if (toolTipProperty != null)
							{
								object toolTipValue = toolTipProperty.GetValue(dataItem);
								if (toolTipValue != null)
								{
									toolTip = toolTipValue.ToString();
								}
							}
						}
						if (toolTip.Length == 0)
						{
							toolTip = bindingFromContext.ToolTip;
						}
						// Target frame and checkbox visibility come only from the binding's fixed
						// settings. No field is read for them.
						targetFrame = bindingFromContext.TargetFrame;
						checkBoxVisible = bindingFromContext.ShowCheckBox;
					}
					else if (dataItem is INavigateUIData)
					{
						// Without a binding, navigation data supplies name, value, URL and
						// description. Image URL, frame and checkbox keep their empty defaults.
						INavigateUIData uiDataItem = (INavigateUIData)dataItem;
						text = uiDataItem.Name;
						tag = uiDataItem.Value;
						targetUrl = uiDataItem.NavigateUrl;
						toolTip = uiDataItem.Description;
					}
					// A row that produced no text is shown by its ToString result. For example, a
					// plain string row shows the string itself.
					if (text == null)
					{
						text = dataItem.ToString();
					}
					Item childItem = null;
					// An item is built only when there is text or a tag. Rows that give neither
					// are skipped.
					if ((text != null) || (tag != null))
					{
						childItem = new Item(text, tag, imageUrl, targetUrl, targetFrame);
					}
					if (childItem != null)
					{
						if (toolTip.Length > 0)
						{
							childItem.ToolTip = toolTip;
						}
						if (checkBoxVisible)
						{
							childItem.CheckBox = Infragistics.WebUI.UltraWebNavigator.CheckBoxes.True;
						}
						// The data path and bound flag are set before the item is added, and the
						// MenuItemBound handler then sees the item already placed in its parent
						// collection.
						childItem.SetDataPath(hierarchyData.Path);
						childItem.SetDataBound(true);
						menuItem.Items.Add(childItem);
						// The data object is attached only while MenuItemBound runs and is cleared
						// right after, so the item does not keep it alive past binding.
						childItem.SetDataItem(hierarchyData.Item);
						OnMenuItemBound(childItem);
						childItem.SetDataItem(null);
						if (hierarchyData.HasChildren)
						{
							// Children are fetched only while the current depth is below the
							// limit. With MaxDataBindDepth 1, items at depth 0 get children and
							// items at depth 1 do not.
							if ((this.MaxDataBindDepth == -1) || (depth < this.MaxDataBindDepth))
							{
								IHierarchicalEnumerable childEnumerable = hierarchyData.GetChildren();
								if (childEnumerable != null)
								{
									BindItemChildren(childItem, childEnumerable, false, false);
								}
							}
						}
					}
				}
			}
		}
		#endregion // DataBindings

		#endregion // DataBinding

		/// <summary>
		/// Loads the embedded preset mask document the first time it is needed and caches it. If
		/// the resource is missing it returns null without caching. A load failure is swallowed, so
		/// the property returns null and the next access tries again.
		/// </summary>
		System.Xml.XmlDocument ISupportPresetSerialization.FilterDocument 
		{ 
			get
			{
				if (null != this.filterDoc )
					return this.filterDoc;

				XmlDocument xDoc = null;
				Stream stream = null;
				XmlTextReader xTextReader = null;

				try
				{
					stream = typeof( UltraWebMenu ).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebNavigator.UltraWebMenuPresetMask.xml");
					// A null stream means the resource name was not found in the assembly, so
					// there is nothing to load.
					if (null == stream)
						return null;

					xTextReader = new XmlTextReader(stream);
					if (null != xTextReader )
					{
						xDoc = new XmlDocument();
						xDoc.Load( xTextReader );
					}

					// The cache is filled only when loading succeeded. An exception thrown by Load
					// skips this line.
					this.filterDoc = xDoc;
				}
				catch(Exception)
				{
					// we don't want anything to happen at runtime
				}
				finally
				{
					// Reader and stream are closed whether loading succeeded or not. The document
					// has already been read fully into memory, so closing them does not affect it.
					if (null != xTextReader)
						xTextReader.Close();
					xTextReader = null;


					if (null != stream)
						stream.Close();
					stream = null;
				}

				return this.filterDoc;
			}
		}

		#region SavePreset Methods

		/// <summary>
		/// Saves the preset in the specified file with the specified name and description.
		/// </summary>
		/// <param name="filePath">Path to the preset xml file where the preset should be saved to.</param>
		/// <param name="name">Name of the preset.</param>
		/// <param name="desc">Optional description of the preset.</param>
		/// <param name="presetType">Type of the preset to save.</param>
		public void SavePreset( string filePath, string name,  string desc, PresetType presetType )
		{
			// All three SavePreset overloads pass this control and the target to the shared
			// Serializer. They differ only in where the preset is written.
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset( this, filePath, name, desc, presetType );
		}

		/// <summary>
		/// Saves the preset in the specified text writer by using the specified name and description.
		/// </summary>
		/// <param name="xtw">The text writer to save the exported preset to.</param>
		/// <param name="name">Name of the preset.</param>
		/// <param name="desc">Optional description of the preset.</param>
		/// <param name="presetType">Type of the preset to save.</param>
		public void SavePreset( System.IO.TextWriter xtw, string name, string desc, PresetType presetType )
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset( this, xtw, name, desc, presetType );
		}

		/// <summary>
		/// Saves the preset in the specified stream by using the specified name and description.
		/// </summary>
		/// <param name="stream">The Stream to save the progile to.</param>
		/// <param name="name">The name to save under.</param>
		/// <param name="desc">An optional description for the profile.</param>
		/// <param name="presetType">Indicates what properties to save.</param>
		public void SavePreset( System.IO.Stream stream, string name, string desc, PresetType presetType )
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset( this, stream, name, desc, presetType );
		}

		#endregion // SavePreset Methods
		
		#region LoadPreset Methods

		/// <summary>
		/// Loads the preset from the specified path (file path).
		/// </summary>
		/// <param name="filePath">Path to the preset xml file to load preset from.</param>
		/// <param name="reset">Whether to reset the appearance to the default first before applying the properties from the preset.</param>
		public void LoadPreset( string filePath, bool reset )
		{
			// The LoadPreset overloads pass this control to the shared Serializer. With reset
			// true, appearance is reset to defaults before the preset's properties are applied.
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset( this, filePath, reset );
		}

		/// <summary>
		/// Loads the preset from the specified stream.
		/// </summary>
		/// <param name="xtw">The stream containing the preset</param>
		/// <param name="reset">Whether to reset the appearance to the default first before applying the properties from the preset.</param>
		public void LoadPreset(System.IO.Stream xtw, bool reset)
		{
            Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset( this, xtw, reset );
		}

		/// <summary>
		/// Loads the preset from the specified text reader.
		/// </summary>
		/// <param name="xtw">The text reader to load preset from.</param>
		/// <param name="reset">Whether to reset the appearance to the default first before applying the properties from the preset.</param>
		public void LoadPreset( System.IO.TextReader xtw, bool reset )
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset( this, xtw, reset );
		}

		#endregion // LoadPreset Methods

		///<summary>
		///Releases the unmanaged and optionally the managed resources used by
		///an instance of the Control
		///</summary>
		public override void Dispose()
		{
			// Dispose the license when the control is disposed.
			//
			if ( null != this.license )
			{
				((System.ComponentModel.License)this.license).Dispose();
				this.license = null;
			}

			// The license obtained in the constructor is released and cleared before the base
			// disposal, so disposing twice does not release it a second time.
			base.Dispose();
		}

		/// <summary>
		/// Exposes the license validated in the constructor. It is null if validation threw the
		/// NullReferenceException the constructor catches, or after Dispose.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}


		#region About
		/// <summary>
		/// Contains this member's licensing information. Click on the editor button for details.
		/// </summary>
		[
		ParenthesizePropertyName(true),LocalizedCategory("LC_Design"),LocalizedDescription("LD_UltraWebMenu_P_Aboutgetreturn"),
		Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		DesignOnly( true ), EditorBrowsable( EditorBrowsableState.Never ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public object About { get { return null; } }
		#endregion //About
	}	
}
