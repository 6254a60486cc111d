using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// SET OF attribute values.
    /// </summary>
    internal sealed class AttributeValueSet : Asn1ConstructedEncodable
    {
        #region Constructors
        //***********************************************************************
        //		Method-	-	/	AttributeValueSet
        //		Desc	-		Constructor
        //		Entry-	-		N/A
        //		Exit	-	void
        //		Notes	-		N/A
        //***********************************************************************
        public AttributeValueSet()
        {
            ( (Asn1Encodable)this ).Tag		= 49;
        }//public AttributeValueSet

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
            for (int index = 0;
                index < Children.CountItems();
                index++ )
            {
                if ( !( Children.ElementAt(index) is Asn1Encodable ) )
					throw new Asn1Exception( 222, "Type validation error in SetOfAttributeValues." );
                ( (Asn1Encodable)Children.ElementAt( index ) ).WriteTo( dp2 );
            }
            dp2.SetWriteTag( ( (Asn1Encodable)this ).Tag );
            output.WriteEncoded( dp2.FinishEncoding() );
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
            return new Asn1Encodable();
        }//CreateChild
        #endregion
    }//AttributeValueSet
}//namespace SqlFunctions
