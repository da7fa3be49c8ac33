/*
 * Lazily creates one shared SR that holds a ResourceManager over the assembly's Strings resources.
 * Every GetString overload funnels into the culture-and-arguments overload. That overload looks up
 * the name and formats the result only when arguments are given and a resource exists. If nothing
 * is found, it returns the name itself.
 */
namespace Infragistics.WebUI.UltraWebNavigator {
    using System;
    
    
    /// <summary>
    ///   Looks up localized strings from the assembly's string resources.
    /// </summary>
    internal sealed class SR {
        
        private static SR loader;
        
        private global::System.Resources.ResourceManager resources;
        
        private SR() {
            global::System.Reflection.Assembly assembly = this.GetType().Assembly;
            string resourceName = "Infragistics.WebUI.UltraWebNavigator.Strings";
            this.resources = new global::System.Resources.ResourceManager(resourceName, assembly);
        }
        
        private static SR GetLoader() {
            if (object.ReferenceEquals(loader, null)) {
                // Double-checked lock: the second null test stops two threads that both saw null
                // from each creating a loader.
                lock(typeof(SR)) {
                    if (object.ReferenceEquals(loader, null)) {
                        loader = new SR();
                    }
                }
            }
            return loader;
        }
        
        public static string GetString(string name) {
            return SR.GetString(null, name);
        }
        
        public static string GetString(string name, params object[] args) {
            return SR.GetString(null, name, args);
        }
        
        public static string GetString(global::System.Globalization.CultureInfo culture, string name) {
            return SR.GetString(culture, name, null);
        }
        
        public static string GetString(global::System.Globalization.CultureInfo culture, string name, params object[] args) {
            SR sR = SR.GetLoader();
            if (object.ReferenceEquals(sR, null)) {
                return null;
            }
            // A null culture makes ResourceManager use the current UI culture.
            string result = sR.resources.GetString(name, culture);
            // Formatting is skipped when the resource is missing, so a key passed with arguments
            // comes back unformatted. For example, GetString("X", 1) returns "X" when no entry
            // exists.
            if ((((args != null) 
                        && (args.Length > 0)) 
                        && (object.ReferenceEquals(result, null) == false))) {
                result = string.Format(result, args);
            }
            if (object.ReferenceEquals(result, null)) {
                return name;
            }
            return result;
        }
    }
}
