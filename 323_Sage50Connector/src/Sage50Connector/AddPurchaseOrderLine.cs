/*
 * Adds one line item to an existing Sage 50 purchase order and reports the order with all of its
 * lines back to the caller. Run hands off to RunWithEntity. ProcessCompany then drives
 * ProcessEntities over PurchaseOrder entities using load modifiers built from the request, and
 * BuildFilterExpression narrows the search to the order named by the purchaseorderkey input.
 * OnBeforeSave copies header inputs onto the matched order, appends a single new line filled by
 * ApplyLineItem, and saves the order. SaveEntity then emits one output row per line of that order,
 * each carrying the line fields plus the header fields written by WritePurchaseOrder.
 */
using System;
using System.Transactions;
using System.ComponentModel;

using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;
using Sage50Connector;

namespace Sage50Connector {
	/// <summary>
	/// Operation that locates a purchase order by key, appends exactly one line to it, and writes
	/// every line back as a separate output row; it overrides SageOperation hooks for filtering,
	/// editing, loading and writing.
	/// </summary>
	class AddPurchaseOrderLine : SageOperation, IOperation {
		static string operationName = "addpurchaseorderlinetem";

		/// <summary>
		/// Builds the metadata XML that declares the operation's inputs and outputs; the method
		/// only concatenates fixed fragments and the shared fragments from SageOperation, so the
		/// returned text is the same on every call.
		/// </summary>
		public String BuildInfoXml() {
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("<rsb:info                                                     desc='Adds a purchaseorderlineitem in Sage 50'>");
			builder.Append(SageOperation.namespaceDeclaration);
			builder.Append(SageOperation.requiredInputs);
			// Passing false here and to AddressInputsWithoutSalesTax selects a variant of the
			// shared input fragments; the flag's effect is defined in SageOperation.
			builder.Append(SageOperation.SearchCriteriaInputs(false));
			builder.Append("<input name='purchaseorderkey'                                desc='The key of the purchaseorder but not purchaseorderlineitem.' required = 'true' />");
			builder.Append("<input name='accountid'                                       desc='The account id of the purchaseorder.' />");
			builder.Append("<input name='date'                                            desc='The date of the purchaseorder.' />");
			builder.Append("<input name='referencenumber'                                 desc='The reference number of the purchaseorder.' />");
			builder.Append("<input name='customerid'                                      desc='The customer id in the purchaseorder.' />");
			builder.Append("<input name='discountamount'                                  desc='The discount amount in the purchaseorser.' />");
			builder.Append("<input name='goodthroughdate'                                 desc='The good throught date of the purchaseorder.' />");
			builder.Append("<input name='internalnote'                                    desc='The internal note in the purchaseorder.' />");
			builder.Append("<input name='isclosed'                                        desc='This property indicates whether the purchaseorder is closed.' />");
			builder.Append("<input name='isdropship'                                      desc='This property indicates whether is drop ship in the purchaseorder.' />");
			builder.Append("<input name='mainaddressname'                                 desc='The remit name of the address.' />");
			// GetEntityTypeName yields "PurchaseOrder", which the shared address helpers receive
			// for both the main and shipping address blocks.
			builder.Append(SageOperation.AddressInputsWithoutSalesTax("mainaddress", this.GetEntityTypeName(), false));
			builder.Append("<input name='shippingname'                                    desc='The ship to name of the address.' />");
			builder.Append(SageOperation.AddressInputsWithoutSalesTax("shipping", this.GetEntityTypeName(), false));
			builder.Append("<input name='printvendornoteafterlineitems'                   desc='This property indicates whether print vendor note after line items.' />");
			builder.Append("<input name='itemaccountid'                                   desc='The account id in the purchase order line of the purchaseorder.' />");
			builder.Append("<input name='itemamount'                                      desc='The amount in the purchase order line of the purchaseorder.' />");
			builder.Append("<input name='itemdescription'                                 desc='The description in the purchase order line of the purchaseorder.' />");
			builder.Append("<input name='iteminventoryitemid'                             desc='The inventory id in the purchase order line of the purchaseorder.' />");
			builder.Append("<input name='itemjobid'                                       desc='The job id in the purchase order line of the purchaseorder.' />");
			builder.Append("<input name='itemquantity'                                    desc='The quantity in the purchase order line of the purchaseorder.' />");
			builder.Append("<input name='itemunitprice'                                   desc='The unit price in the purchase order line of the purchaseorder.' />");
			builder.Append("<input name='shipvia'                                         desc='The ship mathod in the purchaseorder.' />");
			builder.Append("<input name='termsdescription'                                desc='The terms description of the purchaseorder.' />");
			builder.Append("<input name='vendornote'                                      desc='The vendor note in the purchaseorder.' />");
			builder.Append("<input name='vendorid'                                        desc='The vendor reference id of the purchaseorder.' />");
			// The composite key format documented here matches what SaveEntity writes: the order
			// GUID, a pipe, then the line GUID, for example "aaaa...|bbbb...".
			builder.Append("<output name='sage50:key'                                     desc='The primary key of the purchaseorderlineitem, and format PurchaseOrderKey|LineItemKey' />");
			builder.Append("<output name='sage50:purchaseorderkey'                        desc='The key of the purchaseorder but not purchaseorderlineitem.' />");
			builder.Append("<output name='sage50:accountid'                               desc='The account id of the purchaseorder.' />");
			builder.Append("<output name='sage50:accountdescription'                      desc='The account description of the purchaseorder' />");
			builder.Append("<output name='sage50:amount'                                  desc='The amount of the purchaseorder.' />");
			builder.Append("<output name='sage50:date'                                    desc='The date of the purchaseorder' />");
			builder.Append("<output name='sage50:isposted'                                desc='This property indicates whether the purchaseorder is posted. TBD' />");
			builder.Append("<output name='sage50:lastsavedat'                             desc='The last save date of the purchaseorder.' />");
			builder.Append("<output name='sage50:referencenumber'                         desc='The reference number of the purchaseorder. ' />");
			builder.Append("<output name='sage50:customerid'                              desc='The customer id in the purchaseorder. ' />");
			builder.Append("<output name='sage50:customername'                            desc='The customer name in the purchaseorder. ' />");
			builder.Append("<output name='sage50:discountamount'                          desc='The discount amount in the purchaseorser.' />");
			builder.Append("<output name='sage50:goodthroughdate'                         desc='The good throught date of the purchaseorder. ' />");
			builder.Append("<output name='sage50:internalnote'                            desc='The internal note in the purchaseorder. ' />");
			builder.Append("<output name='sage50:isclosed'                                desc='This property indicates whether the purchaseorder is closed. ' />");
			builder.Append("<output name='sage50:isdeleteallowed'                         desc='This property indicates whether the purchaseorder is deleted allowed. TBD.' />");
			builder.Append("<output name='sage50:isdropship'                              desc='This property indicates whether is drop ship in the purchaseorder. TBD.' />");
			builder.Append("<output name='sage50:issaveallowed'                           desc='This property indicates whether the purchaseorder is allow save. TBD' />");
			builder.Append("<output name='sage50:mainaddressname'                         desc='The remit name of the address. TBD.' />");
			builder.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "mainaddress", this.GetEntityTypeName()));
			builder.Append("<output name='sage50:shippingname'                            desc='The ship to name of the address. TBD.' />");
			builder.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "shipping", this.GetEntityTypeName()));
			builder.Append("<output name='sage50:printvendornoteafterlineitems'           desc='This property indicates whether print vendor note after line items. TBD' />");
			// Outputs whose names end in # are written once per line item by SaveEntity, while the
			// unmarked outputs repeat the order-level values on each row.
			builder.Append("<output name='sage50:lineitemkey#'                            desc='The key of the lineitem. TBD' />");
			builder.Append("<output name='sage50:itemaccountid#'                          desc='The account id in the purchase order line of the purchaseorder. TBD' />");
			builder.Append("<output name='sage50:itemamount#'                             desc='The amount in the purchase order line of the purchaseorder.' />");
			builder.Append("<output name='sage50:itemdescription#'                        desc='The description in the purchase order line of the purchaseorder. TBD' />");
			builder.Append("<output name='sage50:itemisused#'                             desc='This property indicates whether the purchase order line is used of the purchaseorder. TBD.' />");
			builder.Append("<output name='sage50:iteminventoryitemid#'                    desc='The inventory id in the purchase order line of the purchaseorder.' />");
			builder.Append("<output name='sage50:itemjobid#'                              desc='The job id in the purchase order line of the purchaseorder.' />");
			builder.Append("<output name='sage50:itemquantity#'                           desc='The quantity in the purchase order line of the purchaseorder.' />");
			builder.Append("<output name='sage50:itemquantityreceived#'                   desc='The received quantity in the purchase order line of the purchaseorder. ' />");
			builder.Append("<output name='sage50:itemunitprice#'                          desc='The unit price in the purchase order line of the purchaseorder. TBD' />");
			builder.Append("<output name='sage50:shipvia'                                 desc='The ship mathod in the purchaseorder.' />");
			builder.Append("<output name='sage50:termsdescription'                        desc='The terms description of the purchaseorder.' />");
			builder.Append("<output name='sage50:vendornote'                              desc='The vendor note in the purchaseorder.' />");
			builder.Append("<output name='sage50:vendorreferenceid'                       desc='The vendor reference id of the purchaseorder.' />");
			builder.Append("</rsb:info>");
			string result = builder.ToString();
			return result;
		}

		/// <summary>
		/// Entry point; all work is delegated to RunWithEntity in SageOperation, which uses the
		/// overrides below.
		/// </summary>
		public void Run(RequestContext context) {
			RunWithEntity(context);
		}

		/// <summary>
		/// Builds load modifiers from the request and processes PurchaseOrder entities from a
		/// PurchaseOrderList, so this operation edits existing orders instead of creating new ones.
		/// </summary>
		protected override object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company) {
			Sage.Peachtree.API.Collections.Generic.LoadModifiers modifiers = BuildLoadModifiers(context);
			ProcessEntities<Sage.Peachtree.API.PurchaseOrder, Sage.Peachtree.API.PurchaseOrderList>(context, company, modifiers);
			// The return value is always null; results reach the caller only through the Write
			// calls made while entities are processed.
			object result = null;
			return result;
		}

		/// <summary>
		/// Turns the purchaseorderkey input into a filter comparing the Key property to the
		/// supplied text.
		/// </summary>
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression(RequestContext context) {
			string key = context.GetInput("purchaseorderkey");
			if (key != null) {
				// The key is passed on as a constant string; BuildFilterFromCondition in
				// SageOperation decides how that condition becomes a Sage filter.
				ComparisonExpression condition = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property), "=", new FilterOperand(key, OperandKind.Constant));
				return BuildFilterFromCondition(condition);
			}
			// With no purchaseorderkey input, null is returned and no key filter is applied by
			// this method.
			return null;
		}

		/// <summary>
		/// Copies request inputs onto the matched order, adds one line, and saves, all before the
		/// base hook runs.
		/// </summary>
		protected override void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity) {
			Sage.Peachtree.API.PurchaseOrder order = entity as Sage.Peachtree.API.PurchaseOrder;
			// Header fields are set only when the entity really is a PurchaseOrder; each input is
			// applied only when present, so omitted inputs leave the stored values unchanged.
			if (order != null) {
				// For accountid, customerid and vendorid an empty string counts as absent, so the
				// existing reference is kept; a non-empty ID that cannot be found raises
				// AdapterException naming the field.
				if (!String.IsNullOrEmpty(context.GetInput("accountid"))) {
					var account = FindAccount(company, context.GetInput("accountid"));
					if (account != null) {
						order.AccountReference = account.Key;
					} else {
						throw new AdapterException(string.Format(fieldNotFoundMessage, "accountid"));
					}
				}
				// Date inputs go through SageOperation.ParseDate, and a ParseException is rethrown
				// as AdapterException carrying the field name and the parser's message.
				if (context.GetInput("date") != null) {
					try {
						order.Date = SageOperation.ParseDate(context.GetInput("date"));
					} catch (ParseException caught) {
						ParseException error = caught;
						throw new AdapterException(string.Format(invalidInputMessage, "date", error.Message));
					}
				}
				if (context.GetInput("referencenumber") != null) {
					order.ReferenceNumber = context.GetInput("referencenumber");
				}
				if (!String.IsNullOrEmpty(context.GetInput("customerid"))) {
					var customer = FindCustomer(company, context.GetInput("customerid"));
					if (customer != null) {
						order.CustomerReference = customer.Key;
					} else {
						throw new AdapterException(string.Format(fieldNotFoundMessage, "customerid"));
					}
				}
				if (context.GetInput("goodthroughdate") != null) {
					try {
						order.GoodThroughDate = SageOperation.ParseDate(context.GetInput("goodthroughdate"));
					} catch (ParseException caught) {
						ParseException error = caught;
						throw new AdapterException(string.Format(invalidInputMessage, "goodthroughdate", error.Message));
					}
				}
				if (context.GetInput("internalnote") != null) {
					order.InternalNote = context.GetInput("internalnote");
				}
				// Boolean inputs are converted by SageOperation.ParseBoolean with false as its
				// second argument.
				if (context.GetInput("isclosed") != null) {
					order.IsClosed = SageOperation.ParseBoolean(context.GetInput("isclosed"), false);
				}
				if (context.GetInput("isdropship") != null) {
					order.IsDropShip = SageOperation.ParseBoolean(context.GetInput("isdropship"), false);
				}
				// The address name is set only when supplied, while ReadAddressBasic is called on
				// every run and receives the "mainaddress" or "shipping" prefix to pick its
				// inputs.
				if (context.GetInput("mainaddressname") != null) {
					order.MainAddress.Name = context.GetInput("mainaddressname");
				}
				ReadAddressBasic(context, order.MainAddress.Address, "mainaddress");
				if (context.GetInput("shippingname") != null) {
					order.ShipToAddress.Name = context.GetInput("shippingname");
				}
				ReadAddressBasic(context, order.ShipToAddress.Address, "shipping");
				if (context.GetInput("printvendornoteafterlineitems") != null) {
					order.PrintVendorNoteAfterLineItems = SageOperation.ParseBoolean(context.GetInput("printvendornoteafterlineitems"), false);
				}
				// AddLine appends a fresh line to the order, so each request adds one line and
				// never edits an existing one; running it twice with the same inputs yields two
				// lines.
				Sage.Peachtree.API.PurchaseOrderLine line = order.AddLine();
				// The new line is filled before the remaining header fields are set; a lookup or
				// parse failure inside ApplyLineItem throws before Save is reached.
				ApplyLineItem(context, company, line);
				if (context.GetInput("shipvia") != null) {
					order.ShipVia = context.GetInput("shipvia");
				}
				if (context.GetInput("termsdescription") != null) {
					order.TermsDescription = context.GetInput("termsdescription");
				}
				if (context.GetInput("vendornote") != null) {
					order.VendorNote = context.GetInput("vendornote");
				}
				if (!String.IsNullOrEmpty(context.GetInput("vendorid"))) {
					var vendor = FindVendor(company, context.GetInput("vendorid"));
					if (vendor != null) {
						order.VendorReference = vendor.Key;
					} else {
						throw new AdapterException(string.Format(fieldNotFoundMessage, "vendorid"));
					}
				}
			}
			// Discount amount is parsed as a decimal; a ParseException becomes an AdapterException
			// naming discountamount, like the other numeric inputs.
			if (context.GetInput("discountamount") != null) {
				try {
					((Sage.Peachtree.API.PurchaseOrder)entity).DiscountAmount = SageOperation.ParseDecimal(context.GetInput("discountamount"));
				} catch (ParseException caught) {
					ParseException error = caught;
					throw new AdapterException(string.Format(invalidInputMessage, "discountamount", error.Message));
				}
			}
			((Sage.Peachtree.API.PurchaseOrder)entity).Save();
			base.OnBeforeSave(context, company, entity);
		}

		/// <summary>
		/// Returns the PurchaseOrderList from the company's PurchaseOrderFactory as an object;
		/// loading and filtering of that list are handled elsewhere.
		/// </summary>
		protected override object LoadEntity(Sage.Peachtree.API.Company company) {
			object list = company.Factories.PurchaseOrderFactory.List();
			return list;
		}

		/// <summary>
		/// Writes one output row per line of the order, not just for the line added in this
		/// request; an order with three lines produces three rows.
		/// </summary>
		protected override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity) {
			Sage.Peachtree.API.PurchaseOrder order = entity as Sage.Peachtree.API.PurchaseOrder;
			if (order != null) {
				foreach (var line in order.PurchaseOrderLines) {
					// Composite key: the order GUID and the line GUID joined by "|", for example
					// order A and line B give "A|B".
					WriteValue(context, "key", ((Sage.Peachtree.API.EntityReference)order.Key).Guid.ToString() + "|" + ((Sage.Peachtree.API.EntityReference)line.Key).Guid.ToString());
					WriteValue(context, "lineitemkey#", ((Sage.Peachtree.API.EntityReference)line.Key).Guid.ToString());
					// Reference fields are loaded only when not empty; an empty reference is
					// written as an empty string instead of calling Load.
					if (!((Sage.Peachtree.API.EntityReference)((Sage.Peachtree.API.TransactionLine)line).AccountReference).IsEmpty) {
						WriteValue(context, "itemaccountid#", ((Sage.Peachtree.API.TransactionLine)line).AccountReference.Load(company).ID);
					} else {
						WriteValue(context, "itemaccountid#", "");
					}
					WriteDecimal(context, "itemamount#", ((Sage.Peachtree.API.TransactionLine)line).Amount);
					WriteValue(context, "itemdescription#", ((Sage.Peachtree.API.TransactionLine)line).Description);
					WriteValue(context, "itemisused#", ((Sage.Peachtree.API.TransactionLine)line).IsUsed.ToString());
					// The inventory item reference is loaded and cast to InventoryItem so its ID
					// can be written.
					if (!line.InventoryItemReference.IsEmpty) {
						Sage.Peachtree.API.InventoryItem item = line.InventoryItemReference.Load(company) as Sage.Peachtree.API.InventoryItem;
						WriteValue(context, "iteminventoryitemid#", item.ID);
					} else {
						WriteValue(context, "iteminventoryitemid#", "");
					}
					if (!((Sage.Peachtree.API.EntityReference)line.JobReference).IsEmpty) {
						WriteValue(context, "itemjobid#", line.JobReference.Load(company).ID);
					} else {
						WriteValue(context, "itemjobid#", "");
					}
					// Quantity, received quantity and unit price are written as decimals through
					// WriteDecimal.
					WriteDecimal(context, "itemquantity#", line.Quantity);
					WriteDecimal(context, "itemquantityreceived#", line.QuantityReceived);
					WriteDecimal(context, "itemunitprice#", line.UnitPrice);
					// Order-level values are written again on every iteration so each row is
					// complete on its own.
					WritePurchaseOrder(context, company, order);
					// Calls the base SaveEntity once per line, after that line's values and the
					// order values have been written.
					base.SaveEntity(context, company, entity);
				}
			}
		}

		/// <summary>
		/// Returns the CLR type name of PurchaseOrder, "PurchaseOrder", which is used to label the
		/// address input and output fragments.
		/// </summary>
		protected override string GetEntityTypeName() {
			string name = typeof(Sage.Peachtree.API.PurchaseOrder).Name;
			return name;
		}

		/// <summary>
		/// Builds an equality filter on PurchaseOrder.Key, turning the condition's right operand
		/// into a GUID via ParseGuid and then into a typed PurchaseOrder entity reference.
		/// </summary>
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression condition) {
			Sage.Peachtree.API.Collections.Generic.FilterExpression filter = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("PurchaseOrder.Key"), Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.PurchaseOrder>(ParseGuid(condition.RightOperand.Value))));
			return filter;
		}

		/// <summary>
		/// Copies the item-prefixed inputs onto the new line; each lookup or parse failure becomes
		/// an AdapterException naming the input.
		/// </summary>
		private void ApplyLineItem(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.PurchaseOrderLine line) {
			// This check uses != null, so unlike the IsNullOrEmpty checks below, an empty
			// itemaccountid string is still passed to FindAccount.
			if (context.GetInput("itemaccountid") != null) {
				var account = FindAccount(company, context.GetInput("itemaccountid"));
				if (account != null) {
					line.AccountReference = account.Key;
				} else {
					throw new AdapterException(string.Format(fieldNotFoundMessage, "itemaccountid"));
				}
			}
			// Quantity, unit price and amount are set in that order; when all three are given,
			// each value is assigned as supplied in this sequence.
			if (context.GetInput("itemquantity") != null) {
				try {
					((Sage.Peachtree.API.TransactionLine)line).Quantity = SageOperation.ParseDecimal(context.GetInput("itemquantity"));
				} catch (ParseException caught) {
					ParseException error = caught;
					throw new AdapterException(string.Format(invalidInputMessage, "itemquantity", error.Message));
				}
			}
			if (context.GetInput("itemdescription") != null) {
				((Sage.Peachtree.API.TransactionLine)line).Description = context.GetInput("itemdescription");
			}
			if (context.GetInput("itemunitprice") != null) {
				try {
					((Sage.Peachtree.API.TransactionLine)line).UnitPrice = SageOperation.ParseDecimal(context.GetInput("itemunitprice"));
				} catch (ParseException caught) {
					ParseException error = caught;
					throw new AdapterException(string.Format(invalidInputMessage, "itemunitprice", error.Message));
				}
			}
			if (context.GetInput("itemamount") != null) {
				try {
					((Sage.Peachtree.API.TransactionLine)line).Amount = SageOperation.ParseDecimal(context.GetInput("itemamount"));
				} catch (ParseException caught) {
					ParseException error = caught;
					throw new AdapterException(string.Format(invalidInputMessage, "itemamount", error.Message));
				}
			}
			// Job and inventory item are skipped when the input is null or empty, leaving those
			// references unset on the new line.
			if (!String.IsNullOrEmpty(context.GetInput("itemjobid"))) {
				var job = FindJob(company, context.GetInput("itemjobid"));
				if (job != null) {
					((Sage.Peachtree.API.TransactionLine)line).JobReference = job.Key;
				} else {
					throw new AdapterException(string.Format(fieldNotFoundMessage, "itemjobid"));
				}
			}
			if (!String.IsNullOrEmpty(context.GetInput("iteminventoryitemid"))) {
				var item = FindInventoryItem(company, context.GetInput("iteminventoryitemid"));
				if (item != null) {
					// The found item is cast to Entity so its Key can be assigned as the line's
					// inventory item reference.
					line.InventoryItemReference = ((Sage.Peachtree.API.Entity)item).Key;
				} else {
					throw new AdapterException(string.Format(fieldNotFoundMessage, "iteminventoryitemid"));
				}
			}
		}

		/// <summary>
		/// Writes the order-level outputs, loading referenced account, customer and vendor records
		/// to report their IDs and names.
		/// </summary>
		private void WritePurchaseOrder(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.PurchaseOrder order) {
			WriteValue(context, "purchaseorderkey", ((Sage.Peachtree.API.EntityReference)order.Key).Guid.ToString());
			// An empty account reference writes empty strings for both accountid and
			// accountdescription.
			if (!((Sage.Peachtree.API.EntityReference)((Sage.Peachtree.API.Transaction)order).AccountReference).IsEmpty) {
				var account = ((Sage.Peachtree.API.Transaction)order).AccountReference.Load(company);
				WriteValue(context, "accountid", account.ID);
				WriteValue(context, "accountdescription", account.Description);
			} else {
				WriteValue(context, "accountid", "");
				WriteValue(context, "accountdescription", "");
			}
			WriteDecimal(context, "amount", ((Sage.Peachtree.API.Transaction)order).Amount);
			WriteDate(context, "date", ((Sage.Peachtree.API.Transaction)order).Date);
			WriteValue(context, "isposted", ((Sage.Peachtree.API.Transaction)order).IsPosted.ToString());
			WriteDate(context, "lastsavedat", ((Sage.Peachtree.API.Transaction)order).LastSavedAt);
			WriteValue(context, "referencenumber", ((Sage.Peachtree.API.Transaction)order).ReferenceNumber);
			// Shipping output depends on the customer: with no customer, the shipping name and
			// address are written empty even if the order has a ship-to address.
			if (!((Sage.Peachtree.API.EntityReference)order.CustomerReference).IsEmpty) {
				var customer = order.CustomerReference.Load(company);
				WriteValue(context, "customerid", customer.ID);
				WriteValue(context, "customername", customer.Name);
				// When the order's ship-to address is entirely blank, the customer's ShipToContact
				// supplies the shipping name and address; otherwise the order's own values are
				// written.
				if (this.IsAddressEmpty(order.ShipToAddress)) {
					WriteValue(context, "shippingname", customer.ShipToContact.Name);
					WriteAddressBasic(context, customer.ShipToContact.Address, "shipping");
				} else {
					WriteValue(context, "shippingname", order.ShipToAddress.Name);
					WriteAddressBasic(context, order.ShipToAddress.Address, "shipping");
				}
			} else {
				WriteValue(context, "customerid", "");
				WriteValue(context, "customername", "");
				WriteValue(context, "shippingname", "");
				WriteEmptyAddress(context, "shipping");
			}
			WriteDecimal(context, "discountamount", order.DiscountAmount);
			// GoodThroughDate is nullable; a missing value is written as an empty string instead
			// of a date.
			if (order.GoodThroughDate.HasValue) {
				WriteDate(context, "goodthroughdate", order.GoodThroughDate.Value);
			} else {
				WriteValue(context, "goodthroughdate", "");
			}
			WriteValue(context, "internalnote", order.InternalNote);
			WriteValue(context, "isclosed", order.IsClosed.ToString());
			WriteValue(context, "isdeleteallowed", order.IsDeleteAllowed.ToString());
			WriteValue(context, "isdropship", order.IsDropShip.ToString());
			WriteValue(context, "issaveallowed", order.IsSaveAllowed.ToString());
			// The main address is written here from the order, and written again below depending
			// on whether a vendor is set.
			WriteValue(context, "mainaddressname", order.MainAddress.Name);
			WriteAddressBasic(context, order.MainAddress.Address, "mainaddress");
			WriteValue(context, "printvendornoteafterlineitems", order.PrintVendorNoteAfterLineItems.ToString());
			WriteValue(context, "shipvia", order.ShipVia);
			WriteValue(context, "termsdescription", order.TermsDescription);
			WriteValue(context, "vendornote", order.VendorNote);
			// With a vendor set, the vendor ID is written, and a fully blank main address falls
			// back to the vendor's MailToContact; with no vendor, vendorid, mainaddressname and
			// the main address fields are written empty.
			if (!((Sage.Peachtree.API.EntityReference)order.VendorReference).IsEmpty) {
				var vendor = order.VendorReference.Load(company);
				WriteValue(context, "vendorid", vendor.ID);
				if (this.IsAddressEmpty(order.MainAddress)) {
					WriteValue(context, "mainaddressname", vendor.MailToContact.Name);
					WriteAddressBasic(context, vendor.MailToContact.Address, "mainaddress");
				} else {
					WriteValue(context, "mainaddressname", order.MainAddress.Name);
					WriteAddressBasic(context, order.MainAddress.Address, "mainaddress");
				}
			} else {
				WriteValue(context, "vendorid", "");
				WriteValue(context, "mainaddressname", "");
				WriteEmptyAddress(context, "mainaddress");
			}
		}

		/// <summary>
		/// Reports whether a name-and-address block has nothing set, by null checks only.
		/// </summary>
		private bool IsAddressEmpty(Sage.Peachtree.API.NameAndAddress address) {
			// The non-short-circuit & evaluates all eight null checks every time; the result is
			// true only if every one is null, so a field holding an empty string makes the address
			// count as filled.
			if ((address.Name == null) & (address.Address.Address1 == null) & (address.Address.Address2 == null) & (address.Address.City == null) & (address.Address.Country == null) & (address.Address.SalesTaxCode == null) & (address.Address.State == null) & (address.Address.Zip == null)) {
				return (true);
			}
			return (false);
		}

	}

}
