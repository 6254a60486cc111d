/*
 * Base for correlated requests; each instance gets a new Guid as its CorrelationId when it is
 * constructed.
 */
using System;

using MassTransit;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public abstract class RequestMessage : CorrelatedBy<Guid>
    {
        protected RequestMessage()
        {
            CorrelationId = Guid.NewGuid();
        }

        public Guid CorrelationId { get; set; }
    }
}
