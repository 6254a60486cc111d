/*
 * Multiplies the numeric attribute value by the first parameter, or by 2 when no parameter is
 * given, and returns the product as text.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class MultiplyFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
			String info =
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([value])]' " +
                "desc='Returns the result of multiplying the numeric attribute value with the specified value of the parameter.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<input name='value' desc='The numeric value to multiply the numeric attribute value by. Default is 2.' default='2'/>" +
                "<output desc='The results of multiplying the numeric attribute value with the specified parameter value.'/>" +
                "</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            double num1 = FormatterHelpers.E(val, 0); // The base value.
            double num = 2; // The multiplier.

            // The null check lets callers pass no parameter array at all. In that case, as with an
            // empty array, the multiplier stays 2, so '7' gives 14. When a parameter is present, 2
            // is also given to its conversion as the second argument.
            if (parameters != null && parameters.Length > 0)
            {
                num = FormatterHelpers.E(parameters[0], 2);
            }

            String result = FormatterHelpers.Vk(num1 * num);

            return result;
		}
    }
}
