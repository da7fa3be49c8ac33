/*
 * Renders a tree as plain HTML for down-level browsers, and sends every user action back as a
 * server postback rather than handling it in client script. RenderNodes opens a div and a table,
 * then walks the root nodes through RenderNode, which recurses into expanded children. Each row
 * gets ancestor line images, an expand, collapse or joiner image, a checkbox, a node image and the
 * text link. Colors come from GetNodeTextColor and GetNodeBackColor, and levelCounters is reset at
 * the start and incremented for each sibling during the walk.
 */
#region Using directives

using Infragistics.WebUI.Shared;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Text;
using Infragistics.WebUI.Shared.Util;


#endregion Using directives

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class RenderDownLevelClassicTree : RenderDhtmlTree
	{
		/// <summary>
		/// Only null images are replaced with the tree defaults; an empty string is kept as set.
		/// </summary>
		public RenderDownLevelClassicTree( RenderProps rp ) : base(rp)
		{
			if ( rp.ExpandImage == null )
				rp.ExpandImage = UltraWebTree.TreeExpandImage;
			if ( rp.CollapseImage == null )
				rp.CollapseImage = UltraWebTree.TreeCollapseImage;
		}
		
		public override string RenderGeneralJavaScript( )
		{
			System.Text.StringBuilder sb = new StringBuilder( );
			return sb.ToString();
		}
		
		public override string RenderSpecificJavaScript( )
		{
			return "";
		}

		public override void RenderNodes()
		{
			for ( int i = 0; i < 30; i++ )
				levelCounters[i] = 0;

			Node node = rp.Nodes[0];

			if ( !rp.Visible )
				return;
			bool bRendered = false;

			w( newLine );
			iw( "<div " );
			w( "name=\"T_" + rp.Name + "\"" );
			w( " style=\"" );
			if ( rp.Position == "absolute" )
			{
				w( "position:absolute;" );
				w( "left:" + rp.Left + "; top:" + rp.Top + ";" );
			}

			w( "\"" );
			wl( ">" );
			w( "<table cellspacing='0' cellpadding='0' border='0'" );

			if ( rp.CssClass != null && rp.CssClass.Length > 0 )
				w( " class=\"" + rp.CssClass + "\""); 

			w( " style=\"" );
			// height will either be specified, or default to auto.  This is so even
			// if a style contains a height property, it doesn't get applied to the table.  The bug was that
			// when we emit height 35px in the style, we also emit height in the attribute.  IE sets the height with 
			// the median height, but mozilla uses only the attribute.
			rp.Style.Height = Unit.Empty;
			string imageDirectory = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);
			w(writeStyles(rp.Style, "", imageDirectory));
			wl( "\">" );
			bRendered = true;
			// Root nodes are linked through NextNode, and each one bumps the first level counter
			// before it and its expanded descendants render.
			while ( node != null )
			{
				levelCounters[0 ]= levelCounters[0]+1;
				RenderNode( node );
				node = node.NextNode;
			}
			wl( "</table>"  );
			if ( bRendered )
			{
				w( "</div>" );
				wl();
			}

			WriteHiddenDataField();	
		}

		public override void RenderNode(Node node)
		{
			// Returning here also drops the whole subtree under a hidden node.
			if (node.Hidden)
				return ;
			iw("<tr><td valign='middle' ");
			string style = "";
			string imageDirectory = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);

			if (node.HasStyle)
				style = writeStyles(node.Style, "", imageDirectory);
			if (style.Length > 0)
				w("style=\"" + style + "\"");
			w(">");
			// A load-on-demand node with no children yet still gets an expand image when
			// ShowExpand is set. A populated node gets a collapse or expand image according to its
			// Expanded flag, and any other node gets a joiner.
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
				WriteJoinerImage(node);
			}
			WriteTreeNodeCheckBox(node);
			w(WriteNodeImage(node, _level));
			w("");

			w("<a ");

			writeCssClass(node);
			if (node.Enabled)
				w(" href=\"javascript:__doPostBack('" + rp.UniqueID + "','" + rp.Name + IDFromNode(node) + ":Clicked');\">");
			else
				w(">");

			// WriteNodeStyles opens a font tag, which is closed right after the text.
			WriteNodeStyles(node, _level);
			w(WriteNodeText(node));
			w("</font>");
			w("</a>");

			wl("");

			Node childNode = node.FirstNode;
			// Children are written only when the node is expanded. The counter at the current
			// level counts them and is reset to 0 afterward, so the next sibling group starts from
			// zero.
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
			if (!rp.enableViewState)
				UpdateState(node);																	
		}

		protected string WriteNodeImage(Node node, int level)
		{
			string nodeString = "";
			string img = null;
			img = getLeafImage(node, level);
			// A null, empty or None image name writes no image at all.
			if (img == null || img.Length == 0 || img == "None")
				return nodeString;

			string sStyle = "";
			// Every browser except Nav4 gets a 4px right margin, and enabled nodes also post
			// :Clicked when the image is clicked.
			if ( rp.Browser != "Nav4" )
				sStyle = "style='margin-right:4px'";
			nodeString += "<img " +
				sStyle + " align='absmiddle' " + 
				"src='" + resolveImage(img) + "'";

			if ( node.Enabled )
				nodeString += " onclick=\"javascript:__doPostBack('" + rp.UniqueID + "','" + this.rp.Name + IDFromNode(node) + ":Clicked');\"";

			nodeString += ">";
			return nodeString;
		}
		protected void WriteNodeStyles( Node node, int level )
		{
			string fgcolor = GetNodeTextColor( node, level );
			string bgcolor = GetNodeBackColor( node, level );

			w( "<font");
			if ( fgcolor.Length > 0 )
				w( " color='" + fgcolor + "'");
			w( " size='2' ");
			w( " style=\"" );
			if ( fgcolor.Length > 0 )
				w( "color:#" + fgcolor + "; " );
			if ( bgcolor.Length > 0 )
				w( "background-color:#" + bgcolor + "; " );
			w( " display:inline;" );
			w( "font-size:10pt;font-face:Times;text-decoration:none;cursor:default;overflow:hidden;\">" );
		}

		protected string GetNodeTextColor( Node node, int level )
		{
			// Checks run in priority order: selected gives white, disabled gives light gray, then
			// the node's own fore color, then the tree's fore color, then black when anchors are
			// not rendered. Otherwise the result is empty, and WriteNodeStyles emits no color.
			if ( rp.SelectedNode == node )
				return "FFFFFF";
			else if ( !node.Enabled )
				return "C0C0C0";
			else if ( node.HasStyle && !node.Style.ForeColor.IsEmpty ) 
				return tohex(node.Style.ForeColor.ToArgb());
			else if ( !rp.Style.ForeColor.IsEmpty )
				return tohex(rp.Style.ForeColor.ToArgb());
			else if ( !rp.RenderAnchors )
				return "000000";
			return "";
		}

		protected string GetNodeBackColor( Node node, int level )
		{
			// Only the selected node gets a background; the empty result means WriteNodeStyles
			// writes no background-color.
			if ( rp.SelectedNode == node )
				return "000088";
			return "";
		}

		//push rows if next node available
		protected void WriteLineLevelImage(Node node, int level)
		{
			// Ancestors are gathered from nearest to root, then written root first. Each ancestor
			// with a following sibling gets a vertical line and the rest get a blank, so a root
			// with a next sibling over a last-child parent gives a line then a blank.
			ArrayList nodes = new ArrayList();
			Node parentNode = node.Parent;
			while (parentNode != null)
			{
				nodes.Add(parentNode);
				parentNode = parentNode.Parent;
			}
			for (int i = nodes.Count - 1; i >= 0; i--)
			{
				parentNode = (Node) (nodes[i]);
				w("<img " + 
					" align='top' border='0' src='");
				if (parentNode.NextNode != null)
					w(resolveImage("[ig_treeI.gif]"));
				else
					w(resolveImage("[ig_treeWhite.gif]"));
				w("'>");
			}
		}

		protected string WriteCollapseImage( Node node )
		{
			string img = "";
			img += "<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','";
			img += rp.Name + IDFromNode(node) + ":Collapse')\">";
			img += "<img " + 
				"align='top' border='0' src='";
			// The first sibling gets the F image even if it is also the last; after that, the last
			// sibling gets L and a middle one gets M. WriteExpandImage uses the same choice.
			if ( node.PrevNode == null )
					img += resolveImage("[ig_treeFminus.gif]");
			else if ( node.NextNode == null )
				img += resolveImage("[ig_treeLminus.gif]");
			else
				img += resolveImage("[ig_treeMminus.gif]");
			img += "'></a>";
			return img;
		}

		protected string WriteExpandImage( Node node )
		{
			string img = "";

			img += "<a href=\"javascript:__doPostBack('" + rp.UniqueID + "','";
			img += rp.Name + IDFromNode(node) + ":Expand')\">";
			img += "<img " + 
				"align='top' border='0' src='";
			if ( node.PrevNode == null )
				img += resolveImage( "[ig_treeFplus.gif]" );
			else if ( node.NextNode == null )
				img += resolveImage( "[ig_treeLplus.gif]" );
			else
				img += resolveImage( "[ig_treeMplus.gif]" );
			img += "'></a>";
			return img;
		}

		protected void WriteJoinerImage( Node node )
		{
			string img = "";
			img += "<img " + 
				"align='top' border='0' src=\"";
			// The last sibling gets the L joiner; every other node, first or middle, gets T.
			if ( node.NextNode == null )
			{
					img += resolveImage("[ig_treeL.gif]");
			}
			else if ( node.PrevNode == null )
			{
				img += resolveImage("[ig_treeT.gif]");
			}
			else
			{
				img += resolveImage("[ig_treeT.gif]");
			}
			img += "\">";
			w( img );
		}
	}
}
