/*
 * Bus event marking a completed media transfer; it carries only the base message ID and event
 * time.
 */
using System;

namespace jaltaRen.Server.Messaging.Media
{
    [Serializable]
    public class MediaTransferred : ServiceBusMessage
    {
        public MediaTransferred(string messageId, DateTimeOffset eventTime)
            : base(messageId, eventTime)
        {
        }
    }
}
