/*
 * Binding converter that reports whether a value counts as empty: true for null or an empty
 * string, and false for anything else, including whitespace-only strings.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;

namespace YourSiteExplorer.StartPage.WPFControls
{
    [ValueConversion(typeof(object), typeof(Boolean))]
    public class IsNullConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is neither null nor a string keeps this default of false.
            bool lResult = false;

            if (value == null)
                lResult = true;
            else if (value is string)
                lResult = string.IsNullOrEmpty(value as string);

            return lResult;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; converting back throws.
            throw new NotSupportedException();
        }

        #endregion
    }

}
