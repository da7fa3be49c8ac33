/*
 * Event data for a selection change, built internally from a new and an old node and exposing
 * NewNode.
 */
using System;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class WebTreeSelectEventArgs : EventArgs
	{
		Node newNode = null;
		Node oldNode = null;

		internal WebTreeSelectEventArgs(Node newNode, Node oldNode)
		{
			this.newNode = newNode;
			this.oldNode = oldNode;
		}

		public Node NewNode
		{
			get 
			{
				return this.newNode;
			}
		}
	}
}
