/*
 * Returns part of the attribute value, selected by a required start index and an optional length.
 * The value is left unchanged when the start lies outside it.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class SubstringFormatter2 : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | substring(index[, length])]' desc='Returns a substring of the attribute value; starts at the index specified by the parameter.'>" +
            "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +

            "<input name='index' desc='The index at which the substring starts.' required='true' />" +
            "<input name='length' desc='The length of characters from the start index. A substring to the end of the string is returned if length is not specified.'/>" +

            "<output desc='The substring.'/>" +
            "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            if (_params.Length < 1)
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), "You must set one parameter.");

            // The start falls back to 0 and the length to -1 through FormatterHelpers.R; -1 or any
            // other negative length means to the end of the string.
            int Start = FormatterHelpers.R(_params[0], 0);
            int Length = _params.Length > 1 ? FormatterHelpers.R(_params[1], -1) : -1;

            // A negative start, or one at or past the end, returns str unchanged, as with start 6
            // on "abcdef".
            if (Start >= 0 && str.Length > Start) {
                if (Length < 0) {
                    str = StringHelper.vt(str, Start);
                } else {
                    // Length becomes an end position capped at the string length: on "abcdef",
                    // start 2 with length 3 passes 5 to Y, while length 10 passes 6.
                    Length = System.Math.Min(str.Length, Start + Length);
                    str = StringHelper.Y(str, Start, Length);
                }
            }
            return (str);
        }
    }
}
