using System.Workflow.ComponentModel;
using jaltaRen.Interfaces.Activities;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// Runs the activity through its state machine: PerformTask starts the machine, each message
    /// goes to the current state, and the activity closes when the machine completes. A timeout
    /// of the activity itself goes to its HandleTimeout.
    /// </summary>
    public class HandlerActivityAsyncStateTelephony : HandlerActivityAsyncBase
    {
        private readonly ActivityStateMachine m_stateMachine;

        public HandlerActivityAsyncStateTelephony(ActivityExecutionContext context, ActivityStateMachine stateMachine)
        {
            m_stateMachine = stateMachine;
        }

        /// <summary>
        /// The state machine that the handler runs (a goto that resets the repeat count resets
        /// its attempts).
        /// </summary>
        public ActivityStateMachine StateMachine
        {
            get { return m_stateMachine; }
        }

        public override bool PerformTask(IActivityAsync activity, ActivityExecutionContext context)
        {
            m_stateMachine.Start(context);
            return !m_stateMachine.IsComplete;
        }

        public override ActivityExecutionResult ProcessTaskEvent(IActivityAsync activity, object eventData, ActivityExecutionContext context)
        {
            ActivityTimeoutEventArgs timeout = eventData as ActivityTimeoutEventArgs;
            if (timeout != null && timeout.TimeoutItem == activity)
            {
                return activity.HandleTimeout(context);
            }

            m_stateMachine.ProcessMessage(context, eventData);
            return m_stateMachine.IsComplete ? ActivityExecutionResult.Succeeded : ActivityExecutionResult.None;
        }
    }
}
