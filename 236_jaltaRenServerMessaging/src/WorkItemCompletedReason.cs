namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Zero is Junk rather than an unknown value, so an item with no reason set reads as completed
    /// as Junk.
    /// </summary>
    public enum WorkItemCompletedReason
    {
        Junk = 0,
        NoReply,
        Responded,
        Abandoned,
        Stale,
        FileNotFound,
        ConversationNotFound,
        CallCleared,
        CompletedTransfer,
        CancelHelpRequest
    }
}
