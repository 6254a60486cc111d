/*
 * Implements an update operation for a single Sage 50 sales order. It declares its accepted inputs
 * and returned outputs as an rsb:info schema, finds the order by its key, copies any supplied
 * inputs onto it, saves it, and writes the saved order's fields back to the request. Execute hands
 * control to the inherited RunWithEntity. The overrides supply the per-entity steps:
 * BuildFilterExpression and BuildKeyFilter select the order, LoadEntity supplies the sales order
 * list, OnBeforeSave applies the changes and saves, and SaveEntity emits the result through
 * WriteSalesOrder. The RequestContext is the shared channel: inputs are read with GetInput and
 * outputs are written with the inherited Write helpers.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;
using Sage.Peachtree.API.Exceptions;

namespace Sage50Connector
{
	internal class SalesOrderUpdater: SageOperation, IOperation
	{


		static String operationName = "updatesalesorder";
		


		/// <summary>
		/// Appends schema fragments in a fixed order: the shared namespace and required inputs,
		/// then the editable inputs, then every output. The inputs cover only shipping address
		/// fields, while the outputs include both billing and shipping. The billing values are not
		/// editable here; WriteSalesOrder reads them from the customer record.
		/// </summary>
		public string GetSchemaXml()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("<rsb:info desc='Updates a salesorder in Sage 50'>");
			builder.Append(SageOperation.namespaceDeclaration);
			
			builder.Append(SageOperation.requiredInputs);
			// Only key is required. For every other input, OnBeforeSave leaves the matching field
			// unchanged when the input is absent.
			builder.Append("<input name='key' desc='The primary key of the salesorder.' required='true'/>");
			
			builder.Append("<input name='referencenumber' desc='The reference number of the salesorder.'/>");
			
			builder.Append("<input name='customerid' desc='The customer id in this transaction is recorded under.'/>");
			builder.Append("<input name='salesrepresentativeid' desc='Reference to (initials of) sales rep.'/>");
			builder.Append("<input name='termsdescription' desc='Payment terms.'/>");
			builder.Append("<input name='customerpurchaseordernumber' desc='Purchase Order number.'/>");
			
			
			builder.Append("<input name='shippingname' desc='The name in shipping address of the Purchase Order number.'/>");
			// The 'shipping' prefix here matches the prefix that ReadAddress uses in OnBeforeSave,
			// so the declared inputs and the fields that are read stay aligned.
			builder.Append(SageOperation.AddressInputsWithoutSalesTax("shipping", GetEntityTypeName(), false));
			
			builder.Append("<input name='date' desc='Transaction date. '/>");
			builder.Append("<input name='shipvia' desc='Shipping method.'/>");
			builder.Append("<input name='shipdate' desc='Shipping date. '/>");
			builder.Append("<input name='shipbydate' desc='Shipping by date. '/>");
			builder.Append("<input name='customernote' desc='Note regarding this transaction.'/>");
			
			builder.Append("<input name='freightamount' desc='Freight on board.'/>");
			builder.Append("<input name='discountamount' desc='Discount amount for this transaction.'/>");
			builder.Append("<input name='discountdate' desc='Discount date.'/>");
			builder.Append("<input name='isclosed' desc='Whether this Sales Order is closed.'/>");
			builder.Append("<input name='isdropship' desc='Whether this Sales Order is a drop shipment.'/>");
			builder.Append("<input name='salestaxcodeid' desc='The sales tax code id.'/>");
			
			
			builder.Append("<output name='sage50:key' desc='The primary key of the salesorder.' />");
			builder.Append("<output name='sage50:referencenumber' desc='Transaction reference number.'/>");
			builder.Append("<output name='sage50:customername' desc='Customer name this transaction is recorded under.'/>");
			builder.Append("<output name='sage50:customerid' desc='Customer id this transaction is recorded under.'/>");
			builder.Append("<output name='sage50:salesrepresentativename' desc='Reference to (initials of) sales rep.'/>");
			builder.Append("<output name='sage50:salesrepresentativeid' desc='Reference to (initials of) sales rep.'/>");
			builder.Append("<output name='sage50:termsdescription' desc='Payment terms.'/>");
			builder.Append("<output name='sage50:customerpurchaseordernumber' desc='Purchase Order number.'/>");
			
			// Billing outputs have no matching inputs; they are filled from the order's customer
			// in WriteSalesOrder.
			builder.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "billing", GetEntityTypeName()));
			builder.Append("<output name='sage50:billingname' desc='The billing name in the salesorder.'/>");
			builder.Append("<output name='sage50:shippingname' desc='The shipping name in the salesorder.'/>");
			builder.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));
			
			builder.Append("<output name='sage50:date' desc='Transaction date. '/>");
			builder.Append("<output name='sage50:shipvia' desc='Shipping method.'/>");
			builder.Append("<output name='sage50:shipdate' desc='Shipping date. '/>");
			builder.Append("<output name='sage50:shipbydate' desc='Shipping by date. '/>");
			builder.Append("<output name='sage50:customernote' desc='Note regarding this transaction.'/>");
			
			builder.Append("<output name='sage50:freightamount' desc='Freight on board.'/>");
			builder.Append("<output name='sage50:amount' desc='Total amount for this transaction.'/>");
			builder.Append("<output name='sage50:discountamount' desc='Discount amount for this transaction.'/>");
			builder.Append("<output name='sage50:discountdate' desc='Discount date.'/>");
			builder.Append("<output name='sage50:isclosed' desc='Whether this Sales Order is closed.'/>");
			builder.Append("<output name='sage50:isdropship' desc='Whether this Sales Order is a drop shipment.'/>");
			builder.Append("<output name='sage50:isdeleteallowed' desc='Whether this Sales Order is allowed to delete.'/>");
			builder.Append("<output name='sage50:issaveallowed' desc='Whether this Sales Order is allowed to save.'/>");
			builder.Append("<output name='sage50:salestaxamount' desc='Total sales tax applied to this transaction.'/>");
			builder.Append("<output name='sage50:salestaxcodedescription' desc='The sales tax code description.'/>");
			builder.Append("<output name='sage50:salestaxcodeid' desc='The sales tax code id.'/>");
			
			// child collection count
			
			builder.Append("<output name='sage50:itemcount' desc='The count of line items.'/>");
			
			builder.Append("</rsb:info>");
			
			return builder.ToString();
		}


		public void Execute(RequestContext context)
		{
			// The only work done directly is delegation to the inherited RunWithEntity, which
			// receives the context unchanged.
			RunWithEntity(context);
		}

		/// <summary>
		/// Builds load modifiers from the request and runs the generic sales order query with them.
		/// Nothing is returned from here, so any output comes from the query helper.
		/// </summary>
		protected override object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company)
		{
			

			LoadModifiers LoadModifiers = BuildLoadModifiers(context);

			// Select query to execute
			QueryEntities<SalesOrder, SalesOrderList>(context, company, LoadModifiers);

			return null;
		}


		/// <summary>
		/// Turns the key input into a 'Key = value' property comparison and passes it to the shared
		/// BuildFilterFromCondition helper. When there is no key input, no filter is built and null
		/// is returned.
		/// </summary>
		protected override FilterExpression BuildFilterExpression(RequestContext context)
		{
			string key = context.GetInput("key");
			
			if (null != key)
			{
				ComparisonExpression condition = new ComparisonExpression(
					new FilterOperand("Key", OperandKind.Property),
					"=",
					new FilterOperand(key, OperandKind.Value));

				return BuildFilterFromCondition(condition);
			}


			return null;
		}

		/// <summary>
		/// Copies each supplied input onto the order before the inherited step runs. Reference
		/// inputs (customer, sales representative, tax code) are resolved to record keys and throw
		/// AdapterException when no match is found. Date and amount parse failures are rethrown as
		/// AdapterException naming the field. The first bad input therefore stops the update before
		/// Save is reached.
		/// </summary>
		protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			

			SalesOrder salesOrder = entity as SalesOrder;

			if (null != salesOrder)
			{
				
				// Uses a null check, not IsNullOrEmpty, so an empty referencenumber input is still
				// applied and sets the reference number to an empty string.
				if (null!= context.GetInput("referencenumber"))
					salesOrder.ReferenceNumber = context.GetInput("referencenumber");
				

				// An empty customerid is skipped rather than looked up, so the customer reference
				// cannot be cleared through this input. A non-empty ID that matches no customer
				// aborts the update.
				if (!string.IsNullOrEmpty(context.GetInput("customerid")))
				{
					Customer customer = FindCustomer(company, (context.GetInput("customerid")));
					if (customer != null)
					{
						salesOrder.CustomerReference = customer.Key;
					}
					else
					{
						throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "customerid"));
					}
				}



				// Unlike customerid, an empty salesrepresentativeid is still passed to
				// FindEmployee, and a null result throws.
				if (null != context.GetInput("salesrepresentativeid"))
				{
					Employee employee = FindEmployee(company, (context.GetInput("salesrepresentativeid")));
					if (employee != null)
					{
						salesOrder.SalesRepresentativeReference = employee.Key;
					}
					else
					{
						throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "salesrepresentativeid"));
					}

				}



				if (null != context.GetInput("termsdescription"))
					salesOrder.TermsDescription = context.GetInput("termsdescription");

				if (null != context.GetInput("shippingname"))
					salesOrder.ShipToAddress.Name = context.GetInput("shippingname");

				// Called on every update, right after the shipping name, so the ship-to address is
				// read from the same 'shipping' inputs that GetSchemaXml declares.
				ReadAddress(context, salesOrder.ShipToAddress.Address, "shipping");

				if (null != context.GetInput("customerpurchaseordernumber"))
					salesOrder.CustomerPurchaseOrderNumber = context.GetInput("customerpurchaseordernumber");

				// Each date input goes through SageOperation.ParseDate. A ParseException is
				// wrapped with the field name and the parser's message through
				// invalidInputMessage, so the caller can see which input failed.
				if (null != context.GetInput("date"))
				{
					try
					{
						salesOrder.Date = SageOperation.ParseDate(context.GetInput("date"));
					}
					catch (ParseException e)
					{
						throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "date", e.Message));
					}
				}

				if (null != context.GetInput("shipvia"))
					salesOrder.ShipVia = context.GetInput("shipvia");

				if (null != context.GetInput("shipdate"))
				{
					try
					{
						salesOrder.ShipDate = SageOperation.ParseDate(context.GetInput("shipdate"));
					}
					catch (ParseException e)
					{
						throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "shipdate", e.Message));
					}
				}

				if (null != context.GetInput("shipbydate"))
				{
					try
					{
						salesOrder.ShipByDate = SageOperation.ParseDate(context.GetInput("shipbydate"));
					}
					catch (ParseException e)
					{
						throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "shipbydate", e.Message));
					}
				}

				if (null != context.GetInput("customernote"))
					salesOrder.CustomerNote = context.GetInput("customernote");

				// Amounts use ParseDecimal with the same wrap-and-rethrow pattern as the dates,
				// naming the field in the message.
				if (null != context.GetInput("freightamount"))
				{
					try
					{
						salesOrder.FreightAmount = SageOperation.ParseDecimal(context.GetInput("freightamount"));
					}
					catch (ParseException e)
					{
						throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "freightamount", e.Message));
					}
				}

				if (null != context.GetInput("discountamount"))
				{
					try
					{
						salesOrder.DiscountAmount = SageOperation.ParseDecimal(context.GetInput("discountamount"));
					}
					catch (ParseException e)
					{
						throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "discountamount", e.Message));
					}
				}

				if (null != context.GetInput("discountdate"))
				{
					try
					{
						salesOrder.DiscountDate = SageOperation.ParseDate(context.GetInput("discountdate"));
					}
					catch (ParseException e)
					{
						throw new AdapterException(String.Format(SageOperation.invalidInputMessage, "discountdate", e.Message));
					}
				}

				// The flags call ParseBoolean with false as the second argument and, unlike dates
				// and amounts, have no ParseException handler around them.
				if (null != context.GetInput("isclosed"))
					salesOrder.IsClosed = SageOperation.ParseBoolean(context.GetInput("isclosed"), false);
				
				if (null != context.GetInput("isdropship"))
					salesOrder.IsDropShip = SageOperation.ParseBoolean(context.GetInput("isdropship"), false);
				 

				// Follows the same rule as customerid: an empty salestaxcodeid is skipped, and a
				// non-empty one that matches no tax code throws.
				if (!string.IsNullOrEmpty(context.GetInput("salestaxcodeid")))
				{
					SalesTaxCode salesTaxCode = FindSalesTaxCode(company, (context.GetInput("salestaxcodeid")));
					if (salesTaxCode != null)
					{
						salesOrder.SalesTaxCodeReference = salesTaxCode.Key;
					}
					else
					{
						throw new AdapterException(String.Format(SageOperation.fieldNotFoundMessage, "salestaxcodeid"));
					}
				}
				
				 
			}

			// Save is reached only after every supplied field has been applied without an
			// exception, and it runs before the inherited OnBeforeSave.
			salesOrder.Save();
			 
			base.OnBeforeSave(context, company, entity);
			 
		}


		/// <summary>
		/// Returns the company's sales order list from its factory, typed as object to match the
		/// override signature.
		/// </summary>
		protected override object LoadEntity(Sage.Peachtree.API.Company company)
		{
			object List = company.Factories.SalesOrderFactory.List();
			return List;
			

		}

		/// <summary>
		/// Writes the order's fields to the context, then calls the base SaveEntity. An entity that
		/// is not a SalesOrder skips both steps.
		/// </summary>
		protected override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			SalesOrder Account = entity as Sage.Peachtree.API.SalesOrder;
			 
			if (null != Account)
			{
				WriteSalesOrder(context, company, Account);

				base.SaveEntity(context, company, entity);
			}
		}

		/// <summary>
		/// Yields "SalesOrder", the CLR type name, which GetSchemaXml passes to the address
		/// fragment helpers.
		/// </summary>
		protected override string GetEntityTypeName()
		{
			String name = typeof(Sage.Peachtree.API.SalesOrder).Name;
			return name;
		}






		/// <summary>
		/// Converts the condition's right-hand value to a Guid with ParseGuid and wraps it as a
		/// SalesOrder entity reference, giving an equality filter on SalesOrder.Key. The
		/// condition's left operand and operator are not read, so any condition passed in is
		/// treated as a key match.
		/// </summary>
		protected override FilterExpression BuildKeyFilter(ComparisonExpression condition)
		{
			FilterExpression keyFilter = FilterExpression.Equal(
				FilterExpression.Property("SalesOrder.Key"),
				FilterExpression.Constant(
					EntityReference.Create<SalesOrder>(ParseGuid(condition.Right.Value))));
			return keyFilter;
		}



		/// <summary>
		/// Writes one value per output. When a referenced customer, sales representative, tax code
		/// or optional date is absent, it writes an empty string instead of skipping that output.
		/// Each referenced record is loaded from the company at most once, and only when its
		/// reference is set.
		/// </summary>
		private void WriteSalesOrder(RequestContext context, Sage.Peachtree.API.Company company, SalesOrder salesOrder)
		{
			// The key is written as the string form of its Guid.
			WriteValue(context, "key", salesOrder.Key.Guid.ToString());

			WriteValue(context, "referencenumber", salesOrder.ReferenceNumber);

			if (!salesOrder.CustomerReference.IsEmpty)
			{
				Customer Customer = salesOrder.CustomerReference.Load(company);
				WriteValue(context, "customername", Customer.Name);
				WriteValue(context, "customerid", Customer.ID);

				// Billing output always comes from the customer's bill-to contact. Both the
				// contact and its address must be non-null; otherwise empty billing fields and an
				// empty billing name are written.
				if (null != Customer.BillToContact && null != Customer.BillToContact.Address)
				{
					WriteAddressBasic(context, Customer.BillToContact.Address, "billing");
					WriteValue(context, "billingname", Customer.BillToContact.Name);
				}
				else
				{
					WriteEmptyAddress(context, "billing");
					WriteValue(context, "billingname", "");
				}

				// When the customer has a ship-to contact with an address, the order's own ship-to
				// is preferred. The customer's ship-to is used instead only when IsAddressEmpty
				// finds every field of the order's address null.
				if (null != Customer.ShipToContact && null != Customer.ShipToContact.Address)
				{
					if (IsAddressEmpty(salesOrder.ShipToAddress))
					{
						WriteAddressBasic(context, Customer.ShipToContact.Address, "shipping");
						WriteValue(context, "shippingname", Customer.ShipToContact.Name);
					}
					else
					{
						WriteValue(context, "shippingname", salesOrder.ShipToAddress.Name);
						WriteAddressBasic(context, salesOrder.ShipToAddress.Address, "shipping");
					}

				}
				else
				{
					WriteEmptyAddress(context, "shipping");
					WriteValue(context, "shippingname", "");
				}
			}
			else
			{
				WriteValue(context, "customername", "");
				WriteValue(context, "customerid", "");
				WriteEmptyAddress(context, "billing");
				WriteEmptyAddress(context, "shipping");
				WriteValue(context, "shippingname", "");
			}

			if (!salesOrder.SalesRepresentativeReference.IsEmpty)
			{
				Employee employee = salesOrder.SalesRepresentativeReference.Load(company);
				WriteValue(context, "salesrepresentativename", employee.Name);
				WriteValue(context, "salesrepresentativeid", employee.ID);
			}
			else
			{
				WriteValue(context, "salesrepresentativename", "");
				WriteValue(context, "salesrepresentativeid", "");
			}

			WriteValue(context, "termsdescription", salesOrder.TermsDescription);

			WriteValue(context, "customerpurchaseordernumber", salesOrder.CustomerPurchaseOrderNumber);

			// Date is written directly, while ShipDate, ShipByDate and DiscountDate are nullable
			// and are written as empty strings when unset.
			WriteDate(context, "date", salesOrder.Date);

			WriteValue(context, "shipvia", salesOrder.ShipVia);

			if (salesOrder.ShipDate.HasValue)
			{
				WriteDate(context, "shipdate", salesOrder.ShipDate.Value);
			}
			else
			{
				WriteValue(context, "shipdate", "");
			}

			if (salesOrder.ShipByDate.HasValue)
			{
				WriteDate(context, "shipbydate", salesOrder.ShipByDate.Value);
			}
			else
			{
				WriteValue(context, "shipbydate", "");
			}

			WriteValue(context, "customernote", salesOrder.CustomerNote);

			WriteDecimal(context, "freightamount", salesOrder.FreightAmount);

			WriteDecimal(context, "amount", salesOrder.Amount);

			WriteDecimal(context, "discountamount", salesOrder.DiscountAmount);

			if (salesOrder.DiscountDate.HasValue)
			{
				WriteDate(context, "discountdate", salesOrder.DiscountDate.Value);
			}
			else
			{
				WriteValue(context, "discountdate", "");
			}

			// bool.ToString yields "True" or "False", so the flag outputs use that capitalised
			// form.
			WriteValue(context, "isclosed", salesOrder.IsClosed.ToString());

			WriteValue(context, "isdropship", salesOrder.IsDropShip.ToString());

			WriteValue(context, "isdeleteallowed", salesOrder.IsDeleteAllowed.ToString());

			WriteValue(context, "issaveallowed", salesOrder.IsSaveAllowed.ToString());

			// The sales tax amount is written whether or not a tax code reference is set.
			WriteDecimal(context, "salestaxamount", salesOrder.SalesTaxAmount);
			if (!salesOrder.SalesTaxCodeReference.IsEmpty)
			{
				SalesTaxCode taxCode = salesOrder.SalesTaxCodeReference.Load(company);
				WriteValue(context, "salestaxcodedescription", taxCode.Description);
				WriteValue(context, "salestaxcodeid", taxCode.ID);
			}
			else
			{
				WriteValue(context, "salestaxcodedescription", "");
				WriteValue(context, "salestaxcodeid", "");
			}

			// Only the number of lines is reported; the individual lines are not written by this
			// operation.
			WriteInt(context, "itemcount", salesOrder.SalesOrderLines.Count);
		}



		/// <summary>
		/// Treats an address as empty only when the name and every address field are null. An empty
		/// string counts as a value: for example, with all fields null except City = "", the result
		/// is false, so WriteSalesOrder writes the order's own address rather than the customer's.
		/// </summary>
		private bool IsAddressEmpty(NameAndAddress Est)
		{
			return
				(
					Est.Name == null &&
					Est.Address.Address1 == null && Est.Address.Address2 == null &&
					Est.Address.City == null && Est.Address.Country == null &&
					Est.Address.SalesTaxCode == null && Est.Address.State == null &&
					Est.Address.Zip == null
				);
		}



	}
}
