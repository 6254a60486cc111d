/*
 * Time basis written as the first header field; parsing reads it as 0, 1 or 2.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public enum TimeOrientation
    {
        UT,
        Switch,
        Local
    }
}
