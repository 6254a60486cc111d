/*
 * Handles a held-transfer state by sending a prime-line-cancel command to the line as soon as the
 * state executes, after the base state's own setup. Any failure while logging or sending is logged
 * against the call record, and the base result is still returned. ProcessMessage adds nothing to
 * the base handling, so leaving this state depends entirely on the base class.
 */
using System;

using System.Workflow.Activities;
using System.Workflow.ComponentModel;

using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateHeldTransfer : ActivityStateTelephony
    {
        private const string cStateName = "stHeldTransfer";

        public ActivityStateHeldTransfer(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : base(context, string.Empty, stateMachine, 10000)
        {
        }

        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityStateExecutionResult result = base.Execute(executionContext);

            try
            {
                Logger.Log(Level.Warning, executionContext.GetLoggingToken(), "{0} - ActivityStateHeldTransfer - Phone State is not IDLE, Pressing PrimeLine than Cancel.", this);
                // Each execution builds the command with a fresh Guid, this state's DeviceID, an
                // empty string and 0, and it is run through the shared telephony service manager.
                TelephonyRequestLineCommandSync pressCanel = new TelephonyRequestLineCommandSync(Guid.NewGuid(), DeviceID, eLineCommand.PRIME_LINE_CANCEL, string.Empty, 0);
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(pressCanel);
            }
            catch (Exception exError) { VwmLogWrapper.Log(exError, TelephonyActivityHelper.GetCallRecord(executionContext)); }

            return result;
        }

        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase base_activityState = base.ProcessMessage(executionContext, response);

            return base_activityState;
        }

    }
}
