/*
 * Connects one MiTAI node to a MiTAI engine. It turns device-control, queue-control and monitor
 * requests into engine commands and writes request and result records to the stream's data
 * manager. Each outgoing command gets a new Guid and waits in a synchronized pending table until a
 * completion arrives or CheckRequestTimeout expires it. Completions and engine events are not
 * handled where they arrive: they are wrapped as callbacks in a synchronized queue, and Collect
 * drains that queue through ProcessMitaiCallbacks, at most 100 per pass. Connect builds and
 * configures an engine only when none exists, and Disconnect drops it, so the next Connect starts
 * fresh. In simulation mode no engine is used, and the Process* handlers report results locally.
 */
namespace jaltaRen.Services.Collector
{
    using System;
    using System.Collections;
    using System.Configuration;
    using jaltaRen.Configuration;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using jaltaRen.RTStream;
    using MiTAIClientLib = jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEngine;
    using jaltaRen.MiTAI.MiTAIEngineLib;
    using jaltaRen.Interfaces;
    using jaltaRen.Interfaces.MiTAI;
    using jaltaRen.CallControl.Events;
    using jaltaRen.CallControl.Events.Formatters;
    using System.Linq;
    


    public class MitaiCollectorStream : BaseCollectorStream
    {
        /// <summary>
        /// GetTimeoutErrorThreshold falls back to this value when the "TimeoutErrorThreshold"
        /// setting is absent. The result goes to the engine's TimeoutErrorThreshold when Connect
        /// builds the engine.
        /// </summary>
        private const int DefaultTimeoutErrorThreshold = 3;
        /// <summary>
        /// ParseConnectionString fills m_IP and m_port. Connect returns at once while m_IP is empty
        /// or m_port is zero.
        /// </summary>
        protected string            m_IP                    = string.Empty;
        protected int               m_port;
        /// <summary>
        /// Null until Connect builds the engine, and null again after Disconnect. IsConnected and
        /// most guards in this class test this field.
        /// </summary>
        protected MiTAIClientLib    m_mitaiEngine;
        /// <summary>
        /// Pending commands keyed by command Guid, each a PendingMitaiRequest with its creation
        /// time and request object. OnMitaiReqCompletedCallback removes an entry, for a real reply
        /// and for a timeout produced by CheckRequestTimeout alike.
        /// </summary>
        protected Hashtable         m_pendingReqs;
        /// <summary>
        /// Held as a plain Delegate and passed to the engine's Connect. It points at
        /// OnConnectCompletedCallback.
        /// </summary>
        protected Delegate          m_connectCompletedCallback;
        /// <summary>
        /// The shared completion callback passed with almost every engine command. It routes every
        /// reply into OnMitaiReqCompletedCallback.
        /// </summary>
        protected ReqCompleted      m_reqCompletedCallback;
        /// <summary>
        /// Passed with every monitor set or remove command. Each raw event it receives is queued as
        /// a MiTAIEventCallback.
        /// </summary>
        protected jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEventCallback m_mitaiEventCallback;
        /// <summary>
        /// When CheckRequestTimeout last swept the pending table. It sweeps at most once per 30
        /// seconds.
        /// </summary>
        protected DateTime          m_dtLastRequestTimeoutCheck;
        /// <summary>
        /// Set when Connect starts an attempt and cleared by OnConnectCompletedCallback.
        /// </summary>
        protected bool              m_bPendingConnect;
        /// <summary>
        /// Completions and events waiting for ProcessMitaiCallbacks. Connection open, connection
        /// drop and Disconnect all clear it, so work queued before a connection change is dropped.
        /// </summary>
        protected   Queue               m_mitaiCallbacks;

        protected   MitaiNode           m_mitaiNode;

        /// <summary>
        /// When the last full agent snapshot sweep ran. The constructor sets it to the current
        /// time, and so does each sweep.
        /// </summary>
        private DateTime mLastTimeSnapShotExecuted;
        /// <summary>
        /// Minutes between full snapshot sweeps. It is 15 unless InitSnapShotTimer reads a
        /// non-negative setting.
        /// </summary>
        private int mSnapShotTimer = 15;

        protected delegate void ConnectCompleted(IMiTAIReturn rc);
        protected delegate void ReqCompleted(IMiTAIReturn rc);

        /// <summary>
        /// ConfigLoader is set before anything else because the configuration reads in Connect use
        /// it. The node from the base class must be a MiTAI node, or an exception is thrown before
        /// any other state is built. The pending table and the callback queue are synchronized
        /// wrappers because engine callbacks write to them and Collect reads them.
        /// </summary>
        public MitaiCollectorStream(StreamDataMgr dataMgr, string connectionString) : base( dataMgr, connectionString )
        {
            ConfigLoader = new ConfigFileConfigurationLoader();
            if ( !m_node.IsMitai )
            {
                throw new Exception("Invalid node type in MitaiCollectorStream c-tor");
            }

            m_pendingReqs = Hashtable.Synchronized( new Hashtable() );
            m_reqCompletedCallback = new ReqCompleted(OnMitaiReqCompletedCallback);
            m_connectCompletedCallback = new ConnectCompleted(OnConnectCompletedCallback);
            m_mitaiCallbacks = Queue.Synchronized(new Queue());

            m_mitaiNode = m_node as MitaiNode;
            m_mitaiEventCallback = OnMiTAIEventCallback;

            // Starting the timeout clock here means the first CheckRequestTimeout sweep happens a
            // little over 30 seconds after construction.
            m_dtLastRequestTimeoutCheck = Utility.Now;
            // If no engine exists yet, this call has no effect. Connect calls LoadThrottleDelay
            // again right after it builds the engine, and that call applies the delay.
            LoadThrottleDelay();
            // Because this is the current time and not DateTime.MinValue, the first full snapshot
            // sweep can run only once mSnapShotTimer minutes have passed since construction.
            // Single-device snapshots do not depend on this value.
            mLastTimeSnapShotExecuted = DateTime.Now;
            InitSnapShotTimer();
        }

        /// <summary>
        /// Reads the SnapShotTimer application setting. A negative value keeps the current timer,
        /// and any exception while reading sets it to 15. With a setting of 0, every call to
        /// EvaluateAndExecuteDeviceSnapShot that passes its gates runs a full sweep.
        /// </summary>
        private void InitSnapShotTimer()
        {
            try
            {
                if (Properties.Settings.Default.SnapShotTimer >= 0)
                {
                    mSnapShotTimer = Properties.Settings.Default.SnapShotTimer;
                    Logger.Log(Level.High, "{0} - Setting mSnapShotTimer to: [{1}] min.", this, mSnapShotTimer);
                }
            }
            catch (Exception)
            {
                mSnapShotTimer = 15;
            }
        }

        public string IP { get { return m_IP; } }
        
        public int Port { get { return m_port; } }

