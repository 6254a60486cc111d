/*
 * Runs a set of health checks and reports each result either straight to the alarm client or into
 * the shared external data store. The checks cover IIS service state, MSMQ reachability, SQL
 * connectivity and database size. Evaluate is the entry point: each check supplies its alarm id,
 * classifier and routing flags, and its IsAlerting does the work. The checks log and swallow their
 * own exceptions; except for the database size check, a failure counts as alerting. State lives in
 * static fields, so the most recently constructed GeneralAlarms decides what every instance
 * evaluates.
 */
using System;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.ServerAgent.Properties;
using jaltaRen.Monitoring.ServerAgent.ServiceMonitoring;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    class GeneralAlarms
    {
        private static IAlarmCheck[] mAlarmChecks;
        private static IAlarmClient mAlarmClient;
        private static IExternalDataStore mExternalDataStore;
        private static bool mIsEnterpriseServer;

        internal GeneralAlarms(bool isEnterpriseServer, IExternalDataStore externalDataStore, IAlarmClient alarmClient, IAlarmCheck[] alarmChecks)
        {
            mAlarmChecks = alarmChecks;
            mExternalDataStore = externalDataStore;
            mAlarmClient = alarmClient;
            mIsEnterpriseServer = isEnterpriseServer;
        }

        /// <summary>
        /// Each SQL check gets its own connection object from ConnectionUtilty; the two size checks
        /// differ only in the database they name.
        /// </summary>
        internal GeneralAlarms(bool isEnterpriseServer) : this(isEnterpriseServer, new ExternalDataStoreShim(), new AsyncAlarmShim(),
            new IAlarmCheck[] { new IisAlarmCheck(), new MsmqAlarmCheck(), new SqlConnectionAlarmCheck(), new SqlDbSizeAlarmCheck("ZENVAFENData"), new SqlDbSizeAlarmCheck("ZENVAFENStatisticalData") })
        {
        }

        /// <summary>
        /// On a non-enterprise server only checks with AlertOnRemoteServer run. Among the defaults
        /// that is just MsmqAlarmCheck, which is also the only one with AlertAsync false, so it
        /// lands in the external data store as 1 or 0. The others are posted through the alarm
        /// client with no metadata.
        /// </summary>
        public void Evaluate()
        {
            mAlarmChecks.ForEach(alm =>
                                 {
                                     if (mIsEnterpriseServer || alm.AlertOnRemoteServer)
                                     {
                                         if (alm.AlertAsync)
                                             mAlarmClient.PostGeneralAlarm(alm.AlarmIdentifier, alm.Classifier, alm.IsAlerting(), null);
                                         else
                                             mExternalDataStore.SetValue(alm.AlarmIdentifier, alm.Classifier, alm.IsAlerting());
                                     }
                                 });
        }
    }

    internal class IisAlarmCheck : IAlarmCheck
    {
        private static readonly string serviceName = "W3SVC";

        private readonly IServiceControllerWrapper serviceController;
        internal IisAlarmCheck(IServiceControllerWrapper ServiceController)
        {
            serviceController = ServiceController;
        }

        internal IisAlarmCheck() : this(new ServiceControllerWrapper(serviceName))
        {
        }

        #region Implementation of IAlarmCheck

        public string Classifier
        {
            get { return "IIS Error"; }
        }

        public Guid AlarmIdentifier
        {
            get { return AlarmIdentifiers.IisProblem; }
        }

        public bool AlertOnRemoteServer
        {
            get { return false; }
        }
        public bool AlertAsync
        {
            get { return true; }
        }

        /// <summary>
        /// Any status other than Running, such as Stopped, StartPending or Paused, counts as
        /// alerting. If the status cannot be read at all, the error is logged and the check alerts
        /// as well.
        /// </summary>
        public bool IsAlerting()
        {
            try
            {
                return !(serviceController.GetServiceStatus() == System.ServiceProcess.ServiceControllerStatus.Running);
            }
            catch (Exception ex)
            {
                Logger.Log(new ZenvafenSystemMessage("SMA0004", "Unable to connect to IIS",
                                                "This message means that there was an issue with the IIS service on the server. Please check the status of the World Wide Web Publishing Service.",
                                                Level.Warning, 4, TimeSpan.FromHours(1.0)), ex);
                return true;
            }
        }
        #endregion
    }

    internal class MsmqAlarmCheck : IAlarmCheck
    {
        private readonly IMessageQueueWrapper mMessageQueueWrapper;
        internal MsmqAlarmCheck(IMessageQueueWrapper messageQueueWrapper)
        {
            mMessageQueueWrapper = messageQueueWrapper;
        }

        internal MsmqAlarmCheck() : this(new MessageQueueWrapper())
        {
        }

        #region Implementation of IAlarmCheck

        public Guid AlarmIdentifier
        {
            get { return AlarmIdentifiers.MsmqProblem; }
        }

        public string Classifier
        {
            // Keyed by machine name, so its entries in the external data store are per host.
            get { return Environment.MachineName; }
        }

        public bool AlertOnRemoteServer
        {
            get { return true; }
        }
        public bool AlertAsync
        {
            get { return false; }
        }


        /// <summary>
        /// Only whether the call throws matters: Any forces the lookup and its result is discarded,
        /// so a machine with zero private queues is healthy.
        /// </summary>
        public bool IsAlerting()
        {
            try
            {
                mMessageQueueWrapper.GetPrivateQueues().Any();
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(new ZenvafenSystemMessage("SMA0005", "Unable to connect to MSMQ", "This message means that there was an issue connecting to MSMQ on the local host.",
                                                Level.Warning, 4, TimeSpan.FromHours(1.0)), ex);
                return true;
            }
        }
        #endregion
    }

    internal class SqlConnectionAlarmCheck : IDbAlarmCheck
    {
        private readonly System.Data.IDbConnection mDbConnection;

        internal SqlConnectionAlarmCheck(System.Data.IDbConnection dbConnection)
        {
            mDbConnection = dbConnection;
        }

        internal SqlConnectionAlarmCheck() : this(jaltaRen.DataAccess.ConnectionUtilty.CreateConnection())
        {
        }

        #region Implementation of IAlarmCheck

        public Guid AlarmIdentifier
        {
            get { return AlarmIdentifiers.SqlProblem; }
        }

        public string Classifier
        {
            // Database comes from the connection, so the classifier names whatever database the
            // connection string selects.
            get { return string.Format("{0} Database Connection Error", Database); }
        }

        public bool AlertOnRemoteServer
        {
            get { return false; }
        }

        public bool AlertAsync
        {
            get { return true; }
        }

        public string Database
        {
            get { return mDbConnection.Database; }
        }


        /// <summary>
        /// Starts as alerting and clears only when the connection opens and the trivial query
        /// returns a row. An open failure, a non-Open state or an empty result all leave it true.
        /// </summary>
        public bool IsAlerting()
        {
            bool retValue = true;
            System.Data.IDbConnection connection = null;
            try
            {
                // The same connection object is used on every call; closing it in finally lets the
                // next Evaluate open it again.
                connection = mDbConnection;
                connection.Open();
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.Connection = connection;
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandText = "Select GetDate()";
                        using (System.Data.IDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                                retValue = false;  // no errors

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(new ZenvafenSystemMessage("SMA0006", "Unable to connect to SQL", "This message means that there was an issue connecting to SQL on the local host.",
                                                Level.Warning, 4, TimeSpan.FromHours(1.0)), ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            return retValue;
        }
        #endregion
    }

    internal class SqlDbSizeAlarmCheck : IDbAlarmCheck
    {
        private readonly System.Data.IDbConnection mDbConnection;
        private readonly string mDatabase;

        internal SqlDbSizeAlarmCheck(System.Data.IDbConnection dbConnection, string database)
        {
            mDbConnection = dbConnection;
            mDatabase = database;
        }

        internal SqlDbSizeAlarmCheck(string database) : this(jaltaRen.DataAccess.ConnectionUtilty.CreateConnection(), database)
        {
        }

        #region Implementation of IAlarmCheck

        public Guid AlarmIdentifier
        {
            // Shares SqlProblem with SqlConnectionAlarmCheck; the classifier keeps the checks
            // apart, one per database.
            get { return AlarmIdentifiers.SqlProblem; }
        }

        public string Classifier
        {
            get { return string.Format("{0} Database size", Database); }
        }

        /// <summary>
        /// Read from the application settings each time a check runs.
        /// </summary>
        private static int DatabaseSizeThreshold => Settings.Default.DatabaseDiskSizePercentageThreshold;

        public bool AlertOnRemoteServer
        {
            get { return false; }
        }

        public bool AlertAsync
        {
            get { return true; }
        }

        public string Database
        {
            get { return mDatabase; }
        }

        /// <summary>
        /// Unlike the connection check, this starts as not alerting, so any failure, including a
        /// connection error or a missing procedure, is logged and reported as not alerting. Only a
        /// scalar that parses as 0 raises the alarm.
        /// </summary>
        public bool IsAlerting()
        {
            bool retValue = false;
            System.Data.IDbConnection connection = null;
            try
            {
                connection = mDbConnection;
                connection.Open();
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    using (var cmd = connection.CreateCommand())
                    {
                        // The database name is bracket-quoted with any ']' doubled, so a]b becomes
                        // [a]]b], and a null name gives []. The threshold travels as a parameter
                        // rather than as text.
                        cmd.CommandText = $"EXECUTE [{(Database ?? string.Empty).Replace("]", "]]")}].dbo.proc_CheckCriticalDiskSpace @threshold";
                        var thresholdParameter = cmd.CreateParameter();
                        thresholdParameter.ParameterName = "@threshold";
                        thresholdParameter.Value = DatabaseSizeThreshold;
                        cmd.Parameters.Add(thresholdParameter);
                        int result;
                        // A null scalar makes ToString throw and ends in the catch. DBNull or
                        // non-numeric text fails TryParse and leaves the result false.
                        if (int.TryParse(cmd.ExecuteScalar().ToString(), out result) && result == 0)
                        {
                            retValue = true;  // database exceeded size percentage
                            Logger.Log(Level.Debug, "Database [{0}] has has exceeded {1} percent of the maximum size", Database, DatabaseSizeThreshold);
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(new ZenvafenSystemMessage("SMA0007", "SQL Database disk size threshold", "This message means that there a SQL database has grown too large on disk.",
                                                Level.Exception, 1, TimeSpan.FromHours(24.0)), ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            return retValue;
        }
        #endregion
    }
}
