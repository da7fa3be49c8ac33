using System;
using System.ComponentModel;


namespace Infragistics.WebUI.UltraWebNavigator
{
    [AttributeUsageAttribute(AttributeTargets.All)]
    internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private bool loaded;

        public LocalizedDescriptionAttribute(string description)
            : base(description)
        {
        }

        public override string Description
        {
            //
            // I used base.Description, as the text resource would be replaced by
            // the resource key entry the first time.
            //
            get
            {
                if(!loaded)
                {
                    // Set before the lookup because DescriptionValue then holds the translated
                    // text; a second lookup would use that text as a key.
                    loaded = true;
                    DescriptionValue = SR.GetString(base.Description);
                }

                return base.Description;
            }
        }


    }
}
