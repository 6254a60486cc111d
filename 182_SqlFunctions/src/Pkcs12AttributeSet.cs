using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// SET OF PKCS#12 attributes.
    /// </summary>
    internal sealed class Pkcs12AttributeSet : Asn1ConstructedEncodable
    {
        #region Constructors

        public Pkcs12AttributeSet()
        {
            ( (Asn1Encodable)this ).Tag		= 49;
        }//public Pkcs12AttributeSet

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
            content			= new Asn1Stream();
            for ( int index = 0;
                index < Children.CountItems();
                index++ )
            {
                if ( !( Children.ElementAt(index) is Pkcs12Attribute ) )
					throw new Asn1Exception( 222, "Type validation error in PKCS12AttrSet." );
                ( (Pkcs12Attribute)Children.ElementAt(index) ).WriteTo( content );
            }
            content.SetWriteTag( ( (Asn1Encodable)this ).Tag );
            output.WriteEncoded( content.FinishEncoding() );
        }//WriteTo

        //***********************************************************************
        //		Method-	-	/	CreateChild
        //		Desc	-		Returns a new child element
        //		Entry-	-		N/A.
        //		Exit	-	Asn1Encodable	A new child element
        //		Notes	-		N/A
        //***********************************************************************
        protected internal override Asn1Encodable CreateChild()
        {
            return new Pkcs12Attribute();
        }//CreateChild
        #endregion
    }//Pkcs12AttributeSet
}//namespace SqlFunctions
