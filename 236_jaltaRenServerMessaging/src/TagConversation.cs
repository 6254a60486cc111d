using System;

namespace jaltaRen.Server.Messaging
{

    /// <summary>
    /// Tags attached to a conversation
    /// </summary>
    [Serializable]
    public class TagConversation : ServiceBusMessage
    {
        /// <summary>
        /// Tags for the Convo
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> Tags { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="eventTime"></param>
        /// <param name="mTags"></param>
        public TagConversation(string messageID, DateTimeOffset eventTime, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> mTags) : base(messageID, eventTime)
        {
            // The sequence is stored as given, so a lazy sequence is evaluated only when read.
            Tags = mTags;
        }
    }
}
