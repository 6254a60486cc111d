/*
 * Handles a Check request. Process runs three inherited steps on one new ResponseBuilder, then
 * reads the "writetofile" input to choose how the request finishes: it either calls rM, h and M on
 * the builder, or tags it with FullRequest=True and passes its F() output to DE. Describe
 * assembles an rsb:info XML block listing the inputs and outputs. GetCount returns zero.
 */
using System.Xml.XPath;

namespace App.QuickBooks.Requests
{
	//Auto-generated class for Check
	internal class CheckInfoCommand : CommandBase, IRequestHandler 
	{
		public void Process(RequestContext context)
		{
			ResponseBuilder msgSet = new ResponseBuilder();

			this.oT(context, msgSet);
			P(context, msgSet);
			this.Y(context, msgSet);

			// The input is read only after the three shared steps have filled msgSet, so both
			// branches below work on the same built message.
			bool saveToFile = BoolParser.bK(context.pt("writetofile"));

			if (saveToFile)
            {
				msgSet.rM();
				h(context, msgSet);
                M(context, msgSet); // xml is written to file
            }
            else
            {
				// This tag is added only on the branch that does not save to file, just before the
				// builder's output is handed on.
				msgSet.Pq("FullRequest=True");
                this.DE(context, msgSet.F()); 
            }
		}

		public string Describe()
		{
            LineBuilder sBuilder1 = new LineBuilder();
			sBuilder1.mx("<rsb:info"
			+ "                   desc='Adds a Check in QuickBooks.'>"
			);
			sBuilder1.mx( InfoTemplates.bfx);
			sBuilder1.mx( InfoTemplates.U);
			sBuilder1.mx( InfoTemplates.bfy);
			// The outputitem input defaults to transaction; lineitem and expenseitem are the other
			// listed values.
			sBuilder1.mx("<input name='outputitem'"
			+ "         desc='The type of item to output. Unless otherwise"
			+ " specified, each output item will be a transaction.'"
			+ " default='transaction'"
			+ " values='transaction,lineitem,expenseitem'/>"
			);
			sBuilder1.mx( C());
			sBuilder1.mx( InfoTemplates.l);
			sBuilder1.mx( this.X());
			sBuilder1.mx( this.Y());
			sBuilder1.mx( CommandBase.D);
			sBuilder1.mx( CommandBase.m);
			sBuilder1.mx( CommandBase.R);
			sBuilder1.mx( "</rsb:info>");
   			string sInfo = sBuilder1.ToString();
			return sInfo;
		}

		protected internal override int GetCount()
		{
			// Nothing reassigns this value, so the override returns zero in every case.
			int iRetryOnResourceConflict = 0;

			return iRetryOnResourceConflict;
		}

	} // of class CheckInfoCommand
} // of package App.QuickBooks.Requests
