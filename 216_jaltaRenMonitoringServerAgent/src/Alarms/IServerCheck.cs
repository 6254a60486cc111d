/*
 * Reports whether the current machine counts as a server.
 */
namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IServerCheck
    {
        bool IsServer { get; }
    }
}
