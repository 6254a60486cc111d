/*
 * Wraps one RTClient connection to the real-time server and re-exposes its traffic as .NET events
 * for the rest of the application. Open or Reconnect builds a client through ConnectClient, which
 * hooks connection, login, acknowledgement, replay and call-detail events. A successful connection
 * ack triggers Login, and a successful login ack re-initializes every cached state provider before
 * Connected fires. Monitor calls are routed by eDATA_TYPE to state providers that are created on
 * first use and cached in mStateProviders; each provider reports back through a Raise method that
 * fires the matching public event. Replay (auditor) mode reuses the same client on a different
 * port, and Play, Pause, Stop and MoveTo reach Client.Replay only while IsAuditor is set.
 */
namespace jaltaRen.Application.Data.RealTime {
   using System;
   using System.Net;
   using System.Linq;
   using System.Collections.Generic;
   using System.Collections.Specialized;

   using jaltaRen.Configuration;
   using jaltaRen.Framework.Common;
   using jaltaRen.Framework.Common.Logging;
   using jaltaRen.Realtime;
   using jaltaRen.Application.Data.RealTime.StateProviders;
   // 343's jaltaRen.Realtime holds providers of the same names for its own client
   using VisualQueueProvider = jaltaRen.Application.Data.RealTime.StateProviders.VisualQueueProvider;
   using AgentGroupStateProvider = jaltaRen.Application.Data.RealTime.StateProviders.AgentGroupStateProvider;

   using jaltaRen.RTClient;
   using jaltaRen.RTStream;
   using jaltaRen.Interfaces.MiTAI;
   
   /// <summary>
   /// Monitoring service client.
   /// Translates call into RTLib and provides global access
   /// </summary>
   internal class RealTimeClientWrapper : IRealTimeClient, IMonitorEvents, IStream, IVisualQueue, IDisposable 
   {
      /// <summary>
      /// Starts with no client, so Open or Reconnect must run before any member that dereferences
      /// Client. mId is fixed for the wrapper's lifetime, so ID stays the same across reconnects.
      /// </summary>
      public RealTimeClientWrapper()
      {
         mStateProviders = new HybridDictionary();
         mId = Guid.NewGuid();
      }

      /// <summary>
      /// Forwards every acknowledgement whose sender is an RTClient. It fires after
      /// OnAcknowledgement has done its own login, batch and logging handling.
      /// </summary>
      public event Action<SrvrAckEventArgs> Acknowledgement;

      /// <summary>
      /// Raised with the server's LoginRC arguments whether or not the login succeeded; Connected
      /// is raised separately, and only after a successful Login acknowledgement.
      /// </summary>
      public event Action<SrvrLoginAckEventArgs> LoggedIn;

      /// <summary>
      /// OnDisconnected only relays the client's DisconnectEvent; this class starts no reconnect at
      /// that point.
      /// </summary>
      public event EventHandler Disconnected;

      /// <summary>
      /// Raised only after the server acknowledges Login with Success and every cached provider has
      /// been re-initialized, not when the socket opens.
      /// </summary>
      public event EventHandler Connected;

      /// <summary>
      /// Carries NumberOfAttempts from each BeginConnectionAttempt the client reports.
      /// </summary>
      public event Action<int> Reconnecting;

      /// <summary>
      /// Fires when Batch monitor has completed and the entier batch of monitors are in the monitoring state 
      /// </summary>
      public event Action<Int16> BatchMonitorCompleted;

      public event EventHandler ReplayModeChanged;
      /// <summary>
      /// Raised when a replay load-day progress report says the day is not loaded.
      /// </summary>
      public event EventHandler AuditorNoData;
      public event EventHandler<AuditorEventArgs> AuditorPlaying;
      public event EventHandler AuditorStopped;
      /// <summary>
      /// Carries the percentage from each replay zoom progress report.
      /// </summary>
      public event EventHandler<AuditorEventArgs> AuditorTimeSync;
      /// <summary>
      /// Fires only when a load-day progress report reaches exactly 100 percent.
      /// </summary>
      public event EventHandler LoadDayComplete;

      public event EventHandler<AgentStateChangedEventArgs> AgentStateChanged;

      public event EventHandler<PresenceEventArgs> AgentPresenceChanged;

      public event EventHandler<AgentShiftEventArgs> AgentShift;

      public event EventHandler<EmployeeStateChangedEventArgs> EmployeeStateChanged;

      public event EventHandler<EmployeeShiftDayChangedEventArgs> EmployeeShiftDayChanged;

      public event EventHandler<ExtensionNowEventArgs> ExtensionNowChanged;

      public event EventHandler<ExtensionStateChangedEventArgs> ExtensionStateChanged;

      public event EventHandler<QueueNowEventArgs> QueueGroupNow;

      public event EventHandler<MediaTimeChangedEventArgs> MediaTimeChanged;

      public event EventHandler<QueueByPeriodEventArgs> QueueByPeriod;

      public event EventHandler<QueueGroupByPeriodEventArgs> QueueGroupByPeriod;

      public event EventHandler<QueueTotalsEventArgs> QueueTotals;

      public event EventHandler<QueueNowEventArgs> QueueNow;

      public event EventHandler<QueueTotalsEventArgs> QueueGroupTotals;

      public event EventHandler<AgentGroupEventArgs> AgentGroup;

      public event EventHandler<StreamStatsChangedEventArgs> StreamStatsChanged;

      /// <summary>
      /// Alarms
      /// </summary>
      public event EventHandler<AlarmEventArgs> AlarmEvent;

      public event EventHandler<EmployeeAdherenceChangedEventArgs> EmployeeAdherenceChanged;

      public event EventHandler<ActualEventAdherenceSnapShotEventArgs> ActualEventAdherenceSnapShot;

      public event EventHandler<ActualEventAdherenceDeltaEventArgs> ActualEventAdherenceDelta;

      public event EventHandler<OutOfAdherenceSnapShotEventArgs> OutOfAdherenceSnapShot;

      public event EventHandler<OutOfAdherenceDeltaEventArgs> OutOfAdherenceDelta;

      public event EventHandler<VisualQueueDeltaEventArgs> VisualQueueDelta;

      public event EventHandler<VisualQueueSnapshotEventArgs> VisualQueueSnapshot;
      public event EventHandler<ClientCallDetailsEventArgs> OnClientDetailsReceived;

      /// <summary>
      /// Subscribing replays the cached mCurrentAnnotation to the new handler at once. A handler
      /// whose Target matches one already subscribed is not added again, although it still receives
      /// that replay.
      /// </summary>
      public event EventHandler<CallAnnotationsEventArgs> CallAnnotationsReceived
      {
         add
         {
            mCallAnnotationsReceived = (EventHandler<CallAnnotationsEventArgs>)AddStateChangedHandler(mCallAnnotationsReceived, value);
            if (mCurrentAnnotation != null)
            {
               // Send the new subcriber the current state
               value(this, mCurrentAnnotation);
            }
         }
         remove
         {
            mCallAnnotationsReceived = (EventHandler<CallAnnotationsEventArgs>)RemoveStateChangedHandler(mCallAnnotationsReceived, value);
         }
      }

      /// <summary>
      /// Follows the same pattern as CallAnnotationsReceived, replaying mCurrentCallDetails, which
      /// is the args SendCallDetails last dispatched, to each new subscriber on the subscribing
      /// thread.
      /// </summary>
      public event EventHandler<CallDetailsArgs> CallDetailsReceived
      {
         add
         {
            mCallDetailsReceived = (EventHandler<CallDetailsArgs>)AddStateChangedHandler(mCallDetailsReceived, value);
            // Send the new subcriber the current state
            if (mCurrentCallDetails != null)
            {
               value(this, mCurrentCallDetails);
            }
         }
         remove
         {
            mCallDetailsReceived = (EventHandler<CallDetailsArgs>)RemoveStateChangedHandler(mCallDetailsReceived, value);
         }
      }

