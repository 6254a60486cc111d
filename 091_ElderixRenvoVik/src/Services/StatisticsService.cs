/*
 * Sets up the statistics service that tracks real-time state and pushes it out in batches. The
 * constructor stores its dependencies, then starts two periodic executors that drain the event
 * processor's SignalR buffer and its Elasticsearch operation buffer. For each kind of real-time
 * state, it builds an observable collection from the providers. It then hands that collection to
 * MonitorDevices with a key selector, a change handler, a filter and an entity observable from the
 * cache, plus add and remove callbacks that register or drop monitors in the provider's monitor
 * manager. After that it subscribes to media server time deltas and concurrent agent changes,
 * creates the outbound call dictionary, starts a one-minute poll timer and reads the multi-tenant
 * flag.
 */
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.Monitoring.Client;
using jaltaRen.Realtime;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using Timer = System.Threading.Timer;





namespace Elderix.RenvoVik.Services
{
    public partial class StatisticsService : IStatistics, IDisposable
    {
        /// <summary>
        /// String key constants for the partial class; each value is exactly its constant's name,
        /// so renaming a constant does not change the key text.
        /// </summary>
        private const string SecondaryGlobalCallId = "SecondaryGlobalCallId";
        private const string OldestGlobalCallId = "OldestGlobalCallId";
        private const string GlobalCallId = "GlobalCallId";
        private const string GlobalCallIDs = "GlobalCallIDs";
        private const string AllCallIDs = "AllCallIDs";

        /// <summary>
        /// Injected dependencies assigned once in the constructor and never replaced afterwards,
        /// since the fields are readonly.
        /// </summary>
        private readonly IProviderManager mProviderManager;
        private readonly ISignalRGroupService mSignalRGroupService;
        private readonly IObservableEntityCache mEntityCache;
        private readonly IMediaServerTimeProvider mMediaServerTimeProvider;
        private readonly IConcurrentAgentsProvider mConcurrentAgentsProvider;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly IVoiceIndexController mVoiceIndexController;
        private readonly ICaseIndexController mCaseIndexController;
        private readonly ISearch mSearch;
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so
        /// ProcessBuffer and ProcessElasticOpBuffer can be handed to the executors at the start of
        /// the constructor.
        /// </summary>
        private readonly StatisticsService.EventProcessor mEventProcessor = new StatisticsService.EventProcessor();
        private readonly IVoiceService mVoiceService;
        private readonly IContactIndexController mContactIndexController;
        private readonly IConfiguration mConfiguration;
        private readonly ISecurity mSecurity;
        /// <summary>
        /// One observable collection per state kind, each assigned exactly once in the constructor
        /// from CreateObservable.
        /// </summary>
        private readonly IObservableCollection<QueueState> mQueueStatesObservable;
        private readonly IObservableCollection<QueueGroupState> mQueueGroupStatesObservable;
        private readonly IObservableCollection<QueuedConversation> mQueuedConversationsObservable;
        private readonly IObservableCollection<EmployeeState> mEmployeeStatesObservable;
        private readonly IObservableCollection<AgentState> mAgentStatesObservable;
        private readonly IObservableCollection<AcdConversation> mAcdConversationsObservable;
        private readonly IObservableCollection<IvrEndpointState> mIvrEndpointStateObservable;
        private readonly IObservableCollection<ExtensionState> mExtensionStatesObservable;

        private readonly IList<IDisposable> mDisposables;
        /// <summary>
        /// Built as a ConcurrentDictionary in the constructor, so entries can be added and removed
        /// from several threads without an external lock.
        /// </summary>
        private readonly IDictionary<object, IDisposable> mGroupDisposable;
        private readonly PeriodicActionExecutor mSignalREventProcessor;
        private readonly PeriodicActionExecutor mElasticOpsProcessor;
        /// <summary>
        /// Not readonly, unlike the executors; it is assigned in the constructor, where the timer
        /// starts right away.
        /// </summary>
        private Timer mStatisticsTimer;
        /// <summary>
        /// True when the enterprise device in the entity cache uses site-based security; read once
        /// at the end of the constructor.
        /// </summary>
        private readonly bool mIsMultiTenant;

