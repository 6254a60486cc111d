using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Sequence of safe bags.
    /// </summary>
    internal sealed class SafeContentsSequence : Asn1ConstructedEncodable
    {
        #region Constructors

        public SafeContentsSequence()
        {
            ( (Asn1Encodable)this ).Tag		= 48;
        }//public SafeContentsSequence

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
            for( int index = 0;
                index < Children.CountItems();
                index++ )
            {
                if ( !( Children.ElementAt(index) is SafeBag ) )
                    throw new Asn1Exception( 222, "Type validation error in SafeContents." );
                 ( (SafeBag)Children.ElementAt(index) ).WriteTo( dp2 );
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
            return new SafeBag();
        }//CreateChild
        #endregion
    }//SafeContentsSequence
}//namespace SqlFunctions
