namespace SqlFunctions
{
    // This class represents a primitive TLV.
    sealed class Asn1DefiniteEncodable : Asn1Encodable
    {
        // Constructor.
        public Asn1DefiniteEncodable()
        {
            CheckTag = false;
        }
        // Takes over the tag that was decoded.
        protected internal override void ProcessContent()
        {
            this.ApplyRawTag();
        }
    }
}
