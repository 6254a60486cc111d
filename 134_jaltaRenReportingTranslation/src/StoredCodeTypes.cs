using System;

namespace jaltaRen.Reporting.Translation
{
    /// <summary>
    /// The stored event codes of the live-call event log that Translate names; numbered in the order Translate reads them (no file of the tree gives their numbers).
    /// </summary>
    public enum EventTypes
    {
        LCEventInQueue = 1,
        LCEventRinging = 2,
        LCEventAnswerACD = 3,
        LCEventAnswerNonACD = 4,
        LCEventHold = 5,
        LCEventHoldRetrieve = 6,
        LCEventHoldAbandon = 7,
        LCEventHangUp = 8,
        LCEventSetAccountCode = 9,
        LCEventIVREnter = 10,
        LCEventIVRExit = 11,
        LCEventCallNote = 12,
        LCEventRecording = 13,
        LCEventLogout = 14,
        LCEventStartWorkTimer = 15,
        LCEventFinishWorkTimer = 16,
        LCEventIdle = 17,
        LCEventOutbound = 18,
        LCEventConferenceStart = 19,
        LCEventRequeue = 20,
        LCEventMultiEvent = 21,
        LCEventUnknown = 22,
        LCEventMitaiExtCallReceived = 23,
        LCEventSegmentComplete = 24,
        LCEventAbandoned = 25,
        LCEventTransfered = 26,
        LCEventInterflowed = 27,
        LCEventInterflowedAbandoned = 28,
        LCEventQueueUnavailable = 29,
        LCEventSetMakeBusy = 30,
        LCEventRemoveMakeBusy = 31,
        LCEventConferenceEnd = 32,
        LCEventClassificationCode = 33,
        LCEventCallEnd = 34,
        LCEventMiTaiCallDelivered = 35,
        LCEventMitaiExtnCallDiverted = 36,
        LCEventCallWaitingCompleted = 37,
        LCEventCallDistributed = 38,
        LCEventInterflownTo = 39,
        LCEventEstablishCall = 40,
    }

    /// <summary>
    /// The stored detail codes of a CDR segment that Translate names; Unknown is 0, the others numbered in the order Translate reads them.
    /// </summary>
    public enum CDRDetailsType
    {
        Unknown = 0,
        Answered_No_Reply = 1,
        Answered_With_Reply = 2,
        Interflowed_To = 3,
        Interflowed_From = 4,
        UnAvailable_Routed_To = 5,
        UnAvailable_Routed_From = 6,
        Transfer_To = 7,
        Transfer_From = 8,
        Ringing_New_Case = 9,
        Ringing_Continuing_Case = 10,
        Ringing_New_Message = 11,
        Ringing_Continuing_Message = 12,
        Answered_JunkMail = 13,
        Ringing_Agent_ReQueued = 14,
        Ringing_Agent_ForceForward = 15,
        Ringing_System_ForceForward = 16,
        Transfer_From_BySystem = 17,
        RoutingFailure = 18,
        DeletedFromQueue = 19,
        Abandoned = 20,
        Redirected = 21,
        DeliveredToPreferredAgent = 22,
        Delivered = 23,
        NonAcdDelivered = 24,
        Picked = 25,
        Queued = 26,
        Ringing_Abandon = 27,
        Declined = 28,
        FailedToEstablish = 29,
        Timeout = 30,
        System = 31,
        TransferToMailbox = 32,
    }

    /// <summary>
    /// The stored segment codes of a CDR that Translate names; Unknown is 0, the others numbered in the order Translate reads them.
    /// </summary>
    public enum CDRSegmentType
    {
        Unknown = 0,
        InternalOutbound = 1,
        InternalNonACDAnswered = 2,
        InternalNonACDAbandoned = 3,
        InternalACDAnswered = 4,
        InternalACDAbandoned = 5,
        InternalACDInterflowed = 6,
        InternalACDRequeued = 7,
        InternalACDUnavailable = 8,
        LocalOutbound = 9,
        LocalNonACDAnswered = 10,
        LocalNonACDAbandoned = 11,
        LocalACDAnswered = 12,
        LocalACDAbandoned = 13,
        LocalACDInterflowed = 14,
        LocalACDRequeued = 15,
        LocalACDUnavailable = 16,
        LongDistanceCall = 17,
    }

