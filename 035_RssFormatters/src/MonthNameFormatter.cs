/*
 * Maps a month number in the attribute value to its English month name, and returns the value
 * unchanged when the number is out of range.
 */
using MelmeTro;

namespace RssFormatters {
    internal class MonthNameFormatter : FormatterBase, RSBFormatter {
        public string Info() {
            string rss =
                        "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' desc='Returns the name of the month for the numeric value specified by the attribute value.'>" +
                        "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
                        "<output desc='The name of the month.' />" +

                        "</rsb:info>";

            return (rss);
        }
        public override string Format(string str, string[] _params) {
            string[] months = {"January", "February", "March", "April",
        "May", "June", "July", "August", "September", "October",
        "November", "December"};

            // The result of FormatterHelpers.R(str, 0) is shifted to a zero-based index, so a
            // result of 3 selects months[2], "March".
            int result = FormatterHelpers.R(str, 0);
            result--;

            // A result of 0 or below, or of 13 or more, falls outside the table, so str comes back
            // as given.
            if (result < 0 || result >= months.Length)
                return (str);
                
            return (months[result]);
        }
    }
}
