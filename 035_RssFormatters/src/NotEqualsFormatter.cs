/*
 * Compares the attribute value with the first parameter and returns one of two strings that the
 * caller can choose. By default the result is 'true' when the two differ and 'false' when they
 * match.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class NotEqualsFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
		{
			String info =
				"<rsb:info title='[rss:attr | notequals(value[, equals][, notequals])]' " +
				"desc='Compares the attribute value with the first parameter value returns true (or equals) if they are not equal and false (or notequals) if they are.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='value' desc='The string to compare with the attribute value.' required='true' />" +
                "<input name='equals' desc='The value returned if attribute value does not equal the value represented by the first parameter.' default= 'true' />" +
                "<input name='notequals'    desc='The value returned if attribute value equals the value represented by the first parameter.' default= 'false' />" +
                "<output desc='The string true/false or equals/notequals as described.'/>" +
                "</rsb:info>";

            return info;
		}

        public override String Format(String val, String[] parameters)
        {
            // The comparison value is mandatory, so an empty array is rejected before the optional
            // result strings are read.
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
            }

            // The second and third parameters override the results for differing and matching
            // values: notequals('b', 'yes', 'no') gives 'yes' on 'a' and 'no' on 'b'.
            String eq = (parameters != null && parameters.Length > 1) ? parameters[1] : "true";
            String ne = (parameters != null && parameters.Length > 2) ? parameters[2] : "false";

            // String.Equals(String) is ordinal and case-sensitive, so 'A' and 'a' count as
            // different.
            String result = val.Equals(parameters[0]) ? ne : eq;

            return result;
		}
    }
}
