namespace BAL.DataAnalysis.UnitTests.Offboard
{
    /// <summary>
    /// Which side a replayed conversation event comes from; cast to int it is the media id that
    /// InjectConversationEvent feeds the event to. Offboard events go to the site's single
    /// offboard node, 2. Missing from the sources: written from its callers.
    /// </summary>
    public enum Orientation
    {
        Offboard = 2,
    }
}
