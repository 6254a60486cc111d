/*
 * The minimal stream contract: a single OnRecordReceived event of delegate type RecordReceived.
 */
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public interface IStream
    {
        event RecordReceived OnRecordReceived;
    }
}
