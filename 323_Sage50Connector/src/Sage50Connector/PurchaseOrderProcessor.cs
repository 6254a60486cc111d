/*
 * Builds and saves a Sage 50 purchase order from request inputs, then writes the saved order back
 * as output fields. GetInputSchema describes the accepted inputs and emitted outputs as an
 * rsb:info XML block. ProcessRequest passes the request to the inherited RunWithEntity.
 * ProcessCompany resolves ID inputs to entity keys, adds one line per item index found in the item
 * aggregate, and saves the order. SaveEntity writes the order's fields; when the order's own
 * address is empty, it reports the customer's ship-to contact or the vendor's mail-to contact
 * instead.
 */
namespace Sage50Connector
{
  using System;
  using System.Text;
  using Sage.Peachtree.API;
  using Sage.Peachtree.API.Collections.Generic;

  /// <summary>
  /// Representation of the exec AddPurchaseOrder command. Exec functions for PurchaseOrders.
  /// </summary>
  internal class PurchaseOrderProcessor : SageOperation, IOperation
  {
    private static string commandName = "addpurchaseorder";

    #region IOperation Members

    /// <summary>
    /// Gets the SProc info for this SProc
    /// </summary>
    /// <returns>The SProc info</returns>
    public string GetInputSchema()
    {
      // The schema is built by appending fixed fragments in sequence, so the order of appends is
      // the order in which inputs and outputs are listed. The shared address helpers generate the
      // address fields for the "mainaddress" and "shipping" prefixes, keyed by the entity type
      // name.
      StringBuilder lsb = new StringBuilder();
      lsb.Append("<rsb:info                                                     desc='Adds a purchaseorder in Sage 50'>");
      lsb.Append(SageOperation.namespaceDeclaration);
      lsb.Append(SageOperation.requiredInputs);
      lsb.Append("<input name='accountid'                                       desc='The account id of the purchaseorder.' />");
      lsb.Append("<input name='date'                                            desc='The date of the purchaseorder.' />");
      lsb.Append("<input name='referencenumber'                                 desc='The reference number of the purchaseorder.' />");
      lsb.Append("<input name='customerid'                                      desc='The customer id in the purchaseorder.' />");
      lsb.Append("<input name='discountamount'                                  desc='The discount amount in the purchaseorser.' />");
      lsb.Append("<input name='goodthroughdate'                                 desc='The good throught date of the purchaseorder.' />");
      lsb.Append("<input name='internalnote'                                    desc='The internal note in the purchaseorder.' />");
      lsb.Append("<input name='isclosed'                                        desc='This property indicates whether the purchaseorder is closed.' />");
      lsb.Append("<input name='isdropship'                                      desc='This property indicates whether is drop ship in the purchaseorder.' />");     
      lsb.Append("<input name='mainaddressname'                                 desc='The remit name of the address.' />");
      lsb.Append(SageOperation.AddressInputsWithoutSalesTax("mainaddress", this.GetEntityTypeName(), false)); 
      lsb.Append("<input name='shippingname'                                    desc='The ship to name of the address.' />");
      lsb.Append(SageOperation.AddressInputsWithoutSalesTax("shipping", this.GetEntityTypeName(), false));
      lsb.Append("<input name='itemaggregate'                                   desc='An aggregate of the Line Item data which can be used for adding a PurchaseOrders and its Line Item data.' />");
      lsb.Append("<input name='shipvia'                                         desc='The ship mathod in the purchaseorder.' />");
      lsb.Append("<input name='termsdescription'                                desc='The terms description of the purchaseorder.' />");
      lsb.Append("<input name='vendornote'                                      desc='The vendor note in the purchaseorder.' />");
      // Of the inputs listed in this method, vendorid is the only one marked required; the shared
      // requiredInputs fragment may add others.
      lsb.Append("<input name='vendorid'                                        desc='The vendor reference id of the purchaseorder.' required = 'true'/>");
      lsb.Append("<output name='sage50:key'                                     desc='The primary key of the purchaseorder.' />");
      lsb.Append("<output name='sage50:accountid'                               desc='The account id of the purchaseorder.' />");
      lsb.Append("<output name='sage50:accountdescription'                      desc='The account description of the purchaseorder' />");
      lsb.Append("<output name='sage50:amount'                                  desc='The amount of the purchaseorder.' />");
      lsb.Append("<output name='sage50:date'                                    desc='The date of the purchaseorder' />");
      lsb.Append("<output name='sage50:isposted'                                desc='This property indicates whether the purchaseorder is posted. TBD' />");
      lsb.Append("<output name='sage50:lastsavedat'                             desc='The last save date of the purchaseorder.' />");
      lsb.Append("<output name='sage50:referencenumber'                         desc='The reference number of the purchaseorder. ' />");
      lsb.Append("<output name='sage50:customerid'                              desc='The customer id in the purchaseorder. ' />");
      lsb.Append("<output name='sage50:customername'                            desc='The customer name in the purchaseorder. ' />");
      lsb.Append("<output name='sage50:discountamount'                          desc='The discount amount in the purchaseorser.' />");
      lsb.Append("<output name='sage50:goodthroughdate'                         desc='The good throught date of the purchaseorder. ' />");
      lsb.Append("<output name='sage50:internalnote'                            desc='The internal note in the purchaseorder. ' />");
      lsb.Append("<output name='sage50:isclosed'                                desc='This property indicates whether the purchaseorder is closed. ' />");
      lsb.Append("<output name='sage50:isdeleteallowed'                         desc='This property indicates whether the purchaseorder is deleted allowed. TBD.' />");
      lsb.Append("<output name='sage50:isdropship'                              desc='This property indicates whether is drop ship in the purchaseorder. TBD.' />");    
      lsb.Append("<output name='sage50:issaveallowed'                           desc='This property indicates whether the purchaseorder is allow save. TBD' />");
      lsb.Append("<output name='sage50:mainaddressname'                         desc='The remit name of the address. TBD.' />");
      lsb.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "mainaddress", this.GetEntityTypeName()));
      lsb.Append("<output name='sage50:shippingname'                            desc='The ship to name of the address. TBD.' />");
      lsb.Append(SageOperation.AddressOutputsWithoutSalesTax("sage50:", "shipping", this.GetEntityTypeName()));
      lsb.Append("<output name='sage50:printvendornoteafterlineitems'           desc='This property indicates whether print vendor note after line items. TBD' />"); 
      lsb.Append("<output name='sage50:itemcount'                               desc='The count of lineitem in the purchaseorder. TBD' />");
      lsb.Append("<output name='sage50:shipvia'                                 desc='The ship mathod in the purchaseorder.' />");
      lsb.Append("<output name='sage50:termsdescription'                        desc='The terms description of the purchaseorder.' />");
      lsb.Append("<output name='sage50:vendornote'                              desc='The vendor note in the purchaseorder.' />");
      lsb.Append("<output name='sage50:vendorreferenceid'                       desc='The vendor reference id of the purchaseorder.' />");
      lsb.Append("</rsb:info>");

