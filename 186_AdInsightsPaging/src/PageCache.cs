/*
 * Keeps the result pages of one paged query in a fixed ring of slots, and starts fetching the
 * following page as soon as a response carries a new continuation key under rows@next. FetchPage
 * or RequestNextPage attaches a reader to a slot. LoadPage drains that reader into the slot's rows
 * and the cache's schema, and TakeCurrentPage hands the rows out and moves currentPage on. The
 * instance semaphore caps fetched but unread pages at the slot count, because each fetch takes a
 * permit and each LoadPage returns one. Separately, the static AcquireSemaphore and
 * ReleaseSemaphore gate work per connection key with five permits, and LoadPage does the release
 * for that gate.
 */
using EvdeFen.Sql;
using System;
using System.Data.Common;
using System.Threading;

namespace AdInsightsPaging
{
    /// <summary>
    /// Holds a ring of result pages for a long running query and prefetches the following page
    /// as soon as the service reports a continuation key.
    /// </summary>
    internal class PageCache
    {
        /// <summary>
        /// Ring of slots sized by MaxCachePageCount; page numbers map to slots by modulo its
        /// length, so with 5 slots page 7 lives in slot 2.
        /// </summary>
        private Page[] pages;
        /// <summary>
        /// Serializes RequestNextPage, so choosing the slot, bumping nextPage and starting the
        /// fetch happen as one step.
        /// </summary>
        private object fetchLock = new object();

        // cache for fetching.
        private Semaphore pageSemaphore = null;
        private object parameterSource;
        /// <summary>
        /// Passed only to the first fetch in FetchPage; follow-up fetches in RequestNextPage pass 0
        /// instead.
        /// </summary>
        private int maxResults;
        private int minResults;
        private SQLQuery query;
        private ColumnExtras context;
        /// <summary>
        /// Set by Clock.u when a fetch starts, and passed to CacheHelper.a when a page's rows are
        /// recorded.
        /// </summary>
        private long lastFetchTicks;
        private CommandExecutor executor;
        private DataList<EvdeFen.Sql.QueryParameter> hints;
        private ColumnSchema columnSchema;
        private bool includeSchema;
        /// <summary>
        /// Static counter shared by all instances; AcquireSemaphore stores its value modulo 10 as
        /// iterator@key, so the tags cycle 0 through 9.
        /// </summary>
        private static int keyCounter = 0;
        /// <summary>
        /// One semaphore of five permits per _userconnection value, shared by all caches on that
        /// connection key.
        /// </summary>
        private static LookupTable<String, Semaphore> semaphores = new LookupTable<String, Semaphore>();
        private INextPageWatcher nextPageWatcher;
        /// <summary>
        /// Counts pages handed out by TakeCurrentPage; it is never wrapped itself, only reduced
        /// modulo the ring length when a slot is read.
        /// </summary>
        private int currentPage;
        /// <summary>
        /// Slot that FetchPage fills; RequestNextPage increments it but picks its target from the
        /// reporting page's index instead.
        /// </summary>
        private int nextPage;
        private int maxPageCount;

        /// <summary>
        /// One ring slot. state is 0 when free, 1 while a reader is attached, and 2 when no more
        /// rows will come, because the fetch returned no reader or the last page was taken. The
        /// slot is passed to executor.G as owner, so its responses arrive through OnResponse.
        /// </summary>
        internal sealed class Page : IPageOwner
        {
            public int state = 0;
            public RowReader reader = null;
            public DataList<OperationOutput> rows = new DataList<OperationOutput>();
            public String nextKey = null;
            private PageCache owner;
            public int index = 0;

            public Page(PageCache parent)
            {
                owner = parent;
            }

            /// <summary>
            /// Every response for this slot is routed to HandleNextKey, which is what chains each
            /// page to the fetch of the next one.
            /// </summary>
            public void OnResponse(ResponseEventArgs q, DataRow2 p)
            {
                owner.HandleNextKey(this, p);
            }
        }

