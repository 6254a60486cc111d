/*
 * Declared without a modifier, so internal; CustomerCall is 0 and ServerCall is 1.
 */
namespace jaltaRen.BAL.DataAnalysis.Reporting.Next.Types
{
    enum DralelioConvType
    {
        CustomerCall,
        ServerCall
    }
}
