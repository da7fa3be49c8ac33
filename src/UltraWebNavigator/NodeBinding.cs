using System;
using System.Collections;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebNavigator
{
	#region Class TreeNodeBinding

	/// <summary>
	/// Assigns properties of a <see cref="Node"/> data tier to a <see cref="Node"/> object.
	/// </summary>
	public class NodeBinding : IStateManager, ICloneable, IDataSourceViewSchemaAccessor
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the NodeBinding class.
		/// </summary>
		public NodeBinding()
		{
		}
		#endregion

		/// <summary>
		/// The flag is kept apart from the bag so tracking can be requested before the bag exists;
		/// the bag picks it up when it is created.
		/// </summary>
		private bool _isTrackingViewState;
		
		/// <summary>
		/// Created on first access of ViewState; null means no property has been read or written
		/// yet.
		/// </summary>
		private StateBag _viewState;

		/// <summary>
		/// Marks every entry dirty, so the whole binding is saved and not only changes made while
		/// tracking. NodeBindingCollection.SetDirtyObject calls this.
		/// </summary>
		internal void SetDirty()
		{
			ViewState.SetDirty(true);
		}

		#region ICloneable implementation
		object ICloneable.Clone()
		{
			// The copy has its own state bag and does not track until TrackViewState is called on
			// it.
			NodeBinding binding = new NodeBinding();
			binding.DataMember = this.DataMember;
			binding.Depth = this.Depth;
			binding.FormatString = this.FormatString;
			binding.ImageUrl = this.ImageUrl;
			binding.ImageUrlField = this.ImageUrlField;
			binding.TargetUrl = this.TargetUrl;
			binding.TargetUrlField = this.TargetUrlField;
			binding.ShowCheckBox = this.ShowCheckBox;
			binding.TargetFrame = this.TargetFrame;
			binding.Text = this.Text;
			binding.TextField = this.TextField;
			binding.ToolTip = this.ToolTip;
			binding.ToolTipField = this.ToolTipField;
			binding.Tag = this.Tag;
			binding.TagField = this.TagField;
			return binding;
		}
		#endregion

		#region IStateManager implementation
		void IStateManager.LoadViewState(object state)
		{
			// A null state leaves the binding unchanged; otherwise the bag is created if needed
			// and loaded.
			if (state != null)
			{
				((IStateManager)ViewState).LoadViewState(state);
			}
		}

		object IStateManager.SaveViewState()
		{
			// Returns null without creating the bag when nothing was ever touched, so an untouched
			// binding adds nothing to the saved state.
			if (_viewState != null)
			{
				return ((IStateManager)_viewState).SaveViewState();
			}
			return null;
		}

		void IStateManager.TrackViewState()
		{
			// The flag is set even when there is no bag yet, so a bag created later starts
			// tracking at once.
			_isTrackingViewState = true;

			if (_viewState != null)
			{
				((IStateManager)_viewState).TrackViewState();
			}
		}
		#endregion

		#region Formatting
		#region FormatString DefaultValue

		/// <summary>
		/// Gets/Sets the FormatString Property
		///</summary>
		[
			Localizable(true),
			DefaultValue(""),
			LocalizedCategory("NodeDatabindings"),
			LocalizedDescription("TreeNodeBinding_FormatString")
		]
		public string FormatString
		{
			get
			{
				// Unset string properties read as the empty string, matching DefaultValue(""). The
				// designer then does not persist them, and callers never see null.
				string o = (string)ViewState["FormatString"];
				return (o == null) ? String.Empty : o;

			}
			set
			{
				ViewState["FormatString"] = value;
			}
		}

		#endregion
		#endregion

		#region Binding
		#region DataMember
		/// <summary>
		/// Gets or sets the property that will be bound to the node.
		///</summary>
		[
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_DataMember"),
			LocalizedCategory("LC_DataCriteria")
		]
		public string DataMember
		{
			get
			{
				string o = (string)ViewState["DataMember"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["DataMember"] = value;
			}
		}
		#endregion
		
		#region Depth
		/// <summary>
		/// Gets/Sets the Binding Depth
		///</summary>
		[
			DefaultValue(-1),
			LocalizedDescription("TreeNodeBinding_Depth"),
			LocalizedCategory("LC_DataCriteria"),
			TypeConverter("System.Web.UI.Design.WebControls.TreeNodeBindingDepthConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		]
		public int Depth
		{
			get
			{
				object o = ViewState["Depth"];
				// An unset value reads as -1, which GetBindingFromContext treats as matching any
				// depth.
				return (o == null) ? -1 : (int)o;
			}
			set
			{
				ViewState["Depth"] = value;
			}
		}
		#endregion
		
		#region ImageUrl
		/// <summary>
		/// Gets/Sets the Image URL used for this Node
		///</summary>
		[
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_ImageUrl"),
			LocalizedCategory("NodeProperties"),
			UrlProperty(),
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))
		]
		public string ImageUrl
		{
			get
			{
				string o = (string)ViewState["ImageUrl"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["ImageUrl"] = value;
			}
		}
		#endregion
		
		#region ImageUrlField
		/// <summary>
		/// Gets/Sets the Field to use for the value of the ImageUrl
		///</summary>
		[
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_ImageUrlField"),
			LocalizedCategory("NodeDatabindings"),
			TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		]
		public string ImageUrlField
		{
			get
			{
				string o = (string)ViewState["ImageUrlField"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["ImageUrlField"] = value;
			}
		}
		#endregion
		
		#region NavigateUrl
		/// <summary>
		/// Gets/Sets the Url to Navigate the Node's HyperLink to
		///</summary>
		[
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_NavigateUrl"),
			LocalizedCategory("NodeProperties"),
			UrlProperty(),
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))
		]
		public string TargetUrl
		{
			get
			{
				string o = (string)ViewState["TargetUrl"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["TargetUrl"] = value;
			}
		}
		#endregion
		
		#region NavigateUrlField
		/// <summary>
		/// Gets/Sets the Field to use for the value of the NavigateUrl
		///</summary>
		[
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_NavigateUrlField"),
			LocalizedCategory("NodeDatabindings"),
			TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		]
		public string TargetUrlField
		{
			get
			{
				string o = (string)ViewState["TargetUrlField"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["TargetUrlField"] = value;
			}
		}
		#endregion
		
		#region ShowCheckBox
		/// <summary>
		/// Gets/Sets whether or not to show the checkbox
		///</summary>
		[
			DefaultValue(false),
			LocalizedDescription("TreeNodeBinding_ShowCheckBox"),
			LocalizedCategory("NodeProperties")
		]
		public bool ShowCheckBox
		{
			get
			{
				object o = ViewState["ShowCheckBox"];
				return (o == null) ? false : (bool)o;
			}
			set
			{
				ViewState["ShowCheckBox"] = value;
			}
		}
		#endregion
		#endregion

		#region Data
		#region DataSourceViewSchema
		object IDataSourceViewSchemaAccessor.DataSourceViewSchema
		{
			get
			{
				// Stored with the other entries, so it is saved and restored with the binding's
				// state.
				return ViewState["DataSourceViewSchema"];
			}
			set
			{
				ViewState["DataSourceViewSchema"] = value;
			}
		}
		#endregion

		#region IsTrackingViewState
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}
		#endregion
		#endregion

		#region Misc
        #region TargetFrame
        /// <summary>
        /// Gets/Sets the Frame in which the HyperLink should popup
        ///</summary>
        [
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_TargetFrame"),
			LocalizedCategory("NodeProperties")
		]
		public string TargetFrame
		{
			get
			{
				string o = (string)ViewState["TargetFrame"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["TargetFrame"] = value;
			}
		}
		#endregion
		
		#region Text
		/// <summary>
		/// Gets/Sets the Text for the Node
		///</summary>
		[
			Localizable(true),
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_Text"),
			LocalizedCategory("NodeProperties")
		]
		public string Text
		{
			get
			{
				string o = (string)ViewState["Text"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["Text"] = value;
			}
		}
		#endregion
		
		#region TextField
		/// <summary>
		/// Gets/Sets the Field to use for the value of the Text
		///</summary>
		[
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_TextField"),
			LocalizedCategory("NodeDatabindings"),
			TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		]
		public string TextField
		{
			get
			{
				string o = (string)ViewState["TextField"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["TextField"] = value;
			}
		}
		#endregion
		
		#region ToolTip
		/// <summary>
		/// Gets/Sets the ToolTip for the node
		///</summary>
		[
			Localizable(true),
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_ToolTip"),
			LocalizedCategory("NodeProperties")
		]
		public string ToolTip 
		{
			get
			{
				string o = (string)ViewState["ToolTip"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["ToolTip"] = value;
			}
		}
		#endregion
		
		#region ToolTipField
		/// <summary>
		/// Gets/Sets the Field to use for the value of the ToolTip
		///</summary>
		[
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_ToolTipField"),
			LocalizedCategory("NodeDatabindings"),
			TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		]
		public string ToolTipField 
		{
			get
			{
				string o = (string)ViewState["ToolTipField"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["ToolTipField"] = value;
			}
		}
		#endregion
		
		#region Value
		/// <summary>
		/// Gets/Sets the Value for the node
		///</summary>
		[
			Localizable(true),
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_Value"),
			LocalizedCategory("NodeProperties")
		]
		public string Tag 
		{
			get
			{
				string o = (string)ViewState["Tag"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["Tag"] = value;
			}
		}
		#endregion
		
		#region ValueField
		/// <summary>
		/// Gets/Sets the Field to use for the value of the Value
		///</summary>
		[
			DefaultValue(""),
			LocalizedDescription("TreeNodeBinding_TagField"),
			LocalizedCategory("NodeDatabindings"),
			TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		]
		public string TagField 
		{
			get
			{
				string o = (string)ViewState["TagField"];
				return (o == null) ? String.Empty : o;
			}
			set
			{
				ViewState["TagField"] = value;
			}
		}
		#endregion
		#endregion

		#region ViewState
		private StateBag ViewState
		{
			get
			{
				// The tracking flag set earlier is applied to the new bag, so no change made after
				// TrackViewState is missed.
				if (_viewState == null)
				{
					_viewState = new StateBag();

					if (_isTrackingViewState)
					{
						((IStateManager)_viewState).TrackViewState();
					}
				}
				return _viewState;
			}
		}
		#endregion
	}

	#endregion

	#region Class TreeNodeBindingCollection

	/// <summary>
	/// Represents a collection of <see cref="NodeBinding"/> objects.
	/// </summary>
	public class NodeBindingCollection : StateManagedCollection
	{
		#region Private Members
		/// <summary>
		/// Caches a binding with an empty DataMember and Depth -1, used when no more specific
		/// binding applies. The cache can go stale, so GetBindingFromContext checks it before use.
		/// </summary>
		private NodeBinding _defaultBinding;
		private UltraWebTree _owner;
		/// <summary>
		/// There is a single known type, so every persisted item is recreated as a NodeBinding.
		/// </summary>
		private static readonly Type[] knownTypes = new Type[] { typeof(NodeBinding) };
		#endregion
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the NodeBindingCollection class.
		/// </summary>
		internal NodeBindingCollection(UltraWebTree owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Initializes a new instance of the NodeBindingCollection class.
		/// </summary>
		public NodeBindingCollection()
		{
		}
		#endregion

		#region Methods
		#region Add
		/// <summary>
		/// Adds a new <see cref="NodeBinding"/> to the collection.
		/// </summary>
		/// <param name="binding"><see cref="NodeBinding"/> to add.</param>
		/// <returns>Index of the new binding.</returns>
		public int Add(NodeBinding binding)
		{
			// If the binding will default for all node's, cache this binding.
			//
			if (binding.DataMember.Length == 0 && binding.Depth == -1)
				_defaultBinding = binding;

			// Only Add updates the cache; Insert and the indexer setter do not. A second default
			// added here replaces the first in the cache, even though GetDefaultBinding would pick
			// the first.
			return ((IList)this).Add(binding);
		}
		#endregion

		#region Contains
		/// <summary>
		/// Indicates whether the collection contains the specified object.
		/// </summary>
		/// <param name="binding"><see cref="NodeBinding"/> to check for.</param>
		/// <returns>True if the options contains the binding; otherwise, false.</returns>
		public bool Contains(NodeBinding binding)
		{
			return ((IList)this).Contains(binding);
		}
		#endregion

		#region CopyTo
		/// <summary>
		/// Copies all the elements of the current collection to the specified one-dimensional System.Array starting at the spec-ified destination System.Array index.
		/// </summary>
		/// <param name="bindingArray"><see cref="Array"/> to copy to</param>
		/// <param name="index">Index of the first element</param>
		public void CopyTo(NodeBinding[] bindingArray, int index)
		{
			base.CopyTo(bindingArray, index);
		}
		#endregion

		#region CreateKnownType
		/// <summary>
		/// Creates a known type from a persisted type string.
		/// </summary>
		/// <param name="index">Index of the <see cref="NodeBinding"/> that exists inside <see cref="StateManagedCollection"/>.</param>
		/// <returns>A new <see cref="NodeBinding"/></returns>
		protected override object CreateKnownType(int index)
		{
			// The index is ignored because knownTypes holds one type.
			return new NodeBinding();
		}
		#endregion

		#region GetBindingFromContext
		/// <summary>
		/// Returns the binding that best matches the specified data member and depth.
		/// </summary>
		/// <param name="dataMember">The data member of the node being bound.</param>
		/// <param name="depth">The depth of the node being bound.</param>
		/// <returns>The best matching binding, or null if none applies.</returns>
		internal NodeBinding GetBindingFromContext(string dataMember, int depth)
		{
			// selectionCriteria ranks the best fallback so far: 0 for none, 1 for a depth match
			// with no DataMember, 2 for a DataMember match with Depth -1. A candidate only
			// replaces one of lower rank, so among equals the earliest in the list wins.
			NodeBinding selectedManualBinding = null;
			int selectionCriteria = 0;

			// An empty member becomes null. An unset binding DataMember reads as "" and never
			// equals null, so a node without a data member can match only depth-only bindings or
			// the default.
			if (dataMember != null && dataMember.Length == 0)
			{
				dataMember = null;
			}
			
			// For example, for member "Orders" at depth 2, a binding (Orders, 2) wins at once.
			// Otherwise (Orders, -1) beats ("", 2), then comes the cached default, then null. A
			// binding such as (Orders, 3) never qualifies.
			foreach (NodeBinding binding in this)
			{
				// these checks are in order of most match to least match
				//
				if (binding.Depth == depth)
				{
					// IF BOTH DEPTH AND MEMBER MATCH WE HAVE A WINNER
					//
					if (string.Equals(binding.DataMember, dataMember, StringComparison.CurrentCultureIgnoreCase))
						return binding;

					// OTHERWISE, CONTINUE WITH NEXT OPTION
					//
					if (selectionCriteria < 1)
					{
						if (binding.DataMember.Length == 0)
						{
							selectedManualBinding = binding;
							selectionCriteria = 1;
						}
					}
				}
				else if (string.Equals(binding.DataMember, dataMember, StringComparison.CurrentCultureIgnoreCase))
				{
					if (selectionCriteria < 2)
					{
						if (binding.Depth == -1)
						{
							selectedManualBinding = binding;
							selectionCriteria = 2;
						}
					}
				}
			}

			// NOW CHECK THE CACHED DEFAULT
			//
			if (selectedManualBinding == null && _defaultBinding != null)
			{
				// Rescans when the cached binding was changed so it is no longer a default, or was
				// removed from the collection. The cache may then be null, and that is what gets
				// returned.
				if ((_defaultBinding.Depth != -1 || _defaultBinding.DataMember.Length != 0) || !Contains(_defaultBinding))
				{
					GetDefaultBinding();
				}

				return _defaultBinding;
			}

			return selectedManualBinding;
		}
		#endregion

		#region GetDefaultBinding
		private void GetDefaultBinding()
		{
			// Picks the first default in list order; null when there is none.
			_defaultBinding = null;

			foreach (NodeBinding binding in this)
			{
				if (binding.Depth == -1 && binding.DataMember.Length == 0)
				{
					_defaultBinding = binding;
					break;
				}
			}
		}
		#endregion // GetDefaultBinding

		#region GetKnownTypes
		/// <summary>
		/// Returns the known managed types of which the items of the collection can be composed. 
		/// </summary>
		/// <returns>An array of managed types.</returns>
		protected override Type[] GetKnownTypes()
		{
		
			return knownTypes;
		}
		#endregion

		#region IndexOf
		/// <summary>
		/// Returns the index of the specified binding.
		/// </summary>
		/// <param name="binding"><see cref="NodeBinding" /> to retrieve the index of.</param>
		/// <returns>The index.</returns>
		public int IndexOf(NodeBinding binding)
		{
			return ((IList)this).IndexOf(binding);
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts a <see cref="NodeBinding" /> at the specified index
		/// </summary>
		/// <param name="index">Index to add the binding at.</param>
		/// <param name="binding">Binding to add.</param>
		public void Insert(int index, NodeBinding binding)
		{
			((IList)this).Insert(index, binding);
		}
		#endregion

		#region Remove
		/// <summary>
		/// Removes the specified <see cref="NodeBinding" />.
		/// </summary>
		/// <param name="binding"><see cref="NodeBinding" /> to remove.</param>
		public void Remove(NodeBinding binding)
		{
			((IList)this).Remove(binding);
		}
		#endregion

		#region RemoveAt
		/// <summary>
		/// Removes an item at the specified index.
		/// </summary>
		/// <param name="index">Index to remove at.</param>
		public void RemoveAt(int index)
		{
			((IList)this).RemoveAt(index);
		}
		#endregion

		#region SetDirtyObject
		protected override void SetDirtyObject(object o)
		{
			// StateManagedCollection calls this for each item when the collection is marked dirty,
			// so each binding is then saved in full. Items of other types are ignored.
			if (o is NodeBinding)
			{
				((NodeBinding)o).SetDirty();
			}
		}
		#endregion
		#endregion

		#region Indexers
		/// <summary>
		/// Gets/Sets the <see cref="NodeBinding"/> at the specified index.
		/// </summary>
		public NodeBinding this[int i]
		{
			get
			{
				return (NodeBinding)((IList)this)[i];
			}
			// Assigning here does not update the cached default binding.
			set
			{
				((IList)this)[i] = value;
			}
		}
		#endregion
	}

	#endregion
}
