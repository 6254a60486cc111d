using System;

namespace YourSiteExplorer.ObjectModel.Types
{
    /// <summary>
    /// Event arg to be used when data source is ready to be accessed.
    /// </summary>
    public class ConfigurationDataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data; it only signals that the configuration data can now be accessed.
        /// </summary>
        public ConfigurationDataChangedEventArgs()
        { }
    }
}
