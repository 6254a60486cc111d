using System;
using System.ComponentModel;

namespace jaltaRen.Common
{

    /// <summary>
    /// The types of states of agents that are supported
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter<EnumAgentPresence>))]
    public enum EnumAgentPresence
    {
        Absent = 0,
        Present = 1,
        NotApplicable = 2,
        LastKnown = 3,
        Available = 4,
        DND = 5,
        LoggedInReady = 6,
        Unknown = 7,
        Active = 8,
        Indeterminate = 9,
        OnBreak = 10,
        OutOfService = 11,
        PreLoggedIn = 12,
        Major = 13,
    }

    /// <summary>
    /// The types of operators used when comparing values
    /// </summary>
    public enum eOperator
    {
        GreaterThan = 0,
        GreaterThanOrEqual = 1,
        LessThan = 2,
        LessThanOrEqual = 3,
        Equal = 4,
        NotEqual = 5,
        Contains = 6,
        StartsWith = 7,
        Length = 8,
        // Operators the callers use that had no member: a suffix match, and a comparison with
        // another variable's value.
        EndsWith = 9,
        CompareVariable = 10,
        // a condition that always holds
        Always = 11,
        IsNumericallyEqualTo = 12,
        CaseContains = 13,
        IsEmpty = 14,
        NotNull = 15,
        NotContains = 16,
        Between = 17,
    }

    /// <summary>
    /// Operators used for combining filter expressions (And/Or)
    /// </summary>
    [Serializable]
    public enum CombinationOperator
    {
        And = 0,
        Or = 1,
        OrElse = 2,
        AndIfNeeded = 3,
    }

    public enum eQueueStatType : int
    {
        /// <summary>
        /// Explicit values fix each statistic's number, so new kinds should take unused values.
        /// </summary>
        AGENTS_AVAILABLE = 0,
        AGENTS_UNAVAILABLE = 1,
        AGENTS_IDLE = 2,
        CALL_LOAD = 3,
        LONGEST_WAIT_TIME = 4,
        NUMBER_CALLS_WAITING = 5,
        PATH_DND = 6,
        EXPECTED_WAIT_TIME = 7,
        AVERAGE_TIME_TO_ABANDON = 8,
        AVERAGE_TIME_TO_ANSWER = 9,
        SERVICE_LEVEL = 10,
        LAST_QUEUE_UPDATE_RECEIVED = 11,
        PATH_UNAVAILABLE = 12,

        // the statistic the callback abandon queue condition tests
        MTOT = 13,
        // the statistic a prompt queue member reads by default
        Voice = 14,
        // statistics a queue condition shows as seconds, and one it shows as true/false
        eWaitTimeForLongest_FromAgent = 15, eWaitTimeForLongestAVG = 16, eWaitTimeForLongest_FromVisitor = 17,
        eSecondsInQueue = 18, SecondsFromLastCall = 19, IsPlayingNothingAvailable = 20,
        IS_QUEUE_CLOSED_FROM_SCHEDULE = 21,
        AgentsAvailable = 22,
        AbandonedAvgTime = 23,
        AgentsIdle = 24,
        AgentsReady = 25,
        AnsweredAvgTime = 26,
        ConversationsWaiting = 27,
        EstimatedWaitTime = 28,
        LongestWait = 29,
        Announcement = 30,
        AnsweredCounter = 31,
        AnyAgents = 32,
        AvailableAgents = 33,
        AverageCallDurationFromSla = 34,
        AverageDuration = 35,
        AverageHandleTime = 36,
        AverageWaitTime = 37,
        Callback = 38,
        CallsAbandoned = 39,
        CallsInQueue = 40,
        CallsOnQueue = 41,
        CallsWaiting = 42,
        CallsWaitingInRinging = 43,
        ContractedCallVolume = 44,
        CurrentTime = 45,
        DeviationPercentageSlaAchieved = 46,
        Immediate = 47,
        LastExecuted = 48,
        LastQueueUpdateRecieved = 49,
        LoggedInAgents = 50,
        LongestCallTimeOnQueue = 51,
        LongestTimeWaitingQueue = 52,
        LongestWaitingCall = 53,
        LongestWaitingTime = 54,
        MaxWaitingCalls = 55,
        None = 56,
        NotandoneTime = 57,
        NotandoneTimeInHuntGroup = 58,
        OfferedCalls = 59,
        OldestCall = 60,
        OldestTimeAbandoned = 61,
        OldestTimeWaitingQueue = 62,
        Overflow = 63,
        PercentageSlaAchieved = 64,
        QueueTime = 65,
        ResourcesAvailable = 66,
        ServiceLevelPercentage = 67,
        StaffedAgents = 68,
        Threshold = 69,
        TimeSinceLastChange = 70,
        TotalDuration = 71,
        agents_assigned = 72,
        available_time = 73,
        bafetimer = 74,
        calls_in_queue = 75,
        calls_on_hold = 76,
        calls_on_queue = 77,
        calls_waiting = 78,
        calls_waiting_max_sec = 79,
        longest_answer_time = 80,
        longest_waiting_time = 81,
        total_time_available = 82,
        workcode_time = 83,
    }

    public enum ePFHourFormat
    {
        eSysDefault = 0,
        e12Hours = 1,
        e24Hours = 2
    }

    public enum ePFDayFormat
    {
        eHideDay = 0,
        eShowDay = 1,
        d = 2,
        h_MM_SS = 3
    }


    public enum ePFTimeFormat
    {
        eLeadingZero = 0,
        eNoLeadingZero = 1,
        HH_MM_SS_NotationLess = 2,
        d_HH_MM_SS = 3
    }

    public enum eTrueFalse
    {
        /// <summary>
        /// FALSE 0 and TRUE 1 match Convert.ToInt32 of a bool.
        /// </summary>
        FALSE = 0,
        TRUE = 1
    }
    
    public enum eCurrencyUnit
    {
        /// <summary>
        /// None is -1, so default(eCurrencyUnit) and any unset field read as Dollars (0), not None.
        /// </summary>
        None = -1,
        Dollars = 0,
        Euros = 1,
        Pounds = 2,
        Digits = 3,
        Yuan = 4,
        Real = 5
    }
    
    public enum eCurrencyFractional
    {
        /// <summary>
        /// Same pattern: an unset value reads as Cents, not None.
        /// </summary>
        None = -1,
        Cents = 0,
        Pence = 1,
        Fen = 2
    }
    
    public enum ePFGender
    {
        /// <summary>
        /// An unset value reads as Male (0), not None.
        /// </summary>
        None = -1,
        Male = 0,
        Female = 1,
        Off = None
    }

    public enum CallbackType
    {
        Voice = 0,
        WebCallback = 1,
        CallerAbandon = 2,
        Holdpositioninqueue = 3,
        // the site's callback audit (091 CallbackRequestService): the outbound call's result
        OutboundNoAnswer = 4,
        OutboundBusy = 5,
        OutboundVoiceMail = 6,
    }
    

    /// <summary>
    /// What a callback request came from: a client's request, an early (in-queue) offer, a requeue,
    /// or the server's voice-mail (VWM) callback on abandon. Stored as a byte in the request's Type.
    /// </summary>
    public enum CallbackRequestType : byte
    {
        Client = 0,
        Early = 1,
        Requeue = 2,
        VWM = 3,
    }

    public enum CallbackRequestPriority
    {
        /// <summary>
        /// A lower number means a higher priority, so an ascending sort puts HIGH first. The gaps
        /// of 5 leave room for levels in between.
        /// </summary>
        HIGH = 0,
        NORMAL = 5,
        LOW = 10,
        // the routing service's level for abandoned-call callbacks, between HIGH and NORMAL
        Two = 2,
        GreaterThanThirtyMins = 11,
    }

    public enum CallbackRequestStatus
    {
        /// <summary>
        /// Unknown is -1, so an unset status reads as NewRequest.
        /// </summary>
        Unknown = -1,
        NewRequest = 0,
        InProgress = 1,
        Requeued = 2,
        Completed = 3,
        Rejected = 4,
        ReachedMaxAttempts = 5,
        None = 6,
        // The callback API's statuses.
        Submitted = 7, Queued = 8,
        // the site's callback API (091 CallbackController): a request that can't be called back
        Invalid = 9,
    }

    public enum CallbackRequestReason
    {
        /// <summary>
        /// General reasons sit at 1, 16, 48 and 80, with detailed reasons just above each. Requeued
        /// details run from 49 to 65.
        /// </summary>
        Unknown = 0,
        NewRequest = 1,
        NewRequest_Web = 2,
        NewRequest_Voice = 3,
        NewRequest_Abandon = 4,

        InProgress = 16,
        InProgress_Conditions = 17,
        InProgress_Dialing_Agent = 18,
        InProgress_Dialing_Client = 19,
        InProgress_Agent = 20,
        InProgress_Queued = 21,
        InProgress_Connecting_Client = 22,
        InProgress_Establishing_Client = 23,

        Requeued = 48,
        Requeued_Agent = 49,
        Requeued_NoAnswer_Agent = 50,
        Requeued_NoAnswer_Client = 51,
        Requeued_Busy_Agent = 52,
        Requeued_Busy_Client = 53,
        Requeued_AnsweringMachine_Client = 54,
        Requeued_Fail_Conference = 55,
        Requeued_Fail_PBX = 56,
        Requeued_Fail_DataService = 57,
        Requeued_WaitingForQueue = 58,
        Requeued_WaitingForSchedule = 59,
        Requeued_Fail_ConnectToDestination = 60,

        Requeued_NoAnswer_AgentUnavailable = 61,
        Requeued_NoAnswer_AgentNotLoggedIn = 62,
        Requeued_NoAnswer_QueueUnavailable = 63,

        Requeued_RecordingNotSyncd = 64,
        Requeued_NoPortsProgrammedOnQueueController = 65,

        Completed = 80,
        Completed_Success = 81,
        Completed_Rejected_Agent = 82,
        Completed_Rejected_Client = 83,
        Completed_Expired_Agent = 84,
        Completed_Expired_Client = 85,
        Completed_Invalid_Destination_Agent = 86,
        Completed_Invalid_Destination_Client = 87,
        Completed_Fail_Exceeded_Client_Attempts = 88,
        Completed_Deleted_Agent = 89,

        // The reasons tblAction_VWM_CallbackRequest maps to a status; the EA ones come from the
        // enterprise agent's side of a callback.
        TooSoon, TooLate, EATooSoon, EATooLate,
        CallInProgress, AgentWrapup, EAAgentIsUnavailable, EAAgentIncallWhileAssignedACB, EAUnableToAssignCallback,
        EAClientDisconnectedBeforeConsultCallReceived, EAClientDisconnectedBeforeSupervisorEavesdrop, EAInQueueForSupervisor,
        NumberUnreachable, NumberBusy, EANumberUnreachable, EANumberBusy, ClientNoAnswer, EAClientNoAnswer,
        EARequeuedForSelectedAgent, EARequeuedForLastAgentInquired, EARequeuedForLastAgent, EARequeuedForSpecificAgent,
        EARequeuedForAnyAgent, CallSuccessful, CallUnsuccessful, EAClientAvailable, EAClientNoLongerAvailable,
        ReRingClient, ReRingClientCompleted,
        MaxAttemptsReached, EAMaxAttemptsReached, ClientMaxAttemptsReached, EAClientMaxAttemptsReached,
        AgentMaxAttemptsReached, EAAgentMaxAttemptsReached, RequestExpired, EARequestExpired, RequestDeleted, EARequestDeleted,
        // The callback API's reasons.
        Invalid, OutsideScheduleWindow,
        PartialComplete = OutsideScheduleWindow + 1,
        // 192 WorkflowProvider's reason for a callback requeued after its HPiQ workflow failed
        Error = PartialComplete + 1,
        // The routing service's reporting names: an agent hang-up without a DTMF answer requeues as UnknownNotInPBX.
        TransferredByAgent = Error + 1, TransferToCallbackQueue, UnknownNotInPBX,
        // the save-callback activity's reasons
        CallbackFromAutomation, CallbackFromOffHoursVoicemail, HoldPositionInQueue, Callback, OutsideOperatingHoursAndNoAfterHoursPath, AbandonReject,
        AgentNoAnswer = 142,
        AgentPromptForwardDisconnect = 143,
        SystemError = 144,
        Other = 145,
        NumberOverload = 146,
        NotePlaced = 147,
        InvalidDestination = 148,
        DestinationBusy = 149,
        ClosedForBusiness = 150,
        ClientDisconnectDialogFailure = 151,
        ClientConnected = 152,
        CallbackCompleted = 153,
        AnsweringMachine = 154,
        AgentNotLoggedIn = 155,
        AgentConnected = 156,
        AgentBlocked = 157,
        AgentAcquired = 158,
        AgentUnavailable = 159,
        ClickCallback = 160,
        Failed = 161,
        AbandonedCall = 162,
        UpdateCallback = 163,
        ProcessCallback = 164,
        PortAndQueueOnDifferentControllerWithRadEnabled = 165,
        // the site's callback API and audit (091 CallbackController, CallbackRequestService)
        ConditionsEngineReject = 166,
        CallerPhoneNumberEmpty = 167,
        CallbackInitiated = 168,
        CallbackCallInitiated = 169,
        ManualRequeued = 170,
        Disconnected = 171,
    }


    public enum ServerType
    {
        Default = 0,
        
        /// <summary>
        /// Remote (0x10) and FrontEnd (0x20) use distinct bits above Default 0.
        /// </summary>
        Remote = 0x10,

        FrontEnd = 0x20,
        CloudLinkAvaya = 0x21,
        CloudLinkCisco = 0x22,
    }


    /// <summary>
    /// Types of Comparison Techniques to use when executing various schedule rule conditions against a time period.
    /// </summary>
    public enum ScheduleConditionType
    {
        Date = 0,
        DOW = 1,
        Time = 2,
        Holiday = 3,
        Schedule = 4,
        Within = 5,
        RELATIVE_WEEKDAY = 6,
        SCHEDULE_REFERENCE = 7,
    }

    public enum LocalizedBaseEnum
    {
        Null = 0
    }

    public enum ServiceStartupType
    {
        /// <summary>
        /// Starts at 2 so that Automatic, Manual and Disabled equal the Windows service start types
        /// 2, 3 and 4.
        /// </summary>
        Automatic = 2,
        Manual,
        Disabled
    }

    public enum SilentMonitorLevel
    {
        None = 0,
        /// <summary>
        /// Implicit values 1-3, so member order is part of the numbering.
        /// </summary>
        SilentMonitor,
        Coach,
        Barge,
        RequestHelp,
        FULL = 5,
        Listen = 6,
        Monitor = 7,
        Whisper = 8,
        Join = 9,
        DTMF = 10,
        Full = 11,
        MonitorAndCoach = 12,
        MonitorAndWhisper = 13,
        MonitorOnly = 14,
        SilentCoach = 15,
        SpyOnly = 16,
        SpySendFull = 17,
        AnnounceOnly = 18,
        Conference = 19,
        Record = 20,
        Stop = 21,
        Normal = 22,
        Observe = 23,
    }


    public enum ChangeType
    {
        None = 0,
        Add = 1,
        Update = 2,
        Delete = 3
    }

    public interface IPersistedControl
    {
        event EventHandler ControlIsDirty;
        bool IsDirty { get; set; }
        string ControlName { get; set; }
        void Save();
        void Cancel();
    }

    public interface IShortCutFactory
    {
        void CreateShortCut(string location, string shortcutName, string targetApplicationPath, string workingDirectory, string iconPath, string arguments, bool forceCreateDestinationFolder = false);

        void DeleteShortCut(string location, string shortcutName);
    }

    public enum eSystemTrayIcon
    {
        NORMAL = 0,
        NM_WARNING = 1,
        NM_CRITICAL = 2,
        SOFTPHONE = 3,
        CHAT = 4,
        NetworkMonitorUsage = 5,
        Connected = 6,
        NewMessage = 7,
        NoCCS = 8,
        None = 9,
        alertIcon = 10,
        whiteAlertIcon = 11
    }


    // Delegates
    public delegate void OtherInstanceCallback(string[] args);


    /// <summary>SLGP_FLAGS</summary>
    [FlagsAttribute]
    public enum SLGP_FLAGS
    {
        /// <summary>The short (8.3 format) file name.</summary>
        SLGP_SHORTPATH = 1,
        /// <summary>The universal naming convention (UNC) path name.</summary>
        SLGP_UNCPRIORITY = 2,
        /// <summary>The raw path name, in which environment variables are not expanded.</summary>
        SLGP_RAWPATH = 4
    }

    public enum StartType
    {
        /// <summary>
        /// Implicit values 0-5. The first five follow the Windows service start-type order (boot 0
        /// through disabled 4), so members must not be reordered.
        /// </summary>
        boot,
        system,
        automatic,
        manual,
        disabled,
        unknown
    }
}
