using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Infragistics.WebUI;

namespace Infragistics.WebUI.UltraWebNavigator 
{
	/// <summary>
	/// Client Side Event object
	/// </summary>
	[Serializable()]
	public class TreeClientSideEvents : IStateManager
	{
		
		/// <summary>
		/// The editor is named by an assembly-qualified string, so the design assembly is loaded
		/// only when the editor is requested. The name must match that assembly exactly or the
		/// editor is not found.
		/// </summary>
		private const string ClientSideEventEditor="Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#region Public Properties
				
		/// <summary>
		/// Fires when a node drag operation has started, before it has been canceled or handed off to a droppable. This event will fire only once for the nodes being dragged.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragStart")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragStart 
		{ 
			get
			{ 
				// Each property stores its handler under its own name. The bag is case-sensitive,
				// so changing a key means state saved under the old key is no longer read.
				object oResult = ViewState["DragStart"]; 
				if ( null != oResult ) return (string)oResult;
						
				// Null means never set and "" means cleared; CopyFromSerializable relies on this
				// difference.
				return null;
			}
			set
			{
				ViewState["DragStart"] = value;
			}
		}

		/// <summary>
		/// Fires on an interval when the element is being dragged.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drag")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string Drag 
		{ 
			get
			{ 
				object oResult = ViewState["Drag"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["Drag"] = value;
			}
		}

		/// <summary>
		/// Fires when a droppable element has had a dragged element released onto it, or when the dragged element is released onto the helper.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drop")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string Drop 
		{ 
			get
			{ 
				object oResult = ViewState["Drop"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["Drop"] = value;
			}
		}

		/// <summary>
		/// Fires when a node:drag operation has ended. This event will fire when the element(s) is dragged and dropped onto a droppable or not.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnd")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragEnd 
		{ 
			get
			{ 
				object oResult = ViewState["DragEnd"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["DragEnd"] = value;
			}
		}

		/// <summary>
		/// Fires when a draggable is dragged into the boundaries of this droppable. Also fires for every droppable (container) for each each draggable.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnter")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragEnter 
		{ 
			get
			{ 
				object oResult = ViewState["DragEnter"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["DragEnter"] = value;
			}
		}

		/// <summary>
		/// Fires when a draggable is dragged out of the boundaries of this droppable. Also fore for every droppable (container) for each each draggable.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragLeave")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragLeave 
		{ 
			get
			{ 
				object oResult = ViewState["DragLeave"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["DragLeave"] = value;
			}
		}

		/// <summary>
		/// Fires when a draggable is being hovered over this droppable. If the item being dragged is not draggable an event will not be fired.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragOver")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		public string DragOver 
		{ 
			get
			{ 
				object oResult = ViewState["DragOver"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["DragOver"] = value;
			}
		}

		/// <summary>
		/// Fires after edit begins in a node.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterBeginNodeEdit")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string AfterBeginNodeEdit 
		{ 
			get
			{ 
				object oResult = ViewState["AfterBeginNodeEdit"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["AfterBeginNodeEdit"] = value;
			}
		}
		/// <summary>
		/// Fires after edit ends in a node.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterEndNodeEdit")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string AfterEndNodeEdit 
		{ 
			get
			{ 
				object oResult = ViewState["AfterEndNodeEdit"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["AfterEndNodeEdit"] = value;
			}
		}
		/// <summary>
		/// Fires After the selected state of a node has changed.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeSelectionChange")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string AfterNodeSelectionChange 
		{ 
			get
			{ 
				object oResult = ViewState["AfterNodeSelectionChange"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["AfterNodeSelectionChange"] = value;
			}
		}
		/// <summary>
		/// Fires After a node is updated
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeUpdate")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string AfterNodeUpdate 
		{ 
			get
			{ 
				object oResult = ViewState["AfterNodeUpdate"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["AfterNodeUpdate"] = value;
			}
		}
		/// <summary>
		/// Fires Before edit begins in a node.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeBeginNodeEdit")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string BeforeBeginNodeEdit 
		{ 
			get
			{ 
				object oResult = ViewState["BeforeBeginNodeEdit"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["BeforeBeginNodeEdit"] = value;
			}
		}
		/// <summary>
		/// Fires before edit ends in a node, or before a node is rendered in edit mode.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeEndNodeEdit")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, newValue")]
		public string BeforeEndNodeEdit 
		{ 
			get
			{ 
				object oResult = ViewState["BeforeEndNodeEdit"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["BeforeEndNodeEdit"] = value;
			}
		}
		/// <summary>
		/// Fires before the selected state of a node changes.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeSelectionChange")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, oldNodeId, newNodeId")]
		public string BeforeNodeSelectionChange 
		{ 
			get
			{ 
				object oResult = ViewState["BeforeNodeSelectionChange"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["BeforeNodeSelectionChange"] = value;
			}		
		}
		/// <summary>
		/// Fires before a node is updated.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeUpdate")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, newValue")]
		public string BeforeNodeUpdate 
		{ 
			get
			{ 
				object oResult = ViewState["BeforeNodeUpdate"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["BeforeNodeUpdate"] = value;
			}
		}
		/// <summary>
		/// Fires when a nodes' checkbox has been checked or unchecked.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeChecked")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, bChecked")]
		public string NodeChecked 
		{ 
			get
			{ 
				object oResult = ViewState["NodeChecked"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["NodeChecked"] = value;
			}
		}
		/// <summary>
		/// Fires when a key is pressed while in edit mode.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyDown")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, keyCode")]
		public string EditKeyDown 
		{ 
			get
			{ 
				object oResult = ViewState["EditKeyDown"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["EditKeyDown"] = value;
			}		
		}
		/// <summary>
		/// Fires when a key is released while in edit mode.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyUp")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, keyCode")]
		public string EditKeyUp 
		{ 
			get
			{ 
				object oResult = ViewState["EditKeyUp"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["EditKeyUp"] = value;
			}
		}
		/// <summary>
		/// Fires when the tree is fully loaded.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_InitializeTree")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId")]
		public string InitializeTree 
		{ 
			get
			{ 
				object oResult = ViewState["InitializeTree"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["InitializeTree"] = value;
			}
		}
		/// <summary>
		/// Fires when a key is pressed.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyDown")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, keyCode")]
		public string KeyDown 
		{ 
			get
			{ 
				object oResult = ViewState["KeyDown"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["KeyDown"] = value;
			}		
		}
		/// <summary>
		/// Fires when a key is released.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyUp")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, keyCode")]
		public string KeyUp 
		{ 
			get
			{ 
				object oResult = ViewState["KeyUp"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["KeyUp"] = value;
			}
		}
		/// <summary>
		/// Fires when a node is clicked.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeClick")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, button")]
		public string NodeClick 
		{ 
			get
			{ 
				object oResult = ViewState["NodeClick"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["NodeClick"] = value;
			}
		}
		/// <summary>
		/// Fires after a node is collapsed.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeCollapse")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string NodeCollapse 
		{ 
			get
			{ 
				object oResult = ViewState["NodeCollapse"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["NodeCollapse"] = value;
			}
		}
		/// <summary>
		/// Fires after a node is expanded.
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeExpand")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string NodeExpand 
		{ 
			get
			{ 
				object oResult = ViewState["NodeExpand"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["NodeExpand"] = value;
			}
		}
		/// <summary>
		/// Fires When a node is expanded that has not yet been demand loaded 
		/// </summary>
		[LocalizedDescription("LD_TreeClientSideEvents_P_DemandLoad")]
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		public string DemandLoad 
		{ 
			get
			{ 
				object oResult = ViewState["DemandLoad"]; 
				if ( null != oResult ) return (string)oResult;
						
				return null;
			}
			set
			{
				ViewState["DemandLoad"] = value;
			}
		}
		#endregion
	
		#region ToString
		/// <summary>
		/// Returns a string representation of this TreeClientSideEvents object.
		/// </summary>
		public override string ToString()
		{
			
			// Always empty, whatever handlers are set.
			return "";
		}
		#endregion
 
		#region Reset
		/// <summary>
		/// Resets the properties on this object.
		/// </summary>
		public void Reset()
		{ 
			// Writes "" rather than null, so every property reads as set after Reset. A later
			// CopyFromSerializable from this object therefore overwrites all 25 handlers on the
			// target.
			AfterBeginNodeEdit="" ; 
			AfterEndNodeEdit="" ; 
			AfterNodeSelectionChange="" ; 
			AfterNodeUpdate="" ; 
			BeforeBeginNodeEdit="" ; 
			BeforeEndNodeEdit="" ; 
			BeforeNodeSelectionChange="";
			BeforeNodeUpdate="" ; 
			NodeChecked="";
			EditKeyDown="" ; 
			EditKeyUp="" ; 
			InitializeTree="" ; 
			KeyDown="" ; 
			KeyUp="";
			NodeClick="" ; 
			NodeCollapse="" ; 
			NodeExpand="" ; 
			DemandLoad="" ; 
			DragStart="" ; 
			Drag="" ; 
			Drop="" ; 
			DragEnd="" ; 
			DragEnter="" ; 
			DragLeave="" ; 
			DragOver="" ; 
		}
		#endregion

		#region CopyFrom
		/// <summary>
		/// Copies The values of the properties from the specified object into this object.
		/// </summary>
	    /// <param name="passin">The other TreeClientSideEvents object to copy the values from.</param>
		public TreeClientSideEvents CopyFrom(TreeClientSideEvents passin)
		{
			// A null argument throws. Null values are copied as well, so handlers the source lacks
			// are cleared here. Every property must appear here, in Reset and in
			// CopyFromSerializable.
			this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
			this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			this.AfterNodeUpdate = passin.AfterNodeUpdate;
			this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
			this.NodeChecked = passin.NodeChecked;
			this.EditKeyDown = passin.EditKeyDown;
			this.EditKeyUp = passin.EditKeyUp;
			this.InitializeTree = passin.InitializeTree;
			this.KeyDown = passin.KeyDown;
			this.KeyUp = passin.KeyUp;
			this.NodeClick = passin.NodeClick;
			this.NodeCollapse = passin.NodeCollapse;
			this.NodeExpand = passin.NodeExpand;
			this.DemandLoad = passin.DemandLoad;
			this.DragStart = passin.DragStart;
			this.Drag = passin.Drag;
			this.Drop = passin.Drop;
			this.DragEnd = passin.DragEnd;
			this.DragEnter = passin.DragEnter;
			this.DragLeave = passin.DragLeave;
			this.DragOver = passin.DragOver;
			return this;
		}

		/// <summary>
		/// Copies the non-null values of the specified object into this instance.
		/// </summary>
		/// <param name="passin">The other TreeClientSideEvents object to copy the values from.</param>
		internal TreeClientSideEvents CopyFromSerializable(TreeClientSideEvents passin)
		{
			// Only properties the source has set are copied, so unset ones keep this object's
			// values; "" counts as set and is copied.
			if ( passin.AfterBeginNodeEdit != null ) this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			if ( passin.AfterEndNodeEdit != null ) this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
			if ( passin.AfterNodeSelectionChange != null ) this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			if ( passin.AfterNodeUpdate != null ) this.AfterNodeUpdate = passin.AfterNodeUpdate;
			if ( passin.BeforeBeginNodeEdit != null ) this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			if ( passin.BeforeEndNodeEdit != null ) this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			if ( passin.BeforeNodeSelectionChange != null ) this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			if ( passin.BeforeNodeUpdate != null ) this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
			if ( passin.NodeChecked != null ) this.NodeChecked = passin.NodeChecked;
			if ( passin.EditKeyDown != null ) this.EditKeyDown = passin.EditKeyDown;
			if ( passin.EditKeyUp != null ) this.EditKeyUp = passin.EditKeyUp;
			if ( passin.InitializeTree != null ) this.InitializeTree = passin.InitializeTree;
			if ( passin.KeyDown != null ) this.KeyDown = passin.KeyDown;
			if ( passin.KeyUp != null ) this.KeyUp = passin.KeyUp;
			if ( passin.NodeClick != null ) this.NodeClick = passin.NodeClick;
			if ( passin.NodeCollapse != null ) this.NodeCollapse = passin.NodeCollapse;
			if ( passin.NodeExpand != null ) this.NodeExpand = passin.NodeExpand;
			if ( passin.DemandLoad != null ) this.DemandLoad = passin.DemandLoad;
			if ( passin.DragStart != null ) this.DragStart = passin.DragStart;
			if ( passin.Drag != null ) this.Drag = passin.Drag;
			if ( passin.Drop != null ) this.Drop = passin.Drop;
			if ( passin.DragEnd != null ) this.DragEnd = passin.DragEnd;
			if ( passin.DragEnter != null ) this.DragEnter = passin.DragEnter;
			if ( passin.DragLeave != null ) this.DragLeave = passin.DragLeave;
			if ( passin.DragOver != null ) this.DragOver = passin.DragOver;
			return this;
		}
		#endregion

		#region Implementation of IStateManager



		bool _isTrackingViewState;

		/// <summary>
		/// Created only on first access, so an object whose properties were never touched has no
		/// bag.
		/// </summary>
		StateBag _viewState;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected StateBag ViewState
		{
			get
			{
				if (this._viewState == null)
				{
					// A bag created after TrackViewState was called starts tracking at once, so
					// values set afterwards are saved.
					this._viewState = new StateBag( ignoreCase: false );
					if (this._isTrackingViewState)
					{
						((IStateManager) this._viewState).TrackViewState();
					}
				}
				return this._viewState;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this._isTrackingViewState;
			}
		}

		/// <summary>
		/// Goes through the property so the bag exists before loading, even if no property was
		/// touched yet.
		/// </summary>
		void IStateManager.LoadViewState( object savedState )
		{
			((IStateManager) ViewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			// Reads the field rather than the property so that saving does not create an empty
			// bag; null when no property was ever used.
			if (this._viewState != null)
			{
				return ((IStateManager) this._viewState).SaveViewState();
			}
			return null;
		}

		void IStateManager.TrackViewState()
		{
			// The flag is set before the bag check so a bag created later starts tracking in the
			// ViewState getter.
			this._isTrackingViewState = true;
			if (this._viewState != null)
			{
				((IStateManager) this._viewState).TrackViewState();
			}
		}

		#endregion
	}

}
