using System;
using System.Configuration;
using System.Text;

namespace SqlFunctions
{
	/// <summary>
	/// Constants
	/// </summary>
	internal class TextConstants2
	{
		/// <summary>
		/// An empty byte array
		/// </summary>
		public static byte[] EmptyBytes = new byte[0];

		/// <summary>
		/// An empty char array
		/// </summary>
		public static char[] EmptyChars = new char[0];

		/// <summary>
		/// An empty string
		/// </summary>
		public static string Empty = "";

		/// <summary>
		/// Text representation of the caridge return character
		/// </summary>
		public static string CarriageReturn = Convert.ToString('\r');

		/// <summary>
		/// Text representation of the newline character
		/// </summary>
		public static string LineFeed = Convert.ToString('\n');

		/// <summary>
		/// Text representation of the colon character
		/// </summary>
		public static string Colon = Convert.ToString(':');

		/// <summary>
		/// Text representation of the line separator
		/// </summary>
		public static string CrLf = CarriageReturn + LineFeed;

		/// <summary>
		/// Byte representation of the caridge return character
		/// </summary>
		public static byte[] CrBytes = new byte[] { 0x0d };

		/// <summary>
		/// Byte representation of the newline character
		/// </summary>
		public static byte[] LfBytes = new byte[] { 0x0a };

		/// <summary>
		/// Byte representation of the space character
		/// </summary>
		public static byte[] SpaceBytes = new byte[] { 0x20 };

		/// <summary>
		/// Byte representation of the tab character
		/// </summary>
		public static byte[] TabBytes = new byte[] { 0x09 };

		/// <summary>
		/// Byte representation of the caridge return character newline character pair
		/// </summary>
		public static byte[] CrLfBytes = new byte[] { 0x0d, 0x0a };

		/// <summary>
		/// Byte representation of the two caridge return character newline character pairs
		/// </summary>
		public static byte[] DoubleCrLfBytes = new byte[] { 0x0d, 0x0a, 0x0d, 0x0a };

		/// <summary>
		/// Text representation of the backslash character
		/// </summary>
		public static string Backslash = "\\";

		/// <summary>
		/// Suggested newline character combination of the environment
		/// </summary>
		public static string NewLine = TextConstants2.GetNewLine();

		/// <summary>
		/// Suggested newline character combination of the environment, as bytes
		/// </summary>
		public static byte[] NewLineBytes = StringUtil.GetDefaultBytes(TextConstants2.NewLine);

		/// <summary>
		/// Determine a suggested newline character combination for the current .net implementation.
		/// </summary>
		public static string GetNewLine()
		{
			// The value is taken from the runtime, so it is CRLF on Windows and LF on Unix-like
			// systems.
			return System.Environment.NewLine;
		}

		/// <summary>
		/// Determine the .NET Framework version we are running on.
		/// </summary>
		/// <returns>Text describing the .NET Framework version</returns>
		public static string GetDotNetVersionTag()
		{
			// Only the major version is used, so for example runtime 4.0.30319 gives "DN4".
			return "DN" + Environment.Version.Major;
		}

		/// <summary>
		/// Static constructor, touching the configuration system
		/// </summary>
		static TextConstants2()
		{
			// Any failure is swallowed here, because an exception thrown from a static constructor
			// would make the whole type unusable.
			try { ConfigurationSettings.GetConfig("" ); } catch ( Exception ) { }
		}

		/// <summary>
		/// Text describing the .NET Framework version - DN followed by the major version number
		/// </summary>
		public static string DotNetVersionTag = TextConstants2.GetDotNetVersionTag();
	}

	/// <summary>
	/// Constants for encoding names
	/// </summary>
	internal sealed class StringUtil : TextConstants2
	{
		/// <summary>
		/// UTF-8 unicode character set encoding
		/// </summary>
		internal static string Utf8Name = "UTF-8";
		/// <summary>
		/// Default character set encoding
		/// </summary>
		internal static string EmptyEncodingName = TextConstants2.Empty;
		/// <summary>
		/// US ASCII character set encoding
		/// </summary>
		internal static string AsciiEncodingName = "US-ASCII";
		/// <summary>
		/// Latin-1 ANSI character set encoding
		/// </summary>
		internal static string Latin1EncodingName = "ISO-8859-1";
		/// <summary>
		/// Japanese character set encoding 1
		/// </summary>
		internal static string Iso2022JpEncodingName = "ISO-2022-JP";
		/// <summary>
		/// Japanese character set encoding 2
		/// </summary>
		internal static string ShiftJisEncodingName = "SJIS";

