/*
 * Defines the vocabulary of a reporting event. EventCause lists call, queue, device and media
 * causes with fixed numeric codes. FeatureType lists feature settings in numbered bands.
 * IDralelioRawReportingEvent is a flat, fully settable record that pairs one cause and one feature
 * with timing, call identifiers, party numbers and names, and queue, conference, forwarding and
 * message fields. Class, Type, State, FeatureState, UserType, BridgeStatus and Domain use enums
 * from jaltaRen.CallControl.Events, while Cause and FeatureType use the two enums here. Every
 * property has both get and set, so any holder of the interface can overwrite any field.
 */
using System;

namespace Elderix.DraleLio.Reporting
{
    /// <summary>
    /// Every member has an explicit value, so a stored or transmitted number keeps its meaning
    /// however the members are reordered. The values do not follow declaration order, and
    /// Enum.GetValues returns them sorted by value rather than as listed.
    /// </summary>
    public enum EventCause
    {
        /// <summary>
        /// Zero is default(EventCause), so an event whose cause is never set reads as NilCause.
        /// Casting an integer that has no listed member, such as 1, still succeeds and yields an
        /// unnamed value whose ToString is the number itself.
        /// </summary>
        NilCause = 0,
        AccountCodeSet = 394,
        ACDAgentTimeout = 381,
        ACDCallQueued = 289,
        ACDCallDelivered = 293,
        ACDCallAbandoned = 309,
        ACDCallQueuedFailed = 337,
        ACDCallQueuedOverflowed = 341,
        ACDCallRedirected = 345,
        ACDCallReceived = 385,
        ACDCallClearInvoked = 313,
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
        /// <summary>
        /// ACDSilentMonitorDropped and the next member both equal 445. They therefore compare
        /// equal, a switch cannot have a separate case for each, and converting 445 to a name gives
        /// only one of the two.
        /// </summary>
        ACDSilentMonitorDropped = 445,
        ACDSilentMonitorMemberDropped = 445,
        ACDSilentMonitor = 285,
        ACDSilentMonitorInvoked = 30,
        AlternateCallInvoked = 226,
        Answered = 73,
        AnswerInvoked = 78,
        CallbackInvoked = 146,
        CallbackMatured = 181,
        CallQueued = 164,
        CallIsWaiting = 169,
        Cleared = 5,
        MemberAnswered = 589,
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
        ConsHoldInvoked = 593,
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
        GlobalCallIDUpdated = 537,
        CallDistributed = 541,
        CallAnswered = 545,
        CallDisconnected = 549,
        CallOverflowed = 553,
        CallWaitingPartyDisconnected = 557,
        CFNACallQueued = 561,
        CFACallQueued = 565,
        CFBCallQueued = 569,
        CFADestinationBusy = 572,
        CFBDestinationBusy = 576,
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
        TrunkDigitsOutpulsed = 580,
        TrunksBusy = 460,
        UnsupervisedTransfer = 56,
        WaitingCallRinging = 221,
        WorkTimerExpired = 322,
        HandoffPush = 584,
        PeerInService = 596,
        PeerOutOfService = 600,
        EHDUAccess = 604,
        EHDUCallback = 608,
        CallingNameUpdated = 613,
        FeaturesAllowedChanged = 618,
        BargeInvoked = 622,
        ACDCallbackRequested = 629,
        /// <summary>
        /// From ACDCallbackRequested at 629 the values run without gaps, from 630 for this member
        /// up to 708 for NewExternalCall. A new member needs a number not already used, or it
        /// aliases an existing cause as 445 does.
        /// </summary>
        MultiMediaNoReplySpam = 630,
        MultiMediaNoReply = 631,
        MultiMediaJunkOnPreview = 632,
        MultiMediaDecline = 633,
        MultiMediaPicked = 634,
        ChatAgentResponse = 635,
        ChatCustomerResponse = 636,
        ECTwoPartyClear = 637,
        ECOtherCleared = 638,
        ECConferenceCompletion = 639,
        ECAutoAnswer = 640,
        ECUseTransferConferenceClearFeature = 641,
        ECOutsideTransferedOut = 642,
        ONE_STEP_CONFERENCE = 643,
        TP_TRANSFER_UNCONDITONAL = 644,
        TP_FAC_TRANS_UNCONDITIONAL = 645,
        TP_FAC_TRANS_CONSULT = 646,
        TP_FAC_TRANS_STAR10 = 647,
        TP_FAC_CONF_STAR13 = 648,
        TIMED_DIVERT = 649,
        TP_SERVICE_INITIATED = 650,
        ABANDON = 651,
        TP_V11_ACD_REQUEUE = 652,
        CT_UPDATE_GLOBALCALLID = 653,
        NEW_TARGET = 654,
        TP_FAC_CONF_STAR18 = 655,
        CT_PARTY_REMOVED = 656,
        normalClearing = 657,
        CALL_PRESENTATION = 658,
        CALL_OFFERED_HUNT_GROUP_AGENT = 659,
        ORIGINATED = 660,
        TP_FAC_TRANS_RETRIEVE = 661,
        ORIGINAL_CALL = 662,
        TP_DETOUR_SOFT = 663,
        TP_REDIRECT_ON_NO_ANSWER = 664,
        TP_11V_ACD_HELP = 665,
        TP_V11_SERVICE_OBSERVE = 666,
        TP_TRANSFER_COMPLETE = 667,
        RING_ALL = 668,
        ALTERNATE_CALL = 669,
        InCompleteCall = 670,
        CallBack = 671,
        MonitoringTimeout = 672,
        DeliveredCallPickup = 673,
        HeldRetrieve = 674,
        Intruded = 675,
        NormalCall = 676,
        ConferenceInvite = 677,
        CallDivertedOnCallBusy = 678,
        CallForwardedWhenBusy = 679,
        CallForwarded = 680,
        CallDivertedOnNoAnswer = 681,
        BargeOptionNoBarge = 682,
        MonInitiated = 683,
        CfgInitiated = 684,
        NormalAnsweredTransfer = 685,
        POST_ANS_REDIRECT = 686,
        CONF_NEW_CONSULT = 687,
        InterflowTransfer = 688,
        InterflowQAccecssCode = 689,
        Normal = 690,
        Overflow = 691,
        TimerOverflow = 692,
        TimerDeflection = 693,
        Forwarded = 694,
        ForceForwarded = 695,
        Deleted = 696,
        InterflowQueue = 697,
        Emulated = 698,
        Hold = 699,
        RetrieveOwnedCall = 700,
        RedirectOnNoAnswer = 701,
        ConsultationCall = 702,
        OutOfService = 703,
        AgentsReply = 704,
        CustomerFollowUp = 705,
        EC_USER_USER = 706,
        BlindTransferCancelled = 707,
        NewExternalCall = 708,
    }

