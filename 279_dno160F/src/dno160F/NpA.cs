/*
 * Runs a parsed SELECT statement against a SOAP search service and turns the returned records into
 * result rows. O checks that the statement is a SELECT, records the table info and columns for the
 * main table and each joined alias in an NpD, and hands it to s. s fills the request properties in
 * bda, picks one of the operation objects Nvk, Nvh, NvI or Nve, runs it through Q with this
 * instance as the callback, and then reads the records that GR appends to C. The per-alias
 * lookups, output column map and date columns are all filled in s before any Read method runs.
 * SetValue relies on them to place each value, and BeginRow and EndRow either write rows through R
 * or keep them in collectedRows for W.
 */
namespace dno160F {
    internal class NpA : NcU, t, Ae {
        public string i() {
            string a = "";
            return a;
        }

        /// <summary>
        /// Entry point. It registers each alias with its table info and columns, then calls s with
        /// mode 0, so rows go through R rather than into collectedRows.
        /// </summary>
        public void O(NNv request) {
            NcU.b(request);
            EvdeFen.Sql.SqlParser parser = (EvdeFen.Sql.SqlParser)request.me("query");
            // Any statement type other than SELECT is rejected with code "500" and the original
            // SQL text in the message.
            if (parser.GetStatementType() != EvdeFen.Sql.StatementType.SELECT) {
                throw Nvo.v("500", "Unsupported request: {0}.", new object[] { parser.GetOriginal() });
            }
            NpD queryInfo = new NpD();
            // For a join, the main table and every joined table are registered under their own
            // alias, so that queryInfo can resolve columns per alias.
            if (parser.GetSelect().IsJoinQuery()) {
                queryInfo.b(parser.GetSelect().GetTable().GetAlias(), gh.d((EvdeFen.Sql.IDataConnection)request.me("connection"), null, null, parser.GetSelect().GetTableName(), true, true));
                queryInfo.r(parser.GetSelect().GetTable().GetAlias(), gh.h(request, parser.GetSelect().GetTableName()));
                foreach (EvdeFen.Sql.SqlJoin join in parser.GetSelect().GetJoins()) {
                    queryInfo.b(join.GetTable().GetAlias(), gh.d((EvdeFen.Sql.IDataConnection)request.me("connection"), null, null, join.GetTableName(), true, true));
                    queryInfo.r(join.GetTable().GetAlias(), gh.h(request, join.GetTableName()));
                }
            } else {
                queryInfo.b(parser.GetSelect().GetTable().GetAlias(), gh.d((EvdeFen.Sql.IDataConnection)request.me("connection"), null, null, parser.GetSelect().GetTableName(), true, true));
                queryInfo.r(parser.GetSelect().GetTable().GetAlias(), gh.h(request, parser.GetSelect().GetTableName()));
            }
            // These count columns are filled with a total later, either once in CountOnly mode or
            // in every row in InlineCount mode.
            countColumns = gh.M("count", parser.GetStatement());
            DX connection = (DX)request.me("connection");
            queryInfo.r(connection);
            queryInfo.t(parser.GetSelect());
            // The SELECT limit is passed on only when enhanced SQL is turned off or the statement
            // has no criteria; otherwise 0 goes in. For example, with supportenhancedsql left at
            // its default of true and a WHERE clause present, the limit sent is 0.
            s(request, parser.GetStatement().GetTableName(), !connection.r("supportenhancedsql", true) || parser.GetStatement().GetCriteria() == null ? parser.GetSelect().GetLimit() : 0, parser.GetSelect().IsJoinQuery(), queryInfo, 0, parser.GetStatement().GetTable().GetAlias());
        }

