/*
 * Parses an &-separated request string into an action type plus a list of name/value pairs.
 * Construction only stores the string, with ActionType set to Unknown and an empty list, and
 * Tokenize fills both.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FreeSWITCH ;

namespace Elderix.FreeSwitch_Provisioner
{
    public class Parser
    {
        private string mArguments;

        public Parser(string arguments)
        {
            mArguments = arguments; NameValue = new List<KeyValuePair<string, string>>(); ActionType = ActionType.Unknown;
        }

        /// <summary>
        /// Only the text after the first '=' of the first token is read as the action, and the
        /// token's key is ignored. For example, "action=Update&amp;client-port=5060&amp;x=1=2"
        /// gives Update and [("client-port","5060")], and "x=1=2" is logged because it splits into
        /// three parts. If the action fails to parse, no pairs are read. Each call appends to
        /// NameValue, so calling it twice duplicates the pairs.
        /// </summary>
        public void Tokenize()
        {
            var tokens = mArguments.Split('&');
            if (tokens.Any())
            {
                var first = tokens[0].Split('=');
                if (first.Count() > 1)
                {
                    ActionType action;
                    if (Enum.TryParse<ActionType>(first[1], out action))
                    {
                        ActionType = action;
                        var rest = tokens.ToList().Skip(1);
                        foreach (var r in rest)
                        {
                            var nameValue = r.Split('=');
                            if (nameValue.Length == 2)
                            {
                                NameValue.Add(new KeyValuePair<string, string>(nameValue[0], nameValue[1]));
                            }
                            else
                            {
                                Logger.CustomLog(LogLevel.Error, string.Format("{0}:: Key/Value could not be extracted {1}", (nameof(Parser)), r));
                            }
                        }
                    }
                    else
                    {
                        Logger.CustomLog(LogLevel.Error, string.Format("{0}:: Could not get the action type from {1}", (nameof(Parser)), first[1]));
                    }
                }
            }

        }

        public ActionType ActionType { get; set; }
        public List<KeyValuePair<string, string>> NameValue { get; set; }
    }
}
