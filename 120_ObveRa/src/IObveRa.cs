/*
 * Declares the commands a host can send to the telephony connection. These are connecting and
 * disconnecting, call control keyed by call ID, and agent settings such as MKB, do-not-disturb,
 * account and wrap-up codes.
 */
namespace ObveRa
{
    public interface IObveRa
    {
        /// <summary>
        /// Takes the server address, credentials, extension and one string of queues and agent
        /// groups, all in a single call.
        /// </summary>
        void Connect(bool isSoftphone, string zenvafenIp, string username, string password, string agentID, string extension, string registeredQueuesAndAgentGroups, bool isHotdeskingAgent);
        void Logout();
        void Disconnect();
        void AnswerCall(string callID);
        void EndCall(string callID);
		void HoldCall(string callID);
		void RetreiveCall(string callID);
        /// <summary>
        /// Consultation calls start and cancel against the ID of the existing call.
        /// </summary>
        void MakeConsultationCall(string callID, string numberToCall);
        void CancelConsultationCall(string callID);
        void TransferCall(string callID);
        void ConferenceCall(string callID);
        void SplitConferenceCall(string callID);
        void MakeCall(string numberToCall, string accountCode);
        void CampOnCall(string callID);
        void AlternateCall(string callID);
        void SetMKBStatus(string MKBCode, bool enable);
        void SetDNDStatus(bool enable);
        void SetAccountCode(string callID, string accountCode);
        void SetWrapUpCode(string wrapUpCode);
        void CancelWorktimer();
	}
}
