using System;
using System.Collections;
using System.Drawing;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Styles class.
	/// </summary>
	public class Styles : CollectionBase, IStateManager
	{
		#region IStateManager Implementation
		/// <summary>
		/// Set only by TrackViewState; the Add overloads check it so styles added afterwards start
		/// tracking too.
		/// </summary>
		private bool _isTrackingViewState;

		#endregion //IStateManager Implementation

        #region constructor
        /// <summary>
		/// Styles constructor
		/// </summary>
		public Styles() 
		{
		}
		#endregion // constructor

		#region Methods
		/// <summary>
		/// StyleFromKey : Look for and return a Style object from its Key (or name)
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public Style StyleFromKey(string key)
		{
			// Keys are not kept unique, so the first style with a matching class name wins.
			for(int i=0; i < this.Count; i++ )
			{
				Style style = (Style)List[i];
				if ( style.CssClass == key )
					return style;
			}

			return null;
		}

		/// <summary>
		/// StyleFromIndex
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Style this[int index]
		{
			get
			{
				// Out-of-range indexes give null instead of throwing, so callers must check for
				// null.
				if ( index >= Count || index < 0 )
					return null;

				return ( Style ) List[ index ];
			}
		}

		/// <summary>
		/// Add : Adds a style to the Styles collection. If the collection is already tracking its view state,
		/// then we invoke TrackViewState on the new style as well so that it's changes are persisted.
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		public Style Add( string key, Style style )
		{
			// The key overwrites the style's own class name. There is no duplicate check, so
			// adding an existing key leaves two entries and lookups find the earlier one.
			style.CssClass = key;
			List.Add(style);
			
			// A style added after tracking began is marked dirty first so that values set before
			// tracking are saved too, not only later changes.
			if ( _isTrackingViewState )
			{
				style.SetDirty();
				((IStateManager)style).TrackViewState();
			}

			return style;
		}

		/// <summary>
		/// Add : Adds a style to the Styles collection. If the collection is already tracking its view state,
		/// then we invoke TrackViewState on the new style as well so that it's changes are persisted.
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		public void Add( Style style )
		{
			// The class name is left as it is; the caller must set it, since every lookup matches
			// on it.
			List.Add(style);
			
			if ( _isTrackingViewState )
			{
				style.SetDirty();
				((IStateManager)style).TrackViewState();
			}
		}

		/// <summary>
		/// Adds a copy of a control style (as the presets build them) to the Styles collection.
		/// </summary>
		public void Add( Infragistics.WebUI.Shared.Style style )
		{
			// The argument is converted into this namespace's Style so the (Style) casts used
			// throughout the collection hold. Later changes to the argument do not reach the
			// collection.
			Style copy = new Style();
			copy.CopyFrom(style);
			Add(copy);
		}

		/// <summary>
		/// Remove Style
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public void Remove(string key)
		{
			// Walks backwards so removing an entry does not shift the ones still to be visited;
			// every style with the key is removed.
			for (int i = this.Count - 1; i >= 0 ; i--)
			{
				Style style = (Style)List[i];
				if ( style.CssClass == key )
					List.Remove(style);
			}
		}

		private int IndexOf( Style value )
		{
			return (List.IndexOf(value));
		}

		private void Remove( Style value ) 
		{
			List.Remove(value);
		}

		private void Insert( int index, Style value ) 
		{
		}

		/// <summary>
		/// CopyTo
		/// </summary>
		/// <param name="styles"></param>
		/// <param name="index"></param>
		public void CopyTo( Style[] styles, int index )
		{
			List.CopyTo(styles, index );
		}

		/// <summary>
		/// Contains
		/// </summary>
		/// <param name="style"></param>
		/// <returns></returns>
		public bool Contains( Style style )
		{
			return List.Contains(style);
		}
		
		/// <summary>
		/// lookup style by value
		/// </summary>
		/// <param name="cssStyle"></param>
		/// <returns></returns>
		public Style Lookup(string cssStyle)
		{
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				Style style = (Style)List[i];
				if (style.CssClass == cssStyle)
					return style;
			}

			return null;
		}

		/// <summary>
		/// The numeric suffix starts at 1 and the bare base name is never returned. With "Style1"
		/// and "Style2" present, "Style" gives "Style3".
		/// </summary>
		public string GetUniqueStyleName( string baseName )
		{
			int i = 1;
			int count = Count;
			bool fUnique = true;
			while ( true )
			{
				string valTest = baseName + i.ToString();
				for ( int j = 0; j < count; j++ )
				{
					Style style = (Style)List[j];
					if (style.CssClass == valTest) 
					{
						fUnique = false;
						break;
					}
				}

				if ( fUnique )
					return valTest;

				i++;
				fUnique = true;
			}
		}
		#endregion // Methods

		#region IStateManager Members
		
		/// <summary>
		/// Gets a value indicating whether the Styles is currently keeping track of its view-state changes.
		/// </summary>
		bool IStateManager.IsTrackingViewState 
		{
			get 
			{
				return _isTrackingViewState;
			}
		}

		/// <summary>
		/// Loads the saved view-state for the Styles object.
		/// </summary>
		void IStateManager.LoadViewState(object savedState) 
		{
			// Null is what SaveViewState returns for an empty collection.
			if (savedState == null)
				return;

            // Expects the ArrayList built by SaveViewState, one state per style.
            ArrayList allStates = (ArrayList)savedState;
            for ( int count = allStates.Count, idx=0; idx < count; idx++ )
            {
                // The state is loaded into a fresh style first, because its class name, used to
                // match existing styles, is known only after loading.
                Style style = new Style();
                ((IStateManager)style).LoadViewState( allStates[idx] );
				
				// A style with the same class name is updated in place instead of duplicated;
				// otherwise the new one goes through Add, which starts tracking it when the
				// collection is tracking.
				Style inlist = Lookup(style.CssClass);
				if ( inlist != null )
					inlist.CopyFrom(style);            
				else
					Add(style);
            }
		}

		/// <summary>
		/// Starts monitoring all of the Styles for changes to their view-state.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			// The flag is set first; styles already in the list start tracking here and later ones
			// in Add.
			_isTrackingViewState = true;
            foreach (Style item in List)
            {
                ((IStateManager)item).TrackViewState();
            }
		}

		/// <summary>
		/// Returns the view-state changes made to the Styles since the time the collection started monitoring them for changes.
		/// </summary>
		object IStateManager.SaveViewState() 
		{
			// Null rather than an empty list; LoadViewState treats null as nothing to restore.
			if (List.Count == 0)
				return null;

			ArrayList viewStates = new ArrayList(Count);

			for ( int i=0; i < Count; i++ )
			{
				Style style = (Style)List[i];
				
				// Each property is written back to itself so every value passes through its setter
				// after tracking began. A style that saves only values set while tracking then
				// saves all of these.
				style.CssClass = style.CssClass;
				style.BackColor = style.BackColor;
				style.BackgroundImage = style.BackgroundImage;
				style.BorderColor = style.BorderColor;

				style.BorderDetails.ColorBottom = style.BorderDetails.ColorBottom;
				style.BorderDetails.ColorTop = style.BorderDetails.ColorTop;
				style.BorderDetails.ColorRight = style.BorderDetails.ColorRight;
				style.BorderDetails.ColorLeft = style.BorderDetails.ColorLeft;
				style.BorderDetails.StyleBottom = style.BorderDetails.StyleBottom;
				style.BorderDetails.StyleTop = style.BorderDetails.StyleTop;
				style.BorderDetails.StyleRight = style.BorderDetails.StyleRight;
				style.BorderDetails.StyleLeft = style.BorderDetails.StyleLeft;
				style.BorderDetails.WidthBottom = style.BorderDetails.WidthBottom;
				style.BorderDetails.WidthTop = style.BorderDetails.WidthTop;
				style.BorderDetails.WidthLeft = style.BorderDetails.WidthLeft;
				style.BorderDetails.WidthRight = style.BorderDetails.WidthRight;
				style.BorderStyle = style.BorderStyle;
				style.BorderWidth = style.BorderWidth;
				style.Cursor = style.Cursor;
				style.CustomRules = style.CustomRules;
				style.Font.Bold = style.Font.Bold;
				style.Font.Italic = style.Font.Italic;
				style.Font.Name = style.Font.Name;
				style.Font.Names = style.Font.Names;
				style.Font.Overline = style.Font.Overline;
				style.Font.Size = style.Font.Size;
				style.Font.Strikeout = style.Font.Strikeout;
				style.Font.Underline = style.Font.Underline;
				style.ForeColor = style.ForeColor;
				style.Height = style.Height;
				style.Margin.Top = style.Margin.Top;
				style.Margin.Bottom = style.Margin.Bottom;
				style.Margin.Left = style.Margin.Left;
				style.Margin.Right = style.Margin.Right;
				style.Padding.Top = style.Padding.Top;
				style.Padding.Bottom = style.Padding.Bottom;
				style.Padding.Left = style.Padding.Left;
				style.Padding.Right = style.Padding.Right;
				style.Width = style.Width;

				// One state per style in list order; LoadViewState matches them back by class
				// name, not by position.
				viewStates.Add( ((IStateManager)style).SaveViewState() );
			}

			return viewStates;
		}
		#endregion IStateManager Members
	}
}
