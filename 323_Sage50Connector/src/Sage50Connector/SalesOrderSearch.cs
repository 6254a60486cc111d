/*
 * Lists whole sales orders from a Sage 50 company and writes one result row of order-level fields
 * per SalesOrder. GetOutputSchema describes those fields as an rsb:info XML fragment. WriteResults
 * starts the run through the inherited RunWithCompany, and ProcessCompany passes load modifiers
 * built from the request to rH. BuildKeyFilter turns a key comparison into an equality filter on
 * SalesOrder.Key, and SaveEntity calls WriteSalesOrder and then base.SaveEntity for each order.
 * sage50:key here is the plain order GUID, and no per-line fields are written.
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
    /// Holds no per-request state: every value written comes from the entity passed to SaveEntity
    /// and from the company.
    /// </summary>
    class SalesOrderSearch : SageOperation, IOperation
    {
        private static string operationName =
            "listsalesorder";


        /// <summary>
        /// Builds the schema string: an rsb:info header with desc, the inherited namespace and
        /// input fragments, then one output per value WriteSalesOrder writes, and finally the
        /// closing tag.
        /// </summary>
        public string GetOutputSchema()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info" +
                      "                                              desc='Searches salesorder in Sage 50 by customized criteria.'>");
            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            sb.Append(defaultInputs);

            // sage50:key is the order GUID text alone, so it can be used as a key filter value
            // without a '|' part.
            sb.Append("<output name='sage50:key'                               desc='The primary key of the salesorder.' />");
            sb.Append("<output name='sage50:referencenumber'                   desc='Transaction reference number.'/>");
            sb.Append("<output name='sage50:customername'                      desc='Customer name this transaction is recorded under.'/>");
            sb.Append("<output name='sage50:customerid'                        desc='Customer id this transaction is recorded under.'/>");
            sb.Append("<output name='sage50:salesrepresentativename'           desc='Reference to (initials of) sales rep.'/>");
            sb.Append("<output name='sage50:salesrepresentativeid'             desc='Reference to (initials of) sales rep.'/>");
            sb.Append("<output name='sage50:termsdescription'                  desc='Payment terms.'/>");
            sb.Append("<output name='sage50:customerpurchaseordernumber'       desc='Purchase Order number.'/>");
            // The billing and shipping address blocks come from AddressOutputsWithoutSalesTax,
            // using the SalesOrder type name from GetEntityTypeName.
            sb.Append(AddressOutputsWithoutSalesTax("sage50:", "billing", GetEntityTypeName()));
            sb.Append("<output name='sage50:billingname'                       desc='The billing name in the salesorder.'/>");
            sb.Append(AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));
            sb.Append("<output name='sage50:shippingname'                        desc='The shipto name in the transaction. '/>");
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
            // itemcount reports how many lines the order has; the lines themselves are not part of
            // this schema.
            sb.Append("<output name='sage50:itemcount'                         desc='The count of line items.'/>");
            sb.Append("</rsb:info>");
            String result = sb.ToString();
            return result;
        }

        public void WriteResults(RequestContext context)
        {
            RunWithCompany(context);
        }

        /// <summary>
        /// Load modifiers from the request go with the company to rH for SalesOrder and
        /// SalesOrderList, and null is returned in every case.
        /// </summary>
        protected override object ProcessCompany(RequestContext context, Company company)
        {
            Sage.Peachtree.API.Collections.Generic.LoadModifiers fm = BuildLoadModifiers(context);
            rH<SalesOrder, SalesOrderList>(context, company, fm);
            object tmpo1 = null;
            return tmpo1;
        }

        /// <summary>
        /// Supplies the list object from SalesOrderFactory.List(); nothing is loaded or filtered
        /// here.
        /// </summary>
        protected override object LoadEntity(Company company)
        {
            object l = company.Factories.SalesOrderFactory.List();
            return l;
        }

        /// <summary>
        /// Writes one row per order and skips entities that are not a SalesOrder. All of the
        /// order's values are written before base.SaveEntity is called.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Company company, Entity entity)
        {
            SalesOrder d = entity as SalesOrder;
            if (d != null)
            {
                WriteSalesOrder(context, company, d);
                base.SaveEntity(context, company, entity);
            }
        }

        /// <summary>
        /// Returns 'SalesOrder', which is also passed to AddressOutputsWithoutSalesTax for the
        /// schema.
        /// </summary>
        protected override String GetEntityTypeName()
        {
            String name = typeof (SalesOrder).Name;

            return name;
        }

        /// <summary>
        /// Parses the whole string from expression.agl.agy as one GUID. A composite 'G|L' key is
        /// not split here, so it reaches ParseGuid unchanged.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            var expr =
                FilterExpression.Equal(
                    FilterExpression.Property("SalesOrder.Key"),
                    FilterExpression.Constant(EntityReference.Create<SalesOrder>(ParseGuid(expression.agl.agy))));
            return expr;
        }

        /// <summary>
        /// Writes every order-level output on every call, with an empty string wherever a reference
        /// is empty or a nullable date has no value, so each row has the same names. The order GUID
        /// is written under key.
        /// </summary>
        private void WriteSalesOrder(RequestContext context, Company company, SalesOrder order)
        {
            WriteValue(context, "key", order.Key.Guid.ToString());
            WriteValue(context, "referencenumber", order.ReferenceNumber);

            if (!order.CustomerReference.IsEmpty)
            {
                // The customer name, ID, billing address and billing name come from the loaded
                // customer and its bill-to contact.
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
                WriteValue(context, "billingname", cus.BillToContact.Name);

                // Shipping uses the order's own ShipToAddress when any of its fields is set, and
                // the customer's ship-to contact otherwise. Both require the customer to have a
                // ship-to contact with an address; without one, shipping is written empty.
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

            // The sales rep's name and ID come from the loaded employee, or are empty strings when
            // no rep is referenced.
            if(!order.SalesRepresentativeReference.IsEmpty)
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

            WriteDate(context, "date", order.Date);
            WriteValue(context, "shipvia", order.ShipVia);

            // The nullable ShipDate, ShipByDate and DiscountDate fall back to empty strings; Date
            // is always written as a date.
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
            // Flags are written as 'True' or 'False' through bool.ToString().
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
            // An order with four lines writes 4 here.
            WriteInt(context, "itemcount", order.SalesOrderLines.Count);
        }

        /// <summary>
        /// An address counts as empty only when Name and all seven Address fields are null. Any
        /// non-null value, including an empty string, makes it non-empty and selects the order's
        /// own ship-to.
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
