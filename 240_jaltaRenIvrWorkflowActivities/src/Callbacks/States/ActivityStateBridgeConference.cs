/*
 * Runs the bridge step of an outgoing callback: it dials the activity's runtime destination as a
 * conference leg and then turns line-state replies into the next workflow state. Execute first
 * records the attempt on the root OutgoingCallback's CallbackRequest and saves it through
 * CallbackRequestSingleton. It then waits briefly for a line state, validates the destination,
 * arms the timeout and sends ConferenceCommand. ProcessMessage runs after the base class has had
 * the reply and found no next state. It adjusts the same CallbackRequest's status and reason and
 * saves them again, so each handled reply leaves the stored request matching the in-memory one.
 */
using System;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Common.Performance;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Callback;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
    /// <summary>
    /// Workflow state that sends the conference command for a callback bridge and maps answered,
    /// ringing and error replies to children of the state machine.
    /// </summary>
    internal class ActivityStateBridgeConference : ActivityStateTelephony
    {
        /// <summary>
        /// Identifier reported through StateIdentifier.
        /// </summary>
        private const string cStateName = "stBridgeConference";

        /// <summary>
        /// Uses a timeout value of 10000 and otherwise behaves like the four-argument constructor.
        /// </summary>
        public ActivityStateBridgeConference(ActivityExecutionContext context, ActivityStateMachine stateMachine, string destination)
            : this(context, stateMachine, destination, 10000)
        {
        }

        /// <summary>
        /// The base takes the destination before the state machine, so the argument order here
        /// differs from this constructor's parameter order.
        /// </summary>
        public ActivityStateBridgeConference(ActivityExecutionContext context, ActivityStateMachine stateMachine, string destination, int timeoutValue)
            : base(context, destination, stateMachine, timeoutValue)
        {
        }
        
        #region IActivityState implementations

        public override string StateIdentifier { get { return cStateName; } }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {           
            // The base result is the one object returned on every exit path; failures are
            // signalled by clearing ExecutionSuccess, not by throwing.
            var result = base.Execute(executionContext);

            try
            {
                // Retrieve Parameters.
                var wfActivity = executionContext.GetActivity<ActivityConference>();
                // If the root activity is not an OutgoingCallback, the cast gives null and the
                // next line throws. The catch block below then marks the result failed.
                var activityCallback = ActivityHelper.RootActivity(wfActivity) as OutgoingCallback;

                // Set CallbackRequestDB attempts 
                activityCallback.CallbackRequest.AttemptedCallsClient += 1;
                // Every Execute counts an attempt, for example AttemptedCallsClient going from 2
                // to 3, with the time taken in UTC.
                activityCallback.CallbackRequest.LastAttemptedClient = DateTime.UtcNow;
                activityCallback.CallbackRequest.Status = CallbackRequestStatus.InProgress;
                activityCallback.CallbackRequest.Reason = CallbackRequestReason.CompleteBridgeWorkerDialingClient;
                // Saving happens before the destination is validated, so an attempt with an
                // invalid destination is still counted and stored.
                CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(executionContext,
                                                                                      activityCallback.CallbackRequest.Status, activityCallback.CallbackRequest.Reason);

                // Pre-activity housekeeping:
                // 1. Check if idle.
                var responseInfo = TelephonyActivityHelper.WaitForLineState(executionContext, 100, 10, new[] { ePrimeLineState.TALKING, ePrimeLineState.IDLE }) as TelephonyResponsePhoneState;

                // 2.  verify destination is valid
                var destinationDn = wfActivity.GetDestinationRuntime();
                // An invalid destination ends Execute early: the activity's return code is set,
                // the failure counter is bumped and the result fails. No command is sent and no
                // timeout is registered.
                if (TelephonyHelper.IsValidDN(destinationDn) == false)
                {
                    //add to exception log
                    Logger.Log(Level.Info,
                               TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                               string.Format("{0} - Invalid Destination: [{1}].", this, destinationDn));
                    wfActivity.ReturnCode = eActivityReturns.ErrorInvalidDestination;  //Set activity return code.

                    // The statistic service may not be registered; the null check keeps this
                    // failure path from throwing.
                    var conferencingStatisticService = executionContext.GetService<CallbackStatisticService>();
                    if (conferencingStatisticService != null)
                        conferencingStatisticService.Increment(CallbackCounters.CallbackFailure);

                    result.ExecutionSuccess = false;
                    
                    return result;
                }

                const eLineCommand eConferenceCommand = eLineCommand.ConferenceCommand;

                // When the wait produced no TelephonyResponsePhoneState, the `as` cast leaves null
                // and the state check is skipped, so the conference is dialed anyway.
                if (responseInfo != null)
                {
                    TelephonyResponsePhoneState responsePhoneInfo = responseInfo;

                    switch (responsePhoneInfo.PhoneState)
                    {
                        // Only an IDLE line lets the conference go ahead.
                        case ePrimeLineState.IDLE:
                            Logger.Log(Level.Info,
                                       TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                       string.Format("{0} - Conferencing Call to Destination [{1}].", this,
                                                     destinationDn));
                            // Stores this reason directly in the database call;
                            // CallbackRequest.Reason in memory keeps the value set above.
                            CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(executionContext, CallbackRequestStatus.InProgress, CallbackRequestReason.BridgeWorkerDialingInternalCustomer);
							break;

                        // Every other phone state, including TALKING, fails Execute without
                        // sending the command or arming the timeout.
                        default:
                            Logger.Log(Level.Info,
                                       TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                       string.Format("{0} - Failure - Line is idle.", this));
                            result.ExecutionSuccess = false;
                            return result;
                    }
                }

                // The timeout is armed before the command goes out, so it covers the whole wait
                // for the line's reply.
                RegisterForTimeoutEvent(executionContext);

                var lineCommand = new TelephonyRequestLineCommand(ID, DeviceID, eConferenceCommand, destinationDn, 0);
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(lineCommand);
            }
            catch (Exception e)
            {
                // Exceptions are logged and ExecutionSuccess is cleared, so a failure here is
                // reported as a failure.
                VwmLogWrapper.Log(e, TelephonyActivityHelper.GetCallRecord(executionContext));
                // Any exception, including the null root cast above, is logged against the call
                // record and turns the result into a failure.
                result.ExecutionSuccess = false;
            }

            return result;
        }

        /// <summary>
        /// Base processing comes first; this state reads the response only when the base returned
        /// null.
        /// </summary>
        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            var result = base.ProcessMessage(executionContext, response);

            // Received stimulus from modules.
            if (result == null)
            {
                var activityConference = executionContext.GetActivity<ActivityConference>();
                // Same cast as in Execute; a root that is not an OutgoingCallback throws here, and
                // nothing in this method catches it.
                var activityCallback = ActivityHelper.RootActivity(activityConference) as OutgoingCallback;

                // Status is reset to InProgress for every reply. Only the invalid-destination case
                // below overrides it, setting it to Completed.
                activityCallback.CallbackRequest.Status = CallbackRequestStatus.InProgress;

                // Process primary response
                if (response is TelephonyResponseLineState)
                {
                    TelephonyResponseLineState lineState = (TelephonyResponseLineState)response;

                    // Complete Conferencing Connection.
                    if (TelephonyHelper.IsTalking(lineState.LineState))
                    {
                        // A talking line means the destination answered, so the bridge is done.
                        activityCallback.CallbackRequest.Reason = CallbackRequestReason.CompleteBridgeCallAnswered;
                        
                        IPort port = TelephonyActivityHelper.GetPort<WFOutboundPort>(executionContext);
                        Logger.Log(Level.Info,
                                    port.LoggingToken,
                                    string.Format("{0} - Conference Successfully completed.", this));
                        result = GetChild(eActivityReturns.Done);
                    }
                    else if (TelephonyHelper.IsRinging(lineState.LineState))
                    {
                        // Ringing only updates the reason and stops any prompt. The result stays
                        // null, so the state keeps waiting for a later reply or the timeout.
                        activityCallback.CallbackRequest.Reason = CallbackRequestReason.BridgeWorkerDialingInternalCustomer;
                        WFPromptHelper.Stop(Guid.NewGuid(), executionContext);
                    }
                    else if (TelephonyHelper.IsError(lineState.LineState))
                    {
                        // Alias
                        IActivityReturnCode activityReturnCode = null;

                        // Return codes are written only when the current async activity also
                        // implements IActivityReturnCode; otherwise the error cases still choose a
                        // child but record no code.
                        var activity = ActivityHelper.GetActivity<IActivityAsync>(executionContext);
                        if (activity != null)
                        {
                            if (activity is IActivityReturnCode)
                            {
                                activityReturnCode = (IActivityReturnCode)activity;
                            }
                        }

                        // Only these three error states are mapped; any other error state leaves
                        // the result null.
                        switch (lineState.LineState)
                        {
                            case eLineState.ERR_BUSY_DESTINATION:
                                Logger.Log(Level.Info,
                                    TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                    string.Format("{0} - Bridge failed. Busy Destination.", this));
                                // Falls back to the failure child when the state machine has no
                                // child for ErrorBusyDestination. The request status stays
                                // InProgress.
                                result = GetChild(eActivityReturns.ErrorBusyDestination);
                                if (result == null)
                                    result = GetFailureChild();
                                if (activityReturnCode != null)
                                    activityReturnCode.ReturnCode = eActivityReturns.ErrorBusyDestination;
                                break;

                            case eLineState.ERR_INVALID_DESTINATION:
                                Logger.Log(Level.Info,
                                    TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                    string.Format("{0} - Bridge failed. Invalid Destination.", this));
                                result = GetChild(eActivityReturns.ErrorInvalidDestination);
                                if (result == null)
                                    result = GetFailureChild();
                                if (activityReturnCode != null)
                                    activityReturnCode.ReturnCode = eActivityReturns.ErrorInvalidDestination;
                                // An invalid destination closes the callback request as Completed.
                                // It also counts a failure and logs system message VWM0002 at
                                // Error level.
                                activityCallback.CallbackRequest.Reason = CallbackRequestReason.Completed_Invalid_Destination_Client;
                                activityCallback.CallbackRequest.Status = CallbackRequestStatus.Completed;
                                var callbackStatisticService = executionContext.GetService<CallbackStatisticService>();
                                if(callbackStatisticService != null)
                                {
                                    callbackStatisticService.Increment(CallbackCounters.CallbackFailure);
                                }
                                new ZenvafenSystemMessage("VWM0002", "Callback calling customer invalid phone number ", Level.Error).Log();
                                break;

                            case eLineState.ERROR:
                                Logger.Log(Level.Info,
                                        TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                        string.Format("{0} - Bridge failed due to an unexpected error.", this));
                                result = GetFailureChild();
                                if (activityReturnCode != null)
                                    activityReturnCode.ReturnCode = eActivityReturns.ErrorUnexpectedTransfer;
                                break;
                        }
                    }                
                }

                // Runs for every response that reaches this branch, including ringing and
                // responses that are not line states. The in-memory status and reason are saved
                // each time.
                CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(executionContext,
                                                                                     activityCallback.CallbackRequest.Status, activityCallback.CallbackRequest.Reason);
            }
           
            // Null tells the caller that this state chose no transition for the response.
            return result;
        }
        #endregion
    }
}
