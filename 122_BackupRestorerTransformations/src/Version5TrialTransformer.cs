/*
 * Restores a trial backup. It creates an unconstrained DataSet from the schema file and copies in
 * every same-named backup table except those that m_caTransformer lists in BackupTables. It then
 * runs, in a fixed order: skill and overflow migration, report and security cleanups, wallboard
 * fixes, SMTP setup, the call accounting transform, and the base fixups. Last, it turns
 * constraints on. Any exception is rethrown as a single Exception that carries a resource message,
 * the original exception text and the DataSet row errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BackupRestorer.Properties;

namespace BackupRestorer.Transformations
{
    public class Version5TrialTransformer : Version5TransformerBase
    {
        private const string C_TBLCONFIG_WB_VARIABLES = "tblWallboarder_Variable";
        private const string C_STR_WB_VARIABLE_SOURCE_TYPE = "FKVariableSourceType";

        /// <summary>
        /// The tables named in its BackupTables are skipped by MigrateBackup, and its own Transform
        /// fills them later from the backup.
        /// </summary>
        private readonly CA_Transform m_caTransformer = new CA_Transform();

        /// <summary>
        /// Each call builds a new target, so the result of a previous run is not reused. Warnings,
        /// however, keep accumulating in m_warnings.
        /// </summary>
        public override DataSet Transform()
        {
            if (mBackup == null)
            {
                throw new ArgumentException("Backup is null.");
            }

            // With constraints off, rows can be imported table by table in any order, and the
            // fixups below can run before keys and relations are checked.
            m_v5Target = new DataSet { EnforceConstraints = false };
            try
            {
                // Without a schema path the new DataSet has no tables, so MigrateBackup has
                // nothing to copy into.
                if (!string.IsNullOrEmpty(m_schemaFilePath))
                {
                    m_v5Target.ReadXmlSchema(m_schemaFilePath);

                    HandleNewConfigFields();
                }

                MessageManager.LogVerbose("Merge data from the backup to the new dataset.");

                List<string> exceptTables = m_caTransformer.BackupTables;
                MigrateBackup(Backup, exceptTables);
                MigrateSkillLevel();
                MigrateOverflow();
                removeForeSightReports();

                MessageManager.LogVerbose("Configure SMTP Servers");
                // Must run before ConfigureSMTPServers, which casts the first server's Pkey to
                // Guid and would fail on DBNull.
                fixSmtpServers();

                MessageManager.LogVerbose("Repair errant Security roles");
                repairSecurityRoles();

                MessageManager.LogVerbose("Update wallboard variable device types.");
                UpdateWBVariableDeviceType();

                MessageManager.LogVerbose("Update wallboard computer name.");
                fixWallboardNullComputerName();

                MessageManager.LogVerbose("Configuring SMTP Server");
                ConfigureSMTPServers();

                MessageManager.LogVerbose("Configuring Call Accounting");
                m_caTransformer.Backup = Backup;
                m_caTransformer.RestoreDB = m_v5Target;
                // The call accounting transform returns the DataSet that replaces the target. The
                // warning check and base.Transform then work on that returned object.
                m_v5Target = m_caTransformer.Transform();
                if (m_caTransformer.Warnings.Length != 0)
                    m_warnings.AddRange(m_caTransformer.Warnings);
                DetectCAUpgradeWarning();

                base.Transform();

                MessageManager.LogVerbose("Enable constraints on the dataset");
                // Turning constraints back on checks every row at once. A violation throws, and
                // the catch below then reports the row errors that GetDataSetErrors finds.
                m_v5Target.EnforceConstraints = true;
            }
            catch (Exception exc)
            {
                string errors = string.Empty;
                if(m_v5Target != null)
                    errors = GetDataSetErrors(m_v5Target);

                throw new Exception(string.Format("{0}\n{1}\n\n{2}", Properties.Resources.Transform5TrialFailed, exc, errors));
            }

            return m_v5Target;
        }

        #region private methods

        /// <summary>
        /// For each target table that is not excluded, every row of the backup table with the same
        /// name is imported. Backup tables with no match in the target are ignored, and target
        /// tables with no match in the backup stay empty. ImportRow keeps each row's state and
        /// values.
        /// </summary>
        private void MigrateBackup(DataSet backup, List<string> exceptTables)
        {
            if (backup == null) { return; }

            foreach (DataTable table in m_v5Target.Tables)
            {
                if (exceptTables.Contains(table.TableName))
                {
                    continue;
                }

                if (backup.Tables.Contains(table.TableName))
                {
                    foreach (DataRow dr in backup.Tables[table.TableName].Rows)
                    {
                        m_v5Target.Tables[table.TableName].ImportRow(dr);
                    }
                }
            }
        }

        private void removeForeSightReports()
        {
            MessageManager.LogVerbose("RemoveForeSightReports - Removes all references to the 4sight and 4sight group reports which are no longer supported.");

            List<DataRow> reportBaseRows = new List<DataRow>();
            List<DataRow> securityReportListMemberRows = new List<DataRow>();

            // Matching rows are gathered first and deleted afterwards. Delete removes a row in the
            // Added state from Rows immediately, which would break a foreach still walking that
            // collection.
            foreach (DataRow reportBaseRow in m_v5Target.Tables["tblReport_Base"].Rows)
            {
                // Rows with a DBNull FKReport have no built-in report, so they are skipped.
                if (reportBaseRow["FKReport"] == DBNull.Value)
                {
                    continue;
                }
                // The cast requires FKReport to hold an int. DBNull rows are already skipped
                // above.
                int reportId = (int)reportBaseRow["FKReport"];
                if (reportId == (int)BackupRestorer.Interfaces.Mapping_Report_To_Guid.ForeSight4Audit
                    ||
                    reportId == (int)BackupRestorer.Interfaces.Mapping_Report_To_Guid.ForeSightFormSample)
                {
                    MessageManager.LogVerbose(string.Format("RemoveForeSightReports - Found a 4Sight or 4Sight report row, report base had GUID of {0}", reportBaseRow["Pkey"]));
                    reportBaseRows.Add(reportBaseRow);
                }
            }

            if (reportBaseRows.Count > 0)
            {
                foreach (var reportBaseRow in reportBaseRows)
                {
                    reportBaseRow.Delete();
                }
            }

            // Memberships that point at the same two ForeSight report ids are removed the same
            // way, collected first and deleted after the loop.
            foreach (DataRow securityReportListMemberRow in m_v5Target.Tables["tblSecurity_ReportList_Members"].Rows)
            {
                int reportId = (int)securityReportListMemberRow["FKReport"];
                if (reportId == (int)BackupRestorer.Interfaces.Mapping_Report_To_Guid.ForeSight4Audit
                    ||
                    reportId == (int)BackupRestorer.Interfaces.Mapping_Report_To_Guid.ForeSightFormSample)
                {
                    MessageManager.LogVerbose(string.Format("RemoveForeSightReports - Found a 4Sight or 4Sight security list member report row, report list had GUID of {0}", securityReportListMemberRow["FKReportList"]));
                    securityReportListMemberRows.Add(securityReportListMemberRow);
                }
            }

            if (securityReportListMemberRows.Count > 0)
            {
                foreach (var securityReportListMemberRow in securityReportListMemberRows)
                {
                    securityReportListMemberRow.Delete();
                }
            }
        }

        private void fixSmtpServers()
        {
            // Gives a new Guid to any server row whose Pkey is DBNull, so that every server has a
            // usable key before ConfigureSMTPServers runs.
            foreach (DataRow row in m_v5Target.Tables["tblSmtpServers"].Rows)
            {
                if (row["Pkey"] == DBNull.Value)
                {
                    row["Pkey"] = Guid.NewGuid();
                }
            }
        }

        private void fixWallboardNullComputerName()
        {
            // The indexer returns null when the table is absent, so the whole step is skipped in
            // that case.
            var wbServiceTable = m_v5Target.Tables["tblWallBoarder_Service"];
            if (wbServiceTable != null)
            {
                foreach (DataRow row in wbServiceTable.Rows)
                {
                    if (row["FKComputerName"] == DBNull.Value)
                    {
                        // The pattern has no wildcards, so this is an equality match. DataTable
                        // string comparison ignores case by default. If no computer matches, the
                        // first computer row is used; if there are no computers at all, the value
                        // stays DBNull.
                        DataRow[] rows = m_v5Target.Tables["tblEnterprise_Computer"].Select("ComputerName Like 'Not assigned'");
                        if (rows != null && rows.GetLength(0) > 0)
                        {
                            row["FKComputerName"] = new Guid(rows[0]["Pkey"].ToString());
                        }
                        else if (m_v5Target.Tables["tblEnterprise_Computer"].Rows.Count > 0)
                        {
                            row["FKComputerName"] = new Guid(m_v5Target.Tables["tblEnterprise_Computer"].Rows[0]["Pkey"].ToString());
                        }
                    }
                }
            }
        }

        private void repairSecurityRoles()
        {
            var securityRoleTable = m_v5Target.Tables["tblSecurity_Role"];
            // The references to monitor lists are cleared before the list tables are emptied
            // below, so no role is left pointing at a removed list.
            foreach (DataRow row in securityRoleTable.Rows)
            {
                if (securityRoleTable.Columns.Contains("FKRealTimeMonitorList"))
                {
                    row["FKRealTimeMonitorList"] = DBNull.Value;
                }
            }

            var monitorListTable = m_v5Target.Tables["tblSecurity_RealTimeMonitorList"];
            if (monitorListTable != null)
            {
                monitorListTable.Clear();
            }

            var monitorMemberTable = m_v5Target.Tables["tblSecurity_RealTimeMonitorList_Members"];
            if (monitorMemberTable != null)
            {
                monitorMemberTable.Clear();
            }
        }

        // Need to do this because of Bug# 183664, this occurs with 2.5, 3.5 and 4.0/4.1/4.2 only
        private void UpdateWBVariableDeviceType()
        {
            // Rows with a DBNull source type are skipped. The 5.0 transformer checks for
            // DBNull first.
            foreach (DataRow dr in m_v5Target.Tables[C_TBLCONFIG_WB_VARIABLES].Rows)
            {
                if (dr[C_STR_WB_VARIABLE_SOURCE_TYPE] == DBNull.Value)
                {
                    continue;
                }
                // Only the two listed old source types are remapped: WinningAgent becomes
                // AgentSubscription, and Winning_Agent_Observed becomes AgentSubscriptionObserved.
                // Any other value is kept. The cast requires an int column.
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

        // Call Accounting behaviour has been changed in C9, will incorporate warning if needed.
        private void DetectCAUpgradeWarning()
        {
            // Runs after the call accounting transform, so it inspects the returned DataSet. A
            // single warning is added if any carrier plan rows are present.
            if (m_v5Target.Tables.Contains("tblConfig_CA_CarrierPlan") && m_v5Target.Tables["tblConfig_CA_CarrierPlan"].Rows.Count > 0)
            {
                m_warnings.Add(Properties.Resources.CA_Upgrade);
            }
        }

        #endregion
    }
}
