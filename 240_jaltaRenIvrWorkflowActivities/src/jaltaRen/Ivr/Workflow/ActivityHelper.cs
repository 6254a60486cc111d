using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow
{
    /// <summary>
    /// Finds activities in the running callflow: its root and the executing activity or the nearest
    /// parent of a given type.
    /// </summary>
    public static class ActivityHelper
    {
        /// <summary>
        /// The key under which a designer verb carries its menu image.
        /// </summary>
        public const string IMAGE_KEY = "Image";

        public static Activity RootActivity(Activity activity)
        {
            Activity root = activity;
            while (root != null && root.Parent != null)
            {
                root = root.Parent;
            }
            return root;
        }

        /// <summary>
        /// The executing activity, or the nearest of its parents, that is a T; null when none is.
        /// </summary>
        public static T GetActivity<T>(ActivityExecutionContext context) where T : class
        {
            for (Activity activity = context.Activity; activity != null; activity = activity.Parent)
            {
                T found = activity as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The nearest parent of the activity that is a T; null when none is.
        /// </summary>
        public static T GetParent<T>(Activity activity) where T : class
        {
            for (Activity parent = activity == null ? null : activity.Parent; parent != null; parent = parent.Parent)
            {
                T found = parent as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static Token GetLoggingToken(ActivityExecutionContext context)
        {
            return TelephonyActivityHelper.GetLoggingToken(context);
        }

        private static readonly global::Elderix.Routing.Common.AlarmProvider s_alarmProvider = new global::Elderix.Routing.Common.AlarmProvider();

        /// <summary>
        /// The name of the callflow (or subroutine) that holds the activity: its root activity's.
        /// </summary>
        public static string GetWorkflowName(Activity activity)
        {
            Activity root = RootActivity(activity);
            return root == null ? string.Empty : root.Name;
        }

        /// <summary>
        /// Raises the missing-callflow-device alarm for the device that the workflow names when it
        /// is missing, and clears it when it is found.
        /// </summary>
        public static void SendVwmMissingCallflowDeviceAlarm(string deviceName, string workflowName, bool isMissing)
        {
            string classifier = string.Format("{0} - {1}", workflowName, deviceName);
            if (isMissing)
            {
                s_alarmProvider.RaiseAlarm(jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers.VwmMissingCallflowDevice, classifier);
            }
            else
            {
                s_alarmProvider.ClearAlarm(jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers.VwmMissingCallflowDevice, classifier);
            }
        }
    }
}
