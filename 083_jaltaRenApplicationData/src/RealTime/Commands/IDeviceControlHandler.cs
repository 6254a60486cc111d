/*
 * Declares device-level agent actions, each of which returns an RTStream ClientMsg rather than a
 * task or a CommandResult. Agents are named by Guid and, for most actions, also by an extension
 * string. Group membership uses an array of group dialables plus the invoker's dialable.
 */
using System;
using jaltaRen.RTStream;

namespace jaltaRen.Application.Data.RealTime.Commands
{
    public interface IDeviceControlHandler
    {
        /// <summary>
        /// Takes both a per-call id and a global call id, where
        /// ICommandController.AddConversationDetails takes a single conversation id.
        /// </summary>
        ClientMsg AddConversationDetails(DateTime callStartedTime, Guid mediaServerId, string extensionDialable, string mitaiCallId,
        string globalCallId, string detailName, string detailValue);
        ClientMsg JoinAgentGroups(Guid agentId, string agentExtension, string[] agentGroupDialables, string invokerDialable);
        ClientMsg LeaveAgentGroups(Guid agentId, string agentExtension, string[] agentGroupDialables, string invokerDialable);
        ClientMsg SetAgentMakeBusy(Guid agentId, string agentExtension, string makeBusyCode, string caller = null);
        ClientMsg SetAgentDoNotDisturb(Guid agentId, string agentExtension, string dndCode, string notes, string caller = null);
        ClientMsg RemoveAgentMakeBusy(Guid agentId, string agentExtension, string caller = null);
        ClientMsg RemoveAgentDoNotDisturb(Guid agentId, string agentExtension, string caller = null);
        ClientMsg LoginAgent(Guid agentId, string extension = null, string pin = null);
        ClientMsg LoginExternalAgent(Guid agentId);
        ClientMsg LogoutAgent(Guid agentId, string extension);
        ClientMsg PickConversation(string conversationId, Guid agentId);
        ClientMsg CancelWorkTimer(Guid employeeId);
        ClientMsg EnterClassificationCode(Guid agentId, string agentExtension, string classificationCode);
    }
}
