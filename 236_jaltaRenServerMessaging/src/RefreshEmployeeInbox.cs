/*
 * Bus event asking for an employee inbox refresh. The conversation ID doubles as the message ID,
 * and the event is stamped with the current UTC time.
 */
using System;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class RefreshEmployeeInbox : ServiceBusMessage
    {
        public RefreshEmployeeInbox(string conversationId) :base(conversationId, DateTimeOffset.UtcNow)
        {
            this.ConversationId = conversationId;
        }

        public string ConversationId { get; set; }
    }
}
