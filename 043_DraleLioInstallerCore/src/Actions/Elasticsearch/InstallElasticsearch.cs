/*
 * Installs or removes Elasticsearch depending on uninstall mode. In install mode it runs
 * ElasticsearchUtil's install and then extracts the bundled Commons Daemon zip over the
 * Elasticsearch bin folder. In uninstall mode it only removes version 8 and returns. The helpers
 * log and rethrow, and Process turns any exception into a retry message in mErrors, with
 * ConfigureErrorDetail run in finally.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.ServiceProcess;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Actions.ConfigureServicesTasks;
using jaltaRen.MCC.Server.Common.Elasticsearch;

namespace DraleLio.Installer.Core.Actions.Elasticsearch
{
    public class InstallElasticsearch : BaseActionTask
    {
        #region Constructor

        public InstallElasticsearch() : base()
        {
        }

        #endregion Constructor

        #region Public Methods

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                Logger.Log(this, Level.Info, "Started InstallElasticsearch task...");

                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    NotifyTaskProgressStatus("Uninstalling Elasticsearch");

                    UninstallElasticsearch();
                    // Returning here skips the closing "Finished" log, though the finally block
                    // still runs.
                    return;
                }
                else
                {
                    NotifyTaskProgressStatus("Installing Elasticsearch");

                    ElasticsearchUtil.InstallElasticsearch();
                    // Runs only after the install call returns, so a failed install leaves the
                    // daemon files untouched.
                    UpdateCommonsDaemon();
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Exception caught while attempting to install Elasticsearch: {0}", e);
                mErrors.AppendLine("Exception caught while attempting to install Elasticsearch. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(this, Level.Info, "Finished InstallElasticsearch task");
        }

        #endregion Public Methods

        #region Private Methods

        private void UninstallElasticsearch()
        {
            try
            {
                Logger.Log(this, Level.Info, "Removing Elasticsearch service");

                ElasticsearchUtil.UninstallElasticsearchVersion8();
            }
            catch (System.Exception e)
            {
                Logger.Log(this, Level.Error, "Error while attempting to uninstall Elasticsearch: {0}", e);
                // A bare throw keeps the original stack trace for the log entry that Process
                // writes.
                throw;
            }
        }

        /// <summary>
        /// Extracts InstallDir\PreReqs\commons-daemon-1.3.4-bin-windows.zip into
        /// InstallDir\Services\Elasticsearch\bin, overwriting any files already there.
        /// </summary>
        private void UpdateCommonsDaemon()
        {
            try
            {
                var InstallDir = SettingsCommonWrapper.InstallDir;
                var sourceZipPath = Path.Combine(InstallDir, "PreReqs", "commons-daemon-1.3.4-bin-windows.zip");
                var destPath = Path.Combine(InstallDir, @"Services\Elasticsearch\bin");

                Logger.Log(this, Level.Info, "Updating Windows Commons Daemon service files...");
                Logger.Log(this, Level.Info, "Unzipping [{0}] to [{1}]", sourceZipPath, destPath);

                // Clears attributes such as read-only on the archive. A missing zip throws here,
                // and the catch below rethrows it.
                File.SetAttributes(sourceZipPath, System.IO.FileAttributes.Normal);
                using (var archive = ZipFile.Open(sourceZipPath, System.IO.Compression.ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            // Entry names keep their folders: an entry named "sub/tool.exe" lands
                            // at bin\sub\tool.exe.
                            string fullPath = Path.GetFullPath(Path.Combine(destPath, entry.FullName));

                            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                            // A folder entry such as "sub/" ends in a separator, so its file name
                            // is empty and only its directory is created.
                            if (Path.GetFileName(fullPath).Length != 0)
                                entry.ExtractToFile(fullPath, true);
                        }
                }
                Logger.Log(this, Level.Info, "Finished updating Windows Commons Daemon service files.");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to update Windows Commons Daemon service files. {0}", e.Message);
                // Rethrowing lets Process record the failure in mErrors.
                throw e;
            }
        }

        #endregion Private Methods
    }
}
