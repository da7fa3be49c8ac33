using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// NavControlBuilder declaration.
	/// Summary description for NavControlBuilder.
	/// </summary>
	public class NavControlBuilder : ControlBuilder
	{
		/// <summary>
		/// This adds no behavior, so parsing uses the ControlBuilder defaults unchanged.
		/// </summary>
		public NavControlBuilder()
		{
		}
	}

}
