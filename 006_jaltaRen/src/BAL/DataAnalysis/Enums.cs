namespace jaltaRen.BAL.DataAnalysis
{
    /// <summary>
    /// Numbering starts at 1, so default(AgentAvailableState) is 0, which matches no named member.
    /// </summary>
    public enum AgentAvailableState
    {
        UnknownLoggedout = 1,
        ACD = 2,
        NonACD = 3,
        NotAvailable = 4,
        Idle = 5
    }

    /// <summary>
    /// These numbers differ from AgentAvailableState for the same names, such as ACD being 3 here
    /// and 2 there, so convert between them by name and never by casting.
    /// </summary>
    public enum AgentStates
    {
        Unknown = 0,
        LoggedOut = 1,
        Idle = 2,
        ACD = 3,
        ACDHold = 4,
        NonACD = 5,
        NonACDHold = 6,
        Outbound = 7,
        OutboundHold = 8,
        DND = 9,
        Worktimer = 10,
        MKB = 11,
        Ringing = 12,
        SystemMKB = 13,
        OffHook = 14,
        CampOn = 15,
        ForwardedTo = 16,
        LogIn = 17,
        RingingNonACD = 18,
    }

    /// <summary>
    /// Values match EventState member for member, so a cast between the two keeps the meaning;
    /// Unknown takes 3, which EventState leaves unused.
    /// </summary>
    public enum MiTAIDeviceSnapShotState
    {
        NilState = 0,
        DeliveredState = 1,
        EstablishedState = 2,
        Unknown = 3,
        FailedState = 4,
        HeldState = 5,
        IdleState = 6,
        OriginatedState = 7,
        OutOfServiceState = 8,
        QueuedState = 9,
        ReceivedState = 10,
        UnavailableState = 11,
        FeatureDisabled = 12,
        FeatureEnabled = 13,
        ExtensionInUseState = 14,
    }

    //Summary
    //Enumeration to distinguish the different stream types that can be imported into the system.
    public enum StreamTypes
    {
        /// <summary>
        /// ACDandSMDR is a member of its own and is not the bitwise OR of ACD and SMDR, since 1 | 2
        /// is 3 only by coincidence and the enum has no Flags attribute.
        /// </summary>
        Unknown = 0,
        ACD = 1,
        SMDR = 2,
        ACDandSMDR = 3,
        Traffic = 4,
        ConversationEvent = 5,
    }
}
