// Stand-in for the program's hidden string table (StringResources.ResourceLookup). The real table
// is not part of this source and is not rebuilt: every id gives string.Empty. acp, GetString and
// Lookup are one lookup under the three names the code calls it by.
namespace StringResources
{
    internal static class ResourceLookup
    {
        public static string acp(int id)
        {
            return string.Empty;
        }

        public static string GetString(int id)
        {
            return acp(id);
        }

        public static string Lookup(int id)
        {
            return acp(id);
        }
    }
}
