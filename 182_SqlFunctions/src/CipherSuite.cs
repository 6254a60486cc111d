/*
 * Keeps a table of cipher suites, each pairing a key exchange code and a MAC code with a cipher,
 * and lets one suite instance encrypt, decrypt and MAC data. Each static suite registers itself at
 * type load into a lookup by id and into an ordered list. The order of that list is the preference
 * order used when suites are offered. GetSuiteIds builds the offered id list from a name filter,
 * SelectSuites picks the first acceptable id from a peer's list, and FindById hands out an
 * initialized copy. A working instance needs Initialize, then SetKeyAndIv and SetMacKey, before
 * Encrypt, Decrypt or ComputeHash.
 */
using System;
using System.Security.Cryptography;
using System.Collections;

namespace SqlFunctions {
    sealed class CipherSuite {
        /// <summary>
        /// Both tables must be declared above the static suite fields. Static initializers run in
        /// text order, and the suite constructors write into these tables.
        /// </summary>
        private static Hashtable suitesById = new Hashtable();
        private static ObjectList2 registeredSuites = new ObjectList2();
        private string name;
        private int id;
        /// <summary>
        /// Holds a code from 1 to 10. GetKeyExchangeName, IsAnonymous, UsesRsa, UsesDh and IsExport
        /// each test a different subset of it.
        /// </summary>
        private int keyExchange;
        /// <summary>
        /// 1 selects MD5, 2 selects SHA1 and 3 selects SHA256, as GetHashName and CreateMac show.
        /// </summary>
        private int macAlgorithm;
        private int recordIvLength;
        private int verifyDataSize;
        private string cipherAlgorithm;
        /// <summary>
        /// Stored in bytes, not bits, so Clone multiplies it by 8 to pass bits back in.
        /// </summary>
        private int keySize;
        private HmacBase mac;
        private byte[] macKey;
        private SymmetricAlgorithm cipher;
        /// <summary>
        /// Both transforms are created once on first use and then reused, so they keep the key and
        /// IV that were set before that first use.
        /// </summary>
        private ICryptoTransform encryptor;
        private ICryptoTransform decryptor;
        /// <summary>
        /// GetInnerPad and GetOuterPad return these arrays directly, and every suite shares them.
        /// The MD5 tables hold 48 bytes and the SHA1 tables hold 40.
        /// </summary>
        public static byte[] md5InnerPad = new byte[] {
            54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54,
            54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54,
            54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54 };
        public static byte[] sha1InnerPad = new byte[] {
            54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54,
            54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54, 54,
            54, 54, 54, 54, 54, 54, 54, 54 };

