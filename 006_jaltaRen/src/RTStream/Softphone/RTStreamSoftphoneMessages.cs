using System;

namespace jaltaRen.RTStream.Softphone
{
    #region Types

    /// <summary>
    /// The members are numbered implicitly from 0 in declaration order. Inserting or reordering a
    /// member changes the value of every member after it.
    /// </summary>
    public enum ClientMessageType : short
    {
        Unknown,
        PhoneMonitorMessage,
        DeviceControlMessage,
        SetForwardFeatureMessage,
        GetForwardFeatureInfo,
        GetExtensionInfoMessage,
        GetQueueInfoMessage,
        QueueMonitorMessage,
        /// <summary>
        /// The spelling of this name is used as it stands. Renaming it changes every caller,
        /// although the value stays the same.
        /// </summary>
        GetSnapShotInfoDevieMessage,
    }

    /// <summary>
    /// Type of control message e.g. MakeCallMessage
    /// </summary>
    public enum ControlMessageType : short
    {
        /// <summary>
        /// Undefined message type
        /// </summary>
        Unknown,

        /// <summary>
        /// Alternate call between consultation and held active call
        /// </summary>
        AlternateCall,

        /// <summary>
        /// Answer call, i.e. connect the call, but do not put it off hold.
        /// usually used in deskphone mode only. Maps to CallSessionAnswer
        /// </summary>
        AnswerCall,

        /// <summary>
        /// The members take implicit short values in declaration order, starting with Unknown as 0.
        /// New commands should be added at the end, after TapCallBackComplete. Inserting one
        /// anywhere else renumbers every later command.
        /// </summary>
        CamponCall,

        /// <summary>
        /// Cancel a consultation call, i.e. drop the consultation call and put the active call back off hold.
        /// maps to CallSessionDrop
        /// </summary>
        CancelConsCall,

        CancelWorkTimer,

        /// <summary>
        /// Clear or drop a call. 
        /// May include a timer, or collection of call indices
        /// </summary>
        ClearCall,

        /// <summary>
        /// Join consultation and held calls into a conference.
        /// A new phone instance is created and populated using information from
        /// the selected held call. Once the two calls are conferenced the
        /// softphone device entity will be added to the Session and continue closing the call.
        /// maps to CallSessionJoin
        /// </summary>
        ConferenceCall,

        /// <summary>
        /// Start a consultation call. Maps to CallSessionConsult
        /// </summary>
        ConsultationCall,

        /// <summary>
        /// Put an active call on hold.
        /// maps to CallSessionHold, (param hold opposite of hold, e.g. resume)
        /// </summary>
        HoldCall,

        IntrudeCall,
        ListenInCall,
        
        /// <summary>
        /// Initiate a call.
        /// </summary>
        MakeCall,

        /// <summary>
        /// Initiate a new call.
        /// A new phone instance is created and populated using information from
        /// the selected player entity and its associated call instance.
        /// If swam is SwamNew a call is initiated maps to CallSessionNewCall
        /// </summary>
        NewCall,

        /// <summary>
        /// This value comes after NewCall, so its numeric value depends on the position of every
        /// member above it.
        /// </summary>
        PickupCall, // maps to CallSessionPickup

        /// <summary>
        /// Redirect a call, i.e. a ringing call or active call to the 
        /// redirect address specified. Maps to PTCM CallRedirect
        /// </summary>
        RedirectCall,


        /// <summary>
        /// Retreive a call, i.e. drop the consultation call and put the active call back off hold.
        /// This message maps to CallSessionReliquish (which calls CallSessionDrop on the consultation session
        /// and CallSessionHold on the active session.
        /// </summary>
        RetreiveCall,

        SendCallbackMessage,

        /// <summary>
        /// Sent digits. Maps to CallSessionSendDigits
        /// </summary>
        SendDigits,

        /// <summary>
        /// Set/Use the account code for the specified session.
        /// Maps to CallSessionSetAccountCode
        /// </summary>
        SetAccountCode,

