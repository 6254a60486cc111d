/*
 * Bus event for a native phone action on a work item. The conversation ID serves as the message
 * ID, and the UTC time at construction serves as the event time.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemNativePhoneMessage : ServiceBusMessage
    {
        /// <summary>
        /// CallIds keeps the caller's list reference and is null when omitted; the GUID defaults to
        /// Guid.Empty when not supplied.
        /// </summary>
        public WorkItemNativePhoneMessage(string conversationId, string receivingAgentKey, string phoneAction, List<string> callIds = null, Guid agtPkeyReceivedNativeRetrievedEvt = default(Guid))
            : base(conversationId, DateTimeOffset.UtcNow)
        {
            this.PhoneAction = phoneAction;
            this.ReceivingAgtId = receivingAgentKey;
            this.CallIds = callIds;
            this.AgtPkeyReceivedNativeRetrievedEvt = agtPkeyReceivedNativeRetrievedEvt;
        }

        public string PhoneAction { get; set; }
        public string ReceivingAgtId { get; set; }
        public List<string> CallIds { get; set; }
        public Guid AgtPkeyReceivedNativeRetrievedEvt { get; set; }
    }
}
