/*
 * None is 0 and therefore the default; TooManyAgentsLoggedIn is 1.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public enum StatisticsErrorTypes
    {
        None,
        TooManyAgentsLoggedIn
    }
}
