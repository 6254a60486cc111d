/*
 * Wraps a Stream with byte-level read and write helpers. Implicit conversions let either type
 * stand in for the other, with null passing through unchanged.
 */
using System.IO;

namespace SqlFunctions
{
    internal class StreamWrapper2
    {
        protected internal Stream InnerStream;

        internal StreamWrapper2(Stream stream) { this.InnerStream = stream; }

        // Default constructor uses a MemoryStream
        internal StreamWrapper2() : this(new MemoryStream()) { }

        public static implicit operator Stream(StreamWrapper2 wrapper) { var stream = wrapper != null ? wrapper.InnerStream : null; return stream; }

        public static implicit operator StreamWrapper2(Stream stream) { var wrapper = stream == null ? null : new StreamWrapper2(stream); return wrapper; }

        public virtual bool IsSeekable() { var seekable = InnerStream.CanSeek; return seekable; }

        /// <summary>
        /// The subtraction happens before the mask, so Length 10 at Position 4 gives 6. The result
        /// is kept to 31 bits, and a non-seekable stream throws NotSupportedException from Length.
        /// </summary>
        public virtual int RemainingLength() { var remaining = (int)(InnerStream.Length - InnerStream.Position & 0x7fffffffL); return remaining; }

        public virtual long SeekRelative(long offset) { var position = this.InnerStream.Seek(offset, SeekOrigin.Current); return position; }

        /// <summary>
        /// Returns -1 at the end of the stream, as Stream.ReadByte does.
        /// </summary>
        public virtual int ReadOne() { var value = InnerStream.ReadByte(); return value; }

        public virtual int ReadBuffer(byte[] buffer) { var read = ReadBytes(buffer, 0, buffer.Length); return read; }

        /// <summary>
        /// A read of 0 bytes is reported as -1, so callers loop until -1; a request for 0 bytes
        /// also returns -1.
        /// </summary>
        public virtual int ReadBytes(byte[] buffer, int offset, int count) { int read = this.InnerStream.Read(buffer, offset, count); var result = read == 0 ? -1 : read; return result; }

        public virtual void Write(string text) { this.Write(ByteArrayUtils.ov(text)); }

        /// <summary>
        /// Only the low 8 bits are written: 0x1FF writes 0xFF, and a char above 255 loses its high
        /// byte.
        /// </summary>
        public virtual void Write(int value) { this.InnerStream.WriteByte((byte)value); }

        public virtual void Write(long value) { this.InnerStream.WriteByte((byte)value); }

        public virtual void Write(char value) { this.InnerStream.WriteByte((byte)value); }

        public virtual void WriteRange(byte[] buffer, int offset, int count) { this.InnerStream.Write(buffer, offset, count); }

        public virtual void Write(byte[] buffer) { this.WriteRange(buffer, 0, buffer.Length); }

        /// <summary>
        /// Returns the whole MemoryStream content whatever the position is, and null for any other
        /// stream type.
        /// </summary>
        public virtual byte[] ToByteArray() { var bytes = InnerStream is MemoryStream ? ((MemoryStream)InnerStream).ToArray() : null; return bytes; }

        /// <summary>
        /// This is the only member that tolerates a null inner stream.
        /// </summary>
        public virtual void Close() { if (InnerStream != null) InnerStream.Close(); }

        public virtual void Flush() { InnerStream.Flush(); }
    }
}
