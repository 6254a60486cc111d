/*
 * Negative reply to an agent offer, carrying a reason. Like the acknowledgement, it takes its
 * correlation ID from the caller so that a subscriber can match it to the pending offer.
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
    public class OfferToAgentNack : ServiceBusMessage, CorrelatedBy<Guid>
    {
        public Guid CorrelationId { get; set; }
        public OfferToAgentNackReason Reason { get; set; }

        public OfferToAgentNack( Guid correlationId, string messageId, DateTimeOffset eventTime, OfferToAgentNackReason reason )
            : base( messageId, eventTime )
        {
            CorrelationId = correlationId;
            Reason = reason;
        }
    }
}
