/*
 * Strips tag-like spans from the attribute value. It repeatedly finds the first '<' and the next
 * '>' after it, then rebuilds the string around that span. Info() supplies the rsb:info
 * description.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class StripHtmlFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Returns the string with any HTML markup removed.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +

                "<output desc='Returns the original string with any HTML markup removed.'/>" +
                "</rsb:info>";

            return (rss);
        }
        public override string Format(string str, string[] _params) {
            string result = str;

            // Empty input is returned as is.
            if (str.Length > 0) {
                str = str.Trim();

                int index = result.IndexOf('<');
                int end = index >= 0 ? result.IndexOf('>', index) : -1;

                // Each pass rebuilds result from StringHelper.Y over the text before index and
                // StringHelper.vt from end + 1, then searches again from the start. The loop stops
                // once no '<' remains or no '>' follows it, so "a<b" stays "a<b".
                while (index >= 0 && end > 0 && end > index) {
                    result = StringHelper.Y(result, 0, index) + 
                                StringHelper.vt(result, end + 1);

                    index = result.IndexOf('<');
                    end = index >= 0 ? result.IndexOf('>', index) : -1;
                }
            }
            return result;
        }
    }
}