        /// <summary>
        /// The ring gets maxPageCount slots, each created up front with its own index, and the page
        /// semaphore starts with that many permits free.
        /// </summary>
        public PageCache(CommandExecutor connection, SQLQuery query, DataList<EvdeFen.Sql.QueryParameter> existingHints, object paramSource, ColumnExtras userConn, int min, int max)
        {
            this.executor = connection;
            this.query = query;
            this.hints = existingHints;
            this.parameterSource = paramSource;
            this.context = userConn;
            this.maxResults = max;
            this.minResults = min;
            this.currentPage = 0;
            this.nextPage = 0;
            // Schema rows are kept apart from data rows when StringUtil.UY returns false for the
            // ResultsIncludeSchema setting; SetIncludeSchema can override this later.
            this.includeSchema = ! StringUtil.UY(AppConfig.c.GetConfigAsString(EvdeFen.Sql.DbOptions.ResultsIncludeSchema));
            this.maxPageCount = AppConfig.c.GetConfigAsInteger(EvdeFen.Sql.DbOptions.MaxCachePageCount, 5);

            this.pages = new Page[maxPageCount];
            pageSemaphore = new Semaphore(this.maxPageCount, this.maxPageCount);
            for (int x = 0 ; x < this.maxPageCount; x++)
            {
                pages[x] = new Page(this);
                pages[x].index = x;
            }
        }

        /// <summary>
        /// Wraps a row list that is already complete. Only slot 0 is created, marked 2 with no
        /// reader, so LoadPage leaves it untouched and GetCurrentRows returns the list as given.
        /// The other slots stay null, and no executor or query is set.
        /// </summary>
        public PageCache(DataList<OperationOutput> rt)
        {
            this.maxPageCount = AppConfig.c.GetConfigAsInteger(EvdeFen.Sql.DbOptions.MaxCachePageCount, 5);

            this.pages = new Page[this.maxPageCount];
            this.currentPage = 0;
            this.nextPage = this.currentPage + 1;
            pages[this.currentPage] = new Page(this);
            pages[this.currentPage].rows = rt;
            pages[this.currentPage].state = 2;
            pageSemaphore = new Semaphore(this.maxPageCount, this.maxPageCount);
        }

        /// <summary>
        /// Blocks until the connection key named by the _userconnection property has one of its
        /// five permits free, waiting up to 120000 ms. A key for which StringUtil.UY returns true
        /// is rejected before any lock is taken. The timeout exception raised in the try is itself
        /// caught by the catch below, so callers see the semaphore acquire failed message for both
        /// a timeout and a wait error.
        /// </summary>
        public static void AcquireSemaphore(EvdeFen.Sql.IDataConnection connection, ColumnExtras ctx)
        {
            Semaphore semaphore = null;
            String creator = connection.GetConnectionProperty("_userconnection");
            if ( StringUtil.UY(creator) )
            {
                throw new CacheException("rsb:pageresult:acquire page", "Unknown connection.  Shouldn't happen!");
            }

            // The check and the insert run under one lock, so racing callers share one semaphore.
            lock (semaphores)
            {
                if ( ! semaphores.ContainsKey(creator) )
                {
                    semaphore = new Semaphore(5,5);
                    semaphores.a(creator, semaphore);
                }
                else
                {
                    semaphore = semaphores.H(creator);
                }
            }

            // The tag is written into the caller's context before waiting, so it is set even when
            // the wait then fails.
            int tag = keyCounter % 10;
            keyCounter ++;
            ctx.r("iterator@key", "" + tag);

            try
            {
                bool acquired = semaphore.WaitOne(120000);
                if (! acquired)
                {
                    throw new CacheException("rsb:iterator", "Timeout.");
                }
            }
            catch (Exception)
            {
                throw new CacheException("rsb:iterator", "semaphore acquire failed.");
            }
        }

