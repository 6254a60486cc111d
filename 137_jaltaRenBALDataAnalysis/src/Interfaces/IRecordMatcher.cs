/*
 * Holds SMDR records for matching. AddRecord stores one, and PreviousRecord finds an earlier one
 * by hash key. MatchRecords compares two, and CleanUpToTime takes a cutoff time.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IRecordMatcher
	{
		RecordMatcherType Type { get; }
		ISMDRRecord PreviousRecord(ISMDRRecord record, string hashKey);
		bool MatchRecords(ISMDRRecord previous, ISMDRRecord current);
		void CleanUpToTime(DateTime cutoffTime);
		void AddRecord(ISMDRRecord record);
	}
}
