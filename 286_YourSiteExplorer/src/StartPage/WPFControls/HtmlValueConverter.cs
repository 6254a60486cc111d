/*
 * One-way binding converter that turns the bound value's string form into display text by
 * replacing break tags, both escaped and literal, with Environment.NewLine.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;

namespace YourSiteExplorer.StartPage.WPFControls
{
    /// <summary>
    /// Replaces HTML line breaks with their normal line break character accessed by Environment.NewLine
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class HtmlValueConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null stays null. Matching is exact, so "a<br/>b" becomes two lines, while "<br />"
            // or "<BR/>" is left as is.
            if (value != null)
                return value.ToString().
                    Replace(@"&lt;br/&gt;", System.Environment.NewLine).
                    Replace(@"<br/>", System.Environment.NewLine);
            else
                return null;
        }

        /// <summary>
        /// Unlike IsNullConverter and DataTypeConverter, converting back does not throw; it returns
        /// null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
