#region Using directives

using System;
using System.Collections.Generic;
using jaltaRen.Lookup;
using System.Data;
using jaltaRen.Framework.Common;
using NodeFamilies = jaltaRen.BAL.NodeFamilies;
#endregion

namespace jaltaRen.Interfaces
{
    #region Network Communication
    /// <summary>
    /// Enumerates the type of RT network messages the network engine can encounter.
    /// </summary>
    public enum CollectorServerMsgType
    {
        /// <summary>
        /// The Network Engine received a connection handshake request message.
        /// </summary>
        ServerConnect,

        /// <summary>
        /// The Network Engine received a connection login message.
        /// </summary>
        ServerLogin,

        /// <summary>
        /// The Network Engine received a connection logout message.
        /// </summary>
        ServerLogout,

        /// <summary>
        /// The Network Engine received a database update start message.
        /// </summary>
        DBUpdateStart,

        /// <summary>
        /// The Network Engine received a database update for a node.
        /// </summary>
        DBUpdateNode,

        /// <summary>
        /// The Network Engine received a database update end message.
        /// </summary>
        DBUpdateEnd,

        /// <summary>
        /// The Network Engine received a request for a database sync for nodes.
        /// </summary>
        DBSync,

        /// <summary>
        /// The Network Engine received a heartbeat message from a client.
        /// </summary>
        WatchDog,

        /// <summary>
        /// The Network Engine received a request to execute a device control.
        /// </summary>
        DeviceControl,

        /// <summary>
        /// The Network Engine received a request to execute a queue control.
        /// </summary>
        QueueControl,

        /// <summary>
        /// The Network Engine received a buffered record received acknowledgement 
        /// message.  This occurs once every few seconds.
        /// </summary>        
        BufferedRecordsReceived,

        /// <summary>
        /// The Network Engine received a request for alarms.
        /// </summary>
        RequestAlarms,

        /// <summary>
        /// The Network Engine received a request to clear alarms.
        /// </summary>
        ClearAlarms,

        /// <summary>
        /// The Network Engine received a request to reset the data link to all
        /// media servers.
        /// </summary>
        ResetDataLink,

        /// <summary>
        /// The Network Engine received a data block acknowledgement message.  This 
        /// is sent for every block that is uploaded to a client.
        /// </summary>        
        DataBlockAck,

        /// <summary>
        /// The Network Engine received a request to monitor a path from MiTAI.
        /// </summary>
        MiTAIMonitor,

        /// <summary>
        /// The Network Engine received a request for the media server time.
        /// </summary>
        MediaServerTime,

        /// <summary>
        /// The Network Engine received a request for the given device state.
        /// </summary>
        DeviceStateQuery,

        /// <summary>
        /// Sentinel.
        /// </summary>
        MaxServerMsgType = 1000,
        DeviceCtrl = 1001,
        QueueCtrl = 1002,
    }

    /// <summary>
    /// Enumerates the actions that can be performed by the PBX device control
    /// interface.
    /// </summary>
    public enum DeviceControlActionTypeV4
    {
        /// <summary>
        /// Values are implicit and run from zero in declaration order, so a new action must go at
        /// the end; inserting or reordering shifts every later number.
        /// </summary>
        DEVCTRL_ACTION_UNKNOWN,
        DEVCTRL_AGENT_LOG_IN_ACTION,
        DEVCTRL_AGENT_LOG_OUT_ACTION,
        DEVCTRL_AGENT_SET_MKB_ACTION,
        DEVCTRL_AGENT_REMOVE_MKB_ACTION,
        DEVCTRL_SET_EXTN_DND_ACTION,
        DEVCTRL_REMOVE_EXTN_DND_ACTION,
        DEVCTRL_SET_QUEUE_DND_ACTION,
        DEVCTRL_REMOVE_QUEUE_DND_ACTION,
        DEVCTRL_SET_DN_MONITOR_ACTION,
        DEVCTRL_REMOVE_DN_MONITOR_ACTION,
        DEVCTRL_QUERY_PBX_PATH_DB_ACTION,
        DEVCTRL_QUERY_PBX_PATH_DND_STATUS,
        DEVCTRL_QUERY_PBX_AGRP_DND_STATUS,
        DEVCTRL_SET_AGRP_DND_ACTION,
        DEVCTRL_REMOVE_AGRP_DND_ACTION,
        DEVCTRL_SET_PATH_MONITOR_ACTION,
        DEVCTRL_REMOVE_PATH_MONITOR_ACTION,
        DEVCTRL_AGENT_SET_MKB_WITH_REASON_ACTION,
        /// <summary>
        /// The email actions share this enum with the phone-system actions, so one device control
        /// request can carry either kind.
        /// </summary>
        DEVCTRL_EMAIL_PICKUP_ACTION,
        DEVCTRL_EMAIL_PUT_ON_HOLD_ACTION,
        DEVCTRL_EMAIL_RETRIEVE_FROM_HOLD_ACTION,
        DEVCTRL_EMAIL_SEND_REPLY_ACTION,
        DEVCTRL_EMAIL_CREDIT_ACCOUNT_CODE,
        DEVCTRL_EMAIL_TRANSFER_TO_QUEUE,
        DEVCTRL_EMAIL_TRANSFER_TO_AGENT

    };

