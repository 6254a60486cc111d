/*
 * Converts backup data taken from a pre-4.5.68 database into the version 5 format by going through
 * a temporary database. Tranform attaches that database from files in the install's Database
 * folder and restores the caller's XML backup into it. It then backs the database up again as XML
 * into the Logs folder and hands that file to Version4ToVersion5Transformer, whose DataSet it
 * returns. The caller must supply the XML through SetOperationalInformation first. The attach,
 * restore, backup and detach steps each run on a worker thread that is joined at once under a
 * static lock. A registry override switches to a user-supplied connection and skips attaching and
 * detaching.
 */
#region Using Declarations
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using jaltaRen.Common.Interfaces;
using System.Threading;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using jaltaRen.Tools;
using BackupRestorer.DataSets;
#endregion
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    using jaltaRen.Configuration.EnterpriseServices.Properties;
    public class VersionPre4ToVersion5Transformer : IDataTransformer, IAsyncStatus
    {
        #region Member Variables

        /// <summary>
        /// Holds the DataSet read from the supplied backup XML, then the version 5 DataSet produced
        /// by the nested transformer, which is what Tranform returns and OperationalInformation
        /// serializes.
        /// </summary>
        private DataSet m_ds;
        /// <summary>
        /// Each directory is built in the constructor from InstallDir and ends in a backslash, so
        /// file names are appended to it by plain concatenation.
        /// </summary>
        private string m_DatabaseDirectory;
        private string m_LoggingDirectory;
        private string m_ESDirectory;
        private string m_TempConnectionString;
        private string m_TableListConfigLocation;
        private string m_TableExclusionListConfigLocation;  // Used to hold the list of tables that will not be restored post v3.x
        private string m_schemaFilePath;
        /// <summary>
        /// Raw XML text passed in through SetOperationalInformation and parsed into m_ds at the
        /// start of the restore phase.
        /// </summary>
        private string m_backupData;
        private bool m_IsComplete;
        /// <summary>
        /// Stays true unless the UpgradeOverride registry value is present. When false, the attach
        /// and detach are skipped and Tranform proceeds without a successful attach.
        /// </summary>
        private bool m_isAutomated = true;
        private string m_transformConfigFileLocation;
        /// <summary>
        /// Set only by attachTempDB, and Tranform checks it before doing any data work.
        /// </summary>
        private bool m_AttachSuccessful;
        /// <summary>
        /// Name of the temporary database, also the base of its .mdf and .ldf file names.
        /// </summary>
        private readonly string m_pf_tempdb = "pf_tempdb_4568";
        /// <summary>
        /// Registry key from which both the InstallDir and the UpgradeOverride values are read.
        /// </summary>
        private readonly string m_RegistryKeyBase = @"HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        /// <summary>
        /// Passed unchanged to RestoreDataSet.Restore and written to the log.
        /// </summary>
        private readonly int m_WideOpenMask = 66060286;
        #endregion
        /// <summary>
        /// Collects the warnings reported by the nested version 4 to version 5 transformer.
        /// </summary>
        private List<string> m_warnings = new List<string>();

        #region Constructors
        /// <summary>
        /// The directories must be set before configureLogging, because the log file path is built
        /// from m_LoggingDirectory.
        /// </summary>
        public VersionPre4ToVersion5Transformer()
        {
            
            m_TempConnectionString = jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.DefaultSQLExpressString;
            // If the InstallDir value is missing, the empty default makes these paths relative,
            // for example "Database\".
            m_DatabaseDirectory = Path.Combine(InstallDir, @"Database\");
            m_ESDirectory = Path.Combine(InstallDir, @"Websites\EnterpriseServicesWeb\");
            m_LoggingDirectory = Path.Combine(InstallDir, @"Logs\");
            configureLogging();
            logMessage("VersionPre4ToVersion5Transformer initializing.");
            m_TableExclusionListConfigLocation = jaltaRen.Configuration.EnterpriseServices.Settings.SettingsManager.Instance.GetSettings().ESConfigurationSettings.BackupPre45ExclusionFileLocation.ToString();
            m_TableListConfigLocation = jaltaRen.Configuration.EnterpriseServices.Settings.SettingsManager.Instance.GetSettings().ESConfigurationSettings.BackupPre45FileLocation.ToString();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the install directory.
        /// </summary>
        /// <value>The install dir.</value>
        public string InstallDir
        {
            get
            {
                // Read from the registry on every access rather than cached.
                return Registry.GetValue(m_RegistryKeyBase, "InstallDir", string.Empty).ToString();
            }
        }

        public string SchemaFilePath
        {
            get
            {
                return m_schemaFilePath;
            }
            set
            {
                m_schemaFilePath = value;
            }
        }

        public string OperationalInformation
        {
            get
            {
                // Null until Tranform has loaded a DataSet.
                return m_ds == null ? null : m_ds.GetXml();
            }
        }
        #endregion

        public bool IsComplete
        {
            get { return m_IsComplete; }
        }

        public bool HasErrors
        {
            // True whenever MessageManager reports a non-empty most recent error message, so it
            // reflects messages logged anywhere through that manager.
            get { return (MessageManager.GetMostRecentErrorMessage() != string.Empty); }
        }

        public string GetCurrentStatus()
        { return MessageManager.GetMostRecentStatusMessage(); }

        public string GetLastError()
        { return MessageManager.GetMostRecentErrorMessage(); }

        /// <summary>
        /// Must be called before Tranform. A null value makes the StringReader constructor throw
        /// inside Tranform, which then surfaces as a transform failure.
        /// </summary>
        public void SetOperationalInformation(string info)
        {
            m_backupData = info;
        }

        public string TransformConfigFileLocation
        {
            get
            {
                return m_transformConfigFileLocation;
            }
            set
            {
                m_transformConfigFileLocation = value;
            }
        }

        public string[] Warnings
        {
            get
            {
                // ToArray returns a new array, so callers cannot change the collected list.
                return m_warnings.ToArray();
            }
        }


        #region IDataTransformer Methods
        /// <summary>
        /// Static, so the threaded database steps of every instance in the process run one at a
        /// time.
        /// </summary>
        private static object syncObject = new object();
        /// <summary>
        /// Control flow: validate the connection, attach, load the XML, restore, back up, run the
        /// version 5 transform, and always detach afterwards. Any failure in the middle steps is
        /// rethrown as a single wrapped Exception.
        /// </summary>
        public DataSet Tranform()
        {
            logMessage("Begin Transform...");
            validateClientSetup();

            lock (syncObject)
            {
                Exception attachError = null;
                // An exception thrown on a worker thread does not reach Join, so the delegate
                // stores it in this local and it is rethrown on the calling thread after Join.
                ThreadStart attachDBThreadDelegate = delegate() { try { attachTempDB(); } catch (Exception attachEx) { attachError = attachEx; } };
                Thread attachDBThread = new Thread(attachDBThreadDelegate);
                attachDBThread.Start();
                // The calling thread waits here, so each step finishes before the next begins.
                attachDBThread.Join();
                if (attachError != null)
                    throw attachError;
            }

            // Stays false when validateClientSetup switched to the override connection, because
            // attachTempDB then skips the attach, so the override case is let through separately.
            if (m_AttachSuccessful || !m_isAutomated)
            {
                try
                {
                    logMessage("Loading DataSet...");
                    m_ds = new DataSet();
                    // ReadXml infers the table layout from the XML text itself.
                    m_ds.ReadXml(new StringReader(m_backupData));

                    //---------------------------- RESTORE ---------------------------------
                    logMessage("Restore...");

                    lock (syncObject)
                    {
                        Exception restoreError = null;
                        // The restore reads m_ds and writes through m_TempConnectionString, which
                        // now names the temporary database.
                        ThreadStart restoreThreadDelegate = delegate() { try { restoreToVersion4568(); } catch (Exception restoreEx) { restoreError = restoreEx; } };
                        Thread restoreThread = new Thread(restoreThreadDelegate);
                        restoreThread.Start();
                        restoreThread.Join();
                        if (restoreError != null)
                            throw restoreError;
                    }
                    //-------------------- - -RESTORE ---------------------------------



                    //---------------------------- BACKUP ---------------------------------
                    logMessage("Backup...");

                    lock (syncObject)
                    {
                        Exception backupError = null;
                        // Writes v4_xml_backup.xml into the Logs folder, the same file that is
                        // read back a few lines below, so the two names must match.
                        ThreadStart backupThreadDelegate = delegate() { try { backupToVersion4568(); } catch (Exception backupEx) { backupError = backupEx; } };
                        Thread backupThread = new Thread(backupThreadDelegate);
                        backupThread.Start();
                        backupThread.Join();
                        if (backupError != null)
                            throw backupError;
                    }
                    //------------------------------ BACKUP ------------------------------


                    //---------------------- TRANSFORM -------------------------------

                    Version4ToVersion5Transformer v4 = new Version4ToVersion5Transformer();
                    // The nested transformer gets the re-exported XML plus the schema and
                    // transform control file locations from the shared settings.
                    v4.SetOperationalInformation(File.ReadAllText(m_LoggingDirectory + "v4_xml_backup.xml"));
                    v4.SchemaFilePath = jaltaRen.Configuration.EnterpriseServices.Settings.SettingsManager.Instance.GetSettings().ESConfigurationSettings.MccSchemaXSDLocation;
                    v4.TransformConfigFileLocation = jaltaRen.Configuration.EnterpriseServices.Settings.SettingsManager.Instance.GetSettings().ESConfigurationSettings.Version5TransformControlFileLocation.ToString();

                    logMessage("Database... Transform... to Version 5.0");

                    // Replaces the restored DataSet with the version 5 result that Tranform
                    // returns.
                    m_ds = v4.Tranform();

                    if (v4.Warnings != null && v4.Warnings.Length > 0)
                    {
                        m_warnings.AddRange(v4.Warnings);
                    }

                    //--------------------- - TRANSFORM END ------------------------------
                }
                catch (Exception ex)
                {
                    // Wraps every failure from loading, restore, backup or transform in a plain
                    // Exception carrying the TransformFailed text and the full original exception
                    // text.
                    throw new Exception(Resources.TransformFailed + "\n" + ex.ToString());
                }
                finally
                {
                    logMessage("Cleanup Objects...");

                    // Runs in finally, so the temporary database is detached after success and
                    // after failure alike.
                    lock (syncObject)
                    {
                        ThreadStart destroyThreadDelegate = delegate() { cleanUpObjects(); };
                        Thread destroyThread = new Thread(destroyThreadDelegate);
                        destroyThread.Start();
                        destroyThread.Join();
                    }
                }
            }
            else
            {
                // m_ds is returned as it stands, which is null unless an earlier call loaded it.
                logMessage("Failure to Transform");
            }
            return m_ds;
        }
        #endregion Interface Methods

        #region Private Methods

        /// <summary>
        /// Clears pooled connections, then attaches the database from its data and log files in the
        /// Database folder with a 300-second timeout. Afterwards it sets the connection string's
        /// Initial Catalog to that database. In override mode nothing is attached and the override
        /// string is used unchanged, so it must already target the right database.
        /// </summary>
        private void attachTempDB()
        {
            SqlConnection.ClearAllPools();

            if (m_isAutomated)
            {
                SqlConnection sqlCon = new SqlConnection(m_TempConnectionString);
                try
                {
                    logMessage("Attempting to attach " + m_pf_tempdb + ".");
                    logMessage("Database Directory is: " + m_DatabaseDirectory);
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = sqlCon;
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.CommandText = "sp_attach_db";
                    sqlCmd.Parameters.AddWithValue("@dbname", m_pf_tempdb);
                    sqlCmd.Parameters.AddWithValue("@filename1", m_DatabaseDirectory + "pf_tempdb_4568_Data.mdf");
                    sqlCmd.Parameters.AddWithValue("@filename2", m_DatabaseDirectory + "pf_tempdb_4568_Log.ldf");
                    sqlCmd.CommandTimeout = 300;

                    sqlCon.Open();
                    sqlCmd.ExecuteNonQuery();

                    m_AttachSuccessful = true;
                    logMessage(m_pf_tempdb + " successfully attached.");
                }
                catch (SqlException ex)
                {
                    // Error 262 is logged and rethrown as the PermissionDenied message, with the
                    // attach marked unsuccessful.
                    if (ex.Number == 262)
                    {
                        logMessage(ex.ToString() + " " + Resources.PermissionDenied);
                        m_AttachSuccessful = false;
                        throw new Exception(Resources.PermissionDenied);
                    }
                    else if (ex.Number == 1801)
                    {
                        logMessage(ex.ToString());
                        // Error 1801 is treated as a successful attach, so the run continues
                        // against the database that is already present.
                        m_AttachSuccessful = true;
                    }
                    else
                    {
                        logMessage("Failure to attach " + m_pf_tempdb + ". Error: " + ex.ToString());
                        // Any other SQL error is logged and rethrown, so the catalog switch below
                        // is not reached.
                        throw ex;
                    }

                }
                finally
                {
                    // The connection is closed and disposed on every path, including the rethrow
                    // paths.
                    if (sqlCon.State != ConnectionState.Closed)
                        sqlCon.Close();

                    sqlCon.Dispose();
                }

                // Reached only after a successful attach or error 1801. It keeps every other part
                // of the connection string and sets only Initial Catalog to pf_tempdb_4568.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(m_TempConnectionString);
                builder.InitialCatalog = m_pf_tempdb;
                m_TempConnectionString = builder.ToString();
            }
        }

        /// <summary>
        /// Creates and backs up to older version of database
        /// </summary>
        private void backupToVersion4568()
        {
            try
            {
                logMessage("Beginning Backup of Pre-4.5.68 Database. (" + DateTime.Now.TimeOfDay.ToString() + ")");

                // Exports the tables listed in the table list file from the temporary database
                // into v4_xml_backup.xml in the Logs folder.
                CreateBackupDataSet cds = new CreateBackupDataSet(m_TableListConfigLocation.ToString(), m_LoggingDirectory + "v4_xml_backup.xml", m_TempConnectionString);
                cds.CreateDataSet(true);

                logMessage("Backup Successful. (" + DateTime.Now.TimeOfDay.ToString() + ")");
            }
            catch (SqlException ex)
            {
                logMessage("exception occurred\n\n" + ex.Message.ToString());
                // Only SqlException is wrapped here, and other exceptions reach the thread
                // delegate unchanged.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        ///  Restores the db to its previous form using the updated DataSet (m_ds). It must be updated in the Tranform method.
        /// </summary>
        private void restoreToVersion4568()
        {
            logMessage("Beginning Restore of Pre-4.5.68 Database. (" + DateTime.Now.TimeOfDay.ToString() + ")");
            // Tables named in the exclusion list file are left out of the restore.
            RestoreDataSet cds = new RestoreDataSet(m_ds, m_TempConnectionString, m_TableExclusionListConfigLocation.ToString());
            cds.EnableDebugLogging = true;
            try
            {
                logMessage("Restore Mask - (" + m_WideOpenMask  + ")");
                cds.Restore(m_WideOpenMask);
                logMessage("Restore Successful. (" + DateTime.Now.TimeOfDay.ToString() + ")");              
            }
            catch (SqlException ex)
            {
                logMessage("SQL Exception Occurred\n\n" + ex.Message.ToString());
                throw new Exception(ex.ToString());
            }
            catch (InvalidOperationException ex)
            {
                logMessage("Invalid Operation Exception Occurred\n\n" + ex.Message.ToString());
                throw new Exception(ex.ToString());
            }
            catch (Exception)
            {
                // Other exception types are rethrown unchanged.
                throw;

            }
            // Restore can return without throwing, so a failure recorded in LastError is turned
            // into an exception here.
            if (cds.LastError != null)
            {
                logMessage(cds.LastError.ToString());
                throw new Exception(cds.LastError.ToString());
            }
        }

        /// <summary>
        /// Detaches the temporary database through sp_detach_db with skipchecks set. It connects
        /// with the default connection string rather than m_TempConnectionString, whose catalog was
        /// switched to the temporary database.
        /// </summary>
        private void cleanUpObjects()
        {
            if (m_isAutomated)
            {
                SqlConnection.ClearAllPools();
                SqlConnection sqlCon = new SqlConnection(jaltaRen.Configuration.EnterpriseServices.Properties.Settings.Default.DefaultSQLExpressString);
                try
                {
                    logMessage("Detach " + m_pf_tempdb + " database.");
                    SqlCommand sqlCmd = new SqlCommand("sp_detach_db", sqlCon);
                    sqlCon.Open();
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.AddWithValue("@dbname", m_pf_tempdb);
                    sqlCmd.Parameters.AddWithValue("@skipchecks", true);

                    sqlCmd.ExecuteNonQuery();
                    logMessage(m_pf_tempdb + " successfully detached.");
                }
                catch (SqlException)
                {

                }
                finally
                {
                    if (sqlCon.State != ConnectionState.Closed)
                    {
                        sqlCon.Close();
                    }
                    sqlCon.Dispose();
                }
            }
            else
            {
                logMessage(m_pf_tempdb + " will be detached by user.");
            }
            // Pools are cleared in both modes, so no pooled connection lingers after the
            // transform.
            SqlConnection.ClearAllPools();
        }

        /// <summary>
        /// A non-empty UpgradeOverride registry value switches to manual mode and becomes the
        /// connection string. The chosen string is then test-opened, and if that fails it is
        /// retried with its Data Source replaced by 127.0.0.1. The replacement is kept only if that
        /// second attempt connects, otherwise SQLServerUnavailable is thrown.
        /// </summary>
        private void validateClientSetup()
        {
            if (Registry.GetValue(m_RegistryKeyBase, "UpgradeOverride", string.Empty).ToString() != string.Empty)
            {
                logMessage("Upgrade Override Detected");
                m_isAutomated = false;
                m_TempConnectionString = Registry.GetValue(m_RegistryKeyBase, "UpgradeOverride", string.Empty).ToString();
                // The override string is logged only after its password has been masked.
                logMessage("Override Connection is " + hidePassword(m_TempConnectionString));
            }

            bool isConnectionValid = isConnectionStringValid(m_TempConnectionString);

            if (!isConnectionValid)
            {
                SqlConnectionStringBuilder scsb = new SqlConnectionStringBuilder(m_TempConnectionString);
                scsb.DataSource = "127.0.0.1";
                isConnectionValid = isConnectionStringValid(scsb.ToString());

                if (isConnectionValid)
                {
                    m_TempConnectionString = scsb.ToString();
                }
                else
                {
                    throw new Exception(string.Format(
                        Resources.SQLServerUnavailable.ToString(),
                        m_TempConnectionString));
                }
            }
        }

        /// <summary>
        /// Masks a non-empty password, for example "User ID=u;Password=p" is logged with
        /// Password=*****. A string the builder cannot parse yields an empty string instead of
        /// throwing.
        /// </summary>
        private static string hidePassword(string connectionString)
        {
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                if (builder.Password.Length > 0)
                    builder.Password = "*****";
                return builder.ToString();
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true only if a connection opens. Any exception, including one from a malformed
        /// string in the constructor, is logged and gives false, and the connection is always
        /// closed and disposed.
        /// </summary>
        private bool isConnectionStringValid(string connectionString)
        {
            bool returnValue = false;
            SqlConnection sqlCon = null;
            try
            {
                sqlCon = new SqlConnection(connectionString);
                sqlCon.Open();
                returnValue = true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} - {1}", "Connection failed", ex);
                returnValue = false;
            }
            finally
            {
                if (sqlCon != null)
                {
                    if (sqlCon.State != ConnectionState.Closed)
                    {
                        sqlCon.Close();
                    }
                    sqlCon.Dispose();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Adds a flat-format text log in the Logs folder named Pre45Transform_ followed by year,
        /// month and day. A failure while setting it up is ignored, so construction continues and
        /// the start line is still logged.
        /// </summary>
        private void configureLogging()
        {
            try
            {
                TextLogger infoWarningErrorCriticalLogger = new TextLogger(m_LoggingDirectory + "Pre45Transform_" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + ".log", 10000000, 2);
                infoWarningErrorCriticalLogger.UseFlatFileFormat = true;

                // The text logger receives Information and every level above it (warnings, errors).
                Logger.Detailed.AddLoggerMedium(Level.Information, infoWarningErrorCriticalLogger, string.Empty);
            }
            catch (Exception)
            {
            }
            Logger.Log(Level.Information, "{0} - {1}", "*******************Starting********************", "Pre-4.5.68 Transform has begun");
        }

        /// <summary>
        /// Every step message goes to MessageManager at verbose level with a fixed transformer
        /// prefix.
        /// </summary>
        private void logMessage(string message)
        {
            MessageManager.LogVerbose("[Pre4568 Transformer] - " + message);
        }

        #endregion Private Methods
    }
}
