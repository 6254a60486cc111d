using System;
using jaltaRen.Ivr.Common;
using Xunit;
using RoutingTelephony = Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// A date or time keyed on the phone turned into a DateTime (313 and 006
    /// TelephonyHelper.ConvertDateTimeEnteredByPhoneToDateTime).
    /// </summary>
    public class IvrPhoneDateEntryTests
    {
        [Fact]
        public void An_hour_keyed_alone_gives_that_hour_today()
        {
            var entered = TelephonyHelper.ConvertDateTimeEnteredByPhoneToDateTime("9", DateFormatType.MMDD, TimeFormatType.Military);

            Assert.NotEqual(DateTime.MinValue, entered);
            Assert.Equal(new TimeSpan(9, 0, 0), entered.TimeOfDay);
        }

        [Fact]
        public void A_military_date_and_time_with_a_one_digit_hour_gives_that_date_and_time()
        {
            var ivr = TelephonyHelper.ConvertDateTimeEnteredByPhoneToDateTime("12252026930", DateFormatType.MMDD, TimeFormatType.Military);
            var routing = RoutingTelephony.TelephonyHelper.ConvertDateTimeEnteredByPhoneToDateTime("12252026930",
                RoutingTelephony.DateFormatType.MMDD, RoutingTelephony.TimeFormatType.Military);

            var expected = new DateTime(2026, 12, 25, 9, 30, 0);
            Assert.Equal(Tuple.Create(expected, expected), Tuple.Create(ivr, routing));
        }
    }
}
