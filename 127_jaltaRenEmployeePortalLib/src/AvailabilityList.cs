using System;
using System.Collections.Generic;

namespace jaltaRen.EmployeePortalLib {
    public class AvailabilityList : List<AvailabilityRequestPeriods> {
        private const int DAYS_IN_WEEK = 7;
        private readonly TimeSpan oneWeek = new TimeSpan(DAYS_IN_WEEK, 0, 0, 0);

        /// <summary>
        /// Hides List.Add, so the split, sort and overlap reduction run only when the call goes
        /// through an AvailabilityList reference.
        /// </summary>
        public new void Add(AvailabilityRequestPeriods period) {
            if (period.EndTime < period.StartTime && period.EndTime != TimeSpan.Zero) {
                // handle spanning next day
                NextDayOverlap(period);
            } else {
                base.Add(period);
            }

            // The pass below compares only neighbours, so the list has to be ordered first.
            Sort();
            
            // Runs before the neighbour pass because that pass never compares the last entry with
            // the first.
            RemoveSaturdaySundayOverlap();

            // start from the end and work toward the beginning.
            for (int i = Count - 1; i >= 1; i--) {
                AvailabilityRequestPeriods earlierShift = this[i - 1];
                AvailabilityRequestPeriods laterShift = this[i];
                
                // if the earlier one ends before the later one starts, don't worry about it.
                if (earlierShift.CombinedEndTime <= laterShift.CombinedStartTime) {
                    continue;
                }

                // if the earlier one ends at midnight, don't worry about it.
                if (TwoAvailabilitiesBorderOnMidnight(earlierShift, laterShift)) {
                    continue;
                }

                // A 0:00-0:00 earlier period covers its whole day, so the later one is dropped or
                // moved on rather than merged.
                if (AddingFullDay(earlierShift)) {
                    ReduceFullDayPeriod(i, laterShift);
                } else {
                    ReduceAvailabilityPeriods(i, laterShift, earlierShift);
                }
            }
        }

        private void NextDayOverlap(AvailabilityRequestPeriods period) {
            // Saturday + 1 would be 7, which is no DayOfWeek value, so Saturday wraps to Sunday.
            DayOfWeek dayOfWeek = DayOfWeek.Sunday;
            if (period.DayOfWeek.Equals(DayOfWeek.Saturday)) {
                // cap Saturday
                dayOfWeek = DayOfWeek.Sunday;
            } else {
                dayOfWeek = period.DayOfWeek + 1;
            }
            AvailabilityRequestPeriods nextDay = new AvailabilityRequestPeriods(dayOfWeek, 
                                                 TimeSpan.Zero, period.EndTime);
            // The first half now runs to the end of its own day; the remainder goes to nextDay
            // starting at 0:00.
            period.EndTime = TimeSpan.FromHours(24);
            base.Add(period);
            base.Add(nextDay);

        }

        private void RemoveSaturdaySundayOverlap() {
            if (Count <= 1) {
                return;
            }
            if (!this[0].DayOfWeek.Equals(DayOfWeek.Sunday) 
                || !this[Count - 1].DayOfWeek.Equals(DayOfWeek.Saturday)) {
                return;
            }

            // After sorting, the Sunday entry sits at index 0 and the Saturday entry at the end,
            // and Saturday is passed as the earlier one.
            AvailabilityRequestPeriods earlierShift = this[0];
            AvailabilityRequestPeriods laterShift = this[Count - 1];
            // Index 0 is the Sunday entry, so only that entry can be removed here.
            ReduceAvailabilityPeriods(0, earlierShift, laterShift);
        }

