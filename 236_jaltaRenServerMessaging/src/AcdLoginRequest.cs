using System;
using MassTransit;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Starts a new ACD Login Session
    /// </summary>
    [Serializable]
    public class AcdLoginRequest : CorrelatedBy<Guid>
    {
        /// <summary>
        /// PKey corresponding to the media server
        /// </summary>

        public Guid MediaServer { get; set; }

        /// <summary>
        /// PKey corresponding the Agent Extension
        /// </summary>

        public Guid AgentId { get; set; }

        /// <summary>  CorrelationId </summary>
        public Guid CorrelationId { get; private set; }

        /// <summary>
        /// Cosntructor
        /// </summary>
        /// <param name="mediaPkey"></param>
        /// <param name="agentId"></param>
        /// <param name="correlationId"></param>
        public AcdLoginRequest(Guid mediaPkey, Guid agentId, Guid correlationId)
        {
            // CorrelationId has a private setter, so this constructor is the only place in the
            // shown code where it is assigned.
            MediaServer = mediaPkey;
            AgentId = agentId;
            CorrelationId = correlationId;
        }
    }
}
