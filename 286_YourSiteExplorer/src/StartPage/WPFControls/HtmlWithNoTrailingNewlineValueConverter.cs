/*
 * Does the same break-tag-to-NewLine conversion as HtmlValueConverter, then trims a single
 * trailing NewLine so that text ending in a break doesn't render an empty last line.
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
    public class HtmlWithNoTrailingNewlineValueConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                var lResult = value.ToString().
                    Replace(@"&lt;br/&gt;", System.Environment.NewLine).
                    Replace(@"<br/>", System.Environment.NewLine);

                // Only one trailing break is cut: "a<br/>b<br/>" gives "a", NewLine, "b", but
                // "a<br/><br/>" keeps one NewLine after "a".
                if (lResult.EndsWith(Environment.NewLine))
                    lResult = lResult.Substring(0, lResult.LastIndexOf(Environment.NewLine));
                return lResult;
            }
            else
                return null;
        }

        /// <summary>
        /// Converting back returns null instead of throwing.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
