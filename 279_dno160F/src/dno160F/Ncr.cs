/*
 * Handles DELETE statements. O validates the statement, resolves the table metadata and builds the
 * delete records: baseRef entries for ordinary tables, or rebuilt list records for list-based
 * tables. Rows come from the request itself, or from X when the DELETE has a subselect. A delete
 * without a subselect runs the operation directly, switching to Npk or Nwe when useasyncservices
 * is on, while a subselect delete goes through S. WriteResults writes each collected result and
 * its internal id to the request.
 */
using System;
using System.Data;
using System.Resources;
using System.Xml.Serialization;
using EvdeFen.Sql;
using EvdeFen.Xients;

namespace dno160F
{
    internal class Ncr : NcU, t, Ae
    {
        /// <summary>
        /// The input is kept here so that WriteResults can write results back to it.
        /// </summary>
        private NNv request;

        public string i()
        {
            string text = "";
            return text;
        }

        public void O(NNv input)
        {
            this.request = input;
            this.E(input);
            // Only DELETE statements are accepted; any other type throws with the original
            // statement text.
            if (this.F.GetStatementType() != StatementType.DELETE)
            {
                throw Nvo.v("500", "Unsupported request: {0}.", new object[]
                {
                    this.F.GetOriginal()
                });
            }
            // NpJ is the default operation; it is replaced by NwN below when the table is
            // list-based.
            t operation = new NpJ();
            // A table that hy.xd matches with Address throws; the message points deletes to child
            // tables such as Customer_addressbookList.
            if (hy.xd("Address", this.F.GetStatement().GetTableName()))
            {
                throw Nvo.v("500", "Address is not available for insert/update/delete operations. Use the appropriate child tables such as Customer_addressbookList to insert/update/delete addressses.", new object[]
                {
                    this.F.GetOriginal()
                });
            }
            TableInfo table = gh.d((IDataConnection)input.me("connection"), null, null, this.F.GetDelete().GetTableName(), true, true);
            string tableName = table.GetTableName();
            // Hidden tables throw; the message names the IncludeChildTables connection property.
            if (table.GetIsHidden())
            {
                throw Nvo.v("Delete", "The table {0} is currently marked as hidden. To display child tables, set the IncludeChildTables connection property to True.", new object[0]);
            }
            bool isCustomTable = hy.r(table.GetExtraInfo("other:iscustomtable"), false);
            string customTypeId = "";
            // Custom tables also need their other:internalid, which is used as typeId in the
            // delete references.
            if (isCustomTable)
            {
                customTypeId = table.GetExtraInfo("other:internalid");
            }
            this.bda.cF("query:table", tableName);
            C.Clear();
            NhS[] rows = new NhS[1];
            NhS parameters = R.me();
            hy.a(R.mi(), parameters, false);
            // Without a subselect, the single row is the request's own parameters. With one, rows
            // come from X for the subselect's table, and each row yields a record.
            if (this.F.GetDelete().GetSelect() == null)
            {
                rows[0] = parameters;
            }
            else
            {
                rows = this.X(this.F.GetDelete().GetSelect().GetTableName());
            }
            string namespaceUri = table.GetExtraInfo("other:namespaceuri");
            string listName = "";
            // A table with other:listname, or a custom table whose other:searchname is GetList, is
            // handled as a list: the operation becomes NwN, and the custom case uses the list name
            // customValueList.
            if (!hy.ua(table.GetExtraInfo("other:listname")))
            {
                listName = table.GetExtraInfo("other:listname");
                operation = new NwN();
            }
            else if (isCustomTable && table.GetExtraInfo("other:searchname").Equals("GetList"))
            {
                listName = "customValueList";
                operation = new NwN();
            }
            NDL<string> records = new NDL<string>();
            if (operation is NpJ)
            {
                // Each row's internalid is wrapped in a baseRef element. Custom tables use typeId
                // with CustomRecordRef; other tables use type with RecordRef, where type is the
                // tablename extra info with NgU.k(tableName, 0, 1) lower-cased and followed by
                // NgU.E(tableName, 1).
                if (isCustomTable)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        string internalId = rows[i].mF("internalid");
                        records.Add(string.Format("    <platformMsgs:baseRef internalId=\"{0}\" typeId=\"{1}\" xsi:type=\"platformCore:CustomRecordRef\"/>", internalId, customTypeId));
                    }
                }
                else
                {
                    tableName = table.GetExtraInfo("tablename");
                    tableName = NgU.k(tableName, 0, 1).ToLower() + NgU.E(tableName, 1);
                    for (int i = 0; i < rows.Length; i++)
                    {
                        string internalId = rows[i].mF("internalid");
                        records.Add(string.Format("    <platformMsgs:baseRef internalId=\"{0}\" type=\"{1}\" xsi:type=\"platformCore:RecordRef\"/>", internalId, tableName));
                    }
                }
            }
            else if (operation is NwN)
            {
                NDL<ColumnInfo> columns = new NDL<ColumnInfo>();
                foreach (ColumnInfo item in gh.j(input, tableName))
                {
                    columns.Add(item);
                }
                string recordType = tableName;
                // For list tables, listnames is set in bda, and when the table name contains an
                // underscore, recordType is NgU.k up to that first underscore.
                if (!hy.ua(listName))
                {
                    this.bda.cF("listnames", listName);
                    if (tableName.IndexOf('_') > -1)
                    {
                        recordType = NgU.k(tableName, 0, tableName.IndexOf('_'));
                    }
                }
                NwB listDefinition = null;
                // Custom tables take the customList definition from h; other tables take the
                // definition for recordType.
                if (isCustomTable)
                {
                    listDefinition = this.h("customList");
                }
                else
                {
                    listDefinition = this.h(recordType);
                }
                NDL<NhS> listRows = new NDL<NhS>();
                Lt<string, NhS> listsById = new Lt<string, NhS>();
                NDL<string> deletedFields = new NDL<string>();
                NDL<string> listIds = new NDL<string>();
                Lt<string, NDL<string>> valuesByList = new Lt<string, NDL<string>>();
                // valuesByList groups the values to remove. For custom tables, every row's valueid
                // goes under the single key customList, created at row 0. Otherwise each row's
                // listid is grouped under its internalid, and listIds records each internalid
                // once, in order of first appearance. Example: rows (7,1), (7,2), (9,1) give
                // 7→[1,2], 9→[1] and listIds [7,9].
                for (int i = 0; i < rows.Length; i++)
                {
                    if (isCustomTable)
                    {
                        NDL<string> values = null;
                        if (i == 0)
                        {
                            values = new NDL<string>();
                            valuesByList.E("customList", values);
                        }
                        else
                        {
                            values = valuesByList.E("customList");
                        }
                        values.Add(rows[i].mF("valueid"));
                    }
                    else if (!valuesByList.ContainsKey(rows[i].mF("internalid")))
                    {
                        listIds.Add(rows[i].mF("internalid"));
                        NDL<string> values = new NDL<string>();
                        values.Add(rows[i].mF("listid"));
                        valuesByList.E(rows[i].mF("internalid"), values);
                    }
                    else
                    {
                        NDL<string> values = valuesByList.E(rows[i].mF("internalid"));
                        values.Add(rows[i].mF("listid"));
                    }
                }
                // e builds listsById from the columns, the list definition and listIds, and also
                // receives deletedFields. RemoveDeletedValues then clears the targeted entries in
                // those lists.
                listsById = this.e(columns, listDefinition, table, listIds, deletedFields, this, listName, isCustomTable);
                this.RemoveDeletedValues(listsById, valuesByList, deletedFields, isCustomTable);
                // Y runs only when listsById has entries, so listRows otherwise stays empty.
                if (listsById.b() > 0)
                {
                    listRows = this.Y(listsById);
                }
                // customValueList is passed to v as an empty operation name, and the table's
                // internalid is passed only for custom tables.
                string operationName = !listName.Equals("customValueList") ? listName : "";
                records = this.v(columns, listDefinition, listRows, namespaceUri, isCustomTable ? table.GetExtraInfo("other:internalid") : "", operationName);
            }
            bool useAsync = false;
            // useAsync stays false unless useasyncservices is present and hy.r, with a default of
            // false, reads it as true.
            if (!hy.ua(this.bdb.GetConnectionProperty("useasyncservices")))
            {
                useAsync = hy.r(this.bdb.GetConnectionProperty("useasyncservices"), false);
            }
            // A delete without a subselect sends records.g(0) under record#, clears C and runs the
            // operation with this as the receiver. Async mode swaps NpJ for Npk and NwN for Nwe
            // and finishes through g; otherwise WriteResults handles what is in C.
            if (this.F.GetDelete().GetSelect() == null)
            {
                if (useAsync)
                {
                    if (operation is NpJ)
                    {
                        operation = new Npk();
                    }
                    else if (operation is NwN)
                    {
                        operation = new Nwe();
                    }
                }
                this.bda.cF("record#", records.g(0));
                this.C.Clear();
                this.Q(operation, input, this.bda, this);
                if (useAsync)
                {
                    this.g(tableName, true);
                }
                else
                {
                    this.WriteResults();
                }
            }
            else
            {
                // A subselect delete passes all records to S, along with a flag that is true when
                // hy.ua flags the list name.
                this.S(tableName, operation, records, this, true, hy.ua(listName), this.F.GetDelete().GetSelect().GetTableName());
            }
        }

        /// <summary>
        /// For each key in valuesByList, sets internalid on the matching list from listsById; every
        /// key must have a list there. Custom lists null the first valueid equal to each value
        /// through Hc, along with value, isInactive and abbreviation at that index when row.mS
        /// shows they reach it. Other lists null, at index hy.uL(value) - i - 1, each field whose
        /// lower-cased name is in deletedFields; if hy.uL gives 5 for the second value (i = 1),
        /// that index is 3.
        /// </summary>
        private void RemoveDeletedValues(Lt<string, NhS> listsById, Lt<string, NDL<string>> valuesByList, NDL<string> deletedFields, bool isCustomTable)
        {
            NDt keys = valuesByList.u();
            while (keys.mZ())
            {
                string listId = (string)keys.ma();
                NDL<string> values = valuesByList.E(listId);
                NhS list = listsById.E(listId);
                list.cF("internalid", listId);
                for (int i = 0; i < values.k(); i++)
                {
                    string value = values.g(i);
                    if (isCustomTable)
                    {
                        for (int j = 0; j < list.mS("valueid"); j++)
                        {
                            if (value.Equals(list.cB("valueid", j)))
                            {
                                list.Hc("valueid", null, j);
                                if (list.mS("value") > j)
                                {
                                    list.Hc("value", null, j);
                                }
                                if (list.mS("isInactive") > j)
                                {
                                    list.Hc("isInactive", null, j);
                                }
                                if (list.mS("abbreviation") > j)
                                {
                                    list.Hc("abbreviation", null, j);
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        string[] fieldNames = list.mB();
                        int index = hy.uL(value);
                        for (int j = 0; j < fieldNames.Length; j++)
                        {
                            if (deletedFields.Contains(fieldNames[j].ToLower()))
                            {
                                list.Hc(fieldNames[j], null, index - i - 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each result in C, passes source.W() to the t method of the target from R.mH(),
        /// writes baseref_internalid to the request as netsuite:internalid when hy.ua does not flag
        /// it, and calls request.mc() once per result.
        /// </summary>
        private void WriteResults()
        {
            for (int i = 0; i < C.k(); i++)
            {
                NhS result = C.g(i);
                Nee source = ((NhL)result).E();
                Nee target = ((NhL)R.mH()).E();
                target.t(source.W());
                if (!hy.ua(result.mF("baseref_internalid")))
                {
                    request.eL("netsuite:internalid", result.mF("baseref_internalid"));
                }
                request.mc();
            }
        }

        /// <summary>
        /// Appends each row it is given to C, which O clears before running the operation and
        /// WriteResults then reads.
        /// </summary>
        public void GR(NhS item)
        {
            this.C.Add(item);
        }
    }
}
