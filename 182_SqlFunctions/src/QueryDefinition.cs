/*
 * Parses statement text into command objects and renders them back to SQL. Parse and ParseAll
 * first check for a raw fragment starting with '<'. Otherwise a SqlTokenizer feeds ParseStatement,
 * which picks a command class by the first keyword and runs ResolveNames for SelectQuery,
 * InsertQueryBase, UpdateStatement and DeleteStatement objects. ResolveNames checks each table
 * qualifier against the main table and the aliases, strips prefixes and rewrites names in place.
 * The thread-static skipResolve flag, set only during ParseWithSkip, turns that resolution off.
 */
namespace SqlFunctions {
using System;
using MelmeTro.GoogleAnalytics.System.Data.Common;
internal class QueryDefinition {
    /// <summary>
    /// Thread-static, so one thread's ParseWithSkip cannot disable resolution for parses on other
    /// threads; every thread sees false by default.
    /// </summary>
    [ThreadStatic]
    private static bool skipResolve = false;
    private string commandText;
    /// <summary>
    /// Parsed command, or null for FromRaw; each As* accessor casts it with as and returns null
    /// when it holds another type.
    /// </summary>
    private ResolveContext statement;
    /// <summary>
    /// The constructor sets this to the same command as statement.
    /// </summary>
    public ResolveContext activeCommand;
    public string GetCommandText() {
        return commandText;
    }

    public CreateTableStatement AsCreate() {
        return statement as CreateTableStatement;
    }

    public TokenStatement AsCommit() {
        return statement as TokenStatement;
    }

    public DropTableStatement AsDrop() {
        return statement as DropTableStatement;
    }

    public SelectQuery AsSelect() {
        return statement as SelectQuery;
    }

    public DeleteStatement AsDelete() {
        return statement as DeleteStatement;
    }

    public InsertQuery AsInsert() {
        return statement as InsertQuery;
    }

    public UpsertStatement AsUpsert() {
        return statement as UpsertStatement;
    }

    public UpdateStatement AsUpdate() {
        return statement as UpdateStatement;
    }

    public CacheCommand AsCache() {
        return statement as CacheCommand;
    }

    public ReplicateQuery AsReplicate() {
        return statement as ReplicateQuery;
    }

    public GetDeletedStatement AsGetDeleted() {
        return statement as GetDeletedStatement;
    }

    public ResetStatement AsReset() {
        return statement as ResetStatement;
    }

    public ExecStatement AsExec() {
        return statement as ExecStatement;
    }

    public CallStatement AsCall() {
        return statement as CallStatement;
    }

    public MetaQuery AsMetaQuery() {
        return statement as MetaQuery;
    }

    public MemoryQuery AsMemoryQuery() {
        return statement as MemoryQuery;
    }

    public LoadMemoryQuery AsLoadMemoryQuery() {
        return statement as LoadMemoryQuery;
    }

    public RawSqlFragment AsCommandTemplate() {
        return statement as RawSqlFragment;
    }

    protected internal QueryDefinition(string text, ResolveContext command) {
        statement = command;
        commandText = text;
        activeCommand = command;
    }

    /// <summary>
    /// Only a textual prefix test: the text is trimmed and lower-cased, so "  Select 1" gives true,
    /// while anything before the keyword, such as '(', gives false.
    /// </summary>
    public static bool IsSelect(string text) {
        string trimmed = text.Trim().ToLower();
        return trimmed.StartsWith("select");
    }

    /// <summary>
    /// With a null statement GetSql never re-renders, so this text is returned exactly as given.
    /// </summary>
    public static QueryDefinition FromRaw(string text) {
        return new QueryDefinition(text, null);
    }

    /// <summary>
    /// The stored text is the command's own ToSql output.
    /// </summary>
    public static QueryDefinition FromCommand(ResolveContext command) {
        return new QueryDefinition(command.ToSql(), command);
    }

    /// <summary>
    /// Raw '&lt;' fragments skip the tokenizer and name resolution. The flag is reset in finally,
    /// so an exception thrown while parsing cannot leave resolution disabled for later parses on
    /// this thread.
    /// </summary>
    public static QueryDefinition ParseWithSkip(string text, bool skip) {
        QueryDefinition raw = TryParseRaw(text);
        if (raw != null) {
            return raw;
        }

        skipResolve = skip;
        try {
            SqlTokenizer tokenizer = new SqlTokenizer(text);
            QueryDefinition query = ParseStatement(tokenizer);
            // ParseStatement returns null when no keyword can be read, which turns into an error
            // here.
            if (query == null) {
                throw tokenizer.CreateError(CacheErrors.Format("Empty statement."));
            }

            return query;
        } finally {
            skipResolve = false;
        }
    }

