using jaltaRen.Realtime;

namespace jaltaRen.Realtime
{
    #region Types

    /// <summary>
    /// Defines the type of data a given set of data objects provides.
    /// Contains an entry for each real time monitor type.
    /// </summary>
    public enum StateDataType : byte
    {
        /// <summary>
        /// The underlying type is byte and the values are fixed explicitly. The comment beside each
        /// member names the monitor type that produces its data.
        /// </summary>
        Unknown = 0,
        AgentShift = 1,      // AgtShiftMonitor
        AgentState = 2,      // AgtStateMonitor
        EmployeeState = 3,   // EmpStateMonitor
        ExtensionState = 4,  // ExtStateMonitor
        MultiMediaEmployeeState = 5,  // MultiMediaEmployeeStateMonitor
        QueueByPeriod = 6,   // QByPeriodMonitor
        QueueGroupByPeriod = 7,      // QGroupByPeriodMonitor
        QueueGroupNow = 8,    // QGrpNowMonitor
        QueueNow = 9,        // QNowMonitor
        QueueState = 10,     // QStateMonitor
        QueueTotal = 11,     // QTotalsMonitor
        AgentGroup = 12,     // AgentGroupMonitor
        VisualQueueSnapShot = 13, // VisualQueueMonitor
        /// <summary>
        /// Snapshot and delta values come in pairs. A snapshot carries the full state and the delta
        /// that follows carries changes to it.
        /// </summary>
        VisualQueueDelta = 14, 
        EmployeeMultiMediaState = 15, // EmployeeMultiMediaStateMonitor
        AgentPresence = 16,    // PhonePresenceDataMonitor
        EmployeeAdherence = 17,
        ActualEventAdherenceSnapShot = 18,
        ActualEventAdherenceDelta = 19,
        OutOfAdherenceSnapShot = 20,
        OutOfAdherenceDelta = 21,

        PortState = 22,

        AgentInbox = 23,
        EmployeeShiftDay = 24,

        ExtensionNow = 25,

        IVRSnapshot = 26,
        IVRDelta = 27,

        ConcurrentAgents = 28,
        ConcurrentAgentsDataType = 29,
        Base = 30,
    }

    /// <summary>
    /// The values are implicit, starting with None as 0, so their order fixes their numbers.
    /// </summary>
    public enum PresenceActionTypes : byte
    {
        None, Refresh, Delta, JoinAll, LeaveAll,
        Full = 5,
        Add = 6,
        InitialBatch = 7,
        Undefined = 8,
    }

    /// <summary>
    /// This enum starts at 1, so a default value of 0 matches no member.
    /// </summary>
    public enum PresenceItemActionTypes : byte
    {
        Join = 1, Leave = 2,
        Enter = 3,
        Add = 4,
        Remove = 5,
        Joined = 6,
        Left = 7,
    }

    #endregion Types
}
