/*
 * Declares the numeric codes of the real-time stream: client message kinds, client types, device
 * and MCC control actions, monitor types, return codes and their source, alarm bits, and legacy
 * message, monitor and device codes. Several enums have a byte base, so each of their values must
 * fit in 0 to 255. Many mix an implicit run with explicit numbers that continue it, so a member
 * added inside the implicit run moves every later value up and can collide with the first explicit
 * one.
 */
using System;

namespace jaltaRen.RTStream
{
    /// <summary>
    /// Login to AddClientCallAnnotationMonitor run implicitly from 0 to 22, and the explicit codes
    /// continue from 23 to 41. Similar names hold separate values, such as ClearAlarm 9,
    /// ClearAlarms 23 and reqst_CLIENT_ALARM_CLEAR 26.
    /// </summary>
    public enum ClientMsgType : byte
    {
        Login,
        WatchDog,
        Monitor,
        DeviceCtrl,
        ReplayLoadDay,
        ReplayPlay,
        ReplayForward,
        ReplayPause,
        ReplayStop,
        ClearAlarm,
        ResetDataLink,
        CallCtrl,
        VisualQueueCtrl,
        MCCMsgCtrl,
        MCCWebChatCtrl,
        SoftphoneClientMessage,
        ForceAlarm,
        EmployeeDeviceCtrl,
        AddClientCallDetail,
        AddClientCallDetailMonitor,
        BatchMonitor,
        AddClientCallAnnotation,
        AddClientCallAnnotationMonitor,
        ClearAlarms = 23,
        EMPLOYEE_DEVICECTRLMSG = 24,
        VISUAL_QUEUE_CTRLMSG = 25,
        reqst_CLIENT_ALARM_CLEAR = 26,
        reqst_CLIENT_ALARM_FORCE = 27,
        reqst_CLIENT_BATCH_MONITOR = 28,
        reqst_CLIENT_CALL_ANNOTATION = 29,
        reqst_CLIENT_CALL_ANNOTATION_MONITOR = 30,
        reqst_CLIENT_CALL_DETAIL = 31,
        reqst_CLIENT_CALL_DETAIL_MONITOR = 32,
        reqst_CLIENT_CALL_VARIABLE = 33,
        reqst_CLIENT_DEVICE_CTRL = 34,
        reqst_CLIENT_LOGIN = 35,
        reqst_CLIENT_MCCADMIN_PLUGIN = 36,
        reqst_CLIENT_MCCAGENT_PLUGIN = 37,
        reqst_CLIENT_SUPER_DEVICE_CTRL = 38,
        reqst_CLIENT_WATCHDOG = 39,
        reqst_DEV_MONITOR = 40,
        reqst_ENPRS_CLIENT_DATA_RST_LINK = 41,
        /// <summary>
        /// Max is implicit after reqst_ENPRS_CLIENT_DATA_RST_LINK (41), so it is 42, one past the
        /// last code, and it moves if a member is added before it.
        /// </summary>
        Max
    }

    /// <summary>
    /// Values are explicit from 0 to 20 with no gap; eSoftphone 7 and SOFTPHONE_CLIENT 16 are
    /// distinct values.
    /// </summary>
    public enum ClientType : byte
    {
        eUnknown = 0,
        eSuperAdvisor = 1,
        eSuperAuditor = 2,
        eAgentAdvisor = 3,
        eNetworkMonitor = 4,
        eWallboarder = 5,
        eMCCPlugin = 6,
        eSoftphone = 7,
        eAPIToolkit = 8,
        eSalesForce = 9,
        eCommunicator = 10,
        ServiceLogin = 11,
        eMultimediaRouter = 12,
        eIgnite = 13,
        LocalManager = 14,
        SALESFORCE_CONNECTOR_CLIENT = 15,
        SOFTPHONE_CLIENT = 16,
        ThickClient = 17,
        AutomationService = 18,
        PPService = 19,
        ScriptExec = 20,
    }

