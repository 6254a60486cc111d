using System;
using System.Diagnostics;
using System.Threading;
using jaltaRen.Client.CallControl;
using jaltaRen.Client.CallControl.Realtime;
using jaltaRen.CallControl.Events;
using jaltaRen.RTClient;
using CCTypes = jaltaRen.Client.CallControl;

namespace jaltaRen.CallControl.Toolkit
{
  /// <summary>
  /// Base class for Voice Devices (Agent, ACD and DN).
  /// </summary>
  public abstract class Voice : Device
  {
    #region Fields (private/protected)

    // It's static because we only want one connection per instance of this object.
    private static RealtimeCallControlClient callControlClient = null;

    // This list was made static so that all devices are referenced in one list.
    // Other attempts received two copies of MiTAI events from two Monitored Device instances.
		private static TSDictionary<string, Pair<IMonitoredDevice, int>> monitoredDevices = new TSDictionary<string, Pair<IMonitoredDevice, int>>();

		/// <summary>
		/// Empty means "not set"; BaseDeviceID then falls back to DeviceID, so assigning an empty
		/// string has the same effect as never assigning it.
		/// </summary>
		private string baseDeviceID = string.Empty;
    /// <summary>
    /// Shared with every other Voice whose BaseDeviceID is the same, through the static
    /// monitoredDevices table; null whenever the Phone monitor is not set, and every call action
    /// throws DeviceNotMonitoredException in that state.
    /// </summary>
    private IMonitoredDevice monitoredDevice;
		/// <summary>
		/// Auto-reset, so each Set releases one WaitOne and then closes again. It is reset
		/// before each wait, so a Set left over from an earlier attempt is discarded.
		/// </summary>
		private AutoResetEvent consultationCallEstablishedSignal = new AutoResetEvent(false);
		/// <summary>
		/// Same auto-reset rule as the established signal; it is also reset before each
		/// TransferCall wait.
		/// </summary>
		private AutoResetEvent consultationCallDeliveredSignal = new AutoResetEvent(false);

		/// <summary>
		/// Null means "not loaded yet"; the property getters call
		/// LoadExternalHotDeskUserPropertyValues while it stays null.
		/// </summary>
		protected string hotDeskUserExternalDialingPrefix;
		protected string hotDeskUserExternalNumber;
		/// <summary>
		/// Tri-state: null means not loaded yet, while true or false are loaded values that stop
		/// any further load.
		/// </summary>
		protected bool? isExternalHotDeskUserEnabled = null;

    /// <summary>
    /// Set by RememberLastCallEvent and cleared together with lastCallEvent by ResetLastCallEvent,
    /// so the two fields always change as a pair.
    /// </summary>
    private CCTypes.CallEventArgs lastCallEventArgs;
    /// <summary>
    /// The call that call actions work on. It is null until a delivered, received, retrieved,
    /// established, transferred or conferenced event arrives, and it is cleared on cleared and
    /// transferred events. It also stays null when the event data is not a CallEvent.
    /// </summary>
    private CallEvent lastCallEvent;

    #endregion

    #region Properties (public)

    public string BaseDeviceID
    {
      get 
      { 
        // Checking for empty as well as null means a caller cannot force an empty base id; the
        // device's own DeviceID is used instead.
        if (string.IsNullOrEmpty(this.baseDeviceID))
          return this.DeviceID;
        else
          return this.baseDeviceID;
      }
      set 
        { this.baseDeviceID = value; }
    }

    /// <summary>
    /// Gets the device type enum.
    /// </summary>
    public override DeviceType DeviceType
    {
      // Subclasses report their concrete type by overriding this; the base only answers Unknown.
      get { return DeviceType.Unknown; }
    }

    /// <summary>
    /// Gets whether or not there is a call associated with this device.
    /// </summary>
    public bool IsCallAvailable
    {
      get
      {
        // This only says that some event has been remembered. The call may already have ended if
        // its cleared event was never delivered here.
        return (this.lastCallEvent != null);
      }
    }

    /// <summary>
    /// Gets whether or not the agent is logged in.
    /// 
    /// NOT used for Agent devices.  Agent Devices check their agentState.
    /// </summary>
    public bool IsLoggedIn
    {
      get
      {
        // Both null and empty count as logged out.
        return (!string.IsNullOrEmpty(LoggedInAs));
      }
    }

    /// <summary>
    /// Gets whether or not device is monitored.
    /// </summary>
    public override bool IsMonitored
    {
      get
      {
        // True only when every monitor type in All is set; a device with just the Phone monitor
        // does not count as monitored.
        return IsMonitorSet(MonitorTypes.All);
      }
    }

    /// <summary>
    /// Gets the id associated with the agent or extension to which the
    /// agent is logged in.
    /// 
    /// NOT used for Agent devices.  Agent Devices check their agentState.
    /// </summary>
    public string LoggedInAs
    {
      // Only code in this assembly can set this, so callers outside it can read the value but
      // never change it.
      get;
      internal set;
    }

    /// <summary>
    /// Gets the name of the device.
    /// </summary>
    public override string Name
    {
      // The base device has no display name; subclasses that have one override this.
      get { return string.Empty; }
    }

    /// <summary>
    /// Gets the extension to which calls can be placed.
    /// </summary>
    public override string Dialable
    {
      // Dials the device's own DeviceID, not BaseDeviceID.
      get { return this.DeviceID; }
    }

    /// <summary>
    /// Indicates whether or not hot desking with external extension is enabled.
    /// </summary>
    public virtual bool IsExternalHotDeskUserEnabled
    {
      get
      {
        // Loading happens lazily, on the first read of any of the three hot-desk properties, and
        // not again once the value is non-null. If the load leaves it null, each read tries the
        // load again.
        if (this.isExternalHotDeskUserEnabled == null)
          this.LoadExternalHotDeskUserPropertyValues();
        // A value that is still null after the load reads as false.
        return this.isExternalHotDeskUserEnabled.GetValueOrDefault();
      }
    }

    /// <summary>
    /// Gets the subscriber supplied prefix digits to use with external hot desking.
    /// </summary>
    public virtual string HotDeskUserExternalDialingPrefix
    {
      get
      {
        // Null triggers a load, but an empty string counts as loaded, so a prefix that loads as
        // empty is never fetched again.
        if (this.hotDeskUserExternalDialingPrefix == null)
          this.LoadExternalHotDeskUserPropertyValues();
        // Never returns null, even when the load left the field unset.
        return this.hotDeskUserExternalDialingPrefix ?? string.Empty;
      }
    }

    /// <summary>
    /// Gets the subscriber phone number for external hot desking.
    /// </summary>
    public virtual string HotDeskUserExternalNumber
    {
      get
      {
        // Same lazy-load rule as the prefix: only null starts a new load.
        if (this.hotDeskUserExternalNumber == null)
          this.LoadExternalHotDeskUserPropertyValues();
        return this.hotDeskUserExternalNumber ?? string.Empty;
      }
    }

    /// <summary>
    /// One client is shared by every Voice instance. Any read can replace it, so callers should not
    /// keep the returned reference across calls.
    /// </summary>
    internal static RealtimeCallControlClient CallControlClient
    {
      get
      {
        // Nothing here is locked, so two threads reading at the same moment can each dispose the
        // client or create a new one.
        try
        {
          // A client in any state other than Connected (connecting, lost and so on) is disposed
          // and replaced. Existing IMonitoredDevice objects were obtained from the old client.
          if (callControlClient != null && callControlClient.ConnectionState != CallControlConnectionState.Online)
          {
            callControlClient.Dispose();
            callControlClient = null;
            monitoredDevices = new TSDictionary<string, Pair<IMonitoredDevice, int>>();
          }

          if (callControlClient == null)
          {
            callControlClient = new RealtimeCallControlClient();
            callControlClient.Initialize(string.Format("{0}|{1}|{2}", DeviceManager.Instance.ConnectedAddress, DeviceManager.Instance.Enterprise.MiTAIProxyServerPort, DeviceManager.Instance.ConnectedUsername));

            // The host and port passed here are placeholders; the real endpoint comes from the
            // Initialize string above.
            callControlClient.Connect("Not used", 0);
          }
        }
        catch (Exception ex)
        {
          // Any failure during dispose, create, initialize or connect reaches the caller as
          // CallControlClientInitialization. The field may then keep a client that is not
          // connected, and the next read replaces it.
          throw new CallControlException(ex, ExceptionCode.CallControlClientInitialization);
        }

        return callControlClient;
      }
    }

