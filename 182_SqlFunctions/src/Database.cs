namespace SqlFunctions
{
	using System;
	using System.Data;
	using System.Data.Common;

	/// <summary>
	/// A database session that connects through a database provider and
	/// executes SQL commands.
	/// </summary>
	internal class Database
	{
		private System.Data.Common.DbConnection connection;
		private System.Data.Common.DbDataReader reader;
		private int recordsAffected;
		private System.Data.Common.DbCommand command;
		private QueryOptions options;
		private DatabaseProvider provider;
		private string connectionString;

		private string providerName;
		private ItemList<QueryParameter> parameters=new ItemList<QueryParameter>();
		private bool externalCommand=false;
		private System.Data.CommandBehavior behavior;
		private System.Data.Common.DbTransaction transaction=null;

		/// <summary>
		/// Creates a database session.
		/// </summary>
		/// <param name="dbType">Provider name of the database.</param>
		/// <param name="connectString">Database connect string.</param>
		/// <param name="parent">Options used by this database session.</param>
		public Database(string dbType, string connectString, QueryOptions parent) : this(dbType, connectString, ProviderKind.Generic, parent)
		{
		}

		public Database(string dbType, string connectString, ProviderKind directType, QueryOptions parent)
		{
			// A null connect string is rejected up front, but an empty one is kept and passed to
			// the provider when the connection opens.
			if (connectString == null)
				throw new System.InvalidOperationException(CacheErrors.Format("Connection string cannot be null."));

			connectionString = connectString;
			providerName = dbType;
			// The provider name is saved before this default is applied, so the session still
			// records the original null or empty value.
			if((dbType==null) || (dbType.Length == 0)){
				dbType="Community.CsharpSqlite.SQLiteClient.SqliteConnection";
			}
			// Get information about this database type
			provider = DatabaseProvider.ForProviderName(dbType);
			// When no provider matches the name, the one for the given kind is used, and it
			// receives the name itself as its connection string.
			if (provider == null)
			{
				provider = DatabaseProvider.ForKind(directType);
				provider.SetConnectionString(dbType);
			}
			options = parent;
		}

		/// <summary>
		/// Gets the connection string for the database.
		/// </summary>
		/// <returns>Connection string.</returns>
		public string GetConnectionString()
		{
			string connStr = connectionString;
			return connStr;
		}

		/// <summary>
		/// Determines if the database connection is closed.
		/// </summary>
		/// <returns><code>true</code> if the connection is closed or no connection
		/// has been made.</returns>
		public bool IsClosed()
		{
			bool flag;
			if (connection == null)
				flag = true;
			else
				flag = connection.State == ConnectionState.Closed;
			return flag;
		}

		/// <summary>
		/// Opens a connection to the database.
		/// </summary>
		public void Open()
		{
			// If already connected, return
			if (!this.IsClosed()) return;

			// Connect to database
			connection = provider.OpenConnection(connectionString);
			// Open is called only when the provider hands back a closed connection, so a provider
			// can return one that is already open.
			if (connection.State == ConnectionState.Closed)
				connection.Open();

			this.OptimizeSqlite();
		}

		/// <summary>
		/// Sets max speed for sqlite database file writes.
		/// </summary>
		private void OptimizeSqlite()
		{
			if (provider != null && provider is SqliteCsharpProvider)
			{
				try
				{
					// Turn off journaling, synchronous writes and change counting for speed.
					this.ExecuteSql("PRAGMA journal_mode = OFF;");
					this.ExecuteSql("PRAGMA synchronous = OFF;");
					this.ExecuteSql("PRAGMA auto_vacuum = 1;");
					this.ExecuteSql("PRAGMA count_changes = 0;");
				}
				catch (Exception){}
			}
		}

		/// <summary>
		/// Executes a simple Non-query SQL statement, such as
		/// creating/dropping a table, updating data, or schema statements.
		/// </summary>
		/// <param name="statement">SQL statement to execute.</param>
		private void ExecuteSql(string statement)
		{
			// Use false for needResults because it does not return results.
			Prepare(statement, false);

			ExecuteNonQuery();
		}

		/// <summary>
		/// Starts a new transaction unless auto-commit is requested.
		/// </summary>
		public void SetAutoCommit(bool startNew)
		{
			// Passing false starts a transaction. Passing true leaves the session without one, so
			// each statement commits by itself.
			if(!startNew){
				this.BeginTransaction();
			}
		}

		public void CommitTransaction()
		{
			// The reader is closed before commit, because an open result set on the connection can
			// block the commit.
			this.CloseReader();
			if(transaction!=null){
				transaction.Commit();
				transaction.Dispose();
				transaction = null;
			}
		}

		public void RollbackTransaction()
		{
			this.CloseReader();
			if(transaction!=null){
				transaction.Rollback();
				transaction.Dispose();
				transaction = null;
			}
		}

		/// <summary>
		/// Starts a transaction.
		/// </summary>
		private void BeginTransaction()
		{
			this.EnsureConnection();
			transaction = connection.BeginTransaction();
		}

		public void SetBehavior(System.Data.CommandBehavior commandBehavior)
		{
			behavior=commandBehavior;
		}

		/// <summary>
		/// Releases resources held by this session.
		/// </summary>
		public void Release()
		{
			this.CloseReader();

            try
            {
			    // Each resource is released in its own try block, so a failure disposing one still
			    // lets the others be released.
			    if ((command != null)){
				    command.Dispose();
				    command = null;
			    }
			}
			catch (Exception e)
			{
			}
			try
			{
				if (connection != null){
					connection.Close();
					connection.Dispose();
					connection = null;
				}
			}
			catch (Exception e)
			{
			}
			try
			{
				// The transaction is disposed after the connection is closed, so any work not yet
				// committed is left to the connection close.
				if(transaction != null){
					transaction.Dispose();
					transaction = null;
				}
			}
			catch (Exception e)
			{
			}
		}

		/// <summary>
		/// Starts an execute query.
		/// </summary>
		private void ResetCommand()
		{
			// This throws when no connection has been opened, so Prepare, PrepareStoredProcedure
			// and SetCommand all need a prior Open.
			this.EnsureConnection();

			// Close the result set
			this.CloseReader();
			// Parameters queued before a Prepare are dropped here. Add parameters only after
			// preparing the statement.
			parameters.Clear();

			// Turn off update count flag
			recordsAffected = -1;

			// Set the command behavior
			behavior = CommandBehavior.Default;

			// Dispose of any previous command object
			if ((command != null) && (!externalCommand)) try { command.Dispose(); } catch (Exception e) { }
		}

		/// <summary>
		/// Prepares a query with or without results.
		/// </summary>
		/// <param name="sql">Query to prepare.</param>
		/// <param name="needResults">true if the query will return result set.</param>
		public void Prepare(string sql, bool needResults)
		{
			this.ResetCommand();

			// Prepare the new statement
			command = this.CreateCommand(sql,needResults);
			// The flag marks this command as owned by the session, so the next reset will dispose
			// it.
			externalCommand = false;
		}

		public void PrepareStoredProcedure(string sql)
		{
			this.ResetCommand();
			// Prepare the new statement
			command = this.CreateCommand(sql,false);
			command.CommandType = CommandType.StoredProcedure;
			externalCommand = false;
		}

		public void SetCommand(System.Data.Common.DbCommand dbCommand)
		{
			this.ResetCommand();
			command=dbCommand;
			// The command's parameters are cleared on execute, so any parameters the caller set on
			// it are replaced by the queued ones.
			externalCommand = true;
		}

		/// <summary>
		/// Creates a command for the given SQL with the configured timeout.
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="needResults"></param>
		/// <returns></returns>
		public System.Data.Common.DbCommand CreateCommand(string sql,bool needResults)
		{
			System.Data.Common.DbCommand cmd=null;
			cmd = connection.CreateCommand();
			// The command's timeout comes from the options passed to the constructor, which must
			// not be null.
			cmd.CommandTimeout = options.GetCommandTimeout();
			cmd.CommandText = sql;
			System.Data.Common.DbCommand retVal = cmd;
			return retVal;
		}

		/// <summary>
		/// Releases the current result set.
		/// </summary>
		public void CloseReader()
		{
			try
			{
				if (reader != null) reader.Close();
			}
			catch (Exception ignored) { }
			finally { reader = null; }
		}

		/// <summary>
		/// Executes the prepared statement without a result set and
		/// stores the number of affected rows, which can be accessed
		/// with GetRecordsAffected.
		/// </summary>
		public void ExecuteNonQuery()
		{
			this.Execute(false);
		}

		/// <summary>
		/// Executes the prepared statement and opens a result set.
		/// </summary>
		public void ExecuteReader()
		{
			this.Execute(true);
		}

		/// <summary>
		/// Adds one more parameter to the current prepared statement.
		/// </summary>
		/// <param name="type">Type of the parameter.</param>
		/// <param name="value">Value of the parameter.</param>
		public void AddParameter(DbType type,object value)
		{
			parameters.Add(new QueryParameter(type, value));
		}

		public void AddQueuedParameter(QueryParameter parameter)
		{
			parameters.Add(parameter);
		}

		/// <summary>
		/// Gets an IDataReader from the current query.
		/// </summary>
		/// <returns>An IDataReader of the results of the query.</returns>
		public System.Data.IDataReader GetDataReader()
		{
			// Insure we have a result set
			EnsureReader();

			// Return the results
			System.Data.IDataReader retVal = reader;
			return retVal;
		}

		/// <summary>
		/// Executes the prepared statement with the queued parameters.
		/// </summary>
		/// <param name="needResults">Whether the query should be a query that
		/// returns a result set.</param>
		private void Execute(bool needResults)
		{
			if (command == null)
				throw new System.InvalidOperationException(CacheErrors.Format("No prepared statement to execute."));

			// Names are built from the provider prefix. A named parameter keeps its name, and an
			// unnamed one gets "p" and a counter, for example @p1, @p2, where unnamed parameters
			// alone advance the counter.
			string s=this.GetParameterPrefix();
			command.Parameters.Clear();
			if(transaction!=null){
				// The current transaction is attached to every command, including commands passed
				// in from outside.
				command.Transaction=transaction;
			}
			// Close the previous result set
			CloseReader();

			// Reset the update flag to indicate a non-update
			recordsAffected = -1;
			int ix=1;
			for (int i=0;i<parameters.ItemCount();i++)
			{
				QueryParameter p=parameters.GetItem(i);
				// The provider can change the declared type, and the value is converted to the
				// mapped type, not the declared one.
				DbType type = provider.MapDbType(p.GetDbType());
				object o= provider.ConvertValue(p.GetValue(), type);
				System.Data.Common.DbParameter prm=command.CreateParameter();
				if(p.HasName()){
					prm.ParameterName=s+p.GetName();
				}else{
					prm.ParameterName=s+"p"+ix++;
				}
				prm.DbType=type;
				// A null value is sent as DBNull, because ADO.NET does not accept a null parameter
				// value.
				prm.Value=(o==null) ? (object)DBNull.Value : o;
				command.Parameters.Add(prm);
			}

			try
			{
				if (needResults)
				{
					reader = command.ExecuteReader(behavior);
				}
				else
				{
					// Execute update count immediately
					recordsAffected = command.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				// The error is wrapped in a plain Exception with a readable message, so callers
				// cannot catch the provider's own exception type.
				throw new System.Exception(this.GetErrorMessage(ex));
			}
			// Queued parameters are cleared only after success. When execution fails they stay
			// queued until the next Prepare.
			parameters.Clear();
		}

		private string GetErrorMessage(System.Exception ex)
		{
			string e;
			// A fixed message is used only when the exception carries no text of its own.
			if(string.IsNullOrEmpty(ex.Message) && ex is DatabaseLockedException){
				e="The database file is locked.";
			}
			else if(string.IsNullOrEmpty(ex.Message) && ex is ExecutionException){
				e="Internal execution error occurred. Please check your log file.";
			}
			else{
				e=CoreHelpers.GetExceptionMessage(ex);
			}
			return e;
		}
		/// <summary>
		/// Gets the number of columns in the current result set.
		/// </summary>
		/// <returns>Column count.</returns>
		public int GetFieldCount()
		{
			EnsureReader();
			int retVal = reader.FieldCount;
			return retVal;
		}
		internal DatabaseProvider GetProvider()
		{
			DatabaseProvider result = provider;
			return result;
		}

		/// <summary>
		/// Advances to the next row of data in the current result set.
		/// </summary>
		/// <returns>true if successful.</returns>
		/// <exception cref="System.InvalidOperationException" />
		public bool ReadNext()
		{
			// Insure we have a result set
			EnsureReader();

			bool retVal = reader.Read();
			return retVal;
		}

		/// <summary>
		/// Gets the name of the specified column.
		/// </summary>
		/// <param name="columnNo">Column to inspect.</param>
		/// <returns>Name of the column.</returns>
		public string GetFieldName(int columnNo)
		{
			// Insure we have a result set
			EnsureReader();

			string e = reader.GetName(columnNo);
			return e;
		}

		/// <summary>
		/// Gets the number of rows affected by a non-query (update) statement.
		/// </summary>
		/// <returns>If non-negative, the number of rows affected by the last update.
		/// -1 indicates the command was successful but not performing an update.</returns>

		public int GetRecordsAffected()
		{
			return recordsAffected;
		}

		public Object GetFieldValue(int e)
		{
			// Insure we have a result set
			EnsureReader();

			object result = reader.GetValue(e);
			return result;
		}

		public string QuoteIdentifier(string name)
		{
			string res=provider.Dialect().QuoteIdentifier(name);
			return res;
		}

		public string GetTypeName(QueryDefinition query)
		{
			string res=provider.RenderQuery(query);
			return res;
		}

		public string GetSqlTypeWithLength(string typeName,int length)
		{
			// The scale is fixed at 6 and applies only when the type maps to decimal.
			string res=this.MapTypeName(typeName,length,6);
			return res;
		}
		/// <summary>
		/// Gets the SQL type declaration for a column.
		/// </summary>
		/// <param name="column">Column to declare.</param>
		/// <returns>SQL type declaration of the column.</returns>
		public string GetColumnDeclaration(ColumnInfo column)
		{
			DbType convType = DataTypeHelper.ToDbType(DataTypeHelper.ParseType(column.GetDataType()));
			string columnStr;

			switch (convType)
			{
				case DbType.Decimal:
				case DbType.Double:
				case DbType.Int16:
				case DbType.Int32:
				case DbType.Int64:
				case DbType.UInt16:
				case DbType.UInt32:
				case DbType.UInt64:
					int iw, ip;
					// Precision and scale must parse as integers. A null or non-numeric value
					// throws here.
					iw = int.Parse(column.GetPrecision());
					ip = int.Parse(column.GetScale());
					columnStr = this.MapTypeName(column.GetDataType(), iw, ip);
					break;
				default:
					int len = int.Parse(column.GetColumnSize());
					// For non-numeric types the scale argument is ignored and the column size sets
					// the length.
					columnStr = this.MapTypeName(column.GetDataType(), len, 255 /*Length*/);
					break;
			}
			return columnStr;
		}

		public string MapTypeName(string typeName,int length,int scale)
		{
			Type convType;
			string retVal;

			// A missing type name falls back to a string column of the given length.
			if((typeName == null) || (typeName.Length == 0))
				typeName = "string";

			convType = DataTypeHelper.ParseType(typeName);
			if (convType == typeof(byte))
				retVal = provider.TinyIntType();
			else if (convType == typeof(bool))
				retVal = provider.BitType();
			else if (convType == typeof(Int32))
				retVal = provider.IntType();
			else if (convType == typeof(Int64))
				retVal = provider.BigIntType();
			else if (convType == typeof(Double))
				retVal = provider.FloatType();
			else if (convType == typeof(DateTime))
				retVal = provider.DateTimeType();
			else if (convType == typeof(decimal))
				retVal = provider.DecimalType(length,scale);
			else if (convType == typeof(TimeSpan))
				retVal = provider.TimeType();
			else
				retVal = provider.StringType(length);


			return retVal;
		}

		public string[] GetTableNames()
		{
			string[] r = DatabaseHelper.GetTableNames(connection);
			return r;
		}

		public string GetParameterPrefix()
		{
			string str = provider.ParameterPrefix();
			return str;
		}

		/// <summary>
		/// Gets the provider's SQL for the two given names.
		/// </summary>
		/// <param name="oldName">First name.</param>
		/// <param name="newName">Second name.</param>
		/// <returns>SQL string.</returns>
		public string GetColumnDefinition(string oldName,string newName)
		{
			// The two names are passed through as the provider's rename-table arguments.
			return provider.RenameTableSql(oldName,newName);
		}

		/// <summary>
		/// Determines whether the provider supports renaming tables.
		/// </summary>
		/// <returns>true if supported,false otherwise</returns>
		public bool SupportsSavepoints()
		{
			return provider.SupportsRenameTable();
		}

		/// <summary>
		/// Determines whether the provider supports precision.
		/// </summary>
		/// <returns>true if supported,false otherwise</returns>
		public bool SupportsMultipleResults()
		{
			return provider.SupportsPrecision();
		}

		/// <summary>
		/// Ensures that a connection exists.
		/// </summary>
		private void EnsureConnection()
		{
			if (connection == null)
				throw new System.InvalidOperationException(CacheErrors.Format("Commands could not be executed because the Java DB is not open."));
		}

		/// <summary>
		/// Ensures that a result set exists.
		/// </summary>
		private void EnsureReader()
		{
			if (reader == null)
				throw new System.InvalidOperationException(CacheErrors.Format("No result set is currently available."));
		}

		/// <summary>
		/// These are public and not readonly, so assigning one changes the type used by every
		/// caller, including ExecuteWithParameters.
		/// </summary>
		static public System.Data.DbType StringDbType = System.Data.DbType.String;
		static public System.Data.DbType Int32DbType = System.Data.DbType.Int32;
		static public System.Data.DbType DoubleDbType = System.Data.DbType.Double;
		static public System.Data.DbType Int64DbType = System.Data.DbType.Int64;
		static public System.Data.DbType DateTimeDbType = System.Data.DbType.DateTime;
		static public System.Data.DbType DecimalDbType = System.Data.DbType.Decimal;
		static public System.Data.DbType TimeDbType= System.Data.DbType.Time;

		public DataTable GetSchema(string tableName,string[] filters)
		{
			return connection.GetSchema(tableName,filters);
			
		}
	}
}
