using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace SqlFunctions
{
    /// <summary>
    /// Sequence of content infos.
    /// </summary>
    internal sealed class ContentInfoSequence : Asn1ConstructedEncodable
    {
        #region Constructors

        public ContentInfoSequence()
        {
            ( (Asn1Encodable)this ).Tag		= 48;
        }//public ContentInfoSequence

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
            dp2			= new Asn1Stream();
            int index;
            for ( index = 0;
                index < Children.CountItems();
                index++ )
            {
                if ( !( Children.ElementAt( index ) is Asn1Name ) )
					throw new Asn1Exception( 222, "Type validation error in ContentInfos." );

                ( (Asn1Name)Children.ElementAt(index) ).WriteTo( dp2 );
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
            return new Asn1Name();
        }//CreateChild
        #endregion
    }//ContentInfoSequence
}//namespace SqlFunctions
