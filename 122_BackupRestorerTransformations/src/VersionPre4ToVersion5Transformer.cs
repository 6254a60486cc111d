/*
 * Converts a pre-4.5.68 backup DataSet into a version 5 DataSet by round-tripping it through a
 * temporary SQL Server database. Transform first checks that the server is reachable, then
 * attaches the temporary database from the install's Database folder. It restores the Backup
 * property into that database and exports it again as v4_xml_backup.xml in the Logs folder. That
 * file is read back and handed to Version4ToVersion5Transformer, and the temporary database is
 * detached at the end. Each database step runs on a new thread that is joined at once, under a
 * static lock shared by all instances. Backup must be set before Transform is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using BackupRestorer.DataSets;
using BackupRestorer.Properties;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Common.Interfaces;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using System.IO;


namespace BackupRestorer.Transformations
{
    public class VersionPre4ToVersion5Transformer : IDataTransformer, IAsyncStatus
    {
        #region Private Members

        /// <summary>
        /// Name of the temporary database; its data and log file names in attachTempDB also start
        /// with this text.
        /// </summary>
        private const string m_pf_tempdb = @"pf_tempdb_4568";

        /// <summary>
        /// Registry key whose InstallDir value is the root of the Database and Logs folders.
        /// </summary>
        private const string m_RegistryKeyBase = @"HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";

        /// <summary>
        /// Stays true unless validateClientSetup finds an UpgradeOverride value; when false, attach
        /// and detach are skipped and the override connection is used as given.
        /// </summary>
        private bool m_isAutomated = true;

        private readonly string m_DatabaseDirectory;

        private readonly string m_LoggingDirectory;

        private string m_TempConnectionString;

        /// <summary>
        /// The table list is passed to the backup step and the exclusion list to the restore step.
        /// </summary>
        private readonly string m_TableListConfigLocation;
        private readonly string m_TableExclusionListConfigLocation;

        private const bool m_IsComplete = false;
        #endregion

        /// <summary>
        /// Filled only with warnings copied from the nested version 5 transformer.
        /// </summary>
        private readonly List<string> m_warnings = new List<string>();

        /// <summary>
        /// Set by attachTempDB; in automated mode it decides whether Transform continues past the
        /// attach.
        /// </summary>
        private bool m_AttachSuccessful;

        /// <summary>
        /// Static, so the threaded database steps of every instance in the process run one at a
        /// time.
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// Passed unchanged to RestoreDataSet.Restore and written to the log.
        /// </summary>
        private const int m_WideOpenMask = 0x3EFFFFE;

        /// <summary>
        /// The Logs folder must be set before configureLogging, because the log file path is built
        /// from it.
        /// </summary>
        public VersionPre4ToVersion5Transformer()
        {
            m_DatabaseDirectory = Path.Combine(InstallDir, @"Database\");
            m_LoggingDirectory = Path.Combine(InstallDir, @"Logs\");

            configureLogging();

            logMessage("VersionPre4ToVersion5Transformer initializing.");

            m_TempConnectionString = Settings.Default.DefaultSQLExpressString;

            m_TableExclusionListConfigLocation = SettingsManager.Instance.GetSettings().ESConfigurationSettings.BackupPre45ExclusionFileLocation;
            m_TableListConfigLocation = SettingsManager.Instance.GetSettings().ESConfigurationSettings.BackupPre45FileLocation;

        }

        /// <summary>
        /// Gets a value whether the transform is complete.
        /// Currently, this member always returns false.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                return m_IsComplete;
            }
        }

        /// <summary>
        /// True whenever MessageManager holds a non-empty most recent error message.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return (MessageManager.GetMostRecentErrorMessage() != String.Empty);
            }
        }

        #region IAsyncStatus

        public string GetLastError()
        {
            return MessageManager.GetMostRecentErrorMessage();
        }

        public string GetCurrentStatus()
        {
            return MessageManager.GetMostRecentStatusMessage();
        }

        #endregion IAsyncStatus

        /// <summary>
        /// Not used in this version of the transform.
        /// </summary>
        public string SchemaFilePath { get; set; }

        public string TransformConfigFileLocation { get; set; }

        /// <summary>
        /// Input data for the restore; a successful Transform replaces it with the version 5
        /// result.
        /// </summary>
        public DataSet Backup { get; set; }

        public Version RestoreVersion { get; set; }

        public string[] Warnings
        {
            get
            {
                return m_warnings.ToArray();
            }
        }

        /// <summary>
        /// Not used in this version of the transform.
        /// </summary>
        /// <param name="aDataSet"></param>
        public void PreTransform(DataSet aDataSet)
        {
        }

        /// <summary>
        /// Not used in this version of the transform.
        /// </summary>
        /// <param name="dataSet"></param>
        public void PostTransform(DataSet dataSet)
        {
        }

        /// <summary>
        /// Performs the transform.
        /// </summary>
        /// <returns>The Transformed DataSet.</returns>
        public DataSet Transform()
        {
            logMessage("Begin Transform...");

            // Runs before any attach, so an unreachable server throws here and nothing is attached
            // or detached.
            validateClientSetup();

            lock(syncObject)
            {
                // Any exception on the worker thread is stored in this local and thrown again on
                // the calling thread after Join, so the failure reaches the caller.
                Exception attachError = null;
                var attachThread = new Thread(() => { try { attachTempDB(); } catch (Exception attachEx) { attachError = attachEx; } });
                attachThread.Start();

                attachThread.Join();
                if (attachError != null)
                    throw attachError;
            }

            // With an override connection attachTempDB skips the attach, so that case is let
            // through as well.
            if (m_AttachSuccessful || !m_isAutomated)
            {
                try
                {
                    logMessage("Loading DataSet...");
                    logMessage("Restore...");

                    lock(syncObject)
                    {
                        Exception restoreError = null;
                        var t = new Thread(() => { try { restoreToVersion4568(); } catch (Exception restoreEx) { restoreError = restoreEx; } });
                        t.Start();

                        t.Join();
                        if (restoreError != null)
                            throw restoreError;
                    }

                    logMessage("Backup...");

                    lock(syncObject)
                    {
                        Exception backupError = null;
                        var t = new Thread(() => { try { backupToVersion4568(); } catch (Exception backupEx) { backupError = backupEx; } });
                        t.Start();

                        t.Join();
                        if (backupError != null)
                            throw backupError;
                    }

                    // Preform the rest of the transform to transform our DB to 5.0 if we are coming from 3.x

                    var transformer = new Transformations.Version4ToVersion5Transformer();
                    // Reads the file written by backupToVersion4568; both paths resolve to the
                    // same file because the Logs folder string ends in a backslash.
                    var backupDataSet = new DataSet();
                    backupDataSet.ReadXml(Path.Combine(m_LoggingDirectory, "v4_xml_backup.xml"));
                    transformer.Backup = backupDataSet;
                    transformer.SchemaFilePath = SchemaUtil.Get5_5SchemaPath();
                    transformer.TransformConfigFileLocation =
                        SettingsManager.Instance.GetSettings().ESConfigurationSettings
                            .Version5TransformControlFileLocation;
                    logMessage("Database... Transform... to Version 5.0");
                    // Backup now holds the version 5 DataSet that Transform returns.
                    Backup = transformer.Transform();
                    if (transformer.Warnings != null && transformer.Warnings.Length > 0)
                    {
                        m_warnings.AddRange(transformer.Warnings);
                    }
                }
                catch (Exception exception)
                {
                    //Putting this back so we can trace how the underlying process failed
                    throw new Exception(Properties.Resources.TransformFailed + "\n" + exception);
                }
                finally
                {
                    // Runs even after a failed step, so the temporary database is detached
                    // whichever step failed.
                    logMessage("Cleanup Objects...");
                    lock (syncObject)
                    {
                        var t = new Thread(cleanUpObjects);
                        t.Start();

                        t.Join();
                    }
                }
            }
            else
            {
                // Backup is returned unchanged in this case.
                logMessage("Failure to Transform");
            }


            return Backup;
        }

        private static string InstallDir
        {
            get
            {
                return (Registry.GetValue(m_RegistryKeyBase, "InstallDir", string.Empty)).ToString();
            }
        }

        #region attachTempDB, cleanUpObjects

        /// <summary>
        /// Clears pooled connections, then attaches the temporary database from its data and log
        /// files in the Database folder, allowing 300 seconds for the command.
        /// </summary>
        private void attachTempDB()
        {
            SqlConnection.ClearAllPools();

            if (m_isAutomated)
            {
                try
                {
                    using (var connection = new SqlConnection(m_TempConnectionString))
                    {
                        logMessage("Attempting to attach pf_tempdb_4568.");
                        logMessage("Database Directory is: " + m_DatabaseDirectory);

                        connection.Open();
                        using (var command = new SqlCommand())
                        {
                            command.Connection = connection;
                            command.CommandType = CommandType.StoredProcedure;
                            command.CommandText = "sp_attach_db";
                            command.Parameters.AddWithValue("@dbname", m_pf_tempdb);
                            command.Parameters.AddWithValue("@filename1",
                                                            m_DatabaseDirectory + "pf_tempdb_4568_Data.mdf");
                            command.Parameters.AddWithValue("@filename2",
                                                            m_DatabaseDirectory + "pf_tempdb_4568_Log.ldf");
                            command.CommandTimeout = 300;
                            command.ExecuteNonQuery();
                            m_AttachSuccessful = true;
                            logMessage("pf_tempdb_4568 successfully attached.");
                        }
                    }
                }
                catch (SqlException exception)
                {
                    // Error 262 is logged with the PermissionDenied text and thrown as a plain
                    // Exception carrying that text.
                    if (exception.Number == 262)
                    {
                        logMessage(exception + " " + Properties.Resources.PermissionDenied);
                        m_AttachSuccessful = false;
                        throw new Exception(Properties.Resources.PermissionDenied);

                    }
                    // Error 1801 is treated as the database already being attached, so the run
                    // goes on.
                    if (exception.Number == 1801)
                    {
                        // skip - already attached
                        logMessage(exception.ToString());
                        m_AttachSuccessful = true;
                    }
                    else
                    {
                        logMessage("Failure to attach pf_tempdb_4568. Error: " + exception);
                        throw;
                    }
                }
                // Reached only when attached or already attached; points later work at the
                // temporary catalog. An override string keeps its own catalog.
                m_TempConnectionString = new SqlConnectionStringBuilder(m_TempConnectionString) {InitialCatalog = m_pf_tempdb}.ToString();
            }
        }

        private void cleanUpObjects()
        {
            if (m_isAutomated) {
                SqlConnection.ClearAllPools();
                try
                {
                    using (
                        var connection =
                            new SqlConnection(Settings.Default.DefaultSQLExpressString))
                    {
                        logMessage("Detach pf_tempdb_4568 database.");
                        connection.Open();
                        using (var command = new SqlCommand("sp_detach_db", connection))
                        {
                            command.CommandType = CommandType.StoredProcedure;
                            command.Parameters.AddWithValue("@dbname", m_pf_tempdb);
                            command.Parameters.AddWithValue("@skipchecks", true);
                            command.ExecuteNonQuery();
                            logMessage("pf_tempdb_4568 successfully detached.");
                        }
                    }
                }
                catch (SqlException )
                {
                    // skip - sql not installed
                }
            }
            else {
                logMessage("pf_tempdb_4568 will be detached by user.");
            }
            // Pools are cleared in both modes once cleanup ends.
            SqlConnection.ClearAllPools();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Validates the version 2 / 3 client's setup, if need be converts servername to 127.0.0.1 
        /// </summary>
        private void validateClientSetup()
        {
            const string stringBase = @"HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
            // Any non-empty UpgradeOverride value is taken as a full connection string and
            // switches the run to manual mode.
            if ((Registry.GetValue(stringBase, "UpgradeOverride", string.Empty)).ToString() != string.Empty)
            {
                logMessage("Upgrade Override Detected");
                m_isAutomated = false;
                m_TempConnectionString = (Registry.GetValue(stringBase, "UpgradeOverride", string.Empty)).ToString();
                logMessage("Override Connection is " + hidePassword(m_TempConnectionString));
            }

            if(!isConnectionStringValid(m_TempConnectionString))
            {
                var connectionBuilder = new SqlConnectionStringBuilder(m_TempConnectionString);

                connectionBuilder.DataSource = "127.0.0.1";

                if(isConnectionStringValid(connectionBuilder.ToString()))
                {
                    m_TempConnectionString = connectionBuilder.ToString();
                }
                else
                {
                    throw new Exception(string.Format(Properties.Resources.SQLServerUnavailable, m_TempConnectionString));
                }
            }
        }

        /// <summary>
        /// Replaces a non-empty password with five asterisks for logging. A string that cannot be
        /// parsed logs as empty.
        /// </summary>
        private static string hidePassword(string connectionString)
        {
            try
            {
                var builder = new SqlConnectionStringBuilder(connectionString);
                if (!string.IsNullOrEmpty(builder.Password))
                    builder.Password = "*****";
                return builder.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens and closes a real connection. Any exception, including a parse error in the
        /// string, is logged and gives false.
        /// </summary>
        private static bool isConnectionStringValid(string connectionString)
        {
            bool operation = false;

            try
            {
                using(var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    operation = true;
                }
            }
            catch(Exception err)    
            {
                Logger.Log(Level.Error, "Connection failed {0}", err);
                
                operation = false;
            }

            return operation;
        }

        #endregion

        #region Version Code

        /// <summary>
        /// The file name joins year, month and day without padding, so month 3 and day 5 give a
        /// name ending in "35.log". A logger that cannot be created is ignored, but the start
        /// banner is still logged.
        /// </summary>
        private void configureLogging()
        {
            try
            {
                var logger = new TextLogger(String.Format(@"{0}Pre45Transform_{1}{2}{3}.log", m_LoggingDirectory, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), 10000000, 2);
                logger.UseFlatFileFormat = true;

                Logger.Detailed.AddLoggerMedium(logger);
            }
            catch(Exception)
            {
                //if logging fails, we don't care.
            }

            Logger.Log(Level.Emergency, "*******************Starting********************", "Pre-4.5.68 Transform has begun");
        }


        /// <summary>
        /// Every message gets the same prefix so this transformer's lines can be found in the
        /// shared verbose log.
        /// </summary>
        private static void logMessage(string message)
        {
            MessageManager.LogVerbose("[Pre4568 Transformer] - " + message);
        }
        #endregion

        #region SQLTransformer Code

        /// <summary>
        /// Exports the tables named in the table list from the temporary database to
        /// v4_xml_backup.xml in the Logs folder. A SqlException is logged and rethrown; other
        /// exceptions pass through unlogged.
        /// </summary>
        private void backupToVersion4568()
        {
            try
            {
                logMessage("Beginning Backup of Pre-4.5.68 Database. (" + DateTime.Now.TimeOfDay + ")");

                var backupDataSet = new CreateBackupDataSet(m_TableListConfigLocation, string.Format("{0}v4_xml_backup.xml", m_LoggingDirectory), m_TempConnectionString);
                backupDataSet.CreateDataSet(true);

                logMessage("Backup Successful. (" + DateTime.Now.TimeOfDay + ")");
            }
            catch (SqlException error)
            {
                logMessage("exception occurred\n\n" + error.Message);
                throw;
            }
        }

        /// <summary>
        /// Restores Backup into the temporary database, leaving out tables from the exclusion list,
        /// with debug logging on.
        /// </summary>
        private void restoreToVersion4568()
        {
            logMessage("Beginning Restore of Pre-4.5.68 Database. (" + DateTime.Now.TimeOfDay + ")");

            var restoreDataset = new RestoreDataSet(Backup, m_TempConnectionString, m_TableExclusionListConfigLocation);
            restoreDataset.EnableDebugLogging = true;

            try
            {
                logMessage("Restore Mask - (" + m_WideOpenMask + ")");

                restoreDataset.Restore(m_WideOpenMask);
                logMessage("Restore Successful. (" + DateTime.Now.TimeOfDay + ")");
            }
            catch (SqlException error)
            {
                logMessage("SQL Exception Occurred\n\n" + error.Message);
                throw new Exception(error.ToString());
            }
            catch (InvalidOperationException error)
            {
                logMessage("Invalid Operation Exception Occurred\n\n" + error.Message);
                throw new Exception(error.ToString());
            }
            catch (Exception)
            {
                throw;
            }

            // The restore can finish without throwing yet still record an error in LastError, so
            // that is checked and thrown. A failure to read it is only logged.
            Exception err = null;
            try
            {
                err = restoreDataset.LastError ;
            }
            catch (Exception error)
            {
                logMessage("Unable to get last error from restore operation" + error);
            }

            if (err != null)
            {
                logMessage(err.ToString());
                throw err;
            }
        }

        #endregion
    }
}
