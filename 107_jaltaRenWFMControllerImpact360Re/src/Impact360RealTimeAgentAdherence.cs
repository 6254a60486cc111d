/*
 * Forwards agent-state activity from an RTSuperClient connection to the Impact360RealtimeInterface
 * calls. Start reads four app settings, validates them, and logs in to the enterprise service to
 * check the workforce-management licence. It then connects the client, whose login, logout,
 * agent-state and data-link alarm events become link-status, agent-event and ACD-status calls. A
 * background thread waits on four auto-reset events: three are handed to the interface's Init, and
 * the fourth is set only when Stop ends the thread. Nearly every method logs its exceptions and
 * swallows them, so a failed step never reaches the caller.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Text;
using System.Threading;
using jaltaRen.WFM.Controller.Common;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WFM.Controller.Impact360.RealTimeInterface;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Types;

namespace jaltaRen.WFM.Controller.Impact360.RealTime
{
  /// <summary>
  /// The values double as positions in the event array and as WaitAny results, so they must stay
  /// contiguous from zero; LOG_GENERATED, the highest, sizes the array.
  /// </summary>
  enum EVENT_INDEX : int
  {
    CONFIG_CHANGE = 0,
    SHUTDOWN = 1,

    // These signals are internal and do not map back to Impact 360
    EXIT_EVENT = 2,
    LOG_GENERATED = 3
  }

  public class Impact360RealTimeAgentAdherence
  {
    /// <summary>
    /// Bits tested against AlarmFlags in DataLink_AlarmFired; the offline bit is checked first, so
    /// it wins when both are set.
    /// </summary>
    private const uint MEDIA_LINK_OFFLINE_FLAG = 0x2u;
    private const uint API_DROP_ALARM_FLAG = 0x800000u;

    /// <summary>
    /// Created on first access through Instance; every later read returns this same object.
    /// </summary>
    private static Impact360RealTimeAgentAdherence m_Instance;

    /// <summary>
    /// Created by StartRTSuperClient and set back to null by Stop, so a Start after Stop builds a
    /// fresh client.
    /// </summary>
    private RTSuperClient m_RTSuperClient = null;

    /// <summary>
    /// One AutoResetEvent per EVENT_INDEX value, built in the constructor and read by Init, the
    /// listener loop and TerminateEventListenerThread.
    /// </summary>
    private AutoResetEvent[] m_AutoResetEventCollection = null;
    private System.Threading.Thread m_EventListenerThread = null;

    private string[] Args { get; set; }
    private string EnterpriseServerIP { get; set; }
    private string BPFXServer { get; set; }
    private string BPFXPort { get; set; }
    private string BPFXDesc { get; set; }

    /// <summary>
    /// Written by Start and Stop and read by the logout handler, which runs on the client's event
    /// path rather than the caller's thread.
    /// </summary>
    private bool ShuttingDown { get; set; }

    #region Constructor
    // Singleton Constructor
    private Impact360RealTimeAgentAdherence()
    {
      Logger.Detailed.SetupStandardLoggingToLogsDir();

      // Size is LOG_GENERATED + 1, that is 4, one slot per EVENT_INDEX value.
      m_AutoResetEventCollection = new AutoResetEvent[(int)EVENT_INDEX.LOG_GENERATED + 1];

      for (int i = 0; i <= (int)EVENT_INDEX.LOG_GENERATED; ++i)
      {
        // Each event starts unsignaled; after it wakes one wait it resets itself, so a signal is
        // consumed once.
        m_AutoResetEventCollection[i] = new AutoResetEvent(false);
      }
    }
    #endregion ////  Constructor

    #region Public Methods
    public static Impact360RealTimeAgentAdherence Instance
    {
      get
      {
        if (m_Instance == null)
        {
          m_Instance = new Impact360RealTimeAgentAdherence();
        }

        return m_Instance;
      }
    }

    public void Start(string[] args)
    {
      try
      {
        // Cleared first, so after an earlier Stop, logouts again produce link-down messages.
        ShuttingDown = false;

        GetConfigFileValues();

        // The && short-circuits: the licence check, which logs in to the enterprise server, runs
        // only when all four settings are present. Any false result leaves the client, the
        // interface and the listener thread unstarted, with only log entries to show it.
        if (ValidateConfigFileValues() && IsLicensedForWFM())
        {
          // Args must be stored before LogCommandLineArgs and InitImpact360RealtimeInterface,
          // which both read it; null args make each of them log its own error.
          Args = args;

          LogCommandLineArgs();

          StartRTSuperClient();

          InitImpact360RealtimeInterface();

          // The listener starts last, after Init has received the event handles it will signal.
          InitEventListenerThread();
        }
      }
      catch (Exception ex)
      {
        // Start returns normally here, so its caller cannot tell that a step failed.
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    public void Stop()
    {
      try
      {
        // Set before Disconnect, so any logout raised during this deliberate stop sends no
        // link-down to the interface.
        ShuttingDown = true;

        Logger.Log(Level.Info, string.Format("{0}: Sending Terminate message to Impact360 server.", MethodBase.GetCurrentMethod().Name));

        Impact360RealtimeInterface.Terminate();

        if (m_RTSuperClient != null)
        {
          m_RTSuperClient.Disconnect();
          m_RTSuperClient = null;
        }

        // The listener thread is stopped last, after the interface and the client have been shut
        // down.
        TerminateEventListenerThread();
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }
    #endregion ///  Public Methods

    #region Private Methods
    private void GetConfigFileValues()
    {
      try
      {
        // A missing key reads as null, which ValidateConfigFileValues then rejects.
        System.Collections.Specialized.NameValueCollection collection = ConfigurationManager.AppSettings;

        EnterpriseServerIP = collection["EnterpriseServerIP"];
        BPFXServer = collection["BPFXServer"];
        BPFXPort = collection["BPFXPort"];
        BPFXDesc = collection["BPFXDesc"];
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private bool ValidateConfigFileValues()
    {
      try
      {
        // Checks run in this order and stop at the first empty value, so only one problem is
        // reported per start. A missing BPFXDesc is logged at warning level yet returns false like
        // the others.
        if (string.IsNullOrEmpty(EnterpriseServerIP))
        {
          Logger.Log(Level.Error, string.Format("{0}: EnterpriseServerIP not configured in App.config file.", MethodBase.GetCurrentMethod().Name));
          return false;
        }

        if (string.IsNullOrEmpty(BPFXServer))
        {
          Logger.Log(Level.Error, string.Format("{0}: BPFXServer not configured in App.config file.", MethodBase.GetCurrentMethod().Name));
          return false;
        }

        if (string.IsNullOrEmpty(BPFXPort))
        {
          Logger.Log(Level.Error, string.Format("{0}: BPFXPort not configured in App.config file.", MethodBase.GetCurrentMethod().Name));
          return false;
        }

        if (string.IsNullOrEmpty(BPFXDesc))
        {
          Logger.Log(Level.Warn, string.Format("{0}: BPFXDesc not configured in App.config file.", MethodBase.GetCurrentMethod().Name));
          return false;
        }

        return true;
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
        return false;
      }
    }

    private bool IsLicensedForWFM()
    {
      bool bWorkForceMgtLicensed = false;

      try
      {
        // The login must succeed before the licensing service is called. Every failure below is
        // thrown into the catch, which logs it and leaves the result false.
        if (Authentication.Instance.LoginProcess(EnterpriseServerIP, true, null, null) != LoginStatus.Success)
        {
          throw new Exception("Could not connect to the ZENVAFEN Enterprise Service.");
        }

        GetLicenseInformationResponse licenseInfo = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest());
        if (licenseInfo == null)
        {
          throw new Exception("LicenseInfoResponse is null!");
        }

        if (licenseInfo.HasErrors)
        {
          throw ESException.FromESException(licenseInfo.Error);
        }

        // True is returned only when every step succeeds and this licence flag is set.
        bWorkForceMgtLicensed = licenseInfo.License.IsLicensedForWorkforceManagementConnector;
        if (!bWorkForceMgtLicensed)
        {
          Logger.Log(Level.Error, string.Format("{0}: not licensed from workforce management.", MethodBase.GetCurrentMethod().Name));
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }

      return bWorkForceMgtLicensed;
    }

    private void LogCommandLineArgs()
    {
      try
      {
        StringBuilder sb = new StringBuilder();

        // Example: args { "-a", "b" } build "-a b ", and TrimEnd turns that into "-a b".
        foreach (string arg in Args)
        {
          sb.Append(arg + " ");
        }

        Logger.Log(Level.Info, string.Format("{0}: Command line arguments are [{1}]", MethodBase.GetCurrentMethod().Name,
                                             sb.ToString().TrimEnd()));
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void InitImpact360RealtimeInterface()
    {
      try
      {
        // The OS handles of three events are passed so the interface side can signal them.
        // EXIT_EVENT is left out because only TerminateEventListenerThread sets it.
        int nConfigEventHandle = m_AutoResetEventCollection[(int)EVENT_INDEX.CONFIG_CHANGE].SafeWaitHandle.DangerousGetHandle().ToInt32();
        int nShutdownEventHandle = m_AutoResetEventCollection[(int)EVENT_INDEX.SHUTDOWN].SafeWaitHandle.DangerousGetHandle().ToInt32();
        int nLogEventHandle = m_AutoResetEventCollection[(int)EVENT_INDEX.LOG_GENERATED].SafeWaitHandle.DangerousGetHandle().ToInt32();

        Logger.Log(Level.Info, string.Format("{0}: Sending Init message to Impact360 server.", MethodBase.GetCurrentMethod().Name));

        // Init receives the count with the array, plus the three validated BPFX settings.
        Impact360RealtimeInterface.Init(Args.Length, Args, BPFXServer, BPFXPort, BPFXDesc,
                                        nConfigEventHandle, nShutdownEventHandle, nLogEventHandle);
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void InitEventListenerThread()
    {
      try
      {
        m_EventListenerThread = new System.Threading.Thread(new System.Threading.ThreadStart(ListenOnImpact360EventsCallback));
        // As a background thread it does not keep the process alive by itself.
        m_EventListenerThread.IsBackground = true;
        m_EventListenerThread.Name = "Impact360 Event Listener Thread";
        m_EventListenerThread.Start();

        Logger.Log(Level.Info, string.Format("{0}: Impact360 Event Listener Thread started", MethodBase.GetCurrentMethod().Name));
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void TerminateEventListenerThread()
    {
      try
      {
        // Signals the listener to leave its loop, then waits at most one second for it to finish.
        m_AutoResetEventCollection[(int)EVENT_INDEX.EXIT_EVENT].Set();

        if (m_EventListenerThread.Join(TimeSpan.FromSeconds(1)) == false)
        {
          Logger.Log(Level.Warn, string.Format("{0}: Impact360 Event Listener Thread did not respond to exit event, aborting.", MethodBase.GetCurrentMethod().Name));

          // Reached only when the join times out; the listener's ThreadAbortException handler then
          // ends the thread through its finally block.
          m_EventListenerThread.Abort();
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void ListenOnImpact360EventsCallback()
    {
      try
      {
        bool bMainLoop = true;

        while (bMainLoop)
        {
          try
          {
            int nEvent;

            // Waits up to one second for any event. When several are signaled, the lowest index is
            // returned, so a pending CONFIG_CHANGE is handled one pass before EXIT_EVENT. Only the
            // returned event is reset; the others stay signaled for later passes.
            nEvent = WaitHandle.WaitAny(m_AutoResetEventCollection, TimeSpan.FromSeconds(1), true);

            switch ((EVENT_INDEX)nEvent)
            {
              case EVENT_INDEX.CONFIG_CHANGE:
                Logger.Log(Level.Info, string.Format("{0}: Received config change request.", MethodBase.GetCurrentMethod().Name));
                // Config reload is not supported at this time.
                break;
              case EVENT_INDEX.SHUTDOWN:
                Logger.Log(Level.Info, string.Format("{0}: Received BPFX server shutdown.", MethodBase.GetCurrentMethod().Name));
                // Realtime server shutting down may not mean BPFX server shutting down.
                // Do not do anything with this event at this time.
                break;
              case EVENT_INDEX.EXIT_EVENT:
                Logger.Log(Level.Info, string.Format("{0}: Received shutdown request.", MethodBase.GetCurrentMethod().Name));
                // The loop ends after this pass, and the finally block logs the exit.
                bMainLoop = false;
                break;
              case EVENT_INDEX.LOG_GENERATED:
                // A single log signal drains a batch of queued strings rather than just one.
                PopLogs();
                break;
              default:
                // A timeout returns WaitHandle.WaitTimeout and falls through here silently, so the
                // loop simply waits again.
                if (nEvent != WaitHandle.WaitTimeout)
                {
                  Logger.Log(Level.Warn, string.Format("{0}: UNKNOWN EVENT TYPE [{1}].", MethodBase.GetCurrentMethod().Name, nEvent));
                }
                break;
            }
          }
          catch (Exception ex)
          {
            // This per-pass catch keeps the loop running after a failing handler.
            Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
          }
        }
      }
      catch (ThreadAbortException)
      {
        // Runs when TerminateEventListenerThread aborts a listener that missed the one-second
        // join.
        Logger.Log(Level.Info, string.Format("Threading abort exception encountered in {0}", MethodBase.GetCurrentMethod().Name));
        // Reset the exception to stop propagation. by calling ResetAbort
        Thread.ResetAbort();
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}; Stack trace: {2}",
                           MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace));
      }
      finally
      {
        Logger.Log(Level.Info, string.Format("{0}: Impact360 Event listener exiting", MethodBase.GetCurrentMethod().Name));
      }
    }

    private void StartRTSuperClient()
    {
      try
      {
        // An existing client is reused. The handlers below are added on every call, so a second
        // Start on the same client would add them twice.
        if (m_RTSuperClient == null)
        {
          m_RTSuperClient = new jaltaRen.WFM.Controller.Common.RTSuperClient(1, true, EnterpriseServerIP);
        }

        Logger.Log(Level.Info, "Registering events...");
        m_RTSuperClient.RTStreamLoggedOut += new EventHandler(RTStream_LoggedOut);
        m_RTSuperClient.RTStreamLoggedIn += new EventHandler<SrvrLoginAckEventArgs>(RTStream_LoggedIn);
        m_RTSuperClient.AgentStateChanged += new EventHandler<ExtendedAgentStateChangedEventArgs>(Agent_StateChanged);
        m_RTSuperClient.AgentStateInitialized += new EventHandler<ExtendedAgentStateChangedEventArgs>(Agent_StateInitialized);
        m_RTSuperClient.DataLinkAlarmFired += new EventHandler<AlarmEventArgs>(DataLink_AlarmFired);
        Logger.Log(Level.Info, "RTSuperClient events registered!");

        Logger.Log(Level.Info, string.Format("{0}: Attempting to connect to {1}:{2}", MethodBase.GetCurrentMethod().Name,
            EnterpriseServerIP,
            m_RTSuperClient.RealTimePort));

        // Connect runs after the handlers are attached, so events raised once connected reach
        // them.
        m_RTSuperClient.Connect(jaltaRen.WFM.Controller.Common.MonitorType.AgentState, Guid.Empty);
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void PopLogs()
    {
      try
      {
        PF_LOGSTRING logString;

        logString = new PF_LOGSTRING();

        // Calls PopLog exactly 100 times per signal and does not stop when it returns false. The
        // one struct is reused, so each successful pop overwrites the previous string after that
        // string has been logged.
        for (int i = 0; i < 100; i++)
        {
          if (Impact360RealtimeInterface.PopLog(ref logString) == true)
          {
            Logger.Log(Level.Info, string.Format("{0}: {1}", MethodBase.GetCurrentMethod().Name, logString.m_strLog));
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    #region VMS Event Handlers
    private void RTStream_LoggedIn(object sender, SrvrLoginAckEventArgs e)
    {
      try
      {
        Logger.Log(Level.Info, string.Format("{0}: Sending Link Status Up message to Impact360 server.", MethodBase.GetCurrentMethod().Name));
        // Link-up is sent on every login acknowledgement, including after a reconnect.
        Impact360RealtimeInterface.LinkStatus(true);
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void RTStream_LoggedOut(object sender, EventArgs e)
    {
      try
      {
        if (ShuttingDown == false)
        {
          Logger.Log(Level.Info, string.Format("{0}: Sending Link Status Down message to Impact360 server.", MethodBase.GetCurrentMethod().Name));
          Impact360RealtimeInterface.LinkStatus(false);
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void Agent_StateChanged(object sender, ExtendedAgentStateChangedEventArgs e)
    {
      try
      {
        Logger.Log(Level.Info, string.Format("{0}: Sending Agent State Change message to Impact360 server, Media: {1}; Extn: {2}; ID: {3}; State: {4}; RC: {5}",
                                             MethodBase.GetCurrentMethod().Name, e.MediaNodeID.ToString(), 
                                             e.Stats.Extension, e.AgentReporting, e.Stats.EventState.ToString(), e.MKB_RC));

        // The media node ID and the event state are sent as strings; the remaining arguments are
        // fixed literals, identical for every agent.
        Impact360RealtimeInterface.SendEvent(e.AgentReporting, e.Stats.Extension, "", e.MediaNodeID.ToString(), 
                                        e.Stats.EventState.ToString(), e.MKB_RC, "", "Voice", "", true);
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void Agent_StateInitialized(object sender, ExtendedAgentStateChangedEventArgs e)
    {
      try
      {
        Logger.Log(Level.Info, string.Format("{0}: Sending [initial] Agent State Change message to Impact360 server, Media: {1}; Extn: {2}; ID: {3}; State: {4}; RC: {5}",
                                     MethodBase.GetCurrentMethod().Name, e.MediaNodeID.ToString(),
                                     e.Stats.Extension, e.AgentReporting, e.Stats.EventState.ToString(), e.MKB_RC));

        // This call is the same as the one in Agent_StateChanged, so the interface receives
        // initial states and changes in the same form; only the log text differs.
        Impact360RealtimeInterface.SendEvent(e.AgentReporting, e.Stats.Extension, "", e.MediaNodeID.ToString(),
                                             e.Stats.EventState.ToString(), e.MKB_RC, "", "Voice", "", true);
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    private void DataLink_AlarmFired(object sender, AlarmEventArgs e)
    {
      try
      {
        // Example: AlarmFlags 0x800002 has both bits set and takes this branch; 0x800000 takes the
        // next one.
        if ((e.AlarmFlags & MEDIA_LINK_OFFLINE_FLAG) != 0)
        {
          Logger.Log(Level.Warn, string.Format("Media {0} is offline", e.NodeID));
          Impact360RealtimeInterface.ACDStatus(e.NodeID, false);
        }
        else if ((e.AlarmFlags & API_DROP_ALARM_FLAG) != 0)
        {
          Logger.Log(Level.Warn, string.Format("ACD link is down for media {0}", e.NodeID));
          Impact360RealtimeInterface.ACDStatus(e.NodeID, false);
        }
        else
        {
          // Any alarm with neither bit set, for example AlarmFlags 0, is reported as the link
          // being up.
          Logger.Log(Level.Info, string.Format("CTI link is up for media {0}", e.NodeID));
          Impact360RealtimeInterface.ACDStatus(e.NodeID, true);
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.Error, string.Format("Error encountered in {0}: {1}", MethodBase.GetCurrentMethod().Name, ex.ToString()));
      }
    }

    #endregion // VMS Event Handlers

    #endregion /// Private Methods
  }
}
