/*
 * Declares the shared vocabulary of the engine library and holds no logic. It has integer-backed
 * enums for call causes, directory-number types, device indexes and types, event types, feature
 * codes and modes, number types, states and trunk types. Every enum member has an explicit value,
 * so numbers stay fixed whatever the declaration order, and a cast from int is never
 * range-checked. A thread-pool contract is tied to a MitaiCommandManager and a CommandThrottle and
 * reports thread-state changes through its event. The timed-out-command delegate has the usual
 * sender and EventArgs shape but is its own type, so an EventHandler instance cannot be assigned
 * to it.
 */
namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.MiTAI.MiTAIEngineLib.Throttle;
    using System;
    
    
    /// Delegates
    public delegate void TimedOutCommandThresholdReachedEvent(object sender, System.EventArgs eventArgs);
    
    /// <summary>
    /// Members are not in numeric order and the values are sparse. Casting an int with no member
    /// here still yields an SXCause whose ToString is just the number, so Enum.IsDefined is the way
    /// to detect such a code. No member is 0, so default(SXCause) has no name.
    /// </summary>
    public enum SXCause
    {
        
        AccountCodeSet = 394,
        
        ACDAgentTimeout = 381,
        
        ACDCallQueued = 289,
        
        ACDCallDelivered = 293,
        
        ACDCallAbandoned = 309,
        
        ACDCallQueuedFailed = 337,
        
        ACDCallQueuedOverflowed = 341,
        
        ACDCallRedirected = 345,
        
        ACDCallReceived = 385,
        
        ACDRemoteCallQueued = 449,
        
        ACDRemoteCallDequeued = 453,
        
        ACDRemoteCallDistributed = 457,
        
        ACDHelpCall = 177,
        
        ACDInterflowedDisconnected = 349,
        
        ACDInterflowedRerouted = 353,
        
        ACDRadStarted = 317,
        
        ACDRequest = 357,
        
        ACDRequestDisconnected = 361,
        
        ACDRequestRerouted = 365,
        
        ACDRequeueRequest = 369,
        
        ACDRequeueRequestDisconnected = 373,
        
        ACDRequeueRequestRerouted = 377,
        
        ACDSilentMonitorEstablished = 282,
        
        ACDSilentMonitorDropped = 445,
        
        /// <summary>
        /// Shares 445 with ACDSilentMonitorDropped, so the two compare equal and ToString on 445
        /// may return either name. A switch cannot hold case labels for both, because duplicate
        /// case constants do not compile.
        /// </summary>
        ACDSilentMonitorMemberDropped = 445,
        
        ACDSilentMonitor = 285,
        
        ACDSilentMonitorInvoked = 30,
        
        FeaturesAllowedChanged = 618,
        
        GlobalCallIDUpdated = 537,
        
        AlternateCallInvoked = 226,
        
        Answered = 73,
        
        AnswerInvoked = 78,
        
        CallbackInvoked = 146,
        
        CallbackMatured = 181,
        
        CallQueued = 164,
        
        CallIsWaiting = 169,
        
        Cleared = 5,
        
        ClearInvoked = 10,
        
        ConferenceCallHeld = 497,
        
        ConferenceCallRetrieved = 501,
        
        ConferenceConsHeld = 489,
        
        ConferenceConsRetrieved = 493,
        
        Conferenced = 13,
        
        ConferenceEstablished = 481,
        
        ConferenceInvoked = 18,
        
        ConferenceMemberAdded = 485,
        
        ConferenceMemberDropped = 241,
        
        ConferenceMonitorSet = 477,
        
        ConferenceRemoteUpdate = 509,
        
        ConferenceSplit = 81,
        
        ConferenceSplitInvoked = 86,
        
        ConferenceTransferred = 505,
        
        ConfRetrieveInvoked = 437,
        
        ConsHold = 133,
        
        ConsCallInvoked = 150,
        
        ConsHeldPartyDropped = 245,
        
        ControllerCommsFailed = 520,
        
        ControllerCommsRestored = 524,
        
        Delivered = 32,
        
        DestinationBusy = 100,
        
        DestinationDoNotDisturb = 104,
        
        DestinationNotObtainable = 108,
        
        DestinationUnavailable = 388,
        
        DeviceInService = 270,
        
        DeviceOutOfService = 278,
        
        DivertedAlwaysFrom = 185,
        
        DivertedAlwaysTo = 36,
        
        DivertedNoAnswerFrom = 189,
        
        DivertedNoAnswerTo = 40,
        
        DivertedNoAnswerAway = 60,
        
        DivertedOnBusyFrom = 193,
        
        DivertedOnBusyTo = 44,
        
        DivertedPickupAway = 65,
        
        ErrorDetected = 112,
        
        ExtensionInUse = 264,
        
        HardHeldPartyDropped = 249,
        
        HardHold = 137,
        
        HardHoldInvoked = 142,
        
        HardHoldRetrieve = 441,
        
        Intrusion = 21,
        
        IntrusionInvoked = 26,
        
        InvalidAccountCode = 116,
        
        MonitorSet = 272,
        
        NetworkBusy = 324,
        
        NetworkCongestion = 332,
        
        NetworkNotObtainable = 328,
        
        NewCallInvoked = 158,
        
        NewCall = 197,
        
        NoAnswer = 120,
        
        NoSuchNumber = 124,
        
        ONSCallOriginated = 468,
        
        OtherDeviceCleared = 161,
        
        OtherDeviceDropped = 253,
        
        Pickup = 89,
        
        PickupInvoked = 94,
        
        PrivilegeViolation = 128,
        
        QueuedPartyDropped = 257,
        
        RADUnavailable = 514,
        
        RecallHeldParty = 201,
        
        RedirectedAway = 68,
        
        RedirectedFrom = 205,
        
        RedirectedHandoff = 532,
        
        RedirectedOnError = 48,
        
        RedirectedTo = 52,
        
        RemotePartyUpdated = 473,
        
        Retrieve = 229,
        
        RetrieveInvoked = 234,
        
        RoutingDeviceCallQueued = 397,
        
        RoutingDeviceCallOverflow = 401,
        
        RoutingDeviceCallRerouted = 405,
        
        RoutingDeviceCallAbandoned = 409,
        
        RoutingDeviceCFALWAYSCallQueued = 429,
        
        RoutingDeviceCFBUSYCallQueued = 421,
        
        RoutingDeviceCFNOANSCallQueued = 425,
        
        RoutingDeviceRadStarted = 433,
        
        RoutingDeviceReroutedCallQueued = 417,
        
        RoutingDeviceTransCallQueued = 413,
        
        SecondaryControllerCommsFailed = 528,
        
        SecondaryMonitorSet = 516,
        
        SupervisedTransfer = 97,
        
        TapCall = 465,
        
        ThisDeviceDropped = 262,
        
        TransferInvoked = 238,
        
        TransferRecallNoAnswer = 209,
        
        TransferRecallOnBusy = 213,
        
        TransferToBusy = 173,
        
        TransferredCall = 217,
        
        TrunksBusy = 460,
        
        UnsupervisedTransfer = 56,
        
        WaitingCallRinging = 221,
        
        WorkTimerExpired = 322,
    }
    
    /// <summary>
    /// SXUnknownDNType is 0 and so is the default, which means a field never assigned reads as
    /// unknown. The other values sit between 2029 and 2077 and are not contiguous.
    /// </summary>
    public enum SXDNType
    {
        
        SXUnknownDNType = 0,
        
        SXDN = 2029,
        
        SXACD2PathDN = 2069,
        
        SXACD2AgentGrpDN = 2070,
        
        SXACD2AgentDN = 2077,
    }
    
    /// <summary>
    /// Values run from 0 to 2, and NADevice is the default for an unassigned field.
    /// </summary>
    public enum SXDeviceIndex
    {
        
        NADevice = 0,
        
        AnotherDevice = 1,
        
        ThisDevice = 2,
    }
    
    /// <summary>
    /// Unknown is 0 and the default. The others fall between 9206 and 9221, with no member for 9213
    /// or 9217. Declaration order differs from numeric order, for example SXHuntGroup (9210) is
    /// listed after SXKeyLine (9211).
    /// </summary>
    public enum SXDeviceType
    {
        
        SXUnknownDeviceType = 0,
        
        SXMultiCallGroup = 9208,
        
        SXACDGroup = 9209,
        
        SXKeyLine = 9211,
        
        SXHuntGroup = 9210,
        
        SXVoiceSet = 9212,
        
        SXPublicTrunk = 9207,
        
        SXPrivateTrunk = 9206,
        
        SXACD2Path = 9214,
        
        SXACD2AgentGroup = 9216,
        
        SXACD2Agent = 9215,
        
        SXRoutingDevice = 9218,
        
        SXLineAppearance = 9219,
        
        SXDataExtension = 9220,
        
        SXACD2RemoteAgentGroup = 9221,
    }
    
    /// <summary>
    /// Values cover 3001 to 3031 except 3019. No member is 0, so default(SXEventType) names
    /// nothing.
    /// </summary>
    public enum SXEventType
    {
        
        AccountCodeSetEvent = 3022,
        
        ACD2PathEvent = 3030,
        
        ACD2GroupEvent = 3031,
        
        ACDAgentFeatureEvent = 3028,
        
        ActivateFeatureEvent = 3027,
        
        CallClearedEvent = 3001,
        
        CallConferencedEvent = 3002,
        
        CallDeliveredEvent = 3003,
        
        CallDivertedEvent = 3004,
        
        CallEstablishedEvent = 3005,
        
        CallFailedEvent = 3006,
        
        CallHeldEvent = 3007,
        
        CallOriginatedEvent = 3008,
        
        CallQueuedEvent = 3009,
        
        CallReceivedEvent = 3010,
        
        CallRetrievedEvent = 3011,
        
        CallTransferredEvent = 3012,
        
        CmdResponseEvent = 3021,
        
        ConferenceHeldEvent = 3020,
        
        ConferenceFeatureEvent = 3024,
        
        DeviceDroppedEvent = 3013,
        
        ExtensionInUseEvent = 3014,
        
        ForwardFeatureEvent = 3029,
        
        InServiceEvent = 3015,
        
        MonitorSetEvent = 3016,
        
        OutOfServiceEvent = 3017,
        
        RemotePartyUpdateEvent = 3025,
        
        ResilientDeviceEvent = 3026,
        
        RoutingDeviceEvent = 3023,
        
        WorkTimerExpiredEvent = 3018,
    }
    
    /// <summary>
    /// CancelFeature is 0, so an SXFeatureModes field left unassigned reads as CancelFeature rather
    /// than SetFeature.
    /// </summary>
    public enum SXFeatureModes
    {
        
        SetFeature = 1,
        
        CancelFeature = 0,
    }
    
    /// <summary>
    /// Codes fall in three blocks: 1000 to 1010, 1100 to 1101 and 1200 to 1206. Within the first
    /// block, 1007 to 1009 have no member. No member is 0, so default(SXFeatures) names nothing.
    /// </summary>
    public enum SXFeatures
    {
        
        AutoAnswerFeature = 1000,
        
        DoNotDisturbFeature = 1001,
        
        DoNotDisturbAll = 1005,
        
        InServiceFeature = 1003,
        
        MakeBusyFeature = 1004,
        
        MakeBusyStateFeature = 1010,
        
        MsgWaitingIndAll = 1006,
        
        MsgWaitingIndicator = 1002,
        
        ACDAgentFeature = 1100,
        
        ACDAgentBlockedFeature = 1101,
        
        CFAlways = 1200,
        
        CFBusyExternal = 1201,
        
        CFBusyInternal = 1202,
        
        CFNoAnswerInternal = 1203,
        
        CFNoAnswerExternal = 1204,
        
        CFNoAnswerBusy = 1205,
        
        CFAllModes = 1206,
    }
    
    /// <summary>
    /// No member is 0, so default(SXNumberType) names nothing. ConferenceCall is the lowest value
    /// at 1 even though it is listed last.
    /// </summary>
    public enum SXNumberType
    {
        
        VoiceExtension = 5,
        
        DataExtension = 6,
        
        ConsoleExtension = 21,
        
        PublicTrunk = 11,
        
        PrivateTrunk = 43,
        
        ConferenceCall = 1,
    }
    
    /// <summary>
    /// NilState is 0 and the default. The value 3 has no member, so a raw 3 cast to SXState is
    /// undefined.
    /// </summary>
    public enum SXState
    {
        
        NilState = 0,
        
        DeliveredState = 1,
        
        EstablishedState = 2,
        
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
        SX_DEL = 15,
        SX_DLVIDLE = 16,
    }
    
    /// <summary>
    /// Unknown is -1, not 0, so default(SXTrunkType) and any unassigned field read as
    /// SXAnalogTieTrunkType. Code that needs the unknown value must assign SXUnknownTrunkType
    /// explicitly.
    /// </summary>
    public enum SXTrunkType
    {
        
        SXUnknownTrunkType = -1,
        
        SXAnalogTieTrunkType = 0,
        
        SXDigitalTieTrunkType = 1,
        
        SXAnalogCOTrunkType = 2,
        
        SXDigitalCOTrunkType = 3,
        
        SXDPNSSTrunkType = 4,
        
        SXDASS2TrunkType = 5,
        
        SXISDNTrunkType = 6,
        
        SXAnalogDPNSSTrunkType = 7,
    }
    
    /// <summary>
    /// Contract for a pool of threads wired to a command manager and a command throttle through
    /// properties. Its state is exposed through counts, a running flag and a state-change event.
    /// </summary>
    public interface ThreadPool
    {
        
        /// <summary>
        /// The interface states no relation between this and MaximumThreads. What happens if the
        /// minimum exceeds the maximum is left to the implementation.
        /// </summary>
        int MinimumThreads { get; set; }

        int MaximumThreads { get; set; }

        /// <summary>
        /// Read-only, so the count comes from the implementation and callers cannot set it.
        /// </summary>
        int ActiveThreadCount { get; }

        MitaiCommandManager CommandManager { get; set; }

        /// <summary>
        /// Read-only; the interface offers Start and Stop but no way to set this flag directly.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// A plain int, and the interface gives it no unit or range.
        /// </summary>
        int ConnectionChokeDelay { get; set; }

        /// <summary>
        /// Write-only: a caller can hand in a throttle but cannot read back which one the pool
        /// holds.
        /// </summary>
        CommandThrottle Throttle { set; }
        /// <summary>
        /// Handlers must match the MitaiThreadStateChanged delegate type.
        /// </summary>
        event MitaiThreadStateChanged OnMitaiThreadStateChanged;

        /// <summary>
        /// The interface enforces no call order itself; IsRunning is the only member it offers for
        /// checking state before calling Start or Stop.
        /// </summary>
        void Start();

        void Stop();

        /// <summary>
        /// This and the next two methods take no arguments and return nothing. Callers can see
        /// their effect only through other members such as ActiveThreadCount or
        /// OnMitaiThreadStateChanged.
        /// </summary>
        void AuditThreadCount();

        void Nudge();

        void ChokeCommands();
    }
}

namespace jaltaRen.MiTAI.MiTAIEngineLib.Throttle
{
    /// An interface for all objects that control the flow of outgoing MITAI commands.
    public interface CommandThrottle
    {
        /// <summary>
        /// Takes no timeout or cancellation argument and returns nothing, so how long a caller
        /// waits here is decided entirely by the implementation.
        /// </summary>
        void WaitForThrottle();
    }
}
