namespace BrariTo.RAI
{
    /// <summary>
    /// The response and event IDs that RaiConnection dispatches on: each is the RSI or ESI
    /// constant of RBSI for the same message.
    /// </summary>
    internal static class RaiResponseEvents
    {
        public const uint Login = RBSI.RSI_LOGIN;
        public const uint LoginEx = RBSI.RSI_SILENT_LOGIN;
        public const uint LoginExtended = RBSI.RSI_EXTENDED_LOGIN;
        public const uint LoginExtendedSilent = RBSI.RSI_EXTENDED_SILENT_LOGIN;
        public const uint Logout = RBSI.RSI_LOGOUT;
        public const uint RecorderId = (RBSI.RSI | RBSI.SIF_GENERAL | RBSI.SIS_RECORDER_ID);
        public const uint RecordableItems = RBSI.RSI_RECORDABLE_ITEMS;
        public const uint Groups = RBSI.RSI_GROUPS;
        public const uint GroupMembers = RBSI.RSI_GROUP_MEMBERS;
        public const uint ChannelNames = RBSI.RSI_CHANNEL_NAMES;
        public const uint RecorderStatus = RBSI.RSI_RECORDER_STATUS;
        public const uint DatabaseDescriptor = RBSI.RSI_DB_DESCRIPTOR;
        public const uint Annotate = RBSI.RSI_CALL_ANNOTATED;
        public const uint CallDetails = RBSI.RSI_CALL_DETAILS;
        public const uint JaltaRenTagCall = RBSI.RSI_PFYRE_CALL_TAGGED;
        public const uint Statistic = RBSI.RSI_STATISTIC;
        public const uint Recording = RBSI.RSI_RECORDING_SNAPSHOT;
        public const uint SubscribeEvents = RBSI.RSI_SUBSCRIBE_EVENTS;
        public const uint Keepalive = RBSI.RSI_KEEP_ALIVE;
        public const uint Search = RBSI.RSI_SEARCH;
        public const uint SearchCriteria = RBSI.RSI_SEARCH_CRITERIA;
        public const uint SearchResultsDefinition = RBSI.RSI_SEARCH_RESULTS_DEFINITION;
        public const uint GetSearchStatus = RBSI.RSI_SEARCH_STATUS;
        public const uint GetSearchResults = RBSI.RSI_SEARCH_RESULTS;
        public const uint StopSearch = RBSI.RSI_SEARCH_STOPPED;
        public const uint ContinueSearch = RBSI.RSI_SEARCH_CONTINUED;
        public const uint SuppressionStart = RBSI.RSI_CALL_SUPPRESSED_START;
        public const uint SuppressDeviceStart = RBSI.RSI_DEVICE_SUPPRESSED_START;
        public const uint SuppressChannelStart = RBSI.RSI_CHANNEL_SUPPRESSED_START;
        public const uint SuppressExtensionStart = RBSI.RSI_EXTN_SUPPRESSED_START;
        public const uint SuppressionStop = RBSI.RSI_CALL_SUPPRESSED_STOP;
        public const uint SuppressDeviceStop = RBSI.RSI_DEVICE_SUPPRESSED_STOP;
        public const uint SuppressChannelStop = RBSI.RSI_CHANNEL_SUPPRESSED_STOP;
        public const uint SuppressExtensionStop = RBSI.RSI_EXTN_SUPPRESSED_STOP;
        public const uint SetAlarm = RBSI.RSI_SET_ALARM;
        public const uint ClearAlarm = RBSI.RSI_CLEAR_ALARM;
        public const uint AddEventLog = RBSI.RSI_ADD_EVENT_LOG;
        public const uint SetChannelNames = RBSI.RSI_VALIDATED_CHANNEL_NAMES;
        public const uint SetRecordableItems = RBSI.RSI_VALIDATED_RECORDABLE_ITEMS;
        public const uint SetGroups = RBSI.RSI_VALIDATED_GROUPS;
        public const uint SetGroupMembers = RBSI.RSI_VALIDATED_GROUP_MEMBERS;
        public const uint AddGroupMembersFromChannelNames = RBSI.RSI_GROUP_MEMBERS_ADDED;
        public const uint GetLiveAcquireItems = RBSI.RSI_LIVE_ACQUIRE_ITEMS;
        public const uint GetRecordOnDemandDevices = RBSI.RSI_RECORD_ON_DEMAND_DEVICES;
        public const uint GetRecordOnDemandState = RBSI.RSI_RECORD_ON_DEMAND_STATE;
        public const uint SetRecordOnDemandState = RBSI.RSI_VALIDATED_RECORD_ON_DEMAND_STATE;
        public const uint CallSafeLockCalls = RBSI.RSI_CALLSAFE_LOCK_CALLS;
        public const uint GetDatabaseDetails = RBSI.RSI_GET_DATABASE_DETAILS;
        public const uint GetCall = RBSI.RSI_CALL_DATA;

