/*
 * Implements the AES block cipher from lookup tables built once when the type loads, and exposes
 * Blowfish through a provider that hands out encryptor and decryptor transforms. The static
 * constructor derives the S-box, its inverse, four encryption and four decryption round tables and
 * the round constants from exp/log tables over GF(2^8). ExpandKey then uses these tables to fill
 * an encryption key schedule and a reversed, inverse-mixed decryption schedule, and returns the
 * round count. EncryptBlock and DecryptBlock each need that round count together with the matching
 * schedule. Each Blowfish transform keeps its own P-array and four S-boxes, filled by
 * BlowfishCore.SetupKey at construction and used for every block.
 */
using System.Security;
using System.Security.Cryptography;

namespace SqlFunctions {
    /// <summary>
    /// All AES state is static, and only the static constructor writes it, so every key schedule
    /// and block call shares the same tables.
    /// </summary>
    sealed class AesTables : BlockCipherAlgorithm {
        static uint[] SBox;
        /// <summary>
        /// Each EncryptN entry folds SubBytes and the MixColumns column for one byte into one word;
        /// Encrypt1 to Encrypt3 are byte rotations of Encrypt0, so a round costs one lookup per
        /// state byte.
        /// </summary>
        static uint[] Encrypt0;
        static uint[] Encrypt1;
        static uint[] Encrypt2;
        static uint[] Encrypt3;
        static uint[] InverseSBox;
        /// <summary>
        /// Same idea as the Encrypt tables, built from InverseSBox with the inverse mixing
        /// coefficients.
        /// </summary>
        static uint[] Decrypt0;
        static uint[] Decrypt1;
        static uint[] Decrypt2;
        static uint[] Decrypt3;
        /// <summary>
        /// Ten constants, each held in the top byte of a word so it XORs straight into the first
        /// key word of a round.
        /// </summary>
        static uint[] RoundConstants;
        /// <summary>
        /// Decrypt[SBox[x]] cancels the inverse S-box inside Decrypt, leaving only the inverse
        /// mixing of x; ExpandKey uses this to transform round-key words.
        /// </summary>
        static uint[] KeyDecrypt0;
        static uint[] KeyDecrypt1;
        static uint[] KeyDecrypt2;
        static uint[] KeyDecrypt3;
        
        /// <summary>
        /// Rotates right by one byte, e.g. 0x11223344 becomes 0x44112233.
        /// </summary>
        static uint RotateRight8(uint value) {
            uint result = ((value << 24) | (value >> 8));
            
            return result;
        }
        
        /// <summary>
        /// Doubles a byte in GF(2^8): shift left, and if the top bit fell off, XOR in 27 to reduce.
        /// Example: 0x80 gives 0x00 ^ 27 = 27; 0x57 gives 0xAE with no reduction.
        /// </summary>
        static uint MultiplyByTwo(uint value) {
            uint result = (((value << 1) & 255u) ^ (((value & 128u) != 0u) ? 27u : 0u));
            
            return result;
        }
        
        /// <summary>
        /// Multiplies through logarithms; a zero operand returns zero because zero has no log, and
        /// exponents add modulo 255, the size of the nonzero group.
        /// </summary>
        static uint Multiply(uint left, uint right, uint[] exp, uint[] log) {
            uint result = (((left != 0u) && (right != 0u)) ? exp[(log[left] + log[right]) % 255u] : 0u);
            
            return result;
        }
        
