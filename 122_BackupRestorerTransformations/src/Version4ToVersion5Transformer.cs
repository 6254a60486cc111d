/*
 * Converts a version 4 backup DataSet into a DataSet shaped by a version 5 XML schema, using a
 * table configuration file to drive the generic steps. Transform runs a fixed pipeline. It loads
 * the schema and the device mapper table from the database, then repairs and renames data in the
 * backup. It copies the configured tables, giving base rows new Guid keys while keeping old
 * integer keys in RM_ work columns, and resolves foreign keys through those columns. It then
 * applies table-specific fixes and defaults, hands the result to a CA_Transform, strips the work
 * columns and writes the device mapper back to the database. Backup, SchemaFilePath and
 * TransformConfigFileLocation must be set before Transform runs; collected warnings are exposed
 * through Warnings.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Registry;
using Microsoft.Win32;
using System.Linq;

namespace BackupRestorer.Transformations
{
    using BackupRestorer.Properties;

	#region using module statements

	#endregion

	/// <summary>
	/// Summary description for Version4ToVersion5Transformer.
	/// </summary>
	public class Version4ToVersion5Transformer : IDataTransformer, jaltaRen.Common.Interfaces.IAsyncStatus
	{
		#region module variables

        /// <summary>
        /// In every target table that has these columns with a DateTime type, HandleNewConfigFields
        /// gives them a default value.
        /// </summary>
        private const string c_MODIFIEDON = "ModifiedOn";
        private const string c_CREATEDON = "CreatedOn";
        /// <summary>
        /// Work column added to each base table to hold the row's version 4 integer key once the
        /// real key is replaced by a new Guid; RemoveTempMappingColumns deletes it at the end
        /// because of its RM_ prefix.
        /// </summary>
        private const string RM_PKEY_INT = "RM_PKEY_INT";
        /// <summary>
        /// Format for per-column integer work columns: FKEmployee gets RM_FKEmployee_INT. The RM_
        /// prefix is what RemoveTempMappingColumns looks for when it strips them.
        /// </summary>
        private const string RM_REPLACE_INT = "RM_{0}_INT";
        /// <summary>
        /// Second-stage transformer: Transform copies its BackupTables into the target, passes it
        /// the target dataset, replaces the target with its result and keeps its warnings.
        /// </summary>
        private readonly CA_Transform m_caTransformer = new CA_Transform();

		/// <summary>
		/// Path of the version 5 XML schema; when it is null or empty, Initialize creates the
		/// target dataset without reading any schema.
		/// </summary>
		private string m_schemaFilePath;
        /// <summary>
        /// Target dataset built from the schema, filled during Transform and finally replaced by
        /// the CA_Transform result.
        /// </summary>
        private System.Data.DataSet m_v5DS;
        /// <summary>
        /// Version 4 source set through Backup. Several repairs delete or edit its rows in place
        /// before they are copied, so they change the caller's dataset.
        /// </summary>
        private System.Data.DataSet mBackup;
        /// <summary>
        /// Table, key and foreign key mappings read by LoadTableConfig; each generic copy and
        /// mapping step iterates its Tables.
        /// </summary>
        private TablesConfiguration m_TableConfig;
        /// <summary>
        /// Configured tables named here are skipped by every generic copy and mapping step.
        /// </summary>
        private readonly List<String> m_excludeCA = new List<String>();

        /// <summary>
        /// Messages for the caller, filled by fixExclusionDaysList, DetectCAUpgradeWarning and the
        /// CA transformer.
        /// </summary>
        private readonly List<string> m_warnings = new List<string>();

        /// <summary>
        /// Set in Transform's finally block, so it is true after a failed run as well as a
        /// successful one.
        /// </summary>
        private bool m_IsComplete;

        /// <summary>
        /// Read by LoadTableConfig; must be set before Transform.
        /// </summary>
        private string m_transformConfigFileLocation;

		#endregion

		#region Constructors and destructors

		/// <summary>
		/// Summary description for Version4ToVersion5Transformer.
		/// </summary>
		public Version4ToVersion5Transformer()
		{
            m_IsComplete = false;
		}

		#endregion
        #region Repairs

        #region const 

        /// <summary>
        /// Version 4 and version 5 names of the iQueue tables. RenameiQueueTables renames the
        /// backup tables to the V5 names, and BuildDeviceMappings reads three of them from the
        /// target under those names.
        /// </summary>
        private const string C_STR_iQUEUE_V4_EXITREASON = "tblConfig_IQueueVoiceMenuExitCode";
        private const string C_STR_iQUEUE_V5_EXITREASON = "tblConfig_IQueueExitReason";
        private const string C_STR_iQUEUE_V4_MENUNODE = "tblConfig_IQueueVoiceMenuNode";
        private const string C_STR_iQUEUE_V5_MENUNODE = "tblConfig_IQueueAction";
        private const string C_STR_iQUEUE_V4_MENUNODEGROUP = "tblConfig_IQueueVoiceMenuNodeGroup";
        private const string C_STR_iQUEUE_V5_MENUNODEGROUP = "tblConfig_IQueueActionGroup";
        private const string C_STR_iQUEUE_V4_MENUNODEGROUP_MEMBERS = "tblConfig_IQueueVoiceMenuNodeGroupMembers";
        private const string C_STR_iQUEUE_V5_MENUNODEGROUP_MEMBERS = "tblConfig_IQueueActionGroupMembers";
        private const string C_STR_iQUEUE_V4_SECURITY_MENUNODEGROUP_MEMBERS = "tblSecurity_DeviceList_iQueueVoiceMenuNodeGroup_Members";
        private const string C_STR_iQUEUE_V5_SECURITY_MENUNODEGROUP_MEMBERS = "tblSecurity_DeviceList_iQueueActionGroup_Members";

        /// <summary>
        /// Used by CustomNodeTableTask, which copies each node's old integer key into NodeID.
        /// </summary>
        private const string C_STR_ENTERPRISE_CONFIG_NODE_TABLE = "tblEnterpriseConfig_Node";
        private const string C_STR_NODEID = "NodeID";

        private const string C_STR_TBL_WALLBOARDER_VARIABLE = "tblWallboarder_Variable";
        private const string C_STR_VARIABLE_ID = "VariableID";

        /// <summary>
        /// Overflow-time rows whose FKQueueAgentGroupMembers is still null after mapping are
        /// deleted by the matching custom task.
        /// </summary>
        private const string C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME = "tblConfig_QueueAgentGroupMembers_OverflowTime";
        private const string C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME_FKQUEUEAGENTGROUPMEMBERS = "FKQueueAgentGroupMembers";

        /// <summary>
        /// Each row of this table gets a fresh Guid Pkey; the same Pkey name is read by
        /// ProcessTableForDeviceMappings to get each device's new Guid.
        /// </summary>
        private const string C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES = "tblReport_Schedules_AutoMailDevices";
        private const string C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY = "Pkey";

        private const string C_STR_EMP_EXTN_MEMBERS_TABLE = "tblConfig_EmployeeExtensionMembers";
        /// <summary>
        /// The unquoted placeholders in these filters take numeric key values;
        /// GetFilterStringByRepairType fills them from a row.
        /// </summary>
        private const string C_STR_EMP_EXTN_MEMBERS_FILTER = "FKEmployee = {0} AND FKExtension = {1}";
        private const string C_STR_FKEMPLOYEE = "FKEmployee";
        private const string C_STR_FKEXTENSION = "FKExtension";

        private const string C_STR_MAILGROUP_MEMBERS_TABLE = "tblContact_MailGroupMembers";
        private const string C_STR_FKCONTACT_FILTER = "fkcontactmailaddress = {0}";
        private const string C_STR_FKMAILCONTACT = "FKContactMailAddress";

        private const string C_STR_MAIL_CONTACT_TABLE = "tblContact_MailAddress";
        private const string C_STR_CONTACT_PKEY_FILTER = "Pkey = {0}";

        private const string C_STR_AGENT_GROUP_SKILLS_TABLE = "tblConfig_AgentGroupMembers_SkillLevel";
        private const string C_STR_AGENT_GROUP_MEMBERS_TABLE = "tblConfig_AgentGroupMembers";
        private const string C_STR_MEMBERS_FILTER = "Pkey = {0}";
        private const string C_STR_SKILLS_FILTER = "FKAgentGroupMembers = {0}";

        /// <summary>
        /// These filters quote the placeholder, which the 6120 repairs fill with a Guid value.
        /// </summary>
        private const string C_STR_6120_BUSINESSHOURS_FILTER = "ScheduleID = '{0}'";
        private const string C_STR_6120_BUSINESSHOURS_TABLE = "tbl6120_BusinessHours";

        private const string C_STR_6120_SCHEDSHIFTREL_FILTER = "SCHEDID = '{0}'";
        private const string C_STR_6120_SCHEDSHIFTREL_TABLE = "tbl6120_SchedShiftRel";

        private const string C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS = "tblConfig_Schedule_ExclusionDays";
        private const string C_TBLCONFIG_WB_VARIABLES = "tblWallboarder_Variable";
        private const string C_STR_WB_VARIABLE_SOURCE_TYPE = "FKVariableSourceType";

        /// <summary>
        /// Column checked by RepairBadWBVariables; variable rows left with no device are deleted.
        /// </summary>
        private const string C_STR_TBL_WB_FKDEVICE_COLNAME = "FKDeviceKey";
        private const string C_STR_TBL_6120_SECURITY_SCHEDULE = "tbl6120_ScheduleSecurity";
        private const string C_STR_TBL_6120_SCHEDNAMECODE = "tbl6120_SchedNameCode";
        #endregion
        // If we had any bad wallboard variable we would have deleted the corresponding rows in the tblWallboard_Variable_MultiDevices
        //      But we need to run this afterwards since that table refers to two tables.
        private void RepairBadWBVariables()
        {

            // Runs after the generic copy and key mapping, so it sees version 5 rows. It walks
            // backwards because deleting a row added during this transform removes it from Rows,
            // which would shift the later indexes.
            DataTable tblWBVariable = m_v5DS.Tables[C_TBLCONFIG_WB_VARIABLES];
            for (int iRow = tblWBVariable.Rows.Count - 1; iRow >= 0; iRow--)
            {
                DataRow currRow = tblWBVariable.Rows[iRow];
                if (currRow[C_STR_TBL_WB_FKDEVICE_COLNAME] == DBNull.Value)
                {
                    currRow.Delete();
                }

            }



        }
        private void RepairSecurityRoles()
        {
            // Works on the mapped version 5 roles; each role's old integer key is still in
            // RM_PKEY_INT, so this must run before RemoveTempMappingColumns.
            DataTable dtRole = m_v5DS.Tables[@"tblSecurity_Role"];
            foreach (DataRow dr in dtRole.Rows)
            {
                // Example: a role copied from version 4 key 0 gets IsSystem and
                // MayUseManagementConsole set to true; a role from key 3 gets
                // MayUseManagementConsole false and keeps its IsSystem value.
                if ((int)dr[RM_PKEY_INT] == 0)
                {
                    dr[@"IsSystem"] = true;
                    dr[@"MayUseManagementConsole"] = true;
                }
                else
                {
                    dr[@"MayUseManagementConsole"] = false;
                }

                // profiles are now removed, but may not have been.  Force to DBNull.
                if (dtRole.Columns.Contains(@"FKRealTimeGlobalProfileList"))
                {
                    dr[@"FKRealTimeGlobalProfileList"] = DBNull.Value;
                }

                // profiles are now removed, but may not have been.  Force to DBNull.
                if (dtRole.Columns.Contains(@"FKRealTimeMonitorList"))
                {
                    dr[@"FKRealTimeMonitorList"] = DBNull.Value;
                }
            }

            // Always clear the real time monitor lists - they're irrelevant in 7.0.
            DataTable dtProfile = m_v5DS.Tables[@"tblSecurity_RealTimeMonitorList"];
            // The table lookup returns null when the schema does not define the table, and that
            // case is skipped.
            if (dtProfile != null)
            {
                dtProfile.Clear();
            }

            DataTable dtProfileMembers = m_v5DS.Tables[@"tblSecurity_RealTimeMonitorList_Members"];
            if (dtProfileMembers != null)
            {
                dtProfileMembers.Clear();
            }

        }
        private void RemoveSecurityRoleData()
        {
            // Another hack.  Remove bad data now.  It'll be ignored by the foreign keys.
            if (mBackup.Tables.Contains(@"tblSecurity_Role"))
            {
                // Runs on the backup before anything is copied, so the version 5 roles start with
                // both references null. Unlike RepairSecurityRoles it does not check for the
                // columns, so both must exist in the backup table.
                foreach (DataRow dr in mBackup.Tables[@"tblSecurity_Role"].Rows)
                {
                    dr[@"FKRealTimeGlobalProfileList"] = DBNull.Value;
                    dr[@"FKRealTimeMonitorList"] = DBNull.Value;
                }
            }
        }
        /// <summary>
        /// Registers every device row from these tables in tblConfig_DeviceMapper under the given
        /// device type number and its old integer key, storing the new Guid. Runs after key mapping
        /// and the role repair, and before RemoveTempMappingColumns removes RM_PKEY_INT. Each table
        /// must exist in the target.
        /// </summary>
        private void BuildDeviceMappings()
        {
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_AccountCode"], 1);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_Agent"], 2);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_AgentGroup"], 3);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_ANI"], 4);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_Division"], 32);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_DNIS"], 5);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_DNISGroup"], 6);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_Employee"], 7);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_EmployeeGroup"], 8);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_Extension"], 9);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_ExtensionGroup"], 10);
            ProcessTableForDeviceMappings(m_v5DS.Tables[C_STR_iQUEUE_V5_MENUNODE], 19);
            ProcessTableForDeviceMappings(m_v5DS.Tables[C_STR_iQUEUE_V5_MENUNODEGROUP], 20);
            ProcessTableForDeviceMappings(m_v5DS.Tables[C_STR_iQUEUE_V5_EXITREASON], 23);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_IQueueVoiceCallbackQueue"], 21);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_IQueueVoiceCallbackQueueGroup"], 22);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_IQueueWebCallbackQueue"], 26);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_IQueueWebCallbackQueueGroup"], 27);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_MakeBusyReasonCode"], 16);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_Queue"], 11);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_QueueGroup"], 12);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_Team"], 13);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_Trunk"], 14);
            ProcessTableForDeviceMappings(m_v5DS.Tables[@"tblConfig_TrunkGroup"], 15);
        }
        private void ProcessTableForDeviceMappings(DataTable configTable, int deviceType)
        {
            // A mapper row loaded from the database in AddDeviceMapperData is reused when
            // FindByPkey returns one for the pair; otherwise a new row is added. Either way
            // DeviceID_Guid is overwritten with the device's new Pkey. Example: a queue with old
            // key 7 gives the pair (11, 7), whose Guid becomes that queue's new Pkey.
            DataTable mappingTable = m_v5DS.Tables[@"tblConfig_DeviceMapper"];
            foreach (DataRow dr in configTable.Rows)
            {
                DataRow drMapper = mappingTable.FindByPkey(deviceType, dr[RM_PKEY_INT]);
                if (drMapper == null)
                {
                    drMapper = mappingTable.NewRow();
                    drMapper[@"DeviceType"] = deviceType;
                    drMapper[@"DeviceID_Int"] = dr[RM_PKEY_INT];
                    mappingTable.Rows.Add(drMapper);
                }

                drMapper[@"DeviceID_Guid"] = dr[C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY];
            }
        }
        private void MigrateConfig_Schedule_ExclusionDays()
        {
            // Only acts when the backup has this table. The target table is emptied first so each
            // backup row appears once, with a new Uid and its list reference and day copied
            // unchanged; no key mapping is applied to FKExclusionDaysList here.
            if (mBackup.Tables.Contains(C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS))
            {
                if (m_v5DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].Rows.Count > 0)
                {
                    m_v5DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].Clear();
                }
                foreach (DataRow row in mBackup.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].Rows)
                {
                    DataRow newRow = m_v5DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].NewRow();
                    newRow["Uid"] = Guid.NewGuid();
                    newRow["FKExclusionDaysList"] = row["FKExclusionDaysList"];
                    newRow["ExcludeDay"] = row["ExcludeDay"];

                    m_v5DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].Rows.Add(newRow);
                }
            }
        }
        private void ResetNonSupportedLanguages()
        {
            // Replace unsupported v4 languages with english
            Dictionary<string, string> tableandColumnsToUpdateLangInfo = new Dictionary<string, string>();
            // Only these three table and column pairs are checked. Each table must exist in the
            // target and each value must be a non-null int, or the cast below throws.
            tableandColumnsToUpdateLangInfo.Add(@"tblConfig_Attributes_User_Preferences", "FKLanguage");
            tableandColumnsToUpdateLangInfo.Add(@"tblEnterpriseConfig_Site", "FKLanguage");
            tableandColumnsToUpdateLangInfo.Add(@"tblReport_Base", "FKOutputLanguage");

            foreach (var currTablePair in tableandColumnsToUpdateLangInfo)
            {
                foreach (DataRow curRow in m_v5DS.Tables[currTablePair.Key].Rows)
                {
                    int langID = (int)curRow[currTablePair.Value];
                    // Language ids 10, 11 and 12 are replaced with 1; every other id is kept.
                    if (langID == 10 || langID == 11 || langID == 12)
                    {
                        curRow[currTablePair.Value] = 1; //English
                    }
                }

            }
        }
        private void HandleNewConfigFields()
        {
            // DefaultValue is captured once here, so every row later created without these columns
            // gets the same timestamp, the moment Initialize ran, not the moment the row was
            // added. Columns of any type other than DateTime keep their default.
            foreach (DataTable dt in m_v5DS.Tables)
            {
                if (dt.Columns.Contains(c_MODIFIEDON))
                {
                    if (dt.Columns[c_MODIFIEDON].DataType == typeof(DateTime))
                    {
                        dt.Columns[c_MODIFIEDON].DefaultValue = System.DateTime.Now;
                    }
                }

                if (dt.Columns.Contains(c_CREATEDON))
                {
                    if (dt.Columns[c_CREATEDON].DataType == typeof(DateTime))
                    {
                        dt.Columns[c_CREATEDON].DefaultValue = System.DateTime.Now;
                    }
                }
            }
        }
        private void Initialize()
        {
            MessageManager.LogVerbose(@"Initialize::Creating datasets");
            // Create data set 
            m_v5DS = new DataSet();
            if (!string.IsNullOrEmpty(m_schemaFilePath))
            {

                m_v5DS.ReadXmlSchema(m_schemaFilePath);

                HandleNewConfigFields();

                AddDeviceMapperData();

            }

            MessageManager.LogVerbose(@"Initialize::Setting dataset EnforceConstraints to false");
            // Constraints are off on both datasets so rows can be added, edited and deleted in any
            // order during the transform. Transform switches them back on for the target only at
            // the end, when every constraint is checked at once.
            mBackup.EnforceConstraints = false;

            m_v5DS.EnforceConstraints = false;
        }
        private void AddDeviceMapperData()
        {
            // Adds a table the schema does not define. Its key is the pair DeviceType and
            // DeviceID_Int, which ProcessTableForDeviceMappings looks up.
            DataTable deviceMapperTable = m_v5DS.Tables.Add(@"tblConfig_DeviceMapper");
            // Create all the columns

            DataColumn deviceTypeColumn = new DataColumn(@"DeviceType", typeof(int));
            deviceMapperTable.Columns.Add(deviceTypeColumn);

            DataColumn deviceID_Int = new DataColumn(@"DeviceID_Int", typeof(int));
            deviceMapperTable.Columns.Add(deviceID_Int);
            deviceMapperTable.Columns.Add(new DataColumn(@"DeviceID_Guid", typeof(Guid)));

            deviceMapperTable.PrimaryKey = new DataColumn[] { deviceTypeColumn, deviceID_Int };

            try
            {
                // Fill the configuration table from the DB!
                using (var cn = ConnectionUtilty.CreateConnection())
                {
                    cn.Open();
                    using (var cmd = new System.Data.SqlClient.SqlCommand(@"select * from tblConfig_DeviceMapper", cn))
                    {
                        cmd.CommandType = CommandType.Text;

                        // CloseConnection ties the connection's lifetime to the reader. Loading
                        // the existing database rows lets ProcessTableForDeviceMappings find and
                        // update mappings that are already stored.
                        deviceMapperTable.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                    }
                }
            }
            catch (Exception e)
            {
                // The failure is logged and rethrown; Initialize is Transform's first step, so the
                // backup has not been changed yet.
                MessageManager.LogError(e, @"AddDeviceMapperData Couldnt fill tblConfig_DeviceMapper");
                throw;
            }

        }

        private void LoadTableConfig()
        {
            MessageManager.LogVerbose(@"LoadTableConfig::Loading configuration information");
            try
            {
                ConfigReader cfgReader = new ConfigReader();
                // This configuration drives ProcessBaseTables, ProcessNonBaseTables and both
                // foreign key mapping steps; a read failure is logged with a resource message and
                // rethrown.
                m_TableConfig = cfgReader.ReadFromFile(m_transformConfigFileLocation);
            }
            catch (Exception e)
            {
                MessageManager.LogError(e, ResourceHelper.GetString(2));
                throw;
            }
        }

        /// <summary>
        /// Actually moves the data that was in the standard guid/device table to the regular standard table.
        /// This function is executed before the standard guid table is processed generically so the data will end up in the m_v5DS.Tables["tblReport_Standard"] table 
        /// which is the target table during generic processing of the guid/device table.
        /// </summary>
        private void MigrateStandardGuidDeviceReports()
        {

            // Merge with preserveChanges true and MissingSchemaAction.Ignore copies the rows into
            // tblReport_Standard and drops any source column the target lacks. The source rows are
            // then deleted backwards so the index stays valid as rows added during this transform
            // leave the collection.
            DataTable dtSource = m_v5DS.Tables[@"tblReport_StandardGuidDevice"];


            m_v5DS.Tables[@"tblReport_Standard"].Merge(dtSource, true, MissingSchemaAction.Ignore);
            for (int i = dtSource.Rows.Count - 1; i >= 0; i--)
            {
                dtSource.Rows[i].Delete();
            }


        }

       
        private void RepairBreakEventsWithInvalidShiftEvent()
        {
            MessageManager.LogVerbose("RepairBreakEventsWithInvalidShiftEvent - Deleting BreakTimeEvents where the FKShiftTimeEvent no longer exists");

            DataTable tblBreakTimeEventsToDelete = m_v5DS.Tables["tbl6120_BreakTimeEvent"];
            //Fix any bad breaktimeevents that were located in 4.5 to ignore any master/children without a shifttimeevent
            for (int breakRowNumber = tblBreakTimeEventsToDelete.Rows.Count - 1; breakRowNumber >= 0; breakRowNumber--)
            {
                DataRow breakRow = tblBreakTimeEventsToDelete.Rows[breakRowNumber];
                // A break row is kept only when tbl6120_ShiftTimeEvent has a row whose RecID
                // matches its ShiftID; the value is quoted in the filter. Walking backwards keeps
                // indexes valid while rows are deleted.
                if (m_v5DS.Tables["tbl6120_ShiftTimeEvent"].Select(string.Format("RecID = '{0}'", breakRow["ShiftID"])).Length == 0)
                {
                    breakRow.Delete();
                }
            }
        }
        private void RepairJobEventsWithInvalidShiftEvent()
        {
            MessageManager.LogVerbose("RepairJobEventsWithInvalidShiftEvent - Deleting JobTimeEvents where the FKShiftTimeEvent no longer exists");

            // The same check as the break event repair, done through the general helper.
            RepairChildWithoutParent(@"tbl6120_JobTimeEvent", @"ShiftID", @"tbl6120_ShiftTimeEvent", "RecID");
        }
        /// <summary>
        /// Deletes each row of strChildTable whose strChildField value has no row in strParentTable
        /// with a matching strParentField. Example: a child with ShiftID X stays only if Select on
        /// "RecID = 'X'" returns at least one parent. Both tables must exist in the target dataset.
        /// </summary>
        public void RepairChildWithoutParent(string strChildTable, string strChildField, string strParentTable, string strParentField )
        {
            MessageManager.LogVerbose(string.Format("RepairChildWithoutParent - Deleting {0}:{1} where the {2}:{3} no longer exists",
                strChildTable, strChildField, strParentTable, strParentField));

            DataTable tblJobTimeEventsToDelete = m_v5DS.Tables[strChildTable];
            //Fix any bad children that were located in 4.5 to ignore any master/children without a parent
            for (int rowNumber = tblJobTimeEventsToDelete.Rows.Count - 1; rowNumber >= 0; rowNumber--)
            {
                DataRow dataRow = tblJobTimeEventsToDelete.Rows[rowNumber];
                if (m_v5DS.Tables[strParentTable].Select(string.Format(@"{0} = '{1}'", strParentField, dataRow[strChildField])).Length == 0)
                {
                    dataRow.Delete();
                }
            }
        }
        private void RepairBadContactData()
        {
            // Works on the backup before the copy, so members pointing at a missing contact
            // address never reach version 5. Finding and removing are separate steps, so no rows
            // are deleted while Select results are still being gathered; offset 0 deletes every
            // row matching each filter.
            MessageManager.LogVerbose("RepairBadContactData - Checking for INVALID contact group members");
            // First step is to gather all data to be deleted.
            StringCollection scFilter = FindBadMemberData();

            // Remove the pseudo rows from the work table.
            if (scFilter.Count > 0)
            {
                RemoveRows( scFilter, eRepairType.eMailGroupMembers, 0); 
            }
        }
        private void RepairBadSkillsData()
        {
            // Skill rows whose FKAgentGroupMembers has no member row are removed from the backup
            // before the copy, all matches for each filter.
            MessageManager.LogVerbose("RepairBadSkillsData - Checking for orphaned rows in the skills table");

            StringCollection scFilter = FindBadSkillsData();

            // Remove the pseudo rows from the work table.
            if (scFilter.Count > 0)
            {
                RemoveRows(scFilter, eRepairType.eAgentGroupSkills, 0);
            }
        }  
        /// <summary>
        /// Chooses which table GetTableByRepairType returns and which filter format
        /// GetFilterStringByRepairType builds. eScheduleSecurity has a table but no filter format;
        /// RepairBadSecuritySchedulesData builds its own filters.
        /// </summary>
        private enum eRepairType 
        { 
            eEmpExtnMembers,
            eMailGroupMembers,
            eMailContact,
            eAgentGroupSkills,
            eAgentGroupMembers,
            eScheduleSecurity
        }

        private void ValidateReportingDevices()
        {
            MessageManager.LogVerbose(@"ValidateReportingDevices - Validates the reporting devices, seeking to remove rows with bad device associations.");

            List<DataRow> rDelRows = new List<DataRow>();
            List<DataRow> stDelRows = new List<DataRow>();
            // A standard report row is bad when its FKDeviceType is not 31 and its FKDevice is
            // null after mapping; the first base report row with its FKBaseReport key is removed
            // with it. Rows are gathered in the loop and deleted afterwards, because deleting
            // newly added rows inside the foreach would change the collection being enumerated.
            // Base rows are deleted before standard rows.
            foreach (DataRow rpt in m_v5DS.Tables[@"tblReport_Standard"].Rows)
            {
                if ((int)rpt[@"FKDeviceType"] != 31 && rpt[@"FKDevice"] == DBNull.Value)
                {
                    MessageManager.LogVerbose(string.Format(@"ValidateReportingDevices - Found a bad report row, report standard had GUID of {0}",rpt[@"FKBaseReport"]));
                    rDelRows.Add(rpt);
                    DataRow[] base_rows = m_v5DS.Tables[@"tblReport_Base"].Select(string.Format(@"Pkey = '{0}'", rpt[@"FKBaseReport"]));
                    if (base_rows.Length > 0)
                    {
                        stDelRows.Add(base_rows[0]);
                    }

                }
            }

            if (stDelRows.Count > 0)
            {
                foreach (DataRow dr in stDelRows)
                {
                    dr.Delete();
                }
            }

            if (rDelRows.Count > 0)
            {
                foreach (DataRow dr in rDelRows)
                {
                    dr.Delete();
                }
            }
        }

        // A null foreign_key on business hours seems to cause a whole load of problems so we'll remove them from the schedule
        private void RepairBad6120BusinessHourData()
        {
            MessageManager.LogVerbose("RepairBad6120BusinessHourData - Checking for rows in the business hour table where the FKScheduleID value is Guid.Empty");

            // Works on the backup before the copy; the quoted filter selects rows whose ScheduleID
            // equals Guid.Empty.
            string strFilter = string.Format(C_STR_6120_BUSINESSHOURS_FILTER, Guid.Empty);
            
            RemoveEmptyGuidRows(C_STR_6120_BUSINESSHOURS_TABLE, strFilter);
        }

        // A null foreign_key on shift rel seems to cause a whole load of problems so we'll remove them from the schedule
        private void RepairBad6120SchedShiftRelData()
        {
            MessageManager.LogVerbose("RepairBad6120SchedShiftRelData - Checking for rows in the business hour table where the SchedID value is Guid.Empty");

            // Same as the business hour repair, but tests the SCHEDID column of the shift relation
            // table.
            string strFilter = string.Format(C_STR_6120_SCHEDSHIFTREL_FILTER, Guid.Empty);

            RemoveEmptyGuidRows(C_STR_6120_SCHEDSHIFTREL_TABLE, strFilter);
        }

        // A Guid.Empty should not occur within a backup, but sometimes they seem to do so, so we will just remove them 
        private void RemoveEmptyGuidRows(string strTable, string strFilter)
        {
            MessageManager.LogVerbose(string.Format("RemoveEmptyGuidRows - Checking for rows {0} that match filter = {1}",
                strTable, strFilter));

            // A table missing from the backup is skipped. Select returns an array, so deleting its
            // rows does not disturb the loop.
            if (mBackup.Tables.Contains(strTable))
            {
                DataRow[] rowsToRemove = mBackup.Tables[strTable].Select(strFilter);

                for (int i = rowsToRemove.Length - 1; i >= 0; i--)
                {
                    rowsToRemove[i].Delete();
                }
            }
        }       

        private void ValidateEmployeeExtnMembers()
        {
            // Tries to put a primary key on FKEmployee and FKExtension in the backup. If that
            // fails, it keeps the first row of each duplicate pair, deletes the rest, tries again
            // and throws if duplicates remain. Example: rows (5, 9), (5, 9), (5, 10) give one
            // filter for 5 and 9, and the second (5, 9) row is deleted.
            MessageManager.LogVerbose("ValidateEmployeeExtnMembers - Checking tblConfig_EmployeeExtensionMembers for duplicates.");

            // There were some issues with employee/extensions not being unique in earlier backups.
            //  As a result I need to explicitly set rows to be unique when validing this set of data.
            if (TableHasDuplicates())
            {
                // Gather all data to be deleted in a string collection.
                StringCollection scFilter = FindDuplicateRows();
                // Remove all pseudo rows in the work table.
                if (scFilter.Count > 0)
                {
                    // Offset 1 keeps the first row each filter selects and deletes the others.
                    RemoveRows(scFilter, eRepairType.eEmpExtnMembers, 1);

                    // Second check: if the key still can't be set, the transform stops with a
                    // logged ArgumentException.
                    if (TableHasDuplicates())
                    {
                        ArgumentException aex = new ArgumentException(@"Can't set pkey on table as data is not unique.");
                        MessageManager.LogError(aex, ResourceHelper.GetString(6));
                        throw aex;
                    }
                }
            }
        }
        private bool TableHasDuplicates()
        {
            // Detects duplicates by trying to set the two-column primary key while constraints are
            // enforced. The assignment throws when values aren't unique, and any exception in the
            // block means a true result. A missing table counts as no duplicates, and on success
            // the key stays on the table. The finally block turns constraint checking off again in
            // every case.
            MessageManager.LogVerbose(@"TableHasDuplicates::Attempting to set pkey on table.");
            string strTable = string.Empty;
            try
            {
                DataColumn[] pkeys = new DataColumn[2];
                strTable = GetTableByRepairType(eRepairType.eEmpExtnMembers);
                // Set a primary key specific to this scenario.
                //  We do this because the version 4.5 tables are unfortunately not setup to be unique.
                if (mBackup.Tables.Contains(strTable))
                {
                    pkeys[0] = mBackup.Tables[strTable].Columns[C_STR_FKEMPLOYEE];
                    pkeys[1] = mBackup.Tables[strTable].Columns[C_STR_FKEXTENSION];

                    mBackup.EnforceConstraints = true;
                    mBackup.Tables[strTable].PrimaryKey = pkeys;

                    MessageManager.LogVerbose(@"TableHasDuplicates::Sucessfully set pkey on table - no duplicate records found.");
                }
            }
            catch (Exception ex)
            {
                MessageManager.LogError(ex,string.Format(@"TableHasDuplicates::Failed to set pkey on table - duplicate records found. Table::{0}", strTable));
                return true;
            }
            finally
            {
                mBackup.EnforceConstraints = false;
            }
            return false;
        }

        // Run this method when table has duplicates and repair is needed
        private StringCollection FindDuplicateRows()
        {
            // Collection to store unique filters that we can use to isolate and remove bad data.
            DataRow[] foundDups;
            string strSelect;
            MessageManager.LogVerbose(@"FindDuplicates::Getting select string for all duplicates in data table.");
            // A filter is added once, and only if it selects more than one row; a unique pair
            // gives a filter that matches only its own row. Filters are kept instead of rows so
            // RemoveRows can reselect each group and keep its first member.
            StringCollection scDups = new StringCollection();

            // This task must be repeated for other tables, so get the string for the table right now.
            string strTable = GetTableByRepairType(eRepairType.eEmpExtnMembers);

            if (mBackup.Tables.Contains(strTable))
            {

                foreach (DataRow dr in mBackup.Tables[strTable].Rows)
                {

                    // Provided we know the type of data, we can generate a string that can be used
                    // to select data to be purged from the data set.
                    strSelect = GetFilterStringByRepairType(eRepairType.eEmpExtnMembers, dr);
                    foundDups = mBackup.Tables[strTable].Select(strSelect);

                    // Only save this string if there are duplicates records(need to repair)
                    if (foundDups.Length > 1)
                    {
                        if (!scDups.Contains(strSelect))
                        {
                            scDups.Add(strSelect);
                        }
                    }
                }
            }

            MessageManager.LogVerbose(string.Format(@"FindDuplicates:: {0} unique select strings found", scDups.Count));
            return scDups;
        }
        private StringCollection FindBadMemberData()
        {
            MessageManager.LogVerbose(@"FindBadMemberData - Checking for data rows with invalid contacts");

            // For each member row, looks for a contact address whose Pkey equals the member's
            // FKContactMailAddress. When none exists, the member filter on that value is kept
            // once, so RemoveRows later deletes every member pointing at that address. Example:
            // members referring to 42 with no contact Pkey 42 give the filter
            // "fkcontactmailaddress = 42". If either table is absent, nothing is returned.
            StringCollection badKeys = new StringCollection();

            string strMemberTable = GetTableByRepairType(eRepairType.eMailGroupMembers);
            string strContactTable = GetTableByRepairType(eRepairType.eMailContact);

            string strFilterToUse;
            DataRow[] contactRows;
            if (mBackup.Tables.Contains(strMemberTable) && mBackup.Tables.Contains(strContactTable))
            {
                // Start with the members
                foreach (DataRow memRow in mBackup.Tables[strMemberTable].Rows)
                {
                    // Use this row to build a filter to find related rows in the contact table.
                    strFilterToUse = GetFilterStringByRepairType(eRepairType.eMailContact, memRow);
                    contactRows = mBackup.Tables[strContactTable].Select(strFilterToUse);
                    if (contactRows.Length == 0)
                    {
                        string strTemp = GetFilterStringByRepairType(eRepairType.eMailGroupMembers, memRow);
                        // If there wasn't a related contact row, then this existing filter needs to be removed in another step.
                        if (!badKeys.Contains(strTemp))
                        {
                            badKeys.Add(strTemp);
                        }
                    }
                }

            }

            MessageManager.LogVerbose(string.Format(@"Created {0} filter strings to remove data", badKeys.Count));
            // The return value represents a filter string that can be used in a select clause to remove data.
            return badKeys;
        }
        private StringCollection FindBadSkillsData()
        {
            MessageManager.LogVerbose(@"FindBadSkillsData - Checking for data rows with invalid agent group members skills ");
            // Each skill row is checked for a member whose Pkey equals its FKAgentGroupMembers.
            // When no member matches, the filter on FKAgentGroupMembers with that value is kept
            // once and later selects every skill row of that missing member. If either table is
            // absent, nothing is returned.
            StringCollection badKeys = new StringCollection();

            string strSkillTable = GetTableByRepairType(eRepairType.eAgentGroupSkills);
            string strMemberTable = GetTableByRepairType(eRepairType.eAgentGroupMembers);

            string strFilterToUse;
            DataRow[] agRows;

            if (mBackup.Tables.Contains(strSkillTable) && mBackup.Tables.Contains(strMemberTable))
            {
                // Start with the members

                foreach (DataRow skillRow in mBackup.Tables[strSkillTable].Rows)
                {
                    // Use this row to build a filter to find related rows in the members table.
                    strFilterToUse = GetFilterStringByRepairType(eRepairType.eAgentGroupMembers, skillRow);
                    agRows = mBackup.Tables[strMemberTable].Select(strFilterToUse);
                    if (agRows.Length == 0)
                    {
                        string strTemp = GetFilterStringByRepairType(eRepairType.eAgentGroupSkills, skillRow);
                        // If there wasn't a related member row, then this existing skill filter needs to be removed in another step.
                        if (!badKeys.Contains(strTemp))
                        {
                            badKeys.Add(strTemp);
                        }
                    }
                }
            }

            MessageManager.LogVerbose(string.Format(@"Created {0} filter strings to remove bad skills data", badKeys.Count));
            // The return value represents a filter string that can be used in a select clause to remove data.
            return badKeys;
        }
        private void RemoveRows(StringCollection scDups, eRepairType eType, int iOffset)
        {
            // Reselects each filter in the table chosen by eType and deletes matches from index
            // iOffset on: 0 deletes all matches, 1 keeps the first. A filter that matches no more
            // rows than the offset deletes nothing.
            MessageManager.LogVerbose(@"RemoveRows: Removing rows from table");
            foreach (string strCurrFilter in scDups)
            {
                DataRow[] foundDups = mBackup.Tables[GetTableByRepairType(eType)].Select(strCurrFilter);
                for (int i = iOffset; i < foundDups.Length; i++)
                {
                    foundDups[i].Delete();
                }
            }
        }
        static private string GetTableByRepairType(eRepairType eType)
        {
            // A value with no case below gives an empty name.
            string strRetVal = string.Empty;
            switch (eType)
            {
                case eRepairType.eEmpExtnMembers:
                    strRetVal = C_STR_EMP_EXTN_MEMBERS_TABLE;
                    break;
                case eRepairType.eMailContact:
                    strRetVal = C_STR_MAIL_CONTACT_TABLE;
                    break;
                case eRepairType.eMailGroupMembers:
                    strRetVal = C_STR_MAILGROUP_MEMBERS_TABLE;
                    break;
                case eRepairType.eAgentGroupSkills:
                    strRetVal = C_STR_AGENT_GROUP_SKILLS_TABLE;
                    break;
                case eRepairType.eAgentGroupMembers:
                    strRetVal = C_STR_AGENT_GROUP_MEMBERS_TABLE;
                    break;
                case eRepairType.eScheduleSecurity:
                    strRetVal = C_STR_TBL_6120_SECURITY_SCHEDULE;
                    break;

            }
            return strRetVal;
        }
        static private string GetFilterStringByRepairType(eRepairType eType, DataRow drCurRow)
        {
            // Builds a DataTable Select expression from values in drCurRow. eMailContact and
            // eMailGroupMembers both read FKContactMailAddress but test different columns, and
            // eAgentGroupMembers and eAgentGroupSkills both read FKAgentGroupMembers.
            // eScheduleSecurity has no case and returns string.Empty.
            string strRetVal = string.Empty;

            switch (eType)
            {
                case eRepairType.eEmpExtnMembers:
                    strRetVal = string.Format(C_STR_EMP_EXTN_MEMBERS_FILTER, drCurRow[C_STR_FKEMPLOYEE], drCurRow[C_STR_FKEXTENSION]);
                    break;
                case eRepairType.eMailContact:
                    strRetVal = string.Format(C_STR_CONTACT_PKEY_FILTER, drCurRow[C_STR_FKMAILCONTACT]);
                    break;
                case eRepairType.eMailGroupMembers:
                    strRetVal = string.Format(C_STR_FKCONTACT_FILTER, drCurRow[C_STR_FKMAILCONTACT]);
                    break;
                case eRepairType.eAgentGroupMembers:
                    strRetVal = string.Format(C_STR_MEMBERS_FILTER, drCurRow["FKAgentGroupMembers"]);
                    break;
                case eRepairType.eAgentGroupSkills:
                    strRetVal = string.Format(C_STR_SKILLS_FILTER, drCurRow["FKAgentGroupMembers"]);
                    break;
            }
            return strRetVal;
        }

        /// <summary>
        /// In version 4.5 of the app the variable_source_type column referred to a device type in all circumstances.
        /// This is no longer the case in version 5, so we need to check what values are in there and update to appropriate values.
        /// </summary>
        private void UpdateWBVariableDeviceType()
        {
            // Compares the text form, so numeric and string storage both match. Example: source
            // type 2 becomes 11 and 5 becomes 12; every other value is left as it is. Runs on the
            // backup before the copy, so the changed values are the ones that reach version 5. The
            // table must exist in the backup.
            foreach (DataRow curRow in mBackup.Tables["tblWallboarder_Variable"].Rows)
            {
                if (curRow[C_STR_WB_VARIABLE_SOURCE_TYPE].ToString() == "2")
                {
                    curRow[C_STR_WB_VARIABLE_SOURCE_TYPE] = 11.ToString();
                }
                else if (curRow[C_STR_WB_VARIABLE_SOURCE_TYPE].ToString() == "5")
                {
                    curRow[C_STR_WB_VARIABLE_SOURCE_TYPE] = 12.ToString();
                }

            }
        }
        
        /// <summary>
        /// In version 4, the iQueue tables were named differently than in later versions.
        /// Most are fixed in the xml configuration file, but some include line of business terminology and cannot be.
        /// </summary>
        private void RenameiQueueTables()
        {
            // Renaming happens in the backup before ProcessBaseTables, so these tables can be
            // found under the version 5 names, the same names BuildDeviceMappings reads from the
            // target.
            MessageManager.LogVerbose(@"RenameiQueueTables::3 iQueue tables changed names between 4 and 5.");
            RenameTable(C_STR_iQUEUE_V4_EXITREASON, C_STR_iQUEUE_V5_EXITREASON);
            RenameTable(C_STR_iQUEUE_V4_MENUNODE, C_STR_iQUEUE_V5_MENUNODE);
            RenameTable(C_STR_iQUEUE_V4_MENUNODEGROUP, C_STR_iQUEUE_V5_MENUNODEGROUP);
            RenameTable(C_STR_iQUEUE_V4_MENUNODEGROUP_MEMBERS, C_STR_iQUEUE_V5_MENUNODEGROUP_MEMBERS);
            RenameTable(C_STR_iQUEUE_V4_SECURITY_MENUNODEGROUP_MEMBERS, C_STR_iQUEUE_V5_SECURITY_MENUNODEGROUP_MEMBERS);
            // One column in the security members table is also renamed, only when the renamed
            // table exists and still has the old column.
            if (mBackup.Tables.Contains(C_STR_iQUEUE_V5_SECURITY_MENUNODEGROUP_MEMBERS))
            {
                if (mBackup.Tables[C_STR_iQUEUE_V5_SECURITY_MENUNODEGROUP_MEMBERS].Columns.Contains(@"FKIQueueVoiceMenuNodeGroup"))
                {
                    mBackup.Tables[C_STR_iQUEUE_V5_SECURITY_MENUNODEGROUP_MEMBERS].Columns["FKIQueueVoiceMenuNodeGroup"].ColumnName =
		 @"FKIQueueActionGroup";
                }
            }
        }
        private void RenameTable(string strOldName, string strNewName)
        {
            MessageManager.LogVerbose(string.Format(@"RenameTable::Rename table {0} t0 {1}.",strOldName,strNewName));
            try
            {
                // A table missing from the backup is skipped. Any failure, such as the new name
                // already being in use, is logged and rethrown.
                if (mBackup.Tables.Contains(strOldName))
                {
                    mBackup.Tables[strOldName].TableName = strNewName;
                }

            }
            catch (Exception e)
            {
                MessageManager.LogError(e, ResourceHelper.GetString(3));
                throw;
            }
        }
        /// <summary>
        /// Copies the rows of non-base tables without creating new keys. Work columns are added to
        /// the target table even when the backup lacks the table, so foreign key mapping can read
        /// them. The copy skips the first configured primary key column, and this step leaves it
        /// unset. Any failure is rethrown with the table name.
        /// </summary>
        private void ProcessNonBaseTables()
        {
            MessageManager.LogVerbose(@"ProcessNonBaseTables::Starting to process non base tables");
            foreach (Table configTable in m_TableConfig.Tables)
            {
                //Skip tables we shall transform using ca
                if (m_excludeCA.Contains(configTable.Name))
                {
                    continue;
                }
                try
                {
                    if (!configTable.IsBaseTable)
                    {
                        MessageManager.LogVerbose(string.Format(@"ProcessNonBaseTables::Active table is {0}", configTable.Name));
                        DataTable dtCurrentV5Table = m_v5DS.Tables[configTable.Name];
                        AddForeignKeyPlaceHolderColumns(dtCurrentV5Table, configTable);
                        if (mBackup.Tables.Contains(configTable.Name))
                        {
                            MessageManager.LogVerbose(@"CopyRowsFromV4DTToV5DT_IgnoreFKs::Starting to copy rows for table " + configTable.Name);
                            foreach (DataRow v4Row in mBackup.Tables[configTable.Name].Rows)
                            {
                                DataRow v5Row = dtCurrentV5Table.NewRow();
                                CopyRowsFromV4DTToV5DT_IgnoreFKs(v4Row, v5Row, configTable);
                                dtCurrentV5Table.Rows.Add(v5Row);
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(@"ProcessNonBaseTables : " + configTable.Name, e);
                }
            }
        }
        private void ProcessBaseTables()
        {
            // Gives each base row a new Guid in its first configured primary key and keeps the
            // version 4 key in RM_PKEY_INT, which foreign key mapping and the custom tasks read
            // later. Must run before MapForeignKeys, which matches work values against those
            // integer columns.
            MessageManager.LogVerbose(@"ProcessBaseTables::Starting to process base tables");
            foreach (Table configTable in m_TableConfig.Tables)
            {
                //Skip tables we shall transform using ca
                if (m_excludeCA.Contains(configTable.Name))
                {
                    continue;
                }
                try
                {
                    if (configTable.IsBaseTable)
                    {
                        MessageManager.LogVerbose(string.Format(@"ProcessBaseTables::Active table is {0}", configTable.Name));
                        //The new PKEY will be a GUID so we must to first add a place holder column for the old PKEY
                        DataTable dtCurrentV5Table = m_v5DS.Tables[configTable.Name];
                        dtCurrentV5Table.Columns.Add(new DataColumn(RM_PKEY_INT, typeof(int)));
                        AddForeignKeyPlaceHolderColumns(dtCurrentV5Table, configTable);
                        // Do the actual transform
                        DataTable dtV4Table = mBackup.Tables[configTable.Name];

                        if (mBackup.Tables.Contains(configTable.Name))
                        {
                            MessageManager.LogVerbose(@"CopyRowsFromV4DTToV5DT_IgnoreFKs::Starting to copy rows for table " + configTable.Name);
                            foreach (DataRow v4Row in dtV4Table.Rows)
                            {
                                DataRow v5Row = dtCurrentV5Table.NewRow();
                                // Example: a version 4 row with key 7 becomes a row with a new
                                // Guid key and RM_PKEY_INT 7.
                                v5Row[configTable.PrimaryKeys[0].FieldName] = Guid.NewGuid();
                                v5Row[RM_PKEY_INT] = v4Row[configTable.PrimaryKeys[0].FieldName];
                                CopyRowsFromV4DTToV5DT_IgnoreFKs(v4Row, v5Row, configTable);
                                dtCurrentV5Table.Rows.Add(v5Row);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(@"ProcessBaseTables : " + configTable.Name, e);
                }
            }
        }

        private void ProcessLookupForeignKeyColumns(Table controlTable, DataTable v5DT)
        {
            MessageManager.LogVerbose(@"ProcessLookupForeignKeyColumns::Starting to process lookup foreign key columns");
            // For each lookup mapping and row, PerformLookup is called with the row's
            // LookupFieldName value, and the mapping's reference table and column are read after
            // that call. If the reference table still has an RM_ work column for the reference
            // column, the row's own work value is matched against it; otherwise the row's foreign
            // key value is matched against the reference column itself. One match copies the
            // reference column value, none leaves null, and more than one is logged and thrown.
            foreach (LookupForeignKeyMapping lfkMapping in controlTable.LookupForeignKeys)
            {
                MessageManager.LogVerbose(string.Format(@"ProcessLookupForeignKeyColumns::Active foreign key is {0}", lfkMapping.ForeignKeyColumnName));
                foreach (DataRow v5DR in v5DT.Rows)
                {
                    lfkMapping.PerformLookup((int)v5DR[lfkMapping.LookupFieldName]);
                    if (lfkMapping.ReferenceTableName != null)
                    {
                        bool bReferenceColumnWasTranformed = m_v5DS.Tables[lfkMapping.ReferenceTableName].Columns.Contains(string.Format(RM_REPLACE_INT, lfkMapping.ReferenceColumnName));
                        object refValue = bReferenceColumnWasTranformed ?
                            v5DR[string.Format(RM_REPLACE_INT, lfkMapping.ForeignKeyColumnName)] :
                            v5DR[lfkMapping.ForeignKeyColumnName];
                        if ( refValue !=  DBNull.Value)
                        {
                            string strReferenceColumn = bReferenceColumnWasTranformed ? string.Format(RM_REPLACE_INT, lfkMapping.ReferenceColumnName) : lfkMapping.ReferenceColumnName;
                            DataRow[] foundReferenceTableDataRow;

                            // Guid values are quoted in the filter; other values are inserted
                            // unquoted as numbers.
                            if (refValue is Guid)
                            {
                                foundReferenceTableDataRow = m_v5DS.Tables[lfkMapping.ReferenceTableName].Select(string.Format("{0} = '{1}'", strReferenceColumn, refValue));
                            }
                            else
                            {
                                foundReferenceTableDataRow = m_v5DS.Tables[lfkMapping.ReferenceTableName].Select(string.Format("{0} = {1}", strReferenceColumn, refValue));
                            }

                            if (foundReferenceTableDataRow.Length == 1)
                            {
                                v5DR[lfkMapping.ForeignKeyColumnName] = foundReferenceTableDataRow[0][lfkMapping.ReferenceColumnName];
                            }
                            else if (foundReferenceTableDataRow.Length == 0)
                            {
                                v5DR[lfkMapping.ForeignKeyColumnName] = DBNull.Value;
                            }
                            else
                            {
                                ApplicationException aex = new ApplicationException(ResourceHelper.GetString(4));
                                MessageManager.LogError(aex, ResourceHelper.GetString(4));
                                throw (aex);
                            }
                        }
                        else
                        {
                            v5DR[lfkMapping.ForeignKeyColumnName] = DBNull.Value;
                        }
                    }
                    else
                    {
                        // If the lookup gives no reference table, the foreign key is cleared.
                        v5DR[lfkMapping.ForeignKeyColumnName] = DBNull.Value;
                    }
                }
            }
        }
        private void ProcessForeignKeyColumns(Table controlTable, DataTable v5DT)
        {
            MessageManager.LogVerbose(@"ProcessForeignKeyColumns::Starting to process foreign key columns");
            // Resolves each foreign key by matching the row's RM_<fk>_INT value against the
            // reference table's RM_<ref>_INT column and copying that row's reference column value.
            // Example: RM_FKEmployee_INT 12 selects the employee row whose integer work column for
            // the referenced key is 12 and writes its new Guid into FKEmployee.
            foreach (ForeignKeyMapping fkMapping in controlTable.ForeignKeys)
            {
                MessageManager.LogVerbose(string.Format(@"ProcessForeignKeyColumns::Active foreign key is {0}", fkMapping.ForeignKeyColumnName));
                // Iterate rows in v5 data rable
                foreach (DataRow v5DR in v5DT.Rows)
                {
                    // Get value from work column
                    object value = v5DR[string.Format(RM_REPLACE_INT, fkMapping.ForeignKeyColumnName)];
                    // A null work value leaves the foreign key column as the copy left it.
                    if (value !=  DBNull.Value)
                    {
                        DataRow[] foundReferenceTableDataRow =	m_v5DS.Tables[fkMapping.ReferenceTableName].Select(
                            string.Format("{0} = {1}", string.Format(RM_REPLACE_INT, fkMapping.ReferenceColumnName), value));
                        // Get row
                        if (foundReferenceTableDataRow.Length == 1)
                        {
                            v5DR[fkMapping.ForeignKeyColumnName] = foundReferenceTableDataRow[0][fkMapping.ReferenceColumnName];
                        }
                        else if (foundReferenceTableDataRow.Length == 0)
                        {
                            // No match means no row with that old integer key was copied, so the
                            // reference becomes null.
                            v5DR[fkMapping.ForeignKeyColumnName] = DBNull.Value;
                        }
                        else
                        {
                            // More than one match means the integer key isn't unique in the
                            // reference table, which stops the transform.
                            ApplicationException aex = new ApplicationException(ResourceHelper.GetString(4));
                            MessageManager.LogError(aex, ResourceHelper.GetString(4));
                            throw(aex);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies each backup column into the column of the same name, skipping the first
        /// configured primary key, which the caller has already filled. When the types differ, the
        /// value goes into the RM_&lt;column&gt;_INT working column when there is one (foreign key
        /// mapping later resolves that value), and otherwise is converted into the same-named
        /// column. A byte source column feeding an sbyte target is treated as the same type.
        /// </summary>
        private static void CopyRowsFromV4DTToV5DT_IgnoreFKs(DataRow v4Row, DataRow v5Row, Table controlTable)
        {
            // Get a DataColumnCollection that we can iterate
            DataColumnCollection v4Columns = v4Row.Table.Columns;

            // Iterate rows in V4 DT
            foreach (DataColumn v4DC in v4Columns)
            {
                // If we're copying the row ignore the primary key
                if (controlTable.PrimaryKeys.Count == 0 || v4DC.ColumnName.ToLower() != controlTable.PrimaryKeys[0].FieldName.ToLower())
                {
                    // There have been occasions where columns have been renamed.
                    //  If we find a column that we don't know about, we will log a warning.
                    if (!v5Row.Table.Columns.Contains(v4DC.ColumnName))
                    {
                        // The column is skipped, so its data is not carried into version 5.
                        MessageManager.LogWarning(string.Format(@"The column {0} in table {1} does not exist in the version 5 schema",v4DC.ColumnName,v4DC.Table.TableName)); 
                        continue;

                    }
                    DataColumn v5DC = v5Row.Table.Columns[v4DC.ColumnName];
                    try
                    {
                        // If source and destination columns are the same type, then copy into the standard column
                        if (v4DC.DataType == v5DC.DataType || v4DC.DataType == typeof(System.Byte) && v5DC.DataType == typeof(System.SByte))
                        {
                            v5Row[v5DC] = v4Row[v4DC];
                        }
                        else if (v5Row.Table.Columns.Contains(string.Format(RM_REPLACE_INT, v4DC.ColumnName)))
                        {
                            // otherwise copy into the temporary column
                            v5Row[string.Format(RM_REPLACE_INT, v4DC.ColumnName)] = v4Row[v4DC];
                        }
                        else
                        {
                            // No work column exists, so the value is assigned and converted to the
                            // target column type; a value that can't be converted raises an
                            // exception that the catch below handles.
                            v5Row[v5DC] = v4Row[v4DC];
                        }
                    }

                    catch (Exception e)
                    {
                        // A single failed column is traced and logged as a warning. The row is
                        // still added with that column left at its default.
                        Trace.WriteLine(e.ToString());
                        MessageManager.LogWarning(string.Format(@"The column {0} in table {1} could not be copied to the version 5 schema: {2}",v4DC.ColumnName,v4DC.Table.TableName,e.Message));
                    }
                }
            }
        }
        /// <summary>
        /// Adds an int RM_&lt;column&gt;_INT work column for every foreign key and lookup foreign
        /// key of the table; the row copy sends values of a different type into them. Must run
        /// before rows are copied. A name already in the table, including one listed in both
        /// mappings, makes Columns.Add throw.
        /// </summary>
        private static void AddForeignKeyPlaceHolderColumns(DataTable v5DT, Table controlTable)
        {
            // Iterate over foreign keys
            MessageManager.LogVerbose(string.Format(@"AddForeignKeyPlaceHolderColumns::Adding foreign key place holder columns to table {0}", controlTable.Name));
            foreach (ForeignKeyMapping fkMapping in controlTable.ForeignKeys)
            {
                // Add work column to data table using place holder name
                v5DT.Columns.Add(new DataColumn(string.Format(RM_REPLACE_INT, fkMapping.ForeignKeyColumnName), typeof(int)));

            }

            // Iterate over lookup foreign keys
            MessageManager.LogVerbose(string.Format(@"AddForeignKeyPlaceHolderColumns::Adding lookup foreign key place holder columns to table {0}",controlTable.Name));
            foreach (LookupForeignKeyMapping lfkMapping in controlTable.LookupForeignKeys)
            {
                v5DT.Columns.Add(new DataColumn(string.Format(RM_REPLACE_INT, lfkMapping.ForeignKeyColumnName), typeof(int)));
            }

        }
        private void MapForeignKeys()
        {
            // Runs once all configured tables have been copied, since a foreign key can refer to
            // any of them. Tables in m_excludeCA are skipped.
            MessageManager.LogVerbose(@"MapForeignKeys::Starting to map foreign keys");
            foreach (Table controlTable in m_TableConfig.Tables)
            {
                MessageManager.LogVerbose(string.Format(@"MapForeignKeys::Mapping foreign keys for table {0}", controlTable.Name));

                //Skip tables we shall transform using ca
                if (m_excludeCA.Contains(controlTable.Name))
                {
                    continue;
                }

                DataTable v5DT = m_v5DS.Tables[controlTable.Name];
                ProcessForeignKeyColumns(controlTable, v5DT);
            }
        }
        private void MapLookupForeignKeys()
        {
            // Runs after MapForeignKeys; tables the target dataset does not contain are skipped.
            MessageManager.LogVerbose(@"MapLookupForeignKeys::Starting to map lookup foreign keys");
            foreach (Table controlTable in m_TableConfig.Tables)
            {
                MessageManager.LogVerbose(string.Format(@"MapLookupForeignKeys::Mapping lookpup foreign keys for table {0}", controlTable.Name));
                //Skip tables we shall transform using ca
                if (m_excludeCA.Contains(controlTable.Name))
                {
                    continue;
                }

                if (m_v5DS.Tables.Contains(controlTable.Name))
                {
                    DataTable v5DT = m_v5DS.Tables[controlTable.Name];
                    ProcessLookupForeignKeyColumns(controlTable, v5DT);
                }
            }
        }
        private void CustomNodeTableTask()
        {
            // Keeps the version 4 integer node number in NodeID; must run before
            // RemoveTempMappingColumns drops RM_PKEY_INT.
            MessageManager.LogVerbose(@"CustomNodeTableTask::Map the old pkey to the new nodeid field");
            MapOldColumnToNewColumn(C_STR_ENTERPRISE_CONFIG_NODE_TABLE, C_STR_NODEID, RM_PKEY_INT);
        }
        private void CustomWallboardVarialeTableTask()
        {
            // Same as the node task for wallboard variables: the old integer key becomes
            // VariableID.
            MessageManager.LogVerbose(@"CustomNodeTableTask::Map the old pkey to the new nodeid field");
            MapOldColumnToNewColumn(C_STR_TBL_WALLBOARDER_VARIABLE, C_STR_VARIABLE_ID, RM_PKEY_INT);
        }
        private void CustomConfig_QueueAgentGroupMembers_OverflowTimeTableTask()
        {
            MessageManager.LogVerbose(@"Checking for bad data in the tblConfig_QueueAgentGroupMembers_OverflowTime Table");
            // Rows whose FKQueueAgentGroupMembers did not resolve are gathered first and deleted
            // after the loop, because deleting rows added during this transform while enumerating
            // Rows would change the collection.
            if (m_v5DS.Tables.Contains(C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME))
            {
                ArrayList arrisRows = new ArrayList();

                foreach (DataRow dr in m_v5DS.Tables[C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME].Rows)
                {
                    if (dr[C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME_FKQUEUEAGENTGROUPMEMBERS] == DBNull.Value)
                    {
                        MessageManager.LogVerbose(@"Bad data found removing row");
                        arrisRows.Add(dr);
                    }

                }

                if (arrisRows.Count > 0)
                {
                    foreach (object row in arrisRows)
                    {
                        ((DataRow)row).Delete();
                    }
                }
            }
        }
        private void CustomReport_Schedules_AutoMailDevicesTableTask()
        {
            // Every row gets a fresh Guid Pkey, replacing whatever the copy left there.
            if (m_v5DS.Tables.Contains(C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES))
            {
                foreach (DataRow dr in m_v5DS.Tables[C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES].Rows)
                {
                    dr[C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY] = System.Guid.NewGuid();
                }
            }

        }
        private void MapOldColumnToNewColumn(string strTable, string strNewKey, string strOldKey)
        {
            // Copies strOldKey into strNewKey for each row; the table must exist in the target.
            MessageManager.LogVerbose(@"MapOldColumnToNewColumn::Map the old pkey to the new column field");
            foreach (DataRow currRow in m_v5DS.Tables[strTable].Rows)
            {
                currRow[strNewKey] = currRow[strOldKey];
            }
        }
        private void RemoveTempMappingColumns()
        {
            // Every column whose name starts with RM_ is removed, including RM_PKEY_INT and all
            // RM_<column>_INT work columns. Columns are gathered first because the column
            // collection can't change while it is being enumerated. This runs after the CA
            // transform, so it also covers RM_ columns in the tables that transform returns.
            MessageManager.LogVerbose(@"RemoveTempMappingColumns::Starting to remove temp columns for table {0}");
            // Iterate over each table in the destination data set
            foreach (DataTable v5DT in m_v5DS.Tables)
            {
                MessageManager.LogVerbose(string.Format(@"RemoveTempMappingColumns::Removing temp columns for table {0}", v5DT.TableName));
                System.Collections.ArrayList removeList = new System.Collections.ArrayList();
                // Iterate over each column in the table
                foreach (DataColumn v5DC in v5DT.Columns)
                {
                    // If the column prefixed with RM_ it's one we added during the transform,
                    // so add it to the remove list
                    if (v5DC.ColumnName.StartsWith(@"RM_"))
                    {
                        removeList.Add(v5DC);
                    }
                }

                // Remove the temp columns
                foreach (DataColumn columnToRemove in removeList)
                {
                    v5DT.Columns.Remove(columnToRemove);
                }

            }
        }
        private void CleanUp()
        {
            // Called from Transform's finally block. Disposal errors are logged, not rethrown, so
            // they do not replace the transform's result or exception.
            MessageManager.LogVerbose(@"CleanUp::Disposing of datasets");
            try
            {
                mBackup.Dispose();
                m_v5DS.Dispose();
            }
            catch (Exception e)
            {
                MessageManager.LogError(e, ResourceHelper.GetString(5));
            }
        }

        private static string getDataSetErrors(DataSet ds)
        {
            // Builds one line per row error, as "table : message", for the exception Transform
            // throws on failure.
            StringBuilder sb = new StringBuilder();

            foreach (DataTable dt in ds.Tables)
            {
                if (dt.HasErrors)
                {
                    foreach (var row in dt.GetErrors())
                    {
                        sb.Append(dt.TableName + " : " + row.RowError + "\n");
                    }
                }
            }

            return sb.ToString();
        }
        #endregion
        #region IDataTransformer Members

        private void RepairBadSecuritySchedulesData()
        {
            // Works on the backup before the copy. Each schedule security row whose SchedNameCode
            // has no match in tbl6120_SchedNameCode adds a filter, and RemoveRows then deletes
            // every security row that filter selects. Both tables must exist in the backup.
            var schedules = mBackup.Tables[C_STR_TBL_6120_SCHEDNAMECODE];
            StringCollection scFilter = new StringCollection();
            mBackup.ForEachRowInTable(C_STR_TBL_6120_SECURITY_SCHEDULE, aRow =>
            {
                // Use this row to build a filter to find related rows in the schedule table.
                string strFilterToUse = String.Format(@"SchedNameCode = '{0}'", aRow[@"SchedNameCode"]);
                if (schedules.Select(strFilterToUse).Length == 0)
                {
                    scFilter.Add(strFilterToUse);
                }
            });

            RemoveRows(scFilter, eRepairType.eScheduleSecurity, 0);
        }

        /// <summary>
        /// Neither hook does anything; all the work is in Transform.
        /// </summary>
        public void PreTransform(System.Data.DataSet aDataSet)
        {}

		public void PostTransform(System.Data.DataSet dataSet)
        {
            // do nothing
        }

		public DataSet Transform()
		{
            // Backup is required. The order is: load, repair the backup, copy, map keys, fix
            // version 5 rows, merge CA tables, run the CA transformer, drop work columns, write
            // the device mapper, then check constraints.
            if (mBackup == null)
                throw new ArgumentException("Backup is null.");

			MessageManager.LogVerbose(@"Tranform::Starting transform operation");
			try
			{
                //***********************Initial Configurations
                MessageManager.LogVerbose(@"Tranform::Calling Initialize");
                Initialize();

                MessageManager.LogVerbose(@"Tranform::Calling ValidateXML");

				MessageManager.LogVerbose(@"Tranform::Calling LoadTableConfig");
                LoadTableConfig();

                //***********************Repair Any Bad Data
                MessageManager.LogVerbose(@"Tranform::Calling RemoveProfileData");
                // The repairs below edit the backup, so they must finish before ProcessBaseTables
                // copies it.
                RemoveSecurityRoleData();

                MessageManager.LogVerbose(@"Tranform::Calling RenameiQueueTables");
                RenameiQueueTables();

                MessageManager.LogVerbose(@"Tranform::Calling UpdateWBVariableDeviceType");
                UpdateWBVariableDeviceType();

                MessageManager.LogVerbose(@"Tranform::Calling ValidateEmployeeExtnMembers");
                ValidateEmployeeExtnMembers();

                MessageManager.LogVerbose(@"Tranform::Calling RepairBadContactData");
				RepairBadContactData();

                MessageManager.LogVerbose(@"Tranform::Calling RepairBad6120BusinessHourData");
                RepairBad6120BusinessHourData();

                MessageManager.LogVerbose(@"Tranform::Calling RepairBad6120SchedShiftRelData");
                RepairBad6120SchedShiftRelData();

                MessageManager.LogVerbose(@"Tranform::Calling RepairBadSkillsData");
                RepairBadSkillsData();

                MessageManager.LogVerbose(@"Tranform::Calling RepairBadSecuritySchedulesData");
                RepairBadSecuritySchedulesData();

                //***********************Generic Transform
                MessageManager.LogVerbose(@"Tranform::Calling ProcessBaseTables");
                // Base tables first, so every referenced table has its integer work key before
                // mapping.
                ProcessBaseTables();	 

                //***********************Copy Data For Generic Tables
                MessageManager.LogVerbose(@"Tranform::Calling ProcessNonBaseTables");
                ProcessNonBaseTables();

                MessageManager.LogVerbose(@"Tranform::Calling MapForeignKeys");
                // Both mapping steps need every table copied first.
                MapForeignKeys();	

                MessageManager.LogVerbose(@"Tranform::Calling MapLookupForeignKeys");
                MapLookupForeignKeys();
					
                MessageManager.LogVerbose(@"Tranform::Maintain Node Directory name/number");
                // The custom tasks read RM_PKEY_INT or resolved foreign keys, so they sit between
                // mapping and the removal of the work columns.
                CustomNodeTableTask();

                MessageManager.LogVerbose(@"Tranform::Maintain Variable number");
                CustomWallboardVarialeTableTask();

                MessageManager.LogVerbose(@"Tranform::CustomReport_Schedules_AutoMailDevicesTableTask");
                CustomReport_Schedules_AutoMailDevicesTableTask();

                MessageManager.LogVerbose(@"Tranform::CustomConfig_QueueAgentGroupMembers_OverflowTimeTableTask");
                CustomConfig_QueueAgentGroupMembers_OverflowTimeTableTask();

                //***********************Custom Transforms
                MessageManager.LogVerbose(@"Tranform::CreateAdminEmployeeSecurityRoleMapping"); // must be done prior to making device type mappings
                RepairSecurityRoles();

                MessageManager.LogVerbose(@"Tranform::ResetNonSupportedLanguages");// Unsupported languages most be resolved post transform.
                ResetNonSupportedLanguages();

                MessageManager.LogVerbose(@"Tranform::MigrateConfig_Schedule_ExclusionDays");// Must come before calling device mappings
                MigrateConfig_Schedule_ExclusionDays();

                MessageManager.LogVerbose(@"Tranform::ValidateReportingDevices");

                ValidateReportingDevices(); // This should cause data to be removed from the passed in tables

                MessageManager.LogVerbose(@"Tranform::BuildDeviceMappings");
                BuildDeviceMappings();

                //***********************Secondary Repairs
                MessageManager.LogVerbose(@"Tranform::RepairBadWBVariables");
                RepairBadWBVariables();

                MessageManager.LogVerbose(@"Tranform::RepairBreakEventsWithInvalidShiftEvent");
                RepairBreakEventsWithInvalidShiftEvent();

                MessageManager.LogVerbose(@"Tranform::RepairJobEventsWithInvalidShiftEvent");
                RepairJobEventsWithInvalidShiftEvent();

                ////***********************Migrate Standard Guid Device Reports
                MessageManager.LogVerbose(@"Tranform::Calling MigrateStandardGuidDeviceReports");
                MigrateStandardGuidDeviceReports();
                
                MessageManager.LogVerbose(@"Tranform::Calling AddUKANIData");

                ////***********************Add default data to premigration dataset
                MessageManager.LogVerbose("Configuring SMTP Servers");
                configureSMTPServers();

                MessageManager.LogVerbose("Fixing Exclusion Days");
                fixExclusionDaysList();

                MessageManager.LogVerbose("Set agent group members skill level to default");
                setAgentGroupSkillToDefault();

                MessageManager.LogVerbose("Set queue members overflow time to default");
                setQueueOverflowToDefault();

                // Tables the CA transformer needs are copied from the backup only when the target
                // doesn't have them yet: Clone copies the schema, then Merge copies the rows. A
                // table already in the target keeps its transformed rows.
                foreach (String curCATable in m_caTransformer.BackupTables)
                {
                    if (mBackup.Tables.Contains(curCATable))
                    {
                        DataTable copyTable = mBackup.Tables[curCATable].Clone();
                        if (!m_v5DS.Tables.Contains(curCATable))
                        {
                            m_v5DS.Tables.Add(copyTable);
                            m_v5DS.Tables[curCATable].Merge(mBackup.Tables[curCATable]);
                        }
                    }
                }

                TransformUtil.FixReportTable(m_v5DS);

                // The CA transformer gets the same target dataset in both roles, and its return
                // value is the target from here on.
                m_caTransformer.Backup = m_v5DS;
                m_caTransformer.RestoreDB = m_v5DS;

                m_v5DS = m_caTransformer.Transform();

                if (m_caTransformer.Warnings.Length > 0)
                    m_warnings.AddRange(m_caTransformer.Warnings);

                //***********************Remove pseudo rows
                MessageManager.LogVerbose(@"Tranform::Calling RemoveTempMappingColumns");
                RemoveTempMappingColumns();

                // Only tblConfig_DeviceMapper is written to the database, after the work columns
                // are gone.
                CommitDeviceMapperToDB(m_v5DS);

                DetectCAUpgradeWarning();

                // Switching constraints on checks every row at once; a violation throws and is
                // reported through the catch together with the dataset's row errors.
                m_v5DS.EnforceConstraints = true;
                return m_v5DS;
			}
			catch (Exception e)
			{
               
                string errorDetails = String.Empty;
                if (m_v5DS != null)
                    errorDetails = getDataSetErrors(m_v5DS);

                // Each failure is rethrown as a plain Exception whose message holds the resource
                // text, the full inner exception text and any row errors.
                throw new Exception(Properties.Resources.TransformFailed + "\n"+ e+"\n\n" + errorDetails);
			}
			finally
			{
				// Runs on success and on failure, so IsComplete turns true and both datasets are
				// disposed either way.
				m_IsComplete = true;
				MessageManager.LogVerbose(@"Tranform::Calling CleanUp");
				CleanUp();
			}
            
        }

        private static void CommitDeviceMapperToDB(DataSet aDataSet)
        {
            // Lists every table except tblConfig_DeviceMapper as excluded, so the update run by
            // DataSetExecution is given only the mapper table. The update mode, no bulk copy and
            // serializable isolation are passed as set below.
            var excludedTables = aDataSet.Tables.Cast<DataTable>()
                .Where(lTable => lTable.TableName != "tblConfig_DeviceMapper")
                .Select(lTable => lTable.TableName).ToList();

            var helper = new DataSetExecution()
            {
                DataSet = aDataSet,
                UseBulkCopy = false,
                Mode = Mode.Update,
                ExcludedTables = excludedTables
            };
            helper.Execute(true, System.Data.IsolationLevel.Serializable);

        }

        private void DetectCAUpgradeWarning()
        {
            // Any row in tblConfig_CA_CarrierPlan adds one resource warning.
            if (m_v5DS.Tables.Contains("tblConfig_CA_CarrierPlan") && m_v5DS.Tables["tblConfig_CA_CarrierPlan"].Rows.Count > 0)
            {
                m_warnings.Add(Properties.Resources.CA_Upgrade);
            }
        }

        private void setQueueOverflowToDefault()
        {
            // Every queue agent group member gets 30 for OverflowTimeSeconds, whatever the copy
            // left there.
            if (m_v5DS.Tables.Contains("tblConfig_QueueAgentGroupMembers"))
            {
                foreach (DataRow dr in m_v5DS.Tables["tblConfig_QueueAgentGroupMembers"].Rows)
                {
                    dr["OverflowTimeSeconds"] = 30;
                }
            }
        }

        private void setAgentGroupSkillToDefault()
        {
            // Every agent group member gets SkillLevel 1.
            if (m_v5DS.Tables.Contains(C_STR_AGENT_GROUP_MEMBERS_TABLE))
            {
                foreach (DataRow dr in m_v5DS.Tables[C_STR_AGENT_GROUP_MEMBERS_TABLE].Rows)
                {
                    dr["SkillLevel"] = 1;
                }
            }
        }

        private void fixExclusionDaysList()
        {
            // A schedule keeps its FKExclusionDaysList only when
            // tblConfig_Schedule_ExclusionDaysList exists and has rows; otherwise the reference is
            // cleared and a warning with the schedule's Description is added. One summary warning
            // follows if any schedule was cleared. When the list table has rows, the references
            // are not checked against them.
            if (m_v5DS.Tables.Contains("tblConfig_Schedule") && m_v5DS.Tables["tblConfig_Schedule"].Rows.Count > 0)
            {
                bool bWarning = false;
                
                foreach (DataRow dr in m_v5DS.Tables["tblConfig_Schedule"].Rows)
                {
                    if (dr["FKExclusionDaysList"] != DBNull.Value)
                    {
                        if (!m_v5DS.Tables.Contains("tblConfig_Schedule_ExclusionDaysList") ||
                            m_v5DS.Tables["tblConfig_Schedule_ExclusionDaysList"].Rows.Count == 0)
                        {
                            bWarning = true;
                            dr["FKExclusionDaysList"] = DBNull.Value;
                            m_warnings.Add(Properties.Resources.ReconfigureExclusionDays + " - " + dr["Description"]);
                            MessageManager.LogVerbose(dr["Description"] + " Exclusion days were not restored properly. You must reconfigure your exclusion days list for this schedule");
                        }
                    }
                }

                if (bWarning)
                {
                    m_warnings.Add(Properties.Resources.MissingExclusionDays);
                }
            }
        }

        private void configureSMTPServers()
        {
            try
            {
                // Reads mail settings from the 32-bit view of a local machine registry key. When
                // the target has tblSmtpServers, it uses the first existing row or creates one
                // default server from the registry values. Sites with no FKSmtpServer are then
                // pointed at that server.
                MessageManager.LogVerbose(@"We need to setup the SMTP server. Version 4.5 did not have this");


                MessageManager.LogVerbose("Retrieving SMTP values from Registry");
                const string c_PATHTO_CCMENTERPRISE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise\";
                const string c_MAILSERVER = @"MailServer";
                const string c_SSL = @"SSL";
                const string c_SMTPPORT = @"SmtpPort";
                const string c_SMTPUSERNAME = @"SmtpUserName";
                const string c_SMTPPASSWORD = @"SmtpPassword";
                const string c_FROMADDRESS = @"FromAddress";
                
                RegistryKey rkMachineConfigurationSettings = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_PATHTO_CCMENTERPRISE);
                if (rkMachineConfigurationSettings == null)
                {
                    // A missing key throws here, and the catch below logs it, so the transform
                    // goes on without SMTP setup.
                    throw new Exception(String.Format("Failed to open registry key: {0} because it does not exist!", c_PATHTO_CCMENTERPRISE));
                }

                string mailServer = rkMachineConfigurationSettings.GetValue(c_MAILSERVER) as string;
                string userName = rkMachineConfigurationSettings.GetValue(c_SMTPUSERNAME) as string;
                string password = rkMachineConfigurationSettings.GetValue(c_SMTPPASSWORD) as string;
                string fromAddress = rkMachineConfigurationSettings.GetValue(c_FROMADDRESS) as string;
                string smtpPort = rkMachineConfigurationSettings.GetValue(c_SMTPPORT) as string;
                string enableSSL = rkMachineConfigurationSettings.GetValue(c_SSL) as string;

               
                rkMachineConfigurationSettings.Close();
			
                if (m_v5DS.Tables.Contains("tblSmtpServers"))
                {
                    DataRow rowSMTP = null;
                    Guid smtpKey = Guid.Empty;
                    //Check if smtpServer already exists in restored DB else create a new one and link configuration to it.
                    if (m_v5DS.Tables["tblSmtpServers"].Rows.Count == 0)
                    {
                        if (!string.IsNullOrEmpty(mailServer))
                        {
                            var smtpTbl = m_v5DS.Tables["tblSmtpServers"];
                            rowSMTP = smtpTbl.NewRow();
                            smtpKey = Guid.NewGuid();
                            rowSMTP[@"Pkey"] = smtpKey;
                            rowSMTP[@"SmtpServerName"] = mailServer;
                            // Parsing needs the SmtpPort and SSL registry values to be present and
                            // well formed; Boolean.Parse accepts only true or false text. A
                            // failure is logged by the catch, and the row is not added.
                            rowSMTP[@"SmtpPort"] = int.Parse(smtpPort);
                            rowSMTP[@"EnableSSL"] = Boolean.Parse(enableSSL);
                            rowSMTP[@"Username"] = userName;
                            rowSMTP[@"Password"] = password;
                            rowSMTP[@"FromEmailAddress"] = fromAddress;
                            rowSMTP[@"IsDefault"] = true;
                            smtpTbl.Rows.Add(rowSMTP);
                        }
                        else
                        {
                            MessageManager.LogVerbose(@"No smtp server is configured");
                        }
                    }
                    else
                    {
                        // When servers were already restored, the first row is used and no new one
                        // is created.
                        rowSMTP = m_v5DS.Tables["tblSmtpServers"].Rows[0];
                        smtpKey = (Guid)rowSMTP["Pkey"];
                    }

                    if (rowSMTP != null)
                    {
                        if (m_v5DS.Tables.Contains(@"tblEnterpriseConfig_Site"))
                        {
                            foreach (DataRow dr in m_v5DS.Tables[@"tblEnterpriseConfig_Site"].Rows)
                            {
                                if (dr[@"FKSmtpServer"] == DBNull.Value)
                                {
                                    dr[@"FKSmtpServer"] = smtpKey;
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception erro)
            {
                // Every error in this method is logged and swallowed, so SMTP setup never stops
                // the transform.
                MessageManager.LogError(erro, @"Couldn't configure SMTP servers : ");
            }
        }
        public string GetCurrentStatus()
        {
           // Both status members return MessageManager's most recent message of that kind.
           return MessageManager.GetMostRecentStatusMessage();
        }

        public string GetLastError()
        {
            return MessageManager.GetMostRecentErrorMessage();
        }

        public string[] Warnings
        {
            get
            {
                // Returns a copy, so callers can't change the internal list.
                return m_warnings.ToArray();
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

        public bool IsComplete
        {
            get
            {
                return m_IsComplete;
            }
        }

        public bool HasErrors
        {
            get
            {
                // True when MessageManager reports a most recent error message, which may come
                // from an error that was logged and swallowed, such as in configureSMTPServers.
                return MessageManager.GetMostRecentErrorMessage() != string.Empty;
            }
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

        #endregion

        /// <summary>
        /// Must be set before Transform, which throws ArgumentException when it is null. The
        /// repairs change this dataset, and Transform disposes it at the end.
        /// </summary>
        public DataSet Backup { set { mBackup = value; } get { return mBackup; } }

        #region IDataTransformer Members


        public Version RestoreVersion
        {
            get;
            set;
        }

        #endregion
    }

}
