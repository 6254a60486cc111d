/*
 * Adds a credit memo: Execute creates an empty QbXmlRequest, initializes it and passes it to
 * BuildRequest. BuildRequest reads the invoice fields, requires a customer and fills in addresses,
 * line items, custom fields and common fields. It then either sends the request and writes the
 * results, or writes the request XML to a file. BuildInfo returns the markup that describes the
 * inputs and outputs.
 */
using System;
namespace App.QuickBooks.Requests
{
	internal class CreditMemoAddRequest : RequestBase, IRequestHandler
	{
		public void Execute(RequestContext context)
		{
			QbXmlRequest request = new QbXmlRequest();
			try
			{
				// Initialization runs before building, and an exception from either step is
				// rethrown wrapped in a RequestException.
				this.InitializeRequest(context, request);
				this.BuildRequest(context, request);
			}
			catch (Exception error)
			{
				throw new RequestException(error);
			}
		}
		public string BuildInfo()
		{
			LineBuilder builder = new LineBuilder();
			builder.Append("<rsb:info                   desc='Adds a Credit Memo in QuickBooks.'>");
			builder.Append(InfoTemplates.CommonInputs);
			builder.Append(InfoTemplates.ConnectionInputs);
			builder.Append(InfoTemplates.AddressInputs);
			builder.Append("<input name=customername    desc='Customer name this Credit Memo is to be recorded under. Customer must exist in QuickBooks (in Customer list).'/>");
			builder.Append("<input name=customerid      desc='Customer id this Credit Memo is to be recorded under. Customer must exist in QuickBooks (in Customer list).'/>");
			builder.Append("<input name=referencenumber       desc='Reference number.'/>");
			// When no value is given, outputitem defaults to 'transaction'.
			builder.Append("<input name='outputitem'         desc='The type of item to output. Unless otherwise specified, each output item will be a transaction.' default='transaction' values='transaction,lineitem,linkedtxn'/>");
			builder.Append(this.GetOutputInfo());
			builder.Append(InfoTemplates.CommonOutputs);
			builder.Append(RequestBase.ErrorOutputs);
			builder.Append("</rsb:info>");
			string info = builder.ToString();
			return info;
		}
		private void BuildRequest(RequestContext context, QbXmlRequest request)
		{
			InvoiceFields fields = new InvoiceFields();
			try
			{
				this.ReadFields(context, fields);
				// One non-empty value, name or id, is enough; if both are empty the request stops
				// before any address or line item is added.
				bool hasValue = !BoolParser.IsEmpty(context.GetInput("customername")) || !BoolParser.IsEmpty(context.GetInput("customerid"));
				if (!hasValue)
				{
					throw new RequestException("Customer name or id is missing.");
				}
				request.SetBillAddress(this.BuildAddress(context, "billing", fields.GetBillAddressFields()));
				request.SetShipAddress(this.BuildAddress(context, "shipping", fields.GetShipAddressFields()));
				this.AddLineItems(context, request);
				this.AddCustomFields(context, request);
				base.ApplyCommonFields(context, request);
				// A non-empty writetofile skips Close and sending, adds FullRequest=True, and
				// writes the XML instead.
				hasValue = !BoolParser.IsEmpty(context.GetInput("writetofile"));
				if (!hasValue)
				{
					request.Close();
					this.SendRequest(context, request);
					this.WriteResults(context, request);
				}
				else
				{
					request.AddOption("FullRequest=True");
					this.WriteToFile(context, request.GetXml());
				}
			}
			catch (Exception ex)
			{
				throw new RequestException(ex);
			}
		}
		protected internal override int GetVersion()
		{
			// Always returns 0.
			int version = 0;
			return version;
		}
	}
}
