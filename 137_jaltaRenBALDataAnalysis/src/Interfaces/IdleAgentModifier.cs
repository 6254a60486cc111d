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
       MKBAndDNDSet
    }
}
