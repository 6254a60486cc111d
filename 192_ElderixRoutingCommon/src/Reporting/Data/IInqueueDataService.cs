/*
 * Declares a WCF service contract for tracking in-queue calls. Calls are recorded by contact id
 * with their queue and server. Transferred calls are keyed by global call id, with the media
 * record held as a string, and pre-announced calls are also keyed by global call id. Most
 * operations are request-reply and return a bool, a count or a set of ids. SendSIPData is one-way,
 * so its caller gets nothing back and does not wait.
 */
namespace Elderix.Routing.Common.Reporting.Data
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ServiceModel;

    [ServiceContract]
    public interface IInqueueDataService
    {
        /// <summary>
        /// This event has no OperationContract, so WCF does not expose it and only the implementing
        /// object raises it.
        /// </summary>
        event EventHandler InQueueDataServerConnected;

        [OperationContract]
        bool ProcessCall(string contactId, string queue, string serverName);

        [OperationContract]
        bool CallExists(string contactId);

        [OperationContract]
        bool RemoveCall(string contactId);

        [OperationContract]
        bool RemoveAllCallsForQueue(string queue, string serverName);

        [OperationContract]
        bool AddTransferredCall(string globalCallId, string mediaRecord);

        [OperationContract]
        bool AddOrUpdateTransferredCall(string globalCallId, string mediaRecord);

        [OperationContract]
        bool RemoveTransferredCall(string globalCallId);

        [OperationContract]
        bool AddPreAnnounceCall(string globalCallId);

        [OperationContract]
        bool RemovePreAnnounceCall(string globalCallId);

        [OperationContract]
        string GetTransferredCallMediaRecord(string globalCallId);

        [OperationContract]
        int GetTotalPortInUseCount();

        [OperationContract]
        int GetTotalSIPSessionCount();

        [OperationContract(IsOneWay = true)]
        void SendSIPData(SIPDataEventArgs args);

        [OperationContract]
        int GetTotalSIPServerCount();

        [OperationContract]
        HashSet<string> GetAllCallsIdsForCall(string callId);

        [OperationContract]
        void UpdateHPiQPort(HPiQArgs args);

        [OperationContract]
        bool AvailableHPiQPorts(int nodeId, string callID);
    }
}
