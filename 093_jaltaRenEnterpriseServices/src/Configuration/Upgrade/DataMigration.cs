/*
 * Copies table data from a version 4 SQL Server database into a version 5 one, and turns integer
 * device and node keys into the Guid keys kept in the version 5 lookup tables. StartDataMigration
 * loads the version 5 device-mapper and node tables into memory and installs a paging procedure in
 * the source. It then calls migrateTableData once per table, with a dictionary that says which key
 * columns to translate and how. For each table the destination is purged and source rows are read
 * a page at a time into the matching typed DSVersion4 table: raw integers land in temporary Int_
 * columns, currentDT_RowChanged writes the translated value into the real column, and SqlBulkCopy
 * writes the page. Most per-table failures are collected in m_errors so later tables still run,
 * and StartDataMigration throws one combined exception at the end if any were recorded. Progress
 * reaches DataMigrationStatus subscribers through a TaskEstimate sized from the row total of every
 * DSVersion4 table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Microsoft.Win32;
using System.Windows.Forms;

using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.EnterpriseServices.Configuration.Upgrade
{
    public class DataMigration
    {
        #region Member Variables

        /// <summary>
        /// Connection string of the version 4 source database; row counts, page reads and the
        /// paging procedure install all run against it.
        /// </summary>
        private string m_connVerFour;
        /// <summary>
        /// Connection string of the version 5 destination; purges, bulk copies and the reads of the
        /// device-mapper and node tables use it.
        /// </summary>
        private string m_connVerFive;
        /// <summary>
        /// Typed dataset whose tables give the schema and in-memory buffer for each source table;
        /// the loaders clear the whole dataset after every table, so rows never carry over from one
        /// table to the next.
        /// </summary>
        private DSVersion4 m_dsFour;
        /// <summary>
        /// Holds the version 5 device-mapper and node tables, filled by fillver5DataTables and
        /// searched by the getGuidValue overloads for every translated value.
        /// </summary>
        private DSVersion5 m_dsFive;
        /// <summary>
        /// Column-to-type map read by currentDT_RowChanged; the loaders set it before Fill because
        /// the event handler has no other way to learn which columns to translate.
        /// </summary>
        private Dictionary<string,object>  m_currentMappingsCollection;

        /// <summary>
        /// Running count of rows written to the destination across all tables; feeds the progress
        /// messages and the final TaskEstimate count.
        /// </summary>
        private int m_totalRowsMigrated;

        /// <summary>
        /// Sum of count(*) over every DSVersion4 table, filled lazily by TotalRows; zero means
        /// either not yet counted or an empty source.
        /// </summary>
        private int m_totalRows;

        /// <summary>
        /// Estimate the time to run the upgrade.  Sends status to subscribers
        /// </summary>
        private TaskEstimate m_taskEstimate;

        #endregion

        #region Events
        /// <summary>
        /// A representation of the console status about the update.
        /// Registered by the install and upgrade forms
        /// </summary>
        public event EventHandler<UpgradeStatusEventArgs> DataMigrationStatus;
        #endregion

        //Store rates per second
        private List<double> m_avgRowsPerSecondList = new List<double>();

        //Error Messages
        private StringBuilder m_errors = new StringBuilder();

        /// <summary>
        /// Leaves both connection strings null; set ConnVerFour and ConnVerFive before reading
        /// TotalRows or calling StartDataMigration, since TotalRows stays 0 while ConnVerFour is
        /// unset.
        /// </summary>
        public DataMigration()
        {
            
        }

        /// <summary>
        /// Takes the source connection string first and the destination second.
        /// </summary>
        public DataMigration(string connverFour, string connverFive)
        {
            m_connVerFour = connverFour;
            m_connVerFive = connverFive;
        }

        #region Properties

        public string ConnVerFive
        {
            get { return m_connVerFive; }
            set { m_connVerFive = value; }
        }

        public string ConnVerFour
        {
            get { return m_connVerFour; }
            set { m_connVerFour = value; }
        }

       

        /// <summary>
        /// Sum of all of the rows for all tables in the 4.5 database.
        /// </summary>
        public int TotalRows
        {
            get
            {
                // Counting runs only while the cached total is 0, so a source with no rows is
                // recounted on every read, and a total taken before ConnVerFour changes is kept
                // afterwards.
                if (ConnVerFour != null && ConnVerFour != string.Empty && m_totalRows == 0)
                {
                    // Get the total number of rows in the current database!
                    calculateTotalRows();
                }
                return m_totalRows;
            }
        }

        public int TotalRowsMigrated
        {
            get { return m_totalRowsMigrated; }
        }
        #endregion

        #region TaskEstimate

        /// <summary>
        /// Gets/Set the task estimate object, used to coutn
        /// </summary>
        public TaskEstimate TaskEstimate
        {
            get
            {
                // Created on first read with TotalRows as its item count, so that first read can
                // run a count query per source table; StartDataMigration relies on this getter
                // having run before its finally block uses m_taskEstimate.
                if (m_taskEstimate == null)
                {
                    int totalRows = TotalRows;

                    m_taskEstimate = new TaskEstimate(totalRows, 400, "DataMigrationTask");
                }

                return m_taskEstimate;
            }
            set
            {
                // Assigning replaces the lazily built estimate; a value set before
                // StartDataMigration is used as is, and null makes the next read build a new one.
                m_taskEstimate = value;
            }
        }

        #endregion

       // Option to bypass deleting data from the tables
        //Store dont delete data from table in registry
        //allow user to bypass section in configurator
        public bool ByPassDeleteData
        {
                    
            get
            {
                // Any failure while reading or parsing leaves the result false, so purging stays
                // on unless the stored value parses as true.
                bool  status = false;
                try
                {
                    string value;
                    // Reads the ByPassDeleteData value of the Upgrade key under
                    // HKEY_LOCAL_MACHINE, defaulting to the text false when the value is absent;
                    // the key is read again on every call, so truncateTable checks it afresh for
                    // each table.
                    using (RegistryKey rdkUpgrade = RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Upgrade"))
                    {
                        value = rdkUpgrade.GetValue("ByPassDeleteData", "false").ToString();
                    }
                    if (!string.IsNullOrEmpty(value))
                    {
                        // bool.Parse accepts True or False in any letter case; any other text
                        // throws and is swallowed by the empty catch below.
                        status = bool.Parse(value);
                    }
                }
                catch { }
                return status;
            }
            
        }

        #region Methods
               
        /// <summary>
        /// Runs the whole migration once both connection strings are set. It throws if the version
        /// 5 mapper table is empty, if the source has no rows, if any table recorded an error, or
        /// if a loader lets an exception escape; once the estimate has started, the finally block
        /// still reports completion.
        /// </summary>
        public void StartDataMigration()
        {
            // Created only when absent, so a second run on the same instance reuses the same typed
            // datasets.
            if (m_dsFour == null)
            {
                m_dsFour = new DSVersion4();
            }
            if (m_dsFive == null)
            {
                m_dsFive = new DSVersion5();
            }


            //Start the task estimate
            TaskEstimate.Start();
            Logger.Log(Level.Debug, "Starting Data Migration " + DateTime.Now);
            try
            {
                // The paging procedure must exist in the source before the first migrateTableData
                // call, which reads every page through proc_Paging_RowCount.
                createPagingProcedure();
                // Loads the in-memory lookup tables before any row is translated; with an empty
                // mapper every lookup would return Guid.Empty, so the run stops at the check
                // below.
                fillver5DataTables();
                if (m_dsFive.tblConfig_DeviceMapper.Rows.Count == 0)
                {
                    throw new Exception("Please restore version 4.5 configuration file before attempting a data migration.");
                }
                Logger.Log(Level.Debug, "Data Migration Row Count = " + this.TotalRows);
                // A zero total stops the run here, before any destination table has been purged.
                if (TotalRows == 0)
                {
                    throw new Exception("We cannot find any data in your Version 4 database. There is nothing to migrate." + Environment.NewLine +
                                        "If you do not have any data then run the upgrade without this option selected.");
                }
                // One dictionary is reused for every table, and Clear before each set of Adds
                // keeps keys from leaking between tables. Keys are source column names; values are
                // a DeviceType, an int type code where 0 means the node table, or the name of a
                // column that holds the type for each row.
                Dictionary<string, object> mappings = new Dictionary<string, object>();

                ///Start the individual tables - everything has to be hooked into an AgentID key which is a guid identifier.              
                mappings.Add("FKAgent", DeviceType.Agent);
                mappings.Add("FKAccountCode", DeviceType.AccountCode);
                // With only a name and mappings, the purge uses truncate table and the bulk copy
                // uses default options, into a destination table of the same name.
                this.migrateTableData("tblData_AgentByAccountCode", mappings);

                mappings.Clear();
                mappings.Add("FKAgent", DeviceType.Agent);
                mappings.Add("FKMakeBusy", DeviceType.MakeBusyReasonCode);
                this.migrateTableData("tblData_AgentByMakeBusyCode", mappings);

                mappings.Clear();
                mappings.Add("FKAgent", DeviceType.Agent);
                this.migrateTableData("tblData_AgentPerformanceByPeriod", mappings);

                mappings.Clear();
                mappings.Add("FKAgent", DeviceType.Agent);
                this.migrateTableData("tblData_AgentEvents", mappings);

                mappings.Clear();
                mappings.Add("FKAgent", DeviceType.Agent);
                mappings.Add("FKMakeBusy", DeviceType.MakeBusyReasonCode);
                mappings.Add("FKExtension", DeviceType.VoiceExtension);
                mappings.Add("FKQueue", DeviceType.Queue);
                this.migrateTableData("tblData_AgentTraceEvents", mappings);

                // NOTES ON EVENT LOGGING
                //tblData_EventLogging (not to be migrated no longer used)

                // Call costing
                mappings.Clear();  // We didn’t include NoDevice
                // The int 0 makes currentDT_RowChanged look this value up by NodeID in the node
                // table instead of the device mapper.
                mappings.Add("FKMediaServer", 0); //Media Server Default
                mappings.Add("FKAgent", DeviceType.Agent);
                mappings.Add("FKExtension", DeviceType.VoiceExtension);
                mappings.Add("FKEmployee", DeviceType.Employee);
                mappings.Add("FKTrunk", DeviceType.Trunk);
                mappings.Add("FKQueue", DeviceType.Queue);
                mappings.Add("FKAnsweringAgentGroup", DeviceType.AgentGroup);
                mappings.Add("FKDNIS", DeviceType.DNIS);
                mappings.Add("FKAccountCode", DeviceType.AccountCode);
                mappings.Add("FKANI", DeviceType.ANI);
                // Source and destination names differ here: the purge and bulk copy go to
                // tblData_CA_Trace, while the count, the paging and the dataset lookup use the
                // version 4 table name.
                this.migrateTableData(m_dsFour.tblData_CallCosting_Trace.TableName, mappings, false, SqlBulkCopyOptions.Default, "tblData_CA_Trace");


                mappings.Clear();
                mappings.Add("FKAgent", DeviceType.Agent);
                this.migrateTableData(m_dsFour.tblData_Chat_AgentLogInInterval.TableName, mappings);

                mappings.Clear();
                mappings.Add("FKAgent", DeviceType.Agent);
                this.migrateTableData(m_dsFour.tblData_Chat_AgentLogInShifts.TableName, mappings);


                mappings.Clear();
                mappings.Add("FKQueue", DeviceType.Queue);
                this.migrateTableData(m_dsFour.tblData_Chat_QueueIntervalPerformance.TableName, mappings);

                mappings.Clear();
                // String values name another column of the same row that holds the device type; a
                // row with FKDeviceType1 = 11 and FKDevice1 = 5 is looked up as type 11, device 5.
                mappings.Add("FKDevice1", "FKDeviceType1");
                mappings.Add("FKDevice2", "FKDeviceType2");
                this.migrateTableData(m_dsFour.tblData_DeviceByDevice.TableName, mappings);


                mappings.Clear();
                // Column names come from the typed dataset, so a rename there follows through; the
                // device column is typed per row by the value in the device-type column.
                mappings.Add(m_dsFour.tblData_DeviceByDNIS.FKDeviceColumn.ColumnName, m_dsFour.tblData_DeviceByDNIS.FKDeviceTypeColumn.ColumnName);
                mappings.Add("FKDNIS", DeviceType.DNIS);
                this.migrateTableData(m_dsFour.tblData_DeviceByDNIS.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_DeviceByQueue.FKDeviceColumn.ColumnName, m_dsFour.tblData_DeviceByQueue.FKDeviceTypeColumn.ColumnName);
                mappings.Add(m_dsFour.tblData_DeviceByQueue.FKQueueColumn.ColumnName, DeviceType.Queue);
                this.migrateTableData(m_dsFour.tblData_DeviceByQueue.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_DNISByCall.FKANIColumn.ColumnName, DeviceType.ANI);
                mappings.Add(m_dsFour.tblData_DNISByCall.FKDNISColumn.ColumnName, DeviceType.DNIS);
                this.migrateTableData(m_dsFour.tblData_DNISByCall.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_DNISPerformanceByPeriod.FKDNISColumn.ColumnName, DeviceType.DNIS);
                this.migrateTableData(m_dsFour.tblData_DNISPerformanceByPeriod.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_EMail_AgentsLogInInterval.FKAgentColumn.ColumnName, DeviceType.Agent);
                this.migrateTableData(m_dsFour.tblData_EMail_AgentsLogInInterval.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_EMail_AgentsLogInShifts.FKAgentColumn.ColumnName, DeviceType.Agent);
                this.migrateTableData(m_dsFour.tblData_EMail_AgentsLogInShifts.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_EMail_QueueIntervalPerformance.FKQueueColumn.ColumnName, DeviceType.Queue);
                this.migrateTableData(m_dsFour.tblData_EMail_QueueIntervalPerformance.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_ExtensionByAccountCode.FKExtensionColumn.ColumnName, DeviceType.VoiceExtension);
                mappings.Add(m_dsFour.tblData_ExtensionByAccountCode.FKAccountCodeColumn.ColumnName, DeviceType.AccountCode);
                this.migrateTableData(m_dsFour.tblData_ExtensionByAccountCode.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_ExtensionPerformanceByPeriod.FKExtensionColumn.ColumnName, DeviceType.VoiceExtension);
                this.migrateTableData(m_dsFour.tblData_ExtensionPerformanceByPeriod.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_Fax_AgentsLogInInterval.FKAgentColumn.ColumnName, DeviceType.Agent);
                this.migrateTableData(m_dsFour.tblData_Fax_AgentsLogInInterval.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_Fax_AgentsLogInShifts.FKAgentColumn.ColumnName, DeviceType.Agent);
                this.migrateTableData(m_dsFour.tblData_Fax_AgentsLogInShifts.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_Fax_QueueIntervalPerformance.FKQueueColumn.ColumnName, DeviceType.Queue);
                this.migrateTableData(m_dsFour.tblData_Fax_QueueIntervalPerformance.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_InboundTrace.FKAgentColumn.ColumnName, DeviceType.Agent);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKExtensionColumn.ColumnName, DeviceType.VoiceExtension);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKTrunkColumn.ColumnName, DeviceType.Trunk);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKQueueColumn.ColumnName, DeviceType.Queue);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKAgentGroupColumn.ColumnName, DeviceType.AgentGroup);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKDNISColumn.ColumnName, DeviceType.DNIS);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKAccountCodeColumn.ColumnName, DeviceType.AccountCode);
                mappings.Add(m_dsFour.tblData_InboundTrace.FKANIColumn.ColumnName, DeviceType.ANI);
                this.migrateTableData(m_dsFour.tblData_InboundTrace.TableName, mappings);


                mappings.Clear();
                mappings.Add(m_dsFour.tblData_IQueue_Extension.FKExtensionColumn.ColumnName, DeviceType.iQueueExtension);
                this.migrateTableData(m_dsFour.tblData_IQueue_Extension.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_IQueue_VoiceMenu.FKQueueColumn.ColumnName, DeviceType.iQueueAction);
                this.migrateTableData(m_dsFour.tblData_IQueue_VoiceMenu.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_IQueue_VoiceMenuByExitCode.FKQueueColumn.ColumnName, DeviceType.iQueueAction);
                mappings.Add(m_dsFour.tblData_IQueue_VoiceMenuByExitCode.FKExitCodeColumn.ColumnName, DeviceType.iQueueExitReason);
                this.migrateTableData(m_dsFour.tblData_IQueue_VoiceMenuByExitCode.TableName, mappings);


                mappings.Clear();
                mappings.Add(m_dsFour.tblData_OutboundTrace.FKAgentColumn.ColumnName, DeviceType.Agent);
                mappings.Add(m_dsFour.tblData_OutboundTrace.FKExtensionColumn.ColumnName, DeviceType.VoiceExtension);
                mappings.Add(m_dsFour.tblData_OutboundTrace.FKTrunkColumn.ColumnName, DeviceType.Trunk);
                mappings.Add(m_dsFour.tblData_OutboundTrace.FKAccountCodeColumn.ColumnName, DeviceType.AccountCode);
                this.migrateTableData(m_dsFour.tblData_OutboundTrace.TableName, mappings);


                mappings.Clear();
                mappings.Add(m_dsFour.tblData_QueueAbandonByANI.FKQueueColumn.ColumnName, DeviceType.Queue);
                this.migrateTableData(m_dsFour.tblData_QueueAbandonByANI.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_QueuePerformanceByPeriod.FKQueueColumn.ColumnName, DeviceType.Queue);
                this.migrateTableData(m_dsFour.tblData_QueuePerformanceByPeriod.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_QueueSpectrumByPeriod.FKQueueColumn.ColumnName, DeviceType.Queue);
                this.migrateTableData(m_dsFour.tblData_QueueSpectrumByPeriod.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_TrunkGroupBusyMinutes.FKTrunkGroupColumn.ColumnName, DeviceType.TrunkGroup);
                this.migrateTableData(m_dsFour.tblData_TrunkGroupBusyMinutes.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_TrunkPerformanceByPeriod.FKTrunkColumn.ColumnName, DeviceType.Trunk);
                this.migrateTableData(m_dsFour.tblData_TrunkPerformanceByPeriod.TableName, mappings);

                mappings.Clear();
                // These tables are copied with no key translation: m_currentMappingsCollection
                // still refers to the shared dictionary, which was just emptied, so the handler
                // finds nothing to map.
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_Attendant.TableName);
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_AttendantConsole.TableName);
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_AttendantGroup.TableName);
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_DTMFReceiver.TableName);
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_Route.TableName);
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_RouteList.TableName);
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_RoutePlan.TableName);

                // The dictionary is empty after the calls above, so this Add starts a fresh
                // mapping for the trunk table.
                mappings.Add(m_dsFour.tblData_TrafficAnalysis_Trunk.TrunkColumn.ColumnName, DeviceType.Trunk);
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_Trunk.TableName, mappings);

                mappings.Clear();
                mappings.Add(m_dsFour.tblData_TrafficAnalysis_TrunkGroup.OutTrunkGroupColumn.ColumnName, DeviceType.TrunkGroup);
                this.migrateTableData(m_dsFour.tblData_TrafficAnalysis_TrunkGroup.TableName, mappings);

                mappings.Clear();


                //Email info
                truncateTable("tblExchange_MessageTracker", true);
                // The mail tables are purged with delete, in the reverse of the order they are
                // loaded below, before any of them is refilled; the tracker table is purged here
                // but not reloaded.
                truncateTable("tblExchange_MessageAttributes", true);
                truncateTable("tblExchange_Message", true);
                truncateTable("tblExchange_Case", true);
                truncateTable("tblExchange_Customer", true);
                                
                // KeepIdentity keeps the source identity values in the destination and TableLock
                // takes a bulk update lock for each copy; each call also purges its destination
                // again with delete before loading.
                migrateTableData(m_dsFour.tblExchange_Customer.TableName, null,true,SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock );
                mappings.Add(m_dsFour.tblExchange_Case.FKPreferredAgentIDColumn.ColumnName, DeviceType.Employee);
                migrateTableData(m_dsFour.tblExchange_Case.TableName, mappings,true, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock );
                mappings.Clear();
                mappings.Add(m_dsFour.tblExchange_Message.FKOriginalQueueIDColumn.ColumnName, DeviceType.Queue);
                migrateTableData(m_dsFour.tblExchange_Message.TableName, mappings, true, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock );
                mappings.Clear();

                //Since these tables have no numerics to map we can bulk load them.
                migrateTableDataWithoutPaging(m_dsFour.tblExchange_MessageAttributes.TableName, null, true, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock );
                
                // Per-table errors from the loaders do not stop the run; they surface here as one
                // exception that lists every recorded message.
                if (m_errors.Length > 0)
                {
                    throw new Exception("Data Migration Completed with errors." + Environment.NewLine + m_errors.ToString());
                }
                
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Data Migration Failed {0}", e);
                // Logged and rethrown unchanged so the caller sees the original exception; the
                // finally block below runs before it propagates.
                throw;
            }
            finally
            {
                //Complete the task
                m_taskEstimate.TaskItemsProcessed = m_totalRowsMigrated;
                // m_taskEstimate is read directly because the TaskEstimate getter called at the
                // start has already created it.
                m_taskEstimate.Complete();

                //Write logging
                String message = "Data migration complete. Total elapsed time = " + m_taskEstimate.Elapsed.ToString() + " Total Rows = " + this.m_totalRowsMigrated.ToString();
                Logger.Log(Level.Debug, message);

                // Subscribers get this completion message whether the run succeeded or threw.
                OnDataMigrationStatus("Data migration complete " + m_totalRowsMigrated + " rows migrated");
            }
        }
        #endregion

        #region Event Firing
        /// <summary>
        /// Raises DataMigrationStatus with this object as sender, whatever sender is passed in. The
        /// delegate is copied to a local before the null check so a subscriber removed on another
        /// thread cannot cause a null call, and a throwing subscriber is logged instead of stopping
        /// the migration.
        /// </summary>
        protected void OnDataMigrationStatus(object sender, UpgradeStatusEventArgs e)
        {
            try
            {
                EventHandler<UpgradeStatusEventArgs> eventHandler = DataMigrationStatus;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error OnDataMigratonStatus {0}", ex);
            }
        }

        protected void OnDataMigrationStatus(string status)
        {
            // Null or empty text raises nothing; otherwise the remaining-time estimate is attached
            // once m_taskEstimate exists.
            if (status != null && status != string.Empty)
            {
                if (this.m_taskEstimate != null)
                    this.OnDataMigrationStatus(this, new UpgradeStatusEventArgs(status, m_taskEstimate.TimeRemaining));
                else
                   this.OnDataMigrationStatus(this, new UpgradeStatusEventArgs(status));                     
            }

        }

        #endregion

        #region Core Functions
        
        /// <summary>
        /// Empties a destination table in the version 5 database unless ByPassDeleteData is true,
        /// in which case migrated rows are added alongside what is already there. useDelete picks
        /// delete from over truncate table; SQL Server refuses truncate table on a table referenced
        /// by a foreign key, while delete removes rows one by one.
        /// </summary>
        private void truncateTable(string tableName, bool useDelete)
        {
            if(ByPassDeleteData)
            {
                Logger.Log(Level.Debug, "Skipping deleting data from table. ByPassDeleteData key has been set. HKEY_LOCAL_MACHINE\\SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Upgrade\\ByPassDeleteData" + tableName);
                return;
            }
            //Clean out the existing data table.
            OnDataMigrationStatus("Purging table " + tableName);

            using (SqlConnection conn = new SqlConnection(this.ConnVerFive))
            {
                SqlCommand cmd = new SqlCommand();

                if (useDelete)
                {
                    // The name is bracket-quoted by quoteTableName, so a name with spaces or a
                    // closing bracket still forms one identifier.
                    cmd.CommandText = "delete from " + quoteTableName(tableName);
                }
                else
                {
                    cmd.CommandText = "truncate table " + quoteTableName(tableName);
                }
                // The timeout comes from settings and is shared with the count queries.
                cmd.CommandTimeout = Properties.Settings.Default.DataMigrationCommandTimeOut;
                cmd.Connection = conn;

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();

                cmd.Connection.Close();

            }                                        
        }

        /// <summary>
        /// Adds count(*) of every table defined in DSVersion4 to m_totalRows, opening one
        /// connection per table. A table that fails to count, for example because it is absent from
        /// the source, is skipped silently, so the total covers only the tables that answered. It
        /// adds to the current value rather than resetting it, and TotalRows calls it only while
        /// that value is 0.
        /// </summary>
        private int calculateTotalRows()
        {
            if (m_dsFour == null)
            {
                m_dsFour = new DSVersion4();
            }
            try
            {
                for (int i = 0; i < m_dsFour.Tables.Count; i++)
                {

                    try
                    {
                        DataTable currentDT = m_dsFour.Tables[i];
                        using (SqlConnection conn = new SqlConnection(this.ConnVerFour))
                        {
                            SqlCommand cmd = new SqlCommand();
                            cmd.CommandText = "select count(*) from  " + quoteTableName(currentDT.TableName);
                            cmd.CommandTimeout = Properties.Settings.Default.DataMigrationCommandTimeOut;
                            cmd.Connection = conn;

                            //Get the total record count.
                            cmd.Connection.Open();
                            // count(*) comes back from SQL Server as an int, which is what the
                            // cast expects.
                            this.m_totalRows = this.m_totalRows + (Int32)cmd.ExecuteScalar();

                            cmd.Connection.Close();

                        }
                    }
                    catch { }
                }
            }
            catch (Exception)
            {               
            }
            return this.m_totalRows;
        }

        /// <summary>
        /// Reads the version 5 device-mapper and node tables in full into m_dsFive;
        /// SqlDataAdapter.Fill opens and closes the connection itself. These two tables are what
        /// the getGuidValue overloads search.
        /// </summary>
        private void fillver5DataTables()
        {
            SqlDataAdapter da = new SqlDataAdapter("select * from tblConfig_DeviceMapper", ConnVerFive);
            da.Fill(this.m_dsFive.tblConfig_DeviceMapper);
            da.Dispose();

            SqlDataAdapter da2 = new SqlDataAdapter("select * from tblEnterpriseConfig_Node", ConnVerFive);
            da2.Fill(this.m_dsFive.tblEnterpriseConfig_Node);
            da2.Dispose();
        }

        /// <summary>
        /// Looks up a device Guid by numeric type code and integer ID in the in-memory mapper
        /// table, returning the first match's DeviceID_Guid, or Guid.Empty when nothing matches. An
        /// ID of -1 returns Guid.Empty without a lookup, except for type 16 (MakeBusyReasonCode in
        /// the enum below), where -1 is searched like any other ID. Example: type 2 and ID 57 build
        /// the filter device-type column = 2 and DeviceID_Int =57.
        /// </summary>
        private Guid getGuidValue(int dt, int deviceID_Int)
        {
            Guid returnVal = Guid.Empty;
            //If we can't find the device return guid Empty.
            if (deviceID_Int == -1 && dt != 16)
            {
                returnVal = Guid.Empty;
            }
            else
            {
                DSVersion5.tblConfig_DeviceMapperRow[] rowResult = new DSVersion5.tblConfig_DeviceMapperRow[1];
                rowResult = (DSVersion5.tblConfig_DeviceMapperRow[])m_dsFive.tblConfig_DeviceMapper.Select(m_dsFive.tblConfig_DeviceMapper.DeviceTypeColumn.ColumnName + " = " + dt +
                    " and DeviceID_Int =" + deviceID_Int);
                if (rowResult.Length > 0)
                {
                    returnVal = rowResult[0].DeviceID_Guid;
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Same lookup as the int overload, with the enum cast to its number; MakeBusyReasonCode is
        /// the one type whose -1 ID is still searched.
        /// </summary>
        private Guid getGuidValue(DeviceType dt, int deviceID_Int)
        {
            Guid returnVal = Guid.Empty;
            //If we can't find the device return guid Empty.
            if (deviceID_Int == -1 && dt != DeviceType.MakeBusyReasonCode)
            {
                returnVal = Guid.Empty;
            }
            else
            {
                DSVersion5.tblConfig_DeviceMapperRow[] rowResult = new DSVersion5.tblConfig_DeviceMapperRow[1];
                rowResult = (DSVersion5.tblConfig_DeviceMapperRow[])m_dsFive.tblConfig_DeviceMapper.Select(m_dsFive.tblConfig_DeviceMapper.DeviceTypeColumn.ColumnName + " = " + (int)dt +
                    " and DeviceID_Int =" + deviceID_Int);
                if (rowResult.Length > 0)
                {
                    returnVal = rowResult[0].DeviceID_Guid;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Translates a node ID through the node table and returns that row's Pkey, or Guid.Empty
        /// for -1 or when no row matches; used for mappings whose value is the int 0.
        /// </summary>
        private Guid getGuidValue(int deviceID_Int)
        {
            Guid returnVal = Guid.Empty;
            //If we can't find the device return guid Empty.
            if (deviceID_Int == -1)
            {
                returnVal = Guid.Empty;
            }
            else
            {
                DSVersion5.tblEnterpriseConfig_NodeRow[] rowResult = new DSVersion5.tblEnterpriseConfig_NodeRow[1];
                // The filter is built only from integers, so no quoting is involved.
                rowResult = (DSVersion5.tblEnterpriseConfig_NodeRow[])m_dsFive.tblEnterpriseConfig_Node.Select(m_dsFive.tblEnterpriseConfig_Node.NodeIDColumn.ColumnName + "=" + deviceID_Int);
                if (rowResult.Length > 0)
                {
                    returnVal = rowResult[0].Pkey;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Runs for rows that Fill loads while it is subscribed: reads each mapped source key from
        /// its Int_ column and writes the translated value into the real column of the same name.
        /// </summary>
        private void currentDT_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            try
            {
                // Detaches itself first because assigning e.Row values below raises RowChanged
                // again on the same table, which would re-enter this handler for every column it
                // sets.
                e.Row.Table.RowChanged -= currentDT_RowChanged;

                //Return if there is nothing to map
                if (m_currentMappingsCollection == null)
                {
                    return;
                }

                // Each key is a source column name; its raw integer sits in the Int_ column that
                // the loader's column mapping filled.
                foreach (KeyValuePair<String, object> kvp in m_currentMappingsCollection)
                {
                    String ColumnToMapTo = kvp.Key;
                    if (e.Row[string.Format("Int_{0}", ColumnToMapTo)] != System.DBNull.Value)
                    {
                        // The Int_ columns are created as int, so this unboxing cast matches their
                        // type.
                        int SourceDeviceID = (int)e.Row[string.Format("Int_{0}", ColumnToMapTo)];
                        Guid g = Guid.Empty;
                        if (kvp.Value is int) //Agents Have static type of 2
                        {
                            // 0 selects the node-table lookup; any other int is used directly as a
                            // device type code.
                            if ((int)kvp.Value == 0)
                            {
                                g = getGuidValue(SourceDeviceID);
                            }
                            else
                            {
                                g = getGuidValue((int)kvp.Value, SourceDeviceID);
                            }
                        }
                        else if (kvp.Value is DeviceType)
                        {
                            g = getGuidValue((DeviceType)kvp.Value, SourceDeviceID);
                        }
                        else if (kvp.Value is String)
                        {
                            // The value names a sibling column whose int content is the device
                            // type for this row only, so one table can mix device types.
                            int dtValue = (int)e.Row[(string)kvp.Value];
                            g = getGuidValue(dtValue, SourceDeviceID);
                        }
                        // A failed lookup still writes Guid.Empty here, so an unmatched key is
                        // copied as the empty Guid instead of stopping the row.
                        e.Row[ColumnToMapTo] = g;
                    }
                    else if (e.Row[string.Format("Int_{0}", ColumnToMapTo)] == System.DBNull.Value && !e.Row.Table.Columns[ColumnToMapTo].AllowDBNull && e.Row.Table.Columns[ColumnToMapTo].DefaultValue == System.DBNull.Value)
                    {
                        //Take care of not null columns that don't have defaults assigned to them.  Set them to the correct type.
                        if (e.Row.Table.Columns[ColumnToMapTo].DataType == typeof(Guid))
                        {
                            e.Row[ColumnToMapTo] = Guid.Empty;
                        }
                    }
                    else
                    {
                        // Reached when the source key is null and the column allows null or has a
                        // default, so the null is copied across.
                        e.Row[ColumnToMapTo] = e.Row[string.Format("Int_{0}", ColumnToMapTo)];
                    }
                }
            }
            catch (Exception ex)
            {
                // A row that cannot be mapped is logged and recorded in m_errors, so the
                // migration reports it.
                Logger.Log(Level.Error, "Error on row changed event {0}", ex);
                // The row itself stays in the table and is still bulk copied with whatever columns
                // were set before the failure; the recorded text makes StartDataMigration throw at
                // the end.
                m_errors.AppendLine("There was an error converting a row of table " + e.Row.Table.TableName);
                m_errors.AppendLine(ex.ToString());
            }
            finally
            {
                // Reattached even after a failure so the later rows of the same Fill are still
                // translated.
                e.Row.Table.RowChanged += currentDT_RowChanged;
            }
        }

        /// <summary>
        /// Copies a table with no key translation, a truncate purge and default bulk copy options.
        /// </summary>
        private void migrateTableData(string tableName)
        {
            this.migrateTableData(tableName, null);
        }

        private void migrateTableData(string tableName, Dictionary<string, object> mappings)
        {
            this.migrateTableData(tableName, mappings, false, SqlBulkCopyOptions.Default);
            
        }

        /// <summary>
        /// The destination name defaults to the source name.
        /// </summary>
        private void migrateTableData(string tableName, Dictionary<string, object> mappings, bool useDeleteForPurge,SqlBulkCopyOptions bulkCopyOptions)
        {
            migrateTableData( tableName,  mappings,  useDeleteForPurge,  bulkCopyOptions,  tableName);
        }

        /// <summary>
        /// Copies one source table into aDestDbTableName page by page. For each table: skip it if
        /// excluded, count the source rows, skip it if empty, purge the destination, then for each
        /// page fill currentDT through proc_Paging_RowCount, with keys translated by
        /// currentDT_RowChanged, and bulk copy it. Failures are logged and appended to m_errors
        /// rather than thrown, so StartDataMigration goes on to the next table.
        /// </summary>
        private void migrateTableData(string tableName, Dictionary<string, object> mappings, bool useDeleteForPurge,SqlBulkCopyOptions bulkCopyOptions, string aDestDbTableName)
        {
           // bulkCopyOptions: By default it's SqlBulkCopyOptions.Default;
            SqlDataAdapter da = null;
            try
            {

                // Make some generics.
                // ----------------------------------------------------------------
                Int32 totalRows;
                // ----------------------------------------------------------------

                // We don't migrate all of the tables !!
                if (Properties.Settings.Default.DataMigrationExclusionList != null && Properties.Settings.Default.DataMigrationExclusionList.Contains(tableName))
                {
                    // The exclusion list is matched against the source table name, not the
                    // destination name.
                    Logger.Log(Level.Debug, "Skipping this table. Table exists in the exclusion list " + tableName);
                    return;
                }
                // ----------------------------------------------------------------
      
                // ----------------------------------------------------------------
                
                #region --- Get the total number of rows from the table, and log it.
                using (SqlConnection conn = new SqlConnection(this.ConnVerFour))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandText = "select count(*) from  " + quoteTableName(tableName);
                    cmd.CommandTimeout = jaltaRen.EnterpriseServices.Properties.Settings.Default.DataMigrationCommandTimeOut;
                    cmd.Connection = conn;

                    #region --- Query the database for the num of rows of data to be copied, this is for
                    // logging/informational purposes only, it does not impact the purpose of the app at all..
                    
                    cmd.Connection.Open();
                    // Besides the logging, this count sets the page size and the number of pages
                    // worked out below.
                    totalRows = (int)cmd.ExecuteScalar();
                    cmd.Connection.Close();

                    #endregion
                }
                #endregion

                // An empty source leaves the destination untouched, because the purge only comes
                // after this return.
                if (totalRows == 0)
                {
                    //skip this table if there isn't any data to migrate.
                    Logger.Log(Level.Debug, "No data in " + tableName);
                    return;
                }

                // CLEAR THE DEST/Our table !!
                // ----------------------------------------------------------------
                truncateTable(aDestDbTableName, useDeleteForPurge);

  
                // ping the progress
                // ----------------------------------------------------------------
                
                this.OnDataMigrationStatus(this,new UpgradeStatusEventArgs(
                    "Processing " + tableName + " " + totalRows.ToString() + " rows"));
      
                // ----------------------------------------------------------------
                // PAGING INFO HERE!! Initialize paging related setup vars to working values, OR
                //      to defaults which insure only one query of the _source_ data is made.
                Int32 RecordsToPageAT_A_Time;
                Int32 TotalPagesToQueryFor;
                // Example with a setting of 1000: 2500 rows give 2 full pages and a remainder of
                // 500, so 3 pages of 1000 are requested; 800 rows, or a setting of 0, give a
                // single page of all the rows.
                if (
                       (Properties.Settings.Default.NumberofRowsToMigrateataTime != 0) 
                    && (totalRows > Properties.Settings.Default.NumberofRowsToMigrateataTime)
                    )
                {
                    RecordsToPageAT_A_Time = Properties.Settings.Default.NumberofRowsToMigrateataTime;


                    // Integer divide removes the remainder
                    TotalPagesToQueryFor = (totalRows / RecordsToPageAT_A_Time);
                    Int32 remainder = totalRows % RecordsToPageAT_A_Time;
                    
                    //And if we have a remainder, we'll do one more page of data.
                    //      So, we need to see if there is a remainder, and if so add one more
                    //      to the adjusted pages.
                    if (remainder > 0)
                    {
                        // Now, we need to add ONE MORE tp the totalpages for the last set of records
                        TotalPagesToQueryFor ++ ;
                    }
                }
                else
                {
                    // There must be < Properties.Settings.Default.NumberofRowsToMigrateataTime, so query
                    //  for in page size the total number of rows.
                    RecordsToPageAT_A_Time = totalRows;
                    TotalPagesToQueryFor = 1;
                }
                // ----------------------------------------------------------------
                // ----------------------------------------------------------------

                if (mappings != null)
                {
                    this .m_currentMappingsCollection = null;
                    // Only a non-null dictionary replaces the field, so a call without mappings
                    // leaves the previous dictionary in place for the handler; StartDataMigration
                    // empties that shared dictionary before such calls.
                    this.m_currentMappingsCollection = mappings;
                }

                #region --- Vars we need to loop over, and query/update the database
                
                // build the new adapter
                // ----------------------------------------------------------------
                da = new SqlDataAdapter
                    {
                        SelectCommand = new SqlCommand("proc_Paging_RowCount", new SqlConnection(ConnVerFour))
                                            {
                                                CommandType = CommandType.StoredProcedure
                                            },
                        FillLoadOption = LoadOption.OverwriteChanges,
                        MissingSchemaAction = MissingSchemaAction.Ignore
                    };
                // The adapter reads through proc_Paging_RowCount on the source; OverwriteChanges
                // loads rows as unchanged, Ignore drops result columns that the typed table lacks,
                // and each page query may take up to 300 seconds.
                da.SelectCommand.CommandTimeout = 300;
    

                // The typed table is found by source name; if DSVersion4 has no such table this is
                // null, the next line throws, and the general catch records it.
                DataTable currentDT = m_dsFour.Tables[tableName];
                
                // Compute the primary key to use.
                // ----------------------------------------------------------------
                String PrimaryKeytoUseInStoredProc;
                // The procedure pages by a key column: the typed table's first primary key column,
                // or pkey when none is declared.
                if (currentDT.PrimaryKey != null && currentDT.PrimaryKey.Length > 0)
                {
                    PrimaryKeytoUseInStoredProc = currentDT.PrimaryKey[0].ColumnName;
                }
                else
                {
                    PrimaryKeytoUseInStoredProc = "pkey";
                }
                // ----------------------------------------------------------------
                #endregion


                for (Int32 currentPage = 1; currentPage <= TotalPagesToQueryFor ; currentPage++)
                {
                    
                    // ----------------------------------------------------------------
                    // Now, build the COMMAND with the next page Params
                    da.SelectCommand.Parameters.Clear();
                    // Parameters are rebuilt for every page; only @PageNumber changes between
                    // pages, and empty sort, filter and group strings are passed as they are.
                    da.SelectCommand.Parameters.Add("@Tables", SqlDbType.VarChar, 1000).Value = tableName;
                    da.SelectCommand.Parameters.Add("@PK", SqlDbType.VarChar, 100).Value = PrimaryKeytoUseInStoredProc;
                    da.SelectCommand.Parameters.Add("@Sort", SqlDbType.VarChar, 100).Value = "";
                    da.SelectCommand.Parameters.Add("@PageNumber", SqlDbType.Int, 4).Value = currentPage;
                    da.SelectCommand.Parameters.Add("@PageSize", SqlDbType.Int, 4).Value =  RecordsToPageAT_A_Time;
                    da.SelectCommand.Parameters.Add("@Fields", SqlDbType.VarChar, 1000).Value = "*";
                    da.SelectCommand.Parameters.Add("@Filter", SqlDbType.VarChar, 1000).Value = "";
                    da.SelectCommand.Parameters.Add("@Group", SqlDbType.VarChar, 1000).Value = "";
                    // ----------------------------------------------------------------



                    // NOW, load this subset of data.
                    // ----------------------------------------------------------------
                    
                    
                    da.TableMappings.Clear();
                    // The Int_ columns and column mappings are rebuilt on every page because they
                    // are removed again after each Fill.
                    if (mappings != null)
                    {
                        foreach (KeyValuePair<String, object> kvp in mappings)
                        {
                            String ColumnToMapTo = kvp.Key;
                            // Each mapped key gets an int column named Int_ plus its name to
                            // receive the raw source value.
                            currentDT.Columns.Add("Int_" + ColumnToMapTo, typeof(int));
                        }
                        DataTableMapping dtm = new DataTableMapping(tableName, tableName);
                        foreach (KeyValuePair<String, object> kvp in m_currentMappingsCollection)
                        {
                            String ColumnToMapFrom = kvp.Key;
                            // Redirects the source column into its Int_ column and leaves the
                            // dataset column of the original name for the handler to fill.
                            // Example: a source FKAgent of 57 lands in Int_FKAgent, and the
                            // handler writes the Guid for agent 57 into FKAgent.
                            dtm.ColumnMappings.Add(ColumnToMapFrom, "Int_" + ColumnToMapFrom);
                        }
                        da.TableMappings.Add(dtm);
                    }


                    //Get the total rows, but don't upddate the rowchanged event and manage the data yet.
                    
                    // tie the loading of data to the event above:
                    currentDT.RowChanged += currentDT_RowChanged;

                    //Fill the table with no mapped data yet - BUT the events 
                    da.Fill(currentDT);

                    // untie the row loading
                    currentDT.RowChanged -= currentDT_RowChanged;
                    
                    // Remove the DT columns which are the mappings, after they are loaded with
                    //      their guid mappped replacements.
                    if (mappings != null)
                    {
                        // The Int_ columns are removed before the bulk copy so the table's column
                        // list again matches the destination.
                        foreach (KeyValuePair<String, object> kvp in m_currentMappingsCollection)
                        {
                            String ColumnToMapFrom = kvp.Key;
                            currentDT.Columns.Remove("Int_" + ColumnToMapFrom);
                        }
                    }

                    // With no ColumnMappings set, SqlBulkCopy matches columns by position, so the
                    // DSVersion4 table's column order must line up with the version 5 destination
                    // table.
                    using (SqlBulkCopy bulk = new SqlBulkCopy(this.ConnVerFive,bulkCopyOptions))
                    {
                        bulk.DestinationTableName = string.Format("dbo.{0}", aDestDbTableName);
                        // 0 removes the bulk copy timeout, and a batch size equal to the page's
                        // row count sends each page as a single batch.
                        bulk.BulkCopyTimeout = 0;
                        bulk.BatchSize = currentDT.Rows.Count;
                        bulk.WriteToServer(currentDT);

                        // The running total counts the rows actually filled for this page, not the
                        // source count taken earlier.
                        m_totalRowsMigrated = m_totalRowsMigrated + currentDT.Rows.Count;
                    }

                    // Empties the table before the next page so each bulk copy sends only that
                    // page's rows.
                    currentDT.Clear();
                    if (this.m_taskEstimate != null && totalRows > 0)
                    {
                        this.m_taskEstimate.TaskItemsProcessed = this.m_totalRowsMigrated;
                        string message = "Processing " + tableName + Environment.NewLine;
                        double rps = Math.Round(m_taskEstimate.AverageTaskItemsPerSecond, 0);
                        // The second figure is m_totalRows, the total across all source tables,
                        // not this table's count.
                        message = message + string.Format("Migrated {0} of {1} rate {2} per sec", this.m_totalRowsMigrated, this.m_totalRows, rps.ToString());
                        this.OnDataMigrationStatus(this,new UpgradeStatusEventArgs(message, this.m_taskEstimate.TimeRemaining));
                    }
                    
                }// end - for..
            }
            catch (System.Data.ConstraintException cons)
            {
                // A ConstraintException from Fill is reported together with each row error in the
                // DSVersion4 tables, gathered by getDataSetErrors.
                String dsErrors = string.Empty;
                if (m_dsFour != null)
                {
                    dsErrors = this.getDataSetErrors(m_dsFour);
                }
                Logger.Log(Level.Error, "There was an error copying table : {0} {1} {2}", tableName, dsErrors, cons);
                m_errors.AppendLine("There was an error copying table ");
                m_errors.Append(tableName);
                m_errors.Append(dsErrors);
                m_errors.AppendLine(cons.ToString());
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                // SQL Server reports error 208 for an invalid object name; the code treats it as
                // the table being absent from the source and skips it without recording an error.
                if (se.Number == 208)
                {
                    Logger.Log(Level.Debug, tableName + " does not exist in this version. Move Next");
                }
                else
                {
                    Logger.Log(Level.Error, "There was an error in sql server copying table : {0} {1}", tableName, se);
                    m_errors.AppendLine("There was an error in sql server copying table");
                    m_errors.Append(tableName);
                    m_errors.AppendLine(se.ToString());
                }
            }
            catch (Exception e)
            {
                // Other failures are logged only at debug level but are still recorded in
                // m_errors, so they still make StartDataMigration throw at the end.
                Logger.Log(Level.Debug, "There was an error copying table : " + tableName, e);
                m_errors.AppendLine("There was an error copying table ");
                m_errors.Append(tableName);
                m_errors.AppendLine(e.ToString());
            }
            finally
            {
                // CLEAN UP ALL DATA ACCESS CONTAINERS
                if (da != null)
                    da.Dispose();

                // Clearing the whole dataset drops any rows left by a failed page so they cannot
                // reach the next table's copy.
                if (m_dsFour != null)
                    m_dsFour.Clear();
            }
        }

        /// <summary>
        /// Copies a table in one read with a truncate purge and default bulk copy options.
        /// </summary>
        private void migrateTableDataWithoutPaging(string tableName, Dictionary<string, object> mappings)
        {
           // bulkCopyOptions: By default it's SqlBulkCopyOptions.Default;
            migrateTableDataWithoutPaging( tableName,  mappings, false, SqlBulkCopyOptions.Default);
        }
        /// <summary>
        /// Copies one table in a single Select * read instead of through the paging procedure, into
        /// a destination table of the same name. The exclusion, empty-table and purge rules match
        /// migrateTableData, but a SqlException other than 208 is rethrown here and ends the whole
        /// run.
        /// </summary>
        private void migrateTableDataWithoutPaging(string tableName, Dictionary<string, object> mappings, bool useDeleteForPurge,  SqlBulkCopyOptions bulkCopyOptions)
        {
           // bulkCopyOptions: By default it's SqlBulkCopyOptions.Default;
            SqlDataAdapter da = null;
            string columnPrefix = "Int_";
            int totalRows = 0;
            try
            {

                
                // We don't migrate all of the tables !!
                if (Properties.Settings.Default.DataMigrationExclusionList != null && Properties.Settings.Default.DataMigrationExclusionList.Contains(tableName))
                {
                    // As in the paged loader, the exclusion check uses the source name.
                    Logger.Log(Level.Debug, "Skipping this table. Table exists in the exclusion list " + tableName);
                    return;
                }
                // ----------------------------------------------------------------
      
                // ----------------------------------------------------------------
                
                #region --- Get the total number of rows from the table, and log it.
                using (SqlConnection conn = new SqlConnection(this.ConnVerFour))
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandText = "select count(*) from  " + quoteTableName(tableName);
                    cmd.CommandTimeout = jaltaRen.EnterpriseServices.Properties.Settings.Default.DataMigrationCommandTimeOut;
                    cmd.Connection = conn;

                    #region --- Query the database for the num of rows of data to be copied, this is for
                    // logging/informational purposes only, it does not impact the purpose of the app at all..
                    
                    cmd.Connection.Open();
                    // This count is also what gets added to m_totalRowsMigrated after the copy.
                    totalRows = (int)cmd.ExecuteScalar();
                    cmd.Connection.Close();

                    #endregion
                }
                #endregion

                if (totalRows == 0)
                {
                    //skip this table if there isn't any data to migrate.
                    Logger.Log(Level.Debug, "No data in " + tableName);
                    return;
                }

                // CLEAR THE DEST/Our table !!
                // ----------------------------------------------------------------
                truncateTable(tableName, useDeleteForPurge);

  
                // ping the progress
                // ----------------------------------------------------------------
                
                this.OnDataMigrationStatus(this,new UpgradeStatusEventArgs(
                    "Processing " + tableName + " " + totalRows.ToString() + " rows"));
      
                // ----------------------------------------------------------------

                this.m_currentMappingsCollection = mappings;

                #region --- Vars we need to loop over, and query/update the database
                
                // build the new adapter
                // ----------------------------------------------------------------
                da = new SqlDataAdapter(string.Format("Select * From {0}",quoteTableName(tableName)), ConnVerFour);
                da.MissingSchemaAction = MissingSchemaAction.Ignore;
                // The 300-second timeout covers the one query that reads the entire table.
                da.SelectCommand.CommandTimeout = 300;
    

                // The whole table is held in memory at once here, unlike in the paged loader.
                DataTable currentDT = m_dsFour.Tables[tableName];
                

                #endregion

                

                // NOW, load this subset of data.
                // ----------------------------------------------------------------
                                    
                    if (mappings != null)
                    {
                        // The Int_ columns and mapping are set up once because there is only one
                        // Fill, and the handler is attached only when there is something to
                        // translate.
                        foreach (KeyValuePair<String, object> kvp in mappings)
                        {
                            String ColumnToMapTo = kvp.Key;
                            currentDT.Columns.Add(columnPrefix + ColumnToMapTo, typeof(int));
                        }
                        DataTableMapping dtm = new DataTableMapping(tableName, tableName);
                        foreach (KeyValuePair<String, object> kvp in m_currentMappingsCollection)
                        {
                            String ColumnToMapFrom = kvp.Key;
                            dtm.ColumnMappings.Add(ColumnToMapFrom, columnPrefix + ColumnToMapFrom);
                        }
                        da.TableMappings.Add(dtm);
                        da.MissingSchemaAction = MissingSchemaAction.Ignore;
                        // Does the change string events.
                        currentDT.RowChanged += currentDT_RowChanged;
                    }

                    //Fill the table with no mapped data yet - BUT the events 
                    da.Fill(currentDT);

                    
                    // Remove the DT columns which are the mappings, after they are loaded with
                    //      their guid mappped replacements.
                    if (mappings != null)
                    {
                        foreach (KeyValuePair<String, object> kvp in m_currentMappingsCollection)
                        {
                            String ColumnToMapFrom = kvp.Key;
                            currentDT.Columns.Remove(columnPrefix  + ColumnToMapFrom);
                        }
                    }

                    using (SqlBulkCopy bulk = new SqlBulkCopy(this.ConnVerFive, bulkCopyOptions))
                    {
                        // The destination name always equals the source name; this loader takes no
                        // separate destination parameter.
                        bulk.DestinationTableName = string.Format("dbo.{0}", tableName);
                        bulk.BulkCopyTimeout = 0;
                        bulk.BatchSize = currentDT.Rows.Count;
                        bulk.WriteToServer(currentDT);
                    }

                    // Adds the source count taken above, not the number of rows actually filled.
                    m_totalRowsMigrated += totalRows;
                    if (this.m_taskEstimate != null && totalRows > 0)
                    {
                        this.m_taskEstimate.TaskItemsProcessed = this.m_totalRowsMigrated;
                        string message = "Processing " + tableName + Environment.NewLine;
                        double rps = Math.Round(m_taskEstimate.AverageTaskItemsPerSecond, 0);
                        message = message + string.Format("Migrated {0} of {1} rate {2} per sec", this.m_totalRowsMigrated, this.m_totalRows, rps.ToString());
                        this.OnDataMigrationStatus(this, new UpgradeStatusEventArgs(message, this.m_taskEstimate.TimeRemaining));
                    }

            }
            catch (System.Data.SqlClient.SqlException se)
            {
                if (se.Number == 208)
                {
                    Logger.Log(Level.Debug, tableName + " does not exist in this version. Move Next");
                }
                else
                {
                    Logger.Log(Level.Error, "There was an error in sql server copying table : {0} {1}", tableName, se);
                    // Rethrown to StartDataMigration, whose catch logs it and rethrows, so no
                    // later table is attempted.
                    throw;
                }
            }
            catch (Exception e)
            {
                // Non-SQL failures are recorded in m_errors as in the paged loader and make the
                // run throw at the end.
                Logger.Log(Level.Error, "There was an error copying table : {0} {1}", tableName, e);
                m_errors.AppendLine("There was an error copying table ");
                m_errors.Append(tableName);
                m_errors.AppendLine(e.ToString());
            }
            finally
            {
                // CLEAN UP ALL DATA ACCESS CONTAINERS
                if (da != null)
                    da.Dispose();

                if (m_dsFour != null)
                    m_dsFour.Clear();
            }
        }
        private void migrateTableDataWithoutPaging(string tableName)
        {
            this.migrateTableDataWithoutPaging(tableName, null);
        }

        /// <summary>
        /// Runs the PagingProcedure script from the resources against the source database through
        /// SqlScriptHelper; the paged loader then calls proc_Paging_RowCount, so this must run
        /// before the first table is copied.
        /// </summary>
        private void createPagingProcedure()
        {
            string ProcGetPagedResults = Properties.Resources.PagingProcedure;
            SqlScriptHelper.ExecuteScript(ProcGetPagedResults, ConnVerFour);
        }
        #endregion

        #region Generic Helper Functions
        /// <summary>
        /// Builds one line per row error, as the table name, a colon and the error text, across
        /// every table that has errors; returns an empty string when none do.
        /// </summary>
        private string getDataSetErrors(DataSet ds)
        {
            StringBuilder sb = new StringBuilder();
            // Test if an error was detected during the fill table operation.
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.HasErrors)
                {
                    DataRow[] dr = dt.GetErrors();
                    foreach (DataRow row in dr)
                    {
                        sb.Append(dt.TableName + " : " + row.RowError + "\n");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket, so a]b becomes [a]]b];
        /// a null name gives [].
        /// </summary>
        private static string quoteTableName(string tableName)
        {
            return "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
        }
        #endregion

        #region Private Internal Enums
        
        /// <summary>
        /// Numeric device type codes: getGuidValue casts a member to int to match the mapper
        /// table's device-type column, so these values must stay in step with the codes stored
        /// there.
        /// </summary>
        private enum DeviceType {AccountCode=1,
Agent=2,
AgentGroup=3,
ANI=4,
DNIS=5,
DNISGroup=6,
Employee=7,
EmployeeGroup=8,
VoiceExtension=9,
VoiceExtensionGroup=10,
Queue=11,
QueueGroup=12,
Team=13,
Trunk=14,
TrunkGroup=15,
MakeBusyReasonCode=16,
VoiceMailExtension=17,
VoiceMailExtensionGroup=18,
iQueueExtension=19,
iQueueExtensionGroup=20,
iQueueVoiceCallBackQueue=21,
iQueueVoiceCallBackQueueGroup=22,
iQueueExitReason=23,
iQueueAction=24,
iQueueActionGroup=25,
iQueueWebCallBackQueue=26,
iQueueWebCallBackQueueGroup=27,
Schedule6120=28,
Site=29,
MediaServer=30,
NoDevice=31,
Division=32,
TrafficRoutePlan=33,
TrafficRouteList=34,
TrafficRoute=35,
TrafficAttendantGroup=36,
TrafficAttendantConsole=37,
TrafficAttendant=38,
TrafficDTMFGroup=39,
PhoneNumbers = 40,
PhoneNumberGroups = 41}
        #endregion






    }
}
