/*
 * Updates one line item of a Sage 50 customer credit memo, along with optional header fields, and
 * reports the memo and its lines back as output rows. A two-part key "memoGuid|lineGuid" is split
 * in BuildKeyFilter. The first half filters the credit memo list by key, and the second half is
 * kept in lineItemKey. OnBeforeSave and SaveEntity both use lineItemKey to pick a line. In both
 * methods the tablename input chooses between the ApplyToSalesLines and ApplyToInvoiceLines
 * collections. OnBeforeSave applies the inputs and saves the memo. SaveEntity then writes one row
 * per reported line, filling the memo-level columns through WriteCreditMemoOutputs.
 */
using System;
using System.Data.Common;
using System.Text;
using System.Security.Principal;
using System.Collections.Generic;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

namespace Sage50Connector
{
	/// <summary>
	/// The protected overrides below are hooks invoked from the SageOperation base. The class
	/// itself only supplies the description, the key handling, the input mapping and the output
	/// columns.
	/// </summary>
	class CustomerCreditMemoLineItemUpdater : SageOperation, IOperation
	{
		/// <summary>
		/// Holds the line GUID taken from the second half of a "memo|line" key. It stays null until
		/// BuildKeyFilter sees a key containing "|". A later key without "|" leaves the earlier
		/// value in place. It is compared as a string with Guid.ToString() output, which is
		/// lowercase and hyphenated, so a line GUID written in another format matches no line.
		/// </summary>
		private string lineItemKey = null;
		private static string operationName = "updatecustomercreditmemolineitem";

		public CustomerCreditMemoLineItemUpdater(){}
		
