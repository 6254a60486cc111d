using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// GALDALIN structure: version, contents and an optional encrypted part.
    /// </summary>
    internal sealed class GaldalinDocument : Asn1Encodable
    {
        #region Members

        internal Asn1Version Version;
        internal Asn1Name Contents;
        internal EncryptedDataPart	EncryptedPart;

        private bool saw_ff_in_decoding;

        #endregion
        #region Constructors

        public GaldalinDocument()
        {
            base.Tag		= 48;
            Version		= new Asn1Version();
            Contents	= new Asn1Name();
            EncryptedPart	= new EncryptedDataPart();//[> optional <]
            saw_ff_in_decoding = false;
        }//public GaldalinDocument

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
            Contents.WriteTo( dp2 );
            if ( EncryptedPart.IsEncodingSet() ) EncryptedPart.WriteTo( dp2 );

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

            offset		 = Contents.ReadElement( data, offset );
            if ( !Contents.IsComplete )
            {
                return offset;
            }

            if ( !saw_ff_in_decoding )
            {
                if ( offset >= data.Length )
                    return offset;
                CheckForEncryptedPart( data, offset );
            }

            if ( EncryptedPart.IsEncodingSet() )
            {
                offset = EncryptedPart.ReadElement( data, offset );
            }

            offset = ReadEndOfContents( data, offset );
            return offset;
        }//ReadContent

        #endregion

        #region Private Methods
        //***********************************************************************
        //		Method-	-	/	CheckForEncryptedPart
        //		Desc	-		checks to see if we saw the optional encrypted part tag. We
        //						assume here that we have enough length to check for the
        //						tag. We need to explicitly track this condition.
        //		Entry-	-		<i>data</i> is the ByteArray.
        //		Exit	-	void
        //		Notes	-		N/A
        //***********************************************************************
        private void CheckForEncryptedPart( byte[] data, int offset )
        {
            if ( ReadByte( data, offset ) == 48 )
            {
                EncryptedPart.SetEncodingFlag( true );
            }
            saw_ff_in_decoding = true;
        }//CheckForEncryptedPart
        #endregion
    }//GaldalinDocument
}//namespace SqlFunctions
