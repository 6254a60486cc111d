using System.Collections.Generic;
using Elderix.Routing.Common.Elasticsearch;

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// The body of a request to originate a conversation of the given type from one address to
    /// another.
    /// </summary>
    public class ConversationRequestModel
    {
        public string To { get; set; }
        public string From { get; set; }
        public string FromName { get; set; }
        public string Subject { get; set; }
        public string RelatedConversationId { get; set; }
        public ConversationRequestType Type { get; set; }
        /// <summary>The id of the case the conversation belongs to; empty for none.</summary>
        public string Case { get; set; }
        /// <summary>The contacts of the other party, as the directory search found them.</summary>
        public List<LightDirectoryEntryModel> LightDirectoryEntryModels { get; set; }
    }
}
