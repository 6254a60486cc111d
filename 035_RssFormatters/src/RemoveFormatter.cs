/*
 * Deletes a run of characters from the attribute value, starting at a zero-based index. It removes
 * everything to the end unless a count is given. The index and count are clamped so that
 * String.Remove is always called with arguments in range.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class RemoveFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | remove(index[, count])]' " +
                "desc='Deletes the characters from the attribute value; begins at the index specified by the first parameter.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='index' desc='The position to begin deleting the characters .' required='true' />" +
                "<input name='count' desc='The number of characters to delete. If not provided all characters starting from specified index will be deleted.'  />" +
                "<output desc='The string that represents the attribute value after the specified number of characters has been deleted.'/>" +
                "</rsb:info>";
            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
            }

            // A value for which FormatterHelpers.Ve returns true gives an empty string.
            if (FormatterHelpers.Ve(val))
            {
                return "";
            }

            // A negative index is raised to 0, and an index at or past the end removes nothing.
            int index = Math.Max(FormatterHelpers.R(parameters[0], 0), 0);
            if (index >= val.Length)
            {
                return val;
            }

            // Without a count, the whole remainder is removed. The count is then capped to what is
            // left, so 'abcdef' with index 2 gives 'ab' for count 10 and 'abef' for count 2.
            int count = parameters.Length > 1 ? FormatterHelpers.R(parameters[1], val.Length) : val.Length;
            // A count of zero or less deletes nothing.
            if (count <= 0)
            {
                return val;
            }
            return val.Remove(index, Math.Min(count, val.Length - index));
        }
    }
}
