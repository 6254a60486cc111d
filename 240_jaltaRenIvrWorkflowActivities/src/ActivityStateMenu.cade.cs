using System;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common.Messages;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Special case for the Play-State for the purpose of detecting touchtone presses (collecting digits).
    /// This is used in conjuction with the ActivityStateMachineMenu because this State will
    /// ignore collected digits if barge-in is disabled.
    /// </summary>
    public class ActivityStateMenu : ActivityStatePlay
    {
        #region class members
        private const string cStateName = "stMenu";

        private ActivityStateMachineAttempts m_attempts;
        #endregion

        #region construction
        /// <summary>
        /// Construct the state.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="stateMachine"></param>
        /// <param name="greetingPromptId"></param>
        /// <param name="msTimeout"></param>
        public ActivityStateMenu(ActivityExecutionContext context, ActivityStateMachine stateMachine, Guid greetingPromptId, string stateName, int msTimeout)
            : base(context, stateMachine, stateName, greetingPromptId, msTimeout)
        {
            // With a null state machine m_attempts stays null, and Execute and the digit and
            // timeout handlers would then fail on first use.
            if (stateMachine != null)
            {
                m_attempts = stateMachine as ActivityStateMachineAttempts;
                // The attempt count is reset each time a menu state is built, so every new menu
                // starts with zero attempts used.
                m_attempts.Reset(context);
            }
        }

        #endregion

        #region properties
        public override string StateIdentifier
        {
            get
            {
                return ActivityStateMenu.cStateName;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Grab the play activity and begin playback of the greeting message.
        /// </summary>
        /// <param name="executionContext"></param>
        /// <returns></returns>
        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            // Any prompt still playing is stopped before the attempt check, so a failing menu does
            // not keep talking to the caller.
            WFPromptHelper.Stop(Guid.Empty, executionContext);

            // Check for out of attempts condition..
            if (m_attempts.IsMaxAttemptsReached())
            {
                Logger.Log(Level.Info, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Max Attempts Reached ({1}). Failing...", executionContext.Activity, m_attempts.MaxAttempts));

                // When attempts are used up, the greeting is never replayed; the state reports
                // failure and moves to the failure child.
                ActivityStateExecutionResult returnValue = ActivityStateExecutionResult.CreateInstance(this);
                returnValue.Child = GetFailureChild();
                returnValue.ExecutionSuccess = false;

                (executionContext.Activity as IActivityReturnCode).ReturnCode = eActivityReturns.Failure;
                return returnValue;
            }

            return base.Execute(executionContext);
        }

        /// <summary>
        /// Handle digit events.
        /// </summary>
        /// <param name="executionContext"></param>
        /// <param name="digit"></param>
        /// <returns></returns>
        protected override ActivityStateBase HandleDigitMessage(ActivityExecutionContext executionContext, TelephonyResponseDTMFDigit digitResponse)
        {
            ActivityStateBase child = null;

            // Prompts are stopped both before and after choosing a child, so playback is halted
            // even if the digit lookup throws.
            WFPromptHelper.Stop(Guid.Empty, executionContext);

            try
            {
                eActivityReturns returnCode = EnumsActivities.ConvertDigitToReturnCode(digitResponse.Digit);

                // A digit with its own programmed child goes straight there; any other digit
                // counts as an unrecognised key.
                if (IsChildProgrammed(returnCode))
                {
                    child = GetDigitChild(digitResponse.Digit);
                }
                else
                {
                    // Was the maximum number of attempts reached?
                    if (m_attempts.IsMaxAttemptsReached())
                    {
                        child = GetFailureChild();
                    }
                    else if (executionContext.Activity is ActivityIncomingCallback)
                    {
                        child = GetChild(eActivityReturns.Callback);
                    }
                    else
                    {
                        child = GetChild(eActivityReturns.OperatorRequested);
                    }
                }
            }
            catch (Exception ex)
            {
                // A thrown error is only logged, so the method returns null and the state machine
                // stays in this state.
                VwmLogWrapper.Log(ex, executionContext.GetCallRecord());
            }
            finally
            {
                WFPromptHelper.Stop(Guid.Empty, executionContext);
            }

            return child;
        }

        /// <summary>
        /// Process time out and any remaining attempts. Typically the reason we got here is because no touch tones where
        /// pressed so this state is useless at this point and the next state should be selected.
        /// </summary>
        /// <param name="executionContext"></param>
        protected virtual ActivityStateBase ProcessTimeoutAttempts(ActivityExecutionContext context)
        {
            ActivityStateBase newState = null;

            if (!m_attempts.IsMaxAttemptsReached())
            {
                // Select a child ..
                newState = GetChild(eActivityReturns.Timeout);
            }
            else
            {
                // Attempts are reset before failing, so the same machine can run again from zero
                // if it is re-entered.
                m_attempts.Reset(context);
                newState = GetFailureChild();
            }

            return newState;
        }

        /// <summary>
        /// Handle time out events.
        /// </summary>
        /// <param name="executionContext"></param>
        /// <param name="responseTimeout"></param>
        /// <returns></returns>
        protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext context, ActivityTimeoutEventArgs timeoutResponse)
        {
            ActivityStateBase child = null;
            Token logToken = TelephonyActivityHelper.GetLoggingToken(context);
            Logger.Log(Level.Info, logToken, string.Format("{0} - Timed out. Collected Digits count [{1}]", this, CollectedDigits.Count));
            // The attempt is counted before the branch, so a timeout after partial input also uses
            // up one attempt.
            m_attempts.IncrementAttempt();

            if (CollectedDigits.Count == 0)
            {
                // We've got a simple timeout!
                (context.Activity as IActivityReturnCode).ReturnCode = eActivityReturns.Timeout;
                child = ProcessTimeoutAttempts(context);
            }
            else
            {
                // Indicate that we timed out... (but DID get a digit(s))
                child = GetChild(eActivityReturns.Incomplete);
            }

            return child;
        }
        #endregion
    }
}
