using System.Collections.Generic;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// A queue's opening hours per weekday as ModelExtensions.TryCreateBusinessSchedule reads them:
    /// start and end are 15-minute interval indexes (0 to 95), plus the dates the queue is closed.
    /// </summary>
    public class BusinessScheduleModel
    {
        public bool IsSunDisabled { get; set; }
        public bool IsMonDisabled { get; set; }
        public bool IsTuesDisabled { get; set; }
        public bool IsWedDisabled { get; set; }
        public bool IsThursDisabled { get; set; }
        public bool IsFriDisabled { get; set; }
        public bool IsSatDisabled { get; set; }

        public int SunStartTime { get; set; }
        public int MonStartTime { get; set; }
        public int TuesStartTime { get; set; }
        public int WedStartTime { get; set; }
        public int ThursStartTime { get; set; }
        public int FriStartTime { get; set; }
        public int SatStartTime { get; set; }

        public int SunEndTime { get; set; }
        public int MonEndTime { get; set; }
        public int TuesEndTime { get; set; }
        public int WedEndTime { get; set; }
        public int ThursEndTime { get; set; }
        public int FriEndTime { get; set; }
        public int SatEndTime { get; set; }

        public IEnumerable<string> ExcludedDays { get; set; }
    }
}
