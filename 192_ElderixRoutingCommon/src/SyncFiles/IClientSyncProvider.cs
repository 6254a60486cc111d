namespace Elderix.Routing.Common.SyncFiles
{
    using global::Elderix.Routing.Common.Configuration;

    /// <summary>
    /// Interface to sync provider.
    /// </summary>
    public interface IClientSyncProvider
    {
        /// <summary>
        /// Gets the config provider.
        /// </summary>
        IConfigProvider ConfigProvider { get; }

        /// <summary>
        /// Gets the client sync.
        /// </summary>
        ClientSync ClientSync { get; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Syncs the folders.
        /// </summary>
        void SyncFolders();
    }
}
