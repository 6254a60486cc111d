using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// A state machine that counts the caller's attempts (menus, digit collection, recording);
    /// Reset starts the count again.
    /// </summary>
    public abstract class ActivityStateMachineAttempts : ActivityStateMachine, IAttemptTracker
    {
        protected ActivityStateMachineAttempts()
        {
        }

        protected ActivityStateMachineAttempts(ActivityExecutionContext context, int maxAttempts)
            : base(context)
        {
            MaxAttempts = maxAttempts;
        }

        public int CurrentAttempt { get; private set; }

        public int MaxAttempts { get; set; }

        public bool IsMaxAttemptsReached()
        {
            return CurrentAttempt >= MaxAttempts;
        }

        /// <summary>
        /// Counts one more attempt (a timeout or an invalid entry).
        /// </summary>
        public void IncrementAttempt()
        {
            CurrentAttempt++;
        }

        public void ResetAttempts()
        {
            CurrentAttempt = 0;
        }

        public override void Reset(ActivityExecutionContext context)
        {
            base.Reset(context);
            ResetAttempts();
        }
    }
}
