namespace SqlFunctions
{
    // This class represents an ASN.1 integer.
    class Asn1Integer : Asn1Encodable
    {
        internal int IntValue = 0;
        // Constructor.
        public Asn1Integer()
        {
            Tag = 2;
        }
        // Encodes TLV.
        public override void WriteTo(Asn1Stream stream)
        {
            stream.WriteIntegerValue(this.IntValue, Tag);
        }
        // Converts the content octets to the integer value.
        protected internal override void ProcessContent()
        {
            if (this.Length > 4)
            {
                throw new Asn1Exception(446, "Error decoding.");
            }
            // Seeds with all ones for a negative value so that the sign is extended across the
            // unread high bytes.
            this.IntValue = (Content[0] & 128) != 0 ? -1 : 0;
            for (int i = 0; i < this.Length; i++)
            {
                this.IntValue = this.IntValue << 8 | Content[i] & 255;
            }
        }
    }
}
