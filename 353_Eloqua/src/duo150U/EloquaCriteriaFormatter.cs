/*
 * Turns a parsed SQL query held in the context into the strings an Eloqua request asks for by key:
 * filter criteria, a list of datetime column names, an ORDER BY clause, the selected field list
 * and an export token value; any other key goes to the base class. The criteria path walks the
 * condition tree recursively through AppendCriteria, which EloquaTableHelper.ParseQuery also calls
 * directly. A static flag, exportTokenUsed, links n and AppendCriteria: n clears it before each
 * criteria build, AppendCriteria sets it when a comparison targets the exportToken column, then
 * throws once a combined condition containing it finishes.
 */
using System;

namespace duo150U { 
    internal class EloquaCriteriaFormatter : gv	{
        private static Xb timestampFormat = new Xb("yyyy-MM-dd'T'HH:mm:ss.S");

        private static string CriteriaKey = "Criteria";
        private static string BulkCriteriaKey = "BulkCriteria";
        private static string OrderByKey = "EloquaOrderBy";
        private static string FieldsKey = "fields";
        private static string ExportTokenKey = "exportToken";
        /// <summary>
        /// Static, so one flag is shared by every instance and every call; n resets it for each
        /// Criteria or BulkCriteria request and AppendCriteria reads it after each AND/OR node.
        /// </summary>
        private static bool exportTokenUsed = false;

