using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Represents a collection of Item objects in an <see cref='Infragistics.WebUI.UltraWebNavigator.UltraWebMenu'/> control.
	/// </summary>
	[Serializable()]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Items : LeafCollection
	{
		/// <summary>
		/// Items constructor
		/// </summary>
		public Items()
		{
		}

		/// <summary>
		/// Instantiates a new collection of child items of an Item.
		/// </summary>
		/// <param name="owner">The Item that owns this collection.</param>
		public Items(Item owner)
		{
			// Child collections record their owning item; the parameterless constructor leaves the
			// owner null.
			_ownerLeaf = owner;
		}

		/// <summary>
		/// Returns the owner <see cref="Item" />.
		/// </summary>
		public Item OwnerItem
		{
			get { return (Item)_ownerLeaf; }
		}

		/// <summary>
		/// Returns the owner leaf.
		/// </summary>
		public Leaf OwnerLeaf
		{
			get { return _ownerLeaf; }
		}

		/// <summary>
		/// Returns the item at the given position, or null when out of range.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Item this[int index]
		{
			get { return (Item)Index(index); }
		}

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		public Item Add(Item item)
		{
			// The owner reference is set before the item is listed. A null item throws here. The
			// item is not taken out of any collection it was in before, and adding it twice lists
			// it twice.
			item._ownerLeafs = this;
			InnerList.Add(item);
			// Once this collection tracks, new items track too, so their later changes are saved.
			if (isTrackingViewState)
				((IStateManager)item).TrackViewState();
			return item;
		}

		/// <summary>
		/// Creates an empty Item when loading view state.
		/// </summary>
		protected override Leaf CreateLeaf()
		{
			// Children restored from view state are rebuilt as Items.
			return new Item();
		}
	}
}
