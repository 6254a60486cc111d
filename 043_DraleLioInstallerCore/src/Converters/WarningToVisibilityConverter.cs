/*
 * Shows an element only for a Warning severity. Any other severity or value sets it to Hidden,
 * which, unlike Collapsed, still reserves its layout space. ConvertBack throws.
 */
using System;
using DraleLio.Installer.Core.Data;
using System.Windows.Data;
using System.Windows;

namespace DraleLio.Installer.Core.Converters
{
    public class WarningToVisibilityConverter : IValueConverter
    {
        public object Convert(object value,Type targetType,object parameter,System.Globalization.CultureInfo culture)
        {
            if (value is ErrorSeverity && ((ErrorSeverity)value) == ErrorSeverity.Warning)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Hidden;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
