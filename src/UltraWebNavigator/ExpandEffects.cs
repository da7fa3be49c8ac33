/*
 * Holds the settings for an expand animation and keeps each one in a lazily created StateBag, so
 * the settings survive postbacks through the IStateManager methods. Each property getter returns a
 * fixed default when its key is absent, and each setter only stores the value. The owner calls
 * TrackViewState, LoadViewState to restore and SaveViewState to persist. Reset drops the bag, so
 * every property reads its default again.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class ExpandEffects : IStateManager
	{
		private bool _isTrackingViewState;
		private StateBag _viewState;

		public ExpandEffects()
		{
		}



		[DefaultValue(ExpandEffectType.NotSet),NotifyParentProperty(true)]
		public ExpandEffectType Type
		{
			get 
			{
				// A missing key means the value was never set or was cleared by Reset, so the
				// getter falls back to NotSet; the other properties follow the same pattern with
				// 300, 100, LightGray, 5, 200 and 1000.
				object o = this.ViewState["ExpandEffectType"];				
				if(o==null)
					return ExpandEffectType.NotSet;
				else 
					return (ExpandEffectType) o;
			}
			set 
			{
				this.ViewState["ExpandEffectType"] = value;
			}

		}

		[DefaultValue(300),NotifyParentProperty(true)]
		public int Duration
		{
			get 
			{
				object o = this.ViewState["Duration"];				
				if(o==null)
					return 300;
				else 
					return (int) o;
			}
			set 
			{
				this.ViewState["Duration"] = value;
			}
	        
		}

		[DefaultValue(100),NotifyParentProperty(true)]
		public int Opacity
		{
			get 
			{
				object o = this.ViewState["Opacity"];				
				if(o==null)
					return 100;
				else 
					return (int) o;
			}
			set 
			{
				this.ViewState["Opacity"] = value;
			}
	        
		}

		[DefaultValue(""),NotifyParentProperty(true)]
		public Color ShadowColor
		{
			get 
			{
				object o = this.ViewState["ShadowColor"];				
				if(o==null)
					return System.Drawing.Color.LightGray;
				else 
					return (System.Drawing.Color) o;
			}
			set 
			{
				this.ViewState["ShadowColor"] = value;
			}
	        
		}

		[DefaultValue(5),NotifyParentProperty(true)]
		public int ShadowWidth
		{
			get 
			{
				object o = this.ViewState["ShadowWidth"];				
				if(o==null)
					return 5;
				else 
					return (int) o;
			}
			set 
			{
				this.ViewState["ShadowWidth"] = value;
			}
	        
		}

		[DefaultValue(200),NotifyParentProperty(true)]
		public int Delay
		{
			get 
			{
				object o = this.ViewState["Delay"];				
				if(o==null)
					return 200;
				else 
					return (int) o;
			}
			set 
			{
				this.ViewState["Delay"] = value;
			}
	        
		}

		[DefaultValue(1000),NotifyParentProperty(true)]
		public int RemovalDelay
		{
			get 
			{
				object o = this.ViewState["RemovalDelay"];				
				if(o==null)
					return 1000;
				else 
					return (int) o;
			}
			set 
			{
				this.ViewState["RemovalDelay"] = value;
			}
	        
		}


		override public string ToString()
		{
			return "";
		}

		/// <summary>
		/// Discards every stored setting but keeps the tracking flag, so the next ViewState access
		/// builds a fresh bag that tracks again if tracking was on.
		/// </summary>
		public void Reset() 
		{

			this._viewState = null;

		}


	    #region State Management

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
	    protected StateBag ViewState 
		{
			get 
		    {
					
				// The bag is created on first use with case-sensitive keys. If tracking has
				// already begun, the new bag must track too, or later sets would not be marked
				// dirty and would be left out of saved state.
				if (this._viewState == null) 
				{
					this._viewState = new StateBag(false);
					if (this._isTrackingViewState)
						((IStateManager)this._viewState).TrackViewState();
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
		void IStateManager.LoadViewState(object savedState) 
		{
			((IStateManager)this.ViewState).LoadViewState(savedState);
		}
		object IStateManager.SaveViewState()
		{
	
			// When no property was ever read or set, no bag exists and null is saved, so nothing
			// goes into view state.
			if (this._viewState != null)
				return ((IStateManager)this._viewState).SaveViewState();
			else
				return null;		
		}
		void IStateManager.TrackViewState() 
		{
			this._isTrackingViewState = true; 
			if (this._viewState != null)
				((IStateManager)this._viewState).TrackViewState();
		}

	    #endregion

	}
}
