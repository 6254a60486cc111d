using System;
using System.Workflow.ComponentModel;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// Raised by ActivityStateMachine.FireCompletedEvent when the machine has run to its end.
    /// </summary>
    public class StateMachineCompletedEventArgs : EventArgs
    {
        public ActivityExecutionContext ExecutionContext { get; internal set; }
    }
}
