namespace jaltaRen.Framework.Common.Registry
{
    /// <summary>
    /// Registry exporter/restorer
    /// </summary>
    public interface IRegistryExporterRestorer
    {
        /// <summary>
        /// Backups a given registry key to a path
        /// </summary>
        /// <param name="key">registry key to backup</param>
        /// <param name="path">backup path</param>
        /// <returns>true if export success, false otherwise</returns>
        bool ExportKey(string key, string path);

        /// <summary>
        /// Import a key file
        /// </summary>
        /// <param name="path">key file path</param>
        /// <returns>true if if its imported, false otherwise </returns>
        bool RestoreKey(string path);
    }
}
