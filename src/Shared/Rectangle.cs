using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Four Unit values, one per side, kept in view state.
	/// </summary>
	public class Rectangle : IStateManager
	{
		private StateBag viewState;
		private string prefix;

		/// <summary>
		/// Creates a rectangle with its own view state.
		/// </summary>
		public Rectangle() : this(new StateBag(), "")
		{
		}

		/// <summary>
		/// Creates a rectangle kept in the given view state under keys that start with prefix.
		/// </summary>
		internal Rectangle(StateBag viewState, string prefix)
		{
			this.viewState = viewState;
			this.prefix = prefix;
		}

		private Unit Get(string key)
		{
			object o = viewState[prefix + key];
			return (o == null) ? Unit.Empty : (Unit)o;
		}

		/// <summary>
		/// The top side.
		/// </summary>
		[NotifyParentProperty(true)]
		public Unit Top
		{
			get { return Get("Top"); }
			set { viewState[prefix + "Top"] = value; }
		}

		/// <summary>
		/// The left side.
		/// </summary>
		[NotifyParentProperty(true)]
		public Unit Left
		{
			get { return Get("Left"); }
			set { viewState[prefix + "Left"] = value; }
		}

		/// <summary>
		/// The bottom side.
		/// </summary>
		[NotifyParentProperty(true)]
		public Unit Bottom
		{
			get { return Get("Bottom"); }
			set { viewState[prefix + "Bottom"] = value; }
		}

		/// <summary>
		/// The right side.
		/// </summary>
		[NotifyParentProperty(true)]
		public Unit Right
		{
			get { return Get("Right"); }
			set { viewState[prefix + "Right"] = value; }
		}

		/// <summary>
		/// True when no side has a value.
		/// </summary>
		public bool IsEmpty()
		{
			return Top.IsEmpty && Left.IsEmpty && Bottom.IsEmpty && Right.IsEmpty;
		}

		/// <summary>
		/// Starts tracking changes to the view state.
		/// </summary>
		public void TrackViewState()
		{
			((IStateManager)viewState).TrackViewState();
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)viewState).IsTrackingViewState; }
		}

		void IStateManager.LoadViewState(object state)
		{
			((IStateManager)viewState).LoadViewState(state);
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			TrackViewState();
		}
	}

	/// <summary>
	/// The margin around an element.
	/// </summary>
	public class Margin : Rectangle
	{
		/// <summary>
		/// Creates an empty margin.
		/// </summary>
		public Margin()
		{
		}

		internal Margin(StateBag viewState, string prefix) : base(viewState, prefix)
		{
		}
	}

	/// <summary>
	/// The padding inside an element.
	/// </summary>
	public class Padding : Rectangle
	{
		/// <summary>
		/// Creates an empty padding.
		/// </summary>
		public Padding()
		{
		}

		internal Padding(StateBag viewState, string prefix) : base(viewState, prefix)
		{
		}
	}
}
