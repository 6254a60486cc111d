namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Why a ring group let a call go unanswered (RingGroup): the caller hung up before the
    /// group overflowed, or the group overflowed because no member was available.
    /// </summary>
    public enum ABANDON_TYPE
    {
        AbandonBeforeOverflow = 1,
        AbandonAgentsUnavailable = 2,
    }
}