    /// <summary>
    /// AgentLogin is 0, so an unset DeviceCtrlActionType reads as an agent login. The implicit run
    /// ends at DeviceSnapShot 38 and ModifyCallKey continues at 39, so a member added inside the
    /// run would put DeviceSnapShot on 39, sharing it with ModifyCallKey.
    /// </summary>
    public enum DeviceCtrlActionType : byte
    {
        AgentLogin,
        AgentLogout,
        AgentSetMKB,
        AgentRemMKB,
        QueueSetDND,
        QueueRemDND,
        RedirectCall,
        RemoveCall,
        RemoveAbandonedCall,
        CallbackAbandonedCall,
        CancelWorkTimer,
        HotDskUsrLogin,
        HotDskUsrLogout,
        AgentLoginToAllGroups,
        DeviceJoinGroup,
        DeviceJoinAllGroups,
        DeviceLeaveGroup,
        DeviceLeaveAllGroups,
        ExtnSetDND,
        ExtnRemDND,
        ExtnAddClassificationCode,
        ExternalAgentLogin,
        ExternalAgentLogout,
        ExternalHotDskUsrLogin,
        ExternalHotDskUsrLogout,
        TestHotDeskBlankPin,
        CancelReseizeTimer,
        TagAsJunk,
        TransferToQueue,
        PickEmail,
        BulkJunking,
        FowardEmail,
        RemoveEmailFromView,
        AgentLogoutAndRequeueActiveChats,
        AcceptCall,
        HoldCall,
        RetrieveCall,
        ClearCall,
        DeviceSnapShot,
        ModifyCallKey = 39,
        ALTER = 40,
        AgentPingServer = 41,
        AgentStatusChange = 42,
        BECOME_AVAILABLE = 43,
        CLEAR_RINGGRP_EXTN_DND = 44,
        CONFERENCE = 45,
        CONSULT = 46,
        CallExternalTransfer = 47,
        CallNoReplyNeeded = 48,
        CallPickUp = 49,
        CallReply = 50,
        CallTransferToAgent = 51,
        ClassificationCode = 52,
        ConfigDefaults = 53,
        ConfigLGN = 54,
        DeviceCtrl_User_Force = 55,
        DeviceCtrl_User_UnForce = 56,
        LogoutAll = 57,
        MAKE_READY = 58,
        MCCForceLogout = 59,
        MCCLoginWithoutJoinAllGroups = 60,
        /// <summary>
        /// NONE is 61, not 0, so a test against NONE does not catch an unset value, which reads as
        /// AgentLogin.
        /// </summary>
        NONE = 61,
        PRESENCEDEFAULTDISABLE = 62,
        PRESENCEDEFAULTENABLE = 63,
        PostWorkItemCtrl = 64,
        RECONNECT = 65,
        Reseize = 66,
        SET_RING = 67,
        SET_RINGGRP_EXTN_DND = 68,
        SET_RINGGRP_REM_POOLED = 69,
        SET_RINGGRP_REM_UNCONDITIONAL = 70,
        TRANSFER = 71,
        VqPick = 72,
        opCompleteDND = 73,
        opDNDRemoveDevice = 74,
        opDNDSetDevice = 75,
        opDataLogin = 76,
        opJoinGrpSkillGrp = 77,
        opJoinGrpSkillLg = 78,
        opLeaveGroupSkillGrp = 79,
        opSetRecordCounter = 80,
        TransferWorkItem = 81,
        AGENT_LOGIN_PIN = 82,
        SET_MONITOR = 83,
    }

    /// <summary>
    /// This enum shares member names with MCCCtrlActionTypes but uses different numbers.
    /// TransferToAgent is 4 here and 9 there, and PingExchangeServer is 11 here and 12 there, so
    /// casting a value between the two types changes the action.
    /// </summary>
    public enum MCCChatCtrlActionTypes : int 
	{
	    Unknown = 0,
        Pick    = 1,
        SendMsg = 2,
        CloseSession = 3,
        TransferToAgent = 4,
        TransferToQueue = 5,
        ForceForward = 6,
        CreditAccountCode = 7,
        CoBrowseBegin = 8,
        CoBrwoseEnd = 9,
        CoBrowseSetURL = 10,
	    PingExchangeServer = 11,
    }

