/*
 * Reads a date from the attribute value, with the optional first parameter as the input format,
 * and returns FormatterHelpers.VB applied to d.x(). Exceptions are rethrown as an RSBException
 * labelled with FormatterHelpers.GD(this).
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class YearFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Returns the year component of the date represented by the attribute value.'>" +
            "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
            "<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
            "<output desc='The year.'/>" +
            "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            try {
                string input = null;
                // Null or empty parameters leave the input format null.
                if (_params != null && _params.Length > 0)
                    input = _params[0];

                DateFormatter d = FormatterHelpers.x(str, DateFormatter.n(), input);

                return (FormatterHelpers.VB(d.x()));
            } catch (Exception e) {
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(e));
            }
        }
    }
}
