/*
 * Joins all values of a multi-valued attribute into one string, separated by the first parameter
 * or by a comma when none is given. Unlike its siblings, it has no base class and receives the
 * values as a string array.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class PrintFormatter : RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | print([delim])]' " +
                "desc='Returns a string with all the values of the attribute concatenated using the specified delimiter.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='delim' desc='Delimiter to separate values with' default=','/>" +
                "<output desc='The concatenated values.'/>" +
                "</rsb:info>";

            return info;
        }

        public String Format(String[] vals, String[] parameters)
        {
            // Null or empty input is an error rather than an empty result.
            if (vals == null || vals.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "Attribute value is required.");
            }

            String delim = ",";
            // An empty delimiter parameter is used as given, so the values are joined with nothing
            // between them.
            if (parameters != null && parameters.Length > 0)
            {
                delim = parameters[0];
            }

            String result = "";

            for (int a = 0; a < vals.Length; a++)
            {
                // The delimiter goes only between values, never after the last one: ['a','b','c']
                // with '|' gives 'a|b|c'.
                result = result + vals[a] + (a == vals.Length - 1 ? "" : delim);
            }

            return result;
        }
    }
}
