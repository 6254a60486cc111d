/*
 * Drives a three-party conference on an Elderix device as a chain of telephony stages: a
 * consultation call to the destination, a swap-hold that retrieves the original call, and a
 * transfer that joins the parties. Execute plays an optional prompt, then for each stage
 * subscribes an Rx observer for the expected call event before it issues the matching device
 * command. Each next stage is nested inside the previous stage's handler, with its own timeout. A
 * separate observer created in the constructor watches every telephony response for failures,
 * drops and clears, and aborts or clears the call. Each abort or clear path sets
 * mConferenceCompleteSignal and calls SetComplete with a branch, and WaitOne turns a non-success
 * branch into an exception.
 */
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.CallControl.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reactive.Concurrency;
using System.Reactive.Linq;


namespace Elderix.Routing.Elderix.Implementation
{
    /// <summary>
    /// A single conference action; callers run Execute, then WaitOne for the outcome, then Dispose
    /// to release the observers.
    /// </summary>
    class ConferenceImplementation : ActionImplementation, IDisposable
    {
        #region Member Variables
        /// <summary>
        /// Global call ID passed in by the caller; it is the call the consultation is made from and
        /// later the call that TransferCall acts on, and it is never changed here.
        /// </summary>
        private string mGlobalCallIDQueueAgent;
        /// <summary>
        /// Read from the CallEstablishedEvent; it stays null until that event arrives, so before
        /// then every DeviceDroppedEvent takes the agent branch in
        /// ProcessOnTelephonyResponseFailure.
        /// </summary>
        private string mGlobalCallIDClient;
        private ElderixBaseDevice mElderixBaseDevice;
        /// <summary>
        /// The three prompt lists are played on the TN leg at the pre-connect, retrieved and
        /// established stages; Play skips a null or empty list.
        /// </summary>
        IList<IPromptMemberRecording> mPreConnectPrompt;
        IList<IPromptMemberRecording> mConnectingToCustomerPrompt;
        IList<IPromptMemberRecording> mGreetingPromptToCustomer;

        /// <summary>
        /// Set by AbortConference and ClearCall and never reset in this class; stage handlers poll
        /// it with WaitOne(0) so no further stage is set up once an abort or clear has happened.
        /// </summary>
        protected ManualResetEvent mConferenceCompleteSignal { get; set; }

        #region RX Receive Observers
        // miTAI SX Error Event Observer
        private IDisposable mRXMiTAISXError;

        // miTAIClient related Event Observers       
        private IDisposable mRXTransferCallResponse;
        /// <summary>
        /// Subscription for the CallRetrievedEvent stage that follows SwapHold.
        /// </summary>
        private IDisposable mRXAlternateCallResponse;
        /// <summary>
        /// Subscription for the CallEstablishedEvent stage that follows ConsultationCall.
        /// </summary>
        private IDisposable mRXConsultationCallResponse;
        /// <summary>
        /// Created in the constructor and kept until Dispose, so failures are seen during every
        /// stage, prompt playback included.
        /// </summary>
        private IDisposable mRXTelephonyResponseFailure;
        #endregion
        #region Wait Values
        /// <summary>
        /// Seconds allowed for each of the CallRetrievedEvent and CallTransferredEvent waits.
        /// </summary>
        private int mRXNoEventTimeout = 10;  // 10 seconds
        private int mRXNoAnswerTimeout = 60; // 60 seconds
        #endregion

        /// <summary>
        /// An empty or null destination makes Execute end at once on the Failure branch.
        /// </summary>
        private string mDestination = string.Empty;
        private string mCallerName = string.Empty;
        private string mCallerNumber = string.Empty;
        #endregion // Member Variables


