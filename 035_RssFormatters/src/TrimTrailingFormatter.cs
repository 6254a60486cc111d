/*
 * Passes the attribute value to FormatterHelpers.Gr and returns its result, ignoring parameters.
 * Info() describes the formatter as trimming trailing white space.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class TrimTrailingFormatter : FormatterBase, RSBFormatter {
        internal static char[] WhitespaceChars;

        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Trims trailing white space from an attribute.'>" +
            "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
            "<output desc='The trimmed string.'/>" +
            "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            String result = FormatterHelpers.Gr(str);
            return (result);
        }
    }
}
