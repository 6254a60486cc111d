namespace SqlFunctions {
    /// <summary> Represents a dynamic array of bytes in memory. </summary>
    internal class ByteBuilder {
        /// <summary> Constructs an new empty byte buffer. </summary>
        public ByteBuilder() {
            // The default constructor starts with 256 bytes and leaves capacity at -1.
            this.buffer = new byte[256];
            capacity = -1;
        }

        /// <summary> Constructs an new empty byte buffer with the specified capacity. </summary>
        /// <param name="capacity"> The capacity of the byte buffer. </param>
        public ByteBuilder(int capacity) {
            this.buffer = new byte[capacity];
            this.capacity = capacity;
        }

        /// <summary> Appends a single byte at the end of this byte array. </summary>
        /// <param name="value"> The value to add. </param>
        /// <returns> this same ByteArray instance. </returns>
        public ByteBuilder Append(byte value) {
            this.EnsureCapacity(1);
            buffer[count++] = value;
            return this;
        }

        /// <summary>
        /// Grows to the required size plus a quarter, so repeated appends do not reallocate on
        /// every byte; for example 256 bytes full plus one more gives 257 + 64 = 321.
        /// </summary>
        private void EnsureCapacity(int extra) {
            int required = count + extra;
            if (this.buffer.Length < required) {
                byte[] expanded = new byte[required + required / 4];
                // Only the first count bytes hold data, so only they are copied.
                SystemHelper.CopyArray(this.buffer, 0, expanded, 0, count);
                this.buffer = expanded;
                if (collectAfterExpand) {
                    System.GC.Collect();
                }
            }
        }

        /// <summary> Returns a copy of this bytes array in the exact size. </summary>
        /// <returns> A copy of this bytes array in the exact size. </returns>
        public byte[] ToArray() {
            // The buffer usually has spare room, so the copy is cut to count bytes.
            byte[] result = new byte[count];
            SystemHelper.CopyArray(this.buffer, 0, result, 0, count);
            return result;
        }

        // internal data
        private byte[] buffer;
        // count of bytes in array
        private int count;
        // capacity of the array
        private int capacity;
        // encodings for conversion between byte array and string
        private string encoding = "utf-8";
        // whether to do a garbage collection after stream expanding
        private bool collectAfterExpand = false;
        public static byte[] Empty = new byte[0];
        private static byte utf8LeadByte = 192;
        private static byte[] utf8LeadBytes = new byte[] {192, 224, 240, 248, 252};
    }
}
