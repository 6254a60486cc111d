using System;
using System.Text;

namespace jaltaRen.EmployeePortalLib {
    /// <summary>
    /// Ordering is by day of week, then start time, then end time, so Sunday periods sort first and
    /// Saturday periods last.
    /// </summary>
    public class AvailabilityRequestPeriods : IComparable<AvailabilityRequestPeriods> {
        public AvailabilityRequestPeriods(DayOfWeek day, TimeSpan startTime, TimeSpan endTime) {
            DayOfWeek = day;
            StartTime = startTime;
            EndTime = endTime;
        }

        public DayOfWeek DayOfWeek { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        /// <summary>
        /// Combines the start time of an open slot with the day of the week,
        /// so we know when, exactly, within the week the slot starts.
        /// </summary>
        public TimeSpan CombinedStartTime {
            get {
                // DayOfWeek runs from Sunday as 0 to Saturday as 6, so Tuesday 9:00 becomes
                // 2.09:00 from the start of the week.
                TimeSpan day = new TimeSpan((int) DayOfWeek, 0, 0, 0);
                return StartTime.Add(day);
            }
        }
        /// <summary>
        /// Combines the end time of an open slot with the day of the week,
        /// where we can assume that the end date is same or later in the week.
        /// </summary>
        public TimeSpan CombinedEndTime {
            get {
                TimeSpan day = new TimeSpan((int) DayOfWeek, 0, 0, 0);

                // if the end time is not after the start time, the slot
                // may run into the following day.
                if (EndTime <= StartTime) {
                    // if EndTime is 0:00, then end the day.
                    // if EndTime is less than StartTime, assume the following day goes until the end time.
                    if (EndTime < StartTime || EndTime.Equals(TimeSpan.Zero)) {
                        // Pushes the end into the next day, e.g. Friday 22:00-2:00 gives an end of
                        // 6.02:00, and Friday 8:00-0:00 gives 6.00:00.
                        day = day.Add(new TimeSpan(1, 0, 0, 0));
                    }
                }
                // An EndTime of 24 hours already carries its own extra day, so Monday 0:00-24:00
                // ends at 2.00:00.
                return EndTime.Add(day);
            }
        }
        
        public int CompareTo(AvailabilityRequestPeriods other) {
            if (DayOfWeek < other.DayOfWeek) {
                return -1;
            } else if (DayOfWeek > other.DayOfWeek) {
                return 1;
            } else if (StartTime < other.StartTime) {
                return -1;
            } else if (StartTime > other.StartTime) {
                return 1;
            } else if (EndTime < other.EndTime) {
                return -1;
            } else if (EndTime > other.EndTime) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Get a short time string, e.g. "11:00 AM" or "1:15 PM".
        /// </summary>
        public static string ToShortTimeString(TimeSpan span) {
            // Hours 0 and 12 both show as 12; 0:00 reads "12:00 AM" and 12:30 reads "12:30 PM".
            int hour = span.Hours == 0 ? 12 : span.Hours;
            // A 24-hour span has Hours of 0, so an end of midnight also shows as "12:00 AM".
            if (hour > 12) {
                hour -= 12;
            }
            return string.Format("{0}:{1:00} {2}", hour, span.Minutes,
                                 span.Hours < 12 ? "AM" : "PM");
        }

        /// <summary>
        /// Get the string representation of this object,
        /// e.g. "Monday 9:00 AM - 5:00 PM"
        /// </summary>
        public override string ToString() {
            StringBuilder builder = new StringBuilder(DayOfWeek.ToString()).Append(" ");
            string startTimeString = ToShortTimeString(StartTime);
            string endTimeString   = ToShortTimeString(EndTime);
            builder.Append(startTimeString).Append(" - ").Append(endTimeString);

            return builder.ToString();
        }
    }
}
