using Nest;
using Newtonsoft.Json;
using jaltaRen.Storage.Common.Models;

namespace Sms.TestCommon
{
    /// <summary>
    /// Model representing an SMS conversation as it exists on disk.
    /// </summary>
    public class ConversationOnDisk
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConversationOnDisk"/> class.
        /// </summary>
        /// <param name="conversationId">The id of the conversation.</param>
        public ConversationOnDisk(string conversationId)
        {
            // The id is the only value set here. Body, SmsNumbers and Properties stay null until
            // they are filled in after reading from disk.
            ConversationId = conversationId;
        }

        /// <summary>
        /// The id of the conversation.
        /// </summary>
        public string ConversationId { get; set; }

        /// <summary>
        /// The body of the conversation retrieved from disk.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// The xml containing the numbers participating in the conversation.
        /// </summary>
        public string SmsNumbers { get; set; }

        /// <summary>
        /// Serialized properties of the conversation.
        /// </summary>
        public SearchResultsItem Properties { get; set; }
    }
}
