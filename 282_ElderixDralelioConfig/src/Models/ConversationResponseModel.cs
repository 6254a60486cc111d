using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// The answer of a conversation action (IConversationControl): why it ended as it did and, for an
    /// originate, the new conversation's id (empty when none was made).
    /// </summary>
    public class ConversationResponseModel
    {
        public OriginateResponseReason Reason { get; set; }
        public string NewConversationId { get; set; }
    }
}
