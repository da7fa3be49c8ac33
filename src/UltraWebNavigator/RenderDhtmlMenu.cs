/*
 * Produces the HTML markup and client script for a DHTML menu. The top level is a table, or a
 * hidden absolutely positioned div for popup menus. Each submenu is a hidden div holding a table,
 * and script arrays describe the menu settings and client event handlers. RenderNodes drives the
 * process: it resets the shared levelCounters and _level, renders the top level, lets
 * TraverseLevel recursively render every submenu, and then appends the igmenu_initMenu call. Item
 * elements carry custom attributes such as igChildId, igHov, igChk and igTop. Element ids join the
 * menu name with IDFromNode output, and container ids end in "M". Outside design mode and nav
 * studio, submenus and the init script are buffered and registered as a startup script.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Shared.Util;

    /// <summary>
    /// Renders the menu using Internet Explorer 6 (and greater) proprietary DHTML.
    /// </summary>
	public class RenderDhtmlMenu : MenuRendererBase
	{
        /// <summary>
        /// Attribute text added to every item's row or cell so that key down, key up and focus
        /// reach the client keyboard navigation functions; the spaces around it keep it apart from
        /// neighbouring attributes.
        /// </summary>
        private const string KEYBOARD_NAV_HANDLERS =
            @" onkeydown=""igmenu_kbMD(this,event);"" " +
            @" onkeyup=""igmenu_kbNav(this,event);"" " +
            @"onfocus=""igmenu_kbFocus(this,event);"" ";

		/// <summary>
		/// In compact rendering, newLine becomes a single space and inchar is emptied, so the
		/// generated markup and script take fewer lines.
		/// </summary>
		public RenderDhtmlMenu(RenderProps props) : base(props)
        {
			if (rp.CompactRendering == true)
			{
				this.newLine = " ";
				this.inchar = "";
			}
		}

		#region RenderJavaScript

		/// <summary>
		/// Always returns a space plus newLine. In demo mode while rendering the control, it also
		/// adds an alert script when the current clock second is divisible by 5, so second 35 shows
		/// it and second 36 does not.
		/// </summary>
		public override string RenderGeneralJavaScript()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.Append(" ");
			sb.Append( newLine );
				
			if (rp.Demo && bControlRender)
			{
				if(DateTime.Now.Second%5==0)
				{	
					sb.Append( "<script type=\"text/javascript\">\r\n");
					sb.Append(" <!-- \r\n");
					sb.Append("\talert(\"" + "UltraWebNavigator Trial Version.  Copyright 2002-2004, Infragistics, Inc.  All rights reserved.\");");
					sb.Append("// --> </script>\r\n");
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Wraps the property array and the event array in one script block; in design mode only
		/// the empty script wrapper is emitted.
		/// </summary>
		public override string RenderSpecificJavaScript()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append( newLine );
			sb.Append( "<script type=\"text/javascript\" >" + newLine);
			sb.Append( "<!--\r\n" );
			if (rp.DesignMode == false)
			{
				sb.Append(RenderMenuProps()+newLine);
				sb.Append(RenderMenuClientSideEvents());
			}

			sb.Append("// --></script>\r\n");
			
			return sb.ToString();
		}

		/// <summary>
		/// Renders the properties of the menu 
		/// </summary>
		virtual protected string RenderMenuProps()
		{
			string sScript = "";
			
			// The array entries have no names, so each value's meaning rests only on its position;
			// inserting or removing an entry below shifts every later index. Menu style maps
			// Classic to 1, WinClient to 2 and any other style, such as XPClient, to 3.
			sScript += "igmenu_" + rp.Name + "_Menu=[" + newLine;

			// First entry is the control's UniqueID in quotes, followed by the orientation number.
			sScript += "\"" + rp.UniqueID + "\"," ;
			// menu orientation (1) horizontal, (2) vertical, (3) popup
			sScript += ( rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu ? "1" :
				rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu ? "2" :
				"3" ) + ",";
			// classic client (1) or win client (2)
			sScript += ( rp.MenuProps.WebMenuStyle == WebMenuStyle.Classic ? "1" : 
                rp.MenuProps.WebMenuStyle == WebMenuStyle.WinClient ? "2" : "3") + ",";
			// highlite class
			sScript += ( "\"" + (rp.HiliteClass != null && rp.HiliteClass.Length > 0 ? 
				rp.HiliteClass : "") + "\",");
              				
			// hover item class
			sScript += "\"";
			// Class names go in raw between double quotes; a null or empty class still yields ""
			// so the array keeps its length.
			if (rp.MenuProps.HoverItemClass != null && rp.MenuProps.HoverItemClass.Length > 0)
			{
				sScript += rp.MenuProps.HoverItemClass;
			}
			sScript += "\",";

			// highlite SelectedStyle class
			sScript += "\"";
			if (rp.MenuProps.TopSelectedStyleClass != null && rp.MenuProps.TopSelectedStyleClass.Length > 0)
			{
				sScript += rp.MenuProps.TopSelectedStyleClass;
			}
			sScript += "\",";

			// submenu image
			sScript += ( "\"" + (rp.SubMenuImage != null && rp.SubMenuImage.Length>0  ? 
				resolveImage(rp.SubMenuImage) : resolveImage(UltraWebMenu.SubMenuImageDefault)) + "\",");

			// anchors
			sScript += (rp.RenderAnchors == true ? "true," : "false,");

			// expand effects
			sScript += "\"" + rp.ExpandEffects.Duration.ToString() + "\",";
			// Effect values are all written as quoted strings, even the numeric ones, using their
			// ToString output.
			sScript += "\"" + rp.ExpandEffects.Opacity.ToString() + "\",";
			sScript += "\"" + rp.ExpandEffects.Type.ToString() + "\",";
			// The shadow colour's ARGB integer goes through tohex and gets a "#" prefix to form a
			// colour string.
			sScript += "\"#" + tohex(rp.ExpandEffects.ShadowColor.ToArgb()) + "\",";
			sScript += "\"" + rp.ExpandEffects.ShadowWidth + "\",";
			sScript += "\"" + rp.ExpandEffects.Delay + "\",";
			sScript += "\"" + rp.ExpandEffects.RemovalDelay + "\",";

			// Unlike the submenu and scroll images, the checked and unchecked images have no
			// default, so an unset image yields an empty entry.
			sScript += "\"" + (rp.CheckedImage != null && rp.CheckedImage.Length > 0 ? 
				resolveImage(rp.CheckedImage) : "") + "\",";

			sScript += "\"" + (rp.UncheckedImage != null && rp.UncheckedImage.Length > 0 ? 
				resolveImage(rp.UncheckedImage) : "") + "\",";

			// disabled item class
			sScript += "\"";
			if (rp.MenuProps.DisabledClass != null && rp.MenuProps.DisabledClass.Length > 0)
			{
				sScript += rp.MenuProps.DisabledClass;
			}
			sScript += "\",";

			// menu item class
			sScript += "\"";
			if (rp.MenuProps.ItemClass != null && rp.MenuProps.ItemClass.Length > 0)
			{
				sScript += rp.MenuProps.ItemClass;
			}
			sScript += "\",";

			string sPath;
			// Each of the four scroll images falls back to its UltraWebMenu default when unset, so
			// resolveImage always receives a path here.
			sPath = (rp.ScrollImageTop != null && rp.ScrollImageTop.Length > 0 ?
				rp.ScrollImageTop : UltraWebMenu.ScrollImageTopDefault);
			// scrolling top
			sScript += "\"" + resolveImage(sPath) + "\",";

			sPath = (rp.ScrollImageTopDisabled != null && rp.ScrollImageTopDisabled.Length > 0 ?
				rp.ScrollImageTopDisabled : UltraWebMenu.ScrollImageTopDisabledDefault);
			// scrolling top disabled
			sScript += "\"" + resolveImage(sPath) + "\",";
			
			sPath = (rp.ScrollImageBottom != null && rp.ScrollImageBottom.Length > 0 ?
				rp.ScrollImageBottom : UltraWebMenu.ScrollImageBottomDefault);
			// scrolling bottom
			sScript += "\"" + resolveImage(sPath) + "\",";

			sPath = (rp.ScrollImageBottomDisabled != null && rp.ScrollImageBottomDisabled.Length > 0 ?
				rp.ScrollImageBottomDisabled : UltraWebMenu.ScrollImageBottomDisabledDefault);
			// scrolling bottom disabled
			sScript += "\"" + resolveImage(sPath) + "\",";

			// left handed mode
			sScript += rp.MenuProps.leftHandDisplay ? "true," : "false,";
			// hide drop downs
			sScript += rp.MenuProps.hideDropDowns ? "true," : "false,";
			
			// The target URL is resolved through the page, which turns an app-relative path such
			// as "~/a.aspx" into a client path, only when the menu and its page exist; otherwise
			// the raw value is written.
			string targetUrl = rp.TargetUrl;
			if (targetUrl != null && targetUrl.Length>0 && rp.webMenu != null && rp.webMenu.Page != null)
				targetUrl = rp.webMenu.Page.ResolveUrl(targetUrl);
			sScript += "\"" + (targetUrl != null && targetUrl.Length > 0? targetUrl : "") + "\",";

			sScript += "\"" + (rp.TargetFrame != null && rp.TargetFrame.Length > 0 ?
				rp.TargetFrame  : "") + "\"," ;

			sScript += (rp.MergeStyles == true ? "true," : "false,");

			// The final entry is always false, followed by the bracket and semicolon that close
			// the statement.
			sScript += "false" + "];\r\n";
			return sScript;
		}

		/// <summary>
		/// Renders the client-side events for the control
		/// </summary>
		protected string RenderMenuClientSideEvents()
		{
			// Builds igmenu_<Name>_Events as five pairs of a handler name and a flag, in the fixed
			// order InitializeMenu, ItemChecked, ItemClick, SubMenuDisplay, ItemHover. Only the
			// ItemChecked and ItemClick flags vary, becoming 1 when the matching Fire property is
			// true. Handler names are inserted between the quotes exactly as given.
			string sScript = "";
			sScript += "igmenu_" + rp.Name + "_Events = [" + newLine;
			sScript += "[\"" + rp.MenuClientSideEvents.InitializeMenu + "\",0]," ;
			sScript += "[\"" + rp.MenuClientSideEvents.ItemChecked + "\"," + 
				(rp.FireMenuItemCheckedEvent == true ? "1" : "0") + "]," ;
			sScript += "[\"" + rp.MenuClientSideEvents.ItemClick + "\"," + 
				(rp.FireMenuItemClickedEvent == true ? "1" : "0") + "]," ;
			sScript += "[\"" + rp.MenuClientSideEvents.SubMenuDisplay + "\",0]," ;
			sScript += "[\"" + rp.MenuClientSideEvents.ItemHover + "\",0]"  ;

			sScript += "];\r\n";
			return sScript;
		}
		#endregion

		#region Render Nodes
		public override void RenderNodes()
		{
			// Starts a fresh buffer, zeros the first 30 level counters and sets the level back to
			// 0, so each render begins from the same counting state.
			buffer = new System.Text.StringBuilder();
			for( int i = 0; i < 30; i++ ) levelCounters[i] = 0;
			_level = 0;

			// With no first item, nothing is written, not even the init script.
			if (rp.Items[0] == null)
				return;

			// Rendering the top level raises levelCounters[0] once per item. That value is saved,
			// the counter is put back for TraverseLevel, which counts the same items again, and
			// then the saved value is restored. With 3 top items the counter goes 0→3, back to 0,
			// up to 3 again, and is finally set to 3.
			w(newLine);
			// save the state of the level counter
			int saveLevelCounter = levelCounters[_level];
			// render the top level table
			if (rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu && !rp.DesignMode)
				this.RenderTable(rp.Items, "_Main", true);
			else
				this.RenderTopTable(rp.Items, "_Main");
			// Switches the writer to buffered output before the submenus are written, so submenu
			// markup and the init script can be collected by GetBufferOutput while the top level
			// has already gone out directly.
			if (!rp.IsNavStudio && !rp.DesignMode)
				BufferOutput = true;
			// restore the state of the level counter
			int renderedLevelCounter = levelCounters[_level];
			levelCounters[_level ] = saveLevelCounter;
			// enumerate the levels recursively
			TraverseLevel(rp.Items);
			// restore the state of the level counter
			levelCounters[ _level] = renderedLevelCounter;

			// The init call is written after all submenu markup, so it follows every container in
			// the output.
			if (!rp.DesignMode)
				RenderInitialization();
			
			if (!rp.IsNavStudio && !rp.DesignMode)
			{
				// The buffered text is registered under the key "ig<Name>startup"; registering the
				// same type and key twice on one page keeps only the first script.
				string sScript = this.GetBufferOutput();
				rp.webMenu.Page.ClientScript.RegisterStartupScript(typeof(UltraWebMenu), "ig" + rp.Name + "startup", sScript);
			}

			// Buffering is cleared even when it was never set, returning the writer to direct
			// output.
			BufferOutput = false;
		}

		/// <summary>
		/// Uses iw and iwl rather than w, and emits a script block that calls igmenu_initMenu with
		/// the menu name.
		/// </summary>
		protected void RenderInitialization()
		{
			iw("<script type=\"text/javascript\" > <!--\r\n" );
			iwl("	igmenu_initMenu('" + rp.Name + "');");
			iw("\r\n-->" + " </script>\r\n");
		}

		/// <summary>
		/// Shared by the top table and the submenu tables; the handlers sit on the table, receive
		/// the table as this, and get item events through bubbling.
		/// </summary>
		private void RenderScriptHandlers()
		{
			w(@" onselectstart=""javascript:igmenu_selectStart();""");
			w(@" onmouseover=""javascript:igmenu_mouseover(this, event);""");
			w(@" onmouseout=""javascript:igmenu_mouseout(this, event);""");
			w(@" onmousedown=""javascript:igmenu_mousedown(this, event);""");
			w(@" onmouseup=""javascript:igmenu_mouseup(this, event);""");
		}

		/// <summary>
		/// Writes the top-level table for horizontal and vertical menus and for popup menus at
		/// design time. Its id is Name + id + "M", so "Menu1" with "_Main" gives "Menu1_MainM".
		/// Each item raises levelCounters[_level] before rendering, including hidden items and
		/// separators, and a hidden trailing row holds the data field.
		/// </summary>
		public virtual void RenderTopTable(Items nodes, string id)
		{
			w(newLine);
			w("<table ");
			if (rp.webMenu.Enabled == false)
				w("disabled ");
			w("submenu='1' border='0' cellpadding='" + rp.ItemPaddingTop + "' cellspacing='" + rp.ItemSpacingTop + "' ");
			w("id='" + rp.Name + id + "M' ");

			// The control's CssClass wins; otherwise the class comes from the level island class
			// of the collection's owner leaf.
			string sScript = "";
			if ( rp.CssClass != null && rp.CssClass.Length > 0 )
			{
				sScript += "class='" + rp.CssClass + "'";
			}
			else
			{
				sScript += writeLevelIslandClass(nodes.OwnerLeaf);
			}

			if ( sScript.Length == 0 && rp.CssClass != null && rp.CssClass.Length > 0 )
			{
				sScript += "class='" + rp.CssClass + "'";
			}

			if (sScript.Length > 0)
				w(sScript);

			sScript = "";
			string imgDir = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);
			// At design time the control class style and the level 0 island style, falling back to
			// IslandStyle, are inlined, so the look holds without a stylesheet.
			if (rp.DesignMode)
			{
				Infragistics.WebUI.Shared.Style style = rp.Styles.Lookup(rp.CssClass);
				if (style != null)
					sScript += writeStyles(style, "", imgDir);

				style = rp.Styles.Lookup(rp.Levels[0].LevelIslandClass);
				if (style == null && rp.MenuProps.HasIslandStyle)
					style = rp.MenuProps.IslandStyle;
				if (style != null)
					sScript += writeStyles(style, "", imgDir);

			}
			sScript += writeStyles(rp.Style, "", imgDir);

			// Inline CSS attributes set on the control are appended as key:value; pairs after the
			// control's own style.
			if (rp.webMenu != null && rp.webMenu.Attributes.CssStyle != null)
			{
				foreach (object key in rp.webMenu.Attributes.CssStyle.Keys)
					sScript += key + ":" + rp.webMenu.Attributes.CssStyle[(string)key] + ";";
			}

			// support for XP_like style
			if (rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu
				&& rp.MenuProps.WebMenuStyle == WebMenuStyle.XPClient
				&& rp.MenuProps.XpSpacerImage != null
				&& rp.MenuProps.XpSpacerImage.Length > 0)
			{
				// Popup menus in XP style get the spacer image repeated down the left as a
				// background.
				sScript += "background-image:url(" 
					+ resolveImage(rp.MenuProps.XpSpacerImage) + ");background-repeat:repeat-y;";
			}

			if (rp.MenuProps.borderCollapse == true)
				sScript += "border-collapse:collapse;";

			// Outside design mode a popup's top table starts hidden, absolutely positioned and
			// stacked at z-index 12000.
			if (rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu && rp.DesignMode == false)
			{
				sScript += "position:absolute; ";			
				sScript += "z-index:12000;visibility:hidden;display:none;";
			}
			
			if (sScript.Length > 0)
			{
				w(" style='");
				w(sScript);
				w("'");
			}

			RenderScriptHandlers();

			// igLevel is written only when a level object exists for the current depth.
			if (!rp.Levels[_level].IsNull())
				w("igLevel='" + this._level + "'");
			
			w(" tabIndex=" + rp.webMenu.TabIndex);
			w(">" + newLine);
			
			if (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				wl("<tr>");

			for (Item item = nodes[0]; item != null; item = item.NextItem)
			{
				levelCounters[ _level] ++;
				if (item.Separator == true)
					RenderSeparator(item, true);
				else
				{
					if (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
						RenderTopHorizontalItem(item);
					else    // vertical or popup menu
						RenderItem(item);
				}
			}

			if (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				wl("");

			// The hidden row and its data field are written after all items, so they follow every
			// visible row.
			w("<tr style='display:none; visibility:hidden'><td>");
			WriteHiddenDataField();
			w("");
			
			// In design mode the closing table tag isn't written here.
			if (!rp.DesignMode)
				wl("</table>");

		}

		/// <summary>
		/// Renders a hidden container: an absolutely positioned div, then a span marked scrollDiv,
		/// then the item table. The class string is written on both the div and the table. When
		/// bTop is true, as for a popup's top level, the hidden data field goes inside the div
		/// after the span.
		/// </summary>
		public virtual void RenderTable(Items items, string id, bool bTop)
		{
			w(newLine);
			w("<div submenu='1'");
			w("id='" + rp.Name + id + "M' ");

			string sScript = "";
			string tableScript = "";

			tableScript += writeLevelIslandClass(items.OwnerLeaf);
			if ( tableScript.Length == 0 && rp.CssClass != null && rp.CssClass.Length > 0 )
			{
				tableScript += "class='" + rp.CssClass + "'";
			}


			if (tableScript.Length > 0)
				w(tableScript);

			// Every container starts hidden at z-index 12000.
			sScript += "position:absolute;";
			sScript += "z-index:12000;visibility:hidden;display:none;";
			
			if (rp.MenuProps.WebMenuStyle == WebMenuStyle.XPClient && rp.MenuProps.XpSpacerImage != null &&
				rp.MenuProps.XpSpacerImage.Length > 0)
			{
				sScript += "background-image:url(" 
					+ resolveImage(rp.MenuProps.XpSpacerImage) + ");background-repeat:repeat-y;";
			}

			if (sScript.Length > 0)
			{
				w(" style='");
				w(sScript);
				w("'");
			}

			if (!rp.Levels[_level].IsNull())
				w("igLevel='" + this._level + "'");
			
			w(">" + newLine);
			w("<span scrollDiv=1>");
			w("<table ");
			w("border='0' cellpadding='" + rp.ItemPaddingSubMenus + 
				"' cellspacing='" + rp.ItemSpacingSubMenus + "' ");
			if (tableScript.Length > 0)
				w(tableScript);

			sScript = "";
			// The XP spacer background is repeated on the inner table, so it shows both on the div
			// and on the table.
			if (rp.MenuProps.WebMenuStyle == WebMenuStyle.XPClient && rp.MenuProps.XpSpacerImage != null &&
				rp.MenuProps.XpSpacerImage.Length > 0)
			{
				sScript += "background-image:url(" 
					+ resolveImage(rp.MenuProps.XpSpacerImage) + ");background-repeat:repeat-y;";
			}
			
			sScript += "border-width:0;";
			if (rp.MenuProps.borderCollapse)
				sScript += "border-collapse:collapse;";

			if (sScript.Length > 0)
			{
				w(" style='");
				w(sScript);
				w("'");
			}

			RenderScriptHandlers();

			w(">" + newLine);

			// Counts every item, including separators and hidden ones, at the current level before
			// rendering it.
			for (Item item = items[0]; item != null; item = item.NextItem)
			{
				levelCounters[_level] ++;
				if (item.Separator == true)
					RenderSeparator(item, false);
				else
					RenderItem(item);
			}

			wl("</table>");
			wl("</span>");

			if (bTop)
				WriteHiddenDataField();
		
			wl("</div>");
		}

		/// <summary>
		/// _level is raised on entry, so while these items are walked it equals the depth of their
		/// children, and levelCounters[_level-1] counts the items themselves.
		/// </summary>
		protected virtual void TraverseLevel(Items items)
		{
			Item item = items[0];
			_level++;
			for (; item != null; item = item.NextItem)
			{
				// Raised for every item, with or without children, so the counters follow each
				// item's position among its siblings.
				levelCounters[_level-1 ]++;
				if (rp.DesignMode == false && item.FirstItem != null)
				{
					// _level is lowered briefly so IDFromNode works at the parent's depth when
					// building the container id from the collection's owner item, then restored.
					_level--;
					string ownerId = IDFromNode(items.OwnerItem);
					_level++;
					// RenderTable raises the child-level counter once per child. It is restored
					// before recursing, because TraverseLevel counts the same children again. It
					// is then zeroed, so the next sibling's children count from 0. An item with 2
					// children takes the counter 0→2, back to 0, up to 2, then to 0.
					int saveLevelCounter = levelCounters[_level];
					RenderTable(item.Items, ownerId, false);
					levelCounters[_level] = saveLevelCounter;
					TraverseLevel(item.Items);
					levelCounters[_level] = 0 ;
				}
			}
			_level--;
		}
		#endregion

		/// <summary>
		/// Hidden separators and top-level separators in horizontal menus produce nothing.
		/// Otherwise the output is a row marked igSep with one cell, whose class is the item's
		/// CssClass or else the menu's SeparatorClass.
		/// </summary>
		public virtual void RenderSeparator(Item item, bool bTopLevel )
		{
			if (item.Hidden)
				return;

			if  (bTopLevel && rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				return;

			w("<tr igSep='1' ");
			w("id='" + rp.Name + IDFromNode(item) + "'");

			if (item.Tag != null)
			{
				// Tags are written only when they are a string or an int; any other tag type is
				// left out.
				if (item.Tag is string || item.Tag is int)
					w("igTag='" + item.Tag.ToString() + "' ");
			}

			writeCssClass(item);
			
			string sScript = "";

			if (sScript.Length > 0)
				w("style=\"" + sScript + "\" ");

			w(">");
			string sClass = rp.MenuProps.SeparatorClass;
			if (item.CssClass != null && item.CssClass.Length > 0)
				sClass = item.CssClass;
			w("<td class='" + sClass + "'></td>");

			w("");

		}

		/// <summary>
		/// Writes one top-level item with igTop='1'. In horizontal menus it is a cell aligned by
		/// TopAlignment: Left gives left, Center gives center, anything else gives right. The
		/// vertical and popup branches write a row with an image cell, a text cell and a trailing
		/// cell.
		/// </summary>
		public virtual void RenderTopHorizontalItem(Item item)
		{
			if (item.Hidden)
				return;

			// these are specific to the top level only
			if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu
				|| rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu)
			{
				w("<tr ");

			}
			else
			{
				string sAlign;
				if (rp.TopAlignment == TextAlignment.Left)
					sAlign = "left";
				else if (rp.TopAlignment == TextAlignment.Center)
					sAlign = "center";
				else
					sAlign = "right";
				w("<td align='" + sAlign + "' ");
			}
		
			w("id='" + rp.Name + IDFromNode(item) + "'");

			if (item.Tag != null)
			{
				if (item.Tag is string || item.Tag is int)
					w(" igTag='" + item.Tag.ToString() + "' ");
			}

			// Title is the tooltip; in Section 508 mode the item text is used when there is no
			// tooltip. Single quotes are replaced so they can't end the attribute.
			string sTitle = null;
			if (item.ToolTip != null && item.ToolTip.Length > 0)
				sTitle = item.ToolTip;
			if (rp.Section508Compliant && sTitle == null)
				sTitle = item.Text.Replace("'", "&#39");
			if (sTitle != null)
				w(" title='" + sTitle.Replace("'", "&#39") + "'");
					
			// At design time class styles are inlined into the style attribute; otherwise a class
			// attribute is written and the style holds only the item's own style.
			string sScript = "";
			if (rp.DesignMode)
			{
				sScript += writeDesignTimeCssClassStyles(item);
			}
			else
			{
				writeCssClass(item);
			}
			
			// danger, writestyle expects a pointer to an image directory,, so we must resolve it
			string imgDir = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);
			sScript += writeStyles(item.Style, "", imgDir);

			if (sScript.Length > 0)
				w("style=\"" + sScript + "\" ");

			if (item.Enabled == false)
				w(" igDisabled='1'");

			if (item.HoverImageUrl != null && item.HoverImageUrl.Length > 0)
				w(" ighovimage='" + resolveImage(item.HoverImageUrl) + "'");

			w(KEYBOARD_NAV_HANDLERS);
            if (item.AccessKey != null && item.AccessKey.Length != 0)
                w("accessKey=\"" + item.AccessKey + "\"");

			writeHiliteClass(item);

			// Hover class precedence: the item's HoverClass, then the top-level hover class when
			// that style exists and isn't empty, then the level's hover class.
			if (item.HoverClass != null && item.HoverClass.Length > 0)
			{
				w(" igHov='" + item.HoverClass + "'");
			}
			else if (rp.MenuProps.HasTopLevelHoverItemStyle
				&& !rp.MenuProps.TopLevelHoverItemStyle.IsEmpty())
			{
				w(" igHov='" + rp.MenuProps.TopLevelHoverItemClass + "'");
			}
			else if (rp.Levels[item.Level].LevelHoverClass != null 
				&& rp.Levels[item.Level].LevelHoverClass.Length > 0)
			{
				w(" igHov='" + rp.Levels[item.Level].LevelHoverClass + "'");
			}

			// igChildId names the child container, the item id followed by "M", so the client can
			// find the submenu.
			if (item.FirstItem != null)
				w(" igChildId='" + rp.Name + IDFromNode(item) + "M'");
			
			w(WriteMenuNodeLink(item));

			w(" igTop='1'");

			// setup the checkbox and assign the value of the check
			if (IsItemCheckBox(item, _level) == true)
			{
				w("");
				if (item.Checked == true)
					w(" igChk='1'");
				else
					w(" igChk='0'");
			}

			w(">");

			// now render the item
			if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu
				|| rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu )
			{
				w("<td style='width:" + rp.MenuProps.XpSpacerWidth.ToString() + "'>");
				string imageString = this.WriteMenuItemImage(item, _level);
				if (imageString.Length > 0)
					w(imageString);
				else
					w("");
				w("");

				string alignment;
				if (rp.TopAlignment == TextAlignment.Left)
					alignment = "left";
				else if (rp.TopAlignment == TextAlignment.Center)
					alignment = "center";
				else
					alignment = "right";
				w(" align='" + alignment + "'");
				if (item.Style.Width != System.Web.UI.WebControls.Unit.Empty)
					w(" style=\"width:" + item.Style.Width.ToString() + "\" ");
				w(" igtxt='1'>");
				w(this.WriteNodeText(item));
				w("");
			}
			else
			{
				string imageString = this.WriteMenuItemImage(item, _level);
				if (imageString.Length > 0)
				{
					w(imageString);
				}
				w(this.WriteNodeText(item));
				w("");  //td
			}

			// Items with children in vertical or popup menus get a 15px cell with the submenu
			// arrow unless SubMenuImage is "igNone" or "None"; other items get an empty cell, so
			// rows keep the same cell count.
			if (item.FirstItem != null
				&& ( rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu
					|| rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu ))
			{
				w("<td style='width:15px;' >");
				if (rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None" )
				{
					string sPath;
					sPath = (rp.SubMenuImage != null && rp.SubMenuImage.Length>0 ? 
						rp.SubMenuImage : UltraWebMenu.SubMenuImageDefault);
					w("<img " + _altText + "src=\"" + resolveImage(sPath) + "\">");
					w("");
				}
				w("");
			}
			else if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu
				|| rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu )
			{
				w("<td>");
				w("");
				w("");       // td
			}

			if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu
				|| rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu )
				w("");
		
			wl();

			// When view state is off, each rendered item passes through UpdateState.
			if (rp.enableViewState == false)
				this.UpdateState(item);

		}

		/// <summary>
		/// Writes a submenu row, or a top-level row for vertical and popup menus. Attributes go on
		/// the row, igTop appears only for level 0, and the cell gets alignment only at level 0 in
		/// vertical or popup menus. The text goes in a div with a left margin of XpSpacerWidth, so
		/// it clears the image column.
		/// </summary>
		public virtual void RenderItem(Item item)
		{
			if (item.Hidden)
				return;

			w("<tr ");
			w("id='" + rp.Name + IDFromNode(item) + "'");

			if (item.Tag != null)
			{
				if (item.Tag is string || item.Tag is int)
					w(" igTag='" + item.Tag.ToString() + "' ");
			}

			if (item.Enabled == false)
				w(" igDisabled='1'");

			if (item.HoverImageUrl != null && item.HoverImageUrl.Length > 0)
				w(" ighovimage='" + resolveImage(item.HoverImageUrl) + "'");

			writeHiliteClass(item);

			// Same hover precedence as top items, except the top-level hover class applies only
			// when item.Level is 0.
			if (item.HoverClass != null && item.HoverClass.Length > 0)
			{
				w(" igHov='" + item.HoverClass + "'");
			}
			else if (item.Level == 0 && rp.MenuProps.HasTopLevelHoverItemStyle
				&& !rp.MenuProps.TopLevelHoverItemStyle.IsEmpty())
			{
				w(" igHov='" + rp.MenuProps.TopLevelHoverItemClass + "'");
			}
			else if (rp.Levels[item.Level].LevelHoverClass != null 
				&& rp.Levels[item.Level].LevelHoverClass.Length > 0)
			{
				w(" igHov='" + rp.Levels[item.Level].LevelHoverClass + "'");
			}

			if (item.FirstItem != null)
				w(" igChildId='" + rp.Name + IDFromNode(item) + "M'");
			
			w(WriteMenuNodeLink(item));

			if (item.Level == 0)
				w(" igTop='1'");

			// setup the checkbox and assign the value of the check
			if (IsItemCheckBox(item, _level) == true)
			{
				w("");
				if (item.Checked == true)
					w(" igChk='1'");
				else
					w(" igChk='0'");
			}

			wl(">");

			// now render the item
			w("<td ");
			if (item.Enabled == false)
				w(" igDisabled='1'");

			// alignment is applied at the top level only
			if (item.Level == 0)
			{
				if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu
					|| rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu )
				{
					string sAlign;
					if (rp.TopAlignment == TextAlignment.Left)
						sAlign = "left";
					else if (rp.TopAlignment == TextAlignment.Center)
						sAlign = "center";
					else
						sAlign = "right";
					w(" align='" + sAlign + "'");
				}
			}

            w(KEYBOARD_NAV_HANDLERS);
            if (item.AccessKey != null && item.AccessKey.Length != 0)
                w("accessKey=\"" + item.AccessKey + "\"");

			string sTitle = null;
			if (item.ToolTip != null && item.ToolTip.Length > 0)
				sTitle = item.ToolTip;
			if (rp.Section508Compliant && sTitle == null)
				sTitle = item.Text.Replace("'", "&#39");
			if (sTitle != null)
				w(" title='" + sTitle.Replace("'", "&#39") + "'");

			string sScript = "";
			if (rp.DesignMode)
			{
				sScript += writeDesignTimeCssClassStyles(item);
			}
			else
			{
				writeCssClass(item);
			}

			// danger, writestyle expects a pointer to an image directory,, so we must resolve it
			string imgDir = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);
			sScript += writeStyles(item.Style, "", imgDir);

			if (sScript.Length > 0)
				w(" style=\"" + sScript + "\" ");

			wl(">");

			string imageString = this.WriteMenuItemImage(item, _level);
			if (imageString.Length > 0)
				w(imageString);

			// The two branches write the same floated arrow: the first covers vertical and popup
			// menus, the second any other target. So any item with children gets the arrow unless
			// SubMenuImage is "igNone" or "None".
			if (item.FirstItem != null && (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu
				|| rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu))
			{
				if (rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None" )
				{
					string sPath;
					sPath = (rp.SubMenuImage != null && rp.SubMenuImage.Length>0 ? 
						rp.SubMenuImage : UltraWebMenu.SubMenuImageDefault);
					wl("<img " + _altText + "style=\"float:right;margin:5;\" src=\"" + resolveImage(sPath) + "\">");
				}
			}
			else if (rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None"
				&& item.FirstItem != null )
			{
				string sPath;
				sPath = (rp.SubMenuImage != null && rp.SubMenuImage.Length>0 ? 
					rp.SubMenuImage : UltraWebMenu.SubMenuImageDefault);
				wl("<img " + _altText + "style=\"float:right;margin:5;\" src=\"" + resolveImage(sPath) + "\">");
			}

			w("<div style=\"margin-top:2;margin-left:" + rp.MenuProps.XpSpacerWidth.ToString() + "\" igtxt='1'>");
			w(this.WriteNodeText(item));
			wl("</div>");
			w("");  // td

			w("");
			wl();

			if (rp.enableViewState == false)
				this.UpdateState(item);
		}

		/// <summary>
		/// Resolution order: an explicit True or False on the item wins. Otherwise an explicit True
		/// or False on the given level applies. Otherwise the control-wide CheckBoxes flag decides,
		/// and the result is false when none is set.
		/// </summary>
		protected virtual bool IsItemCheckBox(Item item, int level)
		{
			bool bCheckBox = false;
			// first check if the item is explicitly set to accept checkboxes
			if (item.CheckBox == CheckBoxes.True)
				bCheckBox = true;
			else if (item.CheckBox == CheckBoxes.False)
				bCheckBox = false;
			else 
			{
				// get it from the level
				if (rp.Levels[level].LevelCheckBoxes == CheckBoxes.True)
					bCheckBox = true;
				else if (rp.Levels[level].LevelCheckBoxes == CheckBoxes.False)
					bCheckBox = false;
				else if (rp.CheckBoxes == true)
					bCheckBox = true;
			}
			return bCheckBox;
		}

		/// <summary>
		/// Checkbox items get a checked or unchecked image, or a Webdings span when no image is
		/// set; the checked span's character differs for Netscape clients. Other items pick a path
		/// by rising precedence, and a path that is empty, "None" or "igNone" yields "".
		/// </summary>
		protected virtual string WriteMenuItemImage(Item item, int level )
		{
			string imageTag = "";
			string sPath = null;

			if (IsItemCheckBox(item, level))
			{
				if (item.Checked)
				{
					// check if a checked image is defined in the control first
					if (rp.CheckedImage == null ||rp.CheckedImage.Length == 0)
					{
						if (rp.Client.IsNetscape)
							return 	"<span igchkimg='1' style='float:left;margin-left:2;font-family:Webdings'>*</span>";
						else
							return 	"<span igchkimg='1' style='float:left;margin-left:2;font-family:Webdings'>a</span>";
					}
					sPath = rp.CheckedImage;
				}
				else
				{
					// check if an unchecked image is defined in the control first
					if (rp.UncheckedImage == null ||rp.UncheckedImage.Length == 0)
						return "<span igchkimg='1' style='float:left;font-family:Webdings'></span>";
					sPath = rp.UncheckedImage;
				}

				imageTag +=  "<img " + _altText + "igchkimg='1' style='float:left;margin-left:2;' src='" + resolveImage(sPath) + "'>";
				return imageTag;
			}

			// At level 0 with a root image set, the default, parent and leaf images are skipped;
			// otherwise they apply to vertical and popup menus or deeper levels, with the parent
			// or leaf image replacing the default.
			if (level == 0 && rp.RootNodeImageUrl != null && rp.RootNodeImageUrl.Length > 0 )
				sPath = rp.RootNodeImageUrl;
			else if (  rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu
				|| rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu
				|| level > 0)
			{
				if (rp.DefaultImage != null && rp.DefaultImage.Length > 0)
				{						 
					sPath = rp.DefaultImage;
				}

				if (rp.ParentNodeImageUrl != null && rp.ParentNodeImageUrl.Length > 0 
					&& item.HasLeafs)
				{
					sPath = rp.ParentNodeImageUrl;
				}

				if (rp.LeafNodeImageUrl != null && rp.LeafNodeImageUrl.Length > 0 
					&& !item.HasLeafs)
				{
					sPath = rp.LeafNodeImageUrl;
				}
			}

			// A level image overrides everything above it, and the item's own ImageUrl overrides
			// that.
			if (rp.Levels[level].LevelImage != null && rp.Levels[level].LevelImage.Length > 0)
			{						 
				sPath = rp.Levels[level].LevelImage;
			}

			if (item.ImageUrl != null && item.ImageUrl.Length >0)
			{						 
				sPath = item.ImageUrl;
			}

			if (sPath == null || sPath.Length == 0 || sPath == "None" || sPath == "igNone")
				return "";

			string imageAlign = "";
			// The image floats left unless the menu is horizontal and item.Owner is null, in which
			// case it sits inline before the text.
			if (item.Owner != null || rp.projectProps.ComponentTarget != ComponentTarget.HorizontalMenu)
				imageAlign = "style='float:left;margin-left:2;'";
			imageTag += "<img " + _altText + imageAlign + " src='" + resolveImage(sPath) + "'>";

			return imageTag;
		}
    }
}
