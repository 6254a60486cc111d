/*
 * Computes a Keccak sponge hash through the HashAlgorithm pattern, using a 1600-bit state held as
 * 25 lanes of 64 bits. HashCore collects input in Buffer and hands whole RateBytes-sized blocks to
 * Absorb. Absorb XORs each block into the leading RateBytes/8 lanes and then runs Permute, which
 * is 24 calls of Round. HashFinal pads the leftover buffered bytes into one last block, absorbs it
 * and reads the digest straight out of the leading lanes. Initialize must run before any hashing
 * because it allocates StateLanes and Buffer; every constructor shown sets RateBytes and
 * HashSizeValue and then calls it.
 */
namespace SqlFunctions
{
    using System;
    using System.Security.Cryptography;

    /// <summary>
    /// A default instance gives a 512-bit digest with a 72-byte rate. The subclasses change only
    /// HashSizeValue and RateBytes.
    /// </summary>
    internal class Sha3Hash : HashAlgorithm, ICloneable
    {
        protected static byte KeccakPadByte = 1;

        protected static byte Code2 = 2;

        protected static byte Code4 = 4;

        protected static byte Code5 = 5;

        protected static byte Sha3PadByte = 6;

        protected static byte Code7 = 7;

        /// <summary>
        /// Holds the number of input bytes absorbed per permutation. It must be a multiple of 8,
        /// because Absorb and HashFinal work in whole lanes, and no larger than 144, the size of
        /// Buffer.
        /// </summary>
        protected int RateBytes;

        /// <summary>
        /// Selects the first padding byte in Pad: a value of 2 picks Sha3PadByte and any other
        /// value picks KeccakPadByte. The base constructor sets 1, and besides that only
        /// CopyStateTo writes this field.
        /// </summary>
        protected int DomainId;

        /// <summary>
        /// Indexed [x][y]. Lane number x + 5*y takes block bytes (x + 5*y)*8 through (x + 5*y)*8 +
        /// 7.
        /// </summary>
        protected ulong[][] StateLanes = null;

        /// <summary>
        /// Holds fewer than RateBytes pending input bytes between HashCore calls. It is sized 144
        /// so it fits the largest rate used, the one in Sha3_224.
        /// </summary>
        protected byte[] Buffer = null;

        /// <summary>
        /// Counts the valid leading bytes of Buffer. It always stays below RateBytes after HashCore
        /// returns.
        /// </summary>
        protected int BufferedBytes = 0;

        /// <summary>
        /// Contains 24 values, one per round. Permute passes entry i to round i, and Round XORs it
        /// into lane [0][0] as its last step.
        /// </summary>
        public static ulong[] RoundConstants = new ulong[] { 0x0000000000000001, 0x0000000000008082, 0x800000000000808a, 0x8000000080008000, 0x000000000000808b, 0x0000000080000001, 0x8000000080008081, 0x8000000000008009, 0x000000000000008a, 0x0000000000000088, 0x0000000080008009, 0x000000008000000a, 0x000000008000808b, 0x800000000000008b, 0x8000000000008089, 0x8000000000008003, 0x8000000000008002, 0x8000000000000080, 0x000000000000800a, 0x800000008000000a, 0x8000000080008081, 0x8000000000008080, 0x0000000080000001, 0x8000000080008008 };

        /// <summary>
        /// Entry [x][y] is the left-rotation amount that Round applies to lane [x][y] before moving
        /// it.
        /// </summary>
        public static ulong[][] RotationOffsets = new ulong[][] {
                                                        new ulong[] { 0, 36, 3, 41, 18 }, 
                                                        new ulong[] { 1, 44, 10, 45, 2 }, 
                                                        new ulong[] { 62, 6, 43, 15, 61 }, 
                                                        new ulong[] { 28, 55, 25, 21, 56 }, 
                                                        new ulong[] { 27, 20, 39, 8, 14 }
                                                    };

        public Sha3Hash()
        {
            this.HashSizeValue = 512;
            // The state is 200 bytes. 200 - 72 leaves 128 bytes (twice the 64-byte digest) that
            // input never XORs into directly.
            this.RateBytes = 72;
            this.DomainId = 1;
            // Any exception from Initialize is caught and discarded here.
            try
            {
                this.Initialize();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the lanes element by element into the target's existing arrays, so the target
        /// must already be initialized (its constructor does that), and the two objects share no
        /// arrays afterward. The Buffer copy uses this.Buffer.Length, which is 144, the same size
        /// Initialize gives the target.
        /// </summary>
        protected void CopyStateTo(Sha3Hash target)
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    target.StateLanes[i][j] = this.StateLanes[i][j];
                }
            }

            Array.Copy(this.Buffer, 0, target.Buffer, 0, this.Buffer.Length);

            target.BufferedBytes = this.BufferedBytes;
            target.RateBytes = this.RateBytes;
            target.HashSizeValue = this.HashSizeValue;
            target.DomainId = this.DomainId;
        }

