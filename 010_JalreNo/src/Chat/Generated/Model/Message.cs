namespace JalreNo.Chat.Generated.Model
{
    /// <summary>
    /// CloudLink chat model, written from its callers: only the members they use.
    /// </summary>
    public class Message
    {
        public string MessageId { get; set; }

        public string ConversationId { get; set; }

        public string CreatedBy { get; set; }

        public string Body { get; set; }

        public string ContentType { get; set; }

        public string FallbackText { get; set; }

        public System.DateTime? CreatedOn { get; set; }
    }
}
