/*
 * Manages a cache database connection: it loads rows into a per-run table, and it writes catalog
 * tables that describe tables, columns, key constraints and procedures. Connection use is
 * reference-counted, and most methods pair OpenConnection with ReleaseConnection in a finally
 * block, so nested calls share one open connection. A caching run goes BeginCache (open, create or
 * reconcile the table, switch off autocommit), then SetItem, UpdateItem or SaveItem calls that
 * commit in batches through EnsureTransaction, then EndCache, which commits or rolls back and
 * releases. Every statement passes through a few execute helpers that log the SQL with its
 * arguments, refuse to run on a closed connection, queue parameters on the shared Database object
 * and read results back from it.
 */
using System;
using System.Data;

using System.Data.RSSBus.GoogleAnalytics;
using System.Data.Common;

namespace SqlFunctions
{
	internal class DbCache
	{
		public CacheLogger Logger;
		private string connectionLabel;
		/// <summary>
		/// Number of outstanding OpenConnection calls; the connection is released when
		/// ReleaseConnection brings it to zero or below.
		/// </summary>
		private int connectedRefCount = 0;
		/// <summary>
		/// While true, ReleaseConnection neither decrements the count nor releases the connection.
		/// </summary>
		private bool connectedOnce = false;
		private int reconnectTimoutMilliseconds = 5000;
		public bool ReuseConnection = true;
		/// <summary>
		/// Static, so one lock is shared by every DbCache instance; it serialises ALTER TABLE ADD
		/// and DROP TABLE across them.
		/// </summary>
		private static Object connectionLock = new Object();
		/// <summary>
		/// Set by BeginCache after the table is ready and cleared by EndCache; a second BeginCache
		/// throws while it is set.
		/// </summary>
		private bool changeSetActive = false;
		/// <summary>
		/// Name of the table of the active caching run. EnsureChangeSetIsActive treats a null or
		/// empty value as no active change set, and ClearTable deletes from this table.
		/// </summary>
		private String connectionKey = null;
		private Database database;
		/// <summary>
		/// The consumeTime flag from BeginCache; EndCache commits when it is true and rolls back
		/// when it is false, unless forced.
		/// </summary>
		private bool consumeChangeSet;
		private CacheObserver changeSetEventHandler;
		private CacheCommandBuilder commandBuilder;
		internal ColumnLoader CurrentTable;
		private EntryMap<string, ItemList<string>> schemaT = new EntryMap<string, ItemList<string>>();
		private QueryOptions options = new QueryOptions();
		/// <summary>
		/// Counts writes since the last batch commit; EnsureTransaction compares it with the retry
		/// count from the options.
		/// </summary>
		private int transactionCount = 0;
		/// <summary>
		/// When true, BeginCache leaves autocommit as it is, EndCache skips commit and rollback,
		/// and EnsureTransaction does no batching.
		/// </summary>
		internal bool IsSuspended = false;

		public DbCache(string driver, string connectionString) : this(driver, connectionString, CacheMode.Default, new QueryOptions())
		{
		}

		public DbCache(string driver, string connectionString, CacheMode mode, QueryOptions properties)
		{
			// Both arguments are checked before the Database is built, so a null or empty driver
			// or connection string fails with a configuration message and no connection object is
			// made.
			bool check = driver != null && driver.Length > 0;
			if (!check)
			{
				throw SqlFunctions.CacheErrors.l("CacheException", "No driver for the cache database was configured. Set this with the CacheDriver property.", new object[0]);
			}
			check = connectionString != null && connectionString.Length > 0;
			if (!check)
			{
				throw SqlFunctions.CacheErrors.l("CacheException", "The connection string to the cache was not configured. Set this with the CacheConnection property.", new object[0]);
			}
			database = new Database(driver, connectionString, mode, properties);
			// Must come after database is assigned, because ApplySettings calls into database's
			// provider.
			ApplySettings(properties);
			commandBuilder = new CacheCommandBuilder(this);
		}

		/// <summary>
		/// Starts a caching run into table id. The order matters: the connection is opened before
		/// the table is created or checked. changeSetActive is set only once CreateTable returns,
		/// so a schema failure leaves no active change set. The connection counted here is released
		/// by EndCache.
		/// </summary>
		public void BeginCache(string id, ColumnLoader schema, bool createTime, bool consumeTime, CacheObserver changeSetEventHandler)
		{
			bool check = !changeSetActive;
			if (!check)
			{
				throw SqlFunctions.CacheErrors.l("CacheException", "Cannot cache until the previous caching operation has completed.", new object[0]);
			}
			connectionKey = id;
			this.changeSetEventHandler = changeSetEventHandler;

			OpenConnection();
			CreateTable(id, schema, createTime);

			check = IsSuspended;
			if (!check)
			{
				database.SetAutoCommit(false);
			}
			changeSetActive = true;

			// A new command builder is made for each run so its commands match the table set up
			// above.
			commandBuilder = new CacheCommandBuilder(this);
			CurrentTable = schema;
			consumeChangeSet = consumeTime;
		}

		/// <summary>
		/// Flag 1 passes IsEnabled() to the dialect and flag 2 passes IsStrict(). SetStrictMode
		/// gets IsCached() whatever the flags are, and the options are kept for later use by
		/// NewTable and EnsureTransaction.
		/// </summary>
		internal void ApplySettings(QueryOptions properties)
		{
			options = properties;
			bool enabled;
			bool check = !options.HasFlag(1);
			if (!check)
			{
				enabled = options.IsEnabled();
				database.GetProvider().Dialect().a(enabled);
			}
			check = !options.HasFlag(2);
			if (!check)
			{
				enabled = options.IsStrict();
				database.GetProvider().Dialect().u(enabled);
			}
			database.GetProvider().SetStrictMode(options.IsCached());
		}

		internal QueryOptions GetSettings()
		{
			QueryOptions settings = this.options;
			return settings;
		}

		public string GetActiveName()
		{
			string name = this.connectionKey;
			return name;
		}

