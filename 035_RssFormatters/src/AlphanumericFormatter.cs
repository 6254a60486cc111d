/*
 * Filters a string down to its ASCII letters and digits. Info() returns the rsb:info XML that
 * describes this formatter, with its title built from FormatterHelpers.GD(this).
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class AlphanumericFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Returns only the alphanumeric characters in a string.'>" +
            "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
            "<output desc='An alphanumeric string.'/>" +
            "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            String result = "";
            char[] chars = str.ToCharArray();
            for (int i = 0; i < chars.Length; i++) {
                char c = chars[i];
                // Only the ASCII ranges pass, so accented or other non-ASCII letters and digits
                // are dropped: "a-1 É2" gives "a12", and an empty input gives "".
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')
                    || (c >= '0' && c <= '9')) {
                    result += c;
                }
            }
            return (result);
        }
    }
}