        private void ReduceAvailabilityPeriods(int index, 
                     AvailabilityRequestPeriods laterShift, 
                     AvailabilityRequestPeriods earlierShift) {
            // if we encounter an end-of-week wrap, increment the later end time 
            // by one week to make the comparison apples to apples.
            TimeSpan laterStartTime = AdjustForWeekendWraparound(laterShift, earlierShift,
                                                                out var laterEndTime);

            // if replaceable, just remove the later one.
            if (laterStartTime >= earlierShift.CombinedStartTime
             && laterEndTime <= earlierShift.CombinedEndTime) {
                // The later period lies wholly inside the earlier one.
                RemoveAt(index);
            } 
            
            // if partially replaceable beyond a day, consider them two full-day shifts.
            // e.g. 18:00 Tuesday - 2:00 Wednesday and 16:00 Monday-2:00 Tuesday merge 
            // only if the time in the first period AFTER midnight happens 24 hours later.
            else if (laterStartTime < earlierShift.CombinedEndTime 
                  && laterEndTime - earlierShift.CombinedStartTime 
                  > new TimeSpan(1, 0, 0, 0)) {
                // An EndTime of 0:00 makes CombinedEndTime reach the next midnight, so the earlier
                // period now runs to the end of its day.
                earlierShift.EndTime = TimeSpan.Zero;
                // The later period now begins at its day's midnight, so the two meet there and the
                // later pass treats them as bordering on midnight.
                laterShift.StartTime = TimeSpan.Zero;

                // do not remove either period

            // if partially replaceable within the day, merge those shifts
            } else if (laterStartTime < earlierShift.CombinedEndTime) {
                // set the time from the earlier one to match the first one
                earlierShift.EndTime = laterShift.EndTime;
                // The later period now lives on as the earlier one's end, so its own entry goes.
                RemoveAt(index);
            }
        }

        /// <summary>
        /// Adjusts the "later" (by day of the week) period's CombinedStartTime
        /// (returned) and CombinedEndTime (specified out), to a week later,
        /// if that "later" day happens first in the week, 
        /// e.g. "Saturday - Sunday" v. "Monday - Tuesday".
        /// <param name="adjustedLaterEndTime">The adjusted CombinedEndTime.</param>
        /// </summary>
        private TimeSpan AdjustForWeekendWraparound(AvailabilityRequestPeriods laterShift,
                                                  AvailabilityRequestPeriods earlierShift, 
                                                 out TimeSpan adjustedLaterEndTime) {
            TimeSpan laterStartTime;
            // A later day with a smaller number means the week wrapped, e.g. Sunday after
            // Saturday, so it is moved seven days on.
            if ((int) laterShift.DayOfWeek 
              < (int) earlierShift.DayOfWeek) {
                // Sunday 1:00 becomes 7.01:00, which can then be compared with a Saturday end of
                // 7.02:00.
                laterStartTime = laterShift.CombinedStartTime.Add(oneWeek);
                adjustedLaterEndTime = laterShift.CombinedEndTime.Add(oneWeek);
            } else {
                laterStartTime = laterShift.CombinedStartTime;
                adjustedLaterEndTime = laterShift.CombinedEndTime;
            }
            return laterStartTime;
        }

        /// <summary>
        /// The two periods border on midnight if the earlier one ends exactly
        /// when the later one starts and the later one starts at 0:00.
        /// </summary>
        private static bool TwoAvailabilitiesBorderOnMidnight(
                            AvailabilityRequestPeriods earlier, 
                            AvailabilityRequestPeriods later) {
            // Such a pair only touches and does not overlap, so both are kept.
            return (earlier.CombinedEndTime == later.CombinedStartTime
                 && later.StartTime == TimeSpan.Zero);
        }

        /// <summary>
        /// We added a full day if start time and end time are the same 
        /// and they're zero. (not checked earlier in case it's like 5:00 to 5:00)
        /// </summary>
        private static bool AddingFullDay(AvailabilityRequestPeriods previous) {
            // Only 0:00-0:00 counts; 5:00-5:00 has an equal start and end but fails this check.
            return previous.StartTime == previous.EndTime
                && previous.StartTime == TimeSpan.Zero;
        }

        /// <summary>
        /// If the current period does not run past midnight, it lies within the
        /// full day period and is removed. Otherwise, slide its start to zero and 
        /// shift that period to the following day.
        /// </summary>
        private void ReduceFullDayPeriod(int index, AvailabilityRequestPeriods current) {
            // A period that does not cross midnight, or ends at it, lies inside the full day.
            if (current.EndTime >= current.StartTime || current.EndTime == TimeSpan.Zero) {
                // Remove the period covered by the full day.
                RemoveAt(index);
            } 
            else {
                // The remainder after the full day starts at midnight of the next day; the modulo
                // turns Saturday into Sunday.
                current.StartTime = TimeSpan.Zero;
                current.DayOfWeek = (DayOfWeek) 
                   (((int) current.DayOfWeek + 1) % DAYS_IN_WEEK);
            }
        }
    }
}
