/*
 * Reports purchase orders from a Sage 50 company with one output row per order, without per-line
 * detail apart from a line count. GetXmlDefinition describes the row, and Run passes control to
 * the inherited RunWithCompany. SaveEntity writes the header fields of each order and hands the
 * row to the base class. isUsedSpecAddr decides whether the order's own ship-to and main addresses
 * or the linked customer's and vendor's contact addresses are reported. BuildKeyFilter filters on
 * the whole input key as an order GUID.
 */
namespace Sage50Connector
{
	using System;
	using System.Text;
	using System.Windows.Forms;

    class PurchaseOrderReport : SageOperation, IOperation
    {

        private static String ProcName = "listpurchaseorder";

        #region IOperation Members

        /// <summary>
        /// Builds the rsb:info XML for this operation: the shared input fragments, then one output
        /// per field that SaveEntity writes, with the address outputs generated by the shared
        /// helper.
        /// </summary>
        public String GetXmlDefinition()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info " +
                "   desc='Searches purchaseorder in Sage 50 by customized criteria.'>");
            sb.Append(SageOperation.namespaceDeclaration);
            sb.Append(SageOperation.requiredInputs);
            sb.Append(SageOperation.defaultInputs);
            // Here the key is the order GUID alone, unlike the line report, which joins the order
            // and line GUIDs.
            sb.Append("<output name='sage50:key' " +
                "   desc='The primary key of the purchaseorder.' />");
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
            sb.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "mainaddress", GetEntityTypeName()));

            sb.Append("<output name='sage50:shippingname' " +
                "   desc='The ship to name of the address. TBD.' />");
            sb.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));

            sb.Append("<output name='sage50:printvendornoteafterlineitems' " +
                "   desc='This property indicates whether print vendor note after line items. TBD' />");
            // Holds the number of lines on the order, written by SaveEntity from
            // PurchaseOrderLines.Count.
            sb.Append("<output name='sage50:itemcount' " +
                "   desc='The countof the lineitem in the purchaseorder. TBD' />");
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
        /// Entry point from the host; it delegates everything to the inherited RunWithCompany.
        /// </summary>
        public void Run(RequestContext dataTbl)
        {
            this.RunWithCompany(dataTbl);
        }

        #endregion

        #region abstract methods implemention

        /// <summary>
        /// Loads the PurchaseOrder list with the load modifiers built from the request. The method
        /// returns null in every case, so the list is not passed back to the caller.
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
        /// Returns the company's unfiltered purchase-order list from the PurchaseOrderFactory.
        /// </summary>
        protected override object LoadEntity(Sage.Peachtree.API.Company sageAcct)
        {
            Object list = sageAcct.Factories.PurchaseOrderFactory.List();
            return list;
        }

        /// <summary>
        /// Writes one row per PurchaseOrder and finishes it with base.SaveEntity. Any other entity
        /// type writes nothing.
        /// </summary>
        protected override void SaveEntity(RequestContext sageDataTbl, Sage.Peachtree.API.Company sageAcct, Sage.Peachtree.API.Entity sageEntity)
        {
            Sage.Peachtree.API.PurchaseOrder entity = sageEntity as Sage.Peachtree.API.PurchaseOrder;
            if (entity != null)
            {
                WriteValue(sageDataTbl, "key", entity.Key.Guid.ToString());
                // Each reference is loaded only when set; an empty reference writes empty strings
                // so the columns are always present.
                if (!entity.AccountReference.IsEmpty)
                {
                    Sage.Peachtree.API.Account account = entity.AccountReference.Load(sageAcct);
                    WriteValue(sageDataTbl, "accountid", account.ID);
                    WriteValue(sageDataTbl, "accountdescription", account.Description);
                }
                else
                {
                    WriteValue(sageDataTbl, "accountid", "");
                    WriteValue(sageDataTbl, "accountdescription", "");
                }
                WriteDecimal(sageDataTbl, "amount", entity.Amount);
                WriteDate(sageDataTbl, "date", entity.Date);
                WriteValue(sageDataTbl, "isposted", entity.IsPosted.ToString());
                WriteDate(sageDataTbl, "lastsavedat", entity.LastSavedAt);
                WriteValue(sageDataTbl, "referencenumber", entity.ReferenceNumber);
                if (!entity.CustomerReference.IsEmpty)
                {
                    Sage.Peachtree.API.Customer customer = entity.CustomerReference.Load(sageAcct);
                    WriteValue(sageDataTbl, "customerid", customer.ID);
                    WriteValue(sageDataTbl, "customername", customer.Name);
                    // When every ship-to field of the order is null, the customer's ShipToContact
                    // name and address are reported instead.
                    if (isUsedSpecAddr(entity.ShipToAddress))
                    {
                        WriteValue(sageDataTbl, "shippingname", customer.ShipToContact.Name);
                        WriteAddressBasic(sageDataTbl, customer.ShipToContact.Address, "shipping");
                    }
                    else
                    {
                        WriteValue(sageDataTbl, "shippingname", entity.ShipToAddress.Name);
                        WriteAddressBasic(sageDataTbl, entity.ShipToAddress.Address, "shipping");
                    }
                }
                else
                {
                    WriteValue(sageDataTbl, "customerid", "");
                    WriteValue(sageDataTbl, "customername", "");
                    WriteValue(sageDataTbl, "shippingname", "");
                    WriteEmptyAddress(sageDataTbl, "shipping");
                }
                WriteDecimal(sageDataTbl, "discountamount", entity.DiscountAmount);
                // An absent GoodThroughDate is written as an empty string.
                if (entity.GoodThroughDate.HasValue)
                {
                    WriteDate(sageDataTbl, "goodthroughdate", entity.GoodThroughDate.Value);
                }
                else
                {
                    WriteValue(sageDataTbl, "goodthroughdate", "");
                }
                WriteValue(sageDataTbl, "internalnote", entity.InternalNote);
                WriteValue(sageDataTbl, "isclosed", entity.IsClosed.ToString());
                WriteValue(sageDataTbl, "isdeleteallowed", entity.IsDeleteAllowed.ToString());
                WriteValue(sageDataTbl, "isdropship", entity.IsDropShip.ToString());
                WriteValue(sageDataTbl, "issaveallowed", entity.IsSaveAllowed.ToString());
                // The main address written here can be written again in the vendor branch below,
                // where it may be replaced by the vendor's MailToContact or by empty values.
                WriteValue(sageDataTbl, "mainaddressname", entity.MainAddress.Name);

                WriteAddressBasic(sageDataTbl, entity.MainAddress.Address, "mainaddress");

                WriteValue(sageDataTbl, "printvendornoteafterlineitems", entity.PrintVendorNoteAfterLineItems.ToString());
                // For example, an order with 3 lines writes 3 here. An order with no lines writes
                // 0.
                WriteInt(sageDataTbl, "itemcount", entity.PurchaseOrderLines.Count);
                WriteValue(sageDataTbl, "shipvia", entity.ShipVia);
                WriteValue(sageDataTbl, "termsdescription", entity.TermsDescription);
                WriteValue(sageDataTbl, "vendornote", entity.VendorNote);
                if (!entity.VendorReference.IsEmpty)
                {
                    Sage.Peachtree.API.Vendor vendor = entity.VendorReference.Load(sageAcct);
                    WriteValue(sageDataTbl, "vendorid", vendor.ID);
                    // A main address whose checked fields are all null falls back to the vendor's
                    // MailToContact.
                    if (isUsedSpecAddr(entity.MainAddress))
                    {
                        WriteValue(sageDataTbl, "mainaddressname", vendor.MailToContact.Name);
                        WriteAddressBasic(sageDataTbl, vendor.MailToContact.Address, "mainaddress");
                    }
                    else
                    {
                        WriteValue(sageDataTbl, "mainaddressname", entity.MainAddress.Name);
                        WriteAddressBasic(sageDataTbl, entity.MainAddress.Address, "mainaddress");
                    }
                }
                else
                {
                    WriteValue(sageDataTbl, "vendorid", "");
                    WriteValue(sageDataTbl, "mainaddressname", "");
                    WriteEmptyAddress(sageDataTbl, "mainaddress");
                }
                // Called once per order, after every field has been written.
                base.SaveEntity(sageDataTbl, sageAcct, sageEntity);
            }
        }

        protected override string GetEntityTypeName()
        {
            String objName = typeof(Sage.Peachtree.API.PurchaseOrder).Name;

            return objName;
        }

        /// <summary>
        /// Builds an equality filter on PurchaseOrder.Key from the full input key parsed as a GUID.
        /// No "|" splitting happens here.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(QueryContext ee)
        {
            Sage.Peachtree.API.Collections.Generic.FilterExpression expres = 
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("PurchaseOrder.Key"),
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(
                    Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.PurchaseOrder>(
                    ParseGuid(ee.InputParams.Key))));
            return expres;
        }
        #endregion

        /// <summary>
        /// Returns true only when the name and all of Address1, Address2, City, Country,
        /// SalesTaxCode, State and Zip are null, which sends the callers to the contact address.
        /// Any single non-null field gives false.
        /// </summary>
        private bool isUsedSpecAddr(Sage.Peachtree.API.NameAndAddress name)
        {
            bool isUsed;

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
