/*
 * Turns a restored backup DataSet into the current target schema. It holds the backup (mBackup),
 * the target being built (m_v5Target) and a warning list that subclasses fill. Derived
 * transformers create m_v5Target, copy backup rows into it and call the protected helpers (SMTP
 * setup, skill and overflow migration, default config fields, error collection). They then call
 * base.Transform for the last fixups: extension defaults, the report table, moving the
 * TABLE_SX2000_MITAI_ATTRIBS rows into TABLE_SX2000_ACD_ATTRIBS, and clearing COM-port settings.
 * This class never creates m_v5Target itself, so a subclass must assign it before any of these
 * helpers run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Holds the shared state for one transform. Backup must be set before PreTransform or
    /// Transform, and m_v5Target must be built by the subclass before the helpers below are used.
    /// </summary>
    public class Version5TransformerBase : IDataTransformer
    {
        #region Protected Properties

        /// <summary>
        /// Path of the XML schema that subclasses load into a fresh target before they import any
        /// rows.
        /// </summary>
        protected String m_schemaFilePath;
        protected string m_transformConfigFileLocation;
        /// <summary>
        /// The DataSet being built and finally returned. It is shared with every helper, and each
        /// helper edits it in place.
        /// </summary>
        protected DataSet m_v5Target;
        /// <summary>
        /// The source data. Rows are read from here and never written back, except that
        /// PreTransform removes tables from it.
        /// </summary>
        protected DataSet mBackup;
        protected string m_dsInfo = string.Empty;
        /// <summary>
        /// Warnings collected during a run. The Warnings property returns them as a fresh array on
        /// each call.
        /// </summary>
        protected List<string> m_warnings = new List<string>();

        #endregion

        #region Private Properties

        // One time settings for SMTP
        private const string c_PATHTO_CCMENTERPRISE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise\";
        /// <summary>
        /// Registry value names read by ConfigureSMTPServers. c_SMTPPORT also serves as the
        /// SmtpPort column name in tblSmtpServers.
        /// </summary>
        private const string c_MAILSERVER = "MailServer";
        private const string c_SSL = "SSL";
        private const string c_SMTPPORT = "SmtpPort";
        private const string c_SMTPUSERNAME = "SmtpUserName";
        private const string c_SMTPPASSWORD = "SmtpPassword";
        private const string c_FROMADDRESS = "FromAddress";
        //SkillMigration
        private const string c_OLD_SKILL_LEVEL = "tblConfig_AgentGroupMembers_SkillLevel";
        private const string c_NEW_SKILL_LEVEL = "tblConfig_AgentGroupMembers";

        //OverFlow migration
        private const string c_OLD_OVERFLOW_LEVEL = "tblConfig_QueueAgentGroupMembers_OverflowTime";
        private const string c_NEW_OVERFLOW_LEVEL = "tblConfig_QueueAgentGroupMembers";

        //3300 MiTAI Detail tables
        private const string TABLE_ICP3300MITAI_ATTRIBUTES = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI";

        //general data columns for tables
        private const string TABLE_ENTREPRISE_NODE = "tblEnterpriseConfig_Node";

        //SX2000 with MiTAI detail tables
        private const string TABLE_SX2000_MITAI_ATTRIBS = "tblEnterpriseConfig_Node_Attributes_SX2000MiTAI";
        private const string TABLE_SX2000_ACD_ATTRIBS = "tblEnterpriseConfig_Node_Attributes_SX2000ACD";

        #endregion

        public string SchemaFilePath
        {
            get { return m_schemaFilePath; }
            set { m_schemaFilePath = value; }
        }

        public Version RestoreVersion { get; set; }

        /// <summary>
        /// Ignores its argument and strips tables from the Backup property, so Backup must be
        /// assigned before this call.
        /// </summary>
        public void PreTransform(DataSet aDataSet)
        {
            TransformUtil.RemoveMCCDataTablesFromBackup(mBackup);
        }

        public void PostTransform(DataSet dataSet)
        {
        }

        /// <summary>
        /// Final fixup pass, called by subclasses after the target is filled. Every step indexes
        /// m_v5Target directly, so a null target throws a NullReferenceException even though the
        /// backup check passed.
        /// </summary>
        public virtual DataSet Transform()
        {
            if (mBackup == null)
            {
                throw new ArgumentException("Backup is null.");
            }

            // Reads tblConfig_Extension without checking that it exists, so the target schema must
            // contain that table.
            fixIsResilentExtension();
            TransformUtil.FixReportTable(m_v5Target);

            // Migrate SX2000 with MiTAI to SX2000
            MigrateSx2000WithMitaiToSx2000();

            // Fix the ICP 3300 MiTAI settings to use default value if still COM ports
            fix3300MitaiSettings();

            return m_v5Target;
        }

        //some old settings simply do not work with 9.7, so we clean them up.
        private void fix3300MitaiSettings()
        {
            // Any value that contains "COM" in any letter case is cleared. For example "com1:9600"
            // uppercases to "COM1:9600" and matches. A DBNull value stringifies to "" and is left
            // alone. SMDR and ACD settings become empty strings, while Traffic settings become
            // DBNull.
            if (m_v5Target.Tables.Contains(TABLE_ICP3300MITAI_ATTRIBUTES))
            {
                foreach (DataRow row in m_v5Target.Tables[TABLE_ICP3300MITAI_ATTRIBUTES].Rows)
                {
                    if (row["SMDRComportSettings"].ToString().ToUpper().Contains("COM"))
                    {
                        row["SMDRComportSettings"] = string.Empty;
                    }

                    if (row["TrafficComportSettings"].ToString().ToUpper().Contains("COM"))
                    {
                        row["TrafficComportSettings"] = DBNull.Value;
                    }

                    if (row["ACDComportSettings"].ToString().ToUpper().Contains("COM"))
                    {
                        row["ACDComportSettings"] = string.Empty;
                    }
                }
            }
        }

        private void MigrateSx2000WithMitaiToSx2000()
        {
            // Runs only when the backup has TABLE_SX2000_MITAI_ATTRIBS rows. Copying into the ACD
            // table happens only if the target has that table, but the node retyping and the
            // clearing below run either way.
            if (mBackup.Tables.Contains(TABLE_SX2000_MITAI_ATTRIBS) && mBackup.Tables[TABLE_SX2000_MITAI_ATTRIBS].Rows.Count > 0)
            {
                if (m_v5Target.Tables.Contains(TABLE_SX2000_ACD_ATTRIBS))
                {
                    foreach (DataRow row in mBackup.Tables[TABLE_SX2000_MITAI_ATTRIBS].Rows)
                    {
                        DataRow targetrow = m_v5Target.Tables[TABLE_SX2000_ACD_ATTRIBS].NewRow();
                        targetrow["Pkey"] = row["Pkey"];
                        targetrow["IsSMDRTraceEnabled"] = row["IsSMDRTraceEnabled"];
                        targetrow["IsMDREnabled"] = row["IsMDREnabled"];
                        targetrow["Is24HourEnabled"] = row["Is24HourEnabled"];
                        targetrow["DoCreditNonAnsOutboundCalls"] = row["DoCreditNonAnsOutboundCalls"];
                        targetrow["SMDRComportSettings"] = row["SMDRComportSettings"];
                        targetrow["ACDComportSettings"] = row["ACDComportSettings"];

                        // ClusterID, TrafficComportSettings and VT100Connection are copied only
                        // when the backup table has those columns, so backups that lack them still
                        // migrate.
                        if (mBackup.Tables[TABLE_SX2000_MITAI_ATTRIBS].Columns.Contains("ClusterID"))
                        {
                            targetrow["ClusterID"] = row["ClusterID"];
                        }

                        targetrow["FileAllACDStreamRedundantEvents"] = row["FileAllACDStreamRedundantEvents"];
                        targetrow["IgnoreACDRTSeqErrorsAsRecordErrors"] = row["IgnoreACDRTSeqErrorsAsRecordErrors"];
                        targetrow["FKNode"] = row["FKNode"];
                        targetrow["RunSimulationForThisManyPBXDays"] = row["RunSimulationForThisManyPBXDays"];
                        targetrow["RunSimulationSpeedAtThisMultiplier"] = row["RunSimulationSpeedAtThisMultiplier"];
                        targetrow["RunSimulationStartTime"] = row["RunSimulationStartTime"];
                        targetrow["RunSimulationEndTime"] = row["RunSimulationEndTime"];
                        // Normalises the flag to 0 or 1 by its string form. "0" gives 0, while
                        // "1", "True" or a DBNull value (which stringifies to "") all give 1.
                        targetrow["RunInSimulationMode"] = (row["RunInSimulationMode"].ToString() == "0") ? 0 : 1;

                        targetrow["IsRedundencyEnabled"] = row["IsRedundencyEnabled"];
                        targetrow["RedundantIP"] = row["RedundantIP"];
                        targetrow["CalcRingState"] = row["CalcRingState"];

                        if (mBackup.Tables[TABLE_SX2000_MITAI_ATTRIBS].Columns.Contains("TrafficComportSettings"))
                        {
                            targetrow["TrafficComportSettings"] = row["TrafficComportSettings"];
                        }

                        if (mBackup.Tables[TABLE_SX2000_MITAI_ATTRIBS].Columns.Contains("VT100Connection"))
                        {
                            targetrow["VT100Connection"] = row["VT100Connection"];
                        }

                        m_v5Target.Tables[TABLE_SX2000_ACD_ATTRIBS].Rows.Add(targetrow);
                    }
                }

                // Every target node of type "5" becomes type "2", whether or not a matching ACD
                // row was added above. The comparison is on strings, so the column may hold either
                // text or numbers.
                foreach (DataRow node in m_v5Target.Tables[TABLE_ENTREPRISE_NODE].Rows)
                {
                    if (node["FKNodeType"].ToString() == "5")
                    {
                        node["FKNodeType"] = "2";
                    }
                }

                // Indexes the target's MiTAI table without a Contains check, so the target must
                // define it whenever the backup has MiTAI rows. Rows.Clear removes the rows
                // outright instead of marking them deleted.
                if (m_v5Target.Tables[TABLE_SX2000_MITAI_ATTRIBS].Rows.Count > 0)
                {
                    m_v5Target.Tables[TABLE_SX2000_MITAI_ATTRIBS].Rows.Clear();
                }
            }
        }

        public DataSet Backup
        {
            get { return mBackup; }
            set
            {
                mBackup = value;
            }
        }

        public string TransformConfigFileLocation
        {
            get { return m_transformConfigFileLocation; }
            set { m_transformConfigFileLocation = value; }
        }

        public string[] Warnings
        {
            get { return m_warnings.ToArray(); }
        }

        #region Private Methods

        /// <summary>
        /// Gives every extension row with a DBNull IsResiliant the value false. Rows already set to
        /// true or false are left unchanged.
        /// </summary>
        private void fixIsResilentExtension()
        {
            foreach (System.Data.DataRow row in m_v5Target.Tables["tblConfig_Extension"].Rows)
            {
                if (row["IsResiliant"] == DBNull.Value)
                {
                    row["IsResiliant"] = false;
                }
            }
        }

        #region smtpconfig

        /// <summary>
        /// RFE # 246447 and #292722
        /// Migrate ZENVAFEN SMTP Server settings to C9
        /// Configure default SMTP on backup dataset.
        /// </summary>
        protected void ConfigureSMTPServers()
        {
            // Every failure in here is logged and swallowed: a missing key, a missing port or SSL
            // value, or a non-Guid Pkey. The restore goes on, and any rows already changed stay
            // changed.
            try
            {
                MessageManager.LogVerbose("We need to setup the SMTP server. Version 4.5 did not have this");

                MessageManager.LogVerbose("Retrieving SMTP values from Registry");  // Get the SMTP server from the registry

                // Reads the 32-bit registry view under HKEY_LOCAL_MACHINE. The key is required;
                // its absence raises the exception below, which the catch at the end logs.
                RegistryKey regKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, c_PATHTO_CCMENTERPRISE);

                if (regKey == null)
                {
                    throw new Exception(string.Format("Failed to open registry key: {0} because it does not exist!", c_PATHTO_CCMENTERPRISE));
                }

                // The "as string" casts give null when a value is missing or is not a string, for
                // example a DWORD port.
                string smtpServer = regKey.GetValue(c_MAILSERVER) as string;
                string smtpUser = regKey.GetValue(c_SMTPUSERNAME) as string;
                string smtpPwd = regKey.GetValue(c_SMTPPASSWORD) as string;
                string smtpFrom = regKey.GetValue(c_FROMADDRESS) as string;

                string smtpPort = regKey.GetValue(c_SMTPPORT) as string;
                string smtpSSL = regKey.GetValue(c_SSL) as string;

                regKey.Close();

                if (m_v5Target.Tables.Contains("tblSmtpServers"))
                {
                    DataRow newSmtpRow = null;
                    Guid newSmtpServerPkey = Guid.Empty;

                    // An empty server table gets one new default row built from the registry.
                    // Otherwise the first existing row, whatever its order, becomes the server
                    // that sites are linked to.
                    if (m_v5Target.Tables["tblSmtpServers"].Rows.Count == 0)
                    { // if we are upgrading from middletier < 4.5 build 71
                        if (!string.IsNullOrEmpty(smtpServer))
                        { // configure the default SMTP server here from registry.
                            DataTable smtpTable = m_v5Target.Tables["tblSmtpServers"];
                            newSmtpRow = smtpTable.NewRow();

                            newSmtpServerPkey = Guid.NewGuid();

                            newSmtpRow["Pkey"] = newSmtpServerPkey;
                            newSmtpRow["SmtpServerName"] = smtpServer;
                            // int.Parse throws on a null or non-numeric port, and bool.Parse
                            // accepts only "true" or "false" in any case. Either failure skips
                            // adding the row and also skips the site linking below.
                            newSmtpRow[c_SMTPPORT] = int.Parse(smtpPort);
                            newSmtpRow["EnableSSL"] = bool.Parse(smtpSSL);
                            newSmtpRow["Username"] = smtpUser;
                            newSmtpRow["Password"] = smtpPwd;
                            newSmtpRow["FromEmailAddress"] = smtpFrom;
                            newSmtpRow["IsDefault"] = true;

                            smtpTable.Rows.Add(newSmtpRow);
                        }
                        else
                        {
                            MessageManager.LogVerbose("No smtp server is configured");
                        }
                    }
                    else
                    {
                        // configure site setting to the newstly added smtp server.
                        newSmtpRow = m_v5Target.Tables["tblSmtpServers"].Rows[0];

                        // The cast needs Pkey to hold a Guid. A DBNull Pkey throws here, so
                        // subclasses fill in missing keys before calling this method.
                        newSmtpServerPkey = (Guid)newSmtpRow["Pkey"];
                    }

                    // WE assume for the 4.5 based migratition that all sites would use default SMTP server.

                    if (newSmtpRow != null && m_v5Target.Tables.Contains("tblEnterpriseConfig_Site"))
                    {
                        foreach (DataRow dr in m_v5Target.Tables["tblEnterpriseConfig_Site"].Rows)
                        {
                            // Only sites with no server are linked, so links already present in
                            // the backup are kept.
                            if (dr["FKSmtpServer"] == DBNull.Value)
                            {
                                dr["FKSmtpServer"] = newSmtpServerPkey;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageManager.LogError(exc, "Couldn't configure SMTP servers : ");
            }
        }
        #endregion

        /// <summary>
        /// Builds one line per row error, "table : error", for each table that reports errors. It
        /// returns "" when there are none, so callers can append it to a message unconditionally.
        /// </summary>
        protected static string GetDataSetErrors(DataSet ds)
        {
            var sb = new StringBuilder();
            foreach (DataTable t in ds.Tables)
            {
                if (t.HasErrors)
                {
                    foreach (DataRow row in t.GetErrors())
                    {
                        sb.Append(t.TableName + " : " + row.RowError + "\n");
                    }
                }
            }

            return sb.ToString();
        }

        #region OverFlow & Skill Migration

        /// <summary>
        /// Does nothing unless the old table exists and has rows. In that case the target table
        /// named by c_NEW_OVERFLOW_LEVEL must also exist, because it is indexed without a check.
        /// </summary>
        protected void MigrateOverflow()
        {
            if (m_v5Target == null) { return; }

            if (m_v5Target.Tables.Contains(c_OLD_OVERFLOW_LEVEL) && m_v5Target.Tables[c_OLD_OVERFLOW_LEVEL].Rows.Count > 0)
            {
                MessageManager.LogVerbose("Migrating overflow times from the old table to the new data column.");

                foreach (DataRow dr in m_v5Target.Tables[c_NEW_OVERFLOW_LEVEL].Rows)
                {
                    // The key goes into the filter inside quotes. A Pkey of G therefore becomes
                    // FKQueueAgentGroupMembers = 'G', which the filter compares against the
                    // column's Guid values.
                    DataRow[] rows = m_v5Target.Tables[c_OLD_OVERFLOW_LEVEL].Select(string.Format("FKQueueAgentGroupMembers = '{0}'", dr["Pkey"]));

                    // With no matching old row the default is 30, so a member missing from the old
                    // table ends up with OverflowTimeSeconds = 30. If several rows match, only the
                    // first is used.
                    dr["OverflowTimeSeconds"] = (rows.Length == 0) ? 30 : rows[0]["OverFlowTime"];
                }

                // Clearing the old table after copying leaves its rows out of the final target.
                m_v5Target.Tables[c_OLD_OVERFLOW_LEVEL].Clear();
            }
        }

        /// <summary>
        /// Rows in the old table only trigger this step. Every row of the new table gets SkillLevel
        /// 1, whatever the old table held.
        /// </summary>
        protected void MigrateSkillLevel()
        {
            if (m_v5Target == null) { return; }

            if (m_v5Target.Tables.Contains(c_OLD_SKILL_LEVEL) && m_v5Target.Tables[c_OLD_SKILL_LEVEL].Rows.Count > 0)
            {
                MessageManager.LogVerbose("Migrating skill level from the old table to the new data column.");

                foreach (DataRow dr in m_v5Target.Tables[c_NEW_SKILL_LEVEL].Rows)
                {
                    dr["SkillLevel"] = 1;
                }

                m_v5Target.Tables[c_OLD_SKILL_LEVEL].Clear();
            }
        }
        #endregion

        #region new config fields (CreatedOn, Modified etc)

        /// <summary>
        /// Delegates to ConfigUtil on the schema-loaded target. Subclasses call it before any
        /// backup rows are imported.
        /// </summary>
        protected void HandleNewConfigFields()
        {
            ConfigUtil.AddDefaultsForModifiedOnAndCreatedOn(m_v5Target);
        }
        #endregion

        #endregion
    }
}
