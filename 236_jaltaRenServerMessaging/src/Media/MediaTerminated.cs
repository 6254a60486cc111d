/*
 * Bus event recording why a media session ended; the message ID and event time are passed on to
 * the ServiceBusMessage base.
 */
using System;
using jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.Server.Messaging.Media
{
    [Serializable]
    public class MediaTerminated : ServiceBusMessage
    {
        public MediaTerminated(string messageId, MediaTerminationReason terminationReason, DateTimeOffset eventTime)
            : base(messageId, eventTime)
        {
            this.TerminationReason = terminationReason;
        }

        /// <summary>
        /// How was the conversation terminated?
        /// </summary>
        public MediaTerminationReason TerminationReason { get; private set; }
    }
}