    public enum MCCCtrlActionTypes : int
    {
        Unknown = 0,
        Pick = 1,
        Reply = 2,
        NoReplyNeeded = 3,
        Junk = 4,
        Hold = 5,
        RemoveHold = 6,
        ForceForward = 7,
        CreditAccountCode = 8,
        TransferToAgent = 9,
        TransferToQueue = 10,
        TransferExternal = 11,
        PingExchangeServer = 12,
    }

    /// <summary>
    /// Starts at Success 1, so 0 names no return code and an unset value is neither Success nor
    /// Failure.
    /// </summary>
    public enum MCCRoutingRCTypes : int
    {
        Success = 1,  // success
        Failure = 2,   // failure
        UnexpectedMsgState = 3,
        UnexpectedAgentState = 4,
        MsgNotInAgentInbox = 5,
        ExchangeDown = 6,
        MultipleAgentLogin = 7,
        // The routing engine's request and cache failures (083).
        MCC_ROUTING_INVALID_REQUEST = 8,
        CACHE_INVALID_TRANSACTION_REQUEST = 9,
        CACHE_INVALID_REQUEST = 10,
        CACHE_NO_RECORD_FOUND = 11,
        CACHE_INVALID_STATE = 12,
        CACHE_CLIENT_SIDE_FAILURE = 13,
        AgentNotLoggedIn = 14,
        EnterpriseRoutingError = 15,
        SuccessfulDeviceCommand = 16,
    }

    /// <summary>
    /// The byte base holds explicit values from Unknown 0 to ChatCloseSessionRequestDenied 10.
    /// </summary>
    public enum MCCSrvrMsgTypes : byte
    {
        Unknown = 0,
        ItemOffered = 1,
        ItemEstablished = 2,
        ItemHandled = 3,
        ItemDeleted = 4,
        ChatMsgReceived = 5,
        ChatSessionClosed = 6,
        ChatCoBrowseBeginByCustomer = 7,
        ChatCoBrowseNewPageByCustomer = 8,
        ChatCoBrowseEndByCustomer = 9,
        ChatCloseSessionRequestDenied = 10
    }
    
    /// <summary>
    /// Unknown is 0, and Voice 1 to Sms 5 follow implicitly.
    /// </summary>
    public enum MediaFamilyTypes : int
	{
		Unknown,
		Voice,
		Email,
		Fax,
		Chat,
        Sms
	}

	/// <summary>
	/// Add 0, Remove 1 and Refresh 2 are implicit, and mnactn_CANCEL is set to 3, the next free
	/// value.
	/// </summary>
	public enum MonitorActionTypes : int
	{
		Add,
		Remove,
		Refresh,
		mnactn_CANCEL = 3,
	}

    /// <summary>
    /// The implicit run is 0 to 54, ending at RemoveConcurrentAgents, and ConfigSAPBXTime continues
    /// at 55. Each Remove member is its Add member plus one, as with AddQueueNow 6 and
    /// RemoveQueueNow 7. Up to RemoveQueueGroupByPeriod (37), every Add is even. Presence takes 38
    /// alone, so from AddCallbackGlobal (39) on every Add is odd, and parity does not tell adds
    /// from removes.
    /// </summary>
    public enum MonitorType : byte
    {
        AddAgentState,
        RemoveAgentState,
        AddAgentShift,
        RemoveAgentShift,
        AddQueueByPeriod,
        RemoveQueueByPeriod,
        AddQueueNow,
        RemoveQueueNow,
        AddAgentGroup,
        RemoveAgentGroup,
        AddQueueGroupNow,
        RemoveQueueGroupNow,
        AddQueueGroupTotals,
        RemoveQueueGroupTotals,
        AddQueueTotals,
        RemoveQueueTotals,
        AddExtensionState,
        RemoveExtensionState,

        AddEmployeeState,
        RemoveEmployeeState,
        AddPBXTime,
        RemovePBXTime,
        AddStreamStats,
        RemoveStreamStats,
        AddAlarm,
        RemoveAlarm,
        AddVisualQueue,
        RemoveVisualQueue,
        AddEmployeeMultiMediaState,
        RemoveEmployeeMultiMediaState,
        AddEmployeeAdherence,
        RemoveEmployeeAdherence,
        AddActualEventAdherence,
        RemoveActualEventAdherence,
        AddOutOfAdherence,
        RemoveOutOfAdherence,
        AddQueueGroupByPeriod,
        RemoveQueueGroupByPeriod,
        Presence,
        AddCallbackGlobal,
        RemoveCallbackGlobal,
        AddCallbackVisualQ,
        RemoveCallbackVisualQ,
        AddPort,
        RemovePort,
        AddAgentInbox,
        RemoveAgentInbox,
        AddEmployeeShiftDay,
        RemoveEmployeeShiftDay,
        AddExtensionNow,
        RemoveExtensionNow,

