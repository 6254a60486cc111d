using System;
using jaltaRen.TimeZone;
using Xunit;

namespace jaltaRen.Tests.Framework.TimeZone
{
    /// <summary>
    /// A registry time zone converts local times to UTC by its standard offset, plus its daylight
    /// shift between the yearly switch dates ("last Sunday of March" and the like).
    /// </summary>
    public class PFTimeZoneTests
    {
        [Fact]
        public void ToUniversalTimeAppliesTheDaylightShiftOnlyInsideTheDaylightPeriod()
        {
            var zone = new PFTimeZone(TimeSpan.FromHours(1), "W. Europe Standard Time", "WEST",
                TimeSpan.FromHours(1), "W. Europe Daylight Time", "WEDT",
                new DaylightTimeChange(3, DayOfWeek.Sunday, 4, TimeSpan.FromHours(2)),
                new DaylightTimeChange(10, DayOfWeek.Sunday, 4, TimeSpan.FromHours(3)));

            Assert.Equal(new DateTime(2024, 3, 31, 2, 0, 0), zone.GetDaylightChanges(2024).Start);
            Assert.Equal(new DateTime(2024, 7, 1, 10, 0, 0), zone.ToUniversalTime(new DateTime(2024, 7, 1, 12, 0, 0, DateTimeKind.Local)));
            Assert.Equal(new DateTime(2024, 1, 15, 11, 0, 0), zone.ToUniversalTime(new DateTime(2024, 1, 15, 12, 0, 0, DateTimeKind.Local)));
        }
    }
}
