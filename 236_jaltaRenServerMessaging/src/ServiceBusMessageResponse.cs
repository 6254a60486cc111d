/*
 * Base for replies. The caller passes the request's CorrelationId, and TimedOut, Success and
 * Exception report the outcome; BusHelper fills these on timeout or failure.
 */
using System;

using MassTransit;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public abstract class ServiceBusMessageResponse : ServiceBusMessage, CorrelatedBy<Guid>
    {
        protected ServiceBusMessageResponse( Guid correlationId, string messageId, DateTimeOffset eventTime )
            : base( messageId, eventTime )
        {
            CorrelationId = correlationId;
        }

        public bool TimedOut { get; set; }

        public bool Success { get; set; }

        public Exception Exception { get; set; }

        public Guid CorrelationId { get; set; }
    }
}
