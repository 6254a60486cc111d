using System;
using System.Globalization;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    /// <summary>
    /// Shows a time span as hours, minutes and seconds, and parses that same form back.
    /// </summary>
    [ValueConversion(typeof(TimeSpan), typeof(String))]
    public class TimeSpanToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If parsing fails or the value is null, the result stays zero.
            TimeSpan ret = TimeSpan.Zero;

            if( value != null )
                TimeSpan.TryParse(value.ToString(), culture, out ret);
            
            // Days are shown only when present, as in 1.02:03:04.
            return ret.Days != 0 ? ret.ToString(@"d\.hh\:mm\:ss") : ret.ToString(@"hh\:mm\:ss");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Uses the current culture rather than the binding culture, and throws on text not in
            // this form.
            return TimeSpan.ParseExact(value.ToString(), new[] { @"hh\:mm\:ss", @"d\.hh\:mm\:ss" }, CultureInfo.CurrentCulture);
        }
    }
}
