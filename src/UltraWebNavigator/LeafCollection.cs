using System;
using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Base collection of <see cref="Leaf"/> objects: the <see cref="Nodes"/> of a tree and the <see cref="Items"/> of a menu.
	/// </summary>
	[Serializable()]
	public class LeafCollection : CollectionBase, IStateManager
	{
		/// <summary>
		/// The leaf that owns this collection (null for the top level).
		/// </summary>
		internal Leaf _ownerLeaf;

		/// <summary>
		/// Not written by binary serialization, so after deserializing it stays null until
		/// setControl runs again; the getter then falls back to the owner chain.
		/// </summary>
		[NonSerialized()]
		private Control _control;

		/// <summary>
		/// True once view state is being tracked.
		/// </summary>
		protected bool isTrackingViewState;

		/// <summary>
		/// LeafCollection constructor
		/// </summary>
		public LeafCollection()
		{
		}

		#region Properties
		/// <summary>
		/// The control (UltraWebTree or UltraWebMenu) this collection belongs to.
		/// </summary>
		public Control Control
		{
			get
			{
				// Only when nothing was set here: the lookup climbs through the owning leaf's
				// collection, recursively, until some level has a control or the top is reached.
				if (_control == null && _ownerLeaf != null && _ownerLeaf._ownerLeafs != null)
					return _ownerLeaf._ownerLeafs.Control;
				return _control;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns the leaf at the given position, or null when out of range.
		/// </summary>
		public Leaf Index(int index)
		{
			if (index < 0 || index >= Count)
				return null;
			return (Leaf)InnerList[index];
		}

		/// <summary>
		/// Returns the position of the leaf in this collection, -1 if absent.
		/// </summary>
		internal int index(Leaf leaf)
		{
			return InnerList.IndexOf(leaf);
		}

		/// <summary>
		/// Removes a leaf from the collection.
		/// </summary>
		public void Remove(Leaf leaf)
		{
			InnerList.Remove(leaf);
		}

		internal Leaf nextSibling(Leaf leaf)
		{
			int i = InnerList.IndexOf(leaf);
			// The guard is needed because an absent leaf gives -1, and -1 + 1 would return the
			// first leaf.
			return i < 0 ? null : Index(i + 1);
		}

		internal Leaf prevSibling(Leaf leaf)
		{
			// An absent leaf gives Index(-2) and the first leaf Index(-1); both return null.
			return Index(InnerList.IndexOf(leaf) - 1);
		}

		/// <summary>
		/// Associates this collection and all descendant collections with the control.
		/// </summary>
		internal void setControl(Control control)
		{
			_control = control;
			foreach (Leaf leaf in InnerList)
			{
				if (leaf.leafsCollection != null)
					leaf.leafsCollection.setControl(control);
			}
		}

		/// <summary>
		/// Re-links the owner and parent references of this collection and all its descendants.
		/// </summary>
		internal void setReferences(Leaf owner)
		{
			_ownerLeaf = owner;
			foreach (Leaf leaf in InnerList)
			{
				// Each child collection is owned by the leaf that holds it, so the recursion
				// passes that leaf as the owner.
				leaf._ownerLeafs = this;
				if (leaf.leafsCollection != null)
					leaf.leafsCollection.setReferences(leaf);
			}
		}

		/// <summary>
		/// Returns the leaf after the given one in depth-first order (null at the end).
		/// </summary>
		public static Leaf GetNextLeafDepthFirst(Leaf leaf)
		{
			if (leaf.HasLeafs)
				return leaf.Leafs.Index(0);
			return leaf.NextSiblingParent();
		}

		/// <summary>
		/// Creates an empty leaf of the kind this collection holds, when loading view state.
		/// </summary>
		protected virtual Leaf CreateLeaf()
		{
			// Subclasses holding another leaf kind override this; the base always builds a Node.
			return new Node();
		}

		/// <summary>
		/// Leaves added through the IList interface (page markup) join this collection.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			((Leaf)value)._ownerLeafs = this;
		}
		#endregion

		#region IStateManager
		/// <summary>
		/// Starts tracking view state changes of the collection and its leaves.
		/// </summary>
		public void TrackViewState()
		{
			((IStateManager)this).TrackViewState();
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;
			foreach (Leaf leaf in InnerList)
				((IStateManager)leaf).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			// Saving null for an empty collection means a later load returns early and keeps the
			// leaves already present.
			if (Count == 0)
				return null;
			ArrayList state = new ArrayList(Count);
			foreach (Leaf leaf in InnerList)
			{
				leaf.SetDirty();
				state.Add(((IStateManager)leaf).SaveViewState());
			}
			return state;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			// The saved list holds one entry per leaf in order, so the collection is rebuilt from
			// scratch in that order.
			Clear();
			foreach (object leafState in (ArrayList)savedState)
			{
				Leaf leaf = CreateLeaf();
				// Owner and membership are set before the leaf loads its state, so the leaf can
				// reach its collection and Control while loading.
				leaf._ownerLeafs = this;
				InnerList.Add(leaf);
				// Leaves rebuilt after tracking started must track too, or their later changes
				// would not be saved.
				if (isTrackingViewState)
					((IStateManager)leaf).TrackViewState();
				((IStateManager)leaf).LoadViewState(leafState);
			}
		}
		#endregion
	}
}
