using System;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Put on the activity queue when an ActivityExecute process has finished, so the waiting
    /// state machine completes the activity.
    /// </summary>
    [Serializable]
    public class ExecutionProcessWaitingEventArgs : EventArgs
    {
    }
}
