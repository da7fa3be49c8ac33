/*
 * Event data for menu items: the base type exposes the item, and the checked variant adds the
 * item's previous checked state. Both constructors are internal, so only this assembly creates
 * these objects.
 */
using System;
using System.Web.UI;


namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Summary description for WebMenuItemEventArgs.
	/// </summary>
	public class WebMenuItemEventArgs:EventArgs
	{
		private Item item;

		internal WebMenuItemEventArgs( Item item )
		{
			this.item = item;
		}


		public Item Item
		{
			get
			{
				return this.item;
			}
		}
	}

	public class WebMenuItemCheckedEventArgs: WebMenuItemEventArgs
	{
		private bool oldChecked;

		internal WebMenuItemCheckedEventArgs( Item item, bool oldChecked ) : base(item)
		{
			this.oldChecked = oldChecked;
		}

		public bool OldChecked
		{
			get
			{
				return this.oldChecked;
			}
			set
			{
				this.oldChecked = value;
			}
		}
	}
}
