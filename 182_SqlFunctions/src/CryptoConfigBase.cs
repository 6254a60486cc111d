/*
 * Disposable base carrying process-wide static flags and byte constants, plus per-instance
 * settings, a synchronization object and pending errors. ApplyConfig is the single name-based
 * entry for reading or changing configuration properties, and GetConfigValue wraps a raw setting
 * string for it. SetError and ThrowPendingErrors store and later raise errors under a lock on
 * SyncRoot, while OnDispose, OnError and the Compare methods are overridable hooks.
 */
using System;
using System.Configuration; // ConfigurationSettings
using System.Reflection; // Assembly, Type
namespace SqlFunctions
{
    // The class that implements the base interface for IDisposable objects.
    class CryptoConfigBase : System.IDisposable
    {
        protected static bool IsMono = false;
        public bool IsClosed = false;
        public static byte[] EmptyBytes = new byte[0];
        public static char[] EmptyChars = new char[0];
        public static byte[] CrBytes = { 13 };
        public static byte[] LfBytes = { 10 };
        public static byte[] CrLfBytes = { 13, 10 };
        public static byte[] DoubleCrLfBytes = { 13, 10, 13, 10 };
        public static string NewLine = "\r\n";
        /// <summary>
        /// NewLineBytes needs NewLine set first; static initializers run in declaration order, so
        /// these two must keep their order.
        /// </summary>
        public static byte[] NewLineBytes = ByteArrayUtils.ov(NewLine);
        public static string Backslash = "\\";
        /// <summary>
        /// These static flags are shared by every instance; the static constructor clears
        /// UsePlatformSecurityApi under Mono, and ApplyConfig can change both.
        /// </summary>
        public static bool UsePlatformSecurityApi = true;
        public static bool UseFipsCompliantApi = false;
        protected internal SettingsStore Settings = new SettingsStore(false);
        protected internal Asn1Exception PrimaryError = null;
        protected internal Asn1Exception SecondaryError = null;
        protected internal bool Disposed = false;
        protected internal object SyncRoot = null;
        // Synchronization object is assigned here.
        protected internal CryptoConfigBase(object syncRoot)
        {
            // A null syncRoot throws error 202 first; the charset mode then comes from
            // GetCharSize, which subclasses may override.
            this.SetSyncRoot(syncRoot);
            this.SetCharsetMode(this.GetCharSize());
        }
        ~CryptoConfigBase()
        {
            // Exceptions from Dispose are swallowed so none escapes the finalizer.
            try
            {
                Dispose();
            }
            catch
            {
            }
        }
        public void Dispose()
        {
            try
            {
                // The first Dispose passes true to OnDispose and later calls pass false; Disposed
                // is set and finalization suppressed even if OnDispose throws.
                this.OnDispose(!Disposed);
            }
            finally
            {
                Disposed = true;
                System.GC.SuppressFinalize(this);
            }
        }
        public virtual void OnDispose(bool disposing)
        {
        }
        public object GetSyncRoot()
        {
            return this.SyncRoot;
        }
        public void SetSyncRoot(object syncRoot)
        {
            if (syncRoot == null)
            {
                throw new Asn1Exception(202, "Synchronization object cannot be null.");
            }
            this.SyncRoot = syncRoot;
        }
        protected internal virtual int GetCharSize()
        {
            // Returns 1 when ByteArrayUtils.fa() reports code page 932, otherwise 0.
            if (ByteArrayUtils.fa().CodePage == 932)
            {
                return 1;
            }
            return 0;
        }
        public virtual void SetEnabled(bool enabled)
        {
        }
        public virtual void SetCharsetMode(int mode)
        {
            Settings.or(mode);
        }
        public virtual int GetCharsetMode()
        {
            return Settings.fa();
        }
        public virtual void SetCharset(string charset)
        {
            Settings.os(charset);
        }
        public virtual string GetCharset()
        {
            return Settings.fu();
        }
        public virtual void SetError(System.Exception error)
        {
            lock (this.SyncRoot)
            {
                // Null clears the primary error; otherwise only the first error is kept until
                // thrown, and a non-Asn1Exception is wrapped.
                if (error == null)
                {
                    PrimaryError = null;
                }
                else if (PrimaryError == null)
                {
                    PrimaryError = error as Asn1Exception ?? new Asn1Exception(error);
                }
            }
        }
        protected internal Asn1Exception GetPendingError()
        {
            return PrimaryError;
        }
        // Internal use only.
        protected internal void ThrowPendingErrors()
        {
            lock (this.SyncRoot)
            {
                // Each call clears and throws at most one error, primary first, so a secondary
                // error surfaces only on a later call.
                if (PrimaryError != null)
                {
                    Asn1Exception error = PrimaryError;
                    PrimaryError = null;
                    throw error;
                }
                if (SecondaryError != null)
                {
                    Asn1Exception error = SecondaryError;
                    SecondaryError = null;
                    throw error;
                }
            }
        }
        protected internal virtual string ApplyConfig(BindingContext setting)
        {
            // Every branch follows one pattern: when setting.fa() is true the current value is
            // returned as text, otherwise the value from the setting is stored and an empty string
            // is returned.
            if (setting.or("UsePlatformSecurityAPI"))
            {
                if (setting.fa())
                {
                    return "" + UsePlatformSecurityApi;
                }
                UsePlatformSecurityApi = setting.fb();
            }
            else if (setting.or("UseManagedSecurityAPI"))
            {
                if (setting.fa())
                {
                    // UseManagedSecurityAPI reads and writes the inverse of the same static flag.
                    return "" + !UsePlatformSecurityApi;
                }
                UsePlatformSecurityApi = !setting.fb();
            }
            else if (setting.or("UseFIPSCompliantAPI"))
            {
                if (setting.fa())
                {
                    return "" + UseFipsCompliantApi;
                }
                UseFipsCompliantApi = setting.fb();
                // The new FIPS flag is also passed on to CryptoProviderManager.rw.
                CryptoProviderManager.rw(UseFipsCompliantApi);
            }
            else if (setting.or("CryptoProvider"))
            {
                if (setting.fa())
                {
                    return CryptoProviderManager.rs().JG();
                }
                CryptoProviderManager.ra(setting.fQ());
            }
            else if (setting.or("charset") || setting.or("encoding"))
            {
                if (setting.fa())
                {
                    return this.GetCharset();
                }
                this.SetCharset(setting.fT());
            }
            else if (setting.or("charsetmode"))
            {
                if (setting.fa())
                {
                    return "" + this.GetCharsetMode();
                }
                this.SetCharsetMode(setting.fp());
            }
            else
            {
                // Any unrecognised name raises error 202, quoting setting.fu().
                throw new Asn1Exception(202, "Unknown config property name \"" + setting.fu() + "\".");
            }
            return "";
        }
        public string GetConfigValue(string setting)
        {
            return this.ApplyConfig(new BindingContext(setting));
        }
        // Internal use only. Reports the given error, or success when there is none.
        public void ReportError(Asn1Exception error)
        {
            if (error != null)
            {
                this.OnError(error.fa(), error.fu());
            }
            else
            {
                // The absence of an error is reported as code 0 with message "OK".
                this.OnError(0, "OK");
            }
        }
        public virtual void OnError(int code, string message)
        {
        }
        public virtual int CompareStrings(string first, string second)
        {
            return first.CompareTo(second);
        }
        public virtual int CompareIgnoreCase(string first, string second)
        {
            // Both sides are lowercased with the current culture before a culture-sensitive
            // CompareTo.
            return first.ToLower().CompareTo(second.ToLower());
        }
        public virtual int ComparePrefix(string first, string second, int length)
        {
            // Each string is cut to at most length characters, so shorter strings take part whole.
            int firstLength = System.Math.Min(first.Length, length);
            int secondLength = System.Math.Min(second.Length, length);
            return ByteArrayUtils.lE(first, 0, firstLength).CompareTo(ByteArrayUtils.lE(second, 0, secondLength));
        }
        static CryptoConfigBase()
        {
            try
            {
                // Any exception while reading configuration is ignored so type initialization
                // still completes.
                System.Configuration.ConfigurationSettings.GetConfig("");
            }
            catch (System.Exception)
            {
                // Swallow.
            }
            // Mono is recognised by the presence of the Mono.Runtime type, and on it the platform
            // security API default is switched off.
            if ((object)Type.GetType("Mono.Runtime") != null)
            {
                IsMono = true;
                UsePlatformSecurityApi = false;  // Override defaults for mono runtime.
            }
        }
    }
}
