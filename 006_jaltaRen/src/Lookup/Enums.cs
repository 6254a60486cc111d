using System;
using System.ComponentModel;
using jaltaRen.Framework.ContactCenterManagement.Util;

namespace jaltaRen.Lookup
{

    /// <summary>
    /// Denotes the media server delete queue states.
    /// </summary>
    [Flags]
    public enum ManageInboxDeleteStates
    {
        /// <summary>
        /// Unused.
        /// </summary>
        NotApplicable = 1,

        /// <summary>
        /// Indicates a queued delete.
        /// </summary>
        Pending = 2,

        /// <summary>
        /// Indicates the delete is being processed.
        /// </summary>
        Processing = 4,

        /// <summary>
        /// Indicates the delete process has completed successfully.
        /// </summary>
        Complete = 8,

        /// <summary>
        /// Indicates the delete process has failed.
        /// </summary>
        Failed = 16,

        /// <summary>
        /// The delete process deleted data successfully.
        /// </summary>
        Deleted = 32,

        /// <summary>
        /// The delete process did not find data for the specified criteria
        /// </summary>
        NoData = 64,

        /// <summary>
        /// The node could not be reached for this delete request.
        /// </summary>
        NotAvailableForNode = 128,

        /// <summary>
        /// The delete request has been added to the active delete queue and has been sent to the 
        /// client application process.
        /// </summary>
        SentToClient = 256
    }

    /// <summary>
    /// Takes its numbers from declaration order, starting at zero.
    /// </summary>
    public enum AgentGroupRoles
    {
        enuExchange,
        enuChat,
        enuOpenMedia,
        FaxRole,
    }

