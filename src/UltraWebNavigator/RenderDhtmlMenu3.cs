/*
 * Turns a menu's item tree and settings into nested HTML tables and divs, plus a JavaScript array
 * literal of menu-wide settings. RenderNodes drives the work: it resets the per-level item
 * counters, writes the top-level container (RenderTopTable, or RenderTable for a popup outside
 * design mode), then calls TraverseLevel and RenderInitialization. Each item becomes a nested
 * table whose ig* attributes (igitem, igHov, igChildId, igChk, igDisabled, igTop) carry its state
 * and hover class, and WriteMenuItemImage picks its icon. Outside design mode and NavStudio, the
 * text gathered after the top-level table is registered as a page startup script.
 */
using System;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Menu renderer that overrides the base class's property script, node traversal entry point,
	/// table, separator, item and image output.
	/// </summary>
	public class RenderDhtmlMenu3 : RenderDhtmlMenu
	{
		/// <summary>
		/// Only hands the render properties to the base constructor, which makes them available as
		/// rp.
		/// </summary>
		public RenderDhtmlMenu3(RenderProps props) : base(props)
		{
		}

        /// <summary>
        /// Builds the statement "igmenu_&lt;Name&gt;_Menu=[...];" followed by CRLF. Entries are
        /// identified only by their position, so a new value must go at a fixed place rather than
        /// be inserted freely. For a horizontal VS2005 menu the array begins with the quoted
        /// UniqueID, then 1, then 1.
        /// </summary>
        protected override string RenderMenuProps()
        {
            string outString = "";
            string urlLocation;
            outString += "igmenu_" + this.rp.Name + "_Menu=[" + newLine;
            outString += "\"" + rp.UniqueID + "\",";
            // The component target is coded as 1 for horizontal, 2 for vertical and 3 for any
            // other target, such as a popup menu.
            outString += (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu ? "1" : rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu ? "2" 
                : "3") + ",";

            // Style code is 1 to 4 for VS2005, WinClient, XPClient and DrillDown. Any other style
            // appends nothing here.
            if (rp.MenuProps.WebMenuStyle == WebMenuStyle.VS2005)
            {
                outString += "1,";
            }
            else if (rp.MenuProps.WebMenuStyle == WebMenuStyle.WinClient)
            {
                outString += "2,";
            }
            else if (rp.MenuProps.WebMenuStyle == WebMenuStyle.XPClient)
            {
                outString += "3,";
            }
            else if (rp.MenuProps.WebMenuStyle == WebMenuStyle.DrillDown)
            {
                outString += "4,";
            }


            // Null or empty class names become "" so that each of these slots is still a quoted
            // string.
            outString += "\"" + (rp.HiliteClass != null && rp.HiliteClass.Length > 0 ? rp.HiliteClass : "") + "\",";
            outString += "\"" + (rp.MenuProps.HoverItemClass != null && rp.MenuProps.HoverItemClass.Length > 0 ? rp.MenuProps.HoverItemClass : "") + "\",";
            outString += "\"" + (rp.MenuProps.TopSelectedStyleClass != null && rp.MenuProps.TopSelectedStyleClass.Length > 0 ? rp.MenuProps.TopSelectedStyleClass : "") + "\",";
            // With no submenu image set, the UltraWebMenu default image is resolved and used
            // instead.
            outString += "\"" + (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0 ? resolveImage(rp.SubMenuImage) : resolveImage(UltraWebMenu.SubMenuImageDefault)) + "\",";
            outString += (rp.RenderAnchors ? "true," : "false,");
            // Expand-effect values are written as quoted strings, whatever their numeric type.
            outString += "\"" + rp.ExpandEffects.Duration.ToString() + "\",";
            outString += "\"" + rp.ExpandEffects.Opacity.ToString() + "\",";
            outString += "\"" + rp.ExpandEffects.Type.ToString() + "\",";
            // ShadowColor.ToArgb gives the packed 32-bit ARGB value. That value is passed through
            // tohex and prefixed with "#".
            outString += "\"#" + tohex(rp.ExpandEffects.ShadowColor.ToArgb()) + "\",";
            outString += "\"" + rp.ExpandEffects.ShadowWidth + "\",";
            outString += "\"" + rp.ExpandEffects.Delay + "\",";
            outString += "\"" + rp.ExpandEffects.RemovalDelay + "\",";

            // Checked and unchecked images get no default here and go out as "" when unset.
            // WriteMenuItemImage handles that case with a Webdings glyph or an empty span.
            outString += "\"" + (rp.CheckedImage != null && rp.CheckedImage.Length > 0 ? resolveImage(rp.CheckedImage) : "") + "\",";
            outString += "\"" + (rp.UncheckedImage != null && rp.UncheckedImage.Length > 0 ? resolveImage(rp.UncheckedImage) : "") + "\",";

            outString += "\"" + (rp.MenuProps.DisabledClass != null && rp.MenuProps.DisabledClass.Length > 0 ? rp.MenuProps.DisabledClass : "") + "\",";
            outString += "\"" + (rp.MenuProps.ItemClass != null && rp.MenuProps.ItemClass.Length > 0 ? rp.MenuProps.ItemClass : "") + "\",";

            // Each of the four scroll arrow images falls back to its own UltraWebMenu default. The
            // same urlLocation variable is reused for each one and then for the target URL.
            if (rp.ScrollImageTop != null && rp.ScrollImageTop.Length > 0)
                urlLocation = rp.ScrollImageTop;
            else
                urlLocation = UltraWebMenu.ScrollImageTopDefault;
            outString += "\"" + resolveImage(urlLocation) + "\",";

            if (rp.ScrollImageTopDisabled != null && rp.ScrollImageTopDisabled.Length > 0)
                urlLocation = rp.ScrollImageTopDisabled;
            else
                urlLocation = UltraWebMenu.ScrollImageTopDisabledDefault;
            outString += "\"" + resolveImage(urlLocation) + "\",";

            if (rp.ScrollImageBottom != null && rp.ScrollImageBottom.Length > 0)
                urlLocation = rp.ScrollImageBottom;
            else
                urlLocation = UltraWebMenu.ScrollImageBottomDefault;
            outString += "\"" + resolveImage(urlLocation) + "\",";

            if (rp.ScrollImageBottomDisabled != null && rp.ScrollImageBottomDisabled.Length > 0)
                urlLocation = rp.ScrollImageBottomDisabled;
            else
                urlLocation = UltraWebMenu.ScrollImageBottomDisabledDefault;
            outString += "\"" + resolveImage(urlLocation) + "\",";

            outString += (rp.MenuProps.leftHandDisplay ? "true," : "false,");
            outString += (rp.MenuProps.hideDropDowns ? "true," : "false,");
            // TargetUrl is passed through Page.ResolveUrl only when a menu and page exist, so an
            // application-relative "~/x.aspx" becomes a rooted path. Without a page, the raw value
            // is written unchanged.
            urlLocation = rp.TargetUrl;
            if (urlLocation != null && urlLocation.Length > 0 && rp.webMenu != null && rp.webMenu.Page != null)
                urlLocation = rp.webMenu.Page.ResolveUrl(urlLocation);
            outString += "\"" + (urlLocation != null && urlLocation.Length > 0 ? urlLocation : "") + "\",";

            outString += "\"" + (rp.TargetFrame != null && rp.TargetFrame.Length > 0 ? rp.TargetFrame : "") + "\",";
            outString += (rp.MergeStyles ? "true," : "false,");
            outString += "\"" + (rp.MenuProps.HeaderClass != null && rp.MenuProps.HeaderClass.Length > 0 ? rp.MenuProps.HeaderClass : "") + "\",";
            // Closes the array with a final false entry and ends the statement, so every earlier
            // entry can end with a comma.
            outString += "false];\r\n";
            return outString;
        }

        #region RenderNodes function
        /// <summary>
        /// Entry point for rendering the whole menu. The order matters: reset state, write the top
        /// level, traverse, write initialization, then register the buffered script.
        /// </summary>
        override public void RenderNodes()
        {
            // A fresh buffer per call, so nothing gathered by an earlier render is carried over.
            buffer = new System.Text.StringBuilder();
            int i;
            // The first 30 level counters are cleared. This relies on levelCounters holding at
            // least 30 entries.
            for (i = 0; i < 30; i++)
                levelCounters[i] = 0;
            _level = 0;

            // With no first item, the method returns before anything is written and no startup
            // script is registered.
            if (rp.Items[0] == null)
                return;

            w( newLine);

            // Drawing the top table increments levelCounters[0] once per top item. The value from
            // before that is kept, so TraverseLevel can start counting from the same point.
            int saveLevelCounter = levelCounters[_level];
            // A popup outside design mode is drawn as a hidden, absolutely positioned submenu
            // container. In every other case, including any popup in the designer, the visible top
            // table is drawn.
            if (rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu && !rp.DesignMode)
                RenderTable(rp.Items, "_Main", true);
            else
                RenderTopTable(rp.Items, "_Main");

            // Buffering is switched on only after the top-level markup, so it covers just the
            // traversal and initialization steps that follow.
            if (!rp.IsNavStudio && !rp.DesignMode)
                BufferOutput = true;

            // The counter reached by the top table is saved and the earlier value restored for the
            // traversal. The saved value is then put back, so the top level ends with its rendered
            // count.
            int renderedLevelCounter = levelCounters[_level];
            levelCounters[_level] = saveLevelCounter;
            TraverseLevel(rp.Items);
            levelCounters[_level] = renderedLevelCounter;

            if (!rp.DesignMode)
            {
                // Client initialization output is skipped in the designer.
                this.RenderInitialization();
            }

            if (!rp.IsNavStudio && !rp.DesignMode)
            {
                // The startup key is "ig" + Name + "startup". ClientScript ignores a second
                // registration with the same type and key, so two menus with the same Name on one
                // page would register only the first.
                string startupScriptString = GetBufferOutput();
                rp.webMenu.Page.ClientScript.RegisterStartupScript(typeof(UltraWebMenu), "ig" + this.rp.Name + "startup", startupScriptString);

            }
            // Reset unconditionally so buffering never stays on for later output.
            BufferOutput = false;
        }
        #endregion RenderNodes function

        #region RenderTopTable function
        /// <summary>
        /// Writes the always-visible top-level table for horizontal and vertical menus, and for
        /// popups in the designer. The table is optionally wrapped in a "menuframe" div when top
        /// item spacing is Compact.
        /// </summary>
        public void RenderTopTable(Items nodes, string id)
        {
            string className = "";
            // An explicit CssClass wins; otherwise the island class for the owning level is used.
            if (rp.CssClass != null && rp.CssClass.Length > 0)
                className += "class='" + rp.CssClass + "'";
            else
                className += writeLevelIslandClass(nodes.OwnerLeaf);

            if (className.Length == 0 && rp.CssClass != null && rp.CssClass.Length > 0)
                className += "class='" + rp.CssClass + "'";

            string imageDirectory = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);

            string style = "";

            // In the designer, the class style and the level-0 island style (or the menu's island
            // style as a fallback) are inlined into the style attribute.
            if (rp.DesignMode)
            {
                Infragistics.WebUI.Shared.Style sty = rp.Styles.Lookup(rp.CssClass);
                if (sty != null)
                {
                    style += writeStyles(sty, "", imageDirectory);
                }
                sty = rp.Styles.Lookup(rp.Levels[0].LevelIslandClass);
                if (sty == null && rp.MenuProps.HasIslandStyle)
                {
                    sty = rp.MenuProps.IslandStyle;
                }
                if (sty != null)
                {
                    style += writeStyles(sty, "", imageDirectory);
                }
            }
            // The control's own Style is appended after any design-time styles.
            style += writeStyles(rp.Style, "", imageDirectory);

            #region Page level attribute-style combination
            // Each inline CSS entry on the control is appended as key:value;, after the style
            // settings above.
            if (rp.webMenu != null && rp.webMenu.Attributes.CssStyle != null)
            {
                foreach (string key in rp.webMenu.Attributes.CssStyle.Keys)
                {                    
                    style += key + ":" + rp.webMenu.Attributes.CssStyle[key] + ";";
                }
            }
            #endregion Page level attribute-style combination

            // For an XP-client popup, the spacer image becomes a background repeated down the left
            // edge of the menu.
            if (rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu && rp.MenuProps.WebMenuStyle == WebMenuStyle.XPClient &&
                rp.MenuProps.XpSpacerImage != null && rp.MenuProps.XpSpacerImage.Length > 0)
                style += "background-image:url(" + resolveImage(rp.MenuProps.XpSpacerImage) + ");background-repeat:repeat-y;";

            if (rp.MenuProps.borderCollapse)
                style += "border-collapse:collapse;";

            // Only when this is called for a popup outside design mode: the table starts hidden,
            // removed from layout and stacked at z-index 12000.
            if (rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu && !rp.DesignMode)
            {
                style += "position:absolute; ";
                style += "z-index:12000;visibility:hidden;display:none;";
            }

            w(newLine);
            // In Compact mode the class and style go on the wrapping div, and the table carries
            // only its size. Horizontal menus get the control Height, others the control Width.
            if (rp.MenuProps.topItemSpacing == TopItemSpacing.Compact)
            {
                w("<div menuframe='1' ");
                if (rp.webMenu.Enabled == false)
                {
                    w("disabled ");
                }
                if (className.Length > 0) w(className);
                if (style.Length > 0)
                {
                    w(" style='");
                    w(style);
                    w("'");
                }
                w(">" + newLine);
                w("<table ");
                if (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
                    w("height='" + rp.webMenu.Height.ToString() + "' ");

                else
                {
                    w("width='" + rp.webMenu.Width.ToString() + "' ");
                }
                w("submenu='1' border='0' cellpadding='" + rp.ItemPaddingTop + "' cellspacing='" + rp.ItemSpacingTop + "' ");
            }

            else
            {
                // In the non-compact case, the disabled flag, class and style all go on the table
                // itself.
                w("<table ");
                if (rp.webMenu.Enabled == false)
                {
                    w("disabled ");
                }
                w("submenu='1' border='0' cellpadding='" + rp.ItemPaddingTop + "' cellspacing='" + rp.ItemSpacingTop + "' ");
                if (className.Length > 0) w(className);

                if (style.Length > 0) { w("style='"); w(style); w("' "); }
            }
            // The element id is Name + id + "M". For a menu named Menu1 and id "_Main" this gives
            // "Menu1_MainM".
            w("id='" + rp.Name + id + "M' ");
            // igLevel is written only when settings exist for the current level.
            if (!rp.Levels[_level].IsNull())
                w("igLevel='" + _level + "'");
            w(" tabIndex=" + rp.webMenu.TabIndex);
            w(">" + newLine);

            // A horizontal menu opens a single row, so each top item becomes a cell within it. In
            // vertical menus RenderItem writes one row per item.
            if (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
                wl("<tr>");
            {
                Item item = nodes[0];
                while (item != null)
                {
                    // The counter is incremented before the render call, so hidden items and
                    // separators are counted too even though nothing is drawn for them.
                    levelCounters[_level]++;
                    if (item.Separator)
                        RenderSeparator(item, true);
                    else if (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
                        RenderTopHorizontalItem(item);
                    else
                        RenderItem(item);


                    item = item.NextItem;
                }
                if (rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
                    wl("");
                // A hidden row holds the hidden data field, so it adds no visible space.
                w("<tr style='display:none; visibility:hidden'><td>");
                WriteHiddenDataField();
                w("");
                // The closing table tag is written only outside the designer.
                if (!rp.DesignMode)
                    wl("</table>");
                if (rp.MenuProps.topItemSpacing == TopItemSpacing.Compact)
                    wl("</div>");

            }
        }
        #endregion RenderTopTable function

        /// <summary>
        /// Writes a submenu, or a popup menu's top level when bTop is true. It is nested as a
        /// hidden, absolutely positioned container div at z-index 12000, then a "submenu" div with
        /// id Name + id + "M", a scrollDiv span, and the item table.
        /// </summary>
        public override void RenderTable( Items items, string id, bool bTop )
        {
            w( newLine );
            wl("<div container='1' style='overflow:hidden;position:absolute;visibility:hidden;display:none;z-index:12000;'>");
            w("<div submenu='1'");
            w("id='" +rp.Name+id+"M' ");
            string islandClassStyle = "";
            string style = "";
            // The island class of the owning level is used first, with the menu CssClass as the
            // fallback. The same class string is put on both the inner div and the table.
            islandClassStyle += writeLevelIslandClass(items.OwnerLeaf);

            if (islandClassStyle.Length == 0 && rp.CssClass != null && rp.CssClass.Length > 0)
                islandClassStyle += "class='" + rp.CssClass + "'";

            if (islandClassStyle.Length > 0)
                w(islandClassStyle);

            // Relative positioning on the inner div makes it the reference box for anything
            // positioned inside it.
            style += "position:relative;";
            if(rp.MenuProps.WebMenuStyle == WebMenuStyle.XPClient &&
                rp.MenuProps.XpSpacerImage != null && rp.MenuProps.XpSpacerImage.Length > 0)
                style += "background-image:url(" + resolveImage(rp.MenuProps.XpSpacerImage) + ");background-repeat:repeat-y;";
            
            w(" style='");
            w(style);
            w("'");

            if (!rp.Levels[_level].IsNull())
                w("igLevel='" + _level + "'");
            w(">" + newLine);
            w("<span scrollDiv=1>");


            w("<table ");
            w("border='0' cellpadding='" + rp.ItemPaddingSubMenus + "' cellspacing='" + rp.ItemSpacingSubMenus + "' ");

            if (islandClassStyle.Length > 0)
                w(islandClassStyle);

            // The style string is rebuilt for the table, which repeats the XP spacer background
            // and always turns off the border width.
            style = "";
            if (rp.MenuProps.WebMenuStyle == WebMenuStyle.XPClient &&
                rp.MenuProps.XpSpacerImage != null && rp.MenuProps.XpSpacerImage.Length > 0)
                style += "background-image:url(" + resolveImage(rp.MenuProps.XpSpacerImage) + ");background-repeat:repeat-y;";
            
            style += "border-width:0;";
            if (rp.MenuProps.borderCollapse)
                style += "border-collapse:collapse;";

            if (style.Length > 0)
            {
                w(" style='");
                w(style);
                w("'");
            }
            w(">" + newLine);
            Item item = items[0];
            while (item != null)
            {
                // As in the top table, every item is counted, including separators and hidden
                // items.
                levelCounters[_level]++;
                if (item.Separator)
                    RenderSeparator(item, false);
                else
                    RenderItem(item);
                item = item.NextItem;
            }
            w( "</table>" );
            w("</span>");

            // Only the top-level call writes the hidden data field, so a popup gets exactly one
            // while its submenus get none.
            if (bTop)
                WriteHiddenDataField();
            wl( "</div></div>" );
        }

        #region RenderSeparator function
        /// <summary>
        /// Writes a separator as a row holding a nested table marked igSep. Hidden items produce
        /// nothing.
        /// </summary>
        override public void RenderSeparator(Item item, bool bTopLevel)
        {
            if (item.Hidden)
                return;

            // On a horizontal menu a top-level separator writes nothing at all, not even a cell.
            if (bTopLevel && rp.projectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
                return;
            w("<tr igitem='1'>");
            w("<td>");
            w("<table width='100%' ");
            w("igSep='1' ");
            w("id='" + rp.Name + this.IDFromNode(item) + "'");
            // Tags are written only when they are strings or ints, using ToString.
            if (item.Tag != null)
                if (item.Tag is string || item.Tag is int)
                    w("igTag='" + item.Tag.ToString() + "' ");
            writeCssClass(item);

            string style    = "";
            if (style.Length > 0)
                w("style=\"" + style + "\" ");
            w(">");
                        w("<tr>");

            // The item's own CssClass overrides the menu-wide SeparatorClass on the inner cell.
            string className = rp.MenuProps.SeparatorClass;
            if (item.CssClass != null && item.CssClass.Length > 0)
                className = item.CssClass;
            w("<td class='" + className + "'>");
            w(WriteNodeText(item));
            w("");

            w("");            
            w("</table>");
            w("</td>");

            w("");
        }
        #endregion RenderSeparator function

        #region RenderTopHorizontalItem function
        /// <summary>
        /// Writes one top-level item of a horizontal menu as a cell holding a one-row table: an
        /// image cell, then a no-wrap text cell aligned by TopAlignment.
        /// </summary>
        public override void RenderTopHorizontalItem(Item item)
        {
            if (item.Hidden)
                return;
            string toolTip = null;
            // An explicit ToolTip is used as is. Otherwise, only in Section 508 mode, the item
            // text becomes the tooltip.
            if (item.ToolTip != null && item.ToolTip.Length > 0)
                toolTip = item.ToolTip;
            else if (rp.Section508Compliant)
                toolTip = item.Text.Replace("'", "&#39");

            string textAlignment;
            // Left and Center map directly, and any other alignment value gives right.
            if (rp.TopAlignment == TextAlignment.Left)
                textAlignment = "left";
            else
                if (rp.TopAlignment == TextAlignment.Center)
                    textAlignment = "center";
                else
                    textAlignment = "right";

            w("<td igitem='1'>");
            w("<table width='100%' cellpadding='" + rp.ItemPaddingSubMenus + "' cellspacing='" + rp.ItemSpacingSubMenus + "' ");
            w("id='" + rp.Name + this.IDFromNode(item) + "'");

            if (item.Tag != null)
                if (item.Tag is string || item.Tag is int)
                    w(" igTag='" + item.Tag.ToString() + "' ");

            // Single quotes are replaced so the value cannot end the quoted title attribute early.
            // For example, Bob's becomes Bob&#39s.
            if (toolTip != null)
                w(" title='" + toolTip.Replace("'", "&#39") + "'");

            string style = "";

            // The designer gets class styles inlined into the style attribute. At run time
            // writeCssClass is called instead and nothing is added to the style string.
            if (rp.DesignMode)
                style += writeDesignTimeCssClassStyles(item);
            else writeCssClass(item);
            string imageDirectory = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);

            style += writeStyles(item.Style, "", imageDirectory);

            if (style.Length > 0)
                w("style=\"" + style + "\" ");

            if (item.Enabled == false)
            {
                w(" igDisabled='1'");
            }

            if (item.HoverImageUrl != null && item.HoverImageUrl.Length > 0)
                w(" ighovimage='" + resolveImage(item.HoverImageUrl) + "'");

            if (item.AccessKey != null && item.AccessKey.Length != 0)
                w("accessKey=\"" + item.AccessKey + "\"");

            writeHiliteClass(item);

            // Hover class precedence is the item's HoverClass, then a non-empty top-level hover
            // style, then the level's hover class. If none applies, no igHov is written.
            if (item.HoverClass != null && item.HoverClass.Length > 0)
                w(" igHov='" + item.HoverClass + "'");
            else if (rp.MenuProps.HasTopLevelHoverItemStyle && !rp.MenuProps.TopLevelHoverItemStyle.IsEmpty())
                w(" igHov='" + rp.MenuProps.TopLevelHoverItemClass + "'");
           
            else if (rp.Levels[item.Level].LevelHoverClass != null && rp.Levels[item.Level].LevelHoverClass.Length > 0)
                w(" igHov='" + rp.Levels[item.Level].LevelHoverClass + "'");
            // igChildId names the child container using the same Name + … + "M" pattern as the
            // container ids, which lets the item be linked to its submenu.
            if (item.FirstItem != null)
                w(" igChildId='" + rp.Name + this.IDFromNode(item) + "M'");

            w(this.WriteMenuNodeLink(item));
            // Every item written here is a top item, so igTop is always set.
            w(" igTop='1'");

            // Checkbox items record their state as igChk 1 or 0.
            if (IsItemCheckBox(item, _level))
            {
                w("");
                if (item.Checked)
                    w(" igChk='1'");
                else
                    w(" igChk='0'");
            }
            w(">");

            w("<tr>");
            w("<td width='1' >");
            string imagetag = WriteMenuItemImage(item, _level);
            if (imagetag.Length > 0)
                w(imagetag);
            w("");
            w("<td align='" + textAlignment + "'><nobr>");
            w(WriteNodeText(item));
            w("</nobr></td>");
            w("</tr></table>");
            wl();

            // With view state off, UpdateState is called for each rendered item.
            if (!rp.enableViewState)
                UpdateState(item);        

        }
        #endregion RenderTopHorizontalItem function

        #region RenderItem function
        /// <summary>
        /// Writes one item as a row with a nested table, for vertical and popup menus and for
        /// submenu items on any target. Its cells are image/spacer, text, and a 15-wide submenu
        /// arrow.
        /// </summary>
        override public void RenderItem(Item item)
        {
            if (item.Hidden)
                return;

            w("<tr igitem='1'><td><table width='100%' " + "cellpadding='" + rp.ItemPaddingSubMenus + "' cellspacing='" + rp.ItemSpacingSubMenus + "' ");
            w("id='" + rp.Name + this.IDFromNode(item) + "'");

            if (item.Tag != null)
                if (item.Tag is string || item.Tag is int)
                    w(" igTag='" + item.Tag.ToString() + "' ");

            if (item.Enabled == false)
            {
                w(" igDisabled='1'");
            }

            if (item.HoverImageUrl != null && item.HoverImageUrl.Length > 0)
                w(" ighovimage='" + resolveImage(item.HoverImageUrl) + "'");

            writeHiliteClass(item);

            // This follows the same hover precedence as top horizontal items. The top-level hover
            // style is limited here to level-0 items, so deeper items fall through to their
            // level's class.
            if (item.HoverClass != null && item.HoverClass.Length > 0)
                w(" igHov='" + item.HoverClass + "'");
            else if (item.Level == 0 && rp.MenuProps.HasTopLevelHoverItemStyle && !rp.MenuProps.TopLevelHoverItemStyle.IsEmpty())
                w(" igHov='" + rp.MenuProps.TopLevelHoverItemClass + "'");
          
            else if (rp.Levels[item.Level].LevelHoverClass != null && rp.Levels[item.Level].LevelHoverClass.Length > 0)
                w(" igHov='" + rp.Levels[item.Level].LevelHoverClass + "'");

            if (item.FirstItem != null)
                w(" igChildId='" + rp.Name + this.IDFromNode(item) + "M'");

            w(this.WriteMenuNodeLink(item));
            // Only level-0 items are marked as top items.
            if (item.Level == 0)
                w(" igTop='1'");
            if (IsItemCheckBox(item, _level))
            {
                w("");
                if (item.Checked)
                    w(" igChk='1'");
                else
                    w(" igChk='0'");
            }
            if (item.Enabled == false)
            {
                w(" igDisabled='1'");
            }

            if (item.AccessKey != null && item.AccessKey.Length != 0)
                w("accessKey=\"" + item.AccessKey + "\"");

            string style = "";
            if (rp.DesignMode)
                style += writeDesignTimeCssClassStyles(item);
            else writeCssClass(item);
            string imageDirectory = ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);

            style += writeStyles(item.Style, "", imageDirectory);

            if (style.Length > 0)
                w(" style=\"" + style + "\" ");

            wl(">");

            w("<tr>");

            #region Draw spacer image for submenus
            // The first cell is XpSpacerWidth wide and holds the item image or checkbox mark from
            // WriteMenuItemImage.
            w("<td ");
                    w("width='" + rp.MenuProps.XpSpacerWidth.ToString() + "' >");
            string imagetag = WriteMenuItemImage(item, _level);
            if (imagetag.Length > 0)
            {
                w(imagetag);
            }
            w("");
            #endregion Draw spacer image for submenus
            w("<td igtxt='1'");
            // Alignment is written only for level-0 items in vertical or popup menus. Deeper items
            // and horizontal submenus keep the default.
            if (item.Level == 0)
                if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu)
                {
                    string textAlignment;
                    if (rp.TopAlignment == TextAlignment.Left)
                        textAlignment = "left";
                    else
                        if (rp.TopAlignment == TextAlignment.Center)
                            textAlignment = "center";
                        else
                            textAlignment = "right";
                    w(" align='" + textAlignment + "'");

                }
            // Tooltips are handled as in RenderTopHorizontalItem, but the title goes on the text
            // cell here.
            string toolTip = null;
            if (item.ToolTip != null && item.ToolTip.Length > 0)
                toolTip = item.ToolTip;
            else if (rp.Section508Compliant)
                toolTip = item.Text.Replace("'", "&#39");
            if (toolTip != null)
                w(" title='" + toolTip.Replace("'", "&#39") + "'");

            wl(">");
            w("<nobr>");
            w(WriteNodeText(item));
            wl("</nobr>");
            w("");

            w("<td width='15'>");
            // The arrow appears only for items with children, and "igNone" or "None" suppresses
            // it. Vertical and popup menus right-align it, while other targets write it without
            // align. A null SubMenuImage passes the "None" checks and falls back to the default
            // image.
            if (item.FirstItem != null &&
                (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu))
            {
                if (rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None")
                {
                    string urlLocation;
                    if (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0)
                        urlLocation = rp.SubMenuImage;
                    else
                        urlLocation = UltraWebMenu.SubMenuImageDefault;
                    wl("<img " + this._altText + " align='right' src=\"" + resolveImage(urlLocation) + "\">");
                }
            }
            else if (rp.SubMenuImage != "igNone" && rp.SubMenuImage != "None" && item.FirstItem != null)
            {
                string urlLocation;
                if (rp.SubMenuImage != null && rp.SubMenuImage.Length > 0)
                    urlLocation = rp.SubMenuImage;
                else
                    urlLocation = UltraWebMenu.SubMenuImageDefault;
                wl("<img " + this._altText + " src=\"" + resolveImage(urlLocation) + "\">");
            }

            w("");

            w("</tr></table>");


            w("");

            w("");
            wl();

            // With view state off, UpdateState is called for the item, as for top horizontal
            // items.
            if (!rp.enableViewState)
            {
                UpdateState(item);
            }
        }
        #endregion RenderItem function

        #region WriteMenuItemImage
        /// <summary>
        /// Returns the markup for the item's leading image, or "" for none. Checkbox items take
        /// their own path; for other items, later checks override earlier ones.
        /// </summary>
        protected override string WriteMenuItemImage(Item item, int level)
        {
            string imageTag = "";
            string urlLocation = null;
            // Checkbox items never use the node images below. They show the configured checked or
            // unchecked image, or a Webdings glyph span when none is set, with Netscape given a
            // different glyph.
            if (IsItemCheckBox(item, level))
            {
                if (item.Checked)
                {
                    if (rp.CheckedImage == null || rp.CheckedImage.Length == 0)
                    {
                        if (rp.Client.IsNetscape)
                            return "<span igchkimg='1' style='margin-left:2;font-family:Webdings'>*</span>";
                        else
                            return "<span igchkimg='1' style='margin-left:2;font-family:Webdings'>a</span>";
                    }
                    urlLocation = rp.CheckedImage;
                }
                else
                {
                    if (rp.UncheckedImage == null || rp.UncheckedImage.Length == 0)
                        return "<span igchkimg='1' style='float:left;font-family:Webdings'></span>";
                    urlLocation = rp.UncheckedImage;
                }
                // Checkbox images carry igchkimg, which marks them as the check indicator like the
                // glyph spans above.
                imageTag += "<img " + this._altText + "igchkimg='1' style='float:left;margin-left:2;' src='" + resolveImage(urlLocation) + "'>";
                return imageTag;
            }

            // A root image applies only at level 0. Otherwise, vertical and popup menus and any
            // level above 0 start from DefaultImage, then a parent or leaf image replaces it
            // depending on HasLeafs. Horizontal top items skip that branch.
            if (level == 0 && rp.RootNodeImageUrl != null && rp.RootNodeImageUrl.Length > 0)
                urlLocation = rp.RootNodeImageUrl;
            else if (rp.projectProps.ComponentTarget == ComponentTarget.VerticalMenu || rp.projectProps.ComponentTarget == ComponentTarget.PopupMenu || level > 0)
            {
                if (rp.DefaultImage != null && rp.DefaultImage.Length > 0)
                    urlLocation = rp.DefaultImage;

                if (rp.ParentNodeImageUrl != null && rp.ParentNodeImageUrl.Length > 0 && item.HasLeafs)
                    urlLocation = rp.ParentNodeImageUrl;
                if (rp.LeafNodeImageUrl != null && rp.LeafNodeImageUrl.Length > 0 && !item.HasLeafs)
                    urlLocation = rp.LeafNodeImageUrl;
            }

            // A level image overrides those choices, and the item's own ImageUrl overrides
            // everything. For example, a level-1 parent with DefaultImage d.gif and
            // ParentNodeImageUrl p.gif, and no level or item image, gets p.gif.
            if (rp.Levels[level].LevelImage != null && rp.Levels[level].LevelImage.Length > 0)
                urlLocation = rp.Levels[level].LevelImage;
            if (item.ImageUrl != null && item.ImageUrl.Length > 0)
                urlLocation = item.ImageUrl;
            // An empty result or the markers "None" and "igNone" mean no image, so no empty img
            // tag is written.
            if (urlLocation == null || urlLocation.Length == 0 ||
                urlLocation == "None" ||
                urlLocation == "igNone")
                return "";


            imageTag += "<img " + this._altText + " src='" + resolveImage(urlLocation) + "'>";

            return imageTag;
        }
        #endregion WriteMenuItemImage

    }

}
