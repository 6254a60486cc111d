/*
 * Subtracts the first parameter from the numeric attribute value, or subtracts 1 when no parameter
 * is given, and returns the difference as text.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class SubtractFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
		{
			String info =
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([value])]' " +
                "desc='Returns the difference between the numeric attribute value and the value specified by the parameter.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<input name='value' desc='The numeric value to subtract the attribute value by.' default='1' />" +
                "<output desc='Result of subtracting the specified parameter value from the attribute value .'/>" +
                "</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            double decrementamount = 1;

            // The default of 1 is also given to the parameter's conversion as its second argument.
            // '10' gives 9 with no parameter and 7.5 with '2.5'.
            if (parameters != null && parameters.Length > 0)
            {
                decrementamount = FormatterHelpers.E(parameters[0], 1);
            }

            String result = FormatterHelpers.Vk(FormatterHelpers.E(val, 0) - decrementamount);

            return result;
		}
    }
}
