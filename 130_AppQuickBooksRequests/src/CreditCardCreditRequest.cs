/*
 * Builds and runs the request that adds a credit card credit in QuickBooks, and gives the info XML
 * that describes its inputs and outputs.
 */
namespace App.QuickBooks.Requests
{
	internal class CreditCardCreditRequest : QuickBooksRequestBase, IRequestHandler
	{

		public void ProcessRequest(RequestContext c)
	   {

			RequestBuilder f = new RequestBuilder();

			oJ(c, f);
			X(c, f);
		   L(c, f);
		  // t is the negation of BoolParser.bK on the "writetofile" value, so when bK returns
		  // true, the first branch runs.
		  bool t = !BoolParser.bK(c.pt("writetofile"));
		 if (!t)
		   {
				 f.qG();
				 v(c, f);
				 A(c, f);
		   }
		   else
		   {
				 // The "FullRequest=True" flag goes in before f.M() is taken for DE.
				 f.hG("FullRequest=True");
				 DE(c, f.M());
		   }

		}

		public string BuildInfoXml()
	   {

			LineBuilder c = new LineBuilder();

			c.mx("<rsb:info             desc='Adds a Credit card credit in QuickBooks.'>");
		   c.mx(InfoTemplates.bfx);
		   c.mx(InfoTemplates.U);
		   c.mx("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,expenseitem'/>");
		   c.mx(InfoTemplates.bfy);
		   c.mx(q());
		   c.mx(QuickBooksRequestBase.o);
		   c.mx("</rsb:info>");

		   string f = c.ToString();
		   return f;

		}

		/// <summary>
		/// The start index is always zero.
		/// </summary>
		protected internal override int GetStartIndex()
	   {

		   int c = 0;

		   return c;

		}

	}

}
