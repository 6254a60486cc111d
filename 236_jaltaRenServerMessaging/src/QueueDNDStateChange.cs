using System;
using jaltaRen.Lookup;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Indicates When queue DND State is changed
    /// </summary>
    [Serializable]
    public class QueueDNDStateChange : ServiceBusMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="queueID"></param>
        /// <param name="isDND"></param>
        /// <param name="eventTime"></param>
        public QueueDNDStateChange(string messageID, Guid queueID, bool isDND, DateTimeOffset eventTime)
            : base(messageID, eventTime)
        {
            // Both values come from the constructor; the event time is supplied by the caller.
            QueueID = queueID;
            IsDND = isDND;
        }

        /// <summary>
        /// Id of Queue
        /// </summary>

        public Guid QueueID
        {
            get;
            set;
        }
        /// <summary>
        /// IsDND
        /// </summary>

        public bool IsDND
        {
            get;
            set;
        }
    }
}