        public override string n(string key, Ih context) { 
            Xk<oM> columnList = context.V;
            if (Fg.L(key, CriteriaKey) || Fg.L(key, BulkCriteriaKey))
            { 
                exportTokenUsed = false;
                // The "BulkCriteria" key selects bulk syntax: spaced AND/OR, OR allowed, and
                // columns replaced by their quoted statement.
                bool bulk = Fg.L(key, BulkCriteriaKey);
                Fe criteria = new Fe();
                // Criteria are built only when context.i, its C(), the condition C().n and the
                // column list are all non-null; otherwise the empty text is returned.
                if (context.i != null && (context.i.C() != null && (context.i.C().n != null && columnList != null)))
                { 
                    AppendCriteria(context.i.C().n, criteria, context.T, columnList, context.i.C().ack, bulk);
                }
                string text = criteria.ToString();
                // AppendCriteria always wraps its output in one outer pair of parentheses, and the
                // call with 1 and Length - 1 targets the positions just inside that pair; text of
                // two characters or fewer is returned as is.
                if (text.Length > 2)
                { 
                    text = Fg.O(text, 1, text.Length - 1);
                }
                return text;
            } else if (key.Equals("dateTimeColumns"))
            { 
                Fe names = new Fe();
                if (columnList != null)
                { 
                    for (int index = 0; index < columnList.u(); index++)
                    { 
                        oM column = columnList.D(index);
                        string dataType = column.op("datatype");
                        if (dataType == null)
                        { 
                            dataType = column.op("SystemDataType");
                        }
                        if (!tM.eV(dataType) && dataType.Equals("datetime"))
                        { 
                            string name = column.op("internalcolumnname");
                            if (tM.eV(name))
                            { 
                                name = column.op("columnname");
                            }
                            names.oY(name);
                            names.oY(";");
                        }
                    }
                }
                // Each name is followed by ";", so Created and Updated build "Created;Updated;",
                // and g receives the position of that final ";".
                if (names.ot() > 0)
                { 
                    names.g(names.ot() - 1);
                }
                return names.ToString();
            } else if (tM.Xp(key, OrderByKey))
            { 
                Fe orderBy = new Fe();
                // An ORDER BY value is refused outright when C().acn has any entry, reported as an
                // unsupported JOIN.
                if (context.i != null && (context.i.C() != null && context.i.C().acn.u() > 0))
                { 
                    throw IIz.J("SqlParser", "The keyword '{0}' is not supported.", new object[]{ "JOIN" });
                }
                if (context.i != null && (context.i.adg != null && context.i.adg.acm != null))
                { 
                    XC<sl> items = context.i.adg.acm.Q();
                    try {
                        while (items.MoveNext())
                        { 
                            sl item = items.Current;
                            string column = item.f;
                            // Each item name is resolved through adg.C with the .i of C() cast to
                            // hb; names that resolve to "" are dropped without a separator.
                            // Direction 0 gives ASC and any other value DESC, for example "Name
                            // ASC, Id DESC".
                            column = context.i.adg.C(((hb) context.i.C()).i, column);
                            if (!column.Equals(""))
                            { 
                                if (orderBy.ot() > 0)
                                { 
                                    orderBy.oY(", ");
                                }
                                orderBy.oY(column);
                                orderBy.oY(" " + (item.s == 0 ? "ASC" : "DESC"));
                            }
                        }
                    } finally {
                        if (items != null)
                        { 
                            ((IDisposable) items).Dispose();
                        }
                    }
                }
                return orderBy.ToString();
            } else if (tM.Xp(key, FieldsKey))
            { 
                // Field names (hX.i) are joined by ";" with no trailing separator, for example
                // "Email;FirstName".
                Fe fields = new Fe();
                if (context.i != null && (context.i.C() != null && context.i.C().ack != null))
                { 
                    XC<hX> items = context.i.C().ack.Q();
                    try {
                        while (items.MoveNext())
                        { 
                            hX field = items.Current;
                            if (fields.ot() > 0)
                            { 
                                fields.oY(";");
                            }
                            fields.oY(field.i);
                        }
                    } finally {
                        if (items != null)
                        { 
                            ((IDisposable) items).Dispose();
                        }
                    }
                }
                return fields.ToString();
            } else if (tM.Xp(key, ExportTokenKey))
            { 
                // Returns "" when the exportToken parameter exists with a null value, tM.eG of its
                // value otherwise, and null when there is no parameter list or no such parameter.
                if (context.T != null)
                { 
                    Ie parameter = Is.T(context.T, ExportTokenKey);
                    if (parameter != null)
                    { 
                        return parameter.U == null ? "" : tM.eG(parameter.U);
                    }
                }
                return null;
            } else {
                return base.n(key, context);
            }
        }
        /// <summary>
        /// Recursively renders a condition tree. A logical node (hC) becomes "(" + left + connector
        /// + right + ")"; any other node is cast to hP and becomes "(" + column + operator + value
        /// + ")". Every node adds one pair of parentheses, so a bulk AND of two comparisons yields
        /// "((a=1) AND (b=2))", with each column and value rendered as below, before callers trim
        /// the outer pair.
        /// </summary>
        public static    void AppendCriteria(ht condition, Fe output, Xk<Ie> parameters, Xk<oM> columnList, Xk<hX> fields, bool bulk) { 
            if (condition is hC) { 
                hC logical = (hC) condition;
                output.oY("(");
                AppendCriteria(logical.acy, output, parameters, columnList, fields, bulk);
                // Non-bulk AND gets no surrounding spaces, giving "(a=1)AND(b=2)"; OR throws
                // unless bulk; any other sQ value adds no connector.
                switch (logical.A) { 
                case sQ.And:
                    if (bulk)
                    { 
                        output.oY(" AND ");
                    } else {
                        output.oY("AND");
                    }
                    break;
                case sQ.Or:
                    if (bulk)
                    { 
                        output.oY(" OR ");
                    } else {
                        throw IIz.J("EloquaQueryItem", "The Or operator is not supported for Eloqua.", new object[]{});
                    }
                    break;
                }
                AppendCriteria(logical.W, output, parameters, columnList, fields, bulk);
                // The check runs after both sides are rendered, so one exportToken comparison on
                // its own passes, but "x = 1 AND exportToken = 'abc'" throws here. The flag is not
                // reset inside AppendCriteria, so every enclosing logical node also sees it.
                if (exportTokenUsed)
                { 
                    throw IIz.J("BulkExport", "Bulk export failed: {0}", new object[]{ "The filter must be specified when the export definition is created, not when it used to retrieve data." });
                }
                output.oY(")");
            } else {
                hP comparison = (hP) condition;
                string op = comparison.i;
                // Only the six comparison operators pass; LIKE, IN or anything else throws before
                // this node renders anything.
                if (!op.Equals("=") && (!op.Equals("!=") && (!op.Equals(">") && (!op.Equals("<") && (!op.Equals(">=") && !op.Equals("<=")))))) { 
                    throw IIz.J("EloquaQueryItem", "The operator {0} is not supported for filtering.", new object[]{ op });
                }
                string column = comparison.U.adj;
                // Replaces the query column with hX.i of any field whose b equals it. There is no
                // break and each comparison uses the possibly already replaced name, so matches
                // can chain and the last one wins.
                XC<hX> fieldItems = fields.Q();
                try {
                    while (fieldItems.MoveNext())
                    { 
                        hX field = fieldItems.Current;
                        if (field.b.Equals(column))
                        { 
                            column = field.i;
                        }
                    }
                } finally {
                    if (fieldItems != null)
                    { 
                        ((IDisposable) fieldItems).Dispose();
                    }
                }
                // The flag is tested on the name after field mapping and before metadata replaces
                // it.
                if (Fg.L(column, "exportToken"))
                { 
                    exportTokenUsed = true;
                }
                // When no metadata row's ColumnName matches, dataType stays "string" and the
                // column keeps its mapped name, unquoted even in bulk mode.
                string dataType = "string";
                XC<oM> columnItems = columnList.Q();
                try {
                    while (columnItems.MoveNext())
                    { 
                        oM metadata = columnItems.Current;
                        if (metadata.op("ColumnName") != null && NY.oK(metadata.op("ColumnName"), column))
                        { 
                            dataType = metadata.op("datatype");
                            if (dataType == null)
                            { 
                                dataType = metadata.op("SystemDataType");
                            }
                            // In bulk mode the column must have a "statement" or "other:statement"
                            // entry, which replaces the name and is passed through QuoteLiteral;
                            // without either, the column is rejected. Non-bulk mode swaps in
                            // "selectcolumnname" only when it is present.
                            if (bulk)
                            { 
                                if (!tM.eV(metadata.op("statement")))
                                { 
                                    column = metadata.op("statement");
                                } else if (!tM.eV(metadata.op("other:statement")))
                                { 
                                    column = metadata.op("other:statement");
                                } else {
                                    throw IIz.J("Export data", "The column {0} is not supported when using Bulk API.", new object[]{ column });
                                }
                                column = QuoteLiteral(column);
                            } else {
                                if (!tM.eV(metadata.op("selectcolumnname")))
                                { 
                                    column = metadata.op("selectcolumnname");
                                }
                            }
                            break;
                        }
                    }
                } finally {
                    if (columnItems != null)
                    { 
                        ((IDisposable) columnItems).Dispose();
                    }
                }
                output.oY("(").oY(column);
                output.oY(op.ToUpper());
                sA value = comparison.s;
                // When the right-hand value passes s.i() and a parameter list is given, the
                // parameter named by s.adj replaces it. It is typed String only when the column
                // type is "string", and Number otherwise. ParseQuery passes null parameters, so no
                // replacement happens there.
                if (comparison.s.i() && parameters != null)
                { 
                    Ie parameter = Is.T(parameters, comparison.s.adj);
                    if (parameter != null && parameter.U != null)
                    { 
                        sC valueType = sC.String;
                        if (!dataType.Equals("string"))
                        { 
                            valueType = sC.Number;
                        }
                        value = new sA(parameter.U.ToString(), valueType);
                    }
                }
                // The test runs on the possibly replaced value: when i() holds, adj is rendered
                // raw; otherwise sX.e formats it.
                if (value.i())
                { 
                    output.oY(value.adj);
                } else {
                    output.oY(sX.e(value));
                }
                output.oY(")");
            }
        }
        /// <summary>
        /// Wraps text in single quotes and hands each backslash and each single quote to oY twice,
        /// so O'Brien becomes 'O''Brien' and a\b becomes 'a\\b'.
        /// </summary>
        private static    string QuoteLiteral(string text) { 
            Fe quoted = new Fe("'");
            for (int index = 0; index < text.Length; index++)
            { 
                char ch = text[index];
                if (ch == '\\')
                { 
                    quoted.oY('\\');
                } else if (ch == '\'')
                { 
                    quoted.oY('\'');
                }
                quoted.oY(ch);
            }
            quoted.oY("'");
            string result = quoted.ToString();
            return result;
        }
    }
}
