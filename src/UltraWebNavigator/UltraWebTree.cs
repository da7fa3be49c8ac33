namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing.Design;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.Design;
	using System.Xml;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.UltraWebNavigator.Design;
	using Infragistics.WebUI.Design;

	/// <summary>
	/// A WebTree object is a fast, ready-to-use, tree generator for use with ASP.NET. The tree can be completely constructed in the object inspector, with programmatic methods, or with data integration built in support for XML data, DataSets and DataViews.
	/// </summary>
	[
	DefaultProperty("Nodes"), 
	ToolboxData("<{0}:UltraWebTree runat=server></{0}:UltraWebTree>"), 
	DefaultEvent("NodeClicked"), 
	Designer("Infragistics.WebUI.UltraWebTree.Design.UltraTreeDesigner,Pelvalio.WebUI.UltraWebTree.v6.2.Design, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	LicenseProviderAttribute(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider)), 
	UltraLicenseAttribute("UltraWebNavigator"),
	Infragistics.WebUI.Design.IntellisenseTargetNamespaceAttribute("http://schemas.vendor.example/ASPNET/WebControls/WebTree"), 
	ParseChildren(true) 
	]
	public class UltraWebTree : HierarchicalDataBoundControl, ICallbackEventHandler, IPostBackDataHandler, IPostBackEventHandler, Infragistics.WebUI.Shared.IUltraLicensedComponent, Infragistics.WebUI.Design.IGetClientSideEvents, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, Infragistics.WebUI.Shared.ISmartCallbackRender
	{

		#region Private Members
		internal static string TreeExpandImage = "Infragistics.WebUI.UltraWebNavigator.Img.ig_treeplus.gif";
		internal static string TreeCollapseImage = "Infragistics.WebUI.UltraWebNavigator.Img.ig_treeminus.gif";
		internal static string JavaScriptFileNameDefault = "Infragistics.WebUI.UltraWebNavigator.js.ig_webtree.js";

		internal bool insideOfCallBack = false;

		private WebTreeAutoPostback autoPostBackFlags = null;

		private string fileUrl;

		private Infragistics.WebUI.Shared.Cursors cursor = Infragistics.WebUI.Shared.Cursors.Auto;

		private FileFlags fileFlags = FileFlags.StylesAndItems;

		private string xslFile = "";

		private NavRendererBase renderer = null;
		
		private DataBindTree dataBinding = null;

		private object dataSource = null;

		internal RenderProps rp;

		DemandLoadEventHandler demandLoadHandler = null;

		NodeClickedEventHandler nodeClickedHandler = null;

		NodeExpandedEventHandler nodeExpandedHandler = null;

		NodeCollapsedEventHandler nodeCollapsedHandler = null;

		NodeChangedEventHandler nodeChangedHandler = null;

		NodeBoundEventHandler nodeBoundHandler = null;

		NodeSelectionChangeEventHandler nodeSelectionChangeHandler = null;

		NodeDroppedEventHandler nodeDroppedHandler = null;

		NodeAddedEventHandler nodeAddedHandler = null;

		NodeRemovedEventHandler nodeRemovedHandler = null;

		NodeCheckedEventHandler nodeCheckedHandler = null;

		ArrayList eventList = null;

		ArrayList expandList = null;

		XmlNode xmlPostDataNode = null;

		bool bDeferPostDataProcessing;

		string currentSiteMapNodeUrl;

		private NodeBindingCollection _bindings;

		private bool _dataBound;

		private int nodeCount;

		private string _value = "";

		private string _callbackParam = "";

		SmartCallback smartCallback = null;

		private UltraLicense license = null;

		private XmlDocument filterDoc = null;
		
		#endregion // Private Members

		/// <summary>
		/// Constructor for the WebTree.
		/// </summary>
		public UltraWebTree()
		{
            rp = new RenderProps();
			rp.webTree = this;
			rp.ImageDirectory = "/ig_common/images";
			// A NullReferenceException from validation leaves license null instead of failing
			// construction.
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraWebTree), this) as UltraLicense;
			}
			catch (NullReferenceException)
			{
			}

			rp.Nodes = new Nodes();
			rp.styles = new Styles();
			rp.Levels = new Levels();
			rp.Style = new Infragistics.WebUI.Shared.Style(false);
			rp.projectProps = new ProjectProps();
			dataBinding = new DataBindTree(this);
			this.Init += new EventHandler(Control_Init);
		}

		void Control_Init(object sender, EventArgs e)
		{
			this.Nodes.setControl(this);
		}


		/// <summary>
		/// Returns the control's styles.
		/// </summary>
		/// <returns>Tree's styles.</returns>
		protected override System.Web.UI.WebControls.Style CreateControlStyle() 
		{
			// ControlStyle and rp.Style are the same object, so style changes through either are
			// seen by the renderer.
			return rp.Style;
		}

        /// <summary>
        /// Indicates the scroll position of the tree after a postback.
        /// </summary>
		[
		DefaultValue(0), 
		LocalizedCategoryAttribute("LC_Behavior"), 
		LocalizedDescription("LD_ScrollTop")
		]
		public int ScrollTopPos 
		{
			get { return rp.ScrollTop;}
			set { rp.ScrollTop = value;}
		}
		
		/// <summary>
		/// Indicates whether the compose Section 508 compliant client code.
		/// </summary>
		[
		DefaultValue(false), 
		LocalizedCategoryAttribute("LC_Behavior"), 
		LocalizedDescription("LD_Section508Compliant")
		]
		public bool Section508Compliant 
		{
			get { return rp.Section508Compliant;}
			set { rp.Section508Compliant = value;}
		}
		/// <summary>
		/// A boolean representing whether nodes may be dragged.
		/// </summary>
		[
		DefaultValue(false), 
		LocalizedCategoryAttribute("LC_Behavior"), 
		LocalizedDescription("LD_AllowDrag")
		]
		public bool AllowDrag 
		{
			get { return rp.TreeProps.AllowDrag;}
			set { rp.TreeProps.AllowDrag = value;}
		}
		/// <summary>
		/// A boolean representing whether another node may be dropped onto a node.
		/// </summary>
		[
		LocalizedDescription("LD_AllowDrop1"), 
		DefaultValue(false), 
		LocalizedCategoryAttribute("LC_Behavior")
		]
		public bool AllowDrop 
		{
			get { return rp.TreeProps.AllowDrop;}
			set { rp.TreeProps.AllowDrop = value;}
		}
		/// <summary>
		/// The Targeted URL or HREF to which a user will be navigated when they click a node in the WebTree.
		/// </summary>
		[
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)),  
		LocalizedCategoryAttribute("LC_Behavior"), 
		LocalizedDescription("LD_TargetUrl")
		]
		public string TargetUrl 
		{
			get { return rp.TargetUrl;}
			set { rp.TargetUrl = value;}
		}
		/// <summary>
		/// The Targeted frame to which a user will be navigated when they click a node which has a navigable URL.
		/// </summary>
		[
		LocalizedCategoryAttribute("LC_Behavior"), 
		LocalizedDescription("LD_TargetFrame")
		]
		public string TargetFrame 
		{
			get { return rp.TargetFrame;}
			set { rp.TargetFrame = value;}
		}

        /// <summary>
        /// Specifies the depth of the tree that will be bound via 
        /// the databinding APIs. -1 indicates no limit (default).
        /// </summary>
		[ 
		LocalizedCategoryAttribute("LC_Data"),		
		DefaultValue(-1), 
		LocalizedDescription("LD_MaxDataBindDepth")
		]
		public int MaxDataBindDepth 
		{
			get { return rp.MaxDataBindDepth;}
			set { rp.MaxDataBindDepth = value;}
		}

        /// <summary>
        /// Specifies how deeply the tree will be recursively expanded after it is initially databound.
        /// </summary>
		[ 
		DefaultValue(0), 
		LocalizedCategoryAttribute("LC_Appearance"), 
		LocalizedDescription("LD_InitialExpandDepth")
		]
		public int InitialExpandDepth
		{
			get { return rp.InitialExpandDepth;}
			set { rp.InitialExpandDepth = value;}
		}

		/// <summary>
		/// Array list of all checked nodes.
		/// </summary>
		[		
		Browsable(false), 
		System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public System.Collections.ArrayList CheckedNodes 
		{
			get{
				// A new list is built on each read, so changing it does not change the tree.
				System.Collections.ArrayList list = new ArrayList();
				foreach (Node nd in this)
				{
					if (nd.Checked)
					{
						list.Add(nd);
					}
				}
				return(list);
			}
		}

		/// <summary>
		/// A string specifying the URL of the image to be used at the leaf nodes of the tree.
		/// </summary>
		[
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_Images"),		
		UrlProperty(), 
		LocalizedDescription("LD_LeafNodeImageUrl")
		]
		public string LeafNodeImageUrl
		{
			get{return rp.LeafNodeImageUrl;}
			set{rp.LeafNodeImageUrl = value;}
		}
		/// <summary>
		/// A string specifying the URL of the image to be used at the parent nodes of the tree.
		/// </summary>
		[
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_Images"),		
		UrlProperty(), 
		LocalizedDescription("LD_ParentNodeImageUrl")
		]
		public string ParentNodeImageUrl
		{
			get{return rp.ParentNodeImageUrl;}
			set{rp.ParentNodeImageUrl = value;}
		}
		/// <summary>
		/// A string specifying the URL of the image to be used at the root node of the tree.
		/// </summary>
		[
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_Images"),		
		UrlProperty(), 
		LocalizedDescription("LD_RootNodeImageUrl")
		]
		public string RootNodeImageUrl 
		{
			get{return rp.RootNodeImageUrl;}
			set{rp.RootNodeImageUrl = value;}
		}

		/// <summary>
		/// The style object controling the on-the-fly edit style for the tree.
		/// </summary>
		[		
		NotifyParentProperty(true), 
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_NodeEditStyle")
		]
		public Infragistics.WebUI.Shared.Style NodeEditStyle
		{
			get{return rp.TreeProps.NodeEditStyle;}
		}

		/// <summary>
		/// Returns true if the NodeEditStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNodeEditStyle()
		{
			return !(this.NodeEditStyle.IsEmpty());
		}

		/// <summary>
		/// The style object controling the disabled style for the tree.
		/// </summary>
		[
		NotifyParentProperty(true), 
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_DisabledStyle")
		]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get{return rp.TreeProps.DisabledStyle;}
		}

		/// <summary>
		/// The style object controling the style of the islands for the tree.
		/// </summary>
		[		
		NotifyParentProperty(true), 
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_IslandStyle")
		]
		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get{return rp.TreeProps.IslandStyle;}
		}

		/// <summary>
		/// The style object controling the style of a node for the tree.
		/// </summary>
		[
		NotifyParentProperty(true), 
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_NodeStyle")
		]
		public Infragistics.WebUI.Shared.Style NodeStyle
		{
			get{return rp.TreeProps.NodeStyle;}
		}

		/// <summary>
		/// The style object controling the style of the root node for the tree.
		/// </summary>
		[
		NotifyParentProperty(true), 
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_RootNodeStyle")
		]
		public Infragistics.WebUI.Shared.Style RootNodeStyle
		{
			get{return rp.TreeProps.RootNodeStyle;}
		}
		/// <summary>
		/// The style object controling the style of the parent nodes for the tree.
		/// </summary>
		[
		NotifyParentProperty(true), 
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_ParentNodeStyle")
		]
		public Infragistics.WebUI.Shared.Style ParentNodeStyle 
		{
			get{return rp.TreeProps.ParentNodeStyle;}
		}
		/// <summary>
		/// The style object controling the style of the leaf nodes for the tree.
		/// </summary>
		[
		NotifyParentProperty(true),
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_LeafNodeStyle")
		]
		public Infragistics.WebUI.Shared.Style LeafNodeStyle 
		{
			get{return rp.TreeProps.LeafNodeStyle;}
		}
		/// <summary>
		/// The style object controling the style of a node when the mouse is hovering over the tree.
		/// </summary>
		[
		NotifyParentProperty(true),
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_HoverNodeStyle")
		]
		public Infragistics.WebUI.Shared.Style HoverNodeStyle 
		{
			get{return rp.TreeProps.HoverNodeStyle;}
		}
		/// <summary>
		/// The style object controling the style of the selected node for the tree.
		/// </summary>
		[
		NotifyParentProperty(true),
		LocalizedCategoryAttribute("LC_Styles"),		
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), 
		LocalizedDescription("LD_SelectedNodeStyle")
		]
		public Infragistics.WebUI.Shared.Style SelectedNodeStyle 
		{
			get{return rp.TreeProps.SelectedNodeStyle;}
		}

		/// <summary>
		/// Returns true if the SelectedNodeStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSelectedNodeStyle()
		{
			return !(this.SelectedNodeStyle.IsEmpty());
		}
		/// <summary>
		/// Returns true if the HoverNodeStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHoverNodeStyle()
		{
			return !(this.HoverNodeStyle.IsEmpty());
		}
		/// <summary>
		/// Returns true if the LeafNodeStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeafNodeStyle()
		{
			return !(this.LeafNodeStyle.IsEmpty());
		}
		/// <summary>
		/// Returns true if the ParentNodeStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeParentNodeStyle()
		{
			return !(this.ParentNodeStyle.IsEmpty());
		}
		/// <summary>
		/// Returns true if the RootNodeStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRootNodeStyle()
		{
			return !(this.RootNodeStyle.IsEmpty());
		}
		/// <summary>
		/// Returns true if the IslandStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIslandStyleStyle()
		{
			return !(this.IslandStyle.IsEmpty());
		}
		/// <summary>
		/// Returns true if the NodeStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNodeStyle()
		{
			return !(this.NodeStyle.IsEmpty());
		}

		/// <summary>
		/// Returns true if the DisabledStyle is empty.
		/// </summary>
		/// <returns>True if empty.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDisabledStyle()
		{
			return !(this.DisabledStyle.IsEmpty());
		}
		/// <summary>
		/// Indicates whether to serialize the Nodes property or not.
		/// </summary>
		/// <returns>True if there are nodes to serialize.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNodes()
		{
			return (this.Nodes.Count > 0);
		}
	
		/// <summary>
		/// Indicates whether to serialize the Levels property or not.
		/// </summary>
		/// <returns>True if there are Levels to serialize.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLevels()
		{
			return (this.Levels.Count > 0);
		}

		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}


		/// <summary>
		/// Specifies the prompt that is displayed when data is loaded from the server. If specified, value is resolved against the theme if AllowCustomTheme is true.
		/// </summary>
		[
			LocalizedCategoryAttribute("LC_Behavior"),
			DefaultValue("<b>Loading...</b>"),
			LocalizedDescription("LD_LoadOnDemandPrompt")
		]
		public string LoadOnDemandPrompt
		{
			get{return rp.LoadOnDemandPrompt;}
			set{rp.LoadOnDemandPrompt = value;}
		}

		/// <summary>
		/// Specifies whether or not Nodes should be loaded on demand. The default value is 'NotSet'.
		/// </summary>
		[
			LocalizedCategoryAttribute("LC_Behavior"),
			DefaultValue(typeof(LoadOnDemand), "NotSet"),
			LocalizedDescription("LD_LoadOnDemand")
		]
		public LoadOnDemand LoadOnDemand
		{
			get{return rp.LoadOnDemand;}
            set{rp.LoadOnDemand = value;}
		}


		/// <summary>
		/// Specifies whether or not to use compact DHTML formatting. The default value is True.
		/// </summary>
		[
			DefaultValue(true),
			LocalizedCategoryAttribute("LC_Behavior"),
			LocalizedDescription("LD_CompactRendering")
		]
		public bool CompactRendering
		{
			get{return rp.CompactRendering;}
			set{rp.CompactRendering = value;}
		}


		/// <summary>
		/// Specifies whether to expand branch upon clicking the node. The default value is False.
		/// </summary>
		[
			DefaultValue(false),
			LocalizedCategoryAttribute("LC_Behavior"),
			LocalizedDescription("LD_SingleBranchExpand")
		]
		public bool SingleBranchExpand
		{
			get{return rp.SingleBranchExpand;}
			set{rp.SingleBranchExpand = value;}
		}
		
		/// <summary>
		/// Indicates that checkboxes appear next to nodes if true. If true, also indicates that individual nodes may have checkboxes next to them. The default value is False.
		/// </summary>
		[
			LocalizedCategoryAttribute("LC_Behavior"),
			DefaultValue(false),
			LocalizedDescription("LD_CheckBoxes")
		]
		public bool CheckBoxes
		{
			get{return rp.CheckBoxes;}
			set{rp.CheckBoxes = value;}
		}

		/// <summary>
		/// Gets or sets the name of a CSS class defined at the client side for the styling of the disabled node item.
		/// </summary>
		[
		Browsable(false), 
		Editor(typeof(ClassUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_DisabledClass")
		]
		public String DisabledClass 
		{
			get{return rp.DisabledClass;}
			set{rp.DisabledClass = value;}
		}

		/// <summary>
		/// Provides access to the ClientSideEvents object.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_ClientSideEvents"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		NotifyParentProperty(true), 
		LocalizedCategoryAttribute("LC_Behavior"),
		TypeConverterAttribute(typeof(ExpandableObjectConverter))  
		]
		public TreeClientSideEvents ClientSideEvents
		{
			get{return rp.TreeClientSideEvents;}
			set{rp.TreeClientSideEvents = value;}
		}

		/// <summary>
		/// Allows you to switch between Hierarchical and ClassicTree
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_WebTreeTarget"),
		LocalizedCategoryAttribute("LC_Behavior")
		]
		public WebTreeTarget WebTreeTarget
		{
			get{return rp.WebTreeTarget;}
			set{rp.WebTreeTarget = value;}
		}
        
        /// <summary>
        /// The Nodes collection controls how many nodes can be contained in the root level of the tree.
        /// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_Nodes"),
		LocalizedCategoryAttribute("LC_Data"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		Browsable(false)
		]
		public Nodes Nodes 
		{
			get{return rp.Nodes;}
		}


		/// <summary>
		/// The styles collection.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_Styles"),
		LocalizedCategoryAttribute("LC_Appearance"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public Styles Styles
		{
			get{ return rp.styles;}
		}
		/// <summary>
		/// The levels collection.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_Levels"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty), 
		Browsable(false)]
		public Levels Levels
		{
			get{ return rp.Levels;}
		}


		/// <summary>
		/// A string specifying the cursor to be used when the mouse is hovering over a node.
		/// </summary>
		[
		DefaultValue("Default"), 
		LocalizedCategoryAttribute("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor")]
		public Infragistics.WebUI.Shared.Cursors Cursor 
		{
			get { return cursor;}
			set { cursor = value;}
		}

		/// <summary>
		/// A string specifying the spacing of the nodes in the tree.
		/// </summary>
		[
		DefaultValue(null), 
		LocalizedCategoryAttribute("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_NodeMargins")]
		public Infragistics.WebUI.Shared.Margin NodeMargins
		{
			get { return rp.NodeMargins;}
			// A null value is ignored and the current margins stay.
			set { if(value!=null){rp.NodeMargins = value;}}
		}

		/// <summary>
		/// A string specifying the padding of the nodes in the tree.
		/// </summary>
		[
		DefaultValue("null"), 
		LocalizedCategoryAttribute("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_NodePaddings")]
		public Infragistics.WebUI.Shared.Padding NodePaddings
		{
			get { return rp.NodePaddings;}
			set { rp.NodePaddings = value;}
		}

		/// <summary>
		/// A string specifying the margin of the tree.
		/// </summary>
		[
		DefaultValue(null), 
		LocalizedCategoryAttribute("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Margin")]
		public Infragistics.WebUI.Shared.Margin Margin
		{
			get { return rp.Style.Margin;}
		}

		/// <summary>
		/// A string specifying the padding of the tree.
		/// </summary>
		[
		DefaultValue(null), 
		LocalizedCategoryAttribute("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Padding")]
		public Infragistics.WebUI.Shared.Padding Padding
		{
			get { return rp.Style.Padding;}
		}

		/// <summary>
		/// Whether the tree may be expanded.
		/// </summary>
		[
		LocalizedCategoryAttribute("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_Expandable"),
		DefaultValue(true)]
		public bool Expandable
		{
			get { return rp.Expandable;}
			set { rp.Expandable = value;}
		}

		/// <summary>
		/// Controls how the tree animate when expanding or collapsing.
		/// </summary>
		[
		LocalizedCategoryAttribute("LC_Behavior"),
		DefaultValue(ExpandAnimation.Decelerate),
		LocalizedDescription("LD_UltraWebTree_P_ExpandAnimation")]
		public ExpandAnimation ExpandAnimation
		{
			get { return rp.ExpandAnimation;}
			set { rp.ExpandAnimation = value;}
		}

		/// <summary>
		/// Whether nodes can be expanded by single clicking on them.
		/// </summary>
		[
		DefaultValue(false), 
		LocalizedCategoryAttribute("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_ExpandOnClick")]
		public bool ExpandOnClick
		{
			get { return rp.ExpandOnClick;}
			set { rp.ExpandOnClick = value;}
		}

		/// <summary>
		/// Whether expandable nodes have an expand image.
		/// </summary>
		[
		DefaultValue(true), 
		LocalizedCategoryAttribute("LC_Behavior"),
		LocalizedDescription("LD_UltraWebTree_P_ExpandImagesVisible")]
		public bool ExpandImagesVisible
		{
			get { return rp.ExpandImagesVisible;}
			set { rp.ExpandImagesVisible = value;}
		}
		
		
		/// <summary>
		/// Controls whether the whole node is clickable or just the node text.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_FullNodeSelect"),
		LocalizedCategoryAttribute("LC_Behavior"),
		DefaultValue(false)]
		public bool FullNodeSelect 
		{
			get{ return rp.FullNodeSelect;}
			set{ rp.FullNodeSelect = value;}
		}
		/// <summary>
		/// Whether the style is merged into the current DHTML style.
		/// </summary>
		[
		DefaultValue(true), 
		LocalizedCategoryAttribute("LC_Styles"),
		LocalizedDescription("LD_MergeStyles")]
		public bool MergeStyles
		{
			get { return rp.MergeStyles;}
			set { rp.MergeStyles = value;}
		}


		/// <summary>
		/// Whether the node text of the tree may be edited.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_M_Editable"),
		LocalizedCategoryAttribute("LC_Behavior"),
		DefaultValue(false)]
		public bool Editable 
		{
			get{ return rp.Editable;}
			set{ 
				rp.Editable = value;
				// Turning editing on forces selection on; turning it off leaves Selectable as it
				// was.
				if(value)
				{
					rp.Selectable = true;
				}
			}
		}

		/// <summary>
		/// A boolean representing whether the nodes may be selected.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_Selectable"),
		LocalizedCategoryAttribute("LC_Behavior"),
		DefaultValue(true)]
		public bool Selectable 
		{
			get{ return rp.Selectable;}
			set{rp.Selectable = value;}
		}

		/// <summary>
		/// Gets a reference to the AutoPostBackFlags object.
		/// </summary>
		[		
		PersistenceMode(PersistenceMode.InnerProperty), 
		LocalizedCategoryAttribute("LC_Behavior"),		
		TypeConverterAttribute(typeof(ExpandableObjectConverter)), 
		NotifyParentProperty(true), 
		LocalizedDescription("LD_UltraWebTree_P_AutoPostBackFlags")
		]
		public Infragistics.WebUI.UltraWebNavigator.WebTreeAutoPostback AutoPostBackFlags 
		{
			get {
				if (autoPostBackFlags == null) 
				{
					autoPostBackFlags = new WebTreeAutoPostback();
					// A flags object created after tracking began starts tracking too, so its
					// later changes are saved.
					if (IsTrackingViewState)
						((IStateManager)autoPostBackFlags).TrackViewState();
				}
				return autoPostBackFlags;
			}
			set {autoPostBackFlags = value;}
		}

		/// <summary>
		/// Determines how tree will post changes back to server.
		/// </summary>
		[
		LocalizedCategoryAttribute("LC_Behavior"),
		DefaultValue(false), 
		LocalizedDescription("LD_UltraWebTree_P_AutoPostBack")
		]
		public bool AutoPostBack
		{
			get {return rp.AutoPostBack;}
			set {rp.AutoPostBack = value;}
		}

		/// <summary>
		/// Specifies whether anchor tags should be rendered for the target URLs.
		/// </summary>
		[
		LocalizedCategoryAttribute("LC_Behavior"),
		DefaultValue(false),
		LocalizedDescription("LD_UltraWebTree_P_RenderAnchors")
		]
		public bool RenderAnchors
		{
			get{return rp.RenderAnchors;}
			set{rp.RenderAnchors = value;}
		}
 
		/// <summary>
		/// Indicates the selected node object.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_SelectedNode"),
		Browsable(false), 
		System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Node SelectedNode 
		{
			get{return rp.SelectedNode;}
			set{rp.SelectedNode = value;}
		}

		/// <summary>
		/// A string specifying the URL of the image to be used as the expansion indicator in the tree.
		/// </summary>
		[
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		UrlProperty(), 
		DefaultValue("ig_treePlus.gif"), 
		LocalizedCategoryAttribute("LC_Images"),				
		LocalizedDescription("LD_UltraWebTree_P_ExpandImage")
		]
		public string ExpandImage 
		{
			get{return rp.ExpandImage;}
			set{rp.ExpandImage = value;}
		}
		/// <summary>
		/// A string specifying the URL of the image to be used as the collapse indicator in the tree.
		/// </summary>
		[
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		UrlProperty(), 
		DefaultValue("ig_treeMinus.gif"), 
		LocalizedCategoryAttribute("LC_Images"),				
		LocalizedDescription("LD_UltraWebTree_P_CollapseImage")
        ]
		public string CollapseImage 
		{
			get{return rp.CollapseImage;}
			set{rp.CollapseImage = value;}
		}
		
		/// <summary>
		/// A string specifying the directory containing the images to be used in the tree.
		/// </summary>
		[
		UrlProperty(), 
		DefaultValue("/ig_common/images/"), 
		LocalizedCategoryAttribute("LC_Images"),				
		LocalizedDescription("LD_UltraWebTree_P_ImageDirectory")
		]
		public string ImageDirectory 
		{
			get{return rp.ImageDirectory;}
			set{rp.ImageDirectory = value;}
		}
		/// <summary>
		/// A string specifying the URL of the image to be used as the background of the tree.
		/// </summary>
		[
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		UrlProperty(), 
		LocalizedCategoryAttribute("LC_Images"),				
		LocalizedDescription("LD_BackImageUrl")
		]
		public string BackImageUrl 
		{
			get{return rp.Style.BackgroundImage;}
			set{rp.Style.BackgroundImage = value;}
		}
        /// <summary>
        /// A string specifying the name of the CSS class used to format the nodes.
        /// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		Editor(typeof(ClassUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebTree_P_DefaultItemClass")
		]
		public String DefaultItemClass 
		{
			get{return rp.DefaultItemClass;}
			set{rp.DefaultItemClass = value;}
		}
		/// <summary>
		/// A string specifying the name of the CSS class used to format the nodes when the node is in edit mode.
		/// </summary>
		[
		Browsable(false),
		Editor(typeof(ClassUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_NodeEditClass")]
		public String NodeEditClass 
		{
			get{return rp.NodeEditClass;}
			set{rp.NodeEditClass = value;}
		}


		/// <summary>
		/// A string specifying the URL of the default image to be used for the nodes of the tree.
		/// </summary>
		[
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		UrlProperty(), 
		LocalizedCategoryAttribute("LC_Images"),				
		LocalizedDescription("LD_UltraWebTree_P_DefaultImage")
		]
		public string DefaultImage 
		{
			get{return rp.DefaultImage;}
			set{rp.DefaultImage = value;}
		}
		/// <summary>
		/// A string specifying the URL of the default image to be used for selected nodes of the tree.
		/// </summary>
		[
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		UrlProperty(), 
		LocalizedCategoryAttribute("LC_Images"),				
		LocalizedDescription("LD_UltraWebTree_P_DefaultSelectedImage")
		]
		public string DefaultSelectedImage 
		{
			get{return rp.TreeProps.DefaultSelectedImage;}
			set{rp.TreeProps.DefaultSelectedImage = value;}
		}

		/// <summary>
		/// A string specifying the CSS class to be used when rendering the tree.
		/// </summary>
		[
		Editor(typeof(ClassUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_Appearance"),	
		LocalizedDescription("LD_UltraWebTree_P_CSSClass")
		]
		public String CssClass 
		{
			get{ return rp.CssClass;}
			set{ rp.CssClass = value;}
		}
        /// <summary>
        /// A string specifying the name of the CSS class used to format nodes when they are hovered over.
        /// </summary>
		[
		Editor(typeof(ClassUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false),
		LocalizedDescription("LD_UltraWebTree_P_HiliteClass")
		]
		public String HiliteClass 
		{
			get{return rp.HiliteClass;}
			set{rp.HiliteClass = value;}
		}
        /// <summary>
        /// A string specifying the name of the CSS class used to format nodes when they are hovered over.
        /// </summary>
		[
		Browsable(false),
		Editor(typeof(ClassUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_HoverClass")
		]
		public String HoverClass 
		{
			get{return rp.HoverClass;}
			set{rp.HoverClass = value;}
		}
        /// <summary>
        /// A string specifying the name of the CSS class used to format the islands.
        /// </summary>
		[
		Browsable(false),
		Editor(typeof(ClassUIEditor), typeof(UITypeEditor)), 
		LocalizedCategoryAttribute("LC_CSS Classes"),
		EditorBrowsable(EditorBrowsableState.Never),
		LocalizedDescription("LD_UltraWebTree_P_DefaultIslandClass")
		]
		public String DefaultIslandClass 
		{
			get{return rp.DefaultIslandClass;}
			set{rp.DefaultIslandClass = value;}
		}

		/// <summary>
		/// A string specifying the location of the file containing the tree's nodes and styles.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_FileUrl"),
		Browsable(true), 
		LocalizedCategoryAttribute("LC_Data"),		
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string FileUrl 
		{
			get{return fileUrl;}
			set{
				// The value is stored already resolved against this control's location.
				fileUrl = this.ResolveClientUrl(value);
			}
		}

		/// <summary>
		/// A boolean representing whether or not data keys will be sent to the client or not.
		/// </summary>
		[		
		LocalizedDescription("LD_DataKeyOnClient"), 
		LocalizedCategoryAttribute("LC_Data"), 
		DefaultValue(false)
		]
		public bool DataKeyOnClient 
		{
			get {return rp.DataKeyOnClient;}
			set{ rp.DataKeyOnClient = value;}
		}

		/// <summary>
		/// An enumeration value that indicates which items of the file to render.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_FileFlags"),LocalizedCategoryAttribute("LC_Data"),
		DefaultValue(typeof(FileFlags), "StylesAndItems")]
		public FileFlags FileFlags
		{
			get{return fileFlags;}
			set{fileFlags = value;}

		}

		/// <summary>
		/// A string specifying the XSL file to transform the data file.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_XslFile"),
		LocalizedCategoryAttribute("LC_File URLs"),		
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)), 
		DefaultValue("")]
		public string XslFile 
		{
			get{return xslFile;}
			set{
				xslFile = this.ResolveClientUrl(value);
			}
		}

		/// <summary>
		/// A string specifiying the file name of the JavaScript file corporated with the control.
		/// </summary>
		[
		LocalizedCategoryAttribute("LC_JavaScript_Files"),
		LocalizedDescription("LD_UltraWebTree_P_JavaScriptFilename")
		]
		public String JavaScriptFilename 
		{
			get{return rp.TreeProps.JavaScriptFileName;}
			set{
				// These two paths are replaced by the embedded default script; any other value is
				// kept as given.
				if(value=="/ig_scripts2/ig_webtree2.js" || value=="/ig_common/WebNavigator3/ig_webtree.js")
					rp.TreeProps.JavaScriptFileName = UltraWebTree.JavaScriptFileNameDefault;
				else
					rp.TreeProps.JavaScriptFileName = value;
			}
		}

		/// <summary>
		/// A string specifiying the file name of the common JavaScript file corporated with the control.
		/// </summary>
		[
		LocalizedCategoryAttribute("LC_JavaScript_Files"),
		Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)), 
		LocalizedDescription("LD_UltraWebTree_P_JavaScriptFileNameCommon2")
		]
		public String JavaScriptFileNameCommon 
		{
			get{return rp.JavaScriptFileNameCommon;}
			set{rp.JavaScriptFileNameCommon = value;}
		}
		
		/// <summary>
		/// An enumeration representing which browser this tree should target.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebTree_P_BrowserTarget"),
		LocalizedCategoryAttribute("LC_Behavior"), 
		DefaultValue (typeof(BrowserTarget), "Auto")
		]
		public Infragistics.WebUI.UltraWebNavigator.BrowserTarget BrowserTarget
		{
			get{return rp.ProjectProps.BrowserTarget;}
			set{rp.ProjectProps.BrowserTarget = value;}
		}

		/// <summary>
		/// The number of pixels by which the node's child nodes are offset from the node's parent node.
		/// </summary>
		[
		LocalizedCategoryAttribute("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Indentation")
		]
		public int Indentation
		{
			get{return rp.Indentation;}
			set{rp.Indentation = value;}
		}

		#region Obsoleted property
		/// <summary>
		/// This method allows you to use and select the base style preset and whether the properties and aprearance should then be reseted
		/// </summary>
		/// <param name="preset">Can be either ClassicTree or MSDNTree.</param>
		/// <param name="resetStyles">True, if styles should be cleared. Otherwise false.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Deprecated in NetAdvantage 2004 Volume 3: Use the LoadPreset method instead to access the XML preset.")]
		public void SetStylePresets(WebTreeStylePresets preset, bool resetStyles)
		{
			// Styles are reset before the preset is applied, so the preset starts from defaults.
			if(resetStyles)
			{
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.ResetTreeStyles( rp);
			}
			rp.webTree = this;

			if(preset == WebTreeStylePresets.Standard)
			{
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoStandardTree(rp);
			} 

			if(preset == WebTreeStylePresets.ClassicTree)
			{
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoClassicTree(rp);
			} 

			if(preset == WebTreeStylePresets.MSDNTree)
			{
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoMSDNTree(rp);
			} 
		}

		#endregion // Obsoleted property

		#region Public Methods
		/// <summary>
		/// This method initializes the default styles of the tree.
		/// </summary>
		public void InitializeDefaultStyles()
		{
			this.rp.InitializeDefaultTreeStyles();

		}

		/// <summary>
		/// Utility function to clear all of the nodes in the tree.
		/// </summary>
		public void ClearAll()
		{
			rp.Nodes.Clear();
		}
		/// <summary>
		/// Resets the tree's nodes, levels, and styles.
		/// </summary>
		public void Reset()
		{
			this.rp.Style.Reset();
			this.Nodes.Clear();
			this.Styles.Clear();
			this.Levels.Clear();

		}
		/// <summary>
		/// Utility function to expand all the nodes in the hierarchy.
		/// </summary>
		public void ExpandAll()
		{
			this.expandChildren(this.Nodes);
		}
		/// <summary>
		/// Recursion goes one call per level, so stack depth follows tree depth.
		/// </summary>
		private void expandChildren(Nodes nodes)
		{
			int max = nodes.Count;

			for(int index=0;index<max;index++)
			{
				Node node = nodes[index];
				node.Expanded = true;
				if(node.FirstNode !=null)
				{
					this.expandChildren(node.Nodes);

				}
			}

		}

		/// <summary>
		/// Utility function to collapse all the nodes in the hierarchy.
		/// </summary>
		public void CollapseAll()
		{
			this.collapseChildren(this.Nodes);
		}
		private void collapseChildren(Nodes nodes)
		{
			int max = nodes.Count;

			for(int index=0;index<max;index++)
			{
				Node node = nodes[index];
				node.Expanded = false;
				if(node.FirstNode !=null)
				{
					this.collapseChildren(node.Nodes);

				}
			}

		}

		/// <summary>
		/// Utility function to find a Node with a particular text value. If no
		/// text value found, returns null.
		/// </summary>
		/// <param name="text">text piece to find.</param>
		/// <param name="caseSensitive">whether to use case-sensitive searching.</param>
		/// <returns>The node found or null if none.</returns>
		public Node Find(string text, bool caseSensitive) 
		{

			return this.Nodes.Search(text,null,null,caseSensitive);
		}


		/// <summary>
		/// Utility function to find a Node with a particular Tag value. If no
		/// tag value found, returns null.
		/// </summary>
		/// <param name="dataTag">data tag to find.</param>
		/// <returns>The node found or null if none.</returns>
		public Node Find(object dataTag)
		{

			return this.Nodes.Search(null,dataTag,null,false);
		}
			

		/// <summary>
		/// Utility function to find the next Node with a particular text value from 
		/// a specific startAfterNode. Searches recursively from that startAfterNode
		/// to find the text.
		/// If no text value found, returns null.
		/// </summary>
		/// <param name="startAfterNode">The startAfterNode where the search will start at.</param>
		/// <param name="text">text piece to find.</param>
		/// <param name="caseSensitive">whether to use case-sensitive searching.</param>
		/// <returns>The node found or null if none.</returns>
		public Node FindNext(Node startAfterNode, string text, bool caseSensitive) 
		{

			return this.Nodes.Search(text,null,startAfterNode,caseSensitive);

		}

		/// <summary>
		/// Utility function to find the next Node with a particular Tag value after a certain node.
		/// Searches recursively from that startAfterNode.
		/// If no tag value found, returns null.
		/// </summary>
		/// <param name="startAfterNode">The startAfterNode where the search will start at.</param>
		/// <param name="dataTag">data tag to find.</param>
		/// <returns>The node found or null if none.</returns>
		public Node FindNext(Node startAfterNode, object dataTag)
		{

			return this.Nodes.Search(null,dataTag,startAfterNode,false);
		}

		/// <summary>
		/// Utility function to get an IEnumerator for all the nodes in the tree.
		/// </summary>
		/// <returns>An IEnumerator to enumerate the nodes</returns>
		public IEnumerator GetEnumerator()
		{
			return new NodeEnumerator(this);
		}


		/// <summary>
		/// Utility function to find a Node with a particular target URL.
		/// </summary>
		/// <param name="Url">The target URL to find.</param>
		/// <param name="CaseSensitive">whether to use case-sensitive searching.</param>
		/// <returns>The node found or null if none.</returns>
		public Node FindByTargetURL(string Url, bool CaseSensitive) 
		{
			return this.Nodes.SearchByTargetURL(Url,null,CaseSensitive);

		}

		#endregion // Public Methods


		#region Rendering Methods

		private NavRendererBase getRenderer()
		{
			// At design time the DHTML renderer is always used, whatever the browser settings.
			if (this.Site != null && this.Site.DesignMode)
			{
				renderer = new RenderDhtmlTree(rp);
				return renderer;
			}

		
			string browser = this.Page.Request.Browser.Browser;
			String versionString = this.Page.Request.Browser.Version;
			// Only the major version counts: "6.0" gives 6 and "4.01" gives 4. An unparsable
			// version leaves 0, which selects down-level output.
			String [] verTextAry = versionString.Split(new Char[]{'.'});
			
			// handle Specific target since Auto didn't work out.
		
			if ( this.BrowserTarget == BrowserTarget.DownLevel)
			{
				// force Nav4 outputs due to Netscape limitations in event firing and image reliability
				rp.Browser= "Nav4";
				// DownLevel chooses between the hierarchical and classic down-level renderers by
				// WebTreeTarget.
				if(this.WebTreeTarget == WebTreeTarget.HierarchicalTree)
				{
					renderer = new RenderDownLevelTree(rp);
  
				}
				else
				{
					renderer = new RenderDownLevelClassicTree(rp);

  
				}
			}
			else if ( this.BrowserTarget == BrowserTarget.UpLevel)
			{
				// UpLevel always renders DHTML; only Netscape is also marked Nav6.
				renderer = new RenderDhtmlTree(rp);
				if ( browser == "Netscape")
					rp.Browser = "Nav6";
			}
			else
			{
                int majorVer = 0;
				try
				{
					if (verTextAry.Length > 0)
						majorVer = Convert.ToInt32 (verTextAry[0]);					
				}
				catch (InvalidCastException){}
				catch (FormatException){}

				if(browser == "IE")
				{
					// IE above version 4 gets DHTML; version 4 and below get down-level output.
					if (majorVer > 4)
					{
						renderer = new RenderDhtmlTree(rp);
					}
					else
					{
						// force Nav4 outputs due to Netscape limitations in event firing and image reliability
						if(this.WebTreeTarget == WebTreeTarget.HierarchicalTree)
						{
							renderer = new RenderDownLevelTree(rp);
 
						}
						else if(this.WebTreeTarget == WebTreeTarget.ClassicTree)
						{
							renderer = new RenderDownLevelClassicTree(rp);

 
						}

						rp.Browser = "Nav4";
					}
				}
				else if(browser == "Netscape")
				{
					if (majorVer > 4)
					{
						rp.Browser= "Nav6";
						renderer = new RenderDhtmlTree(rp);
					}
					else
					{
						rp.Browser= "Nav4";
						 
						if(this.WebTreeTarget == WebTreeTarget.HierarchicalTree)
						{
							renderer = new RenderDownLevelTree(rp);


 
						}
						else if(this.WebTreeTarget == WebTreeTarget.ClassicTree)
						{
							renderer = new RenderDownLevelClassicTree(rp);


 
						}
						rp.Browser = "Nav4";
					}
				}
				else
				{
					// Browsers other than IE and Netscape get down-level output regardless of
					// version.
					if(this.WebTreeTarget == WebTreeTarget.HierarchicalTree)
					{
						renderer = new RenderDownLevelTree(rp);
 
					}
					else if(this.WebTreeTarget == WebTreeTarget.ClassicTree)
					{
						renderer = new RenderDownLevelClassicTree(rp);


 
					}
  
				}

			}
			return renderer;
		}

		/// <summary>
		/// Deprecated. Should not be used.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event arguments.</param>
		[ Obsolete("Deprecated. Should not be used.")]
		public void PreRenderTree(object sender, EventArgs e)
		{
			this.OnPreRender(e);
		}		
		
		#region OnPreRender

		/// <summary>
		/// Prepares the tree and registers its client scripts before rendering.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			if( Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(this) )
				this.insideOfCallBack = true;

			// The unique id is copied and cleaned before any rendering or script key below depends
			// on it.
			rp.UniqueID =this.UniqueID;
			rp.CleanName();
			this.rp.webTree = this;

            rp.owner = this;

			string browser = this.Page.Request.Browser.Browser;
			String versionString = this.Page.Request.Browser.Version;
			String [] verTextAry = versionString.Split(new Char[]{'.'});
			int majorVer = 0, minorVer=0;
			try
			{
				if (verTextAry.Length > 0)
					majorVer = Convert.ToInt32 (verTextAry[0]);					
				if (verTextAry.Length > 1)
					minorVer = Convert.ToInt32 (verTextAry[1]);					
			}
			catch (InvalidCastException){}
			catch (FormatException){}
			
			// IE 5.1 is forced to the hierarchical layout. This must come before the renderer is
			// created, because getRenderer reads WebTreeTarget.
			if ( browser == "IE" && majorVer == 5 && minorVer == 1)
			{
				this.WebTreeTarget = Infragistics.WebUI.UltraWebNavigator.WebTreeTarget.HierarchicalTree;
			}
			
			// The renderer is built once and reused; Render replaces it only at design time.
			if(renderer == null)
			{
				renderer = getRenderer();
			}


			// Below should ignore the individual auto postback settings if auto post back is true
			if(this.AutoPostBack)
			{
				this.rp.FireNodeDroppedEvent = true;
				rp.FireNodeChangedEvent = true;
				rp.FireNodeClickedEvent = true;
				rp.FireNodeExpandedEvent = true;
				rp.FireNodeCollapsedEvent = true;
				rp.FireNodeSelectionChangedEvent = true;
				rp.FireNodeCheckedEvent = true;  
				rp.FireDemandLoadEvent = true;
			}
			else
			{
				// Without AutoPostBack, an event posts back only if a handler is attached.
				// Dropped, changed, expanded, collapsed and checked also need their
				// AutoPostBackFlags entry; clicked, selection change and demand load need only the
				// handler.
				if(this.nodeDroppedHandler!=null && this.AutoPostBackFlags.NodeDropped)
					this.rp.FireNodeDroppedEvent = true;
				else
					this.rp.FireNodeDroppedEvent = false;

				if(this.nodeChangedHandler!=null && this.AutoPostBackFlags.NodeChanged)
					this.rp.FireNodeChangedEvent = true;
				else
					this.rp.FireNodeChangedEvent = false;

				if(this.nodeClickedHandler!=null)
					this.rp.FireNodeClickedEvent = true;
				else
					this.rp.FireNodeClickedEvent = false;

				if(this.nodeExpandedHandler!=null && this.AutoPostBackFlags.NodeExpanded)
					this.rp.FireNodeExpandedEvent = true;
				else
					this.rp.FireNodeExpandedEvent = false;

				if(this.nodeCollapsedHandler!=null && AutoPostBackFlags.NodeCollapsed)
					this.rp.FireNodeCollapsedEvent = true;
				else
					this.rp.FireNodeCollapsedEvent = false;

				if(this.nodeSelectionChangeHandler!=null)
					this.rp.FireNodeSelectionChangedEvent = true;
				else
					this.rp.FireNodeSelectionChangedEvent = false;

				if(this.nodeCheckedHandler!=null && AutoPostBackFlags.NodeChecked)
					this.rp.FireNodeCheckedEvent = true;
				else
					this.rp.FireNodeCheckedEvent = false;

				if(this.demandLoadHandler!=null)
					this.rp.FireDemandLoadEvent = true;
				else
					this.rp.FireDemandLoadEvent = false;
			}



			// Hook Callback code into rendering process
            if( this.Page != null )
            {
                // These registrations make ASP.NET call LoadPostData and RaisePostBackEvent for
                // this control on every postback, not only when it is the named target or has a
                // posted field.
                this.Page.RegisterRequiresRaiseEvent(this);
				this.Page.RegisterRequiresPostBack(this);
            }
		
			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(this.Page, rp.JavaScriptFileNameCommon);
			
			// Walks up from a derived type to UltraWebTree so the script include resolves against
			// that type; if none matches, type ends up null.
			Type type = this.GetType();
			while (type != null)
			{
				if (type.Name == "UltraWebTree")
					break;
				else
					type = type.BaseType;
			}

			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude(string.Empty, JavaScriptFileNameDefault, this.JavaScriptFilename, "ig_webtree.js", this, "IGWebTreeScript", type );

			string eventReference = this.Page.ClientScript.GetPostBackEventReference(this,  ""/*eventArgument*/);

			String renderScript = renderer.RenderGeneralJavaScript();
			// One key per type, so the general script is emitted once even with several trees on
			// the page.
			this.Page.ClientScript.RegisterClientScriptBlock (typeof(UltraWebTree), "IGServerTreeJS", renderScript);
			
			if(this.Expandable == true)
			{
				// Every ancestor of the selected node is opened so the node is visible. This runs
				// before the style and node scripts are produced.
				Node workNode = this.SelectedNode;
				if(workNode != null)
				{
					workNode = (Node)workNode.Owner;
					while(workNode != null)
					{
						workNode.Expanded = true;
						workNode = (Node)workNode.Owner;					
					}
				}
			}

			string styleClasses = renderer.RenderStyleClasses();
			// Keyed by rp.Name so each tree on the page registers its own styles and script.
			this.Page.ClientScript.RegisterClientScriptBlock (typeof(UltraWebTree), "IGSTree_" + rp.Name, styleClasses);
			
			string javaScript = renderer.RenderSpecificJavaScript();
			this.Page.ClientScript.RegisterClientScriptBlock (typeof(UltraWebTree), this.rp.Name + "JavaScript",javaScript );

		}

		#endregion OnPreRender

		/// <summary>
		/// ASP.NET Render method.
		/// </summary>
		/// <param name="output">The HTML-text writer.</param>
		protected override void Render (HtmlTextWriter output)
		{
			this.rp.Client = new Infragistics.Shared.ClientMachine(this);
			if (this.Site != null && this.Site.DesignMode == true)
				this.rp.DesignMode = true;
			this.rp.owner = this;
			// The unique id is filled in here when OnPreRender has not run, as in the designer.
			if (this.rp.UniqueID == null || this.rp.UniqueID.Length == 0)
			{
				this.rp.UniqueID = this.UniqueID;
				this.rp.CleanName();
			}
			// At design time, node references are rebuilt and a fresh renderer is created on every
			// render.
			if (this.rp.DesignMode)
			{
				this.rp.Nodes.setReferences(null);
				this.rp.Nodes.setControl(this);
			}
			if (renderer == null || this.rp.DesignMode)
			{
				renderer = getRenderer();
			}
			this.rp.Style.Cursor = this.Cursor;
			this.rp.Enabled = this.Enabled;
			this.rp.Visible = this.Visible;
			this.rp.enableViewState = this.EnableViewState;
			// CSS LEFT, TOP and POSITION set on the tag are handed to the renderer.
			this.rp.Left = this.Attributes.CssStyle["LEFT"]; 
			this.rp.Top = this.Attributes.CssStyle["TOP"]; 
			this.rp.Position = this.Attributes.CssStyle["POSITION"]; 
			renderer.Render(output);
		}
		#endregion // Rendering Methods

		#region View State
		/// <summary>
		/// Starts tracking view state changes of the tree and its bindings.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)this.rp).TrackViewState();
			((IStateManager)this.DataBindings).TrackViewState();
		}

		/// <summary>
		/// Saves the view state of the tree and its bindings.
		/// </summary>
		/// <returns>The saved state or null.</returns>
		protected override object SaveViewState()
		{
			// This runs only on the first request. InitialExpandDepth 2 gives expandDepth 1, so
			// nodes with Level 0 or 1 are expanded.
			if(InitialExpandDepth >= 1 && !this.Page.IsPostBack)
			{
				int expandDepth = this.InitialExpandDepth - 1;
				foreach (Node nd in this)
				{
					if (nd.Level <= expandDepth)
					{
						nd.Expand(false);
					}
				}
			}

			if(SelectedNode != null)
			{
				// Written to ViewState before base.SaveViewState so the id becomes part of the
				// base state.
				this.ViewState["SelectedNode"] = SelectedNode.GetIdString();
			}
			else
			{
				this.ViewState["SelectedNode"] = null;
			}

			object baseState = base.SaveViewState();
			object rpState = ((IStateManager)rp).SaveViewState();
			object bindingsState = ((IStateManager)DataBindings).SaveViewState();


			if(baseState != null || rpState != null || bindingsState != null)
			{
				// The layout is [base, rp, bindings]; LoadViewState depends on this length and
				// order.
				object [] state = new object[3];
				
				state[0 ]= baseState;
				state[1] = rpState;
				state[2] = bindingsState;
				return state;
			}
			// Null when none of the three parts has anything to save.
			return null;
 
		}

		/// <summary>
		/// Restores the view state of the tree and its bindings.
		/// </summary>
		/// <param name="savedState">The previously saved state.</param>
		protected override void LoadViewState(object savedState)
		{
			object baseState = null;
			object [] state = null;

			if(savedState != null)
			{
				state = (object []) savedState; 
				
				// Any other length means the state was not produced by SaveViewState.
				if(state.Length!=3)
				{
					throw new ArgumentException(SR.GetString("InvalidViewState"));
				}
				
				baseState = state[0];
			}
			// Base state is restored first because the selected node id is read from ViewState
			// below.
			base.LoadViewState(baseState);
			if(state != null && state[1] != null)
			{
				((IStateManager)rp).LoadViewState(state[1]);
			}
			if(state != null && state[2] != null)
			{
				((IStateManager)DataBindings).LoadViewState(state[2]);
			}
			// Restored nodes are re-linked to this control before any id lookup.
			this.rp.Nodes.setControl(this);

			this.dataBinding.rp = rp;

			//	Sync SelectedNode
			Object ob = ViewState["SelectedNode"];
			if (ob != null)
			{
				string selectedNodeId = (string) ob;
				if (selectedNodeId != null && selectedNodeId.Length > 0)
				{
					// Resolved after the nodes are restored; an id that no longer matches a node
					// leaves SelectedNode null.
					this.SelectedNode = this.GetNodeFromId(selectedNodeId);
				}
			}
		}


		#endregion View State

		#region DataBinding Properties and Methods
		/// <summary>
		/// Gets or sets the data source of the tree.
		/// </summary>
		[
		Browsable(false), 
		LocalizedCategoryAttribute("LC_Data"),		
		LocalizedDescription("LD_UltraWebTree_P_DataSource"), 
		DefaultValue(null)
		]
		public override object DataSource
		{
			get
			{
				return base.DataSource;
			}

			set
			{
				// Hierarchical sources and data source controls go to the base class, and the
				// private field is cleared. Anything else, such as a DataSet or DataView, is kept
				// privately for PerformDataBinding while base.DataSource is left as it was.
				if (value == null || value is IHierarchicalDataSource || value is IDataSource || value is IHierarchicalEnumerable)
				{
					dataSource = null;
					
					base.DataSource = value;
				}
				else
				{
					dataSource = value;
				}
			}
		}

		/// <summary>
		/// Reads an XML file and builds the tree data and styles from it.
		/// </summary>
		/// <param name="filename">The XML file to read.</param>
		/// <param name="bReadData">Flag to load XML data or not.</param>
		/// <param name="bReadStyles">Flag to load style data or not.</param>
		public void ReadXmlFile(string filename, bool bReadData, bool bReadStyles)
		{
			String tmpPath = "";

			//	Get Document root
			String subPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			// filename is resolved against the application's physical directory; per Path.Combine,
			// a rooted filename replaces that directory.
			tmpPath = System.IO.Path.Combine(subPath, filename);

			try
			{
				// Create an XmlTextReader for the file
				XmlTextReader xmlReader = new XmlTextReader(tmpPath);
				try
				{
					this.ReadXmlText(xmlReader, bReadData, bReadStyles);
				}
				finally
				{
					xmlReader.Close();
				}

			}
			catch (System.Exception ex)
			{
				if (this.Page.Site == null || this.Page.Site.DesignMode == false)
				{ 
					// Outside design time the error is rethrown as a plain Exception carrying only
					// the message, so callers cannot catch it as XmlException or IOException. At
					// design time it is swallowed.
					throw new System.Exception(ex.Message);
				}
			}
		}

		
		/// <summary>
		/// Reads an XML string and builds the tree data and styles from it.
		/// </summary>
		/// <param name="xmlString">The XML string to read.</param>
		/// <param name="bReadData">Flag to load XML data or not.</param>
		/// <param name="bReadStyles">Flag to load style data or not.</param>
		public void ReadXmlString(string xmlString, bool bReadData, bool bReadStyles)
		{
			XmlDocument xmlDoc = new XmlDocument ();

			xmlDoc.LoadXml (xmlString);

			this.ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
		}

		/// <summary>
		/// Reads a stream of XML text and builds the tree data and styles from it.
		/// </summary>
		/// <param name="xmlReader">The XML stream to read.</param>
		/// <param name="bReadData">Flag to load XML data or not.</param>
		/// <param name="bReadStyles">Flag to load style data or not.</param>
		public int ReadXmlText(XmlTextReader xmlReader, bool bReadData, bool bReadStyles)
		{
			XmlDocument xmlDoc = new XmlDocument();

			xmlDoc.Load(xmlReader);
			return ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
		}


		/// <summary>
		/// Reads an XML document and builds the tree data and styles from it.
		/// </summary>
		/// <param name="xmlDoc">The XML document to read.</param>
		/// <param name="bReadData">Flag to load XML data or not.</param>
		/// <param name="bReadStyles">Flag to load style data or not.</param>
		public int ReadXmlDoc(XmlDocument xmlDoc, bool bReadData, bool bReadStyles)
		{
			XmlRead xmlRd = new XmlRead ();
		
			return xmlRd.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, this.rp.projectProps, this.rp);
		}


		/// <summary>
		/// This method will clear the tree and take an xmlDataFile (e.g. employee.xml) 
		/// and an xslFile (e.g. employee.xsl), and do the XSL transform on 
		/// the xmlDataFile on the server. 
		/// Once this call has completed, the tree will be populated with 
		/// the resulting styles* and items.
		/// 
		/// * the ClearAll call will not clear out the styles
		/// </summary>
		/// <param name="dataUrl">The XML data file.</param>
		/// <param name="xslFile">The XSL file used for the transform.</param>
		public void TransformXmlFileIn(string dataUrl, string xslFile)
		{
			// Only nodes are cleared; styles stay.
			this.Nodes.Clear();
			string subPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			XmlRead xmlRd = new XmlRead ();
			
			// Both paths are relative to the application's physical directory.
			xmlRd.TransformXmlDocIn(System.IO.Path.Combine(subPath, xslFile), System.IO.Path.Combine(subPath, dataUrl), this.rp.projectProps, this.rp);
		}




		/// <summary>
		/// Writes XML data and style properties from tree to an XML file.
		/// </summary>
		/// <param name="fileName">The filename you want to write.</param>
		/// <param name="bWriteData">Flag to write XML data or not.</param>
		/// <param name="bWriteStyles">Flag to write style data or not.</param>
		public void WriteXmlFile(string fileName, bool bWriteData, bool bWriteStyles)
		{
			string subPath = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			// Writes UTF-8 and replaces any existing file at that path.
			XmlTextWriter xmlWriter = new XmlTextWriter(System.IO.Path.Combine(subPath, fileName), System.Text.Encoding.UTF8);

			try
			{
				WriteXmlText(xmlWriter, bWriteData, bWriteStyles);
			}
			finally
			{
				xmlWriter.Close();
			}


		}


		/// <summary>
		/// Returns data and/or styles as an XML string.
		/// </summary>
		/// <param name="bWriteData">Flag to write XML data or not.</param>
		/// <param name="bWriteStyles">Flag to write style data or not.</param>
		public string WriteXmlString(bool bWriteData, bool bWriteStyles)
		{
			XmlDocument xmlDoc = new XmlDocument();

			WriteXmlDoc(xmlDoc, bWriteData, bWriteStyles);
			

			return xmlDoc.OuterXml;
		}


		/// <summary>
		/// Writes the items and/or styles to an XML stream.
		/// </summary>
		/// <param name="xmlWriter">The XmlTextWriter to write</param>
		/// <param name="bWriteData">Flag to write XML data or not.</param>
		/// <param name="bWriteStyles">Flag to write style data or not.</param>
		public void WriteXmlText(XmlTextWriter xmlWriter, bool bWriteData, bool bWriteStyles)
		{
			XmlDocument xmlDoc = new XmlDocument();

			WriteXmlDoc(xmlDoc, bWriteData, bWriteStyles);

			xmlDoc.WriteTo(xmlWriter);
		}


		/// <summary>
		/// Writes the tree data and/or styles to an XML document.
		/// </summary>
		/// <param name="xmlDoc">The XML document to write.</param>
		/// <param name="bWriteData">Flag to write XML data or not.</param>
		/// <param name="bWriteStyles">Flag to write style data or not.</param>
		public void WriteXmlDoc(XmlDocument xmlDoc, bool bWriteData, bool bWriteStyles)
		{
			// rp.Name is derived from UniqueID with ':' and '$' removed, so "ctl00$Main$Tree1"
			// becomes "ctl00MainTree1". With no Page it becomes "Unknown".
			if ((this.rp.Name == null) || (this.rp.Name.Length == 0))
			{
				if (this.Page != null)
				{
					this.rp.Name = this.UniqueID.Replace(":","");
					this.rp.Name = this.rp.Name.Replace("$","");
				}
				else
					this.rp.Name = "Unknown";
			}

			XmlWrite xmlWrt = new XmlWrite ();

			xmlWrt.WriteXmlDoc(bWriteData, bWriteStyles, xmlDoc, this.rp.projectProps, this.rp);
		}
		#endregion // DataBinding Properties and Methods

		#region Delegates

		/// <summary>
		/// Invoked to perform manual loading on demand.
		/// </summary>
		public event DemandLoadEventHandler DemandLoad
		{
			add
			{
				// Handlers live in private fields so OnPreRender can check for listeners before
				// enabling the matching postback.
				demandLoadHandler = (DemandLoadEventHandler) Delegate.Combine(demandLoadHandler, value);
			}
			remove
			{
				demandLoadHandler = (DemandLoadEventHandler) Delegate.Remove(demandLoadHandler, value);
			}
		}
		/// <summary>
		/// Invoked when a node is clicked on and then released.
		/// </summary>
		public event NodeClickedEventHandler NodeClicked
		{
			add
			{
				nodeClickedHandler = (NodeClickedEventHandler) Delegate.Combine(nodeClickedHandler, value);
			}
			remove
			{
				nodeClickedHandler = (NodeClickedEventHandler) Delegate.Remove(nodeClickedHandler, value);
			}
		}
		
		/// <summary>
		/// Invoked when a node is is expanded via clicking.
		/// </summary>
		public event NodeExpandedEventHandler NodeExpanded
		{
			add
			{
				nodeExpandedHandler = (NodeExpandedEventHandler) Delegate.Combine(nodeExpandedHandler, value);
			}
			remove
			{
				nodeExpandedHandler = (NodeExpandedEventHandler) Delegate.Remove(nodeExpandedHandler, value);
			}
		}
		/// <summary>
		/// Invoked when a node is is collapsed via clicking.
		/// </summary>
		public event NodeCollapsedEventHandler NodeCollapsed
		{
			add
			{
				nodeCollapsedHandler = (NodeCollapsedEventHandler) Delegate.Combine(nodeCollapsedHandler, value);
			}
			remove
			{
				nodeCollapsedHandler = (NodeCollapsedEventHandler) Delegate.Remove(nodeCollapsedHandler, value);
			}
		}
		/// <summary>
		/// Invoked when a node's text is changed.
		/// </summary>
		public event NodeChangedEventHandler NodeChanged
		{
			add
			{
				nodeChangedHandler = (NodeChangedEventHandler) Delegate.Combine(nodeChangedHandler, value);
			}
			remove
			{
				nodeChangedHandler = (NodeChangedEventHandler) Delegate.Remove(nodeChangedHandler, value);
			}
		}

		/// <summary>
		/// Invoked when a node is bound to a databind data source.
		/// </summary>
		public event NodeBoundEventHandler NodeBound
		{
			add
			{
				nodeBoundHandler = (NodeBoundEventHandler) Delegate.Combine(nodeBoundHandler, value);
			}
			remove
			{
				nodeBoundHandler = (NodeBoundEventHandler) Delegate.Remove(nodeBoundHandler, value);
			}
		}

		/// <summary>
		/// Invoked when a node becomes the selected node.
		/// </summary>
		public event NodeSelectionChangeEventHandler NodeSelectionChanged
		{
			add
			{
				nodeSelectionChangeHandler = (NodeSelectionChangeEventHandler) Delegate.Combine(nodeSelectionChangeHandler, value);
			}
			remove
			{
				nodeSelectionChangeHandler = (NodeSelectionChangeEventHandler) Delegate.Remove(nodeSelectionChangeHandler, value);
			}
		}

		/// <summary>
		/// Invoked when a node is dragged to another node.
		/// </summary>
		public event NodeDroppedEventHandler NodeDropped
		{
			add
			{
				nodeDroppedHandler = (NodeDroppedEventHandler) Delegate.Combine(nodeDroppedHandler, value);
			}
			remove
			{
				nodeDroppedHandler = (NodeDroppedEventHandler) Delegate.Remove(nodeDroppedHandler, value);
			}
		}
		
		/// <summary>
		/// Invoked when a node is added to the tree.
		/// </summary>
		public event NodeAddedEventHandler NodeAdded
		{
			add
			{
				nodeAddedHandler = (NodeAddedEventHandler) Delegate.Combine(nodeAddedHandler, value);
			}
			remove
			{
				nodeAddedHandler = (NodeAddedEventHandler) Delegate.Remove(nodeAddedHandler, value);
			}
		}
		
		/// <summary>
		/// Invoked when a node is removed from the tree.
		/// </summary>
		public event NodeRemovedEventHandler NodeRemoved
		{
			add
			{
				nodeRemovedHandler = (NodeRemovedEventHandler) Delegate.Combine(nodeRemovedHandler, value);
			}
			remove
			{
				nodeRemovedHandler = (NodeRemovedEventHandler) Delegate.Remove(nodeRemovedHandler, value);
			}
		}
		
		/// <summary>
		/// Invoked when a node is checked or unchecked.
		/// </summary>
		public event NodeCheckedEventHandler NodeChecked
		{
			add
			{
				nodeCheckedHandler = (NodeCheckedEventHandler) Delegate.Combine(nodeCheckedHandler, value);
			}
			remove
			{
				nodeCheckedHandler = (NodeCheckedEventHandler) Delegate.Remove(nodeCheckedHandler, value);
			}
		}
		#endregion // Delegates

		#region Public Methods


		/// <summary>
		/// Utility function to find a Node object based on the nodes id..
		/// </summary>
		/// <param name="address">The nodeid in format parent1_parent2_parent3...</param>
		/// <returns>The Node or null if none.</returns>
		public Node GetNodeFromId(string address)
		{
			// Ids are underscore-separated, one-based positions after a leading token that is
			// skipped. "A_2_1" resolves to the first child of the second root node. An id with no
			// underscore, including an empty one, resolves to null, which callers treat as the
			// root collection. A token that is not numeric or does not fit Int16 throws from
			// Convert.ToInt16.
			string [] nodeTokens = address.Split(new char[]{'_'});

			int max = nodeTokens.Length;
			Nodes currentNodes = this.Nodes;
			Node node = null;

			for(int i=1; i<max;i++)
			{
				// Tokens are one-based, so a token of "0" gives -1 and returns null.
				int index = Convert.ToInt16(nodeTokens[i]) - 1;
                if (index < 0 || index > currentNodes.Count)
                    return null;

				node = currentNodes[index];
				if(node == null)
				{
					return null;
				}
				else
				{
					currentNodes = node.Nodes;
				}	
			}

			return node;
		}

		/// <summary>
		/// utility function to scroll the node into view when the tree renders. Since
		/// the scrolling is done via JavaScript, only 4.0+ browsers will actually
		/// scroll.
		/// </summary>
		/// <param name="node">The node to scroll into view.</param>
		public void ScrollNodeIntoView(Node node)
		{
			this.rp.scrollNode = node;
		}

		#endregion // Public Methods

		#region Protected Methods (Event Firers)

		/// <summary>
		/// Method to raise the  OnDemandLoad event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node.</param>
		public virtual void OnDemandLoad(Node node)
		{
            if (demandLoadHandler != null)
                demandLoadHandler(this, new WebTreeNodeEventArgs(node));
		}


		/// <summary>
		/// Method to raise the NodeClicked event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node clicked.</param>
		public virtual void OnNodeClicked(Node node)
		{
			if (nodeClickedHandler != null)
				nodeClickedHandler (this, new WebTreeNodeEventArgs(node));
		}

		/// <summary>
		/// Method to raise the NodeExpanded event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node expanded.</param>
		public virtual void OnNodeExpand(Node node)
		{
			if (nodeExpandedHandler != null)
                nodeExpandedHandler(this, new WebTreeNodeEventArgs(node));
		}

		/// <summary>
		/// Method to raise the  OnNodeCollapse event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node collapsed.</param>
		public virtual void OnNodeCollapse(Node node)
		{
			if (nodeCollapsedHandler != null)
                nodeCollapsedHandler(this, new WebTreeNodeEventArgs(node));
		}

		/// <summary>
		/// Method to raise the  OnNodeTextChanged event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node having the text changed.</param>
		/// <param name="oldText">The old text.</param>
		public virtual void OnNodeChanged(Node node, string oldText)
		{
			if (nodeChangedHandler != null)
				nodeChangedHandler (this, new WebTreeNodeEventArgs(node, oldText));
		}

		/// <summary>
		/// Method to raise the  OnNodeChecked event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node which was checked.</param>
		/// <param name="oldChecked">The old checked value.</param>
		public virtual void OnNodeChecked(Node node, bool oldChecked)
		{
			if (nodeCheckedHandler != null)
				nodeCheckedHandler (this, new WebTreeNodeCheckedEventArgs(node, oldChecked));
		}

		/// <summary>
		/// Method to raise the  OnNodeBound event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node which was bound.</param>
		public virtual void OnNodeBound(Node node)
		{
			if (nodeBoundHandler != null)
				nodeBoundHandler (this, new WebTreeNodeEventArgs(node, null));
		}

		/// <summary>
		/// Method to raise the  OnNodeSelectionChanged event. For internally invoked 
		/// events see for the event.
		/// </summary>
		/// <param name="node">The newly selected node.</param>
		public virtual void OnNodeSelectionChanged(Node node)
		{
			if (nodeSelectionChangeHandler != null)
				nodeSelectionChangeHandler (this, new WebTreeNodeEventArgs(node, null));
		}

		/// <summary>
		/// Method to raise the  OnNodeDropped event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node dropped on.</param>
		/// <param name="sourceName">The DataSourceName from where it was dragged.</param>
		/// <param name="nodeData">Data packet of serialized node info that was dragged.</param>
		public virtual void OnNodeDropped(Node node, string sourceName, string nodeData)
		{
			if (nodeDroppedHandler != null)
				nodeDroppedHandler (this, new WebTreeNodeDroppedEventArgs(node, sourceName, nodeData));
		}

		/// <summary>
		/// Method to raise the  OnNodeAdded event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node added in the tree.</param>
		public virtual void OnNodeAdded(Node node)
		{
			if (nodeAddedHandler != null)
				nodeAddedHandler (this, new WebTreeNodeEventArgs(node, null));
		}

		/// <summary>
		/// Method to raise the OnNodeRemoved event. For internally invoked events see
		/// for the event.
		/// </summary>
		/// <param name="node">The node to be removed from the tree.</param>
		public virtual void OnNodeRemoved(Node node)
		{
			if (nodeRemovedHandler != null)
				nodeRemovedHandler (this, new WebTreeNodeEventArgs(node, null));
			
		}
		#endregion // Protected Methods (Event Firers)

		#region Postback Processing

		/// <summary>
		/// Method required by the ASP.NET framework. This method is invoked when
		/// the control is targeted by a postback. RaisePostBackEvent is invoked if the 
		/// tree is processing server-side events.
		/// </summary>
		/// <param name="eventArgument">The event argument provided externally.</param>
		public void RaisePostBackEvent(string eventArgument) 
		{
			if (eventArgument == null)
				return;

			// The argument has the form "nodeId:Action". "Dropped" carries two more parts: the
			// source name and the URL-encoded node data.
			string [] eventClasses = eventArgument.Split(new Char[]{':'});
			if (eventClasses == null)
				return;

			if (eventClasses.Length < 2) 
				return;

			Node node = this.GetNodeFromId(eventClasses[0]);

			if (node == null)
				return;

			// Text edits arrive through the posted client state in LoadPostData, so no action is
			// taken here.
			if (eventClasses[1] == "Edit") 
			   return;

			else if (eventClasses[1] == "Clicked")
			{
				this.SelectedNode = node;
				this.OnNodeClicked (node);
			}

			else if (eventClasses[1] == "Expand") 
			{
                // Everything is collapsed and then the ancestors are reopened, so only the branch
                // leading to this node stays open.
                if (SingleBranchExpand) {
                    CollapseAll();
                    Node parent = node.Parent;
                    while (parent != null) {
                        parent.Expanded = true;
                        parent = parent.Parent;
                    }
                }
				node.Expanded = true;
				this.OnNodeExpand (node);
			}

			else if (eventClasses[1] == "Collapse") 
			{
				// If the selected node sits below the node being collapsed, selection moves to the
				// collapsed node and NodeClicked is raised. The selection never ends up hidden
				// inside a closed branch.
				Node workNode = this.SelectedNode;
				if(workNode != null)
				{
					workNode = (Node)workNode.Owner;
					while(workNode != null)
					{
						if(workNode == node)
						{
							this.SelectedNode = node;
							this.OnNodeClicked (node);
						}
						workNode = (Node)workNode.Owner;					
					}
				}
				node.Expanded = false;
				this.OnNodeCollapse(node);
			}

			else if (eventClasses[1] == "Checked") 
			{
				bool oldchecked = node.Checked;
				node.Checked = true;
				this.OnNodeChecked (node, oldchecked);
			}
			else if (eventClasses[1] == "Unchecked") 
			{
				bool oldchecked = node.Checked;
				node.Checked = false;
				this.OnNodeChecked (node, oldchecked);
			}

			else if (eventClasses[1] == "DemandLoad") 
			{
                if (SingleBranchExpand && node != null) {
                    CollapseAll();
                    node.Expanded = true;
                    Node parent = node.Parent;
                    while (parent != null) {
                        parent.Expanded = true;
                        parent = parent.Parent;
                    }
                }

                // Only manual load on demand hands the node to DemandLoad handlers.
                if (rp.LoadOnDemand == LoadOnDemand.Manual)
					this.OnDemandLoad (node);
			}

			else if (eventClasses[1] == "Dropped") 
			{
				// This requires four colon-separated parts; with fewer, indexing throws
				// IndexOutOfRangeException.
				string sourceName = eventClasses[2];
				string nodeData = HttpUtility.UrlDecode(eventClasses[3]);
			
				this.OnNodeDropped (node, sourceName, nodeData);
			}
			
			return;
		}

		#region LoadPostData

		/// <summary>
		/// Loads the client state of the tree posted back to the server.
		/// </summary>
		/// <param name="postDataKey">The key of the posted data.</param>
		/// <param name="values">The posted values.</param>
		/// <returns>True if client state was processed.</returns>
		public bool LoadPostData(string postDataKey, NameValueCollection values)
		{
			// The client posts its state under the control's UniqueID as URL-encoded XML.
			this._value = values[this.UniqueID];


			// Returning false tells ASP.NET not to call RaisePostDataChangedEvent for this control
			// in this request.
			if (this._value == null || this._value.Length == 0)
				return false;

			// Load into an XMlDocument for processing in post data changed event

			XmlDocument doc = new XmlDocument();
			// With no resolver, the parser does not fetch external DTDs or entities named in the
			// posted XML.
			doc.XmlResolver = null;
			try
			{
				// The text is decoded with the server's default encoding. Any parse failure ends
				// processing with false.
				doc.LoadXml( HttpUtility.UrlDecode(this._value, System.Text.Encoding.Default).Trim() );
			}
			catch (Exception)
			{
				// Exception due to empty string being decoded and stuffed into the XmlDocument for processing
				return false;
			}
			if (!doc.HasChildNodes)
				return false;

			// Kept so deferred processing can apply the same document later.
			xmlPostDataNode = doc;

			// In the automatic load-on-demand modes, collapsed branches are emptied and expanded
			// ids are collected first. Top-level nodes named in expandList are then rebound.
			if (this.LoadOnDemand == LoadOnDemand.Automatic || this.LoadOnDemand == LoadOnDemand.AutomaticSmartCallbacks)
				ProcessLoadOnDemandData(xmlPostDataNode);

			if (this.LoadOnDemand == LoadOnDemand.Automatic || this.LoadOnDemand == LoadOnDemand.AutomaticSmartCallbacks)
			{
				for (int i = 0; i < this.Nodes.Count; i++)
				{
					string nodeId = Nodes[i].GetIdString();

					if (expandList != null)
					{
						foreach (string expandNodeId in expandList)
						{
							if (expandNodeId == nodeId)
							{
								BindTopLevelNodes(this.Nodes[i], null);
							}
						}
					}
				}
			}

			// With view state the node tree already exists, so the posted state is applied at
			// once. Without view state and with no nodes yet, it waits until PerformDataBinding
			// rebuilds the nodes, or until RaisePostDataChangedEvent runs under manual load on
			// demand.
			bDeferPostDataProcessing = false;
			if (this.EnableViewState)
			{
				ProcessPostData(xmlPostDataNode);
			}
			else
			{
				if (this.Nodes.Count > 0)
				{
					ProcessPostData(xmlPostDataNode);
				}
				else
				{
					bDeferPostDataProcessing = true;
				}
			}

			return true;
		}

		private void ProcessLoadOnDemandData(XmlNode doc)
		{
			XmlNode rootNode = doc.FirstChild;
			expandList = new ArrayList();

			// Only a root element named "WebTree" is processed; any other root leaves expandList
			// empty.
			if (!"WebTree".Equals(rootNode.Name)) return;

			ClientStateXmlParser.ProcessXmlData(this, rootNode, this, true, eventList);
			rootNode = rootNode.FirstChild;
			for (; rootNode != null; rootNode = rootNode.NextSibling)
			{
				if ("Nodes".Equals(rootNode.Name))
				{
					for (XmlNode nodeNode = rootNode.FirstChild; nodeNode != null; nodeNode = nodeNode.NextSibling)
					{
						foreach (XmlAttribute att in nodeNode.Attributes)
						{
							if (att.Name == "Expanded" && att.Value == "true")
							{
								// Cutting at the first underscore turns a name such as "A_1_2"
								// into "_1_2". GetNodeFromId accepts that form because it skips
								// the first token.
								String nodeId = nodeNode.Name;
								int underscore = nodeId.IndexOf("_");
								expandList.Add(nodeId.Substring(underscore));
							}
							else if (this.LoadOnDemand == LoadOnDemand.Automatic || this.LoadOnDemand == LoadOnDemand.AutomaticSmartCallbacks)
							{
								// In automatic mode, collapsing a node clears its children on the
								// server.
								if (att.Name == "Collapsed" && att.Value == "true")
								{
									String nodeId = nodeNode.Name;
									int underscore = nodeId.IndexOf("_");
									String nodeKey = nodeId.Substring(underscore);
									Node node = GetNodeFromId(nodeKey);
									if (node != null && node.HasNodes)
										node.Nodes.Clear();
								}
							}
						}
					}
				}
			}
		}

		private void ProcessPostData(XmlNode doc) 
		{ 
			XmlNode rootNode = doc.FirstChild;
	
			// The queue is rebuilt on every pass, so events from an earlier pass in the same
			// request are discarded.
			eventList = new ArrayList();

			if ("WebTree".Equals(rootNode.Name)) 
			{
				ClientStateXmlParser.ProcessXmlData(this, rootNode, this, true, eventList);
				rootNode = rootNode.FirstChild;
				Node theNode;
				for (; rootNode != null; rootNode = rootNode.NextSibling) 
				{
					if ("Nodes".Equals(rootNode.Name)) 
					{
						for (XmlNode nodeNode = rootNode.FirstChild; nodeNode != null; nodeNode = nodeNode.NextSibling) 
						{
							theNode = null;
							// A node added and then removed on the client before posting never
							// existed on the server, so it is skipped.
							if (nodeNode.Attributes["Add"] != null) 
							{
								if (nodeNode.Attributes["Remove"] != null)
								{
									continue;
								}

								theNode = new Node();
								int addIndex = Convert.ToInt32(nodeNode.Attributes["Add"].Value);
	
								// The parent id is the name minus its last segment. "A_2_3" has
								// parent "A_2", while "A_3" gives "A", which resolves to null and
								// sends the new node to the root collection.
								String nodeId = nodeNode.Name;
								int lastUnderscore = nodeId.LastIndexOf('_');
								nodeId = nodeId.Substring(0, lastUnderscore);
								Node parent = GetNodeFromId(nodeId);

								// -1 appends to the parent's collection; any other value is the
								// insert position.
								if (addIndex == -1) 
								{
									if (parent == null) 
										this.Nodes.Add(theNode);
									else 
										parent.Nodes.Add (theNode);
								} 
								else 
								{
									if (parent == null) 
										this.Nodes.Insert (addIndex, theNode);
									else 
										parent.Nodes.Insert(addIndex, theNode);
								}
								Pair newEvent = new Pair(EventType.AddNode, theNode);
								eventList.Add (newEvent);
							} 
							else if (nodeNode.Attributes["Remove"] != null) 
							{
								theNode = GetNodeFromId(nodeNode.Name);
								if (theNode != null) 
								{
									if (theNode.Parent == null) 
										this.Nodes.Remove(theNode);
									else 
										theNode.Parent.Nodes.Remove(theNode);
								}
								// The removal is queued even when no node matched the id, in which
								// case NodeRemoved receives null.
								Pair newEvent = new Pair(EventType.RemoveNode, theNode);
								eventList.Add (newEvent);
								// Clearing theNode keeps the removed node out of the attribute
								// pass below.
								theNode = null;
							}
							else if (nodeNode.Attributes["Drop"] != null) 
							{
								theNode = GetNodeFromId(nodeNode.Name);
								if (theNode != null) 
								{
									XmlAttribute dataAtt = nodeNode.Attributes["nodeData"];	
									string nodeData = null;

									if (dataAtt != null)
									{
										nodeData = dataAtt.Value;
									}
									Triplet newEvent = new Triplet(EventType.DropNode, theNode, nodeData);
									eventList.Add (newEvent);
								}
							}
							else 
							{
								theNode = GetNodeFromId(nodeNode.Name); 
							}
							if (theNode != null) 
							{
								// The remaining attribute changes, and the events they queue,
								// apply to the node that was added, dropped or matched by id.
								ClientStateXmlParser.ProcessXmlData(this, nodeNode, theNode, true, eventList);
							}
						}
					}
				}
				// SelectedNode is read from the root element only after adds and removes, so the
				// id points into the updated tree.
				rootNode = doc.FirstChild;
				XmlAttribute attribute = rootNode.Attributes["SelectedNode"];

				if (attribute != null) 
				{
					Node newNode = null;
					newNode = this.GetNodeFromId(attribute.Value);
					if (newNode != null) 
					{
						this.SelectedNode = newNode;
						Pair newEvent = new Pair(EventType.SelectionChange, newNode);
						eventList.Add (newEvent);	
					}
			
				}
			}
			
			// While processing is deferred, the queued events are raised here directly.
			if (bDeferPostDataProcessing)
				RaisePostDataChangedEvent();
		}

		/// <summary>
		/// Governs whether events are raised when the rest of the App is ready.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			// Deferred processing under manual load on demand runs here, once, before the queue is
			// replayed.
			if (this.LoadOnDemand == LoadOnDemand.Manual && bDeferPostDataProcessing && xmlPostDataNode != null) 
			{
				bDeferPostDataProcessing = false;
				ProcessPostData(xmlPostDataNode);
			}
			if (eventList != null) 
			{
				// Events replay in the order ProcessPostData queued them. A Pair holds type and
				// node; a Triplet adds a third value, such as the old text for edits or the old
				// checked state for checks.
				foreach (object theEvent in eventList) 
				{
					EventType type = EventType.None;
					Node currentNode = null;
					object otherOb = null;
					if (theEvent is Pair) 
					{
						Pair newEvent = (Pair) theEvent;
						type = (EventType) newEvent.First;
						currentNode = (Node) newEvent.Second;
						otherOb = null;
					}
					else if (theEvent is Triplet)
					{
						Triplet newEvent = (Triplet) theEvent;
						type = (EventType) newEvent.First;
						currentNode = (Node) newEvent.Second;
						otherOb = newEvent.Third;
					}
					switch (type)
					{
						case EventType.AddNode:
							this.OnNodeAdded (currentNode);
							break;
						case EventType.RemoveNode:
							this.OnNodeRemoved (currentNode);
							break;
						case EventType.SelectionChange:
							this.OnNodeSelectionChanged(currentNode);
							break;
						case EventType.ExpandNode:
							this.OnNodeExpand (currentNode);
							break;
						case EventType.CollapseNode:
							this.OnNodeCollapse (currentNode);
							break;
						case EventType.EditNode:
							this.OnNodeChanged(currentNode, (string)otherOb);
							break;
						case EventType.CheckNode:
							bool oldchecked = (bool)otherOb;
							this.OnNodeChecked(currentNode, oldchecked);
							break;
						// Drop entries raise nothing here; NodeDropped is raised from
						// RaisePostBackEvent.
						case EventType.DropNode:
							break;
					}
				}
			}
		}

		#endregion LoadPostData

		#endregion Postback Processing

		
		/// <summary>
		/// Gets/Sets the name of the data member within the data source to format against.
		/// </summary>
		[		
		LocalizedCategory("Data"), 
		DefaultValue("")
		]
		public string DataMember 
		{
			get 
			{
				object dataMemberObj = ViewState["DataMember"];
				if (dataMemberObj != null) 
				{
					return (string)dataMemberObj;
				}
				// Empty until a value is set.
				return String.Empty;
			}
			set 
			{
				ViewState["DataMember"] = value;
			}
		}



		/// <summary>
		/// Method to Databind the tree. This method will check for DataFile (like XML) as well as 
		/// a DataSource (which conforms to IEnumerable). 
		/// </summary>
		protected override void PerformDataBinding()
		{
			// A FileUrl takes precedence over any data source; at design time nothing is loaded
			// from it.
			if(this.fileUrl!= null && this.fileUrl.Length >0)
			{
				if(this.Page.Site != null && this.Page.Site.DesignMode==true)
				{
					return; // At design time ignore filename.
				}
				
				// An XSL file wins over FileFlags. Once FileUrl is set, no data source is bound
				// even if nothing was read.
				if(this.xslFile != null && this.xslFile.Length >0)
				{
					this.TransformXmlFileIn(fileUrl, this.xslFile);
				}
				else if(this.fileFlags == FileFlags.ItemsOnly)
				{
					this.ReadXmlFile(fileUrl, true, false);
				}
				else if(this.fileFlags == FileFlags.StylesOnly)
				{
					this.ReadXmlFile(fileUrl, false, true);
				}
				else if(this.fileFlags == FileFlags.StylesAndItems)
				{
					this.ReadXmlFile(fileUrl, true, true);
				}


				return; 
			}

			if(this.dataSource != null)
			{
				if(dataSource is DataSet)
				{
					// A DataSet needs DataMember to name the table to bind.
					if(this.DataMember == null || this.DataMember.Length == 0)
					{
						throw new DataException(SR.GetString("LE_V2_Exception_3"));
					}
					DataSet ds = (DataSet)dataSource;
					DataView dataView = ds.Tables[DataMember].DefaultView;
					dataBinding.DataBind(dataView, DataMember, rp.Nodes, expandList);
				}
				if(dataSource is IEnumerable)
				{
					IEnumerable enumerable = (IEnumerable) dataSource;
					dataBinding.DataBind(enumerable, DataMember, rp.Nodes);
				}

				// Post data deferred in LoadPostData is applied now that the nodes exist again.
				if(bDeferPostDataProcessing)
				{
					ProcessPostData(xmlPostDataNode);
				}
				bDeferPostDataProcessing = false;

				return;
			}
            
            //Call Hierarchical Databinding
            base.PerformDataBinding();

			// Check for any possible runtime errors.
			if((!DesignMode && this._dataBound && this.DataSourceID == null) || this.DataSourceID.Length == 0)
			{
				if(this.DataSource == null)
				{
					return;
				}
			}


            //Outer node, used to connect all the top level nodes together
            Node node = new Node();
			 
            // The outer node adopts the root collection, so BindTopLevelNodes can treat the top
            // level as its child list.
            node.setNodes(this.Nodes);
            BindTopLevelNodes(node, null);

            if(this.DataSourceID != null && this.DataSourceID.Length >0  || this.DataSource!= null)
			{
				this._dataBound = true; // for detecting runtime errors
			}
		}


        /// <summary>
        /// Gets the Bindings collection.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
		public virtual NodeBindingCollection DataBindings {
            get {
				// Created on first use.
				if(this._bindings == null)
				{
					this._bindings = new NodeBindingCollection(this);
				}
                return this._bindings;
            }
        }

        internal void BindTopLevelNodes(Node node, string nodeId)
        {
			#region BindTopLevelNodes

			// node.DataPath selects the branch of the hierarchical source to bind.
			HierarchicalDataSourceView view = base.GetData(node.DataPath);
			
			if(IsBoundUsingDataSourceID || DataSource != null)
			{
				if (view == null) 
				{
					string [] args = new string[1];
					args[0] = this.ID;
					// A source bound by id or by DataSource must return a view.
					throw new InvalidOperationException(SR.GetString("TreeView_DataSourceReturnedNullView", args));
				}
			
				if (this.DesignMode) 
				{
					// At design time an empty source throws instead of producing an empty tree.
					bool emptyData = true;
					IHierarchicalEnumerable designEnumerable = view.Select();
					foreach (object o in designEnumerable) 
					{
						emptyData = false;
						break;
					}
					if (emptyData) 
					{
						throw new Exception(SR.GetString("InvalidDataSource"));
					}
				}
				IHierarchicalEnumerable enumerable = view.Select();
				if (enumerable != null) 
				{
					if (IsBoundUsingDataSourceID) 
					{
						// The site map's current node URL is remembered so the matching bound node
						// is selected and its ancestors opened.
						SiteMapDataSource siteMapDataSource = this.GetDataSource() as SiteMapDataSource;
						if (siteMapDataSource != null) 
						{
							SiteMapNode siteMapNode = siteMapDataSource.Provider.CurrentNode;
							if (siteMapNode != null) 
							{
								this.currentSiteMapNodeUrl = siteMapNode.Url;
							}
						}
					}
					try {
						BindNodeChildren(node , enumerable, true, nodeId);
					}
					finally{
						// Cleared in finally so later binds cannot select by a stale URL.
						currentSiteMapNodeUrl = null;
					}

				} 
				else 
				{
					// A null enumeration leaves the branch empty.
					node.Nodes.Clear();
				}
			}

			#endregion // BindTopLevelNodes
        }


		private void BindNodeChildren(Node treeNode, IHierarchicalEnumerable enumerable, bool firstLevel, String populateNodeId) 
		{
			#region BindNodeChildren

			int level = treeNode.Level + 1;
	
			// Zero-based level kludge
			if (firstLevel) {
				// The first call receives an outer node; its children are level 0 whatever that
				// node's own Level reports.
				level = 0;
			}
			// The node is marked populated even when the depth limit stops binding below it.
			treeNode.Populated = true;

			// -1 means no limit. With MaxDataBindDepth 1, levels 0 and 1 are bound but level 1
			// nodes are not descended.
			if (MaxDataBindDepth == -1 || level <= MaxDataBindDepth) {

				// Existing children are replaced, not merged.
				treeNode.Nodes.Clear();
				foreach (object dataItem in enumerable) {
					IHierarchyData hierarchyData = enumerable.GetHierarchyData(dataItem);
					String itemText = null;
					String itemValue = null;
					String navUrl = String.Empty;
					String imgUrl = String.Empty;
					String tip = String.Empty;
					String target = String.Empty;
					bool showCheckBox = false;

					string objType = String.Empty;	
			
					objType = hierarchyData.Type;

					// The binding is chosen by the item's hierarchy type and the current level.
					// With no binding, INavigateUIData items supply their own fields; other items
					// fall back to ToString for text.
					NodeBinding binding = DataBindings.GetBindingFromContext(objType, level);	

					if(this.IsBoundUsingDataSourceID || DataSource != null)
					{
						// In the automatic load-on-demand modes, showCheckBox also decides that
						// unexpanded children stay unbound. A matching binding overrides it with
						// its own ShowCheckBox.
						showCheckBox = (this.LoadOnDemand == LoadOnDemand.AutomaticSmartCallbacks|| this.LoadOnDemand == LoadOnDemand.Automatic);
					}

					if (binding != null) 
					{
						PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(dataItem);
			
						String textField = binding.TextField;
						if (textField.Length > 0) 
						{
							PropertyDescriptor textProperty = properties.Find(textField, true);
							if (textProperty != null) 
							{
								Object textValue = textProperty.GetValue(dataItem);
								if (textValue != null) 
								{
									// FormatString is a composite format: "Item {0}" with 5 gives
									// "Item 5".
									if (binding.FormatString.Length > 0)
									{
										itemText = string.Format(binding.FormatString, textValue);
									}
									else
									{
										itemText = textValue.ToString();
									}
								}
							}
						}
						// A field value wins; the static Text applies only when the field produced
						// nothing.
						if (((itemText == null) || (itemText.Length == 0)) && (binding.Text != null) && (binding.Text.Length > 0)) 
						{
							itemText = binding.Text;
						}
						String valueField = binding.TagField;
						if (valueField.Length > 0) 
						{
							PropertyDescriptor valueProperty = properties.Find(valueField, true);
							if (valueProperty != null) 
							{
								Object valueValue = valueProperty.GetValue(dataItem);
								if (valueValue != null) 
								{
									itemValue = valueValue.ToString();
								}
							}
						}
						// A missing or empty field value falls back to the binding's static Tag.
						if ((itemValue == null) || (itemValue.Length == 0)) 
						{
							itemValue = binding.Tag;
						}

						String imageUrlField = binding.ImageUrlField;
						if (imageUrlField.Length > 0) 
						{
							PropertyDescriptor imageUrlProperty = properties.Find(imageUrlField, true);
							if (imageUrlProperty != null) 
							{
								Object imageUrlValue = imageUrlProperty.GetValue(dataItem);
								if (imageUrlValue != null) 
								{
									imgUrl = imageUrlValue.ToString();
							
									// Absolute image URLs may come back from the binding with an
									// application-relative "~/" prefix, which would make the request
									// try to access an invalid virtual path on the server.
									// Strip the prefix from such URLs.
									if (imgUrl.StartsWith("~/http") || imgUrl.StartsWith("~/file://"))
										imgUrl = imgUrl.Remove(0, 2);
								}
							}
						}
						if (imgUrl.Length==0) 
						{
							imgUrl = binding.ImageUrl;
						}

						String targetUrlField = binding.TargetUrlField;
						if (targetUrlField.Length > 0) 
						{
							PropertyDescriptor targetUrlProperty = properties.Find(targetUrlField, true);
							if (targetUrlProperty != null) 
							{
								Object targetUrlValue = targetUrlProperty.GetValue(dataItem);
								if (targetUrlValue != null)
								{
									navUrl = targetUrlValue.ToString();
								}
							}
						}
						if (navUrl.Length == 0) 
						{
							navUrl = binding.TargetUrl;
						}

						String toolTipField = binding.ToolTipField;
						if (toolTipField.Length > 0) 
						{
							PropertyDescriptor toolTipProperty = properties.Find(toolTipField, true);
							if (toolTipProperty != null) 
							{
								Object toolTipValue = toolTipProperty.GetValue(dataItem);
								if (toolTipValue != null) 
								{
									tip = toolTipValue.ToString();
								}
							}
						}
						if (tip.Length == 0) 
						{
							tip = binding.ToolTip;
						}

						target = binding.TargetFrame;
						showCheckBox = binding.ShowCheckBox;

					} 
					else if (dataItem is INavigateUIData) 
					{
						INavigateUIData uiDataItem = (INavigateUIData) dataItem;

						itemText = uiDataItem.Name;
						itemValue = uiDataItem.Value;
						navUrl = uiDataItem.NavigateUrl;
						tip = uiDataItem.Description;
					}

					if (itemText == null) 
					{
						itemText = dataItem.ToString();
					}
								

					Node childNode = null;
					if ((itemText != null) || (itemValue != null)) 
					{ 
						childNode = new Node(itemText, itemValue, imgUrl, navUrl, target);
					}
					if (childNode != null) 
					{
						if (tip.Length > 0) 
						{
							childNode.ToolTip = tip;
						}
						if (showCheckBox) 
						{
							childNode.CheckBox=Infragistics.WebUI.UltraWebNavigator.CheckBoxes.True;

						}
						childNode.SetDataPath(hierarchyData.Path);
						childNode.SetDataBound(true);
						treeNode.Nodes.Add(childNode);

						// The match against the site map URL ignores case. On a match, the
						// ancestors open and the node is selected.
						if (String.Equals(hierarchyData.Path, this.currentSiteMapNodeUrl, StringComparison.InvariantCultureIgnoreCase)) 
						{
							for (Node node = childNode.Parent; node != null; node = node.Parent) 
							{
								if (!node.Expanded) 
								{
									node.SetExpanded(true);
								}
							}
							childNode.Selected = true;
						}
						// The data item is attached only while NodeBound handlers run.
						childNode.SetDataItem(hierarchyData.Item);
						this.OnNodeBound(childNode);
						childNode.SetDataItem(null);

						// A node with no children, or at the depth limit, is not descended; under
						// load on demand it is marked populated.
						if (!(hierarchyData.HasChildren) || 
							(!(MaxDataBindDepth == -1 || level < MaxDataBindDepth)))
						{
							if (showCheckBox)
							{
								childNode.Populated = true;
							}
						}
						else 
						{
							IHierarchicalEnumerable childEnumerable = hierarchyData.GetChildren();
							if (childEnumerable == null) 
							{
								if (showCheckBox)
								{
									childNode.Populated = true;
								}
							}
							else 
							{
								// Ignore the Expanded flag if showing a checkbox (Don't exp unchecked
								// nodes; exp if checked).
								if (showCheckBox) 
								{
									bool expanded = false;
									if (childNode.Level == 0 || expandList != null) 
									{
										string nidString = childNode.GetIdString();
	
										// During a callback for a single node, only one level is
										// bound; its children get an expand indicator and stay
										// unbound.
										if (populateNodeId != null)
										{
											childNode.ShowExpand = true;
	
											continue;
										}

										// A node the client reported as expanded is bound below as
										// well.
										if (expandList != null) 
										{
											foreach (string ss in expandList)
											{
												if (nidString == ss)
												{
													expanded = true;
													childNode.SetExpanded(true);
													break;
												}
											}
										}
									}

									// InitialExpandDepth applies only on the first request. With
									// depth 2, nodes at levels 0 and 1 open.
									if(!this.Page.IsPostBack)
									{
										if (InitialExpandDepth > 0 && level < InitialExpandDepth)
										{
											expanded = true;
											childNode.SetExpanded(true);
										}
									}

									// Unexpanded nodes show an expand indicator and their children
									// stay unbound.
									if (!expanded)
									{
										childNode.ShowExpand = true;
										continue;
									}
								}

								if(this.DesignMode)
								{
									//	Limit MaxDataBindDepth at design time, because runaway loop causes GPF
									if (this.nodeCount > 200)
									{
										// At design time, binding stops after 200 recursive binds.
										return;
									}

									this.nodeCount++;
								}
								BindNodeChildren (childNode, childEnumerable, false, null);
							}
						}
					}
				}
			}

			#endregion // BindNodeChildren
		}

	    #region ICallbackEventHandler Members

	    void ICallbackEventHandler.RaiseCallbackEvent( string eventArgument )
	    {
			this.RaiseCallbackEventHandler(eventArgument);
	    }

	    string ICallbackEventHandler.GetCallbackResult()
	    {
		    // With no smart callback created in this request, the result is empty.
		    if(this.smartCallback != null)
		    {
			    foreach ( Triplet child in this.smartCallback.RegisteredControls )
			    {
				    WebControl control = (WebControl)child.First;
				    Hashtable context = (Hashtable)child.Second;
				    if(control is ISmartCallbackRender)
				    {
					    child.Third = ((ISmartCallbackRender)control).Render(context);
				    }
			    }

			    string ret = this.smartCallback.EmitResponse();
				
			    // Line breaks are stripped from the response text.
			    ret = ret.Replace("\r\n","");
			    ret = ret.Replace("\n", "");
			    return ret;
		    }

		    return "";
	    }

    	private void RaiseCallbackEventHandler(string eventArgument)
	    {
			// The argument is parsed here; the registered controls are rendered later in
			// GetCallbackResult.
			this.smartCallback = SmartCallback.CreateSmartCallback(eventArgument, this.Page, this);
	    }

	    #endregion ICallbackEventHandler

		#region ISmartCallbackRender Members

		/// <summary>
		/// Implementation of the ISmartCallbackRender member.  This is only used by this object internally.  Use at your own risk.  This will change in the future.
		/// </summary>
		/// <param name="context">Context hashtable specified by the client and passed to us.</param>
		/// <returns>HTML consisting of items from the currently expanded branch in the tree</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public StringWriter Render(Hashtable context)
		{
			// The keys nodeId, dataPath, displayChain and level come from the client; level must
			// parse as an integer.
			string nodeId = (string)context["nodeId"];
			string dataPath = (string) context["dataPath"];
			string displayChain = (string) context["displayChain"];
			int level = Convert.ToInt32( (string)context["level"]);

			StringWriter wrt = new StringWriter();
			HtmlTextWriter html = new HtmlTextWriter(wrt);

			Node node = null;
			try
			{
				// For hierarchical sources, the node's children are rebound from dataPath. An id
				// that does not resolve gets a detached node so binding still has a target.
				if(this.IsBoundUsingDataSourceID || DataSource is HierarchicalDataSourceControl)
				{
					node = GetNodeFromId(nodeId);
		
					if(node == null)
					{
						node = new Node();
					}
					node.SetDataPath(dataPath);
		
		
					this.BindTopLevelNodes(node, nodeId);
				}
				else
				{
					node = this.GetNodeFromId(nodeId);
				}

				if(node == null)
				{
					node = new Node();
				}

				node.SetDataPath(dataPath);
				// DemandLoad runs on every callback, after any rebinding.
				this.OnDemandLoad(node);

				if(node.Nodes.Count > 0)
				{
					this.WriteNodesToHtml(node, nodeId, level, displayChain, html);
				}
		

			}
			catch(Exception ex)
			{
				// Failures are written into the returned HTML, with the message HTML-encoded,
				// rather than thrown.
				html.Write("Exception:" + SR.GetString("SCB_Exception") + "<BR>" + HttpUtility.HtmlEncode(ex.Message));
			}


			return wrt;
		}

		private void WriteNodesToHtml(Node parentNode, string nodeId, int level, string displayChain, HtmlTextWriter writer)
		{
			this.rp.Client = new Infragistics.Shared.ClientMachine(this);
			this.rp.owner = this;
			rp.UniqueID =this.UniqueID;
			rp.CleanName();
			// Callback output is always compact.
			rp.CompactRendering = true;
			if(displayChain != null)
				if(this.rp.WebTreeTarget == WebTreeTarget.ClassicTree)
					rp.TreeProps.displayChain = displayChain.ToCharArray();

			RenderDhtmlTree childRenderer = new RenderDhtmlTree(rp);
			childRenderer.o = writer;
			childRenderer._level = level+1;
			// Set class names
			rp.SetTreeClasses();
			childRenderer.RenderStyleClasses();

			string [] nodeTokens = nodeId.Split(new char[]{'_'});

			// The counters take the id's positions: "A_2_3" sets levelCounters[0] to 2 and
			// levelCounters[1] to 3.
			for(int i=1; i<nodeTokens.Length;i++)
			{
				childRenderer.levelCounters[i-1] = Convert.ToInt32(nodeTokens[i]); 
			}

			Node node = parentNode.FirstNode;

			// The child level counts from 1 as children are written, matching one-based ids.
			childRenderer.levelCounters[childRenderer._level] = 0;
			for(;node!=null; node = node.NextNode)
			{
				childRenderer.levelCounters[childRenderer._level]++;
				// Every returned child is rendered as expanded.
				node.SetExpanded(true);
				childRenderer.RenderNode(node);
			}
			writer.Flush();
		}

		#endregion // ISmartCallbackRender Members

        #region IUltraLicensedComponent

        /// <summary>
        /// Releases resources used by the UltraWebTree.
        /// </summary>
        public override void Dispose()
        {
			if(this.license != null)
			{
				this.license.Dispose();
				// Nulling the field keeps a second Dispose from disposing the license again.
				this.license = null;
			}
			base.Dispose();
        }

        Infragistics.WebUI.Shared.UltraLicense Infragistics.WebUI.Shared.IUltraLicensedComponent.License
        {
            get { return license; }
        }

		/// <summary>
		/// Displays the about dialog at design time.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
		LocalizedDescription("LD_UltraWebTree_P_Aboutgetreturn"),
		LocalizedCategoryAttribute("LC_Design"),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignOnly(true),
		ParenthesizePropertyName(true)
		]
		public object About
		{
			get { return null; }
		}

        #endregion IUltraLicensedComponent

		#region Serialization

		XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument 
		{
			get
			{
				// The mask document is loaded once and cached.
				if(this.filterDoc != null)
				{
					return this.filterDoc;
				}

				XmlDocument docRet = null;
				System.IO.Stream stream = null;
				XmlTextReader reader = null;
				try
				{
					stream = typeof(UltraWebTree).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebNavigator.UltraWebTreePresetMask.xml");
					// Null when the embedded resource is missing.
					if(stream == null)
						return null;

					reader = new XmlTextReader(stream);
					if(reader != null) 
					{
						docRet = new XmlDocument();
						docRet.Load(reader);
					}
					this.filterDoc  = docRet;
				}
				catch(System.Exception)
				{
					// err ignore errors
				}
				finally {
					if(reader != null)
						reader.Close();
					reader = null;
					if(stream != null)
						stream.Close();
					stream = null;
				}

				// After a load error filterDoc stays null, so the next read tries again.
				return this.filterDoc;
			}
		}

		/// <summary>
		/// Saves the preset to the specified file
		/// </summary>
		/// <param name="filePath">File path to write to</param>
		/// <param name="name">Optional name for the preset</param>
		/// <param name="desc">Optional description for the preset</param>
		/// <param name="presetType">Specifies what settings should be stored in the file</param>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		/// Saves the preset to the specified TextWriter
		/// </summary>
		/// <param name="xtw">TextWriter to write to</param>
		/// <param name="name">Optional name for the preset</param>
		/// <param name="desc">Optional description for the preset</param>
		/// <param name="presetType">Specifies what settings should be stored in the file</param>
		public void SavePreset(System.IO.TextWriter xtw, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, xtw, name, desc, presetType);
		}

		/// <summary>
		/// Saves the preset to the specified stream
		/// </summary>
		/// <param name="stream">Stream to write to</param>
		/// <param name="name">Optional name for the preset</param>
		/// <param name="desc">Optional description for the preset</param>
		/// <param name="presetType">Specifies what settings should be stored in the file</param>
		public void SavePreset(System.IO.Stream stream, string name, string desc, PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		/// <summary>
		/// Loads the preset previously saved to the specified preset file
		/// </summary>
		/// <param name="filePath">The preset file to read from</param>
		/// <param name="reset">Specifies whether to clear the properties of the grid before processing the preset</param>
		public void LoadPreset(string filePath, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, filePath, reset);
		}
		
		/// <summary>
		/// Loads the preset previously saved to the specified preset file represented by the given stream
		/// </summary>
		/// <param name="xtw">The stream devired from the preset file to read from</param>
		/// <param name="reset">Specifies whether to clear the properties of the grid before processing the preset</param>
		public void LoadPreset(System.IO.Stream xtw, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, xtw, reset);
		}

		/// <summary>
		/// Loads the preset previously saved to the specified preset file represented by the given TextReader
		/// </summary>
		/// <param name="xtw">The TextReader to load the preset from</param>
		/// <param name="reset">Specifies whether to clear the properties of the grid before processing the preset</param>
		public void LoadPreset(System.IO.TextReader xtw, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, xtw, reset);
		}


		#endregion Serialization
	}
}
