/*
 * Lists the line items of Sage 50 vendor credit memos, writing one set of output columns per line
 * with the parent memo's fields repeated for each line. ProcessRequest hands the request to the
 * inherited RunWithCompany, and ProcessCompany passes the VendorCreditMemo types to
 * DebugListTable. The overrides supply the rest of that flow: LoadEntity gives the memo list, and
 * BuildKeyFilter splits a composite 'memoKey|lineKey' value and keeps the line part in a field.
 * SaveEntity picks purchase or invoice lines by the 'tablename' column. For each chosen line it
 * writes the line columns, then the memo columns through WriteListCommonColumns, then calls
 * base.SaveEntity.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using Sage.Peachtree.API;

namespace Sage50Connector
{
	class VendorCreditMemoLineItemSource : SageOperation , IOperation
	{
        #region Other
        /// <summary>
        /// Holds the part after the bar from a composite key and is assigned only in
        /// BuildKeyFilter. While it is non-null, SaveEntity handles only the line whose key GUID
        /// string equals it; while it is null, SaveEntity handles every line. Nothing in this class
        /// sets it back to null, so a value from an earlier keyed filter stays on this instance.
        /// </summary>
        private String vendorcreditmemokey = null;
		#endregion
        #region Constructors
        public VendorCreditMemoLineItemSource()
		{
             
		}
        #endregion
        #region CommandTable Definition
        private static string CommandName = "listvendorcreditmemolineitem";
		#endregion
        #region ICommand Implementation
        /// <summary>
        /// Builds the rsb:info string. sage50:key is documented as the composite memo-key|line-key
        /// form that SaveEntity writes and BuildKeyFilter splits. The item* outputs describe the
        /// line, and the rest describe the parent memo.
        /// </summary>
        public string BuildOutputSchema()
		{
			StringBuilder sb = new StringBuilder();
            sb.Append("<rsb:info ");

            sb.Append("desc='Searches vendorcreditmemolineitem in Sage 50 by customized criteria.'>");

            sb.Append(namespaceDeclaration);
            sb.Append(requiredInputs);
            sb.Append(defaultInputs);
			
			sb.Append("<output name='sage50:key'                                                desc='The key of the lineitem and format VendorCreditMemokey|lineitemkey.' />");
			sb.Append("<output name='sage50:vendorcreditmemokey'                                desc='The key of the vnedorcreditmemo.' />");
			sb.Append("<output name='sage50:accountid'                                          desc='The account id of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:accountdescription'                                 desc='The accountdescription of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:amount'                                             desc='The amount of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:date'                                               desc='The date of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:isposted'                                           desc='Whether the credit is posted of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:lastsavedat'                                        desc='The last save date of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:referencenumber'                                    desc='The reference number of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:amountdue'                                          desc='The amountdue of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:lineitemkey'                                        desc='The key of the lineitem.' />");
			sb.Append("<output name='sage50:itemaccountid'                                      desc='The account id in the applytoinvoiceline of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:itemamount'                                         desc='The amount in the applytoinvoiceline of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:itemdescription'                                    desc='The description in the applytoinvoiceline of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:itemisused'                                         desc='Whether the applytoinvoiceline is used of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:iteminventoryitemid'                                desc='The inventory item id in the applytoinvoiceline of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:itemjobid'                                          desc='The job id in the applytoinvoiceline of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:itemquantity'                                       desc='The quantity in the applytoinvoiceline of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:itemunitprice'                                      desc='The unitprice in the applytoinvoiceline of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:datedue'                                            desc='The datedue of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:discountamount'                                     desc='The discountamount of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:discountdate'                                       desc='The discountdate of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:internalnote'                                       desc='The internalnote of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:printvendornoteafterlineitems'                      desc='Whether print vendornote after line items in the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:returnauthorization'                                desc='The returnauthorization of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:termsdescription'                                   desc='The termsdescription of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:vendorid'                                           desc='The vendor id of the vendorcreditmemo.' />");
			sb.Append("<output name='sage50:vendorname'                                         desc='The vendor name of the vendorcreditmemo.' />");
			
            sb.Append("</rsb:info>");
			string rt=sb.ToString();
            return rt;
		}
        public void ProcessRequest(RequestContext table)
		{
			this.RunWithCompany(table);
		}

        /// <summary>
        /// Builds load modifiers from the request and passes them, with the VendorCreditMemo and
        /// VendorCreditMemoList types, to DebugListTable. The null return carries no result.
        /// </summary>
        protected override object ProcessCompany(RequestContext table, Sage.Peachtree.API.Company Company)
        {
             Sage.Peachtree.API.Collections.Generic.LoadModifiers lm= BuildLoadModifiers(table);

		 DebugListTable<Sage.Peachtree.API.VendorCreditMemo, Sage.Peachtree.API.VendorCreditMemoList>(table, Company, lm);

         return null;
        }

        protected override object LoadEntity(Sage.Peachtree.API.Company Company)
        {
            return Company.Factories.VendorCreditMemoFactory.List();
        }

        /// <summary>
        /// Expands one memo into zero or more calls to base.SaveEntity, one per handled line, each
        /// made after that line's columns and the memo columns are written. A memo with no lines of
        /// the chosen kind, or none matching the stored line key, produces no call at all, and an
        /// entity that is not a VendorCreditMemo is ignored. Example: memo A with lines L1 and L2
        /// and no stored key gives keys 'A|L1' then 'A|L2'; with stored key L2, only 'A|L2' is
        /// written.
        /// </summary>
        protected override void SaveEntity(RequestContext table, Sage.Peachtree.API.Company Company,
            Sage.Peachtree.API.Entity entity)
        {
            Sage.Peachtree.API.VendorCreditMemo vendorcreditmemo;
            vendorcreditmemo = entity as Sage.Peachtree.API.VendorCreditMemo;
            if (vendorcreditmemo != null)
            {
                // The 'tablename' column chooses which line collection to read. A missing value
                // throws before any column is written.
                string tableName = table.GetChoosedTableColumnValue("tablename");
                if (tableName == null)
                {
                    throw new AdapterException("The input table name was empty, please the rsd files.");
                }
                // String.Equals here is ordinal and case-sensitive, so only the exact lowercase
                // names match; any other name falls through to the throw in the final else.
                if (tableName.Equals("vendorcreditmemopurchase"))
                {
                    // With a stored line key, only the matching purchases line is handled; the
                    // loop still runs over the remaining lines after a match.
                    if (vendorcreditmemokey != null)
                    {
                        foreach (Sage.Peachtree.API.VendorCreditMemoPurchasesLine line in vendorcreditmemo.ApplyToPurchasesLines)
                        {
                            if (vendorcreditmemokey.Equals(line.Key.Guid.ToString()))
                            {

                                // Composite key: the memo GUID, a bar, then the line GUID, which
                                // is the same form BuildKeyFilter splits.
                                WriteValue(table, "key", vendorcreditmemo.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());

                                WriteValue(table, "lineitemkey", line.Key.Guid.ToString());

                                // A line without an account, inventory item or job gets an empty
                                // string for that column instead of a loaded reference, so each of
                                // these columns is written for every handled line.
                                if (!((Sage.Peachtree.API.TransactionLine)line).AccountReference.IsEmpty)
                                {
                                    WriteValue(table, "itemaccountid", ((Sage.Peachtree.API.TransactionLine)line).AccountReference.Load(Company).ID);
                                }
                                else
                                {
                                    WriteValue(table, "itemaccountid", "");
                                }
                                WriteDecimal(table, "itemamount", ((Sage.Peachtree.API.TransactionLine)line).Amount);
                                WriteValue(table, "itemdescription", ((Sage.Peachtree.API.TransactionLine)line).Description);
                                WriteValue(table, "itemisused", ((Sage.Peachtree.API.TransactionLine)line).IsUsed.ToString());

                                if (!line.InventoryItemReference.IsEmpty)
                                {
                                    Sage.Peachtree.API.InventoryItem inventoryitem;
                                    // The loaded reference is cast to InventoryItem to read its
                                    // ID.
                                    inventoryitem = line.InventoryItemReference.Load(Company) as Sage.Peachtree.API.InventoryItem;
                                    WriteValue(table, "iteminventoryitemid", inventoryitem.ID);
                                }
                                else
                                {
                                    WriteValue(table, "iteminventoryitemid", "");
                                }
                                if (!line.JobReference.IsEmpty)
                                {
                                    WriteValue(table, "itemjobid", line.JobReference.Load(Company).ID);
                                }
                                else
                                {
                                    WriteValue(table, "itemjobid", "");
                                }
                                WriteDecimal(table, "itemquantity", line.Quantity);
                                WriteDecimal(table, "itemunitprice", line.UnitPrice);

                                // The memo columns are written after the line columns, so both
                                // sets are in the table when base.SaveEntity is called for this
                                // line.
                                this.WriteListCommonColumns(table, Company, vendorcreditmemo);
                                base.SaveEntity(table, Company, vendorcreditmemo);

                            }

                        }
                    }
                    else
                    {
                        // Without a stored line key, every purchases line is handled; the column
                        // writes match the keyed branch above.
                        foreach (Sage.Peachtree.API.VendorCreditMemoPurchasesLine line in vendorcreditmemo.ApplyToPurchasesLines)
                        {
                            WriteValue(table, "key", vendorcreditmemo.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());

                            WriteValue(table, "lineitemkey", line.Key.Guid.ToString());
                            if (!((Sage.Peachtree.API.TransactionLine)line).AccountReference.IsEmpty)
                            {
                                WriteValue(table, "itemaccountid", ((Sage.Peachtree.API.TransactionLine)line).AccountReference.Load(Company).ID);
                            }
                            else
                            {
                                WriteValue(table, "itemaccountid", "");
                            }
                            WriteDecimal(table, "itemamount", ((Sage.Peachtree.API.TransactionLine)line).Amount);
                            WriteValue(table, "itemdescription", ((Sage.Peachtree.API.TransactionLine)line).Description);
                            WriteValue(table, "itemisused", ((Sage.Peachtree.API.TransactionLine)line).IsUsed.ToString());
                            
                            if (!line.InventoryItemReference.IsEmpty)
                            {
                                Sage.Peachtree.API.InventoryItem inventoryitem;
                                inventoryitem = line.InventoryItemReference.Load(Company) as Sage.Peachtree.API.InventoryItem;
                                WriteValue(table, "iteminventoryitemid", inventoryitem.ID);
                            }
                            else
                            {
                                WriteValue(table, "iteminventoryitemid", "");
                            }
                            if (!line.JobReference.IsEmpty)
                            {
                                WriteValue(table, "itemjobid", line.JobReference.Load(Company).ID);
                            }
                            else
                            {
                                WriteValue(table, "itemjobid", "");
                            }
                            WriteDecimal(table, "itemquantity", line.Quantity);
                            WriteDecimal(table, "itemunitprice", line.UnitPrice);

                            this.WriteListCommonColumns(table, Company, vendorcreditmemo);
                            base.SaveEntity(table, Company, vendorcreditmemo);
                        }
                    }

                }
                else if (tableName.Equals("vendorcreditmemoinvoice"))
                {
                    // Same flow as the purchases branch, but over ApplyToInvoiceLines and their
                    // VendorCreditMemoInvoiceLine items.
                    if (vendorcreditmemokey != null)
                    {
                        foreach (Sage.Peachtree.API.VendorCreditMemoInvoiceLine line in vendorcreditmemo.ApplyToInvoiceLines)
                        {
                            // The stored value is compared with the invoice line's key GUID
                            // string, exactly as in the purchases branch.
                            if (vendorcreditmemokey.Equals(line.Key.Guid.ToString()))
                            {

                                WriteValue(table, "key", vendorcreditmemo.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());

                                WriteValue(table, "lineitemkey", line.Key.Guid.ToString());

                                if (!((Sage.Peachtree.API.TransactionLine)line).AccountReference.IsEmpty)
                                {
                                    WriteValue(table, "itemaccountid", ((Sage.Peachtree.API.TransactionLine)line).AccountReference.Load(Company).ID);
                                }
                                else
                                {
                                    WriteValue(table, "itemaccountid", "");
                                }
                                WriteDecimal(table, "itemamount", ((Sage.Peachtree.API.TransactionLine)line).Amount);
                                WriteValue(table, "itemdescription", ((Sage.Peachtree.API.TransactionLine)line).Description);
                                WriteValue(table, "itemisused", ((Sage.Peachtree.API.TransactionLine)line).IsUsed.ToString());

                                if (!line.InventoryItemReference.IsEmpty)
                                {
                                    Sage.Peachtree.API.InventoryItem inventoryitem;
                                    inventoryitem = line.InventoryItemReference.Load(Company) as Sage.Peachtree.API.InventoryItem;
                                    WriteValue(table, "iteminventoryitemid", inventoryitem.ID);
                                }
                                else
                                {
                                    WriteValue(table, "iteminventoryitemid", "");
                                }
                                if (!line.JobReference.IsEmpty)
                                {
                                    WriteValue(table, "itemjobid", line.JobReference.Load(Company).ID);
                                }
                                else
                                {
                                    WriteValue(table, "itemjobid", "");
                                }
                                WriteDecimal(table, "itemquantity", line.Quantity);
                                WriteDecimal(table, "itemunitprice", line.UnitPrice);

                                this.WriteListCommonColumns(table, Company, vendorcreditmemo);
                                base.SaveEntity(table, Company, vendorcreditmemo);
                            }

                        }
                    }
                    else
                    {
                        // Unfiltered invoice branch: base.SaveEntity is called once for each
                        // invoice line on the memo.
                        foreach (Sage.Peachtree.API.VendorCreditMemoInvoiceLine line in vendorcreditmemo.ApplyToInvoiceLines)
                        {

                            WriteValue(table, "key", vendorcreditmemo.Key.Guid.ToString() + "|" + line.Key.Guid.ToString());

                            WriteValue(table, "lineitemkey", line.Key.Guid.ToString());

                            if (!((Sage.Peachtree.API.TransactionLine)line).AccountReference.IsEmpty)
                            {
                                WriteValue(table, "itemaccountid", ((Sage.Peachtree.API.TransactionLine)line).AccountReference.Load(Company).ID);
                            }
                            else
                            {
                                WriteValue(table, "itemaccountid", "");
                            }
                            WriteDecimal(table, "itemamount", ((Sage.Peachtree.API.TransactionLine)line).Amount);
                            WriteValue(table, "itemdescription", ((Sage.Peachtree.API.TransactionLine)line).Description);
                            WriteValue(table, "itemisused", ((Sage.Peachtree.API.TransactionLine)line).IsUsed.ToString());

                            if (!line.InventoryItemReference.IsEmpty)
                            {
                                Sage.Peachtree.API.InventoryItem inventoryitem;
                                inventoryitem = line.InventoryItemReference.Load(Company) as Sage.Peachtree.API.InventoryItem;
                                WriteValue(table, "iteminventoryitemid", inventoryitem.ID);
                            }
                            else
                            {
                                WriteValue(table, "iteminventoryitemid", "");
                            }
                            if (!line.JobReference.IsEmpty)
                            {
                                WriteValue(table, "itemjobid", line.JobReference.Load(Company).ID);
                            }
                            else
                            {
                                WriteValue(table, "itemjobid", "");
                            }
                            WriteDecimal(table, "itemquantity", line.Quantity);
                            WriteDecimal(table, "itemunitprice", line.UnitPrice);

                            this.WriteListCommonColumns(table, Company, vendorcreditmemo);
                            base.SaveEntity(table, Company, vendorcreditmemo);
                        }
                    }

                }
                else
                {
                    // Reached for any tablename other than the two exact names checked above.
                    throw new AdapterException("The table name was wrong, please check your rsd files.");
                }
            }
        }
        /// <summary>
        /// Returns the type name of VendorCreditMemo, so the entity type is the memo even though
        /// output is per line.
        /// </summary>
        protected override string GetEntityTypeName()
        {                
             string listname = typeof(Sage.Peachtree.API.VendorCreditMemo).Name;
            return (listname);
        }

        /// <summary>
        /// Splits the compared value on a literal bar, escaped because '|' means alternation in a
        /// regex. With 'A|L1' the filter uses A and the field becomes L1. A value with no bar is
        /// used whole and leaves the field as it was, and with 'A|L1|X' the third part is ignored.
        /// The filter matches VendorCreditMemo.Key against an entity reference built from the
        /// parsed memo GUID.
        /// </summary>
        protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression iCondition)
        {
            string selectvalue = iCondition.SelectRightTable.Column;
            if(selectvalue != null)
            {
                String[] check = Regex.Split(selectvalue, "\\|");
                // Fewer than two parts means no line key was given, so the field is not touched.
                if(check.Length > 1)
                {
                    selectvalue = check[0];
                    vendorcreditmemokey = check[1];
                }
            }
            Sage.Peachtree.API.Collections.Generic.FilterExpression filter = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("VendorCreditMemo.Key"),
                Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.VendorCreditMemo>(ParseGuid(selectvalue))));
		return filter;
        }
        /// <summary>
        /// Writes the memo-level columns that are repeated for every line of the memo. The account
        /// and vendor references are loaded again for each line. An empty reference writes empty
        /// strings for both of its columns.
        /// </summary>
        private void WriteListCommonColumns(RequestContext table, Sage.Peachtree.API.Company Company, Sage.Peachtree.API.VendorCreditMemo vendorcreditmemo)
        {
            WriteValue(table, "vendorcreditmemokey", vendorcreditmemo.Key.Guid.ToString());
            if (!((Sage.Peachtree.API.Transaction)vendorcreditmemo).AccountReference.IsEmpty)
            {
                Sage.Peachtree.API.Account account = ((Sage.Peachtree.API.Transaction)vendorcreditmemo).AccountReference.Load(Company);
                WriteValue(table, "accountid", account.ID);
                WriteValue(table, "accountdescription", account.Description);
            }
            else
            {
                WriteValue(table, "accountid", "");
                WriteValue(table, "accountdescription", "");
            }
            // Amount, Date, IsPosted, LastSavedAt and ReferenceNumber are read through the
            // Transaction cast; AmountDue and the later fields come from the memo itself.
            WriteDecimal(table, "amount", ((Sage.Peachtree.API.Transaction)vendorcreditmemo).Amount);
            WriteDate(table, "date", ((Sage.Peachtree.API.Transaction)vendorcreditmemo).Date);
            WriteValue(table, "isposted", ((Sage.Peachtree.API.Transaction)vendorcreditmemo).IsPosted.ToString());
            WriteDate(table, "lastsavedat", ((Sage.Peachtree.API.Transaction)vendorcreditmemo).LastSavedAt);
            WriteValue(table, "referencenumber", ((Sage.Peachtree.API.Transaction)vendorcreditmemo).ReferenceNumber);
            WriteDecimal(table, "amountdue", vendorcreditmemo.AmountDue);
            // DateDue and DiscountDate are nullable; without a value the column gets an empty
            // string rather than being skipped.
            if(vendorcreditmemo.DateDue.HasValue)
            {
                WriteDate(table, "datedue", vendorcreditmemo.DateDue.Value);
            }
            else
            {
                WriteValue(table, "datedue", "");
            }
            WriteDecimal(table, "discountamount", vendorcreditmemo.DiscountAmount);
            if(vendorcreditmemo.DiscountDate.HasValue)
            {
                WriteDate(table, "discountdate", vendorcreditmemo.DiscountDate.Value);
            }
            else
            {
                 WriteValue(table, "discountdate", "");
            }
            WriteValue(table, "internalnote", vendorcreditmemo.InternalNote);
            WriteValue(table, "printvendornoteafterlineitems", vendorcreditmemo.PrintVendorNoteAfterLineItems.ToString());
            WriteValue(table, "returnauthorization", vendorcreditmemo.ReturnAuthorization);
            
            WriteValue(table, "termsdescription", vendorcreditmemo.TermsDescription);
            // The vendor id and name both come from a single load of the vendor reference.
            if (!vendorcreditmemo.VendorReference.IsEmpty)
            {
                Sage.Peachtree.API.Vendor vendor = vendorcreditmemo.VendorReference.Load(Company);
                WriteValue(table, "vendorid", vendor.ID);
                WriteValue(table, "vendorname", vendor.Name);
            }
            else
            {
                WriteValue(table, "vendorid", "");
                WriteValue(table, "vendorname", "");
            }
        }

        #endregion
    }
}
