using System;

namespace SqlFunctions {
	/// <summary>
	/// A *.ini formatted line.
	/// </summary>
	internal class CommandLineOption {
		private string parName = "";
		private string value = "";
		private bool isComment = false;
		private int arrayIndex = -1;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="s">The set String.</param>
		public CommandLineOption (string s) {
			if (s == null || s.Length == 0)
				return;
			int i = s.IndexOf ("=");
			// A line without '=' is kept whole as the name and reported as a flag.
			if (i == -1) {
				this.isComment = true;
				this.parName = s.Trim ();
			} else {
				this.parName = StringUtil.H (s, 0, i).Trim ();
				if (i < s.Length - 1) this.value = StringUtil.JY (s, i + 1).Trim ();
				// A leading quote is stripped; the trailing one only if present, e.g. "\"abc"
				// gives "abc".
				if (this.value.StartsWith ("\"")) {
					int j = this.value.Length;
					if (j > 1 && this.value[j - 1] == '"') j--;
					this.value = StringUtil.H (this.value, 1, j);
				}
			}

			// look after "Query[0]" -> parName = "Query", idx = 0
			i = this.parName.IndexOf ("[");
			if (i != -1) {
				int j = this.parName.IndexOf ("]", i);
				if (j < 0) j = this.parName.Length;
				// An index of "Query[]" leaves the array index at -1; non-numeric text between the
				// brackets throws a format exception here.
				if (j > i + 1) this.arrayIndex = int.Parse (StringUtil.H (this.parName, i + 1, j));
				// Text after the closing bracket is kept, e.g. "A[2]B" becomes name "AB" with
				// index 2.
				this.parName = StringUtil.H (this.parName, 0, i) + (j == this.parName.Length ? "" : StringUtil.JY (this.parName, j + 1));
			}
		}

		/// <summary>
		/// Tells whether or not it is a commented paragraph (ie. without an = sign)
		/// </summary>
		/// <returns>true if it is a comment</returns>
		public bool IsFlag () {
			bool b = this.isComment;
			return b;
		}

		/// <summary>
		/// Tells whether or not the parameter is the one we look after.
		/// </summary>
		/// <param name="what">The param name to check.</param>
		/// <returns>true if *this* is *what*</returns>
		/// <remarks>
		/// The *what* parameter is compared without take care of the case ('M' = 'm').
		/// </remarks>
		public bool MatchesName (string what) {
			bool b = ConversionHelper.EqualsIgnoreCase (this.parName, what);
			return b;
		}

		/// <summary>
		/// Returns the parameter in the buddle 'ParamName = Value'.
		/// </summary>
		/// <returns>the part of the buddle up to the first eqal (=) sign.</returns>
		public string GetName () {
			string s = this.parName;
			return s;
		}

		/// <summary>
		/// Returns the value of the field in the <c>parName = value</c> buddle.
		/// </summary>
		/// <returns>the value as a String.</returns>
		public string GetValue () {
			string s = this.value;
			return s;
		}

		/// <summary>
		/// Returns the value of the field in the <c>parName = value</c> buddle.
		/// </summary>
		/// <returns>the value as a String.</returns>
		public string GetRawValue () {
			string s = this.value;
			return s;
		}

		/// <summary>
		/// Returns the value of the field in the <c>parName = value</c> buddle.
		/// </summary>
		/// <returns>the value as a boolean.</returns>
		public bool GetBoolValue () {
			string s = this.value.ToLower ().Trim ();
			bool b;
			// Comparison is case-insensitive after trimming; anything other than 1/0, yes/no,
			// true/false raises error 202.
			if (s.Equals ("1") || s.Equals ("yes") || s.Equals ("true")) b = true;
			else if (s.Equals ("0") || s.Equals ("no") || s.Equals ("false")) b = false;
			else throw new CodedException (202, "Error parsing boolean value \"" + this.parName + "\": [" + this.value + "]");
			return b;
		}

		/// <summary>
		/// Returns the integral value of the field in the <c>parName = value</c> buddle.
		/// </summary>
		/// <returns>the value as an int.</returns>
		/// <remarks>The value can be decimal or hexadecimal (starting with '0x').</remarks>
		public int GetIntValue () {
			string s = this.value.ToLower ().Trim ();
			int i;
			try {
				// The hex form parses at most 8 digits; values above 7FFFFFFF wrap to negative
				// ints rather than failing.
				if (s.StartsWith ("0x")) i = (int)ConversionHelper.ParseHexInt (StringUtil.JY (s, 2));
				else i = int.Parse (s);
			} catch (System.Exception e) {
				throw new CodedException (202, "Error parsing integer value \"" + this.parName + "\": [" + this.value + "]");
			}
			return i;
		}

		/// <summary>
		/// Returns the integral value of the field in the <c>parName = value</c> buddle.
		/// </summary>
		/// <returns>the value as a long.</returns>
		/// <remarks>The value can be decimal or hexadecimal (starting with '0x').</remarks>
		public long GetLongValue () {
			string s = this.value.ToLower ().Trim ();
			long l;
			try {
				if (s.StartsWith ("0x")) l = ConversionHelper.ParseHexLong (StringUtil.JY (s, 2));
				else l = long.Parse (s);
			} catch (System.Exception e) {
				throw new CodedException (202, "Error parsing long value \"" + this.parName + "\": [" + this.value + "]");
			}
			return l;
		}
	}
}
