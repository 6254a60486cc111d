/*
 * Drives one pre-announce port: it reacts to call-control and bridge events for an agent, and runs
 * an agent workflow over a media record taken from the in-queue data service or newly created.
 * Bridge events resolve the agent and may abort an outbound agent's pre-announce. A
 * ConnectedConsult bridge starts the agent workflow. Coach blocks on an AutoResetEvent that the
 * Enabled and NotEstablished bridge events signal. Clear, drop, fail, transfer and divert handlers
 * reset the shared agent, recording flag, in-use time and pre-announce entry. A 180-second timer
 * clears the line if a bridge stays Established too long.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Elderix;
using Elderix.Routing.Elderix.MediaProvider;
using global::Elderix.Routing.Elderix.Mitai;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MiAudioLib;
using jaltaRen.Server.Messaging;

namespace jaltaRen.Routing.Elderix.Elderix
{
    public class ElderixPreAnnounceDevice : ElderixBaseDevice
    {
        #region Agent Property

        /// <summary>
        /// Returns the agent's Reporting value, or an empty string while no agent is bound to this
        /// port.
        /// </summary>
        public string AgentDN
        {
            get { return mAgent == null ? string.Empty : mAgent.Reporting; }
        }

        #endregion Agent Property

        #region Variables

        /// <summary>
        /// The agent currently bound to this port. Bridge handling sets it, and the Disabled, drop
        /// and clear paths set it back to null.
        /// </summary>
        private Agent mAgent = null;
        /// <summary>
        /// Wait limit in milliseconds for Coach, so 5000 means each wait gives up after five
        /// seconds.
        /// </summary>
        private const int mTimeout = 5000;
        /// <summary>
        /// Snapshot CallState value that ShouldAbortPreAnnounce compares against for the connected
        /// device.
        /// </summary>
        private const int mOutgoingCallState = 7;
        /// <summary>
        /// Starts unsignalled. The Enabled and NotEstablished bridge events Set it and Coach waits
        /// on it. As an AutoResetEvent it releases one waiter and then resets itself.
        /// </summary>
        private readonly AutoResetEvent mBridgeEnabledEvt;
        public DateTime InUseStartedTime { get; set; }
        /// <summary>
        /// Subscription for the bridge-connected timeout. Null means no timer is running, which
        /// StartBridgeConnectedTimer relies on to avoid starting a second one.
        /// </summary>
        private IDisposable mBridgeConnectedTimer;
        /// <summary>
        /// Guid.Empty means no queue is known, and OnStartWorkflow then refuses to run.
        /// </summary>
        public Guid QueueID;
        public bool AgentRecording;
        public string PreAnnounceGlobalCallId;
        public string ConnectedDevice;

        #endregion Variables

        #region Constructor

        public ElderixPreAnnounceDevice(Action<string, eDigit> OnCollectedDigitReceivedCallBack, IMediaProvider mediaProvider, IRealtimeProvider realtimeProvider, IInqueueDataService inqueueDataService, IAlarmProvider alarmProvider, IRenvoVikDiagnostics renvoVikDiagnostics, jaltaRen.Configuration.BusinessObjects.Extension ext, int phoneID)
            : base(OnCollectedDigitReceivedCallBack, null, mediaProvider, realtimeProvider, inqueueDataService, alarmProvider, renvoVikDiagnostics, ext, phoneID)
        {
            mAgent = null;
            QueueID = Guid.Empty;
            PreAnnounceGlobalCallId = string.Empty;
            mInqueueDataService = inqueueDataService;
            mBridgeEnabledEvt = new AutoResetEvent(false);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// After the base coach request with mode 1, this blocks the caller until the bridge
        /// reports back. If that never happens within mTimeout, it throws.
        /// </summary>
        public override void Coach(CallLeg callLeg, int mode)
        {
            base.Coach(callLeg, mode);

            if (mode == 1)
            {
                // On the prime line, a timeout is accepted when the line has already returned to
                // the clear state. Any other state throws.
                if (callLeg == CallLeg.LocalPrimeLine)
                {
                    if (!mBridgeEnabledEvt.WaitOne(mTimeout))
                    {
                        if (mMiAudio.PrimeLineState != PF_MiAUDIO_LINE_STATE.eLINE_STATE_CLEAR)
                        {
                            throw new Exception(string.Format("{0} - Failed to Receive [{1}] after [{2}] ms", this, BridgeStatus.Enabled.ToString(), mTimeout));
                        }
                    }
                }
                else if (callLeg == CallLeg.Mute)
                {
                    if (mMiAudio.PrimeLineState != PF_MiAUDIO_LINE_STATE.eLINE_STATE_CLEAR)
                    {
                        if (!mBridgeEnabledEvt.WaitOne(mTimeout))
                        {
                            throw new Exception(string.Format("{0} - Failed to Receive [{1}] after [{2}] ms", this, BridgeStatus.NotEstablished.ToString(), mTimeout));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds the agent and prepares the media record with greeting-specific variables. It then
        /// starts the media server's agent greeting workflow and returns its task. A failure before
        /// the workflow starts is logged and yields a completed task whose result is null.
        /// </summary>
        public Task<Exception> StartAgentConfigurationWorkflow(Agent agent, AgentGreetingConfiguration request)
        {
            try
            {
                mAgent = agent;
                // This must follow the assignment of mAgent, because the media record setup reads
                // the agent's Dialable, ID, Reporting and MediaServerRefId.
                SetMediaRecordFromInqueueDataService();

                var configProvider = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider;
                // The employee record supplies both the language and the site id written below.
                var language = configProvider.GetEmployeeById(request.EmployeeID);
                mMediaRecord.UpdateVariableData("<<Language>>", language.Language);
                mMediaRecord.UpdateVariableData("<<EmployeeId>>", request.EmployeeID);
                mMediaRecord.UpdateVariableData("<<AgentGreetingRecording>>", request.RecordingFileName);
                mMediaRecord.UpdateVariableData("<<QueueId>>", request.QueueID);
                mMediaRecord.UpdateVariableData("<<SiteId>>", language.SiteRefId);

                // The default flag is stored as a named runtime variable rather than a <<...>>
                // placeholder, then written back into the record.
                var greetingDefault = mMediaRecord.CreateOrGetRuntimeVariable("AgentGreetingIsDefault");
                greetingDefault.DisplayName = "AgentGreetingIsDefault";
                greetingDefault.Data = request.IsDefault;
                mMediaRecord.UpdateVariableData(greetingDefault);

                Logger.Log(Level.Information, "{0} - Starting Agent Workflow - AgentDN: [{1}] - PreAnnouncePort: [{2}]", this, agent.Reporting, mDevice.DN);
                var incomingArguments = new List<object> { ElderixMediaProvider };

                // The workflow definition is taken from the agent's media server, not from this
                // port's media server.
                var wf = configProvider.EntityCache.GetDevice<MediaServerBase>(agent.MediaServerRefId).AgentGreetingWorkflow;
                return ((ElderixMediaProvider)ElderixMediaProvider).WorkflowProvider.RunWorkflow(mMediaRecord, new ExecutingWorkflow(wf), incomingArguments);
            }
            catch (Exception ex)
            {
                Logger.Log(mLoggingToken, ex);
            }
            return Task.FromResult<Exception>(null);
        }

        protected override void HandleInServiceEvent(InServiceEvent inServiceEvent)
        {
            base.HandleInServiceEvent(inServiceEvent);

            // DPAR MN00570274
            Logger.Log(Level.Information, "{0} - Going offHook / onHook - WorkAround to allow ListenCall functionality - DPAR MN00570274", this);
            // After the base in-service handling, the prime line cancel is pressed.
            PressPrimeLineCancel();
        }

        protected override void HandleCallOriginatedEvent(CallOriginatedEvent callOriginatedEvent)
        {
            try
            {
                string debug = (string)string.Empty;

                // The debug text only gathers the call id for the second log entry. The media
                // record updates below are skipped when no record exists yet.
                Logger.Log(Level.Information, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - InUse: [{3}]", this, callOriginatedEvent.EventType, callOriginatedEvent.EventCause, InUse);

                debug += string.Format("- CallID [{0}]", callOriginatedEvent.CallID.ID);

                if (mMediaRecord != null)
                {
                    ((ElderixMediaProvider)ElderixMediaProvider).ReportingProvider.WorkflowStarted(mMediaRecord);

                    mMediaRecord.UpdateVariableData("<<CallID>>", callOriginatedEvent.CallID.ID);

                    ElderixHelper.UpdateGlobalCallID(callOriginatedEvent, ref mMediaRecord, mLoggingToken);
                    ElderixHelper.UpdateCallInitiatedTime(callOriginatedEvent, ref mMediaRecord, mLoggingToken);

                    Logger.Log(Level.Information, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}] - Updating MediaRecord {3} ", this, callOriginatedEvent.EventType, callOriginatedEvent.EventCause, debug);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        protected override void HandleBridgeFeatureEvent(BridgeFeatureEvent bridgeFeatureEvent)
        {
            try
            {
                base.HandleBridgeFeatureEvent(bridgeFeatureEvent);
                // Established starts the connection timer and ConnectedConsult stops it. Both then
                // resolve the agent and check for an outbound abort, but only ConnectedConsult
                // starts the agent workflow.
                switch (bridgeFeatureEvent.BridgeStatus)
                {
                    case BridgeStatus.Established:
                    case BridgeStatus.ConnectedConsult:
                        if (bridgeFeatureEvent.BridgeStatus == BridgeStatus.Established)
                        {
                            StartBridgeConnectedTimer();
                        }
                        else
                        {
                            StopBridgeConnectedTimer();
                        }
                        // ShouldAbortPreAnnounce also assigns mAgent, so OnStartWorkflow sees the
                        // agent for the bridged party.
                        if (!ShouldAbortPreAnnounce(bridgeFeatureEvent))
                        {
                            if (bridgeFeatureEvent.BridgeStatus == BridgeStatus.ConnectedConsult)
                            {
                                OnStartWorkflow(); // DPAR MN00583807   
                            }
                        }
                        break;

                    // Eat or Fall Through from [HandleBridgeFeatureEvent]. Agent is done with ListenCall/Supervisor PreAnnounce. Supervisor clearCall is pending... 
                    case BridgeStatus.Enabled:
                    case BridgeStatus.NotEstablished:
                        // Releases a thread blocked in Coach. Without this Set, Coach would wait
                        // the full mTimeout.
                        mBridgeEnabledEvt.Set();
                        StopBridgeConnectedTimer();
                        break;

                    // Agent has gone OnHook or Aborted the Supervisor's Monitor/Whisper or Dropped
                    case BridgeStatus.Disabled:
                        // Dropping the agent here makes a later OnStartWorkflow log an error
                        // instead of running.
                        mAgent = null;
                        StopBridgeConnectedTimer();
                        // Presses cancel on the audio line to release the port.
                        mMiAudio.PressCancelButton();
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        protected override void HandleCallTransferredEvent(CallTransferredEvent callTransferredEvent)
        {
            // The recording flag is cleared before the base handling runs. The in-use start time
            // goes back to DateTime.MinValue afterwards.
            AgentRecording = false;
            base.HandleCallTransferredEvent(callTransferredEvent);
            InUseStartedTime = DateTime.MinValue;
        }

        protected override void HandleCallDivertedEvent(CallDivertedEvent callDivertedEvent)
        {
            base.HandleCallDivertedEvent(callDivertedEvent);
            InUseStartedTime = DateTime.MinValue;
        }

        protected override void HandleCallDeliveredEvent(CallDeliveredEvent callDeliveredEvent)
        {
            try
            {
                // Only the global call id is copied into the media record here. Failures are
                // logged, not rethrown.
                ElderixHelper.UpdateGlobalCallID(callDeliveredEvent, ref mMediaRecord, mLoggingToken);

                Logger.Log(Level.Information, mLoggingToken, "{0} - EventType: [{1}] - EventCause: [{2}].", this, callDeliveredEvent.EventType, callDeliveredEvent.EventCause);
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        protected override void HandleDeviceDroppedEvent(DeviceDroppedEvent deviceDroppedEvent)
        {
            try
            {
                mAgent = null;
                // Reset clears any Set left over from this call, so the next Coach call cannot
                // pass its wait on a stale signal.
                mBridgeEnabledEvt.Reset();
                AgentRecording = false;
                base.HandleDeviceDroppedEvent(deviceDroppedEvent);
                InUseStartedTime = DateTime.MinValue;
                // Removes this call's pre-announce entry from the in-queue data service once the
                // port is released.
                RemovePreAnnounceGlobalCallID();
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        protected override void HandleCallClearedEvent(CallClearedEvent callClearedEvent)
        {
            try
            {
                mAgent = null;
                mBridgeEnabledEvt.Reset();
                AgentRecording = false;
                base.HandleCallClearedEvent(callClearedEvent);
                InUseStartedTime = DateTime.MinValue;
                RemovePreAnnounceGlobalCallID();
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        protected override void HandleCallFailedEvent(CallFailedEvent callFailedEvent)
        {
            try
            {
                base.HandleCallFailedEvent(callFailedEvent);
                // A failed call marks the port free at once, as well as resetting the start time
                // and the pre-announce entry.
                InUse = false;
                InUseStartedTime = DateTime.MinValue;
                RemovePreAnnounceGlobalCallID();
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        /// <summary>
        /// Needs both an agent and a non-empty QueueID. The work runs on a thread-pool task, so the
        /// bridge event handler that calls this returns without waiting for the workflow.
        /// </summary>
        protected override void OnStartWorkflow()
        {
            if (mAgent != null && QueueID != Guid.Empty)
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Passes true to this method's retry argument, while the fetch inside
                        // always requests a retry.
                        SetMediaRecordFromInqueueDataService(true);
                        Logger.Log(Level.Information, "{0} - Starting Agent Workflow - AgentDN: [{1}] - PreAnnouncePort: [{2}]", this, mAgent.Reporting, mDevice.DN);
                        var incomingArguments = new List<object> { ElderixMediaProvider };
                        ((ElderixMediaProvider)ElderixMediaProvider).WorkflowProvider.RunAgentWorkflow(mMediaRecord, mAgent.EmployeeRefId, QueueID, out WorkflowApplication wf, null, incomingArguments)
                                                           .ContinueWith(task =>
                                                           {
                                                               // IsCompleted is also true for faulted or cancelled
                                                               // tasks, so the transferred-call removal runs
                                                               // however the workflow ended.
                                                               if (task.IsCompleted)
                                                               {
                                                                   if (!string.IsNullOrEmpty(GlobalCallId))
                                                                   {
                                                                       mInqueueDataService.RemoveTransferredCall(PreAnnounceGlobalCallId);
                                                                   }
                                                               }
                                                           });
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(mLoggingToken, ex);
                    }
                });
            }
            else
            {
                Logger.Log(Level.Error, "{0} - Cannot Start AgentWorkflow - No Agent and/or QueueID found.", this);
            }
        }

        /// <summary>
        /// The pre-announce entry is keyed by call id and device joined with '|'. For example, id
        /// "abc" and device "5001" give "abc|5001". Both fields are then emptied.
        /// </summary>
        public void RemovePreAnnounceGlobalCallID()
        {
            try
            {
                if (!string.IsNullOrEmpty(GlobalCallId))
                {
                    mInqueueDataService.RemovePreAnnounceCall(PreAnnounceGlobalCallId + '|' + ConnectedDevice);
                    PreAnnounceGlobalCallId = string.Empty;
                    ConnectedDevice = string.Empty;
                }
            }
            catch (Exception e)
            {
                Logger.Log(mLoggingToken, e);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Looks up the media record saved for PreAnnounceGlobalCallId. Whether it is found or
        /// newly created, the record ends up with this port's language, queue and agent data.
        /// mAgent must be set before this runs.
        /// </summary>
        private void SetMediaRecordFromInqueueDataService(bool retry = false)
        {
            var mediaRecordJson = ElderixHelper.FetchInboundTransferredCallMediaRecordFromES(mInqueueDataService, PreAnnounceGlobalCallId, LoggingToken, retry: true);

            if (!string.IsNullOrEmpty(mediaRecordJson))
            {
                // A record carried over from the earlier call keeps its collected data. Its port,
                // token, node, media and site variables are overwritten with this device's values.
                mMediaRecord = global::Elderix.Routing.Workflow.Common.Media.MediaRecord.FromJson(mediaRecordJson);
                mMediaRecord.UpdateVariableData("<<PortDN>>", mDevice.DN);
                mMediaRecord.UpdateVariableData("<<TokenId>>", mDevice.Token);
                mMediaRecord.UpdateVariableData("<<NodeId>>", mDevice.NodeID);
                mMediaRecord.UpdateVariableData("<<TicketId>>", mDevice.DN);
                mMediaRecord.UpdateVariableData("<<MediaId>>", mDevice.MediaId);
                var mediaServer = ((ElderixMediaProvider)ElderixMediaProvider).ConfigProvider.EntityCache.GetDevice<MediaServerBase>(mDevice.MediaId);
                mMediaRecord.UpdateVariableData("<<SiteId>>", mediaServer.SiteRefId);
                ((MediaRecord)mMediaRecord).SetRealtimeProvider(mRealtimeProvider);

                Logger.Log(Level.Information, LoggingToken, "{0} - Found a match for GlobalCallId:{1} - using previously collected data", this, PreAnnounceGlobalCallId);
            }
            else
            {
                // With no stored record, a fresh one is created through the base class.
                CreateMediaRecord();
                Logger.Log(Level.Information, LoggingToken, "{0} - Could not find a match for GlobalCallId:{1} - creating new MediaRecord", this, PreAnnounceGlobalCallId);
            }

            // These four variables are written on both paths. Reading mAgent here fails if no
            // agent is bound.
            mMediaRecord.UpdateVariableData("<<Language>>", (int)mLanguage);
            mMediaRecord.UpdateVariableData("<<QueueId>>", QueueID);
            mMediaRecord.UpdateVariableData("<<AgentDN>>", mAgent.Dialable);
            mMediaRecord.UpdateVariableData("<<AgentId>>", mAgent.ID);

            // The employee language is applied after <<Language>> has been written from mLanguage.
            SetLanguageToEmployeeLanguage(mAgent.Reporting, mAgent.MediaServerRefId);
        }

        /// <summary>
        /// Resolves the agent for the bridged party and returns true only when the connected
        /// device's call state equals mOutgoingCallState. In that case it also clears the call and
        /// stops the timer. An unknown agent or any exception returns false.
        /// </summary>
        private bool ShouldAbortPreAnnounce(BridgeFeatureEvent bridgeFeatureEvent)
        {
            bool shouldAbortPreAnnounce = false;
            try
            {
                // Clearing mAgent first means a failed lookup leaves no stale agent from an
                // earlier bridge.
                mAgent = null;

                // Query for useful Agent Info...
                mAgent = GetAgent(bridgeFeatureEvent.BridgedParty);

                if (mAgent != null)
                {
                    Logger.Log(Level.Information, mLoggingToken, "{0} - ACDHelpCall requested by Agent: [{1}] - BridgeStatus: [{2}]", this, mAgent.Reporting, bridgeFeatureEvent.BridgeStatus);
                    // The snapshot query is sent to the node of the agent's media server.
                    var nodeID = mAgent.GetMediaServer().NodeID;

                    // Abort Preannounce until Agent is Inbound again...
                    if (((ElderixMediaProvider)ElderixMediaProvider).CallCtrlClient.GetSnapShotInfoDevice(nodeID, ConnectedDevice).CallState == mOutgoingCallState)
                    {
                        shouldAbortPreAnnounce = true;
                        Logger.Log(Level.Warning, mLoggingToken, "{0} - Agent: [{1}] is Outbound - Aborting PreAnnounce... ", this, mAgent.Reporting);
                        ClearCall();
                        StopBridgeConnectedTimer();
                    }
                }
                else
                {
                    Logger.Log(Level.Error, mLoggingToken, "{0} - Cannot find Agent for BridgedParty: [{1}] ", this, bridgeFeatureEvent.BridgedParty);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(mLoggingToken, ex);
            }
            return shouldAbortPreAnnounce;
        }

        /// <summary>
        /// Does nothing if a timer already runs. Otherwise, 180 seconds after an Established bridge
        /// the first tick clears the call and disposes the subscription, so the timer acts only
        /// once.
        /// </summary>
        private void StartBridgeConnectedTimer()
        {
            if (mBridgeConnectedTimer == null)
            {
                Logger.Log(Level.Information, mLoggingToken, "{0} - Starting BridgedConnected Timer... ", this);
                mBridgeConnectedTimer = Observable.Interval(TimeSpan.FromSeconds(180)).Subscribe(x =>
                {
                    // dispose and null the timer
                    Logger.Log(Level.Warning, mLoggingToken, "{0} - BridgedConnected Timer has Expired after 3 min - Clearing PreAnnounce Line... ", this);

                    ClearCall();
                    StopBridgeConnectedTimer();
                });
            }
        }

        /// <summary>
        /// Safe to call repeatedly because it acts only when a subscription exists. Disposing and
        /// nulling it lets StartBridgeConnectedTimer start a new one later.
        /// </summary>
        private void StopBridgeConnectedTimer()
        {
            try
            {
                if (mBridgeConnectedTimer != null)
                {
                    mBridgeConnectedTimer.Dispose();
                    mBridgeConnectedTimer = null;
                    Logger.Log(Level.Information, mLoggingToken, "{0} - Stopping BridgedConnected Timer... ", this);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(mLoggingToken, ex);
            }
        }

        #endregion Private Methods
    }
}
