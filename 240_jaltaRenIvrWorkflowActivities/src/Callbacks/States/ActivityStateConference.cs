/*
 * Places a conference call to the activity's runtime destination and maps the line-state replies
 * to workflow children, as the bridge state does but without any callback request bookkeeping.
 * Execute waits briefly for a talking or idle state and rejects an invalid destination. It
 * continues only on an idle line, or when no phone state came back, then arms the timeout and
 * sends ConferenceCommand. ProcessMessage moves to Done on talking, where it counts an answer, and
 * maps invalid-destination, busy and generic errors to their children and return codes.
 * GetTransferCommand is a separate static mapping from transfer type to line command.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Common.Performance;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using System.Workflow.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Callbacks.States
{
    public class ActivityStateConference : ActivityStateTelephony
    {
        private const string cStateName = "stConference";
        internal eTransferType TransferType { get; set; }

        /// <summary>
        /// Uses a timeout value of 10000 and otherwise behaves like the four-argument constructor.
        /// </summary>
        public ActivityStateConference(ActivityExecutionContext context, ActivityStateMachine stateMachine, string destination)
            : this(context, stateMachine, destination, 10000)
        {
        }

        /// <summary>
        /// The destination is passed in the base's second position, ahead of the state machine.
        /// </summary>
        public ActivityStateConference(ActivityExecutionContext context, ActivityStateMachine stateMachine, string destination, int timeoutValue)
            : base(context, destination, stateMachine, timeoutValue)
        {
        }
        
        #region IActivityState implementations

        public override string StateIdentifier { get { return cStateName; } }

        public override ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {            
            var result = base.Execute(executionContext);

            try
            {
                // Retrieve Parameters.
                var wfActivity = executionContext.GetActivity<ActivityConference>();

                // Pre-activity housekeeping:
                // 1. Check if idle.
                var responseInfo = TelephonyActivityHelper.WaitForLineState(executionContext, 100, 10, new[] { ePrimeLineState.TALKING, ePrimeLineState.IDLE }) as TelephonyResponsePhoneState;

                // 2.  verify destination is valid
                var destinationDn = wfActivity.GetDestinationRuntime();
                // An invalid destination sets the activity's return code and fails the result.
                // Unlike the bridge state, no statistic counter is bumped. Nothing is sent and no
                // timeout is armed.
                if (TelephonyHelper.IsValidDN(destinationDn) == false)
                {
                    //add to exception log
                    Logger.Log(Level.Info,
                               TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                               string.Format("{0} - Invalid Destination: [{1}].", this, destinationDn));
                    wfActivity.ReturnCode = eActivityReturns.ErrorInvalidDestination;  //Set activity return code.

                    result.ExecutionSuccess = false;
                    
                    return result;
                }

                const eLineCommand eConferenceCommand = eLineCommand.ConferenceCommand;

                // A missing or non-phone-state reply skips the check below, and the conference is
                // dialed anyway.
                if (responseInfo != null)
                {
                    var responsePhoneInfo = responseInfo;

                    switch (responsePhoneInfo.PhoneState)
                    {
                        // IDLE is the only phone state that lets the command be sent.
                        case ePrimeLineState.IDLE:
                            Logger.Log(Level.Info,
                                       TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                       string.Format("{0} - Conferencing Call to Destination [{1}].", this,
                                                     destinationDn));
							break;

                        // Any other phone state, TALKING included, fails Execute before the
                        // timeout is armed.
                        default:
                            Logger.Log(Level.Info,
                                       TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                       string.Format("{0} - Failure - Line is idle.", this));
                            result.ExecutionSuccess = false;
                            return result;
                    }
                }

                // Armed before the command is sent, so the timeout covers the whole wait for a
                // reply.
                RegisterForTimeoutEvent(executionContext);

                var lineCommand = new TelephonyRequestLineCommand(ID, DeviceID, eConferenceCommand, destinationDn, 0);
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(lineCommand);
            }
            catch (Exception e)
            {
                // The exception is logged and the result is marked as failed.
                VwmLogWrapper.Log(e, TelephonyActivityHelper.GetCallRecord(executionContext));
                // A failure anywhere in the try block, such as a missing ActivityConference, ends
                // up here.
                result.ExecutionSuccess = false;
            }

            return result;
        }

        public override ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            // Base processing comes first; the response is interpreted only when that returns
            // null.
            var result = base.ProcessMessage(executionContext, response);

            // Received stimulus from modules.
            if (result == null)
            {
                if (response is TelephonyResponseLineState)
                {
                    TelephonyResponseLineState lineState = (TelephonyResponseLineState)response;

                    // A talking line completes the conference. The EmailsAnswered counter is
                    // incremented only when the statistic service is registered.
                    if (TelephonyHelper.IsTalking(lineState.LineState))
                    {
                        IPort port = TelephonyActivityHelper.GetPort<IPort>(executionContext);
                        Logger.Log(Level.Info,
                                    port.LoggingToken,
                                    string.Format("{0} - Conference Successfully completed.", this));
                        result = GetChild(eActivityReturns.Done);

                        var conferencingStatisticService = executionContext.GetService<CallbackStatisticService>();
                        if (conferencingStatisticService != null)
                            conferencingStatisticService.Increment(CallbackCounters.EmailsAnswered);
                    }
                    else if (TelephonyHelper.IsError(lineState.LineState))
                    {
                        // Alias
                        IActivityReturnCode activityReturnCode = null;

                        // Return codes are recorded only if the current async activity also
                        // implements IActivityReturnCode.
                        var activity = ActivityHelper.GetActivity<IActivityAsync>(executionContext);
                        if (activity != null)
                        {
                            if (activity is IActivityReturnCode)
                            {
                                activityReturnCode = (IActivityReturnCode)activity;
                            }
                        }

                        // Only these three error states are mapped; other error states leave the
                        // result null.
                        switch (lineState.LineState)
                        {
                            case eLineState.ERR_INVALID_DESTINATION:
                                Logger.Log(Level.Info,
                                    TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                    string.Format("{0} - Transfer failed. Invalid Destination.", this));
                                // Uses the failure child when no child exists for
                                // ErrorInvalidDestination; busy is handled the same way below.
                                result = GetChild(eActivityReturns.ErrorInvalidDestination);
                                if (result == null)
                                    result = GetFailureChild();
                                if (activityReturnCode != null)
                                    activityReturnCode.ReturnCode = eActivityReturns.ErrorInvalidDestination;
                                break;

                            case eLineState.ERR_BUSY_DESTINATION:
                                Logger.Log(Level.Info,
                                    TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                    string.Format("{0} - Transfer failed. Busy Destination.", this));
                                result = GetChild(eActivityReturns.ErrorBusyDestination);
                                if (result == null)
                                    result = GetFailureChild();
                                if (activityReturnCode != null)
                                    activityReturnCode.ReturnCode = eActivityReturns.ErrorBusyDestination;
                                break;

                            case eLineState.ERROR:
                                Logger.Log(Level.Info,
                                        TelephonyActivityHelper.GetPort<IPort>(executionContext).LoggingToken,
                                        string.Format("{0} - Transfer failed due to an unexpected error.", this));
                                // A generic error always goes to the failure child and, when
                                // possible, records ErrorUnexpectedTransfer.
                                result = GetFailureChild();
                                if (activityReturnCode != null)
                                    activityReturnCode.ReturnCode = eActivityReturns.ErrorUnexpectedTransfer;
                                break;
                        }
                    }
                    
                }
            }


            // Null means this state picked no transition, so it keeps waiting for another reply or
            // the timeout.
            return result;
        }

        /// <summary>
        /// Maps a transfer type to a line command: Supervised gives ConferenceCommand, and any
        /// other value gives TRANSFER_BLIND.
        /// </summary>
        public static eLineCommand GetTransferCommand(eTransferType transferType)
        {
            // Every switch branch overwrites this starting value, so it never decides the result
            // on its own.
            var result = eLineCommand.TRANSFER_BLIND;

            switch (transferType)
            {
                case eTransferType.Supervised:
                    result = eLineCommand.ConferenceCommand;
                    break;
                default:
                    result = eLineCommand.TRANSFER_BLIND;
                    break;
            }

            return result;
        }
        #endregion
    }
}
