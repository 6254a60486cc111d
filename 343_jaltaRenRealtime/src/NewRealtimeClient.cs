/*
 * Wraps one low-level RTClient connection as a process-wide singleton and turns its connection,
 * acknowledgement, replay and call-detail callbacks into the public events of IRealtimeClient and
 * the related interfaces. Open builds the RTClient, wires its handlers and connects. An accepted
 * connection triggers a login with the stored UserName and Password. A successful login
 * acknowledgement registers node-time monitors and raises Connected. Monitors are added through
 * per-data-type state providers, which are created on first use and cached in m_stateProviders.
 * Switching replay mode sets two flags and calls Close; the disconnect handler then disposes the
 * client and reopens on the auditor or realtime port, and the next login re-sends the monitors of
 * every cached provider.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Threading;
using System.Security.Principal;

using jaltaRen.BAL.Client;
using jaltaRen.RTClient;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEnterprise;
using jaltaRen.RTStream;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Live and replay (auditor) behaviour share one RTClient. m_bIsAuditor selects the login
    /// client type and the port used when reconnecting. It also decides whether the replay commands
    /// and the AuditorDate setter do anything.
    /// </summary>
    public class NewRealtimeClient : IRealtimeClient, jaltaRen.RTClient.IStream, jaltaRen.RTClient.IMonitorEvents, IDisposable, jaltaRen.RTClient.IVisualQueue
    {
        #region Member veriables

        /// <summary>
        /// Holds the single shared instance, created on the first GetInstance call. The constructor
        /// is internal, so code outside this assembly can only reach the instance through
        /// GetInstance.
        /// </summary>
        private static NewRealtimeClient s_instance; 
        //Low-level clients
        private jaltaRen.RTClient.RTClient m_rtClient;//The ctrl channel
        /// <summary>
        /// Address and port last passed to Open. They are assigned before Connect, so they hold the
        /// requested endpoint even while the connection is still being made or has failed.
        /// </summary>
        private IPAddress m_ip;
        private int m_port;
        /// <summary>
        /// Static lock shared by GetInstance, Close and the disconnect handler. Close and the
        /// disconnect callback it causes therefore read and update m_clientInvokeDisconnect and the
        /// reconnect flag consistently.
        /// </summary>
        private static object s_lockObject = new object();

        private double RECONNECT_INTERVAL = 10000d;


        /// <summary>
        /// Cache of state providers keyed by the integer value of eDATA_TYPE. The dictionary is
        /// also the lock object for its own look-ups, inserts and snapshots.
        /// </summary>
        HybridDictionary m_stateProviders;

        private Guid m_id;//The ID of this object

        //to determine if this client has disconnected or not
        private bool m_clientInvokeDisconnect;



        #endregion
        /// <summary>
        /// Both reconnect flags start false, so a plain Close only disconnects. SetReplayMode is
        /// the only code here that arms a reconnect.
        /// </summary>
        internal NewRealtimeClient()
        {
            m_bDoReconnectOnDisconnect = false;
            m_bReInitMonitors = false;
            m_stateProviders = new HybridDictionary();
            m_id = Guid.NewGuid();
        }

        /// <summary>
        /// Every call takes the lock, even after the instance exists. Two threads making the first
        /// call at the same moment therefore cannot create two instances.
        /// </summary>
        internal static NewRealtimeClient GetInstance()
        {
            lock (s_lockObject)
            {
                if (s_instance == null)
                {
                    s_instance = new NewRealtimeClient();                    
                }
            }

            return s_instance;
        }
        /// <summary>
        /// Sets up a monitor for the IACDStateProvider
        /// </summary>
        /// <param name="monitorType"></param>
        /// <param name="pKey"></param>
        public void AddMonitor(eDATA_TYPE monitorType, Guid pKey)
        {
            // The provider for monitorType is created on its first use. That also places it in the
            // cache that reinitMonitors walks after a replay-mode reconnect.
            IACDStateProvider acdStateProvider = getStateProviderByDataType(monitorType);
            acdStateProvider.AddMonitor(pKey);
        }

        /// <summary>
        /// Looks up or creates the provider the same way AddMonitor does. Only
        /// NotConnectedException is swallowed; any other exception from the provider reaches the
        /// caller.
        /// </summary>
        public void RemoveMonitor(eDATA_TYPE acdDataType, Guid pKey)
        {
            IACDStateProvider acdStateProvider = getStateProviderByDataType(acdDataType);
            try
            {
                acdStateProvider.RemoveMonitor(pKey);
            }
            catch (NotConnectedException)
            {
                // This is because this call runs on a seperate thread. While it is running
                // the CIC state may have changed to not connected. Which effectively means we
                // do not need a monitor anymore and it could be removed.
            }
        }

        /// <summary>
        /// Both batch calls go straight to m_rtClient.Monitors, so Open must have run first.
        /// Completion is reported separately, through BatchMonitorCompleted, when a BatchMonitor
        /// acknowledgement reaches m_rtClient_OnRTAck.
        /// </summary>
        public void BeginBatchMonitor()
        {
            m_rtClient.Monitors.BeginBatchMonitor();
        }

        public short EndBatchMonitor()
        {
            return m_rtClient.Monitors.EndBatchMonitor();
        }
        #region IRealtimeClient Members

        /// <summary>
        /// Explicit interface member returning m_rtClient. It is null until Open has run.
        /// </summary>
        jaltaRen.RTClient.RTClient IRealtimeClient.Client
        {
            get { return this.RTClient; }
        }

        /// <summary>
        /// Reports false before Open, because no client exists yet, and whenever the RTClient
        /// itself reports that it is not connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                bool bConnected = false;
                if (m_rtClient != null && m_rtClient.IsConnected)
                    bConnected = true;

                return bConnected;
            }
        }

        EventHandler m_disconnectedDelegate;
        /// <summary>
        /// Subscriptions go through addStateChangedHandler, so a second handler from an object that
        /// already has one here is ignored. This event is raised only for disconnects not started
        /// by Close.
        /// </summary>
        public event EventHandler Disconnected
        {
            add
            {
                m_disconnectedDelegate = (EventHandler)addStateChangedHandler(m_disconnectedDelegate, value);
            }
            remove
            {
                m_disconnectedDelegate = (EventHandler)removeStateChangedHandler(m_disconnectedDelegate, value);
            }
        }

        EventHandler m_connectedDelegate;
        /// <summary>
        /// Raised after each successful Login acknowledgement, including the login after a
        /// replay-mode switch. By then any pending monitor reinitialization and the node-time setup
        /// have run.
        /// </summary>
        public event EventHandler Connected
        {
            add
            {
                m_connectedDelegate = (EventHandler)addStateChangedHandler(m_connectedDelegate, value);
            }
            remove
            {
                m_connectedDelegate = (EventHandler)removeStateChangedHandler(m_connectedDelegate, value);
            }
        }

        private ReconnectingEventHandler m_reconnectingDelegate;
        private int m_reconnectCount;
        /// <summary>
        /// Handlers receive only the attempt count from RTClient's BeginConnectionAttempt. They get
        /// no sender and no EventArgs.
        /// </summary>
        public event ReconnectingEventHandler Reconnecting
        {
            add
            {
                m_reconnectingDelegate = (ReconnectingEventHandler)addStateChangedHandler(m_reconnectingDelegate, value);
            }

            remove
            {
                m_reconnectingDelegate = (ReconnectingEventHandler)removeStateChangedHandler(m_reconnectingDelegate, value);
            }
        }

        BatchMonitorCompletedHandler m_batchMonitorCompletedDelegate;
        /// <summary>
        /// Raised from a BatchMonitor acknowledgement with the originating message's sequence
        /// number, whatever its return code.
        /// </summary>
        public event BatchMonitorCompletedHandler BatchMonitorCompleted
        {
            add
            {
                m_batchMonitorCompletedDelegate =
                    (BatchMonitorCompletedHandler)addStateChangedHandler(m_batchMonitorCompletedDelegate, value);
            }
            remove
            {
                m_batchMonitorCompletedDelegate =
                    (BatchMonitorCompletedHandler)removeStateChangedHandler(m_batchMonitorCompletedDelegate, value);
            }
        }

        /// <summary>
        /// Every client-side disconnect goes through here. The disconnect is marked as
        /// client-invoked before Disconnect runs, so the handler suppresses Disconnected and can
        /// carry out a pending reconnect.
        /// </summary>
        public void Close()
        {
            //Close the existing connection if its open
            bool bConnected = false;
            lock (s_lockObject)
            {
                m_clientInvokeDisconnect = true; //so the event handler knows who sent it
                // Captured before Disconnect so the decision below reflects the state Disconnect
                // started from.
                bConnected = m_rtClient.IsConnected;

                m_rtClient.Disconnect();

                // The lock is a Monitor, which the same thread may re-enter. Calling the handler
                // here, which takes the same lock, therefore does not block. If Disconnect raises
                // DisconnectEvent on another thread, that handler waits until this block exits.
                if (!bConnected) //if the client wasnt connected then the event wont be fired
                    //so presuming that the component is closed at some point we should call
                    //the event handler ourselves.
                    m_rtClient_DisconnectEvent(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens a Realtime connection
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public void Open(IPAddress ip, int port)
        {
            Logger.Log(Level.Info, "{0}", String.Format("NewRealtimeClient::Open IP:{0}, Port:{1}", ip, port));

            // Recorded before anything can throw, so ConnectedIP and ConnectedPort show the
            // requested endpoint even if connecting fails.
            m_ip = ip;
            m_port = port;

            // Each call builds a new RTClient with fresh handlers. The reconnect path in
            // m_rtClient_DisconnectEvent disposes and clears the previous client before it calls
            // Open again.
            m_rtClient = new jaltaRen.RTClient.RTClient(m_ip, m_port, true);
            // All handlers are attached before Connect is called. The connection acknowledgement
            // that drives the login therefore always has a handler in place.
            m_rtClient.ConnectionAck += new EventHandler<SrvrConnectionAckEventArgs>(m_rtClient_ConnectionAck);
            m_rtClient.Ack += new EventHandler<SrvrAckEventArgs>(m_rtClient_OnRTAck);
            m_rtClient.DisconnectEvent += new EventHandler(m_rtClient_DisconnectEvent);
            m_rtClient.BeginConnectionAttempt += new EventHandler<SrvrConnectionAttemptEventArgs>(m_rtClient_BeginConnectionAttempt);

			// Replay progress handlers are wired for every connection, including non-auditor ones.
			m_rtClient.Replay.LoadDayProgress += new EventHandler<ReplayStatusEventArgs>(Replay_LoadDayProgress);
            m_rtClient.Replay.ZoomProgress += new EventHandler<ReplayStatusEventArgs>(Replay_ZoomProgress);

            m_rtClient.ClientCallDetailsCtrl.ClientCallDetailsReceived += new EventHandler<ClientCallDetailsEventArgs>(ClientCallDetailsCtrl_ClientCallDetailsReceived);

			// The ConfigDataChanged relay is wired only in teleworker mode, so other
			// clients never receive server config-change pushes through this class.
			bool bWorkFromHome = jaltaRen.BAL.Settings.Client.TeleworkerLastKnownMode;

            if (bWorkFromHome)
            {
                m_rtClient.ConfigDataChanged += new EventHandler(m_rtClient_ConfigDataChanged);
            }
            // Connect starts the chain ConnectionAck, then Login, then the Login acknowledgement
            // in m_rtClient_OnRTAck. UserName and Password must be set before the acceptance
            // arrives.
            m_rtClient.Connect();
        }

        /// <summary>
        /// Passes the zoom progress percentage on unchanged as AuditorTimeSync.
        /// </summary>
        private void Replay_ZoomProgress(object sender, ReplayStatusEventArgs e)
        {
            OnAuditorSync(e.Percentage);
        }

        /// <summary>
        /// Only two load-day cases reach subscribers. DayNotLoaded becomes AuditorNoData and is
        /// checked first, so it wins even with a percentage of 100. A percentage of exactly 100
        /// becomes LoadDayComplete, and intermediate values such as 40 are dropped.
        /// </summary>
        private void Replay_LoadDayProgress(object sender, ReplayStatusEventArgs e)
        {
            if (e.StatusType == ReplayStatusTypes.DayNotLoaded)
            {
                OnAuditorNoData();
                return;
            }

            if (e.Percentage == 100)
            {
                OnLoadDayComplete();
            }
        }

        bool m_bIsAuditor;
        public bool IsAuditor
        {
            get
            {
                return m_bIsAuditor;
            }
        }

        /// <summary>
        /// Does nothing when the mode is unchanged. m_bIsAuditor is set before Close because the
        /// reconnect picks the auditor or realtime port from it, and the later login picks
        /// eSuperAuditor or eSuperAdvisor from it.
        /// </summary>
        public void SetReplayMode(bool isAuditor)
        {
            if (m_bIsAuditor != isAuditor)
            {
                m_bDoReconnectOnDisconnect = true;
                m_bIsAuditor = isAuditor;
                // Makes the next successful login re-send the monitors of every cached state
                // provider to the new connection.
                m_bReInitMonitors = true;
                Close();

                // Raised as soon as Close returns, without waiting for the new connection's login.
                // Subscribers that need the reconnected state can use Connected instead.
                OnReplayModeChanged();
            }
        }



        /// <summary>
        /// The day being replayed, always stored at midnight because the setter takes value.Date.
        /// </summary>
        DateTime m_dtAuditorDate;
        public DateTime AuditorDate
        {
            get { return m_dtAuditorDate; }

            // Ignored outside auditor mode, and the getter then keeps the previous date. A value
            // of 14:30 on some day is stored and loaded as 00:00 of that day; load progress then
            // arrives through Replay_LoadDayProgress.
            set
            {
                if (m_bIsAuditor)
                {
                    m_dtAuditorDate = value.Date;
                    // LoadDay is issued on every assignment in auditor mode, even when the same
                    // day is set again.
                    m_rtClient.Replay.LoadDay(m_dtAuditorDate);
                }
            }
        }

        bool m_bReInitMonitors;//to track if the monitors are already intiialized
        /// <summary>
        /// Set only by SetReplayMode and cleared by the disconnect handler. Only the first
        /// client-invoked disconnect after a mode switch reopens the connection.
        /// </summary>
        bool m_bDoReconnectOnDisconnect;
        /// <summary>
        /// Moves the replay position by calling Forward with the target point and a zero second
        /// argument. Like the other replay commands, it does nothing outside auditor mode.
        /// </summary>
        public void MoveTo(TimeSpan tsPoint)
        {
            if (m_bIsAuditor)
            {
                m_rtClient.Replay.Forward(tsPoint, TimeSpan.Zero);
            }
        }

        /// <summary>
        /// The time reported to AuditorPlaying is the loaded day plus the start offset. For
        /// example, a 9-hour offset gives 09:00 of the loaded day.
        /// </summary>
        public void Play(TimeSpan tsStartPoint, Int32 iSpeed)
        {
            if (m_bIsAuditor)
            {
                m_rtClient.Replay.Play(tsStartPoint, iSpeed);

                OnAuditorPlaying(m_dtAuditorDate + tsStartPoint);
            }
        }

        /// <summary>
        /// Pause and Stop both raise the same AuditorStopped event, so subscribers cannot tell them
        /// apart from the event alone.
        /// </summary>
        public void Pause()
        {
            if (m_bIsAuditor)
            {
                m_rtClient.Replay.Pause();
                OnAuditorStopped();
            }
        }

        public void Stop()
        {
            if (m_bIsAuditor)
            {
                m_rtClient.Replay.Stop();
                OnAuditorStopped();
            }
        }

        /// <summary>
        /// The replay events use plain delegate combination, unlike the connection and data events.
        /// A handler subscribed twice is therefore called twice.
        /// </summary>
        event EventHandler m_replayModeChanged;
        public event EventHandler ReplayModeChanged
        {
            add 
            {
                m_replayModeChanged += value;
            }

            remove 
            { 
                m_replayModeChanged -= value; 
            }
        }

        event EventHandler m_auditorNoDataEvent;
        public event EventHandler AuditorNoData
        {
            add
            {
                m_auditorNoDataEvent += value;
            }

            remove
            {
                m_auditorNoDataEvent -= value;
            }
        }

        event EventHandler<AuditorEventArgs> m_auditorPlayingEvent;
        public event EventHandler<AuditorEventArgs> AuditorPlaying
        {
            add
            {
                m_auditorPlayingEvent += value;
            }

            remove
            {
                m_auditorPlayingEvent -= value;
            }
        }

        event EventHandler m_auditorStoppedEvent;
        public event EventHandler AuditorStopped
        {
            add
            {
                m_auditorStoppedEvent += value;
            }

            remove
            {
                m_auditorStoppedEvent -= value;
            }
        }

        event EventHandler<AuditorEventArgs> m_auditorFinished;
        public event EventHandler<AuditorEventArgs> AuditorFinished
        {
            add
            {
                m_auditorFinished += value;
            }

            remove
            {
                m_auditorFinished -= value;
            }
        }

        event EventHandler<AuditorEventArgs> m_auditorTimeSync;
        public event EventHandler<AuditorEventArgs> AuditorTimeSync
        {
            add
            {
                m_auditorTimeSync += value;
            }

            remove
            {
                m_auditorTimeSync -= value;
            }
        }

        event EventHandler m_loadDayComplete;
        public event EventHandler LoadDayComplete
        {
            add
            {
                m_loadDayComplete += value;
            }

            remove
            {
                m_loadDayComplete -= value;
            }
        }

        /// <summary>
        /// These helpers invoke the delegate field directly after a null check, on whatever thread
        /// called them.
        /// </summary>
        protected void OnReplayModeChanged()
        {
            if (m_replayModeChanged != null)
            {
                m_replayModeChanged(this,  EventArgs.Empty);
            }
        }

        protected void OnAuditorNoData()
        {
            if (m_auditorNoDataEvent != null)
            {
                m_auditorNoDataEvent(this, EventArgs.Empty);
            }
        }

        protected void OnAuditorFinished(DateTime dtAuditor)
        {
            if (m_auditorFinished != null)
            {
                m_auditorFinished(this, new AuditorEventArgs(dtAuditor));
            }
        }

        protected void OnAuditorPlaying(DateTime dtAuditor)
        {
            if (m_auditorPlayingEvent != null)
            {
                m_auditorPlayingEvent(this, new AuditorEventArgs(dtAuditor));
            }
        }

        protected void OnAuditorStopped()
        {
            if (m_auditorStoppedEvent != null)
            {
                m_auditorStoppedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds AuditorEventArgs from an int percentage, whereas OnAuditorPlaying and
        /// OnAuditorFinished build it from a DateTime.
        /// </summary>
        protected void OnAuditorSync(int percentage)
        {
            if (m_auditorTimeSync != null)
            {
                m_auditorTimeSync(this, new AuditorEventArgs(percentage));
            }
        }

        protected void OnLoadDayComplete()
        {
            if (m_loadDayComplete != null)
            {
                m_loadDayComplete(this,  EventArgs.Empty);
            }
        }


        EventHandler<AgentStateChangedEventArgs> m_agentStateChanged;
        /// <summary>
        /// Like the other data events that follow, subscriptions are deduplicated by subscriber
        /// object through addStateChangedHandler. The event is raised by the matching internal Fire
        /// method.
        /// </summary>
        public event EventHandler<AgentStateChangedEventArgs> AgentStateChanged
        {
            add
            {
                m_agentStateChanged = (EventHandler<AgentStateChangedEventArgs>)addStateChangedHandler(m_agentStateChanged, value);
            }
            remove
            {
                m_agentStateChanged = (EventHandler<AgentStateChangedEventArgs>)removeStateChangedHandler(m_agentStateChanged, value);
            }
        }

        EventHandler<AgentShiftEventArgs> m_agentShiftChanged;
        public event EventHandler<AgentShiftEventArgs> AgentShift
        {
            add
            {
                m_agentShiftChanged = (EventHandler<AgentShiftEventArgs>)addStateChangedHandler(m_agentShiftChanged, value);
            }
            remove
            {
                m_agentShiftChanged = (EventHandler<AgentShiftEventArgs>)removeStateChangedHandler(m_agentShiftChanged, value);
            }
        }

        EventHandler<EmployeeStateChangedEventArgs> m_employeeStateChanged;
        public event EventHandler<EmployeeStateChangedEventArgs> EmployeeStateChanged
        {
            add
            {
                m_employeeStateChanged = (EventHandler<EmployeeStateChangedEventArgs>)addStateChangedHandler(m_employeeStateChanged, value);
            }
            remove
            {
                m_employeeStateChanged = (EventHandler<EmployeeStateChangedEventArgs>)removeStateChangedHandler(m_employeeStateChanged, value);
            }
        }

        EventHandler<ExtensionStateChangedEventArgs> m_extensionStateChanged;
        public event EventHandler<ExtensionStateChangedEventArgs> ExtensionStateChanged
        {
            add
            {
                m_extensionStateChanged = (EventHandler<ExtensionStateChangedEventArgs>)addStateChangedHandler(m_extensionStateChanged, value);
            }
            remove
            {
                m_extensionStateChanged = (EventHandler<ExtensionStateChangedEventArgs>)removeStateChangedHandler(m_extensionStateChanged, value);
            }
        }

        EventHandler<QueueByPeriodEventArgs> m_queueByPeriodStateChanged;
        public event EventHandler<QueueByPeriodEventArgs> QueueByPeriod
        {
            add
            {
                m_queueByPeriodStateChanged = (EventHandler<QueueByPeriodEventArgs>)addStateChangedHandler(m_queueByPeriodStateChanged, value);
            }
            remove
            {
                m_queueByPeriodStateChanged = (EventHandler<QueueByPeriodEventArgs>)removeStateChangedHandler(m_queueByPeriodStateChanged, value);
            }
        }

        EventHandler<QueueTotalsEventArgs> m_queueTotalsStateChanged;
        public event EventHandler<QueueTotalsEventArgs> QueueTotals
        {
            add
            {
                m_queueTotalsStateChanged = (EventHandler<QueueTotalsEventArgs>)addStateChangedHandler(m_queueTotalsStateChanged, value);
            }
            remove
            {
                m_queueTotalsStateChanged = (EventHandler<QueueTotalsEventArgs>)removeStateChangedHandler(m_queueTotalsStateChanged, value);
            }
        }

        EventHandler<QueueNowEventArgs> m_QueueNowStateChanged;
        public event EventHandler<QueueNowEventArgs> QueueNow
        {
            add
            {
                m_QueueNowStateChanged = (EventHandler<QueueNowEventArgs>)addStateChangedHandler(m_QueueNowStateChanged, value);
            }
            remove
            {
                m_QueueNowStateChanged = (EventHandler<QueueNowEventArgs>)removeStateChangedHandler(m_QueueNowStateChanged, value);
            }
        }

        EventHandler<QueueTotalsEventArgs> m_queueGroupTotalsStateChanged;
        public event EventHandler<QueueTotalsEventArgs> QueueGroupTotals
        {
            add
            {
                m_queueGroupTotalsStateChanged = (EventHandler<QueueTotalsEventArgs>)addStateChangedHandler(m_queueGroupTotalsStateChanged, value);
            }
            remove
            {
                m_queueGroupTotalsStateChanged = (EventHandler<QueueTotalsEventArgs>)removeStateChangedHandler(m_queueGroupTotalsStateChanged, value);
            }
        }

        EventHandler<QueueNowEventArgs> m_queueGroupNowStateChanged;
        public event EventHandler<QueueNowEventArgs> QueueGroupNow
        {
            add
            {
                m_queueGroupNowStateChanged = (EventHandler<QueueNowEventArgs>)addStateChangedHandler(m_queueGroupNowStateChanged, value);
            }
            remove
            {
                m_queueGroupNowStateChanged = (EventHandler<QueueNowEventArgs>)removeStateChangedHandler(m_queueGroupNowStateChanged, value);
            }
        }

        EventHandler<AgentGroupEventArgs> m_agentGroup;
        public event EventHandler<AgentGroupEventArgs> AgentGroup
        {
            add
            {
                m_agentGroup = (EventHandler<AgentGroupEventArgs>)addStateChangedHandler(m_agentGroup, value);
            }
            remove
            {
                m_agentGroup = (EventHandler<AgentGroupEventArgs>)removeStateChangedHandler(m_agentGroup, value);
            }
        }

        EventHandler<StreamStatsChangedEventArgs> m_streamStatsChanged;
        public event EventHandler<StreamStatsChangedEventArgs> StreamStatsChanged
        {
            add
            {
                m_streamStatsChanged = (EventHandler<StreamStatsChangedEventArgs>)addStateChangedHandler(m_streamStatsChanged, value);
            }
            remove
            {
                m_streamStatsChanged = (EventHandler<StreamStatsChangedEventArgs>)removeStateChangedHandler(m_streamStatsChanged, value);
            }
        }


        EventHandler<MediaTimeChangedEventArgs> m_mediaTimeChanged;
        public event EventHandler<MediaTimeChangedEventArgs> MediaTimeChanged
        {
            add
            {
                m_mediaTimeChanged = (EventHandler<MediaTimeChangedEventArgs>)addStateChangedHandler(m_mediaTimeChanged, value);
            }
            remove
            {
                m_mediaTimeChanged = (EventHandler<MediaTimeChangedEventArgs>)removeStateChangedHandler(m_mediaTimeChanged, value);
            }
        }

        EventHandler<AlarmEventArgs> m_alarmEvent;
        public event EventHandler<AlarmEventArgs> AlarmEvent
        {
            add
            {
                m_alarmEvent = (EventHandler<AlarmEventArgs>)addStateChangedHandler(m_alarmEvent, value);
            }
            remove
            {
                m_alarmEvent = (EventHandler<AlarmEventArgs>)removeStateChangedHandler(m_alarmEvent, value);
            }
        }

        EventHandler m_configDataChanged;
        public event EventHandler ConfigDataChanged
        {
            add
            {
                m_configDataChanged = (EventHandler)addStateChangedHandler(m_configDataChanged, value);
            }
            remove
            {
                m_configDataChanged = (EventHandler)removeStateChangedHandler(m_configDataChanged, value);
            }
        }

        /// <summary>
        /// Deduplicates by target object, not by method. If form.A is already subscribed,
        /// subscribing form.B is silently skipped. Two static handlers both have a null Target, so
        /// they also count as the same subscriber. When eventDel is null, the new handler becomes
        /// the whole list.
        /// </summary>
        Delegate addStateChangedHandler(Delegate eventDel, Delegate newHandler)
        {
            bool bIsAlreadySet = false;
            //check if the event handler already exists
            if (eventDel != null)
            {
                foreach (Delegate handler in eventDel.GetInvocationList())
                {
                    if (newHandler.Target == handler.Target)
                    {
                        bIsAlreadySet = true;
                        break;
                    }
                }
            }

                if (!bIsAlreadySet)
            {
            eventDel = Delegate.Combine(eventDel, newHandler);
            }
            return eventDel;
        }

        /// <summary>
        /// Returns null when nothing is subscribed. Otherwise the comparison uses eventDel.Target,
        /// which for a multicast delegate is the last entry's target, so it matches at least that
        /// entry and Delegate.Remove runs once. Delegate.Remove drops the last occurrence of
        /// newHandler and returns the list unchanged if newHandler is not in it.
        /// </summary>
        Delegate removeStateChangedHandler(Delegate eventDel, Delegate newHandler)
        {
                if (eventDel == null)
                {
                    return null;
                }

            if (eventDel.GetInvocationList() != null)
                {
                foreach (Delegate eventHandler in eventDel.GetInvocationList())
                {
                    if (eventDel.Target == eventHandler.Target)
                    {
                        eventDel = Delegate.Remove(eventDel, newHandler);
                        break;
                    }
                }
            }

            return eventDel;
        }

        /// <summary>
        /// The visual queue events use the same deduplicating add and remove as the other data
        /// events.
        /// </summary>
        EventHandler<VisualQueueDeltaEventArgs> m_visualQueueDeltaEvent;
        public event EventHandler<VisualQueueDeltaEventArgs> VisualQueueDelta
        {
            add
            {
                m_visualQueueDeltaEvent = (EventHandler<VisualQueueDeltaEventArgs>)addStateChangedHandler(m_visualQueueDeltaEvent, value);
            }

            remove
            {
                m_visualQueueDeltaEvent = (EventHandler<VisualQueueDeltaEventArgs>)removeStateChangedHandler(m_visualQueueDeltaEvent, value);
            }
        }

        EventHandler<VisualQueueSnapshotEventArgs> m_visualQueueSnapshotEvent;
        public event EventHandler<VisualQueueSnapshotEventArgs> VisualQueueSnapshot
        {
            add
            {
                m_visualQueueSnapshotEvent = (EventHandler<VisualQueueSnapshotEventArgs>)addStateChangedHandler(m_visualQueueSnapshotEvent, value);
            }

            remove
            {
                m_visualQueueSnapshotEvent = (EventHandler<VisualQueueSnapshotEventArgs>)removeStateChangedHandler(m_visualQueueSnapshotEvent, value);
            }
        }


        /// <summary>
        /// The call-control methods here pass their arguments straight to m_rtClient.DeviceCtrl and
        /// return nothing. Any outcome comes back as acknowledgements handled in
        /// m_rtClient_OnRTAck.
        /// </summary>
        public void RedirectCall(string callID, Guid fromQueue, String dest)
        {
            m_rtClient.DeviceCtrl.RedirectCall(callID, fromQueue, dest);
        }

        public void RemoveCall(string callID, Guid fromQueue)
        {
            m_rtClient.DeviceCtrl.RemoveCall(callID, fromQueue);
        }

        public void RemoveAbandonedCall(Guid fromQueue, DateTime offeredToQueue, string callID)
        {
            m_rtClient.DeviceCtrl.RemoveAbandonedCall(fromQueue, offeredToQueue, callID);
        }

        public void CallbackAbandonedCall(Guid fromQueue, DateTime offeredToQueue, string callID, Guid callbackEmployee)
        {
            m_rtClient.DeviceCtrl.CallbackAbandonedCall(fromQueue, offeredToQueue, callID, callbackEmployee);
        }

        // No state provider of this client monitors these data types, so it never raises them.
        public event EventHandler<QueueGroupByPeriodEventArgs> QueueGroupByPeriod;
        public event EventHandler<EmployeeAdherenceChangedEventArgs> EmployeeAdherenceChanged;
        public event EventHandler<ActualEventAdherenceSnapShotEventArgs> ActualEventAdherenceSnapShot;
        public event EventHandler<ActualEventAdherenceDeltaEventArgs> ActualEventAdherenceDelta;
        public event EventHandler<OutOfAdherenceSnapShotEventArgs> OutOfAdherenceSnapShot;
        public event EventHandler<OutOfAdherenceDeltaEventArgs> OutOfAdherenceDelta;

        // call detail events
        event EventHandler<ClientCallDetailsEventArgs> m_onClientCallDetailsReceived;
        /// <summary>
        /// Uses plain += unlike the data events. It is raised by
        /// ClientCallDetailsCtrl_ClientCallDetailsReceived with this object as sender.
        /// </summary>
        public event EventHandler<ClientCallDetailsEventArgs> OnClientDetailsReceived
        {
            add
            {
                m_onClientCallDetailsReceived += value;
            }
            remove
            {
                m_onClientCallDetailsReceived -= value;
            }
        }

        #endregion

        /// <summary>
        /// Goes through the ClientCallDetail property, so it reaches the call-detail handler of the
        /// current RTClient and needs Open to have run.
        /// </summary>
        public void AddClientCallDetailMonitor(DateTime timeStamp, Guid Media, string miTAICallID)
        {
            ClientCallDetail.AddClientCallDetailMonitor(timeStamp, Media, miTAICallID);
        }

        /// <summary>
        /// Re-raises the RTClient's call-detail notification with the same event args but with this
        /// object as sender.
        /// </summary>
        private void ClientCallDetailsCtrl_ClientCallDetailsReceived(object sender, ClientCallDetailsEventArgs e)
        {
            if (m_onClientCallDetailsReceived != null)
            {
                m_onClientCallDetailsReceived(this, e);
            }
        }


        #region IDisposable Members

        public void Dispose()
        {
            

        }

        #endregion


        #region Properties
        /// <summary>
        /// Generated once in the constructor and fixed for the object's lifetime.
        /// </summary>
        public Guid ID
        {
            get { return m_id; }
        }

        public IPAddress ConnectedIP
        {
            get { return m_ip; }
        }

        /// <summary>
        /// After a replay-mode reconnect, this holds the auditor or realtime port chosen there.
        /// </summary>
        public int ConnectedPort
        {
            get { return m_port; }
        }

        #endregion

        #region RTClient events
        /// <summary>
        /// Wired only when Open ran in teleworker mode. The configuration service singleton is
        /// notified before this object's own ConfigDataChanged subscribers.
        /// </summary>
        private void m_rtClient_ConfigDataChanged(object sender, EventArgs e)
        {
            ConfigurationServiceClient.GetInstance().FireConfigDataChangedEvent();
            FireConfigDataChangedEvent();
        }

        /// <summary>
        /// A rejected connection (Accepted false) is ignored here. The credentials are read when
        /// the acceptance arrives, so changes to UserName or Password apply to the next accepted
        /// connection.
        /// </summary>
        private void m_rtClient_ConnectionAck(object sender, jaltaRen.RTClient.SrvrConnectionAckEventArgs args)
        {
            if (args.Accepted)
            {
                Logger.Log(Level.Info, "{0}", "NewRealtimeClient::m_rtClient_ConnectionAck, Logging in");

                if (m_bIsAuditor)
                {
                    m_rtClient.Login(m_userName, m_password, ClientType.eSuperAuditor);
                }
                else
                {
                    m_rtClient.Login(m_userName, m_password, ClientType.eSuperAdvisor);
                }
            }
        }

        /// <summary>
        /// Acknowledgements are tested in order: Login, BatchMonitor, MiTAI return codes, RTClient
        /// return codes, then any other code that is not 1. The first matching branch wins. For
        /// example, an RTClient-type code other than 1 is neither logged nor raised.
        /// </summary>
        private void m_rtClient_OnRTAck(object sender, jaltaRen.RTClient.SrvrAckEventArgs args)
        {
            jaltaRen.RTClient.RTClient client = sender as jaltaRen.RTClient.RTClient;
            if (client != null)
            {
                if (args.Msg.OriginatingMessage != null &&
                    args.Msg.OriginatingMessage.MsgType == ClientMsgType.Login)
                {
                    // A Login acknowledgement with any other code does not reach the later
                    // branches, so a failed login is neither logged nor raised here.
                    if (args.Msg.RC == 1)//success
                    {
                        // The flag is cleared first, so later logins repeat the reinitialization
                        // only if SetReplayMode arms it again.
                        if (m_bReInitMonitors)
                        {
                            m_bReInitMonitors = false;
                            reinitMonitors();
                        }

                        // Node-time monitors are registered before Connected is raised, on every
                        // successful login.
                        initNodeTime();
                        FireConnectedEvent();
                    }
                }
                else if (args.Msg.OriginatingMessage != null &&
                    args.Msg.OriginatingMessage.MsgType == ClientMsgType.BatchMonitor)
                {
                    // Completion is reported whatever the acknowledgement's return code.
                    FireBatchMonitorCompleted(args.Msg.OriginatingMessage.SeqNumber);
                    return;
                }
                else if (args.Msg.RCType == RealtimeRCType.MiTAI)
                {
                    // Return code for all Mitai requests
                    MITAI_RETURN_CODE mitaiRC = (MITAI_RETURN_CODE)args.Msg.RC;
                    // The return code is cast to MITAI_RETURN_CODE, and only SX_OK is logged as a
                    // success comment.
                    if (mitaiRC == MITAI_RETURN_CODE.SX_OK)
                    {
                        String originalMsg = String.Empty; 
                        if (args != null && args.Msg != null && args.Msg.OriginatingMessage != null)
                        {
                            originalMsg = args.Msg.OriginatingMessage.ToString();                       
                        }
                        
                        Logger.Log(Level.Comment, "{0} - {1}", "DeviceControl, " + originalMsg,
                       "Operation completed successfully");
                    }
                    else
                        
                    {
                        String originalMsg = String.Empty;
                        if (args != null && args.Msg != null && args.Msg.OriginatingMessage != null)
                        {
                            originalMsg = args.Msg.OriginatingMessage.ToString();
                        }
                        // Enum.Parse accepts the numeric string, so a code with no named member is
                        // still logged, as its number.
                        Logger.Log(Level.Error, "{0} - {1}", "DeviceControl Originating message, " + originalMsg,
                        "returned code " + System.Enum.Parse(typeof(MITAI_RETURN_CODE), args.Msg.RC.ToString()));
                        
                    }
                    
                }
                else if (args.Msg.RCType == RealtimeRCType.RTClient)
                {
                    // operation timed out
                    if (args.Msg.RC == 1)
                    {
                        // OriginatingMessage is not null-checked on this path, so a null message
                        // makes ToString throw. The catch then logs a shorter error line instead.
                        try
                        {
                            Logger.Log(Level.Warning, "{0} - {1}", "NewRealtimeClient::OnRTAck, operation timed out " + args.Msg.OriginatingMessage.ToString(),
                                "returned message type " + System.Enum.Parse(typeof(RealtimeRCType), args.Msg.RCType.ToString()) +
                                ", returned code " + System.Enum.Parse(typeof(RTServerReturnCode), args.Msg.RC.ToString()));
                        }
                        catch (Exception mye)
                        {
                            Logger.Log(Level.Error, "{0} - {1}", "NewRealtimeClient::OnRTAck, operation timed out",
                                " [Exception] " + mye.Message);
                        }
                        return;
                    }
                }
                else if (args.Msg.RC != 1)
                {
                    // A missing originating message is written as the text "null" here rather than
                    // causing an exception.
                    string currentMessage = (args.Msg.OriginatingMessage != null) ? args.Msg.OriginatingMessage.ToString() : "null";

                    Logger.Log(Level.Error, "{0} - {1}", "Originating message, " + currentMessage,
                        "returned message type " + System.Enum.Parse(typeof(RealtimeRCType), args.Msg.RCType.ToString()) +
                        ", returned code " + System.Enum.Parse(typeof(RTServerReturnCode), args.Msg.RC.ToString()));
                }
            }
        }

        /// <summary>
        /// All flag changes and the reopen happen under s_lockObject. Disconnected is raised after
        /// the lock is released, so subscribers do not run while holding it.
        /// </summary>
        private void m_rtClient_DisconnectEvent(object sender, EventArgs args)
        {
            bool bFireDisconnectEvent = false;

            //Only fire event if the CLIENT has not invoked the disconnection
            lock (s_lockObject)
            {
                if (m_clientInvokeDisconnect == false)
                {
                    // A disconnect not marked by Close is the only kind reported to subscribers.
                    bFireDisconnectEvent = true;
                }
                else
                {
                    //this is done so that the next event (which should always be the event from the server) is not left unchecked by this event handler.
                    m_clientInvokeDisconnect = false;

                    if (m_bDoReconnectOnDisconnect)
                    {
                        // Cleared before reopening, so the later disconnect of the new connection
                        // does not trigger another reopen by itself.
                        m_bDoReconnectOnDisconnect = false;

                        // The old client is disposed and cleared before Open creates its
                        // replacement. If Open throws before assigning m_rtClient, it stays null
                        // and IsConnected reports false.
                        m_rtClient.Dispose();
                        m_rtClient = null;

                        // are we using the enterprise config table?
                        string ipAddress = Authentication.Instance.CurrentIdentity.RealTimeIPAddress;
                        int port = Authentication.Instance.CurrentIdentity.RealTimePort;
                        int auditorPort = Authentication.Instance.CurrentIdentity.AuditorPort;
                        
                        // Reopens only when the current identity has a non-empty address. A null
                        // or empty address is logged and no new connection is made.
                        if ((ipAddress != null) & (ipAddress != string.Empty))
                        {
                            try
                            {
                                // The port follows m_bIsAuditor, which SetReplayMode has already
                                // updated. Exceptions from Open are logged and not rethrown.
                                Open(jaltaRen.Application.Data.RealTime.RealTimeUtils.ExtractIpAddress(ipAddress), m_bIsAuditor ? auditorPort : port);
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(Level.Error, "{0} - {1} - {2}", "NewRealTimeClient::m_rtClient_DisconnectEvent", ex.Message, ex.StackTrace);
                            }
                        }
                        else
                        {
                            // we don't have anything in the enterprise config table
                            Logger.Log(Level.Error, "{0} - {1}", "NewRealTimeClient::m_rtClient_DisconnectEvent", "No enterprise config row found");
                            return;
                        }
                    }
                }
            }

            if (bFireDisconnectEvent)
            {
                FireDisconnectedEvent();
            }
        }

        //attempting to reconnect
        private void m_rtClient_BeginConnectionAttempt(object sender, SrvrConnectionAttemptEventArgs e)
        {
            // Passes only the attempt count to Reconnecting subscribers.
            FireReconnectingEvent(e.NumberOfAttempts);
        }

       
        #endregion

        /// <summary>
        /// Runs on every successful login. The provider cached for NODE_TIME_MONITOR must actually
        /// be a NodeTimeStateProvider; otherwise nothing is registered.
        /// </summary>
        private void initNodeTime()
        {
            NodeTimeStateProvider nodeTimeStateProvider = getStateProviderByDataType(eDATA_TYPE.NODE_TIME_MONITOR) as NodeTimeStateProvider;
            if (nodeTimeStateProvider != null)
            {
                ConfigurationServiceClient configurationClient = ConfigurationServiceClient.GetInstance();
                tblEnterpriseConfig_NodeDataTable nodeTable = configurationClient.GetEnterpriseData().tblEnterpriseConfig_Node;

                // One monitor is added per enterprise node row, keyed by the row's Pkey.
                foreach (tblEnterpriseConfig_NodeRow nodeRow in nodeTable)
                {
                    try
                    {
                        // Convert.ToInt16 throws OverflowException for a NodeID outside
                        // -32768..32767, such as 40000. Depending on NodeID's type, it throws
                        // FormatException for non-numeric text. Each caught exception skips only
                        // that row, so the remaining nodes are still registered.
                        nodeTimeStateProvider.AddMonitor(nodeRow.Pkey, Convert.ToInt16(nodeRow.NodeID));
                    }
                    catch (ArgumentException)
                    {
                        //dont need to do nothing.
                    }
                    catch (OverflowException)
                    {
                        //dont need to do nothing.
                    }
                    catch (FormatException)
                    {
                        //dont need to do nothing.
                    }
                }

                //Add another node identified by Guid.Empty and Node ID = 0 (zero).
                //This node object represents the most minimum but valid node time.
                //Which is required by all clients to send messages to server even if
                //there may be no nodes (eg. in the case of LAN CIC having no nodes)
                try
                {
                    nodeTimeStateProvider.AddMonitor(Guid.Empty, 0);
                }
                catch (ArgumentException)
                {
                    //dont need to do nothing.
                }
                catch (OverflowException)
                {
                    //dont need to do nothing.
                }
                catch (FormatException)
                {
                    //dont need to do nothing.
                }
            }
        }

        #region StateProvider methods
        /// <summary>
        /// Gets the correct state provider by the data type
        /// </summary>
        /// <param name="dataType">the data type to get</param>
        /// <returns>the correct IACDStateProvider or null if one could not be found</returns>
        private IACDStateProvider getStateProviderByDataType(eDATA_TYPE dataType)
        {
            return getStateProviderByDataType((int)dataType);
        }

        /// <summary>
        /// Locking the dictionary makes look-up and creation a single step, so two threads asking
        /// for the same data type get one shared provider. The factory receives this object, and
        /// the new provider is cached for later calls and for reinitMonitors.
        /// </summary>
        private IACDStateProvider getStateProviderByDataType(int dataType)
        {
            lock (m_stateProviders)
            {
                // HybridDictionary's indexer yields null for a missing key, and that null leads to
                // creation below.
                IACDStateProvider stateProvider = m_stateProviders[dataType] as IACDStateProvider;

                if (stateProvider == null)
                {
                    stateProvider = StateProviderFactory.BuildStateProvider(dataType, this);
                    m_stateProviders.Add(dataType, stateProvider);
                }

                return stateProvider;
            }
        }
        #endregion

        #region Properties that are internal for communication
        /// <summary>
        /// These internal properties read m_rtClient on each access, so they need Open to have run.
        /// After a replay-mode reconnect they return the new client's handlers; a reference kept
        /// from before would belong to the disposed client.
        /// </summary>
        internal MonitorHandler MonitorClient
        {
            get { return m_rtClient.Monitors; }
        }

        internal DeviceCtrlHandler DeviceControlClient
        {
            get { return m_rtClient.DeviceCtrl; }
        }

        internal jaltaRen.RTClient.RTClient RTClient
        {
            get { return m_rtClient; }
        }

        internal DataLinkHandler NetworkClient
        {
            get { return m_rtClient.DataLink; }
        }

        internal jaltaRen.RTClient.ClientCallDetails ClientCallDetail
        {
            get {  return m_rtClient.ClientCallDetailsCtrl;}
        }
        #endregion

        #region Events
        /// <summary>
        /// The Fire methods are internal, so only code in this assembly can raise these events.
        /// Each passes its delegate field, usually with this object as sender, to
        /// EventHelper.FireEvent.
        /// </summary>
        internal void FireAgentStateChanged(AgentStateChangedEventArgs e)
        {
            EventHelper.FireEvent(m_agentStateChanged, this, e);
        }

        internal void FireAgentGroupStateChanged(AgentGroupEventArgs e)
        {
            EventHelper.FireEvent(m_agentGroup, this, e);
        }

        internal void FireAgentShiftChanged(AgentShiftEventArgs e)
        {
            EventHelper.FireEvent(m_agentShiftChanged, this, e);
        }

        internal void FireEmployeeStateChanged(EmployeeStateChangedEventArgs e)
        {
            EventHelper.FireEvent(m_employeeStateChanged, this, e);
        }

        internal void FireExtensionStateChanged(ExtensionStateChangedEventArgs e)
        {
            EventHelper.FireEvent(m_extensionStateChanged, this, e);
        }

        internal void FireQueueByPeriodStateChanged(QueueByPeriodEventArgs e)
        {
            EventHelper.FireEvent(m_queueByPeriodStateChanged, this, e);
        }

        internal void FireQueueNowStateChanged(QueueNowEventArgs e)
        {
            EventHelper.FireEvent(m_QueueNowStateChanged, this, e);
        }

        internal void FireQueueGroupNowStateChanged(QueueNowEventArgs e)
        {
            EventHelper.FireEvent(m_queueGroupNowStateChanged, this, e);
        }

        internal void FireQueueTotalsStateChanged(QueueTotalsEventArgs e)
        {
            EventHelper.FireEvent(m_queueTotalsStateChanged, this, e);
        }

        internal void FireQueueGroupTotalsStateChanged(QueueTotalsEventArgs e)
        {
            EventHelper.FireEvent(m_queueGroupTotalsStateChanged, this, e);
        }

        internal void FireOnNodeTimeChanged(MediaTimeChangedEventArgs e)
        {
            EventHelper.FireEvent(m_mediaTimeChanged, this, e);
        }

        /// <summary>
        /// Makes the same call as FireOnNodeTimeChanged, with the same delegate and arguments.
        /// </summary>
        internal void FireAsyncOnNodeTimeChanged(MediaTimeChangedEventArgs e)
        {
            EventHelper.FireEvent(m_mediaTimeChanged, this, e);
        }

        internal void FireBatchMonitorCompleted(Int16 batchID)
        {
            // No sender is passed, only the batch ID.
            EventHelper.FireEvent(m_batchMonitorCompletedDelegate, (short)batchID);
        }

        internal void FireConnectedEvent()
        {
            EventHelper.FireEvent(m_connectedDelegate, this, EventArgs.Empty);
        }

        internal void FireDisconnectedEvent()
        {
            EventHelper.FireEvent(m_disconnectedDelegate, this, EventArgs.Empty);
        }

        internal void FireReconnectingEvent(int reconnectCount)
        {
            EventHelper.FireEvent(m_reconnectingDelegate, reconnectCount);
        }

        internal void FireAlarmEvent(AlarmEventArgs e)
        {
            EventHelper.FireEvent(m_alarmEvent, this, e);
        }

        internal void FireStreamStatsChangedEvent(StreamStatsChangedEventArgs e)
        {
            EventHelper.FireEvent(m_streamStatsChanged, this, e);
        }

        internal void FireVisualQueueDeltaEvent(VisualQueueDeltaEventArgs e)
        {
            EventHelper.FireEvent(m_visualQueueDeltaEvent, this, e);
        }

        internal void FireVisualQueueSnapshotEvent(VisualQueueSnapshotEventArgs e)
        {
            EventHelper.FireEvent(m_visualQueueSnapshotEvent, this, e);
        }

        internal void FireConfigDataChangedEvent()
        {
            // Raised after the configuration service has been notified, when it is called from
            // m_rtClient_ConfigDataChanged.
            EventHelper.FireEvent(m_configDataChanged, this, EventArgs.Empty);
        }
        #endregion

        private void updateTimeInState(object stateInfo)
        {
           
        }

        /// <summary>
        /// The providers are copied out under the lock and reinitialized after it is released, so
        /// the dictionary is not locked while ReInitializeMonitors runs. A provider added during
        /// the loop is not included.
        /// </summary>
        private void reinitMonitors()
        {
            IACDStateProvider[] stateProviders;
            lock (m_stateProviders)
            {
                stateProviders = new IACDStateProvider[m_stateProviders.Count];
                m_stateProviders.Values.CopyTo(stateProviders, 0);
            }

            foreach (IACDStateProvider stateProvider in stateProviders)
            {
                stateProvider.ReInitializeMonitors();
            }

            stateProviders = null;
        }

        string m_userName;
        /// <summary>
        /// Read in m_rtClient_ConnectionAck when a connection is accepted, so it must be set before
        /// Open. It is reused for every reconnect.
        /// </summary>
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        string m_password;
        /// <summary>
        /// Read together with UserName at each accepted connection, including reconnects after a
        /// replay-mode switch.
        /// </summary>
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }
    }

}