    public static QueryDefinition Parse(string text) {
        return ParseWithSkip(text, false);
    }

    private static QueryDefinition ParseStatement(SqlTokenizer tokenizer) {
        ResolveContext command = null;
        // BeginToken is called before the keyword is read; ReadSegment at the end supplies the
        // text stored with the command.
        tokenizer.BeginToken();
        SqlToken keyword = tokenizer.ReadIdentifier();
        if (keyword.IsEmpty()) {
            return null;
        }

        if (keyword.Equals("SELECT")) {
            command = new SelectQuery(tokenizer);
        } else if (keyword.Equals("DELETE")) {
            command = new DeleteStatement(tokenizer);
        } else if (keyword.Equals("INSERT")) {
            command = new InsertQuery(tokenizer);
        } else if (keyword.Equals("UPSERT")) {
            command = new UpsertStatement(tokenizer);
        } else if (keyword.Equals("UPDATE")) {
            command = new UpdateStatement(tokenizer);
        } else if (keyword.Equals("CACHE")) {
            command = new CacheCommand(tokenizer);
        } else if (keyword.Equals("REPLICATE")) {
            command = new ReplicateQuery(tokenizer);
        } else if (keyword.Equals("GETDELETED")) {
            command = new GetDeletedStatement(tokenizer);
        } else if (keyword.Equals("METAQUERY")) {
            command = new MetaQuery(tokenizer);
        } else if (keyword.Equals("MEMORYQUERY")) {
            command = new MemoryQuery(tokenizer);
        } else if (keyword.Equals("LOADMEMORYQUERY")) {
            command = new LoadMemoryQuery(tokenizer);
        } else if (keyword.Equals("RESET")) {
            command = new ResetStatement(tokenizer);
        } else if (keyword.Equals("EXEC") || keyword.Equals("EXECUTE")) {
            command = new ExecStatement(tokenizer);
        } else if (keyword.Equals("CALL")) {
            command = new CallStatement(tokenizer);
        } else if (keyword.Equals("CREATE")) {
            command = new CreateTableStatement(tokenizer);
        } else if (keyword.Equals("DROP")) {
            command = new DropTableStatement(tokenizer);
        } else if (keyword.Equals("COMMIT")) {
            command = new TokenStatement(tokenizer);
        } else {
            // Any keyword not listed above throws, and the message quotes the keyword text.
            throw tokenizer.CreateError(CacheErrors.Format("Unrecognized keyword: {0}", keyword.Text));
        }

        // Resolution runs on the fully built command; every other statement type keeps its names
        // exactly as parsed.
        if (!skipResolve && (command is SelectQuery || command is InsertQueryBase || command is UpdateStatement || command is DeleteStatement)) {
            ResolveNames(command);
        }

        return new QueryDefinition(tokenizer.ReadSegment(), command);
    }

    public static void ResolveNames(ResolveContext context) {
        // A quoted table token keeps its full text; otherwise only the part after the last dot is
        // kept.
        if (!(context.DefaultToken != null && context.DefaultToken.IsQuoted)) {
            context.TableAlias = StripPrefix(context.TableAlias);
        }

        // Lower-cased list of every name a column may be qualified with: the main table, then for
        // each Aliases entry its value, or when that is empty its key (stripped unless the
        // matching variable is quoted). Table Orders with alias key Customers and value c gives
        // [orders, c].
        ItemList<string> tables = new ItemList<string>();
        tables.Add(context.TableAlias.ToLower());
        ArrayListEnumerator keys = context.Aliases.GetKeys();
        while (keys.HasMore()) {
            string key = (string) keys.NextItem();
            string alias = context.Aliases.GetValue(key);
            if (alias != null && alias.Length > 0) {
                tables.Add(alias.ToLower());
            } else {
                SqlToken variable = context.Variables.GetValue(key);
                if (variable != null && variable.IsQuoted) {
                    tables.Add(key.ToLower());
                } else {
                    tables.Add(StripPrefix(key).ToLower());
                }
            }
        }

        if (context.OrderBy != null) {
            // OrderBy holds JoinItem entries: their aliases are stripped before each ON condition
            // is resolved.
            using (EntryEnumerator<JoinItem> joins = context.OrderBy.CreateEnumerator()) {
                while (joins.MoveNext()) {
                    JoinItem join = joins.Current;
                    if (!(join.tableToken != null && join.tableToken.IsQuoted)) {
                        join.alias = StripPrefix(join.alias);
                    }

                    if (join.onCondition != null) {
                        ResolveCondition(join.onCondition, context, tables);
                    }
                }
            }
        }

        // Columns are resolved next, descending into function arguments.
        using (EntryEnumerator<SqlArgument> columns = context.Columns.CreateEnumerator()) {
            while (columns.MoveNext()) {
                ResolveArgument(columns.Current, context, tables);
            }
        }

        if (context.GroupBy != null) {
            using (EntryEnumerator<SqlToken> groups = context.GroupBy.CreateEnumerator()) {
                while (groups.MoveNext()) {
                    SqlToken group = groups.Current;
                    // GroupBy tokens are rewritten in place.
                    group.Text = ResolveColumnName(group, context, tables);
                }
            }
        }

        if (context.Joins != null) {
            // Joins holds OrderItem entries; each keeps its reference token and receives the
            // result in resolvedName.
            using (EntryEnumerator<OrderItem> orders = context.Joins.CreateEnumerator()) {
                while (orders.MoveNext()) {
                    OrderItem order = orders.Current;
                    order.resolvedName = ResolveColumnName(order.reference, context, tables);
                }
            }
        }

        if (context.WhereClause != null) {
            ResolveCondition(context.WhereClause, context, tables);
        }

        // Aliases is replaced only after all names are resolved, with each key stripped unless its
        // variable is quoted.
        EntryMap<string, string> aliases = new EntryMap<string, string>();
        keys = context.Aliases.GetKeys();
        while (keys.HasMore()) {
            string key = (string) keys.NextItem();
            string name = key;
            SqlToken variable = context.Variables.GetValue(key);
            if (!(variable != null && variable.IsQuoted)) {
                name = StripPrefix(key);
            }

            aliases.Replace(name, context.Aliases.GetValue(key));
        }

        context.Aliases = aliases;
    }