      string s = lsb.ToString();

      return s;
    }

    /// <summary>
    /// Executes the SProc
    /// </summary>
    /// <param name="f">the SProc invocation</param>
    public void ProcessRequest(RequestContext f)
    {
      // All of the work happens in the inherited RunWithEntity, which receives the whole request
      // context.
      this.RunWithEntity(f);
    }

    /// <summary>
    /// Create the object.
    /// </summary>
    /// <param name="i">an exec sproc call.</param>
    /// <param name="Q">the company</param>
    /// <returns>the new object</returns>
    protected override object ProcessCompany(RequestContext i, Company Q)
    {
      // The new order stays unsaved until the Save call at the end. Each field below is set only
      // when its input is present, so any absent input keeps the factory's default.
      PurchaseOrder lPurchaseOrder = Q.Factories.PurchaseOrderFactory.Create();

      // ID inputs are checked with IsNullOrEmpty, so an empty string is treated the same as an
      // absent value. Plain text inputs further down are checked only against null, so an empty
      // string there does overwrite the field with an empty value.
      if (!string.IsNullOrEmpty(i.rc("accountid")))
      {
        Account lAccount = this.FindAccount(Q, i.rc("accountid"));
        if (lAccount != null)
        {
          lPurchaseOrder.AccountReference = lAccount.Key;
        }
        else
        {
          // An unknown ID throws before Save is reached, so nothing is persisted for the request.
          throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "accountid"));
        }
      }

      // Only a ParseException from the date parser is caught here; it is rethrown as an
      // AdapterException that names the field and carries the parser's message.
      if (i.rc("date") != null)
      {
        try
        {
          lPurchaseOrder.Date = SageOperation.ParseDate(i.rc("date"));
        }
        catch (ParseException e)
        {
          throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "date", e.Message));
        }
      }

      if (i.rc("referencenumber") != null)
      {
        lPurchaseOrder.ReferenceNumber = i.rc("referencenumber");
      }

      if (!string.IsNullOrEmpty(i.rc("customerid")))
      {
        Customer lCustomer = this.FindCustomer(Q, i.rc("customerid"));
        if (lCustomer != null)
        {
          lPurchaseOrder.CustomerReference = lCustomer.Key;
        }
        else
        {
          throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "customerid"));
        }
      }

      if (i.rc("goodthroughdate") != null)
      {
        try
        {
          lPurchaseOrder.GoodThroughDate = SageOperation.ParseDate(i.rc("goodthroughdate"));
        }
        catch (ParseException e)
        {
          throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "goodthroughdate", e.Message));
        }
      }
     
      if (i.rc("internalnote") != null)
      {
        lPurchaseOrder.InternalNote = i.rc("internalnote");
      }

      if (i.rc("isclosed") != null)
      {
        lPurchaseOrder.IsClosed = SageOperation.ParseBoolean(i.rc("isclosed"), false);
      }

      if (i.rc("isdropship") != null)
      {
        lPurchaseOrder.IsDropShip = SageOperation.ParseBoolean(i.rc("isdropship"), false);
      }

      if (i.rc("mainaddressname")!= null)
      {
        lPurchaseOrder.MainAddress.Name = i.rc("mainaddressname");
      }

      // The address fields are read into the order's existing address object whether or not a name
      // was supplied for it.
      this.ReadAddressBasic(i, lPurchaseOrder.MainAddress.Address, "mainaddress");

      if (i.rc("shippingname") != null)
      {
        lPurchaseOrder.ShipToAddress.Name = i.rc("shippingname");
      }

      this.ReadAddressBasic(i, lPurchaseOrder.ShipToAddress.Address, "shipping");   

      // This flag is not listed in GetInputSchema, but it is still applied whenever the request
      // carries it.
      if (i.rc("printvendornoteafterlineitems") != null)
      {
        lPurchaseOrder.PrintVendorNoteAfterLineItems = SageOperation.ParseBoolean(i.rc("printvendornoteafterlineitems"), false);
      }

      // The item aggregate string is parsed into the row collection. Any exception, not only a
      // parse error, is replaced by one generic message, so the original detail is lost.
      ItemRowCollection lresultSet = i.GH();
      string itemAggregate = i.rc("itemaggregate");

      try
      {
        this.PopulateRows(itemAggregate, lresultSet);
      }
      catch (Exception)
      {
        throw new AdapterException("Your input ItemAggregate was wrong, please check your input.");
      }
      
      // itemCount becomes the largest Gf value across the names returned by Gr("item*"). For
      // example, values 2, 3 and 1 give itemCount 3, so three lines are added. If no names match,
      // itemCount stays 0 and the order gets no lines.
      string[] itemFirstLines = lresultSet.Gr("item*");
      int itemCount = 0;
      for (int i1 = 0; i1 < itemFirstLines.Length; i1++)
      {
          if (lresultSet.Gf(itemFirstLines[i1]) > itemCount)
              itemCount = lresultSet.Gf(itemFirstLines[i1]);
      }
      for (int i1 = 0; i1 < itemCount; i1++)
      {
        // The line is added before any of its fields are checked, so an index that has no values
        // still produces a line with default values.
        PurchaseOrderLine lPurchaseOrderLine = lPurchaseOrder.AddLine();

        // Each field is read per row index with GH. A missing or empty value leaves that field
        // unset on this line instead of failing.
        if (!string.IsNullOrEmpty(lresultSet.GH("itemaccountid", i1)))
        {
          Account lAccount = this.FindAccount(Q, lresultSet.GH("itemaccountid", i1));

          if (lAccount != null)
          {
            lPurchaseOrderLine.AccountReference = lAccount.Key;
          }
          else
          {
            // An unresolved ID on any line aborts the whole order, including lines already added
            // in memory, because Save is never reached.
            throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "itemaccountid"));
          }
        }

        if (!string.IsNullOrEmpty(lresultSet.GH("itemamount", i1)))
        {
          try
          {
            lPurchaseOrderLine.Amount = SageOperation.ParseDecimal(lresultSet.GH("itemamount", i1));
          }
          catch (ParseException e)
          {
            throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemamount", e.Message));
          }
        }

        // Unlike the other item fields, the description is checked only against null, so an empty
        // description is written as empty.
        if (lresultSet.GH("itemdescription", i1) != null)
        {
          lPurchaseOrderLine.Description = lresultSet.GH("itemdescription", i1);
        }

        if (!string.IsNullOrEmpty(lresultSet.GH("iteminventoryitemid", i1)))
        {
          InventoryItem lInventoryItem = this.FindInventoryItem(Q, lresultSet.GH("iteminventoryitemid", i1));

          if (lInventoryItem != null)
          {
            lPurchaseOrderLine.InventoryItemReference = lInventoryItem.Key;
          }
          else
          {
            throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "iteminventoryitemid"));
          }
        }

        if (!string.IsNullOrEmpty(lresultSet.GH("itemjobid", i1)))
        {
          Job lJob = this.FindJob(Q, lresultSet.GH("itemjobid", i1));

          if (lJob != null)
          {
            lPurchaseOrderLine.JobReference = lJob.Key;
          }
          else
          {
            throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "itemjobid"));
          }
        }

        if (!string.IsNullOrEmpty(lresultSet.GH("itemquantity", i1)))
        {
          try
          {
            lPurchaseOrderLine.Quantity = SageOperation.ParseDecimal(lresultSet.GH("itemquantity", i1));
          }
          catch (ParseException e)
          {
            throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemquantity", e.Message));
          }
        }

        if (!string.IsNullOrEmpty(lresultSet.GH("itemunitprice", i1)))
        {
          try
          {
            lPurchaseOrderLine.UnitPrice = SageOperation.ParseDecimal(lresultSet.GH("itemunitprice", i1));
          }
          catch (ParseException e)
          {
            throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "itemunitprice", e.Message));
          }
        }
      }

      if (i.rc("shipvia") != null)
      {
        lPurchaseOrder.ShipVia = i.rc("shipvia");
      }

      if (i.rc("termsdescription") != null)
      {
        lPurchaseOrder.TermsDescription = i.rc("termsdescription");
      }
     
      if (i.rc("vendornote") != null)
      {
        lPurchaseOrder.VendorNote = i.rc("vendornote");
      }

      // Lookups and parses run in the sequence shown, and the first one that fails throws. When
      // several inputs are bad, only the earliest failing one is reported.
      if (!string.IsNullOrEmpty(i.rc("vendorid")))
      {
        Vendor lVendor = this.FindVendor(Q, i.rc("vendorid"));
        if (lVendor != null)
        {
          lPurchaseOrder.VendorReference = lVendor.Key;
        }
        else
        {
          throw new AdapterException(string.Format(SageOperation.fieldNotFoundMessage, "vendorid"));
        }
      }

      // The discount is parsed as a decimal. A ParseException is rethrown as an AdapterException
      // naming discountamount.
      if (i.rc("discountamount") != null)
      {
        try
        {
          lPurchaseOrder.DiscountAmount = SageOperation.ParseDecimal(i.rc("discountamount"));
        }
        catch (ParseException e)
        {
          throw new AdapterException(string.Format(SageOperation.invalidInputMessage, "discountamount", e.Message));
        }
      }

      // Save is reached only when every lookup and parse above has succeeded. The saved order is
      // then returned to the caller as a plain object.
      lPurchaseOrder.Save();

      object result = lPurchaseOrder;

      return result;
    }

    /// <summary>
    /// Loads an object. Not supported for purchase orders.
    /// </summary>
    /// <param name="f">the company</param>
    /// <returns>never returns</returns>
    protected override object LoadEntity(Company f)
    {
      // Purchase orders cannot be loaded through this processor; every call throws.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Formats the result set from an object.
    /// </summary>
    /// <param name="f">the current result set</param>
    /// <param name="r">the company</param>
    /// <param name="G">the object</param>
    protected override void SaveEntity(RequestContext f, Company r, Entity G)
    {
      // When G is not a PurchaseOrder, the as-cast yields null and no fields are written here, but
      // base.SaveEntity still runs.
      PurchaseOrder lPurchaseOrder = G as PurchaseOrder;

      if (lPurchaseOrder != null)
      {
        // The key is written as a GUID string, which is the same form BuildKeyFilter parses back
        // into a key reference.
        this.WriteValue(f, "key", lPurchaseOrder.Key.Guid.ToString());

        // When the reference is empty, empty strings are written, so accountid and
        // accountdescription appear in the output either way.
        if (!lPurchaseOrder.AccountReference.IsEmpty)
        {
          Account lAccount = lPurchaseOrder.AccountReference.Load(r);

          this.WriteValue(f, "accountid", lAccount.ID);
          this.WriteValue(f, "accountdescription", lAccount.Description);
        }
        else
        {
          this.WriteValue(f, "accountid", string.Empty);
          this.WriteValue(f, "accountdescription", string.Empty);
        }

        this.WriteDecimal(f, "amount", lPurchaseOrder.Amount);
        this.WriteDate(f, "date", lPurchaseOrder.Date);
        this.WriteValue(f, "isposted", lPurchaseOrder.IsPosted.ToString());
        this.WriteDate(f, "lastsavedat", lPurchaseOrder.LastSavedAt);
        this.WriteValue(f, "referencenumber", lPurchaseOrder.ReferenceNumber);
        
        if (!lPurchaseOrder.CustomerReference.IsEmpty)
        {
          Customer lCustomer = lPurchaseOrder.CustomerReference.Load(r);

          this.WriteValue(f, "customerid", lCustomer.ID);
          this.WriteValue(f, "customername", lCustomer.Name);

          // Shipping output depends on a customer being set. If the order's own ship-to block is
          // empty, the customer's ship-to contact is reported instead. If no customer is set, the
          // shipping fields are written empty even when the order holds a ship-to address.
          if (this.IsEmptyAddress(lPurchaseOrder.ShipToAddress))
          {
            this.WriteValue(f, "shippingname", lCustomer.ShipToContact.Name);
            this.WriteAddressBasic(f, lCustomer.ShipToContact.Address, "shipping");
          }
          else
          {
            this.WriteValue(f, "shippingname", lPurchaseOrder.ShipToAddress.Name);
            this.WriteAddressBasic(f, lPurchaseOrder.ShipToAddress.Address, "shipping");
          }
        }
        else
        {
          this.WriteValue(f, "customerid", string.Empty);
          this.WriteValue(f, "customername", string.Empty);
          this.WriteValue(f, "shippingname", string.Empty);
         
          this.WriteEmptyAddress(f, "shipping");
        }
       
        this.WriteDecimal(f, "discountamount", lPurchaseOrder.DiscountAmount);

        // GoodThroughDate is nullable; when it is unset, an empty string is written instead of a
        // date.
        if (lPurchaseOrder.GoodThroughDate.HasValue)
        {
          this.WriteDate(f, "goodthroughdate", lPurchaseOrder.GoodThroughDate.Value);
        }
        else
        {
          this.WriteValue(f, "goodthroughdate", string.Empty);
        }
        
        this.WriteValue(f, "internalnote", lPurchaseOrder.InternalNote);
        this.WriteValue(f, "isclosed", lPurchaseOrder.IsClosed.ToString());
        this.WriteValue(f, "isdeleteallowed", lPurchaseOrder.IsDeleteAllowed.ToString());
        this.WriteValue(f, "isdropship", lPurchaseOrder.IsDropShip.ToString());        
        this.WriteValue(f, "issaveallowed", lPurchaseOrder.IsSaveAllowed.ToString());
        this.WriteValue(f, "printvendornoteafterlineitems", lPurchaseOrder.PrintVendorNoteAfterLineItems.ToString());  
          
        // itemcount is the number of lines the order actually holds, not the count derived from
        // the input aggregate.
        this.WriteInt(f, "itemcount", lPurchaseOrder.PurchaseOrderLines.Count);
        this.WriteValue(f, "shipvia", lPurchaseOrder.ShipVia);
        this.WriteValue(f, "termsdescription", lPurchaseOrder.TermsDescription);
        this.WriteValue(f, "vendornote", lPurchaseOrder.VendorNote);

        if (!lPurchaseOrder.VendorReference.IsEmpty)
        {
          Vendor lVendor = lPurchaseOrder.VendorReference.Load(r);

          this.WriteValue(f, "vendorid", lVendor.ID);

          // Main-address output mirrors the shipping logic above, but uses the vendor's mail-to
          // contact and depends on a vendor being set.
          if (this.IsEmptyAddress(lPurchaseOrder.MainAddress))
          {
            this.WriteValue(f, "mainaddressname", lVendor.MailToContact.Name);
            this.WriteAddressBasic(f, lVendor.MailToContact.Address, "mainaddress");
          }
          else
          {
            this.WriteValue(f, "mainaddressname", lPurchaseOrder.MainAddress.Name);
            this.WriteAddressBasic(f, lPurchaseOrder.MainAddress.Address, "mainaddress");
          }
        }
        else
        {
          this.WriteValue(f, "vendorid", string.Empty);
          this.WriteValue(f, "mainaddressname", string.Empty);

          this.WriteEmptyAddress(f, "mainaddress");
        }      
      }

      // The base class receives the same arguments after this method's fields have been written.
      base.SaveEntity(f, r, G);
    }

    #endregion
   
    /// <summary>
    /// Gets the name of the object.
    /// </summary>
    /// <returns>Returning the PurchaseOrder object.</returns>
    protected override string GetEntityTypeName()
    {
      // This returns the CLR type name of PurchaseOrder, which the schema passes to the address
      // input and output helpers.
      string name = typeof(PurchaseOrder).Name;
      return name;
    }

    /// <summary>
    /// Format the SProc call.
    /// </summary>    
    /// <param name="f">the command</param>
    /// <returns>this filter representation of the command.</returns>
    protected override FilterExpression BuildKeyFilter(ComparisonExpression f)
    {
      // The filter matches orders whose PurchaseOrder.Key equals a reference built from the GUID
      // parsed out of the comparison's agl.agy value, the same GUID string that SaveEntity writes
      // as "key".
      FilterExpression lyy = FilterExpression.Equal(FilterExpression.Property("PurchaseOrder.Key"), FilterExpression.Constant(EntityReference.Create<PurchaseOrder>(this.ParseGuid(f.agl.agy))));

      return lyy;
    }

    /// <summary>
    /// Internal function that checks for an empty NameAndAddress object.
    /// </summary>
    /// <param name="f">input NameAndAddress object.</param>
    /// <returns>return true if empty else return false.</returns>
    private bool IsEmptyAddress(NameAndAddress f) 
    {
      bool result;

      // flag is true as soon as any of the name or the seven address fields is non-null, and an
      // empty string counts as filled. For example, an address with only Zip set gives flag true,
      // so the method returns false.
      bool flag = f.Name != null || f.Address.Address1 != null || f.Address.Address2 != null || f.Address.City != null || f.Address.Country != null || f.Address.SalesTaxCode != null || f.Address.State != null || f.Address.Zip != null;
         
      // The result is simply the inverse of flag: an address counts as empty only when every
      // checked field is null.
      if (!flag)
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
