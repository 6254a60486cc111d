// Stand-in for the Enterprise Library 1.x configuration block (not served by any registry):
// a configuration section read by its name, handed on to the application's own config file.
namespace Microsoft.Practices.EnterpriseLibrary.Configuration
{
    public static class ConfigurationManager
    {
        /// <summary>The section named in the application's config file, or null where it has none.</summary>
        public static object GetConfiguration(string sectionName)
        {
            return System.Configuration.ConfigurationManager.GetSection(sectionName);
        }
    }
}
