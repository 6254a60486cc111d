/*
 * Lowercases the attribute value, using the invariant culture when the current thread culture is
 * Turkish.
 */
using System;
using System.Globalization;
using System.Threading;
using MelmeTro;

namespace RssFormatters {
    internal class ToLowerFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                "<rsb:info title='[rss:attr | tolower()]' desc='Returns the string represented by the attribute value with all characters converted to lowercase.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<output desc='A lowercase version of the attribute value.'/>" +
                "</rsb:info>";
            return (rss);
        }
        public override string Format(string str, string[] _params) {
            string formatted;

            // Under tr-TR, culture-aware ToLower turns 'I' into a dotless 'ı', while the invariant
            // rules give 'i', so "TITLE" becomes "title" rather than "tıtle". A new CultureInfo is
            // built on every call for this comparison.
            if (Thread.CurrentThread.CurrentCulture.Equals(new CultureInfo("tr-TR")))
                formatted = str.ToLowerInvariant();
            else
                formatted = str.ToLower();

            return (formatted);
        }
    }
}
