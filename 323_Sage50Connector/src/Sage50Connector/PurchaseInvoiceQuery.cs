/*
 * Lists purchase invoices from a Sage 50 company at header level, with one output row per invoice.
 * BuildSchema describes the columns, and ProcessCompany loads PurchaseInvoice entities with
 * modifiers taken from the request. SaveEntity writes each invoice's fields, including the counts
 * of its order lines and purchases lines, and then hands off to the base save. BuildKeyFilter
 * treats the whole key value as the invoice guid, with no line part and no state kept between
 * filtering and saving.
 */
namespace Sage50Connector
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Sage.Peachtree.API.Collections.Generic;
    using Sage.Peachtree.API;

    #endregion

    /// <summary>
    /// Header-level counterpart of the line query: it overrides the same base hooks, but it expands
    /// no line collections and keeps no per-request fields.
    /// </summary>
    class PurchaseInvoiceQuery : SageOperation, IOperation
    {
        // Fields...
        private static string TABLE_NAME = "listpurchaseinvoice";
        /// <summary>
        /// Output names here mirror the names written in SaveEntity; key is the bare invoice guid,
        /// and the two count outputs carry the sizes of the invoice's two line collections.
        /// </summary>
        public string BuildSchema()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<rsb:info                                                        desc='Searches purchaseinvoice in Sage 50 by customized criteria.'>");
            sb.Append(SageOperation.namespaceDeclaration);
            sb.Append(SageOperation.requiredInputs);
            sb.Append(SageOperation.defaultInputs);
            sb.Append("<output name='sage50:key'                                        desc='The primary key of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:accountid'                                  desc='The account id of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:accountdescription'                         desc='The account description of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:amount'                                     desc='The amount in purchasinvoice.' />");
            sb.Append("<output name='sage50:date'                                       desc='The date in the purchaseinvoice.' />");
            sb.Append("<output name='sage50:isposted'                                   desc='This property indicates whether the purchaseinvoice is posted. TBD.' />");
            sb.Append("<output name='sage50:lastsavedat'                                desc='The last save date of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:referencenumber'                            desc='The reference number of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:orderlineitemcount'                         desc='The amount due of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:purchaselineitemcount'                      desc='The amount due of the purchaseinvoice.' />");
            sb.Append("<output name='sage50:amountdue'                                  desc='The amount due of the purchaseinvoice.' />");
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
            // Uses the shiptoaddress prefix that SaveEntity passes to WriteAddressBasic, so the
            // schema and the written address columns line up.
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
        /// Hands the request unchanged to the base RunWithCompany.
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
            // Builds load modifiers from the request and loads purchase invoices with them; the
            // method returns null, and the output comes from the writes in SaveEntity.
            LoadModifiers loadModifiers = BuildLoadModifiers(row);
            this.LoadEntities<PurchaseInvoice, PurchaseInvoiceList>(row, r, loadModifiers);
            return null;
        }

        protected override object LoadEntity(Company r)
        {
            // Full list of purchase invoices from the company's factory, with no filtering at this
            // point.
            return r.Factories.PurchaseInvoiceFactory.List();
        }

        protected override void SaveEntity(RequestContext row, Company r, Entity e)
        {

            // Fields are written only when the entity is a PurchaseInvoice; otherwise the block
            // below is skipped.
            PurchaseInvoice purchaseInvoice = e as PurchaseInvoice;
            if (purchaseInvoice != null)
            {
                // The key is the invoice guid alone, unlike the line query's invoice|line form,
                // and it is the value BuildKeyFilter parses back into a filter.
                WriteValue(row, "key", purchaseInvoice.Key.Guid.ToString());
                // Empty references are not loaded; the account, customer and vendor columns get
                // empty strings instead.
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

                // The counts show how many lines each collection holds: for example, an invoice
                // with 3 order lines and no purchases lines writes 3 and 0, which are the numbers
                // of rows the line query emits for it under each tablename.
                WriteInt(row, "orderlineitemcount", purchaseInvoice.ApplyToOrderLines.Count);
                WriteInt(row, "purchaselineitemcount", purchaseInvoice.ApplyToPurchasesLines.Count);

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
                // Nullable dates: a missing due date or discount date is written as an empty
                // string instead of going through WriteDate.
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
                // The address is written under the shiptoaddress prefix, which matches the outputs
                // generated in BuildSchema.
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
            // The base save runs for every entity passed in, including one that was not a
            // PurchaseInvoice and so had no fields written above.
            base.SaveEntity(row, r, e);
        }

        protected override string GetEntityTypeName()
        {
            string purchaseInvoiceType = typeof(PurchaseInvoice).Name;
            return purchaseInvoiceType;
        }

        protected override FilterExpression BuildKeyFilter(ComparisonExpression context)
        {
            // An equality filter on PurchaseInvoice.Key built from the entire key value; a
            // composite "A|B" key is not split here, so the whole string goes to ParseGuid.
            FilterExpression expression = FilterExpression.Equal(FilterExpression.Property("PurchaseInvoice.Key"), FilterExpression.Constant(EntityReference.Create<PurchaseInvoice>(this.ParseGuid(context.commandProperties.propertyValue))));
            return expression;
        }
    }   
}
