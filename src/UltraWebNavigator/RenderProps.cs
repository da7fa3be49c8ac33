using System;
using System.Text;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebNavigator;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Class that describes the properties of the Ultra Web Tree and Menu controls.
	/// </summary>
	[DesignerSerializer("Infragistics.WebUI.UltraWebNavigator.UltraWebTreeDesignerSerializer, ISchema",typeof(CodeDomSerializer))]	
	public class RenderProps :  RenderPropsBase, IStateManager
	{
		/// <summary>
		/// Defaults returned by the ViewState-backed getters below when no value has been stored
		/// for their key.
		/// </summary>
		private const string checkedImageDefault = "";
		private const string uncheckedImageDefault = "";
		private const int indentationDefault = 20;
		private const string imageDirectoryDefault = "/ig_common/images";
		internal const string expandImageDefault = "";

		/// <exclude/>
		internal bool enableViewState = true; // allow viewstate to be set to false
		private Infragistics.Shared.ClientMachine _clientMachine;
		internal UltraWebNavigator.UltraWebMenu webMenu = null;
		internal UltraWebNavigator.UltraWebTree webTree = null;
		internal System.Web.UI.WebControls.WebControl owner = null;
		private bool bNavStudio = false;
		private bool bDesignMode = false;
		internal UltraWebNavigator.Node scrollNode = null;
		internal UltraWebNavigator.LeafCollection leafs = null;
		internal UltraWebNavigator.Styles styles = null;
		private UltraWebNavigator.Levels levels = null;
		internal UltraWebNavigator.ProjectProps projectProps = null;
		internal UltraWebNavigator.ExpandEffects expandEffects = null;
		/// <summary>
		/// Fields that are not kept in ViewState, such as the selected node, scroll position,
		/// z-index and browser, are not carried across postbacks by this class.
		/// </summary>
		internal string selectedNodeString = null; // hold on to this when loading viewstate, we won't be able to lookup the node until all nodes are loaded.
		private string browser = "IE5";
		private Node selectedNode = null;
        private Infragistics.WebUI.Shared.Margin nodeMargins = new Infragistics.WebUI.Shared.Margin();
    	private Infragistics.WebUI.Shared.Padding nodePaddings = new Infragistics.WebUI.Shared.Padding();
        internal Infragistics.WebUI.Shared.Style style = null;
		private TreeRenderProps treeProps = null;
		private MenuRenderProps menuProps = null;
		private TreeClientSideEvents treeClientSideEvents = new TreeClientSideEvents();
		private MenuClientSideEvents menuClientSideEvents = new MenuClientSideEvents();
		private int scrollTop = 0;
		private string zindex = "";
		private	bool bFireNodeDroppedEvent = false;
		private	bool bFireNodeExpandedEvent = false;
		private	bool bFireNodeCollapsedEvent = false;
		private	bool bFireNodeChangedEvent = false;
		private	bool bFireNodeClickedEvent = false;
		private	bool bFireNodeCheckedEvent = false;
		private	bool bDemandLoadEvent = false;
		private	bool bFireNodeSelectionChangedEvent = false;
		private	bool bFireMenuItemClickedEvent = false;
		private	bool bFireMenuItemCheckedEvent = false;

		/// <exclude/>
		public RenderProps()
		{
			// Tree and menu props receive this instance so they can reach the shared state. Both
			// are always created, whichever control this serves.
			this.treeProps = new TreeRenderProps(this);
			this.menuProps = new MenuRenderProps(this);
			// The style is created with the current tracking flag so it tracks changes the same
			// way this object does.
			this.Style = new Style(((IStateManager)this).IsTrackingViewState);
			this.ExpandEffects = new ExpandEffects();
			this.demo = true;
		}

		#region Client
		/// <summary>
		/// Property to get to the machine related features such as: cookies, deviceCapabilities and Netscape support, etc.. 
		/// </summary>
		public Infragistics.Shared.ClientMachine Client
		{
			get
			{
				return this._clientMachine;
			}
			set
			{
				this._clientMachine = value;
			}
		}
		#endregion
	
		#region Section508

		/// <summary>
		/// Property to set 508 Compliant.  This will generate A elements to allow the 
		/// user to navigate using tab and shift-tab.  Other keyboard navigation options
		/// are also optimized for 508.
		/// </summary>
		public  bool Section508Compliant
		{
			get
			{
				// The key strings are part of the saved page state. Renaming a key, such as
				// "Section508" here, stops values saved under the old key from being restored.
				object o = this.ViewState["Section508"];
				// Yields false when nothing is stored, otherwise the stored value.
				return (o == null || !(bool)o) ? false : (bool)o;
			}
			set
			{
				this.ViewState["Section508"] = value;
			}
		}

		/// <summary>
		/// Property to set the <ahref='http://msdn.microsoft.com/workshop/networking/pluggable/overview/appendix_a.asp'>url protocol handler</a> used when clicking on a node.
		/// </summary>
		public  string TargetUrl
		{
			get
			{
				object o = this.ViewState["TargetUrl"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["TargetUrl"] = value;
			}
		}

		/// <summary>
		/// Property to Set the HTML <a href="http://www.protoinfo.com/cgi-bin/hxref/hxref.cgi?protoname=HTML&attrib=FRAME_TARGET&attribvalue=THIS">target frame</a> used when clicking on a node.
		/// </summary>
		public  string TargetFrame
		{
			get
			{
				object o = this.ViewState["TargetFrame"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["TargetFrame"] = value;
			}
		}
		#endregion

		/// <summary>
		/// Property to set the type of tree that is to be rendered.
		/// </summary>
		public WebTreeTarget WebTreeTarget
		{
			get
			{
				// Any component target other than ClassicTree reads back as HierarchicalTree.
				// ProjectProps must be set before this property is used.
				if (this.ProjectProps.ComponentTarget == ComponentTarget.HierarchicalTree)
					return WebTreeTarget.HierarchicalTree;
				
				if (this.ProjectProps.ComponentTarget == ComponentTarget.ClassicTree)
					return WebTreeTarget.ClassicTree;
					
				return WebTreeTarget.HierarchicalTree;
			}
			set
			{
				// Only the two tree targets change ComponentTarget. Any other value is ignored.
				if (value == WebTreeTarget.HierarchicalTree)
					this.ProjectProps.ComponentTarget = ComponentTarget.HierarchicalTree;

				if (value == WebTreeTarget.ClassicTree)
					this.ProjectProps.ComponentTarget = ComponentTarget.ClassicTree;
			}
		}

		#region SetClasses(tree and menu)

		/// <exclude/>
		public void SetTreeClasses()
		{
			// if we have our style members populated that means we are wanting to use styles
			// so check the lookup collection.  if we find it they must have used a class that's
			// been declared in the header by the user.  So we shouldn't renderred it.  Otherwise, we copy
			// it in our static class
			if (this.HiliteClass != null)
			{
				// Each external class is handled the same way. If Styles holds a style with that
				// name, it is copied into the matching tree style and its CssClass is cleared so
				// that a generated class name can take over. Otherwise the name is used directly
				// as the CssClass.
				Style tempStyle = this.Styles.Lookup(this.HiliteClass);
				if (tempStyle != null)
				{	
					this.TreeProps.SelectedNodeStyle.CopyFrom( tempStyle );
					this.TreeProps.SelectedNodeStyle.CssClass = "";
				}
				else
				{
					this.TreeProps.SelectedNodeStyle.CssClass = this.HiliteClass;
				}	
				// Clearing the source property makes the conversion run once per assigned value. A
				// later call leaves the already-converted style alone.
				this.HiliteClass = null;
			}

			if (this.HoverClass != null) 
			{
				Style tempStyle = this.Styles.Lookup(this.HoverClass);
				if (tempStyle != null)
				{	
					this.TreeProps.HoverNodeStyle.CopyFrom( tempStyle );
					this.TreeProps.HoverNodeStyle.CssClass = "";
				}
				else
				{
					this.TreeProps.HoverNodeStyle.CssClass = this.HoverClass;
				}
					
				this.HoverClass = null;
			}

			if (this.DefaultIslandClass != null)
			{
				Style tempStyle = this.Styles.Lookup(this.DefaultIslandClass);
				if (tempStyle != null)
				{	
					this.TreeProps.IslandStyle.CopyFrom( tempStyle );
					this.TreeProps.IslandStyle.CssClass = "";
				}
				else
				{
					this.TreeProps.IslandStyle.CssClass = this.DefaultIslandClass;
				}
				this.DefaultIslandClass = null;
			}
				
			if (this.DefaultItemClass != null)
			{
				Style tempStyle = this.Styles.Lookup(this.DefaultItemClass);
				if (tempStyle != null)
				{	
					this.TreeProps.NodeStyle.CopyFrom( tempStyle );
					this.TreeProps.NodeStyle.CssClass = "";
				}
				else
				{
					this.TreeProps.NodeStyle.CssClass = this.DefaultItemClass;
				}
				this.DefaultItemClass = null;
			}

			if (this.DisabledClass != null)
			{
				Style tempStyle = this.Styles.Lookup(this.DisabledClass);
				if (tempStyle != null)
				{	
					this.TreeProps.DisabledStyle.CopyFrom( tempStyle );
					this.TreeProps.DisabledStyle.CssClass = "";
				}
				else
				{
					this.TreeProps.DisabledStyle.CssClass = this.DisabledClass;
				}
				this.DisabledClass = null;

			}

			if (this.NodeEditClass != null)
			{
				Style tempStyle = this.Styles.Lookup(this.NodeEditClass);
				if (tempStyle != null)
				{	
					this.TreeProps.NodeEditStyle.CopyFrom( tempStyle );
					this.TreeProps.NodeEditStyle.CssClass = "";
				}
				else
				{
					this.TreeProps.NodeEditStyle.CssClass = this.NodeEditClass;
				}
				this.NodeEditClass = null;

			}

			// if they want to used styles we need to build a name unique to this control 
			if (this.treeProps.HasIslandStyle && !this.treeProps.IslandStyle.IsEmpty())
			{
				// Runs after the copies above, so a style filled from Styles is no longer empty
				// and gets a name here. For a Name of "Tree1" the island class becomes
				// "Tree1Island".
				this.TreeProps.IslandClass = this.Name + "Island";
			}
				
			if (this.treeProps.HasNodeStyle && !this.treeProps.NodeStyle.IsEmpty())
			{
				this.TreeProps.NodeClass = this.Name + "Node";
			}

			if (this.treeProps.HasNodeEditStyle && !this.treeProps.NodeEditStyle.IsEmpty())
			{
				this.TreeProps.NodeEditClass = this.Name + "NodeEdit";
			}

			if (this.treeProps.HasDisabledStyle && !this.treeProps.DisabledStyle.IsEmpty())
			{
				this.TreeProps.DisabledClass = this.Name + "Disabled";
			}

			if (this.treeProps.HasHoverNodeStyle && !this.treeProps.HoverNodeStyle.IsEmpty())
			{
				this.TreeProps.HoverNodeClass = this.Name + "Hover";
			}

			if (this.treeProps.HasRootNodeStyle && !this.treeProps.RootNodeStyle.IsEmpty())
			{
				this.TreeProps.RootNodeClass = this.Name + "Root";
			}

			if (this.treeProps.HasParentNodeStyle && !this.treeProps.ParentNodeStyle.IsEmpty())
			{
				this.TreeProps.ParentNodeClass = this.Name + "Parent";
			}

			if (this.treeProps.HasLeafNodeStyle && !this.treeProps.LeafNodeStyle.IsEmpty())
			{
				this.TreeProps.LeafNodeClass = this.Name + "Leaf";
			}

			if (this.treeProps.HasSelectedNodeStyle && !this.treeProps.SelectedNodeStyle.IsEmpty())
			{
				this.TreeProps.SelectedNodeClass = this.Name + "Sel";
			}
		}

		/// <exclude/>
		public void SetMenuClasses()
		{
			// if we have our style members populated that means we are wanting to use styles
			// so check the lookup collection.  if we find it they must have used a class that's
			// been declared in the header by the user.  So we shouldn't renderred it.  Otherwise, we copy
			// it in our static class
			if (this.HoverClass != null) 
			{
				// Same conversion as in SetTreeClasses, except that a matched style is also
				// removed from Styles after it is copied.
				Style tempStyle = this.Styles.Lookup(this.HoverClass);
				if (tempStyle != null)
				{	
					this.MenuProps.HoverItemStyle.CopyFrom( tempStyle );
					this.MenuProps.HoverItemStyle.CssClass = "";
					this.Styles.Remove(this.HoverClass);
				}
				else
				{
					this.MenuProps.HoverItemStyle.CssClass = this.HoverClass;
				}
				this.HoverClass = null;
			}
				
			if (this.DefaultItemClass != null)
			{
				Style tempStyle = this.Styles.Lookup(this.DefaultItemClass);
				if (tempStyle != null)
				{	
					this.MenuProps.ItemStyle.CopyFrom( tempStyle );
					this.MenuProps.ItemStyle.CssClass = "";
					this.Styles.Remove(this.DefaultItemClass);
				}
				else
				{
					this.MenuProps.ItemStyle.CssClass = this.DefaultItemClass;
				}
				this.DefaultItemClass = null;
			}
				
			if (this.DefaultIslandClass != null)
			{
				Style tempStyle = this.Styles.Lookup(this.DefaultIslandClass);
				if (tempStyle != null)
				{	
					this.MenuProps.IslandStyle.CopyFrom( tempStyle );
					this.MenuProps.IslandStyle.CssClass = "";
					this.Styles.Remove(this.DefaultIslandClass);
				}
				else
				{
					this.MenuProps.IslandStyle.CssClass = this.DefaultIslandClass;
				}
				this.DefaultIslandClass = null;
			}
				
			if (this.DisabledClass != null)
			{
				Style tempStyle = this.Styles.Lookup(this.DisabledClass);
				if (tempStyle != null)
				{	
					this.MenuProps.DisabledStyle.CopyFrom( tempStyle );
					this.MenuProps.DisabledStyle.CssClass = "";
					this.Styles.Remove(this.DisabledClass);
				}
				else
				{
					this.MenuProps.DisabledStyle.CssClass = this.DisabledClass;
				}
				this.DisabledClass = null;
			}

			// The top-selected class is read from MenuProps, not from this object, and is cleared
			// there once converted.
			if (MenuProps.TopSelectedClass != null)
			{
				Style tempStyle = this.Styles.Lookup(MenuProps.TopSelectedClass);
				if (tempStyle != null)
				{	
					this.MenuProps.TopSelectedStyle.CopyFrom( tempStyle );
					this.MenuProps.TopSelectedStyle.CssClass = "";
					this.Styles.Remove(MenuProps.TopSelectedClass);
				}
				else
				{
					this.MenuProps.TopSelectedStyle.CssClass = MenuProps.TopSelectedClass;
				}
				this.MenuProps.TopSelectedClass = null;
			}

			if (this.SeparatorClass != null)
			{
				Style tempStyle = this.Styles.Lookup(this.SeparatorClass);
				if (tempStyle != null)
				{	
					this.MenuProps.SeparatorStyle.CopyFrom( tempStyle );
					this.MenuProps.SeparatorStyle.CssClass = "";
					this.Styles.Remove(this.SeparatorClass);
				}
				else
				{
					this.MenuProps.SeparatorStyle.CssClass = this.SeparatorClass;
				}
				this.SeparatorClass = null;
			}

			// if they want to used styles we need to build a name unique to this control 
			// we need to be careful about setting the name because if the style has
			// not been populated that means that the user is specifying them, and
			// our session variable which keeps track of the ids will not be properly set.
			// like it should.  so we should check if empty at this point to avoid the identity mismatch			
			if (this.menuProps.HasHoverItemStyle && !this.menuProps.HoverItemStyle.IsEmpty())
			{
				this.MenuProps.HoverItemClass = this.Name + "Hover";
			}
				
			if (this.menuProps.HasIslandStyle && !this.menuProps.IslandStyle.IsEmpty())
			{
				this.MenuProps.IslandClass = this.Name + "Island";
			}
				
			if (this.menuProps.HasItemStyle && !this.menuProps.ItemStyle.IsEmpty())
			{
				this.MenuProps.ItemClass = this.Name + "Item";
			}

			if (this.menuProps.HasTopSelectedStyle && !this.menuProps.TopSelectedStyle.IsEmpty())
			{
				// The generated name goes to TopSelectedStyleClass, leaving TopSelectedClass null
				// after the conversion above.
				this.MenuProps.TopSelectedStyleClass = this.Name + "TopSelected";
			}

			if (this.menuProps.HasDisabledStyle && !this.menuProps.DisabledStyle.IsEmpty())
			{
				this.MenuProps.DisabledClass = this.Name + "Disabled";
			}

			if (this.menuProps.HasSeparatorStyle && !this.menuProps.SeparatorStyle.IsEmpty())
			{
				this.MenuProps.SeparatorClass = this.Name + "Separator";
			}

			if (this.menuProps.HasTopLevelHoverItemStyle && !this.menuProps.TopLevelHoverItemStyle.IsEmpty())
			{
				this.MenuProps.TopLevelHoverItemClass = this.Name + "TopLevelHoverItem";
			}

			if (this.menuProps.HasHeaderStyle && !this.menuProps.HeaderStyle.IsEmpty())
			{
				this.MenuProps.HeaderClass = this.Name + "Header";
			}

			if (this.menuProps.HasTopLevelParentItemStyle && !this.menuProps.TopLevelParentItemStyle.IsEmpty())
			{
				this.MenuProps.TopLevelParentItemClass = this.Name + "TopLevelParentItem";
			}

			if (this.menuProps.HasTopLevelLeafItemStyle && !this.menuProps.TopLevelLeafItemStyle.IsEmpty())
			{
				this.MenuProps.TopLevelLeafItemClass = this.Name + "TopLevelLeafItem";
			}

			if (this.menuProps.HasParentItemStyle && !this.menuProps.ParentItemStyle.IsEmpty())
			{
				this.MenuProps.ParentItemClass = this.Name + "ParentItem";
			}

			if (this.menuProps.HasLeafItemStyle && !this.menuProps.LeafItemStyle.IsEmpty())
			{
				this.MenuProps.LeafItemClass = this.Name + "LeafItem";
			}
		}
		#endregion

		#region Initialization Props		
		/// <summary>
		/// Property to set the initial expanded depth of the tree when navigating from a dataSource.
		/// </summary>
		public int InitialExpandDepth
		{
			get
			{
				object o = this.ViewState["InitialExpandDepth"];
				// Defaults to 0 when unset.
				return (o == null) ? 0 : (int)o;
			}
			set
			{
				this.ViewState["InitialExpandDepth"] = value;
			}
		}
		
		/// <summary>
		/// Property to set the depth to the recursion that will accur while using data navigation.
		/// </summary>
		public int MaxDataBindDepth
		{
			get
			{
				object o = this.ViewState["MaxDataBindDepth"];
				// Defaults to -1 when unset.
				return (o == null) ? -1 : (int)o;
			}
			set
			{
				this.ViewState["MaxDataBindDepth"] = value;
			}
		}

		/// <summary>
		/// Property to set the ImageUrl used to display leaf nodes.
		/// </summary>
		public string LeafNodeImageUrl
		{
			get
			{
				object o = this.ViewState["LeafNodeImageUrl"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["LeafNodeImageUrl"] = value;
			}
		}

		/// <summary>
		/// Property to set the ImageUrl used to display parent nodes.
		/// </summary>
		public string ParentNodeImageUrl
		{
			get
			{
				object o = this.ViewState["ParentNodeImageUrl"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["ParentNodeImageUrl"] = value;
			}
		}

		/// <summary>
		/// Property to set the ImageUrl used to display root nodes.
		/// </summary>
		public string RootNodeImageUrl
		{
			get
			{
				object o = this.ViewState["RootNodeImageUrl"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["RootNodeImageUrl"] = value;
			}
		}

		/// <summary>
		/// Property to enable or disable the tree.
		/// </summary>
		/// <example xml:space="preserve">
		/// <code title="Enable" description="Code to disable the control with an ID of UltraWebTree1"> UltraWebTree1.Enabled = false;</code>
		/// </example>
		public  bool Enabled  
		{
			get	
			{
                object o = this.ViewState["Enabled"];
                return (o == null) ? true : (bool)o;
			}
			set
			{
				this.ViewState["Enabled"] = value;

			}
		}

		/// <exclude/>
		public bool IsNavStudio
		{
			get
			{
				return this.bNavStudio;
			}
			set
			{
				this.bNavStudio = value;
			}
		}

		/// <exclude/>
		public bool DesignMode
		{
			get	
			{
				return this.bDesignMode;
			}
			set
			{
				this.bDesignMode = value;
			}
		}

		/// <exclude/>
		internal string Browser
		{
			get
			{
				return this.browser;
			}
			set
			{
				this.browser = value;
			}
		}


		/// <exclude/>
		public bool IsMenu()
		{
			// Every ViewState method below calls this method, so ProjectProps must be assigned
			// before state is tracked, loaded or saved.
			if (this.ProjectProps != null)
				return this.ProjectProps.IsMenu();
	
			// Throws when ProjectProps is null.
			throw new Exception(SR.GetString("LE_V2_Exception_5"));
		}

		/// <exclude/>
		public LeafCollection Leafs
		{
			get
			{
				return leafs;
			}
			set
			{
				this.leafs = value;
			}
		}

		/// <exclude/>
		public Nodes Nodes
		{
			get
			{
				// Nodes and Items share one field. The explicit cast throws if the field holds the
				// other collection type, and yields null when the field is null.
				return (UltraWebNavigator.Nodes)this.leafs;
			}
			set
			{
				this.leafs = value;
			}
		}

		/// <exclude/>
		public Items Items
		{
			get
			{	
				return (UltraWebNavigator.Items)this.leafs;
			}
			set
			{
				this.leafs = value;
			}
		}

		/// <summary>
		/// Property to set where the tree is aligned horizontally at the top of the page when there are more than one island.
		/// </summary>
		public TextAlignment TopAlignment
		{
			get
			{
				object o = this.ViewState["TopAlignment"];
				return (o == null) ? TextAlignment.Left : (TextAlignment)o;
			}
			set
			{
				this.ViewState["TopAlignment"] = value;
			}
		}

		/// <exclude/>
		public UltraWebNavigator.Styles Styles
		{
			get
			{
				return this.styles;
			}
			set
			{
				this.styles = value;
			}
		}

		/// <exclude/>
		public UltraWebNavigator.Levels Levels
		{
			get
			{
				return this.levels;
			}
			set
			{
				this.levels = value;
			}
		}

		/// <exclude/>
		public UltraWebNavigator.ProjectProps ProjectProps
		{
			get
			{
				return this.projectProps;
			}
			set
			{
				this.projectProps = value;
			}
		}

		/// <summary>
		/// Property to set the external CSS style class that will be used to render all items by default.
		/// </summary>
		public string DefaultItemClass
		{
			get
			{
				object o = this.ViewState["DefaultItemClass"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["DefaultItemClass"] = value;
			}
		}

		/// <summary>
		/// Property to set the external CSS style class that will be used for the node edit box (seen when the tree is renderred with edit boxes).
		/// </summary>
		public string NodeEditClass
		{
			get
			{
				object o = this.ViewState["NodeEditClass"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["NodeEditClass"] = value;
			}
		}

		/// <summary>
		/// Property to set the URL used to reference the JavaScript include file containing script for the tree.  This property is typically set in the web.config file.
		/// </summary>
		public string JavaScriptFileNameCommon
		{
			get
			{
				object o = base.JavaScriptFileNameCommon;
				// Falls back to the shared script path when the base property returns null.
				return (o == null) ? "/ig_common/20061/scripts/ig_shared.js" : (string)o;
			}
			set
			{
				base.JavaScriptFileNameCommon = value;
			}
		}

		internal bool Demo
		{
			get
			{
				return demo;
			}
		}

		/// <summary>
		/// Property to set an image that will be rendered at the start of each node, just before its text.  This is applicable to to the hierarchical tree and list menu only. This property is
		/// typically set in the web.config file.
		/// </summary>
		public string DefaultImage
		{
			get
			{
				object o = this.ViewState["DefaultImage"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["DefaultImage"] = value;
			}
		}

        /// <summary>
        /// Property to set the margin on the sides of the nodes of the tree/menu.
        /// </summary>
		public Infragistics.WebUI.Shared.Margin NodeMargins
		{
			get
			{
				return this.nodeMargins;
			}
			set
			{
				this.nodeMargins = value; 
			}
		}

        /// <summary>
        /// Property to set the padding on the sides of the nodes of the tree/menu.
        /// </summary>
		public Infragistics.WebUI.Shared.Padding NodePaddings
		{
			get
			{
				return this.nodePaddings;
			}
			set
			{
				this.nodePaddings = value; 
			}
		}

		/// <summary>
		/// Property to set whether or not to render anchor tags on the nodes.  This is neccessary to provide accessibility.
		/// </summary>
		public bool RenderAnchors
		{
			get
			{
                object o = this.ViewState["RenderAnchors"];
                return (o == null || !(bool)o) ? false : (bool)o;
			}
			set
			{
				this.ViewState["RenderAnchors"] = value;
			}
		}

		/// <summary>
		/// Property to set enabling node editing.  In this mode, you can double click a node to edit it.
		/// </summary>
		public bool Editable
		{
			get
			{
				object o = this.ViewState["Editable"];
                return (o == null || !(bool)o) ? false : (bool)o; 
			}
			set
			{
				this.ViewState["Editable"] = value;
			}
		}

       	/// <summary>
		/// Property to set mergeable styles: When a node is selected or is hovers.  This property is typically set in the web.config file.
		/// </summary>
		public bool MergeStyles
		{
			get
			{
				object o = this.ViewState["MergeStyles"];
				// MergeStyles defaults to true, as do Selectable, Visible, Expandable and
				// ExpandImagesVisible. Only an explicit false turns them off.
				return (o == null || (bool)o); 
			}
			set
			{
				this.ViewState["MergeStyles"] = value;
			}
		}

		/// <summary>
		/// Property to set the text that will be displayed for leaf nodes that still have not been demand loaded.
		/// </summary>
		public string LoadOnDemandPrompt
		{
			get
			{
				object o = this.ViewState["LoadOnDemandPrompt"];
				return (o == null) ? SR.GetString("LoadOnDemandPrompt") : (string)o; 
			}
			set
			{
				this.ViewState["LoadOnDemandPrompt"] = value;
			}
		}

		/// <summary>
		/// Property to set method that will be used to demand load leaf nodes called 'Lazy Loading'.  If properly set can load thousands of nodes without a severe performance impact.
		/// </summary>
		public LoadOnDemand LoadOnDemand
		{
			get
			{
				// Unset reads as NotSet. The renderer treats NotSet the same as None.
				object o = this.ViewState["LoadOnDemand"];
				if (o != null) 
					return (LoadOnDemand)o;
				else
					return UltraWebNavigator.LoadOnDemand.NotSet;		
			}
			set
			{
				this.ViewState["LoadOnDemand"] = value;
			}
		}

		/// <exclude/>
		public ExpandEffects ExpandEffects
		{
			get
			{
				return expandEffects;
			}
			set
			{
				this.expandEffects = value;
			}
		}

		/// <summary>
		/// Property to set whether to expand the node presently active in the tree.  If a request made to expand a node that is not part of the path of the node that is presently active this node is collapsed.
		/// </summary>
		public bool SingleBranchExpand
		{
			get
			{
                object o = this.ViewState["SingleBranchExpand"];
                return (o == null || !(bool)o) ? false : (bool)o;
			}
			set
			{
				this.ViewState["SingleBranchExpand"] = value;
			}
		}

		/// <summary>
		/// Property to set whether or not the tree renders the checkboxes off to the side of the nodes.
		/// </summary>
		public bool CheckBoxes
		{
			get
			{
                object o = this.ViewState["CheckBoxes"];
                return (o == null || !(bool)o) ? false : (bool)o;
			}
			set
			{
				this.ViewState["CheckBoxes"] = value;
			}
		}

		/// <summary>
		/// Property to set a URL to the image that will be presented to toggle a node into the off position on a check box.  Use in conjuction with CheckBoxes to set to true.  This property is typically set in the web.config file.
		/// </summary>
		public string CheckedImage
		{
			get
			{
				object o = this.ViewState["CheckedImage"];
				return (o == null) ? checkedImageDefault : (string)o; 
			}
			set
			{
				this.ViewState["CheckedImage"] = value;
			}
		}

		/// <summary>
		/// Property to set a URL to the image that will be presented to toggle a node into the on position on a check box.  Use in conjuction with CheckBoxes to set to true. This property is typically set in the web.config file.
		/// </summary>
		public string UncheckedImage
		{
			get
			{
				object o = this.ViewState["UncheckedImage"];
				return (o == null) ? uncheckedImageDefault : (string)o; 
			}
			set
			{
				this.ViewState["UncheckedImage"] = value;
			}
		}

		/// <summary>
		/// Property to set the external CSS style class that will be used for menu separators.
		/// </summary>
		public string SeparatorClass
		{
			get
			{
				object o = this.ViewState["SeparatorClass"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["SeparatorClass"] = value;
			}
		}

		/// <summary>
		/// Property to set the external CSS style class that will be used when nodes are disabled.
		/// </summary>
		public string DisabledClass
		{
			get
			{
				object o = this.ViewState["DisabledClass"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["DisabledClass"] = value;
			}
		}
  
		/// <summary>
		/// Property containing client-side event handlers.
		/// </summary>
		public TreeClientSideEvents TreeClientSideEvents
		{
			get
			{
				return this.treeClientSideEvents;
			}
			set
			{
				this.treeClientSideEvents = value;
			}
		}

		/// <summary>
		/// Property containing client-side event handlers.
		/// </summary>
		public MenuClientSideEvents MenuClientSideEvents
		{
			get
			{
				return this.menuClientSideEvents;
			}
			set
			{
				this.menuClientSideEvents = value;
			}
		}

		/// <summary>
		/// Property to set whether or not to automatically cause a postback when the node is selected.  Fires the page's Load event to determine the selected node.  This property is typically set in the web.config file.
		/// </summary>
		public bool AutoPostBack
		{
			get
			{
                object o = this.ViewState["AutoPostBack"];
                return (o == null || !(bool)o) ? false : (bool)o;
			}
			set
			{
				this.ViewState["AutoPostBack"] = value;
			}
		}

		/// <summary>
		/// Property to set whether or not the tree is selectable.  If set to false, this locks the selection on whatever the current selection is.  User can then not change the selection.
		/// </summary>
		public bool Selectable
		{
			get
			{
				object o = this.ViewState["Selectable"];
				return (o == null || (bool)o); 
			}
			set
			{
				this.ViewState["Selectable"] = value;
			}
		}
  
		/// <summary>
		/// Property to set whether the tree is visible or invisible on the HTML page.  Use this to set whether you want to see the tree on the server side, while it is not visible on the client.
		/// </summary>
		public bool Visible
		{	
			get
			{
				object o = this.ViewState["Visible"];
				return (o == null || (bool)o); 
			}
			set
			{
				this.ViewState["Visible"] = value;
			}
		}

		/// <exclude/>
		public Node SelectedNode
		{		
			get
			{
				return  this.selectedNode;
			}
			set
			{
				this.selectedNode = value;
			}
		}

		/// <exclude/>
		public TreeRenderProps TreeProps
		{
			get
			{
				return this.treeProps;
			}
		}

		/// <exclude/>
		public MenuRenderProps MenuProps
		{
			get
			{
				return this.menuProps;
			}
		}

		/// <exclude/>
		public int ScrollTop
		{
			get
			{
				return scrollTop;
			}
			set
			{
				scrollTop = value;
			}
		}

		/// <exclude/>
		public Infragistics.WebUI.Shared.Style Style
		{
			get
			{
				return this.style;
			}
			set
			{
				this.style = value;
			}
		}

		/// <summary>
		/// Property to set the indentation in pixels from the left of the tree border to the beginning of the nodes.
		/// </summary>
		public int Indentation
		{
			get
			{
                object o = this.ViewState["Indentation"];
                // Defaults to 20 pixels when unset.
                return (o == null) ? indentationDefault : (int)o;
			}
			set
			{
				this.ViewState["Indentation"] = value;
			}
		}

		/// <summary>
		/// Property to set the amount of padding between nodes on the top level of the tree.
		/// </summary>
		public int ItemPaddingTop
		{
			get
			{
				object o = this.ViewState["ItemPaddingTop"];
				// Unset top-level padding is 2 and spacing 1. Unset sub-menu padding is 2 and
				// spacing 0.
				return (o == null) ? 2 : (int)o;
			}
			set
			{
				this.ViewState["ItemPaddingTop"] = value;
			}
		}

		/// <summary>
		/// Property to set the amount of spacing between nodes on the top level of the tree.
		/// </summary>
		public int ItemSpacingTop
		{
			get
			{
				object o = this.ViewState["ItemSpacingTop"];
				return (o == null) ? 1 : (int)o;
			}
			set
			{
				this.ViewState["ItemSpacingTop"] = value;
			}
		}

		/// <summary>
		/// Property to set the amount of padding between nodes on sub-menus of the tree.
		/// </summary>
		public int ItemPaddingSubMenus
		{
			get
			{
				object o = this.ViewState["ItemPaddingSubMenus"];
				return (o == null) ? 2 : (int)o;
			}
			set
			{
				this.ViewState["ItemPaddingSubMenus"] = value;
			}
		}

		/// <summary>
		/// Property to set the amount of spacing between nodes on sub-menus of the tree.
		/// </summary>
		public int ItemSpacingSubMenus
		{
			get
			{
				object o = this.ViewState["ItemSpacingSubMenus"];
				return (o == null) ? 0 : (int)o;
			}
			set
			{
				this.ViewState["ItemSpacingSubMenus"] = value;
			}
		}

		/// <summary>
		/// Property to set the absolute 'left' position of the menu or tree, if the 'Position' property is set to 'absolute'.
		/// </summary>
		public string Left
		{
			get
			{
				object o = this.ViewState["Left"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["Left"] = value;
			}
		}

		/// <summary>
		/// Property to set the absolute 'top' position of the menu or tree, if the 'Position' property is set to 'absolute'.
		/// </summary>
		public string Top
		{
			get
			{
				object o = this.ViewState["Top"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["Top"] = value;
			}
		}

		/// <summary>
		/// Property to set the reference position used to determine the tree's 'top' and 'left' properties.  
		/// </summary>
		public string Position
		{
			get
			{
				object o = this.ViewState["Position"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["Position"] = value;
			}
		}

		/// <summary>
		/// Property to set the CSS 'z-index' attribute of the tree while it is in expand/contract animation.
		/// </summary>
		public string ZIndex
		{
			get
			{
				return zindex;
			}
			set
			{
				this.zindex = value;
			}
		}

		/// <summary>
		/// Property to allow you to specify a CSS class that will be applied to the tree as a whole.
		/// </summary>
		public string CssClass
		{
			get
			{
				object o = this.ViewState["CssClass"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["CssClass"] = value;
			}
		}

		/// <summary>
		/// Property to set the external CSS class used for all islands of a tree.
		/// </summary>
		public string DefaultIslandClass
		{
			get
			{
				object o = this.ViewState["DefaultIslandClass"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["DefaultIslandClass"] = value;
			}
		}

		/// <summary>
		/// Property to set the external CSS class used when a node is selected (highlighted).
		/// </summary>
		public string HiliteClass
		{
			get
			{
				object o = this.ViewState["HiliteClass"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["HiliteClass"] = value;
			}
		}

		/// <summary>
		/// Property to set the external CSS class used when a node is hovered.
		/// </summary>
		public string HoverClass
		{
			get
			{
				object o = this.ViewState["HoverClass"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["HoverClass"] = value;
			}
		}

		/// <summary>
		/// Property to set the an image show to expand a node that is extended via a sub-menu.
		/// </summary>
		public string CollapseImage
		{
			get
			{
				object o = this.ViewState["CollapseImage"];
				return (o == null) ? null : (string)o; 
			}
			set
			{
				this.ViewState["CollapseImage"] = value;
			}
		}
		
		/// <summary>
		/// Property to the virtual directory which all images will be search for.  This is set to '/ig_common/images' by default.
		/// </summary>
		public string ImageDirectory
		{
			get
			{
				object o = this.ViewState["ImageDirectory"];
                return (o == null) ? imageDirectoryDefault : (string)o;
			}
			set
			{
				string s = value;

				// A null value is ignored and the previous directory is kept.
				if (s == null)
					return;

				// This value is mapped to the default directory before normalizing.
				if (s == "/ig_Images2/")
					s = imageDirectoryDefault;
                
				// Backslashes become slashes and a trailing slash is appended to a non-empty
				// value. For example, "images\tree" is stored as "images/tree/".
				s = s.Replace('\\', '/');

				if (s != null && s.Length > 0 && !s.EndsWith("\\") && !s.EndsWith("/"))
					s += "/";
				
				// An empty string is stored unchanged. The unset default is returned without a
				// trailing slash.
				this.ViewState["ImageDirectory"] = s;
			}
		}

		/// <summary>
		/// Property to set the whether or not the node can be expanded by the user (using the +/- images).
		/// </summary>
		public bool Expandable
		{
			get
			{
				object o = this.ViewState["Expandable"];
				return (o == null || (bool)o); 
			}
			set
			{
				this.ViewState["Expandable"] = value;
			}
		}

		/// <summary>
		/// Property to set the method that will be used to with the expand/collapse animation on the tree.
		/// </summary>
		public ExpandAnimation ExpandAnimation
		{
			get
			{
				object o = this.ViewState["ExpandAnimation"];
                return (o == null) ? UltraWebNavigator.ExpandAnimation.Decelerate : (ExpandAnimation)o;
			}
			set
			{
				this.ViewState["ExpandAnimation"] = value;
			}
		}

		/// <summary>
		/// Property to set whether or not to expand/collapse nodes by clicking on the node text as well.  Expanding by default happens when you click the +/- images.
		/// </summary>
		public bool ExpandOnClick
		{
			get
			{
                object o = this.ViewState["ExpandOnClick"];
                return (o == null || !(bool)o) ? false : (bool)o;
			}
			set
			{
				this.ViewState["ExpandOnClick"] = value;
			}
		}

		/// <summary>
		/// Property to set whether or not the expand/collapse images are displayed at each node with subnodes.
		/// </summary>
		public bool ExpandImagesVisible
		{
			get
			{
				object o = this.ViewState["ExpandImagesVisible"];
				return (o == null || (bool)o); 
			}
			set
			{
				this.ViewState["ExpandImagesVisible"] = value;
			}
		}
		/// <summary>
		/// Property to set the method expanding nodes in the tree.  By default expansion of nodes requries that the expand icon is clicked on a tree level with multiple nodes
		/// </summary>
		public bool FullNodeSelect
		{
			get
			{
                object o = this.ViewState["FullNodeSelect"];
                return (o == null || !(bool)o) ? false : (bool)o;
			}
			set
			{
				this.ViewState["FullNodeSelect"] = value;
			}
		}

		/// <summary>
		/// Property to set whether or not to send run the risk of not having associated a unique text field with all nodes on the tree.  This creates a text string, and number that are
		/// are associated with each node on the client so as to provide a unique way to 'tag' the node that is being operated on in all operations, especially postbacks.  This also 
		/// means that the node.key property is equal to the node.text.
		/// </summary>
		public bool DataKeyOnClient
		{
			get
			{
                object o = this.ViewState["DataKeyOnClient"];
                return (o == null || !(bool)o) ? false : (bool)o;
			}
			set
			{
				this.ViewState["DataKeyOnClient"] = value;
			}
		}

		/// <summary>
		/// Property to set the image that will be used for the expand/contract button (+/-) of the tree.
		/// </summary>
		public string ExpandImage
		{
			get
			{
				object o = this.ViewState["ExpandImage"];
                return (o == null) ? expandImageDefault : (string)o;
			}
			set
			{
				this.ViewState["ExpandImage"] = value;
			}
		}

        /// <summary>
        /// Property to set the image that towards the right of a level to indicate there is a sub-menu.
        /// </summary>
		public string SubMenuImage
		{
			get
			{
				string s = (string)this.ViewState["SubMenuImage"];
				return (s != null) ? s : null;
			}
			set
			{
				string s = value;
                
				// Values are trimmed on set. Unlike the scroll images, an empty value reads back
				// as empty rather than null.
				if (s != null) s = s.Trim();

				this.ViewState["SubMenuImage"] = s;
			}
		}

		/// <summary>
		/// Property to set the image used to scroll the tree menu up when there are too many top level menu items to be rendered on the page at once. 
		/// </summary>
		public string ScrollImageTop
		{
			get
			{
				string s = (string)this.ViewState["ScrollImageTop"];
				// An empty or whitespace-only image reads as null, because the setter trims it to
				// empty.
				return (s != null && s.Length > 0) ? s : null;
			}
			set
			{
				string s = value;
                
				if (s != null) s = s.Trim();

				this.ViewState["ScrollImageTop"] = s;
			}
		}

		/// <summary>
		/// Property to set the image used to scroll the tree menu down when there are too many top level menu items to be rendered on the page at once. 
		/// </summary>
		public string ScrollImageBottom
		{
			get
			{
				string s = (string)this.ViewState["ScrollImageBottom"];
				return (s != null && s.Length > 0) ? s : null;
			}
			set
			{
				string s = value;
                
				if (s != null) s = s.Trim();

				this.ViewState["ScrollImageBottom"] = s;
			}
		}

		/// <summary>
		/// Property to set the image used to scroll the tree menu up when there are too many top level menu items to be rendered on the page at once when the top of the tree is reached. 
		/// </summary>
		public string ScrollImageTopDisabled
		{
			get
			{
				string s = (string)this.ViewState["ScrollImageTopDisabled"];
				return (s != null && s.Length > 0) ? s : null;
			}
			set
			{
				string s = value;
                
				if (s != null) s = s.Trim();

				this.ViewState["ScrollImageTopDisabled"] = s;
			}
		}

		/// <summary>
		/// Property to set the image used to scroll the tree menu down when there are too many top level menu items to be rendered on the page at once when the bottom of the tree is reached.
		/// </summary>
		public string ScrollImageBottomDisabled
		{
			get
			{
				string s = (string)this.ViewState["ScrollImageBottomDisabled"];
				return (s != null && s.Length > 0) ? s : null;
			}
			set
			{
				string s = value;
                
				if (s != null) s = s.Trim();

				this.ViewState["ScrollImageBottomDisabled"] = s;
			}
		}
		#endregion

		/// <exclude/>
		public override string ToString()
		{
			return SR.GetString("UltraWebTree");
		}

		#region FireCustomEvents
		internal bool FireNodeDroppedEvent
		{
			get
			{
				return this.bFireNodeDroppedEvent;
			}
			set
			{
				this.bFireNodeDroppedEvent = value;
			}
		}

		internal bool FireNodeExpandedEvent
		{
			get
			{
				return this.bFireNodeExpandedEvent;
			}
			set
			{
				this.bFireNodeExpandedEvent = value;
			}
		}

		internal bool FireNodeCollapsedEvent
		{
			get
			{
				return this.bFireNodeCollapsedEvent;
			}
			set
			{
				this.bFireNodeCollapsedEvent = value;
			}
		}

		internal bool FireNodeChangedEvent
		{
			get
			{
				return this.bFireNodeChangedEvent;
			}
			set
			{
				this.bFireNodeChangedEvent = value;
			}
		}

		internal bool FireNodeClickedEvent
		{
			get
			{
				return this.bFireNodeClickedEvent;
			}
			set
			{
				this.bFireNodeClickedEvent = value;
			}
		}

		internal bool FireNodeCheckedEvent
		{
			get
			{
				return this.bFireNodeCheckedEvent;
			}
			set
			{
				this.bFireNodeCheckedEvent = value;
			}
		}

		internal bool FireDemandLoadEvent
		{
			get
			{
				return this.bDemandLoadEvent;
			}
			set
			{
				this.bDemandLoadEvent = value;
			}
		}

		internal bool FireNodeSelectionChangedEvent
		{
			get
			{
				return this.bFireNodeSelectionChangedEvent;
			}
			set
			{
				this.bFireNodeSelectionChangedEvent = value;
			}
		}

		internal bool FireMenuItemClickedEvent
		{
			get
			{
				return this.bFireMenuItemClickedEvent;
			}
			set
			{
				this.bFireMenuItemClickedEvent = value;
			}
		}

		internal bool FireMenuItemCheckedEvent
		{
			get
			{
				return this.bFireMenuItemCheckedEvent;
			}
			set
			{
				this.bFireMenuItemCheckedEvent = value;
			}
		}
		#endregion

        internal void CleanName()
        {
            // Name is rebuilt from UniqueID on every call, so earlier changes to Name are lost.
            // The generated class names take this Name as their prefix.
            this.Name = this.UniqueID;
            // A UniqueID containing braces gets an "IG" prefix and loses the braces. For example,
            // "{a-b}" becomes "IGab".
            if(this.Name.IndexOf("{") != -1)
            {
                this.Name = "IG" + this.UniqueID;
                this.Name = this.Name.Replace("{","");
                this.Name = this.Name.Replace("}","");
                
            }
            // Removes separators from the name. For example, "Page$Tree_1" becomes "PageTree1".
            this.Name = this.Name.Replace("-","");
            this.Name = this.Name.Replace(":","");
            this.Name = this.Name.Replace("_","");
            this.Name = this.Name.Replace("$","");
        }

		/// <summary>
		/// Method that checks for the existance for any of the organizational classes of the menu and initializes the values in code.  This method overrides the arias values that are specified in the web.config file
		/// </summary>
		public void InitializeDefaultMenuStyles()
		{
			// Each default is applied only to a style that is still empty, so values set in markup
			// or code are kept.
			if (this.MenuProps.IslandStyle.IsEmpty())
			{
				this.MenuProps.IslandStyle.BackColor = Color.LightGray;
				this.MenuProps.IslandStyle.BorderStyle = BorderStyle.Outset;
				this.MenuProps.IslandStyle.BorderWidth = Unit.Pixel(1);
				this.MenuProps.IslandStyle.Cursor = Cursors.Default;
			}
			
			if (this.MenuProps.ItemStyle.IsEmpty())
			{
				this.MenuProps.ItemStyle.ForeColor = Color.Black;
                this.MenuProps.ItemStyle.Cursor = Cursors.Default;
				this.MenuProps.ItemStyle.Font.Name = "MS Sans Serif";
				this.MenuProps.ItemStyle.Font.Size = new FontUnit("8pt");
							
				// Hover defaults are nested and apply only when the item style was also empty. A
				// filled item style leaves an empty hover style untouched.
				if (this.MenuProps.HoverItemStyle.IsEmpty())
				{
					this.MenuProps.HoverItemStyle.BackColor = Color.DarkBlue;
					this.MenuProps.HoverItemStyle.ForeColor = Color.White;
					this.MenuProps.HoverItemStyle.Cursor = Cursors.Default;
				}
			}

			if (this.MenuProps.SeparatorStyle.IsEmpty())
			{
				this.MenuProps.SeparatorStyle.CssClass = "SeparatorClass";
				this.MenuProps.SeparatorStyle.BackgroundImage = "ig_menuSep.gif";
				this.MenuProps.SeparatorStyle.CustomRules = "background-repeat:repeat-x; ";
			}


			if (this.MenuProps.DisabledStyle.IsEmpty())
			{
				this.MenuProps.DisabledStyle.ForeColor = Color.Gray;
				this.MenuProps.DisabledStyle.Font.Name = "MS Sans Serif";
				this.MenuProps.DisabledStyle.Font.Size = new FontUnit("8pt");
			}

			// Applied when the sub-menu image is null or empty.
			if (this.SubMenuImage == null || this.SubMenuImage.Length == 0)
				this.SubMenuImage = "ig_menuTri.gif";
		}


		/// <summary>
		/// Method that checks for the existance for any of the organizational classes of the tree and initializes the values in code.  This method overrides the arias values that are specified in the web.config file.
		/// </summary>
		public void InitializeDefaultTreeStyles()
		{
			// Only the selected and disabled tree styles receive defaults.
			if (this.TreeProps.SelectedNodeStyle.IsEmpty())
			{
				this.TreeProps.SelectedNodeStyle.BackColor = Color.DarkBlue;
				this.TreeProps.SelectedNodeStyle.ForeColor = Color.White;
				this.TreeProps.SelectedNodeStyle.Cursor = Cursors.Default;
			}

			if (this.TreeProps.DisabledStyle.IsEmpty())
			{
				this.TreeProps.DisabledStyle.ForeColor = Color.LightGray;
			}
		}

		#region IStateManager
		internal StateBag ViewState 
		{ 
			get { return base.ViewState; } 		
		}

		void IStateManager.TrackViewState()
		{
				// Tracks this object's own ViewState first, then each child state holder. Menu or
				// tree members are chosen by IsMenu. Styles are tracked only when their Has flag
				// is set.
				this.TrackViewState();
				((IStateManager)this.ExpandEffects).TrackViewState();
				((IStateManager)this.Style).TrackViewState();
				((IStateManager)this.Styles).TrackViewState();
	
				if (this.IsMenu())
				{
					if (this.MenuClientSideEvents != null) ((IStateManager)this.MenuClientSideEvents).TrackViewState();
					if (this.Items != null) ((IStateManager)this.Items).TrackViewState();

					if (this.MenuProps.HasDisabledStyle)		((IStateManager)this.MenuProps.DisabledStyle).TrackViewState();
					if (this.MenuProps.HasHoverItemStyle)		((IStateManager)this.MenuProps.HoverItemStyle).TrackViewState();
					if (this.MenuProps.HasIslandStyle)			((IStateManager)this.MenuProps.IslandStyle).TrackViewState();
					if (this.MenuProps.HasItemStyle)			((IStateManager)this.MenuProps.ItemStyle).TrackViewState();
					if (this.MenuProps.HasSeparatorStyle)		((IStateManager)this.MenuProps.SeparatorStyle).TrackViewState();
					if (this.MenuProps.HasTopSelectedStyle)		((IStateManager)this.MenuProps.TopSelectedStyle).TrackViewState();
				}
				else
				{
					if (this.TreeClientSideEvents != null) ((IStateManager)this.TreeClientSideEvents).TrackViewState();
					if (this.Nodes != null) ((IStateManager)this.Nodes).TrackViewState();

   					if(this.NodeMargins != null) ((IStateManager)this.NodeMargins).TrackViewState();
   					if(this.NodePaddings != null) ((IStateManager)this.NodePaddings).TrackViewState();

					if (this.treeProps.HasDisabledStyle)		((IStateManager)this.TreeProps.DisabledStyle).TrackViewState();
					if (this.treeProps.HasHoverNodeStyle)		((IStateManager)this.TreeProps.HoverNodeStyle).TrackViewState();
					if (this.treeProps.HasIslandStyle)			((IStateManager)this.TreeProps.IslandStyle).TrackViewState();
					if (this.treeProps.HasLeafNodeStyle)		((IStateManager)this.TreeProps.LeafNodeStyle).TrackViewState();
					if (this.treeProps.HasNodeEditStyle)		((IStateManager)this.TreeProps.NodeEditStyle).TrackViewState();
					if (this.treeProps.HasNodeStyle)			((IStateManager)this.TreeProps.NodeStyle).TrackViewState();
					if (this.treeProps.HasParentNodeStyle)		((IStateManager)this.TreeProps.ParentNodeStyle).TrackViewState();
					if (this.treeProps.HasRootNodeStyle)		((IStateManager)this.TreeProps.RootNodeStyle).TrackViewState();
					if (this.treeProps.HasSelectedNodeStyle)	((IStateManager)this.TreeProps.SelectedNodeStyle).TrackViewState();
				}

				// Levels is tracked for both menu and tree.
				if (this.Levels != null) ((IStateManager)this.Levels).TrackViewState();

			
		}

		bool IStateManager.IsTrackingViewState 
		{ 
			get { return base.IsTrackingViewState; } 
		}

		void IStateManager.LoadViewState(object savedState)
		{
			// The slot layout must match SaveViewState. Slot 0 is the root ViewState, 1 expand
			// effects, 2 style, 3 styles, 4 client-side events and 5 items or nodes. Slot 6 is
			// levels, and 7 onward hold styles and, for the tree, margins and paddings.
			object rootProps = null;
			object[] myState = null;
			if (savedState != null)
			{
				myState = (object[]) savedState;
				// The root ViewState is loaded even when the saved state is null, in which case
				// null is passed.
				rootProps = myState[0];
			}

			((IStateManager)this.ViewState).LoadViewState(rootProps);

			// Null slots are skipped, which matches the slots SaveViewState leaves empty when a
			// style has no Has flag set.
			if (myState != null)
			{
				if (myState[1] != null)	((IStateManager)this.ExpandEffects).LoadViewState(myState[1]);
				if (myState[2] != null)	((IStateManager)this.Style).LoadViewState(myState[2]);
				if (myState[3] != null)	((IStateManager)this.Styles).LoadViewState(myState[3]);
				if (myState[4] != null)
				{
					if (this.IsMenu()) 
					{
						((IStateManager)this.MenuClientSideEvents).LoadViewState(myState[4]);
					}
					else
					{
						((IStateManager)this.TreeClientSideEvents).LoadViewState(myState[4]);
					}
				}

			    // The collection is cleared before loading even when slot 5 is null, so saved
			    // state fully replaces any nodes or items added earlier.
			    if (this.IsMenu())
					this.Items.Clear(); 
				else
					this.Nodes.Clear(); 
				
				if (myState[5] != null)
				{
					
					if (this.IsMenu())
						((IStateManager)this.Items).LoadViewState(myState[5]);
					else
						((IStateManager)this.Nodes).LoadViewState(myState[5]);
				}

				if (myState[6] != null)
					((IStateManager)this.Levels).LoadViewState(myState[6]);

				// The menu uses slots 7 to 18 for its twelve styles.
				if (this.IsMenu())
				{
					if (myState[7] != null) ((IStateManager)this.MenuProps.DisabledStyle).LoadViewState(myState[7]);
					if (myState[8] != null) ((IStateManager)this.MenuProps.HoverItemStyle).LoadViewState(myState[8]);
					if (myState[9] != null) ((IStateManager)this.MenuProps.IslandStyle).LoadViewState(myState[9]);
					if (myState[10] != null) ((IStateManager)this.MenuProps.ItemStyle).LoadViewState(myState[10]);
					if (myState[11] != null) ((IStateManager)this.MenuProps.SeparatorStyle).LoadViewState(myState[11]);
					if (myState[12] != null) ((IStateManager)this.MenuProps.TopSelectedStyle).LoadViewState(myState[12]);
					if (myState[13] != null) ((IStateManager)this.MenuProps.TopLevelParentItemStyle).LoadViewState(myState[13]);
					if (myState[14] != null) ((IStateManager)this.MenuProps.TopLevelLeafItemStyle).LoadViewState(myState[14]);
					if (myState[15] != null) ((IStateManager)this.MenuProps.ParentItemStyle).LoadViewState(myState[15]);
					if (myState[16] != null) ((IStateManager)this.MenuProps.LeafItemStyle).LoadViewState(myState[16]);
					if (myState[17] != null) ((IStateManager)this.MenuProps.TopLevelHoverItemStyle).LoadViewState(myState[17]);
					if (myState[18] != null) ((IStateManager)this.MenuProps.HeaderStyle).LoadViewState(myState[18]);
				}
				else
				{
					// The tree uses slot 7 for margins, slot 8 for paddings and slots 9 to 17 for
					// styles. Slot order must match SaveViewState exactly.
					if (myState[7] != null) ((IStateManager)this.NodeMargins).LoadViewState(myState[7]);
					if (myState[8] != null) ((IStateManager)this.NodePaddings).LoadViewState(myState[8]);
					if (myState[9] != null) ((IStateManager)this.TreeProps.DisabledStyle).LoadViewState(myState[9]);
					if (myState[10] != null) ((IStateManager)this.TreeProps.HoverNodeStyle).LoadViewState(myState[10]);
					if (myState[11] != null) ((IStateManager)this.TreeProps.IslandStyle).LoadViewState(myState[11]);
					if (myState[12] != null) ((IStateManager)this.TreeProps.LeafNodeStyle).LoadViewState(myState[12]);
					if (myState[13] != null) ((IStateManager)this.TreeProps.NodeEditStyle).LoadViewState(myState[13]);
					if (myState[14] != null) ((IStateManager)this.TreeProps.NodeStyle).LoadViewState(myState[14]);
					if (myState[15] != null) ((IStateManager)this.TreeProps.ParentNodeStyle).LoadViewState(myState[15]);
					if (myState[16] != null) ((IStateManager)this.TreeProps.RootNodeStyle).LoadViewState(myState[16]);
					if (myState[17] != null) ((IStateManager)this.TreeProps.SelectedNodeStyle).LoadViewState(myState[17]);
				}
			}
	
			object o;

			// These keys were written into the root ViewState by SaveViewState, so they can only
			// be read back after slot 0 is loaded above.
			o = this.ViewState["ComponentTarget"];
			if (o != null) this.ProjectProps.ComponentTarget = (ComponentTarget)o;

			// Copies the stored menu or tree settings back into the matching props. A key that is
			// absent leaves the current value unchanged.
			if (this.IsMenu())
			{
				o = this.ViewState["BorderCollapse"];
				if (o != null) this.MenuProps.BorderCollapse = (bool)o;

				o = this.ViewState["LeftHandDisplay"];
				if (o != null) this.MenuProps.leftHandDisplay = (bool)o;

				o = this.ViewState["HideDropDowns"];
				if (o != null) this.MenuProps.hideDropDowns = (bool)o;

				o = this.ViewState["XPSpacerImage"];
				if (o != null) this.MenuProps.XpSpacerImage = (string)o;

				o = this.ViewState["XPSpacerWidth"];
				if (o != null) this.MenuProps.XpSpacerWidth = (Unit)o;
				
				o = this.ViewState["WebMenuStyle"];
				if (o != null) this.MenuProps.WebMenuStyle = (WebMenuStyle)o;
			
				o = this.ViewState["TopSelectedClass"];
				if (o != null) this.MenuProps.topSelectedClass = (string)o;

				o = this.ViewState["JSFileName"];
				if (o != null) this.MenuProps.JavaScriptFileName = (string)o;

				o = this.ViewState["Enhanced"];
				if (o != null) this.MenuProps.enhancedRendering = (bool)o;

				o = this.ViewState["TopItemSpacing"];
				if (o != null) this.MenuProps.topItemSpacing = (TopItemSpacing)o;

				o = this.ViewState["TopLevelHoverItemClass"];
				if (o != null) this.MenuProps.topLevelHoverItemClass = (string)o;

				o = this.ViewState["TopLevelParentItemClass"];
				if (o != null) this.MenuProps.topLevelParentItemClass = (string)o;

				o = this.ViewState["TopLevelLeafItemClass"];
				if (o != null) this.MenuProps.topLevelLeafItemClass = (string)o;

				o = this.ViewState["ParentItemClass"];
				if (o != null) this.MenuProps.parentItemClass = (string)o;

				o = this.ViewState["LeafItemClass"];
				if (o != null) this.MenuProps.leafItemClass = (string)o;
			}
			else // Tree
			{
				o = this.ViewState["DefaultSelectedImage"];
				if (o != null) this.TreeProps.DefaultSelectedImage = (string)o;

				o = this.ViewState["JSFileName"];
				if (o != null) this.TreeProps.JavaScriptFileName = (string)o;
			}
		
		}

		object IStateManager.SaveViewState()
		{
			// use the "set only if not default" pattern.
			this.ViewState["ComponentTarget"] = this.ProjectProps.ComponentTarget;

			// Derived values are written into the root ViewState before it is saved below, so they
			// travel in slot 0.
			if (this.IsMenu())
			{
				if (MenuProps.borderCollapse)
					this.ViewState["BorderCollapse"] = true;

				if (MenuProps.leftHandDisplay)
					this.ViewState["LeftHandDisplay"] = true;

				if (MenuProps.hideDropDowns == false) // defaults to true
					this.ViewState["HideDropDowns"] = false;

				if (MenuProps.XpSpacerImage != MenuRenderProps.defaultXPSpacerImage)
					this.ViewState["XPSpacerImage"] = MenuProps.XpSpacerImage;

				if (MenuProps.XpSpacerWidth != MenuRenderProps.defaultXPSpacerWidth)
					this.ViewState["XPSpacerWidth"] = MenuProps.XpSpacerWidth;

				// WebMenuStyle and Enhanced are always written, not just when they differ from a
				// default.
				this.ViewState["WebMenuStyle"] = MenuProps.WebMenuStyle;
				
				if (MenuProps.topSelectedClass != null)
					this.ViewState["TopSelectedClass"] = MenuProps.topSelectedClass;

				// The menu path dereferences webMenu, so it must be set on a menu instance before
				// saving.
				if (MenuProps.JavaScriptFileName != this.webMenu.JavaScriptFileNameDefault)
					this.ViewState["JSFileName"] = MenuProps.JavaScriptFileName;

				this.ViewState["Enhanced"] = MenuProps.enhancedRendering;

				if (MenuProps.topItemSpacing == TopItemSpacing.Compact)
					this.ViewState["TopItemSpacing"] = TopItemSpacing.Compact;

				if (MenuProps.topLevelHoverItemClass != null)
					this.ViewState["TopLevelHoverItemClass"] = MenuProps.topLevelHoverItemClass;

				if (MenuProps.topLevelParentItemClass != null)
					this.ViewState["TopLevelParentItemClass"] = MenuProps.topLevelParentItemClass;

				if (MenuProps.topLevelLeafItemClass != null)  
					this.ViewState["TopLevelLeafItemClass"] = MenuProps.topLevelLeafItemClass;
				
				if (MenuProps.parentItemClass != null)  
					this.ViewState["ParentItemClass"] = MenuProps.parentItemClass;

				if (MenuProps.leafItemClass != null)  
					this.ViewState["LeafItemClass"] = MenuProps.leafItemClass;
			}
			else
			{
				// for tree only:
				if (TreeProps.DefaultSelectedImage != null)
					this.ViewState["DefaultSelectedImage"] = TreeProps.DefaultSelectedImage;

				if (TreeProps.JavaScriptFileName != UltraWebTree.JavaScriptFileNameDefault)
					this.ViewState["JSFileName"] = TreeProps.JavaScriptFileName;

			}

			object rootState = null;
			object expandeffectsState = null;
			object styleState = null;
			object stylesState = null;
			object clientSideEventsState = null;
			object itemsState = null;
			object levelsState = null;
			object nodeMarginsState = null;
			object nodePaddingsState = null;

			// The root state is saved after the writes above so it includes them.
			rootState = ((IStateManager)this.ViewState).SaveViewState();
			expandeffectsState = ((IStateManager)this.ExpandEffects).SaveViewState();
			styleState = ((IStateManager)this.Style).SaveViewState();
			stylesState = ((IStateManager)this.Styles).SaveViewState();

			if (this.IsMenu()) 
			{
				clientSideEventsState = ((IStateManager)this.MenuClientSideEvents).SaveViewState();
				itemsState = ((IStateManager)this.Items).SaveViewState();
			}
			else
			{
				clientSideEventsState = ((IStateManager)this.TreeClientSideEvents).SaveViewState();
				itemsState = ((IStateManager)this.Nodes).SaveViewState();

   				if(this.NodeMargins != null) nodeMarginsState = ((IStateManager)this.NodeMargins).SaveViewState();
				if(this.NodePaddings != null) nodePaddingsState = ((IStateManager)this.NodePaddings).SaveViewState();
			}

			// Levels is saved for both menu and tree and must be non-null here.
			levelsState = ((IStateManager)this.Levels).SaveViewState();

			object[] allStates;

			if (this.IsMenu()) 
			{
				// Menu layout uses 19 slots, 0 to 18.
				allStates = new object[19]; // disabled from Menu Style, hoveritem, island, item, separator, top selected from Menu and Styles
				allStates[0] = rootState;
				allStates[1] = expandeffectsState;
				allStates[2] = styleState;
				allStates[3] = stylesState;
				allStates[4] = clientSideEventsState;
				allStates[5] = itemsState;
				allStates[6] = levelsState;

				// A style without its Has flag leaves its slot null. LoadViewState then skips that
				// slot.
				if (MenuProps.HasDisabledStyle)
					allStates[7] = ((IStateManager)this.MenuProps.DisabledStyle).SaveViewState();
				if (MenuProps.HasHoverItemStyle)
					allStates[8]	= ((IStateManager)this.MenuProps.HoverItemStyle).SaveViewState();
				if (MenuProps.HasIslandStyle)
					allStates[9] 	= ((IStateManager)this.MenuProps.IslandStyle).SaveViewState();
				if (MenuProps.HasItemStyle)
					allStates[10] = ((IStateManager)this.MenuProps.ItemStyle).SaveViewState();
				if (MenuProps.HasSeparatorStyle)
					allStates[11] = ((IStateManager)this.MenuProps.SeparatorStyle).SaveViewState();
				if (MenuProps.HasTopSelectedStyle)
					allStates[12] = ((IStateManager)this.MenuProps.TopSelectedStyle).SaveViewState();
				if (MenuProps.HasTopLevelParentItemStyle)
					allStates[13] = ((IStateManager)this.MenuProps.TopLevelParentItemStyle).SaveViewState();
				if (MenuProps.HasTopLevelLeafItemStyle)
					allStates[14] = ((IStateManager)this.MenuProps.TopLevelLeafItemStyle).SaveViewState();
				if (MenuProps.HasParentItemStyle)
					allStates[15] = ((IStateManager)this.MenuProps.ParentItemStyle).SaveViewState();
				if (MenuProps.HasLeafItemStyle)
					allStates[16] = ((IStateManager)this.MenuProps.LeafItemStyle).SaveViewState();
				if (MenuProps.HasTopLevelHoverItemStyle)
					allStates[17] = ((IStateManager)this.MenuProps.TopLevelHoverItemStyle).SaveViewState();
				if (MenuProps.HasHeaderStyle)
					allStates[18] = ((IStateManager)this.MenuProps.HeaderStyle).SaveViewState();

			}
			else
			{
				// Tree layout uses 18 slots, 0 to 17.
				allStates = new object[18]; // disabled from TreeProps, hovernode, island, leaf, nodeEdit, node, parent, root, selected

				allStates[0] = rootState;
				allStates[1] = expandeffectsState;
				allStates[2] = styleState;
				allStates[3] = stylesState;
				allStates[4] = clientSideEventsState;
				allStates[5] = itemsState;
				allStates[6] = levelsState;
				// Margins and paddings occupy slots 7 and 8 only in the tree layout. In the menu
				// layout those slots hold styles.
				allStates[7] = nodeMarginsState;
				allStates[8] = nodePaddingsState;

				if (TreeProps.HasDisabledStyle)
					allStates[9] = ((IStateManager)this.TreeProps.DisabledStyle).SaveViewState();
			
				if (TreeProps.HasHoverNodeStyle)
					allStates[10] = ((IStateManager)this.TreeProps.HoverNodeStyle).SaveViewState();
			
				if (TreeProps.HasIslandStyle)
					allStates[11] = ((IStateManager)this.TreeProps.IslandStyle).SaveViewState();
			
				if (TreeProps.HasLeafNodeStyle)
					allStates[12] = ((IStateManager)this.TreeProps.LeafNodeStyle).SaveViewState();
			
				if (TreeProps.HasNodeEditStyle)
					allStates[13] = ((IStateManager)this.TreeProps.NodeEditStyle).SaveViewState();
			
				if (TreeProps.HasNodeStyle)
					allStates[14] = ((IStateManager)this.TreeProps.NodeStyle).SaveViewState();
			
				if (TreeProps.HasParentNodeStyle)
					allStates[15] = ((IStateManager)this.TreeProps.ParentNodeStyle).SaveViewState();
			
				if (TreeProps.HasRootNodeStyle)
					allStates[16] = ((IStateManager)this.TreeProps.RootNodeStyle).SaveViewState();
			
				if (TreeProps.HasSelectedNodeStyle)
					allStates[17] = ((IStateManager)this.TreeProps.SelectedNodeStyle).SaveViewState();
			
			}

			return allStates;
		}
		#endregion

	}
}
