/*
 * Enumerations for call life-cycle events: where each came from, its direction and its kind.
 */
namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle
{
	public enum CallEventSource
	{
		MiTai,
		SMDR,
		ACD,
		Summary = 3,
	}
}
namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle
{
	public enum CallVector
	{
		/// <summary>
		/// No member is 0, so a default CallVector matches no named direction.
		/// </summary>
		Inbound = 1,
		Outbound
	}
}
namespace jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents
{

	public enum CallEventType
	{
		Uninitialized,
		InQueue,
		Ringing,
		AnswerACD,
		AnswerNonACD,
		Hold,
		HoldRetrieve,
		HoldAbandon,
		StopRinging,
		SetAccountCode,
		IVREnter,
		IVRExit,
		CallNote,
		Recording,
		Logout,
		StartWorkTimer,
		FinishWorktimer,
		Idle,
		Outbound,
		ConferenceStart,
		Requeue,
		MutliEvent,
		Unknown,
		MiTaiExtCallReceived,
		SegmentCompleted,
		Abandoned,
		Transfered,
		Interflowed,
		InterflowedAbandoned,
		QueueUnavailable,
		SetMakeBusy,
		RemoveMakeBusy,
		ConferenceEnd,
		MiTaiClassificationCode,
		CallEnd,
		MiTaiCallDelivered,
		MiTaiCallDiverted,
		Summary,
		MiTaiCallWaiting,
		MiTaiCallDistributed,
		InterflowDestination,
		CallEstablishedAtExtension,
		/// <summary>
		/// The implicit members above run from 0 to 41. Inserting one there would shift them and
		/// make CallEstablishedAtExtension duplicate 42 with no compiler error.
		/// </summary>
		InterpositionCompleted = 42,
		InterpositionAcknowledge = 43,
		PureACD = 44,
		Inbound = 45,
		ConferenceStop = 46,
	}
}
