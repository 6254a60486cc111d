namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// The state of a conversation as the API shows it: the real-time states of a live
    /// conversation (Active split into Acd and NonAcd), the queue outcomes of a call, and the
    /// states of a message conversation by its folder.
    /// </summary>
    public enum ConversationState
    {
        Unknown,
        Offered,
        Held,
        Acd,
        NonAcd,
        WorkTimer,
        Ended,
        Abandoned,
        Queued,
        ExitedQueue,
        WaitingResponse,
        Draft,
        InboxFailed,
        InboxFailedReply
    }
}
