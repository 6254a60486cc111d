/*
 * Wraps a StringBuilder with append, insert, remove and read operations, and most of them return
 * the same instance so calls can be chained. Byte arrays come in through ByteArrayUtils.fa() and
 * go out through ByteArrayUtils.ov. The other overloads pass values straight to the StringBuilder.
 * Length can be read or changed through GetLength, SetLength and Truncate.
 */
using System.Reflection;
using System.Text;

namespace SqlFunctions {
    [DefaultMember("Item")]
    sealed class BufferBuilder {
        private StringBuilder buffer;

        [System.Runtime.CompilerServices.SpecialName]
        public int GetLength() {
            var length = this.buffer.Length;
            return length;
        }

        /// <summary>
        /// A larger length pads the text with '\0' characters, and a smaller one cuts off the tail,
        /// which is what Truncate relies on.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetLength(int length) {
            this.buffer.Length = length;
        }

        internal BufferBuilder(string text)
            : this() {
            this.Append(text);
        }

        /// <summary>
        /// The default capacity is 2048 characters, and the text constructor chains here before it
        /// appends.
        /// </summary>
        internal BufferBuilder()
            : this(2048) {
        }

        internal BufferBuilder(int capacity) {
            this.buffer = new StringBuilder(capacity);
        }

        internal void Truncate(int length) {
            this.SetLength(length);
        }

        /// <summary>
        /// Appends the number as decimal text, so 65 becomes "65"; use Append(byte[]) to decode
        /// bytes instead.
        /// </summary>
        public BufferBuilder Append(byte value) {
            this.buffer.Append(value);
            return this;
        }

        /// <summary>
        /// A null value throws NullReferenceException from the ToString call.
        /// </summary>
        public BufferBuilder Append(object value) {
            return this.Append(value.ToString());
        }

        public BufferBuilder Append(BufferBuilder other) {
            return this.Append(other.GetText());
        }

        public BufferBuilder Append(byte[] bytes) {
            return this.AppendRange(bytes, 0, bytes.Length);
        }

        public BufferBuilder AppendRange(byte[] bytes, int offset, int count) {
            char[] chars = ByteArrayUtils.fa().GetChars(bytes, offset, count);
            this.buffer.Append(chars);
            return this;
        }

        public BufferBuilder Append(string text) {
            this.buffer.Append(text);
            return this;
        }

        public BufferBuilder Append(char value) {
            this.buffer.Append(value);
            return this;
        }

        public BufferBuilder AppendRange(char[] chars, int offset, int count) {
            this.buffer.Append(chars, offset, count);
            return this;
        }

        /// <summary>
        /// The second argument is an end index, not a count: Remove(2, 5) deletes the three
        /// characters at indexes 2, 3 and 4.
        /// </summary>
        public BufferBuilder Remove(int start, int end) {
            this.buffer.Remove(start, end - start);
            return this;
        }

        public char CharAt(int index) {
            char result = this.buffer[index];
            return result;
        }

        public byte[] ToByteArray() {
            byte[] result = ByteArrayUtils.ov(this.GetText());
            return result;
        }

        public string GetText() {
            string result = this.buffer.ToString();
            return result;
        }

        public string Substring(int start, int length) {
            string result = this.buffer.ToString(start, length);
            return result;
        }

        public BufferBuilder InsertString(int index, string text) {
            BufferBuilder result;
            // A null string inserts the four characters "null" rather than nothing.
            if (text == null) {
                this.buffer.Insert(index, "null");
                result = this;
            }
            else {
                this.buffer.Insert(index, text);
                result = this;
            }
            return result;
        }

        public BufferBuilder InsertChars(int index, params char[] chars) {
            this.buffer.Insert(index, chars);
            return this;
        }
    }
}
