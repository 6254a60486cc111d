/*
 * Creates a Sage 50 customer from request inputs and reports the saved record back. BuildSchema
 * assembles the rsb:info description of inputs and outputs, and reuses the base class's contact
 * and payment-terms fragments for the shipping, billing and terms groups. ProcessCompany builds an
 * unsaved customer with the company's CustomerFactory and copies each supplied input onto it. It
 * turns account and sales-representative IDs into references, saves the customer, then attaches a
 * new shipping contact and saves again. SaveEntity writes the customer's properties, contacts,
 * terms, resolved references and custom fields as outputs, and BuildKeyFilter matches customers by
 * key.
 */
using System;
using System.Text;
using Sage.Peachtree.API;

namespace Sage50Connector
{
    class AddCustomerOperation : SageOperation, IOperation
    {
        private static String operationName = "addcustomer";

        public String BuildSchema()
        {
            StringBuilder builder = new StringBuilder();
            // The markup starts with the same shared namespace and required-input fragments as the
            // other operations, then adds the customer inputs.
            builder.Append("<rsb:info                                              desc='Adds a customer in Sage 50'>");
            builder.Append(namespaceDeclaration);
            builder.Append(requiredInputs);
            builder.Append("<input name='id'                                       desc='The id of the customer.' required='true' />");
            builder.Append("<input name='name'                                     desc='The name of the customer.' />");
            builder.Append("<input name='accountnumber'                            desc='The account number of the customer.' />");
            builder.Append("<input name='isprospect'                               desc='This property indicates whether the customer is prospective.' />");
            builder.Append("<input name='isinactive'                               desc='This property indicates whether the customer is inactive.' />");
            builder.Append("<input name='category'                                 desc='The type of the customer.' />");
            builder.Append("<input name='customersince'                            desc='The start date of the customer.'/>");
            builder.Append("<input name='email'                                    desc='The email of the customer.' />");
            builder.Append("<input name='openpurchaseordernumber'                  desc='The open purchase order number of the customer.' />");
            builder.Append("<input name='paymentmethod'                            desc='The payment method of the customer.' />");
            builder.Append("<input name='phonenumber1'                             desc='The phonenumber1 of the customer.'  />");
            builder.Append("<input name='phonenumber2'                             desc='The phonenumber2 of the customer.' />");
            builder.Append("<input name='fax1'                                     desc='The fax1 of the customer.' />");
            builder.Append("<input name='pricelevel'                               desc='The pricelevel of the customer.' />");
            builder.Append("<input name='replaceinventoryitemidwithpartnumber'     desc='This property indicates whether replace inventory itemid with partnumber of the customer.'   />");
            builder.Append("<input name='replaceinventoryitemidwithupc'            desc='This property indicates whether replace inventory itemid with upc of the customer.' />");
            builder.Append("<input name='resalenumber'                             desc='The resale number of the customer.' />");
            builder.Append("<input name='shipvia'                                  desc='The shipping method of the customer.' />");
            builder.Append("<input name='useemailtodeliverforms'                   desc='This property indicates whether use email to deliver forms of the customer.'/>");
            builder.Append("<input name='websiteurl'                               desc='The website url of the customer.'  />");
            // These listed names are the CustomerCreditStatus members that ProcessCompany parses
            // for creditstatus.
            builder.Append("<input name='creditstatus'                             desc='The credit status of the customer.' values='NoLimit, NotifyOverLimit, Notify, HoldoverLimit, Hold'/>");
            // The shipping and billing contact inputs come from the shared ContactInputs fragment,
            // with the entity type name and false passed for both groups. Each group's prefixed
            // phone and fax inputs are listed separately after its fragment.
            builder.Append(SageOperation.ContactInputs("shipping", this.GetEntityTypeName(), false));
            builder.Append("<input name='shippingphonenumber1'                     desc='The phone number1 in contact shipping of the customer.' />");
            builder.Append("<input name='shippingphonenumber2'                     desc='The phone number2 in contact shipping of the customer.' />");
            builder.Append("<input name='shippingfax1'                             desc='The faxnumber in contact shipping of the customer.' />");
            builder.Append(SageOperation.ContactInputs("billing", this.GetEntityTypeName(), false));
            builder.Append("<input name='billingphonenumber1'                      desc='The phonenumber1 in contact billing of the customer.' />");
            builder.Append("<input name='billingphonenumber2'                      desc='The phonenumber2 in contact billing of the customer.' />");
            builder.Append("<input name='billingfax1'                              desc='The fax1 in contact billing of the customer.' />");
            builder.Append("<input name='cashaccountid'                            desc='The reference cash account id of the customer.' />");
            builder.Append("<input name='usualsalesaccountid'                      desc='The usual sales accout id of the customer.' />");
            builder.Append("<input name='salesrepresentativeid'                    desc='The sales representative id of the customer.' />");
            // The input is declared as customerfields. ProcessCompany also accepts customfields,
            // and the output is named sage50:customfields.
            builder.Append("<input name='customerfields'                           desc='The customer fields the customer.' />");
            builder.Append("<output name='sage50:key'                                     desc='The primary key of the customer.' />");
            builder.Append("<output name='sage50:id'                                      desc='The id of the customer.' />");
            builder.Append("<output name='sage50:name'                                    desc='The name of the customer.' />");
            builder.Append("<output name='sage50:accountnumber'                           desc='The account number of the customer.' />");
            builder.Append("<output name='sage50:isprospect'                              desc='This property indicates whether the customer is prospective.' />");
            builder.Append("<output name='sage50:isinactive'                              desc='This property indicates whether the customer is inactive.' />");
            builder.Append("<output name='sage50:category'                                desc='The type of the customer.' />");
            builder.Append("<output name='sage50:customersince'                           desc='The date of the customer start.' />");
            builder.Append("<output name='sage50:email'                                   desc='The email of the customer.' />");
            builder.Append("<output name='sage50:isdeleteallowed'                         desc='This property indicates whether the customer could be delete.' />");
            builder.Append("<output name='sage50:issaveallowed'                           desc='This property indicates whether the customer could be save?' />");
            builder.Append("<output name='sage50:lastinvoicedate'                         desc='The last invoice date of the customer.' />");
            builder.Append("<output name='sage50:lastinvoiceamount'                       desc='The last invoice amount of the customer.' />");
            builder.Append("<output name='sage50:lastpaymentamount'                       desc='The last payment amount of the customer.' />");
            builder.Append("<output name='sage50:lastpaymentdate'                         desc='The last payment date of the customer.' />");
            builder.Append("<output name='sage50:lastsavedat'                             desc='The last saved date of the customer.' />");
            builder.Append("<output name='sage50:laststatementdate'                       desc='The last save statement date of the customer.' />");
            builder.Append("<output name='sage50:openpurchaseordernumber'                 desc='The open purchase order number of the customer.' />");
            builder.Append("<output name='sage50:paymentmethod'                           desc='The payment method of the customer.' />");
            builder.Append("<output name='sage50:phonenumber1'                            desc='The phonenumber1 of the customer.' />");
            builder.Append("<output name='sage50:phonenumber2'                            desc='The phonenumber2 of the customer.' />");
            builder.Append("<output name='sage50:fax1'                                    desc='The fax1 of the customer.' />");
            builder.Append("<output name='sage50:pricelevel'                              desc='The pricelevel of the customer.' />");
            builder.Append("<output name='sage50:replaceinventoryitemidwithpartnumber'    desc='This property indicates whether replace inventory itemid with partnumber.' />");
            builder.Append("<output name='sage50:replaceinventoryitemidwithupc'           desc='This property indicates whether replace inventory itemid with upc.' />");
            builder.Append("<output name='sage50:resalenumber'                            desc='The resale number of the customer.' />");
            builder.Append("<output name='sage50:shipvia'                                 desc='The ship method of the customer.' />");
            builder.Append(SageOperation.ContactOutputs("sage50:", "shipping", GetEntityTypeName()));
            builder.Append("<output name='sage50:shippingphonenumber1'                    desc='The phone number1 in shipping contact of the customer.' />");
            builder.Append("<output name='sage50:shippingphonenumber2'                    desc='The phone number2 in shipping contact of the customer.' />");
            builder.Append("<output name='sage50:shippingfax1'                            desc='The fax1 in shipping contact of the customer.' />");
            // Terms appear only as outputs. ProcessCompany reads no terms input.
            builder.Append(SageOperation.PaymentTermsOutputs("sage50:", "terms", GetEntityTypeName()));
            builder.Append("<output name='sage50:useemailtodeliverforms'                  desc='This property indicates whether use email to deliver forms.' />");
            builder.Append("<output name='sage50:websiteurl'                              desc='The website urls of the customer.' />");
            builder.Append(SageOperation.ContactOutputs("sage50:", "billing", GetEntityTypeName()));
            builder.Append("<output name='sage50:billingphonenumber1'                     desc='The phonenumber1 in billing contact of the customer.' />");
            builder.Append("<output name='sage50:billingphonenumber2'                     desc='The phonenumber2 in billing contact of the customer.' />");
            builder.Append("<output name='sage50:billingfax1'                             desc='The faxnumber in billing contact of the customer.' />");
            builder.Append("<output name='sage50:balance'                                 desc='The balance of the customer.' />");
            builder.Append("<output name='sage50:creditstatus'                            desc='The credit status of the customer.' />");
            builder.Append("<output name='sage50:cashaccountid'                           desc='The cash account ID of the customer.' />");
            builder.Append("<output name='sage50:cashaccountdescription'                  desc='The cash account description of the customer.' />");
            builder.Append("<output name='sage50:salesrepresentativeid'                   desc='The sales representative id of the customer.' />");
            builder.Append("<output name='sage50:salesrepresentativename'                 desc='The sales representative name of the customer.' />");
            builder.Append("<output name='sage50:usualsalesaccountid'                     desc='The usual sales accout id of the customer.' />");
            builder.Append("<output name='sage50:usualsalesaccountdescription'            desc='The usual sales accout description of the customer.' />");
            builder.Append("<output name='sage50:customfields'                            desc='The customer fields of the customer.' />");
            builder.Append("</rsb:info>");
            String ret = builder.ToString();
            return ret;
        }

