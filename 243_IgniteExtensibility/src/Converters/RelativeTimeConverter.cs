/*
 * Turns a DateTime, measured against the local clock, or a TimeSpan into a short "time ago"
 * string, using resource formats in fixed bands from now up to two weeks; DateTime.MinValue,
 * DateTime.MaxValue, a zero TimeSpan and any other input type give "-".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    using Ignite.Extensibility.Properties;
    /// <summary>
    /// DateTime to a relative, abbreviated amount of time from DateTime.Now, e.g., "2m ago".
    /// </summary>
    public class RelativeTimeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TimeSpan delta = TimeSpan.Zero;

            if (value is DateTime)
            {
                DateTime dateTime = (DateTime)value;
                // A future date gives a negative delta, which falls into the first band below and
                // shows as now.
                delta = DateTime.Now - dateTime;

                if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
                    return "-";
            }
            else if (value is TimeSpan)
            {
                delta = (TimeSpan)value;
                if (delta == TimeSpan.Zero)
                    return "-";
            }
            else
                return "-";

            // The bands are tested in order, so each one covers only what the earlier ones left;
            // bounds mix inclusive and exclusive, so exactly 60 minutes shows as 60 minutes, not 1
            // hour.
            if (delta <= TimeSpan.FromSeconds(1))
                return Resources.Now;
            else if (delta <= TimeSpan.FromMinutes(1))
            {
                int numSeconds = (int)delta.TotalSeconds;
                return String.Format(Resources.SecondsAgo, numSeconds);
            }
            else if (delta <= TimeSpan.FromMinutes(60))
            {
                // Counts are truncated toward zero, so 90 seconds falls in this band and shows 1
                // minute.
                int numMinutes = (int)delta.TotalMinutes;
                return String.Format(Resources.MinutesAgo, numMinutes);
            }
            else if (delta < TimeSpan.FromHours(24))
            {
                int numHours = (int)delta.TotalHours;
                return String.Format(Resources.HoursAgo, numHours);
            }
            else if (delta < TimeSpan.FromDays(7))
            {
                int numDays = (int)delta.TotalDays;
                return String.Format(Resources.DaysAgo, numDays);
            }
            else if (delta <= TimeSpan.FromDays(14))
            {
                // Whole weeks by truncation: 7 to just under 14 days gives 1, and exactly 14 days
                // gives 2.
                int numWeeks = (int)(delta.TotalDays / 7.0);
                return String.Format(Resources.WeeksAgo, numWeeks);
            }
            // Anything past 14 days returns TimeSpan.Zero.
            return TimeSpan.Zero;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
