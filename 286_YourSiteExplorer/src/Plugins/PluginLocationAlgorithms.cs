namespace YourSiteExplorer.Plugins
{
    /// <summary>
    /// The pluign location algorithms available when searching for plugins.
    /// </summary>
    public enum PluginLocationAlgorithms
    {
        /// <summary>
        /// Enumerate the contents of a directory to locate plugins.
        /// </summary>
        LocateUsingEnumeration,

        /// <summary>
        /// Locate plugins using metadata.
        /// </summary>
        LocateUsingMetadata
    }
}