        public void Execute(RequestContext context)
        {
            RunWithEntity(context);
        }

        override protected object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company)
        {
            Sage.Peachtree.API.Customer customer = company.Factories.CustomerFactory.Create();

            // This check runs before any property is assigned or any Save is called, so if it
            // throws, nothing is written to the company.
            RequireContactIdentity(context, "billing");

            // Each scalar input is copied only when rc returns non-null for its name, so omitted
            // inputs keep the factory's defaults. An empty string is not skipped and is assigned
            // as given.
            if (context.rc("id") != null)
            {
                customer.ID = context.rc("id");
            }

            if (context.rc("name") != null)
            {
                customer.Name = context.rc("name");
            }

            if (context.rc("accountnumber") != null)
            {
                customer.AccountNumber = context.rc("accountnumber");
            }

            if (context.rc("isprospect") != null)
            {
                customer.IsProspect = ParseBoolean(context.rc("isprospect"), false);
            }

            if (context.rc("isinactive") != null)
            {
                customer.IsInactive = ParseBoolean(context.rc("isinactive"), false);
            }

            if (context.rc("category") != null)
            {
                customer.Category = context.rc("category");
            }

            if (context.rc("customersince") != null)
            {
                try
                {
                    // A ParseException from the date is rethrown as an AdapterException that names
                    // customersince through invalidInputMessage. Other exception types pass
                    // through unchanged.
                    customer.CustomerSince = ParseDate(context.rc("customersince"));
                }
                catch (ParseException ex)
                {
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "customersince", ex.Message));
                }
            }

            if (context.rc("email") != null)
            {
                customer.Email = context.rc("email");
            }

            if (context.rc("openpurchaseordernumber") != null)
            {
                customer.OpenPurchaseOrderNumber = context.rc("openpurchaseordernumber");
            }

            if (context.rc("paymentmethod") != null)
            {
                customer.PaymentMethod = context.rc("paymentmethod");
            }

            // The phone inputs are read with an empty prefix. SaveEntity writes them back through
            // WritePhoneNumbers with the same empty prefix.
            ReadPhoneNumbers(context, customer.PhoneNumbers, "");

            if (context.rc("pricelevel") != null)
            {
                try
                {
                    // The int from ParseInt is narrowed to short. In C#'s default unchecked
                    // context, a value such as 70000 keeps only its low 16 bits and becomes 4464.
                    customer.PriceLevel = (short)ParseInt(context.rc("pricelevel"));
                }
                catch (ParseException ex)
                {
                    // As with the date, only a ParseException is translated, and the message names
                    // pricelevel.
                    throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "pricelevel", ex.Message));
                }
            }

            if (context.rc("replaceinventoryitemidwithpartnumber") != null)
            {
                customer.ReplaceInventoryItemIDWithPartNumber = ParseBoolean(context.rc("replaceinventoryitemidwithpartnumber"), false);
            }

            if (context.rc("replaceinventoryitemidwithupc") != null)
            {
                customer.ReplaceInventoryItemIDWithUPC = ParseBoolean(context.rc("replaceinventoryitemidwithupc"), false);
            }

            if (context.rc("resalenumber") != null)
            {
                customer.ResaleNumber = context.rc("resalenumber");
            }

            if (context.rc("shipvia") != null)
            {
                customer.ShipVia = context.rc("shipvia");
            }

            if (context.rc("useemailtodeliverforms") != null)
            {
                // This flag uses true as its parse fallback, while the other boolean inputs above
                // use false.
                customer.UseEmailToDeliverForms = ParseBoolean(context.rc("useemailtodeliverforms"), true);
            }

            if (context.rc("websiteurl") != null)
            {
                customer.WebSiteURL = context.rc("websiteurl");
            }

            if (context.rc("creditstatus") != null)
            {
                // NoLimit is passed to ParseEnumOrDefault as the fallback credit status.
                customer.CreditStatus = ParseEnumOrDefault<CustomerCreditStatus>(context.rc("creditstatus"), CustomerCreditStatus.NoLimit);
            }

            // Billing details are written into the customer's existing BillToContact, and only
            // when at least one billing contact input is present. The null second argument differs
            // from the shipping call below, which passes the current ShipToContact.
            if (HasAnyContactInput(context, "billing"))
            {
                ApplyContact(context, null, customer.BillToContact, "billing");
            }


            // The reference inputs use IsNullOrEmpty, so an empty ID leaves the reference unset. A
            // non-empty ID that FindAccount returns null for throws fieldNotFoundMessage naming
            // the input. The account variable is reused by both account lookups.
            Sage.Peachtree.API.Account account;
            //[Error check]reference setting
            if (!String.IsNullOrEmpty(context.rc("cashaccountid")))
            {
                account = FindAccount(company, context.rc("cashaccountid"));

                if (account != null)
                {
                    customer.CashAccountReference = account.Key;
                }
                else
                {
                    throw new AdapterException(String.Format(fieldNotFoundMessage, "cashaccountid"));
                }

            }

            // Same pattern as the cash account: an empty ID is ignored, and an unresolved one
            // throws with usualsalesaccountid in the message.
            if (!String.IsNullOrEmpty(context.rc("usualsalesaccountid")))
            {
                account = FindAccount(company, context.rc("usualsalesaccountid"));

                if (account != null)
                {
                    customer.UsualSalesAccountReference = account.Key;
                }
                else
                {
                    throw new AdapterException(String.Format(fieldNotFoundMessage, "usualsalesaccountid"));
                }

            }

            if (!String.IsNullOrEmpty(context.rc("salesrepresentativeid")))
            {
                Sage.Peachtree.API.Employee employeeEntity = FindEmployee(company, context.rc("salesrepresentativeid"));
                // The employee must both exist and have IsSalesRepresentative set. Either failure
                // throws the same not-found message, so an existing employee who is not a sales
                // representative is reported as not found.
                if (employeeEntity != null && employeeEntity.IsSalesRepresentative)
                {
                    customer.SalesRepresentativeReference = employeeEntity.Key;
                }
                else
                {
                    throw new AdapterException(String.Format(fieldNotFoundMessage, "salesrepresentativeid"));
                }
            }

            // The ?? operator prefers customerfields and falls back to customfields only when the
            // first is null.
            String customFieldsInput = context.rc("customerfields") ?? context.rc("customfields");
            if (customFieldsInput != null)
            {
                try
                {
                    ItemRowCollection customFields;
                    // The collection from GH is filled from the XML input by ApplyCustomFieldXml
                    // and then copied into the customer's CustomFieldValues.
                    customFields = context.GH();
                    ApplyCustomFieldXml(customFields, customFieldsInput);
                    ApplyCustomFieldValues(customer.CustomFieldValues, customFields);
                }
                catch (Exception)
                {
                    // Any exception in these three steps is replaced by this single message, so
                    // the original error detail does not reach the caller.
                    throw new AdapterException("The input of customefield was wrong, please check your input.");
                }



            }

            // The first Save persists every field set above. Because it comes after all validation
            // and lookups, a failure before this point leaves nothing saved.
            customer.Save();

            if (HasAnyContactInput(context, "shipping"))
            {
                // For shipping, a new contact is created with AddContact after the first Save and
                // filled from the shipping inputs, with the current ShipToContact as the second
                // argument. It then becomes the customer's ShipToContact.
                Sage.Peachtree.API.Contact shippingContact = customer.AddContact();
                ApplyContact(context, customer.ShipToContact, shippingContact, "shipping");
                customer.ShipToContact = shippingContact;
            }


            // The second Save stores the shipping-contact change. It runs even when no shipping
            // input was supplied.
            customer.Save();

            // The saved customer is returned as a plain object.
            object ret = customer;
            return ret;
        }

        override protected object LoadEntity(Sage.Peachtree.API.Company company)
        {
            // Add operations never load an existing customer, so any path that reaches this method
            // throws.
            throw new NotSupportedException();
        }

        override protected void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
        {

            // An entity that is not a Customer skips every write below, but base.SaveEntity still
            // runs.
            if (entity as Sage.Peachtree.API.Customer != null)
            {
                Sage.Peachtree.API.Customer customer = entity as Sage.Peachtree.API.Customer;

                //Properties
                WriteValue(context, "key", customer.Key.Guid.ToString());

                WriteValue(context, "id", customer.ID);

                WriteValue(context, "name", customer.Name);

                WriteValue(context, "accountnumber", customer.AccountNumber);

                WriteValue(context, "isprospect", customer.IsProspect.ToString());

                WriteValue(context, "isinactive", customer.IsInactive.ToString());

                WriteValue(context, "category", customer.Category);

                WriteValue(context, "email", customer.Email);

                WriteValue(context, "isdeleteallowed", customer.IsDeleteAllowed.ToString());

                WriteValue(context, "issaveallowed", customer.IsSaveAllowed.ToString());

                // The last invoice amount is written with ToString, while the last payment amount
                // goes through WriteDouble after a cast to double. The two amounts therefore pass
                // through different writers.
                WriteValue(context, "lastinvoiceamount", customer.LastInvoiceAmount.ToString());

                WriteDouble(context, "lastpaymentamount", (double)customer.LastPaymentAmount);

                // LastSavedAt is written directly. The nullable dates below are checked first.
                WriteDate(context, "lastsavedat", customer.LastSavedAt);

                WriteValue(context, "openpurchaseordernumber", customer.OpenPurchaseOrderNumber);

                WriteValue(context, "paymentmethod", customer.PaymentMethod);

                WriteInt(context, "pricelevel", customer.PriceLevel);

                WriteValue(context, "replaceinventoryitemidwithpartnumber", customer.ReplaceInventoryItemIDWithPartNumber.ToString());

                WriteValue(context, "replaceinventoryitemidwithupc", customer.ReplaceInventoryItemIDWithUPC.ToString());

                WriteValue(context, "resalenumber", customer.ResaleNumber);

                WriteValue(context, "shipvia", customer.ShipVia);

                WriteValue(context, "useemailtodeliverforms", customer.UseEmailToDeliverForms.ToString());

                WriteValue(context, "websiteurl", customer.WebSiteURL);

                WriteValue(context, "balance", customer.Balance.ToString());

                WriteValue(context, "creditstatus", customer.CreditStatus.ToString());

                // Each nullable date writes an empty string when it has no value, so the output
                // name is present for every customer. The same applies to the three dates that
                // follow.
                if (customer.LastStatementDate != null)
                {
                    WriteDate(context, "laststatementdate", customer.LastStatementDate.Value);
                }
                else
                {
                    WriteValue(context, "laststatementdate", "");
                }

                if (customer.LastPaymentDate != null)
                {
                    WriteDate(context, "lastpaymentdate", customer.LastPaymentDate.Value);
                }
                else
                {
                    WriteValue(context, "lastpaymentdate", "");
                }

                if (customer.LastInvoiceDate != null)
                {
                    WriteDate(context, "lastinvoicedate", customer.LastInvoiceDate.Value);
                }
                else
                {
                    WriteValue(context, "lastinvoicedate", "");
                }

                if (customer.CustomerSince != null)
                {
                    WriteDate(context, "customersince", customer.CustomerSince.Value);
                }
                else
                {
                    WriteValue(context, "customersince", "");
                }

                // Phone numbers are written only when the collection is non-null, using the same
                // empty prefix that ProcessCompany reads with.
                if (customer.PhoneNumbers != null)
                {
                    WritePhoneNumbers(context, customer.PhoneNumbers, "");
                }

                ///contact
                if (customer.BillToContact != null)
                {
                    // Each contact group, and the terms below, is written only when its object is
                    // non-null. Otherwise those outputs are not written at all, unlike the dates
                    // above, which write an empty string.
                    WriteContact(context, customer.BillToContact, "billing");
                }

                ///contact
                if (customer.ShipToContact != null)
                {
                    WriteContact(context, customer.ShipToContact, "shipping");
                }

                ///terms
                if (customer.Terms != null)
                {
                    WritePaymentTerms(context, customer.Terms, "terms");
                }

                // A non-empty reference is loaded from the company so that readable values can be
                // output: the employee's ID and name here, and the account ID and description
                // below. An empty reference writes empty strings for both fields.
                if (!customer.SalesRepresentativeReference.IsEmpty)
                {
                    Sage.Peachtree.API.Employee employee = customer.SalesRepresentativeReference.Load(company);
                    WriteValue(context, "salesrepresentativeid", employee.ID);
                    WriteValue(context, "salesrepresentativename", employee.Name);
                }
                else
                {
                    WriteValue(context, "salesrepresentativeid", "");
                    WriteValue(context, "salesrepresentativename", "");
                }

                if (!customer.UsualSalesAccountReference.IsEmpty)
                {
                    // The usual sales account is resolved with the same Load pattern, giving its
                    // ID and description.
                    Sage.Peachtree.API.Account account = customer.UsualSalesAccountReference.Load(company);
                    WriteValue(context, "usualsalesaccountid", account.ID);
                    WriteValue(context, "usualsalesaccountdescription", account.Description);
                }
                else
                {
                    WriteValue(context, "usualsalesaccountid", "");
                    WriteValue(context, "usualsalesaccountdescription", "");
                }

                if (!customer.CashAccountReference.IsEmpty)
                {
                    // The cash account is resolved the same way, writing empty strings when the
                    // reference is empty.
                    Sage.Peachtree.API.Account account = customer.CashAccountReference.Load(company);
                    WriteValue(context, "cashaccountid", account.ID);
                    WriteValue(context, "cashaccountdescription", account.Description);
                }
                else
                {
                    WriteValue(context, "cashaccountid", "");
                    WriteValue(context, "cashaccountdescription", "");
                }

                // Custom fields are written from the customer's CustomFieldValues, which
                // ProcessCompany filled from the customerfields or customfields input.
                WriteCustomFields(context, customer.CustomFieldValues);



            }

            // The base class's SaveEntity is called after the customer-specific writes, whatever
            // the entity type.
            base.SaveEntity(context, company, entity);
        }

        override protected String GetEntityTypeName()
        {
            String ret = typeof(Sage.Peachtree.API.Customer).Name;
            return ret;
        }

        override protected Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            // Builds an equality filter on Customer.Key against an EntityReference created from
            // the Guid that ParseGuid produces.
            Sage.Peachtree.API.Collections.Generic.FilterExpression ret = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("Customer.Key"), Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.Customer>(ParseGuid(expression.agl.agy))));

            return ret;
        }
    }
}
