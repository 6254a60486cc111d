/*
 * Reads the value that follows an option marker in a command's argument array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ccmwa.Commands
{
    public static class CommandHelper
    {
        /// <summary>
        /// Returns an empty string when the marker is absent. Otherwise it joins the tokens after
        /// the first case-insensitive match, up to the next token starting with "/". Example:
        /// ["/name","a","b","/x"] with "/name" gives "a b".
        /// </summary>
        public static string GetCommandValue(string[] args, string commandName)
        {
            string name = string.Empty;
            if (args.Contains(commandName, StringComparer.InvariantCultureIgnoreCase))
            {
                IEnumerable<string> commandValueArgs = args.SkipWhile(item => { return !item.Equals(commandName, StringComparison.InvariantCultureIgnoreCase); }).Skip(1).TakeWhile(item => { return !item.StartsWith("/"); });
                name = string.Join(" ", commandValueArgs).Trim();
            }

            return name;
        }

        /// <summary>
        /// Gives the same result without the Contains check: when the marker is absent, SkipWhile
        /// consumes every item, so the result is also empty.
        /// </summary>
        public static string GetCommandValueMultipleWords(string[] args, string commandName)
        {
            IEnumerable<string> commandValueArgs = args.SkipWhile(item => { return !item.Equals(commandName, StringComparison.InvariantCultureIgnoreCase); }).Skip(1).TakeWhile(item => { return !item.StartsWith("/"); });
            return string.Join(" ", commandValueArgs).Trim();
        }
    }
}
