/*
 * Reads column metadata from an ADO.NET schema table into a ColumnSchema, and defines statement
 * classes that run parsed SQL against a local cache connection. StatementBase.Execute is a
 * template method. On a call where PreparedQuery is null it runs PreExecute, BindParameters and
 * PrepareQuery, then records StartTicks, calls the subclass's ExecuteCore and passes the result
 * through WrapResult. Any exception leaves Execute as a CacheException. ReaderStatementBase adds
 * helpers that open readers with KeyInfo added and that build a ResultCursor from the columns
 * SchemaColumnReader collects. Subclasses choose the connection and query for CACHE, system-table,
 * LOAD MEMORY, memory, fallback and CACHE insert statements, sharing the Parameters and Parser
 * state that Initialize, SetParameters and Execute set.
 */
using System;
using System.Data;
using CData.Sql;

namespace AdInsightsPaging
{
    /// <summary>
    /// Reads column schema information from a data reader.
    /// </summary>
    sealed class SchemaColumnReader : SchemaReaderBase
    {
        private IDataReader reader;

        private CacheConnection connection;

        private string text;

        /// <summary>
        /// Initializes a new instance of this class with the specified data, connection, data reader, and command text.
        /// </summary>
        /// <param name="data">Node data.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="reader">The data reader.</param>
        /// <param name="text">The command text.</param>
        public SchemaColumnReader(ApiConnection data, CacheConnection connection, IDataReader reader, string text)
            : base(data, text, (DataList<OperationOutput>)null)
        {
            // The arguments are stored first, then the schema is read right away, so the reader
            // passed in must already be able to supply GetSchemaTable.
            this.reader = reader;
            this.connection = connection;
            this.text = text;
            DataList<ColumnInfo> columns;
            // Any failure while reading the schema, including a schema table without DataType,
            // ColumnName, BaseCatalogName or BaseSchemaName (read without a guard), is rethrown as
            // a CacheException tagged "CacheSchemaMgr".
            try
            {
                columns = ReadColumns(reader);
            }
            catch (System.Exception e)
            {
                throw new CacheException("CacheSchemaMgr", ExceptionHelper.B(e));
            }
            // The column list is passed through a(typeof(ColumnInfo)) and wrapped in a
            // ColumnSchema kept in W; GetColumnMap returns that same instance.
            W = new ColumnSchema(columns.a(typeof(ColumnInfo)));
        }

        /// <summary>
        /// Visits a node.
        /// </summary>
        /// <param name="node">The node to visit.</param>
        public override void Visit(SqlStatement node)
        {
        }

        /// <summary>
        /// Returns defaultValue for both null and DBNull, since schema tables hold DBNull for
        /// absent values; any other value goes through Convert.ToInt32, which throws for values it
        /// cannot convert, such as a non-numeric string.
        /// </summary>
        private int ToInt(object value, int defaultValue)
        {
            int result = ((value != null) && (value != DBNull.Value)) ? System.Convert.ToInt32(value) : defaultValue;
            return result;
        }

        /// <summary>
        /// Same rule as ToInt: null or DBNull yields defaultValue, otherwise Convert.ToBoolean,
        /// which throws on values it cannot convert.
        /// </summary>
        private bool ToBool(object value, bool defaultValue)
        {
            bool result = ((value != null) && (value != DBNull.Value)) ? System.Convert.ToBoolean(value) : defaultValue;
            return result;
        }

        /// <summary>
        /// Builds one ColumnInfo per schema-table row in row order, so row i describes result
        /// column i. Optional schema columns are first looked up by name with IndexOf because
        /// providers return different sets; a missing column or a DBNull value falls back to a
        /// default.
        /// </summary>
        private DataList<ColumnInfo> ReadColumns(IDataReader reader)
        {
            DataTable schema = reader.GetSchemaTable();
            DataList<ColumnInfo> result = new DataList<ColumnInfo>();
            for (int i = 0; i < schema.Rows.Count; i++)
            {
                DataRow row = schema.Rows[i];
                System.Type dataType = ((System.Type)row["DataType"]);

                bool isKeyColumn = (schema.Columns.IndexOf("IsKey") > -1) ? ToBool(row["IsKey"], false) : false;
                // Nullability defaults to the opposite of the key flag: a key column with no
                // IsNullable value counts as not nullable, any other column as nullable.
                bool isNullable = (schema.Columns.IndexOf("IsNullable") > -1) ? ToBool(row["IsNullable"], !isKeyColumn) : !isKeyColumn;
                bool isReadOnly = (schema.Columns.IndexOf("IsReadOnly") > -1) ? ToBool(row["IsReadOnly"], false) : false;
                bool isAutoIncrement = (schema.Columns.IndexOf("IsAutoIncrement") > -1) ? ToBool(row["IsAutoIncrement"], false) : false;
                int precision = (schema.Columns.IndexOf("NumericPrecision") > -1) ? ToInt(row["NumericPrecision"], 0) : 0;
                int scale = (schema.Columns.IndexOf("NumericScale") > -1) ? ToInt(row["NumericScale"], 0) : 0;
                int size = (schema.Columns.IndexOf("ColumnSize") > -1) ? ToInt(row["ColumnSize"], 0) : 0;
                // Ordinal falls back to the row index, so the third row gets ordinal 2 when
                // Ordinal is absent or DBNull.
                int ordinal = (schema.Columns.IndexOf("Ordinal") > -1) ? ToInt(row["Ordinal"], i) : i;
                // valueType starts from CacheHelper.E applied to the CLR DataType and cast to int,
                // and typeName from CacheHelper.L of that value; the TypeAwareDataReader branch
                // below may override both.
                int valueType = (int)CacheHelper.E(dataType);
                string typeName = CacheHelper.L((DbType)valueType);

                // The as-casts turn DBNull into null, so a column with no base catalog or schema
                // gets null names.
                string columnCatalogName = row["BaseCatalogName"] as string;
                string columnSchemaName = row["BaseSchemaName"] as string;
                string columnTableName = null;
                // TableName is tried first and BaseTableName only while the name is still null;
                // each lookup sits in an empty catch so a missing schema column leaves the name
                // null instead of failing the whole read.
                try { columnTableName = columnTableName == null ? row["TableName"] as string : columnTableName; } catch { }
                try { columnTableName = columnTableName == null ? row["BaseTableName"] as string : columnTableName; } catch { }
                string columnColumnName = row["ColumnName"] as string;

                // For a TypeAwareDataReader the name from GetDataTypeName(i), using the row index
                // rather than ordinal, is tested with StringUtil.u against tinyint, integer,
                // bigint, double and decimal in that order; the first true test replaces both
                // typeName and valueType, and no match keeps the defaults.
                if (reader is TypeAwareDataReader)
                {
                    TypeAwareDataReader typedReader = (TypeAwareDataReader)reader;
                    string actualTypeName = typedReader.GetDataTypeName(i);
                    if (StringUtil.u("tinyint", actualTypeName))
                    {
                        typeName = actualTypeName;
                        valueType = (int)DbType.Byte;
                    }
                    else if (StringUtil.u("integer", actualTypeName))
                    {
                        typeName = actualTypeName;
                        valueType = (int)DbType.Int32;
                    }
                    else if (StringUtil.u("bigint", actualTypeName))
                    {
                        typeName = actualTypeName;
                        valueType = (int)DbType.Int64;
                    }
                    else if (StringUtil.u("double", actualTypeName))
                    {
                        typeName = actualTypeName;
                        valueType = (int)DbType.Double;
                    }
                    else if (StringUtil.u("decimal", actualTypeName))
                    {
                        typeName = actualTypeName;
                        valueType = (int)DbType.Decimal;
                    }
                }
                // The first name is built with StringUtil.dQ from the pattern "[{0}][{1}]" with
                // the table and column names, where a null table name is passed as null; the table
                // and column names are each passed twice, and the three false flags and trailing
                // nulls are the same for every column.
                result.Add(new ColumnInfo(ordinal, StringUtil.dQ("[{0}][{1}]", new string[] { columnTableName, columnColumnName }), columnCatalogName, columnSchemaName, columnTableName, columnTableName, columnColumnName, columnColumnName, valueType, size, precision, scale, typeName, false, false, false, isNullable, isReadOnly, isKeyColumn, isAutoIncrement, (string)null, (string)null, (ColumnExtras)null));
            }
            return result;
        }

