using System;
using System.Activities;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Elderix.MediaProvider;
using Elderix.Routing.Elderix.Mitai;
using Elderix.Routing.Elderix.Properties;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.BAL.Settings;
using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl;
using jaltaRen.Client.CallControl.Realtime;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Routing.Elderix.Elderix;
using LittleCallVariable = Elderix.Routing.Workflow.Common.Media.LittleCallVariable;

namespace Elderix.Routing.Elderix
{
    public class ElderixQueueDevice : IDisposable
    {
        #region Fields

        private bool mCanRunInqueueWorkflow;
        private bool mCanRunHPiQWorkflow;

        private readonly IObservableEntityCache mEntityCache;
        private readonly int mNodeID;

        private readonly IMediaProvider mMediaProvider;

        private IMonitoredQueue mMonitoredQueue;
        private readonly IRealtimeProvider mRealtimeProvider;
        private IAlarmProvider mAlarmProvider;
        private readonly IInqueueDataService mInqueueDataService;

        private readonly ConcurrentDictionary<string, Tuple<WorkflowApplication, string>> mWorkflowApplications;

        private readonly ConcurrentDictionary<string, bool> mCallVariables = new ConcurrentDictionary<string, bool>();

        private ConcurrentDictionary<string, string> mMappingCallIds = new ConcurrentDictionary<string, string>();

        private IDisposable mQueuedConversations;
        private IDisposable mProviderManagerConnected;

        #endregion

        #region Properties

        public Token LoggingToken { get; set; }
        public Token CallsLoggingToken { get; set; }

        public QueueBase Queue { get; set; }
        public string NodeIPAddress { get; set; }

        public event EventHandler<TelephonyResponseArg> OnTelephonyResponse
        {
            add { mOnTelephonyResponse += value; }
            remove { mOnTelephonyResponse -= value; }
        }

        protected event EventHandler<TelephonyResponseArg> mOnTelephonyResponse;

        protected Action<Common.Providers.WorkflowState, WorkflowApplicationEventArgs> mWorkflowStateChangedCallBack;

        protected ConcurrentDictionary<string, AutoResetEvent> mResetEventForWorkflowsToCallIds =
            new ConcurrentDictionary<string, AutoResetEvent>();

        /// <summary>
        /// Gets the MiTAI Queue Monitor
        /// </summary>
        public IMonitoredQueue MiTAIQueueMonitor
        {
            get { return mMonitoredQueue; }
        }

        #endregion

        #region Constructors

        public ElderixQueueDevice(IMediaProvider mediaProvider,
                                IAlarmProvider alarmProvider,
                                IRealtimeProvider realtimeProvider,
                                QueueBase queue,
                                MediaServerBase mediaServer,
                                IInqueueDataService inqueueDataService,
                                IObservableEntityCache entityCache,
                                bool canRunInqueueWorkflow,
                                bool canRunHPiQWorkflow)
        {
            Queue = queue;
            mCanRunInqueueWorkflow = canRunInqueueWorkflow;
            mCanRunHPiQWorkflow = canRunHPiQWorkflow;
            mEntityCache = entityCache;
            mNodeID = mediaServer.NodeID;
            NodeIPAddress = mediaServer.IPAddress;

            // The two tokens send queue messages and per-call messages to separate log files set
            // up in SetupRedirectsLog.
            LoggingToken = new Token($"{Queue.DN} - {NodeIPAddress}");
            CallsLoggingToken = new Token($"{Queue.DN} - {NodeIPAddress}-Calls");

            mMediaProvider = mediaProvider;
            mRealtimeProvider = realtimeProvider;
            mAlarmProvider = alarmProvider;
            mInqueueDataService = inqueueDataService;

            mWorkflowStateChangedCallBack = WorkflowStateChangedCallBack;
            mWorkflowApplications = new ConcurrentDictionary<string, Tuple<WorkflowApplication, string>>();

            // The log redirects are set up before the workflow checks, so that their messages go
            // to the queue log.
            SetupRedirectsLog();

            CheckAssignedInqueueWorkflow();
            CheckAssignedHPiQWorkflow();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the device.
        /// </summary>
        public void StartDevice()
        {
            SetMiTAIQueueMonitor();
            WaitForRealTimeConnected();
        }

        /// <summary>
        /// Sets the MiTAI queue monitor.
        /// </summary>
        public void SetMiTAIQueueMonitor()
        {
            try
            {
                // The provider must be a ElderixMediaProvider. Any other type throws, and the
                // exception is caught and logged below.
                var realtimeCallCtrlClient = ((ElderixMediaProvider)mMediaProvider).CallCtrlClient;

                if (realtimeCallCtrlClient.ConnectionState != CallControlConnectionState.Connected)
                {
                    Logger.Log(Level.Error, LoggingToken, "{0} - Failed to Set MiTAI Queue Monitor - CallControlConnectionState: [{1}].", this, realtimeCallCtrlClient.ConnectionState.ToString());
                }
                else
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Attempting to AddQueueMonitor.", this);
                    // The monitor reference stays null when the connection is down. TapCall and
                    // TapCallBack then fail, and the failure is handled in their catch blocks.
                    mMonitoredQueue = realtimeCallCtrlClient.AddQueueMonitor(mNodeID, Queue.DN, true);
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Successfully Invoked AddQueueMonitor", this);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Stops the MiTAI Queue Device.
        /// </summary>
        public void StopDevice()
        {
            try
            {
                RemoveMiTAIQueueMonitor();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                // Subscriptions are disposed even when removing the monitor throws.
                Dispose();
            }
        }

        public void OnStartWorkflow(string callId, string globalCallId, string dnis)
        {
            try
            {
                // Workflows only start on a UPiQ service. Other services only log the request.
                if (((ElderixMediaProvider)mMediaProvider).IsUPiQService())
                {
                    OnStartInqueueWorkflow(callId, globalCallId, dnis);
                }
                else
                {

                    Logger.Log(Level.Info, LoggingToken, "{0} - InQueue/HPiQ Workflow cannot be executed by Routing {1} Service - mCanRunInqueueWorkflow: [{2}] mCanRunHPiQWorkflow: [{5}]Call ID: [{3}] Global Call ID: [{4}]", this, ((ElderixMediaProvider)mMediaProvider).IsOutboundService() ? "Outbound" : "Inbound", mCanRunInqueueWorkflow, callId, globalCallId, mCanRunHPiQWorkflow);
                }
            }
            catch (Exception ex)
            {
                // If the start fails, the call's claim in the data service is removed so that
                // another attempt can process it.
                mInqueueDataService.RemoveCall(callId);
                Logger.Log(LoggingToken, ex);
            }
        }

        private void OnStartInqueueWorkflow(string callId, string globalCallId, string dnis)
        {
            if (mCanRunInqueueWorkflow)
            {
                // TryAdd returns false when a wait handle already exists for this call ID, for
                // example from an earlier start that is still running. Only the caller that
                // created the handle may remove it when the claim below is refused, so a second
                // start never takes away the first one's handle.
                var shouldBeRemoved = mResetEventForWorkflowsToCallIds.TryAdd(callId, new AutoResetEvent(false));
                Task.Factory.StartNew(() =>
                {
                    if (!mInqueueDataService.ProcessCall(callId, Queue.Dialable, Dns.GetHostName()))
                    {
                        Logger.Log(Level.Debug, LoggingToken, "Call is currently being handled - not processing this call {0} [Global Call ID {1}]", callId, globalCallId);

                        if (shouldBeRemoved)
                        {
                            AutoResetEvent resetEvent = null;
                            mResetEventForWorkflowsToCallIds.TryRemove(callId, out resetEvent);
                        }

                        return;
                    }

                    try
                    {
                    Logger.Log(Level.Debug, CallsLoggingToken, "[Call ID:{0}] [Global Call ID:{1}] has entered queue",callId, globalCallId);

                    var mediaRecord = GetMediaRecordFromInqueueDataService(globalCallId, out var isNew);
                    mediaRecord = UpdateMediaRecord(mediaRecord);

                    // The call ID, global call ID and ticket are overwritten on every start, even
                    // on a reused record, so the workflow sees this leg's IDs.
                    mediaRecord.UpdateVariableData(SystemVariableConstants.CallID, callId);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.GlobalCallId, globalCallId);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.TicketId, globalCallId);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.CallReceivedTime, DateTime.Now);

                    // These "last reported" variables are seeded with 50 and a 6-hour span before
                    // the workflow first runs.
                    mediaRecord.UpdateVariableData(VoiceVariableConstants.CallVariableMapping["<<LastPositionReported>>"], 50);
                    mediaRecord.UpdateVariableData(VoiceVariableConstants.CallVariableMapping["<<LastExpectedWaitTimeReported>>"], new TimeSpan(6, 0, 0));

                    // A DNIS from a transferred record wins over the DNIS of this path event.
                    if (string.IsNullOrEmpty(mediaRecord.GetVariableData<string>(VoiceVariableConstants.Dnis)))
                    {
                        mediaRecord.UpdateVariableData(VoiceVariableConstants.Dnis, dnis);
                    }

                    WorkflowApplication wfapp;
                    ((ElderixMediaProvider)mMediaProvider).WorkflowProvider.RunInqueueWorkflow(mediaRecord, Queue.ID, out wfapp, mMediaProvider);

                    mWorkflowApplications.TryAdd(callId, new Tuple<WorkflowApplication,string>(wfapp, mediaRecord.ToJson()));

                    // This releases TerminateWorkFlow, which may be blocked for up to 10 seconds
                    // on this handle. It has to come after the workflow is added to
                    // mWorkflowApplications, so that a waiting termination finds the workflow and
                    // aborts it. Otherwise the termination would log that no workflow was started.
                    if (mResetEventForWorkflowsToCallIds.TryGetValue(callId, out var startedEvent))
                    {
                        startedEvent.Set();
                    }

                    //Checking if call already left queue while waiting shouldbeRemoved
                    if (!mInqueueDataService.CallExists(callId))
                    {
                        TerminateWorkFlow("Call no longer exists", callId, globalCallId);
                    }
                    }
                    catch (Exception ex)
                    {
                        // The claim is released so another attempt can process the call, and any
                        // waiting termination is released.
                        mInqueueDataService.RemoveCall(callId);
                        Logger.Log(LoggingToken, ex);
                        if (mResetEventForWorkflowsToCallIds.TryGetValue(callId, out var failedEvent))
                        {
                            failedEvent.Set();
                        }
                    }
                });
            }
            else
            {
                // No workflow is started, but the mapping lets TerminateWorkFlow carry the inbound
                // record on to the agent workflow.
                if (Queue.FKAgentWorkflow != Guid.Empty)
                {
                    mMappingCallIds.TryAdd(callId, globalCallId);
                }

                Logger.Log(Level.Info, LoggingToken, "{0} - InQueue Workflow will not be executed - mCanRunInqueueWorkflow: [{1}] Call ID: [{2}] Global Call ID: [{3}]", this, mCanRunInqueueWorkflow, callId, globalCallId);
            }
        }
        
