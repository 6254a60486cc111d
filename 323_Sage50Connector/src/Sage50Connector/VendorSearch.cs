/*
 * Lists vendors from a Sage 50 company and writes one row of named values per vendor, including
 * account, contact, phone, representative, terms and custom-field data. Execute passes the request
 * to the inherited RunWithCompany, and ProcessCompany builds load modifiers from the request and
 * hands them to ListEntities with the vendor and vendor-list types. LoadEntity supplies the list
 * from the vendor factory, and SaveEntity writes each vendor's fields. Referenced accounts and the
 * purchase representative are loaded through the same Company so their IDs and names can be
 * written. GetDescriptorXml declares the outputs, and its group prefixes must match the prefixes
 * SaveEntity passes to the shared writers.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    class VendorSearch : SageOperation, IOperation
    {
        private static string operationName = "listvendor";

        /// <summary>
        /// Mixes literal output elements with blocks from SageOperation helpers. The mailing,
        /// payments, purchaseorders, shipping and terms prefixes given here are the same strings
        /// SaveEntity passes to WriteContactName and WritePaymentTerms, so a prefix change has to
        /// be made in both methods. Each helper also receives the entity type name from
        /// GetEntityTypeName.
        /// </summary>
        public string GetDescriptorXml()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<rsb:info                                                                    desc='Searches vendor in Sage 50 by customized criteria.'>");
            builder.Append(SageOperation.namespaceDeclaration);
            builder.Append(SageOperation.requiredInputs);
            builder.Append(SageOperation.defaultInputs);

            builder.Append("<output name='sage50:key'                                                    desc='The paimary key of the vendor.' />");
            builder.Append("<output name='sage50:accountnumber'                                          desc='The account number of the vendor.' />");
            builder.Append("<output name='sage50:balance'                                                desc='The balance of the vendor. TBD.' />");
            builder.Append("<output name='sage50:cashaccountid'                                          desc='The cash account id of the vendor. TBD.' />");
            builder.Append("<output name='sage50:cashaccountdescription'                                 desc='The cash account description of the vendor.' />");
            builder.Append("<output name='sage50:category'                                               desc='The category of the vendor. TBD.' />");
            builder.Append("<output name='sage50:email'                                                  desc='The email of the vendor.' />");
            builder.Append("<output name='sage50:expenseaccountid'                                       desc='The expense account id of the vendor. TBD.' />");
            builder.Append("<output name='sage50:expenseaccountdescription'                              desc='The expense account description of the vendor.' />");
            builder.Append("<output name='sage50:form1099type'                                           desc='This property indicates from1099type. TBD.' />");
            builder.Append("<output name='sage50:id'                                                     desc='The id of the vendor.' />");
            builder.Append("<output name='sage50:includepurchaserepresentativeonemailedforms'            desc='This property indicates whether include purchasere presentative on emailed forms. TBD' />");
            builder.Append("<output name='sage50:isdeleteallowed'                                        desc='This property indicates whether the vendor is allowed delete.' />");
            builder.Append("<output name='sage50:isinactive'                                             desc='This property indicates whether the vendor is inactive.' />");
            builder.Append("<output name='sage50:issaveallowed'                                          desc='This property indicates whether the vendor is allowed save. TBD' />");
            builder.Append("<output name='sage50:lastinvoiceamount'                                      desc='The last invoice amount of the vendor.' />");
            builder.Append("<output name='sage50:lastinvoicedate'                                        desc='The last invoice date of the vendor.' />");
            builder.Append("<output name='sage50:lastpaymentamount'                                      desc='The last payment amount of the vendor.' />");
            builder.Append("<output name='sage50:lastpaymentdate'                                        desc='The last payment date of the vendor.' />");
            // The mailing contact block sits between lastpaymentdate and name, matching the point
            // where SaveEntity writes MailToContact.
            builder.Append(SageOperation.ContactNameOutputs("sage50:", "mailing", this.GetEntityTypeName()));
            builder.Append("<output name='sage50:name'                                                   desc='The name of the vendor.' />");
            builder.Append("<output name='sage50:paymentmethod'                                          desc='The payment method of the vendor.' />");
            builder.Append(SageOperation.ContactNameOutputs("sage50:", "payments", this.GetEntityTypeName()));
            // The three phone outputs have no group prefix, matching the empty prefix SaveEntity
            // passes to WritePhoneNumbers.
            builder.Append("<output name='sage50:phonenumber1'                                           desc='The phonenumber1 of the vendor.' />");
            builder.Append("<output name='sage50:phonenumber2'                                           desc='The phonenumber2 of the vendor.' />");
            builder.Append("<output name='sage50:fax1'                                                   desc='The fax1 of the vendor.' />");
            builder.Append(SageOperation.ContactNameOutputs("sage50:", "purchaseorders", this.GetEntityTypeName()));
            builder.Append("<output name='sage50:purchaserepresentativeid'                               desc='The purchase representative id of the vendor.' />");
            builder.Append("<output name='sage50:purchaserepresentativename'                             desc='The purchase representative name of the vendor.' />");
            builder.Append("<output name='sage50:replaceinventoryitemidwithpartnumber'                   desc='This property indicates whether replace inventory itemid with partnumber. TBD' />");
            builder.Append("<output name='sage50:replaceinventoryitemidwithupc'                          desc='This property indicates whether replace inventory itemid withupc. TBD' />");
            builder.Append(SageOperation.ContactNameOutputs("sage50:", "shipping", this.GetEntityTypeName()));
            builder.Append("<output name='sage50:shipvia'                                                desc='The shipping method of the vendor. TBD' />");
            builder.Append("<output name='sage50:taxidnumber'                                            desc='The taxid number of the vendor.' />");
            // The terms block pairs with the WritePaymentTerms call that uses the same terms
            // prefix.
            builder.Append(SageOperation.PaymentTermsOutputs("sage50:", "terms", this.GetEntityTypeName()));
            builder.Append("<output name='sage50:useemailtodeliverforms'                                 desc='This property indicates whether use email to deliver forms. TBD' />");
            builder.Append("<output name='sage50:usingpaymentdefaults'                                   desc='This property indicates whether using payment defaults. TBD' />");
            builder.Append("<output name='sage50:vendorsince'                                            desc='The start date of the vendor. TBD'  />");
            builder.Append("<output name='sage50:websiteurl'                                             desc='The websiteurl of the vendor.' />");
            builder.Append("<output name='sage50:customfields'                                           desc='The customer fields of the vendor.' />");

            builder.Append("</rsb:info>");
            string descriptor = builder.ToString();
            return descriptor;
        }

        public void Execute(RequestContext context)
        {

            this.RunWithCompany(context);

        }
        protected override object ProcessCompany(RequestContext context, Company company)
        {
            // Modifiers built from this request's context are the only input ListEntities gets
            // besides the company.
            LoadModifiers modifiers = this.BuildLoadModifiers(context);
            #region list member using query
            this.ListEntities<Vendor, VendorList>(context, company, modifiers);
            #endregion
            // Returns null in every case; the rows are produced through SaveEntity during listing.
            object result = null;
            return result;
        }

        /// <summary>
        /// Returns the list object made by the vendor factory, typed as object to match the base
        /// signature shared by all entity types.
        /// </summary>
        protected override object LoadEntity(Company company)
        {
            object ret = company.Factories.VendorFactory.List();
            return ret;
        }
        /// <summary>
        /// Writes one vendor's fields in the same order the descriptor lists them. The account
        /// variable is reused for both the cash account and the expense account. Only the cast to
        /// Vendor guards the field block.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Company company, Entity entity)
        {
            Vendor v = entity as Vendor;
            Account account;
            Employee employee;
            if (v != null)
            {
                #region picking out data from Vendor report
                // The key is written as the Guid's string form, which is the same value
                // BuildKeyFilter parses back when filtering by key.
                this.WriteValue(context, "key", v.Key.Guid.ToString());
                this.WriteValue(context, "accountnumber", v.AccountNumber);
                // Balance goes out through ToString and WriteValue, not a decimal writer. The same
                // holds for the last invoice and last payment amounts.
                this.WriteValue(context, "balance", v.Balance.ToString());
                // An empty cash account reference is not loaded. Both cash account fields are
                // written as empty strings instead, so the row still has them.
                if (!(v.CashAccountReference.IsEmpty))
                {
                    account = v.CashAccountReference.Load(company);
                    this.WriteValue(context, "cashaccountid", account.ID);
                    this.WriteValue(context, "cashaccountdescription", account.Description);
                }
                else
                {
                    this.WriteValue(context, "cashaccountid", "");
                    this.WriteValue(context, "cashaccountdescription", "");
                }

                this.WriteValue(context, "category", v.Category);
                this.WriteValue(context, "email", v.Email);
                // The expense account follows the same pattern: load when the reference is set,
                // otherwise two empty strings.
                if (!(v.ExpenseAccountReference.IsEmpty))
                {
                    account = v.ExpenseAccountReference.Load(company);
                    this.WriteValue(context, "expenseaccountid", account.ID);
                    this.WriteValue(context, "expenseaccountdescription", account.Description);
                }
                else
                {
                    this.WriteValue(context, "expenseaccountid", "");
                    this.WriteValue(context, "expenseaccountdescription", "");
                }

                this.WriteValue(context, "form1099type", v.Form1099Type.ToString());
                this.WriteValue(context, "id", v.ID);
                this.WriteValue(context, "includepurchaserepresentativeonemailedforms", v.IncludePurchaseRepresentativeOnEmailedForms.ToString());
                this.WriteValue(context, "isdeleteallowed", v.IsDeleteAllowed.ToString());
                this.WriteValue(context, "isinactive", v.IsInactive.ToString());
                this.WriteValue(context, "issaveallowed", v.IsSaveAllowed.ToString());
                this.WriteValue(context, "lastinvoiceamount", v.LastInvoiceAmount.ToString());
                // LastInvoiceDate is nullable. With no value, an empty string is written, so
                // WriteDate only receives an actual date.
                if (v.LastInvoiceDate.HasValue)
                {
                    this.WriteDate(context, "lastinvoicedate", v.LastInvoiceDate.Value);
                }
                else
                {
                    this.WriteValue(context, "lastinvoicedate", "");
                }

                this.WriteValue(context, "lastpaymentamount", v.LastPaymentAmount.ToString());
                // LastPaymentDate uses the same empty-string fallback as LastInvoiceDate.
                if (v.LastPaymentDate.HasValue)
                {
                    this.WriteDate(context, "lastpaymentdate", v.LastPaymentDate.Value);
                }
                else
                {
                    this.WriteValue(context, "lastpaymentdate", "");
                }


                // When MailToContact is null, nothing is written for the mailing group. The fields
                // the descriptor lists for it are then absent from the row rather than empty.
                // PaymentsContact, PurchaseOrdersContact and ShipmentsContact are handled the same
                // way.
                if (v.MailToContact != null)
                {
                    this.WriteContactName(context, v.MailToContact, "mailing");
                }

                this.WriteValue(context, "name", v.Name);
                this.WriteValue(context, "paymentmethod", v.PaymentMethod);
                if (v.PaymentsContact != null)
                {
                    this.WriteContactName(context, v.PaymentsContact, "payments");
                }

                // PhoneNumbers is written with an empty prefix, so its field names carry no group
                // part. When it is null, the three names the descriptor lists, phonenumber1,
                // phonenumber2 and fax1, are written as empty strings.
                if (v.PhoneNumbers != null)
                {
                    this.WritePhoneNumbers(context, v.PhoneNumbers, "");
                }
                else
                {
                    this.WriteValue(context, "phonenumber1", "");
                    this.WriteValue(context, "phonenumber2", "");
                    this.WriteValue(context, "fax1", "");
                }

                if (v.PurchaseOrdersContact != null)
                {
                    this.WriteContactName(context, v.PurchaseOrdersContact, "purchaseorders");
                }

                // The purchase representative is loaded as an Employee to get its ID and Name. An
                // empty reference gives two empty strings instead.
                if (!(v.PurchaseRepresentativeReference.IsEmpty))
                {
                    employee = v.PurchaseRepresentativeReference.Load(company);
                    this.WriteValue(context, "purchaserepresentativeid", employee.ID);
                    this.WriteValue(context, "purchaserepresentativename", employee.Name);
                }
                else
                {
                    this.WriteValue(context, "purchaserepresentativeid", "");
                    this.WriteValue(context, "purchaserepresentativename", "");
                }

                this.WriteValue(context, "replaceinventoryitemidwithpartnumber", v.ReplaceInventoryItemIDWithPartNumber.ToString());
                this.WriteValue(context, "replaceinventoryitemidwithupc", v.ReplaceInventoryItemIDWithUPC.ToString());
                if (v.ShipmentsContact != null)
                {
                    this.WriteContactName(context, v.ShipmentsContact, "shipping");
                }

                this.WriteValue(context, "shipvia", v.ShipVia);
                this.WriteValue(context, "taxidnumber", v.TaxIDNumber);
                // Terms is passed with no null check, under the terms prefix that
                // PaymentTermsOutputs uses in the descriptor.
                this.WritePaymentTerms(context, v.Terms, "terms");
                this.WriteValue(context, "useemailtodeliverforms", v.UseEmailToDeliverForms.ToString());
                this.WriteValue(context, "usingpaymentdefaults", v.UsingPaymentDefaults.ToString());
                // VendorSince is nullable and falls back to an empty string when it has no value.
                if (v.VendorSince.HasValue)
                {
                    this.WriteDate(context, "vendorsince", v.VendorSince.Value);
                }
                else
                {
                    this.WriteValue(context, "vendorsince", "");
                }

                this.WriteValue(context, "websiteurl", v.WebSiteURL);
                // All custom field values go through WriteCustomFields, while the descriptor
                // declares a single customfields output for them.
                this.WriteCustomFields(context, v.CustomFieldValues);
                #endregion
            }
            // This call sits outside the null check, so the base SaveEntity runs for every entity
            // passed in, including one that did not cast to Vendor.
            base.SaveEntity(context, company, entity);
        }
        protected override string GetEntityTypeName()
        {
            // Takes the name from typeof, which gives Vendor. The descriptor also passes this name
            // to the contact and terms output helpers.
            string name = typeof(Vendor).Name;
            return name;
        }

        protected override FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            // The operand text is parsed by ParseGuid and wrapped in an EntityReference for
            // Vendor. That reference is then compared for equality, as a constant, against the
            // Vendor.Key property.
            return FilterExpression.Equal(FilterExpression.Property("Vendor.Key"), FilterExpression.Constant(EntityReference.Create<Vendor>(this.ParseGuid(expression.Operand.Value))));
        }
    }

}
