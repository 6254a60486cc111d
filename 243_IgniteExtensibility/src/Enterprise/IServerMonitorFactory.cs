/*
 * Creates monitor objects bound to a realtime server from init data, and takes monitor instances
 * back through ReleaseMonitor.
 */
namespace Ignite.Extensibility.Enterprise
{
    public interface IServerMonitorFactory
    {
        TMonitorType Encapsulate<TMonitorType>(object initData, IRealtimeServer realtimeServer, bool needsUpdate = false) where TMonitorType : class;
        void ReleaseMonitor(object monitorInstance);
    }
}
