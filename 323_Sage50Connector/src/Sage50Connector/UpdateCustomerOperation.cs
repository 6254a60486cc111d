/*
 * Updates one existing Sage 50 customer that is picked out by its primary key, and describes the
 * operation's inputs and outputs as rsb:info XML. Prepare hands the request to the inherited
 * RunWithEntity. The overrides in this class then supply the pieces SageOperation uses: the
 * customer list from LoadEntity, a key filter from BuildFilterExpression or BuildKeyFilter, and
 * the entity name from GetEntityTypeName. OnBeforeSave copies only the inputs that were supplied
 * onto the loaded customer, resolves account and employee IDs into references, and saves it.
 * SaveEntity then writes the stored customer's fields back as outputs through the same
 * RequestContext.
 */
using System;
using System.Collections.Generic;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;
using System.Text;


namespace Sage50Connector
{
    /// <summary>
    /// Combines the SageOperation helpers (parsing, contact, phone and custom-field handling, value
    /// writers) with the IOperation members BuildDescription and Prepare.
    /// </summary>
    internal class UpdateCustomerOperation : SageOperation, IOperation
    {

        static string function = "updatecustomer";

        /// <summary>
        /// Builds the XML in one fixed order: the info header, then the inputs, then the outputs
        /// with the sage50: prefix, then the closing tag. Each name here matches a key read by
        /// OnBeforeSave or written by SaveEntity, so a field added on one side needs its entry
        /// added here too.
        /// </summary>
        public String BuildDescription()
        {
            StringBuilder operationinfo = new StringBuilder();

            // Only the 'key' input is marked required, which matches BuildFilterExpression
            // filtering on key alone; every other input is optional and is left unchanged when
            // absent.
            operationinfo.Append("<rsb:info                                              desc='Updates a customer in Sage 50.' >");
            // The namespace declaration and the shared required inputs come before the
            // customer-specific inputs, inside the opening rsb:info tag.
            operationinfo.Append(namespaceDeclaration);
            operationinfo.Append(requiredInputs);
            //parameter
            operationinfo.Append("<input name='key'                                      desc='The primary key of the customer.' required='true'/>");
            operationinfo.Append("<input name='id'                                       desc='The id of the customer.' />");
            operationinfo.Append("<input name='name'                                     desc='The name of the customer.' />");
            operationinfo.Append("<input name='accountnumber'                            desc='The account number of the customer.' />");
            operationinfo.Append("<input name='isprospect'                               desc='This property indicates whether the customer is prospective.'  />");
            operationinfo.Append("<input name='isinactive'                               desc='This property indicates whether the customer is inactive.' />");
            operationinfo.Append("<input name='category'                                 desc='The type of the customer.' />");
            operationinfo.Append("<input name='customersince'                            desc='The start date of the customer.'/>");
            operationinfo.Append("<input name='email'                                    desc='The email of the customer.' />");
            operationinfo.Append("<input name='openpurchaseordernumber'                  desc='The open purchase order number of the customer.' />");
            operationinfo.Append("<input name='paymentmethod'                            desc='The payment method of the customer.' />");
            operationinfo.Append("<input name='phonenumber1'                             desc='The phonenumber1 of the customer.'  />");
            operationinfo.Append("<input name='phonenumber2'                             desc='The phonenumber2 of the customer.' />");
            operationinfo.Append("<input name='fax1'                                     desc='The fax1 of the customer.' />");
            operationinfo.Append("<input name='pricelevel'                               desc='The pricelevel of the customer.' />");
            operationinfo.Append("<input name='replaceinventoryitemidwithpartnumber'     desc='This property indicates whether replace inventory itemId with partnumber of the customer.' />");
            operationinfo.Append("<input name='replaceinventoryitemidwithupc'            desc='This property indicates whether replace inventory itemid with upc of the customer.'  />");
            operationinfo.Append("<input name='resalenumber'                             desc='The resale number of the customer.' />");
            operationinfo.Append("<input name='shipvia'                                  desc='The shipping method of the customer.' />");
            operationinfo.Append("<input name='useemailtodeliverforms'                   desc='This property indicates whether use email to deliver forms of the customer.'/>");
            operationinfo.Append("<input name='websiteurl'                               desc='The website url of the customer.'  />");
            // The values attribute lists the accepted credit status names; OnBeforeSave maps the
            // text to CustomerCreditStatus and passes NotifyOverLimit as the default.
            operationinfo.Append("<input name='creditstatus'                             desc='The credit status of the customer.' values='NoLimit, NotifyOverLimit, Notify, HoldoverLimit, Hold'/>");
            // GetEntityTypeName gives "Customer" here, and false is passed as the third argument
            // for both the shipping and billing contact input blocks. The per-contact phone and
            // fax inputs are listed separately right after each block.
            operationinfo.Append(ContactInputs("shipping", GetEntityTypeName(), false));
            operationinfo.Append("<input name='shippingphonenumber1'                     desc='The phone number1 in contact shipping of the customer.' />");
            operationinfo.Append("<input name='shippingphonenumber2'                     desc='The phone number2 in contact shipping of the customer.' />");
            operationinfo.Append("<input name='shippingfax1'                             desc='The faxnumber in contact shipping of the customer.' />");
            operationinfo.Append(ContactInputs("billing", GetEntityTypeName(), false));
            operationinfo.Append("<input name='billingphonenumber1'                      desc='The phonenumber1 in contact billing of the customer.' />");
            operationinfo.Append("<input name='billingphonenumber2'                      desc='The phonenumber2 in contact billing of the customer.' />");
            operationinfo.Append("<input name='billingfax1'                              desc='The fax1 in contact billing of the customer.' />");
            operationinfo.Append("<input name='cashaccountid'                            desc='The reference cash account id of the customer.' />");
            operationinfo.Append("<input name='usualsalesaccountid'                      desc='The usual sales accout id of the customer.' />");
            operationinfo.Append("<input name='salesrepresentativeid'                    desc='The sales representative id of the customer.' />");
            // This input is listed as "customefields"; the update reads it as well as "customfields".
            operationinfo.Append("<input name='customefields'                            desc='The customefields of the customer.' />");
            // Adds the shared custom-field input entries after the single customefields input.
            operationinfo.Append(CustomFieldInputs());
            //output
            operationinfo.Append("<output name='sage50:key'                                     desc='The primary key of the customer.'/>");
            // Outputs carry more fields than inputs, such as isdeleteallowed, lastinvoicedate,
            // balance and the account and representative descriptions, because SaveEntity reports
            // read-only values of the saved customer as well.
            operationinfo.Append("<output name='sage50:id'                                      desc='The id of the customer.' />");
            operationinfo.Append("<output name='sage50:name'                                    desc='The name of the customer.' />");
            operationinfo.Append("<output name='sage50:accountnumber'                           desc='The account number of the customer.' />");
            operationinfo.Append("<output name='sage50:isprospect'                              desc='This property indicates whether the customer is prospective.' />");
            operationinfo.Append("<output name='sage50:isinactive'                              desc='This property indicates whether the customer is inactive.' />");
            operationinfo.Append("<output name='sage50:category'                                desc='The type of the customer.' />");
            operationinfo.Append("<output name='sage50:customersince'                           desc='The date of the customer start.' />");
            operationinfo.Append("<output name='sage50:email'                                   desc='The email of the customer.' />");
            operationinfo.Append("<output name='sage50:isdeleteallowed'                         desc='This property indicates whether the customer could be delete.' />");
            operationinfo.Append("<output name='sage50:issaveallowed'                           desc='This property indicates whether the customer could be save?' />");
            operationinfo.Append("<output name='sage50:lastinvoicedate'                         desc='The last invoice date of the customer.' />");
            operationinfo.Append("<output name='sage50:lastinvoiceamount'                       desc='The last invoice amount of the customer.' />");
            operationinfo.Append("<output name='sage50:lastpaymentamount'                       desc='The last payment amount of the customer.' />");
            operationinfo.Append("<output name='sage50:lastpaymentdate'                         desc='The last payment date of the customer.' />");
            operationinfo.Append("<output name='sage50:lastsavedat'                             desc='The last saved date of the customer.' />");
            operationinfo.Append("<output name='sage50:laststatementdate'                       desc='The last save statement date of the customer.' />");
            operationinfo.Append("<output name='sage50:openpurchaseordernumber'                 desc='The open purchase order number of the customer.' />");
            operationinfo.Append("<output name='sage50:paymentmethod'                           desc='The payment method of the customer.' />");
            operationinfo.Append("<output name='sage50:phonenumber1'                            desc='The phonenumber1 of the customer.' />");
            operationinfo.Append("<output name='sage50:phonenumber2'                            desc='The phonenumber2 of the customer.' />");
            operationinfo.Append("<output name='sage50:fax1'                                    desc='The fax1 of the customer.' />");
            operationinfo.Append("<output name='sage50:pricelevel'                              desc='The pricelevel of the customer.' />");
            operationinfo.Append("<output name='sage50:replaceinventoryitemidwithpartnumber'    desc='This property indicates whether replace inventory itemid with partnumber.' />");
            operationinfo.Append("<output name='sage50:replaceinventoryitemidwithupc'           desc='This property indicates whether replace inventory itemid with upc.' />");
            operationinfo.Append("<output name='sage50:resalenumber'                            desc='The resale number of the customer.' />");
            operationinfo.Append("<output name='sage50:shipvia'                                 desc='The ship method of the customer.' />");
            operationinfo.Append(ContactOutputs("sage50:", "shipping", GetEntityTypeName()));
            operationinfo.Append("<output name='sage50:shippingphonenumber1'                    desc='The phone number1 in shipping contact of the customer.' />");
            operationinfo.Append("<output name='sage50:shippingphonenumber2'                    desc='The phone number2 in shipping contact of the customer.' />");
            operationinfo.Append("<output name='sage50:shippingfax1'                            desc='The fax1 in shipping contact of the customer.' />");
            // Payment terms appear only as outputs, under the "terms" prefix that SaveEntity
            // passes to WritePaymentTerms; OnBeforeSave never reads them.
            operationinfo.Append(PaymentTermsOutputs("sage50:", "terms", GetEntityTypeName()));
            operationinfo.Append("<output name='sage50:useemailtodeliverforms'                  desc='This property indicates whether use email to deliver forms.' />");
            operationinfo.Append("<output name='sage50:websiteurl'                              desc='The website urls of the customer.' />");
            operationinfo.Append(ContactOutputs("sage50:", "billing", GetEntityTypeName()));
            operationinfo.Append("<output name='sage50:billingphonenumber1'                     desc='The phonenumber1 in billing contact of the customer.' />");
            operationinfo.Append("<output name='sage50:billingphonenumber2'                     desc='The phonenumber2 in billing contact of the customer.' />");
            operationinfo.Append("<output name='sage50:billingfax1'                             desc='The faxnumber in billing contact of the customer.' />");
            operationinfo.Append("<output name='sage50:balance'                                 desc='The balance of the customer.' />");
            operationinfo.Append("<output name='sage50:creditstatus'                            desc='The credit status of the customer.' />");
            operationinfo.Append("<output name='sage50:cashaccountid'                           desc='The cash account ID of the customer.' />");
            operationinfo.Append("<output name='sage50:cashaccountdescription'                  desc='The cash account description of the customer.' />");
            operationinfo.Append("<output name='sage50:salesrepresentativeid'                   desc='The sales representative id of the customer.' />");
            operationinfo.Append("<output name='sage50:salesrepresentativename'                 desc='The sales representative name of the customer.' />");
            operationinfo.Append("<output name='sage50:usualsalesaccountid'                     desc='The usual sales accout id of the customer.' />");
            operationinfo.Append("<output name='sage50:usualsalesaccountdescription'            desc='The usual sales accout description of the customer.' />");
            operationinfo.Append("<output name='sage50:customfields'                            desc='The customer fields of the customer.' />");
            operationinfo.Append("</rsb:info>");
            // The finished string is returned as it is, with no further validation of the XML.
            String resultString = operationinfo.ToString();
            return resultString;
        }