        public static byte[] md5OuterPad = new byte[] {
            92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92,
            92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92,
            92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92 };
        public static byte[] sha1OuterPad = new byte[] {
            92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92,
            92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92, 92,
            92, 92, 92, 92, 92, 92, 92, 92 };
        /// <summary>
        /// Declaration order sets each suite's place in registeredSuites, and so the order of ids
        /// that GetSuiteIds returns for "*". The arguments are name, id, key exchange code, MAC
        /// code, cipher name, key bits, record IV length and verify-data size.
        /// </summary>
        internal static CipherSuite DheRsaAes256CbcSha256 = new CipherSuite("TLS_DHE_RSA_WITH_AES_256_CBC_SHA256", 107, 7, 3, "AES", 256, 1, 12);
        internal static CipherSuite DheDssAes256CbcSha256 = new CipherSuite("TLS_DHE_DSS_WITH_AES_256_CBC_SHA256", 106, 5, 3, "AES", 256, 1, 12);
        internal static CipherSuite DheRsaAes256CbcSha = new CipherSuite("TLS_DHE_RSA_WITH_AES_256_CBC_SHA", 57, 7, 2, "AES", 256, 1, 12);
        internal static CipherSuite DheDssAes256CbcSha = new CipherSuite("TLS_DHE_DSS_WITH_AES_256_CBC_SHA", 56, 5, 2, "AES", 256, 1, 12);
        internal static CipherSuite DheRsaAes128CbcSha256 = new CipherSuite("TLS_DHE_RSA_WITH_AES_128_CBC_SHA256", 103, 7, 3, "AES", 128, 1, 12);
        internal static CipherSuite DheDssAes128CbcSha256 = new CipherSuite("TLS_DHE_DSS_WITH_AES_128_CBC_SHA256", 64, 5, 3, "AES", 128, 1, 12);
        internal static CipherSuite DheRsaAes128CbcSha = new CipherSuite("TLS_DHE_RSA_WITH_AES_128_CBC_SHA", 51, 7, 2, "AES", 128, 1, 12);
        internal static CipherSuite DheDssAes128CbcSha = new CipherSuite("TLS_DHE_DSS_WITH_AES_128_CBC_SHA", 50, 5, 2, "AES", 128, 1, 12);
        internal static CipherSuite DheRsa3desEdeCbcSha = new CipherSuite("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", 22, 7, 2, "3DES", 192, 1, 12);
        internal static CipherSuite DheDss3desEdeCbcSha = new CipherSuite("TLS_DHE_DSS_WITH_3DES_EDE_CBC_SHA", 19, 5, 2, "3DES", 192, 1, 12);
        internal static CipherSuite DheRsaDesCbcSha = new CipherSuite("TLS_DHE_RSA_WITH_DES_CBC_SHA", 21, 7, 2, "DES", 64, 1, 12);
        internal static CipherSuite DheDssDesCbcSha = new CipherSuite("TLS_DHE_DSS_WITH_DES_CBC_SHA", 18, 5, 2, "DES", 64, 1, 12);
        internal static CipherSuite DheDssExportDes40CbcSha = new CipherSuite("TLS_DHE_DSS_EXPORT_WITH_DES40_CBC_SHA", 17, 6, 2, "DES", 40, 1, 12);
        internal static CipherSuite DheRsaExportDes40CbcSha = new CipherSuite("TLS_DHE_RSA_EXPORT_WITH_DES40_CBC_SHA", 20, 8, 2, "DES", 40, 1, 12);
        internal static CipherSuite RsaAes256CbcSha256 = new CipherSuite("TLS_RSA_WITH_AES_256_CBC_SHA256", 61, 1, 3, "AES", 256, 1, 12);
        internal static CipherSuite DhAnonAes256CbcSha256 = new CipherSuite("TLS_DH_ANON_WITH_AES_256_CBC_SHA256", 109, 9, 3, "AES", 256, 1, 12);
        internal static CipherSuite RsaAes256CbcSha = new CipherSuite("TLS_RSA_WITH_AES_256_CBC_SHA", 53, 1, 2, "AES", 256, 1, 12);
        internal static CipherSuite DhAnonAes256CbcSha = new CipherSuite("TLS_DH_ANON_WITH_AES_256_CBC_SHA", 58, 9, 2, "AES", 256, 1, 12);
        internal static CipherSuite RsaAes128CbcSha256 = new CipherSuite("TLS_RSA_WITH_AES_128_CBC_SHA256", 60, 1, 3, "AES", 128, 1, 12);
        internal static CipherSuite DhAnonAes128CbcSha256 = new CipherSuite("TLS_DH_ANON_WITH_AES_128_CBC_SHA256", 108, 9, 3, "AES", 128, 1, 12);
        internal static CipherSuite RsaAes128CbcSha = new CipherSuite("TLS_RSA_WITH_AES_128_CBC_SHA", 47, 1, 2, "AES", 128, 1, 12);
        internal static CipherSuite DhAnonAes128CbcSha = new CipherSuite("TLS_DH_ANON_WITH_AES_128_CBC_SHA", 52, 9, 2, "AES", 128, 1, 12);
        internal static CipherSuite Rsa3desEdeCbcSha = new CipherSuite("TLS_RSA_WITH_3DES_EDE_CBC_SHA", 10, 1, 2, "3DES", 192, 1, 12);
        internal static CipherSuite DhAnon3desEdeCbcSha = new CipherSuite("TLS_DH_ANON_WITH_3DES_EDE_CBC_SHA", 27, 9, 2, "3DES", 192, 1, 12);
        internal static CipherSuite RsaDesCbcSha = new CipherSuite("TLS_RSA_WITH_DES_CBC_SHA", 9, 1, 2, "DES", 64, 1, 12);
        internal static CipherSuite DhAnonDesCbcSha = new CipherSuite("TLS_DH_ANON_WITH_DES_CBC_SHA", 26, 9, 2, "DES", 64, 1, 12);
        internal static CipherSuite RsaExportDes40CbcSha = new CipherSuite("TLS_RSA_EXPORT_WITH_DES40_CBC_SHA", 8, 2, 2, "DES", 40, 1, 12);
        internal static CipherSuite DhAnonExportDes40CbcSha = new CipherSuite("TLS_DH_anon_EXPORT_WITH_DES40_CBC_SHA", 25, 10, 2, "DES", 40, 1, 12);
        internal static CipherSuite RsaRc4128Md5 = new CipherSuite("TLS_RSA_WITH_RC4_128_MD5", 4, 1, 1, "RC4", 128, 1, 12);
        internal static CipherSuite RsaRc4128Sha = new CipherSuite("TLS_RSA_WITH_RC4_128_SHA", 5, 1, 2, "RC4", 128, 1, 12);
        internal static CipherSuite DhAnonRc4128Md5 = new CipherSuite("TLS_DH_anon_WITH_RC4_128_MD5", 24, 9, 1, "RC4", 128, 1, 12);
        public CipherSuite(string name, int id, int keyExchange, int macAlgorithm, string cipherAlgorithm, int keyBits, int recordIvLength, int verifyDataSize)
            : this(name, id, keyExchange, macAlgorithm, cipherAlgorithm, keyBits, recordIvLength, verifyDataSize, true) {
        }

