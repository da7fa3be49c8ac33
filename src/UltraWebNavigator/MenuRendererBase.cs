/*
 * Base for menu renderers. It picks each item's CSS class, builds the link attributes for an item
 * and records checkbox states. The constructor creates the state buffer and calls
 * rp.SetMenuClasses before any item is written. As items are rendered, UpdateState adds their
 * checkbox states to that buffer, and WriteHiddenDataField writes the buffer out afterwards. All
 * output goes through w, iw and wl.
 */
namespace Infragistics.WebUI.UltraWebNavigator 
{
	using System;
	using System.Web;
	using System.Text;
	using Infragistics.WebUI.Shared;


	public abstract class MenuRendererBase : NavRendererBase 
	{
        internal StringBuilder viewstateString; // keeps track of the state of any check boxes on the menu

		public abstract override void RenderNodes(); 
        public abstract override String RenderGeneralJavaScript();
        public abstract override String RenderSpecificJavaScript();

		public MenuRendererBase(RenderProps props) : base(props)
		{
            viewstateString = new StringBuilder();
            rp.SetMenuClasses();
		}

        /// <summary>
        /// Writes at most one class attribute. A disabled item gets only the disabled class, or
        /// nothing. For other items the order is: the item's own class (unless it is empty or
        /// "None"), then its style's class, then the level class, then the top-level, parent/leaf
        /// and general item classes.
        /// </summary>
        internal void writeCssClass(Leaf leaf) 
        {
            string cssClass = null;
            if (!leaf.Enabled) 
            {
                cssClass = rp.MenuProps.DisabledClass;
                if (cssClass != null)
                    w(" class=\"" + cssClass + "\"" );
                return;
            }

            bool isTopLevelParent = false;
            bool isTopLevelLeaf = false;
            // Example: a level-0 item with children, when a top-level parent style exists, skips
            // the level class and gets TopLevelParentItemClass.
            if (leaf.Level == 0 && leaf.HasLeafs && rp.MenuProps.HasTopLevelParentItemStyle)
                isTopLevelParent = true;
            if (leaf.Level == 0 && !leaf.HasLeafs && rp.MenuProps.HasTopLevelLeafItemStyle)
                isTopLevelLeaf = true;

            if (leaf.CssClass != null && leaf.CssClass.Length > 0 && leaf.CssClass != "None")
                cssClass = leaf.CssClass;
            else if (leaf.HasStyle && leaf.Style.CssClass != null && leaf.Style.CssClass.Length > 0)
                cssClass = leaf.Style.CssClass;
            else
            {
                int level = leaf.Level;
                // rp.Levels must have an entry for this item's level.
                if (!isTopLevelParent && !isTopLevelLeaf && rp.Levels[level].LevelClass != null && rp.Levels[level].LevelClass.Length > 0 && rp.Levels[level].LevelClass != "None")
                {
                    cssClass = rp.Levels[level].LevelClass;
                }
                else if (isTopLevelParent)
                    cssClass = rp.MenuProps.TopLevelParentItemClass;
                else if (isTopLevelLeaf)
                    cssClass = rp.MenuProps.TopLevelLeafItemClass;
                else if (leaf.HasLeafs && rp.MenuProps.HasParentItemStyle)
                    cssClass = rp.MenuProps.ParentItemClass;
                else if (!leaf.HasLeafs && rp.MenuProps.HasLeafItemStyle)
                    cssClass = rp.MenuProps.LeafItemClass;
                else if (rp.MenuProps.ItemClass != null && rp.MenuProps.ItemClass.Length > 0)
                {    
                    cssClass = rp.MenuProps.ItemClass;
                }
            }

            if (cssClass != null)
                w(" class=\"" + cssClass + "\"" );
            
        }

        /// <summary>
        /// This function renders the actual anchor attributes
        /// </summary>
        protected virtual String WriteMenuNodeLink(Item node)
        {
            // Stays empty when RenderAnchors is true or there is no TargetUrl, so no link
            // attributes are written.
            String ret = "";
            // do not write urls directly in the html in the edit designer
            // or when we want to do client side render insertion
            if (!rp.RenderAnchors && node.TargetUrl != null && node.TargetUrl.Length > 0)
            {
                string targetURL = node.TargetUrl;
                // Only a URL containing '~' is resolved, and only when the menu and its page
                // exist. Otherwise it is written unchanged.
                if (targetURL.IndexOf("~") != -1 && rp.webMenu != null && rp.webMenu.Page != null) 
                {
                    targetURL = rp.webMenu.Page.ResolveUrl(targetURL);
                }

                ret += "igUrl=\"" + targetURL + "\"";
                if (node.TargetFrame != null && node.TargetFrame.Length > 0)
                {
                    ret += " igFrame='" + node.TargetFrame + "'";
                }

            }
            return (ret);
        }

        internal void WriteHiddenDataField()
        {
            // Call after all items have gone through UpdateState, so the value holds every
            // checkbox state.
            iw("<input type=\"hidden\" id=\"" + rp.UniqueID + "\" name=\"" + rp.UniqueID + "\" value=\"");
            w(viewstateString.ToString());
            wl("\">");
        }

        internal void UpdateState(Item item)
        {
            // Example: a checked item appends its id followed by ":Chck=1<%;". Items without a
            // checkbox add nothing.
            if (HasCheckBox(item))
            {
                viewstateString.Append(IDFromNode(item));
                viewstateString.Append(((item.Checked) ? ":Chck=1<%;" : ":Chck=0<%;"));
            }
        }

	}
}
