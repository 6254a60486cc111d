using System;
using MassTransit;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Responds to AcdLoginRequest
    /// </summary>
    [Serializable]
    public class AcdLoginResponse : CorrelatedBy<Guid>
    {
        /// <summary>  Response </summary>
        public AcdLoginResponseCodes Response { get; set; }
        /// <summary>  MediaServer </summary>
        public Guid MediaServer { get; set; }
        /// <summary>  AgentId </summary>
        public Guid AgentId { get; set; }

        /// <summary>  CorrelationId </summary>
        public Guid CorrelationId { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="mediaPkey"></param>
        /// <param name="agentId"></param>
        /// <param name="correlationId"></param>
        public AcdLoginResponse(AcdLoginResponseCodes rc, Guid mediaPkey, Guid agentId, Guid correlationId)
        {
            // All four values come from the constructor; CorrelationId is only set here because
            // its setter is private.
            Response = rc;
            MediaServer = mediaPkey;
            AgentId = agentId;
            CorrelationId = correlationId;
        }
    }
}
