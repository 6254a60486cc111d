/*
 * Adds a length query, a byte array copy and an empty-again operation over the StreamWrapper2
 * inner stream.
 */
namespace SqlFunctions {
    sealed class ResettableMemoryStream : StreamWrapper2 {
        public long GetLength() {
            long length = base.InnerStream.Length;
            return length;
        }

        public byte[] ToArray3() {
            byte[] result = this.ToByteArray();
            return result;
        }

        /// <summary>
        /// Rewinds before truncating to zero, so later writes start at the beginning of the emptied
        /// stream.
        /// </summary>
        public void Reset() {
            base.InnerStream.Position = 0L;
            base.InnerStream.SetLength(0L);
        }
    }
}
