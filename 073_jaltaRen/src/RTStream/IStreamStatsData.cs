/*
 * Read-only view, extending IData, of one stream's record and error counts, its last and last good
 * records, and when the last record arrived.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.RTStream
{
    public interface IStreamStatsData : IData
    {
        StreamType StreamType { get; }
        Int32 RecordCount { get; }
        Int32 RecordErrors { get; }
        string LastRecord { get; }
        string LastGoodRecord { get; }
        DateTime DateOfLastRecordReceived { get; }
    }
}
