using System;

namespace SqlFunctions {
	/// <summary> Text and byte constants.</summary>
	internal class TextConstants {
		/// <summary> Empty byte array</summary>
		public static byte[] EmptyBytes = new byte[0];
		/// <summary> Empty character array</summary>
		public static char[] EmptyChars = new char[0];
		/// <summary> CR</summary>
		public static byte[] CarriageReturn = new byte[1] {13};
		/// <summary> LF</summary>
		public static byte[] LineFeed = new byte[1] {10};
		/// <summary> BLANK</summary>
		public static byte[] Space = new byte[1] {32};
		/// <summary> TAB</summary>
		public static byte[] Tab = new byte[1] {9};
		/// <summary> CRLF</summary>
		public static byte[] CrLf = new byte[2] {13, 10};
		/// <summary> Double CRLF</summary>
		public static byte[] DoubleCrLf = new byte[4] {13, 10, 13, 10};
		/// <summary> New line string</summary>
		public static string NewLine = GetNewLine();
		/// <summary> New line bytes</summary>
		public static byte[] NewLineBytes = ConversionHelper.EncodeDefault(NewLine);
		/// <summary> Runtime version tag</summary>
		public static string VersionTag = GetVersionTag();
		/// <summary> Initialize static variables</summary>
		static TextConstants() {
			try {
				// Touches the configuration system before the static fields are used; any failure
				// is ignored.
				System.Configuration.ConfigurationSettings.GetConfig("");
			} catch (Exception) {}
		}
		/// <summary> New line.</summary>
		public static string GetNewLine() {
			string newLine = Environment.NewLine;
			return newLine;
		}
		/// <summary> Runtime version tag.</summary>
		public static string GetVersionTag() {
			// The tag is "DN" plus the major runtime version; for example, runtime 4.x gives
			// "DN4".
			string tag = "DN" + Environment.Version.Major;
			return tag;
		}
	} // class TextConstants
} // namespace