        /// <summary>
        /// Returns 0 when there is no engine, both before the first Connect and after Disconnect.
        /// </summary>
        public int NumberOfMonitorsSet
        {
            get
            {
                if ( m_mitaiEngine != null )
                {
                    return m_mitaiEngine.NumberOfMonitorsSet;
                }

                return 0;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: simulation mode, address, existing link, 30-second
        /// throttle, MiTAI initialization, then local address. Only when all pass does it build the
        /// engine if needed and start an asynchronous connect. Failures and exceptions are logged
        /// and never thrown, so a caller can invoke Connect repeatedly, for example on every
        /// collection pass.
        /// </summary>
        public override void Connect()
        {
            try
            {
                // Simulation mode never builds an engine. The Process* handlers answer commands
                // locally instead.
                if (m_mitaiNode.IsRunningInMitaiSimulationMode)
                {
                    return;
                }

                // There is nothing to connect to when ParseConnectionString found no usable
                // address, or when it failed and reset both fields.
                if (m_IP == string.Empty || m_port == 0)
                {
                    return;
                }

                // While connected, each call sets the last attempt time to 15 seconds ago. The
                // gate below needs more than 30 seconds since the last attempt, so after a drop
                // the first reconnect can start about 15 seconds later instead of 30.
                if (IsConnected)
                {
                    m_dtLastConnectAttempt = Utility.Now - Utility.ThirtySeconds + Utility.FifteenSeconds; //So the stream will be up quickly when the mitai connection drops first time
                    return;
                }

                // The attempt time is stored before the checks below, so an attempt that stops on
                // a missing precondition also waits out the 30-second interval before the next
                // try.
                if (Utility.Now - m_dtLastConnectAttempt > Utility.ThirtySeconds)
                {
                    m_dtLastConnectAttempt = Utility.Now;

                    if (!Collector.GetInstance().NodeMgr.IsMitaiInitialized)
                    {
                        Logger.Log(Level.Normal, new Token(typeof(MitaiCollectorStream)), "Unable to connect to MitaiCollector, Mitai is not Initialized\nStacktrace: {0}", Environment.StackTrace);
                        return;
                    }
                    // The local address comes first from NodeMgr's shared value and then from the
                    // node's own. A node address found this way is written back to NodeMgr for
                    // later calls. With neither, this attempt ends, and the next one waits for the
                    // throttle.
                    string localIP = Collector.GetInstance().NodeMgr.LocalIPAddress;
                    if (string.IsNullOrEmpty(localIP))
                    {
                        localIP = m_node.LocalIPAddress;
                        if (string.IsNullOrEmpty(localIP))
                        {
                            Logger.Log(Level.Normal, new Token(typeof(MitaiCollectorStream)), "No local IP address found, unable to start MiTAI connection", new object[] { });
                            return;
                        }
                        else
                        {
                            Collector.GetInstance().NodeMgr.SetLocalIPAddress(localIP);
                        }
                    }

                    if (!string.IsNullOrEmpty(localIP))
                    {
                        // LocalIPAddress is set on the engine class itself, and it is set before
                        // the engine below is built or connected.
                        MiTAIClientLib.LocalIPAddress = localIP;   
                    }

                    Logger.Log(Level.High, new Token(typeof(MitaiCollectorStream)), "Connecting to MiTAI on {0} using local IP address {1}", m_connectionString, localIP);
                    // OnConnectCompletedCallback clears this flag when the engine reports the
                    // result of the connect.
                    m_bPendingConnect = true;
                    Level lvl = Level.High;
                    string format = "MiTAI collector for node {0} is attempting to connect to {1}:{2}";
                    object[] arg = new object[3];
                    arg[0] = m_node.Id; 
                    arg[1] = m_IP;
                    arg[2] = m_port;
                    Logger.Log(lvl, format, arg);
                    // The engine is built and configured only when none exists. A reconnect with
                    // an existing engine reuses it and keeps its earlier settings. Disconnect
                    // nulls the field, so after a Disconnect every setting below is read again.
                    if (m_mitaiEngine == null)
                    {
                        m_mitaiEngine = new MiTAIClientLib(m_node.Id, m_mitaiNode.PbxName, m_mitaiNode.UserName, m_mitaiNode.UserPassword);
                        // Each priority timeout is optional. The setter leaves the engine's
                        // default in place when the value is missing or cannot be converted.
                        SetLowPriorityTimeout();
                        SetNormalPriorityTimeout();
                        SetHighPriorityTimeout();
                        m_mitaiEngine.QueryPresenceAfterCommand = ConfigLoader.LoadBool("QueryPresenceAfterCommand", false);
                        m_mitaiEngine.IsHotdesking = m_mitaiNode.IsHotdesking;
                        m_mitaiEngine.ErrorTrackingEnabled = true;
                        m_mitaiEngine.ErrorSlidingWindow = GetErrorSlidingWindowMinutes();
                        m_mitaiEngine.ErrorRateThreshold = 0.25F;   //Minumum bound
                        m_mitaiEngine.ErrorMinCommandThreshold = 20;    //Minimum bound
                        m_mitaiEngine.TimeoutErrorThreshold = GetTimeoutErrorThreshold();
                        m_mitaiEngine.TimeoutErrorWindow = GetTimeoutErrorWindowMinutes();
                        // Handlers are attached before the Connect call below, so a
                        // ConnectionOpened raised by that connect reaches OnConnectionOpened.
                        RegisterForMitaiEvents();
                        m_mitaiEngine.MaxNumberOfMonitors = m_mitaiNode.MaxNumberOfMiTAIMonitors;
                        // The thread limits come from appSettings keys that include the node id. A
                        // missing key, or -1, leaves the engine default, and only a positive
                        // throttle delay is applied.
                        LoadMinCommandThreads();
                        LoadMaxCommandThreads();
                        LoadThrottleDelay();
                    }

                    // The result arrives through m_connectCompletedCallback. IsConnected reads the
                    // engine's IsOpen and does not depend on this call returning.
                    m_mitaiEngine.Connect(m_connectCompletedCallback, m_IP, m_port);
                }
            }
            catch (Exception ex)
            {
                // Because m_dtLastConnectAttempt was already updated, the next attempt after an
                // exception still waits for the 30-second gate.
                Logger.Log(Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// Only a true status has an effect. It asks for snapshot evaluation with Guid.Empty and an
        /// empty DN, which can lead only to the timed full sweep, never to a single-device
        /// snapshot.
        /// </summary>
        private void ProcessStreamConnectionStatusChanged(bool isStreamConnected)
        {
            if (isStreamConnected)
            {
                EvaluateAndExecuteDeviceSnapShot(Guid.Empty, String.Empty);
            }
        }

        /// <summary>
        /// Reads whole minutes, default 5, and logs the value. For example, 5 becomes a five-minute
        /// TimeSpan for the engine's TimeoutErrorWindow.
        /// </summary>
        protected TimeSpan GetTimeoutErrorWindowMinutes()
        {
            int timeoutErrorWindow = ConfigLoader.LoadInt("TimeoutErrorWindowMinutes", 5);
            Logger.Log(Level.High, new Token(typeof(MitaiCollectorStream)), "TimeoutErrorWindowMinutes is " + timeoutErrorWindow.ToString(), new object[] { });

            return TimeSpan.FromMinutes(timeoutErrorWindow);
        }
        /// <summary>
        /// Same conversion for "ErrorSlidingWindowMinutes", default 5 minutes, without logging.
        /// </summary>
        private TimeSpan GetErrorSlidingWindowMinutes()
        {
            return TimeSpan.FromMinutes(ConfigLoader.LoadInt("ErrorSlidingWindowMinutes", 5));
        }
        /// <summary>
        /// It writes to m_mitaiEngine, so it must run after the engine is built. A missing value
        /// leaves the engine default. A value that Convert.ToInt32 rejects, whether by format or by
        /// range, throws inside the try and is discarded, which also leaves the default.
        /// </summary>
        private void SetLowPriorityTimeout()
        {
            try
            {
                string temp = GetPriorityTimeout("LowPriorityTimeout");
                if (!string.IsNullOrEmpty(temp))
                {
                    int lowTimeout = Convert.ToInt32(temp);
                    m_mitaiEngine.LowPriorityTimeout = lowTimeout;
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Same rules as SetLowPriorityTimeout, for the "NormalPriorityTimeout" name.
        /// </summary>
        private void SetNormalPriorityTimeout()
        {
            try
            {
                string temp = GetPriorityTimeout("NormalPriorityTimeout");
                if (!string.IsNullOrEmpty(temp))
                {
                    int normalTimeout = Convert.ToInt32(temp);
                    m_mitaiEngine.NormalPriorityTimeout = normalTimeout;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same rules again, for the "HighPriorityTimeout" name.
        /// </summary>
        private void SetHighPriorityTimeout()
        {
            try
            {
                string temp = GetPriorityTimeout("HighPriorityTimeout");
                if (!string.IsNullOrEmpty(temp))
                {
                    int highTimeout = Convert.ToInt32(temp);
                    m_mitaiEngine.HighPriorityTimeout = highTimeout;
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// For node 3 and "LowPriorityTimeout", it reads "Node3_LowPriorityTimeout" first. Only
        /// when that is null or empty does it read "Default_LowPriorityTimeout". The result can
        /// still be null or empty, and callers treat that as no setting.
        /// </summary>
        private string GetPriorityTimeout(string priorityName)
        {
            //Load node specific then fall back to default
            string temp = ConfigLoader.LoadConfigValue("Node" + m_node.Id.ToString() + "_" + priorityName);
            if (string.IsNullOrEmpty(temp))
            {
                temp = ConfigLoader.LoadConfigValue("Default_" + priorityName);
            }
            return temp;
        }

        /// <summary>
        /// This method is static, so it reads through Collector's shared ConfigurationLoader and
        /// not this stream's ConfigLoader. The default is DefaultTimeoutErrorThreshold, which is 3.
        /// </summary>
        private static int GetTimeoutErrorThreshold()
        {
           int timeoutErrorThreshold = Collector.GetInstance().ConfigurationLoader.LoadInt("TimeoutErrorThreshold", DefaultTimeoutErrorThreshold);
            Logger.Log(Level.High, new Token(typeof(MitaiCollectorStream)), "TimeoutErrorThreshold is " + timeoutErrorThreshold.ToString(), new object[] { });

            return timeoutErrorThreshold;
        }
        /// <summary>
        /// For node 3 the key is "MaxMiTAICommandThreads-3". The default -1 means unset, and then
        /// the engine keeps its own maximum.
        /// </summary>
        private void LoadMaxCommandThreads()
        {
            int maxCommandThreads = LoadIntParam(string.Format("MaxMiTAICommandThreads-{0}", m_node.Id), -1);
            if (maxCommandThreads != -1)
            {
                m_mitaiEngine.MaximumCommandThreads = maxCommandThreads;
                Logger.Log(Level.High, new Token(typeof(MitaiCollectorStream)), "Setting maximum command threads for node {0} to {1}", m_node.Id, maxCommandThreads);
            }
        }

        /// <summary>
        /// Without an engine, it reports the node's configured monitor limit. With one, it adds the
        /// engine's command threads minus one: 200 monitors and 5 command threads give 204.
        /// </summary>
        public int ActualMaxMiTAIMonitors
        {
            get
            {
                if (m_mitaiEngine == null)
                {
                    return m_mitaiNode.MaxNumberOfMiTAIMonitors;
                }
                else
                {
                    return (m_mitaiEngine.MaxNumberOfMonitors + m_mitaiEngine.MaximumCommandThreads - 1);
                }
            }
        }

        /// <summary>
        /// Minimum counterpart of LoadMaxCommandThreads, with the key
        /// "MinMiTAICommandThreads-&lt;node id&gt;" and -1 as the unset marker.
        /// </summary>
        private void LoadMinCommandThreads()
        {
            int minCommandThreads = LoadIntParam(string.Format("MinMiTAICommandThreads-{0}", m_node.Id), -1);
            if (minCommandThreads != -1)
            {
                m_mitaiEngine.MinimumCommandThreads = minCommandThreads;
                Logger.Log(Level.High, new Token(typeof(MitaiCollectorStream)), "Setting minimum command threads for node {0} to {1}", m_node.Id, minCommandThreads);
            }
        }

        /// <summary>
        /// Returns defaultValue when the key is missing or empty, or when the value is not a
        /// number. Only FormatException is caught, so a number outside the Int32 range throws
        /// OverflowException to the caller.
        /// </summary>
        private static int LoadIntParam(string paramName, int defaultValue)
        {
            int val = defaultValue;
            try
            {
                string strVal = ConfigurationManager.AppSettings[paramName];
                if (!string.IsNullOrEmpty(strVal))
                {
                    val = Convert.ToInt32(strVal);
                }
            }
            catch (FormatException)
            {
                val = defaultValue;
            }
            return val;
        }

        /// <summary>
        /// The callback queue is cleared and the handlers are detached before the engine closes, so
        /// neither queued work nor events raised during Close reach this stream. The link-down
        /// alarm, base.Disconnect and monitor removal happen only when the link was open. The
        /// engine reference is dropped in every case, so the next Connect builds and configures a
        /// new engine. Pending requests stay in the table until CheckRequestTimeout expires them.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                m_mitaiCallbacks.Clear();
                RemoveMitaiEvents();
                if (IsConnected)
                {
                    m_mitaiEngine.Close();

                    base.Disconnect();

					m_mitaiNode.SetAlarm( AlarmTypes.MiTAILinkDown );
					m_mitaiNode.SendAlarms();

					m_mitaiNode.RemoveAllMonitors();
                }

                m_mitaiEngine = null;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Both conditions are needed: an engine must exist and its link must be open.
        /// </summary>
        public override bool IsConnected { get { return ( m_mitaiEngine != null && m_mitaiEngine.IsOpen ); } }

        /// <summary>
        /// Supplies the settings read in Connect and GetPriorityTimeout. The constructor sets it to
        /// a ConfigFileConfigurationLoader, and the setter can replace it later.
        /// </summary>
        public CollectorConfigurationLoader ConfigLoader { get; set; }

        /// <summary>
        /// Copies the node's current hotdesking flag to an existing engine. When there is no
        /// engine, Connect copies the flag when it builds one.
        /// </summary>
        public void SetHotdesking()
        {
            if ( m_mitaiEngine != null )
            {
                m_mitaiEngine.IsHotdesking = m_mitaiNode.IsHotdesking;
            }
        }

        /// <summary>
        /// ProcessMitaiCallbacks does nothing while disconnected, but CheckRequestTimeout still
        /// runs, so pending entries expire even without a link.
        /// </summary>
        public override void Collect()
        {
            // Always call base.Collect() first
            base.Collect();

            ProcessMitaiCallbacks();
            CheckRequestTimeout();
        }

        /// <summary>
        /// The command id depends on the state. When connected, it is the id of a new pending
        /// DeviceControlMitaiRequest. In simulation mode, it is an untracked id, and success is
        /// reported at once. Otherwise it is Guid.Empty. The action is then dispatched, and most
        /// handlers write their request record even while disconnected. After the dispatch, the
        /// caller is told return code 1104 when the stream is neither connected nor simulating.
        /// </summary>
        public void ProcessDeviceControl(DeviceControlMsg ctrlMsg)
        {
            Guid        cmdId;

            // Create new PendingMitaiRequest and stuff it in pending table
            if ( IsConnected )
            {
                cmdId = CreateNewPendingMitaiRequest(ctrlMsg);
            }
            else if ( m_mitaiNode.IsRunningInMitaiSimulationMode )
            {
                // In simulation mode success is reported before the action runs, and the handlers
                // then write both the request record and the result record locally.
                m_mitaiNode.OnDeviceControlProcessed(ctrlMsg, (int) MITAI_RETURN_CODE.SX_OK);
                cmdId = Guid.NewGuid() ;
            }
            else
            {
                cmdId = Guid.Empty;
            }

            String      Reporting   = ctrlMsg.Reporting ;
            string      DN          = ctrlMsg.DN ;
            string      ip          = ctrlMsg.ClientMachineIP;
            string      name        = ctrlMsg.ClientUserName;
            String[]    Groups      = null;

            // Groups stays null when the message carries no groups. Otherwise empty entries are
            // dropped, so "10,,12," gives ["10", "12"]. Only the group join and leave actions use
            // it.
            if ( ctrlMsg.Groups != String.Empty )
            {
                Groups      = ctrlMsg.Groups.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            }
            // An action value with no case below reaches the default branch, which throws, and the
            // catch reports that as an internal error.
            DeviceCtrlActionType      action      = (DeviceCtrlActionType) ctrlMsg.Action;

            try
            {
                // An empty Code means 0. A Code that is not a number throws here, inside the try,
                // so the failure is reported and the pending entry made above is removed.
                int code = (ctrlMsg.Code == "") ? 0 : int.Parse(ctrlMsg.Code);
                switch (action)
                {
                    case DeviceCtrlActionType.AgentLogin:
                    case DeviceCtrlActionType.AGENT_LOGIN_PIN:
                        // A PIN of "@" becomes null, and ProcessAgentLogin then calls AgentLogin
                        // instead of AgentLoginWithPin.
                        string loginPin = ctrlMsg.LoginPIN;
                        if (loginPin == "@")
                        {
                            loginPin = null;
                        }
                        ProcessAgentLogin(cmdId, Reporting, DN, code, ip, name, loginPin);
                        break;
                    case DeviceCtrlActionType.AgentLogout:
                        ProcessAgentLogout(cmdId, Reporting, DN, code, ip, name);
                        break;
                    case DeviceCtrlActionType.DeviceSnapShot:
                        // When connected, cmdId is a real id, so a non-empty DN gets a
                        // single-device snapshot. An empty DN can lead only to the timed full
                        // sweep.
                        EvaluateAndExecuteDeviceSnapShot(cmdId, DN);
                        break;
                    case DeviceCtrlActionType.AgentSetMKB:
                        ProcessAgentSetMKB(cmdId, Reporting, DN, code, ip, name, "User Action");
                        break;
                    case DeviceCtrlActionType.AgentRemMKB:
                        ProcessAgentRemMKB(cmdId, Reporting, DN, code, ip, name, "User Action");
                        break;
                    case DeviceCtrlActionType.ExtnSetDND:
                        ProcessExtnSetDND(cmdId, Reporting, DN, code, ip, name, "User Action");
                        break;
                    case DeviceCtrlActionType.ExtnRemDND:
                        ProcessExtnRemDND(cmdId, Reporting, DN, code, ip, name, "User Action");
                        break;
                    case DeviceCtrlActionType.CancelWorkTimer:
                        ProcessCancelWorkTimer(cmdId, Reporting, DN, code, ip, name, "User Action");
                        break;
                    case DeviceCtrlActionType.QueueSetDND:
                        ProcessQueueSetDND(cmdId, Reporting, DN, code, ip, name, "User Action");
                        break;
                    case DeviceCtrlActionType.QueueRemDND:
                        ProcessQueueRemDND(cmdId, Reporting, DN, code, ip, name, "User Action");
                        break;
                    case DeviceCtrlActionType.RedirectCall:
                        ProcessRedirectCall(cmdId, ctrlMsg);
                        break;
                    case DeviceCtrlActionType.HotDskUsrLogin:
						// The hotdesk actions pass the Code string itself, not the parsed integer.
						// The int.Parse above runs for every action, so this Code must still be
						// empty or a valid integer.
						ProcessHotDskLogin( cmdId, Reporting, DN, ctrlMsg.Code, ip, name );
                        break;
                    case DeviceCtrlActionType.HotDskUsrLogout:
						ProcessHotDskLogout( cmdId, Reporting, DN, ctrlMsg.Code, ip, name );
                        break;
                    case DeviceCtrlActionType.ExternalAgentLogin:
                        ProcessExternalAgentLogin(cmdId, Reporting, DN, ip, name);
                        break;
                    case DeviceCtrlActionType.ExternalAgentLogout:
                        ProcessExternalAgentLogout(cmdId, Reporting, DN, ip, name);
                        break;
                    case DeviceCtrlActionType.ExternalHotDskUsrLogin:
                        ProcessExternalHotDskUsrLogin(cmdId, Reporting, DN, ip, name, ctrlMsg.Code);
                        break;
                    case DeviceCtrlActionType.ExternalHotDskUsrLogout:
                        ProcessExternalHotDskUsrLogout(cmdId, Reporting, DN, ip, name);
                        break;
                    case DeviceCtrlActionType.TestHotDeskBlankPin:
                        ProcessTestHotDeskBlankPin(cmdId, Reporting, DN, ip, name);
                        break;
                    case DeviceCtrlActionType.CancelReseizeTimer:
                        ProcessCancelReseizeTimer(cmdId, Reporting, DN, ip, name);
                        break;
                    case DeviceCtrlActionType.DeviceJoinGroup:
                        // For the group actions, the parsed code chooses the target.
                        // DeviceType.VoiceSet selects the extension handlers and any other value
                        // selects the agent handlers. Reporting is the device id, and InvokerDN is
                        // passed through unchanged.
                        if (code == (int)DeviceType.VoiceSet)
                        {
                            ProcessExtnJoinGroups(cmdId, Reporting, ip, name, Groups, ctrlMsg.InvokerDN);
                        }
                        else
                        {
                            ProcessAgentJoinGroup(cmdId, Reporting, ip, name, Groups, ctrlMsg.InvokerDN);
                        }
                        break;
                    case DeviceCtrlActionType.DeviceJoinAllGroups:
                        if (code == (int)DeviceType.VoiceSet)
                        {
                            ProcessExtnJoinAllGroups(cmdId, Reporting, ip, name, ctrlMsg.InvokerDN);
                        }
                        else
                        {
                            ProcessAgentJoinAllGroups(cmdId, Reporting, ip, name, ctrlMsg.InvokerDN);
                        }
                        break;
                    case DeviceCtrlActionType.DeviceLeaveGroup:
                        if (code == (int)DeviceType.VoiceSet)
                        {
                            ProcessExtnLeaveGroup(cmdId, Reporting, ip, name, Groups, ctrlMsg.InvokerDN);
                        }
                        else
                        {
                            ProcessAgentLeaveGroup(cmdId, Reporting, ip, name, Groups, ctrlMsg.InvokerDN);
                        }
                        break;
                    case DeviceCtrlActionType.DeviceLeaveAllGroups:
                        if (code == (int)DeviceType.VoiceSet)
                        {
                            ProcessExtnLeaveAllGroups(cmdId, Reporting, ip, name, ctrlMsg.InvokerDN);
                        }
                        else
                        {
                            ProcessAgentLeaveAllGroups(cmdId, Reporting, ip, name, ctrlMsg.InvokerDN);
                        }
                        break;
                    default:
                        throw new ApplicationException("Unknown action");
                }
                //Assumes that mitai is not connected when running in MitaiSimulationMode - Line is not often expected to be hit
                if (!IsConnected && !m_mitaiNode.IsRunningInMitaiSimulationMode)
                {
                    m_mitaiNode.OnDeviceControlProcessed(ctrlMsg, 1104);
                }
            }
            catch ( Exception ex )
            {
                // Simulation mode already reported success before the dispatch, so no second
                // result is sent in that mode.
                if ( !m_mitaiNode.IsRunningInMitaiSimulationMode )
                {
                    m_mitaiNode.OnDeviceControlProcessed( ctrlMsg, (int) MITAI_RETURN_CODE.SXERR_MITAI_INTERNAL );
                    RemovePendingMitaiRequest( cmdId );
                }

                Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
            }
        }


        /// <summary>
        /// Like every group handler below, it writes the request record first, even in simulation
        /// mode or while disconnected. It sends the engine command only on a live link. These group
        /// handlers write no result record in simulation mode.
        /// </summary>
        private void ProcessAgentLeaveAllGroups(Guid cmdID, string agentId, string ip, string name, string invokerDn)
        {
            string rec = MitaiRecordGenerator.GenerateAgentLeaveAllGroupsRequestRecord(m_mitaiNode.ACDTime, agentId, ip, name, invokerDn);
            m_dataMgr.OnRecordGenerated(rec);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return;
            }

            if (IsConnected)
            {
				m_mitaiEngine.AgentLeaveAllGroups( cmdID, m_reqCompletedCallback, agentId, invokerDn );
            }
        }

        /// <summary>
        /// groups may be null when the message had none, and it is passed unchanged to both the
        /// record generator and the engine.
        /// </summary>
        private void ProcessAgentLeaveGroup(Guid cmdID, string agentId, string ip, string name, String[] groups, string invokerDn)
        {
            string rec = MitaiRecordGenerator.GenerateAgentLeaveGroupsRequestRecord(m_mitaiNode.ACDTime, agentId, groups, ip, name, invokerDn);
            m_dataMgr.OnRecordGenerated(rec);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return;
            }

            if (IsConnected)
            {
                m_mitaiEngine.AgentLeaveGroups(cmdID, m_reqCompletedCallback, agentId, groups, invokerDn);
            }
        }

        private void ProcessAgentJoinAllGroups(Guid cmdID, string agentId, string ip, string name, string invokerDn)
        {
            string rec = MitaiRecordGenerator.GenerateAgentJoinAllGroupsRequestRecord(m_mitaiNode.ACDTime, agentId, ip, name, invokerDn);
            m_dataMgr.OnRecordGenerated(rec);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return;
            }

            if (IsConnected)
            {
                m_mitaiEngine.AgentJoinAllGroups(cmdID, m_reqCompletedCallback, agentId, invokerDn);
            }
        }

        private void ProcessAgentJoinGroup(Guid cmdId, string agentId, string ip, string name, String[] groups, string invokerDn)
        {
            string rec = MitaiRecordGenerator.GenerateAgentJoinGroupsRequestRecord(m_mitaiNode.ACDTime, agentId, groups, ip, name, invokerDn);
            m_dataMgr.OnRecordGenerated(rec);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return;
            }

            if (IsConnected)
            {
                m_mitaiEngine.AgentJoinGroups(cmdId, m_reqCompletedCallback, agentId, groups, invokerDn);
            }
        }
        /// <summary>
        /// Extension counterpart of ProcessAgentLeaveAllGroups. Its record comes from the extension
        /// generator, with extnId as the device.
        /// </summary>
        private void ProcessExtnLeaveAllGroups(Guid cmdID, string extnId, string ip, string name, string invokerDn)
        {
            string rec = MitaiRecordGenerator.GenerateExtnLeaveAllGroupsRequestRecord(m_mitaiNode.ACDTime, extnId, ip, name, invokerDn);
            m_dataMgr.OnRecordGenerated(rec);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return;
            }

            if (IsConnected)
            {
				m_mitaiEngine.AgentLeaveAllGroups( cmdID, m_reqCompletedCallback, extnId, invokerDn );
            }
        }

        private void ProcessExtnLeaveGroup(Guid cmdID, string extnId, string ip, string name, String[] groups, string invokerDn)
        {
            string rec = MitaiRecordGenerator.GenerateExtnLeaveGroupsRequestRecord(m_mitaiNode.ACDTime, extnId, groups, ip, name, invokerDn);
            m_dataMgr.OnRecordGenerated(rec);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return;
            }

            if (IsConnected)
            {
                m_mitaiEngine.AgentLeaveGroups(cmdID, m_reqCompletedCallback, extnId, groups, invokerDn);
            }
        }

        private void ProcessExtnJoinAllGroups(Guid cmdID, string extnId, string ip, string name, string invokerDn)
        {
            string rec = MitaiRecordGenerator.GenerateExtnJoinAllGroupsRequestRecord(m_mitaiNode.ACDTime, extnId, ip, name, invokerDn);
            m_dataMgr.OnRecordGenerated(rec);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return;
            }

            if (IsConnected)
            {
                m_mitaiEngine.AgentJoinAllGroups(cmdID, m_reqCompletedCallback, extnId, invokerDn);
            }
        }

        private void ProcessExtnJoinGroups(Guid cmdID, string extnId, string ip, string name, String[] groups, string invokerDn)
        {
            string rec = MitaiRecordGenerator.GenerateExtnJoinGroupsRequestRecord(m_mitaiNode.ACDTime, extnId, groups, ip, name, invokerDn);
            m_dataMgr.OnRecordGenerated(rec);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return;
            }

            if (IsConnected)
            {
                m_mitaiEngine.AgentJoinGroups(cmdID, m_reqCompletedCallback, extnId, groups, invokerDn);
            }
        }

        /// <summary>
        /// Passes the engine's return object to the node unchanged. The int overload used elsewhere
        /// in this class carries results decided locally.
        /// </summary>
        public void OnDeviceControlProcessed(DeviceControlMsg ctrlMsg, IMiTAIReturn rc)
        {
            m_mitaiNode.OnDeviceControlProcessed(ctrlMsg, rc);
        }

        /// <summary>
        /// Does nothing while disconnected. The entry is stored before the engine call, so a fast
        /// completion finds it. The entry keeps queue.ID together with the Dialable number sent to
        /// the engine.
        /// </summary>
        public void QueryQueue( MitaiCollectorQueue queue )
        {
            if ( !IsConnected )
            {
                return;
            }

            Guid cmdId = Guid.NewGuid();
            try
            {
                m_pendingReqs[ cmdId ] = new PendingMitaiRequest( cmdId, Utility.Now, new QueryQueueFeaturesMitaiRequest( queue.ID, queue.Dialable ) );
                m_mitaiEngine.QueryQueueFeatures( cmdId, m_reqCompletedCallback, queue.Dialable );
            }
            catch ( Exception ex )
            {
                RemovePendingMitaiRequest( cmdId );
                Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
            }
        }

        /// <summary>
        /// A missing or failed result is ignored. When a state arrives, two records are written: a
        /// request record attributed to "system", then the matching result record. Consumers
        /// therefore see the same request and result pair as for a user action.
        /// IsBlockingAllQueueDnd suppresses both records.
        /// </summary>
        public void OnQueryQueueFeaturesProcessed(string queueID, string dialable, IMiTAIReturn_DeviceFeatureState rc)
        {
            if ( rc == null || rc.ReturnCode != (int) MITAI_RETURN_CODE.SX_OK )
            {
                return;
            }
            
            if ( IsConnected && !IsBlockingAllQueueDnd )
            {
                string record;
                if ( rc.IsDND )
                {
                    record = MitaiRecordGenerator.GenerateQueueSetDndRequestRecord( m_mitaiNode.ACDTime, queueID, dialable, m_mitaiNode.IpAddress, "system", "Query Queue Request"  );
                    m_dataMgr.OnRecordGenerated( record );
                    record = MitaiRecordGenerator.GenerateQueueSetDndRecord( m_mitaiNode.ACDTime, queueID, dialable, "Set_Path_DND", "Set_Path_DND", "Query Queue" );
                    m_dataMgr.OnRecordGenerated( record );
                }
                else
                {
                    record = MitaiRecordGenerator.GenerateQueueRemoveDndRequestRecord( m_mitaiNode.ACDTime, queueID, dialable, m_mitaiNode.IpAddress, "system", "Query Queue Request" );
                    m_dataMgr.OnRecordGenerated( record );
                    record = MitaiRecordGenerator.GenerateQueueRemoveDndRecord( m_mitaiNode.ACDTime, queueID, dialable, "Remove_Path_DND", "Remove_Path_DND", "Query Queue" );
                    m_dataMgr.OnRecordGenerated( record );
                }
            }
        }

        /// <summary>
        /// While IsIgnoringQueueControl is set, messages are dropped with no result. When
        /// connected, the message is tracked as a QueueControlMitaiRequest. In simulation mode, 0
        /// is reported before the action runs. Otherwise -1 is reported and nothing else happens.
        /// Only the four DND action types send a command. Any other type is tracked but sends
        /// nothing, so CheckRequestTimeout eventually expires its entry.
        /// </summary>
        public void QueueControl( QueueControlMsg msg )
        {
            if ( IsIgnoringQueueControl )
            {
                return;
            }

            Guid cmdId = Guid.NewGuid();
            if ( IsConnected )
            {
                m_pendingReqs[ cmdId ] = new PendingMitaiRequest( cmdId, Utility.Now, new QueueControlMitaiRequest( msg ) );
            }
            else if ( m_mitaiNode.IsRunningInMitaiSimulationMode )
            {
                m_mitaiNode.OnQueueControlProcessed(msg, 0);
                cmdId = Guid.NewGuid() ;
            }
            else
            {
                m_mitaiNode.OnQueueControlProcessed(msg, -1);
                return;
            }

            try
            {
                if ( msg.ActionType == QueueControlType.SetQueueDND )
                {
                    ProcessQueueSetDND( cmdId, msg.Reporting, msg.Dialable, 0, "Queue Control", "system", msg.Reason );
                }
                else if ( msg.ActionType == QueueControlType.RemoveQueueDND )
                {
                    ProcessQueueRemDND( cmdId, msg.Reporting, msg.Dialable, 0, "Queue Control", "system", msg.Reason );
                }
                // The extension checks form a separate if chain, but ActionType holds a single
                // value, so at most one of the four branches runs.
                if ( msg.ActionType == QueueControlType.SetExtnDND )
                {
                    ProcessExtnSetDND( cmdId, msg.Reporting, msg.Dialable, 0, "Queue Control", "system", msg.Reason );
                }
                else if ( msg.ActionType == QueueControlType.RemoveExtnDND )
                {
                    ProcessExtnRemDND( cmdId, msg.Reporting, msg.Dialable, 0, "Queue Control", "system", msg.Reason );
                }
            }
            catch ( Exception ex )
            {
                if ( !m_mitaiNode.IsRunningInMitaiSimulationMode )
                {
                    m_mitaiNode.OnQueueControlProcessed( msg, (int) MITAI_RETURN_CODE.SXERR_MITAI_INTERNAL );
                    RemovePendingMitaiRequest( cmdId );
                }

                Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
            }
        }

        public void OnQueueControlProcessed( QueueControlMsg msg, IMiTAIReturn rc )
        {
            // A null return object is reported as SXERR_MITAI_INTERNAL.
            int returnCode = ( rc == null ) ? (int) MITAI_RETURN_CODE.SXERR_MITAI_INTERNAL : rc.ReturnCode;
            m_mitaiNode.OnQueueControlProcessed( msg, returnCode );
        }

        /// <summary>
        /// Each raw monitor event is first inspected and forwarded, then used to stamp the
        /// last-event time of the matching device.
        /// </summary>
        public void OnMiTAIEventProcessed(string rawData)
        {
            ProcessAndLogIncomingMitaiRecord(rawData);
            UpdateLastMitaiStatsForAssociatedDevice(rawData);
        }

        /// <summary>
        /// Data that is not a call-control event is ignored. DN lookups run in the order trunk,
        /// queue, extension, agent, ring group, and the first match wins. A DN known as both
        /// extension and agent therefore updates only the extension. An unreadable header is logged
        /// at Normal, and an unmatched DN at Low.
        /// </summary>
        private void UpdateLastMitaiStatsForAssociatedDevice(string rawData)
        {
            if ( !jaltaRen.CallControl.Events.Formatters.PipeDelimitedFormatter.IsCallControlEvent( rawData ) )
            {
                return;
            }

            CallControlEventHeader header = jaltaRen.CallControl.Events.Formatters.PipeDelimitedFormatter.DesearializeHeader( rawData );
            if ( header == null )
            {
                Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "Unable to extract header for record: " + rawData, new object[] { } );
                return;
            }

            CollectorDevice device = m_node.GetTrunk( header.DN );
            if ( device != null )
            {
                device.MitaiStats.LastMitaiEventReceived = System.DateTime.Now;
                return;
            }

            MitaiCollectorQueue queue = m_node.GetQueue( header.DN ) as MitaiCollectorQueue;
            if ( queue != null )
            {
                queue.MitaiStats.LastMitaiEventReceived = System.DateTime.Now;
                return;
            }

            device = m_node.GetExtn( header.DN );
            if ( device != null )
            {
                device.MitaiStats.LastMitaiEventReceived = System.DateTime.Now;
                return;
            }

            device = m_node.GetAgent( header.DN );
            if ( device != null )
            {
                device.MitaiStats.LastMitaiEventReceived = System.DateTime.Now;
                return;
            }

            device = m_node.GetRingGroup(header.DN);
            if (device != null)
            {
                device.MitaiStats.LastMitaiEventReceived = System.DateTime.Now;
                return;
            }

            Logger.Log( Level.Low, new Token(typeof(MitaiCollectorStream)), "Unable to find associated device for DN " + header.DN + " for record: " + rawData, new object[] { } );
        }

        /// <summary>
        /// Lookups run in the order extension, agent, queue, ring group, and the first match wins.
        /// Only an agent triggers a snapshot. It is given a new Guid so that
        /// EvaluateAndExecuteDeviceSnapShot takes the single-device path for this DN instead of the
        /// timed sweep. Queues get IsPathMonitorSet instead of IsMonitorSet.
        /// </summary>
        private void FlagMonitorAsSet(string dn)
        {
            var extension = m_mitaiNode.GetExtn(dn);
            if (extension != null)
            {
                extension.IsMonitorSet = true;
                Logger.Log(Level.Verbose, new Token(typeof(MitaiCollectorStream)), "MonitorSet Event received on Extension: " + dn);
                return;
            }

            var agent = m_mitaiNode.GetAgent(dn);
            if (agent != null)
            {
                agent.IsMonitorSet = true;
                Logger.Log(Level.Verbose, new Token(typeof(MitaiCollectorStream)), "MonitorSet Event received on Agent: " + dn);

                EvaluateAndExecuteDeviceSnapShot(Guid.NewGuid(), dn);
                return;
            }

            var queue = m_mitaiNode.GetQueue(dn) as MitaiCollectorQueue;
            if (queue != null)
            {
                queue.IsPathMonitorSet = true;
                Logger.Log(Level.Verbose, new Token(typeof(MitaiCollectorStream)), "MonitorSet Event received on Queue: " + dn);
                return;
            }

            var ringGroup = m_mitaiNode.GetRingGroup(dn);
            if (ringGroup != null)
            {
                ringGroup.IsMonitorSet = true;
                Logger.Log(Level.Verbose, new Token(typeof(MitaiCollectorStream)), "MonitorSet Event received on RingGroup: {0}", dn);
                return;
            }

            Logger.Log(Level.Verbose, new Token(typeof(MitaiCollectorStream)), "MonitorSet Event received on Unknown Device: " + dn);
        }
        /// <summary>
        /// Call-control records are parsed only to act on their type. MonitorSet marks the device,
        /// and GroupPresence is withheld from the data manager. When parsing throws
        /// ApplicationException or NotImplementedException, the error is logged at Low and the raw
        /// data is still forwarded; other exceptions propagate. Forwarded data has every ';'
        /// replaced by a space, so "a;b;c" becomes "a b c".
        /// </summary>
        private void ProcessAndLogIncomingMitaiRecord(string rawData)
        {
            bool shouldForwardData = true;
            try
            {
                if (PipeDelimitedFormatter.IsCallControlEvent(rawData))
                {
					BaseCallControlEvent e = PipeDelimitedFormatter.Deserialize( rawData, this.Node.Id );
                    if (e != null)
                    {
                        switch (e.EventType)
                        {
                            case jaltaRen.CallControl.Events.EventType.MonitorSet:
                                FlagMonitorAsSet(e.DN);
                                break;
                            case jaltaRen.CallControl.Events.EventType.GroupPresence:
                                shouldForwardData = false;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (ApplicationException e)
            {
                Logger.Log(Level.Low, new Token(typeof(MitaiCollectorStream)), "Encountered error \"{0}\" parsing message {1}", e.Message, rawData);
            }
            catch (NotImplementedException e)
            {
                Logger.Log(Level.Low, new Token(typeof(MitaiCollectorStream)), "Encountered error \"{0}\" parsing message {1}", e.Message, rawData);
            }

            if (shouldForwardData)
            {
                m_dataMgr.OnDataCollected(rawData.Replace(';', ' '));
            }
        }
        /// <summary>
        /// Sent with Guid.Empty and no callback, so no pending entry exists and no completion is
        /// tracked for this query.
        /// </summary>
        public void QueryAgentGroupPresence(string agentId)
        {
            m_mitaiEngine.QueryAgentGroupPresence(Guid.Empty, null, agentId);
        }

        /// <summary>
        /// No pending entry is created, but the shared callback is passed. The resulting
        /// ExtnFeatureStateReturn is recognized by its type in OnMitaiReqCompletedCallback and
        /// passed to the node.
        /// </summary>
        public void QueryExtensionState(string agentId)
        {
            m_mitaiEngine.QueryExtnFeatures(Guid.Empty, m_reqCompletedCallback, agentId);
        }

        /// <summary>
        /// Every gate must hold: an engine exists, the PBX is connected, the ACD stream is up, the
        /// enterprise server is connected, and the node is not simulating. A non-empty id together
        /// with a DN requests one device; otherwise a full sweep of node.Agents runs if the timer
        /// has elapsed. With a sweep at minute 0 and a timer of 15, a call at minute 10 does
        /// nothing, while a call at minute 15 or later sweeps and restarts the clock. Exceptions
        /// are logged and not thrown.
        /// </summary>
        public void EvaluateAndExecuteDeviceSnapShot(Guid cmdId, string dn)
        {
            try
            {
                var node = m_node as MitaiNode;
                //Check whether a snapshot is needed (specific device request, first time, or based on the SnapShotTimer setting)
                
                Logger.Log(Level.High, "EvaluateAndExecuteDeviceSnapShot - Node: [{0}] - IsACDStreamUp: [{1}] - isMitaiEngineNull: [{2}] - IsPbxConnected: [{3}] - IsESConnected: [{4}] - mLastTimeSnapShotExecuted: [{5}] - IsRunningInMitaiSimulationMode: [{6}]", node.IpAddress, node.IsACDStreamUp, m_mitaiEngine != null, m_mitaiEngine != null ? m_mitaiEngine.IsPbxConnected : false, EnterpriseServer.GetInstance().IsConnected, mLastTimeSnapShotExecuted, node.IsRunningInMitaiSimulationMode);
                //Changes for Mitai Device Connection Issue
                if (m_mitaiEngine != null && m_mitaiEngine.IsPbxConnected && node.IsACDStreamUp && EnterpriseServer.GetInstance().IsConnected && !node.IsRunningInMitaiSimulationMode)
                {
                    if (cmdId != Guid.Empty && !string.IsNullOrEmpty(dn))
                    {
                        // The single-device path leaves mLastTimeSnapShotExecuted unchanged, so it
                        // never delays the next full sweep.
                        m_mitaiEngine.SnapShotInfoDevice(cmdId, m_reqCompletedCallback, dn);
                    }
                    else if (mLastTimeSnapShotExecuted == DateTime.MinValue || DateTime.Now >= (mLastTimeSnapShotExecuted.AddMinutes(mSnapShotTimer)))
                    {
                        Logger.Log(Level.High, "EvaluateAndExecuteDeviceSnapShot - Executing for Node: [{0}]", node.IpAddress);

                        // Each agent key is sent as the DN. Replies are recognized by their return
                        // type in OnMitaiReqCompletedCallback, so these new ids need no pending
                        // entry.
                        var devices = node.Agents;

                        foreach (var device in devices)
                        {
                            m_mitaiEngine.SnapShotInfoDevice(Guid.NewGuid(), m_reqCompletedCallback, device.Key); //Since we are capturing SnapShot for all devices we don't have/need corresponding CmdID
                        }

                        mLastTimeSnapShotExecuted = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Handles feature events taken from the callback queue. Data that is not a call-control
        /// event is dropped. The four known event types go to the handlers below, and all others
        /// are ignored.
        /// </summary>
        public void OnMiTAIFeatureEventProcessed( MiTAIClientLib.MiTAIEventArgs args )
        {
            if (!PipeDelimitedFormatter.IsCallControlEvent(args.RawEventData))
                return;

            BaseCallControlEvent deserializedEvent;
            try
            {
                deserializedEvent = PipeDelimitedFormatter.Deserialize(args.RawEventData, this.Node.Id);
            }
            catch (Exception ex)
            {
                // An event that can't be read is logged and skipped, so the rest of the
                // callbacks of this pass are still processed.
                Logger.Log(ex);
                return;
            }
            switch (deserializedEvent.EventType)
            {
                case jaltaRen.CallControl.Events.EventType.ActivateFeatureEvent:
                    OnActivateFeatureEventProcessed(deserializedEvent);
                    break;
                case jaltaRen.CallControl.Events.EventType.GroupPresence:
                    OnGroupPresenceFeatureEventProcessed( deserializedEvent );
                    break;
                case jaltaRen.CallControl.Events.EventType.ACDAgentFeatureEvent:
                    OnACDAgentFeatureEventProcessed(deserializedEvent);
                    break;
                case jaltaRen.CallControl.Events.EventType.UserIDFeatureEvent:
                    OnUserIDFeatureEventProcessed(deserializedEvent);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Queries group presence only when the feature is enabled and the event's DN equals its
        /// HotDeskingUser.
        /// </summary>
        private void OnUserIDFeatureEventProcessed(BaseCallControlEvent deserializedEvent)
        {
            UserIDFeatureEvent evt = deserializedEvent as UserIDFeatureEvent;

            if (evt != null)
            {
                if (evt.State == FeatureState.FeatureEnabled && evt.DN == evt.HotDeskingUser)
                {
                    QueryAgentGroupPresence(evt.HotDeskingUser);
                }
            }
        }
        /// <summary>
        /// The raw data is forwarded for every event routed here, even one that does not cast to
        /// ACDAgentFeatureEvent. Only a successful cast then queries presence for the event's
        /// AgentID.
        /// </summary>
        private void OnACDAgentFeatureEventProcessed( BaseCallControlEvent deserializedEvent )
        {
            m_dataMgr.OnDataCollected( deserializedEvent.RawData );
            var evt = deserializedEvent as ACDAgentFeatureEvent;

            if (evt == null)
            {
                return;
            }

            QueryAgentGroupPresence(evt.AgentID);
        }

        /// <summary>
        /// Forwards raw data only for a GroupPresenceFeatureEvent. On the monitor event path,
        /// GroupPresence records are withheld in ProcessAndLogIncomingMitaiRecord.
        /// </summary>
        private void OnGroupPresenceFeatureEventProcessed(BaseCallControlEvent deserializedEvent)
        {
            if( !( deserializedEvent is GroupPresenceFeatureEvent ) )
            {
                return;
            }

            m_dataMgr.OnDataCollected( deserializedEvent.RawData );
        }

        /// <summary>
        /// Only group-queue features pass, and only while neither block flag is set and the DN is a
        /// known queue. Disabled writes a remove-DND record, enabled writes a set-DND record, and
        /// any other state writes none. The queue is told the state before the record is written,
        /// and it is told for every state, including those that produce no record.
        /// </summary>
        private void OnActivateFeatureEventProcessed( BaseCallControlEvent deserializedEvent )
        {
            var evt = ( ActivateFeatureEvent )deserializedEvent;

            if ( evt.FeatureType != ActivateFeatureType.GroupQueue )
            {
                return;
            }

            if ( IsBlockingAllQueueDnd || IsBlockingQueueDndEvents )
            {
                return;
            }

            var queue = m_mitaiNode.GetQueue(evt.DN);
            if (queue == null)
            {
                return;
            }

            string record = null;
            switch (evt.State)
            {
                case FeatureState.FeatureDisabled:
                    record = MitaiRecordGenerator.GenerateQueueRemoveDndRecord(m_mitaiNode.ACDTime, queue.ID, evt.DN, "Remove_Path_DND", "Remove_Path_DND", "");
                    break;
                case FeatureState.FeatureEnabled:
                    record = MitaiRecordGenerator.GenerateQueueSetDndRecord(m_mitaiNode.ACDTime, queue.ID, evt.DN, "Set_Path_DND", "Set_Path_DND", "");
                    break;
                default:
                    break;
            }

            var mitaiQueue = queue as MitaiCollectorQueue;
            if (mitaiQueue != null)
            {
                mitaiQueue.QueueStateReceived(evt.State);
            }
            if (record != null)
            {
                m_dataMgr.OnRecordGenerated(record);
            }
        }

        
        /// <summary>
        /// When true, queue ActivateFeature events produce no DND records and no queue state
        /// updates. Query results still produce records.
        /// </summary>
        public bool IsBlockingQueueDndEvents { get; set; }
        
        /// <summary>
        /// When true, it suppresses the records from OnQueryQueueFeaturesProcessed and those from
        /// queue ActivateFeature events.
        /// </summary>
        public bool IsBlockingAllQueueDnd { get; set; }

        /// <summary>
        /// Three gates must hold: a live link, the trunk configured for CTI monitoring, and trunk
        /// monitoring enabled on the node. The pending entry is stored before the engine call, so a
        /// completion always finds its id. If the call throws, the entry is removed again and the
        /// error is logged.
        /// </summary>
        public void SetTrunkMonitor(CollectorDevice trunk)
        {
            if ( IsConnected && trunk.IsConfiguredForCTIMonitoring && m_mitaiNode.IsConfiguredForMitaiTrunkMonitoring )
            {
                Guid cmdId = Guid.NewGuid();
                try
                {
                    m_pendingReqs[ cmdId ] = new PendingMitaiRequest( cmdId, Utility.Now, new SetDNMonitorRequest( trunk ) ) ;
                    m_mitaiEngine.SetTrunkMonitor( cmdId, m_reqCompletedCallback, m_mitaiEventCallback, trunk.ID );
                }
                catch ( Exception ex )
                {
                    RemovePendingMitaiRequest( cmdId );
                    Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
                }
            }
        }

        /// <summary>
        /// Same pattern as SetTrunkMonitor, gated by the node's ring-group monitoring setting.
        /// </summary>
        public void SetRingGroupMonitor( CollectorDevice ringGroup)
        {
            if (IsConnected && ringGroup.IsConfiguredForCTIMonitoring && m_mitaiNode.IsConfiguredForMitaiRingGroupMonitoring)
            {
                Guid cmdId = Guid.NewGuid();
                try
                {
                    m_pendingReqs[cmdId] = new PendingMitaiRequest(cmdId, Utility.Now, new SetDNMonitorRequest(ringGroup));
                    m_mitaiEngine.SetRingGroupMonitor(cmdId, m_reqCompletedCallback, m_mitaiEventCallback, ringGroup.ID);
                }
                catch (Exception ex)
                {
                    RemovePendingMitaiRequest(cmdId);
                    Logger.Log(Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// The queue's own MiTAI flag and the node's path monitoring setting decide. The monitor is
        /// set on the Dialable number, not on the queue ID.
        /// </summary>
        public void SetQueueMonitor( MitaiCollectorQueue queue )
        {
            if( IsConnected && queue.IsConfiguredForMiTAIMonitoring && m_mitaiNode.IsConfiguredForMitaiPathMonitoring )
            {
                Guid cmdId = Guid.NewGuid();
                try
                {
                    m_pendingReqs[ cmdId ] = new PendingMitaiRequest( cmdId, Utility.Now, new SetQueueMonitorRequest( queue ) ) ;
                    m_mitaiEngine.SetQueueMonitor( cmdId, m_reqCompletedCallback, m_mitaiEventCallback, queue.Dialable );
                }
                catch ( Exception ex )
                {
                    RemovePendingMitaiRequest( cmdId );
                    Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
                }
            }
        }

        /// <summary>
        /// Only the link is checked, not the configuration flags, so a monitor can be removed after
        /// its monitoring has been switched off. The Dialable number identifies the monitor.
        /// </summary>
        public void RemoveQueueMonitor( MitaiCollectorQueue queue )
        {
            if ( IsConnected )
            {
                Guid cmdId = Guid.NewGuid();
                try
                {
                    m_pendingReqs[ cmdId ] = new PendingMitaiRequest( cmdId, Utility.Now, new RemoveQueueMonitorRequest( queue ) );
                    m_mitaiEngine.RemoveMonitor( cmdId, m_reqCompletedCallback, m_mitaiEventCallback, queue.Dialable );
                }
                catch ( Exception ex )
                {
                    RemovePendingMitaiRequest( cmdId );
                    Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
                }
            }
        }

        public void OnSetQueueMonitorProcessed( MitaiCollectorQueue queue, IMiTAIReturn rc )
        {
            // A null return object counts as an internal error.
            MITAI_RETURN_CODE percode = ( rc == null ) ? MITAI_RETURN_CODE.SXERR_MITAI_INTERNAL : (MITAI_RETURN_CODE)rc.ReturnCode;
            // On plain success the flag is not touched here. It is set when the MonitorSet event
            // reaches FlagMonitorAsSet. Already monitored, snapshot active and the non-resilient
            // failure code all count as the monitor being in place. The grace-period code and
            // every other error clear the flag, and other errors are also logged at Normal.
            if ( percode == MITAI_RETURN_CODE.SX_OK )
            {
                return;
            }

            if (percode == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
            {
                queue.IsPathMonitorSet = true;
            }
            else if ( percode == MITAI_RETURN_CODE.SNAPSHOT_ALREADY_ACTIVE  || percode == MITAI_RETURN_CODE.MON_TO_NONRESILIENT_FAIL_RETCODE)
            {
                queue.IsPathMonitorSet = true;
            }
            else if ( percode == MITAI_RETURN_CODE.NONRESILIENT_QUERY_GRACE_PERIOD )
            {
                queue.IsPathMonitorSet = false ;
                Logger.Log( Level.High, new Token(typeof(MitaiCollectorStream)), "Queue " + queue + " is non-resilient on primary node which is down, delaying monitor set" );
            }
            else
            {
                queue.IsPathMonitorSet = false ;
                Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "Unable to set monitor on queue {0} ; Error : {1} ", queue, percode );
            }
        }

        /// <summary>
        /// The flag is cleared whatever the result code says.
        /// </summary>
        public void OnRemoveQueueMonitorProcessed( MitaiCollectorQueue queue, IMiTAIReturn rc )
        {
            queue.IsPathMonitorSet = false ;
        }

        /// <summary>
        /// Gated by the link, the extension's CTI flag and the node's extension monitoring setting.
        /// </summary>
        public void SetExtnMonitor( CollectorDevice extn )
        {
            if( IsConnected && extn.IsConfiguredForCTIMonitoring && m_mitaiNode.IsConfiguredForMitaiExtnMonitoring )
            {
                Guid cmdId = Guid.NewGuid();
                try
                {
                    m_pendingReqs[ cmdId ] = new PendingMitaiRequest( cmdId, Utility.Now, new SetDNMonitorRequest( extn ) ) ;
                    m_mitaiEngine.SetExtnMonitor( cmdId, m_reqCompletedCallback, m_mitaiEventCallback, extn.ID );
                }
                catch ( Exception ex )
                {
                    RemovePendingMitaiRequest( cmdId );
                    Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
                }
            }
        }

        /// <summary>
        /// Gated by the node's agent monitoring setting. The command is sent through the engine's
        /// SetExtnMonitor with the agent ID.
        /// </summary>
        public void SetAgentMonitor(CollectorDevice agent)
        {
            if (IsConnected && agent.IsConfiguredForCTIMonitoring && m_mitaiNode.IsConfiguredForMitaiAgentMonitoring)
            {
                Guid cmdId = Guid.NewGuid();
                try
                {
                    m_pendingReqs[cmdId] = new PendingMitaiRequest(cmdId, Utility.Now, new SetDNMonitorRequest(agent));
                    m_mitaiEngine.SetExtnMonitor(cmdId, m_reqCompletedCallback, m_mitaiEventCallback, agent.ID);
                }
                catch (Exception ex)
                {
                    RemovePendingMitaiRequest(cmdId);
                    Logger.Log(Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Success or already monitored triggers an extension state query, plus a group presence
        /// query when the device allows it. Already monitored also sets IsMonitorSet directly,
        /// while plain success leaves that to the MonitorSet event. The grace-period code leaves
        /// NeedsMonitor true. Any unlisted error sets both flags false and logs the code.
        /// </summary>
        public void OnSetDNMonitorProcessed( CollectorDevice device, IMiTAIReturn rc )
        {
            MITAI_RETURN_CODE percode = ( rc == null ) ? MITAI_RETURN_CODE.SXERR_MITAI_INTERNAL : (MITAI_RETURN_CODE)rc.ReturnCode;
            if ( percode == MITAI_RETURN_CODE.SX_OK || percode == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED )
            {
                QueryExtensionState(device.ID);
                if (device.CanQueryPresence)
                {
                    QueryAgentGroupPresence( device.ID ) ;
                }
                if ( percode == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED )
                {
                    device.IsMonitorSet = true ;
                }
            }
            else if ( percode == MITAI_RETURN_CODE.SNAPSHOT_ALREADY_ACTIVE || percode == MITAI_RETURN_CODE.MON_TO_NONRESILIENT_FAIL_RETCODE)
            {
                device.IsMonitorSet = true ;
            }
            else if ( percode == MITAI_RETURN_CODE.NONRESILIENT_QUERY_GRACE_PERIOD )
            {
                device.IsMonitorSet = false ;
                device.NeedsMonitor = true ;
            }
            else
            {
                device.IsMonitorSet = false ;
                device.NeedsMonitor = false ;
                Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "Unable to set monitor on device {0} ; Error : {1} ", device, percode);
            }
        }

        /// <summary>
        /// Gated only on the link, like RemoveQueueMonitor. The device ID is the monitored DN.
        /// </summary>
        public void RemoveDNMonitor( CollectorDevice device )
        {
            if ( IsConnected )
            {
                Guid cmdId = Guid.NewGuid();
                try
                {
                    m_pendingReqs[ cmdId ] = new PendingMitaiRequest( cmdId, Utility.Now, new RemoveDNMonitorRequest( device ) ) ;
                    m_mitaiEngine.RemoveMonitor( cmdId, m_reqCompletedCallback, m_mitaiEventCallback, device.ID );
                }
                catch ( Exception ex )
                {
                    RemovePendingMitaiRequest( cmdId );
                    Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
                }
            }
        }

        /// <summary>
        /// Does nothing while disconnected. The count is read once and capped at 100, so items
        /// added during a pass wait for the next Collect. With 250 queued, 100 run now and 150
        /// stay. A queue item that is not a MitaiCallback ends the pass.
        /// </summary>
        public void ProcessMitaiCallbacks()
        {
            if ( !IsConnected )
            {
                return;
            }

            int num = m_mitaiCallbacks.Count;
            if ( num > 100 )
            {
                num = 100;
            }

            while ( num-- > 0 )
            {
                MitaiCallback callback = m_mitaiCallbacks.Dequeue() as MitaiCallback;
                if ( callback == null )
                {
                    break;
                }

                MITAI_RETURN_CODE rc = callback.Process();
                // A LAN-failing or no-connection result disconnects only a non-resilient engine.
                // The pass then stops, because Disconnect has cleared the queue. With a resilient
                // engine, processing continues.
                if ( rc == MITAI_RETURN_CODE.SXERR_LAN_FAILING || rc == MITAI_RETURN_CODE.PF_SXERR_NO_MITAI_CONNECTION )
                {
                    if ( !MiTAIClientLib.IsResilient)
                    {
                        Disconnect();
                        break;
                    }
                }
            }
        }

        public void IntroduceMitaiCommandDelay(int delayInMilliseconds)
        {
            m_mitaiEngine.IntroduceMitaiCommandDelay(delayInMilliseconds);
        }

        /// <summary>
        /// Ignored while the link is down, and not stored for later.
        /// </summary>
        public void SetClock(TimeSpan ts)
        {
            if ( IsConnected )
            {
                m_mitaiEngine.SetClock(ts);
            }
        }

        /// <summary>
        /// Reads "MiTAIErrorThrottleDelayInSeconds" from appSettings. A missing, empty or
        /// non-numeric value gives 0, which LoadThrottleDelay treats as no setting. An out-of-range
        /// number throws OverflowException to the caller.
        /// </summary>
        private static int GetThrottleDelay()
        {
            int delay                   = 0;

            try
            {
                string sThrottleDelay   = ConfigurationManager.AppSettings[ "MiTAIErrorThrottleDelayInSeconds" ];
                if ( !string.IsNullOrEmpty(sThrottleDelay) )
                {
                    delay               = Convert.ToInt32( sThrottleDelay );
                }
            }
            catch ( FormatException )
            {
                delay = 0;
            }
            return delay;
        }

        /// <summary>
        /// Only a positive value is applied, so 0 or a negative setting leaves the engine's
        /// throttle delay unchanged.
        /// </summary>
        private void LoadThrottleDelay()
        {
            int throttleDelayInSeconds      = GetThrottleDelay();
            if ( throttleDelayInSeconds > 0 && m_mitaiEngine != null )
            {
                m_mitaiEngine.ThrottleDelay = throttleDelayInSeconds;
            }
        }

        /// <summary>
        /// Like most handlers below, it always writes the request record first. In simulation mode
        /// it writes the result record next and returns true without an engine call. Otherwise it
        /// returns the engine's answer when connected and false when not. ProcessDeviceControl does
        /// not use the returned value.
        /// </summary>
        protected bool ProcessAgentLogin( Guid cmdId, string ID, string DN, int code, string ip, string name, string pin)
        {
            string record = MitaiRecordGenerator.GenerateAgentLoginRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateAgentLoginRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            if ( IsConnected )
            {
                if (pin == null)
                {
                    return m_mitaiEngine.AgentLogin(cmdId, m_reqCompletedCallback, DN, ID);
                }
                else
                {
                    return m_mitaiEngine.AgentLoginWithPin(cmdId, m_reqCompletedCallback, DN, ID, pin);
                }
            }

            return false;
        }

        protected bool ProcessAgentLogout( Guid cmdId, string ID, string DN, int code, string ip, string name)
        {
            string record = MitaiRecordGenerator.GenerateAgentLogoutRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateAgentLogoutRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            return (IsConnected && m_mitaiEngine.AgentLogout( cmdId, m_reqCompletedCallback, DN, ID));
        }
        
        /// <summary>
        /// Sends a logout with a new Guid and no callback, so there is no pending entry, no
        /// completion and no request record.
        /// </summary>
        protected bool ProcessAgentLogoutNoRC( string ID, string DN, int code, string ip, string name)
        {
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return true;
            }
            
            return ( IsConnected && m_mitaiEngine.AgentLogout( System.Guid.NewGuid(), null, DN, ID));
        }

        /// <summary>
        /// The parsed code goes into the request record, the simulated result record and the
        /// ExtnSetMKB call.
        /// </summary>
        protected bool ProcessAgentSetMKB(Guid cmdId, string ID, string DN, int code, string ip, string name, string reason)
        {
            string record = MitaiRecordGenerator.GenerateAgentSetMKBRequestRecord(m_mitaiNode.ACDTime, ID, DN, code, ip, name, reason);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateAgentSetMKBRecord(m_mitaiNode.ACDTime, ID, DN, code, ip, name);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            return (IsConnected && m_mitaiEngine.ExtnSetMKB(cmdId, m_reqCompletedCallback, DN, code));
        }

        /// <summary>
        /// Here code appears only in the request record. The engine call and the simulated result
        /// record do not take it.
        /// </summary>
        protected bool ProcessAgentRemMKB(Guid cmdId, string ID, string DN, int code, string ip, string name, string reason)
        {
            string record = MitaiRecordGenerator.GenerateAgentRemoveMKBRequestRecord(m_mitaiNode.ACDTime, ID, DN, code, ip, name, reason);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateAgentRemoveMKBRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            return (IsConnected && m_mitaiEngine.ExtnRemoveMKB(cmdId, m_reqCompletedCallback, DN));
        }

        /// <summary>
        /// The code appears only in the request record, not in the engine call.
        /// </summary>
        protected bool ProcessExtnSetDND(Guid cmdId, string ID, string DN, int code, string ip, string name, string reason)
        {
            string record = MitaiRecordGenerator.GenerateExtnSetDndRequestRecord(m_mitaiNode.ACDTime, ID, DN, code, ip, name, reason);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateExtnSetDndRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            return (IsConnected && m_mitaiEngine.ExtnSetDND(cmdId, m_reqCompletedCallback, DN));
        }

        protected bool ProcessExtnRemDND(Guid cmdId, string ID, string DN, int code, string ip, string name, string reason)
        {
            string record = MitaiRecordGenerator.GenerateExtnRemoveDndRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name, reason);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateExtnRemoveDndRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            return (IsConnected && m_mitaiEngine.ExtnRemoveDND(cmdId, m_reqCompletedCallback, DN));
        }

        protected bool ProcessCancelWorkTimer(Guid cmdId, string ID, string DN, int code, string ip, string name, string reason)
        {
            string record = MitaiRecordGenerator.GenerateAgentCancelWorkTimerRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name, reason);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateAgentCancelWorkTimerRecord(m_mitaiNode.ACDTime, ID, DN);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            return (IsConnected && m_mitaiEngine.CancelWorkTimer(cmdId, m_reqCompletedCallback, DN));
        }

        /// <summary>
        /// IsIgnoringQueueControl returns true before any record is written. While
        /// IsFailingQueueControl is set, a MON_COMMAND_FAILED return for this id goes through
        /// OnMitaiReqCompletedCallback, so a tracked request from QueueControl fails through the
        /// normal completion path and leaves the pending table. When connected, an unknown DN or an
        /// email queue sends nothing and returns true. Any other queue sends QueueSetDND and
        /// schedules a check of the DND state.
        /// </summary>
        protected bool ProcessQueueSetDND(Guid cmdId, string ID, string DN, int code, string ip, string name, string reason)
        {
            if ( IsIgnoringQueueControl )
            {
                return true;
            }

            string record = MitaiRecordGenerator.GenerateQueueSetDndRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name, reason);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateQueueSetDndRecord(m_mitaiNode.ACDTime, ID, DN, ip, name, reason);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            if ( IsFailingQueueControl )
            {
                this.OnMitaiReqCompletedCallback( new MiTAIClientLib.MiTAIReturn( cmdId, (int) MITAI_RETURN_CODE.MON_COMMAND_FAILED ) );
                return true;
            }

            if ( IsConnected )
            {
                bool rc = true;
                var queue = m_mitaiNode.GetQueue(DN);
                if (queue != null && queue.QueueType != QueueType.Email)
                {
                    rc = m_mitaiEngine.QueueSetDND(cmdId, m_reqCompletedCallback, DN);
                    SetQueueDndStateQueryTimer(DN, true);
                }
                return rc;
            }

            return false;
        }

        /// <summary>
        /// Same check order as ProcessQueueSetDND, and the scheduled state check expects the DND
        /// feature to be disabled.
        /// </summary>
        protected bool ProcessQueueRemDND(Guid cmdId, string ID, string DN, int code, string ip, string name, string reason)
        {
            if ( IsIgnoringQueueControl )
            {
                return true;
            }

            string record = MitaiRecordGenerator.GenerateQueueRemoveDndRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name, reason);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateQueueRemoveDndRecord(m_mitaiNode.ACDTime, ID, DN, ip, name, reason);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            if ( IsFailingQueueControl )
            {
                this.OnMitaiReqCompletedCallback( new MiTAIClientLib.MiTAIReturn( cmdId, (int) MITAI_RETURN_CODE.MON_COMMAND_FAILED ) );
                return true;
            }

            if ( IsConnected )
            {
                bool rc = true;
                var queue = m_mitaiNode.GetQueue(DN);
                if (queue != null && queue.QueueType != QueueType.Email)
                {
                    m_mitaiEngine.QueueRemoveDND(cmdId, m_reqCompletedCallback, DN);
                    SetQueueDndStateQueryTimer(DN, false);
                }
                return rc;
            }

            return false;
        }

        /// <summary>
        /// When true, no queue DND command is sent. A MON_COMMAND_FAILED completion is produced
        /// locally instead.
        /// </summary>
        public bool IsFailingQueueControl { get; set; }

        /// <summary>
        /// When true, QueueControl drops messages, and the queue DND handlers return true with no
        /// record or command.
        /// </summary>
        public bool IsIgnoringQueueControl { get; set; }

        /// <summary>
        /// Only when the collector enables DND state queries: it records when to query the queue
        /// and which state to expect. With 10 seconds configured, a set issued now is checked about
        /// 10 seconds later and expects FeatureEnabled. The cast requires the DN to be a
        /// MitaiCollectorQueue. Both callers reach this only after GetQueue has returned a
        /// non-email queue.
        /// </summary>
        private void SetQueueDndStateQueryTimer( string dn, bool expectInDnd )
        {
            if ( Collector.GetInstance().PerformMitaiQueryQueueDNDState )
            {
                MitaiCollectorQueue queue = (MitaiCollectorQueue)m_mitaiNode.GetQueue( dn );
                queue.QueryDNDStateAt = DateTime.Now + TimeSpan.FromSeconds( Collector.GetInstance().PerrformMitaiQueryQueueDNDStateAfterNSecs );
                queue.IsWaitingForQueueDndEvent	= true;
                queue.ExpectedDndState = expectInDnd ? FeatureState.FeatureEnabled : FeatureState.FeatureDisabled;
            }
        }

        /// <summary>
        /// In simulation mode it returns true and writes no record. Otherwise the call id and the
        /// source and destination queue DNs go to the engine.
        /// </summary>
        protected bool ProcessRedirectCall(Guid cmdId, DeviceControlMsg ctrl)
        {
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                return true;
            }

            return (IsConnected && m_mitaiEngine.RedirectCall(cmdId, m_reqCompletedCallback, ctrl.CallID, ctrl.SourceQueueDN, ctrl.DestinationQueueDN));
        }

        /// <summary>
        /// The hotdesk login and logout handlers write only a request record and have no simulation
        /// branch. Without a link they return false.
        /// </summary>
        protected bool ProcessHotDskLogin( Guid cmdId, string ID, string DN, string code, string ip, string name )
        {
            string record = MitaiRecordGenerator.GenerateHotDskLoginRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);

            return ( IsConnected && m_mitaiEngine.HotDskUsrLogin( cmdId, m_reqCompletedCallback, DN, ID, code ) );
        }

        protected bool ProcessHotDskLogout( Guid cmdId, string ID, string DN, string code, string ip, string name )
        {
            string record = MitaiRecordGenerator.GenerateHotDskLogoutRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);

            return ( IsConnected && m_mitaiEngine.HotDskUsrLogout( cmdId, m_reqCompletedCallback, DN, ID ) );
        }

        protected bool ProcessExternalAgentLogin(Guid cmdId, string ID, string DN, string ip, string name)
        {
            string record = MitaiRecordGenerator.GenerateExternalAgentLoginRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);
            if (m_mitaiNode.IsRunningInMitaiSimulationMode)
            {
                record = MitaiRecordGenerator.GenerateExternalAgentLoginRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
                m_dataMgr.OnRecordGenerated(record);
                return true;
            }

            return (IsConnected && m_mitaiEngine.ExternalAgentLogin(cmdId, m_reqCompletedCallback, DN, ID));
        }

        /// <summary>
        /// pin is the message's raw Code string.
        /// </summary>
        protected bool ProcessExternalHotDskUsrLogin(Guid cmdId, string ID, string DN, string ip, string name, string pin)
        {
            string record = MitaiRecordGenerator.GenerateExternalHotDskUsrLoginRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);

            return (IsConnected && m_mitaiEngine.ExternalHotDskUsrLogin(cmdId, m_reqCompletedCallback, DN, ID, pin));
        }

        protected bool ProcessExternalAgentLogout(Guid cmdId, string ID, string DN, string ip, string name)
        {
            string record = MitaiRecordGenerator.GenerateExternalAgentLogoutRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);

            return (IsConnected && m_mitaiEngine.ExternalAgentLogout(cmdId, m_reqCompletedCallback, DN, ID));
        }

        protected bool ProcessExternalHotDskUsrLogout(Guid cmdId, string ID, string DN, string ip, string name)
        {
            string record = MitaiRecordGenerator.GenerateExternalHotDskUsrLogoutRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);

            return (IsConnected && m_mitaiEngine.ExternalHotDskUsrLogout(cmdId, m_reqCompletedCallback, DN, ID));
        }

        protected bool ProcessTestHotDeskBlankPin(Guid cmdId, string ID, string DN, string ip, string name)
        {
            string record = MitaiRecordGenerator.GenerateExternalHotDskUsrLogoutRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);

            return (IsConnected && m_mitaiEngine.HotDeskPinTest(cmdId, m_reqCompletedCallback, DN, ID, string.Empty));
        }

        /// <summary>
        /// Writes only a request record and sends CancelReseizeTimer for the DN when connected.
        /// </summary>
        protected bool ProcessCancelReseizeTimer(Guid cmdId, string ID, string DN, string ip, string name)
        {
            string record = MitaiRecordGenerator.GenerateCancelReseizeTimerRequestRecord(m_mitaiNode.ACDTime, ID, DN, ip, name);
            m_dataMgr.OnRecordGenerated(record);

            return (IsConnected && m_mitaiEngine.CancelReseizeTimer(cmdId, m_reqCompletedCallback, DN));
        }

        /// <summary>
        /// Stores a DeviceControlMitaiRequest under a new Guid except in simulation mode, where the
        /// id is returned but not stored. The stored creation time starts the timeout clock.
        /// </summary>
        protected Guid CreateNewPendingMitaiRequest( DeviceControlMsg ctrlMsg )
        {
            Guid cmdId = Guid.NewGuid();
            if( !m_mitaiNode.IsRunningInMitaiSimulationMode )
            {
                m_pendingReqs[  cmdId ] = new PendingMitaiRequest( cmdId, Utility.Now, new DeviceControlMitaiRequest( ctrlMsg ) ) ;
            }
            return cmdId ;
        }

        /// <summary>
        /// An unknown id, including Guid.Empty, does nothing. Errors are logged, not thrown.
        /// </summary>
        protected void RemovePendingMitaiRequest( Guid cmdId )
        {
            try
            {
                if ( m_pendingReqs.ContainsKey( cmdId ) )
                {
                    m_pendingReqs.Remove( cmdId );
                }
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
            }
        }

        /// <summary>
        /// Returns null when the id is not pending, and OnMitaiReqCompletedCallback then has
        /// nothing to dispatch.
        /// </summary>
        protected PendingMitaiRequest GetPendingMitaiRequest( Guid cmdId )
        {
            if ( m_pendingReqs.ContainsKey( cmdId ) )
            {
                return (PendingMitaiRequest)m_pendingReqs[ cmdId ];
            }
            return null;
        }

        /// <summary>
        /// Runs at most once every 30 seconds and iterates a clone, so OnMitaiReqCompletedCallback
        /// can remove entries during the loop. An entry expires once its age reaches its request's
        /// Timeout. A request with a 60-second timeout created just after a sweep is therefore
        /// caught by the first sweep at or after 60 seconds, up to about 90 seconds after creation.
        /// </summary>
        protected void CheckRequestTimeout()
        {
            if ( Utility.Now - m_dtLastRequestTimeoutCheck > Utility.ThirtySeconds )
            {
                m_dtLastRequestTimeoutCheck = Utility.Now;

                foreach ( PendingMitaiRequest req in ( (Hashtable)m_pendingReqs.Clone() ).Values )
                {
                    if ( Utility.Now - req.TimeCreated >= req.MitaiRequest.Timeout )
                    {
                        Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "Timed out on pending Mitai Request {0}", req );
                        // The timeout travels the normal completion path, which also removes the
                        // entry. A later real reply for that id then finds no entry and is not
                        // dispatched.
                        OnMitaiReqCompletedCallback( MiTAIClientLib.GenerateMiTAIReturn( req.CmdId, (int) MITAI_RETURN_CODE.PF_SXERR_INTERNAL_TIMEOUT ) );
                    }
                }
            }
        }

        /// <summary>
        /// Splits on ':' and needs at least two parts. "pbx:7001;" gives host "pbx" and port 7001
        /// once the trailing ';' is cut. "pbx:" leaves the port unchanged, and a port still at 0
        /// with a host present becomes 5320. A string without ':' changes nothing, including
        /// m_bConfigurationOK. A port that int.Parse rejects clears host and port and marks the
        /// configuration as not OK.
        /// </summary>
        protected override void ParseConnectionString()
        {
            try
            {
                string      [] s = m_connectionString.Split( ":".ToCharArray() );
                if ( s.Length >= 2 )
                {
                    m_IP    = s[ 0 ];
                    string portStr  = s[ 1 ];
                    if ( portStr.EndsWith( ";" ) )
                    {
                        portStr = portStr.Substring( 0, portStr.Length - 1 ) ;
                    }

                    if ( portStr.Length > 0 )
                    {
                        m_port  = Int32.Parse( portStr);
                    }

                    if ( m_IP != string.Empty && m_port == 0 )
                    {
                        m_port  = 5320;
                    }

                    m_bConfigurationOK  = true ;
                }
            }
            catch ( Exception ex )
            {
                m_bConfigurationOK  = false ;
                m_IP                = string.Empty ;
                m_port              = 0 ;
                Logger.Log( Level.Normal, new Token(typeof(MitaiCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace );
            }
        }

        /// <summary>
        /// Attaches handlers only to an existing engine. Connect calls this right after building
        /// one. RemoveMitaiEvents detaches every handler attached here, and Disconnect calls it
        /// before closing the engine.
        /// </summary>
        protected void RegisterForMitaiEvents()
        {
            if ( m_mitaiEngine != null )
            {
                m_mitaiEngine.ConnectionOpened   += OnConnectionOpened;
                m_mitaiEngine.ConnectionDropped  += OnConnectionDropped;
                m_mitaiEngine.MiTAIEventReceived += OnMiTAIFeatureEventReceived;
                m_mitaiEngine.MiTAIError += OnMiTAIError;
                m_mitaiEngine.ConnectionHomedBack += OnConnectionHomedBack;
            }
        }

        protected void RemoveMitaiEvents()
        {
            if ( m_mitaiEngine != null )
            {
                m_mitaiEngine.ConnectionOpened   -= OnConnectionOpened;
                m_mitaiEngine.ConnectionDropped  -= OnConnectionDropped;
                m_mitaiEngine.MiTAIEventReceived -= OnMiTAIFeatureEventReceived;
                m_mitaiEngine.MiTAIError -= OnMiTAIError;
                m_mitaiEngine.ConnectionHomedBack -= OnConnectionHomedBack;
            }
        }

        /// <summary>
        /// Clears the link-down alarm and sends the alarm state before asking the node to set its
        /// monitors again. The callback queue is emptied last.
        /// </summary>
        protected void OnConnectionOpened( object sender, System.EventArgs args )
        {
            Logger.Log(Level.High, "MiTAI collector for node {0} connected to {1}:{2}", m_node.Id, m_IP, m_port);
            m_mitaiNode.ClearAlarm( AlarmTypes.MiTAILinkDown );
            m_mitaiNode.SendAlarms();
            m_mitaiNode.ForceSetMiTAIMonitors();
            m_mitaiCallbacks.Clear();
        }

        /// <summary>
        /// Raises the link-down alarm and drops callbacks queued for the lost link. It also moves
        /// the reconnect gate so that Connect can retry after about 15 seconds instead of 30.
        /// </summary>
        protected void OnConnectionDropped( object sender, System.EventArgs args )
        {
            Logger.Log(Level.High, "MiTAI collector for node {0} disconnected from {1}:{2}", m_node.Id, m_IP, m_port);
            m_mitaiNode.SetAlarm( AlarmTypes.MiTAILinkDown );
            m_mitaiNode.SendAlarms();
            m_dtLastConnectAttempt = Utility.Now - Utility.ThirtySeconds + Utility.FifteenSeconds ;	//So the stream will be up quickly when the mitai connection drops first time
            m_mitaiCallbacks.Clear();
        }

        /// <summary>
        /// The hot-restart mark is set before WatchDogKillMe is called. If that call throws, the
        /// error is logged and execution continues.
        /// </summary>
        protected void OnMiTAIError(object sender, System.EventArgs args)
        {
            Collector.GetInstance().MitaiHotRestartTriggered();
            Logger.Log(this, Level.Normal, "Fatal Mitai error received for node {0} - Triggering Watchdog restart.", m_node.Id);

            try
            {
				Collector.GetInstance().WatchDogKillMe();
            }
            catch( Exception ex )
            {
                 Logger.Log(this, Level.Normal, "Error occurred requesting restart from the server monitoring agent:  {0}", ex);
            }
        }

        /// <summary>
        /// Not handled here. The event is wrapped in a MitaiFeatureEventCallback and handled when
        /// ProcessMitaiCallbacks reaches it.
        /// </summary>
        protected void OnMiTAIFeatureEventReceived(object sender, MiTAIClientLib.MiTAIEventArgs args)
        {
            m_mitaiCallbacks.Enqueue( new MitaiFeatureEventCallback( this, args ) );
        }
        
        /// <summary>
        /// After a homeback, the node sets all of its monitors again.
        /// </summary>
        private void OnConnectionHomedBack(object sender, System.EventArgs e)
        {
            Logger.Log(this, Level.High, "Homeback detected, setting up monitors for all non-resilient devices");
            m_mitaiNode.SetAllMonitors();
        }

        /// <summary>
        /// The return code is not examined. The flag is cleared and true is passed on, and the
        /// gates in EvaluateAndExecuteDeviceSnapShot then decide whether the PBX link is really up.
        /// </summary>
        protected void OnConnectCompletedCallback( IMiTAIReturn MitaiRC )
        {
            m_bPendingConnect = false;
            ProcessStreamConnectionStatusChanged(!m_bPendingConnect);
        }

        /// <summary>
        /// Snapshot and extension feature returns go straight to the node by their type, because
        /// those commands mostly use ids outside the table. Any other return is matched by id to
        /// its pending request and queued with it for ProcessMitaiCallbacks. A return whose id has
        /// no entry is dropped.
        /// </summary>
        protected void OnMitaiReqCompletedCallback( IMiTAIReturn MitaiRC )
        {
            Guid            cmdId   = MitaiRC.Tag ;
            try
            {
                if (MitaiRC is jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEngine.SnapShotInfoDeviceStateReturn)
                {
                    m_mitaiNode.CreateCollectorDeviceSnapShotMessageAndSendToES(MitaiRC, -1, 0);
                    return;
                }
                if (MitaiRC is jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEngine.ExtnFeatureStateReturn)
                {
                    m_mitaiNode.CreateCollectorDeviceFeatureStateMessageAndSendToES(MitaiRC, -1, 0);
                    return;
                }
                PendingMitaiRequest req = GetPendingMitaiRequest(cmdId);
                if (req == null)
                {
                    return;
                }

                m_mitaiCallbacks.Enqueue(new MitaiRequestCompletedCallback(this, req.MitaiRequest, MitaiRC));
            }
            finally
            {
                // The id is removed on every path, including the type-routed ones. A
                // DeviceSnapShot control's tracked entry therefore also leaves the table, and a
                // second completion for the same id finds nothing.
                m_pendingReqs.Remove( cmdId );
            }
        }

        /// <summary>
        /// Monitor events share the queue with completions, so they are handled in arrival order on
        /// the Collect pass, and only while connected.
        /// </summary>
        protected void OnMiTAIEventCallback( string rawData )
        {
            m_mitaiCallbacks.Enqueue(new MiTAIEventCallback(this, rawData));
        }
    }
}
