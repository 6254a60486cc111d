/*
 * Turns an incoming request into a Sage table operation. SageOperationRegistry maps six operation
 * keys to the runtime-check, select, insert, update, delete and list-accounts classes. Each of the
 * four data classes first calls SageOperationBase.Initialize, which fills Parameters from the
 * request, copies the connection defaults and reads the table name from "operation". The matching
 * Create*Query factory then builds a concrete IOperation for that table, and center.e receives it
 * together with Parameters and the calling object. The list-accounts class skips Initialize and
 * hands SearchAccountReport straight to rD.
 */
using System;
using Sage.Peachtree.API;

namespace Sage50Connector
{
	internal class SageOperationBase
	{
		protected internal RequestContext Context;
		protected internal ItemRowCollection Parameters;
		protected internal xG LanguageService;
		protected internal ItemRowCollection Connection;
		protected internal ItemRowCollection Query;
		protected internal string Operation;

		/// <summary>
		/// Must run before any other member here reads a field, since every field stays null until
		/// it is set. It throws AdapterException when StringHelper.Ai rejects the "operation"
		/// value, so no factory is reached with an undefined table name.
		/// </summary>
		protected internal void Initialize(RequestContext pCenter)
		{
			Context = pCenter;

			Parameters = Context.GH();
			StringHelper.rG(Context.Gr(), Parameters, false);
			// Runs after rG, so the applicationid and companyname from the _connection row reach
			// Gi after the request's own values have been loaded.
			ConnectionDefaults.CopyConnectionSettings(Context, Parameters);

			//Cache the operation metadata
			LanguageService = (xG)Context.rs("language.service");
			// Both rows are kept for subclasses; RunSelectOperation later takes its limit,
			// criteria and ordering from Query.
			Connection = LanguageService.rr("_connection");
			Query = LanguageService.rr("_query");

			Operation = Context.rc("operation");

			//Validate the Operation
			if (StringHelper.Ai(Operation))
				throw new AdapterException("SageOps operation was not defined.");
		}

		/// <summary>
		/// Maps a table name to a new select operation using exact, case-sensitive string.Equals,
		/// so "customer" falls to the error branch. Twenty names are accepted, and pairs such as
		/// CustomerCreditMemoInvoiceItem and CustomerCreditMemoSalesItem share one class. A null
		/// name throws NullReferenceException.
		/// </summary>
		protected static IOperation CreateSelectQuery(string opr)
		{
			IOperation t;
			if (opr.Equals("Account")) { t = new SearchAccountReport(); }
			else if (opr.Equals("Customer")) { t = new SearchCustomerReport(); }
			else if (opr.Equals("CustomerCreditMemo")) { t = new SearchCustomerCreditMemoReport(); }
			else if (opr.Equals("CustomerCreditMemoInvoiceItem")) { t = new CustomerCreditMemoLineItemSearch(); }
			else if (opr.Equals("CustomerCreditMemoSalesItem")) { t = new CustomerCreditMemoLineItemSearch(); }
			else if (opr.Equals("Employee")) { t = new EmployeeSearch(); }
			else if (opr.Equals("PurchaseInvoice")) { t = new PurchaseInvoiceQuery(); }
			else if (opr.Equals("PurchaseInvoiceOrderItem")) { t = new PurchaseInvoiceLineQuery(); }
			else if (opr.Equals("PurchaseInvoicePurchaseItem")) { t = new PurchaseInvoiceLineQuery(); }
			else if (opr.Equals("PurchaseOrder")) { t = new PurchaseOrderReport(); }
			else if (opr.Equals("PurchaseOrderItem")) { t = new PurchaseOrderLineItemReport(); }
			else if (opr.Equals("SalesInvoice")) { t = new SalesInvoiceSearch(); }
			else if (opr.Equals("SalesInvoiceSalesItem")) { t = new SalesInvoiceSearch2(); }
			else if (opr.Equals("SalesInvoiceSalesOrderItem")) { t = new SalesInvoiceSearch2(); }
			else if (opr.Equals("SalesOrder")) { t = new SalesOrderSearch(); }
			else if (opr.Equals("SalesOrderItem")) { t = new SalesOrderLineSearch(); }
			else if (opr.Equals("Vendor")) { t = new VendorSearch(); }
			else if (opr.Equals("VendorCreditMemo")) { t = new VendorCreditMemoSearch(); }
			else if (opr.Equals("VendorCreditMemoInvoiceItem")) { t = new VendorCreditMemoLineItemSource(); }
			else if (opr.Equals("VendorCreditMemoPurchaseItem")) { t = new VendorCreditMemoLineItemSource(); }
			else { throw new AdapterException("Queries from the " + opr + " table are not supported at this time."); }
			return t;
		}

