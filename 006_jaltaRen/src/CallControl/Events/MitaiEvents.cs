using System;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.CallControl;

namespace jaltaRen.CallControl.Events
{
	public enum AccountCodeSetCause
	{
		NilCause = 0,
		/// <summary>
		/// Written in hex this is 394 in decimal; the other members use decimal.
		/// </summary>
		AccountCodeSet = 0x018A,
		InvalidAccountCode = 0x74
	}

	/// <summary>
	/// The values 1100 to 1102 are shared with AgentFeatureType, so an agent feature value casts to
	/// this enum unchanged.
	/// </summary>
	public enum ActivateFeatureType
	{
		NilType = 0,
		AutoAnswerFeature = 1000,
		DNDFeature = 1001,
		DNDAllFeature = 1005,
		MessageWaitingIndicatorFeature = 1002,
		MessageWaitingindicatorAllFeature = 1006,
		InServiceFeature = 1003,
		MakeBusyFeature = 1004,
		MakeBusyStateFeature = 1010,
		ReseizeTimerFeature = 1012,
		ACDAgentFeature = 1100,
		ACDAgentBlockedFeature = 1101,
		ACD2LoginNoLicensesFeature = 1102
	}

	public enum AgentFeatureType
	{
		NilType = 0,
		ACDAgentFeature = 1100,
		ACDAgentBlockedFeature = 1101,
		ACD2LoginNoLicensesFeature = 1102
	}

	public enum BridgeStatus
	{
		eMiTAIBridgeJoin = 1301,
		eMiTAIBridgeLeave = 1302,
		eMiTAIBridgeEnableCoaching = 1303,
		eMiTAIBridgeDisableCoaching = 1304,
		eMiTAIBridgeEnableAllCoaching = 1305,
		eMiTAIBridgeDisconnected = 1306,
		eMiTAIBridgeConnected = 1307,
		BridgedConferenceActiveMembers = 1308,
	}

	/// <summary>
	/// Members are not in numeric order, and Cleared (5) sorts below ClearInvoked (10).
	/// </summary>
	public enum CallClearedCause
	{
		NilCause = 0,
		ClearInvoked = 10,
		Cleared = 5,
		ACDAgentTimeout = 381,
		CallsPlanMaximumCopyOperationsrLimitExceeded = 382,
	}

	public enum CallConferenceFeatureCause
	{
		NilCause = 0,
		ConferenceMonitorSet = 477,
		ConferenceEstablished = 481,
		ConferenceMemberAdded = 485,
		/// <summary>
		/// This value equals DeviceDroppedCause.ConferenceMemberDropped, so the two are
		/// interchangeable by cast.
		/// </summary>
		ConferenceMemberDropped = 241,
		/// <summary>
		/// The same value, 81, appears as ConferenceSplit in CallEstablishedCause and
		/// CallHeldCause.
		/// </summary>
		ConferenceSplit = 81,
		ConferenceCallHeld = 497,
		ConferenceCallRetrieved = 501,
		ConferenceTransferred = 505,
		ConferenceRemoteUpdate = 509
	}

	public enum CallConferencedCause
	{
		NilCause = 0,
		ACDSilentMonitor = 285,
		ACDSilentMonitorEstablished = 282,
		Conferenced = 13,
		ConferenceInvoked = 18,
		Intrusion = 21,
		IntrusionInvoked = 26,
		Retrieve = 229
	}

	public enum CallDeliveredCause
	{
		NilCause = 0,
		ACDSilentMonitorInvoked = 30,
		Delivered = 32,
		DivertedAlwaysTo = 36,
		DivertedNoAnswerTo = 40,
		DivertedOnBusyTo = 44,
		RedirectedOnError = 48,
		RedirectedTo = 52,
		UnsupervisedTransfer = 56,
		FeaturesAllowedChanged = 618
	}

	public enum CallDivertedCause
	{
		NilCause = 0,
		DivertedNoAnswerAway = 60,
		DivertedPickupAway = 65,
		RedirectedAway = 68
	}

