namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so Unknown is 0 and the default
    /// value; inserting or reordering members shifts every later value.
    /// </summary>
    public enum ConversationActionType
    {
        /// <summary>
        /// Invalid action
        /// </summary>
        Unknown,

        /// <summary>
        /// Accept the converastion.
        /// For chats, the conversation must have been offered and not yet accepted.
        /// For emails, the conversation must have been offered but not accepted, or
        /// be suspended or reject
        /// </summary>
        Accept,

        /// <summary>
        /// Accept the converastion if no other interatctions pending.
        /// </summary>
        AutoAnswer,

        /// <summary>
        /// Declines the converastion.
        /// This action is available for email conversations.
        /// </summary>
        Decline,

        /// <summary>
        /// Marks an email as spam.
        /// </summary>
        Junk,

        /// <summary>
        /// Mark a conversation as not requiring a reply.
        /// </summary>
        NoReply,

        /// <summary>
        /// Holds a voice call.
        /// </summary>
        Hold,

        /// <summary>
        /// Removes hold from a voice call.
        /// </summary>
        RemoveHold,

        /// <summary>
        /// Transfers a voice call.
        /// </summary>
        Transfer,

        /// <summary>
        /// Picks a call.
        /// </summary>
        /// <remarks>
        /// Used to pick an ACD call when two are ringing in simultanious failback state for TAPI.
        /// </remarks>
        Pick,

        /// <summary>
        /// Ends the converastion 
        /// </summary>
        End,

        /// <summary>
        /// Accepts a converastion and enters the account code at the same time.
        /// </summary>
        EnterAccountCode,

        /// <summary>
        /// Enters a classification code
        /// </summary>
        EnterClassificationCode,

        /// <summary>
        /// Tag a converastion.
        /// </summary>
        Tag,
        /// <summary>
        /// The members from here on have no comments of their own; their meaning rests on the names
        /// and on the code that handles them.
        /// </summary>
        Invite,
        ConferenceAction,
        Delete,
        Save,
        Send,
        Dtmf,
        Cancel,
        ConsultationCall,
        Forward,
        JunkFailed,
        Retry,
        Reroute,
        ChangeCase,
        EnhancedTransfer,
        CompleteTransfer,
        SwapHold,
        Preview,
        CancelRequestHelp,
        /// <summary>
        /// Like and UndoLike are a pair, and so are Warn and RemoveWarning, and LinkToTemplate and
        /// UnlinkTemplate; keep each pair together when handling them.
        /// </summary>
        Like, // Analysis thumbs up response
        UndoLike, // Analysis thumbs up reversal (undo)
        Reuse, // Canned response increased count
        Dislike, // Analysis thumbs down response
        Warn, // Warn the user that editing will cause use of canned response to perish.
        RemoveWarning, // Clear warning that using canned responses again will cause issues.
        LinkToTemplate, // Send Message is formed from valid template
        UnlinkTemplate, // Send Message is not formed from Template
        /// <summary>
        /// New members go at the end so that existing numeric values stay the same.
        /// </summary>
        StartRecord,
        StopRecord,
        TransferExternally = 42,
        AcceptAck = 43,
        ForwardHistorical = 44,
        DiscardDraft = 45,
        EndSuccess = 46,
        EndSuccessWithStatus = 47,
    }
}