		/// <summary>
		/// Accepts thirteen names, the same set the update and delete factories use. The seven
		/// names found only in the select list, such as Employee, PurchaseInvoice and
		/// VendorCreditMemo, throw here; "Employee" gives "Additions to the Employee table are not
		/// supported at this time."
		/// </summary>
		protected static IOperation CreateInsertQuery(string opr)
		{
			IOperation t;
			if (opr.Equals("Account")) { t = new AddAccountOperation(); }
			else if (opr.Equals("Customer")) { t = new AddCustomerOperation(); }
			else if (opr.Equals("CustomerCreditMemo")) { t = new AddCreditMemoOperation(); }
			else if (opr.Equals("CustomerCreditMemoInvoiceItem")) { t = new CustomerCreditMemoUpdate(); }
			else if (opr.Equals("CustomerCreditMemoSalesItem")) { t = new CustomerCreditMemoUpdate(); }
			else if (opr.Equals("PurchaseOrder")) { t = new PurchaseOrderProcessor(); }
			else if (opr.Equals("PurchaseOrderItem")) { t = new AddPurchaseOrderLine(); }
			else if (opr.Equals("SalesInvoice")) { t = new SalesInvoiceConnector(); }
			else if (opr.Equals("SalesInvoiceSalesItem")) { t = new SalesInvoiceUpdate(); }
			else if (opr.Equals("SalesInvoiceSalesOrderItem")) { t = new SalesInvoiceUpdate(); }
			else if (opr.Equals("SalesOrder")) { t = new SalesOrderAdapter(); }
			else if (opr.Equals("SalesOrderItem")) { t = new SalesOrderLineItemOperation(); }
			else if (opr.Equals("Vendor")) { t = new AddVendorOperation(); }
			else { throw new AdapterException("Additions to the " + opr + " table are not supported at this time."); }
			return t;
		}

		/// <summary>
		/// Uses the same thirteen names as CreateInsertQuery, and the invoice-item and sales-item
		/// variants of one parent again share a class.
		/// </summary>
		protected static IOperation CreateUpdateQuery(string opr)
		{
			IOperation t;
			if (opr.Equals("Account")) { t = new AccountUpdater(); }
			else if (opr.Equals("Customer")) { t = new UpdateCustomerOperation(); }
			else if (opr.Equals("CustomerCreditMemo")) { t = new UpdateCustomerCreditMemo(); }
			else if (opr.Equals("CustomerCreditMemoInvoiceItem")) { t = new CustomerCreditMemoLineItemUpdater(); }
			else if (opr.Equals("CustomerCreditMemoSalesItem")) { t = new CustomerCreditMemoLineItemUpdater(); }
			else if (opr.Equals("PurchaseOrder")) { t = new UpdatePurchaseOrder(); }
			else if (opr.Equals("PurchaseOrderItem")) { t = new PurchaseOrderUpdater(); }
			else if (opr.Equals("SalesInvoice")) { t = new UpdateSalesInvoice(); }
			else if (opr.Equals("SalesInvoiceSalesItem")) { t = new SalesInvoiceLineUpdater(); }
			else if (opr.Equals("SalesInvoiceSalesOrderItem")) { t = new SalesInvoiceLineUpdater(); }
			else if (opr.Equals("SalesOrder")) { t = new SalesOrderUpdater(); }
			else if (opr.Equals("SalesOrderItem")) { t = new SalesOrderLineUpdate(); }
			else if (opr.Equals("Vendor")) { t = new UpdateVendorCommand(); }
			else { throw new AdapterException("Updates to the " + opr + " table are not supported at this time."); }
			return t;
		}

