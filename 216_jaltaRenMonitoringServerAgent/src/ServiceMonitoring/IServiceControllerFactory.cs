/*
 * Builds service controllers by name; TryCreate reports failure through its return value.
 */
namespace jaltaRen.Monitoring.ServerAgent.ServiceMonitoring
{
    public interface IServiceControllerFactory
    {
        IServiceController Create(string aServiceName);
        bool TryCreate(string aServiceName, out IServiceController aServiceController);
    }
}
