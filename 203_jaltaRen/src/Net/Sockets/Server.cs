using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace jaltaRen.Net.Sockets
{
	/// <summary>
	/// Implements TCP Server.
	/// </summary>
	public class Server
	{
		#region Events

		#region ServerStarted

		/// <summary>
		/// Occurs when server is started
		/// </summary>
		public event StartedEvent ServerStarted;


		/// <summary>
		/// Represents the method that will handle the <see cref=" ServerStarted"/> event 
		/// </summary>
		public delegate void StartedEvent(object server, EventArgs args);

		/// <summary>
		/// Fires the <see cref="ServerStarted"/> event 
		/// </summary>
		private void FireStartEvent() 
		{
			// Handlers receive null instead of EventArgs, so subscribers must not dereference the
			// args of this event or of the other EventArgs-typed events.
			if (ServerStarted != null) 
			{
                ServerStarted(this, null);
			}
		}

		#endregion

		#region ServerStopped

		/// <summary>
		/// Occurs when server is stopped
		/// </summary>
		public event StoppedEvent ServerStopped;

		/// <summary>
		/// Represents the method that will handle the <see cref="ServerStopped"/> event 
		/// </summary>
		public delegate void StoppedEvent(object server, EventArgs args);

		/// <summary>
		/// Fires the <see cref="ServerStopped"/> event 
		/// </summary>
		private void FireStopEvent() 
		{
			if (ServerStopped != null) 
			{
                ServerStopped(this, null);
			}
		}

		#endregion

		#region ServerError

		/// <summary>
		/// Occurs when server encountred an error
		/// </summary>
		public event ErrorEvent ServerError;

		/// <summary>
		/// Represents the method that will handle the <see cref="ServerError"/> event 
		/// </summary>
		public delegate void ErrorEvent(object server, ErrorEventArgs args);

		/// <summary>
		/// Fires the <see cref="ServerError"/> event 
		/// </summary>
		/// <param name="errorCode"></param>
		/// <param name="msg"></param>
		private void FireErrorEvent(int errorCode, string msg) 
		{
			if (ServerError != null) 
			{
				// The int is cast straight to ErrorCode; callers pass -1 for failures that carry
				// no socket error code.
				var args = new ErrorEventArgs((ErrorCode)errorCode, msg);
                ServerError(this, args);
			}
		}
		#endregion

		#region ClientConnected

		/// <summary>
		/// Occurs when client is connected
		/// </summary>
		public event ClientConnectedEvent ClientConnected;


		/// <summary>
		/// Represents the method that will handle the <see cref="ClientConnected"/> event 
		/// </summary>
		public delegate void ClientConnectedEvent(object client, EventArgs args);

		/// <summary>
		/// Fires the <see cref="ClientConnected"/> event 
		/// </summary>
		/// <param name="client"></param>
		private void FireClientConnectedEvent(ClientHandler client) 
		{
			if (ClientConnected != null) 
			{
                ClientConnected(client, null);
			} 
		}
		#endregion

		#region ClientDisconnected

		/// <summary>
		/// Occurs when client is disconnected
		/// </summary>
		public event ClientDisonnectedEvent ClientDisconnected;

		/// <summary>
		/// Represents the method that will handle the <see cref="ClientDisconnected"/> event 
		/// </summary>
		public delegate void ClientDisonnectedEvent(object client, EventArgs args);

		/// <summary>
		/// Fires the <see cref="ClientDisconnected"/> event 
		/// </summary>
		/// <param name="client"></param>
		private void FireClientDisconnectedEvent(ClientHandler client) 
		{
			if (ClientDisconnected != null) 
			{
                ClientDisconnected(client, null);
			}
		}
		#endregion

		#region ClientDataReceived

		/// <summary>
		/// Occurs when data is reveived from client
		/// </summary>
		public event ClientDataReceivedEvent ClientDataReceived;

		/// <summary>
		/// Represents the method that will handle the <see cref="ClientDataReceived"/> event 
		/// </summary>
		public delegate void ClientDataReceivedEvent(object client, DataEventArgs args);

		/// <summary>
		/// Fires the <see cref="ClientDataReceived"/> event 
		/// </summary>
		/// <param name="clientHandler"></param>
		/// <param name="length"></param>
		private void FireClientDataReceivedEvent(ClientHandler clientHandler, int length) 
		{  
			if (ClientDataReceived != null) 
			{
				// Handlers get a fresh array of exactly length bytes, not clientHandler.Buffer
				// itself; for example, length 12 copies Buffer[0..11]. The copy is made only when
				// someone subscribes.
				var msg = new byte[length];        
				Array.Copy(clientHandler.Buffer, 0, msg, 0, length);
				var args = new DataEventArgs(msg, length);
                ClientDataReceived(clientHandler, args); 
			}
		}
		#endregion

		#region ClientError

		/// <summary>
		/// Occurs when client encountered an error
		/// </summary>
		public event ClientErrorEvent ClientError;

		/// <summary>
		/// Represents the method that will handle the <see cref="ClientError"/> event 
		/// </summary>
		public delegate void ClientErrorEvent(object client, ErrorEventArgs args);

		/// <summary>
		/// Fires the <see cref="ClientError"/> event 
		/// </summary>
		/// <param name="clientHandler"></param>
		/// <param name="errorCode"></param>
		/// <param name="msg"></param>
		private void FireClientErrorEvent(ClientHandler clientHandler, int errorCode, string msg) 
		{
			if (ClientError != null) 
			{
				var args = new ErrorEventArgs((ErrorCode)errorCode, msg);
                ClientError(clientHandler, args);
			}
		}
		#endregion

		#region ClientSendBufferOverflowed

		/// <summary>
		/// Occurs when send buffer is overflowed
		/// </summary>
		public event ClientSendBufferOverflowedEvent ClientSendBufferOverflowed;

		/// <summary>
		/// Represents the method that will handle the <see cref="ClientSendBufferOverflowed"/> event 
		/// </summary>
		public delegate void ClientSendBufferOverflowedEvent(object client, EventArgs args);

		/// <summary>
		/// Fires the <see cref="ClientSendBufferOverflowed"/> event 
		/// </summary>
		/// <param name="client"></param>
		private void FireClientSendBufferOverflowedEvent(ClientHandler client) 
		{
			if (ClientSendBufferOverflowed != null) 
			{
                ClientSendBufferOverflowed(client, null);
			}
		}
		#endregion

		/// <summary>
		/// Occurs when the thread that manages the clients' send work ends with an error
		/// </summary>
		public event EventHandler ClientManagerCrashed;

        #endregion
        #region Constru
        static Server()
        {
            // Read once per AppDomain, so every Server shares this mode and changing the setting
            // afterwards has no effect on running code.
            m_rtClientUseThreadBasedAsyncSend = jaltaRen.Framework.Common.Properties.Settings.Default.RTClientUseThreadBasedAsyncSend;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new instance of a Server object.
        /// the server will listen on the specified port
        /// and on all local ip addresses of the system.
        /// </summary>
        /// <param name="port"></param>
        public Server(int port)
            : this(String.Empty, port)
		{ 
		}


        /// <summary>
        /// Constructs a new instance of a Server object.
        /// the server will listen on the specified port
        /// and on all local ip addresses of the system.
        /// When a specific address is provided, the server will
        /// only listen on that address and ignored the other local addresses.
        /// the host name can be nullified to listen on all local addresses.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        public Server(String host, int port)
		{			
			this.m_host = host;
			this.m_port = port;
            this.m_connectCallback = new AsyncCallback(ClientConnectCallback);
            // The worker manager exists only after Start runs in thread-based send mode; until
            // then the register and unregister calls do nothing.
            m_workerBasedClientManager = null;
        }
		#endregion

        #region Public Methods
        public void Start(String host, int port)
        {
            // These overwrite the values given to the constructor, so Host and Port report the
            // most recent start.
            this.m_host = host;
            this.m_port = port;
            Start();
        }

        public void Start(int port)
        {
            Start(String.Empty, port);
        }

        /// <summary>
        /// Tries to start the TCP Server on provided host and port
        /// When Host is provided, the TCP server will start on provided
        /// Network Interface host Address. If no Valid Network Interface Host
        /// address has been provided the server will listening on all local ip addresses.
        /// Port is used as listening port of TCP server.
        /// Registered Listeners will be notified by StartedEvent on success
        /// and ErrorEvent on error.
        /// </summary>
        public void Start()
		{
			// This serializes concurrent Start calls; Stop does not take this lock.
			lock (this)
			{
				try 
				{
                    //Get the address that we were told to listen on, default to Any if we can't
                    IPAddress address = null;
                    try
                    {
                        // The host is accepted only when it is an IP literal that matches one of
                        // the addresses resolved for it. A host name, an empty string or null
                        // makes Parse or GetHostEntry throw, which falls back to Any.
                        var addresses = Dns.GetHostEntry(this.m_host).AddressList;
                        for (int i = 0; i != addresses.Length; ++i)
                        {
                            if (addresses[i].ToString() == IPAddress.Parse(this.m_host).ToString())
                            {
                                address = addresses[i];
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        address = null;
                    }
                    finally
                    {
                        // Whatever happened above, the bind always gets an address, so a wrong
                        // host never stops the server from starting.
                        if (address == null)
                            address = IPAddress.Any;
                    }

					//Create the scoket the we'll be using.			
					if (m_socket != null)
						Stop();
					m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // The socket is IPv4 only (InterNetwork), so binding an IPv6 address fails and
                    // is reported through ServerError.
                    this.SetSocketOptions();
                    //bind to the address and begin listening					
                    m_socket.Bind(new IPEndPoint(address, m_port));
					// At most 10 connections may wait in the backlog before being accepted.
					m_socket.Listen(10);
					// This must be set before BeginAccept, because the accept callback ignores
					// connections and stops re-arming while it is false.
					m_bActive = true;
					m_boundHost = m_socket.LocalEndPoint.ToString();
                    
                    // Asynchronously accept connections.				
                    m_socket.BeginAccept(this.m_connectCallback, null);

                    if (m_rtClientUseThreadBasedAsyncSend)
                    {
                        // Start ThreadPoolDistributedWorker Based Client Manager.
                        m_workerBasedClientManager = new WorkerBasedClientManager(m_socket.LocalEndPoint.ToString());
                        m_workerBasedClientManager.Crashed += (sender, args) => ClientManagerCrashed?.Invoke(this, args);
                        m_workerBasedClientManager.Start();
                    }

                    //we're running so fire the event.
					FireStartEvent();					
				}
				catch(SocketException sockEx)
				{
					// Start never throws to the caller; failures surface only as ServerError, with
					// the socket error code forwarded as the ErrorCode.
					CloseInactiveSocket();
					FireErrorEvent(sockEx.ErrorCode, sockEx.ToString());
				}
				catch(Exception x)
				{
					CloseInactiveSocket();
					FireErrorEvent(-1, x.ToString());
				}
			}
		}

        /// <summary>
        /// Tries to stop the TCP server.
        /// Registered Listeners will be notified by StoppedEvent on success
        /// and ErrorEvent on error
        /// </summary>
        public void Stop()
		{
			try
			{
				if(m_socket != null)
				{
					// This is cleared before the socket closes so that the pending accept, which
					// completes on close, neither creates a handler nor re-arms BeginAccept.
					m_bActive = false;

                    if (m_workerBasedClientManager != null) // current server using ThreadBasedClientHandler
                    {
                        m_workerBasedClientManager.Stop();
                    }

					// This is the same lock the accept callback takes around EndAccept and
					// BeginAccept.
					lock(m_socket)
					{						
						m_socket.Close(); 
						m_socket = null;
					}
					//notify the the server is down
					FireStopEvent();					
				}
			}  
			catch(Exception x)
			{
				// When the socket is already null, Stop does nothing and raises no event.
				FireErrorEvent(-1, x.ToString());
			} 
		}

        /// <summary>
        /// Determines if the server is listening.
        /// </summary>
        public bool IsListenning
        {
            get { return m_bActive; }
        }

        /// <summary>
        /// Returns the hostname that the server is listening on.
        /// </summary>
        public String Host
        {
            get { return m_host; }
        }

        /// <summary>
        /// Returns the socket binding for the server.
        /// </summary>
        public String BoundHost
        {
            get { return m_boundHost; }
        }

        /// <summary>
        /// Retruns the port number that the server is listening on.
        /// </summary>
        public int Port
        {
            get { return m_port; }
        }
        #endregion

        public void RegisterClientHandler(WaitHandle runSendThreadEvent, WaitCallback action)
        {
            if (m_workerBasedClientManager != null) // current server using ThreadBasedClientHandler
            {
                m_workerBasedClientManager.RegisterClientHandler(runSendThreadEvent ,action);
            }
        }

        public void UnregisterClientHandler(WaitHandle runSendThreadEvent)
        {
            if(m_workerBasedClientManager != null) // current server using ThreadBasedClientHandler
            {
                m_workerBasedClientManager.UnregisterClientHandler(runSendThreadEvent);
            }
        }

        #region Protected Methods
        /// <summary>
		/// Method called when new client is connected to server
		/// and raises event ClientConnexted
		/// </summary>
		/// <param name="clientHandler"></param>
		protected internal virtual void OnClientConnected(ClientHandler clientHandler)
		{
			// When the server is not active, no read is started and no ClientConnected event
			// fires.
			if(m_bActive)
			{
				//just accepted a connecition so start reading from the stream
				//if we've closed our socket while waiting for an accept, this
				//will throw an exception
				clientHandler.StartRead();

				//inform listeners that a client connected
				FireClientConnectedEvent(clientHandler);
			}
			else
			{
				clientHandler.Close();
			}
		}

        /// <summary>
        /// Method called when client is disconnected
        /// and raises event ClientDisconnected
        /// </summary>
        /// <param name="clientHandler"></param>
        protected internal virtual void OnClientDisconnected(ClientHandler clientHandler) 
		{
			if(this.m_bActive) 
			{
				FireClientDisconnectedEvent(clientHandler);
			}
		}

        /// <summary>
        /// Method called when send buffer is overflowed
        /// for client and raises event ClientSendBufferOverflowed
        /// </summary>
        /// <param name="clientHandler"></param>
        protected internal virtual void OnClientSendBufferOverflowed(ClientHandler clientHandler) 
		{
			if(this.m_bActive) 
			{
				FireClientSendBufferOverflowedEvent(clientHandler);
			}
		}

        /// <summary>
        /// Method called when data is received from client
        /// and raises event ClientDataReceived
        /// </summary>
        /// <param name="clientHandler"></param>
        /// <param name="length">received data length</param>
        protected internal virtual void OnClientReceive(ClientHandler clientHandler, int length)
		{			
			try
			{
				if(m_bActive)
				{
					//notify listners that we recieved data
					FireClientDataReceivedEvent(clientHandler, length);
				}
			} 
			catch(Exception x)
			{				
				// Exceptions thrown by ClientDataReceived handlers come back here as client errors
				// with code -1 and count toward the disconnect limit.
				OnClientError(clientHandler, -1, x.ToString());
			}
		}

        /// <summary>
        /// Method called when an error occured for client
        /// and raises event ClientError
        /// </summary>
        /// <param name="clientHandler"></param>
        /// <param name="code">error code</param>
        /// <param name="msg">error message</param>
        protected internal virtual void OnClientError(ClientHandler clientHandler, int code, string msg) 
		{
			if(this.m_bActive) 
			{
				var error = (ErrorCode)code;
                // A reset by the peer is reported as a disconnect, not as an error, and it is not
                // added to the error count.
                if (error == ErrorCode.ConnectionResetByPeer) //client is down
                {
                    FireClientDisconnectedEvent(clientHandler);
                    return;
                }

                FireClientErrorEvent(clientHandler, code, msg);
                //increment the error count
                clientHandler.IncrementErrorCount();
                //if the error count is too high, disconnect the client
                if (clientHandler.ErrorCount > 4)
                {
                    OnClientDisconnected(clientHandler);
                    clientHandler.Close();
                }
            }
		}
        #endregion

        #region Protected
        /// <summary>
        /// called when a new client has connected and will setup to receive data
        /// </summary>
        /// <param name="ar"></param>
        private void ClientConnectCallback(IAsyncResult ar)
        {
            try
            {
                // The callback can still run after Stop has set the socket to null.
                if (m_socket == null)
                    return;

                if (m_bActive)
                {
                    Socket clientSocket;
                    lock (m_socket)
                    {
                        //accept the client					
                        clientSocket = m_socket.EndAccept(ar);
                    }
                    ClientHandler handler;
                    // The handler type follows the static setting read when the class first loads,
                    // which is the same switch that decides whether Start creates the worker
                    // manager.
                    if (m_rtClientUseThreadBasedAsyncSend)
                    {
                        handler = new ThreadBasedClientHandler(this, clientSocket);
                    }
                    else
                    {
                        handler = new ClientHandler(this, clientSocket);
                    }
                    
                    this.OnClientConnected(handler); //process the client 
                }
            }
            catch (SocketException sockEx)
            {
                FireErrorEvent(sockEx.ErrorCode, sockEx.ToString());
            }
            catch (ObjectDisposedException disEx)
            {
                FireErrorEvent(-1, disEx.ToString());
            }
            catch (Exception x)
            {
                FireErrorEvent(-1, x.ToString());
            }
            finally
            {
                // Accepting is re-armed even after an exception, so one failed accept does not end
                // listening; it stops only once Stop has cleared the socket or the active flag.
                Socket listener = m_socket;
                if (listener != null && m_bActive)
                {			
                    lock(listener)
                    {
                        // restablish the callback for the next connect attempt
                        if (m_socket == listener && m_bActive)
                            listener.BeginAccept(this.m_connectCallback, null);
                    }
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets the options of the listening socket.
        /// </summary>
        private void SetSocketOptions()
        {
            // NoDelay turns off Nagle coalescing. Linger off makes Close return at once without
            // waiting for unsent data.
            this.m_socket.NoDelay = true;
            this.m_socket.LingerState = new LingerOption(false, 0);
        }

        /// <summary>
        /// Closes the socket created by Start when it never started listening.
        /// </summary>
        private void CloseInactiveSocket()
        {
            if (!m_bActive && m_socket != null)
            {
                m_socket.Close();
                m_socket = null;
            }
        }
        #endregion


        #region Attributes
        protected Socket m_socket;
        protected String m_host;
        protected String m_boundHost;
        protected int m_port;
        protected AsyncCallback m_connectCallback;
        protected bool m_bActive;
        protected WorkerBasedClientManager m_workerBasedClientManager;
        private static bool m_rtClientUseThreadBasedAsyncSend;
        #endregion

    }
}