		/// <summary>
		/// Fallback character set encoding, same as the default one
		/// </summary>
		internal static string FallbackEncodingName = EmptyEncodingName;
		/// <summary>
		/// Alias of the US ASCII character set encoding
		/// </summary>
		internal static string AsciiEncodingAlias = AsciiEncodingName;

		/// <summary>
		/// Opening marker of a certificate in Base64 format
		/// </summary>
		internal static byte[] BeginCertificateBytes = StringUtil.GetPlatformBytes("-----BEGIN CERTIFICATE-----");
		/// <summary>
		/// Closing marker of a certificate in Base64 format
		/// </summary>
		internal static byte[] EndCertificateBytes = StringUtil.GetPlatformBytes("-----END CERTIFICATE-----");

		/// <summary>
		/// Get text, not returning null for null objects
		/// </summary>
		/// <param name="text">Object to get text representation from</param>
		/// <returns>Text representation, empty if null</returns>
		public static string NullToEmpty ( string text )
		{
			// Only null is replaced; an empty or whitespace string comes back as it is.
			return text == null ? TextConstants2.Empty : text;
		}

		/// <summary>
		/// Split text at specified character. DONT USE IN COMMON.
		/// </summary>
		/// <param name="text">Text to split</param>
		/// <param name="separators">Any of the characters to split at</param>
		/// <param name="trim">Trim empty spaces around start and end of every part</param>
		/// <param name="includeEmpty">Include empty strings</param>
		/// <returns>Parts not containing the split text</returns>
		public static string[] SplitWithOptions ( string text, string separators, bool trim, bool includeEmpty )
		{
			// Null and empty text both give an empty array, whatever the other flags are.
			if ( text == null || text.Length == 0 )
			{
				return new string[0];
			}

			char[] chars = text.ToCharArray();
			// A null separators string throws here for any non-empty text.
			char[] separatorChars = separators.ToCharArray();
			ObjectList parts = new ObjectList();
			int start = 0;

			for ( int i = 0; i < chars.Length; ++i )
			{
				for ( int j = 0; j < separatorChars.Length; ++j )
				{
					if ( chars[i] == separatorChars[j] )
					{
						int partStart = start;
						int partEnd = i;

						//Trim empty starts and ends
						if ( trim )
						{
							while ( partStart < partEnd && Char.IsWhiteSpace(chars[partStart]) )
								++partStart;

							// The trim loops stop when the two ends meet, so a part made only of
							// whitespace trims down to empty.
							while ( partStart < partEnd && Char.IsWhiteSpace(chars[partEnd - 1]) )
								--partEnd;
						}

						//Add part if requested
						if ( partStart != partEnd || includeEmpty )
						{
							parts.Add(StringUtil.SubstringRange(text, partStart, partEnd));
						}

						start = i + 1;
						break;
					}
				}
			}

			// The last part is trimmed like the others, and a trailing separator adds an empty
			// part when includeEmpty is set, so "a," gives "a" and "".
			int lastStart = start;
			int lastEnd = text.Length;

			if ( trim )
			{
				while ( lastStart < lastEnd && Char.IsWhiteSpace(chars[lastStart]) )
					++lastStart;

				while ( lastStart < lastEnd && Char.IsWhiteSpace(chars[lastEnd - 1]) )
					--lastEnd;
			}

			if ( lastStart != lastEnd || includeEmpty )
			{
				parts.Add(StringUtil.SubstringRange(text, lastStart, lastEnd));
			}

			// The cast to string[] requires that ToArray builds an array of the requested element
			// type.
			return (string[])parts.ToArray(typeof(string));
		}

		/// <summary>
		/// Split text at specified character. Empty lines are always removed.
		/// </summary>
		/// <param name="text">Text to split</param>
		/// <param name="separators">Any of the characters to split at</param>
		/// <param name="trim">Trim empty spaces around start and end of every part</param>
		/// <returns>Parts not containing the split text</returns>
		public static string[] SplitTrimming ( string text, string separators, bool trim )
		{
			return StringUtil.SplitWithOptions(text, separators, trim, false);
		}

		/// <summary>
		/// Split text at specified character. Empty lines are always removed.
		/// </summary>
		/// <param name="text">Text to split</param>
		/// <param name="separators">Any of the characters to split at</param>
		/// <returns>Parts not containing the split text</returns>
		public static string[] SplitSimple ( string text, string separators )
		{
			return StringUtil.SplitTrimming(text, separators, false);
		}

