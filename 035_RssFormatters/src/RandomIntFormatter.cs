/*
 * Produces a pseudo-random integer from 0 up to, but not including, the limit in the first
 * parameter, which is 100 by default. All instances draw from one shared Random.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class RandomIntFormatter : ContextFormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[rss:attr | " + FormatterHelpers.GD(this) + "([value])]' " +
                "desc='Returns a random integer between 0 and the parameter value.'>" +
                "<ns prefix=Math             name=http://www.rssbus.com/formatters/math />" +
                "<input name='value' desc='The value that limits the highest possible random integer.' default='100' />" +
                "<output desc='A random integer between 0 and the specified value.'/>" +
                "</rsb:info>";

            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            int limit = 100;
            if (parameters != null && parameters.Length > 0)
            {
                limit = FormatterHelpers.R(parameters[0], 100);
            }

            int next;
            // System.Random is not thread-safe, so calls on the shared instance are serialized by
            // locking on that instance.
            lock (random)
            {
                // Next(0, limit) excludes limit, so the default gives 0 to 99. A limit of 0
                // returns 0, and a negative limit makes Next throw ArgumentOutOfRangeException.
                next = random.Next(0, limit);
            }
            String result = FormatterHelpers.VB(next);

            return result;
        }

        /// <summary>
        /// The generator is static, so every instance, including those of the alias subclass,
        /// shares a single seeded sequence.
        /// </summary>
        private static System.Random random = new System.Random();
    }
    
}
