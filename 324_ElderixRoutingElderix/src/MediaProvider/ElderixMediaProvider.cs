/*
 * Runs a pool of MiTAI/MiAUDIO telephony ports and queue monitors for one configured service type,
 * and carries out workflow media actions on them: answer, prompts, speech recognition, transfer,
 * hold, tap, recording and outbound calls. Start connects the call-control client and MiAUDIO,
 * starts the ports and queue monitors on background tasks, and subscribes to configuration events
 * that start or stop devices while running. Stop disposes the stored subscriptions, stops the
 * devices and unloads the drivers. Devices sit in two concurrent dictionaries keyed "DN|NodeId";
 * the action methods find their port from the media record's <<PortDN>> and <<NodeId>>, and the
 * event worker threads find their target from each event's DN and node. An auditor thread re-arms
 * missing monitors and probes ports that have been idle a long time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MiAudioLib;
using jaltaRen.Monitoring.Client;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Routing.Elderix.Elderix;
using jaltaRen.Server.Messaging;
using jaltaRen.Threading;
using Elderix.MRCP;
using MassTransit;
using System.Reflection;
using System.Reactive.Linq;
using System.Xml.Linq;
using System.IO;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.Routing.Elderix.MediaProvider
{
    using Common;
    using Common.Configuration;
    using Common.Interfaces;
    using Common.Performance;
    using Common.Prompts;
    using Common.Providers;
    using Common.Reporting;
    using Common.Reporting.Data;
    using Configuration;
    using Implementation;
    using Workflow.Common;
    using Workflow.Common.Media;
    using Workflow.Common.Realtime;
    using Workflow.Common.Telephony;
    using Workflow.Common.TextToSpeech;
    using Client = jaltaRen.Client;
    using Telephony = global::Elderix.Routing.Workflow.Common.Telephony;

    /// <summary>
    /// Besides the media-provider and action interfaces, it is a MassTransit consumer of
    /// AgentGreetingConfiguration messages, which Consume handles. One instance owns the device
    /// dictionaries, the port-ID pool and every background loop, all of which are driven by mRun.
    /// </summary>
    public class ElderixMediaProvider : IMediaProvider, IElderixActions, Consumes<AgentGreetingConfiguration>.All
    {
        /// <summary>
        /// Static, so it is shared by every instance. SetupTapForUPiQ and SetupTapForHPiQ hold it
        /// while they look for a port that is not InUse and mark it InUse, so two concurrent taps
        /// cannot pick the same device.
        /// </summary>
        private static readonly object mTapLock = new object();

        /// <summary>
        /// Each value's lowercased name is compared with mExtTypeConfig in the Is*Service methods.
        /// No method tests Inbound by name: any configured value that is not outbound, upiq or hpiq
        /// falls through to the inbound and campaign extension types in
        /// GetAllExtTypeForServiceType.
        /// </summary>
        private enum ServiceType { Inbound, Outbound, Upiq, HPiQ };

        public readonly IConfigProvider ConfigProvider;
        public readonly IReportingProvider ReportingProvider;
        public readonly IWorkflowProvider WorkflowProvider;
        public readonly IRealtimeProvider RealtimeProvider;
        public readonly IInqueueDataService InqueueDataService;
        public readonly IObservableEntityCache EntityCache;
        /// <summary>
        /// Created in the constructor, initialized and connected in LoadElderixDrivers, and
        /// disposed in UnloadElderixDrivers. Its ConnectionStatusChanged and
        /// CallControlEventReceived events feed the alarm handler and the event queue.
        /// </summary>
        public readonly Client.CallControl.Realtime.RealtimeCallControlClient CallCtrlClient;        
        /// <summary>
        /// Subscription handles that Stop disposes. The two MiTAI handles are set in
        /// CreateMiTAIProxyEventHandler and the other five in ListenForIvrDeviceChanges. Stop
        /// disposes all seven in one try block, so the first exception skips the remaining
        /// disposals and is only logged.
        /// </summary>
        private IDisposable mRXMiTAIEvents;
        private IDisposable mRXMitaiConnectionStatus;
        private IDisposable mRXStartPort;
        private IDisposable mRXStopPort;
        private IDisposable mRXStartQueue;
        private IDisposable mRXStopQueue;
        private IDisposable mRXContinuouslyExecuteWorkflow;
        private readonly IPromptPlayerFactory mPromptPlayerFactory;
        private readonly ITextToSpeechProvider mTextToSpeechProvider;
        private readonly IAlarmProvider mAlarmProvider;
        private readonly IRenvoVikDiagnostics mRenvoVikDiagnostics;

        /// <summary>
        /// Size of the port-ID pool and the hard cap LoadIvrPorts applies to the number of ports it
        /// loads, after the licence cap.
        /// </summary>
        private const int cMaxPhone = 125;
        /// <summary>
        /// Loop condition for the event worker threads, the auditor, the MRCP stats loop and the
        /// ports-in-use poller. Start sets it to true and Stop sets it to false, and each loop
        /// exits at its next check.
        /// </summary>
        private bool mRun;
        /// <summary>
        /// Built in the constructor but started only once, at the end of the background task in
        /// LoadIvrPorts, after every initial port has been started. It is a background thread, so
        /// it does not keep the process alive.
        /// </summary>
        private readonly Thread mElderixAuditorThread;
        /// <summary>
        /// StopElderixDevice(Extension) checks Contains before putting an ID back, so a recycled ID
        /// is not pooled twice.
        /// </summary>
        private readonly ConcurrentQueue<int> mPortIDs;
        private readonly bool mDisableElderixAuditor;
        /// <summary>
        /// Auto-reset, so each WaitOne in AuditMiTaiMonitorLoss uses up one Set, made either by the
        /// probe's event handler or by its timeout handler.
        /// </summary>
        private readonly AutoResetEvent mAuditWaitSignal;
        /// <summary>
        /// The configured extension type, lowercased, so the Is*Service checks ignore case. For
        /// example, "UPIQ" and "UPiQ" both become "upiq".
        /// </summary>
        private readonly string mExtTypeConfig;
        /// <summary>
        /// Keyed by Key(DN, NodeId). For example, port DN "2001" on node 3 is stored under
        /// "2001|3". The event workers and every action method look devices up by this string.
        /// </summary>
        private readonly ConcurrentDictionary<string, ElderixBaseDevice> mElderixBaseDevices;
        private readonly ConcurrentDictionary<string, ElderixQueueDevice> mElderixQueueDevices;

        // MiTAI event handler.
        private readonly ConcurrentQueue<Client.CallControl.CallControlEventArgs> mMiTAIEventQueue;
        /// <summary>
        /// The port-in-use count for all services, read from the data service every 5 seconds by
        /// UpdateTotalPortsInUse and on demand by GetTotalPortInUseCount(true).
        /// </summary>
        private int mTotalPortsInUse;
        /// <summary>
        /// Used as the alarm source for both raising and clearing MiTAILinkDown, so a clear matches
        /// the alarm that was raised earlier.
        /// </summary>
        private const string mMitaiProxyConnectionClassifier = "MiTAIProxyServer Connection";
        /// <summary>
        /// Exposes the live dictionary itself, so callers see, and can change, the same devices the
        /// provider uses.
        /// </summary>
        public ConcurrentDictionary<string, ElderixBaseDevice> ElderixBaseDevices
           => mElderixBaseDevices;

        /// <summary>
        /// Raised with the call ID and either the text of the most confident speech result or a
        /// single DTMF digit converted to a character.
        /// </summary>
        public event EventHandler<CollectedDataArg> OnCollectedDataReceived;
        /// <summary>
        /// Raised after a prompt finishes playing (start timers), on a speech result list with no
        /// entries (ForceTimeout), and on a failed recognition request (StopTimers).
        /// </summary>
        public event EventHandler<InputTimerEventArgs> OnStartInputTimer;

        /// <summary>
        /// Only promptPlayerFactory is checked for null. The other dependencies are stored as
        /// given, and inqueueDataService, plus realtimeProvider for the upiq service, are used
        /// right away in this constructor. The constructor reads the configuration, builds the
        /// port-ID pool and creates the auditor thread, but starts no work; that happens in Start.
        /// </summary>
        public ElderixMediaProvider(IConfigProvider configProvider, IReportingProvider reportingProvider,
            IWorkflowProvider workflowProvider, IRealtimeProvider realtimeProvider, IAlarmProvider alarmProvider,
            IPromptPlayerFactory promptPlayerFactory, ITextToSpeechProvider textToSpeechProvider, IInqueueDataService inqueueDataService, IObservableEntityCache entityCache, IRenvoVikDiagnostics renvoVikDiagnostics)
        {
            if (promptPlayerFactory == null)
            {
                throw new ArgumentNullException("promptPlayerFactory");
            }

            ConfigProvider = configProvider;
            ReportingProvider = reportingProvider;
            WorkflowProvider = workflowProvider;
            RealtimeProvider = realtimeProvider;
            mAlarmProvider = alarmProvider;
            mPromptPlayerFactory = promptPlayerFactory;
            mTextToSpeechProvider = textToSpeechProvider;
            InqueueDataService = inqueueDataService;
            EntityCache = entityCache;
            mRenvoVikDiagnostics = renvoVikDiagnostics;
            CallCtrlClient = new Client.CallControl.Realtime.RealtimeCallControlClient();
            mMiTAIEventQueue = new ConcurrentQueue<Client.CallControl.CallControlEventArgs>();
            mElderixBaseDevices = new ConcurrentDictionary<string, ElderixBaseDevice>();
            mElderixQueueDevices = new ConcurrentDictionary<string, ElderixQueueDevice>();
            // Pool of free port numbers 0..124, one for each device that is started. An ID is
            // dequeued in StartElderixDevice and returned in StopElderixDevice(Extension).
            mPortIDs = new ConcurrentQueue<int>(Enumerable.Range(0, cMaxPhone));
            mExtTypeConfig = ElderixConfiguration.ExtensionType.ToLower();

            Logger.Log(Level.INFORM, "This service will only load and handle port(s) changes of the following type: {0} - MinimumThreadsPool size: [{1}]", mExtTypeConfig, ElderixConfiguration.MinimumThreadsPool);

            mRun = true;
            mAuditWaitSignal = new AutoResetEvent(false);
            mDisableElderixAuditor = ElderixConfiguration.DisableElderixAuditor;
            // The thread is created here and not started, because the auditor must not run before
            // the initial ports exist.
            mElderixAuditorThread = new Thread(AuditorThread) { Name = "Elderix Auditor Background Thread", IsBackground = true };

            ThreadingHelper.SetMinimumThreads(ElderixConfiguration.MinimumThreadsPool);
            // For the upiq service, the agent-state monitor needs a running realtime provider. If
            // the provider has already started, the subscription is made now; otherwise it is
            // deferred until the provider's started event fires.
            if (mExtTypeConfig == ServiceType.Upiq.ToString().ToLower())
            {
                if (RealtimeProvider.Started)
                    SubscribeAgentStateMonitor();
                else
                    RealtimeProvider.OnRealtimeProviderStarted += (sender, evtArg) => SubscribeAgentStateMonitor();
            }

            // Removing the handler before adding it keeps a single subscription. Each time the
            // data server connects, AuditPortUsage republishes the HPiQ port states.
            InqueueDataService.InQueueDataServerConnected -= AuditPortUsage;
            InqueueDataService.InQueueDataServerConnected += AuditPortUsage;
        }

        /// <summary>
        /// True only when every base device's MiAUDIOPrimeLineState is IDLE. Queue devices are not
        /// checked. If reading the states throws, the exception is logged and the property returns
        /// true, because canShutDown keeps its initial value.
        /// </summary>
        public bool CanShutdown {
            get
            {
                var canShutDown = true;
                try
                {
                    var ivrPorts = mElderixBaseDevices.Values.Where(device => device.MiAUDIOPrimeLineState != ePrimeLineState.IDLE).ToList();
                    if (ivrPorts.Count > 0)
                    {
                        canShutDown = false;
                        // Builds the list of busy ports for the log. For example, busy ports 2001
                        // and 2002 give "2001 - 2002 - ".
                        var portList = ivrPorts.Aggregate(string.Empty, (current, device) => current + (device.Device.DN + " - "));
                        Logger.Log(Level.WARN, "{0} - CanShutdown = [{1}] - The following Ports are NOT IDLE: {2}.", this, false, portList);
                    }
                    else
                        Logger.Log(Level.INFORM, "{0} - CanShutdown = [{1}] - All Ports are IDLE.", this, true);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                return canShutDown;
            }
        }

        public bool IsLicensed()
        {
            return ConfigProvider.IsLicensedForElderix;
        }

        /// <summary>
        /// The order of steps matters. MRCP is set up first. The drivers, with their event
        /// subscriptions and worker threads, come before the ports so that events from new monitors
        /// are queued. LoadIvrPorts and MonitorQueues only dispatch background tasks, and the
        /// change listeners are attached after those are dispatched. An exception skips the
        /// remaining steps and is only logged; the returned task still completes with true.
        /// </summary>
        public Task Start()
        {
            try
            {
                mRun = true;
                InitializeMrcp();
                LoadElderixDrivers();
                LoadIvrPorts();
                MonitorQueues();
                ListenForIvrDeviceChanges();
                UpdateTotalPortsInUse();
                DriverPerformanceCounterSingleton.Instance.Clear(GeneralSingleInstance.Elderix);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return Task.FromResult(true);
        }

        public void Stop()
        {
            try
            {

                // Fast shutdown kills this process. No devices are
                // stopped and no drivers are unloaded.
                if (ElderixConfiguration.EnableFastShutdown)
                {
                    var currentProcess = Process.GetCurrentProcess();
                    Logger.Log(Level.WARN, "{0} - Self Killing Process: [{1}].", this, currentProcess.ProcessName);
                    currentProcess.Kill();
                    return;
                }
                else
                {
                    // The worker loops stop at their next check of mRun. Devices are stopped below
                    // while the call-control client is still alive, and it is unloaded last.
                    mRun = false;
                    try
                    {
                        //on/off subscriptions.
                        mRXMiTAIEvents.Dispose();
                        mRXMitaiConnectionStatus.Dispose();
                        mRXStartPort.Dispose();
                        mRXStopPort.Dispose();
                        mRXStartQueue.Dispose();
                        mRXStopQueue.Dispose();
                        mRXContinuouslyExecuteWorkflow.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "{0} - Error while unsubscribing from RX events: {1}", this, ex.Message);
                    }

                    // A ConcurrentDictionary can be modified while it is being enumerated, so each
                    // entry can be removed inside this loop. Port IDs are not returned to the pool
                    // on this path.
                    foreach (var device in mElderixBaseDevices)
                    {
                        device.Value.StopDevice();

                        ElderixBaseDevice currentDevice;
                        mElderixBaseDevices.TryRemove(Key(device.Value.Device.DN, device.Value.Device.NodeID), out currentDevice);
                    }

                    // A queue monitor is removed only when its media server can still be found,
                    // because the media server's NodeID is part of the key. The monitor is stopped
                    // either way.
                    foreach (var queue in mElderixQueueDevices)
                    {
                        queue.Value.StopDevice();
                        var mediaServer =
                            ConfigProvider.ElderixMediaServers.Query(
                                mediaServers => mediaServers.FirstOrDefault(n => n.ID == queue.Value.Queue.MediaServerRefId));
                        if (mediaServer != null)
                        {
                            ElderixQueueDevice device;
                            mElderixQueueDevices.TryRemove(Key(queue.Value.Queue.DN, mediaServer.NodeID), out device);
                        }
                    }

                    RealtimeProvider.Stop();

                    // Drivers are unloaded and MRCP is terminated only after the devices and the
                    // realtime provider have stopped.
                    UnloadElderixDrivers();
                    MRCPClient.Terminate();

                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Nothing happens when OnCollectedDataReceived has no subscribers, not even the timeout.
        /// Results are ordered by Confidence, highest first. An empty list means no speech was
        /// recognized, so the input timers are forced to time out instead.
        /// </summary>
        public void OnSpeechDetectedCallBack(string callId, Guid workflowId, List<Workflow.Common.Speech.SpeechResult> speech)
        {
            if (OnCollectedDataReceived != null)
            {
                var result = speech.OrderByDescending(s => s.Confidence).FirstOrDefault();

                if (result != null)
                {
                    OnCollectedDataReceived(this, new CollectedDataArg(callId, result.ToString()));
                }
                else
                {
                    Logger.Log(this, Level.INFORM, "Speech Timeout detected. Force Timeout.");
                    FireStartInputTimersEvent(new InputTimerEventArgs(workflowId, InputTimersActions.ForceTimeout));
                }
            }
        }

        public void OnCollectedDigitReceivedCallBack(string callID, Telephony.eDigit digit)
        {
            if (OnCollectedDataReceived != null)
            {
                OnCollectedDataReceived(this, new CollectedDataArg(callID, Telephony.TelephonyHelper.ConvertDigitToChar(digit).ToString()));
            }
        }

        /// <summary>
        /// Idempotent per queue and node key. An existing monitor gets its two flags updated and is
        /// returned. A new monitor is started only if TryAdd stores it; otherwise it is returned
        /// without being started or stored. Any exception is logged and the method returns null.
        /// </summary>
        public ElderixQueueDevice StartElderixDevice(QueueBase queue, MediaServerBase mediaServer, bool canRunInqueueWorkflow = true, bool canRunHPiQWorkflow = false)
        {
            try
            {
                Logger.Log(Level.INFORM, "{0} - Setting CanRunInqueueWorkflow: [{1}] CanRunHPiQWorkflow: [{2}] on Queue: [{3}-{4}]", this, canRunInqueueWorkflow, canRunHPiQWorkflow, queue.Name, queue.DN);

                // The key combines the queue DN with the media server's NodeID, matching the way
                // HangUp, Tap and Transfer build it from <<QueueId>> and <<NodeId>>.
                var key = Key(queue.DN, mediaServer.NodeID);
                if (mElderixQueueDevices.ContainsKey(key))
                {
                    Logger.Log(Level.INFORM, "{0} - QueueDevice: [{1}-{2}] already monitored.", this, queue.DN, mediaServer.IPAddress);
                    mElderixQueueDevices[key].SetCanRunInqueueWorkflow(canRunInqueueWorkflow);
                    mElderixQueueDevices[key].SetCanRunHPiQWorkflow(canRunHPiQWorkflow);
                    return mElderixQueueDevices[key];
                }

                var device = new ElderixQueueDevice(this, mAlarmProvider, RealtimeProvider,
                    queue, mediaServer, InqueueDataService, EntityCache, canRunInqueueWorkflow, canRunHPiQWorkflow);

                if (mElderixQueueDevices.TryAdd(key, device))
                {
                    Logger.Log(Level.INFORM, "{0} - Setting MiTAI Queue Monitor on [{1}-{2}] - CanRunInqueueWorkflow: [{3}] CanRunHPiQWorkflow: [{4}]", this, queue.Name, queue.DN, canRunInqueueWorkflow, canRunHPiQWorkflow);

                    device.StartDevice();
                }

                return device;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return null;
        }

        public override string ToString()
        {
            return "ElderixMediaProvider";
        }

        /// <summary>
        /// Create finds the agent on a voice media server and starts the greeting-recording
        /// workflow. Save stores a new greeting entity. UpdateQueueId and Delete change or remove a
        /// cached greeting, and do nothing when the ID is not in the cache.
        /// </summary>
        public void Consume(AgentGreetingConfiguration message)
        {
            Logger.Log(Level.INFORM, "Agent Greeting Action [{0}] AgentID [{1}]]", message.Action, message.AgentID);
            switch (message.Action)
            {
                case AgentGreetingAction.Create:
                    {
                        // The agent found here can be null if the ID does not match or the agent
                        // is not on a voice node type; it is passed on to
                        // StartPreAnnounceConfigurationWorkflow unchecked.
                        var agent = ConfigProvider.Agents.Query(agnts => agnts.FirstOrDefault(a => a.ID == message.AgentID && MediaServerCollection.VoiceNodeTypes.Contains(a.MediaServerType)));
                        StartPreAnnounceConfigurationWorkflow(agent, message);
                        break;
                    }
                case AgentGreetingAction.Save:
                    {
                        var preAnnounce = Entity<PreAnnounce>.New();
                        preAnnounce.Name = message.RecordingFileName;
                        preAnnounce.EmployeeId = message.EmployeeID;
                        preAnnounce.QueueId = message.QueueID;

                        if (message.IsDefault)
                        {

                            // When the new greeting is the default, the first cached greeting of
                            // the same employee that is still marked default is unmarked and
                            // persisted before the new one is saved.
                            var preAnnounceToBeUnmarked = EntityCache.GetDevices<PreAnnounce>().FirstOrDefault(pa => pa.EmployeeId == message.EmployeeID && pa.IsDefault);
                            if (preAnnounceToBeUnmarked != null && preAnnounceToBeUnmarked.ID != preAnnounce.ID)
                            {
                                preAnnounceToBeUnmarked.IsDefault = false;
                                ReportingProvider.InsertUpdateEntity(preAnnounceToBeUnmarked);
                            }
                            preAnnounce.IsDefault = true;
                        }

                        ReportingProvider.InsertUpdateEntity(preAnnounce);
                        break;
                    }
                case AgentGreetingAction.UpdateQueueId:
                    {
                        var preAnnounce = EntityCache.GetDevice<PreAnnounce>(message.AgentGreetingID);
                        if (preAnnounce != null)
                        {
                            preAnnounce.QueueId = message.QueueID;
                            ReportingProvider.InsertUpdateEntity(preAnnounce);
                        }
                        break;
                    }
                case AgentGreetingAction.Delete:
                    {
                        var preAnnounce = EntityCache.GetDevice<PreAnnounce>(message.AgentGreetingID);
                        if (preAnnounce != null)
                        {
                            ReportingProvider.DeleteEntity(preAnnounce);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The music-on-hold and conference-completion members do no work for these ports. The Task
        /// versions return tasks that have already completed; CompleteConferenceIfNecessary returns
        /// false.
        /// </summary>
        public void StopMusicOnHold(IMediaRecord mediaRecord)
        {
        }

        public Task StartMusicOnHold(IMediaRecord mediaRecord)
        {
            return Task.FromResult<object>(null);
        }

        public void DisableMoh(IMediaRecord mediaRecord)
        {
        }

        public Task<bool> CompleteConferenceIfNecessary(string conversationId, Guid agentId, string mediaSpecificInfo = "")
        {
            return Task.FromResult<bool>(false);
        }
        /// <summary>
        /// Each check compares the lowercased enum name with mExtTypeConfig. For example, a
        /// configured "HPiQ" becomes "hpiq" and makes IsHPiQService true.
        /// </summary>
        public bool IsUPiQService()
        {
            return mExtTypeConfig == ServiceType.Upiq.ToString().ToLower();
        }

        public bool IsOutboundService()
        {
            return mExtTypeConfig == ServiceType.Outbound.ToString().ToLower();
        }

        public bool IsHPiQService()
        {
            return mExtTypeConfig == ServiceType.HPiQ.ToString().ToLower();
        }

        /// <summary>
        /// The port is found from &lt;&lt;NodeId&gt;&gt;, parsed from a string, and
        /// &lt;&lt;PortDN&gt;&gt;; int.Parse throws if the node value is not numeric. The call
        /// blocks until AnswerImplementation signals. A fixed 30000 is passed as the timeout, not
        /// actionTimeout. An unknown port only produces the lookup's error log.
        /// </summary>
        public void Answer(IMediaRecord mediaRecord, TimeSpan actionTimeout)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portDN = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var globalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
            var device = GetElderixBaseDevice(Key(portDN, nodeId));

            if (device != null)
            {
                using (var answer = new AnswerImplementation(device, globalCallId, 30000))
                {
                    answer.Execute();
                    answer.WaitOne();
                }
            }
        }

        /// <summary>
        /// &lt;&lt;LastDeviceState&gt;&gt; is set to IDLE before the port is hung up. The workflow
        /// is terminated only when OutboundTerminateWorkflowOnIDLE is set or the service is HPiQ,
        /// and HPiQ ports are also reported Idle to the data service. Any exception is logged and
        /// not rethrown.
        /// </summary>
        public void HangUp(IMediaRecord mediaRecord, int actionTimeout)
        {
            try
            {
                var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
                var callId = mediaRecord.GetVariableData<int>("<<CallID>>");
                var queueId = mediaRecord.GetVariableData<Guid>("<<QueueId>>");
                var queueDialable = EntityCache.GetDeviceDialable<QueueBase>(queueId);

                var queue = GetElderixQueueDevice(Key(queueDialable, nodeId));

                var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
                var device = GetElderixBaseDevice(Key(portdn, nodeId));

                mediaRecord.UpdateVariableData("<<LastDeviceState>>", eLineState.IDLE.ToString(), false);

                if (device != null)
                {
                    using (var implementation = new HangUpImplementation(device, actionTimeout))
                    {
                        implementation.Execute();

                        if (!ElderixConfiguration.OutboundTerminateWorkflowOnIDLE && !IsHPiQService())
                        {
                            Logger.Log(Level.WARN, "{0} - Reached HangUp Activity but TerminateWorkflowOnIDLE = [{1}] - Ignoring TerminateWorkflow", this, ElderixConfiguration.OutboundTerminateWorkflowOnIDLE);
                        }
                        else
                        {
                            device.TerminateWorkFlow("Reached Hang Up activity.");
                            if (IsHPiQService())
                            {
                                InqueueDataService.UpdateHPiQPort(new HPiQArgs(HPiQAction.Update, nodeId, portdn, HPiQState.Idle));
                            }
                        }
                    }
                }
                else if (IsHPiQService() && queue != null)
                {
                    // With no port for the call, an HPiQ call still waiting on its queue is ended
                    // through the queue monitor by call ID.
                    queue.TerminateWorkFlow("Terminating workflow as no ports available", callId.ToString(), string.Empty, false);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// For an Agent workflow on a site with agent greeting disabled, nothing is played. Returns
        /// a completed task in every path that does not throw; the blocking happens on the calling
        /// thread.
        /// </summary>
        public Task PlayPrompt(IMediaRecord mediaRecord, Telephony.CallLeg callLeg, bool appendBeep, Guid promptId, bool bargeInEnabled)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portdn, nodeId));
            var workflowType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
            var siteId = mediaRecord.GetVariableData<Guid>("<<SiteId>>");
            var site = ConfigProvider.Sites.Query(sites => sites.SingleOrDefault(s => s.ID == siteId));

            if (workflowType == WorkflowType.Agent && !site.IsAgentGreetingEnabled)
            {
                Logger.Log(Level.WARN, "{0} - Port: [{1}] - skipping playing prompt  - Agent Greeting is disabled on Site.", this, portdn);
                return Task.FromResult<object>(null);
            }

            // A request for the Inbound leg alone is replaced with Both.
            if (callLeg == Telephony.CallLeg.Inbound)
            {
                Logger.Log(Level.WARN, "{0} - CallLeg: [{1}] is NOT supported, Defaulting to Both CallLeg.", this, callLeg.ToString());
                callLeg = Telephony.CallLeg.Both;
            }

            if (device != null)
            {
                // A port with both line states IDLE has no call. RaiseInvalidCallSessionException
                // throws, except for outbound and hpiq services with
                // OutboundTerminateWorkflowOnIDLE off, which skip the prompt quietly.
                if (device.MiTAILineState == eLineState.IDLE && device.MiAUDIOPrimeLineState == ePrimeLineState.IDLE)
                {
                    if (!ElderixConfiguration.OutboundTerminateWorkflowOnIDLE)
                    {
                        if (mExtTypeConfig == ServiceType.Outbound.ToString().ToLower() || mExtTypeConfig == ServiceType.HPiQ.ToString().ToLower())
                        {
                            Logger.Log(Level.WARN, "{0} - Port: [{1}] - skipping raising InvalidSession - Cannot TerminateWF on IDLE.", this, portdn);
                            return Task.FromResult<object>(null);
                        }
                    }
                    RaiseInvalidCallSessionException(device.Device.DN);
                }

                // For a pre-announce port that is not recording an agent, Coach is called with 1
                // before playing and with 0 in the finally block below.
                if (device is ElderixPreAnnounceDevice && !((ElderixPreAnnounceDevice)device).AgentRecording)
                    device.Coach(callLeg, 1);

                // <<Language>> is stored as an int and cast to the Languages enum.
                var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                var playPrompt = new PlayPromptImplementation(device, mediaRecord, ReportingProvider, callLeg, GetPromptsToPlay(mediaRecord, promptId, language, appendBeep), -1, bargeInEnabled);
                try
                {
                    playPrompt.Execute();
                    playPrompt.WaitOne();
                }
                finally
                {
                    // Runs in finally, so the input timers start even if playing failed or threw.
                    OnStartInputTimerHandler(mediaRecord);

                    playPrompt.Dispose();
                    if (device is ElderixPreAnnounceDevice && !((ElderixPreAnnounceDevice)device).AgentRecording)
                        device.Coach(callLeg, 0);
                }
            }

            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Playback starts on the thread pool. Without barge-in, recognition waits for the prompt
        /// to finish; with barge-in, recognition is requested while the prompt is still playing. A
        /// non-zero result from StartSpeechDetection stops the input timers and throws
        /// SpeechRecognitionFailureException. playPrompt is disposed on every exit path.
        /// </summary>
        public async Task PlayAndRecognizeSpeech(IMediaRecord mediaRecord, Guid promptId, bool bargeInEnabled, Workflow.Common.Speech.GrammarTypes grammarType,
            string speechGrammar, double confidenceThreshold, int noInputTimeout, int recognitionTimeout, int minDigits, int maxDigits)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portdn, nodeId));
            if (device != null)
            {
                if (device.MiTAILineState == eLineState.IDLE && device.MiAUDIOPrimeLineState == ePrimeLineState.IDLE)
                {
                    RaiseInvalidCallSessionException(device.Device.DN);
                }

                var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                var lang = Utility.getLanguageCodeForID(language);
                var playPrompt = new PlayPromptImplementation(device, mediaRecord, ReportingProvider, Telephony.CallLeg.Inbound, GetPromptsToPlay(mediaRecord, promptId, language, false), -1, bargeInEnabled);
                try
                {
                    // The continuation runs whether Execute succeeded or threw. It waits for
                    // playback to end and then starts the input timers, so the status of play
                    // reflects only that step.
                    var play = Task.Run(() => playPrompt.Execute())
                                   .ContinueWith(c =>
                                   {
                                       try
                                       {
                                           playPrompt.WaitOne();
                                       }
                                       finally
                                       {
                                           OnStartInputTimerHandler(mediaRecord);
                                       }
                                   });

                    if (!bargeInEnabled)
                    {
                        // block until prompt has been played.
                        await play;
                    }

                    // BuiltIn grammars are formatted with the language code and the digit limits.
                    // A Uri grammar is resolved against the speech base URI, with the site ID
                    // added when the first enterprise record uses site-based security. Any other
                    // grammar type is passed through unchanged.
                    switch (grammarType)
                    {
                        case Workflow.Common.Speech.GrammarTypes.BuiltIn:
                            speechGrammar = Workflow.Common.MRCP.MRCPHelper.BuiltinGrammar.FormatGrammar(speechGrammar, lang, minDigits, maxDigits);
                            break;
                        case Workflow.Common.Speech.GrammarTypes.Uri:
                            var enterprise = ConfigProvider.Enterprise.ToSafeList().FirstOrDefault();
                            speechGrammar = (enterprise != null
                                && enterprise.UseSiteBasedSecurity)
                                ? Workflow.Common.MRCP.MRCPHelper.Grammars.FormatGrammarURI(mediaRecord.GetVariableData<Guid>("<<SiteId>>").ToString(), speechGrammar, Workflow.Common.Speech.SpeechHelper.GetBaseUri())
                                : Workflow.Common.MRCP.MRCPHelper.Grammars.FormatGrammarURI(speechGrammar, Workflow.Common.Speech.SpeechHelper.GetBaseUri());
                            break;
                    }

                    var result = await device.StartSpeechDetection(mediaRecord, GetPromptsToPlay(mediaRecord, promptId, language, false), bargeInEnabled, grammarType, speechGrammar,
                        confidenceThreshold, false, noInputTimeout, recognitionTimeout, minDigits, maxDigits);
                    // If recognition returns while playback is still running, the method waits for
                    // playback so that playPrompt is not disposed in the middle of playing.
                    // Awaiting a faulted play task rethrows its exception.
                    if (play.Status != TaskStatus.RanToCompletion)
                    {
                        // this shouldn't happen! log and wait for play prompt to finish to continue.
                        Logger.Log(Level.WARN, device.LoggingToken,
                            "{0} - PlayAndRecognizeSpeech - Recognition completed earlier than expected. Waiting for PlayPrompt Task to complete. Task State: Completed[{2}] Faulted [{3}] Cancelled [{4}]",
                            this, portdn, play.IsCompleted, play.IsFaulted, play.IsCanceled);
                        await play;
                    }
                    if (result != 0)
                    {
                        FireStartInputTimersEvent(new InputTimerEventArgs(mediaRecord.GetVariableData<Guid>("<<WorkflowId>>"), InputTimersActions.StopTimers));
                        throw new SpeechRecognitionFailureException("Failed to request speech recognition resources.");
                    }
                }
                finally
                {
                    playPrompt.Dispose();
                }
            }
        }

        /// <summary>
        /// Stops playback on the call's port; delayPost is not used. An unknown port only produces
        /// the lookup's error log.
        /// </summary>
        public void StopPrompt(IMediaRecord mediaRecord, int delayPost)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portdn, nodeId));
            if (device != null)
            {
                device.StopPlayback();
            }
        }

        /// <summary>Stops what the call's port is playing, as StopPrompt does.</summary>
        public void StopAudioPlayback(IMediaRecord mediaRecord)
        {
            StopPrompt(mediaRecord, 0);
        }

        // The voice actions below are the SIP platform's; a MiTAI/MiAUDIO port has no way to do them.
        public void Transfer(IMediaRecord mediaRecord, TransferTypes transferType, string ani, string callerName, bool destinationIsThirdParty, string destination, int timeout)
        {
            throw new NotSupportedException(this + " can't transfer with a caller id");
        }

        public Task Transfer(string callId, TransferTypes transferType, string destination, string destinationCallId, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority = false, bool clearExportChannels = false)
        {
            throw new NotSupportedException(this + " can't transfer onto another call");
        }

        public Task SilentMonitor(IMediaRecord mediaRecord, jaltaRen.Common.SilentMonitorLevel silentMonitorLevel, string supervisorDn, int timeout)
        {
            throw new NotSupportedException(this + " can't silent monitor");
        }

        public void ConsultationCall(IMediaRecord mediaRecord, string callerNumber, string callerName, string destination, int timeout)
        {
            throw new NotSupportedException(this + " can't make a consultation call");
        }

        public void CancelBridge(IMediaRecord mediaRecord)
        {
            throw new NotSupportedException(this + " can't cancel a bridge");
        }

        public void DisablePlayPrompt(IMediaRecord mediaRecord)
        {
            throw new NotSupportedException(this + " can't disable prompts");
        }

        public void SendData(IMediaRecord mediaRecord, string data, int actionTimeoutMs)
        {
            throw new NotSupportedException(this + " can't send data");
        }

        public void Route(IMediaRecord mediaRecord, Guid? queueId, TimeSpan timeout)
        {
            throw new NotSupportedException(this + " can't route");
        }

        /// <summary>
        /// The recording methods act on the call's port, found from &lt;&lt;PortDN&gt;&gt; and
        /// &lt;&lt;NodeId&gt;&gt;, and do nothing beyond the lookup's error log when the port is
        /// unknown.
        /// </summary>
        public void StartRecordingAudioFile(IMediaRecord mediaRecord, string fileName)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portdn, nodeId));
            if (device != null)
            {
                device.StartRecording(fileName);
            }
        }

        public void StopRecordingAudioFile(IMediaRecord mediaRecord)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portdn, nodeId));
            if (device != null)
            {
                device.StopRecording();
            }
        }

        /// <summary>
        /// Unlike the recording methods, a missing port here is also logged against the call's
        /// redirect token.
        /// </summary>
        public void DeleteAudioFile(IMediaRecord mediaRecord)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portdn, nodeId));

            if (device != null)
            {
                device.DeleteLastRecording();
            }
            else
            {
                Logger.Log(Level.ERROR, LoggingTokens.GetRedirectToken(mediaRecord), "<{0}> - Unable to delete audio file", this);
            }
        }

        /// <summary>
        /// The prompt helper and swapper are built for the call's language; the port lookup is used
        /// only for its logging token.
        /// </summary>
        public void SwapPrompt(IMediaRecord mediaRecord, Guid firstPromptId, Guid secondPromptId)
        {
            var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
            var promptHelper = mPromptPlayerFactory.PromptHelper(mediaRecord, language, mTextToSpeechProvider, RealtimeProvider, ConfigProvider);
            var promptSwapper = mPromptPlayerFactory.PromptSwapper(promptHelper);

            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portdn, nodeId));
            promptSwapper.SwapPrompt(firstPromptId, secondPromptId, device.LoggingToken);
        }

        /// <summary>
        /// The queue monitor is found from the dialable of &lt;&lt;QueueId&gt;&gt; and the call's
        /// node. Only the upiq and hpiq services tap; the other service types do nothing.
        /// </summary>
        public void Tap(IMediaRecord mediaRecord, Guid subroutineRefId, int actionTimeout)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var callId = mediaRecord.GetVariableData<int>("<<CallID>>");
            var queueId = mediaRecord.GetVariableData<Guid>("<<QueueId>>");
            var queueDialable = EntityCache.GetDeviceDialable<QueueBase>(queueId);
            var queue = GetElderixQueueDevice(Key(queueDialable, nodeId));
            var subroutineName = mediaRecord.GetVariableData<string>("<<SubroutineName>>");

            if (IsUPiQService())
            {
                SetupTapForUPiQ(nodeId, queue, callId, subroutineName, mediaRecord, subroutineRefId, actionTimeout);
            }
            else if (IsHPiQService())
            {
                SetupTapForHPiQ(nodeId, queue, callId, subroutineName, mediaRecord, subroutineRefId, actionTimeout);
            }
        }

        /// <summary>
        /// Picks a free UPiQ port on the call's node and hands it the call's media record and
        /// subroutine. When none is free or none is programmed, an alarm is raised but the tap
        /// still runs, with a null device. The timeout passed on is a fixed 60000, not
        /// actionTimeout.
        /// </summary>
        private void SetupTapForUPiQ(int nodeId, ElderixQueueDevice queue, int callId, string subroutineName, IMediaRecord mediaRecord, Guid subroutineRefId, int actionTimeout)
        {
            var devices = mElderixBaseDevices.Values.Where(n => n.Device.NodeID == nodeId).Where(n => n is ElderixUpiqDevice).ToList();
            ElderixUpiqDevice device = null;

            if (devices.Any())
            {
                lock (mTapLock)
                {
                    // The InUse check and the InUse assignment happen under mTapLock, so another
                    // tap cannot claim the same port between them.
                    device = devices.FirstOrDefault(n => !n.InUse) as ElderixUpiqDevice;

                    Guid mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
                    if (device != null)
                    {
                        device.InUse = true;
                        Logger.Log(Level.INFORM, queue.LoggingToken, "[CallID:{0}] Found a UPIQ port for PBX: {1} - Port DN: {2}", callId, queue.NodeIPAddress, device.Device.DN);
                        mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmNoUpiqPortsProgrammedOnPbx, queue.NodeIPAddress);
                        mAlarmProvider.ClearMediaServerAlarm(AlarmIdentifiers.VwmUpiqPortDeprived, mediaId, queue.NodeIPAddress);
                        device.substituteMediaRecord((MediaRecord)mediaRecord);
                        device.WorkflowToExecute = subroutineRefId;
                    }
                    else
                    {
                        // do not Terminate workflow, allow code to take over
                        Logger.Log(Level.WARN, queue.LoggingToken, "[CallID:{0}] - There are no UPIQ ports currently available for PBX: {1} - All UPiQ ports are InUse", callId, queue.NodeIPAddress);
                        Logger.Log(Level.WARN, "[CallID:{0}] - There are no UPIQ ports currently available for PBX: {1} - All UPiQ ports are InUse", callId, queue.NodeIPAddress);
                        mAlarmProvider.RaiseMediaServerAlarm(AlarmIdentifiers.VwmUpiqPortDeprived, mediaId, queue.NodeIPAddress);
                    }
                }
            }
            else
            {
                Logger.Log(Level.ERROR, queue.LoggingToken, "There are no UPIQ ports programmed for PBX: {0}", queue.NodeIPAddress);
                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmNoUpiqPortsProgrammedOnPbx, queue.NodeIPAddress);
            }

            // This line is reached in every branch. TapImplementation gets whatever device was
            // claimed, possibly null, and the call blocks until it signals.
            var tapImplementation = new TapImplementation(queue, subroutineRefId, device, callId, 60000, subroutineName, false);
            try
            {
                tapImplementation.Execute();
                tapImplementation.WaitOne();
            }
            finally
            {
                tapImplementation.Dispose();
            }
        }

        /// <summary>
        /// Only reports whether this node has an HPiQ port that is not InUse; unlike the tap setup,
        /// it does not mark the port InUse. Any exception yields false.
        /// </summary>
        public bool IsHpiqPortAvailable(int nodeId)
        {
            try
            {
                var devices = mElderixBaseDevices.Values.Where(n => n.Device.NodeID == nodeId).Where(n => n is ElderixHPiQDevice).ToList();
                ElderixHPiQDevice device = null;

                if (devices.Any())
                {
                    device = devices.FirstOrDefault(n => !n.InUse) as ElderixHPiQDevice;
                }

                return (device != null);

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Same selection as the upiq version, with two differences. A claimed port is reported
        /// Busy to the data service with the call ID. When no local port is free and the data
        /// service reports free HPiQ ports on another service for this node, a plain Exception is
        /// thrown and no tap runs here.
        /// </summary>
        private void SetupTapForHPiQ(int nodeId, ElderixQueueDevice queue, int callId, string subroutineName, IMediaRecord mediaRecord, Guid subroutineRefId, int actionTimeout)
        {
            var devices = mElderixBaseDevices.Values.Where(n => n.Device.NodeID == nodeId).Where(n => n is ElderixHPiQDevice).ToList();
            ElderixHPiQDevice device = null;

            if (devices.Any())
            {
                var callIdString = callId.ToString();
                lock (mTapLock)
                {
                    device = devices.FirstOrDefault(n => !n.InUse) as ElderixHPiQDevice;
                    Guid mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");

                    if (device != null)
                    {
                        device.InUse = true;
                        InqueueDataService.UpdateHPiQPort(new HPiQArgs(HPiQAction.Update, nodeId, device.Extension.Dialable, HPiQState.Busy, callIdString));
                        Logger.Log(Level.INFORM, queue.LoggingToken, "[CallID:{0}] Found a HPiQ port for PBX: {1} - Port DN: {2}", callId, queue.NodeIPAddress, device.Device.DN);
                        mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmNoHPiQPortsProgrammedOnPbx, queue.NodeIPAddress);
                        mAlarmProvider.ClearMediaServerAlarm(AlarmIdentifiers.VwmHPiQPortDeprived, mediaId, queue.NodeIPAddress);
                        device.substituteMediaRecord((MediaRecord)mediaRecord);
                        device.WorkflowToExecute = subroutineRefId;
                    }
                    else
                    {
                        Logger.Log(Level.INFORM, "[CallID:[" + callIdString + "] - No HPiQ ports on this server, checking for other Ports");
                        // Pauses 250 ms before asking the data service about ports on other
                        // services.
                        Thread.Sleep(250);
                        if (InqueueDataService.AvailableHPiQPorts(nodeId, callIdString))
                        {
                            var message = "[CallID:" + callIdString + "] - There are no HPiQ ports on this Server currently available for PBX: " + queue.NodeIPAddress + " - But, other Services have ports available";
                            Logger.Log(Level.WARN, queue.LoggingToken, message);
                            Logger.Log(Level.WARN, message);
                            throw new Exception();
                        }

                        Logger.Log(Level.WARN, queue.LoggingToken, "[CallID:{0}] - There are no HPiQ ports currently available for PBX: {1} - All HPiQ ports are InUse", callId, queue.NodeIPAddress);
                        Logger.Log(Level.WARN, "[CallID:{0}] - There are no HPiQ ports currently available for PBX: {1} - All HPiQ ports are InUse", callId, queue.NodeIPAddress);
                        mAlarmProvider.RaiseMediaServerAlarm(AlarmIdentifiers.VwmHPiQPortDeprived, mediaId, queue.NodeIPAddress);
                    }
                }
            }
            else
            {
                //this condition shouldn't be happening
                Logger.Log(Level.ERROR, queue.LoggingToken, "There are no HPiQ ports programmed for the PBX: {0} to Tap the call on this IVR, this may have happened if the Port(s) were removed from the Config while the Workflow was running", queue.NodeIPAddress);
                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmNoHPiQPortsProgrammedOnPbx, queue.NodeIPAddress);
            }

            // The final argument is true here and false in the upiq version, and the result is
            // awaited with Wait rather than WaitOne.
            var tapImplementation = new TapImplementation(queue, subroutineRefId, device, callId, 60000, subroutineName, true);
            try
            {
                tapImplementation.Execute();
                tapImplementation.Wait();
            }
            finally
            {
                tapImplementation.Dispose();
            }
        }

        /// <summary>
        /// Interflow goes through the queue monitor for the call. Any other transfer goes through
        /// the call's port: a held line is redirected, and otherwise a transfer is run. A completed
        /// task with true is returned even when no port or queue is found.
        /// </summary>
        public Task Transfer(IMediaRecord mediaRecord, TransferTypes transferType, string destination, bool campOnBusy, bool isInterflow, int actionTimeout, bool maintainPriority, bool clearExportVariables, bool isFromIvr = false, bool retryPollyEnabled = false)
        {
            var tcs = new TaskCompletionSource<bool>();
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            if (isInterflow)
            {
                var queueId = mediaRecord.GetVariableData<Guid>("<<QueueId>>");
                var queueDialable = EntityCache.GetDeviceDialable<QueueBase>(queueId);
                var callId = mediaRecord.GetVariableData<int>("<<CallID>>");

                var queue = GetElderixQueueDevice(Key(queueDialable, nodeId));

                if (queue != null)
                {
                    using (var interflowImpl = new InterflowImplementation(queue, destination, callId, actionTimeout))
                    {
                        interflowImpl.Execute();
                        interflowImpl.WaitOne();
                    }
                }
            }
            else
            {
                var device = GetElderixBaseDevice(Key(portDn, nodeId));

                if (device != null)
                {
                    if (device.MiTAILineState == eLineState.IDLE && device.MiAUDIOPrimeLineState == ePrimeLineState.IDLE)
                    {
                        RaiseInvalidCallSessionException(device.Device.DN);
                    }

                    // Blocks workflow termination while the transfer runs. Each branch's finally
                    // sets it back to true, including when the operation throws.
                    device.CanTerminateWorkFlow = false;

                    // Removes every character that is not a phone-number digit from the
                    // destination before dialling.
                    destination = destination.RemoveNonPhoneNumberDigits();

                    // A line that is on hold on both the MiTAI and MiAUDIO side is redirected
                    // rather than transferred.
                    if (device.MiTAILineState == eLineState.HOLD && device.MiAUDIOPrimeLineState == ePrimeLineState.HOLDING)
                    {
                        var redirectImplementation = new RedirectImplementation(device, destination, actionTimeout);
                        try
                        {
                            redirectImplementation.Execute();
                            redirectImplementation.WaitOne();
                        }
                        finally
                        {
                            redirectImplementation.Dispose();
                            device.CanTerminateWorkFlow = true;
                        }
                    }
                    else
                    {
                        var callGlobalCallId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");
                        var primaryGlobalCallId = mediaRecord.GetVariableData<string>("<<PrimaryGlobalCallId>>");
                        var mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");

                        // A blind transfer from an inbound port in conference mode is switched to
                        // the conference-mode blind type, with a 45000 timeout in place of the one
                        // passed in.
                        if ((device.IsPortInConferenceMode) && (transferType == TransferTypes.Blind) && (device.ExtType == ExtensionType.IvrInbound))
                        {
                            transferType = TransferTypes.BlindWithConferenceMode;
                            actionTimeout = 45000;
                            Logger.Log(Level.WARN, device.LoggingToken, "Intercepting Transfer Command - Port is in a Conference Mode - Setting TransferType: [{0}] - Timeout: [{1}] ms", transferType.ToString(), actionTimeout);
                        }

                        var transferImplementation = new TransferImplementation(device, destination, transferType,
                                campOnBusy,
                                callGlobalCallId, primaryGlobalCallId, actionTimeout, mediaId);
                        try
                        {
                            transferImplementation.Execute();
                            transferImplementation.WaitOne();
                        }
                        finally
                        {
                            transferImplementation.Dispose();
                            device.CanTerminateWorkFlow = true;
                        }
                    }
                }
            }

            tcs.SetResult(true);
            return tcs.Task;
        }

        /// <summary>
        /// The three prompt IDs are expanded into member lists up front, and
        /// &lt;&lt;GlobalCallId&gt;&gt; is passed as the workflow instance ID. Workflow termination
        /// is blocked until the conference finishes or fails.
        /// </summary>
        public Task Conference(IMediaRecord mediaRecord, string destination, int switchTimeout, Guid preConnectPromptId, Guid connectingToCustomerPromptId, Guid greetingPromptId, string callerName, string callerNumber)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portDn, nodeId));
            string wfInstanceId = mediaRecord.GetVariableData<string>("<<GlobalCallId>>");

            if (device != null)
            {
                var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                destination = destination.RemoveNonPhoneNumberDigits();
                device.CanTerminateWorkFlow = false;
                var conference = new ConferenceImplementation(device, destination,
                        GetPromptsToPlay(mediaRecord, preConnectPromptId, language, false),
                        GetPromptsToPlay(mediaRecord, connectingToCustomerPromptId, language, false),
                        GetPromptsToPlay(mediaRecord, greetingPromptId, language, false), wfInstanceId, switchTimeout, callerName, callerNumber);
                try
                {
                    conference.Execute();
                    conference.WaitOne();
                }
                finally
                {
                    conference.Dispose();
                    device.CanTerminateWorkFlow = true;
                }
            }
            return Task.FromResult<bool>(true);
        }

        /// <summary>
        /// Here &lt;&lt;NodeId&gt;&gt; is read directly as an int, whereas the other actions parse
        /// it from a string. Failures are logged with the port's token and rethrown.
        /// </summary>
        public Task OfferToAgent(IMediaRecord mediaRecord, int actionTimeout, string agentId = null)
        {
            var tcs = new TaskCompletionSource<bool>();
            var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var nodeId = mediaRecord.GetVariableData<int>("<<NodeId>>");
            var device = GetElderixBaseDevice(Key(portDn, nodeId));

            if (device != null)
            {
                var implementation = new ConferenceAgentImplementation(device, actionTimeout);
                try
                {
                    implementation.Execute();
                    implementation.WaitOne();
                }
                catch (Exception ex)
                {
                    Logger.Log(device.LoggingToken, ex);
                    throw;
                }
                finally
                {
                    implementation.Dispose();
                }
            }
            tcs.SetResult(true);
            return tcs.Task;
        }

        /// <summary>
        /// The two string arguments are dropped.
        /// </summary>
        public Task HoldCall(IMediaRecord mediaRecord, HoldTypes holdType, string p, string d, int actionTimeout)
        {
            return HoldCall(mediaRecord, holdType, actionTimeout);
        }

        /// <summary>
        /// The hold destination is taken from the port's AgentMonitorParams. Returns false when the
        /// port is unknown and true after a successful hold. An empty destination throws
        /// InvalidOperationException, and a failure during the hold is logged and rethrown.
        /// </summary>
        public Task HoldCall(IMediaRecord mediaRecord, HoldTypes holdType, int actionTimeout)
        {
            var tcs = new TaskCompletionSource<bool>();
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portDn, nodeId));

            if (device == null)
            {
                tcs.SetResult(false);
                return tcs.Task;
            }

            var holdDestination = device.AgentMonitorParams.Value;

            if (!string.IsNullOrEmpty((holdDestination)))
            {
                var hold = new HoldImplementation(device, holdType, holdDestination, actionTimeout);
                try
                {
                    hold.Execute();
                    hold.WaitOne();

                    tcs.SetResult(true);
                    return tcs.Task;
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, device.LoggingToken, "HoldCall [Type|{0}][Dialable|{1}] Failed:\r\n{2}\r\n{3}", holdType, holdDestination, ex.Message, ex.StackTrace);
                    throw;
                }
                finally
                {
                    hold.Dispose();
                }
            }

            Logger.Log(Level.ERROR, device.LoggingToken, "HoldCall [Type|{0}] Failed - Dialable was NULL or Empty", holdType);
            throw new InvalidOperationException("Dialable was NULL or Empty");
        }

        public Task MakeCall(IMediaRecord mediaRecord, string destination, bool isExternal, int actionTimeout, string callerName, string callerNumber, bool waitForAnswer, List<string> variablesToExport, bool retryPollyEnabled = false)
        {
            var tcs = new TaskCompletionSource<bool>();

            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portDn, nodeId));

            if (device != null)
            {
                // When TryTakePort refuses, the workflow is terminated at once and no call is
                // placed; the method still returns true.
                if (!device.TryTakePort())
                {
                    device.TerminateWorkFlow("We are over licensed, abort workflow right away.");
                }
                else
                {
                    destination = destination.RemoveNonPhoneNumberDigits();

                    // Outbound ports keep the cleaned destination and the external flag on the
                    // device, next to the call they place.
                    if (device is ElderixOutboundDevice)
                    {
                        ((ElderixOutboundDevice)device).isExternal = isExternal;
                        ((ElderixOutboundDevice)device).Destination = destination;
                    }

                    var makeCall = new MakeCallImplementation(device, destination, mediaRecord, actionTimeout, callerName, callerNumber);
                    try
                    {
                        makeCall.Execute();
                        makeCall.WaitOne();
                    }
                    finally
                    {
                        makeCall.Dispose();
                    }
                }
            }

            tcs.SetResult(true);
            return tcs.Task;
        }

        public Task ValidateActiveConversation(IMediaRecord mediaRecord, TimeSpan timeout)
        {
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Returns 0 and records nothing for an empty prompt ID. Otherwise it loads the prompt,
        /// expands its members and stores the whole seconds of their total timeout in
        /// &lt;&lt;LastWavePlayedDuration&gt;&gt;. The stopwatch is restarted so the load time and
        /// the total time are logged separately.
        /// </summary>
        public int CalculatePromptDuration(IMediaRecord mediaRecord, Guid promptId, bool appendBeep)
        {
            var watch = new Stopwatch();
            watch.Start();
            var promptDuration = 0;
            if (promptId != Guid.Empty)
            {
                int promptIndex = 0;
                var debug = new System.Text.StringBuilder();
                var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                var promptHelper = mPromptPlayerFactory.PromptHelper(mediaRecord, language, mTextToSpeechProvider, RealtimeProvider, ConfigProvider);

                var prompt = promptHelper.Load(promptId);

                var memberList = mPromptPlayerFactory.PromptPlayer(mediaRecord, language, mAlarmProvider).GetMembersToPlay(false, prompt, ref debug, ref promptIndex);

                watch.Stop();
                Logger.Log(Level.INFORM, LoggingTokens.GetRedirectToken(mediaRecord),
                   "[CalculatePromptDuration] - Retrieve Prompt Time to complete: [{0} miliseconds]",
                   watch.ElapsedMilliseconds.ToString());

                watch.Restart();

                // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to
                // the even one: 12.4 s gives 12, 12.5 s gives 12 and 13.5 s gives 14.
                promptDuration = Convert.ToInt32(promptHelper.CalculatePromptTimeout(memberList).TotalSeconds);

                //Save the info in the context, so we can use it later on
                mediaRecord.UpdateVariableData("<<LastWavePlayedDuration>>", promptDuration.ToString(), false);
            }

            watch.Stop();
            Logger.Log(Level.INFORM, LoggingTokens.GetRedirectToken(mediaRecord),
                "[CalculatePromptDuration] - Time to complete: [{0} miliseconds]",
                watch.ElapsedMilliseconds.ToString());

            return promptDuration;
        }

        public void PressDTMF(IMediaRecord mediaRecord, string dtmf)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portDn, nodeId));
            if (device != null)
            {
                device.PressDTMF(dtmf);
            }
        }

        public void ListenForSilence(IMediaRecord mediaRecord, int silenceDuration)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portDn, nodeId));
            if (device != null)
            {
                // Listening is skipped when the MiAUDIO line is idle, because there is no audio to
                // watch.
                if (device.MiAUDIOPrimeLineState != ePrimeLineState.IDLE)
                {
                    using (var implementation = new ListenImplementation(device, -1, silenceDuration))
                    {
                        implementation.Execute();
                        implementation.WaitOne();
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, device.LoggingToken, "{0} - Skipping ListenForSilence because MiAUDIOPrimeLineState is IDLE", this);
                }
            }
        }

        public void WaitForAgentToAnswer(IMediaRecord mediaRecord)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portDn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portDn, nodeId));
            if (device != null)
            {
                using (var implementation = new Implementation.WaitForAgentToAnswerImplementation(device))
                {
                    implementation.Execute();
                    implementation.WaitOne();
                }
            }
        }

        /// <summary>
        /// Without forceUpdate, returns the value last stored by the 5-second poller, which starts
        /// at 0 before the first poll. With it, queries the data service now and stores the result.
        /// </summary>
        public int GetTotalPortInUseCount(bool forceUpdate)
        {
            if (forceUpdate)
            {
                // update here locally too.
                mTotalPortsInUse = InqueueDataService.GetTotalPortInUseCount();
            }
            return mTotalPortsInUse;
        }

        /// <summary>
        /// The data service is asked to take the call for this employee ID and host; if it refuses,
        /// the port is released and nothing starts. On acceptance, the port is marked as recording
        /// and the workflow starts. The call record is removed when the workflow's task ends,
        /// whatever the outcome. An exception also releases the port.
        /// </summary>
        protected void StartPreAnnounceConfigurationWorkflow(Agent agent, AgentGreetingConfiguration request)
        {
            ElderixBaseDevice device = null;

            try
            {
                device = Utilities.GetPreAnnouncePortByAgent(ElderixBaseDevices, agent, ConfigProvider);
                if (device != null)
                {
                    if (!InqueueDataService.ProcessCall(agent.EmployeeRefId.ToString(), agent.Reporting, Dns.GetHostName()))
                    {
                        //Reset Flag, since we are not handling the call anyway.
                        device.InUse = false;
                        Logger.Log(Level.INFORM, "Agent Greeting Configuration is currently being handled for employeeID {0}.", agent.EmployeeRefId);
                        return;
                    }
                    ((ElderixPreAnnounceDevice)device).AgentRecording = true;
                    ((ElderixPreAnnounceDevice)device).StartAgentConfigurationWorkflow(agent,
                        request).ContinueWith(c =>
                        {
                            //remove call from database
                            InqueueDataService.RemoveCall(agent.EmployeeRefId.ToString());
                        });
                }
            }
            catch (Exception ex)
            {
                if (device != null)
                {
                    device.InUse = false;
                }
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// The total is capped first by the licence and then by cMaxPhone. For example, 200 active
        /// ports with a licence for 150 gives 150, then 125. The alarm is cleared before the check,
        /// so it stays raised only while the count is over the licence.
        /// </summary>
        private void LoadIvrPorts()
        {
            try
            {
                // These three calls are made only for their effect; their results are discarded.
                ConfigProvider.ElderixMediaServers.AsCollectionObservable();
                EntityCache.GetDevices<Extension>();
                EntityCache.GetDevices<HuntGroup>();

                var totalIvrPorts = ConfigProvider.TotalIvrPorts;
                var runtimePorts = ConfigProvider.GetAllActiveIvrExtensions(GetAllExtTypeForServiceType()).ToList();

                mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmPortsOverLicensed, "IVR Ports Licensing");
                if (runtimePorts.Count > totalIvrPorts)
                {
                    runtimePorts = runtimePorts.Take(totalIvrPorts).ToList();
                    Logger.Log(Level.WARN, "{0} - This server is only licensed for {1} ports, taking only the first {2} port(s).", this, totalIvrPorts, totalIvrPorts);
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmPortsOverLicensed, "IVR Ports Licensing");
                }
                if (runtimePorts.Count > cMaxPhone)
                {
                    runtimePorts = runtimePorts.Take(cMaxPhone).ToList();
                    Logger.Log(Level.WARN, "{0} - This server can only register a max of [{1}] Ports.", this, cMaxPhone);
                }

                // Devices start on a background task, so Start does not wait for every port. The
                // auditor thread is started only after the last port has started.
                Task.Factory.StartNew(() =>
                {
                    Logger.Log(Level.INFORM, "{0} - Starting a total of {1} IVR port(s)...", this, runtimePorts.Count);
                    runtimePorts.ToList().ForEach(StartElderixDevice);
                    Logger.Log(Level.INFORM, "{0} - Loaded a total of {1} IVR port(s).", this, runtimePorts.Count);
                    mElderixAuditorThread.Start();
                });

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Only the upiq and hpiq services monitor queues. The initial load takes realtime voice
        /// queues that have at least one member, and starts their monitors on a background task.
        /// </summary>
        private void MonitorQueues()
        {
            try
            {
                if (!IsUPiQService() && !IsHPiQService())
                {
                    return;
                }

                Logger.Log(Level.INFORM, "Loading UPiQ/Callback queues...");

                var queues = EntityCache.GetDevices<QueueBase>(queue => queue.IsRealTime && queue.MemberIds.Count > 0).OfType<VoiceQueue>().ToList();
                if (queues != null && queues.Count > 0)
                {
                    Logger.Log(Level.INFORM, "Setting MiTAI monitors on a total of {0} queue(s)...", queues.Count);

                    Task.Factory.StartNew(() =>
                    {
                        queues.ForEach(UpdateQueueMonitor);
                    });
                }

            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// The proxy link alarm is cleared first and raised again only if Connect fails. The event
        /// handler is created before Connect, so status changes and call events from the new
        /// connection reach their subscribers. A failed Initialize is logged, and connecting is
        /// still attempted.
        /// </summary>
        private void LoadElderixDrivers()
        {
            try
            {
                var ip = ElderixConfiguration.MiTAIProxyServerIP;
                var port = ElderixConfiguration.MitaiProxyServerPort;
                mAlarmProvider.ClearAlarm(AlarmIdentifiers.MiTAILinkDown, mMitaiProxyConnectionClassifier);
                var proxyEnd = string.Format("{0}|{1}|{2}", ip, port, string.Empty);

                Logger.Log(Level.INFORM, "ElderixBaseDevice - Attempting to connect to the MiTAIProxyServer at: [{0}:{1}]", ip, port);
                try
                {
                    CallCtrlClient.Initialize(proxyEnd);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }

                CreateMiTAIProxyEventHandler();

                if (CallCtrlClient.Connect(ip, port) == false)
                {
                    Logger.Log(Level.ERROR, "ElderixBaseDevice - Failed to connect to MiTAIProxy Server, make sure MiTAIProxy server is running.");
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.MiTAILinkDown, mMitaiProxyConnectionClassifier);
                }

                // Intialize MiAudioLib
                if (MiAudioPhone.Initialize(PF_MiAUDIO_APP_TYPE.PF_MiAUDIO_TYPE_CUSTOM, Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, mExtTypeConfig.ToString()), "VWMMessagingService", 512) == false)
                {
                    Logger.Log(Level.ERROR, "{0} - Failed Initializing MiAUDIO.", this);
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmMiaudioError, "Failed To Initialize MiAUDIO");
                }
                else
                {
                    // The MiAUDIO logging level is applied only after a successful initialize,
                    // which also clears the MiAUDIO alarm.
                    var miAudioLoggingLevel = ElderixConfiguration.MiAUDIOLoggingLevel;
                    MiAudioPhone.SetLoggingLevel(miAudioLoggingLevel);
                    Logger.Log(Level.INFORM, "{0} - Successfully Initialized MiAUDIO LoggingLevel to {1}.", this, miAudioLoggingLevel.ToString());
                    mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmMiaudioError, "Failed To Initialize MiAUDIO");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void UnloadElderixDrivers()
        {
            try
            {
                CallCtrlClient.Dispose();
                MiAudioPhone.Shutdown();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Runs only with a TTS or ASR licence. The client is initialized from the entry assembly's
        /// directory. The engine is configured only if that succeeds, but stats logging starts in
        /// either case.
        /// </summary>
        private void InitializeMrcp()
        {
            if (ConfigProvider.IsLicensedForTTS || ConfigProvider.IsLicensedForASR)
            {
                MRCPClient.Initialize(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

                if (MRCPClient.Initialized)
                {
                    LoadMrcpEngine();
                    mAlarmProvider.ClearAlarm(AlarmIdentifiers.MrcpInitializationError, "MRCP Client");
                }
                else
                {
                    Logger.Log(Level.ERROR, "Raising Alarm MRCPInitializationError");
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.MrcpInitializationError, "MRCP Client");
                }

                StartLoggingMrcpStats();
            }
        }

        /// <summary>
        /// The first stats dump comes 2 minutes after start, then one every 15 minutes while mRun
        /// is true. If LogAllStats throws, the delay in the same try block is skipped and the loop
        /// runs again at once.
        /// </summary>
        private void StartLoggingMrcpStats()
        {
            Task.Run(async () =>
            {
                await Task.Delay(TimeSpan.FromMinutes(2));

                while (mRun)
                {
                    try
                    {
                        MRCPClient.LogAllStats();

                        await Task.Delay(TimeSpan.FromMinutes(15));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
            });
        }

        /// <summary>
        /// The configured SIP port that LoadMrcpEngine writes into the client configuration file.
        /// </summary>
        private static int GetMrcpClientPort()
        {
            return ElderixConfiguration.MrcpClientSipPort;
        }

        /// <summary>
        /// Collects the TTS and ASR server address and port from the sites of the media servers and
        /// writes them into the two MRCP XML files. It then reloads, unloads or leaves the MRCP
        /// client as the result requires. With reload true it is a configuration-change callback,
        /// and an unchanged configuration does not trigger a reload.
        /// </summary>
        private void LoadMrcpEngine(bool reload = false)
        {
            if (ConfigProvider.IsLicensedForTTS || ConfigProvider.IsLicensedForASR)
            {
                try
                {
                    var ttsIPAddress = string.Empty;
                    var ttsServerPort = string.Empty;
                    var loadingTTS = false;

                    var asrIPAddress = string.Empty;
                    var asrServerPort = string.Empty;
                    var loadingASR = false;

                    var siteIds = ConfigProvider.ElderixMediaServers.Query(mediaServers => mediaServers.Select(n => n.SiteRefId).Distinct().ToList());
                    // The sites are walked in list order, and each site with a usable address
                    // overwrites the values before it. If sites A and B both have TTS set, B's
                    // values are used. int.MinValue marks a port that was not set.
                    siteIds.ForEach((site) =>
                    {
                        var ms = ConfigProvider.Sites.Query(sc => sc.FirstOrDefault(s => s.ID == site));

                        if (ConfigProvider.IsLicensedForTTS && !string.IsNullOrEmpty(ms.IpAddressTTS) && ms.ServerPortTTS != int.MinValue)
                        {
                            ttsIPAddress = ms.IpAddressTTS;
                            ttsServerPort = ms.ServerPortTTS.ToString();
                        }
                        if (ConfigProvider.IsLicensedForASR && !string.IsNullOrEmpty(ms.IpAddressASR) && ms.ServerPortASR != int.MinValue)
                        {
                            asrIPAddress = ms.IpAddressASR;
                            asrServerPort = ms.ServerPortASR.ToString();
                        }
                    });

                    if (!string.IsNullOrEmpty(ttsIPAddress) && !string.IsNullOrEmpty(ttsServerPort))
                    {
                        loadingTTS = true;
                    }
                    if (!string.IsNullOrEmpty(asrIPAddress) && !string.IsNullOrEmpty(asrServerPort))
                    {
                        loadingASR = true;
                    }

                    var configChanged = false;

                    // The parent of the assembly's file path is the folder that contains it; the
                    // configuration files are looked up under its conf folder. If either file is
                    // missing, the method returns without loading or reloading anything.
                    var assemblyLocationParent = new DirectoryInfo(Assembly.GetEntryAssembly().Location).Parent;
                    if (assemblyLocationParent != null)
                    {
                        var currentDir = assemblyLocationParent.FullName;
                        var ttsConfigFile = Path.Combine(currentDir, @"conf\client-profiles\nuance.xml");
                        var clientConfigFile = Path.Combine(currentDir, @"conf\unimrcpclient.xml");
                        if (!File.Exists(ttsConfigFile) || !File.Exists(clientConfigFile))
                        {
                            Logger.Log(Level.ERROR, "[{0}] - Cannot find MRCP configuration files under {1}. Unable to configure MRCP!", this, Path.Combine(currentDir, @"conf\"));
                            return;
                        }

                        var xDocument = XElement.Load(ttsConfigFile);
                        var ttsSipSettings = xDocument.Descendants("sip-settings").Where(element => element.Attribute("id").Value == "Nuance-SIP-Settings-TTS").Descendants();
                        var ttsServerIpElement = ttsSipSettings.FirstOrDefault(n => n.Name == "server-ip");
                        if (ttsServerIpElement != null)
                        {
                            // Each element's old value is compared before it is overwritten, and
                            // the results are ORed together. When no server is configured, empty
                            // strings are written. Both files are saved only if at least one value
                            // changed.
                            configChanged |= ttsServerIpElement.Value != ttsIPAddress;
                            ttsServerIpElement.Value = ttsIPAddress;
                        }
                        var ttsServerPortElement = ttsSipSettings.FirstOrDefault(n => n.Name == "server-port");
                        if (ttsServerPortElement != null)
                        {
                            configChanged |= ttsServerPortElement.Value != ttsServerPort;
                            ttsServerPortElement.Value = ttsServerPort;
                        }

                        var asrSipSettings = xDocument.Descendants("sip-settings").Where(element => element.Attribute("id").Value == "Nuance-SIP-Settings-ASR").Descendants();
                        var asrServerIpElement = asrSipSettings.FirstOrDefault(n => n.Name == "server-ip");
                        if (asrServerIpElement != null)
                        {
                            configChanged |= asrServerIpElement.Value != asrIPAddress;
                            asrServerIpElement.Value = asrIPAddress;
                        }
                        var asrServerPortElement = asrSipSettings.FirstOrDefault(n => n.Name == "server-port");
                        if (asrServerPortElement != null)
                        {
                            configChanged |= asrServerPortElement.Value != asrServerPort;
                            asrServerPortElement.Value = asrServerPort;
                        }

                        var xClientDocument = XElement.Load(clientConfigFile);
                        var xSipAgent = xClientDocument.Descendants("sip-uac").Where(element => element.Attribute("id").Value == "SIP-Agent-1").Descendants().FirstOrDefault(n => n.Name == "sip-port");
                        if (xSipAgent != null)
                        {
                            var clientPort = GetMrcpClientPort().ToString();
                            configChanged |= xSipAgent.Value != clientPort;
                            xSipAgent.Value = clientPort;
                        }
                        if (configChanged)
                        {
                            xDocument.Save(ttsConfigFile);
                            xClientDocument.Save(clientConfigFile);
                        }

                    }

                    if (loadingTTS || loadingASR)
                    {
                        // A reload without any file change does nothing, but the first load at
                        // startup (reload false) always calls Reload.
                        if (reload == true && configChanged == false)
                        {
                            Logger.Log(Level.INFORM, "Speech configuration has not changed; Reloading MRCP is not required.");
                        }
                        else
                        {
                            // Only a failed Reload during a configuration-change reload asks for a
                            // service restart. Whether the client ends up loaded decides whether
                            // the MRCP alarm is cleared or raised.
                            if (!MRCPClient.Reload() && reload)
                            {
                                Logger.Log(Level.WARN, "*Important Notice: Service Restart is required for pending speech configuration changes to be in effect!");
                            }
                            if (MRCPClient.Loaded)
                            {
                                mAlarmProvider.ClearAlarm(AlarmIdentifiers.MrcpInitializationError, "MRCP Client");
                            }
                            else
                            {
                                Logger.Log(Level.ERROR, "Raising Alarm MRCPInitializationError");
                                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.MrcpInitializationError, "MRCP Client");
                            }
                        }
                    }
                    else if (MRCPClient.Loaded)
                    {
                        // With no speech server configured, a client that is loaded is unloaded;
                        // if the unload fails, a restart is requested in the log.
                        Logger.Log(Level.WARN, "No speech configuration is available (ASR\\TTS); Unloading MRCP is requested.");
                        if (!MRCPClient.Unload())
                        {
                            Logger.Log(Level.WARN, "*Important Notice: Service Restart is required for pending speech configuration changes to be in effect!");
                        }
                    }
                    else
                    {
                        Logger.Log(Level.WARN, "No speech configuration is available(ASR\\TTS); Loading MRCP is not required.");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.MrcpInitializationError, "MRCP Client");
                }
            }
        }

        /// <summary>
        /// Starts the workers that drain mMiTAIEventQueue, then subscribes to the connection status
        /// and call-control events. The event subscription only enqueues, so no device work runs on
        /// the client's own thread.
        /// </summary>
        private void CreateMiTAIProxyEventHandler()
        {
            try
            {
                var eventQueueThreadCount = ElderixConfiguration.MiTAIEventQueueThreadCount;
                Logger.Log(Level.INFORM, "{0} - Starting a total of {1} threads for processing MiTAIEventQueue...", this, eventQueueThreadCount);
                // The loop runs from 1 to the count inclusive; a count of 0 starts no workers, and
                // queued events are then never processed.
                for (var idx = 1; idx <= eventQueueThreadCount; idx++)
                {
                    // The second argument is the maximum stack size in bytes. These threads are
                    // not background threads, so they end only when mRun turns false.
                    new Thread(MiTaiEventsThreadWorker, 512).Start();
                }

                var connectionStatuses = Observable.FromEventPattern<Client.CallControl.ConnectionStatusEventArgs>(
                    handler => CallCtrlClient.ConnectionStatusChanged += handler,
                    handler => CallCtrlClient.ConnectionStatusChanged -= handler);
                // Offline raises the link alarm and Connected clears it; Reconnecting is only
                // logged.
                mRXMitaiConnectionStatus = connectionStatuses.Subscribe(evt =>
                {
                    try
                    {
                        switch (evt.EventArgs.ConnectionState)
                        {
                            case Client.CallControl.CallControlConnectionState.Offline:
                                Logger.Log(Level.WARN, "ElderixBaseDevice - MiTAIProxy Server is Offline.");
                                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.MiTAILinkDown, mMitaiProxyConnectionClassifier);
                                break;
                            case Client.CallControl.CallControlConnectionState.Connected:
                                Logger.Log(Level.INFORM, "ElderixBaseDevice - Successfully connected to MiTAIProxy Server.");
                                mAlarmProvider.ClearAlarm(AlarmIdentifiers.MiTAILinkDown, mMitaiProxyConnectionClassifier);
                                break;
                            case Client.CallControl.CallControlConnectionState.Reconnecting:
                                Logger.Log(Level.WARN, "ElderixBaseDevice - MiTAIProxy Server is Reconnecting.");
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                });

                var mitaiEvent = Observable.FromEventPattern<Client.CallControl.CallControlEventArgs>(
                    handler => CallCtrlClient.CallControlEventReceived += handler,
                    handler => CallCtrlClient.CallControlEventReceived -= handler).Select(evt => evt.EventArgs);

                mRXMiTAIEvents = mitaiEvent.Subscribe(arg =>
                {
                    mMiTAIEventQueue.Enqueue(arg);
                });
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Each pass processes at most one event and then sleeps 50 ms, so one worker handles at
        /// most about 20 events per second. Four workers give at most about 80 per second. Events
        /// whose key matches no port or queue are dropped. Events that take 1500 ms or more to
        /// process are logged together with the current queue depth.
        /// </summary>
        private void MiTaiEventsThreadWorker()
        {
            while (mRun)
            {
                try
                {
                    Client.CallControl.CallControlEventArgs miTAIEvent;
                    if (mMiTAIEventQueue.TryDequeue(out miTAIEvent))
                    {
                        var timer = new Stopwatch();
                        timer.Start();
                        ElderixBaseDevice device;
                        ElderixQueueDevice queue;

                        var mitaiEvent = miTAIEvent.CallControlEvent;
                        var mitaiDN = mitaiEvent.DN;
                        var mitaiNodeId = miTAIEvent.NodeID;
                        // Base devices are checked before queue monitors, so a port and a queue
                        // with the same DN and node would both be served by the port.
                        if (mElderixBaseDevices.TryGetValue(Key(mitaiDN, mitaiNodeId), out device))
                        {
                            device.ProcessMiTAIEvent(mitaiEvent);
                        }
                        else if (mElderixQueueDevices.TryGetValue(Key(mitaiDN, mitaiNodeId), out queue))
                        {
                            queue.ProcessMiTAIEvent(mitaiEvent);
                        }

                        if (timer.ElapsedMilliseconds >= 1500)
                        {
                            var mitaiProperties = string.Format("MitaiEvent: [{0}] - DN: [{1}] - Node [{2}]", mitaiEvent.EventType, mitaiDN, mitaiNodeId);
                            Logger.Log(Level.WARN, "{0} - Processing MitaiEvent took {1} ms. MiTAI [{2}]. MiTAIEventQueue [Count={3}]", this, timer.ElapsedMilliseconds, mitaiProperties, mMiTAIEventQueue.Count);
                        }
                    }
                    Thread.Sleep(50);
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
            }
        }

        /// <summary>
        /// Joins the DN and the node with a pipe. For example, "2001" and 7 give "2001|7", which is
        /// the key used by both dictionaries and every lookup.
        /// </summary>
        private static string Key(string dn, int nodeId)
        {
            return string.Format("{0}|{1}", dn, nodeId);
        }

        /// <summary>
        /// Returns null for an unknown key and logs an error; every caller in this class except
        /// SwapPrompt and OnStartInputTimerHandler checks for null.
        /// </summary>
        public ElderixBaseDevice GetElderixBaseDevice(string key)
        {
            ElderixBaseDevice device;
            mElderixBaseDevices.TryGetValue(key, out device);

            if (device == null)
            {
                Logger.Log(Level.ERROR, "Could NOT find ElderixBaseDevice DN|NodeId = [{0}]", key);
            }
            return device;
        }

        public ElderixQueueDevice GetElderixQueueDevice(string key)
        {
            ElderixQueueDevice queue;
            mElderixQueueDevices.TryGetValue(key, out queue);

            if (queue == null)
            {
                Logger.Log(Level.ERROR, "[{0}] - Could not find Queue DN|NodeID = {1}", this, key);
            }
            return queue;
        }

        /// <summary>
        /// Handles both new ports and updates to ports already loaded. A port already running with
        /// the same type is skipped. A port whose type changed is stopped, which returns its ID,
        /// and then rebuilt. A new device takes an ID from the pool, and every path that ends
        /// without storing the device puts the ID back.
        /// </summary>
        private void StartElderixDevice(Extension ext)
        {
            try
            {
                var deviceKey = Key(ext.GetDeviceID().DN, ext.GetDeviceID().NodeID);

                //handle updates...
                if (mElderixBaseDevices.ContainsKey(deviceKey))
                {
                    ElderixBaseDevice currentDevice;
                    if (mElderixBaseDevices.TryGetValue(deviceKey, out currentDevice))
                    {
                        // The old device is stopped and removed before the new one is added, so
                        // TryAdd below can store the replacement under the same key.
                        if (ext.ExtType != currentDevice.ExtType)
                        {
                            //stop current Phone and continue with loading of the new port...
                            StopElderixDevice(currentDevice.Extension);
                            Logger.Log(Level.INFORM, "{0} - ExtensionType for Device: [{1}:{2}] Changed from [{3}] to [{4}]",
                                this, ext.GetDeviceID().DN, ext.GetDeviceID().NodeID, currentDevice.ExtType.ToString(), ext.ExtType.ToString());
                        }
                        else
                        {
                            Logger.Log(this, Level.INFORM, "Skipping Device [{0} - {1}] - Already addded and should be InService.", ext.GetDeviceID().DN, ext.GetDeviceID().NodeID);
                            return;
                        }
                    }
                }

                //Dequeue an available portNumber
                int portId;
                // The pool holds 125 IDs, so a port that would be the 126th running device is
                // logged and not started.
                if (!mPortIDs.TryDequeue(out portId))
                {
                    Logger.Log(this, Level.ERROR, "Failed to find a free port ID for device [{0} - {1}] will not function", ext.GetDeviceID().DN, ext.GetDeviceID().HostAddress);
                    return;
                }

                ElderixBaseDevice device = null;
                switch (ext.ExtType)
                {
                    case ExtensionType.IvrInbound:
                    case ExtensionType.IvrCampaign:
                        device = new ElderixInboundDevice((s, i) => OnCollectedDigitReceivedCallBack(s, i), (s, i, arg3) => OnSpeechDetectedCallBack(s, i, arg3),
                            this, RealtimeProvider, InqueueDataService, mAlarmProvider, mRenvoVikDiagnostics, ext, portId);
                        break;
                    case ExtensionType.ElderixOutbound:
                        // Outbound ports need their callflow in the entity cache. Without it,
                        // device stays null and nothing is added, and the port ID already dequeued
                        // is returned to the pool.
                        var callflow = EntityCache.GetDevice<Callflow>(ext.CallflowRefId);
                        if (callflow != null)
                        {
                            device = new ElderixOutboundDevice((s, i) => OnCollectedDigitReceivedCallBack(s, i),
                                                (s, i, arg3) => OnSpeechDetectedCallBack(s, i, arg3), this,
                                                RealtimeProvider, InqueueDataService, mAlarmProvider, mRenvoVikDiagnostics, ext, portId, callflow);
                        }
                        else
                        {
                            Logger.Log(Level.ERROR, "{0} - Failed to Create ElderixOutboundDevice for Extension: [{1}] - Cannot find CallFlowRefID: [{2}] in EntityCache", this, ext.Reporting, ext.CallflowRefId);
                        }
                        break;
                    case ExtensionType.IvrUpiq:
                        device = new ElderixUpiqDevice((s, i) => OnCollectedDigitReceivedCallBack(s, i), (s, i, arg3) => OnSpeechDetectedCallBack(s, i, arg3),
                            this, RealtimeProvider, InqueueDataService, mAlarmProvider, mRenvoVikDiagnostics, ext, portId, EntityCache);
                        break;
                    case ExtensionType.IvrPreAnnounce:
                        // Pre-announce ports get only the digit callback; they take no speech
                        // callback.
                        device = new ElderixPreAnnounceDevice((s, i) => OnCollectedDigitReceivedCallBack(s, i), this, 
                            RealtimeProvider, InqueueDataService, mAlarmProvider, mRenvoVikDiagnostics, ext, portId);
                        break;
                    case ExtensionType.IvrHPiQ:
                        device = new ElderixHPiQDevice((s, i) => OnCollectedDigitReceivedCallBack(s, i), (s, i, arg3) => OnSpeechDetectedCallBack(s, i, arg3),
                            this, RealtimeProvider, InqueueDataService, mAlarmProvider, mRenvoVikDiagnostics, ext, portId, EntityCache);
                        break;
                    // The ID is put back before the throw. The catch below logs the
                    // NotSupportedException, so an unsupported type never leaves Start.
                    default:
                        mPortIDs.Enqueue(portId);
                        throw new NotSupportedException(string.Format("Extension type [{0}] not supported", ext.ExtType));
                }

                // The device is started only after it is stored, so MiTAI events for it can
                // already reach it through the dictionary. A null device or a lost TryAdd gives
                // the ID back.
                if (device != null && mElderixBaseDevices.TryAdd(deviceKey, device))
                {
                    Logger.Log(Level.INFORM, "Adding device [{0}] of type [{1}] to runtime",ext.Dialable,  ext.ExtType);
                    device.StartDevice();
                }
                else
                {
                    mPortIDs.Enqueue(portId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void StopElderixDevice(Extension ext)
        {
            try
            {
                ElderixBaseDevice device;
                if (mElderixBaseDevices.TryRemove(Key(ext.GetDeviceID().DN, ext.GetDeviceID().NodeID), out device))
                {
                    // only recycle if not released
                    if (!mPortIDs.Contains(device.PortID))
                    {
                        mPortIDs.Enqueue(device.PortID);
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, "{0} - Failed to Recycle PortID [{1}].", this, device.PortID);
                    }

                    Logger.Log(Level.INFORM, "{0} - Removing Device {1} from runTime.", this, ext.Dialable);
                    // The device is removed from the dictionary before it is stopped, so the event
                    // workers no longer route its events while it shuts down.
                    device.StopDevice();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void StopElderixDevice(QueueBase queue, IMediaServer mediaServer)
        {
            try
            {
                ElderixQueueDevice device;
                if (mElderixQueueDevices.TryRemove(Key(queue.DN, mediaServer.NodeID), out device))
                {
                    Logger.Log(Level.INFORM, "{0} - Removing MiTAI Queue Monitor from {1}-{2}.", this, queue.Name, queue.DN);
                    device.StopDevice();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Refreshes every voice queue in the configuration, not only the realtime queues with
        /// members that the initial load uses, and runs on the calling thread.
        /// </summary>
        private void UpdateAllQueueMonitors()
        {
            var queues = ConfigProvider.VoiceQueues.Query(voiceQueues => voiceQueues.OfType<VoiceQueue>().ToList());
            queues.ForEach(UpdateQueueMonitor);
        }

        private void UpdateQueueMonitor(QueueBase queue)
        {
            try
            {
                if (!IsUPiQService() && !IsHPiQService())
                {
                    return;
                }

                // Queues that fail canSetMitaiQueueMonitor get no new monitor, and no flags change
                // on an existing one.
                if (!canSetMitaiQueueMonitor(queue))
                {
                    return;
                }

                if (IsUPiQService())
                {
                    StartUPiQBasedQueueMonitor(queue);
                }
                else if (IsHPiQService())
                {
                    StartHPiQBasedQueueMonitor(queue);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// The in-queue workflow may run unless one of these holds: no workflow ID, a workflow with
        /// no XAML file name, or a workflow with connect-to-caller activities while no active UPiQ
        /// extension is on the queue's media server. A workflow ID missing from the cache only logs
        /// and leaves the flag true. Without a media server, nothing is started.
        /// </summary>
        private void StartUPiQBasedQueueMonitor(QueueBase queue)
        {
            var canInqueueWorkflowRun = true;
            var mediaServer =
                            ConfigProvider.ElderixMediaServers.Query(
                                mediaServers => mediaServers.FirstOrDefault(n => n.ID == queue.MediaServerRefId));
            if (mediaServer != null)
            {
                if (queue.FKInQueueRoutingWorkflow != Guid.Empty)
                {
                    var inqueueWorkflow = EntityCache.GetDevice<Callflow>(queue.FKInQueueRoutingWorkflow);
                    if (inqueueWorkflow != null)
                    {
                        if (!string.IsNullOrEmpty(inqueueWorkflow.XamlFileName))
                        {
                            // Reads the XAML file into the cached callflow before its activities
                            // are counted. A read error propagates to UpdateQueueMonitor, which
                            // logs it, and no monitor is started.
                            inqueueWorkflow.WorkflowData = File.ReadAllText(inqueueWorkflow.XamlFileName);
                            if (inqueueWorkflow.GetNumberOfConnectToCallerActivities() > 0)
                            {
                                if (!ConfigProvider.GetAllActiveIvrExtensions(
                                    new List<ExtensionType>() { ExtensionType.IvrUpiq }).Any(
                                        ext => ext.MediaServerRefId == queue.MediaServerRefId))
                                {
                                    Logger.Log(Level.INFORM, "{0} - QueueDevice: [{1}-{2}] Setting CanRunInqueueWorkflow to False - No UPiQ device Found on the Queue's MediaServer.", this, queue.Name, queue.DN);
                                    canInqueueWorkflowRun = false;
                                }
                            }
                        }
                        else
                        {
                            canInqueueWorkflowRun = false;
                            Logger.Log(Level.ERROR, "{0} - QueueDevice: [{1}-{2}] Setting CanRunInqueueWorkflow to False FKInQueueRoutingWorkflow != Guid.Empty, yet inqueueWorkflow.XamlFileName is EMPTY.", this, queue.DN, mediaServer.IPAddress);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, "{0} - Cannot UpdateQueue Monitor - Queue: [{1}-{2}] - Cannot find inqueueWorkflow for FKInQueueRoutingWorkflow: [{3}]", this, queue.DN, mediaServer.IPAddress, queue.FKInQueueRoutingWorkflow);
                    }
                }
                else
                {
                    Logger.Log(Level.INFORM, "{0} - QueueDevice: [{1}-{2}] Setting CanRunInqueueWorkflow to False - No InqueueWorkflow Found.", this, queue.DN, mediaServer.IPAddress);
                    canInqueueWorkflowRun = false;
                }

                if (queue.FKAgentWorkflow == Guid.Empty)
                {
                    Logger.Log(Level.INFORM, "{0} - QueueDevice: [{1}-{2}] has no configured Agent Greeting Workflow and so will use the system default.", this, queue.DN, mediaServer.IPAddress);
                }

                StartElderixDevice(queue, mediaServer, canInqueueWorkflowRun);
            }
            else
            {
                Logger.Log(Level.ERROR, "{0} - Could not update MiTAI Queue Monitor on [{1} - {2}] - Could not find Media Server.", this, queue.Name, queue.DN);
            }
        }

        /// <summary>
        /// Mirrors the UPiQ version for the HPiQ workflow and HPiQ extensions, and always passes
        /// false for the in-queue flag.
        /// </summary>
        private void StartHPiQBasedQueueMonitor(QueueBase queue)
        {
            var canHPiQWorkflowRun = true;
            var mediaServer =
                ConfigProvider.ElderixMediaServers.Query(
                    mediaServers => mediaServers.FirstOrDefault(n => n.ID == queue.MediaServerRefId));
            if (mediaServer != null)
            {
                if (queue.FKHPiQWorkflow != Guid.Empty)
                {
                    var hpiqWorkflow = EntityCache.GetDevice<Callflow>(queue.FKHPiQWorkflow);
                    if (hpiqWorkflow != null)
                    {
                        if (!string.IsNullOrEmpty(hpiqWorkflow.XamlFileName))
                        {
                            hpiqWorkflow.WorkflowData = File.ReadAllText(hpiqWorkflow.XamlFileName);
                            if (hpiqWorkflow.GetNumberOfConnectToCallerActivities() > 0)
                            {
                                if (!ConfigProvider.GetAllActiveIvrExtensions(
                                    new List<ExtensionType>() { ExtensionType.IvrHPiQ }).Any(
                                        ext => ext.MediaServerRefId == queue.MediaServerRefId))
                                {
                                    Logger.Log(Level.INFORM, "{0} - QueueDevice: [{1}-{2}] Setting CanRunHPiQWorkflow to False - No HPiQ device Found on the Queue's MediaServer.", this, queue.Name, queue.DN);
                                    canHPiQWorkflowRun = false;
                                }
                            }
                        }
                        else
                        {
                            canHPiQWorkflowRun = false;
                            Logger.Log(Level.ERROR, "{0} - QueueDevice: [{1}-{2}] Setting CanRunHPiQWorkflow to False FKHPiQWorkflow != Guid.Empty, yet HPiQWorkflow.XamlFileName is EMPTY.", this, queue.DN, mediaServer.IPAddress);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, "{0} - Cannot UpdateQueue Monitor - Queue: [{1}-{2}] - Cannot find HPiQWorkflow for FKHPiQWorkflow: [{3}]", this, queue.DN, mediaServer.IPAddress, queue.FKHPiQWorkflow);
                    }
                }
                else
                {
                    Logger.Log(Level.INFORM, "{0} - QueueDevice: [{1}-{2}] Setting CanRunHPiQWorkflow to False - No HPiQWorkflow Found.", this, queue.DN, mediaServer.IPAddress);
                    canHPiQWorkflowRun = false;
                }

                StartElderixDevice(queue, mediaServer, false, canHPiQWorkflowRun);
            }
            else
            {
                Logger.Log(Level.ERROR, "{0} - Could not update MiTAI Queue Monitor on [{1} - {2}] - Could not find Media Server.", this, queue.Name, queue.DN);
            }
        }

        /// <summary>
        /// Sets up the runtime reactions to configuration changes. Media server and site changes
        /// reload MRCP. Enabling agent greeting on a site refreshes every queue monitor, while
        /// disabling it does nothing here. Port start and stop events change the device set and
        /// then refresh all queue monitors, because their can-run flags depend on which ports
        /// exist.
        /// </summary>
        private void ListenForIvrDeviceChanges()
        {
            try
            {
                ConfigProvider.ListenForIVRDeviceChanges(GetAllExtTypeForServiceType());
                var observedProperties = new List<string> { Sites.Properties.IpAddressTTS.Name, Sites.Properties.ServerPortTTS.Name, Sites.Properties.ClientPortTTS.Name
                                                                , Sites.Properties.IpAddressASR.Name, Sites.Properties.ServerPortASR.Name, Sites.Properties.ClientPortASR.Name };
                // The first four subscriptions are not kept in fields, so Stop does not dispose
                // them and they last as long as the provider.
                ConfigProvider.ElderixMediaServers.AsCollectionObservable().Subscribe(evt =>
                {
                    LoadMrcpEngine(true);
                });
                ConfigProvider.ElderixMediaServers.AsChildPropertyObservable().Where(args => args.PropertyName == MediaServerBase.Properties.SiteRefId.Name).Subscribe(evt =>
                {
                    LoadMrcpEngine(true);
                });
                // Only speech properties of sites that own an Elderix media server are considered.
                // Throttle waits for 10 ms without a change, so a burst of edits to a site leads
                // to one reload.
                ConfigProvider.Sites.AsChildPropertyObservable().Where(p => ConfigProvider.ElderixMediaServers.Query(ms => ms.Any(s => s.SiteRefId == p.ChildElement.ID)) &&
                     observedProperties.Contains(p.PropertyName)).Throttle(TimeSpan.FromMilliseconds(10)).Subscribe(evt =>
                     {
                         LoadMrcpEngine(true);
                     });
                ConfigProvider.Sites.AsChildPropertyObservable().Where(args => args.PropertyName == Sites.Properties.IsAgentGreetingEnabled.Name).Subscribe(evt =>
                     {
                         if (evt.ChildElement.IsAgentGreetingEnabled)
                         {
                             UpdateAllQueueMonitors();
                         }
                     });

                // Starting or stopping a port can change whether a queue's workflow may run, so
                // every queue monitor is re-evaluated after each port event.
                mRXStartPort = Observable.FromEventPattern<ExtensionEventArg>(handler => ConfigProvider.StartPortEvent += handler, handler => ConfigProvider.StartPortEvent -= handler).Select(evt => evt.EventArgs).Subscribe(evt =>
                {
                    StartElderixDevice(evt.Ext);
                    UpdateAllQueueMonitors();
                });

                mRXStopPort = Observable.FromEventPattern<ExtensionEventArg>(handler => ConfigProvider.StopPortEvent += handler, handler => ConfigProvider.StopPortEvent -= handler).Select(evt => evt.EventArgs).Subscribe(evt =>
                {
                    StopElderixDevice(evt.Ext);
                    UpdateAllQueueMonitors();
                });

                mRXStartQueue = Observable.FromEventPattern<VoiceQueueEventArg>(handler => ConfigProvider.StartQueueEvent += handler, handler => ConfigProvider.StartQueueEvent -= handler).Select(evt => evt.EventArgs).Subscribe(evt =>
                {
                    UpdateQueueMonitor(evt.Queue);
                });

                // The queue's media server is looked up again to build the key; if it no longer
                // exists, the monitor is not stopped.
                mRXStopQueue = Observable.FromEventPattern<VoiceQueueEventArg>(handler => ConfigProvider.StopQueueEvent += handler, handler => ConfigProvider.StopQueueEvent -= handler).Select(evt => evt.EventArgs).Subscribe(evt =>
                {
                    var mediaServer =
                        ConfigProvider.ElderixMediaServers.Query(
                            mediaServers => mediaServers.FirstOrDefault(n => n.ID == evt.Queue.MediaServerRefId));
                    if (mediaServer != null)
                    {
                        StopElderixDevice(evt.Queue, mediaServer);
                    }
                });

                mRXContinuouslyExecuteWorkflow = Observable.FromEventPattern<ContinuouslyExecuteWorkflowEventArg>(handler => ConfigProvider.ContinuouslyExecuteWorkflowEvent += handler, handler => ConfigProvider.ContinuouslyExecuteWorkflowEvent -= handler).Select(evt => evt.EventArgs).Subscribe(evt =>
                {
                    try
                    {
                        if (evt.Ext != null)
                        {
                            Logger.Log(Level.INFORM, "{0} - Detecting change in ContinuouslyExecute:[{1}] for Port:[{2}]", this, evt.Workflow.ContinuouslyExecute, evt.Ext.Reporting);

                            // The outbound port is matched by DN only, so the first device with
                            // that DN is used on whichever node it is.
                            var outboundDevice = ElderixBaseDevices.Values.FirstOrDefault(arg => arg.Device.DN == evt.Ext.Reporting) as ElderixOutboundDevice;
                            if (outboundDevice != null)
                            {
                                outboundDevice.SetContinuouslyExecute(evt.Workflow.Name, evt.Workflow.ContinuouslyExecute);
                            }
                            else
                            {
                                Logger.Log(Level.WARN, "{0} - Failed to update PortSetting ContinuouslyExecute - Could Not find ElderixOutboundDevice DN:[{1}]", this, evt.Ext.Reporting);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Returns null for an empty prompt ID, and the play implementations receive that null. The
        /// language used is the one Helper.GetCustomerLanguageForCallBack picks for this call and
        /// prompt.
        /// </summary>
        private IList<Workflow.Common.Prompt.IPromptMemberRecording> GetPromptsToPlay(IMediaRecord mediaRecord, Guid promptId, Languages language, bool appendBeep)
        {
            IList<Workflow.Common.Prompt.IPromptMemberRecording> memberList = null;

            if (promptId != Guid.Empty)
            {
                var promptHelper = mPromptPlayerFactory.PromptHelper(mediaRecord, Helper.GetCustomerLanguageForCallBack(mediaRecord, promptId, language), mTextToSpeechProvider, RealtimeProvider, ConfigProvider);
                memberList = promptHelper.LoadMembersToPlay(mPromptPlayerFactory, mAlarmProvider, mediaRecord, promptId, appendBeep);
            }

            return memberList;
        }

        /// <summary>
        /// outbound maps to ElderixOutbound and upiq to IvrUpiq plus IvrPreAnnounce; hpiq maps to
        /// IvrHPiQ. Any other configured value, including "inbound", maps to IvrInbound plus
        /// IvrCampaign. The same list selects the ports to load and the port changes to listen for.
        /// </summary>
        private List<ExtensionType> GetAllExtTypeForServiceType()
        {
            if (IsOutboundService())
                return new List<ExtensionType>() { ExtensionType.ElderixOutbound };

            if (IsUPiQService())
                return new List<ExtensionType>() { ExtensionType.IvrUpiq, ExtensionType.IvrPreAnnounce };

            if (IsHPiQService())
                return new List<ExtensionType>() { ExtensionType.IvrHPiQ };

            return new List<ExtensionType>() { ExtensionType.IvrInbound, ExtensionType.IvrCampaign };
        }

        private void FireStartInputTimersEvent(InputTimerEventArgs args)
        {
            if (OnStartInputTimer != null)
            {
                OnStartInputTimer(this, args);
            }
            else
            {
                Logger.Log(this, Level.DEBUG, "OnStartInputTimer event has no subscribers. Ignoring request.");
            }
        }

        /// <summary>
        /// Starts the port's own input timers and then notifies the event's subscribers with
        /// &lt;&lt;WorkflowId&gt;&gt;.
        /// </summary>
        private void OnStartInputTimerHandler(IMediaRecord mediaRecord)
        {
            var nodeId = int.Parse(mediaRecord.GetVariableData<string>("<<NodeId>>"));
            var portdn = mediaRecord.GetVariableData<string>("<<PortDN>>");
            var device = GetElderixBaseDevice(Key(portdn, nodeId));

            device.StartInputTimers();

            FireStartInputTimersEvent(new InputTimerEventArgs(mediaRecord.GetVariableData<Guid>("<<WorkflowId>>")));
        }

        /// <summary>
        /// Each cycle sleeps 15 seconds first, so the first audit comes 15 seconds after the thread
        /// starts. Monitors are always re-armed, and the idle-port probe runs unless it is disabled
        /// in configuration. After Stop, the loop ends within one sleep plus the audit in progress.
        /// </summary>
        private void AuditorThread()
        {
            try
            {
                while (mRun)
                {
                    Thread.Sleep(15 * 1000);

                    // Perform Audit routines here
                    AuditMiTaiMonitorSet();

                    if (!mDisableElderixAuditor)
                    {
                        AuditMiTaiMonitorLoss();
                    }

                    // Warns when more than 100 events are waiting for the workers.
                    if (mMiTAIEventQueue.Count > 100)
                    {
                        Logger.Log(Level.WARN, "{0} - There are {1} unprocessed events in MiTAIEventQueue", this, mMiTAIEventQueue.Count);
                    }
                }
                Logger.Log(Level.WARN, "{0} - Auditor Stopping....", this);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void AuditMiTaiMonitorSet()
        {
            try
            {
                foreach (var device in mElderixBaseDevices)
                {
                    if (mRun == false) break;
                    // Re-arming happens only while the proxy link is Connected; a null monitor
                    // reference means the device has none to receive events on.
                    if (device.Value.MiTAIPhoneMonitor == null && CallCtrlClient.ConnectionState == Client.CallControl.CallControlConnectionState.Connected)
                    {
                        Logger.Log(Level.INFORM, "{0} - Auditor - Detected MiTAI Phone Monitor not set on Port [{1}] - Setting MiTAI Phone Monitor.", this, device.Value.Device.DN);
                        device.Value.SetMiTAIPhoneMonitor();
                    }
                }

                foreach (var queue in mElderixQueueDevices)
                {
                    if (mRun == false) break;
                    if (queue.Value.MiTAIQueueMonitor == null && CallCtrlClient.ConnectionState == Client.CallControl.CallControlConnectionState.Connected)
                    {
                        Logger.Log(Level.INFORM, "{0} - Auditor - Detected MiTAI Queue Monitor not set on Queue [{1}] - Setting MiTAI Queue Monitor.", this, queue.Value.Queue.DN);
                        queue.Value.SetMiTAIQueueMonitor();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Probes ports that look idle but have been silent too long, one port at a time. A port is
        /// probed only if it is not suspended, both line states are IDLE, the link is Connected,
        /// and no event has come for AuditInactivityPortTime minutes. With 10 minutes configured, a
        /// port quiet for 12 minutes is probed and one quiet for 8 is skipped.
        /// </summary>
        private void AuditMiTaiMonitorLoss()
        {
            try
            {
                foreach (var device in mElderixBaseDevices)
                {
                    if (mRun == false) break; 
                    if (device.Value.IsAuditSuspended || device.Value.MiTAILineState != eLineState.IDLE || device.Value.MiAUDIOPrimeLineState != ePrimeLineState.IDLE || CallCtrlClient.ConnectionState != Client.CallControl.CallControlConnectionState.Connected)
                    {
                        continue;
                    }

                    if (DateTime.Now.Subtract(device.Value.LastMiTAIEventReceivedAt) < TimeSpan.FromMinutes(Properties.Settings.Default.AuditInactivityPortTime))
                    {
                        continue;
                    }

                    Logger.Log(Level.INFORM, device.Value.LoggingToken, "{0} - Auditing Started - Port has been IDLE for [{1}] min.", this, Properties.Settings.Default.AuditInactivityPortTime);

                    // The listener is attached before the cancel is pressed, so the LINE_RESERVED
                    // or LINE_IDLE reply cannot be missed. If no reply comes within 5 seconds, the
                    // timeout path resets the port's phone monitor. Both paths set
                    // mAuditWaitSignal.
                    var disposable = Observable.FromEventPattern<Client.CallControl.CallControlEventArgs>(
                            handler => CallCtrlClient.CallControlEventReceived += handler,
                            handler => CallCtrlClient.CallControlEventReceived -= handler)
                        .Where(evt => evt.EventArgs.NodeID == device.Value.Device.NodeID && evt.EventArgs.CallControlEvent.DN == device.Value.Device.DN)
                        .Where(evt => evt.EventArgs.CallControlEvent.EventType == jaltaRen.CallControl.Events.EventType.LINE_RESERVED || evt.EventArgs.CallControlEvent.EventType == jaltaRen.CallControl.Events.EventType.LINE_IDLE)
                        .Timeout(TimeSpan.FromSeconds(5))
                        .Subscribe(evt =>
                        {
                            mAuditWaitSignal.Set();
                            Logger.Log(Level.INFORM, device.Value.LoggingToken, "{0} - Auditing has yielded the expected MiTAI Events.", this);
                        }, ex =>
                        {
                            try
                            {
                                Logger.Log(Level.ERROR, device.Value.LoggingToken, "{0} - Auditor Timed out after [{1} secs] - Last MiTAI Event was received at: [{2}]", this, 5, device.Value.LastMiTAIEventReceivedAt);
                                device.Value.ResetMiTAIPhoneMonitor();
                            }
                            catch (Exception exc)
                            {
                                Logger.Log(exc);
                            }
                            finally
                            {
                                mAuditWaitSignal.Set();
                            }
                        });
                    device.Value.PressPrimeLineCancel();
                    // Blocks this thread until the listener signals, so each probe takes at most
                    // about 5 seconds, and the subscription is disposed before the next port.
                    mAuditWaitSignal.WaitOne();
                    disposable.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void UpdateTotalPortsInUse()
        {
            // The loop blocks with Thread.Sleep, so it holds a thread-pool thread while mRun is
            // true and refreshes the count every 5 seconds. A failed query keeps the previous
            // value.
            Task.Factory.StartNew(() =>
            {
                while (mRun)
                {
                    try
                    {
                        // get count of ports used by all services from data server.
                        mTotalPortsInUse = InqueueDataService.GetTotalPortInUseCount();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }

                    Thread.Sleep(1000 * 5);
                }
            });
        }

        /// <summary>
        /// For the upiq service: when an agent's CurrentState becomes Idle, any in-use pre-announce
        /// port serving that agent's DN has its call cleared.
        /// </summary>
        private void SubscribeAgentStateMonitor()
        {
            RealtimeProvider.AgentStates.AsChildPropertyObservable()
                .Where(prop => prop.PropertyName == "CurrentState")
                .Select(args => args.ChildElement)
                .Subscribe(agt =>
                {
                    try
                    {
                        Logger.Log(Level.DEBUG, "{0} - Received AgentState - AgentDN: [{1}] - State: [{2}]", this, agt.AgentReporting, agt.CurrentState);
                        if (agt.CurrentState == jaltaRen.Application.Data.RealTime.Statistics.CurrentState.Idle)
                        {
                            // just in case IDLE state is received before preannounce. 
                            var preAnnounceDevice = ElderixBaseDevices.Values.Where(device => device.InUse && device.ExtType == ExtensionType.IvrPreAnnounce).FirstOrDefault(device => ((ElderixPreAnnounceDevice)device).AgentDN == agt.AgentReporting);
                            if (preAnnounceDevice != null)
                            {
                                Logger.Log(Level.INFORM, "{0} - AgentGreeting Port: [{1}] aborting PreAnnounce on AgentDN: [{2}] - AgentState is IDLE.", this, preAnnounceDevice.Device.DN, agt.AgentReporting);
                                preAnnounceDevice.ClearCall();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                });
        }

        /// <summary>
        /// Runs on each data-server connect. For the hpiq service, every port's state is
        /// republished: Busy if InUse, otherwise Idle, with the current call ID or null. Other
        /// services do nothing.
        /// </summary>
        private void AuditPortUsage(object sender, EventArgs e)
        {
            if (IsHPiQService())
            {
                foreach (var device in mElderixBaseDevices)
                {
                    InqueueDataService.UpdateHPiQPort(
                        new HPiQArgs(HPiQAction.Update, device.Value.NodeID, device.Value.Extension.Dialable,
                            device.Value.InUse ? HPiQState.Busy : HPiQState.Idle, device.Value.CallId?.ID));
                }
            }
        }

        /// <summary>
        /// An empty DN is ignored. A port that is shutting down is sent with the AddRemove action;
        /// otherwise it is updated; either way its state is Idle.
        /// </summary>
        public void RemoveBusyHPiQPort(int nodeId, string portDn, bool portShuDown)
        {
            if (!string.IsNullOrEmpty(portDn))
            {
                InqueueDataService.UpdateHPiQPort(new HPiQArgs(portShuDown ? HPiQAction.AddRemove : HPiQAction.Update, nodeId, portDn, HPiQState.Idle));
            }
        }

        /// <summary>
        /// Always throws, so callers that hit an idle port stop at the call and skip the rest of
        /// their action.
        /// </summary>
        public void RaiseInvalidCallSessionException(string port)
        {
            Logger.Log(Level.WARN, "{0} - Raising InvalidCallSession Exception - DN: [{1}] is IDLE.", this, port);
            throw new MediaProviderInvalidCallSessionException("Invalid Call Session - CallState is IDLE");
        }

        /// <summary>
        /// For upiq, a monitor is allowed when the in-queue workflow has its validation rule
        /// enabled, or when the site has agent greeting and the agent workflow has its validation
        /// rule enabled. For hpiq, the HPiQ workflow's validation rule decides. Any other service,
        /// or an exception, gives false.
        /// </summary>
        public bool canSetMitaiQueueMonitor(QueueBase queue)
        {
            bool result = false;
            try
            {
                // UPiQ Port is required! regardless of CallbackQueue\Inqueue.
                if (IsUPiQService())
                {
                    if (isInQueueWorkflowValidationRuleEnabled(queue))
                    {
                        result = true;
                    }
                    else if (isAgentGreetingEnabledOnSite(queue) && isAgentWorkflowValidationRuleEnabled(queue))
                    {
                        result = true;
                    }
                }
                else if (IsHPiQService())
                {
                    if (isHPiQWorkflowValidationRuleEnabled(queue))
                    {
                        Logger.Log(Level.INFORM, "************ HPiQ Workflow Detected for QueueName: [{0}] - QueueDN: [{1}] on Node: [{2}] ************", queue.Name, queue.DN, queue.NodeName);
                        result = true;
                    }
                    else
                    {
                        Logger.Log(Level.WARN, "************ HPiQ Workflow NOT Detected for QueueName: [{0}] - QueueDN: [{1}] on Node: [{2}] ************", queue.Name, queue.DN, queue.NodeName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return result;
        }

        /// <summary>
        /// Defaults to true when the queue's site is not found. If SingleOrDefault throws because
        /// more than one site has the ID, the exception is logged and the result is also true.
        /// </summary>
        public bool isAgentGreetingEnabledOnSite(QueueBase queue)
        {
            bool result = true;
            try
            {
                var site = ConfigProvider.Sites.Query(sites => sites.SingleOrDefault(s => s.ID == queue.SiteRefId));
                if (site != null)
                {
                    result = site.IsAgentGreetingEnabled;
                    if (result == false)
                    {
                        Logger.Log(Level.WARN, "{0} - AgentGreeting for site [{1}] is Not Enabled - QueueName: [{2}] - QueueDN: [{3}]", this, site.Name, queue.Name, queue.DN, queue.NodeName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns the agent workflow's EnableValidationRule. The result is false when the ID is
        /// empty, when the callflow is not in the cache, or on an exception.
        /// </summary>
        public bool isAgentWorkflowValidationRuleEnabled(QueueBase queue)
        {
            bool result = false;
            try
            {
                if (queue.FKAgentWorkflow != Guid.Empty)
                {
                    var agentWorkflow = EntityCache.GetDevice<Callflow>(queue.FKAgentWorkflow);
                    if (agentWorkflow != null)
                    {
                        result = agentWorkflow.EnableValidationRule;
                        if (result == false)
                        {
                            Logger.Log(Level.WARN, "{0} - AgentWorkflow Validation is Not Enabled - QueueName: [{1}] - QueueDN: [{2}] on Node: [{3}].", this, queue.Name, queue.DN, queue.NodeName);
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, "{0} - AgentWorkflow Guid is Empty - QueueName: [{1}] - QueueDN: [{2}] on Node: [{3}].", this, queue.Name, queue.DN, queue.NodeName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return result;
        }

        /// <summary>
        /// Same rule for the in-queue routing workflow: false when the ID is empty, the callflow is
        /// missing or an exception occurs, and otherwise its EnableValidationRule.
        /// </summary>
        public bool isInQueueWorkflowValidationRuleEnabled(QueueBase queue)
        {
            bool result = false;
            try
            {
                if (queue.FKInQueueRoutingWorkflow != Guid.Empty)
                {
                    var inqueueWorkflow = EntityCache.GetDevice<Callflow>(queue.FKInQueueRoutingWorkflow);
                    if (inqueueWorkflow != null)
                    {
                        result = inqueueWorkflow.EnableValidationRule;
                        if (result == false)
                        {
                            Logger.Log(Level.WARN, "{0} - InQueueWorkflow Validation is Not Enabled - QueueName: [{1}] - QueueDN: [{2}] on Node: [{3}].", this, queue.Name, queue.DN, queue.NodeName);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.WARN, "{0} - InQueueWorkflow is NULL - QueueName: [{1}] - QueueDN: [{2}] on Node: [{3}].", this, queue.Name, queue.DN, queue.NodeName);
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, "{0} - InQueueWorkflow Guid is Empty - QueueName: [{1}] - QueueDN: [{2}] on Node: [{3}].", this, queue.Name, queue.DN, queue.NodeName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return result;
        }

        /// <summary>
        /// Same rule for the HPiQ workflow. An empty ID returns false without logging.
        /// </summary>
        public bool isHPiQWorkflowValidationRuleEnabled(QueueBase queue)
        {
            bool result = false;
            try
            {
                if (queue.FKHPiQWorkflow != Guid.Empty)
                {
                    var hpiqWorkflow = EntityCache.GetDevice<Callflow>(queue.FKHPiQWorkflow);
                    if (hpiqWorkflow != null)
                    {
                        result = hpiqWorkflow.EnableValidationRule;
                        if (result == false)
                        {
                            Logger.Log(Level.WARN, "{0} - HPiQWorkflow Validation is Not Enabled - QueueName: [{1}] - QueueDN: [{2}] on Node: [{3}].", this, queue.Name, queue.DN, queue.NodeName);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.WARN, "{0} - HPiQWorkflow is NULL - QueueName: [{1}] - QueueDN: [{2}] on Node: [{3}].", this, queue.Name, queue.DN, queue.NodeName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return result;
        }
    }
}