		/// <summary>
		/// Ends the current run. With an active change set and no suspension, it commits when force
		/// or the stored consumeTime flag is true and rolls back otherwise. The finally block
		/// always resets the run state and releases the connection taken by BeginCache, even if the
		/// commit or rollback throws.
		/// </summary>
		public void EndCache(bool force)
		{
			bool check;
			try
			{
				// The key is cleared first, so EnsureChangeSetIsActive fails from here on even
				// when the commit below throws.
				connectionKey = null;
				check = !changeSetActive || IsSuspended;
				if (!check)
				{
					check = !force && !consumeChangeSet;
					if (!check)
					{
						database.CommitTransaction();
					}
					else
					{
						database.RollbackTransaction();
					}
				}
			}
			finally
			{
				check = commandBuilder == null;
				if (!check)
				{
					try
					{
						// Errors from disposing commands are swallowed, so cleanup and the
						// connection release still run.
						commandBuilder.DisposeCommands();
					}
					catch (Exception)
					{
					}
				}

				changeSetActive = false;
				CurrentTable = null;
				changeSetEventHandler = null;

				ReleaseConnection();
			}
		}

		/// <summary>
		/// Opens the database only when it is closed and restarts the count at 0, then counts this
		/// call. Example: the first call opens the database and leaves the count at 1; a nested
		/// call on the open connection raises it to 2.
		/// </summary>
		public virtual void OpenConnection()
		{
			bool check = !database.IsClosed();
			if (!check)
			{
				database.Open();
				connectionLabel = database.GetProvider().ResolveProviderName();

				string format = "Opening connection: {0}.";
				string[] args = new string[1] { connectionLabel };
				this.DebugLog(CoreHelpers.FormatWithArgs(format, args), 4);

				connectedRefCount = 0;
			}
			connectedRefCount++;
		}

		/// <summary>
		/// Undoes one OpenConnection. Continuing the example, the count goes from 2 to 1 with no
		/// release, then from 1 to 0, which releases the database. It does nothing on a closed
		/// connection.
		/// </summary>
		public virtual void ReleaseConnection()
		{
			bool check = database.IsClosed();
			if (!check)
			{
				check = connectedOnce;
				if (!check)
				{
					check = (connectedRefCount = connectedRefCount - 1) > 0;
					if (!check)
					{
						database.Release();

						string format = "Releasing connection: {0}.";
						string[] args = new string[1] { connectionLabel };
						this.DebugLog(CoreHelpers.FormatWithArgs(format, args), 4);
					}
				}
			}
		}

		/// <summary>
		/// Releases the connection at once, whatever the count is, and zeroes the count so later
		/// Open and Release pairs start fresh. It also tolerates a null database.
		/// </summary>
		public virtual void CloseConnection()
		{
			bool check = database == null || database.IsClosed();
			if (!check)
			{
				string format = "Closing connection: {0}.";
				string[] args = new string[1] { connectionLabel };
				this.DebugLog(CoreHelpers.FormatWithArgs(format, args), 2);

				connectedRefCount = 0;

				database.Release();
			}
		}

		internal Database GetConnection()
		{
			Database connection = database;
			return connection;
		}

		public virtual System.Data.IDataReader ExecuteReader(string query, System.Data.CommandBehavior behavior, ItemList<NamedValue> args)
		{
			System.Data.IDataReader reader = this.ExecuteReaderCore(query, behavior, args, 2);
			return reader;
		}

		/// <summary>
		/// Null args become an empty parameter list, so the query path below can iterate it without
		/// a null check.
		/// </summary>
		public virtual System.Data.IDataReader ExecuteReaderCore(string query, System.Data.CommandBehavior behavior, ItemList<NamedValue> args, int logLevel)
		{
			System.Data.IDataReader reader = this.ExecuteQuery(query, behavior, buildParameters(args), logLevel);
			return reader;
		}

		private System.Data.IDataReader ExecuteQuery(string query, System.Data.CommandBehavior behavior, ItemList<QueryParameter> parameters, int logLevel)
		{
			initExecuteQuery(query, behavior, parameters, logLevel);
			System.Data.IDataReader reader = database.GetDataReader();
			return reader;
		}

		/// <summary>
		/// Runs query as a stored procedure call instead of a prepared statement. Unlike the other
		/// execute paths, a closed connection raises a plain System.Exception here. The reader
		/// stays open and the caller must close it.
		/// </summary>
		public virtual System.Data.IDataReader ReadWithParameters(string query, System.Data.CommandBehavior behavior, ItemList<NamedValue> args)
		{
			ItemList<QueryParameter> parameters = buildParameters(args);

			string logSql = buildLogSql(query, parameters);
			this.DebugLog(logSql, 2);

			bool check = !database.IsClosed();
			if (!check)
			{
				throw new System.Exception("You must first connect.");
			}

			database.PrepareStoredProcedure(query);
			database.SetBehavior(behavior);
			foreach (QueryParameter parameter in parameters)
			{
				database.AddQueuedParameter(parameter);
			}

			database.ExecuteReader();
			System.Data.IDataReader reader = database.GetDataReader();
			return reader;
		}

		public virtual int ExecuteCommand(string cmd, ItemList<NamedValue> args)
		{
			int count = this.Execute(cmd, buildParameters(args));
			return count;
		}

		/// <summary>
		/// Turns name, type-name and value triples into typed QueryParameters. A null input gives
		/// an empty list, never null.
		/// </summary>
		private ItemList<QueryParameter> buildParameters(ItemList<NamedValue> parameters)
		{
			ItemList<QueryParameter> result = new ItemList<QueryParameter>();
			bool check = parameters == null;
			if (!check)
			{
				foreach (NamedValue value in parameters)
				{
					QueryParameter parameter = new QueryParameter(GetDbType(value.TypeName), value.Value);
					parameter.SetName(value.Name);
					result.Add(parameter);
				}
			}
			return result;
		}

		/// <summary>
		/// Two steps: the type name is parsed to a CLR type, which is then mapped to a DbType.
		/// </summary>
		protected internal System.Data.DbType GetDbType(string type)
		{
			System.Type systemType = DataTypeHelper.ParseType(type);
			System.Data.DbType dbType = DataTypeHelper.ToDbType(systemType);
			return dbType;
		}

