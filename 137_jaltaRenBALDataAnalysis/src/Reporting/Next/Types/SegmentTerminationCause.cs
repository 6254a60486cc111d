/*
 * Handled is explicitly 0, so it is the default termination cause.
 */
namespace jaltaRen.BAL.DataAnalysis.Reporting.Next.Types
{
    enum SegmentTerminationCause
    {
        Handled = 0,
        Transferred,
        Abandoned
    }
}
