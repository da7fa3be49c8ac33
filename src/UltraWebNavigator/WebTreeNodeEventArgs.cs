/*
 * Event data for tree nodes comes in three forms. A plain node event carries optional previous
 * text, a checked variant adds the prior checked state, and a drop event carries the source name
 * and data. All constructors are internal, so handlers only receive these objects.
 */
using System;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Summary description for WebTreeNodeEventArgs.
	/// </summary>
	public class WebTreeNodeEventArgs:EventArgs
	{
		private Node node;
		private string oldText;

	    /// <summary>
	    /// This constructor leaves OldText null.
	    /// </summary>
	    internal WebTreeNodeEventArgs( Node node )
		{
			this.node = node;
		}

		internal WebTreeNodeEventArgs(Node node, string oldText)
		{
			this.node = node;
			this.oldText = oldText;
		}

		public Node Node
		{
			get
			{
				return this.node;
			}
		}

		public string OldText
		{
			get
			{
				return this.oldText;
			}
			set
			{
				this.oldText = value;
			}
		}
	}

	public class WebTreeNodeCheckedEventArgs: WebTreeNodeEventArgs
	{
		private bool oldChecked;

		/// <summary>
		/// Only the node goes to the base constructor, so OldText stays null for checked events.
		/// </summary>
		internal WebTreeNodeCheckedEventArgs( Node node, bool oldChecked ) : base(node)
		{
			this.oldChecked = oldChecked;
		}

		public bool OldChecked
		{
			get
			{
				return this.oldChecked;
			}
			set
			{
				this.oldChecked = value;
			}
		}
	}

	/// <summary>
	/// This type derives from EventArgs directly, not from WebTreeNodeEventArgs, so it has no
	/// OldText.
	/// </summary>
	public class WebTreeNodeDroppedEventArgs : EventArgs
	{
		private string sourceName;
		private string sourceData;
		private Node node;

		internal WebTreeNodeDroppedEventArgs(Node node,string sourceName, string sourceData)
		{
			this.sourceName = sourceName;
			this.sourceData = sourceData;
			this.node = node;
		}
		
		public string SourceName
		{
			get
			{
				return this.sourceName;
			}
			set
			{
				this.sourceName = value;
			}
		}
		public string SourceData
		{
			get
			{
				return this.sourceData;
			}
			set
			{
				this.sourceData = value;
			}
		}


		public Node Node
		{
			get
			{
				return this.node;
			}
		}
	}
}
