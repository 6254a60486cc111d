using System;
using System.Collections.Generic;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.ScheduleBuilder;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>
    /// The penalty base of the schedule builder's tolerance slider (094 ScheduleBuilderModel): what an empty schedule
    /// misses over the open intervals of the picked days, on the 15-minute grid.
    /// </summary>
    public class ScheduleBuilderPenaltyTests
    {
        [Fact]
        public void Open_intervals_of_days_not_excluded_count_the_requirement_capped_by_the_employees()
        {
            var preferences = SchedulingData.Instance.ConfigurationData.tblPreference;
            var snap = preferences.FindByPreferenceID((short)Preference.General_SnapToGrid)
                ?? preferences.AddtblPreferenceRow((short)Preference.General_SnapToGrid, "");
            snap.Value = ((int)SnapToGrid.FifteenMinutes).ToString();

            var calculator = new ScheduleBuilderPenaltyCalculator
            {
                StartTime = new DateTime(2024, 3, 4),
                EndTime = new DateTime(2024, 3, 6),
                ExcludedDays = new List<DateTime> { new DateTime(2024, 3, 5) },
                // 22:00 to 06:00 runs past midnight: on Monday 00:00-06:00 and 22:00-24:00, 32 intervals.
                CalculatorTimes = new SBPenaltyCustomHours(TimeSpan.FromHours(22), TimeSpan.FromHours(6)),
                CalculatorMethod = new SBPenaltyExplicitMethod(2, 5),
            };

            Assert.Equal(32 * 2, calculator.Calculate());
        }
    }
}
