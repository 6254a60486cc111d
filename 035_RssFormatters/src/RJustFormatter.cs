/*
 * Right-justifies the attribute value by padding it on the left to the width given in the first
 * parameter. The fill character comes from the second parameter and defaults to a space. Values
 * already at or beyond the width come back unchanged and are never truncated.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class RJustFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
			String info =
				"<rsb:info title='[rss:attr | rjust(width[, character])]' " +
				"desc='Returns the attribute value in a string of length specified by the second parameter, right-justfied. Padding is done using the fillchar specified by the first parameter.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='width'     desc='The total width of the output string.' required='true'/>" +
                "<input name='character' desc='The character used for padding, if not specified this defaults to a space.' default=' ' />" +
                "<output desc='The string right justified with the required padding.  The original string is returned if the requested width is less than length of the attribute.'/>" +
				"</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            // The width is required, so an empty parameter array is rejected.
            if (parameters.Length < 1)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
            }

            char fillchar = ' ';
            if (parameters.Length > 1 && !string.IsNullOrEmpty(parameters[1]))
            {
                // Only the first character of the fill parameter is used, and an empty fill
                // parameter keeps the space.
                fillchar = parameters[1][0];
            }

            // The width is converted with 0 as the second argument. Any width of 0 or less leaves
            // the value untouched, because the length test below then fails.
            int width = FormatterHelpers.R(parameters[0], 0);
            if (val.Length < width)
            {
                // For example, 'ab' with width 5 and fill '0' needs 3 pad characters, giving
                // '000ab'.
                int count = width - val.Length;

                String pad = "";
                for (int a = 0; a < count; a++)
                {
                    pad = pad + fillchar;
                }

                String result = pad + val;

                return result;
            }

            return val;
        }
    }
}