		private int Execute(string cmd, ItemList<QueryParameter> parameters)
		{
			int count = this.transactionalExecute(cmd, parameters, 4);
			return count;
		}

		/// <summary>
		/// Runs a non-query with the given log level and returns the rows affected as reported by
		/// the database. A null parameter list is allowed here, which is what the Execute(sql,
		/// null) callers depend on.
		/// </summary>
		private int transactionalExecute(string cmd, ItemList<QueryParameter> parameters, int logLevel)
		{
			string logSql = buildLogSql(cmd, parameters);
			this.DebugLog(logSql, logLevel);

			bool check = !database.IsClosed();
			if (!check)
			{
				throw SqlFunctions.CacheErrors.l("ExecuteException", "You must first connect.", new object[0]);
			}

			database.Prepare(cmd, false);
			check = parameters == null;
			if (!check)
			{
				foreach (QueryParameter parameter in parameters)
				{
					database.AddQueuedParameter(parameter);
				}
			}

			database.ExecuteNonQuery();
			int count = database.GetRecordsAffected();
			return count;
		}

		/// <summary>
		/// Same as transactionalExecute, but it runs a prebuilt command from the command builder.
		/// logQuery is used only for the log line.
		/// </summary>
		private int executeViaCommand(System.Data.Common.DbCommand c, string logQuery, ItemList<QueryParameter> parameters)
		{
			string logSql = buildLogSql(logQuery, parameters);
			this.DebugLog(logSql, 4);

			bool check = !database.IsClosed();
			if (!check)
			{
				throw SqlFunctions.CacheErrors.l("ExecuteException", "You must first connect.", new object[0]);
			}

			database.SetCommand(c);
			check = parameters == null;
			if (!check)
			{
				foreach (QueryParameter parameter in parameters)
				{
					database.AddQueuedParameter(parameter);
				}
			}

			database.ExecuteNonQuery();
			int count = database.GetRecordsAffected();
			return count;
		}

		/// <summary>
		/// Runs a prebuilt command as a reader and returns nothing. Callers read the result through
		/// database.ReadNext and must call database.CloseReader. parameters must not be null.
		/// </summary>
		private void transactionalExecuteViaCommand(System.Data.Common.DbCommand c, string logQuery, System.Data.CommandBehavior ce, ItemList<QueryParameter> parameters, int logLevel)
		{
			string logSql = buildLogSql(logQuery, parameters);
			this.DebugLog(logSql, logLevel);

			bool check = !database.IsClosed();
			if (!check)
			{
				throw SqlFunctions.CacheErrors.l("ExecuteException", "You must first connect.", new object[0]);
			}

			database.SetCommand(c);
			database.SetBehavior(ce);
			foreach (QueryParameter parameter in parameters)
			{
				database.AddQueuedParameter(parameter);
			}
			database.ExecuteReader();
		}

		private void executeQueryViaCommand(System.Data.Common.DbCommand c, string logQuery, System.Data.CommandBehavior ce, ItemList<QueryParameter> parameters)
		{
			this.transactionalExecuteViaCommand(c, logQuery, ce, parameters, 2);
		}

		public int GetLastCount()
		{
			int count = database.GetRecordsAffected();
			return count;
		}

		/// <summary>
		/// The shared front half of the query path: log, check the connection, prepare, set the
		/// behavior, queue parameters and execute. ExecuteQuery then takes the reader from
		/// database.
		/// </summary>
		private void initExecuteQuery(string query, System.Data.CommandBehavior behavior, ItemList<QueryParameter> parameters, int logLevel)
		{
			string logSql = buildLogSql(query, parameters);
			this.DebugLog(logSql, logLevel);

			bool check = !database.IsClosed();
			if (!check)
			{
				throw SqlFunctions.CacheErrors.l("ExecuteException", "You must first connect.", new object[0]);
			}

			database.Prepare(query, false);
			database.SetBehavior(behavior);
			foreach (QueryParameter parameter in parameters)
			{
				database.AddQueuedParameter(parameter);
			}

			database.ExecuteReader();
		}

		/// <summary>
		/// Builds the debug text for a statement; the argument part is added only when there are
		/// parameters. Unnamed parameters get 1-based names, so the first two unnamed ones show as
		/// p1 and p2. A null value shows as NULL and any other value through ToString.
		/// </summary>
		private string buildLogSql(string query, ItemList<QueryParameter> parameters)
		{
			TextBuilder builder = new TextBuilder();
			builder.JY("Executing cache query: [").JY(query).JY("] ");
			bool check = parameters == null || !(parameters.Jn() > 0);
			if (!check)
			{
				builder.JY("Args: [");
				bool first = true;
				// The index runs from 1 and the parameter is taken at index - 1, so the fallback
				// names start at p1 rather than p0.
				for (int index = 1; index <= parameters.Jn(); index++)
				{
					check = first;
					if (!check)
					{
						builder.JY(",");
					}
					QueryParameter parameter = parameters.JY(index - 1);
					string name = parameter.GetName() == null ? ("p" + index) : parameter.GetName();
					string value = parameter.GetValue() == null ? "NULL" : parameter.GetValue().ToString();
					builder.JY(name).JY("=").JY("'").JY(value).JY("'");

					first = false;
				}
				builder.JY("]");
			}
			string result = builder.ToString();
			return result;
		}

		/// <summary>
		/// Acts only when the schema provider's lf() returns null. A missing table is created from
		/// the schema, and an existing one is reconciled with it.
		/// </summary>
		private void CreateTable(string tableName, ColumnLoader connectionSchema, bool createTime)
		{
			bool check = !(connectionSchema.GetProvider().lf() == null);
			if (!check)
			{
				check = this.TableExists(tableName);
				if (!check)
				{
					this.NewTable(tableName, connectionSchema);
				}
				else
				{
					EnsureSchema(tableName, connectionSchema, createTime);
				}
			}
		}

