/*
 * Adapts a System.IO.Stream to the read and write calls the engine uses, and creates a new
 * MemoryStream when built without a stream. Each member forwards to BaseStream, with two
 * differences: Read reports end of stream as -1 instead of 0, and the int, long and char Write
 * overloads emit only one byte. Implicit conversions let a wrapper stand in for a Stream and back.
 */
using System.IO;

namespace SqlFunctions
{
    /// <summary>
    /// Wraps a stream; by default the data is kept in memory
    /// </summary>
    internal class StreamWrapper
    {
        protected internal System.IO.Stream BaseStream;

        internal StreamWrapper(System.IO.Stream stream) {
            this.BaseStream = stream;
        }

        internal StreamWrapper() : this(new System.IO.MemoryStream()) {
        }

        /// <summary>
        /// Null converts to null in both directions. Converting a Stream builds a new wrapper each
        /// time, so two conversions of the same stream give distinct wrappers sharing one
        /// BaseStream.
        /// </summary>
        public static implicit operator System.IO.Stream(StreamWrapper wrapper) {
            System.IO.Stream stream = wrapper != null ? wrapper.BaseStream : null;
            return stream;
        }

        public static implicit operator StreamWrapper(System.IO.Stream stream) {
            StreamWrapper wrapper = stream == null ? null : new StreamWrapper(stream);
            return wrapper;
        }

        public virtual bool IsSeekable() {
            bool seekable = this.BaseStream.CanSeek;
            return seekable;
        }

        public virtual int GetRemainingLength() {
            // Subtraction binds tighter than &, so the mask applies to Length minus Position
            // before the cast to int.
            int remaining = (int)(this.BaseStream.Length - this.BaseStream.Position & 0x0FFFFFFF);
            return remaining;
        }

        public virtual long Seek(long offset) {
            long position = this.BaseStream.Seek(offset, System.IO.SeekOrigin.Current);
            return position;
        }

        public virtual int ReadNextByte() {
            int value = this.BaseStream.ReadByte();
            return value;
        }

        public virtual int ReadBuffer(byte[] buffer) {
            int count = this.Read(buffer, 0, buffer.Length);
            return count;
        }

        public virtual int Read(byte[] buffer, int offset, int count) {
            int read = this.BaseStream.Read(buffer, offset, count);
            // A zero-byte read becomes -1, so callers loop until they get a negative count.
            // ReadBuffer goes through this method and reports the same way.
            int result = read == 0 ? -1 : read;
            return result;
        }

        public virtual void Write(string text) {
            this.Write(StringUtil.Jc(text));
        }

        public virtual void Write(int value) {
            // Only the low 8 bits are kept by the cast. For example, 0x1234 writes 0x34, and the
            // same holds for the long and char overloads.
            this.BaseStream.WriteByte((byte)value);
        }

        public virtual void Write(long value) {
            this.BaseStream.WriteByte((byte)value);
        }

        public virtual void Write(char value) {
            this.BaseStream.WriteByte((byte)value);
        }

        public virtual void WriteRange(byte[] data, int offset, int count) {
            this.BaseStream.Write(data, offset, count);
        }

        public virtual void Write(byte[] data) {
            this.WriteRange(data, 0, data.Length);
        }

        public virtual byte[] ToArray2() {
            // Returns null for any base stream that is not a MemoryStream.
            byte[] data = this.BaseStream is System.IO.MemoryStream ? ((System.IO.MemoryStream)this.BaseStream).ToArray() : null;
            return data;
        }

        public virtual void Close() {
            if (this.BaseStream != null) {
                this.BaseStream.Close();
            }
        }

        public virtual void Flush() {
            this.BaseStream.Flush();
        }
    }
}
