/*
 * Replaces every occurrence of one string with another in the attribute value. When the third
 * parameter is 'true', the search string is instead read as the hexadecimal code of a single
 * character.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class ReplaceFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
			String info =
				"<rsb:info title='[rss:attr | replace(oldvalue, newvalue[, ishex])]' " +
				"desc='Replaces all occurrences of the first parameter in the string represented by the attribute value with the value of the second parameter.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='oldvalue' desc='The string to be replaced.' required='true' />" +
                "<input name='newvalue' desc='The string to replace all occurences of the first parameter.' required='true' />" +
                "<input name='ishex' desc=\"Set to 'true' if the first parameter is a hex representation of a character to replace.\" default='false' />" +
                "<output desc='The attribute value with all occurences of the first parameter replaced with the value of the second parameter.'/>" +
				"</rsb:info>";

			return info;
		}

        public override String Format(String val, String[] parameters)
        {
            // Both the old and the new value are required, so fewer than two parameters are
            // rejected.
            if (parameters.Length < 2)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must set at least one parameter.");
            }

            if (FormatterHelpers.Ve(val))
            {
                return val;
            }

            // 'true' is matched case-insensitively, so 'TRUE' also works. The decoded character is
            // written back into the caller's parameters array.
            if (parameters.Length > 2 && "true".Equals(parameters[2].ToLower()))
            {
                parameters[0] = toUTF8(parameters[0]);
            }

            // An empty search string returns only the new value, and the attribute value is
            // dropped.
            if (parameters[0] == "")
            {
                return parameters[1];
            }

            val = FormatterHelpers.k(val, parameters[0], parameters[1]);

            return val;
        }

        /// <summary>
        /// Parses hexVal in base 16 and returns the single character with that code: '41' gives
        /// 'A'. ToInt32 throws FormatException on non-hex text, and ToChar throws OverflowException
        /// for codes above FFFF.
        /// </summary>
        private String toUTF8(String hexVal)
        {
            int hex = Convert.ToInt32(hexVal, 16);
            String str = Convert.ToChar(hex).ToString();
            return str;
        }
    }
}
