/*
 * An alarm check that also names the database it targets.
 */
namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IDbAlarmCheck : IAlarmCheck
    {
        string Database { get; }
    }
}
