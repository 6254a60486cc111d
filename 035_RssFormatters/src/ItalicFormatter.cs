/*
 * Wraps the attribute value in an HTML i element. Info() returns the rsb:info XML description
 * under the HTML prefix.
 */
using MelmeTro;

namespace RssFormatters {
    internal class ItalicFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                    "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Renderes the text represented by the attribute value in italics.'>" +
                    "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" +
                    "<output desc='The text rendered in italic typeface.' /></rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            // The value is inserted as given and parameters are ignored, so "x" becomes
            // "<i>x</i>".
            string formatted =
                "<i>" + str + "</i>";
            return (formatted);
        }
    }
}