    /// <summary>
    /// Backed by a byte, so every state value must stay within 0 to 255.
    /// </summary>
    public enum InboxItemState : byte
    {
        /// <summary>
		/// Unknown.
		/// </summary>       
        Unknown = 0,

		/// <summary>
		/// The ACD and non-ACD states come in pairs for ringing and handling, so a check for
		/// "ringing" or "handling" has to test both values.
		/// </summary>
		RingingACD = 1,

		RingingNonACD = 2,

		HandlingACD = 3,

		HandlingNonACD = 4,

		OnHold = 5,

		Removed = 6,

		Outbound = 7,

		/// <summary>
		/// Normally you are not suppsed to get these, but a NATTT user may be on headset 
		/// while checking his NATTT inbox.  He then hangs up on the headset, and NATTT receives
		/// the state between the two.
		/// </summary>
		Worktimer = 8,

		OutboundOnHold = 9,

		/// <summary>
		/// Values are explicit, so a new state can take any unused number without shifting the
		/// existing ones.
		/// </summary>
		Abandoned = 10,

		// The data analysis server's agent inbox: an offered item picked for delivery and then
		// delivered, a manual outbound call held before delivery, a conversation resolved into
		// another, an item whose ringing failed, and an internal call dropped while outbound media
		// stays up.
		Delivery = 11,
		SelectedDelivery = 12,
		ManualOutForDeliveryOnHold = 13,
		Resolved = 14,
		FailedToRing = 15,
		IntDisconnectWithOutboundMedia = 16,
		OnCall = 17,
		None = 18,
		QueueRinging = 19,
		SystemRinging = 20,
		QueueTalking = 21,
		SystemTalking = 22,
		AgentHold = 23,
		AgentWorktime = 24,
		DeltaDropped = 25,
		RoutingFailure = 26,
		Supervisor = 27,
		SystemActive = 28,
        ACCEPTED = 29,
        ANSWERED = 30,
        Alert = 31,
        Closed = 32,
        Completed = 33,
        DialingCallback = 34,
        HANDLING = 35,
        HoldAnswer = 36,
        IdlePrimaryLine = 37,
        InCall = 38,
        InCallConferencing = 39,
        NotReady = 40,
        Offered = 42,
        Percolating = 43,
        PreparingAgent = 44,
        Queued = 45,
        Reading = 46,
        ReseizeTimer = 47,
        Reserved = 48,
        Revoked = 49,
        Ringing = 50,
        Seen = 51,
        Selected = 52,
        SilentlyRinging = 53,
        Transfer_Complete = 54,
        Unseen = 55,
        eConference = 56,
        eOnHoldWorktimer = 57,
        eReady = 58,
        eRingingAccepted = 59,
        OfferedHardAlerting = 60,
        Connected = 61,
        LocalHold = 62,
        LocalHoldInitiated = 63,
        RemoteHold = 64,
        ACD = 65,
        ACTIVE = 66,
        Abandoning = 67,
        AfterHoursWork = 68,
        Assigned = 69,
        AvailableToAnswer = 70,
        BlindConference = 71,
        BlindConferenced = 72,
        BlindConferencing = 73,
        Callback = 74,
        ConferenceInitiated = 75,
        Conferenced = 76,
        ConsultInboundCall = 77,
        ConsultTransfer = 78,
        Dialing = 79,
        DialingHold = 80,
        Disconnected = 81,
        EndBridgeCallAccepted = 82,
        HoldNonAcd = 85,
        IIS_NONACD = 86,
        IIS_NONACDONHOLD = 87,
        IIS_ONHOLD = 88,
        IIS_OUTBOUND = 89,
        Inbound = 90,
        InboundHold = 91,
        IncomingWithConversation = 92,
        Incomplete = 93,
        MonitoringLive = 94,
        NonACD = 95,
        NonACDHeld = 96,
        NotConnected = 98,
        Offering = 99,
        OutRingout = 100,
        OutboundHeld = 101,
        PendingAvailability = 102,
        RingingInCall = 103,
        Talking = 104,
        TalkingInbound = 105,
        Transfer = 106,
        Transferring = 107,
        WAITING = 108,
        ActiveBridgedLeft = 109,
        ActiveBridgedRight = 110,
        ActiveLocalLeft = 111,
        Delivered = 112,
        Hangup = 113,
        LinkedHeld = 114,
        LinkedRingback = 115,
        Monitored = 116,
        OnHoldLocal = 117,
        Transferred = 118,
        WorkOfferFirstNotifyReceived = 119,
        WorkOfferHoldRetrieveInitiated = 120,
        WorkofferAccepted = 121,
        WorkoffferRinging = 122,
        WrapUp = 123,
        alerting = 124,
        consulting = 125,
        consultingHeld = 126,
        heldConversationExpired = 127,
        ACDHold = 128,
        Alerted = 130,
        BLIND_TRANSFERRING = 131,
        Busy = 132,
        Conference = 133,
        ConnectedOnCall = 134,
        Connecting = 135,
        Ended = 136,
        EventOnly = 137,
        HOLDING = 138,
        HeldToHeld = 139,
        InAcw = 140,
        InConsultUnsupervised = 141,
        InConv = 142,
        InConvSupervised = 143,
        InCreation = 144,
        InHoldSecondary = 145,
        Incoming = 146,
        Interflowed = 147,
        OnConsultCall = 148,
        PENDING = 149,
        PROCEEDING = 150,
        PROCEEDING_HELD = 151,
        RUNNING = 152,
        Released = 153,
        SCREENING = 154,
        SwappedCall = 155,
        SwappedWait = 156,
        TRANSFERRED_OUT = 157,
        TransferInOffHook = 158,
        TransferOut = 159,
        TransferringOut = 161,
        Unanswered = 162,
        Warned = 163,
        BusyOut = 164,
        OutboundPending = 165,
        AgentwayTransferInbound = 166,
        AgentwayTransferOutbound = 167,
        IntraQueueInbound = 168,
        IntraQueueTransferringUnknown = 169,
        Notified = 170,
        Supervising = 171,
        NonACDConsultOutbound = 172,
        NonACDInbound = 173,
        NonACDInboundTalking = 174,
        OutboundConsult = 175,
        HoldCallFromHopper = 176,
        HoldCallOriginatorOut = 177,
        WaitCallFromHopper = 178,
        WaitCallOriginatorOut = 179,
        Joining = 180,
        Answering = 182,
        SecondCall = 183,
        ContactAcceptedByMe = 184,
        ContactOfferedToMe = 185,
        ContactAlerting = 186,
        ContactOfferedToOther = 187,
        ContactOpenNotice = 188,
        RoutingPending = 189,
        InteractionStarting = 190,
        SystemHandling = 191,
        WorkingRingingTimer = 192,
        Missed = 193,
        Working = 194,
        Coaching = 195,
        ConversationComplete = 196,
        TransferStarted = 197,
        ConferenceComplete = 198,
        TalkingIn = 199,
        ACW = 200,
        InUse = 201,
        RingingInternal = 202,
        RingingLocal = 203,
        InUseComplete = 204,
        NonAcdInitiatingConsult = 205,
        NonAcdOnInboundConsultCall = 206,
        NonAcdInboundConsultCallHeldConsultInit = 207,
        NonAcdHeldInitiatingConsultCall = 208,
        NonAcdInboundConsultCallTransferReady = 209,
        Question = 210,
        New = 212,
        ServiceDelivered = 213,
        WaitingForAction = 215,
        ScheduledForEndCall = 216,
        Generating = 217,
        Established = 218,
        ActiveInbound = 219,
        Idle = 220,
        Finished = 221,
        CONSULT_HOLD = 222,
        CONSULT_RINGING = 223,
        INTERMEDIATE = 224,
        ALERTSENT = 225,
        QueueSystemMaxCallback = 226,
        TimedOut = 227,
        Created = 228,
        Attempted = 229,
        Participant_Conversing = 230,
        Participant_InactiveOnCall = 231,
        Participant_OnHoldHeld = 232,
        OFFERED_1 = 233,
        PROPOSING = 234,
        Expired = 235,
        Open = 236,
        Displayed = 237,
        Confirmed = 238,
        Conferencing = 239,
        AvailableRinging = 240,
        AvailableMonitoring = 241,
        AvailableMonitored = 242,
        AvailableConference = 243,
        RingTimeOut = 244,
        SupervisedTransfer = 245,
        ConsultDrop = 247,
        ReadyToDial = 248,
        PulledViaAgent = 249,
        ProcessingViaAgent = 250,
        HelpOffer = 251,
        HelpOfferConversation = 252,
        AnsweredOffered = 253,
        OfferedOffered = 254,
        MakingIntercom = 255,
        GettingIntercom = 41,
        IntercomParked = 83,
        IntercomCompleted = 84,
        IntercomDisconnected = 97,
        DND = 129,
        IxfrAlerting = 160,
        ConfirmDialing = 181,
        Encouraging = 211,
        Home = 214,
        WaitingTransfer = 246,
	}