        /// <summary>
        /// Returns one permit to the key's semaphore. Precondition: AcquireSemaphore has run for
        /// the same key, since without a registered semaphore Release is called on null and throws.
        /// Called at the end of every LoadPage that had a reader.
        /// </summary>
        public static void ReleaseSemaphore(EvdeFen.Sql.IDataConnection connection)
        {
            Semaphore semaphore = null;
            String creator = connection.GetConnectionProperty("_userconnection");
            if ( semaphores.ContainsKey(creator) )
            {
                semaphore = semaphores.H(creator);
            }

            semaphore.Release(1);
        }

        /// <summary>
        /// Holds the schema built by the last LoadPage that read a reader, and is null until then.
        /// </summary>
        public ColumnSchema GetColumns()
        {
            ColumnSchema information = this.columnSchema;
            return (information);
        }

        /// <summary>
        /// Starts the first fetch into slot nextPage with the full maxResults limit. The permit is
        /// taken before the fetch and given back by LoadPage once the rows are read, so this call
        /// blocks while every permit is in use.
        /// </summary>
        public void FetchPage()
        {
            this.lastFetchTicks = Clock.u();
            Page rp = pages[nextPage];
            pageSemaphore.WaitOne();
            rp.reader = this.executor.G(this.query, this.hints, maxResults, parameterSource, this.context, minResults, FetchMode.UU, rp);
            if ( rp.reader == null )
            {
                rp.state = 2;
            }
            else
            {
                rp.state = 1;
            }
        }

        /// <summary>
        /// Drains the current slot's reader on first access; later calls return the same rows
        /// without reading again.
        /// </summary>
        public DataList<OperationOutput> GetCurrentRows()
        {
            int base1 = this.currentPage % pages.Length;
            Page rp = pages[base1];
            LoadPage(rp);
            return (rp.rows);
        }

        /// <summary>
        /// Returns 0 when the current slot has no row list, as after TakeCurrentPage has cleared
        /// it.
        /// </summary>
        public int GetCurrentRowCount()
        {
            DataList<OperationOutput> rt = this.GetCurrentRows();
            if ( rt != null )
            {
                return (rt.F());
            }

            return (0);
        }

        /// <summary>
        /// Reads the key straight from the slot without loading it, so it is still null if no
        /// response carrying rows@next has arrived yet.
        /// </summary>
        public String GetCurrentNextKey()
        {
            String queryId = pages[this.currentPage % pages.Length].nextKey;
            return (queryId);
        }

        public void SetNextPageWatcher(INextPageWatcher watcher)
        {
            this.nextPageWatcher = watcher;
        }

        public long GetLastFetchTicks()
        {
            long creation = this.lastFetchTicks;
            return creation;
        }

        /// <summary>
        /// Hands out the current page's rows and clears the slot. When StringUtil.UY returns false
        /// for the slot's next key, the slot goes back to 0 and currentPage moves on, so the next
        /// call reads the following slot. Otherwise the slot is marked 2 and later calls on it
        /// return null. A slot already at 2 returns null without loading.
        /// </summary>
        public DataList<OperationOutput> TakeCurrentPage()
        {
            int base1 = this.currentPage % pages.Length;
            Page rp = pages[base1];
            if ( rp.state == 2 )
            {
                return (null);
            }

            this.LoadPage(rp);

            // Locks the slot, the same lock LoadPage takes, so clearing it cannot overlap another
            // thread draining its reader.
            lock (rp)
            {
                if ( ! StringUtil.UY(rp.nextKey) )
                {
                    rp.state = 0;
                    this.currentPage ++;
                }
                else
                {
                    rp.state = 2;
                }

                DataList<OperationOutput> rt = rp.rows;
                rp.rows = null;
                rp.reader = null;
                rp.nextKey = null;
                return (rt);
            }
        }

        public void SetIncludeSchema(bool schema)
        {
            this.includeSchema = schema;
        }

