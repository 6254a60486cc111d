/*
 * Updates one line of a Sage 50 sales order, plus any order header fields the request supplies,
 * and then reports the whole order. The "key" input holds the order GUID and the line GUID joined
 * by "|". BuildFilterExpression wraps that value in a Key comparison. BuildKeyFilter, given such a
 * comparison, filters on the order GUID and stores the line GUID in the lineItemKey field.
 * OnBeforeSave copies the supplied header inputs onto the loaded order, applies the line inputs to
 * the line whose GUID equals lineItemKey, and saves. SaveEntity then writes one set of outputs for
 * every line, combining per-line values with the order-level values from WriteOrderOutputs.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;
using System.Linq;
namespace Sage50Connector
{
    /// <summary>
    /// Derives from SageOperation for its lookup helpers (FindCustomer, FindEmployee, FindJob),
    /// parsers (ParseDate, ParseDecimal, ParseInt, ParseBoolean) and writers (WriteValue,
    /// WriteDecimal, WriteDate), and overrides its hooks. The instance field lineItemKey carries
    /// state from key parsing into the save step, so both steps must run on the same instance.
    /// </summary>
    internal class SalesOrderLineUpdate : SageOperation, IOperation
    {
        /// <summary>
        /// Concatenates fixed strings into one rsb:info element. The inputs come first and the
        /// outputs after them. Address entries are generated by SageOperation helpers using the
        /// entity type name, and the method reads no request input.
        /// </summary>
        public string BuildInfoXml()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // The runs of spaces in these literals only line up the attributes in the emitted
            // text; whitespace between attributes does not change the XML values.
            builder.Append("<rsb:info" + "                                       " + "desc='" + @"Updates a salesorderLineItem in Sage 50" + "'>");
            builder.Append(SageOperation.namespaceDeclaration);
            builder.Append(SageOperation.requiredInputs);
            // Of the inputs listed in this method, only key is marked required. Its value is
            // expected in the "orderGuid|lineGuid" form that BuildKeyFilter splits and SaveEntity
            // writes back.
            builder.Append("<input name='key'" + "                               " + "desc='" + @"The primary key of the salesorderLineItem." + "' required='" + @"true" + "'/>");
            builder.Append("<input name='referencenumber'" + "                   " + "desc='" + @"The reference number of the salesorder." + @"'/>");
            builder.Append("<input name='customerid'" + "                        " + "desc='" + @"The customer id in this transaction is recorded under." + @"'/>");
            builder.Append("<input name='salesrepresentativeid'" + "             " + "desc='" + @"Reference to (initials of) sales rep." + @"'/>");
            builder.Append("<input name='termsdescription'" + "                  " + "desc='" + @"Payment terms." + @"'/>");
            builder.Append("<input name='customerpurchaseordernumber'" + "       " + "desc='" + @"Purchase Order number." + @"'/>");
            builder.Append("<input name='shippingname'" + "                      " + "desc='" + @"The name in shipping address of the Purchase Order number." + @"'/>");
            // Shipping address inputs use the "shipping" prefix, the same prefix OnBeforeSave
            // passes to ReadAddress, so the advertised names and the names read stay in step.
            builder.Append(SageOperation.AddressInputsWithoutSalesTax("shipping", GetEntityTypeName(), false));
            builder.Append("<input name='date'" + "                              " + "desc='" + @"Transaction date. " + @"'/>");
            builder.Append("<input name='shipvia'" + "                           " + "desc='" + @"Shipping method." + @"'/>");
            builder.Append("<input name='shipdate'" + "                          " + "desc='" + @"Shipping date. " + @"'/>");
            builder.Append("<input name='shipbydate'" + "                        " + "desc='" + @"Shipping by date. " + @"'/>");
            builder.Append("<input name='customernote'" + "                      " + "desc='" + @"Note regarding this transaction." + @"'/>");
            builder.Append("<input name='freightamount'" + "                     " + "desc='" + @"Freight on board." + @"'/>");
            builder.Append("<input name='discountamount'" + "                    " + "desc='" + @"Discount amount for this transaction." + @"'/>");
            builder.Append("<input name='discountdate'" + "                      " + "desc='" + @"Discount date." + @"'/>");
            builder.Append("<input name='isclosed'" + "                          " + "desc='" + @"Whether this Sales Order is closed." + @"'/>");
            builder.Append("<input name='isdropship'" + "                        " + "desc='" + @"Whether this Sales Order is a drop shipment." + @"'/>");
            builder.Append("<input name='salestaxcodeid'" + "                    " + "desc='" + @"The sales tax code id." + @"'/>");
            builder.Append("<input name='item_behavior'" + "                     " + "desc='" + @"The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update." + "' values='" + "ADD,DELETE,UPDATE" + @"'/>");
            builder.Append("<input name='lineitemkey'" + "                       " + "desc='" + @"The primary key of the lineitem, it used in update and delete a lineitem." + @"'/>");
            builder.Append("<input name='itemquantity'" + "                      " + "desc='" + @"Item quantity." + @"'/>");
            builder.Append("<input name='itemdescription'" + "                   " + "desc='" + @"Item description." + @"'/>");
            builder.Append("<input name='itemunitprice'" + "                     " + "desc='" + @"Item unit price." + @"'/>");
            builder.Append("<input name='itemtaxtype'" + "                       " + "desc='" + @"Item tax type." + @"'/>");
            builder.Append("<input name='itemamount'" + "                        " + "desc='" + @"Total amount for this item." + @"'/>");
            builder.Append("<input name='itemjobid'" + "                         " + "desc='" + @"Item job id." + @"'/>");
            // ApplyLineInputs also accepts iteminventoryitemid as an alternative name, but only
            // this name is advertised.
            builder.Append("<input name='inventoryitemid'" + "                   " + "desc='" + @"Inventory item id'" + @"/>");
            // The key output has the same "orderGuid|lineGuid" form as the key input, so a
            // returned key can be sent back unchanged to update that line again.
            builder.Append("<output name='sage50:key" + "'" + "                               " + "desc='" + @"The primary key of the salesorderlineitem table." + @"'/>");
            builder.Append("<output name='sage50:salesorderkey" + "'" + "                     " + "desc='" + @"The key of the salesorder." + "' />");
            builder.Append("<output name='sage50:referencenumber" + "'" + "                   " + "desc='" + @"Transaction reference number." + @"'/>");
            builder.Append("<output name='sage50:customername" + "'" + "                      " + "desc='" + @"Customer name this transaction is recorded under." + @"'/>");
            builder.Append("<output name='sage50:customerid" + "'" + "                        " + "desc='" + @"Customer id this transaction is recorded under." + @"'/>");
            builder.Append("<output name='sage50:salesrepresentativename" + "'" + "           " + "desc='" + @"Reference to (initials of) sales rep.TBD" + @"'/>");
            builder.Append("<output name='sage50:salesrepresentativeid" + "'" + "             " + "desc='" + @"Reference to (initials of) sales rep.TBD" + @"'/>");
            builder.Append("<output name='sage50:termsdescription" + "'" + "                  " + "desc='" + @"Payment terms." + @"'/>");
            builder.Append("<output name='sage50:customerpurchaseordernumber" + "'" + "       " + "desc='" + @"Purchase Order number." + @"'/>");
            // Billing outputs are filled from the customer's bill-to contact in WriteOrderOutputs;
            // the order itself supplies no billing address here.
            builder.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "billing", GetEntityTypeName()));
            builder.Append("<output name='sage50:billingname" + "'" + "                       " + "desc='" + @"The billing name in the salesorder." + @"'/>");
            builder.Append("<output name='sage50:shippingname" + "'" + "                      " + "desc='" + @"The shipping name in the salesorder." + @"'/>");
            builder.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));
            builder.Append("<output name='sage50:date" + "'" + "                              " + "desc='" + @"Transaction date. " + @"'/>");
            builder.Append("<output name='sage50:shipvia" + "'" + "                           " + "desc='" + @"Shipping method." + @"'/>");
            builder.Append("<output name='sage50:shipdate" + "'" + "                          " + "desc='" + @"Shipping date. " + @"'/>");
            builder.Append("<output name='sage50:shipbydate" + "'" + "                        " + "desc='" + @"Shipping by date. " + @"'/>");
            builder.Append("<output name='sage50:customernote" + "'" + "                      " + "desc='" + @"Note regarding this transaction." + @"'/>");
            builder.Append("<output name='sage50:freightamount" + "'" + "                     " + "desc='" + @"Freight on board." + @"'/>");
            builder.Append("<output name='sage50:amount" + "'" + "                            " + "desc='" + @"Total amount for this transaction." + @"'/>");
            builder.Append("<output name='sage50:discountamount" + "'" + "                    " + "desc='" + @"Discount amount for this transaction." + @"'/>");
            builder.Append("<output name='sage50:discountdate" + "'" + "                      " + "desc='" + @"Discount date." + @"'/>");
            builder.Append("<output name='sage50:isclosed" + "'" + "                          " + "desc='" + @"Whether this Sales Order is closed." + @"'/>");
            builder.Append("<output name='sage50:isdropship" + "'" + "                        " + "desc='" + @"Whether this Sales Order is a drop shipment." + @"'/>");
            builder.Append("<output name='sage50:isdeleteallowed" + "'" + "                   " + "desc='" + @"Whether this Sales Order is allowed to delete." + @"'/>");
            builder.Append("<output name='sage50:issaveallowed" + "'" + "                     " + "desc='" + @"Whether this Sales Order is allowed to save." + @"'/>");
            builder.Append("<output name='sage50:salestaxamount" + "'" + "                    " + "desc='" + @"Total sales tax applied to this transaction." + @"'/>");
            builder.Append("<output name='sage50:salestaxcodedescription" + "'" + "           " + "desc='" + @"The sales tax code description." + @"'/>");
            builder.Append("<output name='sage50:salestaxcodeid" + "'" + "                    " + "desc='" + @"The sales tax code id." + @"'/>");
            // itemcount is the number of lines on the whole order, not the number of lines
            // updated.
            builder.Append("<output name='sage50:itemcount" + "'" + "                         " + "desc='" + @"The count of line items." + @"'/>");
            // Outputs ending in "#" are written once per line item by SaveEntity. The outputs
            // above them are order-level values repeated alongside every line.
            builder.Append("<output name='sage50:itemquantity#" + "'" + "                     " + "desc='" + @"Item quantity." + @"'/>");
            builder.Append("<output name='sage50:itemdescription#" + "'" + "                  " + "desc='" + @"Item description." + @"'/>");
            builder.Append("<output name='sage50:itemunitprice#" + "'" + "                    " + "desc='" + @"Item unit price." + @"'/>");
            builder.Append("<output name='sage50:itemtaxtype#" + "'" + "                      " + "desc='" + @"Item tax type." + @"'/>");
            builder.Append("<output name='sage50:itemamount#" + "'" + "                       " + "desc='" + @"Total amount for this item." + @"'/>");
            builder.Append("<output name='sage50:itemquantityshipped#" + "'" + "              " + "desc='" + @"Quantity of shipped." + @"'/>");
            builder.Append("<output name='sage50:itemjobdescription#" + "'" + "               " + "desc='" + @"Item job description" + @"'/>");
            builder.Append("<output name='sage50:itemjobid#" + "'" + "                        " + "desc='" + @"Item job id" + @"'/>");
            builder.Append("<output name='sage50:inventoryitemid#" + "'" + "                  " + "desc='" + @"Item inventory reference id" + @"'/>");
            builder.Append("<output name='sage50:lineitemkey#" + "'" + "                      " + "desc='" + @"The primary key in the lineitem of the salesorder." + @"'/>");
            builder.Append("</rsb:info>");
            string result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Delegates the whole request to the base class's RunWithEntity.
        /// </summary>
        public void Prepare(RequestContext context)
        {
            RunWithEntity(context);
        }

        /// <summary>
        /// Builds load modifiers from the request and passes them to the generic ProcessEntities
        /// for sales orders. It returns null because the results reach the caller through the
        /// context writes made in SaveEntity.
        /// </summary>
        protected override object ProcessCompany(RequestContext context, Company company)
        {
            LoadModifiers modifiers = BuildLoadModifiers(context);
            ProcessEntities<SalesOrder, SalesOrderList>(context, company, modifiers);
            object result = null;
            return result;
        }

        /// <summary>
        /// With no key input, no filter is built and null is returned. Otherwise the Key property
        /// is compared with the raw key text, which still holds both GUIDs joined by "|".
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext context)
        {
            string text = context.GetInput("key");
            if (text != null)
            {
                ComparisonExpression comparison = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property), "=", new FilterOperand(text, OperandKind.Value));
                return BuildFilterFromCondition(comparison);
            }
            return null;
        }

        /// <summary>
        /// Copies header inputs onto the order before it is saved. An absent (null) input leaves
        /// its field unchanged. An empty string overwrites plain text fields, but ID lookups skip
        /// it. An unknown ID or an unparsable value throws AdapterException, and the order is not
        /// saved by this method.
        /// </summary>
        protected override void OnBeforeSave(RequestContext context, Company company, Entity entity)
        {
            SalesOrder salesOrder = entity as SalesOrder;
            if (salesOrder != null)
            {
                // This is a null check rather than IsNullOrEmpty, so an empty referencenumber sets
                // the field to an empty string, while an absent one leaves it as it was.
                if (context.GetInput("referencenumber") != null)
                {
                    salesOrder.ReferenceNumber = context.GetInput("referencenumber");
                }
                // ID lookups use IsNullOrEmpty, so customerid="" is ignored rather than looked up.
                // A non-empty ID with no matching customer aborts the update with a
                // field-not-found message.
                if (!String.IsNullOrEmpty(context.GetInput("customerid")))
                {
                    Customer customer = FindCustomer(company, context.GetInput("customerid"));
                    if (customer != null)
                    {
                        salesOrder.CustomerReference = customer.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "customerid"));
                    }
                }

                if (!String.IsNullOrEmpty(context.GetInput("salesrepresentativeid")))
                {
                    Employee employee = FindEmployee(company, context.GetInput("salesrepresentativeid"));
                    if (employee != null)
                    {
                        salesOrder.SalesRepresentativeReference = employee.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "salesrepresentativeid"));
                    }
                }
                if (context.GetInput("termsdescription") != null)
                {
                    salesOrder.TermsDescription = context.GetInput("termsdescription");
                }
                if (context.GetInput("shippingname") != null)
                {
                    salesOrder.ShipToAddress.Name = context.GetInput("shippingname");
                }
                // ReadAddress runs on every update, whether or not any shipping inputs are
                // present.
                ReadAddress(context, salesOrder.ShipToAddress.Address, "shipping");
                if (context.GetInput("customerpurchaseordernumber") != null)
                {
                    salesOrder.CustomerPurchaseOrderNumber = context.GetInput("customerpurchaseordernumber");
                }
                if (context.GetInput("date") != null)
                {
                    // Every date and number input follows this pattern: the parser's
                    // ParseException is rethrown as AdapterException naming the input and carrying
                    // the parser's message.
                    ParseException parseError;
                    try
                    {
                        salesOrder.Date = SageOperation.ParseDate(context.GetInput("date"));
                    }
                    catch (ParseException exception)
                    {
                        parseError = exception;
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "date", parseError.Message));
                    }
                }
                if (context.GetInput("shipvia") != null)
                {
                    salesOrder.ShipVia = context.GetInput("shipvia");
                }
                if (context.GetInput("shipdate") != null)
                {
                    ParseException parseError;
                    try
                    {
                        salesOrder.ShipDate = SageOperation.ParseDate(context.GetInput("shipdate"));
                    }
                    catch (ParseException exception)
                    {
                        parseError = exception;
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "shipdate", parseError.Message));
                    }
                }
                if (context.GetInput("shipbydate") != null)
                {
                    ParseException parseError;
                    try
                    {
                        salesOrder.ShipByDate = SageOperation.ParseDate(context.GetInput("shipbydate"));
                    }
                    catch (ParseException exception)
                    {
                        parseError = exception;
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "shipbydate", parseError.Message));
                    }
                }
                if (context.GetInput("customernote") != null)
                {
                    salesOrder.CustomerNote = context.GetInput("customernote");
                }
                if (context.GetInput("freightamount") != null)
                {
                    ParseException parseError;
                    try
                    {
                        salesOrder.FreightAmount = SageOperation.ParseDecimal(context.GetInput("freightamount"));
                    }
                    catch (ParseException exception)
                    {
                        parseError = exception;
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "freightamount", parseError.Message));
                    }
                }
                if (context.GetInput("discountamount") != null)
                {
                    ParseException parseError;
                    try
                    {
                        salesOrder.DiscountAmount = SageOperation.ParseDecimal(context.GetInput("discountamount"));
                    }
                    catch (ParseException exception)
                    {
                        parseError = exception;
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "discountamount", parseError.Message));
                    }
                }
                if (context.GetInput("discountdate") != null)
                {
                    ParseException parseError;
                    try
                    {
                        salesOrder.DiscountDate = SageOperation.ParseDate(context.GetInput("discountdate"));
                    }
                    catch (ParseException exception)
                    {
                        parseError = exception;
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "discountdate", parseError.Message));
                    }
                }
                if (context.GetInput("isclosed") != null)
                {
                    // ParseBoolean receives false as its second argument. Whenever isclosed is
                    // present, the parsed result replaces IsClosed.
                    salesOrder.IsClosed = SageOperation.ParseBoolean(context.GetInput("isclosed"), false);
                }
                if (context.GetInput("isdropship") != null)
                {
                    salesOrder.IsDropShip = SageOperation.ParseBoolean(context.GetInput("isdropship"), false);
                }
                // Same lookup rule as customerid: empty is skipped, and an unknown code aborts
                // before anything is saved.
                if (!String.IsNullOrEmpty(context.GetInput("salestaxcodeid")))
                {
                    SalesTaxCode salesTaxCode = FindSalesTaxCode(company, context.GetInput("salestaxcodeid"));
                    if (salesTaxCode != null)
                    {
                        salesOrder.SalesTaxCodeReference = salesTaxCode.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "salestaxcodeid"));
                    }
                }
                // Scans every line rather than stopping at the first match. It compares
                // lineItemKey with each line's Guid.ToString(), which is lowercase hex with
                // hyphens, for example "3f2504e0-4f89-11d3-9a0c-0305e82c3301". The string
                // comparison is ordinal and case-sensitive, so the uppercase spelling of the same
                // GUID matches no line.
                int count = salesOrder.SalesOrderLines.Count;
                int matched = 0;
                int index = 0;
                while (index < count)
                {
                    if (lineItemKey != null && lineItemKey.Equals(salesOrder.SalesOrderLines[index].Key.Guid.ToString()))
                    {
                        ApplyLineInputs(context, company, salesOrder.SalesOrderLines[index]);
                        matched++;
                    }
                    index++;
                }
                // Both cases raise the same error. A key with no "|" never assigns lineItemKey,
                // and a line GUID that is not on this order leaves matched at 0. Either way the
                // header changes made above are not saved here.
                if (matched == 0 || lineItemKey == null)
                {
                    throw new AdapterException("Can't find the salesorderline through the key.");
                }
            }
            // The order is saved only after the header and line inputs are applied, and before the
            // base hook runs.
            salesOrder.Save();
            base.OnBeforeSave(context, company, entity);
        }

        /// <summary>
        /// Returns the factory's SalesOrder list as the entity source. No loading happens in this
        /// method.
        /// </summary>
        protected override object LoadEntity(Company company)
        {
            object result = company.Factories.SalesOrderFactory.List();
            return result;
        }

        /// <summary>
        /// Writes outputs for every line of the order, not just the updated one. For a three-line
        /// order, the loop writes three sets of "#" values. Each set is followed by the order-level
        /// values from WriteOrderOutputs and a call to base.SaveEntity.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Company company, Entity entity)
        {
            SalesOrder salesOrder = entity as SalesOrder;
            if (salesOrder != null)
            {
                foreach (SalesOrderLine current in salesOrder.SalesOrderLines)
                {
                    WriteDecimal(context, "itemquantity#", current.Quantity);
                    WriteValue(context, "itemdescription#", current.Description);
                    WriteDecimal(context, "itemunitprice#", current.UnitPrice);
                    WriteInt(context, "itemtaxtype#", current.SalesTaxType);
                    WriteDecimal(context, "itemamount#", current.Amount);
                    WriteDecimal(context, "itemquantityshipped#", current.QuantityShipped);
                    // A line without a job gets empty strings, so every set carries the same
                    // output names.
                    if (!current.JobReference.IsEmpty)
                    {
                        Job job = current.JobReference.Load(company);
                        WriteValue(context, "itemjobdescription#", job.Description);
                        WriteValue(context, "itemjobid#", job.ID);
                    }
                    else
                    {
                        WriteValue(context, "itemjobdescription#", "");
                        WriteValue(context, "itemjobid#", "");
                    }
                    string text = "";
                    // The inventory item ID defaults to an empty string when the line has no
                    // inventory item.
                    if (!current.InventoryItemReference.IsEmpty)
                    {
                        InventoryItem inventoryItem = current.InventoryItemReference.Load(company) as InventoryItem;
                        text = inventoryItem.ID;
                    }
                    WriteValue(context, "inventoryitemid#", text);
                    WriteValue(context, "lineitemkey#", current.Key.Guid.ToString());
                    // Joins the order GUID and the line GUID with "|". For order "1111...-..." and
                    // line "2222...-..." this gives "1111...-...|2222...-...", the form
                    // BuildKeyFilter splits on the next update.
                    WriteValue(context, "key", salesOrder.Key.Guid.ToString() + "|" + current.Key.Guid.ToString());
                    WriteOrderOutputs(context, company, salesOrder);
                    base.SaveEntity(context, company, entity);
                }
            }
        }

        /// <summary>
        /// typeof(SalesOrder).Name yields "SalesOrder", which the address descriptors in
        /// BuildInfoXml use as the entity type name.
        /// </summary>
        protected override string GetEntityTypeName()
        {
            string name = typeof(SalesOrder).Name;
            return name;
        }

        /// <summary>
        /// Splits the key value on "|". With two or more parts, the first is used as the order GUID
        /// and the second is stored in lineItemKey; any further parts are ignored. With no "|", the
        /// whole value is parsed as the order GUID and lineItemKey is left untouched. For example,
        /// "aaaa...|bbbb..." filters on order aaaa... and sets lineItemKey to "bbbb...". The filter
        /// matches on SalesOrder.Key, so the whole order is loaded, and the line is chosen later in
        /// OnBeforeSave.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            // A null right operand skips the split and goes straight to ParseGuid.
            string text = expression.Right.Value;
            if (text != null)
            {
                string[] array = StringHelper.Split(text, "|");
                if (array.Length > 1)
                {
                    text = array[0];
                    lineItemKey = array[1];
                }
            }
            return Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("SalesOrder.Key"), Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(EntityReference.Create<SalesOrder>(ParseGuid(text))));
        }

        /// <summary>
        /// Writes the order-level outputs shared by every line set. Every referenced record
        /// (customer, sales rep, tax code) is loaded from the company when it is set; otherwise its
        /// outputs are written as empty strings.
        /// </summary>
        private void WriteOrderOutputs(RequestContext context, Company company, SalesOrder salesOrder)
        {
            WriteValue(context, "salesorderkey", salesOrder.Key.Guid.ToString());
            WriteValue(context, "referencenumber", salesOrder.ReferenceNumber);
            if (!salesOrder.CustomerReference.IsEmpty)
            {
                Customer customer = salesOrder.CustomerReference.Load(company);
                WriteValue(context, "customername", customer.Name);
                WriteValue(context, "customerid", customer.ID);
                // Billing comes from the customer's bill-to contact. If the contact or its address
                // is missing, blank billing fields are written.
                if (customer.BillToContact != null && customer.BillToContact.Address != null)
                {
                    WriteAddressBasic(context, customer.BillToContact.Address, "billing");
                    WriteValue(context, "billingname", customer.BillToContact.Name);
                }
                else
                {
                    WriteEmptyAddress(context, "billing");
                    WriteValue(context, "billingname", "");
                }
                // Blank shipping values are written only when the order's ship-to is empty and the
                // customer has no ship-to contact.
                if (!IsAddressEmpty(salesOrder.ShipToAddress) || (customer.ShipToContact != null && customer.ShipToContact.Address != null))
                {
                    // The order's own ship-to takes precedence. Only when it is empty does the
                    // customer's ship-to contact supply the shipping address and name.
                    if (IsAddressEmpty(salesOrder.ShipToAddress))
                    {
                        WriteAddressBasic(context, customer.ShipToContact.Address, "shipping");
                        WriteValue(context, "shippingname", customer.ShipToContact.Name);
                    }
                    else
                    {
                        WriteValue(context, "shippingname", salesOrder.ShipToAddress.Name);
                        WriteAddressBasic(context, salesOrder.ShipToAddress.Address, "shipping");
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
                // Without a customer, the customer fields and both address groups are written
                // blank.
                WriteValue(context, "customername", "");
                WriteValue(context, "customerid", "");
                WriteEmptyAddress(context, "billing");
                WriteEmptyAddress(context, "shipping");
                WriteValue(context, "shippingname", "");
            }
            if (!salesOrder.SalesRepresentativeReference.IsEmpty)
            {
                Employee employee = salesOrder.SalesRepresentativeReference.Load(company);
                WriteValue(context, "salesrepresentativename", employee.Name);
                WriteValue(context, "salesrepresentativeid", employee.ID);
            }
            else
            {
                WriteValue(context, "salesrepresentativename", "");
                WriteValue(context, "salesrepresentativeid", "");
            }
            WriteValue(context, "termsdescription", salesOrder.TermsDescription);
            WriteValue(context, "customerpurchaseordernumber", salesOrder.CustomerPurchaseOrderNumber);
            WriteDate(context, "date", salesOrder.Date);
            WriteValue(context, "shipvia", salesOrder.ShipVia);
            // The order date is written unconditionally. Ship, ship-by and discount dates are
            // nullable and are written as empty strings when unset.
            if (salesOrder.ShipDate.HasValue)
            {
                WriteDate(context, "shipdate", salesOrder.ShipDate.Value);
            }
            else
            {
                WriteValue(context, "shipdate", "");
            }
            if (salesOrder.ShipByDate.HasValue)
            {
                WriteDate(context, "shipbydate", salesOrder.ShipByDate.Value);
            }
            else
            {
                WriteValue(context, "shipbydate", "");
            }
            WriteValue(context, "customernote", salesOrder.CustomerNote);
            WriteDecimal(context, "freightamount", salesOrder.FreightAmount);
            WriteDecimal(context, "amount", salesOrder.Amount);
            WriteDecimal(context, "discountamount", salesOrder.DiscountAmount);
            if (salesOrder.DiscountDate.HasValue)
            {
                WriteDate(context, "discountdate", salesOrder.DiscountDate.Value);
            }
            else
            {
                WriteValue(context, "discountdate", "");
            }
            // bool.ToString produces "True" or "False".
            WriteValue(context, "isclosed", salesOrder.IsClosed.ToString());
            WriteValue(context, "isdropship", salesOrder.IsDropShip.ToString());
            WriteValue(context, "isdeleteallowed", salesOrder.IsDeleteAllowed.ToString());
            WriteValue(context, "issaveallowed", salesOrder.IsSaveAllowed.ToString());
            WriteDecimal(context, "salestaxamount", salesOrder.SalesTaxAmount);
            if (!salesOrder.SalesTaxCodeReference.IsEmpty)
            {
                SalesTaxCode salesTaxCode = salesOrder.SalesTaxCodeReference.Load(company);
                WriteValue(context, "salestaxcodedescription", salesTaxCode.Description);
                WriteValue(context, "salestaxcodeid", salesTaxCode.ID);
            }
            else
            {
                WriteValue(context, "salestaxcodedescription", "");
                WriteValue(context, "salestaxcodeid", "");
            }
            // Counts all lines on the order, matching the number of line sets SaveEntity writes.
            WriteInt(context, "itemcount", salesOrder.SalesOrderLines.Count);
        }

        /// <summary>
        /// Applies the line-level inputs to one SalesOrderLine using the same rules as the header:
        /// null inputs leave a field alone, parse failures become AdapterException, and ID lookups
        /// skip empty values but fail on unknown ones. OnBeforeSave calls it for each line whose
        /// GUID equals lineItemKey, before the order is saved.
        /// </summary>
        protected void ApplyLineInputs(RequestContext context, Company company, SalesOrderLine line)
        {
            if (context.GetInput("itemquantity") != null)
            {
                ParseException parseError;
                try
                {
                    line.Quantity = SageOperation.ParseDecimal(context.GetInput("itemquantity"));
                }
                catch (ParseException exception)
                {
                    parseError = exception;
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemquantity", parseError.Message));
                }
            }
            if (context.GetInput("itemdescription") != null)
            {
                line.Description = context.GetInput("itemdescription");
            }
            if (context.GetInput("itemunitprice") != null)
            {
                ParseException parseError;
                try
                {
                    line.UnitPrice = SageOperation.ParseDecimal(context.GetInput("itemunitprice"));
                }
                catch (ParseException exception)
                {
                    parseError = exception;
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemunitprice", parseError.Message));
                }
            }
            if (context.GetInput("itemtaxtype") != null)
            {
                ParseException parseError;
                try
                {
                    // The tax type is parsed as an integer and stored directly in SalesTaxType.
                    line.SalesTaxType = SageOperation.ParseInt(context.GetInput("itemtaxtype"));
                }
                catch (ParseException exception)
                {
                    parseError = exception;
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemtaxtype", parseError.Message));
                }
            }
            // itemamount is stored as given. This method does not recompute it from itemquantity
            // and itemunitprice, so the three can disagree if only some are sent.
            if (context.GetInput("itemamount") != null)
            {
                ParseException parseError;
                try
                {
                    line.Amount = SageOperation.ParseDecimal(context.GetInput("itemamount"));
                }
                catch (ParseException exception)
                {
                    parseError = exception;
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemamount", parseError.Message));
                }
            }
            if (!String.IsNullOrEmpty(context.GetInput("itemjobid")))
            {
                Job job = FindJob(company, context.GetInput("itemjobid"));
                if (job != null)
                {
                    line.JobReference = job.Key;
                }
                else
                {
                    throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "itemjobid"));
                }
            }
            // The ?? falls back to iteminventoryitemid only when inventoryitemid is absent. An
            // empty inventoryitemid stops the fallback and then fails the IsNullOrEmpty check, so
            // the line keeps its current item. The not-found message always names inventoryitemid,
            // even when the value came from the alternative name.
            String inventoryItemId = context.GetInput("inventoryitemid") ?? context.GetInput("iteminventoryitemid");
            if (!String.IsNullOrEmpty(inventoryItemId))
            {
                InventoryItem inventoryItem = FindInventoryItem(company, inventoryItemId);
                if (inventoryItem != null)
                {
                    line.InventoryItemReference = inventoryItem.Key;

                }
                else
                {
                    throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "inventoryitemid"));
                }
            }
        }

        /// <summary>
        /// Returns true only when the name and all seven address fields checked are null. An empty
        /// string in any of them counts as data, so WriteOrderOutputs would then use the order's
        /// ship-to instead of the customer's.
        /// </summary>
        private bool IsAddressEmpty(NameAndAddress address)
        {
            bool result;
            if (address.Name == null && address.Address.Address1 == null && address.Address.Address2 == null && address.Address.City == null && address.Address.Country == null && address.Address.SalesTaxCode == null && address.Address.State == null && address.Address.Zip == null)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Set by BuildKeyFilter only when the key contains "|", and read by OnBeforeSave to choose
        /// the line. It starts as null, and null causes OnBeforeSave to throw.
        /// </summary>
        private string lineItemKey = null;

        private static string operationName = "updatesalesorderLineItem";
    }
}
