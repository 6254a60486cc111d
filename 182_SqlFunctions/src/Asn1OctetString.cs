namespace SqlFunctions
{
    // This class represents an ASN.1 OCTET STRING.
    class Asn1OctetString : Asn1Encodable
    {
        public Asn1OctetString()
        {
            this.Tag = 4;
        }

        /// <summary>
        /// The given array is stored by reference.
        /// </summary>
        public Asn1OctetString(byte[] content)
        {
            this.Tag = 4;
            Content = content;
        }

        // Encodes the TLV.
        public override void WriteTo(Asn1Stream stream)
        {
            stream.WriteBytes(Content, this.Tag);
        }
    }
}
