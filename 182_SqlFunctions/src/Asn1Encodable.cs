/*
 * Base ASN.1 TLV element that encodes itself through an Asn1Stream and decodes itself from a byte
 * array. ReadElement calls ReadHeader for tag and length, then ValidateTag when CheckTag is set,
 * then ReadContent, and runs the ProcessContent hook only once IsComplete is true. HeaderRead and
 * IsComplete persist between calls, so a call that runs short of bytes leaves the object part-way
 * and a later ReadElement resumes from that state; Asn1ConstructedEncodable relies on this and on
 * HeaderLength plus Length to track its children. Encode fills a fresh Asn1Stream through WriteTo
 * and returns its FinishEncoding result.
 */
namespace SqlFunctions
{
    class Asn1Encodable
    {
        internal int Tag = 5;
        internal byte[] Content = PlatformInfo.EmptyBytes;
        internal bool CheckTag = true;
        internal bool EncodingFlag = true;
        internal int HeaderLength = 0;
        /// <summary>
        /// RawTag holds the tag byte actually read, while Tag holds the expected or encoding tag;
        /// ApplyRawTag copies RawTag onto Tag.
        /// </summary>
        internal int RawTag = 0;
        internal int Length = 0;
        internal bool IsIndefinite = false;
        internal bool HeaderRead = false;
        internal bool IsComplete = false;
        public void SetTag(int tag)
        {
            this.Tag = tag;
        }
        public void SetCheckTag(bool check)
        {
            CheckTag = check;
        }
        // Internal use.
        public void SetEncodingFlag(bool flag)
        {
            this.EncodingFlag = flag;
        }
        public bool IsEncodingSet()
        {
            return this.EncodingFlag;
        }
        public virtual void WriteTo(Asn1Stream stream)
        {
            stream.WriteBytes(Content, this.Tag);
        }
        // Decodes the encoded TLV.
        public void DecodeStrict(byte[] data)
        {
            // The returned offset is discarded; only an element left incomplete raises error 447.
            this.ReadElement(data, 0);
            if (!this.IsComplete)
            {
                throw new Asn1Exception(447, "No more data.");
            }
        }
        // Decodes the encoded TLV.
        public virtual int ReadElement(byte[] data, int offset)
        {
            if (this.IsComplete)
            {
                return offset;
            }
            if (!HeaderRead)
            {
                offset = this.ReadHeader(data, offset);
                // Either the header is not yet available, or an end-of-contents marker was read,
                // which sets IsComplete but not HeaderRead; in both cases ReadHeader's offset is
                // returned.
                if (!HeaderRead)
                {
                    return offset;
                }
                // A definite zero length, e.g. 05 00, completes the element with empty Content,
                // skipping both the tag check and ProcessContent.
                if (!IsIndefinite && this.Length == 0)
                {
                    this.IsComplete = true;
                    return offset;
                }
                if (CheckTag)
                {
                    this.ValidateTag();
                }
            }
            offset = this.ReadContent(data, offset);
            if (this.IsComplete)
            {
                this.ProcessContent();
            }
            return offset;
        }
        // Decodes the content octets.
        protected internal virtual int ReadContent(byte[] data, int offset)
        {
            // Primitive elements in indefinite form raise error 702; Asn1ConstructedEncodable
            // overrides this method for constructed ones.
            if (IsIndefinite)
            {
                throw new Asn1Exception(702, "Not implemented.");
            }
            // If the Length content bytes are not all present yet, nothing is consumed and the
            // element stays incomplete.
            if (!HeaderRead || offset + this.Length > data.Length)
            {
                return offset;
            }
            Content = ByteArrayUtils.lQ(data, offset, this.Length);
            offset += this.Length;
            this.IsComplete = true;
            return this.ReadEndOfContents(data, offset);
        }
        // Called once the content octets have been read.
        protected internal virtual void ProcessContent()
        {
        }
        // Decodes tag and length and computes the header length.
        public int ReadHeader(byte[] data, int offset)
        {
            // With fewer than a tag byte and a length byte available, the offset comes back
            // unchanged so the header can be read later.
            if (data.Length - offset < 2)
            {
                return offset;
            }
            this.RawTag = this.ReadByte(data, offset++);
            int headerLength = 1;
            // Low five bits all set mean a multi-byte tag, which is not handled.
            if ((this.RawTag & 31) == 31)
            {
                throw new Asn1Exception(305, "Unsupported version.");
            }
            int lengthByte = this.ReadByte(data, offset++);
            headerLength++;
            // End-of-contents marker: both bytes are zero once bit 0x20 is ignored (mask -33), and
            // the element completes with no header recorded.
            this.IsComplete = (this.RawTag & -33) == 0 && (lengthByte & -33) == 0;
            if (this.IsComplete)
            {
                return offset;
            }
            if ((lengthByte & 128) > 0)
            {
                lengthByte = (byte)(lengthByte & -129); // Clear high order bit.

                // Check for indefinite length encoding.
                IsIndefinite = lengthByte == 0;
                if (IsIndefinite)
                {
                    HeaderRead = true;
                    return offset;
                }
                // Check that the length fits.
                if (lengthByte > 4)
                {
                    throw new Asn1Exception(446, "Error decoding.");
                }
                this.Length = 0;
                if (offset + lengthByte > data.Length)
                {
                    // Too few bytes for the long-form length: offset - 2 rewinds to the tag byte
                    // so a later call rereads the whole header.
                    return offset - 2;
                }
                // Calculate length.
                for (int i = 0; i < lengthByte; i++)
                {
                    // Big-endian accumulation: 82 01 2C gives Length 0x012C = 300 and HeaderLength
                    // 4.
                    this.Length = this.Length << 8 | this.ReadByte(data, offset++);
                    headerLength++;
                }
            }
            else
            {   // Simple one byte length.
                this.Length = lengthByte;
            }
            HeaderRead = true;
            HeaderLength = headerLength;
            return offset;
        }
        protected internal int ReadByte(byte[] data, int offset)
        {
            return data[offset] & 255;
        }
        public byte[] GetEncoded()
        {
            EncodedResult result = this.Encode();
            return result.Bytes;
        }
        public EncodedResult Encode()
        {
            Asn1Stream stream = new Asn1Stream();
            this.WriteTo(stream);
            return stream.FinishEncoding();
        }
        protected internal void ValidateTag()
        {
            // Bit 0x20 is masked on both sides so primitive and constructed forms of the same tag
            // match, e.g. 0x30 against 0x10.
            if ((this.RawTag & -33) != (this.Tag & -33))
            {
                throw new Asn1Exception(222, "ASN type mismatch. Expected: " + this.Tag + " Found: " + this.RawTag);
            }
        }
        // Internal use.
        public void ApplyRawTag()
        {
            this.Tag = this.RawTag;
        }
        // Skip end-of-contents octets for indefinite length TLVs.
        public int ReadEndOfContents(byte[] data, int offset)
        {
            if (IsIndefinite)
            {
                // With fewer than two bytes left the end-of-contents octets cannot be checked, so
                // the offset is returned unchanged.
                if (offset + 1 >= data.Length)
                {
                    return offset;
                }
                if (this.ReadByte(data, offset) != 0 || this.ReadByte(data, offset + 1) != 0)
                {
                    throw new Asn1Exception(446, "Error decoding.");
                }
                // Skip end-of-contents octets.
                offset += 2;
            }
            this.IsComplete = true;
            return offset;
        }
    }
}
