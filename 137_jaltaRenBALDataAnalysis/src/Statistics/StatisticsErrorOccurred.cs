/*
 * Handler signature carrying StatisticsErrorEventArgs for statistics error notifications.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public delegate void StatisticsErrorOccurred(object sender, StatisticsErrorEventArgs args);
}
