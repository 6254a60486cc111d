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
        public string Subject { get; set; }
        public string RelatedConversationId { get; set; }
        public ConversationRequestType Type { get; set; }
    }
}
