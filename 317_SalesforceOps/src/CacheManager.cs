/*
 * Manages one cached database connection that mirrors tables into a local cache database and
 * records their metadata. OpenConnection and ReleaseConnection count references, so nested helpers
 * can each open and release while the physical connection stays open until the outermost caller
 * releases it. A caching session runs from StartCaching to EndCaching. StartCaching prepares the
 * target table, turns off auto-commit and stores the table, schema and observer. InsertRow,
 * UpdateRow and SaveRow then use those while CheckBatch commits every batch, and EndCaching
 * commits or rolls back and clears the state. Separate methods build and fill the fixed asys_*
 * metadata tables.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
namespace SalesforceOps
{
	internal class CacheManager
	{
		/// <summary>
		/// Static, so this lock is shared by every CacheManager instance; it serialises ALTER TABLE
		/// ADD in AlterColumn and the exists-then-drop sequence in DropTable.
		/// </summary>
		private static object syncRoot = new object();
		/// <summary>
		/// Optional sink used by Log; when null, every log call does nothing.
		/// </summary>
		public ILogSink Logger;

		/// <summary>
		/// Name of the table being cached; it is null outside a StartCaching/EndCaching session,
		/// and EnsureChangeSet rejects row changes while it is null or empty.
		/// </summary>
		private string currentTable = null;
		/// <summary>
		/// Number of outstanding OpenConnection calls; OpenConnection resets it to 0 whenever it
		/// physically opens the connection, then increments it.
		/// </summary>
		private int connectionRefCount = 0;
		/// <summary>
		/// When true, ReleaseConnection returns without decrementing the count or closing the
		/// connection.
		/// </summary>
		private bool keepOpen = false;
		private int closeDelay = 5000;
		public bool autoClose = true;
		private LookupTable<string, ItemList<string>> typeCache = new LookupTable<string, ItemList<string>>();

		/// <summary>
		/// Set only at the end of a successful StartCaching and cleared in EndCaching; it blocks a
		/// second StartCaching before the first session ends.
		/// </summary>
		bool isCaching;
		string connectionDescription;
		DatabaseConnection connection;

		/// <summary>
		/// When true, EndCaching commits even if its caller asked for a rollback.
		/// </summary>
		bool alwaysCommit;

		/// <summary>
		/// Receives OnInsert, OnUpdate and OnMerge before each row change, and OnMessage from
		/// Notify; it is cleared by EndCaching.
		/// </summary>
		ICacheObserver observer;
		ChangeOptions changeOptions = new ChangeOptions();
		/// <summary>
		/// Row changes counted since the last batch commit; CheckBatch compares this to the batch
		/// size.
		/// </summary>
		int pendingOperations = 0;
		/// <summary>
		/// While true, this class leaves commit and rollback alone: StartCaching keeps auto-commit
		/// as is, EndCaching skips commit and rollback, and CheckBatch skips batch commits.
		/// </summary>
		internal bool isInTransaction = false;
		CommandFactory commandFactory;
		internal TableSchema currentSchema;

		public CacheManager(string driver, string connectionString)
			: this(driver, connectionString, CacheMode.Default)
		{
		}

		/// <summary>
		/// Rejects a null or empty driver or connection string with a CacheException before
		/// creating anything; the connection is only built here and is opened later by
		/// OpenConnection.
		/// </summary>
		public CacheManager(string driver, string connectionString, CacheMode mode)
		{

			if (driver == null || driver.Length == 0)
			{
				throw StringResources.CreateException("CacheException", "No driver for the cache database was configured. Set this with the CacheDriver property.", new object[0]);
			}
			if (connectionString == null || connectionString.Length == 0)
			{
				throw StringResources.CreateException("CacheException", "The connection string to the cache was not configured. Set this with the CacheConnection property.", new object[0]);
			}
			connection = new DatabaseConnection(driver, connectionString, mode);
			commandFactory = new CommandFactory(this);

		}

		/// <summary>
		/// Order matters: the connection is opened before EnsureTable so the table check and any
		/// CREATE or ALTER run on it, and that reference is held for the whole session until
		/// EndCaching releases it. Auto-commit is switched off only when no outer transaction
		/// exists, so row changes accumulate until CheckBatch or EndCaching commits.
		/// </summary>
		public void StartCaching(string tableName, TableSchema schema, bool alterSchema, bool commitAlways, ICacheObserver cacheObserver)
		{

			if (isCaching)
			{
				throw StringResources.CreateException("CacheException", "Cannot cache until the previous caching operation has completed.", new object[0]);
			}
			currentTable = tableName;
			observer = cacheObserver;
			OpenConnection();
			EnsureTable(tableName, schema, alterSchema);

			if (!isInTransaction)
			{
				connection.SetAutoCommit(false);
			}
			isCaching = true;
			// A fresh command factory is built for every session; EndCaching closes the previous
			// one.
			commandFactory = new CommandFactory(this);
			currentSchema = schema;
			alwaysCommit = commitAlways;
		}

		/// <summary>
		/// Options 1 and 2 are copied into the dialect settings only when flagged as set, while the
		/// dialect value is applied every time; the stored options also drive CreatePrimaryKeys and
		/// the batch size in CheckBatch.
		/// </summary>
		internal void ApplyChangeOptions(ChangeOptions options)
		{
			changeOptions = options;
			if (changeOptions.IsSet(1))
			{
				connection.GetDialect().GetSettings().SetFirstValue(changeOptions.GetFirstValue());
			}
			if (changeOptions.IsSet(2))
			{
				connection.GetDialect().GetSettings().SetSecondValue(changeOptions.GetSecondValue());
			}
			connection.GetDialect().ApplyOption(changeOptions.GetDialectValue());
		}

		internal ChangeOptions GetChangeOptions()
		{
			return changeOptions;
		}

		/// <summary>
		/// Returns the table of the active session, or null when no session is running.
		/// </summary>
		public string GetActiveChangeSet()
		{
			return currentTable;
		}

		/// <summary>
		/// The table name is cleared first, so EnsureChangeSet rejects row changes from this point.
		/// Commit or rollback happens only for an active session outside an outer transaction, and
		/// commit wins if either the argument or alwaysCommit is true. The finally block always
		/// resets the session state and releases the reference taken by StartCaching, even when
		/// commit or rollback throws.
		/// </summary>
		public void EndCaching(bool commit)
		{
			try
			{
				currentTable = null;
				if (isCaching && !isInTransaction)
				{
					if (commit || alwaysCommit)
					{
						connection.Commit();
					}
					else
					{
						connection.Rollback();
					}
				}
			}
			finally
			{
				if (commandFactory != null)
				{
					try
					{
						// Errors while closing the factory are swallowed so the state reset and
						// connection release below still run.
						commandFactory.Close();
					}
					catch (Exception)
					{
					}
				}
				isCaching = false;
				currentSchema = null;
				observer = null;
				ReleaseConnection();
			}
		}

		/// <summary>
		/// Opens the physical connection only when it is closed, and records a "dialect[database]"
		/// description for later log messages. Every call must be paired with one
		/// ReleaseConnection; for example, three nested opens give a count of 3, and the connection
		/// closes only on the third release.
		/// </summary>
		public virtual void OpenConnection()
		{
			if (connection.IsClosed())
			{
				connection.Open();
				connectionDescription = connection.GetDialect().GetName() + "[" + connection.GetDatabaseName() + "]";
				Log(SalesforceUtils.Format("Opening connection: {0}.", new string[] { connectionDescription }), 4);
				connectionRefCount = 0;
			}
			connectionRefCount++;
		}

		/// <summary>
		/// Has no effect on a closed connection. Otherwise it decrements the count and closes only
		/// when the count reaches 0, so inner helpers releasing their reference do not close a
		/// connection that an outer caller still uses.
		/// </summary>
		public virtual void ReleaseConnection()
		{
			if (!connection.IsClosed())
			{
				if (keepOpen)
				{
					return;
				}
				if ((--connectionRefCount) > 0)
				{
					return;
				}
				connection.Close();
				Log(SalesforceUtils.Format("Releasing connection: {0}.", new string[] { connectionDescription }), 4);
			}
		}

		/// <summary>
		/// Closes the connection whatever the reference count and zeroes the count; later
		/// ReleaseConnection calls then see a closed connection and do nothing.
		/// </summary>
		public virtual void ForceClose()
		{
			if (connection == null || connection.IsClosed())
			{
				return;
			}
			Log(SalesforceUtils.Format("Closing connection: {0}.", new string[] { connectionDescription }), 2);
			connectionRefCount = 0;
			connection.Close();
		}

		internal DatabaseConnection GetConnection()
		{
			return connection;
		}

		/// <summary>
		/// Runs a parameterised query and returns the connection's current reader, logging at level
		/// 2; a null column list means no parameters.
		/// </summary>
		public virtual IDataReader ExecuteReader(string sql, CommandBehavior behavior, ItemList<ColumnData> columns)
		{
			IDataReader reader = ExecuteReaderWithLevel(sql, behavior, columns, 2);
			return reader;
		}

		public virtual IDataReader ExecuteReaderWithLevel(string sql, CommandBehavior behavior, ItemList<ColumnData> columns, int logLevel)
		{
			IDataReader reader = RunReader(sql, behavior, ToParameters(columns), logLevel);
			return reader;
		}

		/// <summary>
		/// The reader comes from the connection after RunQuery executes, not from a local command
		/// object.
		/// </summary>
		private IDataReader RunReader(string sql, CommandBehavior behavior, ItemList<QueryParameter> parameters, int logLevel)
		{
			RunQuery(sql, behavior, parameters, logLevel);
			IDataReader reader = connection.GetReader();
			return reader;
		}

		/// <summary>
		/// Works like RunQuery, but uses CreateCommand instead of PrepareCommand and throws a plain
		/// Exception when the connection is closed. It also always logs at level 2.
		/// </summary>
		public virtual IDataReader ExecuteBatchReader(string sql, CommandBehavior behavior, ItemList<ColumnData> columns)
		{

			ItemList<QueryParameter> parameters = ToParameters(columns);
			Log(DescribeQuery(sql, parameters), 2);
			if (connection.IsClosed())
			{
				throw new Exception("You must first connect.");
			}

			connection.CreateCommand(sql);
			connection.SetBehavior(behavior);

			foreach (QueryParameter parameter in parameters)
			{
				connection.AddParameter(parameter);
			}

			connection.ExecuteQuery();
			IDataReader reader = connection.GetReader();
			return reader;
		}

		/// <summary>
		/// Executes a non-query with parameters built from the columns and returns the connection's
		/// affected-row count.
		/// </summary>
		public virtual int ExecuteNonQuery(string sql, ItemList<ColumnData> columns)
		{
			int affected = RunUpdate(sql, ToParameters(columns));
			return affected;
		}

		/// <summary>
		/// Always returns a list, which is empty when columns is null, so the callers' foreach
		/// loops can run without a null check. Each column's type name is mapped to a DbType, and
		/// the parameter takes the column's name.
		/// </summary>
		private ItemList<QueryParameter> ToParameters(ItemList<ColumnData> columns)
		{
			ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();
			if (columns == null)
			{
				return parameters;
			}
			foreach (ColumnData column in columns)
			{
				QueryParameter parameter = new QueryParameter(GetDbType(column.DataType), column.Value);
				parameter.SetName(column.Name);
				parameters.Add(parameter);
			}
			return parameters;
		}

		/// <summary>
		/// Maps a type name first to a CLR Type and then to a DbType, both through ColumnNameUtils.
		/// </summary>
		protected internal DbType GetDbType(string typeName)
		{
			Type type = ColumnNameUtils.GetClrType(typeName);
			DbType dbType = ColumnNameUtils.ToDbType(type);
			return dbType;
		}

		/// <summary>
		/// Default overload that logs statements at level 4.
		/// </summary>
		private int RunUpdate(string sql, ItemList<QueryParameter> parameters)
		{
			int affected = RunUpdate(sql, parameters, 4);
			return affected;
		}

		/// <summary>
		/// Accepts a null parameter list, which means no parameters. The statement is logged before
		/// the closed-connection check, so a failed attempt still appears in the log.
		/// </summary>
		private int RunUpdate(string sql, ItemList<QueryParameter> parameters, int logLevel)
		{

			Log(DescribeQuery(sql, parameters), logLevel);
			if (connection.IsClosed())
			{
				throw StringResources.CreateException("ExecuteException", "You must first connect.", new object[0]);
			}

			connection.PrepareCommand(sql, false);
			if (parameters != null)
			{
				foreach (QueryParameter parameter in parameters)
				{
					connection.AddParameter(parameter);
				}
			}
			connection.ExecuteUpdate();
			int affected = connection.GetAffectedRows();
			return affected;
		}

		/// <summary>
		/// Runs a command already built by the command factory instead of preparing one from text;
		/// the SQL string is used only for logging.
		/// </summary>
		private int RunCommandUpdate(DbCommand command, string sql, ItemList<QueryParameter> parameters)
		{

			Log(DescribeQuery(sql, parameters), 4);
			if (connection.IsClosed())
			{
				throw StringResources.CreateException("ExecuteException", "You must first connect.", new object[0]);
			}

			connection.UseCommand(command);
			if (parameters != null)
			{
				foreach (QueryParameter parameter in parameters)
				{
					connection.AddParameter(parameter);
				}
			}
			connection.ExecuteUpdate();
			int affected = connection.GetAffectedRows();
			return affected;
		}

		/// <summary>
		/// The parameter list must not be null, because it is enumerated directly. The results stay
		/// open on the connection, and callers read HasRows and then call CloseReader.
		/// </summary>
		private void RunCommandQuery(DbCommand command, string sql, CommandBehavior behavior, ItemList<QueryParameter> parameters, int logLevel)
		{

			Log(DescribeQuery(sql, parameters), logLevel);
			if (connection.IsClosed())
			{
				throw StringResources.CreateException("ExecuteException", "You must first connect.", new object[0]);
			}

			connection.UseCommand(command);
			connection.SetBehavior(behavior);
			foreach (QueryParameter parameter in parameters)
			{
				connection.AddParameter(parameter);
			}
			connection.ExecuteQuery();
		}

		private void RunCommandQuery(DbCommand command, string sql, CommandBehavior behavior, ItemList<QueryParameter> parameters)
		{
			RunCommandQuery(command, sql, behavior, parameters, 2);
		}

		public int GetLastAffectedRows()
		{
			int affected = connection.GetAffectedRows();
			return affected;
		}

		/// <summary>
		/// The parameter list must not be null; ExecuteReaderWithLevel always passes a list from
		/// ToParameters.
		/// </summary>
		private void RunQuery(string sql, CommandBehavior behavior, ItemList<QueryParameter> parameters, int logLevel)
		{

			Log(DescribeQuery(sql, parameters), logLevel);
			if (connection.IsClosed())
			{
				throw StringResources.CreateException("ExecuteException", "You must first connect.", new object[0]);
			}

			connection.PrepareCommand(sql, false);
			connection.SetBehavior(behavior);
			foreach (QueryParameter parameter in parameters)
			{
				connection.AddParameter(parameter);
			}
			connection.ExecuteQuery();
		}

		/// <summary>
		/// Builds the log line. Unnamed parameters get 1-based names. For example, an unnamed value
		/// 5 followed by a parameter Id with value null gives "Executing cache query: [sql] Args:
		/// [p1='5',Id='NULL']".
		/// </summary>
		private string DescribeQuery(string sql, ItemList<QueryParameter> parameters)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("Executing cache query: [").Append(sql).Append("] ");

			if (parameters != null && parameters.Size() > 0)
			{
				builder.Append("Args: [");
				bool first = true;
				for (int index = 1; index <= parameters.Size(); index++)
				{
					if (!first)
					{
						builder.Append(",");
					}
					QueryParameter parameter = parameters.Get(index - 1);
					string name = parameter.GetName() == null ? "p" + index : parameter.GetName();
					string value = parameter.GetValue() == null ? "NULL" : parameter.GetValue().ToString();
					builder.Append(name).Append("=").Append("'").Append(value).Append("'");
					first = false;
				}
				builder.Append("]");
			}

			string description = builder.ToString();
			return description;
		}

		/// <summary>
		/// Tables whose schema source has a query are left alone; otherwise the table is created
		/// when missing and compared with the schema when it already exists.
		/// </summary>
		private void EnsureTable(string tableName, TableSchema schema, bool alterSchema)
		{
			if (schema.GetSource().GetQuery() == null)
			{
				bool exists = TableExists(tableName);
				if (!exists)
				{
					CreateTable(tableName, schema);
				}
				else
				{
					AlterTable(tableName, schema, alterSchema);
				}
			}
		}

		/// <summary>
		/// Probes the table with a "WHERE 0=1" select, which returns no rows. Any exception,
		/// including one from OpenConnection or from translating the statement, is reported as
		/// false rather than thrown. The connection reference and the reader are released in
		/// finally, and errors there are swallowed.
		/// </summary>
		public bool TableExists(string tableName)
		{
			IDataReader reader = null;
			bool exists = false;

			try
			{
				OpenConnection();

				SqlDialect dialect = GetConnection().GetDialect();
				string sql = dialect.Translate(Statement.Parse("SELECT * FROM [" + tableName + "] WHERE 0=1", true));
				reader = ExecuteReaderWithLevel(sql, CommandBehavior.Default, null, 4);
				exists = true;
			}
			catch (Exception)
			{
				exists = false;
			}
			finally
			{
				try
				{
					ReleaseConnection();
				}
				catch (Exception)
				{
				}
				if (reader != null)
				{
					try
					{
						reader.Close();
					}
					catch (Exception)
					{
					}
				}
			}

			return exists;
		}

		/// <summary>
		/// Builds a comma-separated column list with dialect-quoted names and types, and collects
		/// key columns separately. With columns Id (key) and Name, the text becomes CREATE TABLE T
		/// (Id type, Name type, PRIMARY KEY (Id)) in quoted form. The primary key clause is added
		/// only when there are keys and the change options ask for primary keys. The observer is
		/// notified before the statement runs.
		/// </summary>
		private void CreateTable(string tableName, TableSchema schema)
		{
			OpenConnection();

			StringBuilder sql = new StringBuilder();
			StringBuilder keys = new StringBuilder();
			sql.Append("CREATE TABLE ").Append(connection.QuoteIdentifier(tableName)).Append(" (");
			bool first = true;

			try
			{
				foreach (ColumnDefinition column in schema.Columns)
				{

					if (!first)
					{
						sql.Append(", ");
					}
					string name = column.GetName();
					string type = connection.GetColumnType(column);
					sql.Append(connection.QuoteIdentifier(name)).Append(" ").Append(type);
					if (column.IsKey())
					{
						if (keys.Length > 0)
						{
							keys.Append(", ");
						}
						keys.Append(connection.QuoteIdentifier(name));
					}
					first = false;
				}

				if (keys.Length > 0 && changeOptions.CreatePrimaryKeys())
				{
					sql.Append(", PRIMARY KEY (").Append(keys).Append("))");
				}
				else
				{
					sql.Append(")");
				}

				Notify(3, sql.ToString());
				RunUpdate(sql.ToString(), new ItemList<QueryParameter>(), 2);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// A column that appears both as added (by source name) and removed (by name), compared
		/// case-insensitively, only causes a warning and is still added and removed like any other.
		/// Added columns are allowed only when alterSchema is true and the dialect can add columns;
		/// otherwise the schema-modified exception is thrown, caught below and rewrapped as "Unable
		/// to alter the table schema".
		/// </summary>
		private void AlterTable(string tableName, TableSchema schema, bool alterSchema)
		{
			ItemList<ColumnDefinition> addedColumns = new ItemList<ColumnDefinition>();
			ItemList<string> removedColumns = new ItemList<string>();
			CompareColumns(tableName, schema, addedColumns, removedColumns);

			foreach (ColumnDefinition added in addedColumns)
			{
				foreach (string removed in removedColumns)
				{
					if (added.GetSourceName().ToLower().Equals(removed.ToLower()))
					{
						Notify(4, "Possible renaming of columns was detected. Columns have been added and removed from the table. Column: [" + added.GetSourceName() + "].");
						break;
					}
				}
			}

			try
			{
				if (addedColumns.Size() > 0)
				{
					if (!(alterSchema && connection.SupportsAddColumn()))
					{
						throw StringResources.CreateException("EnsureSchemaException",
							"Unable to cache data. The table schema has been modified.", new object[0]);
					}
					foreach (ColumnDefinition column in addedColumns)
					{
						string type = connection.GetColumnType(column);
						AddColumn(tableName, column.GetName(), type);
					}
				}

				// Removed columns go through DropColumn only when the dialect supports dropping
				// columns; DropColumn itself only notifies and leaves the column in place.
				if (removedColumns.Size() > 0 && connection.SupportsDropColumn())
				{
					foreach (string name in removedColumns)
					{
						DropColumn(tableName, name);
					}
				}
			}
			catch (Exception ex)
			{
				throw StringResources.CreateException("EnsureSchemaException",
					"Unable to alter the table schema. Error: {0}", new object[] { SalesforceUtils.GetErrorMessage(ex) });
			}
		}

		/// <summary>
		/// Reads the live column names with a schema-only, no-row select and compares them with the
		/// schema using NameComparer, filling the two caller-supplied lists. The result is 1 if any
		/// column is new, -1 if columns were only removed, and 0 if they match. For example, a
		/// table with Id and Name against a schema with Id and Email yields added Email, removed
		/// Name, and returns 1.
		/// </summary>
		internal int CompareColumns(string tableName, TableSchema schema, ItemList<ColumnDefinition> addedColumns, ItemList<string> removedColumns)
		{

			OpenConnection();
			try
			{
				string sql = "SELECT * FROM " + connection.QuoteIdentifier(tableName) + " WHERE 0=1";
				IDataReader reader = ExecuteReaderWithLevel(sql, CommandBehavior.SchemaOnly, null, 4);
				ItemList<string> existingNames = new ItemList<string>();
				int fieldCount = reader.FieldCount;
				for (int index = 0; index < fieldCount; index++)
				{
					existingNames.Add(reader.GetName(index));
				}
				reader.Close();

				foreach (ColumnDefinition column in schema.Columns)
				{
					string name = column.GetName();
					bool found = false;
					for (int index = 0; index < existingNames.Size(); index++)
					{
						if (NameComparer.AreEqual(existingNames.Get(index), name))
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						addedColumns.Add(column);
					}
				}

				foreach (string existingName in existingNames)
				{
					bool found = false;
					foreach (ColumnDefinition column in schema.Columns)
					{
						if (NameComparer.AreEqual(existingName, column.GetName()))
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						removedColumns.Add(existingName);
					}
				}
			}
			finally
			{
				ReleaseConnection();
			}

			int result;
			if (addedColumns.Size() > 0)
			{
				result = 1;
			}
			else if (removedColumns.Size() > 0)
			{
				result = -1;
			}
			else
			{
				result = 0;
			}

			return result;
		}

		private void DropColumn(string tableName, string columnName)
		{
			AlterColumn(tableName, columnName, null, true);
		}

		private void AddColumn(string tableName, string columnName, string columnType)
		{
			AlterColumn(tableName, columnName, columnType, false);
		}

		/// <summary>
		/// A drop request only notifies the observer and returns, so no column is ever removed. An
		/// add runs ALTER TABLE ADD under the static lock, using its own connection reference.
		/// </summary>
		private void AlterColumn(string tableName, string columnName, String columnType, bool drop)
		{

			if (drop)
			{
				Notify(4, "Column '" + columnName + "' is missing. This column will not be dropped from the database.");
				return;
			}

			string sql =
				"ALTER TABLE " + connection.QuoteIdentifier(tableName) + " ADD " +
				connection.QuoteIdentifier(columnName) + " " + columnType;
			Notify(3, sql);

			lock (syncRoot)
			{
				OpenConnection();
				try
				{
					RunUpdate(sql, null);
				}
				finally
				{
					ReleaseConnection();
				}
			}
		}

		/// <summary>
		/// Forwards to the observer if one is set; outside a session the observer is null and
		/// messages are dropped.
		/// </summary>
		private void Notify(int level, string message)
		{
			if (observer != null)
			{
				observer.OnMessage(level, message);
			}
		}

		/// <summary>
		/// Deletes every row of the active session's table, and throws when no session is active.
		/// </summary>
		public void DeleteAllRows()
		{
			EnsureChangeSet();
			string format = "DELETE FROM {0}";
			string sql = SalesforceUtils.Format(format, new string[] { connection.QuoteIdentifier(currentTable) });
			RunUpdate(sql, new ItemList<QueryParameter>());
		}

		/// <summary>
		/// The existence check and the drop run inside the shared lock, with one connection
		/// reference held across both; a missing table is skipped without error.
		/// </summary>
		public void DropTable(string tableName)
		{
			lock (syncRoot)
			{
				OpenConnection();
				try
				{
					if (TableExists(tableName))
					{
						RunUpdate("DROP TABLE " + connection.QuoteIdentifier(tableName), null);
					}
				}
				finally
				{
					ReleaseConnection();
				}
			}
		}

		private void EnsureChangeSet()
		{
			if (SalesforceUtils.IsNullOrEmpty(currentTable))
			{
				throw StringResources.CreateException("EnsureChangeSetException", "Can only modify cache while in a change set that is active", new object[0]);
			}
		}

		/// <summary>
		/// Does nothing inside an outer transaction or when the batch size is 0 or less. Otherwise
		/// it commits before the change that exceeds the batch. With a batch size of 3, the first
		/// three changes raise the count to 3, and the fourth commits those three, resets the count
		/// to 0 and then counts itself as 1.
		/// </summary>
		private void CheckBatch()
		{
			if (isInTransaction || changeOptions.GetBatchSize() <= 0)
			{
				return;
			}
			if (pendingOperations >= changeOptions.GetBatchSize())
			{
				connection.Commit();
				this.Log("Submitting Transaction: ", 2);
				connection.SetAutoCommit(false);
				pendingOperations = 0;
			}
			pendingOperations++;
		}

		/// <summary>
		/// The observer is called before the session check, so it is notified even when
		/// EnsureChangeSet then throws. The insert counts toward the batch before it runs.
		/// </summary>
		public void InsertRow(CacheRequest request)
		{

			if (observer != null)
			{
				observer.OnInsert(currentTable, request);

			}
			EnsureChangeSet();
			CheckBatch();

			// The parameters taken from the factory after it builds the insert command are run
			// with that command, and the insert SQL text is used for logging.
			DbCommand command = commandFactory.CreateInsertCommand(request);
			ItemList<QueryParameter> parameters = commandFactory.GetParameters();
			this.RunCommandUpdate(command, commandFactory.GetInsertSql(), parameters);
		}

		/// <summary>
		/// Same sequence as InsertRow, using the factory's update command and SQL.
		/// </summary>
		public void UpdateRow(CacheRequest request)
		{

			if (observer != null)
			{
				observer.OnUpdate(currentTable, request);

			}
			EnsureChangeSet();
			CheckBatch();

			DbCommand command = commandFactory.CreateUpdateCommand(request);
			ItemList<QueryParameter> parameters = commandFactory.GetParameters();
			this.RunCommandUpdate(command, commandFactory.GetUpdateSql(), parameters);
		}

		/// <summary>
		/// A null select command from the factory means the row is treated as absent, which makes
		/// SaveRow insert. The probe is logged at level 5 and does not count toward the batch, and
		/// its reader is always closed.
		/// </summary>
		private bool RowExists(CacheRequest request)
		{

			DbCommand command = commandFactory.CreateSelectCommand(request);
			if (command == null)
			{
				return false;
			}

			ItemList<QueryParameter> parameters = commandFactory.GetParameters();
			this.RunCommandQuery(command, commandFactory.GetSelectSql(), CommandBehavior.Default, parameters, 5);
			try
			{
				return connection.HasRows();
			}
			finally
			{
				connection.CloseReader();
			}
		}

		/// <summary>
		/// When the factory reports the merge as a query, the result is 1 if it returned rows and 0
		/// if not. Otherwise it is the affected-row count of the update.
		/// </summary>
		private int MergeRow(CacheRequest request)
		{

			if (observer != null)
			{
				observer.OnMerge(currentTable, request);

			}
			EnsureChangeSet();
			CheckBatch();

			DbCommand command = commandFactory.CreateMergeCommand(request);
			ItemList<QueryParameter> parameters = commandFactory.GetParameters();

			if (commandFactory.IsMergeQuery())
			{
				this.RunCommandQuery(command, commandFactory.GetMergeSql(), CommandBehavior.Default, parameters);
				bool hasRows = connection.HasRows();
				connection.CloseReader();

				int result = hasRows ? 1 : 0;
				return result;
			}
			else
			{
				int affected = RunCommandUpdate(command, commandFactory.GetMergeSql(), parameters);
				return affected;
			}
		}

		public virtual string GetStatementSql(Statement statement)
		{
			string sql = connection.GetSql(statement);
			return sql;
		}

		/// <summary>
		/// Translates the statement with its arguments through the connection and runs it as a
		/// parameterless update, under its own connection reference.
		/// </summary>
		public void RunRawStatement(string statement, string arguments)
		{
			OpenConnection();
			try
			{
				string sql = connection.TranslateStatement(statement, arguments);
				RunUpdate(sql, null);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// Upserts by probing first: existing rows are merged and new rows are inserted. Only the
		/// merge or insert counts toward the batch, and the merge result is discarded.
		/// </summary>
		public void SaveRow(CacheRequest request)
		{
			EnsureChangeSet();
			if (RowExists(request))
			{
				MergeRow(request);
			}
			else
			{
				InsertRow(request);
			}
		}

		/// <summary>
		/// Counts tables whose lower-cased name starts with "asys_table"; both asys_tables and
		/// asys_tablecolumns match, so two such tables give true. Any failure, such as an
		/// unopenable connection, returns false, and the finally block releases the reference even
		/// on the early return.
		/// </summary>
		public bool IsSchemaInitialized()
		{
			try
			{
				OpenConnection();
				string[] tableNames = connection.GetTableNames();
				int count = 0;
				for (int index = 0; index < tableNames.Length; index++)
				{
					string tableName = tableNames[index];
					if (tableName.ToLower().StartsWith("asys_table"))
					{
						count++;
					}
				}
				if (count >= 2)
				{
					return true;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				ReleaseConnection();
			}
			return false;
		}

		/// <summary>
		/// The outer connection reference keeps one physical connection open across all six
		/// creations. Each table is dropped and recreated, so any metadata already stored is lost.
		/// </summary>
		public void EnsureSystemTables()
		{
			OpenConnection();
			try
			{
				CreateTablesTable();
				CreateTableColumnsTable();
				CreateProceduresTable();
				CreateProcedureParametersTable();
				CreateConstraintsTable();
				CreateConstraintColumnsTable();
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// The columns array holds name and type pairs, so it must have even length. For example,
		/// {"Id", t, "Name", t} with key "Id" gives CREATE TABLE asys_x (Id t, Name t, PRIMARY KEY
		/// (Id)) in quoted form. Only a single key column is supported.
		/// </summary>
		private void CreateSystemTable(string tableName, string[] columns, string keyColumn)
		{
			OpenConnection();
			try
			{
				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();

				if (TableExists(tableName))
				{
					RunUpdate("DROP TABLE " + connection.QuoteIdentifier(tableName), parameters);
				}

				StringBuilder sql = new StringBuilder("CREATE TABLE ");
				sql.Append(connection.QuoteIdentifier(tableName)).Append(" (");
				for (int index = 0; index < columns.Length; index += 2)
				{
					if (index > 0)
					{
						sql.Append(", ");
					}
					sql.Append(connection.QuoteIdentifier(columns[index])).Append(" ").Append(columns[index + 1]);
				}
				sql.Append(", PRIMARY KEY (").Append(connection.QuoteIdentifier(keyColumn)).Append("))");

				this.Log("Running command: " + sql.ToString(), 2);
				RunUpdate(sql.ToString(), parameters);
				this.Log("Command completed successfully: " + sql.ToString(), 2);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// Keyed on ConstraintId, so only one column row can be stored for each constraint.
		/// </summary>
		private void CreateConstraintColumnsTable()
		{
			string textType = connection.GetTypeName("string", 200);
			CreateSystemTable("asys_constraintcolumns", new string[] {
				"Id", textType, "ConstraintId", textType, "ColumnId", textType
			}, "ConstraintId");
		}

		private void CreateConstraintsTable()
		{
			string textType = connection.GetTypeName("string", 200);
			string shortTextType = connection.GetTypeName("string", 40);
			CreateSystemTable("asys_constraints", new string[] {
				"Id", textType,
				"TableName", textType,
				"ConstraintName", textType,
				"ConstraintType", shortTextType
			}, "Id");
		}

		private void CreateProcedureParametersTable()
		{
			string textType = connection.GetTypeName("string", 200);
			string shortTextType = connection.GetTypeName("string", 10);
			string intType = connection.GetTypeName("int", 0);
			CreateSystemTable("asys_procedureparameters", new string[] {
				"Id", textType,
				"ProcedureName", textType,
				"ParameterName", textType,
				"Ordinal", intType,
				"Direction", shortTextType,
				"DataType", textType,
				"Scale", intType
			}, "Id");
		}

		private void CreateProceduresTable()
		{
			string textType = connection.GetTypeName("string", 200);
			CreateSystemTable("asys_procedures", new string[] {
				"Id", textType,
				"ProcedureName", textType,
				"ProcedureType", textType
			}, "Id");
		}

		private void CreateTableColumnsTable()
		{
			string textType = connection.GetTypeName("string", 200);
			string intType = connection.GetTypeName("int", 0);
			CreateSystemTable("asys_tablecolumns", new string[] {
				"Id", textType,
				"TableName", textType,
				"ColumnName", textType,
				"Ordinal", intType,
				"IsNullable", intType,
				"DataType", textType,
				"IsDbGenerated", intType,
				"IsOwnedByDB", intType,
				"Scale", intType
			}, "Id");
		}

		private void CreateTablesTable()
		{
			string textType = connection.GetTypeName("string", 200);
			CreateSystemTable("asys_tables", new string[] {
				"Id", textType,
				"TableName", textType,
				"TableType", textType,
				"CatalogName", textType,
				"SchemaName", textType
			}, "Id");
		}

		/// <summary>
		/// Stores the table row, then one row per column, then the primary key constraints, all
		/// under one outer connection reference.
		/// </summary>
		public void SaveTableDefinition(string tableName, bool isView, ItemList<ColumnMetadata> columns)
		{
			try
			{
				OpenConnection();
				SaveTable(tableName, isView ? "VIEW" : "TABLE");
				foreach (ColumnMetadata column in columns)
				{
					SaveColumn(tableName, column);
				}
				SavePrimaryKeys(tableName, columns);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		string GetParameterName(string name)
		{
			string prefix = connection.GetParameterPrefix();
			string parameterName = prefix + name;
			return parameterName;
		}

		/// <summary>
		/// For each primary-key column it writes two rows. The constraint name is "pk_" plus table
		/// plus "_" plus column, for example "pk_Account_Id". That name is used as the constraint's
		/// Id and name in asys_constraints and as both Id and ConstraintId in
		/// asys_constraintcolumns. The parameters carry no names and are added in placeholder
		/// order, and the VALUES lists rely on the column order that CreateSystemTable gave each
		/// table.
		/// </summary>
		private void SavePrimaryKeys(string tableName, ItemList<ColumnMetadata> columns)
		{
			OpenConnection();
			try
			{
				ItemList<ColumnMetadata> keys = new ItemList<ColumnMetadata>();
				foreach (ColumnMetadata column in columns)
				{
					if (ColumnFormatter.IsPrimaryKey(column))
					{
						keys.Add(column);
					}
				}
				if (keys.Size() > 0)
				{
					foreach (ColumnMetadata key in keys)
					{
						String columnName = ColumnFormatter.GetColumnName(key);
						string sql = "INSERT INTO asys_constraints VALUES (" +
						GetParameterName("p1") + "," + GetParameterName("p2") + "," + GetParameterName("p3") + ",'PRIMARY KEY')";
						String constraintName = "pk_" + tableName + "_" + columnName;
						ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();
						parameters.Add(new QueryParameter(DatabaseConnection.StringType, constraintName));
						parameters.Add(new QueryParameter(DatabaseConnection.StringType, tableName));
						parameters.Add(new QueryParameter(DatabaseConnection.StringType, constraintName));
						RunUpdate(sql, parameters);
						// The list is cleared so the second insert gets exactly its own three
						// values.
						parameters.Clear();
						sql = "INSERT INTO asys_constraintcolumns VALUES (" +
						GetParameterName("p1") + "," + GetParameterName("p2") + "," + GetParameterName("p3") + ")";
						parameters.Add(new QueryParameter(DatabaseConnection.StringType, constraintName));
						parameters.Add(new QueryParameter(DatabaseConnection.StringType, constraintName));
						parameters.Add(new QueryParameter(DatabaseConnection.StringType, ColumnFormatter.GetId(key)));
						RunUpdate(sql, parameters);
					}
				}
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// Inserts one asys_tablecolumns row in the table's column order. The type name is matched
		/// case-insensitively: "bool" is stored as "boolean", "decimal" as "double", and any other
		/// name is kept as returned.
		/// </summary>
		private void SaveColumn(string tableName, ColumnMetadata column)
		{
			OpenConnection();
			try
			{
				string sql = "INSERT INTO asys_tablecolumns VALUES (" +
							GetParameterName("p1") + "," + GetParameterName("p2") + "," + GetParameterName("p3") + "," +
							GetParameterName("p4") + "," + GetParameterName("p5") + "," + GetParameterName("p6") + "," +
							GetParameterName("p7") + "," + GetParameterName("p8") + "," + GetParameterName("p9") + ")";

				string dataType = ColumnFormatter.GetDataType(column);
				string lowerType = dataType.ToLower();
				if (lowerType.Equals("bool"))
				{
					dataType = "boolean";
				}
				if (lowerType.Equals("decimal"))
				{
					dataType = "double";
				}

				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, ColumnFormatter.GetId(column)));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, tableName));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, ColumnFormatter.GetColumnName(column)));
				parameters.Add(new QueryParameter(DatabaseConnection.IntType, ColumnFormatter.GetOrdinal(column)));
				parameters.Add(new QueryParameter(DatabaseConnection.IntType, ColumnFormatter.GetIsNullable(column)));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, dataType));
				parameters.Add(new QueryParameter(DatabaseConnection.IntType, ColumnFormatter.GetIsDbGenerated(column)));
				parameters.Add(new QueryParameter(DatabaseConnection.IntType, ColumnFormatter.GetIsOwnedByDb(column)));
				parameters.Add(new QueryParameter(DatabaseConnection.IntType, ColumnFormatter.GetScale(column)));
				RunUpdate(sql, parameters);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// The table name fills both Id and TableName, and the catalog and schema columns get fixed
		/// literal values.
		/// </summary>
		private void SaveTable(string tableName, string tableType)
		{
			OpenConnection();
			try
			{
				String sql = "INSERT INTO asys_tables VALUES (" +
				GetParameterName("p1") + "," + GetParameterName("p2") + "," + GetParameterName("p3") + "," +
				GetParameterName("p4") + "," + GetParameterName("p5") + ")";

				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, tableName));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, tableName));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, tableType));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, "MelmeTro"));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, "Salesforce"));
				RunUpdate(sql, parameters);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// Stores the procedure row and then one parameter row per column, under one outer
		/// connection reference.
		/// </summary>
		public void SaveProcedure(string procedureName, ItemList<ColumnMetadata> parameterColumns)
		{
			OpenConnection();
			try
			{
				SaveProcedureEntry(procedureName, "PROCEDURE");
				foreach (ColumnMetadata parameterColumn in parameterColumns)
				{
					SaveProcedureParameter(procedureName, parameterColumn);
				}
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// Every value comes from the metadata entry by key in asys_procedureparameters column
		/// order; the procedure name argument plays no part in the insert.
		/// </summary>
		private void SaveProcedureParameter(string procedureName, ColumnMetadata parameterColumn)
		{
			OpenConnection();
			try
			{
				string sql = "INSERT INTO asys_procedureparameters VALUES (" +
				GetParameterName("p1") + "," + GetParameterName("p2") + "," + GetParameterName("p3") + "," +
				GetParameterName("p4") + "," + GetParameterName("p5") + "," + GetParameterName("p6") + "," +
				GetParameterName("p7") + ")";

				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, parameterColumn.GetValue(ColumnFormatter.IdKey)));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, parameterColumn.GetValue(ColumnFormatter.ProcedureNameKey)));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, parameterColumn.GetValue(ColumnFormatter.ParameterNameKey)));
				parameters.Add(new QueryParameter(DatabaseConnection.IntType, parameterColumn.GetValue(ColumnFormatter.OrdinalKey)));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, parameterColumn.GetValue(ColumnFormatter.DirectionKey)));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, parameterColumn.GetValue(ColumnFormatter.DataTypeKey)));
				parameters.Add(new QueryParameter(DatabaseConnection.IntType, parameterColumn.GetValue(ColumnFormatter.ScaleKey)));
				RunUpdate(sql, parameters);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// The procedure name fills both Id and ProcedureName.
		/// </summary>
		private void SaveProcedureEntry(string procedureName, string procedureType)
		{
			OpenConnection();
			try
			{
				string sql = "INSERT INTO asys_procedures VALUES (" +
				GetParameterName("p1") + "," + GetParameterName("p2") + "," + GetParameterName("p3") + ")";

				ItemList<QueryParameter> parameters = new ItemList<QueryParameter>();
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, procedureName));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, procedureName));
				parameters.Add(new QueryParameter(DatabaseConnection.StringType, procedureType));
				RunUpdate(sql, parameters);
			}
			finally
			{
				ReleaseConnection();
			}
		}

		/// <summary>
		/// Passes the message and level unchanged to Logger when one is set.
		/// </summary>
		private void Log(String message, int level)
		{
			if (Logger != null)
			{
				Logger.Log(message, level);
			}
		}
	}
}
