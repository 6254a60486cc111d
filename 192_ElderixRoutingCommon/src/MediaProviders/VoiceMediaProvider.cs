/*
 * Base for voice media providers. It holds the services handed to the constructor, a run flag set
 * by Start and cleared by Stop, and outbound dialers keyed by media server. Dialers are built from
 * a server's outbound routing workflow. When a tracked workflow instance leaves the idle states,
 * the callback drops its map entry and asks for the next outbound workflow to be evaluated with
 * wfCompleted set. Lookup helpers turn a call ID, media record or bus message into a conversation
 * through the conversation manager. The two callback-submission paths share one static lock and a
 * runtime flag on the media record, so once either has filed a request for a call the other
 * returns early.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Reflection;
using System.Configuration;
using System.Collections.Concurrent;
using System.Activities;
using MassTransit;
using jaltaRen.Common;
using jaltaRen.Threading;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using Elderix.PlatformGateway;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.Prompts;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.TextToSpeech;

namespace Elderix.Routing.Common.MediaProviders
{
    public abstract partial class VoiceMediaProvider : BaseMediaProvider, IMediaProvider,
        Consumes<AgentHoldWorkItemResponse>.All,
        Consumes<AgentRemoveHoldResponseWorkItem>.All,
        Consumes<AgentGreetingConfiguration>.All,
        Consumes<CloseConversationRequest>.Context
    {
        /// <summary>The router asks each provider before it shuts down; a voice provider holds nothing back, as the multimedia ones.</summary>
        public virtual bool CanShutdown
        {
            get { return true; }
        }

        #region Protected Members

        #region Common Registered Values

        /// <summary>
        /// Constants are fixed when compiled and shared by every derived provider; the instance
        /// fields below hold fixed text too but are set per object.
        /// </summary>
        protected const string SILENT_MONITOR = "SilentMonitor_";
        protected const string MONITORED_CALL_ID = "MonitoredCallId";
        protected const string SILENT_MONITOR_KEY = "SilentMonitorKey";

        /// <summary>
        /// Public static so code outside the provider hierarchy can read and write the same runtime
        /// keys.
        /// </summary>
        public static readonly string RequestReason = "RequestReason";
        public static readonly string QueuedCallId = "QueuedCallId";

        /// <summary>
        /// These keys are matched by their text, so a changed value must also change wherever that
        /// text is used. Field names do not always equal their text: InviteIntitator holds
        /// "InviteInitiator".
        /// </summary>
        protected readonly string InProgressTransferring = "InProgress_Transferring";
        protected readonly string AgentIdOnHold = "AgentIdOnHold";
        protected readonly string BlindTransferFromPhone = "BlindTransferFromPhone";
        protected readonly string PlayAudioToSelf = "PlayAudioToSelf";
        protected readonly string PreviousConversationState = "PreviousConversationState";
        protected readonly string CustomerCallLeg = "CustomerCallLeg";
        protected readonly string TransferringStateTag = "TransferringState";
        protected readonly string AgentPeformingTransfer = "AgentPeformingTransfer";
        protected readonly string IsConsultingDeviceDialPlan = "IsConsultingDeviceDialPlan";
        protected readonly string BlindTransferToIVR = "BlindTransferToIVR";
        protected readonly string InviteIntitator = "InviteInitiator";
        protected readonly string RequestHelpState = "RequestHelpState";
        protected readonly string REQUESTHELP_CALL_ID = "REQUESTHELP_CALL_ID";
        protected readonly string ActiveCallLeg = "ActiveCallLeg";
        protected readonly string ConsultationFromPhoneCallLeg = "ConsultationFromPhoneCallLeg";
        protected readonly string ConsultationFromAgentCallLeg = "ConsultationFromAgentCallLeg";

        #endregion

        #region Managers

        /// <summary>
        /// Assigned once in the constructor. Only the prompt player factory is checked for null;
        /// the others are stored as given.
        /// </summary>
        protected readonly IReportingProvider mReportingProvider;
        protected readonly IWorkflowProvider mWorkflowProvider;
        protected readonly IRealtimeProvider mRealtimeProvider;
        protected readonly IAlarmProvider mAlarmProvider;
        protected readonly IPromptPlayerFactory mPromptPlayerFactory;
        protected readonly ITextToSpeechProvider mTextToSpeechProvider;
        protected readonly IServiceBus mServiceBus;
        protected readonly IObservableEntityCache mEntityCache;
        protected readonly IInqueueDataService mInqueueDataService;
        protected readonly IRenvoVikDiagnostics mRenvoVikDiagnostics;

        #endregion Managers

        #region Outbound Dialer

        /// <summary>
        /// Provides synchronization between all media providers, only one media provider should be starting/stopping outbound workflows per site
        /// </summary>
        protected readonly object mSyncOutboundWfStart;
        /// <summary>
        /// Built in the constructor from this object's ToString, so the prefix carries whatever the
        /// concrete provider reports as its text.
        /// </summary>
        protected readonly string cOutboundDialerLogPrefix;

        /// <summary>
        /// One dialer per media server ID. AddOutboundDialer uses TryAdd, which keeps any dialer
        /// already stored for that server; RemoveOutboundDialer deletes the entry.
        /// </summary>
        protected readonly ConcurrentDictionary<Guid, OutboundDialer> mOutbountDialers;

        /// <summary>Set while the provider runs (Start to Stop); calls that arrive outside it are refused.</summary>
        protected bool mRun;

        // Maps workflow instance IDs to media servers so we know which dialer to take action on when the outbound call workflow finishes.
        // This map associates a workflow instance ID with a media server device ID.
        protected readonly ConcurrentDictionary<Guid, Guid> mOutboundWorkflowMap;

        #endregion Outbound Dialer

        /// <summary>
        /// The lower-cased DNS host name, read once. It forms the second half of the media server
        /// alarm classifier.
        /// </summary>
        protected string HostName { get; private set; }

        /// <summary>
        /// Reads the setting on every access and clamps it at zero. For example, -5 gives 0, 0
        /// gives 0 and 30 gives 30.
        /// </summary>
        protected int mThrottleCallBackDelayInSeconds
        {
            get
            {
                int delay = Properties.Settings.Default.ThrottleCallBackDelayInSeconds;
                if (delay <= 0)
                {
                    return 0;
                }
                return delay;
            }
        }

        #endregion Protected Members

        #region Private Members

        /// <summary>
        /// Resolved once in the constructor through the fallback chain there.
        /// </summary>
        private readonly string mProcessName;
        private List<IPAddress> mAddressList;
        /// <summary>
        /// Static, so abandon and subroutine-hangup submissions are serialized across every
        /// provider instance in the process, not only within one object.
        /// </summary>
        private static readonly object mAbandonCallbackLock = new object();
        private static readonly object mInboundCallbackLock = new object();

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Runs once per process, before the first instance or static member of this type is used,
        /// so the thread minimum applies to every derived provider.
        /// </summary>
        static VoiceMediaProvider()
        {
            int minimumThreads = 350;
            ThreadingHelper.SetMinimumThreads(minimumThreads);
            Logger.Log(Level.Debug, "Setting minimum number of thread pools to: [{0}]", new object[] { minimumThreads });
        }

        /// <summary>
        /// The base constructor runs first with the config provider, conversation manager, router
        /// and case helper; only the fields below are set here.
        /// </summary>
        protected VoiceMediaProvider(IConfigProvider configProvider, 
            IReportingProvider reportingProvider, 
            IWorkflowProvider workflowProvider, 
            IRealtimeProvider realtimeProvider,
            IAlarmProvider alarmProvider, 
            IPromptPlayerFactory promptPlayerFactory, 
            ITextToSpeechProvider textToSpeechProvider,
            IInqueueDataService inqueueDataService,
            IConversationRouter conversationRouter,
            IServiceBus serviceBus,
            IObservableEntityCache entityCache,
            IConversationMgr conversationMgr,
            ICaseHelper caseHelper,
            IRenvoVikDiagnostics renvoVikDiagnostics) : base(configProvider, 
                                                            conversationMgr,
                                                            conversationRouter,
                                                            caseHelper)
        {
            // The only argument that is checked. Any other dependency passed as null is stored and
            // fails only when first used.
            if (promptPlayerFactory == null)
            {
                throw new ArgumentNullException("promptPlayerFactory");
            }

            mPromptPlayerFactory = promptPlayerFactory;
            mTextToSpeechProvider = textToSpeechProvider;
            mReportingProvider = reportingProvider;
            mWorkflowProvider = workflowProvider;
            mRealtimeProvider = realtimeProvider;
            mAlarmProvider = alarmProvider;
            // Lower-casing keeps the alarm classifier in one form no matter how the OS reports the
            // host name.
            HostName = Dns.GetHostName().ToLower();
            mInqueueDataService = inqueueDataService;
            mServiceBus = serviceBus;
            mEntityCache = entityCache;
            mRenvoVikDiagnostics = renvoVikDiagnostics;
            mSyncOutboundWfStart = new object();
            mOutbountDialers = new ConcurrentDictionary<Guid, OutboundDialer>();
            // The interpolation calls this.ToString() while the constructor is still running.
            cOutboundDialerLogPrefix = $"{this} - [OutboundDialer] - ";
            mOutboundWorkflowMap = new ConcurrentDictionary<Guid, Guid>();

            // Grab process name from config file, if it exists (will exist when running as a windows service, will not exist when running in the debugger)
            string processName = ConfigurationManager.AppSettings["AppName"];
            // Fallback order is the AppName app setting, then the entry assembly's simple name,
            // then the OS process name. An empty setting counts as missing.
            if (string.IsNullOrEmpty(processName))
            {
                // Attempt to get entry assembly
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                // GetEntryAssembly can return null, for example when the process was not started
                // from a managed executable.
                if (entryAssembly != null)
                {
                    // Assembly name (if the app is a windows service) includes the .EXE extension, use name instead
                    processName = entryAssembly.GetName().Name;
                }
                else
                {
                    // The last resort when there is neither a setting nor an entry assembly.
                    processName = Process.GetCurrentProcess().ProcessName;
                }
            }
            mProcessName = processName;
        }

        #endregion Constructors

        #region Abstract Members

        /// <summary>
        /// Derived providers map a media string to their media server object.
        /// </summary>
        protected abstract MediaServerBase FetchMediaServer(string media);

        protected abstract bool IsSupportedAgentMediaType(NodeTypes mediaType);

        protected abstract void StartPreAnnounceConfigurationWorkflow(MediaServerBase mediaServer, Agent agent, ExecutingWorkflow executingWorkflow, AgentGreetingConfiguration request);

        #endregion Abstract Members

        #region Public Members
        
        /// <summary>
        /// This allow the Concrete class to return the mContext in case an external class needs access (ex: need to reconfigure call resource during a transfer).
        /// </summary>
        /// <returns></returns>
        public virtual IPlatformConnection GetPlatformConnection()
        {
            // The base returns null, so callers must handle null for any provider that does not
            // override this.
            return null;
        }
        
        #endregion Public Members

        #region Virtual Members

        /// <summary>
        /// Completes synchronously: the flag is set before the returned task finishes, and the
        /// awaited FromResult only gives the async method something to await.
        /// </summary>
        public override async Task Start()
        {
            mRun = true;
            await Task.FromResult(0);
        }

        /// <summary>Clears the run flag; providers stop their own platform.</summary>
        public override void Stop()
        {
            mRun = false;
        }

        /// <summary>The AlwaysRun (ContinuouslyExecute) value cached in the dialer of this workflow; false when it has none.</summary>
        protected bool GetCachedAlwaysRunVal(Guid workflowId)
        {
            // Linear scan over all dialers. If two servers share the same workflow, the first one
            // enumerated wins, and the enumeration order of ConcurrentDictionary is not defined.
            var dialer = mOutbountDialers.Values.FirstOrDefault(d => d.Workflow != null && d.Workflow.ID == workflowId);
            return dialer != null && dialer.ContinuouslyExecute;
        }

        #region Outbound Dialer Methods

        /// <summary>
        /// Removing a server that has no dialer does nothing and logs nothing. Any exception, such
        /// as from a null server, is logged and not rethrown.
        /// </summary>
        public void RemoveOutboundDialer(MediaServerBase ms)
        {
            try
            {
                OutboundDialer oldDialer;
                if (mOutbountDialers.TryRemove(ms.ID, out oldDialer))
                {
                    Logger.Log(this, Level.Debug, "OutboundDialer - Successfully removed outbound dialer for media server: [{0}]",
                                                new object[] { ms.Name });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        #endregion Outbound Dialer Methods

        #endregion Virtual Members

        #region Private Methods
        
        /// <summary>
        /// Grabs the CallSession using the CallId found in the Media Record, locks CallSession if lockConversation is true
        /// </summary>
        protected IAcdConversation GetCallSession(IMediaRecord mediaRecord, bool lockConversation = false)
        {
            // A record without <<CallID>> yields null or empty here, which the string overload
            // turns into a null result.
            string callId = mediaRecord.GetVariableData<string>("<<CallID>>");
            return GetCallSession(callId, lockConversation);
        }

        /// <summary>
        /// Grabs the CallSession for the given callId, locks CallSession if lockConversation is true
        /// </summary>
        protected IAcdConversation GetCallSession(string callId, bool lockConversation = false)
        {
            // A null or empty ID returns null without asking the conversation manager.
            if (!string.IsNullOrEmpty(callId))
            {
                return mConversationMgr.GetConversation(callId, lockConversation);
            }

            return null;
        }

        /// <summary>
        /// Grabs the CallSession using the CallSession.CallId property of the passed in Call Session
        /// </summary>
        private IAcdConversation GetCallSession(IAudioVideoCallSession callSession)
        {
            return mConversationMgr.GetConversation(callSession);
        }

        // #1159066 - Support agent taking call from agent-wrapup when agent-wrapup manager is the entry point
        private IAcdConversation GetConversationFromMessage(ServiceBusMessage message, bool lockConversation = false)
        {
            // Lookup order: the message ID as a call ID; then the agent conversations filed under
            // that ID; and finally a match on the message itself with an empty Guid.
            IAcdConversation cs = GetCallSession(message.MessageID, lockConversation);
            if (cs == null)
            {
                var agentConversations = mConversationMgr.GetAllAgentConversations(message.MessageID);
                // Descending order on a bool puts true first, so a parked conversation is
                // preferred. With two agent conversations where only the second is parked, the
                // second is picked. Ties keep the manager's order.
                var agentConversationsWithCallPaused = agentConversations.OrderByDescending(c => c.VoiceConversationSession.IsParked);

                cs = agentConversationsWithCallPaused.FirstOrDefault();

                // No agent conversation either: fall back to resolving by the whole message.
                // Otherwise the winner is fetched again by its ID so the requested lock state
                // applies.
                if (cs == null)
                {
                    cs = mConversationMgr.GetConversation(message, Guid.Empty, lockConversation);
                }
                else
                {
                    // grab conversation to sure correct lock state
                    cs = mConversationMgr.GetConversation(cs.ConversationId, lockConversation);
                }
            }

            return cs;
        }

        /// <summary>
        /// Returns true only when the file exists. The same classifier raises or clears the
        /// missing-file alarm, so a later valid check clears an earlier alarm for that classifier.
        /// Exceptions are logged and give false.
        /// </summary>
        private bool IsValidAudioPath(string path, string classifier, IAlarmProvider alarmProvider)
        {
            bool isValidAudioPath = false;

            try
            {
                // File.Exists also returns false for a null or empty path or one the process
                // cannot reach, so each of those raises the alarm.
                if (!File.Exists(path) || string.IsNullOrEmpty(path))
                {
                    // #311908 - Add Missing Audio File MWA to raise this alarm to operator
                    alarmProvider.RaiseAlarm(AlarmIdentifiers.VwmMissingAudioFile, classifier);
                    Logger.Log(this, Level.Error, "Raising MissingAudioFile Alarm - Audio Path: [{0}]", new object[] { path });
                }
                else
                {
                    alarmProvider.ClearAlarm(AlarmIdentifiers.VwmMissingAudioFile, classifier);
                    isValidAudioPath = true;
                }
            }
            catch(Exception ex)
            {
                Logger.Log(this, ex);
            }

            return isValidAudioPath;
        }

        /// <summary>
        /// Builds a dialer from the server's outbound routing workflow. A workflow missing from the
        /// entity cache adds nothing and logs an error.
        /// </summary>
        private void AddOutboundDialer(MediaServerBase ms)
        {
            try
            {
                Callflow workflow = mEntityCache.GetDevice<Callflow>(ms.OutboundRoutingWorkflowRefID);
                if (workflow != null)
                {
                    // TryAdd does not replace a dialer already present for this server ID.
                    mOutbountDialers.TryAdd(ms.ID, new OutboundDialer(workflow));
                    Logger.Log(this, Level.Debug, "OutboundDialer - Successfully added outbound dialer for media server: [{0}] - Workflow: [{1}] - SimultaneousCalls: [{2}] - ContinuouslyExecute: [{3}]",
                                                new object[] { ms.Name, workflow.Name, workflow.SimultaneousCalls, workflow.ContinuouslyExecute });
                }
                else
                {
                    Logger.Log(this, Level.Error, "Failed to add outbound dialer - Workflow is NULL");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }
        
        /// <summary>
        /// Receives workflow state changes for outbound instances. Only states other than Idle and
        /// PersistableIdle count as finished.
        /// </summary>
        private void WorkflowStateChangedCallBack(WorkflowState cause, WorkflowApplicationEventArgs args)
        {
            try
            {
                Logger.Log(this, Level.Debug, "Workflow state changed: [{0}] - InstanceId: [{1}]", new object[] { cause.ToString(), args.InstanceId });
                if (cause != WorkflowState.Idle && cause != WorkflowState.PersistableIdle)
                {
                    Guid mediaServerDeviceId;
                    // TryRemove makes each instance trigger evaluation at most once, even if
                    // several non-idle states arrive for it. Unknown instances are ignored.
                    if (mOutboundWorkflowMap.TryRemove(args.InstanceId, out mediaServerDeviceId))
                    {
                        MediaServerBase ms = mEntityCache.GetDevice<MediaServerBase>(mediaServerDeviceId);
                        Logger.Log(this, Level.Debug, "Outbound Workflow Completed on media server [{0}]. Workflow InstanceId [{1}]", new object[] { ms.Name, args.InstanceId });
                        // Evaluate the outbound call workflow to start
                        EvaluateOutboundWfToStart(ms, GetDialerForMediaServer(ms), wfCompleted: true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Files a callback when a caller hangs up inside a callback subroutine. This uses the same
        /// static lock and the same &lt;&lt;CallbackWasSubmitted&gt;&gt; flag as the abandon path.
        /// </summary>
        private void SubmitCallbackRequestOnCallbackInboundSubroutineHangup(IAcdConversation item)
        {
            try
            {
                lock (mAbandonCallbackLock)
                {
                    // The flag is read and later set inside the same lock, so this path and the
                    // queue-abandon path cannot both pass the check for one call.
                    var callbackAlreadySubmitted = item.MediaRecord.GetVariableData<bool>("<<CallbackWasSubmitted>>");
                    Log(Level.Debug, item, "SubmitCallbackRequestOnCallbackInboundSubroutineHangup - Runtime variable <<CallbackWasSubmitted>> is {0} - CallId {1}", callbackAlreadySubmitted, item.ConversationId);
                    if (callbackAlreadySubmitted)
                    {
                        // If we already submitted a callback request, it is too late to submit another one now
                        return;
                    }

                    string clientNumber = item.MediaRecord.GetVariableData<string>("<<CallbackClientNumber>>");
                    // An empty number and the text "0" are both treated as having no callback
                    // number.
                    if (string.IsNullOrEmpty(clientNumber) || clientNumber == "0")
                    {
                        Log(Level.Warning, item, "CallId [{0}] will NOT be submitted as a callback as the there is no client number [{1}]", item.ConversationId, clientNumber);
                        return;
                    }

                    Log(Level.Debug, item, "Caller has hung up while in a workflow and <<CallbackClientNumber>> is set to [{0}-{1}]", clientNumber, item.ConversationId);
                    Guid siteId = item.MediaRecord.GetVariableData<Guid>("<<SiteId>>");
                    string ani = item.MediaRecord.GetVariableData<string>("<<ANI>>");

                    // If the site is unknown, we're not likely to be able to read the callback settings - don't submit a request
                    Sites site = mEntityCache.GetDevice<Sites>(siteId);
                    // The site only acts as a gate here; once found it is not read again on this
                    // path.
                    if (site == null)
                    {
                        Log(Level.Error, item, "Site lookup failed for ID [{0}], not submitting abandon callback for caller [{1}]", siteId, ani ?? string.Empty);
                        return;
                    }
                    
                    // The flag is set only after the helper returns. If the helper throws, the
                    // flag stays false and the exception is logged below.
                    CallBackHelper.SubmitCallBackRecordOnUserHangup(item.MediaRecord, mReportingProvider, mConfigProvider, GetRedirectToken(item.VoiceConversationSession), item.VoiceActions);
                    item.MediaRecord.UpdateVariableData("<<CallbackWasSubmitted>>", true, false);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                Log(Level.Error, item, "SubmitCallbackRequestOnCallbackInboundSubroutineHangup - {0}", ex.Message);
            }
        }

        /// <summary>
        /// Files an abandon callback for a caller who left a queue. Gates in order: the submitted
        /// flag, a site with linked callback settings, the site allowing abandon callbacks, a queue
        /// destination, and the short-abandon rule. Any failed gate returns without submitting.
        /// </summary>
        private void SubmitCallbackRequestOnQueueAbandon(IAcdConversation item)
        {
            try
            {
                lock (mAbandonCallbackLock)
                {
                    var callbackAlreadySubmitted = item.MediaRecord.GetVariableData<bool>("<<CallbackWasSubmitted>>");
                    Log(Level.Debug, item, "SubmitCallbackRequestOnQueueAbandon - Runtime variable <<CallbackWasSubmitted>> is {0}", callbackAlreadySubmitted);

                    if (callbackAlreadySubmitted)
                    {
                        // If we already submitted a callback request, it is too late to submit another one now
                        return;
                    }

                    // Check to see if site-based security is turned on, if it is, include site ID in callback record
                    Enterprise enterprise = mEntityCache.GetEnterprise();

                    // The site ID is used for the site lookup. It is written to the request only
                    // when the enterprise uses site-based security; otherwise FKSite is an empty
                    // Guid.
                    Guid siteId = item.MediaRecord.GetVariableData<Guid>("<<SiteId>>");
                    string ani = item.MediaRecord.GetVariableData<string>("<<ANI>>");

                    // If the site is unknown, we're not likely to be able to read the callback settings - don't submit a request
                    Sites site = mEntityCache.GetDevice<Sites>(siteId);
                    // An empty CallbackSettingsRefId means no settings are linked, and it is
                    // treated like a missing site.
                    if (site == null || site.CallbackSettingsRefId == Guid.Empty)
                    {
                        Log(Level.Debug, item, "Site ID [{0}] does not have abandon callbacks enabled, not submitting abandon callback for caller [{1}]", siteId, ani ?? string.Empty);
                        return;
                    }

                    var callbackSettings = mEntityCache.GetCallbackSettings(site);
                    // Abandon callbacks are disabled for the site, so nothing is filed even though
                    // the settings exist.
                    if (!callbackSettings.AllowCallbackRequestOnAbandon)
                    {
                        Log(Level.Debug, item, "Not submitting abandon callback for caller [{0}] because this option is disabled for site [{1}]", ani ?? string.Empty, siteId);
                        return;
                    }

                    // Build callback object
                    tblAction_VWM_CallbackRequest cbRequest = new tblAction_VWM_CallbackRequest
                    {
                        Pkey = Guid.NewGuid(),
                        ANI = ani,
                        CallerPhoneNumber = item.MediaRecord.GetVariableData<string>("<<ANI>>"),
                        DNIS = item.MediaRecord.GetVariableData<string>("<<DNIS>>"),
                        GlobalCallId = item.MediaRecord.GetVariableData<string>("<<GlobalCallId>>"),
                        LanguageType = item.MediaRecord.GetVariableData<int>("<<Language>>"),
                        Name = item.MediaRecord.GetVariableData<string>("<<CallerName>>"),
                        PhoneNumberType = PhoneNumberType.VoIP,
                        Port = item.MediaRecord.GetVariableData<string>("<<EndpointSipAddress>>"),
                        Priority = CallbackRequestPriority.Two,
                        Type = 2, // selfserviceCB
                        Reason = CallbackRequestReason.NewRequest_Abandon,
                        FKSite = enterprise != null && enterprise.UseSiteBasedSecurity ? siteId : Guid.Empty
                    };

                    // Determine where to route the callback
                    QueueBase queue = mEntityCache.GetDevice<QueueBase>(item.QueueId);

                    // If the queue was destroyed by the time we are deciding what to do with a caller who hangs up, use the callback global settings instead
                    // This should be rare, but [Object reference not set to an instance of an object] has been observed on this null queue.
                    if (queue == null)
                    {
                        // With the queue gone, destination and workflow come from the site
                        // callback settings. This branch applies neither the empty-destination
                        // check nor the short-abandon check.
                        Log(Level.Warning, item, "Queue lookup failed for ID [{0}], submitting abandon callback with callback global settings", item.QueueId);
                        cbRequest.DestinationNumber = callbackSettings.QueueIdForCallbackAbandon.ToString();
                        cbRequest.OutboundWorkflowId = callbackSettings.OutboundCallbackWorfklowIdForAbandon;
                    }
                    else
                    {
                        // Item1 is the destination and Item2 the outbound workflow; they are read
                        // in the reverse order below.
                        var abandonValues = queue.GetCallbackAbandonValues();
                        Guid outboundWorkflow = abandonValues.Item2;
                        Guid destination = abandonValues.Item1;

                        // If there wasn't an abandon destination set up on the queue or site, don't submit a callback request on this hangup.
                        if (destination == Guid.Empty)
                        {
                            Log(Level.Warning, item, "Not submitting abandon callback since an abandon destination was not set on queue [{0}] or site [{1}]", queue, site);
                            return;
                        }

                        // Determine if we should submit a callback request on this hangup
                        bool shortAbandon = DateTime.UtcNow.Subtract(item.TimeQueued.UtcDateTime) <= queue.ShortAbandon;
                        // Short abandons are filed only when the site allows them; longer waits
                        // are always filed.
                        bool shouldSubmitCallback = callbackSettings.AllowCallbackRequestOnShortAbandon || !shortAbandon;

                        if (shouldSubmitCallback)
                        {
                            cbRequest.DestinationNumber = destination.ToString();
                            cbRequest.OutboundWorkflowId = outboundWorkflow;
                        }
                        else
                        {
                            Log(Level.Warning, item, "Caller [{0}] abandoned queue in under the short-abandon time ({1}) and short-abandon callbacks are disabled at the site level. Not submitting an abandon-callback request", cbRequest.ANI, queue.ShortAbandon);
                            return;
                        }
                    }

                    // Submit callback request
                    Log(Level.Debug, item, "Submitting abandon callback request [{0}]", cbRequest.ToString());
                    // The flag is set after a successful submit, so a throwing submit leaves it
                    // false and the failure is logged.
                    mReportingProvider.SubmitCallbackRequest(cbRequest);
                    item.MediaRecord.UpdateVariableData("<<CallbackWasSubmitted>>", true, false);
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text rather than only the message.
                Log(Level.Error, item, "Failed to submit abandon callback. {0}", ex);
            }
        }

        /// <summary>
        /// Plays the files on the session's channel. With reinviteMedia, media bypass is turned off
        /// before playback and back on after a successful playback. It returns the negation of the
        /// playback result; a faulted playback returns false.
        /// </summary>
        private async Task<bool> StartAudioPlayback(List<string> audioFilesToBePlayed, IAcdConversation callSession, AudioPlaybackChannel channel, bool bargeInEnabled, bool reinviteMedia = false)
        {
            bool bargeInActivate = false;
            if (reinviteMedia)
            {
                callSession.VoiceConversationSession.SetMediaByPass(false);
            }
            
            // ContinueWith runs on success or fault, so a faulted playback does not surface at
            // this await. Only an exception thrown inside the continuation would.
            await callSession.VoiceConversationSession.StartAudioPlayback(audioFilesToBePlayed, channel, bargeInEnabled).ContinueWith(c =>
            {
                if (c.Exception != null)
                {
                    // The task's exception is an AggregateException whose inner exception may
                    // itself be aggregated. One extra level is unwrapped to find the audio
                    // failure, which lists the files at fault.
                    MediaProviderAudioFailureException exception = (c.Exception.InnerException is AggregateException ? c.Exception.InnerException.InnerException : c.Exception.InnerException) as MediaProviderAudioFailureException;
                    if (exception != null)
                    {
                        exception.FileNames.ForEach(f =>
                        {
                            mAlarmProvider.RaiseAlarm(AlarmIdentifiers.VwmBadAudioFile, f.Replace("/", @"\"));
                        });
                    }
                }
                else
                {
                    // Every requested file has its bad-audio alarm cleared, using the same
                    // backslash form of the name that raising uses, so the identifiers match.
                    foreach (string fileName in audioFilesToBePlayed)
                    {
                        mAlarmProvider.ClearAlarm(AlarmIdentifiers.VwmBadAudioFile, fileName.Replace("/", @"\"));
                    }
                    if (reinviteMedia)
                    {
                        callSession.VoiceConversationSession.SetMediaByPass(true);
                    }
                
                    // A false result from the session is reported to the caller as true.
                    if (!c.Result)
                    {
                        bargeInActivate = true;
                    }
                }
            });
            return bargeInActivate;
        }

        /// <summary>
        /// A called number that is a valid endpoint on the server is stored as
        /// &lt;&lt;PortDN&gt;&gt;. Otherwise, if it dials a queue on that server, it is stored as
        /// &lt;&lt;QueueReporting&gt;&gt;. If neither, the record is left unchanged.
        /// </summary>
        private void UpdateQueueOrPortMediaVariable(IMediaRecord mediaRecord, MediaServerBase mediaServer, string calledDn)
        {
            if (IsValidEndpoint(mediaServer, calledDn))
            {
                mediaRecord.UpdateVariableData("<<PortDN>>", calledDn, false);
            }
            else
            {
                var queue = mConfigProvider.GetQueueBasedOnDialable(calledDn, mediaServer.ID);
                if (queue != null)
                {
                    mediaRecord.UpdateVariableData("<<QueueReporting>>", calledDn, false);
                }
            }
        }

        /// <summary>
        /// Builds a token from the session's originating URI, caller URI and call ID. Any failure,
        /// such as a null session, is logged and returns null, and callers receive that null.
        /// </summary>
        protected Token GetRedirectToken(IAudioVideoCallSession call)
        {
            Token token = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                // The text labels ToOriginatingUri as dnis and FromUri as ani.
                sb.Append(string.Format("VoiceToken: dnis({0}) ani({1}) callid({2})", call.ToOriginatingUri, call.FromUri, call.CallId));

                token = new Token(sb.ToString());
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return token;
        }

        #endregion Methods

        #region Protected Methods

        /// <summary>
        /// Grabs the CallSession using the CallId found in the Media Record, checks for valid CallSession and if not valid throws MediaProviderInvalidCallSessionException
        /// </summary>
        /// <param name="mediaRecord"></param>
        /// <returns></returns>
        public IAcdConversation CheckAndGetCallSession(IMediaRecord mediaRecord)
        {
            // Never returns null. A missing <<CallID>>, an unknown call or a conversation without
            // a voice session all throw MediaProviderInvalidCallSessionException.
            IAcdConversation callSession = GetCallSession(mediaRecord);
            if (callSession == null || callSession.VoiceConversationSession == null)
            {
                string callId = mediaRecord.GetVariableData<string>("<<CallID>>");

                Logger.Log(Level.Error, "Invalid Call Session detected - CallID [{0}], callSession is {1}",
                                            callId, callSession == null ? "NULL" : "not NULL");
                // The call ID is read from the record again only to build the log and exception
                // text.
                throw new MediaProviderInvalidCallSessionException(string.Format("Invalid Call Session - CallID: [{0}]", callId));
            }
            return callSession;
        }

        /// <summary>
        /// Grabs the CallSession using the given callId, checks for valid CallSession and if not valid throws MediaProviderInvalidCallSessionException
        /// </summary>
        /// <returns></returns>
        public IAcdConversation CheckAndGetCallSession(string callId)
        {
            // Same check as the record overload, without taking the conversation lock.
            IAcdConversation callSession = GetCallSession(callId);
            if (callSession == null || callSession.VoiceConversationSession == null)
            {
                Logger.Log(Level.Error, "Invalid Call Session detected - CallID [{0}], callSession is {1}", callId, callSession == null ? "NULL" : "not NULL");
                throw new MediaProviderInvalidCallSessionException(string.Format("Invalid Call Session - CallID: [{0}]", callId));
            }
            return callSession;
        }

        /// <summary>
        /// Precedence: clear, then isOffline, then the license check. It returns true only when it
        /// raises the offline alarm. Exceptions are logged and return false.
        /// </summary>
        protected bool CheckAndSetMediaServerOfflineAlarm(PlatformType platform, IMediaServer mediaServer, bool includeCurrent = false, bool clear = false, bool isOffline = false)
        {
            string classifier;

            try
            {
                // The classifier is "server.host", or "UNKNOWN.host" when the name is empty, so
                // raise and clear target the same alarm.
                classifier = string.Format("{0}.{1}", string.IsNullOrEmpty(mediaServer.Name) ? "UNKNOWN" : mediaServer.Name, HostName);

                // Clearing skips every check and always returns false.
                if (clear)
                {
                    mAlarmProvider.ClearMediaServerAlarm(AlarmIdentifiers.MediaServerOffline, mediaServer.ID, classifier);
                    return false;
                }

                if (isOffline)
                {
                    Logger.Log(this, Level.Error, "{0} - Platform [{1}] is offline  --> Raising Alarm MediaServerOffline for [{2}]", this, platform, mediaServer.Name);
                    mAlarmProvider.RaiseMediaServerAlarm(AlarmIdentifiers.MediaServerOffline, mediaServer.ID, classifier);
                    return true;
                }

                // Checking for alarm based on total inbound SIP session count and Max # of licensed nodes.
                int count = includeCurrent ? 1 : 0;
                int sipCount = mWorkflowProvider.TotalInboundSIPSessionCount;
                int maxNumberOfInboundCalls = mConfigProvider.TotalSipServerLicenses;
                // Counting the server being started adds one. With 10 SIP sessions and 10
                // licenses, includeCurrent true gives 11 > 10 and raises; false gives 10 > 10,
                // which does not raise, so the alarm is cleared.
                if (sipCount + count > maxNumberOfInboundCalls)
                {
                    Logger.Log(this, Level.Error, "{0} - Platform [{1}] can not start - License Violation. Server Count: Current [{2}] - Max Allowed [{3}] --> Raising Alarm MediaServerOffline for [{4}]", this, platform, sipCount, maxNumberOfInboundCalls, mediaServer.Name);
                    mAlarmProvider.RaiseMediaServerAlarm(AlarmIdentifiers.MediaServerOffline, mediaServer.ID, classifier);
                    return true;
                }
                else
                {
                    mAlarmProvider.ClearMediaServerAlarm(AlarmIdentifiers.MediaServerOffline, mediaServer.ID, classifier);
                }
            }
            catch (Exception ex)
            {
                // A failure while raising or clearing falls through to the false return.
                Logger.Log(this, ex);
            }

            return false;
        }

        #endregion Methods
    }
}
