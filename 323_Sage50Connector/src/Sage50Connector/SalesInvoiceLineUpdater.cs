/*
 * Updates one line item of a Sage 50 sales invoice, along with selected header fields of that
 * invoice, and writes the resulting line and header values back as output rows. A compound key of
 * the form salesinvoicekey|lineitemkey is split in BuildKeyFilter: the first part filters the
 * invoice query and the second is kept in the lineItemKey field, which OnBeforeSave and SaveEntity
 * read to find the one line to change and report. The tablename input chooses whether that line is
 * searched among the invoice's sales lines or its sales order lines. OnBeforeSave copies each
 * supplied input onto the invoice and the chosen line, saves the invoice, and only after that
 * calls the base step. SaveEntity writes one output row per matching line, each followed by the
 * shared header values from WriteInvoiceHeader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sage.Peachtree.API;
using System.Data.Common;
using System.IO;
using Sage.Peachtree.API.Exceptions;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    /// <summary>
    /// Builds on the shared SageOperation machinery and the IOperation contract. The only
    /// per-request state this class keeps itself is lineItemKey; everything else is read from the
    /// RequestContext passed into each method.
    /// </summary>
    internal class SalesInvoiceLineUpdater : SageOperation, IOperation
    {

        private static string operationName = "updatesalesinvoicelineitem";
        /// <summary>
        /// Line item GUID string taken from the second part of the compound key in BuildKeyFilter,
        /// which is the only place it is assigned. Null means no line part was supplied:
        /// OnBeforeSave then rejects the two line tables, and SaveEntity reports every line of the
        /// chosen kind instead of one. It is compared with Guid.ToString(), which gives the
        /// lowercase hyphenated form, using a case-sensitive Equals. For example, an uppercase GUID
        /// would match no line at all.
        /// </summary>
        private String lineItemKey = null;

        /// <summary>
        /// Needs no setup. Per-request data arrives through the RequestContext and through
        /// lineItemKey once the key has been split.
        /// </summary>
        public SalesInvoiceLineUpdater()
        {
        }

        /// <summary>
        /// Builds the rsb:info description of this operation. It contains the shared required and
        /// search inputs, then the inputs OnBeforeSave and the line updaters read, then the outputs
        /// SaveEntity and WriteInvoiceHeader write. Names ending in # describe per-line values that
        /// repeat once per output row. The text is rebuilt from scratch on every call.
        /// </summary>
        public String GetInfoXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                                                  desc='Updates a salesinvoicelineitem in Sage 50'>");
            // The shared namespace declaration and required inputs come first, ahead of any
            // operation-specific input.
            sb.Append(SageOperation.namespaceDeclaration);
            sb.Append(SageOperation.requiredInputs);
            sb.Append(SageOperation.SearchCriteriaInputs(false));
            //Input
            sb.Append("<input name='key'                                          desc='The key of the salesinvoicelineitem.' required = 'true'/>");
            // transaction

            sb.Append("<input name='accountid'                                    desc='The account id of the transaction in the salesinvoice.' />");
            // Transaction-level inputs. OnBeforeSave applies them to the invoice before any line
            // is touched.
            sb.Append("<input name='date'                                         desc='The date of the transaction in the salesinvoice.' />");
            sb.Append("<input name='referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            // sales invoice
            sb.Append("<input name='customernote'                                 desc='The customer note in the salesinvoice.' />");
            // Invoice header inputs. The id-style ones (customerid, freightaccountid,
            // salesrepresentativeid, salestaxcodeid) are looked up by ID in OnBeforeSave, and the
            // request fails if no match is found.
            sb.Append("<input name='customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
            sb.Append("<input name='customerid'                                   desc='The customer id in the salesinvoice.' />");
            sb.Append("<input name='datedue'                                      desc='The datedue in the salesinvoice..' />");
            sb.Append("<input name='discountamount'                               desc='The discount amount in the salesinvoice.' />");
            sb.Append("<input name='discountdate'                                 desc='The discount date in the salesinvoice.' />");
            // Flag inputs such as dropship are parsed with ParseBoolean in OnBeforeSave.
            sb.Append("<input name='dropship'                                     desc='This property indicates whether dropship in the salesinvoice.' />");
            sb.Append("<input name='freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
            sb.Append("<input name='freightamount'                                desc='The freight amount in the salesinvoice.' />");
            sb.Append("<input name='internalnote'                                 desc='The internal note in the salesinvoice.' />");
            sb.Append("<input name='printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
            sb.Append("<input name='salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
            sb.Append("<input name='salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
            // the fields follow are address fields of shipping, and address fields of billing will be read only.
            sb.Append(SageOperation.AddressInputsWithoutSalesTax("shipping", this.GetEntityTypeName(), false));
            // The ship-to name is declared apart from the shipping address inputs added just
            // above. OnBeforeSave writes it to ShipToAddress.Name after ReadAddressBasic has
            // filled the address.
            sb.Append("<input name='shippingname'                                 desc='The shipping name in the salesinvoice.' />");
            sb.Append("<input name='shipvia'                                      desc='The ship method in the salesinvoice.' />");
            sb.Append("<input name='statementnote'                                desc='The statement note in the salesinvoice.' />");
            sb.Append("<input name='termsdescription'                             desc='The terms description in the salesinvoice.' />");

            // salesline salesorderline lineitem
            sb.Append("<input name='itemaccountid#'                               desc='The account id of the line in the salesinvoice.' />");
            // Per-line inputs. They apply only to the single line matched by the line part of the
            // key.
            sb.Append("<input name='itemamount#'                                  desc='The amount of the line in the salesinvoice.' />");
            sb.Append("<input name='itemdescription#'                             desc='The description of the line in the salesinvoice.' />");
            // The inventory item is honoured only for sales lines. UpdateSalesOrderLine applies
            // amount, description, job, tax type and unit price.
            sb.Append("<input name='iteminventoryitemid#'                         desc='The inventory item id of the line in the salesinvoice.' />");
            sb.Append("<input name='itemjobid#'                                   desc='The job id of the apply to salesorder line in the salesinvoice.' />");
            sb.Append("<input name='itemquantity#'                                desc='The quantity of the line in the salesinvoice.' />");
            sb.Append("<input name='itemtaxtype#'                                 desc='The tax type of the line in the salesinvoice.' />");
            sb.Append("<input name='itemunitprice#'                               desc='The unitprice of the line in the salesinvoice.' />");

            //Output
            sb.Append("<output name='sage50:key'                                          desc='The primary key of the salesinvoicelineitem, and format salesinvoicekey|lineitemkey' />");
            // salesinvoicekey is the invoice GUID alone, which is the part of sage50:key before
            // the |. WriteInvoiceHeader writes it on every row.
            sb.Append("<output name='sage50:salesinvoicekey'                              desc='The key of the salesinvoice but not salesinvoicelineitem.' />");

            // transcation  salesinvoice
            sb.Append("<output name='sage50:accountid'                                    desc='The account id of the transaction in the salesinvoice.TBD.' />");
            // The account description is output only. It is read from the loaded account whenever
            // the invoice has an account reference.
            sb.Append("<output name='sage50:accountdescription'                           desc='The account description of the transaction in the salesinvoice.' />");
            sb.Append("<output name='sage50:amount'                                       desc='The amount of the transaction in the salesinvoice.' />");
            sb.Append("<output name='sage50:date'                                         desc='The date of the transaction in the salesinvoice.' />");
            sb.Append("<output name='sage50:isposted'                                     desc='This property indicates whether the transaction is posted in the salesinvoice.' />");
            // lastsavedat reflects the invoice as it stands after the Save in OnBeforeSave,
            // because the outputs are written from the same entity.
            sb.Append("<output name='sage50:lastsavedat'                                  desc='The last save date of the transcation in the salesinvoice.' />");
            sb.Append("<output name='sage50:referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
            // lineitem
            sb.Append("<output name='sage50:lineitemkey#'                                 desc='The key of the line in the salesinvoice, the lineitem may be salesline or salesorderline.' />");
            // Per-line outputs. SaveEntity writes these once for each line it reports.
            sb.Append("<output name='sage50:itemaccountid#'                               desc='The account id of the line in the salesinvoice.' />");
            sb.Append("<output name='sage50:itemamount#'                                  desc='The amount of the line in the salesinvoice.' />");
            sb.Append("<output name='sage50:itemdescription#'                             desc='The description of the line in the salesinvoice.' />");
            sb.Append("<output name='sage50:itemisused#'                                  desc='Whether the line is used in the salesinvoice.' />");
            sb.Append("<output name='sage50:iteminventoryitemid#'                         desc='The inventory item id of the line in the salesinvoice.' />");
            sb.Append("<output name='sage50:itemjobid#'                                   desc='The job id of the apply to salesorder line in the salesinvoice.' />");
            sb.Append("<output name='sage50:itemquantity#'                                desc='The quantity of the line in the salesinvoice.' />");
            // SaveEntity writes this name only for sales order lines. Sales line rows carry no
            // value for it at all.
            sb.Append("<output name='sage50:itemsorderreferencenumber#'                   desc='The salesorder referencenumber of the line in the salesinvoice, only used in salesorderlineitem.' />");
            sb.Append("<output name='sage50:itemtaxtype#'                                 desc='The tax type of the line in the salesinvoice.' />");
            sb.Append("<output name='sage50:itemunitprice#'                               desc='The unitprice of the line in the salesinvoice.' />");
            //sales invoice
            sb.Append("<output name='sage50:customernote'                                 desc='The customer note in the salesinvoice.' />");
            sb.Append("<output name='sage50:customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
            sb.Append("<output name='sage50:customerid'                                   desc='The customer id in the salesinvoice.' />");
            // customername, and likewise the other description and name outputs, come from loading
            // the referenced record. There is no matching input for them.
            sb.Append("<output name='sage50:customername'                                 desc='The customer name in the salesinvoice.' />");
            sb.Append("<output name='sage50:datedue'                                      desc='The datedue in the salesinvoice. TBD.' />");
            sb.Append("<output name='sage50:discountamount'                               desc='The discount amount in the salesinvoice.' />");
            sb.Append("<output name='sage50:discountdate'                                 desc='The discount date in the salesinvoice.' />");
            sb.Append("<output name='sage50:dropship'                                     desc='This property indicates whether dropship in the salesinvoice. TBD.' />");
            sb.Append("<output name='sage50:freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
            sb.Append("<output name='sage50:freightaccountdescription'                    desc='The freight account description in the salesinvoice.' />");
            sb.Append("<output name='sage50:freightamount'                                desc='The freight amount in the salesinvoice.' />");
            sb.Append("<output name='sage50:internalnote'                                 desc='The internal note in the salesinvoice.' />");
            // Permission flags are read from the invoice and reported; nothing here sets them.
            sb.Append("<output name='sage50:isdeleteallowed'                              desc='This property indicates whether allowed delete in the salesinvoice. TBD.' />");
            sb.Append("<output name='sage50:issaveallowed'                                desc='This property indicates whether allowed save in the salesinvoice.' />");
            sb.Append("<output name='sage50:printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
            sb.Append("<output name='sage50:salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
            sb.Append("<output name='sage50:salesrepresentativename'                      desc='The sales represent name in the salesinvoice.' />");
            sb.Append("<output name='sage50:salestaxamount'                               desc='The sales tax amount in the salesinvoice.' />");
            sb.Append("<output name='sage50:salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
            sb.Append("<output name='sage50:salestaxcodedescription'                      desc='The sales tax code description in the salesinvoice.' />");

            //address, customer shipping billing address will be readonly.
            sb.Append("<output name='sage50:shippingaddress1'                             desc='The shipping address1 in the salesinvoice.' />");
            sb.Append("<output name='sage50:shippingaddress2'                             desc='The shipping address2 in the salesinvoice.' />");
            sb.Append("<output name='sage50:shippingcity'                                 desc='The shipping city in the salesinvoice.' />");
            sb.Append("<output name='sage50:shippingcountry'                              desc='The shipping country in the salesinvoice.' />");
            sb.Append("<output name='sage50:shippingstate'                                desc='The shipping state in the salesinvoice.' />");
            sb.Append("<output name='sage50:shippingzip'                                  desc='The shipping zip in the salesinvoice.' />");
            sb.Append("<output name='sage50:shippingname'                                 desc='The shipping name in the salesinvoice. TBD' />");
            sb.Append("<output name='sage50:shipvia'                                      desc='The ship method in the salesinvoice.' />");
            sb.Append("<output name='sage50:statementnote'                                desc='The statement note in the salesinvoice.' />");
            sb.Append("<output name='sage50:termsdescription'                             desc='The terms description in the salesinvoice.' />");
            // will be readonly
            sb.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "billing", this.GetEntityTypeName()));
            // The billing name comes from the customer's bill-to contact in WriteInvoiceHeader. No
            // billing input is declared, so the billing values are output only.
            sb.Append("<output name='sage50:billingname'                        desc='The customer billing name of the salesinvoice.' />");
            sb.Append("</rsb:info>");

            String info = sb.ToString();
            return info;
        }

        /// <summary>
        /// Hands the whole request to RunWithEntity in SageOperation. The override methods below
        /// are the hooks this class supplies to that shared run.
        /// </summary>
        public void PrepareInput(RequestContext cinfo)
        {
            RunWithEntity(cinfo);
        }


        /// <summary>
        /// Runs the shared Query over sales invoices, using load modifiers built from the request.
        /// The return value is always null, so the caller gets no entity from this method.
        /// </summary>
        protected override object ProcessCompany(RequestContext cinfo, Sage.Peachtree.API.Company company)
        {
            LoadModifiers lm = BuildLoadModifiers(cinfo);
            Query<SalesInvoice, SalesInvoiceList>(cinfo, company, lm);

            Object entity = null;
            return entity;
        }

        /// <summary>
        /// Turns the key input into a Key = literal comparison and passes it to
        /// BuildFilterFromCondition. The literal is the key string exactly as given, including any
        /// |lineitemkey part. When no key input is present, this method returns null.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext cinfo)
        {
            String key = cinfo.GetInput("key");
            // Only a null key skips the comparison. An empty string still builds one.
            if (key != null)
            {
                ComparisonExpression fe = new ComparisonExpression(new FilterOperand("Key", OperandKind.Column), "=", new FilterOperand(key, OperandKind.Literal));
                FilterExpression filter = BuildFilterFromCondition(fe);
                return filter;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Copies the supplied inputs onto the loaded invoice and, for the two line tables, onto
        /// the one line whose key matches lineItemKey, then saves the invoice. Two tests are used.
        /// Reference fields looked up by ID (accounts, customer, sales rep, tax code, job,
        /// inventory item) are skipped when the input is null or empty, and throw when no match is
        /// found. Text, date, number and flag fields are applied whenever the input is non-null, so
        /// an empty string can clear a text field. Any AdapterException thrown on the way means
        /// Save is never reached.
        /// </summary>
        protected override void OnBeforeSave(RequestContext cinfo, Sage.Peachtree.API.Company owncompany, Sage.Peachtree.API.Entity entity)
        {
            // The as cast yields null for any entity that is not a SalesInvoice, and that skips
            // the whole block of field copying.
            SalesInvoice invoice = entity as SalesInvoice;
            if (invoice != null)
            {
                // Header information
                if (!string.IsNullOrEmpty(cinfo.GetInput("accountid")))
                {
                    // FindAccount resolves the user-facing account ID. The invoice stores only the
                    // found account's Key reference, not the ID text.
                    Account account = FindAccount(owncompany, cinfo.GetInput("accountid"));
                    if (account != null)
                    {
                        invoice.AccountReference = account.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "accountid"));
                    }
                }

                if (cinfo.GetInput("date") != null)
                {
                    try
                    {
                        // A ParseException from ParseDate is rewrapped so the caller sees which
                        // input was bad, here date, along with the parser's message. Every parsed
                        // field below follows the same pattern.
                        invoice.Date = SageOperation.ParseDate(cinfo.GetInput("date"));
                    }
                    catch (ParseException formateExp)
                    {
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "date", formateExp.Message));
                    }
                }

                if (cinfo.GetInput("referencenumber") != null)
                {
                    // The reference number is plain text, so any non-null value, including an
                    // empty string, replaces it.
                    invoice.ReferenceNumber = cinfo.GetInput("referencenumber");
                }

                // tablename chooses which collection of lines to edit. This Equals is
                // case-sensitive, so only these exact lowercase names reach a line update. Any
                // other value changes no line and raises no error here.
                String tableName = cinfo.GetInput("tablename");
                // modify item
                if (tableName.Equals("salesinvoicesalesline"))
                {
                    // Without a line part in the compound key there is no line to target, so the
                    // request is rejected. The header fields set above have only changed in memory
                    // at this point; they are not saved, because Save comes later.
                    if (null == lineItemKey)
                    {
                        throw new AdapterException("The input key was wrong, please check your input.");
                    }
                    // Each line whose key GUID string equals lineItemKey is updated. If none
                    // match, the loop ends silently and only the header changes are saved.
                    foreach (SalesInvoiceSalesLine salesLine in invoice.ApplyToSalesLines)
                    {
                        if (lineItemKey.Equals(salesLine.Key.Guid.ToString()))
                        {
                            UpdateSalesLine(cinfo, owncompany, salesLine);
                        }
                    }
                }
                else if (tableName.Equals("salesinvoicesalesorderline"))
                {
                    if (null == lineItemKey)
                    {
                        throw new AdapterException("The input key was wrong, please check your input.");
                    }
                    // The same matching as above, applied to lines drawn from sales orders and
                    // updated through UpdateSalesOrderLine.
                    foreach (SalesInvoiceSalesOrderLine salesOrderLine in invoice.ApplyToSalesOrderLines)
                    {
                        if (lineItemKey.Equals(salesOrderLine.Key.Guid.ToString()))
                        {
                            UpdateSalesOrderLine(cinfo, owncompany, salesOrderLine);
                        }
                    }
                }

                // A plain text field: any non-null value, including an empty string, replaces the
                // stored customer note.
                if (cinfo.GetInput("customernote") != null)
                {
                    invoice.CustomerNote = cinfo.GetInput("customernote");
                }

                if (cinfo.GetInput("customerpurchaseordernumber") != null)
                {
                    invoice.CustomerPurchaseOrderNumber = cinfo.GetInput("customerpurchaseordernumber");
                }

                if (!string.IsNullOrEmpty(cinfo.GetInput("customerid")))
                {
                    // The customer is looked up by ID and stored as a reference. An empty
                    // customerid leaves the current customer in place rather than clearing it.
                    Customer ar_C = FindCustomer(owncompany, cinfo.GetInput("customerid"));
                    if (ar_C != null)
                    {
                        invoice.CustomerReference = ar_C.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "customerid"));
                    }
                }


                if (cinfo.GetInput("datedue") != null)
                {
                    try
                    {
                        // datedue follows the same parse-and-rewrap pattern as date, with the
                        // field named datedue in the error.
                        invoice.DateDue = SageOperation.ParseDate(cinfo.GetInput("datedue"));
                    }
                    catch (ParseException formateExp)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "datedue", formateExp.Message));
                    }
                }


                if (cinfo.GetInput("discountdate") != null)
                {
                    try
                    {
                        // discountdate is parsed the same way. The discount amount itself is set
                        // near the end of this method.
                        invoice.DiscountDate = SageOperation.ParseDate(cinfo.GetInput("discountdate"));
                    }
                    catch (ParseException formateExp)
                    {
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "discountdate", formateExp.Message));
                    }
                }


                if (cinfo.GetInput("dropship") != null)
                {
                    // ParseBoolean is given false as its second argument. How the input text maps
                    // to true or false is decided in SageOperation.
                    invoice.DropShip = SageOperation.ParseBoolean(cinfo.GetInput("dropship"), false);
                }

                if (!string.IsNullOrEmpty(cinfo.GetInput("freightaccountid")))
                {
                    // The freight account is resolved by ID, just like the main account, but
                    // stored in FreightAccountReference.
                    Account account = FindAccount(owncompany, cinfo.GetInput("freightaccountid"));
                    if (account != null)
                    {
                        invoice.FreightAccountReference = account.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "freightaccountid"));
                    }
                }


                if (cinfo.GetInput("freightamount") != null)
                {
                    try
                    {
                        // The freight amount goes through ParseDecimal. A ParseException becomes
                        // an AdapterException that names freightamount.
                        invoice.FreightAmount = SageOperation.ParseDecimal(cinfo.GetInput("freightamount"));
                    }
                    catch (ParseException formateExp)
                    {
                        throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "freightamount", formateExp.Message));
                    }
                }


                if (cinfo.GetInput("internalnote") != null)
                {
                    // An internal note of empty string is still assigned, since only null skips
                    // it.
                    invoice.InternalNote = cinfo.GetInput("internalnote");
                }


                if (cinfo.GetInput("printcustomernoteafterlineitems") != null)
                {
                    invoice.PrintCustomerNoteAfterLineItems = SageOperation.ParseBoolean(cinfo.GetInput("printcustomernoteafterlineitems"), false);
                }

                if (!string.IsNullOrEmpty(cinfo.GetInput("salesrepresentativeid")))
                {
                    // The sales representative is resolved as an Employee by ID, and its Key is
                    // stored on the invoice.
                    Employee employee = FindEmployee(owncompany, cinfo.GetInput("salesrepresentativeid"));
                    if (employee != null)
                    {
                        invoice.SalesRepresentativeReference = employee.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "salesrepresentativeid"));
                    }
                }


                if (!string.IsNullOrEmpty(cinfo.GetInput("salestaxcodeid")))
                {
                    // The sales tax code is looked up by ID. A failed lookup throws before any
                    // later field or the Save runs.
                    SalesTaxCode si_Code = FindSalesTaxCode(owncompany, cinfo.GetInput("salestaxcodeid"));
                    if (si_Code != null)
                    {
                        invoice.SalesTaxCodeReference = si_Code.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "salestaxcodeid"));
                    }
                }

                // The shipping-prefixed address inputs are read into the invoice's own ship-to
                // address. Only shipping is editable here; WriteInvoiceHeader reports the billing
                // address from the customer instead.
                ReadAddressBasic(cinfo, invoice.ShipToAddress.Address, "shipping");

                if (cinfo.GetInput("shippingname") != null)
                {
                    invoice.ShipToAddress.Name = cinfo.GetInput("shippingname");
                }


                if (cinfo.GetInput("shipvia") != null)
                {
                    // shipvia, statementnote and termsdescription are plain text, applied whenever
                    // they are non-null.
                    invoice.ShipVia = cinfo.GetInput("shipvia");
                }


                if (cinfo.GetInput("statementnote") != null)
                {
                    invoice.StatementNote = cinfo.GetInput("statementnote");
                }

                if (cinfo.GetInput("termsdescription") != null)
                {
                    invoice.TermsDescription = cinfo.GetInput("termsdescription");
                }
            }

            // The discount amount is parsed as a decimal and set after all other header and line
            // changes, just before the Save.
            if (cinfo.GetInput("discountamount") != null)
            {
                try
                {
                    invoice.DiscountAmount = SageOperation.ParseDecimal(cinfo.GetInput("discountamount"));
                }
                catch (ParseException formateExp)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "discountamount", formateExp.Message));
                }
            }

            // The invoice, including any edited line, is saved here inside the before-save hook,
            // after every input has been applied without error. base.OnBeforeSave runs only after
            // this Save returns.
            invoice.Save();
            base.OnBeforeSave(cinfo, owncompany, entity);
        }


        /// <summary>
        /// Returns a new sales invoice list from the company's factory, typed as object for the
        /// shared base class.
        /// </summary>
        protected override Object LoadEntity(Sage.Peachtree.API.Company c)
        {
            object list = c.Factories.SalesInvoiceFactory.List();
            return list;
        }

        /// <summary>
        /// Writes the output rows for the invoice. tablename picks sales lines, here compared
        /// case-insensitively; any other value falls through to sales order lines. With lineItemKey
        /// set, only the matching line is written; without it, every line of the chosen kind is
        /// written. Each row carries the compound key, the line's values and the header values,
        /// followed by one base.SaveEntity call. So an invoice with three sales lines and no line
        /// key makes three such calls.
        /// </summary>
        protected override void SaveEntity(RequestContext cinfo, Sage.Peachtree.API.Company owncompany, Sage.Peachtree.API.Entity entity)
        {
            SalesInvoice invoice = entity as SalesInvoice;
            if (invoice != null)
            {
                String tableName = cinfo.GetInput("tablename");
                // sales invoice line
                if (String.Equals(tableName, "salesinvoicesalesline", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (lineItemKey != null)
                    {
                        foreach (SalesInvoiceSalesLine salesLine in invoice.ApplyToSalesLines)
                        {
                            // The same case-sensitive GUID match as in OnBeforeSave, so the row
                            // written is the line that was edited.
                            if (lineItemKey.Equals(salesLine.Key.Guid.ToString()))
                            {
                                // The compound key is built as invoiceGuid|lineGuid. For an
                                // invoice GUID a and a line GUID b it is a|b, the shape
                                // BuildKeyFilter splits, so this output can be fed back as the key
                                // input.
                                WriteValue(cinfo, "key", invoice.Key.Guid.ToString() + "|" + salesLine.Key.Guid.ToString());
                                WriteValue(cinfo, "lineitemkey#", salesLine.Key.Guid.ToString());
                                // An empty reference is written as an empty string. Load is called
                                // only on a non-empty reference.
                                if (!salesLine.AccountReference.IsEmpty)
                                {
                                    WriteValue(cinfo, "itemaccountid#", salesLine.AccountReference.Load(owncompany).ID);
                                }
                                else
                                {
                                    WriteValue(cinfo, "itemaccountid#", "");
                                }
                                WriteDecimal(cinfo, "itemamount#", salesLine.Amount);

                                WriteValue(cinfo, "itemdescription#", salesLine.Description);
                                // IsUsed is written with bool.ToString(), which gives True or
                                // False.
                                WriteValue(cinfo, "itemisused#", salesLine.IsUsed.ToString());
                                if (!salesLine.InventoryItemReference.IsEmpty)
                                {
                                    // The loaded reference is cast with as to InventoryItem before
                                    // its ID is read.
                                    InventoryItem pii_Item = salesLine.InventoryItemReference.Load(owncompany) as InventoryItem;
                                    WriteValue(cinfo, "iteminventoryitemid#", pii_Item.ID);
                                }
                                else
                                {
                                    WriteValue(cinfo, "iteminventoryitemid#", "");
                                }

                                if (!salesLine.JobReference.IsEmpty)
                                {
                                    // The job ID is loaded from the line's job reference only when
                                    // that reference is set.
                                    WriteValue(cinfo, "itemjobid#", salesLine.JobReference.Load(owncompany).ID);
                                }
                                else
                                {
                                    WriteValue(cinfo, "itemjobid#", "");
                                }

                                // The sales line quantity is written as its ToString() text, while
                                // the order-line branches below use WriteDecimal for the same
                                // output.
                                WriteValue(cinfo, "itemquantity#", salesLine.Quantity.ToString());
                                // SalesTaxType is written as an integer, matching the ParseInt
                                // used when the line is updated.
                                WriteInt(cinfo, "itemtaxtype#", salesLine.SalesTaxType);
                                WriteDecimal(cinfo, "itemunitprice#", salesLine.UnitPrice);

                                // common items
                                WriteInvoiceHeader(cinfo, owncompany, invoice);

                                // Called once for each line written, after that row's line values
                                // and header values are in place.
                                base.SaveEntity(cinfo, owncompany, entity);
                            }
                        }
                    }
                    else
                    {
                        // No line part in the key, so every sales line of the invoice is written,
                        // each with its own compound key and a repeated copy of the header values.
                        foreach (SalesInvoiceSalesLine salesLine in invoice.ApplyToSalesLines)
                        {
                            WriteValue(cinfo, "key", invoice.Key.Guid.ToString() + "|" + salesLine.Key.Guid.ToString());
                            WriteValue(cinfo, "lineitemkey#", salesLine.Key.Guid.ToString());
                            if (!salesLine.AccountReference.IsEmpty)
                            {
                                WriteValue(cinfo, "itemaccountid#", salesLine.AccountReference.Load(owncompany).ID);
                            }
                            else
                            {
                                WriteValue(cinfo, "itemaccountid#", "");
                            }
                            WriteDecimal(cinfo, "itemamount#", salesLine.Amount);

                            WriteValue(cinfo, "itemdescription#", salesLine.Description);
                            WriteValue(cinfo, "itemisused#", salesLine.IsUsed.ToString());
                            if (!salesLine.InventoryItemReference.IsEmpty)
                            {
                                InventoryItem pii_Item = salesLine.InventoryItemReference.Load(owncompany) as InventoryItem;
                                WriteValue(cinfo, "iteminventoryitemid#", pii_Item.ID);
                            }
                            else
                            {
                                WriteValue(cinfo, "iteminventoryitemid#", "");
                            }

                            if (!salesLine.JobReference.IsEmpty)
                            {
                                WriteValue(cinfo, "itemjobid#", salesLine.JobReference.Load(owncompany).ID);
                            }
                            else
                            {
                                WriteValue(cinfo, "itemjobid#", "");
                            }

                            WriteValue(cinfo, "itemquantity#", salesLine.Quantity.ToString());
                            WriteInt(cinfo, "itemtaxtype#", salesLine.SalesTaxType);
                            WriteDecimal(cinfo, "itemunitprice#", salesLine.UnitPrice);

                            // common items
                            WriteInvoiceHeader(cinfo, owncompany, invoice);

                            base.SaveEntity(cinfo, owncompany, entity);
                        }
                    }
                }
                // sales invoice order lines
                else
                {
                    // The sales order line branch. Besides the fields shared with sales lines, it
                    // reports the reference number of the sales order each line came from.
                    if (lineItemKey != null)
                    {
                        foreach (SalesInvoiceSalesOrderLine salesOrderLine in invoice.ApplyToSalesOrderLines)
                        {
                            if (lineItemKey.Equals(salesOrderLine.Key.Guid.ToString()))
                            {
                                // The same invoiceGuid|lineGuid key shape as for sales lines.
                                WriteValue(cinfo, "key", invoice.Key.Guid.ToString() + "|" + salesOrderLine.Key.Guid.ToString());
                                WriteValue(cinfo, "lineitemkey#", salesOrderLine.Key.Guid.ToString());
                                if (!salesOrderLine.AccountReference.IsEmpty)
                                {
                                    WriteValue(cinfo, "itemaccountid#", salesOrderLine.AccountReference.Load(owncompany).ID);
                                }
                                else
                                {
                                    WriteValue(cinfo, "itemaccountid#", "");
                                }
                                WriteDecimal(cinfo, "itemamount#", salesOrderLine.Amount);

                                WriteValue(cinfo, "itemdescription#", salesOrderLine.Description);
                                WriteValue(cinfo, "itemisused#", salesOrderLine.IsUsed.ToString());
                                if (!salesOrderLine.InventoryItemReference.IsEmpty)
                                {
                                    InventoryItem pii_Item = salesOrderLine.InventoryItemReference.Load(owncompany) as InventoryItem;
                                    WriteValue(cinfo, "iteminventoryitemid#", pii_Item.ID);
                                }
                                else
                                {
                                    WriteValue(cinfo, "iteminventoryitemid#", "");
                                }

                                if (!salesOrderLine.JobReference.IsEmpty)
                                {
                                    WriteValue(cinfo, "itemjobid#", salesOrderLine.JobReference.Load(owncompany).ID);
                                }
                                else
                                {
                                    WriteValue(cinfo, "itemjobid#", "");
                                }

                                // The order-line quantity goes through WriteDecimal.
                                WriteDecimal(cinfo, "itemquantity#", salesOrderLine.Quantity);

                                // Two references are followed: first the invoice line's sales
                                // order line, then that line's parent transaction, whose
                                // ReferenceNumber is written. If either reference is empty, the
                                // output is an empty string.
                                if (!salesOrderLine.SalesOrderLineReference.IsEmpty)
                                {
                                    SalesOrderLine so_Line = salesOrderLine.SalesOrderLineReference.Load(owncompany);
                                    if (!so_Line.ParentTransactionReference.IsEmpty)
                                    {
                                        WriteValue(cinfo, "itemsorderreferencenumber#", so_Line.ParentTransactionReference.Load(owncompany).ReferenceNumber);
                                    }
                                    else
                                    {
                                        WriteValue(cinfo, "itemsorderreferencenumber#", "");
                                    }
                                }
                                else
                                {
                                    WriteValue(cinfo, "itemsorderreferencenumber#", "");
                                }

                                // Tax type and unit price are written with the same helpers as in
                                // the sales line branch.
                                WriteInt(cinfo, "itemtaxtype#", salesOrderLine.SalesTaxType);
                                WriteDecimal(cinfo, "itemunitprice#", salesOrderLine.UnitPrice);

                                // common items
                                WriteInvoiceHeader(cinfo, owncompany, invoice);

                                // One base.SaveEntity call for the matched order line, after its
                                // row is complete.
                                base.SaveEntity(cinfo, owncompany, entity);
                            }
                        }
                    }
                    else
                    {
                        // The same as the matched case, but for every sales order line on the
                        // invoice.
                        foreach (SalesInvoiceSalesOrderLine salesOrderLine in invoice.ApplyToSalesOrderLines)
                        {
                            WriteValue(cinfo, "key", invoice.Key.Guid.ToString() + "|" + salesOrderLine.Key.Guid.ToString());
                            WriteValue(cinfo, "lineitemkey#", salesOrderLine.Key.Guid.ToString());
                            if (!salesOrderLine.AccountReference.IsEmpty)
                            {
                                WriteValue(cinfo, "itemaccountid#", salesOrderLine.AccountReference.Load(owncompany).ID);
                            }
                            else
                            {
                                WriteValue(cinfo, "itemaccountid#", "");
                            }
                            WriteDecimal(cinfo, "itemamount#", salesOrderLine.Amount);

                            WriteValue(cinfo, "itemdescription#", salesOrderLine.Description);
                            WriteValue(cinfo, "itemisused#", salesOrderLine.IsUsed.ToString());
                            if (!salesOrderLine.InventoryItemReference.IsEmpty)
                            {
                                InventoryItem pii_Item = salesOrderLine.InventoryItemReference.Load(owncompany) as InventoryItem;
                                WriteValue(cinfo, "iteminventoryitemid#", pii_Item.ID);
                            }
                            else
                            {
                                WriteValue(cinfo, "iteminventoryitemid#", "");
                            }

                            if (!salesOrderLine.JobReference.IsEmpty)
                            {
                                WriteValue(cinfo, "itemjobid#", salesOrderLine.JobReference.Load(owncompany).ID);
                            }
                            else
                            {
                                WriteValue(cinfo, "itemjobid#", "");
                            }

                            WriteDecimal(cinfo, "itemquantity#", salesOrderLine.Quantity);

                            // The same two-step lookup of the sales order reference number as in
                            // the matched branch.
                            if (!salesOrderLine.SalesOrderLineReference.IsEmpty)
                            {
                                SalesOrderLine so_Line = salesOrderLine.SalesOrderLineReference.Load(owncompany);
                                if (!so_Line.ParentTransactionReference.IsEmpty)
                                {
                                    WriteValue(cinfo, "itemsorderreferencenumber#", so_Line.ParentTransactionReference.Load(owncompany).ReferenceNumber);
                                }
                                else
                                {
                                    WriteValue(cinfo, "itemsorderreferencenumber#", "");
                                }
                            }
                            else
                            {
                                WriteValue(cinfo, "itemsorderreferencenumber#", "");
                            }

                            WriteInt(cinfo, "itemtaxtype#", salesOrderLine.SalesTaxType);
                            WriteDecimal(cinfo, "itemunitprice#", salesOrderLine.UnitPrice);

                            // common items
                            WriteInvoiceHeader(cinfo, owncompany, invoice);

                            // One base.SaveEntity call per order line, so the number of calls
                            // equals the number of sales order lines on the invoice.
                            base.SaveEntity(cinfo, owncompany, entity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the type name SalesInvoice. GetInfoXml also uses it when building the shared
        /// address input and output descriptions.
        /// </summary>
        protected override String GetEntityTypeName()
        {
            String name = typeof(SalesInvoice).Name;
            return name;
        }

        /// <summary>
        /// Splits a compound key into invoice and line parts and builds an equality filter on
        /// SalesInvoice.Key. For a value a|b, the filter uses a, and lineItemKey becomes b. A key
        /// with no second part leaves lineItemKey unchanged and uses the whole value as the invoice
        /// key. Parts after the second are ignored.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression ar_fc)
        {
            // The comparison's right operand carries the raw key text, as BuildFilterExpression
            // placed it there.
            String key = ar_fc.RightOperand.Value;

            if (key != null)
            {
                String[] rawKeys = StringHelper.Split(key, "|");
                // Only a split with more than one part changes key and lineItemKey. A single part
                // falls through with both left as they were.
                if (rawKeys.Length > 1)
                {
                    key = rawKeys[0];
                    lineItemKey = rawKeys[1];
                }
            }

            // The invoice part is parsed to a Guid and wrapped as an EntityReference to
            // SalesInvoice, so the filter compares entity references rather than strings.
            FilterExpression filter = FilterExpression.Equal(
                 FilterExpression.Property("SalesInvoice.Key"),
                 FilterExpression.Constant(
                 EntityReference.Create<SalesInvoice>(this.ParseGuid(key))));

            return filter;
        }

        /// <summary>
        /// Applies the item inputs to one sales line: amount, description, job, quantity, tax type,
        /// unit price and inventory item. Numeric inputs go through ParseDecimal or ParseInt, and
        /// parse failures are rewrapped with the input's name. Job and inventory item are looked up
        /// by ID, skipped when empty and rejected when not found. The changes stay in memory until
        /// OnBeforeSave calls invoice.Save.
        /// </summary>
        private void UpdateSalesLine(RequestContext cinfo, Sage.Peachtree.API.Company owncompany, SalesInvoiceSalesLine salesLine)
        {
            // Amount, quantity and unit price are each assigned straight from their own input.
            // Nothing in this method recomputes one from the others.
            if (cinfo.GetInput("itemamount") != null)
            {
                try
                {
                    salesLine.Amount = SageOperation.ParseDecimal(cinfo.GetInput("itemamount"));
                }
                catch (ParseException formateExp)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemamount", formateExp.Message));
                }
            }

            if (cinfo.GetInput("itemdescription") != null)
            {
                salesLine.Description = cinfo.GetInput("itemdescription");
            }

            // The job is looked up by ID. An unknown job ID throws and stops the whole update
            // before the Save.
            if (!string.IsNullOrEmpty(cinfo.GetInput("itemjobid")))
            {
                Job job = FindJob(owncompany, cinfo.GetInput("itemjobid"));
                if (job != null)
                {
                    salesLine.JobReference = job.Key;
                }
                else
                {
                    throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "itemjobid"));
                }
            }

            if (cinfo.GetInput("itemquantity") != null)
            {
                try
                {
                    salesLine.Quantity = SageOperation.ParseDecimal(cinfo.GetInput("itemquantity"));
                }
                catch (ParseException formateExp)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemquantity", formateExp.Message));
                }
            }

            // The tax type is parsed as an integer. A non-numeric value raises an AdapterException
            // that names itemtaxtype.
            if (cinfo.GetInput("itemtaxtype") != null)
            {
                try
                {
                    salesLine.SalesTaxType = SageOperation.ParseInt(cinfo.GetInput("itemtaxtype"));
                }
                catch (ParseException formateExp)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemtaxtype", formateExp.Message));
                }
            }

            if (cinfo.GetInput("itemunitprice") != null)
            {
                try
                {
                    salesLine.UnitPrice = SageOperation.ParseDecimal(cinfo.GetInput("itemunitprice"));
                }
                catch (ParseException formateExp)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemunitprice", formateExp.Message));
                }
            }


            // The inventory item is applied last, after the price and quantity inputs, and only
            // when its ID is non-empty.
            if (!string.IsNullOrEmpty(cinfo.GetInput("iteminventoryitemid")))
            {
                InventoryItem item = FindInventoryItem(owncompany, cinfo.GetInput("iteminventoryitemid"));
                if (item != null)
                {
                    salesLine.InventoryItemReference = item.Key;
                }
                else
                {
                    throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "iteminventoryitemid"));
                }
            }
        }

        /// <summary>
        /// Applies to a sales order line only amount, description, job, tax type and unit price. It
        /// uses the same null, empty and parse rules as UpdateSalesLine.
        /// </summary>
        private void UpdateSalesOrderLine(RequestContext cinfo, Sage.Peachtree.API.Company owncompany, SalesInvoiceSalesOrderLine salesStockLine)
        {
            if (cinfo.GetInput("itemamount") != null)
            {
                try
                {
                    salesStockLine.Amount = SageOperation.ParseDecimal(cinfo.GetInput("itemamount"));
                }
                catch (ParseException formateExp)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemamount", formateExp.Message));
                }
            }

            if (cinfo.GetInput("itemdescription") != null)
            {
                salesStockLine.Description = cinfo.GetInput("itemdescription");
            }

            // Job lookup works as in UpdateSalesLine: an empty ID is skipped and an unknown one
            // throws.
            if (!string.IsNullOrEmpty(cinfo.GetInput("itemjobid")))
            {
                Job job = FindJob(owncompany, cinfo.GetInput("itemjobid"));
                if (job != null)
                {
                    salesStockLine.JobReference = job.Key;
                }
                else
                {
                    throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "itemjobid"));
                }
            }

            if (cinfo.GetInput("itemtaxtype") != null)
            {
                try
                {
                    salesStockLine.SalesTaxType = SageOperation.ParseInt(cinfo.GetInput("itemtaxtype"));
                }
                catch (ParseException formateExp)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemtaxtype", formateExp.Message));
                }
            }

            if (cinfo.GetInput("itemunitprice") != null)
            {
                try
                {
                    salesStockLine.UnitPrice = SageOperation.ParseDecimal(cinfo.GetInput("itemunitprice"));
                }
                catch (ParseException formateExp)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "itemunitprice", formateExp.Message));
                }
            }
        }

        /// <summary>
        /// Writes the invoice-level outputs that repeat on every row: transaction fields, the
        /// customer with ship-to and bill-to addresses, dates, discount, freight, permission flags,
        /// sales rep and tax code. Each reference is loaded only when non-empty; otherwise its ID
        /// and description outputs are written as empty strings.
        /// </summary>
        private void WriteInvoiceHeader(RequestContext cinfo, Sage.Peachtree.API.Company owncompany, SalesInvoice invoice)
        {
            // salesinvoicekey is the plain invoice GUID, the part of the key output before the |.
            WriteValue(cinfo, "salesinvoicekey", invoice.Key.Guid.ToString());
            //transcation 
            // Header information
            if (!invoice.AccountReference.IsEmpty)
            {
                Account account = invoice.AccountReference.Load(owncompany);
                WriteValue(cinfo, "accountid", account.ID);
                WriteValue(cinfo, "accountdescription", account.Description);
            }
            else
            {
                WriteValue(cinfo, "accountid", "");
                WriteValue(cinfo, "accountdescription", "");
            }

            // The amount, date, posted flag and last-saved time are read from the invoice after
            // the Save in OnBeforeSave.
            WriteDecimal(cinfo, "amount", invoice.Amount);
            WriteDate(cinfo, "date", invoice.Date);
            WriteValue(cinfo, "isposted", invoice.IsPosted.ToString());
            WriteDate(cinfo, "lastsavedat", invoice.LastSavedAt);
            WriteValue(cinfo, "referencenumber", invoice.ReferenceNumber);

            // salesinvoice
            // Header information
            WriteValue(cinfo, "customernote", invoice.CustomerNote);
            WriteValue(cinfo, "customerpurchaseordernumber", invoice.CustomerPurchaseOrderNumber);
            if (!invoice.CustomerReference.IsEmpty)
            {
                Customer customer = invoice.CustomerReference.Load(owncompany);
                WriteValue(cinfo, "customerid", customer.ID);
                WriteValue(cinfo, "customername", customer.Name);
                // The invoice's own ship-to address is reported when any of its fields is
                // non-null. When every field is null, the customer's ship-to contact is reported
                // in its place.
                if (IsAddressEmpty(invoice.ShipToAddress))
                {
                    WriteAddressBasic(cinfo, customer.ShipToContact.Address, "shipping");
                    WriteValue(cinfo, "shippingname", customer.ShipToContact.Name);
                }
                else
                {
                    WriteAddressBasic(cinfo, invoice.ShipToAddress.Address, "shipping");
                    WriteValue(cinfo, "shippingname", invoice.ShipToAddress.Name);
                }
                // Billing always comes from the customer's bill-to contact, never from the
                // invoice.
                WriteAddressBasic(cinfo, customer.BillToContact.Address, "billing");
                WriteValue(cinfo, "billingname", customer.BillToContact.Name);
            }
            else
            {
                // With no customer, the empty address and name outputs are written under
                // customershipping and customerbilling rather than shipping and billing.
                WriteValue(cinfo, "customerid", "");
                WriteValue(cinfo, "customername", "");
                WriteEmptyAddress(cinfo, "customershipping");
                WriteValue(cinfo, "customershippingtoname", "");
                WriteEmptyAddress(cinfo, "customerbilling");
                WriteValue(cinfo, "customerbillingtoname", "");
            }

            // Nullable dates: a missing DateDue or DiscountDate is written as an empty string
            // instead of a date.
            if (invoice.DateDue.HasValue)
            {
                WriteDate(cinfo, "datedue", invoice.DateDue.Value);
            }
            else
            {
                WriteValue(cinfo, "datedue", "");
            }
            WriteDecimal(cinfo, "discountamount", invoice.DiscountAmount);
            if (invoice.DiscountDate.HasValue)
            {
                WriteDate(cinfo, "discountdate", invoice.DiscountDate.Value);
            }
            else
            {
                WriteValue(cinfo, "discountdate", "");
            }
            // Flags are written with bool.ToString(), which gives True or False.
            WriteValue(cinfo, "dropship", invoice.DropShip.ToString());
            // The freight account is loaded only when it is set; otherwise both of its outputs are
            // empty strings.
            if (!invoice.FreightAccountReference.IsEmpty)
            {
                Account account = invoice.FreightAccountReference.Load(owncompany);
                WriteValue(cinfo, "freightaccountid", account.ID);
                WriteValue(cinfo, "freightaccountdescription", account.Description);
            }
            else
            {
                WriteValue(cinfo, "freightaccountid", "");
                WriteValue(cinfo, "freightaccountdescription", "");
            }
            WriteDecimal(cinfo, "freightamount", invoice.FreightAmount);
            WriteValue(cinfo, "internalnote", invoice.InternalNote);
            WriteValue(cinfo, "isdeleteallowed", invoice.IsDeleteAllowed.ToString());
            WriteValue(cinfo, "issaveallowed", invoice.IsSaveAllowed.ToString());

            WriteValue(cinfo, "printcustomernoteafterlineitems", invoice.PrintCustomerNoteAfterLineItems.ToString());
            // The sales representative's ID and name come from the loaded Employee.
            if (!invoice.SalesRepresentativeReference.IsEmpty)
            {
                Employee employee = invoice.SalesRepresentativeReference.Load(owncompany);
                WriteValue(cinfo, "salesrepresentativeid", employee.ID);
                WriteValue(cinfo, "salesrepresentativename", employee.Name);
            }
            else
            {
                WriteValue(cinfo, "salesrepresentativeid", "");
                WriteValue(cinfo, "salesrepresentativename", "");
            }
            WriteDecimal(cinfo, "salestaxamount", invoice.SalesTaxAmount);
            // The tax code's ID and description are loaded together; both are empty when the
            // invoice has no tax code.
            if (!invoice.SalesTaxCodeReference.IsEmpty)
            {
                SalesTaxCode sTaxCode = invoice.SalesTaxCodeReference.Load(owncompany);
                WriteValue(cinfo, "salestaxcodeid", sTaxCode.ID);
                WriteValue(cinfo, "salestaxcodedescription", sTaxCode.Description);
            }
            else
            {
                WriteValue(cinfo, "salestaxcodeid", "");
                WriteValue(cinfo, "salestaxcodedescription", "");
            }

            // The remaining text fields are written as stored, with no fallback values.
            WriteValue(cinfo, "shipvia", invoice.ShipVia);
            WriteValue(cinfo, "statementnote", invoice.StatementNote);
            WriteValue(cinfo, "termsdescription", invoice.TermsDescription);
        }

        /// <summary>
        /// Reports true only when the name and every address field, sales tax code included, are
        /// null. An empty string counts as present. For example, an address whose Name is an empty
        /// string is not empty, so it would be reported as the invoice's own ship-to.
        /// </summary>
        private bool IsAddressEmpty(NameAndAddress address)
        {
            if (address.Name == null && address.Address.Address1 == null && address.Address.Address2 == null
                && address.Address.City == null && address.Address.Country == null && address.Address.SalesTaxCode == null
                && address.Address.State == null && address.Address.Zip == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
