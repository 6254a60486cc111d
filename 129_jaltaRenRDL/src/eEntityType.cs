/*
 * Entity kinds numbered 0 to 2: Standard, Calculated, SummaryCalculated.
 */
namespace jaltaRen.RDL
{
    public enum eEntityType
    {
        Standard, Calculated, SummaryCalculated
    }
}
