/*
 * Turns a run-together name into spaced words by putting a space before each uppercase letter, and
 * ConvertBack removes the spaces again.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Converts a property's name into a display-ready representation (with spaces between words), for example:
    /// "ConcurrentCalls" becomes "Concurrent Calls".
    /// </summary>
    public class PropertyNameToDisplayNameConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            String responseString = (String)value;

            if (String.IsNullOrEmpty(responseString))
                return "";

            // Each capital becomes a space plus itself, and TrimStart drops the space a leading
            // capital adds, so "ConcurrentCalls" gives "Concurrent Calls" and a run of capitals
            // such as "ID" gives "I D".
            return String.Concat(responseString.Select(x => Char.IsUpper(x) ?
                " " + x : x.ToString())).TrimStart(' ');
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            String responseString = (String)value;

            if (String.IsNullOrEmpty(responseString))
                return "";

            // Every space is removed, including spaces that were in the text before Convert.
            return responseString.Replace(" ", "");
        }

        #endregion
    }
}
