namespace DraleLio.Installer.Core.Utilities.SystemConfiguration
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// Implement IConfigurationManagerWrapper to wrap a System.Configuration.ConfigurationManager object.
    /// </summary>
    public class ConfigurationManagerWrapper : IConfigurationManagerWrapper
    {
        /// <summary>
        /// Gets the app settings.
        /// </summary>
        /// <value>
        /// The app settings.
        /// </value>
        public NameValueCollection AppSettings
        {
            // Returns the live AppSettings collection of the running application's configuration
            // file.
            get
            {
                return ConfigurationManager.AppSettings;
            }
        }
    }
}
