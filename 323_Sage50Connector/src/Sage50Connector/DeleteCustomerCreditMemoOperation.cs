/*
 * Deletes Sage 50 customer credit memos selected by key, and reports each memo's key, reference
 * number and customer ID. BuildSchema declares the search-criteria inputs and a required key.
 * ProcessCompany hands load modifiers to the inherited ProcessEntities for CustomerCreditMemo and
 * CustomerCreditMemoList. BuildFilterExpression and BuildKeyFilter turn the key input into a
 * CustomerCreditMemo.Key equality filter. LoadEntity lists memos from the
 * CustomerCreditMemoFactory, and OnBeforeSave calls Delete on a memo before the base step runs.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Sage50Connector
{
	internal class DeleteCustomerCreditMemoOperation : SageOperation, IOperation
	{
		private static string operationName
			= "deletecustomercreditmemo";
		public string BuildSchema()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<rsb:info" + "                                             " + "desc=" + "'" + "Deletes a customercreditmemo  from Sage 50." + "'" + ">");
			builder.Append(namespaceDeclaration);
			builder.Append(requiredInputs);
			builder.Append(SageOperation.SearchCriteriaInputs(false));
			builder.Append("<input name=" + "'" + "key" + "'" + "                                     " + "desc=" + "'" + "The primary key of the customercreditmemo." + "'" + " required=" + "'" + "true" + "'" + "/>");
			builder.Append("<output name=" + "'" + "sage50:key" + "'" + "                             " + "desc=" + "'" + "The primary key of the customercreditmemo." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:referencenumber" + "'" + "                 " + "desc=" + "'" + "The referencenumber that deleted." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:customerid" + "'" + "                      " + "desc=" + "'" + "The reference customer id that in the purchaseorder." + "'" + " />");
			builder.Append("</rsb:info>");
			string schema = builder.ToString();
			return schema;
		}
		public void Run(RequestContext context)
		{
			RunWithEntity(context);
		}
		/// <summary>
		/// All loading and processing goes through ProcessEntities with the modifiers built from
		/// the request. This hook itself returns null.
		/// </summary>
		protected override object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company)
		{
			Sage.Peachtree.API.Collections.Generic.LoadModifiers modifiers = BuildLoadModifiers(context);
			ProcessEntities<Sage.Peachtree.API.CustomerCreditMemo, Sage.Peachtree.API.CustomerCreditMemoList>(context, company, modifiers);
			object result = null;
			return result;
		}
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression(RequestContext context)
		{
			// When there is no key input, the method returns null and no key comparison is built.
			string key = context.GetInput("key");
			if (key != null)
			{
				// Forms Key = <literal> as a ComparisonExpression, then converts it through the
				// shared BuildFilterFromCondition path.
				ComparisonExpression condition = new ComparisonExpression(new FilterOperand("Key", OperandKind.Identifier), "=", new FilterOperand(key, OperandKind.Literal));
				return BuildFilterFromCondition((FilterNode)condition);
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Delete is called before base.OnBeforeSave. Entities of other types are passed to the
		/// base unchanged.
		/// </summary>
		protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			Sage.Peachtree.API.CustomerCreditMemo creditMemo = entity as Sage.Peachtree.API.CustomerCreditMemo;
			if (creditMemo != null)
			{
				creditMemo.Delete();
			}
			base.OnBeforeSave(context, company, entity);
		}
		protected override object LoadEntity(Sage.Peachtree.API.Company company)
		{
			object list = company.Factories.CustomerCreditMemoFactory.List();
			return list;
		}
		/// <summary>
		/// Writes the key as a Guid string and the reference number. base.SaveEntity then runs
		/// whatever the entity's type.
		/// </summary>
		protected override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			Sage.Peachtree.API.CustomerCreditMemo creditMemo = entity as Sage.Peachtree.API.CustomerCreditMemo;
			if (creditMemo != null)
			{
				WriteValue(context, "key", creditMemo.Key.Guid.ToString());
				WriteValue(context, "referencenumber", creditMemo.ReferenceNumber);
				// The customer is loaded only to report its ID. When the memo has no customer
				// reference, the customerid output is not written at all, whereas
				// AddVendorOperation writes an empty string in that case.
				if (!creditMemo.CustomerReference.IsEmpty)
				{
					Sage.Peachtree.API.Customer customer = creditMemo.CustomerReference.Load(company);
					WriteValue(context, "customerid", customer.ID);
				}
			}
			base.SaveEntity(context, company, entity);
		}
		protected override string GetEntityTypeName()
		{
			string typeName = typeof(Sage.Peachtree.API.CustomerCreditMemo).Name;
			return typeName;
		}
		/// <summary>
		/// Uses only the right operand's value. That value is parsed as a Guid and compared against
		/// CustomerCreditMemo.Key through a typed EntityReference.
		/// </summary>
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression condition)
		{
			Sage.Peachtree.API.Collections.Generic.FilterExpression filter = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("CustomerCreditMemo.Key"), Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.CustomerCreditMemo>(ParseGuid(condition.Right.Value))));
			return filter;
		}
	}
}
