/*
 * Defines how far an alarm item reaches and the delegate shape for building one per device, alarm
 * and variable.
 */
using System.Windows.Forms;

using jaltaRen.Alarms.Common;


namespace jaltaRen.Alarms.Client
{
    public enum AlarmItemScope
    {
        IndividualDevice,
        MultipleDevices,
        EntireMonitor
    }

    public delegate AlarmItem CreateAlarmItemHandler(
        object deviceID, Alarm alarm, PerformanceVariable performanceVariable);
}
