/*
 * Upgrades a restored configuration backup by editing aTransformedData in place, using aRawData as
 * the read-only pre-upgrade snapshot that several steps consult by matching Pkey. Transform runs a
 * fixed sequence of steps. Dictionaries created at its top are handed to those steps, so ID
 * mappings recorded by one step are visible to the steps called after it. For that reason the call
 * order is part of the contract. Some steps catch and log their own exceptions, while others let
 * exceptions escape Transform. Report steps rebuild RDL and flexible-report parameters from the
 * raw subscription rows, read an RDL-to-standard-report map live from SQL, and rewrite flexible
 * report definition files on disk after backing them up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BackupRestorer.Properties;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Utilities;
using jaltaRen.Framework.Common.Data;

namespace BackupRestorer.Transformations
{
    internal partial class Version7_0Transformer : TransformerBase
    {
        #region constants
        /// <summary>
        /// Table and column names shared by the steps below; a wrong literal here only surfaces at
        /// run time, as a null table or a missing-column exception.
        /// </summary>
        private const string cMediaServerTable = "tblEnterpriseConfig_Node";
        private const string cNodeAlarmTable = "tblEnterpriseConfig_Node_AlarmRules";
        private const string cScheduleColumnName = "FKSchedule";
        private const string cAlarmRuleColumnName = "FKAlarmRule";
        /// <summary>
        /// Read and repaired by FixDefaultDataAlarmTimeOutMinutesValueOnMediaServers on every row
        /// of cMediaServerTable.
        /// </summary>
        private const string cDataTimeOutMinutesColumnName = "DataAlarmTimeOutMinutes";
        private const string cPKey = "PKey";
        private const string columnIsHistorical = "IsHistorical";
        private const string columnFKNode = "FKNode";
        private const string cUpiqPromptPositionTable = "tblConfig_VWM_Upiq_PositionPromptMapping";
        private const string cSubroutineTable = "tblConfig_VWM_Subroutine";
        private const string cWorkflowTable = "tblConfig_VWM_Callflow";
        private const string cUpiqSettingsTable = "tblConfig_VWM_Upiq_Settings";
        private const string cBusinessScheduleTable = "tblConfig_Schedule";
        private const string cAgentTable = "tblConfig_Agent";
        private const string cAgentGroupTable = "tblConfig_AgentGroup";
        private const string cAgentGroupMembersTable = "tblConfig_AgentGroupMembers";
        private const string cQueueTable = "tblConfig_Queue";
        private const string cQueueMembersTable = "tblConfig_QueueAgentGroupMembers";
        private const string mSmtpServerTableName = "tblSmtpServers";
        /// <summary>
        /// Audit value written to CreatedBy and ModifiedBy of rows this upgrade inserts, such as
        /// the make-busy code added by AddMissingMakeBusyCodes.
        /// </summary>
        private const string createdBy = "MCC Upgrade";
        private const string cDatabaseProviderColumnServerName = "ServerName";
        private const string cDatabaseProvider = "tblConfig_Vwm_DBConnection";
        /// <summary>
        /// Relative path appended to the enterprise IP address by UpdateDefaultProviderPath; only a
        /// provider whose ServerName equals that exact UNC path is moved to cNewDatabaseServerName.
        /// </summary>
        private const string cDatabaseServerName = "IvrDirectory\\OutboundSample.xlsx";
        private const string cNewDatabaseServerName = "IvrDirectory\\Sample Callflows\\OutboundSample.xlsx";
        private const string cUpiqLastPositionReportedVariable = "77c66fca-86da-4659-bf51-71eccea5c8be";
        private const string cUpiqLastExpectedWaitTimeVariable = "b169e36b-4fe7-420c-8883-411c3ae2c250";

        #region for createReport workflow
        /// <summary>
        /// Literal element tags of report definition markup. mTable and mTotalTable carry the Name
        /// attribute, so each one denotes one specific named table element rather than any table.
        /// </summary>
        private const string mBody = "<Body>";
        private const string mEndBody = "</Body>";
        private const string mReportItems = "<ReportItems>";
        private const string mEndReportItems = "</ReportItems>";
        private const string mHeader = "<Header>";
        private const string mEndHeader = "</Header>";
        private const string mPageHeader = "<PageHeader>";
        private const string mEndPageHeader = "</PageHeader>";
        private const string mTableColumns = "<TableColumns>";
        private const string mEndTableColumns = "</TableColumns>";
        private const string mTableColumn = "<TableColumn>";
        private const string mTable = "<Table Name=\"Main\">";
        private const string mEndTable = "</Table>";
        private const string mBorderWidth = "<BorderWidth>";
        private const string mEndBorderWidth = "</BorderWidth>";
        private const string mTotalTable = "<Table Name=\"Total\">";
        private const string mStyle = "<Style>";
        private const string mEndStyle = "</Style>";
        #endregion

        #endregion
        /// <summary>
        /// Runs every upgrade step in a fixed order. Reordering is not neutral: later steps read
        /// columns that earlier steps write, such as ReportParameters and FKReport on
        /// tblReport_Base.
        /// </summary>
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            // Create a list of removed devices
            List<Guid> lRemovedDevices = new List<Guid>();
            // The maps start empty. The same instances are passed to several steps in turn, so
            // anything an earlier step records can be read by a later one.
            Dictionary<Guid, Guid> lQueuesCreatedFromLegacyWorkflows = new Dictionary<Guid, Guid>();
            Dictionary<Guid, int> lUpiqPositionPromptValues = new Dictionary<Guid, int>();
            Dictionary<Guid, int> lMediaPositionValues = new Dictionary<Guid, int>();
            Dictionary<Guid, int> lStartReportingAtPositionValues = new Dictionary<Guid, int>();
            Dictionary<Guid, Guid> lNodesToQueues = new Dictionary<Guid, Guid>();
            Dictionary<Guid, Guid> lOriginalScheduleIdsToDefaultScheduleIds = new Dictionary<Guid, Guid>();
            Dictionary<Guid, Guid> lPreUpgradeScheduleIdsToDefaultScheduleIds = new Dictionary<Guid, Guid>();
            Dictionary<Guid, Guid> lOriginalQueueIDsToNewQueueIDs = new Dictionary<Guid, Guid>();
            Dictionary<DataRow, KeyValuePair<DataRow, WorkflowType>> lPreparedCallbackInboudFlowWorkflowMapper = new Dictionary<DataRow, KeyValuePair<DataRow, WorkflowType>>();

            // Deprecated alarm rows are removed before any other step runs.
            RemoveDeprecatedAlarms(aTransformedData);

            ConvertFormatCurrencyTypeSpellingMistake(aRawData, aTransformedData);
   
            // Receives most of the shared maps, so it must run before the steps that take the same
            // maps later in this method.
            UpgradeMcc(aRawData, aTransformedData, lRemovedDevices, lQueuesCreatedFromLegacyWorkflows, lUpiqPositionPromptValues, lMediaPositionValues, lStartReportingAtPositionValues, lMediaPositionValues, lNodesToQueues, lOriginalQueueIDsToNewQueueIDs, lPreparedCallbackInboudFlowWorkflowMapper);

            TransformUtil.CopyOrandaMusicOnHoldTableData(aRawData, aTransformedData);

            ConvertStandardReports(aRawData, aTransformedData);

            ConvertExtensionTypeCallbacksToOutbound(aTransformedData);

            UpdateRetiredSpectrumSecurityReportList(aTransformedData);

            MoveNodeAlarmValuesToNodeTable(aRawData, aTransformedData);

            MoveToNewContactTables(aRawData, aTransformedData);

            CreateSystemCallVariables(aTransformedData);

            EditDefaultBusinessSchedulesToHaveStaticGuids(aTransformedData, lPreUpgradeScheduleIdsToDefaultScheduleIds);

            // Report type IDs handed to RetireReports as a single list; adding a type here retires
            // it in the same pass.
            RetireReports(aTransformedData, new List<int>
            {
                (int)ReportType.Web_AgentGroupActivityReport_OLD,
                (int)ReportType.Web_AgentParticipationReport_OLD,
                (int)ReportType.Web_AgentPerformanceReport_OLD,
                (int)ReportType.Web_AutomaticCallDistributionReport_OLD,
                (int)ReportType.ExceptionReport_OLD,
                (int)ReportType.SCXMLWorkflowReport_OLD,
                (int)ReportType.PhoneAgentMovementLogReport_OLD,
                (int)ReportType.AgentReplicationFileReport_OLD,
                (int)ReportType.FlexibleReportsOrReportTemplates_OLD,
                (int)ReportType.AutomaticQueueReport_OLD
            });

            //Converting callbacks to work with Elderix CC in 8.0
            if (TransformUtil.GetLicenseInformation().IsLicensedForElderixCC)
            {
                // The steps in this block run only when the licence check passes. Unlicensed
                // systems skip them, including the only place in Transform where both schedule
                // maps are passed together.
                CreateDefaultElderixWorkflows(aTransformedData);

                ShowCallbackOutboundCallflow(aTransformedData);

                //Generate Queue Callback workflow for migrated callbackplan queues.
                GenerateMigratedQueueCallbackWorkflow(aRawData, aTransformedData);

                //Replace callbackplans for queues with callback workflows.
                ConvertCallbackPlansToCallbackWorkflows(aRawData, aTransformedData, lPreUpgradeScheduleIdsToDefaultScheduleIds, lOriginalScheduleIdsToDefaultScheduleIds);

                UpgradeUpiqWorkflows(aRawData, aTransformedData);

                MigrateQueueControlValuesToBaseQueueTable(aRawData, aTransformedData);
            }

            // Runs whatever the licence state, so it must not rely on work done only inside the
            // licensed block.
            ConvertVoiceAgentGroups(aTransformedData); 

            UpdateCallbackRequestTable(aRawData, aTransformedData, lOriginalScheduleIdsToDefaultScheduleIds);

            UpdateCallbackAbandonsOnEnterprise(aRawData, aTransformedData, lOriginalScheduleIdsToDefaultScheduleIds);

            UpdateCallbackAbandonsOnQueue(aRawData, aTransformedData, lOriginalScheduleIdsToDefaultScheduleIds);

            SetAgentPreviewForMCCMediaSAerver(aTransformedData);
            // Some of our transformation tried to act on unmanaged data, which no longer exists.
            RemoveOrphanAgentsFromAgentGroups(aTransformedData);

            CreateDefaultWorkLoadAndAssignToPremiumEmployee(aTransformedData);

            ChangeSystemVariableVisibility(aTransformedData);

            ConvertXomlToXamlFromDB(aRawData, aTransformedData);

            DisassociateSiteWithSMTPServers(aTransformedData);

            MakeChangesToSX200MediaServers(aTransformedData);

            SetMediaServerControllerForMediaServer(aTransformedData);

            UpdateAppValueType(aTransformedData);
            // Receives the same schedule map as the callback updates above, after they have run.
            Convert60Workflows(aRawData, aTransformedData, lOriginalScheduleIdsToDefaultScheduleIds);

            // Must run before ConfirmQueueAndGroupAccountCodeForEmail and
            // FixScheduledMultiSelectDevicesReportParameter, because it writes the FKReport and
            // ReportParameters values those two steps then adjust.
            ConvertExistingRDLReports(aRawData, aTransformedData);

            FixReportScheduleWithInvalidEmailAddress(aTransformedData);

            ConfirmQueueAndGroupAccountCodeForEmail(aTransformedData);

            AddMissingMakeBusyCodes(aTransformedData);

            // Must precede UpdateFlexRDL and the MultiSelectDevices rename, which act on the
            // flexible-report rows and parameters this step rewrites.
            ConvertExistingFlexReports(aRawData, aTransformedData);

            UpdateFlexRDL(aTransformedData);

            // Sets four threshold columns (minor and major value, minor and major type) for each
            // of two alarms, with identical values for both alarms.
            UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmPortOutOfService, "MinorThresholdValue", 0);
            UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmPortOutOfService, "MajorThresholdValue", 1);
            UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmPortOutOfService, "MinorThresholdType", -1);
            UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmPortOutOfService, "MajorThresholdType", 0);
            UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmWorkflowFailedToExecute, "MinorThresholdValue", 0);
            UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmWorkflowFailedToExecute, "MajorThresholdValue", 1);
            UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmWorkflowFailedToExecute, "MinorThresholdType", -1);
            UpdateDefaultAlarmThresholdValue(aTransformedData, AlarmIdentifiers.VwmWorkflowFailedToExecute, "MajorThresholdType", 0);

            UpdateDefaultProviderPath(aTransformedData);

            FixDefaultDataAlarmTimeOutMinutesValueOnMediaServers(aTransformedData);

            FixDuplicateServerNames(aTransformedData);

            // Runs after both report conversions, so parameters those conversions wrote under the
            // name MultiSelectDevices are also renamed.
            FixScheduledMultiSelectDevicesReportParameter(aTransformedData);

            UpdateScheduleRunNextDate(aTransformedData);
        }

        /// <summary>
        /// Relabels the local computer's enterprise row: only rows whose ComputerName matches this
        /// machine (compared after lower-casing both sides) and whose AppTypeValue is MainServer
        /// are changed to AppType.Main. Failures are logged as Critical and swallowed, so Transform
        /// continues.
        /// </summary>
        private static void UpdateAppValueType(DataSet aDataSet)
        {
            Logger.Log(Level.Debug, "Checking for main server to update apptypevalue to 0");
            try
            {
                // If the table is absent, nothing is changed.
                if (aDataSet.Tables.Contains("tblEnterprise_Computer"))
                {
                    // The filter is evaluated lazily during the loop. Assigning a column value
                    // adds or removes no rows, so changing rows while enumerating them is fine
                    // here.
                    foreach (
                        var row in aDataSet.Tables["tblEnterprise_Computer"].Rows.OfType<DataRow>()
                            .Where(
                                row =>
                                    row["ComputerName"].ToString().ToLower() ==
                                    jaltaRen.BAL.Settings.Common.ComputerName.ToLower() && AppType.MainServer == (AppType)row["AppTypeValue"]))
                    {
                        Logger.Log(Level.Debug, "Setting AppTypeValue to 0 for computer {0}", jaltaRen.BAL.Settings.Common.ComputerName);
                        row["AppTypeValue"] = AppType.Main;  
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "Exception caught while updating apptypevalue: {0}", ex);

            }
        }

        /// <summary>
        /// Looks up each of two alarm rows by Pkey and removes the first match. The lookup table is
        /// fetched outside the try, but a missing table fails at alarms.Rows inside it. That
        /// exception, or a non-Guid Pkey, is logged and also skips the second removal when the
        /// first lookup throws.
        /// </summary>
        private static void RemoveDeprecatedAlarms(DataSet aDataSet)
        {
            DataTable alarms = aDataSet.Tables["tblConfig_Alarm"];
            try
            {
                DataRow outboundPortAlarmRow = alarms.Rows.Cast<DataRow>().FirstOrDefault(row => (Guid)row["Pkey"] == AlarmIdentifiers.VwmInsufficientCallbackPorts);
                if (outboundPortAlarmRow != null)
                {
                    Logger.Log(Level.Debug, "Deprecated ALM0016 is found.  Removing it.");
                    // Remove takes the row out of the collection immediately rather than leaving
                    // it in the Deleted state.
                    alarms.Rows.Remove(outboundPortAlarmRow);
                }
                else
                {
                    Logger.Log(Level.Debug, "Deprecated ALM0016 is not found.");
                }

                DataRow insufficientCallbackPortsRow = alarms.Rows.Cast<DataRow>().FirstOrDefault(row => (Guid)row["Pkey"] == AlarmIdentifiers.VwmInsufficientOutboundPorts);
                if (insufficientCallbackPortsRow != null)
                {
                    Logger.Log(Level.Debug, "Deprecated ALM0116 is found.  Removing it.");
                    alarms.Rows.Remove(insufficientCallbackPortsRow);
                }
                else
                {
                    Logger.Log(Level.Debug, "Deprecated ALM0116 is not found.");
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Critical, "Exception caught while attempting to remove deprecated alarms: {0}", exception);
            }
        }

        /// <summary>
        /// Replaces any timeout below 1 minute with 5. Example: 0 becomes 5 and -3 becomes 5, while
        /// 1 is left as is. There is no try here, so a null value in the column makes the int cast
        /// throw out of Transform.
        /// </summary>
        private static void FixDefaultDataAlarmTimeOutMinutesValueOnMediaServers(DataSet aTransformedData)
        {
            foreach (var node in aTransformedData.Tables[cMediaServerTable].Rows.Cast<DataRow>().Where(node => (int)node[cDataTimeOutMinutesColumnName] < 1))
            {
                node[cDataTimeOutMinutesColumnName] = 5;
            }
        }

        /// <summary>
        /// Keeps the first occurrence of each ComputerName and renames later duplicates in row
        /// order. Example: rows A, A, A become A, A_2, A_3. A later row already named A_2 then
        /// becomes A_2_2. The comparison is case-sensitive, so "a" and "A" both survive.
        /// </summary>
        private static void FixDuplicateServerNames(DataSet aTransformedData)
        {
            Logger.Log(Level.Debug, "Checking for duplicate server names");
            try
            {
                if (aTransformedData.Tables.Contains("tblEnterprise_Computer"))
                {
                    List<string> computerNames = new List<string>();
                    foreach (DataRow row in aTransformedData.Tables["tblEnterprise_Computer"].Rows)
                    {
                        Logger.Log(Level.Debug, "Checking for duplicates for {0}", row["ComputerName"]);
                        bool nameExists = false;
                        // Same test as computerNames.Contains: compares against every name already
                        // kept. Two null names count as equal, and the second null is renamed "_2"
                        // because a null formats as empty.
                        computerNames.ForEach(cpu => { if (String.Equals(cpu, row["ComputerName"] as String)) { nameExists = true; } });
                        if (nameExists)
                        {
                            var temp = row["ComputerName"] as string;
                            row["ComputerName"] = GenerateUniqueName(row["ComputerName"] as string, computerNames, 2);
                            Logger.Log(Level.Debug, "setting computername {0} to {1}", temp, row["ComputerName"]);
                        }
                        // Adds the final, possibly renamed, value so that later rows are checked
                        // against it.
                        computerNames.Add(row["ComputerName"] as String);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Critical, "Exception caught while attempting to fix duplicate server names: {0}", exception);
            }
        }

        /// <summary>
        /// Appends "_n", starting at the given n and counting up, until the result is not among the
        /// names kept so far. Example: "A" with A_2 taken tries A_2, then returns A_3. Only earlier
        /// rows are checked, and recursion depth grows with each taken suffix.
        /// </summary>
        private static string GenerateUniqueName(string computerName, List<string> computerNames, int duplicates)
        {
            string temporaryName = string.Format("{0}_{1}", computerName, duplicates);
            Logger.Log(Level.Debug, "Attempting to generate new name for {0} ({1})", computerName, temporaryName);
            if (!computerNames.Contains(temporaryName))
            {
                return temporaryName;
            }
            return GenerateUniqueName(computerName, computerNames, ++duplicates);
        }

        /// <summary>
        /// This method is used to change the system variables with supported visibility states after the upgrade.
        /// </summary>
        /// <param name="aTransformedData"></param>
        private static void ChangeSystemVariableVisibility(DataSet aTransformedData)
        {
            // Each listed name is matched exactly and case-sensitively against the Name column.
            // Only the first matching row is hidden. A missing name is logged as Critical and the
            // loop continues.
            Logger.Log(Level.Debug, "Changing system variable visibility");

            try
            {
                if (aTransformedData.Tables.Contains("tblConfig_VWM_Variables"))
                {
                    var variablesTable = aTransformedData.Tables["tblConfig_VWM_Variables"];
                    var listOfSupportedSystemVariables = new List<string>
                                        {
                                            "<<InviteCode>>",
                                            "<<Room>>",
                                            "<<MailServerId>>",
                                            "<<DeviceName>>",
                                            "<<GlobalCallId>>",
                                            "<<MediaId>>",
                                            "<<NodeId>>",
                                            "<<TokenId>>",
                                            "<<TextFrom>>",
                                            "<<Message>>",
                                            "<<TextTo>>",
                                            "<<CallbackOutboundWorkflowId>>",
                                            "<<CallbackReferenceId>>",
                                            "<<ManagementCollectedDigits>>",
                                            "<<PrimaryGlobalCallId>>",
                                            "<<SecondaryGlobalCallId>>"
                                        };

                    listOfSupportedSystemVariables.ForEach(var =>
                                                               {
                                                                   var varibleRow =
                                                                       variablesTable.Rows.Cast<DataRow>()
                                                                           .FirstOrDefault(r => r["Name"].ToString() == var);
                                                                   // A missing variable does not stop the loop, so the
                                                                   // remaining names are still processed.
                                                                   if (varibleRow != null)
                                                                   {
                                                                       varibleRow["IsVisible"] = false;
                                                                       Logger.Log(Level.Debug, "Setting {0} IsVisible to false", varibleRow.Field<string>("Name"));
                                                                   }
                                                                   else
                                                                   {
                                                                       Logger.Log(Level.Critical, "Could not find variable {0} ", var);
                                                                   }
                                                               });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "An error occurred while attempting to set the visiblity of system variables: {0}", ex);
            }
        }

        /// <summary>
        /// Moves the default database provider to the new sample location, but only if its
        /// ServerName equals exactly
        /// \\&lt;EnterpriseIPAddress&gt;\IvrDirectory\OutboundSample.xlsx. It then becomes
        /// \\&lt;EnterpriseIPAddress&gt;\IvrDirectory\Sample Callflows\OutboundSample.xlsx. A
        /// customised path or a null value fails the Equals test and is left alone.
        /// </summary>
        private static void UpdateDefaultProviderPath(DataSet aTransformedData)
        {
            var row = aTransformedData.Tables[cDatabaseProvider].Select(string.Format("{0} = '{1}'", cPKey, cDatabaseProviderID)).FirstOrDefault();
            if (row != null && row[cDatabaseProviderColumnServerName]
                                   .Equals(string.Format("\\\\{0}\\{1}",
                                       jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, cDatabaseServerName)))
            {
                row[cDatabaseProviderColumnServerName] = string.Format("\\\\{0}\\{1}",
                                       jaltaRen.BAL.Settings.Common.EnterpriseIPAddress, cNewDatabaseServerName);
            }
        }

        /// <summary>
        /// Inserts the overloaded make-busy code only when no row has Reporting value -4, so
        /// running the upgrade again adds no duplicate. Timestamps are in UTC.
        /// </summary>
        private static void AddMissingMakeBusyCodes(DataSet aTransformedData)
        {
            var makeBusyTable = aTransformedData.Tables["tblConfig_MakeBusyReasonCode"];
            var makeBusyCodeWith4 = makeBusyTable.SelectByColumn("Reporting", "-4").FirstOrDefault();
            if (makeBusyCodeWith4 == null)
            {
                var newRow = makeBusyTable.NewRow();
                newRow["Pkey"] = Guid.NewGuid();
                newRow["Name"] = Properties.Resources.MakeBusyOverloaded;
                newRow["Reporting"] = "-4";
                newRow["Auto_Programmed"] = 0;
                newRow["Last_Modified"] = DateTime.UtcNow;
                newRow["CreatedOn"] = DateTime.UtcNow;
                newRow["ModifiedOn"] = DateTime.UtcNow;
                newRow["ModifiedBy"] = createdBy;
                newRow["CreatedBy"] = createdBy;
                makeBusyTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Remaps two report IDs: 790 becomes Phone_AccountCodeSummaryByQueue, and 822 becomes
        /// Phone_AccountCodeSummaryByGroup. The filter admits only those two values, which is why
        /// the ternary can send every non-790 row to the group report.
        /// </summary>
        private static void ConfirmQueueAndGroupAccountCodeForEmail(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains("tblReport_Base"))
            {
                foreach (DataRow row in aTransformedData.Tables["tblReport_Base"].Select("FKReport in (790, 822)"))
                {
                    row["FKReport"] = (int)row["FKReport"] == 790 ? (int)ReportType.Phone_AccountCodeSummaryByQueue : (int)ReportType.Phone_AccountCodeSummaryByGroup;
                }
            }
        }

        /// <summary>
        /// Targets the literal text 'null' stored in the address column and replaces it with a real
        /// database null. Real nulls never match the = filter and are left as they are.
        /// </summary>
        private static void FixReportScheduleWithInvalidEmailAddress(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains("tblReport_Schedules"))
            {
                foreach (DataRow row in aTransformedData.Tables["tblReport_Schedules"].Select("ExcelDistEmailSpecifiedAddress = 'null'"))
                {
                    row["ExcelDistEmailSpecifiedAddress"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Parses each report's parameter string, renames a parameter found under
        /// MultiSelectDevices to FKDevices, and writes the string back. Reports without that
        /// parameter are not rewritten.
        /// </summary>
        private static void FixScheduledMultiSelectDevicesReportParameter(DataSet aTransformedData)
        {
            Logger.Log(Level.Debug, "Convert Report Parameter MultiSelectDevices to FKDevices");
            if (aTransformedData.Tables.Contains("tblReport_Base"))
            {
                foreach (DataRow reportRow in aTransformedData.Tables["tblReport_Base"].Rows)
                {
                    Parameters reportParameters = new Parameters();
                    // LoadContent's return value replaces the empty instance, so Find and ToString
                    // act on the parsed parameters.
                    reportParameters = reportParameters.LoadContent(reportRow["ReportParameters"].ToString());
                    ReportParameter parameter = reportParameters.Find("MultiSelectDevices");
                    if (parameter != null)
                    {
                        parameter.Name = "FKDevices";
                        reportRow["ReportParameters"] = reportParameters.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Convert every class of ExportReportJob / RDLReportJob to a single shared class SubmitRDLReportJob
        /// </summary>
        private static void ConvertExistingRDLReports(DataSet aRawData, DataSet aTransformedData)
        {
            // A report is converted only when all of these hold: exactly one raw row has the same
            // Pkey, that raw row has a non-null FKRDLReport, and exactly one submit-RDL job
            // references it. Otherwise the transformed row is left untouched.
            Logger.Log(Level.Debug, "Converting Existing RDL Reports to use the new reporting table schema.");
            if (aTransformedData.Tables.Contains("tblReport_Base"))
            {
                // Loaded once before the loop, so the database is queried once per upgrade rather
                // than once per report.
                Dictionary<string, int> rdlToStandardReportIDs = LoadRDLToStandardReportIDs();

                foreach (DataRow lStandardReportRow in aTransformedData.Tables["tblReport_Base"].Rows)
                {
                    if (aRawData.Tables.Contains("tblReport_Base"))
                    {
                        DataRow[] lRows = aRawData.Tables["tblReport_Base"].SelectByColumn("Pkey", lStandardReportRow[cPKey]);
                        DataRow lSubscriptionReportRow = lRows.Length == 1 ? lRows[0] : null;

                        if (lSubscriptionReportRow != null &&
                            aRawData.Tables["tblReport_Base"].Columns.Contains("FKRDLReport") &&
                            lSubscriptionReportRow["FKRDLReport"] != DBNull.Value &&
                            aRawData.Tables.Contains("tblReport_SubmitRDLReport"))
                        {
                            DataRow[] lReportJobRows = aRawData.Tables["tblReport_SubmitRDLReport"].SelectByColumn("FKBaseReport", lSubscriptionReportRow["Pkey"]);

                            if (lReportJobRows.Count() == 1)
                            {
                                DataRow lReportJob = lReportJobRows[0];

                                // Parameters are rebuilt from the job row and the report's output
                                // language, replacing what the transformed row held.
                                lStandardReportRow["ReportParameters"] = ConvertParameters(lReportJob, (int)lStandardReportRow["FKOutputLanguage"]);

                                // The key comes from the job row, not from the base row. It is
                                // upper-cased because the map keys are upper-cased when loaded,
                                // while a Guid's ToString yields lower case.
                                string lFKRDLReportKey = lReportJob["FKRDLReport"].ToString().ToUpper();
                                if (rdlToStandardReportIDs.ContainsKey(lFKRDLReportKey))
                                {
                                    // With no mapping, FKReport keeps its current value, but the
                                    // parameters and RequestDate are still changed.
                                    lStandardReportRow["FKReport"] = rdlToStandardReportIDs[lFKRDLReportKey];
                                }
                                lStandardReportRow["RequestDate"] = DBNull.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The standard report that each RDL report of this version stands for
        /// (tblRDL_Reports.SecurityReportID), keyed by the RDL report's upper-case Pkey, read from
        /// the configuration database that the backup is restored into.
        /// </summary>
        private static Dictionary<string, int> LoadRDLToStandardReportIDs()
        {
            // Reads from the live configuration database rather than from either DataSet. No
            // exception is caught, so a connection or query failure aborts Transform.
            var rdlToStandardReportIDs = new Dictionary<string, int>();
            using (var connection = jaltaRen.DataAccess.ConnectionUtilty.CreateConnection())
            using (var command = new System.Data.SqlClient.SqlCommand("select Pkey, SecurityReportID from tblRDL_Reports where SecurityReportID is not null", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Keys are upper-cased so lookups ignore case. If two rows share a Pkey,
                        // the later value overwrites the earlier one.
                        rdlToStandardReportIDs[reader["Pkey"].ToString().ToUpper()] = Convert.ToInt32(reader["SecurityReportID"]);
                    }
                }
            }
            return rdlToStandardReportIDs;
        }

        /// <summary>
        /// Backs up and cleans up the report definition file of every flexible report.
        /// </summary>
        private static void UpdateFlexRDL(DataSet aTransformedData)
        {
            // ToList takes a snapshot of the rows. A missing tblFlexibleReports table throws here,
            // since there is no guard.
            foreach (var flexReportRow in aTransformedData.Tables["tblFlexibleReports"].AsEnumerable().ToList())
            {
                string rdLocation = string.Empty;
                string sharedLocation = string.Empty;
                FileInfo flexDLFile = null;

                // A null location is treated as empty, so only the shared-folder fallback is
                // skipped for that row.
                rdLocation = flexReportRow["RDLocation"] != DBNull.Value ? flexReportRow["RDLocation"].ToString() : string.Empty;
                // FileInfo rejects malformed paths and the settings lookup can fail. Either error
                // is swallowed, leaving sharedLocation empty so that row falls back to nothing.
                try
                {
                    if (!string.IsNullOrWhiteSpace(rdLocation))
                    {
                        flexDLFile = new FileInfo(rdLocation);
                        sharedLocation = Path.Combine(SettingsManager.Instance.GetSettings().ESReportingSettings.SharedFlexFolder, flexDLFile.Name);
                    }
                }
                catch
                {
                }

                // Prefers the stored path when that file exists, otherwise the same file name
                // under the shared flex folder. Example: a missing C:\old\Sales.rdl falls back to
                // <SharedFlexFolder>\Sales.rdl.
                string filePath = !string.IsNullOrWhiteSpace(rdLocation) && File.Exists(rdLocation) ? rdLocation : sharedLocation;

                if (!String.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {
                    // The backup is taken before the file is rewritten. The path BackUpFile
                    // returns is passed in first, and the file's own path is passed as the second
                    // argument.
                    string tempFilePath = BackUpFile(filePath);
                    CleanUpAndSaveFile(tempFilePath, filePath);
                }
            }
        }

        /// <summary>
        /// Convert every class of ExportReportJob / FlexibleReportJob to use the new tblReport tables.
        /// </summary>
        private static void ConvertExistingFlexReports(DataSet aRawData, DataSet aTransformedData)
        {
            // Rebuilds the parameters and date range of each flexible report from its raw
            // submit-flexible-report row. The whole step is skipped when the raw tblReport_Base
            // already has a ReportParameters column.
            Logger.Log(Level.Debug, "Converting Existing Flex Reports to use the new reporting table schema.");

            bool isFlexReportConverted = false;
            if (
                    aRawData.Tables.Contains("tblReport_Base") &&
                    aRawData.Tables["tblReport_Base"].Columns.Contains("ReportParameters"))
            {
                Logger.Log(Level.Warn, "The database has already converted flex reports. Table tblReport_Base already has a ReportParameters column.");
                isFlexReportConverted = true;
            }

            if (!isFlexReportConverted)
            {
                if (aTransformedData.Tables.Contains("tblReport_Base"))
                {
                    // Only rows whose FKFlexibleReport is non-null and not Guid.Empty are
                    // converted. The repeated ToList calls just produce another copy of the same
                    // rows.
                    foreach (var lStandardReportRow in aTransformedData.Tables["tblReport_Base"].AsEnumerable().ToList().AsEnumerable().ToList().Where(lCurrentNodeRow => lCurrentNodeRow["FKFlexibleReport"] != DBNull.Value && lCurrentNodeRow["FKFlexibleReport"].ToString() != Guid.Empty.ToString()))
                    {
                        // Matches by FKBaseReport on the formatted Pkey and uses only the first
                        // match. A missing raw table throws here.
                        var lSubscriptionReportRow = aRawData.Tables["tblReport_SubmitFlexibleReport"].Select($"FKBaseReport = '{lStandardReportRow["Pkey"]}'");
                        if (lSubscriptionReportRow.Any())
                        {
                            Parameters reportParameters = new Parameters();
                            reportParameters = reportParameters.LoadContent(lSubscriptionReportRow[0]["ExecuteString"].ToString());
                            // Takes the first parameter whose name contains FKDevice_. Its Display
                            // becomes Reporting|FullName with newlines removed. Example: Reporting
                            // 1001 and FullName "Front\nDesk" give "1001|FrontDesk".
                            ReportParameter lReportParameterToChange = reportParameters.Find(lFindParm => lFindParm.Name.Contains("FKDevice_"));

                            //This is making the assumption that FKDevices will be 1 and contain no commas.
                            if (lReportParameterToChange != null)
                            {
                                lReportParameterToChange.Display = lSubscriptionReportRow[0]["Reporting"].ToString().Replace("\n", "") + "|" + lSubscriptionReportRow[0]["FullName"].ToString().Replace("\n", "");
                            }
                            // The parameter string and dates are written back even when no device
                            // parameter was found.
                            lStandardReportRow["ReportParameters"] = reportParameters.ToString();
                            lStandardReportRow["StartDate"] = lSubscriptionReportRow[0]["StartDate"];
                            lStandardReportRow["EndDate"] = lSubscriptionReportRow[0]["EndDate"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps an operator name to a display symbol and a RelationalOperator value by exact,
        /// case-sensitive comparison with the enum member names. Example: "LessThan" gives "&lt;".
        /// An unrecognised name keeps the defaults set first, "&gt;=" and GreaterThanOrEqual.
        /// </summary>
        private static void ConvertOperator(String name, out String symbol, out int value)
        {
            symbol = ">=";
            value = (int)RelationalOperator.GreaterThanOrEqual;
            if (name == jaltaRen.Framework.Common.RelationalOperatorType.GreaterThan.ToString())
            {
                symbol = ">";
                value = (int)RelationalOperator.GreaterThan;
            }
            else if (name == jaltaRen.Framework.Common.RelationalOperatorType.GreaterThanOrEqual.ToString())
            {
                symbol = ">=";
                value = (int)RelationalOperator.GreaterThanOrEqual;
            }
            else if (name == jaltaRen.Framework.Common.RelationalOperatorType.LessThan.ToString())
            {
                symbol = "<";
                value = (int)RelationalOperator.LessThan;
            }
            else if (name == jaltaRen.Framework.Common.RelationalOperatorType.LessThanOrEqual.ToString())
            {
                symbol = "<=";
                value = (int)RelationalOperator.LessThanOrEqual;
            }
            else if (name == jaltaRen.Framework.Common.RelationalOperatorType.Equal.ToString())
            {
                symbol = "=";
                value = (int)RelationalOperator.Equal;
            }
            else if (name == jaltaRen.Framework.Common.RelationalOperatorType.NotEqual.ToString())
            {
                symbol = "!=";
                value = (int)RelationalOperator.NotEqual;
            }
            else if (name == jaltaRen.Framework.Common.RelationalOperatorType.Between.ToString())
            {
                // Between and In have no symbol, so their own names are used as the symbol.
                symbol = jaltaRen.Framework.Common.RelationalOperatorType.Between.ToString();
                value = (int)RelationalOperator.Between;
            }
            else if (name == jaltaRen.Framework.Common.RelationalOperatorType.In.ToString())
            {
                symbol = jaltaRen.Framework.Common.RelationalOperatorType.In.ToString();
                value = (int)RelationalOperator.In;
            }
        }
    }

}
