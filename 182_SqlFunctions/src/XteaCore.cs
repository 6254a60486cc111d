/*
 * Performs the XTEA block steps on an 8-byte block in place. The block and the 16-byte key are
 * read as 32-bit words with the highest byte first, and the results are written back in the same
 * order. XteaDecrypt undoes XteaEncrypt when both get the same key words and rounds count.
 */
namespace SqlFunctions
{
    internal sealed class XteaCore : XteaAlgorithm
    {
        private static uint ReadUInt32(byte[] data, int offset)
        {
            // Reads four bytes highest byte first, so data[offset] becomes the top 8 bits.
            return (uint)(((((data[offset] << 24) & 0xff000000) | ((data[offset + 1] << 16) & 0x00ff0000)) | ((data[offset + 2] << 8) & 0x0000ff00)) | (data[offset + 3] & 0x000000ff));
        }

        private static void WriteUInt32(uint value, byte[] data, int offset)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        /// <summary>
        /// keyWords must have room for 4 words, and key must have at least 16 bytes.
        /// </summary>
        internal static void LoadKey(byte[] key, uint[] keyWords)
        {
            for (int i = 0; i < 4; i++)
            {
                keyWords[i] = ReadUInt32(key, i * 4);
            }
        }

        internal static void XteaEncrypt(byte[] block, uint[] keyWords, int rounds)
        {
            uint delta = 0x9e3779b9;

            uint sum = 0;
            uint v0 = ReadUInt32(block, 0);
            uint v1 = ReadUInt32(block, 4);

            // Each loop pass updates both halves, so rounds = 64 runs 128 half updates. A rounds
            // count of zero or less leaves the block unchanged. uint additions wrap modulo 2^32.
            for (int i = 0; i < rounds; i++)
            {
                sum += delta;
                v0 += ((v1 << 4) + keyWords[0]) ^ (v1 + sum) ^ ((v1 >> 5) + keyWords[1]);
                v1 += ((v0 << 4) + keyWords[2]) ^ (v0 + sum) ^ ((v0 >> 5) + keyWords[3]);
            }

            WriteUInt32(v0, block, 0);
            WriteUInt32(v1, block, 4);
        }

        internal static void XteaDecrypt(byte[] block, uint[] keyWords, int rounds)
        {
            uint delta = 0x9e3779b9;
            // The start value is the sum that encryption ends with, delta * rounds mod 2^32. For
            // 32 rounds the constant 0xc6ef3720 is exactly 0x9e3779b9 * 32 mod 2^32. For 64 rounds
            // the product truncates to 0x8DDE6E40.
            uint sum = (uint)(rounds == 32 ? 0xc6ef3720 : delta * rounds);
            uint v0 = ReadUInt32(block, 0);
            uint v1 = ReadUInt32(block, 4);

            // Reverses encryption step by step: v1 is undone before v0, and sum goes down only
            // after both halves are restored.
            for (int i = 0; i < rounds; i++)
            {
                v1 -= ((v0 << 4) + keyWords[2]) ^ (v0 + sum) ^ ((v0 >> 5) + keyWords[3]);
                v0 -= ((v1 << 4) + keyWords[0]) ^ (v1 + sum) ^ ((v1 >> 5) + keyWords[1]);
                sum -= delta;
            }

            WriteUInt32(v0, block, 0);
            WriteUInt32(v1, block, 4);
        }
    }
}
