using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Encrypted content info: version, content type, algorithm and optional encrypted content.
    /// </summary>
    internal sealed class EncryptedContentInfo : Asn1Encodable
    {
        #region Internal & Private Members
        internal Asn1Version Version;
        internal NullTerminator ContentType;
        internal EmptyMarker Algorithm;
        internal Asn1Enumerated EncryptedContent;
        private bool dso;
        #endregion

        #region Constructors

        public EncryptedContentInfo()
        {
            base.Tag				= 48;
            Version				= new Asn1Version();
            ContentType			= new NullTerminator();
            Algorithm		= new EmptyMarker();
            EncryptedContent		= new Asn1Enumerated();//[> optional <]
            EncryptedContent.SetEncodingFlag( false );
            ( (Asn1Encodable)EncryptedContent ).Tag			= 160;
            dso			= false;
        }//public EncryptedContentInfo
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
            Asn1Stream content;
            content = new Asn1Stream();

            this.Version.WriteTo( content );
            ContentType.WriteTo( content );
            Algorithm.WriteTo( content );
            if ( ( (Asn1Encodable)EncryptedContent ).IsEncodingSet() )
            {
                EncryptedContent.SetTag( 160 );
                EncryptedContent.WriteTo( content );
            }

            content.SetWriteTag( base.Tag );
            output.WriteEncoded( content.FinishEncoding() );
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
            int dp2 = offset + this.Length;

            offset		= this.Version.ReadElement( data, offset );
            if ( !this.Version.IsComplete )
            {
                return offset;
            }

            offset		 = ContentType.ReadElement( data, offset );
            if ( !ContentType.IsComplete )
            {
                return offset;
            }

            offset		 = Algorithm.ReadElement( data, offset );
            if ( !Algorithm.IsComplete )
            {
                return offset;
            }

            if ( offset == dp2 )
            {
                offset = ReadEndOfContents( data, offset );
                return offset;
            }

            if ( !dso )
            {
                if ( offset >= data.Length )
                    return offset;
                CheckForEncryptedContent( data, offset );
            }

            if ( ( (Asn1Encodable)EncryptedContent ).IsEncodingSet() )
            {
                offset = EncryptedContent.ReadElement( data, offset );
            }

            offset = ReadEndOfContents( data, offset );
            return offset;
        }//ReadContent

        #endregion
        #region Private Methods
        //***********************************************************************
        //		Method-	-	/	CheckForEncryptedContent
        //		Desc	-		checks to see if we saw the optional encrypted content tag.
        //						We assume here that we have enough length to check for the
        //						tag. We need to explicitly track this condition.
        //		Entry-	-		<i>data</i> is the ByteArray.
        //		Exit	-	void
        //		Notes	-		N/A
        //***********************************************************************
        private void CheckForEncryptedContent( byte[] data, int offset )
        {
            if ( ReadByte( data, offset ) == 160 )
            {
                EncryptedContent.SetEncodingFlag( true );
            }
            dso = true;
        }//CheckForEncryptedContent
        #endregion
    }//EncryptedContentInfo
}//namespace SqlFunctions
