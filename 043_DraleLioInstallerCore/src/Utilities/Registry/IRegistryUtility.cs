namespace DraleLio.Installer.Core.Utilities.Registry
{
    /// <summary>
    /// Interface for registry read/write operations.
    /// </summary>
    public interface IRegistryUtility
    {
        /// <summary>
        /// Moves the registry hotfix entries so they are recorded under the previous version.
        /// </summary>
        void MigrateHotfixEntriesToPreviousVersion();

        /// <summary>
        /// Returns the path of the location tree cache as it is stored in the registry.
        /// </summary>
        string GetLocationTreeCachePath();

        /// <summary>
        /// Returns the web location of Enterprise Services as it is stored in the registry.
        /// </summary>
        string GetEnterpriseServicesWebLocation();
    }
}
