using System;

namespace SqlFunctions {
	/// <summary>Configurable superclass, .NET version. Uses the 
	///          <c>Mono.Runtime</c> type to find out whether it's 
	///          - Microsoft .NET, or
	///          - Mono</summary>
	internal class ConfigurableBase {
		/// <summary>
		/// Set once by the static constructor from the presence of the Mono.Runtime type.
		/// </summary>
		protected static bool IsMono = false;
		/// <summary> Empty byte array.</summary>
		public  static byte[] EmptyBytes = new byte[0];
		/// <summary> Empty character array.</summary>
		public  static char[] EmptyChars = new char[0];
		/// <summary> CR line terminator.</summary>
		public  static byte[] CarriageReturn = new byte[1] {13};
		/// <summary> LF line terminator.</summary>
		public  static byte[] LineFeed = new byte[1] {10};
		/// <summary> CRLF line terminator.</summary>
		public  static byte[] CrLfBytes = new byte[2] {13, 10};
		/// <summary> Double CRLF line separator.</summary>
		public  static byte[] DoubleCrLfBytes = new byte[4] { 13,10,13,10};
		/// <summary> Default CRLF string.</summary>
		public  static string NewLine = "\r\n";
		/// <summary> Default CRLF array (of length 2).</summary>
		public static byte[] NewLineBytes = ConversionHelper.EncodeDefault(NewLine);
		/// <summary> Backslash separator.</summary>
		public static string Backslash = @"\";
		/// <summary> Use platform security API (<c>!Mono.Runtime</c>).</summary>
		public  static bool UsePlatformSecurityApi = true;
		/// <summary> Managed security flag.</summary>
		public  static bool ManagedSecurityFlag = false;
		/// <summary> Initialize static configuration data.</summary>
		static ConfigurableBase() {
			try {
				// Touches the configuration system early so later static setup runs after it is
				// loaded; any failure here is ignored on purpose.
				System.Configuration.ConfigurationSettings.GetConfig("");
			} catch (Exception) {}
			// Type.GetType returns null when the type cannot be found, so a non-null result means
			// the Mono runtime is loaded.
			IsMono = System.Type.GetType("Mono.Runtime") != null;
			if(IsMono) {
				// Under Mono the platform security API is switched off by default; it can still be
				// turned back on through ApplyProperty.
				UsePlatformSecurityApi = false;
			}
		}
		/// <summary>Initialization flag.</summary>
		public bool IsInitialized = false;
		/// <summary>Configuration container.</summary>
		protected internal CharsetSelector config = new CharsetSelector(false);
		/// <summary> Pending exception.</summary>
		protected internal CodedException PendingException = null;
		/// <summary> Secondary pending exception.</summary>
		protected internal CodedException SecondaryException = null;
		/// <summary> Whether this object has been disposed.</summary>
		protected internal bool IsDisposed = false;
		/// <summary> Synchronization object.</summary>
		protected internal object SyncRoot = null;
		/// <summary> Initialize.</summary>
		protected internal ConfigurableBase(object syncRoot) {
			// The sync root is set first because later methods lock on it; a null argument throws
			// code 202 before any mode is set.
			SetSyncRoot(syncRoot);
			SetMode(DetectShiftJis());
		}
		/// <summary> Set synchronization object.</summary>
		public void SetSyncRoot(object syncRoot) {
			if(syncRoot == null) {
				throw new CodedException(202, "Synchronization object cannot be null.");
			}
			SyncRoot = syncRoot;
		}
		/// <summary> Get default character set mode.</summary>
		/// <returns>1 when the default code page is Shift-JIS, otherwise 0.</returns>
		protected internal virtual int DetectShiftJis() {
			// Code page 932 is Shift-JIS, so the result is 1 for it and 0 for every other default
			// code page.
			return ((ConversionHelper.GetDefaultEncoding().CodePage == 932) ? 1 : 0);
		}
		/// <summary> Set GUI availability (no effect here).</summary>
		public virtual void SetGuiAvailable(bool available) {
			/* Do nothing */
		}
		/// <summary> Set mode of treating character set data</summary>
		public virtual void SetMode(int mode) {
			config.IntToMinimalBytes(mode);
		}
		/// <summary> Get mode of treating character set data</summary>
		public virtual int GetMode() {
			int mode = config.GetNewLine();
			return mode;
		}
		/// <summary> Set character set</summary>
		public virtual void SetCharset(string charset) {
			config.ParseDecimalLong(charset);
		}
		/// <summary> Get character set</summary>
		public virtual string GetCharset() {
			string charset = config.GetVersionTag();
			return charset;
		}
		/// <summary> Set pending exception.</summary>
		public virtual void SetPendingException(Exception exception) {
			// Only the first error is kept: a later non-null exception is dropped while one is
			// pending, and passing null clears it.
			lock(SyncRoot) {
				if(exception == null) {
					PendingException = null;
				} else if(PendingException == null) {
					// Foreign exceptions are wrapped so callers always receive a CodedException
					// with an error code.
					PendingException =  (exception is CodedException) ? (CodedException)exception : new CodedException(exception);
				}
			}
		}
		/// <summary> Throw pending exception, if any</summary>
		protected internal void ThrowPendingException() {
			lock(SyncRoot) {
				if(PendingException != null) {
					try {
						// The finally clears the field before the exception leaves, so each
						// pending error is thrown exactly once.
						throw PendingException;
					} finally {
						PendingException = null;
					}
				}
				// This is reached only when no primary exception was pending, because the throw
				// above exits the method.
				if(SecondaryException != null) {
					try {
						throw SecondaryException;
					} finally {
						SecondaryException = null;
					}
				}
			}
		}
		/// <summary> Get or set a configuration property.</summary>
		protected internal virtual string ApplyProperty(CommandLineOption option) {
			if(option.MatchesName("UsePlatformSecurityAPI")) {
				if(option.IsFlag()) {
					// A bare flag with no value reads the setting; given a value it writes the
					// setting and returns an empty string.
					return "" + UsePlatformSecurityApi;
				}
				UsePlatformSecurityApi = option.GetBoolValue();
			} else if(option.MatchesName("UseManagedSecurityAPI")) {
				if(option.IsFlag()) {
					return "" + !UsePlatformSecurityApi;
				}
				// The managed flag is the inverse of the platform flag and is stored in that same
				// field.
				UsePlatformSecurityApi = !option.GetBoolValue();
			} else if(option.MatchesName("charset") || option.MatchesName("encoding")) {
				if(option.IsFlag()) {
					return GetCharset();
				}
				SetCharset(option.GetRawValue());
			} else if(option.MatchesName("charsetmode")) {
				if(option.IsFlag()) {
					return "" + GetMode();
				}
				SetMode(option.GetIntValue());
			} else {
				// Names that no branch recognises throw code 202, so subclasses must handle their
				// own names before deferring here.
				throw new CodedException(202, $"Unknown config property name \"{option.GetName()}\".");
			}
			return "";
		}
		/// <summary> Get configuration parameter.</summary>
		public string GetConfigProperty(string name) {
			// The bare name forms a flag-style option, so this always takes the read branch of
			// ApplyProperty.
			return ApplyProperty(new CommandLineOption(name));
		}
		/// <summary> Internal exception handler.</summary>
		public void ReportResult(CodedException exception) {
			if(exception != null) {
				OnResult(exception.GetErrorCode(), exception.GetMessageText());
			} else {
				// A null exception is reported as success with code 0.
				OnResult(0, "OK");
			}
		}
		/// <summary> Internal result handler (child overrides).</summary>
		public virtual void OnResult(int code, string message) {
		}
		/// <summary> Compare routine (case dependent).</summary>
		public virtual int CompareStrings(string first, string second) {
			return first.CompareTo(second);
		}
		/// <summary> Compare routine (case independent).</summary>
		public virtual int CompareIgnoreCase(string first, string second) {
			// ToLower uses the current culture, so the ordering can differ between locales.
			return (first.ToLower().CompareTo(second.ToLower()));
		}
		/// <summary> Compare routine (case dependent, length limit).</summary>
		public virtual int ComparePrefix(string first, string second, int length) {
			// Each string is cut to at most length characters; for example, "abcd" and "abxy" with
			// length 2 both become "ab" and compare equal.
			int firstLength = Math.Min(first.Length, length);
			int secondLength = Math.Min(second.Length, length);

			return ConversionHelper.Substring(first, 0, firstLength).CompareTo(ConversionHelper.Substring(second, 0, secondLength));
		}
	} // class ConfigurableBase
} // namespace
