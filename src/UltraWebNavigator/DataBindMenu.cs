using System;
using System.Collections;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Builds the items of an <see cref="UltraWebMenu"/> from a DataView (with the DataRelations of its table) or from any IEnumerable,
	/// the same way <see cref="DataBindTree"/> builds nodes.
	/// </summary>
	public class DataBindMenu
	{
		private UltraWebMenu menu;

		/// <summary>
		/// The render properties of the menu (MaxDataBindDepth, Levels).
		/// </summary>
		internal RenderProps rp;

		/// <summary>
		/// Constructor.
		/// </summary>
		public DataBindMenu(UltraWebMenu menu)
		{
			this.menu = menu;
			this.rp = menu.rp;
		}

		/// <summary>
		/// Adds an item to the collection for each element of the data.
		/// </summary>
		public void DataBind(IEnumerable data, string dataMember, LeafCollection items)
		{
			// The menu shares the tree's binder with top set to true. ItemBound runs for every
			// item made, nested ones included.
			DataBindTree.Bind(data, items, true, rp, new DataBindTree.BoundHandler(ItemBound));
		}

		private void ItemBound(Leaf leaf, object dataKey)
		{
			// The cast requires the leafs made for a menu's collection to be Items.
			Item item = (Item)leaf;
			item.DataKey = dataKey;
			menu.OnMenuItemBound(item);
		}
	}
}