        /// <summary>
        /// Converts key bits to bytes, so 256 gives 32 and 40 gives 5. With register set, the suite
        /// goes into suitesById. It goes into registeredSuites only when bits 16–23 of the id (mask
        /// 0xFF0000) are zero, which holds for every id declared here. Clone passes false, so
        /// copies stay out of both tables.
        /// </summary>
        public CipherSuite(string name, int id, int keyExchange, int macAlgorithm, string cipherAlgorithm, int keyBits, int recordIvLength, int verifyDataSize, bool register) {
            this.name = name;
            this.id = id;
            this.keyExchange = keyExchange;
            this.macAlgorithm = macAlgorithm;
            this.recordIvLength = recordIvLength;
            this.verifyDataSize = verifyDataSize;
            this.cipherAlgorithm = cipherAlgorithm;
            this.keySize = keyBits / 8;
            if (register) {
                SystemHelper2.SetItem(CipherSuite.suitesById, id, this);
                if ((id & 16711680) == 0) {
                    registeredSuites.Add(this);
                }
            }
        }

        /// <summary>
        /// Must run before any method that touches cipher or mac; the static instances are not
        /// initialized by their constructors, and Clone calls this on each copy. Throws
        /// CryptographicException when CryptoHelper.rf yields no cipher for the name. An unknown
        /// MAC code leaves mac null.
        /// </summary>
        public void Initialize() {
            this.cipher = CryptoHelper.rf(this.cipherAlgorithm);
            if (this.cipher == null) {
                throw new CryptographicException("Cipher Algorithm '" + this.cipherAlgorithm + "' not supported");
            }
            CryptoHelper.rM(this.cipher, CipherMode.CBC);
            CryptoHelper.rl(this.cipher, PaddingMode.None);
            this.mac = this.CreateMac();
        }

        public string GetCipherAlgorithm() {
            string result = this.cipherAlgorithm;
            return result;
        }

        /// <summary>
        /// Divides the value from CryptoHelper.rs by 8, and needs Initialize to have run first.
        /// </summary>
        public int GetMacLength() {
            int result = CryptoHelper.rs(this.mac) / 8;
            return result;
        }

        public int GetBlockSize() {
            int result = this.cipher.BlockSize;
            return result;
        }

        public int GetKeySize() {
            int result = this.keySize;
            return result;
        }

