using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.Net.Sockets
{
	/// <summary>
	/// TCP client over IPv4 that raises events from socket callback threads; every socket operation
	/// locks on the current m_socket, while IsConnected locks on the client itself.
	/// </summary>
	public class Client
		: IClient
	{
		#region Event Definitions

		public delegate void ConnectedEvent( object sender, EventArgs args );

		public delegate void DataReceivedEvent( object sender, DataEventArgs args );

		public delegate void DisconnectedEvent( object sender, EventArgs args );

		public delegate void ErrorEvent( object sender, ErrorEventArgs args );

		#endregion Event Definitions

		#region Protected Members

		protected string m_host;
		protected int m_port;
		protected Socket m_socket;
		protected byte[] m_buffer;
        protected AsyncCallback m_receiveCallback;
        protected AsyncCallback m_sendCallback;
        protected AsyncCallback m_connectCallback;

		protected bool m_bPendingConnect;

		#endregion Protected Members

		#region Constructors

		public Client( string host, int port )
		{
			m_host = host;
			m_port = port;
			// Receive buffer of 5120 bytes is reused for every read, so a single DataReceived
			// event never carries more than 5120 bytes.
			m_buffer = new byte[5120];
            // Delegates are created once here and reused for every Begin call instead of being
            // allocated per operation.
            m_connectCallback = new AsyncCallback( ConnectCallback );
            m_receiveCallback = new AsyncCallback( ReceiveCallback );
            m_sendCallback = new AsyncCallback( SendCallback );

            KeepAliveEnabled = false;
		}

		#endregion Constructors

		#region Properties

		public int Handle
		{
			// Throws if no connection has been attempted yet, because m_socket is only created by
			// Connect.
			get { return (int) m_socket.Handle; }
		}

        /// <summary>
        /// Indicates whether the client is connected or not.
        /// </summary>
        /// <remarks>
        /// It is important to note that, depending on how the TCP connection was established 
        /// this property may not reflect whether a connection is actually active at the network level.
        /// When the underlying <code>Socket</code> is 'connected' because a <code>BeginConnect</code> was 
        /// issued, this property will not reflect whether the <code>Socket</code> has actually connected yet.  
        /// Only when using the <code>Connect</code> method is this property guaranteed to indicate 
        /// whether the TCP connection is intact at the network level (through {@link ForceConnectCheck()}  
        /// where appropriate.
        /// </remarks>
		public bool IsConnected
		{
			get
			{
                bool lockTaken = false;
                try
                {
                    Monitor.Enter( this, ref lockTaken );


                    // At most one probe per ForceCheckInterval: with the default of 60, reading
                    // this property twice within a minute probes the socket only once.
                    if( ( DateTime.Now - m_lastForcedConnectCheck ).TotalSeconds >= ForceCheckInterval )
                    {
                        ForceConnectCheck();
                    }

                    // Socket.Connected reflects the last operation, so after an asynchronous
                    // connect it stays false until something touches the socket; the probe above
                    // is what updates it.
                    return ( m_socket != null ) && m_socket.Connected;
                }
                finally
                {
                    if( lockTaken )
                    {
                        Monitor.Exit( this );
                    }
                }
			}
		}
        
		public bool KeepAliveEnabled { get; set; }

		public int KeepAliveInitialDelayInMs { get; set; }

		public int KeepAliveRetryInMs { get; set; }

		public string Host
		{
			get { return m_host; }
		}

		public int port
		{
			get { return m_port; }
		}

        /// <summary>
        /// Specifies the maximum time in seconds the client can be assumed to be connected.
        /// </summary>
        /// <remarks>
        /// Any time the client believes itself to be connected for a period longer than this time its connected 
        /// check will be forced.  This is not an interval where a the connectivity check automatically fires; 
        /// rather it is the maximum amount of time the socket can be assumed connected without such a check being invoked.
        /// 
        /// This Property is necessary because, when a connection is established via {@link Socket.BeginConnect(EndPoint, AsyncCallback, object state)}, 
        /// {@link Socket.Connected} returns false until a successful call to {@link Socket.EndConnect(IAsyncResult)} is called.
        /// For servers that are notoriously bad at accepting incoming connections, that can leave us in a state where our EndConnect 
        /// call doesn't come back when you'd expect it too, thereby artificially locking us into a state where we never 
        /// become connected, even if the server actually accepted our connection request (and thereby may have begun delivering 
        /// data).
        /// 
        /// This property informs the automatic reconnection logic of such a case, thereby guaranteeing that the underlying 
        /// socket state is ultimately correct, even in a pathological case, while still retaining the inherent benefits
        /// of an asynchronous, non-blocking connection attempt (as opposed to the alternative of a synchronous style 
        /// operation, which tend not to be desireable in high-volume/performance sensitive application environments).
        /// 
        /// The default is one minute.
        /// </remarks>
        public int ForceCheckInterval
        {
            get
            {
                return m_forceCheckInterval;
            }
            set
            {
                m_forceCheckInterval = value;
            }
        }

		#endregion Properties

		#region Events

		public event ConnectedEvent Connected;

		protected void FireConnectedEvent()
		{
			if( Connected != null )
			{
				// Handlers receive null rather than EventArgs.Empty.
				Connected( this, null );
			}
		}

		public event DisconnectedEvent Disconnected;

		protected void FireDisconnectedEvent()
		{
			if( Disconnected != null )
			{
				Disconnected( this, null );
			}
		}

		public event DataReceivedEvent DataReceived;

		protected void FireDataReceiveEvent( int length )
		{
			try
			{
				if( DataReceived != null )
				{
					// Copies out of the shared buffer because the next StartRead overwrites it;
					// handlers may keep the array.
					var data = new byte[length];
					Array.Copy( m_buffer, 0, data, 0, length );
					var args = new DataEventArgs( data, length );

					DataReceived( this, args );
				}
			}
			catch( Exception )
			{
				// Rethrows handler exceptions to the receive callback, which reports them through
				// OnError without starting another read.
				throw;
			}
		}

		public event ErrorEvent Error;

		protected void FireErrorEvent( int errorCode, string msg )
		{
			if( Error != null )
			{
				// Any int is cast straight to ErrorCode, including -1 from OnError(Exception),
				// whether or not the enum defines it.
				var args = new ErrorEventArgs( (ErrorCode) errorCode, msg );
				Error( this, args );
			}
		}

        /// <summary>
        /// Determines what the error is and, if appropriate, fires the {@link ErrorEvent} event.
        /// </summary>
        /// <param name="ex"><code>SocketException</code> instance containing the error information.</param>
		protected void OnError( SocketException ex )
		{
			Logger.Log( ex );


			// Important to return quickly from this method so the Dispose method can do what it needs
			if( ( ex.ErrorCode == 10054 ) ||
			    ( ex.ErrorCode == 10053 ) ||
			    ( ex.ErrorCode == 10060 ) ) // 10054 - connection reset by peer, 10060 - connection timed out			
			{
				Disconnect();
				FireDisconnectedEvent();
			}
			else
			{
				FireErrorEvent( ex.ErrorCode, ex.ToString() );
			}
		}

        /// <summary>
        /// Provides an error handling entry point for non-socket specific exceptions that occur at the protected member level.
        /// </summary>
        /// <param name="ex">The <code>Exception</code> instance containing the error information</param>
		protected void OnError( Exception ex )
		{
			FireErrorEvent( -1, ex.ToString() );
		}

		#endregion Events
        
        #region Support Methods

        /// <summary>
        /// Indicates whether a connection attempt is pending.
        /// </summary>
        /// <remarks>
        /// Normally, once the connection attempt is successful (or has failed otherwise) this method 
        /// will return false.  If this property returns true for some time this is an indication that 
        /// the attempt has effectively stalled, and should probably be aborted through {@link Disconnect()}.
        /// </remarks>
        public bool IsConnectPending
        {
            get
            {
                return m_bPendingConnect;
            }
        }

        /// <summary>
        /// Asynchronously begins a connection attempt.
        /// </summary>
		public void Connect()
		{
            Connect( false );
		}

        /// <summary>
        /// Initiates an synchronous or asynchronous connection attempt.
        /// </summary>
        /// <param name="bSynchronousCall">
        /// If true the connection attempt is synchronous.
        /// </param>
		public void Connect( bool bSynchronousCall )
		{
			try
			{
			    // Reading IsConnected here may trigger a probe. A pending asynchronous attempt
			    // blocks a new one until its callback clears the flag.
			    if(IsConnected || m_bPendingConnect)
			    {
			        return;
			    }

                // Resets the probe clock so the fresh socket is not probed straight away.
                m_lastForcedConnectCheck = DateTime.Now;
				
                // A new socket replaces any previous one; the old instance is not closed here.
                m_socket = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );

				SetSocketOptions();

				// see if host is already in IP address format before we try resolving
				IPAddress address;
				try
				{
                    // IPAddress.Parse throws FormatException for a host name, which sends it to
                    // DNS resolution; only IPv4 results are used, to match the InterNetwork
                    // socket.
                    address = IPAddress.Parse( m_host );
				}
				catch( FormatException )
				{
					address = Dns.GetHostEntry( m_host ).AddressList
					            .FirstOrDefault( addr => ( addr.AddressFamily == AddressFamily.InterNetwork ) );
				}

			    if( address == null )
			    {
			        throw new InvalidOperationException( string.Format( "Unable to connect because a suitable IPAddress could not be acquired from [{0}]", m_host ) );
			    }

                // Locks on the new socket so Disconnect, Send and the callbacks serialize with the
                // connect call.
                lock (m_socket)
				{
					if( bSynchronousCall )
					{
						m_bPendingConnect = false;

						// Blocks until connected or throws; on failure the finally block closes
						// the socket.
						m_socket.Connect( new IPEndPoint( address, m_port ) );

						StartRead();
					}
					else
					{
						// Set before BeginConnect so that ConnectCallback, which clears it, always
						// runs after it has been set.
						m_bPendingConnect = true;
						m_socket.BeginConnect( new IPEndPoint( address, m_port ), m_connectCallback, null );
					}
				}
			}
			catch (ObjectDisposedException) // nothing else to do, we're just shutting down
			{ m_bPendingConnect = false; }
			catch( Exception ex )
			{
				m_bPendingConnect = false;
				Disconnect();
				OnError( ex );
			}
            finally
            {
                // Only synchronous calls are cleaned up here, because an asynchronous attempt is
                // still in flight at this point.
                if (bSynchronousCall && !IsConnected)
                {
                    Disconnect();
                }
            }
		}

        /// <summary>
        /// Disconnects the client from the server.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (m_socket != null)
                {
                    lock (m_socket)
                    {
                        // Shutdown throws on an unconnected socket, so it is only called when
                        // connected. Close always runs, also when Shutdown throws after a reset.
                        try
                        {
                            if (m_socket.Connected)
                            {
                                m_socket.Shutdown( SocketShutdown.Both );
                            }
                        }
                        finally
                        {
                            m_socket.Close();
                        }
                    }
                }
            }
            catch (ObjectDisposedException) // no need to do anything, we're just shutting down
            { }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        /// <summary>
        /// Sends the string over the socket.
        /// </summary>
        /// <remarks>
        /// The string is encoded using ASCII.
        /// </remarks>
        /// <param name="msg">The string to send.</param>
		public void Send( string msg )
		{
			// Characters outside ASCII are replaced during encoding.
			var data = Encoding.ASCII.GetBytes( msg );
			Send( data, data.Length );
		}

        /// <summary>
        /// Synchronously or asynchronously sends a block of data over the socket.
        /// </summary>
        /// <param name="data">buffer containing the data to send</param>
        /// <param name="length">length of data to send</param>
        /// <param name="bSynchronousCall">
        /// If true sends the data synchronously and doesn't return until the send is complete.
        /// </param>
        public void Send(byte[] data, int length, bool bSynchronousCall)
        {
            try
            {
                // Data is silently dropped when not connected; the caller gets no error.
                if (!IsConnected)
                {
                    // why bother?
                    return;
                }

                lock (m_socket)
                {
                    if (bSynchronousCall)
                    {
                        m_socket.Send(data, 0, length, SocketFlags.None);
                    }
                    else
                    {
                        // The caller must not modify data until the send completes, since
                        // BeginSend reads it asynchronously.
                        m_socket.BeginSend(data, 0, length, SocketFlags.None, m_sendCallback, null);
                    }
                }
            }
            catch (ObjectDisposedException) // no need to do anything, we're just shutting down
            { }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        /// <summary>
        /// Asynchronously sends the specified block of data using the underlying connection.
        /// </summary>
        /// <param name="data">buffer containing the data to send</param>
        /// <param name="length">length of the data to send</param>
        public void Send(byte[] data, int length)
        {
            Send(data, length, false);
        }

        /// <summary>
        /// Accepts the keep alive parameters and performs the default PInvoke code to normalize
        /// keep alive behavior across platforms.
        /// </summary>
        /// <param name="initialTimeoutInMs">Inactive time (in ms) before keep alive messages are sent</param>
        /// <param name="retryPeriodInMs">Frequency (in ms) of keep alive messages</param>
        public void EnableKeepAlive(int initialTimeoutInMs, int retryPeriodInMs)
        {
            if (m_socket == null)
            {
                // Called from SetSocketOptions after the socket exists; a direct call before
                // Connect only logs.
                Logger.Log(Level.Warning, "Cannot set KeepAlive options on socket [{0}:{1}] because the underlying socket has not been set up yet", m_host, m_port);
                return;
            }

            try
            {
                m_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);

                uint dummy = 0;
                // Builds three 4-byte unsigned values (12 bytes): on/off flag, idle time, retry
                // interval, in that order as KeepAliveValues expects. For example 5000/1000 gives
                // 1, 5000, 1000.
                byte[] inOptionValues = new byte[System.Runtime.InteropServices.Marshal.SizeOf(dummy) * 3];
                // Turn KeepAlive on
                BitConverter.GetBytes((UInt32)1).CopyTo(inOptionValues, 0);
                // Set the timeout period in milliseconds as specified
                BitConverter.GetBytes((UInt32) initialTimeoutInMs).CopyTo(inOptionValues, System.Runtime.InteropServices.Marshal.SizeOf(dummy));
                // Set the timeout period between attempts in milliseconds
                BitConverter.GetBytes((UInt32) retryPeriodInMs).CopyTo(inOptionValues, System.Runtime.InteropServices.Marshal.SizeOf(dummy) * 2);

                m_socket.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);
            }
            catch (SocketException e)
            {
                Logger.Log(Level.Error, new Token(GetType()), "Unexpected error setting KeepAlive options on socket [{0}:{1}]: {2}\n{3}", m_host, m_port, e.Message, e.StackTrace);
            }
            catch (ObjectDisposedException)
            {
                Logger.Log(Level.Warning, new Token(GetType()), "Cannot set KeepAlive options on a disposed socket");
            }
        }
        
        #endregion Support Methods

        #region Callbacks

		private void ConnectCallback( IAsyncResult ar )
		{
            try
            {
                // Cleared first so a new Connect is allowed even if the code below throws.
                m_bPendingConnect = false;

                // EndConnect completes the attempt; a failed connect throws here and is reported
                // through the Error event with its socket error code, e.g. ConnectionRefused.
                lock (m_socket)
                {
                    m_socket.EndConnect(ar);
                }

                if( IsConnected )
                {
                    FireConnectedEvent();
                    StartRead();
                }
                else
                {
                    Disconnect();
                }
            }
            catch (ObjectDisposedException) // no need to do anything, we're just shutting down
            { }
            catch (SocketException ex)
            {
                FireErrorEvent(ex.ErrorCode, ex.ToString());
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
            finally
            {
                // Ensures a failed attempt, including one that threw, leaves the socket closed.
                if (!IsConnected)
                {
                    Disconnect();
                }
            }
		}

        protected void StartRead()
        {
            lock (m_socket)
            {
                // Only one receive is outstanding at a time; the next read is started only after
                // its data has been delivered.
                m_socket.BeginReceive(m_buffer, 0, m_buffer.Length, SocketFlags.None, m_receiveCallback, null);
            }
        }

		private void ReceiveCallback( IAsyncResult ar )
		{
            try
            {
                int length;
                lock (m_socket)
                {
                    length = m_socket.EndReceive(ar);
                }

                // A zero-length read means the peer closed the connection gracefully.
                if (length > 0)
                {
                    FireDataReceiveEvent(length);
                    StartRead();
                }
                else
                {
                    Disconnect();
                    FireDisconnectedEvent();
                    Logger.Log(Level.Warning, "No data, yet the ReceiveCallback is invoked, Disconnecting from server.");
                }
            }
            catch (ObjectDisposedException)
            {
                Disconnect();
                FireDisconnectedEvent();
                Logger.Log(Level.Warning, "Closing RT connection...");
            }
            catch (SocketException ex)
            {
                OnError(ex);
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
		}

		private void SendCallback( IAsyncResult ar )
		{
			try
			{
                if (!IsConnected)
                {
                    return;
                }

                lock (m_socket)
                {
                    m_socket.EndSend(ar);
                }
            }
            catch (ObjectDisposedException) // no need to do anything, we're just shutting down
            { }
            catch (Exception ex)
            {
                OnError(ex);
            }
		}

		#endregion CallbackStuff        
        
        #region Connectivity Methods

        protected DateTime m_lastForcedConnectCheck = DateTime.Now;
        protected int m_forceCheckInterval = 60; // seconds

        private void SetSocketOptions()
        {
            m_socket.NoDelay = true; // disable Nagle's Algorithm - we want fast responses to outgoing messages
            m_socket.LingerState = new LingerOption( false, 0 ); // disable 'linger' behavior - i.e. discard outgoing messages on socket shutdown

            if( KeepAliveEnabled )
            {
                EnableKeepAlive( KeepAliveInitialDelayInMs, KeepAliveRetryInMs );
            }
        }

        /// <summary>
        /// Forces socket "connected" determination at the network level.  
        /// Should be infrequently invoked, having perf impact.
        /// </summary>
        /// <remarks>
        /// Accessors to the Connected request a connect check when appropriate, in addition to checking the 
        /// locally maintained connection state.  This is important because asynchronous socket connection attempts 
        /// can fail to be reported at the local level even as they actually succeed at the network level;
        /// since we have no way of knowing that it succeeded at the network level until they invoke 
        /// EndConnect (which is further complicated in that a successful EndConnect does not fire the 
        /// {@link Connected} event), we have to check it ourselves - which is then reported by the Connected 
        /// propery.
        /// </remarks>
        private void ForceConnectCheck()
        {
            if( m_socket != null )
            {
                m_lastForcedConnectCheck = DateTime.Now;

                bool blocking = m_socket.Blocking;
                lock (m_socket)
                try
                {
                    var tmp = new byte[1];

                    m_socket.Blocking = false;
                    // A zero-byte non-blocking send updates Socket.Connected without sending data;
                    // errors are ignored because only that side effect matters.
                    m_socket.Send(tmp, 0, SocketFlags.None);
                    // Also restored in the SocketException handler below.
                    m_socket.Blocking = blocking;
                }
                catch (SocketException)
                {
                    m_socket.Blocking = blocking;
                }
                catch (ObjectDisposedException)
                { }
            }
        }
	    
        /// <summary>
        /// Returns the local IP address of the client.
        /// </summary>
	    public string LocalIPAddress
	    {
	        get
	        {
	            if( ( m_socket == null ) ||
	                ( !m_socket.Connected ) || 
	                ( m_socket.LocalEndPoint == null ) )
	            {
	                return null;
	            }

                IPAddress ip;
	            // Round-trips the address through text; the result is the same address in string
	            // form.
	            if( IPAddress.TryParse( ( (IPEndPoint) m_socket.LocalEndPoint ).Address.ToString(), out ip ) )
	            {
                    return ip.ToString();
	            }

	            return null;
	        }
	    }

        /// <summary>
        /// Returns the local port number of the client.
        /// </summary>
        public int LocalPort
        {
            get
            {
                if ((m_socket == null) ||
                    ( !m_socket.Connected ) ||
                    (m_socket.LocalEndPoint == null))
                {
                    // -1 means no connected socket or no local endpoint.
                    return -1;
                }

                return ( (IPEndPoint) m_socket.LocalEndPoint ).Port;
            }
        }

        #endregion Connectivity Methods
	}
}
