/*
 * Builds a random string of the requested length, 8 by default. Characters follow a fixed pattern
 * by position of digits, uppercase letters and lowercase letters, drawn from one Random shared by
 * all instances under a lock.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class RandomTextFormatter : ContextFormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[ rss:attr | randomtext([count])]' " +
                "desc='Returns random text for the specified amount of characters. If empty, the default is 8.'>" +
                "<ns prefix=Miscellaneous    name=http://www.rssbus.com/formatters/misc />" +
                "<input name='count' desc='The number of characters to return. The default is 8.' default='8'/>" +
                "<output desc='The random text.'/>" +
                "</rsb:info>";

            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            int count = 8;
            // The count is read only when exactly one parameter is given. An exception from the
            // conversion is swallowed and the count stays 8, and a count of 0 or less yields an
            // empty string.
            if (parameters.Length == 1)
            {
                try {
                    count = FormatterHelpers.R(parameters[0], 8);
                }
                catch (Exception)
                {
                }
            }

            String result = "";
            // The lock covers the whole loop, so the characters of one string are drawn without
            // interleaving with other threads that use the shared generator.
            lock (random)
            for (int a = 0; a < count; a++)
            {
                // Even positions get digits, odd positions divisible by 3 get uppercase letters,
                // and the rest get lowercase letters. For a count of 8 the pattern is digit,
                // lower, digit, upper, digit, lower, digit, lower.
                if (a % 2 == 0)
                {
                    result = result + (char)('0' + random.Next(10));
                }
                else if (a % 3 == 0)
                {
                    result = result + (char)('A' + random.Next(26));
                }
                else
                {
                    result = result + (char)('a' + random.Next(26));
                }
            }

            return result;
        }

        /// <summary>
        /// Shared by all instances and used only inside the lock in Format.
        /// </summary>
        private static Random random = new Random();
    }
    
}
