/*
 * Adds one account to a Sage 50 company and reports the saved account back. BuildSchema returns
 * the rsb:info markup that lists the accepted inputs and the produced outputs. Execute passes the
 * request to the inherited RunWithEntity. ProcessCompany creates the account, copies the supplied
 * inputs onto it and saves it. SaveEntity writes the account's properties under names that match
 * the schema outputs without the sage50: prefix. BuildKeyFilter matches accounts by their key.
 */
using System;
using System.Text;
using Sage.Peachtree.API;

namespace Sage50Connector
{
    class AddAccountOperation : SageOperation, IOperation
    {
        private static String operationName = "addaccount";

        public String BuildSchema()
        {
            StringBuilder builder = new StringBuilder();
            // The markup opens with rsb:info, then the shared namespaceDeclaration and
            // requiredInputs fragments from the base class, before the account-specific inputs.
            builder.Append("<rsb:info                                              desc='Adds an account in Sage 50'>");
            builder.Append(namespaceDeclaration);
            builder.Append(requiredInputs);
            builder.Append("<input name='id'                                       desc='The id of the account.' required='true' />");
            // These listed values are the AccountClassification member names that ProcessCompany
            // parses.
            builder.Append("<input name='classification'                           desc='The type of the account.' values='Cash, Receivable, Inventory, ReceivableRetainage, OtherCurrentAsset, FixedAsset, AccumulatedDepreciation, OtherAssets, Payable, PayableRetainage, OtherCurrentLiability, OtherLiability, EquityNoClose, RetainedEarnings, EquityClose, Income, CostSales, Expense'/>");
            builder.Append("<input name='description'                              desc='The description of the account.' />");
            builder.Append("<input name='isinactive'                               desc='Whether the account is inactive.' />");

            // Each output here has a WriteValue call in SaveEntity under the same name without the
            // sage50: prefix, so add or rename both together.
            builder.Append("<output name='sage50:key'                                  desc='The primary key of the Account.' />");
            builder.Append("<output name='sage50:classification'                       desc='The type of the account.' />");
            builder.Append("<output name='sage50:description'                          desc='The description of the account.' />");
            builder.Append("<output name='sage50:id'                                   desc='The id of the account.' />");
            builder.Append("<output name='sage50:isdeleteallowed'                      desc='Whether the account is delete allowed.' />");
            builder.Append("<output name='sage50:isinactive'                           desc='Whether the account is inactive.' />");
            builder.Append("<output name='sage50:issaveallowed'                        desc='Whether the account is save allowed.' />");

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
            // The factory returns a new, unsaved account. Each input below is copied only when rc
            // returns non-null for its name, so omitted inputs keep the factory's defaults.
            Sage.Peachtree.API.Account account = company.Factories.AccountFactory.Create();

            if (context.rc("id") != null)
            {
                account.ID = context.rc("id");
            }

            if (context.rc("classification") != null)
            {
                // Cash is passed to ParseEnumOrDefault as the fallback classification.
                account.Classification = ParseEnumOrDefault<AccountClassification>(context.rc("classification"), AccountClassification.Cash);
            }

            if (context.rc("description") != null)
            {
                account.Description = context.rc("description");
            }

            if (context.rc("isinactive") != null)
            {
                // false is passed as the fallback for isinactive.
                account.IsInactive = ParseBoolean(context.rc("isinactive"), false);
            }

            // Save runs once, after every supplied field is set. The saved account is returned as
            // a plain object.
            account.Save();

            object ret = account;
            return ret;
        }

        override protected object LoadEntity(Sage.Peachtree.API.Company company)
        {
            // Add operations never load an existing account, so any path that reaches this method
            // throws.
            throw new NotSupportedException();
        }

        override protected void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
        {

            // An entity that is not an Account skips every write below, but base.SaveEntity still
            // runs.
            if (entity as Sage.Peachtree.API.Account != null)
            {
                Sage.Peachtree.API.Account account = entity as Sage.Peachtree.API.Account;

                //Properties
                WriteValue(context, "key", account.Key.Guid.ToString());

                WriteValue(context, "classification", account.Classification.ToString());

                WriteValue(context, "description", account.Description);

                WriteValue(context, "id", account.ID);

                WriteValue(context, "isdeleteallowed", account.IsDeleteAllowed.ToString());

                WriteValue(context, "isinactive", account.IsInactive.ToString());

                WriteValue(context, "issaveallowed", account.IsSaveAllowed.ToString());

            }

            base.SaveEntity(context, company, entity);
        }

        override protected String GetEntityTypeName()
        {
            String ret = typeof(Sage.Peachtree.API.Account).Name;
            return ret;
        }

        override protected Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression expression)
        {
            // Builds an equality filter on Account.Key against an EntityReference created from the
            // Guid that ParseGuid produces.
            Sage.Peachtree.API.Collections.Generic.FilterExpression ret = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("Account.Key"), Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.Account>(ParseGuid(expression.agl.agy))));

            return ret;
        }
    }
}
