using System;
using System.Text.RegularExpressions;

namespace SqlFunctions  {
	/// <summary>
	/// Defines a regular expression searcher.
	/// </summary>
	internal sealed class RegexFactory {
		private const int MONOLINE = 1;
		private const int MULTILINE = 2;
		private const int ICASE = 4;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="expr">The pattern to be searched.</param>
		public RegexFactory (string expr) : this (expr, 0) {}

		private System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.None;
		private string pattern = "";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="expr">The pattern to be searched.</param>
		/// <param name="flags">The searching options</param>
		public RegexFactory (string expr, int flags) {
			this.options = System.Text.RegularExpressions.RegexOptions.None;
			// Singleline takes precedence; when both flags are set, Multiline is ignored.
			if ((flags & MONOLINE) == MONOLINE) this.options |= System.Text.RegularExpressions.RegexOptions.Singleline;
			else if ((flags & MULTILINE) == MULTILINE) this.options |= System.Text.RegularExpressions.RegexOptions.Multiline;
			if ((flags & ICASE) == ICASE) this.options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
			// Culture-invariant matching keeps case-insensitive comparisons independent of the
			// thread culture.
			this.options |= System.Text.RegularExpressions.RegexOptions.CultureInvariant;
			this.pattern = expr;
		}

		/// <summary>
		/// Defines the text to be scanned.
		/// </summary>
		/// <param name="s">The source text.</param>
		/// <returns>A positionner.</returns>
		public MatchEnumerator Matches (string s) { 
			// The pattern is compiled through the static Regex cache at every call.
			MatchEnumerator m = new MatchEnumerator (s, System.Text.RegularExpressions.Regex.Matches (s, this.pattern, this.options));
			return m;
		}
	}

	/// <summary>
	/// This class locates and manipulates regular expression matches in a text.
	/// </summary>
	internal sealed class MatchEnumerator {
		private System.Text.RegularExpressions.MatchCollection reMatches = null;
		private int nextm = 0;
		private System.Text.RegularExpressions.Match m = null;
		private int start = 0;
		private int end = 0;
		private int token = 0;
		private bool valid = false;
		private string text = "";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="text">The searched text.</param>
		/// <param name="matches">The matched patterns.</param>
		public MatchEnumerator (string text, System.Text.RegularExpressions.MatchCollection matches) {
			this.text = text;
			this.reMatches = matches;
			this.Reset ();		// first match
		}

		/// <summary>
		/// Returns the pattern-match validity.
		/// </summary>
		/// <returns>true if the first pattern matching succeeded.</returns>
		public bool HasMatch () {
			bool b = this.valid;
			return b;
		}

		/// <summary>
		/// Locate the next pattern match.
		/// </summary>
		/// <returns>true if a next match was found.</returns>
		public bool MoveNext () {
			bool b = false;
			if (this.reMatches != null) {
				b = this.nextm < this.reMatches.Count;
				if (b) {
					this.m = this.reMatches[this.nextm++];
					// Token keeps the end of the previous match, i.e. where the unmatched text
					// before this one starts.
					this.token = this.end;
					this.start = this.m.Index;
					this.end = this.start + this.m.Length;
				} else {
					this.m = null;
				}
			}
			return b;
		}

		/// <summary>
		/// Extracts a subpattern.
		/// </summary>
		/// <param name="n">The subpattern number. n = 0 is the whole pattern, n > 0 is a subpattern in the order of declaration.</param>
		/// <returns>the subpattern</returns>
		public string GetGroupValue (int n) { 
			// Throws when no current match exists, e.g. after MoveNext returned false.
			string s = this.m.Groups[n].Value;
			return s;
		}

		/// <summary>
		/// Reset the instance to the top of the collection.
		/// </summary>
		public void Reset () {
			this.nextm = 0; this.m = null;
			this.start = 0; this.end = 0; this.token = 0;
			// Reset already moves to the first match, so the first MoveNext call after it returns
			// the second one.
			this.valid = this.MoveNext ();
		}
	}
}