        /// <summary>
        /// Order matters: exp/log first, then round constants, then the S-boxes from inverses, then
        /// round tables from the S-boxes, then KeyDecrypt from Decrypt.
        /// </summary>
        static AesTables() {
            SBox = new uint[256];
            Encrypt0 = new uint[256];
            Encrypt1 = new uint[256];
            Encrypt2 = new uint[256];
            Encrypt3 = new uint[256];
            InverseSBox = new uint[256];
            Decrypt0 = new uint[256];
            Decrypt1 = new uint[256];
            Decrypt2 = new uint[256];
            Decrypt3 = new uint[256];
            RoundConstants = new uint[10];
            KeyDecrypt0 = new uint[256];
            KeyDecrypt1 = new uint[256];
            KeyDecrypt2 = new uint[256];
            KeyDecrypt3 = new uint[256];
            {
                uint index, value, temp;
                uint[] exp = new uint[256],
                       log = new uint[256];
                
                index = 0u;
                value = 1u;
                // value ^= 2*value multiplies by 3, which walks all 255 nonzero bytes; at index
                // 255 it returns to 1, so log[1] ends as 255 and exp[255] is 1, keeping both
                // lookups consistent.
                while((index < 256u)) {
                    exp[index] = value;
                    log[value] = index;
                    index++;
                    value ^= MultiplyByTwo(value);
                }
                index = 0u;
                value = 1u;
                // Doubling from 1 gives 1, 2, 4 up to 128, then the reduction turns 256 into 27
                // and then 54.
                while((index < 10u)) {
                    RoundConstants[index] = (value << 24);
                    index++;
                    value = MultiplyByTwo(value);
                }
                // Zero has no multiplicative inverse, so its entry is set directly rather than
                // computed in the loop.
                SBox[0] = 99u;
                InverseSBox[99] = 0u;
                index = 1u;
                while((index < 256u)) {
                    // exp[255 - log[i]] is the inverse of i; the four one-bit left rotations XORed
                    // together plus 99 form the affine step.
                    value = exp[255u - log[index]];
                    temp = value;
                    temp = (((temp << 1) | (temp >> 7)) & 255u);
                    value ^= temp;
                    temp = (((temp << 1) | (temp >> 7)) & 255u);
                    value ^= temp;
                    temp = (((temp << 1) | (temp >> 7)) & 255u);
                    value ^= temp;
                    temp = (((temp << 1) | (temp >> 7)) & 255u);
                    value ^= (temp ^ 99u);
                    SBox[index] = value;
                    InverseSBox[value] = index;
                    index++;
                }
                index = 0u;
                while((index < 256u)) {
                    value = SBox[index];
                    temp = MultiplyByTwo(value);
                    // Bytes from top to bottom are 2s, s, s, 3s, where value ^ temp supplies 3s.
                    Encrypt0[index] = ((((value ^ temp) ^ (value << 8)) ^ (value << 16)) ^ (temp << 24));
                    Encrypt1[index] = RotateRight8(Encrypt0[index]);
                    Encrypt2[index] = RotateRight8(Encrypt1[index]);
                    Encrypt3[index] = RotateRight8(Encrypt2[index]);
                    temp = InverseSBox[index];
                    // Bytes from top to bottom are 14, 9, 13 and 11 times the inverse S-box
                    // output.
                    Decrypt0[index] = ((Multiply(11u, temp, exp, log) ^ (Multiply(13u, temp, exp, log) << 8)) ^ (Multiply(9u, temp, exp, log) << 16)) ^ (Multiply(14u, temp, exp, log) << 24);
                    Decrypt1[index] = RotateRight8(Decrypt0[index]);
                    Decrypt2[index] = RotateRight8(Decrypt1[index]);
                    Decrypt3[index] = RotateRight8(Decrypt2[index]);
                    index++;
                }
                index = 0u;
                while((index < 256u)) {
                    KeyDecrypt0[index] = Decrypt0[SBox[index]];
                    KeyDecrypt1[index] = Decrypt1[SBox[index]];
                    KeyDecrypt2[index] = Decrypt2[SBox[index]];
                    KeyDecrypt3[index] = Decrypt3[SBox[index]];
                    index++;
                }
            }
        }
        
        /// <summary>
        /// Reads four bytes at offset as a big-endian word; offset + 3 must lie inside data.
        /// </summary>
        static uint ReadUInt32(byte[] data, int offset) {
            uint result = ((((uint)data[offset] << 24) & 4278190080u) | (((uint)data[offset + 1] << 16) & 16711680u) | (((uint)data[offset + 2] << 8) & 65280u) | (data[offset + 3] & 255u));
            
            return result;
        }

