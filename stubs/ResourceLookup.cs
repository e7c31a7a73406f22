// Stand-in for the program's hidden string table (StringResources.ResourceLookup). The real table
// is not part of this source and is not rebuilt: every id gives string.Empty. GetString and Lookup
// are one lookup under the two names the code calls it by.
namespace StringResources
{
    internal static class ResourceLookup
    {
        public static string GetString(int id)
        {
            return string.Empty;
        }

        public static string Lookup(int id)
        {
            return GetString(id);
        }
    }
}
