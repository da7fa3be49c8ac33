namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Which kind of browser the control renders for.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>Decided from the requesting browser.</summary>
		Auto,
		/// <summary>DHTML rendering.</summary>
		UpLevel,
		/// <summary>Plain HTML rendering.</summary>
		DownLevel
	}

	/// <summary>
	/// Whether check boxes are shown.
	/// </summary>
	public enum CheckBoxes
	{
		/// <summary>Inherited from the level or the control.</summary>
		NotSet,
		/// <summary>No check box.</summary>
		False,
		/// <summary>Check box shown.</summary>
		True
	}

	/// <summary>
	/// The kind of control being rendered.
	/// </summary>
	public enum ComponentTarget
	{
		/// <summary>Tree with expandable islands.</summary>
		HierarchicalTree,
		/// <summary>Tree drawn with lines.</summary>
		ClassicTree,
		/// <summary>Horizontal menu bar.</summary>
		HorizontalMenu,
		/// <summary>Vertical menu.</summary>
		VerticalMenu,
		/// <summary>Popup menu.</summary>
		PopupMenu
	}

	/// <summary>
	/// Kinds of tree events queued during post-back processing.
	/// </summary>
	public enum EventType
	{
		/// <summary>No event.</summary>
		None,
		/// <summary>A node was added.</summary>
		AddNode,
		/// <summary>A node was removed.</summary>
		RemoveNode,
		/// <summary>The selected node changed.</summary>
		SelectionChange,
		/// <summary>A node was expanded.</summary>
		ExpandNode,
		/// <summary>A node was collapsed.</summary>
		CollapseNode,
		/// <summary>A node's text was edited.</summary>
		EditNode,
		/// <summary>A node's check box changed.</summary>
		CheckNode,
		/// <summary>A node was dropped.</summary>
		DropNode
	}

	/// <summary>
	/// Animation used when a tree node expands.
	/// </summary>
	public enum ExpandAnimation
	{
		/// <summary>No animation.</summary>
		None,
		/// <summary>Speeds up.</summary>
		Accelerate,
		/// <summary>Slows down.</summary>
		Decelerate
	}

	/// <summary>
	/// Effect used when a submenu appears.
	/// </summary>
	public enum ExpandEffectType
	{
		/// <summary>No effect.</summary>
		NotSet,
		/// <summary>Fade in.</summary>
		Fade
	}

	/// <summary>
	/// What an XML file holds.
	/// </summary>
	public enum FileFlags
	{
		/// <summary>Styles and nodes/items.</summary>
		StylesAndItems,
		/// <summary>Styles only.</summary>
		StylesOnly,
		/// <summary>Nodes/items only.</summary>
		ItemsOnly
	}

	/// <summary>
	/// How child nodes are loaded on demand (0-2 are the values sent to the client; the rest are sent as 3).
	/// </summary>
	public enum LoadOnDemand
	{
		/// <summary>All nodes are sent with the page.</summary>
		None,
		/// <summary>The DemandLoad event fills a node on a post-back.</summary>
		Manual,
		/// <summary>Nodes are bound automatically on a post-back.</summary>
		Automatic,
		/// <summary>Manual, through smart callbacks.</summary>
		ManualSmartCallbacks,
		/// <summary>Automatic, through smart callbacks.</summary>
		AutomaticSmartCallbacks,
		/// <summary>Not set.</summary>
		NotSet
	}

	/// <summary>
	/// Horizontal alignment.
	/// </summary>
	public enum TextAlignment
	{
		/// <summary>Left.</summary>
		Left,
		/// <summary>Center.</summary>
		Center,
		/// <summary>Right.</summary>
		Right
	}

	/// <summary>
	/// Spacing of the top-level menu items.
	/// </summary>
	public enum TopItemSpacing
	{
		/// <summary>Items spread over the menu.</summary>
		Auto,
		/// <summary>Items packed together.</summary>
		Compact
	}

	/// <summary>
	/// Look and behaviour of the menu.
	/// </summary>
	public enum WebMenuStyle
	{
		/// <summary>Standard web look.</summary>
		WebStandard,
		/// <summary>Classic look.</summary>
		Classic,
		/// <summary>Windows client look.</summary>
		WinClient,
		/// <summary>Windows XP client look.</summary>
		XPClient,
		/// <summary>Visual Studio 2005 look.</summary>
		VS2005,
		/// <summary>Drill-down menu.</summary>
		DrillDown
	}

	/// <summary>
	/// Style presets of the menu.
	/// </summary>
	public enum WebMenuStylePresets
	{
		/// <summary>WebStandard.</summary>
		WebStandard,
		/// <summary>JetBlack.</summary>
		JetBlack,
		/// <summary>Office2003Silver.</summary>
		Office2003Silver,
		/// <summary>Office2003Blue.</summary>
		Office2003Blue,
		/// <summary>Office2003Olive.</summary>
		Office2003Olive,
		/// <summary>Win2000.</summary>
		Win2000,
		/// <summary>WinXPSilver.</summary>
		WinXPSilver,
		/// <summary>WinXPBlue.</summary>
		WinXPBlue,
		/// <summary>WinXPOlive.</summary>
		WinXPOlive,
		/// <summary>MSDN.</summary>
		MSDN
	}

	/// <summary>
	/// Kind of menu.
	/// </summary>
	public enum WebMenuTarget
	{
		/// <summary>Horizontal menu bar.</summary>
		HorizontalMenu,
		/// <summary>Vertical menu.</summary>
		VerticalMenu,
		/// <summary>Popup menu.</summary>
		PopupMenu
	}

	/// <summary>
	/// Style presets of the tree.
	/// </summary>
	public enum WebTreeStylePresets
	{
		/// <summary>Standard.</summary>
		Standard,
		/// <summary>ClassicTree.</summary>
		ClassicTree,
		/// <summary>MSDNTree.</summary>
		MSDNTree
	}

	/// <summary>
	/// Kind of tree.
	/// </summary>
	public enum WebTreeTarget
	{
		/// <summary>Tree with expandable islands.</summary>
		HierarchicalTree,
		/// <summary>Tree drawn with lines.</summary>
		ClassicTree
	}
}
