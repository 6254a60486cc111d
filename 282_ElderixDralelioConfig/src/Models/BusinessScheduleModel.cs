/*
 * Weekly schedule record: for each day from Sunday to Saturday it holds a disabled flag, an
 * integer start time and an integer end time, plus a list of excluded days as strings. Nothing
 * here validates these values, so the disabled flag, start and end are independent and the code
 * filling the model must keep them consistent.
 */
using System.Collections.Generic;
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class BusinessScheduleModel
    {
        public bool IsSunDisabled { get; set; }
        public bool IsMonDisabled { get; set; }
        public bool IsTuesDisabled { get; set; }
        public bool IsWedDisabled { get; set; }
        public bool IsThursDisabled { get; set; }
        public bool IsFriDisabled { get; set; }
        public bool IsSatDisabled { get; set; }

        /// <summary>
        /// Start and end times are plain ints with no range check; an end earlier than a start is
        /// accepted as is.
        /// </summary>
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

        /// <summary>
        /// Null unless assigned; the model creates no default collection.
        /// </summary>
        public IEnumerable<string> ExcludedDays { get; set; }
    }
}
