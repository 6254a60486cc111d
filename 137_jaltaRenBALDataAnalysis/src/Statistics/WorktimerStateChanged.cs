/*
 * Handler signature using the WorktimerStateChangedArgs type nested in DeviceNowData.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public delegate void WorktimerStateChanged(object sender, DeviceNowData.WorktimerStateChangedArgs args);
}
