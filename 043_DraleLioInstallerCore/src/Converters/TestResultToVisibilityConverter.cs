/*
 * Makes an element visible only while a test result is Checking. Any other result, or a value that
 * is not a TestResult, collapses it so it takes no layout space. ConvertBack throws.
 */
using System;
using DraleLio.Installer.Core.Data;
using System.Windows.Data;
using System.Windows;

namespace DraleLio.Installer.Core.Converters
{
    public class TestResultToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is TestResult && (TestResult)value == TestResult.Checking)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
