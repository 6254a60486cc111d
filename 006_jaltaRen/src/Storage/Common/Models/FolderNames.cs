namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// All the values are implicit, with Inbox as 0. Reordering the members changes which number
    /// each folder has.
    /// </summary>
    public enum FolderNames
    {
        Inbox,
        Handled,
        Closed = Handled, // 060/222/141/192's name of the handled folder
        Hold,
        Junk,
        NoReply,
        Outbox,
        Sent,
        SystemInbox,
        FailedRoute,
        Temp, // used to store quarantined drafts
        Ringing,
        InQueue,
        Draft,
        DraftBox = Draft, // 060 ViewEmail's name
        NewDraft,
        InboxDraft,
        ForwardDraft,
        HoldDraft,
        InactiveDraft,
        UnsentDraft,
        EmailUnsentDraft,
        EmailTrash,
        RelevantReadEmail,
        IrrelevantReadEmail,
        DeletedEmail,
        Open = 24, // folder of open media items that can be replied to (060 ViewOpenMedia)
        SentItems = Sent,
        Drafts = Draft,
        Deleted = DeletedEmail,
        FailedTransfers = FailedRoute,
        FailedTransferInsertionToQueue = FailedRoute, Routing = FailedRoute, // 192 WorkflowProvider's names
    }
}
