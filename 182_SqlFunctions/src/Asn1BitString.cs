namespace SqlFunctions
{
    // This class represents an ASN.1 BIT STRING.
    sealed class Asn1BitString : Asn1Encodable
    {
        public Asn1BitString()
        {
            this.Tag = 3;
        }

        /// <summary>
        /// The first content byte must be the unused-bit count, from 0 to 7, otherwise encoding
        /// fails.
        /// </summary>
        public override void WriteTo(Asn1Stream stream)
        {
            stream.WriteBitString(Content, this.Tag);
        }
    }
}
