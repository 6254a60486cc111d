namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// How an item left the contact centre, as a conversation's OutboundType property records it.
    /// </summary>
    public enum OutboundTypes
    {
        ReplyEmail,
    }
}