        SetACDLoginStatus,

        SetHotDskUsrLoginStatus,

        SetExternalAgentLoginStatus,
        SetExternalHotDskUsrLoginStatus,

        /// <summary>
        /// Like every member here, this value depends on its position in the list. Moving it
        /// changes its number and the numbers of all the commands after it.
        /// </summary>
        CancelReseizeTimer, // needs to cancel the timer

        SetAutoAnswerStatus,
        SetCallMeBack,

        SetDNDStatus,
        SetMKBStatus,

        SplitConferenceCall,

        TradeCall,

        /// <summary>
        /// Transfer the active call, and drop consultation.
        /// </summary>
        TransferCall,

        /// <summary>
        /// Cause an agent to join certain call groups
        /// </summary>
        AgentJoinGroups,
        /// <summary>
        /// The "all groups" variants are separate values from AgentJoinGroups and AgentLeaveGroups,
        /// which act on specific groups.
        /// </summary>
        AgentJoinAllGroups,

        /// <summary>
        /// Cause an agent to leave certain call groups
        /// </summary>
        AgentLeaveGroups,
        AgentLeaveAllGroups,

        TapCall,

        SetQueueDNDStatus,

        /// <summary>
        /// Send by the client to check if the pin for the hot deskuser is correct.
        /// If the pin is correct the server will also check if the hot deskuser is
        /// still allowed to login as a hot desk user, and that he/she has not been
        /// locked out.
        /// </summary>
        HotDeskUserTestPin,

        CoachCall,
        CoachAll,

        Invite,
        MakeSilentCall,

        /// <summary>
        /// The members from here on were appended at the end. This keeps the numbers of the
        /// commands before them unchanged.
        /// </summary>
        SnapShotInfoDevice, 
        BlindTransfer,
        TapCallBackSetup,
        TapCallBackComplete,
        OriginateCall,
        AgentHoldWorkItem = 48,
        AgentRemoveHoldOnWorkItem = 49,
        Answer = 50,
        CancelConsultationCall = 51,
        Conference = 52,
        ConferenceComplete = 53,
        DesktopIgniteTransfer = 54,
        Dtmf = 55,
        HalfConference = 56,
        OutpulseDigits = 57,
        PerformConsultation = 58,
        PerformMakeCall = 59,
        RequestHelp = 60,
        RetrieveCall = 61,
        SwapHold = 62,
        TransferComplete = 63,
        TERMINATE_RESTARTED_AGENT_CALL = 64,
        Normal = 65,
        RingIn = 66,
        MaintainTransferring = 67,
    }

    /// <summary>
    /// The type of connection to the node the softphone
    /// instance is currently using.
    /// </summary>
    public enum NodeConnectionState : short
    {
        /// <summary>
        /// Online is the default value, 0, so a NodeConnectionState that was never assigned reads
        /// as Online.
        /// </summary>
        Online,
        Offline,
        /// <summary>
        /// The state of a message built empty, before its node's state is set.
        /// </summary>
        Unknown,
    }

    #region Server Message Types

    /// <summary>
    /// Ack messages send from the server back to the 
    /// client after receiving a message issued from the client.
    /// </summary>
    public enum ServerAckMessageType : short               
    {
        /// <summary>
        /// The values are implicit and depend on order, starting with Unknown as 0. Extend the list
        /// only at the end.
        /// </summary>
        Unknown,
        GeneralServerAck,
        MonitorAck,
        DeviceControlAck,
        GetForwardFeatureStateAck,
        GetExtensionFeatureStateAck,
        GetQueueFeatureStateAck,
        GetSnapShotInfoDevieAck,
    }

    /// <summary>
    /// Unknown is 0, so a message whose type was never set reads as Unknown and not as Ack.
    /// </summary>
    public enum ServerMessageType : short
    {
        Unknown,
        Ack,
        CallControlEvent,
        NodeConnectionState, // sent by softphone server when node connection state changes
    }

    #endregion Server Message Types

    #endregion Types
}
