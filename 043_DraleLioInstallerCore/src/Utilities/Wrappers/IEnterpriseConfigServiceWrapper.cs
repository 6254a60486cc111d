using System.IO;

using DraleLio.Installer.Core.Utilities.Wrappers;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// Interface for wrapping access to the EnterpriseConfigService business service.
    /// Allows isolation of dependency and easier testing.
    /// </summary>
    public interface IEnterpriseConfigServiceWrapper
    {
        /// <summary>
        /// Restores the database from the file; aRepair selects repair mode.
        /// </summary>
        void RestoreDB(FileInfo aRestoreFile, bool aRepair);

        /// <summary>
        /// Backs up the database under the given name, tagged with the schema version, and returns
        /// the file written.
        /// </summary>
        FileInfo BackupDB(string aBackupFileName, System.Version aSchemaVersion);
    }
}