    /// <summary>
    /// Shown through LocalizedEnumConverter, so each member needs matching localized text for
    /// display.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum DeviceTypes
    {
        /// <summary>
        /// The numbers are explicit; 19-27 are the iQueue types (declared at the end) and 47 is
        /// unused, so existing values keep their meaning.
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
        /// The numbers from 28 to 45 match ConfigurationElement, so a value carried over between
        /// the two enums keeps its meaning.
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
        Subscriber = 42,
        SubscriberGroup = 43,
        Supervisor = 44,
        ExtensionDivision = 45,
        DNDReasonCodes = 46,
        AccountCodeGroups = 48,
        Computer = 49,
        // the business objects' (MediaEntities, Reporting, SIP, Contacts) device types that the list lacks
        ChannelBased = 100,
        EmailReport = 101,
        ReportSchedule = 102,
        Tracking1 = 103,
        Tracking2 = 104,
        Tracking3 = 105,
        Tracking4 = 106,
        Tracking5 = 107,
        Tracking6 = 108,
        Tracking7 = 109,
        VQMCallflow = 110,
        SIP = 111,
        PA = 112,
        RingGroup = 113,
        ContactGroup = 114,
        Port = 50,
        HuntGroup = 51,
        Callflow = 52,
        Traffic = 53,
        Workload = 54,
        Variable = 55,
        WarningReason = 56,
        ScoringStopTerm = 57,
        SpecialDeviceDN = 58,
        Endpoint = 59,
        Miscellaneous = 60,
        COMPASS = 61,
        Contacts = 62,
        DNISGroupMgmt = 63,
        MediaServerTrunk = 64,
        TelephonyServer = 65,
        // Device types the security lists and media sync use that had no member.
        CallAccountingReport = 66,
        VsCallTable = 67,
        AgentQueueTable = 68,
        AgentQueueLongestTable = 69,
        AgentTable = 70,
        ContactCenterAgentState = 71,
        ContactCenterAgent = 72,
        ContactCenterQueue = 73,
        ContactCenterTeam = 74,
        Shift = 75,
        UserGroup = 76,
        IPARSStation = 77,
        AnnouncementAgent = 78,
        // The iQueue types in the gap 19-27, with the numbers the configuration transformers give their tables
        // (tblConfig_IQueueAction 19, ...ActionGroup 20, ...ExitReason 23), and the names the transformers use.
        IQueueAction = 19,
        IQueueActionGroup = 20,
        IQueueVoiceCallbackQueue = 21,
        IQueueVoiceCallbackQueueGroup = 22,
        IQueueExitReason = 23,
        IQueueWebCallbackQueue = 26,
        IQueueWebCallbackQueueGroup = 27,
        // types of the transformers' lookup that the list lacks (the skill types share the extension tables)
        IQueueActionGroupMember = 115,
        SkillsetDefinition = 116,
        SkillsetGroup = 117,
        SkillDefinition = 118,
        SkillGroup = 119,
        TrapConference = 120,
        // other-version device types that the site's report pages and controllers name
        NotApplicable = 0,
        ACSMediaServer = 121,
        AttendantExtension = 122,
        CiscoRoute = 123,
        CiscoRouteList = 124,
        CiscoRoutePattern = 125,
        CostCenter = 126,
        DID_Voice = 127,
        DID_Voicemail = 128,
        DNISDevice = 129,
        DNISDeviceGroup = 130,
        Device = 131,
        DeviceAgentGroup = 132,
        DeviceCCSSchedule = 133,
        DeviceGroup = 134,
        DeviceMediaAgentGroup = 135,
        DevicePair = 136,
        DevicePairGroup = 137,
        DeviceTeam = 138,
        DtmfGroupGroup = 139,
        Feature = 140,
        MediaServerGroup = 141,
        Phantom = 142,
        RNgenpart = 143,
        Report = 144,
        ScheduleDevice = 145,
        Screener = 146,
        SiteGroup = 147,
        SupervisorDevice = 148,
        TIFFImage = 149,
        UAE = 150,
        User = 151,
        VoiceGroup = 152,
        VoicemailExtension = 153,
        VoicemailGroup = 154,
        WFSSchedule = 155,
        System = 156,
        AdvancedDialer = 157,
        AgentWithPhone = 158,
        Dialer = 159,
        Queue30 = 160,
        ACDQueue = 161,
        CSQ = 162,
        CallHandlingApplicationDN = 163,
        DIALPLAN = 164,
        DialPlan = 165,
        ExternalDialNumber = 166,
        IPTeleset_IDS = 167,
        LPONOCSQ = 168,
        NativePhone = 169,
        None = 170,
        SIPEndpoint = 171,
        ServiceAccess = 172,
        Unknown = 173,
        Unkwown = 174,
        UserPort = 175,
        Workflow = 176,
        CallQueue = 177,
        CallerID = 178,
        IP = 179,
        MOBILE = 180,
        Tone = 181,
        Voicemail = 182,
        Web = 183,
        AgentRole = 184,
        CallbackRequest = 185,
        Normal = 186,
        Phone = 187,
        Position = 188,
        QueueByPeriodChartMonitor = 189,
        QueueGroupByPeriodChartMonitor = 190,
        Sub = 191,
        ePhoneSet = 192,
        eWorkItem = 193,
    };

    public enum EmployeeRoles
    {
        enuExchange,
        enuUser,
        enu6120,
        TransactionRole,
    };

    public enum ExchangeDiagnosticActionType
    {
        /// <summary>
        /// Explicit numbers from 1 with no gaps; a new action takes the next number, 27.
        /// </summary>
        CreatePublicFolder = 1,
        ModifyPublicFolder = 2,
        DeletePublicFolder = 3,

        CreateCustomAttributeOnPublicFolder = 4,
        ModifyCustomAttributeOnPublicFolder = 5,
        DeleteCustomAttributeOnPublicFolder = 6,

        CreateFileInPublicFolder = 7,
        ModifyFileInPublicFolder = 8,
        DeleteFileInPublicFolder = 9,

        RegisterEventSinkOnPublicFolder = 10,
        RegisterTimeOnPublicFolder = 11,

        ReadRegistry = 12,
        WriteRegistry = 13,

        GetBackOfficeURL = 14,

        PublicFolderExists = 15,
        CustomAttributeOnPublicFolderExists = 16,
        FileInPublicFolderExists = 17,

        GetAllExchangeDevices = 18,
        SaveAllExchangeDevices = 19,
        CheckAllExchangeDevices = 20,
        LoadExchangeDevicesForValidation = 21,