    /// <summary>
    /// Walks a condition tree. LogicalCondition nodes recurse into both sides, and every other node
    /// is cast to ComparisonCondition, so any other type throws InvalidCastException.
    /// </summary>
    public static void ResolveCondition(SqlCondition condition, ResolveContext context, ItemList<string> tables) {
        if (condition is LogicalCondition) {
            LogicalCondition logical = (LogicalCondition) condition;
            ResolveCondition(logical.Left, context, tables);
            ResolveCondition(logical.Right, context, tables);
        } else {
            ComparisonCondition comparison = (ComparisonCondition) condition;
            comparison.LeftToken.Text = ResolveColumnName(comparison.LeftToken, context, tables);
            // Only identifiers on the right side are resolved; tokens of other kinds keep their
            // text.
            if (comparison.RightToken.Kind == ValueKind.Identifier) {
                comparison.RightToken.Text = ResolveColumnName(comparison.RightToken, context, tables);
            }

            if (comparison.LeftFunction != null) {
                ResolveArgument(comparison.LeftFunction, context, tables);
            }
        }
    }

    /// <summary>
    /// Recurses through function arguments, so nested calls such as f(g(t.a)) reach each plain
    /// argument.
    /// </summary>
    private static void ResolveArgument(SqlArgument argument, ResolveContext context, ItemList<string> tables) {
        if (argument is SqlFunction2) {
            using (EntryEnumerator<SqlArgument> arguments = ((SqlFunction2) argument).GetSqlArguments().CreateEnumerator()) {
                while (arguments.MoveNext()) {
                    ResolveArgument(arguments.Current, context, tables);
                }
            }
        } else {
            ResolveArgumentName(argument, context, tables);
        }
    }

    /// <summary>
    /// Keeps what follows the last dot; a name without a dot comes back unchanged.
    /// </summary>
    public static string StripPrefix(string name) {
        int dot = name.LastIndexOf('.');
        if (dot != -1) {
            name = StringUtil.SubstringFrom(name, dot + 1);
        }

        return name;
    }

    /// <summary>
    /// The second-to-last dot part is the table qualifier, and it must be in tables, ignoring case.
    /// The qualifier is kept only when OrderBy has join entries and FindTableAlias recognises it.
    /// With alias c and one join, "db.c.Name" becomes "c.Name"; without joins it becomes "Name".
    /// "x.Name" with no table x throws.
    /// </summary>
    private static string ResolveColumnName(SqlToken token, ResolveContext context, ItemList<string> tables) {
        if (token.IsQuoted) {
            return token.Text;
        }

        string[] parts = token.Text.Split('.');
        string result = "";
        if (parts.Length > 0) {
            if (parts.Length > 1) {
                string table = parts[parts.Length - 2];
                if (table != null && table.Length > 0 && !tables.Contains(table.ToLower())) {
                    throw CacheErrors.Create("Parser", "No such table [{0}].", table);
                }

                if (context.OrderBy.GetCount() > 0 && FindTableAlias(parts[parts.Length - 2], context) != null) {
                    result = parts[parts.Length - 2] + ".";
                }
            }

            result += parts[parts.Length - 1];
        } else {
            result = token.Text;
        }

        return result;
    }