	public enum CallEstablishedCause
	{
		NilCause = 0,
		Answered = 73,
		AnsweredInvoked = 78,
		/// <summary>
		/// This shares 81 with the other ConferenceSplit causes, so the cause number alone does not
		/// identify the event type.
		/// </summary>
		ConferenceSplit = 81,
		ConferenceSplitInvoked = 86,
		Pickup = 89,
		PickupInvoked = 94,
		SupervisedTransfer = 97
	}

	public enum CallFailedCause
	{
		NilCause = 0,
		DestinationBusy = 100,
		DestinationDoNotDisturb = 104,
		DestinationNotObtainable = 108,
		ErrorDetected = 112,
		NetworkBusy = 324,
		NetworkCongestion = 332,
		NetworkNotObtainable = 328,
		InvalidAccountCode = 116,
		NoAnswer = 120,
		NoSuchNumber = 124,
		PrivilegeViolation = 128,
		DestinationUnavailable = 388,
		TrunkBusy = 460,
		/// <summary>
		/// Members are not in numeric order; Busy (636) is numbered below DoNotDisturbBusy (640).
		/// </summary>
		DoNotDisturbBusy = 640,
        Busy = 636,
        BearerCapabilityNotAvailable = 641,
        DestinationNotObtained = 642,
        FacilityRejected = 643,
        InCompatibleDestination = 644,
        TreatmentInvalid = 645,
	}


    public enum CallForwardFeatureType
    {
        NilType = 0,
        CallForwardAlwaysFeature = 1200,
        CallForwardBusyExternalFeature = 1201,
        CallForwardBusyInternalFeature = 1202,
        CallForwardNoAnswerInternalFeature = 1203,
        CallForwardNoAnswerExternalFeature = 1204,
        CallForwardNoAnswerBusyFeature = 1205,
        CallFowardAllModesFeature = 1206
    }

	public enum CallHeldCause
	{
		NilCause = 0,
		ConferenceSplit = 81,
		ConsHold = 133,
		HardHold = 137,
		HardHoldInvoked = 142,
		ConsHoldInvoked = 593
	}

	public enum CallOriginatedCause
	{
		NilCause = 0,
		CallBackInvoked = 146,
		ConsCallInvoked = 150,
		/// <summary>
		/// The value 142 equals CallHeldCause.HardHoldInvoked.
		/// </summary>
		HardHoldInvoked = 142,
		NewCallInvoked = 158,
		OtherDeviceCleared = 161
	}

	public enum CallQueuedCause
	{
		NilCause = 0,
		CallQueued = 164,
		CallIsWaiting = 169,
		TransferToBusy = 173
	}

	public enum CallReceivedCause
	{
		NilCause = 0,
		ACDHelpCall = 177,
		ACDCallReceived = 385,
		CallbackMatured = 181,
		DivertedAlwaysFrom = 185,
		DivertedNoAnswerFrom = 189,
		DivertedOnBusyFrom = 193,
		NewCall = 197,
		ONSCallOriginated = 468,
		RecallHeldParty = 201,
		RedirectedFrom = 205,
		TapCall = 465,
		TransferRecallNoAnswer = 209,
		TransferRecallOnBusy = 213,
		TransferredCall = 217,
		WaitingCallRinging = 221,
        MakeCallCallback = 632
	}

	public enum CallRetreivedCause
	{
		NilCause = 0,
		/// <summary>
		/// This value equals CallConferencedCause.Retrieve.
		/// </summary>
		Retrieve = 229,
		AlternateCallInvoked = 226,
		ConfRetrieveInvoked = 437,
		RetrieveInvoked = 234
	}

