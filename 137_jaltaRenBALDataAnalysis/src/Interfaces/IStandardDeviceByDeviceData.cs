/*
 * Adds settable int ACD count, duration, time to answer and requeue count to IDeviceByDeviceData.
 */
namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public interface IStandardDeviceByDeviceData : IDeviceByDeviceData
    {
        int ACDCount { get; set; }
        int ACDDuration { get; set; }
        int ACDTimeToAns { get; set; }
        int RequeueCount { get; set; }
    }
}
