using Elderix.Routing.Multimedia.Properties;

namespace Elderix.Routing.Multimedia.SMSService
{
    /// <summary>
    /// The alarm monitor that polls the SMS service (SmsAlarmMonitor), handed to the SMS media provider.
    /// </summary>
    public interface ISmsAlarmMonitor : IAlarmMonitor
    {
    }
}
