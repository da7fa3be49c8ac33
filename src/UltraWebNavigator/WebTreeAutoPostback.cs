namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Security.Permissions;
	using Infragistics.WebUI.Shared;
	using System.ComponentModel;


	/// <summary>
	/// After postback event handlers are being executed. It's state resets to the<br/>
	/// IntialState so the value of the properties must be preserved if need to take effect on multiple postbacks.
	/// </summary>
	public class WebTreeAutoPostback : System.Web.UI.IStateManager
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WebTreeAutoPostback()
		{
		}

        #region Properties

		/// <summary>
		/// When client asp.net automatically posts back on NodeDropped 
		///  event.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true)]
		[LocalizedDescriptionAttribute("LD_AutoPostBack_NodeDropped")]		
		public bool NodeDropped
		{
			get 
			{
				// An absent key means never set. It reads as true to match DefaultValue(true), so
				// the designer does not persist the default.
				if (ViewState["NodeDropped"] == null)
					return true;
				return (bool)ViewState["NodeDropped"];
			}
			// Once tracking is on, setting the value marks the key dirty so it is saved across
			// postback.
			set { ViewState["NodeDropped"] = value; }
		}

		/// <summary>
		/// When client asp.net automatically posts back on NodeExpanded
		///  event.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true)]
		[LocalizedDescriptionAttribute("LD_AutoPostBack_NodeExpanded")]				
		public bool NodeExpanded
		{
			get 
			{
				if (ViewState["NodeExpanded"] == null)
					return true;
				return (bool)ViewState["NodeExpanded"];
			}
			set { ViewState["NodeExpanded"] = value; }
		}

		/// <summary>
		/// When client asp.net automatically posts back on NodeCollapsed
		///  event.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true)]
		[LocalizedDescriptionAttribute("LD_AutoPostBack_NodeCollapsed")]						
		public bool NodeCollapsed
		{
			get 
			{
				if (ViewState["NodeCollapsed"] == null)
					return true;
				return (bool)ViewState["NodeCollapsed"];
			}
			set { ViewState["NodeCollapsed"] = value; }
		}

		/// <summary>
		/// When client asp.net automatically posts back on:<br/>
		/// 	NodeMoved<br/>
		/// 	NodeDropped<br/>
		/// 	NodeEdited<br/>
		/// 	Cut<br/>
		/// 	Copy<br/>
		/// 	Paste<br/>
		/// 	Hover<br/>
		/// 	Mouseover<br/>
		/// 	Anchor<br/>
		/// 	Chosen<br/>
		/// 	Selection<br/>
		/// 	MouseDown<br/> 
		/// 	MouseUp<br/>
		/// 	If these event occur an automatic postback is performed and no 
		/// 	further client server ajax roundtrips are considered.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(false)]
		[LocalizedDescriptionAttribute("LD_AutoPostBack_NodeChanged")]										
		public bool NodeChanged
		{
			get 
			{
				// Unlike the other flags, this one defaults to false, matching its DefaultValue.
				if (ViewState["NodeChanged"] == null)
					return false;
				return (bool)ViewState["NodeChanged"];
			}
			set { ViewState["NodeChanged"] = value; }
		}

		/// <summary>
		/// When client asp.net automatically posts back on NodeChecked
		///  event.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true)]
		[LocalizedDescriptionAttribute("LD_AutoPostBack_NodeChecked")]										
		public bool NodeChecked
		{
			get 
			{
				if (ViewState["NodeChecked"] == null)
					return true;
				return (bool)ViewState["NodeChecked"];
			}
			set { ViewState["NodeChecked"] = value; }
		}

		#endregion //Properties

        #region "Private Members"
		private bool isTrackingViewState = false;
		private System.Web.UI.StateBag _viewState;
        #endregion

        #region "Protected Members and Properties"
		protected bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
			set { this.isTrackingViewState = value; }
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected System.Web.UI.StateBag ViewState
		{
			get
			{
				if (this._viewState == null)
				{
					// The bag is created lazily and is case-sensitive. If tracking has already
					// begun, the new bag must track too, or values set afterwards would not be
					// marked dirty and would be lost on the next save.
					this._viewState = new System.Web.UI.StateBag(false);
					if (IsTrackingViewState) 
					{
                        ((System.Web.UI.IStateManager)this._viewState).TrackViewState();
					}
				}
				return this._viewState;
			}
		}
        
		/// <summary>
		/// Marks every existing key dirty, so the next save includes values set before tracking
		/// began. Does nothing if the bag was never created.
		/// </summary>
		internal void SetDirty() 
		{
			if (this._viewState != null) 
			{
				System.Collections.ICollection keys = _viewState.Keys;
				foreach (string key in keys) 
				{
					this._viewState.SetItemDirty(key, true);
				}
			}
		}
        #endregion

        // IStateManager interface implementation
        #region IStateManager interface implementation
		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get { return IsTrackingViewState; }
		}

		void System.Web.UI.IStateManager.LoadViewState(object savedState)
		{
			object[] lStateArray = null;
			
			if (savedState == null)
				return;
			
			// Expects the one-element array produced by SaveViewState.
			lStateArray = (object[])savedState;            
			
			if (lStateArray[0] != null)
			{
				((System.Web.UI.IStateManager)ViewState).LoadViewState(lStateArray[0]);
			}	
		}

		object System.Web.UI.IStateManager.SaveViewState()
		{            
            // Always returns a one-element array. Slot 0 stays null when no bag exists, and
            // LoadViewState skips a null slot.
            object[] lStateArray = new object[1];

			if (this._viewState != null)
			{
                lStateArray[0] = ((System.Web.UI.IStateManager)_viewState).SaveViewState();
			}
			return lStateArray;
		}

		void System.Web.UI.IStateManager.TrackViewState()
		{
			// The flag is set first so that a bag created later by the ViewState getter also
			// starts tracking.
			IsTrackingViewState = true;

			if (this._viewState != null)			
				((System.Web.UI.IStateManager)this._viewState).TrackViewState();
		}
        #endregion
        public override string ToString()
        {
            return "";
        }
    }

	internal class UltraTreeEditor : ComponentEditor
	{
		internal UltraTreeEditor()
		{		
		}

		internal bool EditComponent(object o)
		{			
			return this.EditComponent(null, o);
		}

		public override bool EditComponent(System.ComponentModel.ITypeDescriptorContext desc, object o)
		{
			UltraWebTree ultraWebTree = (UltraWebTree)o;
			string fileUrl = ultraWebTree.FileUrl;
			return true;
		}
	}	
}
