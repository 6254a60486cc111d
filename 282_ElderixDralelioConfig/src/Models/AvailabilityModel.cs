/*
 * One availability window made of an optional weekday, optional start and end times of day, and an
 * optional site.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class AvailabilityModel : ModelBase
    {
        public Nullable<DayOfWeek> DayOfWeek { get; set; }

        public Nullable<TimeSpan> StartTimeOfDay { get; set; }

        public Nullable<TimeSpan> EndTimeOfDay { get; set; }

        public Guid? SiteRefId { get; set; }
    }
}
