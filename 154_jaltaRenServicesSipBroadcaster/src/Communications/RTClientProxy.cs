/*
 * Handles one real-time client connection. OnDataReceived joins incoming bytes with any cached
 * partial frame. ParseBuffer splits them into frames of a 6-byte header plus body, checks each
 * sequence number and queues the message under mQueueLock. PulseInboundMessages later drains a
 * bounded number of queued messages through HandleBasedOnType. Until a Login succeeds, only Login
 * messages are handled and SendMsg lets only acks out. SerializeMessage gives each outgoing
 * message the next sequence number and a length header. An unreadable frame or a sequence mismatch
 * closes the socket.
 */
using System;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using jaltaRen.Net.Sockets;
using jaltaRen.RTServer;

namespace jaltaRen.Services.SipBroadcaster.Communications
{
    public class RTClientProxy : IMitaiRTClient
    {
        // constants
        protected static TimeSpan mPBXTimeInterval = TimeSpan.FromSeconds(15);

        // protected members
        protected RTServer mServer;
        protected ClientHandler mClientHandler;
        protected string mConnDesc = string.Empty;
        /// <summary>
        /// Set at construction, so a new connection has 90 seconds before HasTimedOut reports true
        /// even if nothing is handled. HandleBasedOnType refreshes it only for messages that pass
        /// the login gate.
        /// </summary>
        protected DateTime mDateLastMsgReceived = DateTime.Now;
        protected ClientType mClientType;
        protected string mUserName = string.Empty;
        protected RTMessageQueue mInboundMessageQueue;
        protected DateTime mDateLastSendCheckOneSec;
        protected DateTime mDateLastSendCheckHalfSec;
        /// <summary>
        /// Holds the tail bytes of a frame that had not fully arrived; OnDataReceived prepends them
        /// to the next read. An empty array means nothing is pending.
        /// </summary>
        protected byte[] mIncompleteMsgCache;
        protected IMsgSequencer mMsgSequencer;
        protected bool mIsLoggedIn;
        protected System.IO.MemoryStream mSendBuffer;

        /// <summary>
        /// Guards mInboundMessageQueue between ParseBuffer, which enqueues on the receive path, and
        /// ProcessInboundMessages, which dequeues.
        /// </summary>
        internal object mQueueLock = new object();
        /// <summary>
        /// Serializes SendMsg so that numbering and writing one message finish before another
        /// starts, keeping sequence numbers in the order messages are handed to the socket.
        /// </summary>
        internal object mSyncLock = new object();

        public RTClientProxy(RTServer server, ClientHandler clientSocket)
        {
            mServer = server;
            mClientHandler = clientSocket;
            mClientType = ClientType.eUnknown;
            mIncompleteMsgCache = new byte[0];
            mInboundMessageQueue = new RTMessageQueue(32, 2);
            mDateLastSendCheckOneSec = DateTime.Now;
            mDateLastSendCheckHalfSec = DateTime.Now;
            mMsgSequencer = new MsgSequencer();

            // When connected, SetHostEntry rewrites the same description and then does a
            // synchronous reverse DNS lookup, so construction can wait on DNS.
            SetConnDesc();
            SetHostEntry();
        }

        #region Public Properties

        public ClientType ClientType
        {
            get { return mClientType; }
        }

        public ClientHandler ClientHandler
        {
            get { return mClientHandler; }
        }

        public IMsgSequencer MsgSequencer
        {
            get { return mMsgSequencer; }
        }

        public bool IsLoggedIn
        {
            get { return mIsLoggedIn; }
        }

        public bool HasTimedOut
        {
            // True once more than 90 seconds have passed since the last message handled after the
            // login gate; watchdog messages count, so they keep a connection alive.
            get { return DateTime.Now - mDateLastMsgReceived > new TimeSpan(0, 0, 0, 90); }
        }

        public string UserName
        {
            get { return mUserName; }
        }

        public string ClientHost { get; set; }

        public string ConnectionDesc
        {
            get { return mConnDesc; }
        }
        public long Handle
        {
            get { return mClientHandler.Handle; }
        }

        #endregion // public properties

        #region Public Methods

