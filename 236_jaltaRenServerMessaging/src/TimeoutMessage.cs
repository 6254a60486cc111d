/*
 * Message signalling a timeout for the exchange whose correlation ID the caller passes in. It
 * implements CorrelatedBy<Guid> itself and does not inherit a generated ID.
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
    public class TimeoutMessage : ServiceBusMessage, CorrelatedBy<Guid>
    {
        public TimeoutMessage( Guid correlationId, string messageId, DateTimeOffset eventTime )
            : base( messageId, eventTime )
        {
            CorrelationId = correlationId;
        }

        public Guid CorrelationId { get; set; }
    }
}
