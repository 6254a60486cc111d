/*
 * Prepares a restored configuration DataSet by filling in defaults and resolving name clashes, and
 * also holds a small immutable threshold record and a table of legacy default workflow IDs.
 * CreateDefaultEnterprise adds one fully populated Enterprise row, but only when the Enterprise
 * table exists and has no rows. CreateSystemVariables registers a fixed set of built-in variables
 * through TransformUtil.CreateVariable. RenameDefinedVariables gives call-category variables whose
 * names match a built-in name a "_UserDefined" suffix, using IsSystemVariable to detect the clash.
 * It then records the renames in a text file in the shared IVR directory, or deletes that file
 * when nothing was renamed. These methods share no state beyond the static fields and the DataSet
 * passed in.
 */
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Enterprise = jaltaRen.Configuration.BusinessObjects.Enterprise;
using Lookup = jaltaRen.Lookup;
using Telephony = Elderix.Routing.Workflow.Common.Telephony;

namespace BackupRestorer.Transformations
{
    public partial class TransformerChain : IDataTransformer
    {
        #region ThresholdConfig
        /// <summary>
        /// Immutable value holder: the setters are private and every constructor chains into the
        /// three-argument one, so a value is fixed at construction. Giving a value without a type
        /// means Activate, and giving nothing means Disabled.
        /// </summary>
        private class ThresholdConfig
        {
            /// <summary>
            /// Yields Value 0, Interval TimeSpan.Zero and ThresholdType.Disabled.
            /// </summary>
            public ThresholdConfig()
                : this(0, TimeSpan.Zero, ThresholdType.Disabled)
            {
            }

            /// <summary>
            /// For example, new ThresholdConfig(5) yields Value 5, Interval zero and type Activate.
            /// </summary>
            public ThresholdConfig(double aValue)
                : this(aValue, TimeSpan.Zero, ThresholdType.Activate)
            {
            }

            /// <summary>
            /// Same as the one-argument form but keeps the given interval, so new
            /// ThresholdConfig(5, TimeSpan.FromMinutes(2)) activates with a two-minute interval.
            /// </summary>
            public ThresholdConfig(double aValue, TimeSpan aInterval)
                : this(aValue, aInterval, ThresholdType.Activate)
            {
            }

            /// <summary>
            /// The only constructor that assigns the properties; the other three delegate here with
            /// their fixed defaults.
            /// </summary>
            public ThresholdConfig(double aValue, TimeSpan aInterval, ThresholdType aThresholdType)
            {
                Value = aValue;
                Interval = aInterval;
                ThresholdType = aThresholdType;
            }

            public double Value { get; private set; }
            public TimeSpan Interval { get; private set; }
            public ThresholdType ThresholdType { get; private set; }
        }
        #endregion ThresholdConfig

        #region variables and constants