        public const uint LoggedOut = RBSI.ESI_LOGGED_OUT;
        public const uint CallSuppressionStart = RBSI.ESI_CALL_SUPPRESSION_START;
        public const uint CallSuppressionStop = RBSI.ESI_CALL_SUPPRESSION_STOP;
        public const uint ChannelName = RBSI.ESI_CHANNEL_NAME;
        public const uint CallStartRecording = RBSI.ESI_CALL_START_RECORDING;
        public const uint CallStopRecording = RBSI.ESI_CALL_STOP_RECORDING;
        public const uint Alarm = (RBSI.ESI | RBSI.SIF_GENERAL | RBSI.SIS_ACTIVE_ALARMS);
        public const uint ExternalRecordingSource = (RBSI.ESI | RBSI.SIF_REPLAY | RBSI.SIS_EXTERNAL_RECORDING_SOURCE);
        public const uint LiveAcquireItemStateChange = (RBSI.ESI | RBSI.SIF_REPLAY | RBSI.SIS_LIVE_ACQUIRE_ITEMS);
        public const uint PAI = (RBSI.ESI | RBSI.SIF_REPLAY | RBSI.SIS_PAI);
        public const uint PAIGroup = (RBSI.ESI | RBSI.SIF_REPLAY | RBSI.SIS_PAI_GROUP);
        public const uint RecorderShutDown = (RBSI.ESI | RBSI.SIF_CONFIGURATION | RBSI.SIS_SHUTDOWN);
        public const uint RecordOnDemandItemTimeRemaining = (RBSI.ESI | RBSI.SIF_REPLAY | RBSI.SIS_RECORD_ON_DEMAND_TIME_REMAINING);
        public const uint RecordOnDemandOwnershipChange = (RBSI.ESI | RBSI.SIF_REPLAY | RBSI.SIS_RECORD_ON_DEMAND_OWNERSHIP);
    }

    /// <summary>
    /// The direction nibble of a message ID (RBSI.CSI, RSI, ESI); an error reply carries 0xB,
    /// which holds the Response bit, so it reaches ProcessResponse and VerifyResponse.
    /// </summary>
    internal enum RaiMessageType : uint
    {
        Request = RBSI.CSI,
        Response = RBSI.RSI,
        Event = RBSI.ESI,
        Error = 0xB0000000,
    }

    /// <summary>
    /// The parts of a message ID: its direction and its command number (RBSI.SI_DIR_MASK, SI_COMMAND_MASK).
    /// </summary>
    internal enum RaiBitMasks : uint
    {
        MESSAGE_TYPE = RBSI.SI_DIR_MASK,
        MESSAGE_ID = RBSI.SI_COMMAND_MASK,
    }

    /// <summary>
    /// The error kinds an error reply carries in its command number: RBSI's SIS outcome codes.
    /// </summary>
    internal enum RaiMessageIdError : uint
    {
        UNKNOWN_COMMAND_ERROR = RBSI.SIS_UNKNOWN_COMMAND,
        BADDATA_ERROR = RBSI.SIS_BAD_DATA,
        COMMAND_UNAVAILABLE_ERROR = RBSI.SIS_COMMAND_UNAVAILABLE,
        NOT_LOGGEDIN_ERROR = RBSI.SIS_LOGIN_EXPIRED,
        NO_PERMISSION_ERROR = RBSI.SIS_NO_PERMISSION,
        INVALID_COMMAND_ERROR = RBSI.SIS_UNABLE_TO_COMPLETE_OPERATION,
    }
}
