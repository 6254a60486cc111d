/*
 * Saves an agent's greeting recording as a PreAnnounce entity for the agent's employee, and can
 * mark it as that employee's default greeting. Execute reads the agent id, recorded filename,
 * default flag and last recording filename from the call's media record, then looks in the entity
 * cache for a greeting with that name. From there it either creates the greeting, re-flags it as
 * default, or leaves it alone. When a different greeting held the default, that one is cleared and
 * saved before the greeting itself is saved.
 */
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Activities;
using System.Linq;
using System.IO;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SaveAgentGreetingActivity : RoutingActivity
    {
        #region Public Properties

        public Guid AgentRefID { get; set; }
        public Guid FilenameRefID { get; set; }
        #endregion

        #region Constructor

        public SaveAgentGreetingActivity()
            : base()
        {
            IsAsync = true;
            // Execute reads the recorded filename through FilenameRefID, while it reads the agent
            // id by the "<<AgentId>>" variable name.
            AgentRefID = SystemVariableConstants.CallVariableMapping["<<AgentId>>"];
            FilenameRefID = VoiceVariableConstants.CallVariableMapping["<<AgentGreetingRecording>>"];
        }

        #endregion

        #region Overridden Methods

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context);

            var mediaRecord = MediaRecord.Get(context);
            var configProvider = context.GetExtension<global::Elderix.Routing.Common.Configuration.IConfigProvider>();
            var reportingProvider = context.GetExtension<global::Elderix.Routing.Common.Reporting.IReportingProvider>();

            // The employee id, not the agent id, is the key used for every greeting lookup and for
            // new greetings below.
            var employeeId = configProvider.Agents.Query((ags) => ags.FirstOrDefault(a => a.ID == mediaRecord.GetVariableData<Guid>("<<AgentId>>"))).EmployeeRefId;
            var recordedFilename = mediaRecord.GetVariableData<string>(this.FilenameRefID);
            // Path.GetFileName strips any directory part, so "C:\rec\greet.wav" becomes
            // "greet.wav" and matching is by bare filename.
            recordedFilename = Path.GetFileName(recordedFilename);

            var isDefaultGreeting = mediaRecord.GetVariableData<bool>("AgentGreetingIsDefault");
            // A stored greeting matches on the employee and on either the bare filename or the
            // name FormatPromptName builds from it with an empty Guid, so both naming forms find
            // the same record.
            var agentGreeting = configProvider.EntityCache.GetDevice<PreAnnounce>(ag => ag.EmployeeId == employeeId
                                                                                            && (ag.Name == recordedFilename ||
                                                                                                ag.Name == PromptRecorder.FormatPromptName(Guid.Empty, recordedFilename, configProvider)));
            // get last recording file name
            var lastRecordingFilename = mediaRecord.GetVariableData<string>("<<LastRecordingFilename>>");

            // Work is done only when no greeting exists yet or the call asks for the default flag;
            // an existing greeting without that request is left as it is.
            if (agentGreeting == null || isDefaultGreeting)
            {
                // needSave gathers the reasons to write, and the default branch can clear it again
                // when nothing changed.
                bool needSave = false;

                if (agentGreeting == null)
                {
                    needSave = true;
                    Log(context, Level.Info, "Creating new agent greeting.");
                    agentGreeting = PreAnnounce.New();
                    agentGreeting.EmployeeId = employeeId;
                    // A new greeting is named by RecordActivity.GenerateFilename from the recorded
                    // filename rather than taking the raw filename.
                    agentGreeting.Name = RecordActivity.GenerateFilename(mediaRecord, configProvider, recordedFilename, false);
                }

                if (isDefaultGreeting)
                {
                    agentGreeting.IsDefault = true;
                    needSave = true;

                    Log(context, Level.Info, "Saving agent greeting as default.");

                    // The old default one should be clean
                    var oldDefaultGreeting = configProvider.EntityCache.GetDevices<PreAnnounce>().FirstOrDefault(pa => pa.EmployeeId == employeeId && pa.IsDefault);
                    // Only the first cached default of this employee is checked, and three cases
                    // follow. If it is another greeting, it loses the flag. If it is this greeting
                    // and the last recording filename ends with its name (case-insensitive), it
                    // counts as re-recorded and is saved again. Otherwise nothing changed and the
                    // save is skipped.
                    if (oldDefaultGreeting != null)
                    {
                        if (oldDefaultGreeting.ID != agentGreeting.ID)
                        {
                            oldDefaultGreeting.IsDefault = false;
                            // This save sits outside the try below, so an exception here leaves
                            // Execute before the new greeting is written.
                            reportingProvider.InsertUpdateEntity(oldDefaultGreeting);
                        }
                        else if (lastRecordingFilename.EndsWith(agentGreeting.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Check if the detected greeting is a new recording
                            Log(context, Level.Info, String.Format("Detected agent greeting has been re-recorded. Name: {0}", agentGreeting.Name));
                        }
                        else
                        {
                            // no change, quit as the db record already exists
                            Log(context, Level.Info, "Agent greeting already exists in Database as default. Ignore updating.");
                            needSave = false;
                        }
                    }
                }

                if (needSave)
                {
                    try
                    {
                        // The greeting is marked dirty and then saved inside one try; an exception
                        // is logged with its details and not rethrown, so the workflow goes on as
                        // if saved.
                        agentGreeting.MarkDirty();
                        reportingProvider.InsertUpdateEntity(agentGreeting);
                    }
                    catch (Exception ex)
                    {
                        Log(context, Level.Error, "Error Saving Agent Greeting:");
                        Log(context, ex, true);
                    }
                }
            }
            else
            {
                Log(context, Level.Info, "An agent greeting already exists in Database. Ignore creating a new one.");
            }
        }

        #endregion
    }
}
