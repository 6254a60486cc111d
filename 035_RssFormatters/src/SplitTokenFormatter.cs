/*
 * Splits the attribute value on a delimiter and returns one token picked by a 1-based index. A
 * positive index counts from the right end, and a negative index counts from the left, with -1
 * being the first token.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class SplitTokenFormatter : FormatterBase, RSBFormatter
    {

        public String Info()
		{
			String info =
				"<rsb:info title='[rss:attr | rspit(delimiter, index)]' " +
				"desc='Splits the string represented by the attribute value into tokens delimited with the first parameter and returns the token at the index specified by the second parameter; counts from the right.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='delimiter' desc='The string used as a separator for splitting the string into tokens.' required='true' />" +
                "<input name='index' desc='The index of the token requested where the first token is at index 1.' required='true' />" +
                "<output desc='The requested token.'/>" +
				"</rsb:info>";

			return info;
		}
        public override String Format(String val, String[] parameters)
        {
            if (parameters.Length < 2)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set two paramters.");
            }

            // An index of 0, or a value for which FormatterHelpers.Ve returns true, yields an
            // empty string.
            int index = FormatterHelpers.R(parameters[1], 1);

            if (index == 0 || FormatterHelpers.Ve(val))
            {
                return "";
            }

            // A delimiter for which Ve returns true is replaced by a single space.
            String delimiter = FormatterHelpers.Ve(parameters[0]) ? " " : parameters[0];

            string[] pieces = FormatterHelpers.w(val, false, delimiter);

            int length = pieces.Length;
            // With the tokens ['a','b','c'], index 1 maps to 3-1=2 ('c') and index 3 to 0 ('a'),
            // while -1 maps to 0 ('a') and -3 to 2 ('c'). An index beyond the token count, such as
            // 4 or -4, returns an empty string.
            if (index >= 1 && index <= length)
            {
                index = length - index;
            }
            else if (index < 0 && length + index >= 0)
            {
                index = -1 - index;
            }
            else
            {
                return "";
            }

            return pieces[index];

        }
    }
}
