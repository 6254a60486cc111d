using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// A conversation to move from its case to a new, empty case (EmployeeController's move route).
    /// </summary>
    public class MoveConversationModel
    {
        /// <summary>
        /// The conversation to move.
        /// </summary>
        public string ConversationId { get; set; }

        /// <summary>
        /// The conversation's media type (a MediaType name); empty takes the conversation's own.
        /// </summary>
        public string MediaType { get; set; }

        /// <summary>
        /// "MediaType", "NewCaseId", "WaitTillChangeIsCommitted", "SourceCaseCreatedOn", "DestinationCaseCreatedOn",
        /// "ConversationCreatedOn".
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> Tags { get; set; }
    }
}
