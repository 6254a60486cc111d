/*
 * Abstracts a named Windows service: it can read its startup type, start and stop it, and check
 * for running processes.
 */
namespace jaltaRen.Monitoring.ServerAgent.ServiceMonitoring
{
    public interface IServiceController
    {
        string ServiceName { get; }
        string DisplayName { get; }
        ServiceUtil.StartupType GetStartupType();
        void Start();
        void Stop();
        bool HasRunningProcesses();
    }
}