        /// <summary>
        /// Reads the rows from the page's reader once. A page whose reader has already been read,
        /// or that never had one, is returned as it is, with no reading and no permits released.
        /// </summary>
        private void LoadPage(Page page)
        {
            // No reader means the slot was already read, never fetched, or marked finished;
            // returning here also keeps permits from being released twice.
            if ( page.reader == null )
            {
                return;
            }

            lock (page)
            {
            bool schema = includeSchema;

            try
            {
                String table = null;

                SqlTable tableInformation = null;
                // The fallback table name comes from the parsed statement, or for an imported
                // query from its original text, or else DUMMY. It is used only when no schema row
                // supplied TableName.
                if (query != null)
                {
                    if ( query.GetQuery().GetStatement() != null )
                    {
                        tableInformation = query.GetQuery().GetStatement().GetTable();
                    }
                    else if ( query.GetCommandType() == SQLQueryType.Imported_SQLQuery )
                    {
                        tableInformation = new SqlTable(query.GetQuery().GetOriginal());
                    }
                }

                if ( tableInformation == null )
                {
                    tableInformation = new SqlTable("DUMMY");
                }

                DataList<OperationOutput> list = new DataList<OperationOutput>();
                DataList<OperationOutput> schemaList = new DataList<OperationOutput>();
                while (! page.reader.B() && page.reader.C(-1))
                {
                    OperationOutput current = page.reader.o();
                    if ( current == null )
                    {
                        break;
                    }
                    // Rows flagged @isschema go to the schema list while schema is still true, and
                    // the first TableName seen names the table.
                    if (schema && current.lb("@isschema") != null)
                    {
                        if ( table == null )
                        {
                            table = current.lb("TableName");
                        }
                        schemaList.Add(current);
                    }
                    else
                    {
                        // Once a data row follows at least one schema row, schema is switched off,
                        // so later @isschema rows are kept as data. Data rows seen before any
                        // schema row leave it on.
                        if ( schema && schemaList.F() > 0 )
                        {
                            schema = false;
                        }
                        list.Add(current);
                    }
                }

                if ( StringUtil.UY(table) )
                {
                    table = tableInformation.GetName();
                }

                page.rows = list;
                // Overwrites the cache-wide schema on every load, so GetColumns reflects the page
                // read last.
                this.columnSchema = BuildColumnSchema(this.executor.GetConnection(), table, schemaList);
            }
            catch (Exception ix)
            {
                throw new CacheException("RSBPageResult", ExceptionHelper.B(ix));
            }
            finally
            {
                // These steps run even when reading throws. The reader is dropped so the slot is
                // not read again, one page permit and one connection permit are returned, and
                // stats are recorded with the slot's next key and row count.
                page.reader = null;
                this.pageSemaphore.Release(1);
                this.RecordPageStats(page.nextKey, page.rows != null ? page.rows.F() : 0);
                ReleaseSemaphore(executor.GetConnection());
            }
            }
        }

        /**
         * Stores a newly reported continuation key and starts fetching the following page.
         */
        internal void HandleNextKey(Page page, DataRow2 args)
        {
            String queryId = args.vz("rows@next", false);

            // A fetch starts only when StringUtil.UY returns false for the key and the key differs
            // from the one the slot already holds, so a repeated key in later responses does not
            // start a second fetch.
            if ( !StringUtil.UY(queryId) )
            {
                if ( page.nextKey == null || ! page.nextKey.Equals(queryId) )
                {
                    page.nextKey = queryId;
                    RequestNextPage(page);
                }
            }
        }

        /**
         * Returns the page slot that follows the given one.
         */
        private Page NextPageSlot(Page page)
        {
            // Wraps around the ring: with 5 slots, slot 4 is followed by slot 0.
            int idx = (page.index + 1) % pages.Length;
            Page next = pages[idx];
            return (next);
        }

