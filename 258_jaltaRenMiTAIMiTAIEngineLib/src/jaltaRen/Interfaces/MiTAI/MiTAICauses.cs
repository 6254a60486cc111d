/*
 * Declares the numeric codes exchanged with the MiTAI driver: return codes, device types, device
 * and driver states, DN, trunk and device-index kinds, event causes, call services and base device
 * types. Every value is written out explicitly, in hex or decimal and often with gaps, since each
 * must equal the native integer. The enums carry no behavior. A native value absent here still
 * casts in, but has no name. The last two enums sit in the engine namespace, the rest in the
 * interfaces namespace.
 */
namespace jaltaRen.Interfaces.MiTAI
{
    #region common MiTAI enums and structures

    /// <summary>
    /// jaltaRen MiTAI return error codes
    /// </summary>
    public enum MITAI_RETURN_CODE
    {
        // for jaltaRen MiTAI usage
        PF_MITAI_BAD_PARAMETER = -1,
        SX_NO_EVENT = -2,
        PF_MITAI_HAD_OS_EXCEPTION = -3,
        PF_MITAI_NOT_INITIALIZED = -4,
        PF_MITAI_PBX_NOT_OPEN = -5,
        PF_MITAI_MAX_PBXS_CREATED = -6,
        PF_MITAI_PBX_NOT_CREATED = -7,
        PF_MITAI_COULD_NOT_LOCK = -8,
        PF_MITAI_UNSUPPORTED_FUNCTION = -9,

        /// <summary>
        /// Codes fall into four bands: -1 to -9 above, 0 for success, 1001 to 1458 for the SXERR
        /// codes, and 13000 upward for the extra codes below. A test such as code != SX_OK catches
        /// every failure band, while code &gt; 0 misses the negative ones.
        /// </summary>
        SX_OK = 0,
        /// <summary>
        /// SXERR members are not sorted by value; for example 1257 comes before 1209, so find a
        /// code by its number, not its position. A returned number not listed here casts to an
        /// unnamed value: Enum.IsDefined returns false for it and ToString prints the bare number.
        /// </summary>
        SXERR_AGENT_PRESENT = 1257,
        SXERR_AGENT_ABSENT = 1259,
        SXERR_ALREADY_OPEN = 1261,
        SXERR_ALREADY_INITIALIZED = 1404,
        SXERR_ATTRIBUTE_NOT_SUPPORTED = 1209,
        SXERR_ATTRIBUTE_DUPLICATED = 1295,
        SXERR_ATTRIB_UNSUPPORTED_BY_PBX = 1422,
        SXERR_CALLBACK_ALREADY_PRESENT = 1277,
        SXERR_CALLBACK_NOT_PRESENT = 1278,
        SXERR_CANNOT_GET_SHARED_MEMORY = 1289,
        SXERR_CANNOT_CONNECT_SERVICE = 1360,
        SXERR_CANNOT_CREATE_MUTEX = 1405,
        SXERR_CANT_CREATE_EVENT = 1410,
        SXERR_COMMAND_REJECTED = 1299,
        SXERR_CONGESTION = 1217,
        SXERR_DATA_LOST = 1213,
        SXERR_DEVICE_ALREADY_MONITORED = 1283,
        SXERR_DEVICE_NOT_MONITORABLE = 1287,
        SXERR_DN_REQUIRED = 1407,
        SXERR_FAIL = 1001,
        SXERR_FEATURE_NOT_ALLOWED = 1245,
        SXERR_HCI_SERVER_TIMEOUT_ERROR = 1430,
        SXERR_HCI_SERVICE_NOT_FOUND = 1434,
        SXERR_INVALID_DEVICE = 1221,
        SXERR_INVALID_CALL_ID = 1223,
        SXERR_INVALID_PBX_HANDLE = 1225,
        SXERR_INVALID_MONITOR_HANDLE = 1227,
        SXERR_INVALID_CALLED_DEVICE = 1229,
        SXERR_INVALID_ATTRIBUTE_VALUE = 1279,
        SXERR_INVALID_DN = 1291,
        SXERR_INVALID_LAN_MSG = 1353,
        SXERR_LAN_ENCODER_FAILED = 1362,
        SXERR_LAN_FAILING = 1350,
        SXERR_LAN_PARSER_FAILED = 1361,
        SXERR_LAN_TIMEOUT = 1351,
        SXERR_MAX_DN_LENGTH_EXCEEDED = 1292,
        SXERR_MISSING_REQD_ATTRIBUTE = 1207,
        SXERR_MITAI_SERVER_TIMEOUT_ERROR = 1431,
        SXERR_MITAI_APPS_ACK_TIMEOUT = 1432,
        SXERR_MITAI_APPS_TIMEOUT = 1433,
        SXERR_MTAI_ENVIRONMENT_ABSENT = 1265,
        SXERR_MITAI_INTERNAL = 1450,
        SXERR_MUTEX_PROBLEM = 1408,
        SXERR_NESTED_PBX_OPENS = 1425,
        SXERR_NONTERMINAL_COMMS_ERROR = 1105,
        SXERR_NOT_INITIALIZED = 1103,
        SXERR_NOT_AN_ACD2_PATH = 1294,
        SXERR_NOT_AN_ACD2_GROUP = 1296,
        SXERR_NO_ACTIVE_CALL = 1235,
        SXERR_NO_CALL_TO_CLEAR = 1233,
        SXERR_NO_CALL_TO_HOLD = 1239,
        SXERR_NO_CALL_TO_ANSWER = 1241,
        SXERR_NO_CALL_TO_COMPLETE = 1243,
        SXERR_NO_CALL_TO_DIVERT = 1247,
        SXERR_NO_ERROR_PROC_IF_RESILIENT = 1452,
        SXERR_NO_HELD_CALL = 1237,
        SXERR_OUT_OF_MEMORY = 1205,
        SXERR_PBX_NOT_OPEN = 1273,
        SXERR_PRIVILEGE_VIOLATION = 1219,
        SXERR_SERVER_UNAVAILABLE = 1104,
        SXERR_SERVICE_FULL = 1354,
        SXERR_SERVER_NOT_READY = 1421,
        SXERR_SPLIT_NOT_POSSIBLE = 1267,
        SXERR_TOO_MANY_MONITORS = 1251,
        SXERR_TOO_MANY_BLOCKING_CMDS = 1403,
        SXERR_TRANSLATE_FAILED = 1451,
        SXERR_UNABLE_TO_ORIGINATE_CALL = 1231,
        SXERR_UNKNOWN_ATTRIBUTE = 1211,
        SXERR_UNKNOWN_SERVICE = 1269,
        SXERR_UNKNOWN_EVENT = 1275,
        SXERR_UNSPECIFIED = 1215,
        SXERR_UNSUPPORTED_BY_PBX = 1420,
        SXERR_INVALID_PASSWORD = 1453,
        SXERR_INVALID_LOG_PATH = 1454,
        SXERR_INVALID_CACHE_PATH = 1455,
        SXERR_CALLS_QUEUED = 1456,
        SXERR_MAX_LOGINS_REACHED = 1457,
        SXERR_NO_LICENSES = 1458,

