using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Certificate bag: certificate type and certificate value.
    /// </summary>
    internal sealed class CertBag : Asn1Encodable
    {
        #region Internal Members

        internal CertBagType BagOid;
        internal ContextValue BagValue;
        #endregion

        #region Constructors

        public CertBag()
        {
            base.Tag		= 48;
            BagOid		= new CertBagType();
            BagValue	= new ContextValue( 160 );
        }//public CertBag

        #endregion

        #region	Overrided Methods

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
            this.BagOid.WriteTo( dp2 );
            BagValue.WriteTo( dp2 );

            dp2.SetWriteTag( base.Tag );
            output.WriteEncoded( dp2.FinishEncoding() );
        }//WriteTo

        //***********************************************************************
        //		Method-	-	/	ReadContent
        //		Desc	-		Decodes the requested data from the appropriate
        //						format.
        //		Entry-	-		<i>message</i> is the container where the methods get
        //						the data to decode.
        //		Exit	-	int
        //		Notes	-		N/A
        //***********************************************************************
        protected internal override int ReadContent( byte[] message, int offset )
        {
            offset		= BagOid.ReadElement( message, offset );
            if ( !BagOid.IsComplete )
            {
                return offset;
            }

            if ( BagOid.ObjectIdString.Equals( "1.2.840.113549.1.9.22.1" ) )
            {
                offset		= BagValue.Jl( message, offset, new EncodedCertificate() );
                if ( !BagValue.IsComplete )
                {
                    return offset;
                }
            }
            offset = ReadEndOfContents( message, offset );
            return offset;
        }//ReadContent

        #endregion
    }//CertBag
}//namespace SqlFunctions