        #region Constructor
        /// <summary>
        /// Stores the call ID, prompts and caller details and subscribes the failure observer right
        /// away. actionTimeout is not passed to the base; it only bounds the wait for the
        /// established stage.
        /// </summary>
        public ConferenceImplementation( ElderixBaseDevice elderixBaseDevice, string conferenceDestination, IList<IPromptMemberRecording> preConnectPrompt, IList<IPromptMemberRecording> connectingToCustomerPrompt,
                                         IList<IPromptMemberRecording> greetingPromptToCustomer, string globalCallID, int actionTimeout, string callerName, string callerNumber)
            : base(elderixBaseDevice.LoggingToken, -1) // No Timeout as of this Time
        {
            // Starts unset; only AbortConference and ClearCall set it.
            mConferenceCompleteSignal = new ManualResetEvent(false);

            mGlobalCallIDQueueAgent = globalCallID;
            mDestination = conferenceDestination;
            mElderixBaseDevice = elderixBaseDevice;
            mPreConnectPrompt = preConnectPrompt;
            mConnectingToCustomerPrompt = connectingToCustomerPrompt;
            mGreetingPromptToCustomer = greetingPromptToCustomer;

            // Replaces the 60 default; it is used only for the established stage, where it is read
            // as milliseconds, the unit the conference caller passes.
            mRXNoAnswerTimeout = actionTimeout;

            mCallerName = callerName;
            mCallerNumber = callerNumber;

            #region Setup RX Event Observers -- Low Level Errors
            // Every OnTelephonyResponse goes to ProcessOnTelephonyResponseFailure, alongside the
            // stage observers that Execute adds, so the same event can reach both.
            mRXTelephonyResponseFailure = Observable.FromEventPattern<TelephonyResponseArg>(
                evt => mElderixBaseDevice.OnTelephonyResponse += evt,
                evt => mElderixBaseDevice.OnTelephonyResponse -= evt)
                .Select(evt => evt.EventArgs)
                .Subscribe(evt => { ProcessOnTelephonyResponseFailure(evt); });
            #endregion Setup RX Event Observers
        }
        #endregion