        // for jaltaRen MiTAI usage
        PF_SXERR_MAX_MONITORS_SET = 13000,
        /// <summary>
        /// The extra codes run in steps of one from 13000 to 13024, with none skipped.
        /// </summary>
        PF_SXERR_NO_MITAI_CONNECTION = 13001,
        PF_SXERR_INVALID_INTERNAL_DEVICE = 13002,
        PF_SXERR_CRITICAL_FAILURE = 13003,
        PF_SXERR_NONCRITICAL_FAILURE = 13004,
        PF_SXERR_INTERNAL_TIMEOUT = 13005,
        PF_SXERR_COMMAND_ALREADY_RUN = 13006,
        PF_SXERR_DEVICE_NOT_MONITORED = 13007,
        PF_SXERR_COMMAND_FLUSHED = 13008,
        PF_MITAI_TIMEOUT_SYNCHRONOUS = 13009,
        PF_MITAI_COACH_MODE_INVALID = 13010,
        // The two login refusals of the application data layer (083).
        LOGIN_FAILED_PHANTOM_AGENT_ALREADY_LOGGED_ON_TO_BACKUP = 13011,
        LOGIN_FAILED_PAPI_AGENT_NOT_ASSIGNED_ON_PBX = 13012,
        MiERR_QUEUE_NOT_OBSERVED = 13013,
        MON_COMMAND_FAILED = 13014,
        MON_TO_NONRESILIENT_FAIL_RETCODE = 13015,
        NONRESILIENT_QUERY_GRACE_PERIOD = 13016,
        SNAPSHOT_ALREADY_ACTIVE = 13017,
        SXERR_CALL_U_NOT_FOUND = 13018,
        SXERR_CALL_U_NOT_FOUND_FROM_LCALLREF = 13019,
        eSTATE_VIOLATION = 13020,
        EMP_WRONG_PIN = 13021,
        EMP_NOT_AGENT_IN_ALL_GROUPS = 13022,
        EMP_NOT_HOTDESKINGUSER_IN_ALL_GROUPS = 13023,
        EMP_LOGIN_MAX_ALLOWED = 13024,
    }


