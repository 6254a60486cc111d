/*
 * Acknowledgement of an offer to an agent. It implements CorrelatedBy<Guid> directly on a
 * ServiceBusMessage, so the caller supplies the correlation ID of the offer it answers and no new
 * one is generated.
 */
using System;

using MassTransit;

using Newtonsoft.Json;

using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class OfferToAgentAck : ServiceBusMessage, CorrelatedBy<Guid>
    {
        public OfferToAgentAck( Guid correlationId, string messageId, Guid agentId, DateTimeOffset eventTime )
            : base( messageId, eventTime )
        {
            CorrelationId = correlationId;
            AgentId = agentId;
        }

        public Guid CorrelationId { get; set; }
        public Guid AgentId { get; set; }
    }
}
