/*
 * Reply to a conferencing request with no fields beyond the base; the correlation ID passed in
 * must match the request's.
 */
using System;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemConferencingResponse : ServiceBusMessageResponse
    {
        public WorkItemConferencingResponse( Guid correlationId, string messageId, DateTimeOffset eventTime )
            : base( correlationId, messageId, eventTime )
        {
        }
    }
}
