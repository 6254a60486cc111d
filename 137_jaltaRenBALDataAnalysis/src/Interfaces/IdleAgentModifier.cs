namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    /// <summary>
    /// Says why an idle agent is unavailable: DND, make busy, or both.
    /// </summary>
    public enum IdleAgentModifier
    {
       Unknown,
       NoDNDNoMKBSet,
       DNDSet,
       MKBSet,
       MKBAndDNDSet,
       ActionWork = 5,
       AfterACD = 6,
       AfterManualACD = 7,
       Default = 8,
       FinishIdle = 9,
       Idle = 10,
       Terminal = 11,
       WhenCallEnds = 12,
       WorkTimer = 13,
    }
}
