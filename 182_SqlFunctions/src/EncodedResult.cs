/*
 * Encoded bytes plus TrailerLength, positive when indefinite-length end-of-contents bytes were
 * written.
 */
namespace SqlFunctions
{
    sealed class EncodedResult
    {
        internal byte[] Bytes;
        internal int TrailerLength = 0;
    }
}
