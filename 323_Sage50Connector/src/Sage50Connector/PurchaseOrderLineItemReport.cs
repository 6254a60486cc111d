/*
 * Reports purchase orders from a Sage 50 company with one output row per order line, repeating the
 * order's header fields beside each line's own fields. GetXmlDefinition describes those rows. Run
 * passes control to the inherited RunWithCompany, and the class overrides the ProcessCompany,
 * LoadEntity, SaveEntity, BuildKeyFilter and GetEntityTypeName members of SageOperation.
 * BuildKeyFilter accepts a key of the form orderGuid|lineGuid, filters on the order part and keeps
 * the line part in lineItemKey. SaveEntity reads lineItemKey to decide whether to emit one line or
 * every line. fillMasterTableData writes the header fields for each emitted row, and
 * isUsedSpecAddr chooses between the order's own address and the linked customer's or vendor's
 * contact address.
 */
namespace Sage50Connector
{
	using System;
	using System.Text;
	using System.Windows.Forms;

    class PurchaseOrderLineItemReport : SageOperation, IOperation
    {

        private static String ProcName = "listpurchaseorderlineitem";

        #region IOperation Members

        /// <summary>
        /// Instance state shared between BuildKeyFilter, which sets it, and SaveEntity, which reads
        /// it. It is null until BuildKeyFilter receives a key containing "|". Nothing in this class
        /// clears it afterwards, so it keeps the last line key stored on this instance.
        /// </summary>
        private String lineItemKey = null;

        /// <summary>
        /// Builds the rsb:info XML that describes the inputs and outputs of this operation. Inputs
        /// come from the shared SageOperation fragments. Each output name after the "sage50:"
        /// prefix is a field name that SaveEntity or fillMasterTableData writes, so adding a field
        /// means changing both places.
        /// </summary>
        public String GetXmlDefinition()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info " +
                "   desc='Searches purchaseorderlineitem in Sage 50.'>");
            // The order of the appends matters: namespace, required inputs and default inputs come
            // before any output element, and the closing tag must stay last.
            sb.Append(SageOperation.namespaceDeclaration);
            sb.Append(SageOperation.requiredInputs);
            sb.Append(SageOperation.defaultInputs);
            // The key is the order GUID and the line GUID joined by "|", the same form that
            // BuildKeyFilter splits apart.
            sb.Append("<output name='sage50:key' " +
                "   desc='The primary key of the purchaseorder and format purchaseorderkey|purchaseorderlineitemkey.' />");
            sb.Append("<output name='sage50:purchaseorderkey' " +
                "   desc='The key of the purchaseorder but not the primary key of the lineitem.' />");