        private void OnStartHPiQWorkflow(string callId, string globalCallId, string dnis)
        {
            if (mCanRunHPiQWorkflow)
            {
                var shouldBeRemoved = mResetEventForWorkflowsToCallIds.TryAdd(callId, new AutoResetEvent(false));
                // This is true only for the first redirect of this call seen on this server. A
                // later redirect for the same call ID returns at once, so the call is not tapped
                // twice.
                var singleTap = shouldBeRemoved;

                Task.Factory.StartNew(() =>
                {
                    if (!singleTap)
                    {
                        Logger.Log(Level.Debug, CallsLoggingToken, "[Call ID:{0}] [Global Call ID:{1}] Call is already tapped on this server", callId, globalCallId);
                        return;
                    }

                    // The shared claim is only taken when an HPiQ port is free on this node. When
                    // no port is free, the workflow still starts without a claim.
                    var claimed = false;
                    if (((ElderixMediaProvider)mMediaProvider).IsHpiqPortAvailable(mNodeID))
                    {
                        var result = ProcessCall(callId, globalCallId, shouldBeRemoved);
                        if (!result) return;
                        claimed = true;
                    }

                    try
                    {
                    Logger.Log(Level.Debug, CallsLoggingToken, "[Call ID:{0}] [Global Call ID:{1}] has asked for HPiQ callback from queue", callId, globalCallId);

                    var mediaRecord = GetMediaRecordFromInqueueDataService(globalCallId, out var isNew);
                    mediaRecord = UpdateMediaRecord(mediaRecord, isHPIQ: true);

                    mediaRecord.UpdateVariableData(SystemVariableConstants.CallID, callId);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.GlobalCallId, globalCallId);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.TicketId, globalCallId);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.CallReceivedTime, DateTime.Now);
                    mediaRecord.UpdateVariableData(VoiceVariableConstants.CallbackDestination, Queue.DN);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.ActiveWorkFlowId, Guid.Empty);
                    var transferOrConferenceVariable = mediaRecord.CreateOrGetRuntimeVariable(WorkflowProvider.cTransferOrConferenceInProgress);
                    mediaRecord.UpdateVariableData(transferOrConferenceVariable.ID, false, transferOrConferenceVariable);

                    //Update Language record with Queue's assigned language
                    var lang = CommonHelper.GetLanguage(Queue.NodeID, ((ElderixMediaProvider)mMediaProvider).ConfigProvider);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.ActiveLanguage, lang);

                    WorkflowApplication wfapp;
                    ((ElderixMediaProvider)mMediaProvider).WorkflowProvider.RunHPiQWorkflow(mediaRecord, Queue.ID, out wfapp, mMediaProvider);
                    mWorkflowApplications.TryAdd(callId, new Tuple<WorkflowApplication,string>(wfapp, mediaRecord.ToJson()));

