/*
 * Agent state request with an added ForceClear flag; node id validation comes from the
 * AgentStateRequest constructor it calls.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class ClearAgentStateRequest : AgentStateRequest
    {
        public bool ForceClear { get; set; }
        public ClearAgentStateRequest(string agentId, int nodeId, bool forceClear) : base (agentId, nodeId)
        {
            ForceClear = forceClear;
        }
    }
}
