/*
 * Renders the markup and client state of a tree control, as an abstract base whose subclasses
 * supply RenderNodes and the JavaScript methods. The helpers write through w, iw and wl using
 * settings held in rp. writeCssClass picks a node's class by a fixed fallback order, and
 * WriteNodeImage and WriteTreeNodeCheckBox build image and checkbox markup. UpdateState and
 * WriteClientState share one StringBuilder and a first-entry flag: they append comma-separated
 * [id,code] entries, and WriteClientState closes the list with "];".
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
    using System.Web.UI;

    /// <summary>
    /// abstract base class providing additional util methods for tree renderers to use
    /// </summary>
    public abstract class TreeRendererBase : NavRendererBase
	{
        /// <summary>
        /// Stays true until the first entry is appended to viewstateString, so only later entries
        /// get a leading comma; UpdateState and WriteClientState both read and clear it.
        /// </summary>
        private bool firstTime = true;
        
        //SURL part used for getting selected node information
        internal System.Text.StringBuilder viewstateString = null;

        public TreeRendererBase(RenderProps props) : base(props)
		{
            // The buffer lives as long as the renderer, so every UpdateState call and the closing
            // WriteClientState call append to the same string.
            this.viewstateString = new System.Text.StringBuilder();

            rp.SetTreeClasses();
        }
        
        public abstract override void RenderNodes();

        /// <summary>
        /// Does nothing by default; derived renderers override it to write a single node.
        /// </summary>
        public virtual void RenderNode(Node node)
        {

        }

        public override abstract string RenderGeneralJavaScript();

        public override abstract string RenderSpecificJavaScript();
        
        /// <summary>
        /// Writes a class attribute for the leaf, or none when no class applies. A disabled leaf
        /// gets DisabledClass. Otherwise the first match wins: the leaf's own CssClass unless
        /// "None", its Style's CssClass, the level's LevelClass unless "None", RootNodeClass at
        /// level 0, ParentNodeClass for a leaf with children, LeafNodeClass for a childless leaf,
        /// and finally NodeClass. The root, parent and leaf classes apply only when their matching
        /// style passes IsFilledStyle.
        /// </summary>
        internal void writeCssClass(Leaf leaf)
        {
            string css = null;

            Node node = leaf as Node;

            // check if selectable and selected
            if ( node != null && rp.SelectedNode == node && rp.Selectable )
            {
                if (! leaf.Enabled)
                    css = rp.TreeProps.DisabledClass;
                else
                {
                    if ( node.HiliteClass != null && node.HiliteClass.Length > 0 )
                    {
                    }
                    else
                    {
						int level = node.Level;

                        if ( ( rp.Levels[level].LevelHiliteClass != null) && (rp.Levels[level].LevelHiliteClass.Length > 0 )
							&& rp.Levels[level].LevelClass != "None")
                        {
                        }
                        else if ( rp.TreeProps.SelectedNodeClass != null && rp.TreeProps.SelectedNodeClass.Length > 0)
                        {
                        }
                    }

                    if ( rp.TreeProps.NodeClass != null && rp.TreeProps.NodeClass.Length > 0)
                    {
                        css = rp.TreeProps.NodeClass;
                    }
                }
            }

			if (! leaf.Enabled)
				css = rp.TreeProps.DisabledClass;

            // check if direct style
            else if ( leaf.CssClass != null && leaf.CssClass.Length > 0 && leaf.CssClass != "None" )
                css = leaf.CssClass;
                
                // if leaf has style, use that
            else if ( leaf.HasStyle && leaf.Style.CssClass != null && leaf.Style.CssClass.Length > 0 )
                css = leaf.Style.CssClass;

                // if level has style - use that
            else
            {
                // The leaf's level indexes rp.Levels, so that collection must hold an entry for
                // every level rendered.
                int level = leaf.Level;

                if( rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length > 0 
					&& rp.Levels[level].LevelClass != "None")
                {   
                    css = rp.Levels[level].LevelClass;
                }
                else if ( leaf.Level == 0 && rp.TreeProps.RootNodeClass != null && this.IsFilledStyle( rp.TreeProps.RootNodeStyle ) )
                    css = rp.TreeProps.RootNodeClass;
                
                else if ( leaf.HasLeafs && leaf.Leafs.Count > 0 && rp.TreeProps.ParentNodeClass != null && this.IsFilledStyle(  rp.TreeProps.ParentNodeStyle ) )
                    css = rp.TreeProps.ParentNodeClass;
    
                else if ( ( !leaf.HasLeafs || leaf.Leafs.Count == 0 ) && rp.TreeProps.LeafNodeClass != null && this.IsFilledStyle( rp.TreeProps.LeafNodeStyle ) )
                    css = rp.TreeProps.LeafNodeClass;

                else if ( rp.TreeProps.NodeClass != null && rp.TreeProps.NodeClass.Length > 0 )
                {
                    css = rp.TreeProps.NodeClass;
                }
            }

            // When css is null, no attribute is written at all.
            if ( css != null )
                w( " class=\"" + css + "\"");
        }

        /// <summary>
        /// Writes an opening checkbox input only for nodes where HasCheckBox is true; its
        /// attributes are written in sequence before the closing "&gt;".
        /// </summary>
        protected virtual void WriteTreeNodeCheckBox(Node node)
        {
            if ( HasCheckBox(node) )
            {
                w("<input type=checkbox igchk='1' class='igt_align'");
                w(_altText);
                if ( ! node.Enabled )
                    w(" disabled" );
                if ( node.Checked )
                    w(" checked");
                if ( rp.ProjectProps.BrowserTarget == BrowserTarget.DownLevel )
                {
                    // Down-level browsers get no client script, so a click posts back with Name
                    // plus the node ID and the state being switched to. A checked node sends
                    // ":Unchecked" and an unchecked node sends ":Checked".
                    w(" onclick=\"javascript:__doPostBack('" + rp.UniqueID + "','" + rp.Name + this.IDFromNode(node) );
                    if ( node.Checked )  // toggle second portion
                        w(":Unchecked');\"" );
                    else
                        w(":Checked');\"" );
                }
                w(">");
            }
        }


        /// <summary>
        /// Returns the image markup as a string rather than writing it. The selected node tries its
        /// own SelectedImageUrl, then DefaultSelectedImage, then the image from getLeafImage for
        /// the level.
        /// </summary>
        protected string WriteNodeImage(Node node, int level)
        {
            string img = null;
            string nodeString = "";
            if ( rp.SelectedNode == node )
            {
                string selectedImage = null;
                //use node's SelectedImage, followed by property node's DefaultSelectedImage
                if ( node.SelectedImageUrl != null && node.SelectedImageUrl.Length > 0 )
                    selectedImage = node.SelectedImageUrl;
                else if ( rp.TreeProps.DefaultSelectedImage != null && rp.TreeProps.DefaultSelectedImage.Length > 0 )
                    selectedImage = rp.TreeProps.DefaultSelectedImage;
                
                // A null here means neither selected image was set, so the node falls back to its
                // normal image.
                if ( selectedImage == null )
                {
                    // use image of level or TreeProperties.LeafImage etc.
                    selectedImage = this.getLeafImage( node, level );
                }
                if ( selectedImage != null && selectedImage.Length > 0 && selectedImage != "None" )
                {
                    nodeString += "<img " + this._altText + "igimg='1' align='absmiddle' src='";
                    nodeString += resolveImage(selectedImage) + "'>" ;


                    // A 4px non-breaking spacer follows the image.
                    nodeString += "<span style=\"width:4px;\">&nbsp;</span>";
                }

            }

            else
            {
                img = getLeafImage( node, level );
                // A null, empty or "None" image means no image, so the empty string is returned.
                if ( img == null || img.Length == 0 || img == "None")
                    return nodeString;

                nodeString += "<img " + this._altText + "igimg='1' align='absmiddle' src='";
                nodeString += resolveImage(img) + "'>" ;
                nodeString += "<span style=\"width:4px;\">&nbsp;</span>";
            }
            return nodeString;
        }


        /// <summary>
        /// Writes the igUrl and igFrame attributes only when TargetUrl or TargetFrame is non-empty.
        /// </summary>
        protected virtual string WriteTreeNodeLink(Node node )
        {
            string anchor = "";
            if (node.TargetUrl != null && node.TargetUrl.Length > 0 )
            {
                string target = node.TargetUrl;
                {
                    if ( rp.webTree != null && rp.webTree.Page != null )
                    {
                        // ResolveUrl turns an app-relative path such as "~/page.aspx" into a URL
                        // the browser can use. Without a page, the URL is written as given.
                        target = rp.webTree.Page.ResolveUrl(target);
                    }
                }
                w(" igUrl=\"" + target + "\"");
            }

            if ( node.TargetFrame != null && node.TargetFrame.Length > 0 )
            {
                w(" igFrame='" + node.TargetFrame + "'");
            }
            return anchor;
        }

        /// <summary>
        /// The hidden input is named with UniqueID and starts with an empty value. It is written
        /// only when the tree is editable, selectable or expandable.
        /// </summary>
        internal void WriteHiddenDataField()
        {
                if ( rp.Editable || rp.Selectable || rp.Expandable )
                {
                    iw("<input type=\"hidden\" id=\"" + rp.UniqueID + "\" name=\"" + rp.UniqueID + "\" value=\"");
                    wl("\">");
                }
        }
        
        internal string WriteClientState()
        {
            // The selected node is added here only when view state is off. It goes in double
            // quotes with code 0.
            if(!rp.enableViewState && rp.SelectedNode != null)
            {
                if(!this.firstTime)
                    viewstateString.Append(",");

                this.firstTime = false;

                viewstateString.Append("[\"");
                viewstateString.Append(rp.SelectedNode.GetIdString());
                viewstateString.Append("\",0],");
            }

            // The closing "];" is appended even when no entries exist, in which case the result is
            // just "];".
            viewstateString.Append("];");

            return viewstateString.ToString();
        }


        /// <summary>
        /// Updates the cstate for a specified node
        /// </summary>
        /// <param name="node"></param>
        internal void UpdateState(Node node)
        {
            // An expanded node with children is recorded as its ID with code 1. For example, two
            // expanded nodes a then b give "['a',1],['b',1]". Collapsed or childless nodes add
            // nothing.
            if(node.HasLeafs && node.Expanded)
            {
                if(!this.firstTime)
                    viewstateString.Append(",");

                this.firstTime = false;

                viewstateString.Append("['");
                viewstateString.Append(IDFromNode(node));
                viewstateString.Append(node.Expanded ? "',1]" : "',2]");
            }

            if ( HasCheckBox( node ) && node.Checked)
            {


				// A checked box is recorded with code 3, and only when its level has no
				// CheckboxColumnName. Unchecked boxes are never recorded here.
				if (rp.webTree.Levels[node.Level].CheckboxColumnName == null)
				{
					if(!this.firstTime)
						viewstateString.Append(",");

					this.firstTime = false;

					viewstateString.Append("['");
					viewstateString.Append(IDFromNode(node));
					viewstateString.Append(node.Checked ? "',3]" : "',4]");
				}

            }
        }
    }
}
