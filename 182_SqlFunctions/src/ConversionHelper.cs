using System;
using System.Text;

namespace SqlFunctions {
	/// <summary>
	/// Provides various conversion utilities.
	/// </summary>
	internal class ConversionHelper : TextConstants {
		/// <summary>
		/// Extracts a bytearray from another one.
		/// </summary>
		/// <param name="source">The source bytearray.</param>
		/// <param name="ofs">The starting offset in <c>source</c>.</param>
		/// <param name="len">The count of bytes to extract.</param>
		/// <returns>a bytearray of the extracted bytes, or an empty bytearray.</returns>
		/// <remarks>
		/// The special cases are handled without exceptions.
		/// </remarks>
		public static byte[] Slice (byte[] source, int ofs, int len) {
			byte[] ret;
			if (source == null)
				ret = TextConstants.EmptyBytes;
			else {
				// Out-of-range arguments are clamped instead of thrown, e.g. length 10 with offset
				// 8 of 12 gives 4 bytes.
				if (ofs < 0) ofs = 0;
				else if (ofs > source.Length) ofs = source.Length;
				if (len < 0) len = 0;
				if (len > source.Length - ofs) len = source.Length - ofs;
				ret = CopyRange (source, ofs, len);
			}
			return ret;
		}

		private static byte[] CopyRange (byte[] source, int ofs, int len) {
			byte[] b = new byte[len];
			Array.Copy (source, ofs, b, 0, len);
			return b;
		}

		/// <summary>
		/// Transforms a text encoded with the default codepage and decodes the result with the default codepage.
		/// </summary>
		/// <param name="mode">The transformation mode.</param>
		/// <param name="text">The source text.</param>
		/// <returns>the transformed text</returns>
		internal static string TransformDefaultText (int mode, string text) { 
			string s = DecodeDefault (ConversionHelper.TransformBytes (mode, ConversionHelper.EncodeDefault (text)));
			return s;
		}

		/// <summary>
		/// Transforms a text encoded in UTF-8 and decodes the result as UTF-8.
		/// </summary>
		/// <param name="mode">The transformation mode.</param>
		/// <param name="text">The source text.</param>
		/// <returns>the transformed text</returns>
		internal static string TransformUtf8Text (int mode, string text) { 
			string s = DecodeNullTerminated (ConversionHelper.TransformBytes (mode, ConversionHelper.EncodeUtf8 (text)));
			return s;
		}

		/// <summary>
		/// Transforms a whole bytearray.
		/// </summary>
		/// <param name="mode">The transformation mode.</param>
		/// <param name="data">The source bytearray.</param>
		/// <returns>the transformed bytearray or an empty bytearray.</returns>
		internal static byte[] TransformBytes (int mode, byte[] data) {
			byte[] ret = TransformBytesRange (mode, data, 0, data.Length);
			return ret;
		}

		/// <summary>
		/// Transforms a range of a bytearray.
		/// </summary>
		/// <param name="mode">The transformation mode.</param>
		/// <param name="data">The source bytearray.</param>
		/// <param name="ofs">The starting offset in the source.</param>
		/// <param name="len">The count of bytes to transform.</param>
		/// <returns>the transformed bytearray or an empty bytearray.</returns>
		internal static byte[] TransformBytesRange (int mode, byte[] data, int ofs, int len) {
			// Any coded failure in the transform yields an empty array instead of propagating.
			TransformEngine engine = new TransformEngine (null, new object ());
			// The setup calls run before the mode is set and the transform is executed.
			engine.Ju (false); engine.X (data, ofs, len);
			engine.JQ (mode); byte[] details;
			try {
				engine.JH ();
			}
			catch (CodedException) {
				return TextConstants.EmptyBytes;
			}
			details = engine.Jv ();
			return details;
		}

		/// <summary>
		/// Transforms back a text encoded with the default codepage.
		/// </summary>
		/// <param name="mode">The transformation mode.</param>
		/// <param name="text">The source text.</param>
		/// <returns>the converted text</returns>
		public static string TransformDefaultTextMode (int mode, string text) { 
			string s = DecodeDefault (TransformBytesMode (mode, ConversionHelper.EncodeDefault (text)));
			return s;
		}

