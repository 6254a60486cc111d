/*
 * Buffers the pages of one query result in a fixed ring of slots, so later pages can be requested
 * while earlier ones are still being read. StartFetch issues the first request. Each time a slot's
 * query reports a new "rows@next" token, its HandleEvent leads to FetchNextPage, which requests
 * the following page into the next slot of the ring. Readers go through readIndex with
 * GetCurrentRows or TakeRows; these call LoadPage, which drains a slot's pending query and splits
 * schema rows from data rows. An instance semaphore with one permit per slot caps pages requested
 * but not yet loaded. A static table of five-permit semaphores, keyed by each connection's
 * "_userconnection" property, caps work per connection, and LoadPage releases one permit of each.
 */
using System;
using System.Threading;

using EvdeFen.Sql;

namespace App.DataAccess {
	internal class PageResultCache {
	    /// <summary>
	    /// The slot is passed to ExecuteRequest as its callback.
	    /// </summary>
	    internal sealed class PageSlot : PageCallback {
	        private PageResultCache owner;
	        /// <summary>
	        /// Values set in this class: 0 means free, or taken with more pages to come; 1 means a
	        /// request is in flight; 2 means final, either because the request gave no pending
	        /// query or because the last page was taken.
	        /// </summary>
	        public int state = 0;
	        public PendingQuery pendingQuery = null;
	        public ItemList<ResultRow> rows = new ItemList<ResultRow>();
	        public string nextToken = null;
	        /// <summary>
	        /// Ring position, set once by the first constructor and used by NextSlot to find the
	        /// following slot.
	        /// </summary>
	        public int index = 0;
	
	        public PageSlot(PageResultCache cache) {
	            owner = cache;
	        }
	
	        /// <summary>
	        /// Ignores the row event and passes only the request arguments on, so the next-page
	        /// token can be read from them.
	        /// </summary>
	        public void HandleEvent(RowEventArgs eventArgs,RequestArgs requestArgs)
	        {
	        	owner.OnNextTokenChanged(this,requestArgs);
	        }
		}
	
		private PageResultCache.PageSlot[] slots;
		private object context;
		private int initialCount;
		private int requestOption;
		private SQLQuery query;
		private RequestParams requestParams;
		private long lastFetchTicks;
		private DataAccessNodeBase node;
		private ItemList<QueryParameter> parameters;
		private ColumnChecker columns;
		private bool includeSchema;
		private INextPageWatcher nextPageWatcher;
		/// <summary>
		/// readIndex is reduced modulo slots.Length wherever it picks a slot. fetchIndex picks the
		/// slot only in StartFetch; FetchNextPage finds its slot from the reporting slot's position
		/// and only increments fetchIndex.
		/// </summary>
		private int readIndex;
		private int fetchIndex;
		private int maxPageCount;
		/// <summary>
		/// Serializes FetchNextPage, so two token events cannot claim the next slot and bump
		/// fetchIndex at the same time.
		/// </summary>
		private object fetchLock = new object();
		private static int iteratorCounter = 0;
		/// <summary>
		/// Shared by all instances; AcquireSemaphore locks the table itself around its
		/// check-and-insert.
		/// </summary>
		private static LookupTable<string, System.Threading.Semaphore> connectionSemaphores = new LookupTable<string, System.Threading.Semaphore>();

		private System.Threading.Semaphore pageSemaphore = null;
		
