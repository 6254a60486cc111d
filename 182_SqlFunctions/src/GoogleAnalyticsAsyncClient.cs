/*
 * Provides internal helpers for secure-session and certificate work: a per-session sequence
 * counter tied to a CipherSuite, a size-capped expiring cache keyed by fingerprint text, a
 * certificate tool that lists stores and chains as tab-separated text, and a disposable wrapper
 * around a native credentials handle. CacheEntry2 and EntryCache work as a pair: entries carry
 * their creation time and expiry check, and the cache uses these to drop expired or oldest entries
 * under a lock. CertificateCreator routes every listed item both to an optional IChainPolicy owner
 * and to a StringWriter that each listing method recreates and returns as a string. The other
 * types stand alone.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion








namespace SqlFunctions
{
    /// <summary>
    /// Keeps per-session state: a transport cipher suite, a version number, a freshness flag and a
    /// running sequence number. The transport must be set through SelectTransport or UseTransport
    /// before SendData or SendSigned, since both call straight into it.
    /// </summary>
    internal sealed class MessageSession
    {
        #region Private Fields

        /// <summary>
        /// Starts false and is set to true only by Reset; nothing here sets it back to false.
        /// </summary>
        private bool fresh = false;
        private long sequence = new long();

        #endregion


        #region Public Interface

		// Properties

        public void SelectTransport(int suiteId)
        {
            this.transport = CipherSuite.FindById(suiteId);
        }

        public void UseTransport(CipherSuite suite)
        {
            // Stores the result of suite.Clone() rather than the caller's object, whereas
            // SelectTransport keeps whatever FindById returns.
            this.transport = suite.Clone();
        }

        public int GetVersion()
        {
            int _r__ = this.version;

            return _r__;
        }

        public void SetVersion(int version)
        {
            this.version = version;
        }

        public CipherSuite transport;
        private int version;

        // Methods

        public void Reset()
        {
            this.fresh = true;
            // Restarts numbering so that the next NextSequence call returns 0.
            this.sequence = 0L;
        }

        public bool IsFresh()
        {
            bool _r__ = this.fresh;

            return _r__;
        }

        public long NextSequence()
        {
            long _r__, tmp;
            // Post-increment: the old value is returned and the field moves on by one, so after
            // Reset successive calls return 0, 1, 2 and so on.
            this.sequence = (tmp = this.sequence) + 1L;
            _r__ = tmp;

            return _r__;
        }

        public void SendData(byte[] data)
        {
            // The data is passed to the transport's SetMacKey.
            this.transport.SetMacKey(data);
        }

        public void SendSigned(byte[] key, byte[] iv)
        {
            this.transport.SetKeyAndIv(key, iv);
        }

        #endregion
    }
    /// <summary>
    /// Cached item pairing a fingerprint with a payload, stamped with its creation time in Unix
    /// milliseconds so it can expire and be compared by age. EntryCache stores these under the text
    /// form of the fingerprint.
    /// </summary>
    internal sealed class CacheEntry2
    {
        #region Private Fields

        private byte[] fingerprint;
        private byte[] payload;

        #endregion


        #region Public Interface

		// Constructors

        public CacheEntry2(byte[] fingerprint, byte[] payload)
        {
            this.fingerprint = fingerprint;
            this.payload = payload;
            // This stamp drives both IsValid and IsOlderThan and is never updated afterwards.
            this.created = SystemUtil.UnixTimeMillis();
        }

        // Properties

        long created;
        string label;

        // Methods

        public byte[] GetFingerprint()
        {
            byte[] _r__ = this.fingerprint;

            return _r__;
        }

        public byte[] GetPayload()
        {
            byte[] _r__ = this.payload;

            return _r__;
        }

        public void SetLabel(string label)
        {
            this.label = label;
        }

        public bool MatchesLabel(string label)
        {
            bool __r;

            // A null argument never matches; a non-null argument against an unset label also
            // fails, because Equals(null) is false.
            if (label != null)
                __r = label.Equals(this.label);
            else
                __r = false;

            return __r;
        }

        public string GetFingerprintText()
        {
            string __r = CacheEntry2.ToFingerprintText(this.fingerprint);

            return __r;
        }

        public bool IsValid()
        {
            bool __r;

            // Entries with no fingerprint are never valid. Otherwise an entry is valid while now
            // is strictly below created + Lifetime (36,000,000 ms, ten hours): created at 1,000 ms
            // it is still valid at 36,000,999 and expired at 36,001,000. Lifetime is a public
            // static field, so changing it affects every entry's next check.
            if (this.fingerprint != null && this.fingerprint.Length != 0)
                __r = (SystemUtil.UnixTimeMillis() < (this.created + CacheEntry2.Lifetime));
            else
                __r = false;

            return __r;
        }

        public bool IsOlderThan(CacheEntry2 other)
        {
            bool __r;

            // Treating null as newer than anything lets EntryCache.Prune start with no candidate
            // and take the first entry it sees. Equal creation times return false, so the
            // earlier-seen entry wins a tie.
            if (other != null)
                __r = (this.created < other.created);
            else
                __r = true;

            return __r;
        }

        #endregion


        #region Internal Interface

		// Constants

        public static long Lifetime = ((long) 36000000);

		// Methods

        public static string ToFingerprintText(byte[] fingerprint)
        {
            // The same conversion builds the key in both EntryCache.Add and EntryCache.Get, so a
            // lookup succeeds only when the fingerprint converts to the same text as the stored
            // one.
            string __r = ByteArrayUtils.oX(PercentDecoder.sM(fingerprint, true));

            return __r;
        }

        public bool MatchesFingerprint(byte[] other)
        {
            bool __r;

            // other must not be null. Arrays of different length fail at once; otherwise bytes are
            // compared in order and the loop stops at the first mismatch, e.g. {1,2,3} against
            // {1,9,3} stops at index 1.
            if (other.Length != this.fingerprint.Length)
            {
                __r = false;
            }
            else
            {
                __r = true;

                for (int i = 0; i < other.Length; i++)
                {
                    if (other[i] != this.fingerprint[i])
                    {
                        __r = false;
                        break;
                    }
                }
            }

            return __r;
        }

        #endregion
    }
    /// <summary>
    /// Shared store of CacheEntry2 objects keyed by fingerprint text, with every read and write
    /// made while holding syncRoot. Expired entries are dropped on lookup, and the table is pruned
    /// once it grows past maxEntries.
    /// </summary>
    internal sealed class EntryCache
    {
        #region Private Fields

        private System.Collections.Hashtable entries = new System.Collections.Hashtable();

        private object syncRoot = new object();
        /// <summary>
        /// Checked after each Add, so pruning first happens when the count reaches 201.
        /// </summary>
        private int maxEntries = 200;

        #endregion


        #region Public Interface

		// Methods

        public void Add(CacheEntry2 entry)
        {
            lock (this.syncRoot)
            {
                // An entry whose fingerprint text is already present replaces the old one, so the
                // count grows only for new keys.
                SystemHelper2.SetItem(this.entries, entry.GetFingerprintText(), entry);

                // Prune clears the single oldest entry plus any expired ones.
                if (SystemHelper2.GetCount(this.entries) > this.maxEntries)
                    this.Prune();
            }
        }

        public CacheEntry2 Get(byte[] fingerprint)
        {
            string key;
            CacheEntry2 __r;

            lock (this.syncRoot)
            {
                // Retrieve the entry from the table.
                key = CacheEntry2.ToFingerprintText(fingerprint);
                // A miss returns null straight from the table.
                __r = (CacheEntry2) SystemHelper2.GetItem(this.entries, key);

                // If the entry is expired, delete it.
                if (__r != null)
                {
                    if (!__r.IsValid())
                    {
                        // Assigning null under the key is how this class retires entries, both
                        // here and in Prune.
                        SystemHelper2.SetItem(this.entries, key, null);
                        __r = null;
                    }
                }
            }

            return __r;
        }

        #endregion


        #region Private Interface

		// Methods

        private void Prune()
        {
            // Runs inside Add's lock, so the table cannot change between the scan and the
            // removals.
            CacheEntry2 oldest = null;
            System.Collections.IEnumerator _enum = SystemHelper2.GetDictionaryEnumerator(this.entries);
            ObjectList2 expired = new ObjectList2();

            // Build a list of expired entries, and find the oldest entry.
            while (_enum.MoveNext())
            {
                // The enumerator yields keys; each is looked up again to get its entry.
                string key = (string) _enum.Current;
                CacheEntry2 entry = (CacheEntry2) SystemHelper2.GetItem(this.entries, key);

                if (!entry.IsValid())
                    expired.Add(key);

                // Because IsOlderThan(null) is true, the first entry seen becomes the initial
                // candidate.
                if (entry.IsOlderThan(oldest))
                    oldest = entry;
            }

            // Retire the oldest entry, if there is one.
            if (oldest != null)
                SystemHelper2.SetItem(this.entries, oldest.GetFingerprintText(), null);

            // Clear out any remaining expired entries.
            for (int i = 0; i < expired.CountItems(); i++)
            {
                // Removals wait until the scan has finished, so the table is not changed while it
                // is being enumerated; the oldest entry may also appear in this list, which only
                // repeats the null assignment.
                SystemHelper2.SetItem(this.entries, (string) expired.ElementAt(i), null);
            }
        }

        #endregion
    }
    /// <summary>
    /// Certificate store and chain tool configured through setters and ApplyConfig. Each listing
    /// method puts a fresh StringWriter in output, every item found goes through one of the Write
    /// methods, which notify the IChainPolicy owner if there is one and append a tab-separated
    /// line, and the collected text is returned.
    /// </summary>
    internal sealed class CertificateCreator : CryptoConfigBase
    {

        #region Private Fields
		
		/// <summary>
		/// Holding the delegate in a field keeps it reachable by the garbage collector for this
		/// object's lifetime, while native enumeration calls back through it.
		/// </summary>
		nsoftware.Sys.Internal.Public.WinSSL.StoreEnumCallbackDelegate storeEnumCallback;
        Certificate certificate = new Certificate();
        ObjectList2 certificateExtensions = new ObjectList2();
        int keyLength = 1024;
        int importCertAction = 3;
        int keyType = 0;
        int publicExponent = 0;
        int storeType = 0;
        int validityDays = 365;
        string comment = "";
        string containerName = "";
        string password = "";
        string signatureAlgorithm = "SHA1";
        string storeLocation = "";
        string keyContainer = "";
        string galdalinData = "";
        string provider = "Microsoft Base Cryptographic Provider v1.0";
        bool replaceKey = false;
        /// <summary>
        /// Default store name; ResetState assigns the same value again.
        /// </summary>
        byte[] storeName = ByteArrayUtils.ov("MY");  // Store
        string[] outputFormat = new string[] { "" };
        /// <summary>
        /// Null until a listing method runs; the Write methods rely on one of those methods having
        /// created it first.
        /// </summary>
        System.IO.StringWriter output = null;
        IChainPolicy policy = null;
        string subjectAltNames = "";

        #endregion


        #region Public Interface

        internal CertificateCreator(object owner, object config) : base(config)
        {
            // An owner that does not implement IChainPolicy is still accepted, and results then go
            // only to the returned text.
            if (owner is IChainPolicy)
                this.policy = (IChainPolicy) owner;
            this.storeEnumCallback = new nsoftware.Sys.Internal.Public.WinSSL.StoreEnumCallbackDelegate(this.OnStoreEnumerated);
            // Runs last, replacing the field initializers keyType 0 and publicExponent 0 with 1
            // and 65537.
            this.ResetState();
        }

        // Properties

        internal Certificate GetCertificate()
        {
            Certificate _r__ = this.certificate;

            return _r__;
        }

        internal void SetCertificate(Certificate certificate)
        {
            this.certificate = certificate;
            // Passing null clears the certificate but leaves certificateExtensions holding the
            // previous list.
            if (certificate != null)
                this.certificateExtensions = certificate.GetExtensions();
        }

        internal void SetStoreType(int storeType)
        {
            this.storeType = storeType;
        }

        internal void SetStoreName(byte[] name)
        {
            this.SetStoreNameRange(name, 0, name.Length);
        }

        internal void SetStoreNameRange(byte[] name, int offset, int count)
        {
            this.storeName = ByteArrayUtils.lQ(name, offset, count);
        }

        internal void SetStoreLocation(string location)
        {
            this.storeLocation = location;
        }

        internal int GetValidityDays()
        {
            int _r__ = this.validityDays;

            return _r__;
        }

        internal void SetValidityDays(int days)
        {
            this.validityDays = days;
        }

        internal int GetKeyLength()
        {
            int _r__ = this.keyLength;

            return _r__;
        }

        internal void SetKeyLength(int length)
        {
            this.keyLength = length;
        }

        internal int GetKeyType()
        {
            int _r__ = this.keyType;

            return _r__;
        }

        internal void SetKeyType(int type)
        {
            // Only 1 and 2 are accepted; any other value throws Asn1Exception 202 and leaves
            // keyType unchanged. ApplyConfig's CertKeyType branch lets this exception through.
            if (type != 2 && type != 1)
                throw new Asn1Exception(202, "KeyType must be either 1 or 2.");

            this.keyType = type;
        }

        internal string GetProvider()
        {
            string _r__ = this.provider;

            return _r__;
        }

        internal void SetProvider(string provider)
        {
            this.provider = provider;
        }

        internal void SetPassword(string value)
        {
            // Null is treated as empty text before ByteArrayUtils.rZ converts it.
            if (value == null)
                value = "";

            this.password = ByteArrayUtils.rZ(8, value);
        }

        internal void SetSignatureAlgorithm(string algorithm)
        {
            this.signatureAlgorithm = (algorithm != null) ? algorithm : "";
        }

        internal string GetSignatureAlgorithm()
        {
            string _r__ = this.signatureAlgorithm;

            return _r__;
        }

        protected internal override string ApplyConfig(BindingContext setting)
        {
            // Each branch tests the setting against one name. When setting.fa() is true the
            // current value is returned as text; otherwise a value taken from the setting is
            // stored and control falls to the final return of an empty string. Names matched by no
            // branch go to the base class.
            if (setting.@or("CertValidityTime"))
            {
                if (setting.fa())
                    return this.GetValidityDays() + "";

                this.SetValidityDays(setting.fp());
            }
            else if (setting.@or("CertKeyLength"))
            {
                if (setting.fa())
                    return this.GetKeyLength() + "";

                this.SetKeyLength(setting.fp());
            }
            else if (setting.@or("CSP"))
            {
                if (setting.fa())
                    return this.GetProvider();

                this.SetProvider(setting.fQ());
            }
            else if (setting.@or("CertKeyType"))
            {
                if (setting.fa())
                    return this.GetKeyType() + "";

                this.SetKeyType(setting.fp());
            }
            else if (setting.@or("CertFriendlyName"))
            {
                // Read-only: with no certificate, or when fa() is false, nothing is stored and an
                // empty string is returned.
                if (setting.fa() && this.certificate != null)
                    return this.certificate.GetFriendlyName();
            }
            else if (setting.@or("CertificateOutputFormat"))
            {
                if (setting.fa())
                    return ByteArrayUtils.sp(this.outputFormat, "|");

                // The value is kept as an array split on "|" and joined back with "|" when read,
                // so "A|B" becomes two elements and reads back as "A|B".
                this.outputFormat = ByteArrayUtils.lX(setting.fQ(), "|", true);
            }
            else if (setting.@or("CertComment"))
            {
                if (setting.fa())
                    return this.comment;

                this.comment = setting.fQ();
            }
            else if (setting.@or("ImportCertAction"))
            {
                if (setting.fa())
                    return this.importCertAction + "";

                this.importCertAction = setting.fp();
            }
            else if (setting.@or("CertSignatureAlgorithm"))
            {
                if (setting.fa())
                    return this.GetSignatureAlgorithm();

                this.SetSignatureAlgorithm(setting.fQ());
            }
            else if (setting.@or("ReplaceKey"))
            {
                if (setting.fa())
                    return this.replaceKey + "";

                this.replaceKey = setting.fb();
            }
            else if (setting.@or("KeyFormat"))
            {
                // dib is a static field on CertUtil, so writing it affects every user of CertUtil,
                // not only this instance.
                if (setting.fa())
                    return CertUtil.dib + "";

                CertUtil.dib = setting.fp();
            }
            else if (setting.@or("RequestSubjectAltNames"))
            {
                if (setting.fa())
                    return this.subjectAltNames;

                this.subjectAltNames = setting.fT();
            }
            else if (setting.@or("CertThumbprintSHA256") && setting.fa())
            {
                return (this.certificate == null) ? "" : this.certificate.GetOrganization();
            }
            else
                return base.ApplyConfig(setting);

            return "";
        }

        #endregion


        #region Internal Interface

        internal void ResetDefaults()
        {
            this.ResetState();
        }

        #endregion


        #region Private Interface

        void ResetState()
        {
            this.galdalinData = "";
            this.publicExponent = 65537;
            this.keyType = 1;
            this.SetCertificate(null);
            this.storeType = 0;
            this.storeName = ByteArrayUtils.ov("MY");
            this.storeLocation = "";
            this.keyContainer = "";
            this.containerName = "";
            // Seeds the password from the current clock ticks as decimal text, so each reset
            // yields a different value.
            this.SetPassword(System.DateTime.Now.Ticks + "");
        }

        internal string ListCurrentUserStores()
        {
            // A fresh writer per call means the returned text holds only this listing.
            this.output = new System.IO.StringWriter();

            if (CryptoConfigBase.UsePlatformSecurityApi)
            {
                // The two store-listing methods differ only in the flag passed here and in the
                // registry root used by the fallback branch.
                if (!nsoftware.Sys.Internal.Public.WinSSL.CertEnumSystemStore(65536, IntPtr.Zero, IntPtr.Zero, this.storeEnumCallback))
                {
                    // ThrowPendingErrors runs first, giving any error recorded during the
                    // callbacks a chance to surface before the generic Asn1Exception 279 built
                    // from the last system error.
                    this.ThrowPendingErrors();
                    string message = String.Format("Error enumerating certificate stores: {0}",
                        nsoftware.Sys.Internal.Public.NSSystem.FormatLastError());
                    throw new Asn1Exception(279, message);
                }
            }
            else
                this.EnumerateRegistryStores(Microsoft.Win32.Registry.CurrentUser);
            
            string __r = this.output.ToString();

            return __r;
        }

        internal string ListLocalMachineStores()
        {
            this.output = new System.IO.StringWriter();

            if (CryptoConfigBase.UsePlatformSecurityApi)
            {
                if (!nsoftware.Sys.Internal.Public.WinSSL.CertEnumSystemStore(131072, IntPtr.Zero, IntPtr.Zero, this.storeEnumCallback))
                {
                    this.ThrowPendingErrors();
                    string message = String.Format("Error enumerating certificate stores: {0}",
                        nsoftware.Sys.Internal.Public.NSSystem.FormatLastError());
                    throw new Asn1Exception(279, message);
                }
            }
            else
                this.EnumerateRegistryStores(Microsoft.Win32.Registry.LocalMachine);

            string __r = this.output.ToString();
            return __r;
        }

        void EnumerateRegistryStores(Microsoft.Win32.RegistryKey root)
        {
            // If this subkey is absent, nothing is written and the caller returns empty text.
            Microsoft.Win32.RegistryKey certificates = root.OpenSubKey(@"Software\Microsoft\SystemCertificates");
            if (certificates == null)
                return;
            try
            {
                string[] names = certificates.GetSubKeyNames();

                for (int i = 0; i < names.Length; i++)
                {
                    // Each subkey name passes through ByteArrayUtils.ob before being written.
                    string name = ByteArrayUtils.ob(names[i]);
                    this.WriteStoreName(name);
                }
            }
            finally
            {
                // Closes the registry key even when reading names or writing a line throws.
                certificates.Close();
            }
        }

        internal string ListStoreContents()
        {
            this.output = new System.IO.StringWriter();
            ICertificateStore store = this.CreateStore();

            try
            {
                // The creator itself is handed to the store, so its Write methods can be called
                // back during this call; store.fb() runs in finally even if the call throws.
                store.@or(this);
            }
            finally
            {
                store.fb();
            }

            string __r = this.output.ToString();

            return __r;
        }

        ICertificateStore CreateStore()
        {
            ICertificateStore store = null, __r;

            // Type 11 or 12 picks SystemStore whatever the platform flag says; with the flag set,
            // any other type gets MacStore. Without it, 0 or 1 gives CertificateStoreManager, 6
            // and above CertificateStore, and 2 or 3 PkcsStore, while 4, 5 and negative values
            // throw 271. For example, type 7 with the flag off yields CertificateStore.
            if (this.storeType == 11 || this.storeType == 12)
            {
                store = new SystemStore();
            }
            else if (CryptoConfigBase.UsePlatformSecurityApi)
            {
                store = new MacStore();
            }
            else if (this.storeType == 0 || this.storeType == 1)
            {
                store = new CertificateStoreManager();
            }
            else if (this.storeType >= 6)
            {
                store = new CertificateStore();
            }
            else if (this.storeType == 3 || this.storeType == 2)
            {
                store = new PkcsStore();
            }
            else
            {
                throw new Asn1Exception(271, "Store type not supported.");
            }

            // Whichever store was chosen is opened with the current type, name and location before
            // being returned.
            store.lb(this.storeType, this.storeName, this.storeLocation);
            __r = store;

            return __r;
        }

        internal string ListCertificateDetails()
        {
            string __r;

            // Throws Asn1Exception 272 when no certificate is set; __r holds the message only for
            // this purpose.
            if (this.certificate == null)
            {
                __r = "A certificate must be specified prior to this operation.";
                throw new Asn1Exception(272, __r);
            }

            this.output = new System.IO.StringWriter();
            int errorStatus = 0, infoStatus = 0;
            Certificate[] chain = this.certificate.GetChain();

            if (CryptoConfigBase.UsePlatformSecurityApi)
            {
                IntPtr chainContext = IntPtr.Zero, handle = this.certificate.GetNativeHandle();

                // A zero native handle skips the trust query and leaves both statuses at 0.
                if (handle != IntPtr.Zero)
                {
                    try
                    {
                        chainContext = nsoftware.Sys.Internal.Public.CertMgrLib.GetChainContext(handle);
                        nsoftware.Sys.Internal.Public.CERT_TRUST_STATUS trustStatus =
                            nsoftware.Sys.Internal.Public.CertMgrLib.GetTrustStatus(chainContext);
                        errorStatus = trustStatus.dwErrorStatus;
                        infoStatus = trustStatus.dwInfoStatus;
                    }
                    catch (nsoftware.Sys.Internal.Public.NSSystemException ex)
                    {
                        // NSSystemException from the chain calls is rethrown as Asn1Exception 274,
                        // with the original exception passed along.
                        throw new Asn1Exception(ex, 274, ex.Message);
                    }
                    finally
                    {
                        // The chain context is released whether or not the trust query succeeded.
                        if (chainContext != IntPtr.Zero)
                            nsoftware.Sys.Internal.Public.WinSSL.CertFreeCertificateChain(chainContext);
                    }
                }
            }
            else
            {
                // Without the platform API the chain starts marked with error 32, which is cleared
                // to 0 only if its last certificate is found in the Root or CA store. The chain
                // must be non-empty, since chain[chain.Length - 1] is read.
                errorStatus = 32;
                Certificate topCertificate = chain[chain.Length - 1];
                CertificateStoreManager store = new CertificateStoreManager();
                string[] trustedStores = new string[] { "Root", "CA" };

                for (int i = 0; i < trustedStores.Length; i++)
                {
                    store.OpenStore(0, ByteArrayUtils.ov(trustedStores[i]), string.Empty);

                    try
                    {
                        // Tries a lookup by the certificate's subject filter checked with
                        // CertificateOidMatcher.sY, then a lookup by issuer name checked with
                        // CertUtil.rv; a match needs a non-null result with a non-empty separator.
                        GaldalinParameters subjectMatch = store.FindCertificate(topCertificate.GetFilter(), CryptoConfigBase.EmptyBytes);

                        if (subjectMatch != null && !string.IsNullOrEmpty(subjectMatch.GetSeparator()) &&
                            CertificateOidMatcher.sY(topCertificate.GetRawCertificate(), subjectMatch.GetData()))
                        {
                            errorStatus = 0;
                            break;
                        }

                        GaldalinParameters issuerMatch = store.FindCertificate(topCertificate.GetIssuerName(), CryptoConfigBase.EmptyBytes);

                        if (issuerMatch != null && !string.IsNullOrEmpty(issuerMatch.GetSeparator()) &&
                            CertUtil.rv(topCertificate.GetRawCertificate(), issuerMatch.GetData()))
                        {
                            errorStatus = 0;
                            break;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Any lookup failure is ignored and the next store is tried; the store is
                        // closed after each attempt, including the one that breaks out of the
                        // loop.
                        store.CloseStore();
                    }
                }
            }

            // Every certificate in the chain is written with the same errorStatus and infoStatus;
            // in the fallback branch infoStatus stays 0.
            foreach (Certificate entry in chain)
            {
                this.WriteCertificateLine(entry.GetCertificateBytes(), entry.GetFilter(), entry.GetIssuerName(), entry.GetSignatureAlgorithm(), errorStatus, infoStatus);
            }

            __r = this.output.ToString();

            return __r;
        }

        bool OnStoreEnumerated(IntPtr storeName, uint flags, IntPtr storeInfo, IntPtr reserved, IntPtr argument)
        {
            this.WriteStoreName(System.Runtime.InteropServices.Marshal.PtrToStringUni(storeName));
            // Returning false once PrimaryError is set stops the native enumeration, which then
            // reports failure to the listing method.
            return (PrimaryError == null);
        }

        #endregion


        #region Event Firing

        override public void OnError(int code, String message)
        {
            // With no policy owner, errors are dropped here.
            if (this.policy != null)
                this.policy.rM(code, message);
        }

        internal void WriteCertificateLine(byte[] encoded, String subject, String issuer, String algorithm, int errorStatus, int infoStatus)
        {
            if (this.policy != null)
                this.policy.r(encoded, subject, issuer, algorithm, errorStatus, infoStatus);

            // Statuses are written in lowercase hex, so errorStatus 32 appears as 20.
            this.output.WriteLine("{0}\t{1}\t{2}\t{3:x}\t{4:x}",
                subject, issuer, algorithm, errorStatus, infoStatus);
        }

        internal void WriteCertificateFlagLine(byte[] encoded, String subject, String issuer, String algorithm, bool flag)
        {
            if (this.policy != null)
                this.policy.f(encoded, subject, issuer, algorithm, flag);

            // Four tab-separated columns; the flag prints as True or False.
            this.output.WriteLine("{0}\t{1}\t{2}\t{3}",
                subject, issuer, algorithm, flag);
        }

        internal void WriteNumberedLine(String first, int firstNumber, String second, int secondNumber)
        {
            if (this.policy != null)
                this.policy.i(first, firstNumber, second, secondNumber);

            this.output.WriteLine("{0}\t{1}\t{2}\t{3}", first, firstNumber, second, secondNumber);
        }

        internal void WriteStoreName(String name)
        {
            if (this.policy != null)
                this.policy.rE(name);

            this.output.WriteLine(name);
        }

        #endregion
    }
    /// <summary>
    /// Owns a native credentials SecHandle and frees it once, through Dispose or the finalizer, and
    /// records the eight parameters it was built with so a caller can test whether it fits the same
    /// settings again.
    /// </summary>
    internal sealed class CredentialHandle : System.IDisposable
    {
        #region Private Fields
		private nsoftware.Sys.Internal.Public.SecHandle credentials = null;
        private int enabledProtocols;
        private bool isServer;
        private bool noDefaultCredentials;
        private bool manualValidation;
        private int minimumStrength;
        private string targetName;
        private string packageName;
        private IntPtr certificateContext;
        bool disposed = false;

        #endregion

        #region Public Interface

        public CredentialHandle(nsoftware.Sys.Internal.Public.SecHandle credentials)
        {
            this.credentials = credentials;
        }

        ~CredentialHandle()
        {
            this.Release(false);
        }

        // methods
        public nsoftware.Sys.Internal.Public.SecHandle GetCredentials()
        {
            nsoftware.Sys.Internal.Public.SecHandle _r__ = this.credentials;

            return _r__;
        }

        public void Dispose()
        {
            this.Release(true);
            // Release has already run, so the finalizer is no longer needed.
            System.GC.SuppressFinalize(this);
        }

        void Release(bool disposing)
        {
            // The Dispose and finalizer paths do the same work; disposed is set even when no
            // handle was held, so later calls do nothing.
            if (!disposed && this.credentials != null)
            {
                try
                {
                    // Errors from freeing are swallowed, and the field is cleared in finally so
                    // the handle is never freed twice.
                    nsoftware.Sys.Internal.Public.SecurityBase.FreeCredentialsHandle(this.credentials);
                }
                catch
                {
                }
                finally
                {
                    this.credentials = null;
                }
            }

            disposed = true;
        }

        public override bool Equals(object obj)
        {
            CredentialHandle other;
            bool __r;

            if (obj == null || !(obj is CredentialHandle))
            {
                __r = false;
            }
            else
            {
                other = (CredentialHandle) obj;

                // A released handle equals nothing, not even itself, because its credentials are
                // null.
                if (this.credentials == null || other.GetCredentials() == null)
                {
                    __r = false;
                }
                else
                {
                    __r = ((this.credentials.dwLower == other.GetCredentials().dwLower) &&
                        (this.credentials.dwUpper == other.GetCredentials().dwUpper));
                }
            }

            return __r;
        }

        public override int GetHashCode()
        {
            // Handles equal under Equals share dwLower and dwUpper and therefore share a hash;
            // after release the default object hash is used.
            int _r__ = (this.credentials != null) ?
                (this.credentials.dwLower.GetHashCode() ^ this.credentials.dwUpper.GetHashCode()) : base.GetHashCode();

            return _r__;
        }

        public void SetContext(int enabledProtocols, bool isServer, bool noDefaultCredentials, bool manualValidation, int minimumStrength, string targetName, string packageName, IntPtr certificateContext)
        {
            this.enabledProtocols = enabledProtocols;
            this.isServer = isServer;
            this.noDefaultCredentials = noDefaultCredentials;
            this.manualValidation = manualValidation;
            this.minimumStrength = minimumStrength;
            this.targetName = targetName;
            this.packageName = packageName;
            this.certificateContext = certificateContext;
        }

        public bool MatchesContext(int enabledProtocols, bool isServer, bool noDefaultCredentials, bool manualValidation, int minimumStrength, string targetName, string packageName, IntPtr certificateContext)
        {
            // All eight values must match. Strings use Equals, so null matches only null, and
            // certificateContext is compared by pointer value.
            bool __r = (this.enabledProtocols == enabledProtocols && this.isServer == isServer && this.noDefaultCredentials == noDefaultCredentials &&
                this.manualValidation == manualValidation && this.minimumStrength == minimumStrength &&
                ((this.targetName == null && targetName == null) || (this.targetName != null && this.targetName.Equals(targetName))) &&
                ((this.packageName == null && packageName == null) || (this.packageName != null && this.packageName.Equals(packageName))) &&
                this.certificateContext == certificateContext);

            return __r;
        }

        #endregion
    }
}
