namespace Ignite.Extensibility.UI
{
    /// <summary>
    /// Keys for content actions; IContentAction.Key uses these.
    /// </summary>
    public enum ActionName
    {
        /// <summary>
        /// Moves the media to a different queue or agent.
        /// </summary>
        Transfer,

        /// <summary>
        /// Sends an email to another email address.
        /// </summary>
        Forward,

        /// <summary>
        /// Accepts a Live Chat conversation.
        /// </summary>
        Pick,

        /// <summary>
        /// Accepts a Live Chat conversation.
        /// </summary>
        PickAndReply,

        /// <summary>
        /// Replies to an email
        /// </summary>
        Reply,

        /// <summary>
        /// Replies to an email
        /// </summary>
        ReplyAll,

        /// <summary>
        /// Sends an SMS or Email
        /// </summary>
        Send,

        /// <summary>
        /// Notifies that no reply is required
        /// </summary>
        NoReply,

        /// <summary>
        /// Declines an item
        /// </summary>
        Decline,

        /// <summary>
        /// Marks an item as junk.
        /// </summary>
        Junk,

        /// <summary>
        /// Puts a conversation On Hold. Used by voice channel.
        /// </summary>
        Hold,

        /// <summary>
        /// Puts a conversation off hold. Used by the voice channel.
        /// </summary>
        RemoveHold,

        /// <summary>
        /// No summary; its meaning is set where the action is built.
        /// </summary>
        LongestWait,

        /// <summary>
        /// Ends the active conversation.
        /// </summary>
        EndConversation,

        /// <summary>
        /// Reroutes a voice conversation.
        /// </summary>
        Reroute,

        /// <summary>
        /// Toggles for showing folders and items.
        /// </summary>
        ToggleShowFolders,

        ToggleShowItems,

        /// <summary>
        /// Applies any changes necessary to complete an operation.
        /// </summary>
        Apply,

        /// <summary>
        /// Cancels the current operation.
        /// </summary>
        Cancel,

        /// <summary>
        /// Join and default choices used by popover selection actions.
        /// </summary>
        JoinAll,

        JoinDefaults,

        Defaults,

        Clear,

        /// <summary>
        /// Removes an item from a data collection.
        /// </summary>
        Remove,

        /// <summary>
        /// Window actions that relate to UIWindowState.
        /// </summary>
        Minimize,

        Restore,

        Maximize,

        Redock,

        Close,

        SelectTheme,

        Help,

        /// <summary>
        /// MKB and DND go with the make-busy and do-not-disturb commands.
        /// </summary>
        MKB,

        DND,

        /// <summary>
        /// Relates to CancelWorkTimer on the real-time server.
        /// </summary>
        RemoveWorktimer,

        SelectAll,

        ClearAll,

        /// <summary>
        /// Sets the account code on a call
        /// </summary>
        SetAccountCode,

        /// <summary>
        /// Sets the classification code on a call
        /// </summary>
        Classify,

        /// <summary>
        /// Creates an outbound draft email conversation
        /// </summary>
        CreateDraft,

        /// <summary>
        /// Creates an outbound SMS
        /// </summary>
        CreateSMS,

        /// <summary>
        /// Creates an outbound open media conversation
        /// </summary>
        CreateOpenMedia,

        /// <summary>
        /// Discards an outbound draft conversation
        /// </summary>
        DiscardDraft,
        /// <summary>
        /// Relates to the RequestHelp command on the real-time server.
        /// </summary>
        RequestHelp,

        /// <summary>
        /// Starts a conversation, generating other actions which rely on this conversationID
        /// </summary>
        DialPad,

        /// <summary>
        /// Invite relates to the Invite call on the real-time server.
        /// </summary>
        Invite,
        Merge,
        CreateCall,
        HoldContact,
        Feedback,
        Retry,
        Complete,
        ApplyAdvancedSort,
        CancelAdvancedSort,
        ClearAdvancedSort,
        DefaultAdvancedSort,
        ContentView,
        FolderView,
        Hangup,
        OpenChatDashboard,
        SelectNextTheme,
        Swap,
    }
}
