namespace SqlFunctions
{
    // This class represents an ASN.1 INTEGER kept as its raw content octets.
    class Asn1RawInteger : Asn1Encodable
    {
        public Asn1RawInteger()
        {
            this.Tag = 2;
        }
        // Encodes the TLV.
        public override void WriteTo(Asn1Stream stream)
        {
            stream.WriteBytes(Content, this.Tag);
        }
    }
}
