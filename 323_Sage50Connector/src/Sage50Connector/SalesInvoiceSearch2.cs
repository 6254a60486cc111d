/*
 * Lists Sage 50 sales invoices as one output row per invoice line, and describes those outputs as
 * an XML info block in BuildDescription. Run hands the request to the inherited RunWithCompany.
 * ProcessCompany builds load modifiers from the request and passes them, with the context and
 * company, to rH for the SalesInvoice and SalesInvoiceList pair. BuildKeyFilter turns a key into
 * an equality filter on SalesInvoice.Key and keeps any line part in lineItemKey, which SaveEntity
 * later reads to emit only the matching line. SaveEntity picks sales lines or sales-order lines
 * from the request's "tablename" value, writes the line outputs, then the invoice-wide outputs
 * through WriteInvoiceFields, and calls base.SaveEntity once per emitted line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.IO;

using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    /// <summary>
    /// Besides the SageOperation overrides it exposes BuildDescription and Run publicly. Its one
    /// piece of instance state, lineItemKey, links BuildKeyFilter to SaveEntity, so both must run
    /// on the same instance for line filtering to take effect.
    /// </summary>
    internal class SalesInvoiceSearch2 : Sage50Connector.SageOperation, Sage50Connector.IOperation
    {
        /// <summary>
        /// Holds the line GUID text from the second part of a composite key, set in BuildKeyFilter.
        /// While it is null, SaveEntity emits every line of the chosen kind. Once set, it keeps its
        /// value for later SaveEntity calls on this instance.
        /// </summary>
        private string lineItemKey = null;

        /// <summary>
        /// No setup is needed; lineItemKey starts as null, which puts SaveEntity in its unfiltered
        /// mode.
        /// </summary>
        public SalesInvoiceSearch2()
        {
        }

        /// <summary>
        /// Builds the operation's metadata as one XML string. It opens with an rsb:info element
        /// whose desc summarizes the operation, adds the shared namespace, required-input and
        /// default-input fragments from SageOperation, then adds one output element per value that
        /// SaveEntity and WriteInvoiceFields write, and closes the element. Output names ending in
        /// '#' are the per-line outputs.
        /// </summary>
        public string BuildDescription()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<rsb:info                                                          desc='Searches salesinvoices in Sage 50 by customized criteria.'>");
            // These shared SageOperation fragments must come directly after the opening rsb:info
            // tag and before the outputs, so the element keeps its declarations and inputs ahead
            // of the output list.
            builder.Append(Sage50Connector.SageOperation.namespaceDeclaration);
            builder.Append(Sage50Connector.SageOperation.requiredInputs);
            builder.Append(Sage50Connector.SageOperation.defaultInputs);
            // The key output uses the same composite form that SaveEntity writes: the invoice
            // GUID, a '|' and the line GUID. BuildKeyFilter accepts this same form back as a
            // filter key.
            builder.Append("<output name='sage50:key'                                          desc='The primary key of the salesinvoicelineitem, and format salesinvoicekey|lineitemkey' />");

            //Transaction
            builder.Append("<output name='sage50:salesinvoicekey'                              desc='The key of the salesinvoice but not salesinvoicelineitem.' />");
            builder.Append("<output name='sage50:accountid'                                    desc='The account id of the transaction in the salesinvoice.TBD.' />");
            builder.Append("<output name='sage50:accountdescription'                           desc='The account description of the transaction in the salesinvoice.' />");
            builder.Append("<output name='sage50:amount'                                       desc='The amount of the transaction in the salesinvoice.' />");
            builder.Append("<output name='sage50:date'                                         desc='The date of the transaction in the salesinvoice.' />");
            builder.Append("<output name='sage50:isposted'                                     desc='This property indicates whether the transaction is posted in the salesinvoice.' />");
            builder.Append("<output name='sage50:lastsavedat'                                  desc='The last save date of the transcation in the salesinvoice.' />");
            builder.Append("<output name='sage50:referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            //SalesInvoiceLineItem
            builder.Append("<output name='sage50:lineitemkey#'                                 desc='The key of the line in the salesinvoice, the lineitem may be salesline or salesorderline.' />");
            builder.Append("<output name='sage50:itemaccountid#'                               desc='The account id of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemamount#'                                  desc='The amount of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemdescription#'                             desc='The description of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemisused#'                                  desc='Whether the line is used in the salesinvoice.' />");
            builder.Append("<output name='sage50:iteminventoryitemid#'                         desc='The inventory item id of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemjobid#'                                   desc='The job id of the apply to salesorder line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemquantity#'                                desc='The quantity of the line in the salesinvoice.' />");
            // SaveEntity writes this output only in the sales-order-line branch, by following the
            // line's sales order back to its parent transaction. Sales-line rows do not carry it.
            builder.Append("<output name='sage50:itemsorderreferencenumber#'                   desc='The salesorder referencenumber of the line in the salesinvoice, only used in salesorderlineitem.' />");
            builder.Append("<output name='sage50:itemtaxtype#'                            desc='The tax type of the line in the salesinvoice.' />");
            builder.Append("<output name='sage50:itemunitprice#'                               desc='The unitprice of the line in the salesinvoice.' />");
            //SalesInvoiceBase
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
            // WriteAddressBasic fills the shipping address outputs with the "shipping" prefix. The
            // source is the invoice's own ship-to address when it has any field set, otherwise the
            // customer's ship-to contact.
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
            // The billing address outputs are not listed here. The shared
            // AddressOutputsWithoutSalesTax helper generates them from the "sage50:" prefix, the
            // "billing" stem and the type name returned by GetEntityTypeName.
            builder.Append(Sage50Connector.SageOperation.AddressOutputsWithoutSalesTax("sage50:", "billing", this.GetEntityTypeName()));
            builder.Append("<output name='sage50:billingname'                        desc='The customer billing name of the salesinvoice.' />");

            // Closes the info element opened at the start, so the returned string is one complete
            // rsb:info block.
            builder.Append("</rsb:info>");

            return builder.ToString();
        }

        /// <summary>
        /// Passes the whole request, unchanged, to the inherited RunWithCompany.
        /// </summary>
        public void Run(Sage50Connector.RequestContext context)
        {
            this.RunWithCompany(context);
        }

        /// <summary>
        /// Always returns null; the work is the rH call made with the SalesInvoice entity type, the
        /// SalesInvoiceList list type and the load modifiers built from this request's context.
        /// </summary>
        protected override object ProcessCompany(Sage50Connector.RequestContext context, Sage.Peachtree.API.Company company)
        {
            LoadModifiers modifiers = this.BuildLoadModifiers(context);
            this.rH<SalesInvoice, SalesInvoiceList>(context, company, modifiers);

            return null;
        }

        /// <summary>
        /// Returns the unfiltered sales-invoice list from the company's SalesInvoiceFactory, boxed
        /// as object to match the base signature.
        /// </summary>
        protected override object LoadEntity(Sage.Peachtree.API.Company company)
        {
            return (object)company.Factories.SalesInvoiceFactory.List();
        }

        /// <summary>
        /// Writes the output rows for one entity, and ignores any entity that is not a
        /// SalesInvoice. There are four paths: sales lines or sales-order lines, each either
        /// filtered by lineItemKey or emitting every line. For each emitted line it writes the line
        /// outputs, then the invoice outputs, then calls base.SaveEntity. For example, an invoice
        /// with three sales-order lines and no lineItemKey leads to three base.SaveEntity calls. An
        /// invoice with no lines of the chosen kind leads to none.
        /// </summary>
        protected override void SaveEntity(Sage50Connector.RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
        {
            // The 'as' cast yields null for any other entity type, and the null check below then
            // turns the call into a no-op.
            SalesInvoice invoice = (entity as SalesInvoice);

            if (invoice != null)
            {
                // The value returned for "tablename" decides which line collection is read.
                string tableName = context.rc("tablename");
                // Only "salesinvoicesalesline", compared case-insensitively under the current
                // culture, selects ApplyToSalesLines. Any other value, including null, falls
                // through to the sales-order-line branch.
                if (String.Equals(tableName, "salesinvoicesalesline", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Filtered mode: BuildKeyFilter found a line part in a composite key, so only
                    // the line with that key is written.
                    if (this.lineItemKey != null)
                    {
                        foreach (SalesInvoiceSalesLine salesLine in invoice.ApplyToSalesLines)
                        {
                            // This is an ordinal, case-sensitive comparison with Guid.ToString(),
                            // which gives the lowercase hyphenated form. A stored key in uppercase
                            // or wrapped in braces never matches. There is no break after a match,
                            // so every line with an equal key is written.
                            if (this.lineItemKey.Equals(salesLine.Key.Guid.ToString()))
                            {
                                // The row key joins the invoice GUID and the line GUID with '|',
                                // the same shape BuildKeyFilter splits on input.
                                this.WriteValue(context, "key", invoice.Key.Guid.ToString() + "|" + salesLine.Key.Guid.ToString());
                                this.WriteValue(context, "lineitemkey#", salesLine.Key.Guid.ToString());
                                // An empty account reference is written as an empty string instead
                                // of being loaded, so the output is present on the row with no
                                // value rather than missing.
                                if (!((EntityReference)salesLine.AccountReference).IsEmpty)
                                {
                                    this.WriteValue(context, "itemaccountid#", salesLine.AccountReference.Load(company).ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemaccountid#", "");
                                }
                                this.WriteDecimal(context, "itemamount#", salesLine.Amount);
                                this.WriteValue(context, "itemdescription#", salesLine.Description);
                                this.WriteValue(context, "itemisused#", salesLine.IsUsed.ToString());
                                // The inventory item and the job follow the same rule as the
                                // account: they are loaded from the company only when their
                                // reference is non-empty, and otherwise written as an empty
                                // string.
                                if (!salesLine.InventoryItemReference.IsEmpty)
                                {
                                    InventoryItem item = (salesLine.InventoryItemReference.Load(company) as InventoryItem);
                                    this.WriteValue(context, "iteminventoryitemid#", item.ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "iteminventoryitemid#", "");
                                }
                                if (!((EntityReference)salesLine.JobReference).IsEmpty)
                                {
                                    this.WriteValue(context, "itemjobid#", salesLine.JobReference.Load(company).ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemjobid#", "");
                                }
                                // In this branch the quantity is written as its ToString text,
                                // while the unit price and amount go through WriteDecimal.
                                this.WriteValue(context, "itemquantity#", salesLine.Quantity.ToString());
                                // The tax type goes through WriteInt. Sales-line rows never write
                                // itemsorderreferencenumber, because that value exists only on
                                // sales-order lines.
                                this.WriteInt(context, "itemtaxtype#", salesLine.SalesTaxType);
                                this.WriteDecimal(context, "itemunitprice#", salesLine.UnitPrice);

                                // The invoice-wide outputs are written again for each emitted
                                // line, so every row is complete before base.SaveEntity is called
                                // for it.
                                this.WriteInvoiceFields(context, company, invoice);
                                base.SaveEntity(context, company, entity);
                            }
                        }
                    }
                    else
                    {
                        // Unfiltered mode: every sales line of the invoice becomes its own row,
                        // with exactly the outputs of the filtered path above.
                        foreach (SalesInvoiceSalesLine salesLine in invoice.ApplyToSalesLines)
                        {
                            this.WriteValue(context, "key", invoice.Key.Guid.ToString() + "|" + salesLine.Key.Guid.ToString());
                            this.WriteValue(context, "lineitemkey#", salesLine.Key.Guid.ToString());
                            if (!((EntityReference)salesLine.AccountReference).IsEmpty)
                            {
                                this.WriteValue(context, "itemaccountid#", salesLine.AccountReference.Load(company).ID);
                            }
                            else
                            {
                                this.WriteValue(context, "itemaccountid#", "");
                            }
                            this.WriteDecimal(context, "itemamount#", salesLine.Amount);
                            this.WriteValue(context, "itemdescription#", salesLine.Description);
                            this.WriteValue(context, "itemisused#", salesLine.IsUsed.ToString());
                            if (!salesLine.InventoryItemReference.IsEmpty)
                            {
                                InventoryItem item = (salesLine.InventoryItemReference.Load(company) as InventoryItem);
                                this.WriteValue(context, "iteminventoryitemid#", item.ID);
                            }
                            else
                            {
                                this.WriteValue(context, "iteminventoryitemid#", "");
                            }
                            if (!((EntityReference)salesLine.JobReference).IsEmpty)
                            {
                                this.WriteValue(context, "itemjobid#", salesLine.JobReference.Load(company).ID);
                            }
                            else
                            {
                                this.WriteValue(context, "itemjobid#", "");
                            }
                            this.WriteValue(context, "itemquantity#", salesLine.Quantity.ToString());
                            this.WriteInt(context, "itemtaxtype#", salesLine.SalesTaxType);
                            this.WriteDecimal(context, "itemunitprice#", salesLine.UnitPrice);

                            this.WriteInvoiceFields(context, company, invoice);
                            base.SaveEntity(context, company, entity);
                        }
                    }
                }
                else
                {
                    // The sales-order-line branch has the same shape as the sales-line branch, but
                    // it adds the sales order reference number and writes the quantity with
                    // WriteDecimal.
                    if (this.lineItemKey != null)
                    {
                        foreach (SalesInvoiceSalesOrderLine orderLine in invoice.ApplyToSalesOrderLines)
                        {
                            // The same ordinal, case-sensitive comparison with the lowercase GUID
                            // text applies here as in the sales-line branch.
                            if (this.lineItemKey.Equals(orderLine.Key.Guid.ToString()))
                            {
                                this.WriteValue(context, "key", invoice.Key.Guid.ToString() + "|" + orderLine.Key.Guid.ToString());
                                this.WriteValue(context, "lineitemkey#", orderLine.Key.Guid.ToString());
                                if (!((EntityReference)orderLine.AccountReference).IsEmpty)
                                {
                                    this.WriteValue(context, "itemaccountid#", orderLine.AccountReference.Load(company).ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemaccountid#", "");
                                }
                                this.WriteDecimal(context, "itemamount#", orderLine.Amount);
                                this.WriteValue(context, "itemdescription#", orderLine.Description);
                                this.WriteValue(context, "itemisused#", orderLine.IsUsed.ToString());
                                InventoryItem item;
                                if (!orderLine.InventoryItemReference.IsEmpty)
                                {
                                    item = (orderLine.InventoryItemReference.Load(company) as InventoryItem);
                                    this.WriteValue(context, "iteminventoryitemid#", item.ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "iteminventoryitemid#", "");
                                }
                                if (!((EntityReference)orderLine.JobReference).IsEmpty)
                                {
                                    this.WriteValue(context, "itemjobid#", orderLine.JobReference.Load(company).ID);
                                }
                                else
                                {
                                    this.WriteValue(context, "itemjobid#", "");
                                }
                                this.WriteDecimal(context, "itemquantity#", orderLine.Quantity);
                                // The reference number is found by following two references: the
                                // invoice line's SalesOrderLineReference, then the loaded sales
                                // order line's ParentTransactionReference. If either one is empty,
                                // the output is written as an empty string.
                                if (!((EntityReference)orderLine.SalesOrderLineReference).IsEmpty)
                                {
                                    SalesOrderLine salesOrderLine = orderLine.SalesOrderLineReference.Load(company);
                                    if (!((EntityReference)salesOrderLine.ParentTransactionReference).IsEmpty)
                                    {
                                        // The parent is cast to Transaction to read
                                        // ReferenceNumber from the loaded document.
                                        this.WriteValue(context, "itemsorderreferencenumber#", ((Transaction)salesOrderLine.ParentTransactionReference.Load(company)).ReferenceNumber);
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
                                this.WriteInt(context, "itemtaxtype#", orderLine.SalesTaxType);
                                this.WriteDecimal(context, "itemunitprice#", orderLine.UnitPrice);

                                this.WriteInvoiceFields(context, company, invoice);
                                base.SaveEntity(context, company, entity);
                            }
                        }
                    }
                    else
                    {
                        // Unfiltered mode for sales-order lines: every line of the invoice is
                        // written as its own row, with the same outputs as the filtered path
                        // above.
                        foreach (SalesInvoiceSalesOrderLine orderLine in invoice.ApplyToSalesOrderLines)
                        {
                            this.WriteValue(context, "key", invoice.Key.Guid.ToString() + "|" + orderLine.Key.Guid.ToString());
                            this.WriteValue(context, "lineitemkey#", orderLine.Key.Guid.ToString());
                            if (!((EntityReference)orderLine.AccountReference).IsEmpty)
                            {
                                this.WriteValue(context, "itemaccountid#", orderLine.AccountReference.Load(company).ID);
                            }
                            else
                            {
                                this.WriteValue(context, "itemaccountid#", "");
                            }
                            this.WriteDecimal(context, "itemamount#", orderLine.Amount);
                            this.WriteValue(context, "itemdescription#", orderLine.Description);
                            this.WriteValue(context, "itemisused#", orderLine.IsUsed.ToString());
                            InventoryItem item;
                            if (!orderLine.InventoryItemReference.IsEmpty)
                            {
                                item = (orderLine.InventoryItemReference.Load(company) as InventoryItem);
                                this.WriteValue(context, "iteminventoryitemid#", item.ID);
                            }
                            else
                            {
                                this.WriteValue(context, "iteminventoryitemid#", "");
                            }
                            if (!((EntityReference)orderLine.JobReference).IsEmpty)
                            {
                                this.WriteValue(context, "itemjobid#", orderLine.JobReference.Load(company).ID);
                            }
                            else
                            {
                                this.WriteValue(context, "itemjobid#", "");
                            }
                            this.WriteDecimal(context, "itemquantity#", orderLine.Quantity);
                            if (!((EntityReference)orderLine.SalesOrderLineReference).IsEmpty)
                            {
                                SalesOrderLine salesOrderLine = orderLine.SalesOrderLineReference.Load(company);
                                if (!((EntityReference)salesOrderLine.ParentTransactionReference).IsEmpty)
                                {
                                    this.WriteValue(context, "itemsorderreferencenumber#", ((Transaction)salesOrderLine.ParentTransactionReference.Load(company)).ReferenceNumber);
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
                            this.WriteInt(context, "itemtaxtype#", orderLine.SalesTaxType);
                            this.WriteDecimal(context, "itemunitprice#", orderLine.UnitPrice);

                            this.WriteInvoiceFields(context, company, invoice);
                            base.SaveEntity(context, company, entity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns "SalesInvoice", the simple type name, which BuildDescription passes to
        /// AddressOutputsWithoutSalesTax.
        /// </summary>
        protected override string GetEntityTypeName()
        {
            return typeof (SalesInvoice).Name;
        }

        /// <summary>
        /// Builds an equality filter on SalesInvoice.Key from a comparison's key value. The value
        /// read from query.agl.agy is passed to StringHelper.GK with "|". When the result has more
        /// than one element, the first is used as the invoice key and the second is stored in
        /// lineItemKey; any further elements are ignored. Otherwise the whole value goes to
        /// ParseGuid and lineItemKey keeps its current value.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression query)
        {
            // Despite its name, this variable holds key text, not a table name.
            string tableName = query.agl.agy;
            
            if (tableName != null)
            {
                string[] parts = StringHelper.GK(tableName, "|");
                if (parts.Length > 1)
                {
                    tableName = parts[0];
                    // This assignment is what switches SaveEntity into its filtered mode, so
                    // BuildKeyFilter has to run before SaveEntity for line filtering to apply.
                    this.lineItemKey = parts[1];
                }
            }

            // Only the invoice level is filtered here: SalesInvoice.Key is compared with an
            // EntityReference built from the parsed GUID. Choosing the line happens afterwards in
            // SaveEntity.
            return FilterExpression.Equal((FilterExpression)FilterExpression.Property("SalesInvoice.Key"), (FilterExpression)FilterExpression.Constant((object)EntityReference.Create<SalesInvoice>(this.ParseGuid(tableName))));
        }

        /// <summary>
        /// Writes every invoice-level output for one row. Each referenced entity (account,
        /// customer, freight account, sales representative and sales tax code) is loaded from the
        /// company only when its reference is non-empty; otherwise its outputs are written as empty
        /// strings. The nullable dates follow the same pattern.
        /// </summary>
        private void WriteInvoiceFields(RequestContext context, Company company, SalesInvoice invoice)
        {
            this.WriteValue(context, "salesinvoicekey", invoice.Key.Guid.ToString());
            // The Transaction casts read AccountReference, Amount, Date, IsPosted, LastSavedAt and
            // ReferenceNumber through the invoice's Transaction type.
            if (!((EntityReference)((Transaction)invoice).AccountReference).IsEmpty)
            {
                Account account = ((Transaction)invoice).AccountReference.Load(company);
                this.WriteValue(context, "accountid", account.ID);
                this.WriteValue(context, "accountdescription", account.Description);
            }
            else
            {
                this.WriteValue(context, "accountid", "");
                this.WriteValue(context, "accountdescription", "");
            }
            this.WriteDecimal(context, "amount", ((Transaction)invoice).Amount);
            this.WriteDate(context, "date", ((Transaction)invoice).Date);
            this.WriteValue(context, "isposted", ((Transaction)invoice).IsPosted.ToString());
            this.WriteDate(context, "lastsavedat", ((Transaction)invoice).LastSavedAt);
            this.WriteValue(context, "referencenumber", ((Transaction)invoice).ReferenceNumber);

            this.WriteValue(context, "customernote", invoice.CustomerNote);
            this.WriteValue(context, "customerpurchaseordernumber", invoice.CustomerPurchaseOrderNumber);
            if (!((EntityReference)invoice.CustomerReference).IsEmpty)
            {
                Customer cust = invoice.CustomerReference.Load(company);
                this.WriteValue(context, "customerid", cust.ID);
                this.WriteValue(context, "customername", cust.Name);
                // When the invoice's own ship-to fields are all null, the shipping outputs come
                // from the customer's ship-to contact; otherwise they come from the invoice.
                // Billing always comes from the customer's bill-to contact.
                if(this.IsShipToAddressEmpty(invoice.ShipToAddress))
                {
                    this.WriteAddressBasic(context, cust.ShipToContact.Address, "shipping");
                    this.WriteValue(context, "shippingname", cust.ShipToContact.Name);
                }
                else
                {
                    this.WriteAddressBasic(context, invoice.ShipToAddress.Address, "shipping");
                    this.WriteValue(context, "shippingname", invoice.ShipToAddress.Name);
                }
                this.WriteAddressBasic(context, cust.BillToContact.Address, "billing");
                this.WriteValue(context, "billingname", cust.BillToContact.Name);
            }
            else
            {
                this.WriteValue(context, "customerid", "");
                this.WriteValue(context, "customername", "");
                // With no customer, empty shipping and billing addresses and names are still
                // written, so the row has the same outputs as one with a customer.
                this.WriteEmptyAddress(context, "shipping");
                this.WriteValue(context, "shippingname", "");
                this.WriteEmptyAddress(context, "billing");
                this.WriteValue(context, "billingname", "");
            }
            // DateDue and DiscountDate are nullable. A set value goes through WriteDate, and a
            // missing one is written as an empty string.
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
            this.WriteValue(context, "dropship", invoice.DropShip.ToString());
            if (!((EntityReference)invoice.FreightAccountReference).IsEmpty)
            {
                Account freightAccount = invoice.FreightAccountReference.Load(company);
                this.WriteValue(context, "freightaccountid", freightAccount.ID);
                this.WriteValue(context, "freightaccountdescription", freightAccount.Description);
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
            if (!((EntityReference)invoice.SalesRepresentativeReference).IsEmpty)
            {
                Employee employee = invoice.SalesRepresentativeReference.Load(company);
                this.WriteValue(context, "salesrepresentativeid", employee.ID);
                this.WriteValue(context, "salesrepresentativename", employee.Name);
            }
            else
            {
                this.WriteValue(context, "salesrepresentativeid", "");
                this.WriteValue(context, "salesrepresentativename", "");
            }
            this.WriteDecimal(context, "salestaxamount", invoice.SalesTaxAmount);
            if (!((EntityReference)invoice.SalesTaxCodeReference).IsEmpty)
            {
                SalesTaxCode taxCode = invoice.SalesTaxCodeReference.Load(company);
                this.WriteValue(context, "salestaxcodeid", taxCode.ID);
                this.WriteValue(context, "salestaxcodedescription", taxCode.Description);
            }
            else
            {
                this.WriteValue(context, "salestaxcodeid", "");
                this.WriteValue(context, "salestaxcodedescription", "");
            }

            this.WriteValue(context, "shipvia", invoice.ShipVia);
            this.WriteValue(context, "statementnote", invoice.StatementNote);
            this.WriteValue(context, "termsdescription", invoice.TermsDescription);
        }

        /// <summary>
        /// Returns true only when Name and all of Address1, Address2, City, Country, SalesTaxCode,
        /// State and Zip are null. A field holding any non-null string, even an empty one, counts
        /// as set, and WriteInvoiceFields then uses the invoice's own ship-to instead of the
        /// customer's contact.
        /// </summary>
        private bool IsShipToAddressEmpty(NameAndAddress address)
        {
            return !(address.Name != null || address.Address.Address1 != null || address.Address.Address2 != null || (address.Address.City != null || address.Address.Country != null) || (address.Address.SalesTaxCode != null || address.Address.State != null || address.Address.Zip != null));
        }

        private static string operationName = "listsalesinvoice";
    }
}