		/// <summary>
		/// Uses the same name set as the insert and update factories; any other name, including one
		/// that is valid for select, throws AdapterException.
		/// </summary>
		protected static IOperation CreateDeleteQuery(string opr)
		{
			IOperation t;
			if (opr.Equals("Account")) { t = new DeleteAccountOperation(); }
			else if (opr.Equals("Customer")) { t = new DeleteCustomerOperation(); }
			else if (opr.Equals("CustomerCreditMemo")) { t = new DeleteCustomerCreditMemoOperation(); }
			else if (opr.Equals("CustomerCreditMemoInvoiceItem")) { t = new DeleteCustomerCreditMemoLineItem(); }
			else if (opr.Equals("CustomerCreditMemoSalesItem")) { t = new DeleteCustomerCreditMemoLineItem(); }
			else if (opr.Equals("PurchaseOrder")) { t = new DeletePurchaseOrder(); }
			else if (opr.Equals("PurchaseOrderItem")) { t = new DeletePurchaseOrderLineItem(); }
			else if (opr.Equals("SalesInvoice")) { t = new DeleteSalesInvoice(); }
			else if (opr.Equals("SalesInvoiceSalesItem")) { t = new DeleteSalesInvoiceLineItem(); }
			else if (opr.Equals("SalesInvoiceSalesOrderItem")) { t = new DeleteSalesInvoiceLineItem(); }
			else if (opr.Equals("SalesOrder")) { t = new DeleteSalesOrder(); }
			else if (opr.Equals("SalesOrderItem")) { t = new DeleteSalesOrderLineItem(); }
			else if (opr.Equals("Vendor")) { t = new DeleteVendorReport(); }
			else { throw new AdapterException("Deletions from the " + opr + " table are not supported at this time."); }
			return t;
		}
	}

	internal class SageInsertOperation : SageOperationBase, IOperation, rr
	{
		/// <summary>
		/// Initialize has to come first because it sets Operation and Parameters, which the factory
		/// and center.e both use. An unsupported table throws before center.e is called.
		/// </summary>
		public void RunInsertOperation(RequestContext center)
		{
			Initialize(center);

			IOperation query = CreateInsertQuery(Operation);
			center.e(query, Parameters, this);
		}

		/// <summary>
		/// Returns an empty string, whereas the list-accounts and runtime-check filters return
		/// null.
		/// </summary>
		public string GetInsertFilter()
		{
			string query = "";
			return query;
		}

		public void ApplyInsertResult(ItemRowCollection cur)
		{
			ItemRowCollection curRow = Context.GG();
			curRow = cur;
			Context.Gi();
		}
	}

	internal class SageSelectOperation : SageOperationBase, IOperation, rr
	{
		/// <summary>
		/// Follows the same order as the other Run methods, with the select settings added to
		/// Parameters between Initialize and the factory call.
		/// </summary>
		public void RunSelectOperation(RequestContext center)
		{
			Initialize(center);

			string tableName = center.rc("tablename");

			if(!StringHelper.Ai(tableName))
				Parameters.Gi("", tableName);

			// SageCriteria is also the one column name that SageCriteriaBuilder answers with a
			// filter generated from the request's expression.
			string criteria = Query.rz("SageCriteria");

			// The _query row's limit is passed on under the key maxresults and its OrderBy value
			// under orderby.
			Parameters.Gi("maxresults",Query.rz("limit"));
            Parameters.Gi("", criteria);
			Parameters.Gi("orderby", Query.rz("OrderBy"));

			IOperation query = CreateSelectQuery(Operation);
			center.e(query, Parameters, this);
		}

