/*
 * Contract for a sequencer that is bound to a stream with SetStream and fed records one at a time
 * through ProcessNewRecord. OnAllRecordsReceived marks the end of input. Callers register for
 * record-analyzing, record-analyzed and call-analyzed callbacks, and look up calls by ID.
 */
using jaltaRen.BAL.DataAnalysis.Sequencer;


namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface ICallSequencer 
	{
		bool RealtimeEnabled { get; }
		void SetStream(IStream dataStream);
		void ProcessNewRecord(IRecord newRecord);
		void OnAllRecordsReceived();
		bool ListenOnRecordAnalyzedEvents(RecordAnalyzed onRecordAnalyzed);
		bool ListenOnCallAnalyzedEvents(CallAnalyzedEvent onCallAnalyzed);
		void ClearAllEventDelegates();
		void	ClearRecordAnalyzedDelegates();
		void ClearCallAnalyzedDelegates();
		void ProcessRecordStore();
		Call GetCall(string callId);
		void Pulse();

		/// <summary>
		/// Analyzing callbacks can be attached through this event or through the Listen method
		/// below.
		/// </summary>
		event RecordAnalyzed OnRecordAnalyzing;
		bool ListenOnRecordAnalyzingEvents(RecordAnalyzed onRecordAnalyzing);
	}
}