        /// <summary>
        /// Export suites use 8 for DES and 16 for any other cipher. All other suites reuse the key
        /// size, for example 16 for AES-128.
        /// </summary>
        public int GetIvLength() {
            int result;
            if (this.IsExport()) {
                result = (this.cipherAlgorithm.Equals("DES") ? 8 : 16);
            }
            else {
                result = this.GetKeySize();
            }
            return result;
        }

        public int GetBlockSizeBytes() {
            int result = this.GetBlockSize() / 8;
            return result;
        }

        public int GetKeyExchange() {
            int result = this.keyExchange;
            return result;
        }

        /// <summary>
        /// Any code outside 1–10 gives null.
        /// </summary>
        public string GetKeyExchangeName() {
            string result;
            switch (this.GetKeyExchange()) {
                case 1:
                case 2:
                    result = "RSA";
                    break;
                case 3:
                case 4:
                    result = "DH";
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    result = "DH Ephemeral";
                    break;
                case 9:
                case 10:
                    result = "DH Anonymous";
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Must be called before GetEncryptor or GetDecryptor first runs, because those cache
        /// transforms built from the key and IV present at that moment.
        /// </summary>
        public void SetKeyAndIv(byte[] key, byte[] iv) {
            CryptoHelper.rJ(this.cipher, iv);
            CryptoHelper.rr(this.cipher, key);
        }

        /// <summary>
        /// The key is also kept in macKey so GetMacKey can return it. ComputeHash depends on this
        /// call having run.
        /// </summary>
        public void SetMacKey(byte[] key) {
            CryptoHelper.rf(this.mac, key);
            this.macKey = key;
        }

        public byte[] GetMacKey() {
            byte[] result = this.macKey;
            return result;
        }

        /// <summary>
        /// True only when the cipher object that Initialize obtained is a NullCipher.
        /// </summary>
        public bool IsStreamCipher() {
            bool result = this.cipher is NullCipher;
            return result;
        }

        public ICryptoTransform GetEncryptor() {
            if (this.encryptor == null) {
                this.encryptor = this.cipher.CreateEncryptor();
            }
            ICryptoTransform result = this.encryptor;
            return result;
        }

        public ICryptoTransform GetDecryptor() {
            if (this.decryptor == null) {
                this.decryptor = this.cipher.CreateDecryptor();
            }
            ICryptoTransform result = this.decryptor;
            return result;
        }

        /// <summary>
        /// Only MAC code 1 gets the MD5 table; codes 2 and 3 both get the SHA1 table.
        /// </summary>
        public byte[] GetInnerPad() {
            byte[] result;
            if (this.macAlgorithm == 1) {
                result = md5InnerPad;
            }
            else {
                result = sha1InnerPad;
            }
            return result;
        }

        public byte[] GetOuterPad() {
            byte[] result;
            if (this.macAlgorithm == 1) {
                result = md5OuterPad;
            }
            else {
                result = sha1OuterPad;
            }
            return result;
        }

        public string GetHashName() {
            string result;
            switch (this.macAlgorithm) {
                case 1:
                    result = "MD5";
                    break;
                case 2:
                    result = "SHA1";
                    break;
                case 3:
                    result = "SHA256";
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        public byte[] ComputeHash(byte[] data) {
            byte[] result = this.mac.ComputeHash(data);
            return result;
        }

        /// <summary>
        /// Transforms in place: the output buffer is the input array itself, so data is overwritten
        /// and that same array is returned.
        /// </summary>
        public byte[] Encrypt(byte[] data) {
            ICryptoTransform cryptoTransform = this.GetEncryptor();
            byte[] output = data;
            cryptoTransform.TransformBlock(data, 0, data.Length, output, 0);
            byte[] result = output;
            return result;
        }

        /// <summary>
        /// Decrypts in place, the same way Encrypt does, and returns the caller's array.
        /// </summary>
        public byte[] Decrypt(byte[] data) {
            ICryptoTransform cryptoTransform = this.GetDecryptor();
            byte[] output = data;
            cryptoTransform.TransformBlock(data, 0, data.Length, output, 0);
            byte[] result = output;
            return result;
        }

        public int GetSuiteId() {
            int result = this.id;
            return result;
        }

        public bool IsAnonymous() {
            bool result = this.keyExchange == 9 || this.keyExchange == 10;
            return result;
        }

        /// <summary>
        /// Tells which certificate key the suite needs. Code 7 (the DHE_RSA suites) counts as RSA
        /// and code 5 (the DHE_DSS suites) as DH, which lets SelectSuites match a suite against a
        /// certificate.
        /// </summary>
        public bool UsesRsa() {
            bool result = this.keyExchange == 1 || this.keyExchange == 2 || this.keyExchange == 4 || this.keyExchange == 7 || this.keyExchange == 8;
            return result;
        }

        public bool UsesDh() {
            bool result = this.keyExchange == 3 || this.keyExchange == 5 || this.keyExchange == 6;
            return result;
        }

        /// <summary>
        /// Codes 2, 6, 8 and 10 mark the export suites declared above.
        /// </summary>
        public bool IsExport() {
            bool result = this.keyExchange == 2 || this.keyExchange == 8 || this.keyExchange == 6 || this.keyExchange == 10;
            return result;
        }

        public bool IsBroken() { // export DES40, RC4 with MD5 and anonymous suites are offered only by name
            bool result = (this.cipherAlgorithm.Equals("DES") && this.keySize == 5) || (this.cipherAlgorithm.Equals("RC4") && this.macAlgorithm == 1) || this.IsAnonymous();
            return result;
        }

        /// <summary>
        /// Splits the string on ';', trims each entry and compares it case-sensitively with the
        /// upper-cased suite name, so only upper-case entries can match. For example,
        /// "TLS_DH_ANON_WITH_RC4_128_MD5" matches the suite named "TLS_DH_anon_WITH_RC4_128_MD5".
        /// No matching entry gives false.
        /// </summary>
        public bool MatchesName(string names) {
            bool result = false;
            foreach (string entry in names.Split(';')) {
                if (entry.Trim().Equals(this.ToString().ToUpper())) {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Versions 771 and above accept every suite; lower versions reject the suites with MAC
        /// code 3.
        /// </summary>
        public bool IsVersionSupported(int version) {
            bool result;
            if (version >= 771) {
                result = true;
            }
            else {
                result = (this.macAlgorithm != 3);
            }
            return result;
        }

        /// <summary>
        /// Only version 771 exactly uses the stored record IV length (1 for every suite here); any
        /// other version gets 0.
        /// </summary>
        public int GetRecordIvLength(int version) {
            int result;
            if (version == 771) {
                result = this.recordIvLength;
            }
            else {
                result = 0;
            }
            return result;
        }

        public int GetVerifyDataSize() {
            int result = this.verifyDataSize;
            return result;
        }

        /// <summary>
        /// Without "*", the names come from ByteArrayUtils.lX(names, ";", true) and each is looked
        /// up by exact, case-sensitive name. Unknown names are skipped and broken suites are kept.
        /// With "*", every registered suite that is not broken is taken, in declaration order. In
        /// both cases suites that fail IsVersionSupported are dropped, so "*" with version 770
        /// leaves out the SHA256 suites such as id 107.
        /// </summary>
        public static int[] GetSuiteIds(string names, int version) {
            ObjectList2 suites = CipherSuite.registeredSuites;
            if (names.IndexOf("*") == -1) {
                string[] suiteNames = ByteArrayUtils.lX(names, ";", true);
                suites = new ObjectList2();
                int index = 0;
                while (index < suiteNames.Length)
                {
                    CipherSuite suite = CipherSuite.FindByName(suiteNames[index]);
                    if (suite != null && suite.IsVersionSupported(version))
                    {
                        suites.Add(suite);
                    }
                    index++;
                }
            }
            else {
                suites = new ObjectList2();
                int index = 0;
                while (index < CipherSuite.registeredSuites.CountItems())
                {
                    CipherSuite suite = (CipherSuite)CipherSuite.registeredSuites.ElementAt(index);
                    if (suite.IsVersionSupported(version) && !suite.IsBroken())
                    {
                        suites.Add(suite);
                    }
                    index++;
                }
            }
            int[] ids = new int[suites.CountItems()];
            int position = 0;
            while (position < ids.Length)
            {
                ids[position] = ((CipherSuite)suites.ElementAt(position)).id;
                position++;
            }
            int[] result = ids;
            return result;
        }

        /// <summary>
        /// Returns a new initialized copy rather than the registered instance, so each caller gets
        /// its own cipher, MAC and transforms. An unknown id gives null.
        /// </summary>
        public static CipherSuite FindById(int id) {
            CipherSuite suite = (CipherSuite)SystemHelper2.GetItem(CipherSuite.suitesById, id);
            CipherSuite result;
            if (suite != null)
            {
                result = suite.Clone();
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Walks the peer's ids in the peer's order and returns the first registered suite that
        /// passes every filter, or null if none does. Unknown ids are skipped. With "*", any
        /// unbroken suite qualifies, and any suite can still qualify by name. Anonymous suites need
        /// allowAnonymous. A certificate with key algorithm 1 needs UsesRsa, 2 needs UsesDh, and
        /// any other value rejects every suite. The suite returned is the shared registered
        /// instance and has not been initialized.
        /// </summary>
        public static CipherSuite SelectSuites(int[] ids, Certificate certificate, string names, bool allowAnonymous) {
            bool matchAll = names.IndexOf("*") >= 0;
            ObjectList2 candidates = new ObjectList2();
            int index = 0;
            while (index < ids.Length)
            {
                CipherSuite suite = (CipherSuite)SystemHelper2.GetItem(CipherSuite.suitesById, ids[index]);
                if (suite != null)
                {
                    if ((matchAll && !suite.IsBroken()) || suite.MatchesName(names))
                    {
                        if (!suite.IsAnonymous() || allowAnonymous)
                        {
                            if (certificate == null)
                            {
                                candidates.Add(suite);
                            }
                            else
                            {
                                if (certificate.GetKeyAlgorithm() == 1 && suite.UsesRsa())
                                {
                                    candidates.Add(suite);
                                }
                                else
                                {
                                    if (certificate.GetKeyAlgorithm() == 2 && suite.UsesDh())
                                    {
                                        candidates.Add(suite);
                                    }
                                }
                            }
                        }
                    }
                }
                index++;
            }
            CipherSuite result;
            if (candidates.CountItems() > 0)
            {
                result = (CipherSuite)candidates.ElementAt(0);
            }
            else
            {
                result = null;
            }
            return result;
        }

        public override string ToString() {
            string result = this.name;
            return result;
        }

        /// <summary>
        /// Passes keySize * 8 back as bits so the constructor's division gives the same size again
        /// (5 bytes → 40 bits → 5). Register is false, so the copy stays out of both tables.
        /// </summary>
        public CipherSuite Clone() {
            CipherSuite copy = new CipherSuite(this.name, this.id, this.keyExchange, this.macAlgorithm, this.cipherAlgorithm, this.keySize * 8, this.recordIvLength, this.verifyDataSize, false);
            copy.Initialize();
            CipherSuite result = copy;
            return result;
        }

        /// <summary>
        /// Builds a fresh HMAC object on each call, so every initialized instance has its own.
        /// Unknown codes give null.
        /// </summary>
        private HmacBase CreateMac() {
            HmacBase result;
            switch (this.macAlgorithm) {
                case 1:
                    result = new HmacMd5();
                    break;
                case 2:
                    result = new HmacSha1();
                    break;
                case 3:
                    result = new HmacSha256();
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Searches registeredSuites in order for an exact, case-sensitive name match and returns
        /// the first one found, or null.
        /// </summary>
        private static CipherSuite FindByName(string name) {
            int index = 0;
            CipherSuite result;
            while (index < CipherSuite.registeredSuites.CountItems())
            {
                CipherSuite suite = (CipherSuite)CipherSuite.registeredSuites.ElementAt(index);
                if (name.Equals(suite.name))
                {
                    result = suite;
                    return result;
                }
                index++;
            }
            result = null;
            return result;
        }
    }
}
