/*
 * Returns the remainder of the numeric attribute value divided by the first parameter and turns
 * that remainder back into text.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class ModulusFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
			String info = 
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "(value)]' " +
                "desc='Divides the modulus of the numeric attribute value by the specified parameter value.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<input name='value' desc='The number to divide the attribute value by.' required='true' />" +
                "<output desc='The modulus of the attribute value divided by the specified parameter.'/>" +
                "</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            // The divisor is required, so an empty parameter array is rejected before any
            // conversion.
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set one parameter.");
            }

            // FormatterHelpers.E yields doubles here, as MultiplyFormatter's use of it shows, and
            // % on doubles keeps the sign of the dividend: -7 % 3 gives -1, and 7.5 % 2 gives 1.5.
            String result = FormatterHelpers.Vk(FormatterHelpers.E(val, 0) % FormatterHelpers.E(parameters[0], 1));

            return result;
        }
    }
}
