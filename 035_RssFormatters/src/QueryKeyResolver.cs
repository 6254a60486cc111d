/*
 * Maps a driver property name to a string built from the parsed statement in the QueryContext.
 * GetKeyValue forwards to ResolveKey, which first replaces context.J when J.NN() is non-null and
 * then answers one key: SQL text for the statement or one of its nested selects, a table name,
 * comma-joined column, order, group and parameter lists, limit and offset, or true/false flags.
 * SelectColumns and Criteria rely on the recursive helpers AppendColumns, AppendFunction and
 * AppendCriteria. Any exception inside ResolveKey, and any key it does not handle, yields an empty
 * string.
 */
namespace RssFormatters
{
    using MelmeTro;
    using System;

    internal class QueryKeyResolver : ConnectorBase
    {
        /// <summary>
        /// Lists the keys advertised to callers, one new list per call; ResolveKey also answers
        /// MSQuery and JoinTable, which are not in this list.
        /// </summary>
        public override ItemList<string> GetSupportedKeys()
        {
            ItemList<string> keys = new ItemList<string>();
            keys.Add("Table");
            keys.Add("TempSelectTable");
            keys.Add("Query");
            keys.Add("InsertSelect");
            keys.Add("UpsertSelect");
            keys.Add("UpdateSelect");
            keys.Add("DeleteSelect");
            keys.Add("AliasedQuery");
            keys.Add("Criteria");
            keys.Add("Criteriaq");
            keys.Add("OrderBy");
            keys.Add("OrderByq");
            keys.Add("GroupBy");
            keys.Add("GroupByq");
            keys.Add("Limit");
            keys.Add("Offset");
            keys.Add("SelectColumns");
            keys.Add("ParameterNames");
            keys.Add("ParameterValues");
            keys.Add("ParameterDataTypes");
            keys.Add("IsJoin");
            keys.Add("IsSchemaOnly");
            keys.Add("NullUpdates");
            keys.Add("BulkOperationColumns");
            keys.Add("TempTableColumns");
            return keys;
        }

        public override string GetKeyValue(string driverProperty, QueryContext context)
        {
            return this.ResolveKey(driverProperty, context);
        }

