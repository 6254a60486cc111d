/*
 * Builds the state tree for a record activity from the activity's prompt, timeout, output-name and
 * timestamp settings, using ActivityStateHelper.BuildRecordingTreeState.
 */
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Workflow.Activities.States
{
    public class ActivityStateMachineRecord : ActivityStateMachineAttempts
    {
        public ActivityStateMachineRecord()
            : base()
        {
        }
        public ActivityStateMachineRecord(ActivityExecutionContext context)
            : base(context, 3)
        {
        }

        protected override ActivityStateBase BuildStateTree(ActivityExecutionContext context)
        {
            ActivityStateBase rv = null;

            ActivityRecord oActivity = ActivityHelper.GetActivity<ActivityRecord>(context);

            // Without an activity or a DeviceID, a warning is logged and the tree stays null.
            if (oActivity != null && oActivity.DeviceID != null)
            {
                rv = ActivityStateHelper.BuildRecordingTreeState(context, this, oActivity.RecordingInstructionPromptRefId, oActivity.RecordingTimeout, oActivity.Timeout, rv, null, false, oActivity.RecordingOutputPromptName, oActivity.AppendDateTimeStampToOutputPromptName);
            }
            else
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warn, context.GetLoggingToken(), string.Format("<{0}|StateMachine> - Cannot find associated ActivityRecord.", context.Activity.Name));
            }

            return rv;

        }
    }
}
