/*
 * Diagnostic request for an agent's state on a node. It is also the base of
 * ClearAgentStateRequest, which reuses its check that rejects negative node ids.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentStateRequest : RequestMessage
    {
        public AgentStateRequest(string agentId, int nodeId)
        {
            if (nodeId < 0)
            {
                throw new ArgumentOutOfRangeException("nodeId");
            }

            AgentId = agentId;
            NodeId = nodeId;
        }

        public string AgentId { get; set; }
        public int NodeId { get; set; }
    }
}
