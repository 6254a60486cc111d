namespace Elderix.Routing.Elderix
{
    #region Usings

	using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Timers;

    using global::Elderix.Routing.Common;
    using global::Elderix.Routing.Common.Configuration;
    using global::Elderix.Routing.Common.Interfaces;
    using global::Elderix.Routing.Common.Providers;
    using global::Elderix.Routing.Common.Reporting.Data;
    using global::Elderix.Routing.Elderix.Configuration;
    using global::Elderix.Routing.Elderix.Mitai;
    using global::Elderix.Routing.Elderix.MediaProvider;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Realtime;
    using global::Elderix.Routing.Workflow.Common.Speech;
    using global::Elderix.Routing.Workflow.Common.Telephony;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;

    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.MiAudioLib;

    using jaltaRen.Monitoring.Client.Alarms;
    using jaltaRen.CallControl.Events;
    #endregion

	/// <summary>
    /// Definition of a MiTAI PhoneDevice
    /// </summary>
    public class ElderixInboundDevice : ElderixBaseDevice
	{
        #region Declarations

        /// <summary>
        /// Milliseconds to wait for a second CallReceivedEvent, read once from ElderixConfiguration
        /// at construction. Zero or less selects the first-event path in
        /// ListenForElderixRingingEvents; a positive value becomes the System.Timers.Timer
        /// interval.
        /// </summary>
        private readonly int mCallReceivedEventTimerDelay;
        /// <summary>
        /// First CallReceivedEvent parked per call, keyed by CallID.ID. A failed TryAdd for an
        /// existing key is what marks an incoming event as the second one for that call. Cleared by
        /// ResetNuPointSettings.
        /// </summary>
        private ConcurrentDictionary<string, CallReceivedEvent> mCallReceivedEvent;

        /// <summary>
        /// Subscription to the ring-no-answer Rx timer. It is non-null only while a ring is being
        /// timed, and LogTimeTookToAnswerCurrentCall uses that to decide whether to log.
        /// </summary>
        private IDisposable mRXRingNoAnswer;
        /// <summary>
        /// Subscription to mMitaiRingingEvent created by ListenForElderixRingingEvents; released in
        /// Dispose.
        /// </summary>
        private IDisposable mRXMiTaiRinging;

        /// <summary>
        /// One-shot timer for the wait for a second CallReceivedEvent. It is null when no wait is
        /// in progress, and the repeat-CallID check in the ringing subscription relies on that.
        /// </summary>
        private System.Timers.Timer mNuPointTimer;

        /// <summary>
        /// Guards the NuPoint timer and the parked CallReceivedEvents across threads.
        /// </summary>
        private readonly object mNuPointLock = new object();

        /// <summary>
        /// Set to DateTime.Now when MiAUDIO reports RINGING; subtracted from the current time once
        /// the call is answered.
        /// </summary>
        private DateTime mTimeTookToAnswerCall;

        /// <summary>
        /// Raised by ProcessMiTAIEvent for CALL_RECEIVED events that are not ringbacks. Because it
        /// is private, only the Rx pipeline built in this class subscribes to it. UpdateMiTAIState
        /// starts a workflow only when this event has a handler.
        /// </summary>
        private event EventHandler<MiTaiRingingEventArgs> mMitaiRingingEvent;

        /// <summary>
        /// GlobalCallId of the last CallDeliveredEvent; cleared on CallEstablished. A
        /// CallReceivedEvent carrying the same id is treated as ringing back and bypasses the
        /// ringing pipeline.
        /// </summary>
        private string mLastCallDeliveredGlobalCallID = string.Empty;

        #endregion

        /// <summary>
        /// Creates a Elderix Inbound Phone Device
        /// </summary>
        /// <param name="OnCollectedDigitReceivedCallBack">Call Back event to notify a digit was collected</param>
        /// <param name="OnSpeechDetectedCallBack">Call Back event to notify a speech result was detected.</param>
        /// <param name="mediaProvider">A reference to the <c cref="IMediaProvider">Media Provider</c></param>
        /// <param name="realtimeProvider">A reference to the <c cref="IRealtimeProvider">RealTime Provider</c></param>
        /// <param name="inqueueDataService">Inqueue data service</param>
        /// <param name="alarmProvider">A reference to the <c cref="IAlarmProvider">Alarm Provider</c></param>
        /// <param name="ext">Extension for the <c cref="ElderixInboundDevice"/></param>
        /// <param name="phoneID">PhoneID of the <c cref="ElderixInboundDevice"/></param>
        public ElderixInboundDevice(Action<string, eDigit> OnCollectedDigitReceivedCallBack, Action<string, Guid, List<SpeechResult>> OnSpeechDetectedCallBack, IMediaProvider mediaProvider, IRealtimeProvider realtimeProvider, IInqueueDataService inqueueDataService, IAlarmProvider alarmProvider, IRenvoVikDiagnostics renvoVikDiagnostics, jaltaRen.Configuration.BusinessObjects.Extension ext, int phoneID)
            : base(OnCollectedDigitReceivedCallBack, OnSpeechDetectedCallBack, mediaProvider, realtimeProvider, inqueueDataService, alarmProvider, renvoVikDiagnostics, ext, phoneID)
        {
            // Create the dictionary for the CallReceivedEvent recieved from NuPoint.
            mCallReceivedEvent = new ConcurrentDictionary<string, CallReceivedEvent>();
            // The field is readonly and set only here, so the filtering mode and timer interval
            // stay fixed for the life of the device.
            mCallReceivedEventTimerDelay = ElderixConfiguration.CallReceivedEventTimerDelay;
        }

        #region Base Phone Device - Overriden Methods

        /// <summary>
        /// Starts the device
        /// </summary>
        public override void StartDevice()
        {
            // The ringing subscription is created before base.StartDevice, so mMitaiRingingEvent
            // already has a handler when events start to flow. Raising it with no handler in
            // ProcessMiTAIEvent would throw and only be logged. An exception from either step is
            // logged and swallowed.
            try
            {
                this.ListenForElderixRingingEvents();
                base.StartDevice();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Disposes the <c cref="ElderixInboundDevice"/> and performs required cleanup
        /// </summary>
        public override void Dispose()
        {
            // Base cleanup runs first. Then the ringing subscription, the ring-no-answer timer,
            // and any parked NuPoint event and timer are released. The NuPoint reset takes
            // mNuPointLock, so it cannot interleave with an elapsing timer.
            base.Dispose();

            if (mRXMiTaiRinging != null)
            {
                mRXMiTaiRinging.Dispose();
            }

            this.StopRXRingNoAnswerTimer();
            this.ResetNuPointSettings();
        }

        /// <summary>
        /// Process a MiTAI Event.
        /// </summary>
        /// <param name="callControlEvent">A <cref c="BaseCallControlEvent">MiTAI Event</cref></param>
        public override void ProcessMiTAIEvent(BaseCallControlEvent callControlEvent)
        {
            try
            {
                // Every event type other than CALL_RECEIVED goes straight to the base class. A
                // CALL_RECEIVED event is either treated as ringing back or routed through the
                // ringing pipeline.
                if (callControlEvent.EventType != EventType.CALL_RECEIVED)
                {
                    base.ProcessMiTAIEvent(callControlEvent);
                }
                else if (callControlEvent.EventType == EventType.CALL_RECEIVED)
                {
                    CallReceivedEvent callReceivedEvent = (CallReceivedEvent)callControlEvent;
                    Logger.Log(Level.Debug, mLoggingToken, "{0} - Received [CallReceivedEvent] with EventCause: [{1}] - CallID: [{2}]", this, callReceivedEvent.EventCause.ToString(), callReceivedEvent.CallID.ID);

                    // Events with these three causes are logged as ringing back and passed
                    // directly to the base handler, skipping the first/second-event filtering in
                    // the ringing subscription.
                    if (callReceivedEvent.EventCause == CallReceivedCause.CallDeliveredButPortIsBusyWithAnotherCdr ||
                       callReceivedEvent.EventCause == CallReceivedCause.CallWasRepelled ||
                       callReceivedEvent.EventCause == CallReceivedCause.CallPartInitiateCDR)
                    {
                       Logger.Log(Level.Info, mLoggingToken, "[{0}] - Received CallReceivedEvent with EventCause: [{1}] - RINGING YOU BACK.", this, callReceivedEvent.EventCause);
                       base.ProcessMiTAIEvent(callReceivedEvent);
                    }
                    else if (callReceivedEvent.GlobalCallId.GlobalCallId == this.mLastCallDeliveredGlobalCallID)
                    {
                        Logger.Log(Level.Info, mLoggingToken, "[{0}] - GlobalCallID of CallReceivedEvent = GlobalCallID of CallDeliveredEvent - EventCause: [{1}] - RINGING YOU BACK.", this, callReceivedEvent.EventCause);
                        base.ProcessMiTAIEvent(callReceivedEvent);
                    }
                    else
                    {
                        // Raising the private event runs the Rx subscriber synchronously on this
                        // thread. In the NuPoint mode, Synchronize first makes it wait for
                        // mNuPointLock.
                        this.mMitaiRingingEvent(this, new MiTaiRingingEventArgs(callReceivedEvent));
                    } 
                }
                else
                {
                    Logger.Log(Level.Warning, "{0} - Failed to process MiTAI Event - EventType: [{1}].", this, callControlEvent.EventType);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(mLoggingToken, ex);
            }
        }

        /// <summary>
        /// Process a change in a MiAUDIO <c cref="ePrimeLineState"/>
        /// </summary>
        /// <param name="evt">MiAUDIO Event</param>
        protected override void ProcessPrimeLineStateEvent(EventArgs evt)
        {
            try
            {
                // The cast assumes the base routes only MiAUDIOPrimeLineStateEventArgs here; any
                // other type throws and is logged by the catch below.
                MiAUDIOPrimeLineStateEventArgs arg = (MiAUDIOPrimeLineStateEventArgs)evt;
                mMiAudioState = (ePrimeLineState)arg.PrimeLineState;

                Logger.Log(Level.Debug, this.mLoggingToken, "{0} - Updated Current MiAUDIO state: [{1}]", this, mMiAudioState);

                switch (this.mMiAudioState)
                {
                    // An idle line ends the call on this port: the port is freed, agent monitoring
                    // is removed, both timers are stopped, any parked CallReceivedEvent is
                    // discarded and the conference flag is cleared.
                    case ePrimeLineState.IDLE:
                        {
                            InUse = false;
                            this.RemoveAgentMonitor();
                            this.StopRXRingNoAnswerTimer();
                            this.ResetNuPointSettings();
                            this.SetConferenceFlag(false);
                            break;
                        }
                    // RINGING starts the answer-time clock and the ring-no-answer timer.
                    // mIsCallerAgent is reset here; HandleCallReceivedEvent stops the timer if it
                    // is true after the base handler has run.
                    case ePrimeLineState.RINGING:
                        {
                            this.mIsCallerAgent = false;
                            this.mTimeTookToAnswerCall = DateTime.Now;

                            // These branches only log which filtering mode
                            // ListenForElderixRingingEvents chose from the same delay value.
                            if (this.mCallReceivedEventTimerDelay <= 0)
                            {
                                Logger.Log(Level.Info, mLoggingToken, "{0} - Always using FIRST CallReceivedEvent - CallReceivedEventTimerDelay = [{1}] ms.", this, this.mCallReceivedEventTimerDelay);
                            }
                            else
                            {
                                Logger.Log(Level.Info, mLoggingToken, "{0} - Waiting for a max of [{1}] ms for the SECOND CallReceivedEvent.", this, this.mCallReceivedEventTimerDelay);
                            }

                            this.StartRXRingNoAnswerTimer();
                            break;
                        }
                    // The answer time is logged before the timer is stopped, because
                    // LogTimeTookToAnswerCurrentCall only logs while mRXRingNoAnswer is still
                    // non-null.
                    case ePrimeLineState.TALKING:
                        {
                            this.LogTimeTookToAnswerCurrentCall();
                            this.StopRXRingNoAnswerTimer();
                            break;
                        }
                }

                // Listeners are notified for every prime line state, including states with no case
                // above.
                OnPortStateChanged();
                FireTelephonyResponse(new TelephonyResponseMiAudioPrimeLineStateArg(this.mMiAudioState));
            }
            catch (Exception ex)
            {
                Logger.Log(this.mLoggingToken, ex);
            }
        }

        /// <summary>
        /// Update the MiTAI state of the port
        /// </summary>
        /// <param name="evt">MiTAI Event</param>
        protected override void UpdateMiTAIState(CallEvent evt)
        {
            // Runs after the base update, so the checks below use whatever mMitaiState the base
            // left.
            base.UpdateMiTAIState(evt);

            // Same order as the TALKING case: log the answer time first, then clear the timer
            // reference. Whichever of the two answer signals arrives first does the logging.
            if (evt.EventType == EventType.CALL_ESTABLISHED)
            {
                LogTimeTookToAnswerCurrentCall();
                StopRXRingNoAnswerTimer();
            }

            // A workflow is started only when all of these hold: the ringing event has a handler,
            // the line is RINGING, the event is CALL_RECEIVED, and it was not flagged as a second
            // event that only updates the media record.
            if (this.mMitaiRingingEvent != null)
            {
                if (this.mMitaiState == eLineState.RINGING)
                {
                    if (evt.EventType == EventType.CALL_RECEIVED && !this.mSecondCallReceivedEvent)
                    {
                        OnStartWorkflow();
                    }
                    else
                    {
                        Logger.Log(Level.Debug, mLoggingToken, "{0} Ignoring OnStartWorkflow MiTAI State is {1} and Event Type is {2}, mSecondCallReceivedEvent is {3} ", this, mMitaiState.ToString(), evt.EventType.ToString(), this.mSecondCallReceivedEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Identifies an associated to the <c cref="ElderixInboundDevice"><cref/>
        /// </summary>
        /// <returns>The workflow to execute</returns>
        protected override ExecutingWorkflow FindWorkflowToExecute()
        {
            // Looks for a callflow in three steps, each run only if the previous one left FilePath
            // empty. First comes the hunt group named by the <<HuntGroup>> variable, then the
            // extension for this DN, then the first hunt group this port belongs to that has a
            // callflow. The stopwatch times the steps for debug logs.
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            ExecutingWorkflow executingWorkflow = new ExecutingWorkflow();
            // Read from the media record; an empty or missing value skips the first step entirely.
            string huntGroupSkill = mMediaRecord.GetVariableData<string>("<<HuntGroup>>");
            var configProvider = ((ElderixMediaProvider)(ElderixMediaProvider)).ConfigProvider;
            // First try to determine if the DN is in a hunt group. If so take the Callflow from the hunt group.
            if (!string.IsNullOrEmpty(huntGroupSkill))
            {
                HuntGroup hg = configProvider.GetHuntGroup(huntGroupSkill, mDevice.MediaId);
                stopWatch.Stop();
                Logger.Log(Level.Debug, mLoggingToken, "{0} - FindWorkflowToExecute [GetHuntGroup] retrieve time is [{1} ms]", this, stopWatch.ElapsedMilliseconds);
                stopWatch.Restart();
                if (hg != null)
                {
                    // Guid.Empty means the hunt group has no callflow assigned, so no workflow
                    // query is made.
                    if (hg.CallflowRefId != Guid.Empty)
                    {
                        Callflow cf = configProvider.Workflows.Query<Callflow>(wfs => wfs.FirstOrDefault(wf => wf.ID == hg.CallflowRefId));
                        if (cf != null)
                        {
                            executingWorkflow = new ExecutingWorkflow(cf);
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, mLoggingToken, "{0} - Could not find HuntGroup [{1}].", this, huntGroupSkill);
                }

                // Only logged; the extension lookup below still runs because FilePath is empty.
                if (hg != null && string.IsNullOrEmpty(executingWorkflow.FilePath))
                {
                    // Hunt group exists but has no workflow... just report it
                    Logger.Log(Level.Info, mLoggingToken, "{0} - Could not find workflow for HuntGroup: [{1}], we will attempt to use the workflow for the extension", this, hg.Reporting);
                }
            }

            // Restarting here makes the next logged time cover only the extension lookup.
            stopWatch.Stop();
            stopWatch.Restart();
            if (string.IsNullOrEmpty(executingWorkflow.FilePath))
            {
                // Look up the Extension in the Database
                mExtension = configProvider.GetExtension(mDevice.DN, mDevice.MediaId);
                if (mExtension != null)
                {
                    if (mExtension.CallflowRefId != Guid.Empty)
                    {
                        executingWorkflow = new ExecutingWorkflow(configProvider.Workflows.Query<Callflow>(wfs => wfs.FirstOrDefault(wf => wf.ID == mExtension.CallflowRefId)));
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, mLoggingToken, "{0} - Could not find extension", this);
                }

                if (string.IsNullOrEmpty(executingWorkflow.FilePath))
                {
                    Logger.Log(Level.Info, mLoggingToken, "{0} - Could not find workflow associated to extension", this);
                }
            }
            stopWatch.Stop();

            Logger.Log(Level.Debug, mLoggingToken, "{0} - FindWorkflowToExecute [executingWorkflow.FilePath-1] retrieve time is [{1} ms]", this, stopWatch.ElapsedMilliseconds);
            stopWatch.Restart();
            if (string.IsNullOrEmpty(executingWorkflow.FilePath))
            {
                Guid huntGroupCallflowRefId = Guid.Empty;
               // Walks every hunt group membership of this port, matched by mDevicePkey, in order.
               // Once a group with a callflow is found, huntGroupCallflowRefId is set and later
               // iterations return at once, so the first matching group wins. Example: memberships
               // in group A (no callflow) then group B (callflow X) yield X.
               configProvider.HuntGroupMembers.Query<IEnumerable<HuntGroupMember>>(hgms => hgms.Where(hgm => hgm.ExtensionRefID == mDevicePkey)).ToList().ForEach(mb =>
                {
                    if (huntGroupCallflowRefId != Guid.Empty)
                        return;
                    var huntGroup = configProvider.HuntGroups.Query<HuntGroup>(hgs => hgs.FirstOrDefault(hg => hg.ID == mb.HuntGroupRefID && hg.CallflowRefId != Guid.Empty));
                    if (huntGroup != null)
                    {
                        huntGroupCallflowRefId = huntGroup.CallflowRefId;

                        Logger.Log(Level.Info, mLoggingToken, "{0} - Port is a member of hunt group: [{1}], executing hunt group workflow.", this, huntGroup.Reporting);
                    }
                });
                // The workflow is replaced only when a matching callflow is found; otherwise it
                // keeps whatever the earlier steps left.
                Callflow cf = configProvider.Workflows.Query<Callflow>(wfs => wfs.FirstOrDefault(wf => wf.ID == huntGroupCallflowRefId));
                if (cf != null)
                {
                    executingWorkflow = new ExecutingWorkflow(cf);
                }

            }
            stopWatch.Stop();
            Logger.Log(Level.Debug, mLoggingToken, "{0} - FindWorkflowToExecute [executingWorkflow.FilePath-2] retrieve time is [{1} ms]", this, stopWatch.ElapsedMilliseconds);
            // An ExecutingWorkflow with an empty FilePath is still returned to the caller after
            // this warning.
            if (string.IsNullOrEmpty(executingWorkflow.FilePath))
            {
                Logger.Log(Level.Warning, mLoggingToken, "{0} - Could not find a workflow to execute", this);
            }
            return executingWorkflow;
        }

        /// <summary>
        /// A DeviceDropped event for a device other than the caller in &lt;&lt;ANI&gt;&gt; is
        /// ignored, so a third party leaving does not reset the port or submit a callback record.
        /// Example: ANI 100 and dropped DN 200 returns early; dropped DN 100 continues.
        /// </summary>
        protected override void HandleDeviceDroppedEvent(DeviceDroppedEvent deviceDroppedEvent)
        {
            string ani = mMediaRecord.GetVariableData<string>("<<ANI>>");
            if (deviceDroppedEvent.EventCause == DeviceDroppedCause.DeviceDropped && !string.IsNullOrEmpty(ani) && ani != deviceDroppedEvent.DroppedDevice.Dn)
            {
                Logger.Log(Level.Debug, mLoggingToken, "{0} - Ignoting the event - EventType: [{1}] - EventCause: [{2}] as the call was dropped by the third party device - Device: [{3}] - Ani: [{4}]", this, deviceDroppedEvent.EventType.ToString(), deviceDroppedEvent.EventCause.ToString(), deviceDroppedEvent.DroppedDevice.Dn, ani);
                return;
            }

            // Otherwise any parked event is discarded and the callback record is submitted before
            // the base handler runs.
            ResetNuPointSettings();

            this.SubmitCallBackRecordOnUserHangup();
            base.HandleDeviceDroppedEvent(deviceDroppedEvent);
        }

        protected override void HandleCallReceivedEvent(CallReceivedEvent callReceivedEvent)
        {
            base.HandleCallReceivedEvent(callReceivedEvent);

            // If the base handler leaves mIsCallerAgent true, the ring-no-answer timer is stopped,
            // so no port-not-answering alarm is raised for this call.
            if(this.mIsCallerAgent)
            {
                Logger.Log(Level.Debug, mLoggingToken, "[{0}] - Stopping RingNoAnswerTimer - Caller is Agent.", this);
                this.StopRXRingNoAnswerTimer();
            }
        }

        protected override void HandleCallClearedEvent(CallClearedEvent callClearedEvent)
        {
            try
            {
                // Port flags and NuPoint state are reset before the base handler runs. A callback
                // record is submitted only when the cause is a user hangup.
                InUse = false;
                SetConferenceFlag(false);
                ResetNuPointSettings();

                if (callClearedEvent.EventCause == CallClearedCause.CallClearedDueToUserHangup)
                {
                    this.SubmitCallBackRecordOnUserHangup();
                }

                base.HandleCallClearedEvent(callClearedEvent);
            }
            catch (Exception ex)
            {
                Logger.Log(this.LoggingToken, ex);
            }
        }

        protected override void HandleCallFailedEvent(CallFailedEvent callFailedEvent)
        {
            try
            {
                // In conference mode a failed call is not passed to the base handler; pressing
                // cancel on MiAUDIO clears the line instead.
                if (!IsPortInConferenceMode)
                {
                    base.HandleCallFailedEvent(callFailedEvent);
                }
                else
                {
                    Logger.Log(Level.Info, this.mLoggingToken ,"{0} - CallFailed Event Received with Cause: [{1}] - Conference Mode is ON - Clearing Line...", this.ToString(), callFailedEvent.EventCause.ToString());
                    mMiAudio.PressCancelButton();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.LoggingToken, ex);
            }
        }

        protected override void HandleCallConferencedEvent(CallConferencedEvent callConferencedEvent)
        {
            try
            {
                // Sets the flag that HandleCallFailedEvent checks and updates the media record's
                // global call id through ElderixHelper. The base handler is not called for this
                // event.
                SetConferenceFlag(true);
                ElderixHelper.UpdateGlobalCallID(callConferencedEvent, ref this.mMediaRecord, this.mLoggingToken);
                Logger.Log(Level.Debug, this.mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}]", this.ToString(), callConferencedEvent.EventType.ToString(), callConferencedEvent.EventCause.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log(this.LoggingToken, ex);
            }
        }

        protected override void HandleCallDeliveredEvent(CallDeliveredEvent callDeliveredEvent)
        {
            try
            {
                // Saved so that ProcessMiTAIEvent can recognise a later CallReceivedEvent with the
                // same GlobalCallId as ringing back.
                this.mLastCallDeliveredGlobalCallID = callDeliveredEvent.GlobalCallId.GlobalCallId;
                base.HandleCallDeliveredEvent(callDeliveredEvent);
            }
            catch (Exception ex)
            {
                Logger.Log(this.LoggingToken, ex);
            }
        }

        protected override void HandleCallEstablishedEvent(CallEstablishedEvent callEstablishedEvent)
        {
            try
            {
                // Cleared once the call is established, so later CallReceivedEvents go through the
                // ringing pipeline again.
                this.mLastCallDeliveredGlobalCallID = string.Empty;
                base.HandleCallEstablishedEvent(callEstablishedEvent);
            }
            catch (Exception ex)
            {
                Logger.Log(this.LoggingToken, ex);
            }
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Creates a ringing subscription for all EldeRix <c cref="ElderixInboundDevice">Phone Devices</c>
        /// </summary>
        private void ListenForElderixRingingEvents()
        {
            try
            {
                IObservable<MiTaiRingingEventArgs> ncEvents;

                // The pipeline is chosen once, at start. VoIP passes every event on. Non-VoIP with
                // a delay of zero or less passes only events whose CallID differs from the
                // previous one. Otherwise events are serialised on mNuPointLock, and the first
                // event per call is parked for up to the delay while waiting for a second.
                if (this.mExtType == ExtensionType.VoIP)
                {
                    ncEvents = Observable.FromEventPattern<MiTaiRingingEventArgs>(handler => this.mMitaiRingingEvent += handler, handler => this.mMitaiRingingEvent -= handler).Select(evt => evt.EventArgs);

                    mRXMiTaiRinging = ncEvents.Subscribe(evt =>
                    {
                        try
                        {
                            Logger.Log(Level.Debug, this.mLoggingToken, "{0} - RX - Rad Port is Ringing - Processing CallReceivedEvent with EventCause: [{1}] - CallID: [{2}] - GlobalCallID: [{3}].", this.ToString(), evt.callReceivedEvt.EventCause.ToString(), evt.CallID, evt.callReceivedEvt.GlobalCallId.GlobalCallId);
                            base.ProcessMiTAIEvent(evt.callReceivedEvt);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(this.mLoggingToken, ex);
                        }
                    });
                }
                else
                {
                    if (this.mCallReceivedEventTimerDelay <= 0)
                    {
                        // DistinctUntilChanged compares each event's CallID with the previous
                        // event's, so a consecutive repeat is dropped. Example: CallIDs A, A, B
                        // let only the first A and then B through.
                        ncEvents = Observable.FromEventPattern<MiTaiRingingEventArgs>(handler => this.mMitaiRingingEvent += handler, handler => this.mMitaiRingingEvent -= handler).Select(evt => evt.EventArgs).DistinctUntilChanged(evt => evt.CallID);

                        mRXMiTaiRinging = ncEvents.Subscribe(evt =>
                        {
                            try
                            {
                                Logger.Log(Level.Debug, this.mLoggingToken, "{0} - RX - Port is Ringing - Using CallReceivedEvent with EventCause: [{1}] - CallID: [{2}] - GlobalCallID: [{3}].", this.ToString(), evt.callReceivedEvt.EventCause.ToString(), evt.CallID, evt.callReceivedEvt.GlobalCallId.GlobalCallId);
                                base.ProcessMiTAIEvent(evt.callReceivedEvt);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this.mLoggingToken, ex);
                            }
                        });
                    }
                    else 
                    {
                        // Synchronize takes mNuPointLock for each event, the same lock held by
                        // OnNuPointTimerElapsed and ResetNuPointSettings, so parking, timer start
                        // and timer expiry run one at a time.
                        ncEvents = Observable.FromEventPattern<MiTaiRingingEventArgs>(handler => this.mMitaiRingingEvent += handler, handler => this.mMitaiRingingEvent -= handler).Select(evt => evt.EventArgs).Synchronize(this.mNuPointLock);

                        mRXMiTaiRinging = ncEvents.Subscribe(evt =>
                            {
                                try
                                {
                                    // mCallID is shared with the timer callback, which uses it as
                                    // the key to remove the parked event.
                                    mCallID = evt.callReceivedEvt.CallID;
                                    Logger.Log(Level.Debug, this.mLoggingToken, "{0} - RX - Port is Ringing - Received NuPoint CallReceivedEvent with EventCause: [{1}] - CallID: [{2}] - GlobalCallID: [{3}].", this.ToString(), evt.callReceivedEvt.EventCause.ToString(), evt.CallID, evt.callReceivedEvt.GlobalCallId.GlobalCallId);
                                    // Cleared for each event. It is set again only for a second
                                    // event that just updates the media record, and
                                    // UpdateMiTAIState reads it to avoid starting another
                                    // workflow.
                                    mSecondCallReceivedEvent = false;
                                    // A repeat of the previous CallID while no timer is running
                                    // means the first event was already used. The repeat is passed
                                    // on only if the media record already holds this CallID and
                                    // the cause is CallReceivedDueToLineBeingSeized, and it is
                                    // flagged so no second workflow starts.
                                    if (mNuPointTimer == null && mPreviousCallID != null && mCallID != null && mCallID.ID == mPreviousCallID.ID)
                                    {
                                        // Secondary CallReceivedEvent we only need to update the media record

                                        if (mMediaRecord != null)
                                        {
                                            var variableData = mMediaRecord.GetVariableData<string>("<<CallID>>");

                                            if (variableData != null && variableData == mCallID.ID && evt.callReceivedEvt.EventCause == CallReceivedCause.CallReceivedDueToLineBeingSeized)
                                            {
                                                mSecondCallReceivedEvent = true;
                                                Logger.Log(Level.Info, this.mLoggingToken, "{0} - Using SECOND CallReceivedEvent but only updating the media record  EventCause: [{1}] - CallID: [{2}] - GlobalCallID: [{3}].", this.ToString(), evt.callReceivedEvt.EventCause.ToString(), mCallID.ID, evt.callReceivedEvt.GlobalCallId.GlobalCallId);
                                                base.ProcessMiTAIEvent(evt.callReceivedEvt);
                                            }
                                        }
                                    }
                                    else if (this.mCallReceivedEvent.TryAdd(mCallID.ID, evt.callReceivedEvt)) 
                                    {
                                        StartNuPointTimer();
                                    }
                                    else
                                    {
                                        // TryAdd failed, so an event for this CallID is already
                                        // parked. The reset stops the timer and drops the parked
                                        // event, and this second event is used instead.
                                        this.ResetNuPointSettings();
                                        Logger.Log(Level.Info, this.mLoggingToken, "{0} - Using SECOND CallReceivedEvent with EventCause: [{1}] - CallID: [{2}] - GlobalCallID: [{3}].", this.ToString(), evt.callReceivedEvt.EventCause.ToString(), this.mCallID.ID, evt.callReceivedEvt.GlobalCallId.GlobalCallId);
                                        base.ProcessMiTAIEvent(evt.callReceivedEvt);
                                    }

                                    // Remembered for the repeat-CallID check on the next event.
                                    mPreviousCallID = evt.callReceivedEvt.CallID;
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(mLoggingToken, ex);
                                }
                            });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void SubmitCallBackRecordOnUserHangup()
        {
            try
            {
                // Passes the media record and the reporting and config providers to
                // CallBackHelper. Failures are logged so the hangup handling that called this
                // carries on.
                CallBackHelper.SubmitCallBackRecordOnUserHangup(this.mMediaRecord, ((ElderixMediaProvider)ElderixMediaProvider).ReportingProvider, ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider, this.mLoggingToken, (IVoiceActions)(ElderixMediaProvider)ElderixMediaProvider);
            }
            catch (Exception ex)
            {
                Logger.Log(mLoggingToken, ex);
            }
        }

        #region Ring No Answer
        
        /// <summary>
        /// Start the RXRingNoAnswerTimer.
        /// </summary>
        private void StartRXRingNoAnswerTimer()
        {
            int timeoutSec;

            try
            {
                // Any running timer is disposed first, so a new RINGING replaces the old timer
                // rather than adding another. After 45 seconds with no stop, the callback clears
                // its own subscription, raises VwmPortNotAnswering and logs to both the port log
                // and the general log.
                timeoutSec = 45;

                this.StopRXRingNoAnswerTimer();
                this.mRXRingNoAnswer = Observable.Timer(TimeSpan.FromSeconds(timeoutSec)).Subscribe(e =>
                {
                    try
                    {
                        // Stopping first clears mRXRingNoAnswer, so LogTimeTookToAnswerCurrentCall
                        // logs nothing for a ring that has already raised the alarm.
                        this.StopRXRingNoAnswerTimer();
                        this.mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmPortNotAnswering, this.mPortPBXClassifier, null);
                        Logger.Log(Level.Warning, this.mLoggingToken, "{0} - RNA Detected - Ring No Answer after {1} - Raising PortNotAnswering Alarm.", this.ToString(), timeoutSec);
                        Logger.Log(Level.Warning, "{0} - RNA Detected - Ring No Answer after {1} sec on Port [{2}] - Raising PortNotAnswering Alarm.", this.ToString(), timeoutSec, this.mDevice.DN);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this.mLoggingToken, ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(this.mLoggingToken, ex);
            }
        }

        /// <summary>
        /// Logs the time took to answer the current call.
        /// </summary>
        private void LogTimeTookToAnswerCurrentCall()
        {
            try
            {
                // Logs only while a ring timer is active. TALKING and CALL_ESTABLISHED both call
                // this before stopping the timer, so only the first of them produces a log line.
                if (this.mRXRingNoAnswer != null)
                {
                    double tookSecs = DateTime.Now.Subtract(this.mTimeTookToAnswerCall).TotalSeconds;
                    Logger.Log(Level.Debug, this.mLoggingToken, "{0} - CallStats - It took [{1}] secs to answer Call with CallID: [{2}].", this.ToString(), tookSecs, (this.mCallID != null) ? this.mCallID.ID : "n/a");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.mLoggingToken, ex);
            }
        }

        /// <summary>
        /// Stops the current RXRingNoAnswerTimer.
        /// </summary>
        private void StopRXRingNoAnswerTimer()
        {
            try
            {
                // Repeated calls do nothing once the reference is null; any exception from Dispose
                // is discarded.
                if (this.mRXRingNoAnswer != null)
                {
                    this.mRXRingNoAnswer.Dispose();
                    this.mRXRingNoAnswer = null;
                }
            }
            catch
            {

            }
        }

        #endregion

        #region NuPoint Specific

        private void StartNuPointTimer()
        {
            try
            {
                // Replaces any existing timer with a one-shot timer (AutoReset false) of
                // mCallReceivedEventTimerDelay ms. Its Elapsed handler runs on a thread-pool
                // thread and enters OnNuPointTimerElapsed.
                this.StopNuPointTimer();
                Logger.Log(Level.Debug, this.mLoggingToken, "{0} - Starting NuPoint Timer - Waiting up to [{1}] ms for callReceviedEvent - CallID: [{2}].", this.ToString(), this.mCallReceivedEventTimerDelay, this.mCallID.ID);
                this.mNuPointTimer = new System.Timers.Timer(this.mCallReceivedEventTimerDelay);
                this.mNuPointTimer.AutoReset = false;
                this.mNuPointTimer.Elapsed += OnNuPointTimerElapsed;
                this.mNuPointTimer.Start();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void StopNuPointTimer()
        {
            try
            {
                // The handler is unhooked before disposal and the field is set to null. An Elapsed
                // callback already queued then sees a sender that no longer matches mNuPointTimer
                // and returns.
                if (this.mNuPointTimer != null)
                {
                    Logger.Log(Level.Info, this.mLoggingToken, "{0} - Stopping NuPoint Timer - CallID: [{1}]", this.ToString(), this.mCallID.ID);
                    this.mNuPointTimer.Stop();
                    this.mNuPointTimer.Elapsed -= OnNuPointTimerElapsed;
                    this.mNuPointTimer.Dispose();
                    this.mNuPointTimer = null;

                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void OnNuPointTimerElapsed(object sender, ElapsedEventArgs e)
        {
            lock (this.mNuPointLock)
            {
                // An Elapsed from a timer that was stopped or replaced while this callback waited
                // for the lock no longer matches mNuPointTimer, so it is ignored.
                if (!ReferenceEquals(sender, this.mNuPointTimer))
                {
                    return;
                }

                try
                {
                    CallReceivedEvent nuPointEvent = null;

                    // If the parked event for the current CallID is still there, no second event
                    // arrived in time, and the first one is used.
                    if (this.mCallReceivedEvent.TryRemove(this.mCallID.ID, out nuPointEvent))
                    {
                        Logger.Log(Level.Info, this.mLoggingToken, "{0} - NuPoint Timer has elapsed. Using FIRST CallReceivedEvent with EventCause: [{1}] - CallID: [{2}] - GlobalCallID: [{3}].", this.ToString(), nuPointEvent.EventCause.ToString(), this.mCallID.ID, nuPointEvent.GlobalCallId.GlobalCallId);
                        base.ProcessMiTAIEvent(nuPointEvent);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                finally 
                {
                    // Runs in every case, stopping this timer and clearing the dictionary. It
                    // re-enters mNuPointLock, which Monitor allows on the same thread.
                    this.ResetNuPointSettings();
                }
            }
        }

        private void ResetNuPointSettings()
        {
            try
            {
                // The lock keeps the clearing from interleaving with the Rx subscriber or the
                // timer callback. This reset is called from Dispose, on IDLE, on call cleared, on
                // device dropped and on the second-event path.
                lock (this.mNuPointLock)
                {
                    this.StopNuPointTimer();
                    this.mCallReceivedEvent.Clear();
                }
            }
            catch (Exception ex) 
            {
                Logger.Log(ex); 
            }
        }

        #endregion

        #endregion
    }
}
