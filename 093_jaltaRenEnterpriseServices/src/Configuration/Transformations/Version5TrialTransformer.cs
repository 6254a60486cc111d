/*
 * Turns an XML extract of older configuration data into a data set shaped by an XSD schema, then
 * patches that data set in place. Tranform reads the schema into a fresh target set and a backup
 * set, loads the extract text from SetOperationalInformation into the backup, and merges matching
 * tables across. It then runs a fixed chain of private steps, each editing m_v5DS directly.
 * Constraints stay off until the end so intermediate states may break keys. Turning them back on
 * validates the result, and any failure is rethrown with the row errors gathered from the target
 * set.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using Microsoft.Win32;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    using jaltaRen.Configuration.EnterpriseServices.Properties;
    public class Version5TrialTransformer : IDataTransformer
    {
        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE from which configureSMTPServers reads the six
        /// named values below, each taken only if it is stored as a string.
        /// </summary>
        const string c_PATHTO_CCMENTERPRISE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise\";
        const string c_MAILSERVER = "MailServer";
        const string c_SSL = "SSL";
        const string c_SMTPPORT = "SmtpPort";
        const string c_SMTPUSERNAME = "SmtpUserName";
        const string c_SMTPPASSWORD = "SmtpPassword";
        const string c_FROMADDRESS = "FromAddress";

        /// <summary>
        /// The old overflow table is kept out of the bulk merge; MigrateOverflow reads it straight
        /// from the backup instead.
        /// </summary>
        private const string c_OLD_OVERFLOW_LEVEL = "tblConfig_QueueAgentGroupMembers_OverflowTime";
        private const string c_NEW_OVERFLOW_LEVEL = "tblConfig_QueueAgentGroupMembers";
        private const string C_TBLCONFIG_WB_VARIABLES = "tblWallboarder_Variable";
        private const string C_STR_WB_VARIABLE_SOURCE_TYPE = "FKVariableSourceType";
        private const string C_STR_TBL_WB_FKDEVICE_COLNAME = "FKDeviceKey";

        /// <summary>
        /// Raw XML text of the extract; it must be set before Tranform, which parses it into the
        /// backup set.
        /// </summary>
        private string m_dsInfo = string.Empty;
        private List<string> m_warnings = new List<string>();
        private string m_transformConfigFileLocation;
        private string m_schemaFilePath;
        /// <summary>
        /// Target data set, rebuilt from scratch on each Tranform call and returned to the caller;
        /// every private step reads and edits it.
        /// </summary>
        private DataSet m_v5DS;

        /// <summary>
        /// The old skill-level table and the ANI table are also excluded from the bulk merge: skill
        /// levels are reset by MigrateSkillLevel and ANI rows come only from the file
        /// MigrateNewUKANICodes loads.
        /// </summary>
        static readonly string c_OLD_SKILL_LEVEL = "tblConfig_AgentGroupMembers_SkillLevel";
        static readonly string c_NEW_SKILL_LEVEL = "tblConfig_AgentGroupMembers";
        static readonly string c_UK_ANI_TABLE = "tblConfig_ANI";

        public Version5TrialTransformer()
        {
        }

        /// <summary>
        /// Path to the XSD that defines the target tables; when null or empty neither set reads a
        /// schema, the backup infers its tables from the XML alone and the target starts with no
        /// tables at all.
        /// </summary>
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

        /// <summary>
        /// Each call discards the previous result and rereads m_dsInfo, so calling twice repeats
        /// the whole chain on the same input.
        /// </summary>
        public System.Data.DataSet Tranform()
        {
            m_v5DS = new DataSet();
            // Off so that merged rows and later edits may temporarily break keys or relations;
            // re-enabling it at the end of the try checks every constraint at once and throws if
            // any row still breaks one.
            m_v5DS.EnforceConstraints = false;
            DataSet backup = new DataSet();
            try
            {
                if (m_schemaFilePath != null && m_schemaFilePath.Length > 0)
                {
                    m_v5DS.ReadXmlSchema(m_schemaFilePath);
                }

                if (m_schemaFilePath != null
                    && m_schemaFilePath.Length > 0)
                {
                    // Giving the backup the same schema makes ReadXml type its columns to match
                    // the target, so Merge can line the tables up column for column.
                    backup.ReadXmlSchema(m_schemaFilePath);
                }
                // XmlReadMode.Auto keeps the loaded schema when one exists and otherwise infers
                // one from the XML.
                backup.ReadXml(new StringReader(m_dsInfo), XmlReadMode.Auto);
                MessageManager.LogVerbose("Tranform::RemoveForeSightReports");
                List<string> exceptTables = new List<string>();
                exceptTables.Add(Version5TrialTransformer.c_OLD_SKILL_LEVEL);
                exceptTables.Add(Version5TrialTransformer.c_OLD_OVERFLOW_LEVEL);
                exceptTables.Add(Version5TrialTransformer.c_UK_ANI_TABLE);
                // The bulk copy must run first so the later steps find rows to edit; the remaining
                // steps then work only on the target set, apart from MigrateOverflow which also
                // reads the backup.
                MigrateBackup(backup, exceptTables);
                MigrateSkillLevel();
                MigrateOverflow(backup);
                MigrateNewUKANICodes();
                removeForeSightReports();
                fixSmtpServers();
                repairSecurityRoles();
                UpdateWBVariableDeviceType();
                fixWallboardNullComputerName();
                configureSMTPServers();
                m_v5DS.EnforceConstraints = true;
            }
            catch (Exception ex)
            {
                // Row errors recorded on the target set are appended to the wrapped message, one
                // "table : error" line per flagged row, which shows which rows blocked constraints
                // from being re-enabled.
                string errorsInfo = string.Empty;
                if (m_v5DS != null)
                {
                    errorsInfo = getDataSetErrors(m_v5DS);
                }
                throw new Exception(Resources.Transform5TrialFailed + "\n" + ex.ToString() + "\n\n" + errorsInfo);
            }
            return m_v5DS;
        }

        public void SetOperationalInformation(string info)
        {
            m_dsInfo = info;
        }

        public string OperationalInformation
        {
            get
            {
                return m_dsInfo;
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

        public string[] Warnings
        {
            get { return m_warnings.ToArray(); }
        }

        /// <summary>
        /// Merges each target table with the backup table of the same name, skipping names in
        /// exceptTables; backup tables with no match in the target schema are dropped, and target
        /// tables absent from the backup stay empty.
        /// </summary>
        private void MigrateBackup(DataSet backup, List<string> exceptTables)
        {
            if (backup == null) { return; }
            foreach (DataTable dt in m_v5DS.Tables)
            {
                if (!exceptTables.Contains(dt.TableName) && backup.Tables.Contains(dt.TableName))
                {
                    m_v5DS.Tables[dt.TableName].Merge(backup.Tables[dt.TableName]);
                }
            }
        }

        private void MigrateOverflow(DataSet backup)
        {
            if (m_v5DS == null) { return; }

            MessageManager.LogVerbose("Migrating overflow times from the old table to the new data column.");

            // Each new membership row looks up its old overflow entry by Pkey in the backup, which
            // must hold the old table. With several matches only the first OverFlowTime is used;
            // with none the row gets 30 seconds.
            foreach (DataRow row in m_v5DS.Tables[c_NEW_OVERFLOW_LEVEL].Rows)
            {
                DataRow[] rows = backup.Tables[c_OLD_OVERFLOW_LEVEL].Select(string.Format("FKQueueAgentGroupMembers = '{0}'", row["Pkey"]));
                if (rows.Length > 0)
                {
                    row["OverflowTimeSeconds"] = rows[0]["OverFlowTime"];
                }
                else
                {
                    row["OverflowTimeSeconds"] = 30;
                }
            }
        }

        private void MigrateNewUKANICodes()
        {
            string servInstallLoc = jaltaRen.BAL.Settings.Server.InstallDir;

            // Ensures exactly one separator before the file name: an InstallDir of X or X\ both
            // yield X\v5UKANI.xml.
            if (!servInstallLoc.EndsWith("\\"))
            {
                servInstallLoc += "\\";
            }

            string anipath = servInstallLoc + "v5UKANI.xml";
            if (File.Exists(anipath))
            {
                DataTable anis = new DataTable(c_UK_ANI_TABLE);
                anis.ReadXml(anipath);

                // The ANI table is still empty here because the bulk merge skipped it, so the file
                // supplies every ANI row; file columns that the target schema lacks are ignored.
                m_v5DS.Tables[c_UK_ANI_TABLE].Merge(anis, true, MissingSchemaAction.Ignore);
            }
            else
            {
                // A missing file is only logged, which leaves the ANI table empty.
                MessageManager.LogVerbose("ERROR: There is no ANI file (" + anipath + ") present!  The ANI Table cannot be built!");
            }
        }

        private void MigrateSkillLevel()
        {
            if (m_v5DS == null) { return; }

            MessageManager.LogVerbose("Migrating skill level from the old table to the new data column.");

            // Every membership row gets skill level 1, whatever the old skill-level table held;
            // that table is not read here.
            foreach (DataRow row in m_v5DS.Tables[c_NEW_SKILL_LEVEL].Rows)
            {                
                row["SkillLevel"] = 1;                
            }
        }

        private void removeForeSightReports()
        {
            MessageManager.LogVerbose("RemoveForeSightReports - Removes all references to the 4sight and 4sight group reports which are no longer supported.");

            List<DataRow> rowsToDelete = new List<DataRow>();

            // Report ids 22 and 58 are matched, so a row with FKReport 7, for example, is kept.
            // Rows are gathered first and deleted after the loop, since deleting during
            // enumeration can alter the Rows collection being walked.
            foreach (DataRow row in m_v5DS.Tables["tblReport_Base"].Rows)
            {
                // Rows with a DBNull FKReport have no built-in report, so they are skipped.
                if (row["FKReport"] == DBNull.Value)
                {
                    continue;
                }
                int report = (int)row["FKReport"];
                if (report == 22 || report == 58)
                {
                    MessageManager.LogVerbose(string.Format("RemoveForeSightReports - Found a 4Sight or 4Sight report row, report base had GUID of {0}", row["Pkey"].ToString()));
                    rowsToDelete.Add(row);
                }
            }

            if (rowsToDelete.Count > 0)
            {
                foreach (DataRow row in rowsToDelete)
                {
                    row.Delete();
                }
            }

            // Security list members referring to the same two report ids are removed in the same
            // gather-then-delete way.
            List<DataRow> memberRowsToDelete = new List<DataRow>();
            foreach (DataRow row in m_v5DS.Tables["tblSecurity_ReportList_Members"].Rows)
            {
                int report = (int)row["FKReport"];
                if (report == 22 || report == 58)
                {
                    MessageManager.LogVerbose(string.Format("RemoveForeSightReports - Found a 4Sight or 4Sight security list member report row, report list had GUID of {0}", row["FKReportList"].ToString()));
                    memberRowsToDelete.Add(row);
                }
            }

            if (memberRowsToDelete.Count > 0)
            {
                foreach (DataRow row in memberRowsToDelete)
                {
                    row.Delete();
                }
            }
        }

        private void fixSmtpServers()
        {
            //From 4.6->5.0 the Smtp server didn't have a Pkey.
            foreach (DataRow row in m_v5DS.Tables["tblSmtpServers"].Rows)
            {
                if (row["Pkey"] == DBNull.Value)
                {
                    // A fresh Guid gives every SMTP row a key; configureSMTPServers later casts
                    // the first row's Pkey to Guid, so this step has to come before it.
                    row["Pkey"] = Guid.NewGuid();
                }
            }
        }

        /// <summary>
        /// Collects one "table : error" line for each row flagged with an error across all tables,
        /// and returns an empty string when none are flagged.
        /// </summary>
        private string getDataSetErrors(DataSet ds)
        {
            System.Text.StringBuilder errorsInfo = new System.Text.StringBuilder();
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.HasErrors)
                {
                    DataRow[] dr = dt.GetErrors();
                    foreach (DataRow dr2 in dr)
                    {
                        errorsInfo.Append(dt.TableName + " : " + dr2.RowError + "\n");
                    }
                }
            }
            return errorsInfo.ToString();
        }

        private void configureSMTPServers()
        {
            // SMTP servers are needed in InfoService V5.0 code,
            // but there was no place to configure them in pre-5.0.
            // We read the registry, if there is any server present
            // we will configure this server as default

            try
            {
                MessageManager.LogVerbose("We need to setup the SMTP server. Version 4.5 did not have this");
                MessageManager.LogVerbose("Retrieving SMTP values from Registry");

                string MailServer, SmtpUserName, SmtpPassword, FromAddress, SmtpPort, Ssl;
                // Any failure here, such as an absent subkey, or later, such as a missing port or
                // SSL value that int.Parse or bool.Parse rejects, lands in the catch below and is
                // only logged, so the transform carries on without SMTP changes.
                using (RegistryKey enterpriseKey = Registry.LocalMachine.OpenSubKey(c_PATHTO_CCMENTERPRISE))
                {
                    MailServer = enterpriseKey.GetValue(c_MAILSERVER) as string;
                    SmtpUserName = enterpriseKey.GetValue(c_SMTPUSERNAME) as string;
                    SmtpPassword = enterpriseKey.GetValue(c_SMTPPASSWORD) as string;
                    FromAddress = enterpriseKey.GetValue(c_FROMADDRESS) as string;
                    SmtpPort = enterpriseKey.GetValue(c_SMTPPORT) as string;
                    Ssl = enterpriseKey.GetValue(c_SSL) as string;
                }

                // Check if a data table to store the SMPT server was loaded,
                // if so load it and configure it with the information above
                if (m_v5DS.Tables.Contains("tblSmtpServers"))
                {
                    DataRow smtpRow = null;
                    Guid smptPKey = Guid.Empty;

                    // If empty create a new row and configure it
                    if (m_v5DS.Tables["tblSmtpServers"].Rows.Count == 0)
                    {
                        // A row is created only when the registry names a mail server. For
                        // example, a set MailServer with SmtpPort "25" and SSL "false" yields one
                        // default row with port 25, EnableSSL false and a new Guid key.
                        if (!string.IsNullOrEmpty(MailServer))
                        {
                            DataTable smtpTable = m_v5DS.Tables["tblSmtpServers"];
                            smtpRow = smtpTable.NewRow();
                            smptPKey = Guid.NewGuid();
                            smtpRow["Pkey"] = smptPKey;
                            smtpRow["SmtpServerName"] = MailServer;
                            smtpRow["SmtpPort"] = int.Parse(SmtpPort);
                            smtpRow["EnableSSL"] = bool.Parse(Ssl);
                            smtpRow["Username"] = SmtpUserName;
                            smtpRow["Password"] = SmtpPassword;
                            smtpRow["FromEmailAddress"] = FromAddress;
                            smtpRow["IsDefault"] = true;
                            smtpTable.Rows.Add(smtpRow);
                        }
                        else
                        {
                            MessageManager.LogVerbose("No smtp server is configured");
                        }
                    }
                    // Else configure the existing first row
                    else
                    {
                        // When rows already exist, no registry value is written; the first row's
                        // key is only reused for the site defaults below.
                        smtpRow = m_v5DS.Tables["tblSmtpServers"].Rows[0];
                        smptPKey = (Guid)smtpRow["Pkey"];
                    }

                    // Set the server as default smtp server for sites
                    if (smtpRow != null && m_v5DS.Tables.Contains("tblEnterpriseConfig_Site"))
                    {
                        foreach (DataRow siteRow in m_v5DS.Tables["tblEnterpriseConfig_Site"].Rows)
                        {
                            // Only sites without an SMTP server are pointed at the chosen row;
                            // sites that already have one keep it.
                            if (siteRow["FKSmtpServer"] == DBNull.Value)
                            {
                                siteRow["FKSmtpServer"] = smptPKey;
                            }
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                MessageManager.LogError(eX, "Couldn't configure SMTP servers : ");
            }
        }

        private void fixWallboardNullComputerName()
        {
            // A missing table is tolerated. Each wallboard with no computer gets the computer
            // named "Not assigned", matched by LIKE with no wildcards, or else the first computer
            // row, and stays null when there are no computers.
            DataTable wallboards = m_v5DS.Tables["tblWallBoarder_Service"];
            if (wallboards != null)
            {
                foreach (DataRow r in wallboards.Rows)
                {
                    if (r["FKComputerName"] == DBNull.Value)
                    {
                        DataRow[] notAssignedCompRows = m_v5DS.Tables["tblEnterprise_Computer"].Select("ComputerName Like 'Not assigned'");
                        if (notAssignedCompRows != null && notAssignedCompRows.GetLength(0) > 0)
                        {
                            // Converting through ToString builds the Guid whether Pkey is stored
                            // as a Guid or in its string form.
                            r["FKComputerName"] = new Guid(notAssignedCompRows[0]["Pkey"].ToString());
                        }
                        else if (m_v5DS.Tables["tblEnterprise_Computer"].Rows.Count > 0)
                        {
                            r["FKComputerName"] = new Guid(m_v5DS.Tables["tblEnterprise_Computer"].Rows[0]["Pkey"].ToString());
                        }
                    }
                }
            }
        }

        private void repairSecurityRoles()
        {
            // Roles first lose their link to a real-time monitor list, then both list tables are
            // emptied with Clear, so no role still points at a removed list.
            DataTable table = m_v5DS.Tables["tblSecurity_Role"];

            foreach (DataRow row in table.Rows)
            {
                if (table.Columns.Contains("FKRealTimeMonitorList"))
                {
                    row["FKRealTimeMonitorList"] = DBNull.Value;
                }
            }

            // Delete the Real Time Monitor List and all its members
            DataTable secRealTimeMonitorLists = m_v5DS.Tables["tblSecurity_RealTimeMonitorList"];
            if (secRealTimeMonitorLists != null)
            {
                secRealTimeMonitorLists.Clear();
            }

            DataTable secRealTimeMonitorListsMembers = m_v5DS.Tables["tblSecurity_RealTimeMonitorList_Members"];
            if (secRealTimeMonitorListsMembers != null)
            {
                secRealTimeMonitorListsMembers.Clear();
            }
        }

        private void UpdateWBVariableDeviceType()
        {
            // Remaps two source types in place: Agent becomes AgentDevice and Device becomes
            // ACDDevice; null and all other values are left as they are.
            DataTable tab = m_v5DS.Tables[C_TBLCONFIG_WB_VARIABLES];
            foreach (DataRow row in tab.Rows)
            {
                if (row[C_STR_WB_VARIABLE_SOURCE_TYPE] == DBNull.Value)
                {
                    continue;
                }
                if ((int)row[C_STR_WB_VARIABLE_SOURCE_TYPE] == (int)WBVariableSourceType.Agent)
                {
                    row[C_STR_WB_VARIABLE_SOURCE_TYPE] = (int)WBVariableSourceType.AgentDevice;
                }
                else if ((int)row[C_STR_WB_VARIABLE_SOURCE_TYPE] == (int)WBVariableSourceType.Device)
                {
                    row[C_STR_WB_VARIABLE_SOURCE_TYPE] = (int)WBVariableSourceType.ACDDevice;
                }
            }
        }
    }
}
