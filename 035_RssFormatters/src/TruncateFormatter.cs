/*
 * Shortens the attribute value to the count given by the first, required parameter, leaving
 * shorter values alone.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class TruncateFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | truncate(count)]' desc='Truncates the attribute value to the number of characters specified by the parameter.'>" +
            "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
            "<input name='count' desc='The number of characters in the resulting string.' required='true' />" +
            "<output desc='The truncated string.'/>" +
            "</rsb:info>";
            return (rss);
        }

        public override string Format(string str, string[] _params) {
            if (_params.Length < 1)
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), "You must set one parameter.");

            // FormatterHelpers.R is given a fallback of 1 here.
            int Length = FormatterHelpers.R(_params[0], 1);

            // A negative count, or a value no longer than the count, returns str unchanged.
            // "abcdef" with count 3 passes (str, 0, 3) to StringHelper.Y.
            if (Length >= 0 && str.Length > Length) {
                str = StringHelper.Y(str, 0, Length);
            }
            return (str);
        }
    }
}