        /// <summary>
        /// Returns the schema built in the constructor; BuildResult hands it to ParserFactory.M to
        /// create a dummy parsed query.
        /// </summary>
        public ColumnSchema GetColumnMap()
        {
            ColumnSchema result = W;
            return result;
        }
    }

    /// <summary>
    /// Represents a statement that can be executed.
    /// </summary>
    abstract class StatementBase : IDataStatement, IDataNode
    {
        /// <summary>
        /// Set by Initialize; Execute reads it before anything else, so Initialize must run before
        /// the first Execute.
        /// </summary>
        protected internal ApiConnection Session;

        /// <summary>
        /// The constructor sets it to 0; it is passed to BehaviorChecker.V in
        /// ConvertDateParameters, to CacheHelper.P when readers are opened, and to CacheHelper.p.
        /// </summary>
        protected internal int Behavior;

        /// <summary>
        /// The current parsed query; ReplaceParser and CacheInsertStatement.PrepareQuery replace
        /// it, after which TargetTable must be recomputed from the new statement.
        /// </summary>
        protected internal SqlParser Parser;

        /// <summary>
        /// The value 1 selects separate branches in ResolveTable and
        /// SelectFallbackStatement.ExecuteCore.
        /// </summary>
        protected internal int CommandType;

        protected internal bool IsPrepared;

        /// <summary>
        /// Holds the last result Execute returned after WrapResult; CloseResources closes and
        /// clears it.
        /// </summary>
        protected internal IResultSet ResultSet;

        protected internal SqlTable TargetTable;

        /// <summary>
        /// Filled by the first GetColumnMap call made while TargetTable is non-null, then reused on
        /// later calls.
        /// </summary>
        protected internal LookupTable<string, ColumnSchema> ColumnMaps;

        /// <summary>
        /// While null, Execute repeats the preparation steps on each call; CloseResources closes
        /// its prepared result and resets it to null.
        /// </summary>
        protected internal SQLQuery PreparedQuery;

        /// <summary>
        /// When true, ConvertDateParameters runs whatever Behavior holds.
        /// </summary>
        private bool alwaysConvertDates;

        /// <summary>
        /// Set by RecordStartTime just before ExecuteCore; CacheQueryStatement.WrapResult passes it
        /// to CacheHelper.p in offline mode.
        /// </summary>
        public long StartTicks;

        /// <summary>
        /// Subclasses do the actual work here; returning null makes Execute throw an
        /// ExecuteException naming the statement type.
        /// </summary>
        protected internal abstract IResultSet ExecuteCore();

        /// <summary>
        /// Starts as an empty list, but Execute and SetParameters may replace it with null, so
        /// subclasses check for null before use.
        /// </summary>
        protected internal DataList<QueryParameter> Parameters = new DataList<QueryParameter>();

        protected internal StatementBase()
        {
            Behavior = 0;
        }
        
        /// <summary>
        /// Sets the parent of this node.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        public void SetParent(IDataNode parent)
        {
        }
        
        /// <summary>
        /// Gets the parent node.
        /// </summary>
        /// <returns>The parent node.</returns>
        public IDataNode GetParent()
        {
            IDataNode result = null;
            return result;
        }
        
