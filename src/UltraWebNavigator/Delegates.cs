namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>Handles UltraWebTree.DemandLoad.</summary>
	public delegate void DemandLoadEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebTree.NodeAdded.</summary>
	public delegate void NodeAddedEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebTree.NodeBound.</summary>
	public delegate void NodeBoundEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebTree.NodeChanged.</summary>
	public delegate void NodeChangedEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebTree.NodeChecked.</summary>
	public delegate void NodeCheckedEventHandler(object sender, WebTreeNodeCheckedEventArgs e);
	/// <summary>Handles UltraWebTree.NodeClicked.</summary>
	public delegate void NodeClickedEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebTree.NodeCollapsed.</summary>
	public delegate void NodeCollapsedEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebTree.NodeDropped.</summary>
	public delegate void NodeDroppedEventHandler(object sender, WebTreeNodeDroppedEventArgs e);
	/// <summary>Handles UltraWebTree.NodeExpanded.</summary>
	public delegate void NodeExpandedEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebTree.NodeRemoved.</summary>
	public delegate void NodeRemovedEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebTree.NodeSelectionChanged.</summary>
	public delegate void NodeSelectionChangeEventHandler(object sender, WebTreeNodeEventArgs e);
	/// <summary>Handles UltraWebMenu.MenuItemBound.</summary>
	public delegate void MenuItemBoundEventHandler(object sender, WebMenuItemEventArgs e);
	/// <summary>Handles UltraWebMenu.MenuItemChecked.</summary>
	public delegate void MenuItemCheckedEventHandler(object sender, WebMenuItemCheckedEventArgs e);
	/// <summary>Handles UltraWebMenu.MenuItemClicked.</summary>
	public delegate void MenuItemClickedEventHandler(object sender, WebMenuItemEventArgs e);
}