        /// <summary>
        /// Before login only connection acks and acks are sent, and any other message is dropped
        /// without notice. Serialization happens inside the lock so the sequence number assigned in
        /// SerializeMessage matches the order messages are written.
        /// </summary>
        public void SendMsg(SrvrMsg msg)
        {
            lock (mSyncLock)
            {
                if (mIsLoggedIn || msg is SrvrConnectionAckMsg || msg is SrvrAckMsg)
                {
                    mClientHandler.Send(SerializeMessage(msg));

                    Logger.Log(Level.Debug,string.Format("Sent sip message [{0}] to :[{1}]", msg.MsgType, mClientHandler.RemoteEndPoint));
                }
            }

            if (msg.MsgType == SrvrMsgType.SipMessage)
            {
                Logger.Log(Level.Fatal,"RT-Client SendMsg(): Message Sent Seq number: {0} ", msg);
            }
        }

        /// <summary>
        /// Example: with 4 cached bytes and bytesRead of 100, a 104-byte buffer is built; if
        /// ParseBuffer consumes 90, the last 14 bytes become the new cache. Only the first
        /// bytesRead bytes of data are used, since size, not data.Length, bounds the parse.
        /// </summary>
        internal void OnDataReceived(byte[] data, int bytesRead)
        {
            if (bytesRead > 0)
            {
                int size;
                byte[] buffer;

                if (mIncompleteMsgCache.Length == 0)
                {
                    size = bytesRead;
                    buffer = data;
                }
                else
                {
                    Logger.Log(Level.Fatal,"RTClient::OnDataReceived() - Using the incomplete msg cache of {0} bytes", mIncompleteMsgCache.Length);

                    size = mIncompleteMsgCache.Length + bytesRead;
                    buffer = new byte[size];

                    Array.Copy(mIncompleteMsgCache, 0, buffer, 0, mIncompleteMsgCache.Length);
                    Array.Copy(data, 0, buffer, mIncompleteMsgCache.Length, bytesRead);

                    // Cleared because the cached bytes are now part of buffer and are cached again
                    // below if still incomplete.
                    mIncompleteMsgCache = new byte[0];
                }

                int numBytesProcessed = ParseBuffer(buffer, size);

                // Couldn't parse the entire buffer, so must have an incomplete msg at the end.  Cache it for next time.
                if (size - numBytesProcessed > 0)
                {
                    // When ParseBuffer returns 0 after closing the connection, this step keeps the
                    // whole buffer.
                    mIncompleteMsgCache = new byte[size - numBytesProcessed];
                    Array.Copy(buffer, numBytesProcessed, mIncompleteMsgCache, 0, size - numBytesProcessed);
                }
            }
        }

        /// <summary>
        /// inboundMsgCount caps how many queued messages are handled in this pass. Exceptions are
        /// logged here so the caller's pulse loop keeps running.
        /// </summary>
        public void PulseInboundMessages(int inboundMsgCount)
        {
            try
            {
                ProcessInboundMessages(inboundMsgCount);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,"RT Client {0}. Error in PulseInboundMessages() {1}", mConnDesc, ex);
            }
        }

        /// <summary>
        /// Only advances the two send-check timestamps once one second and half a second have
        /// passed; exceptions are logged.
        /// </summary>
        public void PulseOutboundMessages()
        {
            try
            {
                var now = DateTime.Now;

                if (now - mDateLastSendCheckOneSec > TimeSpan.FromSeconds(1))
                {
                    mDateLastSendCheckOneSec = now;
                }

                if (now - mDateLastSendCheckHalfSec > TimeSpan.FromMilliseconds(500))
                {
                    mDateLastSendCheckHalfSec = now;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,"RT Client {0}. Error in PulseOutboundMessages() {1}", mConnDesc, ex);
            }
        }

