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
        // The store's other folders, as the migrators (074, 267, 357) read them from a message's folder name.
        Archive, All, global_Inbox, OpenWork, Spam, Work, QAFail, TransferQueue, AssignedDrafts,
        DraftAttachments, DraftAttachmentsInlineContent, DraftEmailImages, DraftSmsWebImages, DraftSmsImages, SmsInlineWebImages,
        ChatSentItems, ChatActive, ChatWaiting, ChatMissed, FilteredEmailSentItems,
        ArchivedSent, ArchivedChatReplies, ArchivedPendingReplies,
        Abandoned = 48,
        Active = 49,
        Completed = 50,
        ContactNotFound = 51,
        Failed = 52,
        Fatal = 53,
        FolderName_IngressClosed = 54,
        History = 55,
        InboxSystem = 56,
        Unresolved = 57,
    }
}