	/// <summary>
	/// The short underlying type has to be kept wherever the value is stored or serialized at 16
	/// bits.
	/// </summary>
	public enum CallState : short
	{
		Unknown = 0,
		Requesting = 1,
		Queued = 2,
		ExitedQueue = 3,
		ExitedQueueViaInterflow = 4,
		ExitedQueueForReposition = 5,
		Repositioning = 6,
		Abandoned = 7,
		// a queued call ringing at an agent, which Ignite's extensions (243 Extensions ToMediaMetaState) show as Announced
		Ringing = 8
	}

	public enum CallTransferredEventCause
	{
		NilCause = 0,
		/// <summary>
		/// 133 and 137 match the ConsHold and HardHold values in CallHeldCause and
		/// ConferenceHeldCause.
		/// </summary>
		ConsHold = 133,
		HardHold = 137,
		TransferInvoked = 238
	}

	public enum CallingLineCategory
	{
		NotAvailable = 0, //0
		Clc_Ord = 1, //1
		Clc_Dec = 2, //2
		Clc_Dass2 = 3, //3
		Clc_Pstn = 4, //4
		Clc_Mf5 = 5, //5
		Clc_Op = 6,//6
		Clc_Net = 7, //7
		Clc_Conf = 8, //8
		Clc_Ani = 9, //9
	}


	public enum ConferenceHeldCause
	{
		NilCause = 0,
		ConsHold = 133,
		HardHold = 137
	}

	/// <summary>
	/// The byte underlying type limits values to the range 0 to 255.
	/// </summary>
	public enum DeviceDomain : byte
	{
		Internal = 0,
		External = 1,
		ANI = 2,
		OtherDevice = 3,
		ThirdDevice = 4
	}

	/// <summary>
	/// Specifies the cause for a DeviceDroppedEvent.
	/// </summary>
	public enum DeviceDroppedCause
	{
	    NilCause = 0,
	    ConferenceMemberDropped = 241,
	    ConsHeldPartyDropped = 245,
	    HardHeldPartyDropped = 249,
	    OtherDeviceDropped = 253,
	    QueuedPartyDropped = 257,
	    ThisDeviceDropped = 262,
	    /// <summary>
	    /// Both names map to 445, so converting 445 back to a name gives one of the two and cannot
	    /// tell them apart.
	    /// </summary>
	    ACDSilentMonitorDropped = 445,
	    ACDSilentMonitorMemberDropped = 445
	}

	public enum DeviceType
	{
		Unknown = 0,
		Error = 1,
		PublicTrunk = 2,
		PrivateTrunk = 3,
		VoiceSet = 4,
		DataExtension = 5,
		Acd2Path = 6,
		Acd2Agent = 7,
		Acd2Group = 8,
		RoutingDevice = 9,
		Acd2RemoteSubgroup = 10
	}

	public enum EventClass
	{
		Unknown = 0,
		FeatureEvent = 1,
		CallEvent = 2,
		ACDPathEvent = 3,
		ACDGroupEvent = 4,
		DTMFEvent = 5,
		MCCEvent = 6
	}
	
	/// <summary>
	/// The member order does not follow the values; ExtensionInUseState (14) is listed third, and 3
	/// is not used.
	/// </summary>
	public enum EventState
	{
		NilState = 0,
		DeliveredState = 1,
		EstablishedState = 2,
		ExtensionInUseState = 14,
		FailedState = 4,
		FeatureDisabled = 12,
		FeatureEnabled = 13,
		HeldState = 5,
		IdleState = 6,
		OriginatedState = 7,
		OutOfServiceState = 8,
		QueuedState = 9,
		ReceivedState = 10,
		UnavailableState = 11,
		Mi_Confirmed = 15,
	}