        public void ResetMetrics()
        {
        }

        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// Returns the number of bytes consumed, or 0 after closing the connection on a bad header,
        /// a bad body or an out-of-sequence number. Example: with size 50, a header at 0 with
        /// MsgLength 30 needs 36 bytes and is taken, so startIndex becomes 36. The next header says
        /// 20 and needs 26 bytes, but only 14 remain, so the loop stops and returns 36 and the
        /// caller caches 14.
        /// </summary>
        protected int ParseBuffer(byte[] buffer, int size)
        {
            int startIndex = 0;

            while (startIndex < size)
            {
                // Bytes before the next 0x05 are skipped and counted as consumed, so they are
                // never cached. If no 0x05 is found, startIndex becomes size and nothing remains.
                startIndex = GetValidOffset(buffer, startIndex, size);

                // Fewer than 6 bytes cannot hold a header. startIndex stays at the frame start, so
                // the partial header is cached.
                if (size - startIndex < 6)
                {
                    break;
                }

                MsgHeader header = MsgHeaderSerializer.Deserialize(buffer, startIndex);

                if (header == null)
                {
                    mClientHandler.Close();
                    return 0;
                }

                int msgLength = header.MsgLength;

                // The whole frame, header plus body, must be present before the body is
                // deserialized.
                if (size - startIndex < msgLength + 6)
                {
                    break;
                }

                ClientMsg clientMsg = ClientMessageSerializer.Deserialize(buffer, startIndex + 6, msgLength);

                if (clientMsg == null)
                {
                    mClientHandler.Close();
                    return 0;
                }

                startIndex += 6;
                startIndex += msgLength;

                // Messages are queued only after their sequence number verifies; a mismatch drops
                // the connection instead of skipping the message.
                if (mMsgSequencer.VerifyIncomingSequence(clientMsg.SeqNumber))
                {
                    lock (mQueueLock)
                    {
                        mInboundMessageQueue.Enqueue(clientMsg);
                    }
                }
                else
                {
                    mClientHandler.Close();
                    return 0;
                }
            }

            return startIndex;
        }

        /// <summary>
        /// Returns the index of the first 0x05 byte at or after start, or size when there is none.
        /// It logs a warning whenever bytes were skipped or no marker was found.
        /// </summary>
        protected int GetValidOffset(byte[] buffer, int start, int size)
        {
            int i = start;

            for (; i < size; ++i)
            {
                if (buffer[i] == 0x05)
                {
                    break;
                }
            }

            if (i != start || i >= size)
            {
                Logger.Log(Level.Warn,"RTServer - Client GetValidOffset - RT Client {0} - buffer problems due to lost or corrupt data. If this is a version 4 client, it should be disconnected as it is not supported", mConnDesc);
            }

            return i;
        }

        /// <summary>
        /// A ServiceLogin client takes its client type's name as user name, and any other client
        /// uses the supplied user name. The ack is sent in finally with the request's sequence
        /// number and the result code. SendMsg lets SrvrAckMsg through before login, so a Failure
        /// code still reaches the client when the login throws.
        /// </summary>
        protected void OnLogin(ClientLoginMsg aLoginRequest)
        {
            Logger.Log(this, Level.Fatal,"RTServer::RTClient::OnLogin() - RT Client {0}. Processing Login", mConnDesc);

            RTServerReturnCode authenticationAck = RTServerReturnCode.Failure;

            try
            {
                if (IsService(aLoginRequest.ClientType))
                {
                    mUserName = aLoginRequest.ClientType.ToString();
                }
                else
                {
                    mUserName = aLoginRequest.UserName;
                    authenticationAck = RTServerReturnCode.Success;

                    if (authenticationAck == RTServerReturnCode.NotLicensed)
                    {
                        throw new Exception("The Client is not licensed.");
                    }

                    if (authenticationAck == RTServerReturnCode.LoginAuthenticationError)
                    {
                        throw new Exception(string.Format("Invalid user and/or password. Could not authenticate {0}", aLoginRequest.UserName));
                    }
                }

                // Setting mIsLoggedIn opens HandleBasedOnType to other message types and SendMsg
                // to all messages.
                mClientType = aLoginRequest.ClientType;
                mIsLoggedIn = true;
                authenticationAck = RTServerReturnCode.Success;
            }
            catch (Exception ex)
            {
                Logger.Log(this,Level.Error,"RT Client {0}. Error in login() {1}", mConnDesc, ex);
            }
            finally
            {
                SendMsg(new SrvrAckMsg(aLoginRequest.SeqNumber, RealtimeRCType.RTServer, (int)authenticationAck));

                Logger.Log(Level.Fatal,"RTServer::RTClient::OnLogin() - RT Client {0}. Finished Processing Login. ACK {1}", mConnDesc, authenticationAck);
            }
        }

        protected void OnWatchDog(ClientWatchDogMsg msg)
        {

        }

