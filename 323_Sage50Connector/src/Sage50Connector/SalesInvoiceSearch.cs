/*
 * Exposes a search over Sage 50 sales invoices as an operation. BuildInfoXml describes the inputs
 * and output columns, and Execute hands the request to RunWithCompany from the SageOperation base.
 * ProcessCompany builds load modifiers from the request and runs QueryRecords for SalesInvoice and
 * SalesInvoiceList, with LoadEntity supplying the company's invoice list. SaveEntity writes one
 * invoice's fields as output columns, loading the referenced account, customer, sales
 * representative and tax code from the same company to emit their IDs and names. BuildKeyFilter
 * turns a key predicate into an equality filter on the invoice key.
 */
using System;
using System.Text;

using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;


namespace Sage50Connector
{
  internal class SalesInvoiceSearch : SageOperation, IOperation
  {
    private static string schemaName = "listsalesinvoice";

    /// <summary>
    /// Builds the rsb:info document by plain string concatenation. The output names mirror the
    /// column names SaveEntity writes, with a sage50: prefix, so renaming a column in one place
    /// means renaming it in the other.
    /// </summary>
    public string BuildInfoXml()
    {
      StringBuilder doc = new StringBuilder();
      doc.Append("<rsb:info                                                          desc='Searches salesinvoices in Sage 50 by customized criteria.'>");
      // The shared namespace declaration and the required and default inputs from SageOperation go
      // in before the per-field outputs, in that order.
      doc.Append(SageOperation.namespaceDeclaration);
      doc.Append(SageOperation.requiredInputs);
      doc.Append(SageOperation.defaultInputs);
      doc.Append("<output name='sage50:key'                                          desc='The primary key of the salesinvoice.' />");
      doc.Append("<output name='sage50:accountid'                                    desc='The account id of the transaction in the salesinvoice.TBD.' />");
      doc.Append("<output name='sage50:accountdescription'                           desc='The account description of the transaction in the salesinvoice.' />");
      doc.Append("<output name='sage50:amount'                                       desc='The amount of the transaction in the salesinvoice.' />");
      doc.Append("<output name='sage50:date'                                         desc='The date of the transaction in the salesinvoice.' />");
      doc.Append("<output name='sage50:isposted'                                     desc='This property indicates whether the transaction is posted in the salesinvoice.' />");
      doc.Append("<output name='sage50:lastsavedat'                                  desc='The last save date of the transcation in the salesinvoice.' />");
      doc.Append("<output name='sage50:referencenumber'                              desc='The reference number of the transcation in the salesvoice.' />");
      doc.Append("<output name='sage50:salesitemcount'                               desc='The count of sales lineitem in the salesinvoice. TBD.' />");
      doc.Append("<output name='sage50:salesorderitemcount'                          desc='The count of salesorder lineitem in the salesinvoice. TBD.' />");
      doc.Append("<output name='sage50:customernote'                                 desc='The customer note in the salesinvoice.' />");
      doc.Append("<output name='sage50:customerpurchaseordernumber'                  desc='The customer purchase order number in the salesinvoice.' />");
      doc.Append("<output name='sage50:customerid'                                   desc='The customer id in the salesinvoice.' />");
      doc.Append("<output name='sage50:customername'                                 desc='The customer name in the salesinvoice.' />");
      doc.Append("<output name='sage50:datedue'                                      desc='The datedue in the salesinvoice. TBD.' />");
      doc.Append("<output name='sage50:discountamount'                               desc='The discount amount in the salesinvoice.' />");
      doc.Append("<output name='sage50:discountdate'                                 desc='The discount date in the salesinvoice.' />");
      doc.Append("<output name='sage50:dropship'                                     desc='This property indicates whether dropship in the salesinvoice. TBD.' />");
      doc.Append("<output name='sage50:freightaccountid'                             desc='The freight account id in the salesinvoice.' />");
      doc.Append("<output name='sage50:freightaccountdescription'                    desc='The freight account description in the salesinvoice.' />");
      doc.Append("<output name='sage50:freightamount'                                desc='The freight amount in the salesinvoice.' />");
      doc.Append("<output name='sage50:internalnote'                                 desc='The internal note in the salesinvoice.' />");
      doc.Append("<output name='sage50:isdeleteallowed'                              desc='This property indicates whether allowed delete in the salesinvoice. TBD.' />");
      doc.Append("<output name='sage50:issaveallowed'                                desc='This property indicates whether allowed save in the salesinvoice.' />");
      doc.Append("<output name='sage50:printcustomernoteafterlineitems'              desc='This property indicates whether print customer note after line items in the salesinvoice.' />");
      doc.Append("<output name='sage50:salesrepresentativeid'                        desc='The sales represent id in the salesinvoice.' />");
      doc.Append("<output name='sage50:salesrepresentativename'                      desc='The sales represent name in the salesinvoice.' />");
      doc.Append("<output name='sage50:salestaxamount'                               desc='The sales tax amount in the salesinvoice.' />");
      doc.Append("<output name='sage50:salestaxcodeid'                               desc='The sales tax code id in the salesinvoice.' />");
      doc.Append("<output name='sage50:salestaxcodedescription'                      desc='The sales tax code description in the salesinvoice.' />");
      doc.Append("<output name='sage50:shippingaddress1'                             desc='The shipping address1 in the salesinvoice.' />");
      doc.Append("<output name='sage50:shippingaddress2'                             desc='The shipping address2 in the salesinvoice.' />");
      doc.Append("<output name='sage50:shippingcity'                                 desc='The shipping city in the salesinvoice.' />");
      doc.Append("<output name='sage50:shippingcountry'                              desc='The shipping country in the salesinvoice.' />");
      doc.Append("<output name='sage50:shippingstate'                                desc='The shipping state in the salesinvoice.' />");
      doc.Append("<output name='sage50:shippingzip'                                  desc='The shipping zip in the salesinvoice.' />");
      doc.Append("<output name='sage50:shippingname'                                 desc='The shipping name in the salesinvoice. TBD' />");
      doc.Append("<output name='sage50:shipvia'                                      desc='The ship method in the salesinvoice.' />");
      doc.Append("<output name='sage50:statementnote'                                desc='The statement note in the salesinvoice.' />");
      doc.Append("<output name='sage50:termsdescription'                             desc='The terms description in the salesinvoice.' />");
      // The billing address columns are generated by a base helper from the prefix, the "billing"
      // stem and the entity type name ("SalesInvoice" from GetEntityTypeName), not listed by hand.
      doc.Append(AddressOutputsWithoutSalesTax("sage50:", "billing", this.GetEntityTypeName()));
      doc.Append("<output name='sage50:billingname'                        desc='The customer billing name of the salesinvoice.' />");
      // The closing tag must be appended last; anything appended after it would fall outside the
      // info element.
      doc.Append("</rsb:info>");
      string ret = doc.ToString();
      return ret;
    }

