/*
 * Extends the alarm monitor contract with a settable CloudlinkProxy for implementations to use.
 */
using jaltaRen.Configuration.EnterpriseServices.Client;
using Elderix.Routing.Multimedia.Properties;

namespace Elderix.Routing.Multimedia.Chat
{
    public interface ICloudlinkProxyAlarmMonitor : IAlarmMonitor
    {
        CloudlinkProxy CloudlinkProxy { get; set; }
    }
}
