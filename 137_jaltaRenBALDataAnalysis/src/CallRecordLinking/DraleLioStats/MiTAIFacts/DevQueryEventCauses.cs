namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts
{
    /// <summary>
    /// The causes that the external device query functions give a DraleLio raw event (MitaiCallStats
    /// compares them with the event's cause as numbers). No file gives their numbers: they take the
    /// values after the DraleLio reporting causes, so they match no other cause.
    /// </summary>
    public enum DevQueryEventCauses
    {
        STR_BUSY = 709,
        STR_NO_ANSWER = 710,
        STR_UNCONDITIONAL = 711,
    }
}
