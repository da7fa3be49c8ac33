/*
 * Keeps the script handler text for five client-side menu events in a privately owned StateBag, so
 * the values travel with the page's view state. The bag is created on first access. The tracking
 * flag is remembered so that a bag created after TrackViewState still records changes. The
 * IStateManager members forward load, save and tracking to that bag. Reset, CopyFrom and
 * CopyFromSerializable fill all five properties at once; the last copies only handlers that are
 * set in the source.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebNavigator
{
    /// <summary>
    /// Summary description for MenuClientSideEvents.
    /// </summary>
    [Serializable()]
    public class MenuClientSideEvents : IStateManager
    {
        #region IStateManager Implementation
        /// <summary>
        /// Assembly-qualified type name of the design-time editor, shared by the Editor attribute
        /// on every handler property so each opens the same editor.
        /// </summary>
        private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.2, Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        /// <summary>
        /// Set by TrackViewState and read when the bag is created later, so a bag made after
        /// tracking began also tracks.
        /// </summary>
        private bool _isTrackingViewState;

        /// <summary>
        /// Null until a property is first read or written; SaveViewState returns null while it is
        /// still null.
        /// </summary>
        private StateBag _viewState;

        [
        Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("menuId"),
        DefaultValue(""),
        LocalizedDescription("LD_MenuClientSideEvents_P_InitializeMenu"),
        NotifyParentProperty(true),
        Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))
        ]
		public string InitializeMenu
		{
			get
			{
				// Returns null when no handler was ever stored under this key, and an empty string
				// after Reset; the other four properties follow the same pattern with their own
				// keys.
				object o = ViewState["InitializeMenu"];
				if ( o != null )
				{
					return (string) o;
				}

				return null;
			}
			set
			{
				// Once the bag is tracking, this assignment is recorded as a change and included
				// in SaveViewState's result.
				ViewState["InitializeMenu"] = value;
			}
		}

        [
        NotifyParentProperty(true),
        Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("menuId, itemId, bChecked"),
        LocalizedDescription("LD_MenuClientSideEvents_P_ItemChecked"),
        DefaultValue(""),
        Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string ItemChecked
        {
            get
            {
                object o = ViewState["ItemChecked"];
                if (o != null)
                {
                    return (string)o;
                }

                return null;
            }
            set
            {
                ViewState["ItemChecked"] = value;
            }
        }

        [
        Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("menuId, itemId"),
        DefaultValue(""),
        Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty(true),
        LocalizedDescription("LD_MenuClientSideEvents_P_ItemClick")
        ]
        public string ItemClick
        {
            get
            {
                object o = ViewState["ItemClick"];
                if (o != null)
                {
                    return (string)o;
                }

                return null;
            }
            set
            {
                ViewState["ItemClick"] = value;
            }
        }


        [
        NotifyParentProperty(true),
        DefaultValue(""),
        Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)),
        Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("menuId, itemId, bDisplay"),
        LocalizedDescription("LD_MenuClientSideEvents_P_SubMenuDisplay")
        ]
        public string SubMenuDisplay
        {
            get
            {
                object o = ViewState["SubMenuDisplay"];
                if (o != null)
                {
                    return (string)o;
                }

                return null;
            }
            set
            {
                ViewState["SubMenuDisplay"] = value;
            }
        }

        [
        NotifyParentProperty(true),
        LocalizedDescription("LD_MenuClientSideEvents_P_ItemHover"),
        Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("menuId, itemId, bHover"),
        DefaultValue(""),
        Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))
        ]
        public string ItemHover
        {
            get
            {
                object o = ViewState["ItemHover"];
                if (o != null)
                {
                    return (string)o;
                }

                return null;
            }
            set
            {
                ViewState["ItemHover"] = value;
            }
        }


        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Resets event handlers to empty strings
        /// </summary>
        public void Reset()
        {
            // Stores empty strings instead of leaving keys absent, so afterwards the getters
            // return "" rather than null, and while tracking the empty values are saved as
            // changes.
            InitializeMenu = "";
            ItemChecked = "";
            ItemClick = "";
            SubMenuDisplay = "";
            ItemHover = "";
        }

        public MenuClientSideEvents CopyFrom(MenuClientSideEvents passin)
        {
            // Copies all five values as they are, so a handler that is null in passin becomes null
            // here too, replacing whatever was set.
            this.InitializeMenu = passin.InitializeMenu;
            this.ItemChecked = passin.ItemChecked;
            this.SubMenuDisplay = passin.SubMenuDisplay;
            this.ItemClick = passin.ItemClick;
            this.ItemHover = passin.ItemHover;

            return passin;
        }

        internal MenuClientSideEvents CopyFromSerializable(MenuClientSideEvents passin)
        {
            // Only handlers set in passin are copied. For example, if passin has ItemClick = "f()"
            // and ItemHover = null, this object's ItemClick becomes "f()" and its ItemHover keeps
            // its current value. An empty string still counts as set and overwrites.
            if (passin.InitializeMenu != null) { this.InitializeMenu = passin.InitializeMenu; }
            if (passin.ItemChecked != null) { this.ItemChecked = passin.ItemChecked; }
            if (passin.ItemClick != null) { this.ItemClick = passin.ItemClick; }
            if (passin.SubMenuDisplay != null) { this.SubMenuDisplay = passin.SubMenuDisplay; }
            if (passin.ItemHover != null) { this.ItemHover = passin.ItemHover; }

            return passin;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]	
		protected StateBag ViewState
        {
            get
            {
                if (_viewState == null)
                {
                    // Key lookups are case-sensitive because ignoreCase is false, so "ItemClick"
                    // and "itemclick" would be separate entries.
                    _viewState = new StateBag(false /* ignoreCase */);
                    // Covers the case where TrackViewState ran before any property was touched;
                    // without it, values set afterwards would not be saved.
                    if (_isTrackingViewState)
                        ((IStateManager)_viewState).TrackViewState();
                }

                return _viewState;
            }
        }

		/// <summary>
		/// Gets a value indicating whether the object is currently keeping track of its view-state changes.
		/// </summary>
		bool IStateManager.IsTrackingViewState 
		{
			get 
			{
				return _isTrackingViewState;
			}
		}

		/// <summary>
		/// Loads the saved view-state for the object.
		/// </summary>
		void IStateManager.LoadViewState(object savedState) 
		{
			((IStateManager)ViewState).LoadViewState(savedState);
		}

		/// <summary>
		/// Returns the view-state changes made since the object started tracking its view-state.
		/// </summary>
		object IStateManager.SaveViewState() 
		{
			if (_viewState != null)
				return ((IStateManager)_viewState).SaveViewState();

			return null;
		}

		/// <summary>
		/// Starts monitoring the object for changes to its view-state.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			// The flag is kept even when no bag exists yet, so the ViewState getter can start
			// tracking on the bag it creates.
			_isTrackingViewState = true;

			if (_viewState != null)
				((IStateManager)_viewState).TrackViewState();
		}
		#endregion IStateManager Implementation
	}
}
