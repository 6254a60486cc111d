using System;
using jaltaRen.Net.Sockets;
using System.Net.Sockets;

namespace jaltaRen.BAL.DataAnalysis.Simulation
{
    #region TCP/IP
    /// <summary>
    /// Defines streams for TCP/IP media with simulation mode on (receives records in TCP/IP mode and pass it by TCP/IP
    /// to our service)
    /// </summary>
    public class TCPSimStream : ISimStream
    {
        private const byte STX = 2;
        private const byte ETX = 3;

        private SimStreamType m_Type;

        // we set m_Servers to n class SimServer providing access to SMDR and ACD streams
        // by TCP/IP simulated by servers.
        private System.Collections.Generic.Dictionary<string, SimServer> m_Servers;
        private string m_AcdConString, m_SmdrConString;

        #region methods
        public TCPSimStream(int mediaID, string SmdrConnectionString, string AcdConnectionString)
        {
            m_Type = SimStreamType.TCP;
            m_SmdrConString = SmdrConnectionString;
            m_AcdConString = AcdConnectionString;

            m_Servers = new System.Collections.Generic.Dictionary<string, SimServer>();
        }

        #endregion

        #region properties
        public SimStreamType Type { get { return m_Type; } }

        /// <summary>
        /// Returns SMDR simulation server
        /// </summary>
        public SimServer SmdrServer
        {
            get
            {
                // Servers are keyed by connection string, so if the SMDR and ACD strings are equal
                // both properties return the same server.
                if (this.m_Servers.ContainsKey(this.m_SmdrConString))
                    return this.m_Servers[this.m_SmdrConString];
                return null;
            }
        }

        /// <summary>
        /// Returns ACD simulation server
        /// </summary>
        public SimServer AcdServer
        {
            get
            {
                if (this.m_Servers.ContainsKey(this.m_AcdConString))
                    return this.m_Servers[this.m_AcdConString];
                return null;
            }
        }

        #endregion

        #region Load

        public bool Load()
        {
            bool bResult = false;

            try
            {
                // Listeners are stopped before the dictionary is cleared, otherwise they would
                // keep holding their ports.
                Stop();

                m_Servers.Clear();
                // An empty or portless string adds no server, so that stream's property returns
                // null.
                AddServer(m_AcdConString); // simulate ACD stream
                AddServer(m_SmdrConString); // simulate SMDR stream
                Start();

                bResult = true;
            }
            catch (Exception)
            {
                //intetional empty catch
            }

            return bResult;
        }

        public bool UnLoad()
        {
            bool bResult = false;

            try
            {
                Stop();

                m_Servers.Clear();
                bResult = true;
            }
            catch (Exception)
            {
            }

            return bResult;
        }

        protected void Start()
        {
            // run up our servers
            Exception startFailure = null;
            foreach (System.Collections.Generic.KeyValuePair<string, SimServer> pair in m_Servers)
            {
                try
                {
                    string host = string.Empty;
                    int port = 0;
                    ParseConnectionString(pair.Key, out host, out port);
                    // Listening is always on loopback; the host in the string is ignored and only
                    // its port is used.
                    pair.Value.Start("127.0.0.1", port);
                    // Start reports a failed bind through the server's error event, not by throwing.
                    if (!pair.Value.IsListening)
                        throw new InvalidOperationException("Simulation server is not listening on port " + port);
                }
                catch (Exception ex)
                {
                    //but it would be ideal to stop (label as not listenng) only particular SimServer
                    startFailure = ex;
                }
            }
            if (startFailure != null)
                throw startFailure;
        }

        protected void Stop()
        {
            foreach (SimServer server in m_Servers.Values)
            {
                server.Stop();
            }
        }
        #endregion

        #region injecting records
        /// <summary>
        /// Sends an SMDR record, terminated by "\r\n", to all connected clients.
        /// </summary>
        /// <param name="record">Record to simulate.</param>
        /// <returns>True on success, false otherwise.</returns>
        public bool InjectPrimary(string record)
        {
            bool bResult = false;

            try
            {
                // SMDR lines are CRLF-terminated and no second terminator is added. A null record,
                // or no SMDR server, ends in the catch and returns false.
                if (!record.EndsWith("\r\n"))
                    record = record + "\r\n";

                byte[] dataToSend = System.Text.Encoding.ASCII.GetBytes(record);
                this.SmdrServer.Broadcast(dataToSend, dataToSend.Length);

                bResult = true;

            }
            catch (Exception)
            {

            }
            return bResult;
        }

        /// <summary>
        /// Frames the message with STX and ETX codes as every ACD sends them.
        /// </summary>
        /// <param name="record">Record to simulate.</param>
        /// <returns>True on success, false otherwise.</returns>
        public bool InjectSecondary(string record)
        {
            bool bResult = false;

            try
            {
                // The ACD frame is the record length plus 2 bytes, for example "AB" becomes STX
                // 'A' 'B' ETX, 4 bytes. This assumes one ASCII byte per character.
                byte[] dataToSend = new byte[record.Length + 2];
                dataToSend[0] = STX;
                System.Text.Encoding.ASCII.GetBytes(record, 0, record.Length, dataToSend, 1);
                dataToSend[dataToSend.Length - 1] = ETX;
                this.AcdServer.Broadcast(dataToSend, dataToSend.Length);
                bResult = true;
            }
            catch (Exception)
            {
            }

            return bResult;
        }
        #endregion
        #region private methods
        /// <summary>
        /// Adds a simulation server for the given connection string when it carries a port.
        /// </summary>
        /// <param name="configStr">Connection string like "tcp;address:port".</param>
        protected void AddServer(string configStr)
        {
            string host = string.Empty;
            int port = 0;
            ParseConnectionString(configStr, out host, out port);

            if (port != 0) // no port means such stream is not configured
            {
                SimServer server = new SimServer();
                // Assigning by index replaces an existing entry, so a duplicate string leaves one
                // server.
                m_Servers[configStr] = server;
            }
        }


        ///<summary>
        /// Obtains from configuration line "tcp;address:port", for example "tcp;127.0.0.1:5500",
        /// the host and the port.
        /// </summary>
        /// <param name="connectionString">Main configuration line like "tcp;address:port"</param>
        /// <param name="host">Host in case of tcp protocol.</param>
        /// <param name="port">Port associated to the host.</param>
        private void ParseConnectionString(string connectionString, out string host, out int port)
        {
            host = string.Empty; port = 0;
            try
            {
                int c = connectionString.IndexOf(";");
                if ((c >= 0) && connectionString.Substring(0, c).ToLower().Equals("tcp"))
                {

                    string[] hp = connectionString.Substring(c + 1).Split(":".ToCharArray());
                    if (hp.Length >= 2)
                    {
                        host = hp[0];
                        string ports = hp[1];
                        if (ports.EndsWith(";"))
                            ports = ports.Substring(0, ports.Length - 1);
                        port = Int32.Parse(ports);
                    }
                }
            }
            catch
            {
                // Any parse failure yields port 0, which AddServer treats as not configured.
                host = string.Empty;
                port = 0;
            }
        }
        #endregion

    } // TCPSimStream
    #endregion
}
