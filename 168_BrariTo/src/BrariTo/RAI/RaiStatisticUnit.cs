/*
 * Time unit for the GetStatistic extent, counted up from zero.
 */
namespace BrariTo.RAI
{
    public enum RaiStatisticUnit
    {
        Minutes = 0,
        Hours,
        Days,
        Weeks
    }
}
