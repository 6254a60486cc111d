/*
 * Runs one parsed query through the path its kind calls for: sync blocks, replication, an empty
 * statement, metadata or persistent SQL, cache preload and reset, system tables, passthrough to an
 * offline or linked cache, cache and temp tables, CACHE statements, or the query planner. The
 * planner path can use a query cache, a local SQLite run, and auto-cache and auto-index reader
 * wrappers. Callers set parameters through FormatDateParameters before Execute. ExecuteQuery then
 * sets CurrentQuery, the planner's statement and three interceptors on Database before ExecuteCore
 * branches. Helpers read these fields rather than taking arguments, and RowsAffected carries
 * counts back. A static map keyed by transaction id holds cache databases open from BEGIN until
 * COMMIT or ROLLBACK.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SqlFunctions
{
    /// <summary>
    /// Holds the state for the current execution. Every ExecuteQuery call overwrites CurrentQuery,
    /// RowsAffected[0], hasLinkedCache and the Database interceptors, so nested calls such as sync
    /// blocks leave the fields describing the last query run.
    /// </summary>
    internal class CacheQueryExecutor
    {
        /// <summary>
        /// Set by ExecuteQuery before ExecuteCore runs. ExecuteLocally replaces it with a re-parsed
        /// rendering after its tables are renamed, so later readers of this field see the rewritten
        /// query.
        /// </summary>
        public QueryDefinition CurrentQuery;
        /// <summary>
        /// ExecuteQuery, ExecuteCachedQuery and ExecuteTransaction each call SetStatement on it.
        /// After a CACHE statement runs, the planner therefore holds the inner query, not
        /// CurrentQuery.
        /// </summary>
        public QueryExecutor QueryPlanner;
        public CacheConnection Database;
        /// <summary>
        /// Passed into ExecuteCore as its mode argument. The value 2 is logged as schema only,
        /// makes ExecuteLocally skip reading rows, and sets bit 2, which keeps the query cache out
        /// of use.
        /// </summary>
        public int CommandMode;
        /// <summary>
        /// Replaced by FormatDateParameters, which stores its argument even when that is null.
        /// ExecuteSyncBlocks clears and refills it for each block.
        /// </summary>
        private ItemList<NamedValue> parameters = new ItemList<NamedValue>();
        /// <summary>
        /// Any value other than 1 sends ExecuteCore to its batch branch. It also keeps ExecuteQuery
        /// from swapping the result for a row-count reader.
        /// </summary>
        public int BatchSize = 1;
        /// <summary>
        /// Single-slot array that helpers write counts into through their int[] argument.
        /// ExecuteQuery sets index 0 to -1 before each run, and ExecuteCore sets it to 0 on entry.
        /// </summary>
        public int[] RowsAffected = new int[]{-1};
        /// <summary>
        /// Captured once per query from Database.LinkedCache, so ExecuteCore's branches agree on
        /// whether a linked cache is used.
        /// </summary>
        private bool hasLinkedCache = false;

        public CacheQueryExecutor()
        {
        }

        /// <summary>
        /// Rewrites, in place, each parameter whose TypeName begins with the lowercase text "date"
        /// and whose value is a DateTime, turning the value into its ToString() text. The
        /// comparison is case-sensitive, so a TypeName of "Date" is left alone. A UTC value is
        /// first converted to local time, so a UTC instant and its local equivalent produce the
        /// same string.
        /// </summary>
        public void FormatDateParameters(ItemList<NamedValue> M)
        {
            if (M != null)
            {
                foreach (NamedValue d in M)
                {
                    if (d.TypeName.StartsWith("date") && d.Value is DateTime)
                    {
                        try
                        {
                            DateTime date = (DateTime)d.Value;
                            String sv = "";
                            if (date.Kind == DateTimeKind.Utc)
                            {
                                sv = date.ToLocalTime().ToString();
                            }
                            else
                            {
                                sv = date.ToString();
                            }
                            d.Value = sv;
                        }
                        catch (Exception)
                        {
                            // Any conversion failure is rethrown as a ScriptException that names
                            // the parameter. Parameters before it in the list stay converted.
                            throw new ScriptException("Error", "Failed parsing date value for parameter " + d.Name);
                        }
                    }
                }
            }

            // Stored even when M is null, and whether or not any value was converted.
            this.parameters = M;
        }

        public ItemList<NamedValue> GetParameters()
        {
            return this.parameters;
        }

        /// <summary>
        /// Checks statement kinds in a fixed order: sync block, empty, replicate, and otherwise a
        /// normal query. Only the final branch goes through ExecuteQuery's logging, validation and
        /// interceptor setup.
        /// </summary>
        public DataReaderBase Execute(QueryDefinition M)
        {
            if (M.GetSyncBlock() != null)
            {
                return this.ExecuteSyncBlocks(M.GetSyncBlock());
            }
            else if (M.GetEmptyStatement() != null)
            {
                return new ListDataReader();
            }
            else if (M.GetReplicateStatement() != null)
            {
                // Replication runs in TableReplicator against the same connection, and its reader
                // is returned directly.
                TableReplicator cmd = new TableReplicator(Database, M);
                return cmd.Replicate();
            }
            else
            {
                return this.ExecuteQuery(M);
            }
        }

        /// <summary>
        /// Wraps ExecuteCore with validation, per-query setup, logging and result shaping. A log
        /// line is started before execution, then completed with either the error text or the
        /// success counts and elapsed milliseconds.
        /// </summary>
        private DataReaderBase ExecuteQuery(QueryDefinition M)
        {
            TextBuilder sv = new TextBuilder();

            Database.Log("Executing query: [" + M.GetText() + "].", 2);
            sv.Append("Executed query: [" + M.GetText() + "].");

            if (CommandMode == 2)
            {
                sv.Append(" Mode: [Schema Only].");
            }

            // Computed from the query as it arrived, before any re-parse below. It only decides
            // whether the rows-affected figure appears in the success log.
            bool isCacheStatement = M.GetCacheStatement() != null && (M.GetCacheStatement().Query is SelectQuery || M.GetCacheStatement().Query is GetDeletedStatement);

            // A null Statement means the text was not parsed into a statement. Text starting with
            // EXEC or EXECUTE, checked in upper case and so regardless of case, is parsed again so
            // that it gets one.
            if (M.Statement == null)
            {
                String value = M.GetText().ToUpper();

                if (value.StartsWith("EXEC") || value.StartsWith("EXECUTE"))
                {
                    M = QueryDefinition.Parse(M.GetText());
                }
            }

            bool isSelect = M.GetSelect() != null;
            // Flattens SELECT * over a subquery. When the outer column list is exactly "*" and the
            // outer WHERE is absent or evaluates to a bool, that WHERE replaces the subquery's own
            // and the subquery's SQL is parsed as the new query. For example, SELECT * FROM
            // (SELECT * FROM T) WHERE x = 1 becomes SELECT * FROM T WHERE x = 1.
            if (isSelect && M.GetSelect().SubQuery != null)
            {
                if (M.GetSelect().Columns.Size() == 1 && M.GetSelect().Columns.Get(0).Name.Equals("*"))
                {
                    if (M.GetSelect().Where == null || M.GetSelect().Where.Evaluate((FunctionProviderBase)Database.IdentityScope) is bool)
                    {
                        M.GetSelect().SubQuery.Where = M.GetSelect().Where;
                        M = QueryDefinition.Parse(M.GetSelect().SubQuery.ToSql());
                    }
                }
            }

            DataReaderBase result = null;
            int resultCount = 0;
            long start = SystemHelper.CurrentUnixMillis();
            try
            {
                // Validation runs before any field or interceptor changes, so a rejected query
                // leaves the previous query's state in place.
                this.ValidateQuery(M);
                this.hasLinkedCache = Database.LinkedCache != null;
                CurrentQuery = M;
                // The planner's statement, the reset count and the three interceptors all come
                // from the final CurrentQuery. They must be in place before ExecuteCore, because
                // the Database calls made downstream see the query through them.
                QueryPlanner.SetStatement(CurrentQuery);
                RowsAffected[0] = -1;
                Database.QueryInterceptor = new QuerySettings(CommandMode, CurrentQuery, parameters, Database);
                Database.SecondaryInterceptor = new UpdateSettings(CurrentQuery, parameters);
                Database.TertiaryInterceptor = new WhereSettings(CurrentQuery, parameters);
                // Column rules are loaded only when the planner's parse flag is set.
                if (QueryPlanner.GetParseSql())
                {
                    Database.LoadColumnRules(CurrentQuery);
                }

                result = this.ExecuteCore(CommandMode, RowsAffected);
                // This value is the reader's FieldCount() taken before any replacement below. It
                // is the number the success log reports as results.
                resultCount = result.FieldCount();
                // Because && binds tighter than ||, offline and passthrough together count as one
                // condition. The reader is replaced by a ListDataReader holding RowsAffected[0]
                // only when none of the conditions holds. For example, an online INSERT with
                // ParseSql on, batch size 1 and no linked cache or statement comes back as a count
                // reader.
                if (!(this.IsStructuredQuery(CurrentQuery) || BatchSize != 1 || CurrentQuery.GetLinkedStatement() != null || Database.IsOffline() && Database.IsQueryPassthrough() || Database.LinkedCache != null))
                {
                    result.Reset();
                    result = new ListDataReader(RowsAffected[0]);
                }

                // Database receives the final reader, after any replacement.
                Database.SetExternalCache(result);
            }
            catch (Exception ex)
            {
                // On failure the partial log line gets the error text and is logged at level 1,
                // and the exception is rethrown. No success summary is written.
                sv.Append("Error: ").Append(CoreHelpers.GetExceptionMessage(ex));
                Database.Log(sv.ToString(), 1);
                throw ex;
            }

            long end = SystemHelper.CurrentUnixMillis();
            // The success line always has the elapsed time. It adds the field count only for
            // SELECTs and the affected rows only for cache statements.
            sv.Append(" Success: ");
            if (isSelect)
            {
                sv.Append(resultCount + " results ");
            }

            if (isCacheStatement)
            {
                sv.Append(RowsAffected[0] + " rows affected ");
            }

            sv.Append("(").Append(end - start).Append(" ms)");
            Database.Log(sv.ToString(), 1);
            return result;
        }

        /// <summary>
        /// Splits the text into sync blocks and runs each block's single command as its own query
        /// through ExecuteQuery. Each block gets the command's parameters as the executor's
        /// parameter list. More than one block is allowed only when the connection enables multiple
        /// syncs.
        /// </summary>
        private DataReaderBase ExecuteSyncBlocks(RawSqlFragment M)
        {
            SyncBlockParser pf = new SyncBlockParser(M.GetText());
            TextBuilder errors = new TextBuilder();
            int blockNumber = 1;
            SyncBlock[] blocks = pf.GetSyncBlocks();
            if (blocks.Length > 1 && !Database.AreMultipleSyncsEnabled())
            {
                throw CacheErrors.Create("ExecutionException", "Multiple sync blocks were detected but EnableMultipleSyncs was set to false.");
            }

            int affected = 0;
            foreach (SyncBlock subBlock in blocks)
            {
                try
                {
                    // A block with no commands is skipped but still uses up a block number. A
                    // block with two or more commands fails, and that failure is recorded like any
                    // other block error.
                    if (subBlock.CommandCount() > 0)
                    {
                        if (subBlock.CommandCount() > 1)
                        {
                            throw CacheErrors.Create("ExecutionException", "Transaction is not supported.");
                        }

                        string query = subBlock.GetCommand(0).GetText();
                        EntryMap<string, string> values = subBlock.GetCommand(0).Parameters;
                        ArrayListEnumerator keys = values.GetKeyEnumerator();
                        // The shared parameter list is cleared and refilled from this command's
                        // name/value map, so each block sees only its own parameters.
                        parameters.Clear();
                        while (keys.HasMore())
                        {
                            string name = (string)keys.NextItem();
                            parameters.Add(new NamedValue(name, values.Get(name)));
                        }

                        DataReaderBase reader = this.ExecuteQuery(QueryDefinition.Parse(query));
                        // Only a positive CurrentIndex() from the block's reader adds to the
                        // affected total.
                        if (reader.CurrentIndex() > 0)
                        {
                            affected = affected + reader.CurrentIndex();
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (errors.Length() > 0)
                    {
                        errors.Append(Environment.NewLine);
                    }

                    errors.Append("Sync[" + blockNumber + "]: " + CoreHelpers.GetExceptionMessage(ex));
                }

                blockNumber++;
            }

            // If any block failed, one combined exception is thrown after all blocks have run, and
            // the affected count is not returned. For example, with three blocks and the second
            // failing, blocks one and three still execute, and the error reads "Sync[2]: ...".
            if (errors.Length() > 0)
            {
                throw CacheErrors.Create("ExecutionException", "Updategrams error: {0}", errors.ToString());
            }

            return new ListDataReader(affected);
        }

        /// <summary>
        /// Rejects joins when the IsJoinSupport setting is off. It also rejects writes to tables
        /// whose schema marks them read-only.
        /// </summary>
        private void ValidateQuery(QueryDefinition M)
        {
            if (M.GetSelect() != null && M.GetSelect().Joins.Size() > 0 && !ConnectorSetup.ConnectionSettings.IsEnabled("IsJoinSupport"))
            {
                // Thrown here, so the disallowed join query does not execute.
                throw ErrorFactory2.CreateException(402);
            }

            // For INSERT, UPDATE, DELETE or UPSERT, the table's .rsd schema is looked up in the
            // data directory or the schema file cache, and its info:methods attribute is read.
            if (M.GetInsert() != null || M.GetUpdate() != null || M.GetDelete() != null || M.GetUpsert() != null)
            {
                String methods = "";

                try
                {
                    String tableName = M.Statement.TableName;
                    String fileName = tableName + ".rsd";
                    String path = CoreHelpers.CombinePath(Database.GetDataDirectory(), fileName);

                    if (CoreHelpers.FileExists(path) || Database.GetSchemaFileCache().Contains(fileName))
                    {
                        ColumnInfo2 info = Database.GetSchemaTables(fileName, true).Get(0);
                        methods = info.GetAttribute("info:methods");
                    }
                }
                catch (Exception) { }

                // The whole attribute must equal "get", ignoring case. "GET" blocks the write,
                // while a value such as "get,post" lets it through.
                if (methods != null && methods.Length > 0 && "get".Equals(methods.ToLower()))
                {
                    throw CacheErrors.Create("ExecutionException", "Views cannot be updated.");
                }
            }
        }

        /// <summary>
        /// ClearAll takes priority. It clears the static SchemaCaches, which are shared by all
        /// connections, and gives this connection a fresh TableCache. Otherwise a positive
        /// ConnectionLimit is applied to the registry, and zero or a negative limit does nothing.
        /// </summary>
        private void ResetCaches(CacheResetStatement M)
        {
            if (M.ClearAll)
            {
                CacheConnection.SchemaCaches.Clear();
                Database.TableCache = new SchemaTableCache();
            }
            else if (M.ConnectionLimit > 0)
            {
                ConnectionRegistry.SetLimit(M.ConnectionLimit);
            }
        }

        /// <summary>
        /// M is the command mode and J the count slot, which is reset to 0 here. The branch order
        /// decides which handler wins when a query could match several. For batch size 1 without a
        /// linked statement, the order is metadata, persistent, preload, reset, system, then data
        /// queries.
        /// </summary>
        private DataReaderBase ExecuteCore(int M, int[] J)
        {
            J[0] = 0;
            ItemList<NamedValue> values = this.parameters;
            if (this.BatchSize == 1 && CurrentQuery.GetLinkedStatement() == null)
            {
                if (CurrentQuery.GetMetadataStatement() != null)
                {
                    return this.ExecuteMetadataQuery();
                }
                else if (CurrentQuery.GetPersistentStatement() != null)
                {
                    return this.ExecutePersistent(M, values, J);
                }
                else if (CurrentQuery.GetPreloadStatement() != null)
                {
                    // Offline, a preload statement does nothing and returns an empty reader.
                    if (this.IsOfflineMode())
                    {
                        return new ListDataReader();
                    }

                    return this.PreloadCache();
                }
                else if (CurrentQuery.GetResetStatement() != null)
                {
                    this.ResetCaches(CurrentQuery.GetResetStatement());
                    J[0] = 0;
                    return new ListDataReader();
                }
                else if (CacheQueryExecutor.IsSystemQuery(CurrentQuery))
                {
                    return this.ExecuteSystemQuery();
                }
                else
                {
                    // Offline mode or a linked cache runs the query against a local cache database
                    // instead of the source. The linked cache takes priority over the connection's
                    // cache database.
                    if (this.IsOfflineMode() || this.hasLinkedCache)
                    {
                        DbCache cache = Database.CacheDatabase;
                        if (this.hasLinkedCache)
                        {
                            cache = Database.LinkedCache;
                        }

                        // In passthrough, the original text is sent to the cache. If normalization
                        // is on, the text is first parsed strictly and quoted for the cache. A
                        // failed normalization keeps the raw text and leaves normalized null.
                        if (Database.IsQueryPassthrough() || this.hasLinkedCache)
                        {
                            cache.OpenConnection();
                            string query = CurrentQuery.GetText();
                            QueryDefinition normalized = null;
                            if (Database.IsNormalizeQuery())
                            {
                                try
                                {
                                    normalized = QueryDefinition.ParseStrict(query, true);
                                    query = cache.QuoteName(normalized);
                                }
                                catch (Exception)
                                {
                                }
                            }

                            // Text that IsQuery recognizes returns a schema reader with key info
                            // added. Any other text is run as a command, and its count goes into J
                            // and the returned reader.
                            if (QueryDefinition.IsQuery(CurrentQuery.GetText()))
                            {
                                CommandBehavior behavior = DataTypeHelper.ToCommandBehavior(M) | CommandBehavior.KeyInfo;
                                IDataReader reader = cache.ExecuteReader(query, behavior, values);

                                // The linked cache wraps the reader only when the query was
                                // normalized, since WrapReader needs the parsed definition.
                                if (this.hasLinkedCache && normalized != null)
                                {
                                    return new SchemaDataReader(cache, reader, Database.LinkedCache.WrapReader(normalized, reader, values));
                                }
                                else
                                {
                                    return new SchemaDataReader(cache, reader);
                                }
                            }
                            else
                            {
                                J[0] = cache.ExecuteCommand(query, values);
                                return new ListDataReader(J[0]);
                            }
                        }
                        else if (CurrentQuery.GetCacheStatement() != null)
                        {
                            // Offline without passthrough, a CACHE statement is a no-op with zero
                            // rows.
                            J[0] = 0;
                            return new ListDataReader();
                        }
                        else
                        {
                            // Only structured queries can be rewritten against cache tables, so
                            // other text fails with error 450. ToCacheQuery then renames the table
                            // to its cache name.
                            if (this.IsStructuredQuery(CurrentQuery) == false)
                            {
                                throw ErrorFactory2.CreateException(450);
                            }

                            QueryDefinition cmd = this.ToCacheQuery(CurrentQuery);
                            return this.ExecuteInCache(cmd, M, values, J);
                        }
                    }
                    else if (this.IsCacheTable(CurrentQuery))
                    {
                        return this.ExecuteInCache(CurrentQuery, M, values, J);
                    }
                    else if (this.IsTempTable(CurrentQuery))
                    {
                        return this.ExecuteInTemp(CurrentQuery, M, values, J);
                    }
                    else if (CurrentQuery.GetCacheStatement() != null)
                    {
                        return this.ExecuteCacheStatement(CurrentQuery, values, J);
                    }
                    else
                    {
                        DataReaderBase cmd = null;

                        QueryCacheManager queryCache = Database.QueryCache;
                        bool fromQueryCache = false;
                        // The query cache is tried only when it exists, the connection is online,
                        // bit 2 of the mode is clear, and the query is a SELECT without joins.
                        // Mode 2 gives (2 & 2) = 2, so schema-only requests always skip it.
                        if (queryCache != null && !Database.IsOffline() && (M & 2) == 0 && CurrentQuery.GetSelect() != null && CurrentQuery.GetSelect().Joins.Size() <= 0)
                        {
                            cmd = queryCache.Load(this);
                            fromQueryCache = true;
                        }

                        if (cmd == null)
                        {
                            QuerySettings settings = Database.QueryInterceptor;
                            // After a load attempt that returned nothing, the interceptor's query
                            // id is reset before the planner runs the query.
                            if (fromQueryCache && settings != null)
                            {
                                settings.ResetQueryId();
                            }

                            cmd = this.ExecuteWithPlanner(M, values, J);
                        }

                        // Auto-cache wraps the reader first, and auto-index wraps the result, so
                        // the auto-index reader is the outermost.
                        if (this.IsAutoCache())
                        {
                            cmd = this.ApplyAutoCache(Database.CacheDatabase, cmd);
                        }

                        // The AutoIndex property turns indexing on only when it equals "true",
                        // ignoring case.
                        if (Database.GetConnectionProperty("AutoIndex") != null && Database.GetConnectionProperty("AutoIndex").ToLower().Equals("true"))
                        {
                            cmd = this.ApplyAutoIndex(cmd);
                        }

                        return cmd;
                    }
                }
            }
            else
            {
                // This branch serves batches and linked statements. A linked cache reads the raw
                // text with the parameters, offline mode without one fails with error 450, and
                // otherwise the planner runs.
                if (Database.LinkedCache != null)
                {
                    CommandBehavior cmd = DataTypeHelper.ToCommandBehavior(M) | CommandBehavior.KeyInfo;
                    IDataReader reader = Database.LinkedCache.ReadWithParameters(CurrentQuery.GetText(), cmd, values);
                    return new SchemaDataReader((DbCache)Database.LinkedCache, reader);
                }
                else
                {
                    if (this.IsOfflineMode())
                    {
                        throw ErrorFactory2.CreateException(450);
                    }

                    return this.ExecuteWithPlanner(M, values, J);
                }
            }
        }

        /// <summary>
        /// Queries that the connection cannot evaluate itself go to a local SQLite copy. All others
        /// go to the planner.
        /// </summary>
        private DataReaderBase ExecuteWithPlanner(int M, ItemList<NamedValue> l, int[] J)
        {
            DataReaderBase pK;
            if (!this.RequiresLocalProcessing())
            {
                pK = this.QueryPlanner.Execute(M, l, J);
            }
            else
            {
                pK = this.ExecuteLocally(M, l, J);
            }

            return pK;
        }

        /// <summary>
        /// Copies the referenced tables into a SQLite database and runs the query there. The
        /// database lives at the preload location, or in memory when none is set. The connection is
        /// closed in the finally block, whether the run succeeds or fails.
        /// </summary>
        private DataReaderBase ExecuteLocally(int M, ItemList<NamedValue> l, int[] J)
        {
            DbCache pe = null;
            SelectQuery pf = CurrentQuery.GetSelect();
            EntryMap<string, ItemList<ColumnInfo2>> schemas = new EntryMap<string, ItemList<ColumnInfo2>>();
            try
            {
                string location = Database.GetPreloadDataLocation();
                if (location == null || location.Length <= 0)
                {
                    location = ":memory:";
                }

                pe = new DbCache("Community.CsharpSqlite.SQLiteClient.SqliteConnection", "data source=file:" + location);
                pe.Logger = Database;
                pe.OpenConnection();
                // LoadTables renames the query's tables in place to their cache names. It must run
                // before Render, so that the rendered SQL refers to the copied tables.
                this.LoadTables(pe, (ResolveContext)pf, schemas);
                string query = null;
                try
                {
                    // CurrentQuery is replaced by the re-parsed rendering and then formatted for
                    // the SQLite dialect. If formatting fails, the plain rendering is used.
                    CurrentQuery = QueryDefinition.Parse(CurrentQuery.Render());
                    query = DatabaseProvider.SqliteCsharp.FormatQuery(CurrentQuery, true);
                }
                catch (Exception)
                {
                    query = CurrentQuery.Render();
                }

                ItemList<ColumnInfo2> rows = new ItemList<ColumnInfo2>();

                // In schema-only mode no rows are read, and the reader carries only the column
                // schemas gathered by LoadTables.
                if (M != 2)
                {
                    IDataReader reader = pe.ExecuteReader(query, DataTypeHelper.ToCommandBehavior(M), l);
                    rows = MetadataBuilder.ReadRows(reader);
                }

                return new SchemaDataReader2((List<ColumnInfo2>)rows, schemas, (ResolveContext)CurrentQuery.GetSelect(), Database, true);
            }
            finally
            {
                if (pe != null)
                {
                    pe.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Decides whether the local SQLite path is needed. It is never needed when the connection
        /// lacks enhanced SQL or the query is not a SELECT. It is needed when CanProcessQuery is
        /// false and the SELECT has a WHERE, ORDER BY or join. It is also needed when there is a
        /// GROUP BY, or an aggregate column whose name is not in ExtraSchemaNames.
        /// </summary>
        private bool RequiresLocalProcessing()
        {
            bool pf = false;
            if (!Database.SupportsEnhancedSql())
            {
                return false;
            }
            if (CurrentQuery.GetSelect() != null)
            {
                bool canProcess = ConnectorSetup.ConnectionSettings.GetFlag("CanProcessQuery", true);
                SelectQuery pe = CurrentQuery.GetSelect();
                if (!canProcess && (pe.Where != null || pe.OrderBy.Size() > 0 || pe.Joins.Size() > 0))
                {
                    return true;
                }

                // A missing list of extra names is treated as empty, so every aggregate column
                // counts.
                string[] extraNames = ConnectorSetup.ExtraSchemaNames;
                if (extraNames == null)
                {
                    extraNames = new string[0];
                }

                pf = CurrentQuery.GetSelect().GroupBy.Size() > 0;
                if (!pf)
                {
                    foreach (SqlArgument column in CurrentQuery.GetSelect().Columns)
                    {
                        if (IsAggregate(column) && !IsExtraColumn(column, extraNames))
                        {
                            pf = true;
                            break;
                        }
                    }
                }

                return pf;
            }

            return false;
        }

        /// <summary>
        /// Matches the column's Name against each extra name, ignoring case.
        /// </summary>
        private bool IsExtraColumn(SqlArgument M, String[] names)
        {
            for (int index = 0; index < names.Length; index++)
            {
                string name = names[index];
                if (M.Name.ToUpper().Equals(name.ToUpper()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only SqlFunction2 arguments named SUM, AVG, MIN, MAX, COUNT or TOTAL, in any case, count
        /// as aggregates.
        /// </summary>
        private bool IsAggregate(SqlArgument M)
        {
            if (M is SqlFunction2)
            {
                String name = ((SqlFunction2)M).Name.ToUpper();
                return (name.Equals("SUM") || name.Equals("AVG") || name.Equals("MIN") || name.Equals("MAX") || name.Equals("COUNT") || name.Equals("TOTAL"));
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the main table and each joined table into M with a CACHE ... WITH TRUNCATE SELECT
        /// * statement. Each column schema is recorded in J under the lowercased cache name, and
        /// each table reference is renamed to that name. The loads go through ExecuteTransaction
        /// with change sets off.
        /// </summary>
        private void LoadTables(DbCache M, ResolveContext l, EntryMap<string, ItemList<ColumnInfo2>> J)
        {
            TextBuilder sv = new TextBuilder();
            CacheConnection connection = Database;
            try
            {
                ItemList<NamedValue> values = new ItemList<NamedValue>();
                string cacheTable = this.GetCacheTableName(l.TableName);
                J.Put(cacheTable.ToLower(), connection.GetColumnSchema(l.TableName));
                sv.Append("CACHE [").Append(cacheTable).Append("] WITH TRUNCATE SELECT * FROM [").Append(l.TableName).Append("] ");
                // The main table's WHERE is copied into the load only when there are no joins.
                // With joins, every table is copied whole and filtering is left to the local
                // query.
                if (l.Joins.Size() <= 0 && l.Where != null)
                {
                    sv.Append(" WHERE ");
                    l.Where.AppendSql(sv, DatabaseProvider.SqliteCsharp.Dialect());
                }

                this.ExecuteTransaction(M, QueryDefinition.Parse(sv.ToString()), values, new int[1], false);

                l.TableName = cacheTable;
                if (l.Joins.Size() > 0)
                {
                    foreach (JoinItem join in l.Joins)
                    {
                        cacheTable = this.GetCacheTableName(join.TableName);
                        J.Put(cacheTable.ToLower(), connection.GetColumnSchema(join.TableName));
                        sv.SetLength(0);
                        sv.Append("CACHE [").Append(cacheTable).Append("] WITH TRUNCATE SELECT * FROM [").Append(join.TableName).Append("]");
                        this.ExecuteTransaction(M, QueryDefinition.Parse(sv.ToString()), values, new int[1], false);
                        join.TableName = cacheTable;
                    }
                }
            }
            catch (Exception cmd)
            {
                // Any load failure is rethrown as one execution error with the original message.
                throw CacheErrors.Create("ExecutionException", "Unable to load the requested data. Detail: {0}", CoreHelpers.GetExceptionMessage(cmd));
            }
        }

        /// <summary>
        /// Wraps the reader so that each row is applied to the index at IndexLocation, and
        /// completion sets the index flag. This happens only for a SELECT, with an index location
        /// configured, when all key columns are selected or CachePartial is true. If wrapping
        /// fails, the flag is set false and the unwrapped reader is returned.
        /// </summary>
        private DataReaderBase ApplyAutoIndex(DataReaderBase M)
        {
            IndexCacheHandler handler = new IndexCacheHandler();
            handler.Owner = this;
            handler.Index = null;
            if (!CoreHelpers.IsNullOrEmpty(Database.GetConnectionProperty("IndexLocation")))
            {
                handler.Index = new ArgumentHolder(Database.GetConnectionProperty("IndexLocation"), Database.GetConnectionProperty("Location"));
            }

            SelectQuery pe = CurrentQuery.GetSelect();
            if ((handler.Index != null) && (pe != null))
            {
                string tableName = MetadataBuilder.StripTableSuffix(pe.TableName);
                ColumnLoader loader = new ColumnLoader(CurrentQuery, Database);
                bool allKeys = MetadataBuilder.HasAllKeyColumns(loader);
                bool cachePartial = BoolParser.Parse(Database.GetConnectionProperty("cachepartial"));
                if (allKeys || cachePartial)
                {
                    handler.Index.Initialize(tableName, loader);
                    try
                    {
                        M = new CallbackDataReader(M, handler.OnRowAdded, handler.OnCompleted);
                    }
                    catch (Exception)
                    {
                        handler.Index.SetFlag(false);
                    }
                }
            }

            return M;
        }

        /// <summary>
        /// Wraps the reader so that rows flow into the cache database as they are read. The cache's
        /// settings supply the options: IsNoLock gives truncate, IsOrdered drop, IsTop incremental
        /// and IsDistinct schema change. Without a source or a SELECT, the reader is returned
        /// unchanged.
        /// </summary>
        internal DataReaderBase ApplyAutoCache(DbCache M, DataReaderBase l)
        {
            AutoCacheContext context = new AutoCacheContext();
            context.Source = M;
            context.Owner = this;
            SelectQuery pe = CurrentQuery.GetSelect();
            if (context.Source != null && pe != null)
            {
                CacheRowHandler handler = new CacheRowHandler();
                handler.Context = context;
                handler.TableName = MetadataBuilder.StripTableSuffix(pe.TableName);
                ColumnLoader loader = new ColumnLoader(CurrentQuery, Database);
                bool allKeys = MetadataBuilder.HasAllKeyColumns(loader);
                bool cachePartial = BoolParser.Parse(Database.GetConnectionProperty("cachepartial"));
                bool truncate = context.Source.GetSettings().IsNoLock();
                bool dropExisting = context.Source.GetSettings().IsOrdered();
                bool incremental = context.Source.GetSettings().IsTop();
                bool alterSchema = context.Source.GetSettings().IsDistinct();

                // The change set and the cache are opened here, before any row is read. The
                // wrapper's completion callback closes both with the reader's outcome.
                if (allKeys || cachePartial)
                {
                    Database.BeginChangeSet(handler.TableName, loader, truncate);
                    if (dropExisting)
                    {
                        context.Source.DropTable(handler.TableName);
                    }

                    try
                    {
                        context.Source.BeginCache(handler.TableName, loader, alterSchema, incremental, Database);
                    }
                    catch (Exception)
                    {
                        // EndCache releases the connection that a failed BeginCache still holds.
                        Database.EndChangeSet(handler.TableName, false);
                        context.Source.EndCache(false);
                        throw;
                    }

                    try
                    {
                        l = new CallbackDataReader(l, context.OnRow, handler.OnFinished);
                    }
                    catch (Exception)
                    {
                        Database.EndChangeSet(handler.TableName, false);
                        context.Source.EndCache(false);
                    }
                }
                else
                {
                    // A projection without CachePartial fails with error 500, before any change
                    // set is started.
                    throw ErrorFactory2.CreateException(500, CacheErrors.Format("The AutoCache property can only be used for queries that cache all columns (not a projection). To cache partially, set CachePartial=True in addition to AutoCache."));
                }
            }

            return l;
        }

        private bool IsAutoCache()
        {
            bool M = Database.IsAutoCache();
            if (M)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs a CACHE statement against the connection's cache database, which must be
        /// configured. A parsed statement that is not a CacheCommand returns an empty reader.
        /// </summary>
        private DataReaderBase ExecuteCacheStatement(QueryDefinition M, ItemList<NamedValue> l, int[] J)
        {
            DbCache pf = Database.CacheDatabase;
            if (pf == null)
            {
                throw CacheErrors.Create("ExecutionException", "Cannot execute command: Cache has not been configured.");
            }

            if (!(M.Statement is CacheCommand))
            {
                return new ListDataReader();
            }

            CacheCommand cmd = (CacheCommand)M.Statement;
            // A CACHE command without a query is valid only as a transaction control or rename.
            if (cmd.Query == null)
            {
                if (!cmd.HasTransaction() && !cmd.HasRename())
                {
                    throw CacheErrors.Create("ExecutionException", "Invalid query [{0}].", M.GetText());
                }
            }

            // A GetDeletedStatement query goes to ExecuteCachedQuery. Any other non-SELECT query
            // is rejected. SELECTs and query-less commands go to ExecuteTransaction with change
            // sets on.
            if (cmd.Query != null && !(cmd.Query is SelectQuery))
            {
                if (cmd.Query is GetDeletedStatement)
                {
                    return this.ExecuteCachedQuery(pf, M, l, J, true);
                }
                else
                {
                    throw CacheErrors.Create("ExecutionException", "Unsupported cache query: {0}", cmd.Query.ToSql());
                }
            }

            return this.ExecuteTransaction(pf, M, l, J, true);
        }

        /// <summary>
        /// Runs the inner query in mode 0 under a temporary interceptor, then applies each result
        /// with UpdateItem to table cmd in M. The finally block restores the previous interceptor
        /// on every path. Only r[0] carries the count, because the returned reader is always empty.
        /// </summary>
        public DataReaderBase ExecuteCachedQuery(DbCache M, QueryDefinition l, ItemList<NamedValue> J, int[] r, bool s)
        {
            r[0] = 0;
            CacheCommand pf = (CacheCommand)l.Statement;
            QueryDefinition pe = QueryDefinition.FromStatement(pf.Query);
            string cmd = pf.TableName;
            QueryPlanner.SetStatement(pe);
            QuerySettings previous = Database.QueryInterceptor;
            int mode = 0;
            Database.QueryInterceptor = new QuerySettings(mode, pe, J, Database);

            try
            {
                try
                {
                    DataReaderBase reader = QueryPlanner.Execute(mode, J, r);
                    // If the target table does not exist, nothing is applied, and an empty reader
                    // is returned before any cache or change set begins.
                    if (!M.TableExists(cmd))
                    {
                        return new ListDataReader();
                    }

                    ColumnLoader loader = new ColumnLoader(pe, Database);
                    // Each option is on if either the statement or the cache's settings request
                    // it.
                    bool alterSchema = pf.AlterSchema || M.GetSettings().IsDistinct();
                    bool incremental = pf.Incremental || M.GetSettings().IsTop();
                    M.BeginCache(cmd, loader, alterSchema, incremental, s ? Database : null);
                    if (s)
                    {
                        Database.BeginChangeSet(cmd, loader, false);
                    }

                    int count = 0;
                    // The loop runs while reader.IsClosed() returns true. Each pass counts an item
                    // only when M.GetLastCount() reports at least one changed row.
                    while (reader.IsClosed())
                    {
                        M.UpdateItem((CacheRequest)reader);

                        if (M.GetLastCount() > 0)
                        {
                            count++;
                        }
                    }

                    M.EndCache(true);
                    if (s)
                    {
                        Database.EndChangeSet(cmd, true);
                    }

                    r[0] = count;
                }
                catch (Exception ex)
                {
                    M.EndCache(false);
                    if (s)
                    {
                        Database.EndChangeSet(cmd, false);
                    }

                    throw ex;
                }
            }
            finally
            {
                Database.QueryInterceptor = previous;
            }

            return new ListDataReader();
        }

        /// <summary>
        /// Handles CACHE statements with transaction control, renames and data loads. A statement
        /// that carries a transaction id runs against the database stored for that id rather than
        /// M. Ids are upper-cased, so they match regardless of case. s decides whether a change set
        /// is opened on Database.
        /// </summary>
        public DataReaderBase ExecuteTransaction(DbCache M, QueryDefinition l, ItemList<NamedValue> J, int[] r, bool s)
        {
            r[0] = 0;
            CacheCommand pf = (CacheCommand)l.Statement;
            if (pf.BeginTransaction || pf.Commit || pf.Rollback)
            {
                if (pf.TransactionId == null || pf.TransactionId.Length <= 0)
                {
                    throw CacheErrors.Create("ExecutionException", "Transaction Id was missing.");
                }
            }

            DbCache pe;
            string cmd;
            if (pf.TransactionId != null && pf.TransactionId.Length > 0)
            {
                // BEGIN opens a new cache database, suspended and with autocommit off, and stores
                // it under the id. A second BEGIN with an open id fails.
                if (pf.BeginTransaction)
                {
                    if (transactions.ContainsKey(pf.TransactionId.ToUpper()))
                    {
                        throw CacheErrors.Create("ExecutionException", "Transaction [{0}] is already open.", pf.TransactionId);
                    }

                    pe = Database.CreateCacheDatabase();
                    transactions.Put(pf.TransactionId.ToUpper(), pe);
                    pe.IsSuspended = true;
                    pe.OpenConnection();
                    pe.GetConnection().SetAutoCommit(false);
                    return new ListDataReader();
                }

                M = transactions.Get(pf.TransactionId.ToUpper());
                if (M == null)
                {
                    throw CacheErrors.Create("ExecutionException", "The transaction [{0}] does not exist.", pf.TransactionId);
                }

                // COMMIT and ROLLBACK finish the stored transaction, close its connection and
                // remove the id, so a later statement using that id fails as missing.
                if (pf.Commit)
                {
                    M.GetConnection().CommitTransaction();
                    M.CloseConnection();
                    transactions.Remove(pf.TransactionId.ToUpper());
                    return new ListDataReader();
                }

                if (pf.Rollback)
                {
                    M.GetConnection().RollbackTransaction();
                    M.CloseConnection();
                    transactions.Remove(pf.TransactionId.ToUpper());
                    return new ListDataReader();
                }
            }

            // A rename registers the new name on M and retargets the command, so any load that
            // follows writes to the new name.
            if (pf.NewTableName != null && pf.NewTableName.Length > 0)
            {
                M.SetEntry(pf.TableName, pf.NewTableName);
                pf.TableName = pf.NewTableName;
            }

            if (pf.Query == null)
            {
                return new ListDataReader();
            }

            QueryDefinition query = QueryDefinition.FromStatement(pf.Query);
            cmd = pf.TableName;
            QueryPlanner.SetStatement(query);

            QuerySettings previous = Database.QueryInterceptor;
            int mode = 0;
            // SchemaOnly runs the inner query in mode 2. Otherwise mode 0 is used.
            if (pf.SchemaOnly)
            {
                mode = 2;
            }

            Database.QueryInterceptor = new QuerySettings(mode, query, J, Database);
            DataReaderBase reader = QueryPlanner.Execute(mode, J, r);
            ColumnLoader loader = new ColumnLoader(query, Database);
            QueryOptions options = M.GetSettings();
            // Each option is on if either the statement or the cache's settings request it. For
            // example, pf.WithTruncate false with IsNoLock true still truncates.
            bool truncate = pf.WithTruncate || options.IsNoLock();
            bool dropExisting = pf.DropExisting || options.IsOrdered();
            bool incremental = pf.Incremental || options.IsTop();
            bool alterSchema = pf.AlterSchema || options.IsDistinct();
            bool continueOnError = pf.ContinueOnError || options.IsPooled();
            bool failed = false;
            int count = 0;

            try
            {
                try
                {
                    if (s)
                    {
                        Database.BeginChangeSet(cmd, loader, truncate);
                    }

                    if (dropExisting)
                    {
                        M.DropTable(cmd);
                    }

                    // The order is fixed: open the change set, drop if requested, begin the cache,
                    // then clear the table if truncating. Truncating loads write with SetItem, and
                    // all others use SaveItem.
                    M.BeginCache(cmd, loader, alterSchema, incremental, s ? Database : null);
                    if (truncate)
                    {
                        M.ClearTable();
                    }

                    TextBuilder errors = new TextBuilder();
                    while (reader.IsClosed())
                    {
                        try
                        {
                            if (truncate)
                            {
                                M.SetItem((CacheRequest)reader);
                            }
                            else
                            {
                                M.SaveItem((CacheRequest)reader);
                            }
                        }
                        catch (Exception ex)
                        {
                            // With continueOnError, a failed row is recorded with its 1-based
                            // number, and the loop goes on. count still increases for failed rows.
                            if (continueOnError)
                            {
                                errors.Append("Failed to cache row [").Append(count + 1).Append("] ").Append(CoreHelpers.GetExceptionMessage(ex)).Append(Environment.NewLine);
                            }
                            else
                            {
                                throw ex;
                            }
                        }

                        count++;
                    }

                    // Recorded row errors are thrown together after the loop, so the load still
                    // ends as failed. For example, if row 3 of 5 fails, the message begins "Failed
                    // to cache row [3]", and r[0] is not set.
                    if (errors.Length() > 0)
                    {
                        throw new Exception(errors.ToString());
                    }

                    failed = false;
                    r[0] = count;
                }
                catch (Exception ex)
                {
                    Exception error = ex;
                    // Only the statement's own Incremental flag, not the settings flag, adds the
                    // number of rows processed before the failure to the message.
                    if (count > 0 && pf.Incremental)
                    {
                        error = new Exception(CoreHelpers.GetExceptionMessage(ex) + " Cache update affected: " + count + ".");
                    }

                    Database.Log("Cache failed: " + CoreHelpers.GetExceptionMessage(error), 1);
                    failed = true;
                    throw error;
                }
            }
            finally
            {
                if (s)
                {
                    // The change set and EndCache both receive the real outcome.
                    Database.EndChangeSet(cmd, !failed);
                }

                // The cache is ended with the same outcome as the change set. The previous
                // interceptor is then restored and the source reader reset, on success or failure.
                M.EndCache(!failed);
                Database.QueryInterceptor = previous;
                reader.Reset();
            }

            return new ListDataReader();
        }

        /// <summary>
        /// Looks only at the statement's table name. Unparsed queries never count as cache tables.
        /// </summary>
        private bool IsCacheTable(QueryDefinition M)
        {
            if (M.Statement == null)
            {
                return false;
            }

            string tableName = M.Statement.TableName;
            return MetadataBuilder.IsCacheName(tableName);
        }

        /// <summary>
        /// Looks only at the statement's table name. Unparsed queries never count as temp tables.
        /// </summary>
        private bool IsTempTable(QueryDefinition M)
        {
            if (M.Statement == null)
            {
                return false;
            }

            string tableName = M.Statement.TableName;
            return MetadataBuilder.IsTempName(tableName);
        }

        /// <summary>
        /// Cache-table queries need a configured cache database and run with the temp-table
        /// behaviour off.
        /// </summary>
        private DataReaderBase ExecuteInCache(QueryDefinition M, int l, ItemList<NamedValue> J, int[] r)
        {
            DbCache s = Database.CacheDatabase;
            if (s == null)
            {
                throw CacheErrors.Create("ExecutionException", "Cannot execute command: Cache has not been configured.");
            }

            return this.ExecuteInTempDatabase(s, M, l, J, r, false);
        }

        /// <summary>
        /// The temp database is created on first use and then reused from Database.
        /// </summary>
        private DataReaderBase ExecuteInTemp(QueryDefinition M, int l, ItemList<NamedValue> J, int[] r)
        {
            DbCache s = Database.TempDatabase;
            if (s == null)
            {
                s = Database.CreateTempDatabase();
            }

            return this.ExecuteInTempDatabase(s, M, l, J, r, true);
        }

        /// <summary>
        /// Strips the table name in place, then renders, re-parses and quotes the statement for
        /// database M. Structured queries return a reader, and the connection stays open for it.
        /// Other statements run as commands that write their count to s[0] and release the
        /// connection.
        /// </summary>
        public DataReaderBase ExecuteInTempDatabase(DbCache M, QueryDefinition l, int J, ItemList<NamedValue> r, int[] s, bool d)
        {
            s[0] = 0;
            string e = this.GetCacheTableName(l.Statement.TableName);
            l.Statement.TableName = e;
            string pe = M.QuoteName(QueryDefinition.Parse(l.Render()));
            M.OpenConnection();
            try
            {
                // Only temp-table INSERTs into a table that does not exist create the table first.
                if (d && l.GetInsert() != null)
                {
                    if (!M.TableExists(e))
                    {
                        bool flexible = ConnectorSetup.ConnectionSettings.IsEnabled("flexibleschema");
                        // Without flexibleschema, the table is created from the source schema by a
                        // schema-only CACHE load, and change sets are off for that load.
                        if (!flexible)
                        {
                            string ma = "CACHE SCHEMA ONLY SELECT * FROM [" + e + "]";
                            try
                            {
                                this.ExecuteTransaction(M, QueryDefinition.Parse(ma), new ItemList<NamedValue>(), new int[1], false);
                            }
                            catch (Exception ex)
                            {
                                Database.Log("Executed query: " + ma + ". ", 1);
                                Database.Log("Temp database failed: " + CoreHelpers.GetExceptionMessage(ex) + ".", 1);
                                throw CacheErrors.Create("ExecutionException", "Unable to create the table in the temp database. Detail: {0}", CoreHelpers.GetExceptionMessage(ex));
                            }
                        }
                        else
                        {
                            // With flexibleschema, the table is built from the INSERT's own
                            // columns: a numeric value gives a double column, and anything else
                            // gives text. For example, a = 5 and b = 'x' produce columns a double
                            // and b text.
                            TextBuilder create = new TextBuilder();
                            Database connection = M.GetConnection();
                            create.Append("CREATE TABLE ").Append(connection.QuoteIdentifier(e)).Append(" (");
                            bool first = true;
                            foreach (SqlArgument column in l.GetInsert().Columns)
                            {
                                if (!first)
                                {
                                    create.Append(", ");
                                }

                                string columnName = column.Name;
                                string columnType = column.Value.Kind == ValueKind.Number ? "double" : "text";
                                create.Append(connection.QuoteIdentifier(columnName)).Append(" ").Append(columnType);
                                first = false;
                            }

                            create.Append(")");
                            M.ExecuteCommand(create.ToString(), new ItemList<NamedValue>());
                        }
                    }
                }

                if (this.IsStructuredQuery(l))
                {
                    CommandBehavior cmd = DataTypeHelper.ToCommandBehavior(J) | CommandBehavior.KeyInfo;
                    IDataReader reader = M.ExecuteReader(pe, cmd, r);
                    return new SchemaDataReader(M, reader);
                }

                s[0] = M.ExecuteCommand(pe, r);
                M.ReleaseConnection();
                return new ListDataReader();
            }
            catch (Exception ex)
            {
                Database.Log("Executed query: " + pe + ". ", 1);
                string prefix = d ? "Temp database failed: " : "Cache failed: ";
                Database.Log(prefix + CoreHelpers.GetExceptionMessage(ex) + ".", 1);
                M.ReleaseConnection();
                throw ErrorFactory2.PassThrough(ex);
            }
        }

        /// <summary>
        /// Returns cache-table queries unchanged. Any other query is cloned from CurrentQuery, not
        /// from M, and its table renamed with EnsureCacheName. The only caller passes CurrentQuery.
        /// </summary>
        private QueryDefinition ToCacheQuery(QueryDefinition M)
        {
            if (this.IsCacheTable(M))
            {
                return M;
            }

            if (CurrentQuery.Statement == null)
            {
                throw CacheErrors.Create("ExecutionException", "Nontext commands cannot be executed in the cache.");
            }

            ResolveContext pK = CurrentQuery.Statement.Clone();
            pK.TableName = MetadataBuilder.EnsureCacheName(pK.TableName);
            return QueryDefinition.FromStatement(pK);
        }

        /// <summary>
        /// With AutoCache on, the preload fills the connection's cache database. Otherwise it fills
        /// a new one built from the cache provider and connection string.
        /// </summary>
        private DataReaderBase PreloadCache()
        {
            DbCache pK = null;
            if (this.IsAutoCache())
            {
                pK = Database.CacheDatabase;
            }
            else
            {
                pK = new DbCache(Database.GetCacheProvider(), Database.GetCacheConnectionString());
            }

            pK.Logger = Database;
            // Above verbosity 10, connection reuse is turned off for this database.
            if (Database.GetVerbosity() > 10)
            {
                pK.ReuseConnection = false;
            }

            // Stored as the scratch database, which ExecutePersistent reads when neither offline
            // mode nor AutoCache is on.
            Database.ScratchDatabase = pK;
            // The preload SQL is prefixed with CACHE WITH TRUNCATE, so every preload replaces the
            // table's contents. A null parameter list is passed as an empty one.
            QueryDefinition l = QueryDefinition.Parse("CACHE WITH TRUNCATE " + CurrentQuery.GetPreloadStatement().Sql);
            int[] J = new int[1];
            return this.ExecuteTransaction(pK, l, this.parameters != null ? this.parameters : new ItemList<NamedValue>(), J, false);
        }

        /// <summary>
        /// Reads persistent SQL from the cache database in offline or AutoCache mode, and from the
        /// scratch database otherwise. It fails if that database is not set. On success the
        /// connection stays open for the returned reader, and on failure it is released.
        /// </summary>
        private DataReaderBase ExecutePersistent(int M, ItemList<NamedValue> l, int[] J)
        {
            DbCache r = null;
            if (this.IsOfflineMode() || this.IsAutoCache())
            {
                r = Database.CacheDatabase;
            }
            else
            {
                r = Database.ScratchDatabase;
            }

            if (r == null)
            {
                throw CacheErrors.Create("ExecutionException", "Cannot execute command: Cache has not been configured.");
            }

            try
            {
                r.OpenConnection();
                string s = CurrentQuery.GetPersistentStatement().TableName;

                IDataReader d = r.ExecuteReader(CurrentQuery.GetPersistentStatement().Sql, CommandBehavior.KeyInfo, this.parameters);
                ItemList<ColumnInfo2> k = new ItemList<ColumnInfo2>();
                try
                {
                    k = Database.GetTableSchema(s);
                }
                catch (Exception)
                {
                }

                return new SchemaDataReader(r, d);
            }
            catch (Exception ex)
            {
                r.ReleaseConnection();
                throw ErrorFactory2.PassThrough(ex);
            }
        }

        private bool IsOfflineMode()
        {
            bool l = Database.IsOffline();

            return l;
        }

        /// <summary>
        /// Refreshes the metadata database and runs the metadata SQL against it, returning values
        /// without conversion.
        /// </summary>
        private DataReaderBase ExecuteMetadataQuery()
        {
            Database.PrepareMetadataDb();
            DbCache sd = Database.MetadataDatabase;
            try
            {
                sd.OpenConnection();
                Database.RefreshMetadata();
                if (sd != null)
                {
                    IDataReader reader = sd.ExecuteReader(CurrentQuery.GetMetadataStatement().Sql, CommandBehavior.Default, this.parameters);
                    SchemaDataReader result = new SchemaDataReader(sd, reader);
                    result.SetConvertValues(false);
                    return result;
                }
            }
            catch (Exception ex)
            {
                String[] tables = new String[] { "asys_tables", "asys_tablecolumns", "asys_procedures", "asys_procedureparameters", "asys_constraints", "asys_constraintcolumns" };
                for (int d = 0; d < tables.Length; d++)
                {
                    try
                    {
                        sd.DropTable(tables[d]);
                    }
                    catch (Exception)
                    {
                    }
                }

                sd.ReleaseConnection();
                throw ErrorFactory2.PassThrough(ex);
            }

            return new ListDataReader();
        }

        /// <summary>
        /// When ParseSql is off, every query counts as structured, because the text cannot be
        /// classified. Otherwise only SELECT, EXEC, metadata and persistent statements count. This
        /// decides whether callers return a reader or a row count.
        /// </summary>
        private bool IsStructuredQuery(QueryDefinition M)
        {
            if (!ConnectorSetup.ConnectionSettings.GetFlag("ParseSql", true))
            {
                return true;
            }

            return M.GetSelect() != null || M.GetExecute() != null || M.GetMetadataStatement() != null || M.GetPersistentStatement() != null;
        }

        private string GetCacheTableName(string M)
        {
            string r = MetadataBuilder.StripTableSuffix(M);

            return r;
        }

        private DataReaderBase ExecuteSystemQuery()
        {
            DataReaderBase pK = Database.CreateCommand(CurrentQuery, parameters);
            return pK;
        }

        /// <summary>
        /// True for a SELECT whose table name starts with "sys_", ignoring case, so SYS_TABLES
        /// matches.
        /// </summary>
        public static bool IsSystemQuery(QueryDefinition M)
        {
            if (M.GetSelect() != null && M.GetSelect().TableName.ToLower().StartsWith("sys_"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Static, so every executor in the process shares the open transactions. Keys are the
        /// upper-cased ids.
        /// </summary>
        private static EntryMap<string, DbCache> transactions = new EntryMap<string, DbCache>();

        /// <summary>
        /// Callbacks for the auto-index reader: each row is applied to the index with the owner's
        /// Database, and completion sets the index flag.
        /// </summary>
        private sealed class IndexCacheHandler
        {
            public ArgumentHolder Index;
            public CacheQueryExecutor Owner;

            public void OnRowAdded(CacheRequest M)
            {
                this.Index.Apply(M, Owner.Database);
            }

            public void OnCompleted(bool M)
            {
                this.Index.SetFlag(M);
            }
        }

        /// <summary>
        /// Row callback for the auto-cache reader, which saves each row into the source cache.
        /// </summary>
        private sealed class AutoCacheContext
        {
            public CacheQueryExecutor Owner;
            public DbCache Source;

            public void OnRow(CacheRequest M)
            {
                Source.SaveItem(M);
            }
        }

        private sealed class CacheRowHandler
        {
            public AutoCacheContext Context;
            public string TableName;

            /// <summary>
            /// Ends the change set and then the cache, both with the reader's final success flag.
            /// </summary>
            public void OnFinished(bool M)
            {
                this.Context.Owner.Database.EndChangeSet(TableName, M);
                this.Context.Source.EndCache(M);
            }
        }
    }
}
