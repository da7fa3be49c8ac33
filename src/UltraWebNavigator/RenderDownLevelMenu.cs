/*
 * Renders a menu for down-level browsers as JavaScript array literals, with one array per item
 * collection. The top array is named HM_Array1, and each submenu extends the name with _n.
 * RenderIsland writes an array's entries and recurses into items that have children.
 * writeMenuProperties writes the leading settings row of the top array only. When bControlRender
 * is set, the arrays are written to a file named by the menu properties.
 */
#region Using directives

using System;
using Infragistics.WebUI.Shared;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;

#endregion Using directives

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class RenderDownLevelMenu : MenuRendererBase
	{
		private string menuName;

		public RenderDownLevelMenu( RenderProps rp ) : base( rp )
		{
		}

		public override void RenderNodes()
		{
			for ( int i=0; i<30;i++ )
				levelCounters[i] = 0;
			
			Item item = rp.Items[0];

			if ( item == null )   
				return;

			menuName = "HM_Array";
			menuName += "1";

			StreamWriter sw = null;
			HtmlTextWriter htmWriter = null;

			if ( bControlRender )
			{
				try
				{      
					System.IO.Directory.GetCurrentDirectory();
					// An IOException while opening the file is rethrown with the file name
					// appended to a localized message.
					sw = new StreamWriter( rp.MenuProps.javaArraysFileName );
					htmWriter = new HtmlTextWriter(sw);
				}
				catch (IOException)
				{
					string errStr = SR.GetString("UnableToWriteFile");
					throw new IOException( errStr + rp.MenuProps.javaArraysFileName  );
				}
				o = htmWriter;
				_level++;
				RenderIsland( rp.Items, menuName, 1 );
				_level--;
				htmWriter.Flush();
				htmWriter.Close();
			}
			else
			{
				RenderIsland(rp.Items, menuName, 1 );
			}
		}

		//Item gets the id from the item
		internal string IDFromNode(Leaf node)
		{
			string sVal = "";
			// Indexes are made one-based and collected from the item up through its owners, then
			// reversed. For example, index 2 under an owner at index 0 gives 3, then 3_1, then
			// 3_1_. Splitting and reversing that gives _1_3, so the result starts with an
			// underscore.
			int i = node.Index + 1;
			sVal += i.ToString();
			for (Leaf	n = node.Owner; n != null; n = n.Owner)
			{
				i = n.Index + 1;
				sVal = sVal + "_" + i.ToString();
			}
			// reverse the order of the numbers
			sVal += "_";
			string[] cNew = sVal.Split('_');
			Array.Reverse(cNew);
			return string.Join("_", cNew);
		}

		private void RenderIsland( Items items, string name, int level)
		{
			w( newLine ); 
			wl( name + " = [" );
			// Only the top array starts with the settings row; submenu arrays start with an empty
			// placeholder.
			if ( level == 1 )
				this.writeMenuProperties();
			else
				wl("[],");
			for ( int i=0; i<items.Count; i++ )
			{
				Item item = items[i];
				if ( !item.Hidden &&  !item.Separator )
				{
					// Each shown item becomes [text, url, 1, 0, 1], with backslashes and double
					// quotes in the text escaped for the string literal.
					w("[\"");
					if (item.Text != null)
						w(item.Text.Replace("\\", "\\\\").Replace("\"", "\\\""));
					w("\",\"");

					// The link is the TargetUrl when one is set, else a :MenuClick postback if the
					// click event is enabled, else an empty string.
					if ( item.TargetUrl != null && item.TargetUrl.Length > 0)
						w(item.TargetUrl);
					else
						if (rp.FireMenuItemClickedEvent)
					{
						w("javascript:__doPostBack('");
						w(rp.UniqueID);
						w("', '");
						//Param for postback
						w(rp.Name + IDFromNode(item) + ":MenuClick");
						w("');");
					}

					w("\", 1,0,1]");
					if (i != items.Count - 1)
						wl(",");
					else
						wl();
				}
			}
			wl("]");

			// Child arrays are named by the item's position in the full collection, counting
			// hidden items and separators. The second item's children therefore become name_2 even
			// if an earlier item was skipped.
			for ( int i=0; i<items.Count; i++ )
			{
				if ( items[i].FirstItem != null )
				{
					Items childItems = items[i].Items;
					string childName = name + "_" + (i+1).ToString();
					RenderIsland( childItems, childName, level+1 );
				}
			}
		}

		private void writeMenuProperties()
		{
			Infragistics.WebUI.Shared.Style style = this.rp.Style;
			w("[");

			double width;
			if (style.Width.IsEmpty )
				wl("150,\t\t// width");
			else
			{
				width =( style.Width.Value);
				// A horizontal menu's width is split among the top items with a floor of 40: 300
				// over 4 items gives 75, while 300 over 10 items gives 30, which is raised to 40.
				if( this.rp.ProjectProps.ComponentTarget == ComponentTarget.HorizontalMenu )
				{
					width = width / this.rp.Items.Count;
					width = System.Math.Max(width, 40);
				}
				w( width.ToString() ); 
				wl( ",\t\t// width");
			}

			wl( rp.MenuProps.Left + ",\t\t// Left postition" );
			wl( rp.MenuProps.Top + ",\t\t// Top position" );
			if (!style.ForeColor.IsEmpty) 
				wl("\"#"  + tohex(rp.Style.ForeColor.ToArgb()) +"\",\t// font_color");
			else
				wl( "\"black\",\t// font_color" );
			
			// Hover colors come from the style named by HoverClass; without that style, or without
			// a color in it, white text on dark blue is used.
			Infragistics.WebUI.Shared.Style hover = null;
			if (rp.HoverClass != null && rp.HoverClass.Length > 0)
				hover = rp.Styles.StyleFromKey( rp.HoverClass );
			if (hover != null)
			{
				if (!hover.ForeColor.IsEmpty)
				{
					wl("\"#"  + tohex(hover.ForeColor.ToArgb()) +"\",\t// mouseover foreground color");
				}
				else
					wl( "\"white\",\t// mouseover foreground color" );
			}
			else
				wl( "\"white\",\t// mouseover foreground color" );
			if (!style.BackColor.IsEmpty) 
				wl("\"#"  + tohex(rp.Style.BackColor.ToArgb()) +"\",\t// background_color");
			else
				wl( "\"silver\",\t// background_color" );
		
			if ( hover != null )
			{
				if ( !hover.BackColor.IsEmpty )
				{
					wl( "\"#" + tohex(hover.BackColor.ToArgb()) + "\",\t// mouseover background color" );
				}
				else
					wl( "\"darkblue\",\t// mouseover background color" );
			}
			else
				wl( "\"darkblue\",\t// mouseover background color" );
			if (!style.BorderColor.IsEmpty)
			{
				wl("\"#" + tohex(rp.Style.BorderColor.ToArgb()) + "\",\t// border_color");
				wl("\"#" + tohex(rp.Style.BorderColor.ToArgb()) + "\",\t// separator_color");
			}
			else
			{
				wl( "\"black\",\t\t// border color" );
				wl( "\"black\",\t// separator color" );
			}
			// The entries are positional, so their order fixes what each value means; the trailing
			// text on each line is only a JavaScript comment.
			if ( rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu )
				wl( "0,\t\t// top is permanent" );
			else
				wl( "1,\t\t// top is permanent" );
			if ( rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu )
				wl( "1,\t\t// top is horizontal" );
			else
				wl( "0,\t\t// top is vertical" );
			wl( "0,\t\t// tree is not horizontal" ); // tree not horizontal
			wl( "1,\t\t// position under" ); //position under
			if ( rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu )
				wl( "0,\t\t// top more images visible" ); //top more images invisible
			else
				wl( "1,\t\t// top more images visible" ); //top more images visible
			wl( "1,\t\t// tree more images visible" ); //tree more images visible
			wl("\"null\",\t\t// evaluate upon tree show"); //onTreeShow
			wl("\"null\",\t\t// evaluate upon tree hide"); //onTreeHide
			wl("],");
		}

		/// <summary>
		/// Emits a script tag that loads the menu loader script from a fixed absolute path.
		/// </summary>
		public override string RenderGeneralJavaScript()
		{
			System.Text.StringBuilder sb = new StringBuilder();
			sb.Append(" " + newLine);
			sb.Append("<script language=\"javascript\" src=\"");
			sb.Append("/ig_common/webnavigator31/HM_Loader.js\"></script>\r\n");
			return sb.ToString();
		}

		public override string RenderSpecificJavaScript()
		{
			return "";
		}
	}
}
