/*
 * Turns the byte stream from one client connection into framed messages and sends framed replies
 * back on it. The server's data event calls OnDataReceived. That joins any leftover bytes with the
 * new chunk and lets ParseBuffer split the result into frames: a marker byte 5, a 6-byte header
 * giving the body length, then the body. ParseBuffer checks each frame's sequence number and
 * queues it. Queued messages are only handled when Pulse drains the queue through
 * HandleBasedOnType to the login, watchdog or softphone handler. A bad header, bad body or broken
 * sequence closes the connection. Outgoing messages get the next outgoing sequence number and a
 * header before being sent under m_syncObject.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using jaltaRen.Net.Sockets;
using jaltaRen.RTStream;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common;

namespace jaltaRen.MitaiProxyServer
{
    class MitaiRTClient : IMitaiRTClient
    {
        protected MitaiRTServer m_server;
        protected ClientHandler m_clientHandler;
        /// <summary>
        /// Holds the tail of a frame that has not fully arrived yet, kept between receives; an
        /// empty array means nothing is pending, and the constructor never leaves it null.
        /// </summary>
        protected byte[] m_incompleteMsgCache = null;
        /// <summary>
        /// Handoff between ParseBuffer, which fills it on receive, and ProcessInboundMessages,
        /// which empties it on Pulse.
        /// </summary>
        protected ConcurrentQueue<ClientMsg> m_inboundMessageQueue;
        protected MemoryStream m_sendBuffer = null;
        protected ClientType m_clientType = ClientType.eUnknown;
        protected string m_userName = string.Empty;
        protected bool m_bLoggedIn = false;
        /// <summary>
        /// Starts at construction time and is refreshed only when a queued message is handled, so
        /// the timeout runs from connect until the first handled message.
        /// </summary>
        protected DateTime m_dtLastMsgReceived = DateTime.Now;
        protected string m_connDesc = string.Empty;
        protected IMsgSequencer m_msgSequencer = null;

        /// <summary>
        /// Makes sequence numbering in SerializeMessage and the socket send one step, so concurrent
        /// senders cannot put numbers on the wire out of order.
        /// </summary>
        internal object m_syncObject = new object();

        #region Properties

        internal ClientType ClientType
        {
            get
            {
                return m_clientType;
            }
        }

        internal ClientHandler ClientHandler
        {
            get
            {
                return m_clientHandler;
            }
        }

        internal IMsgSequencer MsgSequencer
        {
            get
            {
                return m_msgSequencer;
            }
        }

        internal bool IsLoggedIn
        {
            get
            {
                return m_bLoggedIn;
            }
        }

        internal bool HasTimedOut
        {
            get
            {
                // With the last handled message at time t, this turns true from t + 90 s; bytes
                // that arrived but still sit in the queue do not count.
                return (DateTime.Now - m_dtLastMsgReceived).TotalSeconds >= 90;
            }
        }

        public string ConnectionDesc
        {
            get
            {
                return m_connDesc;
            }
        }

        internal string UserName
        {
            get
            {
                return m_userName;
            }
        }

        public long Handle
        {
            get
            {
                return m_clientHandler.Handle;
            }
        }

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        internal MitaiRTClient(MitaiRTServer server, ClientHandler clientSocket)
        {
            m_server = server;
            m_clientHandler = clientSocket;
            m_clientType = ClientType.eUnknown;
            m_incompleteMsgCache = new byte[0];
            m_inboundMessageQueue = new ConcurrentQueue<ClientMsg>();
            m_msgSequencer = new MsgSequencer();
            // Must run after m_clientHandler is assigned, because it reads the remote end point
            // from it.
            SetConnDesc();
        }

        #region IMitaiRTClient implementation

        public void SendMsg(SrvrMsg msg)
        {
            lock (m_syncObject)
            {
                ClientHandler.Send(SerializeMessage(msg));
            }
        }

        #endregion

        #region Internal methods

        internal void OnDataReceived(byte[] data, int bytesRead)
        {
            if (bytesRead > 0)
            {
                int size = 0;
                byte[] buffer = null;
                // With nothing pending, the received array is parsed in place with no copy.
                if (m_incompleteMsgCache.Length == 0)
                {
                    size = bytesRead;
                    buffer = data;
                }
                else
                {
                    Logger.Log(Level.Memory, "Using the incomplete msg cache of {0} bytes", m_incompleteMsgCache.Length);
                    // Example: 4 cached bytes plus 10 new ones give a 14-byte buffer, with the old
                    // tail first so the split frame is contiguous.
                    size = m_incompleteMsgCache.Length + bytesRead;
                    buffer = new byte[size];

                    Array.Copy(m_incompleteMsgCache, 0, buffer, 0, m_incompleteMsgCache.Length);
                    Array.Copy(data, 0, buffer, m_incompleteMsgCache.Length, bytesRead);
                    m_incompleteMsgCache = new byte[0];
                }

                // ParseBuffer returns how many bytes it consumed; it returns 0 after closing the
                // connection.
                int offset = ParseBuffer(buffer, size);

                // Example: size 14 and offset 8 cache the last 6 bytes for the next receive.
                if (size - offset > 0)
                {
                    m_incompleteMsgCache = new byte[size - offset];
                    Array.Copy(buffer, offset, m_incompleteMsgCache, 0, size - offset);
                }
            }
        }

        /// <summary>
        /// inboundMsgCount is the client message rate limiter. 
        /// Decrease its value to slow down message processing.
        /// -1 ... no limit
        /// </summary>
        internal void Pulse(int inboundMsgCount)
        {
            ProcessInboundMessages(inboundMsgCount);
        }

        #endregion

        #region Private methods

        private int ParseBuffer(byte[] buffer, int size)
        {
            int offset = 0; // read ptr into buffer
            while (offset < size)
            {
                // Skips forward to the next marker byte; any bytes passed over are dropped for
                // good.
                offset = GetValidOffset(buffer, offset, size);
                // Fewer than the 6 header bytes after the marker means the frame is incomplete, so
                // the method waits for more data.
                if (size - offset < 6)
                {
                    break;
                }
                MsgHeader msgHeader = MsgHeaderSerializer.Deserialize(buffer, offset);
                if (msgHeader == null)
                {
                    m_clientHandler.Close(); 
                    return 0;
                }

                int msgSize = msgHeader.MsgLength;
                // A complete frame needs 6 + MsgLength bytes from the marker. Example: MsgLength
                // 20 needs 26 bytes. Otherwise offset stays on the marker so the whole frame is
                // cached.
                if (size - offset < msgSize + 6)
                {
                    break;
                }

                // build up client msg
                ClientMsg msg = ClientMessageSerializer.Deserialize(buffer, offset + 6, msgSize);
                if (msg == null)
                {
                    m_clientHandler.Close(); // handshake failed, disconnect client
                    return 0;
                }

                // Offset advances only after a full frame was read, which keeps the returned
                // offset on a frame boundary.
                offset += 6;
                offset += msgSize;

                // A message is queued only after its sequence number is accepted; a rejection
                // drops the rest of the buffer and closes the connection.
                if (m_msgSequencer.VerifyIncomingSequence(msg.SeqNumber))
                {
                    m_inboundMessageQueue.Enqueue(msg);
                }
                else
                {
                    m_clientHandler.Close();  // sequence number broken, disconnect client
                    return 0;
                }
            }
            return offset;
        }

        /// <summary>
        /// Returns the index of the first byte equal to 5 at or after start, or size if there is
        /// none. In that case the caller stops and caches nothing. It logs a notice whenever bytes
        /// had to be skipped or no marker was found.
        /// </summary>
        private int GetValidOffset(byte[] buffer, int start, int size)
        {
            int offset = start;
            for(; offset < size; offset++)
            {
                if (buffer[offset] == 5)
                {
                    break;
                }
            }

            // should have found the offset right away!
            if (offset != start || offset >= size)
            {
                Logger.Log(Level.Notice, "Softphone RT Client {0} - buffer problems due to lost or corrupt data. If this is a version 4 client, it should be disconnected as it is not supported", m_connDesc);
            }

            return offset;
        }

        // MiTAI RT Client msg handlers
        private void OnLogin(ClientLoginMsg msg)
        {
            // Starts as the failure code so the ack reports failure if storing the login data
            // throws; the finally block always acks with the client's own sequence number.
            RTServerReturnCode rtrc = RTServerReturnCode.LoginAuthenticationError;
            try
            {
                m_userName = msg.UserName;
                m_clientType = msg.ClientType;
                m_bLoggedIn = true;
                rtrc = RTServerReturnCode.Success;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "MiTAI proxy server - Softphone RT Client {0}. Error in login() - {1}", m_connDesc, ex);
            }
            finally
            {
                SendMsg(new SrvrAckMsg(msg.SeqNumber, RealtimeRCType.RTServer, (int)rtrc));
            }
        }

        /// <summary>
        /// Has nothing to do, because HandleBasedOnType has already refreshed the last-received
        /// time.
        /// </summary>
        private void OnWatchDog(ClientWatchDogMsg msg)
        {
        }

        private void OnSoftphoneClientMessage(SoftphoneClientMsg msg)
        {
            try
            {
                // The softphone payload is a second message nested in RawData and is decoded
                // separately.
                ClientMessage clientMsg = SoftphoneClientMessageSerializer.Deserialize(msg.RawData, 0, msg.RawData.Length);

                if (clientMsg is ClientPhoneMonitorMessage)
                {
                    // A phone monitor request is forwarded only when the Controller knows its DN;
                    // otherwise it is dropped without reply.
                    if (Controller.Instance.DoesDeviceOrAgentExist(((ClientPhoneMonitorMessage)clientMsg).DN))
                        Controller.Instance.SoftphoneServer.OnSoftphoneClientMessageReceived(this, clientMsg);
                }
                else
                    Controller.Instance.SoftphoneServer.OnSoftphoneClientMessageReceived(this, clientMsg);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "MiTAI proxy server - Softphone RT Client {0}. Error in softphone ctrl - {1}", m_connDesc, ex);
            }

        }

        /// <summary>
        /// The as casts give the handler null if the runtime type does not match MsgType.
        /// </summary>
        internal void HandleBasedOnType(ClientMsg msg)
        {
            if (msg == null)
            {
                return;
            }

            // Refreshed for every non-null message, including unrecognized types, which keeps
            // HasTimedOut false.
            m_dtLastMsgReceived = DateTime.Now;
            switch (msg.MsgType)
            {
                case ClientMsgType.Login:
                    OnLogin(msg as ClientLoginMsg);
                    break;

                case ClientMsgType.WatchDog:
                    OnWatchDog(msg as ClientWatchDogMsg);
                    break;

                case ClientMsgType.SoftphoneClientMessage:
                    OnSoftphoneClientMessage(msg as SoftphoneClientMsg);
                    break;

                default:
                    Logger.Log(Level.Warning, "Unrecognized msg type {0}", msg.MsgType);
                    break;
            }
        }

        /// <summary>
        /// Processes queued inbound messages.
        /// </summary>
        /// <param name="count">If -1, there is no limit to the number of messages that get processed.</param>
        internal void ProcessInboundMessages(int count)
        {
            ClientMsg msg = null;
            // The count is taken once. Example: a limit of 5 with 3 queued handles 3. A limit of
            // -1 with 7 queued handles 7. Messages queued during the loop wait for the next Pulse.
            if (count < 0)
            {
                count = m_inboundMessageQueue.Count;
            }
            else
            {
                count = System.Math.Min(count, m_inboundMessageQueue.Count);
            }

            while (count-- > 0 && m_inboundMessageQueue.Count > 0)
            {
                try
                {
                    // Each message has its own try, so one failing handler does not stop the rest
                    // of the batch.
                    if (m_inboundMessageQueue.TryDequeue(out msg) && msg != null)
                    {
                        HandleBasedOnType(msg);
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "MiTAIProxyServer::ProcessInboundMessages() - Failed to dequeue msg");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Warning, "MiTAI RT Client {0}. Error in ProcessInboundMessages() - {1}", m_connDesc, ex);
                }
            }
        }

        internal byte[] SerializeMessage(SrvrMsg msg)
        {
            if (msg != null)
            {
                // The number is taken before serializing and is rolled back if serializing throws,
                // so a failed message does not leave a gap in the outgoing sequence.
                msg.SetSequenceNumber(m_msgSequencer.GenerateNextOutgoingSeqNumber());

                try
                {
                    byte[] serializedClntMsg = ServerMessageSerializer.Serialize(msg);
                    // The header carries only the body length; the result is header bytes followed
                    // by body bytes, and a null message yields null.
                    byte[] serializedHeader = MsgHeaderSerializer.Serialize(new MsgHeader(serializedClntMsg.Length));
                    byte[] serializedMsg = new byte[serializedHeader.Length + serializedClntMsg.Length];
                    System.Buffer.BlockCopy(serializedHeader, 0, serializedMsg, 0, serializedHeader.Length);
                    System.Buffer.BlockCopy(serializedClntMsg, 0, serializedMsg, serializedHeader.Length, serializedClntMsg.Length);

                    return serializedMsg;
                }
                catch (Exception ex)
                {
                    m_msgSequencer.RollBackOutgoingSeqNumber();
                    throw ex;
                }
            }
            return null;
        }

        internal void SetConnDesc()
        {
            try
            {
                // Falls back to fixed text when there is no handler, it is not connected, or
                // reading the end point throws.
                if (m_clientHandler != null && m_clientHandler.IsConnected)
                {
                    m_connDesc = m_clientHandler.RemoteEndPoint.ToString();
                }
                else
                {
                    m_connDesc = "Unknown Softphone RT Client end point";
                }
            }
            catch
            {
                m_connDesc = "Unknown Softphone RT Client end point";
            }
        }

        #endregion
    }
}