        /// <summary>
        /// Each branch returns directly; a handled key whose data is absent falls through to the
        /// final empty string, as does any exception caught below.
        /// </summary>
        private string ResolveKey(string key, QueryContext context)
        {
            try
            {
                // Schema rows for the table; used only by the Criteria keys, to choose the literal
                // type of a substituted parameter value.
                ItemList<RSBItem> schemaItems = context.q;
                // When NN() is non-null, J is replaced by the reparsed nested statement before the
                // key branches run.
                if (context.J.NN() != null)
                {
                    context.J = StatementParser.a(context.J.NN().aez);
                }
                if (StringHelper.vG(key, "Query"))
                {
                    return context.J.X();
                }
                else if (StringHelper.vG(key, "InsertSelect"))
                {
                    // The four *Select keys each return the l() text of the nested select under
                    // one statement kind: F().g(), A().g(), S().n() and t().y(); if either level
                    // is null the result is an empty string.
                    if ((context.J.F() != null) && (context.J.F().g() != null))
                    {
                        return context.J.F().g().l();
                    }
                }
                else if (StringHelper.vG(key, "UpsertSelect"))
                {
                    if ((context.J.A() != null) && (context.J.A().g() != null))
                    {
                        return context.J.A().g().l();
                    }
                }
                else if (StringHelper.vG(key, "UpdateSelect"))
                {
                    if ((context.J.S() != null) && (context.J.S().n() != null))
                    {
                        return context.J.S().n().l();
                    }
                }
                else if (StringHelper.vG(key, "DeleteSelect"))
                {
                    if ((context.J.t() != null) && (context.J.t().y() != null))
                    {
                        return context.J.t().y().l();
                    }
                }
                else
                {
                    if (StringHelper.vG(key, "TempSelectTable"))
                    {
                        // Returns the ael of the first nested select found, checked in the order
                        // F, t, S, A, or an empty string when none exists.
                        string str = "";
                        if ((context.J.F() != null) && (context.J.F().g() != null))
                        {
                            return context.J.F().g().ael;
                        }
                        if ((context.J.t() != null) && (context.J.t().y() != null))
                        {
                            return context.J.t().y().ael;
                        }
                        if ((context.J.S() != null) && (context.J.S().n() != null))
                        {
                            return context.J.S().n().ael;
                        }
                        if ((context.J.A() != null) && (context.J.A().g() != null))
                        {
                            return context.J.A().g().ael;
                        }
                        return str;
                    }
                    if (StringHelper.vG(key, "AliasedQuery"))
                    {
                        return context.J.Nd();
                    }
                    if (StringHelper.vG(key, "MSQuery"))
                    {
                        // If conversion by StatementParser.O and Wb.q.D throws for any reason, the
                        // plain X() text of the statement is returned instead.
                        try
                        {
                            return Wb.q.D(StatementParser.O(context.J.X(), true));
                        }
                        catch (Exception)
                        {
                            return context.J.X();
                        }
                    }
                    if (StringHelper.vG(key, "SelectColumns"))
                    {
                        TextBuilder builder = new TextBuilder();
                        // Column names are gathered from J.j().s; when there is no select or no
                        // column list, the builder stays empty and the key yields "*".
                        if (((context.J != null) && (context.J.j() != null)) && (context.J.j().s != null))
                        {
                            // Shared with AppendColumns so a name seen at the top level or inside
                            // any nested item is written once; columns a, b, a give "a,b".
                            SeenSet seen = new SeenSet();
                            foreach (ColumnItem column in context.J.j().s)
                            {
                                // Items whose g is tO.F are left out of the list entirely.
                                if (column.g == tO.F)
                                {
                                    continue;
                                }
                                if (column.g == tO.q)
                                {
                                    JoinItem join = (JoinItem) column;
                                    // A tO.q item is written as function text when context.m.aaw.q
                                    // accepts it; otherwise its nested columns are flattened into
                                    // the list.
                                    if (context.m.aaw.q(join))
                                    {
                                        this.AppendFunction(join, builder);
                                        continue;
                                    }
                                    this.AppendColumns(join, builder, seen);
                                    continue;
                                }
                                if (!seen.Contains(column.G))
                                {
                                    seen.Add(column.G);
                                    if (builder.d() > 0)
                                    {
                                        builder.vf(",");
                                    }
                                    builder.vf(column.G);
                                }
                            }
                        }
                        // An empty list, including one where every item was skipped, becomes "*".
                        if (builder.d() == 0)
                        {
                            builder.vf("*");
                        }
                        return builder.ToString();
                    }
                    if (StringHelper.vG(key, "Criteria") || StringHelper.vG(key, "Criteriaq"))
                    {
                        // The q variant brackets each column name; the plain variant writes names
                        // as they are.
                        bool quoted = StringHelper.vG(key, "Criteriaq");
                        TextBuilder criteria = new TextBuilder();
                        if (((context.J != null) && (context.J.j() != null)) && (context.J.j().t != null))
                        {
                            // The columns are passed so criteria names can be swapped for the
                            // select's own names, and parameters and schema rows so parameter
                            // references can be replaced by values.
                            this.AppendCriteria(context.J.j().t, criteria, context.v, schemaItems, context.J.j().s, quoted);
                        }
                        string result = criteria.ToString();
                        // AppendCriteria writes the whole tree inside one outer pair of
                        // parentheses, so the bounds 1 and Length - 1 span everything between that
                        // outer pair; a result of two characters or fewer is returned as it is.
                        if (result.Length > 2)
                        {
                            result = StringHelper.Y(result, 1, result.Length - 1);
                        }
                        return result;
                    }
                    int index;
                    if (StringHelper.vG(key, "OrderBy") || StringHelper.vG(key, "OrderByq"))
                    {
                        bool quotedOrder = StringHelper.vG(key, "OrderByq");
                        TextBuilder orderBuilder = new TextBuilder();
                        // Entries are separated by ", " (with a space), unlike the other lists;
                        // with Name ascending and Id descending, OrderByq gives "[Name] ASC, [Id]
                        // DESC".
                        if (((context.J.afc != null) && (context.J.afc.L != null)) && (context.J.afc.L.R() > 0))
                        {
                            index = 0;
                            foreach (LC orderItem in context.J.afc.L)
                            {
                                if (index++ > 0)
                                {
                                    orderBuilder.vf(", ");
                                }
                                if (quotedOrder)
                                {
                                    orderBuilder.vf("[" + orderItem.D + "]");
                                }
                                else
                                {
                                    orderBuilder.vf(orderItem.D);
                                }
                                // Only tN.q maps to ASC; every other direction value is written as
                                // DESC.
                                orderBuilder.vf(" " + ((orderItem.Q == tN.q) ? "ASC" : "DESC"));
                            }
                        }
                        return orderBuilder.ToString();
                    }
                    if (StringHelper.vG(key, "GroupBy") || StringHelper.vG(key, "GroupByq"))
                    {
                        bool quotedGroup = StringHelper.vG(key, "GroupByq");
                        TextBuilder groupBuilder = new TextBuilder();
                        // Same shape as OrderBy without a direction: GroupByq on a and b gives
                        // "[a], [b]".
                        if (((context.J.afc != null) && (context.J.afc.D != null)) && (context.J.afc.D.R() > 0))
                        {
                            index = 0;
                            foreach (Lv groupItem in context.J.afc.D)
                            {
                                if (index++ > 0)
                                {
                                    groupBuilder.vf(", ");
                                }
                                if (quotedGroup)
                                {
                                    groupBuilder.vf("[" + groupItem.t + "]");
                                    continue;
                                }
                                groupBuilder.vf(groupItem.t);
                            }
                        }
                        return groupBuilder.ToString();
                    }
                    if (StringHelper.vG(key, "Limit"))
                    {
                        string limit = "";
                        // Zero is written as "0"; a negative value means no limit was given and
                        // yields an empty string. Offset below follows the same rule.
                        if (((context.J != null) && (context.J.j() != null)) && (context.J.j().aeo >= 0))
                        {
                            limit = "" + context.J.j().aeo;
                        }
                        return limit;
                    }
                    if (StringHelper.vG(key, "Offset"))
                    {
                        string offset = "";
                        if (((context.J != null) && (context.J.j() != null)) && (context.J.j().aep >= 0))
                        {
                            offset = "" + context.J.j().aep;
                        }
                        return offset;
                    }
                    if (StringHelper.vG(key, "ParameterNames"))
                    {
                        string names = "";
                        // With no parameter list, all three Parameter* keys yield an empty string.
                        if (context.v == null)
                        {
                            return names;
                        }
                        // Items are written in list order with a comma before every item after the
                        // first, so names, values and types line up by position across the three
                        // keys.
                        for (index = 0; index < context.v.R(); index++)
                        {
                            NativeParameter parameter = null;
                            if (index > 0)
                            {
                                names = names + ",";
                            }
                            parameter = context.v.R(index);
                            names = names + parameter.B;
                        }
                        return names;
                    }
                    if (StringHelper.vG(key, "ParameterValues"))
                    {
                        string values = "";
                        if (context.v == null)
                        {
                            return values;
                        }
                        for (index = 0; index < context.v.R(); index++)
                        {
                            NativeParameter parameter = null;
                            if (index > 0)
                            {
                                values = values + ",";
                            }
                            parameter = context.v.R(index);
                            values = values + parameter.n;
                        }
                        return values;
                    }
                    if (StringHelper.vG(key, "ParameterDataTypes"))
                    {
                        string types = "";
                        if (context.v == null)
                        {
                            return types;
                        }
                        for (index = 0; index < context.v.R(); index++)
                        {
                            NativeParameter parameter = null;
                            if (index > 0)
                            {
                                types = types + ",";
                            }
                            parameter = context.v.R(index);
                            types = types + parameter.U;
                        }
                        return types;
                    }
                    // Returns the ael of the first statement part present, checked in the order j,
                    // F, A, t, S, o; none present gives an empty string.
                    if (StringHelper.vG(key, "Table"))
                    {
                        if (context != null)
                        {
                            if (context.J.j() != null)
                            {
                                return context.J.j().ael;
                            }
                            if (context.J.F() != null)
                            {
                                return context.J.F().ael;
                            }
                            if (context.J.A() != null)
                            {
                                return context.J.A().ael;
                            }
                            if (context.J.t() != null)
                            {
                                return context.J.t().ael;
                            }
                            if (context.J.S() != null)
                            {
                                return context.J.S().ael;
                            }
                            if (context.J.o() != null)
                            {
                                return context.J.o().ael;
                            }
                        }
                        return "";
                    }
                    if (StringHelper.vG(key, "IsJoin"))
                    {
                        if (context != null)
                        {
                            bool isJoin = false;
                            // The query is a join when the select's i list has at least one entry.
                            if (((context.J.j() != null) && (context.J.j().i != null)) && (context.J.j().i.R() > 0))
                            {
                                isJoin = true;
                            }
                            if (isJoin)
                            {
                                return "true";
                            }
                            return "false";
                        }
                        return "";
                    }
                    if (StringHelper.vG(key, "JoinTable"))
                    {
                        if (context != null)
                        {
                            string tables = "";
                            // JoinTable joins the f of every entry in the same i list with commas,
                            // or returns an empty string when there is none.
                            if (((context.J.j() != null) && (context.J.j().i != null)) && (context.J.j().i.R() > 0))
                            {
                                foreach (La join in context.J.j().i)
                                {
                                    if (tables.Length > 0)
                                    {
                                        tables = tables + ",";
                                    }
                                    tables = tables + join.f;
                                }
                            }
                            return tables;
                        }
                        return "";
                    }
                    if (StringHelper.vG(key, "IsSchemaOnly"))
                    {
                        if (context != null)
                        {
                            // Only a Q value of tT.F counts as schema-only.
                            if (context.Q == tT.F)
                            {
                                return "true";
                            }
                            return "false";
                        }
                        return "";
                    }
                    if (StringHelper.vG(key, "NullUpdates"))
                    {
                        // Collects the columns of the S() statement whose new value will be null,
                        // comma-joined.
                        TextBuilder nullColumns = new TextBuilder(200);
                        if (context.J.S() != null)
                        {
                            LO update = context.J.S();
                            foreach (ColumnItem column in update.s)
                            {
                                bool isNull = false;
                                // A column is null when it has no value or its value equals Lv.w;
                                // when its value passes u(), it is null if no parameter matches
                                // v.t or that parameter's n is null.
                                if ((column.v == null) || column.v.Equals(Lv.w))
                                {
                                    isNull = true;
                                }
                                else if (column.v.u())
                                {
                                    NativeParameter parameter = ValueConverter.t(context.v, column.v.t);
                                    if ((parameter == null) || (parameter.n == null))
                                    {
                                        isNull = true;
                                    }
                                }
                                if (isNull)
                                {
                                    if (nullColumns.d() > 0)
                                    {
                                        nullColumns.vf(",");
                                    }
                                    nullColumns.vf(column.G);
                                }
                            }
                        }
                        return nullColumns.ToString();
                    }
                    if (StringHelper.vG(key, "BulkOperationColumns"))
                    {
                        ItemList<string> bulkColumns = null;
                        // Columns come from m() on the statement itself, checked in the order F,
                        // S, A, and only when that statement has its nested select; each name is
                        // bracketed, so a and b give "[a],[b]".
                        if ((context.J.F() != null) && (context.J.F().g() != null))
                        {
                            bulkColumns = context.J.F().m();
                        }
                        else if ((context.J.S() != null) && (context.J.S().n() != null))
                        {
                            bulkColumns = context.J.S().m();
                        }
                        else if ((context.J.A() != null) && (context.J.A().g() != null))
                        {
                            bulkColumns = context.J.A().m();
                        }
                        // With no matching statement the branch ends without a return and the key
                        // resolves to an empty string.
                        if (bulkColumns != null)
                        {
                            TextBuilder bulkBuilder = new TextBuilder();
                            foreach (string column in bulkColumns)
                            {
                                if (bulkBuilder.d() > 0)
                                {
                                    bulkBuilder.vf(",");
                                }
                                bulkBuilder.vf("[" + column + "]");
                            }
                            return bulkBuilder.ToString();
                        }
                    }
                    else if (StringHelper.vG(key, "TempTableColumns"))
                    {
                        ItemList<string> tempColumns = null;
                        // Unlike BulkOperationColumns, the names come from m() on the nested
                        // select, and a t().y() select is also checked last.
                        if ((context.J.F() != null) && (context.J.F().g() != null))
                        {
                            tempColumns = context.J.F().g().m();
                        }
                        else if ((context.J.S() != null) && (context.J.S().n() != null))
                        {
                            tempColumns = context.J.S().n().m();
                        }
                        else if ((context.J.A() != null) && (context.J.A().g() != null))
                        {
                            tempColumns = context.J.A().g().m();
                        }
                        else if ((context.J.t() != null) && (context.J.t().y() != null))
                        {
                            tempColumns = context.J.t().y().m();
                        }
                        if (tempColumns != null)
                        {
                            TextBuilder tempBuilder = new TextBuilder();
                            foreach (string column in tempColumns)
                            {
                                if (tempBuilder.d() > 0)
                                {
                                    tempBuilder.vf(",");
                                }
                                tempBuilder.vf("[" + column + "]");
                            }
                            return tempBuilder.ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Writes the names of every nested column of a join item, descending into deeper join
        /// items, into the same comma-separated list and skipping names already in the seen set.
        /// </summary>
        private void AppendColumns(JoinItem join, TextBuilder builder, SeenSet seen)
        {
            foreach (ColumnItem child in join.T())
            {
                if (child is JoinItem)
                {
                    this.AppendColumns((JoinItem) child, builder, seen);
                }
                else if (!seen.Contains(child.G))
                {
                    seen.Add(child.G);
                    if (builder.d() > 0)
                    {
                        builder.vf(",");
                    }
                    builder.vf(child.G);
                }
            }
        }

        /// <summary>
        /// Writes the name of the function followed by its arguments in parentheses. A nested
        /// function item is written by a recursive call as its own function text.
        /// </summary>
        private void AppendFunction(JoinItem function, TextBuilder builder)
        {
            // The leading comma places the function after earlier entries in the SelectColumns
            // list.
            if (builder.d() > 0)
            {
                builder.vf(",");
            }
            bool first = true;
            builder.vf(function.G + "(");
            foreach (ColumnItem child in function.T())
            {
                if (child is JoinItem)
                {
                    if (!first)
                    {
                        builder.vf(",");
                    }
                    first = false;
                    // A nested function gets its own empty builder, so its leading-comma check
                    // does not fire; the separator is written here instead. f over a and g(b)
                    // gives "f(a,g(b))".
                    TextBuilder nested = new TextBuilder();
                    this.AppendFunction((JoinItem) child, nested);
                    builder.vf(nested.ToString());
                }
                else
                {
                    if (!first)
                    {
                        builder.vf(",");
                    }
                    else
                    {
                        first = false;
                    }
                    builder.vf(child.G);
                }
            }
            builder.vf(")");
        }

        /// <summary>
        /// Writes a criteria tree as text: a composite becomes "(left AND right)" or "(left OR
        /// right)", and a comparison becomes "(column OP value)", each level recursing into both
        /// sides.
        /// </summary>
        private void AppendCriteria(CriteriaNode node, TextBuilder builder, ItemList<NativeParameter> parameters, ItemList<RSBItem> schemaItems, ItemList<ColumnItem> columns, bool quoted)
        {
            if (node is CompositeCriteria)
            {
                CompositeCriteria composite = (CompositeCriteria) node;
                builder.vf("(");
                this.AppendCriteria(composite.f, builder, parameters, schemaItems, columns, quoted);
                builder.vf(" ");
                // Only Lp.F and Lp.q write a joining word; any other value leaves just the space
                // between the two sides.
                switch (composite.I)
                {
                    case Lp.F:
                        builder.vf("AND ");
                        break;

                    case Lp.q:
                        builder.vf("OR ");
                        break;
                }
                this.AppendCriteria(composite.aes, builder, parameters, schemaItems, columns, quoted);
                builder.vf(")");
            }
            else
            {
                ComparisonCriteria comparison = (ComparisonCriteria) node;
                string columnName = comparison.aeu.t;
                // Every non-join select column whose m equals the criteria name replaces it with
                // that column's G; the loop does not stop, so the last match wins.
                foreach (ColumnItem column in columns)
                {
                    if (column is JoinItem)
                    {
                        continue;
                    }
                    if (column.m.Equals(columnName))
                    {
                        columnName = column.G;
                    }
                }
                builder.vf("(");
                if (quoted)
                {
                    builder.vf("[" + columnName + "]");
                }
                else
                {
                    builder.vf(columnName);
                }
                // The operator text is upper-cased, so a lowercase "like" is written as LIKE.
                builder.vf(" ").vf(comparison.w.ToUpper()).vf(" ");
                Lv value = comparison.aev;
                // A value passing u() is replaced only when parameters exist and the matching
                // parameter has a non-null n; otherwise it is written unchanged as its own t text.
                if (comparison.aev.u() && (parameters != null))
                {
                    NativeParameter parameter = ValueConverter.t(parameters, comparison.aev.t);
                    if ((parameter != null) && (parameter.n != null))
                    {
                        Ld literalType = Ld.q;
                        string dataType = "string";
                        // The first schema row whose ColumnName matches through NameMatcher.m sets
                        // the data type; with no matching row it stays "string".
                        foreach (RSBItem schemaItem in schemaItems)
                        {
                            if ((schemaItem.GetAttr("ColumnName") != null) && NameMatcher.m(schemaItem.GetAttr("ColumnName"), columnName))
                            {
                                dataType = schemaItem.GetAttr("SystemDataType").ToLower();
                                break;
                            }
                        }
                        // Any type other than string builds the new value with Ld.F instead of
                        // Ld.q.
                        if (!dataType.Equals("string"))
                        {
                            literalType = Ld.F;
                        }
                        // The cast requires n to be a string; if it is not, the exception reaches
                        // ResolveKey's catch and the whole key resolves to an empty string.
                        value = new Lv((string) parameter.n, literalType);
                    }
                }
                // Values still passing u() are written as raw t text; all others are formatted by
                // Lj.g.
                if (value.u())
                {
                    builder.vf(value.t);
                }
                else
                {
                    builder.vf(Lj.g(value));
                }
                builder.vf(")");
            }
        }
    }
}
