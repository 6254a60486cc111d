/*
 * Exposes a whole byte array, or a slice of count bytes from offset, as a StreamWrapper2 over a
 * MemoryStream.
 */
using System.IO;

namespace SqlFunctions {
    sealed class ByteArrayStream : StreamWrapper2 {
        internal ByteArrayStream(byte[] data)
            : base(new MemoryStream(data)) {
        }

        internal ByteArrayStream(byte[] data, int offset, int count)
            : base(new MemoryStream(data, offset, count)) {
        }
    }
}
