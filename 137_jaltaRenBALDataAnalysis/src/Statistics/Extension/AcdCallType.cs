/*
 * Unknown at 0 is the default; Acd, NonAcd and Outbound follow, and Virtual is 4.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public enum AcdCallType
    {
        Unknown,
        Acd,
        NonAcd,
        Outbound,
        Virtual = 4,
    }
}
