namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    /// The kinds of queue performance spectrum that a device keeps (SpectrumCollection holds one
    /// SpectrumValues each); counts, and the times that the spectrum intervals bucket.
    /// Missing from the sources: written from its callers.
    /// </summary>
    public enum SpectrumTypes
    {
        Offered,
        ACD,
        Abandoned,
        Interflowed,
        ACDTime,
        AbandonedTime,
        InterflowTime,
        TalkTime,
        HandledTime,
        ActiveTime,
        ActiveTimeInterflow,
        AgentWorkTime,
        CompletedTalk,
        OverallCompletedTalk,
        AcdSpectrum = 14,
        ExternalCallTalk = 15,
        FourSecondSpectrum = 16,
        ThirtySecondSpectrum = 17,
        TotalTalk = 18,
        AbandonTimes = 19,
        ExternalTalk = 20,
        Talk = 21,
        AvgTime = 22,
        CountTime = 23,
        Answered = 24,
        AnsweredWithin10 = 25,
        SPECTRUM_ABANDON = 26,
        SPECTRUM_IF_IN = 27,
        SPECTRUM_QUEUE = 28,
        SPECTRUM_RING_GROUP = 29,
    }
}
