using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Xunit;

namespace jaltaRen.Tests.Inspectors
{
    /// <summary>
    /// The dates an ACD or SMDR inspector searches its phone records for, as both hand the texts
    /// of their date list to FormatDatesForPhoneRecordSearch.
    /// </summary>
    public class PhoneRecordSearchDatesTests
    {
        [Fact]
        public void Listed_dates_are_read_month_first_whatever_the_culture_and_unreadable_ones_are_dropped()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("nl-NL");

                DateTime[] dates = InspectorsShared.Utilities.FormatDatesForPhoneRecordSearch(
                    new List<string> { "3/4/2026", "not a date", "12/31/2025" });

                Assert.Equal(new[] { new DateTime(2026, 3, 4), new DateTime(2025, 12, 31) }, dates);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