        /// <summary>
        /// Builds and sends the search for tableName, then reads every returned page into rows.
        /// mode 0 writes rows through R, and any other mode collects them for W. The shared fields
        /// set at the top must be in place before any Read method or SetValue runs.
        /// </summary>
        public void s(NNv request, string tableName, int limit, bool isJoin, NpD queryInfo, int mode, string alias) {
            E(request);
            // outputColumns maps "alias.column" keys to output names, and SetValue looks them up.
            // When selectAll is set, any name that is not mapped is still written.
            outputColumns = queryInfo.g();
            selectAll = queryInfo.b();
            outputMode = mode;
            // apiVersion is read again by the Read and Map methods. Its first four characters give
            // the version number that selects internalid or scriptid keys.
            apiVersion = NcU.I(bdb);
            bool includeCustomFieldLists = bdb.r(Nvw.a, false);
            dateFormat = bdb.GetConnectionProperty(Nvw.kj);
            string listName = "";
            EvdeFen.Sql.TableInfo table = gh.d((EvdeFen.Sql.IDataConnection)request.me("connection"), null, null, tableName, true, true);
            tableName = table.GetTableName();
            // A hidden table stops the query with code "500" before any request is built.
            if (table.GetIsHidden()) {
                throw Nvo.v("500", "The table {0} is currently marked as hidden. To display child tables, set the IncludeChildTables connection property to True.", new object[] { tableName });
            }
            bool isCustomTable = hy.r(table.GetExtraInfo("other:iscustomtable"), false);
            bool retrieveLists = false;
            // retrieveLists is switched on when the Nvw.k property matches "ListAndRetrieve" under
            // NgU.M, and also later for list tables.
            if (!hy.ua(bdb.GetConnectionProperty(Nvw.k))) {
                string aggregateMode = bdb.GetConnectionProperty(Nvw.k);
                if (NgU.M(aggregateMode, "ListAndRetrieve")) {
                    retrieveLists = true;
                }
            }
            EvdeFen.Sql.ColumnInfo[] columns = gh.j(request, tableName);
            string[] joins = new string[0];
            // Each join entry has the form "alias=prefix", for example "c=customer". The text
            // before the first '=' is the alias, and CreateJoinInfo uses the text after it as the
            // key prefix.
            if (isJoin) {
                joins = queryInfo.X();
                // "query:table" is overwritten on each pass, so after the loop it holds the last
                // join's alias.
                bda.cF("isjoin", "true");
                for (int i = 0; i < joins.Length; i++) {
                    Lt<string, NpU> customFields = new Lt<string, NpU>();
                    Lt<string, NpU> columnMap = new Lt<string, NpU>();
                    string joinAlias = joins[i].Substring(0, joins[i].IndexOf('='));
                    bda.cF("query:table", joinAlias);
                    EvdeFen.Sql.ColumnInfo[] joinColumns = gh.j(request, base.F.GetStatement().GetResolvedTable(joinAlias).GetName());
                    MapCustomFields(joinColumns, customFields);
                    // The alias keys are lowercased because every later lookup uses
                    // alias.ToLower().
                    customFieldsByAlias.E(joinAlias.ToLower(), customFields);
                    MapColumns(joinColumns, columnMap);
                    columnsByAlias.E(joinAlias.ToLower(), columnMap);
                }
            } else {
                Lt<string, NpU> customFields = new Lt<string, NpU>();
                Lt<string, NpU> columnMap = new Lt<string, NpU>();
                MapCustomFields(columns, customFields);
                customFieldsByAlias.E(alias.ToLower(), customFields);
                MapColumns(columns, columnMap);
                columnsByAlias.E(alias.ToLower(), columnMap);
            }
            // The page size comes from the Nvw.N property when it is set. Otherwise it is 25 for
            // tables with a list name and 100 for the rest. CountOnly mode later forces it to 10.
            bda.cF("limit", limit.ToString());
            if (!hy.ua(bdb.GetConnectionProperty(Nvw.N))) {
                bda.cF("pagesize", bdb.GetConnectionProperty(Nvw.N));
            } else if (!hy.ua(table.GetExtraInfo("other:listname"))) {
                bda.cF("pagesize", "25");
            } else {
                bda.cF("pagesize", "100");
            }
            // Tables with a list name always retrieve lists and push that list name, whatever the
            // aggregate mode is.
            if (!hy.ua(table.GetExtraInfo("other:listname"))) {
                listName = table.GetExtraInfo("other:listname");
                retrieveLists = true;
                bda.cF("pushOnList", listName);
            }
            string listNames = "";
            // listNames stays empty unless lists are retrieved, so "listnames" is then sent as an
            // empty value.
            if (retrieveLists) {
                listNames = GetListNames(listName, includeCustomFieldLists, columns);
            }
            bda.cF("listnames", listNames);
            countMode = queryInfo.I();
            if (countMode.Equals("CountOnly")) {
                bda.cF("pagesize", "10");
            }
            bool noResults = false;
            // A continuation token "searchId|pageIndex", written by ReadRecord, skips building a
            // new search and requests that page instead. For example, "abc|3" asks for page "3" of
            // search "abc".
            if (!hy.ua(request.xn("rows@next"))) {
                string next = request.xn("rows@next");
                string nextSearchId = hy.xH(next, '|')[0];
                string nextPageIndex = hy.xH(next, '|')[1];
                RequestPage(nextSearchId, nextPageIndex);
            } else {
                if (retrieveLists && !countMode.Equals("CountOnly")) {
                    bda.cF("bodyfieldsonly", "false");
                }
                // The default operation sends the XML search built below. The rules that follow
                // may switch it to Nvh, NvI or Nve.
                t operation = new Nvk();
                string searchName = table.GetExtraInfo("other:searchname");
                // Child list tables are named "<record>_<listName>", for example "sale_itemList".
                // For those, body fields are not the only fields asked for.
                if (!hy.ua(listName) && tableName.EndsWith("_" + listName)) {
                    bda.cF("bodyfieldsonly", "false");
                }
                string recordType = tableName;
                string namespaceUri = table.GetExtraInfo("other:namespaceuri");
                // Advanced transaction and item searches that have a search type get a namespace
                // built from apiVersion. "GetAll" switches to Nvh and takes the record type from
                // the search type. "GetList" switches to NvI only for custom tables.
                if (!hy.ua(searchName)) {
                    if (searchName.Equals("TransactionSearchAdvanced") && !hy.ua(table.GetExtraInfo("other:searchtype"))) {
                        namespaceUri = string.Format("urn:sales_{0}.transactions.webservices.netsuite.com", apiVersion);
                    } else if (searchName.Equals("ItemSearchAdvanced") && !hy.ua(table.GetExtraInfo("other:searchtype"))) {
                        namespaceUri = string.Format("urn:accounting_{0}.lists.webservices.netsuite.com", apiVersion);
                    } else if (searchName.Equals("GetAll")) {
                        recordType = table.GetExtraInfo("other:searchtype");
                        operation = new Nvh();
                    } else if (searchName.Equals("GetList") && isCustomTable) {
                        operation = new NvI();
                    }
                }
                string criteria = queryInfo.C();
                string joinCriteria = "";
                // Custom tables always use the record type "CustomRecord", replacing any type
                // taken from "GetAll".
                if (isCustomTable) {
                    recordType = "CustomRecord";
                }
                bool forceJoinCriteria = bdb.r(Nvw.kE, false);
                // Join criteria are used for joins or when the Nvw.kE flag is set. Only the other
                // branch collects dateColumns, so for joins it keeps its earlier content. A
                // non-empty queryInfo.h() switches to Nve unless NvI was already chosen.
                if (isJoin || forceJoinCriteria) {
                    joinCriteria = queryInfo.E();
                } else {
                    dateColumns = GetDateColumns(columns);
                    if (!hy.ua(queryInfo.h()) && !(operation is NvI)) {
                        operation = new Nve();
                    }
                }
                string savedSearch = "";
                // The saved search id is passed through hy.Op before it is placed inside the
                // quoted attribute.
                if (!hy.ua(request.xn("savedsearchid"))) {
                    savedSearch = " platformSearch:savedSearchId=\"" + hy.Op(request.xn("savedsearchid")) + "\"";
                }
                // Nve needs a baseRef element. Custom tables use a CustomRecordRef with the
                // table's internal id as typeId. Other tables look for a RecordType name that
                // matches the table name under hy.xd, and fall back to the plain Nvk search when
                // no name matches.
                if (operation is Nve) {
                    string recordTypeName = "";
                    if (isCustomTable) {
                        string baseRef = "<platformMsgs:baseRef xsi:type=\"platformCore:CustomRecordRef\" internalId=\"" + hy.Op(queryInfo.h()) + "\" typeId=\"" + table.GetExtraInfo("other:internalid") + "\"/>";
                        bda.cF("baseref", baseRef);
                    } else {
                        NwB recordTypes = NcU.M("RecordType", apiVersion, bdb.r(Nvw.kF, false), false);
                        if (recordTypes is NwU) {
                            NwU recordTypeList = (NwU)recordTypes;
                            foreach (string name in recordTypeList.Y) {
                                if (hy.xd(table.GetTableName(), name)) {
                                    recordTypeName = name;
                                    break;
                                }
                            }
                        }
                        if (!hy.ua(recordTypeName)) {
                            string baseRef = "<platformMsgs:baseRef xsi:type=\"platformCore:RecordRef\" internalId=\"" + hy.Op(queryInfo.h()) + "\" type=\"" + recordTypeName + "\"/>";
                            bda.cF("baseref", baseRef);
                        } else {
                            operation = new Nvk();
                        }
                    }
                }
                if (operation is Nvk) {
                    // The placeholders are {0} API version, {1} namespace, {2} search name, {3}
                    // saved search attribute, {4} criteria and {5} join criteria.
                    string query = "<search xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n  <searchRecord xmlns:platformSearch=\"{1}\" xsi:type=\"platformSearch:{2}\"{3}>\r\n{4}{5}  </searchRecord>\r\n</search>";
                    query = string.Format(query, apiVersion, namespaceUri, searchName, savedSearch, criteria, joinCriteria);
                    bda.cF("query", query);
                } else if (operation is Nvh) {
                    bda.cF("recordtype", recordType);
                } else if (operation is NvI && isCustomTable) {
                    bda.cF("basereftype", "CustomizationRef");
                    bda.cF("type", "customList");
                    bda.cF("internalid", table.GetExtraInfo("other:internalid"));
                    bda.cF("scriptid", "");
                    bda.cF("pushonlist", "customValueList");
                }
                // C is cleared first so that only records added by GR during this call are read
                // below.
                C.Clear();
                try {
                    Q(operation, request, bda, this);
                } catch (eS ex) {
                    string message = hy.Fu(ex);
                    // These two fault messages count as an empty result, and the method returns
                    // without producing a row. Any other eS is rethrown.
                    if (message.Contains("That record does not exist.") || message.Contains("Transaction type specified is incorrect.")) {
                        noResults = true;
                    } else {
                        throw;
                    }
                }
            }
            if (noResults) {
                return;
            }
            BeginRow();
            if (countMode.Equals("CountOnly")) {
                // In CountOnly mode the single row gets the first record's "totalrecords" value,
                // or "0" when no record came back.
                if (C.k() > 0) {
                    NhS first = C.g(0);
                    gh.r(countColumns, first.mF("totalrecords"), currentRow);
                } else {
                    gh.r(countColumns, "0", currentRow);
                }
                EndRow();
            } else if (isCustomTable && table.GetExtraInfo("other:searchname").Equals("GetList")) {
                ReadCustomListValues(alias);
            } else if (joins.Length > 0) {
                bool done = false;
                while (!done && C.k() > 0) {
                    done = !ReadJoinRows(joins, tableName, alias);
                    if (!done && C.k() > 0) {
                        NhS last = C.g(C.k() - 1);
                        if (!hy.ua(last.mF("searchid")) && !hy.ua(last.mF("pageindex"))) {
                            RequestPage(last.mF("searchid"), last.mF("pageindex"));
                        } else {
                            done = true;
                        }
                    }
                }
            } else if (hy.ua(listName)) {
                // A plain table reads only the current page here. Further pages come back through
                // the "rows@next" token that ReadRecord sets.
                ReadRows(tableName, alias);
            } else {
                // List rows page forward using the first record's paging fields, and stop when a
                // page has no list lines, C is empty, or either field is null.
                while (ReadListRows(listName, tableName, alias) && C.k() > 0) {
                    NhS first = C.g(0);
                    string pageIndex = first.mF("pageindex");
                    string searchId = first.mF("searchid");
                    if (pageIndex == null || searchId == null) {
                        break;
                    }
                    RequestPage(searchId, pageIndex);
                }
            }
        }

