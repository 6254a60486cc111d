/*
 * Inbox UI actions numbered 0 to 23 without gaps: Transfer through CompleteAction take 0 to 21
 * implicitly.
 */
namespace jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData {
    /// <summary>
    /// Defines the actions meant to be added to the ViewItem Actions
    /// </summary>
    public enum AgentInboxUiAction {
        Transfer,

        Forward,

        PickAction,

        PickAndReplyAction,

        ReplyAction,

        ReplyAll,

        SendAction,

        NoReplyAction,

        DeclineAction,

        JunkAction,

        DiscardAction,

        HoldAction,

        RerouteAction,

        RemoveHoldAction,

        LongestWaitAction,

        EndConversationAction,

        DialPadAction,

        InviteAction,

        MergeAction,

        HoldContactAction,

        RetryAction,

        CompleteAction,
        /// <summary>
        /// The explicit 22 and 23 continue from CompleteAction (21). A member added above would
        /// push CompleteAction to 22, so it would share a value with HoldCall.
        /// </summary>
        HoldCall = 22,
        UnholdCall = 23,
    }
}
