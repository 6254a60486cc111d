/*
 * Adds one line item to a Sage 50 sales order chosen by key, then reports the order and its lines
 * back through the request context. BuildOperationXml declares the input and output parameters,
 * and Prepare passes the request to RunWithEntity. The overridden SageOperation hooks supply the
 * rest. LoadEntity lists sales orders, and BuildFilterExpression and BuildKeyFilter narrow them by
 * order key. OnBeforeSave copies header inputs onto the order, appends a line filled by
 * ApplyLineInputs, and saves. SaveEntity writes each line's values followed by the order fields
 * from WriteSalesOrder. The input names read and the output names written must match the names
 * declared in the schema.
 */
namespace Sage50Connector
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Sage.Peachtree.API;
    using Sage.Peachtree.API.Collections.Generic;

    /// <summary>
    /// Adds a line item in SalesOrder transaction
    /// </summary>
    internal class SalesOrderLineItemOperation : SageOperation, IOperation
    {
        private static string operationName = "AddSalesOrderLineItem";
        /// <summary>
        /// The string builder object that output the schema in XML format
        /// </summary>
        /// <returns>Return a string that contains the XML schema</returns>
        public string BuildOperationXml()
        {
            // The schema is built as one string in a fixed order: the info element, the namespace
            // declaration and required inputs from the base class, the inputs, the outputs, and
            // finally the closing tag.
            StringBuilder s = new StringBuilder();
            s.Append("<rsb:info                                      desc='Adds a salesorderlineitem in Sage 50'>");
            s.Append(namespaceDeclaration);
            s.Append(requiredInputs);

            // Input 
            s.Append("<input name='salesorderkey'                     desc='The key of the salesorder.' required='true'/>");
            s.Append("<input name='referencenumber'                   desc='The reference number of the salesorder.'/>");
            s.Append("<input name='customerid'                        desc='The customer id in this transaction is recorded under.'/>");
            s.Append("<input name='salesrepresentativeid'             desc='Reference to (initials of) sales rep.'/>");
            s.Append("<input name='termsdescription'                  desc='Payment terms.'/>");
            s.Append("<input name='customerpurchaseordernumber'       desc='Purchase Order number.'/>");
            s.Append("<input name='shippingname'                      desc='The name in shipping address of the Purchase Order number.'/>");
            // The shipping address inputs come from a base helper given the 'shipping' prefix and
            // the entity name 'SalesOrder'. OnBeforeSave reads them back through ReadAddress with
            // the same prefix, so the two prefixes must stay equal.
            s.Append(AddressInputsWithoutSalesTax("shipping", this.GetEntityTypeName(), false));
            s.Append("<input name='date'                              desc='Transaction date. '/>");
            s.Append("<input name='shipvia'                           desc='Shipping method.'/>");
            s.Append("<input name='shipdate'                          desc='Shipping date. '/>");
            s.Append("<input name='shipbydate'                        desc='Shipping by date. '/>");
            s.Append("<input name='customernote'                      desc='Note regarding this transaction.'/>");
            s.Append("<input name='freightamount'                     desc='Freight on board.'/>");
            s.Append("<input name='discountamount'                    desc='Discount amount for this transaction.'/>");
            s.Append("<input name='discountdate'                      desc='Discount date.'/>");
            s.Append("<input name='isclosed'                          desc='Whether this Sales Order is closed.'/>");
            s.Append("<input name='isdropship'                        desc='Whether this Sales Order is a drop shipment.'/>");
            s.Append("<input name='salestaxcodeid'                    desc='The sales tax code id.'/>");
            s.Append("<input name='lineitemkey'                       desc='The primary key of the lineitem, it used in update and delete a lineitem.'/>");
            // The item inputs are read only by ApplyLineInputs, and they apply only to the line
            // added by this request, never to lines already on the order.
            s.Append("<input name='itemquantity'                      desc='Item quantity.'/>");
            s.Append("<input name='itemdescription'                   desc='Item description.'/>");
            s.Append("<input name='itemunitprice'                     desc='Item unit price.'/>");
            s.Append("<input name='itemtaxtype'                       desc='Item tax type.'/>");
            s.Append("<input name='itemamount'                        desc='Total amount for this item.'/>");
            s.Append("<input name='itemjobid'                         desc='Item job id.'/>");
            s.Append("<input name='iteminventoryitemid'                   desc='Inventory item id'/>");

            // Output         
            s.Append("<output name='sage50:key'                               desc='The primary key of the salesorderlineitem table.'/>");
            s.Append("<output name='sage50:salesorderkey'                     desc='The key of the salesorder.' />");
            s.Append("<output name='sage50:referencenumber'                   desc='Transaction reference number.'/>");
            s.Append("<output name='sage50:customername'                      desc='Customer name this transaction is recorded under.'/>");
            s.Append("<output name='sage50:customerid'                        desc='Customer id this transaction is recorded under.'/>");
            s.Append("<output name='sage50:salesrepresentativename'           desc='Reference to (initials of) sales rep.'/>");
            s.Append("<output name='sage50:salesrepresentativeid'             desc='Reference to (initials of) sales rep.'/>");
            s.Append("<output name='sage50:termsdescription'                  desc='Payment terms.'/>");
            s.Append("<output name='sage50:customerpurchaseordernumber'       desc='Purchase Order number.'/>");
            s.Append(AddressOutputsWithoutSalesTax("sage50:", "billing", this.GetEntityTypeName()));
            s.Append("<output name='sage50:billingname'                       desc='The billing name in the salesorder.'/>");
            s.Append("<output name='sage50:shippingname'                      desc='The shipping name in the salesorder.'/>");
            s.Append(AddressOutputsWithoutSalesTax("sage50:", "shipping", this.GetEntityTypeName()));
            s.Append("<output name='sage50:date'                              desc='Transaction date. '/>");
            s.Append("<output name='sage50:shipvia'                           desc='Shipping method.'/>");
            s.Append("<output name='sage50:shipdate'                          desc='Shipping date. '/>");
            s.Append("<output name='sage50:shipbydate'                        desc='Shipping by date. '/>");
            s.Append("<output name='sage50:customernote'                      desc='Note regarding this transaction.'/>");
            s.Append("<output name='sage50:freightamount'                     desc='Freight on board.'/>");
            s.Append("<output name='sage50:amount'                            desc='Total amount for this transaction.'/>");
            s.Append("<output name='sage50:discountamount'                    desc='Discount amount for this transaction.'/>");
            s.Append("<output name='sage50:discountdate'                      desc='Discount date.'/>");
            s.Append("<output name='sage50:isclosed'                          desc='Whether this Sales Order is closed.'/>");
            s.Append("<output name='sage50:isdropship'                        desc='Whether this Sales Order is a drop shipment.'/>");
            s.Append("<output name='sage50:isdeleteallowed'                   desc='Whether this Sales Order is allowed to delete.'/>");
            s.Append("<output name='sage50:issaveallowed'                     desc='Whether this Sales Order is allowed to save.'/>");
            s.Append("<output name='sage50:salestaxamount'                    desc='Total sales tax applied to this transaction.'/>");
            s.Append("<output name='sage50:salestaxcodedescription'           desc='The sales tax code description.'/>");
            s.Append("<output name='sage50:salestaxcodeid'                    desc='The sales tax code id.'/>");
            s.Append("<output name='sage50:itemcount'                         desc='The count of line items.'/>");
            // SaveEntity writes the outputs ending in '#' under exactly these names for each line.
            // Renaming one here means renaming the matching Write call as well.
            s.Append("<output name='sage50:itemquantity#'                     desc='Item quantity.'/>");
            s.Append("<output name='sage50:itemdescription#'                  desc='Item description.'/>");
            s.Append("<output name='sage50:itemunitprice#'                    desc='Item unit price.'/>");
            s.Append("<output name='sage50:itemtaxtype#'                      desc='Item tax type.'/>");
            s.Append("<output name='sage50:itemamount#'                       desc='Total amount for this item.'/>");
            s.Append("<output name='sage50:itemquantityshipped#'              desc='Quantity of shipped.'/>");
            s.Append("<output name='sage50:itemjobdescription#'               desc='Item job description'/>");
            s.Append("<output name='sage50:itemjobid#'                        desc='Item job id'/>");
            s.Append("<output name='sage50:iteminventoryitemid#'                  desc='Item inventory reference id'/>");
            s.Append("<output name='sage50:lineitemkey#'                      desc='The primary key in the lineitem of the salesorder.'/>");

            s.Append("</rsb:info>");

            string ret = s.ToString();
            return ret;
        }

        /// <summary>
        /// The 'Add' action
        /// </summary>
        public void Prepare(RequestContext cxt)
        {
            // This class does no work of its own here. All processing goes through the base
            // RunWithEntity, and this class only supplies the hooks it overrides.
            this.RunWithEntity(cxt);
        }
        protected override object ProcessCompany(RequestContext cxt, Company c)
        {
            // The load modifiers built from the request go to ProcessList. ProcessList is typed to
            // SalesOrder and SalesOrderList, which match the list that LoadEntity returns.
            Sage.Peachtree.API.Collections.Generic.LoadModifiers l = this.BuildLoadModifiers(cxt);
            this.ProcessList<SalesOrder, SalesOrderList>(cxt, c, l);

            // Nothing is returned. Results reach the request only through the Write calls made in
            // SaveEntity and WriteSalesOrder.
            object r = null;
            return r;

        }
        protected override FilterExpression BuildFilterExpression(RequestContext cxt)
        {
            // When salesorderkey is absent, no condition is built and null is returned. For
            // example, salesorderkey 'abc' yields the comparison Key = 'abc', which
            // BuildFilterFromCondition turns into the filter.
            string k = cxt.GetInput("salesorderkey");
            if (k != null)
            {
                ComparisonExpression pc = new ComparisonExpression(new FilterOperand("Key", OperandKind.PropertyName), "=", new FilterOperand(k, OperandKind.Constant));
                FilterExpression p = this.BuildFilterFromCondition(pc);
                return p;
            }
            else
            {
                return null;
            }
        }
        protected override void OnBeforeSave(RequestContext cxt, Company c, Entity r)
        {
            // The 'as' cast yields null for any entity that is not a SalesOrder. In that case no
            // inputs are applied and no line is added.
            SalesOrder so = r as SalesOrder;
            if (so != null)
            {

                // Plain text fields are copied whenever the input is present, so an empty string
                // overwrites the stored value with empty text. Only a null input leaves the field
                // unchanged.
                if (cxt.GetInput("referencenumber") != null)
                {
                    so.ReferenceNumber = cxt.GetInput("referencenumber");
                }

                // Customer, sales rep, tax code, inventory item and job are skipped on null or
                // empty input.
                if (!string.IsNullOrEmpty(cxt.GetInput("customerid")))
                {
                    // A customer id that matches no customer throws an AdapterException naming the
                    // field. This aborts the request before the order is saved.
                    Customer cus = this.FindCustomer(c, cxt.GetInput("customerid"));
                    if (cus != null)
                    {
                        so.CustomerReference = cus.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "customerid"));
                    }
                }

                if (!string.IsNullOrEmpty(cxt.GetInput("salesrepresentativeid")))
                {
                    // The same rule as for the customer applies: an unknown employee id throws
                    // instead of keeping the previous sales rep reference.
                    Employee emp = this.FindEmployee(c, cxt.GetInput("salesrepresentativeid"));
                    if (emp != null)
                    {
                        so.SalesRepresentativeReference = emp.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "salesrepresentativeid"));
                    }
                }

                if (cxt.GetInput("termsdescription") != null)
                {
                    so.TermsDescription = cxt.GetInput("termsdescription");
                }

                if (cxt.GetInput("shippingname") != null)
                {
                    // The ship-to name is set here because ReadAddress below receives only the
                    // Address part of ShipToAddress, not the name.
                    so.ShipToAddress.Name = cxt.GetInput("shippingname");
                }
                // ReadAddress is called even when no shipping input was sent. It is given the
                // order's ShipToAddress.Address and the 'shipping' prefix declared in the schema.
                this.ReadAddress(cxt, so.ShipToAddress.Address, "shipping");

                if (cxt.GetInput("customerpurchaseordernumber") != null)
                {
                    so.CustomerPurchaseOrderNumber = cxt.GetInput("customerpurchaseordernumber");
                }

                if (cxt.GetInput("date") != null)
                {
                    try
                    {
                        // A ParseException from ParseDate is rethrown as an AdapterException that
                        // carries the field name and the parser's message. The same pattern guards
                        // every date and decimal input below.
                        so.Date = ParseDate(cxt.GetInput("date"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "date", ex.Message));
                    }
                }

                if (cxt.GetInput("shipvia") != null)
                {
                    so.ShipVia = cxt.GetInput("shipvia");
                }

                if (cxt.GetInput("shipdate") != null)
                {
                    try
                    {
                        so.ShipDate = ParseDate(cxt.GetInput("shipdate"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "shipdate", ex.Message));
                    }
                }

                if (cxt.GetInput("shipbydate") != null)
                {
                    try
                    {
                        so.ShipByDate = ParseDate(cxt.GetInput("shipbydate"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "shipbydate", ex.Message));
                    }
                }

                if (cxt.GetInput("customernote") != null)
                {
                    so.CustomerNote = cxt.GetInput("customernote");
                }

                if (cxt.GetInput("freightamount") != null)
                {
                    try
                    {
                        // Freight and discount amounts are parsed as decimals. A malformed value
                        // stops processing here, and any header fields already assigned stay set
                        // on the in-memory order.
                        so.FreightAmount = ParseDecimal(cxt.GetInput("freightamount"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "freightamount", ex.Message));
                    }
                }

                if (cxt.GetInput("discountamount") != null)
                {
                    try
                    {
                        so.DiscountAmount = ParseDecimal(cxt.GetInput("discountamount"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountamount", ex.Message));
                    }
                }

                if (cxt.GetInput("discountdate") != null)
                {
                    try
                    {
                        so.DiscountDate = ParseDate(cxt.GetInput("discountdate"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountdate", ex.Message));
                    }
                }

                if (cxt.GetInput("isclosed") != null)
                {
                    // isclosed and isdropship go through ParseBoolean with false as the second
                    // argument. Unlike the date and decimal fields, they are not wrapped in a try
                    // block.
                    so.IsClosed = ParseBoolean(cxt.GetInput("isclosed"), false);
                }

                if (cxt.GetInput("isdropship") != null)
                {
                    so.IsDropShip = ParseBoolean(cxt.GetInput("isdropship"), false);
                }

                if (!string.IsNullOrEmpty(cxt.GetInput("salestaxcodeid")))
                {
                    // A tax code id that matches no sales tax code throws with the field name.
                    // When a code is found, only its Key is stored on the order.
                    SalesTaxCode tax = this.FindSalesTaxCode(c, cxt.GetInput("salestaxcodeid"));
                    if (tax != null)
                    {
                        so.SalesTaxCodeReference = tax.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "salestaxcodeid"));

                    }
                }


                // The line is added only after every header input has been applied, so a bad
                // header input throws before the order gains a line. A bad line input in
                // ApplyLineInputs throws after AddLine but before Save, so this method does not
                // save the order in that case.
                SalesOrderLine line = so.AddLine();
                this.ApplyLineInputs(cxt, c, line);
            }

            // Save persists the header changes and the new line together. It runs before
            // base.OnBeforeSave, so base processing sees the saved order.
            so.Save();

            base.OnBeforeSave(cxt, c, r);
        }
        protected override object LoadEntity(Company c)
        {
            // Returns the company factory's sales order list, which is the SalesOrderList type
            // that ProcessCompany names in its ProcessList call.
            object ret = c.Factories.SalesOrderFactory.List();
            return ret;

        }
        protected override void SaveEntity(RequestContext cxt, Company c, Entity r)
        {
            var so = r as SalesOrder;
            if (so != null)
            {
                // Every line on the order is reported, not only the one just added. Each pass
                // writes that line's fields, then the order fields, then calls base.SaveEntity.
                // For example, an order with three lines produces three base calls, each carrying
                // the same order fields.
                foreach (var line in so.SalesOrderLines)
                {
                    this.WriteDecimal(cxt, "itemquantity#", line.Quantity);
                    this.WriteValue(cxt, "itemdescription#", line.Description);
                    this.WriteDecimal(cxt, "itemunitprice#", line.UnitPrice);
                    this.WriteInt(cxt, "itemtaxtype#", line.SalesTaxType);
                    this.WriteDecimal(cxt, "itemamount#", line.Amount);
                    this.WriteDecimal(cxt, "itemquantityshipped#", line.QuantityShipped);

                    // When a line has no job, both job outputs are written as empty strings, so
                    // every line writes the same set of output names.
                    if (!line.JobReference.IsEmpty)
                    {
                        Job job = line.JobReference.Load(c);
                        this.WriteValue(cxt, "itemjobdescription#", job.Description);
                        this.WriteValue(cxt, "itemjobid#", job.ID);
                    }
                    else
                    {
                        this.WriteValue(cxt, "itemjobdescription#", "");
                        this.WriteValue(cxt, "itemjobid#", "");
                    }

                    // The inventory id defaults to an empty string when the line has no inventory
                    // item reference.
                    string invid = "";
                    if (!line.InventoryItemReference.IsEmpty)
                    {
                        // The loaded entity is cast with 'as' to InventoryItem before its ID is
                        // read.
                        InventoryItem invitem = line.InventoryItemReference.Load(c) as InventoryItem;
                        invid = invitem.ID;
                    }
                    this.WriteValue(cxt, "iteminventoryitemid#", invid);

                    // lineitemkey# holds only the line Guid, while the key output below joins it
                    // with the order Guid.
                    this.WriteValue(cxt, "lineitemkey#", line.Key.Guid.ToString());

                    // For an order Guid G1 and a line Guid G2, the written key is 'G1|G2'.
                    this.WriteValue(cxt, "key", so.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                    // The order fields are rewritten on each pass, so itemcount, the totals and
                    // the addresses repeat in every line's output.
                    this.WriteSalesOrder(cxt, c, so);
                    base.SaveEntity(cxt, c, r);
                }
            }
        }
        protected override string GetEntityTypeName()
        {
            // typeof(SalesOrder).Name gives 'SalesOrder'. The schema passes this entity name to
            // the address input and output helpers in BuildOperationXml.
            string ret = typeof(SalesOrder).Name;
            return ret;
        }
        protected override FilterExpression BuildKeyFilter(ComparisonExpression q)
        {
            // The right operand's value is parsed as a Guid and wrapped as a SalesOrder entity
            // reference. The filter therefore compares the SalesOrder.Key property with a
            // reference rather than with a raw string.
            FilterExpression ret = FilterExpression.Equal(FilterExpression.Property("SalesOrder.Key"), FilterExpression.Constant(EntityReference.Create<SalesOrder>(this.ParseGuid(q.RightOperand.Value))));
            return ret;
        }
        /// <summary>
        /// Maps the fields to context
        /// </summary>
        /// <param name="cxt">The RSB context</param>
        /// <param name="c">The Sage50 company object, which represent the company database</param>
        /// <param name="g">The salesorder</param>
        private void WriteSalesOrder(RequestContext cxt, Company c, SalesOrder g)
        {
            // The bare order Guid is written here, unlike the composite key that SaveEntity
            // writes.
            this.WriteValue(cxt, "salesorderkey", g.Key.Guid.ToString());
            this.WriteValue(cxt, "referencenumber", g.ReferenceNumber);

            // The billing outputs and the shipping fallback both depend on the customer record.
            // With no customer, the customer and address outputs are written as empty strings.
            if (!g.CustomerReference.IsEmpty)
            {
                var cus = g.CustomerReference.Load(c);
                this.WriteValue(cxt, "customername", cus.Name);
                this.WriteValue(cxt, "customerid", cus.ID);

                // Billing outputs come only from the customer's bill-to contact. When that contact
                // or its address is null, the billing fields and the billing name are written
                // empty.
                if (cus.BillToContact != null && cus.BillToContact.Address != null)
                {
                    this.WriteAddressBasic(cxt, cus.BillToContact.Address, "billing");
                    this.WriteValue(cxt, "billingname", cus.BillToContact.Name);
                }
                else
                {
                    this.WriteEmptyAddress(cxt, "billing");
                    this.WriteValue(cxt, "billingname", "");
                }

                // Shipping uses the customer's ship-to contact only when IsAddressEmpty finds the
                // order's own ShipToAddress wholly null. Otherwise the order's ship-to name and
                // address are written. If the customer has no ship-to contact or address, shipping
                // is written empty whatever the order holds.
                if (cus.ShipToContact != null && cus.ShipToContact.Address != null)
                {
                    bool isnull = this.IsAddressEmpty(g.ShipToAddress);
                    if (isnull)
                    {
                        this.WriteAddressBasic(cxt, cus.ShipToContact.Address, "shipping");
                        this.WriteValue(cxt, "shippingname", cus.ShipToContact.Name);
                    }
                    else
                    {
                        this.WriteValue(cxt, "shippingname", g.ShipToAddress.Name);
                        this.WriteAddressBasic(cxt, g.ShipToAddress.Address, "shipping");
                    }

                }
                else
                {
                    this.WriteEmptyAddress(cxt, "shipping");
                    this.WriteValue(cxt, "shippingname", "");
                }

            }
            else
            {
                this.WriteValue(cxt, "customername", "");
                this.WriteValue(cxt, "customerid", "");
                this.WriteEmptyAddress(cxt, "billing");
                this.WriteEmptyAddress(cxt, "shipping");
                this.WriteValue(cxt, "shippingname", "");
            }

            if (!g.SalesRepresentativeReference.IsEmpty)
            {
                var emp = g.SalesRepresentativeReference.Load(c);
                this.WriteValue(cxt, "salesrepresentativename", emp.Name);
                this.WriteValue(cxt, "salesrepresentativeid", emp.ID);
            }
            else
            {
                this.WriteValue(cxt, "salesrepresentativename", "");
                this.WriteValue(cxt, "salesrepresentativeid", "");
            }

            this.WriteValue(cxt, "termsdescription", g.TermsDescription);

            this.WriteValue(cxt, "customerpurchaseordernumber", g.CustomerPurchaseOrderNumber);
            // The transaction date is written without a null check, unlike the three optional
            // dates below.
            this.WriteDate(cxt, "date", g.Date);

            this.WriteValue(cxt, "shipvia", g.ShipVia);
            // ShipDate, ShipByDate and DiscountDate are checked for null. A missing date is
            // written as an empty string, and a present one is cast to DateTime for WriteDate.
            if (g.ShipDate != null)
            {
                this.WriteDate(cxt, "shipdate", (DateTime)g.ShipDate);
            }
            else
            {
                this.WriteValue(cxt, "shipdate", "");
            }

            if (g.ShipByDate != null)
            {
                this.WriteDate(cxt, "shipbydate", (DateTime)g.ShipByDate);
            }
            else
            {
                this.WriteValue(cxt, "shipbydate", "");
            }

            this.WriteValue(cxt, "customernote", g.CustomerNote);
            this.WriteDecimal(cxt, "freightamount", g.FreightAmount);
            this.WriteDecimal(cxt, "amount", g.Amount);


            this.WriteDecimal(cxt, "discountamount", g.DiscountAmount);
            if (g.DiscountDate != null)
            {
                this.WriteDate(cxt, "discountdate", (DateTime)g.DiscountDate);
            }
            else
            {
                this.WriteValue(cxt, "discountdate", "");
            }

            // The flags are written with bool.ToString, which gives 'True' or 'False'.
            this.WriteValue(cxt, "isclosed", g.IsClosed.ToString());
            this.WriteValue(cxt, "isdropship", g.IsDropShip.ToString());
            this.WriteValue(cxt, "isdeleteallowed", g.IsDeleteAllowed.ToString());
            this.WriteValue(cxt, "issaveallowed", g.IsSaveAllowed.ToString());

            // The sales tax amount is always written. The tax code description and id are written
            // only when the reference is set, and as empty strings otherwise.
            this.WriteDecimal(cxt, "salestaxamount", g.SalesTaxAmount);
            if (!g.SalesTaxCodeReference.IsEmpty)
            {
                var tax = g.SalesTaxCodeReference.Load(c);
                this.WriteValue(cxt, "salestaxcodedescription", tax.Description);
                this.WriteValue(cxt, "salestaxcodeid", tax.ID);
            }
            else
            {
                this.WriteValue(cxt, "salestaxcodedescription", "");
                this.WriteValue(cxt, "salestaxcodeid", "");
            }
            // itemcount counts every line on the order, including the one added by this request.
            this.WriteInt(cxt, "itemcount", g.SalesOrderLines.Count);

        }

        /// <summary>
        /// Maps the lineitem transaction fields to context
        /// </summary>
        /// <param name="cxt">The RSB context</param>
        /// <param name="c">The Sage50 company object, which represent the company database</param>
        /// <param name="g">The transaction lineitem</param>
        protected void ApplyLineInputs(RequestContext cxt, Company c, SalesOrderLine g)
        {
            // Each line field is set only when its input is non-null. A number that fails to parse
            // throws an AdapterException naming the field. For example, a bad itemunitprice stops
            // processing after itemquantity and itemdescription have already been set on the new
            // line.
            if (cxt.GetInput("itemquantity") != null)
            {
                try
                {
                    g.Quantity = ParseDecimal(cxt.GetInput("itemquantity"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemquantity", ex.Message));
                }

            }
            if (cxt.GetInput("itemdescription") != null)
            {
                g.Description = cxt.GetInput("itemdescription");
            }
            if (cxt.GetInput("itemunitprice") != null)
            {
                try
                {
                    g.UnitPrice = ParseDecimal(cxt.GetInput("itemunitprice"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemunitprice", ex.Message));
                }
            }
            if (cxt.GetInput("itemtaxtype") != null)
            {
                try
                {
                    // The tax type is parsed as an integer, and SaveEntity writes it back with
                    // WriteInt.
                    g.SalesTaxType = ParseInt(cxt.GetInput("itemtaxtype"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemtaxtype", ex.Message));
                }
            }
            if (cxt.GetInput("itemamount") != null)
            {
                try
                {
                    // Amount is assigned directly from itemamount. This method does not derive it
                    // from itemquantity and itemunitprice.
                    g.Amount = ParseDecimal(cxt.GetInput("itemamount"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemamount", ex.Message));
                }

            }
            if (!string.IsNullOrEmpty(cxt.GetInput("itemjobid")))
            {
                // The job is looked up by its id, but only its Key is stored on the line.
                // SaveEntity loads the job back through this reference to report its id and
                // description.
                var cus = this.FindJob(c, cxt.GetInput("itemjobid"));
                if (cus != null)
                {
                    g.JobReference = cus.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "itemjobid"));
                }

            }

            if (!string.IsNullOrEmpty(cxt.GetInput("iteminventoryitemid")))
            {
                // An unknown inventory id throws after any earlier line fields, including the job
                // reference, have already been set on the new line.
                var inv = this.FindInventoryItem(c, cxt.GetInput("iteminventoryitemid"));
                if (inv != null)
                {
                    g.InventoryItemReference = inv.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(fieldNotFoundMessage, "iteminventoryitemid"));
                }

            }


        }

        /// <summary>
        /// Returns true only when the name and all seven address fields are null. An empty string
        /// counts as a value, so a ship-to address whose Zip is '' is treated as filled.
        /// </summary>
        private bool IsAddressEmpty(NameAndAddress g)
        {
            // use shipping contact if the shipping address equals to null
            bool ret;
            // Example: with Name null and City 'Austin', the condition is true, so ret is false
            // and WriteSalesOrder writes the order's own ship-to address.
            if (g.Name != null
               || g.Address.Address1 != null
               || g.Address.Address2 != null
               || g.Address.City != null
               || g.Address.Country != null
               || g.Address.SalesTaxCode != null
               || g.Address.State != null
               || g.Address.Zip != null)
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
