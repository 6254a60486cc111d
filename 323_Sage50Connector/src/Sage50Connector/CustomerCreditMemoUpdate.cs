/*
 * Adds a sales line to a Sage 50 customer credit memo, or updates the memo's header fields, and
 * reports the result back as output values. DescribeOperation declares the inputs and outputs.
 * ProcessCompany starts the run through the base class. BuildFilterExpression and BuildKeyFilter
 * narrow the memos by key. OnBeforeSave copies inputs onto the memo, adds a sales line when the
 * table is "customercreditmemosales", and saves the memo. SaveEntity then writes line and header
 * values through WriteCreditMemo. The one shared state is addedLineKey: OnBeforeSave sets it and
 * SaveEntity reads it, so line filtering in SaveEntity depends on OnBeforeSave having run first on
 * the same instance.
 */
namespace Sage50Connector
{
    using Sage.Peachtree.API;
    using Sage.Peachtree.API.Collections.Generic;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Operation class that plugs Sage 50 credit memo handling into SageOperation's load, filter
    /// and save hooks by overriding them, and exposes DescribeOperation and Initialize through
    /// IOperation.
    /// </summary>
    internal class CustomerCreditMemoUpdate : SageOperation, IOperation
    {
        /// <summary>
        /// GUID string of the sales line added by OnBeforeSave, or null before any line is added.
        /// When set, SaveEntity writes output only for the line whose key matches this string,
        /// instead of for every line on the memo.
        /// </summary>
        private string addedLineKey = null;

        private static string operationName = "addcustomercreditmemolineitem";

        /// <summary>
        /// Builds the operation's description as one rsb:info XML fragment. Shared declarations
        /// come from SageOperation's static members, and the rest is a fixed list of input and
        /// output elements. The returned string is the concatenation of all appended pieces in
        /// order.
        /// </summary>
        public string DescribeOperation()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<rsb:info                                              desc='Updates a customercreditmemo in Sage 50'>");
            builder.Append(SageOperation.namespaceDeclaration);
            builder.Append(SageOperation.requiredInputs);
            // The shared search inputs are appended before the memo-specific inputs, with false
            // passed to SearchCriteriaInputs.
            builder.Append(SageOperation.SearchCriteriaInputs(false));
            // The only required input. BuildFilterExpression compares it against the memo's Key,
            // so it must hold the memo key as a string.
            builder.Append("<input name='customercreditmemokey'                   desc='The key of the customercreditmemo.' required='true'/>");
            builder.Append("<input name='accountid'                               desc='The account id of the customercreditmemo.' />");
            builder.Append("<input name='date'                                    desc='The date of the customercreditmemo.' />");
            builder.Append("<input name='referencenumber'                         desc='The reference number of the customercreditmemo.' />");
            // The item* inputs reach the memo only through ApplySalesLineInputs. That call runs
            // only when tablename is "customercreditmemosales" and a new sales line is added.
            builder.Append("<input name='itemamount'                              desc='The amount in the applytosaleslines of the customercreditmemo.' />");
            builder.Append("<input name='itemdescription'                         desc='The description in the applytosaleslines of the customercreditmemo.' />");
            builder.Append("<input name='iteminventoryitemid'                     desc='The inventory item id in the applytosaleslines of the customercreditmemo.' />");
            builder.Append("<input name='itemjobid'                               desc='The job id in the applytosaleslines of the customercreditmemo.' />");
            builder.Append("<input name='itemquantity'                            desc='The quantity in the applytosaleslines of the customercreditmemo.' />");
            builder.Append("<input name='itemtaxtype'                        desc='The salestaxtype in the applytosaleslines of the customercreditmemo.' />");
            builder.Append("<input name='itemunitprice'                           desc='The unitprice in the applytosaleslines of the customercreditmemo.' />");
            builder.Append("<input name='customernote'                            desc='The customer note of the customercreditmemo.' />");
            builder.Append("<input name='customerpurchaseordernumber'             desc='The customer purchase order number of the customercreditmemo.' />");
            // customerid, like accountid, salesrepresentativeid and salestaxcodeid, is resolved by
            // lookup in OnBeforeSave. An unknown ID fails the request instead of being stored as
            // text.
            builder.Append("<input name='customerid'                              desc='The customer id of the customercreditmemo.'/>");
            builder.Append("<input name='datedue'                                 desc='The datedue of the customercreditmemo.' />");
            builder.Append("<input name='discountamount'                          desc='The discount amount of the customercreditmemo.' />");
            builder.Append("<input name='freightamount'                           desc='The freight amount of the customercreditmemo.' />");
            builder.Append("<input name='internalnote'                            desc='The internal note of the customercreditmemo.' />");
            builder.Append("<input name='printcustomernoteafterlineitems'         desc='Whether print customer note after lineitems. TBD' />");
            builder.Append("<input name='returnauthorization'                     desc='The return authorization of the customercreditmemo.' />");
            builder.Append("<input name='salesrepresentativeid'                   desc='The salesrepresentative id of the customercreditmemo.' />");
            builder.Append("<input name='salestaxcodeid'                          desc='The salestaxcode id of the customercreditmemo.' />");
            builder.Append("<input name='statementnote'                           desc='The statementnote of the customercreditmemo.' />");
            builder.Append("<input name='termsdescription'                        desc='The terms description of the customercreditmemo.' />");


