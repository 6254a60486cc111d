using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Encrypted data: version, payload and an optional integer flag.
    /// </summary>
    internal sealed class EncryptedDataPart : Asn1Encodable
    {
        #region Members
        internal SimpleSequence Version;
        internal Asn1OctetString Payload;
        internal Asn1Integer Flag;
        private bool dsh;
        #endregion

        #region Constructors

        public EncryptedDataPart()
        {
            base.Tag		= 48;
            Version		= new SimpleSequence();
            Payload		= new Asn1OctetString();
            Flag	= new Asn1Integer();//[> optional <]
            dsh	= false;
        }//public EncryptedDataPart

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

            this.Version.WriteTo( dp2 );
            Payload.WriteTo( dp2 );
            if ( Flag.IsEncodingSet() )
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
            offset		= this.Version.ReadElement( data, offset );
            if ( !this.Version.IsComplete )
            {
                return offset;
            }

            offset	 = Payload.ReadElement( data, offset );
            if ( !Payload.IsComplete )
            {
                return offset;
            }

            if ( !dsh )
            {
                if ( offset >= data.Length )
                    return offset;
                CheckForFlag( data, offset );
            }

            if ( Flag.IsEncodingSet() )
            {
                offset = Flag.ReadElement( data, offset );
            }

            offset = ReadEndOfContents( data, offset );
            return offset;
        }//ReadContent

        #endregion
        
        #region Private Methods

        //***********************************************************************
        //		Method-	-	/	CheckForFlag
        //		Desc	-		checks to see if we saw the optional integer
        //						tag. We assume here that we have enough length to check for
        //						the tag. We need to explicitly track this condition.
        //		Entry-	-		<i>data</i> is the ByteArray.
        //		Exit	-	void
        //		Notes	-		N/A
        //***********************************************************************
        private void CheckForFlag( byte[] data, int offset )
        {
            Flag.SetEncodingFlag( ReadByte( data, offset ) == 2 ? true : false );
            dsh = true;
        }//CheckForFlag
        #endregion
    }//EncryptedDataPart
}//namespace SqlFunctions