        /// <summary>
        /// The only entry point for running the update. All loading, filtering, saving and output
        /// writing happens inside RunWithEntity and the overrides below.
        /// </summary>
        public void Prepare(RequestContext statement)
        {

            this.RunWithEntity(statement);
        }



        /// <summary>
        /// Returns null in every case. The work is done for its side effects, because
        /// ProcessEntities receives the request and writes the outputs through it.
        /// </summary>
        protected override object ProcessCompany(RequestContext statement, Sage.Peachtree.API.Company myCpy)
        {
            // Load modifiers are built from the request before processing, so they apply to the
            // list that ProcessEntities works on.
            LoadModifiers loadModifiers = this.BuildLoadModifiers(statement);

            // The type arguments tie processing to Customer entities and the CustomerList
            // collection, matching what LoadEntity returns.
            this.ProcessEntities<Customer, CustomerList>(statement, myCpy, loadModifiers);

            Object tempobj1 = null;
            return tempobj1;
        }



        /// <summary>
        /// Filters by the 'key' input only. For key "1234", it builds the condition Key = "1234"
        /// and hands it to BuildFilterFromCondition.
        /// </summary>
        protected override FilterExpression BuildFilterExpression(RequestContext statement)
        {
            String CustomerKey = statement.GET("key");

            if (CustomerKey != null)
            {
                // Key is marked as a column operand and the input text as a value operand, so the
                // comparison is column against literal and never column against column.
                ComparisonExpression customerCondition = new ComparisonExpression(new FilterOperand("Key", OperandKind.Column), "=", new FilterOperand(CustomerKey, OperandKind.Value));
                return this.BuildFilterFromCondition(customerCondition);
            }
            // With no key input, null is returned and no key condition is built here.
            return null;
        }


