/*
 * Copies operational and Exchange data from a version 4 SQL Server database into a version 5
 * database, rewriting integer device and node keys into the GUIDs that version 5 uses.
 * StartDataMigration creates a paging stored procedure in the source and loads the version 5
 * device-mapper and node tables into memory. It then calls migrateTableData once per table, giving
 * it a map of key columns to device types. Each call counts the source rows, purges the
 * destination, reads page by page into a typed DataSet table and bulk copies each page out. A
 * RowChanged handler fills the GUID columns from integer shadow columns as rows load, using the
 * shared m_currentMappingsCollection. Per-table failures are collected in m_errors and raised
 * together once every table has been tried.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Microsoft.Win32;
using jaltaRen.Configuration.EnterpriseServices.Properties;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;


namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Upgrade
{
    /// <summary>
    /// Not thread-safe: the DataSets, the current mapping dictionary, the error buffer and the
    /// counters are instance state shared by every table copy of one StartDataMigration run.
    /// </summary>
    public class DataMigration
    {
        public DataMigration()
        {

        }

        /// <summary>
        /// The first argument is the source (version 4) connection string and the second is the
        /// destination (version 5) one; the parameterless constructor leaves both to be set through
        /// the properties before use.
        /// </summary>
        public DataMigration(string connverFour, string connverFive)
        {
            ConnVerFour = connverFour;
            ConnVerFive = connverFive;
        }

        #region Private Memebers
        /// <summary>
        /// Collects one entry per table or row that failed, so that the run can keep going and
        /// report every failure at the end of StartDataMigration.
        /// </summary>
        private readonly StringBuilder m_errors = new StringBuilder();
        /// <summary>
        /// Typed source DataSet; its tables supply the table names and column schemas, and each
        /// table is reused as a buffer for one page at a time.
        /// </summary>
        private DSVersion4 m_dsFour;
        private DSVersion5 m_dsFive;
        /// <summary>
        /// Maps each key column name to how it is translated: a DeviceType, an int device type (0
        /// means a node lookup), or the name of a column in the same row that holds the device
        /// type.
        /// </summary>
        private Dictionary<String, object> m_currentMappingsCollection;
        /// <summary>
        /// Running total across all tables, raised after each page or table is bulk copied; it
        /// drives the progress messages and the final TaskEstimate count.
        /// </summary>
        private int m_totalRowsMigrated;
        /// <summary>
        /// Sum of count(*) over every source table, computed lazily by calculateTotalRows through
        /// TotalRows.
        /// </summary>
        private int m_totalRows;
        private TaskEstimate m_taskEstimate;
        #endregion
        #region Events

        /// <summary>
        /// Raised for purge, per-table and per-page progress, and once at the end; subscriber
        /// exceptions are logged and swallowed by OnDataMigrationStatus.
        /// </summary>
        public event EventHandler<UpgradeStatusEventArgs> DataMigrationStatus;
        #endregion

        #region Private Emums Device Type

        /// <summary>
        /// The integer values are stored in the DeviceType column of tblConfig_DeviceMapper, so
        /// each member's number must stay equal to the stored value; getGuidValue casts the enum
        /// straight to int in its Select filter.
        /// </summary>
        private enum DeviceType
        {
            AccountCode = 1,
            Agent = 2,
            AgentGroup = 3,
            ANI = 4,
            DNIS = 5,
            DNISGroup = 6,
            Employee = 7,
            EmployeeGroup = 8,
            VoiceExtension = 9,
            VoiceExtensionGroup = 10,
            Queue = 11,
            QueueGroup = 12,
            Team = 13,
            Trunk = 14,
            TrunkGroup = 15,
            MakeBusyReasonCode = 16,
            VoiceMailExtension = 17,
            VoiceMailExtensionGroup = 18,
            iQueueExtension = 19,
            iQueueExtensionGroup = 20,
            iQueueVoiceCallBackQueue = 21,
            iQueueVoiceCallBackQueueGroup = 22,
            iQueueExitReason = 23,
            iQueueAction = 24,
            iQueueActionGroup = 25,
            iQueueWebCallBackQueue = 26,
            iQueueWebCallBackQueueGroup = 27,
            Schedule6120 = 28,
            Site = 29,
            MediaServer = 30,
            NoDevice = 31,
            Division = 32,
            TrafficRoutePlan = 33,
            TrafficRouteList = 34,
            TrafficRoute = 35,
            TrafficAttendantGroup = 36,
            TrafficAttendantConsole = 37,
            TrafficAttendant = 38,
            TrafficDTMFGroup = 39,
            PhoneNumbers = 40,
            PhoneNumberGroups = 41


        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Destination database connection string, used for the purge commands, the mapper loads
        /// and SqlBulkCopy.
        /// </summary>
        public string ConnVerFive
        {
            get; set;
        }
        /// <summary>
        /// Source database connection string, used for the row counts, the paging procedure and the
        /// reads.
        /// </summary>
        public string ConnVerFour
        {
            get; set;
        }

        /// <summary>
        /// Computed on first read when a source connection string is set; a result of 0 is
        /// recalculated on every later read because 0 also means not yet calculated.
        /// </summary>
        public int TotalRows
        {
            get
            {
                // calculateTotalRows adds into m_totalRows, so it only runs while the field is
                // still 0; this keeps the counts from being added twice.
                if ((!string.IsNullOrEmpty(ConnVerFour)) && m_totalRows == 0)
                {
                    calculateTotalRows();
                }

                return m_totalRows;
            }
        }

        public int TotalRowsMigrated
        {
            get { return m_totalRowsMigrated; }
        }

        /// <summary>
        /// Created on first access, sized by TotalRows, so the first read also triggers the row
        /// count; StartDataMigration reads it before any table is copied.
        /// </summary>
        public TaskEstimate TaskEstimate
        {
            get { return m_taskEstimate ?? (m_taskEstimate = new TaskEstimate(TotalRows, 400.0, "DataMigrationTask")); }
            set { m_taskEstimate = value; }
        }

        /// <summary>
        /// Reads HKLM\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Upgrade\ByPassDeleteData from the 32-bit
        /// view. A missing key, a registry error or a value that does not parse all give false.
        /// When true, destination tables are not purged before copying.
        /// </summary>
        public bool ByPassDeleteData
        {
            get
            {
                var rtnVal = false;

                try
                {
                    string keyValue;
                    // Read from the registry on every access, so each truncateTable call looks at
                    // the value current at that moment.
                    using (var key = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Upgrade"))
                    {
                        // The "false" default covers a present key without the value; bool.Parse
                        // is case-insensitive, and text such as "1" throws and is swallowed below.
                        keyValue = key.GetValue("ByPassDeleteData", "false").ToString();
                    }
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        rtnVal = bool.Parse(keyValue);

                    }
                }
                catch
                {

                }


                return rtnVal;
            }
        }
        #endregion

        #region public Methods
        /// <summary>
        /// Order matters: the paging procedure must exist and the mapper tables must be loaded
        /// before any migrateTableData call, since every paged read and key lookup depends on them.
        /// The method throws when the mapper is empty, when the source has no rows, or when any
        /// table failed; in each case it logs and rethrows.
        /// </summary>
        public void StartDataMigration()
        {
            // Both DataSets are kept across calls; calculateTotalRows may already have created the
            // version 4 one through TotalRows.
            if (m_dsFour == null)
            {
                m_dsFour = new DSVersion4();
            }

            if (m_dsFive == null)
            {
                m_dsFive = new DSVersion5();
            }

            // Reading the property here creates the estimate, which also counts the source rows,
            // before the clock starts.
            TaskEstimate.Start();

            Logger.Log(Level.Info, @"Starting Data Migration " + DateTime.Now, Array.Empty<object>());
            try
            {
               
                // Creates proc_Paging_RowCount in the source database from an embedded SQL script;
                // every paged read in migrateTableData calls it.
                createPagingProcedure();

                // Loads the whole version 5 device mapper and node tables, so that each key
                // translation is an in-memory DataTable.Select and not a database round trip.
                fillver5DataTables();

                // An empty mapper would turn every translated key into Guid.Empty, so the run
                // stops before touching any destination table.
                if (m_dsFive.tblConfig_DeviceMapper.Rows.Count == 0)
                {
                    throw new Exception(
                        @"Please restore version 4.5 configuration file before attempting a data migration.");
                }

                Logger.Log(Level.Info, @"Data Migration Row Count = " + TotalRows, Array.Empty<object>());

                // A zero total means every count failed or returned nothing; calculateTotalRows
                // swallows per-table errors, so an unreachable source also ends up here.
                if (TotalRows == 0)
                {
                    throw new Exception(@"We cannot find any data in your Version 4 database. There is nothing to migrate." + Environment.NewLine + @"If you do not have any data then run the upgrade without this option selected.");
                }

                #region Agents
                // One dictionary is reused for every table: it is filled, passed to
                // migrateTableData, then cleared. Clearing has to happen before the next table's
                // keys are added, or Add would throw on a duplicate key such as FKAgent.
                var mappings = new Dictionary<string, object>
                    {
                        {"FKAgent", DeviceType.Agent},
                        {"FKAccountCode", DeviceType.AccountCode}
                    };

                migrateTableData(@"tblData_AgentByAccountCode", mappings);
                mappings.Clear();
                mappings.Add("FKAgent", DeviceType.Agent);
                mappings.Add("FKMakeBusy", DeviceType.MakeBusyReasonCode);
                migrateTableData(@"tblData_AgentByMakeBusyCode", mappings);
                mappings.Clear();

                mappings.Add("FKAgent", DeviceType.Agent);
                migrateTableData(@"tblData_AgentPerformanceByPeriod", mappings);
                mappings.Clear();

                mappings.Add("FKAgent", DeviceType.Agent);
                migrateTableData(@"tblData_AgentEvents", mappings);
                mappings.Clear();

                mappings.Add("FKAgent", DeviceType.Agent);
                mappings.Add("FKMakeBusy", DeviceType.MakeBusyReasonCode);
                mappings.Add("FKExtension", DeviceType.VoiceExtension);
                mappings.Add("FKQueue", DeviceType.Queue);
                migrateTableData(@"tblData_AgentTraceEvents", mappings);
                mappings.Clear();

                // The value 0, an int and not a DeviceType, tells the RowChanged handler to
                // resolve FKMediaServer against the node table and not the device mapper.
                mappings.Add("FKMediaServer", 0);
                mappings.Add("FKAgent", DeviceType.Agent);
                mappings.Add("FKExtension", DeviceType.VoiceExtension);
                mappings.Add("FKEmployee", DeviceType.Employee);
                mappings.Add("FKTrunk", DeviceType.Trunk);
                mappings.Add("FKQueue", DeviceType.Queue);
                mappings.Add("FKAnsweringAgentGroup", DeviceType.AgentGroup);
                mappings.Add("FKDNIS", DeviceType.DNIS);
                mappings.Add("FKAccountCode", DeviceType.AccountCode);
                mappings.Add("FKANI", DeviceType.ANI);


                // Reads from the version 4 call-costing trace table but writes into
                // tblData_CA_Trace in version 5; the destination name is also the table that gets
                // purged.
                migrateTableData(m_dsFour.tblData_CallCosting_Trace.TableName, mappings, false,
                                 SqlBulkCopyOptions.Default, @"tblData_CA_Trace");
                mappings.Clear();

                mappings.Add("FKAgent", DeviceType.Agent);
                migrateTableData(m_dsFour.tblData_Chat_AgentLogInInterval.TableName, mappings);
                mappings.Clear();

                mappings.Add("FKAgent", DeviceType.Agent);
                migrateTableData(m_dsFour.tblData_Chat_AgentLogInShifts.TableName, mappings);
                mappings.Clear();

                mappings.Add("FKQueue", DeviceType.Queue);
                migrateTableData(m_dsFour.tblData_Chat_QueueIntervalPerformance.TableName, mappings);
                mappings.Clear();

                // String values name a column in the same row that holds the device type, because
                // these tables store devices of mixed types; for example, FKDevice1 is resolved
                // using that row's FKDeviceType1.
                mappings.Add("FKDevice1", "FKDeviceType1");
                mappings.Add("FKDevice2", "FKDeviceType2");
                migrateTableData(m_dsFour.tblData_DeviceByDevice.TableName, mappings);
                mappings.Clear();

                // Same per-row device type pattern, taking the column names from the typed table
                // so they track its schema; FKDNIS, in contrast, always resolves as a DNIS.
                mappings.Add(m_dsFour.tblData_DeviceByDNIS.FKDeviceColumn.ColumnName, m_dsFour.tblData_DeviceByDNIS.FKDeviceTypeColumn.ColumnName);

                mappings.Add("FKDNIS", DeviceType.DNIS);
                migrateTableData(m_dsFour.tblData_DeviceByDNIS.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_DeviceByQueue.FKDeviceColumn.ColumnName, m_dsFour.tblData_DeviceByQueue.FKDeviceTypeColumn.ColumnName);
                mappings.Add(m_dsFour.tblData_DeviceByQueue.FKQueueColumn.ColumnName, DeviceType.Queue);
                migrateTableData(m_dsFour.tblData_DeviceByQueue.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_DNISByCall.FKANIColumn.ColumnName, DeviceType.ANI);
                mappings.Add(m_dsFour.tblData_DNISByCall.FKDNISColumn.ColumnName, DeviceType.DNIS);
                migrateTableData(m_dsFour.tblData_DNISByCall.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_DNISPerformanceByPeriod.FKDNISColumn.ColumnName, DeviceType.DNIS);
                migrateTableData(m_dsFour.tblData_DNISPerformanceByPeriod.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_EMail_AgentsLogInInterval.FKAgentColumn.ColumnName, DeviceType.Agent);
                migrateTableData(m_dsFour.tblData_EMail_AgentsLogInInterval.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_EMail_AgentsLogInShifts.FKAgentColumn.ColumnName, DeviceType.Agent);
                migrateTableData(m_dsFour.tblData_EMail_AgentsLogInShifts.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_EMail_QueueIntervalPerformance.FKQueueColumn.ColumnName, DeviceType.Queue);
                migrateTableData(m_dsFour.tblData_EMail_QueueIntervalPerformance.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_ExtensionByAccountCode.FKExtensionColumn.ColumnName, DeviceType.VoiceExtension);
                mappings.Add(m_dsFour.tblData_ExtensionByAccountCode.FKAccountCodeColumn.ColumnName, DeviceType.AccountCode);
                migrateTableData(m_dsFour.tblData_ExtensionByAccountCode.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_ExtensionPerformanceByPeriod.FKExtensionColumn.ColumnName, DeviceType.VoiceExtension);
                migrateTableData(m_dsFour.tblData_ExtensionPerformanceByPeriod.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_Fax_AgentsLogInInterval.FKAgentColumn.ColumnName, DeviceType.Agent);
                migrateTableData(m_dsFour.tblData_Fax_AgentsLogInInterval.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_Fax_AgentsLogInShifts.FKAgentColumn.ColumnName, DeviceType.Agent);
                migrateTableData(m_dsFour.tblData_Fax_AgentsLogInShifts.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_Fax_QueueIntervalPerformance.FKQueueColumn.ColumnName, DeviceType.Queue);
                migrateTableData(m_dsFour.tblData_Fax_QueueIntervalPerformance.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_InboundTrace.FKAgentColumn.ColumnName, DeviceType.Agent);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKExtensionColumn.ColumnName, DeviceType.VoiceExtension);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKTrunkColumn.ColumnName, DeviceType.Trunk);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKQueueColumn.ColumnName, DeviceType.Queue);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKAgentGroupColumn.ColumnName, DeviceType.AgentGroup);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKDNISColumn.ColumnName, DeviceType.DNIS);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKAccountCodeColumn.ColumnName, DeviceType.AccountCode);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKANIColumn.ColumnName, DeviceType.ANI);

                migrateTableData(m_dsFour.tblData_InboundTrace.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_IQueue_Extension.FKExtensionColumn.ColumnName, DeviceType.iQueueExtension);
                migrateTableData(m_dsFour.tblData_IQueue_Extension.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_IQueue_VoiceMenu.FKQueueColumn.ColumnName, DeviceType.iQueueAction);
                migrateTableData(m_dsFour.tblData_IQueue_VoiceMenu.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_IQueue_VoiceMenuByExitCode.FKQueueColumn.ColumnName,
                             DeviceType.iQueueAction);
                mappings.Add(m_dsFour.tblData_IQueue_VoiceMenuByExitCode.FKExitCodeColumn.ColumnName,
                             DeviceType.iQueueExitReason);
                migrateTableData(m_dsFour.tblData_IQueue_VoiceMenuByExitCode.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_OutboundTrace.FKAgentColumn.ColumnName, DeviceType.Agent);
                mappings.Add(m_dsFour.tblData_OutboundTrace.FKExtensionColumn.ColumnName, DeviceType.VoiceExtension);
                mappings.Add(m_dsFour.tblData_OutboundTrace.FKTrunkColumn.ColumnName, DeviceType.Trunk);
                mappings.Add(m_dsFour.tblData_OutboundTrace.FKAccountCodeColumn.ColumnName, DeviceType.AccountCode);

                migrateTableData(m_dsFour.tblData_OutboundTrace.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_QueueAbandonByANI.FKQueueColumn.ColumnName, DeviceType.Queue);
                migrateTableData(m_dsFour.tblData_QueueAbandonByANI.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_QueuePerformanceByPeriod.FKQueueColumn.ColumnName, DeviceType.Queue);
                migrateTableData(m_dsFour.tblData_QueuePerformanceByPeriod.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_QueueSpectrumByPeriod.FKQueueColumn.ColumnName, DeviceType.Queue);
                migrateTableData(m_dsFour.tblData_QueueSpectrumByPeriod.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_TrunkGroupBusyMinutes.FKTrunkGroupColumn.ColumnName, DeviceType.TrunkGroup);
                migrateTableData(m_dsFour.tblData_TrunkGroupBusyMinutes.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_TrunkPerformanceByPeriod.FKTrunkColumn.ColumnName, DeviceType.Trunk);
                migrateTableData(m_dsFour.tblData_TrunkPerformanceByPeriod.TableName, mappings);
                mappings.Clear();

                // These tables have no key columns to translate and are copied as read.
                // migrateTableData leaves m_currentMappingsCollection unchanged when it is given
                // null.
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_Attendant.TableName);
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_AttendantConsole.TableName);
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_AttendantGroup.TableName);
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_DTMFReceiver.TableName);
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_Route.TableName);
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_RouteList.TableName);
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_RoutePlan.TableName);

                // TrafficAnalysis_Trunk stores its trunk key in a column named Trunk, not FKTrunk,
                // so the mapping key comes from the typed column.
                mappings.Add(m_dsFour.tblData_TrafficAnalysis_Trunk.TrunkColumn.ColumnName, DeviceType.Trunk);
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_Trunk.TableName, mappings);
                mappings.Clear();

                mappings.Add(m_dsFour.tblData_TrafficAnalysis_TrunkGroup.OutTrunkGroupColumn.ColumnName, DeviceType.TrunkGroup);
                migrateTableData(m_dsFour.tblData_TrafficAnalysis_TrunkGroup.TableName, mappings);
                mappings.Clear();

                //Now Exchange

                truncateTable(@"tblExchange_MessageTracker", true);
                // All Exchange tables are deleted, with delete and not truncate, before any of
                // them is copied, running from MessageTracker down to Customer. This lets the
                // later per-table purges, which use delete again, run against tables that are
                // already empty.
                truncateTable(@"tblExchange_MessageAttributes", true);
                truncateTable(@"tblExchange_Message", true);
                truncateTable(@"tblExchange_Case", true);
                truncateTable(@"tblExchange_Customer", true);

                // KeepIdentity writes the source identity values unchanged, so Case, Message and
                // MessageAttributes rows copied next still refer to the right Customer, Case and
                // Message keys. TableLock takes a bulk update lock on the destination for the
                // duration of each copy.
                migrateTableData(m_dsFour.tblExchange_Customer.TableName, null, true, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock);

                // Preferred agent IDs in cases resolve through the Employee device type, not
                // Agent.
                mappings.Add(m_dsFour.tblExchange_Case.FKPreferredAgentIDColumn.ColumnName, DeviceType.Employee);
                migrateTableData(m_dsFour.tblExchange_Case.TableName, mappings, true, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock);
                mappings.Clear();

                mappings.Add(m_dsFour.tblExchange_Message.FKOriginalQueueIDColumn.ColumnName, DeviceType.Queue);
                migrateTableData(m_dsFour.tblExchange_Message.TableName, mappings, true, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock);

                mappings.Clear();
                // Reads MessageAttributes in one query and not by pages. In this method a
                // SqlException other than a missing table is rethrown, which ends the whole
                // migration.
                migrateTableDataWithoutPaging(m_dsFour.tblExchange_MessageAttributes.TableName, null, true, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock);


                #endregion


                // Failures from the individual tables did not stop the run; they surface here as
                // one exception that lists every table's error.
                if (m_errors.Length > 0)
                {
                    throw new Exception(@"Data Migration Completed with errors." + Environment.NewLine + m_errors);
                }
          
            }
            catch (Exception err)
            {
                // Logs and rethrows, so the caller sees the same exception; the finally block
                // still records progress and raises the completion event.
                Logger.Log(Level.Exception, @"Data Migration Failed {0}", new object[] { err });
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the estimate always ends with the rows
                // actually copied. m_taskEstimate is set by then because the TaskEstimate property
                // was read before the try block.
                m_taskEstimate.TaskItemsProcessed = m_totalRowsMigrated;
                if (!m_taskEstimate.Completed)
                {
                    m_taskEstimate.Complete();
                }
                var message = "Data migration complete. Total elapsed time = " + m_taskEstimate.Elapsed + " Total Rows = " + m_totalRowsMigrated;
                Logger.Log(Level.Info, message, Array.Empty<object>());

                // Subscribers get this completion message even when the run threw; they need the
                // exception to tell success from failure.
                OnDataMigrationStatus("Data migration complete " + m_totalRowsMigrated + " rows migrated");
            }
        }
        #endregion
      
        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe on another
        /// thread between the check and the call cannot null it. Exceptions from subscribers are
        /// logged and not rethrown, so a faulty listener cannot abort a table copy.
        /// </summary>
        protected void OnDataMigrationStatus(object sender, UpgradeStatusEventArgs e)
        {


            try
            {
                var handler = DataMigrationStatus;
                handler?.Invoke(this, e);
            }

            catch (Exception er )
            {
              
                Logger.Log(Level.Exception,@"Error OnDataMigratonStatus {0}",new object[]{er }  );
            }

        }

        /// <summary>
        /// Null or empty text raises nothing; once a TaskEstimate exists, its TimeRemaining goes
        /// with the status.
        /// </summary>
        protected void OnDataMigrationStatus(string status)
        {

            if (!string.IsNullOrEmpty(status))
            {
                // m_taskEstimate is checked on the field and not the property, so posting a status
                // never creates an estimate or triggers a row count.
                OnDataMigrationStatus(this, m_taskEstimate != null ? new UpgradeStatusEventArgs(status, m_taskEstimate.TimeRemaining) : new UpgradeStatusEventArgs(status));
               
            }

        }
        #region Private Methods

        /// <summary>
        /// Truncates or Deletes table
        /// Deleting table is useful when the table sontains a foreign key reference to another table
        /// </summary>
        /// <param name="tableName">Table Name </param>
        /// <param name="useDelete">Set this flag if you want to use delete table else this method uses truncate table </param>
        private void truncateTable(string tableName, bool useDelete)
        {
            // With the bypass on, nothing is deleted, so the copied rows are added next to
            // whatever the destination table already holds; the log message puts the table name
            // directly after the registry path.
            if (ByPassDeleteData)
            {
                Logger.Log(Level.Info, @"Skipping deleting data from table. ByPassDeleteData key has been set. HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Upgrade\ByPassDeleteData" + tableName,
                    Array.Empty<object>());
                return;
            }
            OnDataMigrationStatus(@"Purging table " + tableName);
            // Opens a new connection for each purge; the table name is bracket-quoted by
            // quoteTableName, and the timeout comes from application settings.
            using (var cnn = new SqlConnection(ConnVerFive))
            {
                var sqlComm = new SqlCommand();
                if (useDelete)
                {
                    sqlComm.CommandText = @"delete from " + quoteTableName(tableName);
                }
                else
                {
                    sqlComm.CommandText = @"truncate table " + quoteTableName(tableName);
                }
                sqlComm.CommandTimeout = Properties.Settings.Default.DataMigrationCommandTimeOut;
                sqlComm.Connection = cnn;

                sqlComm.Connection.Open();
                sqlComm.ExecuteNonQuery();
                sqlComm.Connection.Close();
            }
        }

        /// <summary>
        /// Bracket-quotes an identifier for the count, delete and select statements, doubling any
        /// ']'; for example "a]b" becomes "[a]]b]" and null becomes "[]". The bulk copy destination
        /// in migrateTableData is not quoted this way.
        /// </summary>
        private static string quoteTableName(string tableName)
        {
            return @"[" + (tableName ?? string.Empty).Replace("]", "]]") + @"]";
        }

      
        /// <summary>
        /// Counts every table in the version 4 DataSet, one connection per table, adding each count
        /// to m_totalRows. A table that is missing or that fails to count adds nothing and raises
        /// no error, so the total can be lower than the real one.
        /// </summary>
        private int calculateTotalRows()
        {
            if (m_dsFour == null)
            {
                m_dsFour = new DSVersion4();
            }

            try
            {
                for (var q = 0; q < m_dsFour.Tables.Count; q++)
                {
                    try
                    {
                        var currentDt = m_dsFour.Tables[q];
                        using (var cnn = new SqlConnection(ConnVerFour))
                        {
                            var sqlComm = new SqlCommand
                            {
                                CommandText = "select count(*) from  " + quoteTableName(currentDt.TableName),
                                CommandTimeout = Properties.Settings.Default.DataMigrationCommandTimeOut,
                                Connection = cnn
                            };
                            sqlComm.Connection.Open();
                            // ExecuteScalar returns the count(*) value; Convert.ToInt32 turns it
                            // into an int before it is added to the running field.
                            m_totalRows += Convert.ToInt32(sqlComm.ExecuteScalar());
                            sqlComm.Connection.Close();
                        }
                    }
                    catch
                    {

                    }
                }

            }
            catch (Exception)
            {

            }



            return m_totalRows;
        }

        /// <summary>
        /// Both adapters open and close their own connections inside Fill; these two tables are the
        /// only version 5 data the key lookups use.
        /// </summary>
        private void fillver5DataTables()
        {
            var sqlDap1 = new SqlDataAdapter(@"select * from tblConfig_DeviceMapper", ConnVerFive);
            sqlDap1.Fill(m_dsFive.tblConfig_DeviceMapper);
            sqlDap1.Dispose();

            var sqlDap2 = new SqlDataAdapter(@"select * from tblEnterpriseConfig_Node", ConnVerFive);
            sqlDap2.Fill(m_dsFive.tblEnterpriseConfig_Node);
            sqlDap2.Dispose();
        }

        /// <summary>
        /// Looks up the version 5 GUID for a device by numeric type and integer ID. For example,
        /// type 2 with ID 17 selects rows where DeviceType = 2 and DeviceID_Int = 17 and returns
        /// the first row's DeviceID_Guid. No match returns Guid.Empty.
        /// </summary>
        private Guid getGuidValue(int dt, int deviceID_Int)
        {
            var rtnval = Guid.Empty;
            // An ID of -1 skips the lookup and yields a default Guid, except for type 16, whose -1
            // is looked up like any other ID; 16 is the value of DeviceType.MakeBusyReasonCode.
            if (deviceID_Int == -1 && dt != 16)
            {
                rtnval = new Guid();
            }
            else
            {
                var foundRows = (DSVersion5.tblConfig_DeviceMapperRow[])m_dsFive.tblConfig_DeviceMapper.Select(m_dsFive.tblConfig_DeviceMapper.DeviceTypeColumn.ColumnName + @" = " + dt + @" and DeviceID_Int =" + deviceID_Int);
                if (foundRows.Length != 0)
                {
                    rtnval = foundRows[0].DeviceID_Guid;
                }
            }
            return rtnval;
        }

        /// <summary>
        /// Same lookup as the int overload, taking the device type as the enum and casting it to
        /// its integer value for the Select filter.
        /// </summary>
        private Guid getGuidValue(DeviceType dt, int deviceID_Int)
        {
            var rtnval = Guid.Empty;
            if (deviceID_Int == -1 && dt != DeviceType.MakeBusyReasonCode)
            {
                rtnval = new Guid();
            }
            else
            {
                var foundRows = (DSVersion5.tblConfig_DeviceMapperRow[])m_dsFive.tblConfig_DeviceMapper.Select(m_dsFive.tblConfig_DeviceMapper.DeviceTypeColumn.ColumnName + @" = " + (int)dt + @" and DeviceID_Int =" + deviceID_Int);
                if (foundRows.Length != 0)
                {
                    rtnval = foundRows[0].DeviceID_Guid;
                }
            }
            return rtnval;

        }
        /// <summary>
        /// Node
        /// </summary>
        /// <param name="deviceID_Int"></param>
        /// <returns></returns>
        private Guid getGuidValue(int deviceID_Int)
        {
            // Translates a node ID into the Pkey GUID of the matching tblEnterpriseConfig_Node
            // row; -1 skips the lookup, and an unmatched ID returns Guid.Empty.
            var rtnval = Guid.Empty;
            if (deviceID_Int == -1)
            {
                rtnval = new Guid();
            }
            else
            {
                // DataTable.Select evaluates the filter against the rows loaded by
                // fillver5DataTables, and only the first match is used.
                var foundRows = (DSVersion5.tblEnterpriseConfig_NodeRow[])m_dsFive.tblEnterpriseConfig_Node.Select(m_dsFive.tblEnterpriseConfig_Node.NodeIDColumn.ColumnName + @"=" + deviceID_Int);
                if (foundRows.Length != 0)
                {
                    rtnval = foundRows[0].Pkey;
                }
            }
            return rtnval;
        }

        /// <summary>
        /// Runs for each row the adapter loads. It reads each mapped key's integer from its Int_
        /// shadow column, resolves it with the getGuidValue overload chosen by the mapping value's
        /// type, and writes the result into the real column.
        /// </summary>
        private void currentDT_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            try
            {
                // Writing e.Row[fieldToMap] below raises RowChanged on this table again, so the
                // handler detaches itself for the duration and reattaches in finally.
                e.Row.Table.RowChanged -= currentDT_RowChanged;

                if (m_currentMappingsCollection == null)
                    return;

                foreach (var item in m_currentMappingsCollection)
                {
                    var fieldToMap = item.Key;
                    // A non-null integer is translated. A null integer is replaced by Guid.Empty
                    // only when the target column is a non-nullable Guid column with no default.
                    // In every other case the null is copied through as it is.
                    if (e.Row[string.Format(@"Int_{0}", fieldToMap)] != DBNull.Value)
                    {
                        var deviceIDInt = (int)e.Row[string.Format(@"Int_{0}", fieldToMap)];
                        var deviceIDGuid = Guid.Empty;
                        //No Enum means we have to pass the device type which is hard coded
                        if (item.Value is int)
                        {
                            // An int value of 0 selects the node table; any other int is used
                            // directly as the device type.
                            deviceIDGuid = (int)item.Value == 0
                                               ? getGuidValue(deviceIDInt)
                                               : getGuidValue((int)item.Value, deviceIDInt);
                        }
                        else if (item.Value is DeviceType)
                        {
                            deviceIDGuid = getGuidValue((DeviceType)item.Value, deviceIDInt);
                        }
                        else if (item.Value is string)
                        {
                            // The device type comes from another column of this same row, which
                            // therefore has to be filled already; a null there makes the cast
                            // throw, and the catch below records that row.
                            var deviceType = (int)e.Row[(string)item.Value];
                            deviceIDGuid = getGuidValue(deviceType, deviceIDInt);
                        }

                        // A mapping value of any other type leaves deviceIDGuid at Guid.Empty, and
                        // that is what gets written.
                        e.Row[fieldToMap] = deviceIDGuid;
                    }
                    else if (e.Row[string.Format(@"Int_{0}", fieldToMap)] == DBNull.Value &&
                             !e.Row.Table.Columns[fieldToMap].AllowDBNull &&
                             e.Row.Table.Columns[fieldToMap].DefaultValue == DBNull.Value)
                    {
                        // Only Guid columns get a value here; a non-nullable column of another
                        // type is left as the adapter loaded it.
                        if (e.Row.Table.Columns[fieldToMap].DataType == typeof(Guid))
                        {
                            e.Row[fieldToMap] = Guid.Empty;
                        }

                    }
                    else
                    {
                        // Reached when the integer is null and the column allows nulls or has a
                        // default, so DBNull is written into the real column.
                        e.Row[fieldToMap] = e.Row[string.Format(@"Int_{0}", fieldToMap)];
                    }
                }
            }
            catch (Exception er)
            {
                // A failing row is recorded and loading continues with the next row; the row keeps
                // whatever values were written before the failure.
                Logger.Log(Level.Exception, @"Error on row changed event {0}", er);
                m_errors.AppendLine(@"There was an error converting a row of table " + e.Row.Table.TableName);
                m_errors.AppendLine(er.ToString());
            }
            finally
            {
                // Reattaches in every case; migrateTableData detaches the handler after each Fill.
                e.Row.Table.RowChanged += currentDT_RowChanged;
            }
        }

        /// <summary>
        /// Copies a table with no key translation, a delete-free truncate purge, default bulk copy
        /// options and the same destination name.
        /// </summary>
        private void migrateTableData(string tableName)
        {

          migrateTableData(tableName, null);



        }

        private void migrateTableData(string tableName, Dictionary<string, object> mappings)
        {

            migrateTableData(tableName, mappings, false, SqlBulkCopyOptions.Default);

        }

        /// <summary>
        /// Writes to a destination table with the same name as the source table.
        /// </summary>
        private void migrateTableData(string tableName, Dictionary<string, object> mappings, bool useDeleteForPurge, SqlBulkCopyOptions bulkCopyOptions)
        {
            migrateTableData(tableName, mappings, useDeleteForPurge, bulkCopyOptions, tableName);
        }

        /// <summary>
        /// Full copy of one table: exclusion check, source count, destination purge, then a loop
        /// that fills the typed table one page at a time from proc_Paging_RowCount and bulk copies
        /// it. Most failures are recorded in m_errors and not thrown, so the next table still runs;
        /// m_dsFour is cleared on every exit.
        /// </summary>
        private void migrateTableData(string tableName, Dictionary<string, object> mappings, bool useDeleteForPurge, SqlBulkCopyOptions bulkCopyOptions, string aDestDbTableName)
        {
            SqlDataAdapter sqlDap = null;
            try
            {
                // The exclusion list is checked against the source table name, so a table excluded
                // here is skipped before anything is counted or purged.
                if (Properties.Settings.Default.DataMigrationExclusionList != null && Properties.Settings.Default.DataMigrationExclusionList.Contains(tableName))
                {
                    Logger.Log(Level.Info, @"Skipping this table. Table exists in the exclusion list " + tableName, Array.Empty<object>());
                    return;
                }

                var rowCountInTable = 0;
                using (var cnn = new SqlConnection(ConnVerFour))
                {
                    var sqlComm = new SqlCommand
                    {
                        CommandText = "select count(*) from  " + quoteTableName(tableName),
                        CommandTimeout = Properties.Settings.Default.DataMigrationCommandTimeOut,
                        Connection = cnn
                    };
                    sqlComm.Connection.Open();
                    // An empty source table returns before the purge, so the matching destination
                    // table keeps its existing rows.
                    rowCountInTable = Convert.ToInt32(sqlComm.ExecuteScalar());
                    sqlComm.Connection.Close();
                }

                if (rowCountInTable == 0)
                {
                    Logger.Log(Level.Info, @"No data in " + tableName, Array.Empty<object>());
                    return;
                }

                // Purges the destination name, which differs from the source name for the
                // call-costing trace table.
                truncateTable(aDestDbTableName, useDeleteForPurge);
                OnDataMigrationStatus(this, new UpgradeStatusEventArgs(@"Processing " + tableName + @" " + rowCountInTable + @" rows"));
                int rowsPerPage;
                int totalPages;

                // Splits into pages of the configured size. For example, 2500 rows with a page
                // size of 1000 gives 2500/1000 = 2 pages plus 1 for the remaining 500, so 3 pages;
                // a setting of 0 or a table no larger than the setting gives one page of all rows.
                if (Properties.Settings.Default.NumberofRowsToMigrateataTime != 0 && rowCountInTable > Properties.Settings.Default.NumberofRowsToMigrateataTime)
                {
                    rowsPerPage = Properties.Settings.Default.NumberofRowsToMigrateataTime;
                    totalPages = rowCountInTable / rowsPerPage;
                    if (rowCountInTable % rowsPerPage > 0)
                    {
                        totalPages++;
                    }
                }
                else
                {
                    rowsPerPage = rowCountInTable;
                    totalPages = 1;
                }

                // A null mappings argument leaves the collection from the previous table in place.
                if (mappings != null)
                {
                    m_currentMappingsCollection = null;
                    m_currentMappingsCollection = mappings;
                }

                // The adapter owns its SqlConnection and opens and closes it on each Fill.
                // OverwriteChanges with Ignore means source columns absent from the typed table
                // are dropped, and loaded rows come in as unchanged.
                sqlDap = new SqlDataAdapter
                {
                    SelectCommand =
                        new SqlCommand("proc_Paging_RowCount", new SqlConnection(ConnVerFour))
                        {
                            CommandType = CommandType.StoredProcedure
                        },
                    FillLoadOption = LoadOption.OverwriteChanges,
                    MissingSchemaAction = MissingSchemaAction.Ignore
                };
                sqlDap.SelectCommand.CommandTimeout = 300;

                // The typed table with the source name serves as the page buffer; its first
                // primary key column is sent as @PK, with "pkey" used when the typed table has
                // none.
                var currentDt = m_dsFour.Tables[tableName];
                string pk;
                if (currentDt.PrimaryKey != null && currentDt.PrimaryKey.Length > 0)
                {
                    pk = currentDt.PrimaryKey[0].ColumnName;
                }
                else
                {
                    pk = "pkey";
                }

                // Page numbers start at 1; all parameters are rebuilt for each page, and only
                // @PageNumber changes between iterations.
                for (var q = 1; q <= totalPages; q++)
                {
                    sqlDap.SelectCommand.Parameters.Clear();
                    sqlDap.SelectCommand.Parameters.Add("@Tables", SqlDbType.VarChar, 1000).Value = tableName;
                    sqlDap.SelectCommand.Parameters.Add("@PK", SqlDbType.VarChar, 100).Value = pk;
                    sqlDap.SelectCommand.Parameters.Add("@Sort", SqlDbType.VarChar, 100).Value = "";
                    sqlDap.SelectCommand.Parameters.Add("@PageNumber", SqlDbType.Int, 4).Value = q;
                    sqlDap.SelectCommand.Parameters.Add("@PageSize", SqlDbType.Int, 4).Value = rowsPerPage;
                    sqlDap.SelectCommand.Parameters.Add("@Fields", SqlDbType.VarChar, 1000).Value = @"*";
                    sqlDap.SelectCommand.Parameters.Add("@Filter", SqlDbType.VarChar, 1000).Value = "";
                    sqlDap.SelectCommand.Parameters.Add("@Group", SqlDbType.VarChar, 1000).Value = "";

                    sqlDap.TableMappings.Clear();

                    if (mappings != null)
                    {
                        foreach (var item in mappings)
                        {
                            var fieldToMap = item.Key;
                            // Adds an Int_ shadow column for each mapped key. The table mapping
                            // below sends the source key's integer there, and the real column is
                            // left for currentDT_RowChanged to fill with the translated GUID.
                            currentDt.Columns.Add(@"Int_" + fieldToMap, typeof(int));

                        }

                        // The mapping name matches the table name that Fill loads into, so the
                        // source column FKAgent, for example, is loaded into Int_FKAgent.
                        var mapping = new DataTableMapping(tableName, tableName);
                        foreach (var item in m_currentMappingsCollection)
                        {
                            var fieldToMap = item.Key;
                            mapping.ColumnMappings.Add(fieldToMap, @"Int_" + fieldToMap);
                        }
                        sqlDap.TableMappings.Add(mapping);
                    }

                    // The handler is attached only while this page loads, so rows changed at other
                    // times are not translated.
                    currentDt.RowChanged += currentDT_RowChanged;
                    sqlDap.Fill(currentDt);
                    currentDt.RowChanged -= currentDT_RowChanged;

                    if (mappings != null)
                    {
                        foreach (var item in m_currentMappingsCollection)
                        {
                            var fieldToMap = item.Key;
                            // The shadow columns are removed before the bulk copy, so only the
                            // typed table's own columns are sent to version 5.
                            currentDt.Columns.Remove(@"Int_" + fieldToMap);
                        }
                    }

                    using (var sqlBc = new SqlBulkCopy(ConnVerFive, bulkCopyOptions))
                    {
                        // The destination is written as dbo.<name> without bracket quoting;
                        // SqlBulkCopy maps columns by ordinal, so the typed table's column order
                        // has to match the destination's.
                        sqlBc.DestinationTableName = string.Format(@"dbo.{0}", aDestDbTableName);
                        sqlBc.BulkCopyTimeout = 0;

                        // The whole page goes as one batch, and a BulkCopyTimeout of 0 means no
                        // time limit on it.
                        sqlBc.BatchSize = currentDt.Rows.Count;
                        sqlBc.WriteToServer(currentDt);
                        m_totalRowsMigrated += currentDt.Rows.Count;

                    }

                    // Empties the buffer before the next page so that pages do not accumulate in
                    // memory or get copied twice.
                    currentDt.Clear();

                    // The progress message shows rows migrated so far against TotalRows, with the
                    // estimate's average rate rounded to a whole number per second.
                    if (m_taskEstimate != null && rowCountInTable > 0)
                    {

                        m_taskEstimate.TaskItemsProcessed = m_totalRowsMigrated;
                        string status = @"Processing " + tableName + Environment.NewLine;
                        var rate = System.Math.Round(m_taskEstimate.AverageTaskItemsPerSecond, 0);
                        status += string.Format(@"Migrated {0} of {1} rate {2} per sec", m_totalRowsMigrated, m_totalRows, rate);
                        OnDataMigrationStatus(this, new UpgradeStatusEventArgs(status, m_taskEstimate.TimeRemaining));
                    }
                }
            }
            catch (ConstraintException er)
            {
                // Lists each row error recorded in the version 4 DataSet so the report shows which
                // rows broke a constraint while loading.
                var dsErrors = string.Empty;
                if (m_dsFour != null)
                {
                    dsErrors = getDataSetErrors(m_dsFour);
                }
                Logger.Log(Level.Exception, @"There was an error copying table : {0} {1} {2}", new object[] { tableName, dsErrors, er });
                m_errors.AppendLine(@"There was an error copying table ");
                m_errors.Append(tableName);
                m_errors.Append(dsErrors);
                m_errors.AppendLine(er.ToString());
            }
            catch (SqlException er)
            {
                // 208 is SQL Server's invalid-object-name error. A table missing from the source
                // is logged and skipped without counting as a failure, while every other SQL error
                // is recorded.
                if (er.Number == 208)
                {
                    Logger.Log(Level.Info, tableName + @" does not exist in this version. Move Next", Array.Empty<object>());
                }
                else
                {
                    Logger.Log(Level.Exception, @"There was an error in sql server copying table : {0} {1}", new object[] { tableName, er });
                    m_errors.AppendLine(@"There was an error in sql server copying table");
                    m_errors.Append(tableName);
                    m_errors.AppendLine(er.ToString());
                }
            }
            catch (Exception er)
            {
                // Any other failure is logged at Info level but still added to m_errors, so the
                // run ends with the aggregate exception.
                Logger.Log(Level.Info, @"There was an error copying table : " + tableName, er);
                m_errors.AppendLine(@"There was an error copying table ");
                m_errors.Append(tableName);
                m_errors.AppendLine(er.ToString());
            }
            finally
            {
                if (sqlDap != null)
                {
                    sqlDap.Dispose();
                }
                // Clears every table of the version 4 DataSet, leaving no rows behind for the next
                // table whether the copy succeeded or failed.
                m_dsFour?.Clear();
            }
        }



        /// <summary>
        /// Single-read version of migrateTableData used for MessageAttributes: the whole table is
        /// selected at once and always written to the same table name. Unlike the paged version, a
        /// SqlException other than a missing table is rethrown and stops the migration.
        /// </summary>
        private void migrateTableDataWithoutPaging(string tableName, Dictionary<string, object> mappings, bool useDeleteForPurge, SqlBulkCopyOptions bulkCopyOptions)
        {
            SqlDataAdapter sqlDap = null;
            try
            {
                if (Properties.Settings.Default.DataMigrationExclusionList != null && Properties.Settings.Default.DataMigrationExclusionList.Contains(tableName))
                {
                    Logger.Log(Level.Info, @"Skipping this table. Table exists in the exclusion list " + tableName, Array.Empty<object>());
                    return;
                }

                var count = 0;
                using (var cnn = new SqlConnection(ConnVerFour))
                {
                    var sqlComm = new SqlCommand
                    {
                        CommandText = "select count(*) from  " + quoteTableName(tableName),
                        CommandTimeout = Properties.Settings.Default.DataMigrationCommandTimeOut,
                        Connection = cnn
                    };

                    sqlComm.Connection.Open();
                    count = Convert.ToInt32(sqlComm.ExecuteScalar());
                    sqlComm.Connection.Close();
                }

                if (count == 0)
                {
                    Logger.Log(Level.Info, @"No data in " + tableName, Array.Empty<object>());
                    return;
                }

                truncateTable(tableName, useDeleteForPurge);

                OnDataMigrationStatus(this, new UpgradeStatusEventArgs(@"Processing " + tableName + @" " + count + @" rows"));
                // Replaced even when mappings is null; the RowChanged handler returns early in
                // that case.
                m_currentMappingsCollection = mappings;

                sqlDap = new SqlDataAdapter(string.Format(@"Select * From {0}", quoteTableName(tableName)), ConnVerFour);
                sqlDap.MissingSchemaAction = MissingSchemaAction.Ignore;

                sqlDap.SelectCommand.CommandTimeout = 300;

                var currentDt = m_dsFour.Tables[tableName];

                if (mappings != null)
                {
                    foreach (var item in m_currentMappingsCollection)
                    {
                        var fieldToMap = item.Key;
                        currentDt.Columns.Add(@"Int_" + fieldToMap, typeof(int));
                    }

                    var mapping = new DataTableMapping(tableName, tableName);
                    foreach (var item in m_currentMappingsCollection)
                    {
                        var fieldToMap = item.Key;
                        mapping.ColumnMappings.Add(fieldToMap, @"Int_" + fieldToMap);
                    }
                    sqlDap.TableMappings.Add(mapping);
                    sqlDap.MissingSchemaAction = MissingSchemaAction.Ignore;
                    // The handler is attached only when there are keys to translate.
                    currentDt.RowChanged += currentDT_RowChanged;
                }

                sqlDap.Fill(currentDt);

                if (mappings != null)
                {
                    foreach (var item in m_currentMappingsCollection)
                    {
                        var fieldToMap = item.Key;
                        currentDt.Columns.Remove(@"Int_" + fieldToMap);
                    }
                }

                using (var sqlBc = new SqlBulkCopy(ConnVerFive, bulkCopyOptions))
                {
                    sqlBc.DestinationTableName = string.Format(@"dbo.{0}", tableName);
                    sqlBc.BulkCopyTimeout = 0;

                    sqlBc.BatchSize = currentDt.Rows.Count;
                    sqlBc.WriteToServer(currentDt);
                }
                // Counts the source count(*) result and not the rows that were loaded into the
                // table.
                m_totalRowsMigrated += count;
                if (m_taskEstimate != null && count > 0)
                {
                    m_taskEstimate.TaskItemsProcessed = m_totalRowsMigrated;
                    string status = @"Processing " + tableName + Environment.NewLine;
                    var rate = System.Math.Round(m_taskEstimate.AverageTaskItemsPerSecond, 0);
                    status += string.Format(@"Migrated {0} of {1} rate {2} per sec", m_totalRowsMigrated, m_totalRows, rate);
                    OnDataMigrationStatus(this, new UpgradeStatusEventArgs(status, m_taskEstimate.TimeRemaining));
                }


            }
            catch (SqlException er)
            {
                if (er.Number == 208)
                {
                    Logger.Log(Level.Info, tableName + @" does not exist in this version. Move Next", Array.Empty<object>());
                }
                else
                {
                    Logger.Log(Level.Exception, @"There was an error in sql server copying table : {0} {1}", new object[] { tableName, er });
                    // Rethrown, this propagates out of StartDataMigration after being logged
                    // there; the finally block below still disposes the adapter and clears the
                    // DataSet.
                    throw;
                }
            }
            catch (Exception er)
            {
                Logger.Log(Level.Exception, @"There was an error copying table : {0} {1}", new object[] { tableName, er });
                m_errors.AppendLine(@"There was an error copying table ");
                m_errors.Append(tableName);
                m_errors.AppendLine(er.ToString());
            }
            finally
            {
                if (sqlDap != null)
                {
                    sqlDap.Dispose();
                }
                m_dsFour?.Clear();
            }
        }

        /// <summary>
        /// SqlScriptHelper runs the embedded PagingProcedure script against the source database; it
        /// has to run before the first paged read.
        /// </summary>
        private void createPagingProcedure()
        {
            SqlScriptHelper.ExecuteScript(Properties.Resources.PagingProcedure, ConnVerFour);
        }

        /// <summary>
        /// Builds one "table : error" line for each row that has a RowError, across every table in
        /// the DataSet; it returns an empty string when there are none.
        /// </summary>
        private static string getDataSetErrors(DataSet ds)
        {
            var sb = new StringBuilder();
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.HasErrors)
                {
                    foreach (var row in dt.GetErrors())
                    {
                        sb.Append(dt.TableName + @" : " + row.RowError + "\n");
                    }
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
