using System;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Assigns fields of a hierarchical data item to a menu <see cref="Item"/>: the menu's name for <see cref="NodeBinding"/>.
	/// </summary>
	public class ItemBinding : NodeBinding
	{
	}

	/// <summary>
	/// Represents the collection of <see cref="ItemBinding"/> objects of an <see cref="UltraWebMenu"/>.
	/// </summary>
	public class ItemBindingCollection : NodeBindingCollection
	{
		/// <summary>
		/// This array has a single entry, so CreateKnownType can ignore its index and always return
		/// an ItemBinding.
		/// </summary>
		private static readonly Type[] knownTypes = new Type[] { typeof(ItemBinding) };

		/// <summary>
		/// Initializes a new instance of the ItemBindingCollection class.
		/// </summary>
		public ItemBindingCollection()
		{
		}

		internal ItemBindingCollection(UltraWebMenu owner)
		{
		}

		/// <summary>
		/// Returns the binding that best matches the specified data member and depth, or null.
		/// </summary>
		internal new ItemBinding GetBindingFromContext(string type, int depth)
		{
			// Hides the base method only to give callers the menu binding type.
			return (ItemBinding)base.GetBindingFromContext(type, depth);
		}

		protected override object CreateKnownType(int index)
		{
			return new ItemBinding();
		}

		protected override Type[] GetKnownTypes()
		{
			return knownTypes;
		}
	}
}
