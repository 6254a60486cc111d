/*
 * Subscription surface for replay. It offers one completion event and ListenOn... methods that
 * register callbacks, each returning bool. The callbacks cover parsed and analyzed records, agent,
 * queue and employee voice state changes, stream time, pulses and agent-by-period changes.
 * Clear... methods drop delegates by category or all at once.
 */
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IReplayEvents
	{
		event ReplayRecordProcessingCompleted OnReplayRecordProcessingCompleted;                 
		bool ListenOnParsedEvents(RecordReceived onRecordReceived);
		bool ListenOnAnalyzedEvents(RecordAnalyzed onRecordAnalyzed);
		bool ListenOnAgentStateChangedEvents(AgentStateChanged OnAgentStateChanged);
		bool ListenOnQueueStateChangedEvents(QueueStateChanged OnQueueStateChanged);
		bool ListenOnEmployeeVoiceStateChangedEvents(AgentStateChanged OnEmployeeVoiceStateChanged);
		/// <summary>
		/// intervalNotificationSecs sets the spacing, in seconds, of the stream-time callbacks
		/// registered here.
		/// </summary>
		bool ListenOnCurrentStreamTimeEvents(int intervalNotificationSecs, ReplayCurrentStreamTime OnReplayCurrentStreamTime);
		bool ListenOnPulse(ReplayPulse OnReplayCurrentStreamTime);
		bool ListenOnAgentByPeriodChangedEvents(AgentByPeriodChanged OnAgentByPeriodChanged);

		/// <summary>
		/// Clears every category, unlike the per-category methods below.
		/// </summary>
		void ClearAllEventDelegates();
		void ClearParsedEventDelegates();
		void ClearAnalyzedEventDelegates();
		void ClearAgentStateChangedEventDelegates();       
		void ClearEmployeeVoiceStateChangedEventDelegates();
        void ClearCurrentStreamTimeEventDelegates();
        void ClearAgentByPeriodChangedEventDelegates();


	}
}