      /// <summary>
      /// Raised only by InvokeNewCallReceived; no server message in this class triggers it.
      /// </summary>
      public event EventHandler NewCallReceived;

      public event EventHandler CallAnswerInvoked;

      /// <summary>
      /// Fed by the AgentInboxMonitor provider through RaiseAcdConversationData.
      /// </summary>
      public event EventHandler<AgentInboxChangedEventArgs> AcdConversationData;
      public event EventHandler<PortStateChangedEventArgs> PortStateChanged;

      public event EventHandler<IVRStateDeltaEventArgs> IvrEndpointChanged;
      
      public event EventHandler<IVRStateSnapshotEventArgs> IvrEndpointSnapshot;

      public event EventHandler<ConcurrentAgentsEventArgs> ConcurrentAgentsChanged;

      public Guid ID 
      {
         get { return mId; }
      }

      /// <summary>
      /// False both before any Open and after Close, because Close sets Client to null.
      /// </summary>
      public bool IsConnected 
      {
         get { return Client != null && Client.IsConnected; }
      }

      /// <summary>
      /// Indicates if the monitoring or auditor engine is active
      /// </summary>
      public bool IsAuditor { get; private set; }

      /// <summary>
      /// Returns true if the auditor is paused
      /// </summary>
      public bool IsPause { get; set; }

      /// <summary>
      /// Setting is ignored unless IsAuditor is set. The time part is dropped, so a value at 14:30
      /// is stored as 00:00 of that day. The server is then asked to load that day, and its
      /// progress comes back through ReplayLoadDayProgress. Play adds its start offset to this
      /// stored midnight.
      /// </summary>
      public DateTime AuditorDate 
      { 
         get { return mAuditorDate; }
         set 
         {
            if (IsAuditor)
            {
               mAuditorDate = value.Date;
               Client.Replay.LoadDay(mAuditorDate);
            }
         }
      }

      /// <summary>
      /// Holds the current connected IP 
      /// </summary>
      public IPAddress ConnectedIp { get; private set; }

      /// <summary>
      /// Holds the current connected port
      /// </summary>
      public int ConnectedPort { get; private set; }

      /// <summary>
      /// Real time user name of the client
      /// </summary>
      public string UserName { get; set; }

      /// <summary>
      /// Real time client type
      /// </summary>
      public ClientType ClientType { get; set; }

      /// <summary>
      /// Gets the host.
      /// </summary>
      public string Host { get; private set; }

      /// <summary>
      /// Determines whether the specified monitor type contains monitor.
      /// </summary>
      /// <param name="monitorType">Type of the monitor.</param>
      /// <param name="pKey">The p key.</param>
      /// <returns>
      ///   <c>true</c> if [contains monitor] [the specified monitor type]; otherwise, <c>false</c>.
      /// </returns>
      public bool ContainsMonitor(eDATA_TYPE monitorType, Guid pKey)
      {
         // The lookup creates and caches a provider if this type has none yet, so even a query
         // leaves a provider behind; an unmapped type throws ArgumentException.
         IACDStateProvider stateProvider = GetStateProviderByDataType(monitorType);
         return stateProvider.ContainsMonitor(pKey);
      }

      /// <summary>
      /// Gets the monitor subscriptions.
      /// </summary>
      /// <param name="monitorType">Type of the monitor.</param>
      /// <param name="pKey">The p key.</param>
      public int GetMonitorSubscriptions(eDATA_TYPE monitorType, Guid pKey)
      {
         // Uses the same lookup as ContainsMonitor; the count comes entirely from the provider.
         IACDStateProvider stateProvider = GetStateProviderByDataType(monitorType);
         return stateProvider.GetMonitorSubscriptions(pKey);
      }

      /// <summary>
      /// The provider holds the registration; the wrapper only selects the provider by type and,
      /// after each successful login, asks every cached provider to re-initialize its monitors.
      /// </summary>
      public void AddMonitor(eDATA_TYPE monitorType, Guid pKey)
      {
         IACDStateProvider stateProvider = GetStateProviderByDataType(monitorType);
         stateProvider.AddMonitor(pKey);
      }

      /// <summary>
      /// Only providers deriving from StateProviderBase expose RefreshMonitor; for any other
      /// provider the call does nothing. A NotConnectedException is logged and swallowed, while any
      /// other exception, including ArgumentException from the lookup above the try, reaches the
      /// caller.
      /// </summary>
      public void RefreshMonitor(eDATA_TYPE monitorType, Guid pKey)
      {
         IACDStateProvider stateProvider = GetStateProviderByDataType(monitorType);
         try
         {
            var stateProviderBase = stateProvider as StateProviderBase;
            if (stateProviderBase != null)
            {
               stateProviderBase.RefreshMonitor(pKey);
            }
         }
         catch (NotConnectedException)
         {
            Logger.Log(this, Level.Verbose, "RefreshMonitor tried to refresh monitor when we weren't connected");
         }
      }

      /// <summary>
      /// Unlike RefreshMonitor, the provider lookup here sits inside the try. Only
      /// NotConnectedException is caught, so an unmapped type still throws ArgumentException.
      /// </summary>
      public void RemoveMonitor(eDATA_TYPE acdDataType, Guid pKey)
      {

         try
         {
            GetStateProviderByDataType(acdDataType).RemoveMonitor(pKey);
         }
         catch (NotConnectedException)
         {
            Logger.Log(this, Level.Verbose, "RemoveMonitor tried to remove monitor when we weren't connected");
         }
      }

      /// <summary>
      /// BeginBatchMonitor and EndBatchMonitor bracket a batch on Client.Monitors, and both need an
      /// open client because Client is used without a null check. When the batch acknowledgement
      /// arrives, OnAcknowledgement raises BatchMonitorCompleted with the originating message's
      /// sequence number.
      /// </summary>
      public void BeginBatchMonitor()
      {
         Client.Monitors.BeginBatchMonitor();
      }

      public Int16 EndBatchMonitor()
      {
         return Client.Monitors.EndBatchMonitor();
      }

      public bool IsLoggedIn()
      {
         return Client != null && Client.IsLoggedIn;
      }

      /// <summary>
      /// Any existing client is closed first. Host, ConnectedIp and ConnectedPort must be set
      /// before ConnectClient, which builds the RTClient from Host and ConnectedPort; here Host is
      /// the address's text form.
      /// </summary>
      public void Open(IPAddress ip, int port)
      {
         Logger.Log(this, Level.Status, "Opening connection to IP:[{0}], Port:[{1}]", ip, port);
         if (Client != null)
         {
            Logger.Log(this, Level.Debug, "A Client already exists: closing it. - IP:[{0}] Port:[{1}]", ConnectedIp, ConnectedPort);
            Close();
         }

         Host = ip.ToString();
         ConnectedIp = ip;
         ConnectedPort = port;

         ConnectClient();
      }

      /// <summary>
      /// Host keeps the string exactly as given, and ConnectClient connects with it, while
      /// ConnectedIp holds whatever RealTimeUtils.ExtractIpAddress returns for that string.
      /// </summary>
      public void Open(string host, int port)
      {
         Logger.Log(this, Level.Status, "Opening connection to Host:[{0}], Port:[{1}]", host, port);
         if (Client != null)
         {
            Logger.Log(this, Level.Debug, "A Client already exists: closing it. - Host:[{0}] Port:[{1}]", Host, ConnectedPort);
            Close();
         }

         Host = host;
         ConnectedIp = RealTimeUtils.ExtractIpAddress(host);
         ConnectedPort = port;

         ConnectClient();
      }