        /// <summary>
        /// Builds a base-type copy. Because CopyStateTo also carries over the rate, digest size and
        /// domain, the copy continues the same hash. Subclasses override this method so the copy
        /// keeps their type.
        /// </summary>
        public virtual object Clone()
        {
            Sha3Hash copy = new Sha3Hash();
            this.CopyStateTo(copy);
            return copy;
        }

        protected override byte[] HashFinal()
        {
            // Because BufferedBytes is below RateBytes, Pad returns exactly one block. Absorb
            // therefore runs one permutation here, even when nothing is buffered.
            byte[] padded = this.Pad(this.Buffer, this.BufferedBytes);

            this.Absorb(padded, this.RateBytes);

            // The digest is HashSizeValue/8 bytes long, for example 64 bytes by default.
            this.HashValue = new byte[this.HashSizeValue / 8];

            int i = 0;
            // Reads lanes in the order x + 5*y, lowest byte first, from the rate lanes only. One
            // read with no further permutation suffices because in every configuration the digest
            // fits in the rate: 64 ≤ 72, 28 ≤ 144, 32 ≤ 136 and 48 ≤ 104.
            for (int j = 0; j < 5; j++)
            {
                for (int x = 0; x < 5; x++)
                {
                    if (x + 5 * j >= this.RateBytes / 8)
                    {
                        continue;
                    }

                    ulong lane = this.StateLanes[x][j];

                    for (int b = 0; b < 8; b++)
                    {
                        // Once the digest is full, the remaining bytes are skipped while the loops
                        // run to their end.
                        if (i >= this.HashSizeValue / 8)
                        {
                            continue;
                        }

                        this.HashValue[i] = (byte)lane;

                        i++;

                        lane >>= 8;
                    }
                }
            }

            return this.HashValue;
        }

        /// <summary>
        /// Example with a 72-byte rate, 10 bytes already buffered and cbSize 200. The 62 bytes that
        /// complete the buffer are absorbed, then 72 of the remaining 138 bytes are absorbed as one
        /// block, and the last 66 bytes stay buffered.
        /// </summary>
        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            if (array == null)
            {
                throw new ArgumentNullException("data");
            }

