/*
 * Lists sales order line items from a Sage 50 company as flat result rows, each row holding one
 * line's fields plus the fields of its parent order. GetLineOutputSchema describes those outputs
 * as an rsb:info XML fragment. WriteResults starts the run through the inherited RunWithCompany,
 * and ProcessCompany passes load modifiers built from the request to rH. BuildKeyFilter splits a
 * composite key of the form order-guid|line-guid: it filters on the order part and stores the line
 * part in the lineKey field. SaveEntity later reads lineKey to write only that one line, or every
 * line when it is null, and calls WriteSalesOrder for the order-level values before
 * base.SaveEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    /// <summary>
    /// Keeps per-instance state in lineKey, so the key filter built for a request decides what
    /// SaveEntity writes afterwards on the same instance.
    /// </summary>
    class SalesOrderLineSearch : SageOperation, IOperation
    {
        /// <summary>
        /// Line GUID text taken from the part after '|' in a key filter; null means every line of
        /// each matched order is written. It is assigned only in BuildKeyFilter, and only when the
        /// key contains '|'.
        /// </summary>
        private string lineKey = null;

        private static string operationName =
            "listsalesorderlineitem";

        /// <summary>
        /// Builds the output schema as one XML string. It opens an rsb:info element with a desc
        /// attribute, adds the inherited namespace declaration and the required and default input
        /// fragments, then adds one output element per value written by SaveEntity and
        /// WriteSalesOrder, and closes the element.
        /// </summary>
        public string GetLineOutputSchema()
        {
            StringBuilder sb = new StringBuilder();
            // The spaces inside the concatenated literal only pad the gap between the element name
            // and its desc attribute; XML reads them as an attribute separator.
            sb.Append("<rsb:info" +
                      "                                              desc='Searches salesorderlineitem in Sage 50 by customized criteria.'>");
            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            sb.Append(defaultInputs);

            // sage50:key is the composite order-guid|line-guid value, the same form BuildKeyFilter
            // splits, while sage50:salesorderkey holds only the order GUID.
            sb.Append("<output name='sage50:key'                               desc='The primary key of the salesorderlineitem table.'/>");
            sb.Append("<output name='sage50:salesorderkey'                     desc='The key of the salesorder.' />");
            sb.Append("<output name='sage50:referencenumber'                   desc='Transaction reference number.'/>");
            sb.Append("<output name='sage50:customername'                      desc='Customer name this transaction is recorded under.'/>");
            sb.Append("<output name='sage50:customerid'                        desc='Customer id this transaction is recorded under.'/>");
            sb.Append("<output name='sage50:salesrepresentativename'           desc='Reference to (initials of) sales rep.'/>");
            sb.Append("<output name='sage50:salesrepresentativeid'             desc='Reference to (initials of) sales rep.'/>");
            sb.Append("<output name='sage50:termsdescription'                  desc='Payment terms.'/>");
            sb.Append("<output name='sage50:customerpurchaseordernumber'       desc='Purchase Order number.'/>");
            // The billing and shipping address output blocks come from the inherited
            // AddressOutputsWithoutSalesTax, given the prefix, the block name and the type name
            // from GetEntityTypeName.
            sb.Append(AddressOutputsWithoutSalesTax("sage50:", "billing", GetEntityTypeName()));
            sb.Append("<output name='sage50:billingname'                       desc='The billing name in the salesorder.'/>");
            sb.Append(AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));
            sb.Append("<output name='sage50:shippingname'                      desc='The shipto name in the transaction. '/>");
            sb.Append("<output name='sage50:date'                              desc='Transaction date. '/>");
            sb.Append("<output name='sage50:shipvia'                           desc='Shipping method.'/>");
            sb.Append("<output name='sage50:shipdate'                          desc='Shipping date. '/>");
            sb.Append("<output name='sage50:shipbydate'                        desc='Shipping by date. '/>");
            sb.Append("<output name='sage50:customernote'                      desc='Note regarding this transaction.'/>");
            sb.Append("<output name='sage50:freightamount'                     desc='Freight on board.'/>");
            sb.Append("<output name='sage50:amount'                            desc='Total amount for this transaction.'/>");
            sb.Append("<output name='sage50:discountamount'                    desc='Discount amount for this transaction.'/>");
            sb.Append("<output name='sage50:discountdate'                      desc='Discount date.'/>");
            sb.Append("<output name='sage50:isclosed'                          desc='Whether this Sales Order is closed.'/>");
            sb.Append("<output name='sage50:isdropship'                        desc='Whether this Sales Order is a drop shipment.'/>");
            sb.Append("<output name='sage50:isdeleteallowed'                   desc='Whether this Sales Order is allowed to delete.'/>");
            sb.Append("<output name='sage50:issaveallowed'                     desc='Whether this Sales Order is allowed to save.'/>");
            sb.Append("<output name='sage50:salestaxamount'                    desc='Total sales tax applied to this transaction.'/>");
            sb.Append("<output name='sage50:salestaxcodedescription'           desc='The sales tax code description.'/>");
            sb.Append("<output name='sage50:salestaxcodeid'                    desc='The sales tax code id.'/>");
            // itemcount is the order's full line count, even when lineKey limits the output to one
            // line.
            sb.Append("<output name='sage50:itemcount'                         desc='The count of line items.'/>");
            // Per-line output names end in '#', matching the names SaveEntity writes for each
            // line.
            sb.Append("<output name='sage50:itemquantity#'                     desc='Item quantity.'/>");
            sb.Append("<output name='sage50:itemdescription#'                  desc='Item description.'/>");
            sb.Append("<output name='sage50:itemunitprice#'                    desc='Item unit price.'/>");
            sb.Append("<output name='sage50:itemtaxtype#'                      desc='Item tax type.'/>");
            sb.Append("<output name='sage50:itemamount#'                       desc='Total amount for this item.'/>");
            sb.Append("<output name='sage50:itemquantityshipped#'              desc='Quantity of shipped.'/>");
            sb.Append("<output name='sage50:itemjobdescription#'               desc='Item job description'/>");
            sb.Append("<output name='sage50:itemjobid#'                        desc='Item job id'/>");
            sb.Append("<output name='sage50:iteminventoryitemid#'                  desc='Item job inventoryitemid'/>");
            sb.Append("<output name='sage50:lineitemkey#'                      desc='The key of the salesorder lineitem.'/>");
            sb.Append("</rsb:info>");
            String result = sb.ToString();
            return result;
        }

        public void WriteResults(RequestContext context)
        {
            RunWithCompany(context);
        }

        /// <summary>
        /// Builds load modifiers from the request and passes them with the company to rH, typed to
        /// SalesOrder and SalesOrderList; null is returned in every case.
        /// </summary>
        protected override object ProcessCompany(RequestContext context, Company company)
        {
            Sage.Peachtree.API.Collections.Generic.LoadModifiers fm = BuildLoadModifiers(context);
            rH<SalesOrder, SalesOrderList>(context, company, fm);
            object tmpo1 = null;
            return tmpo1;
        }

        /// <summary>
        /// Returns the list object created by SalesOrderFactory.List(), typed as object to match
        /// the override; nothing is loaded or filtered here.
        /// </summary>
        protected override object LoadEntity(Company company)
        {
            object l = company.Factories.SalesOrderFactory.List();
            return l;
        }

        /// <summary>
        /// Writes output for one entity, and ignores anything that is not a SalesOrder. Each
        /// written line gets its own fields, the composite key and all of the order's fields, and
        /// base.SaveEntity is called once per written line, after those values are set.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Company company, Entity entity)
        {
            SalesOrder d = entity as SalesOrder;
            if (d != null)
            {
                // Single-line mode writes only the line whose GUID text equals lineKey. The match
                // is an ordinal, case-sensitive string comparison against Guid.ToString(), which
                // gives lowercase hyphenated text, so a key in uppercase or in braces matches no
                // line and the order writes nothing.
                if (this.lineKey != null)
                {
                    foreach (SalesOrderLine l in d.SalesOrderLines)
                    {
                        if (this.lineKey.Equals(l.Key.Guid.ToString()))
                        {
                            WriteDecimal(context, "itemquantity#", l.Quantity);
                            WriteValue(context, "itemdescription#", l.Description);
                            WriteDecimal(context, "itemunitprice#", l.UnitPrice);
                            WriteInt(context, "itemtaxtype#", l.SalesTaxType);
                            WriteDecimal(context, "itemamount#", l.Amount);
                            WriteDecimal(context, "itemquantityshipped#", l.QuantityShipped);

                            // Job fields are loaded through the reference only when it is set;
                            // otherwise both are written as empty strings, so every row has the
                            // same outputs.
                            if (!l.JobReference.IsEmpty)
                            {
                                Job j = l.JobReference.Load(company);
                                WriteValue(context, "itemjobdescription#", j.Description);
                                WriteValue(context, "itemjobid#", j.ID);
                            }
                            else
                            {
                                WriteValue(context, "itemjobdescription#", "");
                                WriteValue(context, "itemjobid#", "");
                            }

                            // Same pattern for the inventory item ID: an empty reference gives an
                            // empty string.
                            if (!l.InventoryItemReference.IsEmpty)
                            {
                                InventoryItem i = l.InventoryItemReference.Load(company) as InventoryItem;
                                WriteValue(context, "iteminventoryitemid#", i.ID);
                            }
                            else
                            {
                                WriteValue(context, "iteminventoryitemid#", "");
                            }

                            // Example: order GUID G and line GUID L give the key 'G|L'. Passing
                            // that key back into BuildKeyFilter filters on G and sets lineKey to
                            // L, which selects this same line again.
                            WriteValue(context, "key", d.Key.Guid.ToString() + "|" +
                                         l.Key.Guid.ToString());
                            WriteValue(context, "lineitemkey#", l.Key.Guid.ToString());

                            // Order-level values are written after the line values and before
                            // base.SaveEntity, so each row carries both.
                            WriteSalesOrder(context, company, d);
                            base.SaveEntity(context, company, entity);
                            // Stops after the first match, so this mode writes at most one row per
                            // order.
                            break;
                        }
                    }
                }
                else
                {
                    // All-lines mode writes one row per line; an order with no lines writes
                    // nothing.
                    foreach (SalesOrderLine l in d.SalesOrderLines)
                    {
                        WriteDecimal(context, "itemquantity#", l.Quantity);
                        WriteValue(context, "itemdescription#", l.Description);
                        WriteDecimal(context, "itemunitprice#", l.UnitPrice);
                        WriteInt(context, "itemtaxtype#", l.SalesTaxType);
                        WriteDecimal(context, "itemamount#", l.Amount);
                        WriteDecimal(context, "itemquantityshipped#", l.QuantityShipped);
                        if (!l.JobReference.IsEmpty)
                        {
                            Job j = l.JobReference.Load(company);
                            WriteValue(context, "itemjobdescription#", j.Description);
                            WriteValue(context, "itemjobid#", j.ID);
                        }
                        else
                        {
                            WriteValue(context, "itemjobdescription#", "");
                            WriteValue(context, "itemjobid#", "");
                        }

                        if (!l.InventoryItemReference.IsEmpty)
                        {
                            InventoryItem i = l.InventoryItemReference.Load(company) as InventoryItem;
                            WriteValue(context, "iteminventoryitemid#", i.ID);
                        }
                        else
                        {
                            WriteValue(context, "iteminventoryitemid#", "");
                        }

                        WriteValue(context, "lineitemkey#", l.Key.Guid.ToString());

                        WriteValue(context, "key", d.Key.Guid.ToString() + "|" +
                                     l.Key.Guid.ToString());
                        // WriteSalesOrder and base.SaveEntity run inside the loop. With three
                        // lines, the order's fields are written three times and base.SaveEntity is
                        // called three times.
                        WriteSalesOrder(context, company, d);
                        base.SaveEntity(context, company, entity);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the CLR type name 'SalesOrder', which is also passed to
        /// AddressOutputsWithoutSalesTax in the schema.
        /// </summary>
        protected override String GetEntityTypeName()
        {
            String name = typeof (SalesOrder).Name;

            return name;
        }

        /// <summary>
        /// Turns a key comparison into a filter on SalesOrder.Key, splitting the string from
        /// expression.agl.agy on '|'. With 'G|L' the filter uses G and lineKey becomes L. With
        /// 'G|L|X' the third part is ignored. Without '|' the whole string is parsed and lineKey
        /// keeps its current value.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            String key = expression.agl.agy;
            // A null key skips the split and goes straight to ParseGuid.
            if (key != null)
            {
                var cpnt = key.Split('|');
                if (cpnt.Length > 1)
                {
                    key = cpnt[0];
                    lineKey = cpnt[1];
                }
            }
            // The filter compares SalesOrder.Key with a reference built from the parsed order
            // GUID, so whole orders match; choosing the line is left to SaveEntity.
            var expr =
                FilterExpression.Equal(
                    FilterExpression.Property("SalesOrder.Key"),
                    FilterExpression.Constant(EntityReference.Create<SalesOrder>(ParseGuid(key))));
            return expr;
        }

        /// <summary>
        /// Writes all order-level outputs for one order. Each missing reference or nullable value
        /// has a branch that writes an empty string, so every call writes the same set of names.
        /// </summary>
        private void WriteSalesOrder(RequestContext context, Company company, SalesOrder order)
        {
            WriteValue(context, "salesorderkey", order.Key.Guid.ToString());
            WriteValue(context, "referencenumber", order.ReferenceNumber);

            if (!order.CustomerReference.IsEmpty)
            {
                Customer cus = order.CustomerReference.Load(company);
                WriteValue(context, "customername", cus.Name);
                WriteValue(context, "customerid", cus.ID);

                if (cus.BillToContact != null && cus.BillToContact.Address != null)
                {
                    WriteAddressBasic(context, cus.BillToContact.Address, "billing");
                }
                else
                {
                    WriteEmptyAddress(context, "billing");
                }
                // billingname is written from the customer's bill-to contact in this branch, after
                // either the address or the empty address above.
                WriteValue(context, "billingname", cus.BillToContact.Name);

                // Shipping source: if the customer has a ship-to contact with an address, the
                // order's own ShipToAddress is used when IsEmptyAddress finds any field set, and
                // the customer's ship-to otherwise. If the customer has no ship-to contact or
                // address, shipping is written empty even when the order has its own ship-to
                // values.
                if (cus.ShipToContact != null && cus.ShipToContact.Address != null)
                {
                    if (IsEmptyAddress(order.ShipToAddress))
                    {
                        WriteAddressBasic(context, cus.ShipToContact.Address, "shipping");
                        WriteValue(context, "shippingname", cus.ShipToContact.Name);
                    }
                    else
                    {
                        WriteValue(context, "shippingname", order.ShipToAddress.Name);
                        WriteAddressBasic(context, order.ShipToAddress.Address, "shipping");
                    }
                }
                else
                {
                    WriteEmptyAddress(context, "shipping");
                    WriteValue(context, "shippingname", "");
                }
            }
            else
            {
                WriteValue(context, "customername", "");
                WriteValue(context, "customerid", "");
                WriteEmptyAddress(context, "billing");
                WriteEmptyAddress(context, "shipping");
                WriteValue(context, "shippingname", "");
                WriteValue(context, "billingname", "");
            }

            // The sales rep's name and ID come from the loaded employee, or both are empty when no
            // rep is referenced.
            if (!order.SalesRepresentativeReference.IsEmpty)
            {
                Employee emp = order.SalesRepresentativeReference.Load(company);
                WriteValue(context, "salesrepresentativename", emp.Name);
                WriteValue(context, "salesrepresentativeid", emp.ID);
            }
            else
            {
                WriteValue(context, "salesrepresentativename", "");
                WriteValue(context, "salesrepresentativeid", "");
            }

            WriteValue(context, "termsdescription", order.TermsDescription);
            WriteValue(context, "customerpurchaseordernumber", order.CustomerPurchaseOrderNumber);

            // Date is written directly; ShipDate, ShipByDate and DiscountDate are nullable and
            // become empty strings when they have no value.
            WriteDate(context, "date", order.Date);
            WriteValue(context, "shipvia", order.ShipVia);

            if (order.ShipDate.HasValue)
            {
                WriteDate(context, "shipdate", order.ShipDate.Value);
            }
            else
            {
                WriteValue(context, "shipdate", "");
            }

            if (order.ShipByDate.HasValue)
            {
                WriteDate(context, "shipbydate", order.ShipByDate.Value);
            }
            else
            {
                WriteValue(context, "shipbydate", "");
            }

            WriteValue(context, "customernote", order.CustomerNote);
            WriteDecimal(context, "freightamount", order.FreightAmount);
            WriteDecimal(context, "amount", order.Amount);
            WriteDecimal(context, "discountamount", order.DiscountAmount);
            if (order.DiscountDate.HasValue)
            {
                WriteDate(context, "discountdate", order.DiscountDate.Value);
            }
            else
            {
                WriteValue(context, "discountdate", "");
            }
            // Flags are written as bool.ToString() text, 'True' or 'False'.
            WriteValue(context, "isclosed", order.IsClosed.ToString());
            WriteValue(context, "isdropship", order.IsDropShip.ToString());
            WriteValue(context, "isdeleteallowed", order.IsDeleteAllowed.ToString());
            WriteValue(context, "issaveallowed", order.IsSaveAllowed.ToString());
            WriteDecimal(context, "salestaxamount", order.SalesTaxAmount);

            if (!order.SalesTaxCodeReference.IsEmpty)
            {
                SalesTaxCode sa = order.SalesTaxCodeReference.Load(company);
                WriteValue(context, "salestaxcodedescription", sa.Description);
                WriteValue(context, "salestaxcodeid", sa.ID);
            }
            else
            {
                WriteValue(context, "salestaxcodedescription", "");
                WriteValue(context, "salestaxcodeid", "");
            }
            // Counts every line on the order, not only the lines written.
            WriteInt(context, "itemcount", order.SalesOrderLines.Count);
        }

        /// <summary>
        /// Treats an address as empty only when Name and all seven Address fields (Address1,
        /// Address2, City, Country, SalesTaxCode, State, Zip) are null. An empty string counts as
        /// set, so a ship-to whose only value is a Zip of '' still counts as the order's own
        /// address.
        /// </summary>
        private bool IsEmptyAddress(NameAndAddress address)
        {
            bool ret;
            if (address.Name != null || address.Address.Address1 != null || address.Address.Address2 != null ||
                        address.Address.City != null || address.Address.Country != null ||
                        address.Address.SalesTaxCode != null ||
                        address.Address.State != null || address.Address.Zip != null)
            {
                ret = false;
            }
            else
            {
                ret = true;
            }
            return ret;
        }
    }
}
