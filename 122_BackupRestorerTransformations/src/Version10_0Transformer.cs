/*
 * Applies the v9.0 to v10.0.0 upgrade steps to a restored backup, reading the old data in rawData
 * and editing the new-schema copy in transformedData. Transform runs three steps in fixed order.
 * It adds the default inbound SMS voice callback subroutine when the backup lacks one. It moves
 * the data analytics flags from name/value settings rows into columns of the enterprise table. It
 * adds authentication columns to the database connection table, with defaults for NetSuite
 * connections. Each step skips its work when a table it needs is absent. Only the subroutine step
 * catches and logs exceptions, so failures in the other two reach the caller.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transforms data necessary for the upgrade from v9.0 to v10.0.0.
    /// </summary>
    internal class Version10_0Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 10.0.0.0");
            // The existence check inside this step reads rawData, while the new subroutine is
            // written to transformedData.
            CreateDefaultInboundSMSVoiceCallbackSubroutine(rawData, transformedData);
            MigrateConsolidateReportingSettings(transformedData);
            SetDefaultAuthentictionForNetSuiteDataProvider(rawData, transformedData);
        }

        /// <summary>
        /// Migrates and consolidates data analytics reporting settings into the enterprise configuration.
        /// </summary>
        private void MigrateConsolidateReportingSettings(DataSet aTransformedData)
        {
            Logger.Log(this, Level.Info, "MigrateConsolidateReportingSettings");

            string configTable = "ApplicationConfigurationSettings";
            string grpSection = "SectionGroup";
            string colName = "Name";
            string colValue = "Value";
            // Settings rows must match both this section group and the setting name, so settings
            // with the same name in other groups are ignored.
            string balDotDA = "jaltaRen.BAL.DataAnalysis.Properties.Settings";

            // All four sub-settings begin with this name, which the StartsWith filter below relies
            // on.
            string featureID = "EnableDataAnalytics";
            string featureSummaryManual = "EnableDataAnalyticsManualSummary";
            string featureSummaryNightly = "EnableDataAnalyticsNightlySummary";
            string featureKeepCallEvents = "EnableDataAnalyticsKeepCallEvents";
            string featureKeepFeatureEvents = "EnableDataAnalyticsKeepFeatureEvents";

            bool featureStatus = false, manual = false, nightly = false, keepCallEvents = false;

            // Check that the table exists in the transformed backup (the one with the new DB schema).
            if (aTransformedData.Tables.Contains(configTable))
            {
                DataTable tblConfig = aTransformedData.Tables[configTable];
                // Only the first matching row counts. A DBNull value becomes an empty string and
                // so reads as disabled, and the ToUpper comparison accepts any casing, such as
                // "true" or "True".
                DataRow dr = tblConfig.AsEnumerable().FirstOrDefault(s => s[grpSection].ToString() == balDotDA && s[colName].ToString() == featureID);
                if (dr != null && dr[colValue].ToString().ToUpper() == "TRUE")
                {
                    featureStatus = true;
                }

                // With the master flag off nothing changes: the settings rows stay, and the
                // enterprise columns keep whatever values they already had.
                if (!featureStatus)
                {
                    Logger.Log(Level.Debug, string.Format("MigrateConsolidateReportingSettings Feature is not enabled. Nothing to migrate."));
                    return;
                }

                //Get settings from backup table for reporting records
                List<DataRow> rows = tblConfig.AsEnumerable().Where(s => s[grpSection].ToString() == balDotDA && s[colName].ToString().StartsWith(featureID)).ToList();
                foreach (DataRow row in rows)
                {
                    // Each flag starts false and can only turn true, so among duplicate rows any
                    // TRUE wins; for example, nightly rows FALSE then TRUE give nightly = true.
                    if (row[colName].ToString() == featureSummaryManual && !manual && row[colValue].ToString().ToUpper() == "TRUE")
                    {
                        manual = true;
                    }
                    if (row[colName].ToString() == featureSummaryNightly && !nightly && row[colValue].ToString().ToUpper() == "TRUE")
                    {
                        nightly = true;
                    }
                    if (row[colName].ToString() == featureKeepCallEvents && !keepCallEvents && row[colValue].ToString().ToUpper() == "TRUE")
                    {
                        keepCallEvents = true;
                    }
                }

                //Update new table columns with values from old settings
                if (aTransformedData.Tables.Contains("tblEnterpriseConfig_Enterprise"))
                {
                    DataTable dt = aTransformedData.Tables["tblEnterpriseConfig_Enterprise"];
                    // Only the first row is written. featureStatus is always true here because the
                    // disabled case returned earlier. An empty table makes Rows[0] throw
                    // IndexOutOfRangeException.
                    dt.Rows[0][featureID] = featureStatus;
                    dt.Rows[0]["EnableDataAnalyticsManualSummary"] = manual;
                    dt.Rows[0]["EnableDataAnalyticsNightlySummary"] = nightly;
                    dt.Rows[0]["EnableDataAnalyticsKeepCallEvents"] = keepCallEvents;
                }

                // Remove the settings values from the Properties table
                foreach (DataRow row in rows)
                {
                    // The loop walks the list built earlier, not the table's Rows, so rows can be
                    // removed without altering the collection being enumerated. Every matched row
                    // except EnableDataAnalyticsKeepFeatureEvents is removed, including the master
                    // flag row.
                    if (!row[colName].Equals(featureKeepFeatureEvents))
                    {
                        // Rows.Remove takes the row out of the table at once instead of marking it
                        // Deleted.
                        aTransformedData.Tables[configTable].Rows.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// Adds AuthType, AccessTokenId and AccessTokenSecret to the transformed connection table
        /// when they are absent. It then fills AuthType only if the backup had connection rows but
        /// no AuthType column.
        /// </summary>
        private void SetDefaultAuthentictionForNetSuiteDataProvider(DataSet aRawData, DataSet aTransformedData)
        {
            // DataTableCollection's string indexer returns null for an unknown table name, which
            // the null checks below rely on.
            var transformedDataDBConnectionTable = aTransformedData.Tables[TableName.tblConfig_VWM_DBConnection.ToString()];
            var rawDataDBConnectionTable = aRawData.Tables[TableName.tblConfig_VWM_DBConnection.ToString()];
            if (transformedDataDBConnectionTable == null)
            {
                Logger.Log(this, Level.Error, string.Format("{0} is NULL in transformedData.", TableName.tblConfig_VWM_DBConnection.ToString()));
                return;
            }
            if (rawDataDBConnectionTable == null)
            {
                Logger.Log(this, Level.Error, string.Format("{0} is NULL in aRawData.", TableName.tblConfig_VWM_DBConnection.ToString()));
                return;
            }

            if (!transformedDataDBConnectionTable.Columns.Contains("AuthType"))
            {
                // AuthType is typed Int32 so the enum values cast to int below fit; the token
                // columns default to string. Rows already present get DBNull in each new column.
                var column = new DataColumn("AuthType", typeof(Int32));
                transformedDataDBConnectionTable.Columns.Add(column);
                Logger.Log(this, Level.Info, string.Format("Add AuthType column in {0}.", TableName.tblConfig_VWM_DBConnection.ToString()));
            }

            if (!transformedDataDBConnectionTable.Columns.Contains("AccessTokenId"))
            {
                var column = new DataColumn("AccessTokenId");
                transformedDataDBConnectionTable.Columns.Add(column);
                Logger.Log(this, Level.Info, string.Format("Add AccessTokenId column in {0}.", TableName.tblConfig_VWM_DBConnection.ToString()));
            }

            if (!transformedDataDBConnectionTable.Columns.Contains("AccessTokenSecret"))
            {
                var column = new DataColumn("AccessTokenSecret");
                transformedDataDBConnectionTable.Columns.Add(column);
                Logger.Log(this, Level.Info, string.Format("Add AccessTokenSecret column in {0}.", TableName.tblConfig_VWM_DBConnection.ToString()));
            }

            // When the backup already had an AuthType column, its values are kept as restored. An
            // empty backup table also leaves the new column unfilled.
            if (rawDataDBConnectionTable.Rows.Count > 0 && !rawDataDBConnectionTable.Columns.Contains("AuthType"))
            {
                foreach (DataRow dr in transformedDataDBConnectionTable.Rows)
                {
                    // The unboxing cast requires DriverType to hold an Int32, so a DBNull there
                    // throws, and this method does not catch it.
                    if ((int)dr["DriverType"] == (int)jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.NetSuite)
                    {
                        // NetSuite connections get Basic authentication and every other driver
                        // type gets None, so no row keeps a DBNull AuthType.
                        dr["AuthType"] = (int)jaltaRen.Common.DynamicAuthenticationType.Basic;
                        Logger.Log(this, Level.Info, "Set AuthType to Basic (1).");
                    }
                    else
                    {
                        dr["AuthType"] = (int)jaltaRen.Common.DynamicAuthenticationType.None;
                        Logger.Log(this, Level.Info, "Set AuthType to None (0).");
                    }
                }
            }
        }

        private void CreateDefaultInboundSMSVoiceCallbackSubroutine(DataSet aRawData, DataSet aTransformedData)
        {
            try
            {
                // On a new install the step stops here and creates nothing.
                if (TransformerChain.IsNewInstall)
                {
                    return;
                }

                if (!aRawData.Tables.Contains(TableName.tblConfig_VWM_Subroutine.ToString()))
                {
                    Logger.Log(Level.Error, "Failed to create Default Inbound SMS Voice Callback Subroutine - The table " + TableName.tblConfig_VWM_Subroutine.ToString() + " does not exist");
                    return;
                }

                string defaultWorkflowName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineDefaultInboundSMSVoiceCallback);

                // DataTable.Select matches the default workflow name against the Name column of
                // the backup's own subroutine table.
                DataRow existingWorkflow = aRawData.Tables[TableName.tblConfig_VWM_Subroutine.ToString()].Select(string.Format("Name = '{0}'", defaultWorkflowName)).FirstOrDefault();

                if (existingWorkflow == null)
                {
                    Logger.Log(Level.Info, "CreateDefaultInboundSMSVoiceCallbackSubroutine - Creating Subroutine '{0}' ...", defaultWorkflowName);
                    // Created in transformedData with a new GUID on each run, as a
                    // DefaultSubroutine workflow.
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, Guid.NewGuid(), DefaultWorkflowProvider.DefaultWorkflow.SubroutineDefaultInboundSMSVoiceCallback, WorkflowType.DefaultSubroutine, TableName.tblConfig_VWM_Subroutine.ToString());
                }
                else
                {
                    Logger.Log(Level.Info, string.Format("CreateDefaultInboundSMSVoiceCallbackSubroutine - Skipping Creating '{0}', it already exists !", defaultWorkflowName));
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so Transform still goes on to the reporting
                // and NetSuite steps.
                Logger.Log(ex);
            }
        }
    }
}
