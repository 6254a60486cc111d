/*
 * Keeps live routing statistics for queues, queue groups, agents and ACD conversations. It asks a
 * monitor manager to watch each configured device and exposes the resulting observable state
 * collections. Start fetches those collections, adds monitors for the devices now in the entity
 * cache, and subscribes to cache add and remove notifications so the monitors follow configuration
 * changes; Stop only drops those subscriptions. Monitor adds that fail while the server connection
 * is down are parked per kind and replayed from OnNext when a connection notification arrives.
 * Query methods look up conversations, queue states and the least busy queue, copy queued-call
 * statistics into media record variables, and forward screen-pop variable changes to the command
 * controller, buffering them per port until a conversation ID is known.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Application.Data;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace Elderix.Routing.Common.Realtime
{
    /// <summary>
    /// Implements IObserver&lt;ConnectedEventArgs&gt; so the provider manager can notify it of
    /// reconnects; only OnNext does any work.
    /// </summary>
    public class RealtimeProvider : IRealtimeProvider, IObserver<ConnectedEventArgs>
    {
        /// <summary>
        /// Supplies the configured queues, queue groups, agents and media servers, plus the change
        /// notifications that drive monitor adds and removals.
        /// </summary>
        private readonly IObservableEntityCache mEntityCache;

        /// <summary>
        /// Screen-pop changes that arrived before their conversation ID was known, keyed by
        /// (PortDN, NodeID). Each list is locked on its own while it is read or written, because
        /// the dictionary only guards its own entries.
        /// </summary>
        private readonly ConcurrentDictionary<KeyValuePair<string, int>, List<ScreenPopEventArgs>> mClientDetailsToBeSent;
       
        /// <summary>
        /// Static, so the state provider is fetched by the first instance that starts and then
        /// shared by every instance in the process.
        /// </summary>
        private static IRealTimeStateProvider mRealTimeStateProvider = null;

        /// <summary>
        /// Collection of conversations waiting in the monitored queues. It is replaced, and the old
        /// one disposed, only under mQueuedConversationsLock; it stays null while no queue
        /// qualifies.
        /// </summary>
        private IObservableCollection<QueuedConversation> mQueuedConversations;
        /// <summary>
        /// Media server types this instance handles. Queue add and remove notifications and the
        /// queued-conversation queue list are filtered by it.
        /// </summary>
        private readonly HashSet<NodeTypes> mMediaServerTypes;
        
        /// <summary>
        /// Custom TimeSpan format that shows only the hour component, so a span of 1 day 2 hours 3
        /// minutes prints as 02:03:00.
        /// </summary>
        private const string mTimespanFormat = @"hh\:mm\:ss";
        /// <summary>
        /// Custom format with days padded to at least three digits; 1 day 2 hours 3 minutes 4
        /// seconds prints as 001.02:03:04.
        /// </summary>
        private const string mTimespanFormatForDuration = @"ddd\.hh\:mm\:ss";

        /// <summary>
        /// Receives each conversation added to mQueuedConversations and is exposed read-only
        /// through OnQueuedConversationChange. Because it outlives each collection refresh,
        /// subscribers keep working when the collection is replaced.
        /// </summary>
        private readonly Subject<QueuedConversation> mQueuedConversationChangeSubject;
        /// <summary>
        /// Monitors that could not be added, keyed by device ID. AddMonitors retries them and
        /// removes each one that succeeds. With the ID as key, repeated failures for one device
        /// leave a single entry holding the first object stored.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Agent> mAgentStateMonitorsToAdd;
        private readonly ConcurrentDictionary<Guid, Agent> mAcdConversationMonitorsToAdd;
        private readonly ConcurrentDictionary<Guid, QueueGroup> mQueueGroupNowMonitorsToAdd;
        private readonly ConcurrentDictionary<Guid, QueueBase> mVisualQueueMonitorsToAdd;
        /// <summary>
        /// Kept in fields as well as in mStartSubscriptions so RemoveAllAcdConversationMonitors can
        /// dispose them alone, stopping ACD monitor churn without touching the other subscriptions.
        /// </summary>
        private IDisposable mAcdConversationAddMonitorSubscription;
        private IDisposable mAcdConversationRemoveMonitorSubscription;
        /// <summary>
        /// Subscription to the adds of the current mQueuedConversations. It is disposed and rebuilt
        /// each time that collection is replaced.
        /// </summary>
        private IDisposable mConversationChanges;
        /// <summary>
        /// Guards the four retry dictionaries, so a retry pass in AddMonitors does not interleave
        /// with a failing add parking a device.
        /// </summary>
        private readonly object mAddMonitorLock = new object();
        /// <summary>
        /// Holds every notification subscription made by Start, so Stop can release them together.
        /// </summary>
        private readonly CompositeDisposable mStartSubscriptions = new CompositeDisposable();
        /// <summary>
        /// Serialises rebuilds of mQueuedConversations, which are triggered from Start, from queue
        /// notifications and from delayed monitor adds running on pool threads.
        /// </summary>
        private readonly object mQueuedConversationsLock = new object();

        /// <summary>
        /// Only mediaServerTypes is null-checked; the provider manager and entity cache are stored
        /// as given and used on first call.
        /// </summary>
        public RealtimeProvider(IProviderManager providerManager, IObservableEntityCache entityCache, IEnumerable<NodeTypes> mediaServerTypes)
        {
            if (mediaServerTypes == null)
            {
                throw new ArgumentNullException("mediaServerTypes");
            }

            mEntityCache = entityCache;

            Logger.Log(Level.Debug, "Elderix.Routing.Common.Properties.Settings.AddIVQMonitor: {0}", global::Elderix.Routing.Common.Properties.Settings.Default.AddIVQMonitor);

            ProviderManager = providerManager;
            // Copying into a HashSet gives constant-time type checks in the notification filters,
            // and later changes to the caller's sequence have no effect here.
            mMediaServerTypes = new HashSet<NodeTypes>(mediaServerTypes);
            mAgentStateMonitorsToAdd = new ConcurrentDictionary<Guid, Agent>();
            mAcdConversationMonitorsToAdd = new ConcurrentDictionary<Guid, Agent>();
            mQueueGroupNowMonitorsToAdd = new ConcurrentDictionary<Guid, QueueGroup>();
            mVisualQueueMonitorsToAdd = new ConcurrentDictionary<Guid, QueueBase>();
            mClientDetailsToBeSent = new ConcurrentDictionary<KeyValuePair<string, int>, List<ScreenPopEventArgs>>();

            mQueuedConversationChangeSubject = new Subject<QueuedConversation>();
            // Exposes the subject typed as IObservable, so callers can subscribe but cannot push
            // values into it.
            OnQueuedConversationChange = mQueuedConversationChangeSubject;

            // MediaRecord.CallVariablePropertyChange is a static event, so this instance sees
            // variable changes from every media record. The subscription is not stored; Stop does
            // not remove it and only makes the Started check below fail.
            Observable.FromEventPattern<ScreenPopEventArgs>(
                    handler => MediaRecord.CallVariablePropertyChange += handler,
                    handler => MediaRecord.CallVariablePropertyChange -= handler)
                .Where(e => e.EventArgs != null)
                .Subscribe(evt =>
                {
                    // Changes are dropped before Start and after Stop, and also when they carry no
                    // media ID, because nothing could be sent for them.
                    if (Started && evt.EventArgs.MediaId != Guid.Empty)
                    {
                        SendConversationDetails(evt.EventArgs);
                    }
                }, ex => Logger.Log(ex));
        }

        public IProviderManager ProviderManager { get; private set; }
        public virtual bool Started { get; private set; }
        /// <summary>
        /// Resolved from the provider manager on every access, not cached.
        /// </summary>
        public ICommandController CommandController { get { return ProviderManager.GetCommandController(); } }

        /// <summary>
        /// These collections stay null until Start fills them, so callers must handle null or call
        /// Start first.
        /// </summary>
        public IObservableCollection<AgentState> AgentStates { get; private set; }
        public IObservableCollection<QueueState> QueueStates { get; private set; }
        public IObservableCollection<QueueGroupState> QueueGroupStates { get; private set; }
        public IObservableCollection<AcdConversation> AcdConversations { get; private set; }

        public IObservable<QueuedConversation> OnQueuedConversationChange { get; private set; }

        public IObservableEntityCache EntityCache
        {
            get
            {
                return mEntityCache;
            }
        }

        /// <summary>
        /// Raised at the end of Start, after Started has been set, so handlers already see the
        /// provider as started.
        /// </summary>
        public event EventHandler OnRealtimeProviderStarted;

        /// <summary>
        /// Order matters here. The state collections must exist before monitors start feeding them,
        /// and the current devices are handled before the change subscriptions are made. The
        /// monitorManager local is captured by the removal handlers and reused for the life of
        /// those subscriptions.
        /// </summary>
        public void Start()
        {
            // if we have already subscribed, do not continue
            if (Started) { return; }

            Logger.Log(this, Level.Debug, "RealtimeProvider starting...");

            //By calling mEntityCache.GetDevices we are forcing the entity cache to refresh its state with device data from the enterprise, so that it IS aware of current queue members.
            mEntityCache.GetDevices<QueueBase>();

            // Fetched only when the static field is still null, so a restart or a second instance
            // reuses the provider from the first Start.
            if (mRealTimeStateProvider == null)
            {
                Logger.Log(this, Level.Debug, "Getting RealtimeStateProvider...");
                mRealTimeStateProvider = ProviderManager.GetRealTimeStateProvider();                // get our provider
            }

            Logger.Log(this, Level.Debug, "Getting MonitorManager...");
            var monitorManager = ProviderManager.GetMonitorManager();       // initialize our monitor

            // Queue and queue group states are fetched only once. After Stop and Start the same
            // collections stay in use, while the ACD and agent collections below are fetched again
            // on every Start.
            if (QueueStates == null)
            {
                // get a list of queue status objects
                QueueStates = mRealTimeStateProvider.QueueStatesFor();
                Logger.Log(this, Level.Debug, "QueueStates count is {0}", QueueStates.Count());
            }

            if (QueueGroupStates == null)
            {
                // get a list of queue group status objects
                QueueGroupStates = mRealTimeStateProvider.QueueGroupStatesFor();
                Logger.Log(this, Level.Debug, "QueueGroupStates count is {0}", QueueGroupStates.Count());
            }

            // for every vq in the system, add a monitor
            UpdateQueueListForConversations();
            // Every queue in the cache gets monitors here, without the media-server-type filter
            // that the add and remove notifications below apply.
            var queues = mEntityCache.GetDevices<QueueBase>();

            // The visual-queue monitor depends on the AddIVQMonitor setting; the queue-now monitor
            // is added either way.
            if (global::Elderix.Routing.Common.Properties.Settings.Default.AddIVQMonitor)
            {
                queues.ForEach(q => monitorManager.AddVisualQueueMonitor(q.ID));
            }
            queues.ForEach(q => monitorManager.AddQueueNowMonitor(q.ID));             
            
            // ensure that if a queue is added/removed to the list of VQs we subscribe or unsubscribe to it

            var queueListChanges = mEntityCache.GetObservable<QueueBase>();

            // Added queues of a handled media server type get their monitors after the configured
            // delay, on a pool thread. AddVisualQueueMonitor catches its own errors and parks the
            // queue for retry when the add fails.
            mStartSubscriptions.Add(queueListChanges.AsCollectionObservable()
                .Where(q => q.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(q => q.NewItems)
                .Where(q => mMediaServerTypes.Contains(q.MediaServerType))
                .Subscribe(q =>
                           {
                               // The continuation returns true only to fit ContinueWith's
                               // signature; the result is not read.
                               Task.Delay(global::Elderix.Routing.Common.Properties.Settings.Default.AddingRealtimeMonitorsDelay).ContinueWith(x =>
                                                                                                                                    {
                                                                                                                                        AddVisualQueueMonitor(q);
                                                                                                                                        return true;
                                                                                                                                    });
                           }, ex => Logger.Log(ex)));

            // Removals are done at once rather than delayed. The conversation queue list is then
            // rebuilt so the removed queue's conversations stop being tracked.
            mStartSubscriptions.Add(queueListChanges.AsCollectionObservable()
                .Where(q => q.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(q => q.OldItems)
                .Where(q => mMediaServerTypes.Contains(q.MediaServerType))
                .Subscribe(q =>
                           {
                               try
                               {
                                   Logger.Log(this, Level.Debug, "Removing Queue conversation monitor for queue: Media: {0}, Reporting: {1}, Name: {2}",
                                                  q.MediaServerName, q.Reporting, q.Name);
                                   monitorManager.RemoveVisualQueueMonitor(q.ID);
                                   monitorManager.RemoveQueueNowMonitor(q.ID);
                                   UpdateQueueListForConversations();
                               }
                               catch (Exception ex)
                               {
                                   Logger.Log(ex);
                               }
                           }, ex => Logger.Log(ex)));

            // A change to either property can move a queue into or out of the set that
            // UpdateQueueListForConversations watches, so the list is rebuilt.
            mStartSubscriptions.Add(queueListChanges.AsChildPropertyObservable()
                .Where(args => args.PropertyName == VoiceQueue.Properties.IsRealTime.Name || args.PropertyName == VoiceQueue.Properties.FKInQueueRoutingWorkflow.Name)
                .Subscribe(args =>
                {
                    UpdateQueueListForConversations();
                }));

            // for every queue group in the system, add a monitor
            var queueGroups = mEntityCache.GetDevices<QueueGroup>(null);
            // Queue groups are not filtered by media server type, either here or in their change
            // handlers.
            queueGroups.ForEach(q => monitorManager.AddQueueGroupNowMonitor(q.ID));

            var queueGroupListChanges = mEntityCache.GetObservable<QueueGroup>();

            mStartSubscriptions.Add(queueGroupListChanges.AsCollectionObservable()
                .Where(q => q.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(q => q.NewItems)
                .Subscribe(q =>
                {
                    // Same delayed add as for queues; a failed add parks the group in
                    // mQueueGroupNowMonitorsToAdd.
                    Task.Delay(global::Elderix.Routing.Common.Properties.Settings.Default.AddingRealtimeMonitorsDelay).ContinueWith(x =>
                    {
                        AddQueueGroupNowMonitor(q);
                        return true;
                    });
                }, ex => Logger.Log(ex)));

            mStartSubscriptions.Add(queueGroupListChanges.AsCollectionObservable()
                .Where(q => q.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(q => q.OldItems)
                .Subscribe(q =>
                {
                    try
                    {
                        Logger.Log(this, Level.Debug, "Removing Queue Group conversation monitor for queue: Reporting: {0}, Name: {1}", q.Reporting, q.Name);
                        monitorManager.RemoveQueueGroupNowMonitor(q.ID);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }, ex => Logger.Log(ex)));

            // With AddAgentEmployeeMonitor off, AcdConversations and AgentStates stay null. The
            // ACD getters then return null and RemoveAllAcdConversationMonitors does nothing.
            if(global::Elderix.Routing.Common.Properties.Settings.Default.AddAgentEmployeeMonitor)
            {
                // add Acd Conversations monitors
                Logger.Log(this, Level.Info, "Getting ACD conversations");
                // Assigned on every Start with this setting on, so a restart replaces the
                // collection.
                AcdConversations = mRealTimeStateProvider.AcdConversationsFor();
                var agents = mEntityCache.GetDevices<Agent>();
                // ACD conversation monitors go on every agent in the cache, while agent state
                // monitors below are limited to the media types chosen for this process.
                agents.ForEach(a => monitorManager.AddAcdConversationMontior(a.ID));

                // ensure that if an agent is added/removed to/from the list of Agents we manage the AcdConversation monitors
                var agentListChanges = mEntityCache.GetObservable<Agent>();

                // Assigned to fields before being added to mStartSubscriptions so
                // RemoveAllAcdConversationMonitors can reach them.
                mAcdConversationAddMonitorSubscription = agentListChanges.AsCollectionObservable()
                    .Where(a => a.Action == NotifyCollectionChangedAction.Add)
                    .SelectMany(q => q.NewItems)
                    .Subscribe(a =>
                               {
                                   Task.Delay(global::Elderix.Routing.Common.Properties.Settings.Default.AddingRealtimeMonitorsDelay).ContinueWith(x =>
                                                                                                                                        {
                                                                                                                                            AddAcdConversationMonitor(a);
                                                                                                                                            return true;
                                                                                                                                        });
                               }, ex => Logger.Log(ex));

				mAcdConversationRemoveMonitorSubscription = agentListChanges.AsCollectionObservable()
					.Where(a => a.Action == NotifyCollectionChangedAction.Remove)
					.SelectMany(q => q.OldItems)
					.Subscribe(a =>
							   {
								   try
								   {
									   Logger.Log(this, Level.Info, "Removing Acd conversation monitor for agent: Media: {0}, Reporting: {1}, Name: {2}",
												  a.MediaServerName, a.Reporting, a.Name);
									   monitorManager.RemoveAcdConversationMontior(a.ID);
								   }
								   catch (Exception ex)
								   {
									   Logger.Log(ex);
								   }
							   }, ex => Logger.Log(ex));
			

                mStartSubscriptions.Add(mAcdConversationAddMonitorSubscription);
                mStartSubscriptions.Add(mAcdConversationRemoveMonitorSubscription);

                // add Agent State monitors
                Logger.Log(this, Level.Info, "Getting Agent States");
                // The dictionary is used only as a set: each key maps to itself and only
                // ContainsKey and Values are read.
                Dictionary<NodeTypes, NodeTypes> mediaTypes = new Dictionary<NodeTypes, NodeTypes>();

                // A routing media service watches agents on the CONNECT_MEDIA_SERVER family of
                // types; any other process watches only CONNECT_TAP_SERVER_CTA agents.
                if (CurrentProcessHelper.IsRoutingMediaService())
                {
                    mediaTypes.Add(NodeTypes.CONNECT_MEDIA_SERVER, NodeTypes.CONNECT_MEDIA_SERVER);
                    mediaTypes.Add(NodeTypes.CONNECT_MEDIA_SERVER_28, NodeTypes.CONNECT_MEDIA_SERVER_28);
                    mediaTypes.Add(NodeTypes.CONNECT_MEDIA_SERVER_60, NodeTypes.CONNECT_MEDIA_SERVER_60);
                    mediaTypes.Add(NodeTypes.CONNECT_MEDIA_SERVER_64, NodeTypes.CONNECT_MEDIA_SERVER_64);
                    mediaTypes.Add(NodeTypes.CONNECT_MEDIA_SERVER_70, NodeTypes.CONNECT_MEDIA_SERVER_70);
                }
                else
                {
                    mediaTypes.Add(NodeTypes.CONNECT_TAP_SERVER_CTA, NodeTypes.CONNECT_TAP_SERVER_CTA);
                }

                var agentList = mEntityCache.GetDevicesByMediaServerTypes<Agent>(mediaTypes.Values);

                // The sequence is materialised so the IList cast below cannot fail and the cache
                // query is not run again.
                if (!(agentList is IList<Agent>))
                {
                    agentList = agentList.ToList();
                }

                // Fetched before the agent monitors are added, so the state collection exists when
                // the first updates arrive.
                AgentStates = mRealTimeStateProvider.AgentStatesFor();
                
                ((IList<Agent>)agentList).ForEach(a => monitorManager.AddAgentMonitor(a.ID));

                // ensure that if an agent is added/removed to/from the list of Agents we manage the agent state monitors

                mStartSubscriptions.Add(agentListChanges.AsCollectionObservable()
                    .Where(a => a.Action == NotifyCollectionChangedAction.Add)
                    .SelectMany(q => q.NewItems)
                    .Where(a => mediaTypes.ContainsKey(a.MediaServerType))
                     .Subscribe(a =>
                     {
                         Task.Delay(global::Elderix.Routing.Common.Properties.Settings.Default.AddingRealtimeMonitorsDelay).ContinueWith(x =>
                         {
                             AddAgentStateMonitor(a);
                             return true;
                         });
                     }, ex => Logger.Log(ex)));

                // Removal uses the same media-type filter as the add handler, so only agents that
                // could have had a state monitor are handled.
                mStartSubscriptions.Add(agentListChanges.AsCollectionObservable()
                    .Where(a => a.Action == NotifyCollectionChangedAction.Remove)
                    .SelectMany(q => q.OldItems)
                    .Where(a => mediaTypes.ContainsKey(a.MediaServerType))
                    .Subscribe(a =>
                               {
                                   try
                                   {
                                       Logger.Log(this, Level.Info, "Removing agent monitor for agent: Media: {0}, Reporting: {1}, Name: {2}",
                                                      a.MediaServerName, a.Reporting, a.Name);
                                       monitorManager.RemoveAgentMonitor(a.ID);
                                   }
                                   catch (Exception ex)
                                   {
                                       Logger.Log(ex);
                                   }

                               }, ex => Logger.Log(ex)));
            }
            // Registers for connection notifications, so OnNext retries every monitor that failed
            // while the server was unreachable. Stop disposes the registration with the others.
            var connectedSubscription = ProviderManager.Subscribe(this);
            // A null registration is tolerated; reconnect retries then never happen for this
            // instance.
            if (connectedSubscription != null) mStartSubscriptions.Add(connectedSubscription);

            // Set only after every subscription exists, so a Start that throws part-way leaves
            // Started false and a later Start runs again.
            Started = true;

            if (OnRealtimeProviderStarted != null) { OnRealtimeProviderStarted(this, new EventArgs()); }

            Logger.Log(this, Level.Info, "RealtimeProvider started");
        }

        public void Stop()
        {
            // Stop clears the flag and disposes the change subscriptions made by Start; monitors
            // stay. Calling Start again afterwards runs the full setup again.
            Started = false;
            // CompositeDisposable.Clear disposes the held subscriptions but leaves the container
            // usable, which the next Start relies on when it adds new ones.
            mStartSubscriptions.Clear();
        }

        /// <summary>
        /// Checks ACD conversations first, then queued ones. A collection that is null because
        /// monitoring is off counts as holding no conversations.
        /// </summary>
        public bool DoesConversationExist(string conversationId)
        {
            if (AcdConversations != null && AcdConversations.Query(conversations => conversations.Any(c => c.ConversationId == conversationId)))
            {
                return true;
            }

            return mQueuedConversations != null && mQueuedConversations.Query(
                conversations => conversations.Any(c => c.ConversationId == conversationId));
        }

        /// <summary>
        /// Unlike the plural overload, this does not filter on Offered state; it returns the first
        /// ACD conversation with the ID, in any state, or null.
        /// </summary>
        public AcdConversation GetRingingAcdConversation(string conversationId)
        {
            if (AcdConversations == null)
            {
                return null;
            }
            return AcdConversations.Query(conversations => conversations.FirstOrDefault(c => c.ConversationId == conversationId));
        }

        /// <summary>
        /// Returns null, not an empty list, when ACD monitoring is off, so callers must check
        /// before enumerating.
        /// </summary>
        public IList<AcdConversation> GetRingingAcdConversations(Guid agent)
        {
            if (AcdConversations == null)
            {
                return null;
            }
            // ToList runs inside Query, so the caller gets a snapshot rather than a live view of
            // the collection.
            return AcdConversations.Query(conversations => conversations.Where(c => c.AgentId == agent && c.ConversationState == jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Offered).ToList());
        }

        /// <summary>
        /// Tears down ACD conversation tracking for the rest of the provider's life unless Start
        /// runs again. If AcdConversations is already null it returns at once, leaving the ACD
        /// subscriptions in place.
        /// </summary>
        public void RemoveAllAcdConversationMonitors()
        {
            if (AcdConversations == null)
            {
                return;
            }

            // The add subscription is disposed before the monitors are removed, so agent
            // notifications that arrive later do not start new ACD monitors.
            if (mAcdConversationAddMonitorSubscription != null)
            {
                mAcdConversationAddMonitorSubscription.Dispose();
                mAcdConversationAddMonitorSubscription = null;
            }

            if (mAcdConversationRemoveMonitorSubscription != null)
            {
                mAcdConversationRemoveMonitorSubscription.Dispose();
                mAcdConversationRemoveMonitorSubscription = null;
            }

            try
            {
                var monitorManager = ProviderManager.GetMonitorManager();
                var agents = mEntityCache.GetDevices<Agent>();
                agents.ForEach(a => monitorManager.RemoveAcdConversationMontior(a.ID));
                ((IDisposable)AcdConversations).Dispose();
            }
            finally
            {
                // Cleared in finally so that, even if a removal throws, the getters report ACD
                // monitoring as off rather than using a half-disposed collection.
                AcdConversations = null;
            }
        }

        public IList<QueuedConversation> GetQueuedConversations()
        {
            if (mQueuedConversations != null)
            {
                // ToSafeList hands back a copy, so callers can enumerate it while the live
                // collection changes.
                return mQueuedConversations.ToSafeList();
            }
            var conversations = new List<QueuedConversation>();
            return conversations;
        }

        /// <summary>
        /// Returns an empty list, never null, when no queue is being watched.
        /// </summary>
        public IList<QueuedConversation> GetQueuedConversations(Guid queue)
        {
            if (mQueuedConversations == null)
            {
                return new List<QueuedConversation>();
            }
            return mQueuedConversations.Query(
                conversations => conversations.Where(c => c.QueueId == queue).ToList());
        }

        /// <summary>
        /// Matching uses FindQueueConversationStats, which looks in the conversation's AllCallIDs
        /// detail. With retryIfNotFound, a result that is missing or still at position 0 is treated
        /// as not ready yet. The lookup is then repeated after blocking sleeps.
        /// </summary>
        public QueuedConversation GetQueuedConversationStats(string ticketId, bool retryIfNotFound = false)
        {
            if (mQueuedConversations == null)
            {
                return null;
            }

            var queuedConversation = mQueuedConversations.Query(
                conversations => conversations.FirstOrDefault(c => FindQueueConversationStats(c, ticketId)));

            if (retryIfNotFound)
            {
                if (queuedConversation == null || queuedConversation.PositionInQueue == 0)
                {
                    int retryNumber = 0;
                    // retryNumber++ < RealtimeStatsRetries allows at most that many extra lookups.
                    // With 3 retries and a delay of 500 ms, a conversation that never appears
                    // blocks the caller for about 1.5 seconds and then returns null or the
                    // position-0 result.
                    while ((queuedConversation == null || queuedConversation.PositionInQueue == 0) && retryNumber++ < Settings.Default.RealtimeStatsRetries)
                    {
                        Thread.Sleep(Settings.Default.RealtimeStatsDelay);
                        queuedConversation =
                            mQueuedConversations.Query(
                                conversations =>
                                conversations.FirstOrDefault(c => FindQueueConversationStats(c, ticketId)));
                    }
                }
            }

            return queuedConversation;
        }

        /// <summary>
        /// Fills the media record's queue variables from the queued conversation that matches the
        /// ticket. It falls back to the QueuedCallId variable, and then to previously reported
        /// values plus a head count of the queue. GetQueueState reads QueueStates directly, so
        /// Start must have run before this is called.
        /// </summary>
        public void UpdateMediaRecordConversationStats(string ticketId, IMediaRecord mediaRecord)
        {
            var queueConversation = GetQueuedConversationStats(ticketId, true);
            var redirectToken = LoggingTokens.GetRedirectToken(mediaRecord);
            QueueState queueState;
            // Starting value for the wait time; it is replaced only when a TimeSpan variable or a
            // queue state supplies a figure.
            var expectedWaitTime = new TimeSpan(DateTime.Now.Ticks);

            // Each lookup here can block through the retry loop, so a call that cannot be found
            // waits for two full retry rounds before the fallback runs.
            if (queueConversation == null)
            { 
                //if we cant find the queued conversation lets try to find it using QueuedCallID

                var queuedCallIdMapping = mediaRecord.GetVariable(VoiceMediaProvider.QueuedCallId);
                if(queuedCallIdMapping != null)
                {
                    // The QueuedCallId variable's data is turned into a string and used as a
                    // second ticket ID in the same AllCallIDs match.
                    queueConversation =  GetQueuedConversationStats(queuedCallIdMapping.Data.ToString(), true);
                }

                if (queueConversation == null)
                {
                    Logger.Log(Level.Debug, new Token(string.Format("{0}-Calls", redirectToken.RedirectToken)),"Call ID: [{0}] Global Call ID: [{1}]  - Could not find queued conversation using GlobalCallID", mediaRecord.GetVariableData<string>("<<CallID>>"), ticketId);

                    //lets try the details from the mediaRecord

                    //last reported position and expected wait. Fallback to retrieving them from the media record variables if the queued conversation stat was not found.
                    var positionInQueueUpiqVariable = mediaRecord.GetVariable(VoiceVariableConstants.CallVariableMapping["<<LastPositionReported>>"], true);
                    var expectedWaitTimeUpiqVariable = mediaRecord.GetVariable(VoiceVariableConstants.CallVariableMapping["<<LastExpectedWaitTimeReported>>"], true);

                    // The last reported position is copied first. If the queue has waiting
                    // conversations below, <<UpiqPosition>> is overwritten with their count.
                    if (positionInQueueUpiqVariable != null)
                    {
                        mediaRecord.UpdateVariableData("<<UpiqPosition>>",
                                                       positionInQueueUpiqVariable.Data, false);
                    }

                    if (expectedWaitTimeUpiqVariable != null)
                    {
                        // Only TimeSpan data updates the local wait time, but the variable is
                        // copied into <<UpiqExpectedWaitTime>> whatever its type.
                        if (expectedWaitTimeUpiqVariable.Data is TimeSpan)
                        {
                            expectedWaitTime = (TimeSpan)expectedWaitTimeUpiqVariable.Data;

                        }
                        mediaRecord.UpdateVariableData("<<UpiqExpectedWaitTime>>",expectedWaitTimeUpiqVariable.Data, false);
                    }

                    // The queue is taken from the record's <<QueueId>> variable. An empty list
                    // comes back when no queues are watched, so the block below is skipped.
                    var queuedConversations = this.GetQueuedConversations(mediaRecord.GetVariableData<Guid>("<<QueueId>>"));

                    // The number of conversations waiting in the queue stands in for this call's
                    // position. For example, 4 waiting conversations set <<UpiqPosition>> to 4 and
                    // feed 4 into the wait estimate.
                    if (queuedConversations.Any())
                    {
                        mediaRecord.UpdateVariableData("<<UpiqPosition>>", queuedConversations.Count(), false);
                        queueState = this.GetQueueState(mediaRecord.GetVariableData<Guid>("<<QueueId>>"));
                        if (queueState != null)
                        {
                            expectedWaitTime = ActivityHelper.CalculateEstimatedWaitTime(queueState.EstimatedWaitTimeForNewConversations,
                                                 queuedConversations.Count(),
                                                 queueState.AgentsAvailable);

                            mediaRecord.UpdateVariableData("<<UpiqExpectedWaitTime>>", expectedWaitTime, false);
                        }


                    }

                    Logger.Log(Level.Warning, new Token(string.Format("{0}-Calls", redirectToken.RedirectToken)), "Fallback using QueuedConversation - Call ID: [{0}] Global Call ID: [{1}] - Estimated Wait Time for Queue {2} Position in  Queue: {3} Expected Wait Time: {4} ",
                                    mediaRecord.GetVariableData<string>("<<CallID>>"),
                                    ticketId,
                                    expectedWaitTime.ToString(),
                                    queuedConversations.Count(),
                                    expectedWaitTime.ToString());

                    // The fallback ends here, so the duration, priority, time and transfer
                    // variables below are left untouched for calls that were never matched.
                    return;
                }
               
            }

            // Reached when the stats were found by ticket or by QueuedCallId. A missing queue
            // state skips the wait estimate but still sets the remaining variables.
            queueState = this.GetQueueState(queueConversation.QueueId);

            if (queueState != null)
            {
                // The estimate uses the queue's wait for a new conversation, this call's position
                // and the available agents; how they combine is left to ActivityHelper.
                expectedWaitTime = ActivityHelper.CalculateEstimatedWaitTime(queueState.EstimatedWaitTimeForNewConversations, 
                                             queueConversation.PositionInQueue, 
                                             queueState.AgentsAvailable);

                mediaRecord.UpdateVariableData("<<UpiqExpectedWaitTime>>", expectedWaitTime, false);

                var estimatedWaitTimeString = expectedWaitTime.ToString();

                Logger.Log(Level.Debug, new Token(string.Format("{0}-Calls", redirectToken.RedirectToken)), "Call ID: [{0}] Global Call ID: [{1}] - Estimated Wait Time for Queue {2} Position in  Queue: {3} Expected Wait Time: {4} ",
                            mediaRecord.GetVariableData<string>("<<CallID>>"),
                            ticketId,
                            estimatedWaitTimeString,
                            queueConversation.PositionInQueue,
                            expectedWaitTime.ToString());
            }

            //set all the variables we can
            mediaRecord.UpdateVariableData("<<UpiqPosition>>", queueConversation.PositionInQueue, false);
            // Durations use the padded day format, so a call waiting 1 day 2 hours 3 minutes 4
            // seconds is stored as 001.02:03:04.
            mediaRecord.UpdateVariableData("<<DurationInQueue>>", queueConversation.GetDurationInQueue().ToString(mTimespanFormatForDuration), false);
            mediaRecord.UpdateVariableData("<<DurationInSystem>>", queueConversation.GetDurationInSystem().ToString(mTimespanFormatForDuration), false);
            mediaRecord.UpdateVariableData("<<PositionInQueue>>", queueConversation.PositionInQueue, false);
            mediaRecord.UpdateVariableData("<<InqueuePriority>>", queueConversation.Priority, false);
            // The countdown uses the hour-only format, so any whole days are not shown in the
            // stored text.
            mediaRecord.UpdateVariableData("<<ServiceLevelCountDown>>", queueConversation.GetServiceLevelCountDown(false).ToString(mTimespanFormat), false);
            mediaRecord.UpdateVariableData("<<TimeOfferedToQueue>>", queueConversation.TimeOfferedToQueue, false);
            mediaRecord.UpdateVariableData("<<TimeOfferedToSystem>>", queueConversation.TimeOfferedToSystem, false);
            mediaRecord.UpdateVariableData("<<TransferCount>>", queueConversation.TransferCount, false);


            Logger.Log(this, Level.Trace, "Updated conversation state in MediaRecord for conversation/ticket [{0}]", ticketId);
        }

        /// <summary>
        /// Returns null when no state has that queue ID; QueueStates must already be set by Start.
        /// </summary>
        public QueueState GetQueueState(Guid id)
        {
			return QueueStates.Query(queueStates => queueStates.FirstOrDefault(n => n.QueueId == id));
        }

        /// <summary>
        /// Returns null when no state has that queue group ID; QueueGroupStates must already be set
        /// by Start.
        /// </summary>
        public QueueGroupState GetQueueGroupState(Guid id)
        {
			return QueueGroupStates.Query(queueGroupStates => queueGroupStates.FirstOrDefault(n => n.QueueGroupId == id));
        }

        /// <summary>
        /// Prefers member queues on the same media server as the device node and falls back to
        /// members on other servers only when none of the local ones qualify. Any exception is
        /// logged and yields null, as do a missing queue group and a node ID with no media server,
        /// since the .ID access below then throws.
        /// </summary>
        public VoiceQueue GetLeastBusiestQueue(Guid queueGroupId, int deviceNodeId,VirtualQInfo virtualQInfo = null)
        {
            VoiceQueue lbq = null;
            try
            {
                var queueGroup = mEntityCache.GetDevice<QueueGroup>(queueGroupId);
                if(queueGroup == null)
                {
                    Logger.Log(this, Level.Debug, "QueueGroupID [{0}] could not be found.", queueGroupId);
                    return null;
                }

                Logger.Log(this, Level.Debug, "There are [{0}] queues within the queue group [{1}]", queueGroup.MemberIds.Count, queueGroup.Name);
                // Maps the device's node ID to the media server's entity ID, so it can be compared
                // with each queue's MediaServerRefId.
                Guid mediaServerId = mEntityCache.GetDevice<MediaServerBase>(mediaServer => mediaServer.NodeID == deviceNodeId).ID;

                var queues = mEntityCache.GetDevices<QueueBase>(queue => queueGroup.MemberIds.Contains(queue.ID));
                // Deferred LINQ: the filter runs when FindLeastBusiestQueue enumerates it, once
                // for Count and again in the loop.
                var queueSameIDServer = queues.Where(queue => queue.MediaServerRefId == mediaServerId);
                
                lbq = FindLeastBusiestQueue(queueSameIDServer, virtualQInfo);


                // Null also results when the local queues are all closed, unmonitored, already
                // picked or in use while disconnected, so those cases fall through to the other
                // servers too.
                if (lbq == null)
                {
                    Logger.Log(this, Level.Debug, "There are no queues within the group which are on the same media server as the device (Node [{0}]).", deviceNodeId);
                    lbq = FindLeastBusiestQueue(queues.Where(queue => queue.MediaServerRefId != mediaServerId), virtualQInfo);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return lbq;
        }

        /// <summary>
        /// Returns the node time recorded for the media server, or local time when that column is
        /// null. The ID must have a MediaServerState row, since the row is used without a null
        /// check.
        /// </summary>
        public DateTime GetMediaServerTime(Guid id)
        {
            MediaServerStateRow mss = ProviderManager.GetConfigProvider().GetApplicationData().MediaServerState.FindByPkey(id);
            if (!mss.IsNodeTimeNull())
            {
                return mss.NodeTime;
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Each connection notification triggers one retry pass over every parked monitor.
        /// </summary>
        public void OnNext(ConnectedEventArgs value)
        {
            // we have re-established the connection to the Ent Server
            AddMonitors();
        }

        /// <summary>
        /// Errors and completion of the connection stream are ignored; notifications that arrive
        /// later are still handled.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }

        /// <summary>
        /// Picks the queue with the lowest estimated wait among queues that are open or in
        /// ACD_STATE_3 while the provider is connected. The comparison is strict, so on a tie the
        /// earlier queue wins; for example, waits of 2:00, 1:00 and 1:00 pick the second queue.
        /// Errors are logged and the best result so far is returned.
        /// </summary>
        private VoiceQueue FindLeastBusiestQueue(IEnumerable<QueueBase> queues,VirtualQInfo virtualQInfo = null)
        {
            VoiceQueue lbq = null;
			
            try
            {
                TimeSpan minExpectedWaitTime = TimeSpan.MaxValue;

                if (virtualQInfo != null)
                {
                    // Overwritten on each call, so after the fallback in GetLeastBusiestQueue it
                    // holds the count of queues on other servers only.
                    virtualQInfo.QueueCountInQGrp = queues.Count();
                }

                foreach (var qb in queues)
                {
                    var queueID = qb.ID;
                    if (virtualQInfo != null)
                    {
                        // Queues already handed out through this VirtualQInfo are skipped, so
                        // repeated calls with the same object move on to other queues.
                        if(virtualQInfo.LeastBusiestQueueIDs.Contains(queueID))
                            continue;
                    }

                    if (QueueStates != null)
                    {
                        var value = QueueStates.Query(queueStates => queueStates.FirstOrDefault(n => n.QueueId == queueID));
						if (value != null)
	                    {
		                    // Status names are compared case-insensitively. A disconnected
		                    // provider fails this check for every queue, so no queue is picked,
		                    // only warnings are logged.
		                    if ((value.QueueStatus.ToLower() == Strings.ACD_STATE_3.ToLower() ||
								value.QueueStatus.ToLower() == Strings.Open.ToLower()) && ProviderManager.IsConnected)
		                    {
				                    Logger.Log(this,
					                               jaltaRen.Framework.Common.Logging.Level.Debug,
					                               "Comparing expected wait time for queue {0}",
					                               queueID.ToString());

                                // Each queue's own waiting-conversation count is used, so the
                                // comparison reflects current load, not the position of a
                                // particular call.
                                var waitTime = ActivityHelper.CalculateEstimatedWaitTime(value.EstimatedWaitTimeForNewConversations,value.WaitingConversations,value.AgentsAvailable);

				                    // The minimum is lowered even when GetVoiceQueue then returns
				                    // null. In that case lbq becomes null, and a later queue must
				                    // beat that wait time to be picked.
				                    if (minExpectedWaitTime > waitTime)
				                    {
					                    minExpectedWaitTime = waitTime;
					                    lbq = GetVoiceQueue(queueID);
					                    if (lbq != null)
					                    {
						                    Logger.Log(this, Level.Debug, "Least busiest queue is {0}",
						                               lbq.Name);
                                        if (virtualQInfo != null)
                                        {
                                            // An ID is recorded each time a new minimum is found,
                                            // so one call can add several IDs: every queue that
                                            // was the best so far at some point in the loop.
                                            virtualQInfo.LeastBusiestQueueIDs.Add(queueID);
                                        }
					                    }
					                    else
					                    {
						                    Logger.Log(this, Level.Debug, "Could not load queue with ID {0}", queueID);
					                    }
				                    }
		                    }
		                    else
		                    {
			                    Logger.Log(this, Level.Warning, "Queue {0} IsConnected:{1} QueueStatus:{2}", queueID, ProviderManager.IsConnected,value.QueueStatus);
		                    }
	                    }
	                    else
	                    {
		                    Logger.Log(this, Level.Warning, "Queue {0} is not being monitored", queueID);
	                    }
					}
                    else
                    {
                        // Without any queue states the loop stops at the first queue and returns
                        // it without comparing waits.
                        Logger.Log(this, Level.Warning, "Queue {0}, QueueStates is null", queueID);
                        lbq = GetVoiceQueue(queueID);
                        break;
                    }
				}

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return lbq;
        }

        /// <summary>
        /// Returns null when the ID is unknown or the device is a queue type other than VoiceQueue.
        /// </summary>
        private VoiceQueue GetVoiceQueue(Guid queueID)
        {
            return (mEntityCache.GetDevice<QueueBase>(queueID) as VoiceQueue);
        }

        /// <summary>
        /// Handles one screen-pop change. With a conversation ID it sends the change and then
        /// flushes anything buffered for the same port and node. Without one it buffers the change
        /// for later. While disconnected it logs and drops the change, so nothing is buffered then.
        /// </summary>
        private void SendConversationDetails(ScreenPopEventArgs arg)
        {
            try
            {
                if (ProviderManager.IsConnected)
                {
                    // Port DN and node ID identify the line, so changes raised before and after
                    // the conversation ID was assigned meet under the same key.
                    var key = new KeyValuePair<string, int>(arg.PortDN, arg.NodeID);

                    // The current change is sent before the buffered ones, so the command
                    // controller receives the latest value first and older ones after it.
                    if (!string.IsNullOrEmpty(arg.ConversationId))
                    {
                        //check if there are items to be sent from the cache
                        SendConversationDetails(arg.CallInitiatedAt, arg.MediaId, arg.PortDN, arg.VariableName, arg.VariableValue,
                                                arg.ConversationId);
                        List<ScreenPopEventArgs> list = null;
                        // The entry is left in the dictionary, emptied; only its contents are
                        // taken.
                        if (mClientDetailsToBeSent.ContainsKey(key))
                        {
                            var items = mClientDetailsToBeSent[key];
                            // Copy-then-clear under the list's lock, so a concurrent buffering
                            // call either lands in this batch or stays for the next one.
                            lock (items)
                            {
                                list = items.ToList();
                                items.Clear();
                            }
                        }
                        if (list != null)
                        {
                            Logger.Log(this, Level.Debug, "Processing {0} screenpop args", list.Count);
                            foreach (var screenpop in list)
                            {
                                if (screenpop != null)
                                {
                                    Logger.Log(this, Level.Info,
                                                   "SendConversationDetails - screenpop.MediaId:[{0}] PortDN:[{1}] CallInitiatedAt:[{2}] ConversationId:[{3}] VariableName:[{4}] VariableValue:[{5}]",
                                                   arg.MediaId, arg.PortDN, screenpop.CallInitiatedAt,
                                                   arg.ConversationId, screenpop.VariableName,
                                                   screenpop.VariableValue);

                                    // Buffered changes keep their own time, variable name and
                                    // value but take the media ID, port and conversation ID of the
                                    // change that carried the conversation ID.
                                    SendConversationDetails(screenpop.CallInitiatedAt, arg.MediaId, arg.PortDN,
                                                            screenpop.VariableName, screenpop.VariableValue,
                                                            arg.ConversationId);
                                }
                                else
                                {
                                    Logger.Log(this, Level.Warning,
                                                   "SendConversationDetails invoked with NULL data - MediaId:[{0}] PortDN:[{1}] ConversationId:[{2}]",
                                                   arg.MediaId, arg.PortDN, arg.ConversationId);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A change is buffered only with a positive node ID and a non-empty port
                        // DN; otherwise it could never be matched and is dropped.
                        if (arg.NodeID > 0 && !string.IsNullOrEmpty(arg.PortDN))
                        {
                            var items = mClientDetailsToBeSent.GetOrAdd(key, k => new List<ScreenPopEventArgs>());
                            lock (items)
                            {
                                items.Add(arg);
                            }
                        }
                    }
                }
                else
                {
                    // A dropped change is not retried, so variables that change while disconnected
                    // are not sent unless they change again later.
                    Logger.Log(this, Level.Warning, "{0} - Failed to SendConversationDetails - ProviderManager.IsConnected: [{1}]", this, ProviderManager.IsConnected);
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Sends a single variable to the command controller. A change with no variable name or no
        /// extension is only logged as a warning.
        /// </summary>
        private void SendConversationDetails(DateTime callInitiatedAt, Guid mediaId, string extensionDialable, string variableName, string variableValue, string conversationId)
        {
            try
            {          
                // Only the name and extension are required; an empty variable value is still sent.
                if (!string.IsNullOrEmpty(variableName) && !string.IsNullOrEmpty(extensionDialable))
                {                   
                    var details = string.Format(
                                                "MediaId:[{0}] ReportingNumber:[{1}] CallInitiatedAt:[{2}] ConversationId:[{3}] VariableName:[{4}] VariableValue:[{5}]",
                                                mediaId, extensionDialable, callInitiatedAt, conversationId,
                                                variableName, variableValue);
                    Logger.Log(this, Level.Info, "SendConversationDetails - {0}", details);
                    CommandController.AddConversationDetails(callInitiatedAt, mediaId, extensionDialable, conversationId, variableName, variableValue);
                }
                else
                {
                    var details = string.Format(
                                                "MediaId:[{0}] ReportingNumber:[{1}] CallInitiatedAt:[{2}] ConversationId:[{3}] VariableName:[{4}] VariableValue:[{5}]",
                                                mediaId, extensionDialable, callInitiatedAt, conversationId,
                                                variableName, variableValue);
                    Logger.Log(this, Level.Warning, "SendConversationDetails invoked with NULL data - {0}",
                                   details);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Used as the predicate when searching queued conversations. Lookup errors, such as an
        /// AllCallIDs entry of another type, are logged and count as no match.
        /// </summary>
        private bool FindQueueConversationStats(QueuedConversation conversation, string ticketId)
        {
            bool foundConversation = false;
            try
            {
                // A conversation without an AllCallIDs entry never matches, even if its
                // ConversationId equals the ticket; ConversationId is compared only inside this
                // branch.
                if (conversation.SupplementalDetails != null && conversation.SupplementalDetails.ContainsKey("AllCallIDs"))
                {
                    Logger.Log(this, Level.Info, "FindQueueConversationStats - Attempting to find QueuedConversation for TicketID {0} - SupplementalDetails {1}",
                        ticketId, conversation.SupplementalDetails["AllCallIDs"]);

                    // String.Contains is a substring test, so the ticket only needs to appear
                    // somewhere in the Second value of the pair.
                    if (((Pair<string, string>)conversation.SupplementalDetails["AllCallIDs"]).Second.Contains(ticketId))
                    {
                        foundConversation = true;

                    }
                    else if (conversation.ConversationId == ticketId)
                    {
                        foundConversation = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
                
            return foundConversation;
        }

        /// <summary>
        /// Returns true when the monitors this setting calls for were added. On false, the queue is held
        /// for the reconnect retry.
        /// </summary>
        private bool AddVisualQueueMonitor(QueueBase queue)
        {
            bool success = false;
            try
            {
                var monitorManager = ProviderManager.GetMonitorManager();
                if (monitorManager != null)
                {
                    // With the connection down, success stays false. The queue is then held for
                    // retry even though AddQueueNowMonitor below still runs, so
                    // AddQueueNowMonitor runs again for this queue on reconnect. With
                    // AddIVQMonitor off, the queue-now monitor alone counts as success.
                    if (Settings.Default.AddIVQMonitor && ProviderManager.IsConnected)
                    {
                        Logger.Log(this, Level.Debug, "Adding Queue conversation monitor for queue: Media: {0}, Reporting: {1}, Name: {2}",
                                    queue.MediaServerName, queue.Reporting, queue.Name);
                        monitorManager.AddVisualQueueMonitor(queue.ID);
                        success = true;
                        // Rebuilt after each visual-queue add, so a newly added queue with an
                        // in-queue workflow starts feeding OnQueuedConversationChange.
                        UpdateQueueListForConversations();
                    }
                    monitorManager.AddQueueNowMonitor(queue.ID);
                    if (!Settings.Default.AddIVQMonitor && ProviderManager.IsConnected)
                    {
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            if (!success)
            {
                lock(mAddMonitorLock)
                { 
                    // TryAdd leaves an existing entry alone, so a queue that fails again during a
                    // retry pass keeps its single parked entry.
                    mVisualQueueMonitorsToAdd.TryAdd(queue.ID, queue);
                }
            }

            return success;
        }

        /// <summary>
        /// Adds the queue-now monitor for a group only while connected; otherwise, or if the add
        /// throws, the group is parked for the reconnect retry. The return value is the predicate
        /// AddMonitors uses to decide what to unpark.
        /// </summary>
        private bool AddQueueGroupNowMonitor(QueueGroup queueGroup)
        {
            bool success = false;
            try
            {
                var monitorManager = ProviderManager.GetMonitorManager();
                if (monitorManager != null && ProviderManager.IsConnected)
                {
                    Logger.Log(this, Level.Debug,
                               "Adding Queue Group conversation monitor for queue: Reporting: {0}, Name: {1}",
                               queueGroup.Reporting, queueGroup.Name);
                    monitorManager.AddQueueGroupNowMonitor(queueGroup.ID);
                    success = true;
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }

            if (!success)
            {
                lock(mAddMonitorLock)
                {
                    mQueueGroupNowMonitorsToAdd.TryAdd(queueGroup.ID, queueGroup);
                }
            }

            return success;
        }

        /// <summary>
        /// Same pattern for agent state monitors: add while connected, otherwise park the agent in
        /// mAgentStateMonitorsToAdd and return false.
        /// </summary>
        private bool AddAgentStateMonitor(Agent agent)
        {
            bool success = false;
            try
            {
                var monitorManager = ProviderManager.GetMonitorManager();
                if (monitorManager != null && ProviderManager.IsConnected)
                {
                    Logger.Log(this, Level.Debug, "Adding agent monitor for agent: Media: {0}, Reporting: {1}, Name: {2}",
                               agent.MediaServerName, agent.Reporting, agent.Name);
                    monitorManager.AddAgentMonitor(agent.ID);
                    success = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            if (!success)
            {
                lock (mAddMonitorLock)
                {
                    mAgentStateMonitorsToAdd.TryAdd(agent.ID, agent);
                }
            }

            return success;
        }

        /// <summary>
        /// Same pattern for ACD conversation monitors, parking failures in
        /// mAcdConversationMonitorsToAdd.
        /// </summary>
        private bool AddAcdConversationMonitor(Agent agent)
        {
            bool success = false;
            try
            {
                var monitorManager = ProviderManager.GetMonitorManager();
                if (monitorManager != null && ProviderManager.IsConnected)
                {
                    Logger.Log(this, Level.Debug, "Adding Acd conversation monitor for agent: Media: {0}, Reporting: {1}, Name: {2}",
                               agent.MediaServerName, agent.Reporting, agent.Name);
                    monitorManager.AddAcdConversationMontior(agent.ID);
                    success = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            if (!success)
            {
                lock (mAddMonitorLock)
                {
                    mAcdConversationMonitorsToAdd.TryAdd(agent.ID, agent);
                }
            }

            return success;
        }

        /// <summary>
        /// Retries every parked monitor in this order: agent state, ACD conversation, queue group
        /// and visual queue. Devices whose add succeeds are removed from their dictionary; the rest
        /// stay for the next connection notification.
        /// </summary>
        private void AddMonitors()
        {
            Logger.Log(this, Level.Debug,
                        "Realtime provider is NOW connected to the Enterprise Server. Attempting to add monitors that failed to add when the connection was down ...");
            // The Add methods take this same lock when they fail. Monitor locks are re-entrant on
            // one thread, so those nested acquisitions do not block this pass.
            lock(mAddMonitorLock)
            {
                var monitorManager = ProviderManager.GetMonitorManager();
                if (monitorManager != null)
                {
                    // Each Add method serves as the Where predicate, so it runs once per parked
                    // device. ToList finishes the whole pass before any entry is removed from the
                    // dictionary being read.
                    mAgentStateMonitorsToAdd.Values.Where(AddAgentStateMonitor).Select(
                        agent => agent.ID).ToList().ForEach(id =>
                                {
                                    Agent agent;
                                    mAgentStateMonitorsToAdd.TryRemove(id, out agent);
                                });
                    mAcdConversationMonitorsToAdd.Values.Where(AddAcdConversationMonitor).Select(
                        agent => agent.ID).ToList().ForEach(id =>
                                {
                                    Agent agent;
                                    mAcdConversationMonitorsToAdd.TryRemove(id, out agent);
                                });
                    mQueueGroupNowMonitorsToAdd.Values.Where(AddQueueGroupNowMonitor).Select(
                        queueGroup => queueGroup.ID).ToList().ForEach(id =>
                                {
                                    QueueGroup queueGroup;
                                    mQueueGroupNowMonitorsToAdd.TryRemove(id, out queueGroup);
                                });
                    // Visual queue retries can rebuild the queued-conversation list through
                    // AddVisualQueueMonitor, which takes its own separate lock.
                    mVisualQueueMonitorsToAdd.Values.Where(AddVisualQueueMonitor).Select(
                        queue => queue.ID).ToList().ForEach(id =>
                                {
                                    QueueBase queue;
                                    mVisualQueueMonitorsToAdd.TryRemove(id, out queue);
                                });
                }
            }
            Logger.Log(this, Level.Debug,
                        "Realtime provider is connected to the Enterprise Server. Finished adding monitors that have failed to add when the connection was down ...");
        }

        /// <summary>
        /// Rebuilds the set of queues watched for queued conversations from the current entity
        /// cache. Calls are serialised, so each replaced collection is disposed exactly once.
        /// </summary>
        private void UpdateQueueListForConversations()
        {
            lock (mQueuedConversationsLock)
            {
                UpdateQueueListForConversationsLocked();
            }
        }

        /// <summary>
        /// Must be called with mQueuedConversationsLock held. Every failure is logged and
        /// swallowed, leaving the previous collection in place when the new query throws.
        /// </summary>
        private void UpdateQueueListForConversationsLocked()
        {
            try
            {
                // With AddIVQMonitor off, queued conversations are never tracked:
                // mQueuedConversations stays as it is, null if never built, and the
                // queued-conversation getters return empty results or null.
                if (!Settings.Default.AddIVQMonitor)
                {
                    Logger.Log(this, Level.Warning, "Skipping setting IVQ monitor for this service");
                    return;
                }

                // Only queues that have an in-queue routing workflow and run on a handled media
                // server type are watched. ToList fixes the set before it is passed on.
                IEnumerable<Guid> queueIds = mEntityCache.GetDevices<QueueBase>()
                    .Where(queue => queue.FKInQueueRoutingWorkflow != Guid.Empty)
                    .Where(queue => mMediaServerTypes.Contains(queue.MediaServerType))
                    .Select(n => n.ID)
                    .ToList();

                if (queueIds.Any())
                {
                    // The old collection is kept to be disposed only after the new one has been
                    // obtained, so a failing query leaves the old one in use.
                    var previousConversations = mQueuedConversations as IDisposable;
                    mQueuedConversations = mRealTimeStateProvider.QueuedConversationsFor(queueIds);
                    // Each refresh disposes the previous collection and its change subscription,
                    // then subscribes to the new collection.
                    if (mConversationChanges != null)
                    {
                        mConversationChanges.Dispose();
                        mConversationChanges = null;
                    }
                    // Skips disposal when the provider hands back the same instance, which would
                    // otherwise leave mQueuedConversations disposed while still in use.
                    if (previousConversations != null && !ReferenceEquals(previousConversations, mQueuedConversations))
                    {
                        previousConversations.Dispose();
                    }
                    if (mConversationChanges == null)
                    {
                        Logger.Log(this, Level.Debug, "getting Queued Conversations count is {0}", mQueuedConversations.Count());
                        // Only additions are forwarded; removals and other collection changes
                        // reach no subscriber of OnQueuedConversationChange.
                        mConversationChanges = mQueuedConversations.AsCollectionObservable()
                            .Where(notificationArgs => notificationArgs.Action == NotifyCollectionChangedAction.Add)
                            .SelectMany(notificationArgs => notificationArgs.NewItems)
                            .Subscribe(qc =>
                            {
                                try
                                {
                                    // A subscriber that throws is logged here, so one failing
                                    // subscriber does not end this subscription.
                                    mQueuedConversationChangeSubject.OnNext(qc);
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(ex);
                                }

                            }, ex => Logger.Log(ex));
                    }
                }
                else
                {
                    // No qualifying queues: the subscription and the collection are released and
                    // the field is set to null, so the queued-conversation getters act as if
                    // monitoring were off.
                    Logger.Log(Level.Debug, "[{0}] - No Queues to Monitor for Conversation Changes.", this);
                    if (mConversationChanges != null)
                    {
                        mConversationChanges.Dispose();
                        mConversationChanges = null;
                    }
                    if (mQueuedConversations != null)
                    {
                        mQueuedConversations.Dispose();
                    }
                    mQueuedConversations = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
    }
}
