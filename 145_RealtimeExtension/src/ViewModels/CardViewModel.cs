/*
 * Keeps one watchboard card's status colour, statistics list and waiting figures current for the
 * single device described by its server data. The constructor registers the card as an observer
 * with the host's enterprise assistant and builds its glyph; OnCardViewLoaded then starts
 * monitoring by device ID, and OnCardViewUnloaded, raised by the view, stops it again with
 * matching calls. Monitor-added callbacks skip monitors whose ID differs from DeviceID. Depending
 * on the device type, they build DeviceStats, set a starting status colour and subscribe to
 * property changes, which then drive StatusBrush and the waiting figures. A one-second timer,
 * running between load and unload, advances LongestWaitingConversationDuration on the dispatcher
 * thread between server updates, while BindStatsOnLoad attaches DeviceStats to an items control
 * once the dispatcher is idle.
 */
using Ignite.Extensibility.UI;
using jaltaRen.Framework.Common.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Ignite.Extensibility.UI.Controls;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using jaltaRen.Framework.Common.Logging;
using System.Windows.Threading;
using System.Windows.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Ignite.Extensibility.Enterprise;
using jaltaRen.Application.Data.RealTime.Statistics;
using RealtimeExtension.Properties;
using System.Timers;

namespace RealtimeExtension.ViewModels
{
    /// <summary>
    /// class representing a single display card in the Realtime Watchboard
    /// </summary>
    public class CardViewModel : ViewModelBase, IDeviceMonitorsObserver 
    {
        #region Public Backing Fields

        /// <summary>
        /// Colour string for the default status brush. Queue, queue group and agent group cards
        /// parse it into a new brush each time they are set up, and queue cards also parse it
        /// whenever their status is not "DND".
        /// </summary>
        private const string mUnknownColor = "#FF858585";

        private static readonly Brush mAvailableBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF8DE74A"));
        private static readonly Brush mUnavailableBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFDE4E"));
        private static readonly Brush mActiveBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFC53D2D"));
        private static readonly Brush mUnknownBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(mUnknownColor));

        /// <summary>
        /// View passed to OnCardViewLoaded, kept so the Unloaded handler can be detached from the
        /// same control; it is null before the first load and again after unload.
        /// </summary>
        private Control _CardView;

        /// <summary>
        /// Created in the constructor with a 1000 ms interval; its Elapsed events arrive on
        /// thread-pool threads, so the handler hops to mDispatcher before touching bound
        /// properties.
        /// </summary>
        private Timer longestWaitingConversationDurationTimer;

        /// <summary>
        /// Chosen when the instance is created: the application's dispatcher when a WPF Application
        /// exists, otherwise the dispatcher of the thread running the constructor. Timer ticks are
        /// marshalled here, so property writes from the timer happen on that thread.
        /// </summary>
        private readonly Dispatcher mDispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

        private bool _IsSelected;
        /// <summary>
        /// gets or sets a value indicating whether the card is selected
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                // Returns early when the value is unchanged, so SetPropertyValue is reached only
                // for a real change.
                if (value == _IsSelected)
                {
                    return;
                }

