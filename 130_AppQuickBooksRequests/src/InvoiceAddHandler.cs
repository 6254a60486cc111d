/*
 * Handles an invoice-add request and describes its accepted inputs as an rsb:info block. Process
 * creates one XmlRequestWriter and passes it first through @or and then A. A fills an
 * InvoiceFields object, sets the customer, billing and shipping data on the writer, and then picks
 * one of two output paths.
 */
using System;

namespace App.QuickBooks.Requests
{
	internal class InvoiceAddHandler : RequestHandlerBase, IRequestHandler
	{
		public void Process(RequestContext request) {
			XmlRequestWriter writer = new XmlRequestWriter();
			try
			{
				@or(request, writer);
				A(request, writer);
			}
			catch (Exception ex)
			{
				// Any exception from either step is rethrown wrapped in a RequestException.
				throw new RequestException(ex);
			}
		}

		/// <summary>
		/// Builds the rsb:info text line by line; outputitem defaults to transaction and accepts
		/// transaction, lineitem or linkedtxn.
		/// </summary>
		public string GetXmlInfo() {
			LineBuilder builder = new LineBuilder();
			builder.mx("<rsb:info               desc='Adds an Invoice in QuickBooks.'>");
			builder.mx(InfoTemplates.bfx);
			builder.mx(InfoTemplates.U);
			builder.mx(InfoTemplates.bfy);
			builder.mx("<input name=customername  desc='Customer name this invoice is to be recorded under. Customer must exist in QuickBooks (in Customer list). Either customer or customerid must be specified.'/>");
			builder.mx("<input name=customerid  desc='Customer id this invoice is to be recorded under. Customer must exist in QuickBooks (in Customer list). Either customer or customerid must be specified.'/>");
			builder.mx("<input name=referencenumber   desc='Reference number.'/>");
			builder.mx("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			builder.mx(P());
			builder.mx(InfoTemplates.l);
			builder.mx(RequestHandlerBase.bgg);
			builder.mx("</rsb:info>");
			string info = builder.ToString();
			return info;
		}

		private void A(RequestContext request, XmlRequestWriter writer) {
			InvoiceFields fields = new InvoiceFields();
			oo(request, fields);

			string customerName = request.pt("customername");
			string customerId = request.pt("customerid");

			// Fails when the X check passes for neither customername nor customerid.
			if (!(X(customerName) || X(customerId)))
			{
				throw new RequestException("Customer name or id is missing.");
			}

			// The customername check comes first, so customerid is used only when that check
			// fails; fields and writer receive the same value.
			if (X(customerName))
			{
				fields.rO(customerName);
				writer.O(customerName);
			}
			else
			{
				fields.rv(customerId);
				writer.v(customerId);
			}

			// Both address calls read values from the same fields object that oo filled earlier.
			writer.I(O(request, "billing", fields.G()));
			writer.dP(O(request, "shipping", fields.uy()));

			if (!(BoolParser.bK(request.pt("template"))))
			{
				writer.dH(request.pt("template"));
			}

			B(request, writer);
			L(request, writer);
			w(request, writer);

			// Without writetofile, the request is marked FullRequest=True and the writer's hO
			// result goes to DE.
			if (BoolParser.bK(request.pt("writetofile")))
			{
				writer.AT();
				j(request, writer);
				M(request, writer);
			}
			else
			{
				writer.db("FullRequest=True");
				DE(request, writer.hO());
			}
		}

		/// <summary>
		/// Always returns zero, so no flags are set.
		/// </summary>
		protected internal override int GetFlags() {
			int flags = 0;
			return flags;
		}
	}
}
