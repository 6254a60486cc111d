/*
 * Reads a date, converts it to UTC and formats it. The first parameter is the output format and
 * the second the input format. Exceptions come back as an RSBException labelled with
 * FormatterHelpers.GD(this).
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class ToUtcFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | toutc([outputformat][, inputformat])]' desc='Returns the date specified by attribute value converted to UTC and formatted as specified by the outputformat parameter if one was provided.'>" +
            "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
            "<input name='outputformat' desc='The format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern), g (general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T (long time pattern), file (windows file time), " +
                    "'MM/dd/yy', etc.' default=' ' />" +

            "<output desc='The date converted to UTC and formatted as specified.'/></rsb:info>";

            return (rss);
        }
        public override string Format(string str, string[] _params) {
            try {
                string output = null, input = null;
                if (_params != null) {
                    if (_params.Length > 0)
                        output = _params[0];
                    if (_params.Length > 1)
                        input = _params[1];
                    // When FormatterHelpers.Ve(output) holds, output takes the input format's
                    // value; with null parameters both stay null.
                    if (FormatterHelpers.Ve(output))
                        output = input;
                }

                // FormatterHelpers.x receives str, DateFormatter.n() and the input format. The
                // resulting d is rendered by d.I with true as its second argument, the same call
                // UtcNowFormatter makes.
                DateFormatter d = FormatterHelpers.x(str, DateFormatter.n(), input);
                string result = d.I(output, true);
                return result;
            } catch (Exception e) {
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(e));
            }
        }
    }
}
