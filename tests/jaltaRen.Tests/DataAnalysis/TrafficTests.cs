using System;
using jaltaRen.BAL.DataAnalysis.Traffic;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 137's traffic analysis: the date line of a report form gives the interval and its start
    /// time, and a device row is written to the bulk file with the full date and time of its
    /// interval on a 24-hour clock.
    /// </summary>
    public class TrafficTests
    {
        [Fact]
        public void ADateLineWithItsIntervalGivesTheIntervalAndItsStartTime()
        {
            var dates = new Dates("      2003-Jun-19 SUNDAY 14:00 to 14:15                              ");

            Assert.Equal(56, dates.Interval);
            Assert.Equal(new DateTime(2003, 6, 19, 14, 0, 0), dates.FormDate);
        }

        [Fact]
        public void AnAfternoonRouteRowIsWrittenWithItsAfternoonTime()
        {
            var routes = new Routes(new DateTime(2024, 3, 5, 14, 30, 0), 58, Guid.NewGuid());

            routes.ParseForm("        3     3472    507.12    19      3     12   09:30");

            Assert.Equal(1, routes.GetDataCollection().Count);
            Assert.Equal("03/05/2024 14:30:00", routes.GetDataCollection()[0].Split('|')[3]);
        }
    }
}
