/*
 * Converts between bool and Visibility in either direction, choosing the direction from
 * targetType. ConvertBack simply calls Convert, because the target type already decides which way
 * to convert. Unsupported target types or mismatched values return null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.ValueConverters
{
    public class VisibilityConverter : IValueConverter
    {
        public VisibilityConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(bool))
            {
                if (value is System.Windows.Visibility)
                {
                    // Only Visible maps to true. Hidden and Collapsed both map to false.
                    return ((System.Windows.Visibility)value == System.Windows.Visibility.Visible) ? true : false;
                }
                else return null;
            }
            else if (targetType == typeof(System.Windows.Visibility))
            {
                if (value is bool)
                {
                    // False maps to Collapsed, never to Hidden.
                    return ((bool)value) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                }
                else return null;
            }
            else return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
