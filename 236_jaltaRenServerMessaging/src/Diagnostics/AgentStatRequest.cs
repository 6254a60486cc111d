/*
 * Diagnostic request for one agent's statistics on a node, for the interval given by IntervalTime.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentStatRequest : RequestMessage
    {
        public AgentStatRequest(string agentId, int nodeId, DateTime intervalTime)
        {
            // Only the node id is validated, and negative values throw; agentId and intervalTime
            // pass through unchecked.
            if (nodeId < 0)
            {
                throw new ArgumentOutOfRangeException("nodeId");
            }

            AgentId = agentId;
            NodeId = nodeId;
            IntervalTime = intervalTime;
        }

        public int NodeId { get; set; }
        public string AgentId { get; set; }

        public DateTime IntervalTime { get; set; }


    }
}
