using System;

namespace SqlFunctions {
	/// <summary>
	/// Selects the codepages used to convert texts into bytes.
	/// </summary>
	internal sealed class CharsetSelector : ConversionHelper {
		private const int INTERNAL_MODE = 0;
		private const int JAPANESE_MODE = 1;
		private const int END_MODES = 2;

		/// <summary>
		/// These two entries are the same ones the internal mode puts into its translation table.
		/// </summary>
		private static readonly ObjectList NO_CP;			// = { "", "US-ASCII" }
		private int mode;
		private string stdcp;
		private string currcp;

		static CharsetSelector () {
			NO_CP = new ObjectList ();
			NO_CP.Append ("");
			NO_CP.Append ("US-ASCII");
		}
		private ObjectList xlattbl = new ObjectList ();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="enabled">When true, the mode is chosen from the system default codepage.</param>
		/// <remarks>
		/// The Japanese mode is chosen when the default codepage is 932.
		/// </remarks>
		public CharsetSelector (bool enabled) {
			if (enabled) {
				// 932 is the Japanese default codepage; other systems get the internal mode.
				if (System.Text.Encoding.Default.CodePage == 932) // Japanese
					this.IntToMinimalBytes (1);
				else
					this.IntToMinimalBytes (0);
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public CharsetSelector () : this (true) {}

		/// <summary>
		/// Sets the mode and its translation table.
		/// </summary>
		/// <param name="mode">0 for the internal mode, 1 for the Japanese mode. Other values select 0.</param>
		internal new void IntToMinimalBytes (int mode) {
			// Out-of-range modes fall back to the internal mode, so the default branch below is
			// never reached.
			this.mode = mode < 0 || mode >= END_MODES ? INTERNAL_MODE : mode;
			this.xlattbl = new ObjectList ();
			switch (this.mode) {
				case INTERNAL_MODE:
					// In internal mode the current codepage is null, so encoding uses the system
					// default.
					this.currcp = this.stdcp = null;
					this.xlattbl.Append ("");
					this.xlattbl.Append ("US-ASCII");
					break;
				case JAPANESE_MODE:
					this.currcp = "ISO-2022-JP";
					this.stdcp = "";
					this.xlattbl.Append ("");
					this.xlattbl.Append ("US-ASCII");
					this.xlattbl.Append ("ISO-2022-JP");
					break;
				default: break;
			}
		}

		/// <summary>
		/// Returns the current mode.
		/// </summary>
		/// <returns>the current mode.</returns>
		internal new int GetNewLine () {
			int i = this.mode;
			return i;
		}

		/// <summary>
		/// Returns the codepages as "standard/current".
		/// </summary>
		/// <returns>The codepages.</returns>
		internal new string GetVersionTag () {
			string csInHere = this.stdcp == null ? "" : this.stdcp;
			// The current codepage is appended only when different, e.g. "" and "ISO-2022-JP" give
			// "ISO-2022-JP", while equal values give one name.
			if (this.currcp != null && this.currcp.Length > 0 && !csInHere.Equals (this.currcp)) {
				if (csInHere.Length > 0) csInHere += "/";
				csInHere += this.currcp;
			}
			string s = csInHere;
			return s;
		}

		/// <summary>
		/// Sets the codepages from a "standard/current" indication.
		/// </summary>
		/// <param name="cs">The codepages.</param>
		internal new void ParseDecimalLong (string cs) {
			if (cs == null) cs = "";
			int slash = cs.IndexOf ("/");
			this.stdcp = slash == -1 ? cs : StringUtil.H (cs, 0, slash);
			// Without a slash both codepages take the same value, so formatting gives back the
			// single name.
			this.currcp = slash == -1 ? cs : (StringUtil.JY (cs, slash + 1));
		}

		/// <summary>
		/// Converts the supplied message into a bytearray with respect to the current codepage.
		/// </summary>
		/// <param name="message">The message to convert.</param>
		/// <returns>The converted bytearray.</returns>
		internal byte[] GetBytesForCharset (string message) {
			// A null or empty current codepage falls back to the system default encoding.
			byte[] s = this.currcp != null && this.currcp.Length > 0 ?
				ConversionHelper.EncodeWithEncoding (message, this.currcp) :
				ConversionHelper.EncodeDefault (message);
			return s;
		}
	}
}
