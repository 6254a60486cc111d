/*
 * Turns a Boolean binding value into the text On or Off for display; any value that is not a bool,
 * including null, shows Off. ConvertBack is not supported and throws.
 */
using System;
using System.Windows.Data;

namespace DraleLio.Installer.Core.Converters
{
    public class BooleanToOnOffConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                return ((bool)value) ? "On" : "Off";
            }

            return "Off";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