	/// <summary>
	/// The values are consecutive from 0 to 75, and new events take the next number after Park.
	/// </summary>
	public enum EventType
	{
		UnknownEvent = 0,
		AccountCodeSetEvent = 1,
		CallClearedEvent = 2,
		CallDeliveredEvent = 3,
		CallDivertedEvent = 4,
		CallEstablishedEvent = 5,
		CallFailedEvent = 6,
		CallHeldEvent = 7,
		CallOriginatedEvent = 8,
		CallQueuedEvent = 9,
		CallReceivedEvent = 10,
		CallRetrievedEvent = 11,
		CallTransferredEvent = 12,
		CallConferencedEvent = 13,
		CallConferenceMemberEvent = 14,
		ConferenceFeatureEvent = 15,
		ConferenceHeldEvent = 16,
		DeviceDroppedEvent = 17,
		ExtensionInUseEvent = 18,
		GroupEvent = 19,
		InServiceEvent = 20,
		OutOfServiceEvent = 21,
		RemotePartyUpdateEvent = 22,
		RoutingDeviceEvent = 23,
		WorkTimerExpiredEvent = 24,
		MonitorSetEvent = 25,
		DTMFEvent = 26,
		ACDAgentFeatureEvent = 27,
		ActivateFeatureEvent = 28,
		ForwardFeatureEvent = 29,
		UserIDFeatureEvent = 30,
		GroupPresenceFeatureEvent = 31,
		PathRequestEvent = 32,
		PathRequestDisconnectedEvent = 33,
		PathRequestReroutedEvent = 34,
		PathRequeueRequestEvent = 35,
		PathRequeueRequestDisconnectedEvent = 36,
		/// <summary>
		/// This name and the ones after it drop the Event suffix; the numbers carry the meaning.
		/// </summary>
		PathRequeueRequestRerouted = 37,
		PathInterflowDisconnected = 38,
		PathInterflowRerouted = 39,
		PathCallRedirected = 40,
		PathCallQueued = 41,
		PathCallQueuedOverflowed = 42,
		PathCallQueuedFailed = 43,
		PathCallDelivered = 44,
		PathCallAbandoned = 45,
		PathRADStarted = 46,
		PathCallBackRequested = 47,
		ResilientDeviceEvent = 48,
		NewItem = 49,
		NewContinuingCaseItem = 50,
		Queued = 51,
		Requeued = 52,
		Forceforwarded = 53,
		SysForceForwarded = 54,
		Transfered = 55,
		SysTransferred = 56,
		ACD_Delivered = 57,
		DeliveredToPreferredAgent = 58,
		NonACDDelivered = 59,
		Picked = 60,
		Interflown = 61,
		Redirected = 62,
		Abandoned = 63,
		InformationUpdate = 64,
		CallDistributed = 65,
		CallAnswered = 66,
		CallOverflowed = 67,
		CallDisconnected = 68,
		CallIsWaiting = 69,
		CallWaitingPartyDisconnected = 70,
		BridgeFeatureEvent = 71,
		WorkTimerSetEvent = 72,
		WorkTimerRemEvent = 73,
		Declined=74,		
		Park=75,
		Bridged = 76,
		CallCleared = 77,
		CallConnected = 78,
		CallEstablished = 79,
		CallFailed = 80,
		CallProgress = 81,
		CallRinging = 82,
		Cleared = 83,
		ConfEstablished = 84,
		ConfMemGiraffeConfEvent = 85,
		ConferenceEstablished = 86,
		Connect = 87,
		ConnectionActivity = 88,
		DataDisconnected = 89,
		Delivered = 90,
		DestinationAddress = 91,
		DirectedOffering = 92,
		Dormant = 93,
		Failed = 94,
		GiraffeConfEvent = 95,
		GiraffeConfFailureEvent = 96,
		Held = 97,
		HookPress = 98,
		IncomingBridgedCall = 99,
		LocalRingback = 100,
		MediaCodec = 101,
		NetworkReached = 102,
		OnHold = 103,
		OnHook = 104,
		Originated = 105,
		PendingConferenceEvent = 106,
		Preserved = 107,
		Proceeding = 108,
		Ringback = 109,
		ServiceInitiated = 110,
		Transferred = 111,
	}

    



	public enum ExtensionInUseCause
	{
		NilCause = 0,
		ExtensionInUse = 264
	}