        /// <summary>
        /// Fetches one further page with the NvZ operation. C is cleared first, so it then holds
        /// only that page. R is passed as the request instead of the original request object.
        /// </summary>
        private void RequestPage(string searchId, string pageIndex) {
            bda.cF("searchid", searchId);
            bda.cF("pageindex", pageIndex);
            C.Clear();
            Q(new NvZ(), R, bda, this);
        }

        /// <summary>
        /// Builds the join descriptors again on each page and writes one row per record in C. It
        /// returns false when C is empty, which ends the join paging loop.
        /// </summary>
        private bool ReadJoinRows(string[] joins, string tableName, string alias) {
            LX<NpI> joinInfos = new LX<NpI>();
            for (int i = 0; i < joins.Length; i++) {
                joinInfos.Add(CreateJoinInfo(R, joins[i].Substring(0, joins[i].IndexOf('=')), joins[i].Substring(joins[i].IndexOf('=') + 1)));
            }
            bool hasRows = false;
            for (int i = 0; i < C.k(); i++) {
                BeginRow();
                ReadRecord(C.g(i), 0, joinInfos, tableName, alias);
                EndRow();
                hasRows = true;
            }
            return hasRows;
        }

        private void ReadRows(string tableName, string alias) {
            for (int i = 0; i < C.k(); i++) {
                BeginRow();
                ReadRecord(C.g(i), 0, null, tableName, alias);
                EndRow();
            }
        }

