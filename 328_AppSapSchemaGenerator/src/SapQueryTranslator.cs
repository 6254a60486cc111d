/*
 * Translates a parsed SQL SELECT into the parts of an SAP table read: a comma-separated field
 * list, a where-clause string in SQL syntax, and optionally a list of QueryParameter2 filters.
 * Callers first supply table metadata with SetTableInfo, since every column lookup resolves
 * against it, and may also set functionName, nullAsLiteral and DateFormat. Analyze then fills
 * countMode, selectList and whereClause, and the getters read them back. AnalyzeFilters is a
 * separate path that replaces whereClause and appends range-style filters. Column lengths are
 * summed while the field list is built, so reads through RFC_READ_TABLE that exceed 512 bytes per
 * row are rejected.
 */
using System;
using System.Linq;
using EvdeFen.Sql;

namespace App.SapSchemaGenerator
{
    partial class SapQueryTranslator
    {
        /// <summary>
        /// Output pattern for FormatDate: a four-digit year, then month and day, with no
        /// separators.
        /// </summary>
        public String DateFormat = "yyyyMMdd";
        private DateFormatter dateFormatter = new DateFormatter();
        /// <summary>
        /// Stays Undefined until Analyze runs; GetCountMode reports both Undefined and NoQuery as
        /// None.
        /// </summary>
        private CountMode countMode = CountMode.Undefined;
        /// <summary>
        /// Compared with RFC_READ_TABLE to choose the count handling and to decide whether column
        /// lengths and the 512-byte limit apply.
        /// </summary>
        private String functionName = "RFC_READ_TABLE";
        /// <summary>
        /// When true, IS and IS NOT conditions also test the column's initial value (see
        /// AppendCriteria).
        /// </summary>
        private Boolean nullAsLiteral = true;
        string selectList = "";
        /* The where criteria */
        string whereClause = "";
        /// <summary>
        /// Replaced by the alias of the first COUNT formula column found.
        /// </summary>
        string countAlias = "count";
        private TableMetadata tableInfo = null;
        /// <summary>
        /// Filled by BuildSelectList; GetSelectedColumns hands out this same list object.
        /// </summary>
        private ResultList<String> selectedColumns = new ResultList<String>();
        /// <summary>
        /// AnalyzeFilters only appends to this list, so repeated calls add to the earlier entries.
        /// </summary>
        private ResultList<QueryParameter2> filters = new ResultList<QueryParameter2>();
        /// <summary>
        /// Run this after SetTableInfo and SetTableName, because column resolution and the
        /// RFC_READ_TABLE checks read those fields.
        /// </summary>
        public void Analyze(SqlQueryStatement sqlQuery)
        {
            this.countMode = this.DetectCountMode(sqlQuery);
            this.selectList = this.BuildSelectList(sqlQuery);
            this.whereClause = this.BuildWhereClause(sqlQuery);
        }
        /// <summary>
        /// Overwrites whereClause with the result of BuildFilters, while the criteria themselves
        /// are appended to filters.
        /// </summary>
        public void AnalyzeFilters(SqlQueryStatement sqlQuery)
        {
            this.whereClause = this.BuildFilters(sqlQuery);
        }
        public String GetCountMode()
        {
            string mvh;
            // * Get query type
            if (this.countMode == CountMode.InlineCount)
            {
                mvh = "InlineCount";
            }
            else if (this.countMode == CountMode.CountOnly)
            {
                mvh = "CountOnly";
            }
            else
            {
                mvh = "None";
            }
            return mvh;
        }
        public ResultList<String> GetSelectedColumns()
        {
            ResultList<String> mvh = this.selectedColumns;
            return mvh;
        }
        public String GetCountAlias()
        {
            string mvh = this.countAlias;
            return mvh;
        }
        public String GetSelectList()
        {
            string mvh = this.selectList;
            return mvh;
        }
        public String GetWhereClause()
        {
            string mvh = this.whereClause;
            return mvh;
        }
        public ResultList<QueryParameter2> GetFilters()
        {
            ResultList<QueryParameter2> mvh = this.filters;
            return mvh;
        }
        /// <summary>
        /// Stores the value as functionName, so it feeds every comparison with RFC_READ_TABLE.
        /// </summary>
        public void SetTableName(String val)
        {
            this.functionName = val;
        }
        public void SetTableInfo(TableMetadata tableformat)
        {
            this.tableInfo = tableformat;
        }
        public void SetNullAsLiteral(Boolean optimize)
        {
            this.nullAsLiteral = optimize;
        }
        private CountMode DetectCountMode(SqlQueryStatement sqlQuery)
        {
            // A query with no COUNT formula column keeps NoQuery.
            CountMode status = CountMode.NoQuery;
            SqlColumn column;
            // * Check for COUNT(*) Query
            foreach (SqlColumn column_loopVariable in sqlQuery.GetColumns())
            {
                column = column_loopVariable;
                if ((column is SqlFormulaColumn) && StringUtil.D(column.GetColumnName(), "count"))
                {
                    this.countAlias = column.GetAlias();
                    // * See if count should be done as inline
                    if (sqlQuery.GetColumns().Size() == 1 && !StringUtil.D("RFC_READ_TABLE", this.functionName))
                    {
                        status = CountMode.CountOnly;
                    }
                    else
                    {
                        status = CountMode.InlineCount;
                    }
                    // Only the first COUNT column is considered.
                    break;
                }
            }
            CountMode mvh;
            mvh = status;
            return mvh;
        }
        private String BuildSelectList(SqlQueryStatement sqlQuery)
        {
            TextBuilder sqlBuilder = new TextBuilder();
            int totalLenUsed = 0;
            foreach (SqlColumn column in sqlQuery.GetColumns())
            {
                // A * column discards the columns already collected and lists every metadata
                // column in order. The break means that columns after * are ignored.
                if (column is SqlWildcardColumn)
                {
                    // * Retrieve SAP columns from the cached table metadata
                    sqlBuilder.E(0);
                    this.selectedColumns = new ResultList<String>();
                    totalLenUsed = 0;
                    for (int i = 0; i < this.tableInfo.l(); i++)
                    {
                        String val = RfcTableBase.GetColumnAlias(this.tableInfo.U(i));
                        if (i > 0)
                        {
                            sqlBuilder.oT(",");
                        }
                        sqlBuilder.oT(val);
                        this.selectedColumns.Add(val);
                        // Lengths are summed only when the StringHelper.J check of functionName
                        // against RFC_READ_TABLE passes.
                        if (StringHelper.J(this.functionName, "RFC_READ_TABLE"))
                        {
                            totalLenUsed += StringUtil.V(this.tableInfo.a(i, "other:leng"), 0);
                        }
                    }
                    break;
                }
                else if (column is SqlGeneralColumn)
                {
                    // * Add general column to query
                    totalLenUsed += this.AddGeneralColumn(sqlQuery, (SqlGeneralColumn)column, this.selectedColumns, sqlBuilder);
                }
                else if (column is SqlFormulaColumn)
                {
                    // * Add formula column to query
                    totalLenUsed += this.AddFormulaColumns(sqlQuery, (SqlFormulaColumn)column, this.selectedColumns, sqlBuilder);
                }
            }
            // Example: three columns with other:leng values 200, 200 and 150 sum to 550, which is
            // above 512, so the method throws and reports 550.
            if (StringHelper.J(this.functionName, "RFC_READ_TABLE") && totalLenUsed > 512)
            {
                throw LocalizedErrors.CreateException("RFC Get Table", "You have selected to return {0} bytes worth of data per row. However, SAP only allows 512 bytes to be returned. Select fewer columns to avoid this error. If you need to select more than 512 bytes of data, you can install the Z_CUSTOM_READ_TABLE function to SAP and update the connection to refer to it.", new object[] { totalLenUsed });
            }
            String mvh = sqlBuilder.ToString();
            return mvh;
        }
        private int AddGeneralColumn(SqlQueryStatement sqlQuery, SqlGeneralColumn sqlcolumn, ResultList<String> cols, TextBuilder colBuilder)
        {
            int totalLenUsed = 0;
            // * Check if column is correct table
            if (sqlQuery.GetTableName().Equals(sqlcolumn.GetTableName()) | StringUtil.jc(sqlcolumn.GetTableName()))
            {
                ColumnInfo sapcolumn = ColumnResolver.D(sqlcolumn.GetColumnName(), this.tableInfo);
                String val = RfcTableBase.GetColumnAlias(sapcolumn);
                // * Make sure this column hasn't been specified
                if (!cols.Contains(val))
                {
                    this.AppendColumn(val, colBuilder);
                    if (StringHelper.J(this.functionName, "RFC_READ_TABLE"))
                    {
                        // * Add length
                        totalLenUsed = StringUtil.V(sapcolumn.GetExtraInfo("other:leng"), 0);
                    }
                    cols.Add(val);
                }
            }
            int mvh = totalLenUsed;
            return mvh;
        }
        private int AddFormulaColumns(SqlQueryStatement sqlQuery, SqlFormulaColumn sqlformula, ResultList<String> cols, TextBuilder colBuilder)
        {
            int totalLenUsed = 0;
            SqlExpression expr;
            // Walks formula parameters recursively, so nested formulas contribute their columns. *
            // parameters, as in COUNT(*), and non-column values add nothing.
            foreach (SqlExpression expr_loopVariable in sqlformula.GetParameters())
            {
                expr = expr_loopVariable;
                if (expr is SqlFormulaColumn)
                {
                    // * Add formula param column
                    totalLenUsed += this.AddFormulaColumns(sqlQuery, (SqlFormulaColumn)expr, cols, colBuilder);
                }
                else if (expr is SqlWildcardColumn)
                {
                    continue;
                }
                else if (expr is SqlGeneralColumn)
                {
                    // * Add general column to query
                    totalLenUsed += this.AddGeneralColumn(sqlQuery, (SqlGeneralColumn)expr, cols, colBuilder);
                }
            }
            int mvh = totalLenUsed;
            return mvh;
        }
        private void AppendColumn(String val, TextBuilder colBuilder)
        {
            // * Add column
            if (colBuilder.t() > 0)
            {
                colBuilder.oT(",");
            }
            colBuilder.oT(val);
        }
        private String BuildWhereClause(SqlQueryStatement sqlQuery)
        {
            TextBuilder whereBuilder = new TextBuilder();
            /* Process where criteria */
            if (sqlQuery.GetCriteria() != null)
            {
                // * Process where criteria
                this.AppendCriteria(sqlQuery, whereBuilder, (SqlExpression)sqlQuery.GetCriteria());
            }
            String mvh = whereBuilder.ToString();
            return mvh;
        }
        /// <summary>
        /// Returns true when expr cannot be translated, and then nothing from it is written to
        /// sqlBuilder. The flag propagates upward, so every enclosing AND/OR group is dropped as
        /// well. Example: in (A = 1 AND B = x), if x is neither a column nor a literal value, no
        /// where text results at all.
        /// </summary>
        private Boolean AppendCriteria(SqlQueryStatement sqlQuery, TextBuilder sqlBuilder, SqlExpression expr)
        {
            Boolean mvh = false;
            if (expr is SqlCondition)
            {
                SqlCondition cond = (SqlCondition)expr;
                // Each group is built in its own builder, so a side that fails can be discarded
                // without touching sqlBuilder.
                TextBuilder condBuilder = new TextBuilder();
                condBuilder.oT("( ");
                Boolean left = this.AppendCriteria(sqlQuery, condBuilder, cond.GetLeft());
                Boolean right = false;
                SqlLogicalOperator logic = cond.GetLogicOp();
                if (logic == SqlLogicalOperator.And)
                {
                    condBuilder.oT(" AND ");
                }
                else if (logic == SqlLogicalOperator.Or)
                {
                    condBuilder.oT(" OR ");
                }
                right = this.AppendCriteria(sqlQuery, condBuilder, cond.GetRight());
                condBuilder.oT(" )");
                if (left || right)
                {
                    mvh = true;
                    if ((sqlBuilder.s("NOT ") == (sqlBuilder.t() - 4)))
                    {
                        sqlBuilder.E(sqlBuilder.t() - 4);
                    }
                }
                else
                {
                    sqlBuilder.oT(condBuilder);
                }
            }
            else if (expr is SqlConditionNot)
            {
                TextBuilder notBuilder = new TextBuilder();
                mvh = this.AppendCriteria(sqlQuery, notBuilder, ((SqlConditionNot)expr).GetCondition());
                // NOT is written only when the inner condition translated.
                if (!mvh)
                {
                    sqlBuilder.oT("NOT ");
                    sqlBuilder.oT(notBuilder);
                }
            }
            else if (expr is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expr;
                Operand left = new Operand();
                Operand right = new Operand();
                ColumnInfo col = null;
                Boolean grouped = false;
                if (criteria.GetLeft() is SqlGeneralColumn)
                {
                    left = this.GetColumnOperand((SqlGeneralColumn)criteria.GetLeft(), true);
                }
                else if (criteria.GetLeft() is SqlValueExpression)
                {
                    left = (Operand)ColumnResolver.f((SqlValueExpression)criteria.GetLeft(), new Operand());
                }
                else
                {
                    // Operands other than columns and literal values make the criterion
                    // untranslatable.
                    mvh = true;
                }
                if (criteria.GetRight() is SqlGeneralColumn)
                {
                    right = this.GetColumnOperand((SqlGeneralColumn)criteria.GetRight(), true);
                }
                else if (criteria.GetRight() is SqlValueExpression)
                {
                    right = (Operand)ColumnResolver.f((SqlValueExpression)criteria.GetRight(), new Operand());
                }
                else
                {
                    mvh = true;
                }
                String comp = this.GetSqlOperator(criteria.GetOperator());
                // GetSqlOperator returns an empty string for comparison types it does not list,
                // and comp is then tested with StringUtil.jc.
                if (StringUtil.jc(comp))
                {
                    mvh = true;
                }
                if (!mvh)
                {
                    if (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression)
                    {
                        // * Get column
                        col = ColumnResolver.D(((SqlGeneralColumn)criteria.GetLeft()).GetColumnName(), this.tableInfo);
                        if (criteria.GetOperator() != ComparisonType.IS && criteria.GetOperator() != ComparisonType.IS_NOT)
                        {
                            // Data type codes 5 and 17 send the literal through FormatDate or
                            // FormatTime, but only for comparisons other than IS and IS NOT.
                            if (col.GetDataType() == 5)
                            {
                                right.h = this.FormatDate(right.h);
                            }
                            else if (col.GetDataType() == 17)
                            {
                                right.h = this.FormatTime(right.h);
                            }
                        }
                        else if (this.nullAsLiteral && (criteria.GetOperator() == ComparisonType.IS || criteria.GetOperator() == ComparisonType.IS_NOT))
                        {
                            String op1 = criteria.GetOperator() == ComparisonType.IS ? "=" : "<>";
                            String op2 = criteria.GetOperator() == ComparisonType.IS ? "OR" : "AND";
                            sqlBuilder.oT("( " + left.h + " " + op1 + " '" + col.GetExtraInfo("other:initialvalue") + "' " + op2 + " ");
                            grouped = true;
                        }
                    }
                    else if (criteria.GetRight() is SqlGeneralColumn && criteria.GetLeft() is SqlValueExpression)
                    {
                        // * Get column
                        col = ColumnResolver.D(((SqlGeneralColumn)criteria.GetRight()).GetColumnName(), this.tableInfo);
                        // With the literal on the left the same date and time formatting applies,
                        // and there is no IS special case.
                        if (col.GetDataType() == 5)
                        {
                            left.h = this.FormatDate(left.h);
                        }
                        else if (col.GetDataType() == 17)
                        {
                            left.h = this.FormatTime(left.h);
                        }
                    }
                    // * surround where literal values with single quotes
                    left.h = this.QuoteValue(left);
                    right.h = this.QuoteValue(right);
                    sqlBuilder.oT(left.h + " " + comp + " " + right.h);
                    if (grouped)
                    {
                        sqlBuilder.oT(" )");
                    }
                }
            }
            Boolean mvh_loopVariable = mvh;
            return mvh_loopVariable;
        }
        /// <summary>
        /// Integer and BigInt values are wrapped in single quotes (5 becomes '5') and the Null kind
        /// becomes NULL. Every other kind, including the Char kind that GetColumnOperand uses for
        /// column names, is emitted unchanged.
        /// </summary>
        private String QuoteValue(Operand operand)
        {
            string mvh;
            if (operand.F == ColumnResolver.OperandKind.Integer || operand.F == ColumnResolver.OperandKind.BigInt)
            {
                mvh = "'" + operand.h + "'";
            }
            else if (operand.F == ColumnResolver.OperandKind.Null)
            {
                mvh = "NULL";
            }
            else
            {
                mvh = operand.h;
            }
            return mvh;
        }
        /// <summary>
        /// custom true gives the SAP alias of the resolved column, for the where text. false keeps
        /// the SQL name, which BuildFilter then resolves itself through ColumnResolver.D.
        /// </summary>
        private Operand GetColumnOperand(SqlGeneralColumn sqlcolumn, Boolean custom)
        {
            Operand mvh = new Operand();
            mvh.F = ColumnResolver.OperandKind.Char;
            if (custom)
            {
                mvh.h = RfcTableBase.GetColumnAlias(ColumnResolver.D(sqlcolumn.GetColumnName(), this.tableInfo));
            }
            else
            {
                mvh.h = sqlcolumn.GetColumnName();
            }
            return mvh;
        }
        /// <summary>
        /// Only the top criterion is submitted here; BuildFilter may also append entries to filters
        /// itself while it recurses.
        /// </summary>
        private String BuildFilters(SqlQueryStatement sqlQuery)
        {
            TextBuilder filterBuilder = new TextBuilder();
            // * Process where criteria
            if (sqlQuery.GetCriteria() != null)
            {
                QueryParameter2 rfcExpr = this.BuildFilter(false, (SqlExpression)sqlQuery.GetCriteria());
                if (rfcExpr != null)
                {
                    this.filters.Add(rfcExpr);
                }
            }
            String mvh = filterBuilder.ToString();
            return mvh;
        }
        /// <summary>
        /// Returns one parameter for a supported criterion, and null for groups, unsupported
        /// criteria and conditions it does not split. negate flips with each enclosing NOT.
        /// </summary>
        private QueryParameter2 BuildFilter(Boolean negate, SqlExpression expr)
        {
            QueryParameter2 mvh = null;
            Boolean unsupported = false;
            if (expr is SqlCondition)
            {
                SqlCondition cond = (SqlCondition)expr;
                TextBuilder condBuilder = new TextBuilder();
                condBuilder.oT("( ");
                // * Get processed criteria back
                QueryParameter2 left = null;
                QueryParameter2 right = null;
                // Only conjunctions are split into separate filters: an AND with no negation, or
                // an OR under negation, since NOT (a OR b) equals NOT a AND NOT b. Other
                // combinations produce no filters.
                if ((cond.GetLogicOp() == SqlLogicalOperator.And) != negate)
                {
                    left = this.BuildFilter(negate, cond.GetLeft());
                    right = this.BuildFilter(negate, cond.GetRight());
                }
                condBuilder.oT(" )");
                // The two sides are added only when both return a parameter; nested groups return
                // null.
                if (left != null && right != null)
                {
                    this.filters.Add(left);
                    this.filters.Add(right);
                }
            }
            else if (expr is SqlConditionNot)
            {
                mvh = this.BuildFilter(!negate, ((SqlConditionNot)expr).GetCondition());
            }
            else if (expr is SqlCriteria)
            {
                SqlCriteria criteria = (SqlCriteria)expr;
                Operand left = new Operand();
                Operand right = new Operand();
                ColumnInfo col = null;
                // Only column-versus-literal comparisons, in either order, are supported, and col
                // is resolved from the raw SQL name.
                if (criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression)
                {
                    left = this.GetColumnOperand((SqlGeneralColumn)criteria.GetLeft(), false);
                    right = (Operand)ColumnResolver.f((SqlValueExpression)criteria.GetRight(), new Operand());
                    col = ColumnResolver.D(left.h, this.tableInfo);
                }
                else if (criteria.GetLeft() is SqlValueExpression && criteria.GetRight() is SqlGeneralColumn)
                {
                    left = (Operand)ColumnResolver.f((SqlValueExpression)criteria.GetLeft(), new Operand());
                    right = this.GetColumnOperand((SqlGeneralColumn)criteria.GetRight(), false);
                    col = ColumnResolver.D(right.h, this.tableInfo);
                }
                else
                {
                    unsupported = true;
                }
                if (col != null && StringUtil.jc(col.GetExtraInfo("other")) && !StringUtil.D("VARIANT", col.GetColumnName()) && StringUtil.D("WORKSPACE", col.GetColumnName()))
                {
                    unsupported = true;
                }
                // * Get index for table
                int index = -1;
                if (col != null)
                {
                    index = StringUtil.V(col.GetExtraInfo("other"), index);
                }
                if (index == -1)
                {
                    unsupported = true;
                }
                if (!unsupported)
                {
                    // * Compare operator
                    String rfcOp = this.GetRfcOperator(negate, criteria.GetOperator(), criteria.GetLeft(), criteria.GetRight());
                    // * Get datetime column
                    if (col.GetDataType() == 5)
                    {
                        if (criteria.GetRight() is SqlValueExpression)
                        {
                            // * Format datetime column
                            right.h = this.FormatDate(right.h);
                        }
                        else
                        {
                            // * Format datetime column
                            left.h = this.FormatDate(left.h);
                        }
                    }
                    if (criteria.GetLeft() is SqlValueExpression && criteria.GetRight() is SqlGeneralColumn)
                    {
                        // The literal serves as both the lower and the upper limit, alongside the
                        // alias, the operator and the index.
                        mvh = new QueryParameter2(RfcTableBase.GetColumnAlias(col), rfcOp, left.h, left.h, index);
                    }
                    else
                    {
                        mvh = new QueryParameter2(RfcTableBase.GetColumnAlias(col), rfcOp, right.h, right.h, index);
                    }
                    // For LIKE, both limits pass through StringUtil.t with % and *, to go with the
                    // CP or NP operator chosen for LIKE.
                    if (criteria.GetOperator() == ComparisonType.LIKE)
                    {
                        mvh.LowerLimit = StringUtil.t(mvh.LowerLimit, "%", "*");
                        mvh.UpperLimit = StringUtil.t(mvh.UpperLimit, "%", "*");
                    }
                }
            }
            QueryParameter2 mvh_loopVariable = mvh;
            return mvh_loopVariable;
        }
        /// <summary>
        /// Maps a comparison to a two-letter range operator and returns an empty string for types
        /// not listed, such as IN or IS. The flip comes before negation: NOT (5 &lt; QTY) gives LT,
        /// which flips to GT (QTY &gt; 5) and is then negated to LE (QTY &lt;= 5).
        /// </summary>
        private String GetRfcOperator(Boolean negate, ComparisonType op, SqlExpression left, SqlExpression right)
        {
            String expr = "";
            if (op == ComparisonType.BIGGER)
            {
                expr = "GT";
            }
            else if (op == ComparisonType.BIGGER_EQUAL)
            {
                expr = "GE";
            }
            else if (op == ComparisonType.EQUAL)
            {
                expr = "EQ";
            }
            else if (op == ComparisonType.LIKE)
            {
                expr = "CP";
            }
            else if (op == ComparisonType.NOT_EQUAL)
            {
                expr = "NE";
            }
            else if (op == ComparisonType.SMALLER)
            {
                expr = "LT";
            }
            else if (op == ComparisonType.SMALLER_EQUAL)
            {
                expr = "LE";
            }
            // * Flip for constant values on left
            if (left is SqlValueExpression && right is SqlGeneralColumn)
            {
                if (expr.Equals("GT"))
                {
                    expr = "LT";
                }
                else if (expr.Equals("GE"))
                {
                    expr = "LE";
                }
                else if (expr.Equals("LT"))
                {
                    expr = "GT";
                }
                else if (expr.Equals("LE"))
                {
                    expr = "GE";
                }
            }
            // * Negate if nessesary
            if (negate)
            {
                if (expr.Equals("GT"))
                {
                    expr = "LE";
                }
                else if (expr.Equals("GE"))
                {
                    expr = "LT";
                }
                else if (expr.Equals("LT"))
                {
                    expr = "GE";
                }
                else if (expr.Equals("LE"))
                {
                    expr = "GT";
                }
                else if (expr.Equals("EQ"))
                {
                    expr = "NE";
                }
                else if (expr.Equals("NE"))
                {
                    expr = "EQ";
                }
                else if (expr.Equals("CP"))
                {
                    expr = "NP";
                }
            }
            String mvh = expr;
            return mvh;
        }
        /// <summary>
        /// Types not listed map to an empty string, which AppendCriteria then passes to
        /// StringUtil.jc.
        /// </summary>
        private String GetSqlOperator(ComparisonType op)
        {
            String expr = "";
            if (op == ComparisonType.BIGGER)
            {
                expr = ">";
            }
            else if (op == ComparisonType.BIGGER_EQUAL)
            {
                expr = ">=";
            }
            else if (op == ComparisonType.EQUAL)
            {
                expr = "=";
            }
            else if (op == ComparisonType.IN)
            {
                expr = "IN";
            }
            else if (op == ComparisonType.IS)
            {
                expr = "IS";
            }
            else if (op == ComparisonType.IS_NOT)
            {
                expr = "IS NOT";
            }
            else if (op == ComparisonType.LIKE)
            {
                expr = "LIKE";
            }
            else if (op == ComparisonType.NOT_EQUAL)
            {
                expr = "<>";
            }
            else if (op == ComparisonType.SMALLER)
            {
                expr = "<";
            }
            else if (op == ComparisonType.SMALLER_EQUAL)
            {
                expr = "<=";
            }
            String mvh = expr;
            return mvh;
        }
        /// <summary>
        /// Strips the colons, so 12:30:45 becomes 123045.
        /// </summary>
        private String FormatTime(String dtime)
        {
            string mvh = dtime.Replace(":", "");
            return mvh;
        }
        /// <summary>
        /// Passes the text to dateFormatter.v and then calls gn on the result with DateFormat.
        /// </summary>
        private String FormatDate(String dtime)
        {
            string mvh = this.dateFormatter.v(dtime, false, true).gn(this.DateFormat);
            return mvh;
        }
    }
}
