/*
 * Chooses the brush for a test result: white while checking, and for failure, success and warning
 * the application's matching named brush resource, or plain red, green or yellow when that
 * resource is absent. Values that are not a TestResult, and results not listed, get black.
 */
using System;
using DraleLio.Installer.Core.Data;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;

namespace DraleLio.Installer.Core.Converters
{
    public class TestResultToColourConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is TestResult)
            {
                switch ((TestResult)value)
                {
                    case TestResult.Checking:
                        return Brushes.White;
                    case TestResult.Failure:
                        // TryFindResource returns null when the key is not found, so ?? supplies
                        // the fallback brush.
                        return Application.Current.TryFindResource("ElderixRed") ?? Brushes.Red;
                    case TestResult.Success:
                        return Application.Current.TryFindResource("ElderixGreen") ?? Brushes.Green;
                    case TestResult.Warning:
                        return Application.Current.TryFindResource("ElderixYellow") ?? Brushes.Yellow;
                }
            }
            return Brushes.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
