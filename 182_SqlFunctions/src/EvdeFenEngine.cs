/*
 * Builds parameterized INSERT, UPDATE, DELETE and SELECT statements for cached rows from a
 * request's column schema, and copies rows from a source table into a cache table in time windows.
 * CacheCommandBuilder creates each command once, from the first request passed to its getter. On
 * every later call it rebinds that call's request values into one shared parameter list, reading
 * column facts through ColumnSchema's 1-based accessors. TableReplicator reads its replication
 * settings once, in the constructor. Replicate then picks a start point: the cache table's newest
 * time value, a configured start date, or a minimum taken from the source. It may count deleted
 * rows, and then issues CACHE queries window by window until the windows reach the present.
 */
using System;

namespace SqlFunctions
{
    internal abstract class CacheItem
    {
    }

    internal sealed class CacheItemRegistry
    {
        private static ItemList<CacheItem> items = new ItemList<CacheItem>();

        /// <summary>
        /// Checks items.Jn() before calling JY(0), so callers get null instead of an item when that
        /// check fails.
        /// </summary>
        public static CacheItem GetFirstItem()
        {
            if ( items.Jn() > 0 )
            {
                return items.JY( 0 );
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Holds one lazily built command per statement kind for the cache's active table. Each
    /// command's SQL and column list come from the first request passed to its getter and are
    /// reused afterwards, so later requests must have the same column layout and order.
    /// </summary>
    internal sealed class CacheCommandBuilder
    {
        private string insertSql = null;
        private string updateSql = null;
        private string deleteSql = null;
        private string selectSql = null;

        private System.Data.Common.DbCommand insertCommand = null;
        private System.Data.Common.DbCommand updateCommand = null;
        private System.Data.Common.DbCommand deleteCommand = null;
        private System.Data.Common.DbCommand selectCommand = null;

        /// <summary>
        /// 1-based schema column indexes, kept in the order of each statement's placeholders.
        /// BindParameters walks one of these lists to produce values in that same order.
        /// </summary>
        private ItemList<int>                  insertColumns = null;
        private ItemList<int>                  updateColumns = null;
        private ItemList<int>                  deleteColumns = null;
        private ItemList<int>                  selectColumns = null;
        /// <summary>
        /// A single list shared by all four getters. Each Get*Command call clears and refills it,
        /// so GetParameterValues must be read before the next getter call.
        /// </summary>
        private ItemList<QueryParameter>       parameterValues = null;

        private DbCache                  cache = null;
        private Database                 database = null;
        /// <summary>
        /// A one-element array, so BuildUpdateSql can report through a parameter that the update
        /// had nothing to SET and was written as a SELECT instead. It starts false and is read back
        /// by NeedsSelectRefresh.
        /// </summary>
        private bool[]                   selectRefresh = null;

        public CacheCommandBuilder(DbCache cache)
        {
            this.cache = cache;
            // This database handle supplies the provider check, identifier quoting, parameter
            // prefix and command creation used by every builder method below.
            database = cache.GetConnection();
            parameterValues = new ItemList<QueryParameter>();
            selectRefresh = new bool[1];
        }

        /// <summary>
        /// After disposal each command is set to null, so the next getter call rebuilds both the
        /// SQL text and the command from the request it is given at that time.
        /// </summary>
        public void DisposeCommands()
        {
            if ( insertCommand != null )
                insertCommand.Dispose();
            if ( updateCommand != null )
                updateCommand.Dispose();
            if ( deleteCommand != null )
                deleteCommand.Dispose();
            if ( selectCommand != null )
                selectCommand.Dispose();

            insertCommand = null;
            updateCommand = null;
            deleteCommand = null;
            selectCommand = null;
        }

        /// <summary>
        /// Stays false until GetUpdateCommand has built the update at least once. After that it
        /// reflects whether that build fell back to a SELECT.
        /// </summary>
        public bool NeedsSelectRefresh()
        {
            return selectRefresh[0];
        }

        /// <summary>
        /// Turns the listed columns of the request into QueryParameter entries, type plus value, in
        /// list order. That order matches the placeholder order in the built SQL. Nothing is added
        /// to the command's own Parameters collection here.
        /// </summary>
        private void BindParameters ( CacheRequest request, ItemList<int> columns )
        {
            parameterValues.Clear();

            for ( int i = 0; i < columns.Jn(); i++ )
            {
                int column = columns.JY( i );

                System.Data.DbType type = ColumnSchema.GetDbType( request, column );
                object value = ColumnSchema.GetValue( request, column );
                int size;

                // Length is checked only for non-null string values, and only when the provider's
                // SupportsTypedDefaults() is true. For example, with ColumnSize 10 an 11-character
                // value throws, while a 10-character value passes.
                if ( type == System.Data.DbType.String && value != null && database.GetProvider().SupportsTypedDefaults() )
                {
                    size = ColumnSchema.GetColumnSize( request, column );
                    if ( value.ToString().Length > size  )
                        throw new System.Exception( "The size of data for the column '" + ColumnSchema.GetColumnName( request, column ) + "' with size '" + value.ToString().Length + "' is too large for this column and should be truncated.'" );
                }

                // Null values and non-string types are added without any size check.
                parameterValues.Add( new QueryParameter( type, value ) );
            }
        }

        /// <summary>
        /// These getters return null until the matching Get*Command call has built the statement.
        /// </summary>
        public string GetInsertSql()
        {
            return this.insertSql;
        }
        public string GetUpdateSql()
        {
            return updateSql;
        }
        public string GetDeleteSql()
        {
            return this.deleteSql;
        }
        public string GetSelectSql()
        {
            return this.selectSql;
        }

        /// <summary>
        /// On the first call this builds the INSERT text and column list from this request and
        /// creates the command. Every call then clears the command's parameters and refills
        /// parameterValues from the given request.
        /// </summary>
        public System.Data.Common.DbCommand GetInsertCommand ( CacheRequest request )
        {
            if ( insertCommand == null ) 
            {
                insertColumns = new ItemList<int>();
                this.insertSql = this.BuildInsertSql( request, insertColumns );
                insertCommand = database.CreateCommand( this.insertSql, true );
            }

            // Cleared on every call so parameters left on the reused command do not carry over.
            // The current request's values go into parameterValues instead.
            insertCommand.Parameters.Clear();
            
            this.BindParameters( request, insertColumns );

            return insertCommand;
        }
        public System.Data.Common.DbCommand GetUpdateCommand ( CacheRequest request )
        {
            if ( updateCommand == null ) 
            {
                updateColumns = new ItemList<int>();
                // Passes selectRefresh so the builder can flag an UPDATE that became a SELECT.
                updateSql = this.BuildUpdateSql( request, updateColumns, selectRefresh );
                updateCommand = database.CreateCommand( updateSql, true );
            }

            updateCommand.Parameters.Clear();
            
            this.BindParameters( request, updateColumns );

            return updateCommand;
        }
        public System.Data.Common.DbCommand GetDeleteCommand ( CacheRequest request )
        {
            if ( deleteCommand == null )
            {
                deleteColumns = new ItemList<int>();
                this.deleteSql = this.BuildDeleteSql( request, deleteColumns );
                deleteCommand = database.CreateCommand( this.deleteSql, true );
            }

            deleteCommand.Parameters.Clear();

            this.BindParameters( request, deleteColumns );

            return deleteCommand;
        }
        /// <summary>
        /// Returns null when the request has no key columns. Nothing is cached in that case, so the
        /// SQL is rebuilt and found null again on each call, and parameterValues keeps whatever the
        /// previous getter left in it.
        /// </summary>
        public System.Data.Common.DbCommand GetSelectCommand ( CacheRequest request )
        {
            if ( selectCommand == null )
            {
                selectColumns = new ItemList<int>();
                this.selectSql = this.BuildSelectSql( request, selectColumns );

                if ( this.selectSql != null )
                {
                    selectCommand = database.CreateCommand( this.selectSql, true );
                }
            }

            if ( selectCommand != null )
            {
                selectCommand.Parameters.Clear();
                
                this.BindParameters( request, selectColumns );
            }
            
            return selectCommand;
        }

        public ItemList<QueryParameter> GetParameterValues()
        {
            return parameterValues;
        }

        private string BuildSelectSql ( CacheRequest request, ItemList<int> columns )
        {
            int count = ColumnSchema.GetColumnCount( request );

            for ( int i = 1; i <= count; i++ )
                if ( ColumnSchema.IsKeyColumn( cache, request, i ) == true )
                    columns.Add( i );

            // A null return tells GetSelectCommand there is no key to select by.
            if ( columns.Jn() <= 0 )
                return null;
            else
            {
                TextBuilder builder = new TextBuilder();

                string prefix = database.GetParameterPrefix();

                builder.JY( "SELECT * FROM " ).JY( database.QuoteIdentifier( cache.GetActiveName() ) ).JY( " WHERE " );

                int parameterIndex = 1;

                for ( int i = 0; i < columns.Jn(); i++  )
                {
                    if ( i > 0 )
                        builder.JY( " AND " );
                    
                    int column       = columns.JY( i );
                    string columnName = ColumnSchema.GetColumnName( request, column );

                    builder.JY( database.QuoteIdentifier( columnName ) ).JY( "=" ).JY( prefix + "p" + parameterIndex++ );
                }

                return builder.ToString();
            }
        }
        /// <summary>
        /// Puts every non-key, non-expression column into SET and every non-expression key into
        /// WHERE, numbering placeholders continuously across both parts. Columns receives the SET
        /// columns first and then the keys, matching that numbering. For example, id (key), name,
        /// age gives SET name = p1, age = p2 WHERE id = p3 with columns [2, 3, 1].
        /// </summary>
        private string BuildUpdateSql ( CacheRequest request, ItemList<int> columns, bool[] refresh )
        {
            TextBuilder builder = new TextBuilder();

            // Reset at each build so a previous fallback does not leave the flag raised.
            refresh[0] = false;

            string prefix = database.GetParameterPrefix();

            int parameterIndex = 1;

            builder.JY( "UPDATE " ).JY( database.QuoteIdentifier( cache.GetActiveName() ) ).JY( " SET " );

            bool first = true;

	        ItemList<int> keyColumns = new ItemList<int>();

            int count = ColumnSchema.GetColumnCount( request );

            for ( int i = 1; i <= count; i++ )
		    {
			    // Expression columns are skipped before the key test, so an expression key column
			    // never reaches the WHERE clause.
			    if ( ColumnSchema.IsExpressionColumn( request, i ) )
				    continue;

			    if ( ColumnSchema.IsKeyColumn( cache, request, i ) )
				    keyColumns.Add( i );
			    else
			    {
				    if ( first == false )
					    builder.JY( ", " );

                    builder.JY( database.QuoteIdentifier( ColumnSchema.GetColumnName( request, i ) ) ).JY( " = " + prefix + "p" + parameterIndex++ );
                    columns.Add( i );

				    first = false;
			    }
		    }

            // This runs after the SET loop, so an update without a usable key throws before any
            // SQL text is returned.
            if ( keyColumns.Jn() <= 0 )
                throw CacheErrors.l( "QueryException", "Primary keys are required to update cached rows.", new object[] { } );

            // If first is still true, no SET column was written. In that case refresh[0] is raised
            // for NeedsSelectRefresh, the builder goes through Jc(0), and SELECT * FROM the table
            // is written; the key WHERE below is appended to it.
            if ( first )
            {
                refresh[0] = true;

                builder.Jc( 0 );
                builder.JY( "SELECT * FROM " );
                builder.JY( database.QuoteIdentifier( cache.GetActiveName() ) );
            }

            // Reset so the first key condition gets no leading AND.
            first = true;
            builder.JY( " WHERE " );

            for ( int i = 0; i < keyColumns.Jn(); i++ )
            {
                if ( first == false )
                    builder.JY( " AND " );

                int column       = keyColumns.JY( i );

                builder.JY( database.QuoteIdentifier( ColumnSchema.GetColumnName( request, column ) ) ).JY( " = " + prefix + "p" + parameterIndex++ );
                columns.Add( column );

                first = false;
            }

            return builder.ToString();
	    }
        /// <summary>
        /// Lists the non-expression columns twice, names in the first loop and placeholders in the
        /// second. Both loops skip exactly the same columns, so each name lines up with its value.
        /// </summary>
        private string BuildInsertSql ( CacheRequest request, ItemList<int> columns )
        {
            int count = ColumnSchema.GetColumnCount( request );

		    TextBuilder builder = new TextBuilder();
		    string prefix = database.GetParameterPrefix();

		    builder.JY( "INSERT INTO " ).JY(database.QuoteIdentifier(cache.GetActiveName())).JY(" (");

		    bool first = true;

		    for ( int i = 1; i <= count; i++ )
		    {
			    if ( ColumnSchema.IsExpressionColumn( request, i ) )
				    continue;

			    if ( !first )
				    builder.JY( ", " );

			    builder.JY( database.QuoteIdentifier( ColumnSchema.GetColumnName( request, i ) ) );
			    first = false;
		    }

		    builder.JY( ") VALUES (" );

		    first = true;
                
            for ( int i = 1; i <= count; i++ )
		    {
			    if ( ColumnSchema.IsExpressionColumn( request, i ) )
				    continue;

			    if ( !first )
				    builder.JY( ", " );

			    // The placeholder number is the schema index, not a running counter. Skipping
			    // expression column 2 of 3 gives p1, p3, while parameterValues holds two entries
			    // in that order.
			    builder.JY( prefix + "p" + i );
			    columns.Add( i );
			    first = false;
		    }

            builder.JY( ")" );

		    string sql = builder.ToString();

		    return sql;
	    }
        /// <summary>
        /// Builds a DELETE whose WHERE matches either the key columns or every column, with
        /// placeholders numbered by schema index as in the INSERT. Expression columns are not
        /// skipped here.
        /// </summary>
        private string BuildDeleteSql(CacheRequest request, ItemList<int> columns)
        {
            int count = ColumnSchema.GetColumnCount(request);

            TextBuilder builder = new TextBuilder();
            string prefix = database.GetParameterPrefix();

            builder.JY("DELETE FROM ").JY(database.QuoteIdentifier(cache.GetActiveName())).JY(" WHERE ");

            bool first = true;

            ColumnLoader table = cache.CurrentTable;

            // All columns are matched when cache.CurrentTable has a provider whose lf() is
            // non-null. Otherwise only key columns go into WHERE.
            bool matchAllColumns = (table != null) && (table.GetProvider() != null) && (table.GetProvider().lf() != null);

            for (int i = 1; i <= count; i++)
            {
                bool isKey = ColumnSchema.IsKeyColumn(cache, request, i);

                if (isKey || matchAllColumns)
                {
                    if (first == false)
                        builder.JY(" AND ");

                    builder.JY(database.QuoteIdentifier(ColumnSchema.GetColumnName(request, i))).JY(" = ").JY(prefix + "p" + i);
                    columns.Add(i);

                    first = false;
                }
            }

            // If first is still true, no column qualified, and the DELETE would have an empty
            // WHERE; it throws instead.
            if (first)
                throw CacheErrors.l("QueryException", "Primary keys are required to update cached rows.", new object[] { });

            return builder.ToString();
        }
    }

    /// <summary>
    /// Reads facts about a request's columns from the DataRows of request.J(), using 1-based column
    /// numbers. Each method subtracts one, so column 1 reads Rows[0]. Field values are cast
    /// directly from IsExpression, ColumnName, IsKey, DataType and ColumnSize. GetValue passes the
    /// 0-based number to request.M.
    /// </summary>
    internal sealed class ColumnSchema
    {
        public static bool IsExpressionColumn ( CacheRequest request, int column )
        {
	        column--;

	        System.Data.DataRow row = request.J().Rows[column];
	        bool isExpression = ( bool ) row["IsExpression"];

	        return isExpression;
        }
        public static object GetValue ( CacheRequest request, int column )
        {
		    column--;

		    object value = request.M(column);

		    return value;
        }
        public static string GetColumnName ( CacheRequest request, int column )
        {
	        column--;

	        System.Data.DataRow row = request.J().Rows[column];
	        string columnName = (string)row["ColumnName"];

	        return columnName;
        }
        /// <summary>
        /// The row count, which is the inclusive upper bound of every 1-based column loop in the
        /// builder.
        /// </summary>
        public static int GetColumnCount ( CacheRequest request )
        {
	        int count = request.J().Rows.Count;

            return count;
        }
        public static bool IsKeyColumn ( DbCache cache, CacheRequest request, int column )
        {
	        column--;

		    System.Data.DataRow row = request.J().Rows[column];
		    bool isKey = ( bool ) row["IsKey"];

		    return isKey;
        }
        /// <summary>
        /// The DataType field holds a System.Type, which DataTypeHelper.ToDbType maps to a DbType
        /// for the parameter.
        /// </summary>
        public static System.Data.DbType GetDbType ( CacheRequest request, int column )
        {
            column--;

		    System.Data.DataRow row = request.J().Rows[column];
		    System.Type type = ( System.Type ) row["DataType"];

            System.Data.DbType dbType = DataTypeHelper.ToDbType( type );

		    return dbType;
        }
        public static int GetColumnSize ( CacheRequest request, int column )
        {
            column--;

		    System.Data.DataRow row = request.J().Rows[column];
		    int size = ( int ) row["ColumnSize"];

		    return size;
        }
    }

   /// <summary>
   /// Copies rows from a source table into a cache table by issuing CACHE statements through a
   /// query executor. A configured time column lets it fetch only rows newer than what the cache
   /// already holds. All settings are read once in the constructor, and Replicate drives the other
   /// public methods.
   /// </summary>
   internal class TableReplicator
   {
      protected internal CacheConnection cache = null;
      protected internal DbCache dataSource = null;

      /// <summary>
      /// The time column used for windows. The value "*" (as tested by StringUtil.Jc) turns off all
      /// time-based steps, leaving one unbounded copy.
      /// </summary>
      protected internal string replicationTimeColumn = null;
      /// <summary>
      /// tableName is the source that rows are read from, and cacheTable is the cache target. Both
      /// equal ld().ada unless ld().adq is set.
      /// </summary>
      protected internal string tableName = null;
      protected internal string cacheTable   = null;
      /// <summary>
      /// The SQL function name used by GetMinTimestamp. When it is empty, that fallback for the
      /// start point is skipped.
      /// </summary>
      protected internal string minFunction   = null;

      /// <summary>
      /// Select-list text shared by ReplicateRows and AlterSchema: "*" or the rendering of
      /// ld().adq.
      /// </summary>
      protected internal TextBuilder selectColumns  = null;
      protected internal QueryDefinition query = null;

      protected internal bool supportsDeleted = false;
      protected internal bool useDeletedBuffer = true;

      /// <summary>
      /// Window length in days, used by GetNextEndDate. A value of 0 or less yields one query with
      /// no upper bound.
      /// </summary>
      protected internal int replicateInterval = 0;

      protected internal bool alterSchemaFirst = false;
      protected internal bool isReadOnly = false;
      protected internal bool usesTimeWindow = false;
      protected internal bool isFullRefresh = false;

      /// <summary>
      /// Holds source table names, not columns. GetDeletedCount returns 0 for any table listed
      /// here.
      /// </summary>
      internal ItemList<string> skipDeletedColumns = new ItemList<string>();
      /// <summary>
      /// Filled by Replicate from the source schema's isKey flags and then checked by
      /// ValidateSelectColumns.
      /// </summary>
      internal ItemList<string> primaryKeyColumns = new ItemList<string>();

      internal TableReplicator( CacheConnection cache, QueryDefinition query )
      {
         this.cache = cache;
         this.query = query;

         // A separate cache database handle, used for the COUNT and MAX lookups against the cache
         // table. Its logger is the cache connection.
         dataSource = this.cache.CreateCacheDatabase();
         dataSource.Logger = this.cache;

         tableName = query.ld().adq == null ? query.ld().ada : query.ld().adq.acz.aer;
         this.cacheTable = query.ld().ada;

         replicationTimeColumn = this.ResolveTimeColumn(ConnectorSetup.ConnectionSettings.f("ReplicationTimeCheckColumn"));
         useDeletedBuffer = ConnectorSetup.ConnectionSettings.o("ReplicationGetDeletedBuffer", true);

         // Without a time column no replicator is constructed at all.
         if (CoreHelpers.IsNullOrEmpty(replicationTimeColumn))
            throw CacheErrors.l("ReplicationException", "Replication is not currently supported for this data source.", new object[] { });

         if (this.query.ld().r)
            alterSchemaFirst = true;
         if (this.query.ld().s)
            isReadOnly = true;
         if (this.query.ld().l)
            this.usesTimeWindow = true;
         if (this.query.ld().f)
            this.isFullRefresh = true;

         supportsDeleted = ConnectorSetup.ConnectionSettings.o("ReplicationSupportDeleted", false);

         // The skip list is read only when deletions are supported and the query is not a full
         // refresh. That is the only case in which Replicate calls GetDeletedCount.
         if (supportsDeleted && !this.isFullRefresh)
         {
            string skipList = ConnectorSetup.ConnectionSettings.f("ReplicationSkipGetDeleted");
            if (!CoreHelpers.IsNullOrEmpty(skipList))
            {
               string[] names = CoreHelpers.SplitByString(skipList, ",");
               foreach (string name in names)
                  skipDeletedColumns.Add(name);
            }
         }

         this.minFunction = ConnectorSetup.ConnectionSettings.Y("ReplicationMinFunction", null);
         // Falls back to 180 days when the ReplicateInterval property does not yield an integer.
         replicateInterval = CoreHelpers.ParseIntOrDefault(this.cache.GetConnectionProperty("ReplicateInterval"), 180);

         selectColumns = new TextBuilder();
         if (query.ld().adq == null)
            selectColumns.JY("*");
         else
            query.ld().adq.u(selectColumns, NameQuoter.Default);

      }

      /// <summary>
      /// Creates a fresh executor per statement and wires it to the cache connection as both
      /// database and planner source. All shown callers pass null parameters.
      /// </summary>
      private DataReaderBase ExecuteQuery( ItemList<NamedValue> parameters, QueryDefinition statement )
      {
          CacheQueryExecutor executor = new CacheQueryExecutor();

		  executor.QueryPlanner = new QueryExecutor();
		  executor.Database = this.cache;
		  executor.QueryPlanner.SetDataSource( this.cache );
		  executor.FormatDateParameters( parameters );
		  executor.BatchSize = 1;
		  executor.CommandMode = 0;
          
          return executor.Execute( statement );
      }

      public bool HasCacheTable()
      {
         return dataSource.TableExists( this.cacheTable );
      }
      /// <summary>
      /// Counts the non-null time values in the cache table. On any error the error is logged and
      /// rethrown, so GetDeletedCount does not silently skip its lookup.
      /// </summary>
      public int GetRowCount()
      {
          System.Data.IDataReader reader = null;
          int count = 0;

		  TextBuilder message = new TextBuilder();
		  long start = SystemHelper.CurrentUnixMillis();

          try
          {
              dataSource.OpenConnection();

              DatabaseProvider provider = dataSource.GetConnection().GetProvider();

              // The table name is bracket-quoted, and the column is inserted as it stands. The
              // text goes through the provider's RenderQuery before execution.
              string sql = provider.RenderQuery( QueryDefinition.Q( "SELECT COUNT(" + replicationTimeColumn + ") AS Count FROM [" + this.cacheTable + "]", true ) );
             
              message.JY("Executed cache query: " + sql);

              reader = dataSource.ExecuteReaderCore(sql, System.Data.CommandBehavior.Default, (ItemList<NamedValue>)null, 3);

              while ( reader.Read() ) 
              {
                  int ordinal = reader.GetOrdinal("Count"); 
                    
                  if ( !reader.IsDBNull( ordinal ) ) 
                  {
                      object value = reader.GetValue( ordinal );

                      count = System.Convert.ToInt32(value);
                  }
              } 
            }
            catch ( System.Exception ex )
            {
                message.JY("Error: " + CoreHelpers.GetExceptionMessage(ex));
                this.cache.Log(message.ToString(), 1);
                throw;
            }
            finally
            {
                // Cleanup errors are swallowed so they cannot replace the exception rethrown from
                // the catch block. The connection is released before the reader is closed.
                try 
                { 
                    dataSource.ReleaseConnection(); 
                } 
                catch ( System.Exception ) {}
                
                if ( reader != null )
                {
                    try
                    { 
                        reader.Close(); 
                    }
                    catch ( System.Exception ) {}
                }
            }

            // The timing message is logged only on success. The failure path has already logged
            // and rethrown.
            long end = SystemHelper.CurrentUnixMillis();
            message.JY( " Success: " );
            message.JY( "(" ).JY( (object)( end - start ) ).JY( " ms)" );
            
            this.cache.Log( message.ToString(), 1 );

            return count;
        }
        /// <summary>
        /// Returns the newest time value already cached, which serves as the lower bound for the
        /// next copy. It returns null when the time column is "*" or when the table is empty; an
        /// error is logged and rethrown.
        /// </summary>
        public SmartDate GetMaxTimestamp()
        {
            if (StringUtil.Jc(replicationTimeColumn, "*"))
                return null;

		    System.Data.IDataReader reader = null;
		    SmartDate max = null;

            TextBuilder message = new TextBuilder();
            long start = SystemHelper.CurrentUnixMillis();

            try
            {
                dataSource.OpenConnection();

                DatabaseProvider provider = dataSource.GetConnection().GetProvider();

                string sql = provider.RenderQuery( QueryDefinition.Q( "SELECT MAX(" + replicationTimeColumn + ") AS Max FROM [" + this.cacheTable + "]", true ) );

                message.JY( "Executed cache query: " + sql );

                reader = dataSource.ExecuteReaderCore(sql, System.Data.CommandBehavior.Default, (ItemList<NamedValue>)null, 3);

                while ( reader.Read() ) 
                {
                    int ordinal = reader.GetOrdinal( "Max" ); 
                    
                    if ( !reader.IsDBNull( ordinal ) ) 
                    {
                        object value = reader.GetValue( ordinal );
                        // The raw value is turned into invariant text and then parsed by
                        // SmartDate.Parse. If rows were read, the last row's value is kept.
                        max = SmartDate.Parse( CoreHelpers.ToInvariantText( value ) );
                    }
                }
            }
            catch ( System.Exception ex )
            {
                message.JY( "Error: " + CoreHelpers.GetExceptionMessage( ex ) );
                this.cache.Log( message.ToString(), 1 );
                throw;
            }
            finally
            {
                try  
                { 
                    dataSource.ReleaseConnection(); 
                } 
                catch ( System.Exception ) {}

                if ( reader != null )
                {
                    try
                    { 
                        reader.Close(); 
                    }
                    catch ( System.Exception ) {}
                }
            }

            long end = SystemHelper.CurrentUnixMillis();
            message.JY( " Success: " );
            message.JY( "(" ).JY( ( object )( end - start ) ).JY( " ms)" );
            
            this.cache.Log( message.ToString(), 1 );

            return max;
        }
        /// <summary>
        /// Asks the source table, not the cache, for its earliest time value through minFunction.
        /// Replicate uses this when neither the cache nor ReplicateStartDate gives a start. Only a
        /// single-column DateTime value becomes a SmartDate; any exception is swallowed and null is
        /// returned, which leaves the copy without a lower bound.
        /// </summary>
        public SmartDate GetMinTimestamp()
        {
            if (StringUtil.Jc(replicationTimeColumn,"*"))
               return null;

            QueryDefinition statement = QueryDefinition.p("SELECT " + this.minFunction + "(" + replicationTimeColumn + ") AS Min FROM [" + tableName + "]");

            try
            {
               DataReaderBase reader = this.ExecuteQuery(null, statement);
               while (reader.IsClosed())
               {
                  if (reader.FieldCount() == 1 && reader.GetValue(0).GetType() == typeof(DateTime))
                  {
                     return new SmartDate(((DateTime)reader.GetValue(0)));
                  }
               }
            }
            catch (System.Exception)
            {
            }
		    
		    return null;
        }
        /// <summary>
        /// Runs a CACHE … GETDELETED statement over the window starting at since and returns the
        /// count reported by the resulting ListDataReader. It returns 0 when tableName is in the
        /// skip list, when since is null, or when the cache table holds no time values.
        /// </summary>
        public int GetDeletedCount ( SmartDate since )
        {
         if ( skipDeletedColumns.Jn() > 0 && skipDeletedColumns.Contains( tableName ) )
            return 0;

          int deleted = 0;

          if (since == null)
              return 0;

          if (this.GetRowCount() <= 0)
              return 0;

          // AddDays changes the instance it is called on, so this copy keeps the caller's since
          // unchanged.
          SmartDate from = new SmartDate(since.ToDateTime());
          SmartDate oldest = SmartDate.Now();
          oldest.AddDays(-28);

          // The start is clamped to at most 28 days back. Otherwise the optional buffer moves it
          // one day earlier: since 3 days ago becomes 4 days ago, and since 40 days ago becomes 28
          // days ago.
          if (from.CompareTo(oldest) < 0)
              from = oldest;
          else if (useDeletedBuffer)
              from.AddDays(-1);

          QueryDefinition statement = QueryDefinition.p("CACHE [" + this.cacheTable + "] GETDELETED FROM [" + tableName + "] WHERE " + replicationTimeColumn + " >= '" + from.ToString() + "'");

          DataReaderBase reader = null;

          try
          {
              reader = this.ExecuteQuery(null, statement);
          }
          catch (System.Exception ex)
          {
             // With ReplicateIgnoreDeletedErrors true, the error is logged as a warning, reader
             // stays null, and the method returns 0.
             if (CoreHelpers.ParseBoolOrDefault(this.cache.GetConnectionProperty("ReplicateIgnoreDeletedErrors"), false))
             {
                this.cache.Log("Warning: ReplicateIgnoreDeletedErrors is set to true, an error occured in GETDELETED but was ignored.", 1);
             }
             else
                throw ex;
          }

          if (reader is ListDataReader)
              deleted = ((ListDataReader)reader).CurrentIndex();

          return deleted;
        }
        /// <summary>
        /// Copies rows whose time value lies in the window into the cache table. It returns the
        /// count from the ListDataReader, or -1 when the executor returns any other reader. With
        /// inclusive false the window is (from, to], so consecutive windows that share an end point
        /// do not copy the boundary twice.
        /// </summary>
        public int ReplicateRows(SmartDate from, SmartDate to, bool inclusive)
        {
		    int count = -1;

            string sql = "CACHE [" + this.cacheTable + "]";
		    sql += " SELECT " + selectColumns;
		    sql += " FROM [" + tableName + "]";

		    // With both bounds null, no WHERE is added and the whole source is copied.
		    if ( from != null || to != null )
		    {
				sql += " WHERE ";

			    if ( from != null )
			    {
				    if ( inclusive == true )
					    sql += replicationTimeColumn + " >= '" + from + "'";
				    else
					    sql += replicationTimeColumn + " > '" + from + "'";
			    }

			    if ( from != null && to != null )
				    sql += " AND ";

			    if ( to != null )
				    sql += replicationTimeColumn + " <= '" + to + "'";
		    }

		    QueryDefinition statement = QueryDefinition.p( sql );

            DataReaderBase reader = this.ExecuteQuery(null, statement);

            if ( reader is ListDataReader )
               count = ((ListDataReader)reader).CurrentIndex();

		    return count;
	    }

        /// <summary>
        /// Runs a CACHE … ALTER SCHEMA SCHEMA ONLY statement built from the same select list and
        /// source table, and discards the returned reader. Replicate calls it only when the cache
        /// table already exists and ld().r was set.
        /// </summary>
        private void AlterSchema()
        {
		    string sql = "CACHE [" + this.cacheTable + "]";
		    sql += " ALTER SCHEMA";
            sql += " SCHEMA ONLY";
            sql += " SELECT " + selectColumns;
            sql += " FROM [" + tableName + "]";

            QueryDefinition statement = QueryDefinition.p(sql);

            this.ExecuteQuery(null, statement);
	    }

        /// <summary>
        /// Sets up the window and then copies in steps. The schema scan finds the time column and
        /// keys. When the time column is not "*", the start comes from the newest cached value,
        /// then ReplicateStartDate, then minFunction, and the deleted count is taken. The loop then
        /// replicates window after window and returns a reader carrying the total.
        /// </summary>
        public DataReaderBase Replicate()
        {
            this.cache.Log( "Executing query: [" + query.n() + "].", 2 );

            SmartDate from = null;
		    SmartDate to = null;

            long start = SystemHelper.CurrentUnixMillis();

            bool hasCache = this.HasCacheTable();
		    int deleted = 0;
            bool inclusive = false;

            if (hasCache && alterSchemaFirst)
                this.AlterSchema();

		    // Each source column's "columnname" is compared with the time column, and columns with
		    // a true "isKey" are collected as primary keys.
		    ItemList<ColumnInfo2> columns = this.cache.GetColumnSchema(tableName);

		    bool hasTimeColumn = false;
            
            using ( EntryEnumerator<ColumnInfo2> enumerator = columns.JX() )
            {
                while (enumerator.MoveNext())
                {
                    ColumnInfo2 column = enumerator.Current;

                    string columnName = column.lZ("columnname");
                    bool isKey = CoreHelpers.ParseBoolOrDefault(column.lZ("isKey"), false);

                    if ( StringUtil.Jc( columnName, replicationTimeColumn ) )
                        hasTimeColumn = true;

                    if ( isKey )
                        primaryKeyColumns.Add(columnName);
                }
            }

            if (!StringUtil.Jc(replicationTimeColumn, "*"))
            {
                this.ValidateSelectColumns(hasTimeColumn);

                if (hasTimeColumn)
                {
                    if (hasCache)
                    {
                        // Resuming from the newest cached time means only rows changed after it
                        // are fetched, since ReplicateRows starts exclusive.
                        from = this.GetMaxTimestamp();
                    }

                    if (from == null)
                    {
                        string startDate = this.cache.GetConnectionProperty("ReplicateStartDate");

                        if (!CoreHelpers.IsNullOrEmpty(startDate))
                        {
                            try
                            {
                                from = SmartDate.Parse(startDate);
                            }
                            catch (Exception)
                            {
                                throw CacheErrors.l("ReplicationException", "Failed to parse ReplicateStartDate.", new object[] { });
                            }
                        }
                    }

                    // inclusive is set here so the first window includes the row holding the
                    // minimum itself.
                    if (from == null && !CoreHelpers.IsNullOrEmpty(this.minFunction))
                    {
                        from = this.GetMinTimestamp();
                        inclusive = true;
                    }

                    // If from plus the interval is not before now, to is null, and the first
                    // window is already unbounded.
                    to = this.GetNextEndDate(replicateInterval, from);
                   
                    if ( supportsDeleted && !this.isFullRefresh && hasCache )
                       deleted = this.GetDeletedCount(from);
                }
            }

            int count = 0;
            int inserted = 0;
            
            // Example with an interval of 180: a start at T gives the window (T, T+180]. If rows
            // are found, the next window is (T+180, T+360]. Once an end date would reach now, to
            // becomes null, and the final call copies everything after from.
            while (true)
            {
                count = this.ReplicateRows(from, to, inclusive);

                if (inclusive)
                    inclusive = false;

                // -1 means the executor did not return a ListDataReader, so no count is available
                // and the loop stops.
                if (count <= -1)
                    break;

                inserted += count;

                // A null to means this call had no upper bound, so everything up to now has been
                // covered.
                if (to == null)
                    break;

                // An empty window keeps from and only moves to forward, so the next query spans
                // the wider range (from, to + interval].
                if (count == 0)
                {
                    to = this.GetNextEndDate(replicateInterval, to);
                }
                else
                {
                    from = new SmartDate(to.ToDateTime());
                    to = this.GetNextEndDate(replicateInterval, from);
                }
            }

            // The result reader carries only the inserted total. It is also handed to the cache
            // connection through SetExternalCache.
            DataReaderBase result = new ListDataReader(inserted);

            this.cache.SetExternalCache(result);

            long end = SystemHelper.CurrentUnixMillis();

            TextBuilder message = new TextBuilder();
            message.JY("Executed query: [" + query.n() + "].");
            message.JY(" Success: ");
            message.JY(deleted + " rows deleted ");
            message.JY(inserted + " rows inserted/updated ");
            message.JY("(").JY(( object )( end - start )).JY( " ms)" );
            
            this.cache.Log( message.ToString(), 1 );

            return result;
        }

        /// <summary>
        /// Returns from plus days only when days is positive, from is non-null, and the result is
        /// still before now; otherwise null. For example, with days 180, a from 200 days ago gives
        /// an end 20 days ago, while a from 100 days ago gives null.
        /// </summary>
        private SmartDate GetNextEndDate( int days, SmartDate from )
        {
            if (days > 0)
            {
                if (from != null)
                {
                    SmartDate end = new SmartDate(from.ToDateTime());
                    end.AddDays(days);

                    if (end.CompareTo(SmartDate.Now()) < 0)
                    {
                        return end;
                    }
                }
            }
            
            return null;
        }
        /// <summary>
        /// A setting containing a comma is read as schema=column pairs, and the column paired with
        /// the connection's Schema property is returned. For example, "s1=Modified,s2=Updated" with
        /// Schema s2 gives "Updated". It throws when Schema is empty or has no matching entry. A
        /// setting without a comma is returned unchanged.
        /// </summary>
        private string ResolveTimeColumn(string setting)
         {
            if (setting.Contains(","))
            {
               string[] entries = CoreHelpers.SplitByString(setting, ",");
               foreach (string entry in entries)
               {
                  string[] pair = CoreHelpers.SplitByString(entry, "=");

                  string schema = this.cache.GetConnectionProperty("Schema");

                  if (CoreHelpers.IsNullOrEmpty(schema))
                     throw CacheErrors.l("ReplicationException", "No Schema defined in EvdeFenConnection.", new object[] { });

                  string entrySchema = pair[0];

                  if (StringUtil.Jc(entrySchema, schema))
                  {
                     string column = pair[1];

                     return column;
                  }
               }

               throw CacheErrors.l("ReplicationException", "EvdeFenConnection Schema not found in ReplicationTimeCheckColumn.", new object[] { });
            }
            else
               return setting;
         }

        /// <summary>
        /// Checks an explicit select list, compared in lower case. It must contain the time column
        /// in brackets when the source has that column, and it must contain each primary key name.
        /// A select list of "*" always passes.
        /// </summary>
        private void ValidateSelectColumns(bool hasTimeColumn)
        {
		    string columns = selectColumns.ToString().ToLower();

		    if (!columns.Equals("*"))
		    {
				if ( hasTimeColumn && !columns.Contains( "[" + replicationTimeColumn.ToLower() + "]" ) )
					throw new ScriptException( "ReplicationException", "You must SELECT the '" + replicationTimeColumn + "' column, which is used to check last modified time" );

				if ( !columns.Equals( "*" ) )
				{
					using ( EntryEnumerator<string> enumerator = primaryKeyColumns.JX() )
					{
						while (enumerator.MoveNext())
						{
							string keyColumn = (string) enumerator.Current;

							if ( !columns.Contains( keyColumn.ToLower() ) )
								throw new ScriptException( "ReplicationException", "You must SELECT the primary key '" + keyColumn + "' to replicate this table." );
						}
					}
				}
            }
	    }
   }
}
