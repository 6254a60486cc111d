using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A new conversation (in a new case) that the employee creates and transfers at once to a queue
    /// (EmployeeController's create-and-transfer route).
    /// </summary>
    public class CreateConversationModel
    {
        /// <summary>
        /// The media type of the new conversation (a MediaType name, e.g. "Email").
        /// </summary>
        public string MediaType { get; set; }

        /// <summary>
        /// The subject of the new conversation.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// The queue the conversation is transferred to (its name, reporting number, ID or dialable).
        /// </summary>
        public string Destination { get; set; }

        /// <summary>
        /// Tags handed on to the transfer (a continuity tag; "ShareDispositionCodes").
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> Tags { get; set; }
    }
}
