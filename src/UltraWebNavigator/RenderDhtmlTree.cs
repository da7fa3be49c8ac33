/*
 * Builds the HTML and JavaScript for a DHTML tree control from the render settings held in rp.
 * RenderSpecificJavaScript wraps three positional JavaScript arrays named after the tree: tree
 * settings, levels and client event handlers. RenderNodes writes the tree's outer div, recurses
 * through RenderNode for each visible node, then adds the inline edit box, the hidden data field
 * and the startup script that calls igtree_initTree. Node rows use one of two layouts: the classic
 * target indents with margins, and the other draws connector line images through the helpers at
 * the end. RenderNodes and RenderNode share the levelCounters array, which tracks sibling
 * positions per depth during the walk.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Security.Permissions;
using System.Web;
using System.Web.SessionState;
using System.Xml.Xsl;

namespace Infragistics.WebUI.UltraWebNavigator
{
	#region RenderDhtmlTree

    /// <summary>
    /// Summary description for RenderDhtmlTree
    /// </summary>
    public class RenderDhtmlTree : TreeRendererBase
    {
        #region Constructor
        /// <summary>
        /// Passes the render settings to the base class, which exposes them as rp for every method
        /// here.
        /// </summary>
        public RenderDhtmlTree(RenderProps props) : base(props) 
        {
            // Compact rendering blanks newLine and inchar, so every later write that appends them
            // emits nothing and the markup comes out as one dense run.
            if (rp.CompactRendering)
            {
                this.newLine = "";
                this.inchar = "";
            }
        }
        #endregion

        #region RenderGeneralJavaScript

        /// <summary>
        /// renders JavaScript which will not be evaluated
        /// more than once during the page load
        /// </summary>
        /// <returns></returns>
        public override string RenderGeneralJavaScript()
        {
            // The output always begins with a space and newLine, so callers get a non-empty string
            // even when neither block below is added.
            StringBuilder sb = new StringBuilder();
            sb.Append(" ");
            sb.Append(this.newLine);

            // The trial alert is only added in demo mode during control rendering, and only when
            // the current second is a multiple of 5. That is 12 of the 60 possible seconds, so
            // roughly one page load in five shows it.
            if ( rp.Demo && bControlRender )
            {
                if ( DateTime.Now.Second % 5 == 0 )
                {
                    sb.Append( "\r\n<script type=\"text/javascript\">" + this.newLine );
                    sb.Append( "\talert(\"UltraWebNavigator Trial Version.  Copyright 2002-2006, Infragistics, Inc.  All rights reserved.\");" );
                    sb.Append( "</script>" );
                }
            }

			// Added a style to clear web border style
			if ( !rp.ProjectProps.IsMenu() )
			{
				// Only tree targets get the igt_align class. Menu targets skip the style block
				// entirely.
				sb.Append( "\r\n<style type=\"text/css\">\r\n<!--\r\n" );
				sb.Append( ".igt_align {vertical-align:middle;}\r\n" );
				sb.Append( "-->\r\n</style>" );
			}
			
			return sb.ToString();
        }
        #endregion RenderGeneralJavaScript

        #region RenderSpecificJavaScript

        /// <summary>
        /// renders JavaScript which would be evaluated everytime we
        /// do a callback. This includes tree and level properties for
        /// client side, and client side events
        /// </summary>
        /// <returns></returns>
        public override string RenderSpecificJavaScript()
        {
            // The opening "<!--" is always written. Only the non-callback branch below closes it
            // with "-->", so both closings must stay in step with this opening.
            string script = "";
            script += "<script type=\"text/javascript\" > \r\n<!--\r\n";
            // The three arrays are joined in a fixed order inside one script element: tree
            // settings, then levels, then events.
            script += RenderTreeProps();
            script += RenderLevels();
            script += RenderClientSideEvents();
            
            // Inside a callback the script is closed without the HTML comment terminator. Outside
            // a callback "-->" is added before the closing tag.
            if (rp.webTree.insideOfCallBack)
                script = String.Format("{0}</script>", script);
            else
                script += " -->\r\n </script>";

            return script;
        }
        #endregion RenderSpecificJavaScript

        #region RenderTreeProps
        /// <summary>
        /// returns JavaScript list containing tree properties
        /// </summary>
        /// <returns></returns>
        protected string RenderTreeProps()
        {
            // Resolved once here and reused for index 8 of the array.
            String imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webTree);

			#region Creating the igtree_aTree JavaScript array
			// The array is positional: each value is identified only by its slot, so inserting or
			// dropping an append shifts every later index the client reads.
			StringBuilder buf = new StringBuilder(256);
            buf.Append("igtree_" + rp.Name + "_Tree=[" + this.newLine);												// Index 0  - igtree_aTree
            buf.Append("\"" + rp.UniqueID + "\",");																	// Index 1  - tree's unique ID
            // A null or empty class is written as an empty quoted string, so the slot is always
            // present.
            buf.Append("\"" + ((rp.TreeProps.SelectedNodeClass != null && rp.TreeProps.SelectedNodeClass.Length > 0) ? rp.TreeProps.SelectedNodeClass : "") + "\",");			// Index 2  - client side selected node style
            buf.Append("\"" + ((rp.TreeProps.HoverNodeClass != null && rp.TreeProps.HoverNodeClass.Length > 0) ? rp.TreeProps.HoverNodeClass : "") + "\",");				// Index 3  - client side hover node style
            // When no custom expand image is set, the control's built-in expand image is resolved
            // instead, so index 4 is never empty. Index 5 follows the same fallback for the
            // collapse image.
            buf.Append("\"" + ((rp.ExpandImage != null && rp.ExpandImage.Length > 0) ? this.resolveImage(rp.ExpandImage) : this.resolveImage(UltraWebTree.TreeExpandImage)) + "\",");// Index 4  - expand image
            buf.Append("\"" + ((rp.CollapseImage != null && rp.CollapseImage.Length > 0) ? this.resolveImage(rp.CollapseImage) : this.resolveImage(UltraWebTree.TreeCollapseImage)) + "\",");// Index 5  - collapse image
            buf.Append(rp.Selectable ? "true," : "false,");														// Index 6  - is tree selectable
            buf.Append(rp.Editable ? "true," : "false,");															// Index 7  - is tree editable
            buf.Append("\"" + ((imageDir != null && imageDir.Length > 0) ? imageDir : "") + "\",");					// Index 8  - tree image directory
            buf.Append(rp.ProjectProps.ComponentTarget == ComponentTarget.ClassicTree ? "true," : "false,");		// Index 9  - client side default image
            buf.Append(rp.SingleBranchExpand ? "true," : "false,");													// Index 10  - single branch expansion
			// Maps LoadOnDemand to a number: None gives 0, Manual 1, Automatic 2, and any other
			// value 3.
			buf.Append( (rp.LoadOnDemand == LoadOnDemand.None ? "0" : 
				rp.LoadOnDemand == LoadOnDemand.Manual ? "1" : 
				rp.LoadOnDemand == LoadOnDemand.Automatic ? "2" : "3" ) + "," );										// Index 11  - load on demand or not
            buf.Append( rp.RenderAnchors ? "true," : "false," );														// Index 12  - does the node selection generate JS
            buf.Append("\"" + resolveImage(rp.TreeProps.DefaultSelectedImage) + "\",");							// Index 13  - client side image when selected
            buf.Append("\"" + resolveImage(rp.DefaultImage) + "\",");								    // Index 14  - client side image when unselected
            buf.Append("\"" + ((rp.TreeProps.DisabledClass != null && rp.TreeProps.DisabledClass.Length > 0) ? rp.TreeProps.DisabledClass : "") + "\",");				// Index 15  - client side disabled style

            // Make sure selected node has been set before getting its value
            string sitem = "";

            // The selected node's id is built only for selectable trees. Otherwise index 16 stays
            // an empty string.
            if ( rp.Selectable &&  rp.SelectedNode != null  )
            {
                Node oNode    = rp.SelectedNode;
                // Walks from the selected node up to its root, prepending "_" and a 1-based
                // position at each step. Example: a selected node at Index 0 whose parent root is
                // at Index 2 gives "_1", then "_3_1". With rp.Name "T1" the final id is "T1_3_1".
                while (oNode != null)
                {
                    sitem = sitem.Insert(0, (oNode.Index + 1).ToString());
                    sitem = sitem.Insert(0, "_");
                    oNode = oNode.Parent;
                }
                sitem = rp.Name + sitem ;
            }

            buf.Append("\"" + ((sitem != null && sitem.Length > 0) ? sitem : "") + "\",");								// Index 16  - currently selected node (if any)
            string scrollNode = "";
            if (rp.scrollNode != null)
            {
                // The scroll target id is the tree name plus the node's own id string. It is empty
                // when no scroll node is set.
                scrollNode = rp.Name + rp.scrollNode.GetIdString();
            }
            buf.Append("\"" + ((scrollNode != null && scrollNode.Length > 0) ? scrollNode : "") + "\",");								// Index 17  - node to scroll to
            buf.Append(rp.ScrollTop.ToString() + ",");																// Index 18  - position to scroll to
            if(rp.webTree != null && rp.webTree != null)
				buf.Append( rp.webTree.Enabled ? "true," : "false,");											// Index 19  - enabled
			else
				buf.Append("false,");
			string targetUrl = rp.TargetUrl;
			// A non-empty target URL is resolved against the page, for example an app-relative
			// path, but only when the tree and its page are both available. Otherwise it is
			// written as given.
			if(targetUrl != null && targetUrl.Length > 0 && rp.webTree != null && rp.webTree.Page != null)
				targetUrl = rp.webTree.Page.ResolveUrl(targetUrl);
			
            buf.Append("\"" + targetUrl + "\",");										// Index 20  - server side target URL
            buf.Append("\"" + rp.TargetFrame + "\",");																// Index 21  - server side target frame
            buf.Append( rp.TreeProps.AllowDrag ? "true," : "false," );												// Index 22  - allow drag
            buf.Append( rp.TreeProps.AllowDrop ? "true," : "false," );												// Index 23  - allow drop
            buf.Append(rp.Indentation.ToString() + ",");															// Index 24  - Indentation
            buf.Append( rp.CheckBoxes ? "true," : "false,");														// Index 25  - CheckBoxes
            buf.Append("\"" + rp.TreeProps.RootNodeClass + "\",\"" + rp.TreeProps.ParentNodeClass + "\",\"" +
                rp.TreeProps.LeafNodeClass + "\",");																// Index 26-28
            buf.Append("\"" + rp.RootNodeImageUrl + "\",\"" + rp.ParentNodeImageUrl + "\",\"" +
                rp.LeafNodeImageUrl + "\",");																		// Index 29-31
            buf.Append( rp.Expandable ? "true," : "false," );														// Index 32
			buf.Append("20061.2,");																					// Index 33 - Version #. 20000.2 is Version 2.0.0.2
			buf.Append("[");																						// Index 34 - Array of client images
			// Connector image URLs are filled in only for the classic tree target. Other targets
			// get an empty array in this slot.
			if( rp.ProjectProps.ComponentTarget == ComponentTarget.ClassicTree )
			{
				buf.Append("\"" + resolveImage("[ig_treeOminus.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeFminus.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeLminus.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeMminus.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeOplus.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeFplus.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeLplus.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeMplus.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeS.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeF.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeL.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeT.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeI.gif]") + "\",");
				buf.Append("\"" + resolveImage("[ig_treeWhite.gif]") + "\"");
			}
			buf.Append("],");
			// Margins and then paddings are written as two nested four-item arrays, always in top,
			// left, bottom, right order, each value quoted as a string.
			buf.Append("[");
			buf.Append("\"" + rp.NodeMargins.Top + "\",");
			buf.Append("\"" + rp.NodeMargins.Left + "\",");
			buf.Append("\"" + rp.NodeMargins.Bottom + "\",");
			buf.Append("\"" + rp.NodeMargins.Right + "\"],");
			buf.Append("[");
			buf.Append("\"" + rp.NodePaddings.Top + "\",");
			buf.Append("\"" + rp.NodePaddings.Left + "\",");
			buf.Append("\"" + rp.NodePaddings.Bottom + "\",");
			buf.Append("\"" + rp.NodePaddings.Right + "\"],");
			buf.Append("\"" + rp.TreeProps.NodeClass + "\",");														// Index 38 - Node Class (Empty String if not set.)
			buf.Append("\"" + rp.LoadOnDemandPrompt + "\",");														// Index 39 - What to display for a load
																													//            on Demand Node
			buf.Append( rp.ExpandImagesVisible ? "true," : "false," );												// Index 40 - Display Expand Images
			buf.Append( rp.ExpandOnClick ? "true," : "false," );													// Index 41 - Expand on Click 
			// Maps ExpandAnimation to a number: None gives 0, Accelerate 1, Decelerate 2, and any
			// other value 3.
			buf.Append( (rp.ExpandAnimation == ExpandAnimation.None ? "0" : 
				rp.ExpandAnimation == ExpandAnimation.Accelerate ? "1" : 
				rp.ExpandAnimation == ExpandAnimation.Decelerate ? "2" : "3" ) + "," );									// Index 42 - ExpandAnimation
			buf.Append( rp.FullNodeSelect ? "true," : "false," );													// Index 43 - Full Node Select
			buf.Append( rp.MergeStyles ? "true," : "false," );														// Index 44 - Merge Styles
			// The last element has no trailing comma, and the array closes right after it.
			buf.Append("false");																					// Index 45 - FirstTimeThrough
			buf.Append("];\r\n");
			#endregion
            return buf.ToString();
        }
        #endregion RenderTreeProps

        #region RenderLevels
        /// <summary>
        /// renders levels properties into a JavaScript array
        /// </summary>
        /// <returns></returns>
        protected string RenderLevels()
        {
            #region Creating the igtree_aLevels JavaScript array

            // Builds one nested array per level that is set, in the order rp.Levels yields them.
            StringBuilder buf = new StringBuilder();
            buf.Append("igtree_" + rp.Name + "_Levels = [" + this.newLine);													// igtree_aLevels
			// needsComma puts a separator only between emitted entries, so there is no leading
			// comma. Skipped levels leave no gap.
			bool needsComma = false;
            foreach (Level level in rp.Levels)
            {
                // Levels reporting IsNull are left out. An entry's array position may then differ
                // from its level number, which is why each entry starts with level.Index.
                if (!level.IsNull())
                {
					if(needsComma)
						buf.Append( "," + this.newLine );
                    buf.Append("[");
                    buf.Append(level.Index.ToString() + ",");															// Level index
                    // Maps the checkbox state: NotSet gives 0, False 1, and anything else 2.
                    buf.Append((level.LevelCheckBoxes == CheckBoxes.NotSet ? "0," : (level.LevelCheckBoxes == CheckBoxes.False ? "1," : "2,")));// CheckBoxes Status
                    // An unset class writes only a comma, leaving an empty JavaScript element.
                    // Example: a level at index 0 with nothing set renders as "[0,0,,,,,,]".
                    buf.Append((level.LevelClass != null && level.LevelClass.Length > 0 ? "\"" + level.LevelClass + "\"," : ","));						// Client Side style
                    buf.Append((level.LevelHiliteClass != null && level.LevelHiliteClass.Length > 0 ? "\"" + level.LevelHiliteClass + "\"," : ",")); 				// Client Side hilite style
                    buf.Append((level.LevelHoverClass != null && level.LevelHoverClass.Length > 0 ? "\"" + level.LevelHoverClass + "\"," : ","));				// Client Side hover style
                    buf.Append((level.LevelImage != null && level.LevelImage.Length > 0 ? "\"" + level.LevelImage + "\"," : ","));							// Client Side default image for node in this level
                    buf.Append((level.LevelIslandClass != null && level.LevelIslandClass.Length > 0 ? "\"" + level.LevelIslandClass + "\"," : ","));				// Client Side Island Div Style
					buf.Append("]");
					needsComma = true;
				}
            }
            buf.Append(this.newLine + "];" + this.newLine);

            #endregion
            return buf.ToString();
        }
        #endregion RenderLevels

        #region RenderClientSideEvents
        /// <summary>
        /// renders events into a JavaScript array
        /// </summary>
        /// <returns></returns>
        protected string RenderClientSideEvents()
        {
            #region Creating the igtree_aEvents JavaScript array

            // Each entry is a pair of the client handler name and a 0/1 flag. The entries carry no
            // event names, so the order of these appends alone decides which slot holds which
            // event.
            StringBuilder buf = new StringBuilder();
            buf.Append("igtree_" + rp.Name + "_Events = [" + this.newLine);
            // Only some events take their flag from a Fire... setting. The rest always write 0.
            buf.Append("[\"" + rp.TreeClientSideEvents.AfterBeginNodeEdit + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.AfterEndNodeEdit + "\"," + (rp.FireNodeChangedEvent ? "1" : "0") + "],");
            buf.Append("[\"" + rp.TreeClientSideEvents.AfterNodeSelectionChange + "\"," + (rp.FireNodeSelectionChangedEvent ? "1" : "0") + "],");
            buf.Append("[\"" + rp.TreeClientSideEvents.AfterNodeUpdate + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.BeforeBeginNodeEdit + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.BeforeEndNodeEdit + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.BeforeNodeSelectionChange + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.BeforeNodeUpdate + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.NodeChecked + "\"," + (rp.FireNodeCheckedEvent ? "1" : "0") + "],");
            buf.Append("[\"" + rp.TreeClientSideEvents.EditKeyDown + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.EditKeyUp + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.InitializeTree + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.KeyDown + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.KeyUp + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.NodeClick + "\"," + (rp.FireNodeClickedEvent ? "1" : "0") + "],");
            buf.Append("[\"" + rp.TreeClientSideEvents.NodeCollapse + "\"," + (rp.FireNodeCollapsedEvent ? "1" : "0") + "],");
            buf.Append("[\"" + rp.TreeClientSideEvents.NodeExpand + "\"," + (rp.FireNodeExpandedEvent ? "1" : "0") + "],");
            // The demand-load flag is also set whenever load on demand is Automatic, even if
            // FireDemandLoadEvent is false.
            buf.Append("[\"" + rp.TreeClientSideEvents.DemandLoad + "\"," + 
				((rp.FireDemandLoadEvent || rp.LoadOnDemand == LoadOnDemand.Automatic) ? "1" : "0") + "],");
            buf.Append("[\"" + rp.TreeClientSideEvents.Drag + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.DragEnd + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.DragEnter + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.DragLeave + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.DragOver + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.DragStart + "\",0],");
            buf.Append("[\"" + rp.TreeClientSideEvents.Drop + "\"," + (rp.FireNodeDroppedEvent ? "1" : "0") + "],");
            // The last entry keeps its trailing comma before the closing bracket.
            buf.Append("];\r\n");

            #endregion
            return buf.ToString();
        }
        #endregion RenderClientSideEvents

        #region RenderNodes

        /// <summary>
        /// renders the nodes as html together with the client side initialization script
        /// </summary>
        public override void RenderNodes()
        {
            // The client-state array is opened before the visibility check, so it is started even
            // for a hidden tree.
            viewstateString.Append("var igtree_" + rp.Name +  "_cs=[");
			
            #region Render Client State
			
            // Clears the per-depth sibling counters that RenderNode increments. This covers 100
            // depths.
            for (int i = 0; i < 100; i++)
				levelCounters[i] = 0;

            // The walk starts at the first root node and follows NextNode through the siblings.
            Node node = rp.Nodes[0];


            #endregion

            #region Render HTML

            ///////////////////////////////////
            // Render HTML
            ///////////////////////////////////
            if (!rp.Visible)
                return;
			
            // Writes the outer div. Its id 'T_' plus the tree name is the element the scroll
            // script below looks up.
            w( this.newLine );
            // Apostrophes in the tooltip are turned into entities so they cannot end the
            // single-quoted title attribute.
            iw("<div title='" + rp.owner.ToolTip.Replace("'","&#39") + "' ");
            w( "id='T_" + rp.Name + "' tabIndex=" + rp.webTree.TabIndex.ToString() );
            w( " clr2='true'");
            
            if(rp.CssClass != null && rp.CssClass.Length > 0)
				w(" class=\"" + rp.CssClass + "\"" );

            // Every handler passes the tree name, so one set of client functions can serve several
            // trees on the page.
            w(" onmouseover=\"" + "javascript:igtree_mouseover(event,'"    + rp.Name + "');\"");            
            w(" onmouseout=\""  + "javascript:igtree_mouseout(event,'"     + rp.Name + "');\"");
            w(" onkeydown=\""   + "javascript:igtree_keydown(event,'"      + rp.Name + "');\"");
            w(" onkeyup=\""     + "javascript:igtree_keyup(event,'"        + rp.Name + "');\"");
            w(" onclick=\""     + "javascript:igtree_nodeclick(event,'"    + rp.Name + "');\"");
            w(" ondblclick=\""  + "javascript:igtree_dblclick(event,'"     + rp.Name + "');\"");
            w(" oncontextmenu=\"" + "javascript:igtree_contextmenu(event,'" + rp.Name + "');\"");
            w(" onselectstart=\"" + "javascript:igtree_selectStart();\"");
            w(" onscroll=\"" + "javascript:igtree_onscroll('" + rp.Name + "');\"");

            // Drag source handlers are attached only when dragging is allowed, and drop target
            // handlers only when dropping is allowed.
            if (rp.TreeProps.AllowDrag)
            {
                w(" ondragstart=\"" + "javascript:igtree_dragstart(event,'" + rp.Name + "');\"");
                w(" ondrag=\""      + "javascript:igtree_drag(event,'"      + rp.Name + "');\"");
                w(" ondragend=\""   + "javascript:igtree_dragend(event,'"   + rp.Name + "');\"");
            }
            if (rp.TreeProps.AllowDrop)
            {
                w(" ondragenter=\"" + "javascript:igtree_dragenter(event,'" + rp.Name + "');\"");
                w(" ondragover=\""  + "javascript:igtree_dragover(event,'"  + rp.Name + "');\"");
                w(" ondragleave=\"" + "javascript:igtree_dragleave(event,'" + rp.Name + "');\"");
                w(" ondrop=\""      + "javascript:igtree_drop(event,'"      + rp.Name + "');\"");
            }
            // overflow:auto is always the first inline style, so the div scrolls its content.
            w(" style=\"overflow:auto; ");
			// When the control has a CSS style collection, each of its entries is copied inline.
			// The absolute left and top from rp are used only when there is no such collection.
			if(rp.webTree != null && rp.webTree.Attributes.CssStyle != null)
			{
				foreach(string key in rp.webTree.Attributes.CssStyle.Keys)
				{
					w(key + ":" + rp.webTree.Attributes.CssStyle[key] + ";");
				}
			}
			else if( rp.Position == "absolute")
			{
				w("position:absolute;");
				w("left:" + rp.Left + "; top:" +rp.Top + ";");
			}
		
            // do the treeprops.style
			String imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webTree);
            // Adds the tree style's own declarations, with image URLs resolved against the image
            // directory, before the style attribute is closed.
            w( writeStyles( rp.Style, "", imageDir ) );
            w("\"");

            w(">");	// Tree div tag

            // nobr tag to block client side wrapping for the entire tree
            wl("<nobr>");
            // The inner div 'M_' plus the tree name holds the root nodes.
            wl("<div align='left' id=M_" + rp.Name + ">");
            while (node != null)
            {
                // The root counter is raised before each root is rendered, so a node sees its own
                // 1-based position.
                levelCounters[0]++;
                this.RenderNode(node);
                node = node.NextNode;
            }
            iwl("</div>");
            iwl("</nobr>");

            // In design mode the outer div is closed here. The edit box, hidden field and init
            // script are then not emitted.
            if (rp.DesignMode)
            {
                w( "</div>" );
                return;
            }

            if (!rp.DesignMode)
            {
                // Internet Explorer ends editing on focusout. Other browsers end it on blur.
                string evtName = rp.Client.IsIE ? "onfocusout" : "onblur";
                
                // One hidden text box per tree, with id name plus '_tb', serves as the inline node
                // editor. It is positioned absolutely and shown by client code.
                iwl("<input " + this._altText + "type=text id='" + rp.Name + "_tb' " );

                // With an edit class set, the class supplies the look and only a width is added,
                // and only if NodeEditStyle has one. Without a class, a default indented border is
                // written inline.
                if (rp.TreeProps.NodeEditClass != null && rp.TreeProps.NodeEditClass.Length > 0)
                {
                    w( "class='" + rp.TreeProps.NodeEditClass + "' " );           
                      
                    if (!rp.TreeProps.NodeEditStyle.Width.IsEmpty)
						w("style='width:" + rp.TreeProps.NodeEditStyle.Width.ToString() + ";overflow:hidden;position:absolute;left:0px;top:0px;cursor:text;display:none;' " + evtName + "=\"igtree_endedit(true);\" value=\"\" onkeydown=\"igtree_editKeyDown(event,'" + rp.Name + "');\" onkeyup=\"igtree_editKeyUp(event,'" + rp.Name + "');\" ondblclick=\"igtree_editClickHandler();\" onclick=\"igtree_editClickHandler();\">");
                    else
						w("style='overflow:hidden;position:absolute;left:0px;top:0px;cursor:text;display:none;' " + evtName + "=\"igtree_endedit(true);\" value=\"\" onkeydown=\"igtree_editKeyDown(event,'" + rp.Name + "');\" onkeyup=\"igtree_editKeyUp(event,'" + rp.Name + "');\" ondblclick=\"igtree_editClickHandler();\" onclick=\"igtree_editClickHandler();\">");
                }
                else
                {
                    w("style='overflow:hidden;position:absolute;left:0px;top:0px;cursor:text;border:indent;border-width:1;display:none;' " + evtName + "=\"igtree_endedit(true);\" value=\"\" onkeydown=\"igtree_editKeyDown(event,'" + rp.Name + "');\" onkeyup=\"igtree_editKeyUp(event,'" + rp.Name + "');\" ondblclick=\"igtree_editClickHandler();\" onclick=\"igtree_editClickHandler();\">");
                }
            }

            // The hidden data field and the script come after the edit box, still inside the outer
            // div.
            WriteHiddenDataField();

            {
                string script = "<script type='text/javascript'>\r\n ";
                // The script carries the client state gathered during node rendering, so it must
                // be built after the node walk.
                script += WriteClientState();

                {
                    // Keeps the initialized client tree in a global named 'o' plus the tree name.
                    script += "\r\nvar o" + rp.Name + " = igtree_initTree('" + rp.Name + "');";

                    // scroll the initial tree
                    string scrollScript = "";
                    // A pixel scroll is applied only when there is a positive ScrollTop and no
                    // scroll node. Scrolling to a node is left to the tree array's scroll entry.
                    if (rp.ScrollTop > 0 && rp.scrollNode == null)
                    {
                        // Both lookups set the same scrollTop, one through the helper and one
                        // through document.all.
                        scrollScript += "\r\n\tigtree_getElementById('T_" + rp.Name + "').scrollTop=" + rp.ScrollTop.ToString() + ";";
                        scrollScript += "\r\n\tdocument.all['T_" + rp.Name + "'].scrollTop=" + rp.ScrollTop.ToString() + ";";
                    }

                    script += scrollScript;

                    // On a normal request the script is registered as a startup script keyed by
                    // tree name plus '_init', so each tree registers it once. Inside a callback it
                    // is written straight into the output instead.
                    script += this.rp.webTree.insideOfCallBack ? "</script>" : "\r\n\t</script>";
                    if (!this.rp.webTree.insideOfCallBack)
                        this.rp.webTree.Page.ClientScript.RegisterStartupScript(typeof(UltraWebTree), rp.Name + "_init", script);
                    else
                        iw(script);

                    // The outer div closes after the script, so in a callback the script is part
                    // of the returned markup.
                    w("</div>");

                    wl();
                }
            }
            #endregion
		}

		
        #endregion RenderNodes

        #region RenderNode
		/// <summary>
		/// renders the nodes 
		/// </summary>
		/// <param name="node"></param>
		public override void RenderNode( Node node )
		{
			// A hidden node returns before anything is written. Its children, its child container
			// and its state update are all skipped.
			if ( node.Hidden )
				return;
			
			iw( "<div " );
			// The node's element id is the tree name plus its node id. The child container below
			// reuses the same suffix with an 'M_' prefix.
			w("id='" + rp.Name + IDFromNode( node ) + "' ");
			
			// If the FullNodeSelect is true, the styles are rendered on the node's div.
			if (rp.FullNodeSelect)
			{
				#region Full Node Select
				// The writeCssClass is going to override any browser default styles so in 
				// design mode we shouldn't call that so that those settings stay for
				// those styles.
				string style = "";
				
				// With full node select, classes and styles go on the node's div. Otherwise they
				// go on the text span further down. Design mode writes the class styles inline
				// rather than as classes.
				if (rp.DesignMode)
				{
					style += this.writeDesignTimeCssClassStyles(node);
				}
				else
				{
					this.writeCssClass( node );
				}

				String imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webTree);
				if (node.HasStyle)
					style += this.writeStyles( node.Style, "", imageDir );

				if (style.Length > 0)
					w(" style=\"" + style + "\"");

				#endregion
			}
			// Only string or int tags are written. Other tag types are left off the element.
			if ( node.Tag != null )
			{
				if (node.Tag is string || node.Tag is int)
					w( "igTag='" + node.Tag.ToString().Replace("'","&#39") + "' " );
			}

			if ( rp.DataKeyOnClient && node.DataKey != null )
			{
				// A single key is written as text. An object array is joined with commas, each
				// key's apostrophes turned into entities.
				if (!(node.DataKey is Object[]))
				{
					w("igDataKey='" + node.DataKey.ToString().Replace("'", "&#39") + "' ");
				}
				else
				{
					Object[] keys = (Object[])node.DataKey;
					w("igDataKey='");

					for (int i = 0; i < keys.Length; i++)
					{
						if (i != 0)
							w(",");

						w(keys[i].ToString().Replace("'", "&#39"));
					}

					w("' ");
				}
			}

			if(node.DataPath != null && node.DataPath.Length > 0)
				w(" igPath=\"" + node.DataPath + "\" ");		

			// Classic target only: the node's own margin and padding are used when set and not
			// empty. Otherwise the tree defaults apply, and the style is written only if either
			// one is non-empty.
			if ( rp.WebTreeTarget == WebTreeTarget.ClassicTree )
			{
				{
					//Render the new margin style attribute if there's one defined for this particular node
					string marginStyle = null;
					if (node.HasMargin && !node.Margin.IsEmpty())
					{
						marginStyle = this.writeMargin(node.Margin);
					}
					else
					{
						marginStyle = this.writeMargin(rp.NodeMargins);
					}

					string paddingStyle = null;
					//Render the new padding style attribute if there's one defined for this particular node
					if (node.HasPadding && !node.Padding.IsEmpty())
					{
						paddingStyle = this.writePadding(node.Padding);					
					}
					else
					{
						paddingStyle = this.writePadding(rp.NodePaddings);
					}

					if(marginStyle.Length > 0 || paddingStyle.Length > 0)
						w("style=\"" + marginStyle + paddingStyle + "\"");

				}
			}

			// Writes the node's hilite and hover classes, whatever the layout.
			writeHiliteClass( node );
			writeHoverClass( node );

			if (!node.Enabled)
				w(" nodeDisabled=true");

			if ( null != rp.webTree && !rp.webTree.Enabled )
				w( " disabled='true'" );

			// In 508 mode a title is always written, falling back to the node text when there is
			// no tooltip. Otherwise a title appears only when a tooltip exists.
			if (rp.Section508Compliant)
			{
				string altText;

				if (node.ToolTip != null)
					altText = node.ToolTip;
				else
					altText = node.Text;

				altText = altText.Replace("'","&#39");
				w(" title='" + altText + "'" );
			}
			else if(node.ToolTip != null)
			{
				string toolTip = node.ToolTip;
				toolTip = toolTip.Replace("'","&#39");
				w(" title='" + toolTip + "'" );
			}
		
			//if it was selected, save the unselected image in an attribute for later use on the client.
            if ( rp.SelectedNode == node )
			{
				// For the selected node, the image it shows when not selected is stored on the
				// element, so the client can restore it after deselection.
				string unselImg = getLeafImage( node, this._level );
				
				if ( unselImg != null )
					w( " igUnselImage='" + resolveImage(unselImg) + "'" );
			}

			if ( node.SelectedImageUrl != null && node.SelectedImageUrl.Length > 0 )
				w( " igSelImage='" + resolveImage( node.SelectedImageUrl ) + "'" );
			
			w(this.WriteTreeNodeLink(node));
			w(">");

			// The classic layout indents with a zero-width element whose margin comes from the
			// current level. It then adds an expand or collapse image where the node can expand.
			if ( rp.WebTreeTarget == WebTreeTarget.ClassicTree )
			{
				string indentMargin = this.writeMargin( _level);
				// Case one: load on demand is on, and the node has no children yet but shows an
				// expander. It always gets the expand image, as it is not yet populated.
				if (rp.LoadOnDemand != LoadOnDemand.None && node.FirstNode == null && node.ShowExpand)
				{
					if (rp.Client != null && rp.Client.IsIE5_Plus)
						w("<img style=\"" + indentMargin + " width:0px \"/>");
					else
						w("<span style=\"" + indentMargin + " width:0px \">");

					//Safari Browser doesn't support images rendered with the WIDTH attib. set to zero
					if ( rp.Client != null && rp.Client.IsSafari )
						w( "" );

					if (rp.Client != null && rp.Client.IsIE5_Plus)
						w( "" );
					else
						w("</span>");

					if (rp.Expandable && rp.ExpandImagesVisible)
						w(this.writeExpandImage());
				}
				else if (node.FirstNode != null)
				{
					if (rp.Client != null && rp.Client.IsIE5_Plus)
						w("<img style=\"" + indentMargin + " width:0px \"/>");
					else
						w("<span style=\"" + indentMargin + " width:0px \">");

					//Safari Browser doesn't support images rendered with the WIDTH attib. set to zero
					if ( rp.Client != null && rp.Client.IsSafari )
						w( "" );

					if (rp.Client != null && rp.Client.IsIE5_Plus)
						w( "" );
					else
						w("</span>");

					if (rp.Expandable && rp.ExpandImagesVisible)
						w(node.Expanded ? writeCollapseImage() : writeExpandImage());
				}
				else
				{
					if (rp.Client != null && rp.Client.IsIE5_Plus)
					{
						// we need the same logic to make sure the height of Indent images is correct
						w("<img style=\"");
						
						if (rp.Expandable && rp.ExpandImagesVisible) 
							w("width:16px;height:0px;");
						else
							w("width:0px;");

						w(indentMargin + "\"/>");
					}
					else
					{
						w("<span style=\"");

						if (rp.Expandable && rp.ExpandImagesVisible)
							w("padding-left:16px;");
						else 
							w("width:0px;");

						w(indentMargin + "\">");

						//Safari Browser doesn't support images rendered with the WIDTH attib. set to zero
						if ( rp.Client != null && rp.Client.IsSafari )
							w( "&nbsp;" );

						w("</span>");
					}

				}
			}
			else
			{
				#region Account for Streaming covering line connecting images

				// Write out space for the children nodes, 
				// connect the children list to the parent
				w( "<span igl='1'>" );
				if (rp.LoadOnDemand != LoadOnDemand.None && node.FirstNode == null && node.ShowExpand)
				{
					WriteLineLevelImage(node, _level);
					w(this.WriteExpandImage(node));

				}
				else if (node.FirstNode != null && rp.Expandable && rp.ExpandImagesVisible)
				{
					WriteLineLevelImage(node, _level);

					w(node.Expanded ? this.WriteCollapseImage(node) : this.WriteExpandImage(node));
				}
				else
				{
					WriteLineLevelImage(node, _level); 

					WriteJoinerImage(node);
				}			

				w("</span>");
				#endregion
			}

            // We need to render the checkbox at the right level. For instance, 
            // if you have multiple levels, you need to see to it that the checkbox comes after the 
            // corresponding line image.
            this.WriteTreeNodeCheckBox(node);

			// The order here is checkbox, node image, then text, so the checkbox sits after the
			// connector images.
			w(this.WriteNodeImage(node, _level));

			w("<span igtxt='1'");
			// Without full node select, the class and style are written on the text span instead
			// of the div.
			if (!rp.FullNodeSelect)
			{
				#region Not Full Node Select
				// The writeCssClass is going to override any browser default styles so in 
				// design mode we shouldn't call that so that those settings stay for
				// those styles.
				string style = "";
				
				if (rp.DesignMode)
				{
					style += this.writeDesignTimeCssClassStyles(node);
				}
				else
				{
					this.writeCssClass( node );
				}

				String imageDir = Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(rp.ImageDirectory, rp.webTree);
				if (node.HasStyle)
					style += this.writeStyles( node.Style, "", imageDir );

				if (style.Length > 0)
					w(" style=\"" + style + "\"");
				#endregion
			}
			w(">");
			// write the node text
			w(this.WriteNodeText(node));

			w("</span>");
			
			w("</div>");

			wl();
			
			Node childNode = node.FirstNode;
			// An unpopulated load-on-demand node gets an empty, hidden child container marked
			// igPop='false', so the client has a place to insert loaded children.
			if ( rp.LoadOnDemand != LoadOnDemand.None && node.ShowExpand && childNode == null )
			{
				iw("<div ");
				w( " id='M_" + rp.Name + IDFromNode( node ) +"'" );
				w(" igPop='false'");
				w( this.writeLevelIslandClass( node ) );
				w( " style='display:none;'>" );
				iw("</div>" );
			}
			else if ( childNode != null )
			{
				// In design mode the children of collapsed nodes are not rendered at all. At run
				// time they are rendered and hidden with display:none.
				if (!rp.DesignMode || node.Expanded)
				{
					iw("<div ");
					w( " id='M_" + rp.Name + IDFromNode( node ) + "'" );
					// igPop='true' marks the container as already populated, but only when load on
					// demand is on.
					if (rp.LoadOnDemand != LoadOnDemand.None)
					{
						w(" igPop='true'");
					}
					w( writeLevelIslandClass( node ) );
					if ( !node.Expanded )
						w(" style=\"display:none;\"");
					w(">");
					wl();

					// indent() deepens the markup indentation for the children, and outdent()
					// undoes it after the loop.
					indent();
					while( childNode != null )
					{
						// The counter at the current _level counts the children as they render. It
						// is reset afterwards, so the next parent's children start from zero.
						levelCounters[_level]++;
						this.RenderNode( childNode );
						childNode = childNode.NextNode;
					}
					levelCounters[_level] = 0;
					outdent();
					iw("</div>" );
					wl();
				}
			}
			// State is updated per node when view state is off or load on demand is on. Otherwise
			// this step is skipped.
			if (!rp.enableViewState || rp.LoadOnDemand != LoadOnDemand.None)
			{
				UpdateState( node);			
			}
		}
		#endregion RenderNode

        #region Helper Methods for Streaming

            protected void WriteLineLevelImage(Node node, int level)
            {
				// Uses a preset display chain from TreeProps if there is one. Otherwise the chain
				// is built from the node's ancestors.
				char[] displayChain = rp.TreeProps.displayChain;
				// Build it from the node itself.
				if (displayChain == null)
				{
					Node parentNode = node.Parent;
					string chain = "";
					// The chain is built nearest ancestor first: '1' where that ancestor has a
					// next sibling, so its vertical line continues, and '0' where it is the last.
					while (parentNode != null)
					{
						chain += parentNode.NextNode == null ? "0" : "1";
						parentNode = parentNode.Parent;
					}

					displayChain = chain.ToCharArray();
				}
				else
					displayChain = rp.TreeProps.displayChain;


				int len = displayChain.Length;
				// The chain is drawn from its end back to its start, so the outermost ancestor
				// comes first. Example: parent has a next sibling and grandparent is last gives
				// "10". That draws a blank image, then a vertical line.
				for ( int i = len - 1; i >= 0; i-- )
				{
					w("<img align='absmiddle' ");
					// IE5 off the Mac gets negative vertical margins on each connector image. The
					// image helpers below do the same.
					if (rp.Client.IsIE5 && !rp.Client.IsMac) 
					{
						w("style='margin-Bottom:-5px;margin-Top:-5px;'");
					}

					w(_altText);
					w("src='");
					if ( displayChain[i] == '1' )
						w( resolveImage( "[ig_treeI.gif]" ) );
					else
						w( resolveImage( "[ig_treeWhite.gif]" ) );
					w("'>");
				}
            }

			protected string WriteCollapseImage(Node node)
			{
				string img = "";
				img += "<img " + this._altText + "style='vertical-align:middle;";
				
				if (rp.Client.IsIE5 && !rp.Client.IsMac) 
				{
					img += "margin-Bottom:-5px;margin-Top:-5px;' src='";
				}
				else
				{
					img += "' src='";				
				}
				//root node
				if( node.Parent == null )
				{
					if ( ( node.PrevNode == null  || node.PrevNode.Hidden ) && ( node.NextNode == null || node.NextNode.Hidden ) )
					{
						img += resolveImage( "[ig_treeOminus.gif]" );
					}
					else if ( node.PrevNode == null || node.PrevNode.Hidden )
					{
						img += resolveImage( "[ig_treeFminus.gif]" );
					}
					else if ( node.NextNode == null || node.NextNode.Hidden )
					{
						img += resolveImage( "[ig_treeLminus.gif]" );
					}
					else 
					{
						img += resolveImage( "[ig_treeMminus.gif]" );
					}
				}// not root node
				else
				{
					if ( node.PrevNode == null || node.PrevNode.Hidden )
					{
						if ( node.NextNode == null || node.NextNode.Hidden )
						{
							img += resolveImage( "[ig_treeLminus.gif]" );
							
						}
						else 
						{
							img += resolveImage( "[ig_treeMminus.gif]" );
						}
					}
					else if ( node.NextNode == null || node.NextNode.Hidden )
					{
						img += resolveImage( "[ig_treeLminus.gif]" );
						
					}
					else 
					{
						img += resolveImage( "[ig_treeMminus.gif]" );
					}
				}
				// imgType='exp' marks both the expand and collapse images, so the client can find
				// the toggle image.
				img += "' imgType='exp'" + this._altText + ">";
				return img;
			}

			/// <summary>
			/// Chooses plus images by the same sibling rules as WriteCollapseImage, with plus in
			/// place of minus.
			/// </summary>
			protected string WriteExpandImage(Node node)
			{
				string img = "";
				img += "<img " + this._altText + "style='vertical-align:middle;";
				if (rp.Client.IsIE5 && !rp.Client.IsMac) 
				{
					img += "margin-Bottom:-5px;margin-Top:-5px;' src='";
				}
				else
				{
					img += "' src='";				
				}

				//root node
				if( node.Parent == null )
				{
					if ( ( node.PrevNode == null || node.PrevNode.Hidden ) && ( node.NextNode == null || node.NextNode.Hidden ) )
					{
						img += resolveImage( "[ig_treeOplus.gif]" );
					}
					else if ( node.PrevNode == null || node.PrevNode.Hidden )
					{
						if ( node.NextNode == null || node.NextNode.Hidden )
						{
							img += resolveImage( "[ig_treeLplus.gif]" );
						}
						else 
						{
							img += resolveImage( "[ig_treeFplus.gif]" );
						}
					}
					else if ( node.NextNode == null || node.NextNode.Hidden )
					{
						img += resolveImage( "[ig_treeLplus.gif]" );
					}
					else 
					{
						img += resolveImage( "[ig_treeMplus.gif]" );
					}
				} // not root node
				else
				{
					if ( node.PrevNode == null || node.PrevNode.Hidden )
					{
						if ( node.NextNode == null || node.NextNode.Hidden )
						{
							img += resolveImage( "[ig_treeLplus.gif]" );
						}
						else 
						{
							img += resolveImage( "[ig_treeMplus.gif]" );
						}
					}
					else if ( node.NextNode == null || node.NextNode.Hidden )
					{
						img += resolveImage( "[ig_treeLplus.gif]" );
					}
					else 
					{
						img += resolveImage( "[ig_treeMplus.gif]" );
					}
				}
				img += "' imgType='exp'" + this._altText + ">";
				return img;
			}
		
			protected void WriteJoinerImage(Node node)
			{
				string img = "";
				img += "<img " + this._altText + "style='vertical-align:middle;";
				if (rp.Client.IsIE5 && !rp.Client.IsMac) 
				{
					img += "margin-Bottom:-5px;margin-Top:-5px;' src='";
				}
				else
				{
					img += "' src='";				
				}
				// The joiner checks PrevNode and NextNode directly, without the Hidden test. S is
				// for a lone root with no siblings or children, F for a first root, L for any last
				// sibling, and T otherwise.
				if(node.Parent == null && node.PrevNode == null && node.NextNode == null && node.Nodes.Count == 0) 
				{
					img += resolveImage( "[ig_treeS.gif]" );
				}
				else if (node.Parent == null && node.PrevNode == null) 
				{
					img += resolveImage( "[ig_treeF.gif]" );
				}
				else if (node.NextNode == null) 
				{
					img += resolveImage( "[ig_treeL.gif]" );
				}
				else if (node.PrevNode == null)
				{
					img += resolveImage( "[ig_treeT.gif]" );
				}
				else 
				{
					img += resolveImage( "[ig_treeT.gif]" );
				}
				img += "'" + this._altText + ">";
				// Unlike the expand and collapse helpers, this one writes its tag directly instead
				// of returning it.
				this.w(img);
			}
	#endregion Helper Methods for Streaming
    }

	#endregion
}
