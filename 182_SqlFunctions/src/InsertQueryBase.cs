/*
 * Parses and renders INSERT-style statements. The tokenizer constructor reads INTO and the table
 * name. It then reads either DEFAULT VALUES, recorded in IsDistinct, or a parenthesised column
 * list. After that comes either a nested SELECT, whose columns are renamed to the target columns,
 * or a VALUES list that fills each column's Value by position. Render rebuilds the SQL from the
 * table, the columns and whichever source was parsed, and writes whatever keyword holds, which
 * InsertQuery sets in its constructors.
 */
namespace SqlFunctions {
using System;
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class InsertQueryBase : ResolveContext {
    /// <summary>
    /// Set only when the statement's source is a SELECT; Render checks it before DEFAULT VALUES and
    /// VALUES.
    /// </summary>
    private SelectQuery selectQuery;
    /// <summary>
    /// Written verbatim at the start of the rendered SQL.
    /// </summary>
    protected internal string keyword = "INSERT";
    public InsertQueryBase() {
    }
    public InsertQueryBase(SqlTokenizer tokenizer) {
        // DEFAULT VALUES and a column list are alternatives after the table name: the column list
        // is read only when DEFAULT VALUES is absent.
        this.ReadColumn(tokenizer);
        if (!this.ReadCriteria(tokenizer)) {
            this.ParseOpenParen(tokenizer);
        }

        // Peeked so that SELECT is consumed only when present; the SelectQuery constructor then
        // starts just after it.
        SqlToken next = tokenizer.PeekToken();
        if (next.Equals("SELECT")) {
            tokenizer.NextToken();
            selectQuery = new SelectQuery(tokenizer);
            // Counts must match exactly: INSERT INTO t (a, b) SELECT x FROM s fails, with 1 column
            // against 2.
            if (selectQuery.Columns.GetCount() != Columns.GetCount()) {
                throw tokenizer.CreateError(CacheErrors.Format("SQL column count does not match."));
            }

            for (int index = 0; index < Columns.GetCount(); index++) {
                if (Columns.ItemAt(index).Name.Equals("*") || selectQuery.Columns.ItemAt(index).Name.Equals("*")) {
                    throw CacheErrors.Create("QueryException", "Column name '*' cannot be used for INSERT-SELECT query.");
                }

                // SELECT column i gets the name of insert column i as its Text.
                selectQuery.Columns.ItemAt(index).Text = Columns.ItemAt(index).Name;
            }
        } else {
            // With DEFAULT VALUES no VALUES clause is parsed; ReadNames runs in both cases.
            if (!IsDistinct) {
                this.ParseValues(tokenizer);
            }
            this.ReadNames(tokenizer);
        }
    }

    protected internal override ResolveContext CreateEmpty() {
        return new InsertQueryBase();
    }

    public override string Render(NameQuoter quoter) {
        TextBuilder sql = new TextBuilder();
        // Output starts with the keyword, INTO and the quoted table name, followed by a
        // parenthesised column list only when columns exist.
        sql.AppendString(this.keyword).AppendString(" INTO ").AppendString(quoter.QuoteName(TableAlias));
        if (Columns.GetCount() > 0) {
            sql.AppendString(" (");
            for (int index = 0; index < Columns.GetCount(); index++) {
                if (index > 0) {
                    sql.AppendString(", ");
                }

                sql.AppendString(quoter.QuoteName(Columns.ItemAt(index).Name));
            }

            sql.AppendString(")");
        }

        // Only one source is written: the SELECT first, otherwise DEFAULT VALUES, otherwise VALUES
        // when columns exist.
        if (selectQuery != null) {
            sql.AppendString(" ").AppendString(selectQuery.BuildSql(quoter));
        } else if (IsDistinct) {
            sql.AppendString(" DEFAULT VALUES");
        } else if (Columns.GetCount() > 0) {
            sql.AppendString(" VALUES (");
            for (int index = 0; index < Columns.GetCount(); index++) {
                if (index > 0) {
                    sql.AppendString(", ");
                }

                SqlToken value = Columns.ItemAt(index).Value;
                // Parameter tokens render themselves; every other value goes through
                // SqlTokenizer.FormatToken.
                if (value.IsParameter()) {
                    sql.AppendString(value.Render(quoter));
                } else {
                    sql.AppendString(SqlTokenizer.FormatToken(value, quoter));
                }
            }

            sql.AppendString(")");
        }

        return sql.ToString();
    }

    /// <summary>
    /// Requires the INTO keyword. The table token is kept in DefaultToken and its text becomes
    /// TableAlias, which Render quotes and QueryDefinition.ResolveNames may strip of its prefix.
    /// </summary>
    public void ReadColumn(SqlTokenizer tokenizer) {
        tokenizer.ExpectKeyword("INTO");
        SqlToken table = tokenizer.NextToken();
        if (table.IsEmpty()) {
            throw tokenizer.CreateError(CacheErrors.Format("Expected table name but statement ended prematurely."));
        }

        DefaultToken = table;
        TableAlias = table.Text;
    }

    /// <summary>
    /// Consumes both words and returns true only for DEFAULT VALUES; any other next token is left
    /// unread.
    /// </summary>
    public bool ReadCriteria(SqlTokenizer tokenizer) {
        SqlToken next = tokenizer.PeekToken();
        if (next.Equals("DEFAULT")) {
            tokenizer.NextToken();
            tokenizer.ExpectKeyword("VALUES");
            IsDistinct = true;
            return true;
        }

        return false;
    }

    /// <summary>
    /// The token after the table name must be '('; ReadColumns then reads the list up to ')'.
    /// </summary>
    public void ParseOpenParen(SqlTokenizer tokenizer) {
        if (!tokenizer.NextToken().Equals("(")) {
            throw tokenizer.CreateError(CacheErrors.Format("Expected '('. Found: {0}", tokenizer.CurrentToken()));
        }

        this.ReadColumns(tokenizer, ")");
    }

    public void ParseValues(SqlTokenizer tokenizer) {
        if (!tokenizer.NextToken().Equals("VALUES")) {
            throw tokenizer.CreateError(CacheErrors.Format("Expected 'VALUES'. Found: {0}", tokenizer.CurrentToken()));
        }

        if (!tokenizer.NextToken().Equals("(")) {
            throw tokenizer.CreateError(CacheErrors.Format("Expected '('. Found: {0}", tokenizer.CurrentToken()));
        }

        // Values are matched by position to the columns already read from the column list, so that
        // list must be parsed first.
        int index = 0;
        while (true) {
            SqlToken token = tokenizer.NextToken();
            if (token.IsEmpty()) {
                throw tokenizer.CreateError(CacheErrors.Format("Expected value but statement ended prematurely."));
            }

            if (index >= Columns.GetCount()) {
                throw tokenizer.CreateError(CacheErrors.Format("VALUE clause has more values than the column list."));
            }

            // A placeholder becomes a parameter named '@' plus the current ParameterCounter, which
            // then increases by one. With the counter at 0, two placeholders yield @0 and @1.
            if (token.Equals(SqlToken.Placeholder)) {
                token = new SqlToken("@" + ParameterCounter++, ValueKind.Identifier);
            }

            Columns.ItemAt(index).Value = token;
            index++;
            token = tokenizer.NextToken();
            if (token.IsEmpty()) {
                throw tokenizer.CreateError(CacheErrors.Format("Expected ')' but statement ended prematurely."));
            }

            // After each value only ')', which ends the list, or ',', which continues it, is
            // accepted.
            if (token.Equals(")")) {
                break;
            }

            if (!token.Equals(",")) {
                throw tokenizer.CreateError(CacheErrors.Format("Expected ',', found '{0}'", token));
            }
        }

        // Fewer values than columns is rejected too, so both counts must match.
        if (index < Columns.GetCount()) {
            throw tokenizer.CreateError(CacheErrors.Format("VALUE clause has more values than the column list."));
        }
    }

    public SelectQuery GetSelectClause() {
        return selectQuery;
    }
}
}
