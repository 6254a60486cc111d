/*
 * Translates a parsed SQL statement into the XML fragments of a search request and keeps them as
 * instance state, which short accessors read back. Callers register a schema and a table info per
 * lowercased alias with r(string, Bm) and b(string, TableInfo), apply connection properties with
 * r(DX), and then run one of the builders: Y or t for columns and criteria, X for record-ref
 * lookups, o for period lookups, b(statement) for modified-date bounds. E(statement, service)
 * fills a request object instead. Columns and the criteria tree are collected into SearchField
 * entries in sorted dictionaries, which WriteCriteria and the column builders render. The
 * validating flag is set only inside Y and makes unsupported constructs throw; otherwise many of
 * them are skipped.
 */
using System;
using System.Collections.Generic;
using EvdeFen.Sql;

namespace dno160F
{
    /// <summary>
    /// Nothing in the class clears its fields between statements, so reusing an instance carries
    /// criteriaXml, columnAliases, selectAll and the modified-date bounds over from earlier calls;
    /// only the builders that run overwrite their own outputs.
    /// </summary>
    class NpD
    {
        /// <summary>
        /// Runs t with validating set, so unsupported constructs throw instead of being skipped.
        /// Any exception is caught and reported as ResultInfo.Partial, and a clean run reports
        /// Complete. joinQuery is overwritten here from the statement, which replaces the value
        /// r(DX) read from the properties. validating is cleared on both paths because the catch
        /// covers every exception type.
        /// </summary>
        public ResultInfo Y(SqlStatement statement)
        {
            validating = true;
            joinQuery = statement.IsJoinQuery();
            ResultInfo result = ResultInfo.Complete;
            try
            {
                t(statement);
            }
            catch (Exception)
            {
                result = ResultInfo.Partial;
            }
            validating = false;
            return result;
        }
        /// <summary>
        /// The order matters. BuildColumns registers aliases and may set selectAll. SetCountMode
        /// reads the same column list. BuildCriteria loads predefined dates with the apiVersion and
        /// schemaFlag set by r(DX). The strict join map for joinColumns is built last.
        /// </summary>
        public void t(SqlStatement statement)
        {
            BuildColumns(statement);
            SetCountMode(statement);
            BuildCriteria(statement);
            if (statement is SqlQueryStatement)
            {
                // For a main alias t joined to Customer as c, the map string reads
                // "t=basic,c=customerJoin" when the main table's metadata lists
                // customersearchrowbasic or customerJoin, and joinColumns receives hy.xH of it.
                // Without joins GetJoinMap returns "".
                joinColumns = hy.xH(GetJoinMap((SqlQueryStatement)statement, "other:joincolumntypes", "other:joincolumnnames", "searchrowbasic", true), ',');
            }
        }
        /// <summary>
        /// Record-ref variant. columnsXml gets &lt;name&gt;true&lt;/name&gt; elements for
        /// _internalid-style columns, and criteriaXml gets recordRef lists from comparisons on
        /// _internalid columns. Unlike Y, it does not set validating and does not catch exceptions.
        /// </summary>
        public void X(SqlQueryStatement statement)
        {
            BuildRecordColumns(statement);
            criteriaXml = BuildRecordRefCriteria(statement);
        }
        /// <summary>
        /// Only scans the filter for lastmodified comparisons and sets the bounds that j and k
        /// return. A null criteria matches neither type test in CollectModifiedDates, so nothing is
        /// set.
        /// </summary>
        public void b(SqlStatement statement)
        {
            CollectModifiedDates(statement, statement.GetCriteria());
        }
        /// <summary>
        /// Takes the request object from service.me. SetValues then writes each column's evaluated
        /// value, and SetCriteriaValues writes the column = value pairs of AND-connected criteria.
        /// The criteria values therefore reach the request after the column values.
        /// </summary>
        public NhS E(SqlStatement statement, NNv service)
        {
            NhS request = service.me();
            SetValues(request, statement);
            SetCriteriaValues(request, statement.GetCriteria());
            return request;
        }
        /// <summary>
        /// Keys are lowercased here, and every lookup uses the statement's or join's table alias
        /// lowercased. A schema must therefore be registered under the alias used in the query,
        /// e.g. "c" for "FROM Customer c".
        /// </summary>
        public void r(string tableName, Bm schema)
        {
            tableSchemas.E(tableName.ToLower(), schema);
        }
        /// <summary>
        /// Keyed the same way as the schemas: by lowercased alias. BuildColumns, GetJoinMap and
        /// BuildJoinCriteria look tables up by alias.
        /// </summary>
        public void b(string tableName, TableInfo table)
        {
            tableInfos.E(tableName.ToLower(), table);
        }
        /// <summary>
        /// Column XML from BuildColumns or BuildRecordColumns; "" when no column block was
        /// produced.
        /// </summary>
        public string E()
        {
            return columnsXml;
        }
        /// <summary>
        /// Criteria XML from BuildCriteria, X, o or E(string). After o it may instead hold the
        /// plain form periodname:&lt;value&gt;.
        /// </summary>
        public string C()
        {
            return criteriaXml;
        }
        /// <summary>
        /// Returns "CountOnly", "InlineCount" or "", as set by SetCountMode.
        /// </summary>
        public string I()
        {
            return countMode;
        }
        /// <summary>
        /// Date text taken from a &lt; or &lt;= comparison on lastmodified or lastmodifieddate, set
        /// by b(statement).
        /// </summary>
        public string j()
        {
            return modifiedBefore;
        }
        /// <summary>
        /// Date text taken from a &gt; or &gt;= comparison on lastmodified or lastmodifieddate, set
        /// by b(statement).
        /// </summary>
        public string k()
        {
            return modifiedAfter;
        }
        /// <summary>
        /// alias=joinName entries produced by t; null until t has run on a query statement.
        /// </summary>
        public string[] X()
        {
            return joinColumns;
        }
        /// <summary>
        /// Value of an internalid equality. AddCriteria keeps it only when the whole filter is that
        /// single comparison.
        /// </summary>
        public string h()
        {
            return internalIdFilter;
        }
        /// <summary>
        /// True once a wildcard column or a wildcard formula parameter has been seen, or after
        /// g(true).
        /// </summary>
        public bool b()
        {
            return selectAll;
        }
        /// <summary>
        /// Maps "tableAlias.column" (column lowercased) to the distinct output aliases requested
        /// for that column.
        /// </summary>
        public Lt<string, LX<string>> g()
        {
            return columnAliases;
        }
        /// <summary>
        /// Call this before the first t or Y. LoadPredefinedDates caches its list once from
        /// apiVersion and schemaFlag, so later changes to those two do not reach date formatting.
        /// </summary>
        public void r(DX properties)
        {
            convertDateTimeToGmt = properties.r("convertdatetimetogmt", false);
            useMemorized = properties.r(Nvw.G, false);
            schemaFlag = properties.r(Nvw.kF, false);
            // apiVersion takes the connection property only when hy.ua returns false for it;
            // otherwise the default set at the field stays.
            apiVersion = !hy.ua(properties.GetConnectionProperty(Nvw.kU)) ? properties.GetConnectionProperty(Nvw.kU) : apiVersion;
            // Y replaces this value with statement.IsJoinQuery(); it only survives into paths that
            // do not go through Y, such as a direct t call.
            joinQuery = properties.r(Nvw.kE, false);
        }
        /// <summary>
        /// Sets criteriaXml directly. A later BuildCriteria, X or o replaces it again.
        /// </summary>
        public void E(string criteria)
        {
            criteriaXml = criteria;
        }
        /// <summary>
        /// Fallback that GetSearchName returns for tables whose other:searchname passes the hy.ua
        /// test. It affects both the kind chosen for the main table and which generic joins match.
        /// </summary>
        public void P(string searchName)
        {
            defaultSearchName = searchName;
        }
        /// <summary>
        /// The builders only ever set selectAll to true, so this is the only way to clear it on a
        /// reused instance.
        /// </summary>
        public void g(bool value)
        {
            selectAll = value;
        }

