/*
 * Reply to an origination request, carrying the outcome reason and, when assigned, the ID of the
 * new conversation.
 */
using System;

using Elderix.Routing.Workflow.Common.Telephony;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class OriginateConversationResponse : ServiceBusMessageResponse
    {
        /// <summary>
        /// A public field rather than a property; Json.NET serializes public fields as well.
        /// </summary>
        public OriginateResponseReason Reason;

        /// <summary>
        /// The constructor does not set this; the responder assigns it afterwards.
        /// </summary>
        public string NewConversationId { get; set; }

        public OriginateConversationResponse( Guid correlationId, string messageId, OriginateResponseReason reason )
            : base( correlationId, messageId, DateTimeOffset.Now )
        {
            Reason = reason;
            // Success is true only for the Success reason. Every other reason reports failure.
            Success = (reason == OriginateResponseReason.Success);
        }
    }
}
