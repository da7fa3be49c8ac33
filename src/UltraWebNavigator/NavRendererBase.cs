/*
 * Builds the CSS, anchor, image and class-attribute markup shared by the tree and menu renderers
 * that derive from this abstract class. Every setting comes from the RenderProps object passed to
 * the constructor. RenderStyleClasses emits a style block and also appends each role style's own
 * CssClass to the matching class name in MenuProps or TreeProps, so it has to run before any
 * markup that reads those class names. VisitObjects calls the subclass's RenderNodes only when a
 * RenderProps is present. The helper methods resolve images, anchors and island, hover and
 * highlight classes by falling back from node to level to control-wide settings, and IDFromNode
 * and HasCheckBox depend on the inherited _level and on levelCounters, which the derived renderer
 * must keep current as it walks the nodes.
 */
using System;
using System.Globalization;
using System.Text;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Abstract base for the navigator renderers. It holds the shared RenderProps and leaves node
	/// output and script generation to subclasses.
	/// </summary>
	public abstract class NavRendererBase : RendererBase
	{
        /// <summary>
        /// Settings for the control being rendered, shared by every helper here. When it is null,
        /// VisitObjects renders nothing.
        /// </summary>
        internal RenderProps rp;

        // meant to be overridden
        public abstract void RenderNodes();
        /// <summary>
        /// Subclasses return their script text. No member of this class calls either of these two
        /// methods.
        /// </summary>
        public abstract string RenderGeneralJavaScript();
        public abstract string RenderSpecificJavaScript();

        /// <summary>
        /// Per-depth counters read by IDFromNode, one slot per nesting depth. With 100 slots, a
        /// _level of 100 or more would index past the end of the array.
        /// </summary>
        internal int[] levelCounters = new int[100];

        /// <summary>
        /// Left empty unless Section508Compliant is set, in which case "alt='' " is inserted into
        /// the expand and collapse img tags. Its trailing space keeps it apart from the src
        /// attribute that follows.
        /// </summary>
        internal string _altText = "";
        internal bool bControlRender = true;
        /// <summary>
        /// The Indentation setting is copied onto the base renderer, and the alt text is fixed once
        /// here for the lifetime of this renderer.
        /// </summary>
        internal NavRendererBase( RenderProps rp )
        {
            this.rp = rp;

            this.Indentation = rp.Indentation;

            if(rp.Section508Compliant)
                _altText = "alt='' ";
        }

        /// <summary>
        /// Returns one style element containing a rule for every entry in rp.styles, followed by
        /// the menu or tree role styles. Each role rule is written only when its Has flag is set
        /// and its style is not empty. This method mutates rp: it appends user class names to the
        /// role class strings and fills in default colours, so a second call would append the same
        /// names again.
        /// </summary>
        public string RenderStyleClasses()
        {
            string allStyles = "";
            
            allStyles += "\r\n<style type=\"text/css\">\r\n<!--\r\n";

			int count = rp.styles.Count;
            // The image directory is resolved against the menu control or the tree control and is
            // passed to writeStyles for every rule.
            string imageDirectory = null;

            if (rp.IsMenu())
                imageDirectory = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);
            else
                imageDirectory = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webTree);
			
			// The count is read once before the loop. Each rule is named after the style's own
			// CssClass with a leading dot.
			for (int i=0; i<count; i++)
			{
                Style style = rp.styles[i];

                allStyles += "." + style.CssClass + " {" + newLine;

                allStyles += writeStyles(style, newLine, imageDirectory);

                allStyles += " }" + newLine;

            }

            // The menu branch is taken only when MenuProps exists. A tree renderer, or a menu with
            // null MenuProps, falls through to the TreeProps branch instead.
            if (rp.IsMenu() && rp.MenuProps != null)
            {
               // Each role block below follows the same pattern. It writes the rule under the
               // generated class name, then appends the style's own CssClass so elements carry
               // both names.
               if (rp.MenuProps.HasIslandStyle && !rp.MenuProps.IslandStyle.IsEmpty())
               {
                    allStyles += "." + rp.MenuProps.IslandClass + " {" + newLine;

                    allStyles += writeStyles(rp.MenuProps.IslandStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;

                    // For example, IslandClass "M1Island" with IslandStyle.CssClass "myIsland"
                    // becomes "M1Island myIsland". The appended name was not part of the rule
                    // selector written above.
                    if (rp.MenuProps.IslandStyle.CssClass != null && rp.MenuProps.IslandStyle.CssClass.Length > 0)
                        rp.MenuProps.IslandClass += " " + rp.MenuProps.IslandStyle.CssClass;
                }

                if (rp.MenuProps.HasDisabledStyle && !rp.MenuProps.DisabledStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.DisabledClass + " {" + newLine;
	                
	                allStyles += writeStyles(rp.MenuProps.DisabledStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;

                    if (rp.MenuProps.DisabledStyle.CssClass != null && rp.MenuProps.DisabledStyle.CssClass.Length > 0)
                        rp.MenuProps.DisabledClass += " " + rp.MenuProps.DisabledStyle.CssClass;
                }

                if (rp.MenuProps.HasItemStyle && !rp.MenuProps.ItemStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.ItemClass + " {" + newLine;
				
				    allStyles += writeStyles(rp.MenuProps.ItemStyle, newLine, imageDirectory);
                    
                    allStyles += " }" + newLine;
                    if (rp.MenuProps.ItemStyle.CssClass != null && rp.MenuProps.ItemStyle.CssClass.Length > 0)
                        rp.MenuProps.ItemClass += " " + rp.MenuProps.ItemStyle.CssClass;
                }

                if (rp.MenuProps.HasSeparatorStyle && !rp.MenuProps.SeparatorStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.SeparatorClass + " {" + newLine;
				
                    allStyles += writeStyles(rp.MenuProps.SeparatorStyle, newLine, imageDirectory);
                    
                    allStyles += " }" + newLine;
                    if (rp.MenuProps.SeparatorStyle.CssClass != null && rp.MenuProps.SeparatorStyle.CssClass.Length > 0)
                        rp.MenuProps.SeparatorClass += " " + rp.MenuProps.SeparatorStyle.CssClass;
                }
            
                if (rp.MenuProps.HasTopLevelParentItemStyle && !rp.MenuProps.TopLevelParentItemStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.TopLevelParentItemClass + " {" + newLine;
                    
                    allStyles += writeStyles(rp.MenuProps.TopLevelParentItemStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.MenuProps.TopLevelParentItemStyle.CssClass != null && rp.MenuProps.TopLevelParentItemStyle.CssClass.Length > 0)
                        rp.MenuProps.TopLevelParentItemClass += " " + rp.MenuProps.TopLevelParentItemStyle.CssClass;
                }

                if (rp.MenuProps.HasTopLevelLeafItemStyle && !rp.MenuProps.TopLevelLeafItemStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.TopLevelLeafItemClass + " {" + newLine;

                    allStyles += writeStyles(rp.MenuProps.TopLevelLeafItemStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.MenuProps.TopLevelLeafItemStyle.CssClass != null && rp.MenuProps.TopLevelLeafItemStyle.CssClass.Length > 0)
                        rp.MenuProps.TopLevelLeafItemClass += " " + rp.MenuProps.TopLevelLeafItemStyle.CssClass;
                }

                if (rp.MenuProps.HasParentItemStyle && !rp.MenuProps.ParentItemStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.ParentItemClass + " {" + newLine;

                    allStyles += writeStyles(rp.MenuProps.ParentItemStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.MenuProps.ParentItemStyle.CssClass != null && rp.MenuProps.ParentItemStyle.CssClass.Length > 0)
                        rp.MenuProps.ParentItemClass += " " + rp.MenuProps.ParentItemStyle.CssClass;
                }
                
                if (rp.MenuProps.HasLeafItemStyle && !rp.MenuProps.LeafItemStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.LeafItemClass + " {" + newLine;

                   allStyles += writeStyles(rp.MenuProps.LeafItemStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.MenuProps.LeafItemStyle.CssClass != null && rp.MenuProps.LeafItemStyle.CssClass.Length > 0)
                        rp.MenuProps.LeafItemClass += " " + rp.MenuProps.LeafItemStyle.CssClass;
                }
            
                this._important = true;
                
                if (rp.MenuProps.HasTopLevelHoverItemStyle && !rp.MenuProps.TopLevelHoverItemStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.TopLevelHoverItemClass + " {" + newLine;

                    allStyles += writeStyles(rp.MenuProps.TopLevelHoverItemStyle, newLine, imageDirectory);
                    
                    allStyles += " }" + newLine;
                    if (rp.MenuProps.TopLevelHoverItemStyle.CssClass != null && rp.MenuProps.TopLevelHoverItemStyle.CssClass.Length > 0)
                        rp.MenuProps.TopLevelHoverItemClass += " " + rp.MenuProps.TopLevelHoverItemStyle.CssClass;
                }

                if (rp.MenuProps.HasHeaderStyle && !rp.MenuProps.HeaderStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.HeaderClass + " {" + newLine;

                    allStyles += writeStyles(rp.MenuProps.HeaderStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.MenuProps.HeaderStyle.CssClass != null && rp.MenuProps.HeaderStyle.CssClass.Length > 0)
                        rp.MenuProps.HeaderClass += " " + rp.MenuProps.HeaderStyle.CssClass;
                }

                if (rp.MenuProps.HasHoverItemStyle && !rp.MenuProps.HoverItemStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.HoverItemClass + " {" + newLine;

                    allStyles += writeStyles(rp.MenuProps.HoverItemStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.MenuProps.HoverItemStyle.CssClass != null && rp.MenuProps.HoverItemStyle.CssClass.Length > 0)
                        rp.MenuProps.HoverItemClass += " " + rp.MenuProps.HoverItemStyle.CssClass;
                }
                else
                {
                    // No rule is emitted here. The DarkBlue on White colours are stored on
                    // HoverItemStyle itself, so the style is no longer empty afterwards. A later
                    // call of this method would therefore emit a hover rule, provided
                    // HasHoverItemStyle is set.
                    rp.MenuProps.HoverItemStyle.BackColor = System.Drawing.Color.DarkBlue;
                    rp.MenuProps.HoverItemStyle.ForeColor = System.Drawing.Color.White;
                }

                if (rp.MenuProps.HasTopSelectedStyle && !rp.MenuProps.TopSelectedStyle.IsEmpty())
                {
                    allStyles += "." + rp.MenuProps.TopSelectedStyleClass + " {" + newLine;

                    allStyles += writeStyles(rp.MenuProps.TopSelectedStyle, newLine, imageDirectory);
                    
                    allStyles += " }" + newLine;
                    if (rp.MenuProps.TopSelectedStyle.CssClass != null && rp.MenuProps.TopSelectedStyle.CssClass.Length > 0)
                        rp.MenuProps.TopSelectedStyleClass += " " + rp.MenuProps.TopSelectedStyle.CssClass;
                }
                this._important = false;
            }
            else
            if (rp.TreeProps != null)
            {
                // When nodes are selectable and the selected style has no CssClass, any back or
                // fore colour left unset is filled with Navy and White. This happens before the
                // selected-node rule is written further down, so that rule includes these colours.
                if (rp.Selectable)
                {
                    // A user-supplied CssClass suppresses the default colours entirely, so the
                    // colours are left to the user's class.
                    if (rp.TreeProps.SelectedNodeStyle.CssClass == null || rp.TreeProps.SelectedNodeStyle.CssClass.Length == 0)
                    {
                        if (rp.TreeProps.SelectedNodeStyle.BackColor == System.Drawing.Color.Empty)
                            rp.TreeProps.SelectedNodeStyle.BackColor = System.Drawing.Color.Navy;

                        if (rp.TreeProps.SelectedNodeStyle.ForeColor == System.Drawing.Color.Empty)
                            rp.TreeProps.SelectedNodeStyle.ForeColor = System.Drawing.Color.White;
                    }
                }

                // RootNodeClass
                if (rp.TreeProps.HasRootNodeStyle && !rp.TreeProps.RootNodeStyle.IsEmpty())
                {
                    allStyles += "." + rp.TreeProps.RootNodeClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.RootNodeStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.TreeProps.RootNodeStyle.CssClass != null && rp.TreeProps.RootNodeStyle.CssClass.Length > 0)
                        rp.TreeProps.RootNodeClass += " " + rp.TreeProps.RootNodeStyle.CssClass;
                }

                // ParentNodeClass
                if (rp.TreeProps.HasParentNodeStyle && !rp.TreeProps.ParentNodeStyle.IsEmpty())
                {
                    allStyles += "." + rp.TreeProps.ParentNodeClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.ParentNodeStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.TreeProps.ParentNodeStyle.CssClass != null && rp.TreeProps.ParentNodeStyle.CssClass.Length > 0)
                        rp.TreeProps.ParentNodeClass += " " + rp.TreeProps.ParentNodeStyle.CssClass;
                }

                // LeafNodeClass
                if (rp.TreeProps.HasLeafNodeStyle && !rp.TreeProps.LeafNodeStyle.IsEmpty())
                {
                    allStyles += "." + rp.TreeProps.LeafNodeClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.LeafNodeStyle, newLine, imageDirectory);
                    
                    allStyles += " }" + newLine;
                    if (rp.TreeProps.LeafNodeStyle.CssClass != null && rp.TreeProps.LeafNodeStyle.CssClass.Length > 0)
                        rp.TreeProps.LeafNodeClass += " " + rp.TreeProps.LeafNodeStyle.CssClass;
                }

                // NodeClass
                if (rp.TreeProps.HasNodeStyle && !rp.TreeProps.NodeStyle.IsEmpty())
                {
                    allStyles += "." + rp.TreeProps.NodeClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.NodeStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.TreeProps.NodeStyle.CssClass != null && rp.TreeProps.NodeStyle.CssClass.Length > 0)
                        rp.TreeProps.NodeClass += " " + rp.TreeProps.NodeStyle.CssClass;
                }

                // IslandClass
                if (rp.TreeProps.HasIslandStyle && !rp.TreeProps.IslandStyle.IsEmpty())
                {
                    allStyles += "." + rp.TreeProps.IslandClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.IslandStyle, newLine, imageDirectory);
                    
                    allStyles += " }" + newLine;
                    if (rp.TreeProps.IslandStyle.CssClass != null && rp.TreeProps.IslandStyle.CssClass.Length > 0)
                        rp.TreeProps.IslandClass += " " + rp.TreeProps.IslandStyle.CssClass;
                }

                // NodeEditClass
                if (rp.TreeProps.HasNodeEditStyle && !rp.TreeProps.NodeEditStyle.IsEmpty())
                {
                    allStyles += "." + rp.TreeProps.NodeEditClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.NodeEditStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.TreeProps.NodeEditStyle.CssClass != null && rp.TreeProps.NodeEditStyle.CssClass.Length > 0)
                        rp.TreeProps.NodeEditClass += " " + rp.TreeProps.NodeEditStyle.CssClass;
                }

                // DisabledClass
                if (rp.TreeProps.HasDisabledStyle && !rp.TreeProps.DisabledStyle.IsEmpty())
                {
                    allStyles += "." + rp.TreeProps.DisabledClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.DisabledStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.TreeProps.DisabledStyle.CssClass != null && rp.TreeProps.DisabledStyle.CssClass.Length > 0)
                        rp.TreeProps.DisabledClass += " " + rp.TreeProps.DisabledStyle.CssClass;
                }

                // HoverNodeClass
                if (rp.TreeProps.HasHoverNodeStyle && !rp.TreeProps.HoverNodeStyle.IsEmpty())
                {
                    allStyles += "." + rp.TreeProps.HoverNodeClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.HoverNodeStyle, newLine, imageDirectory);

                    allStyles += " }" + newLine;
                    if (rp.TreeProps.HoverNodeStyle.CssClass != null && rp.TreeProps.HoverNodeStyle.CssClass.Length > 0)
                        rp.TreeProps.HoverNodeClass += " " + rp.TreeProps.HoverNodeStyle.CssClass;
                }

                // SelectedNodeClass
                if (rp.TreeProps.HasSelectedNodeStyle && !rp.TreeProps.SelectedNodeStyle.IsEmpty())
                {
                    // An empty selected class name is generated from the control name. For
                    // example, Name "T1" gives "T1Sel", and the rule is written under that name.
                    if(rp.TreeProps.SelectedNodeClass == null || rp.TreeProps.SelectedNodeClass.Length == 0)
                        rp.TreeProps.SelectedNodeClass = rp.Name + "Sel";

                    allStyles += "." + rp.TreeProps.SelectedNodeClass + " {" + newLine;

                    allStyles += writeStyles(rp.TreeProps.SelectedNodeStyle, newLine, imageDirectory);
                                        
                    allStyles += " }" + newLine;
                    if (rp.TreeProps.SelectedNodeStyle.CssClass != null && rp.TreeProps.SelectedNodeStyle.CssClass.Length > 0)
                        rp.TreeProps.SelectedNodeClass += " " + rp.TreeProps.SelectedNodeStyle.CssClass;
                }
            }

            // Closes the comment and style element opened at the start. The block is returned even
            // when no rules were added.
            allStyles += "\r\n-->\r\n</style>\r\n";

            return allStyles;
        }

        /// <summary>
        /// Makes the base renderer's Render callable through this type. Node output reaches the
        /// subclass through VisitObjects.
        /// </summary>
        public void Render( HtmlTextWriter output )
        {
            base.Render(output);
        }

        public override void VisitObjects(HtmlTextWriter output)
        {
            // Without settings there is nothing to walk, so no node markup is produced.
            if (rp == null) return;

            this.RenderNodes();
        }

        /// <summary>
        /// Wraps the node text in an anchor only when anchors are rendered, a URL is available and
        /// the node is enabled. In every other case the plain text, with its access key underlined,
        /// is returned.
        /// </summary>
        protected virtual string WriteNodeText(Leaf node)
        {
            StringBuilder nodeTextWriter = new StringBuilder(64);

            if (rp.RenderAnchors)
            {
                // A URL is available when the control-wide TargetUrl is non-null or the node's own
                // URL is non-empty.
                if (rp.TargetUrl != null || (node.TargetUrl != null && node.TargetUrl.Length > 0))
                {
                    if (node.Enabled)
                    {
                        string targetUrl;
                        string targetFrame = null;

                        // The node's TargetUrl is used whenever it is non-null, and the
                        // control-wide one only when the node's is null.
                        if (node.TargetUrl != null)
                            targetUrl = node.TargetUrl;
                        else targetUrl = rp.TargetUrl;

                        // An app-relative "~" path is resolved through the page of the menu or the
                        // tree control. If that control has no page, the URL is written as it
                        // stands.
                        if (targetUrl.IndexOf("~") != -1)
                        {
                            if (rp.IsMenu() && rp.webMenu != null && rp.webMenu.Page != null)
                                targetUrl = rp.webMenu.Page.ResolveUrl(targetUrl);
                            else
                                if (rp.webTree != null && rp.webTree.Page != null)
                                    targetUrl = rp.webTree.Page.ResolveUrl(targetUrl);
                        }

                        // The frame follows the same node-first fallback as the URL. The target
                        // attribute is added only when the chosen frame is non-empty.
                        if (node.TargetFrame != null)
                            targetFrame = node.TargetFrame;
                        else
                            if (rp.TargetFrame != null)
                                targetFrame = rp.TargetFrame;

                        nodeTextWriter.Append("<a href=\"");
                        nodeTextWriter.Append(targetUrl);
                        nodeTextWriter.Append("\"");

                        if (targetFrame != null && targetFrame.Length > 0)
                        {
                            nodeTextWriter.Append(" target=\"");
                            nodeTextWriter.Append(targetFrame);
                            nodeTextWriter.Append("\" ");
                        }

                        nodeTextWriter.Append(">");

                        nodeTextWriter.Append(WriteNodeTextWithAccessKey(node));

                        nodeTextWriter.Append("</a>");
                    }
                    else
                        nodeTextWriter.Append(WriteNodeTextWithAccessKey(node));
                }
                else
                    nodeTextWriter.Append(WriteNodeTextWithAccessKey(node));
            }
            else
                nodeTextWriter.Append(WriteNodeTextWithAccessKey(node));

            return nodeTextWriter.ToString();
        }

        /// <summary>
        /// Only Item nodes have access keys. Other leaves, and items with no key, return their text
        /// unchanged.
        /// </summary>
        protected virtual string WriteNodeTextWithAccessKey(Leaf node)
        {
            if (!(node is Item)) return node.Text;

            Item item = (Item)node;

            if (item.AccessKey == null || item.AccessKey.Length == 0)
                return node.Text;

            // Only the first character of AccessKey is used, even when the string is longer.
            string accessKey = item.AccessKey.Substring(0, 1);

            // find the accessKey in the node text
            int pos = node.Text.ToUpper(CultureInfo.InvariantCulture).IndexOf(accessKey.ToUpper(CultureInfo.InvariantCulture));

            // When the key character does not occur in the text, the text is returned without
            // markup.
            if (-1 == pos)
                return node.Text;

            StringBuilder sb = new StringBuilder(32);

            // The text is split around the first case-insensitive match. For example, Text "File"
            // with AccessKey "i" finds position 1 and gives "F<u>i</u>le".
            string part1 = node.Text.Substring(0, pos);
            string part2 = node.Text.Substring(pos, 1);
            string part3 = node.Text.Substring(pos+1);

            sb.Append(part1);
            sb.Append("<u>");
            sb.Append(part2);
            sb.Append("</u>");
            sb.Append(part3);

            return sb.ToString();
        }

        /// <summary>
        /// Returns an img tag for the leaf, or an empty string when no image applies or the image
        /// name is "None".
        /// </summary>
        protected virtual string WriteNodeImage(Leaf leaf, int level)
        {
            string nodeText = "";

            string image = null;

            image = getLeafImage(leaf, level);

            if(image == null || image.Length == 0 || image == "None")
                return nodeText;

            // The src comes from resolveImage, so built-in names become resource URLs and bare
            // file names get the image directory.
            nodeText += "<img /*style='margin-right:4px'*/ align='absmiddle' src='" + resolveImage(image) + "'>";

            return nodeText;

		}

        /// <summary>
        /// Picks the image in this order: the leaf's ImageUrl, then the image of the level passed
        /// in. Trees then try the root image for level-0 leaves, the parent image for leaves with
        /// children or a shown expander, and the leaf image for childless leaves. DefaultImage
        /// comes last, and null is returned when nothing is set.
        /// </summary>
        internal string getLeafImage(Leaf leaf, int level)
        {
            if (leaf.ImageUrl != null && leaf.ImageUrl.Length > 0)
                return leaf.ImageUrl;

            // The level argument selects the Levels entry here, while the root test below reads
            // leaf.Level.
            if (rp.Levels[level].LevelImage != null && rp.Levels[level].LevelImage.Length > 0)
                return rp.Levels[level].LevelImage;

            if (!rp.IsMenu())
            {
                if (rp.RootNodeImageUrl != null && rp.RootNodeImageUrl.Length > 0 && leaf.Level == 0)
                    return rp.RootNodeImageUrl;

                if (rp.ParentNodeImageUrl != null && rp.ParentNodeImageUrl.Length > 0)
                {
                    Node node = leaf as Node;
                    // When HasLeafs is true the check stops before node is read, so the cast
                    // result is only touched for childless leaves.
                    if (leaf.HasLeafs || node.ShowExpand)
                        return rp.ParentNodeImageUrl;
                }

                if (rp.LeafNodeImageUrl != null && rp.LeafNodeImageUrl.Length > 0 && !leaf.HasLeafs)
                    return rp.LeafNodeImageUrl;
            }

            if (rp.DefaultImage != null && rp.DefaultImage.Length > 0)
                return rp.DefaultImage;

            return null;

        }

        /// <summary>
        /// Turns an image setting into a URL. Built-in names become embedded resource URLs, "~"
        /// paths are resolved through the page, and bare file names are prefixed with the image
        /// directory. Any other value is returned unchanged.
        /// </summary>
        internal string resolveImage(string image)
        {

            if (image == null || image.Length == 0)
                return "";

            // The five known built-in file names are matched case-insensitively and rewritten into
            // bracket form, so they take the resource path below.
            if (image.ToLower() == "ig_treeminus.gif")
                image = "[ig_treeminus.gif]";

            if (image.ToLower() == "ig_treeplus.gif")
                image = "[ig_treeplus.gif]";

            if (image.ToLower() == "ig_treefolder.gif")
                image = "[ig_treefolder.gif]";

            if (image.ToLower() == "ig_treefolderopen.gif")
                image = "[ig_treefolderopen.gif]";

            if (image.ToLower() == "ig_menutri.gif")
                image = "[ig_menutri.gif]";

            if (image.StartsWith("[") && image.EndsWith("]"))
            {
                // The bracketed name is lowercased and placed under the Img namespace. For
                // example, "ig_TreePlus.gif" becomes "[ig_treeplus.gif]" and then
                // "Infragistics.WebUI.UltraWebNavigator.Img.ig_treeplus.gif".
                string internalResourceName = "Infragistics.WebUI.UltraWebNavigator.Img." + image.Substring(1, image.Length - 2).ToLower();

                // The resource URL needs the owner's page, so null is returned when the owner has
                // no page.
                if(rp.owner.Page != null)
                    return rp.owner.Page.ClientScript.GetWebResourceUrl(typeof(UltraWebTree), internalResourceName);
                else
                    return null;
            }

            // A full resource name is matched on its prefix, ignoring case. Only the text after
            // the last dot is lowercased. For example, "...Img.Plus.GIF" becomes
            // "...Img.Plus.gif".
            if (image.StartsWith("Infragistics.WebUI.UltraWebNavigator.", true, System.Globalization.CultureInfo.InvariantCulture))
            {
                int idx = image.LastIndexOf('.');
                if(idx >= 0)
                {
                    string imageName = image.Substring(idx + 1).ToLower();
                    string nameSpecifier = image.Substring(0, idx);
                    image = nameSpecifier + "." + imageName;
                }
                if(rp.owner.Page != null)
                    return rp.owner.Page.ClientScript.GetWebResourceUrl(typeof(UltraWebTree), image);
                else
                    return null;
            }

			string imageDirectory = null;
            
            if (rp.IsMenu())
                imageDirectory = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);
            else
			    imageDirectory = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webTree);

            // If no page is available for the matching control, a "~" path falls through and is
            // returned unchanged.
            if (image.IndexOf("~") != -1)
            {
                if (rp.IsMenu() && rp.webMenu != null && rp.webMenu.Page != null)
                    return rp.webMenu.Page.ResolveUrl(image);
                else
                if (rp.webTree != null && rp.webTree.Page != null)
                    return rp.webTree.Page.ResolveUrl(image);
            }
            else
			if (imageDirectory != null && imageDirectory.Length > 0 && image.IndexOf(System.IO.Path.DirectorySeparatorChar) == -1 && image.IndexOf("/") == -1)
				return imageDirectory + image;

            // Names that already contain a slash or directory separator, or any name when no
            // directory is configured, are returned as given.
            return image;
        }

        /// <summary>
        /// Builds the class attribute for a container of child items. A null leaf means the
        /// top-level container and is checked against level 0. Otherwise the leaf's own IslandClass
        /// is used, then the class of the next level down, which is where the children sit, and
        /// finally the control-wide island class.
        /// </summary>
        internal string writeLevelIslandClass(Leaf leaf)
        {
            string retVal = "";
            if (leaf == null)
            {
                // "None" counts as unset for level and leaf island classes, but it is not checked
                // for the control-wide menu or tree class.
                if (rp.Levels[0].LevelIslandClass != null && rp.Levels[0].LevelIslandClass.Length > 0 && rp.Levels[0].LevelIslandClass != "None")
                {
                    string sLevelStyle = rp.Levels[0].LevelIslandClass;
                    retVal += " class='" + sLevelStyle + "' ";
                }
                else if (rp.IsMenu())
                {
                    if (rp.MenuProps.IslandClass != null && rp.MenuProps.IslandClass.Length > 0)
                        retVal += "class='" + rp.MenuProps.IslandClass + "' ";
                }
                else
                    if (rp.TreeProps.IslandClass != null && rp.TreeProps.IslandClass.Length > 0)
                    retVal += "class='" + rp.TreeProps.IslandClass + "' ";

                return retVal;
            }

            // according to the leaf
            if (leaf.IslandClass != null && leaf.IslandClass.Length > 0 && leaf.IslandClass != "None")
            {
                retVal += " class='" + leaf.IslandClass + "' ";
            }
            else // according to the next level
            {
                int level = leaf.Level;
                

                // The lookup uses level + 1 because the island holds the leaf's children.
                if (rp.Levels[level + 1].LevelIslandClass != null && rp.Levels[level + 1].LevelIslandClass.Length > 0 && rp.Levels[level + 1].LevelIslandClass != "None")
                {
                    string sLevelStyle = rp.Levels[level + 1].LevelIslandClass;
                    retVal += " class='" + sLevelStyle + "' ";
                }
                else if (rp.IsMenu())
                {
                    if (rp.MenuProps.IslandClass != null && rp.MenuProps.IslandClass.Length > 0)
                        retVal += "class='" + rp.MenuProps.IslandClass + "' ";
                }
                else if (rp.TreeProps.IslandClass != null && rp.TreeProps.IslandClass.Length > 0)
                    retVal += "class='" + rp.TreeProps.IslandClass + "' ";

            }

            return retVal;

        }

        /// <summary>
        /// Chooses the leaf's own HiliteClass, or else its level's LevelHiliteClass, and passes the
        /// attribute to w only when one of them is set.
        /// </summary>
        internal void writeHiliteClass(Leaf leaf)
        {
            string sHiliteClass = null;
            if (leaf.HiliteClass != null && leaf.HiliteClass.Length > 0)
            {
                sHiliteClass = leaf.HiliteClass;
            }
            else
            {
                // according to the leaf's level
                int level = leaf.Level;

                // item() may return null for a level with no settings, so the null check guards
                // the property read.
                Level oLevel = rp.Levels.item(level);
                if (oLevel != null && oLevel.LevelHiliteClass != null && oLevel.LevelHiliteClass.Length > 0)
                {
                    sHiliteClass = oLevel.LevelHiliteClass;
                }
            }

            if (sHiliteClass != null)
            {
                w(" HiliteClass='" + sHiliteClass + "'");
            }
        }

        /// <summary>
        /// Uses the same leaf-first, then level fallback as writeHiliteClass, applied to the hover
        /// class.
        /// </summary>
        internal void writeHoverClass(Leaf leaf)
        {
            string sHoverClass = null;
            if (leaf.HoverClass != null && leaf.HoverClass.Length > 0)
            {
                sHoverClass = leaf.HoverClass;
            }
            else
            {
                // according to the leaf's level
                int level = leaf.Level;

                Level oLevel = rp.Levels.item(level);
                if (oLevel != null && oLevel.LevelHoverClass != null && oLevel.LevelHoverClass.Length > 0)
                {
                    sHoverClass = oLevel.LevelHoverClass;
                }
            }

            if (sHoverClass != null)
            {
                w(" HoverClass='" + sHoverClass + "'");
            }
        }

        /// <summary>
        /// Returns the collapse img followed by a 5-pixel spacer. The configured CollapseImage is
        /// used when set, otherwise the tree's built-in collapse image.
        /// </summary>
        internal string writeCollapseImage()
        {
            string collapseImage = "";

            collapseImage += "<img ";
            collapseImage += this._altText;
            collapseImage += "src='";

            if (rp.CollapseImage != null && rp.CollapseImage.Length > 0)
            {
                collapseImage += resolveImage(rp.CollapseImage);
            }
            else
            {
                collapseImage += resolveImage(UltraWebTree.TreeCollapseImage);
            }
            // Both this image and the expand image are tagged imgType='exp'.
            collapseImage += "' imgType='exp'>";

			// IE5-or-later clients get an img spacer, and all other clients, including an unknown
			// client, get a span containing a non-breaking space.
			if (rp.Client != null && rp.Client.IsIE5_Plus)
                collapseImage += "<img style=\"width:5px;\">";
            else
                collapseImage += "<span style=\"width:5px;\">&nbsp;</span>";
            return collapseImage;
        }

        /// <summary>
        /// Mirrors writeCollapseImage, using ExpandImage or the tree's built-in expand image.
        /// </summary>
        internal string writeExpandImage()
        {
            string expandImage = "";

            expandImage += "<img ";
            expandImage += this._altText;
            expandImage += "src='";

            if (rp.ExpandImage != null && rp.ExpandImage.Length > 0)
            {
                expandImage += resolveImage(rp.ExpandImage);
            }
            else
            {
                expandImage += resolveImage(UltraWebTree.TreeExpandImage);
            }
            expandImage += "' imgType='exp'>";

			if (rp.Client != null && rp.Client.IsIE5_Plus)
                expandImage += "<img style='width:5px;'>";
            else
                expandImage += "<span style='width:5px;'>&nbsp;</span>";
            return expandImage;
        }

        /// <summary>
        /// The node argument is not read. The id comes only from levelCounters entries 0 through
        /// _level. For example, _level 2 with counters 0, 3 and 1 gives "_0_3_1".
        /// </summary>
        internal string IDFromNode(Leaf node)
        {
                string id = "";

                for (int ii = 0; ii <= this._level; ii++)
                {
                    id += "_";
                    id += levelCounters[ii].ToString();
                }

                return id;
        }

        /// <summary>
        /// Decides in this order: the leaf's explicit True or False, then the current _level's
        /// Levels entry if it is not null, then the control-wide CheckBoxes flag. Any other leaf
        /// value with no level or control setting yields false.
        /// </summary>
        public bool HasCheckBox(Leaf leaf)
        {
            bool bRetVal = false;

            if (leaf.CheckBox == CheckBoxes.True)
                bRetVal = true;
            else if (leaf.CheckBox == CheckBoxes.False)
                bRetVal = false;
            else if (!rp.Levels[this._level].IsNull() && rp.Levels[this._level].LevelCheckBoxes == CheckBoxes.True)
                bRetVal = true;
            else if (!rp.Levels[this._level].IsNull() && rp.Levels[this._level].LevelCheckBoxes == CheckBoxes.False)
                bRetVal = false;
            else if (rp.CheckBoxes == true)
                bRetVal = true;

            return bRetVal;
        }

        /// <summary>
        /// Treats a null style the same as an empty one.
        /// </summary>
        internal bool IsFilledStyle(Style style)
        {
            return (style != null && !style.IsEmpty());
        }

        /// <summary>
        /// Returns inline style declarations for the class that would apply to the leaf, or an
        /// empty string when none is found. The image directory is resolved against the tree for
        /// Node leaves and against the menu otherwise.
        /// </summary>
        internal string writeDesignTimeCssClassStyles(Leaf leaf)
        {
            string dir = null;
            if (leaf is Node)
                dir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webTree);
            else
                dir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webMenu);

            string sCssClass = null;

            // The disabled style wins over every other setting and is returned even when it is
            // empty.
            if (!leaf.Enabled)
            {
                if (leaf is Node)
                    return writeStyles(rp.TreeProps.DisabledStyle, "", dir);
                return writeStyles(rp.MenuProps.DisabledStyle, "", dir);
            }
            else if (leaf.CssClass != null && leaf.CssClass.Length > 0 && leaf.CssClass != "None")
            {
                sCssClass = leaf.CssClass;
            }
            else if (leaf is Node)
            {
                // Tree role styles are tried in order: root, parent, leaf, then general node. Each
                // is used only when its class name is non-null and its style is filled.
                if (leaf.Level == 0 && rp.TreeProps.RootNodeClass != null && IsFilledStyle(rp.TreeProps.RootNodeStyle))
                    return writeStyles(rp.TreeProps.RootNodeStyle,"",dir);
                if (leaf.HasLeafs && rp.TreeProps.ParentNodeClass != null && IsFilledStyle(rp.TreeProps.ParentNodeStyle))
                    return writeStyles(rp.TreeProps.ParentNodeStyle, "", dir);
                if (!leaf.HasLeafs && rp.TreeProps.LeafNodeClass != null && IsFilledStyle(rp.TreeProps.LeafNodeStyle))
                    return writeStyles(rp.TreeProps.LeafNodeStyle, "", dir);
                if (rp.TreeProps.NodeClass != null && IsFilledStyle(rp.TreeProps.NodeStyle))
                    return writeStyles(rp.TreeProps.NodeStyle, "", dir);

                int level = leaf.Level;

                // according to the nodes Level
                if (rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length > 0 && rp.Levels[level].LevelClass != "None")
                {
                    string id = rp.Levels[level].LevelClass;

                    // When the level class is not found in rp.Styles, the tree branch returns an
                    // empty string, because it never sets sCssClass.
                    Style st = rp.Styles.Lookup(id);

                    if (st != null) return writeStyles(st, "", dir);
                }

            }
            else
            {
                // menu item
                int level = leaf.Level;

                // Top-level menu items prefer the top-level parent or leaf style and fall back to
                // the general parent or leaf style. Deeper items use only the general parent or
                // leaf style.
                if (leaf.Level == 0)
                {
                    if (leaf.HasLeafs)
                    {
                        if (rp.MenuProps.TopLevelParentItemClass != null && IsFilledStyle(rp.MenuProps.TopLevelParentItemStyle))
                            return writeStyles(rp.MenuProps.TopLevelParentItemStyle, "", dir);
                        else if (rp.MenuProps.ParentItemClass != null && IsFilledStyle(rp.MenuProps.ParentItemStyle))
                            return writeStyles(rp.MenuProps.ParentItemStyle, "", dir);
                    }
                    else
                    {
                        if (rp.MenuProps.TopLevelLeafItemClass != null && IsFilledStyle(rp.MenuProps.TopLevelLeafItemStyle))
                            return writeStyles(rp.MenuProps.TopLevelLeafItemStyle, "", dir);
                        if (rp.MenuProps.LeafItemClass != null && IsFilledStyle(rp.MenuProps.LeafItemStyle))
                            return writeStyles(rp.MenuProps.LeafItemStyle, "", dir);
                    }
                }
                else
                {
                    if (leaf.HasLeafs && rp.MenuProps.ParentItemClass != null && IsFilledStyle(rp.MenuProps.ParentItemStyle))
                        return writeStyles(rp.MenuProps.ParentItemStyle, "", dir);
                    else if (!leaf.HasLeafs && rp.MenuProps.LeafItemClass != null && IsFilledStyle(rp.MenuProps.LeafItemStyle))
                        return writeStyles(rp.MenuProps.LeafItemStyle, "", dir);
                }

                // A level class is not applied directly. It is stored for the rp.Styles lookup at
                // the end.
                if (rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length > 0 && rp.Levels[level].LevelClass != "None")
                {
                    string sLevelStyle = rp.Levels[level].LevelClass;
                    sCssClass = sLevelStyle;
                }
                else if (rp.MenuProps.ItemClass != null)
                {
                    // A non-null ItemClass returns ItemStyle without checking that it is filled,
                    // so an empty ItemStyle produces empty output.
                    return writeStyles(rp.MenuProps.ItemStyle, "", dir);
                }
                else if (rp.DefaultItemClass != null && rp.DefaultItemClass.Length > 0 && rp.DefaultItemClass != "None")
                    sCssClass = rp.DefaultItemClass;
            }

            // Both a leaf CssClass and a menu level or default class are resolved here. A name
            // with no matching style yields an empty string.
            if (sCssClass != null)
            {
                Style st = rp.Styles.Lookup(sCssClass);

                if (st != null) return writeStyles(st, "", dir);
            }

            return "";
        }
    }
}
