namespace SqlFunctions
{
	using System;

	/// <summary>
	/// Token enumerator, similar to StringTokenizer in Java
	/// </summary>
	internal sealed class NodeSelector : ArrayListEnumerator
	{
		private int current;
		private int nextStart;
		private int length;
		private string text;
		private string delimiters;
		private bool returnDelimiters;
		private bool delimitersChanged;
		/// <summary>
		/// The largest delimiter character serves as a quick filter: any character above it cannot
		/// be a delimiter, so IndexOf is skipped.
		/// </summary>
		private char maxDelimiter;

		private void ComputeMaxDelimiter ()
		{
			if ( this.delimiters == null )
			{
				this.maxDelimiter = '\0';
			}
			else
			{
				char max = '\0';

				for ( int i = 0; i < this.delimiters.Length; ++i )
				{
					char c = this.delimiters[i];

					if ( max < c )
						max = c;
				}

				this.maxDelimiter = max;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">Text to split</param>
		/// <param name="delimiters">Split tokens</param>
		/// <param name="returnDelimiters">True if what is split at will be returned</param>
		internal NodeSelector ( string text, string delimiters, bool returnDelimiters )
		{
            this.current = 0;
            this.nextStart = -1;
			delimitersChanged = false;

            // A null text is treated as empty, so there are no tokens.
            if ( text == null ) text = "";

			this.text = text;
			this.length = text.Length;
			this.delimiters = delimiters;
			this.returnDelimiters = returnDelimiters;
			ComputeMaxDelimiter();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">Text to split</param>
		/// <param name="delimiters">Split tokens</param>
		internal NodeSelector ( string text, string delimiters )
			: this(text, delimiters, false)
		{
        }

		#region Enumeration stuff

		/// <summary>
		/// Skip delimiters
		/// </summary>
		/// <param name="start">Start position</param>
		/// <returns>Position of first non-delimiter character</returns>
		private int SkipDelimiters ( int start )
		{
			if ( this.delimiters == null )
			{
				throw new NullReferenceException();
			}
			else
			{
				int position;

				// When delimiters are returned as tokens nothing is skipped, and the loop ends at
				// once with position equal to start.
				for ( position = start; !this.returnDelimiters && position < this.length; ++position )
				{
					char c = this.text[position];

					if ( c > this.maxDelimiter || this.delimiters.IndexOf(c) < 0 )
					{
						break;
					}
				}

				return position;
			}
		}

		/// <summary>
		/// Find end of current token
		/// </summary>
		/// <param name="start">Start position</param>
		/// <returns>Position after the end of the token</returns>
		private int ScanToken ( int start )
		{
			int position = start;

			for ( ; position < this.length; ++position )
			{
				char c = this.text[position];

				if ( c <= this.maxDelimiter && this.delimiters.IndexOf(c) >= 0 )
				{
					break;
				}
			}

			// With returnDelimiters set, a delimiter at the start becomes a token of one
			// character; for example "a,b" split on "," yields "a", ",", "b".
			if ( this.returnDelimiters && start == position )
			{
				char delimiter = this.text[position];

				if ( delimiter <= this.maxDelimiter && this.delimiters.IndexOf(delimiter) >= 0 )
				{
					++position;
				}
			}

			return position;
		}

		/// <summary>
		/// Check if there are more tokens left
		/// </summary>
		/// <returns>True if there are more tokens</returns>
		internal bool HasMoreTokens ()
		{
			// The position found here is cached so the following NextToken call does not scan the
			// delimiters again.
			this.nextStart = this.SkipDelimiters(this.current);
			return this.nextStart < this.length;
		}

		/// <summary>
		/// Get next token
		/// </summary>
		/// <returns>Next token</returns>
		internal string NextToken ()
		{
            // The cached start is used only when HasMoreTokens ran just before and the delimiters
            // have not changed since.
            this.current = ( this.nextStart >= 0 && !this.delimitersChanged ) ? this.nextStart : this.SkipDelimiters(this.current);
			this.delimitersChanged = false;
			this.nextStart = -1;

			// Calling this with no tokens left throws a plain Exception.
			if ( this.current >= this.length )
				throw new Exception();

			int start = this.current;
			this.current = this.ScanToken(this.current);
			return this.text.Substring(start, this.current - start);
		}

		/// <summary>
		/// This returns true while tokens remain.
		/// </summary>
		public override bool HasMore()
		{
			return this.HasMoreTokens();
		}

		public override object NextItem()
		{
			return this.NextToken();
		}

		#endregion
	}
}