        AddIVRState,
        RemoveIVRState,

        AddConcurrentAgents,
        RemoveConcurrentAgents,
        /// <summary>
        /// From 56 to 108 the mntype_ members come in pairs, with each _CANCEL member one above its
        /// base, as with mntype_QUEUE_NOW 101 and mntype_QUEUE_NOW_CANCEL 102.
        /// mntype_PRESENCE_AGENT (92) has no cancel member, so bases are even before it and odd
        /// after it. The highest value, 108, fits the byte base.
        /// </summary>
        ConfigSAPBXTime = 55,
        mntype_ACTUAL_EVENT_ADHERENCE = 56,
        mntype_ACTUAL_EVENT_ADHERENCE_CANCEL = 57,
        mntype_AGENT_GROUP = 58,
        mntype_AGENT_GROUP_CANCEL = 59,
        mntype_AGENT_INBOX = 60,
        mntype_AGENT_INBOX_CANCEL = 61,
        mntype_AGENT_SHIFT_STATS = 62,
        mntype_AGENT_SHIFT_STATS_CANCEL = 63,
        mntype_AGENT_STATE = 64,
        mntype_AGENT_STATE_CANCEL = 65,
        mntype_ALARM = 66,
        mntype_ALARM_CANCEL = 67,
        mntype_CALLBACK_GLOBAL = 68,
        mntype_CALLBACK_GLOBAL_CANCEL = 69,
        mntype_CALLBACK_VISUALQUEUE = 70,
        mntype_CALLBACK_VISUALQUEUE_CANCEL = 71,
        mntype_CONCURRENT_AGENTS = 72,
        mntype_CONCURRENT_AGENTS_CANCEL = 73,
        mntype_EMPLOYEE_ADHERENCE = 74,
        mntype_EMPLOYEE_ADHERENCE_CANCEL = 75,
        mntype_EMPLOYEE_MULTIMEDIA_STATE = 76,
        mntype_EMPLOYEE_MULTIMEDIA_STATE_CANCEL = 77,
        mntype_EMPLOYEE_SHIFT_DAY = 78,
        mntype_EMPLOYEE_SHIFT_DAY_CANCEL = 79,
        mntype_EMPLOYEE_STATE = 80,
        mntype_EMPLOYEE_STATE_CANCEL = 81,
        mntype_EXTENSION_NOW = 82,
        mntype_EXTENSION_NOW_CANCEL = 83,
        mntype_EXTENSION_STATE = 84,
        mntype_EXTENSION_STATE_CANCEL = 85,
        mntype_IVR_STATE = 86,
        mntype_IVR_STATE_CANCEL = 87,
        mntype_OUT_OF_ADHERENCE = 88,
        mntype_OUT_OF_ADHERENCE_CANCEL = 89,
        mntype_PBX_TIME = 90,
        mntype_PBX_TIME_CANCEL = 91,
        mntype_PRESENCE_AGENT = 92,
        mntype_QUEUE_BY_PERIOD = 93,
        mntype_QUEUE_BY_PERIOD_CANCEL = 94,
        mntype_QUEUE_GROUP_BY_PERIOD_TOTAL = 95,
        mntype_QUEUE_GROUP_BY_PERIOD_TOTAL_CANCEL = 96,
        mntype_QUEUE_GROUP_NOW = 97,
        mntype_QUEUE_GROUP_NOW_CANCEL = 98,
        mntype_QUEUE_GROUP_TOTALS = 99,
        mntype_QUEUE_GROUP_TOTALS_CANCEL = 100,
        mntype_QUEUE_NOW = 101,
        mntype_QUEUE_NOW_CANCEL = 102,
        mntype_QUEUE_TOTALS = 103,
        mntype_QUEUE_TOTALS_CANCEL = 104,
        mntype_STREAM_STATISTICS = 105,
        mntype_STREAM_STATISTICS_CANCEL = 106,
        mntype_VISUAL_QUEUE = 107,
        mntype_VISUAL_QUEUE_CANCEL = 108,
    }