    /// <summary>
    /// Resolved through DeviceManager on every access instead of being cached, so it follows any
    /// replacement of the client wrapper.
    /// </summary>
    internal ClientCallDetails ClientCallDetails
    {
      get
      {
        // Throws if DeviceManager's client wrapper or its client is not set up yet.
        return DeviceManager.Instance.ClientWrapper.Client.ClientCallDetailsCtrl;
      }
    }

    internal override Guid Pkey
    {
      // Guid.Empty is passed as the key to the realtime monitors and the DND calls, so every Voice
      // in this base shares the same key.
      get { return Guid.Empty; } // Not implemented in CallControl Toolkit.
    }

    #endregion


    #region Constructors (internal/protected)

    /// <summary>
    /// Internal, so only this assembly can create devices; subclasses supply the concrete device
    /// type.
    /// </summary>
    internal Voice(Node node, string deviceID, DeviceType deviceType)
      : base(node, deviceID, deviceType)
    {
    }

    #endregion


    #region Events (public)

    /// <summary>
    /// Occurs when A currently connected party has dropped from the connection.
    /// 
    /// When a connection is established between multiple parties (see 
    /// ConferenceCall), a third party may drop from the connection, 
    /// leaving the other 2 parties connected.  
    /// 
    /// This event will indicate which party dropped (the local device field
    /// will indicate which party).
    /// </summary>
    public event EventHandler<DeviceDroppedEventArgs> DeviceDropped;

    #region Call Notes Event

    /// <summary>
    /// Occurs when Call Info (UUI Data) has been received.
    /// </summary>
    public event EventHandler<CallInfoReceivedEventArgs> CallInfoReceived;

    /// <summary>
    /// Occurs when the CallNotes associated with a Call has been set.
    /// </summary>
    public event EventHandler<CallNotesReceivedEventArgs> CallNotesReceived;
    #endregion

    #region Call Control Events

    /// <summary>
		/// Occurs when a call rings at a device (other than the local device).
    /// 
    /// A call is considered delivered at a device once the device starts ringing.
		/// 
		/// Call events that occur at the local device.  
    /// </summary>
    public event EventHandler<CallDeliveredEventArgs> CallDelivered;

    /// <summary>
    /// Occurs when an alerting call at a device (other than a local device) 
    /// is diverted by CallForwarding.
    /// 
    /// If multiple devices are monitored, the event occurs once for every device 
    /// that rings.
    /// 
    /// Call events that occur at the local device.  
    /// </summary>
    public event EventHandler<CallDivertedEventArgs> CallDiverted;

    /// <summary>
    /// Occurs when a device puts a call on hold.
    /// </summary>
	  public event EventHandler<CallHeldEventArgs> CallHeld;

    /// <summary>
    /// Occurs when a device retrieves a call from hold.
    /// </summary>
    public event EventHandler<CallRetrievedEventArgs> CallRetrieved;

    /// <summary>
    /// Occurs when a call arrives at a monitored device (the local device).
    /// 
    /// Call events that occur at the local device.  
    /// </summary>
    public event EventHandler<CallReceivedEventArgs> CallReceived;

    /// <summary>
    /// Occurs when a call is originated at a monitored device (the local device). 
    /// </summary>
    public event EventHandler<CallOriginatedEventArgs> CallOriginated;

    /// <summary>
    /// Occurs when a call clears.
    /// </summary>
	  public event EventHandler<CallClearedEventArgs> CallCleared;

    /// <summary>
    /// Occurs when a call is transferred.
    /// This event is sent by the Monitored device (the local device).
    /// 
    /// Call events that occur at the local device.  
    /// </summary>
    public event EventHandler<CallTransferredEventArgs> CallTransferred;

    /// <summary>
    /// Occurs when a call is conferenced with another party.
    /// This event is sent by the Monitored device (the local device).
    /// 
    /// Call events that occur at the local device.  
    /// </summary>
    public event EventHandler<CallConferencedEventArgs> CallConferenced;

    /// <summary>
    /// Occurs when a call is established between two endpoints.
    /// This event is sent by the Monitored device (the local device).
    /// 
    /// Call events that occur at the local device.  
    /// </summary>
    public event EventHandler<CallEstablishedEventArgs> CallEstablished;

    /// <summary>
    /// Occurs when a call fails.
    /// </summary>
    public event EventHandler<CallFailedEventArgs> CallFailed;

    #endregion

    #endregion


    #region Event Raise Methods (internal/private)

    /// <summary>
    /// Each raise method checks for null subscribers first, so raising with no handlers attached
    /// does nothing. A handler that throws propagates back into the CTI event callback.
    /// </summary>
    internal void OnCallInfoReceived(CallInfoReceivedEventArgs args)
    {
      if (this.CallInfoReceived != null)
        CallInfoReceived(this, args);
    }

    internal void OnCallNotesReceived(CallNotesReceivedEventArgs args)
    {
      if (this.CallNotesReceived != null)
        CallNotesReceived(this, args);
    }

    /// <summary>
    /// This and the following raisers are private; they run only from the monitoredDevice_*
    /// handlers.
    /// </summary>
    private void OnCallReceived(CallReceivedEventArgs args)
    {
      if (this.CallReceived != null)
        CallReceived(this, args);
    }

    private void OnCallDelivered(CallDeliveredEventArgs args)
    {
      if (this.CallDelivered != null)
        CallDelivered(this, args);
    }

    private void OnCallDiverted(CallDivertedEventArgs args)
    {
      if (this.CallDiverted != null)
        CallDiverted(this, args);
    }

    private void OnCallHeld(CallHeldEventArgs args)
    {
      if (this.CallHeld != null)
        CallHeld(this, args);
    }

    private void OnCallRetrieved(CallRetrievedEventArgs args)
    {
      if (this.CallRetrieved != null)
        CallRetrieved(this, args);
    }

    private void OnCallOriginated(CallOriginatedEventArgs args)
    {
      if (this.CallOriginated != null)
        CallOriginated(this, args);
    }

    private void OnCallCleared(CallClearedEventArgs args)
    {
      if (this.CallCleared != null)
        CallCleared(this, args);
    }

    private void OnDeviceDropped(DeviceDroppedEventArgs args)
    {
      if (this.DeviceDropped != null)
        this.DeviceDropped(this, args);
    }

    private void OnCallTransferred(CallTransferredEventArgs args)
    {
      if (this.CallTransferred != null)
        CallTransferred(this, args);
    }

    private void OnCallConferenced(CallConferencedEventArgs args)
    {
      if (this.CallConferenced != null)
        CallConferenced(this, args);
    }

    private void OnCallEstablished(CallEstablishedEventArgs args)
    {
      if (this.CallEstablished != null)
        CallEstablished(this, args);
    }

    private void OnCallFailed(CallFailedEventArgs args)
    {
      if (this.CallFailed != null)
        CallFailed(this, args);
    }

    #endregion

    #region Mitai Events Handling

    #region Debug Helper

