/*
 * Binding converter that yields the runtime Type of the bound value, or null for a null value; it
 * works in one direction only.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;

namespace YourSiteExplorer.StartPage.WPFControls
{
    public class DataTypeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null ? null : value.GetType();
        }

        /// <summary>
        /// Only the forward direction is supported, so a TwoWay binding using this converter throws
        /// here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