        /// <summary>
        /// Produces columnsXml as a &lt;platformSearch:columns&gt; wrapper around search-row
        /// blocks. A single table gets one basic block from AppendSearchColumns. A join gets one
        /// block per join name from the strict join map. Output aliases are recorded through
        /// AddAlias along the way. Columns that cannot be selected throw regardless of validating,
        /// and when there are no blocks columnsXml becomes "".
        /// </summary>
        private void BuildColumns(SqlStatement statement)
        {
            string result = "";
            NgF columns = new NgF();
            NgF unselectable = new NgF();
            if (!statement.IsJoinQuery())
            {
                TableInfo table = null;
                Bm schema = null;
                try
                {
                    // Any exception from either alias lookup is rethrown as eS with code "500" and
                    // hy.Fu of the original exception.
                    schema = tableSchemas.E(statement.GetTable().GetAlias().ToLower());
                    table = tableInfos.E(statement.GetTable().GetAlias().ToLower());
                }
                catch (Exception ex)
                {
                    throw new eS("500", hy.Fu(ex));
                }
                // Custom tables need a recType element that carries their other:internalid.
                // AppendSearchColumns writes it directly after the opening basic element, before
                // the first column.
                bool isCustom = hy.r(table.GetExtraInfo("other:iscustomtable"), false);
                string recordType = "";
                if (isCustom)
                {
                    recordType = string.Format("        <platformCommon:recType platformCore:internalId=\"{0}\"/>\r\n", table.GetExtraInfo("other:internalid"));
                }
                LX<string> names = new LX<string>();
                foreach (SqlColumn column in statement.GetColumns())
                {
                    if (column is SqlFormulaColumn)
                    {
                        SqlFormulaColumn formula = (SqlFormulaColumn)column;
                        // While validating, the only formula accepted is one whose name passes
                        // hy.xd against "count" and that has exactly one plain-column parameter,
                        // e.g. count(Id); any other formula throws. Without validating, the column
                        // parameters of every formula are still selected.
                        if (validating && !(hy.xd(column.GetColumnName(), "count") && formula.GetParameters().Size() == 1 && formula.GetParameters().Get(0) is SqlGeneralColumn))
                        {
                            throw new eS("NetsuiteSelect", "Invalid Query. Unrecognized formula selected.");
                        }
                        AddFormulaColumns(names, formula, statement.GetTable());
                    }
                    else if (column is SqlWildcardColumn)
                    {
                        // A wildcard adds nothing to names; it is recorded only in selectAll,
                        // which b() returns.
                        selectAll = true;
                    }
                    else if (column is SqlGeneralColumn)
                    {
                        names.Add(column.GetColumnName());
                        // The alias key joins the table alias as written with the lowercased
                        // column name, e.g. T.Amount AS amt maps "T.amount" to amt.
                        AddAlias(statement.GetTable().GetAlias() + "." + column.GetColumnName().ToLower(), column.GetAlias());
                    }
                    else if (validating)
                    {
                        throw new eS("NetsuiteSelect", "Invalid Query. Unrecognized column " + column.GetColumnName() + ".");
                    }
                }
                // strict is joinQuery, so a column without a search column throws only when the
                // statement counts as a join query. Otherwise an incomplete list leaves the basic
                // block unfinished; see AppendSearchColumns.
                AppendSearchColumns(columns, schema, names, recordType, "basic", joinQuery);
            }
            else if (statement is SqlQueryStatement)
            {
                // Maps each lowercased table alias to its distinct lowercased column names. The
                // sorted keys give a stable iteration order.
                SortedDictionary<string, LX<string>> selected = new SortedDictionary<string, LX<string>>();
                foreach (SqlColumn column in statement.GetColumns())
                {
                    if (column is SqlFormulaColumn)
                    {
                        // Formulas are refused on joins while validating. Without validating,
                        // their table-qualified column parameters are still selected.
                        if (validating)
                        {
                            throw new eS("NetsuiteSelect", "Invalid Query. Formulas not available on joins.");
                        }
                        AddJoinFormulaColumns(statement, selected, (SqlFormulaColumn)column);
                    }
                    else if (column is SqlWildcardColumn && column.GetTable() == null)
                    {
                        // An unqualified * on a join is refused while validating and otherwise
                        // ignored.
                        if (validating)
                        {
                            throw new eS("NetsuiteSelect", "Invalid Query. Wildcard unavailable on join queries.");
                        }
                    }
                    else if (column is SqlGeneralColumn && column.GetTable() != null)
                    {
                        string alias = column.GetTable().GetAlias().ToLower();
                        if (!selected.ContainsKey(alias))
                        {
                            selected.Add(alias, new LX<string>());
                        }
                        if (!selected[alias].Contains(column.GetColumnName().ToLower()))
                        {
                            selected[alias].Add(column.GetColumnName().ToLower());
                        }
                        AddAlias(column.GetTable().GetAlias() + "." + column.GetColumnName().ToLower(), column.GetAlias());
                    }
                    else if (validating)
                    {
                        throw new eS("NetsuiteSelect", "Invalid Query. Unrecognized column " + column.GetColumnName() + ".");
                    }
                }
                // This is the same strict join map that t builds. Each entry is alias=joinName,
                // and the main table's entry is alias=basic.
                string[] joins = hy.xH(GetJoinMap((SqlQueryStatement)statement, "other:joincolumntypes", "other:joincolumnnames", "searchrowbasic", true), ',');
                // Groups aliases by join name, since several joined tables can map to the same
                // join element and must share one block. Because the dictionary is sorted, the
                // blocks come out in sorted join-name order rather than in query order.
                SortedDictionary<string, LX<string>> tablesByJoin = new SortedDictionary<string, LX<string>>();
                for (int k = 0; k < joins.Length; k++)
                {
                    string alias = joins[k].Substring(0, joins[k].IndexOf('='));
                    string joinName = joins[k].Substring(joins[k].IndexOf('=') + 1);
                    LX<string> aliases = null;
                    if (tablesByJoin.ContainsKey(joinName))
                    {
                        aliases = tablesByJoin[joinName];
                    }
                    else
                    {
                        aliases = new LX<string>();
                        tablesByJoin.Add(joinName, aliases);
                    }
                    aliases.Add(alias);
                }
                foreach (KeyValuePair<string, LX<string>> entry in tablesByJoin)
                {
                    string joinName = entry.Key;
                    LX<string> aliases = entry.Value;
                    NgF block = new NgF();
                    // kind comes from the first alias in the group whose search name passes hy.ua
                    // as false. Only the exact names TransactionSearchAdvanced and
                    // ItemSearchAdvanced change it, and those two kinds force a <type/> column
                    // below.
                    SearchKind kind = SearchKind.None;
                    LX<string> fields = new LX<string>();
                    LX<string> customFields = new LX<string>();
                    for (int k = 0; k < aliases.X(); k++)
                    {
                        string alias = aliases.cV(k);
                        bool isCustom = false;
                        TableInfo table = null;
                        try
                        {
                            table = tableInfos.E(alias.ToLower());
                            isCustom = hy.r(table.GetExtraInfo("other:iscustomtable"), false);
                        }
                        catch (Exception ex)
                        {
                            throw new eS("500", hy.Fu(ex));
                        }
                        string searchName = GetSearchName(table);
                        if (kind == SearchKind.None && !hy.ua(searchName))
                        {
                            if (searchName.Equals("TransactionSearchAdvanced"))
                            {
                                kind = SearchKind.TransactionAdvanced;
                            }
                            else if (searchName.Equals("ItemSearchAdvanced"))
                            {
                                kind = SearchKind.ItemAdvanced;
                            }
                        }
                        bool include = true;
                        string recordType = "";
                        // A custom main table adds its recType line to fields after its columns. A
                        // custom joined table instead gets a fixed customizationRef block with a
                        // CustomRecordSearchRowBasic row, and its own columns are not collected.
                        if (isCustom)
                        {
                            if (alias.Equals(statement.GetTable().GetAlias()))
                            {
                                recordType = string.Format("        <platformCommon:recType platformCore:internalId=\"{0}\"/>\r\n", table.GetExtraInfo("other:internalid"));
                            }
                            else
                            {
                                block.VH("      <platformSearch:" + joinName + ">\r\n");
                                block.VH(string.Format("        <platformCommon:customizationRef platformCore:scriptId=\"{0}\"/>\r\n", table.GetExtraInfo("other:internalid")));
                                block.VH("        <platformCommon:searchRowBasic type=\"platformCommon:CustomRecordSearchRowBasic\"/>\r\n");
                                block.VH("      </platformSearch:" + joinName + ">\r\n");
                                include = false;
                            }
                        }
                        // Aliases with no selected columns or no registered schema add nothing
                        // here. A custom joined table still gets its fixed block from above.
                        if (include && selected.ContainsKey(alias.ToLower()) && tableSchemas.ContainsKey(alias.ToLower()))
                        {
                            CollectJoinColumns(tableSchemas.E(alias.ToLower()), selected[alias.ToLower()], joinName, true, fields, customFields, unselectable, alias);
                            if (!hy.ua(recordType))
                            {
                                fields.Add(recordType);
                            }
                        }
                    }
                    // Advanced transaction and item searches always carry <platformCommon:type/>
                    // in their row. The text comparison keeps it from appearing twice when it was
                    // already selected.
                    if ((kind == SearchKind.TransactionAdvanced || kind == SearchKind.ItemAdvanced) && !fields.Contains("        <platformCommon:type/>\r\n"))
                    {
                        fields.Add("        <platformCommon:type/>\r\n");
                    }
                    // The opening join element is written lazily, only when the block is still
                    // empty at the first field or custom field. A group with nothing selected
                    // therefore yields an empty block and no closing tag.
                    for (int k = 0; k < fields.X(); k++)
                    {
                        if (block.j() == 0)
                        {
                            block.VH("      <platformSearch:" + joinName + ">\r\n");
                        }
                        block.VH(fields.cV(k));
                    }
                    for (int k = 0; k < customFields.X(); k++)
                    {
                        if (block.j() == 0)
                        {
                            block.VH("      <platformSearch:" + joinName + ">\r\n");
                        }
                        // The customFieldList wrapper opens at the first custom field and closes
                        // after the loop when there was at least one.
                        if (k == 0)
                        {
                            block.VH("        <platformCommon:customFieldList>\r\n");
                        }
                        block.VH(customFields.cV(k));
                    }
                    if (customFields.X() > 0)
                    {
                        block.VH("        </platformCommon:customFieldList>\r\n");
                    }
                    if (block.j() > 0)
                    {
                        block.VH("      </platformSearch:" + joinName + ">\r\n");
                    }
                    columns.VH(block);
                }
            }
            // CollectJoinColumns fills unselectable with alias.column names. Any entry fails the
            // whole statement, even without validating.
            if (unselectable.j() > 0)
            {
                throw Nvo.v("500", "The columns [{0}] may not be selected in a join query.", new object[] { unselectable.ToString() });
            }
            // With no column blocks, columnsXml becomes "" rather than an empty columns element.
            if (columns.j() > 0)
            {
                result = "    <platformSearch:columns>\r\n" + columns.ToString() + "    </platformSearch:columns>";
            }
            columnsXml = result;
        }
        /// <summary>
        /// Keeps a distinct list of SQL output aliases for each column key. Selecting the same
        /// column twice, e.g. SELECT Amount AS a, Amount AS b FROM t, maps "t.amount" to [a, b].
        /// Repeating the same alias does not add it again.
        /// </summary>
        private void AddAlias(string columnKey, string alias)
        {
            LX<string> aliases = null;
            if (columnAliases.ContainsKey(columnKey))
            {
                aliases = columnAliases.E(columnKey);
            }
            else
            {
                aliases = new LX<string>();
                columnAliases.E(columnKey, aliases);
            }
            if (!aliases.Contains(alias))
            {
                aliases.Add(alias);
            }
        }
        /// <summary>
        /// Recursively flattens nested formula parameters into names, so count(abs(Amount))
        /// contributes Amount. A wildcard parameter only sets selectAll, and parameters of any
        /// other type are ignored. The aliases are keyed on the statement's main table.
        /// </summary>
        private void AddFormulaColumns(LX<string> names, SqlFormulaColumn formula, SqlTable table)
        {
            for (int k = 0; k < formula.GetParameters().Size(); k++)
            {
                object parameter = formula.GetParameters().Get(k);
                if (parameter is SqlFormulaColumn)
                {
                    AddFormulaColumns(names, (SqlFormulaColumn)parameter, table);
                }
                else if (parameter is SqlWildcardColumn)
                {
                    selectAll = true;
                }
                else if (parameter is SqlGeneralColumn)
                {
                    SqlGeneralColumn column = (SqlGeneralColumn)parameter;
                    names.Add(column.GetColumnName());
                    AddAlias(table.GetAlias() + "." + column.GetColumnName().ToLower(), column.GetAlias());
                }
            }
        }
        /// <summary>
        /// Join counterpart of AddFormulaColumns. Parameters with a table go into selected under
        /// that table's alias as written, with the column lowercased and duplicates dropped.
        /// Parameters without a table are dropped. AddAlias runs only when the name is new for that
        /// alias.
        /// </summary>
        private void AddJoinFormulaColumns(SqlStatement statement, SortedDictionary<string, LX<string>> selected, SqlFormulaColumn formula)
        {
            for (int k = 0; k < formula.GetParameters().Size(); k++)
            {
                object parameter = formula.GetParameters().Get(k);
                if (parameter is SqlFormulaColumn)
                {
                    AddJoinFormulaColumns(statement, selected, (SqlFormulaColumn)parameter);
                }
                else if (parameter is SqlGeneralColumn)
                {
                    SqlColumn column = (SqlColumn)parameter;
                    if (column.GetTable() != null)
                    {
                        string alias = column.GetTable().GetAlias();
                        if (!selected.ContainsKey(alias))
                        {
                            selected.Add(alias, new LX<string>());
                        }
                        string name = column.GetColumnName().ToLower();
                        if (!selected[alias].Contains(name))
                        {
                            selected[alias].Add(name);
                            AddAlias(column.GetTable().GetAlias() + "." + column.GetColumnName().ToLower(), column.GetAlias());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes one &lt;platformSearch:{searchName}&gt; block listing the search columns of the
        /// named schema columns. Standard columns become empty elements and custom columns go
        /// inside a customFieldList. When a name's column fails the search-column test, the block
        /// is incomplete: in strict mode the method throws and lists those names. Otherwise the
        /// custom list and the closing element are not written and output.f(0) is applied.
        /// </summary>
        private static void AppendSearchColumns(NgF output, Bm schema, LX<string> names, string recordType, string searchName, bool strict)
        {
            NDL<string> added = new NDL<string>();
            NgF customFields = new NgF();
            bool complete = true;
            LX<string> invalid = new LX<string>();
            for (int k = 0; k < names.X(); k++)
            {
                // A name that gh.u returns null for is skipped silently, even in strict mode.
                ColumnInfo column = gh.u(names.cV(k), schema);
                if (column == null)
                {
                    continue;
                }
                string searchColumn = column.GetExtraInfo("other:searchcolumn");
                bool isCustom = hy.r(column.GetExtraInfo("other:iscustom"), false);
                if (!hy.ua(searchColumn) && !added.Contains(column.GetColumnName().ToLower()))
                {
                    // The opening element and recordType are written only before the first column,
                    // so recordType always sits directly after the opening tag.
                    if (output.j() == 0)
                    {
                        output.VH("      <platformSearch:" + searchName + ">\r\n");
                        output.VH(recordType);
                    }
                    if (!isCustom)
                    {
                        // Standard search columns are empty elements such as
                        // <platformCommon:amount/>. The element name is the column's
                        // other:searchcolumn value.
                        output.VH(string.Format("        <platformCommon:{0}/>\r\n", searchColumn));
                        added.Add(searchColumn);
                    }
                    else
                    {
                        if (customFields.j() == 0)
                        {
                            customFields.VH("        <platformCommon:customFieldList>\r\n");
                        }
                        // Custom columns are written as customField entries whose internalId is
                        // the search column and whose xsi:type comes from other:selecttype. They
                        // are gathered separately and appended after the standard ones.
                        customFields.VH(string.Format("          <platformCore:customField platformCore:internalId=\"{0}\" xsi:type=\"platformCore:{1}\"/>\r\n", searchColumn, column.GetExtraInfo("other:selecttype")));
                        added.Add(searchColumn);
                    }
                }
                else
                {
                    // A repeated column whose search column is already in added is skipped without
                    // marking the block incomplete. A column for which hy.ua(searchColumn) is true
                    // falls through and does mark it.
                    if (!hy.ua(searchColumn) && added.Contains(searchColumn))
                    {
                        continue;
                    }
                    if (strict && !invalid.Contains(column.GetColumnName()))
                    {
                        invalid.Add(column.GetColumnName());
                    }
                    complete = false;
                }
            }
            // The invalid names are joined with commas into the message, e.g. [Memo,Terms].
            if (invalid.X() > 0)
            {
                NgF list = new NgF();
                for (int k = 0; k < invalid.X(); k++)
                {
                    list.VH((list.j() > 0 ? "," : "") + invalid.cV(k));
                }
                throw Nvo.v("500", "The column(s) [{0}] may not be selected from NetSuite.", new object[] { list.ToString() });
            }
            if (complete)
            {
                if (customFields.j() > 0)
                {
                    customFields.VH("        </platformCommon:customFieldList>\r\n");
                }
                output.VH(customFields.ToString());
                if (output.j() > 0)
                {
                    output.VH("      </platformSearch:" + searchName + ">\r\n");
                }
            }
            else
            {
                output.f(0);
            }
        }
        /// <summary>
        /// Walks the schema in its own order, not in selection order. Each selected column with a
        /// search column (hy.ua false) adds one line: standard columns to fields and custom columns
        /// to customFields, each line text at most once, because both lists are shared by all
        /// aliases of a join group. In strict mode, a selected column that fits neither case is
        /// recorded in unselectable as alias.column, and the lists are cleared.
        /// </summary>
        private static void CollectJoinColumns(Bm schema, LX<string> selected, string searchName, bool strict, LX<string> fields, LX<string> customFields, NgF unselectable, string alias)
        {
            NDL<string> added = new NDL<string>();
            bool complete = true;
            for (int k = 0; k < schema.u(); k++)
            {
                ColumnInfo column = schema.M(k);
                string searchColumn = column.GetExtraInfo("other:searchcolumn");
                string name = column.GetColumnName().ToLower();
                bool isCustom = hy.r(column.GetExtraInfo("other:iscustom"), false);
                // An empty selected list takes every standard column that has a search column,
                // while a custom column always needs an explicit selection.
                if (!hy.ua(searchColumn) && !isCustom && (selected.X() == 0 || selected.Contains(name)) && !added.Contains(searchColumn))
                {
                    string field = string.Format("        <platformCommon:{0}/>\r\n", searchColumn);
                    if (!fields.Contains(field))
                    {
                        fields.Add(field);
                    }
                    added.Add(searchColumn);
                }
                else if (!hy.ua(searchColumn) && selected.Contains(name) && isCustom && !added.Contains(searchColumn))
                {
                    string field = string.Format("          <platformCore:customField platformCore:internalId=\"{0}\" xsi:type=\"platformCore:{1}\"/>\r\n", searchColumn, column.GetExtraInfo("other:selecttype"));
                    if (!customFields.Contains(field))
                    {
                        customFields.Add(field);
                    }
                    added.Add(searchColumn);
                }
                else if ((hy.ua(searchColumn) || !added.Contains(searchColumn)) && selected.Contains(name))
                {
                    if (strict)
                    {
                        if (unselectable.j() > 0)
                        {
                            unselectable.VH(", ");
                        }
                        unselectable.VH(alias + "." + column.GetColumnName());
                    }
                    complete = false;
                }
            }
            // Clearing also drops lines collected earlier from other aliases in the same group.
            // The only caller passes strict as true, so the unselectable entry then makes
            // BuildColumns throw.
            if (!complete)
            {
                fields.Clear();
                customFields.Clear();
            }
        }
        /// <summary>
        /// Builds "mainAlias=basic" followed by ",alias=joinName" for each join. joinName is taken
        /// from the parallel comma lists that the main table stores under typesKey and namesKey.
        /// Returns "" when the statement has no joins. Non-LEFT joins, missing or mismatched
        /// metadata, and failed lookups always throw. strict adds the errors for child tables,
        /// custom-record joins and joins that cannot be matched.
        /// </summary>
        private string GetJoinMap(SqlQueryStatement statement, string typesKey, string namesKey, string suffix, bool strict)
        {
            string result = "";
            if (statement.GetJoins().Size() > 0)
            {
                TableInfo table = null;
                try
                {
                    table = tableInfos.E(statement.GetTable().GetAlias().ToLower());
                }
                catch (Exception ex)
                {
                    throw new eS("500", hy.Fu(ex));
                }
                // A main table with other:listname set (hy.ua false) counts as a child table and
                // cannot be joined from in strict mode.
                if (strict && !hy.ua(table.GetExtraInfo("other:listname")))
                {
                    throw Nvo.v("500", "Joining with a child table is not supported.", new object[0]);
                }
                string[] types = hy.xH(table.GetExtraInfo(typesKey), ',');
                string[] names = hy.xH(table.GetExtraInfo(namesKey), ',');
                // Both lists must exist and have the same length, because names[k] is the join
                // element for types[k].
                if (types.Length == 0 || names.Length == 0)
                {
                    throw Nvo.v("500", "Joins are not supported for the table {0}.", new object[] { statement.GetTableName() });
                }
                if (types.Length != names.Length)
                {
                    throw Nvo.v("500", "There was a problem retrieving join metadata for the {0} table.", new object[] { statement.GetTableName() });
                }
                // The main table always maps to "basic", the row used for its own columns or
                // criteria.
                result = result + statement.GetTable().GetAlias() + "=basic";
                foreach (SqlJoin join in statement.GetJoins())
                {
                    if (join.GetJoinType() != JoinType.LEFT)
                    {
                        throw Nvo.v("500", "Only LEFT OUTER joins are supported by NetSuite.", new object[0]);
                    }
                    string alias = join.GetTable().GetAlias();
                    string tableName = join.GetTable().GetName();
                    string joinName = "";
                    TableInfo joined = null;
                    try
                    {
                        joined = tableInfos.E(alias.ToLower());
                    }
                    catch (Exception ex)
                    {
                        throw new eS("500", hy.Fu(ex));
                    }
                    if (strict && !hy.ua(joined.GetExtraInfo("other:listname")))
                    {
                        throw Nvo.v("500", "Joining with a child table is not supported.", new object[0]);
                    }
                    if (strict && !hy.ua(joined.GetExtraInfo("other:iscustomtable")) && hy.r(joined.GetExtraInfo("other:iscustomtable"), false))
                    {
                        throw Nvo.v("500", "Joining to a custom record table is not currently supported.", new object[0]);
                    }
                    for (int k = 0; k < types.Length; k++)
                    {
                        // Example: joining Customer with suffix "searchrowbasic" matches the type
                        // "customersearchrowbasic" or the name "customerjoin", ignoring case, and
                        // the stored spelling of names[k] is kept. The first matching k wins.
                        if (types[k].ToLower().Equals(tableName.ToLower() + suffix) || names[k].ToLower().Equals(tableName.ToLower() + "join"))
                        {
                            joinName = names[k];
                            break;
                        }
                        // Generic transaction and item joins match only when the joined table's
                        // search name is TransactionSearchAdvanced or ItemSearchAdvanced
                        // respectively. GetSearchName falls back to defaultSearchName for tables
                        // without their own.
                        if ((types[k].ToLower().Equals("transaction" + suffix) || types[k].ToLower().Equals("item" + suffix)) && joined != null)
                        {
                            string searchName = GetSearchName(joined);
                            if ((searchName.Equals("ItemSearchAdvanced") && types[k].ToLower().Equals("item" + suffix)) || (searchName.Equals("TransactionSearchAdvanced") && types[k].ToLower().Equals("transaction" + suffix)))
                            {
                                joinName = names[k];
                                break;
                            }
                        }
                    }
                    // Without strict, a join that cannot be matched is left out of the map, so
                    // that table gets no block.
                    if (!joinName.Equals(""))
                    {
                        result = result + "," + alias + "=" + joinName;
                    }
                    else if (strict)
                    {
                        throw Nvo.v("500", "Unable to find a way to join the {0} table to the {1} table.", new object[] { statement.GetTableName(), tableName });
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Classifies the select list. COUNT formulas alone give "CountOnly". COUNT together with
        /// any other column, * included, gives "InlineCount". Without COUNT, countMode keeps its
        /// previous value, which is "" on a fresh instance.
        /// </summary>
        private void SetCountMode(SqlStatement statement)
        {
            bool hasCount = false;
            bool hasOther = false;
            foreach (SqlColumn column in statement.GetColumns())
            {
                if (column is SqlFormulaColumn && column.GetColumnName().ToLower().Equals("count"))
                {
                    hasCount = true;
                }
                else
                {
                    hasOther = true;
                }
            }
            if (hasCount)
            {
                countMode = hasOther ? "InlineCount" : "CountOnly";
            }
        }
        /// <summary>
        /// Simple criteria serve get-deleted statements, statements with no columns and queries
        /// without joins. Queries with joins use per-join criteria. Any other statement leaves
        /// criteriaXml unchanged. Predefined dates are loaded first because date values on either
        /// path may need them.
        /// </summary>
        private void BuildCriteria(SqlStatement statement)
        {
            LoadPredefinedDates();
            if (statement is SqlGetDeletedStatement || statement.GetColumns().Size() == 0 || (statement is SqlQueryStatement && ((SqlQueryStatement)statement).GetJoins().Size() == 0))
            {
                criteriaXml = BuildSimpleCriteria(statement);
            }
            else if (statement is SqlQueryStatement)
            {
                criteriaXml = BuildJoinCriteria((SqlQueryStatement)statement);
            }
        }
        /// <summary>
        /// Builds criteria for the main table only, and the kind derived from its search name
        /// decides the handling. Search-type fields are seeded first, then AddCriteria merges the
        /// filter into them, and WriteCriteria renders everything under the basic element. Only the
        /// three advanced kinds are wrapped in &lt;platformSearch:criteria&gt;, and Basic criteria
        /// are returned bare. For GetAll only AddInternalIdCriteria runs, which can throw on OR
        /// while validating; nothing reaches criteria, so the result is "".
        /// </summary>
        private string BuildSimpleCriteria(SqlStatement statement)
        {
            NgF result = new NgF();
            SortedDictionary<string, SearchField> fields = new SortedDictionary<string, SearchField>();
            TableInfo table = tableInfos.E(statement.GetTable().GetAlias().ToLower());
            SearchKind kind = GetSearchKind(GetSearchName(table));
            AddSearchTypeFields(fields, kind, table, statement);
            SortedDictionary<string, SearchField> customFields = new SortedDictionary<string, SearchField>();
            NgF criteria = new NgF();
            if (kind != SearchKind.None && kind != SearchKind.GetAll)
            {
                if (statement.GetCriteria() != null)
                {
                    AddCriteria(statement.GetCriteria(), fields, customFields, tableSchemas.E(statement.GetTable().GetAlias().ToLower()), statement, false);
                }
                WriteCriteria(criteria, fields, customFields, kind, "basic");
            }
            else if (kind == SearchKind.GetAll)
            {
                if (statement.GetCriteria() != null)
                {
                    AddInternalIdCriteria(statement, statement.GetCriteria(), fields, statement.GetColumns());
                }
            }
            if (criteria.j() > 0)
            {
                if (kind == SearchKind.Advanced || kind == SearchKind.TransactionAdvanced || kind == SearchKind.ItemAdvanced)
                {
                    result.VH("    <platformSearch:criteria>\r\n" + criteria + "    </platformSearch:criteria>\r\n");
                }
                else if (kind == SearchKind.Basic)
                {
                    result.VH(criteria);
                }
            }
            return result.ToString();
        }
        /// <summary>
        /// Splits the filter by table alias and maps each alias to its criteria join element
        /// through GetJoinMap, with suffix "searchbasic" and strict only for join queries. It then
        /// builds one JoinSearch per join name. Each table's comparisons enter AddCriteria one at a
        /// time, so the AND, OR and NOT structure between them is not carried over. The blocks are
        /// emitted in sorted join-name order inside one criteria element.
        /// </summary>
        private string BuildJoinCriteria(SqlQueryStatement statement)
        {
            string result = "";
            NgF criteria = new NgF();
            SortedDictionary<string, LX<SqlCriteria>> byTable = new SortedDictionary<string, LX<SqlCriteria>>();
            if (statement.GetCriteria() != null)
            {
                GroupCriteriaByTable(statement, byTable, statement.GetCriteria());
            }
            string[] joins = hy.xH(GetJoinMap(statement, "other:joincriteriatypes", "other:joincriterianames", "searchbasic", joinQuery), ',');
            // Only when more aliases carry criteria than the map has entries does it look for an
            // alias without an entry, and such an alias throws regardless of validating.
            if (byTable.Count > joins.Length)
            {
                foreach (string tableAlias in byTable.Keys)
                {
                    bool found = false;
                    for (int k = 0; k < joins.Length; k++)
                    {
                        if (tableAlias.Equals(joins[k].Substring(0, joins[k].IndexOf('='))))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        throw Nvo.v("NetSuiteProviderQueryValidation", "Criteria could not be specified on the {0} table when joining from the {1} table. The query is not supported in the NetSuite Web API.", new object[] { tableAlias, statement.GetTableName() });
                    }
                }
            }
            SortedDictionary<string, JoinSearch> searches = new SortedDictionary<string, JoinSearch>();
            for (int k = 0; k < joins.Length; k++)
            {
                string alias = joins[k].Substring(0, joins[k].IndexOf('='));
                string joinName = joins[k].Substring(joins[k].IndexOf('=') + 1);
                TableInfo table = null;
                try
                {
                    table = tableInfos.E(alias.ToLower());
                }
                catch (Exception ex)
                {
                    throw new eS("500", hy.Fu(ex));
                }
                string searchName = GetSearchName(table);
                // Tables without a search name, either their own or the default, get no block, and
                // their grouped criteria are dropped.
                if (hy.ua(searchName))
                {
                    continue;
                }
                JoinSearch search = null;
                if (searches.ContainsKey(joinName))
                {
                    search = searches[joinName];
                }
                else
                {
                    search = new JoinSearch();
                    search.SearchName = joinName;
                    searches.Add(joinName, search);
                }
                // Any search name that does not end in TransactionSearchAdvanced or
                // ItemSearchAdvanced is treated as Advanced, so WriteCriteria opens and closes the
                // join element for it.
                if (searchName.EndsWith("TransactionSearchAdvanced"))
                {
                    search.Kind = SearchKind.TransactionAdvanced;
                }
                else if (searchName.EndsWith("ItemSearchAdvanced"))
                {
                    search.Kind = SearchKind.ItemAdvanced;
                }
                else
                {
                    search.Kind = SearchKind.Advanced;
                }
                // Tables sharing a join name add their type, costing method and subtype values to
                // the same fields, so these merge into one anyOf list per field.
                AddSearchTypeFields(search.Fields, search.Kind, table, statement);
                if (byTable.ContainsKey(alias.ToLower()))
                {
                    LX<SqlCriteria> tableCriteria = byTable[alias.ToLower()];
                    if (statement.GetCriteria() != null)
                    {
                        for (int n = 0; n < tableCriteria.X(); n++)
                        {
                            AddCriteria(tableCriteria.cV(n), search.Fields, search.CustomFields, tableSchemas.E(alias.ToLower()), statement, false);
                        }
                    }
                }
            }
            foreach (KeyValuePair<string, JoinSearch> entry in searches)
            {
                JoinSearch search = entry.Value;
                NgF block = new NgF();
                WriteCriteria(block, search.Fields, search.CustomFields, search.Kind, search.SearchName);
                criteria.VH(block);
            }
            if (criteria.j() > 0)
            {
                result = "    <platformSearch:criteria>\r\n" + criteria + "    </platformSearch:criteria>\r\n";
            }
            return result;
        }
        /// <summary>
        /// Seeds fields that limit the search to the table's record type. Advanced transaction and
        /// item searches with an other:searchtype append it to an anyOf "type" field. Item searches
        /// also add each distinct entry of the comma list in other:costingmethod and append
        /// other:subtype. A custom table whose name NgU.M matches with the statement's table name
        /// adds its other:internalid to a RecordRef "recType" field. Existing fields are reused, so
        /// repeated calls accumulate values.
        /// </summary>
        private void AddSearchTypeFields(SortedDictionary<string, SearchField> fields, SearchKind kind, TableInfo table, SqlStatement statement)
        {
            if ((kind == SearchKind.TransactionAdvanced || kind == SearchKind.ItemAdvanced) && !hy.ua(GetSearchType(table)))
            {
                SearchField type = null;
                if (fields.ContainsKey("type"))
                {
                    type = fields["type"];
                }
                else
                {
                    type = new SearchField("type", "SearchEnumMultiSelectField", "anyOf");
                    fields.Add("type", type);
                }
                type.Values.Add(GetSearchType(table));
                if (kind == SearchKind.ItemAdvanced)
                {
                    if (!hy.ua(table.GetExtraInfo("other:costingmethod")))
                    {
                        SearchField costingMethod = null;
                        if (fields.ContainsKey("costingMethod"))
                        {
                            costingMethod = fields["costingMethod"];
                        }
                        else
                        {
                            costingMethod = new SearchField("costingMethod", "SearchEnumMultiSelectField", "anyOf");
                            fields.Add("costingMethod", costingMethod);
                        }
                        string[] methods = hy.xH(table.GetExtraInfo("other:costingmethod"), ',');
                        for (int k = 0; k < methods.Length; k++)
                        {
                            if (!costingMethod.Values.Contains(methods[k]))
                            {
                                costingMethod.Values.Add(methods[k]);
                            }
                        }
                    }
                    if (!hy.ua(table.GetExtraInfo("other:subtype")))
                    {
                        SearchField subType = null;
                        if (fields.ContainsKey("subType"))
                        {
                            subType = fields["subType"];
                        }
                        else
                        {
                            subType = new SearchField("subType", "SearchEnumMultiSelectField", "anyOf");
                            fields.Add("subType", subType);
                        }
                        subType.Values.Add(table.GetExtraInfo("other:subtype"));
                    }
                }
            }
            bool isCustom = false;
            // other:iscustomtable is read only when hy.ua is false for it; otherwise the table
            // counts as not custom.
            if (!hy.ua(table.GetExtraInfo("other:iscustomtable")))
            {
                isCustom = hy.r(table.GetExtraInfo("other:iscustomtable"), false);
            }
            string tableName = statement.GetTableName();
            if (NgU.M(tableName, table.GetTableName()) && isCustom)
            {
                SearchField recordType = null;
                if (fields.ContainsKey("recType"))
                {
                    recordType = fields["recType"];
                }
                else
                {
                    recordType = new SearchField("recType", "RecordRef", "");
                    fields.Add("recType", recordType);
                }
                recordType.InternalIds.Add(table.GetExtraInfo("other:internalid"));
            }
        }
        /// <summary>
        /// Translates one filter expression into SearchField entries in fields or customFields,
        /// keyed by lowercased search name. AND nodes recurse, and NOT flips negated, which
        /// GetOperator then applies to the operator. OR, and NOT over a condition, throw while
        /// validating and are otherwise ignored. Each comparison is turned into column-op-value
        /// form, mapped to the schema's criteria column and type, and merged with earlier
        /// comparisons on the same field. Rejected comparisons throw while validating and are
        /// skipped otherwise.
        /// </summary>
        private void AddCriteria(SqlExpression expression, SortedDictionary<string, SearchField> fields, SortedDictionary<string, SearchField> customFields, Bm schema, SqlStatement statement, bool negated)
        {
            if (expression is SqlCondition)
            {
                if (negated)
                {
                    if (validating)
                    {
                        throw new eS("500", "Invalid Query. Using NOT (a AND b) is not supported.");
                    }
                }
                else
                {
                    SqlCondition condition = (SqlCondition)expression;
                    if (condition.GetLogicOp() == SqlLogicalOperator.And)
                    {
                        if (condition.GetLeft() != null)
                        {
                            AddCriteria(condition.GetLeft(), fields, customFields, schema, statement, negated);
                        }
                        if (condition.GetRight() != null)
                        {
                            AddCriteria(condition.GetRight(), fields, customFields, schema, statement, negated);
                        }
                    }
                    else if (validating)
                    {
                        throw new eS("500", "Invalid Query. Using OR in the filter is not supported.");
                    }
                    // Clearing after every condition keeps internalIdFilter only when the whole
                    // filter is one comparison. internalid = 5 alone leaves "5", while internalid
                    // = 5 AND Name = 'x' leaves "".
                    internalIdFilter = "";
                }
            }
            else if (expression is SqlConditionNot)
            {
                // NOT toggles the flag rather than setting it, so NOT NOT a is handled like a.
                AddCriteria(((SqlConditionNot)expression).GetCondition(), fields, customFields, schema, statement, !negated);
            }
            else if (expression is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expression;
                CriteriaValue left = new CriteriaValue();
                CriteriaValue right = new CriteriaValue();
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    left = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetLeft());
                }
                else if (criteria.GetLeft() is SqlValueExpression)
                {
                    left = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetLeft(), new CriteriaValue());
                }
                if (criteria.GetRight() is SqlGeneralColumn)
                {
                    right = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetRight());
                }
                else if (criteria.GetRight() is SqlValueExpression)
                {
                    right = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetRight(), new CriteriaValue());
                }
                else if (criteria.GetRight() is SqlExpressionList)
                {
                    right = (CriteriaValue)gh.Y((SqlExpressionList)criteria.GetRight(), new CriteriaValue());
                }
                // The accepted shapes are column op value, column op list (IN) and value op
                // column. Anything else, column op column included, is unsupported.
                bool supported = (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression)
                    || (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlExpressionList)
                    || (criteria.GetRight() is SqlGeneralColumn && criteria.GetLeft() is SqlValueExpression);
                ComparisonType op = criteria.GetOperator();
                // Value-first comparisons are reversed and their inequality mirrored, e.g. 5 <
                // Amount becomes Amount > 5. EQUAL and the other operators keep their meaning.
                if (criteria.GetRight() is SqlGeneralColumn && criteria.GetLeft() is SqlValueExpression)
                {
                    CriteriaValue swap = left;
                    left = right;
                    right = swap;
                    if (op == ComparisonType.BIGGER)
                    {
                        op = ComparisonType.SMALLER;
                    }
                    else if (op == ComparisonType.SMALLER)
                    {
                        op = ComparisonType.BIGGER;
                    }
                    else if (op == ComparisonType.SMALLER_EQUAL)
                    {
                        op = ComparisonType.BIGGER_EQUAL;
                    }
                    else if (op == ComparisonType.BIGGER_EQUAL)
                    {
                        op = ComparisonType.SMALLER_EQUAL;
                    }
                }
                // Records the value of an equality whose SQL column passes hy.xd against
                // "internalid" for h(). The test runs on the SQL name, before the schema lookup.
                if (supported && op == ComparisonType.EQUAL && left.ahh == gh.J.Column && hy.xd(left.b, "internalid"))
                {
                    internalIdFilter = right.b;
                }
                if (!supported)
                {
                    if (validating)
                    {
                        throw new eS("500", "Unsupported query.");
                    }
                    return;
                }
                ColumnInfo column = null;
                try
                {
                    // If this lookup throws, the comparison is rejected while validating and
                    // skipped otherwise.
                    column = gh.u(left.b, schema);
                }
                catch (Exception)
                {
                    if (validating)
                    {
                        throw new eS("500", "Invalid Query.");
                    }
                    return;
                }
                string name = "";
                // Custom columns are addressed by other:internalcolumnname and collected into
                // customFields. Standard columns use other:criteriacolumnname and go into fields.
                bool isCustom = hy.r(column.GetExtraInfo("other:iscustom"), false);
                if (isCustom)
                {
                    name = column.GetExtraInfo("other:internalcolumnname");
                }
                else
                {
                    name = column.GetExtraInfo("other:criteriacolumnname");
                }
                string type = column.GetExtraInfo("other:criteriatype");
                SortedDictionary<string, SearchField> target;
                string refField = "";
                if (isCustom)
                {
                    name = name.ToLower();
                    target = customFields;
                    // For custom multi-select fields, a trailing .internalid, .externalid or
                    // .typeid chooses which reference list the value fills; the 11 and 7 match
                    // those suffix lengths. Without a suffix the value is matched by name. For
                    // example, "colour.externalid" gives the name "colour" and refField
                    // "externalid".
                    if (NgU.M(type, "SearchMultiSelectCustomField"))
                    {
                        if (name.ToLower().EndsWith(".internalid"))
                        {
                            name = NgU.k(name, 0, name.Length - 11);
                            refField = "internalid";
                        }
                        else if (name.ToLower().EndsWith(".externalid"))
                        {
                            name = NgU.k(name, 0, name.Length - 11);
                            refField = "externalid";
                        }
                        else if (name.ToLower().EndsWith(".typeid"))
                        {
                            name = NgU.k(name, 0, name.Length - 7);
                            refField = "typeid";
                        }
                        else
                        {
                            refField = "name";
                        }
                    }
                }
                else
                {
                    target = fields;
                    // A standard criteria name may carry its reference attribute after a comma or
                    // a dot, e.g. "entity.externalId" gives the name "entity" and refField
                    // "externalId". With neither, refField defaults to "internalId".
                    if (name.IndexOf(',') > 0)
                    {
                        refField += NgU.E(name, name.IndexOf(',') + 1);
                        name = NgU.k(name, 0, name.IndexOf(','));
                    }
                    if (name.IndexOf('.') > 0)
                    {
                        refField += NgU.E(name, name.IndexOf('.') + 1);
                        name = NgU.k(name, 0, name.IndexOf('.'));
                    }
                    if (refField.Equals(""))
                    {
                        refField = "internalId";
                    }
                }
                // Columns without criteria metadata cannot be filtered on; this applies to both
                // the type and the mapped name.
                if (hy.ua(type) || hy.ua(name))
                {
                    if (validating)
                    {
                        throw new eS("500", "Invalid Query. The column " + name + " may not be used in the filter.");
                    }
                    return;
                }
                SearchField field = null;
                // A second comparison on a SearchBooleanField or SearchStringField is unsupported.
                // Other types reuse the existing field to collect a second bound or more values.
                if (target.ContainsKey(name.ToLower()))
                {
                    if (NgU.M(type, "SearchBooleanField") || NgU.M(type, "SearchStringField"))
                    {
                        supported = false;
                    }
                    else
                    {
                        field = target[name.ToLower()];
                    }
                }
                else
                {
                    field = new SearchField();
                }
                if (!supported)
                {
                    if (validating)
                    {
                        throw new eS("500", "Invalid Query. Criteria is not supported.");
                    }
                    return;
                }
                // Numeric and date types need a usable value for every list item; see
                // IsValidValue. The result is checked together with the operator result below.
                if (right.e != null)
                {
                    for (int k = 0; k < right.e.X(); k++)
                    {
                        if (supported)
                        {
                            supported = IsValidValue(type, right.e.cV(k));
                        }
                    }
                }
                else
                {
                    supported = IsValidValue(type, right.b);
                }
                if (hy.ua(field.Name))
                {
                    field.Name = name;
                }
                // Range comparisons on a name passing hy.xd against internalId move to the numeric
                // internalIdNumber field, e.g. > 100 becomes internalIdNumber greaterThan 100 as a
                // SearchLongField.
                if (hy.xd(name, "internalId") && (op == ComparisonType.BIGGER || op == ComparisonType.BIGGER_EQUAL || op == ComparisonType.SMALLER || op == ComparisonType.SMALLER_EQUAL))
                {
                    field.Name = "internalIdNumber";
                    field.Type = type = "SearchLongField";
                }
                // GetOperator receives right.b before the % stripping below, so it can still tell
                // startsWith from contains. "" means there is no mapping. "boolean" marks a
                // boolean field that is written without an operator attribute.
                string searchOperator = GetOperator(type, op, right.b, field.Name, negated);
                if (searchOperator.Equals(""))
                {
                    supported = false;
                }
                else if (searchOperator.Equals("boolean"))
                {
                    searchOperator = "";
                }
                if (!supported)
                {
                    if (validating)
                    {
                        throw new eS("500", "Invalid Query. Criteria is not supported.");
                    }
                    return;
                }
                // Type is set before the Add* calls below because AddValues decides from Type
                // whether to split the value.
                field.Type = type;
                string value = right.b;
                // One leading and one trailing % are cut from LIKE and CONTAINS values while more
                // than one character remains. "%abc%" becomes "abc", "abc%" becomes "abc" under
                // startsWith, and a lone "%" is kept.
                if (criteria.GetOperator() == ComparisonType.LIKE || criteria.GetOperator() == ComparisonType.CONTAINS)
                {
                    if (value.IndexOf('%') == 0 && value.Length > 1)
                    {
                        value = NgU.E(value, 1);
                    }
                    if (value.LastIndexOf('%') == value.Length - 1 && value.Length > 1)
                    {
                        value = NgU.k(value, 0, value.Length - 1);
                    }
                }
                // A multi-select field carries one operator for all its values. IN (1, 2) and = 3
                // on the same field merge under anyOf, while = 1 and <> 2 throw even without
                // validating.
                if (NgU.M(type, "SearchEnumMultiSelectField") || NgU.M(type, "SearchMultiSelectField") || NgU.M(type, "SearchEnumMultiSelectCustomField") || NgU.M(type, "SearchMultiSelectCustomField"))
                {
                    if (!hy.ua(field.Operator) && !field.Operator.Equals(searchOperator))
                    {
                        throw Nvo.v("NetSuiteProviderQueryValidation", "Found two different operators when querying for {0}. All of the operators for values of {0} must be the same.", new object[] { name });
                    }
                    field.Operator = searchOperator;
                    // Enum multi-selects either append a single value or take an IN list as their
                    // values, replacing any values collected earlier.
                    if (type.Equals("SearchEnumMultiSelectField") || NgU.M(type, "SearchEnumMultiSelectCustomField"))
                    {
                        if (right.e == null)
                        {
                            field.Values.Add(right.b);
                        }
                        else
                        {
                            field.Values = right.e;
                        }
                    }
                    else if (right.e != null)
                    {
                        for (int k = 0; k < right.e.X(); k++)
                        {
                            string item = right.e.cV(k);
                            // Each list item goes to the reference list that refField names, and
                            // an unknown refField makes the comparison unsupported.
                            if (NgU.M(refField, "internalId"))
                            {
                                field.InternalIds.Add(item);
                            }
                            else if (NgU.M(refField, "externalId"))
                            {
                                field.ExternalIds.Add(item);
                            }
                            else if (NgU.M(refField, "type") || NgU.M(refField, "typeId"))
                            {
                                field.TypeIds.Add(item);
                            }
                            else if (NgU.M(refField, "name"))
                            {
                                field.Names.Add(item);
                            }
                            else
                            {
                                supported = false;
                            }
                        }
                    }
                    else
                    {
                        // Single values go through the Add* methods, which may split a
                        // multi-select value by commas; see AddValues.
                        if (NgU.M(refField, "internalId"))
                        {
                            field.AddInternalId(value);
                        }
                        else if (NgU.M(refField, "externalId"))
                        {
                            field.AddExternalId(value);
                        }
                        else if (NgU.M(refField, "type") || NgU.M(refField, "typeId"))
                        {
                            field.AddTypeId(value);
                        }
                        else if (NgU.M(refField, "name"))
                        {
                            field.AddName(value);
                        }
                        else
                        {
                            supported = false;
                        }
                    }
                }
                else
                {
                    // Scalar fields hold at most two comparisons. The first fills Operator and the
                    // second fills SecondOperator, each appending its value, and a third
                    // comparison is unsupported.
                    if (hy.ua(field.Operator))
                    {
                        field.Operator = searchOperator;
                        field.Values.Add(value);
                    }
                    else if (hy.ua(field.SecondOperator))
                    {
                        field.SecondOperator = searchOperator;
                        field.Values.Add(value);
                    }
                    else
                    {
                        supported = false;
                    }
                }
                if (!hy.ua(field.SecondOperator))
                {
                    // Two numeric bounds must point in opposite directions to become between, and
                    // the values are then reordered ascending. Amount < 100 AND Amount >= 10 gives
                    // between with [10, 100]. Two lower or two upper bounds are unsupported.
                    if (NgU.M(type, "SearchLongField") || NgU.M(type, "SearchLongCustomField") || NgU.M(type, "SearchTextNumberField") || NgU.M(type, "SearchTextNumberCustomField") || NgU.M(type, "SearchDoubleField") || NgU.M(type, "SearchDoubleCustomField"))
                    {
                        bool firstLower = field.Operator.Equals("greaterThan") || field.Operator.Equals("greaterThanOrEqualTo");
                        bool firstUpper = field.Operator.Equals("lessThan") || field.Operator.Equals("lessThanOrEqualTo");
                        bool secondLower = field.SecondOperator.Equals("greaterThan") || field.SecondOperator.Equals("greaterThanOrEqualTo");
                        bool secondUpper = field.SecondOperator.Equals("lessThan") || field.SecondOperator.Equals("lessThanOrEqualTo");
                        if ((firstLower && secondUpper) || (firstUpper && secondLower))
                        {
                            field.Operator = "between";
                            double first = double.Parse(field.Values.cV(0));
                            double second = double.Parse(field.Values.cV(1));
                            if (first > second)
                            {
                                field.Values.Q(0, second.ToString());
                                field.Values.Q(1, first.ToString());
                            }
                        }
                        else
                        {
                            supported = false;
                        }
                    }
                    else if (NgU.M(type, "SearchDateField") || NgU.M(type, "SearchDateCustomField"))
                    {
                        // Two date bounds combine the same way into within. The values swap places
                        // when hy.dd on their hq forms is positive.
                        bool firstLower = field.Operator.Equals("after") || field.Operator.Equals("onOrAfter");
                        bool firstUpper = field.Operator.Equals("before") || field.Operator.Equals("onOrBefore");
                        bool secondLower = field.SecondOperator.Equals("after") || field.SecondOperator.Equals("onOrAfter");
                        bool secondUpper = field.SecondOperator.Equals("before") || field.SecondOperator.Equals("onOrBefore");
                        if ((firstLower && secondUpper) || (firstUpper && secondLower))
                        {
                            field.Operator = "within";
                            string first = field.Values.cV(0);
                            string second = field.Values.cV(1);
                            hq firstDate = hq.C(first, false, true).g();
                            hq secondDate = hq.C(second, false, true).g();
                            if (hy.dd(firstDate.Vg(), secondDate.Vg()) > 0)
                            {
                                field.Values.Q(0, second);
                                field.Values.Q(1, first);
                            }
                        }
                        else
                        {
                            supported = false;
                        }
                    }
                }
                // Only supported fields that are new are stored. A rejected merge leaves the
                // existing entry in target.
                if (supported && !target.ContainsKey(name.ToLower()))
                {
                    target.Add(name.ToLower(), field);
                }
            }
            else if (validating)
            {
                throw new eS("500", "Invalid query.");
            }
        }
        /// <summary>
        /// Builds a column-kind CriteriaValue. TableName is the statement's resolved name for the
        /// column's qualifier, falling back to the qualifier as written, and it stays "" for an
        /// unqualified column. b is the resolved column name when the statement can resolve one,
        /// otherwise the name as written.
        /// </summary>
        private CriteriaValue ResolveColumn(SqlStatement statement, SqlGeneralColumn column)
        {
            CriteriaValue value = new CriteriaValue();
            value.ahh = gh.J.Column;
            if (column.GetTable() != null)
            {
                value.TableName = statement.GetResolvedTableName(column.GetTableName());
                if (hy.ua(value.TableName))
                {
                    value.TableName = column.GetTableName();
                }
            }
            SqlColumn resolved = statement.GetResolvedColumn(value.TableName, column.GetColumnName());
            if (resolved != null)
            {
                value.b = resolved.GetColumnName();
            }
            else
            {
                value.b = column.GetColumnName();
            }
            return value;
        }
        /// <summary>
        /// Renders the collected fields into output as criteria XML. For kinds that open a search,
        /// the &lt;platformSearch:{searchName}&gt; element is opened before the first field, and
        /// TransactionAdvanced then adds the memorized flag taken from useMemorized. Basic writes
        /// its fields bare. Standard fields come first in key order, then custom fields inside one
        /// customFieldList, with every value passed through hy.Op. Multi-select and RecordRef
        /// fields without reference entries are built but not written.
        /// </summary>
        private void WriteCriteria(NgF output, SortedDictionary<string, SearchField> fields, SortedDictionary<string, SearchField> customFields, SearchKind kind, string searchName)
        {
            string memorized = "        <platformCommon:memorized>\r\n          <platformCore:searchValue>" + (useMemorized ? "true" : "false") + "</platformCore:searchValue>\r\n        </platformCommon:memorized>\r\n";
            bool opensSearch = kind == SearchKind.Advanced || kind == SearchKind.TransactionAdvanced || kind == SearchKind.ItemAdvanced || kind == SearchKind.Search;
            foreach (KeyValuePair<string, SearchField> entry in fields)
            {
                SearchField field = entry.Value;
                string type = field.Type;
                NgF block = new NgF();
                bool include = true;
                if (output.j() == 0 && opensSearch)
                {
                    output.VH(string.Format("      <platformSearch:{0}>\r\n", searchName));
                    if (kind == SearchKind.TransactionAdvanced)
                    {
                        output.VH(memorized);
                    }
                }
                // Boolean fields have no operator attribute. RecordRef fields get no opening
                // element here; the value loop writes one per entry.
                if (NgU.M(type, "SearchBooleanField"))
                {
                    block.VH(string.Format("        <platformCommon:{0}>\r\n", field.Name));
                }
                else if (!NgU.M(type, "RecordRef"))
                {
                    block.VH(string.Format("        <platformCommon:{0} platformCommon:operator=\"{1}\">\r\n", field.Name, field.Operator));
                }
                if (NgU.M(type, "SearchBooleanField") || NgU.M(type, "SearchStringField") || NgU.M(type, "SearchEnumMultiSelectField"))
                {
                    for (int k = 0; k < field.Values.X(); k++)
                    {
                        block.VH(string.Format("          <platformCore:searchValue>{0}</platformCore:searchValue>\r\n", hy.Op(field.Values.cV(k))));
                    }
                }
                else if (NgU.M(type, "SearchMultiSelectField"))
                {
                    // Reference lists are zipped by index: entry k takes the k-th internal id,
                    // external id, type and name where they exist. Two internal ids and one name
                    // give two searchValue elements, and only the first carries the name.
                    int count = Math.Max(Math.Max(Math.Max(field.ExternalIds.X(), field.InternalIds.X()), field.TypeIds.X()), field.Names.X());
                    if (count <= 0)
                    {
                        include = false;
                    }
                    for (int k = 0; k < count; k++)
                    {
                        string internalId = field.InternalIds.X() > k ? "platformCore:internalId=\"" + hy.Op(field.InternalIds.cV(k)) + "\" " : "";
                        string externalId = field.ExternalIds.X() > k ? "platformCore:externalId=\"" + hy.Op(field.ExternalIds.cV(k)) + "\" " : "";
                        string typeId = field.TypeIds.X() > k ? "platformCore:type=\"platformCoreTyp:" + hy.Op(field.TypeIds.cV(k)) + "\" " : "";
                        string recordName = field.Names.X() > k ? "<platformCore:name>" + hy.Op(field.Names.cV(k)) + "</platformCore:name>" : "";
                        block.VH(string.Format("            <platformCore:searchValue {0}{1}{2}>{3}</platformCore:searchValue>\r\n", internalId, externalId, typeId, recordName));
                    }
                }
                else if (NgU.M(type, "RecordRef"))
                {
                    int count = Math.Max(Math.Max(Math.Max(field.ExternalIds.X(), field.InternalIds.X()), field.TypeIds.X()), field.Names.X());
                    if (count <= 0)
                    {
                        include = false;
                    }
                    for (int k = 0; k < count; k++)
                    {
                        string internalId = field.InternalIds.X() > k ? "platformCore:internalId=\"" + hy.Op(field.InternalIds.cV(k)) + "\" " : "";
                        string externalId = field.ExternalIds.X() > k ? "platformCore:externalId=\"" + hy.Op(field.ExternalIds.cV(k)) + "\" " : "";
                        string typeId = field.TypeIds.X() > k ? "platformCore:type=\"platformCoreTyp:" + hy.Op(field.TypeIds.cV(k)) + "\" " : "";
                        string recordName = field.Names.X() > k ? "<platformCore:name>" + hy.Op(field.Names.cV(k)) + "</platformCore:name>" : "";
                        block.VH(string.Format("        <platformCommon:{0} {1}{2}{3}>{4}", field.Name, internalId, externalId, typeId, recordName));
                    }
                }
                else
                {
                    // Scalars write at most two values, the second under the tag searchValue2,
                    // e.g. between 10 and 100. More than two throw he while validating.
                    if (validating && field.Values.X() > 2)
                    {
                        throw new he("There cannot be more than two values specified for " + field.Name);
                    }
                    for (int k = 0; k < field.Values.X(); k++)
                    {
                        string value = field.Values.cV(k);
                        // empty and notEmpty need no value, so an empty or "NULL" value is not
                        // written for them.
                        if ((hy.ua(value) || value.Equals("NULL")) && (field.Operator.Equals("empty") || field.Operator.Equals("notEmpty")))
                        {
                            continue;
                        }
                        bool predefined = false;
                        if (NgU.M(type, "SearchDateField"))
                        {
                            // FormatDate calls s(1) for onOrBefore and s(-1) for onOrAfter, and
                            // AdjustDateOperator rewrites those operators in the block to before
                            // and after, so the two steps must stay paired. Predefined date names
                            // come back with the 7-character prefix "predef=", which is removed
                            // before they are written as predefinedSearchValue.
                            value = FormatDate(value, field.Operator, convertDateTimeToGmt);
                            AdjustDateOperator(block, field);
                            if (value.StartsWith("predef="))
                            {
                                value = NgU.E(value, 7);
                                predefined = true;
                            }
                        }
                        string tag = predefined ? "predefinedSearchValue" : "searchValue";
                        block.VH(string.Format("          <platformCore:" + tag + "{0}>{1}</platformCore:" + tag + "{0}>\r\n", k > 0 ? (k + 1).ToString() : "", hy.Op(value)));
                    }
                }
                block.VH(string.Format("        </platformCommon:{0}>\r\n", field.Name));
                if (include)
                {
                    output.VH(block);
                }
            }
            // customCount counts the custom fields processed, including those not written, and it
            // controls the single opening and closing of customFieldList.
            int customCount = 0;
            foreach (KeyValuePair<string, SearchField> entry in customFields)
            {
                SearchField field = entry.Value;
                NgF block = new NgF();
                bool include = true;
                if (output.j() == 0 && opensSearch)
                {
                    output.VH(string.Format("      <platformSearch:{0}>\r\n", searchName));
                    if (kind == SearchKind.TransactionAdvanced)
                    {
                        output.VH(memorized);
                    }
                }
                string type = field.Type;
                if (customCount == 0)
                {
                    block.VH("        <platformCommon:customFieldList>\r\n");
                }
                if (NgU.M(type, "SearchBooleanCustomField"))
                {
                    block.VH(string.Format("          <platformCore:customField platformCore:internalId=\"{0}\" xsi:type=\"platformCore:{1}\">\r\n", field.Name, field.Type));
                }
                else
                {
                    block.VH(string.Format("          <platformCore:customField platformCore:internalId=\"{0}\" xsi:type=\"platformCore:{1}\" platformCommon:operator=\"{2}\">\r\n", field.Name, field.Type, field.Operator));
                }
                if (NgU.M(type, "SearchBooleanCustomField") || NgU.M(type, "SearchStringCustomField") || NgU.M(type, "SearchEnumMultiSelectCustomField"))
                {
                    for (int k = 0; k < field.Values.X(); k++)
                    {
                        block.VH(string.Format("            <platformCore:searchValue>{0}</platformCore:searchValue>\r\n", hy.Op(field.Values.cV(k))));
                    }
                }
                else if (NgU.M(type, "SearchMultiSelectCustomField"))
                {
                    int count = Math.Max(Math.Max(Math.Max(field.ExternalIds.X(), field.InternalIds.X()), field.TypeIds.X()), field.Names.X());
                    if (count <= 0)
                    {
                        include = false;
                    }
                    for (int k = 0; k < count; k++)
                    {
                        string internalId = field.InternalIds.X() > k ? "platformCore:internalId=\"" + hy.Op(field.InternalIds.cV(k)) + "\" " : "";
                        string externalId = field.ExternalIds.X() > k ? "platformCore:externalId=\"" + hy.Op(field.ExternalIds.cV(k)) + "\" " : "";
                        // Custom multi-selects write a typeId attribute, while standard ones write
                        // type="platformCoreTyp:...".
                        string typeId = field.TypeIds.X() > k ? "platformCore:typeId=\"" + hy.Op(field.TypeIds.cV(k)) + "\" " : "";
                        string recordName = field.Names.X() > k ? "<platformCore:name>" + hy.Op(field.Names.cV(k)) + "</platformCore:name>" : "";
                        block.VH(string.Format("            <platformCore:searchValue {0}{1}{2}>{3}</platformCore:searchValue>\r\n", internalId, externalId, typeId, recordName));
                    }
                }
                else
                {
                    if (validating && field.Values.X() > 2)
                    {
                        throw new he("There cannot be more than two values specified for " + field.Name);
                    }
                    for (int k = 0; k < field.Values.X(); k++)
                    {
                        string value = field.Values.cV(k);
                        if ((hy.ua(value) || value.Equals("NULL")) && (field.Operator.Equals("empty") || field.Operator.Equals("notEmpty")))
                        {
                            continue;
                        }
                        bool predefined = false;
                        if (NgU.M(type, "SearchDateCustomField"))
                        {
                            value = FormatDate(value, field.Operator, convertDateTimeToGmt);
                            AdjustDateOperator(block, field);
                            if (value.StartsWith("predef="))
                            {
                                value = NgU.E(value, 7);
                                predefined = true;
                            }
                        }
                        string tag = predefined ? "predefinedSearchValue" : "searchValue";
                        block.VH(string.Format("            <platformCore:" + tag + "{0}>{1}</platformCore:" + tag + "{0}>\r\n", k > 0 ? (k + 1).ToString() : "", hy.Op(value)));
                    }
                }
                block.VH("          </platformCore:customField>\r\n");
                customCount++;
                if (include)
                {
                    output.VH(block);
                }
            }
            // A TransactionAdvanced search always gets its element and memorized flag, even when
            // no field was written.
            if (output.j() == 0 && kind == SearchKind.TransactionAdvanced)
            {
                output.VH(string.Format("      <platformSearch:{0}>\r\n", searchName));
                output.VH(memorized);
            }
            if (customCount > 0)
            {
                output.VH("        </platformCommon:customFieldList>\r\n");
            }
            // Basic criteria never opened an element, so none is closed. Every other kind that
            // wrote anything gets its closing tag.
            if (output.j() != 0 && kind != SearchKind.Basic)
            {
                output.VH(string.Format("      </platformSearch:{0}>\r\n", searchName));
            }
        }
        /// <summary>
        /// Files each comparison under the lowercased alias of the single table it refers to. It
        /// recurses into both sides of every SqlCondition without looking at its operator, and it
        /// does not enter NOT nodes. A comparison is dropped when a column has no qualifier (hy.ua
        /// true), the qualifier does not resolve, both sides are values, or both sides are columns.
        /// </summary>
        private void GroupCriteriaByTable(SqlStatement statement, SortedDictionary<string, LX<SqlCriteria>> byTable, SqlExpression expression)
        {
            if (expression is SqlCondition)
            {
                GroupCriteriaByTable(statement, byTable, ((SqlCondition)expression).GetLeft());
                GroupCriteriaByTable(statement, byTable, ((SqlCondition)expression).GetRight());
            }
            else if (expression is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expression;
                bool valid = true;
                if (!(criteria.GetLeft() is SqlGeneralColumn || criteria.GetLeft() is SqlValueExpression))
                {
                    valid = false;
                }
                else if (!(criteria.GetRight() is SqlGeneralColumn || criteria.GetRight() is SqlValueExpression || criteria.GetRight() is SqlExpressionList))
                {
                    valid = false;
                }
                else if (criteria.GetLeft() is SqlValueExpression && criteria.GetRight() is SqlValueExpression)
                {
                    valid = false;
                }
                string leftAlias = "";
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    SqlGeneralColumn column = (SqlGeneralColumn)criteria.GetLeft();
                    if (hy.ua(column.GetTableName()))
                    {
                        valid = false;
                    }
                    else
                    {
                        SqlTable table = statement.GetResolvedTable(column.GetTableName());
                        if (table == null)
                        {
                            valid = false;
                        }
                        else
                        {
                            leftAlias = table.GetAlias();
                        }
                    }
                }
                string rightAlias = "";
                if (criteria.GetRight() is SqlGeneralColumn)
                {
                    SqlGeneralColumn column = (SqlGeneralColumn)criteria.GetRight();
                    if (hy.ua(column.GetTableName()))
                    {
                        valid = false;
                    }
                    else
                    {
                        SqlTable table = statement.GetResolvedTable(column.GetTableName());
                        if (table == null)
                        {
                            valid = false;
                        }
                        else
                        {
                            rightAlias = table.GetAlias();
                        }
                    }
                }
                // c.Name = 'x' and 'x' = c.Name are both filed under "c". a.Id = b.Id leaves alias
                // "" and is filed nowhere, and a.Id = a.Code is marked invalid.
                string alias = "";
                if (!leftAlias.Equals("") && !rightAlias.Equals(""))
                {
                    if (NgU.M(leftAlias, rightAlias))
                    {
                        valid = false;
                    }
                }
                else if (leftAlias.Equals("") && !rightAlias.Equals(""))
                {
                    alias = rightAlias;
                }
                else if (!leftAlias.Equals("") && rightAlias.Equals(""))
                {
                    alias = leftAlias;
                }
                if (!alias.Equals("") && valid)
                {
                    if (!byTable.ContainsKey(alias.ToLower()))
                    {
                        byTable.Add(alias.ToLower(), new LX<SqlCriteria>());
                    }
                    byTable[alias.ToLower()].Add(criteria);
                }
            }
        }
        /// <summary>
        /// Used for GetAll tables. It accepts, under AND only, comparisons of a column passing
        /// hy.xd against "internalid" with a value, in either order, or with an IN list, and
        /// collects the values into one "internalid" field. Other shapes are skipped silently.
        /// Other columns, OR, and other expression types throw while validating. The field's Type
        /// stays "", so AddInternalId adds each value without splitting.
        /// </summary>
        private void AddInternalIdCriteria(SqlStatement statement, SqlExpression expression, SortedDictionary<string, SearchField> fields, SqlCollection<SqlColumn> columns)
        {
            if (expression is SqlCondition)
            {
                SqlCondition condition = (SqlCondition)expression;
                if (condition.GetLogicOp() == SqlLogicalOperator.And)
                {
                    if (condition.GetLeft() != null)
                    {
                        AddInternalIdCriteria(statement, condition.GetLeft(), fields, columns);
                    }
                    if (condition.GetRight() != null)
                    {
                        AddInternalIdCriteria(statement, condition.GetRight(), fields, columns);
                    }
                }
                else if (validating)
                {
                    throw new eS("500", "Invalid Query. The OR condition is not available.");
                }
            }
            else if (expression is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expression;
                bool valid = false;
                if (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression)
                {
                    valid = true;
                }
                else if (criteria.GetRight() is SqlGeneralColumn && criteria.GetLeft() is SqlValueExpression)
                {
                    valid = true;
                }
                else if (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlExpressionList && criteria.GetOperator() == ComparisonType.IN)
                {
                    valid = true;
                }
                if (!valid)
                {
                    return;
                }
                CriteriaValue left = new CriteriaValue();
                CriteriaValue right = new CriteriaValue();
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    left = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetLeft());
                }
                else if (criteria.GetLeft() is SqlValueExpression)
                {
                    left = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetLeft(), new CriteriaValue());
                }
                if (criteria.GetRight() is SqlGeneralColumn)
                {
                    right = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetRight());
                }
                else if (criteria.GetRight() is SqlValueExpression)
                {
                    right = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetRight(), new CriteriaValue());
                }
                else if (criteria.GetOperator() == ComparisonType.IN && criteria.GetRight() is SqlExpressionList)
                {
                    right = (CriteriaValue)gh.Y((SqlExpressionList)criteria.GetRight(), new CriteriaValue());
                }
                if (left.ahh == gh.J.Column && !hy.xd(left.b, "internalid"))
                {
                    valid = false;
                }
                if (right.ahh == gh.J.Column && !hy.xd(right.b, "internalid"))
                {
                    valid = false;
                }
                if (!valid)
                {
                    if (validating)
                    {
                        throw new eS("500", "Invalid query.");
                    }
                    return;
                }
                SearchField field = null;
                if (fields.ContainsKey("internalid"))
                {
                    field = fields["internalid"];
                }
                else
                {
                    field = new SearchField();
                    fields.Add("internalid", field);
                }
                if (left.ahh == gh.J.Value)
                {
                    field.AddInternalId(left.b);
                }
                else if (right.ahh == gh.J.Value)
                {
                    field.AddInternalId(right.b);
                }
                else if (right.ahh == gh.J.List)
                {
                    for (int k = 0; k < right.e.X(); k++)
                    {
                        field.InternalIds.Add(right.e.cV(k));
                    }
                }
            }
            else if (validating)
            {
                throw new eS("500", "Invalid query");
            }
        }
        /// <summary>
        /// Maps a SQL comparison to the search operator name for a field type and returns "" when
        /// there is none. Negation first swaps EQUAL with NOT_EQUAL and IS with IS_NOT.
        /// Inequalities keep their direction and take the not-prefixed name, e.g. NOT (Amount &gt;
        /// 5) gives notGreaterThan. Boolean types always return the marker "boolean".
        /// </summary>
        private static string GetOperator(string type, ComparisonType op, string value, string name, bool negated)
        {
            string result = "";
            if (negated)
            {
                if (op == ComparisonType.EQUAL)
                {
                    op = ComparisonType.NOT_EQUAL;
                }
                else if (op == ComparisonType.NOT_EQUAL)
                {
                    op = ComparisonType.EQUAL;
                }
                else if (op == ComparisonType.IS)
                {
                    op = ComparisonType.IS_NOT;
                }
                else if (op == ComparisonType.IS_NOT)
                {
                    op = ComparisonType.IS;
                }
            }
            if (NgU.M(type, "SearchStringField") || NgU.M(type, "SearchStringCustomField"))
            {
                bool noValue = value == null || value.Equals("");
                if (op == ComparisonType.LIKE || op == ComparisonType.CONTAINS)
                {
                    // A pattern counts as startsWith only when it ends in % and does not begin
                    // with one. "abc%" gives startsWith, while "%abc" and "abc" give contains.
                    bool startsWith = value.LastIndexOf('%') == value.Length - 1 && value.IndexOf('%') != 0;
                    if (!negated)
                    {
                        result = startsWith ? "startsWith" : "contains";
                    }
                    else
                    {
                        result = startsWith ? "doesNotStartWith" : "doesNotContain";
                    }
                }
                else if ((op == ComparisonType.IS || op == ComparisonType.EQUAL) && noValue)
                {
                    result = "empty";
                }
                else if (op == ComparisonType.IS || op == ComparisonType.EQUAL)
                {
                    result = "is";
                }
                else if ((op == ComparisonType.IS_NOT || op == ComparisonType.NOT_EQUAL) && noValue)
                {
                    result = "notEmpty";
                }
                else if (op == ComparisonType.IS_NOT || op == ComparisonType.NOT_EQUAL)
                {
                    result = "isNot";
                }
            }
            else if (NgU.M(type, "SearchLongField") || NgU.M(type, "SearchTextNumberField") || NgU.M(type, "SearchDoubleField") || NgU.M(type, "SearchLongCustomField") || NgU.M(type, "SearchDoubleCustomField"))
            {
                // Numeric types treat a value that hy.ua accepts as an emptiness test, but
                // IsValidValue has already rejected such values before this is reached.
                if ((op == ComparisonType.IS || op == ComparisonType.EQUAL) && hy.ua(value))
                {
                    result = "empty";
                }
                else if ((op == ComparisonType.IS_NOT || op == ComparisonType.NOT_EQUAL) && hy.ua(value))
                {
                    result = "notEmpty";
                }
                else if (op == ComparisonType.EQUAL)
                {
                    result = "equalTo";
                }
                else if (op == ComparisonType.NOT_EQUAL)
                {
                    result = "notEqualTo";
                }
                else if (op == ComparisonType.BIGGER)
                {
                    result = negated ? "notGreaterThan" : "greaterThan";
                }
                else if (op == ComparisonType.BIGGER_EQUAL)
                {
                    result = negated ? "notGreaterThanOrEqualTo" : "greaterThanOrEqualTo";
                }
                else if (op == ComparisonType.SMALLER)
                {
                    result = negated ? "notLessThan" : "lessThan";
                }
                else if (op == ComparisonType.SMALLER_EQUAL)
                {
                    result = negated ? "notLessThanOrEqualTo" : "lessThanOrEqualTo";
                }
            }
            else if (type.Equals("SearchDateField") || type.Equals("SearchDateCustomField"))
            {
                // Dates map emptiness only for IS and IS NOT. EQUAL and NOT_EQUAL give on and
                // notOn whatever the value.
                if (op == ComparisonType.IS && hy.ua(value))
                {
                    result = "empty";
                }
                else if (op == ComparisonType.IS_NOT && hy.ua(value))
                {
                    result = "notEmpty";
                }
                else if (op == ComparisonType.BIGGER)
                {
                    result = negated ? "notAfter" : "after";
                }
                else if (op == ComparisonType.BIGGER_EQUAL)
                {
                    result = negated ? "notOnOrAfter" : "onOrAfter";
                }
                else if (op == ComparisonType.SMALLER)
                {
                    result = negated ? "notBefore" : "before";
                }
                else if (op == ComparisonType.SMALLER_EQUAL)
                {
                    result = negated ? "notOnOrBefore" : "onOrBefore";
                }
                else if (op == ComparisonType.EQUAL)
                {
                    result = "on";
                }
                else if (op == ComparisonType.NOT_EQUAL)
                {
                    result = "notOn";
                }
            }
            else if (type.Equals("SearchEnumMultiSelectField") || type.Equals("SearchMultiSelectField") || type.Equals("SearchMultiSelectCustomField") || type.Equals("SearchEnumMultiSelectCustomField"))
            {
                // Multi-selects only know membership: = and IN give anyOf, while <> and NOT IN
                // give noneOf. A negated = arrives here already turned into NOT_EQUAL.
                if (op == ComparisonType.EQUAL || op == ComparisonType.IN)
                {
                    result = "anyOf";
                }
                else if (op == ComparisonType.NOT_EQUAL || op == ComparisonType.NOT_IN)
                {
                    result = "noneOf";
                }
            }
            else if (type.Equals("SearchBooleanField") || type.Equals("SearchBooleanCustomField"))
            {
                result = "boolean";
            }
            return result;
        }
        /// <summary>
        /// With SELECT * alone, selectAll is set and every schema column whose name ends in
        /// _internalid is requested as &lt;platformCore:{internalcolumnname}&gt;true&lt;/...&gt;.
        /// Otherwise, after formulas are flattened, each selected name containing an underscore is
        /// requested the same way, and other names only register aliases. The result replaces
        /// columnsXml and may be "".
        /// </summary>
        private void BuildRecordColumns(SqlQueryStatement statement)
        {
            NgF columns = new NgF();
            Bm schema = tableSchemas.E(statement.GetTable().GetAlias().ToLower());
            if (statement.GetColumns().Size() == 1 && statement.GetColumns().Get(0) is SqlWildcardColumn)
            {
                selectAll = true;
                for (int k = 0; k < schema.u(); k++)
                {
                    ColumnInfo info = schema.M(k);
                    if (info.GetColumnName().ToLower().EndsWith("_internalid"))
                    {
                        columns.VH(string.Format("        <platformCore:{0}>true</platformCore:{0}>\r\n", info.GetExtraInfo("other:internalcolumnname")));
                    }
                }
            }
            else
            {
                LX<string> names = new LX<string>();
                foreach (SqlColumn column in statement.GetColumns())
                {
                    if (column is SqlFormulaColumn)
                    {
                        AddFormulaColumns(names, (SqlFormulaColumn)column, statement.GetTable());
                    }
                    else if (!(column is SqlWildcardColumn) && column is SqlGeneralColumn)
                    {
                        names.Add(column.GetColumnName());
                        AddAlias(statement.GetTable().GetAlias() + "." + column.GetColumnName().ToLower(), column.GetAlias());
                    }
                }
                for (int k = 0; k < names.X(); k++)
                {
                    string name = names.cV(k);
                    if (name.IndexOf('_') > -1)
                    {
                        ColumnInfo info = gh.u(name, schema);
                        columns.VH(string.Format("        <platformCore:{0}>true</platformCore:{0}>\r\n", info.GetExtraInfo("other:internalcolumnname")));
                    }
                }
            }
            columnsXml = columns.ToString();
        }
        /// <summary>
        /// Emits one &lt;platformCore:{name}&gt; element for each field that has values, holding a
        /// recordRef per internal id, in sorted name order. Names and ids pass through hy.Op.
        /// </summary>
        private string BuildRecordRefCriteria(SqlQueryStatement statement)
        {
            NgF criteria = new NgF();
            SortedDictionary<string, SearchField> fields = new SortedDictionary<string, SearchField>();
            if (statement.GetCriteria() != null)
            {
                CollectRecordRefCriteria(statement, statement.GetCriteria(), fields);
            }
            foreach (KeyValuePair<string, SearchField> entry in fields)
            {
                string name = entry.Key;
                SearchField field = entry.Value;
                if (field.Values.X() > 0)
                {
                    criteria.VH(string.Format("        <platformCore:{0}>\r\n", hy.Op(name)));
                }
                for (int k = 0; k < field.Values.X(); k++)
                {
                    criteria.VH(string.Format("          <platformCore:recordRef internalId=\"{0}\"/>\r\n", hy.Op(field.Values.cV(k))));
                }
                if (field.Values.X() > 0)
                {
                    criteria.VH(string.Format("        </platformCore:{0}>\r\n", hy.Op(name)));
                }
            }
            return criteria.ToString();
        }
        /// <summary>
        /// Walks both sides of every condition whatever its operator and passes on comparisons
        /// whose column ends in _internalid, e.g. Customer_InternalId = 12 or Customer_InternalId
        /// IN (1, 2). Comparisons of any other shape or column are skipped silently.
        /// </summary>
        private void CollectRecordRefCriteria(SqlStatement statement, SqlExpression expression, SortedDictionary<string, SearchField> fields)
        {
            if (expression is SqlCondition)
            {
                SqlCondition condition = (SqlCondition)expression;
                if (condition.GetLeft() != null)
                {
                    CollectRecordRefCriteria(statement, condition.GetLeft(), fields);
                }
                if (condition.GetRight() != null)
                {
                    CollectRecordRefCriteria(statement, condition.GetRight(), fields);
                }
            }
            else if (expression is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expression;
                bool valid = false;
                if (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression)
                {
                    valid = true;
                }
                else if (criteria.GetRight() is SqlGeneralColumn && criteria.GetLeft() is SqlValueExpression)
                {
                    valid = true;
                }
                else if (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlExpressionList && criteria.GetOperator() == ComparisonType.IN)
                {
                    valid = true;
                }
                if (!valid)
                {
                    return;
                }
                CriteriaValue left = new CriteriaValue();
                CriteriaValue right = new CriteriaValue();
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    left = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetLeft());
                }
                else if (criteria.GetLeft() is SqlValueExpression)
                {
                    left = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetLeft(), new CriteriaValue());
                }
                if (criteria.GetRight() is SqlGeneralColumn)
                {
                    right = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetRight());
                }
                else if (criteria.GetRight() is SqlValueExpression)
                {
                    right = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetRight(), new CriteriaValue());
                }
                else if (criteria.GetRight() is SqlExpressionList)
                {
                    right = (CriteriaValue)gh.Y((SqlExpressionList)criteria.GetRight(), new CriteriaValue());
                }
                if (left.ahh == gh.J.Column && !left.b.ToLower().EndsWith("_internalid"))
                {
                    valid = false;
                }
                if (right.ahh == gh.J.Column && !right.b.ToLower().EndsWith("_internalid"))
                {
                    valid = false;
                }
                if (!valid)
                {
                    return;
                }
                AddRecordRefValues(fields, left, right);
            }
        }
        /// <summary>
        /// The field key is the column name lowercased and cut before "_internalid", so
        /// Customer_InternalId gives "customer". Values from either side or from an IN list are
        /// appended in order, and duplicates are kept.
        /// </summary>
        private static void AddRecordRefValues(SortedDictionary<string, SearchField> fields, Bk left, Bk right)
        {
            string name = "";
            if (left.ahh == gh.J.Column)
            {
                name = left.b;
            }
            else if (right.ahh == gh.J.Column)
            {
                name = right.b;
            }
            name = name.ToLower();
            name = NgU.k(name, 0, name.IndexOf("_internalid"));
            SearchField field = null;
            if (fields.ContainsKey(name))
            {
                field = fields[name];
            }
            else
            {
                field = new SearchField();
                fields.Add(name, field);
            }
            if (left.ahh == gh.J.Value)
            {
                field.Values.Add(left.b);
            }
            else if (right.ahh == gh.J.Value)
            {
                field.Values.Add(right.b);
            }
            else if (right.ahh == gh.J.List)
            {
                for (int k = 0; k < right.e.X(); k++)
                {
                    field.Values.Add(right.e.cV(k));
                }
            }
        }
        /// <summary>
        /// Builds period lookup criteria from _internalid comparisons, where a bare periodname
        /// counts as one. For the first value of each key it writes
        /// &lt;platformCore:{internalcolumnname} internalId="..."/&gt;, taking
        /// other:internalcolumnname from schema.E of the upper-cased key plus _INTERNALID. A
        /// periodname comparison instead ends the method with criteriaXml =
        /// "periodname:&lt;value&gt;". Otherwise, when there are any keys, one must be period or
        /// parent, or it throws.
        /// </summary>
        public void o(SqlQueryStatement statement)
        {
            NgF criteria = new NgF();
            SortedDictionary<string, SearchField> fields = new SortedDictionary<string, SearchField>();
            LX<string> names = new LX<string>();
            if (statement.GetCriteria() != null)
            {
                CollectPeriodCriteria(statement, statement.GetCriteria(), fields);
            }
            Bm schema = tableSchemas.E(statement.GetTable().GetAlias().ToLower());
            foreach (KeyValuePair<string, SearchField> entry in fields)
            {
                string name = entry.Key;
                names.Add(name);
                SearchField field = entry.Value;
                // Keys come in sorted order, so lines already built for keys that sort before
                // periodname, such as parent and period, are discarded when periodname is reached.
                if (name.Equals("periodname"))
                {
                    criteriaXml = "periodname:" + hy.Op(field.Values.cV(0));
                    return;
                }
                ColumnInfo column = schema.E(name.ToUpper() + "_INTERNALID");
                if (field.Values.X() > 0)
                {
                    criteria.VH(string.Format("        <platformCore:{0} internalId=\"{1}\" />\r\n", column.GetExtraInfo("other:internalcolumnname"), hy.Op(field.Values.cV(0))));
                }
            }
            if (names.X() > 0 && !names.Contains("period") && !names.Contains("parent"))
            {
                throw Nvo.v("500", "{0} column is required in the WHERE clause.", new object[] { "period_internalid" });
            }
            criteriaXml = criteria.ToString();
        }
        private void CollectPeriodCriteria(SqlStatement statement, SqlExpression expression, SortedDictionary<string, SearchField> fields)
        {
            if (expression is SqlCondition)
            {
                SqlCondition condition = (SqlCondition)expression;
                if (condition.GetLeft() != null)
                {
                    CollectPeriodCriteria(statement, condition.GetLeft(), fields);
                }
                if (condition.GetRight() != null)
                {
                    CollectPeriodCriteria(statement, condition.GetRight(), fields);
                }
            }
            else if (expression is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expression;
                bool valid = false;
                if (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression)
                {
                    valid = true;
                }
                else if (criteria.GetRight() is SqlGeneralColumn && criteria.GetLeft() is SqlValueExpression)
                {
                    valid = true;
                }
                else if (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlExpressionList && criteria.GetOperator() == ComparisonType.IN)
                {
                    valid = true;
                }
                if (!valid)
                {
                    return;
                }
                Bk left = new Bk();
                Bk right = new Bk();
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    left = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetLeft());
                }
                else if (criteria.GetLeft() is SqlValueExpression)
                {
                    left = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetLeft(), new CriteriaValue());
                }
                if (criteria.GetRight() is SqlGeneralColumn)
                {
                    right = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetRight());
                }
                else if (criteria.GetRight() is SqlValueExpression)
                {
                    right = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetRight(), new CriteriaValue());
                }
                // A bare periodname column is renamed so it passes the _internalid test and
                // AddRecordRefValues files it under "periodname".
                if (left.b.ToLower().Equals("periodname"))
                {
                    left.b = "periodname_internalid";
                }
                if (left.ahh == gh.J.Column && !left.b.ToLower().EndsWith("_internalid"))
                {
                    valid = false;
                }
                if (right.ahh == gh.J.Column && !right.b.ToLower().EndsWith("_internalid"))
                {
                    valid = false;
                }
                if (!valid)
                {
                    return;
                }
                AddRecordRefValues(fields, left, right);
            }
        }
        /// <summary>
        /// Looks anywhere in the condition tree for column-versus-value comparisons on lastmodified
        /// or lastmodifieddate. &lt; and &lt;= set modifiedBefore, &gt; and &gt;= set
        /// modifiedAfter, and = and other operators set nothing. A later matching comparison
        /// overwrites an earlier one. Exceptions while converting the value are rethrown wrapped in
        /// he, and a result for which hy.ua holds sets nothing.
        /// </summary>
        private void CollectModifiedDates(SqlStatement statement, SqlExpression expression)
        {
            if (expression is SqlCondition)
            {
                SqlCondition condition = (SqlCondition)expression;
                if (condition.GetLeft() != null)
                {
                    CollectModifiedDates(statement, condition.GetLeft());
                }
                if (condition.GetRight() != null)
                {
                    CollectModifiedDates(statement, condition.GetRight());
                }
            }
            else if (expression is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expression;
                bool valid = (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression)
                    || (criteria.GetRight() is SqlGeneralColumn && criteria.GetLeft() is SqlValueExpression);
                if (!valid)
                {
                    return;
                }
                CriteriaValue left = new CriteriaValue();
                CriteriaValue right = new CriteriaValue();
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    left = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetLeft());
                }
                else if (criteria.GetLeft() is SqlValueExpression)
                {
                    left = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetLeft(), new CriteriaValue());
                }
                if (criteria.GetRight() is SqlGeneralColumn)
                {
                    right = ResolveColumn(statement, (SqlGeneralColumn)criteria.GetRight());
                }
                else if (criteria.GetRight() is SqlValueExpression)
                {
                    right = (CriteriaValue)gh.l((SqlValueExpression)criteria.GetRight(), new CriteriaValue());
                }
                if (left.ahh == gh.J.Column && !left.b.ToLower().Equals("lastmodified") && !left.b.ToLower().Equals("lastmodifieddate"))
                {
                    valid = false;
                }
                if (right.ahh == gh.J.Column && !right.b.ToLower().Equals("lastmodified") && !right.b.ToLower().Equals("lastmodifieddate"))
                {
                    valid = false;
                }
                if (!valid)
                {
                    return;
                }
                string date = "";
                try
                {
                    string value = left.ahh == gh.J.Value ? left.b : right.b;
                    hq parsed = hq.C(value, false, true);
                    date = parsed.D("");
                }
                catch (Exception ex)
                {
                    throw new he(ex);
                }
                if (!hy.ua(date))
                {
                    if (criteria.GetOperator() == ComparisonType.SMALLER || criteria.GetOperator() == ComparisonType.SMALLER_EQUAL)
                    {
                        modifiedBefore = date;
                    }
                    else if (criteria.GetOperator() == ComparisonType.BIGGER || criteria.GetOperator() == ComparisonType.BIGGER_EQUAL)
                    {
                        modifiedAfter = date;
                    }
                }
            }
        }
        /// <summary>
        /// Only numeric and date types are checked: a value for which hy.ua holds fails them, and
        /// every other combination passes.
        /// </summary>
        private static bool IsValidValue(string type, string value)
        {
            bool valid = true;
            if ((NgU.M(type, "SearchLongField") || NgU.M(type, "SearchTextNumberField") || NgU.M(type, "SearchDoubleField") || NgU.M(type, "SearchLongCustomField") || NgU.M(type, "SearchDoubleCustomField")) && hy.ua(value))
            {
                valid = false;
            }
            if ((type.Equals("SearchDateField") || type.Equals("SearchDateCustomField")) && hy.ua(value))
            {
                valid = false;
            }
            return valid;
        }
        /// <summary>
        /// Loaded at most once per instance from NcU.M("SearchDate", apiVersion, schemaFlag,
        /// false). It is kept only when the result is an NwU, whose Y list is stored through Clone.
        /// </summary>
        private void LoadPredefinedDates()
        {
            if (predefinedDates == null)
            {
                NwB values = NcU.M("SearchDate", apiVersion, schemaFlag, false);
                if (values is NwU)
                {
                    predefinedDates = (NDL<string>)((NwU)values).Y.Clone();
                }
            }
        }
        /// <summary>
        /// A value whose first character passes the letter-range test is compared with the
        /// predefined names regardless of case. On a match it returns "predef=" plus that entry's
        /// own spelling. Otherwise the value goes through hq.C with toGmt as the second argument,
        /// then g(), s(1) or s(-1) for the inclusive operators, and the pattern
        /// yyyy-MM-dd'T'HH:mm:ss'Z'. A value for which hy.ua holds returns "".
        /// </summary>
        private string FormatDate(string value, string searchOperator, bool toGmt)
        {
            string result = "";
            if (!hy.ua(value))
            {
                char first = value[0];
                if ((first > 'a' && first < 'z') || (first > 'A' && first < 'Z'))
                {
                    string lower = value.ToLower();
                    for (int k = 0; k < predefinedDates.k(); k++)
                    {
                        if (lower.Equals(predefinedDates.g(k).ToLower()))
                        {
                            result = "predef=" + predefinedDates.g(k);
                            break;
                        }
                    }
                }
                if (result.Equals(""))
                {
                    hq date;
                    if (toGmt)
                    {
                        date = hq.C(value, true, true).g();
                    }
                    else
                    {
                        date = hq.C(value, false, true).g();
                    }
                    if (searchOperator.Equals("onOrBefore") || searchOperator.Equals("notOnOrBefore"))
                    {
                        date.s(1);
                    }
                    else if (searchOperator.Equals("onOrAfter") || searchOperator.Equals("notOnOrAfter"))
                    {
                        date.s(-1);
                    }
                    result = date.D("yyyy-MM-dd'T'HH:mm:ss'Z'");
                }
            }
            return result;
        }
        /// <summary>
        /// Replaces the first occurrence of an inclusive date operator in block with its exclusive
        /// form: onOrBefore becomes before, notOnOrBefore becomes notBefore, onOrAfter becomes
        /// after, notOnOrAfter becomes notAfter. Any other operator leaves the block unchanged.
        /// </summary>
        private void AdjustDateOperator(NgF block, SearchField field)
        {
            string replacement = "";
            if (field.Operator.Equals("onOrBefore"))
            {
                replacement = "before";
            }
            else if (field.Operator.Equals("notOnOrBefore"))
            {
                replacement = "notBefore";
            }
            else if (field.Operator.Equals("onOrAfter"))
            {
                replacement = "after";
            }
            else if (field.Operator.Equals("notOnOrAfter"))
            {
                replacement = "notAfter";
            }
            if (!hy.ua(replacement))
            {
                int index = block.A(field.Operator);
                block.D(index, index + field.Operator.Length);
                block.k(index, replacement);
            }
        }
        /// <summary>
        /// Falls back to defaultSearchName when hy.ua holds for the table's own other:searchname.
        /// </summary>
        private string GetSearchName(TableInfo table)
        {
            string name = table.GetExtraInfo("other:searchname");
            if (hy.ua(name))
            {
                name = defaultSearchName;
            }
            return name;
        }
        /// <summary>
        /// Turns a missing other:searchtype into "" so callers can test it with hy.ua and append it
        /// directly.
        /// </summary>
        private string GetSearchType(TableInfo table)
        {
            string type = table.GetExtraInfo("other:searchtype");
            if (type == null)
            {
                type = "";
            }
            return type;
        }
        /// <summary>
        /// The suffix tests run from most to least specific: TransactionSearchAdvanced,
        /// ItemSearchAdvanced, SearchAdvanced, Search, SearchBasic, then an exact GetAll.
        /// "CustomerSearchAdvanced" is Advanced, "CustomerSearch" is Search, "CustomerSearchBasic"
        /// is Basic, and an absent or unmatched name is None.
        /// </summary>
        private SearchKind GetSearchKind(string searchName)
        {
            SearchKind kind = SearchKind.None;
            if (!hy.ua(searchName))
            {
                if (searchName.EndsWith("TransactionSearchAdvanced"))
                {
                    kind = SearchKind.TransactionAdvanced;
                }
                else if (searchName.EndsWith("ItemSearchAdvanced"))
                {
                    kind = SearchKind.ItemAdvanced;
                }
                else if (searchName.EndsWith("SearchAdvanced"))
                {
                    kind = SearchKind.Advanced;
                }
                else if (searchName.EndsWith("Search"))
                {
                    kind = SearchKind.Search;
                }
                else if (searchName.EndsWith("SearchBasic"))
                {
                    kind = SearchKind.Basic;
                }
                else if (searchName.Equals("GetAll"))
                {
                    kind = SearchKind.GetAll;
                }
            }
            return kind;
        }
        /// <summary>
        /// For each column for which schema.r holds, sends its evaluated value to the request
        /// through Hc together with an index. A name like "Phone#2" is sent as Phone with index 1
        /// when its suffix passes hy.Fp, but the index is forced to 0 unless the column's
        /// other:islist is true. NULL values and evaluation errors are sent as "".
        /// </summary>
        private void SetValues(NhS request, SqlStatement statement)
        {
            Bm schema = tableSchemas.E(statement.GetTable().GetAlias().ToLower());
            foreach (SqlColumn column in statement.GetColumns())
            {
                string name = column.GetColumnName();
                int index = 0;
                if (name.IndexOf('#') > 0 && name.IndexOf('#') < name.Length - 1)
                {
                    string suffix = NgU.E(name, name.IndexOf('#') + 1);
                    if (hy.Fp(suffix))
                    {
                        index = hy.uL(suffix) - 1;
                        name = NgU.k(name, 0, name.IndexOf('#'));
                    }
                }
                if (schema.r(name))
                {
                    ColumnInfo info = gh.u(name, schema);
                    bool isList = hy.r(info.GetExtraInfo("other:islist"), false);
                    if (!isList)
                    {
                        index = 0;
                    }
                    string value = "";
                    try
                    {
                        SqlValue evaluated = column.EvaluateValue();
                        if (evaluated.GetValueType() != SqlValueType.NULL)
                        {
                            value = evaluated.GetValueAsString("");
                        }
                    }
                    catch (Exception)
                    {
                    }
                    request.Hc(hy.uZ(name), value, index);
                }
            }
        }
        /// <summary>
        /// Sends the column = value pairs from AND trees to the request through cF, right subtree
        /// before left, so the leftmost comparison on a column is sent last. OR subtrees and other
        /// shapes are skipped, and a NULL value is passed as null.
        /// </summary>
        private void SetCriteriaValues(NhS request, SqlExpression expression)
        {
            if (expression is SqlCondition)
            {
                SqlCondition condition = (SqlCondition)expression;
                if (condition.GetLogicOp() == SqlLogicalOperator.And)
                {
                    SetCriteriaValues(request, condition.GetRight());
                    SetCriteriaValues(request, condition.GetLeft());
                }
            }
            else if (expression is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expression;
                if ((criteria.GetRight() is SqlGeneralColumn && criteria.GetLeft() is SqlValueExpression) || (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression))
                {
                    string name = null;
                    string value = null;
                    SqlValue evaluated = null;
                    if (criteria.GetRight() is SqlGeneralColumn)
                    {
                        name = ((SqlGeneralColumn)criteria.GetRight()).GetColumnName();
                        evaluated = ((SqlValueExpression)criteria.GetLeft()).Evaluate();
                    }
                    else
                    {
                        name = ((SqlGeneralColumn)criteria.GetLeft()).GetColumnName();
                        evaluated = ((SqlValueExpression)criteria.GetRight()).Evaluate();
                    }
                    if (evaluated.GetValueType() != SqlValueType.NULL)
                    {
                        value = evaluated.GetValueAsString("");
                    }
                    request.cF(hy.uZ(name), value);
                }
            }
        }

        /// <summary>
        /// Read from the convertdatetimetogmt property; chooses the second argument of hq.C when
        /// FormatDate converts date values.
        /// </summary>
        private bool convertDateTimeToGmt = false;
        /// <summary>
        /// Written into the memorized element of TransactionAdvanced searches as true or false.
        /// </summary>
        private bool useMemorized = false;
        private bool schemaFlag = false;
        /// <summary>
        /// True only while Y runs; it switches unsupported constructs from being skipped to
        /// throwing.
        /// </summary>
        private bool validating = false;
        /// <summary>
        /// Decides how strict AppendSearchColumns is and whether the criteria join map rejects
        /// joins it cannot match.
        /// </summary>
        private bool joinQuery = false;
        private bool selectAll = false;
        /// <summary>
        /// Written by AddCriteria for an internalid equality and cleared after every condition it
        /// processes.
        /// </summary>
        private string internalIdFilter = "";
        private string countMode = "";
        /// <summary>
        /// Shared output of BuildCriteria, X, o and E(string), so whichever ran last wins.
        /// </summary>
        private string criteriaXml = "";
        private string defaultSearchName = "";
        private string modifiedAfter = "";
        private string modifiedBefore = "";
        /// <summary>
        /// Null until t runs on a query statement.
        /// </summary>
        private string[] joinColumns = null;
        private string columnsXml = "";
        /// <summary>
        /// Default passed to NcU.M unless r(DX) supplies a connection property value.
        /// </summary>
        private string apiVersion = "2016_1";
        /// <summary>
        /// Null until LoadPredefinedDates stores a list. FormatDate reads it for values that start
        /// with a letter.
        /// </summary>
        private NDL<string> predefinedDates = null;
        /// <summary>
        /// Both lookup tables are keyed by lowercased alias and filled by r(string, Bm) and
        /// b(string, TableInfo).
        /// </summary>
        private Lt<string, Bm> tableSchemas = new Lt<string, Bm>();
        private Lt<string, TableInfo> tableInfos = new Lt<string, TableInfo>();
        /// <summary>
        /// Filled by AddAlias and returned by g(); entries accumulate across statements on a reused
        /// instance.
        /// </summary>
        private Lt<string, LX<string>> columnAliases = new Lt<string, LX<string>>();

        /// <summary>
        /// Decides how criteria are rendered. The advanced kinds and Search open their own element
        /// in WriteCriteria, Basic writes its criteria bare, GetAll takes only internal ids, and
        /// None produces no criteria.
        /// </summary>
        internal enum SearchKind
        {
            None,
            Advanced,
            Search,
            Basic,
            TransactionAdvanced,
            ItemAdvanced,
            GetAll
        }

        /// <summary>
        /// Criteria for one join element. Tables mapped to the same join name share one instance
        /// and merge their fields.
        /// </summary>
        internal sealed class JoinSearch
        {
            public SortedDictionary<string, SearchField> Fields = new SortedDictionary<string, SearchField>();
            public SortedDictionary<string, SearchField> CustomFields = new SortedDictionary<string, SearchField>();
            public SearchKind Kind = SearchKind.None;
            public string SearchName = "";
        }

        /// <summary>
        /// ResolveColumn is the only code here that sets TableName. The inherited ahh, b and e are
        /// compared with gh.J values, read as text, and iterated as a list in this class.
        /// </summary>
        internal sealed class CriteriaValue : Bk
        {
            public string TableName = "";
        }

        /// <summary>
        /// One search criterion. Operator and SecondOperator hold up to two scalar comparisons
        /// together with Values, while the four reference lists hold multi-select ids and names,
        /// which WriteCriteria zips by index.
        /// </summary>
        internal sealed class SearchField
        {
            public string Name = "";
            public string Type = "";
            public string Operator = "";
            public string SecondOperator = "";
            public LX<string> Values = new LX<string>();
            public LX<string> InternalIds = new LX<string>();
            public LX<string> ExternalIds = new LX<string>();
            public LX<string> TypeIds = new LX<string>();
            public LX<string> Names = new LX<string>();

            public SearchField()
            {
            }
            /// <summary>
            /// Used for the seeded fields type, costingMethod, subType and recType, whose operator
            /// is fixed from the start.
            /// </summary>
            public SearchField(string name, string type, string searchOperator)
            {
                Name = name;
                Type = type;
                Operator = searchOperator;
            }
            public void AddInternalId(string value)
            {
                AddValues(InternalIds, value);
            }
            public void AddExternalId(string value)
            {
                AddValues(ExternalIds, value);
            }
            public void AddName(string value)
            {
                AddValues(Names, value);
            }
            public void AddTypeId(string value)
            {
                AddValues(TypeIds, value);
            }
            /// <summary>
            /// For a Type passing hy.xd against SearchMultiSelectCustomField or
            /// SearchMultiSelectField, a value for which hy.ua is false goes to Nk with separator
            /// ",", and each item of the first row that C() returns is added; otherwise nothing is
            /// added. Any other Type, including "", adds the value unchanged.
            /// </summary>
            private void AddValues(LX<string> list, string value)
            {
                if (hy.xd(Type, "SearchMultiSelectCustomField") || hy.xd(Type, "SearchMultiSelectField"))
                {
                    if (!hy.ua(value))
                    {
                        NDS rows = new Nk(value, ",", false).C();
                        if (rows.W() > 0)
                        {
                            NDS first = (NDS)rows.k(0);
                            foreach (object item in first)
                            {
                                list.Add((string)item);
                            }
                        }
                    }
                }
                else
                {
                    list.Add(value);
                }
            }
        }
    }
}