        /// <summary>
        /// Applies each supplied input to the customer. An input that is absent (null) leaves the
        /// existing value alone. Plain text inputs such as name or email are assigned whenever they
        /// are not null, so an empty string clears the field. The account and sales representative
        /// IDs are skipped when empty. A parse or lookup failure throws AdapterException before
        /// Save is reached, so the customer is not saved.
        /// </summary>
        protected override void OnBeforeSave(RequestContext statement, Company myCpy, Entity entity)
        {
            // The as-cast yields null when the entity is not a Customer, and then every field
            // assignment is skipped.
            Sage.Peachtree.API.Customer SaveCustomer = entity as Sage.Peachtree.API.Customer;
            if (SaveCustomer != null)
            {
                if (statement.GET("name") != null)
                {
                    SaveCustomer.Name = statement.GET("name");
                }
                if (statement.GET("accountnumber") != null)
                {
                    SaveCustomer.AccountNumber = statement.GET("accountnumber");
                }
                if (statement.GET("isprospect") != null)
                {
                    // The boolean inputs pass false as ParseBoolean's second argument;
                    // useemailtodeliverforms below passes true.
                    SaveCustomer.IsProspect = ParseBoolean(statement.GET("isprospect"), false);
                }
                if (statement.GET("isinactive") != null)
                {
                    SaveCustomer.IsInactive = ParseBoolean(statement.GET("isinactive"), false);
                }
                if (statement.GET("category") != null)
                {
                    SaveCustomer.Category = statement.GET("category");
                }
                if (statement.GET("customersince") != null)
                {
                    try
                    {
                        // CustomerSince is nullable, so the parsed DateTime is wrapped in a
                        // DateTime? before assignment.
                        SaveCustomer.CustomerSince = new DateTime?(ParseDate(statement.GET("customersince")));
                    }
                    catch (ParseException formatexception)
                    {
                        // Turns a date parse failure into an AdapterException that names the input
                        // and includes the parser's message. It uses an inline format string
                        // instead of invalidInputMessage.
                        throw new AdapterException(String.Format("The value of input '{0}' is invalided. {1}", "customersince", formatexception.Message));
                    }
                }

                if (statement.GET("email") != null)
                {
                    SaveCustomer.Email = statement.GET("email");
                }

                if (statement.GET("openpurchaseordernumber") != null)
                {
                    SaveCustomer.OpenPurchaseOrderNumber = statement.GET("openpurchaseordernumber");
                }

                if (statement.GET("paymentmethod") != null)
                {
                    SaveCustomer.PaymentMethod = statement.GET("paymentmethod");
                }
                // Phone numbers are read with an empty prefix, so the unprefixed phonenumber1,
                // phonenumber2 and fax1 inputs feed the customer's own PhoneNumbers.
                this.ReadPhoneNumbers(statement, SaveCustomer.PhoneNumbers, "");

                if (statement.GET("pricelevel") != null)
                {
                    try
                    {
                        // ParseInt's result is narrowed to Int16 because PriceLevel is a 16-bit
                        // field. For example, input "2" is stored as price level 2.
                        SaveCustomer.PriceLevel = (Int16)ParseInt(statement.GET("pricelevel"));
                    }
                    catch (ParseException formatexception)
                    {
                        // Same error shape as the date above, but built through the shared
                        // invalidInputMessage format.
                        throw new AdapterException(String.Format(invalidInputMessage, "pricelevel", formatexception.Message));
                    }
                }
                if (statement.GET("replaceinventoryitemidwithpartnumber") != null)
                {
                    SaveCustomer.ReplaceInventoryItemIDWithPartNumber = ParseBoolean(statement.GET("replaceinventoryitemidwithpartnumber"), false);
                }
                if (statement.GET("replaceinventoryitemidwithupc") != null)
                {
                    SaveCustomer.ReplaceInventoryItemIDWithUPC = ParseBoolean(statement.GET("replaceinventoryitemidwithupc"), false);
                }
                if (statement.GET("resalenumber") != null)
                {
                    SaveCustomer.ResaleNumber = statement.GET("resalenumber");
                }
                if (statement.GET("shipvia") != null)
                {
                    SaveCustomer.ShipVia = statement.GET("shipvia");
                }
                if (statement.GET("useemailtodeliverforms") != null)
                {
                    SaveCustomer.UseEmailToDeliverForms = ParseBoolean(statement.GET("useemailtodeliverforms"), true);
                }
                if (statement.GET("websiteurl") != null)
                {
                    SaveCustomer.WebSiteURL = statement.GET("websiteurl");
                }
                if (statement.GET("creditstatus") != null)
                {
                    // Text that does not parse as a CustomerCreditStatus name is expected to
                    // resolve to the NotifyOverLimit default passed here.
                    SaveCustomer.CreditStatus = ParseEnumOrDefault(statement.GET("creditstatus"), CustomerCreditStatus.NotifyOverLimit);
                }
                //handle the shipping contact
                if (HasAnyContactInput(statement, "shipping"))
                {
                    // When the ship-to and bill-to contacts compare equal, changing ShipToContact
                    // in place would also change the billing contact. A new contact is added,
                    // filled from the shipping inputs, and made the ship-to contact, so the
                    // billing contact keeps its values.
                    if (SaveCustomer.ShipToContact.Equals(SaveCustomer.BillToContact))
                    {
                        // AddContact creates the separate contact that will become ShipToContact.
                        // It is passed to ApplyContact together with the current shared contact.
                        Sage.Peachtree.API.Contact tempContact = SaveCustomer.AddContact();
                        this.ApplyContact(statement, SaveCustomer.ShipToContact, tempContact, "shipping");
                        SaveCustomer.ShipToContact = tempContact;
                    }
                    else
                    {
                        // With distinct contacts, the same contact object is passed in both
                        // positions, so the shipping inputs are applied to it in place.
                        this.ApplyContact(statement, SaveCustomer.ShipToContact, SaveCustomer.ShipToContact, "shipping");
                    }
                }

                if (HasAnyContactInput(statement, "billing"))
                {
                    // Billing inputs always edit BillToContact in place. If shipping inputs were
                    // absent and the two contacts compare equal, this edit reaches the shared
                    // contact.
                    this.ApplyContact(statement, SaveCustomer.BillToContact, SaveCustomer.BillToContact, "billing");
                }
                // IsNullOrEmpty is used here rather than a null check, so an empty cashaccountid
                // leaves the cash account reference unchanged instead of failing the lookup.
                if (!String.IsNullOrEmpty(statement.GET("cashaccountid")))
                {
                    Sage.Peachtree.API.Account tempAccount = this.FindAccount(myCpy, statement.GET("cashaccountid"));
                    if (tempAccount != null)
                    {
                        SaveCustomer.CashAccountReference = tempAccount.Key;
                    }
                    else
                    {
                        // An account ID that FindAccount cannot resolve stops the update with the
                        // not-found message naming the input.
                        throw new AdapterException(String.Format(fieldNotFoundMessage, "cashaccountid"));
                    }
                }
                if (!String.IsNullOrEmpty(statement.GET("usualsalesaccountid")))
                {
                    Sage.Peachtree.API.Account tempAccount = this.FindAccount(myCpy, statement.GET("usualsalesaccountid"));
                    if (tempAccount != null)
                    {
                        SaveCustomer.UsualSalesAccountReference = tempAccount.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(fieldNotFoundMessage, "usualsalesaccountid"));
                    }
                }
                if (!String.IsNullOrEmpty(statement.GET("salesrepresentativeid")))
                {
                    Sage.Peachtree.API.Employee tempEmployee = this.FindEmployee(myCpy, statement.GET("salesrepresentativeid"));
                    // The employee must both exist and be flagged as a sales representative.
                    // Either failure gives the same not-found error for salesrepresentativeid.
                    if (tempEmployee != null && tempEmployee.IsSalesRepresentative)
                    {
                        SaveCustomer.SalesRepresentativeReference = tempEmployee.Key;
                    }
                    else
                    {
                        throw new AdapterException(String.Format(fieldNotFoundMessage, "salesrepresentativeid"));
                    }
                }
                // When both spellings are supplied, customfields wins over customefields, because
                // the null-coalescing operator only falls back when the first is null.
                String customFieldsInput = statement.GET("customfields") ?? statement.GET("customefields");
                if (customFieldsInput != null)
                {
                    try
                    {
                        // The session entry is the row collection that ApplyCustomFieldXml fills
                        // from the input XML. ApplyCustomFieldValues then copies those rows into
                        // the customer's CustomFieldValues.
                        ItemRowCollection tempEntry = statement.Get_SessionEntry();
                        this.ApplyCustomFieldXml(tempEntry, customFieldsInput);
                        ApplyCustomFieldValues(SaveCustomer.CustomFieldValues, tempEntry);
                    }
                    catch (System.Exception e)
                    {
                        // Any exception from the three custom-field steps becomes this single
                        // message. The original exception's details are not included in it.
                        throw new AdapterException("The input of customefield was wrong, please check your input.");
                    }
                }
            }
            // The customer is saved here, before the base OnBeforeSave runs.
            SaveCustomer.Save();
            base.OnBeforeSave(statement, myCpy, entity);
        }

