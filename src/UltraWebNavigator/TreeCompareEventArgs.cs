/*
 * Carries a node and an arbitrary object to compare against it; only code in this assembly can
 * construct it, and both values are read-only.
 */
using System;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Summary description for TreeCompareEventArgs.
	/// </summary>
	public class TreeCompareEventArgs : EventArgs
	{
		Node node = null; 
		object data = null;

		internal TreeCompareEventArgs(Node node, object data)
		{
			this.node = node;
			this.data = data;
		}

		public Node Node
		{
			get 
			{
				return this.node;
			}
		}


		public object CompareObject
		{
			get 
			{
				return this.data;
			}
		}

	}
}
