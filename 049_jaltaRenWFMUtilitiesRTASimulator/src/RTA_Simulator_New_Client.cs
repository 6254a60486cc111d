/*
 * Connects a socket client to a given IP and port, sends login, agent-status, heartbeat-response
 * and session-termination messages built from the form's fields, and shows traffic in both
 * directions. Connection state lives in m_SocketClient and m_ServerSideSocketClientHandle: the
 * local Client is created by the Connect button, while dispatcher events subscribed in the Load
 * handler identify the matching server-side connection and clear that state through
 * DisconnectClient. Incoming bytes go from MessageReceivedCallback to OnDataReceived, which
 * carries an unfinished tail between reads, and then to ParseBuffer, which splits the text into
 * messages and answers heartbeat requests. This parsing runs only when the dispatcher is licensed
 * for TotalViewRealTime. SendMsg numbers and sends every outgoing message.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using jaltaRen.WFM.Dispatcher;
using jaltaRen.Net.Sockets;
using jaltaRen.WFM.Controller.TotalView.RealTime;
using jaltaRen.WFM.Controller.Common;

namespace jaltaRen.WFM.Utilities.RTASimulator
{
    using Client = jaltaRen.Net.Sockets.Client;

    /// <summary>
    /// Effectively a Client that connects to a listening port on the RTA_Simulator_New program (the server) to allow the command line RTA_Simulator_New program to put through it's normal commands, but to also put through commands from the GUI (the second client).
    /// </summary>
    public partial class RTA_Simulator_New_Client : Form
    {
        /// <summary>
        /// The port is kept as text and converted only when connecting, so a non-numeric value
        /// throws in btnConnect_Click and is logged there.
        /// </summary>
        private string m_SocketServerIP;
        private string m_SocketServerPort;

        private WFMDispatcher m_WFMDispatcher;
        /// <summary>
        /// After a login this holds 1, and each later message adds 2, so numbers stay odd between 1
        /// and 9997.
        /// </summary>
        private int m_OutgoingSeqNum = 1;

        private Client m_SocketClient;
        /// <summary>
        /// Zero means no server-side connection has been matched to m_SocketClient yet.
        /// </summary>
        private long m_ServerSideSocketClientHandle = 0;

        public RTA_Simulator_New_Client(WFMDispatcher dispatcher, string IP, string port, string username, string password)
        {
            InitializeComponent();
            m_WFMDispatcher = dispatcher;

            m_SocketServerIP = IP;
            m_SocketServerPort = port;

            txtUsername.Text = username;
            txtPassword.Text = password;

        }

        void SocketServer_Stopped(object sender, EventArgs e)
        {
            DisconnectClient();
        }

        /// <summary>
        /// While a local client exists and no handle is recorded, the first connection the
        /// dispatcher reports is taken as this form's own. Later reports are ignored until
        /// DisconnectClient resets the handle to 0.
        /// </summary>
        void SocketServer_ClientConnected(object sender, EventArgs e)
        {
            if (m_SocketClient != null)
            {
                if (m_ServerSideSocketClientHandle == 0)
                {
                    ClientHandler client = sender as ClientHandler;
                    m_ServerSideSocketClientHandle = client.Handle;

                    // Invoke runs each update on the control's UI thread, because this handler is
                    // raised by the dispatcher rather than by a control.
                    this.richTextBox1.Invoke(new MethodInvoker(() =>
                        {
                            richTextBox1.AppendText(string.Format("Socket connected to {0}:{1}.{2}", m_SocketClient.Host, m_SocketClient.port, Environment.NewLine));
                        }));

                    this.btnConnect.Invoke(new MethodInvoker(() =>
                        {
                            btnConnect.Enabled = false;
                        }));

                    this.btnDisconnect.Invoke(new MethodInvoker(() =>
                        {
                            btnDisconnect.Enabled = true;
                        }));
                }
            }
        }

        void SocketServer_ClientDisconnected(object sender, EventArgs e)
        {
            if (m_SocketClient != null)
            {
                ClientHandler client = sender as ClientHandler;
                // Disconnections of other server-side clients leave this form's state alone.
                if (m_ServerSideSocketClientHandle == client.Handle)
                {
                    DisconnectClient();
                }
            }
        }

        /// <summary>
        /// Clears the connection state after the server stops or drops this form's connection. The
        /// log lambda reads m_SocketClient, and Invoke waits for it to finish, so the field must
        /// still be set when it runs; that is why nulling comes last.
        /// </summary>
        void DisconnectClient()
        {
            if (m_SocketClient != null)
            {
                this.richTextBox1.Invoke(new MethodInvoker(() =>
                    {
                        richTextBox1.AppendText(string.Format("Socket disconnected from {0}:{1}.{2}", m_SocketClient.Host, m_SocketClient.port, Environment.NewLine));
                    }));

                this.btnConnect.Invoke(new MethodInvoker(() =>
                {
                    btnConnect.Enabled = true;
                }));

                this.btnDisconnect.Invoke(new MethodInvoker(() =>
                {
                    btnDisconnect.Enabled = false;
                }));

                // Unhooking the callback keeps the old Client from feeding data into a form that
                // no longer tracks it.
                m_SocketClient.DataReceived -= new Client.DataReceivedEvent(MessageReceivedCallback);
                m_SocketClient = null;

                m_ServerSideSocketClientHandle = 0;
            }
        }

        /// <summary>
        /// Until this runs, the form never learns about server-side connects and disconnects, so
        /// the buttons stay as set by the Connect click.
        /// </summary>
        private void RTA_Simulator_New_Client_Load(object sender, EventArgs e)
        {
            m_WFMDispatcher.SocketServerStopped += new EventHandler(SocketServer_Stopped);
            m_WFMDispatcher.SocketClientConnected += new EventHandler(SocketServer_ClientConnected);
            m_WFMDispatcher.SocketClientDisconnected += new EventHandler(SocketServer_ClientDisconnected);
        }

        /// <summary>
        /// Connect to the server
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_SocketClient == null)
                {
                    // Convert.ToInt32 throws on a bad port string; the catch logs the exception
                    // and resets the client.
                    m_SocketClient = new Client(m_SocketServerIP, Convert.ToInt32(m_SocketServerPort));
                    m_SocketClient.DataReceived += new Client.DataReceivedEvent(MessageReceivedCallback);
                    m_SocketClient.Connect(true);

                    // A failed connect leaves m_SocketClient null, so the next click tries again
                    // from scratch.
                    if (!m_SocketClient.IsConnected)
                    {
                        richTextBox1.AppendText(string.Format("Socket could not be connected to {0}:{1}.{2}", m_SocketClient.Host, m_SocketClient.port, Environment.NewLine));
                        m_SocketClient = null;
                    }
                }
                else if (m_SocketClient.IsConnected)
                {
                    richTextBox1.AppendText(string.Format("Socket already connected to {0}:{1}.{2}", m_SocketClient.Host, m_SocketClient.port, Environment.NewLine));
                }
            }
            catch (Exception ex)
            {
                richTextBox1.AppendText(ex.ToString() + Environment.NewLine);
                m_SocketClient = null;
            }
        }

        /// <summary>
        /// This method does not reset m_SocketClient. The reset happens in DisconnectClient once
        /// the dispatcher reports the matching disconnect or the server stops.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            if (m_SocketClient != null)
            {
                if (m_SocketClient.IsConnected)
                {
                    // The termination message goes out before the socket closes; it is sent only
                    // under the TotalViewRealTime license.
                    if (m_WFMDispatcher.IsLicensedForTotalViewRealTime)
                    {
                        SessionTerminationMsg msg = new SessionTerminationMsg();
                        SendMsg(msg);
                    }

                    m_SocketClient.Disconnect();
                }
            }
        }

        /// <summary>
        /// The whole Data array is decoded for display, but only the first Length bytes are passed
        /// on for parsing.
        /// </summary>
        private void MessageReceivedCallback(Object sender, DataEventArgs args)
        {
            try
            {
                if (args.Length > 0)
                {
                    string msg = Encoding.ASCII.GetString(args.Data);

                    Client clientSocket = sender as Client;
                    // Data from a Client other than the current m_SocketClient is dropped.
                    if (m_SocketClient.Handle == clientSocket.Handle)
                    {
                        this.richTextBox1.Invoke(new MethodInvoker(() =>
                        {
                            richTextBox1.AppendText(msg + Environment.NewLine);
                        }));

                        if (m_WFMDispatcher.IsLicensedForTotalViewRealTime)
                        {
                            OnDataReceived(args.Data, args.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.richTextBox1.Invoke(new MethodInvoker(() =>
                {
                    richTextBox1.AppendText(ex.ToString() + Environment.NewLine);
                }));
            }
        }

        /// <summary>
        /// SendMsg resets the sequence number to 1 for this message.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            LoginMsg msg = new LoginMsg();
            msg.Password = txtPassword.Text;
            msg.Username = txtUsername.Text;
            SendMsg(msg);
        }

        /// <summary>
        /// The agent group is sent exactly as typed; the form starts with "All".
        /// </summary>
        private void btnStatusRequest_Click(object sender, EventArgs e)
        {
            AgentStatusReqMsg msg = new AgentStatusReqMsg();
            msg.AgentGroup = txtAgentGroup.Text;
            SendMsg(msg);
        }

        /// <summary>
        /// The manual heartbeat button is enabled only while auto-response is off. With
        /// auto-response on, ParseBuffer answers each BeatReq itself.
        /// </summary>
        private void chkHeartBeatAutoResponse_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHeartBeatAutoResponse.Checked)
            {
                btnHeartBeatResponse.Enabled = false;
            }
            else
            {
                btnHeartBeatResponse.Enabled = true;
            }
        }

        private void btnHeartBeatResponse_Click(object sender, EventArgs e)
        {
            HeartbeatResponseMsg msg = new HeartbeatResponseMsg();
            SendMsg(msg);
        }

        /// <summary>
        /// Numbers and serializes msg, sends it on m_SocketClient, and echoes the serialized text
        /// to richTextBoxServer.
        /// </summary>
        private void SendMsg(MsgHeader msg)
        {
            if (msg.MsgType == MsgTypes.Login)
            {
                m_OutgoingSeqNum = 1;
            }
            else
            {
                m_OutgoingSeqNum += 2;
            }

            // Wrap example: 9997 + 2 = 9999, which is above 9997, so the number becomes 1.
            if (m_OutgoingSeqNum > 9997)
            {
                m_OutgoingSeqNum = 1;
            }

            msg.MsgNum = m_OutgoingSeqNum;

            // Sending with no client throws inside this try, so the error is only logged to
            // richTextBox1.
            try
            {
                string serializedMsg = msg.Serialize();
                m_SocketClient.Send(serializedMsg);

                richTextBoxServer.Invoke(new MethodInvoker(() =>
                {
                    richTextBoxServer.AppendText(serializedMsg + Environment.NewLine);
                }));
            }
            catch (Exception ex)
            {
                this.richTextBox1.Invoke(new MethodInvoker(() =>
                {
                    richTextBox1.AppendText(ex.ToString() + Environment.NewLine);
                }));
            }
        }

        /// <summary>
        /// Holds bytes from earlier reads that did not yet form complete messages. It is empty
        /// between complete reads.
        /// </summary>
        private byte[] m_incompleteMsgCache = new byte[0];
        /// <summary>
        /// Joins the cached tail with the new bytes, parses them, and caches whatever ParseBuffer
        /// did not consume. Example: 5 cached bytes plus 20 new ones give size 25. If ParseBuffer
        /// returns 18, the last 7 bytes are cached for the next read.
        /// </summary>
        private void OnDataReceived(byte[] data, int bytesRead)
        {
            if (bytesRead > 0)
            {
                int size;
                byte[] buffer = null;
                if (m_incompleteMsgCache.Length == 0)
                {
                    size = bytesRead;
                    // The array is used directly; size limits parsing to the bytes actually read,
                    // even if data is longer.
                    buffer = data;
                }
                else
                {
                    size = m_incompleteMsgCache.Length + bytesRead;
                    buffer = new byte[size];
                    Array.Copy(m_incompleteMsgCache, 0, buffer, 0, m_incompleteMsgCache.Length);
                    Array.Copy(data, 0, buffer, m_incompleteMsgCache.Length, bytesRead);
                    m_incompleteMsgCache = new byte[0];
                }

                int index = ParseBuffer(buffer, size);

                if (size - index > 0)
                {
                    m_incompleteMsgCache = new byte[size - index];
                    Array.Copy(buffer, index, m_incompleteMsgCache, 0, size - index);
                }
            }
        }

        /// <summary>
        /// Constructs messages from a stream of bytes
        /// </summary>
        /// <param name="buffer">Byte stream with bytes to be processed</param>
        /// <param name="size">Number of bytes in buffer</param>
        /// <returns>Number of bytes actually processed</returns>
        private int ParseBuffer(byte[] buffer, int size)
        {
            // Returns how many leading bytes formed complete messages. A return of 0 makes
            // OnDataReceived cache the whole buffer.
            int index = 0;
            string msgStr = Encoding.ASCII.GetString(buffer, index, size);
            bool isBrackets = false;
            char[] msgStrAsChars = msgStr.ToCharArray();

            // Commas and pipes inside braces become ';' and '%', so splitting on commas cannot cut
            // braced content. Each swap is one ASCII character for another, so character offsets
            // still match byte offsets.
            for (int i = 0; i < msgStrAsChars.Length; i++)
            {
                if (msgStrAsChars[i] == '{')
                {
                    isBrackets = true;
                }
                else if (msgStrAsChars[i] == '}')
                {
                    isBrackets = false;
                }
                else if (msgStrAsChars[i] == ',' && isBrackets)
                {
                    msgStrAsChars[i] = ';';
                }
                else if (msgStrAsChars[i] == '|' && isBrackets)
                {
                    msgStrAsChars[i] = '%';
                }
            }

            msgStr = new string(msgStrAsChars);

            // Empty entries are skipped and consume no bytes. The last entry, after the last
            // comma, is empty once the final message is complete, and is otherwise a message not
            // yet ended by its comma, so it is left for a later read.
            string[] entries = msgStr.Split(',');
            for (int i = 0; i < entries.Length - 1; i++)
            {
                if (entries[i].Length > 0)
                {
                    // Parses one comma-separated entry as a message header. A null result stops
                    // parsing, and everything from index onward stays unconsumed.
                    MsgHeader msg = MsgFactory.Deserialize(TotalViewRealTimeAgentAdherence.Instance.HeartBeatInterval, entries[i]);
                    if (msg == null)
                    {
                        break;
                    }
                    // A header with RecordCount > 0 is followed by that many record entries, and
                    // all of them must be present before the message is consumed.
                    if (msg.RecordCount > 0)
                    {
                        int recordCount = 0;
                        int temp_i = i + 1;
                        // The +1 in each size counts the entry's trailing comma.
                        int messageStringSize = entries[i].Length + 1;

                        // Counting stops at an empty entry or before the last split entry, since
                        // that one is not yet ended by a comma.
                        for (recordCount = 0; recordCount < msg.RecordCount && temp_i < entries.Length - 1; recordCount++, temp_i++)
                        {
                            if (entries[temp_i].Length <= 0)
                            {
                                break;
                            }

                            // A record that begins with "RTA|" disconnects the client and returns
                            // 0.
                            if (entries[temp_i].Length >= 4 && entries[temp_i].Substring(0, 4) == "RTA|")
                            {
                                btnDisconnect_Click(null, null);
                                return 0;
                            }

                            messageStringSize += entries[temp_i].Length + 1;
                        }

                        // Too few complete records means the message is unfinished, so parsing
                        // stops and its bytes wait for the next read.
                        if (recordCount != msg.RecordCount)
                        {
                            break;
                        }

                        // Example: "HDR,R1,R2," with RecordCount 2 gives a size of 4+3+3 = 10,
                        // which covers the header, both records and their commas.
                        string messageString = msgStr.Substring(index, messageStringSize);

                        if (msg.Deserialize(messageString))
                        {
                            index = index + messageString.Length;
                            // Skips the record entries; the loop's own i++ then moves to the entry
                            // after the last record.
                            i += recordCount;
                        }
                        else
                        {
                            // A message whose full text fails to deserialize disconnects the
                            // client.
                            btnDisconnect_Click(null, null);
                            return 0;
                        }
                    }
                    else
                    {
                        index += (entries[i].Length + 1);
                        // Heartbeat requests are answered immediately only while the auto-response
                        // box is checked.
                        if (msg.MsgType == MsgTypes.BeatReq)
                        {
                            if (this.chkHeartBeatAutoResponse.Checked)
                            {
                                HeartbeatResponseMsg hbmsg = new HeartbeatResponseMsg();
                                SendMsg(hbmsg);
                            }
                        }

                    }
                }

            }

            // Bytes past index are kept by OnDataReceived and parsed again with the next read.
            return index;
        }
    }
}
