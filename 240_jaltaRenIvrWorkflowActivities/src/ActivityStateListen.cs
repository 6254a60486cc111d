/*
 * Runs one listen step in a telephony state machine. On entry it asks the telephony service to
 * enable silence detection on the device. It then waits for a SilenceDetected media event or a
 * timeout. Incoming messages go to the base handler first; this class only looks for silence
 * events when the base returns no next state. Every outcome, including a timeout or an error,
 * leads to the shared end state.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using Microsoft.Crm.Sdk;
using System.Diagnostics;


namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateListen : ActivityStateTelephony
    {
        /// <summary>
        /// This fixed identifier is returned by StateIdentifier and passed to the base constructor.
        /// </summary>
        private const string cStateName = "stListen";

        public ActivityStateListen(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : base(context, cStateName, stateMachine, 30000)
        {
        }

        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        public override void Initialize()
        {
            // Maps all three outcomes this state can report to the same end state, so the listen
            // finishes after its first result.
            SetChild(ActivityStateEnd.Instance,
                eActivityReturns.VoiceHeard,
                eActivityReturns.WorkflowError,
                eActivityReturns.NoVoiceHeard);
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            TelephonyRequestLineCommand tCmd = null;
            // Runs the base step first. Its result is returned unchanged after the
            // silence-detection command has been sent.
            ActivityStateExecutionResult result = base.Execute(executionContext);
            
            // Register from Media Voice Detected
            tCmd = new TelephonyRequestLineCommand(this.ID, this.DeviceID, eLineCommand.ENABLE_SILENCE_DETECTION, 3);
            // Sends ENABLE_SILENCE_DETECTION for this state's device through the shared telephony
            // service, with 3 as the command argument.
            TelephonyServiceManagerSingleton.Instance.ExecuteCommand(tCmd);

            return result;
        }

        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase Result = null;
            Result = base.ProcessMessage(executionContext, response);

            if (Result == null)
            {
                // Line-state responses are excluded explicitly, even when they are also media
                // responses.
                if ((!(response is TelephonyResponseLineState)) &&
                    (response is TelephonyResponseMedia))
                {
                    TelephonyResponseMedia tLS = (TelephonyResponseMedia)response;
                    
                    // A SilenceDetected event is mapped to the VoiceHeard child. Any other media
                    // event leaves Result null.
                    if (tLS.MediaRequest == eMediaEvent.SilenceDetected)
                    {
                        Logger.Log(Level.Detail, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                            "{0} Activity Listen - Silence Detected from MiAUDIO [{1}]", this, tLS.MediaRequest.ToString());
                        Result = this.GetChild(eActivityReturns.VoiceHeard);
                    }
                }

                // The timeout is unregistered only after a next state has been chosen. A null
                // Result leaves the timeout registered.
                if (Result != null)
                {
                    UnregisterForTimeoutEvent(executionContext);
                }
            }

            return Result;
        }

        protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext executionContext, ActivityTimeoutEventArgs responseTimeout)
        {
            // Set Return Code
            if (executionContext.Activity is IActivityReturnCode)
            {
                (executionContext.Activity as IActivityReturnCode).ReturnCode = eActivityReturns.NoVoiceHeard;
            }

            ActivityStateBase Result = null;
            Logger.Log(Level.Warning, ActivityHelper.GetLoggingToken(executionContext), 
                "{0} - Silence was NOT detected - ListenActivity Timing out...", this);
            
            // Prefers the NoVoiceHeard child and falls back to the WorkflowError child. If neither
            // is set, the method returns null.
            Result = this.GetChild(eActivityReturns.NoVoiceHeard);
            
            if (Result == null)
            {
                Result = this.GetChild(eActivityReturns.WorkflowError);
            }
            
            return Result;
        }
    }
}