        /// <summary>
        /// Writes one row for each record that has lines under the list's key prefix. It returns
        /// whether any such row was written. The version is taken from apiVersion, for example
        /// "2019_2" gives 2019, and a string shorter than four characters leaves 2013.
        /// </summary>
        private bool ReadListRows(string listName, string tableName, string alias) {
            bool found = false;
            int version = 2013;
            if (apiVersion.Length >= 4) {
                version = hy.uL(NgU.k(apiVersion, 0, 4));
            }
            string itemName = "item";
            // For these three lists, the item element name is taken from the first field of the
            // list's definition. That definition is found under the table name up to its first
            // '_', for example "sale" for "sale_itemList". Other lists keep "item".
            if (listName.Equals("itemList") || listName.Equals("expenseList") || listName.Equals("lineList")) {
                NwA recordDefinition = (NwA)this.h(NgU.k(tableName, 0, tableName.IndexOf('_')));
                for (int i = 0; i < recordDefinition.G.k(); i++) {
                    NwB field = recordDefinition.G.g(i);
                    if (listName.Equals(field.l) && field.C != null) {
                        NwA listDefinition = (NwA)field.C;
                        if (listDefinition.G.k() > 0) {
                            itemName = listDefinition.G.g(0).l;
                        }
                    }
                }
            }
            int lineId = 1;
            string lastInternalId = "";
            for (int i = 0; i < C.k(); i++) {
                NhS record = C.g(i);
                string[] listKeys = record.mp("netsuite:" + listName + "_*");
                if (listKeys.Length <= 0) {
                    continue;
                }
                BeginRow();
                found = true;
                // Both lookups return the same alias map: one remaps list keys, the other feeds
                // ReadCustomFields.
                Lt<string, NpU> customFields = customFieldsByAlias.E(alias.ToLower());
                Lt<string, NpU> listCustomFields = customFieldsByAlias.E(alias.ToLower());
                ReadRecord(record, 0, null, tableName, alias);
                for (int j = 0; j < listKeys.Length; j++) {
                    // Keys with no value are skipped. Otherwise the first value is used, and the
                    // name from NgU.E is replaced by the custom field's column name when
                    // customFields holds it.
                    if (record.mS(listKeys[j]) <= 0) {
                        continue;
                    }
                    string key = listKeys[j];
                    string value = record.cB(key, 0);
                    key = NgU.E(key, 9);
                    if (customFields.ContainsKey(key)) {
                        key = customFields.E(key).Q;
                    }
                    SetValue("", alias, key, value);
                }
                ReadCustomFields(version, listCustomFields, record, "netsuite:" + listName + "_" + itemName + "_", "", alias);
                // Date values already in the row are rewritten through NgU.k(value, 0, 10), and an
                // empty string is used when that returns null.
                using (Nge<NpU> dates = dateColumns.h()) {
                    while (dates.MoveNext()) {
                        NpU column = dates.Current;
                        string value = currentRow.mF(column.Q);
                        if (!hy.ua(value)) {
                            SetValue("", alias, column.Q, NgU.k(value, 0, 10) ?? "");
                        }
                    }
                }
                // listid numbers the lines within one record and restarts at 1 when the internal
                // id changes. For example, three lines of record 7 and then one of record 9 get 1,
                // 2, 3 and 1. The id falls back through three record keys and ends at "" when none
                // of them exists.
                if (!lastInternalId.Equals(currentRow.mF("internalid"))) {
                    lastInternalId = currentRow.mF("internalid");
                    if (lastInternalId == null) {
                        lastInternalId = record.mF("netsuite:internalid");
                    }
                    if (lastInternalId == null) {
                        lastInternalId = record.mF("netsuite:searchrow_internalid");
                    }
                    if (lastInternalId == null) {
                        lastInternalId = record.mF("netsuite:searchrow_internalid_internalid") ?? "";
                    }
                    lineId = 1;
                }
                SetValue("", alias, "listid", (lineId++).ToString());
                found = true;
                EndRow();
            }
            return found;
        }