        /// <summary>
        /// Executes this statement with the specified parameters.
        /// </summary>
        /// <param name="parameters">Parameters of the command object.</param>
        /// <returns>A result set.</returns>
        public virtual IResultSet Execute(DataList<QueryParameter> parameters)
        {
            // The argument replaces any list stored earlier by SetParameters, null included, and
            // is not put through the date-to-string conversion that SetParameters applies.
            this.Parameters = parameters;
            // started stays 0 unless Session.YA() is at least 2, so the start time given to
            // CacheHelper.p below is only taken at that level.
            long started = 0;
            if (Session.YA() >= 2)
            {
                started = Clock.u();
                Session.g(MessageFormatter.G("Executing query: [{0}].", new object[] { Parser.GetOriginal() }), 2);
                // Parameters are rendered as "name = value" pairs joined by ", ", with the index
                // used for a nameless parameter and "null" for a null value; a nameless first
                // parameter of 5 and a parameter @id of 7 give "0 = 5, @id = 7".
                if ((this.Parameters != null) && (this.Parameters.F() > 0))
                {
                    TextBuilder sb = new TextBuilder();
                    for (int i = 0; i < this.Parameters.F(); i++)
                    {
                        QueryParameter parameter = this.Parameters.mJ(i);
                        if (i != 0)
                        {
                            sb.Up(", ");
                        }
                        sb.Up((parameter.GetName() == null) ? System.Convert.ToString(i) : parameter.GetName());
                        sb.Up(" = ");
                        sb.Up((parameter.GetOriginalValue() == null) ? "null" : parameter.GetOriginalValue());
                    }
                    Session.g(MessageFormatter.G("Parameter: {0}", new object[] { sb.ToString() }), 2);
                }
            }
            IDataAccess access = Session.YG();
            // The object from Session.YG() receives this statement through SetParent before any
            // preparation step runs.
            access.SetParent(this);
            try 
            {
                // Preparation runs in the fixed order PreExecute, BindParameters, PrepareQuery, so
                // subclass hooks run before date conversion and normalization.
                if (PreparedQuery == null)
                {
                    PreExecute();
                    BindParameters();
                    PrepareQuery();
                }
                // StartTicks is taken after preparation, so timing based on it covers ExecuteCore
                // and what follows, not parsing or normalization.
                RecordStartTime();
                IResultSet ir = ExecuteCore();
                if (ir == null) throw ErrorFactory.r("ExecuteException", "The query cannot be executed: {0} is not supported.", new object[] { Parser.GetStatementType() });

                // WrapResult may post-process or replace the result; whatever it returns is what
                // CloseResources later closes.
                ResultSet = WrapResult(ir);
                // Only a ProfiledResultSet at level 2 or above is passed to CacheHelper.p, with
                // its K() value and the start time taken above.
                if (ResultSet is ProfiledResultSet) if (Session.YA() >= 2) CacheHelper.p(Session, Parser, Behavior, ((ProfiledResultSet)ResultSet).K(), started);

                return ResultSet;
            }
            catch (System.Exception e)
            {
                // Parser may be null if Initialize set none, so the message uses "<NULL>" instead.
                // Every exception, including the ExecuteException for a null result, leaves as a
                // CacheException tagged "CDataStatement".
                string query = (Parser == null) ? "<NULL>" : Parser.GetOriginal();
                Session.g("Query Failed: [" + query + "]. Error: " + ExceptionHelper.B(e), 0);
                throw new CacheException("CDataStatement", ExceptionHelper.B(e));
            }
        }

        public ApiConnection GetSession()
        {
            ApiConnection result = Session;
            return result;
        }
       
        /// <summary>
        /// Gets the SQL query associated with this statement.
        /// </summary>
        /// <returns>An <seealso cref="SqlParser"/>.</returns>
        public SqlParser GetQuery()
        {
            SqlParser result = Parser;
            return result;
        }

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <returns>The command type.</returns>
        public int GetCommandType()
        {
            int result = CommandType;
            return result;
        }

        /// <summary>
        /// Gets the behavior of this command.
        /// </summary>
        /// <returns>The behavior.</returns>
        public int GetBehavior()
        {
            int result = Behavior;
            return result;
        }

        /// <summary>
        /// Sets the behavior of this command.
        /// </summary>
        /// <param name="behavior">The behavior to set.</param>
        public void SetBehavior(int behavior)
        {
            Behavior = behavior;
        }

        /// <summary>
        /// Gets the command parameters which are used when executing this statement.
        /// </summary>
        /// <returns>The command parameters.</returns>
        public DataList<QueryParameter> GetCommandParameters()
        {
            DataList<QueryParameter> result = this.Parameters;
            return result;
        }

        /// <summary>
        /// Sets the command parameters for this statement.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void SetParameters(DataList<QueryParameter> parameters)
        {
            // Parameters of type DateTime or Date whose original value is a DateTime are turned
            // into strings in place before the list is stored. A UTC value is first shifted to
            // local time, so 12:00 UTC on a UTC+2 machine is stored as the local 14:00 in the
            // current culture's default format.
            if (parameters != null)
            {
                ItemCursor<QueryParameter> cursor = parameters.W();
                try
                {
                    while (cursor.MoveNext())
                    {
                        QueryParameter parameter = cursor.Current;
                        // Parameters with another declared type, or with a value that is already a
                        // string, are left untouched.
                        if ((
                                    ((parameter.GetDataType() == (int)DbType.DateTime) || (parameter.GetDataType() == (int)DbType.Date))
                                    &&
                                    (
                                        parameter.GetOriginalValue() is System.DateTime
                                    )
                                )
                        )
                        {
                            try
                            {
                                System.DateTime date = (System.DateTime)parameter.GetOriginalValue();
                                string value = "";
                                if (date.Kind == System.DateTimeKind.Utc)
                                {
                                    value = date.ToLocalTime().ToString();
                                }
                                else
                                {
                                    value = date.ToString();
                                }
                                parameter.SetValue(value);
                            }
                            catch (System.Exception)
                            {
                                // A failure while converting or while calling SetValue is reported
                                // as a CacheException naming the parameter.
                                throw new CacheException("Error", "Failed parsing date value for parameter " + parameter.GetName());
                            }
                        }
                    }
                }
                finally
                {
                    // The cursor is disposed in finally so it is released even when a conversion
                    // throws.
                    if (cursor != null)
                    {
                        ((System.IDisposable)cursor).Dispose();
                    }
                }
            }            
            // A null list is stored as is, skipping the loop.
            this.Parameters = parameters;
        }

