using System.Workflow.ComponentModel;
using jaltaRen.Interfaces.Activities;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// Runs the activity's own PerformTask and waits Timeout ms for its messages: the activity's
    /// timeout goes to its HandleTimeout, every other message to its ProcessTaskEvent.
    /// </summary>
    public class HandlerActivityAsyncTelephony : HandlerActivityAsyncBase
    {
        public HandlerActivityAsyncTelephony(ActivityExecutionContext context)
        {
        }

        public override bool PerformTask(IActivityAsync activity, ActivityExecutionContext context)
        {
            if (!activity.PerformTask(context))
            {
                return false;
            }

            if (activity.Timeout > 0)
            {
                context.GetService<ActivityTimeoutService>().Register(context, activity);
            }
            return true;
        }

        public override ActivityExecutionResult ProcessTaskEvent(IActivityAsync activity, object eventData, ActivityExecutionContext context)
        {
            ActivityTimeoutEventArgs timeout = eventData as ActivityTimeoutEventArgs;
            if (timeout != null)
            {
                return timeout.TimeoutItem == activity ? activity.HandleTimeout(context) : ActivityExecutionResult.None;
            }
            return activity.ProcessTaskEvent(eventData, context);
        }
    }
}
