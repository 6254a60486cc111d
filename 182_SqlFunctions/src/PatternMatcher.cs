/*
 * Builds regex options from integer flags and wraps the Regex.Matches results in a
 * MatchEnumerator2; ReplaceMatch chains both to replace every match in a string.
 */
using System;
using System.Text.RegularExpressions;
namespace SqlFunctions
{
	internal sealed class PatternMatcher
	{
		private RegexOptions options = RegexOptions.None;
		private string pattern = "";
		public PatternMatcher(string pattern) : this(pattern, 0)
		{
		}
		public PatternMatcher(string pattern, int flags)
		{
			this.options = RegexOptions.None;
			// Bit 1 takes precedence over bit 2: flags 3 gives Singleline only, while flags 6
			// gives Multiline and IgnoreCase. CultureInvariant is always added.
			if ((flags & 1) == 1)
			{
				this.options |= RegexOptions.Singleline;
			}
			else if ((flags & 2) == 2)
			{
				this.options |= RegexOptions.Multiline;
			}
			if ((flags & 4) == 4)
			{
				this.options |= RegexOptions.IgnoreCase;
			}
			this.options |= RegexOptions.CultureInvariant;
			this.pattern = pattern;
		}
		public MatchEnumerator2 Match(string input)
		{
			MatchEnumerator2 result = new MatchEnumerator2(input, Regex.Matches(input, pattern, this.options));
			return result;
		}
		public static string ReplaceMatch(string input, string pattern, string replacement)
		{
			PatternMatcher matcher = new PatternMatcher(pattern, 0);
			MatchEnumerator2 matches = matcher.Match(input);
			string result;
			// When nothing matches, the input is returned unchanged and no replacement is
			// attempted.
			if (!matches.HasCurrent())
			{
				result = input;
			}
			else
			{
				result = matches.Replace(replacement);
			}
			return result;
		}
	}
}
