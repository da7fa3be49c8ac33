using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebNavigator;
using LocalizedDescriptionAttribute = Infragistics.Shared.LocalizedDescriptionAttribute;
using LocalizedCategoryAttribute = Infragistics.Shared.LocalizedCategoryAttribute;

namespace Infragistics.WebUI.UltraWebNavigator
{
	#region Nodes Class

	/// <summary>
	/// Represents a collection of Node objects in an <see cref='Infragistics.WebUI.UltraWebNavigator.UltraWebTree'/> control.
	/// </summary>
	[Serializable()]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Nodes : LeafCollection, IStateManager
	{

		// set to false when the node collection doesn't need all 
		// nodes to be saved in viewstate
		private bool _saveAll = true;

		#region Private Messages
		/// <summary>
		/// Static, so the last Sort call on any Nodes collection sets it for every instance.
		/// </summary>
		internal static bool bCaseSensitive;
		#endregion

		#region Constructor
		/// <summary>
		/// Node Class Constructor
		/// </summary>
		public Nodes() : base()
		{
		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="Nodes" /> class.
		/// </summary>
		/// <param name="ownerLeaf"></param>
		public Nodes(Node ownerLeaf) : base()
		{	
			// OwnerNode reads this back with a cast to Node.
			_ownerLeaf = ownerLeaf;
		}
		#endregion // Constructor

		#region Properties

		#region OwnerNode
		/// <summary>
		/// Returns the owner <see cref="Node" />
		/// </summary>
		public Node OwnerNode 
		{ 
			get{ return (Node)_ownerLeaf; }
		}
		#endregion OwnerNode	

		#region Indexer

		/// <summary>
		/// Index Property
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			LocalizedDescription("LD_Nodes_P_this[int")
		]
		public	Node this[int index]
		{
			get
			{
				// An out-of-range index returns null instead of throwing. SearchByTargetURL relies
				// on this: this[0] on an empty collection yields null, so its loop never runs.
				if ( ( index >= this.Count ) || (index < 0) )
				{
					return null;
				} 
				return (Node)(List[index]);
			}
		}
		#endregion

		#endregion

		#region Methods
		#region Add
		/// <summary>
		/// Adds a node to the nodes collection.
		/// </summary>		
		public Node Add(Node node)
		{
			// The owner link is set before the node enters the list, so the node belongs to this
			// collection by the time tracking starts.
			node._ownerLeafs = this;
			this.InnerList.Add(node);
			// Only nodes added after this collection has started tracking are tracked here.
			// Earlier ones are tracked by TrackViewState walking InnerList.
			if (_isTrackingViewState)
			{
				((IStateManager)node).TrackViewState();
			}
			return node;
		}
		/// <summary>
		/// Adds a collection of nodes.
		/// </summary>
		/// <param name="nodes">Nodes collection to be added</param>
		public void AddRange(Nodes nodes)
		{
			//test for null.. bomb out... let it bomb!
			foreach(Node node in nodes)
			{
				// Add already tracks the node when tracking is on. This second call plus SetDirty
				// also marks the node dirty so its whole state is saved.
				Add(node);
				if (_isTrackingViewState)
				{
					((IStateManager)node).TrackViewState();
					node.SetDirty();
				}
			}
		}
		#endregion Add Methods

		#region Insert
		/// <summary>
		/// Inserts a node 
		/// </summary>
		/// <param name="index">Position to insert the node.</param>
		/// <param name="node">Node to insert.</param>
		/// <returns>Node inserted.</returns>
		public Node Insert(int index, Node node)
		{
			// An index at or past Count appends instead of throwing. For example, Insert(10, n) on
			// a 3-node collection puts n at position 3.
			if(index >= this.List.Count)
			{
				this.List.Add(node);			
			}
			else
			{
				List.Insert(index,node);
			}

			node._ownerLeafs = this;

			if (_isTrackingViewState)
			{
				((IStateManager)node).TrackViewState();
				// Unlike Add(Node), Insert marks the node dirty, so its full state goes into
				// viewstate.
				node.SetDirty();
			}
			return node;
		}
		#endregion

		#region Add
		/// <summary>
		/// Adds a new node with the specified text.
		/// </summary>
		/// <param name="text">Text to add.</param>
		/// <returns>A reference to the new node.</returns>
		public Node Add(string text)
		{
			// The cast makes the Style overload the one called rather than Add(string, object).
			return Add(text, (Style)null);
		}


		/// <summary>
		/// Adds a new node with associated styles.
		/// </summary>
		/// <param name="text">Text to add.</param>
		/// <param name="style"><see cref="Style" /> to associate with item.</param>
		/// <returns>A reference to the new node.</returns>
		public Node Add(string text, Style style)
		{
			Node node = new Node(text, style);

			return this.Add(node);
		}
		/// <summary>
		/// Adds a new node with the specified text and tag
		/// </summary>
		/// <param name="text">The text of the Node being added.</param>
		/// <param name="tag">The Tag of the Node being added.</param>
		/// <returns>A reference to the new node.</returns>
		public Node Add(string text, object tag)
		{
			Node node = new Node(text, (Style)null);		
			node.Tag = tag;
			return Add(node);
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts a new Node at the specified text.
		/// </summary>
		/// <param name="index">Index to insert the node at.</param>
		/// <param name="text">Text to add.</param>
		/// <returns>A reference to the new node.</returns>
		public Node Insert(int index, string text)
		{
			return this.Insert(index,text,null);
		}

		/// <summary>
		/// Inserts a new node with the specified text and <see cref="Style"/>.
		/// </summary>
		/// <param name="index">Index to insert the node at.</param>
		/// <param name="text">Text to add.</param>
		/// <param name="style"><see cref="Style" /> to associate with item.</param>
		/// <returns>A reference to the new node.</returns>
		public Node Insert(int index, string text, Style style)
		{
			Node node = new Node(text, style);

			return Insert(index, node);
		}
		#endregion

		#region Sort
		/// <summary>
		/// Sorts the nodes based upon each node's text property.
		/// </summary>
		/// <param name="descendants">Specifies whether or not the descendants should also be sorted</param>
		/// <param name="caseSensitive">Specifies whether or not the comparison should be case sensitive</param>
		public Nodes Sort( bool descendants, bool caseSensitive )
		{
			// The flag is stored before sorting so that comparisons made during this sort can read
			// it.
			bCaseSensitive = caseSensitive;
			
			//convert this ArrayList into an array, sort the array and copy it back to the ArrayList
			ArrayList tempAL = new ArrayList( this.List );
			// Both comparers hand non-string elements to the elements' own IComparable, so Node's
			// comparison decides the order in either branch.
			if( caseSensitive == true )
				tempAL.Sort( Comparer.Default );
			else
				tempAL.Sort( CaseInsensitiveComparer.Default );
			
			// The list is refilled through List in sorted order, so each node keeps its owner and
			// tracking state.
			this.List.Clear();
			foreach( Node node in tempAL )
				List.Add( node );
			
			if ( descendants )
			{
				// Each child collection is sorted with the same flags, so recursion depth equals
				// the depth of the tree below this collection.
				foreach( Node node in this.List )
					if ( node.HasNodes == true )
						node.Nodes.Sort(descendants, caseSensitive);
			}
			return this;
		}

		/// <summary>
		/// Compares the text of two leaves based upon the caseSensitive member
		/// </summary>
		/// <param name="leaf">First leaf to be compared</param>
		/// <param name="pivot">Second leaf to be compared</param>
		/// <param name="bCaseSensitive">Specifies whether or not the comparison should be case sensitive</param>
		protected int Compare(Leaf leaf, Leaf pivot, bool bCaseSensitive)
		{
			// The third argument is ignoreCase, hence the negation. Comparison follows the current
			// culture's rules.
			return string.Compare(leaf.Text, pivot.Text, !bCaseSensitive, System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Compares the text of two leaves for equality based upon the caseSensitive member
		/// </summary>
		/// <param name="a">First leaf's text</param>
		/// <param name="b">Second leaf's text</param>
		///	<param name="bCase">Specifies whether or not the comparison should be case sensitive</param>
		private bool compare(String a, String b , bool bCase)
		{
			return ( string.Compare( a, b, !bCase, System.Globalization.CultureInfo.CurrentCulture ) == 0 );
		}

		/// <summary>
		/// Searches all nodes in the tree by comparing the text and/or tag
		/// </summary>
		/// <param name="text">The text to search for; null is used to signify this element is not to be searched on.</param>
		/// <param name="dataTag">The tag value to search for; null is used to signify this element is not to be searched on.</param>
		/// <param name="startNode">The node from which to start the search</param>
		/// <param name="caseSensitive">Specifies whether or not the comparison should be case sensitive</param>
		public Node Search( string text, object dataTag, Node startNode , bool caseSensitive )
		{	
			Node currentNode = null;
			// With a start node, the search begins at the node after it in depth-first order, so
			// startNode itself is never matched. Passing the previous result finds the next match.
			if ( startNode != null )
			{
				currentNode = (Node) LeafCollection.GetNextLeafDepthFirst( startNode );
			}
			else
			{
				currentNode = (Node)this.Index(0);
			}

			while( currentNode != null )
			{
				// A null text matches on tag alone. If both text and dataTag are null, the first
				// node visited is returned.
				if ( text == null ) 
				{
					if ( dataTag == null || dataTag.Equals( currentNode.Tag ) )
						return currentNode;
				}
				else if ( compare( currentNode.Text, text, caseSensitive ) )
				{
					if ( dataTag == null )
					{
						return currentNode;
					}
					// When both text and tag are given, both must match.
					if ( dataTag.Equals( currentNode.Tag ) )
						return currentNode;
				}
				currentNode = (Node) LeafCollection.GetNextLeafDepthFirst( currentNode );
			}
			
			return null;
		}

		/// <summary>
		/// Searches all nodes in the tree by comparing the target URL
		/// </summary>
		/// <param name="targetUrl">The target URL to search for</param>
		/// <param name="StartNode">The node from which to start the search</param>
		/// <param name="CaseSensitive">Specifies whether or not the comparison should be case sensitive</param>
		public Node SearchByTargetURL( string targetUrl, Node StartNode , bool CaseSensitive )
		{
			Node currentNode = null;
			if ( StartNode != null )
			{
				currentNode = (Node) LeafCollection.GetNextLeafDepthFirst( StartNode );
			}
			else
			{
				// On an empty collection the indexer returns null, so nothing is searched and null
				// is returned.
				currentNode = this[0];
			}
			
			while( currentNode != null )
			{
				// string.Compare treats two nulls as equal, so a null targetUrl matches the first
				// node whose TargetUrl is null.
				if ( compare( currentNode.TargetUrl, targetUrl, CaseSensitive  ) )
				{
					return currentNode;
				}
				currentNode = (Node) LeafCollection.GetNextLeafDepthFirst( currentNode );
			}
			
			return null;
		}
		#endregion // Sort
		#endregion // Methods

		#region IStateManager Implementation

		bool _isTrackingViewState = false;

		bool IStateManager.IsTrackingViewState
		{
			get { return _isTrackingViewState; }
		}

		void IStateManager.LoadViewState( object savedState )
		{
			// A null state leaves the current nodes untouched.
			if ( savedState == null )
				return;

			ArrayList stateArray = (ArrayList)savedState;
			int count = stateArray.Count ;

			// Existing nodes are discarded, and one new node is built per saved entry, matched by
			// position.
			this.Clear();

			for ( int i = 0; i < count; i++ )
			{
				Node node = null ;
				node = new Node();

				// Tracking starts before the node loads its state, so the loaded values are held
				// in tracked state.
				if ( _isTrackingViewState )
					((IStateManager)node).TrackViewState();

				// The node is added before its state is loaded, so it already has its owner
				// collection while loading.
				this.Add( node );
				((IStateManager)node).LoadViewState( stateArray[i] );
			}
		}

		void IStateManager.TrackViewState()
		{
			// The flag is set first so that nodes added later are tracked by Add. Nodes already
			// present are tracked here.
			_isTrackingViewState = true;

			foreach(Node node in this.InnerList)
				((IStateManager)node).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			if (_saveAll)
			{
				ArrayList state = null ;

				// we need to save all nodes only if we don't know what which nodes
				// got edited, inserted, deleted and so on. For example, when performing
				// Node.Nodes.Add(), we know that the node was added to the collection.
				// that information is stored in a mark in the viewstate sent to the client.
				// when the response page is processed, the node will be added and as
				// a consequence the collection.
				if (this.InnerList.Count == 0)
				{
					// An empty collection saves null, which LoadViewState treats as nothing to
					// restore.
					return null;
				}
				else
				{
					state = new ArrayList(this.Count);
					int count = this.Count ;
					for ( int i = 0; i < count; i++ )
					{
						Node currentNode = (Node)this.List[i];

						// SetDirty makes each node save its full state. The result holds one entry
						// per node in list order, as LoadViewState expects.
						currentNode.SetDirty();

						state.Add( ((IStateManager)currentNode).SaveViewState() );
					}

					if ( state.Count > 0 )
						return state;
				}
			}
			return null ;
		}
		#endregion
	}

	#endregion // Nodes Class

	
}
