/*
 * Handler signature using the WorktimerStateEndingArgs type nested in DeviceNowData.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public delegate void WorktimerStateEnding(object sender, DeviceNowData.WorktimerStateEndingArgs args);
}
