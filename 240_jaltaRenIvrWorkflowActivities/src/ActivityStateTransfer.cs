/*
 * Implements the state that issues a call transfer and interprets the line replies that follow.
 * Execute resolves the runtime destination through CallControlHelper and rejects an invalid number
 * as a callflow error. It then picks a blind or consultation command from TransferType, swaps in a
 * redirect when the line is already talking, registers a timeout and sends the command.
 * ProcessMessage acts only when the base declines a message. It maps line-state replies to
 * children: a completed transfer yields Success, error states yield the failure, callflow-error or
 * busy child and set the return code, and ring-back yields Disconnect. HandleTimeoutMessage sets a
 * Timeout return code and prefers the Timeout child, falling back to TelephonyError.
 */
using System;
using jaltaRen.Configuration;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Telephony;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;
using jaltaRen.Workflow.Reporting;

namespace jaltaRen.Ivr.Workflow.Activities
{
    internal class ActivityStateTransfer : ActivityStateTelephony
    {
        private const string cStateName = "stTransfer";

        /// <summary>
        /// The state machine sets this after construction. It is read both when choosing the
        /// command in Execute and when judging completion in ProcessMessage, so it must be set
        /// before the state runs.
        /// </summary>
        internal eTransferType TransferType
        {
            get;
            set;
        }

        /// <summary>
        /// When no timeout is given, this overload passes 10000 to the full constructor.
        /// </summary>
        public ActivityStateTransfer(ActivityExecutionContext context, ActivityStateMachine stateMachine, string destination) :
            this(context, stateMachine, destination, 10000)
        { }

        public ActivityStateTransfer(ActivityExecutionContext context, ActivityStateMachine stateMachine,
            string destination, int timeoutValue)
            : base(context, destination, stateMachine, timeoutValue)
        { }

        public override string StateIdentifier
        {
            get { return cStateName; }
        }

        public override ActivityStateExecutionResult  Execute(ActivityExecutionContext executionContext)
        {
            // The base result is returned as-is unless one of the early-exit paths below clears
            // ExecutionSuccess.
            ActivityStateExecutionResult actorResult = base.Execute(executionContext);

            try
            {
                ActivityTransfer transfer = ActivityHelper.GetActivity<ActivityTransfer>(executionContext);
                // Waits for either TALKING or IDLE. Because the reply is cast with 'as', a reply
                // of another type leaves phoneState null. In that case the switch below is skipped
                // and the type-based command is sent unchanged.
                TelephonyResponsePhoneState  phoneState =  TelephonyActivityHelper.WaitForLineState(executionContext, 100, 10, ePrimeLineState.TALKING, ePrimeLineState.IDLE) as TelephonyResponsePhoneState;
                // CallControlHelper turns the configured destination into the number dialed at run
                // time. The root activity's name is assigned as CallflowName before
                // GetDestinationRuntime is called.
                CallControlHelper controlHelper = new CallControlHelper(transfer.Destination, transfer.DestinationRefId, transfer.Port, transfer.DestinationType, transfer.ExternalTransfer);
                controlHelper.CallflowName = ActivityHelper.RootActivity(transfer).Name;
                String destination = controlHelper.GetDestinationRuntime();

                // An invalid number ends the state at once with CallflowError on the activity. No
                // timeout is registered and no command is sent.
                if (!TelephonyHelper.IsValidDN(destination))
                {
                    Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                        string.Format("{0} - Invalid Destination: [{1}].", this, destination));
                    transfer.ReturnCode = eActivityReturns.CallflowError;
                    actorResult.ExecutionSuccess = false;
                    return actorResult;
                }
                
                // Starts from TRANSFER_CONSULTATION for supervised transfers or TRANSFER_BLIND
                // otherwise. The line-state switch below may replace this value.
                eLineCommand transferCommand =  ActivityStateTransfer.GetTransferCommand(TransferType);

                if (phoneState != null)
                {
                    switch (phoneState.PhoneState)
                    {
                        //Line is talking, now redirect the call to the outside destination
                        case ePrimeLineState.TALKING:
                            Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                                string.Format("{0} - Redirecting Call to Destination [{1}].", this, destination));
                            // A call that is already connected is redirected, whatever
                            // TransferType is set to.
                            transferCommand = eLineCommand.TRANSFER_REDIRECT;
                            break;
                        //nothing to transfer..we are done
                        case ePrimeLineState.IDLE:
                            // Update line state report
                            if (transferCommand == eLineCommand.TRANSFER_BLIND)
                            {
                                String callflowName = ActivityHelper.GetCallflowName(executionContext.Activity);
                                String subroutineName = ActivityHelper.GetSubroutineName(executionContext.Activity);
                                ActivityBranchBase parent = ActivityHelper.GetParent<ActivityBranchBase>(executionContext.Activity);
                                if (parent != null)
                                {
                                    ReportingProviderSingleton.Instance.SetConditionTerminatedByTransfer(DeviceID.DN, 
                                        parent.Name, callflowName, subroutineName);
                                        //terminate the framework.dbo.callbranch record appropriately the call record for this branch
                                }
                            }
                            Logger.Log(Level.Devel, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                                string.Format("{0} - Transfering Call to Destination [{1}].", this, destination));
                            break;
                        //we are either ringing or dialing...fail
                        default:
                            // Any state other than TALKING or IDLE fails the state without
                            // registering a timeout or sending a command.
                            Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                                string.Format("{0} - Failure - Line is idle.", this));
                            actorResult.ExecutionSuccess = false;
                            return actorResult;
                    }
                }

