/*
 * Answers a callback save with no fields of its own. The constructor hands correlation ID, message
 * ID and event time straight to ServiceBusMessageResponse.
 */
using System;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class SaveCallbackResponse : ServiceBusMessageResponse
    {
        public SaveCallbackResponse(Guid correlationId, string messageId,
            DateTimeOffset eventTime)
            : base(correlationId, messageId, eventTime)
        {

        }
    }

}