    /// <summary>
    /// Inbox contents for the single agent named by AgentPkey.
    /// </summary>
    public interface IAgentInboxData
    {
        Guid AgentPkey { get; }
        /// <summary>
        /// When IsSnapshot is set, the list is meant to be read as the agent's whole inbox and not
        /// as a partial change.
        /// </summary>
        List<IAgentInboxItem> Items { get; set; }
        bool IsSnapshot { get; set; }
    }

    public interface IAgentInboxItem
    {
        string MessageID { get; set; }
        /// <summary>
        /// The Time... properties below are DateTime values, so an unset one holds
        /// DateTime.MinValue and not null.
        /// </summary>
        InboxItemState State { get; set; } 

        Guid QueueID { get; set; } 
        DateTime TimeOfferedToSystem { get; set; } 
        DateTime TimeOfferedToQueue { get; set; } 
        DateTime TimeOfferedToAgent { get; set; } 
        DateTime TimeOfLastTransition { get; set; }  
        DateTime TimeEstablishedByAgent { get; set; } 
        DateTime TimeOfLastAgentResponse { get; set; }

        DateTime TimeOfLastCustomerResponse { get; set; }  
        string CollectedInfo { get; set; }
        string FromAddress { get; set; } 
        string FromName { get; set; } 
        string ToAddress { get; set; } 
        string ToName { get; set; } 
        int TransferCount { get; set; } 
        string Subject { get; set; } 
        string ClientInfo { get; set; } 
        string MediaSpecificInfo { get; set; } 
        bool ClassCodeRequired { get; set; }    
        bool Native { get; set; }
		/// <summary>
		/// Set-valued, so adding the same UI action twice leaves a single entry.
		/// </summary>
		HashSet<jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.AgentInboxUiAction> UiState { get; set; }
		/// <summary>
		/// A flag kept with the item, so the worktimer delta is handled only once per item.
		/// </summary>
		bool IsWorktimerDeltaProcessed { get; set; }
	} 

