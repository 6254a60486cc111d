/*
 * Alarm settings tied to an employee id. They hold an expression, a time threshold, on/off
 * switches for sound, toaster, per-interaction alarming, business hours and the alarm itself, an
 * HTTP notify address, and a list of media server ids.
 */
namespace Elderix.DralelioConfig.Models
{
    using System;
    using System.Collections.Generic;

    public class AlarmModel : ModelBase
    {
        public Guid EmployeeId { get; set; }
        public string Expression { get; set; }
        public bool IsSoundEnabled { get; set; }
        public bool IsToasterEnabled { get; set; }
        public string NotifyHttpUrl { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsAlarmingPerInteractionEnabled { get; set; }
        public bool IsBusinessHoursEnabled { get; set; }
        public TimeSpan Threshold { get; set; }
        public List<Guid> MediaServerIds { get; set; }
    }
}