        /// <summary>
        /// Key must be 16, 24 or 32 bytes. The loops write 44, 54 or 64 words into encryptKey, more
        /// than the 4 * (rounds + 1) that are used, so it must be at least that long. decryptKey
        /// needs 4 * (rounds + 1) words: 44, 52 or 60. Returns the round count for the block
        /// methods.
        /// </summary>
        internal static int ExpandKey(byte[] key, uint[] encryptKey, uint[] decryptKey) {
            int i = 0;
            int pos = 0;
            int outPos = 0;
            int keyBits = (key.Length * 8);
            int rounds = 10;
            
            switch(keyBits) {
                case 128:rounds=10;break;
                case 192:rounds=12;break;
                case 256:rounds=14;break;
            }
            i = 0;
            // keyBits >> 5 is the number of 32-bit key words, e.g. 128 bits gives 4.
            while((i < (keyBits >> 5))) {
                encryptKey[i] = ReadUInt32(key, (i * 4));
                i++;
            }
            switch(keyBits) {
                case 128:{
                    i = 0;
                    pos = 0;
                    while((i < 10)) {
                        // Bytes taken from positions 16, 8, 0 and 24 and placed at 24, 16, 8 and 0
                        // rotate the previous word left by one byte while substituting it; the
                        // round constant is XORed in as well.
                        encryptKey[pos + 4] = encryptKey[pos] ^ RoundConstants[i]
                                              ^ SBox[(encryptKey[pos + 3] >> 16) & 255u] << 24
                                              ^ SBox[(encryptKey[pos + 3] >> 8) & 255u] << 16
                                              ^ SBox[encryptKey[pos + 3] & 255u] << 8
                                              ^ SBox[(encryptKey[pos + 3] >> 24) & 255u];
                        encryptKey[pos + 5] = encryptKey[pos + 1] ^ encryptKey[pos + 4];
                        encryptKey[pos + 6] = encryptKey[pos + 2] ^ encryptKey[pos + 5];
                        encryptKey[pos + 7] = encryptKey[pos + 3] ^ encryptKey[pos + 6];
                        i++;
                        pos += 4;
                    }
                    break;
                }
                case 192:{
                    i = 0;
                    pos = 0;
                    while((i < 8)) {
                        encryptKey[pos + 6] = encryptKey[pos] ^ RoundConstants[i]
                                              ^ SBox[(encryptKey[pos + 5] >> 16) & 255u] << 24
                                              ^ SBox[(encryptKey[pos + 5] >> 8) & 255u] << 16
                                              ^ SBox[encryptKey[pos + 5] & 255u] << 8
                                              ^ SBox[(encryptKey[pos + 5] >> 24) & 255u];
                        encryptKey[pos + 7] = encryptKey[pos + 1] ^ encryptKey[pos + 6];
                        encryptKey[pos + 8] = encryptKey[pos + 2] ^ encryptKey[pos + 7];
                        encryptKey[pos + 9] = encryptKey[pos + 3] ^ encryptKey[pos + 8];
                        encryptKey[pos + 10] = encryptKey[pos + 4] ^ encryptKey[pos + 9];
                        encryptKey[pos + 11] = encryptKey[pos + 5] ^ encryptKey[pos + 10];
                        i++;
                        pos += 6;
                    }
                    break;
                }
                case 256:{
                    i = 0;
                    while((i < 7)) {
                        encryptKey[pos + 8] = encryptKey[pos] ^ RoundConstants[i]
                                              ^ SBox[(encryptKey[pos + 7] >> 16) & 255u] << 24
                                              ^ SBox[(encryptKey[pos + 7] >> 8) & 255u] << 16
                                              ^ SBox[encryptKey[pos + 7] & 255u] << 8
                                              ^ SBox[(encryptKey[pos + 7] >> 24) & 255u];
                        encryptKey[pos + 9] = encryptKey[pos + 1] ^ encryptKey[pos + 8];
                        encryptKey[pos + 10] = encryptKey[pos + 2] ^ encryptKey[pos + 9];
                        encryptKey[pos + 11] = encryptKey[pos + 3] ^ encryptKey[pos + 10];
                        // The 256-bit schedule also substitutes the middle word, without rotation
                        // or round constant.
                        encryptKey[pos + 12] = encryptKey[pos + 4]
                                               ^ SBox[(encryptKey[pos + 11] >> 24) & 255u] << 24
                                               ^ SBox[(encryptKey[pos + 11] >> 16) & 255u] << 16
                                               ^ SBox[(encryptKey[pos + 11] >> 8) & 255u] << 8
                                               ^ SBox[encryptKey[pos + 11] & 255u];
                        encryptKey[pos + 13] = encryptKey[pos + 5] ^ encryptKey[pos + 12];
                        encryptKey[pos + 14] = encryptKey[pos + 6] ^ encryptKey[pos + 13];
                        encryptKey[pos + 15] = encryptKey[pos + 7] ^ encryptKey[pos + 14];
                        i++;
                        pos += 8;
                    }
                    break;
                }
            }
            // pos now sits at the last round key, e.g. word 40 for a 128-bit key, which becomes
            // the first decryption round key.
            decryptKey[outPos++] = encryptKey[pos++];
            decryptKey[outPos++] = encryptKey[pos++];
            decryptKey[outPos++] = encryptKey[pos++];
            decryptKey[outPos++] = encryptKey[pos++];
            i = 1;
            // Middle round keys are taken in reverse order and each word is inverse-mixed through
            // KeyDecrypt, which is what DecryptBlock's table rounds expect.
            while((i < rounds)) {
                // Each pass reads four words forward, so stepping back eight lands on the start of
                // the previous round key.
                pos -= 8;
                decryptKey[outPos++] = KeyDecrypt0[(encryptKey[pos] >> 24) & 255u] ^ KeyDecrypt1[(encryptKey[pos] >> 16) & 255u] ^ KeyDecrypt2[(encryptKey[pos] >> 8) & 255u] ^ KeyDecrypt3[encryptKey[pos] & 255u];
                pos++;
                decryptKey[outPos++] = KeyDecrypt0[(encryptKey[pos] >> 24) & 255u] ^ KeyDecrypt1[(encryptKey[pos] >> 16) & 255u] ^ KeyDecrypt2[(encryptKey[pos] >> 8) & 255u] ^ KeyDecrypt3[encryptKey[pos] & 255u];
                pos++;
                decryptKey[outPos++] = KeyDecrypt0[(encryptKey[pos] >> 24) & 255u] ^ KeyDecrypt1[(encryptKey[pos] >> 16) & 255u] ^ KeyDecrypt2[(encryptKey[pos] >> 8) & 255u] ^ KeyDecrypt3[encryptKey[pos] & 255u];
                pos++;
                decryptKey[outPos++] = KeyDecrypt0[(encryptKey[pos] >> 24) & 255u] ^ KeyDecrypt1[(encryptKey[pos] >> 16) & 255u] ^ KeyDecrypt2[(encryptKey[pos] >> 8) & 255u] ^ KeyDecrypt3[encryptKey[pos] & 255u];
                pos++;
                i++;
            }
            // This brings pos back to 0, so the original first round key is copied unchanged as
            // the last decryption key.
            pos -= 8;
            decryptKey[outPos++] = encryptKey[pos++];
            decryptKey[outPos++] = encryptKey[pos++];
            decryptKey[outPos++] = encryptKey[pos++];
            decryptKey[outPos++] = encryptKey[pos++];

            int result = rounds;
            return result;
        }
        