    /// <summary>
    /// Success is 0 here but 1 in RTServerReturnCode and MCCRoutingRCTypes, so a client code and a
    /// server code with the same number do not mean the same thing.
    /// </summary>
    public enum RTClientReturnCode
    {
        Success = 0,
        AckTimeout = 1,
    }

    /// <summary>
    /// Codes group by range: 1 and 2 for success and failure, 100 to 103 for login, and 200 to 243
    /// for the rest, with no gap inside any range. 0 names no code.
    /// </summary>
    public enum RTServerReturnCode
    {
        Success = 1,
        Failure = 2,

        LoginAuthenticationError = 100,
        LoginUserAlreadyLoggedIn = 101,
        LoginMultipleUserLogin = 102,
        LoginClientNotLoggedIn = 103,

        MonitorAlreadyAdded = 200,
        MonitorTypeUnknown = 201,
        
        MediaServerUnavailable = 202,
        MediaOffline = 203,
        MediaNotInteractive = 204,

        InvalidDevice = 205,

        DeviceCtrlActionUnknown = 206,

        InternalError = 207,

        InvalidCallId = 208,

        InvalidDN = 209,

        NotLicensed = 210,

        LicenseCountExceeded = 211,
        // The server's backend and database failures (083).
        SRC_CDR_READ_FAILURE = 212,
        SRC_AGENT_NOT_FOUND_EXTN_DNLIB = 213,
        SRC_INVALID_MSG_DATA_EMPTY = 214,
        SRC_NORESP_BACKEND_PROCESS_REQ = 215,
        SRC_NORESP_BACKEND_REALTIME_SERVER = 216,
        SRC_NORESP_BACKEND_CONFIG_SERVER = 217,
        SRC_NORESP_BACKEND_WORKERMANAGER = 218,
        SRC_FAILED_AMQ_CONSUME_THREAD = 219,
        SRC_CACHE_FAILURE = 220,
        SRC_MITAI_SWITCHED_NO_RESPONSE = 221,
        SRC_MITAI_EXTN_MODE_NO_RESPONSE = 222,
        SRC_INVALID_REQUEST = 223,
        SRC_REALTIME_DATABASE_DOWN = 224,
        SRC_CMS_DATABASE_ACCESS_FAILED = 225,
        SRC_FAILED_TO_CONNECT_TO_CMSDB = 226,
        SRC_NET_NOT_FOUND = 227,
        CEFAILURE = 228,
        INVALID_EMPLOYEE = 229,
        INVALID_MEDIASERVER = 230,
        INVALID_NODE = 231,
        INVALID_STATE = 232,
        INVALID_WORKITEM = 233,
        NO_COLLECTOR_LOGGED = 234,
        NoSuchUser = 235,
        RTSERVER_ERROR_INITIALIZING = 236,
        RTSERVER_ERROR_INVALID_PORT = 237,
        RTSERVER_ERROR_UNKNOWN_SYNTAX = 238,
        SOFTPHONE_LICENSE_NOT_AVAILABLE = 239,
        UNKNWON_USERNAME = 240,
        VOICE_LICENSE_NOT_AVAILABLE = 241,
        ProviderTimeout = 242,
        DRALELIO_MWI_SERVICE_LICENSE_FAILED = 243,
    }

    /// <summary>
    /// Unknown is 0, and the sources follow from 1 to 11 with no gap.
    /// </summary>
    public enum RealtimeRCType : byte
    {
        Unknown = 0,
        RTClient,
        RTServer,
        Collector,
        MiTAI,
        MCCRoutingEngine,
        // Whose return code an ack carries (083): device control codes are the MiTAI link's.
        RT_CLIENT_MCC_ROUTING_UNKNOWN = 6,
        C_RC_ENTERPRISE_RT_MSG = 7,
        DEVICE_CONTROL = 8,
        ENTERPRISE = 9,
        RTSERVER_DEVICECTRL = 10,
        eAppError = 11,
    }

