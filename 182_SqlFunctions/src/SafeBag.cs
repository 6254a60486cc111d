using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// A safe bag: bag type, bag value and optional attributes.
    /// </summary>
    internal sealed class SafeBag : Asn1Encodable
    {
        #region Private Members
        internal SafeBagType BagType;
        internal ContextValue BagValue;
        internal Pkcs12AttributeSet Attributes;
        private bool dsj;
        #endregion

        #region Constructors

        public SafeBag()
        {
            base.Tag				= 48;
            BagType				= new SafeBagType();
            BagValue			= new ContextValue( 160 );
            Attributes				= new Pkcs12AttributeSet();
            dsj			= false;
        }//public SafeBag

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
            content				= new Asn1Stream();

            this.BagType.WriteTo( content );
            BagValue.WriteTo( content );
            if ( Attributes.IsEncodingSet() )
            {
                Attributes.SetTag( 49 );
                Attributes.WriteTo( content );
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
            offset		= this.BagType.ReadElement( data, offset );
            if ( !this.BagType.IsComplete )
            {
                return offset;
            }

            if ( this.BagType.ObjectIdString.Equals( "1.2.840.113549.1.12.10.1.2" ) )
            {
                offset		= BagValue.Jl( data, offset, new TripleDesBagParameters() );
                if ( !this.BagType.IsComplete )
                {
                    return offset;
                }
            }
            else if ( this.BagType.ObjectIdString.Equals( "1.2.840.113549.1.12.10.1.3" ) )
            {
                offset		= BagValue.Jl( data, offset, new CertBag() );
                if ( !this.BagType.IsComplete )
                {
                    return offset;
                }
            }

            if ( offset < data.Length )
            {
                if ( !dsj )
                {
                    CheckForAttributes( data, offset );
                }
                if ( Attributes.IsEncodingSet() )
                {
                    offset = Attributes.ReadElement( data, offset );
                }
            }

            offset = this.ReadEndOfContents( data, offset );
            return offset;
        }//ReadContent

        #endregion

        #region Private Methods
        //***********************************************************************
        //		Method-	-	/	CheckForAttributes
        //		Desc	-		checks to see if we saw the optional bag attributes
        //						tag. We assume here that we have enough length to check for
        //						the tag. We need to explicitly track this condition.
        //		Entry-	-		<i>data</i> is the ByteArray.
        //		Exit	-	void
        //		Notes	-		N/A
        //***********************************************************************
        private void CheckForAttributes( byte[] data, int offset )
        {
            if ( ReadByte( data, offset ) == 49 )
            {
                Attributes.SetEncodingFlag( true );
            }
            else
            {
                Attributes.SetEncodingFlag( false );
            }
            dsj = true;
        }//CheckForAttributes
        #endregion
    }//SafeBag
}//namespace SqlFunctions
