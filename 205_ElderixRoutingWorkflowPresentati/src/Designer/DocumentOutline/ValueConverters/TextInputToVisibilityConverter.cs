/*
 * Turns two bound booleans into a visibility: collapsed when the second is true or the first is
 * false, and visible otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.DocumentOutline.ValueConverters
{
    /// <summary>
    /// Used to convert values from text field visisbilities.
    /// </summary>
    public class TextInputToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any input that is not a bool, such as an unset binding value, skips this check and
            // yields Visible.
            if(values[0] is bool && values[1] is bool)
            {
                // This holds "text is not empty", not focus.
                bool hasText = !(bool)values[0];
                if((bool)values[1] || hasText)
                {
                    return Visibility.Collapsed;
                }
            }
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
