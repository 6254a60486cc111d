/*
 * Creates a sales order in Sage 50 from request inputs, then reports the saved order back as named
 * outputs. GetInfoXml publishes the accepted inputs and produced outputs as a fixed XML
 * description. Execute passes the request to the inherited RunWithEntity. ProcessCompany builds
 * the order: header fields first, then customer, sales rep and tax code lookups by id, then one
 * line per item-row index. SaveEntity, when given a SalesOrder, writes outputs through
 * WriteOutputs before calling the base implementation, and LoadEntity refuses to load, so this
 * adapter only creates orders.
 */
namespace Sage50Connector
{
	/// <summary>
	/// Adds a salesorder in Sage 50.
	/// </summary>
	internal class SalesOrderAdapter : SageOperation, IOperation
	{
		private static string operationName = "addsalesorder";
		
		/// <summary>
		/// Describes the inputs and outputs of adding a salesorder in Sage 50. 
		/// </summary>
		public string GetInfoXml()
		{
			// The description is built by plain appends, so the order of the Append calls is the
			// order in which inputs and outputs appear. The namespace, the required-input block
			// and the address fragments come from shared SageOperation members rather than being
			// written out here.
			System.Text.StringBuilder A = new System.Text.StringBuilder();

			// getinfo elements
			A.Append("<rsb:info                                       desc='Adds a salesorder in Sage 50'>");
			A.Append(SageOperation.namespaceDeclaration);
			A.Append(SageOperation.requiredInputs);
			A.Append("<input name='referencenumber'                   desc='Transaction reference number.' required='true'/>");
			A.Append("<input name='customerid'                        desc='Customer id this transaction is recorded under.' required='true'/>");
			A.Append("<input name='salesrepresentativeid'             desc='Reference to (initials of) sales rep.'/>");
			A.Append("<input name='termsdescription'                  desc='Payment terms.'/>");
			A.Append("<input name='customerpurchaseordernumber'       desc='Purchase Order number.'/>");
			A.Append("<input name='shippingname'                      desc='The name in shipping address of the Purchase Order number.'/>");
			// Expands to the shipping address inputs, using the "shipping" prefix and the entity
			// type name from GetEntityTypeName; ProcessCompany reads the same prefix back through
			// ReadAddress.
			A.Append(SageOperation.AddressInputsWithoutSalesTax("shipping", GetEntityTypeName(), false));
			A.Append("<input name='date'                              desc='Transaction date. '/>");
			A.Append("<input name='shipvia'                           desc='Shipping method.'/>");
			A.Append("<input name='shipdate'                          desc='Shipping date. '/>");
			A.Append("<input name='shipbydate'                        desc='Shipping by date. '/>");
			A.Append("<input name='customernote'                      desc='Note regarding this transaction.'/>");
			A.Append("<input name='freightamount'                     desc='Freight on board.'/>");
			A.Append("<input name='discountamount'                    desc='Discount amount for this transaction.'/>");
			A.Append("<input name='discountdate'                      desc='Discount date.'/>");
			A.Append("<input name='isclosed'                          desc='Whether this Sales Order is closed.'/>");
			A.Append("<input name='isdropship'                        desc='Whether this Sales Order is a drop shipment.'/>");
			A.Append("<input name='salestaxcodeid'                    desc='The sales tax code id.'/>");
			A.Append("<input name='itemaggregate'                     desc='The message of input lineitem.'/>");
			
			A.Append("<output name='sage50:key'                               desc='The primary key of the salesorder.'/>");
			A.Append("<output name='sage50:referencenumber'                   desc='Transaction reference number.'/>");
			A.Append("<output name='sage50:customername'                      desc='Customer name this transaction is recorded under.'/>");
			A.Append("<output name='sage50:customerid'                        desc='Customer id this transaction is recorded under.'/>");
			A.Append("<output name='sage50:salesrepresentativename'           desc='Reference to (initials of) sales rep.'/>");
			A.Append("<output name='sage50:salesrepresentativeid'             desc='Reference to (initials of) sales rep.'/>");
			A.Append("<output name='sage50:termsdescription'                  desc='Payment terms.'/>");
			A.Append("<output name='sage50:customerpurchaseordernumber'       desc='Purchase Order number.'/>");
			// Billing outputs have no matching inputs: WriteOutputs fills them from the customer's
			// bill-to contact, not from anything given on the order.
			A.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "billing", GetEntityTypeName()));
			A.Append("<output name='sage50:billingname'                       desc='The billing name in the salesorder.'/>");
			A.Append("<output name='sage50:shippingname'                      desc='The shipping name in the salesorder.'/>");
			A.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));
			A.Append("<output name='sage50:date'                              desc='Transaction date. '/>");
			A.Append("<output name='sage50:shipvia'                           desc='Shipping method.'/>");
			A.Append("<output name='sage50:shipdate'                          desc='Shipping date. '/>");
			A.Append("<output name='sage50:shipbydate'                        desc='Shipping by date. '/>");
			A.Append("<output name='sage50:customernote'                      desc='Note regarding this transaction.'/>");
			A.Append("<output name='sage50:freightamount'                     desc='Freight on board.'/>");
			A.Append("<output name='sage50:amount'                            desc='Total amount for this transaction.'/>");
			A.Append("<output name='sage50:discountamount'                    desc='Discount amount for this transaction.'/>");
			A.Append("<output name='sage50:discountdate'                      desc='Discount date.'/>");
			A.Append("<output name='sage50:isclosed'                          desc='Whether this Sales Order is closed.'/>");
			A.Append("<output name='sage50:isdropship'                        desc='Whether this Sales Order is a drop shipment.'/>");
			A.Append("<output name='sage50:isdeleteallowed'                   desc='Whether this Sales Order is allowed to delete.'/>");
			A.Append("<output name='sage50:issaveallowed'                     desc='Whether this Sales Order is allowed to save.'/>");
			A.Append("<output name='sage50:salestaxamount'                    desc='Total sales tax applied to this transaction.'/>");
			A.Append("<output name='sage50:salestaxcodedescription'           desc='The sales tax code description.'/>");
			A.Append("<output name='sage50:salestaxcodeid'                    desc='The sales tax code id.'/>");
			// Reports the number of lines on the saved order, which matches the number of item-row
			// indexes ProcessCompany looped over.
			A.Append("<output name='sage50:itemcount'                         desc='The count of line items.'/>");
 
			// closing tag
			A.Append("</rsb:info>");

			string d = A.ToString();

			return d;
		}
		
		public void Execute(RequestContext e)
		{
			// All work happens in the overrides below, reached through the inherited
			// RunWithEntity.
			RunWithEntity(e);
		}

		/// <summary>
		/// Starts from a new order made by the company's factory and copies in only the inputs that
		/// are present, so absent inputs keep the factory's defaults. Plain text fields are guarded
		/// with != null, so an empty string is still assigned, while id lookups and numeric line
		/// fields are guarded with IsNullOrEmpty, so an empty string is skipped. Every failure
		/// throws AdapterException before Save, so a rejected request leaves nothing saved.
		/// </summary>
		protected override object ProcessCompany(RequestContext e, Sage.Peachtree.API.Company c)
		{
			
			Sage.Peachtree.API.SalesOrder so = c.Factories.SalesOrderFactory.Create();

			// if it was provided, set the reference number
			if (e.GetInput("referencenumber") != null)
				so.ReferenceNumber = e.GetInput("referencenumber");

			// if it was provided, set the customer reference number
			// this is required
			if (!(string.IsNullOrEmpty(e.GetInput("customerid"))))
			{
				// The customer is resolved by its id. An id that matches no customer aborts the
				// whole request rather than saving an order with no customer.
				Sage.Peachtree.API.Customer cust = this.FindCustomer(c, e.GetInput("customerid"));
				// if customer retrieved successfully, set in the transaction
				if (cust != null)
					so.CustomerReference = cust.Key;
				else
					throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "customerid"));
			}
			
			// if it was provided, set the Sales Rep reference.
			if (!(string.IsNullOrEmpty(e.GetInput("salesrepresentativeid"))))
			{
				// Same lookup-or-fail pattern as the customer, keyed on the employee id.
				Sage.Peachtree.API.Employee rep = this.FindEmployee(c, e.GetInput("salesrepresentativeid"));
				if (rep != null)
					so.SalesRepresentativeReference = rep.Key;
				else
					throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "salesrepresentativeid"));
			}

			if (e.GetInput("termsdescription") != null)
				so.TermsDescription = e.GetInput("termsdescription");
			
			if (e.GetInput("shippingname") != null)
				so.ShipToAddress.Name = e.GetInput("shippingname");

			// Called without a guard; ReadAddress reads the shipping-prefixed address inputs into
			// the order's ship-to address.
			this.ReadAddress(e, so.ShipToAddress.Address, "shipping");

			if (e.GetInput("customerpurchaseordernumber") != null)
				so.CustomerPurchaseOrderNumber = e.GetInput("customerpurchaseordernumber");

			if (e.GetInput("date") != null)
			{
				try
				{
					// ParseDate signals bad text with ParseException. It is rewrapped as
					// AdapterException carrying the field name and the parser's message, so the
					// caller learns which input failed. The same pattern repeats for every parsed
					// field below.
					so.Date = SageOperation.ParseDate(e.GetInput("date"));
				}
				catch (ParseException vy)
				{
					throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "date", vy.Message));
				}
			}
		
			if (e.GetInput("shipvia") != null)
				so.ShipVia = e.GetInput("shipvia");

			if (e.GetInput("shipdate") != null)
			{
				try
				{
					so.ShipDate = SageOperation.ParseDate(e.GetInput("shipdate"));
				}
				catch (ParseException ci)
				{
					throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "shipdate", ci.Message));
				}
			}

			if (e.GetInput("shipbydate") != null)
			{
				try
				{
					so.ShipByDate = SageOperation.ParseDate(e.GetInput("shipbydate"));
				}
				catch (ParseException kd)
				{
					throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "shipbydate", kd.Message));
				}
			}

			if (e.GetInput("customernote") != null)
				so.CustomerNote = e.GetInput("customernote");

			if (e.GetInput("freightamount") != null)
			{
				try
				{
					// Freight and discount are parsed as decimals, and a failure is reported under
					// their own input names.
					so.FreightAmount = SageOperation.ParseDecimal(e.GetInput("freightamount"));
				}
				catch (ParseException mo)
				{
					throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "freightamount", mo.Message));
				}
			}

			if (e.GetInput("discountamount") != null)
			{
				try
				{
					so.DiscountAmount = SageOperation.ParseDecimal(e.GetInput("discountamount"));
				}
				catch (ParseException wk)
				{
					throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountamount", wk.Message));
				}
			}

			if (e.GetInput("discountdate") != null)
			{
				try
				{
					so.DiscountDate = SageOperation.ParseDate(e.GetInput("discountdate"));
				}
				catch (ParseException qdx)
				{
					throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountdate", qdx.Message));
				}
			}

			if (e.GetInput("isclosed") != null)
				so.IsClosed = SageOperation.ParseBoolean(e.GetInput("isclosed"), false);

			if (e.GetInput("isdropship") != null)
				so.IsDropShip = SageOperation.ParseBoolean(e.GetInput("isdropship"), false);

			if (!string.IsNullOrEmpty(e.GetInput("salestaxcodeid")))
			{
				// The tax code applies to the order as a whole. An unknown id aborts the request
				// in the same way as an unknown customer.
				Sage.Peachtree.API.SalesTaxCode taxCode = this.FindSalesTaxCode(c, e.GetInput("salestaxcodeid"));
				if (taxCode != null)
					so.SalesTaxCodeReference = taxCode.Key;
				else
					throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "salestaxcodeid"));
			}

			// Line items come from the context's item rows, which PopulateRows fills from the
			// ItemAggregate text before any line is built.
			ItemRowCollection fg = e.GetItemRows();
			string dnf = e.GetInput("ItemAggregate");
			
			try
			{
				PopulateRows(dnf, fg);
			}
			catch (System.Exception)
			{
				// Any exception from PopulateRows becomes one fixed message, and the original
				// exception's detail is dropped.
				throw new AdapterException("Your input ItemAggregate was wrong, please check your input.");
			}
			
			// The number of lines is the largest value count among the row names matching "item*".
			// Example: itemquantity with 3 values and itemdescription with 2 gives icount = 3, so
			// three lines are added.
			string[] xuy = fg.GetNames("item*");

			int i = 0;
			int icount = 0;
			for (; i < xuy.Length; ++i)
			{
				if (fg.GetCount(xuy[i]) > icount)
					icount = fg.GetCount(xuy[i]);
			}

			for (i = 0; i < icount; ++i)
			{
				// A line is added for every index up to icount, even when every field at that
				// index is empty, so each index yields exactly one order line.
				Sage.Peachtree.API.SalesOrderLine soLine = so.AddLine();
				if (!string.IsNullOrEmpty(fg.GetValue("itemquantity", i)))
				{
					try
					{
						// Quantity, unit price and amount are each set only when given, and parse
						// errors report the row field name rather than the index.
						soLine.Quantity = SageOperation.ParseDecimal(fg.GetValue("itemquantity", i));
					}
					catch (ParseException vh)
					{
						throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemquantity", vh.Message));
					}
				}

				// Description uses a != null check, so an empty value is assigned, whereas the
				// numeric fields skip empty values.
				if (fg.GetValue("itemdescription", i) != null)
					soLine.Description = fg.GetValue("itemdescription", i);


				if (!string.IsNullOrEmpty(fg.GetValue("itemunitprice", i)))
				{
					try
					{
						soLine.UnitPrice = SageOperation.ParseDecimal(fg.GetValue("itemunitprice", i));
					}
					catch (ParseException yoi)
					{
						throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemunitprice", yoi.Message));
					}
				}

				if (!string.IsNullOrEmpty(fg.GetValue("itemtaxtype", i)))
				{
					
					try
					{
						// The tax type is parsed as an integer and stored as given, with no check
						// against known tax types in this method.
						soLine.SalesTaxType = SageOperation.ParseInt(fg.GetValue("itemtaxtype", i));
					}
					catch (ParseException qv)
					{
						throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemtaxtype", qv.Message));
					}
				}

				if (!string.IsNullOrEmpty(fg.GetValue("itemamount", i)))
				{
					try
					{
						soLine.Amount = SageOperation.ParseDecimal(fg.GetValue("itemamount", i));
					}
					catch (ParseException estd)
					{
						throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemamount", estd.Message));
					}
				}

				if (!string.IsNullOrEmpty(fg.GetValue("itemjobid", i)))
				{

					// Jobs are looked up separately for each line. An unknown job id on any one
					// line aborts the whole order, including lines that were already built.
					Sage.Peachtree.API.Job job = this.FindJob(c, fg.GetValue("itemjobid", i));
					if (job != null)
						soLine.JobReference = job.Key;
					else
						throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "itemjobid"));
				}

				if (!string.IsNullOrEmpty(fg.GetValue("inventoryitemid", i)))
				{

					// Inventory items are resolved by id in the same way, so a bad id on one line
					// rejects the whole order.
					Sage.Peachtree.API.InventoryItem invItem = this.FindInventoryItem(c, fg.GetValue("inventoryitemid", i));
					if (invItem != null)
						soLine.InventoryItemReference = invItem.Key;
					else
						throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "inventoryitemid"));
				}
				
			}

			// Save runs only after the header and all lines are filled in. The saved order is
			// returned as a plain object for the inherited flow to handle.
			so.Save();
			
			object r = so;
			return r;
		}
		protected override object LoadEntity(Sage.Peachtree.API.Company c)
		{
			// Loading existing sales orders is not supported here; this adapter only creates them.
			throw new System.NotSupportedException();
		}

		protected override void SaveEntity(RequestContext e, Sage.Peachtree.API.Company c, Sage.Peachtree.API.Entity ent)
		{
			// Outputs are written only when the entity is a SalesOrder. Any other entity type is
			// ignored without error, and the base SaveEntity is not called for it either.
			Sage.Peachtree.API.SalesOrder so = ent as Sage.Peachtree.API.SalesOrder;
			if (so != null)
			{
				WriteOutputs(e, c, so);
				base.SaveEntity(e, c, ent);
			}
		}
		protected override string GetEntityTypeName()
		{
			// Gives the API type name, "SalesOrder", which GetInfoXml also passes to the address
			// description helpers.
			string w = typeof(Sage.Peachtree.API.SalesOrder).Name;
			return w;
		}

		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression p)
		{
			// Builds an equality filter on SalesOrder.Key. The operand's text is parsed into a
			// Guid by ParseGuid and then wrapped as a SalesOrder entity reference.
			Sage.Peachtree.API.Collections.Generic.FilterExpression fj = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("SalesOrder.Key"),
				Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.SalesOrder>(this.ParseGuid(p.Operand.Value))));
			
			return fj;
		}
		private void WriteOutputs(RequestContext e, Sage.Peachtree.API.Company c, Sage.Peachtree.API.SalesOrder so)
		{
			// The key is written as the Guid's string form, which is the same value BuildKeyFilter
			// parses back when filtering.
			WriteValue(e, "key", so.Key.Guid.ToString());
			WriteValue(e, "referencenumber", so.ReferenceNumber);
			// Customer, billing and shipping outputs all depend on the customer reference. Only
			// the customer's name and id are written, not the id that was given as input.
			if (!(so.CustomerReference.IsEmpty))
			{
				// Load fetches the referenced customer from the company, so its current name and
				// contacts are reported.
				Sage.Peachtree.API.Customer cust = so.CustomerReference.Load(c);
				
				WriteValue(e, "customername", cust.Name);
				WriteValue(e, "customerid", cust.ID);

				// Billing comes only from the customer's bill-to contact. If that contact or its
				// address is missing, empty billing values are written so the output fields are
				// still present.
				if (cust.BillToContact != null && cust.BillToContact.Address != null)
				{
					this.WriteAddressBasic(e, cust.BillToContact.Address, "billing");
					WriteValue(e, "billingname", cust.BillToContact.Name);
				}
				else
				{
					this.WriteEmptyAddress(e, "billing");
					WriteValue(e, "billingname", "");
				}

				if (cust.ShipToContact != null && cust.ShipToContact.Address != null)
				{
					// When no shipping name or address was given on the order, the customer's
					// default ship-to is reported instead. If the customer has no ship-to contact,
					// the order's own ship-to is reported when present, and shipping is otherwise
					// reported as empty.
					if (this.IsAddressEmpty(so.ShipToAddress))
					{
						this.WriteAddressBasic(e, cust.ShipToContact.Address, "shipping");
						WriteValue(e, "shippingname", cust.ShipToContact.Name);
					}
					else
					{
						WriteValue(e, "shippingname", so.ShipToAddress.Name);
						this.WriteAddressBasic(e, so.ShipToAddress.Address, "shipping");
					}
				}
				else if (!this.IsAddressEmpty(so.ShipToAddress))
				{
					WriteValue(e, "shippingname", so.ShipToAddress.Name);
					this.WriteAddressBasic(e, so.ShipToAddress.Address, "shipping");
				}
				else
				{
					this.WriteEmptyAddress(e, "shipping");
					WriteValue(e, "shippingname", "");
				}
			}
			else
			{
				// With no customer, customer fields and both addresses are written as empty
				// values.
				WriteValue(e, "customername", "");
				WriteValue(e, "customerid", "");

				this.WriteEmptyAddress(e, "billing");
				this.WriteEmptyAddress(e, "shipping");

				WriteValue(e, "shippingname", "");
			}

			if (!(so.SalesRepresentativeReference.IsEmpty))
			{
				// The sales rep is loaded from the reference so the employee's name and id can be
				// reported. An empty reference gives empty strings for both.
				Sage.Peachtree.API.Employee emp = so.SalesRepresentativeReference.Load(c);
				
				WriteValue(e, "salesrepresentativename", emp.Name);
				WriteValue(e, "salesrepresentativeid", emp.ID);
			}
			else
			{
				WriteValue(e, "salesrepresentativename", "");
				WriteValue(e, "salesrepresentativeid", "");
			}

			WriteValue(e, "termsdescription", so.TermsDescription);
			WriteValue(e, "customerpurchaseordernumber", so.CustomerPurchaseOrderNumber);
			// Date is written directly because it is not nullable. The ship, ship-by and discount
			// dates below are nullable and are written as empty strings when they have no value.
			WriteDate(e, "date", so.Date);
			WriteValue(e, "shipvia", so.ShipVia);
			if (so.ShipDate.HasValue)
			{
				WriteDate(e, "shipdate", so.ShipDate.Value);
			}else
			{
				WriteValue(e, "shipdate", "");
			}
			if (so.ShipByDate.HasValue)
			{
				WriteDate(e, "shipbydate", so.ShipByDate.Value);

			}else
			{
				WriteValue(e, "shipbydate", "");
			}
			WriteValue(e, "customernote", so.CustomerNote);
			// Amount and sales tax amount are not inputs; they are read back from the saved order.
			WriteDecimal(e, "freightamount", so.FreightAmount);
			WriteDecimal(e, "amount", so.Amount);
			WriteDecimal(e, "discountamount", so.DiscountAmount);
			if (so.DiscountDate.HasValue)
			{
				WriteDate(e, "discountdate", so.DiscountDate.Value);
			}else
			{
				WriteValue(e, "discountdate", "");
			}
			// Booleans are written with ToString, which gives "True" or "False".
			WriteValue(e, "isclosed", so.IsClosed.ToString());
			WriteValue(e, "isdropship", so.IsDropShip.ToString());
			WriteValue(e, "isdeleteallowed", so.IsDeleteAllowed.ToString());
			WriteValue(e, "issaveallowed", so.IsSaveAllowed.ToString());
			WriteDecimal(e, "salestaxamount", so.SalesTaxAmount);
			if (!(so.SalesTaxCodeReference.IsEmpty))
			{
				// The tax code is loaded so both its description and its id can be reported. With
				// no reference, both are written as empty strings.
				Sage.Peachtree.API.SalesTaxCode tax = so.SalesTaxCodeReference.Load(c);
				

				WriteValue(e, "salestaxcodedescription", tax.Description);
				WriteValue(e, "salestaxcodeid", tax.ID);
			}
			else
			{
				WriteValue(e, "salestaxcodedescription", "");
				WriteValue(e, "salestaxcodeid", "");
			}
			WriteInt(e, "itemcount", so.SalesOrderLines.Count);
			
		}

		/// <summary>
		/// Returns true only when the name and every listed address field are null. An empty string
		/// counts as a value, so an address whose name is "" is not empty. This result decides
		/// whether WriteOutputs reports the order's own ship-to or falls back to the customer's.
		/// </summary>
		private bool IsAddressEmpty(Sage.Peachtree.API.NameAndAddress na)
		{
			bool result;
			if (na.Name == null && na.Address.Address1 == null && na.Address.Address2 == null
				 && na.Address.City == null && na.Address.Country == null && na.Address.SalesTaxCode == null
					  && na.Address.State == null && na.Address.Zip == null)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