        /// <summary>
        /// Encrypts one 16-byte block in place with a schedule from ExpandKey's encryptKey. The
        /// block is XORed with round key 0, then rounds - 1 table rounds run, then a final round
        /// with S-box lookups only; 4 * (rounds + 1) key words are read in total.
        /// </summary>
        internal static void EncryptBlock(byte[] block, uint[] roundKeys, int rounds) {
            uint[] state = new uint[4],
                   next = new uint[4];
            uint[] swap;
            int keyIndex = 0, i = 0, offset = 0;
            
            i = 0;
            while((i < 4)) {
                state[i] = roundKeys[keyIndex++] ^ ((((uint)block[offset++] << 24) & 4278190080u) | (((uint)block[offset++] << 16) & 16711680u) | (((uint)block[offset++] << 8) & 65280u) | (block[offset++] & 255u));
                i++;
            }
            i = 1;
            while((i < rounds)) {
                // Column i draws its bytes from columns i, i+1, i+2 and i+3, which applies
                // ShiftRows along with the table lookup.
                next[0] = roundKeys[keyIndex++] ^ Encrypt0[(state[0] >> 24) & 255u] ^ Encrypt1[(state[1] >> 16) & 255u] ^ Encrypt2[(state[2] >> 8) & 255u] ^ Encrypt3[state[3] & 255u];
                next[1] = roundKeys[keyIndex++] ^ Encrypt0[(state[1] >> 24) & 255u] ^ Encrypt1[(state[2] >> 16) & 255u] ^ Encrypt2[(state[3] >> 8) & 255u] ^ Encrypt3[state[0] & 255u];
                next[2] = roundKeys[keyIndex++] ^ Encrypt0[(state[2] >> 24) & 255u] ^ Encrypt1[(state[3] >> 16) & 255u] ^ Encrypt2[(state[0] >> 8) & 255u] ^ Encrypt3[state[1] & 255u];
                next[3] = roundKeys[keyIndex++] ^ Encrypt0[(state[3] >> 24) & 255u] ^ Encrypt1[(state[0] >> 16) & 255u] ^ Encrypt2[(state[1] >> 8) & 255u] ^ Encrypt3[state[2] & 255u];
                // Swapping the two buffers reuses them each round; after the swap, state holds the
                // round just computed.
                swap = next;
                next = state;
                state = swap;
                i++;
            }
            // The final round substitutes through SBox and shifts each byte back into its lane,
            // with no mixing.
            next[0] = roundKeys[keyIndex++] ^ SBox[(state[0] >> 24) & 255u] << 24 ^ SBox[(state[1] >> 16) & 255u] << 16 ^ SBox[(state[2] >> 8) & 255u] << 8 ^ SBox[state[3] & 255u];
            next[1] = roundKeys[keyIndex++] ^ SBox[(state[1] >> 24) & 255u] << 24 ^ SBox[(state[2] >> 16) & 255u] << 16 ^ SBox[(state[3] >> 8) & 255u] << 8 ^ SBox[state[0] & 255u];
            next[2] = roundKeys[keyIndex++] ^ SBox[(state[2] >> 24) & 255u] << 24 ^ SBox[(state[3] >> 16) & 255u] << 16 ^ SBox[(state[0] >> 8) & 255u] << 8 ^ SBox[state[1] & 255u];
            next[3] = roundKeys[keyIndex++] ^ SBox[(state[3] >> 24) & 255u] << 24 ^ SBox[(state[0] >> 16) & 255u] << 16 ^ SBox[(state[1] >> 8) & 255u] << 8 ^ SBox[state[2] & 255u];
            i = 0;
            offset = 0;
            while((i < 4)) {
                // Writes the words back big-endian, overwriting the input block.
                block[offset++] = (byte)(next[i] >> 24);
                block[offset++] = (byte)(next[i] >> 16);
                block[offset++] = (byte)(next[i] >> 8);
                block[offset++] = (byte)next[i];
                i++;
            }
        }
        
