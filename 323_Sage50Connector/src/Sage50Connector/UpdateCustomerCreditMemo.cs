/*
 * Defines an update operation for customer credit memos in a Sage 50 company, built on the
 * SageOperation base class. GetDescription publishes the operation's inputs and outputs as an
 * rsb:info XML block, and Run hands the request to the base RunWithEntity. The overrides are hooks
 * for that base flow. ProcessCompany fetches the matching memos with the filters built here.
 * OnBeforeSave copies non-null inputs onto a memo and saves it. SaveEntity writes the memo's
 * fields back to the request state under the output names the description lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Sage.Peachtree.API;
using Sage.Peachtree.API.Collections.Generic;

#pragma warning disable 0649
#pragma warning disable 0219

namespace Sage50Connector
{
    /// <summary>
    /// Operation class that combines the shared Sage 50 plumbing from SageOperation with the
    /// IOperation entry points GetDescription and Run.
    /// </summary>
    class UpdateCustomerCreditMemo : SageOperation, IOperation
    {
		/// <summary>
		/// Lowercase operation name, kept as a static string on the class.
		/// </summary>
		static string verb = "updatecustomercreditmemo";
		
        /// <summary>
        /// Builds the description by appending fixed XML fragments in order. The base namespace
        /// declaration and required inputs come first, then the search-criteria inputs, then this
        /// operation's own inputs and outputs, and finally the closing tag.
        /// </summary>
        public string GetDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<rsb:info                                              desc='Updates a customercreditmemo in Sage 50'>");
            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            // Passing false selects a variant of the base search-criteria inputs. The key input
            // below carries the lookup for this operation.
            sb.Append(SearchCriteriaInputs(false));
			// Only key is marked required. Every other input is optional, and OnBeforeSave leaves
			// the matching memo field untouched when that input is absent.
			sb.Append(@"<input name='key'                                     desc='The primary key of the customercreditmemo.' required='true'/>");
			sb.Append(@"<input name='accountid'                               desc='The account id of the customercreditmemo.' />");
			sb.Append(@"<input name='date'                                    desc='The date of the customercreditmemo.' />");
			sb.Append(@"<input name='referencenumber'                         desc='The reference number of the customercreditmemo.' />");
			sb.Append(@"<input name='customernote'                            desc='The customer note of the customercreditmemo.' />");
			sb.Append(@"<input name='customerpurchaseordernumber'             desc='The customer purchase order number of the customercreditmemo.' />");
			sb.Append(@"<input name='customerid'                              desc='The customer id of the customercreditmemo.'/>");
			sb.Append(@"<input name='datedue'                                 desc='The datedue of the customercreditmemo.' />");
			sb.Append(@"<input name='discountamount'                          desc='The discount amount of the customercreditmemo.' />");
			sb.Append(@"<input name='freightamount'                           desc='The freight amount of the customercreditmemo.' />");
			sb.Append(@"<input name='internalnote'                            desc='The internal note of the customercreditmemo.' />");
			sb.Append(@"<input name='printcustomernoteafterlineitems'         desc='Whether print customer note after lineitems. TBD' />");
			sb.Append(@"<input name='returnauthorization'                     desc='The return authorization of the customercreditmemo.' />");
			sb.Append(@"<input name='salesrepresentativeid'                   desc='The salesrepresentative id of the customercreditmemo.' />");
			sb.Append(@"<input name='salestaxcodeid'                          desc='The salestaxcode id of the customercreditmemo.' />");
			sb.Append(@"<input name='statementnote'                           desc='The statementnote of the customercreditmemo.' />");
			sb.Append(@"<input name='termsdescription'                        desc='The terms description of the customercreditmemo.' />");
			// Outputs carry the sage50: prefix. Each of these 29 names has a matching write in
			// SaveEntity, in the same order, under the unprefixed name.
			sb.Append(@"<output name='sage50:key'                                     desc='The primary key of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:accountid'                               desc='The account id of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:accountdescription'                      desc='The account description of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:amount'                                  desc='The amount of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:date'                                    desc='The date of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:isposted'                                desc='Whether the customercreditmemo is post.' />");
			sb.Append(@"<output name='sage50:lastsavedat'                             desc='The last save date of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:referencenumber'                         desc='The reference number of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:amountdue'                               desc='The amount due of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:salesitemcount'                          desc='The count of the salesline in the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:invoiceitemcount'                        desc='The count of the invoice lineitem in the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:customernote'                            desc='The customer note of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:customerpurchaseordernumber'             desc='The customer purchase order number of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:customerid'                              desc='The customer id of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:customername'                            desc='The customer name of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:datedue'                                 desc='The datedue of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:discountamount'                          desc='The discount amount of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:freightaccountid'                        desc='The freight account id of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:freightamount'                           desc='The freight amount of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:internalnote'                            desc='The internal note of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:isdeleteallowed'                         desc='Whether the customercreditmemo is delete allowed.' />");
			sb.Append(@"<output name='sage50:issaveallowed'                           desc='Whether the customercreditmemo is save allowed.' />");
			sb.Append(@"<output name='sage50:printcustomernoteafterlineitems'         desc='Whether print customer note after lineitems. TBD' />");
			sb.Append(@"<output name='sage50:returnauthorization'                     desc='The return authorization of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:salesrepresentativeid'                   desc='The salesrepresentative id of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:salestaxamount'                          desc='The salestax amount of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:salestaxcodeid'                          desc='The salestaxcode id of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:statementnote'                           desc='The statementnote of the customercreditmemo.' />");
			sb.Append(@"<output name='sage50:termsdescription'                        desc='The terms description of the customercreditmemo.' />");
			sb.Append(@"</rsb:info>");
			return sb.ToString();
		}

        /// <summary>
        /// Entry point for a request. All work is delegated to the base class, which calls the
        /// overrides below.
        /// </summary>
        public void Run(RequestContext state)
        {
            RunWithEntity(state);
        }

		/// <summary>
		/// Builds load modifiers from the request and fetches the memos through the generic helper
		/// typed to CustomerCreditMemo and its list type. This override returns no object of its
		/// own.
		/// </summary>
		protected override object ProcessCompany(RequestContext state, Company company)
		{
			LoadModifiers lm = BuildLoadModifiers(state);
            GetEntities<CustomerCreditMemo, CustomerCreditMemoList>(state, company, lm);

			return null;
		}
		
		/// <summary>
		/// Turns the key input into an equality filter on the Key property. For example, key "abc"
		/// becomes the comparison Key = "abc", which is wrapped by the base
		/// BuildFilterFromCondition.
		/// </summary>
		protected override FilterExpression BuildFilterExpression(RequestContext state)
		{
			string key = state.GetInput("key");
			// The check is only for null. An empty key string still produces a filter, while a
			// missing key returns null and no key filter is built.
			if ( key != null ) 
			{
				ComparisonExpression expr = new ComparisonExpression(new FilterOperand("Key", OperandKind.Property),"=",new FilterOperand(key,OperandKind.Constant));
				return this.BuildFilterFromCondition(expr);
			}
			return null;
		}
		
		/// <summary>
		/// Applies the request inputs to the memo before it is saved. Reference fields (account,
		/// customer, sales rep, sales tax code) are set only when the input is non-empty, and are
		/// resolved by ID to the found entity's Key. Text fields are set whenever the input is
		/// non-null, so an empty string clears them. Dates and decimals are parsed, and a
		/// ParseException is rethrown as an AdapterException that names the field.
		/// </summary>
		protected override void OnBeforeSave(RequestContext state, Company company, Entity entity)
		{
			CustomerCreditMemo o = entity as CustomerCreditMemo;
			if ( o != null ) {
			// The account ID is looked up in the company. An ID that matches nothing stops the
			// update with fieldNotFoundMessage instead of leaving the old reference in place.
			if( !(String.IsNullOrEmpty(state.GetInput("accountid") )) )
			{
				Account t = FindAccount(company, state.GetInput("accountid") );
				if ( t != null ) 
				{
					o.AccountReference = t.Key;
				} else {
					throw new AdapterException( String.Format( fieldNotFoundMessage, "accountid") );
				}
			}
			// Date parse failures are rethrown with invalidInputMessage, the field name and the
			// parser's message. Any assignments already made to the memo are not saved, because
			// Save further down is never reached.
			if (state.GetInput("date") != null)
			{
				try 
				{
					o.Date = ParseDate(state.GetInput("date"));
				}
				catch(ParseException e)
				{
				throw new AdapterException(String.Format( invalidInputMessage, "date", e.Message));
				}
			}

			if (state.GetInput("referencenumber") != null)
			{
				o.ReferenceNumber = state.GetInput("referencenumber");
			}
			// The customer is resolved the same way as the account. An empty customerid keeps the
			// current customer, and an unknown ID throws.
			if( !(String.IsNullOrEmpty(state.GetInput("customerid") )) )
			{
				Customer t = FindCustomer(company, state.GetInput("customerid") );
				if ( t != null ) 
				{
					o.CustomerReference = t.Key;
				} else {
					throw new AdapterException( String.Format( fieldNotFoundMessage, "customerid") );
				}
			}
			if (state.GetInput("customernote") != null)
			{
				o.CustomerNote = state.GetInput("customernote");
			}
			if (state.GetInput("customerpurchaseordernumber") != null)
			{
				o.CustomerPurchaseOrderNumber = state.GetInput("customerpurchaseordernumber");
			}
			// DateDue is only assigned when datedue is given. SaveEntity later treats a null
			// DateDue as an empty output.
			if (state.GetInput("datedue") != null)
			{
				try 
				{
					o.DateDue = ParseDate(state.GetInput("datedue"));
				}
				catch(ParseException e)
				{
				throw new AdapterException(String.Format( invalidInputMessage, "datedue", e.Message));
				}
			}

			// The discount and freight amounts go through ParseDecimal, so a value the parser
			// rejects becomes an AdapterException naming discountamount or freightamount.
			if (state.GetInput("discountamount") != null)
			{
				try 
				{
					o.DiscountAmount =  ParseDecimal(state.GetInput("discountamount") );
				}
				catch(ParseException e)
				{
				throw new AdapterException(String.Format( invalidInputMessage, "discountamount", e.Message));
				}
			}

			if (state.GetInput("freightamount") != null)
			{
				try 
				{
					o.FreightAmount =  ParseDecimal(state.GetInput("freightamount") );
				}
				catch(ParseException e)
				{
				throw new AdapterException(String.Format( invalidInputMessage, "freightamount", e.Message));
				}
			}

			if (state.GetInput("internalnote") != null)
			{
				o.InternalNote = state.GetInput("internalnote");
			}
			// The boolean text is converted by ParseBoolean, with false passed as its second
			// argument.
			if (state.GetInput("printcustomernoteafterlineitems") != null)
			{
				o.PrintCustomerNoteAfterLineItems = ParseBoolean(state.GetInput("printcustomernoteafterlineitems"), false );
			}
			if (state.GetInput("returnauthorization") != null)
			{
				o.ReturnAuthorization = state.GetInput("returnauthorization");
			}
			// The sales representative is looked up among employees by ID and stored as an
			// employee reference.
			if( !(String.IsNullOrEmpty(state.GetInput("salesrepresentativeid") )) )
			{
				Employee t = FindEmployee(company, state.GetInput("salesrepresentativeid") );
				if ( t != null ) 
				{
					o.SalesRepresentativeReference = t.Key;
				} else {
					throw new AdapterException( String.Format( fieldNotFoundMessage, "salesrepresentativeid") );
				}
			}
			// The sales tax code is resolved by ID. An unknown code throws with the field name
			// salestaxcodeid.
			if( !(String.IsNullOrEmpty(state.GetInput("salestaxcodeid") )) )
			{
				SalesTaxCode t = FindSalesTaxCode(company, state.GetInput("salestaxcodeid") );
				if ( t != null ) 
				{
					o.SalesTaxCodeReference = t.Key;
				} else {
					throw new AdapterException( String.Format( fieldNotFoundMessage, "salestaxcodeid") );
				}
			}
			if (state.GetInput("statementnote") != null)
			{
				o.StatementNote = state.GetInput("statementnote");
			}
			if (state.GetInput("termsdescription") != null)
			{
				o.TermsDescription = state.GetInput("termsdescription");
			}
			}
			// Saves the memo only after every input has been applied and validated, then runs the
			// base hook. Any exception above prevents this Save.
			o.Save();
			base.OnBeforeSave(state, company, entity);
		}
		
		/// <summary>
		/// Supplies the base class with the company's full credit memo list from the factory.
		/// </summary>
		protected override object LoadEntity(Company company)
		{
			return company.Factories.CustomerCreditMemoFactory.List();
		}
		
		/// <summary>
		/// Writes the saved memo to the request state as output values. Nothing is written, and the
		/// base hook is skipped, when the entity is not a CustomerCreditMemo.
		/// </summary>
		protected override void SaveEntity(RequestContext state, Company company, Entity entity)
		{
			CustomerCreditMemo o = entity as CustomerCreditMemo;
			if ( o != null ) 
			{
				// The key is written as the reference's Guid string. BuildKeyFilter parses this
				// same format, so a key read from an output can be sent back as the key input.
				WriteValue(state, "key", ((EntityReference)o.Key).Guid.ToString());
				// Each reference is checked for IsEmpty before Load. An empty reference writes ""
				// for its ID and name instead of loading anything.
				if( !(((EntityReference)o.AccountReference).IsEmpty) ) 
				{
					Account t = o.AccountReference.Load(company);
					WriteValue(state, "accountid", t.ID);
					WriteValue(state, "accountdescription", t.Description);
				} else {
					WriteValue(state, "accountid", "");
					WriteValue(state, "accountdescription", "");
				}
				WriteDecimal(state, "amount", o.Amount);
				WriteDate(state, "date", o.Date);
				WriteValue(state, "isposted", o.IsPosted.ToString());
				WriteDate(state, "lastsavedat", o.LastSavedAt);
				WriteValue(state, "referencenumber", o.ReferenceNumber);
				WriteDecimal(state, "amountdue", o.AmountDue);
				// These are the counts of the memo's applied sales lines and invoice lines, not
				// line totals.
				WriteInt(state, "salesitemcount", o.ApplyToSalesLines.Count);
				WriteInt(state, "invoiceitemcount", o.ApplyToInvoiceLines.Count);
				WriteValue(state, "customernote", o.CustomerNote);
				WriteValue(state, "customerpurchaseordernumber", o.CustomerPurchaseOrderNumber);
				if( !(((EntityReference)o.CustomerReference).IsEmpty) ) 
				{
					Customer t = o.CustomerReference.Load(company);
					WriteValue(state, "customerid", t.ID);
					WriteValue(state, "customername", t.Name);
				} else {
					WriteValue(state, "customerid", "");
					WriteValue(state, "customername", "");
				}
				// DateDue is nullable, so a missing due date is written as an empty string instead
				// of a formatted date.
				if( (o.DateDue != null) ) 
				{
					WriteDate(state, "datedue", o.DateDue.Value);
				} else { 
					WriteValue(state, "datedue", ""); 
				}
				WriteDecimal(state, "discountamount", o.DiscountAmount);
				// Only the freight account's ID is written. Its description is not part of the
				// outputs.
				if( !(((EntityReference)o.FreightAccountReference).IsEmpty) ) 
				{
					WriteValue(state, "freightaccountid", o.FreightAccountReference.Load(company).ID);
				} else {
					WriteValue(state, "freightaccountid", "");
				}
				WriteDecimal(state, "freightamount", o.FreightAmount);
				WriteValue(state, "internalnote", o.InternalNote);
				// Boolean properties are written with bool.ToString, giving "True" or "False".
				WriteValue(state, "isdeleteallowed", o.IsDeleteAllowed.ToString());
				WriteValue(state, "issaveallowed", o.IsSaveAllowed.ToString());
				WriteValue(state, "printcustomernoteafterlineitems", o.PrintCustomerNoteAfterLineItems.ToString());
				WriteValue(state, "returnauthorization", o.ReturnAuthorization);
				if( !(((EntityReference)o.SalesRepresentativeReference).IsEmpty) ) 
				{
					Employee t = o.SalesRepresentativeReference.Load(company);
					WriteValue(state, "salesrepresentativeid", t.ID);
				} else {
					WriteValue(state, "salesrepresentativeid", "");
				}
				WriteDecimal(state, "salestaxamount", o.SalesTaxAmount);
				if( !(((EntityReference)o.SalesTaxCodeReference).IsEmpty) ) 
				{
					WriteValue(state, "salestaxcodeid", o.SalesTaxCodeReference.Load(company).ID);
				} else {
					WriteValue(state, "salestaxcodeid", "");
				}
				WriteValue(state, "statementnote", o.StatementNote);
				WriteValue(state, "termsdescription", o.TermsDescription);
				base.SaveEntity(state, company, entity);
			}
		}
				
		/// <summary>
		/// Gives the base class the entity type name, which is "CustomerCreditMemo".
		/// </summary>
		protected override string GetEntityTypeName()
		{
			return typeof(CustomerCreditMemo).Name;
		}
		
		/// <summary>
		/// Builds the key filter by taking the right-hand operand's value of the comparison and
		/// parsing it as a Guid. It then compares the CustomerCreditMemo.Key property with an
		/// EntityReference created from that Guid. For example, Key = "&lt;guid text&gt;" becomes
		/// CustomerCreditMemo.Key equals a reference to that Guid.
		/// </summary>
		protected override FilterExpression BuildKeyFilter(ComparisonExpression filterExpression)
		{
			FilterExpression expr = FilterExpression.Equal((FilterExpression)FilterExpression.Property("CustomerCreditMemo.Key"), (FilterExpression)FilterExpression.Constant((object)EntityReference.Create<CustomerCreditMemo>(ParseGuid(filterExpression.right.value))));
			return expr;
		}
		
    }
}
