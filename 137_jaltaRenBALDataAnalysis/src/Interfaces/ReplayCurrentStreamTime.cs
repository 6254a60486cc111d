/*
 * Handler signature receiving the ReplayCurrentStreamTimeEventArgs type nested in the replay
 * stream.
 */
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public delegate void ReplayCurrentStreamTime(object sender, Stream.ReplayStream.ReplayCurrentStreamTimeEventArgs e);
}