        /// <summary>
        /// Each record becomes one row with exactly four columns taken from its customValueList
        /// entry.
        /// </summary>
        private void ReadCustomListValues(string alias) {
            for (int i = 0; i < C.k(); i++) {
                BeginRow();
                NhS record = C.g(i);
                SetValue("", alias, "value", record.mF("customValueList_customValue_value"));
                SetValue("", alias, "valueId", record.mF("customValueList_customValue_valueId"));
                SetValue("", alias, "isInactive", record.mF("customValueList_customValue_isInactive"));
                SetValue("", alias, "abbreviation", record.mF("customValueList_customValue_abbreviation"));
                EndRow();
            }
        }

        /// <summary>
        /// Copies one record into currentRow. It writes single-valued keys, search-row keys,
        /// internal and external ids, mapped columns and custom fields (per join when joinInfos is
        /// set), dates, the inline count and the paging token. The caller must have called BeginRow
        /// first.
        /// </summary>
        private void ReadRecord(NhS record, int index, LX<NpI> joinInfos, string tableName, string alias) {
            int version = 2013;
            if (apiVersion.Length >= 4) {
                version = hy.uL(NgU.k(apiVersion, 0, 4));
            }
            string[] keys = record.mp("netsuite:*");
            for (int i = 0; i < keys.Length; i++) {
                string key = keys[i];
                // Only keys with exactly one value are copied here, and multi-valued ones are left
                // to the mapped-column and custom-field steps. With joins, values go into
                // currentRow under their raw names, so the join step below can find them by
                // prefix.
                if (record.mS(key) == 1) {
                    string value = record.mF(key);
                    string name = NgU.E(key, 9);
                    if (name.Contains("_searchvalue")) {
                        name = name.Replace("_searchvalue", "");
                    }
                    if (joinInfos == null) {
                        SetValue("", alias, name, value);
                    } else {
                        currentRow.cF(name, value);
                    }
                }
            }
            keys = record.mp("netsuite:searchRow_*");
            for (int i = 0; i < keys.Length; i++) {
                string key = keys[i];
                string name = NgU.E(key, 19);
                string value = record.mF(key);
                SetValue("", alias, name, value);
            }
            // These two keys are read without the record prefix and overwrite any internalid or
            // externalid set above.
            if (!hy.ua(record.mF("internalid_searchvalue_internalid"))) {
                SetValue("", alias, "internalid", record.mF("internalid_searchvalue_internalid"));
            }
            if (!hy.ua(record.mF("externalid_searchvalue_internalid"))) {
                SetValue("", alias, "externalid", record.mF("externalid_searchvalue_internalid"));
            }
            if (joinInfos == null) {
                ReadMappedColumns(record, alias, index, "", "");
                ReadCustomFields(version, customFieldsByAlias.E(alias.ToLower()), record, "", "", alias);
            } else {
                using (Nge<NpI> joinEnumerator = joinInfos.h()) {
                    while (joinEnumerator.MoveNext()) {
                        NpI join = joinEnumerator.Current;
                        // For a joined alias whose search is an advanced transaction or item
                        // search, the join applies only when the record's type value for that
                        // prefix equals the join's search type. Otherwise the join is skipped.
                        if (!join.F.Equals(alias) && (join.L.Equals("TransactionSearchAdvanced") || join.L.Equals("ItemSearchAdvanced"))) {
                            string type = record.mF("netsuite:" + join.S + "_type_searchvalue");
                            if (type == null || !join.y.Equals(type)) {
                                continue;
                            }
                        }
                        ReadMappedColumns(record, join.F, index, join.S + "_", join.F + "_");
                        ReadCustomFields(version, customFieldsByAlias.E(join.F.ToLower()), record, join.S + "_", join.F + "_", join.F);
                        if (currentRow.mS(join.S + "_internalid_internalid") == 1) {
                            SetValue(join.Q + "_", join.F, "internalid", currentRow.mF(join.S + "_internalid_internalid"));
                        }
                        // Every row key that begins with the join prefix is written again without
                        // the prefix and its underscore. For example, with prefix "customer",
                        // "customer_name" becomes "name" under the join alias.
                        string[] joinKeys = currentRow.mp(join.S + "_*");
                        for (int j = 0; j < joinKeys.Length; j++) {
                            SetValue(join.Q + "_", join.F, joinKeys[j].Substring(join.S.Length + 1), currentRow.mF(joinKeys[j]));
                        }
                    }
                }
            }
            using (Nge<NpU> dates = dateColumns.h()) {
                while (dates.MoveNext()) {
                    NpU column = dates.Current;
                    string value = currentRow.mF(column.Q);
                    if (!hy.ua(value)) {
                        SetValue("", alias, column.Q, NgU.k(value, 0, 10));
                    }
                }
            }
            // In InlineCount mode every row carries the total record count.
            if (countMode.Equals("InlineCount")) {
                gh.r(countColumns, record.mF("totalrecords"), currentRow);
            }
            // The token "searchid|pageindex" lets a later request resume paging through the branch
            // at the start of the request block in s.
            if (!hy.ua(record.mF("searchid")) && !hy.ua(record.mF("pageindex"))) {
                currentRow.cF("rows@next", record.mF("searchid") + "|" + record.mF("pageindex"));
            }
        }

