/*
 * Implements RSA encryption, decryption, signing and verification on BigNumber arithmetic as a
 * subclass of the framework RSA class. Key material lives in eight BigNumber fields.
 * ImportParameters fills them, or GenerateKeyPair does so when ExportParameters is called before
 * any modulus exists. The public entry points pad or unpad byte blocks in PKCS #1 style (v1.5
 * block types 1 and 2, and OAEP with 20-byte seeds) and pass the raw number step to ApplyPublicKey
 * or ApplyPrivateKey. The hash-prefix lookups turn a hash object or name into the table that
 * PadAndSign and VerifyPadded place in front of the digest. Every operation checks for a modulus,
 * so a key must be imported or generated before use.
 */
using System;
using System.Text;

namespace SqlFunctions
{
    internal sealed class ManagedRsa : System.Security.Cryptography.RSA
    {
        /// <summary>
        /// Twenty bytes that EncryptOaep writes at the start of the OAEP data block and that
        /// DecryptOaep compares byte by byte against the unmasked block; its length matches the
        /// 20-byte seed size used throughout the OAEP code.
        /// </summary>
        private static byte[] EmptyLabelHash = new byte[]
        {
            218,
            57,
            163,
            238,
            94,
            107,
            75,
            13,
            50,
            85,
            191,
            239,
            149,
            96,
            24,
            144,
            175,
            216,
            7,
            9
        };
        /// <summary>
        /// PadAndSign copies each prefix table below in front of the digest, and VerifyPadded
        /// compares against it. Both also read the table's last byte as the digest length they
        /// expect, so a hash of any other length is rejected before any key work.
        /// </summary>
        private static byte[] Md2Prefix = new byte[]
        {
            48,
            32,
            48,
            12,
            6,
            8,
            42,
            134,
            72,
            134,
            247,
            13,
            2,
            2,
            5,
            0,
            4,
            16
        };
        private static byte[] Md5Prefix = new byte[]
        {
            48,
            32,
            48,
            12,
            6,
            8,
            42,
            134,
            72,
            134,
            247,
            13,
            2,
            5,
            5,
            0,
            4,
            16
        };
        private static byte[] Sha1Prefix = new byte[]
        {
            48,
            33,
            48,
            9,
            6,
            5,
            43,
            14,
            3,
            2,
            26,
            5,
            0,
            4,
            20
        };
        private static byte[] Sha256Prefix = new byte[]
        {
            48,
            49,
            48,
            13,
            6,
            9,
            96,
            134,
            72,
            1,
            101,
            3,
            4,
            2,
            1,
            5,
            0,
            4,
            32
        };
        private static byte[] Sha384Prefix = new byte[]
        {
            48,
            65,
            48,
            13,
            6,
            9,
            96,
            134,
            72,
            1,
            101,
            3,
            4,
            2,
            2,
            5,
            0,
            4,
            48
        };
        private static byte[] Sha512Prefix = new byte[]
        {
            48,
            81,
            48,
            13,
            6,
            9,
            96,
            134,
            72,
            1,
            101,
            3,
            4,
            2,
            3,
            5,
            0,
            4,
            64
        };
        private static byte[] Sha224Prefix = new byte[]
        {
            48,
            45,
            48,
            13,
            6,
            9,
            96,
            134,
            72,
            1,
            101,
            3,
            4,
            2,
            4,
            5,
            0,
            4,
            28
        };
        private static byte[] Ripemd160Prefix = new byte[]
        {
            48,
            33,
            48,
            9,
            6,
            5,
            43,
            36,
            3,
            2,
            1,
            5,
            0,
            4,
            20
        };
        /// <summary>
        /// PadAndSign and VerifyPadded recognise this single-byte table by reference, not by
        /// content. When it is passed, no prefix bytes are written or compared, and its one byte
        /// serves only as the expected digest length.
        /// </summary>
        private static byte[] Md5Sha1Marker = new byte[]
        {
            36
        };
        /// <summary>
        /// Picks the prefix by the runtime type of the hash object, testing the types in a fixed
        /// order; an object of any type not listed here throws "Unsupported hash.".
        /// </summary>
        private static byte[] GetHashPrefix(System.Security.Cryptography.HashAlgorithm hash)
        {
           
            byte[] result;
            if (hash is Md5Hasher)
            {
                result = ManagedRsa.Md5Prefix;
            }
            else
            {
                if (hash is Md2Hash)
                {
                    result = ManagedRsa.Md2Prefix;
                }
                else
                {
                    if (hash is ManagedSha1)
                    {
                        result = ManagedRsa.Sha1Prefix;
                    }
                    else
                    {
                        if (hash is Sha224Hash)
                        {
                            result = ManagedRsa.Sha224Prefix;
                        }
                        else
                        {
                            if (hash is Sha256Hasher)
                            {
                                result = ManagedRsa.Sha256Prefix;
                            }
                            else
                            {
                                if (hash is Sha384Hash)
                                {
                                    result = ManagedRsa.Sha384Prefix;
                                }
                                else
                                {
                                    if (hash is Sha512Hash)
                                    {
                                        result = ManagedRsa.Sha512Prefix;
                                    }
                                    else
                                    {
                                        if (hash is Md5Sha1Hash)
                                        {
                                            result = ManagedRsa.Md5Sha1Marker;
                                        }
                                        else
                                        {
                                            if (!(hash is Ripemd160Hash))
                                            {
                                                throw new System.Security.Cryptography.CryptographicException("Unsupported hash.");
                                            }
                                            result = ManagedRsa.Ripemd160Prefix;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Matching is done on an upper-cased copy, so "sha256" and "SHA256" both match. A null
        /// name selects the SHA-1 prefix, and both "RIPEMD160" and "RIPEMD-160" are accepted; any
        /// other name throws.
        /// </summary>
        private static byte[] GetHashPrefix(string hashName)
        {
            byte[] result;
            if (hashName != null)
            {
                hashName = hashName.ToUpper();
            }
            if (hashName == null || hashName.Equals("SHA1"))
            {
                result = ManagedRsa.Sha1Prefix;
            }
            else
            {
                if (hashName.Equals("MD5"))
                {
                    result = ManagedRsa.Md5Prefix;
                }
                else
                {
                    if (hashName.Equals("MD2"))
                    {
                        result = ManagedRsa.Md2Prefix;
                    }
                    else
                    {
                        if (hashName.Equals("SHA256"))
                        {
                            result = ManagedRsa.Sha256Prefix;
                        }
                        else
                        {
                            if (hashName.Equals("SHA384"))
                            {
                                result = ManagedRsa.Sha384Prefix;
                            }
                            else
                            {
                                if (hashName.Equals("SHA512"))
                                {
                                    result = ManagedRsa.Sha512Prefix;
                                }
                                else
                                {
                                    if (hashName.Equals("SHA224"))
                                    {
                                        result = ManagedRsa.Sha224Prefix;
                                    }
                                    else
                                    {
                                        if (hashName.Equals("RIPEMD160") || hashName.Equals("RIPEMD-160"))
                                        {
                                            result = ManagedRsa.Ripemd160Prefix;
                                        }
                                        else
                                        {
                                            if (!hashName.Equals("MD5SHA1"))
                                            {
                                                throw new System.Security.Cryptography.CryptographicException("Unsupported hash.");
                                            }
                                            result = ManagedRsa.Md5Sha1Marker;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Accepts either a hash name, resolved through HashAlgorithm.Create, or an existing
        /// HashAlgorithm instance. Null throws ArgumentNullException and any other object throws
        /// ArgumentException. The returned instance must still be one of the types
        /// GetHashPrefix(HashAlgorithm) recognises, or signing and verifying throw.
        /// </summary>
        private static System.Security.Cryptography.HashAlgorithm GetHashAlgorithm(object hashAlgorithm)
        {
            if (hashAlgorithm == null)
            {
                throw new System.ArgumentNullException("halg");
            }
            System.Security.Cryptography.HashAlgorithm result;
            if (hashAlgorithm is string)
            {
                result = System.Security.Cryptography.HashAlgorithm.Create((string)hashAlgorithm);
            }
            else
            {
                if (!(hashAlgorithm is System.Security.Cryptography.HashAlgorithm))
                {
                    throw new System.ArgumentException("RSA requires a hash.");
                }
                result = (System.Security.Cryptography.HashAlgorithm)hashAlgorithm;
            }
            return result;
        }
        /// <summary>
        /// Instances built this way skip the key size test in ImportParameters.
        /// </summary>
        public ManagedRsa() : this(false)
        {
        }
        /// <summary>
        /// Key components, all null until ImportParameters or GenerateKeyPair sets them. Public
        /// operations need modulus and publicExponent. Private operations need either
        /// privateExponent with modulus, or the prime-based set primeP, primeQ, exponentP,
        /// exponentQ and inverseQ.
        /// </summary>
        private BigNumber modulus = null;
        private BigNumber publicExponent = null;
        private BigNumber privateExponent = null;
        private BigNumber primeP = null;
        private BigNumber primeQ = null;
        private BigNumber inverseQ = null;
        private BigNumber exponentP = null;
        private BigNumber exponentQ = null;
        /// <summary>
        /// When true, ImportParameters runs the modulus size through the legal-size test before
        /// accepting it.
        /// </summary>
        private bool checkKeySize = false;
        public ManagedRsa(bool checkKeySize)
        {
            this.checkKeySize = checkKeySize;


            // Legal sizes run from 384 to 4096 bits in steps of 8. KeySizeValue starts at 1024,
            // which is the size GenerateKeyPair targets if ExportParameters runs before any import
            // and KeySize is not changed first.
            this.LegalKeySizesValue = new System.Security.Cryptography.KeySizes[]
            {
                new System.Security.Cryptography.KeySizes(384, 4096, 8)
            };
            this.KeySizeValue = 1024;
        }
        /// <summary>
        /// Raw public-key step: the input bytes become a BigNumber that is combined with
        /// publicExponent and modulus through ri, and callers do all padding and unpadding. Throws
        /// when either public component is missing.
        /// </summary>
        private byte[] ApplyPublicKey(byte[] input)
        {
            if (this.modulus == null || this.publicExponent == null)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA parameters not set (public key data missing).");
            }
            BigNumber value = new BigNumber(1, input);
            byte[] output = CryptoHelper.rQ(value.ri(this.publicExponent, this.modulus));
            if (output.Length < this.KeySizeValue / 8)
            {
                byte[] padded = new byte[this.KeySizeValue / 8];
                SystemHelper2.CopyBytes(output, 0, padded, 1, output.Length);
                output = padded;
            }
            return output;
        }
        /// <summary>
        /// Raw private-key step. The first check accepts privateExponent with modulus, or primeP,
        /// primeQ and inverseQ. The prime-based branch, however, also needs exponentP and
        /// exponentQ, so a key with only P, Q and inverseQ and no D reaches the second check and
        /// throws there.
        /// </summary>
        private byte[] ApplyPrivateKey(byte[] input)
        {
            if (!(this.privateExponent != null && this.modulus != null || this.primeP != null && this.primeQ != null && this.inverseQ != null))
            {
                throw new System.Security.Cryptography.CryptographicException("RSA parameters not set (private key data missing).");
            }
            BigNumber value = new BigNumber(1, input);
            byte[] output = null;
            // When all five prime components are present, the result is built from two pieces:
            // partP from exponentP and primeP, and partQ from exponentQ and primeQ, which are then
            // joined using inverseQ. This branch is used instead of applying privateExponent over
            // the full modulus.
            if (this.exponentP != null && this.exponentQ != null && this.primeP != null && this.primeQ != null && this.inverseQ != null)
            {
                BigNumber partP = value.ri(this.exponentP, this.primeP);
                BigNumber partQ = value.ri(this.exponentQ, this.primeQ);
                BigNumber difference = partP.rG(partQ);
                BigNumber coefficient = difference.rK(this.inverseQ).sJ(this.primeP);
                BigNumber correction = this.primeQ.rK(coefficient);
                BigNumber combined = partQ.rE(correction);
                output = combined.rc();
            }
            else
            {
                if (this.privateExponent == null || this.modulus == null)
                {
                    throw new System.Security.Cryptography.CryptographicException("RSA parameters not set (private key data missing).");
                }
                output = value.ri(this.privateExponent, this.modulus).rc();
            }
            // Exactly one leading zero byte is dropped, so the output can be shorter than the key
            // length. Every caller re-aligns the value into a key-length buffer before reading the
            // padding.
            if (output[0] == 0)
            {
                byte[] trimmed = new byte[output.Length - 1];
                System.Array.Copy(output, 1, trimmed, 0, trimmed.Length);
                output = trimmed;
            }
            return output;
        }
        /// <summary>
        /// Reverses EncryptOaep. The private-key result is right-aligned into a keyLength buffer
        /// laid out as one leading byte, a 20-byte masked seed at indices 1 to 20, and a masked
        /// data block from 21 to the end. The seed is unmasked with a mask generated from the
        /// masked block, then the block is unmasked with a mask generated from the seed.
        /// </summary>
        internal byte[] DecryptOaep(byte[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("rgb");
            }
            if (this.modulus == null)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
            }
            // Byte length of the modulus from its rY value, rounded up: 1024 gives 128 and 1025
            // gives 129; the other padding methods compute it the same way.
            int keyLength = (this.modulus.rY() + 7) / 8;
            // 42 is two 20-byte fields plus two single bytes, the smallest block that still has
            // room for a zero-length message.
            if (keyLength < 42)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA key too short.");
            }
            byte[] decrypted = this.ApplyPrivateKey(data);
            // A private-key result longer than the modulus byte length cannot fit the block
            // layout, so it is rejected before the copy.
            if (decrypted.Length > keyLength)
            {
                throw new System.Security.Cryptography.CryptographicException("Invalid cipher text length.");
            }
            byte[] block = new byte[keyLength];
            System.Array.Copy(decrypted, 0, block, keyLength - decrypted.Length, decrypted.Length);
            ByteTransform mgf = new Mgf1Generator();
            byte[] maskedBlock = new byte[keyLength - 20 - 1];
            System.Array.Copy(block, 21, maskedBlock, 0, keyLength - 20 - 1);
            byte[] seedMask = mgf.Transform(maskedBlock, 20);
            byte[] seed = new byte[20];
            for (int i = 0; i < 20; i++)
            {
                seed[i] = (byte)(block[i + 1] ^ seedMask[i]);
            }
            byte[] blockMask = mgf.Transform(seed, maskedBlock.Length);
            for (int i = 0; i < maskedBlock.Length; i++)
            {
                maskedBlock[i] ^= blockMask[i];
            }
            // Each check ORs into invalid instead of returning early: the leading byte must be
            // zero, and the first 20 unmasked bytes must equal EmptyLabelHash.
            int invalid = (int)block[0];
            for (int i = 0; i < 20; i++)
            {
                invalid |= (int)(maskedBlock[i] ^ ManagedRsa.EmptyLabelHash[i]);
            }
            int found = 0;
            int separator = 0;
            // Scans every byte after the 20-byte hash area for the first non-zero byte, which must
            // be 1 and marks where the message starts. For current 0, current - 1 is -1, so the
            // shifted sign bit makes nonZero 0; for 1 to 255, nonZero is 1. isOne is 1 only when
            // current is 1. first is 1 only at the first non-zero byte, and -first is then all
            // ones, so separator takes k there and never changes afterwards.
            for (int k = 20; k < maskedBlock.Length; k++)
            {
                int current = (int)maskedBlock[k];
                int nonZero = 1 ^ (((current - 1) >> 31) & 1);
                int isOne = ((current ^ 1) - 1) >> 31 & 1;
                int first = nonZero & (found ^ 1);
                invalid |= first & (isOne ^ 1);
                separator |= -first & k;
                found |= nonZero;
            }
            // A block with no non-zero byte after the hash area is invalid. Every failure in this
            // method raises the same exception message.
            invalid |= found ^ 1;
            if (invalid != 0)
            {
                throw new System.Security.Cryptography.CryptographicException("Invalid cipher text length.");
            }
            // Example: with a 128-byte key the unmasked block is 107 bytes long; if the separator
            // is at index 50, the message is the 56 bytes from 51 to 106.
            int j = separator + 1;
            byte[] message = new byte[maskedBlock.Length - j];
            System.Array.Copy(maskedBlock, j, message, 0, maskedBlock.Length - j);
            return message;
        }
        /// <summary>
        /// Reverses EncryptPkcs1. After the private-key result is right-aligned into a keyLength
        /// block, byte 0 must be 0, byte 1 must be 2, and the first zero byte from index 2 onwards
        /// ends the padding. As in DecryptOaep, the loop visits every index and folds each test
        /// into integer flags.
        /// </summary>
        internal byte[] DecryptPkcs1(byte[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("rgb");
            }
            if (this.modulus == null)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
            }
            int keyLength = (this.modulus.rY() + 7) / 8;
            // 11 bytes covers the two header bytes, eight padding bytes and the zero separator.
            if (keyLength < 11)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA key too short to decrypt message.");
            }
            byte[] decrypted = this.ApplyPrivateKey(data);
            if (decrypted.Length > keyLength)
            {
                throw new System.Security.Cryptography.CryptographicException("Invalid cipher text length.");
            }
            byte[] block = new byte[keyLength];
            System.Array.Copy(decrypted, 0, block, keyLength - decrypted.Length, decrypted.Length);
            int invalid = (int)block[0] | ((int)block[1] ^ 2);
            int found = 0;
            int separator = 0;
            for (int k = 2; k < keyLength; k++)
            {
                // isZero is 1 only when the byte is 0, because 0 - 1 is negative and its sign bit
                // survives the shift; the first such index is recorded in separator.
                int isZero = (((int)block[k] - 1) >> 31) & 1;
                int first = isZero & (found ^ 1);
                separator |= -first & k;
                found |= isZero;
            }
            invalid |= found ^ 1;
            // Flags a separator below index 10, so at least eight padding bytes (indices 2 to 9)
            // must precede it.
            invalid |= ((separator - 10) >> 31) & 1;
            if (invalid != 0)
            {
                string message = "Invalid cipher text. The data may not have been encrypted with the public key corresponding to the specified private key data.";
                throw new System.Security.Cryptography.CryptographicException(message);
            }
            // Example: keyLength 128 with the separator at index 20 yields the 107 bytes from
            // index 21 to 127.
            byte[] result = new byte[keyLength - separator - 1];
            System.Array.Copy(block, separator + 1, result, 0, result.Length);
            return result;
        }
        /// <summary>
        /// Selects OAEP or PKCS #1 v1.5 type 2 unpadding by the flag; DecryptValue below always
        /// takes the latter path.
        /// </summary>
        public byte[] Decrypt(byte[] data, bool useOaep)
        {
            byte[] result;
            if (useOaep)
            {
                result = this.DecryptOaep(data);
            }
            else
            {
                result = this.DecryptPkcs1(data);
            }
            return result;
        }
        public override byte[] DecryptValue(byte[] rgb)
        {
            return this.DecryptPkcs1(rgb);
        }
        /// <summary>
        /// Builds the data block from the 20 EmptyLabelHash bytes, a padding run, a byte of 1 and
        /// the message. It then masks that block with a seed and wraps both into a keyLength block
        /// whose first byte stays zero. Messages may be at most keyLength - 42 bytes, so a 128-byte
        /// key allows 86.
        /// </summary>
        internal byte[] EncryptOaep(byte[] data, byte[] label, System.Security.Cryptography.RandomNumberGenerator random)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("rgb");
            }
            if (this.modulus == null)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
            }
            int keyLength = (this.modulus.rY() + 7) / 8;
            if (data.Length > keyLength - 40 - 2)
            {
                throw new System.Security.Cryptography.CryptographicException("Message too long.");
            }
            byte[] dataBlock = new byte[keyLength - 20 - 1];
            int offset = 0;
            System.Array.Copy(ManagedRsa.EmptyLabelHash, 0, dataBlock, offset, 20);
            offset += 20;
            // paddingLength makes the parts fill the block exactly: 20 + paddingLength + 1 +
            // data.Length equals keyLength - 21. For a 128-byte key and a 10-byte message it is
            // 76.
            int paddingLength = keyLength - data.Length - 40 - 2;
            if (paddingLength > 0 && label != null)
            {
                if (label.Length <= paddingLength)
                {
                    System.Array.Copy(label, 0, dataBlock, offset, label.Length);
                }
                else
                {
                    System.Array.Copy(label, 0, dataBlock, offset, paddingLength);
                }
            }
            offset += paddingLength;
            dataBlock[offset++] = 1;
            System.Array.Copy(data, 0, dataBlock, offset, data.Length);
            ByteTransform mgf = new Mgf1Generator();
            // The 20-byte seed comes from CryptoHelper.ro with the supplied generator. The block
            // is masked from the seed first, then the seed is masked from the already masked
            // block, the order DecryptOaep undoes from the other end.
            byte[] seed = CryptoHelper.ro(random, 20);
            byte[] blockMask = mgf.Transform(seed, dataBlock.Length);
            for (int i = 0; i < dataBlock.Length; i++)
            {
                dataBlock[i] ^= blockMask[i];
            }
            byte[] seedMask = mgf.Transform(dataBlock, 20);
            for (int i = 0; i < 20; i++)
            {
                seed[i] ^= seedMask[i];
            }
            // Layout handed to the public-key step: byte 0 left zero, the masked seed at indices 1
            // to 20, and the masked data block from 21.
            byte[] encoded = new byte[keyLength];
            System.Array.Copy(seed, 0, encoded, 1, 20);
            System.Array.Copy(dataBlock, 0, encoded, 21, dataBlock.Length);
            return this.ApplyPublicKey(encoded);
        }
        /// <summary>
        /// Builds a type 2 block: byte 0 zero, byte 1 set to 2, padding from index 2, one zero
        /// separator, and the message right-aligned at the end. Messages may be at most keyLength -
        /// 11 bytes, which leaves at least eight padding bytes.
        /// </summary>
        internal byte[] EncryptPkcs1(byte[] data, System.Security.Cryptography.RandomNumberGenerator random)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException("rgb");
            }
            if (this.modulus == null)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
            }
            int keyLength = (this.modulus.rY() + 7) / 8;
            if (data.Length > keyLength - 11)
            {
                throw new System.Security.Cryptography.CryptographicException("Message too long.");
            }
            byte[] block = new byte[keyLength];
            block[1] = 2;
            // The padding run is keyLength - data.Length - 3 bytes long, from index 2 to keyLength
            // - data.Length - 2.
            CryptoHelper.lr(block, 2, keyLength - data.Length - 3);
            int i = 2;
            // Any zero in the padding run becomes 1, so the first zero after index 2 is the
            // separator at keyLength - data.Length - 1, which the new array left at zero;
            // DecryptPkcs1 depends on this. Example: keyLength 128 and 100 message bytes give
            // padding at 2 to 26, the separator at 27 and the message at 28 to 127.
            while (i < keyLength - data.Length - 1)
            {
                if (block[i] == 0)
                {
                    block[i] = 1;
                }
                i++;
            }
            System.Array.Copy(data, 0, block, keyLength - data.Length, data.Length);
            return this.ApplyPublicKey(block);
        }
        /// <summary>
        /// A new RNGCryptoServiceProvider is created for each call, and OAEP is given no label.
        /// </summary>
        public byte[] Encrypt(byte[] data, bool useOaep)
        {
            byte[] result;
            if (useOaep)
            {
                result = this.EncryptOaep(data, null, new System.Security.Cryptography.RNGCryptoServiceProvider());
            }
            else
            {
                result = this.EncryptPkcs1(data, new System.Security.Cryptography.RNGCryptoServiceProvider());
            }
            return result;
        }
        /// <summary>
        /// Always uses the PKCS #1 v1.5 type 2 path with a fresh RNGCryptoServiceProvider.
        /// </summary>
        public override byte[] EncryptValue(byte[] rgb)
        {
            return this.EncryptPkcs1(rgb, new System.Security.Cryptography.RNGCryptoServiceProvider());
        }
        /// <summary>
        /// With no modulus yet, a key pair targeting KeySizeValue is generated first, so exporting
        /// from a fresh instance creates its key as a side effect.
        /// </summary>
        public override System.Security.Cryptography.RSAParameters ExportParameters(bool includePrivateParameters)
        {
            if (this.modulus == null)
            {
                this.GenerateKeyPair();
            }
            System.Security.Cryptography.RSAParameters result = default(System.Security.Cryptography.RSAParameters);
            result.Modulus = this.modulus.rc();
            result.Exponent = CryptoHelper.rQ(this.publicExponent);
            // D and the prime components are exported only on request.
            if (includePrivateParameters)
            {
                result.P = CryptoHelper.rQ(this.primeP);
                result.Q = CryptoHelper.rQ(this.primeQ);
                result.DP = CryptoHelper.rQ(this.exponentP);
                result.DQ = CryptoHelper.rQ(this.exponentQ);
                result.InverseQ = CryptoHelper.rQ(this.inverseQ);
                result.D = CryptoHelper.rQ(this.privateExponent);
            }
            return result;
        }
        /// <summary>
        /// All validation runs on local values before any field is written, so a rejected parameter
        /// set leaves the current key in place. Modulus is required, and Exponent or D must be
        /// present. Each value present is compared with BigNumber.dac and rejected on a match,
        /// which the messages report as zero.
        /// </summary>
        public override void ImportParameters(System.Security.Cryptography.RSAParameters parameters)
        {
            BigNumber modulusValue = null;
            BigNumber exponentValue = null;
            BigNumber dValue = null;
            if (parameters.Modulus == null)
            {
                throw new System.Security.Cryptography.CryptographicException("Missing RSA parameter: Modulus.");
            }
            modulusValue = new BigNumber(1, parameters.Modulus);
            if (modulusValue.Equals(BigNumber.dac))
            {
                throw new System.Security.Cryptography.CryptographicException("Invalid RSA parameter: Modulus cannot be zero.");
            }
            if (parameters.Exponent == null && parameters.D == null)
            {
                throw new System.Security.Cryptography.CryptographicException("Missing RSA parameters: Public or Private exponent must be present.");
            }
            if (parameters.Exponent != null)
            {
                exponentValue = new BigNumber(1, parameters.Exponent);
                if (exponentValue.Equals(BigNumber.dac))
                {
                    throw new System.Security.Cryptography.CryptographicException("Invalid RSA parameter: Exponent cannot be zero.");
                }
            }
            if (parameters.D != null)
            {
                dValue = new BigNumber(1, parameters.D);
                if (dValue.Equals(BigNumber.dac))
                {
                    throw new System.Security.Cryptography.CryptographicException("Invalid RSA paramete: D cannot be zero.");
                }
            }
            // The size test runs only for instances built with checkKeySize true, never for the
            // default constructor.
            if (this.checkKeySize && !CryptoHelper.ri(this.LegalKeySizesValue, modulusValue.rY()))
            {
                CryptoHelper.rX(this.LegalKeySizesValue);
            }
            // KeySizeValue is taken from the imported modulus, replacing the 1024 default or any
            // earlier value.
            this.KeySizeValue = modulusValue.rY();
            this.modulus = modulusValue;
            this.publicExponent = exponentValue;
            this.privateExponent = dValue;
            // Prime components are parsed only when present and non-empty.
            if (parameters.P != null && parameters.P.Length > 0)
            {
                this.primeP = new BigNumber(1, parameters.P);
            }
            if (parameters.Q != null && parameters.Q.Length > 0)
            {
                this.primeQ = new BigNumber(1, parameters.Q);
            }
            // When DP is absent it is derived from D and P, provided both are available; DQ below
            // follows the same rule with Q.
            if (parameters.DP != null && parameters.DP.Length > 0)
            {
                this.exponentP = new BigNumber(1, parameters.DP);
            }
            else
            {
                if (this.privateExponent != null && this.primeP != null)
                {
                    this.exponentP = this.privateExponent.sJ(this.primeP.rG(BigNumber.dad));
                }
            }
            if (parameters.DQ != null && parameters.DQ.Length > 0)
            {
                this.exponentQ = new BigNumber(1, parameters.DQ);
            }
            else
            {
                if (this.privateExponent != null && this.primeQ != null)
                {
                    this.exponentQ = this.privateExponent.sJ(this.primeQ.rG(BigNumber.dad));
                }
            }
            // A supplied InverseQ is used as given and ends the import; otherwise it is derived
            // from Q and P when both are known.
            if (parameters.InverseQ != null && parameters.InverseQ.Length > 0)
            {
                this.inverseQ = new BigNumber(1, parameters.InverseQ);
                return;
            }
            if (this.primeP != null && this.primeQ != null)
            {
                this.inverseQ = this.primeQ.ss(this.primeP);
            }
        }
        /// <summary>
        /// Builds a type 1 block (byte 0 zero, byte 1 set to 1, a run of 255 bytes, a zero
        /// separator, the prefix and the digest) and applies the private key. The digest length
        /// must equal the prefix table's last byte, and the key must have room for the prefix, the
        /// digest and 11 further bytes.
        /// </summary>
        private byte[] PadAndSign(byte[] hash, byte[] prefix)
        {
            if (hash == null)
            {
                throw new System.ArgumentNullException("rgbHash");
            }
            if ((int)hash.Length != (int)prefix[prefix.Length - 1])
            {
                throw new System.Security.Cryptography.CryptographicException("Hash size invalid.");
            }
            if (this.modulus == null)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
            }
            int keyLength = (this.modulus.rY() + 7) / 8;
            if (keyLength < prefix.Length + hash.Length + 11)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA key too short to sign message.");
            }
            byte[] block = new byte[keyLength];
            block[1] = 1;
            if (prefix != ManagedRsa.Md5Sha1Marker)
            {
                // Example with the 15-byte Sha1Prefix table, a 20-byte digest and a 128-byte key:
                // prefixStart is 93 and bytes 2 to 91 become 255. Byte 92 stays zero as the
                // separator, the prefix fills 93 to 107 and the digest fills 108 to 127.
                int prefixStart = keyLength - prefix.Length - hash.Length;
                for (int i = 2; i < prefixStart - 1; i++)
                {
                    block[i] = 255;
                }
                System.Array.Copy(prefix, 0, block, prefixStart, prefix.Length);
                System.Array.Copy(hash, 0, block, prefixStart + prefix.Length, hash.Length);
            }
            else
            {
                // With the marker, no prefix is written: 255 bytes fill indices 2 to paddingLength
                // + 1, index paddingLength + 2 stays zero, and the digest takes the last
                // hash.Length bytes.
                int paddingLength = keyLength - hash.Length - 3;
                for (int i = 2; i < paddingLength + 2; i++)
                {
                    block[i] = 255;
                }
                System.Array.Copy(hash, 0, block, paddingLength + 3, hash.Length);
            }
            byte[] signature = this.ApplyPrivateKey(block);
            // ApplyPrivateKey can return fewer than keyLength bytes after dropping a leading zero,
            // so the signature is left-padded with zeros to the full key length.
            if (signature.Length < keyLength)
            {
                byte[] padded = new byte[keyLength];
                System.Array.Copy(signature, 0, padded, keyLength - signature.Length, signature.Length);
                signature = padded;
            }
            return signature;
        }
        /// <summary>
        /// Hashes data with the resolved algorithm and signs the digest, choosing the prefix by the
        /// algorithm's runtime type. SignHash instead takes a precomputed digest and picks the
        /// prefix by name.
        /// </summary>
        public byte[] SignData(byte[] data, object hashAlgorithm)
        {
            System.Security.Cryptography.HashAlgorithm hash = ManagedRsa.GetHashAlgorithm(hashAlgorithm);
            byte[] result = this.PadAndSign(hash.ComputeHash(data), ManagedRsa.GetHashPrefix(hash));
            return result;
        }
        public byte[] SignHash(byte[] hash, string hashName)
        {
            return this.PadAndSign(hash, ManagedRsa.GetHashPrefix(hashName));
        }
        /// <summary>
        /// Applies the public key to the signature, left-pads the result to keyLength and compares
        /// it with the layout PadAndSign produces. Any mismatch returns false, while null
        /// arguments, a wrong digest length, a missing modulus or a key that is too short throw.
        /// </summary>
        private bool VerifyPadded(byte[] hash, byte[] prefix, byte[] signature)
        {
            if (hash == null)
            {
                throw new System.ArgumentNullException("rgbHash");
            }
            if (signature == null)
            {
                throw new System.ArgumentNullException("rgbSignature");
            }
            if ((int)hash.Length != (int)prefix[prefix.Length - 1])
            {
                throw new System.Security.Cryptography.CryptographicException("Invalid hash size.");
            }
            if (this.modulus == null)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA parameters not set.");
            }
            int keyLength = (this.modulus.rY() + 7) / 8;
            if (keyLength < prefix.Length + hash.Length + 11)
            {
                throw new System.Security.Cryptography.CryptographicException("RSA key too short to decrypt message.");
            }
            byte[] block = this.ApplyPublicKey(signature);
            if (block.Length < keyLength)
            {
                byte[] padded = new byte[keyLength];
                System.Array.Copy(block, 0, padded, keyLength - block.Length, block.Length);
                block = padded;
            }
            if (block[0] != 0 || block[1] != 1)
            {
                return false;
            }
            // position is where the separator sits for a normal prefix: with a 128-byte key, the
            // 15-byte Sha1Prefix table and a 20-byte digest it is 92, so bytes 2 to 91 must all be
            // 255.
            int position = keyLength - prefix.Length - hash.Length - 1;
            int i;
            for (i = 2; i < position; i++)
            {
                if (block[i] != 255)
                {
                    return false;
                }
            }
            // For a normal prefix the separator byte must be zero and the prefix must match byte
            // for byte. With the marker, position is only advanced, so together with the later +=
            // prefix.Length the digest comparison starts at keyLength - hash.Length.
            if (prefix != ManagedRsa.Md5Sha1Marker)
            {
                if (block[position++] != 0)
                {
                    return false;
                }
                for (i = 0; i < prefix.Length; i++)
                {
                    if (block[position + i] != prefix[i])
                    {
                        return false;
                    }
                }
            }
            else
            {
                position++;
            }
            position += prefix.Length;
            // The digest must run to the last byte of the block; the first byte that differs
            // returns false.
            for (i = 0; i < hash.Length; i++)
            {
                if (block[position] != hash[i])
                {
                    return false;
                }
                position++;
            }
            return true;
        }
        /// <summary>
        /// Hashes data and checks the signature against that digest. VerifyHash takes a precomputed
        /// digest and a name instead, where a null name means SHA-1.
        /// </summary>
        public bool VerifyData(byte[] data, object hashAlgorithm, byte[] signature)
        {
            System.Security.Cryptography.HashAlgorithm hash = ManagedRsa.GetHashAlgorithm(hashAlgorithm);
            bool result = this.VerifyPadded(hash.ComputeHash(data), ManagedRsa.GetHashPrefix(hash), signature);
            return result;
        }
        public bool VerifyHash(byte[] hash, string hashName, byte[] signature)
        {
            return this.VerifyPadded(hash, ManagedRsa.GetHashPrefix(hashName), signature);
        }
        /// <summary>
        /// Fixes the public exponent at 65537 and draws primeP and primeQ from the BigNumber
        /// constructor with KeySizeValue / 2, 100 and a CryptoRandom, swapping them when
        /// primeP.sQ(primeQ) is negative. The loop repeats until modulus.rY() equals KeySizeValue
        /// and (privateExponent.rY() + 7) / 8 equals KeySizeValue / 8; for 1024 that second test
        /// needs rY() between 1017 and 1024. Each pass rewrites every key field, so only the last
        /// pass's values remain.
        /// </summary>
        private void GenerateKeyPair()
        {
            this.publicExponent = new BigNumber("65537");
            System.Random random = new CryptoRandom();
            BigNumber pMinusOne;
            BigNumber qMinusOne;
            BigNumber phi;
            while (true)
            {
                this.primeP = new BigNumber(this.KeySizeValue / 2, 100, random);
                this.primeQ = new BigNumber(this.KeySizeValue / 2, 100, random);
                if (this.primeP.sQ(this.primeQ) < 0)
                {
                    BigNumber swap = this.primeP;
                    this.primeP = this.primeQ;
                    this.primeQ = swap;
                }
                this.modulus = this.primeP.rK(this.primeQ);
                if (this.modulus.rY() == this.KeySizeValue)
                {
                    pMinusOne = this.primeP.rG(BigNumber.dad);
                    qMinusOne = this.primeQ.rG(BigNumber.dad);
                    phi = pMinusOne.rK(qMinusOne);
                    this.privateExponent = this.publicExponent.ss(phi);
                    this.exponentP = this.publicExponent.ss(pMinusOne);
                    this.exponentQ = this.publicExponent.ss(qMinusOne);
                    this.inverseQ = this.primeQ.ss(this.primeP);
                    if ((this.privateExponent.rY() + 7) / 8 == this.KeySizeValue / 8)
                    {
                        break;
                    }
                }
            }
        }
        public override string SignatureAlgorithm
        {
            get
            {
                return "RSA-PKCS1-KeyEx";
            }
        }
        public override string KeyExchangeAlgorithm
        {
            get
            {
                return "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
            }
        }
        ~ManagedRsa()
        {
            this.Dispose(false);
        }
        protected override void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// System.Random whose values come from RNGCryptoServiceProvider instead of a seeded
        /// sequence; GenerateKeyPair hands it to the BigNumber constructor.
        /// </summary>
        private sealed class CryptoRandom : System.Random
        {
            private readonly System.Security.Cryptography.RNGCryptoServiceProvider generator = new System.Security.Cryptography.RNGCryptoServiceProvider();
            /// <summary>
            /// Takes 64 random bits, keeps the top 53 by shifting right 11, and divides by 2^53,
            /// giving a double in [0, 1) whose largest value is (2^53 - 1) / 2^53.
            /// </summary>
            protected override double Sample()
            {
                byte[] buffer = new byte[8];
                this.generator.GetBytes(buffer);
                return (System.BitConverter.ToUInt64(buffer, 0) >> 11) / (double)(1UL << 53);
            }
            /// <summary>
            /// Truncating a sample below 1 times int.MaxValue keeps the result between 0 and
            /// int.MaxValue - 1.
            /// </summary>
            public override int Next()
            {
                return (int)(this.Sample() * int.MaxValue);
            }
            /// <summary>
            /// The range is computed in long, so a wide span such as int.MinValue to int.MaxValue
            /// does not overflow before the scaled sample is added to minValue.
            /// </summary>
            public override int Next(int minValue, int maxValue)
            {
                return (int)(minValue + (long)(this.Sample() * ((long)maxValue - minValue)));
            }
            /// <summary>
            /// Fills the whole buffer straight from the generator, bypassing Sample.
            /// </summary>
            public override void NextBytes(byte[] buffer)
            {
                this.generator.GetBytes(buffer);
            }
        }
    }
}