    public void Execute(RequestContext args)
    {
      // Company opening and the call back into ProcessCompany are handled by the base
      // RunWithCompany.
      this.RunWithCompany(args);
    }

    /// <summary>
    /// Results reach the caller through the writes made during QueryRecords, not through the return
    /// value, which is null on every path.
    /// </summary>
    protected override object ProcessCompany(RequestContext args, Sage.Peachtree.API.Company company)
    {
      Sage.Peachtree.API.Collections.Generic.LoadModifiers loadModifier = this.BuildLoadModifiers(args);

      this.QueryRecords<Sage.Peachtree.API.SalesInvoice, Sage.Peachtree.API.SalesInvoiceList>(args, company, loadModifier);

      object queryResult = null;

      return queryResult;
    }

    protected override object LoadEntity(Company company)
    {
      // Returns the factory's invoice list typed as object; the query step, not this method,
      // decides what gets loaded into it.
      object queryResult = company.Factories.SalesInvoiceFactory.List();

      return queryResult;
    }

    /// <summary>
    /// The as cast yields null for any entity that is not a SalesInvoice; then no invoice columns
    /// are written here, but the base SaveEntity still runs.
    /// </summary>
    protected override void SaveEntity(RequestContext args, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity objectEntity)
    {
      Sage.Peachtree.API.SalesInvoice queryRecord = objectEntity as Sage.Peachtree.API.SalesInvoice;

      if (queryRecord != null)
      {
          // The key is written as the GUID's default string form, which is also what
          // BuildKeyFilter parses back into a key.
          this.WriteValue(args, "key", queryRecord.Key.Guid.ToString());

          // An empty reference still writes both columns as empty strings, so every row carries
          // the same column set; the freight account, sales representative and tax code blocks
          // below follow the same rule.
          if (!queryRecord.AccountReference.IsEmpty)
          {
              Account account = queryRecord.AccountReference.Load(company);
              this.WriteValue(args, "accountid", account.ID);
              this.WriteValue(args, "accountdescription", account.Description);
          }
          else
          {
              this.WriteValue(args, "accountid", "");
              this.WriteValue(args, "accountdescription", "");
          }

          // Decimals and dates go through the WriteDecimal and WriteDate helpers rather than
          // ToString, so their text format is set by the base class.
          this.WriteDecimal(args, "amount", queryRecord.Amount);
          this.WriteDate(args, "date", queryRecord.Date);
          this.WriteValue(args, "isposted", queryRecord.IsPosted.ToString());
          this.WriteDate(args, "lastsavedat", queryRecord.LastSavedAt);
          this.WriteValue(args, "referencenumber", queryRecord.ReferenceNumber);
          // These are counts of the invoice's apply-to lines only; the lines themselves are not
          // written.
          this.WriteInt(args, "salesitemcount", queryRecord.ApplyToSalesLines.Count);
          this.WriteInt(args, "salesorderitemcount", queryRecord.ApplyToSalesOrderLines.Count);
          this.WriteValue(args, "customernote", queryRecord.CustomerNote);
          this.WriteValue(args, "customerpurchaseordernumber", queryRecord.CustomerPurchaseOrderNumber);
          // Customer ID, name and both addresses are written only when a customer is referenced,
          // since the customer entity has to be loaded to read them.
          if (!queryRecord.CustomerReference.IsEmpty)
          {
              Customer customer = queryRecord.CustomerReference.Load(company);
              this.WriteValue(args, "customerid", customer.ID);
              this.WriteValue(args, "customername", customer.Name);
              // notIsEmpty returns true only when the invoice's ship-to name and every checked
              // address field are null. In that case the customer's ShipToContact supplies the
              // shipping address and name; otherwise the invoice's own ShipToAddress does.
              if(notIsEmpty(queryRecord.ShipToAddress ))
              {
                  this.WriteAddressBasic(args, customer.ShipToContact.Address, "shipping");
                  this.WriteValue(args, "shippingname", customer.ShipToContact.Name);
              }
              else
              {
                  this.WriteAddressBasic(args, queryRecord.ShipToAddress.Address, "shipping");
                  this.WriteValue(args, "shippingname", queryRecord.ShipToAddress.Name);
              }
              // Billing address and name always come from the loaded customer's BillToContact,
              // never from the invoice.
              this.WriteAddressBasic(args, customer.BillToContact.Address, "billing");
              this.WriteValue(args, "billingname", customer.BillToContact.Name);
          }
          else
          {
              // Without a customer, the empty address and name columns are written under the
              // "customershipping" and "customerbilling" stems with "customershippingtoname" and
              // "customerbillingtoname", not under "shipping" and "billing".
              this.WriteValue(args, "customerid", "");
              this.WriteValue(args, "customername", "");
              this.WriteEmptyAddress(args, "customershipping");
              this.WriteValue(args, "customershippingtoname", "");
              this.WriteEmptyAddress(args, "customerbilling");
              this.WriteValue(args, "customerbillingtoname", "");
          }
          // DateDue is nullable, so it is cast to DateTime only after the null check; a missing
          // date is written as an empty string instead of a formatted date.
          if (queryRecord.DateDue != null)
          {
              this.WriteDate(args, "datedue", (System.DateTime)queryRecord.DateDue);
          }
          else
          {
              this.WriteValue(args, "datedue", "");
          }
          this.WriteDecimal(args, "discountamount", queryRecord.DiscountAmount);
          // DiscountDate is handled the same way as DateDue: formatted when present, empty string
          // when null.
          if (queryRecord.DiscountDate != null)
          {
              this.WriteDate(args, "discountdate", (System.DateTime)queryRecord.DiscountDate);
          }
          else
          {
              this.WriteValue(args, "discountdate", "");
          }
          // Booleans are written with bool.ToString, so the column holds "True" or "False".
          this.WriteValue(args, "dropship", queryRecord.DropShip.ToString());
          if (!queryRecord.FreightAccountReference.IsEmpty)
          {
              Account freightAccount = queryRecord.FreightAccountReference.Load(company);
              this.WriteValue(args, "freightaccountid", freightAccount.ID);
              this.WriteValue(args, "freightaccountdescription", freightAccount.Description);
          }
          else
          {
              this.WriteValue(args, "freightaccountid", "");
              this.WriteValue(args, "freightaccountdescription", "");
          }
          this.WriteDecimal(args, "freightamount", queryRecord.FreightAmount);
          this.WriteValue(args, "internalnote", queryRecord.InternalNote);
          this.WriteValue(args, "isdeleteallowed", queryRecord.IsDeleteAllowed.ToString());
          this.WriteValue(args, "issaveallowed", queryRecord.IsSaveAllowed.ToString());
          this.WriteValue(args, "printcustomernoteafterlineitems", queryRecord.PrintCustomerNoteAfterLineItems.ToString());
          if (!queryRecord.SalesRepresentativeReference.IsEmpty)
          {
              Employee salesRepresentative = queryRecord.SalesRepresentativeReference.Load(company);
              this.WriteValue(args, "salesrepresentativeid", salesRepresentative.ID);
              this.WriteValue(args, "salesrepresentativename", salesRepresentative.Name);
          }
          else
          {
              this.WriteValue(args, "salesrepresentativeid", "");
              this.WriteValue(args, "salesrepresentativename", "");
          }
          this.WriteDecimal(args, "salestaxamount", queryRecord.SalesTaxAmount);
          if (!queryRecord.SalesTaxCodeReference.IsEmpty)
          {
              // The loaded tax code's ID and description fill the two tax code columns next to the
              // sales tax amount written just above.
              SalesTaxCode salsTaxCode = queryRecord.SalesTaxCodeReference.Load(company);
              this.WriteValue(args, "salestaxcodeid", salsTaxCode.ID);
              this.WriteValue(args, "salestaxcodedescription", salsTaxCode.Description);
          }
          else
          {
              this.WriteValue(args, "salestaxcodeid", "");
              this.WriteValue(args, "salestaxcodedescription", "");
          }
          this.WriteValue(args, "shipvia", queryRecord.ShipVia);
          this.WriteValue(args, "statementnote", queryRecord.StatementNote);
          this.WriteValue(args, "termsdescription", queryRecord.TermsDescription);
      }

      // Runs after the invoice columns whether or not the cast succeeded, so the base class's own
      // output handling is kept for every entity.
      base.SaveEntity(args, company, objectEntity);
    }

