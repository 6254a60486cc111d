/*
 * Serves one accepted socket for the server. It reads with BeginReceive into the 10 KB buffer from
 * SocketState, hands each byte count to the server, then re-arms the read. Sends go out
 * synchronously, or asynchronously only when both the setting and IsAsyncSocketSendSupported allow
 * it. Disconnects and socket errors are reported to the server via OnClientDisconnected and
 * OnClientError instead of being thrown. The error count is raised by callers through
 * IncrementErrorCount and cleared after every successful receive.
 */
using System;
using System.Threading;
using System.Net.Sockets;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Net.Sockets
{
    public class ClientHandler : SocketState
    {
        /// <summary>
        /// Delegates are built once in the constructor and reused for every Begin call.
        /// </summary>
        protected jaltaRen.Net.Sockets.Server m_server;
        protected AsyncCallback m_receiveCallback;
        protected AsyncCallback m_sendCallback;
        /// <summary>
        /// Serialises BeginReceive and EndReceive on the socket.
        /// </summary>
        private readonly Object m_receiveLock = new Object();

        /// <summary>
        /// Taken from the socket's handle at construction, so it stays a fixed number for this
        /// client even after the socket closes.
        /// </summary>
        protected long m_handle;
        protected int m_errorCount;
        /// <summary>
        /// Read once per process from settings.
        /// </summary>
        private static bool m_rtClientUsesAsync;
        
        static ClientHandler()
        {
            m_rtClientUsesAsync = jaltaRen.Framework.Common.Properties.Settings.Default.RTClientUsesAsync;
        }
        
        /// <summary>
        /// 10 * 1024 = 10240 bytes, used for the socket's send and receive buffer sizes and for the
        /// read buffer.
        /// </summary>
        public ClientHandler(jaltaRen.Net.Sockets.Server server, Socket clientSocket)
            : base(clientSocket, 10 * 1024)
        {
            this.m_server = server;
            this.m_receiveCallback = new AsyncCallback(ReceiveCallback);
            this.m_sendCallback = new AsyncCallback(SendCallback);
            this.m_handle = clientSocket.Handle.ToInt64();
            this.m_errorCount = 0;
            SetSocketOptions();
        }

        /// <summary>
        /// Each read fills m_buffer from offset 0, so the server must consume the data in
        /// OnClientReceive before the next read overwrites it.
        /// </summary>
        public void StartRead()
        {
            lock (m_receiveLock)
            {
                m_socket.BeginReceive(m_buffer, 0, m_buffer.Length, SocketFlags.None, m_receiveCallback, null);
            }
        }
        
        /// <summary>
        /// Sends data[0..size). When the socket does not report connected, nothing is sent and
        /// nothing is reported. A disposed socket is treated as a disconnect.
        /// </summary>
        public virtual void Send(byte[] data, int size)
        {
            try
            {
                if (IsConnected)
                {
                    if (IsAsyncSocketSendSupported && m_rtClientUsesAsync)
                    {
                        // Only logs a change of sending thread; the send proceeds either way.
                        EnsureWeAreAlwaysSendingOnTheSameThread();
                        m_socket.BeginSend(data, 0, size, SocketFlags.None, m_sendCallback, null);
                    }
                    else
                    {
                        m_socket.Send(data, 0, size, SocketFlags.None);
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                this.m_server.OnClientDisconnected(this);
                return;
            }
            catch (SocketException e)
            {
                m_server.OnClientError(this, e.ErrorCode, e.ToString());
            }
            catch (Exception e)
            {
                m_server.OnClientError(this, -1, e.ToString());
            }
        }

        /// <summary>
        /// ASCII encoding, so characters outside ASCII are replaced rather than sent as they are.
        /// </summary>
        public void Send(String msg)
        {
            byte[] data = System.Text.Encoding.ASCII.GetBytes(msg);
            Send(data, data.Length);
        }

        public void Send(Byte[] data)
        {
            Send(data, data.Length);
        }

        public long Handle
        {
            get
            {
                return this.m_handle;
            }
        }

        public int ErrorCount
        {
            get
            {
                return this.m_errorCount;
            }
        }

        public void IncrementErrorCount()
        {
            // Interlocked so concurrent callers never lose an increment.
            Interlocked.Increment(ref this.m_errorCount);
        }

        public virtual void Close()
        {
            try
            {
                // Runs even when the socket no longer reports connected, as after a peer reset,
                // so that its handle is still closed.
                bool lockTaken = false;
                Socket tmpSocket = null;
                try
                {
                    // tmpSocket keeps the exact object that was locked, so Exit releases that same
                    // object.
                    Monitor.Enter(tmpSocket = m_socket, ref lockTaken);

                    try
                    {
                        m_socket.Shutdown(SocketShutdown.Both);
                    }
                    finally
                    {
                        // In finally so the socket is closed even when Shutdown throws. The outer
                        // catch swallows every failure, including a null socket.
                        m_socket.Close();
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(tmpSocket);
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Subclasses return false to force the synchronous Socket.Send path.
        /// </summary>
        protected virtual bool IsAsyncSocketSendSupported
        {
            get { return true; }
        }
        
        private void ReceiveCallback(IAsyncResult ar)
        {
            int nBytesRec;
            try
            {
                lock (m_receiveLock)
                {
                    nBytesRec = m_socket.EndReceive(ar);
                }
                if (nBytesRec > 0)
                {
                    // The server sees the data before StartRead re-arms the read, which keeps the
                    // buffer from being overwritten under it.
                    m_server.OnClientReceive(this, nBytesRec);
                    StartRead();
                    // Reset only after a successful, non-empty receive.
                    Interlocked.Exchange(ref this.m_errorCount, 0);
                }
                else
                {
                    // Zero bytes means the peer closed the connection in an orderly way.
                    m_server.OnClientDisconnected(this);
                    Close();
                }
            }
            catch (ObjectDisposedException)
            {
                m_server.OnClientDisconnected(this);
            }
            catch (SocketException e)
            {
                m_server.OnClientError(this, e.ErrorCode, e.ToString());
            }
            catch (Exception e)
            {
                m_server.OnClientError(this, -1, e.ToString());
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                // EndSend is skipped once the socket no longer reports connected.
                if (IsConnected)
                {
                    m_socket.EndSend(ar);
                }
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException e)
            {
                m_server.OnClientError(this, e.ErrorCode, e.ToString());
            }
            catch (Exception e)
            {
                m_server.OnClientError(this, -1, e.ToString());
            }
        }

        private void SetSocketOptions()
        {
            // NoDelay turns off Nagle batching so small messages go out at once. Disabling linger
            // lets Close return without waiting for unsent data.
            this.m_socket.NoDelay = true;
            this.m_socket.LingerState = new LingerOption(false, 0);
        }

        /// <summary>
        /// 0 means no send has happened yet, so the first send never logs a change.
        /// </summary>
        private int mPreviousThreadID;

        private void EnsureWeAreAlwaysSendingOnTheSameThread()
        {
            if ( (this.mPreviousThreadID != 0) && (this.mPreviousThreadID != Thread.CurrentThread.ManagedThreadId))
            {
                Logger.Log(Level.Verbose, "ClientHandler Send | The sending thread has changed from {0} to {1}. This may possibly cause out of sequence messages.",
                    this.mPreviousThreadID, Thread.CurrentThread.ManagedThreadId);
            }
            this.mPreviousThreadID = Thread.CurrentThread.ManagedThreadId;
        }
    }
}
