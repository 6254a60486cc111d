/*
 * SMDR layout variants, from Regular at 0 through SuperExtendedWithSeconds at 3.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public enum SMDRFormat
    {
        Regular,
        Extended,
        SuperExtended,
        SuperExtendedWithSeconds
    }
}