        MailAddressOnPublicFolderExists = 22,
        SetMailAddressOnPublicFolder = 23,

        SendStatusNotification = 24,
        UpdateDataTableRowStatus = 25,

        MiscTest = 26
    }

    #region Types Added Around v5.9

    /// <summary>
    /// Device-type numbers up to 45 are the same as in DeviceTypes, and configuration-only elements
    /// start at 101.
    /// </summary>
    public enum ConfigurationElement
    {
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

        ExtensionDivision = 45,

        Enterprise = 101,
        Alarm = 102,
        Schedule = 103,
        ExclusionDayList = 104,

        AgentGroupMembers = 105,
        AutoAcknowledgement = 106,
        TeamAgentGroupMembers = 107,
        AttendantGroupMembers = 108,
        DivisionGroupMembers = 109,
        DNISGroupMembers = 110,
        DTMFGroupMembers = 111,

        EmployeeAccountCodeMembers = 112,
        EmployeeAgentMembers = 113,
        EmployeeExtensionMembers = 114,
        EmployeeGroupMembers = 115,
        ExtensionGroupMembers = 116,
        ExtensionVoiceMailGroupMembers = 117,
        /// <summary>
        /// 118–120, 125 and 138 are skipped, so those numbers must not be given to new elements.
        /// </summary>
        PhoneNumberGroupMembers = 121,
        QueueGroupMembers = 122,
        QueueAgentGroupMembers = 123,
        TrunkGroupMembers = 124,

        SecurityDeviceList = 126,
        SecurityGlobalProfileList = 127,
        SecurityRealTimeMonitorList = 128,
        SecurityReportList = 129,
        SecuritySiteList = 130,
        SecurityUserList = 131,

        SecurityRole = 132,

        ComputerName = 133,
        SMTPServer = 134,

        /// <summary>
        /// None is 0 but is declared out of order; AllEnterprise, AllConfiguration and Everything
        /// are grouping values with explicit numbers.
        /// </summary>
        None = 0,
        AllEnterprise = 135,
        AllConfiguration = 136,
        Everything = 137,
        AllWallBoarder = 139,

        SecurityCardDesignList = 140,

        AlarmStatus = 141,

        UserAlarm = 142,
        Server = 143,
        UserTable = 144,
        EmployeeTable = 145,
        SkillTable = 146,
        MonitorSkillEventCounter = 147,
        AgentSkillActivityCounter = 148,
    }

    /// <summary>
    /// Starts at 1, so a default 0 is none of the defined change types.
    /// </summary>
    public enum ConfigChangeType
    {
        Add = 1,
        Update = 2,
        Delete = 3
    }

    public enum AuditCalls
    {
        Seconds_15,
        Seconds_30,
        Seconds_60,
        Hours_2,
        Hours_24
    }

    public enum ExtensionTypes
    {
        VoiceExtension = 1,
        VoiceMailExtension = 2,
        iQueueExtension = 3,
        AutoAttendant = 4,
        Attendant = 5,
        ACDMaster = 6,
        Supervisor = 7,
        PbxMask = 8,
        Direct = 9,
        Agent = 10,
    }

    public enum LicenseViolationTypes
    {
        TooManyMediaServers = 1,
        TooManyEmployees = 2,
        TooManyExtensions = 3,
        ConcurrentEmployeeAgentLogin = 4
    }

    public enum MediaServerControllerTypes
    {
        AGENTS_EXT_GATEWAY,
        QUEUING_GATEWAY,
        ENTERPRISE_NODE,
        LANCE
    }

    /// <summary>
    /// Required to pass in state for the ACD Path Presence call.
    /// </summary>
    public enum ACDPresence
    {
        /// <summary>
        /// Values come from declaration order, so new presences go at the end; PresentNotLoggedIn
        /// is the last one.
        /// </summary>
        Unknown,
        Loggedoff,
        Idle,
        ACD,
        ACDHold,
        NonACD,
        NonACDHold,
        Outbound,
        OutboundHold,
        DND,
        WorkTimer,
        MKB,
        Ringing,
        SysMKB,