        /// <summary>
        /// For each mapped key, takes the value at position index under sourcePrefix when the
        /// record has more values than index. Values of data type 5, the type GetDateColumns
        /// selects, are reformatted with dateFormat through this.I.
        /// </summary>
        private void ReadMappedColumns(NhS record, string alias, int index, string sourcePrefix, string targetPrefix) {
            Lt<string, NpU> columnMap = columnsByAlias.E(alias.ToLower());
            NDt keys = columnMap.u();
            while (keys.mZ()) {
                string key = (string)keys.ma();
                NpU column = columnMap.E(key);
                if (record.mS(sourcePrefix + key) > index) {
                    string value = record.cB(sourcePrefix + key, index);
                    if (column.e == 5 && !hy.ua(value)) {
                        value = this.I(dateFormat, value);
                    }
                    SetValue(targetPrefix, alias, column.Q, value);
                }
            }
        }

        /// <summary>
        /// Custom field entries arrive as parallel value lists, and entry i of each list belongs
        /// together. Versions up to 2013 identify fields by internalid and later ones by scriptid.
        /// An entry with an empty id continues the previous field, which is how multi-select values
        /// gather into one comma-separated column.
        /// </summary>
        private void ReadCustomFields(int version, Lt<string, NpU> customFields, NhS record, string sourcePrefix, string targetPrefix, string alias) {
            string idKey = sourcePrefix + "customfieldlist_customfield_internalid";
            if (version > 2013) {
                idKey = sourcePrefix + "customfieldlist_customfield_scriptid";
            }
            NgF internalIds = new NgF();
            NgF externalIds = new NgF();
            NgF typeIds = new NgF();
            NgF names = new NgF();
            NpU field = null;
            string fieldKey = "";
            int fieldCount = record.mS(idKey);
            for (int i = 0; i < fieldCount; i++) {
                string id = record.cB(idKey, i);
                // A new non-empty id ends the previous multi-select, which is written and its
                // buffers cleared before the new field starts.
                if (!hy.ua(id) && names.j() > 0) {
                    WriteMultiSelect(targetPrefix, field, internalIds, externalIds, typeIds, names, alias);
                    names.f(0);
                    internalIds.f(0);
                    externalIds.f(0);
                    typeIds.f(0);
                }
                // fieldKey keeps the last non-empty id, so that entries without an id are
                // attributed to it.
                fieldKey = !hy.ua(id) ? id.ToLower() : fieldKey;
                if (!customFields.ContainsKey(fieldKey)) {
                    continue;
                }
                field = customFields.E(fieldKey);
                string columnName = field.Q;
                if (field.T.Equals("_multipleSelect")) {
                    AppendQuoted(names, record.cB(sourcePrefix + "customfieldlist_customfield_value_name", i), true);
                    AppendQuoted(internalIds, record.cB(sourcePrefix + "customfieldlist_customfield_value_internalid", i), false);
                    AppendQuoted(externalIds, record.cB(sourcePrefix + "customfieldlist_customfield_value_externalid", i), false);
                    AppendQuoted(typeIds, record.cB(sourcePrefix + "customfieldlist_customfield_value_typeid", i), false);
                } else {
                    // The value comes from the search value first, then the value name, and
                    // finally the raw value.
                    string value = record.cB(sourcePrefix + "customfieldlist_customfield_value", i);
                    if (!hy.ua(record.cB(sourcePrefix + "customfieldlist_customfield_searchvalue", i))) {
                        value = record.cB(sourcePrefix + "customfieldlist_customfield_searchvalue", i);
                    } else if (!hy.ua(record.cB(sourcePrefix + "customfieldlist_customfield_value_name", i))) {
                        value = record.cB(sourcePrefix + "customfieldlist_customfield_value_name", i);
                    }
                    NpU fieldInfo = field;
                    if (fieldInfo.T.Equals("_date") && !hy.ua(value)) {
                        value = this.I(dateFormat, value);
                    }
                    SetValue(targetPrefix, alias, columnName, value);
                    // A trailing underscore is dropped so that derived names read
                    // "field_internalid" rather than "field__internalid".
                    if (columnName.LastIndexOf('_') == columnName.Length - 1) {
                        columnName = NgU.k(columnName, 0, columnName.Length - 1);
                    }
                    string internalId = record.cB(sourcePrefix + "customfieldlist_customfield_value_internalid", i);
                    if (internalId == null) {
                        internalId = record.cB(sourcePrefix + "customfieldlist_customfield_searchvalue_internalid", i);
                    }
                    SetValue(targetPrefix, alias, columnName + "_internalid", internalId);
                    string externalId = record.cB(sourcePrefix + "customfieldlist_customfield_value_externalid", i);
                    if (externalId == null) {
                        externalId = record.cB(sourcePrefix + "customfieldlist_customfield_searchvalue_externalid", i);
                    }
                    SetValue(targetPrefix, alias, columnName + "_externalid", externalId);
                    string typeId = record.cB(sourcePrefix + "customfieldlist_customfield_value_typeid", i);
                    if (typeId == null) {
                        typeId = record.cB(sourcePrefix + "customfieldlist_customfield_searchvalue_typeid", i);
                    }
                    SetValue(targetPrefix, alias, columnName + "_typeid", typeId);
                }
            }
            if (names.j() > 0) {
                // Value entries beyond the id count belong to the last multi-select. For example,
                // 2 ids and 4 value internalids append entries 2 and 3 before it is written.
                if (fieldCount < record.mS(sourcePrefix + "customfieldlist_customfield_value_internalid")) {
                    int valueCount = record.mS(sourcePrefix + "customfieldlist_customfield_value_internalid");
                    for (int i = fieldCount; i < valueCount; i++) {
                        AppendQuoted(names, record.cB(sourcePrefix + "customfieldlist_customfield_value_name", i), true);
                        AppendQuoted(internalIds, record.cB(sourcePrefix + "customfieldlist_customfield_value_internalid", i), false);
                        AppendQuoted(externalIds, record.cB(sourcePrefix + "customfieldlist_customfield_value_externalid", i), false);
                        AppendQuoted(typeIds, record.cB(sourcePrefix + "customfieldlist_customfield_value_typeid", i), false);
                    }
                }
                WriteMultiSelect(targetPrefix, field, internalIds, externalIds, typeIds, names, alias);
                names.f(0);
                internalIds.f(0);
                externalIds.f(0);
                typeIds.f(0);
            }
        }

