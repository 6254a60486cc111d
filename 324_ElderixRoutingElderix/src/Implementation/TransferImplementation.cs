/*
 * Transfers the current call by placing a consultation call to a destination and completing it
 * once telephony events show the destination was reached. Execute starts the consultation call,
 * and device responses arrive through the Rx subscription in ProcessOnTelephonyResponse. That
 * handler completes the transfer on a background task, aborts it by cancelling the consultation,
 * or sets a branch directly. WaitOne waits for the completion signal up to the action timeout,
 * then either cancels a pending consultation and throws, or converts a Failure or Abandoned branch
 * into an exception. The volatile flags let the timeout path and the event path see whether the
 * other side is cancelling or completing.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Monitoring.Client.Alarms;
using Elderix.Routing.Elderix.Properties;
using Elderix.Routing.Workflow.Common.Media;
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.Routing.Elderix.Implementation
{
    class TransferImplementation : ActionImplementation
    {
        // Passed in Parameters.
        string mDestination = string.Empty;
        /// <summary>
        /// When true, a destination-busy failure still completes the transfer instead of aborting
        /// it.
        /// </summary>
        bool mCampOnBusy;
        string mGlobalCallID;
        string mPrimaryCallID;
        TransferTypes mTransferType;

        // Private Members
        IDisposable mRXTelephoneResponse;
        ElderixBaseDevice mElderixBaseDevice;
        /// <summary>
        /// Set from the result of ConsultationCall, set again while TransferCall runs, and cleared
        /// on a successful transfer or a failure return code. WaitOne only cancels and throws on
        /// timeout while it is true.
        /// </summary>
        bool mTransferInProgress;
        
        // Varibales used to wait for Conslutation Cancell or Complete requests.
        volatile bool mCancelConsultationInProgress;
        /// <summary>
        /// True while TransferCall is running on its task. When the pending-requests setting is on,
        /// a timeout during that window waits instead of cancelling.
        /// </summary>
        volatile bool mTransferCompleteInProgress;
        
        /// <summary>
        /// Passed unchanged to both RaiseMediaServerAlarm and ClearMediaServerAlarm.
        /// </summary>
        private readonly string mInvalidDestinationClassifier;
        
        public TransferImplementation(ElderixBaseDevice elderixBaseDevice, string destination, TransferTypes transferType,
            bool campOnBusy, string globalCallID, string primaryCallID, int actionTimeout, Guid mediaServerId) : base(elderixBaseDevice.LoggingToken, actionTimeout)
        {
            mDestination = destination;
            mGlobalCallID = globalCallID;
            mPrimaryCallID = primaryCallID;
            mTransferType = transferType;
            mCampOnBusy = campOnBusy;
            mElderixBaseDevice = elderixBaseDevice;
            // For a workflow named Main this gives "Invalid Destination Main".
            mInvalidDestinationClassifier = $"Invalid Destination {elderixBaseDevice.WorkflowInfo.Name}";
            var rxTelephoneResponse = Observable.FromEventPattern<TelephonyResponseArg>(
                handler => mElderixBaseDevice.OnTelephonyResponse += handler,
                handler => mElderixBaseDevice.OnTelephonyResponse -= handler)
                .Select(evt => evt.EventArgs);
            // The media server ID is captured by the lambda and passed along with each response,
            // because alarms raised or cleared later need it.
            mRXTelephoneResponse = rxTelephoneResponse.Subscribe(evt => ProcessOnTelephonyResponse(evt, mediaServerId));
        }

        public override void WaitOne()
        {
            // On timeout with no transfer in progress, WaitOne returns without throwing, so the
            // workflow continues on its normal path.
            if (!mCompletionSignal.WaitOne(mActionTimeout, true))
            {
                if (mTransferInProgress) //This mean Transfer is in progress not completed.
                {
                    Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Activity Timed out after [{1}] ms", this, mActionTimeout);

                    // If TransferCall is still running and the setting asks to wait, the method
                    // sleeps for the configured delay and returns without cancelling or throwing;
                    // it does not check whether the transfer finished.
                    if (Settings.Default.WaitForPendingRequestsOnConsult && mTransferCompleteInProgress)
                    {
                        Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Transfer is being completed, don't cancel the consult call. Waiting for [{1}] ms for the transfer to be completed ...", this, Settings.Default.WaitForPendingRequestsDelay);
                        Task.Delay(Settings.Default.WaitForPendingRequestsDelay).Wait();
                        // We finished the transfer, so don't Abort.
                        Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "Delay finished, proceeding with the workflow activities");
                        return;
                    }

                    // The flag brackets the cancel request so the event handler can hold off
                    // completing the transfer while the cancel is sent.
                    mCancelConsultationInProgress = true;
                    mElderixBaseDevice.CancelConsultationCall();
                    mCancelConsultationInProgress = false;
                    throw new TimeoutException(String.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                }
            }
            else
            {
                // The signal was set: Success returns quietly, Failure and Abandoned become their
                // own exceptions, and any other branch is only logged.
                if (mBranchToFollow != eBranchType.Success)
                {
                    Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Activity Branching to [{1}] branch.", this, mBranchToFollow.ToString());
                    if (mBranchToFollow == eBranchType.Failure)
                    {
                        throw new MediaProviderFailureException(String.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                    }
                    else if (mBranchToFollow == eBranchType.Abandoned)
                    {
                        throw new MediaProviderCallAbandonedException(String.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                    }
                }
            }
        }

        public void Dispose()
        {
            if (mRXTelephoneResponse != null)
                mRXTelephoneResponse.Dispose();

            Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Execution Completed.", this);
        }


        public void Execute()
        {
            try
            {
                Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Executing...", this);
                // ConsultationCall's return value becomes the in-progress flag; if it returns
                // false, a later timeout in WaitOne passes without cancelling.
                mTransferInProgress = mElderixBaseDevice.ConsultationCall(mGlobalCallID, mPrimaryCallID, mDestination, "", "");
            }
            catch (Exception ex)
            {
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
                throw new Exception(ex.Message, ex);
            }
        }

        void ProcessOnTelephonyResponse(TelephonyResponseArg evt, Guid mediaServerId)
        {
            try
            {
                if (evt is TelephonyResponseMiTAICallEventArg)
                {
                    TelephonyResponseMiTAICallEventArg miTAIEvt = (TelephonyResponseMiTAICallEventArg)evt;

                    // Which event counts as reaching the destination depends on the transfer type:
                    // a blind transfer completes on delivery or progress, and a consultation
                    // transfer completes on ORIGINATE_CONF.
                    if (mTransferType == TransferTypes.eBlind &&
                        (miTAIEvt.MiTAICallEvt.EventType == EventType.CALL_DELIVERED_EVENT ||
                         miTAIEvt.MiTAICallEvt.EventType == EventType.PROGRESS_EVENT))
                    {
                        Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Call successfully Delivered to destination [{1}], completing Transfer...", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                        CompleteTransferCall(mediaServerId);
                    }
                    else if (mTransferType == TransferTypes.eConsultation &&
                        miTAIEvt.MiTAICallEvt.EventType == EventType.ORIGINATE_CONF_EVENT)
                    {
                        Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Call successfully Established with destination [{1}], completing Transfer...", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                        // If WaitOne is cancelling the consultation at this moment and the setting
                        // is on, completion is skipped so the transfer is not completed and
                        // cancelled at once.
                        if (Settings.Default.WaitForPendingRequestsOnConsult && mCancelConsultationInProgress)
                        {
                            Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - CancelConsultationCall request in progress, don't complete the transfer", this);
                            return;
                        }

                        CompleteTransferCall(mediaServerId);
                    }
                    else if (miTAIEvt.MiTAICallEvt.EventType == EventType.ORIGINATE_FAILED_EVENT)
                    {
                        CallFailedEvent failedEvt = (CallFailedEvent)miTAIEvt.MiTAICallEvt;
                        if (failedEvt.EventCause == CallFailedCause.DESTINATION_BUSY) //100
                        {
                            // With camp-on-busy, a busy destination is treated as reached and the
                            // transfer is completed.
                            if (mCampOnBusy)
                            {
                                Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent due to DestinationBusy [{1}]. CampOnBusy is enabled, completing Transfer...", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                                CompleteTransferCall(mediaServerId);
                            }
                            else
                            {
                                Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent due to DestinationBusy [{1}]. CampOnBusy is disabled, aborting Transfer...", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                                AbortTransfer(eBranchType.Failure);
                            }
                        }
                        else if (failedEvt.EventCause == CallFailedCause.INVALID_DESTINATION) //124
                        {
                            mElderixBaseDevice.AlarmProvider.RaiseMediaServerAlarm(AlarmIdentifiers.RouterTransferInvalidDestination, mediaServerId, mInvalidDestinationClassifier, $"Additional Details - Cause: [{failedEvt.EventCause}] ");
                            Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Transfer Failed due to Invalid Destination [{1}].", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                            AbortTransfer(eBranchType.Failure);
                        }
                        else if ((int)failedEvt.EventCause == 388) // DestinationUnavailable
                        {
                            mElderixBaseDevice.AlarmProvider.RaiseMediaServerAlarm(AlarmIdentifiers.RouterTransferInvalidDestination, mediaServerId, mInvalidDestinationClassifier, $"Additional Details - Cause: [{failedEvt.EventCause}] ");
                            Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Transfer Failed due to DestinationUnavailable [{1}].", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                            AbortTransfer(eBranchType.Failure);
                        }
                        else
                        {
                            // Any other failure cause aborts with Failure but raises no alarm.
                            Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Transfer to [{1}] Failed due to [{2}], aborting Transfer.", this, mDestination, failedEvt.EventCause.ToString());
                            AbortTransfer(eBranchType.Failure);
                        }
                    }
                    else if (miTAIEvt.MiTAICallEvt.EventType == EventType.TRANSFER_COMPLETE_EVENT)
                    {
                        Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Transfer failed. Successfully Retrieved the original call.", this);
                    }
                    else if (miTAIEvt.MiTAICallEvt.EventType == EventType.DEVICE_DROPPED_EVENT)
                    {
                        Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - DeviceDroppedEvent received - User hung-up during transfer.", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                        mElderixBaseDevice.ClearCall();
                        SetComplete(eBranchType.Abandoned);
                    }
                    else if (miTAIEvt.MiTAICallEvt.EventType == EventType.CALL_CLEARED_EVENT)
                    {
                        // Only two clear causes act: a disconnect ends as Abandoned and a lack of
                        // resources ends as Failure. Any other cause is neither logged nor
                        // completes the action.
                        if (((CallClearedEvent)miTAIEvt.MiTAICallEvt).EventCause == CallClearedCause.CALL_DISCONNECTED) //005 Event Call Clear Event (User hung up)
                        {
                            Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - CallClearedEvent received - User hung-up during transfer.", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                            SetComplete(eBranchType.Abandoned);
                        }
                        else if (((CallClearedEvent)miTAIEvt.MiTAICallEvt).EventCause == CallClearedCause.NO_RESOURCE) //10
                        {
                            Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - CallClearedEvent received - IVR hung-up during transfer.", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                            SetComplete(eBranchType.Failure);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Ignoring MiTAIEvent: [{1}].", this, miTAIEvt.MiTAICallEvt.EventType.ToString());
                    }

                }
                else if (evt is TelephonyResponseFailureReturnCodeArg)
                {
                    MITAI_RETURN_CODE returnCode = ((TelephonyResponseFailureReturnCodeArg)evt).ReturnCode;
                    Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} Failed - ReturnCode [{1}].", this, returnCode.ToString());
                    // A return-code failure after the consultation call started clears the call
                    // and resets the flag, so a later timeout in WaitOne will not try to cancel
                    // it.
                    if (mTransferInProgress) // Real MiTAI Error -- Abort Transfer.
                    {
                        Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Failed to complete the Transfer. Pressing Cancel to retrieve original call.", this);
                        mTransferInProgress = false;
                        mElderixBaseDevice.ClearCall();
                    }

                    // With a positive delay, the Failure branch is set from a background task
                    // after sleeping. For example, 2000 makes the action complete about two
                    // seconds later without blocking the event handler. Zero or a negative value
                    // completes at once.
                    if (Settings.Default.WaitBeforeTransferFailedBranch > 0)
                    {
                        Task.Factory.StartNew(() =>
                            {
                                Thread.Sleep(TimeSpan.FromMilliseconds(Settings.Default.WaitBeforeTransferFailedBranch));
                                Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken,
                                    "{0} Delay {1} ms completed; going to Failure branch if possible.", this, Settings.Default.WaitBeforeTransferFailedBranch);
                                SetComplete(eBranchType.Failure);
                            });
                    }
                    else
                    {
                        SetComplete(eBranchType.Failure);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so one bad event leaves the action waiting
                // for the next event or the timeout.
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
            }
        }

        /// <summary>
        /// Runs TransferCall on a background task so the event handler returns at once. Both flags
        /// are raised first so that a timeout meanwhile can see the transfer is being completed.
        /// </summary>
        void CompleteTransferCall(Guid mediaServerId)
        {
            Task.Factory.StartNew(() =>
            {
                mTransferInProgress = true;
                mTransferCompleteInProgress = true;
                if (mElderixBaseDevice.TransferCall(mGlobalCallID))
                {
                    mElderixBaseDevice.AlarmProvider.ClearMediaServerAlarm(AlarmIdentifiers.RouterTransferInvalidDestination, mediaServerId, mInvalidDestinationClassifier);
                    Logger.Log(Level.Debug, mElderixBaseDevice.LoggingToken, "{0} - Call successfully Transfered to Destination [{1}].", this, (mElderixBaseDevice.WorkflowInfo.Name + mDestination));
                    mTransferInProgress = false;
                    mTransferCompleteInProgress = false;
                    SetComplete(eBranchType.Success);
                }
                else
                {
                    // If TransferCall returns false, no branch is set and mTransferInProgress
                    // stays true. The action then ends only when another event completes it, or
                    // when WaitOne times out, cancels the consultation and throws.
                    mTransferCompleteInProgress = false;
                }
            });
        }

        /// <summary>
        /// Every call in this class uses the default, so the consultation call is always cancelled
        /// before the branch is set.
        /// </summary>
        void AbortTransfer(eBranchType branchToFollow, bool canCancelConsCall = true)
        {
            if (canCancelConsCall)
            {
                mElderixBaseDevice.CancelConsultationCall();
            }
            SetComplete(branchToFollow);
        }
    }

}
