/*
 * Provides a TCP client connection built on System.Net sockets: setters store options and apply
 * them to the live socket when there is one, and the stored values are applied again once a
 * connection completes. Host names are resolved on pool threads; a token object lets a lookup that
 * is no longer current see the mismatch and return. BeginRead creates or adopts a socket,
 * ConnectThread binds and connects it on a pool thread, and DoTCPThread applies the options and
 * reports success or failure. Received data arrives through BeginReceive and OnReceive into
 * CompleteRead, while SendData sends on the calling thread and queues SendWaitThread when a send
 * cannot proceed. All shared state is guarded by SyncRoot, and callbacks compare their socket with
 * ActiveSocket so that work for a replaced or closed socket is dropped.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlFunctions
{
    /// <summary>
    /// An implementation of a TCP-based connection over System.Net sockets.
    /// </summary>
    internal class TcpSocketBase : SocketConnectionBase, IConnection
    {
        #region Private data
        /// <summary>
        /// Object used for synchronizing and canceling RemoteHost address resolving.
        /// </summary>
        private object RemoteLookupObject = null;
        /// <summary>
        /// The last-known remote endpoint IP address.
        /// </summary>
        private IPAddress RemoteIPAddress = null;
        /// <summary>
        /// Object used for synchronizing and canceling LocalHost address resolving.
        /// </summary>
        private object LocalLookupObject = null;
        /// <summary>
        /// The last-known local endpoint IP address.
        /// </summary>
        private IPAddress LocalIPAddress = null;
        /// <summary>
        /// The last-known remote endpoint FQDN or IP address.
        /// </summary>
        private string RemoteHost = "";
        /// <summary>
        /// The last-known remote endpoint address port.
        /// </summary>
        private int RemotePort = 0;
        /// <summary>
        /// Flag that switches endpoint IP addresses to IPv6 format.
        /// </summary>
        private bool IPv6 = false;
        /// <summary>
        /// The last-known local endpoint FQDN or IP address.
        /// </summary>
        private string LocalHost = "";
        /// <summary>
        /// The last-known local endpoint address port.
        /// </summary>
        private int LocalPort = 0;
        /// <summary>
        /// Buffer sizes.
        /// </summary>
        private int RecvBufferSize = PlatformInfo.GetOsMajorVersion() < 6 ? 65536 : 0, SendBufferSize = PlatformInfo.GetOsMajorVersion() < 6 ? 65536 : 0;
        /// <summary>
        /// Linger flag.
        /// </summary>
        private bool LingerActive = true;
        /// <summary>
        /// Linger timeout in seconds.
        /// </summary>
        private int LingerTimeout = 0;
        /// <summary>
        /// Debug flag.
        /// </summary>
        private bool Debug = false;
        /// <summary>
        /// KeepAlive flag.
        /// </summary>
        private bool KeepAlive = false;
        /// <summary>
        /// KeepAlive idle value.
        /// </summary>
        private int KeepAliveTime = 0;
        /// <summary>
        /// KeepAlive idle interval;
        /// </summary>
        private int KeepAliveInterval = 0;
        /// <summary>
        /// Set while the connect worker is running.
        /// </summary>
        private bool ConnectInProgress = false;
        /// <summary>
        /// Receive completion callback.
        /// </summary>
        private AsyncCallback ConnectReceive = null;
        /// <summary>
        /// Connect thread worker.
        /// </summary>
        private WaitCallback ConnectThreadWorker = null;
        /// <summary>
        /// Resolve connect address worker.
        /// </summary>
        private WaitCallback ResolveConnectAddressWorker = null;
        /// <summary>
        /// Resolve local address worker.
        /// </summary>
        private WaitCallback ResolveLocalAddressWorker = null;
        /// <summary>
        /// Worker that waits until the socket becomes writable.
        /// </summary>
        private WaitCallback SendWaitWorker = null;
        #endregion

        #region Constructor

        /// <summary>
        /// Creates a connection object for the specified socket.
        /// </summary>
        /// <param name="owner">The error reporter object.</param>
        /// <param name="socket">The socket.</param>
        /// <param name="syncObject">The object to be used for synchronization.</param>
        internal TcpSocketBase(ConnectionOwner owner, Socket socket, object syncObject)
            : base(owner, socket, syncObject)
        {
            // The callbacks are wrapped in delegates once here, and later code passes these fields
            // to BeginReceive and ThreadPool.QueueUserWorkItem.
            ConnectReceive = this.OnReceive;
            ConnectThreadWorker = this.ConnectThread;
            ResolveConnectAddressWorker = this.ResolveConnectAddress;
            ResolveLocalAddressWorker = this.ResolveLocalAddress;
            SendWaitWorker = this.SendWaitThread;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Returns the address of the connected peer while the socket has a remote endpoint,
        /// otherwise the configured RemoteHost text, which may be a name rather than an address.
        /// Cast or lookup failures are rethrown wrapped in Asn1Exception.
        /// </summary>
        public string GetRemoteHost()
        {
            lock (SyncRoot)
            {
                if (ActiveSocket == null || ActiveSocket.RemoteEndPoint == null)
                    return RemoteHost;
                try
                {
                    return ((IPEndPoint)ActiveSocket.RemoteEndPoint).Address.ToString();
                }
                catch (Exception E)
                {
                    throw new Asn1Exception(E);
                }
            }
        }

        /// <summary>
        /// Host names are resolved on a pool thread while this thread keeps pumping through
        /// Owner.ds(). The method returns once RemoteIPAddress is set or the lookup fails. An empty value clears
        /// the address, so BeginRead later rejects the host.
        /// </summary>
        public void SetRemoteHost(string Value)
        {
            lock (SyncRoot)
            {
                // The remote endpoint is fixed once a socket exists, so changes are rejected until
                // FinishClose has set ActiveSocket back to null.
                if (ActiveSocket != null)
                    throw new Asn1Exception(101, "Cannot change the RemoteHost at this time. A connection is in progress.");

                // Null is stored as an empty string. The address is cleared first so that an empty
                // or unresolvable value leaves RemoteIPAddress null.
                RemoteHost = Value != null ? Value : "";
                RemoteIPAddress = null;

                // An empty host ends here with no address, and BeginRead will then throw error
                // 102.
                if (RemoteHost.Length == 0)
                    return;
                // A literal IPv4 or IPv6 address is used as given, and no DNS lookup is started.
                if (IPAddress.TryParse(RemoteHost, out RemoteIPAddress))
                    return;
                RemoteIPAddress = null;
                // A new token object identifies this lookup. ResolveConnectAddress only writes its
                // result when the token it receives is still the current one.
                RemoteLookupObject = new object();
                try
                {
                    // Owner.dbu is cleared before the worker is queued, because the wait loop
                    // below also ends when that field is non-null and the worker stores lookup
                    // errors there.
                    Owner.dbu = null;
                    Owner.sK();
                    ThreadPool.QueueUserWorkItem(ResolveConnectAddressWorker, RemoteLookupObject);
                    // Like the local-host wait, this loop also stops when Owner.dbu is set.
                    while (RemoteIPAddress == null && Owner.dbu == null)
                    {
                        Owner.ds();
                    }
                }
                finally
                {
                    // Clearing the token makes a worker that has not yet run return without
                    // touching RemoteIPAddress.
                    RemoteLookupObject = null;
                }
            }
        }

        /// <summary>
        /// Returns the peer's actual port while connected, otherwise the value last stored by
        /// SetRemotePort.
        /// </summary>
        public int GetRemotePort()
        {
            lock (SyncRoot)
            {
                if (ActiveSocket == null || ActiveSocket.RemoteEndPoint == null)
                    return RemotePort;
                try
                {
                    return ((IPEndPoint)ActiveSocket.RemoteEndPoint).Port;
                }
                catch (Exception E)
                {
                    throw new Asn1Exception(E);
                }
            }
        }

        /// <summary>
        /// Reports the bound local address while the socket has a local endpoint. Otherwise it
        /// returns the configured LocalHost, and when that is empty it returns the machine's host
        /// name from Dns.GetHostName.
        /// </summary>
        public string GetLocalHost()
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null && ActiveSocket.LocalEndPoint != null)
                {
                    try
                    {
                        return ((IPEndPoint)ActiveSocket.LocalEndPoint).Address.ToString();
                    }
                    catch (Exception E)
                    {
                        throw new Asn1Exception(E);
                    }
                }
                if (LocalHost.Length > 0)
                    return LocalHost;
                return Dns.GetHostName();
            }
        }

        /// <summary>
        /// Resolution works like SetRemoteHost: the wait also ends when the worker stores a
        /// lookup error in Owner.dbu. In that case LocalIPAddress stays null and BeginRead falls
        /// back to the wildcard address.
        /// </summary>
        public void SetLocalHost(string Value)
        {
            lock (SyncRoot)
            {
                // Local binding settings are fixed while a socket exists, just like the remote
                // ones.
                if (ActiveSocket != null)
                    throw new Asn1Exception(1119, "Cannot change the LocalHost at this time. A connection is in progress.");

                if (Value == null)
                    Value = "";

                LocalHost = Value;
                LocalIPAddress = null;

                if (LocalHost.Length == 0)
                    return;
                if (IPAddress.TryParse(LocalHost, out LocalIPAddress))
                    return;
                // The token has the same role as in SetRemoteHost. ResolveLocalAddress also clears
                // it itself when it finishes.
                LocalLookupObject = new object();
                try
                {
                    Owner.sK();
                    ThreadPool.QueueUserWorkItem(ResolveLocalAddressWorker, LocalLookupObject);
                    // The loop exits when the worker stores an address or Owner.dbu becomes
                    // non-null.
                    while (LocalIPAddress == null && Owner.dbu == null)
                    {
                        Owner.ds();
                    }
                }
                finally
                {
                    // The token is cleared even if Owner.ds() throws, so a late worker finds no
                    // match and returns.
                    LocalLookupObject = null;
                }
            }
        }

        /// <summary>
        /// Returns the bound local port while connected, otherwise the stored LocalPort. A value of
        /// 0 lets ConnectThread choose how to bind.
        /// </summary>
        public int GetLocalPort()
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null && ActiveSocket.LocalEndPoint != null)
                    try
                    {
                        return ((IPEndPoint)ActiveSocket.LocalEndPoint).Port;
                    }
                    catch (Exception E)
                    {
                        throw new Asn1Exception(E);
                    }
                return LocalPort;
            }
        }

        /// <summary>
        /// The port is only stored here; ConnectThread reads it when it calls Connect.
        /// </summary>
        public void SetRemotePort(int Value)
        {
            lock (SyncRoot)
            {
                if (ActiveSocket == null)
                    RemotePort = Value;
                else
                    throw new Asn1Exception(100, "Cannot change the RemotePort at this time. A connection is in progress.");
            }
        }

        /// <summary>
        /// LocalPort decides the bind path in ConnectThread: 0 with TLS scans ports 512 to 999, and
        /// any other value binds that exact port.
        /// </summary>
        public void SetLocalPort(int Value)
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null)
                    throw new Asn1Exception(106, "Cannot change the LocalPort at this time. A connection is in progress.");
                LocalPort = Value;
            }
        }

        /// <summary>
        /// The flag is read only by the resolver workers, where it selects the address family to
        /// prefer. Literal addresses are not affected by it.
        /// </summary>
        public void SetIPv6Enabled(bool Value) => IPv6 = Value;

        public bool GetIPv6Enabled() => IPv6;

        /// <summary>
        /// On a connected socket, a value above 2048 is applied at once and errors are ignored. The
        /// value is stored in every case, so AfterConnect uses it for later connections. For
        /// example, 1024 is stored but never applied, and the OS default stays in effect.
        /// </summary>
        public void SetReceiveBufferSize(int Value)
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null && ActiveSocket.Connected)
                    try
                    {
                        // Values of 2048 or less, including the default 0 used on OS major
                        // versions 6 and later, are never sent to the socket.
                        if (Value > 2048)
                            ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, Value);
                    }
                    catch
                    {
                    }
                RecvBufferSize = Value;
            }
        }

        public int GetReceiveBufferSize()
        {
            lock (SyncRoot)
            {
                var Value = RecvBufferSize;
                return Value;
            }
        }

        /// <summary>
        /// Follows the same rules as SetReceiveBufferSize: values above 2048 are applied to a
        /// connected socket, and the value is always stored for AfterConnect.
        /// </summary>
        public void SetSendBufferSize(int Value)
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null && ActiveSocket.Connected)
                    try
                    {
                        if (Value > 2048)
                            ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, Value);
                    }
                    catch
                    {
                    }
                SendBufferSize = Value;
            }
        }

        public int GetSendBufferSize()
        {
            lock (SyncRoot)
            {
                var Value = SendBufferSize;
                return Value;
            }
        }

        /// <summary>
        /// The option is only set on an established connection. Nothing is stored, so a call made
        /// before connecting has no effect and is not replayed by AfterConnect.
        /// </summary>
        public void SetOutOfBandInline(bool Value)
        {
            lock (SyncRoot)
            {
                if (IsEstablished())
                {
                    try
                    {
                        ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.OutOfBandInline, Value ? 1 : 0);
                    }
                    catch (Exception E)
                    {
                        var Message = "Could not set OutOfBand: " + E.Message;
                        throw new Asn1Exception(202, Message);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the option from the socket itself, and returns false whenever no connection is
        /// established.
        /// </summary>
        public bool GetOutOfBandInline()
        {
            lock (SyncRoot)
            {
                if (IsEstablished())
                    return ((int)ActiveSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.OutOfBandInline) != 0);
                return false;
            }
        }

        /// <summary>
        /// The stored flag and LingerTimeout are turned into a LingerOption for a connected socket.
        /// Socket errors are ignored, and the flag is kept for AfterConnect.
        /// </summary>
        public void SetLingerEnabled(bool Value)
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null && ActiveSocket.Connected)
                    try
                    {
                        LingerOption LO = null;
                        if (Value)
                        {
                            // Enabled with timeout 0 turns lingering off, so Close returns at
                            // once. Enabled with timeout 5 lingers up to 5 seconds. Disabled sets
                            // lingering on with a zero timeout, which under standard socket rules
                            // makes Close reset the connection.
                            if (LingerTimeout == 0)
                                LO = new LingerOption(false, 0);
                            else
                                LO = new LingerOption(true, LingerTimeout);
                        }
                        else
                            LO = new LingerOption(true, 0);
                        ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, LO);
                    }
                    catch
                    {
                    }
                LingerActive = Value;
            }
        }

        public bool GetLingerEnabled()
        {
            lock (SyncRoot)
            {
                var Value = LingerActive;
                return Value;
            }
        }

        /// <summary>
        /// Stores the timeout, then calls SetLingerEnabled with the current flag so a connected
        /// socket gets the new timeout straight away.
        /// </summary>
        public void SetLingerTime(int Value)
        {
            LingerTimeout = Value;
            SetLingerEnabled(LingerActive);
        }

        public int GetLingerTime()
        {
            lock (SyncRoot)
            {
                var Value = LingerTimeout;
                return Value;
            }
        }

        /// <summary>
        /// On a connected socket, keep-alive is applied with tuned timing when a time or interval
        /// is set, and as a plain on/off option otherwise. Errors are ignored, and the flag is
        /// always stored for AfterConnect.
        /// </summary>
        public void SetKeepAlive(bool Value)
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null && ActiveSocket.Connected)
                {
                    try
                    {
                        // Custom timing needs IOControl, because the plain KeepAlive option has no
                        // timing values. Turning keep-alive off always goes through the plain
                        // option.
                        if (Value && (KeepAliveTime > 0 || KeepAliveInterval > 0))
                        {
                            // The buffer holds three 32-bit values, in the layout that
                            // IOControlCode.KeepAliveValues expects: an on flag, an idle time and
                            // a retry interval, both in milliseconds.
                            var Opts = new byte[12];
                            BitConverter.GetBytes(Value ? (uint)1 : 0).CopyTo(Opts, 0);
                            // A value that is not set falls back to 7200000 ms (two hours) for
                            // idle time and 1000 ms for the interval. For example, time 30000 with
                            // interval 0 sends 30000 and 1000.
                            BitConverter.GetBytes(KeepAliveTime > 0 ? (uint)KeepAliveTime : 7200000).CopyTo(Opts, 4);
                            BitConverter.GetBytes(KeepAliveInterval > 0 ? (uint)KeepAliveInterval : 1000).CopyTo(Opts, 8);
                            ActiveSocket.IOControl(IOControlCode.KeepAliveValues, Opts, null);
                        }
                        else
                            ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, Value ? 1 : 0);
                    }
                    catch
                    {
                    }
                }
                KeepAlive = Value;
            }
        }

        public bool GetKeepAlive()
        {
            lock (SyncRoot)
            {
                var Value = KeepAlive;
                return Value;
            }
        }

        /// <summary>
        /// Setting a positive time turns keep-alive on even if it was off. For example, with
        /// KeepAlive false, a time of 30000 calls SetKeepAlive(true). A time of 0 keeps the current
        /// state unless an interval is set.
        /// </summary>
        public void SetKeepAliveTime(int Value)
        {
            lock (SyncRoot)
            {
                KeepAliveTime = Value;
                SetKeepAlive(Value > 0 || KeepAliveInterval > 0 || KeepAlive);
            }
        }

        public int GetKeepAliveTime()
        {
            lock (SyncRoot)
            {
                var Value = KeepAliveTime;
                return Value;
            }
        }

        /// <summary>
        /// Has the same effect as SetKeepAliveTime: a positive interval, a positive time or an
        /// already-enabled keep-alive turns it on with the new timing.
        /// </summary>
        public void SetKeepAliveInterval(int Value)
        {
            lock (SyncRoot)
            {
                KeepAliveInterval = Value;
                SetKeepAlive(KeepAliveTime > 0 || Value > 0 || KeepAlive);
            }
        }

        public int GetKeepAliveInterval()
        {
            lock (SyncRoot)
            {
                var Value = KeepAliveInterval;
                return Value;
            }
        }

        /// <summary>
        /// Applied to a connected socket at once, with errors ignored. It is always stored, and
        /// AfterConnect writes it to the next socket.
        /// </summary>
        public void SetDebug(bool Value)
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null && ActiveSocket.Connected)
                    try
                    {
                        ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Debug, Value);
                    }
                    catch
                    {
                    }
                Debug = Value;
            }
        }

        public bool GetDebug()
        {
            lock (SyncRoot)
            {
                var Value = Debug;
                return Value;
            }
        }

        /// <summary>
        /// DefaultBlocking is stored for AfterConnect, which copies it onto each new connection. An
        /// established socket is also changed at once.
        /// </summary>
        public void SetBlocking(bool Value)
        {
            lock (SyncRoot)
            {
                if (IsEstablished())
                    ActiveSocket.Blocking = Value;
                DefaultBlocking = Value;
            }
        }

        /// <summary>
        /// While any socket exists, its own Blocking state is reported, even before the connection
        /// completes.
        /// </summary>
        public bool GetBlocking()
        {
            lock (SyncRoot)
            {
                if (ActiveSocket != null)
                    return ActiveSocket.Blocking;
                return DefaultBlocking;
            }
        }

        /// <summary>
        /// Reports HasPendingData(). StartReading uses it to decide whether a failed receive defers
        /// the close.
        /// </summary>
        public bool IsBlocking() => HasPendingData();
        #endregion

        #region Base implementation
        /// <summary>
        /// Starts an asynchronous receive on the socket.
        /// </summary>
        public override void StartReading()
        {
            // HasReceivedData acts as a ready flag. It is true only when no receive is
            // outstanding, so a second call cannot start a second receive.
            if (!HasReceivedData)
                return;
            // When the receive buffer has no free space, no read starts and the flag stays set, so
            // a later call can try again.
            var BufferLength = GetFreeSpace();
            if (BufferLength <= 0)
                return;
            // The flag is cleared before the receive begins, and it is set again when the receive
            // completes.
            HasReceivedData = false;
            var pBuffer = ReceiveBuffer;
            var Start = WritePos;
            // When StreamHandler.fG() returns true, data comes from StreamHandler.JJ on this
            // thread, is placed at WritePos, and is handled at once without a socket receive.
            if (StreamHandler != null)
            {
                if (StreamHandler.fG())
                {
                    var Read = StreamHandler.JJ(pBuffer, Start, BufferLength);
                    Owner.w(1, pBuffer, Start, Read);
                    WritePos = WrapIndex(WritePos, Read);
                    HasReceivedData = true;
                    ProcessPending();
                    return;
                }
                // Otherwise socket data for the stream handler lands at the start of TempBuffer
                // rather than in the receive buffer.
                pBuffer = TempBuffer;
                Start = 0;
                BufferLength = TempBuffer.Length;
            }
            try
            {
                // ActiveSocket is passed as the state object so OnReceive can ignore completions
                // for a socket that has since been replaced.
                ActiveSocket.BeginReceive(pBuffer, Start, BufferLength, SocketFlags.None, ConnectReceive, ActiveSocket);
            }
            catch (Exception E)
            {
                // A failure to start the receive is reported. The socket is then closed at once,
                // or closing is deferred through ClosePending when CloseOnFlush is set and data is
                // still pending.
                OnWriteError(new Asn1Exception(E));
                try
                {
                    if (CloseOnFlush && IsBlocking())
                        ClosePending = true;
                    else
                        CloseSocket(false, false);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Urgent data is sent synchronously and only on an established connection. A null or empty
        /// buffer, or no connection, is silently ignored.
        /// </summary>
        public void SendOutOfBand(byte[] Buffer)
        {
            if (Buffer != null && Buffer.Length > 0 && IsEstablished())
            {
                try
                {
                    ActiveSocket.Send(Buffer, 0, Buffer.Length, SocketFlags.OutOfBand);
                }
                catch (Exception E)
                {
                    var Message = "Error sending TCP urgent data: " + E.Message;
                    throw new Asn1Exception(0, Message);
                }
            }
        }

        /// <summary>
        /// Sends data over the socket, waiting for it to become writable when blocking.
        /// </summary>
        public override void SendData(byte[] Buffer, int Offset, int Len, int HasOwn, bool Block)
        {
            // LastSize adds up every byte sent by this call, including the single partial send
            // made in non-blocking mode.
            LastSize = 0;
            try
            {
                // Pumping and WorkerThread tell FinishClose that a send is running and on which
                // thread, so a close started from this same thread does not wait on itself.
                Pumping = true;
                WorkerThread = SystemHelper2.GetCurrentThread();
                // The socket is captured so that a reconnect during the wait shows up as S !=
                // ActiveSocket and ends the send with error 1117.
                var S = ActiveSocket;

                while (Len > 0)
                {
                    lock (SyncRoot)
                    {
                        // In blocking mode the loop polls for writability in 1 ms steps (Poll
                        // takes microseconds) and calls Owner.ds() between polls. It stops early
                        // on an error or when the socket changes.
                        while (LastError == null && Block && ActiveSocket != null && S == ActiveSocket)
                        {
                            if (ActiveSocket.Poll(1000, SelectMode.SelectWrite))
                                break;
                            Owner.ds();
                        }
                        // An error recorded by another thread, such as a failed receive, aborts
                        // the send here.
                        if (LastError != null)
                            throw LastError;
                        DrainRate();
                        if (S != ActiveSocket || ActiveSocket == null)
                            throw new Asn1Exception(1117, "Action impossible while not connected.");
                    }

                    try
                    {
                        // Send may accept fewer than Len bytes, so Offset and Len move forward and
                        // the outer loop sends the rest.
                        var ActualSent = ActiveSocket.Send(Buffer, Offset, Len, SocketFlags.None);

                        Owner.ss(ActualSent);

                        // When HasOwn is not 1, each chunk is reported through OnDataSent. If
                        // fewer bytes than the whole array were sent, the array reported is the
                        // one ByteArrayUtils.lQ builds from the range sent, not Buffer itself.
                        if (HasOwn != 1)
                        {
                            byte[] CopyBuffer;

                            if (ActualSent < Buffer.Length)
                                CopyBuffer = ByteArrayUtils.lQ(Buffer, Offset, ActualSent);
                            else
                                CopyBuffer = Buffer;

                            OnDataSent(ActualSent, CopyBuffer);
                        }
                        LastSize += ActualSent;
                        Offset += ActualSent;
                        Len -= ActualSent;

                        lock (SyncRoot)
                        {
                            // Records the time and byte count of the last send, under the lock,
                            // for the transfer-rate state that DrainRate reads.
                            RateWindowStart = SystemUtil.UnixTimeMillis();
                            BytesTransferred += ActualSent;
                        }

                        // In non-blocking mode only one Send is tried, and the caller learns the
                        // accepted count from LastSize.
                        if (!Block)
                            break;
                    }
                    catch (Exception E)
                    {
                        // Any error other than socket error 10035 is fatal: a still-connected
                        // socket is closed, the error is reported asynchronously, and the same
                        // exception is thrown to the caller.
                        if (!(E is SocketException) || ((SocketException)E).ErrorCode != 10035)
                        {
                            Asn1Exception R = new Asn1Exception(E);
                            lock (SyncRoot)
                            {
                                Pumping = false;
                                if (ActiveSocket != null && ActiveSocket.Connected)
                                {
                                    FinishClose();
                                    NotifyErrorAsync(R);
                                }
                            }
                            throw R;
                        }
                        // For error 10035, SendWaitThread is queued to watch the socket. A
                        // non-blocking caller gets error 135 right away, while a blocking caller
                        // waits for WriteBlocked.
                        lock (SyncRoot)
                        {
                            PendingWrite Info = new PendingWrite(ActiveSocket, Block);
                            ThreadPool.QueueUserWorkItem(SendWaitWorker, Info);
                            if (!Block)
                                throw new Asn1Exception(135, "Operation would block.");
                            // SendWaitThread sets WriteBlocked to true once Poll reports the
                            // socket writable, and this loop calls Owner.ds() until then.
                            while (!WriteBlocked)
                            {
                                try
                                {
                                    Owner.ds();
                                }
                                catch (Exception ex)
                                {
                                    // If the wait loop throws, retryable is cleared so
                                    // SendWaitThread switches to reporting through Owner.sd(1) and
                                    // OnConnected() instead of waking this caller.
                                    Info.retryable = false;
                                    throw ex;
                                }
                            }
                            // The flag is consumed so the next would-block retry waits for a fresh
                            // signal.
                            WriteBlocked = false;
                        }
                    }
                }

                // After a complete send, the flag is left true, which is the same state
                // DoTCPThread sets on connect.
                WriteBlocked = true;
            }
            finally
            {
                // Both markers are cleared on every exit path, so FinishClose does not wait for a
                // send that has ended.
                Pumping = false;
                WorkerThread = null;
            }
        }

        /// <summary>
        /// Prepares the socket and starts connecting to the remote endpoint.
        /// </summary>
        protected override void BeginRead()
        {
            // Clears any lookup error left in Owner.dbu, then resets the buffer positions and the
            // connection state for the new connection.
            Owner.dbu = null;
            ReadStart = ScanPos = WritePos = 0;
            ConnectionState = 0;
            // The address comes from SetRemoteHost. If it is null because the host was empty or
            // could not be resolved, no socket is created.
            if (RemoteIPAddress == null)
                throw new Asn1Exception(102, "The RemoteHost address is invalid.");
            // With no local address, or a wildcard of the other family, the wildcard that matches
            // the remote family is used. For example, a remote IPv6 address with LocalIPAddress
            // null or IPAddress.Any binds to IPAddress.IPv6Any. A specific local address is kept
            // as is.
            if (LocalIPAddress == null || (LocalIPAddress.AddressFamily != RemoteIPAddress.AddressFamily && (LocalIPAddress.Equals(IPAddress.Any) || LocalIPAddress.Equals(IPAddress.IPv6Any))))
                LocalIPAddress = RemoteIPAddress.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any;
            // A socket handed over through PendingSocket is used in place of a new one, and the
            // field is cleared so it is used only once.
            if (PendingSocket != null)
            {
                ActiveSocket = PendingSocket;
                PendingSocket = null;
            }
            else
                ActiveSocket = new Socket(RemoteIPAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            // An unconnected socket is bound and connected on a pool thread. An already-connected
            // handed-over socket goes straight to DoTCPThread on this thread.
            if (!ActiveSocket.Connected)
                ThreadPool.QueueUserWorkItem(ConnectThreadWorker, ActiveSocket);
            else
                DoTCPThread(ActiveSocket);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Runs on a pool thread. It binds and connects the socket, stores any failure in
        /// LastError, and always ends in DoTCPThread, which reports the result.
        /// </summary>
        void ConnectThread(object O)
        {
            lock (SyncRoot)
            {
                // A work item queued for a socket that is no longer ActiveSocket does nothing, and
                // ConnectInProgress stays untouched.
                if (O != ActiveSocket)
                    return;
                ConnectInProgress = true;
            }
            try
            {
                if (!ActiveSocket.Connected)
                {
                    // With no LocalPort and TLS in use, ports from 512 up to 999 are tried in turn
                    // until one binds. Any other case binds LocalPort directly, and 0 there lets
                    // the OS choose.
                    if (LocalPort == 0 && GetUseTls())
                    {
                        var Bound = false;
                        // The starting port is 512 plus the current milliseconds modulo 300, so it
                        // falls between 512 and 811. For example, a remainder of 100 starts at 612
                        // and allows up to 388 attempts.
                        var Port = 512 + (int)(SystemUtil.UnixTimeMillis() % 300L);
                        while (!Bound && Port < 1000)
                        {
                            try
                            {
                                ActiveSocket.Bind(new IPEndPoint(LocalIPAddress, Port));
                                Bound = true;
                            }
                            catch (SocketException)
                            {
                                Owner.ss(0);
                            }
                            Port++;
                        }
                        // If every port up to 999 is in use, error 5001 is recorded and Connect is
                        // skipped.
                        if (!Bound)
                            LastError = new Asn1Exception(5001, "All addresses are in use at this moment.");
                    }
                    else
                    {
                        try
                        {
                            ActiveSocket.Bind(new IPEndPoint(LocalIPAddress, LocalPort));
                        }
                        catch (Exception E)
                        {
                            LastError = new Asn1Exception(E, 5001, "Could not bind to LocalPort.");
                        }
                    }
                    // A bind failure skips Connect, and DoTCPThread then sees an unconnected
                    // socket and reports LastError.
                    if (LastError == null)
                    {
                        try
                        {
                            ActiveSocket.Connect(new IPEndPoint(RemoteIPAddress, RemotePort));
                        }
                        catch (Exception E)
                        {
                            LastError = new Asn1Exception(E, 700, "Connection failed: " + E.Message);
                        }
                    }
                }
                // DoTCPThread is reached after both success and failure. The outer catch ignores
                // any exception thrown here, since this code runs on a pool thread.
                DoTCPThread(ActiveSocket);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called from DoTCPThread under SyncRoot. It copies the stored options onto the new
        /// socket, and when an option cannot be set it reads the socket's actual value back, so the
        /// getters report what is really in effect.
        /// </summary>
        void AfterConnect()
        {
            // The blocking mode chosen before connecting through SetBlocking takes effect here.
            ActiveSocket.Blocking = DefaultBlocking;

            try
            {
                ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Debug, Debug ? 1 : 0);
            }
            catch
            {
                try
                {
                    // Reads the Debug value back only when setting it failed. Any failure during
                    // the read-back is ignored.
                    Debug = ((int)ActiveSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Debug) == 1);
                }
                catch
                {
                }
            }

            try
            {
                SetKeepAlive(KeepAlive);
            }
            catch
            {
                try
                {
                    KeepAlive = ((int)ActiveSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive) == 1);
                }
                catch
                {
                }
            }

            try
            {
                // The same 2048 threshold as the setters applies, so the default 0 leaves the OS
                // buffer size unchanged.
                if (RecvBufferSize > 2048)
                    ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
            }
            catch
            {
                try
                {
                    RecvBufferSize = (int)ActiveSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer);
                }
                catch
                {
                }
            }

            try
            {
                if (SendBufferSize > 2048)
                    ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, SendBufferSize);
            }
            catch
            {
                try
                {
                    SendBufferSize = (int)ActiveSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer);
                }
                catch
                {
                }
            }

            // Uses the same mapping of LingerActive and LingerTimeout as SetLingerEnabled. Here a
            // failure is ignored and nothing is read back.
            LingerOption LO = null;
            try
            {
                if (LingerActive)
                {
                    if (LingerTimeout == 0)
                        LO = new LingerOption(false, 0);
                    else
                        LO = new LingerOption(true, LingerTimeout);
                }
                else
                    LO = new LingerOption(true, 0);
                ActiveSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, LO);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shuts down receive, waits for a running send to finish, shuts down send, then closes the
        /// socket. Each failure is reported through OnWriteError and the next step still runs.
        /// </summary>
        protected override void FinishClose()
        {
            // Clearing both flags stops StartReading from issuing new receives during and after
            // the close.
            HasReceivedData = ReadEnabled = false;
            if (ActiveSocket != null)
            {
                // A socket still connecting (ConnectInProgress true and not connected) cannot be
                // shut down, so it is only closed.
                if (!ConnectInProgress || ActiveSocket.Connected)
                {
                    try
                    {
                        ActiveSocket.Shutdown(SocketShutdown.Receive);
                    }
                    catch (Exception E)
                    {
                        OnWriteError(new Asn1Exception(E));
                    }

                    // Waits, calling Owner.ds(), while SendData is running and the state is
                    // neither 0 nor 2. When the calling thread is the one running SendData, the
                    // wait stops at once, because Pumping could never clear.
                    while (Pumping && ConnectionState != 0 && ConnectionState != 2)
                    {
                        if (WorkerThread == SystemHelper2.GetCurrentThread())
                            break;
                        Owner.ds();
                    }

                    try
                    {
                        ActiveSocket.Shutdown(SocketShutdown.Send);
                    }
                    catch (Exception E)
                    {
                        OnWriteError(new Asn1Exception(E));
                    }
                }
                try
                {
                    // Close runs even after shutdown errors. ActiveSocket is then set to null,
                    // which lets the host and port setters work again.
                    ActiveSocket.Close();
                }
                catch (Exception E)
                {
                    OnWriteError(new Asn1Exception(E));
                }
                ActiveSocket = null;
            }
            // Buffer positions and state return to their initial values so BeginRead starts from a
            // clean state.
            ReadStart = ScanPos = WritePos = 0;
            ConnectionState = 0;
        }

        /// <summary>
        /// Pool worker for SetRemoteHost. It stores the resolved address or an error, then wakes
        /// waiters on SyncRoot.
        /// </summary>
        void ResolveConnectAddress(object O)
        {
            lock (SyncRoot)
            {
                // A stale or cancelled lookup, whose token no longer matches, returns without
                // writing anything.
                if (O != RemoteLookupObject)
                    return;
                try
                {
                    // The first address is the fallback, and the loop replaces it with the first
                    // one of the preferred family. For example, with the list [IPv6, IPv4] and
                    // IPv6 false, the IPv4 address is chosen. An empty list throws, and the error
                    // is stored.
                    var HE = Dns.GetHostEntry(RemoteHost);
                    RemoteIPAddress = HE.AddressList[0];
                    for (var I = 0; I < HE.AddressList.Length; I++)
                    {
                        if (HE.AddressList[I].AddressFamily == (IPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
                        {
                            RemoteIPAddress = HE.AddressList[I];
                            break;
                        }
                    }
                }
                catch (Exception E)
                {
                    // Storing the error in Owner.dbu is what ends SetRemoteHost's wait when no
                    // address is found.
                    Owner.dbu = new Asn1Exception(E);
                }
                // Waiters on SyncRoot are woken whether the lookup succeeded or failed.
                SystemHelper2.PulseAll(SyncRoot);
            }
        }

        void ResolveLocalAddress(object O)
        {
            lock (SyncRoot)
            {
                if (O != LocalLookupObject)
                    return;
                try
                {
                    var HE = Dns.GetHostEntry(LocalHost);
                    LocalIPAddress = HE.AddressList[0];
                    for (var I = 0; I < HE.AddressList.Length; I++)
                    {
                        if (HE.AddressList[I].AddressFamily == (IPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
                        {
                            LocalIPAddress = HE.AddressList[I];
                            break;
                        }
                    }
                }
                catch (Exception E)
                {
                    Owner.dbu = new Asn1Exception(E);
                }
                // Clears the token itself, so a second work item with the same token would no
                // longer match.
                LocalLookupObject = null;
                SystemHelper2.PulseAll(SyncRoot);
            }
        }

        /// <summary>
        /// Completion callback for BeginReceive. It runs on a pool thread under SyncRoot and passes
        /// the byte count to CompleteRead, which receives 0 when the receive failed.
        /// </summary>
        void OnReceive(IAsyncResult Result)
        {
            lock (SyncRoot)
            {
                try
                {
                    // set internationalization culture
                    if (!StringUtil2.ir(Owner.sH()))
                    {
                        // Culture names from Owner.sH() and Owner.sp() are applied to this pool
                        // thread unless StringUtil2.ir returns true for them. Any failure, such as
                        // an unknown culture name, is ignored.
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Owner.sH());
                    }
                    if (!StringUtil2.ir(Owner.sp()))
                    {
                        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Owner.sp());
                    }
                }
                catch
                {
                }
                // A completion for a socket that is no longer ActiveSocket is dropped before
                // EndReceive is called.
                if (Result.AsyncState != ActiveSocket)
                    return;

                int Count = 0;
                try
                {
                    Count = ActiveSocket.EndReceive(Result);
                }
                catch (Exception E)
                {
                    // When auto-read is on and no send is running, the abort and reset errors
                    // listed below are dropped, so the close proceeds without an error in
                    // LastError.
                    if (GetAutoRead())
                    {
                        if (E is SocketException)
                        {
                            switch (((SocketException)(E)).ErrorCode)
                            {
                                case 995: // WSA_OPERATION_ABORTED.
                                case 10052: // Network dropped connection on reset
                                case 10053: // Software caused connection abort
                                case 10054: // Connection reset by peer
                                    if (!Pumping)
                                        E = null;
                                    break;
                            }
                        }
                    }

                    // Any other failure is stored in LastError, where a running SendData also
                    // picks it up.
                    if (E != null)
                        LastError = new Asn1Exception(E);
                }
                // CompleteRead runs even after a failure, with Count 0.
                CompleteRead(Count);
            }
        }

        /// <summary>
        /// Pool worker queued by SendData when a send reports error 10035. It polls until the
        /// socket is writable, then sets WriteBlocked and wakes the waiting sender.
        /// </summary>
        void SendWaitThread(object O)
        {
            PendingWrite Info = (PendingWrite)O;
            object SendS = Info.TargetSocket;

            lock (SyncRoot)
            {
                while (!WriteBlocked)
                {
                    // Stops without signalling if the socket was closed or replaced while waiting.
                    if (ActiveSocket == null || SendS != ActiveSocket)
                        return;
                    try
                    {
                        // Each round polls for 1 ms, then waits up to 10 ms on SyncRoot through
                        // SystemHelper2.WaitMonitor before checking again.
                        WriteBlocked = ActiveSocket.Poll(1000, SelectMode.SelectWrite);
                        SystemHelper2.WaitMonitor(SyncRoot, 10);
                        // When retryable is false, either because of a non-blocking send or
                        // because the sender's wait threw, Owner.sd(1) is called each round and
                        // OnConnected() is raised once the socket is writable.
                        if (!Info.retryable)
                            Owner.sd(1);
                    }
                    catch (Exception)
                    {
                    }
                }
                // Checked again after the loop, because the socket may have changed between the
                // last poll and this point.
                if (SendS != ActiveSocket)
                    return;
                WriteBlocked = true;
                if (!Info.retryable)
                    OnConnected();
                SystemHelper2.PulseAll(SyncRoot);
            }
        }

        /// <summary>
        /// Finishes a connect attempt under SyncRoot: a connected socket gets its options and
        /// starts working, while a failed one is reset and reported. Exceptions are ignored because
        /// this may run on a pool thread.
        /// </summary>
        private void DoTCPThread(object O)
        {
            try
            {
                lock (SyncRoot)
                {
                    // Clearing this before any branch lets FinishClose shut the socket down
                    // normally from here on.
                    ConnectInProgress = false;
                    if (ActiveSocket != null && ActiveSocket.Connected)
                    {
                        // Options are applied before the state becomes 1, so they are in effect
                        // before any data moves.
                        AfterConnect();
                        ConnectionState = 1;
                        WriteBlocked = HasReceivedData = true;
                        OnSocketClosed();
                        // If ActiveSocket no longer equals O after OnSocketClosed(), pending work
                        // is skipped and the method returns without pulsing.
                        if (O != ActiveSocket)
                            return;
                        ProcessPending();
                    }
                    else
                    {
                        // On failure the error recorded by ConnectThread is reported, then cleared
                        // so the next attempt starts without it.
                        Reset();
                        base.OnSocketError(LastError);
                        LastError = null;
                    }
                    // Wakes threads waiting on SyncRoot after either outcome.
                    SystemHelper2.PulseAll(SyncRoot);
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Passed to SendWaitThread. It holds the socket the send was made on and a retryable flag
        /// that the sender can clear while the worker is still polling.
        /// </summary>
        private sealed class PendingWrite
        {
            public object TargetSocket = null;
            public bool retryable = false;

            public PendingWrite(object targetSocket, bool retryable)
            {
                this.TargetSocket = targetSocket;
                this.retryable = retryable;
            }
        }
    }
}