    /// <summary>
    /// Values fall into bands: 1 to 5 (JoinGroup through Refresh), 1000 to 1012, 1100 to 1102 for
    /// the ACD agent members, 1200 to 1206 for the call forward members, and 1300 to 1306 for the
    /// rest. No two members share a value.
    /// </summary>
    public enum FeatureType
    {
        /// <summary>
        /// Zero is default(FeatureType), so an event whose feature is never set reads as NilType.
        /// </summary>
        NilType = 0,
        ACDAgentFeature = 1100,
        ACDAgentBlockedFeature = 1101,
        ACD2LoginNoLicensesFeature = 1102,
        AutoAnswerFeature = 1000,
        DNDFeature = 1001,
        DNDAllFeature = 1005,
        MessageWaitingIndicatorFeature = 1002,
        MessageWaitingindicatorAllFeature = 1006,
        InServiceFeature = 1003,
        MakeBusyFeature = 1004,
        MakeBusyStateFeature = 1010,
        ReseizeTimerFeature = 1012,
        CallForwardAlwaysFeature = 1200,
        CallForwardBusyExternalFeature = 1201,
        CallForwardBusyInternalFeature = 1202,
        CallForwardNoAnswerInternalFeature = 1203,
        CallForwardNoAnswerExternalFeature = 1204,
        CallForwardNoAnswerBusyFeature = 1205,
        CallFowardAllModesFeature = 1206,
        HotDeskUserFeature = 1300,
        JoinGroup = 1,
        LeaveGroup = 2,
        JoinAllAcdGroups = 3,
        LeaveAllAcdGroups = 4,
        Refresh = 5,
        /// <summary>
        /// MakeBusy (1301) and DoNotDisturb (1302) are distinct values from MakeBusyFeature (1004)
        /// and DNDFeature (1001), so code testing for one does not match the other.
        /// </summary>
        MakeBusy = 1301,
        DoNotDisturb = 1302,
        LoginLogout = 1303,
        CallForwarding = 1304,
        MKB = 1305,
        MCDMIX = 1306,
    }

