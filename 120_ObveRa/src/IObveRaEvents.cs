/*
 * Declares the callbacks the connection raises back to its host. They cover log lines, connection
 * and agent state, discovered codes and groups, and per-device call progress. Code discovery comes
 * in pairs: a Found callback gives a reporting code with its name, and a Stale callback gives the
 * reporting code alone.
 */
namespace ObveRa 
{
    public interface IObveRaEvents
    {
        void LogAdded(bool isError, string msg);
        void ConnectionStatusChanged(string state, string reason);
        void AgentIDFound(string agentID);
        void ExtensionFound(string extension); 
        void MKBCodeFound(string codeReporting, string codeName);
        void StaleMKBCodeFound(string codeReporting);
        void AccountCodeFound(string codeReporting, string codeName);
        void StaleAccountCodeFound(string codeReporting);
        void WrapUpCodeFound(string codeReporting, string codeName);
        void StaleWrapUpCodeFound(string codeReporting);
        void AgentStateChanged(string state, string eventState, sbyte ifMakeBusyThisIsTheReason);
        void MonitorChanged(string deviceDN, string state);
        void DeviceOutOfService(string deviceDN);
        /// <summary>
        /// Besides the caller's ANI and name, this carries the consultation caller's own ANI and
        /// name, the queue, and the same two wrap-up flags that YSQueue stores.
        /// </summary>
        void CallReceived(string deviceDN, string callID, string ani, string consultationCallerANI,
                          string dnis, string name, string consultationCallerName, string queue,
                          string collectedDigits, string cause, string callingDeviceDomain, bool isWrapUpCodeMandatory,
                          bool isWrapUpCodeCancellingWorktimer);
		void CallEstablished(string deviceDN, string callID, string cause, string connectedDeviceDN, string connectedDeviceDomain);
        void CallHeld(string deviceDN, string cause);
        void CallRetrieved(string deviceDN, string newCallID, string cause, string connectedDeviceDN);
        void CallEnded(string deviceDN, string callID, string cause, string eventState);
        void CallDelivered(string deviceDN, string callID, string cause, string deliveredTo);
        void CallTransferred(string deviceDN, string callID, string transferredTo);
        /// <summary>
        /// Conference members arrive as two strings, one of DNs and one of names, rather than as
        /// lists.
        /// </summary>
        void CallConferenced(string deviceDN, string callID, string cause, string conferenceMembersDNs, string conferenceMembersNames);
        void CallOriginated(string deviceDN, string callID, string cause);
        void CallFailed(string deviceDN, string callID, string cause);
        void CallQueued(string deviceDN, string callID, string cause);
        void CallDiverted(string deviceDN, string callID, string cause, string eventState);
        /// <summary>
        /// The device that dropped comes separately from the device the event is reported for.
        /// </summary>
        void DeviceDropped(string deviceDN, string callID, string cause, string droppedDeviceDN);
        void OtherAgentAvailabilityChanged(string deviceDN, string employeeName, bool isAvailable, string QueueOrAgentGroupName, string QueueOrAgentGroupReporting);
		void WatchedGroupFound(string groupReporting, string groupName);
		/// <summary>
		/// Unlike the other Stale callbacks, this one takes no argument naming what went stale.
		/// </summary>
		void StaleWatchedGroupFound();
    }
}
