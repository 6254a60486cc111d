/*
 * Record matching modes: RealTime is 0, CallID is 1, Batch is 2.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public enum RecordMatcherType
    {
        RealTime,
        CallID,
        Batch = 2,
    }
}
