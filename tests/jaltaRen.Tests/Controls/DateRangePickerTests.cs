using System.Globalization;
using System.Threading;
using jaltaRen.CustomControls;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    /// <summary>
    /// 201's date picker, as the schedule condition editor (286) uses it: the stored date text is shown
    /// with SelectDate and written back with GetDateAsString; a date without a year is one that recurs
    /// every year.
    /// </summary>
    public class DateRangePickerTests
    {
        [Theory]
        [InlineData("March 05", true)]
        [InlineData("Thursday, March 5, 2026", false)]
        public void A_stored_date_comes_back_as_the_same_text_with_its_recurrence(string storedDate, bool everyYear)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                using (var picker = new DateRangePicker(false))
                {
                    picker.SelectDate(storedDate);

                    Assert.Equal(everyYear, picker.IsEveryYear);
                    Assert.Single(picker.BoldedDates);
                    Assert.Equal(storedDate, picker.GetDateAsString(picker.BoldedDates[0]));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
