/*
 * Diagnostic request naming one agent group by id; the id is stored without validation.
 */
using System;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentGroupStateRequest : RequestMessage
    {
        public AgentGroupStateRequest(string agentGroupId)
        {
            AgentGroupId = agentGroupId;
        }

        public string AgentGroupId { get; set; }
    }
}
