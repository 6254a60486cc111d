namespace SqlFunctions
{
    // This class represents an ASN.1 UTCTime.
    sealed class Asn1UtcTime : Asn1Encodable
    {
        internal string TimeString = "";
        // Constructor.
        public Asn1UtcTime()
        {
            Tag = 23;
            // Tag checking is turned off, and the decoded tag is adopted in ProcessContent.
            this.SetCheckTag(false);
        }
        // Encodes.
        public override void WriteTo(Asn1Stream stream)
        {
            stream.WriteBytes(ByteArrayUtils.ov(this.TimeString), Tag);
        }
        // Converts the content octets to the time string.
        protected internal override void ProcessContent()
        {
            this.TimeString = ByteArrayUtils.oH(Content);
            Tag = this.RawTag;
        }
    }
}
