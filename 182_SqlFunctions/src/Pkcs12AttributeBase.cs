using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// PKCS#12 attribute: identifier and set of values.
    /// </summary>
    internal class Pkcs12AttributeBase : Asn1Encodable
    {
        #region Internal Methods

        internal ObjectIdentifier  Oid;
        internal AttributeValueSet Values;

        #endregion

        #region Constructors
        //***********************************************************************
        //		Method-	-	/	Pkcs12AttributeBase
        //		Desc	-		Constructor
        //		Entry-	-		N/A
        //		Exit	-	void
        //		Notes	-		N/A
        //***********************************************************************
        public Pkcs12AttributeBase()
        {
            base.Tag		= 48;
            Oid		= new ObjectIdentifier();
            Values	= new AttributeValueSet();
        }//public Pkcs12AttributeBase

        #endregion

        #region Base Method Overrides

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
            this.Oid.WriteTo( dp2 );
            Values.WriteTo( dp2 );
            dp2.SetSequenceTag();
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
            offset		= this.Oid.ReadElement( data, offset );
            if ( !this.Oid.IsComplete )
            {
                return offset;
            }

            offset	 = Values.ReadElement( data, offset );
            if ( !Values.IsComplete )
            {
                return offset;
            }

            offset = ReadEndOfContents( data, offset );
            return offset;
        }//ReadContent

        #endregion
    }//Pkcs12AttributeBase
}//namespace SqlFunctions