    #endregion
}

namespace jaltaRen.Interfaces.Activities
{
    /// <summary>
    /// An activity that starts work in PerformTask, handles the events that come back in
    /// ProcessTaskEvent, and can be timed out through ITimeoutTrackable.
    /// </summary>
    public interface IActivityAsync : ITimeoutTrackable, IActivityBase
    {
        /// <summary>
        /// The bool result reports how the task start went; it gives no execution status.
        /// </summary>
        bool PerformTask(
            System.Workflow.ComponentModel.ActivityExecutionContext context);        
        System.Workflow.ComponentModel.ActivityExecutionResult ProcessTaskEvent(object eventData,
            System.Workflow.ComponentModel.ActivityExecutionContext context);
        /// <summary>
        /// Called when the Timeout from ITimeoutTrackable has run out since StartTime, and returns
        /// the status the activity moves to.
        /// </summary>
        System.Workflow.ComponentModel.ActivityExecutionResult HandleTimeout(
            System.Workflow.ComponentModel.ActivityExecutionContext context);
        /// <summary>
        /// Receives the workflow queue so the implementation can deal with that queue when the task
        /// finishes.
        /// </summary>
        void CompleteTask(
            System.Workflow.ComponentModel.ActivityExecutionContext context,
            System.Workflow.Runtime.WorkflowQueue queue);
    }

    /// <summary>
    /// Raises INotifyPropertyChanged, so bound views can follow changes to these properties.
    /// </summary>
    public interface IActivityBase : System.ComponentModel.INotifyPropertyChanged
    {
        System.Guid ID
        {
            get;
        }