	    public PageResultCache(DataAccessNodeBase dataNode, SQLQuery sqlQuery, ItemList<QueryParameter> queryParameters, object requestContext, RequestParams reqParams, int option, int count) {
	    	node = dataNode;
	    	query = sqlQuery;
	    	parameters = queryParameters;
	    	context = requestContext;
	    	requestParams = reqParams;
	    	initialCount = count;
	    	requestOption = option;
	    	readIndex = fetchIndex = 0;
	        // LoadPage separates schema rows only when this flag is set, and SetIncludeSchema can
	        // override it later.
	        includeSchema = !StringUtil.Sc(ConfigAccess.Settings.GetConfigAsString(DbOptions.ResultsIncludeSchema));
	        maxPageCount = ConfigAccess.Settings.GetConfigAsInteger(DbOptions.MaxCachePageCount, 5);
	        slots = new PageResultCache.PageSlot[maxPageCount];
	        
	        // Permits equal the number of slots: StartFetch and each FetchNextPage wait for one,
	        // and LoadPage returns one. With the default of 5, a sixth request for an unloaded
	        // page blocks until some page is loaded.
	        pageSemaphore = new System.Threading.Semaphore(maxPageCount,maxPageCount);
	        
    		for (int slotIndex = 0; slotIndex < maxPageCount; slotIndex++) {
    			slots[slotIndex] = new PageResultCache.PageSlot(this);
    			slots[slotIndex].index = slotIndex;
    		}
	    }
	    
	    /// <summary>
	    /// Wraps rows already in memory. Only slot 0 is created; it is final and has no pending
	    /// query, so LoadPage skips it. GetCurrentRows returns these rows, but TakeRows sees state
	    /// 2 and returns null.
	    /// </summary>
	    public PageResultCache(ItemList<ResultRow> resultRows) {
	        maxPageCount = ConfigAccess.Settings.GetConfigAsInteger(DbOptions.MaxCachePageCount, 5);
	        slots = new PageResultCache.PageSlot[maxPageCount];
	        readIndex = 0;
	        // A fetchIndex of 1 counts slot 0 as already fetched.
	        fetchIndex = 1;
	        slots[readIndex] = new PageResultCache.PageSlot(this);
	        slots[readIndex].rows = resultRows;
	        slots[readIndex].state = 2;
	        pageSemaphore = new System.Threading.Semaphore(maxPageCount,maxPageCount);
	    }
	    
        public static void AcquireSemaphore(IDataConnection connection, RequestParams reqParams) {
        	System.Threading.Semaphore semaphore = null;

        	// Every connection with the same "_userconnection" value shares one semaphore.
        	string connectionKey = connection.GetConnectionProperty("_userconnection");
        	if (StringUtil.Sc(connectionKey))
        	   throw new ReplicationException("mirorel:pageresult:acquire page", "Unknown connection.  Shouldn't happen!");

       		// The check and the insert run under one lock, so two callers racing on a new key
       		// share one semaphore.
       		lock (connectionSemaphores) {
       			if (! connectionSemaphores.ContainsKey(connectionKey)) {
    				// Five permits per key, fixed here and independent of MaxCachePageCount.
    				semaphore = new System.Threading.Semaphore(5, 5);
    				connectionSemaphores.S(connectionKey, semaphore);
    			} else {
    				semaphore = connectionSemaphores.S(connectionKey);
    			}
       		}

      		// Tags the request with a key from 0 to 9 taken from a static counter. For example,
      		// the 13th call (counter 12) writes "2".
      		int iteratorKey = iteratorCounter % 10;
    		
    		iteratorCounter++;
    		
    		reqParams.c("iterator@key", ""+iteratorKey);
    		
    		try {
    			
    			// Waits at most 120000 ms.
    			if (!semaphore.WaitOne(120000)) {
    				throw new ReplicationException("mirorel:iterator", "Timeout.");
    			}
    			
    			
    		} catch(Exception) {
    			// Catches every exception from the try, including the timeout thrown just above,
    			// so callers see this one message in both cases.
    			throw new ReplicationException("mirorel:iterator", "semaphore acquire failed.");
    		}

    		
        }

        /// <summary>
        /// Returns one permit to the semaphore for the connection's key. LoadPage calls this once
        /// per loaded page.
        /// </summary>
        public static void ReleaseSemaphore(IDataConnection connection) {
        	System.Threading.Semaphore semaphore = null;

        	string connectionKey = connection.GetConnectionProperty("_userconnection");
			if (connectionSemaphores.ContainsKey(connectionKey)) {
		       semaphore = connectionSemaphores.S(connectionKey);
            }

		    semaphore.Release(1);
        }
	    
        public ColumnChecker GetColumns() {
            ColumnChecker result = this.columns;
            return result;
        }

