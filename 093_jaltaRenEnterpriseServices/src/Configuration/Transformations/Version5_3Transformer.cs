/*
 * Builds a current-schema DataSet from a backed-up XML configuration. The caller sets the schema
 * path, passes the backup XML through SetOperationalInformation and then calls Tranform. Tranform
 * loads the schema into an empty target set and into a backup set, reads the backup rows, repairs
 * the report tables and merges the backup tables into the target. It then rebuilds the ANI table
 * from a file in the install folder and adds SMTP settings from the registry. The target set lives
 * in a field that all these steps share, and constraints are checked only at the end.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Schema;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    /// <summary>
    /// Class used to transform backed up configuration data to the current version.
    /// </summary>
    public class Version5_3Transformer:IDataTransformer
    {
        /// <summary>
        /// Registry key under HKEY_LOCAL_MACHINE whose string values, named by the constants below,
        /// supply the default SMTP server settings.
        /// </summary>
        private static readonly String c_PATHTO_CCMENTERPRISE = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Enterprise\";
        private static readonly String c_MAILSERVER = "MailServer";
        private static readonly String c_SSL = "SSL";
        private static readonly String c_SMTPPORT = "SmtpPort";
        private static readonly string c_SMTPUSERNAME = "SmtpUserName";
        private static readonly string c_SMTPPASSWORD = "SmtpPassword";
        private static readonly string c_FROMADDRESS = "FromAddress";
        private const string c_UK_ANI_CODES = "tblConfig_ANI";
        private const string c_SUBMITTED_FR = "tblReport_SubmitFlexibleReport";
        private const string c_REPORT_BASE = "tblReport_Base";

        private List<string> m_warnings = new List<string>();
        private string m_transformConfigFileLocation;
        private string m_schemaFilePath;
        private string m_dsInfo = string.Empty;
        /// <summary>
        /// Target set that Tranform builds and that the migration and SMTP steps read, so those
        /// steps must run after it is assigned.
        /// </summary>
        private DataSet m_v5DS;

        public Version5_3Transformer()
        {
        }

        #region IDataTransformer Members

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
        /// Order matters: report cleanup runs on both sets after backup rows are read, so fixes
        /// apply to the backup rows; constraints stay off until every merge and SMTP row is in
        /// place.
        /// </summary>
        public DataSet Tranform()
        {
            // Each call creates a new set, so an earlier result is never reused. Constraints stay
            // off so that foreign-key and unique checks don't fire while rows are merged table by
            // table.
            m_v5DS = new DataSet();
            m_v5DS.EnforceConstraints = false;

            try
            {
                // With no schema path the target has no tables, so MigrateBackup merges nothing,
                // and XmlReadMode.Auto lets the backup set take its schema from the backup XML
                // alone.
                if (m_schemaFilePath != null && m_schemaFilePath.Length > 0)
                    m_v5DS.ReadXmlSchema(m_schemaFilePath);

                DataSet backupDs = new DataSet();

                if (m_schemaFilePath != null && m_schemaFilePath.Length > 0)
                {
                    // The backup set gets the same schema, so its table and column names line up
                    // with the target's for the Merge calls.
                    backupDs.ReadXmlSchema(m_schemaFilePath);
                }

                // The backup XML is read before cleanup, so the cleanup steps below see the
                // backup rows.
                backupDs.ReadXml(new StringReader(this.m_dsInfo), System.Data.XmlReadMode.Auto);

                UpdateFlexibleReports(backupDs);
                UpdateFlexibleReports(m_v5DS);

                RemoveOrphanedFRBaseRow(backupDs);
                RemoveOrphanedFRBaseRow(m_v5DS);

                UpdateReportBaseReportType(backupDs);
                UpdateReportBaseReportType(m_v5DS);

                UpdateReportBaseFKRenderType(backupDs);
                UpdateReportBaseFKRenderType(m_v5DS);

                // tblConfig_ANI is skipped here because MigrateUKANICodes refills it from the
                // install-folder file.
                List<string> exceptTables = new List<string>();
                exceptTables.Add(c_UK_ANI_CODES);

                this.MigrateBackup(backupDs, exceptTables);
                this.MigrateUKANICodes();
                MessageManager.LogVerbose("Configuring SMTP Servers");
                this.configureSMTPServers();
                // Turning constraints on validates every row. A violation throws, and the catch
                // below appends each table's row errors to the message.
                m_v5DS.EnforceConstraints = true;
            }
            catch(Exception exc)
            {
                // Any failure, including the constraint check above, is rethrown as a plain
                // Exception. Its text joins the resource message, the original exception and the
                // row errors, so callers can't catch the original exception type.
                string strErrors = string.Empty;
                if (m_v5DS != null)
                {
                    strErrors = getDataSetErrors(m_v5DS);
                }
                throw new Exception(jaltaRen.Configuration.EnterpriseServices.Properties.Resources.Transform5Failed + "\n" + exc.ToString() +
                    "\n\n" + strErrors);
            }

            return m_v5DS;
        }

        /// <summary>
        /// The ANI table comes only from v5UKANI.xml in the server install folder. Without that
        /// file the absence is logged and the table keeps no rows, since MigrateBackup skips it.
        /// </summary>
        private void MigrateUKANICodes()
        {
            //Get files path from installed path
            string strPath = jaltaRen.BAL.Settings.Server.InstallDir;
            // Adds the separator, so an install folder of C:\Prog gives C:\Prog\v5UKANI.xml.
            if (!strPath.EndsWith("\\"))
            {
                strPath += "\\";
            }
            string ukAniFile = strPath + "v5UKANI.xml";

            if (File.Exists(ukAniFile))
            {
                DataTable dtUkAni = new DataTable(c_UK_ANI_CODES);
                dtUkAni.ReadXml(ukAniFile);
                // preserveChanges set to true keeps the target's values when keys match, and
                // MissingSchemaAction.Ignore drops file columns that are absent from the schema.
                // The ANI table must exist in the target schema, or the indexer returns null and
                // this line throws.
                m_v5DS.Tables[c_UK_ANI_CODES].Merge(dtUkAni, true, MissingSchemaAction.Ignore);
            }
            else
            {
                MessageManager.LogVerbose("ERROR: There is no ANI file (" + ukAniFile + ") present.  The ANI table cannot be built");
            }
        }

        /// <summary>
        /// Only tables present in the target schema are merged, and backup tables absent from it
        /// are dropped. The one-argument Merge uses MissingSchemaAction.Add, so extra backup
        /// columns are added to the target table, unlike in the ANI merge.
        /// </summary>
        private void MigrateBackup(DataSet backup, List<string> exceptTables )
        {
            if (backup == null)
            {
                return;
            }

            foreach (DataTable table in this.m_v5DS.Tables)
            {
                if (!exceptTables.Contains(table.TableName) && backup.Tables.Contains(table.TableName))
                        m_v5DS.Tables[table.TableName].Merge(backup.Tables[table.TableName]);
            }
        }

        /// <summary>
        /// Stores the backup XML text that Tranform reads, so it must be called before Tranform.
        /// </summary>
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


        #region IDataTransformer Members


        public string[] Warnings
        {
            get { return m_warnings.ToArray(); }
        }

        #endregion

        // Prior to this version the ReportType column would contain and constantly stay zero.  The table needs to be updated
        // to identify the type of report based on the FK values.  
        private void UpdateReportBaseReportType(DataSet subjectSet)
        {
            MessageManager.LogVerbose("Setting tblReport_Base ReportType data column based on the type of report in the data table.");

            // The FKReport, FKFlexibleReport and FKRDLReport columns are needed as well, since the
            // filters below name them; a table lacking one makes Select throw.
            if (subjectSet.Tables.Contains(c_REPORT_BASE) && subjectSet.Tables[c_REPORT_BASE].Rows.Count > 0 && subjectSet.Tables[c_REPORT_BASE].Columns.Contains("ReportType"))
            {
                // Raw data report references
                DataRow[] existing = subjectSet.Tables[c_REPORT_BASE].Select("FKReport > 0 and ReportType <> 0");
                // The three passes run in order, so a row that matches several filters keeps the
                // last value. For example, a row with FKReport 5 and a set FKRDLReport ends with
                // ReportType 2.
                if (existing.Length > 0)
                {
                    foreach (DataRow dr in existing)
                    {
                        dr["ReportType"] = 0;
                    }
                }

                // Flexsible Report references
                existing = subjectSet.Tables[c_REPORT_BASE].Select("FKFlexibleReport is not null AND FKFlexibleReport <> '00000000-0000-0000-0000-000000000000'");
                if (existing.Length > 0)
                {
                    foreach (DataRow dr in existing)
                    {
                        dr["ReportType"] = 1;
                    }
                }

                //RD Report reference
                existing = subjectSet.Tables[c_REPORT_BASE].Select("FKRDLReport is not null AND FKRDLReport <> '00000000-0000-0000-0000-000000000000'");
                if (existing.Length > 0)
                {
                    foreach (DataRow dr in existing)
                    {
                        dr["ReportType"] = 2;
                    }
                }
            }
        }

        private void UpdateFlexibleReports(DataSet subjectSet)
        {
            MessageManager.LogVerbose("Removing orphaned Submitted Flexible Report data rows.");

            // the backup set does not contain sufficient schema and constraints to remove submitted FR itselt
            // assuming this is an import from 5.2.0 release there should be FK relationships to remove
            // although the rows were never removed in 5.2.0 ... we're doing it in the 5.3.0 data...

            if (subjectSet.Tables.Contains(c_SUBMITTED_FR) && subjectSet.Tables[c_SUBMITTED_FR].Rows.Count > 0)
            {
                // Walks backwards so that a Delete which removes the row from the collection
                // doesn't shift the rows not yet visited.
                int count = subjectSet.Tables[c_SUBMITTED_FR].Rows.Count;
                for (int i = count - 1; i >= 0; --i)
                {
                    DataRow dr = subjectSet.Tables[c_SUBMITTED_FR].Rows[i];
                    // A null, empty or malformed FKBaseReport makes the Guid constructor throw.
                    // Rows.Find then needs tblReport_Base to exist with a primary key, or it
                    // throws too.
                    Guid FKBaseReport = new Guid(dr["FKBaseReport"].ToString());
                    DataRow drBaseReport = subjectSet.Tables[c_REPORT_BASE].Rows.Find(FKBaseReport);
                    if (drBaseReport == null)
                    {
                        //Update v5.2.0 issue where submitted flexible reports were not removed when a
                        //Flexible report were deleted
                        dr.Delete();
                    }
                }
            }
        }
        
        private void RemoveOrphanedFRBaseRow(DataSet subjectSet)
        {
            // Removes report base rows that reference a flexible report but have no submitted
            // flexible report row pointing back at them; if the submitted table is missing, every
            // such row is removed.
            if (subjectSet.Tables.Contains(c_REPORT_BASE) && subjectSet.Tables[c_REPORT_BASE].Rows.Count > 0)
            {
                // select all report base rows that contain a flexible report fk?
                DataRow[] orphanedFR = subjectSet.Tables[c_REPORT_BASE].Select(string.Format("fkFlexibleReport is not null and FKFlexibleReport <> '00000000-0000-0000-0000-000000000000'"));
                if (orphanedFR.Length > 0)
                {
                    // Rows can be removed inside this loop because Select returned an array, not a
                    // live view. Rows.Remove drops the row outright, unlike the Delete used for
                    // submitted reports.
                    foreach (DataRow dr in orphanedFR)
                    {
                        if (subjectSet.Tables.Contains(c_SUBMITTED_FR))
                        {
                            //The selected report base rows containing flexible report references must show up in the submitted flexible report data
                            DataRow[] children = subjectSet.Tables[c_SUBMITTED_FR].Select(string.Format("FKBaseReport = '{0}'", dr["Pkey"]));
                            // The child Select sees only current rows, so submitted rows that
                            // UpdateFlexibleReports already marked deleted don't count as
                            // children.
                            if (children.Length <= 0)
                                subjectSet.Tables[c_REPORT_BASE].Rows.Remove(dr);
                        }
                        else
                        {
                            subjectSet.Tables[c_REPORT_BASE].Rows.Remove(dr);	
                        }
                    }
                }
            }
        }

        private void UpdateReportBaseFKRenderType(DataSet subjectSet)
        {
            MessageManager.LogVerbose("Setting tblReport_Base FKRenderType.");
            if (subjectSet.Tables.Contains(c_REPORT_BASE) && subjectSet.Tables[c_REPORT_BASE].Rows.Count > 0)
            {
                // select all report base rows without a render type
                DataRow[] nullRender = subjectSet.Tables[c_REPORT_BASE].Select("FKRenderType is null");
                if (nullRender.Length > 0)
                {
                    foreach (DataRow dr in nullRender)
                    {
                        //Default to normal render type
                        dr["FKRenderType"] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line per row error in the form "table : error"; the text is empty when no
        /// table has errors.
        /// </summary>
        private string getDataSetErrors(DataSet ds)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.HasErrors)
                {
                    DataRow[] errorRow = dt.GetErrors();
                    foreach (DataRow dr in errorRow)
                    {
                        sb.Append(dt.TableName + " : " + dr.RowError + "\n");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Failures here are logged and not rethrown, so Tranform goes on to the constraint check
        /// without SMTP data.
        /// </summary>
        private void configureSMTPServers()
        {
            try
            {
                MessageManager.LogVerbose("We need to setup the SMTP server. Version 4.5 did not have this");
                MessageManager.LogVerbose("Retrieving SMTP values from Registry");

                // If the key is absent, OpenSubKey returns null, the GetValue calls throw, and the
                // outer catch logs the error. Values not stored as strings read as null through
                // the as casts.
                Microsoft.Win32.RegistryKey enterpriseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Version5_3Transformer.c_PATHTO_CCMENTERPRISE);
                String mailServer, fromUserName, fromPassword, fromAddress, smtpPort, ssl;
                try
                {
                    mailServer = enterpriseKey.GetValue(Version5_3Transformer.c_MAILSERVER) as String;
                    fromUserName = enterpriseKey.GetValue(Version5_3Transformer.c_SMTPUSERNAME) as string;
                    fromPassword = enterpriseKey.GetValue(Version5_3Transformer.c_SMTPPASSWORD) as string;
                    fromAddress = enterpriseKey.GetValue(Version5_3Transformer.c_FROMADDRESS) as string;
                    smtpPort = enterpriseKey.GetValue(Version5_3Transformer.c_SMTPPORT) as string;
                    ssl = enterpriseKey.GetValue(Version5_3Transformer.c_SSL) as string;
                }
                finally
                {
                    if (enterpriseKey != null)
                        enterpriseKey.Close();
                }
               

                // Runs only when the schema has tblSmtpServers. An existing first row takes
                // precedence over the registry values, and a row is created only for an empty
                // table with a mail server set.
                if (m_v5DS.Tables.Contains("tblSmtpServers"))
                {
                    DataRow row = null;
                    Guid autoID = Guid.Empty;

                    if (m_v5DS.Tables["tblSmtpServers"].Rows.Count == 0)
                    {
                        if (!String.IsNullOrEmpty(mailServer))
                        {
                            DataTable dt = m_v5DS.Tables["tblSmtpServers"];
                            row = dt.NewRow();
                            autoID = Guid.NewGuid();
                            row["Pkey"] = autoID;
                            row["SmtpServerName"] = mailServer;
                            // The port and SSL values must be present and parseable, for example
                            // "25" and "True". Null or other text throws, and the row is not
                            // added.
                            row["SmtpPort"] = int.Parse(smtpPort);
                            row["EnableSSL"] = bool.Parse(ssl);
                            row["Username"] = fromUserName;
                            row["Password"] = fromPassword;
                            row["FromEmailAddress"] = fromAddress;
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
                        row = m_v5DS.Tables["tblSmtpServers"].Rows[0];
                        autoID = (Guid)row["Pkey"];
                    }

                    // With no row, because the table was empty and no mail server was set, the
                    // sites are left untouched. Example: of two sites, one with FKSmtpServer set
                    // and one with DBNull, only the second gets autoID.
                    if (row != null && m_v5DS.Tables.Contains("tblEnterpriseConfig_Site"))
                    {
                        foreach (DataRow dr in m_v5DS.Tables["tblEnterpriseConfig_Site"].Rows)
                        {
                            if (dr["FKSmtpServer"] == System.DBNull.Value)
                            {
                                dr["FKSmtpServer"] = autoID;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageManager.LogError(e, "Couldn't configure SMTP servers : ");
            }
        }
        #endregion
    }
}
