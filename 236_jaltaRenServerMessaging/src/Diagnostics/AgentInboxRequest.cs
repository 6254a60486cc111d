/*
 * Diagnostic request for an agent's inbox on one node, filtered by an inbox state.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentInboxRequest : RequestMessage
    {
        public AgentInboxRequest(string agentId, int nodeId, AgentInboxState inboxState)
        {
            // Negative node ids throw at construction, while zero is accepted; agentId is not
            // checked.
            if (nodeId < 0)
            {
                throw new ArgumentOutOfRangeException("nodeId");
            }

            AgentId = agentId;
            NodeId = nodeId;
            InboxState = inboxState;
        }

        public string AgentId { get; set; }
        public int NodeId { get; set; }
        public AgentInboxState InboxState { get; set; }
    }
}
