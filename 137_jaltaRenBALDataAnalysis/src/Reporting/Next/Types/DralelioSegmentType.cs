/*
 * Internal enum of segment kinds, from Begin at 0 through Outgoing at 5.
 */
namespace jaltaRen.BAL.DataAnalysis.Reporting.Next.Types
{
    enum DralelioSegmentType
    {
        Begin,
        End,
        Requeue,
        Interflow,
        Transfer,
        Outgoing
    }
}
