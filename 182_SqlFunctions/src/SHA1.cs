/*
 * Computes MD4 digests through HashAlgorithm: HashCore gathers input into a 64-byte buffer and
 * compresses each full block, and HashFinal pads the last block, appends the bit length and emits
 * 16 bytes. ProcessBlock is the one compression step, and it also resets the buffer fill, which
 * both callers rely on. HashFinal zeroes the state words, so another message needs Initialize
 * first. ByteTransform only declares an abstract Transform over a byte array and an offset.
 */
using System;
using System.Security.Cryptography;

namespace SqlFunctions
{
    abstract class ByteTransform
    {
        public abstract byte[] Transform(byte[] data, int offset);
    }

    //##################################
    //### MD4
    sealed class Md4Hash : HashAlgorithm
    {
        private uint[] state = new uint[4];
        private byte[] buffer = new byte[64];
        private uint[] block = new uint[16];
        private int bufferLength = 0;
        /// <summary>
        /// Counts bytes taken in; HashFinal turns it into bits.
        /// </summary>
        private long byteCount = 0;

        public Md4Hash() { this.HashSizeValue = 128; this.Initialize(); }

        public override void Initialize() { this.byteCount = this.bufferLength = 0; this.state[0] = 0x67452301; this.state[1] = 0xefcdab89; this.state[2] = 0x98badcfe; this.state[3] = 0x10325476; }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (; cbSize > 0;)
            {
                // With 50 bytes buffered and 30 arriving, 14 complete the block, it is compressed,
                // and the other 16 start the next one.
                int i = System.Math.Min(cbSize, 64 - this.bufferLength);
                System.Array.Copy((System.Array)array, ibStart, (System.Array)this.buffer, this.bufferLength, i);
                cbSize -= i; ibStart += i; this.byteCount += i; this.bufferLength += i;
                if (this.bufferLength == 64) this.ProcessBlock();
            }
        }

        protected override byte[] HashFinal()
        {
            // If the 0x80 marker leaves more than 56 bytes used, the 8-byte length cannot fit. The
            // block is then zero-filled and compressed, and a new block carries the length: a
            // 55-byte message ends in one block, a 56-byte message in two.
            this.buffer[this.bufferLength++] = 0x80;
            if (this.bufferLength > 56)
            {
                while (this.bufferLength < 64) { this.buffer[this.bufferLength++] = 0; }
                this.ProcessBlock();
            }
            while (this.bufferLength < 56) { this.buffer[this.bufferLength++] = 0; }
            // The bit count is written as 8 little-endian bytes, 4 per pass, shifted right by 32
            // between passes.
            this.byteCount <<= 3;
            while (this.bufferLength < 64) { this.buffer[this.bufferLength++] = (byte)(this.byteCount & 0xff); this.buffer[this.bufferLength++] = (byte)(this.byteCount >> 8); this.buffer[this.bufferLength++] = (byte)(this.byteCount >> 16); this.buffer[this.bufferLength++] = (byte)(this.byteCount >> 24); this.byteCount >>= 32; }
            this.ProcessBlock();
            this.HashValue = new byte[16];
            // The digest is the state words in little-endian order, each zeroed once copied.
            for (int i = 0, j = 0; i < 4; ++i) { this.HashValue[j++] = (byte)(this.state[i] & 0xff); this.HashValue[j++] = (byte)(this.state[i] >> 8); this.HashValue[j++] = (byte)(this.state[i] >> 16); this.HashValue[j++] = (byte)(this.state[i] >> 24); this.state[i] = 0; }
            return this.HashValue;
        }

