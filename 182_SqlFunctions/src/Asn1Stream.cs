/*
 * In-memory BER reader and writer with two separate modes. A stream built over a byte array
 * decodes sequentially: each Read method consumes a header through ReadTagAndLength and then
 * content from Position up to Limit, and GetSubStream and EndSubStream open a child view over a
 * constructed element and then hand the child's end position back to the parent. A stream built
 * with the parameterless constructor encodes into an internal buffer; nested encoders are spliced
 * in by WriteSubStream or closed by FinishEncoding, which adds the encodeTag header in definite or
 * indefinite form.
 */
using System;
using System.IO;
using System.Text;
namespace SqlFunctions
{
    // Encodes and decodes BER data held in a memory buffer.
    // No io operations are involved.
    sealed class Asn1Stream
    {
        /// <summary>
        /// Child streams from GetSubStream share this array and differ only in Position and Limit.
        /// </summary>
        protected internal byte[] Data = CryptoConfigBase.EmptyBytes;
        protected internal int Position = 0; // Current position

        private int methodContext = 0; // Current method context
        private int savedContext = 0; // Used to hold the current context temporarily
        /// <summary>
        /// Reads at or past Limit throw error 447, which HasMoreData turns into a plain false.
        /// </summary>
        protected internal int Limit = 0; // Size of the data
        /// <summary>
        /// Tag, Length and IsIndefinite describe the header read most recently; an end-of-contents
        /// marker leaves Length and IsIndefinite unchanged.
        /// </summary>
        protected internal int Tag = 0; // Used to store the decoded tag
        protected internal int Length = 0; // Used to store the decoded length
        protected internal bool IsIndefinite = false; // Flag for decoding indefinite length.
        /// <summary>
        /// Copied from the parent's IsIndefinite when a child is created; when true, the child's
        /// content ends at a 00 00 marker rather than at Limit, and EndSubStream skips that marker.
        /// </summary>
        protected internal bool ParentIsIndefinite = false; // Used as the flag for indefinite length coding
        protected internal bool IsEndMarker = false; // Flag to indicate end-of-contents decoded
        /// <summary>
        /// Tag written in front of this encoder's output by FinishEncoding and WriteSubStream; zero
        /// means no wrapping header.
        /// </summary>
        private int encodeTag = 0; // Encoded context tag

        /// <summary>
        /// Only the parameterless constructor creates this buffer, so the write methods need a
        /// stream built that way.
        /// </summary>
        private ResettableMemoryStream output = null; // Byte array output stream to which we encode

        // Indefinite length encoding related.
        // This is the parent object that this object is nested within.
        protected internal Asn1Stream Parent = null;
        // If false, indefinite length coding is used for the outer tag.
        internal bool UseDefiniteLength = true;

