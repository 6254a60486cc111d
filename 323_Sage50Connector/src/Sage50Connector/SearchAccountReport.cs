/*
 * Lists Sage 50 accounts and writes one output row per account, with key, classification,
 * description, id, flags and an ending balance. Run takes the base class's company path.
 * ProcessCompany supplies request-derived load modifiers and the Account and AccountList types,
 * LoadEntity supplies the factory list, and SaveEntity turns each account into outputs.
 * BuildKeyFilter lets a key condition match on Account.Key.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
    internal class SearchAccountReport : SageOperation, IOperation
    {
        #region IOperation 成员

        /// <summary>
        /// All inputs come from the shared requiredInputs and defaultInputs fragments. Only the
        /// outputs are specific to accounts, and they must keep the same names that SaveEntity
        /// writes.
        /// </summary>
        public string BuildDescriptor()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info                                                  desc='Searches account in Sage 50 by customized criteria. TBD'>");
            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            sb.Append(defaultInputs);

            sb.Append("<output name='sage50:key'                                  desc='The primary key of the account.' />");
            sb.Append("<output name='sage50:classification'                       desc='The type of the account.' />");
            sb.Append("<output name='sage50:description'                          desc='The description of the account.' />");
            sb.Append("<output name='sage50:id'                                   desc='The id of the account.' />");
            sb.Append("<output name='sage50:isdeleteallowed'                      desc='Whether the account is delete allowed.' />");
            sb.Append("<output name='sage50:isinactive'                           desc='Whether the account is inactive.' />");
            sb.Append("<output name='sage50:issaveallowed'                        desc='Whether the account is save allowed.' />");
            sb.Append("<output name='sage50:endingbalance'                        desc='The ending balance of the account.' />");

            sb.Append("</rsb:info>");

            string info = sb.ToString();
            return info;
        }

        public void Run(RequestContext action)
        {
            this.RunWithCompany(action);
        }
        #endregion
        private static string actionName = "listaccount";

        protected override object ProcessCompany(RequestContext action, Company comp)
        {
            // ProcessCompany returns null, so results reach the caller only through the values
            // written on the RequestContext.
            LoadModifiers cimodifier = this.BuildLoadModifiers(action);
            this.ProcessEntities<Account,AccountList>(action, comp, cimodifier);
            return null;
        }

        protected override object LoadEntity(Company comp)
        {
            // Returned as object; the generic ProcessEntities call above names AccountList as the
            // matching list type.
            return comp.Factories.AccountFactory.List();
        }

        protected override void SaveEntity(RequestContext action, Company comp, Entity e)
        {
            Account customer = e as Account;
            if (customer != null)
            {
                this.WriteValue(action, "key", customer.Key.Guid.ToString());
                // Enum and bool values are written with ToString, so they appear as the member
                // name or as "True" or "False".
                this.WriteValue(action, "classification", customer.Classification.ToString());
                this.WriteValue(action, "description", customer.Description);
                this.WriteValue(action, "id", customer.ID);
                this.WriteValue(action, "isdeleteallowed", customer.IsDeleteAllowed.ToString());
                this.WriteValue(action, "isinactive", customer.IsInactive.ToString());
                this.WriteValue(action, "issaveallowed", customer.IsSaveAllowed.ToString());
                // The hex literals are 31, 23, 59 and 59, giving 31 December at 23:59:59 of the
                // current year by the local clock. The reported balance is therefore always as of
                // the end of this calendar year, not today; a run in March still asks for the
                // December year-end figure.
                DateTime as2 = new DateTime(DateTime.Now.Year, 12, 0x1f, 0x17, 0x3b, 0x3b);
                this.WriteValue(action, "endingbalance", customer.GetEndingBalance(as2).ToString());
            }
            // base.SaveEntity runs for every entity, including ones that are not Account and so
            // had no outputs written here.
            base.SaveEntity(action, comp, e);
        }

        protected override string GetEntityTypeName()
        {
            return typeof(Account).Name;
        }

        protected override FilterExpression BuildKeyFilter(ComparisonExpression condition)
        {
            // condition.Right.Value must parse as a GUID through ParseGuid. It becomes an Account
            // reference that is compared with the Account.Key property.
            FilterExpression expression = FilterExpression.Equal(FilterExpression.Property("Account.Key"),
                    FilterExpression.Constant(EntityReference.Create<Account>(this.ParseGuid(condition.Right.Value))));

            return expression;
        }
    }
}
