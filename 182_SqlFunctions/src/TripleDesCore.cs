/*
 * Holds the per-block triple-DES steps shared by TripleDesEncryptor2 and TripleDesDecryptor. Both
 * methods work in place on the first 8 bytes of block: they load them as two 32-bit halves, lowest
 * byte first, run three DesCipher passes with the three schedules, and store the halves back in
 * the same byte order.
 */
namespace SqlFunctions
{
    internal sealed class TripleDesCore : TripleDesAlgorithm
    {
        internal static void EncryptBlock(byte[] block, uint[] key1, uint[] key2, uint[] key3)
        {
            uint[] halves = new uint[2];

            int word, index;
            for (word = index = 0; word < 2; word++)
            {
                // Bytes 0 to 3 go to halves[0] and bytes 4 to 7 to halves[1], lowest byte first.
                // index keeps counting across both loop passes.
                halves[word] = (uint)(block[index++] & 0xff | (block[index++] << 8 & 0xff00) | (block[index++] << 16 & 0xff0000)) | (uint)(block[index++] << 24 & 0xff000000);
            }

            // Runs the schedules in order key1, key2, key3, with rr in the middle.
            DesCipher.rl(halves, key1);
            DesCipher.rr(halves, key2);
            DesCipher.rl(halves, key3);

            for (word = index = 0; word < 2; word++)
            {
                block[index++] = (byte)halves[word];
                block[index++] = (byte)(halves[word] >> 8);
                block[index++] = (byte)(halves[word] >> 16);
                block[index++] = (byte)(halves[word] >> 24);
            }
        }

        internal static void DecryptBlock(byte[] block, uint[] key1, uint[] key2, uint[] key3)
        {
            uint[] halves = new uint[2];

            int word, index;
            for (word = index = 0; word < 2; word++)
            {
                halves[word] = (uint)(block[index++] & 0xff | (block[index++] << 8 & 0xff00) | (block[index++] << 16 & 0xff0000)) | (uint)(block[index++] << 24 & 0xff000000);
            }

            // Runs the schedules in reverse order, key3 first, and swaps rl and rr compared with
            // EncryptBlock, so the three passes are undone from last to first.
            DesCipher.rr(halves, key3);
            DesCipher.rl(halves, key2);
            DesCipher.rr(halves, key1);

            for (word = index = 0; word < 2; word++)
            {
                block[index++] = (byte)halves[word];
                block[index++] = (byte)(halves[word] >> 8);
                block[index++] = (byte)(halves[word] >> 16);
                block[index++] = (byte)(halves[word] >> 24);
            }
        }
    }
}