		/// <summary>
		/// Transforms back a text encoded in UTF-8.
		/// </summary>
		/// <param name="mode">The transformation mode.</param>
		/// <param name="text">The source text.</param>
		/// <returns>the converted string or an empty string.</returns>
		internal static string TransformUtf8TextMode (int mode, string text) { 
			string s = DecodeNullTerminated (TransformBytesMode (mode, ConversionHelper.EncodeUtf8 (text)));
			return s;
		}

		/// <summary>
		/// Transforms back a whole bytearray.
		/// </summary>
		/// <param name="mode">The transformation mode.</param>
		/// <param name="ba">The source bytearray.</param>
		/// <returns>the converted bytearray or an empty bytearray.</returns>
		internal static byte[] TransformBytesMode (int mode, byte[] ba) {
			byte[] b = ConversionHelper.TransformBytesWithFlag (mode, ba, 0, ba.Length, false);
			return b;
		}

		internal static byte[] TransformBytesWithFlag (int mode, byte[] s, int ofs, int len, bool p) {
			// Same pattern as the forward transform; the flag is passed through to the engine and
			// a coded failure likewise returns an empty array.
			TransformEngine engine = new TransformEngine (null, new object ());
			engine.rM (p); engine.H (s, ofs, len);
			engine.JQ (mode); byte[] details;
			try {
				engine.JX ();
			}
			catch (CodedException) {
				return TextConstants.EmptyBytes;
			}
			details = engine.Jn ();
			return details;
		}

		internal static byte[] IntToMinimalBytes (int val) { 
			byte[] retval;
			// Finds the shortest length keeping every nonzero high byte, e.g. 0x1234 gives 2
			// bytes; zero still gives one byte.
			int len = 4; uint mask = 0xFF000000;
			while (len > 1 && (mask & val) == 0) {
				len--; mask >>= 8;
			}
			retval = new byte[len];
			int idx;
			for (idx = 0; idx < len; idx++) {
				// Bytes are stored least significant first, unlike the big-endian helpers below.
				retval[idx] = (byte)val;
				val >>= 8;
			}
			return retval;
		}

		/// <summary>The function <c>SplitString</c> analyzes a string and creates an array of seperate strings</summary>
		/// <param name="Mand">string to be analyzed</param>
		/// <param name="ParseCharacters">string with characters that can be used to parse the source string</param>
		/// <param name="Trim1">Flag to remove leading and trailing spaces of the delivered strings</param>
		/// <param name="Trim2">Flag to keep the empty strings found between two delimiters</param>
		/// <returns>an array of strings.</returns>
		public static string[] SplitString (string Mand, string ParseCharacters, bool Trim1, bool Trim2) {
			// A null or empty source returns an empty array before the delimiter string is
			// touched.
			if (Mand == null || Mand.Length == 0) return new string[0];
			char[] Mand_ = Mand.ToCharArray();
			char[] ParseCharacters_ = ParseCharacters.ToCharArray();

			ObjectList arr = new ObjectList ();
			int NextFieldStart = 0, ix;
			for (ix = 0; ix < Mand_.Length; ix++) {
				for (int j = 0; j < ParseCharacters_.Length; j++) {
					if (Mand_[ix] == ParseCharacters_[j]) {
						int start = NextFieldStart, end = ix;
						if (Trim1) {
							while (start < end && Char.IsWhiteSpace (Mand_[start])) start++;
							while (start < end && Char.IsWhiteSpace (Mand_[end - 1])) end--;
						}
						// Empty fields are dropped unless Trim2 is set, e.g. "a,,b" gives
						// {"a","b"} without it.
						if (start != end || Trim2)
							arr.Add (StringUtil.H (Mand, start, end));
						NextFieldStart = ix + 1;
						break;
					}
				}
			}
			// The trailing field is neither trimmed nor dropped when empty, and a trailing
			// delimiter adds no empty field.
			if (NextFieldStart < Mand.Length) {
				arr.Add (StringUtil.JY (Mand, NextFieldStart));
			}
			return (string[]) arr.ToArray(typeof(string));
		}

