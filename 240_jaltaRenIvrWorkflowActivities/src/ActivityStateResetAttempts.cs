/*
 * Implements a call state that sets a new attempt limit and restarts the count. Execute sets
 * MaxAttempts on the state machine to NumberOfAttempts and resets the count, but only when the
 * machine is an ActivityStateMachineAttempts. Any exception is logged with the call record. In all
 * cases the finally block replaces the base result with a new one whose child is the Success child
 * and whose ExecutionSuccess is false.
 */
using System;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities
{
    public class ActivityStateResetAttempts : ActivityStateBase
    {
        private const string cIdentifier = "stResetAttempts";
        private const string cName = "Reset Attempts";
        private const string cLogExecute = "{0} - Resetting Attempts.";

        public override string StateIdentifier
        {
            get
            {
                return cIdentifier;
            }
        }

        public int NumberOfAttempts { get; set; }

        /// <summary>
        /// The constructor accepts only an attempts machine, but Execute casts again and skips the
        /// reset when StateMachine is not one.
        /// </summary>
        public ActivityStateResetAttempts(ActivityExecutionContext context, ActivityStateMachineAttempts stateMachine, int numberOfAttempts)
            : base(context, cName, stateMachine)
        {
            NumberOfAttempts = numberOfAttempts;
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityStateExecutionResult result = base.Execute(executionContext);
            try
            {
                Logger.Log(Level.Info, executionContext.GetLoggingToken(), cLogExecute, new object[] { ToString() });

                ActivityStateMachineAttempts attempts = StateMachine as ActivityStateMachineAttempts;
                if (attempts != null)
                {
                    // The limit is set before the reset, so the restarted count is measured
                    // against the new limit.
                    attempts.MaxAttempts = NumberOfAttempts;
                    attempts.ResetAttempts();
                }
            }
            catch (Exception ex)
            {
                VwmLogWrapper.Log(ex, executionContext.GetCallRecord());
            }
            finally
            {
                // This runs whether or not an exception was caught, so the result never depends on
                // the reset.
                result = ActivityStateExecutionResult.CreateInstance(this);
                result.Child = GetChild(eActivityReturns.Success);
                result.ExecutionSuccess = false;
            }
            return result;
        }
    }
}