                SetPropertyValue(value, ref _IsSelected, "IsSelected");
            }
        }



        private bool _IsPinned;
        /// <summary>
        /// gets or sets a value indicating whether the card is Pinned or not
        /// </summary>
        public bool IsPinned
        {
            get { return _IsPinned; }
            // This class never assigns IsPinned itself; TogglePinnedState only reads it to choose
            // between the host's unpin and pin calls.
            set
            {
                SetPropertyValue(value, ref _IsPinned, "IsPinned");
            }
        }

        #endregion

        #region Constructors



        /// <summary>
        /// Constructor for the CardViewModel.
        /// </summary>
        /// <param name="hostVM">the hosted <see cref="RealtimeViewModel"/>instance</param>
        /// <param name="type">the <see cref="SystemDeviceType"/> instance set as card device's category</param>
        /// <param name="serverData">the server data used for card content generation</param>
        /// <remarks>card view model is strongly coupled with it host view model</remarks>
        public CardViewModel(RealtimeViewModel hostVM, SystemDeviceType type, Object serverData)
            : base(false)
        {
            // Unknown is rejected here, so every card carries a concrete type into the load and
            // unload switches; hostVM must not be null, since the observer registration below
            // dereferences it.
            if (type == SystemDeviceType.Unknown)
                throw new ArgumentOutOfRangeException("type");
            if (serverData == null)
                throw new ArgumentNullException("serverData");
            // ServerData must be assigned before PrepareCardGlyph runs: for Agent and Queue cards
            // the glyph comes from GetDeviceMediaType, which throws ArgumentNullException while
            // ServerData is null.
            this.ServerData = serverData;
            this.DeviceType = type;
            this.HostViewModel = hostVM;

            // subscribe to device monitor for all types of device monitors
            this.HostViewModel.EnterpriseAssistant.AddObserver(this as IDeviceMonitorsObserver);

            // Glyph is computed once here from the device type and, for agents and queues, the
            // media type of the server data; nothing in this class recomputes it.
            this.Glyph = PrepareCardGlyph(this.DeviceType);

            // The timer runs whatever the device type is, but only while the card view is loaded:
            // it starts when the view loads and stops when it unloads, so a card that is unloaded
            // or never shown is not kept reachable by it.
            longestWaitingConversationDurationTimer = new Timer(1000);
            // Only the Elapsed handler is attached here; a System.Timers.Timer built this way
            // starts disabled, so no tick happens before a load.
            longestWaitingConversationDurationTimer.Elapsed += RunLongestWaitingConversationDurationTimer;
        }




        #endregion

        #region Public Properties


        /// <summary>
        /// gets the host <see cref="RealtimeViewModel"/> instance
        /// </summary>
        public RealtimeViewModel HostViewModel { get; private set; }

        /// <summary>
        /// gets the server data used for generate this instance
        /// </summary>
        public Object ServerData { get; private set; }

        /// <summary>
        /// gets the ID of the current view model.
        /// </summary>
        public Guid DeviceID
        {
            get
            {
                // Casts rather than requiring IEntity, so server data without an ID yields
                // Guid.Empty; every monitor callback and the agent lookup compare against this
                // value.
                IEntity serverEntity = ServerData as IEntity;
                return serverEntity == null ? Guid.Empty : serverEntity.ID;
            }
        }

        /// <summary>
        /// gets the reporting value the current view model
        /// </summary>
        public string DeviceReporting
        {
            get
            {
                // Non-reporting server data gives an empty string instead of null.
                IReportingEntity device = ServerData as IReportingEntity;
                return device == null ? "" : device.Reporting;
            }
        }


        /// <summary>
        /// gets the title of <see cref="CardViewModel"/> instance
        /// </summary>
        public string Title { get { return GetServerDataTitle(); } }



        /// <summary>
        /// Written from two sources: copied from a queue or queue group monitor when that monitor
        /// reports a change, and advanced or reset by the one-second timer in between. Queue and
        /// queue group cards bind their longest-waiting statistic to this property on the card, not
        /// to the monitor, so the ticking value is what is shown. Example: the monitor reports
        /// 00:00:30 with 2 waiting; after three ticks the card shows 00:00:33.
        /// </summary>
        private TimeSpan _LongestWaitingConversationDuration;
        /// <summary>
        /// gets the longest waiting conversation duration of <see cref="CardViewModel"/> instance
        /// </summary>
        public TimeSpan LongestWaitingConversationDuration
        {
            get { return _LongestWaitingConversationDuration; }
            private set 
            {
                SetPropertyValue<TimeSpan>(value, ref _LongestWaitingConversationDuration, "LongestWaitingConversationDuration");
            }
        }


        /// <summary>
        /// Copied from the monitor only together with LongestWaitingConversationDuration, in the
        /// change handlers for that property; the timer reads it to decide whether to advance the
        /// duration or reset it to zero.
        /// </summary>
        private int _WaitingConversations;
        /// <summary>
        /// number of conversations that are waiting
        /// </summary>
        public int WaitingConversations
        {
            get { return _WaitingConversations; }
            private set
            {
                SetPropertyValue<int>(value, ref _WaitingConversations, "WaitingConversations");
            }
        }

        


        /// <summary>
        /// Set once by the constructor; the load and unload switches and OnDevicePropertyChanged
        /// branch on it.
        /// </summary>
        private SystemDeviceType _DeviceType;
        /// <summary>
        /// gets the device categories of this instance
        /// </summary>
        public SystemDeviceType DeviceType
        {
            get
            {
                return _DeviceType;
            }
            private set
            {
                SetPropertyValue(value, ref _DeviceType, "DeviceType");
            }
        }

        /// <summary>
        /// gets the <see cref="SystemMediaType"/> category for this instance
        /// <para>
        /// - returns <see cref="SystemMediaType.Unknown"/> if the webServerData instance is null
        /// - returns SystemMediaType.Unknown if the webServerData is not a <see cref="IMediaEntity"/> instance
        /// </para>
        /// </summary>
        public SystemMediaType MediaType { get { return GetDeviceMediaType(); } }


        private Geometry _Glyph;
        /// <summary>
        /// gets or sets the <see cref="Geometry"/> for the card's device
        /// </summary>
        public Geometry Glyph
        {
            get { return _Glyph; }
            set { SetPropertyValue(value, ref _Glyph, "Glyph"); }
        }

        /// <summary>
        /// Replaced as a whole collection each time a matching agent, queue, queue group or agent
        /// group monitor is set up, and set to null when an agent or employee monitor is released.
        /// It stays null for employee cards and until a monitor arrives; BindStatsOnLoad binds by
        /// path on this instance rather than passing the current collection.
        /// </summary>
        private ObservableCollection<CardStatViewModel> _DeviceStats;
        /// <summary>
        /// gets or sets the DeviceStats for this instance
        /// </summary>
        public ObservableCollection<CardStatViewModel> DeviceStats
        {
            get { return _DeviceStats; }
            private set { SetPropertyValue<ObservableCollection<CardStatViewModel>>(value, ref _DeviceStats, "DeviceStats"); }
        }

        /// <summary>
        /// Starts null; the first value comes from a monitor-added callback or from the current
        /// agent or employee state, and later values from CurrentState or QueueStatus changes.
        /// </summary>
        private Brush _StatusBrush;
        /// <summary>
        /// gets or sets the device status
        /// </summary>
        public Brush StatusBrush
        {
            get { return _StatusBrush; }
            private set { SetPropertyValue(value, ref _StatusBrush, "StatusBrush"); }
        }

        #endregion

        #region Public Methods

        
        /// <summary>
        /// bind view model to provided instance on Loaded event of its host.
        /// </summary>
        /// <param name="control"></param>
        public void BindStatsOnLoad(Object control)
        {
            // The binding is queued on the calling thread's dispatcher at ApplicationIdle
            // priority, so it is applied after pending higher-priority work. The control must be
            // an ItemsControl: any other type makes the cast yield null and the queued action
            // throws when it runs. The binding resolves DeviceStats on this instance rather than
            // capturing the collection current at this moment, which may still be null.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => { (control as ItemsControl).SetBinding(ItemsControl.ItemsSourceProperty, new Binding("DeviceStats") { Source = this }); }), DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Provides a list of property names (List&lt;string&gt;) to automatically update.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames() { return null; }


        #endregion

        #region Private Methods



        /// <summary>
        /// Toggle the pinned state of the current <see cref="CardViewModel"/> 
        /// </summary>
        public void TogglePinnedState()
        {
            // IsPinned is not changed here; it only chooses which host method receives this card.
            if (IsPinned) HostViewModel.UnpinDevice(this); else HostViewModel.PinDevice(this);
        }

        /// <summary>
        /// explicity clear the pinned state of the <see cref="CardViewModel"/> instance
        /// </summary>
        public void ClearPinnedState()
        {
            // Calls the host's unpin whatever IsPinned currently is.
            HostViewModel.UnpinDevice(this);
        }

        #endregion Pinned Query

        #region monitor related methods

        /// <summary>
        /// method to invoke when the card is Loaded
        /// </summary>
        public void OnCardViewLoaded(Control control)
        {
            // Replaces any earlier control; a null control is accepted, but then no Unloaded
            // handler is attached, so OnCardViewUnloaded is not reached through the view.
            _CardView = control;
            if (_CardView != null)
                _CardView.Unloaded += OnCardViewUnloaded;

            longestWaitingConversationDurationTimer.Start();

            // Each Monitor call passes false here and true in OnCardViewUnloaded for the same
            // DeviceID, so a load is meant to be paired with one unload. For queue, queue group,
            // employee and agent group cards, DeviceStats and status are built in the matching
            // monitor-added callback, not in this switch.
            switch (DeviceType)
            {
                case SystemDeviceType.Agent:
                    // Agent cards bypass the observer callbacks: the AgentState whose AgentId
                    // equals DeviceID is looked up in the assistant's agent states and wired
                    // directly. FirstOrDefault yields null when no agent matches, which
                    // InitializeAgentMonitor ignores.
                    InitializeAgentMonitor(HostViewModel.EnterpriseAssistant.AgentStates.Query(q => (q.FirstOrDefault(monitor => { return monitor.AgentId == this.DeviceID; }))));
                    break;
                case SystemDeviceType.Queue:
                    HostViewModel.EnterpriseAssistant.MonitorQueue(DeviceID, false);
                    break;
                case SystemDeviceType.QueueGroup:
                    HostViewModel.EnterpriseAssistant.MonitorQueueGroup(DeviceID, false);
                    break;
                case SystemDeviceType.Employee:
                    HostViewModel.EnterpriseAssistant.MonitorEmployee(DeviceID, false);
                    break;
                case SystemDeviceType.AgentGroup:
                    HostViewModel.EnterpriseAssistant.MonitorAgentGroup(DeviceID, false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// method to invoke when the card is Unloaded
        /// </summary>
        private void OnCardViewUnloaded(Object sender, RoutedEventArgs e)
        {
            // Detaching first means a second Unloaded from the same control does not repeat the
            // release steps until the next load re-attaches the handler.
            if (_CardView != null)
                _CardView.Unloaded -= OnCardViewUnloaded;

            // The timer stops, but LongestWaitingConversationDuration keeps its last value until a
            // monitor update or the first tick after a reload.
            longestWaitingConversationDurationTimer.Stop();

            switch (DeviceType)
            {
                case SystemDeviceType.Agent:
                    // The agent is looked up again by DeviceID rather than kept from the load, so
                    // the AgentState is detached only if it is still in the assistant's
                    // collection.
                    ReleaseAgentMonitor(HostViewModel.EnterpriseAssistant.AgentStates.Query(q => (q.FirstOrDefault(monitor => { return monitor.AgentId == this.DeviceID; }))));
                    break;
                case SystemDeviceType.Queue:
                    HostViewModel.EnterpriseAssistant.MonitorQueue(DeviceID, true);
                    break;
                case SystemDeviceType.QueueGroup:
                    HostViewModel.EnterpriseAssistant.MonitorQueueGroup(DeviceID, true);
                    break;
                case SystemDeviceType.Employee:
                    HostViewModel.EnterpriseAssistant.MonitorEmployee(DeviceID, true);
                    break;
                case SystemDeviceType.AgentGroup:
                    HostViewModel.EnterpriseAssistant.MonitorAgentGroup(DeviceID, true);
                    break;
                default:
                    break;
            }

            // Cleared so the card no longer holds the unloaded control.
            _CardView = null;
        }

        #region IAgentMonitorObserver

        /// <summary>
        /// Empty: agent cards find and wire their AgentState in OnCardViewLoaded instead of through
        /// this callback.
        /// </summary>
        public void OnAgentMonitorAdded(AgentState monitor)
        {

        }
        /// <summary>
        /// Nothing to undo here; agent cards detach in ReleaseAgentMonitor on unload.
        /// </summary>
        public void OnAgentMonitorRemoved(AgentState monitor)
        {

        }

        /// <summary>
        /// create agent monitor listener
        /// </summary>
        private void InitializeAgentMonitor(AgentState monitor)
        {
            // A null monitor means no AgentState matched DeviceID; the card then keeps its current
            // stats and status.
            if (monitor == null)
            {
                return;
            }

            // Subscribed so CurrentState changes reach OnDevicePropertyChanged;
            // ReleaseAgentMonitor removes the same handler.
            monitor.PropertyChanged += OnDevicePropertyChanged;
            // Each entry pairs a monitor property name with a resource label. The first four are
            // common to every agent, and the branch below adds two more, so an agent card always
            // ends up with six statistics.
            DeviceStats = new ObservableCollection<CardStatViewModel>(new List<CardStatViewModel>
                {   new CardStatViewModel(monitor, "AcdConversationsToday", RealtimeExtension.Properties.Resources.ACDCount, false),
                    new CardStatViewModel(monitor, "NonAcdConversationsToday", RealtimeExtension.Properties.Resources.NonACDCount, false),
                    new CardStatViewModel(monitor, "AcdDurationToday", RealtimeExtension.Properties.Resources.ACDTime, false),
                    new CardStatViewModel(monitor, "AverageAnsweredDurationToday", RealtimeExtension.Properties.Resources.AverageHandled, false)
                });

            // Voice-server agents get outbound count and duration; other agents get make-busy and
            // do-not-disturb counts instead.
            if (monitor.AgentMediaServerType.IsVoiceServer())
            {
                DeviceStats.Add(new CardStatViewModel(monitor, "OutboundConversationsToday", RealtimeExtension.Properties.Resources.Outbound, false));
                DeviceStats.Add(new CardStatViewModel(monitor, "OutboundDurationToday", RealtimeExtension.Properties.Resources.OutboundDuration, false));
            }
            else
            {
                DeviceStats.Add(new CardStatViewModel(monitor, "MakeBusyToday", RealtimeExtension.Properties.Resources.MKBCount, false));
                DeviceStats.Add(new CardStatViewModel(monitor, "DoNotDisturbCountToday", RealtimeExtension.Properties.Resources.DNDCount, false));
            }

            // Sets the colour immediately from the current state instead of waiting for the first
            // CurrentState change.
            UpdateDeviceState(monitor.CurrentState);
        }

        /// <summary>
        /// release the agent monitor
        /// </summary>
        private void ReleaseAgentMonitor(AgentState monitor)
        {
            if (monitor == null)
            {
                return;
            }

            monitor.PropertyChanged -= OnDevicePropertyChanged;
            // Clearing DeviceStats empties the bound list; a later load builds a fresh one.
            DeviceStats = null;
        }
        #endregion



        #region IAgentGroupMonitorObserver

        public void OnAgentGroupMonitorAdded(AgentGroupState monitor)
        {
            // Every registered card receives every agent group monitor, so only the one whose
            // AgentGroupId equals DeviceID is used and the others are ignored.
            if (monitor.AgentGroupId == this.DeviceID)
            {
                // The agent group status stays at this default colour: no property-change handler
                // is attached for agent groups, so nothing in this class updates it later.
                StatusBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(mUnknownColor));

                // Six entries; the last has an empty property name and an empty label.
                DeviceStats = new ObservableCollection<CardStatViewModel>(new List<CardStatViewModel>
                {   new CardStatViewModel(monitor, "AgentsAcdConversationsToday", RealtimeExtension.Properties.Resources.ACD, false),
                    new CardStatViewModel(monitor, "AgentsNonAcdConversationsToday", RealtimeExtension.Properties.Resources.NonACD, false),
                    new CardStatViewModel(monitor, "AgentsMakeBusyToday", RealtimeExtension.Properties.Resources.MKB, false),
                    new CardStatViewModel(monitor, "AgentsDoNotDisturbCountToday", RealtimeExtension.Properties.Resources.DND, false),
                    new CardStatViewModel(monitor, "AgentsHoldAcdConversationsToday", RealtimeExtension.Properties.Resources.Hold, false),
                    new CardStatViewModel(monitor, "", "", false)
                });

            }
        }
        /// <summary>
        /// Nothing is undone because nothing was subscribed when the monitor was added; DeviceStats
        /// keeps the last list.
        /// </summary>
        public void OnAgentGroupMonitorRemoved(AgentGroupState monitor)
        {
        }
        #endregion

        #region queue monitor
        private void UpdateQueueStatus(string status)
        {
            // Only the exact, case-sensitive string "DND" selects the do-not-disturb colour; null,
            // empty or any other text, including "dnd", falls back to the default colour.
            if (!CollectionUtil.IsNullOrEmpty(status) && status.Equals("DND"))
                StatusBrush = Extensions.ColorOf(SystemAgentState.DoNotDisturb);
            else
                StatusBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(mUnknownColor));
        }

        public void OnQueueMonitorAdded(QueueState monitor)
        {
            // Same ID filter as the other callbacks: monitors for other queues leave this card
            // untouched.
            if (monitor.QueueId != this.DeviceID)
                return;

            // set status brush to default
            StatusBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(mUnknownColor));

            // add the monitor to listen on its property changed.
            monitor.PropertyChanged += this.OnDevicePropertyChanged;
            // Ten entries. The second is bound to this card's LongestWaitingConversationDuration
            // rather than to the monitor, so the timer-advanced value is shown, and the last has
            // an empty property name and label.
            DeviceStats = new ObservableCollection<CardStatViewModel>(new List<CardStatViewModel>
                {   new CardStatViewModel(monitor, "WaitingConversations", RealtimeExtension.Properties.Resources.ContactsWaiting, false),
                    new CardStatViewModel(this, "LongestWaitingConversationDuration", RealtimeExtension.Properties.Resources.LongestWaiting, false),
                    new CardStatViewModel(monitor, "OfferedConversationsToday", RealtimeExtension.Properties.Resources.Offered, false),
                    new CardStatViewModel(monitor, "AnsweredConversationsToday", RealtimeExtension.Properties.Resources.Handled, false),
                    new CardStatViewModel(monitor, "InterflowedConversationsToday", RealtimeExtension.Properties.Resources.Interflowed, false),
                    new CardStatViewModel(monitor, "AbandonedConversationsToday", RealtimeExtension.Properties.Resources.Abandoned, false),
                    new CardStatViewModel(monitor, "ServiceLevelPercentageToday", RealtimeExtension.Properties.Resources.ServiceLevelPercentage, false),
                    new CardStatViewModel(monitor, "AbandonedConversationsPercentageToday", RealtimeExtension.Properties.Resources.AbandonedPercentage, false),
                    new CardStatViewModel(monitor, "RequeuedConversationsToday", RealtimeExtension.Properties.Resources.Requeued, false),
                    new CardStatViewModel(monitor, "", "", false)
                });
            // Applies the queue's current status at once; later changes arrive through the
            // QueueStatus branch of OnDevicePropertyChanged.
            UpdateQueueStatus(monitor.QueueStatus);
        }
        public void OnQueueMonitorRemoved(QueueState monitor)
        {
            // Runs for any queue without an ID check; removing a handler that was never added to a
            // field-like event leaves it unchanged. DeviceStats is kept.
            monitor.PropertyChanged -= this.OnDevicePropertyChanged;
        }
        #endregion

        #region queue group monitor
        public void OnQueueGroupMonitorAdded(QueueGroupState monitor)
        {
            if (monitor.QueueGroupId != this.DeviceID)
                return;

            // Queue groups use their own handler, which reacts only to
            // LongestWaitingConversationDuration changes.
            monitor.PropertyChanged += this.OnDeviceGroupPropertyChanged;

            // set status brush to default
            StatusBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(mUnknownColor));

            // Eight entries, led by available agents instead of waiting contacts; the second again
            // binds to this card's timer-driven duration, and the last is blank. Status is not
            // followed, so StatusBrush stays at the default colour.
            DeviceStats = new ObservableCollection<CardStatViewModel>(new List<CardStatViewModel>
                {   new CardStatViewModel(monitor, "AgentsAvailable", RealtimeExtension.Properties.Resources.AvailableAgents, false),
                    new CardStatViewModel(this, "LongestWaitingConversationDuration", RealtimeExtension.Properties.Resources.LongestWaiting, false),
                    new CardStatViewModel(monitor, "OfferedConversationsToday", RealtimeExtension.Properties.Resources.Offered, false),
                    new CardStatViewModel(monitor, "AnsweredConversationsToday", RealtimeExtension.Properties.Resources.Handled, false),
                    new CardStatViewModel(monitor, "InterflowedConversationsToday", RealtimeExtension.Properties.Resources.Interflowed, false),
                    new CardStatViewModel(monitor, "AbandonedConversationsToday", RealtimeExtension.Properties.Resources.Abandoned, false),
                    new CardStatViewModel(monitor, "RequeuedConversationsToday", RealtimeExtension.Properties.Resources.Requeued, false),
                    new CardStatViewModel(monitor, "", "", false)
                });
        }

        public void OnQueueGroupMonitorRemoved(QueueGroupState monitor)
        {
            // Like the queue variant, this has no ID check and leaves DeviceStats in place.
            monitor.PropertyChanged -= this.OnDeviceGroupPropertyChanged;
        }
        #endregion

        #region IEmployeeMonitor update
        /// <summary>
        /// Virtual, so a derived card can change how employee monitors are taken up; this version
        /// acts only on the monitor whose EmployeeId equals DeviceID.
        /// </summary>
        public virtual void OnEmployeeMonitorAdded(IEmployeeStateMonitor monitor)
        {
            if (monitor.EmployeeId == this.DeviceID)
                InitializeEmployeeMonitor(monitor);
        }

        /// <summary>
        /// Same ID filter before releasing.
        /// </summary>
        public virtual void OnEmployeeMonitorRemoved(IEmployeeStateMonitor monitor)
        {
            if (monitor.EmployeeId == this.DeviceID)
                ReleaseEmployeeMonitor(monitor);
        }

        /// <summary>
        /// create employee monitor
        /// </summary>
        private void InitializeEmployeeMonitor(IEmployeeStateMonitor monitor)
        {
            if (monitor != null)
            {
                // Employee cards get only a status colour: CurrentState changes are followed, but
                // no DeviceStats list is built.
                monitor.PropertyChanged += OnDevicePropertyChanged;
                UpdateDeviceState(monitor.CurrentState);
            }
        }

        /// <summary>
        /// release employee monitor
        /// </summary>
        private void ReleaseEmployeeMonitor(IEmployeeStateMonitor monitor)
        {
            if (monitor != null)
            {
                monitor.PropertyChanged -= OnDevicePropertyChanged;
                DeviceStats = null;
            }
        }
        #endregion


        /// <summary>
        /// handle device property changed.
        /// </summary>
        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Shared by agent, queue and employee monitors. The three property-name checks are
            // independent, and each casts the sender and compares its ID with DeviceID before
            // changing anything, so events from another device's monitor have no effect.
            // CurrentState is handled only for agent and employee cards.
            if (e.PropertyName == "CurrentState")
            {
                switch (DeviceType)
                {
                    case SystemDeviceType.Agent:
                        {
                            AgentState agent = sender as AgentState;
                            if (agent != null && agent.AgentId == this.DeviceID)
                            {
                                UpdateDeviceState((sender as AgentState).CurrentState);
                            }

                        }
                        break;
                    case SystemDeviceType.Employee:
                        {
                            IEmployeeStateMonitor employee = sender as IEmployeeStateMonitor;
                            if (employee != null && employee.EmployeeId == this.DeviceID)
                            {
                                UpdateDeviceState((sender as IEmployeeStateMonitor).CurrentState);
                            }
                        }
                        break;
                }
            }
            // QueueStatus changes only recolour queue cards.
            if (e.PropertyName == "QueueStatus")
            {
                // case sender is QueueState:
                if (DeviceType == SystemDeviceType.Queue)
                {
                    QueueState queue = sender as QueueState;
                    if (queue != null && queue.QueueId == this.DeviceID)
                    {
                        // update queue state
                        UpdateQueueStatus((sender as QueueState).QueueStatus);
                    }
                }

            }

            // Copies both the duration and the count, which resets the timer's starting point to
            // the server value. Example: the card has ticked up to 00:00:45 and the queue reports
            // 00:00:40 with 3 waiting; the card shows 00:00:40 and counts on from there. A change
            // in the waiting count alone is not handled here.
            if (e.PropertyName == "LongestWaitingConversationDuration")
            {
                QueueState monitor = sender as QueueState;
                if (monitor != null && monitor.QueueId == this.DeviceID)
                {
                    LongestWaitingConversationDuration = monitor.LongestWaitingConversationDuration;
                    WaitingConversations = monitor.WaitingConversations;
                }
            }
        }

        private void OnDeviceGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Cast once before the name check; a sender that is not a QueueGroupState or belongs
            // to another group is ignored, and no other property name is handled.
            QueueGroupState monitor = sender as QueueGroupState;
            if (e.PropertyName == "LongestWaitingConversationDuration")
            {
                if (monitor != null && monitor.QueueGroupId == this.DeviceID)
                {
                    LongestWaitingConversationDuration = monitor.LongestWaitingConversationDuration;
                    WaitingConversations = monitor.WaitingConversations;
                }
            }
        }

        /// <summary>
        /// update device state
        /// </summary>
        /// <param name="state"></param>
        private void UpdateDeviceState(CurrentState state)
        {
            // Maps the agent or employee state to an availability value and then to that value's
            // colour, both through extension methods.
            StatusBrush = state.ToAvailabilityState().ColorOf();
        }

        #region video modal device card detail gatherer
        private string GetServerDataTitle()
        {
            // Title is empty unless the server data is an entity, whose Name is returned as is.
            if (ServerData == null) return "";
            if (ServerData is IEntity) return (ServerData as IEntity).Name;
            return "";
        }

        private SystemMediaType GetDeviceMediaType()
        {
            if (ServerData == null)
                throw new ArgumentNullException("ServerData");
            // Server data that is not a media entity yields Unknown.
            IMediaEntity mediaEty = ServerData as IMediaEntity;
            if (mediaEty == null) return SystemMediaType.Unknown;
            try
            {
                return mediaEty.MediaServerType.ToSystemMediaType();
            }
            catch (Exception e)
            {
                // A conversion failure is logged and reported as Unknown rather than thrown, so
                // building the glyph in the constructor does not fail on it.
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Error returning MediaServerType: {0}", e);
            }
            return SystemMediaType.Unknown;
        }

        private Geometry PrepareCardGlyph(SystemDeviceType deviceType)
        {
            // Agents and queues get a glyph for their media type; employees, agent groups, queue
            // groups and Unknown get a glyph for their device type, and any other value falls back
            // to the Unknown device glyph.
            switch (deviceType)
            {
                case SystemDeviceType.Unknown:
                case SystemDeviceType.Employee:
                case SystemDeviceType.AgentGroup:
                case SystemDeviceType.QueueGroup:
                    return Geometry.Parse(UniversalResources.DeviceTypeGlyphData(deviceType));
                case SystemDeviceType.Agent:
                case SystemDeviceType.Queue:
                    return Geometry.Parse(UniversalResources.MediaGlyphData(GetDeviceMediaType()));
                default:
                    break;
            }
            return Geometry.Parse(UniversalResources.DeviceTypeGlyphData(SystemDeviceType.Unknown));
        }
        #endregion


        #region Device Timers to modify wait durations
        /// <summary>
        /// Raised by System.Timers.Timer on a thread-pool thread and passed on to the dispatcher
        /// that created the card. Every second it reads WaitingConversations and writes
        /// LongestWaitingConversationDuration through SetPropertyValue.
        /// </summary>
        private void RunLongestWaitingConversationDurationTimer(object source, ElapsedEventArgs e)
        {
            // A tick on a thread-pool thread re-posts the same call with the same arguments to
            // mDispatcher and returns; the re-posted call passes this check and does the update.
            if (!mDispatcher.CheckAccess())
            {
                mDispatcher.BeginInvoke(new Action(() => RunLongestWaitingConversationDurationTimer(source, e)));
                return;
            }

            // Example: with 2 waiting and a duration of 00:01:05, one tick makes it 00:01:06; once
            // WaitingConversations is 0, the next tick sets it to zero.
            if (WaitingConversations > 0)
            {
                LongestWaitingConversationDuration = LongestWaitingConversationDuration.Add(new TimeSpan(0, 0, 1));
            }
            else
            {
                LongestWaitingConversationDuration = new TimeSpan(0, 0, 0);
            }
        }
        #endregion

        #endregion
    }
}
