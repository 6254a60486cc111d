using System.Workflow.ComponentModel;
using jaltaRen.Interfaces.Activities;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// How an asynchronous telephony activity runs: PerformTask starts the work (false: nothing to
    /// wait for) and ProcessTaskEvent takes each message from the activity's queue; any result but
    /// None closes the activity.
    /// </summary>
    public abstract class HandlerActivityAsyncBase
    {
        public abstract bool PerformTask(IActivityAsync activity, ActivityExecutionContext context);

        public abstract ActivityExecutionResult ProcessTaskEvent(IActivityAsync activity, object eventData, ActivityExecutionContext context);
    }
}
