/*
 * Reasons an agent did not take an offered item; the enum is byte-backed, so every value must stay
 * within 0 to 255.
 */
namespace jaltaRen.Server.Messaging
{
    public enum AgentDeclinedReason : byte
    {
        Declined = 0,
        FailedToEstablish,
        Timeout,
        System,
        UserBusy,
        Unknown,
        AgentLoggedOut,
        /// <summary>
        /// Explicit numbering starts here; the implicit values above run 0 through 6.
        /// </summary>
        InterflowSuccess = 7,
        AgentNotAvailable = 8,
        Agent = 9,
        BargedIn = 10,
        Busy = 11,
        InvalidNumber = 12,
        NoAnswer = 13,
        NoReason = 14,
        AgentLoggedOff = 15,
        ForcedLogout = 16,
        InvalidAgentState = 17,
        ReseizeTimer = 18,
    }
}
