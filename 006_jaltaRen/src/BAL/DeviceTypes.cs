namespace jaltaRen.BAL
{
    /// <summary>
    /// Enumeration of the different MiTAI Device Types.
    /// </summary>
    public enum DeviceTypes
    {
        /// <summary>
        /// Values are explicit with gaps (19–27, 49); new members must not reuse a number already
        /// stored.
        /// </summary>
        AccountCode = 1,
        Agent = 2,
        AgentGroup = 3,
        ANI = 4,
        DNIS = 5,
        DNISGroup = 6,
        Employee = 7,
        EmployeeGroup = 8,
        VoiceExtension = 9,
        VoiceExtensionGroup = 10,
        Queue = 11,
        QueueGroup = 12,
        Team = 13,
        Trunk = 14,
        TrunkGroup = 15,
        MakeBusyReasonCode = 16,
        VoiceMailExtension = 17,
        VoiceMailExtensionGroup = 18,
        /// <summary>
        /// Numbering jumps from 18 to 28.
        /// </summary>
        Schedule6120 = 28,
        Site = 29,
        MediaServer = 30,
        NoDevice = 31,
        Division = 32,
        TrafficRoutePlan = 33,
        TrafficRouteList = 34,
        TrafficRoute = 35,
        TrafficAttendantGroup = 36,
        TrafficAttendantConsole = 37,
        TrafficAttendant = 38,
        TrafficDTMFGroup = 39,
        PhoneNumber = 40,
        PhoneNumberGroup = 41,
        Mailbox = 42,
        Cluster = 43,
        Location = 44,
        Subscriber = 45,
        SubscriberGroup = 46,
        DNDReasonCode = 47,
        AccountCodeGroups = 48,
        /// <summary>
        /// Numbering skips 49.
        /// </summary>
        Port = 50,
        HuntGroup = 51,
        Callflow = 52,
        Traffic = 53,
        Workload = 54,
        Variable = 55,
        WarningReason = 56,        
        ScoringStopTerm = 57,
        SpecialDeviceDN = 58,
        SERVICE = 59,
    }
}