        string Name
        {
            get;
        }

        string Description
        {
            get;
        }

        string FriendlyName
        {
            get;
        }

        System.Workflow.ComponentModel.ActivityExecutionStatus ExecutionStatus
        {
            get;
        }

        #region Dirty Property Methods
        /// <summary>
        /// Dirty tracking: MarkDirty and MarkClean switch IsDirty, and MarkNew flags the object as
        /// not yet saved.
        /// </summary>
        bool IsDirty { get; }
        void MarkDirty();
        void MarkClean();
        void MarkNew();
        #endregion

        bool IsWarnable { get; }
    }

    /// <summary>
    /// Together with Timeout, StartTime sets when a pending activity is due for HandleTimeout.
    /// </summary>
    public interface ITimeoutTrackable
    {
        System.DateTime StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// The unit of Timeout is not fixed here; every implementer and caller must use the same
        /// one.
        /// </summary>
        int Timeout
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only; it names the message queue where events for this activity arrive.
        /// </summary>
        string MessageQueueName
        {
            get;
        }
    }
}

namespace jaltaRen.Interfaces
{
    /// <summary>
    /// Enumerates the types of MiTAI monitor actions.    
    /// </summary>
    public enum MiTAIMonitorActionTypes
    {
        /// <summary>
        /// The All values act on every item of their kind at once, while SetPath through
        /// RemoveExentsion act on one item.
        /// </summary>
        SetAll,
        RemoveAll,
        SetAllPaths,
        RemoveAllPaths,
        SetAllExtensions,
        RemoveAllExtensions,

        SetPath,
        RemovePath,
        SetExtension,
        /// <summary>
        /// The misspelled member name is part of the contract, so callers must use it exactly as
        /// written.
        /// </summary>
        RemoveExentsion,

        SetPhoneMonitor,
        RemovePhoneMonitor,
    };

    /// <summary>
    /// Only queue and extension do-not-disturb are covered, which matches the four DND methods of
    /// IQueueControlHandler.
    /// </summary>
    public enum QueueControlType
    {
        Unknown,
        SetQueueDND,
        RemoveQueueDND,
        SetExtnDND,
        RemoveExtnDND,
        DeviceDND = 5,
        QueueDND = 6,
        RemoveDeviceDND = 7,
    };

    /// <summary>
    /// Every call carries an operation or request ID so its result can be matched back to the
    /// caller, plus the node and reporting number that identify the device.
    /// </summary>
    public interface IQueueControlHandler
    {
        void SetQueueDND(
            Int32 operationID,
            Int32 node,
            string reporting, 
            string dialable, 
            string reason);

        void RemoveQueueDND(
           Int32 operationID,
           Int32 node, 
           string reporting, 
           string dialable, 
           string reason);

        void SetDeviceDND(
            Int32 operationID,
            Int32 node, 
            string reporting, 
            string dialable, 
            string reason);

        void RemoveDeviceDND(
           Int32 operationID,
           Int32 node, 
           string reporting, 
           string dialable, 
           string reason);

        /// <summary>
        /// Takes requestID instead of operationID; source and callID pick out the call that is
        /// moved to destination.
        /// </summary>
        void RedirectCall(
            Int32 requestID,
            Int32 node, 
            string reporting, 
            string source, 
            string callID, 
            string destination, 
            string reason);
    }
}
namespace jaltaRen.Interfaces.Activities
{
    public interface IWorkflowBase
    {
        String WorkflowName
        {
            get;
            set;
        }

        Guid WorkflowID
        {
            get;
            set;
        }

        Guid WorkflowInstanceBaseId
        {
            get;
        }
    }
}


namespace jaltaRen.Interfaces.ExchangeStateMachine
{
    /// <summary>
    /// Defines exchange ACK status.
    /// </summary>
    [Serializable]
    public enum ExchangeAckStatus
    {
        /// <summary>
        /// Succeeded.
        /// </summary>
        Succeeded,

        /// <summary>
        /// Each Failed_ value names the lookup that failed, so the sender can tell a missing item
        /// from a bad queue, employee or message; plain Failed covers everything else.
        /// </summary>
        Failed_ItemNotInEmployeeFolder,

        Failed_ItemNotInQueueFolder,

        Failed_BadQueue,

        Failed_BadEmployee,

        Failed_BadMessage,

        Failed
    }

