/*
 * Updates one line item of a Sage 50 purchase order, along with the order's header fields, from
 * request parameters, and then writes the saved order back out. The composite key
 * "PurchaseOrderKey|LineItemKey" is split by BuildKeyFilter: the order part filters the load, and
 * the line part is stored in the lineitemkey field. OnBeforeSave applies the inputs to the loaded
 * order, updates the one matching line through Update_PurchaseLineitem, and saves. SaveEntity then
 * emits one output row per line item, and UpdateCom repeats the order-level fields in each row.
 * Because lineitemkey is instance state, the key must be split before OnBeforeSave runs, or that
 * method throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Sage.Peachtree.API;

namespace Sage50Connector
{
	internal class PurchaseOrderUpdater: SageOperation, IOperation
	{
		/// <summary>
		/// Line-item GUID text taken from the part after "|" in the key. BuildKeyFilter sets it,
		/// and OnBeforeSave reads it to choose the line to update. It stays null when the key has
		/// no "|" part.
		/// </summary>
		private string lineitemkey = null;
		private static string SomeName= "Updatepurchaseorderlinetem";
		/// <summary>
		/// Builds the rsb:info XML that declares every input and output of this operation as one
		/// string. The output names ending in "#" are the per-line values that SaveEntity writes
		/// once for each line item.
		/// </summary>
		public string BuildSchema()
		{
			StringBuilder str = new StringBuilder();
			str.Append("<rsb:info                                                     desc='Updates a purchaseorderlineitem in Sage 50'>");
			str.Append(namespaceDeclaration);
			str.Append(requiredInputs);
			str.Append(SearchCriteriaInputs(false));


			// BuildKeyFilter splits this value on "|". Only the first part selects the order; the
			// second part picks the line inside it.
			str.Append("<input name='key'                                             desc='The primary key of the purchaseorderlineitem, and format PurchaseOrderKey|LineItemKey' required = 'true'/>");
			str.Append("<input name='purchaseorderkey'                                desc='The key of the purchaseorder but not purchaseorderlineitem.' />");
			str.Append("<input name='accountid'                                       desc='The account id of the purchaseorder.' />");
			str.Append("<input name='date'                                            desc='The date of the purchaseorder.' />");
			str.Append("<input name='referencenumber'                                 desc='The reference number of the purchaseorder.' />");
			str.Append("<input name='customerid'                                      desc='The customer id in the purchaseorder.' />");

			str.Append("<input name='discountamount'                                  desc='The discount amount in the purchaseorser.' />");
			str.Append("<input name='goodthroughdate'                                 desc='The good throught date of the purchaseorder.' />");
			str.Append("<input name='internalnote'                                    desc='The internal note in the purchaseorder.' />");
			str.Append("<input name='isclosed'                                        desc='This property indicates whether the purchaseorder is closed.' />");
			str.Append("<input name='isdropship'                                      desc='This property indicates whether is drop ship in the purchaseorder.' />");
			str.Append("<input name='mainaddressname'                                 desc='The remit name of the address.' />");
			// The "mainaddress" prefix here must match the prefix OnBeforeSave passes to
			// ReadAddressBasic, so that these inputs are actually read.
			str.Append(AddressInputsWithoutSalesTax("mainaddress", GetEntityTypeName(), false));
			str.Append("<input name='shippingname'                                    desc='The ship to name of the address.' />"); 
			// The "shipping" prefix pairs with the ReadAddressBasic call for ShipToAddress in
			// OnBeforeSave.
			str.Append(AddressInputsWithoutSalesTax("shipping", GetEntityTypeName(), false));
			str.Append("<input name='printvendornoteafterlineitems'                   desc='This property indicates whether print vendor note after line items.' />");
			str.Append("<input name='itemaccountid'                                   desc='The account id in the purchase order line of the purchaseorder.' />");
			str.Append("<input name='itemamount'                                      desc='The amount in the purchase order line of the purchaseorder.' />");
			str.Append("<input name='itemdescription'                                 desc='The description in the purchase order line of the purchaseorder.' />");
			str.Append("<input name='iteminventoryitemid'                             desc='The inventory id in the purchase order line of the purchaseorder.' />");
			str.Append("<input name='itemjobid'                                       desc='The job id in the purchase order line of the purchaseorder.' />");
			str.Append("<input name='itemquantity'                                    desc='The quantity in the purchase order line of the purchaseorder.' />");
			str.Append("<input name='itemunitprice'                                   desc='The unit price in the purchase order line of the purchaseorder.' />");
			str.Append("<input name='shipvia'                                         desc='The ship mathod in the purchaseorder.' />");
			str.Append("<input name='termsdescription'                                desc='The terms description of the purchaseorder.' />");
			str.Append("<input name='vendornote'                                      desc='The vendor note in the purchaseorder.' />");
			str.Append("<input name='vendorid'                                        desc='The vendor reference id of the purchaseorder.' />");


			// SaveEntity rebuilds this key in the same "order|line" form, so an output key can be
			// sent back as the input key.
			str.Append("<output name='sage50:key'                                     desc='The primary key of the purchaseorderlineitem, and format PurchaseOrderKey|LineItemKey' />");
			str.Append("<output name='sage50:purchaseorderkey'                        desc='The key of the purchaseorder but not purchaseorderlineitem.' />");
			str.Append("<output name='sage50:accountid'                               desc='The account id of the purchaseorder.' />");
			str.Append("<output name='sage50:accountdescription'                      desc='The account description of the purchaseorder' />");
			str.Append("<output name='sage50:amount'                                  desc='The amount of the purchaseorder.' />");
			str.Append("<output name='sage50:date'                                    desc='The date of the purchaseorder' />");
			str.Append("<output name='sage50:isposted'                                desc='This property indicates whether the purchaseorder is posted. TBD' />");
			str.Append("<output name='sage50:lastsavedat'                             desc='The last save date of the purchaseorder.' />");
			str.Append("<output name='sage50:referencenumber'                         desc='The reference number of the purchaseorder. ' />");
			str.Append("<output name='sage50:customerid'                              desc='The customer id in the purchaseorder. ' />");
			str.Append("<output name='sage50:customername'                            desc='The customer name in the purchaseorder. ' />");

			str.Append("<output name='sage50:discountamount'                          desc='The discount amount in the purchaseorser.' />");
			str.Append("<output name='sage50:goodthroughdate'                         desc='The good throught date of the purchaseorder. ' />");
			str.Append("<output name='sage50:internalnote'                            desc='The internal note in the purchaseorder. ' />");
			str.Append("<output name='sage50:isclosed'                                desc='This property indicates whether the purchaseorder is closed. ' />");
			str.Append("<output name='sage50:isdeleteallowed'                         desc='This property indicates whether the purchaseorder is deleted allowed. TBD.' />");
			str.Append("<output name='sage50:isdropship'                              desc='This property indicates whether is drop ship in the purchaseorder. TBD.' />");
			str.Append("<output name='sage50:issaveallowed'                           desc='This property indicates whether the purchaseorder is allow save. TBD' />");
			str.Append("<output name='sage50:mainaddressname'                         desc='The remit name of the address. TBD.' />");
			// Written by WriteAddressBasic or WriteEmptyAddress with the same "mainaddress" prefix
			// in UpdateCom.
			str.Append(AddressOutputsWithoutSalesTax("sage50:", "mainaddress", GetEntityTypeName()));
			str.Append("<output name='sage50:shippingname'                            desc='The ship to name of the address. TBD.' />");
			str.Append(AddressOutputsWithoutSalesTax("sage50:", "shipping", GetEntityTypeName()));
			str.Append("<output name='sage50:printvendornoteafterlineitems'           desc='This property indicates whether print vendor note after line items. TBD' />");
			// This output and the other "#" outputs are written inside SaveEntity's per-line loop,
			// so each row carries the values of one line.
			str.Append("<output name='sage50:lineitemkey#'                            desc='The key of the lineitem. TBD' />");
			str.Append("<output name='sage50:itemaccountid#'                          desc='The account id in the purchase order line of the purchaseorder. TBD' />");
			str.Append("<output name='sage50:itemamount#'                             desc='The amount in the purchase order line of the purchaseorder.' />");
			str.Append("<output name='sage50:itemdescription#'                        desc='The description in the purchase order line of the purchaseorder. TBD' />");
			str.Append("<output name='sage50:itemisused#'                             desc='This property indicates whether the purchase order line is used of the purchaseorder. TBD.' />");
			str.Append("<output name='sage50:iteminventoryitemid#'                    desc='The inventory id in the purchase order line of the purchaseorder.' />");
			str.Append("<output name='sage50:itemjobid#'                              desc='The job id in the purchase order line of the purchaseorder.' />");
			str.Append("<output name='sage50:itemquantity#'                           desc='The quantity in the purchase order line of the purchaseorder.' />");
			str.Append("<output name='sage50:itemquantityreceived#'                   desc='The received quantity in the purchase order line of the purchaseorder. ' />");
			str.Append("<output name='sage50:itemunitprice#'                          desc='The unit price in the purchase order line of the purchaseorder. TBD' />");
			str.Append("<output name='sage50:shipvia'                                 desc='The ship mathod in the purchaseorder.' />");
			str.Append("<output name='sage50:termsdescription'                        desc='The terms description of the purchaseorder.' />");
			str.Append("<output name='sage50:vendornote'                              desc='The vendor note in the purchaseorder.' />");
			str.Append("<output name='sage50:vendorreferenceid'                       desc='The vendor reference id of the purchaseorder.' />");
			str.Append("</rsb:info>");
			string strReturn = str.ToString();

			return strReturn;
		}

		/// <summary>
		/// Hands all the work to the base RunWithEntity. This class only supplies the overrides
		/// that base code calls.
		/// </summary>
		public void Prepare(RequestContext param)
		{
			RunWithEntity(param);
		}

		/// <summary>
		/// Builds load modifiers from the request and loads PurchaseOrder records through
		/// PurchaseOrderList. The return value is always null, so results reach the caller only
		/// through the Write calls in SaveEntity and UpdateCom.
		/// </summary>
		protected override object ProcessCompany(RequestContext rsb_param, Company com)
		{
			Sage.Peachtree.API.Collections.Generic.LoadModifiers LoadMode = BuildLoadModifiers(rsb_param);
			LoadRecord<PurchaseOrder, PurchaseOrderList>(rsb_param, com, LoadMode);

			object result = null;
			return result;
		}

		/// <summary>
		/// Returns a filter Key = literal when a key parameter is present, and null otherwise. The
		/// literal is the whole input value, including any "|LineItemKey" part.
		/// </summary>
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression(RequestContext rsb_param)
		{
			string key = rsb_param._GetParam("key");
			if (key != null)
				return BuildFilterFromCondition(new ComparisonExpression(new FilterOperand("Key", OperandKind.Identifier), "=", new FilterOperand(key, OperandKind.Literal)));
			return null;
		}

		/// <summary>
		/// Applies each supplied input to the loaded order. A null parameter leaves its field
		/// unchanged. For the reference IDs accountid, customerid and vendorid, an empty value is
		/// also skipped. An ID that matches no record throws AdapterException, and so does a date
		/// or decimal that fails to parse. A throw partway through leaves the earlier assignments
		/// on the in-memory order without the Save below.
		/// </summary>
		protected override void OnBeforeSave(RequestContext rsb_param, Company com, Entity entity)
		{
			PurchaseOrder purchaseOrder = entity as PurchaseOrder;
			// The "as" cast yields null for a non-PurchaseOrder entity, so this test is false and
			// all the header and line updates are skipped.
			if (purchaseOrder is PurchaseOrder)
			{
				if (!String.IsNullOrEmpty(rsb_param._GetParam("accountid")))
				{
					Account account = FindAccount(com, rsb_param._GetParam("accountid"));
					if (account != null)
					{
						purchaseOrder.AccountReference = account.Key;
					}
					else
					{
						throw new AdapterException(String.Format(fieldNotFoundMessage, "accountid"));
					}
				}

				// Unlike the reference IDs, an empty date string is not skipped here. It goes to
				// ParseDate, and a ParseException becomes an AdapterException.
				if (rsb_param._GetParam("date") != null)
				{
					try
					{
						purchaseOrder.Date = ParseDate(rsb_param._GetParam("date"));
					}
					catch (ParseException e)
					{
						throw new AdapterException(String.Format(invalidInputMessage, "date", e.Message));
					}
				}

				if (rsb_param._GetParam("referencenumber") != null)
				{
					purchaseOrder.ReferenceNumber = rsb_param._GetParam("referencenumber");
				}

				if (!String.IsNullOrEmpty(rsb_param._GetParam("customerid")))
				{
					Customer customer = FindCustomer(com, rsb_param._GetParam("customerid"));
					if (customer != null)
					{
						purchaseOrder.CustomerReference = customer.Key;
					}
					else
					{
						throw new AdapterException(String.Format(fieldNotFoundMessage, "customerid"));
					}
				}

				if (rsb_param._GetParam("goodthroughdate") != null)
				{
					try
					{
						purchaseOrder.GoodThroughDate = ParseDate(rsb_param._GetParam("goodthroughdate"));
					}
					catch (ParseException e)
					{
						throw new AdapterException(String.Format(invalidInputMessage, "goodthroughdate", e.Message));
					}
				}

				if (rsb_param._GetParam("internalnote") != null)
				{
					purchaseOrder.InternalNote = rsb_param._GetParam("internalnote");
				}

				if (rsb_param._GetParam("isclosed") != null)
				{
					purchaseOrder.IsClosed = ParseBoolean(rsb_param._GetParam("isclosed"), false);
				}

				if (rsb_param._GetParam("isdropship") != null)
				{
					purchaseOrder.IsDropShip = ParseBoolean(rsb_param._GetParam("isdropship"), false);
				}

				if (rsb_param._GetParam("mainaddressname") != null)
				{
					purchaseOrder.MainAddress.Name = (rsb_param._GetParam("mainaddressname"));
				}
				// Called unconditionally. ReadAddressBasic looks for the "mainaddress"-prefixed
				// inputs itself, so the name and address fields are set independently of each
				// other.
				ReadAddressBasic(rsb_param, purchaseOrder.MainAddress.Address, "mainaddress");

				if (rsb_param._GetParam("shippingname") != null)
				{
					purchaseOrder.ShipToAddress.Name = (rsb_param._GetParam("shippingname"));
				}
				ReadAddressBasic(rsb_param, purchaseOrder.ShipToAddress.Address, "shipping");

				if (rsb_param._GetParam("printvendornoteafterlineitems") != null)
				{
					purchaseOrder.PrintVendorNoteAfterLineItems = ParseBoolean(rsb_param._GetParam("printvendornoteafterlineitems"), false);
				}

				// Null here means the key had no "|" part, so no line can be chosen. The header
				// fields set above are already on the order object, but Save is not reached.
				if ((this.lineitemkey) == null)
				{
					throw new AdapterException("The input key was wrong, please check your input.");					
				}
				// Matches on the GUID's default ToString form, with lowercase hex and hyphens,
				// using case-sensitive Equals. A line key in braces or uppercase matches nothing.
				// When no line matches, no line is updated and no error is raised.
				foreach (PurchaseOrderLine line in purchaseOrder.PurchaseOrderLines)
				{
					if (this.lineitemkey.Equals(line.Key.Guid.ToString()))
					{
						Update_PurchaseLineitem(rsb_param, com, line);
					}
				}

				if (rsb_param._GetParam("shipvia") != null)
				{
					purchaseOrder.ShipVia = (rsb_param._GetParam("shipvia"));
				}

				if (rsb_param._GetParam("termsdescription") != null)
				{
					purchaseOrder.TermsDescription = (rsb_param._GetParam("termsdescription"));
				}

				if (rsb_param._GetParam("vendornote") != null)
				{
					purchaseOrder.VendorNote = (rsb_param._GetParam("vendornote"));
				}

				if (!String.IsNullOrEmpty(rsb_param._GetParam("vendorid")))
				{
					Vendor vendor = FindVendor(com, rsb_param._GetParam("vendorid"));
					if (vendor != null)
					{
						purchaseOrder.VendorReference = vendor.Key;
					}
					else
					{
						throw new AdapterException(String.Format(fieldNotFoundMessage, "vendorid"));
					}
				}
			}

			// This parameter is applied after the type-checked block, so it runs whatever the
			// entity's type.
			if (rsb_param._GetParam("discountamount") != null)
			{
				try
				{
					purchaseOrder.DiscountAmount = ParseDecimal(rsb_param._GetParam("discountamount"));
				}
				catch (ParseException e)
				{
					throw new AdapterException(String.Format(invalidInputMessage, "discountamount", e.Message));
				}
			}
			// The order is saved here, inside OnBeforeSave, before the base hook runs. Every
			// change above, including the line update, is saved in this one call.
			purchaseOrder.Save();
			base.OnBeforeSave(rsb_param, com, entity);
		}

		/// <summary>
		/// Returns the factory's purchase-order list. This method does not load it.
		/// </summary>
		protected override Object LoadEntity(Company com)
		{
			Object result = com.Factories.PurchaseOrderFactory.List();
			return result;
		}

		/// <summary>
		/// Emits one output row per purchase-order line. Each row holds the composite key, that
		/// line's fields and, through UpdateCom, the order-level fields. An order with 3 lines
		/// gives 3 rows whose keys share the same part before "|". An order with no lines writes
		/// nothing, and base.SaveEntity is not called.
		/// </summary>
		protected override void SaveEntity(RequestContext rsb_param, Company com, Entity entity)
		{
			PurchaseOrder purchaseOrder = entity as PurchaseOrder;
			if (purchaseOrder is PurchaseOrder)
			{
                foreach (PurchaseOrderLine line in purchaseOrder.PurchaseOrderLines)
				{
					// Order GUID, then "|", then line GUID: the same form BuildKeyFilter takes
					// apart.
					WriteValue(rsb_param, "key", purchaseOrder.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());
                    WriteValue(rsb_param, "lineitemkey#", line.Key.Guid.ToString());
					// An empty reference is written as "" instead of being loaded, so the column
					// is present in every row.
					if (!(line.AccountReference).IsEmpty)					
						WriteValue(rsb_param, "itemaccountid#", line.AccountReference.Load(com).ID);					
					else 	
						WriteValue(rsb_param, "itemaccountid#", "");		
				
					WriteDecimal(rsb_param, "itemamount#", line.Amount);
					WriteValue(rsb_param, "itemdescription#", line.Description);
					WriteValue(rsb_param, "itemisused#", line.IsUsed.ToString());

					if (!(line.InventoryItemReference).IsEmpty)
					{
						// The loaded reference is cast with "as", and its ID is written as the
						// inventory item ID of this row.
						InventoryItem inventoryItem = line.InventoryItemReference.Load(com) as InventoryItem;
						WriteValue(rsb_param, "iteminventoryitemid#", inventoryItem.ID);										
					}
					else
						WriteValue(rsb_param, "iteminventoryitemid#", "");
					
					if (!(line.JobReference).IsEmpty)					
						WriteValue(rsb_param, "itemjobid#", line.JobReference.Load(com).ID);									
					else
						WriteValue(rsb_param, "itemjobid#", "");

					WriteDecimal(rsb_param, "itemquantity#", line.Quantity);
					WriteDecimal(rsb_param, "itemquantityreceived#", line.QuantityReceived);
					WriteDecimal(rsb_param, "itemunitprice#", line.UnitPrice);
				
					// The order-level values are written again for every line, so each row is
					// complete by itself.
					UpdateCom(rsb_param, com, purchaseOrder);
					
					// Called once per line. It runs after that line's values and the header values
					// have been written.
					base.SaveEntity(rsb_param, com, entity);
				}				
			}
		}

		protected override string GetEntityTypeName()
		{
			string result = typeof(Sage.Peachtree.API.PurchaseOrder).Name;
			return result;
		}

		/// <summary>
		/// Splits the comparison's literal on "|". With two or more parts, the first becomes the
		/// order key and the second is stored in lineitemkey; any further parts are ignored. With
		/// one part, the whole value is parsed as the order GUID and lineitemkey is not changed.
		/// For example, "A|B" filters on order A and sets lineitemkey to "B". The filter compares
		/// the "PurchaseOrder.Key" property with an EntityReference built from the parsed GUID.
		/// </summary>
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression whereClause)
		{
			string key = whereClause.Right.Value;
			if (key != null)
			{
				string[] strKeys = StringHelper.Split(key, "|");
				if (strKeys.Length > 1)
				{
					key = strKeys[0];
					this.lineitemkey = strKeys[1];
				}
            }
            return Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(
						Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("PurchaseOrder.Key"),
						Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(
								Sage.Peachtree.API.EntityReference.Create<PurchaseOrder>(ParseGuid(key))));	
		}

		/// <summary>
		/// Applies the item inputs to the one line that OnBeforeSave matched. It writes quantity,
		/// description, unit price and amount in that order, so when both itemunitprice and
		/// itemamount are sent, Amount is assigned last. Parse failures and IDs that find no record
		/// throw AdapterException.
		/// </summary>
		void Update_PurchaseLineitem(RequestContext rsb_param, Company com, PurchaseOrderLine line)
		{
			// Only null skips this lookup. An empty itemaccountid still goes to FindAccount and
			// throws if no account is found.
			if (rsb_param._GetParam("itemaccountid") != null)
			{
				Account account = FindAccount(com, rsb_param._GetParam("itemaccountid"));
				if (account != null)
				{
					line.AccountReference = account.Key;
				}
				else
				{
					throw new AdapterException(String.Format(fieldNotFoundMessage, "itemaccountid"));
				}
			}

			// Only null skips this field. An empty or non-numeric value goes to ParseDecimal, and
			// its ParseException becomes an AdapterException.
			if (rsb_param._GetParam("itemquantity") != null)
			{
				try
				{
					line.Quantity = ParseDecimal(rsb_param._GetParam("itemquantity"));
				}
				catch (ParseException e)
				{
					throw new AdapterException(String.Format(invalidInputMessage, "itemquantity", e.Message));
				}
			}

			if (rsb_param._GetParam("itemdescription") != null)
			{
				line.Description = rsb_param._GetParam("itemdescription");
			}

			if (rsb_param._GetParam("itemunitprice") != null)
			{
				try
				{
					line.UnitPrice = ParseDecimal(rsb_param._GetParam("itemunitprice"));
				}
				catch (ParseException e)
				{
					throw new AdapterException(String.Format(invalidInputMessage, "itemunitprice", e.Message));
				}
			}

			if (rsb_param._GetParam("itemamount") != null)
			{
				try
				{
					line.Amount = ParseDecimal(rsb_param._GetParam("itemamount"));
				}
				catch (ParseException e)
				{
					throw new AdapterException(String.Format(invalidInputMessage, "itemamount", e.Message));
				}
			}

			// itemjobid and iteminventoryitemid skip both null and empty values, so a job or
			// inventory reference cannot be set to nothing from here.
			if (!String.IsNullOrEmpty(rsb_param._GetParam("itemjobid")))
			{
				Job job = FindJob(com, rsb_param._GetParam("itemjobid"));
				if (job != null)
				{
					line.JobReference = job.Key;
				}
				else
				{
					throw new AdapterException(String.Format(fieldNotFoundMessage, "itemjobid"));
				}
			}

			if (!String.IsNullOrEmpty(rsb_param._GetParam("iteminventoryitemid")))
			{
				InventoryItem invenItem = FindInventoryItem(com, rsb_param._GetParam("iteminventoryitemid"));
				if (invenItem != null)
				{
					line.InventoryItemReference = invenItem.Key;
				}
				else
				{
					throw new AdapterException(String.Format(fieldNotFoundMessage, "iteminventoryitemid"));
				}
			}
		}

		/// <summary>
		/// Writes the order-level output fields. Each reference is loaded to get its ID or name, or
		/// written as "" when the reference is empty. Shipping data falls back to the customer's
		/// ShipToContact, and main-address data falls back to the vendor's MailToContact, when the
		/// order's own name and address are all null.
		/// </summary>
		void UpdateCom(RequestContext rsb_param, Company com, PurchaseOrder purchaseOrder)
		{
			WriteValue(rsb_param, "purchaseorderkey", purchaseOrder.Key.Guid.ToString());
			if (!(purchaseOrder.AccountReference).IsEmpty)
			{
				Account account = purchaseOrder.AccountReference.Load(com);
				WriteValue(rsb_param, "accountid", account.ID);
				WriteValue(rsb_param, "accountdescription", account.Description);
			}
			else
			{
				WriteValue(rsb_param, "accountid", "");
				WriteValue(rsb_param, "accountdescription", "");
			}
			WriteDecimal(rsb_param, "amount", purchaseOrder.Amount);
			WriteDate(rsb_param, "date", purchaseOrder.Date);
			WriteValue(rsb_param, "isposted", purchaseOrder.IsPosted.ToString());
			WriteDate(rsb_param, "lastsavedat", purchaseOrder.LastSavedAt);
			WriteValue(rsb_param, "referencenumber", purchaseOrder.ReferenceNumber);
			if (!(purchaseOrder.CustomerReference).IsEmpty)
			{
				Customer customer = purchaseOrder.CustomerReference.Load(com);
				WriteValue(rsb_param, "customerid", customer.ID);
				WriteValue(rsb_param, "customername", customer.Name);
				// Only when every name and address field of the order's ship-to is null is the
				// customer's ship-to contact written in its place.
				if (NullORS(purchaseOrder.ShipToAddress))
				{
					WriteValue(rsb_param, "shippingname", customer.ShipToContact.Name);
					WriteAddressBasic(rsb_param, customer.ShipToContact.Address, "shipping");
				}
				else
				{
					WriteValue(rsb_param, "shippingname", purchaseOrder.ShipToAddress.Name);
					WriteAddressBasic(rsb_param, purchaseOrder.ShipToAddress.Address, "shipping");
				}
			}
			else
			{
				WriteValue(rsb_param, "customerid", "");
				WriteValue(rsb_param, "customername", "");
				WriteValue(rsb_param, "shippingname", "");
				// With no customer, the shipping outputs are blank even if the order has its own
				// ShipToAddress.
				WriteEmptyAddress(rsb_param, "shipping");
			}

			WriteDecimal(rsb_param, "discountamount", purchaseOrder.DiscountAmount);
			// GoodThroughDate is nullable, and a missing value is written as "" instead of a date.
			if (purchaseOrder.GoodThroughDate.HasValue)
				WriteDate(rsb_param, "goodthroughdate", purchaseOrder.GoodThroughDate.Value);
			else
				WriteValue(rsb_param, "goodthroughdate", "");
			WriteValue(rsb_param, "internalnote", purchaseOrder.InternalNote);
			WriteValue(rsb_param, "isclosed", purchaseOrder.IsClosed.ToString());
			WriteValue(rsb_param, "isdeleteallowed", purchaseOrder.IsDeleteAllowed.ToString());
			WriteValue(rsb_param, "isdropship", purchaseOrder.IsDropShip.ToString());
			WriteValue(rsb_param, "issaveallowed", purchaseOrder.IsSaveAllowed.ToString());
			// mainaddressname and the mainaddress fields are written here and then again in the
			// vendor branch below, which writes the vendor's contact or empty values when no
			// vendor is set.
			WriteValue(rsb_param, "mainaddressname", purchaseOrder.MainAddress.Name);
			WriteAddressBasic(rsb_param, purchaseOrder.MainAddress.Address, "mainaddress");

			WriteValue(rsb_param, "printvendornoteafterlineitems", purchaseOrder.PrintVendorNoteAfterLineItems.ToString());
			WriteValue(rsb_param, "shipvia", purchaseOrder.ShipVia);
			WriteValue(rsb_param, "termsdescription", purchaseOrder.TermsDescription);
			WriteValue(rsb_param, "vendornote", purchaseOrder.VendorNote);

			if (!(purchaseOrder.VendorReference).IsEmpty)
			{				
				Vendor vendor = purchaseOrder.VendorReference.Load(com);
				WriteValue(rsb_param, "vendorid", vendor.ID);
				// The same all-null test as for shipping: only a fully null main address is
				// replaced by the vendor's mail-to contact.
				if (NullORS(purchaseOrder.MainAddress))
				{
					WriteValue(rsb_param, "mainaddressname", vendor.MailToContact.Name);
					WriteAddressBasic(rsb_param, vendor.MailToContact.Address, "mainaddress");
				}
				else
				{
					WriteValue(rsb_param, "mainaddressname", purchaseOrder.MainAddress.Name);
					WriteAddressBasic(rsb_param, purchaseOrder.MainAddress.Address, "mainaddress");
				}
			}
			else
			{
				WriteValue(rsb_param, "vendorid", "");
				WriteValue(rsb_param, "mainaddressname", "");
				WriteEmptyAddress(rsb_param, "mainaddress");
			}
		}

		// Determines whether the name and every address field of nameAddress are empty.
		bool NullORS(NameAndAddress nameAddress)
		{
			// Only null is tested, so a field holding an empty string counts as set and makes the
			// result false. SalesTaxCode is part of the test as well.
			if (nameAddress.Name == null && nameAddress.Address.Address1 == null && nameAddress.Address.Address2 == null &&
				nameAddress.Address.City == null && nameAddress.Address.Country == null && nameAddress.Address.SalesTaxCode == null &&
				nameAddress.Address.State == null && nameAddress.Address.Zip == null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
