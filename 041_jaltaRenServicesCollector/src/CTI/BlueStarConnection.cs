using System;
using System.Collections.Generic;
using System.Net.Sockets;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector.CTI {
    /// <summary>
    /// The link to a SIP node's CTI server, one per server address and shared by the SIP nodes
    /// that name it (GetMgr). It holds a TCP connection to the server's host and port. Monitors and
    /// call control go through the server's TSAPI client library, which this machine lacks: they
    /// answer ACSERR_NOSERVER while the server is not reached and ACSERR_NODRIVER once it is.
    /// </summary>
    public class BlueStarConnection : CTIConnectionBase, ICTIConnection {
        private static readonly Dictionary<string, BlueStarConnection> sConnections = new Dictionary<string, BlueStarConnection>();
        private readonly Uri mUri;
        private TcpClient mClient;

        private BlueStarConnection(string uri) {
            ConnectionUri = uri;
            mUri = new Uri(uri);
        }

        /// <summary>
        /// The connection to the server at this address, made on first use.
        /// </summary>
        public static BlueStarConnection GetMgr(string uri) {
            lock (sConnections) {
                BlueStarConnection connection;
                if (!sConnections.TryGetValue(uri, out connection)) {
                    connection = new BlueStarConnection(uri);
                    sConnections.Add(uri, connection);
                }
                return connection;
            }
        }

        public string ConnectionUri { get; private set; }

        public bool IsConnected {
            get { return (mClient != null) && mClient.Connected; }
        }

        public void Connect() {
            if (IsConnected) {
                return;
            }
            try {
                TcpClient client = new TcpClient();
                client.Connect(mUri.Host, mUri.Port);
                mClient = client;
                Logger.Log(Level.Info, typeof(BlueStarConnection), "Connected to CTI server {0}", ConnectionUri);
            } catch (SocketException e) {
                mClient = null;
                Logger.Log(Level.Error, typeof(BlueStarConnection), "Cannot connect to CTI server {0}: {1}", ConnectionUri, e.Message);
            }
        }

        /// <summary>
        /// Closes the link; the monitors set through it end with it.
        /// </summary>
        public void Disconnect() {
            if (mClient != null) {
                mClient.Close();
                mClient = null;
            }
            foreach (SIPNode node in mNodes.Values) {
                foreach (CollectorDevice agent in node.Agents.Values) {
                    agent.IsMonitorSet = false;
                }
            }
        }

        /// <summary>
        /// Reconnects a link that has dropped.
        /// </summary>
        public void Pulse() {
            if (!IsConnected) {
                Connect();
            }
        }

        public void Dispose() {
            Disconnect();
            lock (sConnections) {
                sConnections.Remove(ConnectionUri);
            }
        }

        public bool SetDeviceMonitor(CollectorDevice device) {
            return Request("SetDeviceMonitor", device.ID) == CTIReturnCode.ACSPOSITIVE_ACK;
        }

        public bool RemoveDeviceMonitor(CollectorDevice device) {
            device.IsMonitorSet = false;
            return true;
        }

        public CTIReturnCode AnswerCall(int callID, string device) {
            return Request("AnswerCall", device);
        }

        public CTIReturnCode HoldCall(int callID, string device) {
            return Request("HoldCall", device);
        }

        public CTIReturnCode RetrieveCall(int callID, string device) {
            return Request("RetrieveCall", device);
        }

        public CTIReturnCode ClearCall(int callID, string device) {
            return Request("ClearCall", device);
        }

        private CTIReturnCode Request(string request, string device) {
            CTIReturnCode rc = IsConnected ? CTIReturnCode.ACSERR_NODRIVER : CTIReturnCode.ACSERR_NOSERVER;
            Logger.Log(Level.Warning, typeof(BlueStarConnection), "{0} for {1} on CTI server {2}: {3}", request, device, ConnectionUri, rc);
            return rc;
        }
    }
}