    /// <summary>
    /// Applies the same qualifier check as ResolveColumnName. When join entries exist, the
    /// qualifier is always kept and Alias receives the FindTableAlias result, which is null when
    /// nothing matches. The name is cleared first and then rebuilt from its parts.
    /// </summary>
    private static void ResolveArgumentName(SqlArgument argument, ResolveContext context, ItemList<string> tables) {
        if (argument.DefaultValue.IsQuoted) {
            return;
        }

        string[] parts = argument.Name.Split('.');
        argument.Name = "";
        if (parts.Length > 0) {
            if (parts.Length > 1) {
                string table = parts[parts.Length - 2];
                if (table != null && table.Length > 0 && !tables.Contains(table.ToLower())) {
                    throw CacheErrors.Create("Parser", "No such table [{0}].", table);
                }

                if (context.OrderBy.GetCount() > 0) {
                    string alias = FindTableAlias(parts[parts.Length - 2], context);
                    argument.Name = parts[parts.Length - 2] + ".";
                    argument.Alias = alias;
                }
            }

            argument.Name += parts[parts.Length - 1];
        }
    }

    /// <summary>
    /// Returns the name itself when it matches the main table or a join alias, ignoring case.
    /// Otherwise it returns the last dot part of the first Aliases key whose value equals the name,
    /// or null. Key dbo.Customers with value c turns "c" into "Customers".
    /// </summary>
    private static string FindTableAlias(string table, ResolveContext context) {
        string result = null;
        if (table.ToLower().Equals(context.TableAlias.ToLower())) {
            result = table;
        } else {
            using (EntryEnumerator<JoinItem> joins = context.OrderBy.CreateEnumerator()) {
                while (joins.MoveNext()) {
                    JoinItem join = joins.Current;
                    if (table.ToLower().Equals(join.alias.ToLower())) {
                        result = table;
                    }
                }
            }
        }

        if (result == null) {
            ArrayListEnumerator keys = context.Aliases.GetKeys();
            while (keys.HasMore()) {
                string key = (string) keys.NextItem();
                string alias = context.Aliases.GetValue(key);
                if (StringUtil.EqualsIgnoreCase(table, alias)) {
                    result = key;
                    string[] parts = key.Split('.');
                    if (parts.Length > 0) {
                        result = parts[parts.Length - 1];
                    }

                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Only leading whitespace is skipped. When the next character is '&lt;', the whole text
    /// becomes one RawSqlFragment; null means normal parsing should follow.
    /// </summary>
    private static QueryDefinition TryParseRaw(string text) {
        int index = 0;
        while (index < text.Length && char.IsWhiteSpace(text[index])) {
            index++;
        }

        if (index < text.Length && text[index] == '<') {
            RawSqlFragment fragment = new RawSqlFragment(text);
            return new QueryDefinition(text, fragment);
        }

        return null;
    }

    /// <summary>
    /// Parses statements one after another until the tokenizer reports the end, dropping null
    /// results. skipResolve is not set here, so names are resolved as in Parse.
    /// </summary>
    public static QueryDefinition[] ParseAll(string text) {
        ItemList<QueryDefinition> queries = new ItemList<QueryDefinition>();
        QueryDefinition raw = TryParseRaw(text);
        if (raw != null) {
            queries.Add(raw);
        } else {
            SqlTokenizer tokenizer = new SqlTokenizer(text);
            while (!tokenizer.AtEnd()) {
                QueryDefinition query = ParseStatement(tokenizer);
                if (query != null) {
                    queries.Add(query);
                }
            }

            if (queries.GetCount() == 0) {
                throw tokenizer.CreateError(CacheErrors.Format("Empty statement."));
            }
        }

        return queries.ToArray(typeof(QueryDefinition));
    }

    /// <summary>
    /// The copy gets the current command text and the command's own Clone result; a raw definition
    /// stays raw.
    /// </summary>
    public QueryDefinition Clone() {
        return new QueryDefinition(commandText, statement == null ? null : statement.Clone());
    }

    public string GetDefaultSql() {
        return this.GetSql(NameQuoter.Default);
    }

    /// <summary>
    /// Each call re-renders through the quoter and overwrites commandText, so GetCommandText then
    /// returns the last rendered form.
    /// </summary>
    public string GetSql(NameQuoter quoter) {
        if (statement != null) {
            commandText = statement.Render(quoter);
        }

        return commandText;
    }
}
}
