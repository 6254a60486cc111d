namespace rno150O
{
    using System;
    using System.Collections.Generic;
    using nYbwRHd;
    using nO1KoNM;
    using System.Management;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using System.Transactions;

    internal class dwm : dwA, FF, dP
    {

        /// <summary>
        /// table is marked required here, which matches the check at the start of I. The two
        /// modified-date inputs are not read by name in I.
        /// </summary>
        public String X()
        {
            mP info = (mP)new mP();
            info.GV("<rsb:info                            desc='Gets the deleted rows from the specified table in QuickBooks.'>");
            info.GV("<input name='table'                  desc='The table to get deleted items from.' required='true' />");
            info.GV("<input name='endmodifieddate'        desc='Latest modified date to search for. Limits the search to records modified on or before this date.  When setting the value of a date property, the formats MM-DD-YY, MM-DD-YYYY, MM/DD/YY, and MM/DD/YYYY are also acceptable. Dates in these formats will be automatically parsed and stored in YYYY-MM-DD format.'/>");
            info.GV("<input name='startmodifieddate'      desc='Earliest modified date to search for. Limits the search to records modified on or after this date. When setting the value of a date property, the formats MM-DD-YY, MM-DD-YYYY, MM/DD/YY, and MM/DD/YYYY are also acceptable. Dates in these formats will be automatically parsed and stored in YYYY-MM-DD format.'/>");
            info.GV("<output name='*'              desc='Entities may be returned with many values.' />");
            info.GV("</rsb:info>");

            String result = info.ToString();
            return (result);
        }

        /// <summary>
        /// Each failure path, whether a blank table or an unknown one, throws nm before any search
        /// is executed.
        /// </summary>
        public void I(EQ context)
        {
            // bbl must be set before the search runs, because M creates each stored row from it.
            bbl = (EQ)context;
            LX input = (LX)context.GS();
            // The request is the item from context.GS(), filled from context.GE() and then passed
            // through dwb.L; querytype and txntype are added to it further down.
            input.GI(context.GE());
            dwb.L(context, input);
            // The cache and index settings come from the _connection entry of the execution scope
            // and are read once per call. Any of them may be null, and the checks below treat null
            // or empty values as disabled.
            LQ scope = (LQ)((Eg)context).j();
            ER connection = (ER)scope.i("_connection");
            String autoCache = (String)connection.v("autocache");
            String cacheDriver = (String)connection.v("cachedriver");
            String cacheConnection = (String)connection.v("cacheconnection");
            String autoIndex = (String)connection.v("autoindex");
            String indexLocation = (String)connection.v("indexlocation");
            String location = (String)connection.v("location");

            // A blank table stops the call with nm before any lookup.
            String table = (String)context.Mc("table");
            if (nC.us(table))
            {
                throw new nm("The table must be specified to perform the get.");
            }
            String entityType = "";
            String entityKind = "";
            String operation = "";

            // The table name is matched case-insensitively against a fixed list. Plain lists map
            // to qbSearchDeletedEntities and transactions map to qbSearchDeletedTransactions.
            // Line-item tables get the kind LineItem with their parent's type, so billexpenseitems
            // and billlineitems both search Bill. For example, Invoices lowers to invoices and
            // gives Invoice, Transaction and qbSearchDeletedTransactions.
            if (table.ToLower().Equals("accounts"))
            {
                entityType = "Account";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("class"))
            {
                entityType = "Class";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("companyinfo"))
            {
                entityType = "Company";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("customers"))
            {
                entityType = "Customer";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("datedriventerms"))
            {
                entityType = "OtherList";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("employees"))
            {
                entityType = "Employee";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("items"))
            {
                entityType = "Item";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("salesrep"))
            {
                entityType = "SalesRep";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("standardterms"))
            {
                entityType = "StandardTerms";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("vendors"))
            {
                entityType = "Vendor";
                entityKind = "List";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("billpayments"))
            {
                entityType = "BillPayment";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("bills"))
            {
                entityType = "Bill";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("checks"))
            {
                entityType = "Check";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("creditmemos"))
            {
                entityType = "CreditMemo";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("deposits"))
            {
                entityType = "Deposit";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("estimates"))
            {
                entityType = "Estimate";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("invoices"))
            {
                entityType = "Invoice";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("purchaseorders"))
            {
                entityType = "PurchaseOrder";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("receivepayments"))
            {
                entityType = "ReceivePayment";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("salesorders"))
            {
                entityType = "SalesOrder";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("salesreceipts"))
            {
                entityType = "SalesReceipt";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("timetracking"))
            {
                entityType = "TimeTracking";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("vehiclemileage"))
            {
                entityType = "VehicleMileage";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("vendorcredits"))
            {
                entityType = "VendorCredit";
                entityKind = "Transaction";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("billexpenseitems"))
            {
                entityType = "Bill";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("billlineitems"))
            {
                entityType = "Bill";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("billpaymentsapplied"))
            {
                entityType = "BillPayment";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("checkexpenseitems"))
            {
                entityType = "Check";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("checklineitems"))
            {
                entityType = "Check";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("creditmemolineitems"))
            {
                entityType = "CreditMemo";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("depositlineitems"))
            {
                entityType = "Deposit";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("estimatelineitems"))
            {
                entityType = "Estimate";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("invoicelineitems"))
            {
                entityType = "Invoice";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("itemlineitems"))
            {
                entityType = "Item";
                entityKind = "LineItem";
                operation = "qbSearchDeletedEntities";
            }
            else if (table.ToLower().Equals("purchaseorderlineitems"))
            {
                entityType = "PurchaseOrder";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("receivepaymentsapplied"))
            {
                entityType = "ReceivePayment";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("salesorderlineitems"))
            {
                entityType = "SalesOrder";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("salesreceiptlineitems"))
            {
                entityType = "SalesReceipt";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("vendorcreditexpenseitems"))
            {
                entityType = "VendorCredit";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            else if (table.ToLower().Equals("vendorcreditlineitems"))
            {
                entityType = "VendorCredit";
                entityKind = "LineItem";
                operation = "qbSearchDeletedTransactions";
            }
            // An unmatched name leaves operation empty, and that empty value is what causes the
            // table to be rejected here.
            if (nC.us(operation))
            {
                throw new nm("The table may not get deleted items.");
            }
            // Both keys get the same entity type, whichever search was chosen.
            input.GI("querytype", entityType);
            input.GI("txntype", entityType);
            ((Eg)context).a(dwA.h.F(operation), input, (dP)this);
            for (int rowIndex = 0; rowIndex < a.h(); rowIndex++)
            {
                LX row = ((LX)a.m(rowIndex));

                String id = "";

                // Only attributes whose names start with qb: are output. The offset just past the
                // first colon, 3 for qb:txnid, is passed with the name to mO.m to form the output
                // name. The value at position 0 is written to position 0 of that output.
                String[] attributes = row.GH();
                for (int attrIndex = 0; attrIndex < attributes.Length; attrIndex++)
                {
                    String attrName = attributes[attrIndex];
                    if (!(attrName.StartsWith("qb:")))
                    {
                        continue;
                    }

                    int prefixEnd = attrName.IndexOf(":") + 1;
                    context.H(mO.m(attrName, prefixEnd), row.GW(attrName, 0), 0);
                }
                // The id comes from qb:listid for entity searches and from qb:txnid for
                // transaction searches. When that attribute is blank, id stays empty and no id
                // output is set, but the cache and index steps below still run with the empty id.
                if (operation.Equals("qbSearchDeletedEntities"))
                {
                    if (!nC.us(row.GM("qb:listid")))
                    {
                        id = row.GM("qb:listid");
                        context.MH("id", id);
                    }
                }
                else if (operation.Equals("qbSearchDeletedTransactions"))
                {
                    if (!nC.us(row.GM("qb:txnid")))
                    {
                        id = row.GM("qb:txnid");
                        context.MH("id", id);
                    }
                }
                // Cache removal happens only when autocache equals true in any letter case and
                // cacheconnection is non-empty. The driver defaults to sqlite when cachedriver is
                // null or empty. A new cache object is opened and closed for every row, with j in
                // finally so the close still runs when the delete throws.
                if ((autoCache != null) && (autoCache.ToLower().Equals("true") && (cacheConnection != null && cacheConnection.Length > 0)))
                {
                    gY cache = new gY(((cacheDriver == null || cacheDriver.Length == 0) ? "sqlite" : cacheDriver), cacheConnection);
                    try
                    {
                        cache.k();
                        System.Collections.Generic.List<dU> parameters = new System.Collections.Generic.List<dU>();
                        // Line-item tables use the parent's id column, which is the entity type
                        // plus Id. A deleted invoice therefore removes from invoicelineitems every
                        // row whose InvoiceId matches. All other tables use the column ID.
                        String sql = "DELETE FROM " + table + " WHERE ";
                        String idColumn = "";
                        if (entityKind.ToLower().Equals("lineitem"))
                        {
                            idColumn = entityType + "Id";
                        }
                        else
                        {
                            idColumn = "ID";
                        }

                        // These outputs describe the delete for the current output row, and they
                        // are set before the delete runs.
                        context.MH("table", table);
                        context.H("colname", idColumn, 0);
                        context.H("colvalue", id, 0);
                        context.H("coltype", "string", 0);

                        // The id is embedded in the statement with each single quote doubled, so
                        // an id of 12'3 becomes '12''3'. Because the value is inlined, the
                        // parameter list passed to cache.l stays empty.
                        sql = sql + idColumn + "='" + id.Replace("'", "''") + "'";
                        int affected = cache.l(sql, parameters);
                    }
                    finally
                    {
                        cache.j();
                    }
                }
                // Index removal follows the same pattern as the cache. It is enabled only when
                // autoindex equals true in any letter case and indexlocation is non-empty. The
                // index is opened with o, given the table and id through k, and closed with l in
                // finally, once per row.
                if ((autoIndex != null) && (autoIndex.ToLower().Equals("true") && (indexLocation != null && indexLocation.Length > 0)))
                {
                    L index = new L(indexLocation, location);
                    try
                    {
                        index.o();
                        index.k(table, id);
                    }
                    finally
                    {
                        index.l();
                    }
                }

                // The row is emitted only after the cache and index steps, so the table and col
                // outputs set there belong to it. An exception from either step ends the loop
                // before this row is emitted.
                context.GJ();
            }
        }

        public void M(LX item)
        {
            LX copy = (LX)bbl.GS();
            copy.GI(item);
            a.Add((Object)copy);
        }
    }
}
