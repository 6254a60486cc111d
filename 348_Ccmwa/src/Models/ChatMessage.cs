using System;

namespace Ccmwa.Models
{
    /// <summary>
    /// A message said in a room (the store's ChatMessages rows); SmsId is the SMS gateway's id of
    /// the text it came from, so an SMS delivered twice is said once (SmsMessageCommand).
    /// </summary>
    public class ChatMessage
    {
        public string Id { get; set; }
        public string Content { get; set; }
        public DateTimeOffset When { get; set; }
        public ChatUser User { get; set; }
        public ChatRoom Room { get; set; }
        public string SmsId { get; set; }
    }
}
