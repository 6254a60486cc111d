/*
 * Updates an existing Sage 50 vendor from request parameters and then reports the vendor's values
 * back. BuildManifest describes the accepted inputs and the produced outputs as one rsb:info XML
 * string. Process hands control to the inherited RunWithEntity. ProcessCompany runs
 * UpdateCollection over the vendor list returned by LoadEntity, and BuildFilterExpression and
 * BuildKeyFilter narrow that list by vendor key. OnBeforeSave copies the supplied inputs onto a
 * vendor and saves it, and SaveEntity writes the vendor's fields as output values. The contact
 * prefixes mailing, shipping, payments and purchaseorders appear in the manifest, the input code
 * and the output code, so a change to one must be made in all three.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector {
    /// <summary>
    /// Vendor-specific hooks for the inherited update flow; helpers such as ParseBoolean,
    /// FindAccount, WriteValue and the contact helpers are inherited and called unqualified.
    /// </summary>
    class UpdateVendorCommand : SageOperation, IOperation {

        static string method_name = "updatevendor";

        /// <summary>
        /// Builds the schema in this order: the opening tag, the inherited namespace declaration
        /// and required inputs, the vendor inputs, the outputs, and the closing tag. The padding
        /// spaces inside the literals sit between XML attributes, where whitespace is allowed, so
        /// they only align the source.
        /// </summary>
        public string BuildManifest() {
            StringBuilder tk_define = new StringBuilder();

            tk_define.Append("<rsb:info                                                   " +
                                "desc='Updates a vendor in Sage 50'>");
            // namespaceDeclaration and requiredInputs are inherited fragments, and they must come
            // before the vendor-specific inputs.
            tk_define.Append(namespaceDeclaration);
            tk_define.Append(requiredInputs);
            // key is the only input marked required; BuildFilterExpression matches the vendor
            // against it.
            tk_define.Append("<input name='key'                                            " +
                            "desc='The primary key of the vendor.' required = 'true'/>");
            tk_define.Append("<input name='accountnumber'                                  " +
                            "desc='The account number of the vendor.'/>");
            tk_define.Append("<input name='cashaccountid'                                  " +
                            "desc='The cash account id of the vendo.'/>");
            tk_define.Append("<input name='category'                                       " +
                            "desc='The cash account description of the vendor.'/>");
            tk_define.Append("<input name='email'                                          " +
                            "desc='The email of the vendor.'/>");
            tk_define.Append("<input name='expenseaccountid'                               " +
                            "desc='The expense account id of the vendor.'/>");
            // The values attribute lists the accepted form1099type texts; OnBeforeSave parses the
            // input with VendorForm1099Type.None as the fallback.
            tk_define.Append("<input name='form1099type'                                   " +
                            "desc='This property indicates from1099type.' " +
                            "values='None, Interest, Miscellenous' />");
            tk_define.Append("<input name='id'                                             " +
                            "desc='The id of the vendor.'/>");
            tk_define.Append("<input name='includepurchaserepresentativeonemailedforms'    " +
                            "desc='This property indicates whether include purchasere " +
                            "presentative on emailed forms.' />");
            tk_define.Append("<input name='isinactive'                                     " +
                            "desc='This property indicates whether the vendor is " +
                            "inactive.' />");
            // Adds the inherited contact-name inputs for the mailing prefix; OnBeforeSave passes
            // the same prefix to HasContactNameInput and ApplyContact.
            tk_define.Append(ContactNameInputs("mailing", GetEntityTypeName(), false));
            tk_define.Append("<input name='name'                                           " +
                            "desc='The name of the vendor.' />");
            tk_define.Append("<input name='paymentmethod'                                  " +
                            "desc='The payment method of the vendor.' />");
            tk_define.Append(ContactNameInputs("payments", GetEntityTypeName(), false));
            tk_define.Append("<input name='phonenumber1'                                   " +
                            "desc='The phonenumber1 of the vendor.'/>");
            tk_define.Append("<input name='phonenumber2'                                   " +
                            "desc='The phonenumber2 of the vendor.'/>");
            tk_define.Append("<input name='fax1'                                           " +
                            "desc='The fax1 of the vendor.'/>");
            tk_define.Append(ContactNameInputs("purchaseorders", GetEntityTypeName(), false));
            tk_define.Append("<input name='purchaserepresentativeid'                       " +
                            "desc='The purchase representative id of the vendor.' />");
            tk_define.Append("<input name='replaceinventoryitemidwithpartnumber'           " +
                            "desc='This property indicates whether replace inventory " +
                            "itemid with partnumber.'/>");
            tk_define.Append("<input name='replaceinventoryitemidwithupc'                  " +
                            "desc='This property indicates whether replace inventory " +
                            "itemid withupc.'/>");
            tk_define.Append(ContactNameInputs("shipping", GetEntityTypeName(), false));
            tk_define.Append("<input name='shipvia'                                        " +
                            "desc='The shipping method of the vendor.'/>");
            tk_define.Append("<input name='taxidnumber'                                    " +
                            "desc='The taxid number of the vendor.'/>");
            tk_define.Append("<input name='useemailtodeliverforms'                         " +
                            "desc='This property indicates whether use email to deliver " +
                            "forms.'/>");
            tk_define.Append("<input name='usingpaymentdefaults'                           " +
                            "desc='This property indicates whether using payment " +
                            "defaults.'/>");
            tk_define.Append("<input name='vendorsince'                                    " +
                            "desc='The start date of the vendor.'/>");
            tk_define.Append("<input name='websiteurl'                                     " +
                            "desc='The websiteurl of the vendor.'/>");
            // The text of this input is handed to ApplyCustomFieldXml in OnBeforeSave.
            tk_define.Append("<input name='customfields'                                   " +
                            "desc='The customer fields of the vendor.' />");
            // Outputs are declared here with a sage50: prefix, while SaveEntity writes them by
            // bare name, such as key.
            tk_define.Append("<output name='sage50:key'                                     " +
                            "desc='The primary key of the vendor.'/>");
            tk_define.Append("<output name='sage50:accountnumber'                           " +
                            "desc='The account number of the vendor.' />");
            // balance, isdeleteallowed, issaveallowed and the last invoice and payment values are
            // output-only: SaveEntity reads them, but OnBeforeSave never sets them.
            tk_define.Append("<output name='sage50:balance'                                 " +
                            "desc='The balance of the vendor. TBD.' />");
            tk_define.Append("<output name='sage50:cashaccountid'                           " +
                            "desc='The cash account id of the vendor. TBD.' />");
            tk_define.Append("<output name='sage50:cashaccountdescription'                  " +
                            "desc='The cash account description of the vendor.' />");
            tk_define.Append("<output name='sage50:category'                                " +
                            "desc='The category of the vendor. TBD.' />");
            tk_define.Append("<output name='sage50:email'                                   " +
                            "desc='The email of the vendor.' />");
            tk_define.Append("<output name='sage50:expenseaccountid'                        " +
                            "desc='The expense account id of the vendor. TBD.' />");
            tk_define.Append("<output name='sage50:expenseaccountdescription'               " +
                            "desc='The expense account description of the vendor.' />");
            tk_define.Append("<output name='sage50:form1099type'                            " +
                            "desc='This property indicates from1099type. TBD.' />");
            tk_define.Append("<output name='sage50:id'                                      " +
                            "desc='The id of the vendor.' />");
            tk_define.Append("<output name='sage50:includepurchaserepresentativeonemailedforms' " +
                            "desc='This property indicates whether include purchasere " +
                            "presentative on emailed forms. TBD' />");
            tk_define.Append("<output name='sage50:isdeleteallowed'                         " +
                            "desc='This property indicates whether the vendor is allowed" +
                            " delete.' />");
            tk_define.Append("<output name='sage50:isinactive'                              " +
                            "desc='This property indicates whether the vendor is " +
                            "inactive.' />");
            tk_define.Append("<output name='sage50:issaveallowed'                           " +
                            "desc='This property indicates whether the vendor is allowed " +
                            "save. TBD' />");
            tk_define.Append("<output name='sage50:lastinvoiceamount'                       " +
                            "desc='The last invoice amount of the vendor.' />");
            tk_define.Append("<output name='sage50:lastinvoicedate'                         " +
                            "desc='The last invoice date of the vendor.' />");
            tk_define.Append("<output name='sage50:lastpaymentamount'                       " +
                            "desc='The last payment amount of the vendor.' />");
            tk_define.Append("<output name='sage50:lastpaymentdate'                         " +
                            "desc='The last payment date of the vendor.' />");
            tk_define.Append(ContactNameOutputs("sage50:",
                                                                    "mailing", GetEntityTypeName()));
            tk_define.Append("<output name='sage50:name'                                    " +
                            "desc='The name of the vendor.' />");
            tk_define.Append("<output name='sage50:paymentmethod'                           " +
                            "desc='The payment method of the vendor.' />");
            tk_define.Append(ContactNameOutputs("sage50:",
                                                                    "payments", GetEntityTypeName()));
            tk_define.Append("<output name='sage50:phonenumber1'                            " +
                            "desc='The phonenumber1 of the vendor.' />");
            tk_define.Append("<output name='sage50:phonenumber2'                            " +
                            "desc='The phonenumber2 of the vendor.' />");
            tk_define.Append("<output name='sage50:fax1'                                    " +
                            "desc='The fax1 of the vendor.' />");
            tk_define.Append(ContactNameOutputs("sage50:",
                                                                    "purchaseorders", GetEntityTypeName()));
            tk_define.Append("<output name='sage50:purchaserepresentativeid'                " +
                            "desc='The purchase representative id of the vendor.' />");
            tk_define.Append("<output name='sage50:purchaserepresentativename'              " +
                            "desc='The purchase representative name of the vendor.' />");
            tk_define.Append("<output name='sage50:replaceinventoryitemidwithpartnumber'    " +
                            "desc='This property indicates whether replace inventory " +
                            "itemid with partnumber. TBD' />");
            tk_define.Append("<output name='sage50:replaceinventoryitemidwithupc'           " +
                            "desc='This property indicates whether replace inventory " +
                            "itemid withupc. TBD' />");
            tk_define.Append(ContactNameOutputs("sage50:",
                                                                    "shipping", GetEntityTypeName()));
            tk_define.Append("<output name='sage50:shipvia'                                 " +
                            "desc='The shipping method of the vendor.' />");
            tk_define.Append("<output name='sage50:taxidnumber'                             " +
                            "desc='The taxid number of the vendor.' />");
            // Payment terms appear only as outputs; the "terms" prefix here matches the one
            // SaveEntity passes to WritePaymentTerms.
            tk_define.Append(PaymentTermsOutputs("sage50:",
                                                                    "terms", GetEntityTypeName()));
            tk_define.Append("<output name='sage50:useemailtodeliverforms'                  " +
                            "desc='This property indicates whether use email to deliver " +
                            "forms. TBD' />");
            tk_define.Append("<output name='sage50:usingpaymentdefaults'                    " +
                            "desc='This property indicates whether using payment " +
                            "defaults. TBD' />");
            tk_define.Append("<output name='sage50:vendorsince'                             " +
                            "desc='The start date of the vendor. TBD'  />");
            tk_define.Append("<output name='sage50:websiteurl'                              " +
                            "desc='The websiteurl of the vendor.' />");
            tk_define.Append("<output name='sage50:customfields'                            " +
                            "desc='The customer fields of the vendor.' />");
            // Closes the rsb:info element opened first; every Append in between must add whole
            // elements.
            tk_define.Append("</rsb:info>");

            return tk_define.ToString();            
        }
        
        /// <summary>
        /// All work runs through the inherited RunWithEntity; this class supplies only the
        /// overrides it relies on.
        /// </summary>
        public void Process(RequestContext xproc) {

            RunWithEntity(xproc);

        }

        /// <summary>
        /// Updates the company's vendor collection, passing the vendor and list types as generic
        /// arguments and load modifiers built from the request. It returns null in every case.
        /// </summary>
        protected override object ProcessCompany(RequestContext xproc, Sage.Peachtree.API.Company company) {

            LoadModifiers loaders = BuildLoadModifiers(xproc);
            UpdateCollection<Sage.Peachtree.API.Vendor, Sage.Peachtree.API.VendorList>
                (xproc, company, loaders);
            return null;
        }

        /// <summary>
        /// Limits the update to the vendor whose Key equals the key input. Without a key parameter
        /// the filter stays null.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression
            (RequestContext xproc) {

            // A null result means the request has no key parameter.
            string key = xproc.GetSoleParameterString("key");
            Sage.Peachtree.API.Collections.Generic.FilterExpression filter = null;

            if (key != null) {
                // The left operand names the Key property and the right operand is the raw key
                // text as a constant; for example, key "abc" gives the condition Key = "abc",
                // which BuildFilterFromCondition turns into the API filter.
                ComparisonExpression expr = (new ComparisonExpression(new FilterOperand("Key",
                                        OperandKind.NONE), "=",
                                        new FilterOperand(key, OperandKind.CONSTANT)));
                filter = BuildFilterFromCondition(expr);
            }

            return filter;
        }

        /// <summary>
        /// Counts how many of the vendor's four contact slots (mail-to, shipments, payments,
        /// purchase orders) hold the very same key object as reference, so the result is 0 to 4.
        /// object.ReferenceEquals compares identity, not content. For example, if MailToContact and
        /// PaymentsContact share one key object and that object is passed in, the result is 2.
        /// </summary>
        private int GetSameContactAppearanceCount(Sage.Peachtree.API.Vendor vendor,
                                                           EntityReference<Contact> reference) {

            int count = 0;

            count = (object.ReferenceEquals(vendor.MailToContact.Key, reference) ? 
                    count + 1 : count);
            count = (object.ReferenceEquals(vendor.ShipmentsContact.Key, reference) ?
                    count + 1 : count);
            count = (object.ReferenceEquals(vendor.PaymentsContact.Key, reference) ?
                    count + 1 : count);
            count = (object.ReferenceEquals(vendor.PurchaseOrdersContact.Key, reference) ?
                    count + 1 : count);

            return count;
        }

        /// <summary>
        /// Copies request inputs onto the vendor in this order: contacts, text fields, account and
        /// employee references, phone numbers, dates and custom fields. It then calls vendor.Save
        /// and the inherited hook. An unknown account or employee, or a bad date or custom-field
        /// input, throws AdapterException before vendor.Save runs, so the earlier in-memory
        /// assignments are not saved here.
        /// </summary>
        protected override void OnBeforeSave(RequestContext xproc, Sage.Peachtree.API.Company company,
            Entity entity) {
            // The as cast yields null for any other entity type, which skips the whole input
            // block.
            Sage.Peachtree.API.Vendor vendor = entity as Sage.Peachtree.API.Vendor;
            if (vendor != null) {

                // Used as a set of contact keys already handled in this call; every stored value
                // is true.
                Dictionary<EntityReference<Sage.Peachtree.API.Contact>, bool> processed =
                                            new Dictionary<EntityReference<Contact>, bool>();

                // The mail-to contact is always handled first and edited in place, and its key is
                // always recorded, so a later slot holding the same contact takes the split path.
                Sage.Peachtree.API.Contact contact = vendor.MailToContact;
                // The same contact is passed as both the existing and the target argument, which
                // edits it in place.
                if (HasContactNameInput(xproc, ("mailing"))) {
                    ApplyContact(xproc, contact, contact, ("mailing"));
                }
                processed.Add(contact.Key, true);

                contact = vendor.ShipmentsContact;
                // If this slot's contact is shared with another slot and an earlier slot already
                // edited it, editing in place would also change that earlier slot. Instead, when
                // shipping inputs exist, a contact from vendor.AddContact receives them and is
                // assigned to this slot only. For example, if mailing and shipping share one
                // contact and both have inputs, mailing edits the shared contact and shipping gets
                // a new one. Without shipping inputs, the slot keeps sharing.
                if (GetSameContactAppearanceCount(vendor, contact.Key) > 1 && processed.ContainsKey(contact.Key)) {
                    if (HasContactNameInput(xproc, (("shipping")))) {
                        Sage.Peachtree.API.Contact shared_contact = vendor.AddContact();
                        ApplyContact(xproc, contact, shared_contact, (("shipping")));
                        vendor.ShipmentsContact = shared_contact;
                    }
                }              
                else {
                    // This contact is not shared with an already edited slot: edit it in place and
                    // record its key, so any later slot holding the same object takes the split
                    // path.
                    if (HasContactNameInput(xproc, (("shipping")))) {
                        ApplyContact(xproc, contact, contact, (("shipping")));
                    }
                    processed.Add(contact.Key, true);
                }
                // Payments follows the same rule; by now the mailing key and, unless shipping was
                // split off, the shipping key are recorded.
                contact = vendor.PaymentsContact;
                if (GetSameContactAppearanceCount(vendor, contact.Key) > 1 && processed.ContainsKey(contact.Key)) {
                    if (HasContactNameInput(xproc, (("payments")))) {
                        Sage.Peachtree.API.Contact shared_contact = vendor.AddContact();
                        ApplyContact(xproc, contact, shared_contact, (("payments")));
                        vendor.PaymentsContact = shared_contact;
                    }
                }
                else {
                    if (HasContactNameInput(xproc, (("payments")))) {
                        ApplyContact(xproc, contact, contact, (("payments")));
                    }
                    processed.Add(contact.Key, true);
                }
                // Purchase orders is checked last, against every key recorded by the three earlier
                // slots.
                contact = vendor.PurchaseOrdersContact;
                if (GetSameContactAppearanceCount(vendor, contact.Key) > 1 && processed.ContainsKey(contact.Key)) {
                    if (HasContactNameInput(xproc, (("purchaseorders")))) {
                        Sage.Peachtree.API.Contact shared_contact = vendor.AddContact();
                        ApplyContact(xproc, contact, shared_contact, (("purchaseorders")));
                        vendor.PurchaseOrdersContact = shared_contact;
                    }
                }
                else {
                    if (HasContactNameInput(xproc, (("purchaseorders")))) {
                        ApplyContact(xproc, contact, contact, (("purchaseorders")));
                    }
                    processed.Add(contact.Key, true);
                }

                // Text inputs follow this pattern: a present parameter, even an empty one,
                // overwrites the vendor value, and an absent (null) one leaves it unchanged.
                if (xproc.GetSoleParameterString("accountnumber") != null) {
                    vendor.AccountNumber = xproc.GetSoleParameterString("accountnumber");
                }
                // Account ids are tested with IsNullOrEmpty, so an empty cashaccountid is ignored
                // rather than clearing the reference. A non-empty id that FindAccount cannot
                // resolve throws AdapterException, naming the field through fieldNotFoundMessage.
                if (!string.IsNullOrEmpty(xproc.GetSoleParameterString("cashaccountid"))) {
                    Sage.Peachtree.API.Account account = FindAccount(company,
                                                            xproc.GetSoleParameterString("cashaccountid"));
                    if (account != null) {
                        vendor.CashAccountReference = account.Key;
                    }
                    else {
                        throw new AdapterException(string.Format(fieldNotFoundMessage,
                            "cashaccountid"));
                    }

                }

                if (xproc.GetSoleParameterString("category") != null) {
                    vendor.Category = xproc.GetSoleParameterString("category");
                }
                if (xproc.GetSoleParameterString("email") != null) {
                    vendor.Email = xproc.GetSoleParameterString("email");
                }
                // Uses the same lookup rule as cashaccountid, for the expense account reference.
                if (!string.IsNullOrEmpty(xproc.GetSoleParameterString("expenseaccountid"))) {
                    Sage.Peachtree.API.Account account = FindAccount(company,
                                                            xproc.GetSoleParameterString("expenseaccountid"));
                    if (account != null) {
                        vendor.ExpenseAccountReference = account.Key;
                    }
                    else {
                        throw new AdapterException(string.Format(fieldNotFoundMessage,
                                        "expenseaccountid"));
                    }
                }

                // ParseEnumOrDefault is given VendorForm1099Type.None as its fallback value.
                if (xproc.GetSoleParameterString("form1099type") != null) {
                    vendor.Form1099Type = ParseEnumOrDefault(xproc.GetSoleParameterString("form1099type"),
                                                            VendorForm1099Type.None);
                }
                if (xproc.GetSoleParameterString("id") != null) {
                    vendor.ID = xproc.GetSoleParameterString("id");
                }
                // Boolean inputs go through ParseBoolean with false as the fallback argument; only
                // usingpaymentdefaults passes true.
                if (xproc.GetSoleParameterString("includepurchaserepresentativeonemailedforms") != null) {
                    vendor.IncludePurchaseRepresentativeOnEmailedForms = 
                        ParseBoolean(xproc.GetSoleParameterString
                        ("includepurchaserepresentativeonemailedforms"), false);
                }
                if (xproc.GetSoleParameterString("isinactive") != null) {
                    vendor.IsInactive = ParseBoolean(xproc.GetSoleParameterString("isinactive"),
                                                       false);
                }
                if (xproc.GetSoleParameterString("name") != null) {
                    vendor.Name = xproc.GetSoleParameterString("name");
                }
                if (xproc.GetSoleParameterString("paymentmethod") != null) {
                    vendor.PaymentMethod = xproc.GetSoleParameterString("paymentmethod");
                }
                
                // Runs whatever inputs are present; the empty prefix matches the unprefixed
                // phonenumber1, phonenumber2 and fax1 names in the manifest.
                ReadPhoneNumbers(xproc, vendor.PhoneNumbers, "");
                // An empty id is ignored; a non-empty id that FindEmployee cannot match throws
                // AdapterException for purchaserepresentativeid.
                if (!string.IsNullOrEmpty(xproc.GetSoleParameterString("purchaserepresentativeid"))) {
                    Sage.Peachtree.API.Employee employee = FindEmployee(company,
                                                                xproc.GetSoleParameterString("purchaserepresentativeid"));
                    if (employee != null) {
                        vendor.PurchaseRepresentativeReference = employee.Key;
                    }
                    else {
                        throw new AdapterException(string.Format(fieldNotFoundMessage,
                                        "purchaserepresentativeid"));
                    }
                }

                if (xproc.GetSoleParameterString("replaceinventoryitemidwithpartnumber") != null) {
                    vendor.ReplaceInventoryItemIDWithPartNumber = 
                        ParseBoolean(xproc.GetSoleParameterString("replaceinventoryitemidwithpartnumber"),
                                                                    false);
                }
                if (xproc.GetSoleParameterString("replaceinventoryitemidwithupc") != null) {
                    vendor.ReplaceInventoryItemIDWithUPC =
                        ParseBoolean(xproc.GetSoleParameterString("replaceinventoryitemidwithupc"),
                                                                    false);
                }
                if (xproc.GetSoleParameterString("shipvia") != null) {
                    vendor.ShipVia = xproc.GetSoleParameterString("shipvia");
                }
                if (xproc.GetSoleParameterString("taxidnumber") != null) {
                    vendor.TaxIDNumber = xproc.GetSoleParameterString("taxidnumber");
                }
                if (xproc.GetSoleParameterString("useemailtodeliverforms") != null) {
                    vendor.UseEmailToDeliverForms = ParseBoolean(xproc.GetSoleParameterString
                                ("useemailtodeliverforms"), false);
                }

                // The fallback here is true, unlike the other boolean inputs.
                if (xproc.GetSoleParameterString("usingpaymentdefaults") != null) {
                    vendor.UsingPaymentDefaults = 
                        ParseBoolean(xproc.GetSoleParameterString 
                        ("usingpaymentdefaults"), true);
                }

                // A ParseDate failure is rethrown as AdapterException, carrying the field name and
                // the parser's message through invalidInputMessage; other exception types pass
                // through unchanged.
                if (xproc.GetSoleParameterString("vendorsince") != null) {

                    try {
                        vendor.VendorSince = ParseDate(xproc.GetSoleParameterString
                                                                    ("vendorsince"));
                    }
                    catch (ParseException ex) {
                        throw new AdapterException(string.Format(invalidInputMessage,
                            "vendorsince", ex.Message));
                    }
                }
              
                if (xproc.GetSoleParameterString("websiteurl") != null) {
                    vendor.WebSiteURL = xproc.GetSoleParameterString("websiteurl");
                }

                // The request's pseudo table is filled from the customfields text, and its rows
                // are then applied to the vendor's CustomFieldValues. Any exception in these
                // steps, of any type, is replaced by one generic AdapterException, so the
                // underlying message is not reported.
                if (xproc.GetSoleParameterString("customfields") != null) {
                    try {
                        ItemRowCollection customFieldCollection = xproc.GetPseudoTable();
                        ApplyCustomFieldXml(customFieldCollection, xproc.GetSoleParameterString("customfields"));
                        ApplyCustomFieldValues(vendor.CustomFieldValues,
                                                            customFieldCollection);
                    }
                    catch (Exception) {
                        throw new AdapterException("The input of customefield was wrong, " +
                                                    "please check your input.");
                    }
                    
                }               
            }
            // The vendor is saved here, before the inherited OnBeforeSave runs.
            vendor.Save();
            base.OnBeforeSave(xproc, company, entity);
        }

        /// <summary>
        /// Returns the company's vendor list from VendorFactory, typed as object, for the inherited
        /// update flow.
        /// </summary>
        protected override object LoadEntity(Sage.Peachtree.API.Company company) {
            object query = company.Factories.VendorFactory.List(); 
            return query;
        }

        /// <summary>
        /// Writes the vendor's current values as output values, then calls the inherited
        /// SaveEntity; nothing is written for an entity that is not a Vendor. The referenced
        /// accounts and purchase representative are loaded from the company so that their id,
        /// description or name can be output.
        /// </summary>
        protected override void SaveEntity(RequestContext xproc, Company company, Entity entity) {

            Sage.Peachtree.API.Vendor selectVendor = entity as Sage.Peachtree.API.Vendor;
            if(selectVendor != null){

                // The key GUID as text; this is the value that the key input and BuildKeyFilter
                // match against.
                WriteValue(xproc, "key", selectVendor.Key.Guid.ToString());
                WriteValue(xproc, "accountnumber", 
                                            selectVendor.AccountNumber);
                WriteValue(xproc, "balance", 
                                            selectVendor.Balance.ToString());
                // The account is loaded only when the reference is set; an empty reference writes
                // an empty id and description, so both values are always written.
                if (!selectVendor.CashAccountReference.IsEmpty) {

                    Sage.Peachtree.API.Account account = 
                        selectVendor.CashAccountReference.Load(company);
                    WriteValue(xproc, "cashaccountid", 
                                            account.ID);
                    WriteValue(xproc, "cashaccountdescription", 
                                            account.Description);
                }
                else {
                    WriteValue(xproc, "cashaccountid", 
                                            "");
                    WriteValue(xproc, "cashaccountdescription", 
                                            "");
                }
                WriteValue(xproc, "category", 
                                            selectVendor.Category);
                WriteValue(xproc, "email", 
                                            selectVendor.Email);
                if (!selectVendor.ExpenseAccountReference.IsEmpty) {

                    Sage.Peachtree.API.Account account = 
                                    selectVendor.ExpenseAccountReference.Load(company);
                    WriteValue(xproc, "expenseaccountid", 
                                            account.ID);
                    WriteValue(xproc, "expenseaccountdescription", 
                                            account.Description);
                    
                }
                else {
                    WriteValue(xproc, "expenseaccountid", 
                                            "");
                    WriteValue(xproc, "expenseaccountdescription", 
                                            "");
                }
                WriteValue(xproc, "form1099type", 
                                            selectVendor.Form1099Type.ToString());
                WriteValue(xproc, "id", 
                                            selectVendor.ID);
                WriteValue(xproc, "includepurchaserepresentativeonemailedforms", 
                                            selectVendor.IncludePurchaseRepresentativeOnEmailedForms.ToString());
                WriteValue(xproc, "isdeleteallowed", 
                                            selectVendor.IsDeleteAllowed.ToString());
                WriteValue(xproc, "isinactive", 
                                            selectVendor.IsInactive.ToString());
                WriteValue(xproc, "issaveallowed", 
                                            selectVendor.IsSaveAllowed.ToString());
                WriteValue(xproc, "lastinvoiceamount", 
                                            selectVendor.LastInvoiceAmount.ToString());
                // Nullable dates go through WriteDate only when they have a value; otherwise an
                // empty string is written.
                if (selectVendor.LastInvoiceDate.HasValue) {
                    WriteDate(xproc, "lastinvoicedate", 
                                            selectVendor.LastInvoiceDate.Value);
                }
                else {
                    WriteValue(xproc, "lastinvoicedate", "");
                }
                WriteValue(xproc, "lastpaymentamount", 
                                            selectVendor.LastPaymentAmount.ToString());
                if (selectVendor.LastPaymentDate.HasValue) {
                    WriteDate(xproc, "lastpaymentdate", 
                                            selectVendor.LastPaymentDate.Value);
                }
                else {
                    WriteValue(xproc, "lastpaymentdate", "");
                }
                // A null contact slot produces no contact-name values for its prefix.
                if (selectVendor.MailToContact != null) {
                    WriteContactName(xproc, selectVendor.MailToContact, ("mailing"));
                }
                WriteValue(xproc, "name", 
                                            selectVendor.Name);
                WriteValue(xproc, "paymentmethod",
                                            selectVendor.PaymentMethod);
                if (selectVendor.PaymentsContact != null) {
                    WriteContactName(xproc, selectVendor.PaymentsContact, ("payments"));
                }
                // When the phone collection is null, the three phone values are written as empty
                // strings under the names the manifest declares.
                if (selectVendor.PhoneNumbers != null) {
                    WritePhoneNumbers(xproc, selectVendor.PhoneNumbers, "");
                }
                else {
                    WriteValue(xproc, "phonenumber1", "");
                    WriteValue(xproc, "phonenumber2", "");
                    WriteValue(xproc, "fax1", "");
                   
                }
                if (selectVendor.PurchaseOrdersContact != null) {
                    WriteContactName(xproc, selectVendor.PurchaseOrdersContact, ("purchaseorders"));
                }
                if (!selectVendor.PurchaseRepresentativeReference.IsEmpty) {
                    Sage.Peachtree.API.Employee employee = 
                        selectVendor.PurchaseRepresentativeReference.Load(company);
                    WriteValue(xproc, "purchaserepresentativeid", 
                                            employee.ID);                   
                    WriteValue(xproc, "purchaserepresentativename", 
                                            employee.Name);
                }
                else {
                    WriteValue(xproc, "purchaserepresentativeid", 
                                            "");
                    WriteValue(xproc, "purchaserepresentativename", 
                                            "");
                }
                WriteValue(xproc, "replaceinventoryitemidwithpartnumber", 
                                            selectVendor.ReplaceInventoryItemIDWithPartNumber.ToString());
                WriteValue(xproc, "replaceinventoryitemidwithupc", 
                                            selectVendor.ReplaceInventoryItemIDWithUPC.ToString());
                if (selectVendor.ShipmentsContact != null) {
                    WriteContactName(xproc, selectVendor.ShipmentsContact, ("shipping"));
                }
                WriteValue(xproc, "shipvia", 
                                            selectVendor.ShipVia);
                WriteValue(xproc, "taxidnumber", 
                                            selectVendor.TaxIDNumber);
                // Payment terms are written in every case, under the "terms" prefix that the
                // manifest uses.
                WritePaymentTerms(xproc, selectVendor.Terms, "terms");
                WriteValue(xproc, "useemailtodeliverforms", 
                                            selectVendor.UseEmailToDeliverForms.ToString());
                WriteValue(xproc, "usingpaymentdefaults", 
                                            selectVendor.UsingPaymentDefaults.ToString());
                if (selectVendor.VendorSince.HasValue) {
                    WriteDate(xproc, "vendorsince", selectVendor.VendorSince.Value);
                }
                else {
                    WriteValue(xproc, "vendorsince", "");
                }
                WriteValue(xproc, "websiteurl", 
                                            selectVendor.WebSiteURL);
                WriteCustomFields(xproc, selectVendor.CustomFieldValues);
                // The inherited step runs only after every vendor value has been written.
                base.SaveEntity(xproc, company, entity);
            }
        }

        /// <summary>
        /// Returns the API class name, "Vendor", which the manifest's contact and payment-terms
        /// helpers receive.
        /// </summary>
        protected override string GetEntityTypeName() {
            return typeof(Sage.Peachtree.API.Vendor).Name;
        }

        /// <summary>
        /// Builds an equality filter on the Vendor.Key property. The right operand's instance is
        /// parsed as a GUID by ParseGuid and wrapped in an EntityReference&lt;Vendor&gt;. The
        /// operator and left operand of selection are not read.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression
            BuildKeyFilter(ComparisonExpression selection) {
            
            Sage.Peachtree.API.Collections.Generic.FilterExpression filter =
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("Vendor.Key"),
                                                            Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(EntityReference.Create<Sage.Peachtree.API.Vendor>(this.ParseGuid(selection.RightParameter.Instance))));
            return filter;
        }
    }
}
