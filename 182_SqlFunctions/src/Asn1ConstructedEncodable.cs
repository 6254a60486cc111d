namespace SqlFunctions
{
    // This abstract class represents a constructed TLV
    // as defined by ASN.1 standard having its subsidiary
    // TLVs of type Asn1Encodable.
    abstract class Asn1ConstructedEncodable : Asn1Encodable
    {
        private int decodedLength = 0; // Number of bytes decoded so far in this TLV.
        internal ObjectList2 Children = new ObjectList2();

        // Constructor.
        public Asn1ConstructedEncodable()
        {
            // 49 is a constructed SET; subclasses may change it.
            Tag = 49;
        }

        // Encodes this TLV into an Asn1Stream.
        public abstract override void WriteTo(Asn1Stream stream);

        /// <summary>
        /// Supplies a new, empty child for the next nested element during decoding.
        /// </summary>
        protected internal abstract Asn1Encodable CreateChild();

        public void AddChild(Asn1Encodable child)
        {
            Children.Add(child);
        }

        /// <summary>
        /// Despite its name, this returns the child count and hides the base method.
        /// </summary>
        public new int IsEncodingSet()
        {
            return Children.CountItems();
        }

        public Asn1Encodable GetChild(int index)
        {
            return (Asn1Encodable)Children.ElementAt(index);
        }

        // Decodes the sub TLVs.
        protected internal override int ReadContent(byte[] data, int offset)
        {
            while (!this.IsComplete)
            {
                int count = Children.CountItems();
                Asn1Encodable child;
                // The last child is resumed if an earlier call ran out of data partway through it.
                if (count > 0 && !this.GetChild(count - 1).IsComplete)
                {
                    child = this.GetChild(count - 1);
                }
                else
                {
                    child = this.CreateChild(); // Instantiate subclass.
                    Children.Add(child);
                }
                // Children do not check tags, and each one adopts the tag it decoded.
                child.SetCheckTag(false);
                offset = child.ReadElement(data, offset);
                if (!child.IsComplete)
                {
                    return offset;
                }
                child.ApplyRawTag();
                // Header and content sizes are added so that the parent can tell when its definite
                // length has been used up.
                offset = this.AccumulateLength(child.HeaderLength + child.Length, data, offset);
            }
            return offset;
        }

        // This is a callback for sub TLVs to notify their decoded length
        // to the parent TLV.
        protected internal int AccumulateLength(int length, byte[] data, int offset)
        {
            // Running total across calls; it is never reset, so an instance decodes only once.
            this.decodedLength += length;
            if (IsIndefinite)
            {
                // Check for indefinite length encoding termination.
                if (data.Length > offset + 1 && this.ReadByte(data, offset) == 0 && this.ReadByte(data, offset + 1) == 0)
                {
                    this.IsComplete = true;
                    offset += 2; // Skip termination characters
                }
            }
            else
            {	// Definite length encoding.
                // Uses >= so that children overrunning the length still end the element instead of
                // looping.
                if (this.decodedLength >= this.Length)
                {
                    this.IsComplete = true;
                }
            }
            return offset;
        }
    }
}
