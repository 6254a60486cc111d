/*
 * Implements the IDEA block cipher on 64-bit blocks with a 128-bit key, defaulting to CBC with no
 * padding. IdeaAlgorithm passes its key, IV, mode and padding to the transform it creates. Each
 * transform expands the key into 52 16-bit subkeys once, then runs IdeaCore.CipherBlock on
 * WorkBuffer per block. Encryption and decryption share that routine and differ only in the
 * schedule. IdeaCore supplies the key schedule and the arithmetic modulo 65536 and 65537.
 */
using System.Security.Cryptography;

namespace SqlFunctions
{
    class IdeaAlgorithm : CipherAlgorithmBase
    {
        public IdeaAlgorithm()
        {
            LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(64, 64, 0) };
            BlockSizeValue = 64;
            FeedbackSizeValue = 64;
            KeySizeValue = 128;
            ModeValue = CipherMode.CBC;
            PaddingValue = PaddingMode.None;
        }

        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
        {
            return new IdeaDecryptor(key, iv, ModeValue, PaddingValue);
        }

        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
        {
            return new IdeaEncryptor(key, iv, ModeValue, PaddingValue);
        }

        public override void GenerateKey() { WriteKey(CryptoHelper.ra(KeySizeValue / 8)); }

        /// <summary>
        /// The IV length follows the block size, giving 64 bits, which is 8 bytes.
        /// </summary>
        public override void GenerateIV() { WriteIV(CryptoHelper.ra(BlockSizeValue / 8)); }

