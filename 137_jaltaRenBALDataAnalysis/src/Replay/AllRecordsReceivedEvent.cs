/*
 * Parameterless callback that passes no sender and no record data.
 */
namespace jaltaRen.BAL.DataAnalysis.Replay
{
    public delegate void AllRecordsReceivedEvent();
}
