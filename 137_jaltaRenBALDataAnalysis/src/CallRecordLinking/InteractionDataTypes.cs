namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
	/// <summary>
	/// Unknown is 0, the value an interaction has before any disposition is recorded.
	/// </summary>
	public enum Disposition
	{
		Unknown,
		Queued,
		AgentDecline,
		Interflow,
		Requeue,
		Unavailable,
		AgentAnswer,
		EmailPark,
		AccountCode,
		Transfer,
		Complete,
		Abandon,
		Worktimer,
		Failed,
		Conference,
		OffHook,
		Hold,
		Ringing,
		CalledPartyAnswer,
		ClassificationCode,
		agentInactive = 20,
		dropped = 21,
		conferenceCompleted = 22,
		externalOutbound = 23,
		Abort = 24,
		Answered = 25,
		CallBridged = 26,
		CallHold = 27,
		CallRouted = 28,
		ClearConnection = 29,
		Dequeued = 30,
		Disconnect = 31,
		Flush = 32,
		Handled = 33,
		IvrScreenPop = 34,
		OUTBOUND_ABANDONED = 35,
		OUTBOUND_AGENT_RELEASED = 36,
		OUTBOUND_HELD = 37,
		OUTBOUND_SUCCESSFUL = 38,
		OUTBOUND_VOICETIMEOUT = 39,
		Offered = 40,
		Other = 41,
		Placed = 42,
		ServerFailure = 43,
		TransferAnswered = 44,
		TransferInitiated = 45,
		UnknownRedirect = 46,
		Abandoned = 47,
		AcdInAbandon = 48,
		Agent = 49,
		Aux = 50,
		Completed = 51,
		Dequeue = 52,
		Flow = 53,
		ForwardedToAgent = 54,
		Ignored = 55,
		Inbound = 56,
		Incoming = 57,
		NonEngagement = 58,
		None = 59,
		NotChecked = 60,
		OnHold = 61,
		Queue = 62,
		Resolved = 63,
		Routed = 64,
		TransferToAcd = 65,
		TransferToQueue = 66,
		Wrap = 67,
		Returned = 68,
		TransferredFrom = 69,
		TransferredTo = 70,
	}

	/// <summary>
	/// Unknown is the default 0 value; Acd and NonAcd separate queued calls from direct calls.
	/// </summary>
	public enum CallType
	{
		Unknown,
		Acd,
		NonAcd,
		Outbound,
		Normal = 4,
		DeviceToMedia = 5,
		Inbound = 6,
		MyAgentToMyAgent = 7,
		AcdCall = 8,
		Internal = 9,
	}
}
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{


	public enum CallEventDataType
	{
		Unknown,
		SysDateChange,
		RefreshTime,
		AgentLogin,
		AgentLogout,
		AgtSetDnd,
		AgtRemDnd,
		SetMkb,
		RemMkb,
		JoinGroup,
		LeaveGroup,
		QueueSetDnd,
		QueueRemDnd,
		Queued,
		Dequeued,
		CallCleared,
		Ringing,		
		Established,
		Held,
		Retrieved,
		Transferred,
		Failed,
		Conferenced,
		Originated,
		Diverted,
		Requeued,
		AgentDeclined,
		EmailParked,
		ParkRefresh,
		CustomerResponse,
		AgentResponse,
		SetWorktimer,
		RemWorktimer,
		SetAccountCode,
		Abandoned,
		Picked,
		Unavailable,
		Bridged,
		Idle = 38,
		AGTCancelled = 39,
		AGTTransferTo = 40,
		CXCCancelled = 41,
		Conversation_Delivered = 42,
	}

	public enum CallEventDeviceState
	{
		Unknown,
		Active,
		Inactive,
		ConnectorOut,
		QueueIn,
	}

	/// <summary>
	/// Unrecognised is 0, so a detail type that cannot be matched falls back to it by default.
	/// </summary>
	public enum CallEventDetailType
	{
		Unrecognised,
		//IVR
		PFANI,
		PFCALLERNAME,
		PFDNIS,
		PFDNISNAME,
		Queue,
		PFCOLLECTEDDIGITS,
		PFVERIFIEDCOLLECTEDDIGITS,

		//Transfer
		ReceivingAgent,
		ReceivingExtension,
		SendingAgent,
		SendingExtension,

		//CallBack Messaging
		PFCOLLECTEDINFO,

		//Conference
		CallParticipants,
		CallID = 14,
		CurrentQueuePkey = 15,
		CurrentWorkStation = 16,
		LastAccountCodeSet = 17,
		QueueId = 18,
		TimeAgentEstablished = 19,
		TimeLastAcctCodeSet = 20,
		UccxCorrelationId = 21,
	}
}
