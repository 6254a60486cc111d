/*
 * Returns 'true' when either the attribute value or the first parameter converts to true through
 * FormatterHelpers.B, and 'false' otherwise. A conversion that throws counts as not true.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class OrFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
			String info =
                "<rsb:info title='[rss:attr | or(value)]' " +
                "desc='Returns the OR of two values.  The values provided on each side must be 1/0, yes/no or true/false.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<input name='value' desc='The boolean value to compare by.' required='true' />" +
                "<output desc='The binary OR of the two inputs.'/>" +
                "</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            // Only parameters[0] is consulted; any extra parameters are ignored.
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must provide at least one parameter.");
            }

            String result;

            // Each side has its own try block, so an exception while converting the attribute
            // value is swallowed and the parameter is still checked. When the attribute value is
            // already true, the parameter is never examined.
            try
            {
                if (FormatterHelpers.B(val, false))
                {
                    result = "true";
                    return result;
                }
            }
            catch (Exception)
            {
            }

            try
            {
                if (FormatterHelpers.B(parameters[0], false))
                {
                    result = "true";
                    return result;
                }
            }
            catch (Exception)
            {
            }

            result = "false";

            return result;
		}
    }
}
