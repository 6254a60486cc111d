/*
 * Rounds the numeric attribute value to the number of decimal places in the first parameter, 2 by
 * default. It scales by a power of ten, rounds to a whole number and scales back.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class RoundFormatter : FormatterBase, RSBFormatter
    {
        internal static byte[] CachedBytes;

        public String Info()
		{
			String info =
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([value])]' " +
                "desc='Returns the numeric attribute value rounded to the number of decimal places specified by the parameter.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<input name='value' desc='Number of decimal places.' default='2' />" +
                "<output desc='Result of rounding the attribute value to the specified number of decimal places.'/>" +
                "</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            int in1 = 2;

            if (parameters != null && parameters.Length > 0)
            {
                in1 = FormatterHelpers.R(parameters[0], 2);
            }

            double num = FormatterHelpers.E(val, 0);

            // With 2 places, 3.14159 becomes 314.159, which rounds to 314 and then becomes 3.14. A
            // negative count rounds to tens or hundreds, so 1234 with -2 gives 1200.
            num *= Math.Pow((double)10, (double)in1);
            // Math.Round with no mode argument rounds midpoints to the even neighbor, so at 0
            // places 2.5 gives 2 and 3.5 gives 4.
            num = Math.Round(num);
            num /= Math.Pow((double)10, (double)in1);

            String result = FormatterHelpers.Vk(num);

            return result;
		}
    }
}
