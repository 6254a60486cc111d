/*
 * Rewrites a parsed SQL statement into a form SuiteQL accepts while the base SqlModifier walks it.
 * Formula names are checked against the Oracle function list, isnull becomes nvl, and boolean
 * columns used as bare conditions become comparisons with 'T'. Date columns in the select list are
 * wrapped in TO_CHAR, and date or boolean comparisons get converted literals. When
 * resolveInternalIds is set, tables are renamed to script ids and columns to internal ids, with
 * tableNameMap keeping the way back for metadata lookups. A clause marker stack and a list of seen
 * statements carry context between visits, and Modify turns every failure into a
 * ConnectorException coded 500.
 */
using System;

using EvdeFen.Sql;

namespace App.Reporting.Requests {

    internal class SuiteQlSqlModifier : SqlModifier {
        /// <summary>
        /// Type codes compared with ColumnInfo.GetDataType. Booleans are written as 'T' or 'F'
        /// flags, and the two date codes key the three lookup tables below.
        /// </summary>
        private const int BooleanType = 3;
        private const int DateType = 5;
        private const int DatetimeType = 6;

        private static KeyIndex dateValueFormats;
        private static KeyIndex sqlDateFormats;
        private static KeyIndex dateFunctions;

        /// <summary>
        /// Each table is keyed by type code. dateValueFormats is the .NET pattern a literal is
        /// rewritten with, sqlDateFormats is the SQL pattern that reads it back, and dateFunctions
        /// is the SQL function applied. For a datetime this gives TO_TIMESTAMP_TZ with 'YYYY-MM-DD
        /// HH24:MI:SS TZH:TZM'.
        /// </summary>
        static SuiteQlSqlModifier() {
            dateValueFormats = new KeyIndex();
            dateValueFormats.W(DateType, "yyyy-MM-dd");
            dateValueFormats.W(DatetimeType, "yyyy-MM-dd HH:mm:ss zzz");

            sqlDateFormats = new KeyIndex();
            sqlDateFormats.W(DateType, "YYYY-MM-DD");
            sqlDateFormats.W(DatetimeType, "YYYY-MM-DD HH24:MI:SS TZH:TZM");

            dateFunctions = new KeyIndex();
            dateFunctions.W(DateType, "TO_DATE");
            dateFunctions.W(DatetimeType, "TO_TIMESTAMP_TZ");
        }

        /// <summary>
        /// Maps script id to catalog table name. It is filled when Visit(SqlTable) renames a table,
        /// so GetColumnInfo can still find metadata once the statement refers to the script id.
        /// </summary>
        private KeyIndex tableNameMap = new KeyIndex();
        /// <summary>
        /// Markers bracketing formula visits. ClauseColumnsCount lets a wildcard inside COUNT be
        /// replaced, and operation columns get ClauseCaseFormula.
        /// </summary>
        internal int ClauseNone = 0;
        internal int ClauseColumnsCount = 1;
        internal int ClauseCaseFormula = 2;
        /// <summary>
        /// Visit calls Ue with a marker before visiting a formula's arguments and y right after.
        /// Wildcard handling compares D() with ClauseColumnsCount, and renamed select columns keep
        /// an alias only when R() is 0.
        /// </summary>
        private IntStack<int> clauseStack = new IntStack<int>();
        /// <summary>
        /// Statements in which a table-qualified plain column was seen. When the current statement
        /// cannot resolve a qualifier, these are searched instead.
        /// </summary>
        private ColumnList<SqlStatement> statements = new ColumnList<SqlStatement>();
        /// <summary>
        /// Starts empty, so EvaluateValue falls back to Evaluate until SetParameters supplies
        /// values.
        /// </summary>
        private QueryParameterCollection parameters = new QueryParameterCollection();
        private readonly CatalogInfo catalog;
        private readonly ColumnInfoList columns;
        /// <summary>
        /// When true, tables are renamed to script ids and columns to internal ids, and the
        /// on-demand column loading in Visit is skipped.
        /// </summary>
        private readonly bool resolveInternalIds;
        private readonly NameMap<string, string> settings;
        private IRequestContext context;
        /// <summary>
        /// When set, a * argument inside COUNT is replaced by a plain column with this name. When
        /// null, the * is kept.
        /// </summary>
        private SqlColumn wildcardColumn;

