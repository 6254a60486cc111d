/*
 * Contract for alarm monitors: start, stop, and process alarms on request.
 */
namespace Elderix.Routing.Multimedia.Properties
{
    public interface IAlarmMonitor
    {
        void Start();
        void Stop();
        void ProcessAlarms();
    }
}