      /// <summary>
      /// Holds mLocker so that Close and Reconnect don't interleave. Every handler attached in
      /// ConnectClient is detached before Disconnect and Dispose, so the old client no longer calls
      /// into this wrapper. The two ClientCallDetail lines must stay before Client is set to null,
      /// because that property reads Client. A second call finds Client null and returns at once.
      /// </summary>
      public void Close()
      {
         lock (mLocker)
         {
            if (Client == null)
            {
               // Don't proceed.
               return;
            }

            Logger.Log(this, Level.Status, "Closing connection.");

            // ConnectedIp and ConnectedPort are cleared here, but Host keeps its last value.
            ConnectedIp = null;
            ConnectedPort = 0;

            Client.RecoveryComplete -= OnRecoveryComplete;
            Client.ConnectionAck -= OnConnectionAcknowledgement;
            Client.Ack -= OnAcknowledgement;
            Client.DisconnectEvent -= OnDisconnected;
            Client.BeginConnectionAttempt -= OnBeginConnectionAttempt;
            Client.LoginRC -= OnLoggedIn;
            Client.Replay.LoadDayProgress -= ReplayLoadDayProgress;
            Client.Replay.ZoomProgress -= ReplayZoomProgress;
            ClientCallDetail.ClientCallDetailsReceived -= ClientCallDetailsCtrl_ClientCallDetailsReceived;
            ClientCallDetail.ClientCallAnnotationsReceived -= ClientCallDetail_ClientCallAnnotationsReceived;

            Client.Disconnect();
            Client.Dispose();
            Client = null;
         }
      }

      /// <summary>
      /// mReconnecting blocks overlapping reconnects. It is set only after Open returns without
      /// throwing and is cleared by OnRecoveryComplete, so a failed Open leaves it false and a
      /// later call can try again. The address and port come from the current authentication
      /// identity, and IsAuditor chooses between AuditorPort and RealTimePort.
      /// </summary>
      public void Reconnect()
      {
         lock (mLocker)
         {
            if (mReconnecting)
            {
               // Don't proceed
               return;
            }

            Logger.Log(this, Level.Status, "Reconnecting.");

            Close();

            if (jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance == null)
            {
               Logger.Log(this, Level.Warning, "Unable to reconnect: ");
               return;
            }

            string realTimeServerIp = jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity.RealTimeIPAddress;

            // An empty address is logged but doesn't stop the attempt; the Open below runs either
            // way, and its exceptions are caught and logged.
            if (string.IsNullOrEmpty(realTimeServerIp))
            {
               // alert the user
               Logger.Log(this, Level.Warning, "No enterprise config row found.");
            }

            int realTimePort = IsAuditor
                                  ? jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity.AuditorPort
                                  : jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity.RealTimePort;

            try
            {
               // Passing an IPAddress routes through Open(IPAddress, int), so Host becomes the
               // address text rather than any host name.
               Open(RealTimeUtils.ExtractIpAddress(realTimeServerIp), realTimePort);
               mReconnecting = true;
            }
            catch (Exception e)
            {
               Logger.Log(this, Level.Warning,
                          "Error connecting to IP:[{0}], Port:[{1}]: {2}",
                          realTimeServerIp, realTimePort, e);
            }
         }
      }
     
      /// <summary>
      /// Forwards to the client's DataLink and needs an open client.
      /// </summary>
      public void ClearAlarms(int nodeId)
      {
         Client.DataLink.ClearAlarms(nodeId);
      }
      /// <summary>
      /// Changes replay mode
      /// </summary>
      /// <param name="isAuditor"></param>
      public void SetReplayMode(bool isAuditor)
      {
         // IsPause is cleared on every call, even when the mode doesn't change. IsAuditor must be
         // set before Reconnect, because Reconnect picks the port from it and
         // OnConnectionAcknowledgement picks the login type from it. ReplayModeChanged fires once
         // Reconnect returns, not after the login completes.
         IsPause = false;
         if (IsAuditor != isAuditor)
         {
            IsAuditor = isAuditor;
            Reconnect();
            OnReplayModeChanged();
         }
      }

      /// <summary>
      /// Moves to specified point of replay
      /// </summary>
      /// <param name="tsPoint">point to move</param>
      public void MoveTo(TimeSpan tsPoint)
      {
         // Calls Forward with a zero second argument; outside replay mode the call does nothing.
         if (IsAuditor)
         {
            Client.Replay.Forward(tsPoint, TimeSpan.Zero);
         }
      }

      /// <summary>
      /// Make the replay player to play
      /// </summary>
      /// <param name="tsStartPoint">Time from midnight</param>
      /// <param name="iSpeed">Playback speed</param>
      public void Play(TimeSpan tsStartPoint, int iSpeed)
      {
         // The AuditorPlaying time is mAuditorDate plus the start offset. With AuditorDate at
         // midnight and a tsStartPoint of 9:30, subscribers receive 09:30 of that day.
         if (IsAuditor)
         {
            IsPause = false;
            Client.Replay.Play(tsStartPoint, iSpeed);
            OnAuditorPlaying(mAuditorDate + tsStartPoint);
         }
      }

      /// <summary>
      /// Make the auditor phisycally stop
      /// </summary>
      /// <remarks>The auditor unloads all the structures</remarks>
      public void Pause()
      {
         // Pause and Stop both raise AuditorStopped; afterwards only IsPause tells them apart,
         // being true after Pause and false after Stop.
         if (IsAuditor)
         {
            IsPause = true;
            Client.Replay.Pause();
            OnAuditorStopped();
         }
      }

      /// <summary>
      /// Stops auditor playback
      /// </summary>
      public void Stop()
      {
         if (IsAuditor)
         {
            IsPause = false;
            Client.Replay.Stop();
            OnAuditorStopped();
         }
      }

      /// <summary>
      /// Notify any application that is interested that an event has just been raised
      /// </summary>
      public void InvokeCallAnswered()
      {
         // Raised for listeners in this process only; nothing is sent to the server.
         if (CallAnswerInvoked != null)
         {
            CallAnswerInvoked(this, EventArgs.Empty);
         }
      }