		/// <summary>
		/// Probes for the table by reading from it with WHERE 0=1, which returns no rows. Any
		/// exception counts as "does not exist". Errors from releasing the connection and from
		/// closing the reader are both swallowed, so the probe itself never throws.
		/// </summary>
		public bool TableExists(string tableName)
		{
			System.Data.IDataReader reader = null;
			bool exists = false;
			try
			{
				this.OpenConnection();
				DatabaseProvider provider = this.GetConnection().GetProvider();
				string sql = provider.RenderQuery(QueryDefinition.Q("SELECT * FROM [" + tableName + "] WHERE 0=1", true));
				reader = this.ExecuteReaderCore(sql, System.Data.CommandBehavior.Default, null, 4);
				exists = true;
			}
			catch (System.Exception)
			{
				exists = false;
			}
			finally
			{
				try
				{
					this.ReleaseConnection();
				}
				catch (System.Exception)
				{
				}

				bool check = reader == null;
				if (!check)
				{
					try
					{
						reader.Close();
					}
					catch (System.Exception)
					{
					}
				}
			}
			bool result = exists;
			return result;
		}

		/// <summary>
		/// Builds and runs CREATE TABLE from the schema columns. Columns for which IsNullable() is
		/// true are gathered into constraintSql; they become a PRIMARY KEY clause only when that
		/// list is non-empty and options.IsBuffered() is true. The DDL text goes to the observer as
		/// event 3 before it runs.
		/// </summary>
		private void NewTable(string tableName, ColumnLoader connectionSchema)
		{
			OpenConnection();

			TextBuilder createSql = new TextBuilder();
			TextBuilder constraintSql = new TextBuilder();

			createSql.JY("CREATE TABLE ").JY(database.QuoteIdentifier(tableName)).JY(" (");
			bool first = true;

			try
			{
				bool check;
				foreach (ColumnInfo column in connectionSchema.columns)
				{
					check = first;
					if (!check)
					{
						createSql.JY(", ");
					}
					string columnName = column.GetDisplayName();
					string declaration = database.GetColumnDeclaration(column);
					createSql.JY(database.QuoteIdentifier(columnName)).JY(" ").JY(declaration);

					check = !column.IsNullable();
					if (!check)
					{
						check = constraintSql.JH() <= 0;
						if (!check)
						{
							constraintSql.JY(", ");
						}
						constraintSql.JY(database.QuoteIdentifier(columnName));
					}
					first = false;
				}

				check = constraintSql.JH() <= 0 || !options.IsBuffered();
				if (!check)
				{
					// The key clause closes both its own parenthesis and the column list, so the
					// branch below needs only one closing parenthesis.
					createSql.JY(", PRIMARY KEY (").JY(constraintSql).JY("))");
				}
				else
				{
					createSql.JY(")");
				}

				NotifyEvent(3, createSql.ToString());

				transactionalExecute(createSql.ToString(), new ItemList<QueryParameter>(), 2);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// Reconciles an existing table with the schema. Missing columns are added only when
		/// createTime is true and the database supports savepoints; otherwise it throws. Extra
		/// columns go to DropColumn only when the database supports multiple results. Any
		/// exception, including the one thrown here, is rethrown as an "Unable to alter the table
		/// schema" error.
		/// </summary>
		private void EnsureSchema(string tableName, ColumnLoader connectionSchema, bool createTime)
		{
			ItemList<ColumnInfo> missingColumns = new ItemList<ColumnInfo>();
			ItemList<string> deletedColumns = new ItemList<string>();
			CompareSchema(tableName, connectionSchema, missingColumns, deletedColumns);

			// A warning is raised when a missing schema column and an extra table column have the
			// same name apart from letter case. It is only a notice; both lists are still
			// processed below.
			foreach (ColumnInfo missingColumn in missingColumns)
			{
				foreach (string deletedColumn in deletedColumns)
				{
					bool check = !missingColumn.GetColumnName().ToLower().Equals(deletedColumn.ToLower());
					if (!check)
					{
						NotifyEvent(4, "Possible renaming of columns was detected. Columns have been added and removed from the table. Column: [" + missingColumn.GetColumnName() + "].");
						break;
					}
				}
			}

			try
			{
				bool check = missingColumns.Jn() <= 0;
				if (!check)
				{
					check = createTime && database.SupportsSavepoints();
					if (!check)
					{
						throw SqlFunctions.CacheErrors.l("EnsureSchemaException", "Unable to cache data. The table schema has been modified.", new object[0]);
					}

					foreach (ColumnInfo column in missingColumns)
					{
						string sqlType = database.GetColumnDeclaration(column);
						AddColumn(tableName, column.GetDisplayName(), sqlType);
					}
				}
				check = deletedColumns.Jn() <= 0 || !database.SupportsMultipleResults();
				if (!check)
				{
					foreach (string deletedColumn in deletedColumns)
					{
						DropColumn(tableName, deletedColumn);
					}
				}
			}
			catch (System.Exception ex)
			{
				string code = "EnsureSchemaException";
				string format = "Unable to alter the table schema. Error: {0}";
				object[] args = new object[1];
				args[0] = CoreHelpers.GetExceptionMessage(ex);
				throw SqlFunctions.CacheErrors.l(code, format, args);
			}
		}

		/// <summary>
		/// Reads the table's column names with a schema-only query and compares them to the
		/// schema's display names, ignoring case. It fills both output lists and returns 1 when any
		/// column is missing, -1 when columns are only extra, and 0 when they match. Example:
		/// schema {A,B}, table {a,C} gives missing [B], deleted [C], result 1.
		/// </summary>
		internal int CompareSchema(string tableName, ColumnLoader connectionSchema, ItemList<ColumnInfo> missingColumns, ItemList<string> deletedColumns)
		{
			this.OpenConnection();
			string sql;
			System.Data.IDataReader reader;
			ItemList<string> tableColumns;
			int fieldCount;
			int index;
			string columnName;
			bool found;
			int result;
			bool check;
			try
			{
				sql = "SELECT * FROM " + database.QuoteIdentifier(tableName) + " WHERE 0=1";
				reader = this.ExecuteReaderCore(sql, System.Data.CommandBehavior.SchemaOnly, null, 4);

				tableColumns = new ItemList<string>();
				fieldCount = reader.FieldCount;

				for (index = 0; index < fieldCount; index++)
				{
					tableColumns.Add(reader.GetName(index));
				}

				// The reader is closed before comparing, so the connection is free for the
				// statements EnsureSchema runs next.
				reader.Close();

				foreach (ColumnInfo column in connectionSchema.columns)
				{
					columnName = column.GetDisplayName();

					found = false;
					for (index = 0; index < tableColumns.Jn(); index++)
					{
						check = !ConversionHelper.EqualsIgnoreCase(tableColumns.JY(index), columnName);
						if (!check)
						{
							found = true;
							break;
						}
					}

					check = found;
					if (!check)
					{
						missingColumns.Add(column);
					}
				}

				foreach (string tableColumn in tableColumns)
				{
					found = false;
					foreach (ColumnInfo column in connectionSchema.columns)
					{
						check = !ConversionHelper.EqualsIgnoreCase(tableColumn, column.GetDisplayName());
						if (!check)
						{
							found = true;
							break;
						}
					}

					check = found;
					if (!check)
					{
						deletedColumns.Add(tableColumn);
					}
				}
			}
			finally
			{
				this.ReleaseConnection();
			}
			check = missingColumns.Jn() <= 0;
			if (!check)
			{
				result = 1;
			}
			else
			{
				check = deletedColumns.Jn() <= 0;
				if (!check)
				{
					result = -1;
				}
				else
				{
					result = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Calls the four-argument overload with drop true, which only posts a warning and runs no
		/// SQL, so extra columns stay in the table.
		/// </summary>
		private void DropColumn(string tableName, string columnName)
		{
			this.DropColumn(tableName, columnName, null, true);
		}

		/// <summary>
		/// Calls the four-argument overload with drop false, which is the branch that runs ALTER
		/// TABLE ADD.
		/// </summary>
		private void AddColumn(string tableName, string columnName, string sqlType)
		{
			this.DropColumn(tableName, columnName, sqlType, false);
		}

		/// <summary>
		/// With drop true it only raises event 4. With drop false it runs ALTER TABLE ADD for the
		/// column under the static lock, with its own Open and Release pair.
		/// </summary>
		private void DropColumn(string tableName, string columnName, string sqlType, bool drop)
		{
			string sql;
			bool check = !drop;
			if (!check)
			{
				this.NotifyEvent(4, "Column '" + columnName + "' is missing. This column will not be dropped from the database.");
			}
			else
			{
				sql = "ALTER TABLE " + database.QuoteIdentifier(tableName) + " ADD " + database.QuoteIdentifier(columnName) + " " + sqlType;
				this.NotifyEvent(3, sql);

				lock (connectionLock)
				{
					this.OpenConnection();
					try
					{
						Execute(sql, null);
					}
					finally
					{
						this.ReleaseConnection();
					}
				}
			}
		}

		/// <summary>
		/// Events are dropped when no observer is set, for example outside BeginCache and EndCache.
		/// </summary>
		private void NotifyEvent(int code, string message)
		{
			bool check = changeSetEventHandler == null;
			if (!check)
			{
				this.changeSetEventHandler.d(code, message);
			}
		}

		/// <summary>
		/// Deletes every row of the active run's table and fails when no run is active.
		/// </summary>
		public void ClearTable()
		{
			this.EnsureChangeSetIsActive();

			string format = "DELETE FROM {0}";
			string sql;
			string[] args = new string[1] { database.QuoteIdentifier(connectionKey) };
			sql = CoreHelpers.FormatWithArgs(format, args);

			this.Execute(sql, new ItemList<QueryParameter>());
		}

		/// <summary>
		/// Holds the static lock so table drops and column adds from other instances do not
		/// interleave with it. A table that does not exist is skipped quietly.
		/// </summary>
		public void DropTable(string tableName)
		{
			lock (connectionLock)
			{
				this.OpenConnection();
				try
				{
					bool check = !this.TableExists(tableName);
					if (!check)
					{
						this.Execute("DROP TABLE " + database.QuoteIdentifier(tableName), null);
					}
				}
				finally
				{
					this.ReleaseConnection();
				}
			}
		}

		private void EnsureChangeSetIsActive()
		{
			bool check = !CoreHelpers.IsNullOrEmpty(connectionKey);
			if (!check)
			{
				throw SqlFunctions.CacheErrors.l("EnsureChangeSetException", "Can only modify cache while in a change set that is active", new object[0]);
			}
		}

		/// <summary>
		/// Batches writes into transactions of at most GetRetryCount() statements. Example: with a
		/// count of 3, calls 1 to 3 raise transactionCount to 3. Call 4 commits, switches
		/// autocommit off again, resets to 0 and then counts itself, leaving 1. A count of 0 or
		/// less turns batching off.
		/// </summary>
		private void EnsureTransaction()
		{
			bool check = IsSuspended || !(options.GetRetryCount() > 0);
			if (!check)
			{
				check = transactionCount < options.GetRetryCount();
				if (!check)
				{
					database.CommitTransaction();
					this.DebugLog("Submitting Transaction: ", 2);

					database.SetAutoCommit(false);
					transactionCount = 0;
				}
				transactionCount++;
			}
		}

		/// <summary>
		/// Inserts a record through the builder's insert command. The observer is notified before
		/// the active-run check, so it can see a record that is then rejected.
		/// </summary>
		public void SetItem(CacheRequest record)
		{
			bool check = changeSetEventHandler == null;
			if (!check)
			{
				changeSetEventHandler.r(connectionKey, record);
			}
			this.EnsureChangeSetIsActive();
			this.EnsureTransaction();
			DbCommand command = commandBuilder.GetInsertCommand(record);
			ItemList<QueryParameter> parameters = commandBuilder.GetParameterValues();
			this.executeViaCommand(command, commandBuilder.GetInsertSql(), parameters);
		}

		/// <summary>
		/// Notifies the observer with s, then runs the builder's delete command for the record; the
		/// delete SQL is the text that is logged.
		/// </summary>
		public void UpdateItem(CacheRequest record)
		{
			bool check = changeSetEventHandler == null;
			if (!check)
			{
				changeSetEventHandler.s(connectionKey, record);
			}
			this.EnsureChangeSetIsActive();
			this.EnsureTransaction();
			DbCommand command = commandBuilder.GetDeleteCommand(record);
			ItemList<QueryParameter> parameters = commandBuilder.GetParameterValues();
			this.executeViaCommand(command, commandBuilder.GetDeleteSql(), parameters);
		}

		/// <summary>
		/// Runs the builder's select command for the record and reports whether at least one row
		/// came back; the reader is closed straight after. A null select command counts as "no
		/// record". The statement is logged at level 5.
		/// </summary>
		private bool DoesRecordExist(CacheRequest record)
		{
			DbCommand command = commandBuilder.GetSelectCommand(record);
			ItemList<QueryParameter> parameters;
			bool exists;
			bool check = !(command == null);
			if (!check)
			{
				exists = false;
			}
			else
			{
				parameters = commandBuilder.GetParameterValues();
				this.transactionalExecuteViaCommand(command, commandBuilder.GetSelectSql(), System.Data.CommandBehavior.Default, parameters, 5);
				exists = database.ReadNext();
				database.CloseReader();
			}
			return exists;
		}

		/// <summary>
		/// Runs the builder's update command. When the builder needs a select refresh, the command
		/// runs as a reader and the result is 1 if a row was read and 0 if not; otherwise it is the
		/// rows affected.
		/// </summary>
		private int replaceRecord(CacheRequest record)
		{
			DbCommand command;
			ItemList<QueryParameter> parameters;
			bool found;
			int result;
			bool check = changeSetEventHandler == null;
			if (!check)
			{
				changeSetEventHandler.J(connectionKey, record);
			}
			this.EnsureChangeSetIsActive();
			this.EnsureTransaction();
			command = commandBuilder.GetUpdateCommand(record);
			parameters = commandBuilder.GetParameterValues();

			check = !commandBuilder.NeedsSelectRefresh();
			if (!check)
			{
				executeQueryViaCommand(command, commandBuilder.GetUpdateSql(), System.Data.CommandBehavior.Default, parameters);

				found = database.ReadNext();
				database.CloseReader();
				result = found ? 1 : 0;
			}
			else
			{
				result = this.executeViaCommand(command, commandBuilder.GetUpdateSql(), parameters);
			}

			return result;
		}

		public virtual string QuoteName(QueryDefinition p)
		{
			string name = database.GetTypeName(p);
			return name;
		}

		/// <summary>
		/// Runs the column definition SQL that database builds from the table name and columns,
		/// inside its own Open and Release pair.
		/// </summary>
		public void SetEntry(string tableName, string columns)
		{
			this.OpenConnection();
			try
			{
				string sql = database.GetColumnDefinition(tableName, columns);
				Execute(sql, null);
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		/// <summary>
		/// Upsert: the record is updated when the builder's select finds it and inserted otherwise.
		/// Each branch repeats the active-run check and counts toward the transaction batch.
		/// </summary>
		public void SaveItem(CacheRequest record)
		{
			this.EnsureChangeSetIsActive();

			bool check = !this.DoesRecordExist(record);
			if (!check)
			{
				this.replaceRecord(record);
			}
			else
			{
				this.SetItem(record);
			}
		}

		/// <summary>
		/// Counts table names that start with asys_table, ignoring case. Of the system tables made
		/// by CreateSystemTables, only asys_tables and asys_tablecolumns match, so the result is
		/// true when at least two such tables exist. Any exception gives false, and the finally
		/// block releases the connection on every path.
		/// </summary>
		public bool HasUserTables()
		{
			string[] tableNames;
			int systemTableCount;
			int index;
			string tableName;
			bool result;
			try
			{
				this.OpenConnection();

				tableNames = database.GetTableNames();
				systemTableCount = 0;
				for (index = 0; index < tableNames.Length; index++)
				{
					tableName = tableNames[index];
					bool isOther = !tableName.ToLower().StartsWith("asys_table");
					if (!isOther)
					{
						systemTableCount++;
					}
				}

				bool tooFew = systemTableCount < 2;
				if (!tooFew)
				{
					result = true;
					return result;
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				this.ReleaseConnection();
			}

			result = false;
			return result;
		}

		/// <summary>
		/// Creates the six catalog tables in a fixed order inside one outer Open and Release pair,
		/// so the nested pairs in each step reuse the connection. Each step drops and recreates its
		/// table, which clears any existing catalog rows.
		/// </summary>
		public void CreateSystemTables()
		{
			this.OpenConnection();
			try
			{
				this.EnsureToCTables();
				this.EnsureToCTableColumns();
				this.EnsureRSSProcedures();
				this.EnsureRSSProceduresParameters();
				this.EnsureRSSConstraints();
				this.EnsureRSSConstraintColumns();
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		/// <summary>
		/// Drops the table if it exists, then creates it. columnNamesAndTypes holds name and type
		/// in turn, read in steps of two: index 0 is a name and index 1 its type. The array length
		/// must be even, or index + 1 runs past the end. pkColumnName becomes the only key column.
		/// </summary>
		private void CreateTable(string tableName, string[] columnNamesAndTypes, string pkColumnName)
		{
			this.OpenConnection();
			try
			{
				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();

				bool check = !this.TableExists(tableName);
				if (!check)
				{
					this.Execute("DROP TABLE " + database.QuoteIdentifier(tableName), parameters);
				}

				TextBuilder sql = new TextBuilder("CREATE TABLE ");
				sql.JY(database.QuoteIdentifier(tableName)).JY(" (");
				for (int index = 0; index < columnNamesAndTypes.Length; index += 2)
				{
					check = index <= 0;
					if (!check)
					{
						sql.JY(", ");
					}
					sql.JY(database.QuoteIdentifier(columnNamesAndTypes[index]));
					sql.JY(" ");
					sql.JY(columnNamesAndTypes[index + 1]);
				}

				sql.JY(", PRIMARY KEY (");
				sql.JY(database.QuoteIdentifier(pkColumnName));
				sql.JY("))");

				this.DebugLog("Running command: " + sql.ToString(), 2);
				this.Execute(sql.ToString(), parameters);
				this.DebugLog("Command completed successfully: " + sql.ToString(), 2);
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		private void EnsureRSSConstraintColumns()
		{
			string textType = database.GetSqlTypeWithLength("string", 200);
			// The key is ConstraintId rather than Id, so the table accepts one column row per
			// constraint name.
			CreateTable("asys_constraintcolumns", new string[]
				{
					"Id",
					textType,
					"ConstraintId",
					textType,
					"ColumnId",
					textType
				}, "ConstraintId");
		}

		private void EnsureRSSConstraints()
		{
			string textType = database.GetSqlTypeWithLength("string", 200);
			string shortTextType = database.GetSqlTypeWithLength("string", 40);
			CreateTable("asys_constraints", new string[]
				{
					"Id",
					textType,
					"TableName",
					textType,
					"ConstraintName",
					textType,
					"ConstraintType",
					shortTextType
				}, "Id");
		}

		private void EnsureRSSProceduresParameters()
		{
			string textType = database.GetSqlTypeWithLength("string", 200);
			string shortTextType = database.GetSqlTypeWithLength("string", 10);
			string intType = database.GetSqlTypeWithLength("int", 0);
			CreateTable("asys_procedureparameters", new string[]
				{
					"Id",
					textType,
					"ProcedureName",
					textType,
					"ParameterName",
					textType,
					"Ordinal",
					intType,
					"Direction",
					shortTextType,
					"DataType",
					textType,
					"Scale",
					intType
				}, "Id");
		}

		private void EnsureRSSProcedures()
		{
			string textType = database.GetSqlTypeWithLength("string", 200);
			CreateTable("asys_procedures", new string[]
				{
					"Id",
					textType,
					"ProcedureName",
					textType,
					"ProcedureType",
					textType
				}, "Id");
		}

		private void EnsureToCTableColumns()
		{
			string textType = database.GetSqlTypeWithLength("string", 200);
			string intType = database.GetSqlTypeWithLength("int", 0);

			CreateTable("asys_tablecolumns", new string[]
				{
					"Id",
					textType,
					"TableName",
					textType,
					"ColumnName",
					textType,
					"Ordinal",
					intType,
					"IsNullable",
					intType,
					"DataType",
					textType,
					"IsDbGenerated",
					intType,
					"IsOwnedByDB",
					intType,
					"Scale",
					intType
				}, "Id");
		}

		private void EnsureToCTables()
		{
			string textType = database.GetSqlTypeWithLength("string", 200);
			CreateTable("asys_tables", new string[]
				{
					"Id",
					textType,
					"TableName",
					textType,
					"TableType",
					textType,
					"CatalogName",
					textType,
					"SchemaName",
					textType
				}, "Id");
		}

		/// <summary>
		/// Writes one table or view row, one row per column and the key constraint rows, all inside
		/// a single Open and Release pair.
		/// </summary>
		public void AddTableDefinition(string tableName, bool isView, ItemList<ColumnInfo2> columns)
		{
			try
			{
				this.OpenConnection();
				this.InsertTableRow(tableName, isView ? "VIEW" : "TABLE");

				foreach (ColumnInfo2 column in columns)
				{
					this.InsertColumnRow(tableName, column);
				}

				this.InsertConstraintRows(tableName, columns);
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		/// <summary>
		/// Prefixes a placeholder name with the provider's parameter marker, so the same SQL text
		/// works with each provider's parameter syntax.
		/// </summary>
		private string FormatParameter(string id)
		{
			string prefix = database.GetParameterPrefix();
			string name = prefix + id;
			return name;
		}

		/// <summary>
		/// For each column that MetadataBuilder marks as a key, writes a constraint row and a
		/// constraint-column row, both keyed by the name pk_ plus table plus column. Example: table
		/// Orders, column OrderId gives pk_Orders_OrderId. Tables without key columns get no
		/// constraint rows.
		/// </summary>
		private void InsertConstraintRows(string tableName, ItemList<ColumnInfo2> columns)
		{
			this.OpenConnection();
			try
			{
				ItemList<ColumnInfo2> pk = new ItemList<ColumnInfo2>();
				foreach (ColumnInfo2 column in columns)
				{
					bool check = !MetadataBuilder.GetIsKey(column);
					if (!check)
					{
						pk.Add(column);
					}
				}
				bool noKeys = pk.Jn() <= 0;
				if (!noKeys)
				{
					foreach (ColumnInfo2 keyColumn in pk)
					{
						string columnName = MetadataBuilder.GetColumnName(keyColumn);
						string sql = string.Concat(new string[]
						{
							"INSERT INTO asys_constraints VALUES (", this.FormatParameter("p1"), ",",
							this.FormatParameter("p2"), ",", this.FormatParameter("p3"), ",'PRIMARY KEY')"
						});
						ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();

						string constraintName = "pk_" + tableName + "_" + columnName;

						// The constraint name fills both Id and ConstraintName; the constraint
						// type is the literal in the SQL, not a parameter.
						parameters.Add(new QueryParameter(Database.StringDbType, constraintName));
						parameters.Add(new QueryParameter(Database.StringDbType, tableName));
						parameters.Add(new QueryParameter(Database.StringDbType, constraintName));
						this.Execute(sql, parameters);
						// The list is cleared and refilled for the second insert, in that insert's
						// placeholder order.
						parameters.Clear();

						sql = string.Concat(new string[]
						{
							"INSERT INTO asys_constraintcolumns VALUES (",
							this.FormatParameter("p1"), ",", this.FormatParameter("p2"), ",", this.FormatParameter("p3"), ")"
						});
						parameters.Add(new QueryParameter(Database.StringDbType, constraintName));
						parameters.Add(new QueryParameter(Database.StringDbType, constraintName));
						parameters.Add(new QueryParameter(Database.StringDbType, MetadataBuilder.GetId(keyColumn)));

						this.Execute(sql, parameters);
					}
				}
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		/// <summary>
		/// Writes one asys_tablecolumns row. The nine parameters are added in the table's column
		/// order, from Id through Scale, to match placeholders p1 to p9.
		/// </summary>
		private void InsertColumnRow(string tableName, ColumnInfo2 column)
		{
			this.OpenConnection();
			try
			{
				string sql = string.Concat(new string[]
				{
					"INSERT INTO asys_tablecolumns VALUES (",
					this.FormatParameter("p1"), ",", this.FormatParameter("p2"), ",", this.FormatParameter("p3"), ",",
					this.FormatParameter("p4"), ",",
					this.FormatParameter("p5"), ",", this.FormatParameter("p6"), ",", this.FormatParameter("p7"), ",",
					this.FormatParameter("p8"), ",",
					this.FormatParameter("p9"), ")"
				});

				string dataType = MetadataBuilder.GetSystemDataType(column);

				// The comparisons use the lower-cased type name, so Bool and DECIMAL are mapped as
				// well. The mapped value replaces the original name, so bool is stored as boolean
				// and decimal as double.
				string lowerDataType = dataType.ToLower();
				bool check = !lowerDataType.Equals("bool");
				if (!check)
				{
					dataType = "boolean";
				}

				check = !lowerDataType.Equals("decimal");
				if (!check)
				{
					dataType = "double";
				}

				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();

				parameters.Add(new QueryParameter(Database.StringDbType, MetadataBuilder.GetId(column)));
				parameters.Add(new QueryParameter(Database.StringDbType, tableName));
				parameters.Add(new QueryParameter(Database.StringDbType, MetadataBuilder.GetColumnName(column)));
				parameters.Add(new QueryParameter(Database.Int32DbType, MetadataBuilder.GetOrdinal(column)));
				parameters.Add(new QueryParameter(Database.Int32DbType, MetadataBuilder.GetIsNullable(column)));
				parameters.Add(new QueryParameter(Database.StringDbType, dataType));
				parameters.Add(new QueryParameter(Database.Int32DbType, MetadataBuilder.GetIsDbGenerated(column)));
				parameters.Add(new QueryParameter(Database.Int32DbType, MetadataBuilder.IsOwnedByDb(column)));
				parameters.Add(new QueryParameter(Database.Int32DbType, MetadataBuilder.GetNumericScale(column)));

				this.Execute(sql, parameters);
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		private void InsertTableRow(string tableName, string tableType)
		{
			this.OpenConnection();
			try
			{
				string sql = string.Concat(new string[]
				{
					"INSERT INTO asys_tables VALUES (", this.FormatParameter("p1"), ",",
					this.FormatParameter("p2"), ",", this.FormatParameter("p3"), ",", this.FormatParameter("p4"), ",", this.FormatParameter("p5"), ")"
				});
				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();

				// The table name fills both Id and TableName; the last two values are fixed
				// catalog and schema names.
				parameters.Add(new QueryParameter(Database.StringDbType, tableName));
				parameters.Add(new QueryParameter(Database.StringDbType, tableName));
				parameters.Add(new QueryParameter(Database.StringDbType, tableType));
				parameters.Add(new QueryParameter(Database.StringDbType, "RSSBus"));
				parameters.Add(new QueryParameter(Database.StringDbType, "GoogleAnalytics"));
				this.Execute(sql, parameters);
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		/// <summary>
		/// Writes one procedure row, then one row per parameter entry, inside a single Open and
		/// Release pair.
		/// </summary>
		public void AddProcedure(string procName, ItemList<ColumnInfo2> param)
		{
			this.OpenConnection();
			try
			{
				this.InsertProcedureRow(procName, "PROCEDURE");
				foreach (ColumnInfo2 parameter in param)
				{
					this.InsertParameterRow(procName, parameter);
				}
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		/// <summary>
		/// Each column value is looked up by column name on the parameter entry. The values are
		/// added in asys_procedureparameters column order to match placeholders p1 to p7.
		/// </summary>
		private void InsertParameterRow(string procName, ColumnInfo2 param)
		{
			this.OpenConnection();
			try
			{
				string sql = string.Concat(new string[]
				{
					"INSERT INTO asys_procedureparameters VALUES (",
					this.FormatParameter("p1"), ",", this.FormatParameter("p2"), ",", this.FormatParameter("p3"), ",",
					this.FormatParameter("p4"), ",", this.FormatParameter("p5"), ",", this.FormatParameter("p6"), ",",
					this.FormatParameter("p7"), ")"
				});
				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();

				parameters.Add(new QueryParameter(Database.StringDbType, param.lZ("Id")));
				parameters.Add(new QueryParameter(Database.StringDbType, param.lZ("ProcedureName")));
				parameters.Add(new QueryParameter(Database.StringDbType, param.lZ("ParameterName")));
				parameters.Add(new QueryParameter(Database.Int32DbType, param.lZ("Ordinal")));
				parameters.Add(new QueryParameter(Database.StringDbType, param.lZ("Direction")));
				parameters.Add(new QueryParameter(Database.StringDbType, param.lZ("DataType")));
				parameters.Add(new QueryParameter(Database.Int32DbType, param.lZ("Scale")));
				this.Execute(sql, parameters);
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		private void InsertProcedureRow(string procName, string procType)
		{
			this.OpenConnection();
			try
			{
				string sql = string.Concat(new string[]
				{
					"INSERT INTO asys_procedures VALUES (", this.FormatParameter("p1"), ",",
					this.FormatParameter("p2"), ",", this.FormatParameter("p3"), ")"
				});
				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();

				// The procedure name fills both Id and ProcedureName.
				parameters.Add(new QueryParameter(Database.StringDbType, procName));
				parameters.Add(new QueryParameter(Database.StringDbType, procName));
				parameters.Add(new QueryParameter(Database.StringDbType, procType));
				this.Execute(sql, parameters);
			}
			finally
			{
				this.ReleaseConnection();
			}
		}

		/// <summary>
		/// Sends nothing when no Logger is set; otherwise the message goes to the logger with its
		/// level.
		/// </summary>
		private void DebugLog(string message, int logLevel)
		{
			bool check = Logger == null;
			if (!check)
			{
				Logger.M(message, logLevel);
			}
		}
	}

}
