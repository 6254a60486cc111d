/*
 * Names the numeric constants for message types, conference event kinds, device types, device
 * domains, event classes, event states and event types. Every member has an explicit value, so
 * declaration order has no effect on the numbers. The ranges keep apart: message types sit at 120
 * to 122, device types and non-zero domains in the 9200s, and event types in the 3000s. A number
 * that no member lists still casts into its enum, as an unnamed value.
 */
namespace jaltaRen.CallControl.Events.Formatters
{
	/// <summary>
	/// MiTAI defined message type constants
	/// </summary>
	public enum MiTAIMajorMessageTypes
	{
        Info    =   120,    //118 - Last Lucent defined MMT 
        Event   =   121,
		CommandResponse = 122
        
	}

	public enum PFMitaiConferenceEventType
	{
		ConferenceFirstMember = 52,
		ConferenceMember = 53
	}

	//MWConnector defined device type constants
	public enum SXDeviceType
	{
		/// <summary>
		/// Values run from 9206 to 9221 but are listed out of numeric order, and 9209, 9213 and
		/// 9217 have no name. A lookup by number must use the value, not the position in the list.
		/// </summary>
		SXPrivateTrunk = 9206,
        SXPublicTrunk = 9207,
        SXMulticallGroup = 9208,
        SXHuntGroup = 9210,
        SXKeyline = 9211,
        SXVoiceSet = 9212,
        SXLineAppearance = 9219,
        SXDataExtension = 9220,
        SXAcd2Path = 9214,
        SXAcd2Agent = 9215,
        SXAcd2Group = 9216,
        SXRoutingDevice = 9218,
        SXAcd2RemoteSubgroup = 9221
	}

	//MWConnector defined device domain constants
	public enum SXMiTAIDeviceDomain
	{
		Unknown = 0,
        ANI = 9202,
        External = 9203,
        Internal = 9204
	}

	/// <summary>
	/// MWConnector defined eventClass constants
	/// </summary>
	public enum SXMitaiEventClass
	{
		/// <summary>
		/// No class is numbered 3, so a raw 3 casts to an unnamed value.
		/// </summary>
		CallEventClass = 1,
		FeatureEventClass = 2,
		ACD2PathEventClass = 4,
		ACD2GroupEventClass = 5
	}

	/// <summary>
	/// MWConnector defined eventState constants
	/// </summary>
	public enum SXMitaiEventState
	{
		/// <summary>
		/// State 3 has no name; otherwise 0 to 14 are each named once.
		/// </summary>
		NilState = 0,
        DeliveredState = 1,
        EstablishedState = 2,
        FailedState = 4,
        HeldState = 5,
        IdleState = 6,
        OriginatedState = 7,
        OutOfServiceState = 8,
        QueuedState = 9,
        ReceivedState = 10,
        UnavailableState = 11,
        FeatureDisabled = 12,
        FeatureEnabled = 13,
        ExtensionInUseState = 14
	}

	/// <summary>
	/// MWConnector defined eventType constants
	/// </summary>
	public enum SXMitaiEventType
	{
        /// <summary>
        /// Members are listed out of numeric order within 3001 to 3041, and 3021 and 3034 to 3039
        /// have no name.
        /// </summary>
        AccountCodeSetEvent = 3022,
        ACD2PathEvent = 3030,
        ACD2GroupEvent = 3031,
        GroupEvent = 3032,
        ACDAgentFeatureEvent = 3028,
        ActivateFeatureEvent = 3027,
        CallClearedEvent = 3001,
        CallConferencedEvent = 3002,
        CallDeliveredEvent = 3003,
        CallDivertedEvent = 3004,
        CallEstablishedEvent = 3005,
        CallFailedEvent = 3006,
        CallHeldEvent = 3007,
        CallOriginatedEvent = 3008,
        CallQueuedEvent = 3009,
        CallReceivedEvent = 3010,
        CallRetrievedEvent = 3011,
        CallTransferredEvent = 3012,
        ConferenceHeldEvent = 3020,
        ConferenceFeatureEvent = 3024,
        DeviceDroppedEvent = 3013,
        ExtensionInUseEvent = 3014,
        ForwardFeatureEvent = 3029,
        InServiceEvent = 3015,
        MonitorSetEvent = 3016,
        OutOfServiceEvent = 3017,
        RemotePartyUpdateEvent = 3025,
        ResilientDeviceEvent = 3026,
        RoutingDeviceEvent = 3023,
        WorkTimerExpiredEvent = 3018,
        UserIdFeatureEvent = 3019,
        GroupPresenceFeatureEvent = 3020,
        ElderixGroupPresenceEvent = 3033,
        InformationUpdateEvent = 3040,
        BridgeFeatureEvent = 3041
	}
}
