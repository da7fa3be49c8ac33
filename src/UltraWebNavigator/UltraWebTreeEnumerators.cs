using System.Collections;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class NodeEnumerator : IEnumerator
	{
		//start with the owner nodes
		UltraWebTree tree;
		//keep a refernce to the node
		Node node;

		public NodeEnumerator(UltraWebTree tree)
		{
			this.tree = tree;
		}

		public NodeEnumerator(UltraWebTree tree, Node node)
		{
			this.tree = tree;
			this.node = node;
		}


		public bool MoveNext()
		{
			//If the node is null then use the owner node is the node
			if (this.node == null)
			{
				this.node = GetFirst(this.tree.Nodes);
				if (this.node == null)
					return false;
			}
			else
			{
				this.node = GetNext(this.node);
				if (this.node == null)
					return false;
			}
			return true;
		}

		private Node GetFirst(Nodes nodes)
		{
			if (nodes.Count > 0)
				return nodes[0];
			return null;
		}

		private Node GetNext(Node node)
		{
			this.node = (Node)LeafCollection.GetNextLeafDepthFirst(node);
			return this.node;
		}

		object IEnumerator.Current
		{
			get { return this.node; }
		}

		public Node Current
		{
			get { return this.node; }
		}


		public void Reset()
		{
			this.node = null;
		}
	}
}
