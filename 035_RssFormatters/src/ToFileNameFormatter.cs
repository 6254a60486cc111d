/*
 * Turns the attribute value into a lowercase file name. Null stays null, and a name made only of
 * dots becomes underscores. A value longer than 255 characters goes through StringHelper.Y(s, 0,
 * 255), and each of nine reserved characters becomes an underscore.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class ToFileNameFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | tofilename()]' desc='Converts the attribute value to a valid file name (replaces invalid characters with _).'>" +
            "<ns prefix='Path'           name=http://www.rssbus.com/formatters/path />" +
            "<output desc='A valid file name.'/>" +
            "</rsb:info>";
            return (rss);
        }

        public override string Format(string str, string[] _params) {
            string s = str;
            char[] chars = new char[] { '"', ':', '/', '*', '<', '>', '?', '\\', '|' };

            if (s == null)
                return (null);

            // This check also catches the empty string, which returns "" because the loop runs
            // zero times; "..." becomes "___".
            if (s.Replace(".", "") == "") {
                string result1 = "";
                for (int i = 0; i < s.Length; i++)
                    result1 += '_';

                return (result1);
            }

            if (s.Length > 255) {
                s = StringHelper.Y(s, 0, 255);
            }

            String result = "";
            int count = 0;

            // The inner loop leaves count equal to chars.Length only when no reserved character
            // matched, so "Report:Q1?.TXT" gives "report_q1_.txt".
            for (int i = 0; i < s.Length; i++) {
                for (count = 0; count < chars.Length; count++) {
                    if (s[i] == chars[count])
                        break;
                }
                if (count != chars.Length)
                    result += "_";
                else
                    result += s[i];
            }
            return (result.ToLower());
        }
    }
}