        public void StartFetch() {
            // LogPageFetched later logs this time.
            this.lastFetchTicks = Clock.P();
            PageResultCache.PageSlot slot = this.slots[this.fetchIndex];
            
            // Blocks while every page permit is held.
            pageSemaphore.WaitOne();

            slot.pendingQuery = this.node.ExecuteRequest(this.query, this.parameters, this.initialCount, this.context, this.requestParams, this.requestOption, PageFetchMode.B, slot);
            // A null pending query marks the slot final at once, so LoadPage will skip it.
            if (slot.pendingQuery == null) {
                slot.state = 2;
            } else {
                slot.state = 1;
            }
        }

        public ItemList<ResultRow> GetCurrentRows() {
            // readIndex keeps growing as pages are taken; for example, readIndex 7 with 5 slots
            // reads slot 2.
            int position = this.readIndex % this.slots.Length;
            PageResultCache.PageSlot slot = this.slots[position];
            // The first call on a page pulls its rows; later calls find no pending query and
            // return the stored list.
            this.LoadPage(slot);
            ItemList<ResultRow> result = slot.rows;
            return result;
        }

        public int GetRowCount() {
            ItemList<ResultRow> currentRows = this.GetCurrentRows();
            int count;
            // After TakeRows clears a slot's rows, this yields 0.
            if (currentRows != null) {
                count = currentRows.V();
            } else {
                count = 0;
            }

            return count;
        }

        /// <summary>
        /// Reads the current slot's token without loading the slot. OnNextTokenChanged sets it and
        /// TakeRows clears it.
        /// </summary>
        public string GetNextToken() {
            string token = this.slots[this.readIndex % this.slots.Length].nextToken;
            return token;
        }

        public void SetNextPageWatcher(INextPageWatcher watcher) {
        	this.nextPageWatcher = watcher;
        }

        public long GetLastFetchTicks() {
            long result = this.lastFetchTicks;
            return result;
        }

        public ItemList<ResultRow> TakeRows() {
            int position = this.readIndex % this.slots.Length;
            PageResultCache.PageSlot slot = this.slots[position];
            ItemList<ResultRow> result;
            
            // Once the current slot is final, every later call returns null.
            if (slot.state == 2) {
                result = null;
            } else {
                this.LoadPage(slot);
                
                bool lockTaken = false;
                try
                {
                	// Uses the same monitor as LoadPage's lock(slot), so these state changes
                	// cannot interleave with a load of this slot.
                	System.Threading.Monitor.Enter( slot, ref lockTaken);    
	                // With a next token, the slot is freed and readIndex moves on to the following
	                // slot. Without one it is the last page: it stays at readIndex marked 2, and
	                // the next TakeRows returns null.
	                if (!StringUtil.Sc(slot.nextToken)) {
	                    slot.state = 0;
	                    this.readIndex++;
	                } else {
	                    slot.state = 2;
	                }
	
	                result = slot.rows;
	                // Clearing rows, query and token readies the slot for reuse when the ring
	                // wraps back to it.
	                slot.rows = null;
	                slot.pendingQuery = null;
	                slot.nextToken = null;
                }
                finally
                {
   					if ( lockTaken) { System.Threading.Monitor.Exit(slot); }
                } 
            }
            
            return result;
        }

        public void SetIncludeSchema(bool value) {
        	this.includeSchema = value;
        }

