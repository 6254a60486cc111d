/*
 * Delegate type of IStream.OnRecordReceived, passing ParserEventArgs with each notification.
 */
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public delegate void RecordReceived(object sender, ParserEventArgs e);
}