		/// <summary>
		/// Get the text between two positions
		/// </summary>
		/// <param name="buffer">String to get text from</param>
		/// <param name="start">Copy from character ...</param>
		/// <param name="end">... until before character</param>
		/// <returns>Text between the positions</returns>
		public static string ExtractSubstring ( TextBuilder buffer, int start, int end )
		{
			// The end is exclusive; for example start 2 and end 5 take three characters.
			return buffer.Substring(start, end - start);
		}

		/// <summary>
		/// Get the text after a position
		/// </summary>
		/// <param name="text">String to get text from</param>
		/// <param name="start">Copy from character ...</param>
		/// <returns>Text from position to end</returns>
		public static string SubstringFrom ( string text, int start )
		{
			return text.Substring(start);
		}

		/// <summary>
		/// Get the text between two positions
		/// </summary>
		/// <param name="text">String to get text from</param>
		/// <param name="start">Copy from character ...</param>
		/// <param name="end">... until before character</param>
		/// <returns>Text between the positions</returns>
		public static string SubstringRange ( string text, int start, int end )
		{
			// The end is exclusive, and end must not be less than start, or Substring throws.
			return text.Substring(start, end - start);
		}

		/// <summary>
		/// Determine if two strings are equal, ignoring case
		/// </summary>
		/// <param name="first">String A</param>
		/// <param name="second">String B</param>
		/// <returns>true if the strings are equal</returns>
		public static bool EqualsIgnoreCase ( string first, string second )
		{
			return StringUtil.CompareIgnoreCase(first, second) == 0;
		}

		/// <summary>
		/// Determines how two strings compare, ignoring case
		/// </summary>
		/// <param name="first">Compare string A</param>
		/// <param name="second">Compare string B</param>
		/// <returns>Less than 0 when string A is less than string B, greater than 0 when string A is greater than string B, and 0 if they are equal</returns>
		public static int CompareIgnoreCase ( string first, string second )
		{
			// String.Compare treats null as less than any string and two nulls as equal, so null
			// and null count as equal here.
			return String.Compare(first, second, true);
		}

		/// <summary>
		/// Get current character set encoding
		/// </summary>
		internal static Encoding GetDefaultEncoding ()
		{
			return Encoding.Default;
		}

		/// <summary>
		/// Encode text to bytes using specific character set. Defaults to the system's default character set if no character set is specified.
		/// </summary>
		/// <param name="text">Text to encode</param>
		/// <param name="encodingName">Character set to use with encoding</param>
		/// <returns>Encoded text as bytes</returns>
		internal static byte[] GetBytesWithEncoding ( string text, string encodingName )
		{
			// Null and empty names both fall back to the default encoding; an unknown name makes
			// GetEncoding throw.
			if ( encodingName == null || encodingName.Length == 0 )
				return StringUtil.GetDefaultBytes(text);

			return Encoding.GetEncoding(encodingName).GetBytes(text);
		}

		/// <summary>
		/// Encode text to bytes using the system's default character set.
		/// </summary>
		/// <param name="text">Text to encode</param>
		/// <returns>Encoded text as bytes</returns>
		internal static byte[] GetDefaultBytes ( string text )
		{
			return StringUtil.GetDefaultEncoding().GetBytes(text);
		}

		/// <summary>
		/// Encode text to bytes using Latin-1, or US-ASCII on Windows CE.
		/// </summary>
		/// <param name="text">Text to encode</param>
		/// <returns>Encoded text as bytes</returns>
		internal static byte[] GetPlatformBytes ( string text )
		{
			// Windows CE takes US-ASCII instead of Latin-1; both encode the certificate marker
			// text to the same bytes.
			if ( Environment.OSVersion.Platform == PlatformID.WinCE )
				return StringUtil.GetBytesWithEncoding(text, StringUtil.AsciiEncodingName);

			return StringUtil.GetBytesWithEncoding(text, StringUtil.Latin1EncodingName);
		}
	}

	/// <summary>
	/// Byte conversion helpers
	/// </summary>
	internal sealed class ByteConverter
	{
		/// <summary>
		/// Encode text using the system's default character set
		/// </summary>
		/// <param name="text">Text to encode</param>
		/// <returns>Encoded text as bytes</returns>
		public static byte[] ToBytes ( string text )
		{
			return StringUtil.GetBytesWithEncoding(text, null);
		}
	}
}
