/*
 * Turns a parsed SQL SELECT (select list, WHERE tree, ORDER BY, GROUP BY and joins) into text for
 * CRM queries. The outputs are FetchXML attribute, order and filter elements, content for the
 * joined table, Criteria XML in a 2006 quer: or 2011 b: schema, and comma-separated column lists.
 * GetAttr asks GetTranslatedAttr first, which picks a branch by attribute name, and falls back to
 * the base provider when the result is null or empty. Column metadata rows supply the internal
 * names and data types written into every element. The tableAliases field feeds alias resolution,
 * and several branches change the parsed query itself, so the order of GetAttr calls matters.
 */
namespace CertificateValidation
{
    using System;
    using System.Text;
    using MelmeTro;

    /// <summary>
    /// Its only instance field is tableAliases, so one instance carries the alias map from one
    /// GetAttr call to the next.
    /// </summary>
    internal class FetchXmlTranslator : BaseAttributeProvider
    {
        /// <summary>
        /// Attribute names matched by GetTranslatedAttr. ListAttrs advertises only the first three.
        /// FetchXML, JoinType, the two join-criteria names, AGGREGATE and the literal "JOIN_QUERY"
        /// are answered without being listed.
        /// </summary>
        private static string OrderByAttr = "MSCRMOrderBy";
        private static string SelectAttr = "MSCRMSelect";
        private static string QueryAttr = "MSCRMQuery";
        private static string FetchXmlAttr = "FetchXML";
        private static string JoinTypeAttr = "JoinType";
        private static string JoinCriteriaLeftAttr = "JOIN_CRITERIA_LEFT";
        private static string JoinCriteriaRightAttr = "JOIN_CRITERIA_RIGHT";
        private static string AggregateAttr = "AGGREGATE";

        /// <summary>
        /// Alias map of the current query, copied from context.W.C().W by the FetchXML, JOIN_QUERY
        /// and join-criteria branches. ResolveAliasedName and ExtractJoinCriteria read it, so they
        /// see whatever the last of those branches stored. It stays null until one of them has run.
        /// </summary>
        private ProviderRegistry<string, string> tableAliases;

        public FetchXmlTranslator()
        {
        }

        /// <summary>
        /// Extends the base list so that callers enumerating attributes also see the order-by,
        /// select and query names.
        /// </summary>
        public override AttributeList<string> ListAttrs()
        {
            AttributeList<string> attrs = base.ListAttrs();
            attrs.Add(OrderByAttr);
            attrs.Add(SelectAttr);
            attrs.Add(QueryAttr);
            AttributeList<string> result = attrs;
            return result;
        }

        /// <summary>
        /// Translation wins over the base value. An empty string counts as no translation, so any
        /// branch that yields "" (for example order-by on a query with no ORDER BY) lets the base
        /// provider answer.
        /// </summary>
        public override string GetAttr(string name, QueryContext context)
        {
            string value = this.GetTranslatedAttr(name, context);

            bool found = value != null && value.Length > 0;
            if (!found)
            {
                value = base.GetAttr(name, context);
            }
            string result = value;
            return result;
        }