        #region Default workflow guid from current version
        /// <summary>
        /// Each of these legacy IDs is a key in Legacy_DefaultWorkflowIDs below, which pairs it
        /// with a display name.
        /// </summary>
        public static readonly Guid Legacy_DefaultUpiqWorkflowId = new Guid("c7cd65ad-139d-4692-a901-281ba596a0a0");
        public static readonly Guid Legacy_DefaultUpiqSubroutineId = new Guid("a8a65156-1830-4626-9992-9c1b5af331a3");
        public static readonly Guid Legacy_DefaultUpiqMediaSubroutineId = new Guid("76291f22-dea8-4216-8b74-742bc1aa735d");
        public static readonly Guid Legacy_DefaultAbandonCallbackWorkflowId = new Guid("BDA83257-7AA0-4d0c-B72C-0AE9F7E52A23");
        public static readonly Guid Legacy_DefaultVoiceCallbackWorkflowId = new Guid("FE709612-6A47-416F-93F0-09A791A112F9");
        public static readonly Guid Legacy_DefaultWebWorkflowId = new Guid("B0AA4E0E-A97D-461E-A7F9-E32026C1FA40");
        public static readonly Guid Legacy_DefaultCallbackOutboundWorkflowId = new Guid("35145156-DB22-40C1-8D25-695162130D17");
        public static readonly Guid Legacy_DefaultVoiceCallbackInboundWorkflowId = new Guid("5D42AC8E-F360-40CF-9289-04D591092A61");
        public static readonly Guid Legacy_DefaultManagementPlanSubroutineId = new Guid("C8CF82FD-5827-4B2B-8E2C-88BF36162F70");
        /// <summary>
        /// This name is a separate constant; the dictionary below maps the callback outbound ID to
        /// "Default Outgoing Callback", not to this string.
        /// </summary>
        public static readonly string DefaultCallbackOutboundWf = "Default Callback Outbound Workflow";
        /// <summary>
        /// Holds all nine legacy IDs declared above, each once. The collection initializer calls
        /// Add, so a repeated key would throw while the type initializes.
        /// </summary>
        public static Dictionary<Guid, string> Legacy_DefaultWorkflowIDs = new Dictionary<Guid, string>()
                                                                            {
                                                                                { Legacy_DefaultManagementPlanSubroutineId, "Default Management Subroutine"},
                                                                                { Legacy_DefaultUpiqWorkflowId, "Default UPiQ InQueue Workflow" },
                                                                                { Legacy_DefaultUpiqSubroutineId, "Default UPiQ Subroutine" },
                                                                                { Legacy_DefaultUpiqMediaSubroutineId, "Default UPiQ Media Subroutine" },
                                                                                { Legacy_DefaultAbandonCallbackWorkflowId, "Default Outbound Abandon Callback Subroutine" },
                                                                                { Legacy_DefaultCallbackOutboundWorkflowId, "Default Outgoing Callback" },
                                                                                { Legacy_DefaultVoiceCallbackInboundWorkflowId, "Default Inbound Voice Callback Subroutine" },
                                                                                { Legacy_DefaultVoiceCallbackWorkflowId, "Default Outbound Voice Callback Subroutine" },
                                                                                { Legacy_DefaultWebWorkflowId, "Default Outbound Web Callback Subroutine" }
                                                                            };
        #endregion

        #endregion variables and constants

        #region private methods

