/*
 * Implements a call state that requests deletion of recorded prompt files. With a PromptID, it
 * finds the last recorded prompt member variable for that ID, expands it into recordings for the
 * current call, and sends a delete request for each recording through MsmqSingleton. A recording
 * that is not already an entity is wrapped in a new PromptRecording built from its filename,
 * language and type. With an empty PromptID, the file named by "<<LastRecordingFilename>>" is
 * deleted in the active language as a NoneRecording. Any exception is logged with the call record
 * and not rethrown, and the timeout is registered afterwards in every case, so the state moves on
 * after a failure too.
 */
using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Configuration;
using jaltaRen.Lookup;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using IPromptMemberRecording = global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberRecording;
using IPromptMemberVariable = global::Elderix.Routing.Workflow.Common.Prompt.IPromptMemberVariable;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public partial class ActivityStateDeletePrompt : ActivityStateTelephony
    {
        private const string cStateName = "stDelPrompt";

        public Guid PromptID
        {
            get { return m_promptID; }
            protected set { m_promptID = value; }
        }

        private Guid m_promptID = Guid.Empty;

        /// <summary>
        /// Uses a fixed timeout of 100.
        /// </summary>
        public ActivityStateDeletePrompt(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid promptID)
            : base(context, string.Empty, stateMachine, 100)
        {
            PromptID = promptID;
        }


        public override string StateIdentifier
        {
            get
            {
                return cStateName;
            }
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            //
            // This method is used to delete a prompt off of the hard drive
            //      This is normally employed when the caller wishes to rerecord a certain prompt.
            //

            ActivityStateExecutionResult result = base.Execute(executionContext);
            try
            {
                // An empty Guid selects the fallback path, which deletes the last recording.
                if (PromptID != Guid.Empty)
                {
                    //
                    // Retrieve the prompt member variable by it's reference ID
                    //
                    IPromptMemberVariable variable = FindLastRecordedPromptMemberVariable(PromptID, executionContext);

                    //Did we succeed in retrieving it?
                    if (variable != null)
                    {
                        Logger.Log(Level.Verbose, executionContext.GetLoggingToken(), string.Format("{0} - Deleting Prompt [{1}] from hard disk.", this, variable));

                        //
                        // Delete the physical file from the hard disk
                        //
                        CallRecord _call = executionContext.GetCallRecord();
                        List<IPromptMemberRecording> recordings = variable.ConvertToRecordings(_call);

                        foreach (IPromptMemberRecording recording in recordings)
                        {
                            //
                            // Send a request to delete the file on the hard disk.
                            //
                            if (recording is IEntity)
                            {
                                MsmqSingleton.Instance.DeleteEntity(recording as IEntity);
                            }
                            else
                            {
                                MsmqSingleton.Instance.DeleteEntity(
                                    PromptRecording.New(recording.Filename, recording.Language, (global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes)recording.PromptType));
                            }
                        }
                    }
                }
                else
                //
                // Just delete the last recorded prompt from the hard disk.
                //
                {
                    CallRecord _call = executionContext.GetCallRecord();
                    string filename = _call.GetVariableData<string>("<<LastRecordingFilename>>");

                    Languages language = executionContext.GetActiveLanguage();
                    MsmqSingleton.Instance.DeleteEntity(
                        PromptRecording.New(filename, language, global::Elderix.Routing.Workflow.Common.Prompt.PromptTypes.NoneRecording));
                }
            }
            catch (Exception ex)
            {
                //
                // Verbose System Logger
                //
                VwmLogWrapper.Log(ex, executionContext.GetCallRecord());
            }

            // Registration comes after the deletion attempt, and also after a caught exception.
            RegisterForTimeoutEvent(executionContext);

            return result;
        }
    }
}
