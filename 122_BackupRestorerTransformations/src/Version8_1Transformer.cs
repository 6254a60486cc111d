/*
 * Runs a sequence of data fixes on a restored configuration data set. Password encryption runs
 * only when the backup's stored enterprise version is below 8.1. The other steps run every time:
 * they add system variables and holidays, make prompt names unique, create agent recording
 * workflows, fill in missing queue schedules, shorten a description, drop retired monitor entries,
 * recompute report run dates, and align the dial numbers of SIP agent groups. Every step edits the
 * DataRows in place.
 */
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    class Version8_1Transformer : TransformerBase
    {
        /// <summary>
        /// Fixed keys for the holidays that AddHolidays creates. Each key is passed to
        /// TransformUtil.CreateHoliday together with the holiday's display name.
        /// </summary>
        public static Guid Holiday_GoodFriday = new Guid("10aad320-0e81-47a3-9a2c-8b82021d568d"), Holiday_Easter = new Guid("8a13ec52-c1e8-4bd8-8d97-470542ee46e7"), Holiday_EasterMonday = new Guid("ae9ef453-c7a1-48e1-97aa-5e3b4d0f0257"),
                         Holiday_AscensionThursday = new Guid("f8c48bf2-2df8-46d1-b4fd-88789a40ef9e"), Holiday_Pentecost = new Guid("c32174ce-e2ea-4d8d-a0be-f09c42862b90"), Holiday_PentecostMonday = new Guid("d2fa4b3b-63c5-4bbf-8eeb-802717b2d191"),
                         Holiday_CorpusChristi = new Guid("96473d0d-a4dd-44ac-b2f2-a9ea89b8b18b");


        const string Pkey = "Pkey";
        const string Name = "Name";
        const string EnterpriseTable = "tblEnterpriseConfig_Enterprise";
        const string EnterpriseTable_Version = "Version";
        const string NodeTable = "tblEnterpriseConfig_Node";
        const string PromptsTable = "tblConfig_VWM_Prompts";
        const string BusinessScheduleTable = "tblConfig_Schedule";
        const string Password = "Password";
        const string FKSite = "FKSite";
        const string Description = "Description";
        const string QueueTable = "tblConfig_Queue";
        /// <summary>
        /// Value of FKMonitorType whose security-list rows are deleted by RetireMultiMediaMonitor.
        /// The comparison is made as text.
        /// </summary>
        const int MultiMediaMonitorID = 15;
        const string SecurityRTListMembers = "tblSecurity_RealTimeMonitorList_Members";
        const string MonitorColumnName = "FKMonitorType";

        

        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, $"Running Transformer 8.1.0.0");

            // Only the first enterprise row is read for the version. An empty table yields null,
            // and encryption is then skipped.
            var firstRow = transformedData.Tables[EnterpriseTable].Rows.Cast<DataRow>().FirstOrDefault();
            // A stored version that parses below 8.1, such as 8.0, triggers encryption. A backup
            // that is already at 8.1 or later keeps its passwords exactly as stored.
            if (firstRow != null && jaltaRen.Configuration.EnterpriseServices.Configuration.VersionUtil.ParseVersion(firstRow[EnterpriseTable_Version].ToString()) < (new Version("8.1")))
            {
                EncryptMediaServerPasswords(transformedData);
            }
            CreateSystemCallVariables(transformedData);
            UpdateSystemCallVariables(transformedData);
            EnsureUniquePromptNames(transformedData);
            CreateMultimediaAgentWorkflows(transformedData);
            UpdateQueuesWithNullOrEmptyBusinessHours(transformedData);
            UpdateDefaultSchedule9to5Description(transformedData);
            AddHolidays(transformedData);
            RetireMultiMediaMonitor(transformedData);
            RecalculateScheduleNextRunDate(transformedData);

            AuditSIPAgentGroups(transformedData);
        }

        private void RecalculateScheduleNextRunDate(DataSet aTransformedData)
        {
            // The next run date is recomputed for every report schedule from that row's run-time
            // code and start interval.
            DataSetUtil.ForEachRowInTable(aTransformedData, "tblReport_Schedules", row =>
            {
                var runTime = (jaltaRen.Lookup.RunTimes)row["FKRunTime"];
                int startInterval = 0;
                // An empty or DBNull FKStartInterval turns into "" through ToString, so TryParse
                // fails and the interval stays 0.
                int.TryParse(row["FKStartInterval"].ToString(), out startInterval);
                row["RunNextDate"] = jaltaRen.Reporting.Rendering.ReportHelper.CalculateNextRunDate(runTime, startInterval);
            });
        }

        private void AddHolidays(DataSet transformedData)
        {
            // The seven calls differ only in the key, the name and the last argument, whose values
            // range from -2 to 60. All other arguments are the same for each holiday.
            TransformUtil.CreateHoliday(transformedData, null, Holiday_GoodFriday, "Good Friday", "Custom", false, false, -1, -1, false, -1, -1, -1, true, 1, -2);
            TransformUtil.CreateHoliday(transformedData, null, Holiday_Easter, "Easter", "Custom", false, false, -1, -1, false, -1, -1, -1, true, 1, 0);
            TransformUtil.CreateHoliday(transformedData, null, Holiday_EasterMonday, "Easter Monday", "Custom", false, false, -1, -1, false, -1, -1, -1, true, 1, 1);
            TransformUtil.CreateHoliday(transformedData, null, Holiday_AscensionThursday, "Ascension Thursday", "Custom", false, false, -1, -1, false, -1, -1, -1, true, 1, 39);
            TransformUtil.CreateHoliday(transformedData, null, Holiday_Pentecost, "Pentecost", "Custom", false, false, -1, -1, false, -1, -1, -1, true, 1, 49);
            TransformUtil.CreateHoliday(transformedData, null, Holiday_PentecostMonday, "Pentecost Monday", "Custom", false, false, -1, -1, false, -1, -1, -1, true, 1, 50);
            TransformUtil.CreateHoliday(transformedData, null, Holiday_CorpusChristi, "Corpus Christi", "Custom", false, false, -1, -1, false, -1, -1, -1, true, 1, 60);
        }

        void CreateMultimediaAgentWorkflows(System.Data.DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Starting CreateMultimediaAgentWorkflows");

            // A workflow is created only for a queue whose QueueType parses as an int, is a
            // defined QueueType, is OpenMediaAgent or ConferenceAgent, and has no FKAgentWorkflow
            // yet. Every other queue is left untouched.
            DataSetUtil.ForEachRowInTable(transformedData, QueueTable, row =>
            {
                var queueTypeString = row["QueueType"].ToString();
                var agentRecordingWorkflowId = row["FKAgentWorkflow"].ToString();
                int queueType = 0;

                if (int.TryParse(queueTypeString, out queueType))
                {
                    if (Enum.IsDefined(typeof(QueueType), queueType))
                    {
                        if (queueType == (int)QueueType.OpenMediaAgent || queueType == (int)QueueType.ConferenceAgent)
                        {
                            if (string.IsNullOrEmpty(agentRecordingWorkflowId))
                            {
                                try
                                {
                                    Logger.Log(this, Level.Info, "Generating Agent Greeting Workflow for {0}", row[Name].ToString());

                                    // The AgentRecording default is always replaced, because only
                                    // the two queue types above reach this point. OpenMediaAgent
                                    // maps to EmailAgentRecording and ConferenceAgent maps to
                                    // VideoAgentRecording.
                                    var workflowType = WorkflowType.AgentRecording;
                                    if (queueType == (int)QueueType.OpenMediaAgent)
                                        workflowType = WorkflowType.EmailAgentRecording;
                                    else if (queueType == (int)QueueType.ConferenceAgent)
                                        workflowType = WorkflowType.VideoAgentRecording;

                                    Guid newWorkflowID = Guid.NewGuid();

                                    // Without a callflow table, no workflow is created and the
                                    // queue keeps its empty FKAgentWorkflow. The new Guid is then
                                    // simply discarded.
                                    if (transformedData.Tables.Contains("tblConfig_VWM_Callflow"))
                                    {
                                        // The workflow is named after the queue. For example, a
                                        // queue named "Sales" of type OpenMediaAgent gets "Sales -
                                        // EmailAgentRecording".
                                        TransformerChain.CreateDefaultWorkflow(transformedData, newWorkflowID, DefaultWorkflowProvider.DefaultWorkflow.AgentRecordingWorkflow,
                                            workflowType, "tblConfig_VWM_Callflow", null, $"{row[Name]} - {workflowType}");
                                        row["FKAgentWorkflow"] = newWorkflowID.ToString();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure on one queue is logged, and the loop continues
                                    // with the next queue.
                                    Logger.Log(this, Level.Error, "Failed generating Agent Recording Workflow for row:");
                                    Logger.Log(this, ex);
                                }
                            }
                        }
                    }
                }
            });
        }


        private static void UpdateQueuesWithNullOrEmptyBusinessHours(DataSet aTransformedData)
        {
            // The first schedule row, in table order, is the fallback profile. It is read inside
            // the lambda only when a queue needs it.
            var busSched = aTransformedData.Tables[BusinessScheduleTable].Rows.Cast<System.Data.DataRow>().FirstOrDefault();
            DataSetUtil.ForEachRowInTable(aTransformedData, QueueTable, row =>
            {
                // A profile counts as missing when it is DBNull or when its text equals the
                // all-zero Guid string.
                if (row["FKBusinessHourProfileForRealTimeAndReporting"] == DBNull.Value || row["FKBusinessHourProfileForRealTimeAndReporting"].ToString() == Guid.Empty.ToString())
                {
                    row["FKBusinessHourProfileForRealTimeAndReporting"] = busSched[Pkey];
                }
            });
        }

        private static void CreateSystemCallVariables(DataSet aTransformedData)
        {          
            // Variables are created in this order with positional arguments. The OpenMedia ones
            // pass true for the last two flags, and Name passes true and then false.
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarAttachmentCount.Name, VariableType.Integer, CategoryType.Email, "AttachmentCountDescription", "Email", true, default(DateFormatType), default(TimeFormatType), true, false);
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarTo.Name, VariableType.String, CategoryType.System, "ToDescription", "System");
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarFrom.Name, VariableType.String, CategoryType.System, "FromDescription", "System");
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarSubject.Name, VariableType.String, CategoryType.System, "SubjectDescription", "System");
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarTargetUri.Name, VariableType.String, CategoryType.MediaApi, "TargetUriDescription", "OpenMedia", false, default(DateFormatType), default(TimeFormatType), true, true);
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarTargetUriEmbedded.Name, VariableType.Boolean, CategoryType.MediaApi, "TargetUriEmbeddedDescription", "OpenMedia", false, default(DateFormatType), default(TimeFormatType), true, true);
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarPreviewUrl.Name, VariableType.String, CategoryType.MediaApi, "PreviewUrlDescription", "OpenMedia", false, default(DateFormatType), default(TimeFormatType), true, true);
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarHistoryUrl.Name, VariableType.String, CategoryType.MediaApi, "HistoryUrlDescription", "OpenMedia", false, default(DateFormatType), default(TimeFormatType), true, true);
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarPhoneNumber.Name, VariableType.String, CategoryType.System, "PhoneNumberDescription", "System", false, DateFormatType.None, TimeFormatType.None, true, true);
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarMobilePhoneNumber.Name, VariableType.String, CategoryType.System, "MobilePhoneNumberDescription", "System", false, DateFormatType.None, TimeFormatType.None, true, true);
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarEmail.Name, VariableType.String, CategoryType.System, "EmailDescription", "System", false, DateFormatType.None, TimeFormatType.None, true, true);
            TransformUtil.CreateVariable(aTransformedData, VoiceVariableConstants.VarName.Name, VariableType.String, CategoryType.System, "NameDescription", "System", false, DateFormatType.None, TimeFormatType.None, true, false);
        }

        private static void UpdateSystemCallVariables(DataSet aTransformedData)
        {
            // This runs only on a new install; restored data keeps its existing date and time
            // formats.
            if (TransformerChain.IsNewInstall)
            {
                // The variable's primary key comes from CallVariableMapping. Rows.Find needs the
                // variables table to have a primary key defined.
                var varPKey = VoiceVariableConstants.CallVariableMapping[VoiceVariableConstants.VarCallbackPreferredDateTime.Name];
                var row = aTransformedData.Tables["tblConfig_VWM_Variables"].Rows.Find(varPKey);
                row["FormatDateType"] = DateFormatType.ISO8601;
                row["FormatTimeType"] = TimeFormatType.Military;
            }
        }

        void EncryptMediaServerPasswords(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Starting EncryptMediaServerPasswords");

            DataSetUtil.ForEachRowInTable(transformedData, NodeTable, row =>
            {
                // For a DataRow, row[Password] returns DBNull rather than null. The IsNullOrEmpty
                // check on its text is therefore what skips empty passwords.
                if (row[Password] != null && !string.IsNullOrEmpty(row[Password].ToString()))
                {
                    Logger.Log(Level.Info, "Encrypting the password for media server {0} in the database", row[Name]);
                    // The node's Pkey is parsed as a Guid and passed to the encryption call with
                    // the plain password. A Pkey that isn't Guid text throws a FormatException,
                    // which is not caught here.
                    row[Password] = jaltaRen.Configuration.BusinessObjects.MediaServerBase.EncryptPassword(new Guid(row[Pkey].ToString()), row[Password].ToString());
                }
            });
        }

        private void EnsureUniquePromptNames(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Ensuring all prompt names are unique.");

            // Prompts are grouped by lowercased name together with FKSite. Tuple equality compares
            // the boxed site values with Equals, so rows without a site (DBNull) share one group
            // for each name.
            CollectionUtil.ForEach(
                transformedData.Tables[PromptsTable].AsEnumerable().GroupBy(r =>
                    new Tuple<string, object>(r[Name].ToString().ToLower(), r[FKSite])),
                row =>
                {
                    if (row.Count() > 1)
                    {
                        var count = 1;

                        // The first row in each group keeps its name, and later rows get an
                        // increasing suffix. For example, "Welcome", "welcome" and "WELCOME" on
                        // one site become "Welcome", "welcome (1)" and "WELCOME (2)".
                        row.Skip(1).ForEach(tup =>
                        {
                            Logger.Log(this, Level.Info, "Updating duplicate prompt name {0}", tup[Name].ToString());
                            tup[Name] = $"{tup[Name].ToString()} ({count})";
                            count++;
                        });
                    }
                });

            Logger.Log(this, Level.Info, "Finished transforming prompt names.");
        }

        void UpdateDefaultSchedule9to5Description(DataSet transformedData)
        {
            Logger.Log(Level.Info, "Updating Default 9 to 5 Business Schedule");

            string descString = Properties.Resources.Schedule9to5;
            // A description of 120 characters is cut to its first 99. One of exactly 100
            // characters is kept as it is.
            if (descString.Length > 100)
            {
                descString = descString.Substring(0, 99);
            }

            // DefaultIfEmpty(null) together with the null check lets an empty table yield null
            // instead of throwing. The Pkey matches when it contains the default schedule id
            // anywhere, ignoring case.
            var defaultScheduleRow = transformedData.Tables[BusinessScheduleTable].AsEnumerable().DefaultIfEmpty(null)
                        .FirstOrDefault(c => c != null && c[Pkey].ToString().IndexOf(Version7_0Transformer.cDefaultSchedule9to5Id.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);

            if (defaultScheduleRow != null)
                defaultScheduleRow[Description] = descString;

            Logger.Log(Level.Info, "Finished Updating Default 9 to 5 Business Schedule");
        }

        private void RetireMultiMediaMonitor(DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Remove retired Mutlimedia Monitor from existing security lists");

            if (transformedData.Tables.Contains(SecurityRTListMembers))
            {
                // The matching rows are copied with ToList before Delete is called, so the table's
                // rows are not changed while they are still being enumerated.
                transformedData.Tables[SecurityRTListMembers].AsEnumerable()
                         .Where(row => row[MonitorColumnName].ToString() == MultiMediaMonitorID.ToString())
                         .ToList()
                         .ForEach(row => row.Delete());
            }
        }

        void AuditSIPAgentGroups(DataSet transformedData)
        {
            // Agent groups are changed only if the node table exists and holds at least one
            // SipClient node. The cast to int means FKNodeType must hold an int.
            if (transformedData.Tables.Contains(NodeTable) && transformedData.Tables[NodeTable].AsEnumerable().Where(row => ((int)row["FKNodeType"] == (int)jaltaRen.Configuration.BusinessObjects.NodeType.SipClient)).Any())
            {
                Logger.Log(Level.Info, "Update SIP agent groups so the Dialable is the same as the Reporting.");
                // Only voice-enabled groups whose Reporting and Dialable texts differ are
                // selected. A group with Reporting "4100" and an empty Dialable gets Dialable
                // "4100".
                foreach (var row in transformedData.Tables["tblConfig_AgentGroup"].AsEnumerable().Where(row => ((bool)row["IsEnabledForVoice"] && row["Reporting"].ToString() != row["Dialable"].ToString())).ToList())
                {
                    row["Dialable"] = row["Reporting"];
                }
            }
        }
    }
}
