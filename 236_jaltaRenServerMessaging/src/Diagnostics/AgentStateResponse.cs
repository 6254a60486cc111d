/*
 * Reply listing agents; the Agents list stays null until the responder assigns one.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class AgentStateResponse : ResponseMessage
    {
        public AgentStateResponse(Guid correlationId) : base(correlationId)
        {

        }

        public List<Agent> Agents { get; set; }
    }
}
