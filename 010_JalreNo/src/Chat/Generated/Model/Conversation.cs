namespace JalreNo.Chat.Generated.Model
{
    /// <summary>
    /// CloudLink chat model, written from its callers: only the members they use.
    /// </summary>
    public class Conversation
    {
        public System.DateTime? ModifiedOn { get; set; }

        public string ConversationId { get; set; }

        public string CreatedBy { get; set; }

        public ConversationEmbedded Embedded { get; set; }
    }

    public class ConversationEmbedded
    {
        public ParticipantCollection Participants { get; set; }
    }
}
