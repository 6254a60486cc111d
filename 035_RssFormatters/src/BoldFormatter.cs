/*
 * Wraps the attribute value in an HTML b element. Info() returns the rsb:info XML that describes
 * the formatter under the HTML prefix.
 */
using MelmeTro;

namespace RssFormatters {
    internal class BoldFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                    "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Renders the text represented by the attribute value in bold typeface.'>" +
                    "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
                    "<output desc='The text rendered in bold typeface.' /></rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            // The value is inserted as given and parameters are ignored, so "x" becomes
            // "<b>x</b>".
            string formatted =
                "<b>" + str + "</b>";
            return (formatted);
        }
    }
}
