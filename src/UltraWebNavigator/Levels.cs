using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Collection of <see cref="Level"/> settings, looked up by level index.
	/// </summary>
	[Serializable()]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Levels : CollectionBase, IStateManager
	{
		private bool _isTrackingViewState;

		/// <summary>
		/// Levels constructor
		/// </summary>
		public Levels()
		{
		}

		/// <summary>
		/// Returns the settings of the given level, creating empty settings when there are none yet.
		/// </summary>
		public Level this[int index]
		{
			get
			{
				// Lookup is by Level.Index, not by position: this[3] may be the entry at position
				// 0.
				Level level = item(index);
				if (level == null)
				{
					level = new Level();
					level.Index = index;
					// Reading the indexer adds empty settings, so a mere read grows the collection
					// and the new entry is saved with view state.
					InnerList.Add(level);
				}
				return level;
			}
		}

		/// <summary>
		/// Returns the settings of the given level, or null when there are none.
		/// </summary>
		public Level item(int index)
		{
			foreach (Level level in InnerList)
			{
				// Linear search; with duplicate Index values the first in list order wins.
				if (level.Index == index)
					return level;
			}
			return null;
		}

		/// <summary>
		/// Adds level settings; a level without an Index gets the next position.
		/// </summary>
		public int Add(Level level)
		{
			// -1 is the unassigned default. The next position is Count, e.g. with two entries
			// present the new one gets 2, whatever Index values those entries hold.
			if (level.Index < 0)
				level.Index = Count;
			return InnerList.Add(level);
		}

		#region IStateManager
		bool IStateManager.IsTrackingViewState
		{
			get { return _isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			// Only a flag: Level keeps no view state of its own, so SaveViewState always writes
			// every field of every level.
			_isTrackingViewState = true;
		}

		object IStateManager.SaveViewState()
		{
			if (Count == 0)
				return null;
			ArrayList state = new ArrayList(Count);
			foreach (Level level in InnerList)
			{
				// Slot order is the contract with LoadViewState. The enum is stored as int, so
				// slot 2 must be unboxed as int before the cast.
				state.Add(new object[] { level.Index, level.CheckboxColumnName, (int)level.LevelCheckBoxes, level.LevelClass,
					level.LevelHiliteClass, level.LevelHoverClass, level.LevelImage, level.LevelIslandClass });
			}
			return state;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;
			// Existing entries are dropped; entries created meanwhile by the indexer are replaced
			// by the saved list.
			Clear();
			foreach (object[] levelState in (ArrayList)savedState)
			{
				Level level = new Level();
				level.Index = (int)levelState[0];
				level.CheckboxColumnName = (string)levelState[1];
				level.LevelCheckBoxes = (CheckBoxes)(int)levelState[2];
				level.LevelClass = (string)levelState[3];
				level.LevelHiliteClass = (string)levelState[4];
				level.LevelHoverClass = (string)levelState[5];
				level.LevelImage = (string)levelState[6];
				level.LevelIslandClass = (string)levelState[7];
				InnerList.Add(level);
			}
		}
		#endregion
	}

	/// <summary>
	/// Settings that apply to every node or item of one level.
	/// </summary>
	[Serializable()]
	public class Level
	{
		/// <summary>
		/// -1 marks an index not yet assigned; Add replaces it.
		/// </summary>
		private int index = -1;
		private string checkboxColumnName;
		private CheckBoxes levelCheckBoxes = CheckBoxes.NotSet;
		private string levelClass;
		private string levelHiliteClass;
		private string levelHoverClass;
		private string levelImage;
		private string levelIslandClass;

		/// <summary>
		/// Level constructor
		/// </summary>
		public Level()
		{
		}

		/// <summary>
		/// Returns true when no setting of the level is set.
		/// </summary>
		public bool IsNull()
		{
			// Index is not part of the check, so settings at any level with no values count as
			// null.
			return string.IsNullOrEmpty(checkboxColumnName) && levelCheckBoxes == CheckBoxes.NotSet
				&& string.IsNullOrEmpty(levelClass) && string.IsNullOrEmpty(levelHiliteClass) && string.IsNullOrEmpty(levelHoverClass)
				&& string.IsNullOrEmpty(levelImage) && string.IsNullOrEmpty(levelIslandClass);
		}

		/// <summary>
		/// The level (0 = top) these settings apply to.
		/// </summary>
		[DefaultValue(-1)]
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		/// <summary>
		/// Name of the data column bound to the check boxes of this level.
		/// </summary>
		[DefaultValue(null)]
		public string CheckboxColumnName
		{
			get { return checkboxColumnName; }
			set { checkboxColumnName = value; }
		}

		/// <summary>
		/// Whether the nodes of this level show check boxes.
		/// </summary>
		[DefaultValue(CheckBoxes.NotSet)]
		public CheckBoxes LevelCheckBoxes
		{
			get { return levelCheckBoxes; }
			set { levelCheckBoxes = value; }
		}

		/// <summary>
		/// Css class of the nodes or items of this level.
		/// </summary>
		[DefaultValue(null)]
		public string LevelClass
		{
			get { return levelClass; }
			set { levelClass = value; }
		}

		/// <summary>
		/// Css class of a highlighted (selected) node of this level.
		/// </summary>
		[DefaultValue(null)]
		public string LevelHiliteClass
		{
			get { return levelHiliteClass; }
			set { levelHiliteClass = value; }
		}

		/// <summary>
		/// Css class of a hovered node or item of this level.
		/// </summary>
		[DefaultValue(null)]
		public string LevelHoverClass
		{
			get { return levelHoverClass; }
			set { levelHoverClass = value; }
		}

		/// <summary>
		/// Default image of the nodes or items of this level.
		/// </summary>
		[DefaultValue(null)]
		public string LevelImage
		{
			get { return levelImage; }
			set { levelImage = value; }
		}

		/// <summary>
		/// Css class of the island (child container) of this level.
		/// </summary>
		[DefaultValue(null)]
		public string LevelIslandClass
		{
			get { return levelIslandClass; }
			set { levelIslandClass = value; }
		}
	}
}
