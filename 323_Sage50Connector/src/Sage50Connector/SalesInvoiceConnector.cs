/*
 * Adds a sales invoice to a Sage 50 company from request inputs and reports the saved invoice back
 * as output values. BuildSchema describes the accepted inputs and the sage50:-prefixed outputs as
 * an rsb:info XML string. Execute passes the request to the inherited RunWithEntity;
 * ProcessCompany, SaveEntity, LoadEntity, GetEntityTypeName and BuildKeyFilter are the base-class
 * overrides this class supplies. ProcessCompany fills the invoice header from single inputs,
 * optionally copies the lines of an existing sales order, adds one sales line per item row index,
 * then saves. SaveEntity writes an invoice's fields into the context, loading each referenced
 * record to report its ID and name or description.
 */
using System;
using System.Text;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;
namespace Sage50Connector
{
    /// <summary>
    /// Connector for the addsalesinvoice operation; it keeps no per-request state of its own, so
    /// all data flows through the RequestContext and Company passed to each override.
    /// </summary>
    internal class SalesInvoiceConnector : SageOperation, IOperation
    {
        /// <summary>
        /// Concatenates the operation's XML description in a fixed order: the opening rsb:info tag,
        /// the inherited namespace and required-input fragments, this operation's inputs, its
        /// outputs, and the closing tag. The output names match, without the sage50: prefix, the
        /// names SaveEntity writes; renaming one side means renaming the other.
        /// </summary>
        public string BuildSchema()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The rsb:info element opened here is closed at the last append, so every fragment
            // appended in between becomes its child; the padding inside the strings only adds
            // whitespace to the XML.
            stringBuilder.Append("<rsb:info                                                  desc='Adds a salesinvoice in Sage 50'>");
            // namespaceDeclaration and requiredInputs are inherited fragments and must come before
            // this operation's own input elements.
            stringBuilder.Append(namespaceDeclaration);
            stringBuilder.Append(requiredInputs);
            stringBuilder.Append("<input name='accountid'                                    desc='The account id of the transaction in the salesinvoice.' />");
            stringBuilder.Append("<input name='date'                                         desc='The date of the transaction in the salesinvoice.' />");
            stringBuilder.Append("<input name='referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            stringBuilder.Append("<input name='customernote'                                 desc='The customer note in the salesinvoice.' />");
            stringBuilder.Append("<input name='customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
            // customerid is the only input this schema marks with required='true'; ProcessCompany
            // itself skips the customer lookup when the value is null or empty.
            stringBuilder.Append("<input name='customerid'                                   desc='The customer id in the salesinvoice.' required='true' />");
            stringBuilder.Append("<input name='datedue'                                      desc='The datedue in the salesinvoice..' />");
            stringBuilder.Append("<input name='discountamount'                               desc='The discount amount in the salesinvoice.' />");
            stringBuilder.Append("<input name='discountdate'                                 desc='The discount date in the salesinvoice.' />");
            stringBuilder.Append("<input name='dropship'                                     desc='This property indicates whether dropship in the salesinvoice.' />");
            stringBuilder.Append("<input name='freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
            stringBuilder.Append("<input name='freightamount'                                desc='The freight amount in the salesinvoice.' />");
            stringBuilder.Append("<input name='internalnote'                                 desc='The internal note in the salesinvoice.' />");
            stringBuilder.Append("<input name='printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
            stringBuilder.Append("<input name='salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
            stringBuilder.Append("<input name='salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
            // Generates the shipping address inputs from the "shipping" prefix and the entity type
            // name; the prefix has to match the one ReadAddressBasic uses in ProcessCompany, or
            // the generated inputs would not be read.
            stringBuilder.Append(AddressInputsWithoutSalesTax("shipping", GetEntityTypeName(), false));
            stringBuilder.Append("<input name='shippingname'                                 desc='The shipping name in the salesinvoice.' />");
            stringBuilder.Append("<input name='shipvia'                                      desc='The ship method in the salesinvoice.' />");
            stringBuilder.Append("<input name='statementnote'                                desc='The statement note in the salesinvoice.' />");
            stringBuilder.Append("<input name='termsdescription'                             desc='The terms description in the salesinvoice.' />");
            // When this input is given, ProcessCompany looks up that sales order and copies every
            // one of its lines onto the new invoice before the item rows are added.
            stringBuilder.Append("<input name='salesorderreferencenumber'                    desc='The sales order reference number of the customer in the salesinvoice. TBD.' />");
            stringBuilder.Append("<output name='sage50:key'                                          desc='The primary key of the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:accountid'                                    desc='The account id of the transaction in the salesinvoice.TBD.' />");
            stringBuilder.Append("<output name='sage50:accountdescription'                           desc='The account description of the transaction in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:amount'                                       desc='The amount of the transaction in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:date'                                         desc='The date of the transaction in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:isposted'                                     desc='This property indicates whether the transaction is posted in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:lastsavedat'                                  desc='The last save date of the transcation in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            stringBuilder.Append("<output name='sage50:salesitemcount'                               desc='The count of sales lineitem in the salesinvoice. TBD.' />");
            stringBuilder.Append("<output name='sage50:salesorderitemcount'                          desc='The count of salesorder lineitem in the salesinvoice. TBD.' />");
            stringBuilder.Append("<output name='sage50:customernote'                                 desc='The customer note in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:customerid'                                   desc='The customer id in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:customername'                                 desc='The customer name in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:datedue'                                      desc='The datedue in the salesinvoice. TBD.' />");
            stringBuilder.Append("<output name='sage50:discountamount'                               desc='The discount amount in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:discountdate'                                 desc='The discount date in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:dropship'                                     desc='This property indicates whether dropship in the salesinvoice. TBD.' />");
            stringBuilder.Append("<output name='sage50:freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:freightaccountdescription'                    desc='The freight account description in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:freightamount'                                desc='The freight amount in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:internalnote'                                 desc='The internal note in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:isdeleteallowed'                              desc='This property indicates whether allowed delete in the salesinvoice. TBD.' />");
            stringBuilder.Append("<output name='sage50:issaveallowed'                                desc='This property indicates whether allowed save in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:salesrepresentativename'                      desc='The sales represent name in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:salestaxamount'                               desc='The sales tax amount in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:salestaxcodedescription'                      desc='The sales tax code description in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:shippingaddress1'                             desc='The shipping address1 in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:shippingaddress2'                             desc='The shipping address2 in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:shippingcity'                                 desc='The shipping city in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:shippingcountry'                              desc='The shipping country in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:shippingstate'                                desc='The shipping state in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:shippingzip'                                  desc='The shipping zip in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:shippingname'                                 desc='The shipping name in the salesinvoice. TBD' />");
            stringBuilder.Append("<output name='sage50:shipvia'                                      desc='The ship method in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:statementnote'                                desc='The statement note in the salesinvoice.' />");
            stringBuilder.Append("<output name='sage50:termsdescription'                             desc='The terms description in the salesinvoice.' />");
            // Billing address outputs are generated rather than listed; SaveEntity fills them from
            // the customer's bill-to contact, not from the invoice.
            stringBuilder.Append(AddressOutputsWithoutSalesTax("sage50:", "billing", GetEntityTypeName()));
            stringBuilder.Append("<output name='sage50:billingname'                        desc='The customer billing name of the salesinvoice.' />");
            stringBuilder.Append("</rsb:info>");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Entry point for the operation; all work is delegated to the inherited RunWithEntity.
        /// </summary>
        public void Execute(RequestContext context)
        {
            RunWithEntity(context);
        }

        /// <summary>
        /// Builds a new invoice from the factory and applies each input only when it is present, so
        /// absent inputs keep the factory defaults. Lookups use IsNullOrEmpty, so an empty ID is
        /// skipped, while plain text fields check only for null, so an empty string clears the
        /// field. A lookup that finds nothing throws AdapterException built from
        /// fieldNotFoundMessage, and a ParseException is rethrown as AdapterException built from
        /// invalidInputMessage with the field name. Save is called only at the end, so any of these
        /// exceptions leaves the invoice unsaved.
        /// </summary>
        protected override object ProcessCompany(RequestContext context, Company company)
        {
            SalesInvoice salesInvoice = company.Factories.SalesInvoiceFactory.Create();
            // The account ID is resolved to an Account record and only its Key is stored on the
            // invoice; an unknown ID stops the request instead of leaving the reference blank.
            if (string.IsNullOrEmpty(context.GetInput("accountid")) == false)
            {
                Account account = FindAccount(company, context.GetInput("accountid"));
                if (account != null)
                {
                    salesInvoice.AccountReference = account.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "accountid"));
                }
            }
            // Only ParseException is translated into an AdapterException; any other exception from
            // ParseDate propagates unchanged.
            if (context.GetInput("date") != null)
            {
                try
                {
                    salesInvoice.Date = ParseDate(context.GetInput("date"));
                }
                catch (ParseException exception)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "date", exception.Message));
                }
            }
            if (context.GetInput("referencenumber") != null)
            {
                salesInvoice.ReferenceNumber = context.GetInput("referencenumber");
            }
            if (context.GetInput("customernote") != null)
            {
                salesInvoice.CustomerNote = context.GetInput("customernote");
            }
            if (context.GetInput("customerpurchaseordernumber") != null)
            {
                salesInvoice.CustomerPurchaseOrderNumber = context.GetInput("customerpurchaseordernumber");
            }
            if (string.IsNullOrEmpty(context.GetInput("customerid")) == false)
            {
                Customer customer = FindCustomer(company, context.GetInput("customerid"));
                if (customer != null)
                {
                    salesInvoice.CustomerReference = customer.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "customerid"));
                }
            }
            if (context.GetInput("datedue") != null)
            {
                try
                {
                    // DateDue is nullable on the invoice, so the parsed DateTime is wrapped;
                    // leaving the input out keeps it without a value, which SaveEntity reports as
                    // an empty string.
                    salesInvoice.DateDue = new DateTime?(ParseDate(context.GetInput("datedue")));
                }
                catch (ParseException exception2)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "datedue", exception2.Message));
                }
            }
            if (context.GetInput("discountdate") != null)
            {
                try
                {
                    salesInvoice.DiscountDate = new DateTime?(ParseDate(context.GetInput("discountdate")));
                }
                catch (ParseException exception3)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "discountdate", exception3.Message));
                }
            }
            // The raw text goes through ParseBoolean; unlike the date and decimal fields, no
            // ParseException is caught here.
            if (context.GetInput("dropship") != null)
            {
                salesInvoice.DropShip = ParseBoolean(context.GetInput("dropship"), false);
            }
            // The freight account uses the same account lookup as accountid but is stored in the
            // separate FreightAccountReference.
            if (string.IsNullOrEmpty(context.GetInput("freightaccountid")) == false)
            {
                Account account2 = FindAccount(company, context.GetInput("freightaccountid"));
                if (account2 != null)
                {
                    salesInvoice.FreightAccountReference = account2.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "freightaccountid"));
                }
            }
            if (context.GetInput("freightamount") != null)
            {
                try
                {
                    salesInvoice.FreightAmount = ParseDecimal(context.GetInput("freightamount"));
                }
                catch (ParseException exception4)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "freightamount", exception4.Message));
                }
            }
            if (context.GetInput("internalnote") != null)
            {
                salesInvoice.InternalNote = context.GetInput("internalnote");
            }
            if (context.GetInput("printcustomernoteafterlineitems") != null)
            {
                salesInvoice.PrintCustomerNoteAfterLineItems = ParseBoolean(context.GetInput("printcustomernoteafterlineitems"), false);
            }
            // The sales representative is looked up as an Employee, and the employee's Key becomes
            // the invoice's SalesRepresentativeReference.
            if (string.IsNullOrEmpty(context.GetInput("salesrepresentativeid")) == false)
            {
                Employee employee = FindEmployee(company, context.GetInput("salesrepresentativeid"));
                if (employee != null)
                {
                    salesInvoice.SalesRepresentativeReference = employee.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "salesrepresentativeid"));
                }
            }
            if (string.IsNullOrEmpty(context.GetInput("salestaxcodeid")) == false)
            {
                SalesTaxCode salesTaxCode = FindSalesTaxCode(company, context.GetInput("salestaxcodeid"));
                if (salesTaxCode != null)
                {
                    salesInvoice.SalesTaxCodeReference = salesTaxCode.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "salestaxcodeid"));
                }
            }
            // Copies the shipping-prefixed address inputs into the invoice's
            // ShipToAddress.Address; the ship-to name is read separately just below because it
            // lives on ShipToAddress itself.
            ReadAddressBasic(context, salesInvoice.ShipToAddress.Address, "shipping");
            if (context.GetInput("shippingname") != null)
            {
                salesInvoice.ShipToAddress.Name = context.GetInput("shippingname");
            }
            if (context.GetInput("shipvia") != null)
            {
                salesInvoice.ShipVia = context.GetInput("shipvia");
            }
            if (context.GetInput("statementnote") != null)
            {
                salesInvoice.StatementNote = context.GetInput("statementnote");
            }
            if (context.GetInput("termsdescription") != null)
            {
                salesInvoice.TermsDescription = context.GetInput("termsdescription");
            }
            // Each line of the found sales order is attached to the invoice through
            // CopySalesOrderLine, which also copies its amounts and references; an empty value
            // skips this entirely and an unknown reference number throws.
            if (string.IsNullOrEmpty(context.GetInput("salesorderreferencenumber")) == false)
            {
                // The sales order is found by the reference number text, not by a key.
                SalesOrder salesOrder = FindSalesOrder(company, context.GetInput("salesorderreferencenumber"));
                if (salesOrder != null)
                {
                    foreach (SalesOrderLine salesOrderLine in salesOrder.SalesOrderLines)
                    {
                        CopySalesOrderLine(salesInvoice, salesOrderLine);
                    }
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "salesorderreferencenumber"));
                }
            }
            if (context.GetInput("discountamount") != null)
            {
                try
                {
                    salesInvoice.DiscountAmount = ParseDecimal(context.GetInput("discountamount"));
                }
                catch (ParseException exception5)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "discountamount", exception5.Message));
                }
            }
            // Item rows are column-wise: each item column holds a list of values, and values at
            // the same index across columns describe one invoice line.
            ItemRowCollection input = context.GetItemRows();
            string aggregate = context.GetInput("itemaggregate");
            try
            {
                // The itemaggregate input is expanded into the item row collection first, so
                // aggregate values and separately supplied item columns end up in the same
                // structure.
                PopulateRows(aggregate, input);
            }
            catch (Exception)
            {
                throw new AdapterException("Your input ItemAggregate was wrong, please check your input.");
            }
            // The line count is the largest row count among all columns whose names match item*.
            // For example, with three itemamount values and one itemdescription value, num becomes
            // 3 and three lines are added.
            string[] array = input.GetNames("item*");
            int num = 0;
            for (int i = 0; i < array.Length; i++)
            {
                if (input.GetRowCount(array[i]) > num)
                {
                    num = input.GetRowCount(array[i]);
                }
            }
            // AddSalesLine runs before any value is checked, so an index where every item column
            // is empty or null still adds a blank sales line.
            for (int j = 0; j < num; j++)
            {
                SalesInvoiceSalesLine salesInvoiceSalesLine = salesInvoice.AddSalesLine();
                // Each column is read at index j with the same skip-if-empty, look-up-or-throw and
                // parse-or-throw rules as the header; the error message names the column but not
                // the row index.
                if (string.IsNullOrEmpty(input.GetValue("itemaccountid", j)) == false)
                {
                    Account account3 = FindAccount(company, input.GetValue("itemaccountid", j));
                    if (account3 != null)
                    {
                        salesInvoiceSalesLine.AccountReference = account3.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "itemaccountid"));
                    }
                }
                if (string.IsNullOrEmpty(input.GetValue("itemamount", j)) == false)
                {
                    try
                    {
                        salesInvoiceSalesLine.Amount = ParseDecimal(input.GetValue("itemamount", j));
                    }
                    catch (ParseException exception6)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "itemamount", exception6.Message));
                    }
                }
                // Only null is skipped here, so an empty description string is written to the
                // line, unlike the other item columns, which skip empty values too.
                if (input.GetValue("itemdescription", j) != null)
                {
                    salesInvoiceSalesLine.Description = input.GetValue("itemdescription", j);
                }
                if (string.IsNullOrEmpty(input.GetValue("iteminventoryitemid", j)) == false)
                {
                    InventoryItem inventoryItem = FindInventoryItem(company, input.GetValue("iteminventoryitemid", j));
                    if (inventoryItem != null)
                    {
                        salesInvoiceSalesLine.InventoryItemReference = inventoryItem.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "iteminventoryitemid"));
                    }
                }
                if (string.IsNullOrEmpty(input.GetValue("itemjobid", j)) == false)
                {
                    Job job = FindJob(company, input.GetValue("itemjobid", j));
                    if (job != null)
                    {
                        salesInvoiceSalesLine.JobReference = job.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "itemjobid"));
                    }
                }
                // Quantity, unit price and amount are each applied only when given; this loop does
                // not compute one from the others.
                if (string.IsNullOrEmpty(input.GetValue("itemquantity", j)) == false)
                {
                    try
                    {
                        salesInvoiceSalesLine.Quantity = ParseDecimal(input.GetValue("itemquantity", j));
                    }
                    catch (ParseException exception7)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "itemquantity", exception7.Message));
                    }
                }
                if (string.IsNullOrEmpty(input.GetValue("itemunitprice", j)) == false)
                {
                    try
                    {
                        salesInvoiceSalesLine.UnitPrice = ParseDecimal(input.GetValue("itemunitprice", j));
                    }
                    catch (ParseException exception8)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "itemunitprice", exception8.Message));
                    }
                }
                // The tax type text is parsed as an integer and stored in the line's SalesTaxType.
                if (string.IsNullOrEmpty(input.GetValue("itemtaxtype", j)) == false)
                {
                    try
                    {
                        salesInvoiceSalesLine.SalesTaxType = ParseInt(input.GetValue("itemtaxtype", j));
                    }
                    catch (ParseException exception9)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "itemtaxtype", exception9.Message));
                    }
                }
            }
            // Saving happens once, after the header, copied sales order lines and all item lines
            // are set, so the invoice is written as a whole; the saved invoice is then returned to
            // the caller.
            salesInvoice.Save();
            return salesInvoice;
        }

        /// <summary>
        /// This connector only creates invoices; any path that calls LoadEntity on it ends with
        /// NotSupportedException.
        /// </summary>
        protected override object LoadEntity(Company company)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the invoice's fields into the request context as output values rather than saving
        /// to Sage. An entity that is not a SalesInvoice makes the cast yield null, so nothing is
        /// written and base.SaveEntity is not called. Each reference field is either loaded to
        /// report its ID and name or description, or written as empty strings, so every output is
        /// set in both cases.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Company company, Entity entity)
        {
            SalesInvoice salesInvoice = entity as SalesInvoice;
            if (salesInvoice != null)
            {
                // The key is written as the Guid string of the invoice key; BuildKeyFilter parses
                // this same form back into a key filter.
                WriteValue(context, "key", salesInvoice.Key.Guid.ToString());
                // Loading a reference requires a non-empty key; IsEmpty is checked first so that
                // only an invoice without an account gets empty outputs instead of a load.
                if (salesInvoice.AccountReference.IsEmpty == false)
                {
                    Account account = salesInvoice.AccountReference.Load(company);
                    WriteValue(context, "accountid", account.ID);
                    WriteValue(context, "accountdescription", account.Description);
                }
                else
                {
                    WriteValue(context, "accountid", "");
                    WriteValue(context, "accountdescription", "");
                }
                WriteDecimal(context, "amount", salesInvoice.Amount);
                WriteDate(context, "date", salesInvoice.Date);
                WriteValue(context, "isposted", salesInvoice.IsPosted.ToString());
                WriteDate(context, "lastsavedat", salesInvoice.LastSavedAt);
                WriteValue(context, "referencenumber", salesInvoice.ReferenceNumber);
                // salesitemcount counts ApplyToSalesLines and salesorderitemcount counts
                // ApplyToSalesOrderLines, so lines added from item rows and lines copied from a
                // sales order are reported separately.
                WriteInt(context, "salesitemcount", salesInvoice.ApplyToSalesLines.Count);
                WriteInt(context, "salesorderitemcount", salesInvoice.ApplyToSalesOrderLines.Count);
                WriteValue(context, "customernote", salesInvoice.CustomerNote);
                WriteValue(context, "customerpurchaseordernumber", salesInvoice.CustomerPurchaseOrderNumber);
                if (salesInvoice.CustomerReference.IsEmpty == false)
                {
                    Customer customer = salesInvoice.CustomerReference.Load(company);
                    WriteValue(context, "customerid", customer.ID);
                    WriteValue(context, "customername", customer.Name);
                    // When the invoice has no ship-to data of its own, the customer's ship-to
                    // contact is reported instead. For example, an invoice created without any
                    // shipping inputs reports the customer's shipping address and name.
                    if (IsAddressEmpty(salesInvoice.ShipToAddress))
                    {
                        WriteAddressBasic(context, customer.ShipToContact.Address, "shipping");
                        WriteValue(context, "shippingname", customer.ShipToContact.Name);
                    }
                    else
                    {
                        WriteAddressBasic(context, salesInvoice.ShipToAddress.Address, "shipping");
                        WriteValue(context, "shippingname", salesInvoice.ShipToAddress.Name);
                    }
                    // Billing is always taken from the customer's bill-to contact, whatever the
                    // invoice holds.
                    WriteAddressBasic(context, customer.BillToContact.Address, "billing");
                    WriteValue(context, "billingname", customer.BillToContact.Name);
                }
                else
                {
                    // Without a customer, shipping and billing are both written empty, even if the
                    // invoice has a ship-to address of its own.
                    WriteValue(context, "customerid", "");
                    WriteValue(context, "customername", "");
                    WriteEmptyAddress(context, "shipping");
                    WriteValue(context, "shippingname", "");
                    WriteEmptyAddress(context, "billing");
                    WriteValue(context, "billingname", "");
                }
                // Nullable dates are written through WriteDate only when they have a value;
                // otherwise the output is an empty string rather than being left unwritten.
                if (salesInvoice.DateDue.HasValue)
                {
                    WriteDate(context, "datedue", salesInvoice.DateDue.Value);
                }
                else
                {
                    WriteValue(context, "datedue", "");
                }
                WriteDecimal(context, "discountamount", salesInvoice.DiscountAmount);
                if (salesInvoice.DiscountDate.HasValue)
                {
                    WriteDate(context, "discountdate", salesInvoice.DiscountDate.Value);
                }
                else
                {
                    WriteValue(context, "discountdate", "");
                }
                // Boolean fields are written with bool.ToString, giving "True" or "False".
                WriteValue(context, "dropship", salesInvoice.DropShip.ToString());
                if (salesInvoice.FreightAccountReference.IsEmpty == false)
                {
                    Account account2 = salesInvoice.FreightAccountReference.Load(company);
                    WriteValue(context, "freightaccountid", account2.ID);
                    WriteValue(context, "freightaccountdescription", account2.Description);
                }
                else
                {
                    WriteValue(context, "freightaccountid", "");
                    WriteValue(context, "freightaccountdescription", "");
                }
                WriteDecimal(context, "freightamount", salesInvoice.FreightAmount);
                WriteValue(context, "internalnote", salesInvoice.InternalNote);
                WriteValue(context, "isdeleteallowed", salesInvoice.IsDeleteAllowed.ToString());
                WriteValue(context, "issaveallowed", salesInvoice.IsSaveAllowed.ToString());
                WriteValue(context, "printcustomernoteafterlineitems", salesInvoice.PrintCustomerNoteAfterLineItems.ToString());
                if (salesInvoice.SalesRepresentativeReference.IsEmpty == false)
                {
                    Employee employee = salesInvoice.SalesRepresentativeReference.Load(company);
                    WriteValue(context, "salesrepresentativeid", employee.ID);
                    WriteValue(context, "salesrepresentativename", employee.Name);
                }
                else
                {
                    WriteValue(context, "salesrepresentativeid", "");
                    WriteValue(context, "salesrepresentativename", "");
                }
                WriteDecimal(context, "salestaxamount", salesInvoice.SalesTaxAmount);
                if (salesInvoice.SalesTaxCodeReference.IsEmpty == false)
                {
                    SalesTaxCode salesTaxCode = salesInvoice.SalesTaxCodeReference.Load(company);
                    WriteValue(context, "salestaxcodeid", salesTaxCode.ID);
                    WriteValue(context, "salestaxcodedescription", salesTaxCode.Description);
                }
                else
                {
                    WriteValue(context, "salestaxcodeid", "");
                    WriteValue(context, "salestaxcodedescription", "");
                }
                WriteValue(context, "shipvia", salesInvoice.ShipVia);
                WriteValue(context, "statementnote", salesInvoice.StatementNote);
                WriteValue(context, "termsdescription", salesInvoice.TermsDescription);
                // The base class's SaveEntity runs last, after every invoice-specific value has
                // been written.
                base.SaveEntity(context, company, entity);
            }
        }

        /// <summary>
        /// Returns the entity type's class name, "SalesInvoice", which BuildSchema passes to the
        /// address input and output generators.
        /// </summary>
        protected override string GetEntityTypeName()
        {
            string name = typeof(SalesInvoice).Name;
            return name;
        }

        /// <summary>
        /// Builds an equality filter on the SalesInvoice.Key property against an entity reference
        /// made from the Guid parsed out of the comparison's operand value, so key comparisons use
        /// the same Guid string that SaveEntity writes as key.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            FilterExpression result = FilterExpression.Equal(FilterExpression.Property("SalesInvoice.Key"), FilterExpression.Constant(EntityReference.Create<SalesInvoice>(ParseGuid(expression.Operand.Value))));
            return result;
        }

        /// <summary>
        /// Adds an invoice line linked to the given sales order line, then copies the account,
        /// amount, description, job, quantity, sales tax type and unit price from the order line
        /// onto it. Called once for each line of the sales order found in ProcessCompany.
        /// </summary>
        private void CopySalesOrderLine(SalesInvoice salesInvoice, SalesOrderLine salesOrderLine)
        {
            SalesInvoiceSalesOrderLine salesInvoiceSalesOrderLine = salesInvoice.AddSalesOrderLine(salesOrderLine);
            salesInvoiceSalesOrderLine.AccountReference = salesOrderLine.AccountReference;
            salesInvoiceSalesOrderLine.Amount = salesOrderLine.Amount;
            salesInvoiceSalesOrderLine.Description = salesOrderLine.Description;
            salesInvoiceSalesOrderLine.JobReference = salesOrderLine.JobReference;
            salesInvoiceSalesOrderLine.Quantity = salesOrderLine.Quantity;
            salesInvoiceSalesOrderLine.SalesTaxType = salesOrderLine.SalesTaxType;
            salesInvoiceSalesOrderLine.UnitPrice = salesOrderLine.UnitPrice;
        }

        /// <summary>
        /// Returns true only when the name and every address field, including SalesTaxCode, are
        /// null. The checks compare against null, not emptiness, so a ship-to name set to an empty
        /// string counts as non-empty and SaveEntity then reports the invoice's own ship-to data.
        /// </summary>
        private bool IsAddressEmpty(NameAndAddress nameAndAddress)
        {
            bool result;
            if (nameAndAddress.Name == null && nameAndAddress.Address.Address1 == null && nameAndAddress.Address.Address2 == null && nameAndAddress.Address.City == null && nameAndAddress.Address.Country == null && nameAndAddress.Address.SalesTaxCode == null && nameAndAddress.Address.State == null && nameAndAddress.Address.Zip == null)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        public SalesInvoiceConnector()
        {
        }

        private static string operationName = "addsalesinvoice";
    }
}
