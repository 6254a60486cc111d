namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// The telephony-server causes that MiTAIQueueFacts compares a DraleLio raw event's cause with:
    /// the DraleLio reporting causes of the same meaning.
    /// </summary>
    public static class CauseValues
    {
        public const global::Elderix.DraleLio.Reporting.EventCause TSEC_NEW_CALL = global::Elderix.DraleLio.Reporting.EventCause.NewCall;
        public const global::Elderix.DraleLio.Reporting.EventCause TSEC_NEW_EXTERNAL_CALL = global::Elderix.DraleLio.Reporting.EventCause.NewExternalCall;
    }
}