        /// <summary>
        /// Appends one double-quoted item, with a comma before it when the buffer is not empty.
        /// null becomes "". When escape is set, quotes are doubled, so a"b then c gives "a""b","c".
        /// </summary>
        private void AppendQuoted(NgF builder, string value, bool escape) {
            if (value == null) {
                value = "";
            }
            if (builder.j() > 0) {
                builder.VH(",");
            }
            if (escape) {
                value = value.Replace("\"", "\"\"");
            }
            value = "\"" + value + "\"";
            builder.VH(value);
        }

        /// <summary>
        /// Writes the names to the field's column and the three id lists to columns ending in
        /// "_internalids", "_externalids" and "_typeids".
        /// </summary>
        private void WriteMultiSelect(string prefix, NpU field, NgF internalIds, NgF externalIds, NgF typeIds, NgF names, string alias) {
            string columnName = field.Q;
            SetValue(prefix, alias, columnName, names.ToString());
            if (columnName.LastIndexOf('_') == columnName.Length - 1) {
                columnName = NgU.k(columnName, 0, columnName.Length - 1);
            }
            SetValue(prefix, alias, columnName + "_internalids", internalIds.ToString());
            SetValue(prefix, alias, columnName + "_externalids", externalIds.ToString());
            SetValue(prefix, alias, columnName + "_typeids", typeIds.ToString());
        }

        /// <summary>
        /// The name is lowercased and looked up as "alias.name". Each mapped target gets the value
        /// through hy.uZ. When nothing is mapped, the value is written under prefix+name only if
        /// selectAll is set, and is dropped otherwise.
        /// </summary>
        private void SetValue(string prefix, string alias, string name, string value) {
            name = name.ToLower();
            if (outputColumns.ContainsKey(alias + "." + name)) {
                LX<string> targets = outputColumns.E(alias + "." + name);
                for (int i = 0; i < targets.X(); i++) {
                    currentRow.cF(hy.uZ(targets.cV(i)), value);
                }
            } else if (selectAll) {
                currentRow.cF(hy.uZ(prefix + name), value);
            }
        }

        /// <summary>
        /// Keys custom columns by their lowercased internalid for versions up to 2013, or by
        /// scriptid for later ones. When two columns share an id, the first one wins.
        /// </summary>
        private void MapCustomFields(EvdeFen.Sql.ColumnInfo[] columns, Lt<string, NpU> customFields) {
            int version = 2013;
            if (apiVersion.Length >= 4) {
                version = hy.uL(NgU.k(apiVersion, 0, 4));
            }
            string idKey = "other:internalid";
            if (version > 2013) {
                idKey = "other:scriptid";
            }
            foreach (EvdeFen.Sql.ColumnInfo column in columns) {
                if (hy.r(column.GetExtraInfo("other:iscustom"), false) && !customFields.ContainsKey(column.GetExtraInfo(idKey).ToLower())) {
                    NpU field = new NpU();
                    field.Q = column.GetColumnName();
                    field.T = column.GetExtraInfo("other:internaltype");
                    field.e = column.GetDataType();
                    customFields.E(column.GetExtraInfo(idKey).ToLower(), field);
                }
            }
        }

        /// <summary>
        /// Lowercases internal names and turns ',' and '.' into '_'. A name that differs from the
        /// column name is mapped directly. Otherwise a non-custom column with a differing search
        /// column is mapped as "&lt;search&gt;_searchvalue[_sub]", when the part after the first
        /// '_' is empty or "internalid". For example, "entity,internalId" with search column
        /// "entity" maps to "entity_searchvalue_internalid".
        /// </summary>
        private void MapColumns(EvdeFen.Sql.ColumnInfo[] columns, Lt<string, NpU> columnMap) {
            foreach (EvdeFen.Sql.ColumnInfo column in columns) {
                string internalName = column.GetExtraInfo("other:internalcolumnname").ToLower();
                string searchColumn = column.GetExtraInfo("other:searchcolumn");
                bool isCustom = hy.r(column.GetExtraInfo("other:iscustom"), false);
                internalName = internalName.Replace(',', '_');
                internalName = internalName.Replace('.', '_');
                string fullName = internalName;
                string subField = "";
                if (internalName.IndexOf('_') > 0 && internalName.IndexOf('_') < internalName.Length - 1) {
                    subField = NgU.E(internalName, internalName.IndexOf('_') + 1);
                }
                if (!internalName.Equals("") && !internalName.Equals(column.GetColumnName().ToLower())) {
                    NpU mapped = new NpU();
                    mapped.Q = column.GetColumnName();
                    mapped.T = column.GetExtraInfo("other:internaltype");
                    mapped.e = column.GetDataType();
                    columnMap.E(internalName, mapped);
                } else if (!isCustom && !hy.ua(searchColumn) && !NgU.M(fullName, searchColumn) && (NgU.M(subField, "internalid") || subField.Equals(""))) {
                    NpU mapped = new NpU();
                    mapped.Q = column.GetColumnName();
                    mapped.T = column.GetExtraInfo("other:internaltype");
                    mapped.e = column.GetDataType();
                    columnMap.E(searchColumn + "_searchvalue" + (subField.Equals("") ? "" : "_" + subField), mapped);
                }
            }
        }

