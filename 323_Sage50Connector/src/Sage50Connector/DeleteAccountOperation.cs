/*
 * Deletes Sage 50 accounts selected by key and reports the key, classification, description and ID
 * of each account it is given. BuildSchema declares the shared search-criteria inputs plus a
 * required key. ProcessCompany builds load modifiers and passes them to the inherited
 * ProcessEntities for Account and AccountList. BuildFilterExpression turns the key input into a
 * Key = literal comparison, and BuildKeyFilter maps that to an Account.Key filter. LoadEntity
 * returns the company's account list, and OnBeforeSave calls Delete on an account before the base
 * step runs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Sage50Connector
{
	internal class DeleteAccountOperation : SageOperation, IOperation
	{
		private static string operationName
			= "deleteaccount";
		public string BuildSchema()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<rsb:info" + "                                                 " + "desc=" + "'" + "Deletes a account from Sage 50." + "'" + ">");
			builder.Append(namespaceDeclaration);
			builder.Append(requiredInputs);
			builder.Append(SageOperation.SearchCriteriaInputs(false));
			builder.Append("<input  name=" + "'" + "key" + "'" + "                                         " + "desc=" + "'" + "The primary key of the Account." + "'" + " required = " + "'" + "true" + "'" + "/>");
			builder.Append("<output name=" + "'" + "sage50:key" + "'" + "                                  " + "desc=" + "'" + "The primary key of the Account." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:classification" + "'" + "                       " + "desc=" + "'" + "The type of the account." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:description" + "'" + "                          " + "desc=" + "'" + "The description of the account." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:id" + "'" + "                                   " + "desc=" + "'" + "The id of the account." + "'" + " />");
			builder.Append("</rsb:info>");
			string schema = builder.ToString();
			return schema;
		}
		public void Run(RequestContext context)
		{
			RunWithEntity(context);
		}
		/// <summary>
		/// The work happens inside ProcessEntities, driven by the load modifiers. This hook returns
		/// null, so no entity object is passed back from here.
		/// </summary>
		protected override object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company)
		{
			Sage.Peachtree.API.Collections.Generic.LoadModifiers modifiers = BuildLoadModifiers(context);
			ProcessEntities<Sage.Peachtree.API.Account, Sage.Peachtree.API.AccountList>(context, company, modifiers);
			object result = null;
			return result;
		}
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression(RequestContext context)
		{
			// The input is read as "Key". When no such input exists, the method returns null and
			// produces no key filter.
			string key = context.GetInput("Key");
			if (key != null)
			{
				// Builds the comparison Key = <literal>, which has the same shape as a parsed
				// search condition. BuildFilterFromCondition then turns it into a Sage filter.
				ComparisonExpression condition = new ComparisonExpression(new FilterOperand("Key", OperandKind.Identifier), "=", new FilterOperand(key, OperandKind.Literal));
				return BuildFilterFromCondition((FilterNode)condition);
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Delete is called on the account before base.OnBeforeSave runs. An entity that is not an
		/// Account passes through to the base method unchanged.
		/// </summary>
		protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			Sage.Peachtree.API.Account account = entity as Sage.Peachtree.API.Account;
			if (account != null)
			{
				account.Delete();
			}
			base.OnBeforeSave(context, company, entity);
		}
		protected override object LoadEntity(Sage.Peachtree.API.Company company)
		{
			object list = company.Factories.AccountFactory.List();
			return list;
		}
		/// <summary>
		/// Writes the account's key, classification, description and ID. Unlike AddVendorOperation,
		/// base.SaveEntity is called even when the entity is not an Account.
		/// </summary>
		protected override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			Sage.Peachtree.API.Account account = entity as Sage.Peachtree.API.Account;
			if (account != null)
			{
				WriteValue(context, "key", account.Key.Guid.ToString());
				WriteValue(context, "classification", account.Classification.ToString());
				WriteValue(context, "description", account.Description);
				WriteValue(context, "id", account.ID);
			}
			base.SaveEntity(context, company, entity);
		}
		protected override string GetEntityTypeName()
		{
			string typeName = typeof(Sage.Peachtree.API.Account).Name;
			return typeName;
		}
		/// <summary>
		/// Parses the right operand as a Guid and compares Account.Key against an Account reference
		/// built from it. The left operand and the operator are ignored.
		/// </summary>
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression condition)
		{
			Sage.Peachtree.API.Collections.Generic.FilterExpression filter = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("Account.Key"), Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.Account>(ParseGuid(condition.Right.Value))));
			return filter;
		}
	}
}
