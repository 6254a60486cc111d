/*
 * Creates a Sage 50 customer credit memo from request inputs and writes the saved memo's fields
 * back as outputs. GetDescriptionXml builds the XML descriptor that lists the accepted inputs and
 * the produced outputs. Run hands the request to the inherited RunWithEntity; the overrides below
 * are what that base machinery calls. ProcessCompany resolves each ID input to an entity key,
 * builds one sales line per row of the item aggregate, and saves once at the end. SaveEntity reads
 * the saved memo back out, loading referenced records to report their IDs and names.
 */
using System;
using System.Text;
using Sage.Peachtree.API;

using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    /// <summary>
    /// Add-only operation for customer credit memos; loading an existing memo is refused, so this
    /// class only builds new ones and reports on them.
    /// </summary>
    internal class AddCreditMemoOperation : SageOperation, IOperation
    {
        /// <summary>
        /// Static string shared by every instance of this operation.
        /// </summary>
        private static string operationName = "addcustomercreditmemo";

        #region Overrides of SageOperation

        /// <summary>
        /// Builds the descriptor string: an opening rsb:info tag, the inherited
        /// namespaceDeclaration and requiredInputs fragments in that order, then every input, then
        /// every output, then the closing tag. Input names here must match the keys ProcessCompany
        /// reads, and output names must match the keys SaveEntity writes, or callers will see
        /// fields that never fill.
        /// </summary>
        public string GetDescriptionXml()
        {
            {
                StringBuilder buf = new StringBuilder();
                
                // The descriptor header.

                buf.Append("<rsb:info                                                    desc='Adds a customercreditmemo in Sage 50'>");

                // Append the Connection Information.

                buf.Append(namespaceDeclaration);

                // Close the header.

                buf.Append(requiredInputs);

                // The descriptor body.

                buf.Append("<input name='accountid'                               desc='The account id of the customercreditmemo.' />");
                // Whatever is passed here goes through ParseDate; a value that fails to parse
                // becomes an AdapterException naming the 'date' field.
                buf.Append("<input name='date'                                    desc='The date of the customercreditmemo.' />");
                buf.Append("<input name='referencenumber'                         desc='The reference number of the customercreditmemo.' />");

                // The sales invoice is looked up by this value, and that invoice's
                // ApplyToSalesOrderLines are copied onto the memo; an unknown number fails the
                // whole request.
                buf.Append("<input name='salesinvoicenumber'                      desc='The the salesinvoice reference number of the applytoinvoicelines. TBD' />");

                buf.Append("<input name='customernote'                            desc='The customer note of the customercreditmemo.' />");
                buf.Append("<input name='customerpurchaseordernumber'             desc='The customer purchase order number of the customercreditmemo.' />");
                // Marked required only in the descriptor; ProcessCompany itself just skips the
                // customer lookup when this input is null or empty.
                buf.Append("<input name='customerid'                              desc='The customer id of the customercreditmemo.' required='true'/>");
                buf.Append("<input name='datedue'                                 desc='The datedue of the customercreditmemo.' />");
                buf.Append("<input name='discountamount'                          desc='The discount amount of the customercreditmemo.' />");
                buf.Append("<input name='freightamount'                           desc='The freight amount of the customercreditmemo.' />");
                buf.Append("<input name='internalnote'                            desc='The internal note of the customercreditmemo.' />");
                buf.Append("<input name='printcustomernoteafterlineitems'         desc='Whether print customer note after lineitems. TBD' />");
                buf.Append("<input name='returnauthorization'                     desc='The return authorization of the customercreditmemo.' />");
                buf.Append("<input name='salesrepresentativeid'                   desc='The salesrepresentative id of the customercreditmemo.' />");
                buf.Append("<input name='salestaxcodeid'                          desc='The salestaxcode id of the customercreditmemo.' />");
                buf.Append("<input name='statementnote'                           desc='The statementnote of the customercreditmemo.' />");
                buf.Append("<input name='termsdescription'                        desc='The terms description of the customercreditmemo.' />");
                // Holds the line-item rows that PopulateRows parses; each row column whose key
                // matches item* counts toward the number of sales lines created.
                buf.Append("<input name='itemaggregate'                           desc='The message of input lineitem.'/>");

                // Output names carry the sage50: prefix, while SaveEntity writes the same names
                // without it, for example sage50:key here against "key" there.
                buf.Append("<output name='sage50:key'                                     desc='The primary key of the customercreditmemo.' />");
                buf.Append("<output name='sage50:accountid'                               desc='The account id of the customercreditmemo.' />");
                buf.Append("<output name='sage50:accountdescription'                      desc='The account description of the customercreditmemo.' />");
                buf.Append("<output name='sage50:amount'                                  desc='The amount of the customercreditmemo.' />");
                buf.Append("<output name='sage50:date'                                    desc='The date of the customercreditmemo.' />");
                buf.Append("<output name='sage50:isposted'                                desc='Whether the customercreditmemo is post.' />");
                buf.Append("<output name='sage50:lastsavedat'                             desc='The last save date of the customercreditmemo.' />");
                buf.Append("<output name='sage50:referencenumber'                         desc='The reference number of the customercreditmemo.' />");
                buf.Append("<output name='sage50:amountdue'                               desc='The amount due of the customercreditmemo.' />");
                // Filled from the count of ApplyToSalesLines on the saved memo, not from the
                // number of item rows in the input.
                buf.Append("<output name='sage50:salesitemcount'                          desc='The count of the salesline in the customercreditmemo.' />");
                // Filled from the count of ApplyToInvoiceLines, which grows when
                // salesinvoicenumber points at an invoice with lines to copy.
                buf.Append("<output name='sage50:invoiceitemcount'                        desc='The count of the invoice lineitem in the customercreditmemo.' />");
                buf.Append("<output name='sage50:customernote'                            desc='The customer note of the customercreditmemo.' />");
                buf.Append("<output name='sage50:customerpurchaseordernumber'             desc='The customer purchase order number of the customercreditmemo.' />");
                buf.Append("<output name='sage50:customerid'                              desc='The customer id of the customercreditmemo.' />");
                buf.Append("<output name='sage50:customername'                            desc='The customer name of the customercreditmemo.' />");
                buf.Append("<output name='sage50:datedue'                                 desc='The datedue of the customercreditmemo.' />");
                buf.Append("<output name='sage50:discountamount'                          desc='The discount amount of the customercreditmemo.' />");
                buf.Append("<output name='sage50:freightaccountid'                        desc='The freight account id of the customercreditmemo.' />");
                buf.Append("<output name='sage50:freightamount'                           desc='The freight amount of the customercreditmemo.' />");
                buf.Append("<output name='sage50:internalnote'                            desc='The internal note of the customercreditmemo.' />");
                buf.Append("<output name='sage50:isdeleteallowed'                         desc='Whether the customercreditmemo is delete allowed.' />");
                buf.Append("<output name='sage50:issaveallowed'                           desc='Whether the customercreditmemo is save allowed.' />");
                buf.Append("<output name='sage50:printcustomernoteafterlineitems'         desc='Whether print customer note after lineitems. TBD' />");
                buf.Append("<output name='sage50:returnauthorization'                     desc='The return authorization of the customercreditmemo.' />");
                buf.Append("<output name='sage50:salesrepresentativeid'                   desc='The salesrepresentative id of the customercreditmemo.' />");
                buf.Append("<output name='sage50:salestaxamount'                          desc='The salestax amount of the customercreditmemo.' />");
                buf.Append("<output name='sage50:salestaxcodeid'                          desc='The salestaxcode id of the customercreditmemo.' />");
                buf.Append("<output name='sage50:statementnote'                           desc='The statementnote of the customercreditmemo.' />");
                buf.Append("<output name='sage50:termsdescription'                        desc='The terms description of the customercreditmemo.' />");
                
                // The descriptor footer.

                buf.Append("</rsb:info>");

                // The descriptor.

                string str = buf.ToString();

                // The descriptor is rebuilt on every call; nothing is cached between calls.
                return str;
            }
        }

        /// <summary>
        /// Entry point for the operation; all work is delegated to the inherited RunWithEntity.
        /// </summary>
        public void Run(RequestContext context)
        {
            RunWithEntity(context);
        }

        /// <summary>
        /// Sets each memo field only when its input is present, so absent inputs keep whatever
        /// defaults CustomerCreditMemoFactory gives. ID inputs are turned into entity keys by the
        /// inherited Find helpers, and an unknown ID stops the request with fieldNotFoundMessage.
        /// Number and date inputs go through the Parse helpers, and a ParseException is rethrown as
        /// an AdapterException naming the field. Nothing is written to the company until Save near
        /// the end, so any exception before it leaves no memo behind.
        /// </summary>
        protected override object ProcessCompany(RequestContext context, Company company)
        {
            // New, unsaved memo; every field assignment below only changes this in-memory object
            // until Save.
            CustomerCreditMemo entity = company.Factories.CustomerCreditMemoFactory.Create();

            //account id
            if (!string.IsNullOrEmpty(context.GetInput("accountid")))
            {
                // Only non-empty IDs are looked up; an empty string is treated the same as no
                // input and leaves the account unset.
                Account account = FindAccount(company, context.GetInput("accountid"));
                if (account != null)
                {
                    entity.AccountReference = account.Key;
                }
                else
                {
                    // A given but unknown account ID fails the request instead of silently saving
                    // a memo with no account.
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "accountid"));
                }
            }

            //date
            if (context.GetInput("date") != null)
            {
                // Checked with != null rather than IsNullOrEmpty, so an empty date string still
                // reaches ParseDate and fails there.
                try
                {
                    entity.Date = ParseDate(context.GetInput("date"));
                }
                catch (ParseException exc)
                {
                    // The parse error message is kept inside the AdapterException so the caller
                    // sees both the field name and why it failed.
                    throw new AdapterException(string.Format(invalidInputMessage, "date", exc.Message));
                }
            }

            //reference number
            if (context.GetInput("referencenumber") != null)
            {
                entity.ReferenceNumber = context.GetInput("referencenumber");
            }

            //Customer Id
            if (!string.IsNullOrEmpty(context.GetInput("customerid")))
            {
                // Same pattern as the account: a non-empty ID must resolve to a customer, and the
                // memo stores only that customer's key.
                Customer customer = FindCustomer(company, context.GetInput("customerid"));
                if (customer != null)
                {
                    entity.CustomerReference = customer.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "customerid"));
                }
            }

            //Salesinvoice
            if (context.GetInput("salesinvoicenumber") != null)
            {
                // Only a null input is skipped; an empty string is still passed to
                // FindSalesInvoice, and a lookup that returns null throws.
                SalesInvoice invoice = FindSalesInvoice(company, context.GetInput("salesinvoicenumber"));
                if (invoice != null)
                {
                    if (invoice.ApplyToSalesOrderLines.Count > 0)
                    {
                        // Each sales order line of the invoice is added to the memo in the
                        // invoice's order; an invoice with no such lines adds nothing and raises
                        // no error.
                        foreach (SalesInvoiceSalesOrderLine invoicelienitem in invoice.ApplyToSalesOrderLines)
                        {
                            entity.AddSalesInvoiceLine(invoicelienitem);
                        }
                    }
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "salesinvoicenumber"));
                }
            }

            //customer note
            if (context.GetInput("customernote") != null)
            {
                entity.CustomerNote = context.GetInput("customernote");
            }

            //customer purchase order number
            if (context.GetInput("customerpurchaseordernumber") != null)
            {
                entity.CustomerPurchaseOrderNumber = context.GetInput("customerpurchaseordernumber");
            }

            //date due
            if (context.GetInput("datedue") != null)
            {
                try
                {
                    // DateDue is nullable, so the parsed date is wrapped; when the input is absent
                    // DateDue is never touched.
                    entity.DateDue = new System.DateTime?(ParseDate(context.GetInput("datedue")));
                }
                catch (ParseException exc)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "datedue", exc.Message));
                }
            }

            //discount amount
            if (context.GetInput("discountamount") != null)
            {
                try
                {
                    // Free-text amounts go through ParseDecimal; a value such as "12.50" sets
                    // 12.50, and text that ParseDecimal rejects becomes an AdapterException for
                    // discountamount.
                    entity.DiscountAmount = ParseDecimal(context.GetInput("discountamount"));
                }
                catch (ParseException exc)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "discountamount", exc.Message));
                }
            }

            //freight amount
            if (context.GetInput("freightamount") != null)
            {
                try
                {
                    entity.FreightAmount = ParseDecimal(context.GetInput("freightamount"));
                }
                catch (ParseException exc)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "freightamount", exc.Message));
                }
            }

            //internal note

            if (context.GetInput("internalnote") != null)
            {
                entity.InternalNote = context.GetInput("internalnote");
            }

            //printcustomernoteafterlineitems
            if (context.GetInput("printcustomernoteafterlineitems") != null)
            {
                // The text is handed to ParseBoolean with false as the second argument, and that
                // result is assigned directly, with no ParseException handling as the other parsed
                // fields have.
                entity.PrintCustomerNoteAfterLineItems = ParseBoolean(context.GetInput("printcustomernoteafterlineitems"), false);
            }

            //return authorization
            if (context.GetInput("returnauthorization") != null)
            {
                entity.ReturnAuthorization = context.GetInput("returnauthorization");
            }

            //Salesrepresentativeid Id
            if (!string.IsNullOrEmpty(context.GetInput("salesrepresentativeid")))
            {
                // The sales representative is looked up as an Employee; only its key is stored on
                // the memo.
                Employee employee = FindEmployee(company, context.GetInput("salesrepresentativeid"));
                if (employee != null)
                {
                    entity.SalesRepresentativeReference = employee.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "salesrepresentativeid"));
                }
            }

            //Salestaxcode Id
            if (!string.IsNullOrEmpty(context.GetInput("salestaxcodeid")))
            {
                SalesTaxCode salestaxCode = FindSalesTaxCode(company, context.GetInput("salestaxcodeid"));
                if (salestaxCode != null)
                {
                    entity.SalesTaxCodeReference = salestaxCode.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "salestaxcodeid"));
                }
            }

            //statement note

            if (context.GetInput("statementnote") != null)
            {
                entity.StatementNote = context.GetInput("statementnote");
            }

            //termdescription
            if (context.GetInput("termsdescription") != null)
            {
                entity.TermsDescription = context.GetInput("termsdescription");
            }

            // Empty row collection that PopulateRows fills from the aggregate text below.
            ItemRowCollection srStringArray = context.CreateItemRows();
            // Read with the key "ItemAggregate", while the descriptor advertises the input as
            // 'itemaggregate'.
            string content = context.GetInput("ItemAggregate");

            try
            {
                // Parses the aggregate text into keyed columns of values, each column holding one
                // value per line item.
                PopulateRows(content, srStringArray);
            }
        
            catch (System.Exception)
            {
                // Any failure while parsing is replaced by this single message, so the original
                // exception type and text are not passed on.
                throw new AdapterException("Your input ItemAggregate was wrong, please check your input.");
            }



            // Collects every column key that matches item*; columns such as inventoryitemid do not
            // match and so do not affect the line count.
            string[] srInvoiceItemIndices = srStringArray.FindKeys("item*");

            // The line count is the longest item* column: with three itemquantity values and two
            // itemdescription values, maxSRItemIndex ends at 3. With no matching columns it stays
            // 0 and the memo gets no sales lines.
            int maxSRItemIndex = 0;

            for (int j = 0; j < srInvoiceItemIndices.Length; ++j)
            {
                if (srStringArray.GetItemCount(srInvoiceItemIndices[j]) > maxSRItemIndex)
                {
                    maxSRItemIndex = srStringArray.GetItemCount(srInvoiceItemIndices[j]);
                }
            }

            // Each pass builds one sales line from index j of every column, so all values for the
            // same line must sit at the same position in their columns.
            for (int j = 0; j < maxSRItemIndex; ++j)
            {
                // The line is attached to the memo as soon as it is created, so a line is added
                // even if every field for this index comes back null or empty.
                CustomerCreditMemoSalesLine creditmemoItem = entity.AddSalesLine();

                //setting the item quantity
                if (!string.IsNullOrEmpty(srStringArray.GetValue("itemquantity", j)))
                {
                    try
                    {
                        // A quantity that fails to parse aborts the whole request; lines built
                        // earlier in the loop are discarded along with the unsaved memo.
                        creditmemoItem.Quantity = ParseDecimal(srStringArray.GetValue("itemquantity", j));
                    }
                    catch (ParseException exc)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "itemquantity", exc.Message));
                    }
                }

                //item description
                if (srStringArray.GetValue("itemdescription", j) != null)
                {
                    // Tested with != null, so an empty string does set an empty description,
                    // unlike the numeric fields, which skip empty values.
                    creditmemoItem.Description = srStringArray.GetValue("itemdescription", j);
                }

                // item unit price
                if (!string.IsNullOrEmpty(srStringArray.GetValue("itemunitprice", j)))
                {
                    try
                    {
                        creditmemoItem.UnitPrice = ParseDecimal(srStringArray.GetValue("itemunitprice", j));
                    }
                    catch (ParseException exc)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "itemunitprice", exc.Message));
                    }
                }

                //item sales tax type
                if (!string.IsNullOrEmpty(srStringArray.GetValue("itemtaxtype", j)))
                {
                    try
                    {
                        // The tax type is parsed as an integer and assigned as given; no range
                        // check is made here.
                        creditmemoItem.SalesTaxType = ParseInt(srStringArray.GetValue("itemtaxtype", j));
                    }
                    catch (ParseException exc)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "itemtaxtype", exc.Message));
                    }
                }

                //item amount
                if (!string.IsNullOrEmpty(srStringArray.GetValue("itemamount", j)))
                {
                    try
                    {
                        // Amount is set independently of Quantity and UnitPrice; this code does
                        // not compute it from them.
                        creditmemoItem.Amount = ParseDecimal(srStringArray.GetValue("itemamount", j));
                    }
                    catch (ParseException exc)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "itemamount", exc.Message));
                    }
                }


                //set the Job
                if (!string.IsNullOrEmpty(srStringArray.GetValue("itemjobid", j)))
                {
                    // Job IDs are resolved per line, so a row naming an unknown job fails the
                    // request even if every other line is valid.
                    Job job = FindJob(company, srStringArray.GetValue("itemjobid", j));
                    if (job != null)
                    {
                        creditmemoItem.JobReference = job.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "itemjobid"));
                    }
                }

                //set the inventory item reference
                if (!string.IsNullOrEmpty(srStringArray.GetValue("inventoryitemid", j)))
                {
                    // The inventory item ID is resolved to a key the same way; an empty value
                    // leaves the line without an item reference.
                    InventoryItem inventoryItem = FindInventoryItem(company, srStringArray.GetValue("inventoryitemid", j));
                    if (inventoryItem != null)
                    {
                        creditmemoItem.InventoryItemReference = inventoryItem.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "inventoryitemid"));
                    }
                }
            }




            // Single write to the company, made only after every field and line has been set
            // without error.
            entity.Save();




            // The saved memo is returned as a plain object for the base class to use.
            object result = entity;

            return result;
        }

        /// <summary>
        /// Loading is not part of this operation, so any path that asks for an existing entity
        /// fails with NotSupportedException.
        /// </summary>
        protected override object LoadEntity(Company company)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the saved memo's fields as outputs. Each reference is loaded from the company to
        /// report its ID, and an empty reference writes an empty string instead, so every output
        /// key is written whenever the source is a memo. The inherited SaveEntity runs last, after
        /// all memo-specific values are written.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Company company, Sage.Peachtree.API.Entity source)
        {
           
           
            // The as cast yields null for any other entity type, in which case nothing is written
            // and the base SaveEntity is not called.
            CustomerCreditMemo entity = source as CustomerCreditMemo;

            if (entity != null)
            {
                // The key is reported as the Guid's string form, the same form BuildKeyFilter
                // parses back with ParseGuid.
                WriteValue(context, "key", entity.Key.Guid.ToString());

                // Account ID and description are written together from one Load, so they always
                // come from the same account.
                if (!entity.AccountReference.IsEmpty)
                {
                    Account account = entity.AccountReference.Load(company);

                    WriteValue(context, "accountid", account.ID);
                    WriteValue(context, "accountdescription", account.Description);
                }
                else
                {
                    WriteValue(context, "accountid", "");
                    WriteValue(context, "accountdescription", "");
                }
                // WriteDecimal is used for amounts, so their text format is set by that helper and
                // not by ToString here.
                WriteDecimal(context, "amount", entity.Amount);
                WriteDate(context, "date", entity.Date);
                // Booleans are written with ToString, giving "True" or "False".
                WriteValue(context, "isposted", entity.IsPosted.ToString());
                WriteDate(context, "lastsavedat", entity.LastSavedAt);
                WriteValue(context, "referencenumber", entity.ReferenceNumber);
                WriteDecimal(context, "amountdue", entity.AmountDue);
                WriteValue(context, "customernote", entity.CustomerNote);
                WriteValue(context, "customerpurchaseordernumber", entity.CustomerPurchaseOrderNumber);
                if (!entity.CustomerReference.IsEmpty)
                {
                    Customer customer = entity.CustomerReference.Load(company);

                    WriteValue(context, "customerid", customer.ID);
                    WriteValue(context, "customername", customer.Name);
                }
                else
                {
                    WriteValue(context, "customerid", "");
                    WriteValue(context, "customername", "");
                }
                // A memo with no due date writes an empty string instead of passing a missing
                // value to WriteDate.
                if (entity.DateDue != null)
                {
                    WriteDate(context, "datedue", entity.DateDue.Value);
                }
                else 
                {
                    WriteValue(context, "datedue", "");
                }
                WriteDecimal(context, "discountamount", entity.DiscountAmount);
                // FreightAccountReference is never set from the inputs in ProcessCompany, so this
                // reports whatever the saved memo holds.
                if (!entity.FreightAccountReference.IsEmpty)
                {
                    WriteValue(context, "freightaccountid", entity.FreightAccountReference.Load(company).ID);
                }
                else
                {
                    WriteValue(context, "freightaccountid", "");
                }
                WriteDecimal(context, "freightamount", entity.FreightAmount);
                WriteValue(context, "internalnote", entity.InternalNote);
                WriteValue(context, "isdeleteallowed", entity.IsDeleteAllowed.ToString());
                WriteValue(context, "issaveallowed", entity.IsSaveAllowed.ToString());
                WriteValue(context, "printcustomernoteafterlineitems", entity.PrintCustomerNoteAfterLineItems.ToString());
                // Counts of the memo's ApplyToSalesLines and ApplyToInvoiceLines collections,
                // written as integers.
                WriteInt(context, "salesitemcount", entity.ApplyToSalesLines.Count);
                WriteInt(context, "invoiceitemcount", entity.ApplyToInvoiceLines.Count);
                WriteValue(context, "returnauthorization", entity.ReturnAuthorization);
                if (!entity.SalesRepresentativeReference.IsEmpty)
                {
                    Employee employee = entity.SalesRepresentativeReference.Load(company);
                    WriteValue(context, "salesrepresentativeid", employee.ID);
                }
                else
                {
                    WriteValue(context, "salesrepresentativeid", "");
                }
                WriteDecimal(context, "salestaxamount", entity.SalesTaxAmount);
                if (!entity.SalesTaxCodeReference.IsEmpty)
                {
                    WriteValue(context, "salestaxcodeid", entity.SalesTaxCodeReference.Load(company).ID);
                }
                else
                {
                    WriteValue(context, "salestaxcodeid", "");
                }
                WriteValue(context, "statementnote", entity.StatementNote);
                WriteValue(context, "termsdescription", entity.TermsDescription);


                // Called after the memo-specific values so any output the base class adds follows
                // them.
                base.SaveEntity(context, company, source);
            }
        }

        /// <summary>
        /// Returns "CustomerCreditMemo", taken from the type itself so it follows the Sage API
        /// class name.
        /// </summary>
        protected override string GetEntityTypeName()
        {
            string name = typeof(CustomerCreditMemo).Name;
            return name;
        }

        /// <summary>
        /// Builds an equality filter on CustomerCreditMemo.Key from the comparison's operand. The
        /// operand text is parsed by ParseGuid and wrapped in an EntityReference for the memo type,
        /// so it must be the Guid form that SaveEntity writes as "key".
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            FilterExpression result = FilterExpression.Equal(FilterExpression.Property("CustomerCreditMemo.Key"), FilterExpression.Constant(EntityReference.Create<CustomerCreditMemo>(ParseGuid(expression.Operand.Value))));
            return result;
        }

        #endregion


    }
}