    /// <summary>
    /// Defines server message types.
    /// </summary>
    public enum MediaServerType
    {
        /// <summary>
        /// These are fixed numbers from outside the enum and are not in order, so they must not be
        /// renumbered.
        /// </summary>
        Email = 7,

        OpenMedia = 17,

        Chat = 14,

        SMS = 22
    }

    /// <summary>
    /// Defines exchange item states.
    /// </summary>
    [Serializable]
    public enum ExchangeItemState
    {
        /// <summary>
        /// Only Unknown has a set value; the rest follow in order from 1, so new states must be
        /// added at the end.
        /// </summary>
        Unknown = 0,

        ACD,

        ACD_HOLD,

        ACD_HOLD_RECALL,

        RINGING,

        IPM_NOTE,

        /// <summary>
        /// Not yet supported.
        /// </summary>
        FAILED_ROUTING,

        IPM_POST
    }

    /// <summary>
    /// Interface for handling exchange router messages.
    /// </summary>
    public interface IExchangeRouterMsgHandler
    {
        /// <summary>
        /// Asks for an agent to route a message to; IPreferredAgentID and ICaseID go along as
        /// routing hints.
        /// </summary>
        void RequestEmployeeIDForRouting(Guid QueuePKey, Int64 ExchangeMsgID, Guid IPreferredAgentID, Int64 ICaseID, string SessionID, string RandID, DateTime dtTimeCreated, bool bIsNewMsg);
        /// <summary>
        /// Acknowledges by an Int32 server message ID, which is a different type from the Int64
        /// exchange message ID used elsewhere in this interface.
        /// </summary>
        void AcknowledgeMsgID(Int32 IEntServerMsgID, ExchangeAckStatus bStatus);
        void UpdateQueueStats(Guid queuePKey,Int32 numberOfMsgs, DateTime longestWaiting);
        /// <summary>
        /// Passes the employee's whole item array in one call.
        /// </summary>
        void SetEmployeeItems(Guid empPKey, Int32 node, string agentID, ExchangeItem[] items);
        /// <summary>
        /// bQueueAvailable chooses whether the reply is sent as an available-queue or an
        /// unavailable-queue response.
        /// </summary>
        void SendChatAutoResponse(Guid queuePKey, Int64 exchangeMsgId, string sessionID, string randID, bool bQueueAvailable, string msg);
        void InitTest();
        void Test();
    }

    /// <summary>
    /// Interface for handling messages from this engine to the webchat.
    /// </summary>
    public interface IRoutingEngineToWebchat
    {
        /// <summary>
        /// Every callback names the web client connection by handle; sessionID and randID together
        /// pick out one chat on that connection.
        /// </summary>
        void OnServerLogin(Int64 webClientConnHandle, bool bSuccess);
        void OnAgentConnected(Int64 webClientConnHandle, string sessionID, string randID, Int32 agentNode, string agentID, string agentName);
        void OnChatDisconnected(Int64 webClientConnHandle, string sessionID, string randID);
        void OnPostChatMessage(Int64 webClientConnHandle, string sessionID, string randID, Int32 agentNode, string agentID, string msgBody);
        /// <summary>
        /// Takes no randID, so a routing failure can be reported before the chat has one.
        /// </summary>
        void OnFailRouting(Int64 webClientConnHandle, string sessionID);
        void OnAutoAck(Int64 webClientConnHandle, string sessionID, string randID, string ack);
        void OnQueueUnavailable(Int64 webClientConnHandle, string sessionID, string randID);
        void OnRequestEndChat(Int64 webClientConnHandle, string sessionID, string randID);
        void OnAgentBeginCoBrowse(Int64 webClientConnHandle, string sessionID, string randID, Int32 coBrowseCode);
        void OnAgentEndCoBrowse(Int64 webClientConnHandle, string sessionID, string randID, Int32 coBrowseCode);
        void OnAgentSetCoBrowseURL(Int64 webClientConnHandle, string sessionID, string randID, Int32 coBrowseCode, string coBrowseURL, string coBrowseTarget);
    }

