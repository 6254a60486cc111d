/*
 * Lists customer credit memo line items from a Sage 50 company as flat output rows, each carrying
 * one line's fields together with its parent memo's fields. Run passes the request to
 * RunWithCompany in the base class, and ProcessCompany, LoadEntity, BuildKeyFilter and SaveEntity
 * are overrides of that base that supply the memo types, the memo list, a key filter and the
 * per-memo output. SaveEntity uses the tablename input to read either the apply-to-invoice lines
 * or the apply-to-sales lines, then writes each line's fields and the memo's fields through
 * WriteMemoOutputs. A composite key of the form memoGuid|lineGuid is split by BuildKeyFilter,
 * which keeps the line part in the queryKey field for SaveEntity to match against, so for a
 * single-line lookup BuildKeyFilter has to run before SaveEntity on the same instance.
 */
using System.Text;

using pT = System.InvalidOperationException;
using System.Collections.Generic;
using System;
using System.Transactions;
using System.Management;

using Sage.Peachtree.API.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Sage50Connector
{
	/// <summary>
	/// Lists the line items of customer credit memos in a Sage 50 company, either the lines
	/// applied to invoices or the lines applied to sales, depending on the requested table.
	/// </summary>
    class CustomerCreditMemoLineItemSearch : SageOperation, IOperation
    {
        public CustomerCreditMemoLineItemSearch()
        { 
            //Nothing to do.
        }

        private static String operationName = "listcustomercreditmemolineitem";

		#region 'Implementation of IOperation'

        /// <summary>
        /// Builds the descriptor as one XML string: an rsb:info element wrapping the base's
        /// namespace declaration and its required and default inputs, followed by one output
        /// element per column. Outputs whose names end in # are the line-item columns written in
        /// SaveEntity, and the other memo columns are written by WriteMemoOutputs.
        /// </summary>
        public String BuildDescriptor()
        {
            System.Text.StringBuilder rs = new System.Text.StringBuilder();

            rs.Append(
                 "<rsb:info" +
                 "                                                     desc='Searches customercreditmemolineitem in Sage 50 by customized criteria. TBD'>");
            // The key output carries the composite memoGuid|lineGuid form that SaveEntity writes,
            // and BuildKeyFilter accepts that same form back as input.
            rs.Append(
                 namespaceDeclaration
                 + requiredInputs
                 + defaultInputs
                 + "<output name='sage50:key'                                     desc='The primary key of the customercreditmemolineitem and format customercredirmemokey|lineitemkey.' />");
            // Apart from the sage50: prefix and the trailing #, these names match the field names
            // passed to the Write calls in SaveEntity and WriteMemoOutputs, so renaming one side
            // means renaming the other.
            rs.Append(
                 "<output name='sage50:customercreditmemokey'                   desc='The key of the customercreditmemo but not for the lineitem.' />" +
                 "<output name='sage50:accountid'                               desc='The account id of the customercreditmemo.' />" +
                 "<output name='sage50:accountdescription'                      desc='The account description of the customercreditmemo.' />" +
                 "<output name='sage50:amount'                                  desc='The amount of the customercreditmemo.' />" +
                 "<output name='sage50:date'                                    desc='The date of the customercreditmemo.' />" +
                 "<output name='sage50:isposted'                                desc='Whether the customercreditmemo is post.' />" +
                 "<output name='sage50:lastsavedat'                             desc='The last save date of the customercreditmemo.' />"+
                 "<output name='sage50:referencenumber'                         desc='The reference number of the customercreditmemo.' />" +
                 "<output name='sage50:amountdue'                               desc='The amount due of the customercreditmemo.' />" +
                 "<output name='sage50:lineitemkey#'                            desc='The key for the lineitem of the customercreditmemo.' />" +
                 "<output name='sage50:itemaccountid#'                          desc='The account id in the applytoinvoiceline of the customercreditmemo.' />" +
                 "<output name='sage50:itemamount#'                             desc='the amount in the applytoinvoiceline of the customercreditmemo.' />" +
                 "<output name='sage50:itemdescription#'                        desc='The description in the applytoinvoiceline of the customercreditmemo.' />" +
                 "<output name='sage50:itemisused#'                             desc='Whether the applytoinvoiceline is used of the customercreditmemo.' />" +
                 "<output name='sage50:iteminventoryitemid#'                    desc='The inventory item id in the applytoinvoiceline of the customercreditmemo.' />" +
                 "<output name='sage50:itemjobid#'                              desc='The job id in the applytoinvoiceline of the customercreditmemo.' />" +
                 "<output name='sage50:itemquantity#'                           desc='The quantity in the applytoinvoiceline of the customercreditmemo.' />" +
                 "<output name='sage50:itemsalesinvoicelinedesc#'               desc='The reference salesinvoiceline description in the applytoinvoiceline of the customercreditmemo.' />" +
                 "<output name='sage50:itemunitprice#'                          desc='The unitprice in the applytoinvoiceline of the customercreditmemo.' />" +
                 "<output name='sage50:customernote'                            desc='The customer note of the customercreditmemo.' />" +
                 "<output name='sage50:customerpurchaseordernumber'             desc='The customer purchase order number of the customercreditmemo.' />" +
                 "<output name='sage50:customerid'                              desc='The customer id of the customercreditmemo.' />"+
                 "<output name='sage50:customername'                            desc='The customer name of the customercreditmemo.' />"+
                 "<output name='sage50:datedue'                                 desc='The datedue of the customercreditmemo.' />" +
                 "<output name='sage50:discountamount'                          desc='The discount amount of the customercreditmemo.' />" +
                 "<output name='sage50:freightaccountid'                        desc='The freight account id of the customercreditmemo.' />" +
                 "<output name='sage50:freightamount'                           desc='The freight amount of the customercreditmemo.' />" +
                 "<output name='sage50:internalnote'                            desc='The internal note of the customercreditmemo.' />" +
                 "<output name='sage50:isdeleteallowed'                         desc='Whether the customercreditmemo is delete allowed.' />" +
                 "<output name='sage50:issaveallowed'                           desc='Whether the customercreditmemo is save allowed.' />" +
                 "<output name='sage50:printcustomernoteafterlineitems'         desc='Whether print customer note after lineitems. TBD' />" +
                 "<output name='sage50:returnauthorization'                     desc='The return authorization of the customercreditmemo.' />" +
                 "<output name='sage50:salesrepresentativeid'                   desc='The salesrepresentative id of the customercreditmemo.' />" +
                 "<output name='sage50:salestaxamount'                          desc='The salestax amount of the customercreditmemo.' />" +
                 "<output name='sage50:salestaxcodeid'                          desc='The salestaxcode id of the customercreditmemo.' />" +
                 "<output name='sage50:statementnote'                           desc='The statementnote of the customercreditmemo.' />" +
                 "<output name='sage50:termsdescription'                        desc='The terms description of the customercreditmemo.' />");
            rs.Append(
                 "</rsb:info>");

            String rsRes = rs.ToString();
            return rsRes;

        }

		/// <summary>
		/// Entry point from IOperation. Opening the company and handling entities go entirely
		/// through the base class's RunWithCompany.
		/// </summary>
		public void Run(RequestContext context)
		{
            RunWithCompany(context);
        }

        /// <summary>
        /// Builds load modifiers from the request and passes them, along with the memo entity type
        /// and memo list type, to rH. It always returns null.
        /// </summary>
        protected sealed override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company Sage50Company)
		{
            Sage.Peachtree.API.Collections.Generic.LoadModifiers loadmodifier = BuildLoadModifiers(context);

            rH<Sage.Peachtree.API.CustomerCreditMemo, Sage.Peachtree.API.CustomerCreditMemoList>(context, Sage50Company, loadmodifier);
			Object rsRes = null;
			return rsRes;
		}

        /// <summary>
        /// Creates a new CustomerCreditMemoList for the specified company.
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        protected sealed override Object LoadEntity(Sage.Peachtree.API.Company company)
		{
			Object rsRes = company.Factories.CustomerCreditMemoFactory.List();

			return rsRes;
		}

		/// <summary>
		/// Writes output for one credit memo, producing one group of line fields for each line item
		/// in the chosen table. Each group is followed by the memo fields and a call to the base
		/// SaveEntity. Entities that are not a CustomerCreditMemo fall through the as-cast as null,
		/// so nothing is written for them and the base is not called.
		/// </summary>
		protected sealed override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
            Sage.Peachtree.API.CustomerCreditMemo rsRes = entity as Sage.Peachtree.API.CustomerCreditMemo;
            if (rsRes != null)
            {
                
                // The tablename input selects which line collection is read. The comparisons are
                // exact and case-sensitive, so a value such as CustomerCreditMemoInvoice reaches
                // the Wrong tablename exception.
                String tablename = context.rc("tablename");
                if (tablename.Equals("customercreditmemoinvoice"))
                {
                    // queryKey is set only by BuildKeyFilter, and only when the requested key had
                    // a line part. When it is set, only the invoice line whose Guid string equals
                    // it is written. The match is an exact comparison against Guid.ToString(),
                    // which produces lowercase hyphenated text, so an uppercase line Guid in the
                    // request matches no line.
                    if (queryKey != null)
                    {
                        foreach (Sage.Peachtree.API.CustomerCreditMemoInvoiceLine lineitem in rsRes.ApplyToInvoiceLines)
                        {
                            if (queryKey.Equals(lineitem.Key.Guid.ToString()))
                            {
                                // The row key joins the memo Guid and the line Guid with |, which
                                // is the shape BuildKeyFilter splits. A key read from this column
                                // can therefore be passed back to fetch only this line.
                                WriteValue(context, "key", rsRes.Key.Guid.ToString() + "|" + lineitem.Key.Guid.ToString());
                                WriteValue(context, "lineitemkey", lineitem.Key.Guid.ToString());
                                // Each reference is loaded from the company only when it is
                                // non-empty. An empty reference writes an empty string instead of
                                // being loaded, so the column is written either way.
                                if (!lineitem.AccountReference.IsEmpty)
                                {
                                    WriteValue(context, "itemaccountid", lineitem.AccountReference.Load(company).ID);
                                }
                                else
                                {
                                    WriteValue(context, "itemaccountid", "");
                                }
                                WriteDecimal(context, "itemamount", lineitem.Amount);
                                WriteValue(context, "itemdescription", lineitem.Description);
                                WriteValue(context, "itemisused", lineitem.IsUsed.ToString());
                                if (!lineitem.InventoryItemReference.IsEmpty)
                                {
                                    // Loads the referenced inventory item so that its ID is
                                    // output, not the reference key.
                                    Sage.Peachtree.API.InventoryItem item = lineitem.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
                                    WriteValue(context, "iteminventoryitemid", item.ID);
                                }
                                else
                                {
                                    WriteValue(context, "iteminventoryitemid", "");
                                }
                                if (!lineitem.JobReference.IsEmpty)
                                {
                                    WriteValue(context, "itemjobid", lineitem.JobReference.Load(company).ID);
                                }
                                else
                                {
                                    WriteValue(context, "itemjobid", "");
                                }
                                WriteDecimal(context, "itemquantity", lineitem.Quantity);
                                if (!lineitem.SalesInvoiceLineReference.IsEmpty)
                                {
                                    // Outputs the description of the sales invoice line this
                                    // credit line applies to, loading that line from the company
                                    // first.
                                    WriteValue(context, "itemsalesinvoicelinedesc", lineitem.SalesInvoiceLineReference.Load(company).Description);
                                }
                                else
                                {
                                    WriteValue(context, "itemsalesinvoicelinedesc", "");
                                }
                                WriteDecimal(context, "itemunitprice", lineitem.UnitPrice);
                                // The memo fields are written after the line fields and before
                                // base.SaveEntity, so when the base is called for a line, the
                                // values written for both that line and its memo precede it.
                                WriteMemoOutputs(context, company, rsRes);
                                // The base SaveEntity runs once for each written line. A memo with
                                // three invoice lines and no queryKey reaches it three times, with
                                // the memo fields repeated each time.
                                base.SaveEntity(context, company, rsRes);
                            }
                        }
                    }
                    else
                    {
                        // When no line key was requested, every invoice line of the memo is
                        // written, in the collection's enumeration order. A memo with no invoice
                        // lines writes nothing and never calls the base.
                        foreach (Sage.Peachtree.API.CustomerCreditMemoInvoiceLine lineitem in rsRes.ApplyToInvoiceLines)
                        {
                            WriteValue(context, "key", rsRes.Key.Guid.ToString() + "|" + lineitem.Key.Guid.ToString());
                            WriteValue(context, "lineitemkey", lineitem.Key.Guid.ToString());
                            if (!lineitem.AccountReference.IsEmpty)
                            {
                                WriteValue(context, "itemaccountid", lineitem.AccountReference.Load(company).ID);
                            }
                            else
                            {
                                WriteValue(context, "itemaccountid", "");
                            }
                            WriteDecimal(context, "itemamount", lineitem.Amount);
                            WriteValue(context, "itemdescription", lineitem.Description);
                            WriteValue(context, "itemisused", lineitem.IsUsed.ToString());
                            if (!lineitem.InventoryItemReference.IsEmpty)
                            {
                                Sage.Peachtree.API.InventoryItem item = lineitem.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
                                WriteValue(context, "iteminventoryitemid", item.ID);
                            }
                            else
                            {
                                WriteValue(context, "iteminventoryitemid", "");
                            }
                            if (!lineitem.JobReference.IsEmpty)
                            {
                                WriteValue(context, "itemjobid", lineitem.JobReference.Load(company).ID);
                            }
                            else
                            {
                                WriteValue(context, "itemjobid", "");
                            }
                            WriteDecimal(context, "itemquantity", lineitem.Quantity);
                            if (!lineitem.SalesInvoiceLineReference.IsEmpty)
                            {
                                WriteValue(context, "itemsalesinvoicelinedesc", lineitem.SalesInvoiceLineReference.Load(company).Description);
                            }
                            else
                            {
                                WriteValue(context, "itemsalesinvoicelinedesc", "");
                            }
                            WriteDecimal(context, "itemunitprice", lineitem.UnitPrice);
                            WriteMemoOutputs(context, company, rsRes);
                            base.SaveEntity(context, company, rsRes);

                        }       
                    }
                }
                else if (tablename.Equals("customercreditmemosales"))
                {
                    if (queryKey != null)
                    {
                        foreach (Sage.Peachtree.API.CustomerCreditMemoSalesLine lineitem in rsRes.ApplyToSalesLines)
                        {
                            WriteValue(context, "key", rsRes.Key.Guid.ToString() + "|" + lineitem.Key.Guid.ToString());
                            WriteValue(context, "lineitemkey", lineitem.Key.Guid.ToString());

                            // Only the sales line whose Guid string exactly equals queryKey gets
                            // its item fields, the memo fields and the base call.
                            if (queryKey.Equals(lineitem.Key.Guid.ToString()))
                            {
                                if (!lineitem.AccountReference.IsEmpty)
                                {
                                    WriteValue(context, "itemaccountid", lineitem.AccountReference.Load(company).ID);
                                }
                                else
                                {
                                    WriteValue(context, "itemaccountid", "");
                                }
                                WriteDecimal(context, "itemamount", lineitem.Amount);
                                WriteValue(context, "itemdescription", lineitem.Description);
                                WriteValue(context, "itemisused", lineitem.IsUsed.ToString());
                                if (!lineitem.InventoryItemReference.IsEmpty)
                                {
                                    Sage.Peachtree.API.InventoryItem item = lineitem.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
                                    WriteValue(context, "iteminventoryitemid", item.ID);
                                }
                                else
                                {
                                    WriteValue(context, "iteminventoryitemid", "");
                                }
                                if (!lineitem.JobReference.IsEmpty)
                                {
                                    WriteValue(context, "itemjobid", lineitem.JobReference.Load(company).ID);
                                }
                                else
                                {
                                    WriteValue(context, "itemjobid", "");
                                }
                                WriteDecimal(context, "itemquantity", lineitem.Quantity);
                                WriteInt(context, "itemtaxtype", lineitem.SalesTaxType);
                                WriteDecimal(context, "itemunitprice", lineitem.UnitPrice);
                                WriteMemoOutputs(context, company, rsRes);
                                base.SaveEntity(context, company, rsRes);
                            }
                        }
                    }
                    else
                    {
                        // When no line key was requested, every sales line of the memo is written,
                        // each followed by the memo fields and one base SaveEntity call.
                        foreach (Sage.Peachtree.API.CustomerCreditMemoSalesLine lineitem in rsRes.ApplyToSalesLines)
                        {

                            WriteValue(context, "key", rsRes.Key.Guid.ToString() + "|" + lineitem.Key.Guid.ToString());
                            WriteValue(context, "lineitemkey", lineitem.Key.Guid.ToString());


                            if (!lineitem.AccountReference.IsEmpty)
                            {
                                WriteValue(context, "itemaccountid", lineitem.AccountReference.Load(company).ID);
                            }
                            else
                            {
                                WriteValue(context, "itemaccountid", "");
                            }
                            WriteDecimal(context, "itemamount", lineitem.Amount);
                            WriteValue(context, "itemdescription", lineitem.Description);
                            WriteValue(context, "itemisused", lineitem.IsUsed.ToString());
                            if (!lineitem.InventoryItemReference.IsEmpty)
                            {
                                Sage.Peachtree.API.InventoryItem item = lineitem.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
                                WriteValue(context, "iteminventoryitemid", item.ID);
                            }
                            else
                            {
                                WriteValue(context, "iteminventoryitemid", "");
                            }
                            if (!lineitem.JobReference.IsEmpty)
                            {
                                WriteValue(context, "itemjobid", lineitem.JobReference.Load(company).ID);
                            }
                            else
                            {
                                WriteValue(context, "itemjobid", "");
                            }
                            WriteDecimal(context, "itemquantity", lineitem.Quantity);
                            WriteInt(context, "itemtaxtype", lineitem.SalesTaxType);
                            WriteDecimal(context, "itemunitprice", lineitem.UnitPrice);
                            WriteMemoOutputs(context, company, rsRes);
                            base.SaveEntity(context, company, rsRes);

                        }
                    }
                }
                else
                {
                    // This is reached only after the entity has been confirmed as a credit memo,
                    // so a non-memo entity never triggers the tablename check.
                    throw new AdapterException("Wrong tablename.");
                }
            }
		}

        /// <summary>
        /// Returns the short type name CustomerCreditMemo without its namespace, because Type.Name
        /// omits it.
        /// </summary>
        protected sealed override String GetEntityTypeName()
		{
			String rsRes = typeof(Sage.Peachtree.API.CustomerCreditMemo).Name;
			return rsRes;
		}

		/// <summary>
		/// Turns the requested key into an equality filter on CustomerCreditMemo.Key. A composite
		/// key is split on |: the first part becomes the memo Guid that is filtered on, and the
		/// second part is stored in queryKey for SaveEntity. For a key of the form m|l, the filter
		/// matches memo m and SaveEntity then writes only line l. When the key value is null,
		/// nothing is split and si passes to ParseGuid as null.
		/// </summary>
		protected sealed override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression expression)
		{
            String si = expression.agl.agy;
            if (si != null)
            {
                //7eaba846-d56a-0d69-55c5-02f6c7e613f0|8f26ae45-2980-0ccc-39f8-0f74c47c1da8
                String[] signals = StringHelper.GK(si, "|");
                // When fewer than two parts come back, si stays the full key and queryKey keeps
                // whatever value it had. Parts after the second are never read.
                if (signals.Length > 1)
                {
                    si = signals[0];
                    queryKey = signals[1];
                }
            }
			// ParseGuid receives only the memo part, so the line Guid never appears in the filter
			// itself and is applied later, line by line, in SaveEntity.
			Sage.Peachtree.API.Collections.Generic.FilterExpression rsRes = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("CustomerCreditMemo.Key"),
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.CustomerCreditMemo>(ParseGuid(si)))
                );
			return rsRes;
        }

        /// <summary>
        /// Writes the parent memo's columns for the current output row. SaveEntity calls this once
        /// per written line, so a memo's values repeat on every one of its lines. Each reference is
        /// loaded from the company only when it is non-empty, and an empty string is written in its
        /// place otherwise.
        /// </summary>
        private void WriteMemoOutputs(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.CustomerCreditMemo memo)
        {
            WriteValue(context, "customercreditmemokey", memo.Key.Guid.ToString());
            if (!memo.AccountReference.IsEmpty)
            {
                // The account is loaded once and supplies both the ID and the description.
                Sage.Peachtree.API.Account account = memo.AccountReference.Load(company);
                WriteValue(context, "accountid", account.ID);
                WriteValue(context, "accountdescription", account.Description);
            }
            else
            {
                WriteValue(context, "accountid", "");
                WriteValue(context, "accountdescription", "");
            }
            WriteDecimal(context, "amount", memo.Amount);
            WriteDate(context, "date", memo.Date);
            WriteValue(context, "isposted", memo.IsPosted.ToString());
            WriteDate(context, "lastsavedat", memo.LastSavedAt);
            WriteValue(context, "referencenumber", memo.ReferenceNumber);
            WriteDecimal(context, "amountdue", memo.AmountDue);
            WriteValue(context, "customernote", memo.CustomerNote);
            WriteValue(context, "customerpurchaseordernumber", memo.CustomerPurchaseOrderNumber);
            // The customer is loaded once and supplies both the ID and the name.
            if (!memo.CustomerReference.IsEmpty)
            {
                Sage.Peachtree.API.Customer cus = memo.CustomerReference.Load(company);
                WriteValue(context, "customerid", cus.ID);
                WriteValue(context, "customername", cus.Name);
            }
            else
            {
                WriteValue(context, "customerid", "");
                WriteValue(context, "customername", "");
            }
            // DateDue is nullable, and a missing due date writes an empty string through
            // WriteValue instead of going through WriteDate.
            if (memo.DateDue.HasValue)
            {
                WriteDate(context, "datedue", memo.DateDue.Value);
            }
            else
            {
                WriteValue(context, "datedue", "");
            }
            WriteDecimal(context, "discountamount", memo.DiscountAmount);
            if (!memo.FreightAccountReference.IsEmpty)
            {
                WriteValue(context, "freightaccountid", memo.FreightAccountReference.Load(company).ID);
            }
            else
            {
                WriteValue(context, "freightaccountid", "");
            }
            WriteDecimal(context, "freightamount", memo.FreightAmount);
            WriteValue(context, "internalnote", memo.InternalNote);
            WriteValue(context, "isdeleteallowed", memo.IsDeleteAllowed.ToString());
            WriteValue(context, "issaveallowed", memo.IsSaveAllowed.ToString());
            WriteValue(context, "printcustomernoteafterlineitems", memo.PrintCustomerNoteAfterLineItems.ToString());
            WriteValue(context, "returnauthorization", memo.ReturnAuthorization);
            if (!memo.SalesRepresentativeReference.IsEmpty)
            {
                // The sales representative reference resolves to an Employee, and only that
                // employee's ID is output.
                Sage.Peachtree.API.Employee employee = memo.SalesRepresentativeReference.Load(company);
                WriteValue(context, "salesrepresentativeid", employee.ID);
            }
            else
            {
                WriteValue(context, "salesrepresentativeid", "");
            }
            WriteDecimal(context, "salestaxamount", memo.SalesTaxAmount);
            if (!memo.SalesTaxCodeReference.IsEmpty)
            {
                WriteValue(context, "salestaxcodeid", memo.SalesTaxCodeReference.Load(company).ID);
            }
            else
            {
                WriteValue(context, "salestaxcodeid", "");
            }
            WriteValue(context, "statementnote", memo.StatementNote);
            WriteValue(context, "termsdescription", memo.TermsDescription);
        }

        /// <summary>
        /// Holds the line Guid string set by BuildKeyFilter and read by SaveEntity. Null means
        /// every line of each memo is written. Because it is an instance field, the key split and
        /// the line lookup depend on running on the same operation object.
        /// </summary>
        private String queryKey = null;
        #endregion 'Implementation of IOperation'
    }
}
