/*
 * Updates a Sage 50 sales invoice chosen by its key and then reports the saved invoice together
 * with its lines. BuildInfoXml declares the inputs and outputs. RunTask hands control to the
 * SageOperation base, and the overrides supply the SalesInvoice list, the key filter, the changes
 * made before saving and the output writing. OnBeforeSave copies request values onto the invoice,
 * can add one sales line, and saves. SaveEntity then writes one set of outputs per line, combining
 * that line's values with WriteInvoiceFields. The two methods share addedLineKey, which
 * OnBeforeSave must set before SaveEntity runs for output to be narrowed to the new line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    /// <summary>
    /// Implements IOperation through BuildInfoXml and RunTask, and overrides SageOperation hooks to
    /// load, filter, modify and report SalesInvoice entities. The Find*, Parse*, Write*,
    /// ReadAddressBasic and WriteAddressBasic helpers it relies on all come from SageOperation.
    /// </summary>
    internal class SalesInvoiceUpdate : SageOperation, IOperation
    {
        /// <summary>
        /// Guid text of the sales line created in OnBeforeSave, or null when no line has been
        /// added. SaveEntity compares each line's Key.Guid.ToString() against it. Both sides must
        /// therefore produce the Guid string the same way, or the new line would never match and
        /// the narrowed branch would write nothing.
        /// </summary>
        private string addedLineKey = null;

        public SalesInvoiceUpdate() {}
        private static string actionName = "addsalesinvoicelineitem";

        /// <summary>
        /// Builds the operation's descriptor as a single XML string. It holds the rsb:info element
        /// with the shared namespace, required and search inputs from SageOperation, then the
        /// invoice inputs, then the outputs that SaveEntity and WriteInvoiceFields write. The
        /// result is produced fresh on every call and depends on no instance state except
        /// GetEntityTypeName.
        /// </summary>
        public string BuildInfoXml() {
            StringBuilder builder = new StringBuilder();
            // The element opened here is closed only by the last Append. Every fragment in between
            // must be well-formed XML by itself, or the whole descriptor becomes invalid.
            builder.Append("<rsb:info                                                  desc='Updates a salesinvoice in Sage 50'>");
            builder.Append(SageOperation.namespaceDeclaration);
            builder.Append(SageOperation.requiredInputs);
            builder.Append(SageOperation.SearchCriteriaInputs(false));
            // This is the only input marked required. BuildFilterExpression turns its value into
            // the Key comparison that selects which invoice gets updated.
            builder.Append("<input name='salesinvoicekey'                              desc='The key of the salesinvoice.' required = 'true'/>");
            builder.Append("<input name='accountid'                                    desc='The account id of the transaction in the salesinvoice.' />");
            builder.Append("<input name='date'                                         desc='The date of the transaction in the salesinvoice.' />");
            builder.Append("<input name='referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            builder.Append("<input name='customernote'                                 desc='The customer note in the salesinvoice.' />");
            builder.Append("<input name='customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
            builder.Append("<input name='customerid'                                   desc='The customer id in the salesinvoice.' />");
            builder.Append("<input name='datedue'                                      desc='The datedue in the salesinvoice..' />");
            builder.Append("<input name='discountamount'                               desc='The discount amount in the salesinvoice.' />");
            builder.Append("<input name='discountdate'                                 desc='The discount date in the salesinvoice.' />");
            builder.Append("<input name='dropship'                                     desc='This property indicates whether dropship in the salesinvoice.' />");
            builder.Append("<input name='freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
            builder.Append("<input name='freightamount'                                desc='The freight amount in the salesinvoice.' />");
            builder.Append("<input name='internalnote'                                 desc='The internal note in the salesinvoice.' />");
            builder.Append("<input name='printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
            builder.Append("<input name='salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
            builder.Append("<input name='salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
            // Shipping address inputs come from the shared helper, called with the entity type
            // name. OnBeforeSave reads them back through ReadAddressBasic under the same
            // 'shipping' prefix, so the prefix has to stay the same on both sides.
            builder.Append(SageOperation.AddressInputsWithoutSalesTax("shipping", this.GetEntityTypeName(), false));
            builder.Append("<input name='shippingname'                                 desc='The shipping name in the salesinvoice.' />");
            builder.Append("<input name='shipvia'                                      desc='The ship method in the salesinvoice.' />");
            builder.Append("<input name='statementnote'                                desc='The statement note in the salesinvoice.' />");
            builder.Append("<input name='termsdescription'                             desc='The terms description in the salesinvoice.' />");
            // Per-line inputs follow. The line values that OnBeforeSave actually sets come from
            // ApplySalesLineInputs, which runs only when a new sales line is added.
            builder.Append("<input name='itemaccountid#'                               desc='The account id of the line in the salesinvoice.' />");
            builder.Append("<input name='itemamount#'                                  desc='The amount of the line in the salesinvoice.' />");
            builder.Append("<input name='itemdescription#'                             desc='The description of the line in the salesinvoice.' />");
            builder.Append("<input name='iteminventoryitemid#'                         desc='The inventory item id of the line in the salesinvoice.' />");
            builder.Append("<input name='itemjobid#'                                   desc='The job id of the apply to salesorder line in the salesinvoice.' />");
            builder.Append("<input name='itemquantity#'                                desc='The quantity of the line in the salesinvoice.' />");
            builder.Append("<input name='itemtaxtype#'                                 desc='The tax type of the line in the salesinvoice.' />");
            builder.Append("<input name='itemunitprice#'                               desc='The unitprice of the line in the salesinvoice.' />");
            // The key output is composite: the invoice Guid, a '|', then the line Guid, exactly as
            // SaveEntity builds it. For example, invoice key G1 and line key G2 give 'G1|G2'.
            builder.Append("<output name='sage50:key'                                          desc='The primary key of the salesinvoicelineitem, and format salesinvoicekey|lineitemkey' />");
            builder.Append("<output name='sage50:salesinvoicekey'                              desc='The key of the salesinvoice but not salesinvoicelineitem.' />");
            builder.Append("<output name='sage50:accountid'                                    desc='The account id of the transaction in the salesinvoice.TBD.' />");
            builder.Append("<output name='sage50:accountdescription'                           desc='The account description of the transaction in the salesinvoice.' />");
            builder.Append("<output name='sage50:amount'                                       desc='The amount of the transaction in the salesinvoice.' />");
            builder.Append("<output name='sage50:date'                                         desc='The date of the transaction in the salesinvoice.' />");
            builder.Append("<output name='sage50:isposted'                                     desc='This property indicates whether the transaction is posted in the salesinvoice.' />");
            builder.Append("<output name='sage50:lastsavedat'                                  desc='The last save date of the transcation in the salesinvoice.' />");
            builder.Append("<output name='sage50:referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            // Outputs ending in '#' are the per-line values that SaveEntity writes for each
            // reported line. itemsorderreferencenumber# is written only in the sales order line
            // branch.
            builder.Append("<output name='sage50:lineitemkey#'                                 desc='The key of the line in the salesinvoice, the lineitem may be salesline or salesorderline.' />");
            builder.Append("<output name='sage50:itemaccountid#'                               desc='The account id of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemamount#'                                  desc='The amount of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemdescription#'                             desc='The description of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemisused#'                                  desc='Whether the line is used in the salesinvoice.' />");
            builder.Append("<output name='sage50:iteminventoryitemid#'                         desc='The inventory item id of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemjobid#'                                   desc='The job id of the apply to salesorder line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemquantity#'                                desc='The quantity of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemsorderreferencenumber#'                   desc='The salesorder referencenumber of the line in the salesinvoice, only used in salesorderlineitem.' />");
            builder.Append("<output name='sage50:itemtaxtype#'                                 desc='The tax type of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemunitprice#'                               desc='The unitprice of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:customernote'                                 desc='The customer note in the salesinvoice.' />");
            builder.Append("<output name='sage50:customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
            builder.Append("<output name='sage50:customerid'                                   desc='The customer id in the salesinvoice.' />");
            builder.Append("<output name='sage50:customername'                                 desc='The customer name in the salesinvoice.' />");
            builder.Append("<output name='sage50:datedue'                                      desc='The datedue in the salesinvoice. TBD.' />");
            builder.Append("<output name='sage50:discountamount'                               desc='The discount amount in the salesinvoice.' />");
            builder.Append("<output name='sage50:discountdate'                                 desc='The discount date in the salesinvoice.' />");
            builder.Append("<output name='sage50:dropship'                                     desc='This property indicates whether dropship in the salesinvoice. TBD.' />");
            builder.Append("<output name='sage50:freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
            builder.Append("<output name='sage50:freightaccountdescription'                    desc='The freight account description in the salesinvoice.' />");
            builder.Append("<output name='sage50:freightamount'                                desc='The freight amount in the salesinvoice.' />");
            builder.Append("<output name='sage50:internalnote'                                 desc='The internal note in the salesinvoice.' />");
            builder.Append("<output name='sage50:isdeleteallowed'                              desc='This property indicates whether allowed delete in the salesinvoice. TBD.' />");
            builder.Append("<output name='sage50:issaveallowed'                                desc='This property indicates whether allowed save in the salesinvoice.' />");
            builder.Append("<output name='sage50:printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
            builder.Append("<output name='sage50:salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
            builder.Append("<output name='sage50:salesrepresentativename'                      desc='The sales represent name in the salesinvoice.' />");
            builder.Append("<output name='sage50:salestaxamount'                               desc='The sales tax amount in the salesinvoice.' />");
            builder.Append("<output name='sage50:salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
            builder.Append("<output name='sage50:salestaxcodedescription'                      desc='The sales tax code description in the salesinvoice.' />");
            builder.Append("<output name='sage50:shippingaddress1'                             desc='The shipping address1 in the salesinvoice.' />");
            builder.Append("<output name='sage50:shippingaddress2'                             desc='The shipping address2 in the salesinvoice.' />");
            builder.Append("<output name='sage50:shippingcity'                                 desc='The shipping city in the salesinvoice.' />");
            builder.Append("<output name='sage50:shippingcountry'                              desc='The shipping country in the salesinvoice.' />");
            builder.Append("<output name='sage50:shippingstate'                                desc='The shipping state in the salesinvoice.' />");
            builder.Append("<output name='sage50:shippingzip'                                  desc='The shipping zip in the salesinvoice.' />");
            builder.Append("<output name='sage50:shippingname'                                 desc='The shipping name in the salesinvoice. TBD' />");
            builder.Append("<output name='sage50:shipvia'                                      desc='The ship method in the salesinvoice.' />");
            builder.Append("<output name='sage50:statementnote'                                desc='The statement note in the salesinvoice.' />");
            builder.Append("<output name='sage50:termsdescription'                             desc='The terms description in the salesinvoice.' />");
            // Billing outputs come from the shared helper with the 'sage50:' prefix.
            // WriteInvoiceFields fills them from the customer's BillToContact under the 'billing'
            // prefix.
            builder.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "billing", this.GetEntityTypeName()));
            builder.Append("<output name='sage50:billingname'                        desc='The customer billing name of the salesinvoice.' />");
            builder.Append("</rsb:info>");
            
            string result = builder.ToString();
            return result;
        }


        /// <summary>
        /// Delegates all work to the base RunWithEntity. The overrides below are the SageOperation
        /// hooks that supply this entity's loading, filtering, changes and output.
        /// </summary>
        public void RunTask(RequestContext context) {
            this.RunWithEntity(context);
        }

        /// <summary>
        /// Builds load modifiers from the context and passes them, with the company, to the base
        /// generic method ri, typed by SalesInvoice and SalesInvoiceList. Any results reach the
        /// caller through the Write* calls in SaveEntity, not through this return value.
        /// </summary>
        protected override object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company) {
            LoadModifiers modifiers = this.BuildLoadModifiers(context);
            this.ri< Sage.Peachtree.API.SalesInvoice, Sage.Peachtree.API.SalesInvoiceList>(context, company, modifiers);
            // result is never assigned, so this override always returns null.
            object result = null;
            return result;
        }

        /// <summary>
        /// Selects the invoice by key. When context.rc("salesinvoicekey") is non-null, a comparison
        /// of the Key property against that text is wrapped by BuildFilterFromCondition. When it is
        /// null, this method returns null instead of a filter.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression(RequestContext context)
        {
            string key = context.rc("salesinvoicekey");
            if (key != null) {
                // The left operand names the Key property and the right operand carries the raw
                // input text as a constant. No Guid parsing happens here, unlike in
                // BuildKeyFilter.
                ComparisonExpression condition = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property), "=", new FilterOperand(key, OperandKind.Constant));
                Sage.Peachtree.API.Collections.Generic.FilterExpression filter = this.BuildFilterFromCondition(condition);
                return filter;
            } else {
                return null;
            }
           
        }

        /// <summary>
        /// Applies the request's invoice fields to the loaded invoice and saves it. Each field is
        /// set only when context.rc returns a non-null value for it. ID inputs (account, customer,
        /// freight account, sales representative, tax code) are resolved to entity keys, and an
        /// unknown ID throws AdapterException built from fieldNotFoundMessage. Parse failures on
        /// dates and decimals are rethrown as AdapterException with invalidInputMessage and the
        /// field name. The first failure ends the method, so later fields are not applied and Save
        /// is not reached.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company company, Entity entity)
        {
            // The 'as' cast yields null for any other entity type. In that case none of the field
            // copies below run.
            Sage.Peachtree.API.SalesInvoice invoice = entity as Sage.Peachtree.API.SalesInvoice;
            if (invoice != null) {
                // ID lookups test IsNullOrEmpty, while the plain text fields test only for null.
                // An empty ID is therefore skipped instead of being looked up and reported as not
                // found.
                if (!string.IsNullOrEmpty(context.rc("accountid")))
                {
                    Sage.Peachtree.API.Account account = this.FindAccount(company, context.rc("accountid"));
                    if (account != null)
                    {
                        // Only the found account's Key is stored, so the invoice holds a reference
                        // to the account rather than its ID text.
                        invoice.AccountReference = account.Key;
                    }
                    else
                    {
                        // A non-empty ID that FindAccount cannot resolve stops the update here,
                        // before Save. The message names 'accountid'.
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage,"accountid"));
                    }
                }
                // Dates go through SageOperation.ParseDate. A ParseException becomes an
                // AdapterException whose message names 'date' and carries the parser's own
                // message.
                if (context.rc("date") != null)
                {
                    try
                    {
                        invoice.Date = SageOperation.ParseDate(context.rc("date")); ;
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "date", ex.Message));
                    }
                }
                // Text fields are assigned as given. An empty string is still non-null, so it
                // overwrites the stored value.
                if (context.rc("referencenumber") != null)
                {
                    invoice.ReferenceNumber = context.rc("referencenumber");
                }
                // string.Equals(string) is an ordinal, case-sensitive comparison, so only the
                // exact text 'salesinvoicesalesline' adds a line here. SaveEntity checks the same
                // value ignoring case.
                string tableName = context.rc("tablename");
                if (tableName.Equals("salesinvoicesalesline"))
                {
                    // AddSalesLine appends a new line to the invoice. Its key Guid is recorded
                    // first, so that SaveEntity can later pick this line out of ApplyToSalesLines
                    // and report it alone.
                    Sage.Peachtree.API.SalesInvoiceSalesLine line = invoice.AddSalesLine();
                    this.addedLineKey = line.Key.Guid.ToString();
                    // The line gets its amount, description, job, quantity, tax type, unit price
                    // and inventory item from the item inputs. Each of these can throw
                    // AdapterException on a bad or unknown value.
                    ApplySalesLineInputs(context, company, line);
                }
                if (context.rc("customernote") != null)
                {
                    invoice.CustomerNote = context.rc("customernote");
                }
                if (context.rc("customerpurchaseordernumber") != null)
                {
                    invoice.CustomerPurchaseOrderNumber = context.rc("customerpurchaseordernumber");
                }
                // The customer is resolved by ID like the account. The found customer's Key
                // becomes CustomerReference, and WriteInvoiceFields later loads that customer back
                // for the name and addresses.
                if (!string.IsNullOrEmpty(context.rc("customerid")))
                {
                    Sage.Peachtree.API.Customer customer = this.FindCustomer(company, context.rc("customerid"));
                    if (customer != null)
                    {
                        invoice.CustomerReference = customer.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "customerid"));
                    }
                }
                // Same parse-and-wrap pattern as 'date'. DateDue is nullable on the invoice, which
                // WriteInvoiceFields checks with HasValue.
                if (context.rc("datedue") != null)
                {
                    try
                    {
                        invoice.DateDue = SageOperation.ParseDate(context.rc("datedue")); ;
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "datedue", ex.Message));
                    }
                }
                if (context.rc("discountdate") != null)
                {
                    try
                    {
                        invoice.DiscountDate = SageOperation.ParseDate(context.rc("discountdate")); ;
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountdate", ex.Message));
                    }
                }
                // Booleans use ParseBoolean with false as the second argument. No ParseException
                // is caught here, so the helper's handling of unrecognised text is what the caller
                // sees.
                if (context.rc("dropship") != null)
                {
                    invoice.DropShip = SageOperation.ParseBoolean(context.rc("dropship"), false);
                }
                // The freight account uses the same FindAccount lookup as accountid but sets
                // FreightAccountReference. Its error names 'freightaccountid'.
                if (!string.IsNullOrEmpty(context.rc("freightaccountid")))
                {
                    Sage.Peachtree.API.Account account = this.FindAccount(company, context.rc("freightaccountid"));
                    if (account != null)
                    {
                        invoice.FreightAccountReference = account.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "freightaccountid"));
                    }
                }
                // Decimal inputs go through ParseDecimal. Text it rejects becomes an
                // AdapterException naming freightamount, and the invoice is left unsaved.
                if (context.rc("freightamount") != null)
                {
                    try
                    {
                        invoice.FreightAmount = SageOperation.ParseDecimal(context.rc("freightamount"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "freightamount", ex.Message));
                    }
                }
                if (context.rc("internalnote") != null)
                {
                    invoice.InternalNote = context.rc("internalnote");
                }
                if (context.rc("printcustomernoteafterlineitems") != null)
                {
                    invoice.PrintCustomerNoteAfterLineItems = SageOperation.ParseBoolean(context.rc("printcustomernoteafterlineitems"), false);
                }
                // The sales representative is looked up as an employee, and that employee's Key
                // becomes SalesRepresentativeReference.
                if (!string.IsNullOrEmpty(context.rc("salesrepresentativeid")))
                {
                    Sage.Peachtree.API.Employee employee = this.FindEmployee(company, context.rc("salesrepresentativeid"));
                    if (employee != null)
                    {
                        invoice.SalesRepresentativeReference = employee.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "salesrepresentativeid"));
                    }
                }
                // The tax code is resolved through FindSalesTaxCode. An unknown code stops the
                // update with a message naming 'salestaxcodeid'.
                if (!string.IsNullOrEmpty(context.rc("salestaxcodeid")))
                {
                    Sage.Peachtree.API.SalesTaxCode taxCode = this.FindSalesTaxCode(company, context.rc("salestaxcodeid"));
                    if (taxCode != null)
                    {
                        invoice.SalesTaxCodeReference = taxCode.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "salestaxcodeid"));
                    }
                }
                // Shipping address parts are read into ShipToAddress.Address by the shared
                // ReadAddressBasic under the 'shipping' prefix. Unlike the fields around it, this
                // call runs without a null check at this level.
                this.ReadAddressBasic(context, invoice.ShipToAddress.Address, "shipping");
                // The ship-to name belongs to ShipToAddress itself, not to its Address, so it is
                // set separately from the address parts.
                if (context.rc("shippingname") != null)
                {
                    invoice.ShipToAddress.Name = context.rc("shippingname");
                }
                if (context.rc("shipvia") != null)
                {
                    invoice.ShipVia = context.rc("shipvia");
                }
                if (context.rc("statementnote") != null)
                {
                    invoice.StatementNote = context.rc("statementnote");
                }
                if (context.rc("termsdescription") != null)
                {
                    invoice.TermsDescription = context.rc("termsdescription");
                }
                // The discount amount is applied last among the invoice fields and follows the
                // same decimal parse-and-wrap rule as freightamount.
                if (context.rc("discountamount") != null)
                {
                    try
                    {
                        invoice.DiscountAmount = SageOperation.ParseDecimal(context.rc("discountamount")); ;
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountamount", ex.Message));
                    }
                }
            }
            // Save persists the invoice, including any line added above, before the base hook
            // runs. An exception from any earlier step skips both Save and the base call.
            invoice.Save();
            // The base OnBeforeSave runs only after this invoice has been saved.
            base.OnBeforeSave(context, company, entity);
        }

        /// <summary>
        /// Returns the company's full sales invoice list from SalesInvoiceFactory, typed as object
        /// for the base class. No filter is applied in this method.
        /// </summary>
        protected override object LoadEntity(Sage.Peachtree.API.Company company) {
            object list = company.Factories.SalesInvoiceFactory.List();
            return list;
        }

        /// <summary>
        /// Writes one set of outputs per reported line. For tablename 'salesinvoicesalesline' (in
        /// any case) it walks ApplyToSalesLines, and otherwise ApplyToSalesOrderLines. When
        /// addedLineKey is set, only the line whose Guid matches is written; when it is null, every
        /// line is written. Each set carries the line fields plus all invoice fields from
        /// WriteInvoiceFields, followed by one base.SaveEntity call.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Entity entity)
        {
            Sage.Peachtree.API.SalesInvoice invoice = entity as Sage.Peachtree.API.SalesInvoice;
            if (invoice != null) {
                string tableName = context.rc("tablename");
                // The static string.Equals with CurrentCultureIgnoreCase accepts a null tablename.
                // A null value simply fails the match and falls to the sales order line branch.
                if (string.Equals(tableName, "salesinvoicesalesline", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A non-null key means OnBeforeSave added a sales line, so output is narrowed
                    // to that line.
                    if (this.addedLineKey != null)
                    {
                        foreach (Sage.Peachtree.API.SalesInvoiceSalesLine line in invoice.ApplyToSalesLines)
                        {
                            // Matching compares Guid strings built with the same ToString() call
                            // that OnBeforeSave used when storing the key.
                            if (this.addedLineKey.Equals(line.Key.Guid.ToString()))
                            {
                                // The composite key is the invoice Guid, a '|', then the line
                                // Guid. For example, invoice G1 and line G2 produce 'G1|G2',
                                // matching the sage50:key description in BuildInfoXml.
                                this.WriteValue(context, "key", invoice.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                                this.WriteValue(context, "lineitemkey#", line.Key.Guid.ToString());
                                // An empty reference is written as '' instead of being loaded.
                                // Every written line therefore carries the same set of outputs
                                // whether or not it has an account.
                                if (!line.AccountReference.IsEmpty)
                                {
                                    this.WriteValue(context, "itemaccountid#", line.AccountReference.Load(company).ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemaccountid#", "");
                                }
                                this.WriteDecimal(context, "itemamount#", line.Amount);
                                this.WriteValue(context, "itemdescription#", line.Description);
                                // bool.ToString gives 'True' or 'False' for itemisused#.
                                this.WriteValue(context, "itemisused#", line.IsUsed.ToString());
                                // The loaded reference is cast with 'as' to InventoryItem before
                                // its ID is read.
                                if (!line.InventoryItemReference.IsEmpty)
                                {
                                    Sage.Peachtree.API.InventoryItem item = line.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
                                    this.WriteValue(context, "iteminventoryitemid#", item.ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "iteminventoryitemid#", "");
                                }
                                if (!line.JobReference.IsEmpty)
                                {
                                    this.WriteValue(context, "itemjobid#", line.JobReference.Load(company).ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemjobid#", "");
                                }
                                this.WriteValue(context, "itemquantity#", line.Quantity.ToString());
                                // SalesTaxType goes out through WriteInt, mirroring the ParseInt
                                // used when it is set from input.
                                this.WriteInt(context, "itemtaxtype#", line.SalesTaxType);
                                this.WriteDecimal(context, "itemunitprice#", line.UnitPrice);
                                // Invoice-level fields are repeated for every written line, so
                                // each line's outputs are complete on their own.
                                this.WriteInvoiceFields(context, company, invoice);
                                // base.SaveEntity runs once per written line, after that line's
                                // values and the invoice values have been written.
                                base.SaveEntity(context, company, entity);
                            }
                        }
                    }
                    else
                    {
                        // No line was added, so every existing sales line is reported, each with
                        // the same invoice fields. An invoice with no sales lines writes nothing
                        // and never reaches base.SaveEntity.
                        foreach (Sage.Peachtree.API.SalesInvoiceSalesLine line in invoice.ApplyToSalesLines)
                        {
                            this.WriteValue(context, "key", invoice.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                            this.WriteValue(context, "lineitemkey#", line.Key.Guid.ToString());
                            if (!line.AccountReference.IsEmpty)
                            {
                                this.WriteValue(context, "itemaccountid#", line.AccountReference.Load(company).ID);
                            }
                            else
                            {
                                this.WriteValue(context, "itemaccountid#", "");
                            }
                            this.WriteDecimal(context, "itemamount#", line.Amount);
                            this.WriteValue(context, "itemdescription#", line.Description);
                            this.WriteValue(context, "itemisused#", line.IsUsed.ToString());
                            if (!line.InventoryItemReference.IsEmpty)
                            {
                                Sage.Peachtree.API.InventoryItem item = line.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
                                this.WriteValue(context, "iteminventoryitemid#", item.ID);
                            }
                            else
                            {
                                this.WriteValue(context, "iteminventoryitemid#", "");
                            }
                            if (!line.JobReference.IsEmpty)
                            {
                                this.WriteValue(context, "itemjobid#", line.JobReference.Load(company).ID);
                            }
                            else
                            {
                                this.WriteValue(context, "itemjobid#", "");
                            }
                            this.WriteValue(context, "itemquantity#", line.Quantity.ToString());
                            this.WriteInt(context, "itemtaxtype#", line.SalesTaxType);
                            this.WriteDecimal(context, "itemunitprice#", line.UnitPrice);
                            this.WriteInvoiceFields(context, company, invoice);
                            base.SaveEntity(context, company, entity);
                        }
                    }
                }
                else
                {
                    // Any other tablename, including null, reports the sales order lines applied
                    // to the invoice, with the same narrowing rule on addedLineKey.
                    if (this.addedLineKey != null)
                    {
                        foreach (Sage.Peachtree.API.SalesInvoiceSalesOrderLine line in invoice.ApplyToSalesOrderLines)
                        {
                            // Only the line whose Guid text equals addedLineKey is written. Lines
                            // that do not match produce no output and no base.SaveEntity call.
                            if (this.addedLineKey.Equals(line.Key.Guid.ToString()))
                            {
                                this.WriteValue(context, "key", invoice.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                                this.WriteValue(context, "lineitemkey#", line.Key.Guid.ToString());
                                if (!line.AccountReference.IsEmpty)
                                {
                                    this.WriteValue(context, "itemaccountid#", line.AccountReference.Load(company).ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemaccountid#", "");
                                }
                                this.WriteDecimal(context, "itemamount#", line.Amount);
                                this.WriteValue(context, "itemdescription#", line.Description);
                                this.WriteValue(context, "itemisused#", line.IsUsed.ToString());
                                if (!line.InventoryItemReference.IsEmpty)
                                {
                                    Sage.Peachtree.API.InventoryItem item = line.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
                                    this.WriteValue(context, "iteminventoryitemid#", item.ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "iteminventoryitemid#", "");
                                }
                                if (!line.JobReference.IsEmpty)
                                {
                                    this.WriteValue(context, "itemjobid#", line.JobReference.Load(company).ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemjobid#", "");
                                }
                                this.WriteDecimal(context, "itemquantity#", line.Quantity);
                                // The sales order reference number takes two loads: first the
                                // applied sales order line, then its parent transaction. If either
                                // reference is empty, '' is written instead.
                                if (!line.SalesOrderLineReference.IsEmpty)
                                {
                                    // The order line is loaded only to reach
                                    // ParentTransactionReference. Its own fields are not written.
                                    Sage.Peachtree.API.SalesOrderLine orderLine = line.SalesOrderLineReference.Load(company);
                                    if (!orderLine.ParentTransactionReference.IsEmpty)
                                    {
                                        this.WriteValue(context, "itemsorderreferencenumber#", orderLine.ParentTransactionReference.Load(company).ReferenceNumber);
                                    }
                                    else
                                    {
                                        this.WriteValue(context, "itemsorderreferencenumber#", "");
                                    }
                                }
                                else
                                {
                                    this.WriteValue(context, "itemsorderreferencenumber#", "");
                                }
                                this.WriteInt(context, "itemtaxtype#", line.SalesTaxType);
                                this.WriteDecimal(context, "itemunitprice#", line.UnitPrice);
                                this.WriteInvoiceFields(context, company, invoice);
                                base.SaveEntity(context, company, entity);
                            }
                        }
                    }
                    else
                    {
                        // With no added key, every sales order line applied to the invoice is
                        // reported, each followed by its own base.SaveEntity call.
                        foreach (Sage.Peachtree.API.SalesInvoiceSalesOrderLine line in invoice.ApplyToSalesOrderLines)
                        {
                            this.WriteValue(context, "key", invoice.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                            this.WriteValue(context, "lineitemkey#", line.Key.Guid.ToString());
                            if (!line.AccountReference.IsEmpty)
                            {
                                this.WriteValue(context, "itemaccountid#", line.AccountReference.Load(company).ID);
                            }
                            else
                            {
                                this.WriteValue(context, "itemaccountid#", "");
                            }
                            this.WriteDecimal(context, "itemamount#", line.Amount);
                            this.WriteValue(context, "itemdescription#", line.Description);
                            this.WriteValue(context, "itemisused#", line.IsUsed.ToString());
                            if (!line.InventoryItemReference.IsEmpty)
                            {
                                Sage.Peachtree.API.InventoryItem item = line.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
                                this.WriteValue(context, "iteminventoryitemid#", item.ID);
                            }
                            else
                            {
                                this.WriteValue(context, "iteminventoryitemid#", "");
                            }
                            if (!line.JobReference.IsEmpty)
                            {
                                this.WriteValue(context, "itemjobid#", line.JobReference.Load(company).ID);
                            }
                            else
                            {
                                this.WriteValue(context, "itemjobid#", "");
                            }
                            this.WriteDecimal(context, "itemquantity#", line.Quantity);
                            // Same two-step lookup of the order's reference number as in the
                            // narrowed branch above.
                            if (!line.SalesOrderLineReference.IsEmpty)
                            {
                                Sage.Peachtree.API.SalesOrderLine orderLine = line.SalesOrderLineReference.Load(company);
                                if (!orderLine.ParentTransactionReference.IsEmpty)
                                {
                                    this.WriteValue(context, "itemsorderreferencenumber#", orderLine.ParentTransactionReference.Load(company).ReferenceNumber);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemsorderreferencenumber#", "");
                                }
                            }
                            else
                            {
                                this.WriteValue(context, "itemsorderreferencenumber#", "");
                            }
                            this.WriteInt(context, "itemtaxtype#", line.SalesTaxType);
                            this.WriteDecimal(context, "itemunitprice#", line.UnitPrice);
                            this.WriteInvoiceFields(context, company, invoice);
                            base.SaveEntity(context, company, entity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the CLR type name of SalesInvoice, which is 'SalesInvoice'. BuildInfoXml passes
        /// it to the shared address input and output helpers.
        /// </summary>
        protected override string GetEntityTypeName() {
            string name = typeof(Sage.Peachtree.API.SalesInvoice).Name;
            return name;
        }

        /// <summary>
        /// Builds an equality filter on the SalesInvoice.Key property. The constant is an
        /// EntityReference created for SalesInvoice from the Guid that ParseGuid returns for
        /// condition.agl.agy, so the comparison uses a typed reference rather than raw text.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression condition) {
            Sage.Peachtree.API.Collections.Generic.FilterExpression filter = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(
                              Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("SalesInvoice.Key"),
                              Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.SalesInvoice>(this.ParseGuid(condition.agl.agy))));
            return filter;
        }

        /// <summary>
        /// Copies item inputs onto a newly added sales line using the same rules as OnBeforeSave.
        /// Values are set only when context.rc returns non-null, job and inventory IDs are resolved
        /// to keys only when non-empty, and parse failures or unknown IDs throw AdapterException
        /// naming the item field.
        /// </summary>
        private void ApplySalesLineInputs(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.SalesInvoiceSalesLine line) {
            // Amount and unit price are parsed separately. Nothing here derives one from the other
            // or from the quantity.
            if (context.rc("itemamount") != null)
            {
                try
                {
                    line.Amount = SageOperation.ParseDecimal(context.rc("itemamount"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemamount", ex.Message));
                }
            }
            if (context.rc("itemdescription") != null)
            {
                line.Description = context.rc("itemdescription");
            }
            // The job is resolved by ID through FindJob, and only its Key is stored on the line.
            if (!string.IsNullOrEmpty(context.rc("itemjobid")))
            {
                Sage.Peachtree.API.Job job = this.FindJob(company, context.rc("itemjobid"));
                if (job != null)
                {
                    line.JobReference = job.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "itemjobid"));
                }

            }
            if (context.rc("itemquantity") != null)
            {
                try
                {
                    line.Quantity = SageOperation.ParseDecimal(context.rc("itemquantity"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemquantity", ex.Message));
                }
            }
            // The tax type is parsed as an int and stored directly in SalesTaxType. Which numbers
            // are valid is not checked here.
            if (context.rc("itemtaxtype") != null)
            {
                try
                {
                    line.SalesTaxType = SageOperation.ParseInt(context.rc("itemtaxtype"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemtaxtype", ex.Message));
                }

            }
            if (context.rc("itemunitprice") != null)
            {
                try
                {
                    line.UnitPrice = SageOperation.ParseDecimal(context.rc("itemunitprice"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemunitprice", ex.Message));
                }
            }
            // The inventory item is applied last, after amount, description, job, quantity, tax
            // type and unit price.
            if (!string.IsNullOrEmpty(context.rc("iteminventoryitemid")))
            {
                Sage.Peachtree.API.InventoryItem item = this.FindInventoryItem(company, context.rc("iteminventoryitemid"));
                if (item != null)
                {
                    line.InventoryItemReference = item.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "iteminventoryitemid"));
                }
                
            }
        }

        /// <summary>
        /// Writes every invoice-level output for the current line. Scalar fields are written
        /// directly. Referenced entities (account, customer, freight account, sales representative,
        /// tax code) are loaded and written as ID plus description or name, or as '' pairs when the
        /// reference is empty. Nullable dates are written as '' when unset.
        /// </summary>
        private void WriteInvoiceFields(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.SalesInvoice invoice) {

                // Written as plain Guid text, without the line part that 'key' carries.
                this.WriteValue(context, "salesinvoicekey", invoice.Key.Guid.ToString());
                // Loading happens only for a non-empty reference. Both the ID and the description
                // come from one Load call.
                if (!invoice.AccountReference.IsEmpty)
                {
                    Sage.Peachtree.API.Account account = invoice.AccountReference.Load(company);
                    this.WriteValue(context, "accountid", account.ID);
                    this.WriteValue(context, "accountdescription", account.Description);
                }
                else
                {
                    this.WriteValue(context, "accountid", "");
                    this.WriteValue(context, "accountdescription", "");
                }
                // Amount comes from the invoice as it stands after Save; nothing here computes it.
                this.WriteDecimal(context, "amount", invoice.Amount);
                this.WriteDate(context, "date", invoice.Date);
                this.WriteValue(context, "isposted", invoice.IsPosted.ToString());
                this.WriteDate(context, "lastsavedat", invoice.LastSavedAt);
                this.WriteValue(context, "referencenumber", invoice.ReferenceNumber);
                this.WriteValue(context, "customernote", invoice.CustomerNote);
                this.WriteValue(context, "customerpurchaseordernumber", invoice.CustomerPurchaseOrderNumber);
                if (!invoice.CustomerReference.IsEmpty)
                {
                    Sage.Peachtree.API.Customer customer = invoice.CustomerReference.Load(company);
                    this.WriteValue(context, "customerid", customer.ID);
                    this.WriteValue(context, "customername", customer.Name);

                    // Shipping falls back to the customer's ShipToContact when the invoice's own
                    // ship-to is blank according to IsAddressEmpty. Otherwise the invoice's
                    // ShipToAddress is written as is, so a partly filled invoice address is
                    // reported without merging in customer parts.
                    if (IsAddressEmpty(invoice.ShipToAddress))
                    {
                        this.WriteAddressBasic(context, customer.ShipToContact.Address, "shipping");
                        this.WriteValue(context, "shippingname", customer.ShipToContact.Name);
                    }
                    else
                    {
                        this.WriteAddressBasic(context, invoice.ShipToAddress.Address, "shipping");
                        this.WriteValue(context, "shippingname", invoice.ShipToAddress.Name);
                    }
                    // Billing always comes from the customer's BillToContact; no billing address
                    // is read from the invoice here.
                    this.WriteAddressBasic(context, customer.BillToContact.Address, "billing");
                    this.WriteValue(context, "billingname", customer.BillToContact.Name);
                }
                else
                {
                    // Without a customer, the empty values are written under the
                    // 'customershipping' and 'customerbilling' prefixes and the
                    // customershippingtoname and customerbillingtoname names, not under
                    // 'shipping', 'billing', shippingname or billingname.
                    this.WriteValue(context, "customerid", "");
                    this.WriteValue(context, "customername", "");
                    this.WriteEmptyAddress(context, "customershipping");
                    this.WriteValue(context, "customershippingtoname", "");
                    this.WriteEmptyAddress(context, "customerbilling");
                    this.WriteValue(context, "customerbillingtoname", "");
                }
                // When HasValue is false, '' is written, so datedue is present in the output
                // either way.
                if (invoice.DateDue.HasValue)
                {
                    this.WriteDate(context, "datedue", invoice.DateDue.Value);
                }
                else
                {
                    this.WriteValue(context, "datedue", "");
                }
                this.WriteDecimal(context, "discountamount", invoice.DiscountAmount);
                if (invoice.DiscountDate.HasValue)
                {
                    this.WriteDate(context, "discountdate", invoice.DiscountDate.Value);
                }
                else
                {
                    this.WriteValue(context, "discountdate", "");
                }
                // DropShip is written with bool.ToString, giving 'True' or 'False'.
                this.WriteValue(context, "dropship", invoice.DropShip.ToString());
                if (!invoice.FreightAccountReference.IsEmpty)
                {
                    Sage.Peachtree.API.Account account = invoice.FreightAccountReference.Load(company);
                    this.WriteValue(context, "freightaccountid", account.ID);
                    this.WriteValue(context, "freightaccountdescription", account.Description);
                }
                else
                {
                    this.WriteValue(context, "freightaccountid", "");
                    this.WriteValue(context, "freightaccountdescription", "");
                }
                this.WriteDecimal(context, "freightamount", invoice.FreightAmount);
                this.WriteValue(context, "internalnote", invoice.InternalNote);
                this.WriteValue(context, "isdeleteallowed", invoice.IsDeleteAllowed.ToString());
                this.WriteValue(context, "issaveallowed", invoice.IsSaveAllowed.ToString());
                this.WriteValue(context, "printcustomernoteafterlineitems", invoice.PrintCustomerNoteAfterLineItems.ToString());
                // The sales representative is an Employee, so the output carries the employee's ID
                // and Name.
                if (!invoice.SalesRepresentativeReference.IsEmpty)
                {
                    Sage.Peachtree.API.Employee employee = invoice.SalesRepresentativeReference.Load(company);
                    this.WriteValue(context, "salesrepresentativeid", employee.ID);
                    this.WriteValue(context, "salesrepresentativename", employee.Name);
                }
                else
                {
                    this.WriteValue(context, "salesrepresentativeid", "");
                    this.WriteValue(context, "salesrepresentativename", "");
                }
                // The sales tax amount is written as a decimal whether or not a tax code is set.
                this.WriteDecimal(context, "salestaxamount", invoice.SalesTaxAmount);
                if (!invoice.SalesTaxCodeReference.IsEmpty)
                {
                    Sage.Peachtree.API.SalesTaxCode taxCode = invoice.SalesTaxCodeReference.Load(company);
                    this.WriteValue(context, "salestaxcodeid", taxCode.ID);
                    this.WriteValue(context, "salestaxcodedescription", taxCode.Description);
                }
                else
                {
                    this.WriteValue(context, "salestaxcodeid", "");
                    this.WriteValue(context, "salestaxcodedescription", "");
                }
                // The last text fields are passed to WriteValue as stored, with no '' substitution
                // of the kind used for empty references.
                this.WriteValue(context, "shipvia", invoice.ShipVia);
                this.WriteValue(context, "statementnote", invoice.StatementNote);
                this.WriteValue(context, "termsdescription", invoice.TermsDescription);
                
        }

        /// <summary>
        /// Returns true only when the name and every listed address part (Address1, Address2, City,
        /// Country, SalesTaxCode, State, Zip) are null. Any non-null part, even an empty string,
        /// makes the result false.
        /// </summary>
        private bool IsAddressEmpty(Sage.Peachtree.API.NameAndAddress address) {
            // Example: a ship-to with only City set fails this test, so WriteInvoiceFields reports
            // the invoice's own address instead of the customer's ShipToContact.
            if (
                address.Name== null &&
                address.Address.Address1 == null && 
                address.Address.Address2 ==null && 
                address.Address.City==null&&
                address.Address.Country== null &&
                address.Address.SalesTaxCode==null&&
                address.Address.State==null&&
                address.Address.Zip==null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
