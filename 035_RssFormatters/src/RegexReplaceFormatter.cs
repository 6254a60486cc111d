/*
 * Replaces every match of a regular expression in the attribute value, but only from a start
 * offset onward. The text before the offset is kept unchanged and joined back in front of the
 * replaced tail.
 */
using MelmeTro;
using System;
using System.Text.RegularExpressions;

namespace RssFormatters
{
    class RegexReplaceFormatter : FormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | regexreplace(search, replacewith[, startat])]' " +
                "desc='Replaces all occurences of the regular expression pattern found in the attribute value with replacewith.'>" +
                "<ns prefix=String         name=http://www.rssbus.com/formatters/string />" +
                "<input name='search'        desc='The regular expression to search with.'   required=true />" +
                "<input name='replacewith'   desc='The text to replace the match with.'      required=true />" +
                "<input name='startat'       desc='The character index at which to start replacement.' default='0' />" +
                "<output                     desc='The regex replaced string.'/>" +
                "</rsb:info>";
            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            // The pattern and its replacement are both required.
            if (parameters.Length < 2)
            {
                throw new RSBException(FormatterHelpers.GD(this), "You must provide both the search string and the replacement text to regexreplace.");
            }

            // A value for which FormatterHelpers.Ve returns true comes back unchanged, whatever
            // the pattern is.
            if (FormatterHelpers.Ve(val))
            {
                return val;
            }

            String result;

            int start = 0;
            if (parameters.Length > 2)
            {
                start = FormatterHelpers.R(parameters[2], 0);
            }

            // An empty pattern returns the replacement text alone, and the attribute value is
            // dropped.
            if (parameters[0] == "")
            {
                result = parameters[1];
            }
            else
            {
                // The two pieces come from StringHelper.Y and StringHelper.vt with the start
                // offset. Only sub2 passes through the regex, and sub1 is placed back in front
                // unchanged.
                string sub1 = StringHelper.Y(val, 0, start);
                string sub2 = StringHelper.vt(val, start);

                // Multiline lets ^ and $ match at each line break, and the replacement text
                // supports substitutions: '(\d+)' with '<$1>' on 'a1b22' and start 0 gives
                // 'a<1>b<22>'.
                Regex reg = new Regex(parameters[0], RegexOptions.Multiline);
                sub2 = reg.Replace(sub2, parameters[1]);

                result = sub1 + sub2;
            }
            return result;
        }
    }
}
