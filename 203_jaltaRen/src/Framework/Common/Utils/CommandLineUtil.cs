using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Utils
{
	public static class CommandLineUtil
	{
		// Note: This function MUST match any similar function that may exist in the files used by ShellExecuteEx and CreateProcess
		// http://msdn.microsoft.com/en-us/library/system.diagnostics.process.aspx
		public static IDictionary<string, string> ParseArgs(this IEnumerable<string> args)
		{
			IDictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

			// Use a '|' to denote the end of an command line argument ... the default behavior with windows command line parameters will be to split them on a space.
			// If we use quotes, the windows command line will try to build us a single parameter by combining any quote parameters together so if we use a '|' then every
			// parameter will be seperate and we'll be able to append a '|' to the separate components.  Now we can just 'fool' the parameter list into really containing the
			// full parameter list.
			var sb = new StringBuilder();
			args.ForEach(arg => sb.AppendFormat("{0}|", arg));

			// Before we split the command line parameters into their seperate components we'll need to change any '|'s that have been inserted due to the scenario of a quote ('"')
			// parameter containing one or more spaces.  To correct this behavior we'll simply replace any '|' character between a pair of quotes with a space.
			// The state data to denote if we're inside a quote is always the number of quote characters.  Using that state machine variable, we'll loop through the states to find
			// beginning and ending pairs of '|' character to perform a search and replace
			List<int> quoteIndexList = StringUtil.FindAllIndexes(sb, '"');
			if (quoteIndexList.Count % 2 != 0)
			{
				// We have an unbalanced double quote situation, wherein there is an odd number of quotes
				Log(Level.Error, "'\"' count mismatch.  Unable to proceed");

				// All we care about in this situation is the 'help' option
				dictionary["help"] = "true";
			}
			else
			{
				for (int ctr = 0; ctr < quoteIndexList.Count; ctr = ctr + 2)
				{
					sb.Replace('|', ' ', quoteIndexList[ctr], quoteIndexList[ctr + 1] - quoteIndexList[ctr]);
				}

				string safeStr = sb.ToString();
				var safeStrArray = safeStr.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string safeNextStr in safeStrArray)
				{
					string strWarn = string.Format("Ignoring invalid parameter {0}.  All parameters must be of the form /[Name]:[Value]", safeNextStr);
					if (safeNextStr.StartsWith("/") && safeNextStr.Contains(":"))
					{
						var regMatch = Regex.Match(safeNextStr, @"^/(?<Name>.*?):(?<Value>.*)$");
						string name = regMatch.Groups["Name"].Value;

						// check for duplicate parameter names
						if (dictionary.ContainsKey(name))
						{
							Log(Level.Warning, string.Format("Duplicate parameter name detected {0}.  Only the first instance will be used.", name));
						}
						else
						{
							string value = regMatch.Groups["Value"].Value.Trim();
							dictionary.Add(name, value);
						}
					}
					else
					{
						Log(Level.Warning, strWarn);
					}
				}
			}

			return dictionary;
		}

		private static void Log(Level level, string message)
		{
			Logger.Log(level, new Token(typeof (CommandLineUtil)), message);
		}
	}
}
