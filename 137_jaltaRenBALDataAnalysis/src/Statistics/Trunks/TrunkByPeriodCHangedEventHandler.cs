/*
 * Handler signature named TrunkByPeriodChanged, carrying TrunkByPeriodChangedEventArgs.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Trunks
{
    public delegate void TrunkByPeriodChanged(object sender, TrunkByPeriodChangedEventArgs e);
}
