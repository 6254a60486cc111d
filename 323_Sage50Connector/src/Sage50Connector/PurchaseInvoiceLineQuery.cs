/*
 * Lists purchase invoice line items from a Sage 50 company, with one output row per line and the
 * parent invoice's header fields repeated on each row. BuildSchema describes the columns.
 * ProcessCompany loads PurchaseInvoice entities with modifiers taken from the request. SaveEntity
 * expands each invoice into rows for either its order lines or its purchases lines, as the
 * request's tablename chooses. BuildKeyFilter and SaveEntity share the keyGuid field: a key such
 * as invoiceGuid|lineGuid makes the filter select the invoice and leaves the line guid in keyGuid,
 * so SaveEntity writes only that line.
 */
namespace Sage50Connector
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    using Sage.Peachtree.API.Collections.Generic;
    using Sage.Peachtree.API;

    #endregion

    /// <summary>
    /// Line-level query operation over purchase invoices; it uses the SageOperation base for
    /// running against a company, loading entities and writing values, and overrides the hooks that
    /// are specific to invoices and their two line collections.
    /// </summary>
    class PurchaseInvoiceLineQuery : SageOperation, IOperation
    {
        // Fields...
        private static string TABLE_NAME = "listpurchaseinvoicelineitem";
        /// <summary>
        /// Returns the operation's description as one rsb:info XML string: the shared namespace
        /// declaration and input definitions from SageOperation, then one output element per
        /// column. Each output name corresponds to a name written in SaveEntity or LoadMainTable,
        /// so a field added there needs an entry here as well.
        /// </summary>
        public string BuildSchema()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<rsb:info                                                        desc='Searches purchaseinvoicelineitem in Sage 50 by customized criteria.'>");
            sb.Append(SageOperation.namespaceDeclaration);
            sb.Append(SageOperation.requiredInputs);
            sb.Append(SageOperation.defaultInputs);
            // The key is composite: the invoice guid, a pipe, then the line guid, which is the
            // form SaveEntity writes and BuildKeyFilter splits apart again.
            sb.Append("<output name='sage50:key'                                        desc='The primary key of the purchaseinvoicelineitem, and it format purchaseinvoicekey|lineitemkey.' />");
            sb.Append("<output name='sage50:purchaseinvoicekey'                         desc='The key of the purchaseinvoice but not purchaseinvoicelineitem.' />");
            sb.Append("<output name='sage50:accountid'                                  desc='The account id of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:accountdescription'                         desc='The account description of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:amount'                                     desc='The amount in purchasinvoice.' />");
            sb.Append("<output name='sage50:date'                                       desc='The date in the purchaseinvoice.' />");
            sb.Append("<output name='sage50:isposted'                                   desc='This property indicates whether the purchaseinvoice is posted. TBD.' />");
            sb.Append("<output name='sage50:lastsavedat'                                desc='The last save date of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:referencenumber'                            desc='The reference number of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:amountdue'                                  desc='The amount due of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:amountdue'                                  desc='The amount due of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:amountdue'                                  desc='The amount due of the purchaseinvoice.' />");
            // The outputs from lineitemkey through itemunitprice are the per-line values;
            // SaveEntity fills them from whichever line collection the request selects, and the
            // remaining outputs are invoice header fields.
            sb.Append("<output name='sage50:lineitemkey'                                desc='The account id in the apply to order line of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:itemaccountid#'                             desc='The account id in the apply to order line of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:itemamount#'                                desc='The amount in the apply to order line of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:itemdescription#'                           desc='The description in the apply to order line of the purchaseorder.' />");
            sb.Append("<output name='sage50:itemisused#'                                desc='This property indicates whether the apply to order line is used of the purchaseinvoice. TBD' />");
            sb.Append("<output name='sage50:iteminventoryitemid#'                       desc='The inventory item id in the apply to order line of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:itemjobid#'                                 desc='The job id in the apply to order line of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:itemquantity#'                              desc='The quantity in the apply to order line of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:itemunitprice#'                             desc='The unitprice in the purchase order line of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:customerid'                                 desc='The customer id of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:customername'                               desc='The customer name of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:discountamount'                             desc='The discount amount of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:customersalesordernumber'                   desc='The customer sales order number of the purchaseinvoice. TBD' />");
            sb.Append("<output name='sage50:datedue'                                    desc='The datedue of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:discountdate'                               desc='The discount date of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:dropship'                                   desc='This property indicates whether drop ship of the purchaseinvoice. TBD.' />");
            sb.Append("<output name='sage50:internalnote'                               desc='The internalnote of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:printvendornoteafterlineitems'              desc='This property indicates whether printf vendor note after line item of the purchaseinvoice. TBD' />");
            sb.Append("<output name='sage50:shiptoaddressname'                          desc='The ship to name of the purchaseinvoice.' />");
            // Address outputs come from the shared helper with the shiptoaddress prefix, the same
            // prefix LoadMainTable passes to WriteAddressBasic, so the two must be changed
            // together.
            sb.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "shiptoaddress", GetEntityTypeName()));
            sb.Append("<output name='sage50:shipvia'                                    desc='The ship to method in the purchaseinvoice.' />");
            sb.Append("<output name='sage50:termsdescription'                           desc='The terms decription of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:vendorid'                                   desc='The reference vendor id of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:vendorname'                                 desc='The reference vendor name of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:waitingforbill'                             desc='This property indicates whether waiting for bill of the purchaseinvoice. TBD.' />");
            sb.Append("</rsb:info>");
            return sb.ToString();
        }

        /// <summary>
        /// Entry point for a request; the company work is handed straight to the base
        /// RunWithCompany with the same request context.
        /// </summary>
        public void Prepare(RequestContext row)
        {
            base.RunWithCompany(row);
        }


        /// <summary>
        /// add the purchaseinvoice data to row collector, include single purchaseinvoice and all purchaseinvoices.
        /// </summary>
        /// <param name="row">A pass parameter </param>
        /// <param name="r">The company the purchaseinvoices are loaded from.</param>
        protected override object ProcessCompany(RequestContext row, Company r)
        {
            // Load modifiers are built from the request and passed to LoadEntities, which is typed
            // to PurchaseInvoice and PurchaseInvoiceList; the rows come from the value writes made
            // while saving, and the method itself returns null.
            LoadModifiers loadModifiers = BuildLoadModifiers(row);
            this.LoadEntities<PurchaseInvoice, PurchaseInvoiceList>(row, r, loadModifiers);
            return null;
        }

        protected override object LoadEntity(Company r)
        {
            // Returns the full purchase invoice list from the company's factory, with no filter or
            // modifiers applied at this point.
            return r.Factories.PurchaseInvoiceFactory.List();
        }

        protected override void SaveEntity(RequestContext row, Company r, Entity e)
        {

            // The cast yields null for any other entity type, and in that case nothing is written
            // and the base save is never reached for it.
            PurchaseInvoice purchaseInvoice = e as PurchaseInvoice;
            if (purchaseInvoice != null)
            {
                // The request's tablename selects which line collection to expand: a null value
                // throws, and a value that matches neither branch below writes and saves nothing
                // for this invoice.
                string tableName = row.GetString("tablename");
                if (tableName == null)
                {
                    throw new AdapterException("The table name was wrong, please check your input of rsd file.");
                }
                else if (tableName.Equals("purchaseinvoiceorderline"))
                {
                    // When BuildKeyFilter stored a line guid, only the line whose guid string
                    // equals it is emitted. The match is an ordinal string comparison against
                    // Guid.ToString(), which gives the lowercase hyphenated form, so a line guid
                    // given in uppercase in the key matches no line.
                    if (this.keyGuid != null)
                    {
                        foreach (PurchaseInvoiceOrderLine iteml in purchaseInvoice.ApplyToOrderLines)
                        {
                            if (this.keyGuid.Equals(iteml.Key.Guid.ToString()))
                            {
                                // For invoice guid A and line guid B this writes "A|B", the exact
                                // string BuildKeyFilter later splits back into A and B.
                                WriteValue(row, "key", purchaseInvoice.Key.Guid.ToString() + "|" + iteml.Key.Guid.ToString());
                                WriteValue(row, "lineitemkey", iteml.Key.Guid.ToString());

                                // An empty account reference is never loaded; an empty string is
                                // written instead, so the column still receives a value for this
                                // line.
                                if (!iteml.AccountReference.IsEmpty)
                                {
                                    WriteValue(row, "itemaccountid", iteml.AccountReference.Load(r).ID);
                                } else {
                                    WriteValue(row, "itemaccountid", "");
                                }
                                WriteDecimal(row, "itemamount", iteml.Amount);
                                WriteValue(row, "itemdescription", iteml.Description);
                                // Booleans are written through ToString, giving "True" or "False".
                                WriteValue(row, "itemisused", iteml.IsUsed.ToString());

                                if (!iteml.InventoryItemReference.IsEmpty)
                                {
                                    // The referenced item is loaded from the company and read as
                                    // an InventoryItem to get its ID.
                                    InventoryItem invItem = iteml.InventoryItemReference.Load(r) as InventoryItem;
                                    WriteValue(row, "iteminventoryitemid", invItem.ID);
                                } else {
                                    WriteValue(row, "iteminventoryitemid", "");
                                }

                                if (!iteml.JobReference.IsEmpty)
                                {
                                    WriteValue(row, "itemjobid", iteml.JobReference.Load(r).ID);
                                } else {
                                    WriteValue(row, "itemjobid", "");
                                }

                                WriteDecimal(row, "itemquantity", iteml.Quantity);
                                WriteDecimal(row, "itemunitprice", iteml.UnitPrice);

                                // The invoice header fields are written after the line fields, and
                                // then the base save runs, so base.SaveEntity is called once per
                                // emitted line with both line and invoice values set.
                                this.LoadMainTable(row, r, purchaseInvoice);
                                base.SaveEntity(row, r, e);
                            }
                        }
                    }
                    else
                    {
                        // Without a line guid, every order line is emitted in collection order
                        // with the same field sequence as the filtered branch; an invoice with no
                        // order lines produces no save at all.
                        foreach (PurchaseInvoiceOrderLine iteml in purchaseInvoice.ApplyToOrderLines)
                        {
                            WriteValue(row, "key", purchaseInvoice.Key.Guid.ToString() + "|" + iteml.Key.Guid.ToString());
                            WriteValue(row, "lineitemkey", iteml.Key.Guid.ToString());
                            
                            if (!iteml.AccountReference.IsEmpty)
                            {
                                WriteValue(row, "itemaccountid", iteml.AccountReference.Load(r).ID);
                            } else {
                                WriteValue(row, "itemaccountid", "");
                            }
                            WriteDecimal(row, "itemamount", iteml.Amount);
                            WriteValue(row, "itemdescription", iteml.Description);
                            WriteValue(row, "itemisused", iteml.IsUsed.ToString());

                            if (!iteml.InventoryItemReference.IsEmpty)
                            {
                                InventoryItem invItem = iteml.InventoryItemReference.Load(r) as InventoryItem;
                                WriteValue(row, "iteminventoryitemid", invItem.ID);
                            }
                            else {
                                WriteValue(row, "iteminventoryitemid", "");
                            }

                            if (!iteml.JobReference.IsEmpty)
                            {
                                WriteValue(row, "itemjobid", iteml.JobReference.Load(r).ID);
                            } else {
                                WriteValue(row, "itemjobid", "");
                            }

                            WriteDecimal(row, "itemquantity", iteml.Quantity);
                            WriteDecimal(row, "itemunitprice", iteml.UnitPrice);

                            // Header fields again follow the line fields before each per-line
                            // save, so every row of one invoice repeats the same header values.
                            this.LoadMainTable(row, r, purchaseInvoice);
                            base.SaveEntity(row, r, e);
                        }
                    }
                }
                else if (tableName.Equals("purchaseinvoicepurchaseline"))
                {
                    // Same handling as the order-line branch, but over ApplyToPurchasesLines,
                    // whose lines expose the same fields; here the stored line guid selects among
                    // purchases lines instead.
                    if (this.keyGuid != null)
                    {
                        foreach (PurchaseInvoicePurchasesLine iteml in purchaseInvoice.ApplyToPurchasesLines)
                        {
                            if (this.keyGuid.Equals(iteml.Key.Guid.ToString()))
                            {
                                WriteValue(row, "key", purchaseInvoice.Key.Guid.ToString() + "|" + iteml.Key.Guid.ToString());
                                WriteValue(row, "lineitemkey", iteml.Key.Guid.ToString());

                                if (!iteml.AccountReference.IsEmpty)
                                {
                                    WriteValue(row, "itemaccountid", iteml.AccountReference.Load(r).ID);
                                }
                                else
                                {
                                    WriteValue(row, "itemaccountid", "");
                                }
                                WriteDecimal(row, "itemamount", iteml.Amount);
                                WriteValue(row, "itemdescription", iteml.Description);
                                WriteValue(row, "itemisused", iteml.IsUsed.ToString());

                                if (!iteml.InventoryItemReference.IsEmpty)
                                {
                                    InventoryItem invItem = iteml.InventoryItemReference.Load(r) as InventoryItem;
                                    WriteValue(row, "iteminventoryitemid", invItem.ID);
                                }
                                else
                                {
                                    WriteValue(row, "iteminventoryitemid", "");
                                }

                                if (!iteml.JobReference.IsEmpty)
                                {
                                    WriteValue(row, "itemjobid", iteml.JobReference.Load(r).ID);
                                }
                                else
                                {
                                    WriteValue(row, "itemjobid", "");
                                }

                                WriteDecimal(row, "itemquantity", iteml.Quantity);
                                WriteDecimal(row, "itemunitprice", iteml.UnitPrice);

                                this.LoadMainTable(row, r, purchaseInvoice);
                                base.SaveEntity(row, r, e);
                            }
                        }
                    }
                    else
                    {
                        // Unfiltered purchases-line case: one save per line, and none for an
                        // invoice without purchases lines.
                        foreach (PurchaseInvoicePurchasesLine iteml in purchaseInvoice.ApplyToPurchasesLines)
                        {
                            WriteValue(row, "key", purchaseInvoice.Key.Guid.ToString() + "|" + iteml.Key.Guid.ToString());
                            WriteValue(row, "lineitemkey", iteml.Key.Guid.ToString());

                            if (!iteml.AccountReference.IsEmpty)
                            {
                                WriteValue(row, "itemaccountid", iteml.AccountReference.Load(r).ID);
                            }
                            else
                            {
                                WriteValue(row, "itemaccountid", "");
                            }
                            WriteDecimal(row, "itemamount", iteml.Amount);
                            WriteValue(row, "itemdescription", iteml.Description);
                            WriteValue(row, "itemisused", iteml.IsUsed.ToString());

                            if (!iteml.InventoryItemReference.IsEmpty)
                            {
                                InventoryItem invItem = iteml.InventoryItemReference.Load(r) as InventoryItem;
                                WriteValue(row, "iteminventoryitemid", invItem.ID);
                            }
                            else
                            {
                                WriteValue(row, "iteminventoryitemid", "");
                            }

                            if (!iteml.JobReference.IsEmpty)
                            {
                                WriteValue(row, "itemjobid", iteml.JobReference.Load(r).ID);
                            }
                            else
                            {
                                WriteValue(row, "itemjobid", "");
                            }

                            WriteDecimal(row, "itemquantity", iteml.Quantity);
                            WriteDecimal(row, "itemunitprice", iteml.UnitPrice);

                            this.LoadMainTable(row, r, purchaseInvoice);
                            base.SaveEntity(row, r, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the simple type name "PurchaseInvoice", which BuildSchema also passes to the
        /// address output helper.
        /// </summary>
        protected override string GetEntityTypeName()
        {
            string purchaseInvoiceType = typeof(PurchaseInvoice).Name;
            return purchaseInvoiceType;
        }

        /// <summary>
        /// Turns a key comparison into a filter on PurchaseInvoice.Key. For "A|B" the invoice guid
        /// becomes A and B is stored in keyGuid for SaveEntity; for "A|B|C" the third part is
        /// ignored. For a plain "A" the whole value is parsed as the invoice guid, and keyGuid
        /// keeps whatever value it already had, null at the start.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression context)
        {
            string aKeyValue = context.commandProperties.propertyValue;
            if (aKeyValue != null)
            {
                string[] parts = StringHelper.SplitUnescaped(aKeyValue, "|");

                if (parts.Length > 1)
                {
                    aKeyValue = parts[0];
                    this.keyGuid = parts[1];
                }
            }
            // The filter matches the invoice only; picking the single line happens later in
            // SaveEntity through keyGuid.
            FilterExpression expression = FilterExpression.Equal(FilterExpression.Property("PurchaseInvoice.Key"), FilterExpression.Constant(EntityReference.Create<PurchaseInvoice>(this.ParseGuid(aKeyValue))));
            return expression;
        }

        /// <summary>
        /// Writes the invoice-level columns that every line row of the same invoice shares; each
        /// line branch of SaveEntity calls it just before the base save. Account, customer and
        /// vendor are loaded only when their references are non-empty, and empty strings are
        /// written otherwise.
        /// </summary>
        private void LoadMainTable(RequestContext row, Company r, PurchaseInvoice purchaseInvoice)
        {
            // purchaseinvoicekey is the bare invoice guid, separate from the composite key written
            // for each line.
            WriteValue(row, "purchaseinvoicekey", purchaseInvoice.Key.Guid.ToString());

            if (!purchaseInvoice.AccountReference.IsEmpty)
            {
                Account account = purchaseInvoice.AccountReference.Load(r);
                WriteValue(row, "accountid", account.ID);
                WriteValue(row, "accountdescription", account.Description);
            } else {
                WriteValue(row, "accountid", "");
                WriteValue(row, "accountdescription", "");
            }
            WriteDecimal(row, "amount", purchaseInvoice.Amount);
            WriteDate(row, "date", purchaseInvoice.Date);

            WriteValue(row, "isposted", purchaseInvoice.IsPosted.ToString());
            WriteDate(row, "lastsavedat", purchaseInvoice.LastSavedAt);
            WriteValue(row, "referencenumber", purchaseInvoice.ReferenceNumber);
            WriteDecimal(row, "amountdue", purchaseInvoice.AmountDue);

            if (!purchaseInvoice.CustomerReference.IsEmpty)
            {
                Customer customer = purchaseInvoice.CustomerReference.Load(r);
                WriteValue(row, "customerid", customer.ID);
                WriteValue(row, "customername", customer.Name);
            } else {
                WriteValue(row, "customerid", "");
                WriteValue(row, "customername", "");
            }
            WriteValue(row, "customersalesordernumber", purchaseInvoice.CustomerSalesOrderNumber);
            // DateDue is nullable, so a missing due date is written as an empty string through
            // WriteValue instead of being passed to WriteDate; DiscountDate below is handled the
            // same way.
            if (purchaseInvoice.DateDue.HasValue)
            {
                WriteDate(row, "datedue", purchaseInvoice.DateDue.Value);
            } else {
                WriteValue(row, "datedue", "");
            }
            WriteDecimal(row, "discountamount", purchaseInvoice.DiscountAmount);
            if (purchaseInvoice.DiscountDate.HasValue)
            {
                WriteDate(row, "discountdate", purchaseInvoice.DiscountDate.Value);
            } else {
                WriteValue(row, "discountdate", "");
            }
            WriteValue(row, "dropship", purchaseInvoice.DropShip.ToString());
            WriteValue(row, "internalnote", purchaseInvoice.InternalNote);
            WriteValue(row, "printvendornoteafterlineitems", purchaseInvoice.PrintVendorNoteAfterLineItems.ToString());
            WriteValue(row, "shiptoaddressname", purchaseInvoice.ShipToAddress.Name);
            WriteAddressBasic(row, purchaseInvoice.ShipToAddress.Address, "shiptoaddress");
            WriteValue(row, "shipvia", purchaseInvoice.ShipVia);
            WriteValue(row, "termsdescription", purchaseInvoice.TermsDescription);

            if (!purchaseInvoice.VendorReference.IsEmpty)
            {
                Vendor vendor = purchaseInvoice.VendorReference.Load(r);
                WriteValue(row, "vendorid", vendor.ID);
                WriteValue(row, "vendorname", vendor.Name);
            }
            else
            {
                WriteValue(row, "vendorid", "");
                WriteValue(row, "vendorname", "");
            }
            WriteValue(row, "waitingforbill", purchaseInvoice.WaitingForBill.ToString());
        }

        /// <summary>
        /// Line guid taken from the second part of a composite key by BuildKeyFilter and read by
        /// SaveEntity; while it is null, every line of each matched invoice is emitted. It is
        /// instance state, so it keeps its value for as long as this operation object lives.
        /// </summary>
        private string keyGuid = null;
    }
}
