namespace jaltaRen.BAL.DataAnalysis
{
    /// <summary>
    /// The event type of an agent trace row (IVoiceDeviceStatStream.UpdateAgentTraceEvent's
    /// eventType): 1 a make busy span, 2 a do-not-disturb span, as VoiceExtn writes them.
    /// </summary>
    public static class AgentTraceType
    {
        public const int AgentMKB = 1;
        public const int DND = 2;
    }
}