        /// <summary>
        /// Set by WriteEncoded when an appended piece carried trailer bytes; any positive value
        /// makes FinishEncoding use indefinite length.
        /// </summary>
        internal int ExtraLength = 0;			// Used in indefinite length encoding.
        internal Asn1Stream(byte[] data, int tag, Asn1Stream parent)
        {
            this.Data = data;
            encodeTag = tag;
            ParentIsIndefinite = parent.IsIndefinite;
            this.Limit = data.Length;
            Parent = parent;
        }
        internal Asn1Stream(byte[] data)
        {
            this.Data = data;
            this.Limit = data.Length;
        }
        internal int GetTag()
        {
            return this.Tag;
        }
        // True if no more data is available.
        internal bool IsAtEnd()
        {
            return !this.HasMoreData();
        }
        // Checks whether another element follows. The object state
        // remains unchanged.
        protected internal bool HasMoreData()
        {
            // Position, Length and Tag are saved and restored, so a caller can peek before
            // choosing which Read method to call.
            int savedPosition = Position;
            int savedLength = this.Length;
            int savedTag = this.Tag;
            bool result;
            try
            {
                if (Position >= this.Limit)
                {
                    result = false;
                }
                else
                {
                    this.ReadTagAndLength();
                    if (IsEndMarker)
                    {
                        result = false;
                    }
                    else if (ParentIsIndefinite)
                    {
                        // Inside an indefinite-length parent no length bound is checked; only the
                        // end marker stops the loop.
                        result = true;
                    }
                    else
                    {
                        // Definite case: true when the last content byte lies within Data, e.g.
                        // Position 10 after the header, Length 5, Data.Length 15 gives 14 < 15.
                        result = Position + this.Length - 1 < this.Data.Length;
                    }
                }
            }
            catch (Asn1Exception e)
            {
                // Running out of bytes (447) means no further element; any other decoding error
                // propagates.
                if (e.fa() == 447)
                {
                    result = false;
                }
                else
                {
                    throw e;
                }
            }
            Position = savedPosition;
            this.Length = savedLength;
            this.Tag = savedTag;
            return result;
        }
        // Narrows the buffer to the contents of the next element.
        internal void TruncateToElement()
        {
            // Data becomes a copy of the next element's content alone, with Position 0 and Limit
            // equal to its length, dropping the header and whatever followed.
            this.ReadTagAndLength();
            if (Position + this.Length > this.Data.Length)
            {
                throw new Asn1Exception(447, "No more data.");
            }
            byte[] content = new byte[this.Length];
            SystemUtil.CopyElements(this.Data, Position, content, 0, this.Length);
            this.Data = content;
            this.Limit = this.Length;
            Position = this.methodContext = this.savedContext = 0;
        }
        // Converts from int[] to OID string (i.e. 1.3.5.2)
        internal static string FormatOid(int[] arcs)
        {
            StringBuilder builder = new StringBuilder();
            int count = arcs.Length;
            for (int i = 0; i < count; i++)
            {
                builder.Append(4294967295L & arcs[i]);	// treat sub-oid as an unsigned int
                if (i < count - 1)
                {
                    builder.Append('.');
                }
            }
            return builder.ToString();
        }
        // Decodes an INTEGER.
        internal int ReadInt()
        {
            this.ReadTagAndLength();
            int valueLength = this.Length;
            // Content longer than four bytes is accepted only when the extra leading bytes are
            // zero; the last four are then read as the value.
            if (this.Length > 4)
            {
                for (int i = 0; i < this.Length - 4; i++)
                {
                    if (this.ReadByte() != 0)
                    {
                        throw new Asn1Exception(446, "Error decoding.");
                    }
                }
                valueLength = 4;
            }
            // Sign extension: a set top bit in the first value byte seeds -1. Example 02 02 FF 7F:
            // -1 stays -1 after FF, then becomes -129 after 7F.
            int value = (this.PeekByte() & 128) != 0 ? -1 : 0;
            for (int i = 0; i < valueLength; i++)
            {
                value = value << 8 | this.ReadByte();
            }
            return value;
        }