    /// <summary>
    /// Interface for handling messages from the webchat to this engine.
    /// </summary>
    public interface IWebchatToRoutingEngine
    {
        void OnClientLogin(Int64 webClientConnHandle);
        /// <summary>
        /// The misspelled parameter name matters only to callers that pass arguments by name.
        /// </summary>
        void OnNewChatSession(Int64 webClientConnHandle, string sessinoID, string randID, string clientName, string clientEmail, string entryQueue, string desc, string language);
        /// <summary>
        /// From here on, calls carry node and agentID in place of a connection handle, because the
        /// chat is already tied to an agent.
        /// </summary>
        void OnFinishChatSession(string sessionID, string randID, Int32 node, string agentID);
        void OnClientMsgToAgent(string sessionID, string randID, Int32 node, string agentID, string msgBody);
        void OnBeginCoBrowse(string sessionID, string randID, Int32 node, string agentID, Int32 coBrowseCode);
        void OnEndCoBrowse(string sessionID, string randID, Int32 node, string agentID, Int32 coBrowseCode);
        void OnNewPageCoBrowse(string sessionID, string randID, Int32 node, string agentID, Int32 coBrowseCode, string coBrowseURL, string coBrowseTarget);
        void UpdateWebChatLinkStatus(bool bLinkStatus);
    }
}

namespace jaltaRen.Interfaces.MiXML
{
    /// <summary>
    /// Servers and nodes are registered by pkey; each node points to its parent server through
    /// serverPkey.
    /// </summary>
    public interface IMiXMLEngine
    {
        int ServerCount { get; }
        int NodeCount { get; }

        void RegisterMiXMLServer(Guid serverPkey, string serverURL, int serverPort, string serverName);
        /// <summary>
        /// The node login and password are passed in plain strings.
        /// </summary>
        void RegisterMiXMLNode(Guid nodePkey, string nodeURL, string nodeName, string nodeLogin, string nodePassword, Guid serverPkey);
        /// <summary>
        /// InvalidateAll and FlushAll act on every registered server and node at once.
        /// </summary>
        void InvalidateAll();
        void FlushAll();
        void UpdateKey(string key);
        void UpdateCertificate(string certificate);

        /// <summary>
        /// Begin/End pair: the caller passes the IAsyncResult from Begin into EndTestConnection,
        /// and tag comes back to the callback to identify the request.
        /// </summary>
        IAsyncResult BeginTestConnection(Guid tag, System.Threading.WaitCallback callback, Guid nodePkey);
        void EndTestConnection(IAsyncResult result);
    }

    public interface IMiXMLNode
    {
        /// <summary>
        /// Read-only here; IncrementCommandID is the only member that changes it.
        /// </summary>
        int CommandID { get; }
        /// <summary>
        /// Validate and Invalidate switch this flag.
        /// </summary>
        bool IsValid { get; }
        string Login { get; }
        string Name { get; }
        Guid ParentServerPkey { get; }
        string Password { get; }
        int SessionID { get; }
        string URL { get; }

        void Validate();
        void Invalidate();
        void IncrementCommandID();
        void SetParentServer(Guid serverPkey);
        void SetSessionID(int sessionID);
    }

    public interface IMiXMLParameters
    {
        IMiXMLNode Node { get; }
        string ViewID { get; }
        string QueueDN { get; }

        IMiXMLReturn MiXMLReturnValue { get; }
    }

    public interface IMiXMLReturn
    {
        /// <summary>
        /// Shows which derived return interface to cast to, for example ManagementGetData for
        /// IMiXMLReturn_GetData.
        /// </summary>
        MiXMLReturnType ReturnType { get; }

        /// <summary>
        /// When WasError is true, Ex holds the exception instead of result data.
        /// </summary>
        bool WasError { get; }
        Exception Ex { get; }
    }

    public enum MiXMLReturnType
    {
        Basic,
        ManagementGetData,
        ManagementGetNodeData,
        ManagementQueueSyncData
    }
}

namespace jaltaRen.Interfaces.MiXML.Management
{
    public interface IManagementEngine : IMiXMLEngine
    {
        /// <summary>
        /// Each Begin call has a matching End below, and every IAsyncResult must be passed to the
        /// End method of the same operation.
        /// </summary>
        IAsyncResult BeginGetViewSchema(System.Threading.WaitCallback completionCallback, Guid nodePkey, string viewID);
        IAsyncResult BeginGetViewConfiguration(System.Threading.WaitCallback completionCallback, Guid nodePkey, string viewID);
        IAsyncResult BeginGetNodeSchemas(System.Threading.WaitCallback completionCallback, Guid nodePkey);
        IAsyncResult BeginGetNodeConfiguration(System.Threading.WaitCallback completionCallback, Guid nodePkey);
        IAsyncResult BeginSyncQueue(System.Threading.WaitCallback completionCallback, Guid nodePkey, string queueDN);
        IAsyncResult BeginSyncQueues(System.Threading.WaitCallback completionCallback, Guid nodePkey);

