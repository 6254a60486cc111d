using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Octet string followed by an integer.
    /// </summary>
    internal sealed class FlaggedOctetString : Asn1Encodable
    {
        #region Private Members

        internal Asn1OctetString Value;
        internal Asn1Integer Flag;
        
        #endregion

        #region Constructors

        public FlaggedOctetString()
        {
            base.Tag		= 48;
            Value		= new Asn1OctetString();
            Flag	= new Asn1Integer();
        }//public FlaggedOctetString
        #endregion

        #region Overrided Methods

        //***********************************************************************
        //		Method-	-	/	WriteTo
        //		Desc	-		Encodes the requested data into the appropriate data
        //						format.
        //		Entry-	-		<i>output</i> is the container where the methods put
        //						the requested data.
        //		Exit	-	void
        //		Notes	-		N/A
        //***********************************************************************
        public override void WriteTo( Asn1Stream output )
        {

            Asn1Stream dp2;
            dp2				= new Asn1Stream();
            this.Value.WriteTo( dp2 );
            Flag.WriteTo( dp2 );

            dp2.SetWriteTag( base.Tag );
            output.WriteEncoded( dp2.FinishEncoding() );
        }//WriteTo

        //***********************************************************************
        //		Method-	-	/	ReadContent
        //		Desc	-		Decodes the requested data from the appropriate
        //						format.
        //		Entry-	-		<i>data</i> is the container where the methods get
        //						the data to decode.
        //		Exit	-	int
        //		Notes	-		N/A
        //***********************************************************************
        protected internal override int ReadContent( byte[] data, int offset )
        {
            offset		= this.Value.ReadElement( data, offset );
            if ( !this.Value.IsComplete )
            {
                return offset;
            }

            offset	 = Flag.ReadElement( data, offset );
            if ( !Flag.IsComplete )
            {
                return offset;
            }

            offset = ReadEndOfContents( data, offset );
            return offset;
        }//ReadContent

        #endregion
    }//FlaggedOctetString
}//namespace SqlFunctions