        /// <summary>
        /// When the slot has a pending query, this drains it into slot.rows and rebuilds the
        /// instance's columns from any schema rows. Afterwards it clears the query, releases one
        /// page permit and one connection permit, and logs the page.
        /// </summary>
        private void LoadPage(PageResultCache.PageSlot slot) {
            // A slot is loaded only while it holds an unread pending query, so a page that comes
            // back empty, or a slot already taken, does not run this block and its releases again.
            if (slot.pendingQuery != null) {
            	lock(slot) {
                try {
                    string tableName = null;
                    ItemList<ResultRow> schemaRows = new ItemList<ResultRow>();
                    bool readSchema = this.includeSchema;
                    SqlTable table = null;
                    // The table name falls back in order: the statement's table, then for command
                    // type 4 a table named by the original query text, then "DUMMY".
                    if (this.query != null) {
                        if (this.query.GetQuery().GetStatement() != null) {
                            table = this.query.GetQuery().GetStatement().GetTable();
                        } else if (this.query.GetCommandType() == 4) {
                            table = new SqlTable(this.query.GetQuery().GetOriginal());
                        }
                    }

                    if (table == null) {
                        table = new SqlTable("DUMMY");
                    }

                    ItemList<ResultRow> dataRows = new ItemList<ResultRow>();

                    while (!slot.pendingQuery.t() && slot.pendingQuery.Y(-1)) {
                        ResultRow row = slot.pendingQuery.P();
                        if (row == null) {
                            break;
                        }

                        // Rows marked "@isschema" count as schema only while readSchema holds; the
                        // first non-null TableName among them names the table.
                        if (readSchema && row.Hk("@isschema") != null) {
                            if (tableName == null) {
                                tableName = row.Hk("TableName");
                            }

                            schemaRows.Add(row);
                        } else {
                            // Once a data row follows at least one schema row, readSchema turns
                            // off, and later "@isschema" rows count as data. A data row before any
                            // schema row leaves it on.
                            if (readSchema && schemaRows.V() > 0) {
                                readSchema = false;
                            }

                            dataRows.Add(row);
                        }
                    }

                    // Falls back to the query's table when the schema rows gave no name that
                    // passes this test.
                    if (StringUtil.Sc(tableName)) {
                        tableName = table.GetName();
                    }

                    slot.rows = dataRows;
                    // Overwrites the instance-wide columns with each loaded page; a page without
                    // schema rows gives an empty checker.
                    this.columns = PageResultCache.BuildColumns(this.node.GetConnection(), tableName, schemaRows);
                } catch (Exception ex) {
                    // Wraps any failure, including one from BuildColumns; the finally block below
                    // still runs.
                    throw new ReplicationException("MIRORELPageResult", ExceptionFormatter.S(ex));
                } finally {
                    // Runs even when loading fails, so the page's permits are returned and the
                    // slot is not loaded again.
                    slot.pendingQuery = null;
                    this.pageSemaphore.Release(1);
                    this.LogPageFetched(slot.nextToken, slot.rows != null ? slot.rows.V() : 0);
                    PageResultCache.ReleaseSemaphore(this.node.GetConnection());
                }
            }
            }
        }

        internal void OnNextTokenChanged(PageResultCache.PageSlot slot, RequestArgs args) {
            string token = args.aZ("rows@next", false);

            // A fetch starts only for a token that passes this test and differs from the one
            // already stored, so repeated events with the same token request the next page once.
            if (!StringUtil.Sc(token)) {
                if (slot.nextToken == null || !(slot.nextToken.Equals(token))) {
                    slot.nextToken = token;
                    this.FetchNextPage(slot);
                }
            }
        }

        private PageResultCache.PageSlot NextSlot(PageResultCache.PageSlot slot) {
        	// Wraps around: with 5 slots, slot 4 is followed by slot 0.
        	int position = ( slot.index + 1 ) % this.slots.Length;
            PageResultCache.PageSlot next = this.slots[position];
            
            return next;
        }