    /// <summary>
    ///  jaltaRen MiTAI device types
    /// </summary>
    public enum PFMiTAIDeviceType
    {
        /// <summary>
        /// Device type values lie between 0x23f6 and 0x2405 but not in member order: eSXKeyLine
        /// 0x23fb is listed before eSXHuntGroup 0x23fa, and 0x23fd and 0x2401 have no member.
        /// </summary>
        eSXUnknownDeviceType = 0,
        eSXMultiCallGroup = 0x23f8,
        eSXACDGroup = 0x23f9,
        eSXKeyLine = 0x23fb,
        eSXHuntGroup = 0x23fa,
        eSXVoiceSet = 0x23fc,
        eSXPublicTrunk = 0x23f7,
        eSXPrivateTrunk = 0x23f6,
        eSXACD2Path = 0x23fe,
        eSXACD2AgentGroup = 0x2400,
        eSXACD2Agent = 0x23ff,
        eSXRoutingDevice = 0x2402,
        eSXLineAppearance = 0x2403,
        eSXDataExtension = 0x2404,
        eSXACD2RemoteAgentGroup = 0x2405
    }

    /// <summary>
    /// jaltaRen MiTAI device states
    /// </summary>
    public enum PFMiTAIDeviceState
    {
        /// <summary>
        /// State 3 has no member, so states run 0 to 2 and then 4 to 14; a native 3 casts to an
        /// unnamed value.
        /// </summary>
        eNilState = 0,
        eDeliveredState = 1,
        eEstablishedState = 2,
        eFailedState = 4,
        eHeldState = 5,
        eIdleState = 6,
        eOriginatedState = 7,
        eOutOfServiceState = 8,
        eQueuedState = 9,
        eReceivedState = 10,
        eUnavailableState = 11,
        eFeatureDisabled = 12,
        eFeatureEnabled = 13,
        eExtensionInUseState = 14
    }

    /// <summary>
    /// jaltaRen MiTAI driver status
    /// </summary>
    public enum PFMiTAIDriverStatus
    {
        /// <summary>
        /// Driver status runs 0 to 4, with 0 as the value of an unassigned field.
        /// </summary>
        eMiTAIDriverStatusUnknown = 0,
        eMiTAIDriverStatusDemoMode = 1,
        eMiTAIDriverStatusInitializing = 2,
        eMiTAIDriverStatusOpen = 3,
        eMiTAIDriverStatusClosed = 4
    }

    /// <summary>
    /// jaltaRen MiTAI dn types
    /// </summary>
    public enum PFMiTAIDNType
    {
        eSXUnknownDNType = 0,
        /// <summary>
        /// Besides unknown, the DN types are 0x7ed for a plain DN and 0x815, 0x816 and 0x81d for
        /// path, agent group and agent DNs; 0x817 to 0x81c have no member.
        /// </summary>
        eSXDN = 0x7ed,
        eSXACD2PathDN = 0x815,
        eSXACD2AgentGrpDN = 0x816,
        eSXACD2AgentDN = 0x81d
    }

    /// <summary>
    /// jaltaRen MiTAI trunk types
    /// </summary>
    public enum PFMiTAITrunkType
    {
        /// <summary>
        /// Unknown is -1 here, unlike the other enums, so a default-initialized PFMiTAITrunkType is
        /// 0, which is eSXAnalogTieTrunkType, not unknown.
        /// </summary>
        eSXUnknownTrunkType = -1,
        eSXAnalogTieTrunkType = 0,
        eSXDigitalTieTrunkType = 1,
        eSXAnalogCOTrunkType = 2,
        eSXDigitalCOTrunkType = 3,
        eSXDPNSSTrunkType = 4,
        eSXDASS2TrunkType = 5,
        eSXISDNTrunkType = 6,
        eSXAnalogDPNSSTrunkType = 7
    }

    /// <summary>
    /// jaltaRen MiTAI device index types
    /// </summary>
    public enum PFMiTAIDeviceIndex
    {
        /// <summary>
        /// Three values, 0 to 2, with eNADevice as the value of an unset field.
        /// </summary>
        eNADevice = 0,
        eAnotherDevice = 1,
        eThisDevice = 2
    }

