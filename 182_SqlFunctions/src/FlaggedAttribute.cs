using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Attribute identifier with a single value of any type.
    /// </summary>
    internal sealed class FlaggedAttribute : Asn1Encodable
    {		
        #region Internal Methods

        internal ObjectIdentifier Oid;
        internal Asn1Encodable Value;

        #endregion

        #region Constructors

        public FlaggedAttribute()
        {
            base.Tag		= 48;
            Oid		= new ObjectIdentifier();
            Value	= new Asn1Encodable();
            Value.SetCheckTag( false );
        }//public FlaggedAttribute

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

            this.Oid.WriteTo( dp2 );
            Value.WriteTo( dp2 );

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

            offset	 = Value.ReadElement( data, offset );
            if ( !Value.IsComplete )
            {
                return offset;
            }

            Value.ApplyRawTag();

            offset = ReadEndOfContents( data, offset );
            return offset;
        }//ReadContent

        #endregion
    }//FlaggedAttribute
}//namespace SqlFunctions