        /// <summary>
        /// Decrypts one 16-byte block in place; roundKeys must be ExpandKey's decryptKey, because
        /// the table rounds rely on its inverse-mixed middle keys.
        /// </summary>
        internal static void DecryptBlock(byte[] block, uint[] roundKeys, int rounds) {
            uint[] state = new uint[4],
                   next = new uint[4];
            uint[] swap;
            int keyIndex = 0, i = 0, offset = 0;
            
            i = 0;
            while((i < 4)) {
                state[i] = roundKeys[keyIndex++] ^ ((((uint)block[offset++] << 24) & 4278190080u) | (((uint)block[offset++] << 16) & 16711680u) | (((uint)block[offset++] << 8) & 65280u) | (block[offset++] & 255u));
                i++;
            }
            i = 1;
            while((i < rounds)) {
                // Column i draws from columns i, i-1, i-2 and i-3, which undoes the encryption row
                // shifts.
                next[0] = roundKeys[keyIndex++] ^ Decrypt0[(state[0] >> 24) & 255u] ^ Decrypt1[(state[3] >> 16) & 255u] ^ Decrypt2[(state[2] >> 8) & 255u] ^ Decrypt3[state[1] & 255u];
                next[1] = roundKeys[keyIndex++] ^ Decrypt0[(state[1] >> 24) & 255u] ^ Decrypt1[(state[0] >> 16) & 255u] ^ Decrypt2[(state[3] >> 8) & 255u] ^ Decrypt3[state[2] & 255u];
                next[2] = roundKeys[keyIndex++] ^ Decrypt0[(state[2] >> 24) & 255u] ^ Decrypt1[(state[1] >> 16) & 255u] ^ Decrypt2[(state[0] >> 8) & 255u] ^ Decrypt3[state[3] & 255u];
                next[3] = roundKeys[keyIndex++] ^ Decrypt0[(state[3] >> 24) & 255u] ^ Decrypt1[(state[2] >> 16) & 255u] ^ Decrypt2[(state[1] >> 8) & 255u] ^ Decrypt3[state[0] & 255u];
                swap = next;
                next = state;
                state = swap;
                i++;
            }
            // The final round substitutes through InverseSBox with the same reversed byte sources.
            next[0] = roundKeys[keyIndex++] ^ InverseSBox[(state[0] >> 24) & 255u] << 24 ^ InverseSBox[(state[3] >> 16) & 255u] << 16 ^ InverseSBox[(state[2] >> 8) & 255u] << 8 ^ InverseSBox[state[1] & 255u];
            next[1] = roundKeys[keyIndex++] ^ InverseSBox[(state[1] >> 24) & 255u] << 24 ^ InverseSBox[(state[0] >> 16) & 255u] << 16 ^ InverseSBox[(state[3] >> 8) & 255u] << 8 ^ InverseSBox[state[2] & 255u];
            next[2] = roundKeys[keyIndex++] ^ InverseSBox[(state[2] >> 24) & 255u] << 24 ^ InverseSBox[(state[1] >> 16) & 255u] << 16 ^ InverseSBox[(state[0] >> 8) & 255u] << 8 ^ InverseSBox[state[3] & 255u];
            next[3] = roundKeys[keyIndex++] ^ InverseSBox[(state[3] >> 24) & 255u] << 24 ^ InverseSBox[(state[2] >> 16) & 255u] << 16 ^ InverseSBox[(state[1] >> 8) & 255u] << 8 ^ InverseSBox[state[0] & 255u];
            i = 0;
            offset = 0;
            while((i < 4)) {
                block[offset++] = (byte)(next[i] >> 24);
                block[offset++] = (byte)(next[i] >> 16);
                block[offset++] = (byte)(next[i] >> 8);
                block[offset++] = (byte)next[i];
                i++;
            }
        }
    }
    
