using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using Microsoft.Win32;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    using jaltaRen.Configuration.EnterpriseServices.Properties;
    /// <summary>
    /// Upgrades a version 5.0 configuration backup into the current data layout described by
    /// SchemaFilePath. The row copy, report fixes and column migrations run in a set order inside
    /// Tranform.
    /// </summary>
    public class Version5_0Transformer : IDataTransformer
    {
        const string c_PATHTO_CCMENTERPRISE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise\";
        const string c_MAILSERVER = "MailServer";
        const string c_SSL = "SSL";
        const string c_SMTPPORT = "SmtpPort";
        const string c_SMTPUSERNAME = "SmtpUserName";
        const string c_SMTPPASSWORD = "SmtpPassword";
        const string c_FROMADDRESS = "FromAddress";

        private const string C_TBLCONFIG_WB_VARIABLES = "tblWallboarder_Variable";
        private const string C_STR_WB_VARIABLE_SOURCE_TYPE = "FKVariableSourceType";
        private const string C_STR_TBL_WB_FKDEVICE_COLNAME = "FKDeviceKey";

        private const string c_SUBMITTED_FR = "tblReport_SubmitFlexibleReport";
        private const string c_REPORT_BASE = "tblReport_Base";

        private const string c_OLD_SKILL_LEVEL = "tblConfig_AgentGroupMembers_SkillLevel";
        private const string c_NEW_SKILL_LEVEL = "tblConfig_AgentGroupMembers";

        private const string c_OLD_OVERFLOW_LEVEL = "tblConfig_QueueAgentGroupMembers_OverflowTime";
        private const string c_UK_ANI_TABLE = "tblConfig_ANI";
        private const string c_NEW_OVERFLOW_LEVEL = "tblConfig_QueueAgentGroupMembers";

        private string m_transformConfigFileLocation;
        private string m_dsInfo = string.Empty;
        private string m_schemaFilePath;
        private List<string> m_warnings = new List<string>();
        private DataSet m_v5DS;
        private DataSet m_Backup;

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

        //
        // Load the extract from the old information service
        // transform the extracted information to version 5
        //
        public DataSet Tranform()
        {
            m_v5DS = new DataSet();
            m_Backup = new DataSet();
            //
            // The migration needs to turn off the constraints to get their change made.
            // Turning off the constraints for the master transformation routine only covers
            // the tables in the data set loaded from the SQL server.  Tables are loaded not
            // only from the SQL server but from the flat files.  The dataset here holds those
            // tables in order to get a true peek of what the data set actually holds.  The constraints
            // are disabled so that if you copy over the table(s) with the same PK the data will actually
            // be copied over, otherwise an ConstraintException is thrown stating that table X already has a 
            // row with this pk.
            //
            m_v5DS.EnforceConstraints = false;
            // The backup is read without a schema, so XmlReadMode.Auto infers its tables and
            // column types from the XML.
            m_Backup.EnforceConstraints = false;
            try
            {
                if (m_schemaFilePath != null
                    && m_schemaFilePath.Length > 0)
                {
                    m_v5DS.ReadXmlSchema(m_schemaFilePath);
                }

                // Read the extracted information into the backup data set.
                m_Backup.ReadXml(new StringReader(m_dsInfo), XmlReadMode.Auto);

                // These old tables are left out of the row copy. Skill level and overflow become
                // columns filled in by later steps, and the ANI table is reloaded from the install
                // file.
                List<string> exceptTables = new List<string>();
                exceptTables.Add(Version5_0Transformer.c_OLD_SKILL_LEVEL);
                exceptTables.Add(Version5_0Transformer.c_OLD_OVERFLOW_LEVEL);
                exceptTables.Add(Version5_0Transformer.c_UK_ANI_TABLE);
                MigrateTables(exceptTables);

                UpdateWBVariableDeviceType();

                // This must follow the row copy. It looks up report base rows by key, so the base
                // table has to be filled and carry its primary key from the schema.
                UpdateFlexibleReports();

                UpdateReportBaseReportType();

                UpdateReportBaseFKRenderType();

                MigrateSkillLevel();

                MigrateOverflow();

                LoadCorrectUKANITable();

                MessageManager.LogVerbose("Configuring SMTP Servers");
                configureSMTPServers();

                m_v5DS.EnforceConstraints = true;
            }
            catch (Exception ex)
            {
                string errorsInfo = string.Empty;
                if (m_v5DS != null)
                {
                    errorsInfo = getDataSetErrors(m_v5DS);
                }
                throw new Exception(Resources.Transform5Failed + "\n" + ex.ToString() + "\n\n" + errorsInfo);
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

        //
        // Copy the tables from the backup to the m_v5DS
        //
        private void MigrateTables(List<string> exceptTables)
        {
            if (m_Backup == null) { return; }

            if (m_v5DS == null) { return; }

            MessageManager.LogVerbose("Migrating tables in the backup to the current DSYourSite");
            foreach (DataTable dt in m_v5DS.Tables)
            {
                try
                {
                    if (!exceptTables.Contains(dt.TableName) && m_Backup.Tables.Contains(dt.TableName))
                    {
                        foreach (DataRow row in m_Backup.Tables[dt.TableName].Rows)
                        {
                            dt.ImportRow(row);
                        }
                    }
                }
                catch (System.Exception e)
                {
                    MessageManager.LogError(e, "Error migrating table.  Not all data was restored. " + e.ToString());
                }
            }
        }

        //
        // Overflow was moved from a seperate table to a field in the tblConfig_QueueAgentGroupMembers.
        // This migration finds the OverFlowTime for that row that was previously in the seperate
        // table and sets this below to that value.
        //
        private void MigrateOverflow()
        {
            // Each guard returns quietly, so a missing old or new overflow table leaves overflow
            // times as copied.
            if (m_v5DS == null) { return; }
            if (!(m_v5DS.Tables.Contains(c_NEW_OVERFLOW_LEVEL))) { return; }
            if (!(m_Backup.Tables.Contains(c_OLD_OVERFLOW_LEVEL))) { return; }

            MessageManager.LogVerbose("Migrating overflow times from the old table to the new data column.");

            foreach (DataRow row in m_v5DS.Tables[c_NEW_OVERFLOW_LEVEL].Rows)
            {
                DataRow[] rows = m_Backup.Tables[c_OLD_OVERFLOW_LEVEL].Select(string.Format("FKQueueAgentGroupMembers = '{0}'", row["Pkey"]));
                if (rows.Length > 0)
                {
                    row["OverflowTimeSeconds"] = rows[0]["OverFlowTime"];
                }
                else
                {
                    // Members with no old overflow row get a default of 30 seconds.
                    row["OverflowTimeSeconds"] = 30;
                }
            }
        }

        //
        // Load the UK ANI codes from the file in the server install directory.
        //
        private void LoadCorrectUKANITable()
        {
            string servInstallLoc = jaltaRen.BAL.Settings.Server.InstallDir;

            if (!servInstallLoc.EndsWith("\\"))
            {
                servInstallLoc += "\\";
            }

            string anipath = servInstallLoc + "v5UKANI.xml";
            if (File.Exists(anipath))
            {
                DataTable anis = new DataTable(c_UK_ANI_TABLE);
                anis.ReadXml(anipath);

                // Merge with preserveChanges keeps existing values, and MissingSchemaAction.Ignore
                // drops file columns the schema lacks. If the file is missing, the ANI table stays
                // empty.
                m_v5DS.Tables[c_UK_ANI_TABLE].Merge(anis, true, MissingSchemaAction.Ignore);
            }
            else
            {
                MessageManager.LogVerbose("ANI file " + anipath + " not found!  There will be no ANI codes restored");
            }
        }

        //
        // Here if there are any tables where a value used to be stored in a seperate
        // table but was transformed so that the value is now a field in the column, this
        // logic should be used to transform the old skill level to the column here
        // with a dafault of normal skill.
        //
        private void MigrateSkillLevel()
        {
            if (m_v5DS == null) { return; }

            MessageManager.LogVerbose("Migrating skill level from the old table to the new data column.");

            foreach (DataRow row in m_v5DS.Tables[c_NEW_SKILL_LEVEL].Rows)
            {
                // Every member gets the normal level. The old skill level table is not consulted.
                row["SkillLevel"] = (int)SkillLevel.Normal;
            }
        }

        /// <summary>
        /// The three selects run in sequence, so a later match overwrites an earlier one. An RDL
        /// report wins over a flexible report, and a flexible report wins over a ZENVAFEN report.
        /// </summary>
        private void UpdateReportBaseReportType()
        {
            MessageManager.LogVerbose("Setting tblReport_Base ReportType data column based on the type of report in the data table.");

            if (m_v5DS.Tables.Contains(c_REPORT_BASE))
            {
                if (m_v5DS.Tables[c_REPORT_BASE].Rows.Count > 0)
                {
                    if (m_v5DS.Tables[c_REPORT_BASE].Columns.Contains("ReportType"))
                    {
                        DataRow[] report = m_v5DS.Tables[c_REPORT_BASE].Select("FKReport > 0 and ReportType <> 0");
                        if (report.Length > 0)
                        {
                            foreach (DataRow row in report)
                            {
                                row["ReportType"] = (int)RDLCReportRenderType.ZENVAFENReports;
                            }
                        }

                        // The all-zero Guid is treated the same as no flexible report.
                        report = m_v5DS.Tables[c_REPORT_BASE].Select("FKFlexibleReport is not null AND FKFlexibleReport <> '00000000-0000-0000-0000-000000000000'");
                        if (report.Length > 0)
                        {
                            foreach (DataRow row in report)
                            {
                                row["ReportType"] = (int)RDLCReportRenderType.FlexibleReport;
                            }
                        }

                        report = m_v5DS.Tables[c_REPORT_BASE].Select("FKRDLReport is not null AND FKRDLReport <> '00000000-0000-0000-0000-000000000000'");
                        if (report.Length > 0)
                        {
                            foreach (DataRow row in report)
                            {
                                row["ReportType"] = (int)RDLCReportRenderType.RdlcReport;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Report base rows with no render type get render type 1. Rows that already have one are
        /// left alone.
        /// </summary>
        private void UpdateReportBaseFKRenderType()
        {
            MessageManager.LogVerbose("Setting tblReport_Base FKRenderType.");

            if (m_v5DS.Tables.Contains(c_REPORT_BASE))
            {
                if (m_v5DS.Tables[c_REPORT_BASE].Rows.Count > 0)
                {
                    DataRow[] report = m_v5DS.Tables[c_REPORT_BASE].Select("FKRenderType is null");
                    if (report.Length > 0)
                    {
                        foreach (DataRow row in report)
                        {
                            row["FKRenderType"] = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes submitted flexible reports whose FKBaseReport has no matching report base row.
        /// Rows with an empty key are kept.
        /// </summary>
        private void UpdateFlexibleReports()
        {
            MessageManager.LogVerbose("Removing orphaned Submitted Flexible Report data rows.");

            if (m_v5DS.Tables.Contains(c_SUBMITTED_FR))
            {
                if (m_v5DS.Tables[c_SUBMITTED_FR].Rows.Count > 0)
                {
                    int rowCount = m_v5DS.Tables[c_SUBMITTED_FR].Rows.Count;
                    // The loop walks backwards because Delete on a newly added row removes it from
                    // Rows, which would shift the rows still to be visited.
                    for (int i = (rowCount - 1); i >= 0; i--)
                    {
                        DataRow row = m_v5DS.Tables[c_SUBMITTED_FR].Rows[i];
                        if (row["FKBaseReport"].ToString().Length > 0 && !row["FKBaseReport"].ToString().Equals(Guid.Empty.ToString()))
                        {
                            Guid fkGuid = new Guid(row["FKBaseReport"].ToString());
                            // Rows.Find needs a primary key on the report base table, which comes
                            // from the schema.
                            DataRow baseRow = m_v5DS.Tables[c_REPORT_BASE].Rows.Find(fkGuid);
                            if (baseRow == null)
                            {
                                row.Delete();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remaps wallboard variable source types: Agent becomes AgentDevice and Device becomes
        /// ACDDevice. Nulls and all other values are left as they are.
        /// </summary>
        private void UpdateWBVariableDeviceType()
        {
            DataTable tab = m_v5DS.Tables[C_TBLCONFIG_WB_VARIABLES];
            foreach (DataRow row in tab.Rows)
            {
                if (row[C_STR_WB_VARIABLE_SOURCE_TYPE] != DBNull.Value)
                {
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

        /// <summary>
        /// Creates a default SMTP server from registry values when the table is empty, then points
        /// every site without one at it. Any failure, such as a missing registry key or a port or
        /// SSL value that does not parse, is logged and swallowed, so the upgrade still completes.
        /// </summary>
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
                        if (!String.IsNullOrEmpty(MailServer))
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
                        // The existing first row is used as it is. Its Pkey must already be a
                        // Guid, or the cast throws and the site references are not set.
                        smtpRow = m_v5DS.Tables["tblSmtpServers"].Rows[0];
                        smptPKey = (Guid)smtpRow["Pkey"];
                    }

                    // Set the server as default smtp server for sites
                    if (smtpRow != null && m_v5DS.Tables.Contains("tblEnterpriseConfig_Site"))
                    {
                        foreach (DataRow siteRow in m_v5DS.Tables["tblEnterpriseConfig_Site"].Rows)
                        {
                            // Sites that already reference a server keep it. Only null references
                            // are filled.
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
    }
}
