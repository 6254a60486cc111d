/*
 * Swaps the held and active lines of a conference call and tracks the result on the outgoing
 * callback request. Execute checks the line state and refuses to swap unless it is TALKING. It
 * then arms the timeout and sends a HOLD_SWAP line command. ProcessMessage marks the callback as
 * in progress and maps line-state responses to the next state: talking means success, ringing
 * stops prompts, and out-of-order or error set a failure status. After each message that reaches
 * it, ProcessMessage stores the callback status and reason.
 */
using System;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Workflow.Activities;

using jaltaRen.Ivr.Common.Messages;

using jaltaRen.Workflow.Telephony.Activities;

using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Callback;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
    class ActvityStateSwapHold : ActivityStateTelephony
    {
        private const string cStateName = "stSwapHold";

        /// <summary>
        /// Defaults the timeout value passed to the base to 100.
        /// </summary>
        public ActvityStateSwapHold(ActivityExecutionContext context, ActivityStateMachine stateMachine) : this(context, stateMachine, 100)
        {            
        }

        public ActvityStateSwapHold(ActivityExecutionContext context, ActivityStateMachine stateMachine, int timeoutValue)
            : base(context, string.Empty, stateMachine, timeoutValue)
        {
        }

        #region ActivityStateBase Overrides
        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityStateExecutionResult result = ActivityStateExecutionResult.CreateInstance(this);
                    
            try
            {
                ActivityConference confActivity = ActivityHelper.GetActivity<ActivityConference>(executionContext);

                // Only HOLDING or TALKING are requested. The result is cast with as, so a missing
                // or different response type gives null and the swap goes ahead without a state
                // check.
                TelephonyResponsePhoneState phoneState = TelephonyActivityHelper.WaitForLineState(
                                                                          executionContext, 100, 10,
                                                                          ePrimeLineState.HOLDING,
                                                                          ePrimeLineState.TALKING) as TelephonyResponsePhoneState;

                if (phoneState != null)
                {
                    switch (phoneState.PhoneState)
                    {
                        case ePrimeLineState.TALKING:
                            {
                                Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Swap hold .", this));
                            }
                            break;

                        // Any state other than TALKING, including HOLDING, returns a failed result
                        // before the timeout is armed or the command is sent.
                        default:
                            {
                                Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Failure - Line is Idle can't swap hold", this));
                                result.ExecutionSuccess = false;
                                return result;
                            }
                    }
                }

                // The timeout is armed before the command is sent, so the state does not depend
                // solely on a line-state response arriving to move on.
                RegisterForTimeoutEvent(executionContext);

                // The command carries this state's ID and DeviceID.
                TelephonyRequestLineCommand lineCommand = new TelephonyRequestLineCommand(ID,
                                                                                      DeviceID,
                                                                                      eLineCommand.HOLD_SWAP, 0);

                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(lineCommand);
            }
            catch (Exception ex)
            {
                // Any exception from the check or the command is logged with the call record and
                // turns the result into a failure instead of propagating.
                VwmLogWrapper.Log(ex, TelephonyActivityHelper.GetCallRecord(executionContext));
                result.ExecutionSuccess = false;
            }

            return result;
        }

        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            // Callback handling below runs only when the base handler returns no next state.
            ActivityStateBase nextState = base.ProcessMessage(executionContext, response);

            if (nextState == null)
            {
                ActivityConference confActivity = ActivityHelper.GetActivity<ActivityConference>(executionContext);
                // The callback request is reached through the root activity of the enclosing
                // conference activity.
                OutgoingCallback outgoingCallback = ActivityHelper.RootActivity(confActivity) as OutgoingCallback; 

                // InProgress is set for every message that reaches this point, including responses
                // that are not line states. Only the two error cases below overwrite it before it
                // is saved.
                outgoingCallback.CallbackRequest.Status = CallbackRequestStatus.InProgress;
                                
                if (response is TelephonyResponseLineState)
                {
                    TelephonyResponseLineState lineStateResponse = (TelephonyResponseLineState)response;

                    if (TelephonyHelper.IsTalking(lineStateResponse.LineState))
                    {
                        Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Swap hold Successfully completed.", this));
                        // A TALKING line after the swap means success and leads to the
                        // Play_Success child.
                        nextState = this.GetChild(eActivityReturns.Play_Success);
                    }
                    else if (TelephonyHelper.IsRinging(lineStateResponse.LineState))
                    {
                        // Ringing only stops any prompt that is playing; nextState stays null, so
                        // the state waits for a further line change or the timeout.
                        WFPromptHelper.Stop(Guid.NewGuid(), executionContext);
                    }
                    else if (TelephonyHelper.IsError(lineStateResponse.LineState))
                    {
                        IActivityReturnCode returnCodeActivity = null;

                        // A return code is set only when the hosting async activity also
                        // implements IActivityReturnCode.
                        IActivityAsync asyncActivity = ActivityHelper.GetActivity<IActivityAsync>(executionContext);
                        if ((asyncActivity != null) && (asyncActivity is IActivityReturnCode))
                        {
                            returnCodeActivity = (IActivityReturnCode)asyncActivity;
                        }

                        switch (lineStateResponse.LineState)
                        {
                            case eLineState.ERR_OUTOFORDER:
                                {                                    
                                    outgoingCallback.CallbackRequest.Status = CallbackRequestStatus.NOTCONNECTED_INVALID;
                                    outgoingCallback.CallbackRequest.Reason = CallbackRequestReason.NOT_CONNECTED_OUT_OF_SERVICE;
                                    
                                    Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(executionContext),
                                                                    string.Format("{0} - Swap hold failed.", this));

                                    // Out of service first looks for a Failure_OutOfService child
                                    // and falls back to the general failure child. The return code
                                    // is Failure_OutOfService either way.
                                    nextState = this.GetChild(eActivityReturns.Failure_OutOfService);

                                    // If no child Failed_OutOfService is found, look for general Failure.
                                    if (nextState == null)
                                    {
                                        nextState = this.GetFailureChild();
                                    }

                                    // Set the out of service return code here.
                                    if (returnCodeActivity != null)
                                    {
                                        returnCodeActivity.ReturnCode = eActivityReturns.Failure_OutOfService;
                                    }
                                }
                                break;

                            // A generic line error marks the callback as updated with an
                            // unexpected-error reason, goes to the failure child and sets the
                            // general Failure return code.
                            case eLineState.ERROR:
                                {
                                    outgoingCallback.CallbackRequest.Status = CallbackRequestStatus.UPDATED;
                                    outgoingCallback.CallbackRequest.Reason = CallbackRequestReason.NOT_CONNECTED_UNEXPECTED_ERROR;
                                    
                                    Logger.Log(Level.WARN, TelephonyActivityHelper.GetLoggingToken(executionContext),
                                                                    string.Format("{0} - Swap hold failed due to an unexpected error.", this));

                                    // Handle error state here.
                                    nextState = this.GetFailureChild();

                                    // Set the general Failure return code here.
                                    if (returnCodeActivity != null)
                                    {
                                        returnCodeActivity.ReturnCode = eActivityReturns.Failure;
                                    }
                                }break;
                        }
                    }
                }

                // Saved after every message the base does not handle, whatever the response type.
                // For a non-error message, the request is stored with status InProgress and its
                // existing reason.
                CallbackRequestSingleton.Instance.InsertUpdateCallbackRequest(executionContext, outgoingCallback.CallbackRequest.Status, outgoingCallback.CallbackRequest.Reason);
            }

            return nextState;
        }
        #endregion
    }
}
