/*
 * Lists Sage 50 customer credit memos and writes one output row per memo, reducing linked records
 * to their ids and descriptions. Run takes the base class's company path. ProcessCompany fixes the
 * types to CustomerCreditMemo and CustomerCreditMemoList with request-derived load modifiers,
 * LoadEntity supplies the factory list, and SaveEntity produces the outputs. Each linked account,
 * customer, employee or sales tax code is loaded from the same Company through its reference, so a
 * memo with several links triggers several loads. BuildKeyFilter maps a key condition onto
 * CustomerCreditMemo.Key.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    internal class SearchCustomerCreditMemoReport : SageOperation, IOperation
    {
        #region IOperation 成员

        /// <summary>
        /// The output names declared here are the ones SaveEntity writes, so adding or renaming a
        /// field means changing both places.
        /// </summary>
        public string BuildDescriptor()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                                                     desc='Searches customercreditmemo in Sage 50 by customized criteria. TBD'>");
            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            sb.Append(defaultInputs);

            sb.Append("<output name='sage50:key '                                    desc='The primary key of the customercreditmemo.' />");
            sb.Append("<output name='sage50:accountid'                               desc='The account id of the customercreditmemo.' />");
            sb.Append("<output name='sage50:accountdescription'                      desc='The account description of the customercreditmemo.' />");
            sb.Append("<output name='sage50:amount'                                  desc='The amount of the customercreditmemo.' />");
            sb.Append("<output name='sage50:date'                                    desc='The date of the customercreditmemo.' />");
            sb.Append("<output name='sage50:isposted'                                desc='Whether the customercreditmemo is post.' />");
            sb.Append("<output name='sage50:lastsavedat'                             desc='The last save date of the customercreditmemo.' />");
            sb.Append("<output name='sage50:referencenumber'                         desc='The reference number of the customercreditmemo.' />");
            sb.Append("<output name='sage50:amountdue'                               desc='The amount due of the customercreditmemo.' />");
            sb.Append("<output name='sage50:salesitemcount'                          desc='The count of the salesline in the customercreditmemo.' />");
            sb.Append("<output name='sage50:invoiceitemcount'                        desc='The count of the invoice lineitem in the customercreditmemo.' />");
            sb.Append("<output name='sage50:customernote'                            desc='The customer note of the customercreditmemo.' />");
            sb.Append("<output name='sage50:customerpurchaseordernumber'             desc='The customer purchase order number of the customercreditmemo.' />");
            sb.Append("<output name='sage50:customerid'                              desc='The customer id of the customercreditmemo.' />");
            sb.Append("<output name='sage50:customername'                            desc='The customer name of the customercreditmemo.' />");
            sb.Append("<output name='sage50:datedue'                                 desc='The datedue of the customercreditmemo.' />");
            sb.Append("<output name='sage50:discountamount'                          desc='The discount amount of the customercreditmemo.' />");
            sb.Append("<output name='sage50:freightaccountid'                        desc='The freight account id of the customercreditmemo.' />");
            sb.Append("<output name='sage50:freightamount'                           desc='The freight amount of the customercreditmemo.' />");
            sb.Append("<output name='sage50:internalnote'                            desc='The internal note of the customercreditmemo.' />");
            sb.Append("<output name='sage50:isdeleteallowed'                         desc='Whether the customercreditmemo is delete allowed.' />");
            sb.Append("<output name='sage50:issaveallowed'                           desc='Whether the customercreditmemo is save allowed.' />");
            sb.Append("<output name='sage50:printcustomernoteafterlineitems'         desc='Whether print customer note after lineitems. TBD' />");
            sb.Append("<output name='sage50:returnauthorization'                     desc='The return authorization of the customercreditmemo.' />");
            sb.Append("<output name='sage50:salesrepresentativeid'                   desc='The salesrepresentative id of the customercreditmemo.' />");
            sb.Append("<output name='sage50:salestaxamount'                          desc='The salestax amount of the customercreditmemo.' />");
            sb.Append("<output name='sage50:salestaxcodeid'                          desc='The salestaxcode id of the customercreditmemo.' />");
            sb.Append("<output name='sage50:statementnote'                           desc='The statementnote of the customercreditmemo.' />");
            sb.Append("<output name='sage50:termsdescription'                        desc='The terms description of the customercreditmemo.' />");


            sb.Append("</rsb:info>");

            string info = sb.ToString();
            return info;
        }

        public void Run(RequestContext action)
        {
            this.RunWithCompany(action);
        }
        #endregion
        private static string actionName = "listcustomercreditmemo";

        protected override object ProcessCompany(RequestContext action, Company comp)
        {
            // ProcessCompany returns null, so results reach the caller only through the values
            // written on the RequestContext.
            LoadModifiers cimodifier = this.BuildLoadModifiers(action);
            this.ProcessEntities<CustomerCreditMemo, CustomerCreditMemoList>(action, comp, cimodifier);
            return null;
        }

        protected override object LoadEntity(Company comp)
        {
            // Returned as object; ProcessCompany names CustomerCreditMemoList as the matching list
            // type for ProcessEntities.
            return comp.Factories.CustomerCreditMemoFactory.List();
        }

        protected override void SaveEntity(RequestContext action, Company comp, Entity e)
        {
            // Entities that are not credit memos get no outputs. Because base.SaveEntity sits
            // inside this check, it is also skipped for them, unlike the account and customer
            // operations.
            CustomerCreditMemo customerCreditMemo = e as CustomerCreditMemo;
            if (customerCreditMemo != null)
            {
                this.WriteValue(action, "key", customerCreditMemo.Key.Guid.ToString());

                // IsEmpty is checked before Load, so no lookup runs for an unset link. In that
                // case both fields are written as empty strings, which keeps every declared output
                // present on each row.
                if (!customerCreditMemo.AccountReference.IsEmpty)
                {
                    // Load fetches the linked Account from the same company as the memo.
                    Account act = customerCreditMemo.AccountReference.Load(comp);
                    this.WriteValue(action, "accountid", act.ID);
                    this.WriteValue(action, "accountdescription", act.Description);
                }
                else
                {
                    this.WriteValue(action, "accountid", "");
                    this.WriteValue(action, "accountdescription", "");
                }

                // Amounts and dates go through WriteDecimal and WriteDate, while flags are written
                // with ToString as "True" or "False".
                this.WriteDecimal(action, "amount", customerCreditMemo.Amount);
                this.WriteDate(action, "date", customerCreditMemo.Date);
                this.WriteValue(action, "isposted", customerCreditMemo.IsPosted.ToString());
                this.WriteDate(action, "lastsavedat", customerCreditMemo.LastSavedAt);
                this.WriteValue(action, "referencenumber", customerCreditMemo.ReferenceNumber);

                this.WriteDecimal(action, "amountdue", customerCreditMemo.AmountDue);
                // Only the sizes of ApplyToSalesLines and ApplyToInvoiceLines are reported. For
                // example, a memo applied to two invoice lines and no sales lines gives
                // invoiceitemcount 2 and salesitemcount 0.
                this.WriteInt(action, "salesitemcount", customerCreditMemo.ApplyToSalesLines.Count);
                this.WriteInt(action, "invoiceitemcount", customerCreditMemo.ApplyToInvoiceLines.Count);

                this.WriteValue(action, "customernote", customerCreditMemo.CustomerNote);
                this.WriteValue(action, "customerpurchaseordernumber", customerCreditMemo.CustomerPurchaseOrderNumber);


                if (!customerCreditMemo.CustomerReference.IsEmpty)
                {
                    Customer cst = customerCreditMemo.CustomerReference.Load(comp);
                    this.WriteValue(action, "customerid", cst.ID);
                    this.WriteValue(action, "customername", cst.Name);
                }
                else
                {
                    this.WriteValue(action, "customerid", "");
                    this.WriteValue(action, "customername", "");
                }

                // DateDue is nullable. With no value it is written as an empty string instead of
                // being passed to WriteDate.
                if (customerCreditMemo.DateDue.HasValue)
                {
                    this.WriteDate(action, "datedue", customerCreditMemo.DateDue.Value);
                }
                else
                {
                    this.WriteValue(action, "datedue", "");
                }

                this.WriteDecimal(action, "discountamount", customerCreditMemo.DiscountAmount);

                if (!customerCreditMemo.FreightAccountReference.IsEmpty)
                {
                    // Only the freight account's id is output, so the loaded Account is used
                    // inline and not kept.
                    this.WriteValue(action, "freightaccountid", customerCreditMemo.FreightAccountReference.Load(comp).ID);
                }
                else
                {
                    this.WriteValue(action, "freightaccountid","");
                }
                this.WriteDecimal(action, "freightamount", customerCreditMemo.FreightAmount);
                this.WriteValue(action, "internalnote", customerCreditMemo.InternalNote);

                this.WriteValue(action, "isdeleteallowed", customerCreditMemo.IsDeleteAllowed.ToString());
                this.WriteValue(action, "issaveallowed", customerCreditMemo.IsSaveAllowed.ToString());

                this.WriteValue(action, "printcustomernoteafterlineitems", customerCreditMemo.PrintCustomerNoteAfterLineItems.ToString());
                this.WriteValue(action, "returnauthorization", customerCreditMemo.ReturnAuthorization);

                // The sales representative is an Employee, and only its id is written here; the
                // customer report also writes the name.
                if (!customerCreditMemo.SalesRepresentativeReference.IsEmpty)
                {
                    Employee emp = customerCreditMemo.SalesRepresentativeReference.Load(comp);
                    this.WriteValue(action, "salesrepresentativeid",emp.ID);
                }
                else
                {
                    this.WriteValue(action, "salesrepresentativeid", "");
                }

                this.WriteDecimal(action, "salestaxamount", customerCreditMemo.SalesTaxAmount);

                if (!customerCreditMemo.SalesTaxCodeReference.IsEmpty)
                {
                    // Only the sales tax code's id is taken from the loaded record; an empty
                    // reference writes "" instead.
                    this.WriteValue(action, "salestaxcodeid", customerCreditMemo.SalesTaxCodeReference.Load(comp).ID);
                }
                else
                {
                    this.WriteValue(action, "salestaxcodeid", "");
                }
                this.WriteValue(action, "statementnote", customerCreditMemo.StatementNote);
                this.WriteValue(action, "termsdescription", customerCreditMemo.TermsDescription);

                // This runs only after every field above has been written, so the base class sees
                // the full row for this memo.
                base.SaveEntity(action, comp, e);
            }
        }

        protected override string GetEntityTypeName()
        {
            // typeof(...).Name gives the simple type name, "CustomerCreditMemo", without a
            // namespace.
            return typeof(CustomerCreditMemo).Name;
        }

        protected override FilterExpression BuildKeyFilter(ComparisonExpression condition)
        {
            // condition.Right.Value must parse as a GUID through ParseGuid. It is wrapped in a
            // CustomerCreditMemo reference and compared with CustomerCreditMemo.Key.
            FilterExpression expression = FilterExpression.Equal(FilterExpression.Property("CustomerCreditMemo.Key"),
                    FilterExpression.Constant(EntityReference.Create<CustomerCreditMemo>(this.ParseGuid(condition.Right.Value))));

            return expression;
        }
    }
}
