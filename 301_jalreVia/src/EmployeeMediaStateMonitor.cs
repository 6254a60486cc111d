using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Media;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Models;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Lookup;

namespace jalreVia
{
  internal class EmployeeMediaStateMonitor : ImplNotifyPropertyChanged, IMediaStateMonitor, IServerConnectionObserver
  {
    #region Properties

    /// <summary>
    /// Gets the reference of the real-time server that can be used to monitor agent states.
    /// </summary>
    public IRealtimeServer RealtimeServer { get; private set; }

    /// <summary>
    /// Gets the enterprise assistant to whom the assigned agents belonged to.
    /// </summary>
    public IEnterpriseAssistant EnterpriseAssistant { get; private set; }

    /// <summary>
    /// Gets a list of observing agents that forms this monitor.
    /// </summary>
    public IObservableCollection<Agent> ObservingAgents { get; private set; }

    /// <summary>
    /// Gets a list of agent states that forms this monitor.
    /// </summary>
    public IObservableCollection<AgentState> ObservingAgentStates { get; private set; }

    /// <summary>
    /// Gets a value indicating the type of medium this monitor is observing.
    /// </summary>
    public SystemMediaType MediaType { get; private set; }

    /// <summary>
    /// Gets the agent state of the currently assigned agent.
    /// </summary>
    public SystemAgentState MediaState
    {
      get 
      { 
        SystemAgentState mediaState = this.GetOverridingMediaState();
        return mediaState;
      }
    }

    /// <summary>
    /// Gets the brush that represents the media state for display.
    /// </summary>
    public Brush MediaStateColor
    {
      get { return this.MediaState.ColorOf(); }
    }

    /// <summary>
    /// Gets the start time of the shift.
    /// </summary>
    public DateTime ShiftStarted
    {
      get { return this.GetShiftStarted(); }
    }

    /// <summary>
    /// Gets the duration of the assigned agents for this shift.
    /// </summary>
    public TimeSpan ShiftDuration
    {
      get { return this.GetShiftDuration(); }
    }

    /// <summary>
    /// Gets the total ACD handled calls
    /// </summary>
    public int TotalAcdHandled
    {
      get 
      {
        // Reads 0 until StartMonitoring has created the summarizing collection.
        if (mTotalAcdHandled != null)
          return mTotalAcdHandled.Value;
        return 0;
      }
    }

    #endregion Properties

    #region Constructors