        public override void WriteKey(byte[] key) { base.WriteKey(key); }
    }

    //##################################
    //### Encryptor
    sealed class IdeaEncryptor : EncryptionTransformBase
    {
        private ushort[] keySchedule = new ushort[52];

        internal IdeaEncryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding) : base(iv, 8, 8, mode, padding)
        {
            IdeaCore.ExpandKey(key, this.keySchedule);
            reusable = true;
            multiBlockEnabled = true;
        }

        protected override void EncryptBlock() { IdeaCore.CipherBlock(WorkBuffer, this.keySchedule); }
    }

    //##################################
    //### Decryptor
    sealed class IdeaDecryptor : DecryptionTransformBase
    {
        private ushort[] keySchedule = new ushort[52];

        internal IdeaDecryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding) : base(iv, 8, 8, mode, padding)
        {
            // CFB and OFB run the forward cipher even when decrypting, so only the other modes
            // need the inverted schedule.
            if (ChainMode == CipherMode.CFB || ChainMode == CipherMode.OFB) { IdeaCore.ExpandKey(key, this.keySchedule); }
            else { IdeaCore.InvertKey(key, this.keySchedule); }
            reusable = true;
            multiBlockEnabled = true;
        }

        protected override void DecryptBlock() { IdeaCore.CipherBlock(WorkBuffer, this.keySchedule); }
    }

    sealed class IdeaCore : IdeaAlgorithm
    {
        private static ushort ReadUInt16(byte[] data, int offset) { return (ushort)((data[offset] << 8) & 0xff00 | data[offset + 1] & 0xff); }

        private static void WriteUInt16(ushort value, byte[] data, int offset)
        {
            data[offset] = (byte)(value >> 8);
            data[offset + 1] = (byte)value;
        }

        internal static void ExpandKey(byte[] key, ushort[] schedule)
        {
            for (int i = 0; i < schedule.Length; i++)
            {
                // The first key.Length / 2 words, eight for a 16-byte key, come from the key
                // big-endian. Each later word is the low 7 bits of one earlier word followed by
                // the high 9 bits of the next, a 25-bit left rotation of the key per group of
                // eight. The indices wrap within the previous group: i = 8 joins words 1 and 2,
                // and i = 15 joins words 0 and 1.
                if (i < key.Length / 2) schedule[i] = ReadUInt16(key, i * 2);
                else
                {
                    uint j = schedule[(i + 1) % 8 != 0 ? i - 7 : i - 15];
                    uint k = (uint)(schedule[(i + 2) % 8 < 2 ? i - 14 : i - 6] & 0xffff);
                    schedule[i] = (ushort)((((j << 9) | (k >> 7))) & 0xffff);
                }
            }
        }

        internal static void InvertKey(byte[] key, ushort[] schedule)
        {
            // Subkeys are read from the front of the forward schedule and stored from the back.
            // Multipliers become inverses modulo 65537, adders become negatives modulo 65536, and
            // each round's two multiply-add keys are copied unchanged. The two adders are stored
            // swapped except in slots 1 and 2 and slots 49 and 50.
            ushort[] expanded = new ushort[52];
            ExpandKey(key, expanded);
            int i = 0;
            schedule[48] = Inverse(expanded[i++]);
            schedule[49] = (ushort)(-expanded[i++] & 0xffff);
            schedule[50] = (ushort)(-expanded[i++] & 0xffff);
            schedule[51] = Inverse(expanded[i++]);
            for (int j = 42; j >= 0; j -= 6)
            {
                schedule[(j) + 4] = expanded[i++];
                schedule[(j) + 5] = expanded[i++];
                schedule[(j)] = Inverse(expanded[i++]);
                if (j > 0)
                {
                    schedule[(j) + 2] = (ushort)(-expanded[i++] & 0xffff);
                    schedule[(j) + 1] = (ushort)(-expanded[i++] & 0xffff);
                }
                else { schedule[1] = (ushort)(-expanded[i++] & 0xffff); schedule[2] = (ushort)(-expanded[i++] & 0xffff); }
                schedule[(j) + 3] = Inverse(expanded[i++]);
            }
        }

        internal static void CipherBlock(byte[] block, ushort[] schedule)
        {
            // Each of the 8 rounds takes 6 subkeys and the output step the last 4, 52 in all.
            ushort x1 = ReadUInt16(block, 0);
            ushort x2 = ReadUInt16(block, 0 + 2);
            ushort x3 = ReadUInt16(block, 0 + 4);
            ushort x4 = ReadUInt16(block, 0 + 6);
            int keyIndex = 0;
            ushort t2;
            ushort t1;
            for (int round = 8; round > 0; round--)
            {
                x1 = Multiply(x1, schedule[keyIndex++]);
                x2 = (ushort)(x2 + schedule[keyIndex++] & 0xffff);
                x3 = (ushort)(x3 + schedule[keyIndex++] & 0xffff);
                x4 = Multiply(x4, schedule[keyIndex++]);
                t1 = (ushort)(x1 ^ x3);
                t1 = Multiply(t1, schedule[keyIndex++]);
                t2 = (ushort)(t1 + (x2 ^ x4) & 0xffff);
                t2 = Multiply(t2, schedule[keyIndex++]);
                t1 = (ushort)(t2 + t1 & 0xffff);
                x1 ^= t2;
                x4 ^= t1;
                t1 ^= x2;
                x2 = (ushort)(x3 ^ t2);
                x3 = t1;
            }
            x1 = Multiply(x1, schedule[keyIndex++]);
            WriteUInt16(x1, block, 0);
            // Writing x3 before x2 undoes the exchange of middle words made by the last round.
            WriteUInt16((ushort)(x3 + schedule[keyIndex++] & 0xffff), block, 2);
            WriteUInt16((ushort)(x2 + schedule[keyIndex++] & 0xffff), block, 4);
            x4 = Multiply(x4, schedule[keyIndex]);
            WriteUInt16(x4, block, 6);
        }

        /// <summary>
        /// Multiplies modulo 65537, with 0 standing for 65536. From x − 1 and y − 1 it rebuilds the
        /// true product in 32 bits, then returns low − high, adding 1 when low does not exceed
        /// high. Example: x = 0, y = 2 gives k = 131072, low 0, high 2, result 65535, which is −2,
        /// the same as 65536 × 2. For 0 × 0 the product 2^32 wraps to 0, giving 1.
        /// </summary>
        private static ushort Multiply(ushort x, ushort y)
        {
            x = (ushort)(((x) & 0xffff) - 1 & 0xffff);
            ushort j = (ushort)((y & 0xffff) - 1 & 0xffff);
            uint k = (uint)((((x) & 0xffff)) * (j)) + (x) + (j) + 1;
            x = (ushort)(k & 0xffff);
            j = (ushort)((k >> 16) & 0xffff);
            return (ushort)(((((x) & 0xffff) > (j) ? 0 : 1) + ((x) & 0xffff) - (j)) & 0xffff);
        }

        /// <summary>
        /// Extended Euclid on 65537 keeping only the value's coefficient; 0 and 1 are returned as
        /// their own inverses. For 2: remainder 1 and quotient 32768 make y = −32768; the next
        /// remainder is 0, and adding 65537 gives 32769, since 2 × 32769 = 65538 ≡ 1.
        /// </summary>
        private static ushort Inverse(ushort value)
        {
            int dividend = 65537;
            int divisor = value & 0xffff;
            int x = 0;
            int y = 1;
            if (divisor <= 1) return value;
            while (true)
            {
                int remainder = (dividend % divisor);
                int quotient = (dividend / divisor);
                if (remainder == 0)
                {
                    while (y < 0) y += 65537;
                    return (ushort)((y) & 0xffff);
                }
                dividend = divisor;
                divisor = remainder;
                int previous = y;
                y = x - quotient * y;
                x = previous;
            }
        }
    }
}
