namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// The kinds of entry that an agent's answer adds to a message (RebexEmail.AddMessageEntry): a reply to all with its
    /// note (no reply needed) or junk.
    /// </summary>
    public enum MessageEntryType
    {
        ReplyAll,
        Junk
    }
}
