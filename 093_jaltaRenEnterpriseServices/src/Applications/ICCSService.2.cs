

namespace jaltaRen.Configuration.EnterpriseServices.Applications
{
    /// <summary>
    /// Contract for fetching schedule data with a request and a response message.
    /// </summary>
    public interface ICCSService
    {

        GetScheduleDataResponse GetScheduleData(GetScheduleDataRequest request);

    }
}
