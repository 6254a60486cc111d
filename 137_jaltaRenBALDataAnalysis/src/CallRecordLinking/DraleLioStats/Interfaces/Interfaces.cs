/*
 * Read-only contracts for per-interaction call statistics, plus IStats, the one interface with a
 * method, which takes raw DraleLio reporting events. The fact interfaces expose only getters and
 * share several member names and types, such as QueueInteractionKey, NodeID, OtherPartyDN, Junk
 * and NoReply. A single class implementing several of them can satisfy each shared member with one
 * public property.
 */
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces
{
	using System;

	public interface IFacts
	{
		System.Guid InteractionKey { get; }
		string GlobalCallID { get; }
		/// <summary>
		/// Date and time are carried as separate integer keys alongside the Guid and string
		/// identifiers, not as a DateTime.
		/// </summary>
		int DateKey { get; }
		int TimeKey { get; }
	}

	public interface IStats
	{
		/// <summary>
		/// The global:: prefix resolves Elderix from the root namespace, so a nested namespace of
		/// the same name cannot shadow it.
		/// </summary>
		void ProcessDraleLioEvent(global::Elderix.DraleLio.Reporting.DralelioRawReportingEvent callEvent);
	}

	public interface IInteractionFacts
	{
		System.Guid InteractionID { get; }
		System.DateTime StartTime { get; }
		System.DateTime EndTime { get; }
		string DNIS { get; }
		string ANI { get; }
		string CallerID { get; }
	}

	/// <summary>
	/// The four AgentGroup strings pair by number with the four OfferedToAgentGroup timestamps.
	/// </summary>
	public interface IQueueFacts
	{
		System.Guid QueueInteractionKey { get; }
		int NodeID { get; }
		string QueueID { get; }
		int TimeToAnswer { get; }
		int AnswerCount { get; }
		int RequeueCount { get; }
		int AbandonCount { get; }
		int TimeToAbandon { get; }
		int InterflowCount { get; }
		int TimeToInterflow { get; }
		string InterflowDestination { get; }
		int UnavailableCount { get; }
		string UnavailableDestination { get; }
		int CallbackCount { get; }
		string AnsweringAgentGroup { get; }
		string AgentGroup1 { get; }
		string AgentGroup2 { get; }
		string AgentGroup3 { get; }
		string AgentGroup4 { get; }
		System.DateTime OfferedToAgentGroup1TimeStamp { get; }
		System.DateTime OfferedToAgentGroup2TimeStamp { get; }
		System.DateTime OfferedToAgentGroup3TimeStamp { get; }
		System.DateTime OfferedToAgentGroup4TimeStamp { get; }
		string TransferInFromQueue { get; }
		string TransferInFromDevice { get; }
		int TransferInCount { get; }
		/// <summary>
		/// These transfer flags are int, not bool; across all these interfaces only
		/// ICustomerFacts.IsInternal is bool.
		/// </summary>
		int TransferInIsBlindTransfer { get; }
		int TransferInIsSupervisedTransfer { get; }
		int TransferInIsConsultationOnly { get; }
		int TransferInIsConference { get; }
		int Junk { get; }
		int NoReply { get; }
	}

	public interface ICustomerFacts
	{
		string OtherPartyDN { get; }
		string CallerNumber { get; }
		bool IsInternal { get; }
		int HoldDuration { get; }
		int HoldCount { get; }
		System.DateTime OfferedTimeStamp { get; }
		System.DateTime AnsweredTimeStamp { get; }
		System.DateTime CompletedTimeStamp { get; }
		/// <summary>
		/// HangUpTimeStamp differs in case from IDeviceFacts.HangupTimeStamp, and
		/// CompletedTimeStamp differs from CompleteTimeStamp. A class implementing both interfaces
		/// therefore needs separate properties for each.
		/// </summary>
		System.DateTime HangUpTimeStamp { get; }
	}

	public interface IDeviceFacts
	{
		string OtherPartyDN { get; }
		System.DateTime HangupTimeStamp { get; }
		/// <summary>
		/// QueueInteractionKey and NodeID have the same names and types as in IQueueFacts, so
		/// device and queue facts can be matched on those values.
		/// </summary>
		System.Guid QueueInteractionKey { get; }
		int NodeID { get; }
		System.Guid DeviceInteractionKey { get; }
		string DeviceID { get; }
		int ACDRingingTime { get; }
		int ACDCount { get; }
		int ACDDuration { get; }
		int ACDHoldCount { get; }
		int ACDHoldDuration { get; }
		int CustomerHoldCount { get; }
		int CustomerHoldDuration { get; }
		int ACDRequeueCount { get; }
		int ACDRequeueTime { get; }
		int ACDDeclineCount { get; }
		int NonACDRingingTime { get; }
		int NonACDCount { get; }
		int NonACDDuration { get; }
		int NonACDHoldCount { get; }
		int NonACDHoldDuration { get; }
		int OutCount { get; }
		int OutDialtime { get; }
		int OutDuration { get; }
		int OutHoldCount { get; }
		int OutHoldDuration { get; }
		int WorkTimerCount { get; }
		int WorkTimerDuration { get; }
		int AbandonCount { get; }
		int AbandonDuration { get; }
		int TransferOutCount { get; }
		int TransferOutDialTime { get; }
		int TransferOutConsultDuration { get; }
		int TransferOutConsultHoldCount { get; }
		int TransferOutConsultHoldDuration { get; }
		string TransferOutToDevice { get; }
		string TransferOutToQueue { get; }
		int TransferOutWasSupervised { get; }
		int TransferOutResultIsTransferred { get; }
		int TransferOutResultIsConferenced { get; }
		int TransferInCount { get; }
		int TransferInConsultDuration { get; }
		int TransferInConsultHoldCount { get; }
		int TransferInConsultHoldDuration { get; }
		string TransferInFromQueue { get; }
		string TransferInFromDevice { get; }
		int TransferInWasComplete { get; }
		int TransferInWasSupervised { get; }
		int TransferInResultIsConference { get; }
		int ConferenceInitiatorDuration { get; }
		int ConferenceInitiatorHoldDuration { get; }
		int ConferenceInitiatorCount { get; }
		int ConferenceJoinCount { get; }
		int ConferenceJoinDuration { get; }
		int ConferenceJoinHoldDuration { get; }
		int AccountCodeEntered { get; }
		System.DateTime CompleteTimeStamp { get; }
		int RingGroupRingAllCount { get; }
		int RingGroupRingAllRinging { get; }
		int Junk { get; }
		int NoReply { get; }
		int Parked { get; }
		int Picked { get; }
	}

	

	public interface IClassificationFacts
	{
		string QueueID { get; }
		System.Guid ClassificationID { get; }
		string AccountCode { get; }		
		/// <summary>
		/// Unlike the single NodeID elsewhere, node numbers are kept separately for the device and
		/// the queue.
		/// </summary>
		int DeviceNodeID { get; }
		string DeviceID { get; }
		int QueueNodeID { get; }
		System.DateTime CodeEnteredTimeStamp { get; }
	}

}
