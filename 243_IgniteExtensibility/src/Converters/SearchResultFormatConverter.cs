using Ignite.Extensibility.UI;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xml;

namespace Ignite.Extensibility.Converters
{
    /// <summary>
    /// Uses a search term to highlight matches within given text.
    /// </summary>
    [ValueConversion(typeof(string), typeof(object))]
    public sealed class SearchResultFormatConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        private static string endTag = "</TextBlock>";

        //Default TextBlock to begin
        private static string startTagDefault = "<TextBlock xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" TextWrapping=\"Wrap\">";

        /// <summary>
        /// Returns a TextBlock parsed from XAML with each match wrapped in a highlighted Run, or
        /// null when the text is empty.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            //values[0] is the original text value; values[1] is the term to use for highlighting
            string responseString = values[0] as string;
            // The term and the text element are optional bindings, so a shorter values array is
            // accepted.
            string term = values.Count() > 1 ? values[1] as string : null;
            ISearchTextElement textElement = values.Count() > 2 ? values[2] as ISearchTextElement : null;

            if (String.IsNullOrEmpty(responseString))
                return null;

            //Terms with wildcard characters are not highlighted.
            if (!String.IsNullOrEmpty(term) && !term.Contains('.') && !term.Contains('*'))
            {
                //Mark each instance of the term (to be replaced)
                var matches = (Regex.Matches(responseString, Regex.Escape(term), RegexOptions.IgnoreCase)).OfType<Capture>();
                // Inserting from the last match backward keeps earlier match indices valid. The
                // end marker goes in first so this match's own index stays correct.
                foreach (var match in matches.Reverse())
                {
                    responseString = responseString.Insert(match.Index + match.Length, "|~E~|");
                    responseString = responseString.Insert(match.Index, "|~S~|");
                }
            }

            //Escape everything else that's tricky for XML..
            //SecurityElement.Escape takes care of it.
            responseString = SecurityElement.Escape(responseString);
            // Markers are swapped for tags only after escaping; otherwise the Run tags themselves
            // would be escaped into text.
            responseString = responseString.Replace("|~S~|", "<Run Style=\"{DynamicResource SearchTermHighlight}\">");
            responseString = responseString.Replace("|~E~|", "</Run>");

            string startTag = "";
            // The element may supply its own opening TextBlock tag; it must be a single open tag
            // that endTag closes. Empty falls back to the default.
            if (textElement != null)
                startTag = textElement.PrepareTextBlockXaml();

            if (String.IsNullOrEmpty(startTag))
                startTag = startTagDefault;

            // The combined string must be well-formed XML for XamlReader to load it.
            using (StringReader stringReader = new StringReader(startTag + responseString + endTag))
            {
                using (XmlReader xmlReader = XmlReader.Create(stringReader))
                {
                    return XamlReader.Load(xmlReader);
                }
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