        public void SetParameters(QueryParameterCollection d) { parameters = d; }
        public void SetWildcardColumn(SqlColumn d) { this.wildcardColumn = d; }

        public SuiteQlSqlModifier(CatalogInfo catalog, ColumnInfoList columns, bool resolveInternalIds, NameMap<string, string> settings, IRequestContext context) {
            this.catalog = catalog;
            this.columns = columns;
            this.resolveInternalIds = resolveInternalIds;
            this.settings = settings;
            this.context = context;
        }

        /// <summary>
        /// Any exception from the walk, including the FormulaException and SqlException
        /// ConnectorExceptions thrown below, is rethrown as a ConnectorException with code 500 and
        /// a message built by TextUtil.sH.
        /// </summary>
        public override bool Modify(SqlParser parser) {
            try {
                return base.Modify(parser);
            }
            catch (Exception e) {
                throw new ConnectorException("500", TextUtil.sH(e));
            }
        }

        /// <summary>
        /// Formula and operation columns are rewritten and then walked by the base with a clause
        /// marker in place. Wildcards and plain columns are handled directly, and everything else
        /// goes to the base visit.
        /// </summary>
        protected override SqlColumn Visit(SqlColumn column) {
            if (column is SqlFormulaColumn || column is SqlOperationColumn) {
                SqlColumn target = column;
                int clause;
                if (column is SqlFormulaColumn) {
                    SqlFormulaColumn formula = (SqlFormulaColumn)column;
                    // A formula whose name TextUtil.Ib does not find in OracleFunctionNames aborts
                    // the whole statement. ISNULL is in the list, so it passes and is renamed
                    // below.
                    if (!TextUtil.Ib(SuiteQlDataSource.OracleFunctionNames, column.GetColumnName(), true)) {
                        throw new ConnectorException("FormulaException", "Unsupported formula [" + column.GetColumnName() + "].");
                    }

                    clause = ClauseNone;
                    if (TextUtil.yp(column.GetColumnName(), "isnull")) {
                        // Only the name changes to nvl. The alias, alias flag, parameters and over
                        // clause are carried over.
                        target = new SqlFormulaColumn("nvl", column.GetAlias(), formula.GetParameters(), column.HasAlias(), formula.GetOverClause());
                    } else if (TextUtil.yp(column.GetColumnName(), "count")) {
                        clause = ClauseColumnsCount;
                    } else if (TextUtil.yp(column.GetColumnName(), "case")) {
                        SqlCollection<SqlExpression> source = formula.GetParameters();
                        SqlCollection<SqlExpression> converted = new SqlCollection<SqlExpression>();
                        int count = source.Size();
                        // Rewritten only when the first parameter is null. Odd positions are then
                        // the ones examined, and even positions are copied unchanged. Example:
                        // [null, flagCol, 'yes', 'no'] becomes [null, flagCol = 'T', 'yes', 'no'],
                        // because the bare column at index 1 is not last, while index 3 is last
                        // and kept as is.
                        if (count > 0 && source.Get(0) == null) {
                            for (int index = 0; index < count; index++) {
                                if (index % 2 != 0) {
                                    if (source.Get(index) is SqlGeneralColumn && index + 1 != count) {
                                        SqlValueExpression trueValue = new SqlValueExpression(SqlValueType.STRING, "T");
                                        converted.Add(new SqlCriteria(source.Get(index), ComparisonType.EQUAL, trueValue));
                                    } else if (source.Get(index) is SqlCondition) {
                                        // Nested conditions are visited so their own bare boolean
                                        // columns get the same = 'T' rewrite.
                                        SqlCondition condition = (SqlCondition)Visit(source.Get(index));
                                        converted.Add(condition);
                                    } else if (source.Get(index) is SqlConditionNot) {
                                        SqlConditionNot conditionNot = (SqlConditionNot)Visit(source.Get(index));
                                        converted.Add(conditionNot);
                                    } else {
                                        converted.Add(source.Get(index));
                                    }
                                } else {
                                    converted.Add(source.Get(index));
                                }
                            }
                            target = new SqlFormulaColumn("CASE", column.GetAlias(), converted, formula.GetOverClause());
                        }
                    }
                } else {
                    clause = ClauseCaseFormula;
                }

                // The marker brackets only the base visit of this formula. Plain columns and
                // wildcards among its arguments see it; siblings outside the formula do not.
                clauseStack.Ue(clause);
                SqlColumn result = base.Visit(target);
                clauseStack.y();

                return result;
            }

            if (column is SqlWildcardColumn) {
                // Example: COUNT(*) with wildcardColumn id becomes COUNT(id). A * outside COUNT,
                // or with no wildcard column set, is left unchanged.
                if (clauseStack.D() == ClauseColumnsCount && this.wildcardColumn != null) {
                    return new SqlGeneralColumn(this.wildcardColumn.GetColumnName());
                }
            } else if (column is SqlGeneralColumn) {
                // Metadata is looked up against the statement's main table, whatever qualifier the
                // column itself carries.
                SqlGeneralColumn qualifiedColumn = new SqlGeneralColumn(new SqlTable(this._statement.GetTable().GetName(), this._statement.GetTable().GetAlias()), column.GetColumnName(), column.GetAlias());
                // Runs before GetColumnInfo, which searches this.columns. GetColumnInfo throws for
                // a name it cannot find, and Modify turns that into a 500 error.
                if (this.context != null && !this.resolveInternalIds) {
                    this.columns.m((CollectionAdapter<ColumnInfo>)AttributeFormatter.L(this.context, this._statement.GetTableName()));
                }

                ColumnInfo info = GetColumnInfo(qualifiedColumn);
                string columnName = column.GetColumnName();
                if (this.resolveInternalIds) {
                    // yk is given the InternalIdKey extra info and the visible name, and its
                    // result replaces the name used in the rewritten SQL.
                    columnName = TextUtil.yk(info.GetExtraInfo(ColumnSchemaLoader.InternalIdKey), column.GetColumnName());
                }

                SqlColumn newColumn = column;
                // Date columns in the select list are wrapped as TO_CHAR(col, format). The alias
                // is the visible column name, so the result keeps its column label.
                if (this._clause == CLAUSE_TYPE.COLUMNS && IsDateType(info)) {
                    SqlCollection<SqlExpression> arguments = new SqlCollection<SqlExpression>();
                    string tableName = this._statement.GetResolvedTable(info.GetTableName()).GetName();
                    // The argument uses columnName, which is the internal id when resolving ids,
                    // with the table resolved from the metadata's table name.
                    arguments.Add(new SqlGeneralColumn(new SqlTable(null, null, tableName, this._statement.GetResolvedTable(info.GetTableName()).GetAlias()), columnName));
                    // The default pattern comes from sqlDateFormats. A non-empty
                    // SuiteQLDatetimeFormat setting overrides it for datetimes, and
                    // SuiteQLDateFormat does so for dates. Example: a datetime col with no setting
                    // becomes TO_CHAR(t.col, 'YYYY-MM-DD HH24:MI:SS TZH:TZM') aliased col.
                    string format = (string)sqlDateFormats.y(info.GetDataType());
                    if (!TextUtil.yn(this.settings.D("SuiteQLDatetimeFormat")) && info.GetDataType() == DatetimeType) {
                        format = this.settings.D("SuiteQLDatetimeFormat");
                    } else if (!TextUtil.yn(this.settings.D("SuiteQLDateFormat")) && info.GetDataType() == DateType) {
                        format = this.settings.D("SuiteQLDateFormat");
                    }
                    arguments.Add(new SqlValueExpression(SqlValueType.STRING, format));

                    newColumn = new SqlFormulaColumn("TO_CHAR", column.GetColumnName(), arguments);
                } else if (!TextUtil.yp(columnName, column.GetColumnName())) {
                    // A renamed column directly in the select list, outside any formula, is
                    // aliased back to its visible name so the result label is unchanged. Elsewhere
                    // it carries no alias.
                    if (this._clause == CLAUSE_TYPE.COLUMNS && this.clauseStack.R() == 0) {
                        newColumn = new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetTable().GetName(), this._statement.GetTable().GetAlias()), columnName, column.GetColumnName());
                    } else {
                        newColumn = new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetTable().GetName(), this._statement.GetTable().GetAlias()), columnName);
                    }
                }

                // Any rewritten column is returned as it stands, skipping the table qualification
                // below.
                if (!ReferenceEquals(newColumn, column)) {
                    return newColumn;
                }

                // An unchanged column is rebuilt with the resolved table name and alias. If no
                // statement resolves its qualifier, both stay empty strings.
                string resolvedTable = "";
                string resolvedAlias = "";
                string columnAlias = column.HasAlias() ? column.GetAlias() : "";
                if (column.GetTable() != null) {
                    // Records the statement so later visits from other statements can resolve this
                    // statement's tables.
                    if (!this.statements.Contains(this._statement)) {
                        this.statements.Add(this._statement);
                    }

                    if (this._statement.GetResolvedTable(column.GetTable().GetName()) != null) {
                        resolvedTable = this._statement.GetResolvedTable(column.GetTable().GetName()).GetName();
                        resolvedAlias = this._statement.GetResolvedTable(column.GetTable().GetName()).GetAlias();
                    } else {
                        IItemCursor<SqlStatement> cursor = this.statements.o();
                        try {
                            while (cursor.MoveNext()) {
                                SqlStatement statement = cursor.Current;
                                // The loop does not stop at a match, so when several recorded
                                // statements resolve the qualifier, the last one in the list wins.
                                // The cursor is disposed in the finally block even if a lookup
                                // throws.
                                if (!ReferenceEquals(this._statement, statement) && statement.GetResolvedTable(column.GetTableName()) != null) {
                                    resolvedTable = statement.GetResolvedTable(column.GetTableName()).GetName();
                                    resolvedAlias = statement.GetResolvedTable(column.GetTableName()).GetAlias();
                                }
                            }
                        } finally {
                            if (cursor != null) {
                                ((IDisposable)cursor).Dispose();
                            }
                        }
                    }

                    if (!TextUtil.yn(columnAlias)) {
                        return new SqlGeneralColumn(new SqlTable(null, null, resolvedTable, resolvedAlias), column.GetColumnName(), columnAlias);
                    }

                    return new SqlGeneralColumn(new SqlTable(null, null, resolvedTable, resolvedAlias), column.GetColumnName());
                }

                // Columns with no qualifier take the statement's main table.
                if (!TextUtil.yn(columnAlias)) {
                    return new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetTable().GetName(), this._statement.GetTable().GetAlias()), column.GetColumnName(), columnAlias);
                }

                return new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetTable().GetName(), this._statement.GetTable().GetAlias()), column.GetColumnName());
            }

            return base.Visit(column);
        }

        /// <summary>
        /// When resolving ids, a non-nested table that catalog.H accepts and that has a non-empty
        /// script id is renamed to that id, and the mapping is recorded first. Only renamed tables
        /// with joins, nested joins or function values are walked further. Every other table is
        /// rebuilt with the same parts and passed to the base visit.
        /// </summary>
        protected override SqlTable Visit(SqlTable table) {
            if (this.resolveInternalIds && !table.IsNestedQueryTable()) {
                if (this.catalog.H(table.GetName())) {
                    TableInfo info = this.catalog.L(table.GetName());
                    string scriptId = info.GetExtraInfo(TableSchemaLoader.ScriptIdKey);
                    if (!TextUtil.yn(scriptId)) {
                        this.tableNameMap.W(scriptId, info.GetTableName());
                        SqlTable renamed = new SqlTable(null, null, scriptId, table.GetAlias(), table.GetJoin(), table.GetNestedJoin(), table.GetQuery(), table.GetTableValueFunction(), table.GetCrossApply(), table.GetPivot());
                        if (table.HasJoin() || table.IsNestedJoinTable() || table.IsFunctionValueTable()) {
                            return base.Visit(renamed);
                        }

                        return renamed;
                    }
                }
            }

            return base.Visit(new SqlTable(null, null, table.GetName(), table.GetAlias(), table.GetJoin(), table.GetNestedJoin(), table.GetQuery(), table.GetTableValueFunction(), table.GetCrossApply(), table.GetPivot()));
        }

        /// <summary>
        /// Rewrites comparisons against boolean and date columns, and turns bare boolean columns
        /// left inside AND/OR or NOT into comparisons with 'T'.
        /// </summary>
        protected override SqlConditionNode Visit(SqlConditionNode node) {
            if (node is SqlCriteria) {
                SqlCriteria criteria = (SqlCriteria)node;
                SqlGeneralColumn column = null;
                SqlValue value = null;
                // The column is taken from the left side first, then the right. The value is taken
                // the same way, and NULL values are left to the base visit.
                if (criteria.GetLeft() is SqlGeneralColumn) {
                    column = (SqlGeneralColumn)criteria.GetLeft();
                } else if (criteria.GetRight() is SqlGeneralColumn) {
                    column = (SqlGeneralColumn)criteria.GetRight();
                }

                if (criteria.GetLeft() is SqlValueExpression) {
                    value = EvaluateValue((SqlValueExpression)criteria.GetLeft());
                } else if (criteria.GetRight() is SqlValueExpression) {
                    value = EvaluateValue((SqlValueExpression)criteria.GetRight());
                }

                if (column != null && value != null && value.GetValueType() != SqlValueType.NULL) {
                    // base.Visit is used, so the column-rewriting override above does not run on
                    // it, and its name stays the visible one that GetColumnInfo expects.
                    column = (SqlGeneralColumn)base.Visit((SqlColumn)column);
                    ColumnInfo info = GetColumnInfo(column);
                    if (info.GetDataType() == BooleanType) {
                        string text = value.GetValueAsString(null);
                        if (text != null) {
                            // TextUtil.yx(text, false) decides between 'T' and 'F'. The rebuilt
                            // criteria keeps the operator and puts the column on the left.
                            string flag = TextUtil.yx(text, false) ? "T" : "F";
                            SqlValueExpression flagValue = new SqlValueExpression(SqlValueType.STRING, flag);
                            return new SqlCriteria(new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetResolvedTable(info.GetTableName()).GetName(), this._statement.GetResolvedTable(info.GetTableName()).GetAlias()), column.GetColumnName()), criteria.GetOperator(), flagValue);
                        }
                    } else if (info != null && IsDateType(info)) {
                        // The literal is rewritten with the .NET pattern from dateValueFormats and
                        // read back by the matching SQL pattern. Example: a date compares as col
                        // op TO_DATE(value, 'YYYY-MM-DD').
                        SqlStringLiteral literal = SqlStringLiteral.g(value.GetValueAsString(""), false, true);
                        SqlCollection<SqlExpression> arguments = new SqlCollection<SqlExpression>();
                        string format = (string)sqlDateFormats.y(info.GetDataType());
                        if (!TextUtil.yn(this.settings.D("SuiteQLDatetimeFormat")) && info.GetDataType() == DatetimeType) {
                            format = this.settings.D("SuiteQLDatetimeFormat");
                        } else if (!TextUtil.yn(this.settings.D("SuiteQLDateFormat")) && info.GetDataType() == DateType) {
                            format = this.settings.D("SuiteQLDateFormat");
                        }
                        arguments.Add(new SqlValueExpression(SqlValueType.DATETIME, literal.Mr((string)dateValueFormats.y(info.GetDataType()))));
                        arguments.Add(new SqlValueExpression(SqlValueType.STRING, (string)sqlDateFormats.y(info.GetDataType())));
                        // TO_DATE or TO_TIMESTAMP_TZ by type. For datetimes only, a non-empty
                        // SuiteQLDatetimeFormula setting replaces the function name.
                        string function = (string)dateFunctions.y(info.GetDataType());
                        if (!TextUtil.yn(this.settings.D("SuiteQLDatetimeFormula")) && info.GetDataType() == DatetimeType) {
                            function = this.settings.D("SuiteQLDatetimeFormula");
                        }
                        SqlExpression formula = new SqlFormulaColumn(function, arguments);
                        return new SqlCriteria(new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetResolvedTable(info.GetTableName()).GetName(), this._statement.GetResolvedTable(info.GetTableName()).GetAlias()), column.GetColumnName()), criteria.GetOperator(), formula);
                    }
                }
            } else if (node is SqlCondition) {
                SqlCondition condition = (SqlCondition)node;
                SqlExpression left = Visit(condition.GetLeft());
                SqlExpression right = Visit(condition.GetRight());
                // A side that visits to null is dropped, leaving the other side as the whole
                // condition. If neither side is a condition node, the result is null.
                if (left == null) {
                    return right as SqlConditionNode;
                }

                if (right == null) {
                    return left as SqlConditionNode;
                }

                // Only when a side changed is a bare plain column wrapped as col = 'T'. Unchanged
                // conditions go to the base visit.
                if (!ReferenceEquals(left, condition.GetLeft()) || !ReferenceEquals(right, condition.GetRight())) {
                    if (left is SqlGeneralColumn) {
                        SqlGeneralColumn column = (SqlGeneralColumn)left;
                        ColumnInfo info = GetColumnInfo(column);
                        SqlValueExpression trueValue = new SqlValueExpression(SqlValueType.STRING, "T");
                        left = new SqlCriteria(new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetResolvedTable(info.GetTableName()).GetName(), this._statement.GetResolvedTable(info.GetTableName()).GetAlias()), column.GetColumnName()), ComparisonType.EQUAL, trueValue);
                    }
                    if (right is SqlGeneralColumn) {
                        SqlGeneralColumn column = (SqlGeneralColumn)right;
                        ColumnInfo info = GetColumnInfo(column);
                        SqlValueExpression trueValue = new SqlValueExpression(SqlValueType.STRING, "T");
                        right = new SqlCriteria(new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetResolvedTable(info.GetTableName()).GetName(), this._statement.GetResolvedTable(info.GetTableName()).GetAlias()), column.GetColumnName()), ComparisonType.EQUAL, trueValue);
                    }
                    return new SqlCondition(left, condition.GetLogicOp(), right);
                }
            } else if (node is SqlConditionNot) {
                SqlConditionNot conditionNot = (SqlConditionNot)node;
                SqlExpression inner = Visit(conditionNot.GetCondition());
                // A NOT whose inner condition visits to null disappears entirely.
                if (inner == null) {
                    return null;
                }

                if (!ReferenceEquals(inner, conditionNot.GetCondition())) {
                    if (inner is SqlGeneralColumn) {
                        SqlGeneralColumn column = (SqlGeneralColumn)inner;
                        ColumnInfo info = GetColumnInfo(column);
                        SqlValueExpression trueValue = new SqlValueExpression(SqlValueType.STRING, "T");
                        inner = new SqlCriteria(new SqlGeneralColumn(new SqlTable(null, null, this._statement.GetResolvedTable(info.GetTableName()).GetName(), this._statement.GetResolvedTable(info.GetTableName()).GetAlias()), column.GetColumnName()), ComparisonType.EQUAL, trueValue);
                    }
                    return new SqlConditionNot(inner);
                }
            }

            return base.Visit(node);
        }

        /// <summary>
        /// For a parameter, the first entry in parameters whose name matches after
        /// StripParameterPrefix on both sides supplies the data type and string value. With no
        /// match, or for a non-parameter, the expression evaluates itself.
        /// </summary>
        private SqlValue EvaluateValue(SqlValueExpression expression) {
            if (expression.IsParameter()) {
                foreach (QueryParameter parameter in this.parameters) {
                    if (TextUtil.yp(StripParameterPrefix(expression.GetParameterName()), StripParameterPrefix(parameter.GetName()))) {
                        return new SqlValue(parameter.GetDataType(), parameter.GetValueAsString(), null);
                    }
                }
            }

            return expression.Evaluate();
        }

        private string StripParameterPrefix(string name) {
            string result = TextUtil.It(name, "@", false) ? StringHelper.H(name, 1) : name;

            return result;
        }

        /// <summary>
        /// The first lookup uses the resolved table name. A negative index counts as a miss, and
        /// the lookup is retried with the catalog name recorded for a script id in tableNameMap. If
        /// both miss, a SqlException naming the column and table is thrown, so this never returns
        /// null.
        /// </summary>
        private ColumnInfo GetColumnInfo(SqlGeneralColumn column) {
            string tableName = this._statement.GetResolvedTableName(column.GetTableName());
            int index = columns.F(tableName, null, column.GetColumnName(), null);
            if (index < 0) {
                index = this.columns.F((string)this.tableNameMap.y(tableName), null, column.GetColumnName(), null);
            }
            if (index >= 0) {
                return this.columns.s(index);
            }

            throw new ConnectorException("SqlException", ErrorBuilder.s("Invalid column name '{0}' for table '{1}'.", new object[] { column.GetColumnName(), tableName }));
        }

        /// <summary>
        /// A null info counts as not a date, so callers can pass metadata without checking it
        /// first.
        /// </summary>
        private bool IsDateType(ColumnInfo info) {
            bool result = info != null && (info.GetDataType() == DatetimeType || info.GetDataType() == DateType);
            return result;
        }
    }
}
