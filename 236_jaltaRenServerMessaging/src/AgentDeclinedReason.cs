namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Stored as a byte to keep it small; zero is Declined, so a value that was never set reads as
    /// an explicit decline.
    /// </summary>
    public enum AgentDeclinedReason : byte
    {
        Declined = 0,
        FailedToEstablish,
        Timeout,
        System,
        UserBusy,
        Unknown,
        AgentLoggedOut,
        InterflowSuccess = 7,
        AgentNotAvailable = 8,
    }
}
