/*
 * Reads a date from the attribute value and returns its weekday as a number string. The optional
 * first parameter is passed along as the input format, and any failure is rethrown as an
 * RSBException labelled with FormatterHelpers.GD(this).
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class DayOfWeekFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([inputformat])]' desc='Returns the day of the week as an integer where Monday is 0 and Sunday is 6.'>" +
                "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
                "<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
                "<output desc='The day of the week as an integer.' /></rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            try {
                string input = null;
                // Null or empty parameters leave the input format null.
                if (_params != null && _params.Length > 0)
                    input = _params[0];

                DateFormatter d = FormatterHelpers.x(str, DateFormatter.n(), input);
                // Shifts d.B() down by one and wraps the negative case around: a B() result of 0
                // becomes 6, 1 becomes 0, and 6 becomes 5.
                int dow = d.B() - 1;
                if (dow < 0)
                    dow = 6;

                return (FormatterHelpers.VB(dow));
            } catch (Exception e) {
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(e));
            }
        }
    }
}
