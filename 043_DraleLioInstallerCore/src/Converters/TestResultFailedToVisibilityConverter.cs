/*
 * Shows an element only when a test result equals Failure, and collapses it otherwise. The value
 * is converted to a string and parsed as a TestResult name (ignoring case is not requested), so
 * either the enum or its exact name works; a null value or an unknown name throws.
 */
using DraleLio.Installer.Core.Data;
using System;
using System.Windows.Data;
using System.Windows;

namespace DraleLio.Installer.Core.Converters
{
    public class TestResultFailedToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((TestResult)Enum.Parse(typeof(TestResult), value.ToString())) == TestResult.Failure ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
