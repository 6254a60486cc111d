/*
 * Handles a request whose info block says it adds a credit card charge in QuickBooks. It runs
 * three steps on a fresh response, then takes one of two paths depending on the writetofile input.
 * It also builds that info block and reports a sort order of zero.
 */
namespace App.QuickBooks.Requests
{
    internal class CreditCardChargeHandler : ConnectorBase, IRequestHandler
    {
        public void Handle(RequestContext request)
        {
            ResponseBuilder response = new ResponseBuilder();
            this.oP(request, response);
            this.j(request, response);
            this.e(request, response);
            // The flag is negated, so the first branch runs when writetofile parses as true, and
            // the else branch runs otherwise.
            bool notWriteToFile = !BoolParser.bK(request.pt("writetofile"));
            if (!notWriteToFile)
            {
                response.qq();
                this.G(request, response);
                this.u(request, response);
            }
            else
            {
                // Outside write-to-file mode, the response is marked FullRequest=True before it is
                // handed on through X.
                response.nn("FullRequest=True");
                this.DE(request, response.X());
            }
        }
        
        public string Describe()
        {
            LineBuilder builder = new LineBuilder();
            builder.mx("<rsb:info             desc=\'Adds a Credit card charge in QuickBooks.\'>");
            builder.mx("<input name=\'outputitem\'         desc=\'The type of item to output. Unless otherwise specified, each output item will be a transaction.\' default=\'transaction\' values=\'transaction,lineitem,expenseitem\'/>");
            builder.mx(InfoTemplates.bfx);
            builder.mx(InfoTemplates.U);
            builder.mx(InfoTemplates.bfy);
            // Unlike the fixed template lines around it, this entry is produced at run time by the
            // handler's own u method.
            builder.mx(this.u());
            builder.mx(ConnectorBase.W);
            builder.mx("</rsb:info>");
            string result = builder.ToString();
            return result;
        }
        
        internal protected override int GetSortOrder()
        {
            int order = 0;
            return order;
        }
    }
}
