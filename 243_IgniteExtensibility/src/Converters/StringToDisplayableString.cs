/*
 * Reflows text into short lines: newlines become spaces, then words are packed greedily, with a
 * new line started before any word that would push the line past seven characters.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Converts strings into displayable strings.
    /// </summary>
    public class StringToDisplayableString : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            string str = (string)value;
            if (str.Contains(Environment.NewLine))  //Remove manual newlines
                str = str.Replace(Environment.NewLine, " ");

            StringBuilder sb = new StringBuilder();
            string[] strings = str.Split(' ');
            int counter = 0;
            foreach (var s in strings)
            {
                // counter holds each word plus its trailing space; "Agent Ready" puts "Agent " (6)
                // on one line, and 6 + 5 > 7 breaks before "Ready". A word longer than seven stays
                // whole on its own line.
                if (counter + s.Length > 7)
                {
                    sb.Append(Environment.NewLine);
                    counter = 0;
                }
                sb.Append(s + " ");
                counter += s.Length + 1;
            }

            // Drops the newline put in front when the first word alone is over the limit, then
            // trailing spaces.
            return sb.ToString().TrimStart(Environment.NewLine.ToCharArray()).Trim();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