		public static string[] SplitStringTrimmed (string source, string delims, bool skipWS) {
			string[] ss = SplitString (source, delims, skipWS, false);
			return ss;
		}

		/// <summary>
		/// Parses a decimal string into a long.
		/// </summary>
		/// <param name="s">The decimal string.</param>
		/// <returns>The converted long.</returns>
		public static long ParseDecimalLong (string s) { 
			long l = ParseLongWithBase (s, 10);
			return l;
		}

		/// <summary>
		/// Parses a string into a long.
		/// </summary>
		/// <param name="s">The source string.</param>
		/// <param name="radix">16 for hexadecimal, any other value for decimal.</param>
		/// <returns>The converted long.</returns>
		public static long ParseLongWithBase (string s, int radix) {
			// HexNumber accepts no "0x" prefix; callers must strip it first.
			long l = long.Parse (s, radix == 16 ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer);
			return l;
		}

		// Transforms the bytes of a long value and decodes them with the default codepage
		internal static string FormatLongAsText (long D, int Inc, bool BigEndian_) { 
			string s = DecodeDefault (TransformEngine.Jc (LongToBytes (D, Inc), BigEndian_));
			return s;
		}

		/// <summary>
		/// Returns a character of a text.
		/// </summary>
		/// <param name="Str">The source text.</param>
		/// <param name="ofs">The offset (0-based).</param>
		/// <returns>The character.</returns>
		public static char CharAt (TextBuilder Str, int ofs) { 
			char c = Str.Ju (ofs);
			return c;
		}

		/// <summary>
		/// Extracts a substring from a text.
		/// </summary>
		/// <param name="Str">The source text.</param>
		/// <param name="From">The starting offset. 0-based.</param>
		/// <param name="To">The ending offset.</param>
		/// <returns>The converted string.</returns>
		public static string SubstringOf (TextBuilder Str, int From, int To) { 
			string s = Str.Jc (From, To - From);
			return s;
		}

		public static string SubstringFrom (TextBuilder Str, int From) { 
			string s = SubstringOf (Str, From, Str.JH ());
			return s;
		}

		/// <summary>
		/// Extracts a substring from another one.
		/// </summary>
		/// <param name="Str">Source string.</param>
		/// <param name="From">Position of the first character in the from-string</param>
		/// <param name="Length">Position after the last character in the from-string</param>
		/// <returns>The converted substring.</returns>
		public static string Substring (string Str, int From, int Length) { 
			// The third argument is an end position, not a length: Substring("abcdef", 1, 4) gives
			// "bcd".
			string s = Str.Substring (From, Length - From);
			return s;
		}

		/// <summary>
		/// Compares two strings without regard to case.
		/// </summary>
		/// <param name="s1">The first string.</param>
		/// <param name="s2">The second string.</param>
		/// <returns>true if the strings are equal.</returns>
		public static bool EqualsIgnoreCase (string s1, string s2) {
			bool b = CompareIgnoreCase (s1, s2) == 0;
			return b;
		}

		/// <summary>
		/// Compares two strings without regard to case.
		/// </summary>
		/// <param name="s1">The first string to compare.</param>
		/// <param name="s2">The second string to compare.</param>
		/// <returns>0 if identical, a negative or positive value otherwise.</returns>
		public static int CompareIgnoreCase (string s1, string s2) {
			int i = String.Compare (s1, s2, true);
			return i;
		}

		// decodes bytes with the named codepage, US-ASCII when none is given
		internal static string DecodeBytes (byte[] ay, int offset, int length, string codepage) {
			try {
				// An empty or null codepage falls back to US-ASCII, unlike encoding, which falls
				// back to the system default.
				if (codepage == null || codepage.Length == 0) codepage = "US-ASCII";
				System.Text.Encoding enc = System.Text.Encoding.GetEncoding (codepage);
				string s = enc.GetString (ay, offset, length);
				return s;		
			} catch (System.Exception e) {
				// Unknown codepage names and range errors are rewrapped as coded exceptions
				// carrying code 700.
				throw new CodedException (e);
			}
		}

