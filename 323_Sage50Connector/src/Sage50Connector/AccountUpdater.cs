/*
 * Updates one Sage 50 account from request columns and writes the saved account back as output
 * columns. ProcessAccountRequest hands the request to the inherited RunWithEntity. The overrides
 * here supply the pieces of that inherited flow: the account list to load, a filter built from the
 * 'key' column or from a comparison, the field changes applied in OnBeforeSave, and the output
 * columns written in SaveEntity. BuildAccountSchema describes the same inputs and outputs as an
 * rsb:info string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Sage.Peachtree.API;

namespace Sage50Connector
{
	class AccountUpdater : SageOperation , IOperation
	{
        
        #region Constructors
        public AccountUpdater()
		{
             
		}
        #endregion
        #region CommandTable Definition
        private static string CommandName = "updateaccount";
		#endregion
        #region ICommand Implementation
        /// <summary>
        /// Concatenates the schema string. Only 'key' is marked required. Each output name carries
        /// the sage50: prefix, while the WriteValue calls in SaveEntity use the bare names.
        /// </summary>
        public string BuildAccountSchema()
		{
			StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info ");

            sb.Append("desc='Updates an account in Sage 50'>");

            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
			sb.Append("<input name='key'                                      desc='The primary key of the Account.' required = 'true'/>");
			sb.Append("<input name='id'                                       desc='The id of the account.' />");
			sb.Append("<input name='classification'                           desc='The type of the account.' values='Cash, Receivable, Inventory, ReceivableRetainage, OtherCurrentAsset, FixedAsset, AccumulatedDepreciation, OtherAssets, Payable, PayableRetainage, OtherCurrentLiability, OtherLiability, EquityNoClose, RetainedEarnings, EquityClose, Income, CostSales, Expense'/>");
			sb.Append("<input name='description'                              desc='The description of the account.' />");
			sb.Append("<input name='isinactive'                               desc='Whether the account is inactive.' />");
			sb.Append("<output name='sage50:key'                                  desc='The primary key of the Account.' />");
			sb.Append("<output name='sage50:classification'                                       desc='The type of the account.' />");
			sb.Append("<output name='sage50:description'                                          desc='The description of the account.' />");
			sb.Append("<output name='sage50:id'                                                   desc='The id of the account.' />");
			sb.Append("<output name='sage50:isdeleteallowed'                                      desc='Whether the account is delete allowed.' />");
			sb.Append("<output name='sage50:isinactive'                                           desc='Whether the account is inactive.' />");
			sb.Append("<output name='sage50:issaveallowed'                                        desc='Whether the account is save allowed.' />");
			
            sb.Append("</rsb:info>");
			string rt=sb.ToString();
            return rt;
		}
        public void ProcessAccountRequest(RequestContext table)
		{
			this.RunWithEntity(table);
		}

         /// <summary>
         /// Builds load modifiers from the request and passes them, with the Account and
         /// AccountList types, to the inherited DebugListTable. The null return carries no result.
         /// </summary>
         protected override object ProcessCompany(RequestContext table, Sage.Peachtree.API.Company Company)
        {
         Sage.Peachtree.API.Collections.Generic.LoadModifiers lm= BuildLoadModifiers(table);

		 DebugListTable<Sage.Peachtree.API.Account, Sage.Peachtree.API.AccountList>(table, Company, lm);

         return null;
        }
        /// <summary>
        /// Returns a filter only when the request has a 'key' column value, comparing the Key
        /// column to that value as a string. With no key the method returns null.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression(RequestContext table)
        {          					
			       string wherecolkeytemp=table.GetChoosedTableColumnValue("key");
				   if(wherecolkeytemp!=null)
				   {	
					   ComparisonExpression bc=new ComparisonExpression(new FilterOperand("Key",OperandKind.TableColumnType),"=",new FilterOperand(wherecolkeytemp,OperandKind.StringType));
					   return BuildFilterFromCondition(bc);
				   }				
			return null;
        }

        /// <summary>
        /// Copies each optional input onto the account only when its column is present, so an
        /// absent column leaves that field as loaded. For example, classification 'Expense' and
        /// isinactive 'true' with no description set Classification to Expense and IsInactive to
        /// true, and Description stays unchanged.
        /// </summary>
        protected override void OnBeforeSave(RequestContext table, Sage.Peachtree.API.Company Company, Sage.Peachtree.API.Entity entitycur)
        {
             Sage.Peachtree.API.Account account;
             account = entitycur as Sage.Peachtree.API.Account;
            if (account != null)
            {
				if(table.GetChoosedTableColumnValue("classification")!=null){
					// default(AccountClassification) is passed as the fallback value for the
					// parse.
					account.Classification= 	ParseEnumOrDefault<Sage.Peachtree.API.AccountClassification>(table.GetChoosedTableColumnValue("classification"), default(Sage.Peachtree.API.AccountClassification));
				}
				if(table.GetChoosedTableColumnValue("description")!=null){
					account.Description= 		table.GetChoosedTableColumnValue("description");
				}
				if(table.GetChoosedTableColumnValue("isinactive")!=null){
					// ParseBoolean is given false as its fallback value.
					account.IsInactive= 		ParseBoolean(table.GetChoosedTableColumnValue("isinactive"), false);
				}

				// The account is saved here, before base.OnBeforeSave runs. Entities that are not
				// accounts skip straight to the base call.
				account.Save();

            }

            base.OnBeforeSave(table, Company, entitycur);

        }

       protected override object LoadEntity(Sage.Peachtree.API.Company Company)
        {
            return Company.Factories.AccountFactory.List();
        }

        /// <summary>
        /// Writes the account's fields under the bare output names, turning the key GUID, the
        /// classification enum and the three flags into strings, then hands the entity to
        /// base.SaveEntity.
        /// </summary>
        protected override void SaveEntity(RequestContext table, Sage.Peachtree.API.Company Company,
            Sage.Peachtree.API.Entity entity)
        {
            Sage.Peachtree.API.Account account;
            account = entity as Sage.Peachtree.API.Account;
            if (account != null)
            {
                WriteValue(table, "key", account.Key.Guid.ToString());
				WriteValue(table, "classification", ((Sage.Peachtree.API.AccountClassification)account.Classification).ToString());
				WriteValue(table, "description", ((Sage.Peachtree.API.Account)account).Description);
				WriteValue(table, "id", ((Sage.Peachtree.API.Account)account).ID);
				WriteValue(table, "isdeleteallowed", ((Sage.Peachtree.API.Account)account).IsDeleteAllowed.ToString());
				WriteValue(table, "isinactive", ((Sage.Peachtree.API.Account)account).IsInactive.ToString());
				WriteValue(table, "issaveallowed", ((Sage.Peachtree.API.Account)account).IsSaveAllowed.ToString());

            }
                base.SaveEntity(table, Company, entity);
        }

        protected override string GetEntityTypeName()
        {                
             string stringname=typeof(Sage.Peachtree.API.Account).Name;
            return (stringname);
        }        
        /// <summary>
        /// Filters on Account.Key equal to an entity reference built from the GUID parsed from the
        /// condition's right-hand column text.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression iCondition)
        {
		Sage.Peachtree.API.Collections.Generic.FilterExpression filter = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("Account.Key"),
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.Account>(ParseGuid(iCondition.SelectRightTable.Column))));

		return filter;
        }

        #endregion
    }
}
