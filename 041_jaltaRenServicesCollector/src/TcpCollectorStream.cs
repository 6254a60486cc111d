/*
 * Collects a node's data stream over TCP. It parses a "tcp;host:port" connection string, creates a
 * socket client with keep-alive settings that are read once from app config, and tries to connect
 * at most once per thirty-second window. Client events feed back into the owning StreamDataMgr:
 * connect and disconnect update the link alarm and the node's TCP status, received data is
 * forwarded to the manager and can make this stream the node's active one, and errors are counted
 * and logged. During a silent reconnect the disconnect alarm is held back and settled when the new
 * attempt ends.
 */
using System;
using jaltaRen.Net.Sockets;
using jaltaRen.Framework.Common.Logging;
using System.Diagnostics;
using System.Configuration;

namespace jaltaRen.Services.Collector
{
    public class TcpCollectorStream : BaseCollectorStream
    {
        protected string m_host;
        protected int m_port;
        protected IClient m_tcpClient;

        /// <summary>
        /// Keep-alive settings shared by every instance, filled once by the static constructor;
        /// both timeouts are held in milliseconds.
        /// </summary>
        private static int KeepAliveRetry;
        private static int KeepAliveInitialTimeout;
        private static bool KeepAliveEnabled;

        public TcpCollectorStream(StreamDataMgr dataMgr, string connectionString) 
            : base(dataMgr, connectionString)
        {
        }

        /// <summary>
        /// Runs once before the type is first used, so all three settings are loaded before the log
        /// line reports them.
        /// </summary>
        static TcpCollectorStream()
        {
            LoadKeepAliveEnabled();
            LoadKeepAliveInitialTimeout();
            LoadKeepAliveRetry();

            if (KeepAliveEnabled)
            {
                Logger.Log(Level.Information, new Token(typeof(TcpCollectorStream).Name), "KeepAlive enabled for TCP collection sockets; initial delay {0} ms, retry period {1} ms", KeepAliveInitialTimeout, KeepAliveRetry);
            }
            else
            {
                Logger.Log(Level.Information, new Token(typeof(TcpCollectorStream).Name), "KeepAlive disabled");
            }
        }

        public override void Connect()
        {
            Debug.Assert(m_dataMgr != null);
            Debug.Assert(m_node != null);
            Debug.Assert(m_connectionString != null);

            // When already connected the throttle timestamp is left untouched.
            if (IsConnected)
            {
                return;
            }
            // The timestamp is stamped before connecting, so a slow or failing attempt still uses
            // up the window and calls inside it return doing nothing.
            if ((Utility.Now - m_dtLastConnectAttempt) > Utility.ThirtySeconds )
            {
                m_dtLastConnectAttempt = Utility.Now;
                ConnectClient();
            }
        }