        /// <summary>
        /// Requests the page after slot's page into the next ring slot. The wait on pageSemaphore
        /// happens inside fetchLock, so a full ring holds up this fetch and any other token event
        /// until the reader loads a page.
        /// </summary>
        private void FetchNextPage(PageResultCache.PageSlot slot) {
            try
            {
            	// The watcher is told before any lock or permit wait.
            	if ( this.nextPageWatcher != null) {
            		this.nextPageWatcher.OnNextPage();
            	}
            	
               	bool lockTaken = false;
               	try
               	{
                	System.Threading.Monitor.Enter( fetchLock, ref lockTaken);
	               	
	                PageResultCache.PageSlot next = this.NextSlot(slot);
	
					pageSemaphore.WaitOne();	                
	                
					this.fetchIndex++;
	                this.lastFetchTicks = Clock.P();
	                // A copy keeps the shared requestParams unchanged, so each request carries
	                // only its own token.
	                RequestParams nextParams = PageResultCache.CopyParams(this.requestParams);
	                nextParams.c("rows@next", slot.nextToken);
	                
	                // Follow-up pages pass a count of 0, where StartFetch passes initialCount.
	                next.pendingQuery = this.node.ExecuteRequest(this.query, this.parameters, 0, this.context, nextParams, this.requestOption, PageFetchMode.B, next);
	                if (next.pendingQuery == null) {
	                    next.state = 2;
	                } else {
	                    next.state = 1;
	                }
               	}
               	finally
               	{
   					if ( lockTaken) { System.Threading.Monitor.Exit(fetchLock); }
               	}
            }
            catch (Exception ex) {
                // Reports the error with value 0, then rethrows it wrapped, with an empty code.
                this.ReportStatus("Error: " + StringUtil.hK(ex), 0);
                throw new ReplicationException("", ExceptionFormatter.S(ex));
            }
        }

        /// <summary>
        /// A null source gives empty params. Otherwise each key is added to the new object, so
        /// setting a key on the copy leaves the source's entries unchanged.
        /// </summary>
        private static RequestParams CopyParams(RequestParams source) {
            RequestParams copy;
            if (source == null) {
                copy = new RequestParams();
            } else {
                copy = new RequestParams();
                LookupKeyEnumerator keys = source.A();

                while (keys.HZ()) {
                    object key = keys.Hx();
                    copy.c(key, source.X(key));
                }
            }

            return copy;
        }

        /// <summary>
        /// Resolves schema rows into column descriptions and renumbers them by position. Resolved
        /// column i is paired with schema row i, so column 2 takes BaseColumnName from schemaRows
        /// position 2 when that row has one, and otherwise keeps its resolved name.
        /// </summary>
        private static ColumnChecker BuildColumns(IDataConnection connection, string tableName, ItemList<ResultRow> schemaRows) {
            if (schemaRows != null && schemaRows.V() > 0) {
                ColumnResolver resolver = new ColumnResolver(null);
                resolver.SetConnection(connection);
                ColumnInfo[] resolved = resolver.K(tableName, schemaRows, false);
                ColumnInfo[] result = new ColumnInfo[resolved.Length];
                for (int position = 0; position < resolved.Length; position++) {
                    ColumnInfo info = resolved[position];
                    string baseColumnName = schemaRows.Gs(position).Hk("BaseColumnName");
                    if (baseColumnName == null) {
                        baseColumnName = info.GetColumnName();
                    }

                    result[position] = new ColumnInfo(position, info.GetTableName(), info.GetTableAlias(), baseColumnName, info.GetColumnAlias(), info);
                }

                return new ColumnChecker(result);
            } else {
                // Null or empty schema rows give a checker with no columns.
                return new ColumnChecker(new ColumnInfo[0]);
            }
        }

        /// <summary>
        /// Only a connection that is a ReplicationHost receives the message; for any other, nothing
        /// happens.
        /// </summary>
        private void ReportStatus(String message, int value) {
            IDataConnection connection = this.node.GetConnection();
            if (connection is ReplicationHost) {
                ((ReplicationHost)connection).x(message, value);
            }
        }

        /// <summary>
        /// Logs the token, row count and last fetch time. A second entry, carrying the query and an
        /// elapsed value that stays 0, is written only when the token passes the same StringUtil.Sc
        /// test used in TakeRows.
        /// </summary>
        private void LogPageFetched(String token, int rowCount) {
            long elapsed = 0;

            // As in ReportStatus, nothing is logged unless the connection is a ReplicationHost.
            if (!(this.node.GetConnection() is ReplicationHost))
                return;
            OptionsParser.n((ReplicationHost)this.node.GetConnection(), token, rowCount, this.lastFetchTicks);
            if (!StringUtil.Sc(token)) {
                OptionsParser.n((ReplicationHost)this.node.GetConnection(), query.GetQuery(), 0, rowCount, elapsed);
            }
        }
  	}
}
