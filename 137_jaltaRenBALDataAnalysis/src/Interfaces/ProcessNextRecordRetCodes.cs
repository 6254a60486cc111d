/*
 * Results of processing the next record; implicit values run 0 to 3, and NotFinished is explicitly
 * 4.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public enum ProcessNextRecordRetCodes
    {
        ContinueProcessing,
        FinishedProcessingAllRecords,
        ProcessedToSpecifiedRecord,
        ProcessedToSpecifiedTime,
        NotFinished = 4,
    }
}
