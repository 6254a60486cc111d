/*
 * Runs a TCP listening socket on a background thread and hands each accepted connection to a
 * subclass through HasConnectionSlot and HandleConnection. Start(true) stops any current listener
 * and picks the bind address from the local host. It then creates and configures the socket and
 * binds it, moving through a port range on failure when one is set, and starts AcceptLoop, waiting
 * until that thread sets Listening. Stop and CloseListener clear Listening, close the socket so
 * the blocking Accept fails, and can wait for the thread to clear ListenerThread. Local port and
 * host cannot change while listening, and reads then report the bound endpoint.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace SqlFunctions
{
    internal abstract class TcpListenerBase : IStateHandler
    {
        public Thread ListenerThread = null;
        protected internal abstract bool HasConnectionSlot();

        protected internal abstract bool HandleConnection(Socket socket);
        private Socket serverSocket = null;
        /// <summary>
        /// Drives both ExclusiveAddressUse and ReuseAddress when Start configures the socket: true
        /// turns address reuse off, and false turns it on.
        /// </summary>
        protected internal bool ExclusiveBind = true;
        /// <summary>
        /// Zero means Start passes 50 to Listen.
        /// </summary>
        protected internal int Backlog = 0;
        protected internal bool Listening = false;
        /// <summary>
        /// When no host is configured, lets GetLocalHost fall back to the machine's host name.
        /// </summary>
        protected internal bool AllowDefaultHost = false;
        /// <summary>
        /// Lets Start try HostResolver's local address when creating the socket failed and no host
        /// was configured.
        /// </summary>
        protected internal bool AllowAnyAddress = false;
        /// <summary>
        /// Comma-separated ports or low-high ranges read by GetNextPort. An empty value means only
        /// the configured port is tried.
        /// </summary>
        private string portRange = "";
        /// <summary>
        /// Stays -1 until a port from the range is picked. Afterwards it holds the last port tried
        /// or bound, so a later Start resumes from there.
        /// </summary>
        private int currentPort = -1;
        internal TcpListenerBase(object owner, object config) : base(owner, config)
        {
        }

        /// <summary>
        /// BindExclusively returns the flag as text when context.fa() is true, and otherwise sets
        /// the flag from context.fb(). ServerSocketHandle can only be read, and gives "" when there
        /// is no socket or its handle is zero. Any other key goes to the base class.
        /// </summary>
        protected internal override string GetBindingInfo(BindingContext context)
        {
            string result;
            if (context.@or("BindExclusively"))
            {
                if (context.fa())
                {
                    result = "" + IsExclusiveBind();
                }
                else
                {
                    SetExclusiveBind(context.fb());
                    result = "";
                }
            }
            else if (context.@or("ServerSocketHandle") && context.fa())
            {
                result = !(serverSocket == null) && !(serverSocket.Handle == IntPtr.Zero) ? serverSocket.Handle.ToString() : "";
            }
            else
            {
                result = base.GetBindingInfo(context);
            }
            return result;
        }

        /// <summary>
        /// Throws error 106 while listening, so the new port only takes effect on a later Start.
        /// </summary>
        public override void SetLocalPort(int port)
        {
            lock (SyncRoot)
            {
                if (Listening)
                {
                    throw new Asn1Exception(106, "Cannot change LocalPort when Listening is true.");
                }

                base.SetLocalPort(port);
            }
        }

        public override void SetLocalHost(string host)
        {
            lock (SyncRoot)
            {
                if (Listening)
                {
                    throw new Asn1Exception(107, "Cannot change LocalHost when Listening is true.");
                }

                dcp = host;
                dcr.fw(ByteArrayUtils.@or(host));
            }
        }

        /// <summary>
        /// While listening, reports the port the socket is actually bound to. This can differ from
        /// the configured port after a port range was walked, or when port 0 was given and the
        /// system chose one.
        /// </summary>
        public override int GetLocalPort()
        {
            int port;
            lock (SyncRoot)
            {
                port = Listening ? SystemHelper2.GetLocalPort(serverSocket) : base.GetLocalPort();
            }
            return port;
        }

        /// <summary>
        /// Precedence is the bound socket's address, then the configured host, then the machine
        /// host name if AllowDefaultHost is set, and otherwise "".
        /// </summary>
        public override string GetLocalHost()
        {
            string host;
            lock (SyncRoot)
            {
                if (Listening)
                {
                    host = SystemHelper2.GetLocalAddress(serverSocket);
                }
                else if (dcp != null && (dcp.Length > 0))
                {
                    host = dcp;
                }
                else if (AllowDefaultHost)
                {
                    host = GetDefaultHost();
                }
                else
                {
                    host = "";
                }
            }
            return host;
        }

        protected internal virtual string GetDefaultHost()
        {
            string host = SystemHelper2.GetHostName();
            return host;
        }

        public void SetExclusiveBind(bool exclusive)
        {
            ExclusiveBind = exclusive;
        }

        public bool IsExclusiveBind()
        {
            bool exclusive = ExclusiveBind;
            return exclusive;
        }

        public bool IsListening()
        {
            bool listening = Listening;
            return listening;
        }

        public virtual void Start(bool active)
        {
            string message;
            IPAddress address;
            string host;
            int port;
            Exception createError;
            IPHostEntry hostEntry;
            int index;
            bool reuseDisabled;
            int errorCode;
            if (active)
            {
                // A restart first stops the running listener and waits for its thread.
                if (Listening)
                {
                    Stop();
                }

                si();
                if (v && base.dl() == 1 && so() == null)
                {
                    message = "A valid certificate is required before the server can be activated.";
                    throw new Asn1Exception(282, message);
                }

                address = null;
                host = GetLocalHost();
                port = GetLocalPort();
                createError = null;
                try
                {
                    // The default is the IPv6 or IPv4 wildcard, depending on sp(). A non-empty
                    // host that sa does not match with "localhost" is resolved, and the first
                    // address of the wanted family is used. If no address has that family, the
                    // last one listed is left in address.
                    address = sp() ? IPAddress.IPv6Any : IPAddress.Any;
                    if (host.Length > 0)
                    {
                        if (!ByteArrayUtils.sa(host, "localhost"))
                        {
                            hostEntry = Dns.GetHostByName(host);
                            if (hostEntry.AddressList.Length > 0)
                            {
                                for (index = 0; index < hostEntry.AddressList.Length; index++)
                                {
                                    address = hostEntry.AddressList[index];
                                    if (hostEntry.AddressList[index].AddressFamily == (sp() ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork))
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    serverSocket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                }
                catch (Exception ex)
                {
                    serverSocket = null;
                    createError = ex;
                }

                try
                {
                    // Tried only when the first attempt left no socket, no host is configured and
                    // AllowAnyAddress is set. A failure here replaces the earlier error.
                    if (serverSocket == null && (host == null || host.Length == 0) && AllowAnyAddress)
                    {
                        address = HostResolver.GetLocalAddress();
                        serverSocket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    }
                }
                catch (Exception ex)
                {
                    serverSocket = null;
                    createError = ex;
                }

                if (serverSocket == null)
                {
                    message = "Could not create server socket";
                    if (createError != null)
                    {
                        message = message + ": " + Asn1Exception.@or(createError);
                    }
                    else
                    {
                        message += ".";
                    }

                    // The thrown code is the socket error when the last failure was a
                    // SocketException, and 0 otherwise.
                    throw new Asn1Exception(createError is SocketException ? ((SocketException)createError).ErrorCode : 0, message);
                }

                try
                {
                    // ExclusiveAddressUse is skipped when the Mono.Runtime type exists.
                    // ReuseAddress is then written only if its state disagrees with ExclusiveBind.
                    // For example, ExclusiveBind false while reuse reads as off sets ReuseAddress
                    // to 1.
                    if (Type.GetType("Mono.Runtime", false) == null)
                    {
                        serverSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ExclusiveAddressUse, ExclusiveBind ? 1 : 0);
                    }

                    reuseDisabled = (int)(serverSocket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress)) != 1;
                    if (reuseDisabled != ExclusiveBind)
                    {
                        serverSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, ExclusiveBind ? 0 : 1);
                    }
                }
                catch (Exception ex)
                {
                    serverSocket.Close();
                    serverSocket = null;
                    message = "Could not configure server socket: " + Asn1Exception.@or(ex);
                    throw new Asn1Exception(ex is SocketException ? ((SocketException)ex).ErrorCode : 0, message);
                }

                // With a port range, the configured port is ignored. The first Start takes
                // GetNextPort(range, -1), which is the first part's low bound, and later Starts
                // reuse the last port reached.
                if (portRange != null && portRange.Length > 0)
                {
                    if (currentPort == -1)
                    {
                        currentPort = GetNextPort(portRange, currentPort);
                    }

                    port = currentPort;
                }

                // Bind and listen are retried. On failure the next port in the range is chosen and
                // the failure is reported through OnError. Without a range, or once GetNextPort
                // returns -1, the socket is closed and the bind error is thrown.
                while (true)
                {
                    try
                    {
                        serverSocket.Bind(new IPEndPoint(address, port));
                        serverSocket.Listen((Backlog == 0 ? 50 : Backlog));
                        currentPort = port;
                        break;
                    }
                    catch (Exception ex)
                    {
                        errorCode = Asn1Exception.os(ex);
                        message = "Could not bind server socket: " + Asn1Exception.@or(ex);
                        if (portRange == null || portRange.Length == 0 || (currentPort = GetNextPort(portRange, currentPort)) == -1)
                        {
                            serverSocket.Close();
                            serverSocket = null;
                            throw new Asn1Exception(errorCode, message);
                        }

                        port = currentPort;
                        OnError(errorCode, message);
                    }
                }

                try
                {
                    // Start returns only after AcceptLoop has set Listening, calling ds() while it
                    // waits. An Asn1Exception during this stops the listener and is rethrown.
                    ListenerThread = new Thread(AcceptLoop);
                    ListenerThread.Start();
                    while (!Listening)
                    {
                        ((ConnectionOwner)this).ds();
                    }
                }
                catch (Asn1Exception ex)
                {
                    Stop();
                    throw ex;
                }
            }
            else
            {
                if (Listening)
                {
                    Stop();
                }
            }

        }


        /// <summary>
        /// Splits ranges with lX on "," and each part on "-". For each part it returns the low
        /// bound if that is above current, or current+1 if current is below the high bound. With
        /// "8000-8002,9000", -1 gives 8000, 8000 gives 8001, 8002 moves on to 9000, and 9000 gives
        /// -1. Parts that fail to parse are skipped.
        /// </summary>
        private static int GetNextPort(string ranges, int current)
        {
            string[] parts = ByteArrayUtils.lX(ranges, ",", true);
            int index = 0;
            while (index < parts.Length)
            {
                if (parts[index].Length != 0)
                {
                    string[] bounds = ByteArrayUtils.lX(parts[index], "-", true);
                    int low = 0;
                    int high = 0;
                    try
                    {
                        if (bounds.Length > 0)
                        {
                            low = int.Parse(bounds[0]);
                            if (low > current)
                            {
                                return low;
                            }
                        }

                        if (bounds.Length > 1)
                        {
                            high = int.Parse(bounds[1]);
                            if (current < high)
                            {
                                return current + 1;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// Always waits for the accept thread to finish.
        /// </summary>
        protected internal void Stop()
        {
            CloseListener(true);
        }

        /// <summary>
        /// Does nothing when neither Listening nor ListenerThread is set. Listening is cleared
        /// before the socket is closed, so when the blocked Accept fails, AcceptLoop sees the flag
        /// and leaves its loop. With wait, it keeps calling ds() until AcceptLoop clears
        /// ListenerThread.
        /// </summary>
        protected internal virtual void CloseListener(bool wait)
        {
            lock (SyncRoot)
            {
                if (!(Listening || ListenerThread != null))
                {
                    return;
                }

                Listening = false;
                if (serverSocket != null)
                {
                    try
                    {
                        serverSocket.Shutdown(SocketShutdown.Receive);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        serverSocket.Close();
                    }
                    catch (IOException)
                    {
                    }
                }

                SystemHelper2.PulseAll(SyncRoot);
                if (wait)
                {
                    while (ListenerThread != null)
                    {
                        ((ConnectionOwner)this).ds();
                    }
                }
            }
        }

        /// <summary>
        /// Sets Listening itself, which releases the wait in Start. The flag is checked again under
        /// SyncRoot before each Accept, so a CloseListener that runs between iterations ends the
        /// loop.
        /// </summary>
        protected internal virtual void AcceptLoop()
        {
            Listening = true;
            while (Listening)
            {
                Socket client;
                Exception error;
                string message;
                lock (SyncRoot)
                {
                    if (!Listening)
                    {
                        break;
                    }
                }

                try
                {
                    client = serverSocket.Accept();
                    lock (SyncRoot)
                    {
                        // With no free slot, the error is reported, the new client is shut down
                        // and closed at once, and accepting goes on.
                        if (!HasConnectionSlot())
                        {
                            OnError(0, "Out of connection slots.");
                            try
                            {
                                client.Shutdown(SocketShutdown.Both);
                            }
                            catch (Exception)
                            {
                            }

                            try
                            {
                                client.Close();
                            }
                            catch (Exception)
                            {
                            }


                            continue;
                        }

                        try
                        {
                            // A false result means the subclass did not keep the socket, so it is
                            // shut down and closed here. On true it is left open for the subclass.
                            if (!HandleConnection(client))
                            {
                                try
                                {
                                    client.Shutdown(SocketShutdown.Both);
                                }
                                catch (Exception)
                                {
                                }

                                try
                                {
                                    client.Close();
                                }
                                catch (Exception)
                                {
                                }


                            }
                        }
                        catch (Exception ex)
                        {
                            // A throwing HandleConnection gets its client closed, and the error
                            // goes to both OnError and SetError. The loop keeps accepting.
                            error = ex;
                            try
                            {
                                client.Shutdown(SocketShutdown.Both);
                            }
                            catch (Exception)
                            {
                            }

                            try
                            {
                                client.Close();
                            }
                            catch (Exception)
                            {
                            }

                            message = "Listening error: " + Asn1Exception.@or(error);
                            OnError(0, message);
                            SetError(error);
                        }
                    }
                }
                catch (SocketException)
                {
                }
                catch (IOException)
                {
                }
                catch (Exception ex)
                {
                    error = ex;
                    OnError(0, Asn1Exception.@or(error));
                }
            }

            // Clears the socket and wakes SyncRoot waiters. ListenerThread is cleared last, and
            // that is the signal CloseListener(true), and through it a restarting Start, waits
            // for.
            lock (SyncRoot)
            {
                serverSocket = null;
                SystemHelper2.PulseAll(SyncRoot);
            }

            ListenerThread = null;
        }
    }
}
