/*
 * Loads an enterprise's configuration (agents, groups, queues, employees, reason codes, sites,
 * COS) and live state collections from a config provider and a realtime server, then turns changes
 * in those collections into monitor added and removed events. Load must run first: it assigns
 * RealtimeServer and every collection that the Monitor methods, handlers and transfer logic
 * dereference. Observers subscribe per device type through AddObserver. Events are raised both
 * from the explicit Monitor methods and from the CollectionChanged handlers wired up in Load.
 * Employee monitors are built and owned here, kept in an internal list and disposed when removed.
 */
namespace jalreVia
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;

    using Ignite.Extensibility.Enterprise;
    using Ignite.Extensibility.UI;
    using Ignite.Extensibility.Utilities;

    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.OCS;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.PropertyServices;
    using jaltaRen.Storage.Common.Models;

    using SystemDeviceType = Ignite.Extensibility.UI.UniversalResources.SystemDeviceType;

    public class EnterpriseAssistant : NotifyPropertyChangedBase, IEnterpriseAssistant, IDeviceMonitorsProvider, IDisposable
    {
        /// <summary>
        /// Backing list for the employee monitors built by AddEmployeeStateMonitor; entries are
        /// added and removed only by the two employee helpers, and each removed monitor is disposed
        /// there.
        /// </summary>
        private List<IEmployeeStateMonitor> mInternalEmployeeStateMonitors = new List<IEmployeeStateMonitor>();

        /// <summary>
        /// Source of all configuration data; Enterprise and the three lookup methods at the end
        /// query it on each call rather than caching.
        /// </summary>
        private readonly IConfigProvider mConfigProvider;

        private IObservableCollection<IEmployeeStateMonitor> mEmployeeStateMonitors;

        private IObservableCollection<Agent> mAgents;

        private IObservableCollection<AgentGroup> mAgentGroups;

        private IObservableCollection<QueueBase> mQueues;

        private IObservableCollection<QueueGroup> mQueueGroups;

        private IObservableCollection<Employee> mEmployees;

        private IObservableCollection<AgentState> mAgentStates;

        private IObservableCollection<AgentGroupState> mAgentGroupStates;

        private IObservableCollection<QueueState> mQueueStates;

        private IObservableCollection<QueueGroupState> mQueueGroupStates;

        private IObservableCollection<EmployeeState> mEmployeeStates;

        private IObservableCollection<MakeBusyReason> mMakeBusyCodes;

        private IObservableCollection<DNDReasonCode> mDoNotDisturbCodes;

        private IObservableCollection<Sites> mSites;

        private IObservableCollection<COS> mCOS;

        /// <summary>
        /// Added and removed pairs for each device kind; AddObserver wires an observer to the one
        /// pair matching its DeviceType, and both the Monitor methods and the collection change
        /// handlers raise them.
        /// </summary>
        public event Action<AgentState> AgentMonitorAdded;

        public event Action<AgentState> AgentMonitorRemoved;

        public event Action<AgentGroupState> AgentGroupMonitorAdded;

        public event Action<AgentGroupState> AgentGroupMonitorRemoved;

        public event Action<QueueState> QueueMonitorAdded;

        public event Action<QueueState> QueueMonitorRemoved;

        public event Action<QueueGroupState> QueueGroupMonitorAdded;

        public event Action<QueueGroupState> QueueGroupMonitorRemoved;

        public event Action<IEmployeeStateMonitor> EmployeeMonitorAdded;

        public event Action<IEmployeeStateMonitor> EmployeeMonitorRemoved;

        /// <summary>
        /// Like the other collection properties, this stays null until Load's background task
        /// assigns it and becomes null again after Dispose.
        /// </summary>
        public IObservableCollection<Agent> Agents
        {
            get { return mAgents; }
            private set { this.mAgents = value; }
        }

        public IObservableCollection<AgentGroup> AgentGroups
        {
            get { return mAgentGroups; }
            private set { this.mAgentGroups = value; }
        }

        public IObservableCollection<QueueBase> Queues
        {
            get { return mQueues; }
            private set { this.mQueues = value; }
        }

        public IObservableCollection<QueueGroup> QueueGroups
        {
            get { return mQueueGroups; }
            private set { this.mQueueGroups = value; }
        }

        public IObservableCollection<Employee> Employees
        {
            get { return mEmployees; }
            private set { this.mEmployees = value; }
        }

        public IObservableCollection<AgentState> AgentStates
        {
            get { return mAgentStates; }
            private set { this.mAgentStates = value; }
        }

        public IObservableCollection<AgentGroupState> AgentGroupStates
        {
            get { return mAgentGroupStates; }
            private set { this.mAgentGroupStates = value; }
        }

        public IObservableCollection<QueueState> QueueStates
        {
            get { return mQueueStates; }
            private set { this.mQueueStates = value; }
        }

        public IObservableCollection<QueueGroupState> QueueGroupStates
        {
            get { return mQueueGroupStates; }
            private set { this.mQueueGroupStates = value; }
        }

        public IObservableCollection<EmployeeState> EmployeeStates
        {
            get { return mEmployeeStates; }
            private set { this.mEmployeeStates = value; }
        }

        public IObservableCollection<IEmployeeStateMonitor> EmployeeStateMonitors
        {
            // Built lazily on first read from the internal monitor list, and rebuilt the same way
            // if Dispose has set the field back to null.
            get { return mEmployeeStateMonitors ?? (mEmployeeStateMonitors = CollectionUtil.ToObservableCollection(mInternalEmployeeStateMonitors)); }
        }

        public IObservableCollection<MakeBusyReason> MakeBusyCodes
        {
            get { return mMakeBusyCodes; }
            private set { this.mMakeBusyCodes = value; }
        }

        public IObservableCollection<DNDReasonCode> DoNotDisturbCodes
        {
            get { return mDoNotDisturbCodes; }
            private set { this.mDoNotDisturbCodes = value; }
        }

        public IObservableCollection<Sites> Sites
        {
            get { return mSites; }
            private set { this.mSites = value; }
        }

        public IObservableCollection<COS> COS
        {
            get { return mCOS; }
            private set { this.mCOS = value; }
        }

        /// <summary>
        /// Not cached: each read asks the config provider again.
        /// </summary>
        public Enterprise Enterprise => mConfigProvider.GetEnterprise();
        /// <summary>
        /// Assigned by Load; every Monitor method, the employee helpers and TransferConversation
        /// use it, so they cannot be called before Load.
        /// </summary>
        public IRealtimeServer RealtimeServer { get; private set; }

        public EnterpriseAssistant(IConfigProvider configProvider)
        {
            mConfigProvider = configProvider;
        }

        /// <summary>
        /// Returns true when loading finishes within Extension.Instance.DefaultTimeout, false on
        /// timeout; profiling on the realtime server is stopped on both paths.
        /// </summary>
        public async Task<bool> Load(IRealtimeServer realtimeServer)
        {
            RealtimeServer = realtimeServer;
            RealtimeServer.StartProfile();
            // Runs on the thread pool so the wait can be raced against a timeout. Task.WhenAny
            // does not cancel the loser, so after a timeout this task keeps running and can still
            // assign the properties later.
            var blockingTask = Task.Run(() =>
            {
                // LoadDevices never yields null, so subscribing to CollectionChanged right after
                // is safe even if the provider failed.
                this.Agents = LoadDevices(() => { return mConfigProvider.GetAgents(); });
                this.Agents.CollectionChanged += OnAgentsCollectionChanged;

                this.AgentGroups = LoadDevices(() => { return mConfigProvider.GetAgentGroups(); });
                this.Queues = LoadDevices(() => { return mConfigProvider.GetQueues(); });
                this.QueueGroups = LoadDevices(() => { return mConfigProvider.GetQueueGroups(); });
                this.Employees = LoadDevices(() => { return mConfigProvider.GetEmployees(); });

                // Each state collection is opened with an empty ID list; entries appear as
                // individual monitors are added, and its handler translates those changes into
                // events.
                this.AgentStates = RealtimeServer.MonitorAgents(new List<Guid>());
                this.AgentStates.CollectionChanged += OnAgentStatesCollectionChanged;

                this.AgentGroupStates = RealtimeServer.MonitorAgentGroups(new List<Guid>());
                this.AgentGroupStates.CollectionChanged += OnAgentGroupStatesCollectionChanged;

                this.QueueStates = RealtimeServer.MonitorQueues(new List<Guid>());
                this.QueueStates.CollectionChanged += OnQueueStatesCollectionChanged;

                this.QueueGroupStates = RealtimeServer.MonitorQueueGroups(new List<Guid>());
                this.QueueGroupStates.CollectionChanged += OnQueueGroupStatesCollectionChanged;

                this.EmployeeStates = RealtimeServer.MonitorEmployees(new List<Guid>());
                this.EmployeeStates.CollectionChanged += OnEmployeeCollectionChanged;

                this.MakeBusyCodes = mConfigProvider.GetMakeBusyCodes();
                this.DoNotDisturbCodes = mConfigProvider.GetDoNotDisturbCodes();
                this.Sites = mConfigProvider.GetSites();
                this.COS = mConfigProvider.GetCOS();

                // Must come last: MonitorAgent needs RealtimeServer and AgentStates, both assigned
                // above. ToSafeList snapshots the agents so the loop walks a fixed list.
                this.Agents.ToSafeList().Select(agent => agent.ID).ForEach(id => { MonitorAgent(id); });

                return true;
            });

            // WhenAny returns whichever task finishes first; only when it is the load task is the
            // result read, so Result does not block here.
            if (await Task.WhenAny(blockingTask, Task.Delay(Extension.Instance.DefaultTimeout)) == blockingTask)
            {
                RealtimeServer.StopProfile();
                Extension.LogInfo("...Loading Enterprise Completed");
                return blockingTask.Result;
            }

            RealtimeServer.StopProfile();
            Extension.LogError("...Loading Enterprise Timed Out.");
            return false;
        }

        /// <summary>
        /// SmartDispose nulls each field after disposing it, so a second Dispose skips what is
        /// already gone.
        /// </summary>
        public void Dispose()
        {
            SmartDispose(ref mAgents);
            SmartDispose(ref mAgentGroups);
            SmartDispose(ref mQueues);
            SmartDispose(ref mQueueGroups);
            SmartDispose(ref mAgentStates);
            SmartDispose(ref mAgentGroupStates);
            SmartDispose(ref mQueueStates);
            SmartDispose(ref mQueueGroupStates);
            SmartDispose(ref mEmployeeStates);
            SmartDispose(ref mMakeBusyCodes);
            SmartDispose(ref mDoNotDisturbCodes);
            SmartDispose(ref mEmployeeStateMonitors);
        }

        /// <summary>
        /// The five checks compare the same DeviceType, so an observer is wired to exactly one
        /// event pair, or to none for any other device type. A null observer is ignored.
        /// </summary>
        public void AddObserver(IDeviceMonitorsObserver observer)
        {
            if (observer == null) return;

            if (observer.DeviceType == SystemDeviceType.Agent)
            {
                AgentMonitorAdded += observer.OnAgentMonitorAdded;
                AgentMonitorRemoved += observer.OnAgentMonitorRemoved;
            }

            if (observer.DeviceType == SystemDeviceType.AgentGroup)
            {
                AgentGroupMonitorAdded += observer.OnAgentGroupMonitorAdded;
                AgentGroupMonitorRemoved += observer.OnAgentGroupMonitorRemoved;
            }

            if (observer.DeviceType == SystemDeviceType.Queue)
            {
                QueueMonitorAdded += observer.OnQueueMonitorAdded;
                QueueMonitorRemoved += observer.OnQueueMonitorRemoved;
            }

            if (observer.DeviceType == SystemDeviceType.QueueGroup)
            {
                QueueGroupMonitorAdded += observer.OnQueueGroupMonitorAdded;
                QueueGroupMonitorRemoved += observer.OnQueueGroupMonitorRemoved;
            }

            if (observer.DeviceType == SystemDeviceType.Employee)
            {
                EmployeeMonitorAdded += observer.OnEmployeeMonitorAdded;
                EmployeeMonitorRemoved += observer.OnEmployeeMonitorRemoved;
            }
        }

        /// <summary>
        /// Mirrors AddObserver; the observer must report the same DeviceType it had when added, or
        /// its handlers stay subscribed.
        /// </summary>
        public void RemoveObserver(IDeviceMonitorsObserver observer)
        {
            if (observer == null) return;

            if (observer.DeviceType == SystemDeviceType.Agent)
            {
                AgentMonitorAdded -= observer.OnAgentMonitorAdded;
                AgentMonitorRemoved -= observer.OnAgentMonitorRemoved;
            }

            if (observer.DeviceType == SystemDeviceType.AgentGroup)
            {
                AgentGroupMonitorAdded -= observer.OnAgentGroupMonitorAdded;
                AgentGroupMonitorRemoved -= observer.OnAgentGroupMonitorRemoved;
            }

            if (observer.DeviceType == SystemDeviceType.Queue)
            {
                QueueMonitorAdded -= observer.OnQueueMonitorAdded;
                QueueMonitorRemoved -= observer.OnQueueMonitorRemoved;
            }

            if (observer.DeviceType == SystemDeviceType.QueueGroup)
            {
                QueueGroupMonitorAdded -= observer.OnQueueGroupMonitorAdded;
                QueueGroupMonitorRemoved -= observer.OnQueueGroupMonitorRemoved;
            }

            if (observer.DeviceType == SystemDeviceType.Employee)
            {
                EmployeeMonitorAdded -= observer.OnEmployeeMonitorAdded;
                EmployeeMonitorRemoved -= observer.OnEmployeeMonitorRemoved;
            }
        }

        /// <summary>
        /// Registers or unregisters the agent with the realtime server first, then looks up its
        /// state so the event carries it. Returns the state after an add, null after a remove, and
        /// null with no event when AgentStates has no entry for the ID.
        /// </summary>
        public AgentState MonitorAgent(Guid id, bool removeMonitor = false)
        {
            if (removeMonitor)
                RealtimeServer.RemoveAgentMonitor(id);
            else
                RealtimeServer.AddAgentMonitor(id);

            // Query presumably runs the lookup against the collection under its own access rules
            // rather than enumerating it here directly.
            var state = AgentStates.Query(states => states.FirstOrDefault(item => item.AgentId == id));

            if (state == null) return null;

            if (removeMonitor)
            {
                FireAgentMonitorRemoved(state);
                state = null;
            }
            else
                FireAgentMonitorAdded(state);

            return state;
        }

        /// <summary>
        /// Same flow as MonitorAgent, keyed by AgentGroupId in AgentGroupStates.
        /// </summary>
        public AgentGroupState MonitorAgentGroup(Guid id, bool removeMonitor = false)
        {
            if (removeMonitor)
                RealtimeServer.RemoveAgentGroupMonitor(id);
            else
                RealtimeServer.AddAgentGroupMonitor(id);

            var state = AgentGroupStates.Query(states => states.FirstOrDefault(item => item.AgentGroupId == id));

            if (state == null) return null;

            if (removeMonitor)
            {
                FireAgentGroupMonitorRemoved(state);
                state = null;
            }
            else
                FireAgentGroupMonitorAdded(state);

            return state;
        }

        /// <summary>
        /// Same flow as MonitorAgent, keyed by QueueId in QueueStates.
        /// </summary>
        public QueueState MonitorQueue(Guid id, bool removeMonitor = false)
        {
            if (removeMonitor)
                RealtimeServer.RemoveQueueMonitor(id);
            else
                RealtimeServer.AddQueueMonitor(id);

            var state = QueueStates.Query(states => states.FirstOrDefault(item => item.QueueId == id));

            if (state == null) return null;

            if (removeMonitor)
            {
                FireQueueMonitorRemoved(state);
                state = null;
            }
            else
                FireQueueMonitorAdded(state);

            return state;
        }

        /// <summary>
        /// Same flow as MonitorAgent, keyed by QueueGroupId in QueueGroupStates.
        /// </summary>
        public QueueGroupState MonitorQueueGroup(Guid id, bool removeMonitor = false)
        {
            if (removeMonitor)
                RealtimeServer.RemoveQueueGroupMonitor(id);
            else
                RealtimeServer.AddQueueGroupMonitor(id);

            var state = QueueGroupStates.Query(states => states.FirstOrDefault(item => item.QueueGroupId == id));

            if (state == null) return null;

            if (removeMonitor)
            {
                FireQueueGroupMonitorRemoved(state);
                state = null;
            }
            else
                FireQueueGroupMonitorAdded(state);

            return state;
        }

        /// <summary>
        /// Unlike the other Monitor methods, this returns null before Load has assigned
        /// EmployeeStates instead of throwing. Events are raised by the employee helpers, which
        /// also call the server's add or remove for the same ID and manage the EmployeeStateMonitor
        /// wrapper.
        /// </summary>
        public EmployeeState MonitorEmployee(Guid id, bool removeMonitor = false)
        {
            if (EmployeeStates == null)
                return null;

            if (removeMonitor)
                RealtimeServer.RemoveEmployeeMonitor(id);
            else
                RealtimeServer.AddEmployeeMonitor(id);

            var state = EmployeeStates.Query(collection => collection.FirstOrDefault(mon => mon.EmployeeId == id));

            if (state == null) return null;
            if (removeMonitor)
            {
                RemoveEmployeeStateMonitor(state);

                state = null;
            }
            else
            {
                AddEmployeeStateMonitor(state);

            }
            return state;
        }

        /// <summary>
        /// An agent with no state entry counts as offline. One whose CurrentState is LoggedOut,
        /// Unknown or NeedsConfiguration also counts as offline; any other state counts as online.
        /// </summary>
        public bool IsAgentOnline(Guid agentId)
        {
            var agentState = AgentStates.Query(states => states.FirstOrDefault(state => state.AgentId == agentId));

            return agentState != null && agentState.CurrentState != jaltaRen.Application.Data.RealTime.Statistics.CurrentState.LoggedOut &&
                   agentState.CurrentState != jaltaRen.Application.Data.RealTime.Statistics.CurrentState.Unknown && agentState.CurrentState != jaltaRen.Application.Data.RealTime.Statistics.CurrentState.NeedsConfiguration;
        }

        /// <summary>
        /// Normalises the conversation to a realtime Conversation, then chooses the destination
        /// kind from transferTo's runtime type. Each server call is awaited synchronously via
        /// Result.
        /// </summary>
        public jaltaRen.Application.Data.RealTime.Commands.CommandResult TransferConversation(object conversation, Employee employee, object transferTo, bool isVoiceMailTransfer = false)
        {
            // Missing arguments give Fail, while an empty destination string gives
            // InvalidParameters, so callers can tell the two apart.
            if (conversation == null || transferTo == null || employee == null) return jaltaRen.Application.Data.RealTime.Commands.CommandResult.Fail;
            if (transferTo is string && String.IsNullOrEmpty(transferTo as string)) return jaltaRen.Application.Data.RealTime.Commands.CommandResult.InvalidParameters;

            // Search results carry only an ID, media and sender, so a minimal Conversation is
            // built from them. ConvertMediaType throws for media it does not map, and that
            // exception leaves this method.
            if (conversation is SearchResultsItem)
            {
                var conv = (SearchResultsItem)conversation;
                conversation = new jaltaRen.Application.Data.RealTime.Statistics.Conversation()
                {
                    ConversationId = conv.Id,
                    MediaServerType = ConvertMediaType(conv.Media),
                    FromAddress = conv.From
                };
            }

            var rtConv = conversation as jaltaRen.Application.Data.RealTime.Statistics.Conversation;

            // A wrapper is transferred under the ID of the message it replies to, with only the
            // media type copied across.
            if (conversation is SearchResultsConversationWrapper)
            {
                var src = conversation as SearchResultsConversationWrapper;

                rtConv = new jaltaRen.Application.Data.RealTime.Statistics.Conversation()
                {
                    MediaServerType = src.MediaServerType,
                    ConversationId = src.OriginalMessageIdReplyingTo
                };
            }



            // Covers any other conversation type, which the as-cast turns into null, and a
            // conversation with a blank ID.
            if (rtConv == null || String.IsNullOrWhiteSpace(rtConv.ConversationId)) return jaltaRen.Application.Data.RealTime.Commands.CommandResult.Fail;

            var result = jaltaRen.Application.Data.RealTime.Commands.CommandResult.Fail;

            // Order matters: the voicemail flag is tested before the plain agent branch, and the
            // flag has no effect for queue or string destinations.
            if (transferTo is jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent && isVoiceMailTransfer)
            {
                var agent = (jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent)transferTo;
                result = RealtimeServer.TransferConversation(rtConv, jaltaRen.Framework.ContactCenterManagement.Interfaces.TransferDestinationType.VoiceMail, agent.ID).Result;
            }
            else if (transferTo is jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent)
            {
                var agent = (jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent)transferTo;
                result = RealtimeServer.TransferConversation(rtConv, jaltaRen.Framework.ContactCenterManagement.Interfaces.TransferDestinationType.Agent, agent.ID).Result;
            }
            else if (transferTo is jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase)
            {
                var queue = (jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase)transferTo;
                // Queues are addressed by PKey, while agents are addressed by ID.
                result = RealtimeServer.TransferConversation(rtConv, jaltaRen.Framework.ContactCenterManagement.Interfaces.TransferDestinationType.Queue, queue.PKey).Result;
            }
            else if (transferTo is String)
            {
                // Any non-empty string goes through unchanged as an external number. A destination
                // of any other type skips every branch and returns the initial Fail.
                result = RealtimeServer.TransferConversation(rtConv, jaltaRen.Framework.ContactCenterManagement.Interfaces.TransferDestinationType.ExternalNumber, transferTo).Result;
            }

            return result;
        }

        /// <summary>
        /// Keeps server monitoring in step with the agent list. A Replace removes the old agents
        /// before adding the new ones, so an item replaced by one with the same ID ends up
        /// monitored.
        /// </summary>
        private void OnAgentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                e.OldItems.OfType<Agent>().Select(agent => agent.ID).ForEach(id => { MonitorAgent(id, true); });
            }

            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
            {
                e.NewItems.OfType<Agent>().Select(agent => agent.ID).ForEach(id => { MonitorAgent(id); });
            }
        }

        /// <summary>
        /// Forwards state entries leaving or entering AgentStates as removed and added events; a
        /// Replace raises both, removals first. Events are checked for subscribers here rather than
        /// going through the Fire helpers.
        /// </summary>
        private void OnAgentStatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (AgentMonitorRemoved != null)
                    e.OldItems.OfType<AgentState>().ForEach(AgentMonitorRemoved);
            }

            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Add)
            {
                if (AgentMonitorAdded != null)
                    e.NewItems.OfType<AgentState>().ForEach(AgentMonitorAdded);
            }
        }

        /// <summary>
        /// Same forwarding as OnAgentStatesCollectionChanged, for agent group states.
        /// </summary>
        private void OnAgentGroupStatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (AgentGroupMonitorRemoved != null)
                    e.OldItems.OfType<AgentGroupState>().ForEach(AgentGroupMonitorRemoved);
            }

            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Add)
            {
                if (AgentGroupMonitorAdded != null)
                    e.NewItems.OfType<AgentGroupState>().ForEach(AgentGroupMonitorAdded);
            }
        }

        /// <summary>
        /// Same forwarding for queue states, through the Fire helpers, which skip the call when no
        /// one is subscribed.
        /// </summary>
        private void OnQueueStatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Remove)
            {
                e.OldItems.OfType<QueueState>().ForEach(FireQueueMonitorRemoved);
            }

            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Add)
            {
                e.NewItems.OfType<QueueState>().ForEach(FireQueueMonitorAdded);
            }
        }

        private void OnQueueGroupStatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Remove)
            {
                e.OldItems.OfType<QueueGroupState>().ForEach(FireQueueGroupMonitorRemoved);
            }

            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Add)
            {
                e.NewItems.OfType<QueueGroupState>().ForEach(FireQueueGroupMonitorAdded);
            }
        }

        /// <summary>
        /// Employee state changes go through the helpers so that monitors are created and disposed,
        /// not just announced.
        /// </summary>
        private void OnEmployeeCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Remove)
            {
                e.OldItems.OfType<EmployeeState>().ForEach(RemoveEmployeeStateMonitor);
            }

            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Add)
            {
                e.NewItems.OfType<EmployeeState>().ForEach(AddEmployeeStateMonitor);
            }
        }

        /// <summary>
        /// Registers the employee with the server, then creates at most one EmployeeStateMonitor
        /// per EmployeeId. If Employees has no matching record, the monitor is built with a null
        /// employee.
        /// </summary>
        private void AddEmployeeStateMonitor(EmployeeState state)
        {
            RealtimeServer.AddEmployeeMonitor(state.EmployeeId);
            var employee = Employees.Query(collection => collection.FirstOrDefault(emp => emp.ID == state.EmployeeId));

            // Duplicate adds, e.g. an explicit MonitorEmployee after the collection handler
            // already ran for the same ID, raise no second event.
            if (!EmployeeStateMonitors.Query(collection => collection.Any(monitor => monitor.EmployeeId == state.EmployeeId)))
            {
                var monitor = new EmployeeStateMonitor(employee, this, RealtimeServer);
                mInternalEmployeeStateMonitors.Add(monitor);

                FireEmployeeMonitorAdded(monitor);
            }
        }

        /// <summary>
        /// Unregisters the employee and, if a monitor exists, drops and disposes it. Handlers
        /// receive the monitor after Dispose has run, so it is only good for identifying what to
        /// drop.
        /// </summary>
        private void RemoveEmployeeStateMonitor(EmployeeState state)
        {
            RealtimeServer.RemoveEmployeeMonitor(state.EmployeeId);
            var monitor = EmployeeStateMonitors.Query(collection => collection.FirstOrDefault(m => m.EmployeeId == state.EmployeeId));

            if (monitor == null) return;

            mInternalEmployeeStateMonitors.Remove(monitor);
            monitor.Dispose();

            FireEmployeeMonitorRemoved(monitor);
        }

        /// <summary>
        /// Turns a failing or null-returning loader into an empty collection, logging the element
        /// type and message on exceptions, so callers can always subscribe to the result.
        /// </summary>
        private static IObservableCollection<T> LoadDevices<T>(Func<IObservableCollection<T>> deviceLoader)
            where T : INotifyPropertyChanged
        {
            var type = typeof(T);
            try
            {
                var devices = deviceLoader();

                if (devices != null) return devices;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Loading device {0} failed to load the device collection: {1}", type, ex.Message);
            }

            return new List<T>().ToObservableCollection();
        }

        private void FireAgentMonitorAdded(AgentState monitor)
        {
            if (AgentMonitorAdded != null)
                AgentMonitorAdded(monitor);
        }

        private void FireAgentMonitorRemoved(AgentState monitor)
        {
            if (AgentMonitorRemoved != null)
                AgentMonitorRemoved(monitor);
        }

        private void FireAgentGroupMonitorAdded(AgentGroupState monitor)
        {
            if (AgentGroupMonitorAdded != null)
                AgentGroupMonitorAdded(monitor);
        }

        private void FireAgentGroupMonitorRemoved(AgentGroupState monitor)
        {
            if (AgentGroupMonitorRemoved != null)
                AgentGroupMonitorRemoved(monitor);
        }

        private void FireQueueGroupMonitorAdded(QueueGroupState monitor)
        {
            if (QueueGroupMonitorAdded != null)
                QueueGroupMonitorAdded(monitor);
        }

        private void FireQueueGroupMonitorRemoved(QueueGroupState monitor)
        {
            if (QueueGroupMonitorRemoved != null)
                QueueGroupMonitorRemoved(monitor);
        }

        private void FireQueueMonitorAdded(QueueState monitor)
        {
            if (QueueMonitorAdded != null)
                QueueMonitorAdded(monitor);
        }

        private void FireQueueMonitorRemoved(QueueState monitor)
        {
            if (QueueMonitorRemoved != null)
                QueueMonitorRemoved(monitor);
        }

        private void FireEmployeeMonitorAdded(IEmployeeStateMonitor monitor)
        {
            if (EmployeeMonitorAdded != null)
                EmployeeMonitorAdded(monitor);
        }

        private void FireEmployeeMonitorRemoved(IEmployeeStateMonitor monitor)
        {
            if (EmployeeMonitorRemoved != null)
                EmployeeMonitorRemoved(monitor);
        }

        /// <summary>
        /// Takes the field by ref so it can set it to null; this makes disposal idempotent.
        /// </summary>
        private static void SmartDispose(ref IDisposable disposable)
        {
            if (disposable == null) return;

            disposable.Dispose();
            disposable = null;
        }

        /// <summary>
        /// Collection version of the above, also nulling the caller's field so later Dispose calls
        /// skip it.
        /// </summary>
        private static void SmartDispose<T>(ref IObservableCollection<T> collection) where T : INotifyPropertyChanged
        {
            if (collection == null) return;

            collection.Dispose();
            collection = null;
        }

        /// <summary>
        /// Maps search result media onto realtime node types. Every listed case overwrites the
        /// initial VoiceEnabled; any other value throws ArgumentOutOfRangeException. Chat maps to
        /// CallBackEnabled.
        /// </summary>
        private static jaltaRen.Lookup.NodeTypes ConvertMediaType(MediaType mediaType)
        {
            jaltaRen.Lookup.NodeTypes vistaMedia = jaltaRen.Lookup.NodeTypes.VoiceEnabled;
            switch (mediaType)
            {
                case MediaType.Voice:
                    vistaMedia = jaltaRen.Lookup.NodeTypes.VoiceEnabled;
                    break;
                case MediaType.IM:
                    vistaMedia = jaltaRen.Lookup.NodeTypes.IMEnabled;
                    break;
                case MediaType.UC:
                    vistaMedia = jaltaRen.Lookup.NodeTypes.UCEnabled;
                    break;
                case MediaType.Email:
                    vistaMedia = jaltaRen.Lookup.NodeTypes.EmailEnabled;
                    break;
                case MediaType.Social:
                    vistaMedia = jaltaRen.Lookup.NodeTypes.SocialEnabled;
                    break;
                case MediaType.Chat:
                    vistaMedia = jaltaRen.Lookup.NodeTypes.CallBackEnabled;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mediaType", mediaType, null);
            }
            return vistaMedia;
        }

        /// <summary>
        /// Filters the provider's media servers to those whose type reports IsVoiceServer.
        /// </summary>
        public IEnumerable<MediaServerBase> GetVoiceMediaServers()
        {
            return mConfigProvider.GetMediaServers().Query(x => x.Where(server => server.MediaServerType.IsVoiceServer()));
        }

        public EndpointCollection GetMediaServersEndpoints()
        {
            // The as-cast gives null when the provider returns some other endpoint type.
            return mConfigProvider.GetMediaServersEndPoints() as EndpointCollection;
        }

        public BusinessSchedule GetBusinessScheduleForQueue(QueueBase queue)
        {
            // Matches the queue's BusinessHoursRefId against schedule IDs; gives null when no
            // schedule matches.
            return mConfigProvider.GetBusinessSchedules().Query(b => b.FirstOrDefault(i => i.ID == queue.BusinessHoursRefId));
        }
    }
}
