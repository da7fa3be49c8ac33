using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;


namespace Infragistics.WebUI.UltraWebNavigator 
{
	/// <summary>
	/// Class that holds the parameters used by the Tree control in order to render
	/// its appareance.  Changes in the properties before or during render will effect
	/// the rendered output of the Tree.
	/// </summary>	
	public class TreeRenderProps
	{
		#region Private Components

		/// <summary>
		/// Supplies the view state behind AllowDrag and AllowDrop and the tracking flag used when
		/// styles are created. A null value throws in the constructor, where SelectedNodeStyle is
		/// first read.
		/// </summary>
		RenderProps rp;

		//The following variables are to match the property grid to the order that the 
		// Infragistics grid displays the setting.
		private string javaScriptFileName = "";
		/// <summary>
		/// These are plain fields, not entries in rp.ViewState as AllowDrag and AllowDrop are.
		/// </summary>
		private string defaultSelectedImage = null;
		private string nodeEditClass = null;
		private string nodeClass = null;
		private string disabledClass = null;
		private string rootNodeClass = null;
		private string parentNodeClass = null;
		private string leafNodeClass = null;
		private string selectedNodeClass = null;
		private string hoverNodeClass = null;
		private string islandClass = null;

		//The following are the picture indicator properties
		internal char[] displayChain;

		/// <summary>
		/// Each style stays null until its getter is first read. The matching Has* property reports
		/// whether that has happened.
		/// </summary>
		private Style nodeEditStyle = null;
		private Style disabledStyle = null;
		private Style islandStyle = null;
		private Style nodeStyle = null;
		private Style rootNodeStyle = null;
		private Style parentNodeStyle = null;
		private Style leafNodeStyle = null;
		private Style hoverNodeStyle = null;
		private Style selectedNodeStyle = null;

		#endregion Private Components

		internal TreeRenderProps(RenderProps rp)
		{
			this.rp = rp;
			// Reading SelectedNodeStyle forces it to be created here, so HasSelectedNodeStyle is
			// true for every instance. It takes rp's tracking flag as it is at construction.
			Style selectedStyle = SelectedNodeStyle;
		}

		#region UI Properties




		/// <summary>
		/// The filename of the javascript file with the implementation.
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
		/// The image to use for selection when on Nav 4.
		/// </summary>
		public string DefaultSelectedImage
		{
			get{return defaultSelectedImage;}
			set{defaultSelectedImage = value;}
		}



		/// <summary>
		/// Whether Nodes of the Tree can be dragged.
		/// </summary>
		public bool AllowDrag
		{
			get
			{
				// A missing entry reads as false. A stored value that is not a bool makes the cast
				// throw.
				object o = this.rp.ViewState["AllowDrag"];
				return (o != null) && (bool)o;
			}			
			set
			{
				this.rp.ViewState["AllowDrag"] = value;
			}
		}
		/// <summary>
		/// Whether Nodes can be dropped onto the Tree.
		/// </summary>
		public bool AllowDrop
		{
			get
			{
				// Same rule as AllowDrag: a missing entry reads as false.
				object o = this.rp.ViewState["AllowDrop"];
				return (o != null) && (bool)o;
			}			
			set
			{
				this.rp.ViewState["AllowDrop"] = value;
			}
		}
		#endregion  NodeSettings Properties

		#region UI Class Properties

		/// <summary>
		/// Style class that will be applied to disabled nodes on the UltraWebTree control.  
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

		public string NodeEditClass
		{
			get
			{
				return this.nodeEditClass;
			}
			set
			{
				this.nodeEditClass = value;
			}
		}

		/// <summary>
		/// Style class that will be applied to the island of the UltraWebTree control.  
		/// </summary>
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
		/// Style class that should be used for ALL Nodes on the UltraWebTree control.  This class is
		/// applied to the outermost TD around each Node as well as its child Nodes.  User 
		/// RootNode/ParentNode/LeafNode classes to allow more granular control of the appearance
		/// of the Node.
		/// </summary>
		public string NodeClass
		{
			get
			{
				return this.nodeClass;
			}
			set
			{
				this.nodeClass = value;
			}
		}

		/// <summary>
		/// Style class that should be used for RootNodes on the UltraWebTree control.  This class is used
		/// to determine the appearance of a node that is at the root of the tree.  If the node is a root
		/// node, this class will override the NodeClass class.
		/// </summary>
		public string RootNodeClass
		{
			get
			{
				return this.rootNodeClass;
			}
			set
			{
				this.rootNodeClass = value;
			}
		}

		/// <summary>
		/// Style class that should be used for ParentNodes on the UltraWebTree control.  This class is used
		/// to determine the appearance of a node that is a parent of other nodes.  If the node is a parent
		/// node, this class will override the NodeClass class.
		/// </summary>
		public string ParentNodeClass
		{
			get
			{
				return this.parentNodeClass;
			}
			set
			{
				this.parentNodeClass = value;
			}
		}

