using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.ServiceModel.Web;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms
{
    /// <summary>
    /// The dispatcher's web endpoint (http://host:8000/IWebAlarmService/...): the active alarms as
    /// an RSS feed (read by the web site's ActiveAlarms handler), and clearing alarms by a comma
    /// separated list of ids (sent by AlarmUtil.ClearAlarms).
    /// </summary>
    [ServiceContract]
    public interface IWebAlarmService
    {
        [OperationContract]
        [WebGet(UriTemplate = "GetActiveAlarms")]
        SyndicationFeedFormatter GetActiveAlarms();

        [OperationContract]
        [WebGet(UriTemplate = "ClearAlarms?AlarmIds={aAlarmIds}")]
        void RaiseClearAlarms(string aAlarmIds);
    }
}
