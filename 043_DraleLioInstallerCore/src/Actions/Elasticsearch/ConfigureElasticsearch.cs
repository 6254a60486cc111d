/*
 * Configures Elasticsearch as an installer step and is skipped in uninstall mode. Process runs
 * three steps in order: the shared ElasticsearchUtil configuration, a reset of the log4j2
 * properties file from an embedded copy, and a purge of JSON log files. If either of the first two
 * steps throws, the later steps do not run, and Process catches the exception, logs it and adds a
 * retry message to mErrors. Purge failures only log a warning. ConfigureErrorDetail runs in
 * finally on every exit path.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.TaskManagement;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Actions.ConfigureServicesTasks;
using jaltaRen.MCC.Server.Common.Elasticsearch;


namespace DraleLio.Installer.Core.Actions.Elasticsearch
{
    public class ConfigureElasticsearch : BaseActionTask
    {
        #region Constructor

        public ConfigureElasticsearch() : base()
        {
        }

        #endregion Constructor

        #region Public Methods

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                Logger.Log(this, Level.Info, "Started ConfigureElasticsearch task...");

                //Do not run during uninstall mode.
                if (GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(this, Level.Info, "This task will not execute in uninstall mode.");
                    // The early return still runs the finally block, but it skips the closing
                    // "Finished" log line.
                    return;
                }

                ElasticsearchUtil.ConfigureElasticsearch();
                ConfigureLog4j2Properties();
                PurgeJsonLogs();
            }
            catch (Exception e)
            {
                // Exceptions are recorded here, not rethrown, so the caller learns of a failure
                // only through mErrors and the error detail built in finally.
                Logger.Log(this, Level.Error, "Exception caught while attempting to configure Elasticsearch: {0}", e);
                mErrors.AppendLine("Exception caught while attempting to configure Elasticsearch. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
            Logger.Log(this, Level.Info, "Finished ConfigureElasticsearch task");
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Writes InstallDir\Services\Elasticsearch\config\log4j2.properties.d\log4j2.properties
        /// from the embedded resource. Any existing file is first copied to a backup name, so its
        /// contents survive the overwrite.
        /// </summary>
        private void ConfigureLog4j2Properties()
        {
            Logger.Log(this, Level.Info, "Configuring default Elasticsearch log rolling properties");

            var log4jFile = "log4j2.properties";
            var installDir = SettingsCommonWrapper.InstallDir;
            var sourcePath = Path.Combine(installDir, @"Services\Elasticsearch\config\log4j2.properties.d");
            var sourceFullPath = Path.Combine(sourcePath, log4jFile);

            try
            {
                if (!Directory.Exists(sourcePath))
                {
                    Directory.CreateDirectory(sourcePath);
                }

                if (File.Exists(sourceFullPath))
                {
                    // The backup is copied with overwrite set, so an existing backup file of the
                    // same name is replaced.
                    var backupDestFile = Path.Combine(sourcePath, ElasticsearchUtil.CreateBackupFilename("log4j2.properties"));

                    File.Copy(sourceFullPath, backupDestFile, true);
                    Logger.Log(this, Level.Info, "'{0}' backed up to '{1}'", log4jFile, backupDestFile);
                }

                Logger.Log(this, Level.Info, "Copying default '{0}' to '{1}'", log4jFile, sourcePath);
                Assembly assembly = Assembly.GetExecutingAssembly();
                string resourceName = "DraleLio.Installer.Core.Supplemental." + log4jFile;

                // If no resource is embedded under that name, the stream is null and the
                // StreamReader constructor throws; the catch below logs that and rethrows it.
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                using (StreamReader reader = new StreamReader(stream))
                {
                    string result = reader.ReadToEnd();
                    File.WriteAllText(sourceFullPath, result);
                }

            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Failed to copy {0} file. {1}", log4jFile, e.Message);
                // Rethrowing hands the failure to Process, so PurgeJsonLogs does not run.
                throw e;
            }
        }

        /// <summary>
        /// Deletes every file under LogsDir\Elasticsearch, searched recursively, whose path ends in
        /// ".json" or ".json.gz". For example, app.json.gz matches but app.log does not.
        /// </summary>
        private void PurgeJsonLogs()
        {
            try
            {
                var elasticsearchLogsFolder = Path.Combine(SettingsCommonWrapper.LogsDir, "Elasticsearch");
                var jsonLogFiles = Directory.GetFiles(elasticsearchLogsFolder, "*.*", SearchOption.AllDirectories)
                    .Where(s => s.EndsWith(".json") || s.EndsWith(".json.gz"));

                if (jsonLogFiles.Any())
                {
                    Logger.Log(this, Level.Info, "Purging .json log files in [{0}]", elasticsearchLogsFolder);

                    foreach (var oldLogFile in jsonLogFiles)
                    {
                        // Setting the attributes to Normal clears read-only, so the delete does
                        // not fail on that attribute.
                        File.SetAttributes(oldLogFile, System.IO.FileAttributes.Normal);
                        File.Delete(oldLogFile);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here is only a warning. A missing log folder or a file that cannot be
                // deleted stops the purge, and any later files stay, but the task goes on.
                Logger.Log(this, Level.Warning, "Failed to delete .json log file. {0}", e.Message);
            }
        }

        #endregion Private Methods
    }
}