		/// <summary>
		/// Style class that should be used for LeafNodes on the UltraWebTree control.  This class is used
		/// to determine the appearance of a node that is at the end of a branch.  If the node is a leaf
		/// node, this class will override the NodeClass class.
		/// </summary>
		public string LeafNodeClass
		{
			get
			{
				return this.leafNodeClass;
			}
			set
			{
				this.leafNodeClass = value;
			}
		}

		/// <summary>
		/// Style class that should be used for the SelectedNode on the UltraWebTree.
		/// </summary>
		public string SelectedNodeClass
		{
			get
			{
				return this.selectedNodeClass;
			}
			set
			{
				this.selectedNodeClass = value;
			}
		}

		/// <summary>
		/// Style class that should be used for the HoverNode on the UltraWebTree.
		/// </summary>
		public string HoverNodeClass
		{
			get
			{
				return this.hoverNodeClass;
			}
			set
			{
				this.hoverNodeClass = value;
			}
		}
		#endregion Nodes Class Properties

		#region UI Styles

		public Style NodeEditStyle
		{
			get
			{
				if ( this.nodeEditStyle == null )
				{
					// The style takes rp's tracking flag at the moment of first access. If rp is
					// already tracking, the style starts tracking at once, so later changes to it
					// are recorded. A style created before rp tracks is never switched to tracking
					// by this getter.
					this.nodeEditStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.nodeEditStyle).TrackViewState();
				}
				return nodeEditStyle;
			}
		}

		/// <summary>
		/// Tests the field directly, so checking never creates a style. Reading NodeEditStyle
		/// instead would make this true.
		/// </summary>
		public bool HasNodeEditStyle
		{
			get
			{
				return (this.nodeEditStyle != null );
			}
		}



		/// <summary>
		/// Used to set the look of Nodes when disabled.
		/// </summary>
		public Style DisabledStyle
		{
			get
			{
				if ( this.disabledStyle == null )
				{
					// Same lazy, tracking-aware creation as NodeEditStyle.
					this.disabledStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.disabledStyle).TrackViewState();
				}
				return this.disabledStyle;
			}
		}
		/// <summary>
		/// True only once DisabledStyle has been read.
		/// </summary>
		public bool HasDisabledStyle
		{
			get
			{
				return ( this.disabledStyle != null );
			}
		}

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

		public bool HasIslandStyle
		{
			get
			{
				return ( this.islandStyle != null );
			}
		}

		/// <summary>
		/// Used to set the appearence of the Nodes when they are not hovered.
		/// </summary>
		public Style NodeStyle
		{
			get
			{
				if ( this.nodeStyle == null )
				{
					// Same lazy, tracking-aware creation as NodeEditStyle. Root, parent and leaf
					// styles each follow the same pattern.
					this.nodeStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.nodeStyle).TrackViewState();
				}
				return this.nodeStyle;
			}
		}

		public bool HasNodeStyle
		{
			get
			{
				return ( this.nodeStyle != null );
			}
		}

		public Style RootNodeStyle
		{
			get
			{
				if ( this.rootNodeStyle == null )
				{
					this.rootNodeStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.rootNodeStyle).TrackViewState();
				}
				return this.rootNodeStyle;
			}
		}

		public bool HasRootNodeStyle
		{
			get
			{
				return ( this.rootNodeStyle != null );
			}
		}

		public Style ParentNodeStyle
		{
			get
			{
				if ( this.parentNodeStyle == null )
				{
					this.parentNodeStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.parentNodeStyle).TrackViewState();
				}
				return this.parentNodeStyle;
			}
		}

		public bool HasParentNodeStyle
		{
			get
			{
				return ( this.parentNodeStyle != null );
			}
		}

		public Style LeafNodeStyle
		{
			get
			{
				if ( this.leafNodeStyle == null )
				{
					this.leafNodeStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.leafNodeStyle).TrackViewState();
				}
				return this.leafNodeStyle;
			}
		}

		public bool HasLeafNodeStyle
		{
			get
			{
				return ( this.leafNodeStyle != null );
			}
		}

		/// <summary>
		/// Used to set the appearence of the Nodes when they are hovered.
		/// </summary>
		public Style HoverNodeStyle
		{
			get
			{
				if ( this.hoverNodeStyle == null )
				{
					// Created on first access with rp's tracking state at that moment, as the
					// other styles are.
					this.hoverNodeStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.hoverNodeStyle).TrackViewState();
				}
				return this.hoverNodeStyle;
			}
		}

		public bool HasHoverNodeStyle
		{
			get
			{
				return ( this.hoverNodeStyle != null );
			}
		}

		public Style SelectedNodeStyle
		{
			get
			{
				if ( this.selectedNodeStyle == null )
				{
					this.selectedNodeStyle = new Style( ((IStateManager)rp).IsTrackingViewState );
					if ( ((IStateManager)rp).IsTrackingViewState )
						((IStateManager)this.selectedNodeStyle).TrackViewState();
				}
				return this.selectedNodeStyle;
			}
		}

		/// <summary>
		/// Always true after construction, because the constructor reads SelectedNodeStyle.
		/// </summary>
		public bool HasSelectedNodeStyle
		{
			get
			{
				return ( this.selectedNodeStyle != null );
			}
		}

		#endregion Expansion Indicator Styles
	}
}
