/*
 * Raises the numeric attribute value to the power given by the first parameter, and squares it
 * when no parameter is present.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class PowerFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
		{
			String info = 
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([value])]' " +
                "desc='Returns the numeric attribute value raised to the power specified by the parameter value.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<input name='value' desc='Power to raise the attribute value to.' default='2' />" +
                "<output desc='Result of raising the attribute value to the specified power.'/>" +
                "</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            double power = 2;

            if (parameters != null && parameters.Length > 0)
            {
                power = FormatterHelpers.E(parameters[0], 2);
            }

            // Math.Pow follows IEEE rules: fractional powers work, so 9 to the power 0.5 gives 3,
            // while a negative base with a fractional power gives NaN.
            String result = FormatterHelpers.Vk(Math.Pow(FormatterHelpers.E(val, 0), power));

            return result;
		}
    }
}
