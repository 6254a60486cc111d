namespace jaltaRen.UnitTests.Common
{
    /// <summary>
    /// The kind of a recorded event line handed to OffboardTesterBase.InjectConversationEvent.
    /// Missing from the sources: written from its callers (SIPCallScenarioTests).
    /// </summary>
    public enum CEventType
    {
        ConferenceEstablishedEvent,
    }
}