		/// <summary>
		/// Builds the operation description as an rsb:info XML string. It starts with the
		/// base-provided namespace, required inputs and search inputs, then adds this operation's
		/// own inputs and outputs. Only key is marked required; every other input is applied only
		/// when present.
		/// </summary>
		public string GetDescriptionXml() {
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info " +
							"desc='Updates a customercreditmemolineitem in Sage 50'>");
			sb.Append(namespaceDeclaration);
			sb.Append(requiredInputs);
			sb.Append(SearchCriteriaInputs(false));
			// The key takes the "memoGuid|lineGuid" form that BuildKeyFilter splits and that the
			// key output produces. A row read back can therefore be fed straight in to update that
			// same line.
			sb.Append("<input name='key' " +
							"desc='The key of the customercreditmemolineitem.' " +
							"required='true'/>");
			sb.Append("<input name='accountid' " +
							"desc='The account id of the customercreditmemo.' />");
			sb.Append("<input name='date' " +
							"desc='The date of the customercreditmemo.' />");
			sb.Append("<input name='referencenumber' " +
							"desc='The reference number of the customercreditmemo.' />");
			// The item inputs act only on the selected line. Which of them take effect depends on
			// tablename: sales lines accept more of them than invoice lines do.
			sb.Append("<input name='itemamount' " +
							"desc='The amount in the applytosaleslines of the customercreditmemo.' />");
			sb.Append("<input name='itemdescription' " +
							"desc='The description in the applytosaleslines of the customercreditmemo.' />");
			sb.Append("<input name='iteminventoryitemid' " +
							"desc='The inventory item id in the applytosaleslines of the customercreditmemo.' />");
			sb.Append("<input name='itemjobid' " +
							"desc='The job id in the applytosaleslines of the customercreditmemo.' />");
			sb.Append("<input name='itemquantity' " +
							"desc='The quantity in the applytosaleslines of the customercreditmemo.' />");
			sb.Append("<input name='itemunitprice' " +
							"desc='The unitprice in the applytosaleslines of the customercreditmemo.' />");
			sb.Append("<input name='customernote' " +
							"desc='The customer note of the customercreditmemo.' />");
			sb.Append("<input name='customerpurchaseordernumber' " +
							"desc='The customer purchase order number of the customercreditmemo.' />");
			sb.Append("<input name='customerid' " +
							"desc='The customer id of the customercreditmemo.'/>");
			sb.Append("<input name='datedue' " +
							"desc='The datedue of the customercreditmemo.' />");
			sb.Append("<input name='discountamount' " +
							"desc='The discount amount of the customercreditmemo.' />");
			sb.Append("<input name='freightamount' " +
							"desc='The freight amount of the customercreditmemo.' />");
			sb.Append("<input name='internalnote' " +
							"desc='The internal note of the customercreditmemo.' />");
			sb.Append("<input name='printcustomernoteafterlineitems' " +
							"desc='Whether print customer note after lineitems. TBD' />");
			sb.Append("<input name='returnauthorization' " +
							"desc='The return authorization of the customercreditmemo.' />");
			sb.Append("<input name='salesrepresentativeid' " +
							"desc='The salesrepresentative id of the customercreditmemo.' />");
			sb.Append("<input name='salestaxcodeid' " +
							"desc='The salestaxcode id of the customercreditmemo.' />");
			sb.Append("<input name='statementnote' " +
							"desc='The statementnote of the customercreditmemo.' />");
			sb.Append("<input name='termsdescription' " +
							"desc='The terms description of the customercreditmemo.' />");
			sb.Append("<output name='sage50:key' " +
							"desc='The primary key of the customercreditmemolineitem and format customercredirmemokey|lineitemkey.' />");
			sb.Append("<output name='sage50:customercreditmemokey' " +
							"desc='The key of the customercreditmemo but not for the lineitem.' />");
			sb.Append("<output name='sage50:accountid' " +
							"desc='The account id of the customercreditmemo.' />");
			sb.Append("<output name='sage50:accountdescription' " +
							"desc='The account description of the customercreditmemo.' />");
			sb.Append("<output name='sage50:amount' " +
							"desc='The amount of the customercreditmemo.' />");
			sb.Append("<output name='sage50:date' " +
							"desc='The date of the customercreditmemo.' />");
			sb.Append("<output name='sage50:isposted' " +
							"desc='Whether the customercreditmemo is post.' />");
			sb.Append("<output name='sage50:lastsavedat' " +
							"desc='The last save date of the customercreditmemo.' />");
			sb.Append("<output name='sage50:referencenumber' " +
							"desc='The reference number of the customercreditmemo.' />");
			sb.Append("<output name='sage50:amountdue' " +
							"desc='The amount due of the customercreditmemo.' />");
			// Outputs ending in "#" are per-line columns. SaveEntity writes one row per reported
			// line, so these columns change from row to row while the memo-level columns repeat.
			sb.Append("<output name='sage50:lineitemkey#' " +
							"desc='The key for the lineitem of the customercreditmemo.' />");
			sb.Append("<output name='sage50:itemaccountid#' " +
							"desc='The account id in the applytoinvoiceline of the customercreditmemo.' />");
			sb.Append("<output name='sage50:itemamount#' " +
							"desc='the amount in the applytoinvoiceline of the customercreditmemo.' />");
			sb.Append("<output name='sage50:itemdescription#' " +
							"desc='The description in the applytoinvoiceline of the customercreditmemo.' />");
			sb.Append("<output name='sage50:itemisused#' " +
							"desc='Whether the applytoinvoiceline is used of the customercreditmemo.' />");
			sb.Append("<output name='sage50:iteminventoryitemid#' " +
							"desc='The inventory item id in the applytoinvoiceline of the customercreditmemo.' />");
			sb.Append("<output name='sage50:itemjobid#' " +
							"desc='The job id in the applytoinvoiceline of the customercreditmemo.' />");
			sb.Append("<output name='sage50:itemquantity#' " +
							"desc='The quantity in the applytoinvoiceline of the customercreditmemo.' />");
			sb.Append("<output name='sage50:itemsalesinvoicelinedesc#' " +
							"desc='The reference salesinvoiceline description in the applytoinvoiceline of the customercreditmemo.' />");
			sb.Append("<output name='sage50:itemunitprice#' " +
							"desc='The unitprice in the applytoinvoiceline of the customercreditmemo.' />");
			sb.Append("<output name='sage50:customernote' " +
							"desc='The customer note of the customercreditmemo.' />");
			sb.Append("<output name='sage50:customerpurchaseordernumber' " +
							"desc='The customer purchase order number of the customercreditmemo.' />");
			sb.Append("<output name='sage50:customerid' " +
							"desc='The customer id of the customercreditmemo.' />");
			sb.Append("<output name='sage50:customername' " +
							"desc='The customer name of the customercreditmemo.' />");
			sb.Append("<output name='sage50:datedue' " +
							"desc='The datedue of the customercreditmemo.' />");
			sb.Append("<output name='sage50:discountamount' " +
							"desc='The discount amount of the customercreditmemo.' />");
			sb.Append("<output name='sage50:freightaccountid' " +
							"desc='The freight account id of the customercreditmemo.' />");
			sb.Append("<output name='sage50:freightamount' " +
							"desc='The freight amount of the customercreditmemo.' />");
			sb.Append("<output name='sage50:internalnote' " +
							"desc='The internal note of the customercreditmemo.' />");
			sb.Append("<output name='sage50:isdeleteallowed' " +
							"desc='Whether the customercreditmemo is delete allowed.' />");
			sb.Append("<output name='sage50:issaveallowed' " +
							"desc='Whether the customercreditmemo is save allowed.' />");
			sb.Append("<output name='sage50:printcustomernoteafterlineitems' " +
							"desc='Whether print customer note after lineitems. TBD' />");
			sb.Append("<output name='sage50:returnauthorization' " +
							"desc='The return authorization of the customercreditmemo.' />");
			sb.Append("<output name='sage50:salesrepresentativeid' " +
							"desc='The salesrepresentative id of the customercreditmemo.' />");
			sb.Append("<output name='sage50:salestaxamount' " +
							"desc='The salestax amount of the customercreditmemo.' />");
			sb.Append("<output name='sage50:salestaxcodeid' " +
							"desc='The salestaxcode id of the customercreditmemo.' />");
			sb.Append("<output name='sage50:statementnote' " +
							"desc='The statementnote of the customercreditmemo.' />");
			sb.Append("<output name='sage50:termsdescription' " +
							"desc='The terms description of the customercreditmemo.' />");
			sb.Append("</rsb:info>");
			
