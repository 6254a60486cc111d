/*
 * Converts a version 4 configuration backup, passed in as XML text, into a DataSet built from the
 * version 5 schema. Tranform loads the version 4 XML and a column-mapping configuration, then
 * repairs orphaned and duplicate rows on the version 4 side. It copies base tables first, giving
 * each row a new Guid key while keeping its old integer key in RM_PKEY_INT, and then copies
 * non-base tables. Old integer foreign keys wait in RM_ placeholder columns until MapForeignKeys
 * and MapLookupForeignKeys replace them with the new keys, after which fix-ups adjust defaults,
 * rebuild the device mapper and add SMTP and ANI rows. Many fix-ups read RM_ columns, so they must
 * run before RemoveTempMappingColumns. Constraints are switched back on only at the very end.
 */
#region Using Declarations
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using jaltaRen.BAL.Settings;

using jaltaRen.Common;
using jaltaRen.Common.Interfaces;
using Microsoft.Win32;
using DeviceType = jaltaRen.Lookup.DeviceTypes;
#endregion
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    /// <summary>
    /// The caller sets SchemaFilePath, TransformConfigFileLocation and the XML (through
    /// SetOperationalInformation) before calling Tranform. The status members only forward to
    /// MessageManager, so they report whatever it last recorded. Warnings collects messages meant
    /// for the user that do not stop the transform.
    /// </summary>
    public class Version4ToVersion5Transformer : IDataTransformer, IAsyncStatus
    {
        #region Registry constants
        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE and the value names that configureSMTPServers
        /// reads to build the default SMTP server row.
        /// </summary>
        private static readonly string c_PATHTO_CCMENTERPRISE	= "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Enterprise\\";
        private static readonly string c_MAILSERVER				= "MailServer";
        private static readonly string c_SSL					= "SSL";
        private static readonly string c_SMTPPORT				= "SmtpPort";
        private static readonly string c_SMTPUSERNAME			= "SmtpUserName";
        private static readonly string c_SMTPPASSWORD			= "SmtpPassword";
        private static readonly string c_FROMADDRESS			= "FromAddress";
        #endregion
    
        #region Private constants
        /// <summary>
        /// Each base table row keeps its version 4 integer key in this column. ProcessBaseTables
        /// adds it, foreign-key mapping and several fix-ups match or read it, and
        /// RemoveTempMappingColumns drops it because of its RM_ prefix.
        /// </summary>
        private const string RM_PKEY_INT = "RM_PKEY_INT";
        /// <summary>
        /// Placeholder name for a foreign key column's old integer value. For example, FKAgent
        /// becomes RM_FKAgent_INT, which holds the version 4 integer until it is resolved to the
        /// new key.
        /// </summary>
        private const string RM_REPLACE_INT = "RM_{0}_INT";
        /// <summary>
        /// Old and new names of the iQueue tables that RenameiQueueTables renames in the version 4
        /// set before any copying.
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
        private const string C_STR_ENTERPRISE_CONFIG_NODE_TABLE = "tblEnterpriseConfig_Node";
        private const string C_STR_NODEID = "NodeID";
        private const string C_STR_TBL_WALLBOARDER_VARIABLE = "tblWallboarder_Variable";
        private const string C_STR_VARIABLE_ID = "VariableID";
        private const string C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME = "tblConfig_QueueAgentGroupMembers_OverflowTime";
        private const string C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME_FKQUEUEAGENTGROUPMEMBERS = "FKQueueAgentGroupMembers";
        private const string C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES = "tblReport_Schedules_AutoMailDevices";
        /// <summary>
        /// The generic primary key column name "Pkey". Despite the constant's name, it is used for
        /// many tables: the device mapper, call costing, SMTP servers and the auto-mail devices
        /// table.
        /// </summary>
        private const string C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY = "Pkey";
        private const string C_STR_EMP_EXTN_MEMBERS_TABLE = "tblConfig_EmployeeExtensionMembers";
        /// <summary>
        /// Row filters that GetFilterStringByRepairType fills from a row's values. The integer
        /// filters insert the values unquoted, so FKEmployee 3 and FKExtension 7 give "FKEmployee =
        /// 3 AND FKExtension = 7".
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
        /// These filters quote their value because they compare Guid or string columns. The repair
        /// methods fill them with Guid.Empty to find rows that have no schedule.
        /// </summary>
        private const string C_STR_6120_BUSINESSHOURS_FILTER = "ScheduleID = '{0}'";
        private const string C_STR_6120_BUSINESSHOURS_TABLE="tbl6120_BusinessHours";
        private const string C_STR_6120_SCHEDSHIFTREL_FILTER="SCHEDID = '{0}'";
        private const string C_STR_6120_SCHEDSHIFTREL_TABLE="tbl6120_SchedShiftRel";
        private const string C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS = "tblConfig_Schedule_ExclusionDays";
        private const string C_TBLCONFIG_WB_VARIABLES = "tblWallboarder_Variable";
        private const string C_STR_WB_VARIABLE_SOURCE_TYPE = "FKVariableSourceType";
        private const string C_STR_TBL_WB_FKDEVICE_COLNAME = "FKDeviceKey";
        private const string C_STR_TBL_6120_SECURITY_SCHEDULE = "tbl6120_ScheduleSecurity";
        private const string C_STR_TBL_6120_SCHEDNAMECODE = "tbl6120_SchedNameCode";
        #endregion

        #region Private Data Members
        /// <summary>
        /// Path of the XSD read into the version 5 set. If it is null or empty, that set starts
        /// with no tables, and every later lookup by table name fails.
        /// </summary>
        private string m_schemaFilePath;
        /// <summary>
        /// Version 4 backup XML set through SetOperationalInformation. ValidateXML rejects a null
        /// value.
        /// </summary>
        private string m_FileXML;
        private DataSet m_v4DS;			//V4 Data Set
        private DataSet m_v5DS;			//V5 Data Set
        /// <summary>
        /// Built by LoadTableConfig from the file at m_transformConfigFileLocation. It lists the
        /// tables, whether each is a base table, their primary keys, and their plain and lookup
        /// foreign key mappings.
        /// </summary>
        private TablesConfiguration m_TableConfig; //Holds column mapping information
        /// <summary>
        /// Set in Tranform's finally block, so it becomes true after a failed run as well as a
        /// successful one.
        /// </summary>
        private bool m_IsComplete;
        private string m_transformConfigFileLocation;
        /// <summary>
        /// Messages for the user gathered during the transform (for now only by
        /// fixExclusionDaysList), handed out as a copy through Warnings.
        /// </summary>
        private List<string> m_warnings = new List<string>(); 
        #endregion

        #region Constructors
        public Version4ToVersion5Transformer()
        {
        
        }
        #endregion
        #region Transform Methods
        /// <summary>
        /// Runs after foreign keys are mapped, so a null FKDeviceKey means the old device could not
        /// be resolved. The loop goes backwards because deleting a newly added row takes it out of
        /// the collection, which would shift the indexes of a forward loop.
        /// </summary>
        private void RepairBadWBVariables()
        {
            DataTable dt = this.m_v5DS.Tables[Version4ToVersion5Transformer.C_STR_TBL_WALLBOARDER_VARIABLE];
            for (int ii = dt.Rows.Count - 1; ii >= 0; ii--)
            {
                DataRow dr = dt.Rows[ii];
                if (dr[C_STR_TBL_WB_FKDEVICE_COLNAME] == DBNull.Value)
                {
                    dr.Delete();
                }
            }
        }
        /// <summary>
        /// The role whose old integer key was 0 becomes a system role with management console
        /// access, and every other role loses that access. It reads RM_PKEY_INT, so it has to run
        /// before RemoveTempMappingColumns. An RM_PKEY_INT that is DBNull would make the int cast
        /// throw.
        /// </summary>
        private void RepairSecurityRoles()
        {
            DataTable dt = this.m_v5DS.Tables["tblSecurity_Role"];
            foreach (DataRow row in dt.Rows)
            {
                if ((int)row[RM_PKEY_INT] == 0)
                {

                    row["IsSystem"] = true;
                    row["MayUseManagementConsole"] = true;
                }
                else
                {
                    row["MayUseManagementConsole"] = false;
                }

                // The profile list references are cleared and both real-time monitor list tables
                // are emptied below, so no role points into the emptied lists.
                if (dt.Columns.Contains("FKRealTimeGlobalProfileList"))
                {
                    row["FKRealTimeGlobalProfileList"] = DBNull.Value;
                }

                if (dt.Columns.Contains("FKRealTimeMonitorList"))
                {
                    row["FKRealTimeMonitorList"] = DBNull.Value;
                }
            }

            DataTable realTimeMonitorListTable =
                this.m_v5DS.Tables["tblSecurity_RealTimeMonitorList"];

            if (realTimeMonitorListTable != null)
            {
                realTimeMonitorListTable.Clear();
            }

            DataTable realTimeMonitorListMembersTable =
                this.m_v5DS.Tables["tblSecurity_RealTimeMonitorList_Members"];

            if (realTimeMonitorListMembersTable != null)
            {
                realTimeMonitorListMembersTable.Clear();
            }
        }
        // Resolve Profile lists will never work in 60 so set security role profile lists to null
        private void RemoveSecurityRoleData()
        {
            // Clears the profile list references on the version 4 rows before anything is copied,
            // so the copied version 5 roles start out with nulls. Both columns must exist when the
            // table is present.
            if(this.m_v4DS.Tables.Contains("tblSecurity_Role"))
            {
                foreach(DataRow row in this.m_v4DS.Tables["tblSecurity_Role"].Rows)
                {
                    
                    row["FKRealTimeGlobalProfileList"] = System.DBNull.Value;
                    row["FKRealTimeMonitorList"] = System.DBNull.Value;
                }
            }
        } 
        /// <summary>
        /// Fills tblConfig_DeviceMapper with one row for each device row in the listed tables. Each
        /// row pairs the device type with the device's old integer key and its new Guid key. It
        /// needs RM_PKEY_INT, so it must run before RemoveTempMappingColumns, and every listed
        /// table must be present in the version 5 set.
        /// </summary>
        private void BuildDeviceMappings()
        {
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_AccountCode"],			(int)DeviceType.AccountCode);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_Agent"],				(int)DeviceType.Agent);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_AgentGroup"],			(int)DeviceType.AgentGroup);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_ANI"],					(int)DeviceType.ANI);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_Division"],				(int)DeviceType.Division);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_DNIS"],					(int)DeviceType.DNIS);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_DNISGroup"],			(int)DeviceType.DNISGroup);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_Employee"],				(int)DeviceType.Employee);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_EmployeeGroup"],		(int)DeviceType.EmployeeGroup);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_Extension"],            (int)DeviceType.VoiceExtension);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_ExtensionGroup"],       (int)DeviceType.VoiceExtensionGroup);
            // These three iQueue tables are looked up by their version 5 names because
            // RenameiQueueTables renamed them before they were copied.
            this.ProcessTableForDeviceMappings(m_v5DS.Tables[Version4ToVersion5Transformer.C_STR_iQUEUE_V5_MENUNODE],       (int)DeviceType.IQueueAction);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables[Version4ToVersion5Transformer.C_STR_iQUEUE_V5_MENUNODEGROUP],  (int)DeviceType.IQueueActionGroup);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables[Version4ToVersion5Transformer.C_STR_iQUEUE_V5_EXITREASON],     (int)DeviceType.IQueueExitReason);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_IQueueVoiceCallbackQueue"],                        (int)DeviceType.IQueueVoiceCallbackQueue);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_IQueueVoiceCallbackQueueGroup"],                   (int)DeviceType.IQueueVoiceCallbackQueueGroup);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_IQueueWebCallbackQueue"],                          (int)DeviceType.IQueueWebCallbackQueue);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_IQueueWebCallbackQueueGroup"],                     (int)DeviceType.IQueueWebCallbackQueueGroup);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_MakeBusyReasonCode"],     (int)DeviceType.MakeBusyReasonCode);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_Queue"],                  (int)DeviceType.Queue);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_QueueGroup"],             (int)DeviceType.QueueGroup);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_Team"],                   (int)DeviceType.Team);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_Trunk"],                  (int)DeviceType.Trunk);
            this.ProcessTableForDeviceMappings(m_v5DS.Tables["tblConfig_TrunkGroup"],             (int)DeviceType.TrunkGroup);
        }
        /// <summary>
        /// For example, an Agent row with RM_PKEY_INT 12 and Pkey G produces a mapper row with
        /// DeviceType set to the Agent value, DeviceID_Int 12 and DeviceID_Guid G. An empty table
        /// adds nothing.
        /// </summary>
        private void ProcessTableForDeviceMappings(DataTable configTable, int deviceType)
        {
            DataTable deviceMapperTable = m_v5DS.Tables["tblConfig_DeviceMapper"];			
            DataRow workingDataRow;
            foreach (DataRow deviceRow in configTable.Rows)
            {
                workingDataRow = deviceMapperTable.NewRow();
                workingDataRow["DeviceType"]    = deviceType;
                workingDataRow["DeviceID_Int"]  = deviceRow[RM_PKEY_INT];
                workingDataRow["DeviceID_Guid"] = deviceRow[C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY];
                deviceMapperTable.Rows.Add(workingDataRow);
            }
        }
        /// <summary>
        /// Throws away whatever the generic copy placed in the version 5 exclusion days table and
        /// rebuilds it from the version 4 rows. Each new row gets a fresh Uid. FKExclusionDaysList
        /// is copied as it stands, without being remapped. Nothing happens when the version 4
        /// backup has no such table.
        /// </summary>
        private void MigrateConfig_Schedule_ExclusionDays()
        {
            if(this.m_v4DS.Tables.Contains(C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS))
            {
                if(this.m_v5DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].Rows.Count > 0)
                {
                    this.m_v5DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].Clear();
                }
                foreach(DataRow row in this.m_v4DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].Rows)
                {
                    DataRow newRow = this.m_v5DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].NewRow();
                    newRow["Uid"] = Guid.NewGuid();
                    newRow["FKExclusionDaysList"] = row["FKExclusionDaysList"];
                    newRow["ExcludeDay"] = row["ExcludeDay"];
                    this.m_v5DS.Tables[C_TBLCONFIG_SCHEDULE_EXCLUSIONDAYS].Rows.Add(newRow);
                }
            }
        }
        /// <summary>
        /// Maps each table to the column that holds its language key. Any language value of 10, 11
        /// or 12 is set to 1, and other values are left alone.
        /// </summary>
        private void ResetNonSupportedLanguages()
        {
            Dictionary<string,string> tableForeignKeyMap = new Dictionary<string,string>();
            tableForeignKeyMap.Add("tblConfig_Attributes_User_Preferences", "FKLanguage");
            tableForeignKeyMap.Add("tblEnterpriseConfig_Site", "FKLanguage");
            tableForeignKeyMap.Add("tblReport_Base", "FKOutputLanguage");

            foreach (KeyValuePair<string, string> pair in tableForeignKeyMap)
            {
                DataTable tableItem = this.m_v5DS.Tables[pair.Key];

                foreach (DataRow user in tableItem.Rows)
                {
                    // The cast needs a non-null integer. Each of the three tables must exist in
                    // the version 5 set, or the row loop fails on a null table.
                    int language = (int)user[pair.Value];

                    if (language == 10 || language == 11 || language == 12)
                    {
                        user[pair.Value] = 1;
                    }
                }
            }
        }
        /// <summary>
        /// Creates fresh datasets, so each call to Tranform starts from empty sets. Only the
        /// version 5 set gets an explicit schema. The version 4 set takes its shape from the XML
        /// when it is loaded.
        /// </summary>
        private void Initialize()
        {
            MessageManager.LogVerbose("Initialize::Creating datasets");
            m_v4DS = new DataSet();
            m_v5DS = new DataSet();

            if(this.m_schemaFilePath != null && this.m_schemaFilePath.Length > 0)
                m_v5DS.ReadXmlSchema(this.m_schemaFilePath);
        
            MessageManager.LogVerbose("Initialize::Setting dataset EnforceConstraints to false");
            // Constraints stay off while rows are copied in table order and keys are still
            // unresolved. Tranform turns them on for the version 5 set only as its last step, and
            // TableHasDuplicates turns them on for the version 4 set only for a moment.
            m_v4DS.EnforceConstraints = false;
            m_v5DS.EnforceConstraints = false;
        }
        /// <summary>
        /// Only checks that XML was supplied; its content is checked in LoadV4XML. The exception is
        /// logged before it is thrown, so GetLastError reports it.
        /// </summary>
        private void ValidateXML()
        {
            MessageManager.LogVerbose("ValidateXML::Validating XML was passed");
            
            if (m_FileXML == null)
            {
                ArgumentNullException ex = new ArgumentNullException("m_FileXML", ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_V4XMLNOTSET_ID));
                MessageManager.LogError(ex, ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_V4XMLNOTSET_ID));
                throw ex;
            }
        }
        private void LoadTableConfig()
        {
            MessageManager.LogVerbose("LoadTableConfig::Loading configuration information");

            try
            {
                    // A load failure is logged with a resource message and rethrown, which stops
                    // Tranform before any data is read.
                    m_TableConfig = new ConfigReader().ReadFromFile(this.m_transformConfigFileLocation);
            }
            catch (Exception ex)
            {
                MessageManager.LogError(ex, ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_CONFIGFILE_NOTLOADED_ID));

                throw;
            }
        }
        private void LoadV4XML()
        {
            MessageManager.LogVerbose("LoadV4XML::Loading version 4 XML into dataset");

            try
            {
                // XmlReadMode.Auto uses the schema inside the backup if there is one, and
                // otherwise infers the tables from the data.
                m_v4DS.ReadXml(new StringReader(m_FileXML), XmlReadMode.Auto);

                //CAS-18068 check for the new database value, the new field introduced since the original development of this task.
                if (!m_v4DS.Tables["tblEnterpriseConfig_Enterprise"].Columns.Contains("NumberOfTrafficTSpans"))
                {
                    throw (new Exception(Properties.Resources.InvalidVersion4Backup));
                }
            }
            catch (Exception ex)
            {
                MessageManager.LogError(ex, "LoadV4XML Failed");
                throw;
            }
        }
        /// <summary>
        /// Moves the Guid-device report rows into tblReport_Standard. Merge with preserveChanges
        /// true and MissingSchemaAction.Ignore drops columns that the target does not have. The
        /// source rows are then deleted backwards so the indexes stay valid.
        /// </summary>
        private void MigrateStandardGuidDeviceReports()
        {
            DataTable dt = this.m_v5DS.Tables["tblReport_StandardGuidDevice"];
            this.m_v5DS.Tables["tblReport_Standard"].Merge(dt, true, MissingSchemaAction.Ignore);
            for (int ii = dt.Rows.Count - 1; ii >= 0; ii--)
            {
                dt.Rows[ii].Delete();
            }
        }
        /// <summary>
        /// Builds the file path from the install directory, adding a backslash when one is missing,
        /// so "C:\App" becomes "C:\App\v5UKANI.xml". If the file is missing, the step only logs and
        /// the transform goes on without those ANI rows.
        /// </summary>
        private void AddUKANIData()
        {
            string strFilename = jaltaRen.BAL.Settings.Server.InstallDir;
            if (strFilename.EndsWith("\\") == false)
            {
                strFilename += "\\";
            }
            strFilename += "v5UKANI.xml";

            if (File.Exists(strFilename))
            {
                DataTable dt = new DataTable("tblConfig_ANI");
                dt.ReadXml(strFilename);
                this.m_v5DS.Tables["tblConfig_ANI"].Merge(dt, true, MissingSchemaAction.Ignore);
            }
            else
            {
                MessageManager.LogVerbose("ERROR!  No ANI file found (" + strFilename + ")!  Cannot create ANI table.");
            }
        }
        /// <summary>
        /// Each break event whose ShiftID matches no RecID in tbl6120_ShiftTimeEvent is deleted.
        /// The value is quoted in the filter, so the comparison works for Guid or string keys. This
        /// is the same pattern as RepairChildWithoutParent, written out for one table pair.
        /// </summary>
        private void RepairBreakEventsWithInvalidShiftEvent()
        {
            MessageManager.LogVerbose("RepairBreakEventsWithInvalidShiftEvent - Deleting BreakTimeEvents where the FKShiftTimeEvent no longer exists");
            DataTable dt = this.m_v5DS.Tables["tbl6120_BreakTimeEvent"];
            for (int ii = dt.Rows.Count - 1; ii >= 0; ii--)
            {
                DataRow dr = dt.Rows[ii];
                DataRow[] drArr = this.m_v5DS.Tables["tbl6120_ShiftTimeEvent"]
                    .Select(string.Format("RecID = '{0}'", dr["ShiftID"]));
                if (drArr.Length <= 0)
                {
                    dr.Delete();
                }
            }
        }
        private void RepairJobEventsWithInvalidShiftEvent()
        {
            MessageManager.LogVerbose("RepairJobEventsWithInvalidShiftEvent - Deleting JobTimeEvents where the FKShiftTimeEvent no longer exists");
            this.RepairChildWithoutParent(
                "tbl6120_JobTimeEvent"
                , "ShiftID"
                , "tbl6120_ShiftTimeEvent"
                , "RecID");
        }
        /// <summary>
        /// Deletes each row of the child table whose field value has no match in the parent table's
        /// field. Both tables are taken from the version 5 set, so it must run after the copy. The
        /// value is quoted in the filter, so it suits Guid or string keys. Running one Select per
        /// child row makes the cost grow with the product of the two table sizes.
        /// </summary>
        public void RepairChildWithoutParent(string strChildTable, string strChildField, string strParentTable, string strParentField)
        {
            MessageManager.LogVerbose(string.Format("RepairChildWithoutParent - Deleting {0}:{1} where the {2}:{3} no longer exists"
                , strChildTable, strChildField, strParentTable, strParentField));
            DataTable dt = this.m_v5DS.Tables[strChildTable];
            for (int ii = dt.Rows.Count - 1; ii >= 0; ii--)
            {
                DataRow dr = dt.Rows[ii];
                DataRow[] drArr = this.m_v5DS.Tables[strParentTable]
                    .Select(string.Format("{0} = '{1}'", strParentField, dr[strChildField]));
                if (drArr.Length <= 0)
                {
                    dr.Delete();
                }
            }
        }
        /// <summary>
        /// Works on the version 4 set, so mail group members that point to a missing contact are
        /// gone before the tables are copied.
        /// </summary>
        private void RepairBadContactData()
        {
            MessageManager.LogVerbose("RepairBadContactData - Checking for INVALID contact group members");
            StringCollection scBad = this.FindBadMemberData();
            if (scBad.Count > 0)
            {
                // An offset of 0 deletes every row that matches each filter, so all members tied
                // to a missing contact go.
                this.RemoveRows(scBad, eRepairType.eMailGroupMembers, 0);
            }
        }
        /// <summary>
        /// Works on the version 4 set and removes skill rows whose agent group member no longer
        /// exists, before they can be copied.
        /// </summary>
        private void RepairBadSkillsData()
        {
            MessageManager.LogVerbose("RepairBadSkillsData - Checking for orphaned rows in the skills table");
            StringCollection scBad = this.FindBadSkillsData();
            if (scBad.Count > 0)
            {
                this.RemoveRows(scBad, eRepairType.eAgentGroupSkills, 0);
            }
        }
        /// <summary>
        /// Gives every call-costing name-match row a new Guid Pkey. The row count check only skips
        /// an empty table.
        /// </summary>
        private void MigrateCallCosting_NameMatchForDigitsDialed()
        {
            if (this.m_v5DS.Tables["tblConfig_CallCosting_NameMatchForDigitsDialed"].Rows.Count > 0)
            {
                foreach (DataRow row in this.m_v5DS.Tables["tblConfig_CallCosting_NameMatchForDigitsDialed"].Rows)
                {
                    row[C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY] = Guid.NewGuid();
                }
            }
        }
        /// <summary>
        /// A standard report row whose device type is not NoDevice but whose FKDevice is null is
        /// removed, and so is its base report row. A null FKDevice here usually means the lookup
        /// mapping found no matching device and set it to null.
        /// </summary>
        private void ValidateReportingDevices()
        {
            MessageManager.LogVerbose("ValidateReportingDevices - Validates the reporting devices, seeking to remove rows with bad device associations.");
            // Rows are collected first and deleted afterwards, because deleting inside the foreach
            // would change the collection being enumerated.
            List<DataRow> lstStandardDevDL =  new List<DataRow>();
            List<DataRow> lstBaseDevDL = new List<DataRow>();
            
            foreach (DataRow standardRow in this.m_v5DS.Tables["tblReport_Standard"].Rows)
            {
                int devType = (int)standardRow["FKDeviceType"];
                if (devType != (int)DeviceType.NoDevice && standardRow["FKDevice"] == DBNull.Value)
                {
                    MessageManager.LogVerbose(string.Format("ValidateReportingDevices - Found a bad report row, report standard had GUID of {0}", standardRow["FKBaseReport"].ToString()));
                    lstStandardDevDL.Add(standardRow);

                    // Only the first base report with a matching Pkey is queued. If the base row
                    // is missing, only the standard row is removed.
                    DataRow[] drBase = this.m_v5DS.Tables["tblReport_Base"].Select(string.Format("Pkey = '{0}'", standardRow["FKBaseReport"].ToString()));
                    if (drBase.Length > 0)
                        lstBaseDevDL.Add(drBase[0]);

                }
            }

            if (lstBaseDevDL.Count > 0)
            {
                foreach (DataRow badRow in lstBaseDevDL)
                {
                    badRow.Delete();
                }
            }

            if (lstStandardDevDL.Count > 0)
            {
                foreach (DataRow badRow in lstStandardDevDL)
                {
                    badRow.Delete();
                }
            }
        }
        /// <summary>
        /// Removes business hour rows whose ScheduleID is Guid.Empty. It works on the version 4
        /// set, so these rows never reach version 5.
        /// </summary>
        private void RepairBad6120BusinessHourData()
        {
            MessageManager.LogVerbose("RepairBad6120BusinessHourData - Checking for rows in the business hour table where the FKScheduleID value is Guid.Empty");
            string strEmptyFilter = string.Format(C_STR_6120_BUSINESSHOURS_FILTER, Guid.Empty);
            this.RemoveEmptyGuidRows(C_STR_6120_BUSINESSHOURS_TABLE, strEmptyFilter);
        }
        private void RepairBad6120SchedShiftRelData()
        {
            MessageManager.LogVerbose("RepairBad6120SchedShiftRelData - Checking for rows in the business hour table where the SchedID value is Guid.Empty");
            string strEmptyFilter = string.Format(C_STR_6120_SCHEDSHIFTREL_FILTER, Guid.Empty);
            this.RemoveEmptyGuidRows(C_STR_6120_SCHEDSHIFTREL_TABLE, strEmptyFilter);
        }
        /// <summary>
        /// Does nothing when the version 4 set lacks the table. Select returns a fixed array, so
        /// deleting from it does not upset the loop.
        /// </summary>
        private void RemoveEmptyGuidRows(string strTable, string strFilter)
        {
            MessageManager.LogVerbose(string.Format("RemoveEmptyGuidRows - Checking for rows {0} that match filter = {1}", strTable, strFilter));
            if (this.m_v4DS.Tables.Contains(strTable))
            {
                DataRow[] drArr = this.m_v4DS.Tables[strTable].Select(strFilter);
                for (int ii = drArr.Length - 1; ii >= 0; ii--)
                {
                    drArr[ii].Delete();
                }
            }
        }
        /// <summary>
        /// First checks for duplicates cheaply by trying to set a composite key. Only then does it
        /// build a filter for each duplicated (FKEmployee, FKExtension) pair and delete every match
        /// except the first. A second check that still fails throws, which stops Tranform.
        /// </summary>
        private void ValidateEmployeeExtnMembers()
        {
            MessageManager.LogVerbose("ValidateEmployeeExtnMembers - Checking tblConfig_EmployeeExtensionMembers for duplicates.");
            if (this.TableHasDuplicates())
            {
                StringCollection scDups = this.FindDuplicateRows();
                if (scDups.Count > 0)
                {
                    // For example, three rows with FKEmployee 3 and FKExtension 7 give one filter.
                    // Select returns all three, and an offset of 1 deletes the rows at index 1 and
                    // 2, keeping one.
                    this.RemoveRows(scDups, eRepairType.eEmpExtnMembers, 1);

                    if (this.TableHasDuplicates())
                    {
                        // If repair still has problem then throw exception
                        ArgumentException ex = new ArgumentException("Can't set pkey on table as data is not unique.");
                        MessageManager.LogError(ex, ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_SETPKEYFAILED_ID));
                        throw ex;
                    }
                }
            }
        }
        /// <summary>
        /// Detects duplicates by making FKEmployee and FKExtension the primary key while
        /// constraints are enforced. If the values are not unique, setting the key throws, and the
        /// method returns true. On success the key stays on the table. A missing table counts as
        /// having no duplicates.
        /// </summary>
        private bool TableHasDuplicates()
        {
            MessageManager.LogVerbose("TableHasDuplicates::Attempting to set pkey on table.");
            string strTable = string.Empty;
            try
            {
                DataColumn[] dc = new DataColumn[2];

                strTable = this.GetTableByRepairType(eRepairType.eEmpExtnMembers);
                if (m_v4DS.Tables.Contains(strTable))
                {

                    dc[0] = m_v4DS.Tables[strTable].Columns[C_STR_FKEMPLOYEE];
                    dc[1] = m_v4DS.Tables[strTable].Columns[C_STR_FKEXTENSION];

                    m_v4DS.EnforceConstraints = true;
                    m_v4DS.Tables[strTable].PrimaryKey = dc;
                    MessageManager.LogVerbose("TableHasDuplicates::Sucessfully set pkey on table - no duplicate records found.");
                }
            }
            catch (Exception ex)
            {
                MessageManager.LogError(ex, "TableHasDuplicates::Failed to set pkey on table - duplicate records found. Table::" + strTable);
                return true;
            }
            finally
            {
                // Constraints go back off whatever happens, so the unresolved rows copied later
                // are not checked too early.
                m_v4DS.EnforceConstraints = false;
            }

            return false;
        }
        /// <summary>
        /// Returns one filter string for each (FKEmployee, FKExtension) pair that more than one row
        /// shares. The Contains check keeps a pair from being added again when its other copies are
        /// visited.
        /// </summary>
        private StringCollection FindDuplicateRows()
        {
            MessageManager.LogVerbose("FindDuplicates::Getting select string for all duplicates in data table.");
            StringCollection scDups = new StringCollection();
            string strTable = this.GetTableByRepairType(eRepairType.eEmpExtnMembers);
            if (m_v4DS.Tables.Contains(strTable))
            {
                foreach (DataRow drCurRow in m_v4DS.Tables[strTable].Rows)
                {
                    string strFindDups = this.GetFilterStringByRepairType(eRepairType.eEmpExtnMembers, drCurRow);

                    DataRow[] dr = m_v4DS.Tables[strTable].Select(strFindDups);
                    if (dr.Length > 1 && !scDups.Contains(strFindDups))
                    {
                        scDups.Add(strFindDups);
                    }
                }
            }

            MessageManager.LogVerbose(string.Format("FindDuplicates:: {0} unique select strings found", scDups.Count));

            return scDups;
        }
        /// <summary>
        /// For each mail group member, looks up its contact by Pkey. When none is found, it records
        /// a filter on the member's own fkcontactmailaddress, so removing that filter deletes every
        /// member pointing to the missing contact. Both tables must be present, or an empty
        /// collection is returned.
        /// </summary>
        private StringCollection FindBadMemberData()
        {
            MessageManager.LogVerbose("FindBadMemberData - Checking for data rows with invalid contacts");
            StringCollection scBad = new StringCollection();
            string strTable = this.GetTableByRepairType(eRepairType.eMailGroupMembers);
            string strContactTable = this.GetTableByRepairType(eRepairType.eMailContact);
            if (m_v4DS.Tables.Contains(strTable) && m_v4DS.Tables.Contains(strContactTable))
            {
                foreach (DataRow drCurRow in m_v4DS.Tables[strTable].Rows)
                {
                    string strFindContact = this.GetFilterStringByRepairType(eRepairType.eMailContact, drCurRow);
                    DataRow[] drCurrent = m_v4DS.Tables[strContactTable].Select(strFindContact);
                    //verify if the contact exists
                    if (drCurrent.Length <= 0)
                    {
                        if (!scBad.Contains(this.GetFilterStringByRepairType(eRepairType.eMailGroupMembers, drCurRow)))
                        {
                            scBad.Add(this.GetFilterStringByRepairType(eRepairType.eMailGroupMembers, drCurRow));
                        }
                    }
                }
            }

            MessageManager.LogVerbose(string.Format("Created {0} filter strings to remove data", scBad.Count));
            return scBad;
        }
        /// <summary>
        /// A skill row is orphaned when no agent group member has a Pkey equal to its
        /// FKAgentGroupMembers. The recorded filter selects every skill row for that member, and
        /// duplicates are skipped.
        /// </summary>
        private StringCollection FindBadSkillsData()
        {
            MessageManager.LogVerbose("FindBadSkillsData - Checking for data rows with invalid agent group members skills ");
            StringCollection scBad = new StringCollection();
            string strTable = this.GetTableByRepairType(eRepairType.eAgentGroupSkills);
            string strMemberTable = this.GetTableByRepairType(eRepairType.eAgentGroupMembers);
            if (m_v4DS.Tables.Contains(strTable) && m_v4DS.Tables.Contains(strMemberTable))
            {
                foreach (DataRow drCurRow in m_v4DS.Tables[strTable].Rows)
                {
                    string strFindMember = this.GetFilterStringByRepairType(eRepairType.eAgentGroupMembers, drCurRow);
                    string strSkillsToRemove = this.GetFilterStringByRepairType(eRepairType.eAgentGroupSkills, drCurRow);
                    DataRow[] drCurrent = m_v4DS.Tables[strMemberTable].Select(strFindMember);
                    //verify if the agent group member exists
                    if (drCurrent.Length <= 0)
                    {
                        if (!scBad.Contains(strSkillsToRemove))
                        {
                            scBad.Add(strSkillsToRemove);
                        }
                    }
                }
            }

            MessageManager.LogVerbose(string.Format("Created {0} filter strings to remove bad skills data", scBad.Count));
            return scBad;
        }
        /// <summary>
        /// iOffset is the number of leading matches kept for each filter: 0 deletes them all, and 1
        /// keeps the first. Every filter is run against the one table chosen by eType in the
        /// version 4 set.
        /// </summary>
        private void RemoveRows(StringCollection scDups, eRepairType eType, int iOffset)
        {
            MessageManager.LogVerbose("RemoveRows: Removing rows from table");

            foreach (string strFindDups in scDups)
            {
                DataRow[] dr = m_v4DS.Tables[this.GetTableByRepairType(eType)].Select(strFindDups);
                for (int iCount = iOffset; iCount < dr.Length; iCount++)
                {
                    //remove rows from table, keeping 1 instance of duplicate
                    dr[iCount].Delete();
                }
            }
        }
        /// <summary>
        /// Maps a repair type to the table it works on. Unknown gives an empty string.
        /// </summary>
        private string GetTableByRepairType(eRepairType eType)
        {
            string strTable = string.Empty;
            switch (eType)
            {
                case (eRepairType.eEmpExtnMembers):
                    strTable = C_STR_EMP_EXTN_MEMBERS_TABLE;
                    break;
                case (eRepairType.eMailContact):
                    strTable = C_STR_MAIL_CONTACT_TABLE;
                    break;
                case (eRepairType.eMailGroupMembers):
                    strTable = C_STR_MAILGROUP_MEMBERS_TABLE;
                    break;
                case (eRepairType.eAgentGroupSkills):
                    strTable = C_STR_AGENT_GROUP_SKILLS_TABLE;
                    break;
                case (eRepairType.eAgentGroupMembers):
                    strTable = C_STR_AGENT_GROUP_MEMBERS_TABLE;
                    break;
                case (eRepairType.eScheduleSecurity):
                    strTable = C_STR_TBL_6120_SECURITY_SCHEDULE;
                    break;
            }
            return strTable;
        }
        /// <summary>
        /// Builds the Select filter for a repair type from the given row. eScheduleSecurity and
        /// Unknown have no case and give an empty string, which is why
        /// RepairBadSecuritySchedulesData builds its own filter.
        /// </summary>
        private string GetFilterStringByRepairType(eRepairType eType, DataRow drCurRow)
        {
            string strFindDups = string.Empty;
            switch (eType)
            {
                case (eRepairType.eEmpExtnMembers):
                    strFindDups = string.Format(C_STR_EMP_EXTN_MEMBERS_FILTER, drCurRow[C_STR_FKEMPLOYEE], drCurRow[C_STR_FKEXTENSION]);
                    break;
                case (eRepairType.eMailContact):
                    strFindDups = string.Format(C_STR_CONTACT_PKEY_FILTER, drCurRow[C_STR_FKMAILCONTACT]);
                    break;
                case (eRepairType.eMailGroupMembers):
                    strFindDups = string.Format(C_STR_FKCONTACT_FILTER, drCurRow[C_STR_FKMAILCONTACT]);
                    break;
                case (eRepairType.eAgentGroupMembers):
                    strFindDups = string.Format(C_STR_MEMBERS_FILTER, drCurRow["FKAgentGroupMembers"]);
                    break;
                case (eRepairType.eAgentGroupSkills):
                    strFindDups = string.Format(C_STR_SKILLS_FILTER, drCurRow["FKAgentGroupMembers"]);
                    break;
            }
            return strFindDups;
        }
        /// <summary>
        /// Runs on the version 4 rows before copying. Source type 2 becomes the Queue device type
        /// value and 5 becomes the QueueGroup value, and other types are left unchanged. The
        /// else-if keeps a row just rewritten to Queue from being tested again against 5.
        /// </summary>
        private void UpdateWBVariableDeviceType()
        {
           
            DataTable dt = this.m_v4DS.Tables[Version4ToVersion5Transformer.C_STR_TBL_WALLBOARDER_VARIABLE];
            foreach (DataRow dr in dt.Rows)
            {
                if ((int)dr[Version4ToVersion5Transformer.C_STR_WB_VARIABLE_SOURCE_TYPE] == 2)
                {
                    dr[Version4ToVersion5Transformer.C_STR_WB_VARIABLE_SOURCE_TYPE] = (int)DeviceType.Queue;
                }
                else if ((int)dr[Version4ToVersion5Transformer.C_STR_WB_VARIABLE_SOURCE_TYPE] == 5)
                {
                    dr[Version4ToVersion5Transformer.C_STR_WB_VARIABLE_SOURCE_TYPE] = (int)DeviceType.QueueGroup;
                }
            }
           
        }
        /// <summary>
        /// Renames the five iQueue tables in the version 4 set so that later steps, which use the
        /// version 5 names, find their data. It also renames the group column in the security
        /// members table. That rename needs the renamed table to exist, or the lookup fails.
        /// </summary>
        private void RenameiQueueTables()
        {
            MessageManager.LogVerbose("RenameiQueueTables::3 iQueue tables changed names between 4 and 5.");

            this.RenameTable(C_STR_iQUEUE_V4_EXITREASON, C_STR_iQUEUE_V5_EXITREASON);
            this.RenameTable(C_STR_iQUEUE_V4_MENUNODE, C_STR_iQUEUE_V5_MENUNODE);
            this.RenameTable(C_STR_iQUEUE_V4_MENUNODEGROUP, C_STR_iQUEUE_V5_MENUNODEGROUP);
            this.RenameTable(C_STR_iQUEUE_V4_MENUNODEGROUP_MEMBERS, C_STR_iQUEUE_V5_MENUNODEGROUP_MEMBERS);
            this.RenameTable(C_STR_iQUEUE_V4_SECURITY_MENUNODEGROUP_MEMBERS, C_STR_iQUEUE_V5_SECURITY_MENUNODEGROUP_MEMBERS);
            this.m_v4DS.Tables[C_STR_iQUEUE_V5_SECURITY_MENUNODEGROUP_MEMBERS].Columns["FKIQueueVoiceMenuNodeGroup"].ColumnName = "FKIQueueActionGroup";
        }
        /// <summary>
        /// A missing old table is skipped without notice. Renaming onto a name the set already uses
        /// throws, and that exception is logged and rethrown.
        /// </summary>
        private void RenameTable(string strOldName, string strNewName)
        {
            MessageManager.LogVerbose(string.Format("RenameTable::Rename table {0} t0 {1}.", strOldName, strNewName));

            try
            {
                if (m_v4DS.Tables.Contains(strOldName))
                {
                    m_v4DS.Tables[strOldName].TableName = strNewName;
                }
            }
            catch (Exception ex)
            {
                MessageManager.LogError(ex, ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_TABLE_RENAME_FAILED_ID));

                throw;
            }

        }
        /// <summary>
        /// Runs after ProcessBaseTables. It adds the placeholder columns to each non-base table
        /// found in version 5 and copies the version 4 rows into it. Tables missing from the
        /// version 4 set stay empty but still get placeholders. Any error is wrapped with the table
        /// name so the failing table shows in the message.
        /// </summary>
        private void ProcessNonBaseTables()
        {
            MessageManager.LogVerbose("ProcessNonBaseTables::Starting to process non base tables");

            foreach(Table controlTable in m_TableConfig.Tables)
            {
                try
                {
                    if (!controlTable.IsBaseTable)
                    {
                        MessageManager.LogVerbose(string.Format("ProcessNonBaseTables::Active table is {0}", controlTable.Name));

                        if (m_v5DS.Tables.Contains(controlTable.Name))
                        {
                            DataTable v5DT = m_v5DS.Tables[controlTable.Name];
                            AddForeignKeyPlaceHolderColumns(v5DT, controlTable);

                            if (m_v4DS.Tables.Contains(controlTable.Name))
                            {
                                DataTable v4DT = m_v4DS.Tables[controlTable.Name];

                                foreach (DataRow row in v4DT.Rows)
                                {
                                    DataRow newRow = v5DT.NewRow();

                                    CopyRowsFromV4DTToV5DT_IgnoreFKs(row, newRow, controlTable);

                                    v5DT.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ProcessNonBaseTables : " + controlTable.Name,e);
                }
            }
        }
        /// <summary>
        /// Must run before ProcessNonBaseTables and the key mapping. It gives every base row a new
        /// Guid under the configured first primary key, while RM_PKEY_INT keeps the old integer.
        /// For example, an Agent row with Pkey 12 becomes Pkey G plus RM_PKEY_INT 12, and a later
        /// RM_FKAgent_INT of 12 in another table resolves to G.
        /// </summary>
        private void ProcessBaseTables()
        {
            MessageManager.LogVerbose("ProcessBaseTables::Starting to process base tables");

            foreach(Table controlTable in m_TableConfig.Tables)
            {
                try
                {
                    if (controlTable.IsBaseTable)
                    {
                        MessageManager.LogVerbose(string.Format("ProcessBaseTables::Active table is {0}", controlTable.Name));

                        DataTable v5DT = m_v5DS.Tables[controlTable.Name];
                        // Adding RM_PKEY_INT throws if the table already has it, so each base
                        // table must appear only once in the configuration.
                        v5DT.Columns.Add(new DataColumn(RM_PKEY_INT, typeof(int)));
                        AddForeignKeyPlaceHolderColumns(v5DT, controlTable);
                        DataTable v4DT = m_v4DS.Tables[controlTable.Name];
                        if (m_v4DS.Tables.Contains(controlTable.Name))
                        {
                            foreach (DataRow row in v4DT.Rows)
                            {
                                DataRow newRow = v5DT.NewRow();
                                // The key is set before CopyRowsFromV4DTToV5DT_IgnoreFKs runs, and
                                // that method skips the same first primary key column, so the copy
                                // does not overwrite the new Guid.
                                newRow[controlTable.PrimaryKeys[0].FieldName] = Guid.NewGuid();

                                newRow[RM_PKEY_INT] = row[controlTable.PrimaryKeys[0].FieldName];
                                CopyRowsFromV4DTToV5DT_IgnoreFKs(row, newRow, controlTable);
                                v5DT.Rows.Add(newRow);
                            } //end of v4dt loop
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("ProcessBaseTables : " + controlTable.Name,e);
                }
            }//end of table config loop.
        }
        /// <summary>
        /// Resolves foreign keys whose target table depends on another field of the same row. For
        /// each row, PerformLookup is called with that field's integer, and the mapping's reference
        /// table and column are read afterwards. A row with no reference table, or with a null old
        /// value, gets a null foreign key. Exactly one match copies the referenced key, no match
        /// gives null, and more than one match throws.
        /// </summary>
        private void ProcessLookupForeignKeyColumns(Table controlTable, DataTable v5DT)
        {
            MessageManager.LogVerbose("ProcessLookupForeignKeyColumns::Starting to process lookup foreign key columns");

            foreach(LookupForeignKeyMapping mapping in controlTable.LookupForeignKeys)
            {
                MessageManager.LogVerbose(string.Format("ProcessLookupForeignKeyColumns::Active foreign key is {0}",mapping.ForeignKeyColumnName));
                foreach(DataRow row in v5DT.Rows)
                {
                    // The lookup field must hold a non-null integer, or the cast throws.
                    mapping.PerformLookup((int)row[mapping.LookupFieldName]);
                    //Add check to see if the value is null
                    if (mapping.ReferenceTableName != null)
                    {
                        // When the referenced table has a placeholder for the reference column,
                        // matching uses the old integers. For a reference column "Pkey", the name
                        // formed is RM_Pkey_INT. DataColumnCollection matches that to RM_PKEY_INT
                        // because its name lookup ignores case when there is no exact match.
                        bool bReferenceTableHasRM = this.m_v5DS.Tables[mapping.ReferenceTableName]
                            .Columns.Contains(string.Format(RM_REPLACE_INT, mapping.ReferenceColumnName));
                        object objFKValue;
                        if (bReferenceTableHasRM)
                        {
                            objFKValue = row[string.Format(RM_REPLACE_INT, mapping.ForeignKeyColumnName)];
                        }
                        else
                        {
                            objFKValue = row[mapping.ForeignKeyColumnName];
                        }

                        if (objFKValue != DBNull.Value)
                        {
                            string strColumnName;
                            if (bReferenceTableHasRM)
                            {
                                strColumnName = string.Format(RM_REPLACE_INT, mapping.ReferenceColumnName);
                            }
                            else
                            {
                                strColumnName = mapping.ReferenceColumnName;
                            }
                            DataRow[] dr = null;
                            try
                            {
                                //in 5.0 GUIDS can come over as identity columns, so we need to account for this.
                                if (objFKValue is Guid)
                                {

                                    dr = this.m_v5DS.Tables[mapping.ReferenceTableName]
                                        .Select(string.Format("{0} = '{1}'", strColumnName, objFKValue.ToString()));

                                }
                                else
                                {
                                    dr = this.m_v5DS.Tables[mapping.ReferenceTableName]
                                       .Select(string.Format("{0} = {1}", strColumnName, objFKValue.ToString()));
                                }
                            }
                            catch (Exception)
                            {
                                throw;
                            }

                            if (dr != null && dr.Length == 1)
                            {
                                row[mapping.ForeignKeyColumnName] = dr[0][mapping.ReferenceColumnName];
                            }
                            else if (dr != null && dr.Length == 0)
                            {
                                row[mapping.ForeignKeyColumnName] = DBNull.Value;
                            }
                            else
                            {
                                ApplicationException ex = new ApplicationException(ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_MAPFOREIGNKEY_ID));
                                MessageManager.LogError(ex, ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_MAPFOREIGNKEY_ID));

                                throw ex;
                            }
                        }
                        else
                        {
                            row[mapping.ForeignKeyColumnName] = DBNull.Value;
                        }
                    }
                    else
                        row[mapping.ForeignKeyColumnName] = DBNull.Value;
                }
            }
        }
        /// <summary>
        /// Resolves each plain foreign key by finding the row in the reference table whose old
        /// integer key equals the placeholder value. It then copies that row's new reference column
        /// value, such as its Guid Pkey. A null placeholder leaves whatever the copy wrote. Two or
        /// more matches mean the old key was not unique, and the method throws.
        /// </summary>
        private void ProcessForeignKeyColumns(Table controlTable, DataTable v5DT)
        {
            MessageManager.LogVerbose("ProcessForeignKeyColumns::Starting to process foreign key columns");
            foreach (ForeignKeyMapping mapping in controlTable.ForeignKeys)
            {
                MessageManager.LogVerbose(string.Format("ProcessForeignKeyColumns::Active foreign key is {0}", mapping.ForeignKeyColumnName));
                foreach (DataRow row in v5DT.Rows)
                {
                    object objValue = row[string.Format(RM_REPLACE_INT, mapping.ForeignKeyColumnName)];

                    if (objValue != DBNull.Value)
                    {
                        DataRow[] dr = this.m_v5DS.Tables[mapping.ReferenceTableName]
                            .Select(string.Format("{0} = {1}", string.Format(RM_REPLACE_INT, mapping.ReferenceColumnName), objValue.ToString()));

                        if (dr.Length == 1)
                        {
                            row[mapping.ForeignKeyColumnName] = dr[0][mapping.ReferenceColumnName];
                        }
                        else if (dr.Length == 0)
                        {
                            row[mapping.ForeignKeyColumnName] = DBNull.Value;
                        }
                        else
                        {
                            ApplicationException ex = new ApplicationException(ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_MAPFOREIGNKEY_ID));
                            MessageManager.LogError(ex, ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_MAPFOREIGNKEY_ID));
                            throw ex;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies each version 4 column into the version 5 row, skipping the first primary key
        /// field and comparing names without regard to case. Columns missing from version 5 are
        /// logged as warnings. Where the types differ, the value goes into the column's RM_
        /// placeholder when one exists, and otherwise is converted into the version 5 column. A
        /// value that cannot be copied is traced and logged as a warning.
        /// </summary>
        private void CopyRowsFromV4DTToV5DT_IgnoreFKs(DataRow v4Row, DataRow v5Row, Table controlTable)
        {
            MessageManager.LogVerbose(string.Format("CopyRowsFromV4DTToV5DT_IgnoreFKs::Starting to copy rows for table {0}", controlTable.Name));

            foreach (DataColumn column in v4Row.Table.Columns)
            {
                // Only the first configured primary key is skipped. Any further key columns are
                // copied like other columns.
                if (controlTable.PrimaryKeys.Count > 0)
                {
                    // Ignore primary key columns. We may need to add a few lines here if we find a case where the PK in 4.5 is not Int
                    if (column.ColumnName.ToLower() == controlTable.PrimaryKeys[0].FieldName.ToLower())
                    {
                        continue;
                    }
                }

                bool columnExists = v5Row.Table.Columns.Contains(column.ColumnName);

                if (!columnExists)
                {
                    string warning = string.Format(
                        "The column {0} in table {1} does not exist in the version 5 schema",
                        column.ColumnName, column.Table.TableName);

                    MessageManager.LogWarning(warning);
                    
                    continue;
                }

                DataColumn v5Column = v5Row.Table.Columns[column.ColumnName];

                try
                {

                    // A Byte column copied into an SByte column is treated as the same type and
                    // assigned directly.
                    if (column.DataType == v5Column.DataType ||
                        (column.DataType == System.Type.GetType("System.Byte") &&
                        v5Column.DataType == System.Type.GetType("System.SByte")))
                        v5Row[v5Column] = v4Row[column];
                    else if (v5Row.Table.Columns.Contains(string.Format(RM_REPLACE_INT, column.ColumnName)))
                        v5Row[string.Format(RM_REPLACE_INT, column.ColumnName)] = v4Row[column];
                    else
                        v5Row[v5Column] = v4Row[column];
                }
                catch (Exception e)
                {

                    System.Diagnostics.Trace.WriteLine(e.ToString());
                    MessageManager.LogWarning(string.Format(
                        "The column {0} in table {1} could not be copied to the version 5 schema: {2}",
                        column.ColumnName, column.Table.TableName, e.Message));
                }
            }
        }
        /// <summary>
        /// Gives the table one integer placeholder for each plain and each lookup foreign key. This
        /// must happen before rows are copied, because the copy checks for these columns. A foreign
        /// key listed in both lists would be added twice, and the add would throw.
        /// </summary>
        private void AddForeignKeyPlaceHolderColumns(DataTable v5DT, Table controlTable)
        {
            MessageManager.LogVerbose(string.Format("AddForeignKeyPlaceHolderColumns::Adding foreign key place holder columns to table {0}", controlTable.Name));
            foreach (ForeignKeyMapping mapping in controlTable.ForeignKeys)
            {
                v5DT.Columns.Add(new DataColumn(string.Format(RM_REPLACE_INT, mapping.ForeignKeyColumnName), typeof(int)));
            }

            MessageManager.LogVerbose(string.Format("AddForeignKeyPlaceHolderColumns::Adding lookup foreign key place holder columns to table {0}", controlTable.Name));
            foreach(LookupForeignKeyMapping mapping in controlTable.LookupForeignKeys)
            {
                v5DT.Columns.Add(new DataColumn(string.Format(RM_REPLACE_INT, mapping.ForeignKeyColumnName), typeof(int)));
            }
        }
        /// <summary>
        /// Walks every configured table that exists in the version 5 set. All base tables are
        /// already copied, so every referenced row is present with its RM_PKEY_INT.
        /// </summary>
        private void MapForeignKeys()
        {
            MessageManager.LogVerbose("MapForeignKeys::Starting to map foreign keys");
            foreach(Table  controlTable in m_TableConfig.Tables)
            {
                MessageManager.LogVerbose(string.Format("MapForeignKeys::Mapping foreign keys for table {0}", controlTable.Name));
                if (m_v5DS.Tables.Contains(controlTable.Name))
                {
                    DataTable v5DT = m_v5DS.Tables[controlTable.Name];
                    ProcessForeignKeyColumns(controlTable, v5DT);
                }
            }
        }
        /// <summary>
        /// Runs after MapForeignKeys. By then plain foreign keys hold new values, and lookup keys
        /// whose target has no placeholder are matched on those values.
        /// </summary>
        private void MapLookupForeignKeys()
        {
            MessageManager.LogVerbose("MapLookupForeignKeys::Starting to map lookup foreign keys");
            foreach(Table controlTable in m_TableConfig.Tables)
            {
                MessageManager.LogVerbose(string.Format("MapLookupForeignKeys::Mapping lookpup foreign keys for table {0}", controlTable.Name));
                if (m_v5DS.Tables.Contains(controlTable.Name))
                {
                    DataTable v5DT = m_v5DS.Tables[controlTable.Name];
                    ProcessLookupForeignKeyColumns(controlTable, v5DT);
                }
            }
            
        }
        /// <summary>
        /// Copies each node's old integer key into NodeID, so nodes keep the numbers they had in
        /// version 4. It reads RM_PKEY_INT, so it must run before RemoveTempMappingColumns.
        /// </summary>
        private void CustomNodeTableTask()
        {
            MessageManager.LogVerbose("CustomNodeTableTask::Map the old pkey to the new nodeid field");
            MapOldColumnToNewColumn(Version4ToVersion5Transformer.C_STR_ENTERPRISE_CONFIG_NODE_TABLE,
                Version4ToVersion5Transformer.C_STR_NODEID,
                Version4ToVersion5Transformer.RM_PKEY_INT);
        }
        /// <summary>
        /// Copies each wallboard variable's old integer key into VariableID, so variable numbers
        /// survive the move.
        /// </summary>
        private void CustomWallboardVarialeTableTask()
        {
            MessageManager.LogVerbose("CustomNodeTableTask::Map the old pkey to the new nodeid field");
            MapOldColumnToNewColumn(Version4ToVersion5Transformer.C_STR_TBL_WALLBOARDER_VARIABLE,
                Version4ToVersion5Transformer.C_STR_VARIABLE_ID,
                Version4ToVersion5Transformer.RM_PKEY_INT);
        }
        private void CustomConfig_QueueAgentGroupMembers_OverflowTimeTableTask()
        {
            // If this table or column doesn't exist then we just continue
            MessageManager.LogVerbose("Checking for bad data in the " + 
                Version4ToVersion5Transformer.C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME + 
                " Table");

            // A row whose FKQueueAgentGroupMembers is null after mapping has no valid parent and
            // is deleted. The rows are gathered in a list first so the foreach over Rows is not
            // changed while it runs.
            if (this.m_v5DS.Tables.Contains(Version4ToVersion5Transformer.C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME))
            {
                ArrayList ar = new ArrayList();
                foreach (DataRow dr in this.m_v5DS.Tables[Version4ToVersion5Transformer.C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME].Rows)
                {
                    if (dr[Version4ToVersion5Transformer.C_STR_TBL_CONFIG_QUEUEAGENTGROUPMEMEBERS_OVERFLOWTIME_FKQUEUEAGENTGROUPMEMBERS] == DBNull.Value)
                    {
                        MessageManager.LogVerbose("Bad data found removing row");
                        ar.Add(dr);
                    }
                }

                if(ar.Count > 0)
                {
                    foreach(DataRow row in ar)
                    {
                        row.Delete();
                    }
                }
            }
        }
        /// <summary>
        /// Every auto-mail device row gets a new Guid Pkey.
        /// </summary>
        private void CustomReport_Schedules_AutoMailDevicesTableTask()
        {
            if (this.m_v5DS.Tables.Contains(Version4ToVersion5Transformer.C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES))
            {
                foreach (DataRow dr in this.m_v5DS.Tables[Version4ToVersion5Transformer.C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES].Rows)
                {
                    dr[Version4ToVersion5Transformer.C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY] = Guid.NewGuid();
                }
            }
        }
        /// <summary>
        /// Copies strOldKey into strNewKey for every row of the table in the version 5 set. The
        /// table must exist.
        /// </summary>
        private void MapOldColumnToNewColumn(string strTable, string strNewKey, string strOldKey)
        {
            MessageManager.LogVerbose("MapOldColumnToNewColumn::Map the old pkey to the new column field");
            DataTable dt = this.m_v5DS.Tables[strTable];
            foreach (DataRow dr in dt.Rows)
            {
                dr[strNewKey] = dr[strOldKey];
            }
        }
        /// <summary>
        /// Drops every column whose name starts with RM_ from every version 5 table, placeholders
        /// and RM_PKEY_INT alike. The columns are listed first because removing them while
        /// enumerating Columns would throw.
        /// </summary>
        private void RemoveTempMappingColumns()
        {
            MessageManager.LogVerbose("RemoveTempMappingColumns::Starting to remove temp columns for table {0}");

            
            foreach (DataTable table in m_v5DS.Tables)
            {
                MessageManager.LogVerbose(string.Format("RemoveTempMappingColumns::Removing temp columns for table {0}", table.TableName));

                ArrayList columnsToBeRemoved = new ArrayList();
                foreach (DataColumn column in table.Columns)
                {
                    if (column.ColumnName.StartsWith("RM_"))
                        columnsToBeRemoved.Add(column);
                }

                foreach (object column in columnsToBeRemoved)
                {
                    table.Columns.Remove((DataColumn)column);
                }

            }

        }
        #endregion

        #region Clean up
        /// <summary>
        /// Errors here are logged and not thrown, so a cleanup failure cannot hide the result or
        /// the exception of Tranform.
        /// </summary>
        private void CleanUp()
        {
            MessageManager.LogVerbose("CleanUp::Disposing of datasets");
            try
            {
                m_v4DS.Dispose();
                m_v5DS.Dispose();
            }
            catch (Exception ex)
            {
                MessageManager.LogError( ex, ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_CLEANUPFAILED_ID));
            }
            
        }
        #endregion

        #region Temp
        /// <summary>
        /// Writes the whole version 5 set and the two 6120 time event tables to the common
        /// application data folder. Any error is ignored.
        /// </summary>
        private void TempWriteV5()
        {
            try
            {
                string strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                m_v5DS.WriteXml(System.IO.Path.Combine(strPath, @"v5DB_BeforeREM.xml"), XmlWriteMode.IgnoreSchema);
                this.m_v5DS.Tables["tbl6120_BreakTimeEvent"]
                    .WriteXml(System.IO.Path.Combine(strPath, @"Breaktimeevent.xml"), XmlWriteMode.IgnoreSchema);
                this.m_v5DS.Tables["tbl6120_ShiftTimeEvent"]
                    .WriteXml(System.IO.Path.Combine(strPath, @"Shifttimeevent.xml"), XmlWriteMode.IgnoreSchema);
            }
            catch (Exception)
            {

                
            }
        }
        #endregion
        /// <summary>
        /// Builds one line for each row error in each table, as "table : error". Tranform's catch
        /// adds this text to its exception message.
        /// </summary>
        private string getDataSetErrors(DataSet ds)
        {
            StringBuilder sb = new StringBuilder();

            foreach (DataTable dt in ds.Tables)
            {
                if (dt.HasErrors)
                {
                    DataRow[] r = dt.GetErrors();
                    foreach (DataRow row in r)
                    {
                        sb.Append(dt.TableName + " : " + row.RowError + "\n");
                    }
                }
            }

            return sb.ToString();
        }

     

        // The Backup doesnt contain Scheduenames codes that were deleted so we need to remove the schedule security for them
        private void RepairBadSecuritySchedulesData()
        {
            // Both tables are read from the version 4 set, so this must run before copying and
            // both must be present. Each security row whose SchedNameCode has no row in the name
            // code table gets a quoted filter.
            DataTable schedSecurity = this.m_v4DS.Tables[Version4ToVersion5Transformer.C_STR_TBL_6120_SECURITY_SCHEDULE];
            DataTable schedNameCodes = this.m_v4DS.Tables[Version4ToVersion5Transformer.C_STR_TBL_6120_SCHEDNAMECODE];

            StringCollection scBad = new StringCollection();
            foreach (DataRow schedsecDr in schedSecurity.Rows)
            {
                string filterText = string.Format("SchedNameCode = '{0}'", schedsecDr["SchedNameCode"].ToString());
                DataRow[] drCurrent = schedNameCodes.Select(filterText);
                //verify if the schedule name code exists
                if (drCurrent.Length <= 0)
                {
                    scBad.Add(filterText);
                }
            }

            // An offset of 0 deletes every security row for each missing schedule name code.
            this.RemoveRows(scBad, eRepairType.eScheduleSecurity, 0);
        }

        #region Public Methods
        public DataSet Tranform()
        {
            // The first steps validate input and repair the version 4 data. Then base and non-base
            // tables are copied and both kinds of foreign keys are mapped. Next come the fix-ups
            // that still need RM_ columns, the SMTP, exclusion day and default-value adjustments,
            // and the removal of the temporary columns. Turning constraints on last checks the
            // result. Any failure is rethrown with the dataset's row errors attached.
            MessageManager.LogVerbose("Tranform::Starting transform operation");

            try
            {

                MessageManager.LogVerbose("Tranform::Calling Initialize");
                this.Initialize();

                MessageManager.LogVerbose("Tranform::Calling ValidateXML");
                this.ValidateXML();

                MessageManager.LogVerbose("Tranform::Calling LoadTableConfig");
                this.LoadTableConfig();

                MessageManager.LogVerbose("Tranform::Calling LoadV4XML");
                this.LoadV4XML();

                MessageManager.LogVerbose("Tranform::Calling RemoveProfileData");
                this.RemoveSecurityRoleData();

                MessageManager.LogVerbose("Tranform::Calling RenameiQueueTables");
                this.RenameiQueueTables();

                MessageManager.LogVerbose("Tranform::Calling UpdateWBVariableDeviceType");
                this.UpdateWBVariableDeviceType();
                

                MessageManager.LogVerbose("Tranform::Calling ValidateEmployeeExtnMembers");
                this.ValidateEmployeeExtnMembers();

                MessageManager.LogVerbose("Tranform::Calling RepairBadContactData");
                this.RepairBadContactData();

                MessageManager.LogVerbose("Tranform::Calling RepairBad6120BusinessHourData");
                this.RepairBad6120BusinessHourData();

                MessageManager.LogVerbose("Tranform::Calling RepairBad6120SchedShiftRelData");
                this.RepairBad6120SchedShiftRelData();

                MessageManager.LogVerbose("Tranform::Calling RepairBadSkillsData");
                this.RepairBadSkillsData();

                MessageManager.LogVerbose("Tranform::Calling RepairBadSecuritySchedulesData");
                this.RepairBadSecuritySchedulesData();

                MessageManager.LogVerbose("Tranform::Calling ProcessBaseTables");
                this.ProcessBaseTables();

                //ProcessNonBaseTables MUST be called before ProcessLookupColumns because ProcessLookupColumns 
                //uses the pkeys from the newly copied data.
                MessageManager.LogVerbose("Tranform::Calling ProcessNonBaseTables");
                this.ProcessNonBaseTables();

                MessageManager.LogVerbose("Tranform::Calling MapForeignKeys");
                this.MapForeignKeys();

                MessageManager.LogVerbose("Tranform::Calling MapLookupForeignKeys");
                this.MapLookupForeignKeys();

                MessageManager.LogVerbose("Tranform::Maintain Node Directory name/number");
                this.CustomNodeTableTask();

                MessageManager.LogVerbose("Tranform::Maintain Variable number");
                this.CustomWallboardVarialeTableTask();

                MessageManager.LogVerbose("Tranform::CustomReport_Schedules_AutoMailDevicesTableTask");
                this.CustomReport_Schedules_AutoMailDevicesTableTask();

                MessageManager.LogVerbose("Tranform::CustomConfig_QueueAgentGroupMembers_OverflowTimeTableTask");
                this.CustomConfig_QueueAgentGroupMembers_OverflowTimeTableTask();

                MessageManager.LogVerbose("Tranform::CreateAdminEmployeeSecurityRoleMapping");
                // Needs RM_PKEY_INT and the mapped security tables, so it comes after the mapping
                // steps and before RemoveTempMappingColumns.
                this.RepairSecurityRoles();

                MessageManager.LogVerbose("Tranform::ResetNonSupportedLanguages");
                this.ResetNonSupportedLanguages();

                MessageManager.LogVerbose("Tranform::MigrateConfig_Schedule_ExclusionDays");
                this.MigrateConfig_Schedule_ExclusionDays();

                MessageManager.LogVerbose("Tranform::ValidateReportingDevices");
                // Comes after MapLookupForeignKeys, because a null FKDevice only shows up once the
                // lookup mapping has nulled devices it could not resolve.
                this.ValidateReportingDevices();

                MessageManager.LogVerbose("Tranform::BuildDeviceMappings");
                // Comes before RemoveTempMappingColumns, because each mapper row takes its integer
                // ID from RM_PKEY_INT.
                this.BuildDeviceMappings();

                MessageManager.LogVerbose("Tranform::MigratetblConfig_CallCosting_NameMatchForDigitsDialed");
                this.MigrateCallCosting_NameMatchForDigitsDialed();

                MessageManager.LogVerbose("Tranform::RepairBadWBVariables");
                this.RepairBadWBVariables();

                MessageManager.LogVerbose("Tranform::RepairBreakEventsWithInvalidShiftEvent");
                this.RepairBreakEventsWithInvalidShiftEvent();

                MessageManager.LogVerbose("Tranform::RepairJobEventsWithInvalidShiftEvent");
                this.RepairJobEventsWithInvalidShiftEvent();

                MessageManager.LogVerbose("Tranform::Calling MigrateStandardGuidDeviceReports");
                this.MigrateStandardGuidDeviceReports();

                MessageManager.LogVerbose("Tranform::Calling AddUKANIData");
                this.AddUKANIData();

                MessageManager.LogVerbose("Configuring SMTP Servers");
                // Logs its own failures and never throws, so a missing or incomplete SMTP setup
                // does not stop the transform.
                this.configureSMTPServers();


                MessageManager.LogVerbose("Fixing Exclusion Days");
                this.fixExclusionDaysList();
                
                MessageManager.LogVerbose("Set agent group members skill level to default");
                this.setAgentGroupSkillToDefault();

                MessageManager.LogVerbose("Set queue members overflow time to default");
                this.setQueueOverflowToDefault();
                
                MessageManager.LogVerbose("Tranform::Calling RemoveTempMappingColumns");
                this.RemoveTempMappingColumns();
                
                MessageManager.LogVerbose("Tranform::Calling m_v5DS.AcceptChanges()");
                // Turning constraints on checks every key, unique and foreign key constraint in
                // the schema at once. A violation throws here, and the catch below then adds the
                // row errors to its message.
                m_v5DS.EnforceConstraints = true;

                return this.m_v5DS;
            }
            catch (Exception ex)
            {
                string strErrors = string.Empty;
                if (this.m_v5DS != null)
                {
                    strErrors = this.getDataSetErrors(this.m_v5DS);
                }
                // Every failure is rethrown as a plain Exception. Its message holds the resource
                // text, the full original exception and the row errors.
                throw new Exception(Properties.Resources.TransformFailed + "\n" + ex.ToString() + "\n\n" + strErrors);
            }
            finally
            {
                // Runs on success and on failure, so IsComplete becomes true and both datasets are
                // disposed in either case.
                m_IsComplete = true;
                MessageManager.LogVerbose("Tranform::Calling CleanUp");
                this.CleanUp();
            }
        }
        #region Assorted Fixes for adjustments of default values
        /// <summary>
        /// Every queue agent group member gets 30 overflow seconds, whatever value was copied.
        /// </summary>
        private void setQueueOverflowToDefault()
        {
            if (this.m_v5DS.Tables.Contains("tblConfig_QueueAgentGroupMembers"))
            {
                foreach (DataRow row in this.m_v5DS.Tables["tblConfig_QueueAgentGroupMembers"].Rows)
                {
                    row["OverflowTimeSeconds"] = 30;
                }
            }

        }

        /// <summary>
        /// Every agent group member gets skill level 1, whatever value was copied.
        /// </summary>
        private void setAgentGroupSkillToDefault()
        {
            if (this.m_v5DS.Tables.Contains(C_STR_AGENT_GROUP_MEMBERS_TABLE))
            {
                foreach (DataRow row in this.m_v5DS.Tables[C_STR_AGENT_GROUP_MEMBERS_TABLE].Rows)
                {
                    row["SkillLevel"] = 1;
                }
            }
        }
        #endregion


        /// <summary>
        /// When no exclusion days lists exist in version 5, every schedule that still points to one
        /// has the reference cleared and gets its own warning. A single summary warning is added
        /// once if any schedule changed.
        /// </summary>
        private void fixExclusionDaysList()
        {
            if (m_v5DS.Tables.Contains("tblConfig_Schedule") && m_v5DS.Tables["tblConfig_Schedule"].Rows.Count > 0)
            {
                bool add = false;
                foreach (DataRow scheduleRow in m_v5DS.Tables["tblConfig_Schedule"].Rows)
                {
                   
                    if (scheduleRow["FKExclusionDaysList"] != System.DBNull.Value)
                    {
                        if (!m_v5DS.Tables.Contains("tblConfig_Schedule_ExclusionDaysList") || 
                            m_v5DS.Tables["tblConfig_Schedule_ExclusionDaysList"].Rows.Count == 0)
                        {
                            add = true;
                            scheduleRow["FKExclusionDaysList"] = System.DBNull.Value;
                            m_warnings.Add(jaltaRen.Configuration.EnterpriseServices.Properties.Resources.ReconfigureExclusionDays + " - " +  scheduleRow["Description"]);
                            MessageManager.LogVerbose(scheduleRow["Description"] + " Exclusion days were not restored properly. You must reconfigure your exclusion days list for this schedule");
                        }
                    }
                }

                if (add)
                {
                    m_warnings.Add(jaltaRen.Configuration.EnterpriseServices.Properties.Resources.MissingExclusionDays);
                }
            }

        }

        /// <summary>
        /// Reads the SMTP settings as strings from the registry. If tblSmtpServers is empty and a
        /// server name is set, it adds one default server row with a new Guid. If the table already
        /// has rows, the first row's Guid is used. Every site without an SMTP server is then
        /// pointed to that Guid.
        /// </summary>
        private void configureSMTPServers()
        {
            try
            {
                MessageManager.LogVerbose("We need to setup the SMTP server. Version 4.5 did not have this");

                MessageManager.LogVerbose("Retrieving SMTP values from Registry");

                string server, user, pw, email, port, ssl;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(c_PATHTO_CCMENTERPRISE))
                {
                    server = key.GetValue(c_MAILSERVER) as string;
                    user = key.GetValue(c_SMTPUSERNAME) as string;
                    pw = key.GetValue(c_SMTPPASSWORD) as string;
                    email = key.GetValue(c_FROMADDRESS) as string;
                    port = key.GetValue(c_SMTPPORT) as string;
                    ssl = key.GetValue(c_SSL) as string;
                }


                if (this.m_v5DS.Tables.Contains("tblSmtpServers"))
                {
                    DataRow row = null;
                    Guid smtpGuid = Guid.Empty;
                    if (this.m_v5DS.Tables["tblSmtpServers"].Rows.Count == 0)
                    {
                        if (!String.IsNullOrEmpty(server))
                        {
                            DataTable dt = this.m_v5DS.Tables["tblSmtpServers"];
                            row = dt.NewRow();
                            smtpGuid = Guid.NewGuid();
                            row[C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY] = smtpGuid;
                            row["SmtpServerName"] = server;
                            // int.Parse and Boolean.Parse throw on a missing or malformed port or
                            // SSL value. Because they run before Rows.Add, such a failure leaves
                            // no partial row, and the outer catch only logs it.
                            row["SmtpPort"] = int.Parse(port);
                            row["EnableSSL"] = Boolean.Parse(ssl);
                            row["Username"] = user;
                            row["Password"] = pw;
                            row["FromEmailAddress"] = email;
                            row["IsDefault"] = true;
                            dt.Rows.Add(row);
                        }
                        else
                        {
                            MessageManager.LogVerbose("No smtp server is configured");
                        }
                    }
                    else
                    {
                        // With rows already present, the first row counts as the default, and its
                        // Pkey must hold a Guid for the cast.
                        row = this.m_v5DS.Tables["tblSmtpServers"].Rows[0];
                        smtpGuid = (Guid)row[C_STR_TBL_REPORT_SCHEDULES_AUTOMAILDEVICES_PKEY];
                    }

                    if (row != null)
                    {
                        if (this.m_v5DS.Tables.Contains("tblEnterpriseConfig_Site"))
                        {
                            foreach (DataRow dr in this.m_v5DS.Tables["tblEnterpriseConfig_Site"].Rows)
                            {
                                if (dr["FKSmtpServer"] == DBNull.Value)
                                {
                                    dr["FKSmtpServer"] = smtpGuid;
                                }

                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                MessageManager.LogError(ex, "Couldn't configure SMTP servers : ");                
            }
        }

     
        /// <summary>
        /// Returns the most recent status message MessageManager recorded, so this instance
        /// reflects any messages logged through it.
        /// </summary>
        public string GetCurrentStatus()
        {
            return MessageManager.GetMostRecentStatusMessage();
        }
        public string GetLastError()
        {
            return MessageManager.GetMostRecentErrorMessage();
        }
        /// <summary>
        /// Stores the version 4 backup XML. It must be called before Tranform, or ValidateXML
        /// throws.
        /// </summary>
        public void SetOperationalInformation(string info)
        {
            m_FileXML = info;
        }
        #endregion

        #region Properties
        public string SchemaFilePath
        {
            get
            {
                return this.m_schemaFilePath;
            }
            set
            {
                this.m_schemaFilePath = value;
            }
        }
        public string OperationalInformation
        {
            get
            {
                return m_FileXML;
            }
        }
        public bool IsComplete
        {
            get
            {
                return m_IsComplete;
            }
        }
        /// <summary>
        /// True whenever MessageManager's most recent error message is not an empty string,
        /// including errors logged by CleanUp or configureSMTPServers that did not stop the
        /// transform.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return MessageManager.GetMostRecentErrorMessage() != string.Empty;
            }
        }
        public string TransformConfigFileLocation
        {
            get
            {
                return this.m_transformConfigFileLocation;
            }
            set
            {
                this.m_transformConfigFileLocation = value;
            }
        }
        /// <summary>
        /// Returns a new array each time, so callers cannot change the internal list.
        /// </summary>
        public string[] Warnings
        {
            get
            {
                return m_warnings.ToArray();
            }
        }
        #endregion

        #region Private enumerations
        /// <summary>
        /// Selects both the table that a repair works on and the filter built for it. The numeric
        /// values are only ever used through the names.
        /// </summary>
        private enum eRepairType
        {
            Unknown = 0,
            eEmpExtnMembers = 1,
            eMailGroupMembers = 2,
            eMailContact = 3,
            eAgentGroupSkills = 4,
            eAgentGroupMembers = 5,
            eScheduleSecurity = 6,
        }
        #endregion
    
    }
}
