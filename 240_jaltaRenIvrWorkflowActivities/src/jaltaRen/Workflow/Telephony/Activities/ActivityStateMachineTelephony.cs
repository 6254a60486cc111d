using System.Workflow.ComponentModel;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// The state machine of a telephony activity: its states drive the call's line
    /// (ActivityStateTelephony) and the line's answers are the messages it processes.
    /// </summary>
    public abstract class ActivityStateMachineTelephony : ActivityStateMachine
    {
        protected ActivityStateMachineTelephony()
        {
        }

        protected ActivityStateMachineTelephony(ActivityExecutionContext context)
            : base(context)
        {
        }
    }
}
