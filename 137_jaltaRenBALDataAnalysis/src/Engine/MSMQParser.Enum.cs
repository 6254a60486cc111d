/*
 * Enumerations for MCC call-handling outcomes, parser result codes and agent states.
 */
namespace jaltaRen.BAL.DataAnalysis.Engine
{
	public enum MCCHandledStatus
	{
		/// <summary>
		/// Answered_No_Reply is 0, so an unset MCCHandledStatus reads as this value, not as Unknown
		/// or None.
		/// </summary>
		Answered_No_Reply,
		Answered_With_Reply,
		InterflowedTo,
		InterflowedFrom,
		UnAvailableRoutedTo,
		UnAvailableRoutedFrom,
		TransferTo,
		TransferFrom,
		Ringing_NewCase,
		Ringing_ContinuingCase,
		Ringing_NewMsg,
		Ringing_ContinuingMsg,
		Answered_No_Reply_Spam,
		Ringing_Agent_ReQueued,
		Ringing_Agent_ForceForward,
		Ringing_System_ForceForward,
		TransferFrom_BySystem,
		RoutingFailure,
		DeletedFromQueue,
		Abandoned,
		Unknown,
		Redirected,
		DeliveredToPreferredAgent,
		ACD_Delivered,
		NonAcdDelivered,
		Picked,
		Queued,
		Ringing_Abandon,
		Declined,
		FailedToEstablish,
		Timeout,
		System,
		Transfer_ToMailbox,
		Synchronization,
		Transfer = 34,
		Noreply_ForceForward = 35,
		None = 36,
		Answered_No_Reply_Needed = 37,
		Answered_No_Reply_No_Spam = 38,
		Unknown_Incident_Error_Occurred = 39,
		Reject_No_Reply = 40,
	}
	// Summary:
	//    Return Code Constants.
	
	/// <summary>
	/// Return Code Constants.
	/// </summary>
	public enum ALVOTOParserErrors
	{
		/// <summary>
		/// NoError is 1, not 0, and a default value is Unknown, so success must be checked by name.
		/// </summary>
		Unknown,
		NoError,
		BadLength,
		BadDataField,
		NotMCCRecord,
		BadFunctionCode,
		NotParsed = 6,
	}

	public enum MCCAgentState
	{
		/// <summary>
		/// Names and values 0 to 5 match the first six AgentStates members; AgentStates also has
		/// later states with no counterpart here.
		/// </summary>
		Unknown,
		Idle,
		Ringing,
		ACD,
		Hold,
		MakeBusy
	}

	
}
