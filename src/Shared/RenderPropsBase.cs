using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Base of the render properties of a control: a view state bag plus the names the renderers use.
	/// </summary>
	public abstract class RenderPropsBase
	{
		private StateBag viewState = new StateBag();
		private bool isTrackingViewState;

		/// <summary>
		/// True for an unregistered (trial) copy; the renderers then show the trial notice.
		/// </summary>
		protected internal bool demo;

		/// <summary>
		/// The view state of the properties.
		/// </summary>
		protected StateBag ViewState
		{
			get { return viewState; }
		}

		/// <summary>
		/// True once TrackViewState has been called.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		/// <summary>
		/// Starts tracking changes to the view state.
		/// </summary>
		public void TrackViewState()
		{
			isTrackingViewState = true;
			((IStateManager)viewState).TrackViewState();
		}

		/// <summary>
		/// The client-side name of the control (its UniqueID without separators).
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The UniqueID of the control.
		/// </summary>
		public string UniqueID { get; set; }

		/// <summary>
		/// Whether the renderers leave out line breaks and indentation. The default is true.
		/// </summary>
		public bool CompactRendering
		{
			get
			{
				object o = viewState["CompactRendering"];
				return (o == null) ? true : (bool)o;
			}
			set { viewState["CompactRendering"] = value; }
		}

		/// <summary>
		/// The URL of the common script file; null when not set.
		/// </summary>
		public string JavaScriptFileNameCommon
		{
			get { return (string)viewState["JavaScriptFileNameCommon"]; }
			set { viewState["JavaScriptFileNameCommon"] = value; }
		}
	}
}
