using jaltaRen.RTStream.Softphone;

namespace jaltaRen.RTStream
{
    #region Types
    /// <summary>
    /// The underlying type is byte, so values must stay within 0 to 255. Each member's number
    /// identifies the message kind, so existing values must not be renumbered.
    /// </summary>
    public enum SrvrMsgType : byte
    {
        SrvrConnect = 0,
        Ack = 1,
        WatchDog = 2,
        Alarm = 3,
        QNowStats = 4,
        QByPeriodStats = 5,
        QGroupByPeriodStats = 6,
        QTotalStats = 7,
        AgentStats = 8,
        AgentShiftStats = 9,
        ReplayStatus = 10,
        QGroupNowStats = 11,
        QGroupTotalStats = 12,
        ExtnStats = 13,
        EmployeeStats = 14,
        PBXTime = 15,
        StreamStats = 16,
        AgentGroupStats = 17,
        VisualQueueSnapshot = 18,
        VisualQueueDelta = 19,
        WallboardCommand = 20,
        MCC = 21,
        EmployeeMultiMediaStats = 22,
        SoftphoneServerMessage = 23,
        ClientCallDetails = 24,
        ConfigDataChangedEvent = 25,
        ClientCallAnnotations = 26,
        Presence = 27,
        EmployeeAdherence = 28,
        ActualEventAdherenceSnapShot = 29,
        ActualEventAdherenceDelta = 30,
        OutOfAdherenceSnapShot = 31,
        OutOfAdherenceDelta = 32,
        CallbackGlobalDelta = 33,
        PortStats = 34,
        AgentInbox = 35,
        EmployeeShiftDay = 36,
        ExtensionNow = 37,
        SipMessage = 38,
        IVRSnapshot = 39,
        IVRDelta = 40,
        ConcurrentAgentsStats = 41,

        /// <summary>
        /// Max follows the last real member, so it always equals the count of types. Insert new
        /// types before it so it stays one past the highest value.
        /// </summary>
        Max
    }
    #endregion Types
}
