/*
 * Reply to an offer request with no fields beyond the base; the correlation ID passed in must
 * match the request's.
 */
using System;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemOfferResponse : ServiceBusMessageResponse
    {
        public WorkItemOfferResponse( Guid correlationId, string messageId, DateTimeOffset eventTime )
            : base( correlationId, messageId, eventTime )
        {
        }
    }
}
