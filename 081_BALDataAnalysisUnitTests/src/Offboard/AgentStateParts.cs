namespace BAL.DataAnalysis.UnitTests.Offboard
{
    /// <summary>
    /// The routing part of an agent's combined state, which a test adds to the half-call part
    /// and casts to AgentStates. Missing from the sources: written from its callers.
    /// </summary>
    public static class RtRoutingState
    {
        public const int READY = 0;
        public const int RING = 1;
        public const int TALKING = 2;
        public const int WRAPUP = 3;
    }

    /// <summary>
    /// The half-call part of an agent's combined state (see RtRoutingState). Missing from the
    /// sources: written from its callers.
    /// </summary>
    public static class HalfCallState
    {
        public const int WAITINGCALL = 0;
        public const int TALKING = 4;
    }
}
