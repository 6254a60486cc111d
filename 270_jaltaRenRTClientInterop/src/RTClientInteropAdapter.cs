/*
 * Exposes a COM-creatable adapter around one RTClient connection and hands out helper objects
 * keyed by media type. Calls go in order: Connect, then Login once the client is connected; the
 * connection acknowledgement subscribes to monitor, data-link and routing events. Each incoming
 * event's device or node is resolved to a media type through DBConfig and sent to the matching
 * DeviceControl, MccActions or chat helper. Lookups throw until GetDBConfigInterface has created
 * that DBConfig. Listener calls are marshalled through a hidden form, and a background thread
 * pulses every DeviceControl once a second under the same lock that guards the client and the
 * maps.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using jaltaRen.RTStream;
using System.Windows.Forms;
using System.Diagnostics;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using DD = jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.RTClient.Interop
{
    [ComSourceInterfaces(typeof(IRTClientInteropAdapterEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("EAC8757F-30BF-49fe-90A0-B509ADF7F596")]
    [ProgId("jaltaRen.RTClient.Interop.RTClientInteropAdapter")]
    public class RTClientInteropAdapter : IRTClientInteropAdapter
    {
        #region Fields

        /// <summary>
        /// Guards m_rtClient during Connect and Disconnect, lazy creation of the helpers and maps,
        /// map reads in the event handlers, and the once-a-second pulse loop.
        /// </summary>
        private object                              m_lock;
        /// <summary>
        /// Host with its scheme stripped, passed to RTClient; the full URL in m_strEnterpriseURL is
        /// what the ESClient login uses.
        /// </summary>
        private String                              m_enterpriseIP;
        private String                              m_strEnterpriseURL;

        private DBConfig                            m_dbConfig;

        private RTClient                            m_rtClient;
        /// <summary>
        /// Holds at most one DeviceControl per media type, created on first request and looked up
        /// when a device event or acknowledgement arrives for that media type.
        /// </summary>
        private Dictionary<InterfaceMediaType, DeviceControl>     m_deviceControlMap;
        private Dictionary<InterfaceMediaType, MccActions>        m_mccActionsMap;
        private MccChatActions                      m_mccChatActions;

        private Thread                              m_timerIncrementThread;

        /// <summary>
        /// Target for Invoke, so every listener call runs on the thread that constructed the
        /// adapter, and the firing thread waits for it.
        /// </summary>
        private Form                                m_syncForm;

        #endregion

        #region Events

        public event ComEventHandler OnConnect;
        public event ComEventHandler OnDisconnect;
        public event LoginStatusHandler OnLoginStatus;

        #endregion

        #region Public IRTClientInteropAdapter Members

        #region Properties

        /// <summary>
        /// False both before Connect and after Disconnect, because the client reference is null
        /// then.
        /// </summary>
        bool IRTClientInteropAdapter.IsConnected
        {
            get
            {
                return ( null != m_rtClient && m_rtClient.IsConnected );
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// One client per adapter: a second Connect throws until Disconnect clears m_rtClient. The
        /// handlers are attached before Connect, so an acknowledgement that arrives right away
        /// still reaches them.
        /// </summary>
        void IRTClientInteropAdapter.Connect(string host, int port )
        {
            lock (m_lock)
            {
                if (null == m_rtClient)
                {
                    if (host.ToLower().StartsWith("http://") || host.ToLower().StartsWith("https://"))
                    {
                        m_strEnterpriseURL = host;
                        m_enterpriseIP = host.Substring(host.IndexOf("//") + 2);
                       
                        m_rtClient              = new RTClient(m_enterpriseIP, port);
                        m_rtClient.ConnectionAck += new EventHandler<SrvrConnectionAckEventArgs>(m_rtClient_ConnectionAck);
                        m_rtClient.DisconnectEvent += new EventHandler(m_rtClient_DisconnectEvent);
                        m_rtClient.Ack += new EventHandler<SrvrAckEventArgs>(m_rtClient_Ack);

                        m_rtClient.Connect();
                    }
                    else
                    {
                        throw new ArgumentException("host must start with either http or https");
                    }
                }
                else
                    throw new InvalidOperationException("RT Client already created");
            }
        }

        /// <summary>
        /// Does nothing when there is no client, so calling it twice is harmless.
        /// </summary>
        void IRTClientInteropAdapter.Disconnect()
        {
            lock (m_lock)
            {
                if (null != m_rtClient)
                {
                    if (m_rtClient.IsConnected)
                        m_rtClient.Disconnect();
                    // Clearing the reference is what lets a later Connect build a fresh client.
                    m_rtClient = null;
                }
            }
        }

        /// <summary>
        /// Returns at once; the work runs on a pool thread through the delegate's BeginInvoke.
        /// Outcomes reach the caller only through OnLoginStatus. Exceptions, including the
        /// not-connected case, are written to the log and never reach the caller.
        /// </summary>
        void IRTClientInteropAdapter.Login(string username, string password)
        {

            string method = "InteropAdapter - Login";
            ThreadStart loginCallback = delegate
            {
                if (m_rtClient.IsConnected)
                {
                    // The ESClient session is reused when the same user is already logged in. A
                    // different user is logged out and replaced, and a caller who is not logged in
                    // gets a new login.
                    if (!(Authentication.Instance.IsLoggedIn))
                    {
                        if (Authentication.Instance.LoginUser(m_strEnterpriseURL, username, password, true) == LoginStatus.Success)
                        {
                            LoggerUtil.LogComment(method,"ESClient login successful");   
                        }
                        else
                        {
                            // An ESClient failure reports code 100 to listeners, but execution
                            // still falls through to the RT client login below.
                            FireLoginStatus(100);
                        }
                    }
                    else if (Authentication.Instance.CurrentIdentity.Name != username)
                    {
                        Authentication.Instance.Logout();
                        if (Authentication.Instance.LoginUser(m_strEnterpriseURL, username, password, true) == LoginStatus.Success)
                        {
                            LoggerUtil.LogComment(method, "ESClient login successful");
                        }
                        else
                        {
                            FireLoginStatus(100);
                        }
                    }
                    
                    // The server's acknowledgement of this message comes back through
                    // m_rtClient_Ack to HandleLoginAck, which fires OnLoginStatus with the
                    // server's return code.
                    m_rtClient.Login(username, password, ClientType.eAgentAdvisor);
                    
                }
                else
                    throw new InvalidOperationException("RTClient must be connected to login");
            };

            // EndInvoke rethrows anything the login body threw, so the completion callback is
            // where those failures are caught and logged.
            loginCallback.BeginInvoke(delegate(IAsyncResult result)
            {
                try
                {
                    loginCallback.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    LoggerUtil.LogError(method, ex.ToString());
                }
            }, null);
        }

        #endregion

        #region GetXInterface Method

        /// <summary>
        /// Created once with the sync form and returned on every later call; until this runs, every
        /// media-type lookup in the event handlers throws.
        /// </summary>
        IDBConfig IRTClientInteropAdapter.GetDBConfigInterface()
        {
            lock (m_lock)
            {
                if (null == DBConfig)
                    m_dbConfig = new DBConfig(m_syncForm);

                return m_dbConfig;
            }
        }

        /// <summary>
        /// Repeated calls with the same media type return the same instance, so state built up by
        /// earlier events stays with it; each instance gets a reference back to this adapter.
        /// </summary>
        IDeviceControl IRTClientInteropAdapter.GetDeviceControlInterface(InterfaceMediaType mediaType)
        {
            lock (m_lock)
            {
                if (null == m_deviceControlMap)
                    m_deviceControlMap = new Dictionary<InterfaceMediaType, DeviceControl>();

                DeviceControl ctrl;
                if (!m_deviceControlMap.TryGetValue(mediaType, out ctrl))
                {
                    ctrl = new DeviceControl(this);
                    m_deviceControlMap.Add(mediaType, ctrl);
                }
                return ctrl;
            }
        }

        /// <summary>
        /// Same lazy per-media-type caching as the device controls; m_rtClient_Ack and
        /// MCCCtrl_MCCRouting look up this map.
        /// </summary>
        IMccActions IRTClientInteropAdapter.GetMccActionsInterface(InterfaceMediaType mediaType)
        {
            lock (m_lock)
            {
                if (null == m_mccActionsMap)
                    m_mccActionsMap = new Dictionary<InterfaceMediaType, MccActions>();

                MccActions ctrl;
                if (!m_mccActionsMap.TryGetValue(mediaType, out ctrl))
                {
                    ctrl = new MccActions(this);
                    m_mccActionsMap.Add(mediaType, ctrl);
                }
                return ctrl;
            }
        }
        /// <summary>
        /// Chat actions are not keyed by media type: one instance serves every chat acknowledgement
        /// and routing event.
        /// </summary>
        IMccChatActions IRTClientInteropAdapter.GetMccChatActionsInterface()
        {
            lock (m_lock)
            {
                if (null == m_mccChatActions)
                {
                    m_mccChatActions = new MccChatActions(this);
                }
                return m_mccChatActions;
            }
        }
        #endregion

        /// <summary>
        /// Writes to InteropAdapterLog.txt under path; only the first call across the process takes
        /// effect.
        /// </summary>
        void IRTClientInteropAdapter.InitializeLogging(string path, int loggingLevel)
        {
            LoggerUtil.Initialize(path, "InteropAdapterLog.txt", loggingLevel);
        }

        void IRTClientInteropAdapter.PingWrapper()
        {
                        
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Null before Connect and after Disconnect, so helpers reading it must allow for that.
        /// </summary>
        internal RTClient RTClient
        {
            get { return m_rtClient; }
        }

        internal DBConfig DBConfig
        {
            get { return m_dbConfig; }
            set { m_dbConfig = value; }
        }

        internal Form SyncForm
        {
            get { return m_syncForm; }
        }

        #endregion

        #region Initialization and Shutdown

        /// <summary>
        /// Show creates the window handle that Invoke requires; opacity 0 keeps the form from
        /// appearing before it is hidden.
        /// </summary>
        public RTClientInteropAdapter()
        {
            m_lock = new object();
            
            m_syncForm = new Form();
            m_syncForm.Opacity = 0;
            m_syncForm.Show();
            m_syncForm.Visible = false;

            InitTimeIncrementThread();
        }

        #endregion

        #region Private Threads Management
        /// <summary>
        /// A background thread, so it does not keep the process alive; it runs for the life of the
        /// process.
        /// </summary>
        private void InitTimeIncrementThread()
        {
            m_timerIncrementThread = new Thread(TimeIncrementThreadProc);
            m_timerIncrementThread.Name = "Media Server Time Increment Thread";
            m_timerIncrementThread.IsBackground = true;
            m_timerIncrementThread.Start();
        }

        /// <summary>
        /// Each pass takes m_lock, so PulseMediaServerTime runs while the lock is held. Any
        /// exception is swallowed so the loop keeps running. With no device controls requested yet,
        /// a pass does nothing but sleep.
        /// </summary>
        private void TimeIncrementThreadProc()
        {
            while (true)
            {
                try
                {
                    lock (m_lock)
                    {
                        //only pulse when there's something worth pulsing....
                        if (null != m_deviceControlMap)
                            foreach( DeviceControl ctrl in m_deviceControlMap.Values )
                            {
                               ctrl.PulseMediaServerTime();
                            }
                    }
                }
                catch (Exception)
                {
                    /*eat the exception....*/
                }
                // Sleeps outside the lock, so the lazy getters and event handlers can take it
                // between pulses.
                Thread.Sleep(1000);
            }
        }
        #endregion

        #region Private Methods
        private void CloseRTClient()
        {
            if (null != m_rtClient)
            {
                if (m_rtClient.IsConnected)
                    m_rtClient.Disconnect();

                m_rtClient = null;
            }
        }

        /// <summary>
        /// Throws when GetDBConfigInterface has not been called; the event handlers that wrap this
        /// in try/catch turn that into a logged error.
        /// </summary>
        private InterfaceMediaType LookupDeviceParentMediaType(Guid devicePkey)
        {
            if( null != m_dbConfig )
                return m_dbConfig.LookupDeviceParentMediaType(devicePkey);
            
            throw new InvalidOperationException("Cannot perform device lookup, DBConfig is not initialized");
        }

        private InterfaceMediaType LookupMediaTypeByNodeID(int nodeID)
        {
            if (null != m_dbConfig)
                return m_dbConfig.LookupMediaTypeByNodeID(nodeID);

            throw new InvalidOperationException("Cannot perform device lookup, DBConfig is not initialized");
        }

        /// <summary>
        /// Passes the server's return code to listeners unchanged.
        /// </summary>
        private void HandleLoginAck(SrvrAckEventArgs e)
        {
            string strMethodName = "InteropAdapter - HandleLoginAck";

            LoggerUtil.LogComment(strMethodName, "Login ACK received - RC:[{0}]",
                e.Msg.RC);


            FireLoginStatus(e.Msg.RC);
        }

        #endregion

        #region Private Event Handling
        /// <summary>
        /// Invokes each listener separately, so one that throws does not stop the rest. COM errors
        /// other than 0x80020006 are logged as errors with the current stack, and that code is
        /// dropped silently. Any other exception is logged as a comment with the listener's index.
        /// </summary>
        private void FireComEventHandler(ComEventHandler handler)
        {
            string strMethodName = "InteropAdapter - FireComEventHandler";

            if (null != handler)
            {
                Delegate[] listeners = handler.GetInvocationList();

                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        m_syncForm.Invoke(listeners[i]);
                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        //mask out unknown name (0x80020006)
                        if( e.ErrorCode != unchecked( (int)0x80020006 ) )
                        {
                            StackTrace st = new StackTrace();
                            LoggerUtil.LogError(strMethodName, string.Format("{0}\r\n----\r\n{1}", e.ToString(), st.ToString()));
                        }                        
                    }
                    catch (Exception e)
                    {
                        LoggerUtil.LogComment(strMethodName, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", e.GetType().Name, e.Message, listeners.Length, i );                       
                    }
                }
            }
        }

        /// <summary>
        /// Same per-listener dispatch and error handling as FireComEventHandler, with returnCode as
        /// the single argument.
        /// </summary>
        private void FireLoginStatus(int returnCode)
        {

            string strMethodName = "InteropAdapter - FireLoginStatus";

            if (null != OnLoginStatus)
            {
                Delegate[] listeners = OnLoginStatus.GetInvocationList();

                for (int i = 0; i != listeners.Length; i++)
                {
                    try
                    {
                        m_syncForm.Invoke(listeners[i], new object[] { returnCode });

                    }
                    catch (System.Runtime.InteropServices.COMException e)
                    {
                        //mask out unknown name (0x80020006)
                        if (e.ErrorCode != unchecked((int)0x80020006))
                        {
                            StackTrace st = new StackTrace();
                            LoggerUtil.LogError(strMethodName, string.Format("{0}\r\n----\r\n{1}", e.ToString(), st.ToString()));
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerUtil.LogComment(strMethodName, "Listener threw an exception - Exception:[{0}] Message:[{1}] ListenerCount:[{2}] Listener:[{3}]", e.GetType().Name, e.Message, listeners.Length, i);
                    }
                }
            }
        }
        #endregion

        #region m_rtClient Event Handlers
        /// <summary>
        /// The subscriptions are made whatever Accepted says. If any of them throws, OnConnect is
        /// not fired and the error is only logged.
        /// </summary>
        private void m_rtClient_ConnectionAck( object sender, SrvrConnectionAckEventArgs args )
        {
            string strMetohdName = "InteropAdapter - m_rtClient_ConnectionAck";

            LoggerUtil.LogComment(strMetohdName, "Received Connection Ack - Accepted:[{0}]", (args.Accepted));

            try
            {
                //set up listeners..
                m_rtClient.Monitors.AgentStateChanged += new EventHandler<AgentStateChangedEventArgs>(Monitors_AgentStateChanged);
                m_rtClient.Monitors.QueueNow          += new EventHandler<QueueNowEventArgs>(Monitors_QueueNow);
                m_rtClient.DataLink.MediaTimeChanged  += new EventHandler<MediaTimeChangedEventArgs>(DataLink_MediaTimeChanged);
                m_rtClient.MCCCtrl.MCCRouting         += new EventHandler<MCCSrvrMsgEventArgs>(MCCCtrl_MCCRouting);
                m_rtClient.MCCChatCtrl.MCCChatRouting += new EventHandler<MCCSrvrMsgEventArgs>(MCCChatCtrl_MCCChatRouting);
                FireComEventHandler(OnConnect);
                
            }
            catch (Exception e)
            {
                LoggerUtil.LogError(strMetohdName, e.ToString());
            }
        }

        /// <summary>
        /// Only forwards the event; m_rtClient stays set, so Connect still throws until Disconnect
        /// is called.
        /// </summary>
        private void m_rtClient_DisconnectEvent( object sender, EventArgs args )
        {
            string strMethodName = "InteropAdapter - m_rtClient_DisconnectEvent";

            LoggerUtil.LogComment(strMethodName, "Received Disconnect Event");

            FireComEventHandler(OnDisconnect);
            
        }

        /// <summary>
        /// Routes acknowledgements by the type of message they answer. Acks with no originating
        /// message, and types other than the four below, are ignored. Only the map read is done
        /// under m_lock; the helper's HandleAck runs outside it.
        /// </summary>
        private void m_rtClient_Ack(object sender, SrvrAckEventArgs e)
        {
            string strMethodName = "InteropAdapter - m_rtClient_Ack";

            if( null != e.Msg.OriginatingMessage )
            {
                LoggerUtil.LogComment(strMethodName, "Received Ack - OriginatingType:[{0}] RC:[{1}]",
                    (e.Msg.OriginatingMessage.MsgType), e.Msg.RC);

                switch (e.Msg.OriginatingMessage.MsgType)
                {
                    case ClientMsgType.Login:
                        HandleLoginAck(e);
                        break;
                    case ClientMsgType.MCCMsgCtrl:
                        // For MCC messages the agent key is looked up as a device to find its
                        // media type.
                        InterfaceMediaType mediaType = LookupDeviceParentMediaType((((MCCCtrlMsg)e.Msg.OriginatingMessage).AgentPkey));
                        MccActions mccActions;
                        bool found;
                        lock (m_lock)
                        {
                            found = m_mccActionsMap.TryGetValue(mediaType, out mccActions);
                        }
                        if (found)
                        {
                            mccActions.HandleAck(e);
                        }
                        else
                        {
                            LoggerUtil.LogComment(strMethodName, "Received MCCMsgCtrl message for media type not found in map - Type:[{0}]", mediaType);
                        }
                        break;

                    case ClientMsgType.MCCWebChatCtrl:
                        // Chat acks need no media-type lookup; they go to the single chat instance
                        // if one was requested.
                        if (m_mccChatActions != null)
                            m_mccChatActions.HandleAck(e);
                        else
                            LoggerUtil.LogComment(strMethodName, "Received MCCWebChatCtrl message for unprogrammed media");
                        break;

                    case ClientMsgType.DeviceCtrl:
                        // Reuses mediaType and found from the MCC case, since C# switch sections
                        // share one scope.
                        mediaType = LookupDeviceParentMediaType((((DeviceCtrlMsg)e.Msg.OriginatingMessage).DevicePkey));
                        DeviceControl deviceControl;
                        lock (m_lock)
                        {
                            found = m_deviceControlMap.TryGetValue(mediaType, out deviceControl);
                        }
                        if (found)
                        {
                            deviceControl.HandleAck(e);
                        }
                        else
                        {
                            LoggerUtil.LogComment(strMethodName, "Received DeviceCtrl message for media type not found in map - Type:[{0}]", mediaType);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Like the other handlers, a failed lookup is logged rather than returned to the RT
        /// client's event-raising code.
        /// </summary>
        private void DataLink_MediaTimeChanged(object sender, MediaTimeChangedEventArgs e)
        {
            string strMethodName = "InteropAdapter - DataLink_MediaTimeChanged";

            try
            {
                // Data-link events carry a node ID instead of a device key, so the lookup goes by
                // node.
                InterfaceMediaType mediaType = LookupMediaTypeByNodeID(e.NodeID);
                DeviceControl deviceControl;
                bool found;
                // The lookup above runs outside the lock; only the dictionary read is serialized
                // against the lazy getters adding entries.
                lock (m_lock)
                {
                    found = m_deviceControlMap.TryGetValue(mediaType, out deviceControl);
                }
                if (found)
                {
                    deviceControl.HandleMediaTimeChangedEvent(e);
                }
                else
                {
                    LoggerUtil.LogComment(strMethodName, "Received DataLink_MediaTimeChanged message for media type not found in map - Type:[{0}]", mediaType);
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(strMethodName, ex.ToString());
            }
        }

        private void Monitors_QueueNow(object sender, QueueNowEventArgs e)
        {
            string strMethodName = "InteropAdapter - Monitors_QueueNow";

            try
            {
                LoggerUtil.LogComment(strMethodName, "Received QueueNow - Device:[{0}]", e.DevicePKey);

                // The queue event's device key decides which media type's DeviceControl receives
                // it.
                InterfaceMediaType mediaType = LookupDeviceParentMediaType(e.DevicePKey);
                DeviceControl deviceControl;
                bool found;
                lock (m_lock)
                {
                    found = m_deviceControlMap.TryGetValue(mediaType, out deviceControl);
                }
                if (found)
                {
                    deviceControl.HandleQueueNowEvent(e);
                }
                else
                {
                    LoggerUtil.LogComment(strMethodName, "Received Monitors_QueueNow message for media type not found in map - Type:[{0}]", mediaType);
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(strMethodName, ex.ToString());
            }
        }

        private void Monitors_AgentStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            string strMethodName = "InteropAdapter - Monitors_AgentStateChanged";

            try
            {
                // EventState is cast to AgentStates only so the log shows a name rather than a
                // number.
                LoggerUtil.LogComment(strMethodName, "Received AgentStateChanged - Device:[{0}] EventState:[{1}]",
                    e.DevicePKey, (AgentStates)e.Stats.EventState);

                InterfaceMediaType mediaType = LookupDeviceParentMediaType(e.DevicePKey);
                DeviceControl deviceControl;
                bool found;
                lock (m_lock)
                {
                    found = m_deviceControlMap.TryGetValue(mediaType, out deviceControl);
                }
                if (found)
                {
                    deviceControl.HandleAgentStateChangedEvent(e);
                }
                else
                {
                    LoggerUtil.LogComment(strMethodName, "Received Monitors_AgentStateChanged message for media type not found in map - Type:[{0}] Device:[{1}]",
                        mediaType, e.DevicePKey);
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(strMethodName, ex.ToString());
            }
        }

        private void MCCCtrl_MCCRouting(object sender, MCCSrvrMsgEventArgs e)
        {
            string strMethodName = "InteropAdapter - MCCCtrl_MCCRouting";

            try
            {
                // Routing events carry the device key in Pkey, resolved the same way as device
                // events.
                InterfaceMediaType mediaType = LookupDeviceParentMediaType(e.Pkey);
                MccActions mccActions;
                bool found;
                lock (m_lock)
                {
                    found = m_mccActionsMap.TryGetValue(mediaType, out mccActions);
                }
                if (found)
                {
                    mccActions.HandleMccRoutingEvent(e);
                }
                else
                {
                    LoggerUtil.LogComment(strMethodName, "Received Mcc Routing message for media type not found in map - Type:[{0}]", mediaType);
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(strMethodName, ex.ToString());
            }
        }

        private void MCCChatCtrl_MCCChatRouting(object sender, MCCSrvrMsgEventArgs e)
        {
            string strMethodName = "InteropAdapter - MCCChatCtrl_MCCChatRouting";

            try
            {
                // Without a chat helper the event is only logged and goes no further.
                if (m_mccChatActions != null)
                    m_mccChatActions.HandleMccChatRoutingEvent(e);
                else
                    LoggerUtil.LogComment(strMethodName, "Received Mcc chat Routing message for media type not found in map - Type:[{0}]");

            }
            catch (Exception ex)
            {
                LoggerUtil.LogError(strMethodName, ex.ToString());
            }
        }

        #endregion
 
    }
   
}
