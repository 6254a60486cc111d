namespace JalreNo.Chat.Generated.Model
{
    /// <summary>
    /// CloudLink chat model, written from its callers: only the members they use.
    /// </summary>
    public class ParticipantCollection
    {
        public ParticipantCollectionEmbedded Embedded { get; set; }

        public ChatCollectionLinks Links { get; set; }

        public int? Count { get; set; }
    }
}