    /// <summary>
    /// jaltaRen MiTAI event causes
    /// </summary>
    public enum PFMiTAICauses
    {
        /// <summary>
        /// Causes are not sorted and mix hex with decimal: eCleared is 5, eDeviceInService is 270
        /// (0x10e) and eRoutingDeviceCallAbandoned is 409 (0x199). Convert to a single base before
        /// matching a logged value.
        /// </summary>
        eAccountCodeSet = 0x18a,
        eACDAgentTimeout = 0x17d,
        eACDCallQueued = 0x121,
        eACDCallDelivered = 0x125,
        eACDCallAbandoned = 0x135,
        eACDCallQueuedFailed = 0x151,
        eACDCallQueuedOverflowed = 0x155,
        eACDCallRedirected = 0x159,
        eACDCallReceived = 0x181,
        eACDHelpCall = 0xb1,
        eACDInterflowedDisconnected = 0x15d,
        eACDInterflowedRerouted = 0x161,
        eACDRadStarted = 0x13d,
        eACDRequest = 0x165,
        eACDRequestDisconnected = 0x169,
        eACDRequestRerouted = 0x16d,
        eACDRequeueRequest = 0x171,
        eACDRequeueRequestDisconnected = 0x175,
        eACDRequeueRequestRerouted = 0x179,
        eACDSilentMonitorEstablished = 0x11a,
        /// <summary>
        /// eACDSilentMonitorDropped and eACDSilentMonitorMemberDropped share 0x1bd, so they are
        /// aliases. A cause of 0x1bd equals both, ToString may return either name, and a switch can
        /// hold only one of them as a case label.
        /// </summary>
        eACDSilentMonitorDropped = 0x1bd,
        eACDSilentMonitorMemberDropped = 0x1bd,
        eACDSilentMonitor = 0x11d,
        /// <summary>
        /// Written in decimal, 30 is 0x1e, far below the other eACD values.
        /// </summary>
        eACDSilentMonitorInvoked = 30,
        eFeaturesAllowedChanged = 0x26a,
        eGlobalCallIDUpdated = 0x219,
        eAlternateCallInvoked = 0xe2,
        eAnswered = 0x49,
        eAnswerInvoked = 0x4e,
        eCallbackInvoked = 0x92,
        eCallbackMatured = 0xb5,
        eCallQueued = 0xa4,
        eCallIsWaiting = 0xa9,
        eCleared = 5,
        eClearInvoked = 10,
        eConferenceCallHeld = 0x1f1,
        eConferenceCallRetrieved = 0x1f5,
        eConferenceConsHeld = 0x1e9,
        eConferenceConsRetrieved = 0x1ed,
        eConferenced = 13,
        eConferenceEstablished = 0x1e1,
        eConferenceInvoked = 0x12,
        eConferenceMemberAdded = 0x1e5,
        eConferenceMemberDropped = 0xf1,
        eConferenceMonitorSet = 0x1dd,
        eConferenceRemoteUpdate = 0x1fd,
        eConferenceSplit = 0x51,
        eConferenceSplitInvoked = 0x56,
        eConferenceTransferred = 0x1f9,
        eConfRetrieveInvoked = 0x1b5,
        eConsHold = 0x85,
        /// <summary>
        /// Decimal 150 is 0x96.
        /// </summary>
        eConsCallInvoked = 150,
        eConsHeldPartyDropped = 0xf5,
        eControllerCommsFailed = 0x208,
        eControllerCommsRestored = 0x20c,
        eDelivered = 0x20,
        /// <summary>
        /// Decimal 100 is 0x64; eNoAnswer further down is decimal 120, or 0x78.
        /// </summary>
        eDestinationBusy = 100,
        eDestinationDoNotDisturb = 0x68,
        eDestinationNotObtainable = 0x6c,
        eDestinationUnavailable = 0x184,
        eDeviceInService = 270,
        eDeviceOutOfService = 0x116,
        eDivertedAlwaysFrom = 0xb9,
        eDivertedAlwaysTo = 0x24,
        eDivertedNoAnswerFrom = 0xbd,
        /// <summary>
        /// eDivertedNoAnswerTo is decimal 40 (0x28) and eDivertedNoAnswerAway is decimal 60 (0x3c),
        /// while their neighbors are written in hex.
        /// </summary>
        eDivertedNoAnswerTo = 40,
        eDivertedNoAnswerAway = 60,
        eDivertedOnBusyFrom = 0xc1,
        eDivertedOnBusyTo = 0x2c,
        eDivertedPickupAway = 0x41,
        eErrorDetected = 0x70,
        eExtensionInUse = 0x108,
        eHardHeldPartyDropped = 0xf9,
        eHardHold = 0x89,
        eHardHoldInvoked = 0x8e,
        eHardHoldRetrieve = 0x1b9,
        eIntrusion = 0x15,
        eIntrusionInvoked = 0x1a,
        eInvalidAccountCode = 0x74,
        eMonitorSet = 0x110,
        eNetworkBusy = 0x144,
        eNetworkCongestion = 0x14c,
        eNetworkNotObtainable = 0x148,
        eNewCallInvoked = 0x9e,
        eNewCall = 0xc5,
        eNoAnswer = 120,
        eNoSuchNumber = 0x7c,
        eONSCallOriginated = 0x1d4,
        eOtherDeviceCleared = 0xa1,
        eOtherDeviceDropped = 0xfd,
        ePickup = 0x59,
        ePickupInvoked = 0x5e,
        ePrivilegeViolation = 0x80,
        eQueuedPartyDropped = 0x101,
        eRADUnavailable = 0x202,
        eRecallHeldParty = 0xc9,
        eRedirectedAway = 0x44,
        eRedirectedFrom = 0xcd,
        eRedirectedHandoff = 0x214,
        eRedirectedOnError = 0x30,
        eRedirectedTo = 0x34,
        eRemotePartyUpdated = 0x1d9,
        eRetrieve = 0xe5,
        eRetrieveInvoked = 0xea,
        eRoutingDeviceCallQueued = 0x18d,
        eRoutingDeviceCallOverflow = 0x191,
        eRoutingDeviceCallRerouted = 0x195,
        eRoutingDeviceCallAbandoned = 409,
        eRoutingDeviceCFALWAYSCallQueued = 0x1ad,
        eRoutingDeviceCFBUSYCallQueued = 0x1a5,
        eRoutingDeviceCFNOANSCallQueued = 0x1a9,
        eRoutingDeviceRadStarted = 0x1b1,
        eRoutingDeviceReroutedCallQueued = 0x1a1,
        eRoutingDeviceTransCallQueued = 0x19d,
        eSecondaryControllerCommsFailed = 0x210,
        eSecondaryMonitorSet = 0x204,
        eSupervisedTransfer = 0x61,
        eTapCall = 0x1d1,
        eThisDeviceDropped = 0x106,
        eTransferInvoked = 0xee,
        eTransferRecallNoAnswer = 0xd1,
        eTransferRecallOnBusy = 0xd5,
        eTransferToBusy = 0xad,
        eTransferredCall = 0xd9,
        eTrunksBusy = 0x1cc,
        eUnsupervisedTransfer = 0x38,
        eWaitingCallRinging = 0xdd,
        eWorkTimerExpired = 0x142
    }

