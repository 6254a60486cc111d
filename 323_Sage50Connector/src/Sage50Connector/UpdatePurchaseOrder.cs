/*
 * Implements an update operation for Sage 50 purchase orders. BuildInfoXml describes the accepted
 * inputs and the produced outputs as an rsb:info XML string. ProcessRequest passes the request to
 * RunWithEntity, and ProcessCompany calls ri with the PurchaseOrder and PurchaseOrderList types.
 * The remaining overrides plug into SageOperation: BuildFilterExpression and BuildKeyFilter narrow
 * the orders by key, LoadEntity supplies the order list, OnBeforeSave applies the supplied inputs
 * to an order and saves it, and SaveEntity writes the order's fields back to the context. Account,
 * customer and vendor IDs are resolved to entity keys on input and loaded back to IDs and names on
 * output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    /// <summary>
    /// Update operation for one purchase order, chosen by its key, layered on the shared
    /// SageOperation workflow.
    /// </summary>
    internal class UpdatePurchaseOrder : SageOperation, IOperation
    {
        static string operationName = "updatepurchaseorder";
        
        /// <summary>
        /// Builds the metadata document as one string: the info header and shared declarations,
        /// then the inputs, then the outputs with a "sage50:" prefix, then the closing tag. Input
        /// names here are the same strings OnBeforeSave passes to context.rc, so renaming one side
        /// without the other leaves that input ignored or undocumented.
        /// </summary>
        public String BuildInfoXml()
        {
            StringBuilder sb = new StringBuilder();
            
            sb.Append("<rsb:info                                                     desc='Updates a purchaseorder in Sage 50'>");
            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            // Shared search-criteria inputs are appended before the purchase-order specific ones.
            sb.Append(SearchCriteriaInputs(false));
            
            // Only the key is marked required; every other input is optional, and OnBeforeSave
            // leaves the matching field unchanged when it is absent.
            sb.Append("<input name='key'                                             desc='The primary key of the purchaseorder.' required = 'true' />");
            sb.Append("<input name='accountid'                                       desc='The account id of the purchaseorder.' />");
            sb.Append("<input name='date'                                            desc='The date of the purchaseorder.' />");
            sb.Append("<input name='referencenumber'                                 desc='The reference number of the purchaseorder.' />");
            sb.Append("<input name='customerid'                                      desc='The customer id in the purchaseorder.' />");
            sb.Append("<input name='discountamount'                                  desc='The discount amount in the purchaseorser.' />");
            sb.Append("<input name='goodthroughdate'                                 desc='The good throught date of the purchaseorder.' />");
            sb.Append("<input name='internalnote'                                    desc='The internal note in the purchaseorder.' />");
            sb.Append("<input name='isclosed'                                        desc='This property indicates whether the purchaseorder is closed.' />");
            sb.Append("<input name='isdropship'                                      desc='This property indicates whether is drop ship in the purchaseorder.' />");
            sb.Append("<input name='mainaddressname'                                 desc='The remit name of the address.' />");
            // The "mainaddress" prefix must match the one passed to ReadAddressBasic and
            // WriteAddressBasic, so the generated address input names line up with the code that
            // consumes them.
            sb.Append(AddressInputsWithoutSalesTax("mainaddress", GetEntityTypeName(), false));
            sb.Append("<input name='shippingname'                                    desc='The ship to name of the address.' />");
            // Same helper with the "shipping" prefix, paired with the ship-to address handling in
            // OnBeforeSave and SaveEntity.
            sb.Append(AddressInputsWithoutSalesTax("shipping", GetEntityTypeName(), false));
            sb.Append("<input name='printvendornoteafterlineitems'                   desc='This property indicates whether print vendor note after line items.' />");
            sb.Append("<input name='shipvia'                                         desc='The ship mathod in the purchaseorder.' />");
            sb.Append("<input name='termsdescription'                                desc='The terms description of the purchaseorder.' />");
            sb.Append("<input name='vendornote'                                      desc='The vendor note in the purchaseorder.' />");
            sb.Append("<input name='vendorid'                                        desc='The vendor reference id of the purchaseorder.' />");

            // Outputs follow, each name carrying the "sage50:" prefix, while inputs carry none.
            sb.Append("<output name='sage50:key'                                     desc='The primary key of the purchaseorder.' />");
            sb.Append("<output name='sage50:accountid'                               desc='The account id of the purchaseorder.' />");
            sb.Append("<output name='sage50:accountdescription'                      desc='The account description of the purchaseorder' />");
            sb.Append("<output name='sage50:amount'                                  desc='The amount of the purchaseorder.' />");
            sb.Append("<output name='sage50:date'                                    desc='The date of the purchaseorder' />");
            sb.Append("<output name='sage50:isposted'                                desc='This property indicates whether the purchaseorder is posted. TBD' />");
            sb.Append("<output name='sage50:lastsavedat'                             desc='The last save date of the purchaseorder.' />");
            sb.Append("<output name='sage50:referencenumber'                         desc='The reference number of the purchaseorder. ' />");
            sb.Append("<output name='sage50:customerid'                              desc='The customer id in the purchaseorder. ' />");
            sb.Append("<output name='sage50:customername'                            desc='The customer name in the purchaseorder. ' />");
            sb.Append("<output name='sage50:discountamount'                          desc='The discount amount in the purchaseorser.' />");
            sb.Append("<output name='sage50:goodthroughdate'                         desc='The good throught date of the purchaseorder. ' />");
            sb.Append("<output name='sage50:internalnote'                            desc='The internal note in the purchaseorder. ' />");
            sb.Append("<output name='sage50:isclosed'                                desc='This property indicates whether the purchaseorder is closed. ' />");
            sb.Append("<output name='sage50:isdeleteallowed'                         desc='This property indicates whether the purchaseorder is deleted allowed. TBD.' />");
            sb.Append("<output name='sage50:isdropship'                              desc='This property indicates whether is drop ship in the purchaseorder. TBD.' />");
            sb.Append("<output name='sage50:issaveallowed'                           desc='This property indicates whether the purchaseorder is allow save. TBD' />");
            sb.Append("<output name='sage50:mainaddressname'                         desc='The remit name of the address. TBD.' />");
            // Address outputs are generated by the helper with the same prefixes used for the
            // inputs, so both sides of the address use one naming scheme.
            sb.Append(AddressOutputsWithoutSalesTax("sage50:", "mainaddress", GetEntityTypeName()));
            sb.Append("<output name='sage50:shippingname'                            desc='The ship to name of the address. TBD.' />");
            sb.Append(AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));
            sb.Append("<output name='sage50:printvendornoteafterlineitems'           desc='This property indicates whether print vendor note after line items. TBD' />");
            sb.Append("<output name='sage50:itemcount'                               desc='The count of lineitem in the purchaseorder. TBD' />");
            sb.Append("<output name='sage50:shipvia'                                 desc='The ship mathod in the purchaseorder.' />");
            sb.Append("<output name='sage50:termsdescription'                        desc='The terms description of the purchaseorder.' />");
            sb.Append("<output name='sage50:vendornote'                              desc='The vendor note in the purchaseorder.' />");
            sb.Append("<output name='sage50:vendorreferenceid'                       desc='The vendor reference id of the purchaseorder.' />");
            sb.Append("</rsb:info>");

            return sb.ToString();
        }

        public void ProcessRequest(RequestContext context)
        {
            // All request handling goes through the base class RunWithEntity.
            RunWithEntity(context);
        }

        /// <summary>
        /// Builds the load modifiers from the request and passes them, with the context and the
        /// company, to ri typed on PurchaseOrder and PurchaseOrderList. Whatever ri returns is
        /// discarded, and this method always returns null.
        /// </summary>
        protected override Object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company)
        {
            LoadModifiers modifiers = BuildLoadModifiers(context);
            
            ri<Sage.Peachtree.API.PurchaseOrder, Sage.Peachtree.API.PurchaseOrderList>(context, company, modifiers);         
            
            return null;
        }

        /// <summary>
        /// Returns a Key = value comparison when a key input is present, and null when context.rc
        /// gives null for "key". An empty string is not null, so it still yields a filter. For
        /// example, key "abc" gives the condition Key = 'abc'. The guid text is not checked here.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext context)
        {
            string guid = context.rc("key");

            if (guid != null)
            {
                // The left operand is the Key column and the right operand is the supplied text as
                // a literal value.
                ComparisonExpression condition = new ComparisonExpression(new FilterOperand("Key", OperandKind.Column), "=", new FilterOperand(guid, OperandKind.Value));
                return BuildFilterFromCondition(condition);
            }

            return null;
        }

        /// <summary>
        /// Copies the supplied inputs onto the loaded order, then saves it and calls the base hook.
        /// A field is assigned only when its input is present, so omitted inputs keep the stored
        /// value. Plain text fields accept an empty string and store it as is. The three lookups
        /// (accountid, customerid, vendorid) use IsNullOrEmpty, so an empty ID is skipped rather
        /// than rejected. Any unknown ID or unparsable value throws AdapterException before Save is
        /// reached, but fields assigned before the failing one have already been changed on the
        /// in-memory order.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
        {
            Sage.Peachtree.API.PurchaseOrder purchaseOrder = entity as Sage.Peachtree.API.PurchaseOrder;
            if (purchaseOrder != null)
            {
                if (!String.IsNullOrEmpty(context.rc("accountid")))
                {
                    // Resolves the account ID through FindAccount and stores only the account's
                    // Key as the reference. A null result is reported as a missing field, not
                    // silently skipped.
                    Sage.Peachtree.API.Account account = FindAccount(company, context.rc("accountid"));
                    if (account != null)
                    {
                        purchaseOrder.AccountReference = account.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "accountid"));
                    }
                }

                // The date is checked against null only, so an empty string still goes to
                // ParseDate. A ParseException is rewrapped into AdapterException with the field
                // name and the parser's message.
                if (context.rc("date") != null)
                {
                    try
                    {
                        purchaseOrder.Date = ParseDate(context.rc("date"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "date", ex.Message));
                    }
                }

                if (context.rc("referencenumber") != null)
                {
                    purchaseOrder.ReferenceNumber = context.rc("referencenumber");
                }

                if (!String.IsNullOrEmpty(context.rc("customerid")))
                {
                    // Customer lookup follows the same pattern as the account: the key is stored
                    // on success, and AdapterException naming "customerid" is thrown when no
                    // customer is found.
                    Sage.Peachtree.API.Customer customer = FindCustomer(company, context.rc("customerid"));
                    if (customer != null)
                    {
                        purchaseOrder.CustomerReference = customer.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "customerid"));
                    }
                }

                // GoodThroughDate uses the same parse-and-rewrap handling as date, reporting
                // "goodthroughdate" on failure.
                if (context.rc("goodthroughdate") != null)
                {
                    try
                    {
                        purchaseOrder.GoodThroughDate = ParseDate(context.rc("goodthroughdate"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(invalidInputMessage, "goodthroughdate", ex.Message));
                    }
                }

                if (context.rc("internalnote") != null)
                {
                    purchaseOrder.InternalNote = context.rc("internalnote");
                }

                if (context.rc("isclosed") != null)
                {
                    // Flags go through ParseBoolean with false as the second argument; the flag is
                    // assigned only when the input is present.
                    purchaseOrder.IsClosed = ParseBoolean(context.rc("isclosed"), false);
                }

                if (context.rc("isdropship") != null)
                {
                    purchaseOrder.IsDropShip = ParseBoolean(context.rc("isdropship"), false);
                }

                if (context.rc("mainaddressname") != null)
                {
                    // The name sits on the NameAndAddress wrapper, while the street fields are on
                    // its Address object, which ReadAddressBasic receives next.
                    purchaseOrder.MainAddress.Name = context.rc("mainaddressname");
                }

                // Runs whether or not a name was given, handing the order's main Address object
                // and the "mainaddress" prefix to ReadAddressBasic.
                ReadAddressBasic(context, purchaseOrder.MainAddress.Address, "mainaddress");

                if (context.rc("shippingname") != null)
                {
                    purchaseOrder.ShipToAddress.Name = context.rc("shippingname");
                }

                // Same handling for the ship-to address, under the "shipping" prefix.
                ReadAddressBasic(context, purchaseOrder.ShipToAddress.Address, "shipping");

                if (context.rc("printvendornoteafterlineitems") != null)
                {
                    purchaseOrder.PrintVendorNoteAfterLineItems = ParseBoolean(context.rc("printvendornoteafterlineitems"), false);
                }

                if (context.rc("shipvia") != null)
                {
                    purchaseOrder.ShipVia = context.rc("shipvia");
                }

                if (context.rc("termsdescription") != null)
                {
                    purchaseOrder.TermsDescription = context.rc("termsdescription");
                }

                if (context.rc("vendornote") != null)
                {
                    purchaseOrder.VendorNote = context.rc("vendornote");
                }

                if (!String.IsNullOrEmpty(context.rc("vendorid")))
                {
                    // Vendor lookup follows the account pattern; an unknown vendor ID throws
                    // AdapterException naming "vendorid".
                    Sage.Peachtree.API.Vendor vendor = FindVendor(company, context.rc("vendorid"));
                    if (vendor != null)
                    {
                        purchaseOrder.VendorReference = vendor.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "vendorid"));
                    }
                }
            }

            // Discount amount goes through ParseDecimal, and a ParseException becomes
            // AdapterException naming "discountamount".
            if (context.rc("discountamount") != null)
            {
                try
                {
                    purchaseOrder.DiscountAmount = ParseDecimal(context.rc("discountamount"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(invalidInputMessage, "discountamount", ex.Message));
                }
            }

            // The order is saved here, before base.OnBeforeSave runs with the same context,
            // company and entity.
            purchaseOrder.Save();            

            base.OnBeforeSave(context, company, entity);            
        }

        /// <summary>
        /// Returns the full purchase order list from the company's factory as an Object, with no
        /// filtering applied here.
        /// </summary>
        protected override Object LoadEntity(Sage.Peachtree.API.Company company)
        {
            Object list = company.Factories.PurchaseOrderFactory.List();

            return list;
        }
        
        /// <summary>
        /// Writes every output field of one purchase order through the Write helpers, then calls
        /// the base SaveEntity. Nothing happens for entities that are not a PurchaseOrder.
        /// References that are empty produce empty-string outputs instead of a load. When a
        /// reference is set, the referenced customer or vendor is loaded to report its ID and name.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
        {
            Sage.Peachtree.API.PurchaseOrder purchaseOrder = entity as Sage.Peachtree.API.PurchaseOrder;

            if (purchaseOrder != null)
            {
                // The key is written as the Guid's default string form, the same text
                // BuildFilterExpression later compares against the Key column.
                WriteValue(context, "key", purchaseOrder.Key.Guid.ToString());

                // The account is loaded only when the reference is set. Otherwise both account
                // outputs become empty strings, so the output set stays the same either way.
                if (!purchaseOrder.AccountReference.IsEmpty)
                {
                    Sage.Peachtree.API.Account account = purchaseOrder.AccountReference.Load(company);

                    WriteValue(context, "accountid", account.ID);
                    WriteValue(context, "accountdescription", account.Description);
                }
                else
                {
                    WriteValue(context, "accountid", string.Empty);
                    WriteValue(context, "accountdescription", string.Empty);
                }
                WriteDecimal(context, "amount", purchaseOrder.Amount);

                WriteDate(context, "date", purchaseOrder.Date);
                WriteValue(context, "isposted", purchaseOrder.IsPosted.ToString());
                WriteDate(context, "lastsavedat", purchaseOrder.LastSavedAt);
                WriteValue(context, "referencenumber", purchaseOrder.ReferenceNumber);
                
                // When a customer is set and the order's own ship-to is entirely null, the
                // customer's ShipToContact name and address are reported instead. With no
                // customer, the shipping outputs are all empty, even if the order has a ship-to
                // address of its own.
                if (!purchaseOrder.CustomerReference.IsEmpty)
                {
                    Sage.Peachtree.API.Customer customer = purchaseOrder.CustomerReference.Load(company);
                    WriteValue(context, "customerid", customer.ID);
                    WriteValue(context, "customername", customer.Name);

                    if (IsAddressEmpty(purchaseOrder.ShipToAddress))
                    {
                        WriteValue(context, "shippingname", customer.ShipToContact.Name);
                        WriteAddressBasic(context, customer.ShipToContact.Address, "shipping");
                    }
                    else
                    {
                        WriteValue(context, "shippingname", purchaseOrder.ShipToAddress.Name);
                        WriteAddressBasic(context, purchaseOrder.ShipToAddress.Address, "shipping");
                    }
                }
                else
                {
                    WriteValue(context, "customerid", string.Empty);
                    WriteValue(context, "customername", string.Empty);
                    WriteValue(context, "shippingname", string.Empty);
                    WriteEmptyAddress(context, "shipping");
                }

                WriteDecimal(context, "discountamount", purchaseOrder.DiscountAmount);

                // GoodThroughDate is nullable; a missing value is written as an empty string
                // instead of a date.
                if (purchaseOrder.GoodThroughDate.HasValue)
                {
                    WriteDate(context, "goodthroughdate", purchaseOrder.GoodThroughDate.Value);
                }
                else
                {
                    WriteValue(context, "goodthroughdate", String.Empty);
                }

                WriteValue(context, "internalnote", purchaseOrder.InternalNote);
                WriteValue(context, "isclosed", purchaseOrder.IsClosed.ToString());
                WriteValue(context, "isdeleteallowed", purchaseOrder.IsDeleteAllowed.ToString());
                WriteValue(context, "isdropship", purchaseOrder.IsDropShip.ToString());
                WriteValue(context, "issaveallowed", purchaseOrder.IsSaveAllowed.ToString());

                // Main address values are written here unconditionally and written again in the
                // vendor branch below.
                WriteValue(context, "mainaddressname", purchaseOrder.MainAddress.Name);
                WriteAddressBasic(context, purchaseOrder.MainAddress.Address, "mainaddress");

                WriteValue(context, "printvendornoteafterlineitems", purchaseOrder.PrintVendorNoteAfterLineItems.ToString());
                // itemcount is the number of entries in PurchaseOrderLines; an order with three
                // lines reports 3.
                WriteInt(context, "itemcount", purchaseOrder.PurchaseOrderLines.Count);
                WriteValue(context, "shipvia", purchaseOrder.ShipVia);
                WriteValue(context, "termsdescription", purchaseOrder.TermsDescription);
                WriteValue(context, "vendornote", purchaseOrder.VendorNote);

                // The vendor branch mirrors the customer one. If the order's main address is
                // entirely null, the vendor's MailToContact name and address are reported; with no
                // vendor, mainaddressname and the main address outputs are written empty.
                if (!purchaseOrder.VendorReference.IsEmpty)
                {
                    Sage.Peachtree.API.Vendor vendor = purchaseOrder.VendorReference.Load(company);
                    WriteValue(context, "vendorid", vendor.ID);
                    if (IsAddressEmpty(purchaseOrder.MainAddress))
                    {
                        WriteValue(context, "mainaddressname", vendor.MailToContact.Name);
                        WriteAddressBasic(context, vendor.MailToContact.Address, "mainaddress");
                    }
                    else
                    {
                        WriteValue(context, "mainaddressname", purchaseOrder.MainAddress.Name);
                        WriteAddressBasic(context, purchaseOrder.MainAddress.Address, "mainaddress");
                    }
                }
                else
                {
                    WriteValue(context, "vendorid", string.Empty);
                    WriteValue(context, "mainaddressname", string.Empty);
                    WriteEmptyAddress(context, "mainaddress");
                }
                
                // The base class is called with the cast order only after all fields have been
                // written.
                base.SaveEntity(context, company, purchaseOrder);
            }
        }

        /// <summary>
        /// Returns the simple CLR type name "PurchaseOrder", which BuildInfoXml passes to the
        /// address input and output helpers.
        /// </summary>
        protected override String GetEntityTypeName()
        {
            string typeName = typeof(Sage.Peachtree.API.PurchaseOrder).Name;

            return typeName;
        }

        /// <summary>
        /// Turns a comparison into a Sage API filter. The operand text goes through ParseGuid, and
        /// PurchaseOrder.Key is compared for equality with an entity reference created from that
        /// guid.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression condition)
        {
            string guid = ParseGuid(condition.agl.agy);

            FilterExpression key = FilterExpression.Property("PurchaseOrder.Key");
            FilterExpression value = FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.PurchaseOrder>(guid));

            FilterExpression filter = FilterExpression.Equal(key, value);
            return filter;
        }

        /// <summary>
        /// Returns true only when the name and all seven checked address fields (Address1,
        /// Address2, City, Country, SalesTaxCode, State, Zip) are null. An empty string counts as
        /// present: an address whose Name is "" returns false, so SaveEntity keeps the order's own
        /// address instead of the contact fallback.
        /// </summary>
        bool IsAddressEmpty(Sage.Peachtree.API.NameAndAddress nameAndAddress)
        {
            if (nameAndAddress.Name != null
                || nameAndAddress.Address.Address1 != null
                || nameAndAddress.Address.Address2 != null
                || nameAndAddress.Address.City != null
                || nameAndAddress.Address.Country != null
                || nameAndAddress.Address.SalesTaxCode != null
                || nameAndAddress.Address.State != null
                || nameAndAddress.Address.Zip != null)
            {
                return false;
            }

            return true;
        }
    }
}
