using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A category attribute (the controls use their own localized one).
	/// </summary>
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
	}

	/// <summary>
	/// A description attribute (the controls use their own localized one).
	/// </summary>
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
	}
}