        #region Overriden Methods
        /// <summary>
        /// Blocks until the base completion signal is released by SetComplete, then disposes any
        /// pending return-code timer so it cannot clear the call afterwards. Success, and any
        /// branch not named below, returns normally; each named branch raises its matching
        /// exception carrying the device DN.
        /// </summary>
        public override void WaitOne()
        {
            mCompletionSignal.WaitOne(); // Wait until its time to Exit
            if (mRXMiTAISXError != null)
            {
                mRXMiTAISXError.Dispose();
            }

            if (mBranchToFollow != eBranchType.Success)
            {
                Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Activity Branching to [{1}] branch.", this, mBranchToFollow.ToString());
                if (mBranchToFollow == eBranchType.Failure)
                {
                    throw new MediaProviderFailureException(string.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                }
                if (mBranchToFollow == eBranchType.DestinationBusy)
                {
                    throw new MediaProviderDestinationBusyException(string.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                }
                if (mBranchToFollow == eBranchType.InvalidDestination)
                {
                    throw new MediaProviderInvalidDestinationException(string.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                }
                if (mBranchToFollow == eBranchType.Timeout)
                {
                    throw new TimeoutException(string.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                }
                if (mBranchToFollow == eBranchType.ClientDisconnected)
                {
                    throw new MediaProviderClientDisconnectedException(string.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                }
                if (mBranchToFollow == eBranchType.AgentDisconnected)
                {
                    throw new MediaProviderAgentDisconnectedException(string.Format("Port: [{0}]", mElderixBaseDevice.Device.DN));
                }
            }
        }


        /// <summary>
        /// Disposes every observer that was created; stage observers already disposed inside their
        /// own handlers are disposed again here.
        /// </summary>
        public void Dispose()
        {
            #region Dispose all RX objects
            if (mRXMiTAISXError != null)
            {
                mRXMiTAISXError.Dispose();
            }

            if (mRXTransferCallResponse != null)
            {
                mRXTransferCallResponse.Dispose();
            }
            if (mRXAlternateCallResponse != null)
            {
                mRXAlternateCallResponse.Dispose();
            }
            if (mRXConsultationCallResponse != null)
            {
                mRXConsultationCallResponse.Dispose();
            }
            if (mRXTelephonyResponseFailure != null)
            {
                mRXTelephonyResponseFailure.Dispose();
            }
            #endregion

            Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Execution Completed.", this);
        }


        /// <summary>
        /// Returns once ConsultationCall has been issued; only the pre-connect prompt plays
        /// synchronously, and the later stages run in Rx handlers as events or timeouts arrive.
        /// </summary>
        public void Execute()
        {
            try
            {
                Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Executing...", this);
                if (string.IsNullOrEmpty(mDestination))
                {
                    Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Destination is Empty - Aborting Conference Call.", this, mDestination);
                    // false because no consultation call has been placed yet, so there is nothing
                    // to cancel.
                    AbortConference(eBranchType.Failure, false);
                    return;
                }

                Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Conferencing in Destination: [{1}].", this, mDestination);

                var agentHungup = mElderixBaseDevice.MiTAILineState == eLineState.IDLE && mElderixBaseDevice.MiAUDIOPrimeLineState == ePrimeLineState.IDLE; // the agent answered the call and then hung up resulting in both these states being IDLE.
                if (agentHungup)
                {
                    Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} -  Aborting Execution - MiTAI and MiAUDIO state is IDLE - This is an indication that the Agent answered and hung up.", this);
                    // Also false: the check happens before any call is placed.
                    AbortConference(eBranchType.AgentDisconnected, false);
                    return;
                }

                // Play blocks until the prompt finishes, so the observers and the consultation
                // call come only after it.
                Play(CallLeg.TN, mPreConnectPrompt);
                #region Setup RX Event Observers - Place outbound RX Observers First to ensure actions are in place to collect all associated events. Use Timeout to clear if no events are received
                // Filters the device responses down to CallEstablishedEvent; the same local is
                // reassigned later for the retrieved and transferred stages.
                var telephonyResponseSource = Observable.FromEventPattern<TelephonyResponseArg>(
               evt => mElderixBaseDevice.OnTelephonyResponse += evt,
               evt => mElderixBaseDevice.OnTelephonyResponse -= evt)
               .Select(evt => evt.EventArgs)
               .Where(evt => evt is TelephonyResponseMiTAICallEventArg)
               .Select(evt => evt as TelephonyResponseMiTAICallEventArg)
               .Where(evt => evt.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallEstablishedEvent);

                // The established wait uses FromMilliseconds: the conference caller passes
                // actionTimeout in milliseconds (60 s as 60000), while the retrieve and transfer
                // waits below use their own values in seconds.
                mRXConsultationCallResponse = telephonyResponseSource.Timeout(TimeSpan.FromMilliseconds(this.mRXNoAnswerTimeout))
                .Subscribe(evt =>
                    {
                        // First Save the ClientGlobalCallId for Disconnect Detection since after the Transfer the ElderixBaseDevice.GlobalCallId Property changes to reflect the QueueAgentCallLeg..
                        mGlobalCallIDClient = ((BaseCallControlEvent)evt.MiTAICallEvt).GlobalCallId.GlobalCallId;

                        // Disposing inside the handler stops the timeout from raising an error
                        // later and ignores any further established events.
                        mRXConsultationCallResponse.Dispose();
                        Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} - Successfully Established call with [{1}].", this, mDestination);
                        // The greeting plays synchronously before the retrieval observer is built
                        // and SwapHold is sent.
                        Play(CallLeg.TN, mGreetingPromptToCustomer);

                        telephonyResponseSource = Observable.FromEventPattern<TelephonyResponseArg>(
                            evt1 => mElderixBaseDevice.OnTelephonyResponse += evt1,
                            evt1 => mElderixBaseDevice.OnTelephonyResponse -= evt1)
                            .Select(evt1 => evt1.EventArgs)
                            .Where(evt1 => evt1 is TelephonyResponseMiTAICallEventArg)
                            .Select(evt1 => evt1 as TelephonyResponseMiTAICallEventArg)
                            .Where(evt1 => evt1.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallRetrievedEvent); // NOTE: This OnTelephonyResponse may have already been triggered as a complex response from Established.

                        // A failure or drop handled by the constructor's observer during the
                        // greeting stops the chain here, so SwapHold is never sent.
                        if (this.mConferenceCompleteSignal.WaitOne(0))
                        {
                            Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Conference execution has already been completed - Established handling is aborted...", this);
                            return;
                        }

                        // The 10 s timer starts at subscription, just before SwapHold is issued.
                        mRXAlternateCallResponse = telephonyResponseSource.Timeout(TimeSpan.FromSeconds(this.mRXNoEventTimeout))
                        .Subscribe(evt1 =>
                            {
                                // Stops the 10 s retrieval timeout once the event arrives.
                                mRXAlternateCallResponse.Dispose();
                                Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} -  Successfully Retrieved call.", this);
                                Play(CallLeg.TN, mConnectingToCustomerPrompt);

                                telephonyResponseSource = Observable.FromEventPattern<TelephonyResponseArg>(
                                    evt2 => mElderixBaseDevice.OnTelephonyResponse += evt2,
                                    evt2 => mElderixBaseDevice.OnTelephonyResponse -= evt2)
                                    .Select(evt2 => evt2.EventArgs)
                                    .Where(evt2 => evt2 is TelephonyResponseMiTAICallEventArg)
                                    .Select(evt2 => evt2 as TelephonyResponseMiTAICallEventArg)
                                    .Where(evt2 => evt2.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallTransferredEvent);

                                // Skips the transfer if an abort or clear was handled while the
                                // connecting prompt played.
                                if (this.mConferenceCompleteSignal.WaitOne(0))
                                {
                                    Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Conference execution has already been completed - Retrieved handling is aborted...", this);
                                    return;
                                }

                                // Subscribed before TransferCall so the transferred event cannot
                                // arrive before the observer exists.
                                mRXTransferCallResponse = telephonyResponseSource.Timeout(TimeSpan.FromSeconds(this.mRXNoEventTimeout))
                                    .Subscribe(evt2 =>
                                    {
                                        mRXTransferCallResponse.Dispose();

                                        Logger.Log(Level.Info, mElderixBaseDevice.LoggingToken, "{0} -  Successfully Conferenced all parties.", this);

                                        // Success is reached only here; unlike the abort paths,
                                        // this one leaves mConferenceCompleteSignal unset.
                                        SetComplete(eBranchType.Success);
                                    },

                                    ex =>
                                    {
                                        mRXTransferCallResponse.Dispose();
                                        Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} -  Conference Failed - Did NOT receive CallTransferredEvent after [{1}] sec.", this, this.mRXNoEventTimeout);

                                        // If an abort already happened during the wait, the
                                        // timeout is only logged and SetComplete is not called a
                                        // second time.
                                        if (mConferenceCompleteSignal.WaitOne(0))
                                        {
                                            Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Conference execution has already been completed - IGNORING CallTransferred timeout ...", this);
                                            return;
                                        }

                                        // Uses the default canCancelConsCall of true, so the
                                        // consultation call is cancelled before branching to
                                        // Failure.
                                        AbortConference(eBranchType.Failure);
                                    });
                                // Perform Action
                                mElderixBaseDevice.TransferCall(mGlobalCallIDQueueAgent);
                            },
                            ex =>
                            {
                                // A missing CallRetrievedEvent within 10 s cancels the
                                // consultation call and branches to Failure.
                                mRXAlternateCallResponse.Dispose();
                                Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} -  Conference Failed - Did NOT receive CallRetrievedEvent after [{1}] sec.", this, this.mRXNoEventTimeout);

                                AbortConference(eBranchType.Failure);
                            });
                        // Perform Action
                        mElderixBaseDevice.SwapHold();
                    },
                    ex =>
                    {
                        // A missing CallEstablishedEvent within mRXNoAnswerTimeout ms branches to
                        // Timeout, cancelling the consultation call first.
                        mRXConsultationCallResponse.Dispose();
                        Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} -  Conference Failed - Did NOT receive CallEstablishedEvent after [{1}] ms.", this, this.mRXNoAnswerTimeout);

                        AbortConference(eBranchType.Timeout);
                    });
                // Perform Action
                mElderixBaseDevice.ConsultationCall(mGlobalCallIDQueueAgent, "", mDestination, mCallerName, mCallerNumber);
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
                // Rethrows with the same message and the original as inner exception; errors
                // raised later inside the Rx handlers do not pass through this catch.
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion // Overriden Methods

        #region Private Implementation
        /// <summary>
        /// Reacts to every telephony response from the constructor's observer and ends the action
        /// for failures, clears and drops. Exceptions are logged and not rethrown, so the event
        /// source never sees them.
        /// </summary>
        private void ProcessOnTelephonyResponseFailure(TelephonyResponseArg evt)
        {
            try
            {
                if (evt is TelephonyResponseMiTAICallEventArg)
                {
                    var miTAICallEvt = evt as TelephonyResponseMiTAICallEventArg;
                    if (miTAICallEvt.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallFailedEvent)
                    {
                        var miTAICallEvent = (CallFailedEvent)miTAICallEvt.MiTAICallEvt;
                        // Either Blocked or the numeric cause 324 branches to DestinationBusy
                        // without cancelling the consultation call.
                        if (miTAICallEvent.EventCause == CallFailedCause.Blocked || (int)miTAICallEvent.EventCause == 324)
                        {
                            Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent due to DestinationBusy [{1}].", this, mDestination);
                            AbortConference(eBranchType.DestinationBusy, false);
                            return;
                        }

                        // DestinationOutOfOrder branches to InvalidDestination, again without
                        // cancelling.
                        if (miTAICallEvent.EventCause == CallFailedCause.DestinationOutOfOrder)
                        {
                            Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent due to Invalid Destination [{1}].", this, mDestination);
                            AbortConference(eBranchType.InvalidDestination, false);
                            return;
                        }

                        // The numeric cause 388 branches to Timeout without cancelling.
                        if ((int)miTAICallEvent.EventCause == 388)
                        {
                            Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent due to Destination Unavailable [{1}].", this, mDestination);
                            AbortConference(eBranchType.Timeout, false);
                            return;
                        }

                        // Any other failed cause cancels the consultation call and branches to
                        // Failure.
                        Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Received CallFailedEvent dialing Destination [{1}] - EventCause [{2}].", this, mDestination, miTAICallEvent.EventCause.ToString());
                        AbortConference(eBranchType.Failure);
                    }
                    else if (miTAICallEvt.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallRetrievedEvent)
                    {
                        // Only logged; the retrieval stage itself is driven by the observer in
                        // Execute.
                        Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Successfully Retrieved the original call.", this);
                    }
                    else if (miTAICallEvt.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallClearedEvent)
                    {
                        // Any CallClearedEvent, whatever its cause, clears the call and branches
                        // to AgentDisconnected.
                        var miTAICallEvent = (CallClearedEvent)miTAICallEvt.MiTAICallEvt;
                        Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Received CallClearedEvent cause [{1}] - Agent answered and hung up the call.", this, miTAICallEvent.EventCause.ToString());
                        ClearCall(eBranchType.AgentDisconnected);
                    }
                    else if (miTAICallEvt.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.DeviceDroppedEvent)
                    {
                        var miTAICallEvent = (DeviceDroppedEvent)miTAICallEvt.MiTAICallEvt;
                        // IGNORE: The queue agents call leg drops when then ClientCallLeg is retrieved - which is normally handled via the CallClearedEvent (handled above).
                        // IMPORTANT: The queue agent's callleg is established AFTER the state transitions from Hold to Talking which results in a DeviceDropped event on the ClientCallleg - ignore and rely on the CallClearedEvent

                        if (miTAICallEvent.GlobalCallId.PrimaryGlobalCallId == mGlobalCallIDClient) // If the event was raised for the ClientCallLeg either client or Agent could have dropped
                        {
                            // A drop on the saved client leg aborts to ClientDisconnected without
                            // cancelling or clearing the call.
                            Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Received DeviceDroppedEvent with cause [{1}] - Client [{2}] Dropped out while on Hold.", this, miTAICallEvent.EventCause.ToString(), mDestination);
                            AbortConference(eBranchType.ClientDisconnected, false);
                        }
                        else // Only the Agent.
                        {
                            // Every other drop, including any drop before the established event
                            // has saved the client ID, clears the call as AgentDisconnected.
                            Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Received DeviceDroppedEvent with cause [{1}] - Agent [{2}] Dropped out while on Hold.", this, miTAICallEvent.EventCause.ToString(), miTAICallEvent.DroppedDevice.Dn);
                            ClearCall(eBranchType.AgentDisconnected);
                        }
                    }
                    else if (miTAICallEvt.MiTAICallEvt.EventType == jaltaRen.CallControl.Events.EventType.CallOriginatedEvent)
                    {
                        // Only the numeric cause 161 acts; other originated causes are ignored
                        // without a log entry.
                        var miTAICallEvent = (CallOriginatedEvent)miTAICallEvt.MiTAICallEvt;
                        if ((int)miTAICallEvent.EventCause == 161)
                        {
                            Logger.Log(Level.Trace, mElderixBaseDevice.LoggingToken, "{0} - Received CallOriginatedEvent with cause [{1}] - Client answered and hung up the call.", this, miTAICallEvent.EventCause.ToString());
                            ClearCall(eBranchType.ClientDisconnected);
                        }
                    }
                    // Ignore All other MiTAI Events...
                    else
                    {
                        // Event types not matched above are logged and have no effect on the
                        // action.
                        Logger.Log(Level.Warn, mElderixBaseDevice.LoggingToken, "{0} - Ignoring MiTAIEvent: [{1}].", this, miTAICallEvt.MiTAICallEvt.EventType.ToString());
                    }
                }
                else if (evt is TelephonyResponseFailureReturnCodeArg)
                {
                    MITAI_RETURN_CODE returnCode = ((TelephonyResponseFailureReturnCodeArg)evt).ReturnCode;
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Trace, mElderixBaseDevice.LoggingToken, "{0} Failed - ReturnCode [{1}].",
                        this, returnCode.ToString());
                    // A failed return code does not end the action at once; a 2 second timer on
                    // the thread pool then clears the call to Failure. Each failure code disposes
                    // the previous timer and replaces this field with a new one.
                    if (this.mRXMiTAISXError != null) this.mRXMiTAISXError.Dispose();
                    // Example: failure codes at 0 s and at 1.5 s leave only the second timer,
                    // which clears the call at 3.5 s. If WaitOne has already returned, it has
                    // disposed the timer and no clear happens.
                    this.mRXMiTAISXError = Observable.Timer(TimeSpan.FromSeconds(2)).ObserveOn(ThreadPoolScheduler.Instance)
                    .Subscribe(e =>
                    {
                        jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Trace, mElderixBaseDevice.LoggingToken,
                            "{0} miTAISXErrorTimer Timed out - Branching to Failure.", this);
                        // ClearCall also sets the conference signal, so stage handlers still
                        // pending stop at their checks.
                        ClearCall(eBranchType.Failure);
                    });
                }

            }
            catch (Exception ex)
            {
                Logger.Log(mElderixBaseDevice.LoggingToken, ex);
            }
        }