        /// <summary>
        /// Returns the factory's customer list object, which ProcessCompany's CustomerList type
        /// argument expects.
        /// </summary>
        protected override Object LoadEntity(Company myCpy)
        {
            return myCpy.Factories.CustomerFactory.List();
        }


        /// <summary>
        /// Writes the stored customer back as outputs. The input names are reused as output names,
        /// so each value can be matched to what was sent.
        /// </summary>
        protected override void SaveEntity(RequestContext statement, Company myCpy, Entity entity)
        {
            Sage.Peachtree.API.Customer myCustomer = entity as Sage.Peachtree.API.Customer;

            if (myCustomer != null)
            {
                // The key is written as the GUID's string form, the same text
                // BuildFilterExpression accepts as the key input.
                this.WriteValue(statement, "key", myCustomer.Key.Guid.ToString());
                this.WriteValue(statement, "id", myCustomer.ID);
                this.WriteValue(statement, "name", myCustomer.Name);
                this.WriteValue(statement, "accountnumber", myCustomer.AccountNumber);
                this.WriteValue(statement, "isprospect", myCustomer.IsProspect.ToString());
                this.WriteValue(statement, "isinactive", myCustomer.IsInactive.ToString());
                this.WriteValue(statement, "category", myCustomer.Category);
                this.WriteValue(statement, "email", myCustomer.Email);
                this.WriteValue(statement, "isdeleteallowed", myCustomer.IsDeleteAllowed.ToString());
                this.WriteValue(statement, "issaveallowed", myCustomer.IsSaveAllowed.ToString());
                this.WriteValue(statement, "lastinvoiceamount", myCustomer.LastInvoiceAmount.ToString());
                // Amounts and dates use different writers: LastInvoiceAmount goes through
                // ToString, while LastPaymentAmount uses WriteDecimal and LastSavedAt uses
                // WriteDate.
                this.WriteDecimal(statement, "lastpaymentamount", myCustomer.LastPaymentAmount);
                this.WriteDate(statement, "lastsavedat", myCustomer.LastSavedAt);
                this.WriteValue(statement, "openpurchaseordernumber", myCustomer.OpenPurchaseOrderNumber);
                this.WriteValue(statement, "paymentmethod", myCustomer.PaymentMethod);
                // PriceLevel, a 16-bit value, is passed to WriteInt.
                this.WriteInt(statement, "pricelevel", myCustomer.PriceLevel);
                this.WriteValue(statement, "replaceinventoryitemidwithpartnumber", myCustomer.ReplaceInventoryItemIDWithPartNumber.ToString());
                this.WriteValue(statement, "replaceinventoryitemidwithupc", myCustomer.ReplaceInventoryItemIDWithUPC.ToString());
                this.WriteValue(statement, "resalenumber", myCustomer.ResaleNumber);
                this.WriteValue(statement, "shipvia", myCustomer.ShipVia);
                this.WriteValue(statement, "useemailtodeliverforms", myCustomer.UseEmailToDeliverForms.ToString());
                this.WriteValue(statement, "websiteurl", myCustomer.WebSiteURL);
                this.WriteValue(statement, "balance", myCustomer.Balance.ToString());
                this.WriteValue(statement, "creditstatus", myCustomer.CreditStatus.ToString());
                //Check DateTime object is null or not
                if (myCustomer.LastStatementDate.HasValue)
                {
                    this.WriteDate(statement, "laststatementdate", myCustomer.LastStatementDate.Value);
                }
                else
                {
                    // Each nullable date is written as an empty string when it has no value, so
                    // the laststatementdate, lastpaymentdate, lastinvoicedate and customersince
                    // outputs are always written.
                    this.WriteValue(statement, "laststatementdate", "");
                }
                if (myCustomer.LastPaymentDate.HasValue)
                {
                    this.WriteDate(statement, "lastpaymentdate", myCustomer.LastPaymentDate.Value);
                }
                else
                {
                    this.WriteValue(statement, "lastpaymentdate", "");
                }
                if (myCustomer.LastInvoiceDate.HasValue)
                {
                    this.WriteDate(statement, "lastinvoicedate", myCustomer.LastInvoiceDate.Value);
                }
                else
                {
                    this.WriteValue(statement, "lastinvoicedate", "");
                }
                if (myCustomer.CustomerSince.HasValue)
                {
                    this.WriteDate(statement, "customersince", myCustomer.CustomerSince.Value);
                }
                else
                {
                    this.WriteValue(statement, "customersince", "");
                }

                // Phone numbers, contacts and terms are each written only when present. Their
                // outputs are omitted, not blanked, when the property is null.
                if (myCustomer.PhoneNumbers != null)
                {
                    this.WritePhoneNumbers(statement, myCustomer.PhoneNumbers, "");
                }
                // Billing is written before shipping here, the opposite of the order in
                // BuildDescription. Each call uses its own prefix, so the outputs do not collide.
                if (myCustomer.BillToContact != null)
                {
                    this.WriteContact(statement, myCustomer.BillToContact, "billing");
                }
                if (myCustomer.ShipToContact != null)
                {
                    this.WriteContact(statement, myCustomer.ShipToContact, "shipping");
                }
                if (myCustomer.Terms != null)
                {
                    this.WritePaymentTerms(statement, myCustomer.Terms, "terms");
                }
                // A reference is loaded only when it is not empty. For an empty reference, both
                // the ID and the name outputs are written as empty strings.
                if (!(myCustomer.SalesRepresentativeReference).IsEmpty)
                {
                    // Load resolves the stored reference against this company to get the
                    // employee's ID and name.
                    Sage.Peachtree.API.Employee salesRepresentative = myCustomer.SalesRepresentativeReference.Load(myCpy);
                    this.WriteValue(statement, "salesrepresentativeid", salesRepresentative.ID);
                    this.WriteValue(statement, "salesrepresentativename", salesRepresentative.Name);
                }
                else
                {
                    this.WriteValue(statement, "salesrepresentativeid", "");
                    this.WriteValue(statement, "salesrepresentativename", "");
                }

                if (!(myCustomer.UsualSalesAccountReference).IsEmpty)
                {
                    Sage.Peachtree.API.Account usualSalesAccount = myCustomer.UsualSalesAccountReference.Load(myCpy);
                    this.WriteValue(statement, "usualsalesaccountid", usualSalesAccount.ID);
                    this.WriteValue(statement, "usualsalesaccountdescription", usualSalesAccount.Description);
                }
                else
                {
                    this.WriteValue(statement, "usualsalesaccountid", "");
                    this.WriteValue(statement, "usualsalesaccountdescription", "");
                }
                if (!(myCustomer.CashAccountReference).IsEmpty)
                {
                    Sage.Peachtree.API.Account cashAccount = myCustomer.CashAccountReference.Load(myCpy);
                    this.WriteValue(statement, "cashaccountid", cashAccount.ID);
                    this.WriteValue(statement, "cashaccountdescription", cashAccount.Description);
                }
                else
                {
                    this.WriteValue(statement, "cashaccountid", "");
                    this.WriteValue(statement, "cashaccountdescription", "");
                }
                // Custom field values are written last and unconditionally, after all reference
                // lookups.
                this.WriteCustomFields(statement, myCustomer.CustomFieldValues);
            }
            // The base SaveEntity runs after every customer output has been written.
            base.SaveEntity(statement, myCpy, entity);
        }

        /// <summary>
        /// Gives the simple type name "Customer", which BuildDescription passes to the contact and
        /// payment-terms helpers.
        /// </summary>
        protected override String GetEntityTypeName()
        {
            String tempstringconstant = (typeof(Sage.Peachtree.API.Customer)).Name;
            return tempstringconstant;
        }

        /// <summary>
        /// Builds an equality filter on the Customer.Key property. The GUID text is taken from the
        /// condition's LeftRefExp.ColName, parsed with ParseGuid, and wrapped as a Customer entity
        /// reference.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression condition)
        {
            // The parsed GUID is turned into a constant through EntityReference.Create<Customer>,
            // so the filter compares the entity reference and not the raw GUID.
            FilterExpression tempobj1 = FilterExpression.Equal(FilterExpression.Property("Customer.Key"), FilterExpression.Constant(EntityReference.Create<Sage.Peachtree.API.Customer>(this.ParseGuid(condition.LeftRefExp.ColName))));
            return tempobj1;
        }
    }
}
