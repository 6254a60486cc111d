/*
 * Strips every whitespace character from the attribute value and returns whatever remains.
 */
using MelmeTro;
using System;
using System.Text.RegularExpressions;

namespace RssFormatters
{
    class NoWhitespaceFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
		{
            String info =
                "<rsb:info title='[rss:attr | nowhitespace() ]' " +
                "desc='Removes the white space from the string represented by the atttribute value.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<output desc='The string without the space.'/>" +
                "</rsb:info>";
			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            // The \s class matches spaces, tabs and line breaks, so 'a b\n c' becomes 'abc'.
            // Regex.Replace throws when val is null.
            String result = Regex.Replace(val, @"\s+", "",RegexOptions.IgnoreCase | RegexOptions.Multiline);
            return result;
		}
    }
}
