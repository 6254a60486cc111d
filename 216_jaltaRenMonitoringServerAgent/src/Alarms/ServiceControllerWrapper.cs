/*
 * Wraps one Windows service by name and reports its current state. Refresh is called first because
 * ServiceController caches Status after the first read, so repeated checks would otherwise see
 * stale state.
 */
using System.ServiceProcess;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public class ServiceControllerWrapper : IServiceControllerWrapper
    {
        public ServiceController ServiceName
        {
            get;
            set;
        }

        internal ServiceControllerWrapper(string servicName)
        {
            ServiceName = new ServiceController(servicName);
        }

        public ServiceControllerStatus GetServiceStatus()
        {
            ServiceName.Refresh();
            return ServiceName.Status;
        }
    }
}