        /// <summary>
        /// Collects non-custom columns of data type 5. ReadRecord and ReadListRows then rewrite the
        /// values of these columns in the row.
        /// </summary>
        private LX<NpU> GetDateColumns(EvdeFen.Sql.ColumnInfo[] columns) {
            LX<NpU> result = new LX<NpU>();
            foreach (EvdeFen.Sql.ColumnInfo column in columns) {
                NpU dateColumn = new NpU();
                bool isCustom = hy.r(column.GetExtraInfo("other:iscustom"), false);
                int dataType = column.GetDataType();
                if (dataType == 5 && !isCustom) {
                    dateColumn.Q = column.GetColumnName();
                    dateColumn.T = column.GetExtraInfo("other:internaltype");
                    dateColumn.e = dataType;
                    result.Add(dateColumn);
                }
            }
            return result;
        }

        /// <summary>
        /// Joins aggregate column internal names with commas, turning inner commas into
        /// underscores. It skips the top-level customFieldList. When custom field lists are
        /// included, it also skips the current list's own three-part
        /// "&lt;list&gt;,...,customFieldList" entry.
        /// </summary>
        private string GetListNames(string listName, bool includeCustomFieldLists, EvdeFen.Sql.ColumnInfo[] columns) {
            string result = "";
            foreach (EvdeFen.Sql.ColumnInfo column in columns) {
                if (!column.GetExtraInfo("other:internaltype").Equals("aggregate")) {
                    continue;
                }
                string internalName = column.GetExtraInfo("other:internalcolumnname");
                if (internalName.Equals("customFieldList")) {
                    continue;
                }
                if (!hy.ua(listName) && includeCustomFieldLists && internalName.StartsWith(listName) && internalName.EndsWith("customFieldList") && hy.xH(internalName, ',').Length == 3) {
                    continue;
                }
                if (result.Length > 0) {
                    result += ",";
                }
                result += internalName.Replace(",", "_");
            }
            return result;
        }

        /// <summary>
        /// Describes one join. Q is the table name, T is hy.uZ of that name without a trailing '_',
        /// S is the key prefix, L and y are the search name and search type, and F is the alias.
        /// </summary>
        private NpI CreateJoinInfo(NNv request, string alias, string prefix) {
            string resolvedName = base.F.GetStatement().GetResolvedTable(alias).GetName();
            EvdeFen.Sql.TableInfo table = gh.d((EvdeFen.Sql.IDataConnection)request.me("connection"), null, null, resolvedName, true, true);
            NpI join = new NpI();
            join.Q = table.GetTableName();
            join.T = hy.uZ(table.GetTableName());
            string normalizedName = join.T;
            if (join.T.LastIndexOf('_') == join.T.Length - 1) {
                join.T = NgU.k(normalizedName, 0, join.T.Length - 1);
            }
            join.S = prefix;
            join.L = table.GetExtraInfo("other:searchname");
            join.y = table.GetExtraInfo("other:searchtype");
            join.F = alias;
            return join;
        }

        /// <summary>
        /// Mode 0 starts the row through R.mH(), and any other mode takes a row from R.me() to be
        /// collected.
        /// </summary>
        private void BeginRow() {
            if (outputMode == 0) {
                currentRow = R.mH();
            } else {
                currentRow = R.me();
            }
        }

        /// <summary>
        /// Must follow the BeginRow that created currentRow. Mode 0 commits through R.mc(), and
        /// other modes keep the row in collectedRows.
        /// </summary>
        private void EndRow() {
            if (outputMode == 0) {
                R.mc();
            } else {
                collectedRows.Add(currentRow);
            }
        }

        /// <summary>
        /// collectedRows is filled only when s runs with a mode other than 0. O always passes 0.
        /// </summary>
        public LX<NhS> W() {
            return collectedRows;
        }

        /// <summary>
        /// Adds each received record to C. s and RequestPage clear C before running an operation.
        /// </summary>
        public void GR(NhS a) {
            C.Add(a);
        }

        /// <summary>
        /// Custom field lookup per lowercased alias, keyed by lowercased internalid or scriptid.
        /// </summary>
        private Lt<string, Lt<string, NpU>> customFieldsByAlias = new Lt<string, Lt<string, NpU>>();
        /// <summary>
        /// Mapped-column lookup per lowercased alias, keyed by the source key that MapColumns
        /// derives.
        /// </summary>
        private Lt<string, Lt<string, NpU>> columnsByAlias = new Lt<string, Lt<string, NpU>>();
        private Lt<string, LX<string>> outputColumns = new Lt<string, LX<string>>();
        private LX<NpU> dateColumns = new LX<NpU>();
        private LX<NhS> collectedRows = new LX<NhS>();
        private LX<string> countColumns = new LX<string>();
        private NhS currentRow = null;
        private string apiVersion = "";
        private string countMode = "";
        private string dateFormat = "";
        private int outputMode = 0;
        private bool selectAll = false;

        public NpA() {
        }
    }
}
