/*
 * Declares the service-side contract for the connector as plain synchronous operations, each
 * answering before the caller continues. Every operation lists ServiceFault as a fault contract,
 * so errors can cross the wire as typed faults rather than generic communication failures. The
 * operations cover agent registration, ACD availability, group membership, DND and make-busy
 * states, call redirection, queue DND, a keep-alive pulse and supervisor silent-monitoring
 * controls.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace jaltaRen.Framework.Oranda.Communications.ConnectorContract.Server
{
    [ServiceContract]
    public interface IOrandaConnectorContract
    {
        /// <summary>
        /// IsOneWay false makes even a void operation send a reply, which is what lets a
        /// ServiceFault reach the caller. AsyncPattern false means the service implements this
        /// operation directly rather than as a Begin/End pair.
        /// </summary>
        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void Register(string agentID);

        /// <summary>
        /// Unlike Register, this takes no agent ID, so nothing in the request names which agent to
        /// drop.
        /// </summary>
        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void Unregister();

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentSetAvailableAcd(string agentID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentSetUnavailableAcd(string agentID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentJoinGroup(string agentID, string agentGroup);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentLeaveGroup(string agentID, string agentGroup);

        /// <summary>
        /// The DND code is an integer, while the make-busy code in AgentSetMakeBusy is a string.
        /// </summary>
        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentSetDnd(string agentID, int code);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentRemoveDnd(string agentID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentSetMakeBusy(string agentID, string code);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentRemoveMakeBusy(string agentID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void AgentCancelWorktimer(string agentID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void RedirectCall(string callID, string source, string destination);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void PathSetDnd(string queueID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void PathRemoveDnd(string queueID);

        /// <summary>
        /// This is the one operation with a return value: an array of the names of the groups the
        /// agent has joined.
        /// </summary>
        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        string[] AgentGetJoinedAgentGroups(string agentID);

        /// <summary>
        /// Like Unregister, this takes no arguments; a successful return is itself the answer.
        /// </summary>
        [FaultContract(typeof(ServiceFault))]
        [OperationContract(IsOneWay = false, AsyncPattern = false)]
        void Pulse();

        /// <summary>
        /// From here on the attribute uses its defaults, which are also request-reply and
        /// synchronous, so these operations behave like the ones above.
        /// </summary>
        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void TagForSilentMonitor(string supervisorID, string targetDeviceID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void UntagForSilentMonitor(string supervisorID, string targetDeviceID);

        /// <summary>
        /// Whisper and Barge are keyed by a silent-monitor call ID rather than by a supervisor or a
        /// device.
        /// </summary>
        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void Whisper(string silentMonitorCallID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void Barge(string silentMonitorCallID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void PauseSilentMonitorHunting(string supervisorID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void ResumeSilentMonitorHunting(string supervisorID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void NextSilentMonitorSession(string supervisorID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void PreviousSilentMonitorSession(string supervisorID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void UntagAllForSilentMonitor(string supervisorID);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void RequestHelp(string agentID, string preferredExpert);

        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void TransferAcdCall(string agentID, string destination);

        /// <summary>
        /// Takes the same supervisor and target device pair as TagForSilentMonitor.
        /// </summary>
        [FaultContract(typeof(ServiceFault))]
        [OperationContract()]
        void SilentMonitorActiveCall(string supervisorID, string targetDeviceID);
    }
}
