/*
 * Extracts the month number, 1 to 12, from a date string. An optional first parameter names the
 * input format. Any failure along the way is reported as an RSBException carrying the formatter's
 * name.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class MonthFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "()]' " +
                "desc='Returns the month component of the date represented by the attribute value expressed as a value between 1 and 12.'>" +
                "<ns prefix='Date'           name=http://www.rssbus.com/formatters/date />" +
                "<input name='inputformat' desc='The input format specifier. Default is autodetected.'>" +
                "<output desc='The number representation of the month of the year.'/>" +
                "</rsb:info>";
            return info;
        }

        public override String Format(String date, String[] parameters)
        {
            try
            {
                string informat = null;
                // With no parameters, informat stays null and is passed on as null together with
                // the raw date and DateFormatter.n().
                if (parameters != null && parameters.Length > 0)
                {
                    informat = parameters[0];
                }

                DateFormatter dv = FormatterHelpers.x(date, DateFormatter.n(), informat);

                String result = FormatterHelpers.VB(dv.E());

                return result;
            }
            catch (Exception e)
            {
                // Every exception raised inside the try block, from conversion or from formatting,
                // is rethrown as one RSBException type, with its text taken from
                // FormatterHelpers.Gk.
                throw new RSBException(FormatterHelpers.GD(this), FormatterHelpers.Gk(e));
            }
        }
    }
}
