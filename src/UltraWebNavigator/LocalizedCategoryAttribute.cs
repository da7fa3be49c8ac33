/*
 * Category attribute whose text is treated as a resource key and looked up through SR. When no
 * resource matches, SR returns the key itself, so the raw key is shown.
 */
using System;
using System.ComponentModel;


namespace Infragistics.WebUI.UltraWebNavigator
{
    [AttributeUsageAttribute(AttributeTargets.All)]
    internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
    {
        public LocalizedCategoryAttribute (string category)
            : base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            return SR.GetString(value);
        }
		
    }
}
