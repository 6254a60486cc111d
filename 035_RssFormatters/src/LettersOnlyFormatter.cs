/*
 * Filters a string down to its ASCII letters, dropping digits, punctuation, white space and any
 * non-ASCII characters. Info() supplies the rsb:info description.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class LettersOnlyFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Returns only the letters in a string.'>" +
            "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
            "<output desc='A string of letters.'/>" +
            "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            String result = "";
            char[] chars = str.ToCharArray();
            for (int i = 0; i < chars.Length; i++) {
                char c = chars[i];
                // For example, "R2-D2 é" gives "RD", and an input with no ASCII letters gives "".
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')) {
                    result += c;
                }
            }
            return (result);
        }
    }
}
