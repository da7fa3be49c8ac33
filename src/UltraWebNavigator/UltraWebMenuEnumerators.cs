using System.Collections;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class ItemEnumerator : IEnumerator
	{
		//start with the owner items
		UltraWebMenu menu;
		//keep a refernce to the item
		Item item;

		public ItemEnumerator(UltraWebMenu menu)
		{
			this.menu = menu;
		}

		public ItemEnumerator(UltraWebMenu menu, Item item)
		{
			this.menu = menu;
			this.item = item;
		}


		public bool MoveNext()
		{
			//If the item is null then use the owner item is the item
			if (this.item == null)
			{
				this.item = GetFirst(this.menu.Items);
				if (this.item == null)
					return false;
			}
			else
			{
				this.item = GetNext(this.item);
				if (this.item == null)
					return false;
			}
			return true;
		}

		private Item GetFirst(Items items)
		{
			if (items.Count > 0)
				return items[0];
			return null;
		}

		private Item GetNext(Item item)
		{
			this.item = (Item)LeafCollection.GetNextLeafDepthFirst(item);
			return this.item;
		}

		object IEnumerator.Current
		{
			get { return this.item; }
		}

		public Item Current
		{
			get { return this.item; }
		}


		public void Reset()
		{
			this.item = null;
		}
	}
}
