/*
 * Declares the client kinds and the remoting contract between clients and the server. The four
 * delegates give the callback shapes: one for data-update broadcasts, one for the database-send
 * signal keyed by update ID, and one each for adherence-engine and employee-portal messages.
 * UpdateParameters bundles what EnqueueClientUpdate needs. In IServerRemoteMessenger, subscribe
 * and unsubscribe calls come in pairs keyed by client ID, and enqueue methods sit beside matching
 * events.
 */
using System;
using System.Collections.Generic;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting
{
    public enum ClientType
    {
        /// <summary>
        /// Sits outside the zero-based run of known kinds, so a default or unset value can be told
        /// apart from CCSClient.
        /// </summary>
        Unknown = -1,
        CCSClient = 0,
        CCC = 1,
        AdherenceEngine = 2,
        EmployeePortal = 3,
        Monitor = 4,
        Wfs = 5,
        Wfm = 6,
        ClientManager = 7,
    }
}

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    public delegate void ServerUpdateBroadcastHandler(DataUpdate update);
    public delegate void SendChangesToDatabaseSignalledHandler(Guid updateID);
    public delegate void AdherenceEngineMessageHandler(AdherenceEngineMessage message);
    public delegate void MessageFromEmployeePortalHandler(EmployeePortalMessage message);

    /// <summary>
    /// Marked serializable so the struct can be copied by value across the remoting boundary.
    /// </summary>
    [Serializable]
    public struct UpdateParameters
    {
        public Guid UpdateID;
        public Guid ClientID;
        /// <summary>
        /// The unit is milliseconds.
        /// </summary>
        public int TimeoutMilliseconds;
    }

    public interface IServerRemoteMessenger
    {
        void TestServerConnection(string machineName, string message);
        /// <summary>
        /// Unlike the overload above, this one returns a bool and also carries the caller's client
        /// ID.
        /// </summary>
        bool TestServerConnection(string machineName, string message, Guid clientID);

        void SubscribeToServerUpdateBroadcast(Guid clientID, ServerUpdateBroadcastHandler handler);
        /// <summary>
        /// Takes only the client ID, so that ID alone identifies the subscription to remove.
        /// </summary>
        void UnsubscribeToServerUpdateBroadcast(Guid clientID);

        void SubscribeToSendChangesToDatabaseSignalled(Guid clientID, SendChangesToDatabaseSignalledHandler handler);
        void UnsubscribeToSendChangesToDatabaseSignalled(Guid clientID);

        void EnqueueClientUpdate(UpdateParameters updateParams);
        void BroadcastClientUpdate(DataUpdate update);

        /// <summary>
        /// Takes a list of client IDs and gives back a single bool for the whole list.
        /// </summary>
        bool GetClientsStatus(List<Guid> ClientID);

        event SendChangesToDatabaseSignalledHandler SendChangesToDatabaseSignalled;

        void EnqueueAdherenceEngineMessage(AdherenceEngineMessage message);
        event AdherenceEngineMessageHandler AdherenceEngineMessaged;

        event MessageFromEmployeePortalHandler MessageFromEmployeePortal;
        void EnqueueMessageFromEmployeePortal(EmployeePortalMessage message);

        DateTime GetServerCurrentDateTime();

        int GetNumberOfClients();
    }
}
