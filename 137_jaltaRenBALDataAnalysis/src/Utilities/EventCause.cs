namespace jaltaRen.BAL.DataAnalysis.Utilities
{
    /// <summary>
    /// The causes that the MiTAI facts compare a reporting event's cause with (as numbers). Written
    /// from those callers: no file of the tree gives the numbers, so they run from 1 (0 is what an unset cause reads).
    /// </summary>
    public enum EventCause
    {
        Monitoring = 1,
        CallDivertedOnNoAnswer = 2,
        Attendant = 3,
        ACDCallQueued = 4,
        Transferred = 5,
        InCompleteCall = 6,
        ConsultCancelled = 7,
        NewCall = 8,
        ConsultComplete = 9,
        ConsultReconnected = 10,
        CallersNumberIdentified = 11,
        ConferenceInProgress = 12,
        NoParticipantsLeft = 13,
        CallForwarded = 14,
    }
}