                // Registered before the command goes out. The resulting timeout message is handled
                // in HandleTimeoutMessage below.
                RegisterForTimeoutEvent(executionContext);

                // The request carries this state's ID, the line's device, the chosen command and
                // the resolved destination.
                TelephonyRequestLineCommand request = new TelephonyRequestLineCommand(ID, DeviceID, transferCommand, destination);
                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
            }

            catch (Exception exc)
            {
                // Unlike the invalid-destination path, an exception here is only logged.
                // ExecutionSuccess keeps whatever base.Execute returned.
                VwmLogWrapper.Log(exc, TelephonyActivityHelper.GetCallRecord(executionContext));
            }

            return actorResult;
        }

        public override ActivityStateBase  ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase transferBranch = base.ProcessMessage(executionContext, response);

            // Only line-state replies are interpreted here, and only when the base class has not
            // already chosen a branch. Anything else returns the base result unchanged.
            if (transferBranch == null && response is TelephonyResponseLineState)
            {
                WFPortBase port = TelephonyActivityHelper.GetPort<WFPortBase>(executionContext);
                String callflowName = ActivityHelper.GetCallflowName(executionContext.Activity);
                String subroutineName = ActivityHelper.GetSubroutineName(executionContext.Activity);

                TelephonyResponseLineState lineState = (TelephonyResponseLineState)response;

                //If we are transfering (without monitoring) and we are dialing or idle is successful
                if (TransferType == eTransferType.Blind && (TelephonyHelper.IsDialing(lineState.LineState) || TelephonyHelper.IsIdle(lineState.LineState)))
                {
                    Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                        string.Format("{0} - Blind Transfer successfully completed.", this));
                    transferBranch = GetChild(eActivityReturns.Success);

                    // Records a successful transfer. The completed-transfers counter is
                    // incremented only if a MessagingStatisticService is available from the
                    // context.
                    ReportingProviderSingleton.Instance.CallTransferred(port.DeviceID.DN, true);
                    //Share with the watchers
                    MessagingStatisticService service = executionContext.GetService<MessagingStatisticService>();
                    if (service != null)
                        service.Increment(jaltaRen.Ivr.Common.Performance.MessagingCounters.CallTransfersCompleted);
                }
                //If we are connected with both parties and we were doing a supervised transfer
                else if (TransferType == eTransferType.Supervised && TelephonyHelper.IsTalking(lineState.LineState))
                {
                    Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                        string.Format("{0} - Supervised Transfer Successfully completed.", this));
                    transferBranch = GetChild(eActivityReturns.Success);

                    //Share with the watchers
                    MessagingStatisticService service = executionContext.GetService<MessagingStatisticService>();

                    ReportingProviderSingleton.Instance.CallTransferred(port.DeviceID.DN, true);
                    
                    if (service != null)
                        service.Increment(jaltaRen.Ivr.Common.Performance.MessagingCounters.CallTransfersCompleted);

                    // A supervised completion also closes the enclosing branch's record. The blind
                    // path does this in Execute when the command is sent from an idle line.
                    ActivityBranchBase parent = ActivityHelper.GetParent<ActivityBranchBase>(executionContext.Activity);

                    if (parent != null)
                        ReportingProviderSingleton.Instance.SetConditionTerminatedByTransfer(
                            port.DeviceID.DN, parent.Name, callflowName, subroutineName);
                            //terminate the framework.dbo.callbranch record appropriately using the call record for this branch
                }
                //line state reports error (no dial tone..hung up on us..whatever)
                else if (TelephonyHelper.IsError(lineState.LineState))
                {
                    // Every error line state is first reported as a failed transfer, before the
                    // specific case is examined.
                    ReportingProviderSingleton.Instance.CallTransferred(port.DeviceID.DN, false);
                    // Stays null unless the current async activity also implements
                    // IActivityReturnCode. When it does, the cases below write their return code
                    // to it.
                    IActivityReturnCode transferActivity = null;

                    if (ActivityHelper.GetActivity<IActivityAsync>(executionContext) is IActivityReturnCode)
                        transferActivity = (IActivityReturnCode)ActivityHelper.GetActivity<IActivityAsync>(executionContext);

                    // Error states not listed in this switch leave transferBranch null. They get
                    // only the failed-transfer report and no return code.
                    switch (lineState.LineState)
                    {
                        case eLineState.ERROR:
                            Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                                string.Format("{0} - Transfer failed due to an unexpected error.", this));

                            // Hangup or go down transfer error path
                            if (this.ShouldHangUp() == true && TransferType == eTransferType.Supervised)
                            {
                                Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), 
                                    string.Format("{0} - Attempting to clear the call, HangupOnSupervisedTransferError is TRUE.", this));
                                TelephonyRequestLineCommand request = new TelephonyRequestLineCommand(this.ID, this.DeviceID, eLineCommand.HANGUP);
                                TelephonyServiceManagerSingleton.Instance.ExecuteCommand(request);
                            }
                            else
                            {
                                // Taken for blind transfers, and for supervised ones when the
                                // hangup setting is false or could not be read.
                                transferBranch = GetFailureChild();
                                if (transferActivity != null)
                                {
                                    transferActivity.ReturnCode = eActivityReturns.TelephonyError;
                                }
                            }
                            break;

                        case eLineState.ERR_INVALID_DESTINATION:
                            Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Transfer failed. Invalid Destination.", this));
                            // Prefers a dedicated CallflowError child and falls back to the
                            // generic failure child when none is wired. The state machine wires
                            // CallflowError to the cancel state.
                            transferBranch = GetChild(eActivityReturns.CallflowError);
                            if (transferBranch == null)
                                transferBranch = GetFailureChild();

                            if (transferActivity != null)
                            {
                                transferActivity.ReturnCode = eActivityReturns.CallflowError;
                            }
                            break;

                        case eLineState.ERR_BUSY_DESTINATION:
                            Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Transfer failed. Busy Destination.", this));
                            // The DestinationBusy child is the complete state when camp-on is set,
                            // or the cancel state otherwise. If that child is unset, the failure
                            // child is used instead.
                            transferBranch = GetChild(eActivityReturns.DestinationBusy);
                            if (transferBranch == null)
                                transferBranch = GetFailureChild();

                            if (transferActivity != null)
                            {
                                transferActivity.ReturnCode = eActivityReturns.DestinationBusy;
                            }
                            break;

                    }//end switch on line state
                }
                //if we got a Ring_Back_Detected (our destination is in Zimbabwe, etc)
                else if (lineState.LineState == eLineState.RingBackDetected)
                {
                    Logger.Log(Level.Debug, TelephonyActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - Detected a Ring Back from transfer destination.", this));
                    // Disconnect is the outcome the state machine wires to the held-transfer
                    // state.
                    transferBranch = GetChild(eActivityReturns.Disconnect);
                }
                  
            }//end if lineState

            return transferBranch;
        }


        protected override ActivityStateBase HandleTimeoutMessage(ActivityExecutionContext executionContext, ActivityTimeoutEventArgs responseTimeout)
        {
            // The Timeout return code is written before checking who owns the timeout, so it is
            // set even when this method returns no branch.
            if (executionContext.Activity is IActivityReturnCode)
                (executionContext.Activity as IActivityReturnCode).ReturnCode = eActivityReturns.Timeout;

            ActivityStateBase transferBranch = null;

            // Only a timeout raised for this state instance selects a branch. Timeouts raised for
            // any other item return null.
            if (responseTimeout.TimeoutItem == this)
            {
                Logger.Log(Level.Debug, ActivityHelper.GetLoggingToken(executionContext), string.Format("{0} - State Timing out...", this));
                transferBranch = GetChild(eActivityReturns.Timeout);

                // Falls back to the TelephonyError child when no Timeout child is wired. The state
                // machine wires Timeout to the cancel state, so this fallback applies only to
                // other graphs.
                if (transferBranch == null)
                    transferBranch = GetChild(eActivityReturns.TelephonyError);
            }
            return transferBranch;
        }

        /// <summary>
        /// Handle what our set call command is when we execute
        /// </summary>
        /// <param name="transferType"></param>
        /// <returns></returns>
        public static eLineCommand GetTransferCommand(eTransferType transferType)
        {
            // The initial value and the default case agree, so any value other than Supervised
            // produces a blind transfer.
            eLineCommand transferCommand = eLineCommand.TRANSFER_BLIND;

            switch (transferType)
            {
                case eTransferType.Supervised:
                    transferCommand = eLineCommand.TRANSFER_CONSULTATION;
                    break;

                case eTransferType.Blind:
                default:
                    transferCommand = eLineCommand.TRANSFER_BLIND;
                    break;
            }
            return transferCommand;
        }

        /// <summary>
        /// Handle our settings for transferring and hanging up. We only support this for
        /// supervised calls, unmonitored hangups mean try again or fail (respectively)
        /// </summary>
        /// <returns></returns>
        private bool ShouldHangUp()
        {
            bool shouldHang = false;

            // Look up our setting while logging any unhandled exceptions
            try
            {
                // If reading the setting throws, the exception is logged and false is returned. A
                // supervised transfer error then takes the failure branch instead of hanging up.
                shouldHang = Properties.Settings.Default.HangupOnSupervisedTransferError;
            }
            catch (System.Exception exc)
            {
                Logger.Log(exc); // Just log, something went wrong
            }

            return shouldHang;
        }
    }
}
