/*
 * Implements the state that backs out of a pending transfer. Execute runs the base logic, polls
 * the line once, and asks the telephony service to cancel the consultation only when the line is
 * not idle. Any exception marks the result unsuccessful and is logged against the call record.
 * ProcessMessage first lets the base class choose a branch and inspects the reply only when the
 * base returns none. A talking line yields the Success child. Any other line state, or a generic
 * telephony response carrying the feature-not-allowed error, leads to a hangup instead.
 */
using System;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Telephony;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Workflow.Reporting;

namespace jaltaRen.Ivr.Workflow.Activities
{
    internal class ActivityStateCancelTransfer : ActivityStateTelephony
    {
        private const string cStateName = "stCancelTransfer";

        /// <summary>
        /// An empty destination is passed to the base because cancelling has no target number.
        /// </summary>
        public ActivityStateCancelTransfer(ActivityExecutionContext context, ActivityStateMachine stateMachine) :
            base(context, string.Empty, stateMachine)
        { }

        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            ActivityStateExecutionResult actorResult = base.Execute(executionContext);

            try
            {
                // Waits for the UNKNOWN line state and casts the reply with 'as'. If the reply is
                // not a TelephonyResponsePhoneState, response is null and the dereference below
                // ends in the catch block, which marks the state unsuccessful.
                TelephonyResponsePhoneState response = TelephonyActivityHelper.WaitForLineState(executionContext, 200, 1, jaltaRen.Ivr.Common.ePrimeLineState.UNKNOWN) as TelephonyResponsePhoneState;

                if (!TelephonyHelper.IsIdle(response.PhoneState))
                {
                    Logger.Log(Level.Devel, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Cancelling Transfer.", this));
                    TelephonyRequestLineCommand request = new TelephonyRequestLineCommand(ID, base.DeviceID, eLineCommand.TRANSFER_CANCEL_CONSULTATION);
                    TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
                }
                else
                {
                    Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - No need to cancel transfer since line state is Idle.", this));
                }
            }

            catch (Exception exc)
            {
                // The exception is not rethrown. Callers learn of the failure only through
                // ExecutionSuccess on the returned result.
                actorResult.ExecutionSuccess = false;
                VwmLogWrapper.Log(exc, TelephonyActivityHelper.GetCallRecord(executionContext));
            }

            return actorResult;
        }

        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase cancelBranch = base.ProcessMessage(executionContext, response);

            // A non-null branch means the base class already handled the message, so it is
            // returned without any further reporting or commands.
            if (cancelBranch == null)
            {
                IPort port = TelephonyActivityHelper.GetPort<IPort>(executionContext);

                if (response is TelephonyResponseLineState)
                {
                    TelephonyResponseLineState lineState = (TelephonyResponseLineState)response;


                    if (TelephonyHelper.IsTalking(lineState.LineState))
                    {
                        Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Transfer Successfully Cancelled.", this));
                        // Talking again means the caller is reconnected to this line, so the
                        // cancel counts as successful. This is the only path in ProcessMessage
                        // that sets a branch.
                        cancelBranch = GetChild(eActivityReturns.Success);

                        ReportingProviderSingleton.Instance.CallTransferred(port.DeviceID.DN, false);
                    }

                    //some other state..attempt to hangup (force failure)
                    else
                    {
                        // The transfer is recorded as not completed on both the talking and
                        // non-talking paths.
                        ReportingProviderSingleton.Instance.CallTransferred(port.DeviceID.DN, false);

                        Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Transfer was not cancelled successfully.  Attempting to hangup.", this));
                        // The hangup request is sent, but cancelBranch stays null, so no next
                        // state is returned for this reply.
                        TelephonyRequestLineCommand request = new TelephonyRequestLineCommand(ID, base.DeviceID, eLineCommand.HANGUP);
                        TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
                    }
                }
                else if (response is TelephonyResponse)
                {
                    // Every non-line-state telephony response reaching this point is reported as a
                    // failed transfer, whether or not it triggers a hangup.
                    ReportingProviderSingleton.Instance.CallTransferred(port.DeviceID.DN, false);

                    // The error is detected by searching the response's ToString text. Other
                    // telephony responses get only the report above, with no command sent and null
                    // returned.
                    if (response.ToString().Contains("SXERR_FEATURE_NOT_ALLOWED"))
                    {
                        Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Transfer was not cancelled successfully.  Attempting to hangup.", this));
                        TelephonyRequestLineCommand request = new TelephonyRequestLineCommand(ID, base.DeviceID, eLineCommand.HANGUP);
                        TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
                    }
                }
            }
            return cancelBranch;
        }  
    }
}
