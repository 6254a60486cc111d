/*
 * Diagnostic request to clear one agent's interval data on a node for the given interval time.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ClearAgentIntervalRequest : RequestMessage
    {
        public ClearAgentIntervalRequest(string agentId, int nodeId, DateTime intervalTime)
        {
            // Negative node ids throw; agentId and intervalTime are accepted as given.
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