        /// <summary>
        /// Compares name with each known attribute name through TextHelper.UT, in this order:
        /// select, order-by, query, FetchXML, JOIN_QUERY, join type, join left, join right,
        /// aggregate. A branch that finds nothing to produce ends at the final empty-string return.
        /// </summary>
        private string GetTranslatedAttr(string name, QueryContext context)
        {
            try
            {
                // When context.uh is present, it replaces context.ug as the column list that every
                // branch below matches against.
                AttributeList<MIRORELItem> columns = context.ug;
                if (context.uh != null)
                {
                    columns = context.uh;
                }

                // Produces a comma-separated list of source names, one for each piece of a matched
                // column's originalname. For each selected item, only the first metadata row whose
                // ColumnNameAttr matches it under ListHelper.HW is used. A selected item with no
                // such row adds nothing, and an empty select list leaves result empty, so GetAttr
                // then asks the base provider.
                if (TextHelper.UT(name, SelectAttr))
                {
                    string result = "";
                    if (context.W != null && context.W.C() != null && context.W.C().ahe != null)
                    {
                        using (var selectEnum = context.W.C().ahe.q())
                        {
                            while (selectEnum.MoveNext())
                            {
                                ColumnAssignment selected = selectEnum.Current;
                                using (var columnEnum = columns.q())
                                {
                                    while (columnEnum.MoveNext())
                                    {
                                        MIRORELItem column = columnEnum.Current;
                                        if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), selected.U))
                                        {
                                            if (!StringHelper.Hc(column.GetAttr("datasourcedatatype")))
                                            {
                                                // The type pieces are read at the same index as the
                                                // name pieces. So datasourcedatatype must yield at
                                                // least as many pieces as originalname; a shorter
                                                // list raises an index exception, which the catch at
                                                // the end rewraps.
                                                string[] dataTypes = StringHelper.Hr(column.GetAttr("datasourcedatatype"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                                string[] columnNames = StringHelper.Hr(column.GetAttr("originalname"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                                for (int index = 0; index < columnNames.Length; index++)
                                                {
                                                    // The comma goes before every name except the first
                                                    // one written, across all selected items together.
                                                    if (result != "")
                                                    {
                                                        result += ",";
                                                    }
                                                    result += GetAttributeName(columnNames[index], dataTypes[index]);
                                                }
                                            }
                                            // Stops at the first matching metadata row, so
                                            // duplicate rows for one name never add the column
                                            // twice.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return result;
                }
                else if (TextHelper.UT(name, OrderByAttr))
                {
                    // Builds the same comma list from the ORDER BY items, adding each item's
                    // direction to every one of its pieces. The direction stays empty unless aiq
                    // is Desc or Asc. Example: a Desc item whose originalname yields two pieces a
                    // and b adds "a desc,b desc".
                    string result = "";
                    if (context.W.aiu != null && context.W.aiu.ahi != null)
                    {
                        AttributeList<OrderItem> orderItems = context.W.aiu.ahi;
                        using (var orderEnum = orderItems.q())
                        {
                            while (orderEnum.MoveNext())
                            {
                                OrderItem order = orderEnum.Current;
                                using (var columnEnum = columns.q())
                                {
                                    while (columnEnum.MoveNext())
                                    {
                                        MIRORELItem column = columnEnum.Current;
                                        if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), order.aip))
                                        {
                                            if (!StringHelper.Hc(column.GetAttr("datasourcedatatype")))
                                            {
                                                string[] dataTypes = StringHelper.Hr(column.GetAttr("datasourcedatatype"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                                string[] columnNames = StringHelper.Hr(column.GetAttr("originalname"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                                string direction = "";
                                                if (order.aiq == SortDirection.Desc)
                                                {
                                                    direction = " desc";
                                                }

                                                if (order.aiq == SortDirection.Asc)
                                                {
                                                    direction = " asc";
                                                }

                                                for (int index = 0; index < columnNames.Length; index++)
                                                {
                                                    if (result != "")
                                                    {
                                                        result += ",";
                                                    }
                                                    result += GetAttributeName(columnNames[index], dataTypes[index]) + direction;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return result;
                }
                else if (TextHelper.UT(name, QueryAttr))
                {
                    // Writes a whole Criteria document for the WHERE tree. This runs only when aiu
                    // is a SelectClause with a WHERE tree in ahh. Otherwise it falls through to
                    // the empty result at the end.
                    StringBuilder criteria = new StringBuilder();
                    if (context.W.aiu is SelectClause && context.W.aiu.ahh != null)
                    {
                        // isLegacy switches every element to the 2006 quer: schema. It is set in
                        // three cases: when Hc returns true for the space-stripped version; when
                        // the version matches the CRMV4 or CRMV4IFD constant; or when it matches
                        // CRM2011 while the crm4.0services setting is on. Any other version gets
                        // the 2011 b: schema.
                        bool isLegacy = false;
                        // The pick-list naming setting is passed on as commitValues. It therefore
                        // decides whether condition values go through GetPropertyCommitValue.
                        bool useNames = StringHelper.Hc(context.ul.p(MelmeTro.DynamicscrmadoOps.Connection.Attribute_UseNameForPickListValue), true);
                        string version = context.ul.p(MelmeTro.DynamicscrmadoOps.Connection.Attribute_CRMVersion).Replace(" ", "");
                        bool useCrm4Services = StringHelper.Hc(context.ul.p("crm4.0services"), false);
                        if (StringHelper.Hc(version) || TextHelper.UT(version, MelmeTro.DynamicscrmadoOps.Connection.Attribute_CRMVersion_CRMV4) ||
                            TextHelper.UT(version, MelmeTro.DynamicscrmadoOps.Connection.Attribute_CRMVersion_CRMV4IFD) ||
                            (TextHelper.UT(version, MelmeTro.DynamicscrmadoOps.Connection.Attribute_CRMVersion_CRM2011) && useCrm4Services))
                        {
                            isLegacy = true;
                        }

                        // isRoot is true here, so the outermost element is Criteria. The selected
                        // list lets a comparison column that equals a select item's H be replaced
                        // by that item's U.
                        this.AppendCriteria(context.W.aiu.ahh, criteria, context.uk, columns, context.W.C().ahe, true, isLegacy, useNames);
                        return criteria.ToString();
                    }
                }
                else if (TextHelper.UT(name, FetchXmlAttr))
                {
                    // Builds the inner content of a FetchXML entity: attribute and aggregate
                    // elements, then order elements, then at most one filter element.
                    string fetch = "";
                    string filters = "";
                    string orders = "";
                    StringBuilder attributes = new StringBuilder();
                    StringBuilder conditions = new StringBuilder();

                    // Only top-level select items are counted here. An aggregate nested inside
                    // another function sets neither hasAggregate nor aggregateCount, although
                    // ContainsAggregate finds it for the AGGREGATE attribute.
                    bool hasAggregate = false;
                    int aggregateCount = 0;
                    if (context.W.C().ahe != null)
                    {
                        using (var selectEnum = context.W.C().ahe.q())
                        {
                            while (selectEnum.MoveNext())
                            {
                                ColumnAssignment selected = selectEnum.Current;
                                if ((selected is ColumnContext) && context.ul.yj.c((ColumnContext)selected))
                                {
                                    hasAggregate = true;
                                    aggregateCount++;
                                }
                            }
                        }
                    }

                    // isJoin matches none of the names above, so GetAttr returns the base
                    // provider's value for it. An aggregate combined with a join is rejected
                    // before any output is built.
                    if (hasAggregate && StringHelper.Hc(GetAttr("isJoin", context), false))
                    {
                        throw new ConnectorException("Aggregate functions cannot work with JOIN.");
                    }

                    // Unlike isLegacy in the query branch, isCrm4 is set only for CRMV4 and
                    // CRMV4IFD. The comparison lowercases both sides and strips spaces from the
                    // setting. A CRM2011 connection that uses crm4.0services is not treated as CRM
                    // 4.0 here.
                    bool isCrm4 = false;
                    if (context.ul.p(MelmeTro.DynamicscrmadoOps.Connection.Attribute_CRMVersion).ToLower().Replace(" ", "").Equals(MelmeTro.DynamicscrmadoOps.Connection.Attribute_CRMVersion_CRMV4.ToLower()) ||
                        context.ul.p(MelmeTro.DynamicscrmadoOps.Connection.Attribute_CRMVersion).ToLower().Replace(" ", "").Equals(MelmeTro.DynamicscrmadoOps.Connection.Attribute_CRMVersion_CRMV4IFD.ToLower()))
                    {
                        isCrm4 = true;
                    }

                    // CRM 4.0 limits: when any aggregate is present, a non-empty GROUP BY or more
                    // than one aggregate select item is rejected.
                    if (isCrm4 && hasAggregate)
                    {
                        if (context.W.aiu.ahj != null && context.W.aiu.ahj.R() > 0)
                        {
                            throw new ConnectorException("GROUP BY in the query is not supported by CRM 4.0.");
                        }

                        if (aggregateCount > 1)
                        {
                            throw new ConnectorException("CRM 4.0 does not support more than one aggregate function.");
                        }
                    }

                    if (context.W.C().ahe != null)
                    {
                        // The one-element array is a shared out flag. AppendAttributeElements,
                        // including its recursive calls, sets element 0 once it writes
                        // all-attributes. The loop then stops, so select items after a * add
                        // nothing.
                        bool[] allAttributes = new bool[1];
                        using (var selectEnum = context.W.C().ahe.q())
                        {
                            while (selectEnum.MoveNext())
                            {
                                ColumnAssignment selected = selectEnum.Current;
                                this.AppendAttributeElements(selected, context, attributes, columns, isCrm4, hasAggregate, allAttributes);
                                if (allAttributes[0])
                                {
                                    break;
                                }
                            }
                        }
                    }

                    bool useNames = StringHelper.Hc(context.ul.p(MelmeTro.DynamicscrmadoOps.Connection.Attribute_UseNameForPickListValue), true);

                    if (context.W != null && context.W.C() != null && context.W.C().ahh != null)
                    {
                        // The alias map is assigned only here, so AppendAttributeElements above
                        // resolved names with whatever tableAliases held before. tableName is the
                        // alias registered for the main table ahg, or ahg itself when Hc returns
                        // true for that lookup. AppendFetchFilter keeps dotted WHERE columns only
                        // when they start with tableName and a dot.
                        tableAliases = context.W.C().W;
                        string tableName = tableAliases.Uf(context.W.aiu.ahg);
                        if (StringHelper.Hc(tableName))
                        {
                            tableName = context.W.aiu.ahg;
                        }

                        this.AppendFetchFilter(context.W.C().ahh, conditions, context.uk, columns, context.W.C().ahe, "    ", useNames, tableName);

                        // The filter wrapper is written only when at least one condition was
                        // produced. A WHERE tree made wholly of other tables' columns therefore
                        // leaves no filter element.
                        if (conditions.Length > 0)
                        {
                            filters += "    <filter>\r\n";
                            filters += conditions.ToString();
                            filters += "    </filter>\r\n";
                        }
                    }

                    if (context.W.aiu != null && context.W.aiu.ahi != null)
                    {
                        AttributeList<OrderItem> orderItems = context.W.aiu.ahi;
                        string orderColumn;
                        string mainTable;
                        using (var orderEnum = orderItems.q())
                        {
                            while (orderEnum.MoveNext())
                            {
                                OrderItem order = orderEnum.Current;

                                // Order columns are lowercased and compared with the lowercased
                                // main table name. When the query has joins, items without that
                                // table prefix are skipped, because JOIN_QUERY writes the joined
                                // table's orders. When the prefix is present, it is handed to M
                                // with an empty replacement before matching.
                                orderColumn = order.aip.ToLower();
                                mainTable = context.W.aiu.ahg.ToLower();
                                if (context.W.aiu.ahk != null && context.W.aiu.ahk.R() > 0)
                                    if (!orderColumn.StartsWith(mainTable + "."))
                                        continue;
                                if (orderColumn.StartsWith(mainTable + "."))
                                {
                                    orderColumn = StringHelper.M(orderColumn, mainTable + ".", "");
                                }

                                using (var columnEnum = columns.q())
                                {
                                    while (columnEnum.MoveNext())
                                    {
                                        MIRORELItem column = columnEnum.Current;
                                        if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), orderColumn))
                                        {
                                            // FetchXML output uses the internalcolumnname pieces.
                                            // The select and order-by lists above use originalname
                                            // instead.
                                            string[] internalNames = StringHelper.Hr(column.GetAttr("internalcolumnname"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                            string[] dataTypes = StringHelper.Hr(column.GetAttr("datasourcedatatype"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                            for (int index = 0; index < internalNames.Length; index++)
                                            {
                                                // With aggregates present, orders refer to an alias
                                                // rather than an attribute. Every piece takes its
                                                // type from dataTypes[0], and descending is "true"
                                                // only for Desc. Example: an aggregate query ordered
                                                // by a one-piece money column named revenue, Asc,
                                                // writes <order alias="revenue"
                                                // descending="false"/>.
                                                if (hasAggregate)
                                                {
                                                    orders += StringHelper.Hl("    <order alias=\"{0}\" descending=\"{1}\"/>\r\n", new string[] { GetAttributeName(internalNames[index], dataTypes[0]), order.aiq == SortDirection.Desc ? "true" : "false" });
                                                }
                                                else
                                                {
                                                    orders += StringHelper.Hl("    <order attribute=\"{0}\" descending=\"{1}\"/>\r\n", new string[] { GetAttributeName(internalNames[index], dataTypes[0]), order.aiq == SortDirection.Desc ? "true" : "false" });
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Group-by tokens still left in ahj become grouped attributes, using the
                    // lowercased token text as both name and alias, with no GetAttributeName
                    // mapping. AppendAttributeElements removes each token it has already written
                    // from ahj, so a selected grouped column is not written twice.
                    if (context.W.aiu != null && context.W.aiu.ahj != null)
                    {
                        AttributeList<SqlToken> groupBy = context.W.aiu.ahj;
                        using (var groupEnum = groupBy.q())
                        {
                            while (groupEnum.MoveNext())
                            {
                                SqlToken group = groupEnum.Current;
                                attributes.Append(StringHelper.Hl("    <attribute name=\"{0}\" alias=\"{0}\" groupby=\"true\"/>\r\n", new string[] { group.Text.ToLower() }));
                            }
                        }
                    }

                    // Attributes come first, then orders, then the filter.
                    fetch = attributes.ToString() + orders + filters;
                    return fetch;
                }
                else if (TextHelper.UT(name, "JOIN_QUERY"))
                {
                    // Builds the content for the joined table: attribute elements indented by six
                    // spaces, then its filter, then its orders. It makes four passes over the
                    // joins: one checks that each join condition names real columns, and the
                    // others write attributes, filters and orders in turn.
                    string joinAttributes = "";
                    string filters = "";
                    string orders = "";
                    AttributeList<JoinEntry> joins;

                    if (context.W.aiu != null && context.W.aiu.ahk != null)
                    {
                        joins = context.W.aiu.ahk;
                        using (var joinEnum = joins.q())
                        {
                            while (joinEnum.MoveNext())
                            {
                                JoinEntry join = joinEnum.Current;
                                // join.aio must already hold the join comparison. IsJoinCondition
                                // stores it there during ExtractJoinCriteria, which the
                                // join-criteria branches run when aio is null. The
                                // ExtractJoinCriteria call further down in this branch comes after
                                // this read.
                                ComparisonNode condition = (ComparisonNode)join.aio;
                                string leftName = ResolveAliasedName(condition.aig.Text).ToLower();
                                string rightName = ResolveAliasedName(condition.aii.Text).ToLower();
                                string mainTable = context.W.aiu.ahg.ToLower();
                                string joinTable = join.d.ToLower();
                                string joinColumn = "";
                                string mainColumn = "";
                                // Either side of the condition may name the joined table. Example:
                                // with main table account and join table contact,
                                // "contact.parentid = account.accountid" gives joinColumn parentid
                                // and mainColumn accountid. If neither arrangement fits, both stay
                                // empty, and the checks below then look up an empty column name.
                                if (leftName.StartsWith(joinTable + ".") && rightName.StartsWith(mainTable + "."))
                                {
                                    joinColumn = leftName.Replace(joinTable + ".", "");
                                    mainColumn = rightName.Replace(mainTable + ".", "");
                                }
                                else if (rightName.StartsWith(joinTable + ".") && leftName.StartsWith(mainTable + "."))
                                {
                                    joinColumn = rightName.Replace(joinTable + ".", "");
                                    mainColumn = leftName.Replace(mainTable + ".", "");
                                }

                                // context.ui gives the metadata rows for a lowercased table name.
                                // A join column missing from those rows stops translation with an
                                // error naming the column and the table.
                                AttributeList<MIRORELItem> joinColumns = context.ui.Uf(joinTable);
                                bool found = false;
                                using (var columnEnum = joinColumns.q())
                                {
                                    while (columnEnum.MoveNext())
                                    {
                                        MIRORELItem column = columnEnum.Current;
                                        if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), joinColumn))
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                }

                                if (!found)
                                {
                                    throw new ConnectorException("The column " + joinColumn + " does not belong to the table " + joinTable + ".");
                                }

                                // The same existence check is repeated for the main table's side
                                // of the condition.
                                found = false;
                                AttributeList<MIRORELItem> mainColumns = context.ui.Uf(mainTable);
                                using (var columnEnum = mainColumns.q())
                                {
                                    while (columnEnum.MoveNext())
                                    {
                                        MIRORELItem column = columnEnum.Current;
                                        if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), mainColumn))
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                }

                                if (!found)
                                {
                                    throw new ConnectorException("The column " + mainColumn + " does not belong to the table " + mainTable + ".");
                                }
                            }
                        }
                    }

                    StringBuilder conditions = new StringBuilder();
                    if (context.W.aiu != null && context.W.aiu.ahk != null)
                    {
                        joins = context.W.aiu.ahk;
                        using (var joinEnum = joins.q())
                        {
                            while (joinEnum.MoveNext())
                            {
                                JoinEntry join = joinEnum.Current;
                                AttributeList<MIRORELItem> joinColumns = context.ui.Uf(join.d.ToLower());
                                // A select list of exactly one "*" gives the joined table all its
                                // attributes, once for each join.
                                if (context.W.C().ahe.R() == 1 && "*".Equals(context.W.C().ahe.Uf(0).U))
                                {
                                    joinAttributes += "      <all-attributes/>\r\n";
                                }
                                else
                                {
                                    using (var selectEnum = context.W.C().ahe.q())
                                    {
                                        while (selectEnum.MoveNext())
                                        {
                                            ColumnAssignment selected = selectEnum.Current;
                                            // Function items are skipped. Plain items are kept
                                            // only when their alias-resolved name starts with the
                                            // join table and a dot; element 1 of Hr's result for
                                            // the dot is then the column. This loop has no break,
                                            // so every metadata row matching the name adds its
                                            // elements.
                                            if (!(selected is ColumnContext))
                                            {
                                                string selectedName = ResolveAliasedName(selected.U).ToLower();
                                                if (!selectedName.StartsWith(join.d.ToLower() + "."))
                                                {
                                                    continue;
                                                }

                                                string columnName = StringHelper.Hr(selectedName, ".")[1];
                                                if (columnName.Equals("*"))
                                                {
                                                    joinAttributes += "      <all-attributes/>\r\n";
                                                }
                                                else
                                                {
                                                    using (var columnEnum = joinColumns.q())
                                                    {
                                                        while (columnEnum.MoveNext())
                                                        {
                                                            MIRORELItem column = columnEnum.Current;
                                                            if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), columnName))
                                                            {
                                                                string[] internalNames = StringHelper.Hr(column.GetAttr("internalcolumnname"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                                                string[] dataTypes = StringHelper.Hr(column.GetAttr("datasourcedatatype"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                                                for (int index = 0; index < internalNames.Length; index++)
                                                                {
                                                                    // Each internal-name piece becomes a plain attribute
                                                                    // element with its own type piece.
                                                                    joinAttributes += StringHelper.Hl("      <attribute name=\"{0}\"/>\r\n", new string[] { GetAttributeName(internalNames[index], dataTypes[index]) });
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    bool useNames = StringHelper.Hc(context.ul.p(MelmeTro.DynamicscrmadoOps.Connection.Attribute_UseNameForPickListValue), true);
                    if (context.W != null && context.W.C() != null && context.W.C().ahh != null && context.W.aiu.ahk != null)
                    {
                        joins = context.W.aiu.ahk;
                        using (var joinEnum = joins.q())
                        {
                            while (joinEnum.MoveNext())
                            {
                                JoinEntry join = joinEnum.Current;
                                AttributeList<MIRORELItem> joinColumns = context.ui.Uf(join.d.ToLower());
                                tableAliases = context.W.C().W;
                                string tableName = tableAliases.Uf(join.d);
                                if (StringHelper.Hc(tableName))
                                {
                                    tableName = join.d;
                                }

                                // ExtractJoinCriteria replaces the stored WHERE tree with one that
                                // lacks the join comparisons found under And nodes. It also
                                // records each of them on its join's aio, and the new tree stays
                                // in context for later calls. The filter is then built against the
                                // joined table's rows and alias, so dotted conditions on other
                                // tables are dropped.
                                context.W.C().ahh = this.ExtractJoinCriteria(context.W.C().ahh, context.ui, context.W.C().ahk);
                                this.AppendFetchFilter(context.W.C().ahh, conditions, context.uk, joinColumns, context.W.C().ahe, "    ", useNames, tableName);
                                if (conditions.Length > 0)
                                {
                                    filters += "    <filter>\r\n";
                                    filters += conditions.ToString();
                                    filters += "    </filter>\r\n";
                                }
                            }
                        }
                    }

                    if (context.W.aiu != null && context.W.aiu.ahi != null)
                    {
                        joins = context.W.aiu.ahk;
                        using (var joinEnum = joins.q())
                        {
                            while (joinEnum.MoveNext())
                            {
                                JoinEntry join = joinEnum.Current;
                                AttributeList<OrderItem> orderItems = context.W.aiu.ahi;
                                AttributeList<MIRORELItem> joinColumns = context.ui.Uf(join.d.ToLower());
                                using (var orderEnum = orderItems.q())
                                {
                                    while (orderEnum.MoveNext())
                                    {
                                        OrderItem order = orderEnum.Current;
                                        string orderColumn = order.aip.ToLower();
                                        string joinTable = join.d.ToLower();
                                        // Inside this loop, ahk is the list being walked, so its
                                        // null test always passes. Any order item without the
                                        // join-table prefix is therefore skipped; main-table
                                        // orders belong to the FetchXML branch.
                                        if (context.W.aiu.ahk != null && !orderColumn.StartsWith(joinTable + "."))
                                        {
                                            continue;
                                        }

                                        if (orderColumn.StartsWith(joinTable + "."))
                                        {
                                            orderColumn = StringHelper.M(orderColumn, joinTable + ".", "");
                                        }

                                        using (var columnEnum = joinColumns.q())
                                        {
                                            while (columnEnum.MoveNext())
                                            {
                                                MIRORELItem column = columnEnum.Current;
                                                if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), orderColumn))
                                                {
                                                    string[] internalNames = StringHelper.Hr(column.GetAttr("internalcolumnname"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                                    string[] dataTypes = StringHelper.Hr(column.GetAttr("datasourcedatatype"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                                    for (int index = 0; index < internalNames.Length; index++)
                                                    {
                                                        // Every piece takes dataTypes[0]. Plain attribute
                                                        // orders are written here even when the query has
                                                        // aggregates.
                                                        orders += StringHelper.Hl("    <order attribute=\"{0}\" descending=\"{1}\"/>\r\n", new string[] { GetAttributeName(internalNames[index], dataTypes[0]), order.aiq == SortDirection.Desc ? "true" : "false" });
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Attributes come first, then filters, then orders; the FetchXML branch places
                    // orders before filters.
                    return joinAttributes + filters + orders;
                }
                else if (TextHelper.UT(name, JoinTypeAttr))
                {
                    // More than one join is rejected. With exactly one, the join type text t of
                    // the first entry in context.W.C().ahk is returned; with none, the result is
                    // empty. The count is read from aiu.ahk, but the entry comes from C().ahk.
                    if (context.W.aiu != null)
                    {
                        if (context.W.aiu.ahk.R() > 1)
                        {
                            throw new ConnectorException("The current version does not support more than two tables in a JOIN.");
                        }
                        else if (context.W.aiu.ahk.R() == 1)
                        {
                            JoinEntry join = context.W.C().ahk.Uf(0);
                            return join.t;
                        }
                    }
                }
                else if (TextHelper.UT(name, JoinCriteriaLeftAttr))
                {
                    // Uses the first join only. If its comparison is not yet known,
                    // ExtractJoinCriteria is run for its side effect of filling join.aio, and the
                    // tree it returns is discarded. The left operand text then goes through
                    // GetJoinColumnName; if no comparison was found, the branch yields the empty
                    // result.
                    JoinEntry join = context.W.C().ahk.Uf(0);
                    // The alias map must be set before ExtractJoinCriteria, because
                    // IsJoinCondition resolves both operands with it.
                    tableAliases = context.W.C().W;
                    if (join.aio == null)
                    {
                        this.ExtractJoinCriteria(context.W.C().ahh, context.ui, context.W.C().ahk);
                    }
                    if (join.aio != null)
                    {
                        ComparisonNode condition = (ComparisonNode)join.aio;
                        return this.GetJoinColumnName(condition.aig.Text);
                    }
                }
                else if (TextHelper.UT(name, JoinCriteriaRightAttr))
                {
                    // Mirror of the left branch, returning the right operand aii instead.
                    JoinEntry join = context.W.C().ahk.Uf(0);
                    tableAliases = context.W.C().W;

                    if (join.aio == null)
                    {
                        this.ExtractJoinCriteria(context.W.C().ahh, context.ui, context.W.C().ahk);
                    }
                    if (join.aio != null)
                    {
                        ComparisonNode condition = (ComparisonNode)join.aio;
                        return this.GetJoinColumnName(condition.aii.Text);
                    }
                }
                else if (TextHelper.UT(name, AggregateAttr))
                {
                    // Returns the attribute text aggregate="true" as soon as any select item
                    // contains an aggregate at any depth. A select list without one gives "", and
                    // a missing select list also ends in the empty result.
                    if (context.W.C().ahe != null)
                    {
                        using (var selectEnum = context.W.C().ahe.q())
                        {
                            while (selectEnum.MoveNext())
                            {
                                ColumnAssignment selected = selectEnum.Current;
                                if (ContainsAggregate(selected, context))
                                {
                                    return "aggregate=\"true\"";
                                }
                            }
                        }

                        return "";
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception raised in the try, including the ConnectorExceptions thrown
                // above, reaches the caller as a new ConnectorException whose text StringHelper.Hg
                // builds from it.
                throw new ConnectorException(StringHelper.Hg(ex));
            }
            return "";
        }

        /// <summary>
        /// Depth-first search. A ColumnContext node counts when yj.c returns true for it; otherwise
        /// each argument from s() is searched in turn. Other node types are never aggregates.
        /// Example: a non-aggregate function whose argument is count(x) returns true through the
        /// recursive call on that argument.
        /// </summary>
        private bool ContainsAggregate(ColumnAssignment node, QueryContext context)
        {
            if (node is ColumnContext)
            {
                ColumnContext function = (ColumnContext)node;
                if (context.ul.yj.c(function))
                {
                    return true;
                }

                using (var argEnum = function.s().q())
                {
                    while (argEnum.MoveNext())
                    {
                        ColumnAssignment argument = argEnum.Current;
                        if (ContainsAggregate(argument, context))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the attribute element or elements for one select item into output. The name is
        /// alias-resolved and lowercased. A dotted name is kept only for the main table ahg and
        /// reduced to its column. The first matching metadata row yields one element per
        /// internalcolumnname piece: an aggregate element for an aggregate function, a groupby
        /// element when hasAggregate is set, and a plain element otherwise.
        /// </summary>
        private void AppendAttributeElements(ColumnAssignment node, QueryContext context, StringBuilder output, AttributeList<MIRORELItem> columns, bool isCrm4, bool hasAggregate, bool[] allAttributes)
        {
            string fullName = ResolveAliasedName(node.U).ToLower();
            string columnName = fullName;
            bool isCount = false;
            if (node is ColumnContext)
            {
                ColumnContext function = (ColumnContext)node;
                if (context.ul.yj.c(function))
                {
                    // An aggregate takes exactly one argument. That argument's own name, which is
                    // not alias-resolved, replaces the function's name for column matching.
                    if (function.t.Ug() != 1)
                    {
                        throw new ConnectorException("The count of the parameters must be 1.");
                    }

                    ColumnAssignment argument = (ColumnAssignment)function.t.UX(0);
                    fullName = argument.U.ToLower();
                    columnName = fullName;
                    string functionName = function.U.ToLower();
                    // count is remembered so that count(*) is matched to a key column below rather
                    // than becoming all-attributes.
                    if (functionName.Equals("count"))
                    {
                        isCount = true;
                    }

                    if (functionName.Equals(
                        "count_distinct") &&
                        columnName.Equals("*"))
                    {
                        throw new ConnectorException("* is invalid for the COUNT_DISTINCT function.");
                    }

                    // CRM 4.0 accepts only count and count_distinct.
                    if (isCrm4 && (functionName.Equals("count") == false) && (functionName.Equals("count_distinct") == false))
                    {
                        throw new ConnectorException("The aggregate function " + functionName + " used in the query is not supported by CRM 4.0.");
                    }
                }
                else
                {
                    // A non-aggregate function contributes its arguments' attributes through
                    // recursion. Its own resolved name still goes through the matching below
                    // afterwards.
                    using (var argEnum = function.s().q())
                    {
                        while (argEnum.MoveNext())
                        {
                            ColumnAssignment argument = argEnum.Current;
                            this.AppendAttributeElements(argument, context, output, columns, isCrm4, hasAggregate, allAttributes);
                        }
                    }
                }
            }

            // A column qualified by another table returns without output, because JOIN_QUERY
            // writes the joined table's attributes.
            if (fullName.Contains("."))
            {
                if (!fullName.StartsWith(context.W.aiu.ahg.ToLower() + "."))
                {
                    return;
                }
                columnName = StringHelper.Hr(fullName, ".")[1];
            }

            if (columnName.Equals("*") && !isCount)
            {
                output.Append("    <all-attributes/>\r\n");
                allAttributes[0] = true;
            }
            else
            {
                using (var columnEnum = columns.q())
                {
                    while (columnEnum.MoveNext())
                    {
                        MIRORELItem column = columnEnum.Current;
                        string[] internalNames = null;
                        string[] dataTypes = null;

                        // For count(*), the first row for which Hc returns true on IsKeyKey stands
                        // in for *; otherwise rows are matched by ColumnNameAttr. The break after
                        // the element loop means only the first row that yields names is written.
                        if (columnName.Equals("*") && StringHelper.Hc(column.GetAttr(SchemaHelper.IsKeyKey), false) && isCount)
                        {
                            internalNames = StringHelper.Hr(column.GetAttr("internalcolumnname"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                            dataTypes = StringHelper.Hr(column.GetAttr("datasourcedatatype"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                        }
                        else
                        {
                            if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), columnName))
                            {
                                internalNames = StringHelper.Hr(column.GetAttr("internalcolumnname"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                                dataTypes = StringHelper.Hr(column.GetAttr("datasourcedatatype"), MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                            }
                        }

                        if (internalNames != null && dataTypes != null)
                        {
                            for (int index = 0; index < internalNames.Length; index++)
                            {
                                // Aggregate elements take the function name as the aggregate
                                // value, except count_distinct, which becomes countcolumn with
                                // distinct="true". The alias comes from AttributeParser.l and is
                                // lowercased. Example: count_distinct over a string column whose
                                // internal name is emailaddress1 writes name "emailaddress1",
                                // aggregate "countcolumn" and the distinct attribute.
                                if (node is ColumnContext)
                                {
                                    string functionName = node.U.ToLower();
                                    string distinct = "";
                                    if (functionName.Equals("count_distinct"))
                                    {
                                        functionName = "countcolumn";
                                        distinct = "distinct=\"true\"";
                                    }

                                    string alias = AttributeParser.l((ColumnContext)node);
                                    output.Append(StringHelper.Hl("    <attribute name=\"{0}\" alias=\"{1}\" aggregate=\"{2}\" {3}/>\r\n", new string[] { GetAttributeName(internalNames[index], dataTypes[index]), alias.ToLower(), functionName, distinct }));
                                }
                                else if (hasAggregate)
                                {
                                    // With aggregates present, a plain column must appear in GROUP
                                    // BY, compared through UT against the unresolved select name.
                                    // The matched token is removed from ahj, so the FetchXML
                                    // branch's group loop does not write it again. A column
                                    // outside the group stops translation.
                                    bool inGroup = false;
                                    if (context.W.aiu != null && context.W.aiu.ahj != null)
                                    {
                                        AttributeList<SqlToken> groupBy = context.W.aiu.ahj;
                                        using (var groupEnum = groupBy.q())
                                        {
                                            while (groupEnum.MoveNext())
                                            {
                                                SqlToken group = groupEnum.Current;
                                                string groupName = group.Text;
                                                if (TextHelper.UT(groupName, node.U))
                                                {
                                                    inGroup = true;
                                                    context.W.aiu.ahj.Remove(group);
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    if (inGroup)
                                    {
                                        output.Append(StringHelper.Hl("    <attribute name=\"{0}\" alias=\"{0}\" groupby=\"true\"/>\r\n", new string[] { GetAttributeName(internalNames[index], dataTypes[index]) }));
                                    }
                                    else
                                    {
                                        throw new ConnectorException("The column " + node.U + " should belong to the group when using aggregate functions.");
                                    }
                                }
                                else
                                {
                                    output.Append(StringHelper.Hl("    <attribute name=\"{0}\" />\r\n", new string[] { GetAttributeName(internalNames[index], dataTypes[index]) }));
                                }
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a join operand into the column name reported for the join criteria. The name is
        /// lowercased and alias-resolved. An _id ending is handed to M with an empty replacement. A
        /// name ending in .id becomes: first piece, a dot, then the first piece followed by id.
        /// Example: if account.id splits into account and id, the result is account.accountid.
        /// </summary>
        private string GetJoinColumnName(string name)
        {
            name = ResolveAliasedName(name.ToLower());
            if (name.EndsWith("_id"))
            {
                name = StringHelper.M(name, "_id", "");
            }

            if (name.EndsWith(".id"))
            {
                string[] parts = StringHelper.Hr(name, ".");
                name = parts[0] + "." + parts[0] + "id";
            }
            string result = name;
            return result;
        }

        /// <summary>
        /// Rewrites a dotted name as table.column. The table is the second-to-last piece, mapped
        /// back from alias to table through tableAliases; the column is the last piece, and any
        /// earlier pieces are dropped. A name with no dot, or with a dot only at position 0, comes
        /// back unchanged. Example: with account registered under alias a, a.name becomes
        /// account.name.
        /// </summary>
        private string ResolveAliasedName(string name)
        {
            if (name.IndexOf('.') > 0)
            {
                string[] parts = StringHelper.Hr(name, ".");
                string table = parts[parts.Length - 2];
                string column = parts[parts.Length - 1];
                table = ResolveTableName(table, tableAliases);
                string result = table + "." + column;
                return result;
            }
            else
            {
                return name;
            }
        }

        /// <summary>
        /// Writes the condition block or blocks for one WHERE comparison in the Criteria schema.
        /// The uppercased SQL operator picks a ConditionOperator name. An operator outside the
        /// list, such as IN or BETWEEN, leaves it empty. The column is replaced by a selected
        /// item's U when that item's H equals it exactly, with the last such item winning.
        /// </summary>
        private void AppendComparisonCriteria(ComparisonNode comparison, StringBuilder output, AttributeList<ValueItem> parameters, AttributeList<MIRORELItem> columns, AttributeList<ColumnAssignment> selected, bool isLegacy,
            bool commitValues)
        {
            string sqlOperator = comparison.aih.ToUpper();

            string conditionOperator = "";
            if (sqlOperator.Equals("="))
            {
                conditionOperator = "Equal";
            }
            else if (sqlOperator.Equals(">="))
            {
                conditionOperator = "GreaterEqual";
            }
            else if (sqlOperator.Equals("<>") || sqlOperator.Equals("!="))
            {
                conditionOperator = "NotEqual";
            }
            else if (sqlOperator.Equals("<="))
            {
                conditionOperator = "LessEqual";
            }
            else if (sqlOperator.Equals("<"))
            {
                conditionOperator = "LessThan";
            }
            else if (sqlOperator.Equals(">"))
            {
                conditionOperator = "GreaterThan";
            }
            else if (sqlOperator.Equals("IS"))
            {
                conditionOperator = "Null";
            }
            else if (sqlOperator.Equals("IS NOT"))
            {
                conditionOperator = "NotNull";
            }
            else if (sqlOperator.Equals("CONTAINS"))
            {
                conditionOperator = "Contains";
            }
            else if (sqlOperator.Equals("LIKE"))
            {
                conditionOperator = "Like";
            }
            else if (sqlOperator.Equals("NOT LIKE"))
            {
                conditionOperator = "NotLike";
            }

            string columnName = comparison.aig.Text;
            using (var selectEnum = selected.q())
            {
                while (selectEnum.MoveNext())
                {
                    ColumnAssignment item = selectEnum.Current;
                    if (item.H.Equals(columnName))
                    {
                        columnName = item.U;
                    }
                }
            }

            // The type defaults to string when no row matches or the row has no type. values holds
            // the row's value list for GetPropertyCommitValue.
            string dataType = "string";
            string values = "";
            using (var columnEnum = columns.q())
            {
                while (columnEnum.MoveNext())
                {
                    MIRORELItem column = columnEnum.Current;
                    if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), columnName))
                    {
                        string sourceType = column.GetAttr("datasourcedatatype");
                        columnName = column.GetAttr("originalname");
                        values = column.GetAttr("values");
                        if (sourceType != null && sourceType.Length > 0)
                        {
                            dataType = sourceType.ToLower();
                        }
                        break;
                    }
                }
            }

            // For a single column, attributeName is the row's originalname; the composite case
            // below uses the key pieces instead.
            string attributeName = columnName;
            string value = comparison.aii.IsParameter() ? GetParameterValue(parameters, comparison.aii.Text) : comparison.aii.Text;

            // A composite key is one whose originalname contains MultiPrimaryKeySplitter. It needs
            // = and equal counts of names, values and types, and it becomes an And group with one
            // nested filter per key part. Example: two key names with value pieces x and y give
            // two conditions, first name = x and second name = y.
            if (columnName.Contains(MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter))
            {
                if (!conditionOperator.Equals("Equal"))
                {
                    throw new ConnectorException("'" + comparison.aig.Text + "' is a combined primary key and cannot be used with any other comparison except '='.");
                }
                string[] keyNames = StringHelper.Hr(columnName, MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                // Values are split with MultiPrimaryKeyValueSplitter, while names and types use
                // MultiPrimaryKeySplitter.
                string[] keyValues = StringHelper.Hr(value, MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeyValueSplitter);
                string[] keyTypes = StringHelper.Hr(dataType, MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                if (!((keyNames.Length == keyValues.Length) && (keyNames.Length == keyTypes.Length)))
                {
                    throw new ConnectorException(columnName + " has an incorrect format in the WHERE clause.");
                }

                this.OpenFilters(output, isLegacy, FilterOperator2.Conditions_And);

                for (int index = 0; index < keyNames.Length; index++)
                {
                    this.OpenFilter(output, false, isLegacy);
                    this.AppendCondition(output, keyNames[index], keyTypes[index], keyValues[index], conditionOperator, "", isLegacy, commitValues);
                    this.CloseFilter(output, false, isLegacy);
                }

                this.CloseFilters(output, isLegacy);
            }
            else
            {
                this.AppendCondition(output, attributeName, dataType, value, conditionOperator, values, isLegacy, commitValues);
            }
        }

        /// <summary>
        /// Recursively mirrors the WHERE tree. Each node gets a Filter element, or Criteria at the
        /// root. A comparison writes its conditions inside; a logical node writes its
        /// FilterOperator and a Filters list holding its aid child, then its U child. Example: a =
        /// 1 AND b = 2 in the 2011 schema gives Criteria, FilterOperator And, Filters, then two
        /// FilterExpression elements, each with one Conditions block.
        /// </summary>
        private void AppendCriteria(FilterNode filter, StringBuilder output, AttributeList<ValueItem> parameters, AttributeList<MIRORELItem> columns, AttributeList<ColumnAssignment> selected,
            bool isRoot, bool isLegacy, bool commitValues)
        {
            this.OpenFilter(output, isRoot, isLegacy);

            if (filter is ComparisonNode)
            {
                this.AppendComparisonCriteria((ComparisonNode)filter, output, parameters, columns, selected, isLegacy, commitValues);
            }
            else if (filter is LogicalNode)
            {
                LogicalNode logical = (LogicalNode)filter;
                this.OpenFilters(output, isLegacy, logical.W);
                this.AppendCriteria(logical.aid, output, parameters, columns, selected, false, isLegacy, commitValues);
                this.AppendCriteria(logical.U, output, parameters, columns, selected, false, isLegacy, commitValues);
                this.CloseFilters(output, isLegacy);
            }

            this.CloseFilter(output, isRoot, isLegacy);
        }

        /// <summary>
        /// Converts and writes one condition. Datetime values are rewritten by StringHelper.i with
        /// an ISO-style pattern that includes an offset. For Like and NotLike every % is doubled,
        /// so 50% becomes 50%%. With commitValues on, a statuscode type is refused and the value
        /// passes through GetPropertyCommitValue.
        /// </summary>
        private void AppendCondition(StringBuilder output, string attributeName, string dataType, string value, string conditionOperator, string values, bool isLegacy, bool commitValues)
        {
            string converted = value;
            if (dataType.Equals("datetime"))
            {
                converted = StringHelper.i(converted, "", "yyyy-MM-dd'T'HH:mm:sszzz");
            }

            if (conditionOperator.Equals("Like") || conditionOperator.Equals("NotLike"))
            {
                converted = converted.Replace("%", "%%");
            }

            if (commitValues)
            {
                if (dataType.ToLower().Equals("statuscode"))
                {
                    throw new ConnectorException("Specifying the StatusCode field in the WHERE clause is not supported.");
                }

                converted = MelmeTro.DynamicscrmadoOps.Core.GetPropertyCommitValue(attributeName, dataType, converted, values, null);
            }

            if (!StringHelper.Hc(converted))
            {
                converted = StringHelper.HJ(converted);
            }

            // Null and NotNull omit the Values element in both schemas. Legacy output uses the
            // name and value from GetLegacyValue. The 2011 output uses GetTypedValue's array of
            // name, xsd type, type namespace and value, building an anyType element whose d prefix
            // is bound to that namespace.
            if (isLegacy)
            {
                string[] legacy = GetLegacyValue(attributeName, dataType, converted);
                output.Append("<quer:Conditions>        <quer:Condition>          <quer:AttributeName>" + legacy[0] + "</quer:AttributeName>          <quer:Operator>" + conditionOperator + "</quer:Operator>");
                if (!(conditionOperator.Equals("Null") || conditionOperator.Equals("NotNull")))
                {
                    output.Append("         <quer:Values>\n           <quer:Value>" + legacy[1] + "</quer:Value>\n         </quer:Values>\n");
                }

                output.Append("        </quer:Condition>\n     </quer:Conditions>\n");
            }
            else
            {
                string[] typed = GetTypedValue(attributeName, dataType, converted);
                output.Append("<b:Conditions>\n        <b:ConditionExpression>\n            <b:AttributeName>" + typed[0] + "</b:AttributeName>\n            <b:Operator>" + conditionOperator + "</b:Operator>\n");
                if (!(conditionOperator.Equals("Null") || conditionOperator.Equals("NotNull")))
                {
                    output.Append("            <b:Values>\n                <anyType i:type='d:" + typed[1] + "' \n                xmlns='http://schemas.microsoft.com/2003/10/Serialization/Arrays' \n                xmlns:d='" + typed[2] + "'>" + typed[3] + "</anyType>\n            </b:Values>\n");
                }

                output.Append("        </b:ConditionExpression>\n     </b:Conditions>\n");
            }
        }

        /// <summary>
        /// isRoot selects the Criteria element, which carries the schema's namespace declaration;
        /// nested levels use Filter or FilterExpression. CloseFilter must be called with the same
        /// flags to close the matching tag.
        /// </summary>
        private void OpenFilter(StringBuilder output, bool isRoot, bool isLegacy)
        {
            if (isRoot)
            {
                output.Append(isLegacy ? "<quer:Criteria xmlns:quer=\"http://schemas.microsoft.com/crm/2006/Query\">"
                    : "<b:Criteria xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\">");
            }
            else
            {
                output.Append(isLegacy ? "<quer:Filter>" : "<b:FilterExpression>");
            }
        }

        private void CloseFilter(StringBuilder output, bool isRoot, bool isLegacy)
        {
            if (isRoot)
            {
                output.Append(isLegacy ? "</quer:Criteria>" : "</b:Criteria>");
            }
            else
            {
                output.Append(isLegacy ? "</quer:Filter>" : "</b:FilterExpression>");
            }
        }

        /// <summary>
        /// Writes the operator and opens the Filters list. A FilterOperator2 other than And or Or
        /// writes only the opening Filters tag. Each call needs a later CloseFilters.
        /// </summary>
        private void OpenFilters(StringBuilder output, bool isLegacy, FilterOperator2 filterOperator)
        {
            if (filterOperator.Equals(FilterOperator2.Conditions_And))
            {
                output.Append(isLegacy ? "<quer:FilterOperator>And</quer:FilterOperator>" : "<b:FilterOperator>And</b:FilterOperator>");
            }
            else if (filterOperator.Equals(FilterOperator2.Conditions_Or))
            {
                output.Append(isLegacy ? "<quer:FilterOperator>Or</quer:FilterOperator>" : "<b:FilterOperator>Or</b:FilterOperator>");
            }
            output.Append(isLegacy ? "<quer:Filters>" : "<b:Filters>");
        }

        private void CloseFilters(StringBuilder output, bool isLegacy)
        {
            output.Append(isLegacy ? "</quer:Filters>" : "</b:Filters>");
        }

        /// <summary>
        /// Maps a column data type to the xsd type name and namespace used in the 2011 anyType
        /// element. Types are lowercased first. bigint becomes long; integer, picklist, state and
        /// status become int; memo becomes string; money becomes decimal; datetime becomes
        /// dateTime. calendarrules, entityname, managedproperty, partylist, virtual and unlisted
        /// types get an empty namespace, which the Hc check at the end turns into the
        /// unsupported-type error.
        /// </summary>
        private string[] GetTypedValue(string attributeName, string dataType, string value)
        {
            string typeName = dataType.ToLower();
            string typeNamespace = "";
            string typedValue = value;
            string name = attributeName;
            if (typeName.Equals("bigint"))
            {
                typeName = "long";
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("boolean"))
            {
                // Boolean text is lowercased, so True becomes true.
                typedValue = typedValue.ToLower();
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("calendarrules"))
            {
                typeNamespace = "";
            }
            else if (typeName.Equals("datetime"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
                typeName = "dateTime";
            }
            else if (typeName.Equals("decimal"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("double"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("entityname"))
            {
                typeNamespace = "";
            }
            else if (typeName.Equals("integer"))
            {
                typeName = "int";
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("lookup") || typeName.Equals("owner") || typeName.Equals("customer"))
            {
                // Lookup-like values are sent as guid under the name without its _id ending. J
                // receives 0 and Length - 3: for parentid_id, 11 characters, that is 0 and 8, the
                // length of parentid. The ending test here is case-sensitive, and a name without
                // _id is refused.
                typeName = "guid";
                typeNamespace = "http://schemas.microsoft.com/2003/10/Serialization/";
                if (name.EndsWith("_id"))
                {
                    name = TextHelper.J(name, 0, name.Length - 3);
                }
                else
                {
                    throw new ConnectorException("An Id field must be used to submit the Lookup, Customer, and Owner columns.");
                }
            }
            else if (typeName.Equals("managedproperty"))
            {
                typeNamespace = "";
            }
            else if (typeName.Equals("memo"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
                typeName = "string";
            }
            else if (typeName.Equals("money"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
                typeName = "decimal";
            }
            else if (typeName.Equals("partylist"))
            {
                typeNamespace = "";
            }
            else if (typeName.Equals("picklist"))
            {
                typeName = "int";
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("state"))
            {
                typeName = "int";
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("status"))
            {
                typeName = "int";
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("string"))
            {
                typeNamespace = "http://www.w3.org/2001/XMLSchema";
            }
            else if (typeName.Equals("guid") || typeName.Equals("uniqueidentifier"))
            {
                typeName = "guid";
                typeNamespace = "http://schemas.microsoft.com/2003/10/Serialization/";
            }
            else if (typeName.Equals("virtual"))
            {
                typeNamespace = "";
            }

            if (StringHelper.Hc(typeNamespace))
            {
                throw new ConnectorException("The data type " + dataType + " is not currently supported.");
            }
            string[] result = { name, typeName, typeNamespace, typedValue };
            return result;
        }

        /// <summary>
        /// The 2006 schema carries no type information, so only the name may change. Lookup, owner
        /// and customer columns need an _id ending, tested case-insensitively, and lose those three
        /// characters. The value is returned as given.
        /// </summary>
        private string[] GetLegacyValue(string attributeName, string dataType, string value)
        {
            string typeName = dataType.ToLower();
            string legacyValue = value;
            string name = attributeName;
            if (typeName.Equals("owner") || typeName.Equals("customer") || typeName.Equals("lookup"))
            {
                if (name.ToLower().EndsWith("_id"))
                {
                    name = TextHelper.J(name, 0, name.Length - 3);
                }
                else
                {
                    throw new ConnectorException("An Id field must be used to submit the Lookup, Customer, and Owner columns.");
                }
            }
            string[] result = { name, legacyValue };
            return result;
        }

        /// <summary>
        /// Finds the named parameter through AttributeParser.l and returns its aee value as text. A
        /// missing list, a missing item or a null aee gives null.
        /// </summary>
        private string GetParameterValue(AttributeList<ValueItem> parameters, string name)
        {
            if (parameters != null)
            {
                ValueItem item = AttributeParser.l(parameters, name);
                if (item != null && item.aee != null)
                {
                    return item.aee.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Writes FetchXML filter and condition elements for the WHERE tree, indenting two more
        /// spaces per level. And and Or nodes open a filter of that type. A node whose operator is
        /// neither, and whose right child is a comparison, writes its children with no wrapper. A
        /// comparison on a dotted column of a table other than tableName is dropped, which splits
        /// one WHERE tree between the main and joined tables.
        /// </summary>
        private void AppendFetchFilter(FilterNode filter, StringBuilder output, AttributeList<ValueItem> parameters, AttributeList<MIRORELItem> columns, AttributeList<ColumnAssignment> selected, string indent, bool commitValues, string tableName)
        {
            if (filter == null)
            {
                return;
            }
            else if (filter is LogicalNode)
            {
                LogicalNode logical = (LogicalNode)filter;
                string operatorLogic = "";
                switch (logical.W)
                {
                    case FilterOperator2.Conditions_And:
                        operatorLogic = "and";
                        break;
                    case FilterOperator2.Conditions_Or:
                        operatorLogic = "or";
                        break;
                }
                bool writeFilter = true;
                if ((logical.U is ComparisonNode) && operatorLogic.Equals(""))
                {
                    writeFilter = false;
                }

                if (writeFilter)
                {
                    output.Append(indent + "<filter type=\"" + operatorLogic + "\">\r\n");
                }

                if (logical.aid != null)
                {
                    this.AppendFetchFilter(logical.aid, output, parameters, columns, selected, indent + "  ", commitValues, tableName);
                }

                if (logical.U != null)
                {
                    this.AppendFetchFilter(logical.U, output, parameters, columns, selected, indent + "  ", commitValues, tableName);
                }

                if (writeFilter)
                {
                    output.Append(indent + "</filter>\r\n");
                }
            }
            else
            {
                ComparisonNode comparison = (ComparisonNode)filter;
                // Operators outside this list leave fetchOperator empty. CONTAINS, which the
                // Criteria path accepts, is one of them.
                string sqlOperator = comparison.aih.ToUpper();
                string fetchOperator = "";
                if (sqlOperator.Equals("="))
                {
                    fetchOperator = "eq";
                }
                else if (sqlOperator.Equals(">="))
                {
                    fetchOperator = "ge";
                }
                else if (sqlOperator.Equals("<>") || sqlOperator.Equals("!="))
                {
                    fetchOperator = "ne";
                }
                else if (sqlOperator.Equals("<="))
                {
                    fetchOperator = "le";
                }
                else if (sqlOperator.Equals("<"))
                {
                    fetchOperator = "lt";
                }
                else if (sqlOperator.Equals(">"))
                {
                    fetchOperator = "gt";
                }
                else if (sqlOperator.Equals("LIKE"))
                {
                    fetchOperator = "like";
                }
                else if (sqlOperator.Equals("NOT LIKE"))
                {
                    fetchOperator = "not-like";
                }
                else if (sqlOperator.Equals("IN"))
                {
                    fetchOperator = "in";
                }
                else if (sqlOperator.Equals("NOT IN"))
                {
                    fetchOperator = "not-in";
                }
                else if (sqlOperator.Equals("BETWEEN"))
                {
                    fetchOperator = "between";
                }
                else if (sqlOperator.Equals("NOT BETWEEN"))
                {
                    fetchOperator = "not-between";
                }
                else if (sqlOperator.Equals("BEGINSWITH"))
                {
                    fetchOperator = "begins-with";
                }
                else if (sqlOperator.Equals("NOT BEGINSWITH"))
                {
                    fetchOperator = "not-begin-with";
                }
                else if (sqlOperator.Equals("ENDSWITH"))
                {
                    fetchOperator = "ends-with";
                }
                else if (sqlOperator.Equals("NOT ENDSWITH"))
                {
                    fetchOperator = "not-end-with";
                }
                else if (sqlOperator.Equals("IS"))
                {
                    fetchOperator = "null";
                }
                else if (sqlOperator.Equals("IS NOT"))
                {
                    fetchOperator = "not-null";
                }

                // The alias match here ignores case, unlike the Criteria path, and the last
                // matching select item wins.
                string columnName = comparison.aig.Text;
                using (var selectEnum = selected.q())
                {
                    while (selectEnum.MoveNext())
                    {
                        ColumnAssignment item = selectEnum.Current;
                        if (columnName.Equals(item.H, StringComparison.OrdinalIgnoreCase))
                        {
                            columnName = item.U;
                        }
                    }
                }

                if (columnName.IndexOf(".") != -1)
                {
                    if (columnName.StartsWith(tableName + "."))
                    {
                        columnName = StringHelper.M(columnName, tableName + ".", "");
                    }
                    else
                        return;
                }

                // When no row matches, the name stays as written and the type is text. A composite
                // internal name narrows the operator to eq unless it is already null, not-null, ne
                // or eq.
                string dataType = "text";
                bool isDateTime = false;
                string values = "";
                using (var columnEnum = columns.q())
                {
                    while (columnEnum.MoveNext())
                    {
                        MIRORELItem column = columnEnum.Current;
                        if (column.GetAttr(SchemaHelper.ColumnNameAttr) != null && ListHelper.HW(column.GetAttr(SchemaHelper.ColumnNameAttr), columnName))
                        {
                            string sourceType = column.GetAttr("datasourcedatatype");
                            if (column.GetAttr("internalcolumnname").Contains(MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter))
                            {
                                if (!(fetchOperator.Equals("not-null") || fetchOperator.Equals("null") || fetchOperator.Equals("ne") || fetchOperator.Equals("eq")))
                                {
                                    fetchOperator = "eq";
                                }
                            }
                            // GetAttributeName is applied here to the whole internal name, and
                            // again below to each piece with its own type.
                            columnName = GetAttributeName(column.GetAttr("internalcolumnname"), sourceType);
                            values = column.GetAttr("values");
                            if (sourceType != null && sourceType.Length > 0)
                            {
                                dataType = sourceType.ToLower();
                            }
                            break;
                        }
                    }
                }

                // Names are split with TextHelper.UM and types with StringHelper.Hr, both on
                // MultiPrimaryKeySplitter. The types are then indexed in step with the names.
                string[] attributeNames = TextHelper.UM(columnName, MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                string[] dataTypes = StringHelper.Hr(dataType, MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeySplitter);
                string[] attributeValues = new string[attributeNames.Length];

                string value = comparison.aii.IsParameter() ? GetParameterValue(parameters, comparison.aii.Text) : comparison.aii.Text;
                // & is escaped first, so the entities made by the later replacements are not
                // escaped again. Example: a<b&c becomes a&lt;b&amp;c.
                value = value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

                // If the value splits into exactly as many pieces as there are names, each name
                // gets its own piece; otherwise every name gets the whole value. Example: two key
                // names and a two-piece value give one condition per piece.
                if (attributeNames.Length > 0 && StringHelper.Hr(value, MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeyValueSplitter).Length == attributeNames.Length)
                {
                    attributeValues = StringHelper.Hr(value, MelmeTro.DynamicscrmadoOps.Core.MultiPrimaryKeyValueSplitter);
                }
                else
                {
                    for (int index = 0; index < attributeValues.Length; index++)
                    {
                        attributeValues[index] = value;
                    }
                }

                for (int index = 0; index < attributeNames.Length; index++)
                {
                    this.AppendFetchCondition(GetAttributeName(attributeNames[index], dataTypes[index]), dataTypes[index], comparison, isDateTime, indent, output, fetchOperator, sqlOperator, commitValues, values, parameters, attributeValues[index]);
                }
            }
        }

        /// <summary>
        /// Finishes one condition. A datetime value is rebuilt through Clock.t and Hc, then
        /// formatted as yyyy-MM-dd'T'HH:mm:ss with a literal Z appended. A picklist value goes
        /// through GetPropertyCommitValue when commitValues is on.
        /// </summary>
        private void AppendFetchCondition(string attributeName, string dataType, ComparisonNode comparison, bool isDateTime, string indent, StringBuilder output, string fetchOperator, string sqlOperator, bool commitValues, string values, AttributeList<ValueItem> parameters, string value)
        {
            if (dataType.ToLower().Equals("datetime"))
            {
                var format = "yyyy-MM-dd'T'HH:mm:ss";
                var utc = Clock.t(value).Hc();
                value = utc.b(format) + "Z";
                isDateTime = true;
            }
            else if (dataType.ToLower().Equals("picklist") && commitValues)
            {
                value = MelmeTro.DynamicscrmadoOps.Core.GetPropertyCommitValue(attributeName, dataType, value, values, null);
            }

            // A LIKE pattern with a single % at the start becomes ends-with; one with a single %
            // at the end becomes begins-with; the % is removed in both cases. Anything else stays
            // like. Examples: %son gives ends-with son, Jo% gives begins-with Jo, and %a% stays
            // like. A lone % counts as leading and leaves an empty ends-with value. NOT LIKE maps
            // the same way to the not- forms.
            if (sqlOperator.Equals("LIKE"))
            {
                if (value.StartsWith("%") && value.LastIndexOf("%") == 0)
                {
                    fetchOperator = "ends-with";
                    value = value.Replace("%", "");
                }
                else if (value.EndsWith("%") && value.IndexOf("%") == value.Length - 1)
                {
                    fetchOperator = "begins-with";
                    value = value.Replace("%", "");
                }
                else
                {
                    fetchOperator = "like";
                }
            }
            else if (sqlOperator.Equals("NOT LIKE"))
            {
                if (value.StartsWith("%") && value.LastIndexOf("%") == 0)
                {
                    fetchOperator = "not-end-with";
                    value = value.Replace("%", "");
                }
                else if (value.EndsWith("%") && value.IndexOf("%") == value.Length - 1)
                {
                    fetchOperator = "not-begin-with";
                    value = value.Replace("%", "");
                }
                else
                {
                    fetchOperator = "not-like";
                }
            }

            // The type pieces arrive lowercased from AppendFetchFilter, so this exact comparison
            // with boolean matches them. The value then becomes 1 or 0 according to GetAsBool.
            if (dataType.Equals("boolean"))
            {
                value = MelmeTro.MIRORELUtils.GetAsBool(value) ? "1" : "0";
            }

            // null and not-null conditions carry no value attribute.
            if (fetchOperator.Equals("null") || fetchOperator.Equals("not-null"))
            {
                output.Append(indent + StringHelper.Hl("<condition attribute=\"{0}\" operator=\"{1}\"/>\r\n", new string[] { attributeName, fetchOperator }));
            }
            else
            {
                output.Append(indent + StringHelper.Hl("<condition attribute=\"{0}\" operator=\"{1}\" value=\"{2}\"/>\r\n", new string[] { attributeName, fetchOperator, value }));
            }
        }

        /// <summary>
        /// Lowercases the column name and strips derived-column endings. Owner, customer and lookup
        /// types lose _id, _name or _logicalname; partylist loses _ids, _names or _logicalnames. J
        /// receives 0 and the length minus the ending's length. Example: ownerid_name, 12
        /// characters, with type owner gives 0 and 7, the length of ownerid. Other types are only
        /// lowercased.
        /// </summary>
        private string GetAttributeName(string columnName, string dataType)
        {
            string name = columnName.ToLower();
            dataType = dataType.ToLower();

            if (dataType.Equals("owner") || dataType.Equals("customer") || dataType.Equals("lookup"))
            {
                if (name.EndsWith("_id"))
                {
                    name = TextHelper.J(name, 0, name.Length - 3);
                }
                else if (name.EndsWith("_name"))
                {
                    name = TextHelper.J(name, 0, name.Length - 5);
                }
                else if (name.EndsWith("_logicalname"))
                {
                    name = TextHelper.J(name, 0, name.Length - 12);
                }
            }

            if (dataType.Equals("partylist"))
            {
                if (name.EndsWith("_ids"))
                {
                    name = TextHelper.J(name, 0, name.Length - 4);
                }
                else if (name.EndsWith("_names"))
                {
                    name = TextHelper.J(name, 0, name.Length - 6);
                }
                else if (name.EndsWith("_logicalnames"))
                {
                    name = TextHelper.J(name, 0, name.Length - 13);
                }
            }
            string result = name;
            return result;
        }

        /// <summary>
        /// Returns the WHERE tree without its join comparisons, walking only And nodes. A
        /// comparison recognised by IsJoinCondition is dropped and recorded on its join; other
        /// comparisons come back through k(). An And with one side dropped collapses to the other
        /// side, and with both dropped to null. Example: a.id = c.aid AND c.x = 1 returns only what
        /// k() gives for c.x = 1.
        /// </summary>
        private FilterNode ExtractJoinCriteria(FilterNode filter, ProviderRegistry<string, AttributeList<MIRORELItem>> tables, AttributeList<JoinEntry> joins)
        {
            if (filter == null)
            {
                return null;
            }
            else if (filter is LogicalNode)
            {
                LogicalNode logical = (LogicalNode)filter;
                if (logical.W.Equals(FilterOperator2.Conditions_And))
                {
                    FilterNode left = this.ExtractJoinCriteria(logical.aid, tables, joins);
                    FilterNode right = this.ExtractJoinCriteria(logical.U, tables, joins);
                    if (left == null)
                    {
                        return right;
                    }
                    else if (right == null)
                    {
                        return left;
                    }
                    else
                    {
                        return new LogicalNode(FilterOperator2.Conditions_And, left, right);
                    }
                }
                else
                {
                    // An Or subtree is kept whole, so a join comparison inside an Or is neither
                    // dropped nor recorded.
                    return filter.k();
                }
            }
            else
            {
                ComparisonNode comparison = (ComparisonNode)filter;
                if (IsJoinCondition(comparison, tables, tableAliases, joins))
                {
                    return null;
                }
                else
                {
                    return comparison.k();
                }
            }
        }

        /// <summary>
        /// A comparison counts as a join only if it uses =, its right side is not a parameter, both
        /// sides are table-qualified, and both qualifiers resolve to tables found in tables. Every
        /// join whose table d equals either resolved table, compared case-sensitively, gets this
        /// comparison in aio. With no such join, the result is false even for a column-to-column
        /// match.
        /// </summary>
        private static bool IsJoinCondition(ComparisonNode comparison, ProviderRegistry<string, AttributeList<MIRORELItem>> tables, ProviderRegistry<string, string> aliases,
            AttributeList<JoinEntry> joins)
        {
            bool isJoin = false;
            string sqlOperator = comparison.aih.ToUpper();
            if (sqlOperator.Equals("="))
            {
                if (!comparison.aii.IsParameter())
                {
                    string rightName = comparison.aii.Text;
                    // While the right name holds more than one dot, Us is given the position after
                    // the first dot, and this repeats until one dot remains. A right side with no
                    // dot skips the loop and fails the test below.
                    int firstDot = rightName.IndexOf(".");
                    int lastDot = rightName.LastIndexOf(".");
                    if (firstDot != -1 && lastDot != -1)
                    {
                        while (firstDot != lastDot)
                        {
                            rightName = TextHelper.Us(rightName, firstDot + 1);
                            firstDot = rightName.IndexOf(".");
                            lastDot = rightName.LastIndexOf(".");
                        }
                    }
                    string leftName = comparison.aig.Text;
                    int leftDot = leftName.IndexOf(".");
                    int rightDot = rightName.IndexOf(".");
                    // Both dots must come after position 0, so a name starting with a dot never
                    // qualifies.
                    if (leftDot > 0 && rightDot > 0)
                    {
                        string leftAlias = TextHelper.J(leftName, 0, leftDot);
                        string rightAlias = TextHelper.J(rightName, 0, rightDot);
                        string leftTable = ResolveTableName(leftAlias, aliases);
                        string rightTable = ResolveTableName(rightAlias, aliases);
                        AttributeList<MIRORELItem> leftColumns = tables.Uf(leftTable.ToLower());
                        AttributeList<MIRORELItem> rightColumns = tables.Uf(rightTable.ToLower());
                        if (leftColumns != null && rightColumns != null)
                        {
                            using (var joinEnum = joins.q())
                            {
                                while (joinEnum.MoveNext())
                                {
                                    JoinEntry join = joinEnum.Current;
                                    if (leftTable.Equals(join.d) || rightTable.Equals(join.d))
                                    {
                                        // aio is overwritten by each later matching comparison, so
                                        // the last join condition found during the walk is the one
                                        // kept.
                                        join.aio = comparison;
                                        isJoin = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return isJoin;
        }

        /// <summary>
        /// Reverse lookup: walks the registry keys and returns the first key whose value matches
        /// alias under UT, so the map is keyed by table with the alias as value. An alias with no
        /// entry is returned unchanged, which lets plain table names pass through.
        /// </summary>
        private static string ResolveTableName(string alias, ProviderRegistry<string, string> aliases)
        {
            string result = alias;

            RecordEnumerator keys = aliases.HW();
            while (keys.Uy())
            {
                string key = (string)keys.Ug();
                string value = aliases.Uf(key);
                if (TextHelper.UT(value, alias))
                {
                    string tableName = key;
                    return tableName;
                }
            }

            return result;
        }
    }
}
