using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Algorithm identifier with octet string parameters.
    /// </summary>
    internal class AlgorithmIdentifierBase : Asn1Encodable
    {
        #region Private Members

        internal NullMarker AlgorithmOid;
        internal Asn1OctetString Parameters;
        #endregion

        #region Constructors

        public AlgorithmIdentifierBase()
        {
            base.Tag		= 48;
            AlgorithmOid		= new NullMarker();
            Parameters		= new Asn1OctetString();
        }//public AlgorithmIdentifierBase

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
            this.AlgorithmOid.WriteTo( dp2 );
            Parameters.WriteTo( dp2 );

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
            offset		= this.AlgorithmOid.ReadElement( data, offset );
            if ( !this.AlgorithmOid.IsComplete )
            {
                return offset;
            }

            offset	 = Parameters.ReadElement( data, offset );
            if ( !Parameters.IsComplete )
            {
                return offset;
            }
            
            offset = ReadEndOfContents( data, offset );
            return offset;
        }//ReadContent

        #endregion
    }//AlgorithmIdentifierBase
}//namespace SqlFunctions