    /// <summary>
    /// The [Conditional] attribute removes every call to this method in non-DEBUG builds, so
    /// argument evaluation and logging cost nothing in release builds.
    /// </summary>
    [Conditional("DEBUG")]
    private static void DetailedMitaiEventLogging(CCTypes.CallControlEventArgs e)
    {
      // Event types not listed here are not logged.
      switch (e.CallControlEvent.EventType)
      {
        case EventType.CallClearedEvent:
          // The "as" casts assume EventType matches the concrete event class. A mismatch gives
          // null and then a NullReferenceException when the fields are read.
          var eventConverted = e.CallControlEvent as CallClearedEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}",
            eventConverted.EventTime, eventConverted.EventType, eventConverted.EventCause, eventConverted.CallID, eventConverted.DN));
          break;
        case EventType.CallConferencedEvent:
          var eventConverted2 = e.CallControlEvent as CallConferencedEvent;
          // The nested device objects (ConferencingDevice and the others below) are dereferenced
          // without null checks, so an event that omits one throws inside DEBUG logging.
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}, {5} => DN:{6}, CallReferenceID:{7}",
            eventConverted2.EventTime, eventConverted2.EventType, eventConverted2.EventCause, eventConverted2.CallID, eventConverted2.DN, "CONFERENCING DEVICE", eventConverted2.ConferencingDevice.Dn, eventConverted2.ConferencingDevice.CallReferenceID));
          break;
        case EventType.CallDeliveredEvent:
          var eventConverted3 = e.CallControlEvent as CallDeliveredEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}, {5} => DN:{6}, CallReferenceID:{7}, {8} => DN:{9}, CallReferenceID:{10}",
            eventConverted3.EventTime, eventConverted3.EventType, eventConverted3.EventCause, eventConverted3.CallID, eventConverted3.DN, "CALLED DEVICE", eventConverted3.CalledDevice.Dn, eventConverted3.CalledDevice.CallReferenceID, "ORIGINAL DESTINATION DEVICE", eventConverted3.OriginalDestinationDevice.Dn, eventConverted3.OriginalDestinationDevice.CallReferenceID));
          break;
        case EventType.CallDivertedEvent:
          var eventConverted4 = e.CallControlEvent as CallDivertedEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}, {5} => DN:{6}, CallReferenceID:{7}",
            eventConverted4.EventTime, eventConverted4.EventType, eventConverted4.EventCause, eventConverted4.CallID, eventConverted4.DN, "DESTINATION DEVICE", eventConverted4.DestinationDevice.Dn, eventConverted4.DestinationDevice.CallReferenceID));
          break;
        // The enum member is spelled this way in the library's EventType; renaming it here will
        // not compile.
        case EventType.CallEstablishedEvent:
          var eventConverted5 = e.CallControlEvent as CallEstablishedEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}, {5} => DN:{6}, CallReferenceID:{7}, {8} => DN:{9}, CallReferenceID:{10}",
            eventConverted5.EventTime, eventConverted5.EventType, eventConverted5.EventCause, eventConverted5.CallID, eventConverted5.DN, "CONNECTED DEVICE", eventConverted5.ConnectedDevice.Dn, eventConverted5.ConnectedDevice.CallReferenceID, "CONTROLLER DEVICE", eventConverted5.ControllerDevice.Dn, eventConverted5.ControllerDevice.CallReferenceID));
          break;
        case EventType.CallFailedEvent:
          var eventConverted6 = e.CallControlEvent as CallFailedEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}, {5} => DN:{6}, CallReferenceID:{7}",
            eventConverted6.EventTime, eventConverted6.EventType, eventConverted6.EventCause, eventConverted6.CallID, eventConverted6.DN, "CALLED DEVICE", eventConverted6.CalledDevice.Dn, eventConverted6.CalledDevice.CallReferenceID));
          break;
        case EventType.CallHeldEvent:
          var eventConverted7 = e.CallControlEvent as CallHeldEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}",
            eventConverted7.EventTime, eventConverted7.EventType, eventConverted7.EventCause, eventConverted7.CallID, eventConverted7.DN));
          break;
        // The enum member is spelled this way in the library's EventType.
        case EventType.CallOriginatedEvent:
          var eventConverted8 = e.CallControlEvent as CallOriginatedEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}",
            eventConverted8.EventTime, eventConverted8.EventType, eventConverted8.EventCause, eventConverted8.CallID, eventConverted8.DN));
          break;
        case EventType.Queued:
          var eventConverted9 = e.CallControlEvent as CallQueuedEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}, {5} => DN:{6}, CallReferenceID:{7}",
            eventConverted9.EventTime, eventConverted9.EventType, eventConverted9.EventCause, eventConverted9.CallID, eventConverted9.DN, "WAITING DEVICE", eventConverted9.WaitingDevice.Dn, eventConverted9.WaitingDevice.CallReferenceID));
          break;
        case EventType.CallReceivedEvent:
          var eventConverted10 = e.CallControlEvent as CallReceivedEvent;
          // Reads CallingDevice, AcdAgentGroup and OriginalDestinationDevice, so all three must be
          // present on a received event.
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}, {5} => DN:{6}, CallReferenceID:{7}, {8} => DN:{9}, CallReferenceID:{10}, {11} => DN:{12}, CallReferenceID:{13}",
            eventConverted10.EventTime, eventConverted10.EventType, eventConverted10.EventCause, eventConverted10.CallID, eventConverted10.DN, "CALLING DEVICE", eventConverted10.CallingDevice.Dn, eventConverted10.CallingDevice.CallReferenceID, "ACD AGENT GROUP", eventConverted10.AcdAgentGroup.Dn, eventConverted10.AcdAgentGroup.CallReferenceID, "ORIGINAL DESTINATION DEVICE", eventConverted10.OriginalDestinationDevice.Dn, eventConverted10.OriginalDestinationDevice.CallReferenceID));
          break;
        case EventType.CallRetrievedEvent:
          var eventConverted11 = e.CallControlEvent as CallRetrievedEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}, {5} => DN:{6}, CallReferenceID:{7}, {8} => DN:{9}, CallReferenceID:{10}",
            eventConverted11.EventTime, eventConverted11.EventType, eventConverted11.EventCause, eventConverted11.CallID, eventConverted11.DN, "CONNECTED DEVICE", eventConverted11.ConnectedDevice.Dn, eventConverted11.ConnectedDevice.CallReferenceID, "ACD AGENT GROUP", eventConverted11.AcdAgentGroup.Dn, eventConverted11.AcdAgentGroup.CallReferenceID));
          break;
        case EventType.CallTransferredEvent:
          var eventConverted12 = e.CallControlEvent as CallTransferredEvent;
          Utility.LogCustom(e.CallControlEvent.EventType.ToString(), string.Format("MiTAI => Time:{0}, Type:{1}, Cause:{2}, CallID:{3}, DN:{4}",
            eventConverted12.EventTime, eventConverted12.EventType, eventConverted12.EventCause, eventConverted12.CallID, eventConverted12.DN));
          break;
      }
    }

    #endregion

    /// <summary>
    /// It is subscribed and unsubscribed in step with the other handlers, but it does nothing; raw
    /// events are dropped here.
    /// </summary>
    void monitoredDevice_CallControlEventReceived(object sender, CCTypes.CallControlEventArgs e)
    {
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has rung at the specified device.
    //  NOTE: Will be sent only to the local monitored device.
    void monitoredDevice_CallDelivered(object sender, Client.CallControl.CallDeliveredEventArgs e)
    {
      // The remember step must come before raising, so subscribers that start an action from the
      // event already see IsCallAvailable true and act on this call.
      RememberLastCallEvent(e);
      OnCallDelivered(new CallDeliveredEventArgs(e));
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has been diverted by the specified deviceID to another device.
    //  NOTE: Will be sent to all monitored devices in the call and not just the local device.
    void monitoredDevice_CallDiverted(object sender, Client.CallControl.CallDivertedEventArgs e)
    {
      // Diverted events do not change lastCallEvent, so actions keep targeting the call remembered
      // before.
      OnCallDiverted(new CallDivertedEventArgs(e));
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has been retrieved from a hold state at the specified deviceID.
    //  NOTE: Will be sent to all monitored devices in the call and not just the local device.
    void monitoredDevice_CallRetrieved(object sender, Client.CallControl.CallRetreivedEventArgs e)
    {
      // Retrieved replaces the remembered call, so after trading between two calls, actions target
      // the one retrieved last.
      RememberLastCallEvent(e);
      OnCallRetrieved(new CallRetrievedEventArgs(e));
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has been originated by the specified deviceID.
    //  Note: Will be sent to all monitored devices in the call and not just the local device.
    void monitoredDevice_CallOriginated(object sender, Client.CallControl.CallOriginatedEventArgs e)
    {
      // Originated is not remembered; a call placed from this device becomes available for actions
      // only once a delivered or established event arrives.
      OnCallOriginated(new CallOriginatedEventArgs(e));
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has arrived at the specified deviceID.
    //  Note: Will be sent to only the local monitored device.
    void monitoredDevice_CallReceived(object sender, Client.CallControl.CallReceivedEventArgs e)
    {
      RememberLastCallEvent(e);
      // Registration order: the call-received map entry and detail monitor come first, then the
      // annotation monitor, and only then do subscribers hear of the call. Their handlers can
      // therefore add notes straight away.
      AddClientCallDetailMonitor(e);
      AddClientCallAnnotationMonitor(e);
      OnCallReceived(new CallReceivedEventArgs(e));
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has been cleared by the specified deviceID.
    //  Note: Only detected when the local device is definitely part of this call.  Will get one clear event per call for each device in the call.
    void monitoredDevice_CallCleared(object sender, Client.CallControl.CallClearedEventArgs e)
    {
      // Subscribers are raised before the cleanup, so handlers can still read IsCallAvailable and
      // the CallsReceived entry for the cleared call.
      OnCallCleared(new CallClearedEventArgs(e));
      RemoveClientCallDetailMonitor(e);
      // This forgets the remembered call even when the cleared call is a different one, such as a
      // consultation leg, which can leave an active call without a target.
      ResetLastCallEvent();
    }

    void monitoredDevice_DeviceDropped(object sender, Client.CallControl.DeviceDroppedEventArgs e)
    {
      OnDeviceDropped(new DeviceDroppedEventArgs(e));
    }

    void monitoredDevice_CallHeld(object sender, Client.CallControl.CallHeldEventArgs e)
    {
      // Held does not change the remembered call, so RetrieveCall targets the call that was last
      // remembered.
      OnCallHeld(new CallHeldEventArgs(e));
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has been transferred by the specified deviceID.
    //  Note: Only detected when the local device is the device initiating the transfer.
    void monitoredDevice_CallTransferred(object sender, Client.CallControl.CallTransferredEventArgs e)
    {
      // Remembered so that handlers see the transferred call during the raise, then cleared
      // afterwards, because this device is no longer on the call.
      RememberLastCallEvent(e);
      OnCallTransferred(new CallTransferredEventArgs(e));

      ResetLastCallEvent();
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has been conferenced by the specified deviceID.
    //  Note: Only detected when the local device is the device initiating the conference.
    void monitoredDevice_CallConferenced(object sender, Client.CallControl.CallConferencedEventArgs e)
    {
      RememberLastCallEvent(e);
      // Unlike a transfer, a conference keeps this device on the call, so the remembered call is
      // not cleared.
      OnCallConferenced(new CallConferencedEventArgs(e));
    }

    //  Detected via CTI link monitoring of a device.  Indicates that the call has been established at the specified deviceID.
    //  Note: Will be sent to all monitored devices in the call and not just the local device.
    void monitoredDevice_CallEstablished(object sender, Client.CallControl.CallEstablishedEventArgs e)
    {
      // Every established event is remembered, including the far side of a consultation call, so
      // later actions target the newest leg.
      RememberLastCallEvent(e);
      OnCallEstablished(new CallEstablishedEventArgs(e));
    }

    //  Detected via CTI link monitoring of a device.  
    //  Indicates that a device attempted a call which was rejected by the PBX.
    //  Note: Only detected when the local device is definitely part of this call.  Will get one failed event per device in the call.
    void monitoredDevice_CallFailed(object sender, Client.CallControl.CallFailedEventArgs e)
    {
      // Failed does not clear the remembered call; actions still target the last remembered call.
      OnCallFailed(new CallFailedEventArgs(e));
    }

    void monitoredDevice_ConsultationCallEstablished(object sender, CCTypes.CallEstablishedEventArgs e)
    {
      // Attached only while ConferenceCall is waiting. Any established event on the shared monitor
      // sets the signal, not only the consultation leg.
      this.consultationCallEstablishedSignal.Set();
    }

    void monitoredDevice_ConsultationCallDelivered(object sender, CCTypes.CallDeliveredEventArgs e)
    {
      // Attached only while TransferCall is waiting. Any delivered event on the shared monitor
      // releases the wait.
      this.consultationCallDeliveredSignal.Set();
    }

    #region Helpers

    /// <summary>
    /// The event data must be a CallEvent, or lastCallEvent becomes null and IsCallAvailable turns
    /// false.
    /// </summary>
    private void RememberLastCallEvent(CCTypes.CallEventArgs e)
    {
      this.lastCallEventArgs = e;
      this.lastCallEvent = e.CallEventData as CallEvent;
    }

    private void ResetLastCallEvent()
    {
      this.lastCallEventArgs = null;
      this.lastCallEvent = null;
    }

    private void AddClientCallDetailMonitor(CCTypes.CallReceivedEventArgs e)
    {
      var time = e.CallEventData.EventTime;
      var nodePkey = this.Node.Pkey;
      // The cast picks the base-class GlobalCallId; the key must use the same call id format as
      // the cleared handler for removal to find it.
      var globalCallID = ((CCTypes.CallEventArgs)e).GlobalCallId;
      // A key that combines the call id and the node key. Because of the IndexOf('|') cut used at
      // removal, it is taken to start with the call id followed by '|'.
      var uniqueID = Utility.MakeCallKey(globalCallID, nodePkey);

      var calls = DeviceManager.Instance.CallsReceived;

      // Duplicate receipt of one call on the same node overwrites the owner instead of throwing,
      // so the device that received it last owns the entry.
      if (!calls.ContainsKey(uniqueID))
      {
        calls.Add(uniqueID, this);
				Utility.LogVerbose(string.Format("Adding call received for Device {0} and CallID {1}", DeviceID, globalCallID));
      }
      else
      {
        calls[uniqueID] = this;
				Utility.LogVerbose(string.Format("Replacing call received for Device {0} and CallID {1}", DeviceID, globalCallID));
      }

			// An empty string fills the third argument; the monitor is added on every received
			// event, including repeats.
			this.ClientCallDetails.AddClientCallDetailMonitor(time, nodePkey, string.Empty, ((CCTypes.CallEventArgs)e).GlobalCallId);
    }

    private void RemoveClientCallDetailMonitor(CCTypes.CallClearedEventArgs e)
    {
      var nodePkey = this.Node.Pkey;
      // This uses GlobalCallId, the same id the add side used for the key.
      var callID = ((CCTypes.CallEventArgs)e).GlobalCallId;
      var uniqueID = Utility.MakeCallKey(callID, nodePkey);

      var calls = DeviceManager.Instance.CallsReceived;
      var device = calls.Get(uniqueID);

      if (device != null)
      {
        // Get(device) is a reverse lookup that returns every key owned by this device, so all
        // calls the device received are dropped, not only the cleared one.
        var callIDs = calls.Get(device);

        foreach (var callIdInternal in callIDs)
        {
          calls.Remove(callIdInternal);
          // Logs only the text before the first '|'. A key without '|' makes IndexOf return -1,
          // and Substring then throws.
          Utility.LogVerbose(string.Format("Removing client call detail monitor for Device {0} and CallID {1}", device.DeviceID, callIdInternal.Substring(0, callIdInternal.IndexOf('|'))));
        }
      }
    }

    #endregion

    #endregion


    #region Action method (public)

    /// <summary>
    /// Instructs the CTI Client to monitor the device for the IVR device type.
    /// </summary>
    /// <returns>(bool) True if control and monitoring successfully started.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public override bool SetMonitor()
    {
      // All includes both Phone and Realtime, so this can block on the CTI client and the realtime
      // monitors alike.
      return this.SetMonitor(MonitorTypes.All);
    }

    /// <summary>
    /// Instructs the CTI Client to monitor the device for the Voice device type.  
    /// Use this method instead of SetMonitor() to speed up Login when a login
    /// event occurs.
    /// </summary>
    /// <param name="monitorTypes">{ IVR, Realtime, Phone }.</param>
    /// <returns>(bool) True if control and monitoring successfully started.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public override bool SetMonitor(MonitorTypes monitorTypes)
    {
      // A flag test, so a combined value such as Phone|Realtime starts both monitors in this
      // order.
      if ((monitorTypes & MonitorTypes.Phone) == MonitorTypes.Phone)
      {
        SetPhoneMonitor();
        // Raised even when the Phone monitor was already set or failed to start; check the return
        // value, not this event, for success.
        OnDeviceControlStatus(new DeviceControlStatusEventArgs(CommandType.SetMonitor));
      }

      if ((monitorTypes & MonitorTypes.Realtime) == MonitorTypes.Realtime)
      {
        SetRealtimeMonitor();
        OnDeviceControlStatus(new DeviceControlStatusEventArgs(CommandType.SetMonitor));
      }

      // The return value reflects only the requested types, so a partial failure gives false even
      // though some monitors stay set.
      return IsMonitorSet(monitorTypes);
    }

    private void SetPhoneMonitor()
    {
      try
      {
        // Makes the call idempotent: a second SetMonitor does not add another reference count or
        // double-subscribe the handlers.
        if (!IsMonitorSet(MonitorTypes.Phone))
        {
          // Reading CallControlClient can reconnect or throw. The null branch below cannot be
          // reached, because the getter either returns a client or throws.
          if (CallControlClient != null)
          {
            // May return a device that another Voice with the same BaseDeviceID already holds; its
            // events then reach both instances.
            monitoredDevice = AddReferenceCountedPhoneMonitor();

            if (monitoredDevice != null)
            {
					    monitoredDevice.CallControlEventReceived +=
						    new EventHandler<CCTypes.CallControlEventArgs>(monitoredDevice_CallControlEventReceived);
					    monitoredDevice.CallReceived +=
						    new EventHandler<CCTypes.CallReceivedEventArgs>(monitoredDevice_CallReceived);
					    monitoredDevice.CallDelivered +=
						    new EventHandler<CCTypes.CallDeliveredEventArgs>(monitoredDevice_CallDelivered);
					    monitoredDevice.CallDiverted +=
						    new EventHandler<CCTypes.CallDivertedEventArgs>(monitoredDevice_CallDiverted);
					    monitoredDevice.CallRetreived +=
						    new EventHandler<CCTypes.CallRetreivedEventArgs>(monitoredDevice_CallRetrieved);
					    monitoredDevice.CallOriginated +=
						    new EventHandler<CCTypes.CallOriginatedEventArgs>(monitoredDevice_CallOriginated);
					    monitoredDevice.CallCleared +=
						    new EventHandler<CCTypes.CallClearedEventArgs>(monitoredDevice_CallCleared);

					    monitoredDevice.CallTransferred +=
						    new EventHandler<CCTypes.CallTransferredEventArgs>(monitoredDevice_CallTransferred);
					    monitoredDevice.CallConferenced +=
						    new EventHandler<CCTypes.CallConferencedEventArgs>(monitoredDevice_CallConferenced);
					    monitoredDevice.CallEstablished +=
						    new EventHandler<CCTypes.CallEstablishedEventArgs>(monitoredDevice_CallEstablished);
					    monitoredDevice.CallFailed +=
						    new EventHandler<CCTypes.CallFailedEventArgs>(monitoredDevice_CallFailed);
					    monitoredDevice.DeviceDropped +=
						    new EventHandler<CCTypes.DeviceDroppedEventArgs>(monitoredDevice_DeviceDropped);
					    monitoredDevice.CallHeld +=
						    new EventHandler<CCTypes.CallHeldEventArgs>(monitoredDevice_CallHeld);

					    // The Phone flag is set only after every handler is attached, so
					    // IsMonitorSet(Phone) means that events will arrive.
					    SetMonitorTypes(MonitorTypes.Phone);
            }
            else
            {
              Utility.LogError(string.Format("AddReferenceCountedPhoneMonitor failed. Device {0} not monitored.", this.DeviceID));
            }
          }
          else
          {
            Utility.LogError(string.Format("CallControlClient property is not set. Device {0} not monitored.", this.DeviceID));
          }
        }
      }
      catch (CallControlException)
      {
        // Rethrown as is so initialization failures keep their CallControlClientInitialization
        // code instead of being wrapped as Unknown.
        throw;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex, ExceptionCode.Unknown);
      }
    }

    private void SetRealtimeMonitor()
    {
      if (!IsMonitorSet(MonitorTypes.Realtime))
      {
        // The second argument is passed as true to both monitor calls; the key is Pkey, which in
        // this class is always Guid.Empty.
        DeviceManager.Instance.ClientWrapper.Monitor.AddAgentStateMonitor(this.Pkey, true);
        DeviceManager.Instance.ClientWrapper.Monitor.AddExtensionStateMonitor(this.Pkey, true);
        // Set after both adds; if the second add throws, the agent-state monitor stays registered
        // while the Realtime flag remains clear.
        SetMonitorTypes(MonitorTypes.Realtime);
      }
    }

    /// <summary>
    /// Instructs the CTI Client to remove monitoring of the device for the IVR device type.
    /// </summary>
    /// <returns>(bool) True if control and monitoring successfully ended.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public override bool RemoveMonitor()
    {
      return this.RemoveMonitor(MonitorTypes.All);
    }
    
    /// <summary>
    /// Instructs the CTI Client to not monitor the device for the Voice device type.
    /// Use this method instead of RemoveMonitor() to speed up Logout when a logout
    /// event occurs.
    /// </summary>
    /// <param name="monitorTypes">{ IVR, Realtime, Phone }.</param>
    /// <returns>(bool) True if control and monitoring successfully ended.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public override bool RemoveMonitor(MonitorTypes monitorTypes)
    {
      // Removal mirrors SetMonitor: first Phone, then Realtime.
      if ((monitorTypes & MonitorTypes.Phone) == MonitorTypes.Phone)
      {
        RemovePhoneMonitor();
        OnDeviceControlStatus(new DeviceControlStatusEventArgs(CommandType.RemoveMonitor));
      }

      if ((monitorTypes & MonitorTypes.Realtime) == MonitorTypes.Realtime)
      {
        RemoveRealtimeMonitor();
        OnDeviceControlStatus(new DeviceControlStatusEventArgs(CommandType.RemoveMonitor));
      }

      // True only when none of the requested types remain set.
      return (!IsMonitorSet(monitorTypes));
    }

    private void RemovePhoneMonitor()
    {
      try
      {
        // Idempotent: a device that was never Phone-monitored skips everything, so the shared
        // reference count is not driven below zero.
        if (IsMonitorSet(MonitorTypes.Phone))
        {
          if (CallControlClient != null)
          {
            // This drops this instance's share of the reference count before the handlers are
            // detached. When the count reaches zero, the CTI monitor is removed while handlers
            // remain attached to the old object.
            RemoveReferenceCountedPhoneMonitor();

            monitoredDevice.CallControlEventReceived -=
              new EventHandler<CCTypes.CallControlEventArgs>(monitoredDevice_CallControlEventReceived);
            monitoredDevice.CallCleared -=
              new EventHandler<CCTypes.CallClearedEventArgs>(monitoredDevice_CallCleared);
            monitoredDevice.CallReceived -=
              new EventHandler<CCTypes.CallReceivedEventArgs>(monitoredDevice_CallReceived);
            monitoredDevice.CallDelivered -=
              new EventHandler<CCTypes.CallDeliveredEventArgs>(monitoredDevice_CallDelivered);
            monitoredDevice.CallDiverted -=
              new EventHandler<CCTypes.CallDivertedEventArgs>(monitoredDevice_CallDiverted);
            monitoredDevice.CallRetreived -=
              new EventHandler<CCTypes.CallRetreivedEventArgs>(monitoredDevice_CallRetrieved);
            monitoredDevice.CallOriginated -=
              new EventHandler<CCTypes.CallOriginatedEventArgs>(monitoredDevice_CallOriginated);
            monitoredDevice.CallTransferred -=
              new EventHandler<CCTypes.CallTransferredEventArgs>(monitoredDevice_CallTransferred);
            monitoredDevice.CallConferenced -=
              new EventHandler<CCTypes.CallConferencedEventArgs>(monitoredDevice_CallConferenced);
            monitoredDevice.CallEstablished -=
              new EventHandler<CCTypes.CallEstablishedEventArgs>(monitoredDevice_CallEstablished);
            monitoredDevice.CallFailed -=
              new EventHandler<CCTypes.CallFailedEventArgs>(monitoredDevice_CallFailed);
            monitoredDevice.DeviceDropped -=
              new EventHandler<CCTypes.DeviceDroppedEventArgs>(monitoredDevice_DeviceDropped);
            monitoredDevice.CallHeld -=
              new EventHandler<CCTypes.CallHeldEventArgs>(monitoredDevice_CallHeld);

            ClearMonitorTypes(MonitorTypes.Phone);
            // Cleared last so the -= calls above still have a target; after this, every call
            // action throws DeviceNotMonitoredException.
            monitoredDevice = null;
          }
          else
          {
            Utility.LogError(string.Format("CallControlClient property is not set. Device {0} not monitored.", this.DeviceID));
          }
        }
      }
      catch (Exception ex)
      {
        // Unlike SetPhoneMonitor, CallControlExceptions are wrapped again here.
        throw new CallControlException(ex);
      }
    }

    private void RemoveRealtimeMonitor()
    {
      if (IsMonitorSet(MonitorTypes.Realtime))
      {
        DeviceManager.Instance.ClientWrapper.Monitor.RemoveAgentStateMonitor(this.Pkey);
        DeviceManager.Instance.ClientWrapper.Monitor.RemoveExtensionStateMonitor(this.Pkey);
        ClearMonitorTypes(MonitorTypes.Realtime);
        // UNMONITORED is reported only on Realtime removal; removing Phone alone raises no state
        // change.
        OnDeviceStateChanged(new DeviceStateChangedEventArgs(DeviceState.UNMONITORED));
      }
    }

    /// <summary>
    /// Shared-monitor rule: one IMonitoredDevice per BaseDeviceID across all instances, with Second
    /// counting the holders. For example, two agents on extension 2001 give count 2, and the CTI
    /// monitor is removed only when both let go.
    /// </summary>
    private IMonitoredDevice AddReferenceCountedPhoneMonitor()
    {
      IMonitoredDevice monitoredDevice = null;

      // The contains check and the add are separate operations, so two threads adding the same id
      // at the same time can both call AddPhoneMonitor.
      if (!monitoredDevices.ContainsKey(BaseDeviceID))
      {
        if ((monitoredDevice = CallControlClient.AddPhoneMonitor(this.Node.NodeID, BaseDeviceID)) != null)
        {
          // On a null result nothing is stored, so a later call tries again instead of counting a
          // failed monitor.
          monitoredDevices.Add(BaseDeviceID, new Pair<IMonitoredDevice, int>(monitoredDevice, 1));
        }
      }
      else
      {
        monitoredDevice = monitoredDevices[BaseDeviceID].First;
        // This works only if Pair is a reference type; incrementing a copy would leave the stored
        // count unchanged.
        monitoredDevices[BaseDeviceID].Second++;
      }
      return monitoredDevice;
    }

    /// <summary>
    /// Keys on BaseDeviceID as it is now; if it changed after SetMonitor, the wrong entry is
    /// decremented or nothing is.
    /// </summary>
    private void RemoveReferenceCountedPhoneMonitor()
    {
      if (monitoredDevices.ContainsKey(BaseDeviceID))
      {
        monitoredDevices[BaseDeviceID].Second--;

        // Falling below 1 means no Voice holds the monitor any more, so the CTI monitor and the
        // table entry are removed together.
        if (monitoredDevices[BaseDeviceID].Second < 1)
        {
          // Goes through the getter, which may have replaced the client since the add; the remove
          // then goes to a client other than the one that added the monitor.
          CallControlClient.RemovePhoneMonitor(this.Node.NodeID, BaseDeviceID);
          monitoredDevices.Remove(BaseDeviceID);
        }
      }
    }

    #endregion

    #region Agents Specific (public methods)

    /// <summary>
    /// Logs in to a device (will place a call to the agent code of the
    /// node Pkey for the device).  Notification of logout success or failure
    /// will be received via the AgentLoggedIn or AgentLoginFailed events.
    /// </summary>
    /// <param name="extension">PBX extension to login as.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    ///          true if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool Login(string extension)
    {
      // The base has no login; device types that support it override this. It returns false
      // without doing anything.
      return false;
    }

    /// <summary>
    /// Logs in to device as the specified par using the pin number supplied
    /// </summary>
    /// <param name="extension">PBX extension to login as.</param>
    /// <param name="pin">Login pin to login with.</param>
    public virtual bool Login(string extension, string pin)
    {
      return false;
    }

    /// <summary>
    /// Logs out the agent (will place a call to the agent code of the node's
    /// pkey, if needed).  Notification of logout success or failure will
    /// be received via the AgentLoggedOut or AgentLogoutFailed events.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    ///          true if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool Logout()
    {
      return false;
    }

    /// <summary>
    /// Sets Make Busy on the Handset (will use the system default make busy code)
    /// or the server if no call is involved (Agent device or IPO Voice 8.X Agent Position).
    /// Notification of Make Busy success or failure will be received via the 
    /// MakBusySet or MakeBusySetFailed events.
    /// </summary>
    /// <returns>Indicates whether or not the transaction succeeded.
    /// true if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool SetMakeBusy()
    {
      return false;
    }

    /// <summary>
    /// Sets Make Busy on the Handset or the server if not engaged on 
    /// a call (Agent device or IPO Voice 8.X Agent Position) using the
    /// supplied make busy code.
    /// Notification of Make Busy success or failure will be received via the 
    /// MakBusySet or MakeBusySetFailed events.
    /// </summary>
    /// <param name="code">Make bust code.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// true if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool SetMakeBusy(string code)
    {
      return false;
    }

    /// <summary>
    /// Removes Make Busy on the Handset or server.
    /// Notification of Make Busy success or failure will be received via the 
    /// MakBusySet or MakeBusySetFailed events.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// true if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool RemoveMakeBusy()
    {
      return false;
    }

    /// <summary>
    /// Sets DND on the Handset or Server (will use the system default DND code,
    /// requires that Voice Services be enabled (Do Not Disturb device to talk to the server)).
    /// Notification of DND success or failure will be received via the 
    /// DNDSet or DNDSetFailed events.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// true if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool SetDND()
    {
      // An empty code selects the overload that uses the system default DND code.
      return SetDND(string.Empty);
    }

    /// <summary>
    /// Sets DND on the Handset or Server using the supplied DND code,
    /// requires that Voice Services be enabled (Do Not Disturb device to talk to the server).
    /// Notification of DND success or failure will be received via the 
    /// DNDSet or DNDSetFailed events.
    /// </summary>
    /// <param name="code">DND Code.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// true if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool SetDND(string code)
    {
      bool success = false;

      try
      {
        // BeginAction/EndAction bracket the request; EndAction runs in finally, so it is reached
        // even when the request throws.
        BeginAction();

        // Null and empty both count as "no code" and use the default DND request.
        if (string.IsNullOrEmpty(code))
          DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentSetDND(this.Pkey, BaseDeviceID, null);
        else
          DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentSetDND(this.Pkey, BaseDeviceID, code, string.Empty, null);
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }
      finally
      {
        // Runs after the catch has thrown; if the catch throws, the outcome from EndAction is
        // discarded.
        success = EndAction(CommandType.SetDND);
      }

      return success;
    }

    /// <summary>
    /// Removes DND on the Handset or Server, requires that Voice Services be
    /// enabled (Do Not Disturb device to talk to the server).
    /// Notification of DND success or failure will be received via the 
    /// DNDRemoved or DNDRemoveFailed events.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// true if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool RemoveDND()
    {
      bool success = false;

      try
      {
        BeginAction();
        // Uses BaseDeviceID, so hot-desked devices act on the base extension, not DeviceID.
        DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentRemDND(this.Pkey, BaseDeviceID, null);
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }
      finally
      {
        success = EndAction(CommandType.RemoveDND);
      }

      return success;
    }

    /// <summary>
    /// Cancels the work timer for the agent logged in as this device.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    ///          True if successful</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool CancelWorkTimer()
    {
      // Unsupported in the base; it returns false without doing anything.
      return false;
    }

    /// <summary>
    /// Logs in externally to a device.
    /// Notification of logout success or failure will be received via the AgentLoggedIn 
    /// or AgentLoginFailed events.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool ExternalLogin()
    {
      return false;
    }

    /// <summary>
    /// Logs in externally to a device using the supplied parameters:
    /// </summary>
    /// <param name="pin">Login pin.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool ExternalLogin(string pin)
    {
      return false;
    }

    /// <summary>
    /// Logs the agent out externally to a device.
    /// Notification of logout success or failure will be received via the AgentLoggedOut 
    /// or AgentLogoutFailed events.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool ExternalLogout()
    {
      return false;
    }

    /// <summary>
    /// Cancels the last Logout/reseize timer.  If a hot desk user reseize timer has expired 
    /// a logout (or Set Inventory Building) cannot be initiated.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="CallControlException">CallControlException</exception>
    public virtual bool CancelReseizeTimer()
    {
      return false;
    }

    #endregion

    #region Call Control (public methods)

    /// <summary>
    /// MakeCall method.  Dials the given number as a new call.
    /// </summary>
    /// <param name="numberToCall">Phone number to call to complete the call.</param>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool MakeCall(string numberToCall)
    {
      // Account code empty means no account code is sent.
      return MakeCall(numberToCall, string.Empty);
    }

    /// <summary>
    /// MakeCall method.  Dials the given number as a new call.
    /// </summary>
    /// <param name="numberToCall">Phone number to call to complete the call.</param>
    /// <param name="accountCode">Account code for tracking the phone call - use accountCode of string.Empty to use the MakeCall() overload instead.</param>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool MakeCall(string numberToCall, string accountCode)
    {
      string sessionID = string.Empty;
      bool success = false;

      // A null monitoredDevice is the only precondition; unlike the other actions, no call needs
      // to be remembered.
      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      try
      {
        // A null account code is sent as empty; the session id is always empty here and in every
        // other action.
        monitoredDevice.MakeCall(sessionID, numberToCall, accountCode ?? string.Empty, string.Empty, string.Empty);

        // True means only that the request was sent without throwing; the outcome arrives later
        // through the call events.
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// MakeCall method.  Dials the given number as a new call.
    /// </summary>
    /// <param name="numberToCall">Phone number to call to complete the call.</param>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool MakeConsultationCall(string numberToCall, bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      // With the check off and no remembered call, lastCallEvent.CallID below throws a
      // NullReferenceException, which reaches the caller wrapped as a CallControlException.
      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // The consultation is placed against the remembered call, which the CTI server normally
        // holds.
        monitoredDevice.ConsultationCall(sessionID, numberToCall, lastCallEvent.CallID, string.Empty, string.Empty);

        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// TransferCall method.  This method will perform a Consultation Call with the given number and if the call 
    /// is delivered within the SelfServer.Global.ConsultationCallDeliveredTimeout, the method will get the current
    /// call and transfer it to the destination of the consultation call.  If the consultation call fails, the method
    /// will retrieve  original  call that was on hold.
    /// </summary>
    /// <param name="phoneNumber">Phone number that agent is making transfer to.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool TransferCall(string phoneNumber)
    {
      return TransferCall(phoneNumber, false);
    }

    /// <summary>
    /// TransferCall method.  This method will perform a Consultation Call with the given number and if the call 
    /// is delivered within the SelfServer.Global.ConsultationCallDeliveredTimeout, the method will get the current
    /// call and transfer it to the destination of the consultation call.  If the consultation call fails, the method
    /// will retrieve  original  call that was on hold.
    /// </summary>
    /// <param name="phoneNumber">Phone number that agent is making transfer to.</param>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool TransferCall(string phoneNumber, bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Attached just before dialing so a fast delivery is not missed, and detached in finally
        // on every path.
        this.consultationCallDeliveredSignal.Reset();
        this.monitoredDevice.CallDelivered += monitoredDevice_ConsultationCallDelivered;
        monitoredDevice.ConsultationCall(sessionID, phoneNumber, lastCallEvent.CallID, string.Empty, string.Empty);

        // Global.ConsultationCallDeliveredTimeout is in seconds; for example, 10 waits up to 10 s
        // and returns false on timeout.
        if (this.consultationCallDeliveredSignal.WaitOne(TimeSpan.FromSeconds(Global.ConsultationCallDeliveredTimeout)))
        {
          // By now the delivered event of the consultation leg has run RememberLastCallEvent, so
          // lastCallEvent may already be the consultation call, not the original.
          monitoredDevice.TransferCall(sessionID, lastCallEvent.CallID);
          success = true;
        }
        else
        {
          // On timeout the consultation is cancelled and false is returned without throwing.
          monitoredDevice.CancelConsCall(sessionID, lastCallEvent.CallID);
        }
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }
      finally
      {
        // This detaches only the temporary handler; the permanent monitoredDevice_CallDelivered
        // stays attached.
        this.monitoredDevice.CallDelivered -= monitoredDevice_ConsultationCallDelivered;
      }

      return success;
    }

    /// <summary>
    /// TransferCall method.  This method will transfer the current call to the destination of the consultation call.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool TransferConsultationCall()
    {
      return TransferConsultationCall(false);
    }

    /// <summary>
    /// TransferCall method.  This method will transfer the current call to the destination of the consultation call.
    /// </summary>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool TransferConsultationCall(bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Completes a consultation the caller placed earlier, for example with
        // MakeConsultationCall; it does not wait for delivery.
        monitoredDevice.TransferCall(sessionID, lastCallEvent.CallID);
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// ConferenceCall method.  This method will perform a Consultation Call with the given number and if the call 
    /// is delivered within the SelfServer.Global.ConsultationCallEstablishedTimeout, the method will get the current
    /// call and get the current call and combine it with the destination of the consultation call.  If the consultation 
    /// call fails, the method will disconnect the consultation call and retrieve original call that was on hold.
    /// </summary>
    /// <param name="phoneNumber">Phone number that agent is creating conference with.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool ConferenceCall(string phoneNumber)
    {
      return ConferenceCall(phoneNumber, false);
    }

    /// <summary>
    /// ConferenceCall method.  This method will perform a Consultation Call with the given number and if the call 
    /// is delivered within the SelfServer.Global.ConsultationCallEstablishedTimeout, the method will get the current
    /// call and get the current call and combine it with the destination of the consultation call.  If the consultation 
    /// call fails, the method will disconnect the consultation call and retrieve original call that was on hold.
    /// </summary>
    /// <param name="phoneNumber">Phone number that agent is creating conference with.</param>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool ConferenceCall(string phoneNumber, bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Conference waits for the leg to be established, not just delivered, because the far
        // party must have answered before the calls can be joined.
        this.consultationCallEstablishedSignal.Reset();
        this.monitoredDevice.CallEstablished += monitoredDevice_ConsultationCallEstablished;
        monitoredDevice.ConsultationCall(sessionID, phoneNumber, lastCallEvent.CallID, string.Empty, string.Empty);

        // Global.ConsultationCallEstablishedTimeout is in seconds; for example, 30 waits up to 30
        // s for an answer.
        if (this.consultationCallEstablishedSignal.WaitOne(TimeSpan.FromSeconds(Global.ConsultationCallEstablishedTimeout)))
        {
          // The established handler has already remembered the consultation leg, so lastCallEvent
          // here may be that leg's id.
          monitoredDevice.ConferenceCall(sessionID, lastCallEvent.CallID);
          success = true;
        }
        else
        {
          // On timeout the consultation is cancelled and false is returned without throwing.
          monitoredDevice.CancelConsCall(sessionID, lastCallEvent.CallID);
        }
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }
      finally
      {
        this.monitoredDevice.CallEstablished -= monitoredDevice_ConsultationCallEstablished;
      }

      return success;
    }

    /// <summary>
    /// ConferenceCall method.  This method will conference the current call with the destination of the consultation call.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool ConferenceCall()
    {
      return ConferenceCall(false);
    }

    /// <summary>
    /// ConferenceCall method.  This method will conference the current call with the destination of the consultation call.
    /// </summary>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool ConferenceCall(bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Joins calls already in progress; the consultation must have been set up beforehand.
        monitoredDevice.ConferenceCall(sessionID, lastCallEvent.CallID);
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// CancelConsultationCall method.  This method is used to disconnect a consultation call in the event
    /// that a consultation call fails.
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool CancelConsultationCall()
    {
      return CancelConsultationCall(false);
    }

    /// <summary>
    /// CancelConsultationCall method.  This method is used to disconnect a consultation call in the event
    /// that a consultation call fails.
    /// </summary>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool CancelConsultationCall(bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Also used to back out of a consultation without waiting for it to fail.
        monitoredDevice.CancelConsCall(sessionID, lastCallEvent.CallID);
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// ClearCall method
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool ClearCall()
    {
      return ClearCall(false);
    }

    /// <summary>
    /// ClearCall method
    /// </summary>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool ClearCall(bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Clears the remembered call; the cleared event that follows then forgets it through
        // ResetLastCallEvent.
        monitoredDevice.ClearCall(sessionID, lastCallEvent.CallID);
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// HoldCall method
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool HoldCall()
    {
      return HoldCall(false);
    }

    /// <summary>
    /// HoldCall method
    /// </summary>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool HoldCall(bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Held events do not change lastCallEvent, so RetrieveCall after HoldCall targets the same
        // call.
        monitoredDevice.HoldCall(sessionID, lastCallEvent.CallID);
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// RetrieveCall method
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool RetrieveCall()
    {
      return RetrieveCall(false);
    }

    /// <summary>
    /// RetrieveCall method
    /// </summary>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool RetrieveCall(bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      // An empty device id is sent; the call id alone selects the call to retrieve.
      string deviceID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // The library method name is spelled RetreiveCall.
        monitoredDevice.RetreiveCall(sessionID, deviceID, lastCallEvent.CallID);
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// AnswerCall method
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool AnswerCall()
    {
      return AnswerCall(false);
    }

    /// <summary>
    /// AnswerCall method
    /// </summary>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool AnswerCall(bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Answers the remembered call, normally the one from the most recent received or delivered
        // event.
        monitoredDevice.AnswerCall(sessionID, lastCallEvent.CallID);
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// TradeCall method
    /// </summary>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool TradeCall()
    {
      return TradeCall(false);
    }

    /// <summary>
    /// TradeCall method
    /// </summary>
    /// <param name="checkIsCallAvailable">Indicates whether to verify if there is a active call before calling the method.</param>
    /// <returns>(bool) Indicates whether or not the transaction succeeded.
    /// True if successful.</returns>
    /// <exception cref="DeviceNotMonitoredException">DeviceNotMonitoredException</exception>
    /// <exception cref="CallControlException">CallControlException</exception>
    /// <exception cref="NoCallAvailableException">NoCallAvailableException</exception>
    public bool TradeCall(bool checkIsCallAvailable)
    {
      string sessionID = string.Empty;
      bool success = false;

      if (this.monitoredDevice == null)
      {
        throw new DeviceNotMonitoredException();
      }

      if (checkIsCallAvailable && this.lastCallEvent == null)
      {
        throw new NoCallAvailableException();
      }

      try
      {
        // Trade maps to the library's AlternateCall: it swaps the held call and the active call.
        monitoredDevice.AlternateCall(sessionID, lastCallEvent.CallID);
        success = true;
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return success;
    }

    /// <summary>
    /// Adds all supplied Call Notes to the current call that the monitored device is currently connected to 
    /// unless the Caller ID Tactical (CID) Call Notes Tone is already present.
    /// </summary>
    /// <exception cref="CallControlException">CallControlException</exception>
    public bool AddCallNotes(string[] notes)
    {
      // Notes are sent one at a time; if one throws, the notes before it stay added and the rest
      // are skipped.
      try
      {
        // Resolved once before the loop, so every note goes to the same call even if events arrive
        // while it runs.
        var callID = this.GetCallNotesMitaiCallID();

        // A null notes array throws here and reaches the caller wrapped as a CallControlException;
        // an empty array adds nothing and returns true.
        foreach (var note in notes)
        {
          // With no remembered call the call id is empty; the annotation is still sent.
          this.ClientCallDetails.AddCallAnnotation(this.Node.Pkey, this.BaseDeviceID, callID, note);
        }
      }
      catch (Exception ex)
      {
        throw new CallControlException(ex);
      }

      return true;
    }

    #endregion

    #region Helper methods (internal/protected)

    /// <summary>
    /// Must set the three hot-desk fields; a field left null makes its getter call this again on
    /// every read.
    /// </summary>
    protected abstract void LoadExternalHotDeskUserPropertyValues();

    #endregion

    #region Client Call Details (public/internal/protected)

    public void AddClientCallAnnotationMonitor(CCTypes.CallReceivedEventArgs e)
    {
      var nodePkey = this.Node.Pkey;
      // The annotation monitor is keyed by the calling device's call reference id, not by this
      // device's id.
      var deviceID = e.CallingDevice.CallReferenceID.ToString();
		// -1 is passed as the third argument; the call is linked through the base-class
		// GlobalCallId.
		this.ClientCallDetails.AddClientCallAnnotationMonitor(nodePkey, deviceID, -1, ((CCTypes.CallEventArgs)e).GlobalCallId);
    }

    /// <summary>
    /// Returns an empty string when no call is remembered, never null.
    /// </summary>
    private string GetCallNotesMitaiCallID()
    {
      var callID = string.Empty;

      // Both branches read GlobalCallId.GlobalCallId. The received-event cast selects the
      // GlobalCallId declared on CallReceivedEvent, which can differ from the base CallEvent
      // member.
      var eventConverted = this.lastCallEvent as CallReceivedEvent;

      if (eventConverted != null)
      {
        callID = eventConverted.GlobalCallId.GlobalCallId;
      }
      else if (this.lastCallEvent != null)
      {
        callID = this.lastCallEvent.GlobalCallId.GlobalCallId;
      }

      return callID;
    }

    #endregion
  }
}