    /// <summary>
    /// Each named alarm owns one of the 32 bits, so a set of alarms is their OR and a membership
    /// test is (value &amp; flag) != 0; for example, NodeOffline | LowDiskSpace is 0x42. The
    /// unsigned base lets CTI take the top bit, 0x80000000. Because None is 0,
    /// value.HasFlag(AlarmTypes.None) is always true.
    /// </summary>
    [Flags]
    public enum AlarmTypes : UInt32
    {
        None =                  0x00000000,

        InvalidConfig =         0x00000001,
        NodeOffline =           0x00000002,
        NoAlarmsConfigured =    0x00000004,
        DataFilingIOError =     0x00000008,

        SQLError =              0x00000010,
        MSMQError =             0x00000020,
        LowDiskSpace =          0x00000040,
        TooManyAgentsLoggedIn = 0x00000080,

        TooManyNodes =          0x00000100,
        PBX_PC_TimeDrift =      0x00000200,
        SMDRRecordError =       0x00000400,
        SMDRNotExtended =       0x00000800,

        ACDRecordError =        0x00001000,
        ACDSequenceNumberError= 0x00002000,
        ExchangeLinkDown =      0x00004000,
        WebChatServerLinkDown = 0x00010000,

        IISError =              0x00020000,
        MiTAISequenceNumberError=0x00040000,
        PortsExceeded =         0x00080000,
        AlarmOutsideOfBusinessHours=0x00100000,

        SMDRLinkDown =          0x00200000,
        SMDRDataTimeout =       0x00400000,
        ACDLinkDown =           0x00800000,
        ACDDataTimeout =        0x01000000,
        MiTAILinkDown =         0x02000000,

        NoRemainingACDLicenses = 0x04000000,
        SQLDatabaseSize =        0x08000000,
        OSInstallDriveUsage =    0x10000000,
        ZENVAFENInstallDriveUsage =   0x20000000,
        SQLInstallDriveUsage =   0x40000000,
        /// <summary>
        /// Agent is declared out of order but holds bit 15 (0x00008000), the gap between
        /// ExchangeLinkDown and WebChatServerLinkDown, so every bit from 0 to 31 has exactly one
        /// name.
        /// </summary>
        Agent =                  0x00008000,
        CTI =                    0x80000000,

        /// <summary>
        /// All has every bit set, equal to the OR of all 32 named alarms, so All.HasFlag of any
        /// member is true.
        /// </summary>
        All =                  0xffffffff
    }

    //Monitor Begin ------------------------------------------------
    public enum LegacyMonitorTypes
    {
        /// <summary>
        /// AGTSTATE_MONITOR is 0 and the rest follow up to EXTN_STATE_MONITOR at 10. The first nine
        /// match the order of the SERVER_UPDATE_*_MONITOR messages, so each message number is 1005
        /// plus the monitor value; QNOW_MONITOR 3, for example, matches 1008. AGRP_NOW_MONITOR and
        /// EXTN_STATE_MONITOR have no such message.
        /// </summary>
        AGTSTATE_MONITOR = 0,
        AGTSHIFT_MONITOR,
        QBYPERIOD_MONITOR,
        QNOW_MONITOR,
        QTOTALS_MONITOR,
        SYSTEM_MONITOR,
        AGTGRP_MONITOR,
        QGRP_NOW_MONITOR,
        QGRP_TOTALS_MONITOR,
        AGRP_NOW_MONITOR,
        EXTN_STATE_MONITOR
    }
    //Monitor End -----------------------------------------------------


