using System;
using System.Reflection;
using jaltaRen.CCS.Common.Accrual;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>
    /// Hours earned by time over one carry-over year (206 AccrualData), which runs from the anniversary to the day
    /// before the next one: 120 hours a year.
    /// </summary>
    public class AccrualDataTests
    {
        private static double Accrued(AccrualMethod method, DateTime start, DateTime end)
        {
            MethodInfo calculate = typeof(AccrualData).GetMethod("CalculateHoursAccruedByTime", BindingFlags.NonPublic | BindingFlags.Static);
            return (double)calculate.Invoke(null, new object[] { method, 120.0, start, end, false });
        }

        [Fact]
        public void A_yearly_accrual_credits_the_annual_amount_for_a_full_year_outside_leap_years()
        {
            Assert.Equal(120.0, Accrued(AccrualMethod.Yearly, new DateTime(2018, 6, 1), new DateTime(2019, 5, 31)));
        }

        [Fact]
        public void A_monthly_accrual_from_a_mid_month_anniversary_credits_twelve_months_a_year()
        {
            // Month starts from 2019-06-15 to 2020-06-14: July 1 to June 1, twelve of them.
            Assert.Equal(120.0, Accrued(AccrualMethod.Monthly, new DateTime(2019, 6, 15), new DateTime(2020, 6, 14)), 6);
        }
    }
}
