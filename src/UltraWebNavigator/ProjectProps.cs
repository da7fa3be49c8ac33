namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Class that holds information about a web application
	/// </summary>
	public class ProjectProps
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ProjectProps(){}

		/// <summary>
		/// Null until assigned; the setter stores any value, including null or an empty string,
		/// without checking it.
		/// </summary>
		string htmlFilename = null;
		ComponentTarget componentTarget;
		BrowserTarget browserTarget;

		/// <summary>
		/// Name of the HTML filename
		/// </summary>
		public string HtmlFilename 
		{
			get { return htmlFilename; }
			set
			{
				htmlFilename = value;
			}
		}
		/// <summary>
		/// Selected target for the UltraWebCommandBar or UltraWebTree.
		/// </summary>
		public ComponentTarget ComponentTarget
		{
			get
			{
				return componentTarget;
			}
			set
			{
				componentTarget = value;
			}
		}
		/// <summary>
		/// Selected target for the browser.
		/// </summary>
		public BrowserTarget BrowserTarget
		{
			get
			{
				return browserTarget;
			}
			set
			{
				browserTarget = value;
			}
		}
		/// <summary>
		/// Returns true if the ComponentTarget is a menu
		/// </summary>
		public bool IsMenu()
		{
			// Only the three menu targets count as a menu; every other ComponentTarget value, such
			// as a tree target, returns false.
			if (ComponentTarget == ComponentTarget.HorizontalMenu || 
				ComponentTarget == ComponentTarget.VerticalMenu || 
				ComponentTarget == ComponentTarget.PopupMenu)
				return true;
			return false;
		}
	}
}
