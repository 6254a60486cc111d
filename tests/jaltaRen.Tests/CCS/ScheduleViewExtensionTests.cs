using System;
using jaltaRen.CCS.Common;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>The schedule timebar's paging and cell sizes per view (206 ScheduleViewExtension).</summary>
    public class ScheduleViewExtensionTests
    {
        [Fact]
        public void Paging_steps_by_the_views_span_and_the_month_view_by_calendar_months()
        {
            var day = new DateTime(2024, 1, 31, 8, 0, 0);

            Assert.Equal(day.AddHours(12), ScheduleView.TwelveHours.NextDateTime(day));
            Assert.Equal(day.AddDays(-14), ScheduleView.TwoWeeks.PreviousDateTime(day));
            Assert.Equal(new DateTime(2024, 2, 29, 8, 0, 0), ScheduleView.OneMonth.NextDateTime(day));
            Assert.Equal(new DateTime(2023, 12, 31, 8, 0, 0), ScheduleView.OneMonth.PreviousDateTime(day));
        }

        [Fact]
        public void Cells_are_whole_pixels_of_the_views_detail_and_no_view_has_no_width()
        {
            Assert.Equal(41f, ScheduleView.OneDay.GetCellWidth(1000f, 1f));
            Assert.Equal(142f, ScheduleView.OneWeek.GetCellWidth(1000f, 7f));
            Assert.Equal(33f, ScheduleView.OneMonth.GetCellWidth(1000f, 30f));
            Assert.Throws<ArgumentOutOfRangeException>(() => ScheduleView.NoValue.GetCellWidth(1000f, 1f));
        }
    }
}
