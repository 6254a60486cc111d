using System;
using System.Collections.Generic;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.ScheduleBuilder;
using CheckedPreferences = jaltaRen.CCS.Client.Data.ScheduleBuilder.CheckedPreferences;
using EmployeeSelectionType = jaltaRen.CCS.Client.Dialogs.ScheduleBuilder.EmployeeSelectionType;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>
    /// The schedule builder's optimizer (207 TabuOptimization) over one employee on a 15-minute grid, as ScheduleBuilder
    /// hands it the grid, the forecast and the requirements: Sunday to Wednesday, of which the optimizer writes back the
    /// days between the first and the last (Monday and Tuesday); the forecast asks for one agent on Monday 9:00-17:00.
    /// </summary>
    public class ScheduleBuilderTests
    {
        private const int Intervals = 3 * 96, Monday = 96, NineOClock = Monday + 36, FiveOClock = Monday + 68;

        private static EmployeeSchedule[,] Build(ScheduleState existing, bool overrideTimeOff)
        {
            var config = SchedulingData.Instance.ConfigurationData;
            Guid scheduleID = Guid.NewGuid();
            config.tblSchedule.AddtblScheduleRow(scheduleID, "Support", true, false, (int)DayOfWeek.Sunday, new DateTime(2024, 1, 1), Guid.Empty, Guid.Empty);
            var dayShift = config.tblShiftType.AddtblShiftTypeRow(Guid.NewGuid(), "Day", 0, true,
                TimeSpan.FromHours(8), TimeSpan.FromHours(8), TimeSpan.FromHours(8), TimeSpan.FromHours(9), TimeSpan.FromHours(9));
            var agent = config.tblEmployee.AddtblEmployeeRow(Guid.NewGuid(), Guid.NewGuid(), "Agent", "", true, Guid.Empty);

            var requirements = new ScheduleBuilderRequirements
            {
                ScheduleID = scheduleID,
                StartDate = new DateTime(2024, 3, 3),
                EndDate = new DateTime(2024, 3, 6),
                ScheduleShifts = true,
                ScheduleUnassignedShifts = true,
                OverrideAvailability = true,
                OverrideAssignedShifts = true,
                OverrideTimeOff = overrideTimeOff,
                BalanceOverTheWeek = false,
                SortedEmployeeList = new List<ConfigurationData.tblEmployeeRow> { agent },
            };
            requirements.SelectedShiftTypes.Add(dayShift);
            for (int day = 0; day < 7; day++) { requirements.BusinessHours[day, 0] = 0; requirements.BusinessHours[day, 1] = -1; }

            var grid = new EmployeeSchedule[1, Intervals];
            var forecast = new int[Intervals];
            for (int i = 0; i < Intervals; i++)
            {
                grid[0, i] = new EmployeeSchedule { ScheduledState = existing };
                grid[0, i].ResetHasChanges();
                forecast[i] = i >= NineOClock && i < FiveOClock ? 1 : 0;
            }

            var tabu = new TabuOptimization(grid, forecast, new List<PrimaryTimeEventInfo>(), new Dictionary<int, int>(),
                new int[1, 3], new int[1, 2], new int[1, 2], requirements, 15, null, new ScheduleBuilderReport(requirements));
            return tabu.TabuGo();
        }

        [Fact]
        public void A_forecast_of_one_agent_from_nine_to_five_is_covered_by_a_day_shift_on_the_free_agent()
        {
            EmployeeSchedule[,] built = Build(ScheduleState.Unscheduled, false);

            for (int i = Monday; i < Monday + 96; i++)
            {
                bool works = (built[0, i].ScheduledState & ScheduleState.HasWork) != 0;
                Assert.True(works == (i >= NineOClock && i < FiveOClock), "interval " + i);
            }
            Assert.True(built[0, NineOClock].HasChanged);
        }

        [Fact]
        public void Time_off_is_not_scheduled_over_unless_the_build_overrides_it()
        {
            EmployeeSchedule[,] kept = Build(ScheduleState.TimeOff, false);
            Assert.Equal(ScheduleState.TimeOff, kept[0, NineOClock].ScheduledState);
            Assert.False(kept[0, NineOClock].HasChanged);

            EmployeeSchedule[,] overridden = Build(ScheduleState.TimeOff, true);
            Assert.NotEqual(ScheduleState.Unscheduled, overridden[0, NineOClock].ScheduledState & ScheduleState.HasWork);
        }

        /// <summary>The schedule builder dialog's employee list (094 EmployeeSelectionType), whose count the dialog shows.</summary>
        [Fact]
        public void Applying_preferences_keeps_the_count_of_a_selected_employee_that_neither_list_names()
        {
            var employees = new EmployeeSelectionType(EmployeeSelectionType.c_TableName);
            Guid unnamed = Guid.NewGuid(), unselected = Guid.NewGuid();
            employees.Table.Rows.Add(unnamed, true);
            employees.Table.Rows.Add(unselected, false);
            var preferences = new CheckedPreferences();
            preferences.UnselectedElements.Add(unselected);

            employees.UpdateFromPreferences(preferences);

            Assert.Equal(1, employees.SelectedCount);
        }
    }
}
