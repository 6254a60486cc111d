/*
 * Finishes a conference so the callback leg is handed over. Execute reports the callback as
 * answered and transferred for the port's DN, sends CompleteConference and saves the callback
 * request as Completed. ProcessMessage then waits for TransferCompleted or an error line state.
 * The timeout is registered in a finally block, so it is armed whether or not the command path
 * throws.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Workflow.Callback;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using System.Workflow.ComponentModel;
using jaltaRen.Workflow.Reporting;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
    internal class ActivityStateCompleteConference : ActivityStateTelephony
    {
        private const string cStateName = "stCompleteConference";

        /// <summary>
        /// Default timeout value passed to the base; this class has no constructor that takes
        /// another value.
        /// </summary>
        private const int cTimeoutDefault = 5000;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityStateCompleteConference"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="stateMachine">The state machine.</param>
        public ActivityStateCompleteConference(ActivityExecutionContext context, ActivityStateMachine stateMachine)
            : base(context, cStateName, stateMachine, cTimeoutDefault)
        {
        }

        public override string StateIdentifier { get { return cStateName; } }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityStateExecutionResult result = base.Execute(executionContext);
            try
            {
                var activity = executionContext.Activity;
                var port = TelephonyActivityHelper.GetPort<IPort>(executionContext);

                Logger.Log(Level.Info,
                    port.LoggingToken,
                    string.Format("{0} - Completing Conference.", this));

                TelephonyRequest request = new TelephonyRequestLineCommand(ID, DeviceID, eLineCommand.CompleteConference);
				// The reporting calls are made before the command is sent, so they are recorded
				// even if ExecuteCommand then throws.
				ReportingProviderSingleton.Instance.CallbackAnswered(port.DeviceID.DN);
				ReportingProviderSingleton.Instance.CallTransferred(port.DeviceID.DN, true);
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);


                //set status
                var callbackReq = CallbackHelper.GetCallbackRequest(executionContext);
                // Completed is saved as soon as the command is sent, before the line confirms the
                // transfer; a later error reply does not change this status here.
                CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(executionContext, CallbackRequestStatus.Completed, CallbackRequestReason.BridgeWorkedDialedCustomer);
            }
            catch (Exception ex)
            {
                // The exception is logged through Logger.Log, not VwmLogWrapper as in the other
                // conference states.
                Logger.Log(ex);
                result.ExecutionSuccess = false;
            }
            finally
            {
                // Runs on both the success and exception paths, so a TransferCompleted reply or
                // the timeout can still arrive after a failed Execute.
                RegisterForTimeoutEvent(executionContext);
            }
            return result;
        } // Execute


        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase result = base.ProcessMessage(executionContext, response);
            if (result == null)
            {
                TelephonyResponseLineState lineState = response as TelephonyResponseLineState;

                // Received stimulus from modules.
                if (lineState != null)
                {
                    // Transfer Completed.
                    if (lineState.LineState == eLineState.TransferCompleted)
                    {
                        Logger.Log(Level.Info,
                            TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                            string.Format("{0} - Conference Completed.", this));
                        // TransferCompleted is the only line state that reaches Done.
                        result = GetChild(eActivityReturns.Done);
                    }
                    else if (TelephonyHelper.IsError(lineState.LineState))
                    {
                        Logger.Log(Level.Info,
                            TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                            string.Format("{0} - Conference FAILED to Complete.", this));
                        // Any error line state goes to the failure child.
                        result = GetFailureChild();
                    }
                }
            }
            // Other line states and non-line-state responses return null, so the state keeps
            // waiting.
            return result;
        }
    }
}