        /// <summary>
        /// Closes this statement and releases all related resources.
        /// </summary>
        public void CloseResources()
        {
            // The stored result is closed first and then the prepared result. An exception from
            // ResultSet.Close propagates and leaves PreparedQuery set, while errors closing the
            // prepared result are ignored.
            if (ResultSet != null)
            {
                ResultSet.Close();
                ResultSet = null;
            }
            if (PreparedQuery != null)
            {
                CData.Sql.IResultSet pres = PreparedQuery.GetPreparedResult();
                if (pres != null)
                {
                    try
                    {
                        pres.Close();
                    }
                    catch (System.Exception) { }
                }
            }
            PreparedQuery = null;
        }

        /// <summary>
        /// Initializes this statement using the specified arguments.
        /// </summary>
        /// <param name="data">Node data.</param>
        /// <param name="query">SQL query.</param>
        /// <param name="type">Command type.</param>
        public void Initialize(ApiConnection data, CData.Sql.SqlParser query, int type)
        {
            // Must run before Execute. TargetTable is resolved here from the new query;
            // PrepareQuery resolves it again only when TryNormalize returns true.
            Session = data;
            Parser = query;
            CommandType = type;
            TargetTable = this.GetTargetTable();
        }

        /// <summary>
        /// Gets an <seealso cref="SqlTable"/> from the SQL query.
        /// </summary>
        /// <param name="data">Node data.</param>
        /// <param name="query">SQL query.</param>
        /// <param name="type">Command type.</param>
        /// <returns>An <seealso cref="SqlTable"/>.</returns>
        public static SqlTable ResolveTable(ApiConnection data, CData.Sql.SqlParser query, int type)
        {
            // Four cases are checked in order. A query with no statement gets an empty-named
            // table; if data.Yf() is true the statement's own table is used. Command type 1 or an
            // EXEC query gets the statement's table passed through Resolve. Any other query uses
            // the statement's table only if callable, else an empty-named table.
            SqlTable result = null;
            if (query.GetStatement() == null)
            {
                result = new CData.Sql.SqlTable("");
            }
            else if (data.Yf())
            {
                if (query.GetStatement() != null)
                {
                    result = query.GetStatement().GetTable();
                }
                else
                {
                    result = new CData.Sql.SqlTable("");
                }
            }
            else if ((type == 1) || (query.GetExec() != null))
            {
                // GetTable may return null here, and then null is returned rather than an
                // empty-named table.
                SqlTable tbl = query.GetStatement().GetTable();
                if (tbl != null)
                {
                    tbl = tbl.Resolve();
                }
                result = tbl;
            }
            else
            {
                if (query.GetCallable() != null)
                {
                    result = query.GetStatement().GetTable();
                }
                else
                {
                    result = new CData.Sql.SqlTable("");
                }
            }
            return result;
        }
        
        protected internal static SqlBuilder CreateBuilder()
        {
            try
            {
                // The dialect comes from the Dialect option, defaulting to "Sqlite"; any failure
                // is rethrown as a CacheException with an empty tag.
                return SqlBuilder.CreateBuilder(AppConfig.c.GetConfigAsString(DbOptions.Dialect, "Sqlite"));
            }
            catch (System.Exception e)
            {
                throw new CacheException("", ExceptionHelper.B(e));
            }
        }
        
        protected internal static NormalizationOption GetNormalizationOption()
        {
            // With no NormalizationOptions configured, an empty array is passed to
            // BuildNormalizationOption.
            string[] opts = AppConfig.c.GetConfigAsStringArray(DbOptions.NormalizationOptions, new string[0]);
            NormalizationOption nop = NormalizationOption.BuildNormalizationOption(opts);
            NormalizationOption result = nop;
            return result;
        }
        
        protected internal virtual void RecordStartTime()
        {
            this.StartTicks = Clock.u();
        }
        
        /// <summary>
        /// The base version returns the result unchanged; overrides call it first and then add
        /// their own handling.
        /// </summary>
        protected internal virtual IResultSet WrapResult(IResultSet ir)
        {
            IResultSet result = ir;
            return result;
        }
        
        protected internal virtual void PrepareQuery()
        {
            // ConvertDateParameters runs against the current Parser first; if normalization
            // replaces Parser, ReplaceParser runs it again on the new one. TargetTable is
            // recomputed only when TryNormalize returns true.
            ConvertDateParameters();
            bool evaluated = TryNormalize();
            if (evaluated)
            {
                TargetTable = this.GetTargetTable();
            }
        }
        
        /// <summary>
        /// Empty hooks that Execute calls before PrepareQuery during preparation; subclasses may
        /// override them.
        /// </summary>
        protected internal virtual void BindParameters()
        {
        }

        protected internal virtual void PreExecute()
        {
        }

