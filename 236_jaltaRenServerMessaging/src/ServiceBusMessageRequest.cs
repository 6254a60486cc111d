/*
 * Base for requests that expect a correlated reply. Each construction draws a new Guid, which
 * BusHelper's response filter compares against the reply's CorrelationId.
 */
using System;

using MassTransit;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public abstract class ServiceBusMessageRequest : ServiceBusMessage, CorrelatedBy<Guid>
    {
        protected ServiceBusMessageRequest( string messageId, DateTimeOffset eventTime )
            : base( messageId, eventTime )
        {
            CorrelationId = Guid.NewGuid();
        }

        public Guid CorrelationId { get; set; }
    }
}
