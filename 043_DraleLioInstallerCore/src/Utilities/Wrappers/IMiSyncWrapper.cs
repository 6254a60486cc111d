namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the MiSync text file launcher.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface IMiSyncWrapper
    {
        /// <summary>
        /// Starts an Active Directory sync through MiSync.
        /// </summary>
        void SyncActiveDirectory();

        /// <summary>
        /// Starts the MiSync service.
        /// </summary>
        void StartService();
    }
}
