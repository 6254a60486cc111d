/*
 * Holds the direction, state and type codes for a conversation, each starting at Unknown = 0,
 * which is its default.
 */
namespace jaltaRen.Application.Data.RealTime.Statistics
{
    public enum ConversationDirection
    {
        Unknown,
        Inbound,
        Outbound,
    }

    public enum ConversationState
    {
        Unknown,
        Offered,
        Held,
        Active,
        Ended,
        Worktimer,
        Abandoned,
        // the talking state that Ignite's extensions (243 Extensions ToMediaMetaState/ToConversationState) map
        Talking,
        InQueue,
    }

    public enum ConversationType
    {
        Unknown,
        Acd,
        NonAcd,
        Inbound,
        Simple,
        Voice,
        /// <summary>
        /// Voice is implicitly 5, so the explicit 6 continues the sequence with no gap.
        /// </summary>
        OutgoingCall = 6,
    }
}