            // SaveEntity builds this value as memo GUID, a pipe, then line GUID. For example, memo
            // key A and line key B give "A|B".
            builder.Append("<output name='sage50:key'                                     desc='The primary key of the customercreditmemolineitem and format customercredirmemokey|lineitemkey.' />");
            // Written by WriteCreditMemo, so it carries only the memo GUID with no line part.
            builder.Append("<output name='sage50:customercreditmemokey'                   desc='The key of the customercreditmemo but not for the lineitem.' />");
            builder.Append("<output name='sage50:accountid'                               desc='The account id of the customercreditmemo.' />");
            builder.Append("<output name='sage50:accountdescription'                      desc='The account description of the customercreditmemo.' />");
            builder.Append("<output name='sage50:amount'                                  desc='The amount of the customercreditmemo.' />");
            builder.Append("<output name='sage50:date'                                    desc='The date of the customercreditmemo.' />");
            builder.Append("<output name='sage50:isposted'                                desc='Whether the customercreditmemo is post.' />");
            builder.Append("<output name='sage50:lastsavedat'                             desc='The last save date of the customercreditmemo.' />");
            builder.Append("<output name='sage50:referencenumber'                         desc='The reference number of the customercreditmemo.' />");
            builder.Append("<output name='sage50:amountdue'                               desc='The amount due of the customercreditmemo.' />");
            // Outputs whose names end in '#' are the per-line values. SaveEntity writes one set of
            // them for each line it reports, and repeats the header outputs with each set.
            builder.Append("<output name='sage50:lineitemkey#'                            desc='The key for the lineitem of the customercreditmemo.' />");
            // SaveEntity writes these item outputs from both invoice lines and sales lines,
            // whichever table was chosen.
            builder.Append("<output name='sage50:itemaccountid#'                          desc='The account id in the applytoinvoiceline of the customercreditmemo.' />");
            builder.Append("<output name='sage50:itemamount#'                             desc='the amount in the applytoinvoiceline of the customercreditmemo.' />");
            builder.Append("<output name='sage50:itemdescription#'                        desc='The description in the applytoinvoiceline of the customercreditmemo.' />");
            builder.Append("<output name='sage50:itemisused#'                             desc='Whether the applytoinvoiceline is used of the customercreditmemo.' />");
            builder.Append("<output name='sage50:iteminventoryitemid#'                    desc='The inventory item id in the applytoinvoiceline of the customercreditmemo.' />");
            builder.Append("<output name='sage50:itemjobid#'                              desc='The job id in the applytoinvoiceline of the customercreditmemo.' />");
            builder.Append("<output name='sage50:itemquantity#'                           desc='The quantity in the applytoinvoiceline of the customercreditmemo.' />");
            builder.Append("<output name='sage50:itemsalesinvoicelinedesc#'               desc='The reference salesinvoiceline description in the applytoinvoiceline of the customercreditmemo.' />");
            builder.Append("<output name='sage50:itemunitprice#'                          desc='The unitprice in the applytoinvoiceline of the customercreditmemo.' />");
            builder.Append("<output name='sage50:customernote'                            desc='The customer note of the customercreditmemo.' />");
            builder.Append("<output name='sage50:customerpurchaseordernumber'             desc='The customer purchase order number of the customercreditmemo.' />");
            builder.Append("<output name='sage50:customerid'                              desc='The customer id of the customercreditmemo.' />");
            builder.Append("<output name='sage50:customername'                            desc='The customer name of the customercreditmemo.' />");
            builder.Append("<output name='sage50:datedue'                                 desc='The datedue of the customercreditmemo.' />");
            builder.Append("<output name='sage50:discountamount'                          desc='The discount amount of the customercreditmemo.' />");
            builder.Append("<output name='sage50:freightaccountid'                        desc='The freight account id of the customercreditmemo.' />");
            builder.Append("<output name='sage50:freightamount'                           desc='The freight amount of the customercreditmemo.' />");
            builder.Append("<output name='sage50:internalnote'                            desc='The internal note of the customercreditmemo.' />");
            builder.Append("<output name='sage50:isdeleteallowed'                         desc='Whether the customercreditmemo is delete allowed.' />");
            builder.Append("<output name='sage50:issaveallowed'                           desc='Whether the customercreditmemo is save allowed.' />");
            builder.Append("<output name='sage50:printcustomernoteafterlineitems'         desc='Whether print customer note after lineitems. TBD' />");
            builder.Append("<output name='sage50:returnauthorization'                     desc='The return authorization of the customercreditmemo.' />");
            builder.Append("<output name='sage50:salesrepresentativeid'                   desc='The salesrepresentative id of the customercreditmemo.' />");
            builder.Append("<output name='sage50:salestaxamount'                          desc='The salestax amount of the customercreditmemo.' />");
            builder.Append("<output name='sage50:salestaxcodeid'                          desc='The salestaxcode id of the customercreditmemo.' />");
            builder.Append("<output name='sage50:statementnote'                           desc='The statementnote of the customercreditmemo.' />");
            builder.Append("<output name='sage50:termsdescription'                        desc='The terms description of the customercreditmemo.' />");
            // The closing tag must stay the last piece appended, or the fragment is not
            // well-formed.
            builder.Append("</rsb:info>");
            string str = builder.ToString();
            return str;
        }

