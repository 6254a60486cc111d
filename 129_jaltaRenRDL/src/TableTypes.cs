/*
 * Two table kinds: ReportData is 0 and TotalData is 1.
 */
namespace jaltaRen.RDL
{
    public enum TableTypes
    {
        ReportData, TotalData
    }
}