        public override void Disconnect()
        {
            // Only a connected client is torn down; any exception is logged rather than thrown to
            // the caller.
            try
            {
                if (IsConnected)
                {
                    m_tcpClient.Disconnect();
                    base.Disconnect();                        
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(TcpCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// False until a client exists; afterwards it mirrors the client's own state.
        /// </summary>
        public override bool IsConnected => m_tcpClient != null && m_tcpClient.IsConnected;

        public string LocalIPAddress => m_tcpClient.LocalIPAddress;

        protected void ConnectClient()
        {
            // The previous client is disconnected and its handlers detached before it is dropped,
            // so it can no longer raise events into this stream.
            if (m_tcpClient != null)
            {
                m_tcpClient.Disconnect();
                RemoveClientEvents();
                m_tcpClient = null;
            }
            m_tcpClient = CreateClientInstance();
            // Handlers are attached before Connect so events raised during the attempt reach this
            // stream.
            RegisterClientEvents();
            Logger.Log(Level.Information, "Attempting to connect to {0}{1}-{2} data stream for node {3}",
                m_bIsRedundant ? "Redundant-" : "", m_dataMgr.StreamType, m_connectionString, m_node.Id);
            m_tcpClient.Connect();

            // IsConnected read straight after Connect decides how the link alarm is settled if a
            // silent reconnect is in progress.
            CompleteSilentReconnect(m_tcpClient.IsConnected);
        }

        private void CompleteSilentReconnect(bool isConnected)
        {
            // Outside a silent reconnect this does nothing and the alarm is left to the client
            // event handlers.
            if (!m_dataMgr.IsPerformingSilentReconnect)
            {
                return;
            }
            m_dataMgr.SilentReconnectCompleted();
            UpdateLinkAlarm(isConnected);
        }

        /// <summary>
        /// Virtual so a subclass can supply another IClient; this one gets the host and port set by
        /// ParseConnectionString and the shared keep-alive values.
        /// </summary>
        protected virtual IClient CreateClientInstance()
        {
            return new jaltaRen.Net.Sockets.Client(m_host, m_port)
            {
                KeepAliveEnabled = KeepAliveEnabled,
                KeepAliveInitialDelayInMs = KeepAliveInitialTimeout,
                KeepAliveRetryInMs = KeepAliveRetry,
            };
        }

        private static void LoadKeepAliveRetry()
        {
            //default time between each keepalive retry if not specified in app config; 3 minutes
            const int defaultKeepAliveRetry = 180;

            const int MsPerSec = 1000;
            // Config holds seconds: the default 180 becomes 180000 ms, and a setting of 60 becomes
            // 60000 ms.
            KeepAliveRetry = ReadIntFromConfig("KeepAlive_RetryInSeconds", defaultKeepAliveRetry) * MsPerSec;
        }

        private static void LoadKeepAliveInitialTimeout()
        {
            //default time before sending keepalive probes if not specified in config file; 15 minutes
            const int defaultKeepAliveInitialTimeout = 900;
            const int MsPerSec = 1000;
            // The default 900 seconds becomes 900000 ms before the first probe.
            KeepAliveInitialTimeout = ReadIntFromConfig("KeepAlive_InitialTimeout", defaultKeepAliveInitialTimeout) * MsPerSec;
        }

        /// <summary>
        /// Returns the default when the setting is missing, empty or not a valid integer, and also
        /// when reading the config throws.
        /// </summary>
        private static int ReadIntFromConfig(string settingName, int defaultSetting)
        {
            try
            {
                string value = ConfigurationManager.AppSettings[settingName];
                return string.IsNullOrEmpty(value) ? defaultSetting : Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return defaultSetting;
            }
        }

        private static void LoadKeepAliveEnabled()
        {
            // default value
            try
            {
                // Preset to true so it stays enabled if the value cannot be converted; an absent
                // or empty setting also means enabled, and only a value that converts to false
                // disables it.
                KeepAliveEnabled = true;
                string value = ConfigurationManager.AppSettings["KeepAlive_Enabled"];               
                KeepAliveEnabled = string.IsNullOrEmpty(value) || Convert.ToBoolean(value);
            }
            catch (Exception)
            {
                //Ignore exception
            }
        }

        /// <summary>
        /// Returns true as soon as any of the first size bytes lies in 32..127; a buffer of only
        /// control bytes or bytes above 127, or a size of 0, returns false.
        /// </summary>
        protected bool ContainsValidRecordData(byte[] data, int size)
        {
            const byte minChar = 32;
            const byte maxChar = 127;

            for (int i = 0; i < size; i++)
            {
                if (data[i] >= minChar && data[i] <= maxChar)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void ParseConnectionString()
        {
            // parse the connectionString
            // tcp;hostname:port
            try
            {
                // Example: "tcp;myhost:4000;" gives the name "tcp" and the parts "myhost" and
                // "4000;"; the trailing ";" is stripped and port 4000 is set. With no semicolon,
                // another prefix or no ":", the method returns without touching
                // m_bConfigurationOK.
                int semi = m_connectionString.IndexOf(";");
                if (semi >= 0)
                {
                    const string expectedName = "tcp";
                    // Lower-cased so a "TCP;" prefix is accepted too.
                    string name = m_connectionString.Substring(0, semi).ToLower();
                    if (name.Equals(expectedName))
                    {
                        // remove the "tcp;" prefix and split into host and port number
                        string[] hostPort = m_connectionString.Substring(semi + 1).Split(":".ToCharArray());
                        const int expectedArgCount = 2;

                        // Any parts after the host and port are ignored.
                        if (hostPort.Length >= expectedArgCount)
                        {
                            m_host = hostPort[0];

                            string portString = hostPort[1];

                            // if the connectionString ends with a ";" remove it before
                            // converting the port to int
                            if (portString.EndsWith(";"))
                            {
                                portString = portString.Substring(0, portString.Length - 1);
                            }

                            m_port = Int32.Parse(portString);
                            m_bConfigurationOK = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A port string that fails Int32.Parse ends up here and marks the configuration
                // invalid.
                m_bConfigurationOK = false;
                Logger.Log(Level.Error, new Token(typeof(TcpCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        private void ProcessStreamConnectionStatusChanged(bool isStreamConnected)
        {
            try
            {
                // Only a MitaiNode's ACD stream feeds IsACDStreamUp; other nodes and stream types
                // are ignored.
                if (m_node is MitaiNode && m_dataMgr.StreamType == BAL.DataAnalysis.StreamTypes.ACD)
                {
                    //Update the MitaiNode.IsACDStreamUp if and when the ACD connection status changes
                    (m_node as MitaiNode).IsACDStreamUp = isStreamConnected;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Paired with RemoveClientEvents, which ConnectClient calls on the old client before
        /// replacing it.
        /// </summary>
        protected void RegisterClientEvents()
        {
            m_tcpClient.Connected += Client_Connected;
            m_tcpClient.DataReceived += Client_DataReceived;
            m_tcpClient.Disconnected += Client_Disconnected;
            m_tcpClient.Error += Client_Error;
        }

        protected void RemoveClientEvents()
        {
            m_tcpClient.Connected -= Client_Connected;
            m_tcpClient.DataReceived -= Client_DataReceived;
            m_tcpClient.Disconnected -= Client_Disconnected;
            m_tcpClient.Error -= Client_Error;
        }

        protected void Client_Connected(object sender, EventArgs args)
        {
            Logger.Log(Level.Information, "{0}{1}-{2} data stream for node {3} connected",
                m_bIsRedundant ? "Redundant-" : "", m_dataMgr.StreamType, m_connectionString, m_node.Id);

            // inform manager of change in link status
            UpdateLinkAlarm(true);
            // The node records TCP status per stream type, and after that the MiTAI ACD flag is
            // updated.
            m_dataMgr.Node.SetTCPConnectionStatus(m_dataMgr.StreamType, true);
            ProcessStreamConnectionStatusChanged(true);
        }

        protected void Client_DataReceived(object sender, DataEventArgs args)
        {
            // The lock stops two receive callbacks from running the inactive-to-active check for
            // this stream at once; the data is forwarded after the lock whether or not the stream
            // was just activated.
            lock (this)
            {
                // if the stream is currrently inactive and the data contains valid data
                // activate the stream but do nothing with the data (cannot use data because
                // the stream might still be active and we would then receive the data twice)
                if (!m_bIsActive && ContainsValidRecordData(args.Data, args.Length))
                {
                    System.Text.Encoding enc = System.Text.Encoding.ASCII;
                    string s = enc.GetString(args.Data, 0, args.Length);
                    Logger.Log(Level.Information, "Received data {0}, length {1} on the inactive stream {2}{3}-{4}",
                        s, args.Length,
                        m_bIsRedundant ? "Redundant-" : "",
                        m_dataMgr.StreamType,
                        m_connectionString);
                    // Passes whether this is the redundant stream, so the node can switch to it as
                    // the active one.
                    m_dataMgr.Node.SetActiveStream(m_bIsRedundant);
                }
            }


            // notify manager that we've received data
            m_dataMgr.OnDataReceived(args.Data, args.Length);
        }

        protected void Client_Disconnected(object sender, EventArgs args)
        {
            Logger.Log(Level.Information, "{0}{1}-{2} data stream for node {3} disconnected",
                m_bIsRedundant ? "Redundant-" : "", m_dataMgr.StreamType, m_connectionString, m_node.Id);

            // inform manager of change in link status
            if (!m_dataMgr.IsPerformingSilentReconnect)
            {
                // Skipped during a silent reconnect so that drop raises no alarm;
                // CompleteSilentReconnect settles the alarm after the new attempt.
                UpdateLinkAlarm(false);
            }
            // TCP status and the MiTAI ACD flag are updated whether or not the alarm was raised.
            m_dataMgr.Node.SetTCPConnectionStatus(m_dataMgr.StreamType, false);
            ProcessStreamConnectionStatusChanged(false);
        }

        protected void Client_Error(object sender, ErrorEventArgs args)
        {
            // occassionally we get an error from the TCP subsystem saying the connection
            // was reset by the remote end although the connection remains established.
            // the receive call gives a SocketException with ErrorCode 10061
            if (IsConnected)
            {
                // Errors while not connected, and ConnectionRefused while connected, are ignored;
                // any other error increments m_iErrors and is logged.
                if ((int)args.ErrorCode != (int)System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    m_iErrors++;
                    string errMsg = String.Format("{0}{1}-{2} data stream for node {3} ERROR code {4}, msg: {5}",
                        m_bIsRedundant ? "Redundant-" : "", m_dataMgr.StreamType, m_connectionString, m_node.Id,
                        args.ErrorCode, args.Message);

                    Logger.Log(Level.Error, new Token(typeof(TcpCollectorStream)), errMsg);
                }
            }
        }
    }
}
