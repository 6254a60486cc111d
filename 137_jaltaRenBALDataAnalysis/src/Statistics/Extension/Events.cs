/*
 * Declares the handler signature for extension by-period change events.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public delegate void ExtnByPeriodChanged(object sender, jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.ExtnByPeriodChangedEventArgs e);
}
