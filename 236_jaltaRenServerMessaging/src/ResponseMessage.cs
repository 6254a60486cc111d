/*
 * Base for correlated replies. The caller supplies the correlation ID so that it matches the
 * request; the reply carries success and exception fields.
 */
using System;

using MassTransit;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public abstract class ResponseMessage : CorrelatedBy<Guid>
    {
        public ResponseMessage( Guid correlationId )
        {
            CorrelationId = correlationId;
        }

        public Guid CorrelationId { get; set; }

        public bool Success { get; set; }

        public Exception Exception { get; set; }
    }
}
