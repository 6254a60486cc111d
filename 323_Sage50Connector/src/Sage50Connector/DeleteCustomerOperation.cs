/*
 * Deletes Sage 50 customers selected by key and reports each customer's key, ID and name.
 * BuildSchema declares the search-criteria inputs and a required key. ProcessCompany passes load
 * modifiers to the inherited ProcessEntities for Customer and CustomerList. BuildFilterExpression
 * turns the key input into a Key = literal comparison, and BuildKeyFilter maps that to a
 * Customer.Key filter. LoadEntity supplies CustomerFactory's list, and OnBeforeSave deletes a
 * customer before the base step runs.
 */
using System;
using System.Text;

namespace Sage50Connector
{
	internal class DeleteCustomerOperation : SageOperation, IOperation
	{
		private static string operationName
			= "deletecustomer";
		public string BuildSchema()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<rsb:info" + "                   " + "desc=" + "'" + "Deletes a customer from Sage 50." + "'" + ">");
			builder.Append(namespaceDeclaration);
			builder.Append(requiredInputs);
			builder.Append(SageOperation.SearchCriteriaInputs(false));
			builder.Append("<input  name=" + "'" + "key" + "'" + "                 " + "desc=" + "'" + "The primary key of the customer." + "'" + " required = " + "'" + "true" + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:key" + "'" + "          " + "desc=" + "'" + "The primary key of the customer." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:id" + "'" + "           " + "desc=" + "'" + "The customer id that deleted." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:name" + "'" + "         " + "desc=" + "'" + "The customer name that deleted." + "'" + " />");
			builder.Append("</rsb:info>");
			string schema = builder.ToString();
			return schema;
		}
		public void Run(RequestContext context)
		{
			RunWithEntity(context);
		}
		/// <summary>
		/// Delegates to ProcessEntities with request-derived load modifiers and returns null.
		/// </summary>
		protected override object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company)
		{
			Sage.Peachtree.API.Collections.Generic.LoadModifiers modifiers = BuildLoadModifiers(context);
			ProcessEntities<Sage.Peachtree.API.Customer, Sage.Peachtree.API.CustomerList>(context, company, modifiers);
			object result = null;
			return result;
		}
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression(RequestContext context)
		{
			// When no key input is present, the method returns null and the key comparison is not
			// built.
			string key = context.GetInput("key");
			if (key != null)
			{
				ComparisonExpression condition = new ComparisonExpression(new FilterOperand("Key", OperandKind.Identifier), "=", new FilterOperand(key, OperandKind.Literal));
				return BuildFilterFromCondition((FilterNode)condition);
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Delete runs before base.OnBeforeSave. Entities that are not Customer reach the base call
		/// untouched.
		/// </summary>
		protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			Sage.Peachtree.API.Customer customer = entity as Sage.Peachtree.API.Customer;
			if (customer != null)
			{
				customer.Delete();
			}
			base.OnBeforeSave(context, company, entity);
		}
		protected override object LoadEntity(Sage.Peachtree.API.Company company)
		{
			object list = company.Factories.CustomerFactory.List();
			return list;
		}
		/// <summary>
		/// Writes the key as a Guid string, plus the ID and name. base.SaveEntity is called for
		/// every entity, whether or not it is a Customer.
		/// </summary>
		protected override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			Sage.Peachtree.API.Customer customer = entity as Sage.Peachtree.API.Customer;
			if (customer != null)
			{
				WriteValue(context, "key", customer.Key.Guid.ToString());
				WriteValue(context, "id", customer.ID);
				WriteValue(context, "name", customer.Name);
			}
			base.SaveEntity(context, company, entity);
		}
		protected override string GetEntityTypeName()
		{
			string typeName = typeof(Sage.Peachtree.API.Customer).Name;
			return typeName;
		}
		/// <summary>
		/// Only the right operand is read. Its value goes through ParseGuid and becomes a Customer
		/// EntityReference, which is compared for equality with the Customer.Key property.
		/// </summary>
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression condition)
		{
			Sage.Peachtree.API.Collections.Generic.FilterExpression filter = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("Customer.Key"), Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.Customer>(ParseGuid(condition.Right.Value))));
			return filter;
		}
	}
}