                    // TerminateWorkFlow may already have removed the handle, so it is looked up
                    // before Set to avoid a KeyNotFoundException.
                    if (mResetEventForWorkflowsToCallIds.TryGetValue(callId, out var startedEvent))
                    {
                        startedEvent.Set();
                    }
                    }
                    catch (Exception ex)
                    {
                        // A claim taken above is released so another attempt can process the
                        // call, and any waiting termination is released.
                        if (claimed)
                        {
                            mInqueueDataService.RemoveCall(callId);
                        }
                        Logger.Log(LoggingToken, ex);
                        if (mResetEventForWorkflowsToCallIds.TryGetValue(callId, out var failedEvent))
                        {
                            failedEvent.Set();
                        }
                    }
                });
            }
            else
            {
                Logger.Log(Level.Info, LoggingToken, "{0} - HPiQ Workflow will not be executed - mCanRunHPiQWorkflow: [{1}] Call ID: [{2}] Global Call ID: [{3}]", this, mCanRunHPiQWorkflow, callId, globalCallId);
                var _mediaprovider = mMediaProvider as ElderixMediaProvider;
                if (_mediaprovider != null && _mediaprovider.ConfigProvider != null)
                {
                    var hpiqPortsList = _mediaprovider.ConfigProvider.CheckForAnyConfiguredHPiQPortsOnPBX(Queue.MediaServerRefId);
                    if (!hpiqPortsList)
                    {
                        Logger.Log(Level.Info, LoggingToken, "Could not find a HPiQ port in Config assigned to same Media Server as Queue [{0}], raising ALM0165.", Queue.ID);
                        // The alarm reflects whether any HPiQ port is configured on the queue's
                        // media server. It is cleared once one exists.
                        mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmNoHPiQPortsProgrammedOnPbx, NodeIPAddress);
                    }
                    else
                    {
                        Logger.Log(Level.Debug, LoggingToken, "Found at least 1 HPiQ port in Config assigned to same Media Server as Queue [{0}], clearing potential ALM0165.", Queue.ID);
                        mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmNoHPiQPortsProgrammedOnPbx, NodeIPAddress);
                    }
                }
            }
        }

        public bool ProcessCall(string callId, string globalCallId, bool shouldBeRemoved)
        {
            try
            {
                if (!mInqueueDataService.ProcessCall(callId, Queue.Dialable, Dns.GetHostName()))
                {
                    Logger.Log(Level.Debug, LoggingToken, "Call is currently being handled - not processing this call {0} [Global Call ID {1}]", callId, globalCallId);

                    if (shouldBeRemoved)
                    {
                        AutoResetEvent resetEvent = null;
                        mResetEventForWorkflowsToCallIds.TryRemove(callId, out resetEvent);
                    }

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Will set runs inqueue workflow or just publish call to ES.
        /// </summary>
        public void SetCanRunInqueueWorkflow(bool value)
        {
            mCanRunInqueueWorkflow = value;
            Logger.Log(Level.Debug, LoggingToken, "{0} - Setting CanRunInqueueWorkflow to [{1}]", this, value);
        }
    
        /// <summary>
        /// Will set runs HPiQ workflow or just publish call to ES.
        /// </summary>
        public void SetCanRunHPiQWorkflow(bool value)
        {
            mCanRunHPiQWorkflow = value;
            Logger.Log(Level.Debug, LoggingToken, "{0} - Setting CanRunHPiQWorkflow to [{1}]", this, value);
        }


        #region MiTAIEvent

        public virtual void ProcessMiTAIEvent(BaseCallControlEvent callControlEvent)
        {
            try
            {
                if (callControlEvent is CallEvent)
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Processing CallControlEvent: [{1}] - [{2}]", this, callControlEvent.EventType, callControlEvent.GetGlobalCallIDs(LoggingToken));
                    var call = (CallEvent)callControlEvent;
                    FireTelephonyResponse(new TelephonyResponseMiTAICallEventArg(call));
                }
                else
                {
                    if (callControlEvent is PathEvent)
                    {
                        var pathEvent = (PathEvent)callControlEvent;
                        string logMsg = string.Format("PathEvent: [{0}] - Cause: [{1}]", pathEvent.EventType, pathEvent.Cause);
                        Logger.Log(Level.Info, LoggingToken,"{0} - Processing MiTAI [{1}]", this, logMsg);
                        FireTelephonyResponse(new TelephonyResponseMiTAIPathEventArg(pathEvent));

                        switch (pathEvent.EventType)
                        {
                            case EventType.PathCallHoldSucceeded:
                                // A held call ends the queue workflow without keeping its record,
                                // unless the queue has an agent workflow.
                                TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, false);
                                ClearCallVariable(pathEvent.GlobalCallId.GlobalCallId);
                                break;
                            case EventType.PathCallDelivered:
                                // On HPiQ services, a delivered call is only handled when a
                                // callback port was still in setup for it. That check also clears
                                // the port and cancels the callback.
                                if (((ElderixMediaProvider)mMediaProvider).IsUPiQService() ||
                                    (((ElderixMediaProvider)mMediaProvider).IsHPiQService() && CheckForActiveHPiQWorkFlowAndPort(pathEvent.CallID.ID)))
                                {
                                    ProcessPathCallDeliveredEvent(pathEvent as PathCallDelivered);
                                    // The media record is persisted only when the agent workflow
                                    // validation rule is enabled for this queue, so that an agent
                                    // greeting can use it.
                                    TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId,
                                        persistMediaRecord: IsAgentWorkflowEnabled("EventType.PathCallDelivered",
                                            pathEvent.CallID.ID));
                                    ClearCallVariable(pathEvent.GlobalCallId.GlobalCallId);
                                }
                                break;
                            case EventType.PathRequest:
                                if (((ElderixMediaProvider)mMediaProvider).IsUPiQService())
                                {
                                    OnStartWorkflow(pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, pathEvent.DN);
                                }
                                break;
                            case EventType.PathRequestFailed:
                                ClearCallVariable(pathEvent.GlobalCallId.GlobalCallId);
                                break;
                            case EventType.PathRequestBusy:
                                if (((ElderixMediaProvider)mMediaProvider).IsUPiQService())
                                {
                                    TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, true);
                                }
                                break;
                            case EventType.PathCallAbandoned:
                                TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, false);
                                ClearCallVariable(pathEvent.GlobalCallId.GlobalCallId);
                                break;
                            case EventType.PathCallFailed:
                                if (((ElderixMediaProvider) mMediaProvider).IsUPiQService())
                                {
                                    TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, true);
                                    ClearCallVariable(pathEvent.GlobalCallId.GlobalCallId);
                                }

                                break;
                            case EventType.PathRerouteRequest:
                                if (((ElderixMediaProvider) mMediaProvider).IsUPiQService())
                                {
                                    TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, true);
                                    ClearCallVariable(pathEvent.GlobalCallId.GlobalCallId);
                                }

                                break;
                            case EventType.PathRequeueRequest:
                                // On requeue the greeting port is freed before the workflow ends,
                                // so a port still dialling the agent does not stay busy.
                                ReleasePreannouncePort(pathEvent);
                                TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, false);
                                ClearCallVariable(pathEvent.GlobalCallId.GlobalCallId);
                                break;
                            case EventType.PathRequestEvent:
                                ProcessPathRequestEvent(pathEvent);
                                break;
                            case EventType.PathTerminatedNoAction:
                                if (((ElderixMediaProvider)mMediaProvider).IsUPiQService())
                                {
                                    TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, true);
                                }

                                break;
                            case EventType.PathIntercept:
                                if (((ElderixMediaProvider)mMediaProvider).IsUPiQService())
                                {
                                    TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, false);
                                }
                                break;
                            case EventType.PathCallServed:
                                // A served call frees its greeting port and then re-saves the call
                                // data under the global call ID.
                                ReleasePreannouncePort(pathEvent);
                                ProcessPathRequeueRequestEvent(pathEvent);
                                break;
                            case EventType.PathRequeue:
                                if(((ElderixMediaProvider)mMediaProvider).IsUPiQService())
                                {
                                    TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, true);
                                }
                                break;
                            // On UPiQ services a redirect ends the waiting workflow. On HPiQ
                            // services a redirect is the trigger that starts the callback
                            // workflow.
                            case EventType.PathRedirect:
                                if (((ElderixMediaProvider)mMediaProvider).IsUPiQService())
                                {
                                    ReleasePreannouncePort(pathEvent);
                                    TerminateWorkFlow(logMsg, pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, true);
                                }
                                else if (((ElderixMediaProvider)mMediaProvider).IsHPiQService())
                                {
                                    OnStartHPiQWorkflow(pathEvent.CallID.ID, pathEvent.GlobalCallId.GlobalCallId, pathEvent.DN);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //fatal exception 
                Logger.Log(ex);
            }
        }

        private void ClearCallVariable(string globalCallId)
        {
            Logger.Log(Level.Debug, CallsLoggingToken, "{0} - Clearing call variables for [GlobalCallID: {1}] - Total Variables Count: [{2}]", this, globalCallId, mCallVariables.Count);
            // The removed value is discarded. Removing a missing key does nothing.
            mCallVariables.TryRemove(globalCallId, out var value);
        }

        public void TapCall(ElderixUpiqDevice upiqDevice, int callID)
        {
            try
            {
                Logger.Log(Level.Debug, LoggingToken, "{0} - Attempting TapCall.  Call ID: {1}", this, callID);
                mMonitoredQueue.TapCall(Queue.DN, upiqDevice.Device.DN, new CallID(callID));
                Logger.Log(Level.Debug, LoggingToken, "{0} - TapCall Success.  Call ID: {1}", this, callID);
                Logger.Log(Level.Debug, CallsLoggingToken, "[Call ID:{0}] has been tapped by DN {1}", callID, upiqDevice.Device.DN);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, CallsLoggingToken, "[Call ID:{0}] had an error tapping on port, most likely call is no longer in the queue {1} - {2}", callID, upiqDevice.Device.DN, ex.Message);
                // If the call has existed then terminate the inqueue workflow
                if (ex.Message.Contains("SXERR_INVALID_CALL_ID"))
                {
                    // An empty global call ID means the transferred record is never removed here.
                    // Only the claim and the workflow are dropped.
                    TerminateWorkFlow("Call no longer exists", callID.ToString(), string.Empty, false);
                }
                // The port is handed back even when termination was not triggered, so it can take
                // another call.
                upiqDevice.InUse = false;
                FireTelephonyResponseFailure(ex);
            }
        }

        public void TapCallBack(ElderixHPiQDevice callbackDevice, int callID, bool setup)
        {
            try
            {
                Logger.Log(Level.Debug, LoggingToken, "{0} - Attempting TapCallBack.  Call ID: {1} Setup: {2}", this, callID, setup);
                mMonitoredQueue.TapCallBack(Queue.DN, callbackDevice.Device.DN, new CallID(callID), setup);
                Logger.Log(Level.Debug, LoggingToken, "{0} - TapCallBack Success.  Call ID: {1} Setup: {2}", this, callID, setup);
                Logger.Log(Level.Debug, CallsLoggingToken, "[Call ID:{0}] has been tapped by DN {1}", callID, callbackDevice.Device.DN);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, CallsLoggingToken, "[Call ID:{0}] had an error tapping on port, most likely call is no longer in the queue {1} - {2}", callID, callbackDevice.Device.DN, ex.Message);
                // If the call has existed then terminate the inqueue workflow
                if (ex.Message.Contains("SXERR_INVALID_CALL_ID"))
                {
                    TerminateWorkFlow("Call no longer exists", callID.ToString(), string.Empty, false);
                }
                else if (ex.Message.Contains("SXERR_FEATURE_NOT_ALLOWED"))
                {
                    // This code is treated as a second tap of the same call or an early hang-up,
                    // and the HPiQ workflow is ended.
                    TerminateWorkFlow("Possibility of double tapping the HPIQ call or userHungUp early with Submitted Callback", callID.ToString(), string.Empty, false);
                }
                callbackDevice.InUse = false;
                FireTelephonyResponseFailureWithCallID(callID, ex);
            }
        }

        public void InterflowCall(string destination, int callID)
        {
            try
            {
                Logger.Log(Level.Debug, LoggingToken, "{0} Attempting to InterflowCall - To [{1}] - CallID [{2}].", this, destination, callID);
                // The redirect is sent from the queue's dialable number, not its DN.
                mMonitoredQueue.RedirectCall(Queue.Dialable, destination, new CallID(callID));
                Logger.Log(Level.Debug, LoggingToken, "{0} InterflowCall Success - To [{1}] - CallID [{2}].", this, destination, callID);
            }
            catch (Exception ex)
            {
                FireTelephonyResponseFailure(ex);
            }
        }

        /// <summary>
        /// This stamps the queue, logging token, node and workflow type on the record and returns
        /// the same instance. isHPIQ selects HPIQ, otherwise INQUEUE.
        /// </summary>
        public IMediaRecord UpdateMediaRecord(IMediaRecord mediaRecord, bool isHPIQ = false)
        {
            mediaRecord.UpdateVariableData(SystemVariableConstants.Queue, Queue.ID);
            mediaRecord.UpdateVariableData(SystemVariableConstants.TokenId, LoggingToken);
            mediaRecord.UpdateVariableData(SystemVariableConstants.NodeId, mNodeID);

            var workFlowTypeName = SystemVariableConstants.WorkflowType;
            var workFlowType = mediaRecord.CreateOrGetRuntimeVariable(workFlowTypeName);
            mediaRecord.UpdateVariableData(workFlowType.ID, isHPIQ ? jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.HPiQ : jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Inqueue);

            return mediaRecord;
        }

        #endregion

        #region Events

        /// <summary>
        /// Only the Rx subscriptions are released here. Running workflows and the queue monitor are
        /// not touched.
        /// </summary>
        public void Dispose()
        {
            if (mQueuedConversations != null)
            {
                mQueuedConversations.Dispose();
            }

            if (mProviderManagerConnected != null)
            {
                mProviderManagerConnected.Dispose();
            }
        }

        #endregion

        #endregion

        #region Protected Methods

        protected virtual void FireTelephonyResponse(TelephonyResponseArg response)
        {
            if (mOnTelephonyResponse != null)
            {
                Logger.Log(Level.Debug, LoggingToken, "{0} - Firing {1}", this, response);
                mOnTelephonyResponse(this, response);
            }
        }

        protected virtual void FireTelephonyResponseFailure(Exception ex)
        {
            Logger.Log(LoggingToken, ex);
            // Only CallControlClientException carries a MiTAI return code. Other exceptions are
            // logged but raise no event.
            if (ex is CallControlClientException && mOnTelephonyResponse != null)
            {
                var transCommand = (CallControlClientException)ex;
                var arg = new TelephonyResponseFailureReturnCodeArg((MITAI_RETURN_CODE)transCommand.MitaiReturnCode);
                Logger.Log(Level.Error, LoggingToken, "{0} - Telephony Command Failed - Firing {1}", this, arg);
                mOnTelephonyResponse(this, arg);
            }
        }

        protected virtual void FireTelephonyResponseFailureWithCallID(int callID, Exception ex)
        {
            // Exceptions from the handlers are caught here, so a failing subscriber cannot break
            // the tap error path.
            try
            {
                Logger.Log(LoggingToken, ex);
                if (ex is CallControlClientException && mOnTelephonyResponse != null)
                {
                    var transCommand = (CallControlClientException)ex;
                    var arg = new TelephonyResponseFailureReturnCodeArg((MITAI_RETURN_CODE)transCommand.MitaiReturnCode, callID);
                    Logger.Log(Level.Error, LoggingToken, "{0} - Telephony Command Failed - Firing {1}", this, arg);
                    mOnTelephonyResponse(this, arg);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        protected virtual void WorkflowStateChangedCallBack(Common.Providers.WorkflowState cause, WorkflowApplicationEventArgs args)
        {
            Logger.Log(Level.Debug, LoggingToken, "{0} - Workflow State Changed: [{1}] Instance ID: [{2}]", this, cause.ToString(), args.InstanceId);
        }

        protected void SetupRedirectsLog()
        {
            try
            {
                var queueLog = $"{Queue.DN} - {NodeIPAddress}_Queue.log";
                // "*" is not allowed in Windows file names, so a DN such as "Q*1" becomes "QSTAR1"
                // in the log name.
                var queueLogFile = new FileInfo(Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, "Devices"), queueLog.Replace("*", "STAR")));
                // This file will have logs only for this queue 
                jaltaRen.Framework.Common.Logging.Logger.RuntimeRedirects.SetupRedirects(queueLogFile, LoggingToken.RedirectToken.ToString());

                var queueCallLog = $"{Queue.DN} - {NodeIPAddress}_Queue-Calls.log";
                var queueCallLogFile = new FileInfo(Path.Combine(Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, "Devices"), queueCallLog.Replace("*", "STAR")));
                // This file will have logs only for this queue calls
                jaltaRen.Framework.Common.Logging.Logger.RuntimeRedirects.SetupRedirects(queueCallLogFile, CallsLoggingToken.RedirectToken.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #endregion

        #region Private Methods

        private void ProcessPathCallDeliveredEvent(PathCallDelivered pathCallDelivered)
        {
            try
            {
                var agentDNAndNodeId = GetAgentAndNodeId(pathCallDelivered.AcdAgentDevice.Dn);

                // GetAgentAndNodeId returns ("", -1) when no agent or extension matches, or when
                // the lookup fails.
                if (agentDNAndNodeId.Value != -1 &&
                    agentDNAndNodeId.Key != string.Empty)
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Received PathCallDelivered - Ringing Agent/Base DN: [{1}] - NodeID: [{2}] - Call ID: [{3}]", this, agentDNAndNodeId.Key, agentDNAndNodeId.Value, pathCallDelivered.CallID.ID);

                    // True means the calling device was a voicemail extension, as recorded in
                    // ProcessPathRequestEvent. No help is requested for such calls.
                    if (mCallVariables.ContainsKey(pathCallDelivered.GlobalCallId.GlobalCallId) &&
                        mCallVariables[pathCallDelivered.GlobalCallId.GlobalCallId])
                    {
                        Logger.Log(Level.Warning, LoggingToken, "{0} - Original calling device is an outbound device - Ignore Request Help - Call Id: [{1}] GlobalCallId: [{2}]", this, pathCallDelivered.CallID.ID, pathCallDelivered.GlobalCallId.GlobalCallId);
                    }
                    else
                    {
                        RequestAcdHelp(agentDNAndNodeId.Key, pathCallDelivered, agentDNAndNodeId.Value);
                    }
                }
                else
                {
                    Logger.Log(Level.Error, LoggingToken, "{0} - Received PathCallDelivered - Failed to Retrieve Ringing Agent/Node - CallingDevice: [{1}]", this, pathCallDelivered.AcdAgentDevice.Dn);
                }
            }
            catch (Exception e)
            {
                Logger.Log(LoggingToken, e);
            }
        }

        private void ProcessPathRequestEvent(PathEvent pathEvent)
        {
            try
            {
                if (((ElderixMediaProvider) mMediaProvider).IsUPiQService() && mCanRunInqueueWorkflow == false)
                {
                    return;
                }

                Logger.Log(Level.Debug, LoggingToken, "JG {0} - Received RequestEvent - Global call id = {1}", this, ((BaseCallControlEvent)pathEvent).GlobalCallId.GlobalCallId);
                var pathCallerDevice = ((PathRequestEvent)pathEvent).AcdCallerDevice;
                var voiceExtension = mEntityCache.GetDevice<Extension>(item => item.Dialable == pathCallerDevice.Dn && item.ExtType == ExtensionType.VoiceMail);

                // TryAdd keeps the first value seen for a global call ID. Later request events do
                // not change it until ClearCallVariable removes the entry.
                mCallVariables.TryAdd(pathEvent.GlobalCallId.GlobalCallId, voiceExtension != null);

                var mediaRecord = GetMediaRecordFromInqueueDataService(pathEvent.GlobalCallId.GlobalCallId, out var isNew);
                // A record found in the data service already carries the ANI and DNIS from an
                // earlier leg and is left as it is. Only a new record takes them from this event.
                if(isNew)
                {
                    Logger.Log(Level.Debug, LoggingToken, "ProcessPathRequestEvent New mediaRecord -ANI {0} DNIS {1}", pathCallerDevice.Dn, pathCallerDevice.DialedDigits);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.CallID, pathEvent.CallID.ID);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.GlobalCallId, pathEvent.GlobalCallId.GlobalCallId);
                    mediaRecord.UpdateVariableData(SystemVariableConstants.CallReceivedTime, DateTime.Now);
                    mediaRecord.UpdateVariableData(VoiceVariableConstants.Dnis, pathCallerDevice.DialedDigits);
                    mediaRecord.UpdateVariableData(VoiceVariableConstants.Ani, pathCallerDevice.Dn);
                }
                else
                {
                    Logger.Log(Level.Debug, LoggingToken, "ProcessPathRequestEvent Use Existing -ANI {0} DNIS {1}", mediaRecord.GetVariableData<string>(VoiceVariableConstants.Ani), mediaRecord.GetVariableData<string>(VoiceVariableConstants.Dnis));
                }
                // The record is stored under the global call ID, so the queue workflow started by
                // a later path request reuses it.
                mInqueueDataService.AddTransferredCall(pathEvent.GlobalCallId.GlobalCallId, mediaRecord.ToJson());
            }
            catch (Exception e)
            {
                Logger.Log(LoggingToken, e);
            }
        }

        private void ProcessPathRequeueRequestEvent(PathEvent pathEvent)
        {
            try
            {
                Logger.Log(Level.Debug, LoggingToken, "{0} - Received PathRequeueRequestEvent - Global call id = {1}", this, pathEvent.GlobalCallId.GlobalCallId);

                var mediaRecord = GetMediaRecordFromInqueueDataService(pathEvent.GlobalCallId.GlobalCallId, out var isNew);
                // The cast assumes that served events carry a PathRequeueRequestEvent payload. Any
                // other type throws, and the exception is logged.
                var pathCallerDevice = ((PathRequeueRequestEvent)pathEvent).AcdCallerDevice;

                mediaRecord.UpdateVariableData(SystemVariableConstants.CallID, pathEvent.CallID.ID);
                mediaRecord.UpdateVariableData(SystemVariableConstants.GlobalCallId, pathEvent.GlobalCallId.GlobalCallId);
                mediaRecord.UpdateVariableData(SystemVariableConstants.CallReceivedTime, DateTime.Now);
                mediaRecord.UpdateVariableData(VoiceVariableConstants.Dnis, pathCallerDevice.DialedDigits);
                mediaRecord.UpdateVariableData(VoiceVariableConstants.Ani, pathCallerDevice.Dn);

                mInqueueDataService.AddTransferredCall(pathEvent.GlobalCallId.GlobalCallId, mediaRecord.ToJson());
            }
            catch (Exception e)
            {
                Logger.Log(LoggingToken, e);
            }
        }

        private void ReleasePreannouncePort(PathEvent pathEvent)
        {
            //check for busy pre ports and call given entity is not present in db
            var activePreAnnouncePorts = ((ElderixMediaProvider)mMediaProvider).ElderixBaseDevices.Values.Where(device => device.InUse
                && device.ExtType == ExtensionType.PreAnnounce).Cast<ElderixPreAnnounceDevice>().Where(device => device.InUseStartedTime < pathEvent.EventTime.Add(-TimeSpan.FromSeconds(1))).ToList();

            Task.Run(() =>
            {
                // All call IDs linked to the global call are fetched off the event thread. A null
                // result leaves every port as it is.
                var callIds = mInqueueDataService.GetAllCallsIdsForCall(pathEvent.GlobalCallId.GlobalCallId);
                if (callIds != null)
                {
                    foreach (var device in activePreAnnouncePorts.Where(device => callIds.Contains((device.PreAnnounceGlobalCallId))).ToList())
                    {
                        Logger.Log(Level.Debug, LoggingToken,
                            "{0} - Agent Greeting port: [{1}] is aborting PreAnnounce due to requeue.", this, device.Device.DN);
                        device.RemovePreAnnounceGlobalCallID();
                        device.ClearCall();
                    }
                }
            });   
        }

        /// <summary>
        /// This returns null when not connected or when adding the monitor fails.
        /// </summary>
        private IMonitoredDevice SetMiTAIPhoneMonitor(string dn, int nodeId)
        {
            IMonitoredDevice monitoredDevice = null;

            try
            {
                var realtimeCallCtrlClient = ((ElderixMediaProvider)mMediaProvider).CallCtrlClient;

                if (realtimeCallCtrlClient.ConnectionState != CallControlConnectionState.Connected)
                {
                    Logger.Log(Level.Error, "{0} - Failed to Set MiTAI Agent Monitor - CallControlConnectionState: [{1}] - DN: [{2}].", this, realtimeCallCtrlClient.ConnectionState.ToString(), dn);
                }
                else
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Attempting to Add AgentMonitor - DN: [{1}] - NodeID: [{2}]", this, dn, nodeId);
                    monitoredDevice = realtimeCallCtrlClient.AddPhoneMonitor(nodeId, dn, false);
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Successfully added AgentMonitor - DN: [{1}] - NodeID: [{2}]", this, dn, nodeId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return monitoredDevice;
        }

        private IMediaRecord CreateMediaRecord()
        {
            try
            {
                var callVariables =
                    mEntityCache.GetDevices<CallVariable>().Select(
                        item => item.ToLittleCallVariable());

                // CreateMediaRecord returns null when loading call variables or building the
                // record fails.
                var record = new Workflow.Common.Media.MediaRecord(mRealtimeProvider, null, callVariables);

                record.UpdateVariableData(SystemVariableConstants.PlatformType, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType.Elderix);

                return record;
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
                return null;
            }
        }

        /// <summary>
        /// A record already stored for this global call ID is reused and isNew is false. Otherwise
        /// a fresh record is built and isNew is true.
        /// </summary>
        protected IMediaRecord GetMediaRecordFromInqueueDataService(string globalCallId, out bool isNew)
        {
            IMediaRecord mediaRecord;
            var transferredCall = ElderixHelper.FetchInboundTransferredCallMediaRecordFromES(mInqueueDataService, globalCallId, LoggingToken, true);
            if (!string.IsNullOrEmpty(transferredCall))
            {
                isNew = false;
                mediaRecord = Workflow.Common.Media.MediaRecord.FromJson(transferredCall);
                ((Workflow.Common.Media.MediaRecord)mediaRecord).SetRealtimeProvider(mRealtimeProvider);
                Logger.Log(Level.Debug, LoggingToken, "{0} - Found a match for GlobalCallId:{1} - using previously collected data", this, globalCallId);
            }
            else
            {
                isNew = true;
                mediaRecord = CreateMediaRecord();
                Logger.Log(Level.Debug, LoggingToken, "{0} - Could not find a match for GlobalCallId:{1} - creating new MediaRecord", this, globalCallId);
            }

            return mediaRecord;
        }

        private void WaitForRealTimeConnected()
        {
            try
            {
                mProviderManagerConnected = mRealtimeProvider.ProviderManager.Subscribe<ConnectedEventArgs>(
                    (onNext) =>
                    {
                        // This disposes after the first notification, so conversation watching is
                        // set up only once however often the provider manager signals.
                        mProviderManagerConnected.Dispose();
                        WaitForConversations();
                    },
                    (onError) =>
                    {
                        Logger.Log(this, Level.Error, "There was an error subscribing to the Provider Manager {0}",
                            onError.Message);
                    });

                // If the provider manager is already connected, no notification may come. The
                // subscription is dropped and existing calls are processed at once instead.
                if (mRealtimeProvider.ProviderManager.IsConnected)
                {
                    mProviderManagerConnected.Dispose();
                    ProcessExistingCalls();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex);
            }
        }

        private void WaitForConversations()
        {
            try
            {
                // Buffer(TimeSpan) emits a list at the end of every window, even an empty one.
                // Disposing on the first emission means existing calls are processed exactly once,
                // InqueueConversationBuffer seconds after the subscription, whether or not any
                // change arrived.
                mQueuedConversations = mRealtimeProvider.OnQueuedConversationChange
                    .Buffer(TimeSpan.FromSeconds(Settings.Default.InqueueConversationBuffer))
                    .Subscribe(
                        (onNext) =>
                        {
                            mQueuedConversations.Dispose();
                            ProcessExistingCalls();
                        });
            }
            catch (Exception ex)
            {
                // Catch any 'unexpected' errors and move on
                Logger.Log(Level.Error, ex);
            }
        }

        private void ProcessExistingCalls()
        {
            try
            {
                var calls = mRealtimeProvider.GetQueuedConversations(Queue.ID);
                // Claims left for this queue and host are cleared first. Without this, the claims
                // made by ProcessCall in OnStartInqueueWorkflow would refuse every call that is
                // still queued from an earlier run.
                mInqueueDataService.RemoveAllCallsForQueue(Queue.Dialable, Dns.GetHostName());
                if (calls != null && calls.Count > 0)
                {
                    Logger.Log(Level.Debug, "Found {0} calls that are in the queue - {1}, starting workflows for each call", calls.Count, Queue.Name);
                    calls.ToList().ForEach(n =>
                    {
                        // The call ID comes from the "CallID" supplemental detail (its Second
                        // value). A conversation without it gets no workflow, because later path
                        // events are keyed by this call ID.
                        n.SupplementalDetails.TryGetValue("CallID", out var val);
                        var callID = (val != null && val.Second != null) ? val.Second : string.Empty;

                        if (!string.IsNullOrEmpty(callID))
                        {
                            OnStartWorkflow(callID, n.ConversationId, n.QueueDialable);                           
                        }
                        else
                        {
                            Logger.Log(Level.Debug, "Cannot start workflow - Call ID is not available for this call [Call may not have originated from an IVR Workflow]");
                        }
                    });
                }
                else
                {
                    Logger.Log(Level.Debug, "There are currently no calls in the queue - {0}", Queue.Name);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex);
            }
        }

        private void RemoveMiTAIQueueMonitor()
        {
            try
            {
                var realtimeCallCtrlClient = ((ElderixMediaProvider)mMediaProvider).CallCtrlClient;

                if (realtimeCallCtrlClient.ConnectionState != CallControlConnectionState.Connected)
                {
                    Logger.Log(Level.Error, LoggingToken, "{0} - Failed to Remove MiTAI Queue Monitor - CallControlConnectionState: [{1}].", this, realtimeCallCtrlClient.ConnectionState.ToString());
                }
                else
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Attempting to RemoveQueueMonitor - Queue: [{1}|{2}]", this, Queue.DN, mNodeID);
                    realtimeCallCtrlClient.RemoveQueueMonitor(mNodeID, Queue.DN);
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Successfully Invoked RemoveQueueMonitor - Queue: [{1}|{2}]", this, Queue.DN, mNodeID);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        private void RemoveAgentMonitor(int nodeId, string dn)
        {
            try
            {
                ((ElderixMediaProvider)mMediaProvider).CallCtrlClient.RemovePhoneMonitor(nodeId, dn);
                Logger.Log(Level.Debug, LoggingToken, "{0} - Successfully removed Agent Monitor [{1}|{2}]", this, dn, nodeId);
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        protected bool CheckForActiveHPiQWorkFlowAndPort(string contactId)
        {
            // This returns true only when a matching callback port was cleared and its request
            // cancelled.
            if (mWorkflowApplications.ContainsKey(contactId))
            {
                Logger.Log(Level.Debug, CallsLoggingToken, "[Call ID:{0}] Call is leaving Queue, confirming if Callback is Active", contactId);
                if (mWorkflowApplications[contactId].Item1 != null)
                {
                    var wfInstance = mWorkflowApplications[contactId];
                    Logger.Log(Level.Debug, CallsLoggingToken, "{0} - HPiQ Workflow Detected - CallID: [{1}] - Instance ID [{2}]", this, contactId, wfInstance.Item1.Id);

                    var mediaRecord = MediaRecord.FromJson(wfInstance.Item2);
                    var _mediaprovider = (ElderixMediaProvider)mMediaProvider;
                    // The NodeId variable is written as an int in UpdateMediaRecord, but here it
                    // is read back as a string and parsed after the JSON round trip.
                    var nodeId = int.Parse(mediaRecord.GetVariableData<string>(SystemVariableConstants.NodeId));

                    foreach (var device in _mediaprovider.ElderixBaseDevices.Values.Where(n => n.Device.NodeID == nodeId && n is ElderixHPiQDevice && n.InUse).ToList())
                    {
                        // The port is matched to this call by global call ID, and only while the
                        // callback is still in setup.
                        if (((ElderixHPiQDevice)device).IsCallbackSetup && device.MediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId) == mediaRecord.GetVariableData<string>(SystemVariableConstants.GlobalCallId))
                        {
                            var portDN = device.MediaRecord.GetVariableData<string>(VoiceVariableConstants.PortDN);
                            var matchedDevice = _mediaprovider.GetElderixBaseDevice(Key(portDN, nodeId));
                            Logger.Log(Level.Debug, CallsLoggingToken, "{0} - HPiQ Port Detected still in CallbackSetup,Clearing Call - CallID: [{1}] - Instance ID [{2}] - Port [{3}]", this, contactId, wfInstance.Item1.Id, portDN);

                            // When the port cannot be found by its key, the loop ends and the
                            // method returns false. The callback is then not cancelled.
                            if (matchedDevice == null)
                                break;
                            matchedDevice.ClearCall();
                            _mediaprovider.ReportingProvider.CancelCallbackRequest(device.MediaRecord);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void TerminateWorkFlow(string reason, string contactId, string globalCallId, bool persistMediaRecord = false)
        {
            try
            {
                if (mResetEventForWorkflowsToCallIds.ContainsKey(contactId))
                {
                    // This waits up to 10 seconds for the start task to register the workflow.
                    // After the timeout it goes on anyway. The wait consumes the AutoResetEvent,
                    // and the handle is then removed, so a later termination for the same call
                    // does not wait.
                    mResetEventForWorkflowsToCallIds[contactId].WaitOne(TimeSpan.FromSeconds(10));
                    AutoResetEvent resetEvent = null;
                    mResetEventForWorkflowsToCallIds.TryRemove(contactId, out resetEvent);
                }
                if (mWorkflowApplications.ContainsKey(contactId))
                {
                    mInqueueDataService.RemoveCall(contactId);
                    // The transferred record is only deleted when nothing will need it later. That
                    // means persisting was not asked for, a global call ID is known, and the queue
                    // has no agent workflow.
                    if (!persistMediaRecord && !string.IsNullOrEmpty(globalCallId) && Queue.FKAgentWorkflow == Guid.Empty)
                    {
                        Logger.Log(Level.Debug, CallsLoggingToken, "TerminateWorkFlow - Removing [{0}]", globalCallId);
                        mInqueueDataService.RemoveTransferredCall(globalCallId);
                    }
                    Logger.Log(Level.Debug, CallsLoggingToken, "[Call ID:{0}] has ended - exiting queue", contactId);
                    if (mWorkflowApplications[contactId].Item1 != null)
                    {
                        Logger.Log(Level.Debug, CallsLoggingToken, "{0} - Terminating Workflow - CallID: [{1}] - Reason: [{2}] Instance ID [{3}]", this, contactId, reason, mWorkflowApplications[contactId].Item1.Id);

                        Tuple<WorkflowApplication, string> wfInstance;
                        // The workflow is removed before it is aborted, so a second termination
                        // for the same call finds nothing and only logs.
                        mWorkflowApplications.TryRemove(contactId, out wfInstance);
                        wfInstance.Item1.Abort($"Inqueue workflow ended for callID: [{contactId}]");

                        // The media record saved when the workflow started (Item2) is written back
                        // as a transferred call, so the next queue or agent workflow can pick up
                        // its data. This happens when the caller asks for it or when the queue has
                        // an agent workflow.
                        if (persistMediaRecord || Queue.FKAgentWorkflow != Guid.Empty)
                        {
                            var mediaRecord = MediaRecord.FromJson(wfInstance.Item2);
                            mediaRecord.UpdateVariableData(SystemVariableConstants.CallID, contactId);
                            mediaRecord.UpdateVariableData(SystemVariableConstants.GlobalCallId, globalCallId);
                            mInqueueDataService.AddTransferredCall(globalCallId, mediaRecord.ToJson());
                            Logger.Log(Level.Debug, CallsLoggingToken, "Call exited queue for reason: {0} FKAgentWorkflow is [{1}].  Will persist Media Record", reason, Queue.FKAgentWorkflow);
                        }
                    }
                    else
                    {
                        Tuple<WorkflowApplication,string> wfInstance;
                        mWorkflowApplications.TryRemove(contactId, out wfInstance);
                    }
                }
                else
                {
                    // No inqueue workflow ran for this call. When the queue has an agent workflow,
                    // the call ID was mapped to the inbound global call ID in
                    // OnStartInqueueWorkflow. That record is then copied under the current global
                    // call ID.
                    if (Queue.FKAgentWorkflow != Guid.Empty)
                    {
                        string globalInboundCallId;
                        if (mMappingCallIds.TryRemove(contactId, out globalInboundCallId))
                        {
                            Logger.Log(Level.Debug, LoggingToken, "{0} - Using Inbound Call Id to find the media record [{1}]", this, globalInboundCallId);
                            string mediaRecord = mInqueueDataService.GetTransferredCallMediaRecord(globalInboundCallId);
                            mInqueueDataService.AddTransferredCall(globalCallId, mediaRecord);
                        }
                    }
                    Logger.Log(Level.Warning, LoggingToken, "{0} - Cannot terminate Workflow.  Workflow has not been started.", this);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }
        }

        /// <summary>
        /// This returns the agent's reporting DN and node. A hot-desking agent wins over a base
        /// extension.
        /// </summary>
        private KeyValuePair<string, int> GetAgentAndNodeId(string CallingDevice)
        {
            var agrNodePairData = new KeyValuePair<string, int>(string.Empty, -1);

            try
            {
                var configProvider = ((ElderixMediaProvider)mMediaProvider).ConfigProvider;
                var nodes = configProvider.FindNodesInClusterByNode(Queue.MediaServerRefId);
                var hotDeskAgent = configProvider.GetAgentByNodes(nodes, CallingDevice);
                if (hotDeskAgent != null)
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Found Hot Desking Agent: [{1}].", this, hotDeskAgent.Reporting);
                    var mediaServer = mEntityCache.GetMediaServerForDevice(hotDeskAgent);
                    agrNodePairData = new KeyValuePair<string, int>(hotDeskAgent.Reporting, mediaServer.NodeID);
                }
                else
                {
                    var extension = configProvider.GetExtensionByNodes(nodes, CallingDevice);
                    if (extension != null)
                    {
                        Logger.Log(Level.Debug, LoggingToken, "{0} - Base extension found: [{1}].", this, extension.Reporting);
                        var mediaServer = mEntityCache.GetMediaServerForDevice(extension);
                        agrNodePairData = new KeyValuePair<string, int>(extension.Reporting, mediaServer.NodeID);
                    }
                    else
                    {
                        Logger.Log(Level.Error, LoggingToken, "{0} - Cannot find: [{1}] in Agent/Extension table.", this, CallingDevice);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LoggingToken, ex);
            }

            return agrNodePairData;
        }

        private static string Key(string dn, int nodeId)
        {
            // This is the device lookup key, for example DN "2001" on node 3 gives "2001|3".
            return $"{dn}|{nodeId}";
        }

        private void RequestAcdHelp(string agtDN, PathCallDelivered pathCallDelivered, int nodeId)
        {
            if (!IsAgentWorkflowEnabled(agtDN, pathCallDelivered.CallID.ID))
            {
                return;
            }

            Task.Factory.StartNew(() =>
            {
                ElderixBaseDevice agtGreeting = null;

                try
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Requesting ACD Help - Agent DN: [{1}] - Call ID: [{2}]", this, agtDN, pathCallDelivered.GlobalCallId.GlobalCallId);

                    agtGreeting = Utilities.GetPreAnnouncePortByNodeId(((ElderixMediaProvider)mMediaProvider).ElderixBaseDevices, nodeId);
                    if (agtGreeting != null) 
                    {
                        // The claim key is the global call ID plus the agent DN, for example
                        // "G1|2001". A false result means another greeting is already playing for
                        // that pair, so the port that was just reserved is handed back.
                        if (!mInqueueDataService.AddPreAnnounceCall(pathCallDelivered.GlobalCallId.GlobalCallId + "|" + agtDN))
                        {
                            agtGreeting.InUse = false;
                            Logger.Log(Level.Info, LoggingToken, "{0} - Skipping RequestAcdHelp - Agent DN: [{1}] - Call ID: [{2}] is already Playing Pre-announce.", this, agtDN, pathCallDelivered.GlobalCallId.GlobalCallId);
                            return;
                        }

                        var acdHelpFac = string.Empty;

                        ((ElderixPreAnnounceDevice)agtGreeting).QueueID = Queue.ID;
                        ((ElderixPreAnnounceDevice)agtGreeting).AgentRecording = false;
                        ((ElderixPreAnnounceDevice)agtGreeting).PreAnnounceGlobalCallId = pathCallDelivered.GlobalCallId.GlobalCallId;
                        ((ElderixPreAnnounceDevice) agtGreeting).ConnectedDevice = agtDN;

                        var mediaServer = ((ElderixMediaProvider) mMediaProvider).ConfigProvider.ElderixMediaServers.Query(mediaServers => mediaServers.FirstOrDefault(n => n.NodeID == nodeId));
                        if (mediaServer != null)
                        {
                            acdHelpFac = mediaServer.SilentMonitor;
                            Logger.Log(Level.Debug, LoggingToken, "{0} - Feature Access Code for MediaServer [{1}] is [{2}]", this, mediaServer.Name, mediaServer.SilentMonitor);
                            if (!string.IsNullOrEmpty(acdHelpFac))
                            {
                                ((ElderixPreAnnounceDevice)agtGreeting).InUseStartedTime = pathCallDelivered.EventTime;
                                // The dial string is the node's silent monitor feature code
                                // followed by the agent DN, for example code "*55" and DN "2001"
                                // give "*552001".
                                agtGreeting.MakeCall($"{acdHelpFac}{agtDN}", string.Empty, string.Empty);
                            }
                            else
                            {
                                // Every path that does not dial gives the reserved port back.
                                agtGreeting.InUse = false;
                                Logger.Log(Level.Error, LoggingToken, "{0} - Failed to Request ACD Help - Invalid Feature Access code on MediaServer [{1}]", this, mediaServer.Name);
                            }
                        }
                        else
                        {
                            agtGreeting.InUse = false;
                            Logger.Log(Level.Error, LoggingToken, "{0} - Failed to Request ACD Help - Cannot Find MediaServer with NodeID: [{1}]", this, nodeId);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Error, LoggingToken,
                            "{0} - Failed to Request ACD Help - Could not find an IDLE AgtGreeting port that resides on the same node as the agent - Agent DN: [{1}] - Call ID: [{2}]",
                            this, agtDN, pathCallDelivered.GlobalCallId.GlobalCallId);
                    }
                }
                catch (Exception e)
                {
                    // The port is handed back on any error, so a failed greeting does not leave it
                    // busy.
                    if (agtGreeting != null) agtGreeting.InUse = false;
                    Logger.Log(LoggingToken, e);
                }
            });
        }

        /// <summary>
        /// checks to see if we should not request help due to the "Enable Agent Workflow" flag.
        /// </summary>
        /// <returns>true: if we should proceed, false: if the flag is not enabled</returns>
        private bool IsAgentWorkflowEnabled(string agentDN, string callID)
        {
            // When the rule is disabled, greetings are skipped and TerminateWorkFlow does not
            // persist the record for delivered calls.
            if (!((ElderixMediaProvider)mMediaProvider).isAgentWorkflowValidationRuleEnabled(Queue))
            {
                Logger.Log(Level.Info, LoggingToken,
                    "{0} - Skipping RequestAcdHelp Agent DN: [{1}] - Call ID: [{2}] AgentWorkflow Validation Rule Disabled.",
                    this, agentDN, callID);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The check only runs on a UPiQ service. Otherwise it does nothing.
        /// </summary>
        private void CheckAssignedInqueueWorkflow()
        {
            if (((ElderixMediaProvider)mMediaProvider).IsUPiQService())
            {
                if (Queue.FKInQueueRoutingWorkflow != Guid.Empty)
                {
                    IsWorkflowAssigned("Inqueue", Queue.FKInQueueRoutingWorkflow);
                }
                else
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Queue Not Associated to Inqueue Callflow", this);
                }
            }
        }

        /// <summary>
        /// The check only runs on an HPiQ service. Otherwise it does nothing.
        /// </summary>
        private void CheckAssignedHPiQWorkflow()
        {
            if (((ElderixMediaProvider)mMediaProvider).IsHPiQService())
            {
                if (Queue.FKHPiQWorkflow != Guid.Empty)
                {
                    IsWorkflowAssigned("HPiQ", Queue.FKHPiQWorkflow);
                }
                else
                {
                    Logger.Log(Level.Debug, LoggingToken, "{0} - Queue Not Associated to HPiQ Callflow", this);
                }
            }
        }

        /// <summary>
        /// This only logs. It does not change whether workflows may run.
        /// </summary>
        private void IsWorkflowAssigned(string workflowType, Guid workflowGuid)
        {
            var callflow = mEntityCache.GetDevice<Callflow>(workflowGuid);
            if (callflow != null)
            {
                Logger.Log(Level.Debug, LoggingToken, "{0} - Queue Associated to {1} Callflow {2} - EnableValidationRule = {3}", this, workflowType, callflow.Name, callflow.EnableValidationRule);
            }
            else
            {
                Logger.Log(Level.Debug, LoggingToken, "{0} - Queue Associated to {1} Callflow", this, workflowType);
            }
        }
        #endregion
    }
}