            sb.Append("<output name='sage50:accountid' " +
                "   desc='The account id of the purchaseorder.' />");
            sb.Append("<output name='sage50:accountdescription' " +
                "   desc='The account description of the purchaseorder' />");
            sb.Append("<output name='sage50:amount' " +
                "   desc='The amount of the purchaseorder.' />");
            sb.Append("<output name='sage50:date' " +
                "   desc='The date of the purchaseorder' />");
            sb.Append("<output name='sage50:isposted' " +
                "   desc='This property indicates whether the purchaseorder is posted. TBD' />");
            sb.Append("<output name='sage50:lastsavedat' " +
                "   desc='The last save date of the purchaseorder.' />");
            sb.Append("<output name='sage50:referencenumber' " +
                "   desc='The reference number of the purchaseorder. ' />");
            sb.Append("<output name='sage50:customerid' " +
                "   desc='The customer id in the purchaseorder. ' />");
            sb.Append("<output name='sage50:customername' " +
                "   desc='The customer name in the purchaseorder. ' />");
            sb.Append("<output name='sage50:discountamount' " +
                "   desc='The discount amount in the purchaseorser.' />");
            sb.Append("<output name='sage50:goodthroughdate' " +
                "   desc='The good throught date of the purchaseorder. ' />");
            sb.Append("<output name='sage50:internalnote' " +
                "   desc='The internal note in the purchaseorder. ' />");
            sb.Append("<output name='sage50:isclosed' " +
                "   desc='This property indicates whether the purchaseorder is closed. ' />");
            sb.Append("<output name='sage50:isdeleteallowed' " +
                "   desc='This property indicates whether the purchaseorder is deleted allowed. TBD.' />");
            sb.Append("<output name='sage50:isdropship' " +
                "   desc='This property indicates whether is drop ship in the purchaseorder. TBD.' />");
            sb.Append("<output name='sage50:issaveallowed' " +
                "   desc='This property indicates whether the purchaseorder is allow save. TBD' />");
            sb.Append("<output name='sage50:mainaddressname' " +
                "   desc='The remit name of the address. TBD.' />");
            // The address outputs for the order's main address are generated by the shared helper
            // under the "mainaddress" prefix, with the entity type name passed along.
            // fillMasterTableData writes them through WriteAddressBasic or WriteEmptyAddress using
            // the same prefix.
            sb.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "mainaddress", GetEntityTypeName()));

            sb.Append("<output name='sage50:shippingname' " +
                "   desc='The ship to name of the address. TBD.' />");
            // Same generated address block as above, but under the "shipping" prefix used for the
            // ship-to address.
            sb.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));

            sb.Append("<output name='sage50:printvendornoteafterlineitems' " +
                "   desc='This property indicates whether print vendor note after line items. TBD' />");

            // The outputs ending in "#" are the per-line fields that SaveEntity writes from a
            // PurchaseOrderLine. The order-level outputs around them come from
            // fillMasterTableData.
            sb.Append("<output name='sage50:lineitemkey#' " +
                "   desc='This property indicates whether print vendor note after line items. TBD' />");
            sb.Append("<output name='sage50:itemaccountid#' " +
                "   desc='The account id in the purchase order line of the purchaseorder. TBD' />");
            sb.Append("<output name='sage50:itemamount#' " +
                "   desc='The amount in the purchase order line of the purchaseorder.' />");
            sb.Append("<output name='sage50:itemdescription#' " +
                "   desc='The description in the purchase order line of the purchaseorder. TBD' />");
            sb.Append("<output name='sage50:itemisused#' " +
                "   desc='This property indicates whether the purchase order line is used of the purchaseorder. TBD.' />");
            sb.Append("<output name='sage50:iteminventoryitemid#' " +
                "   desc='The inventory id in the purchase order line of the purchaseorder.' />");
            sb.Append("<output name='sage50:itemjobid#' " +
                "   desc='The job id in the purchase order line of the purchaseorder.' />");
            sb.Append("<output name='sage50:itemquantity#' " +
                "   desc='The quantity in the purchase order line of the purchaseorder.' />");
            sb.Append("<output name='sage50:itemquantityreceived#' " +
                "   desc='The received quantity in the purchase order line of the purchaseorder. ' />");
            sb.Append("<output name='sage50:itemunitprice#' " +
                "   desc='The unit price in the purchase order line of the purchaseorder. TBD' />");

            sb.Append("<output name='sage50:shipvia' " +
                "   desc='The ship mathod in the purchaseorder.' />");
            sb.Append("<output name='sage50:termsdescription' " +
                "   desc='The terms description of the purchaseorder.' />");
            sb.Append("<output name='sage50:vendornote' " +
                "   desc='The vendor note in the purchaseorder.' />");
            sb.Append("<output name='sage50:vendorid' " +
                "   desc='The vendor reference id of the purchaseorder.' />");
            sb.Append("</rsb:info>");
            String info = sb.ToString();
            return info;
        }

        /// <summary>
        /// Entry point from the host. All the work is delegated to the inherited RunWithCompany
        /// with the same request context.
        /// </summary>
        public void Run(RequestContext dataTbl)
        {
            this.RunWithCompany(dataTbl);
        }

        #endregion

        #region abstract methods implemention

        /// <summary>
        /// Builds load modifiers from the request and loads the PurchaseOrder list through the
        /// inherited generic loader. The loaded list is not passed back: this method returns null
        /// in every case.
        /// </summary>
        protected override System.Object ProcessCompany(RequestContext sageDataTbl, Sage.Peachtree.API.Company sageAcct)
        {
            Sage.Peachtree.API.Collections.Generic.LoadModifiers loadModifiers = BuildLoadModifiers(sageDataTbl);

            LoadEntityList<Sage.Peachtree.API.PurchaseOrder, Sage.Peachtree.API.PurchaseOrderList>
                (sageDataTbl, sageAcct, loadModifiers);

            Object list = null;
            return list;
        }

        /// <summary>
        /// Returns the company's unfiltered purchase-order list from the PurchaseOrderFactory,
        /// typed as object for the base class.
        /// </summary>
        protected override object LoadEntity(Sage.Peachtree.API.Company sageAcct)
        {
            Object list = sageAcct.Factories.PurchaseOrderFactory.List();
            return list;
        }

        /// <summary>
        /// Writes output rows for one loaded purchase order. Each row holds the line fields, then
        /// the header fields from fillMasterTableData, then a call to base.SaveEntity. Entities
        /// that are not a PurchaseOrder produce nothing.
        /// </summary>
        protected override void SaveEntity(RequestContext sageDataTbl, Sage.Peachtree.API.Company sageAcct, Sage.Peachtree.API.Entity sageEntity)
        {
            Sage.Peachtree.API.PurchaseOrder v = sageEntity as Sage.Peachtree.API.PurchaseOrder;
            if (v != null)
            {
                // Single-line mode, used when BuildKeyFilter stored a line key. Only lines whose
                // GUID matches produce a row. If no line matches, the order yields no rows at all.
                if (lineItemKey != null)
                {
                    foreach (Sage.Peachtree.API.PurchaseOrderLine line in v.PurchaseOrderLines)
                    {
                        // The comparison is an ordinal, case-sensitive string match against
                        // Guid.ToString(), which gives the lowercase hyphenated form. A line key
                        // sent in braces or in uppercase therefore never matches.
                        if (lineItemKey.Equals(line.Key.Guid.ToString()))
                        {
                            // The composite key is orderGuid|lineGuid, so a client can pass it
                            // back as the input key to fetch this single line.
                            WriteValue(sageDataTbl, "key", v.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                            WriteValue(sageDataTbl, "lineitemkey#", line.Key.Guid.ToString());
                            // An empty account reference is written as an empty string rather than
                            // loaded, so the column is present on every row.
                            if (!line.AccountReference.IsEmpty)
                            {
                                WriteValue(sageDataTbl, "itemaccountid#", line.AccountReference.Load(sageAcct).ID);
                            }
                            else
                            {
                                WriteValue(sageDataTbl, "itemaccountid#", "");
                            }
                            WriteDecimal(sageDataTbl, "itemamount#", line.Amount);
                            WriteValue(sageDataTbl, "itemdescription#", line.Description);
                            WriteValue(sageDataTbl, "itemisused#", line.IsUsed.ToString());

                            // The inventory item is loaded only when the reference is set.
                            // Otherwise the column gets an empty string, like the account and job
                            // columns.
                            if (!line.InventoryItemReference.IsEmpty)
                            {
                                Sage.Peachtree.API.InventoryItem item = line.InventoryItemReference.Load(sageAcct) as Sage.Peachtree.API.InventoryItem;
                                WriteValue(sageDataTbl, "iteminventoryitemid#", item.ID);
                            }
                            else
                            {
                                WriteValue(sageDataTbl, "iteminventoryitemid#", "");
                            }

                            if (!line.JobReference.IsEmpty)
                            {
                                WriteValue(sageDataTbl, "itemjobid#", line.JobReference.Load(sageAcct).ID);
                            }
                            else
                            {
                                WriteValue(sageDataTbl, "itemjobid#", "");
                            }
                            // Quantities and price go through WriteDecimal, while the ID columns
                            // above are plain strings.
                            WriteDecimal(sageDataTbl, "itemquantity#", line.Quantity);
                            WriteDecimal(sageDataTbl, "itemquantityreceived#", line.QuantityReceived);
                            WriteDecimal(sageDataTbl, "itemunitprice#", line.UnitPrice);

                            // The header fields are written after the line fields and before the
                            // row is handed to the base class, so every row carries the full order
                            // data.
                            fillMasterTableData(sageDataTbl, sageAcct, v);

                            // Called once per matching line. This is the point where the fields
                            // written above become one row.
                            base.SaveEntity(sageDataTbl, sageAcct, sageEntity);
                        }
                    }
                }
                else
                {
                    // All-lines mode: each line of the order becomes its own row. For example, an
                    // order with 3 lines produces 3 base.SaveEntity calls, each with the same
                    // header values and different line values. An order with no lines produces
                    // none.
                    foreach (Sage.Peachtree.API.PurchaseOrderLine line in v.PurchaseOrderLines)
                    {
                        WriteValue(sageDataTbl, "key", v.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                        WriteValue(sageDataTbl, "lineitemkey#", line.Key.Guid.ToString());
                        if (!line.AccountReference.IsEmpty)
                        {
                            WriteValue(sageDataTbl, "itemaccountid#", line.AccountReference.Load(sageAcct).ID);
                        }
                        else
                        {
                            WriteValue(sageDataTbl, "itemaccountid#", "");
                        }
                        WriteDecimal(sageDataTbl, "itemamount#", line.Amount);
                        WriteValue(sageDataTbl, "itemdescription#", line.Description);
                        WriteValue(sageDataTbl, "itemisused#", line.IsUsed.ToString());

                        if (!line.InventoryItemReference.IsEmpty)
                        {
                            Sage.Peachtree.API.InventoryItem item = line.InventoryItemReference.Load(sageAcct) as Sage.Peachtree.API.InventoryItem;
                            WriteValue(sageDataTbl, "iteminventoryitemid#", item.ID);
                        }
                        else
                        {
                            WriteValue(sageDataTbl, "iteminventoryitemid#", "");
                        }

                        if (!line.JobReference.IsEmpty)
                        {
                            WriteValue(sageDataTbl, "itemjobid#", line.JobReference.Load(sageAcct).ID);
                        }
                        else
                        {
                            WriteValue(sageDataTbl, "itemjobid#", "");
                        }
                        WriteDecimal(sageDataTbl, "itemquantity#", line.Quantity);
                        WriteDecimal(sageDataTbl, "itemquantityreceived#", line.QuantityReceived);
                        WriteDecimal(sageDataTbl, "itemunitprice#", line.UnitPrice);

                        // The header is refilled for every line, so each row is complete on its
                        // own.
                        fillMasterTableData(sageDataTbl, sageAcct, v);

                        base.SaveEntity(sageDataTbl, sageAcct, sageEntity);
                    }

                }
            }
        }

        /// <summary>
        /// Yields "PurchaseOrder", the CLR type name. GetXmlDefinition also passes this name to the
        /// address output helper.
        /// </summary>
        protected override string GetEntityTypeName()
        {
            String objName = typeof(Sage.Peachtree.API.PurchaseOrder).Name;

            return objName;
        }

        /// <summary>
        /// Turns the request key into an equality filter on PurchaseOrder.Key, and as a side effect
        /// may store a line key.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(QueryContext ee)
        {
            String key = ee.InputParams.Key;
            string[] keys;
            if (key != null)
            {
                // Example: a key "orderGuid|lineGuid" splits into two parts. The first part
                // becomes the order key to filter on, and the second is stored in lineItemKey for
                // SaveEntity.
                keys = StringHelper.Split(key, "|");
                // A key with no "|" is used whole as the order key and leaves lineItemKey as it
                // was.
                if (keys.Length > 1)
                {
                    key = keys[0];
                    this.lineItemKey = keys[1];
                }
            }
            // The filter matches only on the order part of the key. Narrowing to one line happens
            // later, in SaveEntity.
            Sage.Peachtree.API.Collections.Generic.FilterExpression expres =
                    Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("PurchaseOrder.Key"),
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(
                    Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.PurchaseOrder>(
                    ParseGuid(key))));
            return expres;
        }
        #endregion
        /// <summary>
        /// Writes the order-level columns shared by every line row, including purchaseorderkey,
        /// which holds the order GUID alone, unlike the composite key.
        /// </summary>
        private void fillMasterTableData(RequestContext sageDataTbl, Sage.Peachtree.API.Company sageAcct, Sage.Peachtree.API.PurchaseOrder v)
        {
            WriteValue(sageDataTbl, "purchaseorderkey", v.Key.Guid.ToString());
            // Account, customer and vendor references are loaded only when set; each empty
            // reference writes empty strings instead.
            if (!v.AccountReference.IsEmpty)
            {
                Sage.Peachtree.API.Account account = v.AccountReference.Load(sageAcct);
                WriteValue(sageDataTbl, "accountid", account.ID);
                WriteValue(sageDataTbl, "accountdescription", account.Description);
            }
            else
            {
                WriteValue(sageDataTbl, "accountid", "");
                WriteValue(sageDataTbl, "accountdescription", "");
            }
            WriteDecimal(sageDataTbl, "amount", v.Amount);
            WriteDate(sageDataTbl, "date", v.Date);
            WriteValue(sageDataTbl, "isposted", v.IsPosted.ToString());
            WriteDate(sageDataTbl, "lastsavedat", v.LastSavedAt);
            WriteValue(sageDataTbl, "referencenumber", v.ReferenceNumber);
            if (!v.CustomerReference.IsEmpty)
            {
                Sage.Peachtree.API.Customer customer = v.CustomerReference.Load(sageAcct);
                WriteValue(sageDataTbl, "customerid", customer.ID);
                WriteValue(sageDataTbl, "customername", customer.Name);
                // When the order's ship-to name and address fields are all null, the customer's
                // ShipToContact is reported. Otherwise the order's own ship-to values are
                // reported.
                if (isUsedSpecAddr(v.ShipToAddress))
                {
                    WriteValue(sageDataTbl, "shippingname", customer.ShipToContact.Name);
                    WriteAddressBasic(sageDataTbl, customer.ShipToContact.Address, "shipping");
                }
                else
                {
                    WriteValue(sageDataTbl, "shippingname", v.ShipToAddress.Name);

                    WriteAddressBasic(sageDataTbl, v.ShipToAddress.Address, "shipping");
                }

            }
            else
            {
                // With no customer, the shipping name and address are written empty so those
                // columns still exist on the row.
                WriteValue(sageDataTbl, "customerid", "");
                WriteValue(sageDataTbl, "customername", "");
                WriteValue(sageDataTbl, "shippingname", "");
                WriteEmptyAddress(sageDataTbl, "shipping");
            }
            WriteDecimal(sageDataTbl, "discountamount", v.DiscountAmount);
            // GoodThroughDate is nullable; an absent value becomes an empty string instead of a
            // date.
            if (v.GoodThroughDate.HasValue)
            {
                WriteDate(sageDataTbl, "goodthroughdate", v.GoodThroughDate.Value);
            }
            else
            {
                WriteValue(sageDataTbl, "goodthroughdate", "");
            }
            WriteValue(sageDataTbl, "internalnote", v.InternalNote);
            WriteValue(sageDataTbl, "isclosed", v.IsClosed.ToString());
            WriteValue(sageDataTbl, "isdeleteallowed", v.IsDeleteAllowed.ToString());
            WriteValue(sageDataTbl, "isdropship", v.IsDropShip.ToString());
            WriteValue(sageDataTbl, "issaveallowed", v.IsSaveAllowed.ToString());
            // The main address is written here from the order itself and then written again in the
            // vendor branch below, which may replace it with the vendor's MailToContact or with
            // empty values.
            WriteValue(sageDataTbl, "mainaddressname", v.MainAddress.Name);

            WriteAddressBasic(sageDataTbl, v.MainAddress.Address, "mainaddress");
            WriteValue(sageDataTbl, "printvendornoteafterlineitems", v.PrintVendorNoteAfterLineItems.ToString());
            WriteValue(sageDataTbl, "shipvia", v.ShipVia);
            WriteValue(sageDataTbl, "termsdescription", v.TermsDescription);
            WriteValue(sageDataTbl, "vendornote", v.VendorNote);
            if (!v.VendorReference.IsEmpty)
            {
                Sage.Peachtree.API.Vendor vendor = v.VendorReference.Load(sageAcct);
                WriteValue(sageDataTbl, "vendorid", vendor.ID);
                // The same rule as for shipping: an order main address whose fields are all null
                // falls back to the vendor's MailToContact.
                if (isUsedSpecAddr(v.MainAddress))
                {
                    WriteValue(sageDataTbl, "mainaddressname", vendor.MailToContact.Name);
                    WriteAddressBasic(sageDataTbl, vendor.MailToContact.Address, "mainaddress");
                }
                else
                {
                    WriteValue(sageDataTbl, "mainaddressname", v.MainAddress.Name);
                    WriteAddressBasic(sageDataTbl, v.MainAddress.Address, "mainaddress");
                }
            }
            else
            {
                // With no vendor, the vendor ID, main address name and main address are all
                // written empty.
                WriteValue(sageDataTbl, "vendorid", "");
                WriteValue(sageDataTbl, "mainaddressname", "");
                WriteEmptyAddress(sageDataTbl, "mainaddress");
            }
        }
        /// <summary>
        /// Returns true only when the name and every checked address field (Address1, Address2,
        /// City, Country, SalesTaxCode, State, Zip) are null. A true result makes the callers use
        /// the customer's or vendor's contact address instead of the order's own.
        /// </summary>
        private bool isUsedSpecAddr(Sage.Peachtree.API.NameAndAddress name)
        {
            bool isUsed;

            // A single non-null field, even a lone Zip, counts as a filled-in address, and the
            // result is false.
            if (name.Name != null || name.Address.Address1 != null || name.Address.Address2 != null || name.Address.City != null || name.Address.Country != null || name.Address.SalesTaxCode != null || name.Address.State != null || name.Address.Zip != null)
            {
                isUsed = false;
            }
            else
            {
                isUsed = true;
            }

            return isUsed;
        }
    }
}
