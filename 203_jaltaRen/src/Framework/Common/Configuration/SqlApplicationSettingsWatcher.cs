/*
 * Keeps a process-wide list of settings rows for the entry assembly, loaded from a SQL table and
 * refreshed through SqlDependency query notifications. StartMonitoring runs LoadFromSqlAndMonitor,
 * which registers a dependency, runs the query and merges the rows into a copy that replaces
 * ApplicationSettings. A notification fires once, so OnSqlSettingsChanged loads again to
 * re-subscribe: with a reload and a SettingsChanged event on data changes, without a reload on
 * timeouts, after a 30 second pause on object or system sources, and not at all on other sources.
 * One lock object guards both instance creation and each load.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Configuration
{


    public class SqlApplicationSettingsWatcher
    {
        private static object mSyncObject = new object();
        /// <summary>
        /// Seconds passed to SqlDependency; when they pass without a change, a Timeout notification
        /// arrives and the subscription is renewed.
        /// </summary>
        const int mNotificationQueryTimeout = 150;
        private static SqlApplicationSettingsWatcher mInstance;

        public static SqlApplicationSettingsWatcher Instance
        {
            get
            {
                // The lock makes concurrent first calls create a single instance.
                lock (mSyncObject)
                {
                    if (mInstance == null)
                    {
                        mInstance = new SqlApplicationSettingsWatcher();
                    }
                }

                return mInstance;
            }
        }


        private SqlApplicationSettingsWatcher()
        {
            // The connection string comes from the application's own settings file, and rows are
            // selected by the entry assembly's name.
            SqlConnectionString = Properties.Settings.Default.ApplicationSettingsSqlConnectionString;
            ApplicationName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            ApplicationSettings = new List<ApplicationSetting>();
            
        }

        public event EventHandler<EventArgs> SettingsChanged;

        public string SqlConnectionString { get; set; }
        public string ApplicationName { get; set; }

        public List<ApplicationSetting> ApplicationSettings { get; set; }


        /// <summary>
        /// True only after a load has subscribed and read successfully; any failure sets it false.
        /// </summary>
        public bool IsMonitoring { get; private set; }

        public void StartMonitoring()
        {
            if (!IsMonitoring)
            {
                LoadFromSqlAndMonitor(true);
            }


        }

        /// <summary>
        /// With aLoadData false the query still runs, because running it is what registers the
        /// notification, but the rows are ignored.
        /// </summary>
        private void LoadFromSqlAndMonitor(bool aLoadData)
        {
            lock (mSyncObject)
            {
                Common.Logging.Logger.Log(Level.Info,"SqlSettingsWatcher: Subscribing to query notifications for sql based application settings. LoadData= {0}",aLoadData);
                // See http://msdn.microsoft.com/en-us/library/Aa964598.aspx
                string connectionString = SqlConnectionString;
                // Query notifications need an explicit column list and a schema-qualified table
                // name, so the statement is kept in this form.
                string queryString = "SELECT Application,SectionGroup,Name,Value FROM dbo.tblApplicationConfigurationSettings where Application = @Application";


                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand(queryString, connection))
                    {
                        // A null application name is sent as DBNull, and comparing with NULL
                        // matches no row.
                        command.Parameters.AddWithValue("@Application", (object)ApplicationName ?? DBNull.Value);

                        try
                        {
                            // Create the dependency
                            SqlDependency dependency = new SqlDependency(command, null, mNotificationQueryTimeout);

                          
                            // Starts the notification listener for this connection string, which
                            // must be running before notifications can arrive; it is called on
                            // every load.
                            SqlDependency.Start(connectionString);
                            dependency.OnChange += OnSqlSettingsChanged;



                            // Go get the data
                            connection.Open();
                            // Executing the command is what registers the subscription bound to
                            // the dependency above.
                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                if (aLoadData)
                                {
                                    // Changes are made on a copy that replaces the list when done,
                                    // so readers enumerating the current list never see it change.
                                    List<ApplicationSetting> settings = new List<ApplicationSetting>(ApplicationSettings);
                                    while (reader.Read())
                                    {
                                        string appName = reader["Application"].ToString();
                                        string sectionGroup = reader["SectionGroup"].ToString();
                                        string name = reader["Name"].ToString();
                                        string value = reader["Value"].ToString();

                                        // A second filter on the client, ignoring letter case.
                                        if (appName.ToLower() == ApplicationName.ToLower())
                                        {
                                            // Rows match existing settings by Name alone: rows (A,
                                            // X, 1) and (B, X, 2), read in that order, leave one
                                            // setting X in group B with value 2.
                                            ApplicationSetting oldSetting =
                                                settings.Where(p => p.Name == name).FirstOrDefault();

                                            ApplicationSetting newSetting = new ApplicationSetting()
                                                {
                                                    Name = name, Value = value, SectionGroup = sectionGroup
                                                };

                                            // Settings are only added or replaced, never removed,
                                            // so a row deleted in SQL keeps its last value in the
                                            // list.
                                            if (oldSetting == null)
                                            {
                                                settings.Add(new ApplicationSetting()
                                                    {Name = name, Value = value, SectionGroup = sectionGroup});
                                            }
                                            else
                                            {
                                                int index = settings.IndexOf(oldSetting);
                                                settings[index] = newSetting;
                                            }
                                        }
                                    }
                                    ApplicationSettings = settings;
                                }
                            }

                            this.IsMonitoring = true;
                        }
                        catch (Exception e)
                        {
                            ZenvafenSystemMessage msg = new ZenvafenSystemMessage("CFGXXXX",
                                "Application Settings Monitoring Failure", e.ToString(), Level.Warning);
                            msg.Log();
                            // Errors are logged as warnings, and no retry is attempted from here.
                            this.IsMonitoring = false;
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Raises SettingsChanged with a null sender and empty arguments.
        /// </summary>
        private void OnSettingsChange()
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<EventArgs> handler = SettingsChanged;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }


        /// <summary>
        /// Runs on the thread that delivers the notification and holds it for any reload or pause.
        /// </summary>
        private void OnSqlSettingsChanged(object aSender, SqlNotificationEventArgs aArgs)
        {
            Common.Logging.Logger.Log(Level.Verbose,"SqlSettingsWatcher: Application Settings Monitoring change notification received. INFO: {0} SOURCE: {1} TYPE: {2}",aArgs.Info,aArgs.Source,aArgs.Type);
            try
            {
                if (aArgs.Source == SqlNotificationSource.Data)
                {
                    Common.Logging.Logger.Log(Level.Info,"SqlSettingsWatcher: Data changed in sql. Reloading data");
                    // The data has been changed - reload it.
                    LoadFromSqlAndMonitor(true);
                    // Raised after the reload so handlers read the new list.
                    this.OnSettingsChange();

                }
                else if (aArgs.Source == SqlNotificationSource.Timeout || aArgs.Source == SqlNotificationSource.Client)
                {
                    // This came from the client. Possibly a timeout or we disposed
                    // of the SqlDependency. Just re-establish the dependency.

                    Common.Logging.Logger.Log(Level.Verbose,"SqlSettingsWatcher: Timeout - Resubscribe");
                    // Clearing the flag first keeps it false while the subscription is renewed,
                    // and it stays false if renewal fails.
                    this.IsMonitoring = false;
                    LoadFromSqlAndMonitor(false);
                }
                else if (aArgs.Source == SqlNotificationSource.Object || aArgs.Source == SqlNotificationSource.Data || aArgs.Source == SqlNotificationSource.System)
                {
                    ZenvafenSystemMessage pausedMsg = new ZenvafenSystemMessage("CFGXXXX", "Application Settings Monitoring Paused",
                        Level.Warning);
                    pausedMsg.Log();

                    this.IsMonitoring = false;
                    // Blocks the notification thread for 30 seconds, then re-subscribes without
                    // reloading.
                    Thread.Sleep(30000);
                    LoadFromSqlAndMonitor(false);
                }
                else if (aArgs.Source == SqlNotificationSource.Statement || aArgs.Source == SqlNotificationSource.Environment || aArgs.Source == SqlNotificationSource.Execution || aArgs.Source == SqlNotificationSource.Unknown)
                {
                    this.IsMonitoring = false;
                    ZenvafenSystemMessage failureMsg = new ZenvafenSystemMessage("CFGXXXX", "Application Settings Monitoring Failure",
                        aArgs.ToString(), Level.Warning);
                    failureMsg.Log();


                }
            }
            catch (Exception e)
            {
                ZenvafenSystemMessage msg = new ZenvafenSystemMessage("CFGXXXX", "Application Settings Monitoring Failure",
                    e.ToString(), Level.Warning);
                msg.Log();
                this.IsMonitoring = false;
            }



        }




    }

}
