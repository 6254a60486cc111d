/*
 * Lists Sage 50 customers and writes one output row per customer. Each row covers identity, flags,
 * dates, amounts, phone numbers, billing and shipping contacts, payment terms, the linked employee
 * and accounts, and custom fields. Run takes the base class's company path: ProcessCompany fixes
 * the types to Customer and CustomerList, LoadEntity supplies the factory list, and SaveEntity
 * writes each customer's outputs through the shared Write helpers. The descriptor and SaveEntity
 * must agree on output names, and both build the contact and terms sections from the same prefixes
 * "shipping", "billing" and "terms". BuildKeyFilter maps a key condition to Customer.Key.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    internal class SearchCustomerReport : SageOperation, IOperation
    {
        #region IOperation 成员

        /// <summary>
        /// Most outputs are listed literally. The contact and payment-term blocks come from
        /// ContactOutputs and PaymentTermsOutputs, called with the "sage50:" namespace, a section
        /// prefix and the entity type name "Customer" from GetEntityTypeName.
        /// </summary>
        public string BuildDescriptor()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                                                     desc='Searches customers in Sage 50 by customized criteria. TBD'>");
            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            sb.Append(defaultInputs);

            sb.Append("<output name='sage50:key'                                     desc='The primary key of the customer.' />");
            sb.Append("<output name='sage50:id'                                      desc='The id of the customer.' />");
            sb.Append("<output name='sage50:name'                                    desc='The name of the customer.' />");
            sb.Append("<output name='sage50:accountnumber'                           desc='The account number of the customer.' />");
            sb.Append("<output name='sage50:isprospect'                              desc='This property indicates whether the customer is prospective.' />");
            sb.Append("<output name='sage50:isinactive'                              desc='This property indicates whether the customer is inactive.' />");
            sb.Append("<output name='sage50:category'                                desc='The type of the customer.' />");
            sb.Append("<output name='sage50:customersince'                           desc='The date of the customer start. TBD.' />");
            sb.Append("<output name='sage50:email'                                   desc='The email address of the customer.' />");
            sb.Append("<output name='sage50:isdeleteallowed'                         desc='This property indicates whether the customer could be delete.' />");
            sb.Append("<output name='sage50:issaveallowed'                           desc='This property indicates whether the customer could be save.' />");
            sb.Append("<output name='sage50:lastinvoicedate'                         desc='The last invoice date of the customer.' />");
            sb.Append("<output name='sage50:lastinvoiceamount'                       desc='The last invoice amount of the customer.' />");
            sb.Append("<output name='sage50:lastpaymentamount'                       desc='The last payment amount of the customer.' />");
            sb.Append("<output name='sage50:lastpaymentdate'                         desc='The last payment date of the customer.' />");
            sb.Append("<output name='sage50:lastsavedat'                             desc='The last saved date of the customer.' />");
            sb.Append("<output name='sage50:laststatementdate'                       desc='The last save statement date of the customer.' />");
            sb.Append("<output name='sage50:openpurchaseordernumber'                 desc='The open purchase order number of the customer. TBD' />");
            sb.Append("<output name='sage50:paymentmethod'                           desc='The payment method of the customer.' />");
            sb.Append("<output name='sage50:phonenumber1'                            desc='The phonenumber1 of the customer.' />");
            sb.Append("<output name='sage50:phonenumber2'                            desc='The phonenumber2 of the customer.' />");
            sb.Append("<output name='sage50:fax1'                                    desc='The fax1 of the customer.' />");
            sb.Append("<output name='sage50:pricelevel'                              desc='The pricelevel of the customer.' />");
            sb.Append("<output name='sage50:replaceinventoryitemidwithpartnumber'    desc='This property indicates whether replace inventory itemid with partnumber. TBD' />");
            sb.Append("<output name='sage50:replaceinventoryitemidwithupc'           desc='This property indicates whether replace inventory itemid with upc. TBD' />");
            sb.Append("<output name='sage50:resalenumber'                            desc='The resale number of the Customer, if he/she has one. TBD' />");
            sb.Append("<output name='sage50:shipvia'                                 desc='The shipping method of the customer. TBD' />");
            // The "shipping" prefix must equal the one SaveEntity passes to WriteContact for
            // ShipToContact, or the declared and written field names drift apart.
            sb.Append(ContactOutputs("sage50:", "shipping", this.GetEntityTypeName()));
            sb.Append("<output name='sage50:shippingphonenumber1'                    desc='The phone number1 in shipping contact of the customer.' />");
            sb.Append("<output name='sage50:shippingphonenumber2'                    desc='The phone number2 in shipping contact of the customer.' />");
            sb.Append("<output name='sage50:shippingfax1'                            desc='The fax1 in shipping contact of the customer.' />");
            // The "terms" prefix pairs with the WritePaymentTerms call in SaveEntity, which uses
            // the same string.
            sb.Append(PaymentTermsOutputs("sage50:", "terms", this.GetEntityTypeName()));
            sb.Append("<output name='sage50:useemailtodeliverforms'                  desc='This property indicates whether use email to deliver forms.' />");
            sb.Append("<output name='sage50:websiteurl'                              desc='The website urls of the customer.' />");
            // The "billing" prefix pairs with the WriteContact call for BillToContact, which uses
            // the same string.
            sb.Append(ContactOutputs("sage50:", "billing", this.GetEntityTypeName()));
            sb.Append("<output name='sage50:billingphonenumber1'                     desc='The phonenumber1 in billing contact of the customer.' />");
            sb.Append("<output name='sage50:billingphonenumber2'                     desc='The phonenumber2 in billing contact of the customer.' />");
            sb.Append("<output name='sage50:billingfax1'                             desc='The faxnumber in billing contact of the customer.' />");
            sb.Append("<output name='sage50:balance'                                 desc='The balance owned by this customer. TBD.' />");
            sb.Append("<output name='sage50:creditstatus'                            desc='The credit status of the customer. TBD' />");
            sb.Append("<output name='sage50:cashaccountid'                           desc='The cash account ID of the customer. TBD' />");
            sb.Append("<output name='sage50:cashaccountdescription'                  desc='The cash account description of the customer.' />");
            sb.Append("<output name='sage50:salesrepresentativeid'                   desc='The sales representative id of the customer.' />");
            sb.Append("<output name='sage50:salesrepresentativename'                 desc='The sales representative name of the customer.' />");
            sb.Append("<output name='sage50:usualsalesaccountid'                     desc='The usual sales accout id of the customer. TBD' />");
            sb.Append("<output name='sage50:usualsalesaccountdescription'            desc='The usual sales accout description of the customer.' />");
            sb.Append("<output name='sage50:customfields'                            desc='The customer fields of the customer.' />");


            sb.Append("</rsb:info>");

            string info = sb.ToString();
            return info;
        }

        public void Run(RequestContext action)
        {
            this.RunWithCompany(action);
        }
        #endregion
        private static string actionName = "listcustomer";

        protected override object ProcessCompany(RequestContext action, Company comp)
        {
            // ProcessCompany returns null, so results reach the caller only through the values
            // written on the RequestContext.
            LoadModifiers cimodifier = this.BuildLoadModifiers(action);
            this.ProcessEntities<Customer, CustomerList>(action, comp, cimodifier);
            return null;
        }

        protected override object LoadEntity(Company comp)
        {
            // Returned as object; ProcessCompany names CustomerList as the matching list type for
            // ProcessEntities.
            return comp.Factories.CustomerFactory.List();
        }

        protected override void SaveEntity(RequestContext action, Company comp, Entity e)
        {
            // Entities that are not a Customer get no outputs but still reach base.SaveEntity at
            // the end.
            Customer customer = e as Customer;
            if (customer != null)
            {
                this.WriteValue(action, "key", customer.Key.Guid.ToString());
                this.WriteValue(action, "id", customer.ID);
                this.WriteValue(action, "name", customer.Name);
                this.WriteValue(action, "accountnumber", customer.AccountNumber);

                this.WriteValue(action, "isprospect", customer.IsProspect.ToString());
                this.WriteValue(action, "isinactive", customer.IsInactive.ToString());
                this.WriteValue(action, "category", customer.Category);
                this.WriteValue(action, "email", customer.Email);

                this.WriteValue(action, "isdeleteallowed", customer.IsDeleteAllowed.ToString());
                this.WriteValue(action, "issaveallowed", customer.IsSaveAllowed.ToString());

                // LastInvoiceAmount is written with ToString, while LastPaymentAmount goes through
                // WriteDecimal, so the two amounts may be formatted differently.
                this.WriteValue(action, "lastinvoiceamount", customer.LastInvoiceAmount.ToString());
                this.WriteDecimal(action, "lastpaymentamount", customer.LastPaymentAmount);
                this.WriteDate(action, "lastsavedat", customer.LastSavedAt);

                this.WriteValue(action, "openpurchaseordernumber", customer.OpenPurchaseOrderNumber);
                this.WriteValue(action, "paymentmethod", customer.PaymentMethod);
                // PriceLevel goes through WriteInt rather than ToString.
                this.WriteInt(action, "pricelevel", customer.PriceLevel);
                this.WriteValue(action, "replaceinventoryitemidwithpartnumber", customer.ReplaceInventoryItemIDWithPartNumber.ToString());
                this.WriteValue(action, "replaceinventoryitemidwithupc", customer.ReplaceInventoryItemIDWithUPC.ToString());

                this.WriteValue(action, "resalenumber", customer.ResaleNumber);

                this.WriteValue(action, "shipvia", customer.ShipVia);

                this.WriteValue(action, "useemailtodeliverforms", customer.UseEmailToDeliverForms.ToString());
                this.WriteValue(action, "websiteurl", customer.WebSiteURL);

                // Balance and CreditStatus are written with ToString, so CreditStatus appears by
                // its member name.
                this.WriteValue(action, "balance", customer.Balance.ToString());
                this.WriteValue(action, "creditstatus", customer.CreditStatus.ToString());

                // Each nullable date writes an empty string when it has no value, so the output is
                // still present. A customer who has never paid gets lastpaymentdate "", while a
                // set LastStatementDate goes through WriteDate.
                if (customer.LastStatementDate.HasValue)
                {
                    this.WriteDate(action, "laststatementdate", customer.LastStatementDate.Value);
                }
                else
                {
                    this.WriteValue(action, "laststatementdate", "");
                }

                if (customer.LastPaymentDate.HasValue)
                {
                    this.WriteDate(action, "lastpaymentdate", customer.LastPaymentDate.Value);
                }
                else
                {
                    this.WriteValue(action, "lastpaymentdate", "");
                }

                if (customer.LastInvoiceDate.HasValue)
                {
                    this.WriteDate(action, "lastinvoicedate", customer.LastInvoiceDate.Value);
                }
                else
                {
                    this.WriteValue(action, "lastinvoicedate", "");
                }

                if (customer.CustomerSince.HasValue)
                {
                    this.WriteDate(action, "customersince", customer.CustomerSince.Value);
                }
                else
                {
                    this.WriteValue(action, "customersince", "");
                }

                // Phone numbers, contacts and terms are written only when non-null. Unlike the
                // dates and references, the null case writes nothing, so those outputs are missing
                // from the row rather than empty.
                if (customer.PhoneNumbers != null)
                {
                    // An empty prefix is passed here, whereas the contacts below use "billing" and
                    // "shipping".
                    this.WritePhoneNumbers(action, customer.PhoneNumbers, "");
                }

                if (customer.BillToContact != null)
                {
                    this.WriteContact(action, customer.BillToContact, "billing");
                }

                if (customer.ShipToContact != null)
                {
                    this.WriteContact(action, customer.ShipToContact, "shipping");
                }

                if (customer.Terms != null)
                {
                    this.WritePaymentTerms(action, customer.Terms, "terms");
                }



                // Each reference is checked with IsEmpty before Load(comp), and an empty link
                // writes "" for both of its fields. With all three links set, a customer costs
                // three extra loads.
                if (!customer.SalesRepresentativeReference.IsEmpty)
                {
                    Employee emp = customer.SalesRepresentativeReference.Load(comp);
                    this.WriteValue(action, "salesrepresentativeid",emp.ID);
                    this.WriteValue(action, "salesrepresentativename", emp.Name);
                }
                else
                {
                    this.WriteValue(action, "salesrepresentativeid","");
                    this.WriteValue(action, "salesrepresentativename","");
                }

                if (!customer.UsualSalesAccountReference.IsEmpty)
                {
                    Account act = customer.UsualSalesAccountReference.Load(comp);
                    this.WriteValue(action, "usualsalesaccountid", act.ID);
                    this.WriteValue(action, "usualsalesaccountdescription", act.Description);
                }
                else
                {
                    this.WriteValue(action, "usualsalesaccountid", "");
                    this.WriteValue(action, "usualsalesaccountdescription", "");
                }

                if (!customer.CashAccountReference.IsEmpty)
                {
                    // act here is a separate variable in its own block and holds the cash account,
                    // not the usual sales account loaded above.
                    Account act = customer.CashAccountReference.Load(comp);
                    this.WriteValue(action, "cashaccountid", act.ID);
                    this.WriteValue(action, "cashaccountdescription", act.Description);
                }
                else
                {
                    this.WriteValue(action, "cashaccountid", "");
                    this.WriteValue(action, "cashaccountdescription", "");
                }

                // Custom field values are written last, after all fixed fields.
                this.WriteCustomFields(action, customer.CustomFieldValues);
            }
            base.SaveEntity(action, comp, e);
        }

        protected override string GetEntityTypeName()
        {
            // typeof(...).Name gives "Customer". The descriptor also passes this name to
            // ContactOutputs and PaymentTermsOutputs.
            return typeof(Customer).Name;
        }

        protected override FilterExpression BuildKeyFilter(ComparisonExpression condition)
        {
            // condition.Right.Value must parse as a GUID through ParseGuid. It becomes a Customer
            // reference that is compared with the Customer.Key property.
            FilterExpression expression = FilterExpression.Equal(FilterExpression.Property("Customer.Key"),
                    FilterExpression.Constant(EntityReference.Create<Customer>(this.ParseGuid(condition.Right.Value))));

            return expression;
        }
    }
}