			string info = sb.ToString();
			return info;
		}
		
		public void ProcessRequest(RequestContext query) {
			
			// No state is reset before this call, so lineItemKey keeps any value that an earlier
			// request set on the same instance.
			RunWithEntity(query);

		}
		
		protected override object ProcessCompany(RequestContext query, Company Company)
		{
			
			// The load modifiers are built from the request by the base BuildLoadModifiers and
			// passed through to ProcessEntityList unchanged.
			Sage.Peachtree.API.Collections.Generic.LoadModifiers loadmodifiers = BuildLoadModifiers(query);
			
			ProcessEntityList<CustomerCreditMemo,CustomerCreditMemoList>(query, Company, loadmodifiers);

			// This method returns null, so any output must come from the write calls made in
			// SaveEntity and the base hooks.
			object entities = null;

			return entities;
			
		}
			
		/// <summary>
		/// Turns the key input into a "Key = value" comparison and hands it to
		/// BuildFilterFromCondition. The raw string is passed on unsplit, including any "|lineGuid"
		/// suffix; BuildKeyFilter is where such a value is split. With no key input the result is a
		/// null filter.
		/// </summary>
		protected override FilterExpression BuildFilterExpression(RequestContext query) {

			string key = query.GetInput("key");

			FilterExpression fe = null;
			
			if (key != null)
			{
				ComparisonExpression expr = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property), "=", 
				                                 new FilterOperand(key, OperandKind.Constant));
				fe = BuildFilterFromCondition(expr);
			}

			return fe;
			
		}
		
		/// <summary>
		/// Applies the request inputs to the loaded memo and to its one selected line, then saves
		/// the memo. Lookup inputs are skipped when null or empty, and they throw an
		/// AdapterException when the ID matches nothing. Plain text inputs apply whenever they are
		/// not null, so an empty string clears the field. Every exception thrown here happens
		/// before Save, so a failing input leaves nothing saved.
		/// </summary>
		protected override void OnBeforeSave(RequestContext query, Company Company, Entity ci)
		{

			CustomerCreditMemo customercreditmemo = ci as CustomerCreditMemo;
			if (customercreditmemo != null)
			{
				if (!string.IsNullOrEmpty(query.GetInput("accountid")))
				{
					Account account = FindAccount(Company, query.GetInput("accountid"));
					if (account != null)
					{
						customercreditmemo.AccountReference = account.Key;
					}
					else
					{
						throw new AdapterException(string.Format(fieldNotFoundMessage, "accountid"));
					}
				}
					
				// Date and number inputs are skipped only when absent; an empty string still
				// reaches the parser. A ParseException is rethrown as an AdapterException that
				// names the input.
				if (query.GetInput("date") != null)
				{
					try
					{
						customercreditmemo.Date = ParseDate(query.GetInput("date"));
					}
					catch (ParseException ex)
					{
						throw new AdapterException(string.Format(invalidInputMessage, "date", ex.Message));
					}
				}
			
				if (query.GetInput("referencenumber") != null)
				{
					customercreditmemo.ReferenceNumber = query.GetInput("referencenumber");
				}
					
				if (!string.IsNullOrEmpty(query.GetInput("customerid")))
				{
					Customer customer = FindCustomer(Company, query.GetInput("customerid"));
					if (customer != null)
					{
						customercreditmemo.CustomerReference = customer.Key;
					}
					else
					{
						throw new AdapterException(string.Format(fieldNotFoundMessage, "customerid"));
					}
				}
				
				// tablename picks which line collection to edit. Any value other than the two
				// handled here changes no line in this method, whereas SaveEntity rejects it.
				string tablename = query.GetInput("tablename");
				if (tablename.Equals("customercreditmemosales"))
				{
					// A line can be chosen only after BuildKeyFilter has set lineItemKey from a
					// "memo|line" key. Without it the request fails here and no line is edited.
					if (lineItemKey != null)
					{
						foreach(CustomerCreditMemoSalesLine line in 
						        (customercreditmemo.ApplyToSalesLines))
						{
							// Lines are matched by string against the line GUID. If no line
							// matches, no line changes and no error is raised, but the header
							// inputs below are still applied.
							if (lineItemKey.Equals(line.Key.Guid.ToString()))
							{
								ApplySalesLineInputs(query, Company, line);
							}
						}
					}
					else
					{
						throw new AdapterException("The key was wrong, please check your input.");
					}
				}
				else if (tablename.Equals("customercreditmemoinvoice"))
				{
					if (lineItemKey != null)
					{
						foreach(CustomerCreditMemoInvoiceLine line in 
						        (customercreditmemo.ApplyToInvoiceLines))
						{
							// Invoice lines get the narrower input set of ApplyInvoiceLineInputs.
							if (lineItemKey.Equals(line.Key.Guid.ToString()))
							{
								ApplyInvoiceLineInputs(query, Company, line);
							}
						}
					}
					else
					{
						throw new AdapterException("The key was wrong, please check your input.");
					}
				}
			
				// The header fields from here on are applied whether or not a line matched.
				if (query.GetInput("customernote") != null)
				{
					customercreditmemo.CustomerNote = query.GetInput("customernote");
				}
					
				if (query.GetInput("customerpurchaseordernumber") != null)
				{
					customercreditmemo.CustomerPurchaseOrderNumber = 
						query.GetInput("customerpurchaseordernumber");
				}
					
				if (query.GetInput("datedue") != null)
				{
					try
					{						customercreditmemo.DateDue = ParseDate(query.GetInput("datedue"));					}
					catch (ParseException ex)
					{
						throw new AdapterException(string.Format(invalidInputMessage, "datedue", ex.Message));
					}
				}
					
				// Discount and freight use ParseDecimal; a bad value aborts the whole update
				// before the memo is saved.
				if (query.GetInput("discountamount") != null)
				{
					try
					{
						customercreditmemo.DiscountAmount = ParseDecimal(query.GetInput("discountamount"));
					}
					catch (ParseException ex)
					{
						throw new AdapterException(string.Format(invalidInputMessage, "discountamount", ex.Message));
					}
				}
					
				if (query.GetInput("freightamount") != null)
				{
					try
					{
						customercreditmemo.FreightAmount = ParseDecimal(query.GetInput("freightamount"));
					}
					catch (ParseException ex)
					{
						throw new AdapterException(string.Format(invalidInputMessage, "freightamount", ex.Message));
					}
				}
					
				if (query.GetInput("internalnote") != null)
				{
					customercreditmemo.InternalNote = query.GetInput("internalnote");
				}
					
				if (query.GetInput("printcustomernoteafterlineitems") != null)
				{
					customercreditmemo.PrintCustomerNoteAfterLineItems = 
						ParseBoolean(query.GetInput("printcustomernoteafterlineitems"), false);
				}
					
				if (query.GetInput("returnauthorization") != null)
				{
					customercreditmemo.ReturnAuthorization = query.GetInput("returnauthorization");
				}

				// Uses the same lookup rule as accountid. Empty input leaves the sales rep
				// unchanged, and an unknown ID stops the request before Save.
				if (!string.IsNullOrEmpty(query.GetInput("salesrepresentativeid")))
				{
					Employee employee = FindEmployee(Company, query.GetInput("salesrepresentativeid"));
					if (employee != null)
					{
						customercreditmemo.SalesRepresentativeReference = employee.Key;
					}
					else
					{
						throw new AdapterException(string.Format(fieldNotFoundMessage, "salesrepresentativeid"));
					}
				}
					
				if (!string.IsNullOrEmpty(query.GetInput("salestaxcodeid")))
				{
					SalesTaxCode salestaxcode = FindSalesTaxCode(Company, query.GetInput("salestaxcodeid"));
					if (salestaxcode != null)
					{
						customercreditmemo.SalesTaxCodeReference = salestaxcode.Key;
					}
					else
					{
						throw new AdapterException(string.Format(fieldNotFoundMessage, "salestaxcodeid"));
					}
				}
					
				if (query.GetInput("statementnote") != null)
				{
					customercreditmemo.StatementNote = query.GetInput("statementnote");
				}
					
				if (query.GetInput("termsdescription") != null)
				{
					customercreditmemo.TermsDescription = query.GetInput("termsdescription");
				}
			}

			// The line was edited in place inside the memo's own collection. This single memo save
			// is therefore the only save call made here for both header and line changes.
			customercreditmemo.Save();

			base.OnBeforeSave(query, Company, ci);
			
		}
		
		/// <summary>
		/// Returns the factory's credit memo list object as it is; no Load call is made on it in
		/// this method.
		/// </summary>
		protected override object LoadEntity(Company Company) {

			object entities = Company.Factories.CustomerCreditMemoFactory.List();

			return entities;
		}
		
		/// <summary>
		/// Writes output rows rather than saving. For each reported line it writes the line
		/// columns, then the memo columns, then calls base.SaveEntity once, so N reported lines
		/// give N base calls. When lineItemKey is set, only the matching line is reported;
		/// otherwise every line in the chosen collection is. If ci is not a CustomerCreditMemo,
		/// nothing is written.
		/// </summary>
		protected override void SaveEntity(RequestContext query, Company Company, Entity ci)
		{

			CustomerCreditMemo customercreditmemo = ci as CustomerCreditMemo;
			if (customercreditmemo != null)
			{
				string tablename = query.GetInput("tablename");
				if (tablename.Equals("customercreditmemoinvoice"))
				{
					if (lineItemKey != null)
					{
						foreach(CustomerCreditMemoInvoiceLine line in 
						        (customercreditmemo.ApplyToInvoiceLines))
						{
							if (lineItemKey.Equals(line.Key.Guid.ToString()))
							{
								// The output key is rebuilt in the form BuildKeyFilter splits. For
								// example, memo GUID m and line GUID l give "m|l".
								WriteValue(query, "key", customercreditmemo.Key.Guid.ToString() + "|" + 
								         line.Key.Guid.ToString());
								WriteValue(query, "lineitemkey#", line.Key.Guid.ToString());
								// Empty references are written as an empty string so that every
								// row carries each item column.
								if (!line.AccountReference.IsEmpty)
								{
									WriteValue(query, "itemaccountid#", line.AccountReference.Load(Company).ID);
								}
								else
								{
									WriteValue(query, "itemaccountid#", "");
								}
								WriteDecimal(query, "itemamount#", line.Amount);
								WriteValue(query, "itemdescription#", line.Description);
								// Concatenating the bool with an empty string gives "True" or
								// "False".
								WriteValue(query, "itemisused#", line.IsUsed + "");
								if (!line.InventoryItemReference.IsEmpty)
								{
									InventoryItem inventoryitem = 
										line.InventoryItemReference.Load(Company)
										as InventoryItem;
									WriteValue(query, "iteminventoryitemid#", inventoryitem.ID);
								}
								else 
								{
									WriteValue(query, "iteminventoryitemid#", "");
								}
								if (!line.JobReference.IsEmpty)
								{
									WriteValue(query, "itemjobid#", line.JobReference.Load(Company).ID);
								}
								else
								{
									WriteValue(query, "itemjobid#", "");
								}
								WriteDecimal(query, "itemquantity#", line.Quantity);
								if (!line.SalesInvoiceLineReference.IsEmpty)
								{
									// Invoice lines report the description of the sales invoice
									// line they refer to. Sales lines write itemtaxtype# at this
									// point instead.
									WriteValue(query, "itemsalesinvoicelinedesc#",
									         line.SalesInvoiceLineReference.Load(Company).Description);
								}
								else
								{
									WriteValue(query, "itemsalesinvoicelinedesc#", "");
								}
								WriteDecimal(query, "itemunitprice#", line.UnitPrice);
								// The memo columns are written after the line columns and before
								// base.SaveEntity, so they repeat in each line's row.
								WriteCreditMemoOutputs(query, Company, customercreditmemo);
								base.SaveEntity(query, Company, customercreditmemo);
							}
						}
					}
					else
					{
						// With no line key, every invoice line becomes its own row. An empty
						// collection writes nothing and makes no base.SaveEntity call.
						foreach(CustomerCreditMemoInvoiceLine line in 
						        (customercreditmemo.ApplyToInvoiceLines))
						{
							WriteValue(query, "key", customercreditmemo.Key.Guid.ToString() + "|" + 
							         line.Key.Guid.ToString());
							WriteValue(query, "lineitemkey#", line.Key.Guid.ToString());
							if (!line.AccountReference.IsEmpty)
							{
								WriteValue(query, "itemaccountid#", line.AccountReference.Load(Company).ID);
							}
							else
							{
								WriteValue(query, "itemaccountid#", "");
							}
							WriteDecimal(query, "itemamount#", line.Amount);
							WriteValue(query, "itemdescription#", line.Description);
							WriteValue(query, "itemisused#", line.IsUsed + "");
							if (!line.InventoryItemReference.IsEmpty)
							{
								InventoryItem inventoryitem = 
									line.InventoryItemReference.Load(Company)
									as InventoryItem;
								WriteValue(query, "iteminventoryitemid#", inventoryitem.ID);
							}
							else 
							{
								WriteValue(query, "iteminventoryitemid#", "");
							}
							if (!line.JobReference.IsEmpty)
							{
								WriteValue(query, "itemjobid#", line.JobReference.Load(Company).ID);
							}
							else
							{
								WriteValue(query, "itemjobid#", "");
							}
							WriteDecimal(query, "itemquantity#", line.Quantity);
							if (!line.SalesInvoiceLineReference.IsEmpty)
							{
								WriteValue(query, "itemsalesinvoicelinedesc#",
							        line.SalesInvoiceLineReference.Load(Company).Description);
							}
							else
							{
								WriteValue(query, "itemsalesinvoicelinedesc#", "");
							}
							WriteDecimal(query, "itemunitprice#", line.UnitPrice);
							WriteCreditMemoOutputs(query, Company, customercreditmemo);
							base.SaveEntity(query, Company, customercreditmemo);
						}
					}
				}
				else if (tablename.Equals("customercreditmemosales"))
				{
					if (lineItemKey != null)
					{
						foreach(CustomerCreditMemoSalesLine line in 
						        (customercreditmemo.ApplyToSalesLines))
						{
							if (lineItemKey.Equals(line.Key.Guid.ToString()))
							{
								WriteValue(query, "key", customercreditmemo.Key.Guid.ToString() + "|" + 
								         line.Key.Guid.ToString());
								WriteValue(query, "lineitemkey#", line.Key.Guid.ToString());
								if (!line.AccountReference.IsEmpty)
								{
									WriteValue(query, "itemaccountid#", line.AccountReference.Load(Company).ID);
								}
								else
								{
									WriteValue(query, "itemaccountid#", "");
								}
								WriteDecimal(query, "itemamount#", line.Amount);
								WriteValue(query, "itemdescription#", line.Description);
								WriteValue(query, "itemisused#", line.IsUsed + "");
								if (!line.InventoryItemReference.IsEmpty)
								{
									InventoryItem inventoryitem = 
										line.InventoryItemReference.Load(Company)
										as InventoryItem;
									WriteValue(query, "iteminventoryitemid#", inventoryitem.ID);
								}
								else 
								{
									WriteValue(query, "iteminventoryitemid#", "");
								}
								if (!line.JobReference.IsEmpty)
								{
									WriteValue(query, "itemjobid#", line.JobReference.Load(Company).ID);
								}
								else
								{
									WriteValue(query, "itemjobid#", "");
								}
								WriteDecimal(query, "itemquantity#", line.Quantity);
								// Sales lines report SalesTaxType as an int, matching the
								// itemtaxtype input that ApplySalesLineInputs reads with ParseInt.
								WriteInt(query, "itemtaxtype#", line.SalesTaxType);
								WriteDecimal(query, "itemunitprice#", line.UnitPrice);
								WriteCreditMemoOutputs(query, Company, customercreditmemo);
								base.SaveEntity(query, Company, customercreditmemo);
							}
						}
					}
					else
					{
						// With no line key, every sales line becomes its own row, each carrying
						// the same memo-level columns.
						foreach(CustomerCreditMemoSalesLine line in 
						        (customercreditmemo.ApplyToSalesLines))
						{
							WriteValue(query, "key", customercreditmemo.Key.Guid.ToString() + "|" + 
							         line.Key.Guid.ToString());
							WriteValue(query, "lineitemkey#", line.Key.Guid.ToString());
							if (!line.AccountReference.IsEmpty)
							{
								WriteValue(query, "itemaccountid#", line.AccountReference.Load(Company).ID);
							}
							else
							{
								WriteValue(query, "itemaccountid#", "");
							}
							WriteDecimal(query, "itemamount#", line.Amount);
							WriteValue(query, "itemdescription#", line.Description);
							WriteValue(query, "itemisused#", line.IsUsed + "");
							if (!line.InventoryItemReference.IsEmpty)
							{
								InventoryItem inventoryitem = 
									line.InventoryItemReference.Load(Company)
									as InventoryItem;
								WriteValue(query, "iteminventoryitemid#", inventoryitem.ID);
							}
							else 
							{
								WriteValue(query, "iteminventoryitemid#", "");
							}
							if (!line.JobReference.IsEmpty)
							{
								WriteValue(query, "itemjobid#", line.JobReference.Load(Company).ID);
							}
							else
							{
								WriteValue(query, "itemjobid#", "");
							}
							WriteDecimal(query, "itemquantity#", line.Quantity);
							WriteInt(query, "itemtaxtype#", line.SalesTaxType);
							WriteDecimal(query, "itemunitprice#", line.UnitPrice);
							WriteCreditMemoOutputs(query, Company, customercreditmemo);
							base.SaveEntity(query, Company, customercreditmemo);
						}
					}
				}
				else
				{
					// string.Equals is case-sensitive, so any other tablename, including a correct
					// name in different case, fails here.
					throw new AdapterException("Wrong tablename.");
				}
			}
			
		}

		/// <summary>
		/// typeof(CustomerCreditMemo).Name yields "CustomerCreditMemo".
		/// </summary>
		protected override string GetEntityTypeName(){return typeof(CustomerCreditMemo).Name;}
		
		/// <summary>
		/// Turns a key comparison into a filter on CustomerCreditMemo.Key and keeps any line part
		/// for later. For example, "A|B" sets key to A and lineItemKey to B, and the filter matches
		/// the memo whose GUID parses from A. A key without "|" filters by the whole value and
		/// leaves lineItemKey unchanged.
		/// </summary>
		protected override FilterExpression BuildKeyFilter(ComparisonExpression n)
		{

			string key = n.RightOperand.Value;
			if (key != null)
			{
				string[] tokens = StringHelper.Split(key, "|");
				if (tokens.Length > 1)
				{
					key = tokens[0];
					lineItemKey = tokens[1];
				}
			}

			// Only the memo part goes through ParseGuid and into the filter. The line part is
			// never filtered on; the line is picked later by string comparison.
			return FilterExpression.Equal(FilterExpression.Property("CustomerCreditMemo.Key"),
			                              FilterExpression.Constant(EntityReference.Create<CustomerCreditMemo>(ParseGuid(key))));
		}

		/// <summary>
		/// Writes the memo-level output columns shared by every line row. Each reference (account,
		/// customer, freight account, sales rep, sales tax code) is loaded from the company only
		/// when not empty, otherwise an empty string is written. Account and customer each give two
		/// columns: the ID plus the description or the name.
		/// </summary>
		private void WriteCreditMemoOutputs(RequestContext query, Company Company, CustomerCreditMemo customercreditmemo)
		{
			
			WriteValue(query, "customercreditmemokey", customercreditmemo.Key.Guid.ToString());
			if (!customercreditmemo.AccountReference.IsEmpty)
			{
				Account account = customercreditmemo.AccountReference.Load(Company);
				WriteValue(query, "accountid", account.ID);
				WriteValue(query, "accountdescription", account.Description);
			}
			else 
			{
				WriteValue(query, "accountid", "");
				WriteValue(query, "accountdescription", "");
			}
			WriteDecimal(query, "amount", customercreditmemo.Amount);
			WriteDate(query, "date", customercreditmemo.Date);
			WriteValue(query, "isposted", customercreditmemo.IsPosted + "");
			WriteDate(query, "lastsavedat", customercreditmemo.LastSavedAt);
			WriteValue(query, "referencenumber", customercreditmemo.ReferenceNumber);
			WriteDecimal(query, "amountdue", customercreditmemo.AmountDue);
			WriteValue(query, "customernote", customercreditmemo.CustomerNote);
			WriteValue(query, "customerpurchaseordernumber", customercreditmemo.CustomerPurchaseOrderNumber);
			if (!customercreditmemo.CustomerReference.IsEmpty)
			{
				Customer customer = customercreditmemo.CustomerReference.Load(Company);
				WriteValue(query, "customerid", customer.ID);
				WriteValue(query, "customername", customer.Name);
			}
			else 
			{
				WriteValue(query, "customerid", "");
				WriteValue(query, "customername", "");
			}
			// DateDue is nullable. A memo with no due date gets an empty datedue column instead of
			// a date.
			if (customercreditmemo.DateDue.HasValue)
			{
				WriteDate(query, "datedue", customercreditmemo.DateDue.Value);
			}
			else 
			{
				WriteValue(query, "datedue", "");
			}
			WriteDecimal(query, "discountamount", customercreditmemo.DiscountAmount);
			if (!customercreditmemo.FreightAccountReference.IsEmpty)
			{
				WriteValue(query, "freightaccountid", customercreditmemo.FreightAccountReference.Load(Company).ID);
			}
			else
			{
				WriteValue(query, "freightaccountid", "");
			}
			WriteDecimal(query, "freightamount", customercreditmemo.FreightAmount);
			WriteValue(query, "internalnote", customercreditmemo.InternalNote);
			WriteValue(query, "isdeleteallowed", customercreditmemo.IsDeleteAllowed + "");
			WriteValue(query, "issaveallowed", customercreditmemo.IsSaveAllowed + "");
			WriteValue(query, "printcustomernoteafterlineitems",
				          customercreditmemo.PrintCustomerNoteAfterLineItems + "");
			WriteValue(query, "returnauthorization", customercreditmemo.ReturnAuthorization);
			if (!customercreditmemo.SalesRepresentativeReference.IsEmpty)
			{
				Employee employee = customercreditmemo.SalesRepresentativeReference.Load(Company);
				WriteValue(query, "salesrepresentativeid", employee.ID);
			}
			else 
			{
				WriteValue(query, "salesrepresentativeid", "");
			}
			WriteDecimal(query, "salestaxamount", customercreditmemo.SalesTaxAmount);
			if (!customercreditmemo.SalesTaxCodeReference.IsEmpty)
			{
				WriteValue(query, "salestaxcodeid", customercreditmemo.SalesTaxCodeReference.Load(Company).ID);
			}
			else 
			{
				WriteValue(query, "salestaxcodeid", "");
			}
			WriteValue(query, "statementnote", customercreditmemo.StatementNote);
			WriteValue(query, "termsdescription", customercreditmemo.TermsDescription);
			
		}
		
		/// <summary>
		/// Applies the item inputs to a credit memo sales line. Amount, quantity and unit price go
		/// through ParseDecimal, and itemtaxtype goes through ParseInt. A parse failure becomes an
		/// AdapterException naming the input. The job and inventory item lookups skip empty input
		/// and throw when the ID is not found.
		/// </summary>
		private void ApplySalesLineInputs(RequestContext query, Company Company, CustomerCreditMemoSalesLine line)
		{

			if (query.GetInput("itemamount") != null)
			{
				try
				{
					line.Amount = ParseDecimal(query.GetInput("itemamount"));
				}
				catch (ParseException ex)
				{
					throw new AdapterException(string.Format(invalidInputMessage, "itemamount", ex.Message));
				}
			}
			
			if (query.GetInput("itemdescription") != null)
			{
				line.Description = query.GetInput("itemdescription");
			}
				
			if (!string.IsNullOrEmpty(query.GetInput("itemjobid")))
			{
				Job job = FindJob(Company, query.GetInput("itemjobid"));
				if (job != null)
				{
					line.JobReference = job.Key;
				}
				else
				{
					throw new AdapterException(string.Format(fieldNotFoundMessage, "itemjobid"));
				}
			}
				
			// Quantity, unit price and amount are each set independently from their own input;
			// this method computes none of them from the others.
			if (query.GetInput("itemquantity") != null)
			{
				try
				{
					line.Quantity = ParseDecimal(query.GetInput("itemquantity"));
				}
				catch (ParseException ex)
				{
					throw new AdapterException(string.Format(invalidInputMessage, "itemquantity", ex.Message));
				}
			}
				
			if (query.GetInput("itemtaxtype") != null)
			{
				try
				{
					line.SalesTaxType = ParseInt(query.GetInput("itemtaxtype"));
				}
				catch (ParseException ex)
				{
					throw new AdapterException(string.Format(invalidInputMessage, "itemtaxtype", ex.Message));
				}
			}
				
			if (query.GetInput("itemunitprice") != null)
			{
				try
				{
					line.UnitPrice = ParseDecimal(query.GetInput("itemunitprice"));
				}
				catch (ParseException ex)
				{
					throw new AdapterException(string.Format(invalidInputMessage, "itemunitprice", ex.Message));
				}
			}

			if (!string.IsNullOrEmpty(query.GetInput("iteminventoryitemid")))
			{
				InventoryItem inventoryitem = FindInventoryItem(Company,
				                                query.GetInput("iteminventoryitemid"));
				if (inventoryitem != null)
				{
					line.InventoryItemReference = inventoryitem.Key;
				}
				else
				{
					throw new AdapterException(string.Format(fieldNotFoundMessage, "iteminventoryitemid"));
				}
			}
		}
		
		/// <summary>
		/// Invoice lines accept only description, job, unit price and amount. itemquantity,
		/// itemtaxtype and iteminventoryitemid are ignored for them even when given.
		/// </summary>
		private void ApplyInvoiceLineInputs(RequestContext query, Company Company, CustomerCreditMemoInvoiceLine line)
		{

			if (query.GetInput("itemdescription") != null)
			{
				line.Description = query.GetInput("itemdescription");
			}

			// As in the sales-line path, an empty itemjobid is skipped here, so an invoice line's
			// job cannot be cleared through this input.
			if (!string.IsNullOrEmpty(query.GetInput("itemjobid")))
			{
				Job job = FindJob(Company, query.GetInput("itemjobid"));
				if (job != null)
				{
					line.JobReference = job.Key;
				}
				else
				{
					throw new AdapterException(string.Format(fieldNotFoundMessage, "itemjobid"));
				}
			}

			// Unit price is set before amount, and neither value is derived from the other here. A
			// bad value in either one throws before the memo is saved.
			if (query.GetInput("itemunitprice") != null)
			{
				try
				{
					line.UnitPrice = ParseDecimal(query.GetInput("itemunitprice"));
				}
				catch (ParseException ex)
				{
					throw new AdapterException(string.Format(invalidInputMessage, "itemunitprice", ex.Message));
				}
			}
			
			if (query.GetInput("itemamount") != null)
			{
				try
				{
					line.Amount = ParseDecimal(query.GetInput("itemamount"));
				}
				catch (ParseException ex)
				{
					throw new AdapterException(string.Format(invalidInputMessage, "itemamount", ex.Message));
				}
			}
		}
	}
}
