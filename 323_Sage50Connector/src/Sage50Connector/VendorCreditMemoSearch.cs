/*
 * Lists vendor credit memos from a Sage 50 company and writes one row of named values per memo.
 * Execute passes the request to the inherited RunWithCompany, and the ProcessCompany override
 * takes an open Company, builds load modifiers from the request and hands them to ListEntities
 * with the memo and memo-list types. LoadEntity supplies the list from the company's factory, and
 * SaveEntity turns each memo into output values. BuildKeyFilter turns a key comparison into a
 * filter on the memo key, and GetDescriptorXml advertises the same field names that SaveEntity
 * writes.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    class VendorCreditMemoSearch : SageOperation, IOperation
    {
        private static readonly String operationName = "listvendorcreditmemo";
        /// <summary>
        /// Builds the rsb:info descriptor: first the shared namespace and input blocks from
        /// SageOperation, then one output element per field. Each output name is a SaveEntity key
        /// with the sage50: prefix, for example sage50:amountdue for the amountdue value, so
        /// renaming a field means changing it in both places.
        /// </summary>
        public string GetDescriptorXml()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("<rsb:info                                                                desc='Searches vendorcreditmemo in Sage 50 by customized criteria.'>");
            builder.Append(SageOperation.namespaceDeclaration);
            builder.Append(SageOperation.requiredInputs);
            builder.Append(SageOperation.defaultInputs);

            builder.Append("<output name='sage50:key'                                                desc='The primary key of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:accountid'                                          desc='The account id of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:accountdescription'                                 desc='The accountdescription of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:amount'                                             desc='The amount of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:date'                                               desc='The date of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:isposted'                                           desc='Whether the credit is posted of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:lastsavedat'                                        desc='The last save date of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:referencenumber'                                    desc='The reference number of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:amountdue'                                          desc='The amountdue of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:invoiceitemcount'                                   desc='The count of the invoice lineitem in the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:purchaseitemcount'                                  desc='The count of the purchase lineitem in the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:datedue'                                            desc='The datedue of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:discountamount'                                     desc='The discountamount of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:discountdate'                                       desc='The discountdate of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:internalnote'                                       desc='The internalnote of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:printvendornoteafterlineitems'                      desc='Whether print vendornote after line items in the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:returnauthorization'                                desc='The returnauthorization of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:termsdescription'                                   desc='The termsdescription of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:vendorid'                                           desc='The vendor id of the vendorcreditmemo.' />");
            builder.Append("<output name='sage50:vendorname'                                         desc='The vendor name of the vendorcreditmemo.' />");

            builder.Append("</rsb:info>");
            string descriptor = builder.ToString();
            return descriptor;
        }

        public void Execute(RequestContext context)
        {

            this.RunWithCompany(context);

        }
        /// <summary>
        /// The listing is driven entirely by ListEntities with the modifiers built from this
        /// request, and the method returns null in every case.
        /// </summary>
        protected override object ProcessCompany(RequestContext context, Company company)
        {
            LoadModifiers modifiers = this.BuildLoadModifiers(context);
            #region list member using query
            this.ListEntities<VendorCreditMemo, VendorCreditMemoList>(context, company, modifiers);
            #endregion
            object result = null;
            return result;
        }

        /// <summary>
        /// Returns the list object made by the memo factory, typed as object to match the base
        /// signature shared by all entity types.
        /// </summary>
        protected override object LoadEntity(Company company)
        {
            object ret = company.Factories.VendorCreditMemoFactory.List();
            return ret;
        }


        /// <summary>
        /// Writes one memo's fields in the same order the descriptor lists them. When the entity
        /// does not cast to VendorCreditMemo, nothing is written and the base SaveEntity is not
        /// reached either.
        /// </summary>
        protected override void SaveEntity(RequestContext context, Company company, Entity entity)
        {
            VendorCreditMemo v = entity as VendorCreditMemo;
            Account account;
            Vendor vendor;
            if (v != null)
            {
                #region picking out data from VendorCreditMemo report
                this.WriteValue(context, "key", v.Key.Guid.ToString());
                // An empty account reference is not loaded. Both account fields are written as
                // empty strings instead, so the row still carries them.
                if (!(v.AccountReference.IsEmpty))
                {
                    // Load resolves the reference against this company to reach the account's ID
                    // and Description.
                    account = v.AccountReference.Load(company);
                    this.WriteValue(context, "accountid", account.ID);
                    this.WriteValue(context, "accountdescription", account.Description);
                }
                else
                {
                    this.WriteValue(context, "accountid", "");
                    this.WriteValue(context, "accountdescription", "");
                }

                this.WriteDecimal(context, "amount", v.Amount);
                this.WriteDate(context, "date", v.Date);
                this.WriteValue(context, "isposted", v.IsPosted.ToString());
                this.WriteDate(context, "lastsavedat", v.LastSavedAt);
                this.WriteValue(context, "referencenumber", v.ReferenceNumber);
                this.WriteDecimal(context, "amountdue", v.AmountDue);
                // Only the counts of the apply-to lines are written, not the lines themselves. For
                // example, a memo applied to two invoice lines and no purchase lines gives
                // invoiceitemcount 2 and purchaseitemcount 0.
                this.WriteInt(context, "invoiceitemcount", v.ApplyToInvoiceLines.Count);
                this.WriteInt(context, "purchaseitemcount", v.ApplyToPurchasesLines.Count);
                // DateDue is nullable. A missing due date becomes an empty string, so WriteDate is
                // only ever given an actual value.
                if (v.DateDue.HasValue)
                {
                    this.WriteDate(context, "datedue", v.DateDue.Value);
                }
                else
                {
                    this.WriteValue(context, "datedue", "");
                }

                this.WriteDecimal(context, "discountamount", v.DiscountAmount);
                // The discount date follows the same pattern as the due date, with an empty string
                // when it has no value.
                if (v.DiscountDate.HasValue)
                {
                    this.WriteDate(context, "discountdate", v.DiscountDate.Value);
                }
                else
                {
                    this.WriteValue(context, "discountdate", "");
                }

                this.WriteValue(context, "internalnote", v.InternalNote);
                this.WriteValue(context, "printvendornoteafterlineitems", v.PrintVendorNoteAfterLineItems.ToString());
                this.WriteValue(context, "returnauthorization", v.ReturnAuthorization);
                this.WriteValue(context, "termsdescription", v.TermsDescription);

                // Vendor ID and name come from loading the vendor reference. An empty reference
                // gives two empty strings rather than a load.
                if (!(v.VendorReference.IsEmpty))
                {
                    vendor = v.VendorReference.Load(company);
                    this.WriteValue(context, "vendorid", vendor.ID);
                    this.WriteValue(context, "vendorname", vendor.Name);
                }
                else
                {
                    this.WriteValue(context, "vendorid", "");
                    this.WriteValue(context, "vendorname", "");
                }

                #endregion 
                // Runs after all fields are written, and only for entities that cast to
                // VendorCreditMemo.
                base.SaveEntity(context, company, entity);
            }
        }
        protected override string GetEntityTypeName()
        {
            // Takes the name from typeof, which gives VendorCreditMemo, rather than from a literal
            // string.
            string name = typeof(VendorCreditMemo).Name;
            return name;
        }

        /// <summary>
        /// The operand text is parsed by ParseGuid and wrapped in an EntityReference for
        /// VendorCreditMemo. That reference is then compared for equality, as a constant, against
        /// the VendorCreditMemo.Key property.
        /// </summary>
        protected override FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            return FilterExpression.Equal(FilterExpression.Property("VendorCreditMemo.Key"), FilterExpression.Constant(EntityReference.Create<VendorCreditMemo>(this.ParseGuid(expression.Operand.Value))));
        }

    }

}
