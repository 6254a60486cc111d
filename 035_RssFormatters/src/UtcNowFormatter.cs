/*
 * Ignores the attribute value and returns the current moment through DateFormatter.n().I, with the
 * optional first parameter as the output format. Unlike most of the formatters, it derives from
 * ContextFormatterBase.
 */
using System;
using MelmeTro;

namespace RssFormatters {

    internal class UtcNowFormatter : ContextFormatterBase, RSBFormatter {
        public string Info() {
            // The title lowercases the result of FormatterHelpers.GD(this) before inserting it.
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this).ToLower() + "([outputformat])]' desc='Returns the current system UTC date and time.'>" +
            "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +

            "<input name='outputformat' desc='The format specifier. Valid specifiers include d (short date pattern), D (long date pattern), f (long date/short time pattern), F (long date/time pattern),  g(general short date/time pattern), G (general short date/long time pattern), r or R (RFC1123 pattern), s (sortable date/time pattern), t (short time pattern), T (long time pattern), file (windows file time), " +
                        "'MM/dd/yy', etc.' default=' ' />" +

            "<output desc='Current date and time expressed as (UTCCoordinated Universal Time ).'/>" +

            "</rsb:info>";

            return (rss);
        }

        public override string Format(string str, string[] _params) {
            // With no parameters the format argument is null; the true argument matches the call
            // ToUtcFormatter makes on a parsed date.
            string result = DateFormatter.n().I(_params != null && _params.Length > 0 ? _params[0] : null, true);
            return (result);
        }
    }
}
