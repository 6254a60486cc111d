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
        CancelHelpRequest,
        Normal = 10,
        Error = 11,
        Serviced = 12,
        AbandonedByAgent = 13,
        CompletedByAgent = 14,
        ConversationEnded = 15,
        ConversationNewAgentAllocated = 16,
        ConversationStateChanged = 17,
        OrphanConversation = 18,
        SilentMonitorEnded = 19,
        TransferOrConference = 20,
        Transferred = 21,
        Agent = 22,
    }
}
