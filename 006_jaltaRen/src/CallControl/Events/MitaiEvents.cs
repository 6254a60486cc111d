/*
 * Names the causes, feature types, states, domains, device types, event classes and event types
 * that describe call-control events, binding each member to a number. Every member has an explicit
 * value, so declaration order carries no meaning. A number that no member lists still casts into
 * its enum as an unnamed value. Most cause and type enums reserve 0 for a nil or unknown member,
 * which is also what an unset field holds. CallState is stored as a short and DeviceDomain and
 * QueueCallEventState as bytes; Features is the only enum marked as flags.
 */
using System;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.CallControl;

namespace jaltaRen.CallControl.Events
{
	/// <summary>
	/// AccountCodeSet is written in hex: 0x018A is 256 + 128 + 10 = 394, and 0x74 is 116.
	/// CallFailedCause also gives 116 to InvalidAccountCode, so a raw 116 names an invalid account
	/// code in both enums.
	/// </summary>
	public enum AccountCodeSetCause
	{
		NilCause = 0,
		AccountCodeSet = 0x018A,
		InvalidAccountCode = 0x74
	}

	/// <summary>
	/// Types occupy 1000 to 1012, with 1007 to 1009 and 1011 unnamed, then 1100 to 1111. The 1100
	/// to 1102 members share names and numbers with AgentFeatureType, so casting 1101 between the
	/// two keeps the name ACDAgentBlockedFeature.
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
		ACD2LoginNoLicensesFeature = 1102,
		AutoAnswer = 1103,
		DoNotDisturb = 1104,
		MakeBusy = 1105,
		HotDesking = 1106,
		GroupQueue = 1107,
		FEATURE_TYPE_PROFILE = 1108,
		AF_DONOTDISTURB_OFF = 1109,
		AF_MAKECALL_OFF = 1110,
		AF_MESSAGEWAITING_OFF = 1111,
	}

	/// <summary>
	/// Only 0 and 1100 to 1102 are named here, so casting any other ActivateFeatureType value, such
	/// as 1104, into this enum yields an unnamed value.
	/// </summary>
	public enum AgentFeatureType
	{
		NilType = 0,
		ACDAgentFeature = 1100,
		ACDAgentBlockedFeature = 1101,
		ACD2LoginNoLicensesFeature = 1102
	}

	/// <summary>
	/// No member is 0, so a default or unset BridgeStatus holds a value with no name. The named
	/// values run from 1301 to 1317 without gaps, directly after UserIDFeatureType's 1300.
	/// </summary>
	public enum BridgeStatus
	{
		eMiTAIBridgeJoin = 1301,
		eMiTAIBridgeLeave = 1302,
		eMiTAIBridgeEnableCoaching = 1303,
		eMiTAIBridgeDisableCoaching = 1304,
		eMiTAIBridgeEnableAllCoaching = 1305,
		eMiTAIBridgeDisconnected = 1306,
		eMiTAIBridgeConnected = 1307,
		SupervisorCleared = 1308,
		SilentMonitor = 1309,
		SilentCoachInitiated = 1310,
		JoinSession = 1311,
		BridgedConferenceActiveMembers = 1312,
		ConnectedConsult = 1313,
		Disabled = 1314,
		Enabled = 1315,
		Established = 1316,
		NotEstablished = 1317,
	}

	/// <summary>
	/// ClearInvoked (10) is declared before Cleared (5), yet comparisons and sorting follow the
	/// numbers. The later causes fill 381 to 399 without gaps, so the next free number there is
	/// 400.
	/// </summary>
	public enum CallClearedCause
	{
		NilCause = 0,
		ClearInvoked = 10,
		Cleared = 5,
		ACDAgentTimeout = 381,
		DTEInterruptionCrosslinked = 382,
		NormalCallClearing = 383,
		CallAbandoned = 384,
		SingleStepConferenceComplete = 385,
		Reorder = 386,
		NormalWorktimerState = 387,
		CallsPlanMaximumCopyOperationsrLimitExceeded = 388,
		CALL_DISCONNECTED = 389,
		CallClearedDueToUserHangup = 390,
		E_PARTY = 391,
		HangUp = 392,
		HangUpPartyA = 393,
		HangUpPartyB = 394,
		NO_RESOURCE = 395,
		RemoteConnCleared = 396,
		SERVICE = 397,
		CallCancelled = 398,
		NORMAL = 399,
	}

	/// <summary>
	/// ConferenceMemberDropped keeps 241, as in DeviceDroppedCause, and ConferenceSplit keeps 81,
	/// as in CallEstablishedCause and CallHeldCause. The other causes step by four from 477 to 509,
	/// with 489 and 493 unnamed.
	/// </summary>
	public enum CallConferenceFeatureCause
	{
		NilCause = 0,
		ConferenceMonitorSet = 477,
		ConferenceEstablished = 481,
		ConferenceMemberAdded = 485,
		ConferenceMemberDropped = 241,
		ConferenceSplit = 81,
		ConferenceCallHeld = 497,
		ConferenceCallRetrieved = 501,
		ConferenceTransferred = 505,
		ConferenceRemoteUpdate = 509
	}

	/// <summary>
	/// A low group at 13 to 26 stands beside Retrieve at 229, the same number CallRetreivedCause
	/// gives Retrieve. A later group covers 282 and 285 to 297, with 283 and 284 unnamed.
	/// </summary>
	public enum CallConferencedCause
	{
		NilCause = 0,
		ACDSilentMonitor = 285,
		ACDSilentMonitorEstablished = 282,
		Conferenced = 13,
		ConferenceInvoked = 18,
		Intrusion = 21,
		IntrusionInvoked = 26,
		Retrieve = 229,
		ColdConferenceCompletion = 286,
		WarmConferenceCompletion = 287,
		Join = 288,
		Conference = 289,
		WhisperToAgentLeg = 290,
		RetrievedFromHold = 291,
		ConferenceAdded = 292,
		ConsultationConferenced = 293,
		MoveConsultToSession = 294,
		Transferred = 295,
		ToneInitiated = 296,
		Tone3Initiated = 297,
	}

	/// <summary>
	/// Early causes step by four from 32 to 56, with 30 set apart. The later causes fill 618 to 630
	/// without gaps, so a new cause can take 631.
	/// </summary>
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
		FeaturesAllowedChanged = 618,
		ListenInBargeIn = 619,
		OverflowedBarred = 620,
		CallForwardedBusy = 621,
		CallForwardedAll = 622,
		RingOnExistingDevice = 623,
		CallForwardedNoAnswer = 624,
		SilentMonitor = 625,
		AgentTransferCall = 626,
		SuperviseNotified = 627,
		Night = 628,
		CallPark = 629,
		SeizureTimerExpired = 630,
	}

	/// <summary>
	/// Only 60, 65, 68 and 69 are named, so any other diverted cause number casts to an unnamed
	/// value.
	/// </summary>
	public enum CallDivertedCause
	{
		NilCause = 0,
		DivertedNoAnswerAway = 60,
		DivertedPickupAway = 65,
		RedirectedAway = 68,
		AGENTLOGIN = 69,
	}

	/// <summary>
	/// Early causes alternate steps of five and three from 73 to 94, and from 97 to 118 the values
	/// run without gaps. ConferenceSplit at 81 matches CallHeldCause and
	/// CallConferenceFeatureCause.
	/// </summary>
	public enum CallEstablishedCause
	{
		NilCause = 0,
		Answered = 73,
		AnsweredInvoked = 78,
		ConferenceSplit = 81,
		ConferenceSplitInvoked = 86,
		Pickup = 89,
		PickupInvoked = 94,
		SupervisedTransfer = 97,
		Conference = 98,
		Reactivated = 99,
		CompleteCallWaiting = 100,
		WarmLinePickup = 101,
		CantCompleteTransfer = 102,
		Transfer = 103,
		GroupPickup = 104,
		CollectedTransfer = 105,
		InAnotherApplication = 106,
		Supervisory = 107,
		LayoutCompleted = 108,
		Nightchg = 109,
		AutoAnswer = 110,
		AutoMakeCall = 111,
		ConferenceCompleted = 112,
		NewCall = 113,
		ANSWERED_FROM_RINGING = 114,
		CONFERENCE_END = 115,
		SS_CONSULTATION_ANSWERED = 116,
		SS_CONSULT_MAKECALL = 117,
		SS_TRANSFER_ANSWERED = 118,
	}

	/// <summary>
	/// Causes span 100 to 673 and are not declared in numeric order: NetworkCongestion (332) sits
	/// between 324 and 328, and DoNotDisturbBusy (640) comes before Busy (636). From 640 to 673 the
	/// numbers run without gaps, while 637 to 639 are unnamed.
	/// </summary>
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
		DoNotDisturbBusy = 640,
        Busy = 636,
        BearerCapabilityNotAvailable = 641,
        DestinationNotObtained = 642,
        FacilityRejected = 643,
        InCompatibleDestination = 644,
        TreatmentInvalid = 645,
        AllLinesBusy = 646,
        Blocked = 647,
        DESTINATION_BUSY = 648,
        DestinationOutOfOrder = 649,
        E_PARTY = 650,
        INVALID_DESTINATION = 651,
        IncomingCallsBarred = 652,
        InvalidDestinationAddress = 653,
        OperationBusy = 654,
        Treatment = 655,
		NONMON_DN = 656,
		AgentLoggedOut = 657,
		Head = 658,
		Phone_Home = 659,
		CauseUnknown1 = 660,
		CauseUnknown2 = 661,
		System_failure = 662,
		TR_failure = 663,
		Protocol_error = 664,
		Forward_No_Answer = 665,
		Remote_User_Busy = 666,
		Autoconnect = 667,
		Operation_Failure = 668,
		Too_Many_Consults = 669,
		Release_Call_Error = 670,
		Stop_Feature_Failure = 671,
		PrivateLine = 672,
		Unknown = 673,
	}


    /// <summary>
    /// Forwarding types fill 1200 to 1207 without gaps, a block that no other feature-type enum
    /// here uses.
    /// </summary>
    public enum CallForwardFeatureType
    {
        NilType = 0,
        CallForwardAlwaysFeature = 1200,
        CallForwardBusyExternalFeature = 1201,
        CallForwardBusyInternalFeature = 1202,
        CallForwardNoAnswerInternalFeature = 1203,
        CallForwardNoAnswerExternalFeature = 1204,
        CallForwardNoAnswerBusyFeature = 1205,
        CallFowardAllModesFeature = 1206,
        CallForwarding = 1207
    }

	/// <summary>
	/// ConsHold 133 and HardHold 137 reappear in CallTransferredEventCause and ConferenceHeldCause,
	/// and HardHoldInvoked 142 reappears in CallOriginatedCause. The later causes fill 593 to 600
	/// without gaps.
	/// </summary>
	public enum CallHeldCause
	{
		NilCause = 0,
		ConferenceSplit = 81,
		ConsHold = 133,
		HardHold = 137,
		HardHoldInvoked = 142,
		ConsHoldInvoked = 593,
		WorkMode = 594,
		HotDeskUnregister = 595,
		CallerHolds = 596,
		RemoteHotDeskRecoveryNotification = 597,
		SingleStepConferenceCompleted = 598,
		NORMAL = 599,
		BUSY_TONE = 600,
	}

	/// <summary>
	/// Causes run from 142 to 171 and are declared out of numeric order; from 161 to 171 every
	/// number is named.
	/// </summary>
	public enum CallOriginatedCause
	{
		NilCause = 0,
		CallBackInvoked = 146,
		ConsCallInvoked = 150,
		HardHoldInvoked = 142,
		NewCallInvoked = 158,
		OtherDeviceCleared = 161,
		PlaceCallError = 162,
		AutoOutcall = 163,
		Consultation = 164,
		Conference = 165,
		SuperviseLast = 166,
		REASON_FORWARD = 167,
		LCA_FOLLOWROUTE = 168,
		NewCall = 169,
		SS_REMOTE = 170,
		SS_SINGLESTEP_TRANSFER = 171,
	}

	/// <summary>
	/// The range starts at 164. CallIsWaiting at 169 is also GroupEventCause.CallWaiting, and 173
	/// to 178 follow without gaps.
	/// </summary>
	public enum CallQueuedCause
	{
		NilCause = 0,
		CallQueued = 164,
		CallIsWaiting = 169,
		TransferToBusy = 173,
		ReplacingLocalCallId = 174,
		CppWaitTimeout = 175,
		Callback = 176,
		CampBack = 177,
		BARGE = 178,
	}

	/// <summary>
	/// Early causes step by four from 181 to 221, with 177, 385, 465 and 468 as outliers declared
	/// among them. The later block fills 632 to 669 without gaps, so the next free number after it
	/// is 670.
	/// </summary>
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
        MakeCallCallback = 632,
        BargedIn = 633,
        SingleStepConferenceInitiated = 634,
        ReceiveRingback = 635,
        AdHocConference = 636,
        Transfer = 637,
        RingGroup = 638,
        Forwarded = 639,
        SilentMonitor = 640,
        Direct = 641,
        Recall = 642,
        VMUnretrievedCall = 643,
        NightCall = 644,
        HuntGroupOptionPresent = 645,
        RecallingAgent = 646,
        CallDeliveredButPortIsBusyWithAnotherCdr = 647,
        CallPartInitiateCDR = 648,
        CallReceivedDueToLineBeingSeized = 649,
        CallWasRepelled = 650,
        SATISFACTION_RECEIVED = 651,
        EC_CONFERENCE = 652,
        Camped = 653,
		NORMAL = 654,
		CALL_RECEIVED = 655,
		ON_INTERNAL_CALL_RECEIVED = 656,
		ON_MASKING = 657,
		ON_SETUP_TRANSFER = 658,
		SS_DND_CALL_REJECT = 659,
		SS_EM_FORCE_ANSWERED = 660,
		SS_QUEUE_ANSWERED = 661,
		CAUSE_BRIDGE = 662,
		CAUSE_CALLPARKED = 663,
		CAUSE_CALLPICKUP = 664,
		CAUSE_PARTIALDIAL = 665,
		CAUSE_CALLHELD = 666,
		DndDiversion = 667,
		SendAll = 668,
		HuntGroupBusySocMultiLine = 669,
	}

	/// <summary>
	/// Retrieve at 229 matches CallConferencedCause. The invoked causes sit at 226, 234 and 437,
	/// and 438 to 448 follow without gaps.
	/// </summary>
	public enum CallRetreivedCause
	{
		NilCause = 0,
		Retrieve = 229,
		AlternateCallInvoked = 226,
		ConfRetrieveInvoked = 437,
		RetrieveInvoked = 234,
		Consultation = 438,
		Reconnect = 439,
		Normal = 440,
		AgentSameLine = 441,
		AgentDiffLine = 442,
		ConferenceComplete = 443,
		CampedDropped = 444,
		HotDeskRecovery = 445,
		TIMEOUT = 446,
		CONFERENCE_END = 447,
		SS_TIMEOUT_REVERT = 448,
	}

	/// <summary>
	/// Stored as a short, so each value takes two bytes. The states fill 0 to 29 without gaps, and
	/// Unknown at 0 is what an unset CallState holds.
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
		Ringing = 8,
		ASSIGNEDTOAGENT = 9,
		COMPLETING = 10,
		Removed = 11,
		TransferInQueue = 12,
		InQueue = 13,
		Active = 14,
		CALL_RELEASED = 15,
		DEQUEUED = 16,
		ENQUEUED = 17,
		FINISHED = 18,
		PATH = 19,
		New = 20,
		VisualQueueOnHold = 21,
		VisualQueueAbandoned = 22,
		VisualQueueCallback = 23,
		Destroyed = 24,
		Talking = 25,
		DoubleAccepted = 26,
		FailedToConnect = 27,
		Idle = 28,
		Error = 29,
	}

	/// <summary>
	/// The hold causes 133 and 137 match CallHeldCause; TransferInvoked 238 and BlindTransfer 239
	/// belong only to this enum.
	/// </summary>
	public enum CallTransferredEventCause
	{
		NilCause = 0,
		ConsHold = 133,
		HardHold = 137,
		TransferInvoked = 238,
		BlindTransfer = 239,
	}

	/// <summary>
	/// Categories fill 0 to 13 without gaps, and NotAvailable at 0 is the value of an unset
	/// category.
	/// </summary>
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
		SUBSCRIBER_WITHOUT_BARGE_IN = 10,
		ATTENDANT_CONSOLE = 11,
		ATTENDANT_CONSOLE_INSTALLER = 12,
		ATTENDANT_CONSOLE_OLD = 13,
	}


	/// <summary>
	/// Only the two hold causes are named here, so CallHeldCause values such as 142 cast into this
	/// enum without a name.
	/// </summary>
	public enum ConferenceHeldCause
	{
		NilCause = 0,
		ConsHold = 133,
		HardHold = 137
	}

	/// <summary>
	/// Stored as a byte and numbered 0 to 12, with Internal at 0 as the default.
	/// SXMiTAIDeviceDomain puts ANI, External and Internal at 9202, 9203 and 9204, numbers too
	/// large for a byte. Converting between the two enums therefore needs a name-by-name mapping
	/// rather than a cast.
	/// </summary>
	public enum DeviceDomain : byte
	{
		Internal = 0,
		External = 1,
		ANI = 2,
		OtherDevice = 3,
		ThirdDevice = 4,
		Private = 5,
		Customer = 6,
		Outside = 7,
		Inside = 8,
		Distributed = 9,
		Any = 10,
		Local = 11,
		NETWORK_DEVICE = 12,
	}

	/// <summary>
	/// Specifies the cause for a DeviceDroppedEvent.
	/// </summary>
	public enum DeviceDroppedCause
	{
	    /// <summary>
	    /// Drop causes step by four from 241 to 257, then comes 262, and the later causes lie
	    /// between 445 and 456.
	    /// </summary>
	    NilCause = 0,
	    ConferenceMemberDropped = 241,
	    ConsHeldPartyDropped = 245,
	    HardHeldPartyDropped = 249,
	    OtherDeviceDropped = 253,
	    QueuedPartyDropped = 257,
	    ThisDeviceDropped = 262,
	    ACDSilentMonitorDropped = 445,
	    ACDSilentMonitorMemberDropped = 445,
	    ReplacedByNewPath = 446,
	    ConferenceComplete = 447,
	    SwitchInternalCause = 448,
	    RphEC = 449,
	    NormalLogoutWorktimer = 450,
	    RphQC = 451,
	    DeviceDropped = 452,
		FailOverReset = 453,
		EC_CALLBACK = 454,
		OutOfServiceNotifyAllLines = 455,
		ConferenceCancel = 456,
	}

	/// <summary>
	/// Numbered 0 to 10. PublicTrunk is 2 and PrivateTrunk 3 here, the reverse of SXPrivateTrunk
	/// 9206 and SXPublicTrunk 9207. SXMulticallGroup, SXHuntGroup, SXKeyline and SXLineAppearance
	/// have no member here, so any conversion from SXDeviceType must decide what those four become.
	/// </summary>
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

	/// <summary>
	/// Numbered 0 to 18, with Unknown at 0. FeatureEvent is 1 and CallEvent 2 here, the reverse of
	/// SXMitaiEventClass, where CallEventClass is 1 and FeatureEventClass 2. A plain cast between
	/// the two therefore swaps call and feature events.
	/// </summary>
	public enum EventClass
	{
		Unknown = 0,
		FeatureEvent = 1,
		CallEvent = 2,
		ACDPathEvent = 3,
		ACDGroupEvent = 4,
		DTMFEvent = 5,
		MCCEvent = 6,
		PathEvent = 7,
		FAILEVENT = 8,
		Path = 9,
		Agent = 10,
		PartyChanged = 11,
		PartyChangedWt = 12,
		CallMediaChanged = 13,
		EC_QUEUE = 14,
		CallControl = 15,
		Conference = 16,
		DstConn = 17,
		ConferenceCall = 18,
	}
	
	/// <summary>
	/// The first fourteen members carry the same names and numbers as SXMitaiEventState, with 3
	/// again unnamed, so a cast keeps the name: SXMitaiEventState.HeldState (5) becomes
	/// EventState.HeldState. Values 15 to 42 fill without gaps and have no SX counterpart.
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
		Alerting = 15,
		Connected = 16,
		TDisconnected = 17,
		InService = 18,
		INVALID = 19,
		BAD_ADDRESS = 20,
		Hold = 21,
		Clear = 22,
		Removed = 23,
		FINISHED = 24,
		Local = 25,
		Mi_Confirmed = 26,
		Conferenced = 27,
		Established = 28,
		Failed = 29,
		Held = 30,
		Idle = 31,
		OutOfService = 32,
		Queued = 33,
		Unavailable = 34,
		Calling = 35,
		CampedOn = 36,
		Dialing = 37,
		Initiated = 38,
		Offering = 39,
		Reseizing = 40,
		CALL_CLEARED = 41,
		CALL_ESTABLISHED = 42,
	}

	/// <summary>
	/// Numbered from 0 to 392 in declaration order without gaps, so a new event type takes 393. The
	/// numbers differ from SXMitaiEventType: CallClearedEvent is 2 here and 3001 there, so events
	/// convert between the two only through a mapping.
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
		/// <summary>
		/// The path events from 32 to 47 parallel the PathEventCause names but not their numbers:
		/// PathCallQueued is 41 here, while PathEventCause.CallQueued is 289.
		/// </summary>
		PathRequestEvent = 32,
		PathRequestDisconnectedEvent = 33,
		PathRequestReroutedEvent = 34,
		PathRequeueRequestEvent = 35,
		PathRequeueRequestDisconnectedEvent = 36,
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
		GroupCallDistributed = 76,
		CallDeliverD65 = 77,
		CallClose = 78,
		DistributeCall = 79,
		EndCall = 80,
		ExtnOutDialed = 81,
		AgentPathActive = 82,
		AgentPathRejected = 83,
		CentralOutput = 84,
		CentralOutput_ACD = 85,
		FailSafe = 86,
		Disconnect = 87,
		AcdRingDelay = 88,
		LEG = 89,
		LEGBACK = 90,
		SWITCHBACK = 91,
		PATHREQUEST = 92,
		ACCEPT = 93,
		SYSTEM = 94,
		HELDMOH = 95,
		METHODS = 96,
		REASONCODE = 97,
		OOS = 98,
		UNHELD = 99,
		TASK = 100,
		CallTrying = 101,
		MakeCall = 102,
		RemotePartyUpdated = 103,
		ETCallOverflow = 104,
		ETServiceInitiated = 105,
		EtMMUpdateCalledNumber = 106,
		ETPartyChanged = 107,
		ETDropped = 108,
		ETDigitsDialed = 109,
		ETRestored = 110,
		ETDetourDevice = 111,
		ETMonitorStarted = 112,
		ETNetworkReached = 113,
		ETParked = 114,
		ETFeatureEvent = 115,
		TSCallIsWaiting = 116,
		TSCallAnswered = 117,
		TSCallDisconnected = 118,
		TSCallDistributed = 119,
		TSCallDiverted = 120,
		TSCallOverflowed = 121,
		TSCallReceived = 122,
		TSCallTransferred = 123,
		TSCallWaitingPartyDisconnected = 124,
		TSPartyCallDelivered = 125,
		ANumDigitsCollected = 126,
		Path_Transferred = 127,
		Path_Waiting = 128,
		Path_ReRouted = 129,
		Path_Unavailable = 130,
		Routed = 131,
		Path_Presented = 132,
		Path_Overflowed = 133,
		Path_Interflowed = 134,
		Path_Answered = 135,
		Userdefined = 136,
		EV_OFFERED = 137,
		EV_INQUEUE = 138,
		EV_RELEASED = 139,
		EV_WORK_NOT_READY = 140,
		EV_CALLBACK_SCHEDULED = 141,
		EV_DECLINE = 142,
		EV_DISTRIBUTING = 143,
		EV_RINGING = 144,
		EV_INTERFLOW = 145,
		TerminalCalledAndQueued = 146,
		TerminalCalled = 147,
		EstablishPathReqDone = 148,
		BargedIn = 149,
		MonitoredCall = 150,
		RouteRealTimeReportRequest = 151,
		PathCallFailed = 152,
		PathCallOverflowed = 153,
		PathRequestReleased = 154,
		PathQueuePositionEvent = 155,
		PathAbandoning = 156,
		TransferringEvent = 157,
		ParticipantLeavingEvent = 158,
		GroupCallCustomerAbandonEvent = 159,
		QueuedEvent = 160,
		GroupCallDistributedEvent = 161,
		GroupCallDisconnectedEvent = 162,
		GroupCallAnsweredEvent = 163,
		Disengaged = 164,
		PathCallConnected = 165,
		QueuedFinal = 166,
		ZipTone = 167,
		Engaged = 168,
		PathCallRerouted = 169,
		PathCallAnswered = 170,
		PathCallTimedOut = 171,
		PathCallWhisperBusy = 172,
		Unqueued = 173,
		PathCallNoGoodSecondaryDevicePath = 174,
		PathCallWhisperTermFailed = 175,
		Dropped = 176,
		PathOffered = 177,
		TimerEnded = 178,
		Alerted = 179,
		Generated = 180,
		Queryed = 181,
		Unheld = 182,
		ConfigEvent = 183,
		TimerStarted = 184,
		DTMFDigits = 185,
		CallData = 186,
		Gone = 187,
		ZipToneStart = 188,
		ZipToneStop = 189,
		RemStationStateInfo = 190,
		RemGroupStateInfo = 191,
		RecorderPortChannelEvent = 192,
		Bridged = 193,
		RdbRequeue = 194,
		Offered = 195,
		InServiceChanged = 196,
		AgentPartyWorkModeChanged = 197,
		AgentPartySessionStart = 198,
		AgentPartySessionTerminated = 199,
		WorkTimerStoppedWt = 200,
		WorkTimerStartedWt = 201,
		AccountingCodeEntered = 202,
		AgentPartyGroupMembershipChanged = 203,
		ConnectionTransferred = 204,
		AgentPartyConnectionRemoved = 205,
		VirtualConnectionCreated = 206,
		VirtualConnectionRemoved = 207,
		VirtualConnectionInterflowed = 208,
		ConnectionDelivered = 209,
		ConnectionInfoUpdated = 210,
		ConnectionHeld = 211,
		ConnectionRetrieved = 212,
		VirtualConnectionAdded = 213,
		ConnectionCleared = 214,
		SystemHoldCall = 215,
		InterflowAgentPartyInitiatingEvent = 216,
		InfoEnteredUpdate = 217,
		GroupCallOverflowed = 218,
		GroupCallAnswered = 219,
		GroupCallDisconnected = 220,
		GroupCallIsWaiting = 221,
		GroupCallWaitingPartyDisconnected = 222,
		FEATURE_FAIL = 223,
		BACK_IN_SERVICE = 224,
		MAKE_CALL_EVT = 225,
		ACTIVATE_FEATURE_FAIL = 226,
		Bridge = 227,
		CallConference = 228,
		AgentLoggedOut = 229,
		MonitorCallEnded = 230,
		AgentLoggedOn = 231,
		HotDeskEvent = 232,
		GroupPresence = 233,
		DeviceInfo = 234,
		MwiOn = 235,
		MwiOff = 236,
		DirectoryNumberChanged = 237,
		AgentLogon = 238,
		AgentLogoff = 239,
		AgentMakeReady = 240,
		AgentNotReady = 241,
		AgentSessionEnded = 242,
		QueueCallStatistics = 243,
		DateTimeChanged = 244,
		DiagnosticsComplete = 245,
		ControlException = 246,
		InQueue = 247,
		OutQueue = 248,
		ParkRefresh = 249,
		CALLED = 250,
		REMOVED = 251,
		GroupCallQueued = 252,
		GroupOutOfService = 253,
		GroupInService = 254,
		/// <summary>
		/// This is 255, the top of a byte's range. EventType is int-based, so the members from 256
		/// onward need no change of storage.
		/// </summary>
		XferredMiTAIGroupPresenceFeature = 255,
		VEE_CONSULTATIVE_ESTABLISHED = 256,
		SelectCallCCE = 257,
		OriginateCCE = 258,
		ReleaseCCE = 259,
		ClearConnectionCCE = 260,
		AbandonedCallCCE = 261,
		AlertingCCE = 262,
		HOLD_PATH_CALL_REQUESTED = 263,
		HOLD_PATH_CALL_DELIVERED = 264,
		HOLD_PATH_INTERFLOW_REROUTED = 265,
		HOLD_PATH_CALL_ABANDONED = 266,
		HOLD_PATH_CALL_REROUTED = 267,
		HOLD_PATH_CALL_REDIRECTED = 268,
		HOLD_PATH_CALL_REQUEUED = 269,
		HOLD_CALL_RECEIVED = 270,
		RINGING_PATH_CALL_QUEUED = 271,
		RINGING_PATH_CALL_QUEUED_FAILED = 272,
		HOLD_PATH_REQUEUE_REQUEST_REROUTED = 273,
		ABANDONED_PATH_REQUEST = 274,
		ABANDONED_REQUEUE = 275,
		HOLD_PATH_INTERFLOW_DISCONNECTED = 276,
		ABANDONED_QUEUE_OVERFLOW = 277,
		SHOW_NONE = 278,
		HOLD_PATH_CALL_DELIVERED_WITH_STATUS = 279,
		HOLD_PATH_CALL_QUEUED = 280,
		HOLD_PATH_CALL_QUEUE_OVERFLOWED = 281,
		HOLD_PATH_CALL_QUEUED_FAILED = 282,
		ABANDONED_PATH_RECALL = 283,
		TRANSFER_AGENT_REROUTE = 284,
		ACD_GROUP_QUERY_REPLY = 285,
		ACD_AGENT_STATE_QUERY_CFM = 286,
		ACD_AGENT_DESKTOP_QUERY_CFM = 287,
		ACD_SERVICE_LEVEL_THRESHOLD = 288,
		ACD_FAC_CONTROL = 289,
		ACD_FAC_STATUS_QUERY_CFM = 290,
		CSQ_AGENT_INFO_VERSION = 291,
		CSQ_AGENT_STATE = 292,
		ASQ_AGENT_SESSION_INFO = 293,
		ASQ_AGENT_SESSION_INFO_FAILED = 294,
		CDQ_CALLER_INFO = 295,
		CDQ_CALLER_INFO_FAILED = 296,
		CDQ_ACDG_CALLER_STAT = 297,
		CDQ_CALLER_INFO_FAILED_NOT_IN_QUEUE = 298,
		CDQ_TRANSPORT_CALLER_INFO = 299,
		AGENTS_INITIALIZED = 300,
		DEVICE_STATE_INFO = 301,
		LANMGR_EVENT_QUEUE_SET = 302,
		UserID = 303,
		ResilientDeviceInService = 304,
		WorkTimerResumed = 305,
		DeviceRemoved = 306,
		StatusBusy = 307,
		StatusNotReady = 308,
		StatusOutOfService = 309,
		StatusReady = 310,
		StatusWorkNotReady = 311,
		StatusInService = 312,
		StatusAfterCallWorkItem = 313,
		StatusAfterCallWorkOutGoing = 314,
		StatusAfterCallWorkIncoming = 315,
		CadStatus = 316,
		TalkingStart = 317,
		CallReceived = 318,
		CallCleared = 319,
		CallConnected = 320,
		CallEstablished = 321,
		CallFailed = 322,
		CallProgress = 323,
		CallRinging = 324,
		Cleared = 325,
		ConfEstablished = 326,
		ConfMemGiraffeConfEvent = 327,
		ConferenceEstablished = 328,
		Connect = 329,
		ConnectionActivity = 330,
		DataDisconnected = 331,
		Delivered = 332,
		DestinationAddress = 333,
		DirectedOffering = 334,
		Dormant = 335,
		Failed = 336,
		GiraffeConfEvent = 337,
		GiraffeConfFailureEvent = 338,
		Held = 339,
		HookPress = 340,
		IncomingBridgedCall = 341,
		LocalRingback = 342,
		MediaCodec = 343,
		NetworkReached = 344,
		OnHold = 345,
		OnHook = 346,
		Originated = 347,
		PendingConferenceEvent = 348,
		Preserved = 349,
		Proceeding = 350,
		Ringback = 351,
		ServiceInitiated = 352,
		Transferred = 353,
		Answered = 354,
		CALL_CLEARED_EVENT = 355,
		CALL_DELIVERED_EVENT = 356,
		CALL_ESTABLISHED = 357,
		CALL_RECEIVED = 358,
		CallConferenced = 359,
		CallDelivered = 360,
		CallDiverted = 361,
		CallOriginated = 362,
		CallRetrieved = 363,
		CallTransferred = 364,
		DEVICE_DROPPED_EVENT = 365,
		DeviceDropped = 366,
		FeatureActivatedEvent = 367,
		FeatureBridgeEvent = 368,
		FeatureForwardEvent = 369,
		MonitorSet = 370,
		ORIGINATE_CONF_EVENT = 371,
		ORIGINATE_FAILED_EVENT = 372,
		OriginatedEvent = 373,
		PROGRESS_EVENT = 374,
		PathCallHoldSucceeded = 375,
		PathCallServed = 376,
		PathIntercept = 377,
		PathRedirect = 378,
		PathRequest = 379,
		PathRequestBusy = 380,
		PathRequestFailed = 381,
		PathRequeue = 382,
		PathRequeueRequest = 383,
		PathRerouteRequest = 384,
		PathTerminatedNoAction = 385,
		RemotePartyUpdate = 386,
		Seized = 387,
		TRANSFER_COMPLETE_EVENT = 388,
		Talking = 389,
		ACTION_RETURN = 390,
		LINE_IDLE = 391,
		LINE_RESERVED = 392,
	}

    



	/// <summary>
	/// Only 264 is named besides nil. EventState.ExtensionInUseState is 14, a separate numbering.
	/// </summary>
	public enum ExtensionInUseCause
	{
		NilCause = 0,
		ExtensionInUse = 264
	}

	/// <summary>
	/// Five states keep EventState's numbers, 8 and 11 to 14, though NillState and
	/// OutofServiceState are spelled differently. From 15 up the two enums part ways: 15 is On here
	/// and Alerting in EventState. Values 15 to 27 fill without gaps.
	/// </summary>
	public enum FeatureState
	{
		NillState = 0,
		UnavailableState = 11,
		ExtensionInUseState = 14,
		OutofServiceState = 8,
		FeatureEnabled = 13,
		FeatureDisabled = 12,
		On = 15,
		Off = 16,
		ResetReseizeTimer = 17,
		ReseizeActive = 18,
		DISCONNECT = 19,
		CONNECT = 20,
		Active = 21,
		Confirmed = 22,
		RequestCompleted = 23,
		Activated = 24,
		Enabled = 25,
		Disabled = 26,
		Inactive = 27,
	}
	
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

	/// <summary>
	/// Causes step by four from 541 to 557 and then run 558 to 560. CallWaiting alone sits at 169,
	/// the number CallQueuedCause gives CallIsWaiting.
	/// </summary>
	public enum GroupEventCause
	{
		NilCause = 0,
		CallDistributed = 541,
		CallAnswered = 545,
		CallDisconnected = 549,
		CallOverflowed = 553,
		CallWaiting = 169,
		CallWaitingPartyDisconnected = 557,
		TIMEOUT = 558,
		ABANDON = 559,
		CALLERDISCONNECT = 560,
	}

	/// <summary>
	/// Types fill 1 to 17 without gaps, small numbers unlike the thousands used by the other
	/// feature-type enums.
	/// </summary>
	public enum GroupPresenceFeatureType
	{
		NilType = 0,
		JoinGroup = 1,
		LeaveGroup = 2,
		JoinAllAcdGroups = 3,
		LeaveAllAcdGroups = 4,
		Refresh = 5,
		Join = 6,
		Leave = 7,
		JoinAll = 8,
		LeaveAll = 9,
		GrpJoin = 10,
		GrpLeave = 11,
		JoinAllExceptCurrent = 12,
		GroupBusy = 13,
		GroupNotBusy = 14,
		TreatmentChange = 15,
		Busy = 16,
		LoginPresenceFeatureOn = 17,
	}

	/// <summary>
	/// Values fill 0 to 5, and NillType at 0 is the value of an unset user type.
	/// </summary>
	public enum HotDeskUserType
	{
		NillType = 0,
		Internal = 1,
		External = 2,
		AGENT = 3,
		ExternalHotDeskAgent = 4,
		Visiting = 5,
	}

	/// <summary>
	/// Causes fill 0 to 43 in declaration order without gaps, with Unknown at 0. These are small
	/// numbers, unlike the hundreds used by the call cause enums.
	/// </summary>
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
        Synchronization = 8,
        NewCall = 9,
        Busy = 10,
        NoAnswer = 11,
        Override = 12,
        Transfered = 13,
        Redirected = 14,
        Interflow = 15,
        EN_QUEUE_REOUTE_TOD = 16,
        EN_QUEUE_INTERFLOW_Q_FULL = 17,
        EN_QUEUE_REOUTE_POINT = 18,
        EN_QUEUE_REOUTE_Q_FULL = 19,
        EN_QUEUE_NEW_CALL = 20,
        EN_QUEUE_INTERFLOW = 21,
        EN_QUEUE_REQUEUE_PATH = 22,
        EN_QUEUE_SYNC = 23,
        BlindTransfer = 24,
        Callback = 25,
        ConsultativeTransfer = 26,
        Continuing = 27,
        Default = 28,
        Expired = 29,
        NotSet = 30,
        Parked = 31,
        PillowMsg = 32,
        Routing = 33,
        ServerRouterRestart = 34,
        TimedOut = 35,
		AgentOff = 36,
		AgentOn = 37,
		CallbackOn = 38,
		ConnectionDrop = 39,
		Forward = 40,
		Keepalive = 41,
		Resubscribe = 42,
		Transfer = 43,
	}

	/// <summary>
	/// ControllerCommsRestored keeps 524, as in ResilientDeviceCause, and FALLBACK takes the next
	/// number, 525.
	/// </summary>
	public enum InServiceCause
	{
		NilCause = 0,
		DeviceInService = 270,
		ControllerCommsRestored = 524,
		FALLBACK = 525,
	}

	/// <summary>
	/// ControllerCommsFailed is 520 here, in OutServiceCause and in ResilientDeviceCause, so one
	/// raw number names it in all three.
	/// </summary>
	public enum MonitorSetCause
	{
		NilCause = 0,
		MonitorSet = 272,
		ControllerCommsFailed = 520
	}

	/// <summary>
	/// The first seventy-eight members fill 0 to 77 in order, with Unknown at 0, so the next free
	/// number is 78. EN_QUEUE_OUTQ_UNKNOWN is 40 here but 633 in PathEventCause, so casting between
	/// the two does not keep the name.
	/// </summary>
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
        ACDDelivery = 20,
        PreferredAgentDelivery = 21,
        NonACDDelivery = 22,
        AgentException = 23,
        DeleteFromQueeu = 24,
        Answered_No_Reply = 25,
        Answered_No_Reply_Spam = 26,
        RoutingFailure = 27,
        EN_QUEUE_OUTQ_BUSY = 28,
        EN_QUEUE_OUTQ_DISCONNECT = 29,
        EN_QUEUE_OUTQ_403 = 30,
        EN_QUEUE_OUTQ_EXISTS = 31,
        EN_QUEUE_OUTQ_ABORT = 32,
        EN_QUEUE_OUTQ_STALL = 33,
        EN_QUEUE_OUTQ_TOPIQ = 34,
        EN_QUEUE_OUTQ_PRIVACY = 35,
        EN_QUEUE_OUTQ_UNDEFINED = 36,
        EN_QUEUE_OUTQ_INTERFLOW = 37,
        EN_QUEUE_OUTQ_REROUTE = 38,
        EN_QUEUE_OUTQ_025 = 39,
        EN_QUEUE_OUTQ_UNKNOWN = 40,
        EN_QUEUE_OUTQ_DEQUEUE = 41,
        AbandonedRouter = 42,
        AcdPartyReleased = 43,
        AddOnAbandoned = 44,
        CallTimeout = 45,
        CompletedAgent = 46,
        CompletedCaller = 47,
        Drop = 48,
        IbnQueueCallControl = 49,
        InterflowRequested = 50,
        LoginNeedActiveOfferCallback = 51,
        NewQueue = 52,
        NoConversation = 53,
        None = 54,
        NotRequired = 55,
        Process = 56,
        QueueOverflowCallback = 57,
        RouterDefault = 58,
        SecondLegClearedByUserDisconnectFirstLeg = 59,
        Transferred = 60,
        CloudLinkSessionEnded = 61,
		Bumped = 62,
		Connected = 63,
		Failure = 64,
		Forwarded = 65,
		ManualRedirect = 66,
		NotifyFalse = 67,
		Parked = 68,
		Removed = 69,
		ResumeTalking = 70,
		Stolen = 71,
		Suspended = 72,
		TagAsJunk = 73,
		TakeoverAccepted = 74,
		TakeoverOffer = 75,
		TakeoverRejected = 76,
		Talking = 77,
		DestinationUnknown = 70,
	}

	/// <summary>
	/// Besides DeviceOutOfService at 278, the causes fill 520 to 523, starting with the shared
	/// ControllerCommsFailed code.
	/// </summary>
	public enum OutServiceCause
	{
		NilCause = 0,
		DeviceOutOfService = 278,
		ControllerCommsFailed = 520,
		FAILOVER = 521,
		Force = 522,
		HotDeskAgentPseudoUnregister = 523,
	}

	/// <summary>
	/// Listed out of numeric order: the request causes step by four from 357 to 377, the call and
	/// interflow causes lie between 289 and 353, and 629 to 639 fill without gaps.
	/// EN_QUEUE_OUTQ_UNKNOWN is 633 here, not the 40 of OutQueueEventCause.
	/// </summary>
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
		ACDCallbackRequested = 629,
		EC_PATH_DELIVERED_TO_ANSWERPOINT = 630,
		EC_PATH_REROUTED_TO_INTERFLOW_TO_PATH = 631,
		EC_PATH_REDIRECTED = 632,
		EN_QUEUE_OUTQ_UNKNOWN = 633,
		EC_PATH_DELIVERED_TO_BAD_QUEUE = 634,
		EC_PATH_REQUEST_REROUTED_TO_TOD = 635,
		EC_PATH_REQUEST_REROUTED_TO_OVERFLOW = 636,
		EC_PATH_REQUEST_NEW = 637,
		EC_PATH_REQUEST_REISSUE_OVERFLOW = 638,
		CaptnXVMRTMSG10 = 639,
	}

	/// <summary>
	/// Statuses fill 0 to 63 without gaps, with Unknown at 0. Answered_No_Reply is 1 here but 25 in
	/// OutQueueEventCause, and Answered_No_Reply_Spam is 13 here against 26 there, so equal names
	/// do not mean equal numbers.
	/// </summary>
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
        Synchronization = 29,
		Completed = 30,
		Connected = 31,
		Deleted = 32,
		Disconnected = 33,
		HandledByOtherDevice = 34,
		Inactive = 35,
		MailReadCompleted = 36,
		MediaCleared = 37,
		MediaConnected = 38,
		NotFound = 39,
		PFNode_HandledStatus_CallIdle = 40,
		PFNode_HandledStatus_CallOffering = 41,
		Pycco = 42,
		PycoA = 43,
		QueueAgentOff = 44,
		QueueAgentOn = 45,
		QueueBumped = 46,
		QueueDetailTransfer = 47,
		QueueKeepAlive = 48,
		QueueResubscribe = 49,
		QueueStolen = 50,
		QueueTakeoverRequestAccepted = 51,
		QueueTakeoverRequestOffered = 52,
		QueueTakeoverRequestRejected = 53,
		QueueTransfer = 54,
		QueueWakeUpRequest = 55,
		QueueWakeUpRequestFail = 56,
		QueueWakeUpRequestSuccess = 57,
		Requeued = 58,
		Success = 59,
		Suspended = 60,
		Terminated = 61,
		Unassigned = 62,
		WorkDeleted = 63,
    }

	/// <summary>
	/// Stored as a byte and numbered 0 to 8, and Unknown at 0 is the value of an unset state.
	/// </summary>
	public enum QueueCallEventState : byte
	{
		Unknown = 0,
		Enter = 1,
		Exit = 2,
		CallExited = 3,
		CallEntered = 4,
		Updated = 5,
		RemovedAbandoned = 6,
		ADDED = 7,
		REMOVED = 8,
	}

	/// <summary>
	/// There is no nil member: 0 is InService, so an unset QueueState reads as in service.
	/// </summary>
	public enum QueueState
	{
		InService = 0,
		OutOfService = 1,
		Available = 2,
		Unavailble = 3,
		ACD = 4,
		DND = 5
	}

	/// <summary>
	/// Values fill 0 to 7. Voice is 0, so an unset RecordType reads as Voice.
	/// </summary>
	public enum RecordType
	{
		Voice = 0,
		Email = 1,
		Chat = 2,
		OpenMedia = 3,
		Lync = 4,
		OriginalMCC = 5,
		Call = 6,
		MCC = 7,
	}


	/// <summary>
	/// Cause of the remote party update event ie. \"Updated\"
	/// </summary>
	public enum RemotePartyUpdateCause
	{
		NilCause = 0,
		RemotePartyUpdated = 473,
		GlobalCallIDUpdated = 537
	}

	/// <summary>
	/// Holds both controller codes, 520 for failed and 524 for restored, as MonitorSetCause,
	/// OutServiceCause and InServiceCause use them, plus 516, 528 and 532 to 534.
	/// </summary>
	public enum ResilientDeviceCause
	{
		NilCause = 0,
		ControllerCommsFailed = 520,
		ControllerCommsRestored = 524,
		SecondaryControllerCommsFailed = 528,
		SecondaryMonitorSet = 516,
		RedirectedHandoff = 532,
		FailoverToAlternate = 533,
		RecoverFromAlternate = 534,
	}

	/// <summary>
	/// Causes step by four from 397 to 433 with every step named, so the next number in the pattern
	/// is 437.
	/// </summary>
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

	/// <summary>
	/// HotDeskUserFeature at 1300 sits just below BridgeStatus, which starts at 1301.
	/// </summary>
	public enum UserIDFeatureType
	{
		NillType = 0,
		HotDeskUserFeature = 1300
	}

	/// <summary>
	/// Only 322 is named besides nil. EventType.WorkTimerExpiredEvent is 24, a separate numbering.
	/// </summary>
	public enum WorkTimerExpiredCause
	{
		NilCause = 0,
		WorkTimerExpired = 322
	}

}