	public enum FeatureState
	{
		/// <summary>
		/// This reuses the EventState numbers for the shared names, so casting from EventState
		/// keeps them.
		/// </summary>
		NillState = 0,
		UnavailableState = 11,
		ExtensionInUseState = 14,
		OutofServiceState = 8,
		FeatureEnabled = 13,
		FeatureDisabled = 12
	}
	
	/// <summary>
	/// The values are sequential and not powers of two, so a bitwise OR merges features; 1 | 2
	/// gives 3, which is CamponCall. Treat each value as one feature only.
	/// </summary>
	[Flags]
	public enum Features
	{
		NilFeature = 0,
		FTAnswerCall = 1,
		RedirectCall = 2,
		CamponCall = 3,
		SetCallMeBack = 4,
		IntrudeCall = 5,
		AlternateCall = 6,
		TradeCall = 7,
		ConferenceCall = 8,
		SplitConferenceCall = 9,
		ConsultationCall = 10,
		CancelConsCall = 11,
		TransferCall = 12,
		SendCallbackMessage = 13,
		SetAccountCode = 14,
		NewCall = 15,
		ClearCall = 16,
		OutpulseDigits = 17,
		HoldCall = 18,
		RetrieveCall = 19,
		ListenCall = 20,
		AssignCallerId = 21,
		AlterDeviceFeatureWorktimer = 22,
		TapCall = 23,
		CoachCall = 24,
		CoachAll = 25
	}

	public enum GroupEventCause
	{
		NilCause = 0,
		CallDistributed = 541,
		CallAnswered = 545,
		CallDisconnected = 549,
		CallOverflowed = 553,
		/// <summary>
		/// The value 169 is the same as CallQueuedCause.CallIsWaiting.
		/// </summary>
		CallWaiting = 169,
		CallWaitingPartyDisconnected = 557
	}

	public enum GroupPresenceFeatureType
	{
		NilType = 0,
		JoinGroup = 1,
		LeaveGroup = 2,
		JoinAllAcdGroups = 3,
		LeaveAllAcdGroups = 4,
		Refresh = 5
	}

	public enum HotDeskUserType
	{
		NillType = 0,
		Internal = 1,
		External = 2
	}

	public enum InQueueEventCause
	{
		Unknown = 0,
		NewItem = 1,
		NewContinuingCaseItem = 2,
		Requeued = 3,
		Declined=4,
		Transferred = 5,
		SysTransferred = 6,
		Interflown = 7,
        /// <summary>
        /// This value is independent of OutQueueEventCause.Synchronization (15); the two enums are
        /// numbered separately.
        /// </summary>
        Synchronization = 8,
	}

	public enum InServiceCause
	{
		NilCause = 0,
		DeviceInService = 270,
		ControllerCommsRestored = 524
	}

	public enum MonitorSetCause
	{
		NilCause = 0,
		MonitorSet = 272,
		ControllerCommsFailed = 520
	}

	public enum OutQueueEventCause
	{
		Unknown = 0,
		OfferedToAgent = 1,
		DeliveredToPreferredAgent = 2,
		NonACDDelivered = 3,
		Picked = 4,
		Interflown = 5,
		Redirected = 6,
		Abandoned = 7,
		NoReplyNeeded = 8,
		Junked = 9,
		DeletedFrom = 10,
		Unavailable = 11,
		Failed = 12,
		Stale = 13,
		DialOutOfQueue = 14,
        Synchronization = 15,
        // an interflow made by a consultation call
        ConsultationCallInterflow = 16,
        NewConversationMade = 17,
        VoiceHangup = 18,
        // an item handed on by an (external) agent transfer (045 RouteActivity)
        Agent = 19,
	}

	public enum OutServiceCause
	{
		NilCause = 0,
		DeviceOutOfService = 278,
		/// <summary>
		/// 520 is also ControllerCommsFailed in MonitorSetCause and ResilientDeviceCause.
		/// </summary>
		ControllerCommsFailed = 520
	}