        /// <summary>
        /// Null messages are ignored. Before login, every type but Login is dropped without
        /// refreshing the timeout clock. Exceptions from handlers are logged and not rethrown.
        /// </summary>
        protected virtual void HandleBasedOnType(ClientMsg msg)
        {
            try
            {
                if (msg == null)
                {
                    return;
                }

                if (!mIsLoggedIn)
                {
                    if (msg.MsgType != ClientMsgType.Login)
                    {
                        return;
                    }
                }

                mDateLastMsgReceived = DateTime.Now;

               
                switch (msg.MsgType)
                {
                    case ClientMsgType.Login:
                        OnLogin(msg as ClientLoginMsg);
                        break;

                    case ClientMsgType.WatchDog:
                        OnWatchDog(msg as ClientWatchDogMsg);
                        break;

                    default:
                        Logger.Log(Level.Error,"RT Client {0}. Error in HandleBasedOnType(). Unrecognized msg type {1}", mConnDesc, msg.MsgType);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,"RT Client {0}. Error in HandleBasedOnType(), msg {1} {2}", mConnDesc, msg, ex);
            }
        }

        /// <summary>
        /// The queue lock is held for the whole pass, handlers included, so ParseBuffer waits to
        /// enqueue until the pass ends. Example: count 10 with 3 queued handles 3. Each message has
        /// its own try, so one failure does not stop the rest.
        /// </summary>
        protected virtual void ProcessInboundMessages(int count)
        {
            lock (mQueueLock)
            {
                var msgCount = System.Math.Min(count, mInboundMessageQueue.Count);

                for (var i = 0; i != msgCount; ++i)
                {
                    try
                    {
                        var msg = mInboundMessageQueue.Dequeue();

                        if (msg == null)
                        {
                            Logger.Log(Level.Warn,"RT Client {0}. ProcessInboundMessages(). NULL msg retrieved from queue", mConnDesc);
                            continue;
                        }

                        HandleBasedOnType(msg);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error,"RT Client {0}. Error in ProcessInboundMessages() {1}", mConnDesc, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the next outgoing sequence number before serializing. If serialization throws,
        /// the number is rolled back so the next message reuses it, and the exception is rethrown.
        /// The result is the header, built from the body length, followed by the body.
        /// </summary>
        protected virtual byte[] SerializeMessage(SrvrMsg msg)
        {
            if (msg == null)
            {
                return null;
            }

            // sequence the message
            msg.SetSequenceNumber(mMsgSequencer.GenerateNextOutgoingSeqNumber());

            try
            {
                byte[] body = ServerMessageSerializer.Serialize(msg);
                byte[] header = MsgHeaderSerializer.Serialize(new MsgHeader(body.Length));
                byte[] message = new byte[header.Length + body.Length];

                Buffer.BlockCopy(header, 0, message, 0, header.Length);
                Buffer.BlockCopy(body, 0, message, header.Length, body.Length);

                return message;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,"RT Client {0} {1} {2}. Error in SerializeMessage()", mClientType, mConnDesc, msg.MsgType);
                Logger.Log(ex);
                mMsgSequencer.RollBackOutgoingSeqNumber();

                throw ex;
            }
        }

        /// <summary>
        /// Falls back to a fixed description when the handler is missing, is disconnected, or
        /// throws while its remote end point is read.
        /// </summary>
        protected void SetConnDesc()
        {
            try
            {
                if (mClientHandler != null && mClientHandler.IsConnected)
                {
                    mConnDesc = mClientHandler.RemoteEndPoint.ToString();
                }
                else
                {
                    mConnDesc = "Unknown RT client end point";
                }
            }
            catch
            {
                mConnDesc = "Unknown RT client end point";
            }
        }

        protected bool IsService(ClientType clientType)
        {
            return clientType == ClientType.ServiceLogin;
        }

        protected void VerifyLoggedIn()
        {
            if (mIsLoggedIn == false)
            {
                return;
            }
        }

        /// <summary>
        /// Extracts the host from the host:port description and resolves its name into ClientHost.
        /// When not connected or on any failure, ClientHost stays unset, and a failure is only
        /// logged as a warning.
        /// </summary>
        private void SetHostEntry()
        {
            try
            {
                if (mClientHandler != null && mClientHandler.IsConnected)
                {
                    mConnDesc = mClientHandler.RemoteEndPoint.ToString();

                    var host = ServiceUtility.ExtractHostFromHostPort(mConnDesc);
                    if (string.IsNullOrEmpty(host) == false)
                    {
                        ClientHost = System.Net.Dns.GetHostEntry(host).HostName;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn,"RT Client {0}. Could not find the name of client host. Error:{1}", mConnDesc, ex);
            }
        }
        #endregion // Private Methods
    }
}
