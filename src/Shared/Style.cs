using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A web control style with a background image, custom CSS rules, a cursor, per-side borders,
	/// margin and padding. These extra settings live in the style's view state under keys that
	/// start with "ig.", so they copy, merge, reset and round-trip together with the framework ones.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		/// <summary>
		/// All extra settings share the framework's StateBag. This prefix is the only thing that
		/// separates them, and OwnKeys, CopyFrom, MergeWith and Reset rely on it.
		/// </summary>
		internal const string Prefix = "ig.";

		private BorderDetails borderDetails;
		private Margin margin;
		private Padding padding;

		/// <summary>
		/// Creates an empty style.
		/// </summary>
		public Style()
		{
		}

		/// <summary>
		/// Creates an empty style that tracks its view state from the start when isTrackingViewState is true.
		/// </summary>
		public Style(bool isTrackingViewState)
		{
			// Tracking from the start marks every later assignment dirty, so it is saved with view
			// state.
			if (isTrackingViewState)
				TrackViewState();
		}

		internal bool IsSet(string key)
		{
			// A key counts as set once any value is stored, even one equal to the default. Only
			// Reset removes it.
			return ViewState[Prefix + key] != null;
		}

		private ArrayList OwnKeys()
		{
			ArrayList keys = new ArrayList();
			// Keys are collected into a list first, so callers can add or remove StateBag items
			// while walking the result; Reset does exactly that.
			foreach (string key in ViewState.Keys)
				if (key.StartsWith(Prefix))
					keys.Add(key);
			return keys;
		}

		/// <summary>
		/// The URL of the background image; a bare file name is taken from the image directory.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string BackgroundImage
		{
			get
			{
				object o = ViewState[Prefix + "BackgroundImage"];
				return (o == null) ? "" : (string)o;
			}
			set { ViewState[Prefix + "BackgroundImage"] = value; }
		}

		/// <summary>
		/// CSS declarations appended as they are to the rendered style.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CustomRules
		{
			get
			{
				object o = ViewState[Prefix + "CustomRules"];
				return (o == null) ? "" : (string)o;
			}
			set { ViewState[Prefix + "CustomRules"] = value; }
		}

		/// <summary>
		/// The mouse cursor; rendered only once it has been set.
		/// </summary>
		[DefaultValue(Cursors.Default), NotifyParentProperty(true)]
		public Cursors Cursor
		{
			get
			{
				object o = ViewState[Prefix + "Cursor"];
				return (o == null) ? Cursors.Default : (Cursors)o;
			}
			set { ViewState[Prefix + "Cursor"] = value; }
		}

		/// <summary>
		/// Color, style and width of each border side.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public BorderDetails BorderDetails
		{
			get
			{
				// The sub-objects keep no values of their own. They read and write this StateBag
				// under a longer "ig." prefix, so their sides are among OwnKeys and copy, merge,
				// reset and round-trip with the style. Reset leaves the cached object valid.
				if (borderDetails == null)
					borderDetails = new BorderDetails(ViewState, Prefix + "BorderDetails.");
				return borderDetails;
			}
		}

		/// <summary>
		/// The margin around the element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Margin Margin
		{
			get
			{
				if (margin == null)
					margin = new Margin(ViewState, Prefix + "Margin.");
				return margin;
			}
		}

		/// <summary>
		/// The padding inside the element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Padding Padding
		{
			get
			{
				if (padding == null)
					padding = new Padding(ViewState, Prefix + "Padding.");
				return padding;
			}
		}

		/// <summary>
		/// True when no setting of the style has been set.
		/// </summary>
		public new bool IsEmpty()
		{
			// base.IsEmpty sees only the framework's settings; any "ig." key makes the style
			// non-empty.
			return base.IsEmpty && OwnKeys().Count == 0;
		}

		/// <summary>
		/// Marks the whole style as changed so that all of it is saved in view state.
		/// </summary>
		public void SetDirty()
		{
			// This marks every stored item dirty, so all of it is saved, not just what changed
			// since tracking began.
			ViewState.SetDirty(true);
			// the framework's own SetDirty (internal in .NET, public in Mono) also marks its set properties for saving
			MethodInfo frameworkSetDirty = typeof(System.Web.UI.WebControls.Style).GetMethod("SetDirty", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (frameworkSetDirty != null)
				frameworkSetDirty.Invoke(this, null);
		}

		/// <summary>
		/// Copies the settings that are set on s into this style.
		/// </summary>
		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			Style style = s as Style;
			// Keys not set on s are left as they are here. Copying a style onto itself is skipped.
			if (style != null && style != this)
				foreach (string key in style.OwnKeys())
					ViewState[key] = style.ViewState[key];
		}

		/// <summary>
		/// Copies the settings that are set on s and not set on this style.
		/// </summary>
		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			base.MergeWith(s);
			Style style = s as Style;
			if (style != null && style != this)
				foreach (string key in style.OwnKeys())
					if (ViewState[key] == null)
						ViewState[key] = style.ViewState[key];
		}

		/// <summary>
		/// Clears every setting of the style.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Only "ig." keys are removed here; the framework's own settings were cleared by
			// base.Reset.
			foreach (string key in OwnKeys())
				ViewState.Remove(key);
		}
	}

	/// <summary>
	/// Color, style and width of each side of a border.
	/// </summary>
	public class BorderDetails
	{
		private StateBag viewState;
		private string prefix;

		internal BorderDetails(StateBag viewState, string prefix)
		{
			this.viewState = viewState;
			this.prefix = prefix;
		}

		private Color GetColor(string key)
		{
			// The cast relies on the key having been written only by the matching typed setter
			// below.
			object o = viewState[prefix + key];
			return (o == null) ? Color.Empty : (Color)o;
		}

		private BorderStyle GetStyle(string key)
		{
			object o = viewState[prefix + key];
			return (o == null) ? BorderStyle.NotSet : (BorderStyle)o;
		}

		private Unit GetWidth(string key)
		{
			object o = viewState[prefix + key];
			return (o == null) ? Unit.Empty : (Unit)o;
		}

		/// <summary>Color of the top border.</summary>
		[NotifyParentProperty(true)]
		public Color ColorTop { get { return GetColor("ColorTop"); } set { viewState[prefix + "ColorTop"] = value; } }

		/// <summary>Color of the left border.</summary>
		[NotifyParentProperty(true)]
		public Color ColorLeft { get { return GetColor("ColorLeft"); } set { viewState[prefix + "ColorLeft"] = value; } }

		/// <summary>Color of the bottom border.</summary>
		[NotifyParentProperty(true)]
		public Color ColorBottom { get { return GetColor("ColorBottom"); } set { viewState[prefix + "ColorBottom"] = value; } }

		/// <summary>Color of the right border.</summary>
		[NotifyParentProperty(true)]
		public Color ColorRight { get { return GetColor("ColorRight"); } set { viewState[prefix + "ColorRight"] = value; } }

		/// <summary>Style of the top border.</summary>
		[NotifyParentProperty(true)]
		public BorderStyle StyleTop { get { return GetStyle("StyleTop"); } set { viewState[prefix + "StyleTop"] = value; } }

		/// <summary>Style of the left border.</summary>
		[NotifyParentProperty(true)]
		public BorderStyle StyleLeft { get { return GetStyle("StyleLeft"); } set { viewState[prefix + "StyleLeft"] = value; } }

		/// <summary>Style of the bottom border.</summary>
		[NotifyParentProperty(true)]
		public BorderStyle StyleBottom { get { return GetStyle("StyleBottom"); } set { viewState[prefix + "StyleBottom"] = value; } }

		/// <summary>Style of the right border.</summary>
		[NotifyParentProperty(true)]
		public BorderStyle StyleRight { get { return GetStyle("StyleRight"); } set { viewState[prefix + "StyleRight"] = value; } }

		/// <summary>Width of the top border.</summary>
		[NotifyParentProperty(true)]
		public Unit WidthTop { get { return GetWidth("WidthTop"); } set { viewState[prefix + "WidthTop"] = value; } }

		/// <summary>Width of the left border.</summary>
		[NotifyParentProperty(true)]
		public Unit WidthLeft { get { return GetWidth("WidthLeft"); } set { viewState[prefix + "WidthLeft"] = value; } }

		/// <summary>Width of the bottom border.</summary>
		[NotifyParentProperty(true)]
		public Unit WidthBottom { get { return GetWidth("WidthBottom"); } set { viewState[prefix + "WidthBottom"] = value; } }

		/// <summary>Width of the right border.</summary>
		[NotifyParentProperty(true)]
		public Unit WidthRight { get { return GetWidth("WidthRight"); } set { viewState[prefix + "WidthRight"] = value; } }
	}
}