	public enum PathEventCause
	{
		NilCause = 0,
		Request = 357,
		RequestDisconnected = 361,
		RequestRerouted = 365,
		RequeueRequest = 369,
		RequeueRequestDisconnected = 373,
		RequeueRequestRerouted = 377,
		InterflowDisconnected = 349,
		InterflowRerouted = 353,
		CallRedirected = 345,
		CallQueued = 289,
		CallQueuedOverflowed = 341,
		CallQueuedFailed = 337,
		CallDelivered = 293,
		CallAbandoned = 309,
		RadStarted = 317,
		ACDCallbackRequested = 629
	}

	public enum PFNode_HandledStatus
	{
		Unknown = 0,
		Answered_No_Reply = 1,
		Answered_With_Reply = 2,
		InterflowedTo = 3,
		InterflowedFrom = 4,
		UnAvailableRoutedTo = 5,
		UnAvailableRoutedFrom = 6,
		TransferTo = 7,
		TransferFrom = 8,
		Ringing_NewCase = 9,
		Ringing_ContinuingCase = 10,
		Ringing_NewMsg = 11,
		Ringing_ContinuingMsg = 12,
		Answered_No_Reply_Spam = 13,
		Ringing_Agent_ReQueued = 14,
		Ringing_Agent_ForceForward = 15,
		Ringing_System_ForceForward = 16,
		TransferFrom_BySystem = 17,
		RoutingFailure = 18,
		DeletedFromQueue = 19,
		Ringing_Abandon = 20,
		Redirected = 21,
		DeliveredToPreferredAgent = 22,
		ACD_Delivered = 23,
        NonAcdDelivered = 24,
		Picked = 25,
		Abandoned = 26,
		Queued = 27,
		ConversationNotFound = 28,
        Synchronization = 29
    }

	/// <summary>
	/// The byte underlying type matches the compact storage used for DeviceDomain.
	/// </summary>
	public enum QueueCallEventState : byte
	{
		Unknown = 0,
		Enter = 1,
		Exit = 2
	}

	public enum QueueState
	{
		InService = 0,
		OutOfService = 1,
		Available = 2,
		/// <summary>
		/// The name is spelled Unavailble; keep it as written for binary and name-based
		/// compatibility.
		/// </summary>
		Unavailble = 3,
		ACD = 4,
		DND = 5
	}

	public enum RecordType
	{
		Voice = 0,
		Email = 1,
		Chat = 2,
		OpenMedia = 3,
		Lync = 4,
		OriginalMCC = 5
	}


	/// <summary>
	/// Cause of the remote party update event ie. \"Updated\"
	/// </summary>
	public enum RemotePartyUpdateCause
	{
		/// <summary>
		/// The value 537 signals a change of the global call id and not only of the remote party.
		/// </summary>
		NilCause = 0,
		RemotePartyUpdated = 473,
		GlobalCallIDUpdated = 537
	}

	public enum ResilientDeviceCause
	{
		NilCause = 0,
		ControllerCommsFailed = 520,
		ControllerCommsRestored = 524,
		SecondaryControllerCommsFailed = 528,
		SecondaryMonitorSet = 516,
		RedirectedHandoff = 532
	}

	public enum RoutingDeviceCause
	{
		NilCause = 0,
		RoutingDeviceCallQueued = 397,
		RoutingDeviceCallOverflow = 401,
		RoutingDeviceCallRerouted = 405,
		RoutingDeviceCallAbandoned = 409,
		RoutingDeviceTransCallQueued = 413,
		RoutingDeviceReroutedCallQueued = 417,
		RoutingDeviceCFBUSYCallQueued = 421,
		RoutingDeviceCFNOANSCallQueued = 425,
		RoutingDeviceCFALWAYSCallQueued = 429,
		RoutingDeviceRadStarted = 433
	}

	public enum UserIDFeatureType
	{
		NillType = 0,
		HotDeskUserFeature = 1300
	}

	public enum WorkTimerExpiredCause
	{
		NilCause = 0,
		WorkTimerExpired = 322
	}

}
