/*
 * Declares the client view of the connector service using the asynchronous Begin/End pattern, so a
 * request such as joining a group or redirecting a call does not block the caller. Each Begin
 * method sends the request and returns an IAsyncResult at once. The caller later hands that same
 * object to the matching End method, which completes the call, returns any result and rethrows any
 * fault raised by the service.
 */
using System;
using System.ServiceModel;

namespace jaltaRen.Framework.Oranda.Communications.ConnectorContract.Client
{
    /// <summary>
    /// CLIENT SIDE
    /// Represents all the asychronous operations available to perform on the OrandaConnectorContract Server 
    /// </summary>
    [ServiceContract]
    public interface IOrandaConnectorContract
    {
        #region Assynchronous Operations

        /// <summary>
        /// With AsyncPattern set, WCF pairs this method with EndRegister by name and treats the two
        /// as one operation named Register.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginRegister(string agentID, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginUnregister(AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentSetAvailableAcd(string agentID, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentSetUnavailableAcd(string agentID, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentJoinGroup(string agentID, string agentGroup, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentLeaveGroup(string agentID, string agentGroup, AsyncCallback callback, object asyncState);


        /// <summary>
        /// The DND code is sent as an integer, while the make-busy code below is a string; each
        /// type must match the service operation it maps to.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentSetDnd(string agentID, int code, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentRemoveDnd(string agentID, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentSetMakeBusy(string agentID, string code, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentRemoveMakeBusy(string agentID, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginCancelWorktimer(string agentID, AsyncCallback callback, object asyncState);


        /// <summary>
        /// Takes three string identifiers: the call, its source and its destination.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginRedirectCall(string callID, string source, string destination, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginPathSetDnd(string queueID, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginPathRemoveDnd(string queueID, AsyncCallback callback, object asyncState);


        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginAgentGetJoinedAgentGroups(string agentID, AsyncCallback callback, object asyncState);


        /// <summary>
        /// Carries no data beyond the callback and state; a normal return from EndPulse shows that
        /// the service answered.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginPulse(AsyncCallback callback, object asyncState);


        /// <summary>
        /// End methods carry no OperationContract attribute because WCF finds each one through its
        /// Begin partner. Calling an End method blocks until the reply arrives, and each
        /// IAsyncResult should be ended once, by the End method that matches its Begin.
        /// </summary>
        void EndRegister(IAsyncResult result);


        void EndUnregister(IAsyncResult result);


        void EndAgentSetAvailableAcd(IAsyncResult result);


        void EndAgentSetUnavailableAcd(IAsyncResult result);


        void EndAgentJoinGroup(IAsyncResult result);


        void EndAgentLeaveGroup(IAsyncResult result);


        void EndAgentSetDnd(IAsyncResult result);


        void EndAgentRemoveDnd(IAsyncResult result);


        void EndAgentSetMakeBusy(IAsyncResult result);


        void EndAgentRemoveMakeBusy(IAsyncResult result);


        void EndCancelWorktimer(IAsyncResult result);


        void EndRedirectCall(IAsyncResult result);


        void EndPathSetDnd(IAsyncResult result);


        void EndPathRemoveDnd(IAsyncResult result);


        /// <summary>
        /// This is the only End method with a return value: the names of the groups the agent has
        /// joined, as sent back by the service.
        /// </summary>
        string[] EndAgentGetJoinedAgentGroups(IAsyncResult result);


        void EndPulse(IAsyncResult result);

        #endregion
    }
}
