/*
 * Value formats numbered 0 to 4, Integer through SubReport.
 */
namespace jaltaRen.RDL
{
    public enum FormatType
    {
        Integer, Decimal, DateTime, String, SubReport
    }
}
