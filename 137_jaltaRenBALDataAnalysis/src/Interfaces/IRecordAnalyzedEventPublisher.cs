/*
 * Lets callers register a RecordAnalyzed delegate, with a bool result, and clear the registered
 * delegates.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IRecordAnalyzedEventPublisher
	{
		bool ListenOnRecordAnalyzedEvents(RecordAnalyzed onRecordAnalyzed);
		void ClearRecordAnalyzedDelegates();
	}
}
