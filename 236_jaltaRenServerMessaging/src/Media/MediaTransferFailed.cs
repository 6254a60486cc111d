/*
 * Bus event marking a failed media transfer; it carries only the base message ID and event time.
 */
using System;

namespace jaltaRen.Server.Messaging.Media
{
    [Serializable]
    public class MediaTransferFailed : ServiceBusMessage
    {
        public MediaTransferFailed(string messageId, DateTimeOffset eventTime)
            : base(messageId, eventTime)
        {
        }
    }
}
