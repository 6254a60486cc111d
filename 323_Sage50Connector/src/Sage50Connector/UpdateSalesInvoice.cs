/*
 * Updates one Sage 50 sales invoice from request inputs and reports the invoice's fields back as
 * outputs. BuildInfoXml publishes the input and output schema. Prepare starts the work through the
 * SageOperation base, and the overrides below plug into it. ProcessCompany picks which invoices to
 * process using BuildFilterExpression and BuildKeyFilter over the list from LoadEntity.
 * OnBeforeSave copies every supplied input onto the invoice and saves it, and SaveEntity writes
 * the stored values out. The request context is the shared channel: inputs are read from it and
 * outputs written to it.
 */
namespace Sage50Connector
{
    using System;
    using System.Data.Common;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using Sage.Peachtree.API;
    using Sage.Peachtree.API.Collections;
    using Sage.Peachtree.API.Collections.Generic;

    /// <summary>
    /// Operation class that ties the SalesInvoice entity type to the generic SageOperation flow by
    /// overriding its hooks, and exposes the operation through IOperation.
    /// </summary>
    internal class UpdateSalesInvoice : SageOperation, IOperation
    {
        /// <summary>
        /// Builds the rsb:info descriptor as one concatenated string. Shared fragments come from
        /// static SageOperation members. The inputs list only key as required, and every other
        /// input is optional. The outputs carry the sage50: prefix, and most of their names match a
        /// name that SaveEntity writes.
        /// </summary>
        public string BuildInfoXml()
        {
            StringBuilder info = new StringBuilder();
            info.Append("<rsb:info                                                  desc='Updates a salesinvoice in Sage 50'>");
            info.Append(SageOperation.namespaceDeclaration);
            info.Append(SageOperation.requiredInputs);
            // The false argument is passed through to the shared search-criteria fragment builder
            // unchanged.
            info.Append(SageOperation.SearchCriteriaInputs(false));
            // The key input is the only required input. BuildFilterExpression uses it to select
            // the single invoice to update.
            info.Append("<input name='key'                                          desc='The primary key of the salesinvoice.' required = 'true'/>");
            info.Append("<input name='accountid'                                    desc='The account id of the transaction in the salesinvoice.' />");
            info.Append("<input name='date'                                         desc='The date of the transaction in the salesinvoice.' />");
            info.Append("<input name='referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            info.Append("<input name='customernote'                                 desc='The customer note in the salesinvoice.' />");
            info.Append("<input name='customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
            info.Append("<input name='customerid'                                   desc='The customer id in the salesinvoice.' />");
            info.Append("<input name='datedue'                                      desc='The datedue in the salesinvoice..' />");
            info.Append("<input name='discountamount'                               desc='The discount amount in the salesinvoice.' />");
            info.Append("<input name='discountdate'                                 desc='The discount date in the salesinvoice.' />");
            info.Append("<input name='dropship'                                     desc='This property indicates whether dropship in the salesinvoice.' />");
            info.Append("<input name='freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
            info.Append("<input name='freightamount'                                desc='The freight amount in the salesinvoice.' />");
            info.Append("<input name='internalnote'                                 desc='The internal note in the salesinvoice.' />");
            info.Append("<input name='printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
            info.Append("<input name='salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
            info.Append("<input name='salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
            // Shipping address inputs come from the shared helper, named with the "shipping"
            // prefix and the entity type name. The input names that ReadAddressBasic reads in
            // OnBeforeSave must match the names this helper generates.
            info.Append(SageOperation.AddressInputsWithoutSalesTax("shipping", GetEntityTypeName(), false));
            info.Append("<input name='shippingname'                                 desc='The shipping name in the salesinvoice.' />");
            info.Append("<input name='shipvia'                                      desc='The ship method in the salesinvoice.' />");
            info.Append("<input name='statementnote'                                desc='The statement note in the salesinvoice.' />");
            info.Append("<input name='termsdescription'                             desc='The terms description in the salesinvoice.' />");
            info.Append("<output name='sage50:key'                                          desc='The primary key of the salesinvoice.' />");
            info.Append("<output name='sage50:accountid'                                    desc='The account id of the transaction in the salesinvoice.TBD.' />");
            info.Append("<output name='sage50:accountdescription'                           desc='The account description of the transaction in the salesinvoice.' />");
            info.Append("<output name='sage50:amount'                                       desc='The amount of the transaction in the salesinvoice.' />");
            info.Append("<output name='sage50:date'                                         desc='The date of the transaction in the salesinvoice.' />");
            info.Append("<output name='sage50:isposted'                                     desc='This property indicates whether the transaction is posted in the salesinvoice.' />");
            info.Append("<output name='sage50:lastsavedat'                                  desc='The last save date of the transcation in the salesinvoice.' />");
            info.Append("<output name='sage50:referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            info.Append("<output name='sage50:salesitemcount'                               desc='The count of sales lineitem in the salesinvoice. TBD.' />");
            info.Append("<output name='sage50:salesorderitemcount'                          desc='The count of salesorder lineitem in the salesinvoice. TBD.' />");
            info.Append("<output name='sage50:customernote'                                 desc='The customer note in the salesinvoice.' />");
            info.Append("<output name='sage50:customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
            info.Append("<output name='sage50:customerid'                                   desc='The customer id in the salesinvoice.' />");
            info.Append("<output name='sage50:customername'                                 desc='The customer name in the salesinvoice.' />");
            info.Append("<output name='sage50:datedue'                                      desc='The datedue in the salesinvoice. TBD.' />");
            info.Append("<output name='sage50:discountamount'                               desc='The discount amount in the salesinvoice.' />");
            info.Append("<output name='sage50:discountdate'                                 desc='The discount date in the salesinvoice.' />");
            info.Append("<output name='sage50:dropship'                                     desc='This property indicates whether dropship in the salesinvoice. TBD.' />");
            info.Append("<output name='sage50:freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
            info.Append("<output name='sage50:freightaccountdescription'                    desc='The freight account description in the salesinvoice.' />");
            info.Append("<output name='sage50:freightamount'                                desc='The freight amount in the salesinvoice.' />");
            info.Append("<output name='sage50:internalnote'                                 desc='The internal note in the salesinvoice.' />");
            info.Append("<output name='sage50:isdeleteallowed'                              desc='This property indicates whether allowed delete in the salesinvoice. TBD.' />");
            info.Append("<output name='sage50:issaveallowed'                                desc='This property indicates whether allowed save in the salesinvoice.' />");
            info.Append("<output name='sage50:printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
            info.Append("<output name='sage50:salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
            info.Append("<output name='sage50:salesrepresentativename'                      desc='The sales represent name in the salesinvoice.' />");
            info.Append("<output name='sage50:salestaxamount'                               desc='The sales tax amount in the salesinvoice.' />");
            info.Append("<output name='sage50:salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
            info.Append("<output name='sage50:salestaxcodedescription'                      desc='The sales tax code description in the salesinvoice.' />");

            info.Append("<output name='sage50:shippingaddress1'                        desc='The shipping address1 in the salesinvoice.' />");
            info.Append("<output name='sage50:shippingaddress2'                        desc='The shipping address2 in the salesinvoice.' />");
            info.Append("<output name='sage50:shippingcity'                            desc='The shipping city in the salesinvoice.' />");
            info.Append("<output name='sage50:shippingcountry'                         desc='The shipping country in the salesinvoice.' />");
            info.Append("<output name='sage50:shippingstate'                           desc='The shipping state in the salesinvoice.' />");
            info.Append("<output name='sage50:shippingzip'                             desc='The shipping zip in the salesinvoice.' />");

            info.Append("<output name='sage50:shippingname'                            desc='The shipping name in the salesinvoice. TBD' />");
            info.Append("<output name='sage50:shipvia'                                 desc='The ship method in the salesinvoice.' />");
            info.Append("<output name='sage50:statementnote'                           desc='The statement note in the salesinvoice.' />");
            info.Append("<output name='sage50:termsdescription'                        desc='The terms description in the salesinvoice.' />");
            // Billing address fields appear only as outputs. No billing input exists, and
            // SaveEntity always fills these outputs from the customer's bill-to contact rather
            // than from the invoice.
            info.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "billing", this.GetEntityTypeName()));
            info.Append("<output name='sage50:billingname'                            desc='The customer billing name of the salesinvoice.' />");

            info.Append("</rsb:info>");

            return info.ToString();
        }

        /// <summary>
        /// IOperation entry point. It delegates all the work to RunWithEntity with the same request
        /// context.
        /// </summary>
        public void Prepare(RequestContext f)
        {
            RunWithEntity(f);
        }

        /// <summary>
        /// Builds load modifiers from the request, then runs the generic entity processing, typed
        /// to SalesInvoice and SalesInvoiceList, against the given company. Results reach the
        /// caller through the writes to the request context, so the method itself returns null.
        /// </summary>
        protected override object ProcessCompany(RequestContext f, Company r)
        {
            LoadModifiers loadModifier = BuildLoadModifiers(f);

            ProcessEntities<SalesInvoice, SalesInvoiceList>(f, r, loadModifier);
            object result = null;
            return result;
        }

        /// <summary>
        /// Turns the key input into a filter of the form Key = &lt;key&gt;. If no key input is
        /// present (GetInput returns null), it returns null and no key condition is built here.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext f)
        {
            string key = f.GetInput("key");
            if (key != null)
            {
                // The property operand is named "Key", and the constant is the raw input string.
                // Parsing into a GUID happens later, in BuildKeyFilter, when the comparison
                // reaches it.
                ComparisonExpression TopLevelExpr =
                    new ComparisonExpression(
                        new FilterOperand("Key", OperandKind.Property),
                        "=",
                        new FilterOperand(key, OperandKind.Constant));
                // Hands the single comparison to the base helper, which converts it into the
                // FilterExpression actually returned.
                FilterExpression FilExpr = BuildFilterFromCondition(TopLevelExpr);
                return FilExpr;
            }
            return null;
        }

        /// <summary>
        /// Applies request inputs to the invoice before it is persisted. A null input leaves the
        /// matching field untouched. Plain string fields accept an empty string and store it as
        /// given. Reference fields, namely account, customer, freight account, sales rep and tax
        /// code, skip empty strings as well as null. If G is not a SalesInvoice, no field is
        /// touched, but the base hook still runs.
        /// </summary>
        protected override void OnBeforeSave(RequestContext f, Company r, Entity G)
        {
            SalesInvoice salesInvoice = G as SalesInvoice;
            if (salesInvoice != null)
            {
                // The account id is resolved against the company. An id with no match raises
                // AdapterException with fieldNotFoundMessage naming the field, so a bad id stops
                // the update before Save runs.
                if (!string.IsNullOrEmpty(f.GetInput("accountid")))
                {
                    Account account = FindAccount(r, f.GetInput("accountid"));
                    if (account != null)
                    {
                        salesInvoice.AccountReference = account.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "accountid"));
                    }
                }

                // Dates go through ParseDate. A ParseException is rethrown as AdapterException
                // carrying the field name and the parser's message. The same wrapping is repeated
                // for datedue, discountdate, freightamount and discountamount.
                if (f.GetInput("date") != null)
                {
                    try
                    {
                        salesInvoice.Date = ParseDate(f.GetInput("date"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "date", ex.Message));
                    }
                }

                if (f.GetInput("referencenumber") != null)
                {
                    salesInvoice.ReferenceNumber = f.GetInput("referencenumber");
                }

                if (f.GetInput("customernote") != null)
                {
                    salesInvoice.CustomerNote = f.GetInput("customernote");
                }

                if (f.GetInput("customerpurchaseordernumber") != null)
                {
                    salesInvoice.CustomerPurchaseOrderNumber = f.GetInput("customerpurchaseordernumber");
                }

                // Changing the customer changes which ship-to and bill-to contacts SaveEntity
                // reports later. It falls back to the customer's ship-to contact when the
                // invoice's own ship-to address is empty.
                if (!string.IsNullOrEmpty(f.GetInput("customerid")))
                {
                    Customer customer = FindCustomer(r, f.GetInput("customerid"));
                    if (customer != null)
                    {
                        salesInvoice.CustomerReference = customer.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "customerid"));
                    }
                }

                if (f.GetInput("datedue") != null)
                {
                    try
                    {
                        salesInvoice.DateDue = ParseDate(f.GetInput("datedue"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "datedue", ex.Message));
                    }
                }

                if (f.GetInput("discountdate") != null)
                {
                    try
                    {
                        salesInvoice.DiscountDate = ParseDate(f.GetInput("discountdate"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountdate", ex.Message));
                    }
                }

                // The boolean text is parsed with ParseBoolean using false as the second argument.
                // The same call is used for printcustomernoteafterlineitems.
                if (f.GetInput("dropship") != null)
                {
                    salesInvoice.DropShip = ParseBoolean(f.GetInput("dropship"), false);
                }

                if (!string.IsNullOrEmpty(f.GetInput("freightaccountid")))
                {
                    Account account = FindAccount(r, f.GetInput("freightaccountid"));
                    if (account != null)
                    {
                        salesInvoice.FreightAccountReference = account.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "freightaccountid") );
                    }
                }

                if (f.GetInput("freightamount") != null)
                {
                    try
                    {
                        salesInvoice.FreightAmount = ParseDecimal(f.GetInput("freightamount"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "freightamount", ex.Message));
                    }
                }

                if (f.GetInput("internalnote") != null)
                {
                    salesInvoice.InternalNote = f.GetInput("internalnote");
                }

                if (f.GetInput("printcustomernoteafterlineitems") != null)
                {
                    salesInvoice.PrintCustomerNoteAfterLineItems = ParseBoolean(f.GetInput("printcustomernoteafterlineitems"), false);
                }

                if (!string.IsNullOrEmpty(f.GetInput("salesrepresentativeid")))
                {
                    Employee employee = FindEmployee(r, f.GetInput("salesrepresentativeid"));
                    if (employee != null)
                    {
                        salesInvoice.SalesRepresentativeReference = employee.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "salesrepresentativeid"));
                    }
                }

                if (!string.IsNullOrEmpty(f.GetInput("salestaxcodeid")))
                {
                    SalesTaxCode salesTaxCode = FindSalesTaxCode(r, f.GetInput("salestaxcodeid"));
                    if (salesTaxCode != null)
                    {
                        salesInvoice.SalesTaxCodeReference = salesTaxCode.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(fieldNotFoundMessage, "salestaxcodeid"));
                    }
                }

                // Shipping address inputs are read straight into the invoice's existing ship-to
                // address object, not into a copy, so they take effect when Save is called below.
                ReadAddressBasic(f, salesInvoice.ShipToAddress.Address, "shipping");

                // The ship-to name is set separately from the address. The shared address reader
                // does not cover it.
                if (f.GetInput("shippingname") != null)
                {
                    salesInvoice.ShipToAddress.Name = f.GetInput("shippingname");
                }

                if (f.GetInput("shipvia") != null)
                {
                    salesInvoice.ShipVia = f.GetInput("shipvia");
                }

                if (f.GetInput("statementnote") != null)
                {
                    salesInvoice.StatementNote = f.GetInput("statementnote");
                }

                if (f.GetInput("termsdescription") != null)
                {
                    salesInvoice.TermsDescription = f.GetInput("termsdescription");
                }

                // The discount amount is the last field assigned, after all other inputs,
                // including the dates and terms, and immediately before Save.
                if (f.GetInput("discountamount") != null)
                {
                    try
                    {
                        salesInvoice.DiscountAmount = ParseDecimal(f.GetInput("discountamount"));
                    }
                    catch (ParseException ex)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountamount", ex.Message));
                    }
                }

                // The invoice is saved here, inside the hook, after every input has been applied
                // and before control returns to the base OnBeforeSave. Any AdapterException thrown
                // above prevents this call.
                salesInvoice.Save();
            }

            base.OnBeforeSave(f ,r, G);
        }

        /// <summary>
        /// Gets the sales invoice list object from the company's SalesInvoiceFactory and returns it
        /// as object. Nothing else is done to the list in this method.
        /// </summary>
        protected override object LoadEntity(Company f)
        {
            object result = f.Factories.SalesInvoiceFactory.List();
            return result;
        }

        /// <summary>
        /// Writes the invoice's current values to the request context as outputs. Each reference
        /// field, such as account, customer, freight account, sales rep and tax code, is loaded
        /// from the company only when the reference is non-empty. Otherwise its id and description
        /// or name outputs are written as empty strings, so every output name is present either
        /// way. Non-SalesInvoice entities produce no output, and the base SaveEntity is not called
        /// for them.
        /// </summary>
        protected override void SaveEntity(RequestContext f, Company r, Entity G)
        {
            SalesInvoice salesInvoice = G as SalesInvoice;
            if (salesInvoice != null)
            {
                // The key output is the invoice's GUID in its default string form, so a caller can
                // pass it back as the key input later.
                WriteValue(f, "key", salesInvoice.Key.Guid.ToString());

                if (!salesInvoice.AccountReference.IsEmpty)
                {
                    Account account = salesInvoice.AccountReference.Load(r);
                    WriteValue(f, "accountid", account.ID);
                    WriteValue(f, "accountdescription", account.Description);
                }
                else
                {
                    WriteValue(f, "accountid", "");
                    WriteValue(f, "accountdescription", "");
                }


                WriteDecimal(f, "amount", salesInvoice.Amount);

                WriteDate(f, "date", salesInvoice.Date);

                // Booleans are written using bool.ToString, so the text is "True" or "False".
                WriteValue(f, "isposted", salesInvoice.IsPosted.ToString());

                WriteDate(f, "lastsavedat", salesInvoice.LastSavedAt);

                WriteValue(f, "referencenumber", salesInvoice.ReferenceNumber);

                // Only the counts of applied sales lines and sales order lines are reported, not
                // the lines themselves.
                WriteInt(f, "salesitemcount", salesInvoice.ApplyToSalesLines.Count);

                WriteInt(f, "salesorderitemcount", salesInvoice.ApplyToSalesOrderLines.Count);

                WriteValue(f, "customernote", salesInvoice.CustomerNote);

                WriteValue(f, "customerpurchaseordernumber", salesInvoice.CustomerPurchaseOrderNumber);


                // When a customer is set, the outputs depend on the invoice's ship-to address. If
                // IsShipToAddressEmpty returns true, the shipping outputs come from the customer's
                // ship-to contact. Otherwise they come from the invoice's own ship-to address and
                // name.
                if (!salesInvoice.CustomerReference.IsEmpty)
                {
                    Customer customer = salesInvoice.CustomerReference.Load(r);
                    WriteValue(f, "customerid", customer.ID);
                    WriteValue(f, "customername", customer.Name);
                    if (IsShipToAddressEmpty(salesInvoice.ShipToAddress))
                    {
                        WriteAddressBasic(f, customer.ShipToContact.Address, "shipping");
                        WriteValue(f, "shippingname", customer.ShipToContact.Name);
                    }
                    else
                    {
                        WriteAddressBasic(f, salesInvoice.ShipToAddress.Address, "shipping");
                        WriteValue(f, "shippingname", salesInvoice.ShipToAddress.Name);

                    }
                    // Billing output always comes from the customer's bill-to contact, whether or
                    // not the invoice has its own ship-to data.
                    WriteAddressBasic(f, customer.BillToContact.Address, "billing");
                    WriteValue(f, "billingname", customer.BillToContact.Name);

                }
                else
                {
                    WriteValue(f, "customerid", "");
                    WriteValue(f, "customername", "");
                    WriteEmptyAddress(f, "shipping");
                    WriteValue(f, "shippingname", "");
                    WriteEmptyAddress(f, "billing");
                    WriteValue(f, "billingname", "");
                }

                // The due date and discount date are nullable. A missing value becomes an empty
                // string instead of going through WriteDate.
                if (salesInvoice.DateDue.HasValue)
                {
                    WriteDate(f, "datedue", salesInvoice.DateDue.Value);
                }
                else
                {
                    WriteValue(f, "datedue", "");
                }


                // The discount, freight and sales tax amounts are written with WriteDecimal
                // whatever their value, with no empty-string fallback, unlike the nullable dates.
                WriteDecimal(f, "discountamount", salesInvoice.DiscountAmount);

                if (salesInvoice.DiscountDate.HasValue)
                {
                    WriteDate(f, "discountdate", salesInvoice.DiscountDate.Value);
                }
                else
                {
                    WriteValue(f, "discountdate", "");
                }


                WriteValue(f, "dropship", salesInvoice.DropShip.ToString());

                if (!salesInvoice.FreightAccountReference.IsEmpty)
                {
                    Account account = salesInvoice.FreightAccountReference.Load(r);
                    WriteValue(f, "freightaccountid", account.ID);
                    WriteValue(f, "freightaccountdescription", account.Description);
                }
                else
                {
                    WriteValue(f, "freightaccountid", "");
                    WriteValue(f, "freightaccountdescription", "");
                }

                WriteDecimal(f, "freightamount", salesInvoice.FreightAmount);


                WriteValue(f, "internalnote", salesInvoice.InternalNote);

                WriteValue(f, "isdeleteallowed", salesInvoice.IsDeleteAllowed.ToString());

                WriteValue(f, "issaveallowed", salesInvoice.IsSaveAllowed.ToString());

                WriteValue(f, "printcustomernoteafterlineitems", salesInvoice.PrintCustomerNoteAfterLineItems.ToString());

                if (!salesInvoice.SalesRepresentativeReference.IsEmpty)
                {
                    Employee employee = salesInvoice.SalesRepresentativeReference.Load(r);
                    WriteValue(f, "salesrepresentativeid", employee.ID);
                    WriteValue(f, "salesrepresentativename", employee.Name);
                }
                else
                {
                    WriteValue(f, "salesrepresentativeid", "");
                    WriteValue(f, "salesrepresentativename", "");
                }

                WriteDecimal(f, "salestaxamount", salesInvoice.SalesTaxAmount);

                if (!salesInvoice.SalesTaxCodeReference.IsEmpty)
                {
                    SalesTaxCode salesTaxCode = salesInvoice.SalesTaxCodeReference.Load(r);
                    WriteValue(f, "salestaxcodeid", salesTaxCode.ID);
                    WriteValue(f, "salestaxcodedescription", salesTaxCode.Description);
                }
                else
                {
                    WriteValue(f, "salestaxcodeid", "");
                    WriteValue(f, "salestaxcodedescription", "");
                }

                WriteValue(f, "shipvia", salesInvoice.ShipVia);

                WriteValue(f, "statementnote", salesInvoice.StatementNote);

                WriteValue(f, "termsdescription", salesInvoice.TermsDescription);

                // The base SaveEntity runs only after all invoice-specific outputs have been
                // written.
                base.SaveEntity(f,r,G);
            }
        }

        /// <summary>
        /// Returns the CLR type name of SalesInvoice, which is "SalesInvoice". BuildInfoXml passes
        /// it to the shared address input and output helpers.
        /// </summary>
        protected override string GetEntityTypeName()
        {
            string name = typeof(SalesInvoice).Name;

            return name;
        }

        /// <summary>
        /// Converts a key comparison into a Sage filter. The right operand's text is parsed as a
        /// GUID with ParseGuid and wrapped in an EntityReference for SalesInvoice. It is then
        /// compared for equality with the "SalesInvoice.Key" property. Only the right operand is
        /// used, so the property name and operator from the incoming comparison are ignored.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression f)
        {
            FilterExpression result =
                FilterExpression.Equal(
                    FilterExpression.Property("SalesInvoice.Key"),
                    FilterExpression.Constant(EntityReference.Create<SalesInvoice>(ParseGuid(f.RightOperand.Value)))
                );
            return result;
        }

        /// <summary>
        /// Treats a ship-to address as empty only when the name and all seven address fields,
        /// including SalesTaxCode, are null. An empty string counts as data. For example, a Name of
        /// "" with all other fields null gives hasData true, so the result is false and SaveEntity
        /// reports the invoice's blank ship-to values instead of the customer's.
        /// </summary>
        private bool IsShipToAddressEmpty(NameAndAddress f)
        {
            bool result;
            // The address fields are reached through f.Address without a null check, so f and its
            // Address must both be non-null.
            bool hasData =
                f.Name != null ||
                f.Address.Address1 != null ||
                f.Address.Address2 != null ||
                f.Address.City != null ||
                f.Address.Country != null ||
                f.Address.SalesTaxCode != null ||
                f.Address.State != null ||
                f.Address.Zip != null;

            if (!hasData)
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
        /// Name string for this operation, held as a private static field.
        /// </summary>
        private static string operationName = "updatesalesinvoice";
    }
}
