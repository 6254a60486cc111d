/*
 * Implements IDeviceControlHandler by forwarding each call to a client held by a
 * RealTimeClientWrapper. Agent, group, make-busy, do-not-disturb, login, work-timer and
 * classification calls go to its DeviceControlClient, conversation picking goes to its
 * MultiMediaControlClient, and conversation details go to its CallDetailsClient. Each method
 * returns that client's ClientMsg unchanged, adding nothing beyond argument reordering and one
 * null default, so all results and errors come from the clients.
 */
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common.Logging;
using System;
using jaltaRen.RTStream;

namespace jaltaRen.Application.Data.RealTime.Commands
{
    internal class DeviceControlWrapper : IDeviceControlHandler
    {
        /// <summary>
        /// Supplied by the creator and never disposed here; each call reads the client property
        /// afresh rather than caching it.
        /// </summary>
        private readonly RealTimeClientWrapper mRealTimeClient;

        public DeviceControlWrapper(RealTimeClientWrapper realTimeClient)
        {
            mRealTimeClient = realTimeClient;
        }

        public ClientMsg JoinAgentGroups(Guid agentId, string agentExtension, string[] agentGroupDialables, string invokerDialable)
        {
            return mRealTimeClient.DeviceControlClient.DeviceJoinGroups(agentId, agentExtension, agentGroupDialables, invokerDialable);
        }

        public ClientMsg LeaveAgentGroups(Guid agentId, string agentExtension, string[] agentGroupDialables, string invokerDialable)
        {
            return mRealTimeClient.DeviceControlClient.DeviceLeaveGroups(agentId, agentExtension, agentGroupDialables, invokerDialable);
        }

        public ClientMsg SetAgentMakeBusy(Guid agentId, string agentExtension, string makeBusyCode, string caller = null)
        {
            return mRealTimeClient.DeviceControlClient.AgentSetMKB(agentId, agentExtension, makeBusyCode, caller);
        }

        public ClientMsg RemoveAgentMakeBusy(Guid agentId, string agentExtension, string caller = null)
        {
            return mRealTimeClient.DeviceControlClient.AgentRemMKB(agentId, agentExtension, caller);
        }

        public ClientMsg SetAgentDoNotDisturb(Guid agentId, string agentExtension, string dndCode, string notes, string caller = null)
        {
            return mRealTimeClient.DeviceControlClient.AgentSetDND(agentId, agentExtension, dndCode, notes, caller);
        }

        public ClientMsg RemoveAgentDoNotDisturb(Guid agentId, string agentExtension, string caller = null)
        {
            return mRealTimeClient.DeviceControlClient.AgentRemDND(agentId, agentExtension, caller);
        }

        /// <summary>
        /// A null extension is sent as an empty string, the pin is passed as given, and the
        /// client's last argument is always null.
        /// </summary>
        public ClientMsg LoginAgent(Guid agentId, string extension = null, string pin = null)
        {
            return mRealTimeClient.DeviceControlClient.AgentLogin(agentId, extension ?? string.Empty, pin, null);
        }

        public ClientMsg LoginExternalAgent(Guid agentId)
        {
            return mRealTimeClient.DeviceControlClient.ExternalAgentLogin(agentId);
        }

        public ClientMsg LogoutAgent(Guid agentId, string extension)
        {
            return mRealTimeClient.DeviceControlClient.AgentLogout(agentId, extension);
        }

        /// <summary>
        /// The client takes the agent id first, so the two arguments are swapped here.
        /// </summary>
        public ClientMsg PickConversation(string conversationId, Guid agentId)
        {
            return mRealTimeClient.MultiMediaControlClient.Pick(agentId, conversationId);
        }

        public ClientMsg CancelWorkTimer(Guid employeeId)
        {
            return mRealTimeClient.DeviceControlClient.EmployeeCancelWorkTimer(employeeId);
        }

        /// <summary>
        /// When forwarded, globalCallId moves from fifth place to last while the other values keep
        /// their relative order; because all of these are strings, the compiler would not catch a
        /// mix-up.
        /// </summary>
        public ClientMsg AddConversationDetails(DateTime callStartedTime, Guid mediaServerId, string extensionDialable, string mitaiCallId, string globalCallId, string detailName, string detailValue)
        {
            return mRealTimeClient.CallDetailsClient.AddClientCallDetail(callStartedTime, mediaServerId, extensionDialable, mitaiCallId, detailName, detailValue, globalCallId);
        }

        public ClientMsg EnterClassificationCode(Guid agentId, string agentExtension, string classificationCode)
        {
            return mRealTimeClient.DeviceControlClient.AgentAddClassificationCode(agentId, agentExtension, classificationCode);
        }
    }
}
