/*
 * Renders a down-level tree like its base class, but uses the configured expand and collapse
 * images instead of position-based line art. RenderNode is replaced so that rows use this class's
 * image writers and leaf rows get no joiner. Every node link posts :Clicked, even for disabled
 * nodes, and UpdateState runs for every rendered node.
 */
#region Using directives

using Infragistics.WebUI.Shared;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared.Util;

#endregion Using directives

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class RenderDownLevelTree : RenderDownLevelClassicTree
	{
		public RenderDownLevelTree( RenderProps rp ) : base(rp)
		{
			// The base constructor has already filled null images; here an empty ExpandImage is
			// also replaced.
			if ( rp.ExpandImage == null || rp.ExpandImage.Length == 0 )
				rp.ExpandImage = UltraWebTree.TreeExpandImage;
			if ( rp.CollapseImage == null )
				rp.CollapseImage = UltraWebTree.TreeCollapseImage;
		}
		
		public override void RenderNode(Node node)
		{
			if (node.Hidden)
				return ;
			iw("<tr><td valign='middle' ");
			string style = "";
			// Images resolve against rp.webTree here, where the base renderer passes rp.webMenu.
			string imageDirectory = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webTree);

			if (node.HasStyle)
				style = writeStyles(node.Style, "", imageDirectory);
			if (style.Length > 0)
				w("style=\"" + style + "\"");
			w(">");
			if (this.rp.LoadOnDemand != LoadOnDemand.None && node.FirstNode == null && node.ShowExpand)
			{
				WriteLineLevelImage(node, _level);
				w(WriteExpandImage(node));
			}
			else if (node.FirstNode != null && rp.Expandable && rp.ExpandImagesVisible)
			{
				WriteLineLevelImage(node, _level);
				w(node.Expanded?WriteCollapseImage(node):WriteExpandImage(node));
			}
			else
			{
				WriteLineLevelImage(node, _level);
			}
			WriteTreeNodeCheckBox(node);
			w(WriteNodeImage(node, _level));
			w("");

			w("<a ");

			writeCssClass(node);
			w("\thref=\"javascript:__doPostBack('" + rp.UniqueID + "','" + this.rp.Name + IDFromNode(node) + ":Clicked');\">");



			WriteNodeStyles(node, _level);
			w(WriteNodeText(node));
			w("</font>");
			w("</a>");

			wl("");

			Node childNode = node.FirstNode;
			if (childNode != null && node.Expanded)
			{
				indent();
				while (childNode != null)
				{
					levelCounters[_level] = levelCounters[_level] + 1;
					RenderNode(childNode);
					childNode = childNode.NextNode;
				}
				levelCounters[_level] = 0;
				outdent();
			}

			UpdateState(node);																	
		}

		/// <summary>
		/// This method hides the base method rather than overriding it, so only calls made inside
		/// this class, such as from its RenderNode, reach it.
		/// </summary>
		protected string WriteCollapseImage( Node node )
		{
			string img = "";
			img += "<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','";
			img += rp.Name + IDFromNode(node) + ":Collapse')\">";
			img += "<img align='middle' border='0' src='";
			img += resolveImage(rp.CollapseImage);
			img += "'></a>";
			return img;
		}

		protected string WriteExpandImage( Node node )
		{
			string img = "";
			// NotSet and None post :Expand, the manual modes post :DemandLoad, and the automatic
			// modes post :Expand.
			if (this.rp.LoadOnDemand == LoadOnDemand.None || this.rp.LoadOnDemand == LoadOnDemand.NotSet)
			{
				img += "<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','";
				img += rp.Name + IDFromNode(node);
				img += ":Expand')\">";
			}
			else if (this.rp.LoadOnDemand == LoadOnDemand.Manual || rp.LoadOnDemand == LoadOnDemand.ManualSmartCallbacks)
			{
				img += "<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','";
				img += rp.Name + IDFromNode(node);
				img += ":DemandLoad')\">";
			}
			else if ( rp.LoadOnDemand == LoadOnDemand.Automatic || rp.LoadOnDemand == LoadOnDemand.AutomaticSmartCallbacks)
			{
				img += "<a href=\"javascript:";
				img += "__doPostBack('" + rp.UniqueID + "','";
				img += rp.Name + IDFromNode(node);
				img += ":Expand')\">";
			}
			img += "<img align='middle' border='0' src='";
			img += resolveImage(rp.ExpandImage);
			img += "'></a>";
			return img;
		}

		protected void WriteLineLevelImage(Node node, int level)
		{
			// Writes one blank image per ancestor, plus one more when the node has an owner and
			// its parent has a following sibling. A node two levels down under such a parent gets
			// three.
			Node parent = node.Parent;
			while (parent != null)
			{
				parent = parent.Parent;
				w("<img  align='middle' border='0' src='");
				w(resolveImage("ig_treewhite.gif"));
				w("'>");
			}
			if (node.Owner != null && node.Parent.NextNode != null)
			{
				w("<img  align='middle' border='0' src='");
				w(resolveImage("ig_treewhite.gif"));
				w("'>");
			}
		}
	}
}
