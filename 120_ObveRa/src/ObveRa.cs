/*
 * Wraps a call-control device link and a real-time (RT) client link behind one agent-facing
 * object, and keeps its own timestamped text log next to the library's logging. Construction opens
 * the local log and starts a background worker over a DeviceEventQueue. Connect then runs a fixed
 * chain: it stores credentials, signs in to Enterprise Services, resolves the agent, extension and
 * device node, loads codes and queues, subscribes RT events and opens both clients, and records 1
 * or 2 in ConnectionStatus. The call methods act on MiTaiDevice using DeviceDN, which Connect
 * chooses. Disconnect and Logout undo that state to different depths.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl;
using jaltaRen.Client.CallControl.Realtime;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.RTClient;

namespace ObveRa
{
    using CTIAdapterSharpLib;
    using System.Collections.Generic;
    using System.Diagnostics;

    public partial class ObveRa : IObveRa
    {
        public const string PRIVATE_CALL = "Private";
        /// <summary>
        /// Gives month abbreviation, day, year, then 12-hour time with four fractional-second
        /// digits and an AM/PM designator; LogLocal puts this at the start of every line.
        /// </summary>
        public const string LoggerDateTimeFormat = "MMM-dd-yyyy hh:mm:ss.ffff tt";
        /// <summary>
        /// Static, so all instances share one writer, and each constructor call replaces it. It
        /// stays null if opening the log fails, and LogLocal then writes to the console only.
        /// </summary>
        static StreamWriter logWriter;
        const int threadTimeout = 100;
        const int m_ConnectionTimeout = 10000;

        /// <summary>
        /// Makes the log folder under the user's Personal folder, points the library's verbose
        /// logging at it, rotates the local log file, and opens it for appending. The inner catch
        /// rethrows only to the outer catch, so a failure here is reported to the event log and
        /// console and never escapes the constructor.
        /// </summary>
        void initLocalLogWriter()
        {
            try
            {
                string logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), CTIConstants.ZENVAFENLogs);

                if (!Directory.Exists(logFilePath))
                {
                    try
                    {
                        // Directory security is applied before the directory is created; an
                        // exception from either call is written out and rethrown, so the log file
                        // steps below are skipped.
                        CTIUtils.AddDirectorySecurity(logFilePath, FileSystemRights.FullControl, AccessControlType.Allow);
                        Directory.CreateDirectory(logFilePath);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        CTIUtils.WriteToApplicationEventLog(ex.ToString(), EventLogEntryType.Error);
                        throw;
                    }
                }
                string loggerPath = logFilePath;
                Logger.Detailed.SetupStandardLogging(logFilePath, Level.Verbose);
                
                // Rotation keeps at most one older file. When the current log is over 50 * 1024 *
                // 1024 = 52,428,800 bytes, any existing .old.txt is deleted first, because
                // File.Move throws if its target exists, and the current file is then renamed to
                // take its place.
                loggerPath = Path.Combine(logFilePath, @"ObveRaLog.old.txt");
                logFilePath = Path.Combine(logFilePath, @"ObveRaLog.txt");
                if (File.Exists(logFilePath) && (new FileInfo(logFilePath).Length) > 50 * 1024 * 1024)
                {
                    if (File.Exists(loggerPath))
                    {
                        File.Delete(loggerPath);
                    }
                    File.Move(logFilePath, loggerPath);
                }
                // Opens in append mode (true), so lines from earlier runs are kept. ASCII encoding
                // writes any non-ASCII character as '?'.
                logWriter = new StreamWriter(logFilePath, true, Encoding.ASCII);
            }
            catch (Exception ex)
            {
                CTIUtils.WriteToApplicationEventLog(ex.ToString(), EventLogEntryType.Error);
                Console.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Prefixes the timestamp and always echoes the line to the console, even when no file
        /// writer exists.
        /// </summary>
        public static void LogLocal(string text)
        {
            text = string.Format("{0} {1}", DateTime.Now.ToString(LoggerDateTimeFormat), text);
            Console.WriteLine(text);
            if (logWriter == null)
            {
                return;
            }
            // The lock on the shared static writer stops lines from different threads from
            // interleaving. Flushing after each line keeps the file up to date if the process ends
            // suddenly.
            lock (logWriter)
            {
                try
                {
                    logWriter.WriteLine(text);
                    logWriter.Flush();
                }
                catch (Exception ex)
                {
                    // A write failure is only echoed to the console, so logging never throws to
                    // the caller.
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        bool m_ClientDetailsReceived;
        bool m_AllClientDetailsReceived;
        /// <summary>
        /// Holds a CallControlConnectionState cast to byte. Disconnect resets it to Offline, and
        /// Logout checks it for Online before it disconnects the RT client.
        /// </summary>
        byte m_GeneralConnectionState;
        const string m_XML_CALLINFO_ROOT = "Root";
        const string m_DUMMY_NUMBER = "5555551234";
        string m_CallID = string.Empty;
        string m_DeliveredCallID = string.Empty;
        string m_DeliveredTo = string.Empty;
        string m_CallingDeviceDomain1 = string.Empty;
        string m_CallingDeviceDomain2 = string.Empty;
        string m_CallReceivedCause1 = string.Empty;
        string m_CallReceivedCause2 = string.Empty;
        string m_PreviouslyReceivedCallingDeviceDn = string.Empty;
        string m_CallingDeviceDn1 = string.Empty;
        string m_CallingDeviceDn2 = string.Empty;
        string m_CallerName1 = string.Empty;
        string m_CallerName2 = string.Empty;

        private string CCMIP { get; set; }

        private string Username { get; set; }

        private string Password { get; set; }

        public string AgentID { get; set; }

        public string Extension { get; set; }

        private bool IsSoftphone { get; set; }

        private bool IsHotdeskingAgent { get; set; }

        private bool IsLicensed { get; set; }

        /// <summary>
        /// AutoResetEvent created unsignaled, so a waiter blocks until Set is called, and each Set
        /// releases only one waiter.
        /// </summary>
        private AutoResetEvent m_LoginSignal = new AutoResetEvent(false);

        private UserIdentity UserIdentity { get; set; }

        private Identity ConnectionIdentity { get; set; }

        /// <summary>
        /// In the shown code: 0 while a connection is being set up or after Disconnect, 1 after
        /// Connect succeeds, 2 after Connect fails.
        /// </summary>
        public int ConnectionStatus { get; set; }

        private Guid EmployeePKey { get; set; }

        private Guid AgentPKey { get; set; }

        private IMonitoredDevice MiTaiDevice { get; set; }

        private string DeviceDN { get; set; }

        private Guid DeviceNodePKey { get; set; }

        private int DeviceNodeID { get; set; }

        private int MiTAIProxyPort { get; set; }

        private int RTPort { get; set; }

        private DSYourSite DSYourSite { get; set; }

        private ICallControlClient MiTaiProxyCallControlClient { get; set; }

        private RTClient EnterpriseServerClient { get; set; }

        private sbyte AgentState { get; set; }

        /// <summary>
        /// Connect loads queues only while this is null, and Disconnect does not reset it, so
        /// queues loaded once are kept across reconnects.
        /// </summary>
        private Dictionary<Guid, YSQueue> YSQueues { get; set; }

        private Dictionary<Guid, string> m_YSAgentEmployees = new Dictionary<Guid, string>();

        private Dictionary<Guid, string> m_YSAgentExtensions = new Dictionary<Guid, string>();

        private Dictionary<Guid, YSGroup> m_RegisteredQueues = new Dictionary<Guid, YSGroup>();

        private Dictionary<Guid, YSGroup> m_RegisteredAgentGroups = new Dictionary<Guid, YSGroup>();

        /// <summary>
        /// Disconnect sets this to null, which makes the next Connect create it again and reload
        /// the MKB codes.
        /// </summary>
        private Dictionary<string, string> MKBCodes { get; set; }

        private Dictionary<string, string> AccountCodes { get; set; }

        private Dictionary<string, string> WrapUpCodes { get; set; }

        public DeviceEventQueue EventQueue { get; set; }

        private int m_RetryInitializingCounter = 3;
        private Thread EventQueueThread;
        private ElderixUserInterface m_UI;
        private ElderixEventSink m_EventSink;

        private bool m_RetryMonitorDevice = true;

        private int YSEMinimumDigits { get; set; }

        private int YSEMaximumDigits { get; set; }

        private string YSEOutboundDialingPrefix { get; set; }

        private string AgentReportingId { get; set; }

        public bool IsInternalCallType { get; private set; }

        private bool m_IsCallControlClientReconnecting;

        private bool m_IsACDControlClientReconnecting;

        private bool m_IsAgentOnHold;

        /// <summary>
        /// The local log is opened first so that the later steps can write to it. EventQueue is
        /// created before the worker thread, which receives this instance and starts last.
        /// </summary>
        public ObveRa(ElderixEventSink eventSink, ElderixUserInterface UI)
        {
            this.initLocalLogWriter();
            this.m_UI = UI;
            this.m_EventSink = eventSink;
            IsInternalCallType = false;
            EventQueue = new DeviceEventQueue();
            var eventQueueThread = new DeviceEventThread(this);
            EventQueueThread = new Thread(eventQueueThread.ThreadRun);
            // As a background thread, the event worker does not keep the process alive after the
            // foreground threads exit.
            EventQueueThread.IsBackground = true;
            EventQueueThread.Start();
        }

        /// <summary>
        /// Runs on the finalizer thread whenever the garbage collector chooses. CloseEventQueue is
        /// the explicit path, and it also empties the queue before closing it.
        /// </summary>
        ~ObveRa()
        {
            this.EventQueue.Close();
        }

        #region Well Known Methods

        /// <summary>
        /// Leaves the outcome in ConnectionStatus rather than throwing: every failure along the
        /// chain is caught below, sets the status to 2, and is reported through the event sink. The
        /// steps depend on each other in order, so a step that throws stops every step after it.
        /// </summary>
        public void Connect(bool isSoftphone, string zenvafenIp, string username, string password, string agentID, string extension, string registeredQueuesAndAgentGroups, bool isHotdeskingAgent)
        {
            try
            {
                // Any events left in the queue from an earlier session are dropped before a new
                // connection starts.
                this.EventQueue.Empty();
                this.ConnectionStatus = 0;

                this.Username = username;
                this.Password = password;
                this.AgentID = agentID;
                this.Extension = extension;
                this.IsSoftphone = isSoftphone;
                this.IsHotdeskingAgent = isHotdeskingAgent;

                CCMIP = GetCCMIP(zenvafenIp);

                LogIntoEnterpriseServices();

                GetDSYourSite();

                this.AgentPKey = this.DetermineAgentPKey();

                CheckHotDesking();

                // A missing extension is fatal only when CanGuessExtension cannot supply one.
                if (this.IsExtensionUnknown())
                {
                    if (!CanGuessExtension())
                    {
                        throw new Exception("You must enter an extension");
                    }
                }

                // The agent ID and agent key are resolved only for hotdesking agents or when an
                // agent ID was given. A standard agent with an empty ID skips this whole block and
                // works by extension only.
                if (!CTIUtils.StringIsEqual(this.AgentID, string.Empty) || this.IsHotdeskingAgent)
                {
                    // A guess is tried for a hotdesking agent with no ID, or for any agent whose
                    // ID is "?". For example, a hotdesking agent with ID "" guesses, a standard
                    // agent with "?" guesses, and a standard agent with "1234" does not.
                    if ((CTIUtils.StringIsEqual(this.AgentID, string.Empty) && this.IsHotdeskingAgent) || CTIUtils.StringIsEqual(AgentID, @"?"))
                    {
                        if (!CanGuessAgentID())
                        {
                            throw new Exception("The agent ID could not be guessed, please contact your administrator to get your agent ID");
                        }
                    }

                    // Guid.Empty means DetermineAgentPKey found no key, so a second lookup is
                    // tried before giving up.
                    if (this.AgentPKey == Guid.Empty)
                    {
                        if (!CanGetAgentPKey())
                        {
                            throw new Exception("The agent identifier could not be guessed, please contact your administrator");
                        }
                    }
                }

                // DeviceDN is the directory number that every call method below passes to
                // MiTaiDevice and that Logout uses. A standard agent uses the extension and a
                // hotdesking agent uses the agent ID.
                if (this.IsHotdeskingAgent == false)
                {
                    this.DeviceDN = this.Extension;
                    LogLocal(string.Format("[{0}] IsHotdeskingAgent is false (Standard agent), using Extension as DeviceDN: '{1}'", System.Reflection.MethodBase.GetCurrentMethod().Name, DeviceDN));
                }
                else
                {
                    this.DeviceDN = this.AgentID;
                    LogLocal(string.Format("[{0}] IsHotdeskingAgent is true (Hotdesking agent), using AgentID as DeviceDN: '{1}'", System.Reflection.MethodBase.GetCurrentMethod().Name, DeviceDN));
                }
                this.m_EventSink.LogAdded(false, "ObveRa::Connect(..) DeviceDN: " + this.DeviceDN);

                // ConnectionIdentity must be set by now. If it is null, the NullReferenceException
                // reaches the catch below as an ordinary connection failure.
                this.MiTAIProxyPort = ConnectionIdentity.MitaiProxyPort;

                this.RTPort = ConnectionIdentity.RealTimePort;

                // 0 is treated as "node not known yet", so a node ID set by an earlier step is not
                // looked up again.
                if (this.DeviceNodeID == 0)
                {
                    if (!CanGetDeviceNode())
                    {
                        throw new Exception("The device node could not be identified, please contact your administrator");
                    }
                }

                LogLocal(string.Format("[{0}] DeviceNodeID: '{1}'", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceNodeID));

                // MKB codes are fetched only when the dictionary is missing, while account codes
                // are fetched on every Connect.
                if (MKBCodes == null)
                {
                    MKBCodes = new Dictionary<string, string>();
                    GetCodes(CodeType.MKB);
                }
                GetCodes(CodeType.ACCOUNT);

                if (YSQueues == null)
                {
                    GetYSQueues();
                }

                ValidateExtension();

                // Must come after RTPort is read and CCMIP is set, because the RT client is built
                // from those two values.
                RegisterClientEvents();

                // The call-control client is opened only if the RT client connects.
                if (Connect_RTClient())
                {
                    Connect_CallControlClient();
                }

                ReadDialingOptionsFromYSE();

                Thread.Sleep(5000);

                // IsLicensed is read only after the five-second pause. If it is still false, the
                // licensing exception is handled by the catch below like any other failure.
                if (!IsLicensed)
                {
                    throw new Exception("SaleForce Connector Licensing Error, please contact your administrator");
                }

                this.ConnectionStatus = 1;
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::Connect(..) exception {0}", ex.ToString()));
                this.ConnectionStatus = 2;
                this.m_UI.IsError = true;
                // Forces the agent into the unknown logged-out / Logout state, so a failed connect
                // never leaves the last known agent state on display.
                this.CurrentAgentStateChanged((sbyte)jaltaRen.BAL.DataAnalysis.AgentAvailableState.UnknownLoggedout, (sbyte)jaltaRen.BAL.DataAnalysis.AgentStates.Logout, 0);
                Thread.Sleep(1000);
                if (ex is ArgumentException)
                {
                    // An empty-credential ArgumentException raised inside Authentication.LoginUser
                    // is recognised by its message and stack trace and becomes a prompt to enter
                    // credentials. Any other ArgumentException shows its own message.
                    if (ex.Message.Contains("String cannot be null or whitespace") && ex.StackTrace.Contains("EnterpriseServices.Client.Authentication.LoginUser"))
                    {
                        m_EventSink.LogAdded(true, "Please enter user credentials.");
                    }
                    else
                    {
                        m_EventSink.LogAdded(true, ex.Message);
                    }
                }
                else
                {
                    m_EventSink.LogAdded(true, string.Format("ObveRa::Connect(..) exception{0}{1}", Environment.NewLine, ex.Message));
                }
            }
        }

        /// <summary>
        /// Empties the queue before closing it, so events still waiting are dropped rather than
        /// handled.
        /// </summary>
        public void CloseEventQueue()
        {
            EventQueue.Empty();
            EventQueue.Close();
        }

        public int GetConnectionStatus()
        {
            return this.ConnectionStatus;
        }

        /// <summary>
        /// This tears down both links, clears the stored credentials and cached codes, and logs out
        /// of Enterprise Services. The call-control client is closed and dropped only if it is still
        /// open; otherwise the reference is kept. The RT client is always unsubscribed and dropped.
        /// </summary>
        public void Disconnect()
        {
            // One try covers every step, so an exception stops the remaining cleanup and is only
            // logged and reported.
            try
            {
                if (MiTaiProxyCallControlClient != null)
                {
                    if (((RealtimeCallControlClient)MiTaiProxyCallControlClient).IsOpen)
                    {
                        MiTaiProxyCallControlClient.Close();
                        MiTaiProxyCallControlClient.ConnectionStatusChanged -= ConnectionStatus_Changed;
                        MiTaiProxyCallControlClient.CallControlEventReceived -= CallControlClient_CallControlEventReceived;
                        MiTaiProxyCallControlClient.Dispose();
                        MiTaiProxyCallControlClient = null;
                    }
                }

                if (EnterpriseServerClient != null)
                {
                    if (EnterpriseServerClient.IsConnected)
                    {
                        // The one-second pause after Disconnect comes before the handlers are
                        // removed, so events from the closing link can still arrive during that
                        // time.
                        EnterpriseServerClient.Disconnect();
                        Thread.Sleep(1000);
                    }
                    UnregisterEnterpriseServerClientEvents();

                    EnterpriseServerClient.Dispose();
                    EnterpriseServerClient = null;
                }

                this.EventQueue.Empty();

                // Unlike Logout, this resets identity, ports, licensing and reconnect flags as
                // well, so the next Connect has to resolve everything again.
                CCMIP = string.Empty;
                Username = string.Empty;
                Password = string.Empty;
                IsLicensed = false;
                RTPort = 0;
                MiTAIProxyPort = 0;

                AgentPKey = Guid.Empty;
                AgentID = null;
                ConnectionIdentity = null;
                UserIdentity = null;
                m_IsACDControlClientReconnecting = false;
                m_IsCallControlClientReconnecting = false;
                m_GeneralConnectionState = (byte)CallControlConnectionState.Offline;

                ConnectionStatus = 0;

                if (MKBCodes != null)
                {
                    MKBCodes.Clear();
                    MKBCodes = null;
                }
                if (AccountCodes != null)
                {
                    AccountCodes.Clear();
                    AccountCodes = null;
                }
                if (WrapUpCodes != null)
                {
                    WrapUpCodes.Clear();
                    WrapUpCodes = null;
                }

                if (Authentication.Instance.IsLoggedIn)
                {
                    LogLocal(string.Format("ObveRa::{0}() calling Authentication.Instance.{1}()", "Disconnect", "Logout"));
                    m_EventSink.LogAdded(false, string.Format("ObveRa::{0}() calling Authentication.Instance.{1}()", "Disconnect", "Logout"));
                    Authentication.Instance.Logout();
                }

                if (MiTaiDevice != null)
                {
                    // Device event handlers are removed before the reference is dropped, so the
                    // old device cannot call back into this instance.
                    UnregisterMiTaiDeviceEvents();
                    MiTaiDevice = null;
                }
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::Disconnect() exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Each call builds a new RTClient from CCMIP and RTPort and assigns it.
        /// UnregisterEnterpriseServerClientEvents, called from Disconnect, removes these same
        /// handlers. Failures are logged and reported but do not stop Connect.
        /// </summary>
        private void RegisterClientEvents()
        {
            try
            {
                EnterpriseServerClient = new RTClient(this.CCMIP, this.RTPort, true);
                EnterpriseServerClient.ConnectionAck += RTClient_ConnectionAck;
                EnterpriseServerClient.Ack += RTClient_Ack;
                EnterpriseServerClient.DisconnectEvent += RTClient_DisconnectEvent;
                EnterpriseServerClient.RecoveryComplete += RTClient_RecoveryComplete;
                EnterpriseServerClient.LoginRC += RTClient_LoginRC;
                // One handler, DeviceEventHandler, receives both agent-state changes and client
                // call details.
                EnterpriseServerClient.Monitors.AgentStateChanged += DeviceEventHandler;
                EnterpriseServerClient.ClientCallDetailsCtrl.ClientCallDetailsReceived += DeviceEventHandler;
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::RegisterClientEvents() exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Mirrors RegisterClientEvents handler for handler. It does not check for null, so callers
        /// test EnterpriseServerClient first, as Disconnect does.
        /// </summary>
        private void UnregisterEnterpriseServerClientEvents()
        {
            EnterpriseServerClient.ConnectionAck -= RTClient_ConnectionAck;
            EnterpriseServerClient.DisconnectEvent -= RTClient_DisconnectEvent;
            EnterpriseServerClient.RecoveryComplete -= RTClient_RecoveryComplete;
            EnterpriseServerClient.LoginRC -= RTClient_LoginRC;
            EnterpriseServerClient.Ack -= RTClient_Ack;
            EnterpriseServerClient.Monitors.AgentStateChanged -= DeviceEventHandler;
            EnterpriseServerClient.ClientCallDetailsCtrl.ClientCallDetailsReceived -= DeviceEventHandler;
        }

        /// <summary>
        /// Logs the agent out of the RT server, closes the call-control client and signs out of
        /// Enterprise Services. Unlike Disconnect, it clears only the credentials and keeps the
        /// other identity and cached code state.
        /// </summary>
        public void Logout()
        {
            if (EnterpriseServerClient != null)
            {
                if (EnterpriseServerClient.IsLoggedIn)
                {
                    // The RT logout request is sent only when the client is logged in, the agent
                    // is not already in the unknown logged-out state, and an agent key is known.
                    if (AgentState != (sbyte)jaltaRen.BAL.DataAnalysis.AgentAvailableState.UnknownLoggedout)
                    {
                        if (this.AgentPKey != Guid.Empty)
                        {
                            LogLocal(string.Format("[{0}] EnterpriseServerClient.DeviceCtrl.AgentLogout(AgentPKey: '{1}', DeviceDN: {2})", System.Reflection.MethodBase.GetCurrentMethod().Name, this.AgentPKey, DeviceDN));
                            EnterpriseServerClient.DeviceCtrl.AgentLogout(this.AgentPKey, DeviceDN);
                        }
                    }
                }
            }

            if (MiTaiProxyCallControlClient != null)
            {
                if (((RealtimeCallControlClient)MiTaiProxyCallControlClient).IsOpen)
                {
                    // With no agent key the RT logout above is skipped. In that case, if the
                    // general link state is Online, the sink is first told the link is Offline
                    // with reason "LoggedOut" and the RT client is disconnected directly.
                    if (this.AgentPKey == Guid.Empty && m_GeneralConnectionState == (byte)CallControlConnectionState.Online)
                    {
                        m_EventSink.ConnectionStatusChanged(jaltaRen.Client.CallControl.CallControlConnectionState.Offline.ToString(), "LoggedOut");

                        LogLocal(string.Format("[{0}] EnterpriseServerClient.Disconnect()", System.Reflection.MethodBase.GetCurrentMethod().Name));
                        this.EnterpriseServerClient.Disconnect();
                    }
                    MiTaiProxyCallControlClient.Close();
                    MiTaiProxyCallControlClient.Dispose();
                    MiTaiProxyCallControlClient = null;
                }
            }

            if (Authentication.Instance.IsLoggedIn)
            {
                LogLocal(string.Format("ObveRa::{0}() calling Authentication.Instance.{1}()", "Logout", "Logout"));
                m_EventSink.LogAdded(false, string.Format("ObveRa::{0}() calling Authentication.Instance.{1}()", "Logout", "Logout"));

                Authentication.Instance.Logout();
            }

            Username = string.Empty;
            Password = string.Empty;
        }

        /// <summary>
        /// The account code is passed through unchanged, and the last two device arguments are
        /// always empty strings. Like the other call methods, errors are logged locally and
        /// reported to the sink rather than thrown.
        /// </summary>
        public void MakeCall(string numberToCall, string accountCode)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.MakeCall(DeviceDN: '{1}', numberToCall: '{2}', accountCode: '{3}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, numberToCall, accountCode));
                this.MiTaiDevice.MakeCall(this.DeviceDN, numberToCall, accountCode, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::MakeCall(numberToCall:'{0}', accountCode:'{1}') exception {2}", numberToCall, accountCode, ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public void AnswerCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.AnswerCall(DeviceDN: '{1}', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID));
                // The string call ID is turned into the device's numeric CallID with ToInt32. The
                // same conversion is used by every call method below.
                this.MiTaiDevice.AnswerCall(this.DeviceDN, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()));
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::AnswerCall(callID:'{0}') exception {1}", callID, ex.ToString()));
                // A CallControlClientException is handled by message alone, and other exceptions
                // go to the sink. A CallControlClientException with any other message is only
                // logged locally and is not shown to the user.
                CallControlClientException ccex = ex as CallControlClientException;
                if (ccex != null)
                {
                    if (ccex.Message.Contains("SXERR_NO_CALL_TO_ANSWER"))
                    {
                        LogLocal(string.Format("ObveRa::AnswerCall(callID:'{0}') Faking MiTAI CallEnded since caught exception with SXERR_NO_CALL_TO_ANSWER", callID));
                        // If the UI has no line for this call ID, the synthetic event is sent for
                        // line "1".
                        string lineNumber = "1";
                        CTILine line = m_UI.GetLineByCallId(callID);
                        if (line != null)
                            lineNumber = line.LineNumber.ToString();
                        // Builds a cleared event by hand (cause NORMAL, state Alerting, this
                        // device, this call ID) and runs it through Device_CallCleared, so the
                        // display can drop a call the device no longer has.
                        jaltaRen.CallControl.Events.CallClearedEvent callClearedEvent = new jaltaRen.CallControl.Events.CallClearedEvent();
                        callClearedEvent.EventCause = CallClearedCause.NORMAL;
                        callClearedEvent.EventState = jaltaRen.CallControl.Events.EventState.Alerting;
                        callClearedEvent.DN = this.DeviceDN;
                        callClearedEvent.CallID = new jaltaRen.CallControl.Events.CallID(callID.ToInt32());
                        var args = new jaltaRen.Client.CallControl.CallClearedEventArgs(lineNumber, callClearedEvent);
                        Device_CallCleared(this, args);
                    }
                }
                else
                {
                    m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
                }
            }
        }

        public void EndCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.ClearCall(DeviceDN: '{1}', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID));
                this.MiTaiDevice.ClearCall(this.DeviceDN, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()));
                // Runs only after ClearCall returns without throwing. On the synthetic-clear path
                // below, the stats are not reset.
                ResetStats();
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::EndCall(callID:'{0}') exception {1}", callID, ex.ToString()));
                CallControlClientException ccex = ex as CallControlClientException;
                if (ccex != null)
                {
                    // Stricter than AnswerCall: the return code 1233 and the
                    // SXERR_NO_CALL_TO_CLEAR text must both match before a cleared event is
                    // synthesised.
                    if (ccex.MitaiReturnCode == 1233 && ccex.Message.Contains("SXERR_NO_CALL_TO_CLEAR"))
                    {
                        LogLocal(string.Format("ObveRa::EndCall(callID:'{0}') Faking MiTAI CallEnded since caught exception with SXERR_NO_CALL_TO_CLEAR", callID));
                        string lineNumber = "1";
                        CTILine line = m_UI.GetLineByCallId(callID);
                        if (line != null)
                            lineNumber = line.LineNumber.ToString();
                        jaltaRen.CallControl.Events.CallClearedEvent callClearedEvent = new jaltaRen.CallControl.Events.CallClearedEvent();
                        callClearedEvent.EventCause = CallClearedCause.NORMAL;
                        callClearedEvent.EventState = jaltaRen.CallControl.Events.EventState.Alerting;
                        callClearedEvent.DN = this.DeviceDN;
                        callClearedEvent.CallID = new jaltaRen.CallControl.Events.CallID(callID.ToInt32());
                        var args = new jaltaRen.Client.CallControl.CallClearedEventArgs(lineNumber, callClearedEvent);
                        Device_CallCleared(this, args);
                    }
                }
                else
                {
                    m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
                }
            }
        }

        public void HoldCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.HoldCall(DeviceDN: '{1}', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID));
                this.MiTaiDevice.HoldCall(this.DeviceDN, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()));
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::HoldCall(callID:'{0}') exception {1}", callID, ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public void RetreiveCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.RetreiveCall(DeviceDN: '{1}', '', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID));
                // The second device argument is always an empty string here.
                this.MiTaiDevice.RetreiveCall(this.DeviceDN, string.Empty, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()));
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::RetreiveCall(callID:'{0}') exception {1}", callID, ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public void MakeConsultationCall(string callID, string numberToCall)
        {
            try
            {
                // The placeholders are ordered {3} then {2}, so the log line shows the dialled
                // number before the call ID even though the arguments are passed the other way
                // round.
                LogLocal(string.Format("[{0}] MiTaiDevice.ConsultationCall(DeviceDN: '{1}', numberToCall: '{3}', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID, numberToCall));
                // Consults numberToCall while callID is the existing call, passing two empty
                // strings as the trailing arguments, as MakeCall does.
                this.MiTaiDevice.ConsultationCall(this.DeviceDN, numberToCall, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()), string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::MakeConsultationCall(callID:'{0}', numberToCall:'{1}') exception {2}", callID, numberToCall, ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public void CancelConsultationCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.CancelConsCall(DeviceDN: '{1}', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID));
                // Passes only the device and the original call ID, with no number, matching how
                // the consultation was started against that call ID.
                this.MiTaiDevice.CancelConsCall(this.DeviceDN, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()));
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::CancelConsultationCall(callID:'{0}') exception {1}", callID, ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public void TransferCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.TransferCall(DeviceDN: '{1}', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID));
                // Uses only the current call ID. As with ConferenceCall and SplitConferenceCall,
                // no target number is passed, so this is meant to follow MakeConsultationCall on
                // the same call.
                this.MiTaiDevice.TransferCall(this.DeviceDN, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()));
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::TransferCall(callID:'{0}') exception {1}", callID, ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public void ConferenceCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.ConferenceCall(DeviceDN: '{1}', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID));
                // Joins the consultation into a conference, identified only by DeviceDN and the
                // call ID. Errors follow the same log-and-report path as the other call methods.
                this.MiTaiDevice.ConferenceCall(this.DeviceDN, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()));
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::ConferenceCall(callID:'{0}') exception {1}", callID, ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public void SplitConferenceCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.SplitConferenceCall(DeviceDN: '{1}', callID: '{2}') ", System.Reflection.MethodBase.GetCurrentMethod().Name, this.DeviceDN, callID));
                // Acts on the conferenced call given by callID on DeviceDN. Failures are logged
                // locally and sent to the sink, not thrown.
                this.MiTaiDevice.SplitConferenceCall(this.DeviceDN, new jaltaRen.CallControl.Events.CallID(callID.ToInt32()));
            }
            catch (Exception ex)
            {
                LogLocal(string.Format("ObveRa::SplitConferenceCall(callID:'{0}') exception {1}", callID, ex.ToString()));
                m_EventSink.LogAdded(true, string.Format("[{0}] {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        #endregion    
    }
}