            // In this case the input still leaves at least one free byte in the buffer, so it is
            // only appended.
            if ((cbSize < this.RateBytes - this.BufferedBytes))
            {
                Array.Copy(array, ibStart, this.Buffer, this.BufferedBytes, cbSize);
                this.BufferedBytes += cbSize;
            }
            else
            {
                // Counts the bytes of array already used to complete a partly filled buffer. It
                // stays 0 when the buffer was empty, so an aligned input goes straight to the
                // whole-block step.
                int consumed = 0;
                if (this.BufferedBytes > 0)
                {
                    consumed = this.RateBytes - this.BufferedBytes;
                    Array.Copy(array, ibStart, this.Buffer, this.BufferedBytes, consumed);
                    this.Absorb(this.Buffer, this.RateBytes);
                }

                if (cbSize - consumed >= this.RateBytes)
                {
                    // The length is the largest multiple of RateBytes that fits in what is left.
                    // With 138 bytes left and a rate of 72, that is 138 - 66 = 72.
                    byte[] blocks = new byte[cbSize - consumed - ((cbSize - consumed) % this.RateBytes)];
                    Array.Copy(array, ibStart + consumed, blocks, 0, blocks.Length);
                    this.Absorb(blocks, blocks.Length);
                }

                // The tail is taken from the end of the input, so it does not depend on how many
                // whole blocks were absorbed before it.
                this.BufferedBytes = (cbSize - consumed) % this.RateBytes;
                if (this.BufferedBytes > 0)
                {
                    Array.Copy(array, ibStart + cbSize - this.BufferedBytes, this.Buffer, 0, this.BufferedBytes);
                }
            }
        }

        /// <summary>
        /// Resets the hash to an empty state, with all lanes zero and no buffered bytes. The
        /// constructors call it again after changing RateBytes.
        /// </summary>
        public override void Initialize()
        {
            this.BufferedBytes = 0;
            this.StateLanes = new ulong[5][];
            for (int i = 0; i < this.StateLanes.Length; i++)
            {
                this.StateLanes[i] = new ulong[5];
            }

            this.Buffer = new byte[144];
        }

        /// <summary>
        /// Example with rate 72 and length 10: byte 10 gets the domain pad byte, byte 71 gets 0x80,
        /// and the rest stay zero. With length 0, byte 0 and byte 71 are the only non-zero bytes.
        /// </summary>
        private byte[] Pad(byte[] message, int length)
        {
            // Since length is below RateBytes here, this always comes to exactly RateBytes.
            int paddedLength = length + this.RateBytes - (length % this.RateBytes);

            byte[] padded = new byte[paddedLength];

            Array.Copy(message, 0, padded, 0, length);

            // This case holds only when one free byte is left, for example length 71 with rate 72.
            // The start and end padding bits then share that last byte as 0x81.
            if (length % this.RateBytes > this.RateBytes - 2)
            {
                padded[length] = 0x81;
            }
            else
            {
                if (this.DomainId == 2)
                {
                    padded[length] = Sha3PadByte;
                }
                else
                {
                    padded[length] = Sha3Hash.KeccakPadByte;
                }

                padded[paddedLength - 1] = 0x80;
            }

            byte[] result = padded;
            return result;
        }

        /// <summary>
        /// Absorbs length/RateBytes consecutive blocks from the start of data, running the
        /// permutation once after each. Callers pass either Buffer with exactly one rate, or whole
        /// multiples.
        /// </summary>
        private void Absorb(byte[] data, int length)
        {
            if ((length % this.RateBytes) != 0)
            {
                throw new Asn1Exception("The message size must be an integral multiple of the block size.");
            }

            // For rates 72, 104, 136 and 144 this gives 9, 13, 17 and 18 lanes. The remaining
            // lanes of the 25 are never XORed with input.
            int laneCount = this.RateBytes / 8;

            for (int block = 0; block < length / this.RateBytes; block++)
            {
                for (int y = 0; y < 5; y++)
                {
                    for (int x = 0; x < 5; x++)
                    {
                        if (x + 5 * y >= laneCount)
                        {
                            continue;
                        }

                        // Example with rate 72 (9 lanes), block 1, x=3, y=1: the lane is read from
                        // byte offset (3 + 9 + 5)*8 = 136.
                        this.StateLanes[x][y] ^= ReadLane(data, (x + block * laneCount + 5 * y) * 8);
                    }
                }

                Permute(this.StateLanes);
            }
        }

        /// <summary>
        /// Assembles the 8 bytes at offset into one value, lowest byte first, so data[offset]
        /// becomes the least significant byte.
        /// </summary>
        private static ulong ReadLane(byte[] data, int offset)
        {
            ulong lane = (ulong)(data[offset + 7] & 0xff) << 56 | (ulong)(data[offset + 6] & 0xff) << 48 | (ulong)(data[offset + 5] & 0xff) << 40 | (ulong)(data[offset + 4] & 0xff) << 32 | (ulong)(data[offset + 3] & 0xff) << 24 | (ulong)(data[offset + 2] & 0xff) << 16 | (ulong)(data[offset + 1] & 0xff) << 8 | (ulong)(data[offset + 0] & 0xff);

            return lane;
        }

        private static void Permute(ulong[][] state)
        {
            for (int i = 0; i < 24; i++)
            {
                Round(state, Sha3Hash.RoundConstants[i]);
            }
        }

        /// <summary>
        /// Performs one round on the state in place, applying in order the column parity mix, the
        /// per-lane rotate-and-move, the nonlinear row mix and the round constant.
        /// </summary>
        private static void Round(ulong[][] state, ulong roundConstant)
        {
            ulong[] columnParity = new ulong[5];
            ulong[] theta = new ulong[5];
            ulong[][] rotated = new ulong[5][];
            for (int i = 0; i < 5; i++)
            {
                rotated[i] = new ulong[5];
            }

            for (int i = 0; i < 5; i++)
            {
                // Computes the XOR of the five lanes in column i.
                columnParity[i] = state[i][0] ^ state[i][1] ^ state[i][2] ^ state[i][3] ^ state[i][4];
            }

            for (int i = 0; i < 5; i++)
            {
                // Computes the parity of the column to the left XORed with the parity of the
                // column to the right rotated left by 1. The lanes rotate through shifts because
                // 64-bit integers have no rotate operator.
                theta[i] = columnParity[(i + 4) % 5] ^ ((columnParity[(i + 1) % 5] << 1) | (columnParity[(i + 1) % 5] >> 63));
            }

            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    state[i][j] = state[i][j] ^ theta[i];
                }
            }

            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Rotates lane [i][j] and stores it at [j][(2i+3j) mod 5]. For [0][0] the
                    // offset is 0. C# masks a 64-bit shift count to 6 bits, so the right shift by
                    // 64 acts as a shift by 0 and the lane passes through unchanged.
                    rotated[j][mod(2 * i + 3 * j, 5)] = ((state[i][j] << (int)RotationOffsets[i][j]) | (state[i][j] >> (64 - (int)RotationOffsets[i][j])));
                }
            }

            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Each lane becomes itself XOR (NOT next lane AND the lane after), with
                    // columns taken mod 5 along the same row. It reads only from rotated, so the
                    // lanes overwritten earlier in the loop do not affect later ones.
                    state[i][j] = rotated[i][j] ^ ((~rotated[mod(i + 1, 5)][j]) & rotated[mod(i + 2, 5)][j]);
                }
            }

            // Only lane [0][0] receives the round constant.
            state[0][0] = state[0][0] ^ roundConstant;
        }

        /// <summary>
        /// Returns a remainder in [0, modulus). For example, mod(-3, 5) gives -3 % 5 = -3, plus 5 =
        /// 2. A negative modulus is handled by negating both arguments. In Round all arguments are
        /// non-negative, so the result there equals value % modulus.
        /// </summary>
        private static int mod(int value, int modulus)
        {
            int result;
            if (modulus < 0)
            {
                result = mod(-value, -modulus);
            }
            else
            {
                int remainder = value % modulus;

                if (remainder < 0)
                {
                    remainder += modulus;
                }

                result = remainder;
            }

            return result;
        }
    }
}
