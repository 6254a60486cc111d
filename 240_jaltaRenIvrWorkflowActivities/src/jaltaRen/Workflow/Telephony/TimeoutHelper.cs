using System.Workflow.ComponentModel;
using jaltaRen.Interfaces.Activities;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// Starts and stops an activity's wait with the workflow's ActivityTimeoutService; without the
    /// service (a runtime that did not add it) nothing is tracked.
    /// </summary>
    public static class TimeoutHelper
    {
        public static void RegisterActivityForTimeout(this ITimeoutTrackable item, ActivityExecutionContext context)
        {
            ActivityTimeoutService service = context.GetService<ActivityTimeoutService>();
            if (service != null)
            {
                service.Register(context, item);
            }
        }

        public static void UnregisterActivityFromTimeout(this ITimeoutTrackable item, ActivityExecutionContext context)
        {
            ActivityTimeoutService service = context.GetService<ActivityTimeoutService>();
            if (service != null)
            {
                service.Unregister(context, item);
            }
        }
    }
}