        public virtual bool TryNormalize()
        {
            bool result;
            // When AllowNormalizeSQL is on (default off), Session.Yf() is false and a statement
            // exists, the statement is rebuilt as text in the configured dialect and reparsed,
            // which always returns true. Otherwise EvaluateRules decides; with no statement the &&
            // short-circuits and false is returned without evaluating rules.
            if (AppConfig.c.GetConfigAsBoolean(DbOptions.AllowNormalizeSQL, false) && (!Session.Yf()) && (Parser.GetStatement() != null))
            {
                string normalized = CreateBuilder().Build(Parser.GetStatement());
                ReplaceParser(SqlParser.Parse(normalized));
                result = true;
            }
            else if ((Parser.GetStatement() != null) && EvaluateRules())
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        public void ConvertDateParameters()
        {
            // PreferredDateFormats defaults to an empty array when it is not configured.
            if (alwaysConvertDates || BehaviorChecker.V(Behavior))
            {
                CacheHelper.r(Parser, this.Parameters, AppConfig.c.GetConfigAsStringArray(CData.Sql.DbOptions.PreferredDateFormats, new string[0]));
            }
        }
        
        protected internal SqlTable GetTargetTable()
        {
            SqlTable result = ResolveTable(Session, Parser, CommandType);
            return result;
        }
        
        protected internal virtual LookupTable<string, ColumnSchema> GetColumnMap()
        {
            // ColumnMaps is computed only once and only while TargetTable is non-null; otherwise
            // the cached value is returned, which can be null. The map comes from Session.r
            // applied to the SELECT statement.
            if ((ColumnMaps == null) && (TargetTable != null))
            {
                CData.Sql.SqlCollection<SqlJoin> joins = null;
                CData.Sql.SqlCollection<SqlTable> tables = null;
                if (Parser.GetSelect() != null)
                {
                    joins = Parser.GetSelect().GetJoins();
                    if (Parser.GetSelect() is CData.Sql.SqlSelectStatement)
                    {
                        tables = ((CData.Sql.SqlSelectStatement)Parser.GetSelect()).GetTables();
                    }
                }
                ColumnMaps = Session.r((CData.Sql.SqlStatement)Parser.GetSelect());
            }
            LookupTable<string, ColumnSchema> result = ColumnMaps;
            return result;
        }
        
        protected internal void ReplaceParser(SqlParser query)
        {
            // Date conversion is repeated because it works on the new Parser; TargetTable is not
            // updated here, so callers refresh it themselves.
            Parser = query;
            ConvertDateParameters();
        }
        
        protected internal static void CheckReadOnlyColumn(ApiConnection data, CData.Sql.SqlColumn column, ColumnSchema tableSchema)
        {
            // A ReadOnlyException is thrown only when tableSchema.k and tableSchema.eU both return
            // true for the column name and allowreadonlycolumnsinupdate is false, its default;
            // when k returns false the column always passes.
            bool allowReadOnlyColumns = data.d("allowreadonlycolumnsinupdate", false);
            bool isColumnReadOnly = (tableSchema.k(column.GetColumnName()) && tableSchema.eU(column.GetColumnName()));
            bool pass = (!isColumnReadOnly) || allowReadOnlyColumns;
            if (!pass)
            {
                throw ErrorFactory.r("ReadOnlyException", "Column [{0}] could not be updated. This column is read-only.", new object[] { column.GetColumnName() });
            }
        }
        
        protected internal bool EvaluateRules()
        {
            RuleEvaluator pev = new RuleEvaluator(this.GetSession());
            try
            {
                // Returns what RuleEvaluator.Modify reports for the current Parser; any failure
                // becomes a CacheException tagged "preEvaluate".
                return pev.Modify(Parser);
            }
            catch (System.Exception e)
            {
                throw new CacheException("preEvaluate", StringUtil.li(e));
            }
        }
    }

    /// <summary>
    /// Represents an abstract statement with methods that perform specific query execution.
    /// </summary>
    abstract class ReaderStatementBase : StatementBase
    {
        /// <summary>
        /// Executes a statement and returns a data reader.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="query">SQL query.</param>
        /// <param name="behavior">Command behavior.</param>
        /// <returns>A data reader.</returns>
        protected internal IDataReader OpenReader(CacheConnection connection, string query, int behavior)
        {
            try
            {
                // connection.L() runs before opening; on failure connection.a() runs before the
                // exception is rethrown through ExceptionWrapper.o, and on success a() is not
                // called here.
                connection.L();
                // CommandBehavior.KeyInfo is always added to the behavior from CacheHelper.P, so
                // the reader's schema table carries key information such as IsKey for
                // SchemaColumnReader.
                IDataReader ir = connection.H(query, CacheHelper.P(behavior) | CommandBehavior.KeyInfo, this.Parameters);
                return ir;
            }
            catch (System.Exception e)
            {
                connection.a();
                throw ExceptionWrapper.o(e);
            }
        }

        protected internal IDataReader OpenSchemaReader(CacheConnection connection, string query, int behavior)
        {
            try
            {
                connection.L();
                // Same steps as OpenReader, but the reader is opened through connection.V instead
                // of connection.H.
                IDataReader ir = connection.V(query, CacheHelper.P(behavior) | CommandBehavior.KeyInfo, this.Parameters);
                return ir;
            }
            catch (System.Exception e)
            {
                connection.a();
                throw ExceptionWrapper.o(e);
            }
        }
        
        protected internal override IResultSet WrapResult(IResultSet result)
        {
            result = base.WrapResult(result);
            // A CacheResultWrapper is created for the target table name, or null when no table
            // resolves, given the result through k and passed to Session.u; the result itself is
            // returned unchanged.
            SqlTable tbl = this.GetTargetTable();
            CacheResultWrapper rrl = new CacheResultWrapper(Session, tbl == null ? null : tbl.GetName(), Parser);
            rrl.k(result);
            Session.u(rrl);
            return result;
        }

        protected internal ResultCursor BuildResult(CacheConnection connection, string textName, IDataReader ir)
        {
            try
            {
                // SchemaColumnReader reads the columns during construction; ParserFactory.M turns
                // its column map into a dummy parsed query whose SELECT statement is visited and
                // then handed, with the open reader, to the ResultCursor.
                SchemaColumnReader visitor = new SchemaColumnReader(Session, connection, ir, textName);
                CData.Sql.SqlParser dummyparser = ParserFactory.M(visitor.GetColumnMap());
                CData.Sql.SqlStatement dummy = dummyparser.GetSelect();

                dummy.Accept(visitor);
                return new ResultCursor(connection, ir, dummy, Session);
            }
            catch (System.Exception e)
            {
                // Any failure calls connection.a() and rethrows through ExceptionWrapper.o.
                connection.a();
                throw ExceptionWrapper.o(e);
            }
        }
    }