        /**
         * Fetches the page for the continuation key held by the given page.
         */
        private void RequestNextPage(Page page)
        {
            try
            {
                if (this.nextPageWatcher != null)
                {
                    this.nextPageWatcher.OnNextPage();
                }

                // If all page permits are taken, WaitOne blocks here while still holding
                // fetchLock, so other fetch requests wait until LoadPage frees a slot.
                lock (fetchLock)
                {
                    Page target = this.NextPageSlot(page);
                    this.pageSemaphore.WaitOne();
                    this.nextPage ++;
                    this.lastFetchTicks = Clock.u();
                    // A separate copy of the context carries the continuation key as rows@next, so
                    // the key is not added to this.context itself.
                    ColumnExtras ctx = CopyContext(this.context);
                    ctx.r("rows@next", page.nextKey);

                    // The target slot is the owner here, so its own responses continue the chain
                    // to the slot after it.
                    target.reader = this.executor.G(this.query, this.hints, 0, parameterSource, ctx, minResults, FetchMode.UU, target);
                    if ( target.reader == null )
                    {
                        target.state = 2;
                    }
                    else
                    {
                        target.state = 1;
                    }
                }
            }
            catch (Exception ix)
            {
               // Any failure here, including one from the watcher, is reported through
               // ReportStatus with page 0 and rethrown as a CacheException.
               this.ReportStatus("Error: " + StringUtil.li(ix), 0);
               throw new CacheException("", ExceptionHelper.B(ix));
            }
        }

        /// <summary>
        /// Builds a new instance holding every entry of the given context, or an empty one for
        /// null.
        /// </summary>
        private static ColumnExtras CopyContext(ColumnExtras ctx)
        {
            if (ctx == null)
            {
                return (new ColumnExtras());
            }

            ColumnExtras result = new ColumnExtras();
            KeyEnumerator it = ctx.B();
            while (it.lz())
            {
                object name = it.lg();
                result.r(name, ctx.B(name));
            }

            return (result);
        }

        /// <summary>
        /// With no schema rows the result is an empty ColumnSchema. Otherwise ColumnReader builds
        /// the columns for the table, and each is rebuilt at the same position, keeping table and
        /// alias data but taking its name from the BaseColumnName entry when that is not null.
        /// </summary>
        private static ColumnSchema BuildColumnSchema(EvdeFen.Sql.IDataConnection cnn, String table, DataList<OperationOutput> schema)
        {
            ColumnSchema information;
            if ( schema != null && schema.F() > 0 )
            {
                ColumnReader actual = new ColumnReader(null);
                actual.SetConnection(cnn);
                ColumnInfo[] columns = actual.M(table, schema, false);
                ColumnInfo[] chosen = new ColumnInfo[columns.Length];
                for (int x = 0, c = columns.Length; x < c; x ++)
                {
                    ColumnInfo column = columns[x];

                    /**
                     * Look up the original column name.
                     */
                    String realName = schema.mJ(x).lb("BaseColumnName");
                    if ( realName == null )
                    {
                        realName = column.GetColumnName();
                    }

                    chosen[x] = new ColumnInfo(x, column.GetTableName(), column.GetTableAlias(), realName, column.GetColumnAlias(), column);
                }

                information = new ColumnSchema(chosen);
            }
            else
            {
                information = new ColumnSchema(new ColumnInfo[0]);
            }

            return (information);
        }

        /// <summary>
        /// Sends a status only through an ApiConnection; for any other connection it does nothing.
        /// </summary>
        private void ReportStatus(String queryId, int page)
        {
            EvdeFen.Sql.IDataConnection cnn = executor.GetConnection();

            if (cnn is ApiConnection)
            {
                ((ApiConnection)cnn).g(queryId, page);
            }
        }

        /// <summary>
        /// The second argument is the row count of the page just read. CacheHelper.p runs only when
        /// StringUtil.UY returns false for the key, with elapsed always passed as 0.
        /// </summary>
        private void RecordPageStats(String queryId, int page)
        {
            long elapsed = 0L;
            // As in ReportStatus, nothing is recorded unless the connection is an ApiConnection.
            if (!(executor.GetConnection() is ApiConnection))
            {
                return;
            }
            CacheHelper.a((ApiConnection)executor.GetConnection(), queryId, page, lastFetchTicks);
            if (!StringUtil.UY(queryId))
            {
                CacheHelper.p((ApiConnection)executor.GetConnection(), this.query.GetQuery(), 0, page, elapsed);
            }
        }
    }
}