    private EmployeeMediaStateMonitor()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EmployeeMediaStateMonitor"/> class.
    /// </summary>
    /// <param name="observingAgents">Collection of <see cref="Agent"/> that this monitor will observe.</param>
    /// <param name="mediaType">The of type of media that this employee's agents will process.</param>
    /// <param name="enterpriseAssistant">The enterprise assistant that agents will register in.</param>
    public EmployeeMediaStateMonitor(IObservableCollection<Agent> observingAgents, SystemMediaType mediaType, IEnterpriseAssistant enterpriseAssistant)
    {
      // The server is obtained and this monitor is registered as its connection observer before
      // the arguments are validated, so a null observingAgents throws after registration has
      // already happened.
      this.RealtimeServer = pFServerGenerator.Instance.Encapsulate<IRealtimeServer>(null);
      if (this.RealtimeServer == null)
        throw new RealtimeServerNotAvailableException();
      this.RealtimeServer.AddObserver(this);

      if (observingAgents == null)
        throw new ArgumentNullException("Must provide a list of observable agents that are associated by a specific employee");

      this.MediaType = mediaType;
      this.EnterpriseAssistant = enterpriseAssistant;
      this.ObservingAgents = observingAgents;
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Starts monitoring the <see cref="ObservingAgents"/> associated with this <see cref="EmployeeMediaStateMonitor"/> instance.
    /// </summary>
    /// <returns>Returns <c>true</c> if monitoring can be started successful, otherwise it returns <c>false</c>.</returns>
    public bool StartMonitoring()
    {
      // The flag is set before the early return, so a later reconnect retries StartMonitoring even
      // when the agent states were empty on this call.
      mWasLastObservingMedia = true;

      if (this.EnterpriseAssistant.AgentStates.IsNullOrEmpty())
        return false;

      // Only states whose AgentId matches one of ObservingAgents on this monitor's media type are
      // kept. The filter runs once, so agents added to ObservingAgents afterwards are not picked
      // up until StartMonitoring runs again.
      this.ObservingAgentStates = this.EnterpriseAssistant.AgentStates.Query(agentStates =>
          agentStates.Where(state => ObservingAgents.Query(collection =>
              collection.Any(item => item.ID == state.AgentId &&
              IsValidMediaType(item.MediaServerType)))))
        .ToObservableCollection();
      
      // Start monitoring the initial batch
      this.ObservingAgentStates.ToSafeList().ForEach(state => this.RealtimeServer.AddAgentMonitor(state.AgentId));

      // Observe subsequent changes
      this.ObservingAgentStates.AsCollectionObservable().Subscribe(args =>
      {
        // Removals are processed before additions, so a replaced item drops its old server monitor
        // before the new one is registered.
        args.OldItems.OfType<AgentState>().ForEach(state => this.RealtimeServer.RemoveAgentMonitor(state.AgentId));
        args.NewItems.OfType<AgentState>().ForEach(state => this.RealtimeServer.AddAgentMonitor(state.AgentId));
      });

      // Observe property changes of the agent states
      var observingAgentStates = this.ObservingAgentStates.AsChildPropertyObservable();
      // Each state change raises both MediaState and MediaStateColor, because the colour is
      // derived from the state and bindings to either one must refresh together.
      this.mObservingMediaState = observingAgentStates.Where(args => args.PropertyName == "CurrentState")
        .Subscribe(args =>
        {
          this.OnPropertyChanged("MediaState");
          this.OnPropertyChanged("MediaStateColor");
        });

      // Raised once straight away so bindings pick up the state of the initial batch without
      // waiting for the first CurrentState change.
      this.OnPropertyChanged("MediaState");
      this.OnPropertyChanged("MediaStateColor");

      // Observe shift properties - verify any shift state duration changes
      this.mObservingShiftState = observingAgentStates.Where(args =>
          args.PropertyName == "LastLoginTime" ||
          args.PropertyName == "LoggedInDurationToday")
        .Subscribe(args =>
        {
          if (args.PropertyName == "LastLoginTime")
            this.OnPropertyChanged("ShiftStarted");
          else if (args.PropertyName == "LoggedInDurationToday")
            this.OnPropertyChanged("ShiftDuration");
        });

      // Summarize and observer all ACD conversation for today for each agent
      this.mTotalAcdHandled = new SummarizingCollection<AgentState, int>(
          this.ObservingAgentStates,
          collection => SumValues(collection, value => value.AcdConversationsToday));
      // The summarizing collection recomputes the total, and this handler forwards any change of
      // it as a TotalAcdHandled notification.
      this.mTotalAcdHandled.PropertyChanged += (s, args) => this.OnPropertyChanged("TotalAcdHandled");
      
      // Call it for the first total
      this.OnPropertyChanged("TotalAcdHandled");
      return true; // Monitoring started successfully
    }

    public void StopMonitoring()
    {
      // Server monitors are removed before the collection is disposed, because disposing first
      // would leave the IDs unreachable.
      if (!this.ObservingAgentStates.IsNullOrEmpty())
        this.ObservingAgentStates.ToSafeList().ForEach(state => this.RealtimeServer.RemoveAgentMonitor(state.AgentId));

      this.SmartDispose(this.ObservingAgentStates);
      this.SmartDispose(this.mTotalAcdHandled);
      this.SmartDispose(this.mObservingMediaState);
      this.SmartDispose(this.mObservingShiftState);

      // Cleared last so an explicit stop or Dispose stops a later OnConnected from restarting
      // monitoring.
      this.mWasLastObservingMedia = false;
    }

    public void Dispose()
    {
      this.StopMonitoring();
    }

    private bool IsValidMediaType(NodeTypes nodeTypes)
    {
      return nodeTypes.ToSystemMediaType() == this.MediaType;
    }

    /// <summary>
    /// Returns 0 when the collection is empty. For example, three agents with 4, 0 and 7
    /// conversations give 11.
    /// </summary>
    private static int SumValues(IEnumerable<AgentState> collection, Func<AgentState, int> valueSelector)
    {
      if (collection.Any())
        return collection.Sum(valueSelector);
      return 0;
    }

    private SystemAgentState GetOverridingMediaState()
    {
      // Only the first matching agent's state is reported. The states of other agents on the same
      // employee do not affect the result.
      if (!this.ObservingAgentStates.IsNullOrEmpty())
        return this.ObservingAgentStates.Query(collection => 
          collection.First().CurrentState.ToAvailabilityState());
      // -1 is returned when nothing is being monitored, and it is cast to SystemAgentState even if
      // the enum defines no member for it.
      return (SystemAgentState)(-1);
    }

    private DateTime GetShiftStarted()
    {
      if (!this.ObservingAgentStates.IsNullOrEmpty())
        return this.ObservingAgentStates.ToSafeList().Max(state => state.LastLoginTime);
      // DateTime.MinValue means no agent states are being monitored.
      return DateTime.MinValue;
    }

    private TimeSpan GetShiftDuration()
    {
      if (!this.ObservingAgentStates.IsNullOrEmpty())
        return this.ObservingAgentStates.ToSafeList().Max(state => state.LoggedInDurationToday);
      return TimeSpan.Zero;
    }

    private void SmartDispose(IDisposable disposable)
    {
      if (disposable != null)
        disposable.Dispose();
    }

    /// <summary>
    /// Restarts only if monitoring was last started and not stopped. The previous subscriptions
    /// and summarizing collection are stopped before StartMonitoring builds new ones.
    /// </summary>
    private void StartMonitoringOnConnect()
    {
      // We should call start monitoring here
      if (this.mWasLastObservingMedia)
      {
        this.StopMonitoring();
        this.StartMonitoring();
      }
    }

    #endregion Methods

    #region IServerConnectionObserver Members

    void IServerConnectionObserver.OnConnected(IServerConnection server)
    {
      // Server connection has restored
      this.StartMonitoringOnConnect();
    }

    void IServerConnectionObserver.OnDisconnected(IServerConnection server)
    {
    }

    void IServerConnectionObserver.OnConnectionFaulted(IServerConnection server, string errorMessage)
    {

    }

    void IServerConnectionObserver.OnConnecting(IServerConnection server)
    {

    }

    void IServerConnectionObserver.OnConnectionFailed(IServerConnection server, string returnCode)
    {

    }

    void IServerConnectionObserver.OnDisconnecting(IServerConnection server)
    {

    }

    #endregion

    #region Fields

    /// <summary>
    /// To hold the count of all ACD conversation for each individual agent monitored.
    /// </summary>
    private SummarizingCollection<AgentState, int> mTotalAcdHandled;
    private IDisposable mObservingMediaState;
    private IDisposable mObservingShiftState;
    private bool mWasLastObservingMedia;

    #endregion Fields
  }
}
