/*
 * Upgrades a backup from v10.1 to v10.2 with four steps that Transform runs in order. It moves the
 * active-language variable into the System category and adds the ShowDayOfWeek chat variable. It
 * adds the default chat email transcript subroutine if the backup has none, and adds tenant
 * columns to the database connection table. rawData is only read, to test what the backup already
 * held; every change goes into transformedData. The last two steps catch and log their own
 * exceptions.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transforms data necessary for the upgrade from v10.1 to v10.2.
    /// </summary>
    internal class Version10_2Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 10.2.0.0");

            ChangeLanguageVariableCategory(transformedData);
            CreateCloudlinkChatVariable(transformedData);
            CreateDefaultChatEmailTranscriptSubroutine(rawData, transformedData);
            SetDefaultAuthentictionForCRMProvider(rawData, transformedData);
        }

        private void ChangeLanguageVariableCategory(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Changing Language variable category from Voice to System");
            if (aTransformedData.Tables.Contains(TableName.tblConfig_VWM_Variables.ToString()))
            {
                DataRow variable = aTransformedData.Tables[TableName.tblConfig_VWM_Variables.ToString()].AsEnumerable().FirstOrDefault(
                    c => c.Field<System.Guid>("Pkey") == SystemVariableConstants.CallVariableMapping[SystemVariableConstants.ActiveLanguage]);
                if (variable != null)
                {
                    // Unlike the CaseId steps in the feature-pack transformers, this sets both the
                    // Category text and the numeric CategoryType, keeping the two columns in step.
                    variable["Category"] = CategoryType.System.ToString();
                    variable["CategoryType"] = (short)CategoryType.System;
                }
            }
        }

        private void CreateCloudlinkChatVariable(DataSet aTransformedData)
        {
            Logger.Log(this, Level.Info, "Creating chat system variable for 'ShowDayOfWeek' Cloudlink chat option");
            // Runs on every upgrade, new installs included, with no check here for an existing
            // variable; the arguments pass to TransformUtil.CreateVariable as they stand.
            TransformUtil.CreateVariable(aTransformedData, ChatVariableConstants.ShowDayOfWeek, VariableType.Boolean, CategoryType.Misc, "ShowDayOfWeekDescription", "Chat", true, DateFormatType.None, TimeFormatType.None, false, true);
        }

        private void CreateDefaultChatEmailTranscriptSubroutine(DataSet aRawData, DataSet aTransformedData)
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
                    Logger.Log(Level.Error, "Failed to create Default Chat Email Transcript Subroutine - The table " + TableName.tblConfig_VWM_Subroutine.ToString() + " does not exist");
                    return;
                }

                string defaultWorkflowName = DefaultWorkflowProvider.GetWorkflowName(DefaultWorkflowProvider.DefaultWorkflow.SubroutineChatResponseEmailTranscript);

                // Existence is checked in rawData, the backup as it was, while creation below goes
                // into transformedData.
                DataRow existingWorkflow = aRawData.Tables[TableName.tblConfig_VWM_Subroutine.ToString()].Select(string.Format("Name = '{0}'", defaultWorkflowName)).FirstOrDefault();

                if (existingWorkflow == null)
                {
                    Logger.Log(Level.Info, "CreateDefaultChatEmailTranscriptSubroutine - Creating Subroutine '{0}' ...", defaultWorkflowName);
                    // Created with a new GUID and the ChatResponseEmailTranscript workflow type,
                    // rather than DefaultSubroutine as in the v10.0 step.
                    TransformerChain.CreateDefaultWorkflow(aTransformedData, Guid.NewGuid(), DefaultWorkflowProvider.DefaultWorkflow.SubroutineChatResponseEmailTranscript, WorkflowType.ChatResponseEmailTranscript, TableName.tblConfig_VWM_Subroutine.ToString());
                }
                else
                {
                    Logger.Log(Level.Info, string.Format("CreateDefaultChatEmailTranscriptSubroutine - Skipping Creating '{0}', it already exists!", defaultWorkflowName));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown, so the CRM step still runs.
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Adds IsTenantIDRequired (bool) and TenantId (string) columns when they are absent.
        /// Existing rows get DBNull in both, and no values are set here, unlike the AuthType
        /// defaults in the v10.0 step.
        /// </summary>
        private void SetDefaultAuthentictionForCRMProvider(DataSet aRawData, DataSet aTransformedData)
        {
            try
            {
                // The string indexer returns null for a missing table, so if either table is
                // absent the step logs an error and stops.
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

                // Each column is checked first because DataColumnCollection.Add throws
                // DuplicateNameException for a name that is already present.
                if (!transformedDataDBConnectionTable.Columns.Contains("IsTenantIDRequired"))
                {
                    var column = new DataColumn("IsTenantIDRequired", typeof(bool));
                    transformedDataDBConnectionTable.Columns.Add(column);
                    Logger.Log(this, Level.Info, string.Format("Add IsTenantIDRequired column in {0}.", TableName.tblConfig_VWM_DBConnection.ToString()));
                }

                if (!transformedDataDBConnectionTable.Columns.Contains("TenantId"))
                {
                    var column = new DataColumn("TenantId");
                    transformedDataDBConnectionTable.Columns.Add(column);
                    Logger.Log(this, Level.Info, string.Format("Add TenantId column in {0}.", TableName.tblConfig_VWM_DBConnection.ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
    }
}