      public void InvokeNewCallReceived()
      {
         if (NewCallReceived != null)
         {
            NewCallReceived(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// The message is sent without waiting. The server's answer arrives later as an
      /// acknowledgement, where LogAcknowledgementErrors logs any failure for a DeviceCtrlMsg.
      /// </summary>
      public void AddClassificationCode(Guid extnPKey, string extnID, string code)
      {
         Logger.Log(this, Level.Status, "Extn {0} adding classification code {1}", extnID, code);
         var msg = new DeviceCtrlMsg(extnPKey, extnID, code, DeviceCtrlActionType.ExtnAddClassificationCode);
         Client.SendMsg(msg);
      }

      public void AgentSetMKBStatus(Guid extnPKey, string extnID, string code, bool enable)
      {

         // enable chooses AgentSetMKB, otherwise AgentRemMKB; the other arguments are sent
         // unchanged either way.
         ClientMsg msg = enable ? new DeviceCtrlMsg(extnPKey, extnID, code, DeviceCtrlActionType.AgentSetMKB) : new DeviceCtrlMsg(extnPKey, extnID, code, DeviceCtrlActionType.AgentRemMKB);

         Client.SendMsg(msg);
      }

      /// <summary>
      /// Passes null as the global call ID.
      /// </summary>
      public void AddClientCallDetailMonitor(DateTime timeStamp, Guid Media, string miTAICallID)
      {
          AddClientCallDetailMonitor(timeStamp, Media, miTAICallID, null);
      }

      /// <summary>
      /// Any exception from the call-detail controller is logged and not rethrown, including the
      /// NullReferenceException raised when no client is open, so callers get no failure signal.
      /// </summary>
      public void AddClientCallDetailMonitor(DateTime timeStamp, Guid Media, string miTAICallID, string globalMiTAICallID)
      {
         try
         {
            ClientCallDetail.AddClientCallDetailMonitor(timeStamp, Media, miTAICallID, globalMiTAICallID);
         }
         catch (Exception e)
         {
            Logger.Log(this, e);
         }
      }


      public void AddClientCallAnnotationMonitor(Guid Media, string miTAICallID)
      {
         AddClientCallAnnotationMonitor(Media, miTAICallID, null);
      }

      /// <summary>
      /// Enables receipt of changes to a call's annotations through CallAnnotationsReceived event
      /// </summary>
      /// <param name="miTAICallID"></param>
      public void AddClientCallAnnotationMonitor(Guid Media, string miTAICallID, string globalMiTAICallID) 
      {
         // Goes through the private overload, which wraps the controller call in its own exception
         // logging.
         AddClientCallAnnotationMonitor(Media, miTAICallID, globalMiTAICallID, false);
      }

      /// <summary>
      /// Attach to call annotations
      /// </summary>
      /// <param name="Media">Key of the media</param>
      /// <param name="extn">Extension number</param>
      /// <param name="miTAICallID">call ID</param>
      /// <param name="strAnnotation">Annotation text</param>
      /// <param name="strEnteredBy">Annotation writer</param>
      /// <param name="dateEntered">EnterDate</param>
      public bool AttachNewAnnotation(Guid Media, string extn, string miTAICallID, string strAnnotation, string strEnteredBy, DateTime dateEntered)
      {
         // Returns true unless an exception was thrown and logged. The annotation is sent to the
         // server first and then mirrored into the cached mCurrentAnnotation, so later subscribers
         // to CallAnnotationsReceived see it.
         bool bResult = true;
         try
         {
            ClientCallDetail.AddCallAnnotation(Media, extn, miTAICallID, strAnnotation);

            // With no cache yet, one is started for this call with an empty list, so the ID check
            // below matches and the first annotation is kept.
            if (mCurrentAnnotation == null)
            {
               mCurrentAnnotation = new CallAnnotationsEventArgs(Media, miTAICallID, new LinkedList<CallAnnotation>());
            }

            ///Only process the call detail if the call ID matches to the last call details
            if (mCurrentAnnotation.MiTAICallID == miTAICallID)
            {
               mCurrentAnnotation.AppendAnnotation(dateEntered, strEnteredBy, strAnnotation);
            }
         }
         catch (Exception ex)
         {
            Logger.Log(this, ex);
            bResult = false;
         }
         return bResult;
      }

      /// <summary>
      /// Builds the args locally and dispatches them through OnCallDetailsReceived, which also
      /// caches them for later subscribers; nothing is sent to the server.
      /// </summary>
      public void SendCallDetails(string strCallID, Guid mediaID, NameValueCollection details)
      {
         CallDetailsArgs args = new CallDetailsArgs(strCallID, details, mediaID);
         OnCallDetailsReceived(args);
      }

      /// <summary>
      /// Same as Close; the state providers and the cached call data stay in place.
      /// </summary>
      public void Dispose()
      {
         Close();
      }

      /// <summary>
      /// Redirects the call using device control.
      /// </summary>
      /// <param name="callID">The call ID.</param>
      /// <param name="fromQueue">The orig queue.</param>
      /// <param name="dest">The dest.</param>
      public void RedirectCall(string callID, Guid fromQueue, string dest)
      {
         // RedirectCall, RemoveCall, RemoveAbandonedCall and CallbackAbandonedCall pass straight
         // to Client.DeviceCtrl, and their results arrive later as acknowledgements.
         Client.DeviceCtrl.RedirectCall(callID, fromQueue, dest);
      }

      /// <summary>
      /// Removes messages from queue.
      /// </summary>
      /// <param name="callID">The callID.</param>
      /// <param name="fromQueue">The queue.</param>
      public void RemoveCall(string callID, Guid fromQueue)
      {
         Client.DeviceCtrl.RemoveCall(callID, fromQueue);
      }

      public void RemoveAbandonedCall(Guid fromQueue, DateTime timeOfferedToQueue, string callID)
      {
         Client.DeviceCtrl.RemoveAbandonedCall(fromQueue, timeOfferedToQueue, callID);
      }

      public void CallbackAbandonedCall(Guid fromQueue, DateTime timeOfferedToQueue, string callID, Guid callbackAgent)
      {
         Client.DeviceCtrl.CallbackAbandonedCall(fromQueue, timeOfferedToQueue, callID, callbackAgent);
      }
      #region Internal members

      /// <summary>
      /// The only internal accessor that returns null when closed; the others below dereference
      /// Client directly.
      /// </summary>
      internal MonitorHandler MonitorClient
      {
         get
         {
            if (Client == null)
            {
               return null;
            }

            return Client.Monitors;
         }
      }

      internal DeviceCtrlHandler DeviceControlClient
      {
         get { return Client.DeviceCtrl; }
      }

      internal ClientCallDetails CallDetailsClient
      {
         get { return Client.ClientCallDetailsCtrl; }
      }

      internal MCCMsgCtrlHandler MultiMediaControlClient
      {
         get { return Client.MCCCtrl; }
      }

      internal DataLinkHandler NetworkClient
      {
         get { return Client.DataLink; }
      }
      #endregion
      #region Private members

      private readonly Guid mId;
      /// <summary>
      /// Serializes Close and Reconnect; Open takes it only through its call to Close.
      /// </summary>
      private readonly object mLocker = new object();
      /// <summary>
      /// Held only while CreateStateProviderFor builds a provider; the cache itself is guarded by
      /// locking mStateProviders.
      /// </summary>
      private readonly object mStateProviderLocker = new object();
      /// <summary>
      /// Holds one provider per eDATA_TYPE, each created on first use and kept across reconnects;
      /// Close doesn't clear it.
      /// </summary>
      private readonly HybridDictionary mStateProviders;
      private DateTime mAuditorDate;
      /// <summary>
      /// Holds the last annotations seen for a call, whether from the server or from
      /// AttachNewAnnotation, and is replayed to each new CallAnnotationsReceived subscriber.
      /// </summary>
      private CallAnnotationsEventArgs mCurrentAnnotation;
      /// <summary>
      /// Holds the last args passed through OnCallDetailsReceived, which are replayed to each new
      /// CallDetailsReceived subscriber.
      /// </summary>
      private CallDetailsArgs mCurrentCallDetails;
      /// <summary>
      /// Marked volatile so that a write from the RecoveryComplete handler is visible to a later
      /// Reconnect call made on another thread.
      /// </summary>
      private volatile bool mReconnecting;
      /// <summary>
      /// Backing delegates for the custom event accessors; these two fields change only through
      /// AddStateChangedHandler and RemoveStateChangedHandler.
      /// </summary>
      private EventHandler<CallDetailsArgs> mCallDetailsReceived;
      private EventHandler<CallAnnotationsEventArgs> mCallAnnotationsReceived;
      /// <summary>
      /// Null before the first Open and after every Close.
      /// </summary>
      private RTClient Client { get; set; }

      /// <summary>
      /// Reads Client on every access, so it throws NullReferenceException while Client is null.
      /// </summary>
      private ClientCallDetails ClientCallDetail
      {
         get { return Client.ClientCallDetailsCtrl; }
      }

      #region [Connection/Disconnect methods]

      /// <summary>
      /// Handlers are attached before Connect, so that no event raised during or after Connect
      /// arrives before its handler is in place.
      /// </summary>
      private void ConnectClient()
      {
         Client = new RTClient(Host, ConnectedPort, true);
         Client.RecoveryComplete += OnRecoveryComplete;
         Client.ConnectionAck += OnConnectionAcknowledgement;
         Client.Ack += OnAcknowledgement;
         Client.DisconnectEvent += OnDisconnected;
         Client.BeginConnectionAttempt += OnBeginConnectionAttempt;
         Client.LoginRC += OnLoggedIn;
         Client.Replay.LoadDayProgress += ReplayLoadDayProgress;
         Client.Replay.ZoomProgress += ReplayZoomProgress;
         Client.ClientCallDetailsCtrl.ClientCallDetailsReceived += ClientCallDetailsCtrl_ClientCallDetailsReceived;
         Client.ClientCallDetailsCtrl.ClientCallAnnotationsReceived += ClientCallDetail_ClientCallAnnotationsReceived;
         Client.Connect();
      }
      #endregion
      #region [Auditor events]

      private void OnReplayModeChanged()
      {
         if (ReplayModeChanged != null)
         {
            ReplayModeChanged(this, EventArgs.Empty);
         }
      }

      private void OnAuditorNoData()
      {
         if (AuditorNoData != null)
         {
            AuditorNoData(this, EventArgs.Empty);
         }
      }

      private void OnAuditorPlaying(DateTime dtAuditor)
      {
         if (AuditorPlaying != null)
         {
            AuditorPlaying(this, new AuditorEventArgs(dtAuditor));
         }
      }

      private void OnAuditorStopped()
      {
         if (AuditorStopped != null)
         {
            AuditorStopped(this, EventArgs.Empty);
         }
      }

      private void OnAuditorSync(int percentage)
      {
         if (AuditorTimeSync != null)
         {
            AuditorTimeSync(this, new AuditorEventArgs(percentage));
         }
      }

      private void OnLoadDayComplete()
      {
         if (LoadDayComplete != null)
         {
            LoadDayComplete(this, EventArgs.Empty);
         }
      }

      #endregion

      #region [Monitor events methods]
      /// <summary>
      /// The args are cached before dispatch, so a handler that subscribes while dispatch is
      /// running still receives them through the add accessor.
      /// </summary>
      private void OnCallDetailsReceived(CallDetailsArgs args)
      {
         mCurrentCallDetails = args;
          if (mCallDetailsReceived != null)
          {
          // Subscribers run asynchronously on the thread pool through BeginInvoke, so
          // SendCallDetails returns before handlers finish; EndOnCallDetailsReceived collects the
          // result. Each handler in the list is invoked separately and passes itself as state.
          foreach (EventHandler<CallDetailsArgs> handler in mCallDetailsReceived.GetInvocationList())
          {
             handler.BeginInvoke(this, mCurrentCallDetails, EndOnCallDetailsReceived, handler);
          }
          }
      }

      /// <summary>
      /// Passes the controller's args through unchanged with this wrapper as sender; unlike
      /// CallDetailsReceived, nothing is cached for later subscribers.
      /// </summary>
      private void ClientCallDetailsCtrl_ClientCallDetailsReceived(object sender, ClientCallDetailsEventArgs e)
      {
         if (OnClientDetailsReceived != null)
         {
            OnClientDetailsReceived(this, e);
         }
      }

      /// <summary>
      /// Exceptions from the controller are logged and swallowed, including the
      /// NullReferenceException raised when no client is open.
      /// </summary>
      private void AddClientCallAnnotationMonitor(Guid Media, string miTAICallID, string globalMiTAICallID, bool requestRefresh)
      {
         try
         {
            ClientCallDetail.AddClientCallAnnotationMonitor(Media, miTAICallID, -1, globalMiTAICallID);
         }
         catch (Exception e)
         {
            Logger.Log(this, e);
         }
      }

      /// <summary>
      /// Replaces the cache wholesale with the server's list, so annotations appended locally by
      /// AttachNewAnnotation are superseded. Handlers run synchronously on the thread that raised
      /// the controller's event.
      /// </summary>
      private void ClientCallDetail_ClientCallAnnotationsReceived(object sender, ClientCallAnnotationsEventArgs e)
      {
         mCurrentAnnotation = new CallAnnotationsEventArgs(e.Media, e.MiTAICallID, e.Annotations);
         if (mCallAnnotationsReceived != null)
         {
            mCallAnnotationsReceived(this, mCurrentAnnotation);
         }
      }

      private void EndOnCallDetailsReceived(IAsyncResult result)
      {
          // EndInvoke runs on the same handler that BeginInvoke was called on, carried as state.
          var handler = result.AsyncState as EventHandler<CallDetailsArgs>;
          if (handler != null)
          {
          // EndInvoke rethrows any exception the handler threw on the pool thread, here inside
          // this callback.
          handler.EndInvoke(result);
          }
      }
      #endregion

      #region [Event handlers]

      private void OnLoggedIn(object sender, SrvrLoginAckEventArgs args)
      {
         if (LoggedIn != null)
         {
            LoggedIn(args);
         }
      }

      private void ReplayZoomProgress(object sender, ReplayStatusEventArgs e)
      {
         OnAuditorSync(e.Percentage);
      }

      /// <summary>
      /// A DayNotLoaded report raises AuditorNoData and nothing else. Otherwise only a report of
      /// exactly 100 percent raises LoadDayComplete, so reports of 40 or 99 percent are ignored and
      /// progress is not forwarded.
      /// </summary>
      private void ReplayLoadDayProgress(object sender, ReplayStatusEventArgs e)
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
     
      /// <summary>
      /// Adds newHandler unless some handler already in the list has the same Target object. Two
      /// static handlers both have a null Target, so the second one is skipped. With eventDel null
      /// the Any call is never reached, and Delegate.Combine returns newHandler alone.
      /// </summary>
      private static Delegate AddStateChangedHandler(Delegate eventDel, Delegate newHandler)
      {
         bool found = eventDel != null && eventDel.GetInvocationList().Any(d => newHandler.Target == d.Target);

         if (!found)
         {
            eventDel = Delegate.Combine(eventDel, newHandler);
         }

         return eventDel;
      }

      /// <summary>
      /// Returns null when the list is already empty. The check compares each entry's Target with
      /// the combined delegate's Target, which is the last entry's Target, so it holds for any
      /// non-empty list and Delegate.Remove always runs. A handler that isn't in the list leaves
      /// the list unchanged.
      /// </summary>
      private static Delegate RemoveStateChangedHandler(Delegate eventDel, Delegate newHandler)
      {
         if (eventDel != null)
         {
            if (eventDel.GetInvocationList().Any(d => eventDel.Target == d.Target))
            {
               eventDel = Delegate.Remove(eventDel, newHandler);
            }

            return eventDel;
         }

         return null;
      }
      /// <summary>
      /// Clears the reconnect guard so that the next Reconnect call can proceed.
      /// </summary>
      private void OnRecoveryComplete(object sender, EventArgs e)
      {
         mReconnecting = false;
      }

      /// <summary>
      /// A rejected connection is only logged, and neither a login nor a reconnect follows. If the
      /// connection drops before Login, Reconnect is called, but it returns early while an earlier
      /// reconnect has not yet reached RecoveryComplete.
      /// </summary>
      private void OnConnectionAcknowledgement(object sender, SrvrConnectionAckEventArgs args)
      {
         if (args.Accepted)
         {
            Logger.Log(this, Level.Status, "Connection was accepted. Logging in.");
            try
            {
               // Replay mode always logs in as ClientType.eSuperAuditor whatever ClientType is set to;
               // the password is always empty.
               Client.Login(UserName, string.Empty, IsAuditor ? ClientType.eSuperAuditor : ClientType);
            }
            catch (NotConnectedException)
            {
               Logger.Log(this, Level.Debug, "Connection lost before real time login could proceed. Reconnecting.");
               Reconnect();
            }
         }
         else
         {
            Logger.Log(this, Level.Warning, "Connection was not accepted.");
         }
      }

      /// <summary>
      /// Acks whose sender isn't an RTClient are dropped entirely, including from the
      /// Acknowledgement event. The branches are tried in order (a Login ack, a BatchMonitor ack,
      /// then by RCType), and only the first match runs. LogAcknowledgementErrors and the
      /// Acknowledgement event then run for every RTClient ack.
      /// </summary>
      private void OnAcknowledgement(object sender, SrvrAckEventArgs args)
      {
         var client = sender as RTClient;
         if (client != null)
         {
            if (args.Msg.OriginatingMessage != null
                && args.Msg.OriginatingMessage.MsgType == ClientMsgType.Login)
            {
               // Providers are re-initialized before Connected fires, so handlers of Connected see
               // them already reset. A failed Login ack raises neither step.
               if (args.Msg.RC == (int)RTServerReturnCode.Success)
               {
                  ReInitialzeMonitors();
                  FireConnectedEvent();
               }
            }
            else if (args.Msg.OriginatingMessage != null
                     && args.Msg.OriginatingMessage.MsgType == ClientMsgType.BatchMonitor)
            {
               // The batch is identified by the originating message's SeqNumber.
               FireBatchMonitorCompleted(args.Msg.OriginatingMessage.SeqNumber);
            }
            else if (args.Msg.RCType == RealtimeRCType.MiTAI)
            {
               // The numeric code is read as a MiTAI return code. SX_OK is logged at Verbose
               // level, and any other code at Warning level with its enum name from Enum.Parse.
               var mitaiRetCode = (MITAI_RETURN_CODE)args.Msg.RC;

               if (mitaiRetCode == MITAI_RETURN_CODE.SX_OK)
               {
                  var str = string.Empty;
                  if (args.Msg != null && args.Msg.OriginatingMessage != null)
                  {
                     str = args.Msg.OriginatingMessage.ToString();
                  }
                  Logger.Log(this,
                              Level.Verbose,
                              "DeviceControl, {0}. Operation completed successfully.",
                              str);
               }
               else  
               {
                  var str = string.Empty;
                  if (args.Msg != null && args.Msg.OriginatingMessage != null)
                  {
                     str = args.Msg.OriginatingMessage.ToString();
                  }
                  Logger.Log(this,
                              Level.Warning,
                              "DeviceControl Originating message, {0} returned code {1}",
                              str,
                              Enum.Parse(typeof(MITAI_RETURN_CODE), args.Msg.RC.ToString()));
               }

            }
            else if (args.Msg.RCType == RealtimeRCType.RTClient)
            {
               // Only a Success code is logged in this branch, at Debug level. A failure with this
               // RCType is left to LogAcknowledgementErrors when the original message is a
               // DeviceCtrlMsg.
               if ((int)RTServerReturnCode.Success == args.Msg.RC)
               {
                  try
                  {
                     Logger.Log(this,
                               Level.Debug,
                               "OnRTAck, operation timed out {0} returned message type {1} returned code {2}",
                               args.Msg.OriginatingMessage,
                               Enum.Parse(typeof(RealtimeRCType), args.Msg.RCType.ToString()),
                               Enum.Parse(typeof(RTServerReturnCode), args.Msg.RC.ToString()));
                  }
                  catch(Exception exx)
                  {
                     Logger.Log(this, Level.Warning, "OnRTAck, operation timed out. Error: {0}", exx.Message);
                  }
               }
            }
            else if (args.Msg.RC != (int)RTServerReturnCode.Success)
            {
               var msgIsNull = args.Msg.OriginatingMessage != null ? args.Msg.OriginatingMessage.ToString() : "null";
               Logger.Log(this,
                           Level.Warning,
                           "Originating message {0}, returned message type {1}, returned code {2}",
                            msgIsNull,
                            Enum.Parse(typeof(RealtimeRCType), args.Msg.RCType.ToString()),
                            Enum.Parse(typeof(RTServerReturnCode), args.Msg.RC.ToString()));
            }

            LogAcknowledgementErrors(args);

            if (Acknowledgement != null)
            {
               Acknowledgement(args);
            }
         }
      }

      private void OnDisconnected(object sender, EventArgs args)
      {
         FireDisconnectedEvent();
      }

      private void OnBeginConnectionAttempt(object sender, SrvrConnectionAttemptEventArgs e)
      {
         FireReconnectingEvent(e.NumberOfAttempts);
      }
      #endregion
      #region [Helpers and utils]

      /// <summary>
      /// Locks mStateProviders for the whole lookup and creation, so two threads asking for the
      /// same new type end up sharing one provider.
      /// </summary>
      private IACDStateProvider GetStateProviderByDataType(eDATA_TYPE dataType)
      {
         lock (mStateProviders)
         {
            // Find the state provider with our type
            var stateProvider = mStateProviders[dataType] as IACDStateProvider; ;

            // A null here covers both a missing key and a stored value that isn't an
            // IACDStateProvider. In the second case the key is removed first, because
            // HybridDictionary.Add throws ArgumentException on a duplicate key.
            if (stateProvider == null)
            {
               // create a state provider with our type
               stateProvider = CreateStateProviderFor(dataType);
               // This should be an uncommon condition if the add below is modified, remove usage of a HybridDictionary collection and replace with a collection that contains the correct equality comparer we can remove this check
               if (mStateProviders.Contains(dataType))
               {
                  Logger.Log(Level.Status, "GetStateProviderByDataType: Removing DataType {0} to be re-added", dataType);
                  mStateProviders.Remove(dataType);
               }
               mStateProviders.Add(dataType, stateProvider);
            }

            return stateProvider;
         }
      }

      private void FireConnectedEvent()
      {
         if (Connected != null)
         {
            Connected(this, EventArgs.Empty);
         }
      }

      private void FireDisconnectedEvent()
      {
         if (Disconnected != null)
         {
            Disconnected(this, EventArgs.Empty);
         }
      }

      private void FireReconnectingEvent(int reconnectCount)
      {
         if (Reconnecting != null)
         {
            Reconnecting(reconnectCount);
         }
      }

      /// <summary>
      /// Copies the providers under the lock and calls them outside it. This lets the dictionary
      /// change during the calls without breaking an enumeration, and other threads aren't held
      /// while each provider works.
      /// </summary>
      private void ReInitialzeMonitors()
      {
         Logger.Log(this, Level.Verbose, "Reinitializing monitors");

         IACDStateProvider[] providers;
         lock (mStateProviders)
         {
            providers = new IACDStateProvider[mStateProviders.Count];
            mStateProviders.Values.CopyTo(providers, 0);
         }

         foreach (var stateProvider in providers)
         {
            stateProvider.ReInitializeMonitors();
         }
      }

      /// <summary>
      /// Logs the device control messages and alerts if something goes wrong.
      /// </summary>
      /// <param name="e">The <see cref="SrvrAckEventArgs"/> instance containing the event data.</param>
      private void LogAcknowledgementErrors(SrvrAckEventArgs e)
      {
         // Only acks for a DeviceCtrlMsg are examined; any other message type returns without
         // logging. Each RCType reads RC as its own enum and logs a warning on anything but
         // success, and RCTypes not listed below are ignored.
         if (e.Msg.OriginatingMessage is DeviceCtrlMsg)
         {
            var origMsg = (DeviceCtrlMsg)e.Msg.OriginatingMessage;

            switch (e.Msg.RCType)
            {
               case RealtimeRCType.RTClient:
                  {
                     var retCode = (RTClientReturnCode)e.Msg.RC;

                     if (retCode != RTClientReturnCode.Success)
                     {
                        Logger.Log(this, Level.Warning, "Device control failed - Return code: {0}; Orgininating message: {1}", retCode, origMsg);
                     }

                     break;
                  }

               case RealtimeRCType.RTServer:
                  {
                     var retCode = (RTServerReturnCode)e.Msg.RC;

                     if (retCode != RTServerReturnCode.Success)
                     {
                        Logger.Log(this, Level.Warning, "Device control failed - Return code: {0}; Orgininating message: {1}", retCode, origMsg);
                     }

                     break;
                  }

               case RealtimeRCType.MiTAI:
                  {
                     var retCode = (MITAI_RETURN_CODE)e.Msg.RC;

                     switch (retCode)
                     {
                        // SX_OK and the phantom-agent-on-backup login code both count as no
                        // failure and aren't logged; an agent not assigned on the PBX gets its own
                        // login-failure message.
                        case MITAI_RETURN_CODE.SX_OK:
                        case MITAI_RETURN_CODE.LOGIN_FAILED_PHANTOM_AGENT_ALREADY_LOGGED_ON_TO_BACKUP:
                           break;
                        case MITAI_RETURN_CODE.LOGIN_FAILED_PAPI_AGENT_NOT_ASSIGNED_ON_PBX:
                           Logger.Log(this, Level.Warning, "Failed to log in agent - Return code: {0}; Orgininating message: {1}", retCode, origMsg);
                           break;
                        default:
                           Logger.Log(this, Level.Warning, "Device control failed - Return code: {0}; Orgininating message: {1}", retCode, origMsg);
                           break;
                     }

                     break;
                  }

               case RealtimeRCType.MCCRoutingEngine:
                  {
                     var retCode = (MCCRoutingRCTypes)e.Msg.RC;

                     if (retCode != MCCRoutingRCTypes.Success)
                     {
                        Logger.Log(this, Level.Warning, "Device control failed - Return code: {0}; Orgininating message: {1}", retCode, origMsg);
                     }

                     break;
                  }

               // No code enum applies to this RCType, so the warning carries only the original
               // message.
               case RealtimeRCType.RT_CLIENT_MCC_ROUTING_UNKNOWN:
                  Logger.Log(this, Level.Warning, "Device control failed - Return code: Unknown; Orgininating message: {0}", origMsg);
                  break;
            }
         }
      }

      private void RaiseAcdConversationData(AgentInboxChangedEventArgs args)
      {
         if (AcdConversationData != null)
         {
            AcdConversationData(this, args);
         }
      }

      /// <summary>
      /// Maps each supported eDATA_TYPE to a new provider, passing it this wrapper and the Raise
      /// methods it reports through; a provider given two callbacks reports two kinds of update on
      /// separate events. Any other type throws ArgumentException with the type appended to the
      /// message, and nothing is cached for it.
      /// </summary>
      private IACDStateProvider CreateStateProviderFor(eDATA_TYPE dataType)
      {
         lock (mStateProviderLocker)
         {
             switch (dataType)
             {
                 case eDATA_TYPE.AGTSTATE_RTCLIENT_MONITOR:
                     // Agent state changes go to AgentStateChanged and presence changes to
                     // AgentPresenceChanged.
                     return new AgentStateProvider(this, RaiseAgentStateChanged, RaiseAgentPresenceChanged);
                 case eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR:
                     return new AgentShiftStateProvider(this, RaiseAgentShiftChanged);
                 case eDATA_TYPE.QGROUPBYPERIOD_RTCLIENT_MONITOR:
                     return new QueueGroupByPeriodStateProvider(this, RaiseQueueGroupByPeriodStateChanged);
                 case eDATA_TYPE.QBYPERIOD_RTCLIENT_MONITOR:
                     return new QueueByPeriodStateProvider(this, RaiseQueueByPeriodStateChanged);
                 case eDATA_TYPE.QNOW_RTCLIENT_MONITOR:
                     return new QueueNowStateProvider(this, RaiseQueueNowStateChanged);
                 case eDATA_TYPE.QTOTALS_RTCLIENT_MONITOR:
                     return new QueueTotalsStateProvider(this, RaiseQueueTotalsStateChanged);
                 case eDATA_TYPE.QGRP_NOW_RTCLIENT_MONITOR:
                     return new QueueGroupNowStateProvider(this, RaiseQueueGroupNowStateChanged);
                 case eDATA_TYPE.QGRP_TOTALS_RTCLIENT_MONITOR:
                     return new QueueGroupTotalsStateProvider(this, RaiseQueueGroupTotalsStateChanged);
                 // Presence from extension state reaches the same AgentPresenceChanged event as
                 // presence from agent state.
                 case eDATA_TYPE.EXTN_STATE_RTCLIENT_MONITOR:
                     return new ExtensionStateProvider(this, RaiseExtensionStateChanged, RaiseAgentPresenceChanged);

                 case eDATA_TYPE.EXTN_NOW_RTCLIENT_MONITOR:
                     return new ExtensionNowProvider(this, RaiseExtensionNowChanged);
                 case eDATA_TYPE.EMP_STATE_RTCLIENT_MONITOR:
                     return new EmployeeStateProvider(this, RaiseEmployeeStateChanged);
                 case eDATA_TYPE.EMPLOYEE_SHIFT_DAY:
                     return new EmployeeShiftProvider(this, RaiseEmployeeShiftDayChanged);
                 case eDATA_TYPE.DATA_STREAM_MONITOR:
                     return new DataStreamProvider(this, RaiseStreamStatsChangedEvent);
                 // Server and node monitors share AlarmEvent, but each type still gets its own
                 // provider instance and cache entry.
                 case eDATA_TYPE.ENTERPRISE_SERVER_MONITOR:
                     return new NetworkMonitorProvider(this, RaiseAlarmEvent);
                 case eDATA_TYPE.ENTERPRISE_NODE_MONITOR:
                     return new NetworkMonitorProvider(this, RaiseAlarmEvent);
                 case eDATA_TYPE.NODE_TIME_MONITOR:
                     return new MediaServerTimeStateProvider(this, RaiseMediaTimeChanged);
                 // The visual queue, the actual-event and out-of-adherence providers, and the IVR
                 // provider report a full snapshot and incremental deltas through separate events.
                 case eDATA_TYPE.VISUAL_QUEUE_MONITOR:
                     return new VisualQueueProvider(this, RaiseVisualQueueSnapshotEvent, RaiseVisualQueueDeltaEvent);
                 case eDATA_TYPE.AGTGRP_RTCLIENT_MONITOR:
                     return new AgentGroupStateProvider(this, RaiseAgentGroupStateChanged);
                 case eDATA_TYPE.EMPLOYEE_ADHERENCE_MONITOR:
                     return new EmployeeAdherenceProvider(this, RaiseEmployeeAdherenceChanged);
                 case eDATA_TYPE.ACTUAL_EVENT_ADHERENCE_MONITOR:
                     return new ActualEventAdherenceProvider(this, RaiseActualEventAdherenceSnapShot, RaiseActualEventAdherenceDelta);
                 case eDATA_TYPE.OUT_OF_ADHERENCE_MONITOR:
                     return new OutOfAdherenceAdherenceProvider(this, RaiseOutOfAdherenceSnapShot, RaiseOutOfAdherenceDelta);
                 // Callback monitor updates arrive on ExtensionStateChanged, alongside extension
                 // state updates.
                 case eDATA_TYPE.CALLBACK_MONITOR:
                     return new CallbackStateProvider(this, RaiseExtensionStateChanged);
                 case eDATA_TYPE.PORT_MONITOR:
                     return new PortStateProvider(this, RaisePortStateChanged);
                 case eDATA_TYPE.AgentInboxMonitor:
                     return new AcdConversationProvider(this, RaiseAcdConversationData);
                 case eDATA_TYPE.IvrEndpoint:
                     return new IvrEndpointStateProvider(this, RaiseIvrEndpointChanged, RaiseIvrSnapshot);
                 case eDATA_TYPE.CONCURRENT_RTCLIENT_MONITOR:
                     return new ConcurrentAgentsStateProvider(this, RaiseConcurrentAgentsStateChanged);
                
                 default:
                     throw new ArgumentException("Unknown dataType encountered" + dataType, "dataType");
             }
         }
      }

      /// <summary>
      /// Raise methods like this one are handed to a provider by CreateStateProviderFor and
      /// re-raise the provider's args with this wrapper as sender; with no subscribers the update
      /// is dropped.
      /// </summary>
      private void RaiseExtensionNowChanged(ExtensionNowEventArgs args)
      {
         if (ExtensionNowChanged != null)
         {
            ExtensionNowChanged(this, args);
         }
      }

      private void RaiseAgentStateChanged(AgentStateChangedEventArgs args)
      {
         if (AgentStateChanged != null)
         {
            AgentStateChanged(this, args);
         }
      }

      private void RaiseAgentPresenceChanged(PresenceEventArgs args)
      {
         if (AgentPresenceChanged != null)
         {
            AgentPresenceChanged(this, args);
         }
      }

      private void RaiseAgentGroupStateChanged(AgentGroupEventArgs args)
      {
         if (AgentGroup != null)
         {
            AgentGroup(this, args);
         }
      }

      private void RaiseAgentShiftChanged(AgentShiftEventArgs args)
      {
         if (AgentShift != null)
         {
            AgentShift(this, args);
         }
      }

      private void RaiseEmployeeStateChanged(EmployeeStateChangedEventArgs args)
      {
         if (EmployeeStateChanged != null)
         {
            EmployeeStateChanged(this, args);
         }
      }

      private void RaiseEmployeeShiftDayChanged(EmployeeShiftDayChangedEventArgs args)
      {
         if (EmployeeShiftDayChanged != null)
         {
            EmployeeShiftDayChanged(this, args);
         }
      }

      private void RaiseExtensionStateChanged(ExtensionStateChangedEventArgs args)
      {
         if (ExtensionStateChanged != null)
         {
            ExtensionStateChanged(this, args);
         }
      }

      /// <summary>
      /// Raises ExtensionNowChanged exactly as RaiseExtensionNowChanged does, but can be
      /// overridden.
      /// </summary>
      protected virtual void OnExtensionNowChanged(ExtensionNowEventArgs e)
      {
         if (ExtensionNowChanged != null)
         {
            ExtensionNowChanged(this, e);
         }
      }

      private void RaiseQueueByPeriodStateChanged(QueueByPeriodEventArgs args)
      {
         if (QueueByPeriod != null)
         {
            QueueByPeriod(this, args);
         }
      }

      private void RaiseQueueGroupByPeriodStateChanged(QueueGroupByPeriodEventArgs args)
      {
         if (QueueGroupByPeriod != null)
         {
            QueueGroupByPeriod(this, args);
         }
      }

      private void RaiseConcurrentAgentsStateChanged(ConcurrentAgentsEventArgs args)
      {
         if (ConcurrentAgentsChanged != null)
         {
            ConcurrentAgentsChanged(this, args);
         }
      }

      private void RaiseQueueNowStateChanged(QueueNowEventArgs args)
      {
         if (QueueNow != null)
         {
            QueueNow(this, args);
         }
      }

      /// <summary>
      /// Queue group updates share QueueNowEventArgs with RaiseQueueNowStateChanged but fire
      /// QueueGroupNow instead of QueueNow.
      /// </summary>
      private void RaiseQueueGroupNowStateChanged(QueueNowEventArgs args)
      {
         if (QueueGroupNow != null)
         {
            QueueGroupNow(this, args);
         }
      }

      private void RaiseQueueTotalsStateChanged(QueueTotalsEventArgs args)
      {
         if (QueueTotals != null)
         {
            QueueTotals(this, args);
         }
      }

      /// <summary>
      /// Shares QueueTotalsEventArgs with RaiseQueueTotalsStateChanged but fires QueueGroupTotals.
      /// </summary>
      private void RaiseQueueGroupTotalsStateChanged(QueueTotalsEventArgs args)
      {
         if (QueueGroupTotals != null)
         {
            QueueGroupTotals(this, args);
         }
      }

      private void RaiseMediaTimeChanged(MediaTimeChangedEventArgs args)
      {
         if (MediaTimeChanged != null)
         {
            MediaTimeChanged(this, args);
         }
      }

      /// <summary>
      /// Internal, unlike the Raise methods, and called from OnAcknowledgement with the
      /// BatchMonitor message's sequence number.
      /// </summary>
      internal void FireBatchMonitorCompleted(Int16 batchID)
      {
         if (BatchMonitorCompleted != null)
         {
            BatchMonitorCompleted(batchID);
         }
      }

      private void RaiseAlarmEvent(AlarmEventArgs args)
      {
         if (AlarmEvent != null)
         {
            AlarmEvent(this, args);
         }
      }

      private void RaiseStreamStatsChangedEvent(StreamStatsChangedEventArgs args)
      {
         if (StreamStatsChanged != null)
         {
            StreamStatsChanged(this, args);
         }
      }
      private void RaiseVisualQueueDeltaEvent(VisualQueueDeltaEventArgs args)
      {
         if (VisualQueueDelta != null)
         {
            VisualQueueDelta(this, args);
         }
      }

      private void RaiseVisualQueueSnapshotEvent(VisualQueueSnapshotEventArgs args)
      {
         if (VisualQueueSnapshot != null)
         {
            VisualQueueSnapshot(this, args);
         }
      }

      private void RaiseEmployeeAdherenceChanged(EmployeeAdherenceChangedEventArgs args)
      {
         if(EmployeeAdherenceChanged != null)
         {
            EmployeeAdherenceChanged(this, args);
         }
      }

      private void RaiseActualEventAdherenceSnapShot(ActualEventAdherenceSnapShotEventArgs args)
      {
         if(ActualEventAdherenceSnapShot != null)
         {
            ActualEventAdherenceSnapShot(this, args);
         }
      }

      private void RaiseActualEventAdherenceDelta(ActualEventAdherenceDeltaEventArgs args)
      {
         if (ActualEventAdherenceDelta != null)
         {
            ActualEventAdherenceDelta(this, args);
         }
      }

      private void RaiseOutOfAdherenceSnapShot(OutOfAdherenceSnapShotEventArgs args)
      {
         if(OutOfAdherenceSnapShot != null)
         {
            OutOfAdherenceSnapShot(this, args);
         }
      }

      private void RaiseOutOfAdherenceDelta(OutOfAdherenceDeltaEventArgs args)
      {
         if(OutOfAdherenceDelta != null)
         {
            OutOfAdherenceDelta(this, args);
         }
      }

      private void RaisePortStateChanged(PortStateChangedEventArgs args)
      {
          if (PortStateChanged != null)
          {
              PortStateChanged(this, args);
          }
      }

      private void RaiseIvrEndpointChanged(IVRStateDeltaEventArgs args)
      {
          if (IvrEndpointChanged != null)
          {
              IvrEndpointChanged(this, args);
          }
      }

      private void RaiseIvrSnapshot(IVRStateSnapshotEventArgs args)
      {
         if (IvrEndpointSnapshot != null)
         {
            IvrEndpointSnapshot(this, args);
         }
      }

      #endregion
      #endregion
   }
}
