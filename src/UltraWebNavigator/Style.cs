using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Class that represents the Style Settings of the UltraWebTree
	/// object.
	/// </summary>
	public class Style : Infragistics.WebUI.Shared.Style
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Style() : base()
		{
        }

		/// <summary>
		/// Constructor that starts tracking view state when asked.
		/// </summary>
		public Style(bool isTrackingViewState) : base(isTrackingViewState)
		{
		}




        
        /// <summary>
        /// Returns the css class of the Style.
        /// </summary>
        /// <returns>The css class of the Style.</returns>
        public override string ToString()
        {
            // The class name is also the style's key in Styles (StyleFromKey, Lookup, Remove), so
            // this text identifies the style.
            return CssClass;
        }
    }
}
