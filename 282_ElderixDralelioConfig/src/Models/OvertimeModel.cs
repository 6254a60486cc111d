/*
 * Defines an overtime rule for a site, triggered by a holiday, a day of the year, a weekday or
 * time worked, with a display color and a pay rate multiplier.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class OvertimeModel : ModelBase
    {
        public Guid? SiteRefId { get; set; }
        public Guid? HolidayID { get; set; }
        /// <summary>
        /// Each kind of trigger has its own Is...Triggered flag kept alongside the values it uses.
        /// </summary>
        public bool? IsHolidayTriggered { get; set; }
        public DateTimeOffset? DayOfYear { get; set; }
        public bool? IsDayOfYearTriggered { get; set; }
        /// <summary>
        /// There is one flag per weekday, listed from Sunday down to Monday, paired with
        /// IsDayOfWeekTriggered.
        /// </summary>
        public bool? Sunday { get; set; }
        public bool? Saturday { get; set; }
        public bool? Friday { get; set; }
        public bool? Thursday { get; set; }
        public bool? Wednesday { get; set; }
        public bool? Tuesday { get; set; }
        public bool? Monday { get; set; }
        public bool? IsDayOfWeekTriggered { get; set; }
        public TimeSpan? WeeklyTimeWorked { get; set; }
        public TimeSpan? DailyTimeWorked { get; set; }
        public bool? IsTimeWorkedTriggered { get; set; }
        /// <summary>
        /// Color is stored as a raw int.
        /// </summary>
        public int? Color { get; set; }
        public float? RateMultiplier { get; set; }

    }
}