		internal static string DecodeBytesWithEncoding (byte[] v, string cp) {
			try {                           
				return DecodeBytes (v, 0, v.Length, cp);     
			} catch (System.Exception e) { throw new CodedException (e); }
		}

		/// <summary>
		/// Converts a byte array to a string with the system default codepage.
		/// </summary>
		/// <param name="ba">The source byte array.</param>
		/// <returns>The converted string.</returns>
		internal static string DecodeDefault (byte[] ba) {
			string s = DecodeDefaultRange (ba, 0, ba.Length);
			return s;
		}

		internal static Encoding GetDefaultEncoding() {
			// This returns the system default encoding, used for all
			// default-codepage conversions.
			Encoding enc = Encoding.Default;
			return enc;
		}

		/// <summary>
		/// Converts a byte array to a string with the system default codepage.
		/// </summary>
		/// <param name="ba">The source byte array.</param>
		/// <param name="beg">The starting offset in the array.</param>
		/// <param name="len">The count of bytes to convert.</param>
		/// <returns>The converted string.</returns>
		/// <remarks>
		/// Out-of-range offsets and lengths are not tested, but will cause a crash.
		/// </remarks>
		internal static string DecodeDefaultRange (byte[] ba, int beg, int len) {
			string s = GetDefaultEncoding ().GetString (ba, beg, len);
			return s;
		}

		/// <summary>
		/// Converts a byte array to a string with CodePage US-ASCII or ISO-8859-1 according to the actual platform.
		/// </summary>
		/// <param name="ba">The byte array.</param>
		/// <returns>The converted string.</returns>
		internal static string DecodeAscii (byte[] ba) {
			string s = DecodeAsciiRange (ba, 0, ba.Length);
			return s;
		}

		/// <summary>
		/// Converts a byte array to a string with CodePage US-ASCII or ISO-8859-1 according to the actual platform.
		/// </summary>
		/// <param name="ba">The source byte array</param>
		/// <param name="beg">The starting offset in the array</param>
		/// <param name="len">The count of bytes to convert</param>
		/// <returns>The converted string.</returns>
		internal static string DecodeAsciiRange (byte[] ba, int beg, int len) {
			string s;
			// WinCE uses US-ASCII; other platforms use ISO-8859-1, which maps every byte value to
			// a character.
			if (Environment.OSVersion.Platform == PlatformID.WinCE) {
				s = DecodeBytes (ba, beg, len, "US-ASCII");
			} else {
				s = DecodeBytes (ba, beg, len, "ISO-8859-1");
			}
			return s;
		}

		/// <summary>
		/// Converts a byte array to a string with UTF-8 CodePage.
		/// </summary>
		/// <param name="ba">The byte array.</param>
		/// <returns>The converted string.</returns>
		/// <remarks>
		/// In the case the byte array ends with a 0x00 terminator, the latter is ignored.
		/// </remarks>
		internal static string DecodeNullTerminated (byte[] ba) {
			string s;
			// Only one trailing zero byte is dropped; embedded zeros stay in the string.
			if (ba != null && ba.Length > 0 && ba[ba.Length - 1] == 0x00)
				s = DecodeUtf8Range (ba, 0, ba.Length - 1);
			else
				s = DecodeUtf8Range (ba, 0, ba.Length);
			return s;
		}

		/// <summary>
		/// Converts a byte array to a string with UTF-8 CodePage.
		/// </summary>
		/// <param name="ba">The byte array.</param>
		/// <param name="beg">The starting offset in the array.</param>
		/// <param name="len">The count of bytes to convert.</param>
		/// <returns>The converted string.</returns>
		internal static string DecodeUtf8Range (byte[] ba, int beg, int len) {
			string s = System.Text.Encoding.UTF8.GetString (ba, beg, len);
			return s;
		}

