/*
 * Wraps a ServiceController so that reading service status can be substituted.
 */
using System.ServiceProcess;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IServiceControllerWrapper
    {
        ServiceControllerStatus GetServiceStatus();

        ServiceController ServiceName { get; set; }
    }
}