        /// <summary>
        /// Ends the action on the given branch. Callers pass false before any call is placed and
        /// for busy, invalid destination, cause 388 and client drop; otherwise the consultation
        /// call is cancelled first.
        /// </summary>
        private void AbortConference(eBranchType branchToFollow, bool canCancelConsCall = true)
        {
            if (canCancelConsCall)
            {
                mElderixBaseDevice.CancelConsultationCall();
            }
            // Setting the signal first means any stage handler that runs after this point stops at
            // its WaitOne(0) check.
            this.mConferenceCompleteSignal.Set();
            SetComplete(branchToFollow);
        }

        /// <summary>
        /// Clears the whole call instead of cancelling the consultation, then ends the action the
        /// same way as AbortConference. It is used for cleared calls, agent and client drops, and
        /// the return-code timer.
        /// </summary>
        private void ClearCall(eBranchType branchToFollow)
        {
            mElderixBaseDevice.ClearCall();
            this.mConferenceCompleteSignal.Set();
            SetComplete(branchToFollow);
        }

        /// <summary>
        /// Plays a prompt list on the given leg and returns only when playback is over; a null or
        /// empty list is skipped.
        /// </summary>
        private void Play(CallLeg callLeg, IList<IPromptMemberRecording> promptToPlay)
        {
            if (promptToPlay != null && promptToPlay.Count > 0)
            {
                PlayPromptImplementation playPrompt = new PlayPromptImplementation(mElderixBaseDevice, null, null, callLeg, promptToPlay, -1, false);

                try
                {
                    // Execute followed by WaitOne blocks until playback ends; a prompt exception
                    // reaches the caller after the finally block has disposed the prompt.
                    playPrompt.Execute();
                    playPrompt.WaitOne();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    playPrompt.Dispose();
                }
            }
        }
        #endregion // Private Implementation
    }
}