        /// <summary>
        /// Creates one single Enterprise record
        /// </summary>
        private static void CreateDefaultEnterprise(DataSet aTransformedData)
        {
            // Any failure while building the row is logged and then rethrown, so the caller still
            // sees the exception.
            try
            {
                // When the DataSet has no Enterprise table, nothing happens and no table is
                // created.
                if (aTransformedData.Tables.Contains(EnterpriseTable))
                {
                    DataTable dataTable = aTransformedData.Tables[EnterpriseTable];
                    // Only the presence of any row is checked, so an existing Enterprise row is
                    // left untouched and repeated calls add nothing.
                    DataRow defaultRow = dataTable.Rows.Cast<DataRow>().FirstOrDefault();
                    if (defaultRow == null)
                    {
                        defaultRow = dataTable.NewRow();

                        // A fresh GUID on each creation; SyncStamp further down gets its own
                        // separate GUID.
                        defaultRow[Enterprise.Properties.ID.FieldName] = Guid.NewGuid();

                        defaultRow[Enterprise.Properties.MisyncIsWriteBackEnabled.FieldName] = true;
                        // The same Common.SSL flag also picks http or https for CommandLineValue
                        // further down.
                        defaultRow[Enterprise.Properties.ServerIsUsingSSL.FieldName] = Common.SSL;
                        defaultRow[Enterprise.Properties.IsValidationRunNightly.FieldName] = true;
                        // A null company name from the license information is stored as an empty
                        // string rather than null.
                        defaultRow[Enterprise.Properties.Name.FieldName] = TransformUtil.GetLicenseInformation().CompanyName ?? string.Empty;
                        defaultRow[Enterprise.Properties.ServerIPAddress.FieldName] = Common.EnterpriseIPAddress;
                        defaultRow[Enterprise.Properties.Language.FieldName] = Server.LanguageCode;
                        defaultRow[Enterprise.Properties.Created.FieldName] = DateTime.UtcNow;
                        // This column is set once by its literal name and again through the
                        // Enterprise property field name on the next line.
                        defaultRow["LastModified"] = DateTime.UtcNow;
                        defaultRow[Enterprise.Properties.LastModified.FieldName] = DateTime.UtcNow;
                        defaultRow[Enterprise.Properties.LastModifiedBy.FieldName] = "BackupRestorer";
                        defaultRow[Enterprise.Properties.CreatedBy.FieldName] = "BackupRestorer";

                        // The license fields start as placeholders: literal serial text, zero for
                        // every count and an expiry of the moment the row is built.
                        defaultRow[Enterprise.Properties.LicenseSerialNumber.FieldName] = "site_key";
                        defaultRow[Enterprise.Properties.LicenseMaxVoice.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxVoiceMiTAI.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxiQueue.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxEmail.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxOpenMedia.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxMultiMediaAgents.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxKnowledgeBase.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxChat.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxWebCollaboration.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaintenanceExpires.FieldName] = DateTime.UtcNow; 

                        defaultRow[Enterprise.Properties.ServerAlternateHTTPPort.FieldName] = 0;

                        defaultRow[Enterprise.Properties.Maintenace_StartStopSQL.FieldName] = false;
                        defaultRow[Enterprise.Properties.Maintenance_StartStopIIS.FieldName] = false;

                        // Fixed default ports; MiTAIProxyServerPort further down takes the next
                        // number, 5026.
                        defaultRow[Enterprise.Properties.SuperAdvisorPort.FieldName] = 5024;
                        defaultRow[Enterprise.Properties.SuperAuditorPort.FieldName] = 5025;

                        // Retention settings come from lookup options rather than raw numbers: zip
                        // after Option7, purge reports and config backups after Option30.
                        defaultRow[Enterprise.Properties.ZipFilesOlderThanXDays.FieldName] = Lookup.ZipFileDays.Option7;
                        defaultRow[Enterprise.Properties.PurgeReportsOlderThanXDays.FieldName] = Lookup.ZipFileDays.Option30;
                        defaultRow[Enterprise.Properties.DeleteConfigBackupFilesOlderThanXDays.FieldName] = Lookup.ZipFileDays.Option30;

                        defaultRow[Enterprise.Properties.MaintMinutes.FieldName] = Lookup.Time15MinInterval.Option2;
                        defaultRow[Enterprise.Properties.SiteKey.FieldName] = "sitekey";
                        defaultRow[Enterprise.Properties.LicenseMax6120Employees.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxCostAllocationEmployees.FieldName] = 0;
                        defaultRow[Enterprise.Properties.LicenseMaxCostAllocationMediaServers.FieldName] = 0;
                        defaultRow[Enterprise.Properties.IsLicensedFor6125.FieldName] = false;

                        // Purging starts disabled, even though the purge, warn and back thresholds
                        // are filled in as 250, 300 and 500.
                        defaultRow[Enterprise.Properties.PurgeThreshold.FieldName] = 250;
                        defaultRow[Enterprise.Properties.WarnThreshold.FieldName] = 300;
                        defaultRow[Enterprise.Properties.PurgeBackThresholdMB.FieldName] = 500;
                        defaultRow[Enterprise.Properties.PurgingEnabled.FieldName] = false;
                        defaultRow[Enterprise.Properties.ReclaimSQLMemoryAfterPurge.FieldName] = true;
                        defaultRow[Enterprise.Properties.IsLicensedForTrafficReporting.FieldName] = false;
                        defaultRow[Enterprise.Properties.IsLicensedForSubscriberModule.FieldName] = false;

                        defaultRow[Enterprise.Properties.PingPongProtectionMinutes.FieldName] = 2;
                        defaultRow[Enterprise.Properties.ExchangeRouterOutboundPort.FieldName] = 8080;

                        defaultRow[Enterprise.Properties.ShowWarrantyExpiredSystemMessage.FieldName] = true;

                        defaultRow[Enterprise.Properties.NumberOfTrafficTSpans.FieldName] = 0;
                        defaultRow[Enterprise.Properties.NumberOfSubscriberExtns.FieldName] = 0;
                        defaultRow[Enterprise.Properties.MiTAIProxyServerPort.FieldName] = 5026;

                        defaultRow[Enterprise.Properties.EmailNotificationInterval.FieldName] = Lookup.PurgeReportDays.Option15;

                        defaultRow[Enterprise.Properties.EnableCrticalAlarm.FieldName] = true;

                        defaultRow[Enterprise.Properties.IsCollectedDigitDisplayOn.FieldName] = false;
                        defaultRow[Enterprise.Properties.IsScreenPopOn.FieldName] = false;
                        defaultRow[Enterprise.Properties.ScreenPopType.FieldName] = 0;
                        defaultRow[Enterprise.Properties.CommandLineValue.FieldName] = string.Format(@"http{0}://{1}/ZENVAFENWeb/Webforms/Reporting/ElderixSPWebTraceReport.aspx?PHONENUMBER=%PFANI%&CALLERNAME=%PFCALLERNAME%", Common.SSL ? "s" : string.Empty, Common.EnterpriseIPAddress);

                        defaultRow[Enterprise.Properties.IsEmployeeIDAssociatedWithNewAgents.FieldName] = true;
                        defaultRow[Enterprise.Properties.IsEmployeeIDAssociatedWithExtensions.FieldName] = true;
                        defaultRow[Enterprise.Properties.IsLifeCycleReportsOn.FieldName] = false;
                        defaultRow[Enterprise.Properties.PurgeLifeCycleReportsOlderThanXDays.FieldName] = Lookup.PurgeLifeCycleReportDays.OptionNever;
                        defaultRow[Enterprise.Properties.AutoUpdateClientApps.FieldName] = true;

                        // The authentication type defaults to AuthenticationType.SuperVisor, and
                        // the directory, media and resilient-DN text fields start empty rather
                        // than null.
                        defaultRow[Enterprise.Properties.AuthenticationType.FieldName] = AuthenticationType.SuperVisor;
                        defaultRow[Enterprise.Properties.ScreenpopOnNonACDCalls.FieldName] = false;
                        defaultRow[Enterprise.Properties.ActiveDirectorySyncPaths.FieldName] = string.Empty;
                        defaultRow[Enterprise.Properties.MediaDirectory.FieldName] = string.Empty;
                        defaultRow[Enterprise.Properties.ForcedLogin.FieldName] = false;
                        defaultRow[Enterprise.Properties.LimitAgentScope.FieldName] = false;
                        defaultRow[Enterprise.Properties.GlobalResilientDN.FieldName] = string.Empty;
                        defaultRow[Enterprise.Properties.FailureAttemptsToActivateQueueResiliency.FieldName] = 0;
                        defaultRow[Enterprise.Properties.EnableQueueResiliency.FieldName] = false;

                        defaultRow[Enterprise.Properties.SyncStamp.FieldName] = Guid.NewGuid();
                        // Uses local DateTime.Now, unlike the UtcNow stamps above, so the demo
                        // expiry lands 15 local days after the restore runs.
                        defaultRow[Enterprise.Properties.DemoExpires.FieldName] = DateTime.Now + TimeSpan.FromDays(15);

                        // The row joins the table only after every field is set. Any column not
                        // assigned above keeps whatever default NewRow gave it.
                        dataTable.Rows.Add(defaultRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception object is passed as the format argument. The bare throw that
                // follows rethrows while keeping the original stack trace.
                Logger.Log(Level.Error, "An error occurred while creating default enterprise. {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// Every call passes the name in &lt;&lt; &gt;&gt; form, a type, a category, a description,
        /// a category label and the same trailing format and flag values. Only the next-to-last
        /// boolean and the type or category differ between groups. Most entries are Boolean; the
        /// two Inqueue durations are Number, and Message is in the Sms category.
        /// </summary>
        private static void CreateSystemVariables(DataSet aDataSet)
        {
            TransformUtil.CreateVariable(aDataSet, "<<AgentReporting>>", VariableType.Boolean, CategoryType.System, "Agent Reporting", "System", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aDataSet, "<<QueueReporting>>", VariableType.Boolean, CategoryType.System, "Queue Reporting", "System", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aDataSet, "<<MediaRecord>>", VariableType.Boolean, CategoryType.System, "Media Record", "System", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aDataSet, "<<MediaIPAddress>>", VariableType.Boolean, CategoryType.System, "Media Server IP Address", "System", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, true, false);

            //SubWorkflow related system variables
            TransformUtil.CreateVariable(aDataSet, "<<WorkflowId>>", VariableType.Boolean, CategoryType.System, "Workflow ID", "System", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, false, false);
            // Like WorkflowId above, this passes false in the next-to-last flag, unlike the four
            // reporting and media variables.
            TransformUtil.CreateVariable(aDataSet, "<<WorkflowType>>", VariableType.Boolean, CategoryType.System, "Workflow Type", "System", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, false, false);

            TransformUtil.CreateVariable(aDataSet, "<<UniqueLastRecordedFileName>>", VariableType.Boolean, CategoryType.System, "Unique Last Recorded File Name", "System", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, false, false);

            // From here on the description arguments are key-style strings such as
            // "DurationInQueueDescription" rather than readable text.
            TransformUtil.CreateVariable(aDataSet, "<<DurationInQueue>>", VariableType.Number, CategoryType.Inqueue, "DurationInQueueDescription", "Inqueue", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aDataSet, "<<DurationInSystem>>", VariableType.Number, CategoryType.Inqueue, "DurationInSystemDescription", "Inqueue", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, true, false);
            TransformUtil.CreateVariable(aDataSet, "<<Message>>", VariableType.Boolean, CategoryType.Sms, "MessageDescription", "SMS", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, true, false);
            // The category is System, but the flag matches the workflow entries (false) rather
            // than the first four (true).
            TransformUtil.CreateVariable(aDataSet, "<<BusinessTimeZone>>", VariableType.Boolean, CategoryType.System, "BusinessTimezoneDescription", "System", true, Telephony.DateFormatType.None, Telephony.TimeFormatType.None, false, false);
        }

        /// <summary>
        /// Rename variables that already exists in founder's system defined variables.
        /// </summary>
        /// <param name="aTransformedData">Transformed dataset</param>
        private static void RenameDefinedVariables(DataSet aTransformedData)
        {
            #region Find user defined variables that are same as system defined variables
            // Runs before any table check, so the message is logged even when no variables table
            // exists.
            Logger.Log(Level.Debug, "Checking user defined variables to avoid concurrency with system defined");
            // Without the variables table, nothing is renamed and the VariableNamesTaken file is
            // neither written nor deleted.
            if (aTransformedData.Tables.Contains("tblConfig_VWM_Variables"))
            {
                // Selects only rows whose CategoryType, read as a short, equals CategoryType.Call
                // and whose mName value is found by IsSystemVariable. The query is lazy and runs
                // as the foreach below enumerates it.
                var userDefinedVariables =
                    aTransformedData.Tables["tblConfig_VWM_Variables"].AsEnumerable().Where(c => c.Field<short>("CategoryType") == (short)CategoryType.Call &&
                                                                                                  IsSystemVariable(c.Field<string>(mName)));
                var lstUpdateNames = new List<string>();
                foreach (DataRow dRow in userDefinedVariables)
                {
                    var oldName = dRow[mName].ToString();
                    // Strips every ">>" and then appends "_UserDefined>>". For example,
                    // "<<Caller>>" becomes "<<Caller_UserDefined>>".
                    dRow[mName] = oldName.Replace(">>", "") + "_UserDefined>>";

                    Logger.Log(Level.Debug, "Updating variable name {0} to {1}", oldName, dRow[mName]);

                    // Each entry holds the old and new name separated by a single space, one pair
                    // per line of the output file.
                    lstUpdateNames.Add(oldName + " " + dRow[mName]);
                }
                // The file lives in Common.IVRSharedDir under a fixed name, so each run replaces
                // or removes the previous run's list.
                var lstUpdatedFileName = Path.Combine(Common.IVRSharedDir, "VariableNamesTaken.txt");
                if (lstUpdateNames.Any())
                {
                    // WriteAllLines creates or overwrites the file, so it holds only this run's
                    // renames.
                    File.WriteAllLines(lstUpdatedFileName, lstUpdateNames);
                }
                else
                {
                    // When there were no renames, a list left by an earlier run is removed so it
                    // is not read as current.
                    if (File.Exists(lstUpdatedFileName))
                    {
                        Logger.Log(Level.Debug, "Deleting file  {0}", lstUpdatedFileName);
                        File.Delete(lstUpdatedFileName);
                    }
                }
#endregion
            }
        }

        /// <summary>
        /// Returns true when the name is a key in any of six built-in mappings: System, Inqueue,
        /// Sms, Chat, Email or Voice. They are checked in that order, and each later lookup is
        /// skipped once one matches.
        /// </summary>
        private static bool IsSystemVariable(string variableName)
        {
            var isSystemVariable = SystemVariableConstants.CallVariableMapping.ContainsKey(variableName);

            if (!isSystemVariable)
                isSystemVariable = InqueueVariableConstants.CallVariableMapping.ContainsKey(variableName);

            if (!isSystemVariable)
                isSystemVariable = SmsVariableConstants.CallVariableMapping.ContainsKey(variableName);

            if (!isSystemVariable)
                isSystemVariable = ChatVariableConstants.CallVariableMapping.ContainsKey(variableName);

            if (!isSystemVariable)
                isSystemVariable = EmailVariableConstants.CallVariableMapping.ContainsKey(variableName);

            if (!isSystemVariable)
                isSystemVariable = VoiceVariableConstants.CallVariableMapping.ContainsKey(variableName);
            return isSystemVariable;
        }
        #endregion private methods
    }
}