    //Legacy Begin ------------------------------------------------
    public enum LegacyMsgTypes : int
    {
        /// <summary>
        /// Starts at 1000 and counts up implicitly to SERVER_LOGIN_AGENT2 at 1029.
        /// </summary>
        SERVER_RECEIVED = 1000,
        SERVER_LOGIN,
        SERVER_LOGIN_DENIED,
        SERVER_DATA,
        SERVER_ARE_YOU_THERE,
        SERVER_UPDATE_AGTSTATE_MONITOR,
        SERVER_UPDATE_AGTSHIFT_MONITOR,
        SERVER_UPDATE_QBYPERIOD_MONITOR,
        SERVER_UPDATE_QNOW_MONITOR,
        SERVER_UPDATE_QTOTALS_MONITOR,
        SERVER_UPDATE_SYSTEM_MONITOR,
        SERVER_UPDATE_AGTGRP_MONITOR,
        SERVER_UPDATE_QGRP_NOW_MONITOR,
        SERVER_UPDATE_QGRP_TOTALS_MONITOR,
        SERVER_SYNC_CLOCK,
        RT_SERVER_UPDATE_CYBERACD_DB_ATTRIBUTES,
        RT_SERVER_DB_DNLD_START,
        RT_SERVER_DB_DNLD_ABORT,
        RT_SERVER_DB_DNLD_ADD_NEXT,
        RT_SERVER_DB_DNLD_END,
        RT_SERVER_SYNC_CLOCK_EX,
        SERVER_UPDATE_QNOW_MONITOR_EX,
        SERVER_UPDATE_QGRP_NOW_MONITOR_EX,
        SERVER_LOGIN_AGENT,
        RT_SERVER_ROLE_ATTR_DNLD_START,
        RT_SERVER_ROLE_ATTR_DNLD_ABORT,
        RT_SERVER_ROLE_ATTR_DNLD_ADD_NEXT,
        RT_SERVER_ROLE_ATTR_DNLD_END,
        RT_SERVER_ROLE_ATTR_DNLD_NO_ATTR,
        SERVER_LOGIN_AGENT2,
        /// <summary>
        /// The wallboarder range restarts at 64000. Its members follow as 64001 to 64009, and
        /// WALLBOARDER_MSG_IDS_END is 64010, one past the last, so any wallboarder code lies
        /// between the base and END.
        /// </summary>
        WALLBOARDER_MSG_ID_BASE = 64000,
        WALLBOARDER_CLIENT_IDENT_EX,
        WALLBOARDER_CLIENT_LOGIN_REQ,
        WALLBOARDER_LOGIN_SUCCEEDED,
        WALLBOARDER_LOGIN_FAILED,
        WALLBOARDER_CLIENT_CLOCK_REQ,
        WALLBOARDER_CLOCK_UPDATE,
        WALLBOARDER_CLIENT_REQ_MONITOR,
        WALLBOARDER_CLIENT_REQ_REMOVE_MONITOR,
        WALLBOARDER_NETWORK_COMMAND,
        WALLBOARDER_MSG_IDS_END
    }
    //Legacy End -----------------------------------------------------

    public enum LegacyDeviceTypes
    {
        /// <summary>
        /// Unknown is 0 and the types follow implicitly up to
        /// eDeviceType_iQueueWebCallBackQueueGroup at 27, so eDeviceType_MaxType is 28, the number
        /// of types including Unknown.
        /// </summary>
        eDeviceType_Unknown = 0,
        eDeviceType_AccountCode,
        eDeviceType_Agent,
        eDeviceType_AgentGroup,
        eDeviceType_ANI,
        eDeviceType_DNIS,
        eDeviceType_DNISGroup,
        eDeviceType_Employee,
        eDeviceType_EmployeeGroup,
        eDeviceType_VoiceExtension,
        eDeviceType_VoiceExtensionGroup,
        eDeviceType_Queue,
        eDeviceType_QueueGroup,
        eDeviceType_Team,
        eDeviceType_Trunk,
        eDeviceType_TrunkGroup,
        eDeviceType_MakeBusyReasonCode,
        eDeviceType_VoiceMailExtension,
        eDeviceType_VoiceMailExtensionGroup,
        eDeviceType_iQueueExtension,
        eDeviceType_iQueueExtensionGroup,
        eDeviceType_iQueueVoiceCallBackQueue,
		eDeviceType_iQueueVoiceCallBackQueueGroup,
		eDeviceType_iQueueMenuExitCode,
		eDeviceType_iQueueMenuNode,
        eDeviceType_iQueueMenuNodeGroup,
        eDeviceType_iQueueWebCallBackQueue,
		eDeviceType_iQueueWebCallBackQueueGroup,
        eDeviceType_MaxType
    }
}