		public string GetSelectFilter()
		{
			string query = "";
			return query;
		}

		public void ApplySelectResult(ItemRowCollection cur)
		{
			ItemRowCollection curRow = Context.GG();
			curRow = cur;
			Context.Gi();
		}
	}

	internal class SageUpdateOperation : SageOperationBase, IOperation, rr
	{
		public void RunUpdateOperation(RequestContext center)
		{
			Initialize(center);

			IOperation query = CreateUpdateQuery(Operation);
			center.e(query, Parameters, this);
		}

		public string GetUpdateFilter()
		{
			string query = "";
			return query;
		}

		public void ApplyUpdateResult(ItemRowCollection cur)
		{
			ItemRowCollection curRow = Context.GG();
			curRow = cur;
			Context.Gi();
		}
	}

	internal class SageDeleteOperation : SageOperationBase, IOperation, rr
	{
		public void RunDeleteOperation(RequestContext center)
		{
			Initialize(center);

			IOperation query = CreateDeleteQuery(Operation);
			center.e(query, Parameters, this);
		}

		public string GetDeleteFilter()
		{
			string query = "";
			return query;
		}

		public void ApplyDeleteResult(ItemRowCollection cur)
		{
			ItemRowCollection curRow = Context.GG();
			curRow = cur;
			Context.Gi();
		}
	}

	internal class SageListAccountsOperation : IOperation
	{
		public string GetListFilter()
		{
			string query = null;
			return query;
		}

		/// <summary>
		/// Casting center to tU throws InvalidCastException for any other context type. Because
		/// Initialize is never called, no "operation" value is required.
		/// </summary>
		public void RunListAccountsOperation(RequestContext center)
		{
			((tU)center).rD (new SearchAccountReport (), center.Gr ());
		}
	}

	internal class SageOperationRegistry
	{
		public static bool IsInitialized = false;
		public static bool IsLoaded = false;
		public static string DefaultNamespace = "";
		public static string[] ExcludedNames = new string[0];
		public static string[] AllowedNames=null;
		public static LookupTable<string, Type> OperationTypeCache=null;

		/// <summary>
		/// Each of the six entries maps an operation key to the class that handles it.
		/// </summary>
		public static LookupTable<string, Type> OperationTypes = new LookupTable<string, Type>();
		public static rj DynamicOptions = new rj();

		/// <summary>
		/// Runs once, before the first use of any static member and after the field initializers,
		/// so OperationTypes and DynamicOptions already exist here. It also hands GD.l a new
		/// SageCriteriaProviderFactory.
		/// </summary>
		static SageOperationRegistry()
		{
			DynamicOptions.A("HasDynamicProperty=true");

			GD.l(new SageCriteriaProviderFactory());

			OperationTypes.GU("MELMETRO.SAGEADOOPS.VERIFYRUNTIME", typeof(SageVerifyRuntimeOperation));
			OperationTypes.GU("MELMETRO.SAGEADOOPS.EXECUTESELECT", typeof(SageSelectOperation));
			OperationTypes.GU("MELMETRO.SAGEADOOPS.EXECUTEINSERT", typeof(SageInsertOperation));
			OperationTypes.GU("MELMETRO.SAGEADOOPS.EXECUTEUPDATE", typeof(SageUpdateOperation));
			OperationTypes.GU("MELMETRO.SAGEADOOPS.EXECUTEDELETE", typeof(SageDeleteOperation));
			OperationTypes.GU("MELMETRO.SAGEADOOPS.LISTACCOUNT", typeof(SageListAccountsOperation));
		}
	}

}
