/*
 * Holds the program's shared localization state: one lazily created instance with a
 * ResourceManager over the Timer.Language resources of this assembly and the culture used for
 * lookups. Forms fetch the instance, then pass a key and GetCulture() to the manager. SetCulture
 * switches the culture for all later lookups.
 */
namespace Timer
{
    using global::System;
    using global::System.Globalization;
    using global::System.Resources;

    internal class Language
    {
        /// <summary>
        /// Created on the first GetInstance call and shared by every caller afterwards.
        /// </summary>
        private static Language resources = null;
        
        private ResourceManager resman = null;
        
        private CultureInfo culture = null;
        
        public ResourceManager GetResourceManager()
        {
            return resman;
        }
        
        public CultureInfo GetCulture()
        {
            return culture;
        }
        
        public static Language GetInstance()
        {
            if (resources == null)
            {
                resources = new Language();
            }
            return resources;
        }
        
        private Language()
        {
            if (resman == null)
            {
                resman = new ResourceManager("Timer.Language", global::System.Reflection.Assembly.GetExecutingAssembly());
            }
            if (this.culture == null)
            {
                // Starting culture, used until SetCulture is called.
                this.culture = CultureInfo.CreateSpecificCulture(StringResources.ResourceLookup.GetString(28686));
            }
        }
        
        public void SetCulture(int index)
        {
            int num = index;
            // Indices 0 to 3 each pick their own culture; any other value, negatives included,
            // takes the default branch.
            switch (num)
            {
            case 0:
                this.culture = CultureInfo.CreateSpecificCulture(StringResources.ResourceLookup.GetString(28694));
                break;
            case 1:
                this.culture = CultureInfo.CreateSpecificCulture(StringResources.ResourceLookup.GetString(28702));
                break;
            case 2:
                this.culture = CultureInfo.CreateSpecificCulture(StringResources.ResourceLookup.GetString(28710));
                break;
            case 3:
                this.culture = CultureInfo.CreateSpecificCulture(StringResources.ResourceLookup.GetString(28718));
                break;
            default:
                this.culture = CultureInfo.CreateSpecificCulture(StringResources.ResourceLookup.GetString(28726));
                break;
            }
        }
        
        public string Localize(string name)
        {
            // Goes through the shared instance rather than this one, and returns null when the key
            // has no resource.
            return GetInstance().GetResourceManager().GetString(name, GetInstance().GetCulture());
        }
    }
}
