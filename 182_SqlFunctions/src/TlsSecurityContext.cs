/*
 * Holds the negotiated state of one TLS or SSL 3.0 connection and performs its key derivation,
 * handshake hashing, signing and key-transport steps. Version, PrfAlgorithm and IsClient steer
 * most methods: SelectPrfAlgorithm must run after Version is set, ComputeKeyBlock and
 * ComputeVerifyHash then read PrfAlgorithm, and the cipher setup methods route keys to ReadCipher
 * or WriteCipher by IsClient. Certificate key material is turned into RSAParameters or
 * DSAParameters on each call, with a process-wide generated RSA key taking the local key's place
 * when IsRsaKeyLarge holds. DiffieHellmanExchange keeps the prime, generator and exchange values
 * for the DH agreement, and its client and server subclasses store the same two values under
 * swapped fields.
 */
using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
    /// <summary>
    /// Per-connection security state; the public arrays are shared by reference, so CopyFrom and
    /// callers see the same byte arrays rather than copies.
    /// </summary>
    internal sealed class TlsSecurityContext
    {
        /// <summary>
        /// Protocol version in its wire form, compared as a 16-bit number by the Is* checks below.
        /// </summary>
        public short Version;
        public short CipherSuite;
        public byte[] ClientRandom;
        public byte[] ServerRandom;
        public byte[] MasterSecret;
        public byte[] SessionId;
        public Certificate LocalCertificate;
        /// <summary>
        /// Only consulted when hasRsaParameters is true; SetRsaParameters sets both together, and
        /// CopyFrom copies both together.
        /// </summary>
        private RSAParameters rsaParameters;
        public DiffieHellmanExchange KeyExchange;
        /// <summary>
        /// Built once per process by GetSharedRsaParameters and reused by every context afterwards.
        /// </summary>
        private static RSAParameters sharedRsaParameters;

        public bool IsSsl3()
        {
            // 768 is 0x0300, so only that exact value counts; a later version returns false here.
            bool result = this.Version == 768;
            return result;
        }

        public bool IsTls10OrLater()
        {
            // Greater-or-equal test, so 769 and every higher version pass; EncryptPreMasterSecret
            // uses it to decide on the length prefix.
            var result = this.Version >= 769;
            return result;
        }

        public bool IsTls11OrLater()
        {
            var result = this.Version >= 770;
            return result;
        }

        public bool IsTls12()
        {
            // Exact match, so a version above 771 is not treated as this one.
            var result = this.Version == 771;
            return result;
        }

        public bool CreateClientCipher()
        {
            // Reports the state of WriteCipher only; the name says "create" but nothing is built
            // here.
            var result = this.WriteCipher.IsFresh();
            return result;
        }

        public bool CreateServerCipher()
        {
            var result = this.ReadCipher.IsFresh();
            return result;
        }

        public void SetRsaParameters(RSAParameters parameters)
        {
            this.rsaParameters = parameters;
            this.hasRsaParameters = true;
        }

        /// <summary>
        /// Returns the key-exchange strength in bits, checked in order: a DH exchange wins, then a
        /// large local RSA key yields the fixed 512 of the shared key, otherwise the certificate
        /// modulus is measured.
        /// </summary>
        public int GetKeyBitLength()
        {
            int bits;
            if (this.KeyExchange != null)
            {
                bits = this.KeyExchange.GetKeyBitLength();
            }
            else if (this.IsRsaKeyLarge())
            {
                bits = 512;
                return bits;
            }
            else
            {
                try
                {
                    // A client measures the peer's public modulus, a server its own private
                    // modulus.
                    var parameters = this.IsClient ? this.GetRsaPublicParameters(this.PeerCertificate) : this.GetRsaPrivateParameters(this.LocalCertificate);
                    // Sign argument 1 makes the modulus bytes read as a positive number.
                    var modulus = new BigNumber(1, parameters.Modulus);
                    var modulusBits = modulus.rY();
                    var keyBits = modulusBits;
                    bits = keyBits;
                }
                catch (Exception)
                {
                    bits = 0;
                }
            }

            var result = bits;
            return result;
        }

        /// <summary>
        /// Sends the key and IV to one of the two sessions by IsClient; InitializeServerCipher uses
        /// the opposite mapping, so a pair of calls always fills both sessions.
        /// </summary>
        public void InitializeClientCipher(byte[] key, byte[] iv)
        {
            if (!this.IsClient)
                this.WriteCipher.SendSigned(key, iv);
            else
                this.ReadCipher.SendSigned(key, iv);
        }

        public void InitializeServerCipher(byte[] key, byte[] iv)
        {
            if (!this.IsClient)
                this.ReadCipher.SendSigned(key, iv);
            else
                this.WriteCipher.SendSigned(key, iv);
        }

        /// <summary>
        /// Same routing rule as the key methods: the client and server data each land in a
        /// different session, swapped when IsClient changes.
        /// </summary>
        public void InitializeCiphers(byte[] clientData, byte[] serverData)
        {
            if (!this.IsClient)
            {
                this.ReadCipher.SendData(serverData);
                this.WriteCipher.SendData(clientData);
            }
            else
            {
                this.ReadCipher.SendData(clientData);
                this.WriteCipher.SendData(serverData);
            }
        }

        public void SelectPrfAlgorithm()
        {
            // Must run after Version is final; ComputePrf and ComputeVerifyHash read the value
            // stored here, and the default 0 selects the MD5/SHA-1 path.
            this.PrfAlgorithm = this.ReadCipher.transport.id(this.Version);
        }

        /// <summary>
        /// Hashes handshake data with the algorithm picked by PrfAlgorithm; 1 selects SHA-256, 0
        /// the combined MD5SHA1 hash, and any other value throws.
        /// </summary>
        public byte[] ComputeVerifyHash(byte[] data)
        {
            byte[] result;
            switch (this.PrfAlgorithm)
            {
                case 1:
                    var sha256 = CryptoHelper.ri("SHA256");
                    var sha256Hash = sha256.ComputeHash(data);
                    var sha256Result = sha256Hash;
                    result = sha256Result;
                    break;
                case 0:
                    var md5Sha1 = CryptoHelper.rY("MD5SHA1");
                    var md5Sha1Hash = md5Sha1.ComputeHash(data);
                    var md5Sha1Result = md5Sha1Hash;
                    result = md5Sha1Result;
                    break;
                default:
                    throw new Asn1Exception(276, "Unsupported TLS version.");
            }

            return result;
        }

        /// <summary>
        /// Picks the label for this side or the other: local selects the label matching this side's
        /// role, otherwise the peer's, using the Finished labels for TLS and the random prefixes
        /// for SSL 3.0.
        /// </summary>
        public byte[] GetExporterLabel(bool local)
        {
            byte[] label;
            if (!local)
                label = !this.IsSsl3()
                    ? !this.IsClient ? TlsUtilities.ClientFinishedLabel : TlsUtilities.ServerFinishedLabel
                    : !this.IsClient
                        ? TlsUtilities.ClientRandomPrefix
                        : TlsUtilities.ServerRandomPrefix;
            else
                label = !this.IsSsl3()
                    ? !this.IsClient ? TlsUtilities.ServerFinishedLabel : TlsUtilities.ClientFinishedLabel
                    : !this.IsClient
                        ? TlsUtilities.ServerRandomPrefix
                        : TlsUtilities.ClientRandomPrefix;
            return label;
        }

        /// <summary>
        /// Wraps the current client and server randoms; they must be set before this call because
        /// the arrays are passed as they stand.
        /// </summary>
        public CacheEntry2 CreateCipherState()
        {
            var state = new CacheEntry2(this.ClientRandom, this.ServerRandom);
            return state;
        }

        /// <summary>
        /// Copies the resumable session data; IsClient, KeyExchange and both cipher sessions are
        /// left untouched, so the copy keeps its own role and sessions.
        /// </summary>
        public void CopyFrom(TlsSecurityContext other)
        {
            this.MasterSecret = other.MasterSecret;
            this.CipherSuite = other.CipherSuite;
            this.IsSecureRenegotiation = other.IsSecureRenegotiation;
            this.ServerRandom = other.ServerRandom;
            this.rsaParameters = other.rsaParameters;
            this.hasRsaParameters = other.hasRsaParameters;
            this.LocalCertificate = other.LocalCertificate;
            this.PeerCertificate = other.PeerCertificate;
            this.Version = other.Version;
            this.SessionId = other.SessionId;
            this.ClientRandom = other.ClientRandom;
            this.PrfAlgorithm = other.PrfAlgorithm;
        }

        /// <summary>
        /// True only when ReadCipher.transport.oT() holds and the local RSA key is over 512 bits,
        /// missing, or unreadable; a 1024-bit modulus gives 1024 &gt; 512, so true.
        /// </summary>
        public bool IsRsaKeyLarge()
        {
            bool large;
            if (this.ReadCipher.transport.oT())
            {
                if (this.LocalCertificate != null)
                {
                    try
                    {
                        var parameters = this.GetRsaPrivateParameters(this.LocalCertificate);
                        var modulus = new BigNumber(1, parameters.Modulus);
                        var isLarge = modulus.rY() > 512;
                        large = isLarge;
                    }
                    catch (CryptographicException)
                    {
                        // An unreadable key counts as large, which makes callers fall back to the
                        // shared generated key.
                        large = true;
                    }
                }
                else
                {
                    large = true;
                }
            }
            else
            {
                large = false;
            }

            var result = large;
            return result;
        }

        /// <summary>
        /// Lazily builds one RSA key for the whole process; the second check inside the lock keeps
        /// two racing threads from both generating and overwriting the key.
        /// </summary>
        public static RSAParameters GetSharedRsaParameters()
        {
            RSAParameters result;
            if (!sharedRsaReady)
            {
                lock (sharedRsaLock)
                {
                    if (!sharedRsaReady)
                    {
                        var rsa = (RSA) CryptoHelper.rw("RSA");
                        CryptoHelper.rd(rsa, 512);
                        // Exporting with true includes the private parts, which EncryptRsaSecret
                        // needs.
                        sharedRsaParameters = rsa.ExportParameters(true);
                        sharedRsaReady = true;
                    }
                }
            }

            var parameters = sharedRsaParameters;
            result = parameters;
            return result;
        }

        /// <summary>
        /// Prepends the label to the seed before the PRF; an empty label leaves the seed as it is,
        /// and a null label throws on Length.
        /// </summary>
        public byte[] ComputeKeyBlock(byte[] secret, byte[] label, byte[] seed, int length)
        {
            var data = seed;
            if (label.Length > 0)
                data = TlsUtilities.Concat(label, seed);
            var block = this.ComputePrf(secret, data, length);
            var result = block;
            return result;
        }

        /// <summary>
        /// SSL 3.0 is tested first, so PrfAlgorithm is ignored for that version.
        /// </summary>
        public byte[] ComputePrf(byte[] secret, byte[] seed, int length)
        {
            byte[] result;
            if (this.IsSsl3())
                result = this.ComputeSsl3Prf(secret, seed, length);
            else if (this.PrfAlgorithm == 1)
                result = this.ComputeHmacSha256Prf(secret, seed, length);
            else
                result = this.ComputeMd5Sha1Prf(secret, seed, length);

            return result;
        }

        /// <summary>
        /// Single HMAC-SHA256 P_hash over the whole secret.
        /// </summary>
        public byte[] ComputeHmacSha256Prf(byte[] secret, byte[] seed, int length)
        {
            HmacBase hmac = new HmacSha256(secret);
            var output = this.ComputePHash(hmac, seed, length);
            return output;
        }

        /// <summary>
        /// Splits the secret into two halves that overlap by one byte when the length is odd, runs
        /// P_hash with MD5 on the first and SHA-1 on the second, then XORs the two streams.
        /// </summary>
        public byte[] ComputeMd5Sha1Prf(byte[] secret, byte[] seed, int length)
        {
            var secretLength = secret.Length;
            // Rounds up: a 48-byte secret gives halves of bytes 0-23 and 24-47, a 5-byte secret
            // gives bytes 0-2 and 2-4 sharing byte 2.
            var halfLength = (int) Math.Ceiling(secretLength / 2d);
            var firstHalf = new byte[halfLength];
            var secondHalf = new byte[halfLength];
            SystemUtil.CopyElements(secret, 0, firstHalf, 0, halfLength);
            SystemUtil.CopyElements(secret, secretLength - halfLength, secondHalf, 0, halfLength);
            HmacBase md5Hmac = new HmacMd5Algorithm(firstHalf);
            HmacBase sha1Hmac = new HmacSha1(secondHalf);
            var md5Output = this.ComputePHash(md5Hmac, seed, length);
            var sha1Output = this.ComputePHash(sha1Hmac, seed, length);
            // Both P_hash outputs are exactly length bytes long, so the XOR covers every byte with
            // no leftover.
            var output = new byte[md5Output.Length];
            for (var i = 0; i < output.Length; i++)
                output[i] = (byte) (md5Output[i] ^ sha1Output[i]);

            var result = output;
            return result;
        }

        /// <summary>
        /// SSL 3.0 key expansion: round n hashes n copies of a letter with SHA-1 over pad, secret
        /// and seed, then MD5 over the secret and that inner hash, appending output until length
        /// bytes are filled.
        /// </summary>
        public byte[] ComputeSsl3Prf(byte[] secret, byte[] seed, int length)
        {
            var md5 = HashAlgorithm.Create("MD5");
            var sha1 = HashAlgorithm.Create("SHA1");
            // 65 is ASCII 'A', so rounds use "A", "BB", "CCC" and so on as padChar and padLength
            // grow together.
            byte padChar = 65;
            var output = new byte[length];
            // The pad buffer holds 100 bytes, which bounds the number of rounds one call can run.
            var pad = new byte[100];
            var padLength = 1;
            var remaining = output.Length;
            var offset = 0;
            while (remaining > 0)
            {
                for (var i = 0; i < padLength; i++)
                    pad[i] = padChar;

                sha1.Initialize();
                sha1.TransformBlock(pad, 0, padLength, pad, 0);
                sha1.TransformBlock(secret, 0, secret.Length, secret, 0);
                sha1.TransformFinalBlock(seed, 0, seed.Length);
                var innerHash = CryptoHelper.rd(sha1);
                md5.Initialize();
                md5.TransformBlock(secret, 0, secret.Length, secret, 0);
                md5.TransformFinalBlock(innerHash, 0, innerHash.Length);
                var outerHash = CryptoHelper.rd(md5);
                // The last round copies only what is still needed, so output is never overrun.
                var count = Math.Min(outerHash.Length, remaining);
                SystemUtil.CopyElements(outerHash, 0, output, offset, count);
                remaining -= count;
                offset += count;
                padLength++;
                padChar++;
            }

            var result = output;
            return result;
        }

        /// <summary>
        /// TLS P_hash: A(0) is the seed, A(i) is HMAC of A(i-1), and each output block is HMAC of
        /// A(i) followed by the seed, truncated to length.
        /// </summary>
        public byte[] ComputePHash(HmacBase hmac, byte[] seed, int length)
        {
            var output = new byte[length];
            var previous = seed;
            var hashLength = hmac.HashSize / 8;
            // The first hashLength bytes are rewritten with A(i) each round while the seed stays
            // fixed after them, so the concatenation is never rebuilt.
            var buffer = new byte[hashLength + seed.Length];
            SystemUtil.CopyElements(seed, 0, buffer, hashLength, seed.Length);
            var remaining = length;
            var offset = 0;
            // With HMAC-SHA256 (32-byte blocks) and length 48, two rounds run: 32 bytes, then the
            // first 16 of the second block.
            while (remaining > 0)
            {
                var current = (byte[]) hmac.ComputeHash(previous).Clone();
                SystemUtil.CopyElements(current, 0, buffer, 0, current.Length);
                var block = (byte[]) hmac.ComputeHash(buffer).Clone();
                var count = Math.Min(block.Length, remaining);
                SystemUtil.CopyElements(block, 0, output, offset, count);
                offset += count;
                remaining -= count;
                previous = current;
            }

            var result = output;
            return result;
        }

        /// <summary>
        /// RSA key transport: encrypts the premaster secret with the peer's public key and writes
        /// it into the buffer; certificates with any other key algorithm throw.
        /// </summary>
        public void EncryptPreMasterSecret(byte[] preMasterSecret, PacketBuffer buffer)
        {
            var certificate = this.PeerCertificate;
            byte[] encrypted = null;
            int length;
            if (certificate.GetKeyAlgorithm() == 1)
            {
                encrypted = CryptoHelper.ld(this.GetRsaPublicParameters(certificate), preMasterSecret, false);
                length = encrypted.Length;
                // TLS 1.0 and later prefix the ciphertext with a 16-bit length, SSL 3.0 writes it
                // bare.
                if (this.IsTls10OrLater())
                    buffer.WriteUInt16(length);

                // Since length equals the array length, the start offset is 0 and the whole
                // ciphertext is written.
                buffer.WriteRange(encrypted, encrypted.Length - length, length);
            }
            else
            {
                throw new Asn1Exception(278, "Public Key Encryption only supported with RSA certificates");
            }
        }

        /// <summary>
        /// Uses the shared generated key when the local key counts as large, else the certificate's
        /// private key, and drops one leading zero byte from the result.
        /// </summary>
        public byte[] EncryptRsaSecret(byte[] data)
        {
            var certificate = this.LocalCertificate;
            RSAParameters parameters;
            byte[] result;
            if (certificate.GetKeyAlgorithm() == 1)
            {
                parameters = this.IsRsaKeyLarge() ? GetSharedRsaParameters() : this.GetRsaPrivateParameters(certificate);
                result = StripLeadingZero(CryptoHelper.lf(parameters, data, false));
            }
            else
            {
                throw new Asn1Exception(278, "Public Key Encryption only supported with RSA certificates");
            }

            return result;
        }

        public bool VerifySignature(byte[] hash, byte[] signature)
        {
            bool valid;
            valid = this.VerifyCertificateSignature(this.PeerCertificate, hash, signature);
            return valid;
        }

        /// <summary>
        /// Key algorithm 1 is checked as RSA over an MD5SHA1 hash; anything else is taken as DSA,
        /// where GetDsaPublicParameters throws unless the algorithm is 2.
        /// </summary>
        public bool VerifyCertificateSignature(Certificate certificate, byte[] hash, byte[] signature)
        {
            bool valid;
            if (certificate.GetKeyAlgorithm() == 1)
            {
                valid = CryptoHelper.Y(this.GetRsaPublicParameters(certificate), signature, hash, "MD5SHA1");
            }
            else
            {
                // The DSA signature is an ASN.1 sequence of two integers; each loses one leading
                // zero before they are joined as r followed by s.
                var stream = new Asn1Stream(signature);
                stream.TruncateToElement();
                var rawSignature = TlsUtilities.Concat(StripLeadingZero(stream.ReadBytes()), StripLeadingZero(stream.ReadBytes()));
                valid = CryptoHelper.Y(this.GetDsaPublicParameters(certificate), rawSignature, hash, "SHA1");
            }

            var result = valid;
            return result;
        }

        /// <summary>
        /// RSA keys sign directly with the MD5SHA1 hash; otherwise the DSA output is split and
        /// re-encoded as an ASN.1 sequence.
        /// </summary>
        public byte[] SignHashes(byte[] hashes)
        {
            var certificate = this.LocalCertificate;
            byte[] signature, r, s;
            Asn1Stream stream;

            byte[] result;
            if (certificate.GetKeyAlgorithm() == 1)
            {
                result = StripLeadingZero(CryptoHelper.ls(this.GetRsaPrivateParameters(certificate), hashes, "MD5SHA1"));
                return result;
            }

            signature = CryptoHelper.ls(this.GetDsaPrivateParameters(certificate), hashes, "SHA1");
            // r is taken as the first 20 bytes and s as whatever remains, so the raw signature
            // must be longer than 20 bytes.
            r = new byte[20];
            s = new byte[signature.Length - r.Length];
            SystemUtil.CopyElements(signature, 0, r, 0, r.Length);
            SystemUtil.CopyElements(signature, r.Length, s, 0, s.Length);
            stream = new Asn1Stream();
            stream.SetSequenceTag();
            // Both halves are written with tag value 2, the form that VerifyCertificateSignature
            // reads back.
            stream.WriteBytes(r, 2);
            stream.WriteBytes(s, 2);
            result = stream.GetEncodedBytes();
            return result;
        }

        /// <summary>
        /// Removes at most one leading zero byte: {0x00, 0x80} becomes {0x80}, while {0x00, 0x00,
        /// 0x01} keeps one zero; an empty array throws on value[0].
        /// </summary>
        public static byte[] StripLeadingZero(byte[] value)
        {
            byte[] stripped, result;
            if (value[0] == 0)
            {
                stripped = new byte[value.Length - 1];
                SystemUtil.CopyElements(value, 1, stripped, 0, stripped.Length);
                result = stripped;
                return result;
            }

            result = value;
            return result;
        }

        /// <summary>
        /// Builds private RSA parameters from the certificate; the CRT fields are filled only when
        /// the key is an RsaPrivateCrtKey, otherwise only Modulus and D are set.
        /// </summary>
        private RSAParameters GetRsaPrivateParameters(Certificate certificate)
        {
            if (certificate == null) throw new Asn1Exception(278, "Have no Certificate to get private keys from");
            var parameters = new RSAParameters();
            var key = (NativeDsaKey) certificate.GetPublicKeyInfo();
            parameters.Modulus = this.ToUnsignedBytes(key.rd());
            parameters.D = this.ToUnsignedBytes(key.ro());
            if (key is RsaPrivateCrtKey)
            {
                var crtKey = (RsaPrivateCrtKey) key;
                parameters.Exponent = this.ToUnsignedBytes(crtKey.ri());
                parameters.P = this.ToUnsignedBytes(crtKey.rY());
                parameters.Q = this.ToUnsignedBytes(crtKey.rc());
                parameters.DP = this.ToUnsignedBytes(crtKey.rw());
                parameters.DQ = this.ToUnsignedBytes(crtKey.ra());
                parameters.InverseQ = this.ToUnsignedBytes(crtKey.ru());
            }

            var result = parameters;
            return result;
        }

        /// <summary>
        /// Returns the parameters given to SetRsaParameters whenever any were set, regardless of
        /// the certificate passed, so a set value takes precedence over the certificate's own key.
        /// </summary>
        private RSAParameters GetRsaPublicParameters(Certificate certificate)
        {
            RSAParameters result;
            if (certificate != null && certificate.GetKeyAlgorithm() == 1)
            {
                if (this.hasRsaParameters)
                {
                    result = this.rsaParameters;
                    return result;
                }

                var key = (NativeDsaPublic) certificate.GetPrivateKeyInfo();
                var parameters = new RSAParameters();
                // A null key leaves Modulus and Exponent null instead of throwing.
                if (key != null)
                {
                    parameters.Modulus = this.ToUnsignedBytes(key.rd());
                    parameters.Exponent = this.ToUnsignedBytes(key.rf());
                }

                var publicParameters = parameters;
                result = publicParameters;
            }
            else
            {
                throw new Asn1Exception(278, "No RSA Public Key Available");
            }

            return result;
        }

        /// <summary>
        /// A null key or domain leaves the matching fields null; only a null certificate throws.
        /// </summary>
        private DSAParameters GetDsaPrivateParameters(Certificate certificate)
        {
            if (certificate == null) throw new Asn1Exception(278, "Have no Certificate to get private keys from");
            var parameters = new DSAParameters();
            var key = (DsaPrivateKey) certificate.GetPublicKeyInfo();
            if (key != null)
                parameters.X = this.ToUnsignedBytes(key.rH());

            DsaParameters domain = null;
            if (key != null)
                domain = key.rp();

            if (domain != null)
            {
                parameters.P = this.ToUnsignedBytes(domain.rQ());
                parameters.G = this.ToUnsignedBytes(domain.rb());
                parameters.Q = this.ToUnsignedBytes(domain.rT());
            }

            var result = parameters;
            return result;
        }

        private DSAParameters GetDsaPublicParameters(Certificate certificate)
        {
            // Only certificates reporting key algorithm 2 are accepted; every other case falls
            // through to the throw below.
            if (certificate != null && certificate.GetKeyAlgorithm() == 2)
            {
                var key = (DsaPublicKey) certificate.GetPrivateKeyInfo();
                if (key != null)
                {
                    var parameters = new DSAParameters();
                    DsaParameters domain = null;
                    if (key != null)
                    {
                        parameters.Y = this.ToUnsignedBytes(key.rX());
                        domain = key.rp();
                    }

                    if (domain != null)
                    {
                        parameters.P = this.ToUnsignedBytes(domain.rQ());
                        parameters.G = this.ToUnsignedBytes(domain.rb());
                        parameters.Q = this.ToUnsignedBytes(domain.rT());
                    }

                    var result = parameters;
                    return result;
                }
            }

            throw new Asn1Exception(278, "No DSA Public Key Available");
        }

        /// <summary>
        /// Null passes through as null; other values are re-read as positive numbers and lose one
        /// leading zero byte.
        /// </summary>
        private byte[] ToUnsignedBytes(BigNumber value)
        {
            byte[] result;
            if (value == null)
            {
                result = null;
                return result;
            }

            result = StripLeadingZero(new BigNumber(1, value.rc()).rc());
            return result;
        }

        /// <summary>
        /// Defaults to the client role; most routing methods read this flag.
        /// </summary>
        public bool IsClient = true;
        public bool IsSecureRenegotiation = false;
        public Certificate PeerCertificate = null;
        /// <summary>
        /// 0 selects the MD5/SHA-1 PRF and hash until SelectPrfAlgorithm stores a value.
        /// </summary>
        public int PrfAlgorithm = 0;
        private bool hasRsaParameters = false;
        public MessageSession ReadCipher = new MessageSession();
        public MessageSession WriteCipher = new MessageSession();
        private static readonly object sharedRsaLock = new object();
        /// <summary>
        /// Guards sharedRsaParameters; GetSharedRsaParameters sets it only after the parameters are
        /// stored.
        /// </summary>
        private static bool sharedRsaReady = false;
    }

    /// <summary>
    /// HMAC over MD5, built by passing "MD5" to the base and creating the hash through
    /// CryptoHelper.
    /// </summary>
    internal sealed class HmacMd5Algorithm : HmacBase
    {
        public HmacMd5Algorithm(byte[] key) : base("MD5", key)
        {
        }

        protected override HashAlgorithm CreateHash(string name)
        {
            var hash = CryptoHelper.rY(name);
            return hash;
        }
    }

    /// <summary>
    /// Diffie-Hellman state: Prime and Generator must be set before any key generation, since
    /// SetExchangeValue reads both.
    /// </summary>
    internal abstract class DiffieHellmanExchange
    {
        public abstract byte[] GetPeerValue();
        public abstract void SetPeerValue(BigNumber value);
        public abstract void SetLocalValue(BigNumber value);
        public abstract void ComputeSharedSecret();

        public byte[] GetPublicKey()
        {
            // Returns the Generator bytes, so SetPublicKey must have run or LoadStandardGroup been
            // called first.
            var result = this.Generator.rc();
            return result;
        }

        public void SetPublicKey(byte[] value)
        {
            this.Generator = new BigNumber(1, value);
        }

        public byte[] GetPrivateValue()
        {
            // Returns the Prime bytes despite the method's name.
            var result = this.Prime.rc();
            return result;
        }

        public void SetPrime(byte[] value)
        {
            // Key size follows the byte length of the prime: 128 bytes give 1024 bits.
            this.keyBitLength = value.Length * 8;
            this.Prime = new BigNumber(1, value);
        }

        /// <summary>
        /// Uses the bit count recorded by SetPrime or LoadStandardGroup; before either runs it is
        /// 0.
        /// </summary>
        public void GenerateKeyPair()
        {
            this.GenerateRandomValue(this.keyBitLength);
        }

        public void GenerateRandomValue(int bits)
        {
            // bits / 8 truncates, so a bit count that is not a multiple of 8 loses the remainder.
            this.SetExchangeValue(new BigNumber(CryptoHelper.ra(bits / 8)));
        }

        /// <summary>
        /// Stores the private value and passes Generator.ri(PrivateValue, Prime) to SetPeerValue,
        /// which each subclass files under its own field.
        /// </summary>
        public void SetExchangeValue(BigNumber value)
        {
            this.PrivateValue = value;
            this.SetPeerValue(this.Generator.ri(this.PrivateValue, this.Prime));
        }

        /// <summary>
        /// The received number goes through SetLocalValue, so in both subclasses it is the one
        /// ComputeSharedSecret later combines with PrivateValue.
        /// </summary>
        public void SetPeerPublicKey(byte[] value)
        {
            var number = new BigNumber(1, value);
            this.SetLocalValue(number);
        }

        /// <summary>
        /// Fixes the generator at 2, picks the 512-bit or 1024-bit prime, records that size and
        /// immediately generates this side's values.
        /// </summary>
        public void LoadStandardGroup(bool small)
        {
            this.Generator = new BigNumber("2", 10);
            if (small)
            {
                this.Prime = new BigNumber("ADFD5C434D5AD94D0A7A5C58678D02AE6B1FE7887373951C5AD5C061B28B673E9B61883E77E148D214F2ACB0F753FDE39B33419D82B073F3E7A04D341A269C5B", 16);
                this.keyBitLength = 512;
            }
            else
            {
                this.Prime = new BigNumber(DiffieHellmanExchange.DefaultPrimeHex, 16);
                this.keyBitLength = 1024;
            }

            this.GenerateKeyPair();
        }

        /// <summary>
        /// Computes on first use and then keeps the result, so changing the peer value afterwards
        /// does not change the returned secret.
        /// </summary>
        public byte[] GetSharedSecret()
        {
            byte[] result;
            if (this.SharedSecret == null)
            {
                this.ComputeSharedSecret();
            }

            result = this.SharedSecret.rc();
            return result;
        }

        public int GetKeyBitLength()
        {
            var result = this.keyBitLength;
            return result;
        }

        public static DiffieHellmanExchange CreateClientExchange()
        {
            DiffieHellmanExchange exchange = new DhClientExchange();
            return exchange;
        }

        public static DiffieHellmanExchange CreateServerExchange()
        {
            DiffieHellmanExchange exchange = new DhServerExchange();
            return exchange;
        }

        protected DiffieHellmanExchange()
        {
        }

        protected internal BigNumber Prime = null;
        protected internal BigNumber Generator = null;
        protected internal BigNumber PrivateValue = null;
        protected internal BigNumber SharedSecret = null;
        protected internal BigNumber PeerValue = null;
        protected internal BigNumber LocalValue = null;
        protected internal BigNumber SecondaryValue = null;
        private int keyBitLength;

        public static string DefaultPrimeHex =
            "FFFFFFFFFFFFFFFFC90FDAA22168C234C4C6628B80DC1CD129024E088A67CC74020BBEA63B139B22514A08798E3404DDEF9519B3CD3A431B302B0A6DF25F14374FE1356D6D51C245E485B576625E7EC6F44C42E9A637ED6B0BFF5CB6F406B7EDEE386BFB5A899FA5AE9F24117C4B1FE649286651ECE65381FFFFFFFFFFFFFFFF";

        /// <summary>
        /// Client side: this side's computed value lives in PeerValue and the received one in
        /// LocalValue.
        /// </summary>
        private sealed class DhClientExchange : DiffieHellmanExchange
        {
            public override byte[] GetPeerValue()
            {
                var result = this.PeerValue.rc();
                return result;
            }

            public override void SetPeerValue(BigNumber value)
            {
                this.PeerValue = value;
            }

            public override void SetLocalValue(BigNumber value)
            {
                this.LocalValue = value;
            }

            public override void ComputeSharedSecret()
            {
                this.SharedSecret = this.LocalValue.ri(this.PrivateValue, this.Prime);
            }
        }

        /// <summary>
        /// Server side mirrors the client: this side's computed value lives in LocalValue and the
        /// received one in PeerValue, so GetPeerValue still returns this side's own value.
        /// </summary>
        private sealed class DhServerExchange : DiffieHellmanExchange
        {
            public override byte[] GetPeerValue()
            {
                var result = this.LocalValue.rc();
                return result;
            }

            public override void SetPeerValue(BigNumber value)
            {
                this.LocalValue = value;
            }

            public override void SetLocalValue(BigNumber value)
            {
                this.PeerValue = value;
            }

            public override void ComputeSharedSecret()
            {
                this.SharedSecret = this.PeerValue.ri(this.PrivateValue, this.Prime);
            }
        }
    }
}
