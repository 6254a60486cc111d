/*
 * Reads a date from the attribute value, with the optional first parameter as the input format. It
 * formats the date with the "file" specifier, which the other date formatters' Info strings list
 * as windows file time. Failures are rethrown as an RSBException labelled with
 * FormatterHelpers.GD(this).
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class ToFileTimeFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                        "<rsb:info title='[rss:attr | tofiletime([inputformat])]' desc='Converts a valid datetime to a valid file-time value.'>" +
                        "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
                        "<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
                        "<output desc='The datetime string converted to a valid file-time string.'/>" +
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
                string result = d.m("file");
                return result;
            } catch (Exception e) {
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(e));
            }
        }
    }
}