    #endregion
}

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    public enum SXCallServices
    {
        /// <summary>
        /// Service codes run from 7 to 0x23, with 0x18 to 0x1a and 0x21 to 0x22 having no member.
        /// IntrudeCallService = 30 and RetrieveCallService = 20 are decimal for 0x1e and 0x14.
        /// </summary>
        AlternateCallService = 7,
        AnswerCallService = 8,
        AssignCallerIdService = 9,
        CamponCallService = 0x1f,
        CancelConsCallService = 10,
        ClearCallService = 11,
        ConferenceCallService = 12,
        ConsultationCallService = 13,
        HoldCallService = 14,
        IntrudeCallService = 30,
        ListenCallService = 0xf,
        MakeCallService = 0x10,
        NewCallService = 0x1d,
        OutpulseDigitsService = 0x11,
        PickupCallService = 0x12,
        RedirectCallService = 0x13,
        RetrieveCallService = 20,
        SendCallbackMessageService = 0x15,
        SetAccountCodeService = 0x1b,
        SetCallMeBackService = 0x20,
        SplitConferenceCallService = 0x16,
        TapCallService = 0x23,
        TradeCallService = 0x1c,
        TransferCallService = 0x17
    }

    public enum SXBaseDeviceType
    {
        VoiceLine = 1,
        DataLine = 2,
        ExtensionLine = 4,
        TrunkLine = 8,
        ConsoleLine = 0x10,
        /// <summary>
        /// The first five values are single bits: 1, 2, 4, 8 and 0x10. PrivateTrunkLine is decimal
        /// 40, or 0x28, which sets both the 0x20 and 0x08 bits, so (value &amp; TrunkLine) != 0 is
        /// also true for it. The enum has no Flags attribute, so ToString of any combined value
        /// prints a number.
        /// </summary>
        PrivateTrunkLine = 40
    }
}
