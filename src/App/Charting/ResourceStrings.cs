/*
 * Provides localized strings through one ResourceManager that is created on first use and then
 * reused. Its base name comes from Localizer.Lookup, and the assembly it reads from is the one
 * containing ResourceStrings. Every accessor, whether a method or a property, looks up its own key
 * through Localizer.Lookup and passes the stored culture to GetString. SetResourceCulture changes
 * that culture for every later lookup; while it is null, ResourceManager uses the current thread's
 * UI culture.
 */
namespace App.Charting {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class ResourceStrings {
        
        /// <summary>
        /// Stays null until the first call to GetResourceManager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until SetResourceCulture is called, which makes every lookup use the thread's
        /// current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager GetResourceManager() {
            // Only the first call creates a manager; later calls return the stored one.
            if (object.ReferenceEquals(resourceMan, null)) {
                // The base name is looked up at run time, and the resources are searched in the
                // assembly that defines ResourceStrings.
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(Localizer.Lookup(2071439031), typeof(ResourceStrings).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
        
        /// <summary>
        /// Returns null until a culture has been set.
        /// </summary>
        public static global::System.Globalization.CultureInfo GetResourceCulture() {
            return resourceCulture;
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static void SetResourceCulture(global::System.Globalization.CultureInfo		culture) {
            // Every accessor reads this field on each call, so a change takes effect on the next
            // lookup; the manager itself is not rebuilt.
            resourceCulture = culture;
        }
        
        public static string GetString01() {
            // ResourceManager.GetString returns null when the resource set has no entry with the
            // given name.
            return GetResourceManager().GetString(Localizer.Lookup(2071438922), resourceCulture);
        }
        
        public static string GetString02() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438949), resourceCulture);
        }
        
        /// <summary>
        /// The properties perform exactly the same lookup as the GetStringNN methods; only the call
        /// syntax differs.
        /// </summary>
        public static string StringValue01 {
            get {
                return GetResourceManager().GetString(Localizer.Lookup(2071438896), resourceCulture);
            }
        }
        
        public static string GetString03() {
            return GetResourceManager().GetString(Localizer.Lookup(2071439306), resourceCulture);
        }
        
        public static string GetString04() {
            return GetResourceManager().GetString(Localizer.Lookup(2071439256), resourceCulture);
        }
        
        public static string GetString05() {
            return GetResourceManager().GetString(Localizer.Lookup(2071439272), resourceCulture);
        }
        
        public static string StringValue02 {
            get {
                return GetResourceManager().GetString(Localizer.Lookup(2071439225), resourceCulture);
            }
        }
        
        public static string StringValue03 {
            get {
                return GetResourceManager().GetString(Localizer.Lookup(2071439120), resourceCulture);
            }
        }
        
        public static string GetString06() {
            return GetResourceManager().GetString(Localizer.Lookup(2071439149), resourceCulture);
        }
        
        public static string StringValue04 {
            get {
                return GetResourceManager().GetString(Localizer.Lookup(2071438585), resourceCulture);
            }
        }
        
        public static string StringValue05 {
            get {
                return GetResourceManager().GetString(Localizer.Lookup(2071438481), resourceCulture);
            }
        }
        
        public static string GetString07() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438504), resourceCulture);
        }
        
        public static string GetString08() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438413), resourceCulture);
        }
        
        public static string GetString09() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438360), resourceCulture);
        }
        
        /// <summary>
        /// Like the other accessors, it reads the resource again on each call and caches nothing
        /// beyond the manager.
        /// </summary>
        public static string GetString10() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438378), resourceCulture);
        }
        
        public static string GetString11() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438797), resourceCulture);
        }
        
        public static string GetString12() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438839), resourceCulture);
        }
        
        public static string GetString13() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438730), resourceCulture);
        }
        
        public static string GetString14() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438766), resourceCulture);
        }
        
        public static string GetString15() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438671), resourceCulture);
        }
        
        public static string GetString16() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438701), resourceCulture);
        }
        
        public static string GetString17() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438594), resourceCulture);
        }
        
        public static string GetString18() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438625), resourceCulture);
        }
        
        public static string GetString19() {
            return GetResourceManager().GetString(Localizer.Lookup(2071438077), resourceCulture);
        }
        
        /// <summary>
        /// The last accessor follows the same pattern: a looked-up key and the stored culture.
        /// </summary>
        public static string GetString20() {
            return GetResourceManager().GetString(Localizer.Lookup(2071437973), resourceCulture);
        }
    }
}