        /// <summary>
        /// This Presence will be displayed in the Real Time monitor for agents who reached their multiple login session limit.
        /// </summary>
        PresentNotLoggedIn
    }

    /// <summary>
    /// An enum of various call events reported by 3rd party switches or the iQGateway.  This is used
    /// to trigger alarms.
    /// </summary>
    public enum CallEventType
    {
        /// <summary>
        /// An uninitialized call event.  Do not use.
        /// </summary>
        Uninitialized,

        /// <summary>
        /// A call event reported as soon as the call has been identified as ACD-related.
        /// Some switches will not provide such an event, in which case, no alarm will
        /// trigger.
        /// </summary>
        InQueue,


        /// <summary>
        /// Events below take implicit numbers, so reordering or inserting one changes the numbers
        /// of stored or transmitted events and of alarm definitions that use them.
        /// </summary>
        Ringing,
        AnswerACD,
        AnswerNonACD,
        Hold,
        HoldRetrieve,
        HoldAbandon,
        HangUp,
        SetAccountCode,

        /// <summary>
        /// Some switches will not support this event, in which case no alarm will trigger.
        /// </summary>
        IVREnter,
        IVRExit,
        CallNote,
        Recording,
        Logout,

        StartWorkTimer,
        FinishWorktimer,
        
        /// <summary>
        /// The agent has cleared the work timer.
        /// </summary>
        Idle,

        Outbound,
        ConferenceStart,

        Requeue,

        /// <summary>
        /// This misspelled name is part of the contract, like Transfered below.
        /// </summary>
        MutliEvent,

        Unknown,
        MiTaiExtCallReceived,

        /// <summary>
        /// This indicates the finish of segment.
        /// </summary>
        SegmentCompleted,
        Abandoned,
        Transfered,
        Interflowed,

        /// <summary>
        /// Call was abandoned after it is interflowed
        /// </summary>
        InterflowedAbandoned,
        QueueUnavailable,

        /// <summary>
        /// This indicates the change in agent state we passed.
        /// </summary>
        SetMakeBusy,

        /// <summary>
        /// This indicates the change in agent state we passed.
        /// </summary>
        RemoveMakeBusy,

        /// <summary>
        /// Conference is ended.  No alarm defn applicable for this event.
        /// </summary>
        ConferenceEnd,

        ClassificationCode,
        /// <summary>
        /// This is final hangup event for the agent.
        /// </summary>
        CallEnd,

        /// <summary>
        /// The MiTAI call was delivered on a monitored extension.
        /// </summary>
        MiTaiCallDelivered,

        /// <summary>
        /// The MiTAI call was redirected on a monitored extension.
        /// </summary>
        MiTaiCallDiverted,

        /// <summary>
        /// This is the summary event contains some information
        /// if a call is stuck other than the regular event
        /// </summary>
        Summary
    }

    public enum CallDirection
    {
        /// <summary>
        /// Outgoing gets 2 by following Incoming; 0 is not a defined direction.
        /// </summary>
        Incoming = 1,
        Outgoing,
        Inbound = 3,
        Outbound = 4,
    }

    public enum Months
    {
        /// <summary>
        /// Jan starts at 1, so a cast matches DateTime.Month directly: (Months)3 is Mar.
        /// </summary>
        Jan = 1,
        Feb,
        Mar,
        Apr,
        May,
        Jun,
        Jul,
        Aug,
        Sep,
        Oct,
        Nov,
        Dec
    }

    public enum EventShiftType
    {
        Shift,
        TimeOff,
        Unavailable,
        Break
    }

    public enum ACDVariableTypes
    {
        CALLS_WAITING_IN_QUEUE,
        LONGEST_CALLER_WAITING_IN_QUEUE,
        AGENTS_AVAILABLE,

        OFFERED_CALLS_TODAY,
        ANSWERED_CALLS_TODAY,
        ABANDONED_CALLS_TODAY,
        ANSWER_PERCENTAGE_TODAY,
        SERVICE_PERCENTAGE_TODAY,

