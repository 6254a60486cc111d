/*
 * Reply to an agent group request, matched to it by correlation id; AgentGroups starts as an empty
 * list.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentGroupStateResponse : ResponseMessage
    {
        public AgentGroupStateResponse(Guid correlationId) : base(correlationId)
        {
            AgentGroups = new List<AgentGroup>();
        }

        public List<AgentGroup> AgentGroups { get; set; }
    }
}