    /// <summary>
    /// The stored server codes that Translate names, numbered in the order Translate reads them.
    /// </summary>
    public enum ServerType
    {
        InterflowServer = 1,
        EmailServer = 2,
        IVRRoutingServer = 3,
        ChatServer = 4,
        NEGVTServer = 5,
        ICP3300Server = 6,
        FaxServer = 7,
        WFSRelay = 8,
        Mitai5000Server = 9,
        MicrosoftLync = 10,
        IVRRoutingServerWfo = 11,
        SmsServer = 12,
        SipServer = 13,
    }

    /// <summary>
    /// The device types of the LnkSetting rows, with the numbers of jaltaRen.Lookup.DeviceTypes (ANI 4, DNIS 5, MediaServer 30 ...);
    /// OutboundGroup, which that enum lacks, takes a number it leaves free.
    /// </summary>
    public enum MediaResourceTypes
    {
        AccountCode = 1,
        Agent = 2,
        AgentGroup = 3,
        AutoNumberIdentification = 4,
        DigitsNumberIdentification = 5,
        Employee = 7,
        EmployeeGroup = 8,
        Extension = 9,
        Queue = 11,
        QueueGroup = 12,
        Trunk = 14,
        Site = 29,
        EMailWebChatMediaServer = 30,
        OutboundGroup = 121,
        AccountCodeGroup = 48,
        Port = 50,
        HuntGroup = 51,
    }

    /// <summary>
    /// A scheduled report's state, numbered as jaltaRen.Lookup.States (NotApplicable 0 ... DataLimitExceeded 9, FailedNoEmail 10).
    /// </summary>
    public enum ScheduledReportState
    {
        NotApplicable = 0,
        Pending = 1,
        Processing = 2,
        Complete = 3,
        Failed = 4,
        Deleted = 5,
        NoData = 6,
        NotAvailableForNode = 7,
        SentToClient = 8,
        DataLimitExceeded = 9,
        EmailFailedNoEmailAddress = 10,
    }

    /// <summary>
    /// A node's family, numbered as jaltaRen.Lookup.NodeFamilies (None 0, Voice 1, Email 2, OpenMedia 4, Chat 7, VWMNODEFAMILY 14, SMS 15).
    /// </summary>
    public enum NodeFamilyType
    {
        Unknown = 0,
        Voice = 1,
        Email = 2,
        OpenMedia = 4,
        Chat = 7,
        SMS = 15,
        VWM = 14,
    }

    /// <summary>
    /// The stored result codes of the call accounting fraud check; None is 0, the others numbered in the order Translate reads them.
    /// </summary>
    public enum FraudResult
    {
        None = 0,
        TrunkOutboundCall = 1,
        Country = 2,
        Area = 3,
        Error = 4,
        Cost = 5,
        NumberNotAllowed = 6,
    }

    /// <summary>
    /// The period of a report's interval value: 0 is not applicable (Translate tests it first), Weekly and Monthly the next numbers.
    /// </summary>
    public enum ReportPeriod
    {
        Weekly = 1,
        Monthly = 2,
    }

    /// <summary>
    /// A reason code's type, numbered as the reason code device types of jaltaRen.Lookup.DeviceTypes (MakeBusyReasonCode 16, DNDReasonCodes 46).
    /// </summary>
    public enum ReasonCodeTypes
    {
        MakeBusy = 16,
        DND = 46,
    }

    /// <summary>
    /// The system reason code types that Translate compares with the stored reason type number.
    /// </summary>
    public static class SysCodeType
    {
        public const int MakeBusy = (int)ReasonCodeTypes.MakeBusy;
    }

    /// <summary>
    /// The device type code that Translate reads for a voice node: 0, which no MediaResourceTypes member holds.
    /// </summary>
    public static class Constants
    {
        public const int DEVICE_TYPE_VOICE_NODE = 0;
    }
}
