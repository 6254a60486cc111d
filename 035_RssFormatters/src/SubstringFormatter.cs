/*
 * Takes a slice of the attribute value using bounds measured from its right end. Both arguments
 * passed to StringHelper.Y are derived from val.Length minus the start and length parameters.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class SubstringFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | substring(index[, length])]' " +
                "desc='Returns a substring of the attribute value; starts at the index specified by the parameter and counts to the right.'>"+
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />"+
                "<input name='index' desc='The index at which the substring starts from the right.' required='true' />"+
                "<input name='length' desc='The length of characters from start index. The substring to the end is returned if length is not specified.'/>"+
                "<output desc='The substring.'/>"+
                "</rsb:info>";

            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set one parameter.");
            }

            int start = FormatterHelpers.R(parameters[0], 0);
            int length = parameters.Length > 1 ? FormatterHelpers.R(parameters[1], -1) : -1;
            // A negative start, or a start at or past the value's length, skips slicing and
            // returns the value unchanged.
            if (start >= 0 && val.Length > start)
            {
                // With no length, or a negative one, Y receives 0 and val.Length - start; for
                // 'abcdef' with start 2 these are 0 and 4.
                if (length < 0)
                {
                    val = StringHelper.Y(val, 0, val.Length - start);
                }
                else
                {
                    // Otherwise start + length is capped at the value's length. For 'abcdef' with
                    // start 2 and length 3 this gives 5, so Y receives 1 and 4. With length 10 the
                    // cap gives 6, so Y receives 0 and 4.
                    length = Math.Min(val.Length, start + length);
                    val = StringHelper.Y(val, val.Length - length, val.Length - start);
                }
            }

            String result = val;

            return result;
        }
    }
}
