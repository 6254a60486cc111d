/*
 * Handler signature delivering a ReplayProcessingCompleted argument from the Replay namespace.
 */
using jaltaRen.BAL.DataAnalysis.Replay;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public delegate void ReplayRecordProcessingCompleted(object sender, ReplayProcessingCompleted e);
}