        /// <summary>
        /// Hands the context to the base class's RunWithEntity.
        /// </summary>
        public void Initialize(RequestContext f)
        {
            base.RunWithEntity(f);
        }

        /// <summary>
        /// Builds load modifiers from the context and passes them, with the company, to the base ri
        /// method, typed for credit memos and their list. The method always returns null.
        /// </summary>
        protected override object ProcessCompany(RequestContext f, Company r)
        {
            LoadModifiers loadModifiers = base.BuildLoadModifiers( f );
            base.ri<CustomerCreditMemo,CustomerCreditMemoList>(f, r, loadModifiers);
            object obj2 = null;
            return obj2;
        }

        /// <summary>
        /// Returns a filter that matches the memo whose Key equals the customercreditmemokey input.
        /// When that input is null it returns null, so no key filter is built here.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext f)
        {
            string str = f.rc("customercreditmemokey");
            if(str != null)
            {
                // Builds the comparison "Key" = supplied value. For input "abc" this is Key =
                // "abc", and BuildFilterFromCondition turns it into the filter.
                ComparisonExpression au = new ComparisonExpression(new FilterOperand("Key", (OperandKind) 0), "=", new FilterOperand(str, (OperandKind) 1));
                return base.BuildFilterFromCondition(au);
            }
            return null;
        }

