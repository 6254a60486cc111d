/*
 * Formats a TimeSpan as a compact clock-style string whose fields grow with its length: minutes
 * and seconds under an hour, hours under a day, and a leading days field beyond that. Two flags,
 * backed by dependency properties so they can be bound in XAML, drop the seconds field, or the
 * minutes and seconds fields, from the longer forms.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Converts a TimeSpan value into a smaller, easier to read time representation.
    /// </summary>
    public class SmartTimeConverter : DependencyObject, IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Defaults to false, which keeps seconds in every form.
        /// </summary>
        public static readonly DependencyProperty ExcludeSecondsOverOneHourProperty =
            DependencyProperty.Register("ExcludeSecondsOverOneHour", typeof(Boolean), typeof(SmartTimeConverter),
            new PropertyMetadata(false));

        public static readonly DependencyProperty ExcludeMinutesOverOneDayProperty =
            DependencyProperty.Register("ExcludeMinutesOverOneDay", typeof(Boolean), typeof(SmartTimeConverter),
            new PropertyMetadata(false));

        public Boolean ExcludeSecondsOverOneHour
        {
            get
            {
                return (Boolean)this.GetValue(ExcludeSecondsOverOneHourProperty);
            }
            set
            {
                this.SetValue(ExcludeSecondsOverOneHourProperty, value);
            }
        }

        public Boolean ExcludeMinutesOverOneDay
        {
            get
            {
                return (Boolean)this.GetValue(ExcludeMinutesOverOneDayProperty);
            }
            set
            {
                this.SetValue(ExcludeMinutesOverOneDayProperty, value);
            }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TimeSpan ts = (TimeSpan)value;

            // Zero and negative durations both show "-".
            if (ts == TimeSpan.Zero)
                return "-";

            if (ts < TimeSpan.Zero)
                return "-";

            // Under an hour only the minute and second parts show, e.g. 5 min 7 s gives "05:07".
            if (ts.TotalMinutes < 60d)
                return ts.ToString(@"mm\:ss");

            // hh is the hours part, so 1 h 2 min 3 s gives "01:02:03", or "01:02" with
            // ExcludeSecondsOverOneHour.
            if (ts.TotalHours < 24d)
                return this.ExcludeSecondsOverOneHour ? ts.ToString(@"hh\:mm") :
                ts.ToString(@"hh\:mm\:ss");

            // The test is strictly greater, so exactly 24 hours goes to the else and gives
            // "01:00:00:00", or "01:00:00" with ExcludeSecondsOverOneHour, even when
            // ExcludeMinutesOverOneDay is set.
            if (ts.TotalHours > 24d && this.ExcludeMinutesOverOneDay)
                return ts.ToString(@"dd\:hh");

            else
                return this.ExcludeSecondsOverOneHour ? ts.ToString(@"dd\:hh\:mm") :
                    ts.ToString(@"dd\:hh\:mm\:ss");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