    /// <summary>
    /// Represents a statement that is executed locally.
    /// </summary>
    sealed class CacheQueryStatement : ReaderStatementBase
    {
        /// <summary>
        /// Set in ExecuteCore and read in WrapResult; true when the CACHE statement wraps a SELECT
        /// or a GET DELETED statement.
        /// </summary>
        private bool isSelectCache;

        internal static byte[] CacheBuffer;

        /// <summary>
        /// Initially null; while it is null ExecuteCore uses the session's aew connection instead.
        /// </summary>
        private CacheConnection connection = null;

        /// <summary>
        /// Set by SetCacheKey or by CreateTemporaryTableName; a generated name is cleared again
        /// after the cache call.
        /// </summary>
        private string cacheTableName = null;

        /// <summary>
        /// Sets the cache table name.
        /// </summary>
        /// <param name="name">The table name.</param>
        public void SetCacheKey(string name)
        {
            this.cacheTableName = name;
        }

        /// <summary>
        /// Implements the template method to execute the specified statement in the local cache.
        /// </summary>
        /// <returns>A result set.</returns>
        protected internal override IResultSet ExecuteCore()
        {
            SqlParser query = Parser;
            isSelectCache = query.GetCache() != null && ((query.GetCache().GetCacheStatement() is CData.Sql.SqlSelectStatement) || (query.GetCache().GetCacheStatement() is CData.Sql.SqlGetDeletedStatement));
            CacheSession ds = Session.Yq();
            CacheConnection ap = connection;
            // If neither this field nor the session supplies a connection, the command fails with
            // an ExecutionException.
            if (ap == null)
            {
                ap = ds.aew;
            }
            if (ap == null)
            {
                throw ErrorFactory.r("ExecutionException", "Cannot execute command: Cache has not been configured.", new object[0]);
            }
            // The cast assumes the parsed statement is a CACHE statement; any other type throws
            // here, and Execute rethrows it as a CacheException.
            CData.Sql.SqlCacheStatement stmt = (CData.Sql.SqlCacheStatement)Parser.GetStatement();
            // A CACHE statement with no inner statement is accepted only in its rename or
            // transaction form.
            if (stmt.GetCacheStatement() == null)
            {
                if (!stmt.IsRenameStatement() && !stmt.IsTransactionStatement())
                {
                    throw ErrorFactory.r("ExecutionException", "Invalid query [{0}].", new object[] { Parser.GetOriginal() });
                }
            }
            IResultSet ir;
            // No inner statement or a SELECT goes to ds.y, and GET DELETED goes to ds.d; any other
            // inner statement is rejected with its rebuilt SQL text in the message.
            if (stmt.GetCacheStatement() == null || stmt.GetCacheStatement() is CData.Sql.SqlSelectStatement)
            {
                string dummyTableName = null;
                try
                {
                    // A name is generated only when no cache key was set. The finally block passes
                    // a generated name to CacheKeyHelper.a and clears the field even if the cache
                    // call throws, while a key from SetCacheKey is kept.
                    dummyTableName = CreateTemporaryTableName();
                    ir = ds.y(cacheTableName, ap, stmt, Parameters);
                }
                finally
                {
                    if (!StringUtil.UY(dummyTableName)) { CacheKeyHelper.a(dummyTableName); this.cacheTableName = null; }
                }
            }
            else if (stmt.GetCacheStatement() is CData.Sql.SqlGetDeletedStatement)
            {
                string dummyTableName = null;
                try
                {
                    dummyTableName = CreateTemporaryTableName();
                    ir = ds.d(cacheTableName, ap, stmt, Parameters);
                }
                finally
                {
                    if (!StringUtil.UY(dummyTableName)) { CacheKeyHelper.a(dummyTableName); this.cacheTableName = null; }
                }
            }
            else
            {
                throw ErrorFactory.r("CacheStatement", "Unsupported cache query: {0}", new object[] { StatementBase.CreateBuilder().Build(stmt.GetCacheStatement()) });
            }
            return ir;
        }

        protected internal override IResultSet WrapResult(IResultSet result)
        {
            // The affected count is read before the base wrapper runs. For a SELECT or GET DELETED
            // cache it goes to Session.g at level 1, so 250 rows give "Cache: 250 rows inserted or
            // updated."; otherwise, in offline mode, CacheHelper.p gets CacheHelper.T(result) and
            // StartTicks.
            int rca = result.GetRowsAffected();
            if (isSelectCache)
            {
                Session.g(MessageFormatter.G("Cache: {0} rows inserted or updated.", new object[] { rca }), 1);
            }
            else if (Session.d("offline", false))
            {
                long gcu = CacheHelper.T(result);
                CacheHelper.p(Session, Parser, Behavior, gcu, StartTicks);
            }

            result = base.WrapResult(result);
            // A CacheResultSet is closed, with errors ignored, and replaced by a
            // RowsAffectedResult carrying the count read above, so callers get only the count.
            if ((result != null) && (result is CacheResultSet))
            {
                try
                {
                    result.Close();
                }
                catch (System.Exception) { }
                result = new RowsAffectedResult(rca);
            }
            return result;
        }
        
        /// <summary>
        /// Creates a temporary local cache table name when none is set.
        /// </summary>
        /// <returns>The created table name, or null when a name was already set.</returns>
        private string CreateTemporaryTableName()
        {
            string result;
            // CacheKeyHelper.o builds the name from this instance and DateRangeParser.F(), and
            // CacheKeyHelper.M is called with it and true before it is returned.
            if (StringUtil.UY(this.cacheTableName))
            {
                // The generated name is stored in the field until the caller releases its key
                // and clears it.
                this.cacheTableName = CacheKeyHelper.o(this, DateRangeParser.F());
                CacheKeyHelper.M(this.cacheTableName, true);
                result = this.cacheTableName;
            }
            else
            {
                result = null;
            }
            return result;
        }
    }

