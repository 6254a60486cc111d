using System;

namespace jaltaRen.Ccmwa.Models
{
    /// <summary>
    /// One day of a queue's business schedule (BusinessSchedule.GetBusinessHours).
    /// </summary>
    public class QueueBusinessHoursDto
    {
        public DayOfWeek Day { get; set; }
        public bool IsDisabled { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }
}
