/*
 * Keeps a SQL Server recovery catalog of real-time contact center state and lets callers read it
 * back. The constructor builds one connection string for the fixed recovery catalog. If asked to,
 * it creates the database when it is missing, then builds a reader and a writer that share that
 * string. Each public getter passes a reader method to GetSingleRecord or GetEnumerable, and each
 * updater passes a writer method to UpdateRecord. These wrappers log any exception and swallow it,
 * so a failed read returns the type's default value (null for the list and dictionary results) and
 * a failed write returns normally. GetVisualQueueRecords alone does its own merging, adding device
 * attributes onto the visual queue snapshot records.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Interfaces;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.CallControl.Events;

namespace RTStatsSnapshot
{
    /// <summary>
    /// Holds no mutable state after construction; all reads and writes go through the readonly
    /// reader, writer and configuration objects built in the constructor.
    /// </summary>
    public class RTStats
    {
        #region member variables
        private readonly BackupSQLReader sqlReader;
        private readonly BackupSQLWriter sqlWriter;
        private readonly BackupSQLConfiguration sqlConfig;
        /// <summary>
        /// Used both as the connection's InitialCatalog and as the name in the creation log, so
        /// changing it moves every read and write to a different database.
        /// </summary>
        const string mZENVAFENRecoveryCatalog = "ZENVAFENRecovery";
        #endregion
        public RTStats(bool CreateDatabase)
        {
            // Pool size settings are appended to the base server string before parsing, and
            // InitialCatalog then replaces whatever catalog that string named.
            var sqlBuilder = new SqlConnectionStringBuilder(jaltaRen.BAL.Settings.Server.MCCConnectionString + "Min Pool Size=20; Max Pool Size=200;") { InitialCatalog = mZENVAFENRecoveryCatalog };
            var connectionString = sqlBuilder.ToString();

            // Only the server and catalog parts of the builder go to the configuration object, not
            // the full connection string.
            sqlConfig = new BackupSQLConfiguration(sqlBuilder.DataSource, sqlBuilder.InitialCatalog, null);
            // This existence check and the creation calls are not inside a try block, so a
            // connection failure here escapes the constructor, unlike the IsDatabaseExists
            // property, which returns false.
            if (CreateDatabase && !sqlConfig.IsDatabaseExists())
            {
                Logger.Log(Level.Info, "Creating new database : {0}", mZENVAFENRecoveryCatalog);
                // Creation runs before the reader and writer are built, so both are given a
                // connection string for a catalog that exists by then.
                sqlConfig.CreateDatabaseSmo();
                sqlConfig.ResetDatabase();
            }
            sqlReader = new BackupSQLReader(connectionString);
            sqlWriter = new BackupSQLWriter(connectionString);
        }

        #region public methods
        /// <summary>
        /// Returns the record for one key, or the default value if the reader throws; a lookup
        /// failure and whatever the reader returns for an unknown key are not told apart here.
        /// </summary>
        public ExtensionNowData GetExtensionNow(Guid PKey)
        {
            return GetSingleRecord(sqlReader.ReadExtensionNow, PKey);
        }

        public List<ExtensionNowData> GetExtensionNow()
        {
            return GetEnumerable(sqlReader.ReadExtensionNow);
        }

        public ExtensionStateData GetExtensionState(Guid PKey)
        {
            return GetSingleRecord(sqlReader.ReadExtensionState, PKey); 
        }

        public Dictionary<Guid, ExtensionStateData> GetExtensionState()
        {
            return GetEnumerable(sqlReader.ReadExtensionState); 
        }

        public AgentStateData GetAgentState(Guid PKey)
        {
            return GetSingleRecord(sqlReader.ReadAgentState, PKey);
        }

        public Dictionary<Guid, AgentStateData> GetAgentState()
        {
            return GetEnumerable(sqlReader.ReadAgentState);

        }

        public QueueNowData GetQueueNow(Guid PKey)
        {
            return GetSingleRecord(sqlReader.ReadQueueNow, PKey);
        }

        public List<QueueNowData> GetQueueNow()
        {
            return GetEnumerable(sqlReader.ReadQueueNow);
        }

        public QueueTotalsData GetQueueTotals(Guid PKey)
        {
            return GetSingleRecord(sqlReader.ReadQueueTotals, PKey);
        }

        public List<QueueTotalsData> GetQueueTotals()
        {
            return GetEnumerable(sqlReader.ReadQueueTotals);
        }

        public AgentInboxData GetAgentInbox(Guid PKey)
        {
            return GetSingleRecord(sqlReader.ReadAgentInbox, PKey);
        }

        public Dictionary<Guid, AgentInboxData> GetAgentInbox()
        {
            return GetEnumerable(sqlReader.ReadAgentInbox);        }

        public AgentShiftData GetAgentShift(Guid PKey)
        {
            return GetSingleRecord(sqlReader.ReadAgentShift, PKey);
        }

        public List<AgentShiftData> GetAgentShift()
        {
            return GetEnumerable(sqlReader.ReadAgentShift);
        }

        public PresenceData GetQueueAgentsPresence(Guid PKey)
        {
            return GetSingleRecord(sqlReader.ReadQueueAgentsPresenceData, PKey);
        }

        public Dictionary<Guid, PresenceData> GetQueueAgentsPresence()
        {
            return GetEnumerable(sqlReader.ReadQueueAgentsPresenceData);
        }

        public Dictionary<Guid, List<QueueByPeriodStateData>> GetQueueByPeriod()
        {
            return GetEnumerable(sqlReader.ReadQueueByPeriodState);
        }

        /// <summary>
        /// The snapshot dictionary is read first and then each device row is applied to it. The
        /// result is null if the snapshot read throws, and only partly merged if the device read
        /// throws partway through.
        /// </summary>
        public Dictionary<string, BaseRecord> GetVisualQueueRecords()
        {
            Dictionary<string, BaseRecord> dictOfRecords = null;
            try
            {
                dictOfRecords = sqlReader.ReadVisualQueueSnapshot();

                // Each row is keyed by Item1, carries an attribute tag in Item3 and its value in
                // Item4. For example, a row ("k1", _, "FI", "x") sets ForwardInfo on record "k1"
                // to "x".
                foreach (var row in sqlReader.ReadVisualQueueBaseDevices())
                {
                    switch (row.Item3)
                    {
                        case "CI":
                            // Rows whose key is not in the snapshot are skipped, and when a later
                            // row has the same key and tag, it overwrites the earlier value.
                            if (dictOfRecords.ContainsKey(row.Item1))
                                dictOfRecords[row.Item1].CallerInfo = row.Item4;

                            break;
                        case "FI":
                            if (dictOfRecords.ContainsKey(row.Item1))
                                dictOfRecords[row.Item1].ForwardInfo = row.Item4;

                            break;
                        case "FD":
                            if (dictOfRecords.ContainsKey(row.Item1))
                                dictOfRecords[row.Item1].ForwardDestination = row.Item4;

                            break;
                        // Tags other than CI, FI and FD are ignored.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message, ex.StackTrace);
            }

            return dictOfRecords;
        }

        public Dictionary<int, Tuple<DateTime, DateTime>> GetMediaTimes()
        {
            return GetEnumerable(sqlReader.ReadMediaTimes);
        }

        public Dictionary<Guid, EmployeeStateData> GetEmployeeStates()
        {
            return GetEnumerable(sqlReader.ReadEmployeeStateData);
        }

        public List<IIVRRecord> GetIVRCallsState()
        {
            return GetEnumerable(sqlReader.ReadIVRCallSnapshot);
        }

        /// <summary>
        /// Any exception while checking is logged and reported as false, so an unreachable server
        /// looks the same as a missing database.
        /// </summary>
        public bool IsDatabaseExists
        {
            get
            {
                var isDBExists = false;
                try
                {
                    isDBExists = sqlConfig.IsDatabaseExists();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, ex.Message, ex.StackTrace);
                    isDBExists = false;
                }
                return isDBExists;
            }
        }

        #region updates DB object
        /// <summary>
        /// Like every updater below, failures are only logged, so callers get no signal that the
        /// write did not happen and cannot retry it.
        /// </summary>
        public void UpdateAgentStates(AgentStateChangedEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateAgentStates, args);
        }

        public void UpdateQueueNow(QueueNowEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateQueueNow, args);
        }

        public void UpdateQueueTotals(QueueTotalsEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateQueueTotals, args);
        }

        /// <summary>
        /// Takes the inbox data itself rather than an event args object, but goes through the same
        /// logging wrapper as the other writes.
        /// </summary>
        public void InsertAgentIbox(IAgentInboxData data)
        {
            UpdateRecord(sqlWriter.InsertAgentIbox, data);
        }
        public void UpdateAgentInbox(AgentInboxChangedEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateAgentInbox, args);
        }

        public void UpdateAgentShift(AgentShiftEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateAgentShift, args);
        }

        public void UpdateExtensionState(ExtensionStateChangedEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateExtensionState, args);
        }

        public void UpdateExtensionNow(ExtensionNowEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateExtensionNow, args);
        }

        public void UpdateAgentPresence(PresenceEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateAgentPresence, args);
        }

        public void UpdateQueueByPeriod(QueueByPeriodEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateQueueByPeriod, args);
        }

        public void UpdateVisualQueueSnapshot(VisualQueueSnapshotEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateVisualQueueSnapshot, args);
        }

        public void UpdateVisualQueueDelta(VisualQueueDeltaEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateVisualQueueDelta, args);
        }

        public void UpdateMediaTimeMonitor(MediaTimeChangedEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateMediaTimeMonitor, args);
        }

        public void UpdateIVRCallsSnapshot(IVRStateSnapshotEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateIVRCallsSnapshot, args);
        }

        public void UpdateIVRCallsDelta(IVRStateDeltaEventArgs args)
        {
            UpdateRecord(sqlWriter.UpdateIVRCallsDelta, args);
        }

        public void UpdateEmployeeState(EmployeeStateChangedEventArgs args )
        {
            UpdateRecord(sqlWriter.UpdateEmployeeState, args);
        }

        /// <summary>
        /// Called directly rather than through UpdateRecord, so exceptions from the configuration
        /// update reach the caller.
        /// </summary>
        public void UpdateConfiguration(string SyncType)
        {
            sqlConfig.UpdateConfiguration(SyncType);
        }
        #endregion
        #endregion

        /// <summary>
        /// Despite the name, this wraps any parameterless reader call, whether it returns a list or
        /// a dictionary, and turns an exception into a logged error and default(T).
        /// </summary>
        private T GetEnumerable<T>(Func<T> func)
        {
            try
            {
                return func();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message, ex.StackTrace);
                return default;
            }
        }
        /// <summary>
        /// The key is passed through unchanged, and on failure the result is default(T), which is
        /// null for the record classes returned here.
        /// </summary>
        private T GetSingleRecord<T>(Func<Guid, T> func, Guid key)
        {
            try
            {
                return func(key);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message, ex.StackTrace);
                return default;
            }
        }
        /// <summary>
        /// The value is handed to the writer as given, and any exception is logged and then
        /// dropped, so nothing is rethrown to the caller.
        /// </summary>
        private void UpdateRecord<T>(Action<T> func, T value)
        {
            try
            {
                func(value);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message, ex.StackTrace);
            }
        }
    }
}
