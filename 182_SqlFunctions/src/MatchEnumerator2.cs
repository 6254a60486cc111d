/*
 * Walks the matches of a regex over one input string, tracking the current match's start and end
 * and where the previous match ended, so the text between matches can be taken out and
 * replacements spliced in. Reset moves straight onto the first match. ReplaceInto walks every
 * match once and then resets again.
 */
using System;
using System.Text.RegularExpressions;
namespace SqlFunctions
{
	internal sealed class MatchEnumerator2
	{
		private MatchCollection matches = null;
		private int matchIndex = 0;
		private Match currentMatch = null;
		private int matchStart = 0;
		private int matchEnd = 0;
		/// <summary>
		/// End of the previous match, or 0 before the first one; together with matchStart it bounds
		/// the text between two matches.
		/// </summary>
		private int previousEnd = 0;
		private bool hasFirst = false;
		private string input = "";
		public MatchEnumerator2(string input, MatchCollection matches)
		{
			this.input = input;
			this.matches = matches;
			this.Reset();
		}
		public bool HasCurrent()
		{
			bool result = hasFirst;
			return result;
		}
		public bool MoveNext()
		{
			bool result = false;
			if (this.matches != null)
			{
				// Example: for input a1b2c and pattern \d, the call from Reset sets previousEnd 0,
				// matchStart 1 and matchEnd 2. The next call sets previousEnd 2, matchStart 3 and
				// matchEnd 4.
				result = (matchIndex < this.matches.Count);
				if (result)
				{
					currentMatch = this.matches[matchIndex++];
					this.previousEnd = this.matchEnd;
					this.matchStart = currentMatch.Index;
					this.matchEnd = this.matchStart + currentMatch.Length;
				}
				else
				{
					currentMatch = null;
				}
			}
			return result;
		}
		public string GetGroup(int index)
		{
			string value = currentMatch.Groups[index].Value;
			return value;
		}
		public void Reset()
		{
			matchIndex = 0;
			currentMatch = null;
			this.matchStart = 0;
			this.matchEnd = 0;
			this.previousEnd = 0;
			hasFirst = this.MoveNext();
		}
		public string GetTextBeforeMatch()
		{
			string result = ByteArrayUtils.lE(input, this.previousEnd, this.matchStart);
			return result;
		}
		public void AppendReplacement(BufferBuilder builder, string replacement)
		{
			builder.Append(currentMatch.Result(replacement));
		}
		public string GetRemainder()
		{
			string result = ByteArrayUtils.sw(input, this.matchEnd);
			return result;
		}
		public void ReplaceInto(BufferBuilder builder, string replacement)
		{
			// Expects Reset to land on a match, which ReplaceMatch checks with HasCurrent. The
			// final Reset puts the enumerator back on the first match for reuse.
			this.Reset();
			builder.Append(this.GetTextBeforeMatch());
			while (true)
			{
				this.AppendReplacement(builder, replacement);
				if (!this.MoveNext())
				{
					break;
				}
				builder.Append(this.GetTextBeforeMatch());
			}
			builder.Append(this.GetRemainder());
			this.Reset();
		}
		public string Replace(string replacement)
		{
			BufferBuilder builder = new BufferBuilder();
			this.ReplaceInto(builder, replacement);
			string result = builder.GetText();
			return result;
		}
	}
}
