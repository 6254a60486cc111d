/*
 * Translates a parsed SQL SELECT statement into a `<fetch>` XML query string. The public `j`
 * method writes the `<fetch>` header. `BuildEntity` then writes the root `<entity>`, whose body of
 * attributes, filter, orders and link-entities comes from `BuildEntityBody`. `BuildLinks` hands
 * the joins parented by a table to `BuildLink`, which calls `BuildEntityBody` again for the joined
 * table, so a chain of joins becomes a tree of nested `<link-entity>` elements. Per-table column
 * metadata arrives as a dictionary keyed by lowercased table name and drives attribute names,
 * aliases and value handling. The nested `iF` class indexes joins by parent table and reads join
 * columns; its mapper has to be set through `T` before its naming methods run.
 */
using System;

namespace rms220i
{
    using EvdeFen.Sql;

    /// <summary>
    /// Holds the connection, read here only for the supportenhancedsql property when a filter hits
    /// a reference column, and the name mapper used for entity and join names.
    /// </summary>
    internal class Mzt
    {
        internal Cj connection = null;
        internal MLK nameMapper = null;

        /// <summary>
        /// A null mapper is allowed for naming: `Mzt.f` then leaves names unchanged.
        /// </summary>
        public Mzt(Cj connection, MLK nameMapper)
        {
            this.connection = connection;
            this.nameMapper = nameMapper;
        }

        /// <summary>
        /// Entry point. The aggregate check runs before the opening tag is closed because
        /// `aggregate="true"` is an attribute of `&lt;fetch&gt;` itself. `mapPicklistValues` is
        /// passed down to every filter value, so picklist, status and state values go through
        /// `MLN.w` only when it is set. Example: SELECT name FROM account GROUP BY name yields a
        /// `&lt;fetch ... aggregate="true"&gt;` wrapping one `&lt;entity&gt;` for the mapped name
        /// of account.
        /// </summary>
        public string j(EvdeFen.Sql.SqlSelectStatement statement, Hzs<string, bH> metadata, EvdeFen.Sql.IFunctionResolver resolver, bool mapPicklistValues)
        {
            MCx fetch = new MCx();
            fetch.kC("<fetch version=\"1.0\" output-format=\"xml-platform\" mapping=\"logical\" distinct=\"false\"");
            if (IsAggregate(statement, resolver))
            {
                fetch.kC(" aggregate=\"true\"");
            }
            // Each top-level element is followed by the same "\r\n" break used throughout the
            // generated text.
            fetch.kC(">").kC("\r\n");
            fetch.kC(this.BuildEntity(statement, metadata, resolver, mapPicklistValues)).kC("\r\n");
            fetch.kC("</fetch>");
            return fetch.ToString();
        }

        /// <summary>
        /// Builds the root `&lt;entity&gt;` for the FROM table. The join index is built once here
        /// and shared by the whole link-entity recursion.
        /// </summary>
        private string BuildEntity(EvdeFen.Sql.SqlSelectStatement statement, Hzs<string, bH> metadata, EvdeFen.Sql.IFunctionResolver resolver, bool mapPicklistValues)
        {
            MCx entity = new MCx();
            Mzt.iF joins = new Mzt.iF(statement.GetTable(), statement.GetJoins());
            // The mapper has to be set before `BuildLinks` runs, because `iF.Y` passes table names
            // and unaliased join aliases through it.
            joins.T(nameMapper);
            // The entity name is the table's valid name lowercased and then mapped, so "Account"
            // reaches the mapper as "account".
            string entityName = f(nameMapper, statement.GetTable().GetValidName().ToLower());
            entity.kC("<entity name=\"").kC(entityName).kC("\">").kC("\r\n");
            entity.kC(this.BuildEntityBody(statement.GetTable(), joins, statement, metadata, resolver, mapPicklistValues));
            entity.kC("</entity>");
            return entity.ToString();
        }

        /// <summary>
        /// Renders the children of one entity or link-entity in a fixed order: attributes, filter,
        /// orders, then nested links. It is called for the root table and, through `BuildLink`, for
        /// each joined table reached from it, so each part below restricts itself to the columns,
        /// criteria and orders of the given table. A part is written only when `AC.OJ` is false for
        /// its text.
        /// </summary>
        private string BuildEntityBody(EvdeFen.Sql.SqlTable table, Mzt.iF joins, EvdeFen.Sql.SqlSelectStatement statement, Hzs<string, bH> metadata, EvdeFen.Sql.IFunctionResolver resolver, bool mapPicklistValues)
        {
            MCx body = new MCx();
            string attributes = BuildAttributes(statement, metadata, resolver, table);
            if (!AC.OJ(attributes))
            {
                body.kC(attributes);
            }
            // The whole statement criteria is passed for each table; conditions on columns
            // qualified with another table's alias are dropped in `AppendCondition`, so such a
            // condition ends up in its own entity's filter.
            string filter = this.BuildFilter(table, statement, metadata, mapPicklistValues);
            if (!AC.OJ(filter))
            {
                body.kC(filter).kC("\r\n");
            }
            string orders = BuildOrders(statement, table, metadata);
            if (!AC.OJ(orders))
            {
                body.kC(orders).kC("\r\n");
            }
            // Joins whose parent is this table become nested link-entities here, which is how a
            // join chain turns into nested elements.
            string links = BuildLinks(table, joins, statement, metadata, resolver, mapPicklistValues);
            if (!AC.OJ(links))
            {
                body.kC(links).kC("\r\n");
            }
            return body.ToString();
        }

        /// <summary>
        /// Builds the `&lt;attribute&gt;` elements for one table. Wildcard columns are handled
        /// first: a bare * or a * qualified with this table's alias expands to every column in the
        /// table's metadata, one `BuildWildcardAttribute` call per column index. When the select
        /// list has any wildcard, explicit columns are not rendered at all, so SELECT *, name emits
        /// only the expanded list. Without a wildcard, each selected column belonging to this table
        /// goes through `BuildColumnAttribute`, with unqualified columns counted as belonging to
        /// the FROM table.
        /// </summary>
        private string BuildAttributes(EvdeFen.Sql.SqlSelectStatement statement, Hzs<string, bH> metadata, EvdeFen.Sql.IFunctionResolver resolver, EvdeFen.Sql.SqlTable table)
        {
            // Depends only on the statement and resolver, so each entity of one query sees the
            // same value.
            bool aggregate = IsAggregate(statement, resolver);
            MCx attributes = new MCx();
            bool hasWildcard = false;
            foreach (EvdeFen.Sql.SqlColumn column in statement.GetColumns())
            {
                if (!(column is EvdeFen.Sql.SqlWildcardColumn))
                {
                    continue;
                }
                hasWildcard = true;
                EvdeFen.Sql.SqlTable columnTable = column.GetTable();
                // A qualified wildcard for another table is skipped for this table; the
                // wildcard still counts, so no explicit columns are emitted here.
                if (columnTable != null && !AC.tx(columnTable.GetAlias(), table.GetAlias()))
                {
                    continue;
                }
                // Metadata is looked up by the lowercased valid name, the same key form
                // `GetTableInfo` uses.
                bH tableInfo = metadata.H(table.GetValidName().ToLower());
                for (int i = 0; i < tableInfo.U(); i++)
                {
                    string attribute = BuildWildcardAttribute(statement, table, column, tableInfo.c(i), tableInfo, aggregate);
                    if (!AC.OJ(attribute))
                    {
                        if (attributes.c() > 0)
                        {
                            attributes.kC("\r\n").kC(attribute);
                        }
                        else
                        {
                            attributes.kC(attribute);
                        }
                    }
                }
            }
            if (!hasWildcard)
            {
                // Shared across all columns of this table, so a lookup, customer or owner source
                // column is written only once even if several selected columns map to it.
                Hzs<string, string> addedLookups = new Hzs<string, string>();
                foreach (EvdeFen.Sql.SqlColumn column in statement.GetColumns())
                {
                    EvdeFen.Sql.SqlTable columnTable = column.GetTable();
                    if (columnTable != null)
                    {
                        // Qualified columns are matched through the statement's resolved table, so
                        // an alias such as a in "FROM account a" is compared by the table's valid
                        // name rather than by the alias text.
                        columnTable = statement.GetResolvedTable(columnTable.GetName());
                        if (!AC.tx(columnTable.GetValidName(), table.GetValidName()))
                        {
                            continue;
                        }
                    }
                    else if (!AC.tx(statement.GetTable().GetValidName(), table.GetValidName()))
                    {
                        // An unqualified column belongs to the FROM table, so it is skipped while
                        // rendering a joined table.
                        continue;
                    }
                    string attribute = BuildColumnAttribute(statement, column, table, resolver, metadata, aggregate, addedLookups);
                    if (!AC.OJ(attribute))
                    {
                        attributes.kC(attribute).kC("\r\n");
                    }
                }
            }
            return attributes.ToString();
        }

