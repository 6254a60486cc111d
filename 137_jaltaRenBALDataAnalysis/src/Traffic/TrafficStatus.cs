/*
 * Handler signature carrying TrafficStatusEventEventArgs for traffic status notifications.
 */
namespace jaltaRen.BAL.DataAnalysis.Traffic
{
    public delegate void TrafficStatus(object sender, TrafficStatusEventEventArgs e);
}
