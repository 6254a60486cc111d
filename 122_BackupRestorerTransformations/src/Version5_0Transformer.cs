/*
 * Restores a backup through the same flow as the trial transformer, with some differences.
 * tblConfig_ANI is imported through a filter, and each table is imported inside its own try, so a
 * table that fails is logged and skipped. Report rows are repaired, and the call accounting
 * transform runs only when the target's carrier plan, call type and rate tables are all empty.
 * After SMTP setup and the base fixups, constraints are enabled. Any exception is wrapped with a
 * resource message, the original exception text and the DataSet row errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BackupRestorer.Properties;

namespace BackupRestorer.Transformations
{
    public class Version5_0Transformer : Version5TransformerBase
    {
        private const string C_TBLCONFIG_WB_VARIABLES = "tblWallboarder_Variable";
        private const string C_STR_WB_VARIABLE_SOURCE_TYPE = "FKVariableSourceType";

        private const string c_UK_ANI_CODES = "tblConfig_ANI";
        private const string c_SUBMITTED_FR = "tblReport_SubmitFlexibleReport";
        private const string c_REPORT_BASE = "tblReport_Base";

        private const string c_CARRIERPLAN_TABLE = "tblConfig_CA_CarrierPlan";
        private const string c_CALLTYPE_TABLE = "tblConfig_CA_CallType";
        private const string c_CALLRATE_TABLE = "tblConfig_CA_Rate";

        /// <summary>
        /// The tables named in its BackupTables are skipped by the generic import and left for this
        /// transformer to fill.
        /// </summary>
        private readonly CA_Transform m_caTransformer = new CA_Transform();

        public override DataSet Transform()
        {
            if (mBackup == null)
            {
                throw new ArgumentException("Backup is null.");
            }

            m_v5Target = new DataSet { EnforceConstraints = false };
            try
            {
                if (!string.IsNullOrEmpty(m_schemaFilePath))
                {
                    m_v5Target.ReadXmlSchema(m_schemaFilePath);

                    HandleNewConfigFields();
                }

                List<string> exceptTables = m_caTransformer.BackupTables;
                // This adds to the list that BackupTables returned, which sends the ANI table down
                // the filtered branch of MigrateTables.
                exceptTables.Add(c_UK_ANI_CODES); //table needs mods before being imported

                // The import has to come first, because every update below works on rows that are
                // already in the target.
                MigrateTables(exceptTables);
                UpdateWBVariableDeviceType();
                UpdateFlexibleReports();
                UpdateReportBaseReportType();
                UpdateReportBaseFKRenderType();
              
                MigrateSkillLevel();
                MigrateOverflow();

                MessageManager.LogVerbose("Configuring SMTP Servers");
                ConfigureSMTPServers();

                //Need to do CA now.
                MessageManager.LogVerbose("Configuring Call Accounting");
                // When this returns false the call accounting transform is skipped, and so is the
                // CA upgrade warning, which is checked only inside this branch.
                if (isCATransformNeeded())
                {
                    m_caTransformer.Backup = Backup;
                    m_caTransformer.RestoreDB = m_v5Target;
                    m_v5Target = m_caTransformer.Transform();
                    if (m_caTransformer.Warnings.Length != 0)
                        m_warnings.AddRange(m_caTransformer.Warnings);
                    DetectCAUpgradeWarning();
                }

                base.Transform();

                // Re-enabling constraints validates all imported and edited rows at once. A
                // failure is reported together with its row errors.
                m_v5Target.EnforceConstraints = true;
            }
            catch (Exception exc)
            {
                string errors = string.Empty;

                if (m_v5Target != null)
                {
                    errors = GetDataSetErrors(m_v5Target);
                }

                throw new Exception(string.Format("{0}\n{1}\n\n{2}", Properties.Resources.Transform5Failed, exc, errors));
            }

            return m_v5Target;
        }

        /// <summary>
        /// Returns true only when the carrier plan table exists and the carrier plan, call type and
        /// rate tables all have zero rows. The call type and rate tables are indexed without a
        /// Contains check.
        /// </summary>
        private bool isCATransformNeeded()
        {
            // If the tables don't already contain anything, then all ok go crazy with the CA migration
            if (m_v5Target.Tables.Contains(c_CARRIERPLAN_TABLE) && m_v5Target.Tables[c_CARRIERPLAN_TABLE].Rows.Count == 0
                && m_v5Target.Tables[c_CALLTYPE_TABLE].Rows.Count == 0 && m_v5Target.Tables[c_CALLRATE_TABLE].Rows.Count == 0
                )
            { return true; }
            return false;
        }

        #region private methodsCA

        /// <summary>
        /// Other excluded tables, such as the CA tables, take the else branch but match no name, so
        /// nothing is imported for them here.
        /// </summary>
        private void MigrateTables(List<string> exceptTables)
        {
            if (m_v5Target == null)
            {
                return;
            }

            MessageManager.LogVerbose("Migrating tables in the backup to the current DSYourSite");

            foreach (DataTable testTable in m_v5Target.Tables)
            {
                try
                {
                    if (!exceptTables.Contains(testTable.TableName))
                    {
                        if (Backup.Tables.Contains(testTable.TableName))
                        {
                            foreach (DataRow dr in Backup.Tables[testTable.TableName].Rows)
                            {
                                testTable.ImportRow(dr);
                            }
                        }
                    }
                    else
                    {
                        //Performance note: It is better to import the entire table, find the rows with lengths
                        //we don't want, then delete them, since the transform requires an iteration
                        //through the entire table anyway. This way we avoid the extra iteration.
                        if (testTable.TableName == c_UK_ANI_CODES)
                        {
                            // The filter keeps short prefixes only. An ANI of "011" (length 3) is
                            // imported, while "0114" (length 4) is dropped. If the backup has no
                            // ANI table, the null lookup throws and the per-table catch logs it.
                            DataRow[] drarr = Backup.Tables[testTable.TableName].Select("Len(ANI) <= 3");
                            foreach (DataRow dr in drarr)
                            {
                                //reject the row if the length of the outbound prefix is longer than 3.
                                m_v5Target.Tables[testTable.TableName].ImportRow(dr);
                            }
                        }
                    }
                }

                catch (Exception exc)
                {
                    // The error is logged and the loop goes on with the next table, so the restore
                    // continues with this table partly or wholly empty.
                    MessageManager.LogError(exc, "Error migrating table.  Not all data was restored. " + exc);
                }
            }
        }
        #endregion

        #region private methods Reports

        //Need this to handle DB's that skipped C8 pre-release
        private void UpdateReportBaseReportType()
        {
            MessageManager.LogVerbose("Setting tblReport_Base ReportType data column based on the type of report in the data table.");

            if (m_v5Target.Tables.Contains(c_REPORT_BASE) && m_v5Target.Tables[c_REPORT_BASE].Rows.Count > 0 && m_v5Target.Tables[c_REPORT_BASE].Columns.Contains("ReportType"))
            {
                // The three passes run in order, and a later pass overwrites an earlier one. A row
                // with FKReport 7 and a non-empty FKRDLReport is first set to 0 and then to 2.
                // Only the ReportType column is checked for existence; FKFlexibleReport and
                // FKRDLReport must also be in the schema.
                DataRow[] rows = m_v5Target.Tables[c_REPORT_BASE].Select("FKReport > 0 and ReportType <> 0");
                if (rows.Length != 0)
                {
                    foreach (DataRow dr in rows)
                    {
                        dr["ReportType"] = 0; //0 = datatable/builtin report type
                    }
                }

                // The all-zero Guid text counts as "no flexible report", the same as null.
                rows = m_v5Target.Tables[c_REPORT_BASE].Select("FKFlexibleReport is not null AND FKFlexibleReport <> '00000000-0000-0000-0000-000000000000'");
                if (rows.Length != 0)
                {
                    foreach (DataRow dr in rows)
                    {
                        dr["ReportType"] = 1; //1 = Flexible report type
                    }
                }

                rows = m_v5Target.Tables[c_REPORT_BASE].Select("FKRDLReport is not null AND FKRDLReport <> '00000000-0000-0000-0000-000000000000'");
                if (rows.Length != 0)
                {
                    foreach (DataRow dr in rows)
                    {
                        dr["ReportType"] = 2; //2 = RDL report type
                    }
                }
            }
        }

        private void UpdateReportBaseFKRenderType()
        {
            MessageManager.LogVerbose("Setting tblReport_Base FKRenderType.");

            if (m_v5Target.Tables.Contains(c_REPORT_BASE) && m_v5Target.Tables[c_REPORT_BASE].Rows.Count > 0)
            {
                // Report rows with no render type get 1; rows that already have one keep it.
                DataRow[] rows = m_v5Target.Tables[c_REPORT_BASE].Select("FKRenderType is null");
                if (rows.Length != 0)
                {
                    foreach (DataRow dr in rows)
                    {
                        dr["FKRenderType"] = 1;
                    }
                }
            }
        }

        private void UpdateFlexibleReports()
        {
            MessageManager.LogVerbose("Removing orphaned Submitted Flexible Report data rows.");

            if (m_v5Target.Tables.Contains(c_SUBMITTED_FR) && m_v5Target.Tables[c_SUBMITTED_FR].Rows.Count > 0)
            {
                // The loop walks backwards because Delete on a row in the Added state removes it
                // from Rows at once. Going backwards leaves the indexes of rows not yet visited
                // unchanged.
                for (int i = m_v5Target.Tables[c_SUBMITTED_FR].Rows.Count - 1; i >= 0; i--)
                {
                    DataRow dr = m_v5Target.Tables[c_SUBMITTED_FR].Rows[i];
                    // Rows whose FKBaseReport is empty, DBNull or the all-zero Guid are kept
                    // without a lookup.
                    if (dr["FKBaseReport"].ToString().Length > 0
                        && !dr["FKBaseReport"].ToString().Equals(Guid.Empty.ToString()))
                    {
                        Guid fkBaseReport = new Guid(dr["FKBaseReport"].ToString());
                        // Rows.Find needs a primary key on the report base table and throws
                        // without one. Submitted reports whose base report is missing are deleted.
                        if (m_v5Target.Tables[c_REPORT_BASE].Rows.Find(fkBaseReport) == null) //id is an orphaned flexible report
                        {
                            dr.Delete();
                        }
                    }
                }
            }
        }

        #endregion

        #region private Wallboard Methods

        // Need to do this because of Bug# 183664, this occurs with 2.5, 3.5 and 4.0/4.1/4.2 only
        private void UpdateWBVariableDeviceType()
        {
            // Unlike the other updates in this class, this one indexes the wallboard variable
            // table without a Contains check.
            foreach (DataRow dr in m_v5Target.Tables[C_TBLCONFIG_WB_VARIABLES].Rows)
            {
                if (dr[C_STR_WB_VARIABLE_SOURCE_TYPE] != DBNull.Value)
                {
                    if ((int)dr[C_STR_WB_VARIABLE_SOURCE_TYPE] == (int)Mapping_VariableDeviceType.WinningAgent)
                    {
                        dr[C_STR_WB_VARIABLE_SOURCE_TYPE] = (int)Mapping_VariableDeviceType.AgentSubscription;
                    }
                    else if ((int)dr[C_STR_WB_VARIABLE_SOURCE_TYPE] == (int)Mapping_VariableDeviceType.Winning_Agent_Observed)
                    {
                        dr[C_STR_WB_VARIABLE_SOURCE_TYPE] = (int)Mapping_VariableDeviceType.AgentSubscriptionObserved;
                    }
                }
            }
        }

        /* Call Accounting behaviour has been changed in C8. We will display a warning in the restore report
          * in case the settings are inconsistent with the expected behaviour. */
        private void DetectCAUpgradeWarning()
        {
            // Adds the CA upgrade warning if carrier plan rows remain after the call accounting
            // transform.
            if (m_v5Target.Tables.Contains(c_CARRIERPLAN_TABLE) && m_v5Target.Tables[c_CARRIERPLAN_TABLE].Rows.Count > 0)
            {
                m_warnings.Add(Properties.Resources.CA_Upgrade);
            }
        }
        #endregion
    }
}