        void EndGetViewSchema(IAsyncResult result);
        void EndGetViewConfiguration(IAsyncResult result);
        void EndGetNodeSchemas(IAsyncResult result);
        void EndGetNodeConfiguration(IAsyncResult result);
        void EndSyncQueue(IAsyncResult result);
        void EndSyncQueues(IAsyncResult result);
    }

    /// <summary>
    /// The return for a single-view call; the node-level variant returns a DataSet with several
    /// tables.
    /// </summary>
    public interface IMiXMLReturn_GetData : IMiXMLReturn
    {
        System.Data.DataTable Data { get; }
    }

    public interface IMiXMLReturn_GetNodeData : IMiXMLReturn
    {
        System.Data.DataSet Data { get; }
    }

    /// <summary>
    /// Each operation is a single bit, so a set of operations can be combined into one value with
    /// bitwise OR; for example GetTuple | UpdateTuple is 0x0005.
    /// </summary>
    public enum MIXML_OPERATIONS
    {
        None = 0,
        GetTuple = 0x0001,
        InsertTuple = 0x0002,
        UpdateTuple = 0x0004,
        DeleteTuple = 0x0008,
        GetCardinality = 0x0010,
        GetFirstTuple = 0x0020,
        GetNextTuple = 0x0040,
        GetMetaData = 0x0080,
        SearchFirstNTuples = 0x0100,
        SearchNextNTuples = 0x0200,
    };

    /// <summary>
    /// The view type values are bits too, so a view can carry several, such as Tabular | NoModify.
    /// </summary>
    public enum MIXML_VIEW_TYPES
    {
        Unknown = 0,
        Singleton = 0x0001,
        Tabular = 0x0002,
        CompressList = 0x0004,
        FixedList = 0x0008,
        ModifyOnly = 0x0010,
        NoModify = 0x0020,
    }
}

namespace jaltaRen.Interfaces
{
    /// <summary>
    /// Denotes friendly display of a Client Report's parameters.
    /// </summary>
    public interface IClientReportDisplayItem
    {
        /// <summary>
        /// Gets the friendly name of the report.
        /// </summary>
        string ReportName { get; }

        /// <summary>
        /// Get the node type family.
        /// </summary>
        NodeFamilies NodeFamilyKey { get; }

        /// <summary>
        /// Gets the friendly name of the media server.
        /// </summary>
        string MediaServerName { get; }

        /// <summary>
        /// Gets the DN of the entity.
        /// </summary>
        string Reporting { get; }

        /// <summary>
        /// Gets the friendly name of the employee, queue, etc.
        /// </summary>
        string DeviceName { get; }

        /// <summary>
        /// Gets the status of the report (queued, browsing, receiving).
        /// </summary>
        string Status { get; }

        /// <summary>
        /// Gets the lookup key for the current state.
        /// </summary>
        States StateKey { get; }

        /// <summary>
        /// Gets the unique identifier of the client report.
        /// </summary>
        Guid ReportUniqueID { get; }

        /// <summary>
        /// Gets the dataset filename of the client control.
        /// </summary>
        string DataSetFileName { get; }
    }

    /// <summary>
    /// Does not check that StartDate comes before EndDate.
    /// </summary>
    public interface IDateRange
    {
         DateTime StartDate { get; set; }
         DateTime EndDate { get; set; }
    }

    /// <summary>
    /// Defines standard interface for PFService.
    /// </summary>
    public interface IPFService
    {
        /// <summary>
        /// Executes default behaviour when starting service.
        /// </summary>
        void Start();

        /// <summary>
        /// Executes default behaviour when stopping service.
        /// </summary>
        void Stop();

        /// <summary>
        /// Executes default behaviour when asked to execute a service command.
        /// </summary>
        /// <param name="id">Id of the service command.</param>
        void ExecuteServiceCommand(int id);
    }

    /// <summary>
    /// Defines a standard interface to validate an object.
    /// </summary>
    public interface IValidate
    {
        /// <summary>
        /// Validates the implementing class.
        /// </summary>
        void Validate();
    }

    /// <summary>
    /// Declared without values, so the numbers follow declaration order from zero.
    /// </summary>
    public enum DeviceFamily
    {
        ACDDevice,
        Path,
        Trunk,
        Queue = 3,
        UNKNOWN_DEVICE = 4,
        Extension = 5,
    }
}