    /// <summary>
    /// Declares only properties, and none is read-only. Building an event means setting the needed
    /// properties one by one and leaving the rest at their defaults: null for strings, zero for
    /// ints and enums, false for bools and default(DateTime) for times.
    /// </summary>
    public interface IDralelioRawReportingEvent
    {
        string RawEvent { get; set; }
        int SequenceNumber { get; set; }
        /// <summary>
        /// DateTime carries no UTC offset, so the offset is held separately in the two integers
        /// below and has to be read together with this value.
        /// </summary>
        DateTime EventTime { get; set; }
        /// <summary>
        /// Hours and minutes are separate ints, so an offset of 5 hours 30 minutes is stored as the
        /// two values 5 and 30. Nothing here ties the sign of one part to the other.
        /// </summary>
        int EventTimeHourUtcOffSet { get; set; }
        int EventTimeMinuteUtcOffSet { get; set; }
        /// <summary>
        /// ServerTime is a second, independent timestamp, so it may differ from EventTime; neither
        /// is derived from the other here.
        /// </summary>
        DateTime ServerTime { get; set; }
        int NodeID { get; set; }
        string MonitoredDN { get; set; }
        jaltaRen.CallControl.Events.EventClass Class { get; set; }
        jaltaRen.CallControl.Events.EventType Type { get; set; }
        EventCause Cause { get; set; }
        jaltaRen.CallControl.Events.EventState State { get; set; }
        /// <summary>
        /// The four call identifiers are plain strings, so none is parsed or checked for format
        /// here, and any may be null or empty.
        /// </summary>
        string GlobalCallID { get; set; }
        string CallID { get; set; }
        string PrimaryCallID { get; set; }
        string SecondaryCallID { get; set; }
        /// <summary>
        /// AnsweredTime and QueuedAtTime are non-nullable, so an unanswered or unqueued call can
        /// only be shown by a value such as default(DateTime), which is 1 January of year 1.
        /// </summary>
        DateTime AnsweredTime { get; set; }
        DateTime QueuedAtTime { get; set; }
        string CallerNumber { get; set; }
        string CallerName { get; set; }
        string CalledNumber { get; set; }
        string CalledName { get; set; }
        string DigitsDialed { get; set; }
        string ConnectedNumber { get; set; }
        string ConnectedName { get; set; }
        string ControllerNumber { get; set; }
        string ControllerName { get; set; }
        string DestinationDeviceNumber { get; set; }
        string DestinationDeviceName { get; set; }
        /// <summary>
        /// The property shares its name with the FeatureType enum above. C# resolves the type and
        /// the property by context, so both remain usable inside implementations.
        /// </summary>
        FeatureType FeatureType { get; set; }
        jaltaRen.CallControl.Events.FeatureState FeatureState { get; set; }
        string AgentDN { get; set; }
        string AgentName { get; set; }
        string OtherPartyDN { get; set; }
        string OtherPartyName { get; set; }
        string ThirdPartyName { get; set; }
        string ThirdPartyDN { get; set; }
        string Code { get; set; }
        DateTime CodeSetTime { get; set; }
        /// <summary>
        /// Both flags are plain bools that default to false, so an unset value cannot be told apart
        /// from an explicit false.
        /// </summary>
        bool IsCodeVerified { get; set; }
        bool IsWorktimerActive { get; set; }
        string AcdAgentGroupNumber { get; set; }
        string AcdAgentGroupName { get; set; }
        string QueueNumber { get; set; }
        string QueueName { get; set; }
        string GroupNumber { get; set; }
        string GroupMember { get; set; }
        string HoldingDevice { get; set; }
        string WaitingDevice { get; set; }
        string DroppedDevice { get; set; }
        string RegistrationDN { get; set; }
        string HotDeskingUser { get; set; }
        jaltaRen.CallControl.Events.HotDeskUserType UserType { get; set; }
        string QueueExitDeviceNumber { get; set; }
        string QueueExitDeviceName { get; set; }
        string QueueUnavailableAnswerPointNumber { get; set; }
        string QueueUnavailableAnswerPointName { get; set; }
        string QueueInterflowNumber { get; set; }
        string QueueInterflowName { get; set; }
        string ConferencingNumber { get; set; }
        string ConferencingName { get; set; }
        /// <summary>
        /// An int count, zero by default, sits beside one conferenced party's number and name.
        /// These fields hold a single party, not a list.
        /// </summary>
        int ConferencePartyCount { get; set; }
        string ConferencedPartyNumber { get; set; }
        string ConferencedPartyName { get; set; }
        string ForwardingNumber { get; set; }
        string ForwardingName { get; set; }
        string ForwardDestination { get; set; }
        string OverFlowDestination { get; set; }
        /// <summary>
        /// The case, subject, status and from/to name and address fields are strings held alongside
        /// the call fields, so one record type carries both kinds of data.
        /// </summary>
        string CaseID { get; set; }
        string Subject { get; set; }
        string CaseHandleStatus { get; set; }
        string MsgHandleStatus { get; set; }
        string CausingName { get; set; }
        string FromName { get; set; }
        string FromAddress { get; set; }
        string ToName { get; set; }
        string ToAddress { get; set; }
        string QueueDN { get; set; }
        string ToDevice { get; set; }
        string ToDeviceType { get; set; }
        DateTime OriginalOfferedTime { get; set; }
        string LastID { get; set; }
        string LastAgent { get; set; }
        string LastHandledDeviceType { get; set; }
        jaltaRen.CallControl.Events.BridgeStatus BridgeStatus { get; set; }
        string Actionee { get; set; }
        string BridgedParty { get; set; }
        string TransferringDevice { get; set; }
        string TransferredToDevice { get; set; }
        string RoutingDevice { get; set; }
        string RadDevice { get; set; }
        /// <summary>
        /// PositionInQueue is a string, not a number, so ordering or arithmetic needs parsing
        /// first, and an empty or non-numeric value is possible.
        /// </summary>
        string PositionInQueue { get; set; }
        string TrunkNumber { get; set; }
        string TrunkName { get; set; }
        string Line { get; set; }
        jaltaRen.CallControl.Events.DeviceDomain Domain { get; set; }
        string ExtensionInUseUsingDeviceNumber { get; set; }
        string ExtensionInUseUsingDeviceName { get; set; }
    }
}