        private void ProcessBlock()
        {
            uint g = this.state[0];
            uint x = this.state[1];
            uint y = this.state[2];
            uint z = this.state[3];
            // The block is read as sixteen little-endian 32-bit words; g, x, y and z are working
            // copies of the state.
            for (int i = 0, j = 0; i < 16; ++i) { this.block[i] = (uint)(this.buffer[j++] & 0xff | this.buffer[j++] << 8 & 0xff00 | this.buffer[j++] << 16 & 0xff0000) | (uint)this.buffer[j++] << 24 & 0xff000000; }
            // Round one: bitwise select (one word picks bits from the other two), words 0 to 15 in
            // order, rotations 3, 7, 11, 19.
            g += (x & y | ~x & z) + this.block[0]; g = g << 3 | g >> 29; z += (g & x | ~g & y) + this.block[1]; z = z << 7 | z >> 25; y += (z & g | ~z & x) + this.block[2]; y = y << 11 | y >> 21; x += (y & z | ~y & g) + this.block[3]; x = x << 19 | x >> 13;
            g += (x & y | ~x & z) + this.block[4]; g = g << 3 | g >> 29; z += (g & x | ~g & y) + this.block[5]; z = z << 7 | z >> 25; y += (z & g | ~z & x) + this.block[6]; y = y << 11 | y >> 21; x += (y & z | ~y & g) + this.block[7]; x = x << 19 | x >> 13;
            g += (x & y | ~x & z) + this.block[8]; g = g << 3 | g >> 29; z += (g & x | ~g & y) + this.block[9]; z = z << 7 | z >> 25; y += (z & g | ~z & x) + this.block[10]; y = y << 11 | y >> 21; x += (y & z | ~y & g) + this.block[11]; x = x << 19 | x >> 13;
            g += (x & y | ~x & z) + this.block[12]; g = g << 3 | g >> 29; z += (g & x | ~g & y) + this.block[13]; z = z << 7 | z >> 25; y += (z & g | ~z & x) + this.block[14]; y = y << 11 | y >> 21; x += (y & z | ~y & g) + this.block[15]; x = x << 19 | x >> 13;
            // Round two: majority of the other three words plus 0x5A827999, words taken by column
            // 0, 4, 8, 12, 1, 5 and so on, rotations 3, 5, 9, 13.
            g += (x & y | x & z | y & z) + this.block[0] + 0x5a827999; g = g << 3 | g >> 29; z += (g & x | g & y | x & y) + this.block[4] + 0x5a827999; z = z << 5 | z >> 27; y += (z & g | z & x | g & x) + this.block[8] + 0x5a827999; y = y << 9 | y >> 23; x += (y & z | y & g | z & g) + this.block[12] + 0x5a827999; x = x << 13 | x >> 19;
            g += (x & y | x & z | y & z) + this.block[1] + 0x5a827999; g = g << 3 | g >> 29; z += (g & x | g & y | x & y) + this.block[5] + 0x5a827999; z = z << 5 | z >> 27; y += (z & g | z & x | g & x) + this.block[9] + 0x5a827999; y = y << 9 | y >> 23; x += (y & z | y & g | z & g) + this.block[13] + 0x5a827999; x = x << 13 | x >> 19;
            g += (x & y | x & z | y & z) + this.block[2] + 0x5a827999; g = g << 3 | g >> 29; z += (g & x | g & y | x & y) + this.block[6] + 0x5a827999; z = z << 5 | z >> 27; y += (z & g | z & x | g & x) + this.block[10] + 0x5a827999; y = y << 9 | y >> 23; x += (y & z | y & g | z & g) + this.block[14] + 0x5a827999; x = x << 13 | x >> 19;
            g += (x & y | x & z | y & z) + this.block[3] + 0x5a827999; g = g << 3 | g >> 29; z += (g & x | g & y | x & y) + this.block[7] + 0x5a827999; z = z << 5 | z >> 27; y += (z & g | z & x | g & x) + this.block[11] + 0x5a827999; y = y << 9 | y >> 23; x += (y & z | y & g | z & g) + this.block[15] + 0x5a827999; x = x << 13 | x >> 19;
            // Round three: XOR of the other three words plus 0x6ED9EBA1, words 0, 8, 4, 12, 2, 10,
            // 6, 14, 1, 9, 5, 13, 3, 11, 7, 15, rotations 3, 9, 11, 15.
            g += (x ^ y ^ z) + this.block[0] + 0x6ed9eba1; g = g << 3 | g >> 29; z += (g ^ x ^ y) + this.block[8] + 0x6ed9eba1; z = z << 9 | z >> 23; y += (z ^ g ^ x) + this.block[4] + 0x6ed9eba1; y = y << 11 | y >> 21; x += (y ^ z ^ g) + this.block[12] + 0x6ed9eba1; x = x << 15 | x >> 17;
            g += (x ^ y ^ z) + this.block[2] + 0x6ed9eba1; g = g << 3 | g >> 29; z += (g ^ x ^ y) + this.block[10] + 0x6ed9eba1; z = z << 9 | z >> 23; y += (z ^ g ^ x) + this.block[6] + 0x6ed9eba1; y = y << 11 | y >> 21; x += (y ^ z ^ g) + this.block[14] + 0x6ed9eba1; x = x << 15 | x >> 17;
            g += (x ^ y ^ z) + this.block[1] + 0x6ed9eba1; g = g << 3 | g >> 29; z += (g ^ x ^ y) + this.block[9] + 0x6ed9eba1; z = z << 9 | z >> 23; y += (z ^ g ^ x) + this.block[5] + 0x6ed9eba1; y = y << 11 | y >> 21; x += (y ^ z ^ g) + this.block[13] + 0x6ed9eba1; x = x << 15 | x >> 17;
            g += (x ^ y ^ z) + this.block[3] + 0x6ed9eba1; g = g << 3 | g >> 29; z += (g ^ x ^ y) + this.block[11] + 0x6ed9eba1; z = z << 9 | z >> 23; y += (z ^ g ^ x) + this.block[7] + 0x6ed9eba1; y = y << 11 | y >> 21; x += (y ^ z ^ g) + this.block[15] + 0x6ed9eba1; x = x << 15 | x >> 17;
            // Adding the results back to the state chains this block to the earlier ones.
            this.state[0] += g; this.state[1] += x; this.state[2] += y; this.state[3] += z; this.bufferLength = 0;
        }
    }
}
