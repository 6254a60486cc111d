using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Converts a DateTime value into a smaller, "smarter" representation if applicable, e.g., 5/5/2010 becomes May 5.
    /// </summary>
    public class SmartDateConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Weeks below start on Monday, and week 1 is the first with at least four days in the new
        /// year.
        /// </summary>
        private System.Globalization.GregorianCalendar mCal = new System.Globalization.GregorianCalendar(System.Globalization.GregorianCalendarTypes.Localized);

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A non-DateTime value throws here and ends up as "-" via the catch.
                DateTime dt = (DateTime)value;
                DateTime now = DateTime.Now;

                if (dt == DateTime.MinValue || dt == DateTime.MaxValue)
                    return "-";

                //If datetime is same day, return the time
                if ((now.Day == dt.Day) && (now.Month == dt.Month) && (now.Year == dt.Year))
                    return dt.ToString("t");

                //Otherwise if datetime is same week, return abbreviated day of week and the time
                int thisWeek = mCal.GetWeekOfYear(now, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                // The two week numbers are compared together with the distance in days between the dates.
                int otherWeek = mCal.GetWeekOfYear(dt, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                if (thisWeek == otherWeek && Math.Abs((now - dt).TotalDays) < 7)
                    return dt.ToString("ddd") + ", " + dt.ToString("t");

                //Otherwise, if datetime is the same year, return: "MMM d" (Dec 25, Aug 12 etc.)
                if (now.Year == dt.Year)
                    return dt.ToString("MMM d");

                //Otherwise, fallback to the short date.
                return dt.ToString("d");

            }
            catch (Exception ex)
            {
                // Any failure is logged and shown as "-".
                Logger.Log(this, Level.Exception, "Error converting date, returning '-': {0}", ex);
                return "-";
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
