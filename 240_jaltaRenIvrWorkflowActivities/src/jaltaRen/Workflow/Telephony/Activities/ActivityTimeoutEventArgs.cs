using System;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// The message ActivityTimeoutService puts on a workflow's activity queue when the wait that
    /// TimeoutItem registered has passed.
    /// </summary>
    [Serializable]
    public class ActivityTimeoutEventArgs : EventArgs
    {
        public ActivityTimeoutEventArgs(object timeoutItem)
        {
            TimeoutItem = timeoutItem;
        }

        public object TimeoutItem { get; private set; }
    }
}
