/*
 * Connects a client process to the CCS server over .NET Remoting TCP. It keeps the connection
 * alive from a background thread and re-raises the server's callbacks as its own events.
 * ConnectToCCSServer stores the parameters and calls connectToCCSServer. That method registers a
 * named TCP channel, gets a proxy for the server object and tests it. On success it builds a
 * CallbackServer that subscribes with the server according to the client type, and this class then
 * subscribes to that CallbackServer's events. A test thread checks the link every thirty seconds
 * and, on failure, tears down and repeats the whole connect sequence.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.Framework.Common.Logging;
using System.Threading;
using System.Collections;
using System.Net;
using jaltaRen.Framework.Common;

namespace jaltaRen.CCS.ClientRemoting
{
    /// <summary>
    /// Owns the shared connection state (proxy, callback server, flags), which both the caller's
    /// thread and the test thread read and write.
    /// </summary>
    public class ClientRemoteMessenger
    {
        /// <summary>
        /// Public mirrors of the CallbackServer events; the private m_callbackServer_* handlers at
        /// the end of the class forward each one here.
        /// </summary>
        public event SendChangesToDatabaseSignalledHandler SendChangesToDatabaseSignalled;
        public event ServerUpdateBroadcastHandler ServerUpdateBroadcast;
        public event MessageFromEmployeePortalHandler MessageFromEmployeePortal;
        public event AdherenceEngineMessageHandler AdherenceEngineMessaged;

        /// <summary>
        /// Raised only from testConnectionThreadMethod, so subscribers are called on the background
        /// test thread, not the thread that connected.
        /// </summary>
        public delegate void CCSServerConnectionFailedHandler();
        public event CCSServerConnectionFailedHandler CCSServerConnectionFailed;
        private void OnCCSServerConnectionFailed()
        {
            if (CCSServerConnectionFailed != null)
                CCSServerConnectionFailed();
        }

        /// <summary>
        /// Raised on the test thread after a reconnect attempt succeeds.
        /// </summary>
        public delegate void CCSServerConnectionRestoredHandler();
        public event CCSServerConnectionRestoredHandler CCSServerConnectionRestored;
        private void OnCCSServerConnectionRestored()
        {
            if (CCSServerConnectionRestored != null)
                CCSServerConnectionRestored();
        }

        /// <summary>
        /// Created once by Activator.GetObject and then kept, so later reconnects reuse the same
        /// proxy and URI.
        /// </summary>
        private IServerRemoteMessenger m_serverRemoteMessenger;
        /// <summary>
        /// Null whenever there is no live subscription; the test loop treats null as disconnected
        /// and reconnects.
        /// </summary>
        private CallbackServer m_callbackServer;

        /// <summary>
        /// Sentinel defaults; connectToCCSServer refuses to run while any of these three still
        /// holds its default.
        /// </summary>
        private string m_serverIP = string.Empty;
        private int m_serverChannel = int.MinValue;
        private string m_clientIP = string.Empty;
        private bool m_isConnectedToServer = false;
        /// <summary>
        /// Set when the test thread starts and never cleared here, so at most one test thread is
        /// started by this instance.
        /// </summary>
        private bool m_connectionTestThreadSpawned = false;
        /// <summary>
        /// Loop condition of the test thread; DisconnectFromCCSServer clears it to stop the loop.
        /// </summary>
        private bool m_continueTestingConnection = false;
        private bool m_reconnectIfDisconnected = false;
        /// <summary>
        /// When true, failures log one warning per run of failures instead of a full error each
        /// time.
        /// </summary>
        private bool m_displayErrorsAsWarnings = false;
        /// <summary>
        /// Guards that single warning; it is set on the first logged failure and cleared after a
        /// connection attempt that doesn't throw.
        /// </summary>
        private bool m_connectionFailureLogged = false;
        private ClientType m_clientType = ClientType.Unknown;

        /// <summary>
        /// Identifies this client to the server for the keyed subscriptions and the id-based
        /// connection test.
        /// </summary>
        private Guid m_clientID;
        /// <summary>
        /// The channel is registered under this name so unregisterTCPChannel can find and remove it
        /// before a re-registration.
        /// </summary>
        private const string c_channelName = "jaltaRen CCS Server channel";
        private const string c_WFSClientRemotingToken = "jaltaRen.CCS.ClientRemoting.ClientRemoteMessenger";

        public ClientRemoteMessenger()
        {
        }

        public Guid ClientID
        {
            get
            {
                return m_clientID;
            }
        }

        public CallbackServer CallbackServer
        {
            get
            {
                return m_callbackServer;
            }
        }

        public bool IsConnected
        {
            get
            {
                return m_isConnectedToServer;
            }
        }

        public ClientType ClientType
        {
            get
            {
                return m_clientType;
            }
        }

        /// <summary>
        /// Public entry point: stores the connection parameters, then runs the same connect
        /// sequence that the test thread reuses for reconnects.
        /// </summary>
        public bool ConnectToCCSServer( ClientType clientType, string serverIP, int serverChannel, string clientIP )
        {
            m_serverIP = serverIP;
            m_serverChannel = serverChannel;
            m_clientIP = clientIP;
            m_clientType = clientType;

            // A fresh id on each call, so a second ConnectToCCSServer subscribes under a new
            // identity.
            m_clientID = Guid.NewGuid();
            // Only CCSClient logs full errors; every other client type gets throttled warnings.
            m_displayErrorsAsWarnings = ( clientType != ClientType.CCSClient );
            m_reconnectIfDisconnected = ( clientType != ClientType.CCSClient );
            
            return connectToCCSServer();
        }

        /// <summary>
        /// Returns true only when the test call to the server succeeded. Any exception along the
        /// way is logged, the channel is removed, and false is returned.
        /// </summary>
        private bool connectToCCSServer()
        {
            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "Connecting to CCS Server. " );

            // Guards against use before ConnectToCCSServer has set the parameters; nothing is
            // registered in that case.
            if ( !( m_serverIP != string.Empty
                && m_serverChannel != int.MinValue
                && m_clientIP != string.Empty ) )
            {
                Logger.Log( Level.Error, new Token( c_WFSClientRemotingToken ), "CCS Server connections parameters not set {0}", Environment.StackTrace );
                return false;
            }

            // ChannelServices rejects a second channel with the same name, so the previous one
            // must go before registering again.
            unregisterTCPChannel();

            string uriString = "tcp://" + m_serverIP + ":" + m_serverChannel.ToString() + "/CCSRemoteMessenger";

            const string logonLogMessage = "Logging in client.";
            try
            {
                IDictionary channelProperties = new Dictionary< string, object >();
                //set channel properties - port 0 lets the system pick a free port
                channelProperties["port"] = 0;

                // The channel is bound to the client address. A literal IP is used directly;
                // otherwise the host name is resolved.
                IPAddress bindTo = IPAddress.None;

                // For a host name, the first 4-byte (IPv4) address is preferred over 16-byte IPv6
                // ones.
                if ( !IPAddress.TryParse( m_clientIP, out bindTo ) )
                {
                    IPAddress[] hostIPs = Dns.GetHostEntry( m_clientIP ).AddressList;

                    foreach ( IPAddress ip in hostIPs )
                    {
                        if ( ip.GetAddressBytes().Length == 4 )
                        {
                            bindTo = ip;
                            break;
                        }
                    }
                    // IPAddress.TryParse sets bindTo to null when it fails, so null here means no
                    // IPv4 address was found; the first address of any family is used instead.
                    if ( bindTo == null && hostIPs.Length > 0 )
                    {
                        bindTo = hostIPs[0];
                    }
                }

                channelProperties["bindTo"] = bindTo.ToString();
                channelProperties["name"] = c_channelName;

                //set up client channel
                BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                // Limits what the server-side formatter will deserialize from incoming callbacks
                // to the Low type filter level.
                serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                // A single channel carries both directions: the client sink sends calls to the
                // server, and the server sink receives the server's callbacks into CallbackServer.
                ChannelServices.RegisterChannel( new TcpChannel( channelProperties, new BinaryClientFormatterSinkProvider(), serverProvider ), false );

                //get client proxy object
                if ( m_serverRemoteMessenger == null )
                {
                    // GetObject only builds a proxy and contacts nothing, so the test call below
                    // is the first real round trip.
                    m_serverRemoteMessenger = ( IServerRemoteMessenger )Activator.GetObject( typeof( IServerRemoteMessenger ), uriString );
                }
                // The first test always uses the overload without a client id, even for CCSClient,
                // so success depends only on the call not throwing.
                m_isConnectedToServer = TestServerConnection( logonLogMessage );

                Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "connectToCCSServer - m_isConnectedToServer '{0}'", m_isConnectedToServer );

                //send object back to managers
                if ( m_isConnectedToServer )
                {
                    // The CallbackServer constructor makes the remote subscriptions. It is created
                    // only after a successful test, so a dead server does not get subscribe calls.
                    m_callbackServer = new CallbackServer( m_clientType, m_clientID, m_serverRemoteMessenger );

                    // Same type-to-event mapping as in CallbackServer. A CCSClient, for example,
                    // gets broadcasts, database signals and portal messages, while an
                    // AdherenceEngine gets only its own messages.
                    if ( m_clientType == ClientType.CCC || m_clientType == ClientType.CCSClient || m_clientType == ClientType.EmployeePortal )
                    {
                        Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "connectToCCSServer() subscribe to ServerUpdateBroadcast" );
                        m_callbackServer.ServerUpdateBroadcast += new ServerUpdateBroadcastHandler( m_callbackServer_ServerUpdateBroadcast );
                    }

                    if ( m_clientType == ClientType.CCSClient )
                    {
                        Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "connectToCCSServer() subscribe to SendChangesToDatabaseSignalled" );
                        m_callbackServer.SendChangesToDatabaseSignalled += new SendChangesToDatabaseSignalledHandler( m_callbackServer_SendChangesToDatabaseSignalled );
                        m_callbackServer.MessageFromEmployeePortal += new MessageFromEmployeePortalHandler( m_callbackServer_MessageFromEmployeePortal );
                    }

                    if ( m_clientType == ClientType.AdherenceEngine )
                    {
                        m_callbackServer.AdherenceEngineMessaged += new AdherenceEngineMessageHandler( m_callbackServer_AdherenceEngineMessaged );
                        Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "connectToCCSServer() subscribe to AdherenceEngineMessaged" );
                    }

                    Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "Successfully connected to CCS Server." );
                }

                // The thread is started even when the test failed, so it keeps retrying the
                // connection every thirty seconds.
                if ( !m_connectionTestThreadSpawned )
                {
                    spawnIntermittentConnectionTestThread();
                }

                // Runs after any attempt that didn't throw, which re-arms the single failure
                // warning for the next failure.
                m_connectionFailureLogged = false;
            }
            catch ( Exception ex )
            {
                m_isConnectedToServer = false;

                if ( m_displayErrorsAsWarnings )
                {
                    if ( !m_connectionFailureLogged )
                    {
                        Logger.Log( Level.Warning, new Token( c_WFSClientRemotingToken ), "Failed to connect to CCS Server {0}", ex.Message );
                        m_connectionFailureLogged = true;
                    }
                }
                else
                {
                    Logger.Log( Level.Error, new Token( c_WFSClientRemotingToken ), "{0} {1}", ex.Message, ex.StackTrace );
                }

                // Drops the half-built channel so the next attempt can register it again under the
                // same name.
                unregisterTCPChannel();
            }

            return m_isConnectedToServer;
        }

        /// <summary>
        /// Removes every registered channel with this class's channel name and leaves all other
        /// channels alone.
        /// </summary>
        private void unregisterTCPChannel()
        {
            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "unregisterTCPChannel() - ChannelServices.RegisteredChannels.Length '{0}'", ChannelServices.RegisteredChannels.Length );
            if ( ChannelServices.RegisteredChannels.Length > 0 )
                foreach ( IChannel channel in ChannelServices.RegisteredChannels )
                {
                    if ( channel.ChannelName == c_channelName )
                    {
                        Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "unregisterTCPChannel() - calling UnregisterChannel on channel.ChannelName '{0}'", channel.ChannelName );
						ChannelServices.UnregisterChannel(channel);
                        Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "unregisterTCPChannel() - called UnregisterChannel on channel.ChannelName '{0}'", channel.ChannelName );
                    }
                }
        }

        /// <summary>
        /// Must run only once per instance; both callers check m_connectionTestThreadSpawned first.
        /// </summary>
        private void spawnIntermittentConnectionTestThread()
        {
            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "ClientRemoteMessenger::spawnIntermittentConnectionTestThread()" );

            m_continueTestingConnection = true;
            m_connectionTestThreadSpawned = true;

            // A background thread, so it does not keep the process alive at shutdown.
            new Thread( testConnectionThreadMethod ) { IsBackground = true, Name = "Server connection test Thread" }.Start();
        }

        /// <summary>
        /// Runs until m_continueTestingConnection is cleared. Each pass tests the link, rebuilds it
        /// if needed and then sleeps.
        /// </summary>
        private void testConnectionThreadMethod()
        {
            // sit here until signalled not to continue connection testing
            while ( m_continueTestingConnection )
            {
                // For CCSClient, the server's bool reply decides the result. For other types, a
                // call that returns without throwing counts as connected.
                if ( m_clientType == ClientType.CCSClient )
                {
                    m_isConnectedToServer = TestServerConnection( DateTime.Now.ToString(), m_clientID );
                }
                else
                {
                    m_isConnectedToServer = TestServerConnection( DateTime.Now.ToString() );
                }

                // if not connected, but should be, do the connection process to get things restarted
                if ( !m_isConnectedToServer || m_callbackServer == null )
                {
                    // Drops the old subscriptions and channel before connecting again, so the
                    // channel name is free for re-registration.
                    cleanupRemoting();

                    if ( connectToCCSServer() )
                        OnCCSServerConnectionRestored();
                    else
                        OnCCSServerConnectionFailed();
                }

                // test every thirty seconds to see if we are still connected
                Thread.Sleep( 30 * 1000 );
            }
        }

        public void DisconnectFromCCSServer()
        {
            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "Disconnecting from CCS Server." );

            // The thread sees the cleared flag only at its next loop check, which can be up to
            // thirty seconds later.
            m_continueTestingConnection = false;

            cleanupRemoting();
        }

        /// <summary>
        /// Does nothing unless a callback server exists. Otherwise it unregisters the channel,
        /// detaches this class's handlers and then has the server-side subscriptions removed.
        /// </summary>
        private void cleanupRemoting()
        {
            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "cleanupRemoting() called." );

            if ( m_callbackServer != null )
            {
                try
                {
                    unregisterTCPChannel();

                    if ( m_clientType == ClientType.CCC || m_clientType == ClientType.CCSClient || m_clientType == ClientType.EmployeePortal )
                    {
                        Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "DisconnectFromCCSServer() unsubscribing from ServerUpdateBroadcast" );
                        // Removal with a new delegate works because delegates compare equal when
                        // their target and method match.
                        m_callbackServer.ServerUpdateBroadcast -= new ServerUpdateBroadcastHandler( m_callbackServer_ServerUpdateBroadcast );
                    }

                    if ( m_clientType == ClientType.CCSClient )
                    {
                        Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "DisconnectFromCCSServer() unsubscribing from SendChangesToDatabaseSignalled" );
                        m_callbackServer.SendChangesToDatabaseSignalled -= new SendChangesToDatabaseSignalledHandler( m_callbackServer_SendChangesToDatabaseSignalled );
                        m_callbackServer.MessageFromEmployeePortal -= new MessageFromEmployeePortalHandler( m_callbackServer_MessageFromEmployeePortal );
                    }

                    if ( m_clientType == ClientType.AdherenceEngine )
                    {
                        Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "DisconnectFromCCSServer() unsubscribing from AdherenceEngineMessaged" );
                        m_callbackServer.AdherenceEngineMessaged -= new AdherenceEngineMessageHandler( m_callbackServer_AdherenceEngineMessaged );
                    }

                    // CallbackServer.Dispose removes the server-side subscriptions and logs,
                    // rather than throws, any error from that.
                    m_callbackServer.Dispose();
                    m_isConnectedToServer = false;
                }
                catch ( Exception eventEx )
                {
                    // Only errors raised before Dispose reach here, for example from unregistering
                    // the channel.
                    throw new ServerException( "Failed to unsubscribe from remote events.", eventEx );
                }
                finally
                {
                    // Runs on both paths, so the test loop always sees null afterwards and
                    // reconnects on its next pass.
                    m_callbackServer = null;
                }
            }
        }

        /// <summary>
        /// Success means the remote call returned without an exception. Any failure is logged
        /// according to m_displayErrorsAsWarnings and leaves the client marked disconnected.
        /// </summary>
        public bool TestServerConnection( string message )
        {
            try
            {
                m_serverRemoteMessenger.TestServerConnection( Environment.MachineName, message );
                m_isConnectedToServer = true;
            }
            catch ( Exception ex )
            {
                if ( m_displayErrorsAsWarnings )
                {
                    if ( !m_connectionFailureLogged )
                    {
                        Logger.Log( Level.Warning, new Token( c_WFSClientRemotingToken ), "CCS Server - Test CCS Server connection failed." );
                        m_connectionFailureLogged = true;
                    }
                }
                else
                {
                    Logger.Log( Level.Error, new Token( c_WFSClientRemotingToken ), "Test CCS Server connection failed. {0} {1}", ex.Message, ex.StackTrace );
                }
                m_isConnectedToServer = false;
            }

            return m_isConnectedToServer;
        }

        /// <summary>
        /// Unlike the other overload, this one takes the server's return value as the result, so
        /// the server can report the client as not connected without throwing.
        /// </summary>
        public bool TestServerConnection( string message, Guid clientID )
        {
            try
            {
                m_isConnectedToServer = m_serverRemoteMessenger.TestServerConnection( Environment.MachineName, message, clientID );
            }
            catch ( Exception ex )
            {
                if ( m_displayErrorsAsWarnings )
                {
                    if ( !m_connectionFailureLogged )
                    {
                        Logger.Log( Level.Warning, new Token( c_WFSClientRemotingToken ), "CCS Server - Test CCS Server connection failed." );
                        m_connectionFailureLogged = true;
                    }
                }
                else
                {
                    Logger.Log( Level.Error, new Token( c_WFSClientRemotingToken ), "Test CCS Server connection failed. {0} {1}", ex.Message, ex.StackTrace );
                }
                m_isConnectedToServer = false;
            }

            return m_isConnectedToServer;
        }

        /// <summary>
        /// This and the wrappers below pass calls straight to the server proxy and wrap any failure
        /// in ServerException. None of them changes the connection flags, so the test thread
        /// notices a dead link only on its own schedule.
        /// </summary>
        public void EnqueueUpdateToServer( UpdateParameters updateParams )
        {
            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "Calling EnqueueUpdateToServer UpdateID '{0}' ClientID '{1}'", updateParams.UpdateID, updateParams.ClientID );
            try
            {
                m_serverRemoteMessenger.EnqueueClientUpdate( updateParams );
            }
            catch ( Exception ex )
            {
                throw new ServerException( string.Format( "Enqueue update to server connection failed: {0}", ex.Message ), ex );
            }
        }

        public void BroadcastUpdate( DataUpdate update )
        {
            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "Calling BroadcastUpdateUpdateID '{0}' ClientID '{1}'", update.ID, ClientID );
            try
            {
                m_serverRemoteMessenger.BroadcastClientUpdate( update );
            }
            catch ( Exception ex )
            {
                throw new ServerException( "Broadcast server update failed.", ex );
            }
        }

        /// <summary>
        /// Returns whatever the server reports for the given client ids.
        /// </summary>
        public bool GetClientsStatus( List<Guid> clientID )
        {
            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "Calling GetClientsStatusClientID '{0}'", clientID );
            try
            {
                return m_serverRemoteMessenger.GetClientsStatus( clientID );
            }
            catch ( Exception ex )
            {
                throw new ServerException( "Get client status failed.", ex );
            }
        }

        public void SendAdherenceEngineMessage( AdherenceEngineMessage message )
        {
            try
            {
                m_serverRemoteMessenger.EnqueueAdherenceEngineMessage( message );
            }
            catch ( Exception ex )
            {
                throw new ServerException( "Send Adherence Engine Message failed.", ex );
            }
        }

        public void SendMessageFromEmployeePortal( EmployeePortalMessage message )
        {
            try
            {
                m_serverRemoteMessenger.EnqueueMessageFromEmployeePortal( message );
            }
            catch ( Exception ex )
            {
                throw new ServerException( "Send Employee Portal Message failed.", ex );
            }
        }

        public DateTime GetServerCurrentDateTime()
        {
            try
            {
                return m_serverRemoteMessenger.GetServerCurrentDateTime();
            }
            catch ( Exception ex )
            {
                throw new ServerException( "Get Server Current DateTime failed.", ex );
            }
        }

        public int GetNumberOfClients()
        {
            try
            {
                return m_serverRemoteMessenger.GetNumberOfClients();
            }
            catch ( Exception ex )
            {
                throw new ServerException( "Get number of clients failed.", ex );
            }
        }

		/// <summary>
		/// Starts the test thread for callers that want the retry loop without going through a
		/// connect; it does nothing if a thread was already started.
		/// </summary>
		public void TestConnectionIntermittently()
		{
			if ( !m_connectionTestThreadSpawned )
			{
				spawnIntermittentConnectionTestThread();
			}
		}

        /// <summary>
        /// This and the three handlers below forward CallbackServer events to the public events of
        /// the same name, skipping any event with no subscribers.
        /// </summary>
        private void m_callbackServer_ServerUpdateBroadcast( DataUpdate update )
        {
            if ( ServerUpdateBroadcast != null )
                ServerUpdateBroadcast( update );
        }

        private void m_callbackServer_SendChangesToDatabaseSignalled( System.Guid updateID )
        {
            Logger.Log( Level.Debug, new Token( c_WFSClientRemotingToken ), "In m_callbackServer_SendChangesToDatabaseSignalled updateID: {0}", updateID );

            if ( SendChangesToDatabaseSignalled != null )
            {
                Logger.Log( Level.Debug, new Token( c_WFSClientRemotingToken ), "SendChangesToDatabaseSignalled != null" );
                SendChangesToDatabaseSignalled( updateID );
            }
        }

        private void m_callbackServer_MessageFromEmployeePortal( EmployeePortalMessage message )
        {
            if ( MessageFromEmployeePortal != null )
                MessageFromEmployeePortal( message );
        }

        private void m_callbackServer_AdherenceEngineMessaged( AdherenceEngineMessage message )
        {
            if ( AdherenceEngineMessaged != null )
                AdherenceEngineMessaged( message );
        }

    }

    public class ServerException :Exception
    {
        public ServerException( string message, Exception innerException ):base( message, innerException )
        {
        }
    }
}
