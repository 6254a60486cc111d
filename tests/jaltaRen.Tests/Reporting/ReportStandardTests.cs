using System;
using jaltaRen.BAL;
using jaltaRen.BAL.Client.ReportingServices;
using jaltaRen.Lookup;
using Xunit;

namespace jaltaRen.Tests.Reporting
{
    /// <summary>
    /// A standard report request (009's reporting helpers, which the web site's report pages fill) as
    /// ReportStandard.Add checks it before it is queued for the reporting service.
    /// </summary>
    public class ReportStandardTests
    {
        static ReportStandard Request()
        {
            return new ReportStandard
            {
                ReportIdentifier = ReportIndentifiers.QueuePerformanceByPeriod,
                StartDate = new DateTime(2024, 5, 1),
                EndDate = new DateTime(2024, 5, 7),
                DeviceKey = Guid.NewGuid(),
                UserKey = Guid.NewGuid(),
                LowTimeIntervalKey = TimeIntervals._0800_0815,
                HighTimeIntervalKey = TimeIntervals._1700_1715,
                IncludeDataForMon = true
            };
        }

        [Fact]
        public void A_complete_request_passes_validation()
        {
            Request().Validate();
        }

        [Fact]
        public void The_first_broken_rule_is_the_one_reported()
        {
            var report = Request();
            report.StartDate = report.EndDate.AddDays(1);
            report.DeviceKey = Guid.Empty;
            var error = Assert.Throws<InvalidDateRangeException>(() => report.Validate());
            Assert.IsAssignableFrom<BusinessRuleException>(error);

            report = Request();
            report.DeviceKey = Guid.Empty;
            Assert.Throws<InvalidDeviceIDException>(() => report.Validate());
        }

        [Fact]
        public void An_end_time_before_the_start_passes_only_over_midnight()
        {
            var report = Request();
            report.LowTimeIntervalKey = TimeIntervals._1700_1715;
            report.HighTimeIntervalKey = TimeIntervals._0800_0815;
            Assert.Throws<InvalidTimeRangeException>(() => report.Validate());

            report.OverMidnight = true;
            report.Validate();
        }

        [Fact]
        public void A_request_needs_a_user_and_a_week_day()
        {
            var report = Request();
            report.UserKey = Guid.Empty;
            Assert.Throws<InvalidUserIDException>(() => report.Validate());

            report = Request();
            report.IncludeDataForMon = false;
            Assert.Throws<MissingWeekDaysException>(() => report.Validate());

            // a report without week day selection takes none
            report.ReportIdentifier = ReportIndentifiers.QueueHandlingByIntervalFiltered;
            report.Validate();
        }
    }
}