		/// <summary>
		/// Converts a string into a byte array with defined code page.
		/// </summary>
		/// <param name="s">string to be converted into a byte array</param>
		/// <param name="cp">codepage to be used</param>
		/// <returns>The converted bytearray</returns>
		internal static byte[] EncodeWithEncoding (string s, string cp) {
			byte[] ret;
			try {
				if (cp == null || cp.Length == 0)
					ret = EncodeDefault (s);
				else
					ret = System.Text.Encoding.GetEncoding (cp).GetBytes (s);
			} catch (System.Exception e) {
				throw new CodedException (e);
			}
			return ret;
		}                            

		/// <summary>
		/// Converts a string into a byte array witht the default codepage.
		/// </summary>
		/// <param name="s">string to be converted into a byte array</param>
		/// <returns>The converted bytearray</returns>
		internal static byte[] EncodeDefault (string s) {
			byte[] ba = GetDefaultEncoding ().GetBytes (s);
			return ba;
		}

		/// <summary>
		/// Converts a string into a byte array with CodePage ISO-8859-1 or US-ASCII, according to paltform.
		/// </summary>
		/// <param name="s">The source string.</param>
		/// <returns>the converted byte array</returns>
		internal static byte[] EncodeAscii (string s) {
			byte[] ba;
			if (Environment.OSVersion.Platform == PlatformID.WinCE) {
				ba = EncodeWithEncoding (s, "US-ASCII");
			} else {
				ba = EncodeWithEncoding (s, "ISO-8859-1");
			}
			return ba;
		}

		/// <summary>
		/// Converts a string into a byte array in UTF-8.
		/// </summary>
		/// <param name="s">string to be converted into a byte array</param>
		/// <returns>The converted bytearray</returns>
		internal static byte[] EncodeUtf8 (string s) {
			byte[] ba = System.Text.Encoding.UTF8.GetBytes (s);
			return ba;
		}

		/// <summary>
		/// Parses an hexadecimal string as an int.
		/// </summary>
		/// <param name="s">The string to convert.</param>
		/// <returns>The converted value.</returns>
		internal static long ParseHexInt (string s) { 
			// Parsed as int first, so the result is sign-extended when widened to long.
			long l = int.Parse (s, System.Globalization.NumberStyles.HexNumber); 
			return l;
		}

		/// <summary>
		/// Parses an hexadecimal string as a long.
		/// </summary>
		/// <param name="s">The string to convert.</param>
		/// <returns>The converted value.</returns>
		internal static long ParseHexLong (string s) {
			long l = long.Parse (s, System.Globalization.NumberStyles.HexNumber);
			return l;
		}

		/// <summary>
		/// Converts a big-endian <c>long</c> value into a bytearray.
		/// </summary>
		/// <param name="val">The long value to convert.</param>
		/// <param name="len">The expected length of the result.</param>
		/// <returns>the bytearray.</returns>
		public static byte[] LongToBytes (long val, int len) {
			byte[] ret = new byte[len];
			WriteBigEndian (val, ret, 0, len);
			return ret;
		}

		/// <summary>
		/// Stores a <c>long</c> value big-endian into a bytearray.
		/// </summary>
		/// <param name="val">The value to convert into into a <c>bytearray</c>.</param>
		/// <param name="b">The <c>bytearray</c> to store the converted value.</param>
		/// <param name="ofs">The starting offset in the target.</param>
		/// <param name="len">The count of bytes to store.</param>
		public static void WriteBigEndian (long val, byte[] b, int ofs, int len) {
			// Fills from the last byte backwards; when len is under 8 the high bytes of the value
			// are discarded, e.g. 0x1234 in 1 byte gives 0x34.
			int idx = ofs + len - 1;
			while (idx >= ofs) {
				b[idx] = (byte)(val & 0xFF);
				idx--; val >>= 8;
			}
		}

		/// <summary>
		/// Sole costructor.
		/// </summary>
		public ConversionHelper () {}

		/// <summary>
		/// Encoded once at type load with the platform-dependent single-byte codepage.
		/// </summary>
		internal static byte[] BeginCertificateMarker = EncodeAscii ("-----BEGIN CERTIFICATE-----");
		internal static byte[] EndCertificateMarker = EncodeAscii ("-----END CERTIFICATE-----");
	}
}
