/*
 * Prepares the application database during install or upgrade, and does nothing in uninstall mode.
 * It first makes sure the database exists. It then runs the numbered create scripts once, runs the
 * statistical data script and writes the configured authentication type. CreateDatabase builds the
 * database from the bundled create script on a local server, or with a plain CREATE DATABASE
 * otherwise. It then points the shared connection string settings at the target catalog and polls
 * until a connection works. The enterprise configuration table marks a database whose create
 * scripts have already run, and failures collect in mErrors, which Process's finally block turns
 * into error detail.
 */
using DraleLio.Installer.Core.Actions.SqlTasks;
using DraleLio.Installer.Core.Data;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Wrappers;
using jaltaRen.BAL.Settings;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.FileReaderWriter;
using jaltaRen.Framework.Common.Logging;
using System;
using System.IO;
using System.Threading;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace DraleLio.Installer.Core.Actions.SqlTasks
{
    public class ExecuteSqlCreateScriptsTask : BaseActionTask
    {
        #region constants

        /// <summary>
        /// Folder under the SQL directory that holds the create scripts; the file names below are
        /// combined with it, e.g. SqlDir\Create Scripts\6 Views.sql.
        /// </summary>
        public const String cCreatescripts = @"Create Scripts";
        /// <summary>
        /// Used only for a local create: its text is rewritten with the configured database name
        /// and the SQL directory before it runs against master.
        /// </summary>
        public const String cCreateccmdata = @"CreateZENVAFENData.sql";
        public const String c2Tablespkeysindexes = @"2 TablesPkeysIndexes.sql";
        public const String c3Foreignkeyconstraints = @"3 ForeignKeyContraints.sql";
        public const String c4Triggers = @"4 Triggers.sql";
        public const String c5Functions = @"5 Functions.sql";
        public const String c6Views = @"6 Views.sql";
        public const String c7Procedures = @"7 Procedures.sql";
        public const String c8Procedures6120 = @"8 Procedures 6120.sql";
        public const String c9Inserts = @"9 Inserts.sql";
        public const String c10UspScripts = @"10 usp_scripts.sql";
        public const String c11UspScriptscustom = @"11 usp_scriptsCustom.sql";
        /// <summary>
        /// Its existence means the create scripts have already run; it is also the table updated
        /// with the authentication type.
        /// </summary>
        public const String cEnterprisetable = "tblEnterpriseConfig_Enterprise";
        public const String cCreateStatDataScript = "CreateZENVAFENStatisticalData.sql";
        #endregion

        private readonly ISqlExecutionWrapper mSqlExecutionWrapper;
        private readonly IFileReaderWriter mFileReaderWriter;
        private readonly INTSecurityWrapper mNTSecurityWrapper;

        /// <summary>
        /// Default constructor; the three-argument overload accepts other SQL, file and NT security
        /// wrappers.
        /// </summary>
        public ExecuteSqlCreateScriptsTask() : this(new SqlExecutionWrapper(), new FileReaderWriter(), new NTSecurityWrapper())
        {
        }

        public ExecuteSqlCreateScriptsTask(ISqlExecutionWrapper aSqlExecutionWrapper, IFileReaderWriter aFileReaderWriter, INTSecurityWrapper aNTSecurityWrapper)
        {
            mSqlExecutionWrapper = aSqlExecutionWrapper;
            mFileReaderWriter = aFileReaderWriter;
            mNTSecurityWrapper = aNTSecurityWrapper;
        }

        /// <summary>
        /// The steps run in a fixed order, and database creation comes first because it sets the
        /// shared connection string to the target catalog before any script runs. An exception from
        /// creation, a create script or the statistical data script ends the run in the catch,
        /// which records a Retry message, and ConfigureErrorDetail then turns mErrors into the
        /// task's error detail.
        /// </summary>
        public override void Process()
        {
            Logger.Log(Level.Debug, "Started ExecuteSqlCreateScriptsTask");
            ClearErrorDetail();

            if (GlobalData.ConfigurationData.UninstallMode)
            {
                Logger.Log(Level.Debug, "Execute sql create scripts will not run on uninstall.");
                return;
            }

            try
            {
                NotifyAndLog(Level.Debug, "Detecting database status");
                mSqlExecutionWrapper.ClearAllPools();
                //initialize the DB (for the first time)
                CreateDatabase();

                //check if scripts have already run. 
                NotifyAndLog(Level.Debug, "Testing database connection");
                Logger.Log(Level.Debug, "Check if scripts have already been run");
                // A database without the enterprise table gets every script; an existing one goes
                // straight to the statistical data and authentication steps, so rerunning the task
                // does not reapply these scripts.
                if (!CheckIfCreateScriptsHaveAlreadyRan())
                {
                    //if scripts HAVNT already run, run all of them.
                    Logger.Log(Level.Debug, "Clearing Last Script Run Registry Key");
                    // Blanked before a full run so the recorded last script starts empty for the
                    // newly built database.
                    SettingsServerWrapper.LastScriptRun = String.Empty;

                    Logger.Log(Level.Debug, "The scripts have not been run yet. Running Now");
                    String strSqlFilePath = Path.Combine(SettingsServerWrapper.SqlDir, cCreatescripts);

                    NotifyAndLog(Level.Debug, @"Indexing primary keys");
                    // Scripts run in file-number order starting at 2; an exception from any one
                    // skips the rest and goes to the catch in Process, leaving the earlier scripts
                    // applied.
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c2Tablespkeysindexes));

                    NotifyAndLog(Level.Debug, @"Setting foreign key constraints");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c3Foreignkeyconstraints));

                    NotifyAndLog(Level.Debug, @"Creating triggers");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c4Triggers));

                    NotifyAndLog(Level.Debug, @"Creating functions");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c5Functions));

                    NotifyAndLog(Level.Debug, @"Creating views");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c6Views));

                    NotifyAndLog(Level.Debug, @"Creating procedures");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c7Procedures));

                    NotifyAndLog(Level.Debug, @"Creating additional procedures");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c8Procedures6120));

                    NotifyAndLog(Level.Debug, @"Creating inserts");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c9Inserts));

                    NotifyAndLog(Level.Debug, @"Creating USP scripts");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c10UspScripts));

                    NotifyAndLog(Level.Debug, @"Creating custom USP scripts");
                    mSqlExecutionWrapper.RunScripts(Path.Combine(strSqlFilePath, c11UspScriptscustom));
                }
                else
                {
                    Logger.Log(Level.Debug, "Sql Create scripts already run.");
                }

                // Runs on every non-uninstall pass, whether or not the create scripts ran this
                // time.
                CreateZENVAFENStatisticalDatabase();

                // Failures here are only logged inside UpdateAuthenticationMode, so they never
                // fail the task.
                UpdateAuthenticationMode();

                Logger.Log(Level.Debug, "Finished ExecuteSqlCreateScriptsTask");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to execute sql create scripts: {0}", ex);
                // When database creation fails, this message follows the one added in
                // CreateDatabase's catch, because that catch rethrows.
                mErrors.AppendLine("Exception caught while attempting to execute sql create scripts. Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Reports progress as the task name followed by the message in parentheses, e.g. name
        /// "Sql" and message "Creating views" give "Sql (Creating views)"; the level argument does
        /// not change the output.
        /// </summary>
        public void NotifyAndLog(Level level, String message)
        {
            NotifyTaskProgressStatus(String.Format("{0} ({1})", Name, message), true);
        }

        /// <summary>
        /// True when the enterprise table exists in the configured database, which is taken to mean
        /// all create scripts have run.
        /// </summary>
        private bool CheckIfCreateScriptsHaveAlreadyRan()
        {
            return mSqlExecutionWrapper.CheckTablesExists(cEnterprisetable, DefaultSettingsWrapper.DatabaseName);
        }


        /// <summary>
        /// Any failure is wrapped in an exception naming the script, so Process's catch logs it
        /// with that context and fails the task.
        /// </summary>
        private void CreateZENVAFENStatisticalDatabase()
        {
            try
            {
                NotifyAndLog(Level.Debug, "Creating statistical data");
                mSqlExecutionWrapper.RunScript(cCreateStatDataScript);
            }
            catch (Exception e)
            {
                throw new Exception("CreateZENVAFENStatisticalData.sql Failed", e);
            }
        }

        private void UpdateAuthenticationMode()
        {

            try
            {
                // The authentication type's integer value is written to every row of the
                // enterprise table, since the update has no WHERE clause.
                var serviceCreds = GlobalData.ConfigurationData.GetDataForType<ServiceCredsData>();
                var authType = serviceCreds.AuthType;

                ConnectionStringBuilder lConnectionStringBuilder = new ConnectionStringBuilder(SettingsServerWrapper.ConnectionString);
                // Targets the configured catalog. The existence checks below use
                // DefaultSettingsWrapper.DatabaseName.
                lConnectionStringBuilder.InitialCatalog = DefaultSettingsWrapper.DatabaseName;

                // The update is attempted only when both the database and the enterprise table
                // exist; otherwise nothing is written and no error is raised.
                if (mSqlExecutionWrapper.DoesDBExist(DraleLio.Installer.Core.Utilities.Wrappers.DefaultSettingsWrapper.DatabaseName) &&
                    mSqlExecutionWrapper.CheckTablesExists(cEnterprisetable, DefaultSettingsWrapper.DatabaseName))
                {
                    Logger.Log(Level.Debug, "Setting Authentication Mode in database. AuthenticationType is {0}", Enum.GetName(typeof(jaltaRen.Common.AuthenticationType), serviceCreds.AuthType));

                    // Example: an authentication type with value 2 gives "Update
                    // tblEnterpriseConfig_Enterprise Set AuthenticationType = 2".
                    var script = String.Format("Update {0} Set AuthenticationType = {1}", cEnterprisetable, (int)authType);
                    mSqlExecutionWrapper.ExecuteScript(script, lConnectionStringBuilder.ConnectionString);
                }

            }
            catch (Exception e)
            {
                // Logged but not added to mErrors, so the task can still succeed.
                Logger.Log(Level.Error, "Error setting Authentication Mode in database. {0}", e);
            }
        }


        /// <summary>
        /// Creates the database if it is missing. The finally block then points the settings
        /// connection string and ConnectionUtilty at the database catalog, whether or not creation
        /// succeeded. Last, it polls for a valid connection. Creation errors add a message and are
        /// rethrown to Process, while a connection that never becomes valid is only logged.
        /// </summary>
        private void CreateDatabase()
        {
            ConnectionStringBuilder lMasterConnectionStringBuilder = null;
            try
            {
                lMasterConnectionStringBuilder = new ConnectionStringBuilder(SettingsServerWrapper.ConnectionString);
                // Creation statements run against master because the target database may not exist
                // yet.
                lMasterConnectionStringBuilder.InitialCatalog = @"master";

                if (!mSqlExecutionWrapper.DoesDBExist(DefaultSettingsWrapper.DatabaseName))
                {
                    Logger.Log(Level.Debug, "Database does not exist, Creating {0}", DefaultSettingsWrapper.DatabaseName);

                    // CCMA-100- Create the Database at the path where sql files are located for local upgrades

                    Boolean lIsLocal = mSqlExecutionWrapper.IsLocal(lMasterConnectionStringBuilder.DataSource);
                    Boolean lLocalDatabaseCreated = false;
                    // Local servers get the bundled create script so the database files go in the
                    // SQL directory; any failure here is logged and falls through to the plain
                    // create below.
                    if (lIsLocal)
                    {
                        try
                        {
                            Logger.Log(Level.Debug, "Creating the Database to {0}", SettingsServerWrapper.SqlDir);
                            // Grants the Network Service account rights on the SQL directory; any
                            // failure here is logged and ignored so the create still goes ahead.
                            try
                            {
                                //add permissions on sql directory for the db source
                                mNTSecurityWrapper.SetPermissionsForFolder(SettingsServerWrapper.SqlDir, System.Security.Principal.WellKnownSidType.NetworkServiceSid);
                            }
                            catch (System.Security.Principal.IdentityNotMappedException)
                            {
                                Logger.Log(Level.Debug, "System is running Windows 2000, do not need to set permission for Network Service.");
                            }
                            catch (Exception e)
                            {
                                Logger.Log(Level.Debug, "This is in case it's a different error.  If this is running on Windows 2000, ignore, otherwise please investigate the error: {0}", e);
                            }
                            // The script text is edited in memory: the resource database name is
                            // replaced with the configured name, then the default install folder
                            // path with the SQL directory.
                            String lScriptContent = mFileReaderWriter.ReadFileToEnd(System.IO.Path.Combine(new String[] { Path.Combine(SettingsServerWrapper.SqlDir, cCreatescripts, cCreateccmdata) }));
                            lScriptContent = lScriptContent.Replace(Properties.Resources.ZENVAFENDataDatabaseName, DefaultSettingsWrapper.DatabaseName);

                            // A trailing backslash is added so the replaced path keeps its
                            // separator before file names, e.g. D:\Sql becomes D:\Sql\.
                            var SqlDir = SettingsServerWrapper.SqlDir;
                            //final slash gets removed on set path to the Sql Dir if local host backslash at the end if there isn't one
                            if (!SqlDir.EndsWith("\\"))
                            {
                                SqlDir += "\\";
                            }
                            lScriptContent = lScriptContent.Replace(@"C:\Program Files\jaltaRen Software Inc\ZENVAFEN\Database\", SqlDir);
                            mSqlExecutionWrapper.ExecuteScript(lScriptContent, lMasterConnectionStringBuilder.ConnectionString);
                            // True means the local create worked, and it stops
                            // the remote create below.
                            lLocalDatabaseCreated = true; //It was done as a local DB, no need to do it again as a remote.
                            Logger.Log(Level.Debug, "Database created successfully");
                        }
                        catch (Exception Ex)
                        {
                            Logger.Log(Level.Error, "Create Database failed locally with specified file path. {0}", Ex);
                            lLocalDatabaseCreated = false;
                        }
                    }
                    if (!(lIsLocal && lLocalDatabaseCreated))  // If local db was created above, for the sake of code readability, this CIF block will not happen)
                    {
                        Logger.Log(Level.Debug, "Creating Remote Database in default location");
                        // Closing brackets are doubled so the name stays inside the bracketed
                        // identifier, e.g. a]b becomes [a]]b]; a null name becomes empty, and the
                        // go line ends the batch.
                        mSqlExecutionWrapper.ExecuteScript(String.Format("Create Database [{0}]\ngo", (DefaultSettingsWrapper.DatabaseName ?? String.Empty).Replace("]", "]]")), lMasterConnectionStringBuilder.ConnectionString);
                        Logger.Log(Level.Debug, "Database created successfully");
                    }
                }
                else
                {
                    Logger.Log(Level.Info, "Database already exists.");
                }
            }
            catch (Exception)
            {
                // Rethrown after recording, so Process's catch adds its Retry message too and the
                // remaining steps are skipped.
                mErrors.AppendLine("Error creating database.");
                throw;
            }
            finally
            {
                Logger.Log(Level.Debug, "Resetting Connection String to Initial Catalog = ZENVAFENData");
                // Runs on success and failure alike, so later connections target the configured
                // database rather than master.
                lMasterConnectionStringBuilder.InitialCatalog = DefaultSettingsWrapper.DatabaseName;
                SettingsServerWrapper.ConnectionString = lMasterConnectionStringBuilder.ConnectionString;
                ConnectionUtilty.SetConnectionString(lMasterConnectionStringBuilder.ConnectionString, false);
            }

            //verify we can connect to the db, in the event we are connecting from a client to a db that might not be created yet (i.e. dependencies that need to be satisfied)
            Boolean connectionSucceeded = false;
            // The loop bound is inclusive, so it makes SqlConnectionNumberOfChecks + 1 attempts
            // and sleeps after each failed one, the last included; with 3 checks and 5 seconds
            // that is up to 4 attempts and 20 seconds of waiting.
            for (int i = 0; i <= Properties.Settings.Default.SqlConnectionNumberOfChecks; i++)
            {
                Boolean lIsValid = mSqlExecutionWrapper.IsSqlConnectionValid();

                if (lIsValid)
                {
                    connectionSucceeded = true;
                    break;
                }

                Thread.Sleep(1000 * Properties.Settings.Default.SqlConnectionSecondsToWaitBetweenChecks);
            }

            // Only logged; nothing is added to mErrors, so Process carries on to the script steps.
            if (!connectionSucceeded)
            {
                Logger.Log(Level.Error, String.Format("Error getting a valid connection to Sql for {0}", DefaultSettingsWrapper.DatabaseName));
            }
       }
    }
}
