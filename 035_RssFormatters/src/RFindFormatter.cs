/*
 * Returns the highest index at which the first parameter occurs in the attribute value, searching
 * backward from an optional start index. The result is -1 when there is no match.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class RFindFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | rfind(substring[, startindex]) ]' " +
                "desc='Returns the highest index at which the substring is found in the attribute value.'>" +
				"<ns prefix=String         name=http://www.rssbus.com/formatters/string />"+
				"<input name='substring' desc='The string to search for in the original value.' required='true' />"+
                "<input name='startindex' desc='The index at which to start the search.' />" +
                "<output desc='The index at which the substring is found.  If the substring is not found, -1 is returned.'/>" +
                "</rsb:info>";

            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
            }

            // Without a second parameter, the search starts at the last character. A given start
            // is clamped to the range 0 to length-1, so 'abcabc' searched for 'b' with start 99
            // searches from 5 and finds 4.
            int startIndex = parameters.Length > 1 ? FormatterHelpers.R(parameters[1], val.Length - 1) : val.Length - 1;
            startIndex = Math.Min(startIndex, val.Length - 1);
            // The upper clamp runs before the lower one, so for an empty value both bounds end at
            // 0.
            startIndex = Math.Max(startIndex, 0);

            // LastIndexOf(string, int) compares using the current culture, not ordinally.
            String result = FormatterHelpers.VB(val.LastIndexOf(parameters[0], startIndex));

            return result;
        }
    }
}
