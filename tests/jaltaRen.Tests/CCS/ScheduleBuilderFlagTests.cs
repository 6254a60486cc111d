using System.Collections.Generic;
using System.Reflection;
using jaltaRen.CCS.ScheduleBuilder;
using Builder = jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>
    /// Before the dataset rewrite, the schedule builder (207 ScheduleBuilder) marks every interval of an event the
    /// optimizer touched as changed, since the rewrite replaces whole events.
    /// </summary>
    public class ScheduleBuilderFlagTests
    {
        private static void SetStatic(string name, object value)
        {
            typeof(Builder).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        [Fact]
        public void Each_touched_event_is_flagged_whole_up_to_the_last_interval_of_the_grid()
        {
            // Three back-to-back events of two intervals; the optimizer changed the first interval of the first two
            // and the last interval of the third, which is the grid's last one.
            var grid = new EmployeeSchedule[1, 6];
            for (int i = 0; i < 6; i++)
            {
                grid[0, i] = new EmployeeSchedule { PrimaryTimeEventIndex = i / 2 };
                grid[0, i].ResetHasChanges();
            }
            grid[0, 0].FlagAsModified();
            grid[0, 2].FlagAsModified();
            grid[0, 5].FlagAsModified();

            SetStatic("m_employeeScheduleMatrix", grid);
            SetStatic("m_primaryTimeEventInfoList", new List<PrimaryTimeEventInfo>
            {
                new PrimaryTimeEventInfo(0, 2, 0), new PrimaryTimeEventInfo(2, 2, 0), new PrimaryTimeEventInfo(4, 2, 0),
            });
            try
            {
                typeof(Builder).GetMethod("flagWholeEventsAsModified", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                SetStatic("m_employeeScheduleMatrix", null);
                SetStatic("m_primaryTimeEventInfoList", null);
            }

            for (int i = 0; i < 6; i++)
                Assert.True(grid[0, i].HasChanged, "interval " + i);
        }
    }
}