    internal class BlowfishProvider : CipherAlgorithmBase {
        public BlowfishProvider() {
            // Keys from 1 to 448 bits in steps of 1; the block size is fixed at 64 bits.
            KeySizes[] sizes = new KeySizes[1];
            sizes[0] = new KeySizes(1, 448, 1);
            this.LegalKeySizesValue = sizes;
            sizes = new KeySizes[1];
            sizes[0] = new KeySizes(64, 64, 0);
            this.LegalBlockSizesValue = sizes;
            // Defaults are a 128-bit key in CBC mode with no padding, so input must be a whole
            // number of 8-byte blocks unless padding is changed.
            BlockSizeValue = 64;
            FeedbackSizeValue = 64;
            KeySizeValue = 128;
            ModeValue = CipherMode.CBC;
            PaddingValue = PaddingMode.None;
        }
        
        /// <summary>
        /// The mode and padding are passed as values when the transform is made, so later changes
        /// to this provider do not reach an existing transform.
        /// </summary>
        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) {
            ICryptoTransform transform = new BlowfishDecryptor(
                                 key, 
                                 iv,
                                 ModeValue,
                                 PaddingValue);
            return transform;
        }
        
        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) {
            ICryptoTransform transform = new BlowfishEncryptor(
                                 key,
                                 iv,
                                 ModeValue,
                                 PaddingValue);
            return transform;
        }
        
        /// <summary>
        /// The key length follows KeySizeValue, giving 16 random bytes at the default 128 bits.
        /// </summary>
        public override void GenerateKey() {
            this.WriteKey(CryptoHelper.GetRandomBytes(KeySizeValue / 8));
        }
        
        public override void GenerateIV() {
            // The IV length follows the block size of 64 bits, giving 8 bytes, which matches
            // the block.
            this.WriteIV(CryptoHelper.GetRandomBytes(BlockSizeValue / 8));
        }
        
        /// <summary>
        /// Only forwards to the base implementation.
        /// </summary>
        public override void WriteKey(byte[] key) {
            base.WriteKey(key);
        }
    }

    /// <summary>
    /// Each instance owns its P-array and S-boxes, so transforms built from different keys never
    /// share key state.
    /// </summary>
    sealed class BlowfishEncryptor : EncryptionTransformBase {
        uint[] PArray = new uint[18];
        uint[] SBox0 = new uint[256];
        uint[] SBox1 = new uint[256];
        uint[] SBox2 = new uint[256];
        uint[] SBox3 = new uint[256];
        
        internal BlowfishEncryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding)
          : base(iv, 8, 8, mode, padding) {
            // The key tables are filled once here, before any block is processed.
            BlowfishCore.SetupKey(key, this.PArray, this.SBox0, this.SBox1, this.SBox2, this.SBox3);
            reusable = true;
            multiBlockEnabled = true;
        }
        
        /// <summary>
        /// Runs Blowfish over the base class's WorkBuffer using this instance's key tables.
        /// </summary>
        protected override void EncryptBlock() {
            BlowfishCore.EncryptBlock(WorkBuffer, this.PArray, this.SBox0, this.SBox1, this.SBox2, this.SBox3);
        }
    }
    
    sealed class BlowfishDecryptor : DecryptionTransformBase {
        uint[] PArray = new uint[18];
        uint[] SBox0 = new uint[256];
        uint[] SBox1 = new uint[256];
        uint[] SBox2 = new uint[256];
        uint[] SBox3 = new uint[256];
        
        internal BlowfishDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding)
          : base(iv, 8, 8, mode, padding) {
            BlowfishCore.SetupKey(key, this.PArray, this.SBox0, this.SBox1, this.SBox2, this.SBox3);
            reusable = true;
            multiBlockEnabled = true;
        }
        
        /// <summary>
        /// CFB and OFB decrypt by running the cipher forward to produce the keystream that is XORed
        /// with the data, so only the other modes need the inverse cipher.
        /// </summary>
        protected override void DecryptBlock() {
            if(ChainMode == CipherMode.CFB || (ChainMode == CipherMode.OFB)) {
                BlowfishCore.EncryptBlock(WorkBuffer, this.PArray, this.SBox0, this.SBox1, this.SBox2, this.SBox3);
            } else {
                BlowfishCore.DecryptBlock(WorkBuffer, this.PArray, this.SBox0, this.SBox1, this.SBox2, this.SBox3);
            }
        }
    }
}
