namespace jaltaRen.Storage.Common.Models
{
    /// <summary>
    /// Only Receive has an explicit value, 0. Every other member is numbered by its position, so
    /// inserting a member shifts all the values after it.
    /// </summary>
    public enum ActionType
    {
        Receive = 0,
        Reply,
        ReplyAll, 
        Transfer,
        Forward,
        ForwardTransfer,
        NoReply,
        Junk,
        Draft,
        Sent,
        Hold,
		/// <summary>
        /// Declined can occur if an item is given to an agent and they are in 
        /// the midst of creating a draft and then they decline yet the draft
        /// is already one item and to record the draft we use ActionType.Draft
        /// so tehre needs to be a marker of Decline to show that this item was
        /// declined.
        /// </summary>
        Decline, 
        /// <summary>
        /// These members follow Decline, so each one's value depends on everything declared above
        /// it.
        /// </summary>
        RemoveHold,
        Reroute,
        None,
        NewDraft,
        Accept,
        /// <summary>
        /// EndSession is one of the values used for speak sessions.
        /// </summary>
        EndSession, // speak session
        Retry,
        /// <summary>
        /// Add new actions after this member so the existing values are kept.
        /// </summary>
        RetrySent,
        /// <summary>
        /// No agent action recorded yet.
        /// </summary>
        Default,

        Message,
        MccMessagePreview,
        SubmitMedia = 23,
        ChatAccept = 24,
        Inbound = 25,
        AcceptRetry = 26,
        Received = 27,
        CONN_OBAGENT = 28,
        VOICE_HOLD = 29,
        VOICE_INCOM = 30,
        VOICE_QUEUE = 31,
        VOICE_RECV = 32,
        VOICE_REQUE = 33,
        Sms = 34,
        Outbound = 35,
        Routing = 36,
        Bounce = 37,
        FailedSend = 38,
        Login = 39,
        RefusedRouteHandled = 40,
        Answered = 41,
        Connected = 42,
        Completed = 43,
        Reassigned = 44,
        Disconnected = 45,
        Transferred = 46,
        CallEmail = 47,
        DoomsdayEmailSupervisorPickup = 48,
        Email = 49,
        WorkItemTagged = 50,
        SupervisedAccept = 51,
        SupervisedAcceptAutomatic = 52,
        SelfAccept = 53,
        UPDATE = 54,
        Search = 55,
        Aian = 56,
        WriteAction = 57,
        // an offer to an agent (141 RealTimePropertyUpdater)
        Routed = 58,
    }
}
