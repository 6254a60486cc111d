/*
 * Converts between upper-case underscore names and camel-case names, one character at a time.
 */
using System;

namespace Elderix.PlatformGateway.Freeswitch.Parser
{
    public static class StringHelper
    {
        /// <summary>
        /// "CHANNEL_ANSWER" becomes "ChannelAnswer": the first character and the one after each
        /// underscore are upper-cased, underscores are dropped, and the rest is lower-cased.
        /// </summary>
        public static string UpperCaseToCamelCase(string name)
        {
            bool Capitalize = true;
            string ret = string.Empty;
            foreach (char c in name)
            {
                if (Capitalize)
                {
                    ret += char.ToUpper(c);
                    Capitalize = false;
                }
                else
                {
                    if (c == '_')
                        Capitalize = true;
                    else
                        ret += char.ToLower(c);
                }
            }

            return ret;
        }

        /// <summary>
        /// An underscore goes before every upper-case letter except the first one met, and
        /// everything is upper-cased, so "ChannelAnswer" gives "CHANNEL_ANSWER" but "channelAnswer"
        /// gives "CHANNELANSWER".
        /// </summary>
        public static string CamelCaseToUpperCase(string name)
        {
            string ret = string.Empty;
            bool firstChar = true;
            foreach (char c in name)
            {
                if (char.IsUpper(c))
                {
                    if (!firstChar)
                        ret += "_";
                    else
                    {
                        firstChar = false;
                    }
                    ret += char.ToUpper(c);
                }
                else
                    ret += char.ToUpper(c);
            }

            return ret;
        }
    }
}