        AGENTS_IDLE,
        AGENTS_ON_ACD,
        AGENTS_ON_NON_ACD,
        AGENTS_ON_OUTBOUND,
        AGENTS_ON_UNAVAILABLE,

        AVERAGE_SPEED_OF_ANSWER,
        AVERAGE_TIME_TO_ABANDON,
        AGENT_TALK_TIME,

        TOTAL_INTERFLOWED_CALLS,
        TOTAL_UNAVAILABLE_CALLS,

        TODAY_ABANDON_PERCENTAGE,

        CALL_LOAD
    }

    public enum CallInfoStreamType
    {
        /// <summary>
        /// Numbered from 0 in declaration order; PFCALLBACKTIMERECEIVED and CallbackTimeReceived
        /// are separate values, 14 and 15.
        /// </summary>
        PFCALLERNAME = 0,
        PFANI,
        PFDNIS,
        PFVERIFIEDCOLLECTEDDIGITS,
        AgentID,
        AgentExtension,
        Queue,
        CallingDeviceDomain,
        ExtensionKey,
        ExtensionName,
        ExtensionDescription,
        OriginatingMedia,
        PFDNISNAME,
        PFCOLLECTEDINFO,
        PFCALLBACKTIMERECEIVED,
        CallbackTimeReceived,
        PFCALLBACKCLIENTPREFERREDTIME,
        LastQueryResult,
        CallbackInformation,
        CallbackClientHour,
    }

    public enum AlarmDeviceType
    {
        /// <summary>
        /// Starts at 1, so the default 0 is not a valid device type.
        /// </summary>
        Queue = 1,
        Employee,
        QueueGroup,
        Conversation,
    }

    public enum AgentTraceEvents
    {
        NoEvent,
        MakeBusy
    }

    public enum ComparisonOperators
    {
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Equal,
        NotEqual,
        Between,
        In,
    }

    public enum FlexibleReportPeriodIntervals
    {
        /// <summary>
        /// 3 is skipped, so By_60_Minutes is 4; the values are explicit and must not be renumbered
        /// by declaration order.
        /// </summary>
        NotApplicable = 0,
        By_15_Minutes = 1,
        By_30_Minutes = 2,
        By_60_Minutes = 4,
        By_Day_Of_Week = 5,
        By_Month = 6,
        By_Day_Of_Month = 7
    }

    /// <summary>
    /// Indicates the extended call costing call type 
    /// </summary>
    public enum CostAllocationCallTypes
    {
        /// <summary>
        /// NoCallCostingType is 0 and so is the default; the rest follow in declaration order.
        /// </summary>
        NoCallCostingType,
        InternalCallCostingType,
        InformationOutboundCallCostingType,
        LocalOutboundCallCostingType,
        LocalInboundCallCostingType,
        InStateOutboundLDCallCostingType,
        OutOfStateOutboundLDCallCostingType,
        TollFreeInboundCallCostingType,
        TollFreeOutboundCallCostingType,
        InternationalOutboundCallCostingType,
        LocalOperatorCallCostingType,
        CollectAndCallingCardCallCostingType,
        LongDistanceOperatorCallCostingType,
        InternationalOperatorAssistedCallCostingType,
        AlternateCarrierLongDistanceCallCostingType,
        TollChargeLongDistance,
        LocalInbound = 16,
        OperatorOutward = 17,
        LocalInformation = 18,
        InStateOutward = 19,
        InternationalOperatorOutward = 20,
        TollFree = 21,
        LocalOutward = 22,
        InternationalOutward = 23,
        OtherInbound = 24,
    }

    public enum ContactsView
    {
        MyContacts,
        GlobalContacts,
        AllContacts
    }

    public enum CostingTollFraudType
    {
        /// <summary>
        /// The default 0 means no toll fraud was found.
        /// </summary>
        NoTollFraud,

        UnauthorizedTrunkOutboundCall,
        UnauthorizedCountry,
        UnauthorizedNPA,
        SMDRDataCollectionError,

        CostAboveMaxAllowed,
        NumberNotAllowed
    }

    #endregion
}
