/*
 * Cancels a pending conference consultation. Execute sends TRANSFER_CANCEL_CONSULTATION for this
 * state's device and then runs an optional action supplied by the caller. ProcessMessage moves to
 * Done once the line reports talking again. An exception from either the command or the action is
 * logged and marks the result as failed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
    internal class ActivityStateCancelConference : ActivityStateTelephony
    {
        private const string cStateName = "stCancelConference";
        /// <summary>
        /// Optional hook that Execute invokes with its own context after the cancel command has
        /// been sent; null means nothing extra runs.
        /// </summary>
        public Action<ActivityExecutionContext> ExecuteAction { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityStateCancelConference"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="stateMachine">The state machine.</param>
        public ActivityStateCancelConference(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : this(context, stateMachine, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityStateCancelConference"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="stateMachine">The state machine.</param>
        public ActivityStateCancelConference(ActivityExecutionContext context, ActivityStateMachine stateMachine, Action<ActivityExecutionContext> executeAction)
            : base(context, string.Empty, stateMachine)
        {
            // May be null, as passed by the two-argument constructor.
            ExecuteAction = executeAction;
        }

        public override string StateIdentifier { get { return cStateName; } }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityStateExecutionResult result = base.Execute(executionContext);
            try
            {
                Logger.Log(Level.Info,
                    TelephonyActivityHelper.GetLoggingToken(executionContext),
                    string.Format("{0} - Cancelling Conference.", this));

                TelephonyRequest request = new TelephonyRequestLineCommand(ID, DeviceID, eLineCommand.TRANSFER_CANCEL_CONSULTATION);
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);

				// The action runs only if ExecuteCommand returned without throwing. If the action
				// itself throws, the result is still marked failed.
				if (ExecuteAction != null)
				{
					ExecuteAction(executionContext);
				}
            }
            catch (Exception e)
            {
                result.ExecutionSuccess = false;
                VwmLogWrapper.Log(e, TelephonyActivityHelper.GetCallRecord(executionContext));
            }
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase result = base.ProcessMessage(executionContext, response);
            // The response is read only when base processing chose no next state.
            if (result == null)
            {
                if (response is TelephonyResponseLineState)
                {
                    TelephonyResponseLineState lineState = (TelephonyResponseLineState)response;

                    // Only a talking line counts as a successful cancel. Every other line state
                    // returns null and leaves the state waiting.
                    if (TelephonyHelper.IsTalking(lineState.LineState))
                    {
                        Logger.Log(Level.Info,
                             TelephonyActivityHelper.GetLoggingToken(executionContext),
                             string.Format("{0} - Transfer Successfully Cancelled.", this));
                        result = GetChild(eActivityReturns.Done);
                    }
                }
            }
            return result;
        }
    }
}
