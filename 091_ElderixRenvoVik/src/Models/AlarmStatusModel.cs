/*
 * Records one alarm's status for one employee, with its trigger times, and gives a compact text
 * form.
 */
using System;

namespace Elderix.RenvoVik.Models
{
    public class AlarmStatusModel :ModelBase 
    {
        public Guid AlarmId { get; set; }
        public Guid EmployeeId { get; set; }
        public bool IsAlarming { get; set; }
        public bool IsRead { get; set; }
        public string CreatorName { get; set; }
        public int Threshold { get; set; }
        public DateTimeOffset? LastTimeClearTriggered { get; set; }
        public DateTimeOffset? LastTimeAlarmTriggered{ get; set; }
        public string TriggeredDeviceName { get; set; }

        public override string ToString()
        {
            // Includes only AlarmId, IsAlarming, both trigger times, TriggeredDeviceName and
            // IsRead; a null time prints as nothing after its colon.
            return $"AlarmId:{AlarmId} IsAlarming:{IsAlarming} LastTimeClearTriggered:{LastTimeClearTriggered} LastTimeAlarmTriggered:{LastTimeAlarmTriggered} TriggeredDeviceName:{TriggeredDeviceName} IsRead:{IsRead}";
        }
    }
}
