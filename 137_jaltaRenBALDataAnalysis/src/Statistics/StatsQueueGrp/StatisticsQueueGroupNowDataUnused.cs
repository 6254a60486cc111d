/*
 * Declares an empty public class with no fields or behavior.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    public class StatisticsQueueGroupNowDataUnused
    {
        public StatisticsQueueGroupNowDataUnused()
        {
        }

    }
}