    /// <summary>
    /// Represents a locally executed statement which corresponds to table and view list queries.
    /// </summary>
    sealed class SystemTablesStatement : ReaderStatementBase
    {
        protected internal override IResultSet ExecuteCore()
        {
            // native.T() runs first, then connection.L() and native.W(). The meta query is read
            // with CommandBehavior.Default into a cursor named DUAL, which gets u(false). When
            // native.X is null nothing is read and an EmptyResultSet is returned.
            CacheSession native = Session.Yq();
            native.T();
            CacheConnection connection = native.X;
            try
            {
                if (connection != null) connection.L();
                native.W();
                if (connection != null)
                {
                    IDataReader rdr = connection.H(Parser.GetMetaQuery().GetQuery(), CommandBehavior.Default, this.Parameters);
                    ResultCursor cached = BuildResult(connection, "DUAL", rdr);
                    cached.u(false);
                    return cached;
                }
            }
            catch (System.Exception e)
            {
                // On failure N is called for each of the six asys_ tables, each with its own
                // errors ignored; then a() runs and the original exception is rethrown through
                // ExceptionWrapper.o.
                string[] tables = new string[] { "asys_tables", "asys_tablecolumns", "asys_procedures", "asys_procedureparameters", "asys_constraints", "asys_constraintcolumns" };
                for (int i = 0; i < tables.Length; i++)
                {
                    try
                    {
                        connection.N(new CData.Sql.SqlTable(tables[i]));
                    }
                    catch (System.Exception) { }
                }
                if (connection != null) connection.a();
                throw ExceptionWrapper.o(e);
            }
            return new EmptyResultSet();
        }
    }

    /// <summary>
    /// Represents an SQL statement that is executed locally which corresponds to the LOAD MEMORY query.
    /// </summary>
    sealed class CacheLoadStatement : ReaderStatementBase
    {
        protected internal override IResultSet ExecuteCore()
        {
            // In offline mode nothing is loaded and an empty result is returned.
            if (Session.d("offline", false))
            {
                return new EmptyResultSet();
            }

            CacheSession native = Session.Yq();
            CacheConnection connection;
            // With autocache the session's aew connection is reused, otherwise a new
            // CacheConnection is built from native.Rf() and native.RR(). The chosen connection is
            // stored in native.aey, where MemoryQueryStatement reads it when neither offline nor
            // autocache is set.
            if (Session.d("autocache", false))
            {
                connection = native.aew;
            }
            else
            {
                connection = new CacheConnection(native.Rf(), native.RR());
            }
            connection.alb = Session;
            // ala is set to false only when Session.YA() exceeds 10.
            if (Session.YA() > 10) connection.ala = false;
            native.aey = connection;
            // The LOAD MEMORY inner query is prefixed with "CACHE WITH TRUNCATE " and reparsed, so
            // an inner SELECT * FROM Ads becomes CACHE WITH TRUNCATE SELECT * FROM Ads; a null
            // parameter list is replaced by an empty one.
            CData.Sql.SqlParser pQ = CData.Sql.SqlParser.Parse("CACHE WITH TRUNCATE " + Parser.GetLoadMemoryQuery().GetQuery());
            return native.y(null, connection, pQ.GetCache(), this.Parameters != null ? this.Parameters : new DataList<QueryParameter>());
        }
    }

    /// <summary>
    /// Represents an SQL statement that is executed locally which queries temporary cache.
    /// </summary>
    sealed class MemoryQueryStatement : ReaderStatementBase
    {
        protected internal override IResultSet ExecuteCore()
        {
            CacheSession native = Session.Yq();
            CacheConnection connection = null;
            // Offline or autocache mode uses the aew connection; otherwise it uses aey, which
            // CacheLoadStatement sets when a LOAD MEMORY runs.
            if (Session.d("offline", false) || Session.d("autocache", false))
            {
                connection = native.aew;
            }
            else
            {
                connection = native.aey;
            }
            CData.Sql.SqlParser pQ = GetQuery();
            try
            {
                string tableName = pQ.GetMemoryQuery().GetTableName();
                CData.Sql.IResultSet rs;
                // Behavior is reset to 0 before the reader is opened, so any behavior set by the
                // caller is not applied and stays cleared on this statement afterwards.
                Behavior = 0;
                IDataReader ir = this.OpenReader(connection, pQ.GetMemoryQuery().GetQuery(), this.Behavior);
                // The cursor takes the memory query's table name rather than the name from Parser.
                rs = this.BuildResult(connection, tableName, ir);
                return rs;
            }
            catch (System.Exception e)
            {
                connection.a();
                throw ExceptionWrapper.o(e);
            }
        }
    }

    /// <summary>
    /// Represents a local execution for SQL queries that are not supported by the underlying API.
    /// </summary>
    sealed class SelectFallbackStatement : ReaderStatementBase
    {
        private CacheConnection connection;
        
        public SelectFallbackStatement(CacheConnection cmd)
        {
            connection = cmd;
        }
        