    protected override string GetEntityTypeName()
    {
        // Yields the bare class name "SalesInvoice", with no namespace, which BuildInfoXml passes
        // to the address output helper.
        string typeName = typeof(Sage.Peachtree.API.SalesInvoice).Name;
        return typeName;
    }

    protected override FilterExpression BuildKeyFilter(ComparisonExpression rsbColumn)
    {
        // Parses a GUID from the predicate's placeholder name, wraps it in an entity reference to
        // a SalesInvoice, and compares the SalesInvoice.Key property to that constant, so at most
        // the one invoice with that key matches.
        FilterExpression filterExpression = FilterExpression.Equal(FilterExpression.Property("SalesInvoice.Key"), FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.SalesInvoice>(this.ParseGuid(rsbColumn.Predicate.PlaceholderName))));
        return filterExpression;
    }

    /// <summary>
    /// Returns true only when Name, Address1, Address2, City, Country, SalesTaxCode, State and Zip
    /// are all null; any non-null field, even an empty string, gives false. Because ||
    /// short-circuits, Address is read only when Name is null.
    /// </summary>
    private bool notIsEmpty(Sage.Peachtree.API.NameAndAddress nNAdd)
    {
    	bool ret;
        
    	bool flag = nNAdd.Name != null || nNAdd.Address.Address1 != null || 
    	                                 nNAdd.Address.Address2 != null || 
    	                                 nNAdd.Address.City != null || 
    	                                 nNAdd.Address.Country != null || 
    	                                 nNAdd.Address.SalesTaxCode != null || 
    	                                 nNAdd.Address.State != null || 
    	                                 nNAdd.Address.Zip != null;
        
        // The result is the inverse of flag: flag is true when any field is set, and ret is true
        // only when none is.
        if (!flag)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        
        return ret;                                 
    }
  }
}
