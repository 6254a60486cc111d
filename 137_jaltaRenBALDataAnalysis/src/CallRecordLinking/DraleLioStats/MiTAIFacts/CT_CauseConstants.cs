namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts
{
    /// <summary>
    /// The call-control cause numbers that MiTAIDeviceFacts compares a DraleLio raw event's cause
    /// with: the DraleLio reporting causes of the same meaning.
    /// </summary>
    public static class CT_CauseConstants
    {
        public const int CT_CAUSE_CALL_PRESENTATION_1 = (int)global::Elderix.DraleLio.Reporting.EventCause.CALL_PRESENTATION;
        public const int CT_CAUSE_BLIND_TRANSFER_CANCELLED = (int)global::Elderix.DraleLio.Reporting.EventCause.BlindTransferCancelled;
    }
}