        protected internal override IResultSet ExecuteCore()
        {
            CacheConnection connection = this.connection;
            // Only command type 1 without EXEC runs locally. Otherwise offline mode throws
            // ExceptionWrapper.C(450), and online mode returns null, which Execute turns into an
            // ExecuteException.
            if (CommandType == 1 && Parser.GetExec() == null)
            {
                connection.L();
                string query = Parser.GetOriginal();
                try
                {
                    // The text is reparsed and passed to connection.s; if parsing or that call
                    // throws, the original text is used unchanged.
                    CData.Sql.SqlParser pQ = CData.Sql.SqlParser.Parse(query);
                    query = connection.s(pQ);
                }
                catch (System.Exception) { }
                // IsSelect on the original text chooses between a reader-backed cursor and a
                // non-query returning its affected row count. On the SELECT path a() is called
                // only by OpenReader or BuildResult on failure, while the non-query path calls it
                // in finally.
                if (CData.Sql.SqlParser.IsSelect(Parser.GetOriginal()))
                {
                    IDataReader reader = this.OpenReader(connection, query, Behavior);
                    return this.BuildResult(connection, Parser.GetStatement().GetTableName(), reader);
                }
                else
                {
                    int rca;
                    try
                    {
                        rca = connection.W(query, this.Parameters);
                    }
                    finally
                    {
                        connection.a();
                    }
                    return new RowsAffectedResult(rca);
                }
            }
            else
            {
                if (Session.d("offline", false))
                {
                    throw ExceptionWrapper.C(450);
                }
                else
                {
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Represents an SQL statement that is executed locally which corresponds to the CACHE query.
    /// </summary>
    class CacheInsertStatement : ReaderStatementBase
    {
        protected internal override void PrepareQuery()
        {
            QueryModifier pcp;
            // A null parameter list is replaced by an empty one, so QueryModifier and ExecuteCore
            // always get a list.
            if (this.Parameters == null)
            {
                this.Parameters = new DataList<QueryParameter>();
            }
            pcp = new QueryModifier(Session, this.Parameters);
            // When Modify reports a change, the statement is rebuilt as SQLite text and reparsed
            // directly rather than through ReplaceParser; TargetTable is then refreshed before the
            // base PrepareQuery converts dates and may normalize.
            if (pcp.Modify(Parser))
            {
                SqlBuilder sb = SqlBuilder.CreateBuilder("Sqlite");
                Parser = SqlParser.Parse(sb.Build(Parser.GetStatement()));
            }
            TargetTable = this.GetTargetTable();
            base.PrepareQuery();
        }

        protected internal override IResultSet ExecuteCore()
        {
            CacheSession native = Session.Yq();
            // The aew cache connection is required; without it the command fails with an
            // ExecutionException before L() is called.
            if (native.aew == null)
            {
                throw ErrorFactory.r("ExecutionException", "Cannot execute command: Cache has not been configured.", new object[0]);
            }
            CacheConnection connection = native.aew;
            connection.L();
            try
            {
                // For an INSERT the target table is created first when missing, using the insert's
                // columns and parameters.
                if (Parser.GetInsert() != null)
                {
                    EnsureCacheTable(Session, connection, TargetTable, Parser.GetInsert().GetColumns(), Parameters);
                }
                // The executor runs between Connect and Disconnect; on failure the query text and
                // error go to Session.g at level 0 before the rethrow, and connection.a() runs in
                // the outer finally on every path.
                CacheExecutor executor = new CacheExecutor(Session, connection);
                try
                {
                    executor.Connect();
                    return executor.ExecuteQuery(new CData.Sql.SQLQuery(Parser, CommandType), Parameters, Behavior);
                }
                catch (System.Exception e)
                {
                    Session.g("Executed query: " + Parser.GetOriginal() + ". ", 0);
                    Session.g("Cache failed: " + StringUtil.li(e) + ".", 0);
                    throw ExceptionWrapper.o(e);
                }
                finally
                {
                    executor.Disconnect();
                }
            }
            finally
            {
                connection.a();
            }
        }
        
        private static void EnsureCacheTable(ApiConnection data, CacheConnection cmd, CData.Sql.SqlTable table, CData.Sql.SqlCollection<CData.Sql.SqlColumn> columns, DataList<QueryParameter> parameters)
        {
            // Nothing happens when cmd.G(table) returns true. With FlexibleSchema on (default
            // off), the table is created from the insert's columns; otherwise it is created by
            // running CACHE SCHEMA ONLY SELECT * FROM [name] as a separate statement.
            if (!cmd.G(table))
            {
                SqlTypeMapper dialect = cmd.k();
                bool flexibleSchema = AppConfig.c.GetConfigAsBoolean(CData.Sql.DbOptions.FlexibleSchema, false);

                if (flexibleSchema)
                {
                    TextBuilder sb = new TextBuilder();
                    for (int i = 0; i < columns.Size(); i++)
                    {
                        CData.Sql.SqlColumn column = columns.Get(i);
                        // Only SqlGeneralColumn entries get a definition; others are left out of
                        // the created table, and if none qualify the column list is empty.
                        if (column is CData.Sql.SqlGeneralColumn)
                        {
                            CData.Sql.SqlValue value = column.EvaluateValue();
                            CData.Sql.SqlValueType valueType = value.GetValueType();
                            string columnDef;

                            // A value of type NUMBER gets a Double definition and any other value
                            // a String of size 65535, so Clicks = 5 and Name = 'x' give a Double
                            // column Clicks and a String column Name.
                            if (valueType == CData.Sql.SqlValueType.NUMBER)
                            {
                                columnDef = dialect.n(false, (int)DbType.Double, -1, -1, -1);
                            }
                            else
                            {
                                columnDef = dialect.n(false, (int)DbType.String, 65535, -1, -1);
                            }

                            // The separator is added only when text already exists, so the list
                            // has no leading comma.
                            if (sb.H() > 0)
                            {
                                sb.Up(", ");
                            }
                            sb.Up(dialect.u(column.GetColumnName())).Up(" ").Up(columnDef);
                        }
                    }

                    TextBuilder createTable = new TextBuilder();
                    createTable.Up("CREATE TABLE ").Up(dialect.bX(table)).Up(" (").Up(sb).Up(")");
                    cmd.W(createTable.ToString(), new DataList<QueryParameter>());
                }
                else
                {
                    string cacheQuery = "CACHE SCHEMA ONLY SELECT * FROM [" + table.GetName() + "]";
                    StatementBase pcp = new StatementBuilder().O(data, 1, cacheQuery);
                    try
                    {
                        // The helper statement is executed with no parameters and its result
                        // closed at once.
                        CData.Sql.IResultSet irs = pcp.Execute(null);
                        irs.Close();
                    }
                    finally
                    {
                        // The finally calls Q(true) on the type mapper and frees the helper
                        // statement even if creation fails.
                        cmd.k().Q(true);
                        pcp.CloseResources();
                    }
                }
            }
        }
    }
}
