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
    }
}