        /// <summary>
        /// Copies the request inputs onto the memo, then saves it. Text inputs are applied whenever
        /// they are not null, so an empty string overwrites the stored value. Reference inputs are
        /// applied only when non-empty and must resolve to an existing record. Parse failures are
        /// rethrown as AdapterException with the field name, and so are failed lookups.
        /// </summary>
        protected override void OnBeforeSave(RequestContext f, Company r, Entity G)
        {
            CustomerCreditMemo memo = G as CustomerCreditMemo;
            if(memo != null)
            {
                // Null and empty IDs both skip the lookup, so a blank accountid leaves the memo's
                // current account in place instead of clearing it.
                if(!string.IsNullOrEmpty(f.rc("accountid")))
                {
                    // Looks up the account by its ID. If none is found, the throw leaves this
                    // method before memo.Save, so nothing assigned so far is saved by this call.
                    Account account = this.FindAccount(r, f.rc("accountid"));
                    if(account != null)
                    {
                        memo.AccountReference = account.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "accountid"));
                    }
                }
                // This check is for null only, so an empty string still reaches ParseDate.
                // Whatever ParseException that raises becomes an AdapterException for "date".
                if(f.rc("date") != null)
                {
                    try
                    {
                        memo.Date = SageOperation.ParseDate(f.rc("date"));
                    }
                    catch(ParseException exception)
                    {
                        // The ParseException message is kept inside the AdapterException text, so
                        // the caller sees why parsing failed as well as which field.
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "date", exception.Message));
                    }
                }
                if(f.rc("referencenumber") != null)
                {
                    memo.ReferenceNumber = f.rc("referencenumber");
                }
                if(!string.IsNullOrEmpty(f.rc("customerid")))
                {
                    Customer customer = this.FindCustomer(r, f.rc("customerid"));
                    if(customer != null)
                    {
                        memo.CustomerReference = customer.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "customerid"));
                    }
                }
                // tablename selects the line collection. Only "customercreditmemosales" adds a
                // line here. SaveEntity accepts that value or "customercreditmemoinvoice" and
                // throws for any other.
                string str = f.rc("tablename");
                if(str.Equals("customercreditmemosales"))
                {
                    // A new sales line is added on every call with this table. Its GUID is
                    // recorded before its fields are filled, and SaveEntity later uses that GUID
                    // to pick out this line among the memo's existing lines.
                    CustomerCreditMemoSalesLine line = memo.AddSalesLine();
                    this.addedLineKey = line.Key.Guid.ToString();
                    // Applies the item* inputs to the new line, with the same null, empty and
                    // lookup rules as the header fields.
                    this.ApplySalesLineInputs( f, r, line );
                }
                if(f.rc("customernote") != null)
                {
                    memo.CustomerNote = f.rc("customernote");
                }
                if(f.rc("customerpurchaseordernumber") != null)
                {
                    memo.CustomerPurchaseOrderNumber = f.rc("customerpurchaseordernumber");
                }
                if(f.rc("datedue") != null)
                {
                    try
                    {
                        // DateDue is nullable, so the parsed date is wrapped. No input here sets
                        // it back to no value.
                        memo.DateDue = new DateTime?(SageOperation.ParseDate(f.rc("datedue")));
                    }
                    catch(ParseException exception2)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "datedue", exception2.Message));
                    }
                }
                if(f.rc("discountamount") != null)
                {
                    try
                    {
                        // ParseDecimal is used for both monetary inputs. A parse failure names
                        // "discountamount" (or "freightamount" below) in the error.
                        memo.DiscountAmount = SageOperation.ParseDecimal(f.rc("discountamount"));
                    }
                    catch(ParseException exception3)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountamount", exception3.Message));
                    }
                }
                if(f.rc("freightamount") != null)
                {
                    try
                    {
                        memo.FreightAmount = SageOperation.ParseDecimal(f.rc("freightamount"));
                    }
                    catch(ParseException exception4)
                    {
                        throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "freightamount", exception4.Message));
                    }
                }
                if(f.rc("internalnote") != null)
                {
                    memo.InternalNote = f.rc("internalnote");
                }
                if(f.rc("printcustomernoteafterlineitems") != null)
                {
                    // Parsed with ParseBoolean, passing false as its second argument. Unlike the
                    // numeric fields, no ParseException handling surrounds this call.
                    memo.PrintCustomerNoteAfterLineItems = SageOperation.ParseBoolean(f.rc("printcustomernoteafterlineitems"), false);
                }
                if(f.rc("returnauthorization") != null)
                {
                    memo.ReturnAuthorization = f.rc("returnauthorization");
                }
                if(!string.IsNullOrEmpty(f.rc("salesrepresentativeid")))
                {
                    // The salesrepresentativeid input is resolved as an Employee, and the
                    // employee's key becomes the memo's sales representative reference.
                    Employee employee = this.FindEmployee(r, f.rc("salesrepresentativeid"));
                    if(employee != null)
                    {
                        memo.SalesRepresentativeReference = employee.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "salesrepresentativeid"));
                    }
                }
                if(!string.IsNullOrEmpty(f.rc("salestaxcodeid")))
                {
                    // Sales tax codes are resolved by ID the same way. A missing code throws
                    // before any later field is applied.
                    SalesTaxCode code = this.FindSalesTaxCode(r, f.rc("salestaxcodeid"));
                    if(code != null)
                    {
                        memo.SalesTaxCodeReference = code.Key;
                    }
                    else
                    {
                        throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "salestaxcodeid"));
                    }
                }
                if(f.rc("statementnote") != null)
                {
                    memo.StatementNote = f.rc("statementnote");
                }
                if(f.rc("termsdescription") != null)
                {
                    memo.TermsDescription = f.rc("termsdescription");
                }
            }
            // The memo, including any line added above, is saved here. Only then does the base
            // OnBeforeSave receive the same entity.
            memo.Save();
            base.OnBeforeSave(f, r, G);
        }


        /// <summary>
        /// Returns the factory's list of credit memos as an object for the base class to work with.
        /// </summary>
        protected override object LoadEntity(Company f)
        {
            object obj2 = f.Factories.CustomerCreditMemoFactory.List();
            return obj2;
        }

        /// <summary>
        /// Writes output values for the memo's lines and header. The table picks
        /// ApplyToInvoiceLines or ApplyToSalesLines. When addedLineKey is set, only the matching
        /// line is written. When it is null, every line is written. Each written line is followed
        /// by WriteCreditMemo and a base.SaveEntity call. For example, a memo with three invoice
        /// lines and no added key gives three value sets, each carrying the full header.
        /// </summary>
        protected override void SaveEntity(RequestContext f, Company r, Entity G)
        {
            CustomerCreditMemo memo = G as CustomerCreditMemo;
            if(memo != null)
            {
                string str = f.rc("tablename");
                if(str.Equals("customercreditmemoinvoice"))
                {
                    // Filtered path: every line is visited, but values are written only where the
                    // key matches. With unique line GUIDs that is at most one line.
                    if(this.addedLineKey != null)
                    {
                        foreach(CustomerCreditMemoInvoiceLine line in memo.ApplyToInvoiceLines)
                        {
                            if(this.addedLineKey.Equals(line.Key.Guid.ToString()))
                            {
                                // The combined key is the memo GUID and the line GUID joined by
                                // "|", the same form DescribeOperation declares for sage50:key.
                                this.WriteValue(f, "key", memo.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                                this.WriteValue(f, "lineitemkey#", line.Key.Guid.ToString());
                                // An empty reference is written as "" and is not loaded, so every
                                // reported line has a value for each reference output.
                                if(!line.AccountReference.IsEmpty)
                                {
                                    this.WriteValue(f, "itemaccountid#", line.AccountReference.Load(r).ID);
                                }
                                else
                                {
                                    this.WriteValue(f, "itemaccountid#", "");
                                }
                                this.WriteDecimal(f, "itemamount#", line.Amount);
                                this.WriteValue(f, "itemdescription#", line.Description);
                                this.WriteValue(f, "itemisused#", line.IsUsed.ToString());
                                if(!line.InventoryItemReference.IsEmpty)
                                {
                                    // The referenced item is loaded and cast with 'as', and its ID
                                    // is written as the inventory item id.
                                    InventoryItem item = line.InventoryItemReference.Load(r) as InventoryItem;
                                    this.WriteValue(f, "iteminventoryitemid#", item.ID);
                                }
                                else
                                {
                                    this.WriteValue(f, "iteminventoryitemid#", "");
                                }
                                if(!line.JobReference.IsEmpty)
                                {
                                    this.WriteValue(f, "itemjobid#", line.JobReference.Load(r).ID);
                                }
                                else
                                {
                                    this.WriteValue(f, "itemjobid#", "");
                                }
                                this.WriteDecimal(f, "itemquantity#", line.Quantity);
                                // Invoice lines report the description of the sales invoice line
                                // they reference, not that line's key.
                                if(!line.SalesInvoiceLineReference.IsEmpty)
                                {
                                    this.WriteValue(f, "itemsalesinvoicelinedesc#", line.SalesInvoiceLineReference.Load(r).Description);
                                }
                                else
                                {
                                    this.WriteValue(f, "itemsalesinvoicelinedesc#", "");
                                }
                                this.WriteDecimal(f, "itemunitprice#", line.UnitPrice);
                                // The header values go out with every line. base.SaveEntity then
                                // runs once for each written line, after that line's values and
                                // the header.
                                this.WriteCreditMemo(f, r, memo);
                                base.SaveEntity(f, r, memo);
                            }
                        }
                    }
                    else
                    {
                        // Unfiltered path: the same output sequence as above, run for every
                        // invoice line on the memo.
                        foreach(CustomerCreditMemoInvoiceLine line2 in memo.ApplyToInvoiceLines)
                        {
                            this.WriteValue(f, "key", memo.Key.Guid.ToString() + "|" + line2.Key.Guid.ToString());
                            this.WriteValue(f, "lineitemkey#", line2.Key.Guid.ToString());
                            if(!line2.AccountReference.IsEmpty)
                            {
                                this.WriteValue(f, "itemaccountid#", line2.AccountReference.Load(r).ID);
                            }
                            else
                            {
                                this.WriteValue(f, "itemaccountid#", "");
                            }
                            this.WriteDecimal(f, "itemamount#", line2.Amount);
                            this.WriteValue(f, "itemdescription#", line2.Description);
                            this.WriteValue(f, "itemisused#", line2.IsUsed.ToString());
                            if(!line2.InventoryItemReference.IsEmpty)
                            {
                                InventoryItem item2 = line2.InventoryItemReference.Load(r) as InventoryItem;
                                this.WriteValue(f, "iteminventoryitemid#", item2.ID);
                            }
                            else
                            {
                                this.WriteValue(f, "iteminventoryitemid#", "");
                            }
                            if(!line2.JobReference.IsEmpty)
                            {
                                this.WriteValue(f, "itemjobid#", line2.JobReference.Load(r).ID);
                            }
                            else
                            {
                                this.WriteValue(f, "itemjobid#", "");
                            }
                            this.WriteDecimal(f, "itemquantity#", line2.Quantity);
                            if(!line2.SalesInvoiceLineReference.IsEmpty)
                            {
                                this.WriteValue(f, "itemsalesinvoicelinedesc#", line2.SalesInvoiceLineReference.Load(r).Description);
                            }
                            else
                            {
                                this.WriteValue(f, "itemsalesinvoicelinedesc#", "");
                            }
                            this.WriteDecimal(f, "itemunitprice#", line2.UnitPrice);
                            this.WriteCreditMemo(f, r, memo);
                            // base.SaveEntity is called here once per invoice line. A memo with no
                            // invoice lines triggers no call and writes nothing.
                            base.SaveEntity(f, r, memo);
                        }
                    }
                }
                else if(str.Equals("customercreditmemosales"))
                {
                    // Sales-line branch. It differs from the invoice branch only in writing
                    // itemtaxtype# in place of itemsalesinvoicelinedesc#.
                    if(this.addedLineKey != null)
                    {
                        foreach(CustomerCreditMemoSalesLine line3 in memo.ApplyToSalesLines)
                        {
                            // Matches the GUID string recorded in OnBeforeSave when the line was
                            // added.
                            if(this.addedLineKey.Equals(line3.Key.Guid.ToString()))
                            {
                                this.WriteValue(f, "key", memo.Key.Guid.ToString() + "|" + line3.Key.Guid.ToString());
                                this.WriteValue(f, "lineitemkey#", line3.Key.Guid.ToString());
                                if(!line3.AccountReference.IsEmpty)
                                {
                                    this.WriteValue(f, "itemaccountid#", line3.AccountReference.Load(r).ID);
                                }
                                else
                                {
                                    this.WriteValue(f, "itemaccountid#", "");
                                }
                                this.WriteDecimal(f, "itemamount#", line3.Amount);
                                this.WriteValue(f, "itemdescription#", line3.Description);
                                this.WriteValue(f, "itemisused#", line3.IsUsed.ToString());
                                if(!line3.InventoryItemReference.IsEmpty)
                                {
                                    InventoryItem item3 = line3.InventoryItemReference.Load(r) as InventoryItem;
                                    this.WriteValue(f, "iteminventoryitemid#", item3.ID);
                                }
                                else
                                {
                                    this.WriteValue(f, "iteminventoryitemid#", "");
                                }
                                if(!line3.JobReference.IsEmpty)
                                {
                                    this.WriteValue(f, "itemjobid#", line3.JobReference.Load(r).ID);
                                }
                                else
                                {
                                    this.WriteValue(f, "itemjobid#", "");
                                }
                                this.WriteDecimal(f, "itemquantity#", line3.Quantity);
                                // SalesTaxType is written as an integer, the same form
                                // ApplySalesLineInputs reads with ParseInt.
                                this.WriteInt(f, "itemtaxtype#", line3.SalesTaxType);
                                this.WriteDecimal(f, "itemunitprice#", line3.UnitPrice);
                                this.WriteCreditMemo(f, r, memo);
                                base.SaveEntity(f, r, memo);
                            }
                        }
                    }
                    else
                    {
                        // With no added key, every sales line on the memo is reported, each with
                        // the header repeated.
                        foreach(CustomerCreditMemoSalesLine line4 in memo.ApplyToSalesLines)
                        {
                            this.WriteValue(f, "key", memo.Key.Guid.ToString() + "|" + line4.Key.Guid.ToString());
                            this.WriteValue(f, "lineitemkey#", line4.Key.Guid.ToString());
                            if(!line4.AccountReference.IsEmpty)
                            {
                                this.WriteValue(f, "itemaccountid#", line4.AccountReference.Load(r).ID);
                            }
                            else
                            {
                                this.WriteValue(f, "itemaccountid#", "");
                            }
                            this.WriteDecimal(f, "itemamount#", line4.Amount);
                            this.WriteValue(f, "itemdescription#", line4.Description);
                            this.WriteValue(f, "itemisused#", line4.IsUsed.ToString());
                            if(!line4.InventoryItemReference.IsEmpty)
                            {
                                InventoryItem item4 = line4.InventoryItemReference.Load(r) as InventoryItem;
                                this.WriteValue(f, "iteminventoryitemid#", item4.ID);
                            }
                            else
                            {
                                this.WriteValue(f, "iteminventoryitemid#", "");
                            }
                            if(!line4.JobReference.IsEmpty)
                            {
                                this.WriteValue(f, "itemjobid#", line4.JobReference.Load(r).ID);
                            }
                            else
                            {
                                this.WriteValue(f, "itemjobid#", "");
                            }
                            this.WriteDecimal(f, "itemquantity#", line4.Quantity);
                            this.WriteInt(f, "itemtaxtype#", line4.SalesTaxType);
                            this.WriteDecimal(f, "itemunitprice#", line4.UnitPrice);
                            this.WriteCreditMemo(f, r, memo);
                            base.SaveEntity(f, r, memo);
                        }
                    }
                }
                else
                {
                    // Any tablename other than the two handled values fails here.
                    throw new AdapterException("Wrong tablename.");
                }
            }
        }

        /// <summary>
        /// Returns the CLR type name of CustomerCreditMemo, which is "CustomerCreditMemo".
        /// </summary>
        protected override string GetEntityTypeName()
        {
            string name = typeof(CustomerCreditMemo).Name;
            return name;
        }

        /// <summary>
        /// Parses a GUID from f.agl.agy with ParseGuid. It then builds an equality filter between
        /// the CustomerCreditMemo.Key property and an entity reference made from that GUID.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression f)
        {
            FilterExpression expression = FilterExpression.Equal(FilterExpression.Property("CustomerCreditMemo.Key"), FilterExpression.Constant(EntityReference.Create<CustomerCreditMemo>(this.ParseGuid(f.agl.agy))));
            return expression;
        }

        /// <summary>
        /// Writes the memo header outputs. Each reference field is loaded from the company to
        /// output its ID (and the account description or customer name). An empty reference is
        /// written as "" with no load, so the same output names appear for every memo. Booleans are
        /// written with ToString, which gives "True" or "False".
        /// </summary>
        private void WriteCreditMemo(RequestContext f, Company r, CustomerCreditMemo G)
        {
            this.WriteValue(f, "customercreditmemokey", G.Key.Guid.ToString());
            if(!G.AccountReference.IsEmpty)
            {
                Account account = G.AccountReference.Load(r);
                this.WriteValue(f, "accountid", account.ID);
                this.WriteValue(f, "accountdescription", account.Description);
            }
            else
            {
                this.WriteValue(f, "accountid", "");
                this.WriteValue(f, "accountdescription", "");
            }
            // Amount, AmountDue and SalesTaxAmount are read from the memo as stored and are never
            // set by this operation's inputs.
            this.WriteDecimal(f, "amount", G.Amount);
            this.WriteDate(f, "date", G.Date);
            this.WriteValue(f, "isposted", G.IsPosted.ToString());
            this.WriteDate(f, "lastsavedat", G.LastSavedAt);
            this.WriteValue(f, "referencenumber", G.ReferenceNumber);
            this.WriteDecimal(f, "amountdue", G.AmountDue);
            this.WriteValue(f, "customernote", G.CustomerNote);
            this.WriteValue(f, "customerpurchaseordernumber", G.CustomerPurchaseOrderNumber);
            if(!G.CustomerReference.IsEmpty)
            {
                Customer customer = G.CustomerReference.Load(r);
                this.WriteValue(f, "customerid", customer.ID);
                this.WriteValue(f, "customername", customer.Name);
            }
            else
            {
                this.WriteValue(f, "customerid", "");
                this.WriteValue(f, "customername", "");
            }
            // DateDue may have no value. It is then written as "" so the output is still present.
            if(G.DateDue.HasValue)
            {
                this.WriteDate(f, "datedue", G.DateDue.Value);
            }
            else
            {
                this.WriteValue(f, "datedue", "");
            }
            this.WriteDecimal(f, "discountamount", G.DiscountAmount);
            // FreightAccountReference is only reported. No input in OnBeforeSave sets it.
            if(!G.FreightAccountReference.IsEmpty)
            {
                this.WriteValue(f, "freightaccountid", G.FreightAccountReference.Load(r).ID);
            }
            else
            {
                this.WriteValue(f, "freightaccountid", "");
            }
            this.WriteDecimal(f, "freightamount", G.FreightAmount);
            this.WriteValue(f, "internalnote", G.InternalNote);
            // These flags come from the memo object and are written as text, the same way as
            // isposted.
            this.WriteValue(f, "isdeleteallowed", G.IsDeleteAllowed.ToString());
            this.WriteValue(f, "issaveallowed", G.IsSaveAllowed.ToString());
            this.WriteValue(f, "printcustomernoteafterlineitems", G.PrintCustomerNoteAfterLineItems.ToString());
            this.WriteValue(f, "returnauthorization", G.ReturnAuthorization);
            if(!G.SalesRepresentativeReference.IsEmpty)
            {
                Employee employee = G.SalesRepresentativeReference.Load(r);
                this.WriteValue(f, "salesrepresentativeid", employee.ID);
            }
            else
            {
                this.WriteValue(f, "salesrepresentativeid", "");
            }
            this.WriteDecimal(f, "salestaxamount", G.SalesTaxAmount);
            if(!G.SalesTaxCodeReference.IsEmpty)
            {
                this.WriteValue(f, "salestaxcodeid", G.SalesTaxCodeReference.Load(r).ID);
            }
            else
            {
                this.WriteValue(f, "salestaxcodeid", "");
            }
            this.WriteValue(f, "statementnote", G.StatementNote);
            this.WriteValue(f, "termsdescription", G.TermsDescription);
        }

        /// <summary>
        /// Copies the item* inputs onto the new sales line. Numbers are parsed with ParseDecimal or
        /// ParseInt, and a ParseException becomes an AdapterException naming the field. Job and
        /// inventory item IDs are looked up only when non-empty and fail if not found. Description
        /// is applied whenever it is not null.
        /// </summary>
        private void ApplySalesLineInputs(RequestContext f, Company r, CustomerCreditMemoSalesLine G)
        {
            if(f.rc("itemamount") != null)
            {
                try
                {
                    G.Amount = SageOperation.ParseDecimal(f.rc("itemamount"));
                }
                catch(ParseException exception)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemamount", exception.Message));
                }
            }
            if(f.rc("itemdescription") != null)
            {
                G.Description = f.rc("itemdescription");
            }
            // An empty itemjobid skips the lookup, so the line keeps its current job reference.
            if(!string.IsNullOrEmpty(f.rc("itemjobid")))
            {
                Job job = this.FindJob(r, f.rc("itemjobid"));
                if(job != null)
                {
                    G.JobReference = job.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "itemjobid"));
                }
            }
            if(f.rc("itemquantity") != null)
            {
                try
                {
                    G.Quantity = SageOperation.ParseDecimal(f.rc("itemquantity"));
                }
                catch(ParseException exception2)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemquantity", exception2.Message));
                }
            }
            if(f.rc("itemtaxtype") != null)
            {
                try
                {
                    // The tax type is parsed as an integer and stored unchanged. This method does
                    // no range check on it.
                    G.SalesTaxType = SageOperation.ParseInt(f.rc("itemtaxtype"));
                }
                catch(ParseException exception3)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemtaxtype", exception3.Message));
                }
            }
            if(f.rc("itemunitprice") != null)
            {
                try
                {
                    G.UnitPrice = SageOperation.ParseDecimal(f.rc("itemunitprice"));
                }
                catch(ParseException exception4)
                {
                    throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemunitprice", exception4.Message));
                }
            }
            // The inventory item is resolved last. A failed lookup throws after the other line
            // fields have already been set on the line object.
            if(!string.IsNullOrEmpty(f.rc("iteminventoryitemid")))
            {
                InventoryItem item = this.FindInventoryItem(r, f.rc("iteminventoryitemid"));
                if(item != null)
                {
                    G.InventoryItemReference = item.Key;
                }
                else
                {
                    throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "iteminventoryitemid"));
                }
            }
        }
    }
}
