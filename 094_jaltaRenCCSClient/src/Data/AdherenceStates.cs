namespace jaltaRen.CCS.Client
{
    /// <summary>
    /// The agent states a state group holds (tblAdherenceState.ACDEvent). StateGroupDialog offers
    /// them 0 to 12; the adherence engine reads DND as 9 and MKB as 11.
    /// </summary>
    public enum AdherenceStates : short
    {
        Unknow = 0,
        LoggedOff = 1,
        Idle = 2,
        ACD = 3,
        ACDHold = 4,
        NonACD = 5,
        NonACDHold = 6,
        Outbound = 7,
        OutboundHold = 8,
        DND = 9,
        WorkTime = 10,
        MKB = 11,
        Ringing = 12,
    }
}