        public StatisticsService(IProviderManager providerManager,
            ISignalRGroupService signalRGroupService,
            IObservableEntityCache entityCache,
            IMessageIndexController messageIndexController,
            IVoiceIndexController voiceIndexController,
            ICaseIndexController caseIndexController,
            ISearch search,
            IVoiceService voiceService,
            IContactIndexController contactIndexController,
            IConfiguration configuration, 
            ISecurity security)
        {
            // Times the whole constructor; the elapsed value is logged by the final ready message.
            var sw = new Stopwatch();
            sw.Start();
            Logger.Log(this, Level.INFO, "Initializing statistics service...");
            mProviderManager = providerManager;
            mSignalRGroupService = signalRGroupService;
            mEntityCache = entityCache;
            mMessageIndexController = messageIndexController;
            mVoiceIndexController = voiceIndexController;
            mCaseIndexController = caseIndexController;
            mSearch = search;
            mVoiceService = voiceService;
            mContactIndexController = contactIndexController;
            mConfiguration = configuration;
            mSecurity = security;

            mDisposables = new List<IDisposable>();
            mGroupDisposable = new System.Collections.Concurrent.ConcurrentDictionary<object, IDisposable>();
            // The executors start here, ahead of any monitor registration below, so the buffers
            // they drain already have a running consumer when the first state changes arrive. Both
            // executors use the interval mBufferTime.
            mSignalREventProcessor = new PeriodicActionExecutor("SignalR event loop", mBufferTime, "Error occurred processing event for signalR", this.mEventProcessor.ProcessBuffer);
            mSignalREventProcessor.Start();

            // Runs on its own loop with its own error message, so a failing Elasticsearch
            // operation is logged apart from SignalR buffer errors.
            mElasticOpsProcessor = new PeriodicActionExecutor("SignalR event loop Elasticsearch processor", mBufferTime, "Error occurred processing elastic search operation", this.mEventProcessor.ProcessElasticOpBuffer);
            mElasticOpsProcessor.Start();

            //--------------------------------------------------------------------------------
            // Find all ACD conversations for the noted devices
            //--------------------------------------------------------------------------------
            // Create an observable for all AcdConversation objects
            mAcdConversationsObservable = CreateObservable<AcdConversation>(provider => provider.AcdConversationsFor());

            // Monitor that observable for changes to the objects within and send them to OnAcdConversationChanged
            MonitorDevices(mAcdConversationsObservable,
                conversation => conversation.ConversationId,
                OnAcdConversationChanged,
                FilterAcdConversations,
                mEntityCache.GetObservable<Agent>(),
                addedEntity =>
                {
                    // ACD conversation monitors are keyed by agent ID, not by conversation ID.
                    // This observable uses FilterAcdConversations, while every other state kind
                    // uses FilterChanges.
                    Logger.Log(this, Level.DEBUG, "Adding AcdConversationMonitor for new agent entity - ID: [{0}] - Name: [{1}] - EmployeeRefId: [{2}]", addedEntity.ID, addedEntity.Name, addedEntity.EmployeeRefId);
                    // The method name is used with its spelling as it stands in the monitor
                    // manager.
                    mProviderManager.GetMonitorManager().AddAcdConversationMontior(addedEntity.ID);
                }, removedEntity =>
                {
                    // The remove log text reuses the "new agent entity" wording of the add log.
                    Logger.Log(this, Level.DEBUG, "Removing AcdConversationMonitor for new agent entity - ID: [{0}] - Name: [{1}] - EmployeeRefId: [{2}]", removedEntity.ID, removedEntity.Name, removedEntity.EmployeeRefId);
                    mProviderManager.GetMonitorManager().RemoveAcdConversationMontior(removedEntity.ID);
                });

            //--------------------------------------------------------------------------------
            // Find all agent states for the noted devices
            //--------------------------------------------------------------------------------
            // Create an observable for all AgentState objects
            mAgentStatesObservable = CreateObservable<AgentState>(provider => provider.AgentStatesFor());

            // Monitor that observable for changes to the objects within and send them to OnAgentStateChanged
            MonitorDevices(mAgentStatesObservable,
                agentState => agentState.AgentId,
                OnAgentStateChanged,
                FilterChanges,
                mEntityCache.GetObservable<Agent>(),
                addedEntity =>
                {
                    // The employee base-state monitor is keyed by the agent's EmployeeRefId. The
                    // employee observable below can register the same monitor for the same
                    // employee, so this check keeps the add from happening twice.
                    if (!mProviderManager.GetMonitorManager().ContainsMonitor(eDATA_TYPE.eDT_EMPLOYEEBASESTATE, addedEntity.EmployeeRefId))
                    {
                        mProviderManager.GetMonitorManager().AddEmployeeMonitor(addedEntity.EmployeeRefId);
                    }
                    // Agent and shift monitors both use the agent ID, so one agent entity produces
                    // two monitors here and a third (ACD conversation) in the callback above.
                    mProviderManager.GetMonitorManager().AddAgentMonitor(addedEntity.ID);
                    mProviderManager.GetMonitorManager().AddAgentShiftMonitor(addedEntity.ID);
                }, removedEntity =>
                {
                    // Removal drops the shift and agent monitors in the reverse order of adding
                    // them. It leaves the employee base-state monitor in place; the employee path
                    // below removes that one.
                    mProviderManager.GetMonitorManager().RemoveAgentShiftMonitor(removedEntity.ID);
                    mProviderManager.GetMonitorManager().RemoveAgentMonitor(removedEntity.ID);
                });

            //--------------------------------------------------------------------------------
            // Find the extension status for the noted devices
            //--------------------------------------------------------------------------------
            // Create an observable for all extension status objects
            mExtensionStatesObservable = CreateObservable<ExtensionState>(provider => provider.ExtensionStatesFor());

            // Monitor that observable for changes to the objects within and send them to OnExtensionStateChanged
            MonitorDevices(mExtensionStatesObservable,
                extensionState => extensionState.ExtensionId,
                OnExtensionStateChanged,
                FilterChanges,
                mEntityCache.GetObservable<Extension>(),
                addedEntity =>
                {
                    // One extension monitor per Extension entity, keyed by the extension ID, which
                    // is also the key selector for ExtensionState items.
                    mProviderManager.GetMonitorManager().AddExtensionMonitor(addedEntity.ID);
                }, removedEntity =>
                {
                    mProviderManager.GetMonitorManager().RemoveExtensionMonitor(removedEntity.ID);
                });

            //--------------------------------------------------------------------------------
            // Find the employee status for the noted devices
            //--------------------------------------------------------------------------------
            // Create an observable for all employee status objects
            mEmployeeStatesObservable = CreateObservable<EmployeeState>(provider => provider.EmployeeStatesFor());

            // Monitor that observable for changes to the objects within and send them to OnEmployeeStateChanged
            MonitorDevices(mEmployeeStatesObservable,
                employeeState => employeeState.EmployeeId,
                OnEmployeeStateChanged,
                FilterChanges,
                mEntityCache.GetObservable<Employee>(),
                addedEntity =>
                {
                    // Only monitor real-time employees
                    if (addedEntity.IsRealTime())
                    {
                        // Only real-time employees get a monitor. The ContainsMonitor check skips
                        // employees whose base-state monitor the agent path already added through
                        // EmployeeRefId.
                        if (!mProviderManager.GetMonitorManager().ContainsMonitor(eDATA_TYPE.eDT_EMPLOYEEBASESTATE, addedEntity.ID))
                        {
                            mProviderManager.GetMonitorManager().AddEmployeeMonitor(addedEntity.ID);
                        }
                    }
                }, removedEntity =>
                {
                    // Removal is not guarded by IsRealTime or ContainsMonitor; it is attempted for
                    // every removed employee.
                    mProviderManager.GetMonitorManager().RemoveEmployeeMonitor(removedEntity.ID);
                });

            //--------------------------------------------------------------------------------
            // Find the queue state for the noted devices
            //--------------------------------------------------------------------------------
            // Create an observable for all queue state objects
            mQueueStatesObservable = CreateObservable<QueueState>(provider => provider.QueueStatesFor());

            // Monitor that observable for changes to the objects within and send them to OnQueueStateChanged
            MonitorDevices(mQueueStatesObservable,
                queueState => queueState.QueueId,
                OnQueueStateChanged,
                FilterChanges,
                mEntityCache.GetObservable<QueueBase>(),
                addedEntity =>
                {
                    // The same QueueBase entity observable also feeds the queued-conversation
                    // monitoring below. Each queue therefore gets both a "now" monitor here and a
                    // visual queue monitor there.
                    mProviderManager.GetMonitorManager().AddQueueNowMonitor(addedEntity.ID);
                }, removedEntity =>
                {
                    // Removes only the "now" monitor; the visual queue monitor for the same queue
                    // is removed by the queued-conversation callback.
                    mProviderManager.GetMonitorManager().RemoveQueueNowMonitor(removedEntity.ID);
                });

            //--------------------------------------------------------------------------------
            // Find the queue group state for the noted devices
            //--------------------------------------------------------------------------------
            // Create an observable for all queue group state objects
            mQueueGroupStatesObservable = CreateObservable<QueueGroupState>(provider => provider.QueueGroupStatesFor());

            // Monitor that observable for changes to the objects within and send them to OnQueueGroupStateChanged
            MonitorDevices(mQueueGroupStatesObservable,
                queueGroupState => queueGroupState.QueueGroupId,
                OnQueueGroupStateChanged,
                FilterChanges,
                mEntityCache.GetObservable<QueueGroup>(),
                addedEntity =>
                {
                    // Queue groups have their own entity observable and "now" monitor, independent
                    // of the per-queue monitors.
                    mProviderManager.GetMonitorManager().AddQueueGroupNowMonitor(addedEntity.ID);
                }, removedEntity =>
                {
                    mProviderManager.GetMonitorManager().RemoveQueueGroupNowMonitor(removedEntity.ID);
                });

            //--------------------------------------------------------------------------------
            // Find all queued conversations for the noted devices
            //--------------------------------------------------------------------------------
            // Create an observable for all queued conversation objects
            mQueuedConversationsObservable = CreateObservable<QueuedConversation>(provider => provider.QueuedConversationsFor());

            // Monitor that observable for changes to the objects within and send them to OnQueuedConversationChanged
            MonitorDevices(mQueuedConversationsObservable,
                conversation => conversation.ConversationId,
                OnQueuedConversationChanged,
                FilterChanges,
                mEntityCache.GetObservable<QueueBase>(),
                addedEntity =>
                {
                    // Queued conversations are keyed by ConversationId, but monitors are
                    // registered per queue. One queue entity can therefore account for many
                    // conversation items.
                    mProviderManager.GetMonitorManager().AddVisualQueueMonitor(addedEntity.ID);
                }, removedEntity =>
                {
                    mProviderManager.GetMonitorManager().RemoveVisualQueueMonitor(removedEntity.ID);
                });

            //--------------------------------------------------------------------------------
            // Find all IVR conversations for the noted devices
            //--------------------------------------------------------------------------------
            mIvrEndpointStateObservable = CreateObservable<IvrEndpointState>(provider => provider.IvrEndpointStateFor());

            // Monitor that observable for changes to the objects within and send them to OnIvrEndpointStateChanged
            MonitorDevices(mIvrEndpointStateObservable,
                conversation => conversation.ConversationId,
                OnIvrEndpointStateChanged,
                FilterChanges,
                mEntityCache.GetObservable<MediaServerBase>(),
                addedEntity =>
                {
                    // IVR endpoint items are keyed by ConversationId, while monitors are added per
                    // media server entity ID.
                    mProviderManager.GetMonitorManager().AddIvrStateMonitor(addedEntity.ID);                    
                }, removedEntity =>
                {
                    // Removing a media server entity drops its IVR state monitor.
                    mProviderManager.GetMonitorManager().RemoveIvrStateMonitor(removedEntity.ID);
                });

            //--------------------------------------------------------------------------------
            // create media server time provider
            //--------------------------------------------------------------------------------
            mMediaServerTimeProvider = mProviderManager.GetMediaServerTimeProvider();
            // Time deltas reported by the media server time provider go to
            // OnMediaServerTimeChangeDelta.
            mMediaServerTimeProvider.MediaServerTimeChangeDelta += OnMediaServerTimeChangeDelta;

            mConcurrentAgentsProvider = mProviderManager.GetConcurrentAgentsProvider();
            // A single concurrent-agents monitor with no entity ID, registered before the handler
            // below is attached.
            mProviderManager.GetMonitorManager().AddConcurrentAgentsMonitor();
            // Concurrent agent changes go to OnConcurrentAgentsChanged.
            mConcurrentAgentsProvider.ConcurrentAgentsChangedArgs += OnConcurrentAgentsChanged;

            // Outbound call details keyed by string, stored in a ConcurrentDictionary so different
            // threads can add and remove them.
            OutboundCalls = new ConcurrentDictionary<string, OutboundCallInfo>();

            // TimeSpan(0, 1, 0) is 60,000 ms. With a due time of 0, StatisticsPoller is queued on
            // a thread-pool thread at once and then every 60,000 ms. The reference is kept in
            // mStatisticsTimer so the timer can be disposed later.
            mStatisticsTimer = new Timer(StatisticsPoller, null, 0, (int)new TimeSpan(0, 1, 0).TotalMilliseconds);

            // GetDevice<Enterprise>() must return an enterprise device here; its
            // UseSiteBasedSecurity value decides the multi-tenant mode.
            mIsMultiTenant = mEntityCache.GetDevice<Enterprise>().UseSiteBasedSecurity;

            // Stopped only after every monitor, subscription and the timer are set up, so the
            // logged time covers the full initialisation.
            sw.Stop();

            Logger.Log(this, Level.INFO, "Statistics service is ready. Elapsed: {0}", sw.Elapsed);
        }
    }
}