        protected internal Asn1Stream GetSubStream()
        {
            // The next element's header is consumed here, so the child starts at its first content
            // byte.
            this.ReadTagAndLength();
            Asn1Stream sub = new Asn1Stream(this.Data, this.Tag, this);
            sub.Position = Position;
            // For definite length the child is bounded to the content; for indefinite length its
            // Limit stays at the end of the whole array.
            if (!IsIndefinite)
            {
                // If it is a definite length TLV.
                sub.Limit = Position + this.Length;
            }
            // else use the containing object's length.
            return sub;
        }
        protected internal void EndSubStream()
        {
            // The child must have read all of its elements first; leftovers raise error 446.
            if (!this.IsAtEnd())
            {
                throw new Asn1Exception(446, "Error decoding.");
            }
            if (ParentIsIndefinite)
            {
                Position += 2; // Skip termination marks.
            }
            // Let the parent know where decoding stopped.
            if (Parent != null)
            {
                // Without this the parent's Position would still point at the child's first
                // content byte, so EndSubStream must run before the parent reads on.
                Parent.Position = Position;
            }
        }
        // Decodes an OCTET STRING.
        internal byte[] ReadBytes()
        {
            this.ReadTagAndLength();
            if (!IsIndefinite)
            {
                if (Position + this.Length > this.Data.Length)
                {
                    throw new Asn1Exception(447, "No more data.");
                }
                // Primitive.
                byte[] bytes = new byte[this.Length];
                SystemUtil.CopyElements(this.Data, Position, bytes, 0, this.Length);
                Position += this.Length;
                return bytes;
            }
            if ((this.Tag | 32) == 0)
            {
                throw new Asn1Exception(446, "Error decoding."); // Only constructed type should set the indefinite length bit.
            }
            // Indefinite string: its header is exactly two bytes (tag and 0x80), so stepping back
            // two lets GetSubStream read it again and open a child over the segments.
            Position -= 2; // Need to decode the sequence octets itself.
            Asn1Stream sub = this.GetSubStream(); // Go decode the concatenated value.
            CertificateOidMatcher buffer = new CertificateOidMatcher();
            // While the sub-element decoding has not been terminated.
            while (!sub.IsAtEnd())
            {
                // Each segment is read by a recursive ReadBytes, so nested indefinite segments are
                // handled the same way, and passed to buffer.oQ; the method returns buffer.fH().
                buffer.oQ(sub.ReadBytes());
            }
            sub.EndSubStream(); // Notify termination to go to sync.
            return buffer.fH();
        }
        // Decodes OBJECT IDENTIFIER. i.e. converts to 1.3.6.1.2.5.0
        internal string ReadObjectIdentifier()
        {
            return FormatOid(this.ReadOidArcs());
        }
        internal int[] ReadOidArcs()
        {
            // Same algorithm as Asn1ObjectIdentifier.DecodeArcs but reading bytes from the stream;
            // slot 0 stays free for the first arc split off at the end.
            int count = 1;
            int[] arcs = new int[255];
            this.ReadTagAndLength();
            if (this.Length == 0)
            {
                throw new Asn1Exception(446, "Error decoding.");
            }
            int remaining = this.Length;
            while (remaining > 0)
            {
                int arc = 0;
                int octet;
                do
                {
                    octet = this.ReadByte();
                    // Rejects a subidentifier whose top seven bits are already set, since the next
                    // seven-bit shift would overflow.
                    if ((arc & 4261412864L) != 0L)
                    {
                        throw new Asn1Exception(446, "Error decoding: subidentifier too loong.");
                    }
                    arc = (arc << 7) + (octet & -129);
                    remaining--;
                } while ((octet & 128) != 0); // Stop when the high order bit is clear.
                if (count == 255)
                {
                    throw new Asn1Exception(446, "Error decoding: MaxObjID value (" + 255 + ") has been reached.");
                }
                arcs[count++] = arc;
            }
            int[] result = new int[count];
            SystemUtil.CopyElements(arcs, 0, result, 0, count);
            int first = result[1];
            // Example: 06 03 2A 86 48 reads subidentifiers 42 and 6*128+72 = 840, and 42 splits
            // into 1 and 2, giving {1, 2, 840}.
            result[0] = (uint)first < 80 ? first / 40 : 2; // Calculate first two OIDs.
            result[1] = first - result[0] * 40; // Calculate first two OIDs.
            return result;
        }
        internal void ReadNull()
        {
            this.ReadTagAndLength();
            // A NULL must have zero length; no content bytes are consumed.
            if (this.Length != 0)
            {
                throw new Asn1Exception(446, "Error decoding: malformed NULL.");
            }
        }
        // Decodes the TLV tag and length.
        internal void ReadTagAndLength()
        {
            this.Tag = this.ReadByte();
            // Only single-byte tags are supported; low five bits all set raise error 305.
            if ((this.Tag & 31) == 31)
            {
                throw new Asn1Exception(305, "Unsupported version.");
            }
            this.ReadLength();
        }
        // Decodes length.
        internal void ReadLength()
        {
            int lengthByte = this.ReadByte();
            IsEndMarker = (this.Tag & -33) == 0 && (lengthByte & -33) == 0;
            if (IsEndMarker)
            {
                return;
            }
            if ((lengthByte & 128) > 0)
            {
                // Long form: the low seven bits count the length bytes that follow; zero means
                // indefinite and more than four raises error 446.
                lengthByte = (byte)(lengthByte & -129); // Clear high order bit.

                // Check for indefinite length encoding.
                IsIndefinite = lengthByte == 0;
                if (IsIndefinite)
                {
                    return;
                }
                // Check that the length fits.
                if (lengthByte > 4)
                {
                    throw new Asn1Exception(446, "Error decoding.");
                }
                this.Length = 0;
                // Calculate length.
                for (int i = 0; i < lengthByte; i++)
                {
                    this.Length = this.Length << 8 | this.ReadByte();
                }
            }
            else
            {
                // Simple one byte length.
                IsIndefinite = false;
                this.Length = lengthByte;
            }
        }
        protected internal int PeekByte()
        {
            // Throws 447 at Limit without moving Position, so ReadInt can test the sign bit before
            // consuming the byte.
            if (Position >= this.Limit)
            {
                throw new Asn1Exception(447, "No more data.");
            }
            return this.Data[Position] & 255;
        }
        internal int ReadByte()
        {
            if (Position >= this.Limit)
            {
                throw new Asn1Exception(447, "No more data.");
            }
            return this.Data[Position++] & 255;
        }
        internal Asn1Stream()
        {
            output = new ResettableMemoryStream();
        }
        // Converts OID string to array of int (i.e. 1.3.2.5 to {1,3,2,5})
        internal static int[] ParseOid(string text)
        {
            // Any run of non-digit characters separates arcs, so "1.2.840" and "1 2 840" both give
            // {1, 2, 840}, and an empty string gives an empty array.
            int[] arcs = new int[255];
            int count = 0;
            int start = 0;
            int end = 0;
            int length = text.Length;
            while (end < length)
            {
                start = end;
                while (start < length && !char.IsDigit(text[start]))
                {
                    start++;
                }
                end = start;
                while (end < length && char.IsDigit(text[end]))
                {
                    end++;
                }
                if (start != end)
                {
                    // Parsed as long and cast to int, so values up to 4294967295 wrap to negative
                    // ints that FormatOid prints back as unsigned.
                    arcs[count++] = (int)long.Parse(ByteArrayUtils.lE(text, start, end));
                }
            }
            int[] result = new int[count];
            SystemUtil.CopyElements(arcs, 0, result, 0, count);
            return result;
        }
        internal void SetWriteTag(int tag)
        {
            encodeTag = tag;
        }
        internal void WriteEncoded(EncodedResult encoded)
        {
            if (encoded.TrailerLength > 0)
            {
                // Counts the trailer plus the bytes already written before this piece; a positive
                // ExtraLength later makes FinishEncoding emit an indefinite header.
                ExtraLength = encoded.TrailerLength + (int)output.GetLength();
            }
            try
            {
                output.Write(encoded.Bytes);
            }
            catch (System.IO.IOException e)
            {
                throw new Asn1Exception(e);
            }
        }
        internal void WriteInt(int value)
        {
            this.WriteIntegerValue(value, 2);
        }
        internal void WriteNull()
        {
            this.WriteHeader(5);
        }
        internal void WriteOidWithTag(string oid, int tag)
        {
            this.WriteOidArcs(ParseOid(oid), 6);
        }
        internal void WriteOid(string oid)
        {
            this.WriteOidArcs(ParseOid(oid), 6);
        }
        internal void SetSequenceTag()
        {
            encodeTag = 48;
        }
        internal void WriteIntegerValue(int value, int tag)
        {
            int byteCount = 4;
            // Drop leading bytes that only repeat the sign.
            while (((value & 0xFF800000L) == 0L || (value & 0xFF800000L) == 0xFF800000L) && byteCount > 1)
            {
                byteCount--;
                value <<= 8;
            }
            try
            {
                WriteTagAndLength(output, tag, byteCount);
            }
            catch (System.IO.IOException e)
            {
                throw new Asn1Exception(e);
            }
            while (byteCount > 0)
            {
                // Each dropped byte shifted the value left, so the next byte to write is always
                // the top one.
                output.Write((int)(byte)((uint)value >> 24));
                value <<= 8;
                byteCount--;
            }
        }
        internal void WriteBytes(byte[] bytes, int tag)
        {
            // Null raises error 445; an empty array is written as a zero-length element.
            if (bytes == null)
            {
                throw new Asn1Exception(445, "Error encoding.");
            }
            try
            {
                WriteTagAndLength(output, tag, bytes.Length);
                output.Write(bytes);
            }
            catch (System.IO.IOException e)
            {
                throw new Asn1Exception(e);
            }
        }
        internal void WriteBitString(byte[] bytes, int tag)
        {
            // The first content byte counts the unused bits in the final byte, so it must be 0 to
            // 7; empty content is rejected too.
            if (bytes == null || bytes.Length == 0 || bytes[0] > 7)
            {
                throw new Asn1Exception(445, "Error encoding.");
            }
            this.WriteBytes(bytes, tag);
        }
        internal void WriteHeader(int tag)
        {
            try
            {
                WriteTagAndLength(output, tag, 0);
            }
            catch (System.IO.IOException e)
            {
                throw new Asn1Exception(e);
            }
        }
        private void WriteOidArcs(int[] arcs, int tag)
        {
            int count = arcs.Length;
            int index = 0;
            ResettableMemoryStream buffer = new ResettableMemoryStream();
            // Fewer than two arcs: a single zero subidentifier is written and the loop below
            // writes nothing more.
            if (count < 2)
            {
                buffer.Write(0);
                index++;
            }
            else
            {
                // The first two arcs share one subidentifier, 40 * first + second, so 1.2 becomes
                // 42.
                buffer.Write(40 * arcs[0] + arcs[1]);
                index += 2;
            }
            while (index < count)
            {
                uint arc = (uint)arcs[index++];
                if (arc < 127u)
                {
                    buffer.Write((long)arc);
                }
                else
                {
                    // Find the highest group of seven bits that is set.
                    uint mask = 127u;
                    int shift = 0;
                    uint probe = 127u;
                    int probeShift = 0;
                    // Scans every seven-bit group from the low end, leaving mask and shift at the
                    // highest nonzero group; for 200 the groups are 72 and 1, so mask is 127<<7
                    // and shift 7.
                    while (probe != 0u)
                    {
                        if ((arc & probe) != 0u)
                        {
                            mask = probe;
                            shift = probeShift;
                        }
                        probe <<= 7;
                        probeShift += 7;
                    }
                    while (mask != 127u)
                    {
                        // The top probe, 127<<28, keeps only four bits in 32 bits, and shifting it
                        // right by seven still covers four bits, so it is widened to the full
                        // group 127<<21.
                        if (mask == 31457280u)
                        {
                            mask = 266338304u;
                        }
                        // Every group but the last carries the continuation bit 0x80, so 200 is
                        // written as 81 48.
                        buffer.Write((long)((arc & mask) >> shift | 128u));
                        mask >>= 7;
                        shift -= 7;
                    }
                    buffer.Write((long)(arc & mask));
                }
            }
            byte[] encoded = buffer.ToArray3();
            try
            {
                WriteTagAndLength(output, tag, encoded.Length);
                output.Write(encoded);
            }
            catch (System.IO.IOException e)
            {
                throw new Asn1Exception(e);
            }
        }
        internal void WriteSubStream(Asn1Stream sub)
        {
            try
            {
                // A zero encodeTag splices the child's bytes in with no header.
                if (sub.encodeTag != 0)
                {
                    WriteTagAndLength(output, sub.encodeTag, (int)sub.output.GetLength());
                }
                output.Write(sub.output.ToArray3());
            }
            catch (System.IO.IOException e)
            {
                throw new Asn1Exception(e);
            }
        }
        // Encodes tag and length.
        private static void WriteTagAndLength(StreamWrapper2 stream, int tag, int length)
        {
            stream.Write(tag);
            WriteLength(stream, length);
        }
        // Encode an indefinite length header.
        private static void WriteIndefiniteHeader(StreamWrapper2 stream, int tag)
        {
            stream.Write(tag);
            stream.Write(128); 	// 10000000: Indefinite Length
        }
        // Encodes length.
        private static void WriteLength(StreamWrapper2 stream, int length)
        {
            if (length < 128)
            {
                stream.Write(length);
                return;
            }
            // else encode long form.
            // Get the number of bytes needed to encode the length.
            int byteCount = 0;
            // byteCount ends one past the index of the highest nonzero byte: 300 = 0x012C gives 2
            // and is written 82 01 2C.
            for (int i = 0; i < 4; i++)
            {
                if (length >> 8 * i != 0)
                {
                    byteCount = i + 1;
                }
            }
            stream.Write(byteCount | 128);
            for (int i = byteCount; i > 0; i--)
            {
                stream.Write((long)((length >> (8 * i - 8)) & 255));
            }
        }
        internal void SetUseDefiniteLength(bool useDefiniteLength)
        {
            UseDefiniteLength = useDefiniteLength;
        }
        internal byte[] GetEncodedBytes()
        {
            EncodedResult result = this.FinishEncoding();
            return result.Bytes;
        }
        internal EncodedResult FinishEncoding()
        {
            EncodedResult result = new EncodedResult();
            if (encodeTag != 0)
            {
                ResettableMemoryStream buffer = new ResettableMemoryStream();
                try
                {
                    // Indefinite form when an appended piece already used it or definite length
                    // was switched off; TrailerLength adds this level's two end-of-contents bytes
                    // to the count from below.
                    if (ExtraLength > 0 || !UseDefiniteLength)
                    {
                        WriteIndefiniteHeader(buffer, encodeTag);
                        result.TrailerLength = ExtraLength + 2;
                    }
                    else
                    {
                        WriteTagAndLength(buffer, encodeTag, (int)output.GetLength());
                    }
                    buffer.Write(output.ToArray3());
                    if (result.TrailerLength != 0)
                    {
                        // Two zero bytes close the indefinite-length element.
                        buffer.Write(new byte[2]);
                    }
                    result.Bytes = buffer.ToArray3();
                }
                catch (System.IO.IOException e)
                {
                    throw new Asn1Exception(e);
                }
            }
            else
            {
                // Without encodeTag the buffer is returned as is and ExtraLength passes up
                // unchanged.
                result.Bytes = output.ToArray3();
                result.TrailerLength = ExtraLength;
            }
            return result;
        }
    }
}