        /// <summary>
        /// Writes one extra `&lt;attribute&gt;` for each key that `AC.tz` yields from the column's
        /// ExtraCombineKey metadata with the "," separator, each preceded by a line break. The
        /// alias tells the keys apart. Without joins it is ExtraCombineKey_ plus the key. On a join
        /// query the pattern {0}.ExtraCombineKey_{1} gets the owner table name, taken from the
        /// column's own table or, for an unqualified column, from the table being rendered.
        /// Example: keys k1 and k2 on a join query over table t give aliases t.ExtraCombineKey_k1
        /// and t.ExtraCombineKey_k2.
        /// </summary>
        private string BuildCombineKeyAttributes(EvdeFen.Sql.SqlSelectStatement statement, EvdeFen.Sql.SqlColumn column, EvdeFen.Sql.SqlTable table, string columnName, bH tableInfo)
        {
            MCx result = new MCx();
            string[] keys = AC.tz(tableInfo.sI(columnName, "ExtraCombineKey"), ",");
            foreach (string key in keys)
            {
                if (!statement.IsJoinQuery())
                {
                    if (!AC.OJ(key))
                    {
                        string alias = "ExtraCombineKey_" + key;
                        result.kC("\r\n").kC("<attribute name=\"").kC(key).kC("\" alias=\"").kC(alias).kC("\"/>");
                    }
                }
                else
                {
                    EvdeFen.Sql.SqlTable owner = column.GetTable() == null ? table : column.GetTable();
                    string alias = AC.kL("{0}.ExtraCombineKey_{1}", new string[] { owner.GetName(), key });
                    result.kC("\r\n").kC("<attribute name=\"").kC(key).kC("\" alias=\"").kC(alias).kC("\"/>");
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Renders one metadata column for a wildcard. Nothing is written unless the column has
        /// both a sourceColumnName and a DataSourceDataType entry. A MappingAttribute that `AC.hM`
        /// turns into more than one name with ";" becomes one `&lt;attribute&gt;` per mapped name.
        /// Otherwise a single attribute uses the source name, or the alternate name when the IHN.m
        /// entry is set. Combine-key attributes and an extra objecttypecode attribute for objectid
        /// columns follow.
        /// </summary>
        private string BuildWildcardAttribute(EvdeFen.Sql.SqlSelectStatement statement, EvdeFen.Sql.SqlTable table, EvdeFen.Sql.SqlColumn column, EvdeFen.Sql.ColumnInfo columnInfo, bH tableInfo, bool aggregate)
        {
            string columnName = columnInfo.GetColumnName();
            MCx result = new MCx();
            string sourceName = tableInfo.sI(columnName, "sourceColumnName");
            string internalName = tableInfo.sI(columnName, "internalcolumnname");
            string dataType = tableInfo.sI(columnName, "DataSourceDataType");
            if (sourceName != null && dataType != null)
            {
                string referenceName = tableInfo.sI(columnName, "referenceName");
                string[] mappedAttributes = null;
                string mapping = columnInfo.GetExtraInfo("MappingAttribute");
                if (!AC.OJ(mapping))
                {
                    mappedAttributes = AC.hM(mapping, true, ";");
                }
                if (mappedAttributes == null || mappedAttributes.Length == 1)
                {
                    string attributeName = sourceName;
                    bool useAlternateName = false;
                    // When the IHN.m entry checks true through `AC.tt`, the attribute name comes
                    // from the IHN.O entry and the alias becomes the lowercased column name with
                    // IHN.m appended.
                    if (AC.tt(tableInfo.sI(columnName, IHN.m), false))
                    {
                        useAlternateName = true;
                        attributeName = tableInfo.sI(columnName, IHN.O);
                    }
                    if (!AC.OJ(referenceName))
                    {
                        // A reference column is kept under * only when its referenceName is id or
                        // ids. Returning here, before anything is written, means a skipped
                        // reference column contributes neither combine keys nor objecttypecode.
                        if (!AC.tx(referenceName, "id") && !AC.tx(referenceName, "ids"))
                        {
                            return "";
                        }
                        result.kC("<attribute name=\"").kC(attributeName).kC("\"");
                    }
                    else
                    {
                        result.kC("<attribute name=\"").kC(attributeName).kC("\"");
                    }
                    if (useAlternateName)
                    {
                        string alias = columnName.ToLower() + IHN.m;
                        result.kC(" alias=\"").kC(alias.ToLower()).kC("\"");
                    }
                    if (aggregate)
                    {
                        // Under aggregation every plain attribute has to be a group-by with its
                        // own alias. Here the alias is the internal column name, unless the
                        // alternate-name alias was already written above.
                        result.kC(" groupby=\"true\"");
                        if (!useAlternateName)
                        {
                            result.kC(" alias=\"").kC(internalName).kC("\"");
                        }
                    }
                    result.kC("/>");
                }
                else
                {
                    foreach (string mappedAttribute in mappedAttributes)
                    {
                        result.kC("<attribute name=\"").kC(mappedAttribute).kC("\"");
                        // Under aggregation each mapped attribute aliases itself, so mapped names
                        // a;b give groupby aliases a and b.
                        if (aggregate)
                        {
                            result.kC(" groupby=\"true\" alias=\"").kC(mappedAttribute).kC("\"");
                        }
                        result.kC("/>\r\n");
                    }
                }
                string combineKey = tableInfo.sI(columnName, "ExtraCombineKey");
                if (!AC.OJ(combineKey))
                {
                    string combineAttributes = this.BuildCombineKeyAttributes(statement, column, table, columnName, tableInfo);
                    if (!AC.OJ(combineAttributes))
                    {
                        result.kC(combineAttributes);
                    }
                }
                // An objectid source column is paired with an objecttypecode attribute.
                if (AC.tx(sourceName, "objectid"))
                {
                    result.kC("<attribute name=\"objecttypecode\"/>");
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Renders one explicitly selected column. A formula column that the resolver marks as a
        /// server-side function is treated as an aggregate: it must have exactly one parameter,
        /// which becomes the target column, and the function name becomes the aggregate value. The
        /// target is then swapped for the statement's resolved column when that names a different
        /// table or column. Its owning table's metadata is looked up, and the attribute is written
        /// with an alias picked by the rules below. Returns an empty string when info is null or
        /// `info.N` rejects the column, when a lookup-type source was already written, or when
        /// source name or data type is missing.
        /// </summary>
        private string BuildColumnAttribute(EvdeFen.Sql.SqlStatement statement, EvdeFen.Sql.SqlColumn column, EvdeFen.Sql.SqlTable table, EvdeFen.Sql.IFunctionResolver resolver, Hzs<string, bH> metadata, bool aggregate, Hzs<string, string> addedLookups)
        {
            EvdeFen.Sql.SqlTable mainTable = statement.GetTable();
            EvdeFen.Sql.SqlColumn target = column;
            string aggregateFunction = null;
            if (column is EvdeFen.Sql.SqlFormulaColumn)
            {
                EvdeFen.Sql.SqlFormulaColumn formula = (EvdeFen.Sql.SqlFormulaColumn)column;
                if (resolver.IsServerSideFunction(formula.GetTable(), formula))
                {
                    // A server-side function called with zero or several arguments raises `DY`
                    // before any output is built.
                    if (formula.GetParameters() == null || formula.GetParameters().Size() != 1)
                    {
                        throw new DY("", "The count of the parameters must be 1.");
                    }
                    EvdeFen.Sql.SqlExpression parameter = formula.GetParameters().Get(0);
                    aggregateFunction = formula.GetColumnName();
                    // COUNT_DISTINCT(*) is rejected, while other functions over * continue to the
                    // wildcard branch.
                    if (AC.tx("count_distinct", aggregateFunction) && parameter is EvdeFen.Sql.SqlWildcardColumn)
                    {
                        throw new DY("", "* is invalid for the COUNT_DISTINCT function.");
                    }
                    if (parameter is EvdeFen.Sql.SqlWildcardColumn)
                    {
                        // For a function over *, the first column index of the FROM table's
                        // metadata for which `ee` holds becomes the target. If none does, the
                        // formula column itself stays the target.
                        bH mainInfo = GetTableInfo(metadata, mainTable);
                        for (int i = 0; i < mainInfo.U(); i++)
                        {
                            if (mainInfo.ee(i))
                            {
                                target = new EvdeFen.Sql.SqlGeneralColumn(mainInfo.T(i));
                                break;
                            }
                        }
                    }
                    else if (parameter is EvdeFen.Sql.SqlGeneralColumn)
                    {
                        target = (EvdeFen.Sql.SqlGeneralColumn)parameter;
                    }
                    else
                    {
                        throw IMv.H("", "The parameters of aggregate function is invalid.", new object[0]);
                    }
                }
            }
            EvdeFen.Sql.SqlTable targetTable = target.GetTable();
            // The lookup uses the target's table alias and column alias. When the resolved column
            // names a different table or column, it replaces the target.
            EvdeFen.Sql.SqlColumn resolved = statement.GetResolvedColumn(targetTable == null ? null : targetTable.GetAlias(), target.GetAlias());
            if (resolved != null)
            {
                if (!(AC.tx(target.GetTableName(), resolved.GetTableName()) && AC.tx(target.GetColumnName(), resolved.GetColumnName())))
                {
                    target = resolved;
                }
            }
            MCx result = new MCx();
            if (target != null)
            {
                // An unqualified target belongs to the FROM table. A qualified one is resolved by
                // alias to its table, whose lowercased valid name selects the metadata.
                EvdeFen.Sql.SqlTable owner = target.GetTable();
                if (owner == null)
                {
                    owner = mainTable;
                }
                else
                {
                    owner = statement.GetResolvedTable(owner.GetAlias());
                }
                bH info = GetTableInfo(metadata, owner);
                string columnName = target.GetColumnName();
                if (info != null && info.N(columnName))
                {
                    string sourceName = info.sI(columnName, "sourcecolumnname");
                    string mapping = info.sI(columnName, "MappingAttribute");
                    string internalName = info.sI(columnName, "internalcolumnname");
                    string dataType = info.sI(columnName, "DataSourceDataType");
                    // Lookup, customer and owner columns are recorded by source name in
                    // `addedLookups`. A second selected column with the same source name returns
                    // an empty string. The internal name is replaced by the source name, so a
                    // groupby alias uses it.
                    if (AC.tx(dataType, "lookup") || AC.tx(dataType, "customer") || AC.tx(dataType, "owner"))
                    {
                        if (addedLookups.ContainsKey(sourceName))
                        {
                            return "";
                        }
                        addedLookups.d(sourceName, sourceName);
                        internalName = sourceName;
                    }
                    string[] mappedAttributes = null;
                    if (!AC.OJ(mapping))
                    {
                        mappedAttributes = AC.hM(mapping, true, ";");
                    }
                    // A missing mapping, or a mapping with a single entry, takes the
                    // single-attribute path; several entries take the loop further down.
                    if (AC.OJ(mapping) || mappedAttributes.Length == 1)
                    {
                        if (sourceName != null && dataType != null)
                        {
                            string attributeName = sourceName;
                            bool useAlternateName = false;
                            if (AC.tt(info.sI(columnName, IHN.m), false))
                            {
                                useAlternateName = true;
                                attributeName = info.sI(columnName, IHN.O);
                            }
                            result.kC("<attribute name=\"").kC(attributeName).kC("\"");
                            // With an aggregate function, the alias is the select column's own
                            // alias lowercased. count_distinct becomes `aggregate="countcolumn"
                            // distinct="true"`; any other function name is written unchanged as
                            // the aggregate value. Example: COUNT_DISTINCT(name) AS n gives
                            // `alias="n" aggregate="countcolumn" distinct="true"`.
                            if (aggregateFunction != null)
                            {
                                string alias = column.GetAlias();
                                result.kC(" alias=\"").kC(alias.ToLower()).kC("\"");
                                if (AC.tx("count_distinct", aggregateFunction))
                                {
                                    result.kC(" aggregate=\"countcolumn\" distinct=\"true\"");
                                }
                                else
                                {
                                    result.kC(" aggregate=\"").kC(aggregateFunction).kC("\"");
                                }
                                result.kC("/>");
                            }
                            else
                            {
                                // Without an aggregate function, the alias is chosen in this
                                // order: the target's alias (with IHN.m appended when the
                                // alternate name is used), then the lowercased column name plus
                                // IHN.m for an alternate name, then the lowercased column name
                                // when a mapping is set, then owner-alias.column on a join query.
                                // Example: an unaliased column Name owned by alias A in a join
                                // query gives alias "a.name".
                                string alias = target.HasAlias() ? target.GetAlias() : null;
                                if (useAlternateName)
                                {
                                    if (!AC.OJ(alias))
                                    {
                                        alias += IHN.m;
                                    }
                                    else
                                    {
                                        alias = columnName.ToLower() + IHN.m;
                                    }
                                }
                                if (!AC.OJ(alias))
                                {
                                    result.kC(" alias=\"").kC(alias.ToLower()).kC("\"");
                                }
                                else if (!AC.OJ(mapping))
                                {
                                    result.kC(" alias=\"").kC(columnName.ToLower()).kC("\"");
                                }
                                else if (statement.IsJoinQuery())
                                {
                                    alias = AC.kL("{0}.{1}", new string[] { owner.GetAlias().ToLower(), columnName });
                                    result.kC(" alias=\"").kC(alias.ToLower()).kC("\"");
                                }
                                // In a grouped query each plain attribute is a groupby, and
                                // datetime columns also get `dategrouping="fiscal-period"`. When
                                // no alias was written above, the lowercased internal name is
                                // used.
                                if (aggregate)
                                {
                                    result.kC(" groupby=\"true\"");
                                    if (AC.tx(dataType, "datetime"))
                                    {
                                        result.kC(" dategrouping=\"fiscal-period\"");
                                    }
                                    if (AC.OJ(alias))
                                    {
                                        result.kC(" alias=\"").kC(internalName.ToLower()).kC("\"");
                                    }
                                }
                                result.kC("/>");
                            }
                            // Combine keys and objecttypecode are written here for both aggregate
                            // and plain columns, as long as source name and data type were
                            // present.
                            string combineKey = info.sI(columnName, "ExtraCombineKey");
                            if (!AC.OJ(combineKey))
                            {
                                string combineAttributes = this.BuildCombineKeyAttributes((EvdeFen.Sql.SqlSelectStatement)statement, column, table, columnName, info);
                                if (!AC.OJ(combineAttributes))
                                {
                                    result.kC(combineAttributes);
                                }
                            }
                            if (AC.tx(sourceName, "objectid"))
                            {
                                result.kC("<attribute name=\"objecttypecode\"/>");
                            }
                        }
                    }
                    else
                    {
                        // Several mapped attributes each become their own element. Outside a join
                        // query, an aggregate function aliases each one with its own mapped name,
                        // and a groupby uses the lowercased mapped name.
                        foreach (string mappedAttribute in mappedAttributes)
                        {
                            result.kC("<attribute name=\"").kC(mappedAttribute).kC("\"");
                            string alias = null;
                            // On a join query the alias is prefixed with the owning table, and no
                            // other alias is written after it.
                            if (statement.IsJoinQuery())
                            {
                                alias = AC.kL("{0}.{1}", new string[] { owner.GetAlias().ToLower(), mappedAttribute });
                                result.kC(" alias=\"").kC(alias.ToLower()).kC("\"");
                            }
                            if (aggregateFunction != null)
                            {
                                if (AC.OJ(alias))
                                {
                                    result.kC(" alias=\"").kC(mappedAttribute).kC("\"");
                                }
                                if (AC.tx("count_distinct", aggregateFunction))
                                {
                                    result.kC(" aggregate=\"countcolumn\" distinct=\"true\"");
                                }
                                else
                                {
                                    result.kC(" aggregate=\"").kC(aggregateFunction).kC("\"");
                                }
                                result.kC("/>");
                            }
                            else
                            {
                                if (aggregate)
                                {
                                    result.kC(" groupby=\"true\"");
                                    if (AC.tx(dataType, "datetime"))
                                    {
                                        result.kC(" dategrouping=\"fiscal-period\"");
                                    }
                                    if (AC.OJ(alias))
                                    {
                                        result.kC(" alias=\"").kC(mappedAttribute.ToLower()).kC("\"");
                                    }
                                }
                                result.kC("/>\r\n");
                            }
                            // In this path objecttypecode is keyed on the mapped attribute name
                            // rather than on the source name.
                            if (AC.tx(mappedAttribute, "objectid"))
                            {
                                result.kC("<attribute name=\"objecttypecode\"/>");
                            }
                        }
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Builds `&lt;order&gt;` elements for this table from ORDER BY items that are plain
        /// columns; other expressions are skipped. An unqualified column belongs to the FROM table.
        /// In a grouped query, only items whose resolved name is in the GROUP BY list are written,
        /// as an order alias equal to the column name. Otherwise the order attribute is the
        /// SourceColumnName entry of the column found by `FindColumnName`. Example: ORDER BY name
        /// DESC without GROUP BY writes `&lt;order attribute="..." descending="true"/&gt;` with
        /// name's source column.
        /// </summary>
        private string BuildOrders(EvdeFen.Sql.SqlSelectStatement statement, EvdeFen.Sql.SqlTable table, Hzs<string, bH> metadata)
        {
            MCx orders = new MCx();
            for (int i = 0; i < statement.GetOrderBy().Size(); i++)
            {
                EvdeFen.Sql.SqlOrderSpec order = statement.GetOrderBy().Get(i);
                EvdeFen.Sql.SqlExpression expression = order.GetExpr();
                if (!(expression is EvdeFen.Sql.SqlGeneralColumn))
                {
                    continue;
                }
                EvdeFen.Sql.SqlGeneralColumn column = (EvdeFen.Sql.SqlGeneralColumn)expression;
                EvdeFen.Sql.SqlTable orderTable = column.GetTable();
                if (orderTable == null)
                {
                    orderTable = statement.GetTable();
                }
                // When the table has no metadata, none of its orders are written.
                bH info = GetTableInfo(metadata, table);
                if (info == null)
                {
                    continue;
                }
                if ((orderTable == null && AC.tx(table.GetValidName(), statement.GetTable().GetValidName())) || AC.tx(orderTable.GetValidName(), table.GetValidName()))
                {
                    // The string carries its own closing quote, which is why the following "/>"
                    // has none. `GetOrder()` of 0 gives `descending="false"`; any other value
                    // gives "true".
                    string descending = order.GetOrder() == 0 ? "false\"" : "true\"";
                    if (statement.GetGroupBy().Size() > 0)
                    {
                        if (IsGroupedColumn(statement.GetGroupBy(), order))
                        {
                            orders.kC("<order alias=\"").kC(column.GetColumnName()).kC("\" descending=\"").kC(descending).kC("/>").kC("\r\n");
                        }
                    }
                    else
                    {
                        string attribute = info.sI(this.FindColumnName(statement, column, info), "SourceColumnName");
                        orders.kC("<order attribute=\"").kC(attribute).kC("\" descending=\"").kC(descending).kC("/>").kC("\r\n");
                    }
                }
            }
            return orders.ToString();
        }

        /// <summary>
        /// Wraps this table's conditions in one `&lt;filter&gt;` element. A statement without
        /// criteria, or one whose conditions produce no text for this table, gets no filter.
        /// </summary>
        private string BuildFilter(EvdeFen.Sql.SqlTable table, EvdeFen.Sql.SqlSelectStatement statement, Hzs<string, bH> metadata, bool mapPicklistValues)
        {
            MCx filter = new MCx();
            if (statement.GetCriteria() != null)
            {
                string conditions = BuildConditions(statement.GetCriteria(), metadata, table, mapPicklistValues);
                if (!AC.OJ(conditions))
                {
                    filter.kC("<filter>").kC("\r\n");
                    filter.kC(conditions);
                    filter.kC("</filter>");
                }
            }
            return filter.ToString();
        }

        /// <summary>
        /// Walks the criteria tree recursively. An And/Or node becomes a nested `&lt;filter
        /// type="and"&gt;` or "or" holding both sides; any other logical operator leaves the type
        /// empty. A comparison becomes a condition through `AppendCondition`, with its SQL operator
        /// mapped to the fetch operator name. A NOT node maps its inner comparison to the opposite
        /// operator, so NOT (a &gt;= 5) becomes lt and NOT (a LIKE 'x') becomes not-like, with no
        /// extra filter level. Any other expression produces nothing.
        /// </summary>
        private string BuildConditions(EvdeFen.Sql.SqlExpression expression, Hzs<string, bH> metadata, EvdeFen.Sql.SqlTable table, bool mapPicklistValues)
        {
            MCx result = new MCx();
            if (expression is EvdeFen.Sql.SqlCondition)
            {
                EvdeFen.Sql.SqlCondition condition = (EvdeFen.Sql.SqlCondition)expression;
                string logic = "";
                switch (condition.GetLogicOp())
                {
                    case EvdeFen.Sql.SqlLogicalOperator.And:
                        logic = "and";
                        break;
                    case EvdeFen.Sql.SqlLogicalOperator.Or:
                        logic = "or";
                        break;
                }
                // The opening tag is written before either side is rendered, so an And/Or whose
                // sides yield nothing for this table still produces an empty nested filter
                // element.
                result.kC("<filter type=\"" + logic + "\">\r\n");
                if (condition.GetLeft() != null)
                {
                    string left = BuildConditions(condition.GetLeft(), metadata, table, mapPicklistValues);
                    if (!AC.OJ(left))
                    {
                        result.kC(left);
                    }
                }
                if (condition.GetRight() != null)
                {
                    string right = BuildConditions(condition.GetRight(), metadata, table, mapPicklistValues);
                    if (!AC.OJ(right))
                    {
                        result.kC(right);
                    }
                }
                result.kC("</filter>\r\n");
            }
            else if (expression is EvdeFen.Sql.SqlCriteria)
            {
                EvdeFen.Sql.SqlCriteria criteria = (EvdeFen.Sql.SqlCriteria)expression;
                string fetchOperator = "";
                // An operator not listed leaves the fetch operator empty. IS and IS NOT map to
                // null and not-null.
                switch (criteria.GetOperatorAsString().ToUpper())
                {
                    case "=": fetchOperator = "eq"; break;
                    case ">=": fetchOperator = "ge"; break;
                    case "<>":
                    case "!=": fetchOperator = "ne"; break;
                    case "<=": fetchOperator = "le"; break;
                    case "<": fetchOperator = "lt"; break;
                    case ">": fetchOperator = "gt"; break;
                    case "LIKE": fetchOperator = "like"; break;
                    case "NOT LIKE": fetchOperator = "not-like"; break;
                    case "IN": fetchOperator = "in"; break;
                    case "NOT IN": fetchOperator = "not-in"; break;
                    case "BETWEEN": fetchOperator = "between"; break;
                    case "NOT BETWEEN": fetchOperator = "not-between"; break;
                    case "BEGINSWITH": fetchOperator = "begins-with"; break;
                    case "NOT BEGINSWITH": fetchOperator = "not-begin-with"; break;
                    case "ENDSWITH": fetchOperator = "ends-with"; break;
                    case "NOT ENDSWITH": fetchOperator = "not-end-with"; break;
                    case "IS": fetchOperator = "null"; break;
                    case "IS NOT": fetchOperator = "not-null"; break;
                }
                this.AppendCondition(result, criteria, table, fetchOperator, GetTableInfo(metadata, table), mapPicklistValues);
            }
            else if (expression is EvdeFen.Sql.SqlConditionNot)
            {
                EvdeFen.Sql.SqlConditionNot negation = (EvdeFen.Sql.SqlConditionNot)expression;
                EvdeFen.Sql.SqlCriteria criteria = (EvdeFen.Sql.SqlCriteria)negation.GetCondition();
                string fetchOperator = "";
                switch (criteria.GetOperatorAsString().ToUpper())
                {
                    case "=": fetchOperator = "ne"; break;
                    case ">=": fetchOperator = "lt"; break;
                    case "<>":
                    case "!=": fetchOperator = "eq"; break;
                    case "<=": fetchOperator = "gt"; break;
                    case "<": fetchOperator = "ge"; break;
                    case ">": fetchOperator = "le"; break;
                    case "LIKE": fetchOperator = "not-like"; break;
                    case "NOT LIKE": fetchOperator = "like"; break;
                    case "IN": fetchOperator = "not-in"; break;
                    case "NOT IN": fetchOperator = "in"; break;
                    case "BETWEEN": fetchOperator = "not-between"; break;
                    case "NOT BETWEEN": fetchOperator = "between"; break;
                    case "BEGINSWITH": fetchOperator = "not-begin-with"; break;
                    case "NOT BEGINSWITH": fetchOperator = "begins-with"; break;
                    case "ENDSWITH": fetchOperator = "not-end-with"; break;
                    case "NOT ENDSWITH": fetchOperator = "ends-with"; break;
                    case "IS": fetchOperator = "not-null"; break;
                    case "IS NOT": fetchOperator = "null"; break;
                }
                this.AppendCondition(result, criteria, table, fetchOperator, GetTableInfo(metadata, table), mapPicklistValues);
            }
            return result.ToString();
        }

        /// <summary>
        /// Writes one `&lt;condition&gt;` for a comparison whose left side is a plain column of
        /// this table, or an and-filter of two conditions for a combine-key column. Comparisons are
        /// skipped without output when the left side is an expression, when the column is qualified
        /// with another alias, or when `info.N` rejects the column. The right side is evaluated to
        /// a string, and failures are rethrown as `DY` with `MqD.w`'s text and the original
        /// exception.
        /// </summary>
        private void AppendCondition(MCx output, EvdeFen.Sql.SqlCriteria criteria, EvdeFen.Sql.SqlTable table, string fetchOperator, bH info, bool mapPicklistValues)
        {
            string sqlOperator = criteria.GetOperatorAsString().ToUpper();
            if (!(criteria.GetLeft() is EvdeFen.Sql.SqlGeneralColumn))
            {
                return;
            }
            EvdeFen.Sql.SqlGeneralColumn column = (EvdeFen.Sql.SqlGeneralColumn)criteria.GetLeft();
            // This check is what lets the same criteria tree be passed to every entity: a
            // condition qualified by another alias is left for that table's own `BuildEntityBody`
            // call.
            if (column.GetTable() != null && !AC.tx(column.GetTable().GetAlias(), table.GetAlias()))
            {
                return;
            }
            string dataType = "text";
            string values = "";
            string combineKey = "";
            string sourceName = "";
            string columnName = column.GetColumnName();
            if (!info.N(columnName))
            {
                return;
            }
            sourceName = info.sI(columnName, "sourcecolumnname");
            string referenceName = info.sI(columnName, "ReferenceName");
            string sourceType = info.sI(columnName, "DataSourceDataType");
            // A reference column may only be filtered in its id form. For any other reference
            // name, this throws unless the supportenhancedsql property checks true through
            // `AC.tt`; otherwise the condition is dropped.
            if (!AC.OJ(referenceName) && !AC.tx(referenceName, "id"))
            {
                if (!AC.tt(connection.GetConnectionProperty("supportenhancedsql"), false))
                {
                    throw IMv.H("CoreException", "The EntityReference column '{0}' must specified as '{0}_id' column. ", new object[] { sourceName });
                }
                return;
            }
            combineKey = info.sI(columnName, "ExtraCombineKey");
            // Combine-key columns accept only eq, ne, null and not-null; any other operator is
            // replaced by eq, so a > comparison on such a column is sent as eq.
            if (!AC.OJ(combineKey))
            {
                if (!(fetchOperator.Equals("not-null") || fetchOperator.Equals("null") || fetchOperator.Equals("ne") || fetchOperator.Equals("eq")))
                {
                    fetchOperator = "eq";
                }
            }
            values = info.sI(columnName, "values");
            // `dataType` stays "text" when the metadata has no DataSourceDataType. Otherwise it is
            // the lowercased type, which `BuildCondition` compares against datetime, boolean,
            // picklist, status and state.
            if (sourceType != null && sourceType.Length > 0)
            {
                dataType = sourceType.ToLower();
            }
            string value;
            try
            {
                value = criteria.GetRight().Evaluate().GetValueAsString((string)null);
            }
            catch (Exception ex)
            {
                throw new DY("", MqD.w(ex), ex);
            }
            // A comparison with NULL turns eq into null and ne into not-null, so "x = NULL"
            // becomes `operator="null"`. Other operators are left as they are.
            if (value == null || AC.tx("NULL", value))
            {
                if ("eq".Equals(fetchOperator))
                {
                    fetchOperator = "null";
                }
                else if ("ne".Equals(fetchOperator))
                {
                    fetchOperator = "not-null";
                }
            }
            // A combine-key condition is dropped when its value is empty. Otherwise the value's
            // parts from `AC.tz` with `MLN.X` are paired with the keys and types from the
            // extraCombineKey and extraCombineType entries; any count other than two of each drops
            // the condition.
            if (!AC.OJ(combineKey))
            {
                if (AC.OJ(value))
                {
                    return;
                }
                string combineKeys = info.sI(columnName, "extraCombineKey");
                string combineTypes = info.sI(columnName, "extraCombineType");
                string[] keys = AC.hM(combineKeys, true, ",");
                string[] types = AC.hM(combineTypes, true, ",");
                string[] parts = AC.tz(value, MLN.X);
                if (!(parts.Length == 2 && keys.Length == 2 && types.Length == 2))
                {
                    return;
                }
                // Both key conditions sit in one and-filter with the same operator, each typed by
                // its own entry, so for eq both parts have to match their keys.
                output.kC("<filter type=\"and\" >").kC("\r\n");
                string first = this.BuildCondition(keys[0], types[0], criteria, fetchOperator, sqlOperator, mapPicklistValues, values, parts[0]);
                output.kC(first).kC("\r\n");
                string second = this.BuildCondition(keys[1], types[1], criteria, fetchOperator, sqlOperator, mapPicklistValues, values, parts[1]);
                output.kC(second).kC("\r\n");
                output.kC("</filter>\r\n");
            }
            else
            {
                string condition = this.BuildCondition(sourceName, dataType, criteria, fetchOperator, sqlOperator, mapPicklistValues, values, value);
                output.kC(condition).kC("\r\n");
            }
        }

        /// <summary>
        /// Renders a single `&lt;condition&gt;`. null and not-null carry no value. in and not-in
        /// need a list on the right side: each item is evaluated, mapped through `MLN.w` for choice
        /// types when `mapPicklistValues` is set, escaped, and written as a `&lt;value&gt;` child;
        /// a non-list right side writes nothing. Any other operator writes a value attribute after
        /// datetime formatting, choice mapping, LIKE pattern rewriting and boolean conversion.
        /// </summary>
        private string BuildCondition(string attribute, string dataType, EvdeFen.Sql.SqlCriteria criteria, string fetchOperator, string sqlOperator, bool mapPicklistValues, string values, string value)
        {
            MCx result = new MCx();
            bool isChoice = AC.tx("picklist", dataType) || AC.tx("status", dataType) || AC.tx("state", dataType);
            if (fetchOperator.Equals("null") || fetchOperator.Equals("not-null"))
            {
                result.kC(AC.kL("<condition attribute=\"{0}\" operator=\"{1}\"/>", new string[] { attribute, fetchOperator }));
            }
            else if (fetchOperator.Equals("in") || fetchOperator.Equals("not-in"))
            {
                EvdeFen.Sql.SqlExpression right = criteria.GetRight();
                if (right is EvdeFen.Sql.SqlExpressionList)
                {
                    result.kC(AC.kL("<condition attribute=\"{0}\" operator=\"{1}\">\r\n", new string[] { attribute, fetchOperator }));
                    foreach (EvdeFen.Sql.SqlExpression item in ((EvdeFen.Sql.SqlExpressionList)right).GetExprList())
                    {
                        string itemValue;
                        try
                        {
                            itemValue = item.Evaluate().GetValueAsString("");
                        }
                        catch (Exception ex)
                        {
                            throw new DY("", MqD.w(ex), ex);
                        }
                        if (isChoice && mapPicklistValues)
                        {
                            // Mapping runs before escaping, so `MLN.w` sees the raw item text.
                            itemValue = MLN.w(attribute, dataType, itemValue, values, null);
                        }
                        itemValue = EscapeXmlValue(itemValue);
                        result.kC(AC.kL("<value>{0}</value>", new string[] { itemValue })).kC("\r\n");
                    }
                    result.kC("</condition>");
                }
            }
            else
            {
                // Datetime values go through `DC.R` and `q`, then `Jk` with the pattern
                // yyyy-MM-dd'T'HH:mm:ss, followed by a literal Z.
                if (AC.tx("datetime", dataType))
                {
                    string format = "yyyy-MM-dd'T'HH:mm:ss";
                    DC date = DC.R(value, false, true).q();
                    value = date.Jk(format) + "Z";
                }
                else if (isChoice && mapPicklistValues)
                {
                    value = MLN.w(attribute, dataType, value, values, null);
                }
                // A LIKE pattern with a single % only at the start, or only at the end, becomes
                // ends-with or begins-with with the % removed; any other pattern stays a like.
                // Example: LIKE '%son' gives ends-with "son", LIKE 'jo%' gives begins-with "jo",
                // and LIKE '%a%' stays like "%a%".
                if (sqlOperator.Equals("LIKE") || sqlOperator.Equals("NOT LIKE"))
                {
                    // `negated` is true when the operator already became not-like, or when the SQL
                    // says NOT LIKE and no surrounding NOT turned it into like. Example: NOT (name
                    // NOT LIKE 'a%') arrives as like, so negated is false and the result is
                    // begins-with "a".
                    bool negated = AC.tx("not-like", fetchOperator) || (sqlOperator.Equals("NOT LIKE") && !AC.tx("like", fetchOperator));
                    if (value.StartsWith("%") && value.LastIndexOf("%") == 0)
                    {
                        fetchOperator = negated ? "not-end-with" : "ends-with";
                        // Replace removes the single % that the checks above allowed.
                        value = value.Replace("%", "");
                    }
                    else if (value.EndsWith("%") && value.IndexOf("%") == value.Length - 1)
                    {
                        fetchOperator = negated ? "not-begin-with" : "begins-with";
                        value = value.Replace("%", "");
                    }
                    else
                    {
                        fetchOperator = negated ? "not-like" : "like";
                    }
                }
                // Boolean values are sent as 1 or 0 according to `Dxs.d`.
                if (dataType.Equals("boolean"))
                {
                    value = Dxs.d(value) ? "1" : "0";
                }
                // The value is escaped once here, after any mapping, and is then embedded directly
                // in the attribute value.
                value = EscapeXmlValue(value);
                result.kC(AC.kL("<condition attribute=\"{0}\" operator=\"{1}\" value=\"{2}\"/>", new string[] { attribute, fetchOperator, value }));
            }
            return result.ToString();
        }

        /// <summary>
        /// Escapes &amp; first, so the entities added by the later replacements are not escaped
        /// again. Example: a&lt;b&amp;"c" becomes a&amp;lt;b&amp;amp;&amp;quot;c&amp;quot;. Single
        /// quotes are left as they are, and null returns null.
        /// </summary>
        private static string EscapeXmlValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// A query is aggregate when it has a GROUP BY, or when any selected column uses a
        /// server-side function, directly or nested in a formula's parameters. A null statement
        /// counts as not aggregate.
        /// </summary>
        private static bool IsAggregate(EvdeFen.Sql.SqlSelectStatement statement, EvdeFen.Sql.IFunctionResolver resolver)
        {
            if (statement != null)
            {
                if (statement.GetGroupBy().Size() > 0)
                {
                    return true;
                }
                foreach (EvdeFen.Sql.SqlColumn column in statement.GetColumns())
                {
                    if (UsesServerSideFunction(column, resolver))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Recurses through formula parameters, so a formula whose parameter is itself a
        /// server-side function call counts. Expressions that are not formula columns give false.
        /// </summary>
        private static bool UsesServerSideFunction(EvdeFen.Sql.SqlExpression expression, EvdeFen.Sql.IFunctionResolver resolver)
        {
            if (expression is EvdeFen.Sql.SqlFormulaColumn)
            {
                EvdeFen.Sql.SqlFormulaColumn formula = (EvdeFen.Sql.SqlFormulaColumn)expression;
                if (resolver.IsServerSideFunction(formula.GetTable(), formula))
                {
                    return true;
                }
                foreach (EvdeFen.Sql.SqlExpression parameter in formula.GetParameters())
                {
                    if (UsesServerSideFunction(parameter, resolver))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null for a null table, or for a table whose lowercased valid name is not a key
        /// of the metadata.
        /// </summary>
        private static bH GetTableInfo(Hzs<string, bH> metadata, EvdeFen.Sql.SqlTable table)
        {
            if (table != null)
            {
                string key = table.GetValidName().ToLower();
                if (metadata.ContainsKey(key))
                {
                    return metadata.H(key);
                }
            }
            return null;
        }

        /// <summary>
        /// Maps an ORDER BY column to its metadata key. The column's alias is used directly when
        /// `info.N` accepts it. Otherwise the select list is searched for a column with a matching
        /// alias, and that column's name is returned. Returns an empty string when neither matches.
        /// </summary>
        private string FindColumnName(EvdeFen.Sql.SqlStatement statement, EvdeFen.Sql.SqlColumn column, bH info)
        {
            string name = "";
            string alias = column.GetAlias();
            if (info.N(alias))
            {
                name = alias;
            }
            else
            {
                EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlColumn> columns = statement.GetColumns();
                for (int i = 0; i < columns.Size(); i++)
                {
                    EvdeFen.Sql.SqlColumn candidate = columns.Get(i);
                    if (AC.tx(candidate.GetAlias(), alias))
                    {
                        name = candidate.GetColumnName();
                        break;
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// A column counts as grouped when a plain GROUP BY column's name matches the order's
        /// resolved column name through `AC.tx`. Expressions in the GROUP BY list never match.
        /// </summary>
        private static bool IsGroupedColumn(EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlExpression> groupBy, EvdeFen.Sql.SqlOrderSpec order)
        {
            string columnName = order.GetResolvedColumnName();
            foreach (EvdeFen.Sql.SqlExpression expression in groupBy)
            {
                if (expression is EvdeFen.Sql.SqlGeneralColumn && AC.tx(columnName, ((EvdeFen.Sql.SqlGeneralColumn)expression).GetColumnName()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when no join has this table as its parent; otherwise it
        /// concatenates one link-entity per join, in index order. The lookup key is
        /// `table.GetName()`, lowercased inside `B`, so it has to match the key `iF.c` produced
        /// from the condition's table name.
        /// </summary>
        private string BuildLinks(EvdeFen.Sql.SqlTable table, Mzt.iF joins, EvdeFen.Sql.SqlSelectStatement statement, Hzs<string, bH> metadata, EvdeFen.Sql.IFunctionResolver resolver, bool mapPicklistValues)
        {
            EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlJoin> tableJoins = joins.B(table.GetName());
            if (tableJoins == null)
            {
                return "";
            }
            MCx links = new MCx();
            foreach (EvdeFen.Sql.SqlJoin join in tableJoins)
            {
                links.kC(BuildLink(joins, join, metadata, statement, resolver, mapPicklistValues));
            }
            return links.ToString();
        }

        /// <summary>
        /// Emits a `&lt;link-entity&gt;` whose from attribute is the joined side's source column
        /// and whose to attribute is the parent side's source column, both read through `iF` with
        /// the metadata. Only INNER and NATURAL joins (plain link) and LEFT joins (`link-type`
        /// outer) are accepted; others throw before any body is built. The joined table's own
        /// attributes, filter, orders and deeper links go inside.
        /// </summary>
        private string BuildLink(Mzt.iF joins, EvdeFen.Sql.SqlJoin join, Hzs<string, bH> metadata, EvdeFen.Sql.SqlSelectStatement statement, EvdeFen.Sql.IFunctionResolver resolver, bool mapPicklistValues)
        {
            MCx link = new MCx();
            EvdeFen.Sql.JoinType joinType = join.GetJoinType();
            string parentTable = joins.c(join);
            string toColumn = joins.V(parentTable, join, metadata);
            string[] target = joins.Y(parentTable, join, metadata);
            // `target` holds the mapped table name, alias and from column in that order, as built
            // by `iF.Y`. These attributes use single quotes, unlike the rest of the output.
            link.kC("<link-entity from='").kC(target[2]).kC("' intersect='true' name='").kC(target[0]).kC("' to='").kC(toColumn).kC("' visible='true'").kC(" alias='").kC(target[1]).kC("'");
            if (joinType == EvdeFen.Sql.JoinType.INNER || joinType == EvdeFen.Sql.JoinType.NATURAL)
            {
                link.kC(">").kC("\r\n");
            }
            else if (joinType == EvdeFen.Sql.JoinType.LEFT)
            {
                link.kC(" link-type='outer'>").kC("\r\n");
            }
            else
            {
                throw IMv.H("", "{0} JOIN is not supported in the current version.", new object[] { join.GetJoinTypeAsString() });
            }
            link.kC(this.BuildEntityBody(join.GetTable(), joins, statement, metadata, resolver, mapPicklistValues));
            link.kC("</link-entity>\r\n");
            return link.ToString();
        }

        /// <summary>
        /// Shared by the entity name and the join index; with a null mapper the name is returned
        /// unchanged.
        /// </summary>
        public static string f(MLK mapper, string name)
        {
            if (mapper != null)
            {
                name = mapper.f(name);
            }
            return name;
        }

        /// <summary>
        /// Indexes a statement's joins by parent table and reads the two sides of a join condition.
        /// A join's parent is the table named on the side of its condition that is not the joined
        /// table. A chain a→b→c is therefore stored as a: [b] and b: [c], and `BuildLinks` walks it
        /// from the root.
        /// </summary>
        internal sealed class iF
        {
            /// <summary>
            /// Set by `T` and read by `Y`, so `T` has to be called before `Y`.
            /// </summary>
            private MLK nameMapper;
            public EvdeFen.Sql.SqlTable h;
            /// <summary>
            /// Maps the lowercased parent table name to the joins hanging under it, in the
            /// statement's join order.
            /// </summary>
            public Hzs<string, EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlJoin>> I;

            /// <summary>
            /// Groups joins by the key `c` returns. A later join under the same parent is added to
            /// the existing list rather than replacing it.
            /// </summary>
            public iF(EvdeFen.Sql.SqlTable table, EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlJoin> joins)
            {
                this.h = null;
                this.I = new Hzs<string, EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlJoin>>();
                this.h = table;
                foreach (EvdeFen.Sql.SqlJoin join in joins)
                {
                    string key = this.c(join);
                    if (this.I.ContainsKey(key))
                    {
                        this.I.H(key).Add(join);
                    }
                    else
                    {
                        EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlJoin> list = new EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlJoin>();
                        list.Add(join);
                        this.I.d(key, list);
                    }
                }
            }

            public void T(MLK mapper)
            {
                this.nameMapper = mapper;
            }

            /// <summary>
            /// Describes the joined (child) side of a join and returns {mapped table name, alias,
            /// source column name}. The first condition side whose table name differs from the
            /// parent is used, checking the left side first. An explicit table alias is kept as
            /// written, lowercased only when it comes from the right side; without one, the alias
            /// goes through the mapper like the table name.
            /// </summary>
            public string[] Y(string parentTable, EvdeFen.Sql.SqlJoin join, Hzs<string, bH> metadata)
            {
                string columnName = null, tableName = null, alias = null;
                bool hasAlias = false;
                if (join.GetCondition() is EvdeFen.Sql.SqlCriteria)
                {
                    EvdeFen.Sql.SqlCriteria condition = (EvdeFen.Sql.SqlCriteria)join.GetCondition();
                    if (condition.GetLeft() is EvdeFen.Sql.SqlGeneralColumn)
                    {
                        EvdeFen.Sql.SqlGeneralColumn left = (EvdeFen.Sql.SqlGeneralColumn)condition.GetLeft();
                        if (!AC.tx(left.GetTableName(), parentTable))
                        {
                            columnName = left.GetColumnName();
                            tableName = left.GetTableName().ToLower();
                            EvdeFen.Sql.SqlTable table = left.GetTable();
                            if (table.HasAlias())
                            {
                                hasAlias = true;
                            }
                            alias = table.GetAlias();
                        }
                    }
                    if (AC.OJ(columnName) && condition.GetRight() is EvdeFen.Sql.SqlGeneralColumn)
                    {
                        EvdeFen.Sql.SqlGeneralColumn right = (EvdeFen.Sql.SqlGeneralColumn)condition.GetRight();
                        if (!AC.tx(right.GetTableName(), parentTable))
                        {
                            columnName = right.GetColumnName();
                            tableName = right.GetTableName().ToLower();
                            EvdeFen.Sql.SqlTable rightTable = right.GetTable();
                            if (rightTable.HasAlias())
                            {
                                hasAlias = true;
                            }
                            alias = rightTable.GetAlias().ToLower();
                        }
                    }
                }
                if (!hasAlias)
                {
                    alias = Mzt.f(this.nameMapper, alias);
                }
                // `metadata.H` is keyed by the lowercased child table name taken from the
                // condition, so the metadata has to hold that form of the name.
                string[] result = new string[] { Mzt.f(this.nameMapper, tableName), alias, this.GetSourceColumnName(columnName, metadata.H(tableName)) };
                return result;
            }

            /// <summary>
            /// Describes the parent side: it finds the condition side whose table name matches the
            /// parent, left side first. It returns that column's SourceColumnName from the parent's
            /// metadata, lowercased.
            /// </summary>
            public string V(string parentTable, EvdeFen.Sql.SqlJoin join, Hzs<string, bH> metadata)
            {
                string columnName = null;
                if (join.GetCondition() is EvdeFen.Sql.SqlCriteria)
                {
                    EvdeFen.Sql.SqlCriteria condition = (EvdeFen.Sql.SqlCriteria)join.GetCondition();
                    if (condition.GetLeft() is EvdeFen.Sql.SqlGeneralColumn)
                    {
                        EvdeFen.Sql.SqlGeneralColumn left = (EvdeFen.Sql.SqlGeneralColumn)condition.GetLeft();
                        if (AC.tx(left.GetTableName(), parentTable))
                        {
                            columnName = left.GetColumnName();
                        }
                    }
                    if (AC.OJ(columnName) && condition.GetRight() is EvdeFen.Sql.SqlGeneralColumn)
                    {
                        EvdeFen.Sql.SqlGeneralColumn right = (EvdeFen.Sql.SqlGeneralColumn)condition.GetRight();
                        if (AC.tx(right.GetTableName(), parentTable))
                        {
                            columnName = right.GetColumnName();
                        }
                    }
                }
                return this.GetSourceColumnName(columnName, metadata.H(parentTable.ToLower()));
            }

            /// <summary>
            /// Looks up joins by lowercased table name, returning null when the table parents no
            /// join.
            /// </summary>
            public EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlJoin> B(string tableName)
            {
                if (this.I.ContainsKey(tableName.ToLower()))
                {
                    return this.I.H(tableName.ToLower());
                }
                return null;
            }

            /// <summary>
            /// Returns the parent table of a join: the lowercased table name of the first condition
            /// side (left, then right) that is not the joined table. Returns null when the
            /// condition is not a `SqlCriteria` or neither side names another table.
            /// </summary>
            public string c(EvdeFen.Sql.SqlJoin join)
            {
                string parentTable = null;
                string tableName = join.GetTableName();
                if (join.GetCondition() is EvdeFen.Sql.SqlCriteria)
                {
                    EvdeFen.Sql.SqlCriteria condition = (EvdeFen.Sql.SqlCriteria)join.GetCondition();
                    if (condition.GetLeft() is EvdeFen.Sql.SqlGeneralColumn)
                    {
                        EvdeFen.Sql.SqlGeneralColumn left = (EvdeFen.Sql.SqlGeneralColumn)condition.GetLeft();
                        if (!AC.tx(left.GetTableName(), tableName))
                        {
                            parentTable = left.GetTableName().ToLower();
                        }
                    }
                    if (AC.OJ(parentTable) && condition.GetRight() is EvdeFen.Sql.SqlGeneralColumn)
                    {
                        EvdeFen.Sql.SqlGeneralColumn right = (EvdeFen.Sql.SqlGeneralColumn)condition.GetRight();
                        if (!AC.tx(right.GetTableName(), tableName))
                        {
                            parentTable = right.GetTableName().ToLower();
                        }
                    }
                }
                return parentTable;
            }

            /// <summary>
            /// A null column or null metadata gives null. Otherwise it returns the SourceColumnName
            /// entry lowercased, which is what the link-entity from and to attributes carry.
            /// </summary>
            private string GetSourceColumnName(string columnName, bH tableInfo)
            {
                if ((columnName == null) || (tableInfo == null))
                {
                    return null;
                }
                return tableInfo.sI(columnName, "SourceColumnName").ToLower();
            }
        }
    }
}
