/*
 * Receives the server's callbacks for one client and turns them into local events. In its
 * constructor it subscribes with the server according to the client type. ServerUpdateBroadcast
 * and SendChangesToDatabaseSignalled use id-keyed subscribe calls, while portal and adherence
 * messages attach handlers directly to remote events. Dispose undoes the same subscriptions.
 * Because the class derives from MarshalByRefObject, the server calls back into this instance
 * through the client's TCP channel.
 */
using System;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
     public sealed class CallbackServer : MarshalByRefObject
    {
         private IServerRemoteMessenger m_serverRemoteMessenger;
         private Guid m_clientID = Guid.Empty;
         private ClientType m_clientType;
         private const string c_WFSClientRemotingToken = "jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects.CallbackServer";

         public event SendChangesToDatabaseSignalledHandler SendChangesToDatabaseSignalled;
         public event ServerUpdateBroadcastHandler ServerUpdateBroadcast;
         public event AdherenceEngineMessageHandler AdherenceEngineMessaged;
         public event MessageFromEmployeePortalHandler MessageFromEmployeePortal;

         /// <summary>
         /// If any subscribe call throws, construction fails and no instance is returned to the
         /// caller.
         /// </summary>
         public CallbackServer( ClientType clientType, Guid clientID, IServerRemoteMessenger serverRemoteMessenger )
        {
            m_clientID = clientID;
            m_clientType = clientType;

            Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "CallbackServer Constructor:  Subscribing client, ClientID '{0}', ClientType '{1}'", clientID, clientType );
            if ( clientType == ClientType.CCC ||
                clientType == ClientType.CCSClient ||
                clientType == ClientType.EmployeePortal )
            {
                // CCC, CCSClient and EmployeePortal receive broadcasts under their client id.
                serverRemoteMessenger.SubscribeToServerUpdateBroadcast( m_clientID, new ServerUpdateBroadcastHandler( serverRemoteMessenger_ServerUpdateBroadcast ) );
            }

            if ( clientType == ClientType.CCSClient )
            {
                // Only CCSClient receives database-send signals and employee-portal messages.
                serverRemoteMessenger.SubscribeToSendChangesToDatabaseSignalled( m_clientID, serverRemoteMessenger_SendChangesToDatabaseSignalled );
                serverRemoteMessenger.MessageFromEmployeePortal += new MessageFromEmployeePortalHandler( serverRemoteMessenger_MessageFromEmployeePortal );
            }

            if ( clientType == ClientType.AdherenceEngine )
            {
                serverRemoteMessenger.AdherenceEngineMessaged += new AdherenceEngineMessageHandler( serverRemoteMessenger_AdherenceEngineMessaged );
                Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "CallbackServer Constructor:  Subscribed remote event AdherenceEngineMessaged, ClientID '{0}', ClientType '{1}'", clientID, clientType );
            }

            // Stored last, only after every subscription succeeded; Dispose needs it to
            // unsubscribe.
            m_serverRemoteMessenger = serverRemoteMessenger;
        }

         /// <summary>
         /// Mirrors the constructor's type checks, so each subscription made there is removed here.
         /// Errors are logged and not rethrown, so callers can always finish cleanup.
         /// </summary>
         public void Dispose()
         {
             Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "CallbackServer Dispose:  ClientID '{0}', ClientType '{1}'", m_clientID, m_clientType );

             try
             {
                 if ( m_clientType == ClientType.CCC ||
                     m_clientType == ClientType.CCSClient ||
                     m_clientType == ClientType.EmployeePortal )
                 {
                     m_serverRemoteMessenger.UnsubscribeToServerUpdateBroadcast( m_clientID );
                 }

                 if ( m_clientType == ClientType.CCSClient )
                 {
                     m_serverRemoteMessenger.UnsubscribeToSendChangesToDatabaseSignalled( m_clientID );
                     m_serverRemoteMessenger.MessageFromEmployeePortal -= new MessageFromEmployeePortalHandler( serverRemoteMessenger_MessageFromEmployeePortal );
                 }

                 if ( m_clientType == ClientType.AdherenceEngine )
                 {
                     m_serverRemoteMessenger.AdherenceEngineMessaged -= new AdherenceEngineMessageHandler( serverRemoteMessenger_AdherenceEngineMessaged );
                     Logger.Log( Level.Info, new Token( c_WFSClientRemotingToken ), "CallbackServer Dispose:  Unsubscribed remote event AdherenceEngineMessaged, ClientID '{0}', ClientType '{1}'", m_clientID, m_clientType );
                 }
             }
             catch ( Exception ex )
             {
                 Logger.Log( Level.Error, new Token( c_WFSClientRemotingToken ), ex.Message );
                 Logger.Log( Level.Error, new Token( c_WFSClientRemotingToken ), ex.StackTrace );
             }
         }

        /// <summary>
        /// Invoked by the server through remoting; each of these handlers re-raises the callback
        /// locally, where ClientRemoteMessenger forwards it again.
        /// </summary>
        public void serverRemoteMessenger_ServerUpdateBroadcast( DataUpdate update )
        {
            if ( ServerUpdateBroadcast != null )
                ServerUpdateBroadcast( update );
        }

        public void serverRemoteMessenger_SendChangesToDatabaseSignalled( Guid updateID )
        {
            if ( SendChangesToDatabaseSignalled != null )
                SendChangesToDatabaseSignalled( updateID );
        }

        public void serverRemoteMessenger_AdherenceEngineMessaged( AdherenceEngineMessage message )
        {
            if ( AdherenceEngineMessaged != null )
                AdherenceEngineMessaged( message );
        }

        public void serverRemoteMessenger_MessageFromEmployeePortal( EmployeePortalMessage message )
        {
            if ( MessageFromEmployeePortal != null )
                MessageFromEmployeePortal( message );
        }

        /// <summary>
        /// A null lease means the object never expires, so the server's reference to this callback
        /// stays valid for the whole connection.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            //never expires lease
            return null;
        }
    }
}
