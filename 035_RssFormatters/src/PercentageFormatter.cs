/*
 * Formats the numeric attribute value as a percentage using en-US conventions. The number of
 * decimal places comes from the first parameter and is 2 by default.
 */
using MelmeTro;
using System;
using System.Globalization;

namespace RssFormatters
{
    class PercentageFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | percentage([count])]' " +
                "desc='Returns the numeric value formatted as a percentage.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='count' desc='Indicates how many places to the right of the decimal are displayed.' default='2'/>" +
                "<output desc='The original value formated as a percentage.'/>" +
                "</rsb:info>";

            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            int count = 2;
            if (parameters != null && parameters.Length > 0)
            {
                count = FormatterHelpers.R(parameters[0], 2);
            }

            double d = FormatterHelpers.E(val, 0);

            // A new en-US culture with user overrides turned off gives fixed symbols whatever the
            // machine's settings are. Because it is a fresh instance, its NumberFormat can be
            // changed without touching shared culture data.
            CultureInfo ci = new CultureInfo("en-US", false);
            NumberFormatInfo nfi = ci.NumberFormat;
            // A negative count leaves the culture's own default number of decimals in place.
            if (count >= 0)
            {
                nfi.PercentDecimalDigits = count;
            }

            // The 'P' format multiplies by 100, so 0.1234 with a count of 1 shows 12.3 followed by
            // the percent sign.
            String formattedNumber = d.ToString("P", nfi);

            return formattedNumber;
        }
    }
}
