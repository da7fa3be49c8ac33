namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Mouse cursors a style can set. The CSS value is the name in lower case with a hyphen
	/// before each inner capital (NeResize is "ne-resize"); Hand is written as "pointer".
	/// </summary>
	public enum Cursors
	{
		/// <summary>The default cursor (an arrow).</summary>
		Default,
		/// <summary>The browser chooses the cursor.</summary>
		Auto,
		/// <summary>A hand, written as "pointer".</summary>
		Hand,
		/// <summary>A pointing hand.</summary>
		Pointer,
		/// <summary>A cross hair.</summary>
		Crosshair,
		/// <summary>Something can be moved.</summary>
		Move,
		/// <summary>Text can be selected.</summary>
		Text,
		/// <summary>The program is busy.</summary>
		Wait,
		/// <summary>Help is available.</summary>
		Help,
		/// <summary>The program is busy in the background.</summary>
		Progress,
		/// <summary>The action is not allowed.</summary>
		NotAllowed,
		/// <summary>The dragged item cannot be dropped here.</summary>
		NoDrop,
		/// <summary>Resize towards the north.</summary>
		NResize,
		/// <summary>Resize towards the north-east.</summary>
		NeResize,
		/// <summary>Resize towards the east.</summary>
		EResize,
		/// <summary>Resize towards the south-east.</summary>
		SeResize,
		/// <summary>Resize towards the south.</summary>
		SResize,
		/// <summary>Resize towards the south-west.</summary>
		SwResize,
		/// <summary>Resize towards the west.</summary>
		WResize,
		/// <summary>Resize towards the north-west.</summary>
		NwResize,
		/// <summary>A column can be resized.</summary>
		ColResize,
		/// <summary>A row can be resized.</summary>
		RowResize,
		/// <summary>Scroll in any direction.</summary>
		AllScroll
	}

	/// <summary>
	/// Which settings a saved preset holds.
	/// </summary>
	public enum PresetType
	{
		/// <summary>Appearance and behavior settings.</summary>
		All,
		/// <summary>Appearance settings (styles, images) only.</summary>
		Appearance,
		/// <summary>Behavior settings only.</summary>
		Behavior
	}

	/// <summary>
	/// Kind of a licensed product.
	/// </summary>
	public enum ProductType
	{
		/// <summary>A single component.</summary>
		Component,
		/// <summary>A suite of components.</summary>
		Suite
	}
}
