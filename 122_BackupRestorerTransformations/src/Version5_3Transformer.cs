/*
 * Converts a backup DataSet into a target DataSet built from an XML schema file. It copies
 * matching tables row by row, then repairs report, CA, agent and employee data. Transform is the
 * only public entry point: it imports rows with MigrateBackup and cleans tblReport_Base and the
 * submitted flexible report table. It then hands the backup and the partly filled target to a
 * CA_Transform, whose returned dataset is used from then on, and finishes with the shared base
 * steps and two passes that rename duplicate values. Every step reads and writes the m_v5Target
 * field, so the call order in Transform is the order of effect, and warnings collect in m_warnings
 * rather than stopping the run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BackupRestorer.Properties;
using jaltaRen.Framework.Common.Logging;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Class to transform a version 5.3.x backup to a 5.5 backup.
    /// </summary>
    public class Version5_3Transformer : Version5TransformerBase
    {
        private const string c_SUBMITTED_FR = "tblReport_SubmitFlexibleReport";
        private const string c_REPORT_BASE = "tblReport_Base";
        /// <summary>
        /// Only rows of this table whose ANI is at most three characters long reach the target; see
        /// the filtered branch in MigrateBackup.
        /// </summary>
        private const string c_UK_ANI_CODES = "tblConfig_ANI";

        /// <summary>
        /// Supplies the names of tables MigrateBackup must not copy, then receives the backup and
        /// the target and returns the dataset that the later steps work on.
        /// </summary>
        private readonly CA_Transform m_caTransform = new CA_Transform();

        #region Public Methods

        /// <summary>
        /// Transforms the backup to a new version.
        /// </summary>
        /// <returns>A migrated dataset.</returns>
        public override DataSet Transform()
        {
            if (mBackup == null)
            {
                throw new ArgumentException("Backup is null.");
            }

            // Constraints stay off while rows are imported and edited, so rows can arrive in any
            // order and key or foreign key breaks do not throw until the end.
            m_v5Target = new DataSet { EnforceConstraints = false };

            try
            {
                // Without a schema file the target has no tables, so MigrateBackup, which walks
                // the target's tables, imports nothing.
                if (!string.IsNullOrEmpty(m_schemaFilePath))
                {
                    m_v5Target.ReadXmlSchema(m_schemaFilePath);

                    HandleNewConfigFields();
                }
                // The ANI table is added to the exclusion list so MigrateBackup skips its plain
                // copy and takes the filtered branch for it instead.
                var ltablesExcluded = m_caTransform.BackupTables;
                ltablesExcluded.Add(c_UK_ANI_CODES);

                MigrateBackup(Backup, ltablesExcluded);
                // UpdateFlexibleReports first drops submitted rows that lack a base row, so
                // RemoveOrphanedFRBaseRow then checks base rows only against submitted rows that
                // have one.
                UpdateFlexibleReports(m_v5Target);
                RemoveOrphanedFRBaseRow(m_v5Target);
                UpdateReportBaseReportType(m_v5Target);
                UpdateReportBaseFKRenderType(m_v5Target);

                m_caTransform.Backup = Backup;
                m_caTransform.RestoreDB = m_v5Target;
                // From here m_v5Target is the dataset returned by the CA transform, so every later
                // step edits that one.
                m_v5Target = m_caTransform.Transform();

                if (m_caTransform.Warnings.Length > 0)
                {
                    m_warnings.AddRange(m_caTransform.Warnings);
                }

                DetectCAUpgradeWarning();
                
                MigrateSkillLevel();
                MigrateOverflow();
                
                MessageManager.LogVerbose("Configuring SMTP Servers");
                ConfigureSMTPServers();

                SetIsActiveFlag();

                base.Transform();

                // The duplicate fixes run after base.Transform, so they see the rows as the shared
                // steps left them.
                FixDuplicatePublicFolderNames(m_v5Target);

                FixDuplicatePhoneNUmberGroupReportingNum(m_v5Target);

                // Turning constraints back on checks every key, unique and foreign key rule at
                // once; a break throws ConstraintException, which the catch below reports.
                m_v5Target.EnforceConstraints = true;
            }
            catch (Exception lException)
            {
                // Any failure is rethrown as one Exception whose message joins the resource text,
                // the original exception and the row errors found in the target, when a target
                // exists.
                var lDataErrors = string.Empty;
                if (m_v5Target != null)
                {
                    lDataErrors = Version5TransformerBase.GetDataSetErrors(m_v5Target);
                }
                throw new Exception(string.Format("{0}\n{1}\n\n{2}", Properties.Resources.Transform5Failed, lException, lDataErrors));
            }

            return m_v5Target;
        }

        /// <summary>
        /// Marks every row active in the agent, agent group, extension, queue and trunk tables, but
        /// only where the schema gives that table an isActive column.
        /// </summary>
        private void SetIsActiveFlag()
        {
            // Set Agent IsActive Flag
            if (m_v5Target.Tables["tblConfig_Agent"].Columns.Contains("isActive"))
            {
                updateActiveFlag(m_v5Target.Tables["tblConfig_Agent"]);
            }

            // Set AgentGroup IsActive Flag
            if (m_v5Target.Tables["tblConfig_AgentGroup"].Columns.Contains("isActive"))
            {
                updateActiveFlag(m_v5Target.Tables["tblConfig_AgentGroup"]);
            }

            // Set Extension IsActive Flag
            if (m_v5Target.Tables["tblConfig_Extension"].Columns.Contains("isActive"))
            {
                updateActiveFlag(m_v5Target.Tables["tblConfig_Extension"]);
            }

            // Set Queue IsActive Flag
            if (m_v5Target.Tables["tblConfig_Queue"].Columns.Contains("isActive"))
            {
                updateActiveFlag(m_v5Target.Tables["tblConfig_Queue"]);
            }

            // Set Trunk IsActive Flag
            if (m_v5Target.Tables["tblConfig_Trunk"].Columns.Contains("isActive"))
            {
                updateActiveFlag(m_v5Target.Tables["tblConfig_Trunk"]);
            }
        }

        /// <summary>
        /// Sets isActive to true on each row, whatever value it held before.
        /// </summary>
        private static void updateActiveFlag(DataTable table)
        {
            foreach (DataRow _row in table.Rows)
            {
                _row["isActive"] = true;
            }
        }

        /// <summary>
        /// Detects CA version upgrade (from 6.0 to 10.0 for e.g) - show a warning
        /// in such a scenario that there could be portability issue
        /// </summary>
        private void DetectCAUpgradeWarning()
        {
            // A single row in the carrier plan table after the CA transform is enough to add the
            // upgrade warning, once.
            if (m_v5Target.Tables.Contains("tblConfig_CA_CarrierPlan") && m_v5Target.Tables["tblConfig_CA_CarrierPlan"].Rows.Count > 0)
            {
                m_warnings.Add(BackupRestorer.Properties.Resources.CA_Upgrade);
            }
        }        

        #endregion

        /// <summary>
        /// Migrates a backup to an empty database.
        /// </summary>
        /// <param name="backup">A version 5.3 backup.</param>
        /// <param name="exceptTables">Tables to be ignored.</param>
        private void MigrateBackup(DataSet backup, List<string> exceptTables)
        {
            if (backup == null)
            {
                return;
            }

            // Walks the target's tables, not the backup's, so backup tables the schema lacks are
            // dropped and target tables missing from the backup stay empty; excluded tables other
            // than the ANI table get no rows here.
            foreach (DataTable table in m_v5Target.Tables)
            {
                if (!exceptTables.Contains(table.TableName))
                {
                    if (backup.Tables.Contains(table.TableName))
                    {
                        foreach (DataRow row in backup.Tables[table.TableName].Rows)
                        {
                            m_v5Target.Tables[table.TableName].ImportRow(row);
                        }
                    }
                }
                else if (table.TableName == c_UK_ANI_CODES)
                {
                    // The filter keeps ANI values of length three or less: 44 and 353 pass, 4420
                    // does not.
                    var rows = Backup.Tables[table.TableName].Select("Len(ANI) <= 3");
                    foreach (var row in rows)
                    {
                        m_v5Target.Tables[table.TableName].ImportRow(row);
                    }                    
                }
            }
        }

        /// <summary>
        /// Sets ReportType from the foreign key a report base row carries: 0 when FKReport is above
        /// zero, 1 for a non-empty FKFlexibleReport, 2 for a non-empty FKRDLReport.
        /// </summary>
        private static void UpdateReportBaseReportType(DataSet subjectSet)
        {
            MessageManager.LogVerbose("Setting tblReport_Base ReportType data column based on the type of report in the data table.");

            if (subjectSet.Tables.Contains(c_REPORT_BASE) &&
                subjectSet.Tables[c_REPORT_BASE].Rows.Count > 0 &&
                subjectSet.Tables[c_REPORT_BASE].Columns.Contains("ReportType"))
            {
                DataRow[] rRows = subjectSet.Tables[c_REPORT_BASE].Select("FKReport > 0 and ReportType <> 0");

                if (rRows != null && rRows.Length > 0)
                {
                    foreach (DataRow rows in rRows)
                    {
                        rows["ReportType"] = 0;
                    }
                }
                  
                // The three passes run in this order, so a row that matches more than one keeps
                // the last value; a row with FKReport 5 and an RDL key ends as 2, and rows
                // matching none keep theirs.
                rRows = subjectSet.Tables[c_REPORT_BASE].Select("FKFlexibleReport is not null AND FKFlexibleReport <> '00000000-0000-0000-0000-000000000000'");

                if (rRows != null && rRows.Length > 0)
                {
                    foreach (DataRow row in rRows)
                    {
                        row["ReportType"] = 1;
                    }
                }

                rRows = subjectSet.Tables[c_REPORT_BASE].Select("FKRDLReport is not null AND FKRDLReport <> '00000000-0000-0000-0000-000000000000'");

                if (rRows != null && rRows.Length > 0)
                {
                    foreach (DataRow row in rRows)
                    {
                        row["ReportType"] = 2;
                    }
                }
            }   
        }

        /// <summary>
        /// Deletes submitted flexible report rows whose FKBaseReport matches no primary key in
        /// tblReport_Base; Rows.Find relies on that table existing with a primary key.
        /// </summary>
        private static void UpdateFlexibleReports(DataSet subjectSet)
        {
            MessageManager.LogVerbose("Removing orphaned Submitted Flexible Report data rows.");

            if (subjectSet.Tables.Contains(c_SUBMITTED_FR) && subjectSet.Tables[c_SUBMITTED_FR].Rows.Count > 0)
            {
                // Walks backwards because Delete on a newly added row removes it from the
                // collection, which would shift later indexes in a forward loop.
                for (int ctr = (subjectSet.Tables[c_SUBMITTED_FR].Rows.Count - 1); ctr >= 0; ctr--)
                {
                    DataRow rRow = subjectSet.Tables[c_SUBMITTED_FR].Rows[ctr];
                    // FKBaseReport is parsed through its string form, so a null or non-Guid value
                    // throws FormatException here.
                    Guid rGuid = new Guid(rRow["FKBaseReport"].ToString());
                    if (subjectSet.Tables[c_REPORT_BASE].Rows.Find(rGuid) == null)
                    {
                        rRow.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Removes tblReport_Base rows that link to a flexible report but that no submitted
        /// flexible report row references by Pkey; when the submitted table is absent, every such
        /// row is removed.
        /// </summary>
        private static void RemoveOrphanedFRBaseRow(DataSet subjectSet)
        {
            if (subjectSet.Tables.Contains(c_REPORT_BASE) && subjectSet.Tables[c_REPORT_BASE].Rows.Count > 0)
            {
                DataRow[] rRows = subjectSet.Tables[c_REPORT_BASE].Select(string.Format("FKFlexibleReport <> '00000000-0000-0000-0000-000000000000' and fkFlexibleReport is not null"));

                if (rRows != null && rRows.Length > 0)
                {
                    foreach (var row in rRows)
                    {
                        if (subjectSet.Tables.Contains(c_SUBMITTED_FR))
                        {
                            var rows = subjectSet.Tables[c_SUBMITTED_FR].Select(string.Format("FKBaseReport = '{0}'", row["Pkey"]));
                            if (rows.Length == 0)
                            {
                                // Rows.Remove drops the row outright instead of marking it
                                // Deleted; the foreach walks the array Select returned, so removal
                                // does not disturb the loop.
                                subjectSet.Tables[c_REPORT_BASE].Rows.Remove(row);
                            }
                        }
                        else
                        {
                            subjectSet.Tables[c_REPORT_BASE].Rows.Remove(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows with no FKRenderType get 1; rows that already have one are left alone.
        /// </summary>
        private static void UpdateReportBaseFKRenderType(DataSet subjectSet)
        {
            MessageManager.LogVerbose("Setting tblReport_Base FKRenderType.");

            if (subjectSet.Tables.Contains(c_REPORT_BASE) && subjectSet.Tables[c_REPORT_BASE].Rows.Count > 0)
            {
                DataRow[] rRows = subjectSet.Tables[c_REPORT_BASE].Select("FKRenderType is null");
                
                if (rRows != null && rRows.Length > 0)
                {
                    foreach (DataRow rows in rRows)
                    {
                        rows["FKRenderType"] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// This method will fix the duplicate 6150 employee public folder name
        /// before pushing the backup up to system
        /// </summary>
        /// <param name="aTransformedData">transformedBackup</param>
        static void FixDuplicatePublicFolderNames(DataSet aTransformedData)
        {
            // For each live row, gathers all live rows whose EmployeePublicFolderName matches it
            // ignoring case, sorts them with untested rows first and then by DeviceLastTested
            // ascending, and renames all but the last. Three rows named Sales, one never tested
            // and two tested earlier and later, become Sales_duplicate0, Sales_duplicate1 and
            // Sales.
            var ltblCurrent6150Employee = aTransformedData.Tables["tblConfig_Attributes_6150_Employee"];

            // The outer loop walks a snapshot list so renaming does not change what it enumerates;
            // renamed rows no longer match their old group, so when the loop reaches them they are
            // usually alone.
            foreach (var publicFolderRow in ltblCurrent6150Employee.AsEnumerable().ToList())
            {
                // Check if the publicfolder row still is available in the  
                // ltblCurrent6150Employee for performing row processing
                if (publicFolderRow.RowState == DataRowState.Deleted || publicFolderRow.RowState == DataRowState.Detached)
                    continue;

                // A null name compares as an empty string here, since values are compared through
                // ToString.
                var duppublicFolderLists = ltblCurrent6150Employee.AsEnumerable().Where(lCurrent6150EmployeeRow => 
                    lCurrent6150EmployeeRow.RowState != DataRowState.Detached
                    && lCurrent6150EmployeeRow.RowState != DataRowState.Deleted
                    && lCurrent6150EmployeeRow["EmployeePublicFolderName"].ToString().Equals(
                        publicFolderRow["EmployeePublicFolderName"].ToString(), System.StringComparison.InvariantCultureIgnoreCase)).OrderBy(
                            lCurrent6150EmployeeRow => lCurrent6150EmployeeRow.IsNull("DeviceLastTested") ? 0 : 1).ThenBy(
                            lCurrent6150EmployeeRow => lCurrent6150EmployeeRow["DeviceLastTested"]).ToList();

                // Stops before the last entry, so the row kept unchanged is the one tested most
                // recently.
                for (int j = 0; j < duppublicFolderLists.Count - 1; j++)
                {
                    var duppublicFolderCount = duppublicFolderLists[j];

                    // modify duppublicFolderCount["EmployeePublicFolderName"] before saving
                    var modifiedFolderName = duppublicFolderCount["EmployeePublicFolderName"] + "_duplicate" + j.ToString();
                    duppublicFolderCount["EmployeePublicFolderName"] = modifiedFolderName;

                    // log the details
                    jaltaRen.Framework.Common.Logging.Logger.Log(
                        jaltaRen.Framework.Common.Logging.Level.Warning,
                        "Duplicate folder name detected - Renaming public folder row with Name: {0}",
                        modifiedFolderName);
                }
            }
        }

        /// <summary>
        /// This method will fix the duplicate CA_PhoneNumberGroup Reporting names
        /// before pushing the backup up to system
        /// </summary>
        /// <param name="aTransformedData">transformedBackup</param>
        static void FixDuplicatePhoneNUmberGroupReportingNum(DataSet aTransformedData)
        {
            var ltblCurrent6150Employee = aTransformedData.Tables["tblConfig_CA_PhoneNumberGroup"];

            foreach (var phoneNumberGroupRow in ltblCurrent6150Employee.AsEnumerable().ToList())
            {
                if (phoneNumberGroupRow.RowState == DataRowState.Deleted || phoneNumberGroupRow.RowState == DataRowState.Detached)
                    continue;

                // Matches Reporting with object Equals, so values must be equal in type and
                // content, and sorts by ModifiedOn ascending; the last, most recently modified row
                // keeps its value.
                var dupReportingLists = ltblCurrent6150Employee.AsEnumerable().Where(
                    lPhoneNUmberGroupRow =>
                        lPhoneNUmberGroupRow.RowState != DataRowState.Detached
                        && lPhoneNUmberGroupRow.RowState != DataRowState.Deleted
                        && lPhoneNUmberGroupRow["Reporting"].Equals(phoneNumberGroupRow["Reporting"])).OrderBy(
                            lPhoneNUmberGroupRow => lPhoneNUmberGroupRow["ModifiedOn"]).ToList();

                for (int j = 0; j < dupReportingLists.Count - 1; j++)
                {
                    var dupReportingRow = dupReportingLists[j];

                    // modify dupReportingRow["Reporting"] before saving
                    var starReporting = "*";
                    // starReporting starts as one star and gains j + 1 more, so position 0 gets
                    // two stars and position 1 three: three rows with Reporting 100 become 100**,
                    // 100*** and 100.
                    for (int reportingIndex = 0; reportingIndex <= j; reportingIndex++)
                    {
                        starReporting += '*';
                    }

                    var modifiedReportingvalue = dupReportingRow["Reporting"] + starReporting;
                    dupReportingRow["Reporting"] = modifiedReportingvalue;

                    // log the details
                    jaltaRen.Framework.Common.Logging.Logger.Log(
                        jaltaRen.Framework.Common.Logging.Level.Warning,
                        "Duplicate Phone Number Group Reporting detected - Renaming  Phone Number Group with Reporting: {0}",
                        modifiedReportingvalue);
                }
            }
        }
    }
}
