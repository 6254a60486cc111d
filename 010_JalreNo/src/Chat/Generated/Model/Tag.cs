namespace JalreNo.Chat.Generated.Model
{
    /// <summary>
    /// CloudLink chat model, written from its callers: only the members they use.
    /// </summary>
    public class Tag
    {
        public string Id { get; set; }

        public string Value { get; set; }

        public string ConversationId { get; set; }

        public System.DateTime? CreatedOn { get; set; }

        public System.DateTime? ModifiedOn { get; set; }
    }
}
