/*
 * Pages a query result through a fixed ring of slots, so later pages are fetched ahead while the
 * caller drains earlier ones. ExecuteQuery starts the first page. Whenever the executor reports a
 * continuation key through a slot's callback, HandleNextKey starts the next page into the
 * following ring slot. GetCurrentRows and TakeCurrentRows read the slot at readIndex, draining its
 * cursor into rows and splitting off schema rows that build the ColumnSet. A semaphore sized to
 * the ring is taken before each fetch and given back once that page's cursor is drained, which
 * bounds how many undrained fetches exist. Static methods separately hand out at most five permits
 * per user connection.
 */
using EvdeFen.Sql;
using System;
using System.Threading;
namespace App.SapSchemaGenerator
{
    internal class PageResult
    {
        /// <summary>
        /// Slot lifecycle: Free slots can take a new fetch, Loading slots hold an open cursor, and
        /// Done slots have no further cursor and, once their rows are taken, mark the end of the
        /// result.
        /// </summary>
        private const int StateFree = 0;
        private const int StateLoading = 1;
        private const int StateDone = 2;

        /// <summary>
        /// Ring of pages sized by MaxCachePageCount, default 5; readIndex keeps growing and is
        /// reduced modulo the ring length on each lookup.
        /// </summary>
        private PageSlot[] slots;
        private object queryState;
        private int initialOffset, maxResults;
        private SQLQuery query;
        private ParamSet parameters;
        private long startTime;
        private QueryExecutor executor;
        private ResultList<QueryParameter> queryParameters;
        private object pageLock = new object();
        private ColumnSet columns;
        /// <summary>
        /// One permit per ring slot: each fetch takes a permit and LoadPage returns it once that
        /// page's cursor is drained, so read-ahead stalls when every slot holds an undrained
        /// cursor.
        /// </summary>
        private Semaphore cacheSemaphore = null;
        private bool includeSchema;
        private INextPageWatcher nextPageWatcher;
        /// <summary>
        /// readIndex is the page the caller sees and only TakeCurrentRows advances it; fetchIndex
        /// counts pages started.
        /// </summary>
        private int readIndex, fetchIndex;
        private static int iteratorCounter = 0;
        /// <summary>
        /// Shared by all instances and guarded by locking this map: one five-permit semaphore per
        /// user connection name.
        /// </summary>
        private static RecordMap<string, Semaphore> connectionSemaphores = new RecordMap<string, Semaphore>();
        private int maxCachePages = 0;
        /// <summary>
        /// Note that o becomes maxResults and r becomes initialOffset. Every ring slot is created
        /// up front with index equal to its position, and the first fetch lands in slot 0 because
        /// fetchIndex starts at 0.
        /// </summary>
        public PageResult(QueryExecutor d, SQLQuery f, ResultList<QueryParameter> k,
        object l, ParamSet n, int o, int r)
        {
            executor = d;
            query = f;
            queryParameters = k;
            queryState = l;
            parameters = n;
            initialOffset = r;
            maxResults = o;
            readIndex = fetchIndex = 0;
            includeSchema = !StringUtil.jc(SapAdoOpsConfig.optionBuilder.GetConfigAsString(DbOptions.ResultsIncludeSchema));
            maxCachePages = SapAdoOpsConfig.optionBuilder.GetConfigAsInteger(DbOptions.MaxCachePageCount, 5);
            slots = new PageSlot[maxCachePages];
            cacheSemaphore = new Semaphore(maxCachePages, maxCachePages);
            int u = 0;
            while (u < maxCachePages)
            {
                slots[u] = new PageSlot(this);
                slots[u].index = u++;
            }
        }
        /// <summary>
        /// Wraps rows already in memory: only slot 0 exists, already Done and holding the rows, and
        /// fetchIndex starts at 1. Its cursor is null, so LoadPage returns at once and columns is
        /// never set.
        /// </summary>
        public PageResult(ResultList<IDataRow> d)
        {
            maxCachePages = SapAdoOpsConfig.optionBuilder.GetConfigAsInteger(DbOptions.MaxCachePageCount, 5);
            slots = new PageSlot[maxCachePages];

            readIndex = 0;
            fetchIndex = 1;
            slots[readIndex] = new PageSlot(this);
            slots[readIndex].rows = d;
            slots[readIndex].state = StateDone;
            cacheSemaphore = new Semaphore(maxCachePages, maxCachePages);
        }
        /// <summary>
        /// Keys the limit by the connection's _userconnection property and creates its five-permit
        /// semaphore on first use; the check and insert run under one lock so a connection never
        /// gets two semaphores. It also tags f with an iterator key cycling 0 to 9, e.g. counter
        /// value 13 gives "3". The wait gives up after 120000 ms, and each failure surfaces as a
        /// PageException.
        /// </summary>
        public static void AcquireConnectionSlot(IDataConnection d, ParamSet f)
        {
            Semaphore k = null;
            string l = d.GetConnectionProperty("_userconnection");
            int n = 0;
            if (StringUtil.jc(l)) throw new PageException("mirorel:pageresult:acquire page", "Unknown connection.  Shouldn't happen!");
            lock (connectionSemaphores)
            {
                if (!connectionSemaphores.ContainsKey(l))
                {
                    k = new Semaphore(5, 5);
                    connectionSemaphores.E(l, k);

                }
                else
                {
                    k = connectionSemaphores.t(l);
                }

                n = iteratorCounter % 10;
                ++iteratorCounter;
            }
            f.W("iterator@key", n + "");

            /// Acquire the lock
            try
            {
                if (!k.WaitOne(120000)) throw new PageException("mirorel:iterator", "Timeout.");
            }
            catch (Exception)
            {
                throw new PageException("mirorel:iterator", "semaphore acquire failed.");
            }
        }
        /// <summary>
        /// Gives back one permit on the same per-connection semaphore AcquireConnectionSlot waits
        /// on; LoadPage calls this after draining each page.
        /// </summary>
        public static void ReleaseConnectionSlot(IDataConnection d)
        {
            Semaphore k = null;
            string n = d.GetConnectionProperty("_userconnection");
            if (connectionSemaphores.ContainsKey(n))
            {
                k = connectionSemaphores.t(n);
            }

            k.Release(1);
        }
        /// <summary>
        /// Return the probably authoritative column information.
        /// </summary>
        /// <returns></returns>
        public ColumnSet GetColumns()
        {
            // Reflects the schema rows of the most recently drained page, since LoadPage
            // overwrites columns each time; it is null until a page has been drained.
            return columns;
        }
        /// <summary>
        /// Must run before reading. It takes a ring permit, then asks the executor for the first
        /// page at initialOffset, passing the slot as callback so continuation keys start further
        /// fetches. A null cursor means there is nothing to read, so the slot is Done at once.
        /// </summary>
        public void ExecuteQuery()
        {
            startTime = Clock.t();
            PageSlot k = slots[fetchIndex];

            /// wait for a semaphore.
            /// but we don't pass it to the results
            /// because we don't know the column count.
            /// Instead, defer until validity.
            cacheSemaphore.WaitOne();
            k.cursor = executor.Q(query, queryParameters, initialOffset, queryState, parameters, maxResults, ExecutionMode.t, k);
            if (k.cursor == null)
            {
                k.state = StateDone;
            }
            else
            {
                k.state = StateLoading;
            }
        }
        public ResultList<IDataRow> GetCurrentRows()
        {
            // readIndex is wrapped to the ring: with 5 slots, page 7 is read from slot 2.
            int d = readIndex % slots.Length;
            PageSlot f = slots[d];
            // Drains the slot's cursor synchronously before the rows are returned; a slot without
            // a cursor is returned as is.
            LoadPage(f);
            return f.rows;


        }
        public int CurrentRowCount()
        {
            ResultList<IDataRow> d = GetCurrentRows();
            if (d != null) return d.c();
            return 0;
        }
        public string GetNextKey()
        {
            return slots[readIndex % slots.Length].nextKey;
        }
        public void SetNextPageWatcher(INextPageWatcher d)
        {
            nextPageWatcher = d;
        }
        public long GetStartTime()
        {
            return startTime;
        }
        public ResultList<IDataRow> TakeCurrentRows()
        {
            int d = readIndex % slots.Length;
            PageSlot f = slots[d];
            // A Done slot whose rows were already taken means the result is exhausted, so null is
            // returned without loading.
            if (f.state == StateDone && f.rows == null) return null;
            LoadPage(f);
            // This is the same slot monitor LoadPage locks, so clearing cannot interleave with a
            // drain of this slot.
            Monitor.Enter(f);
            try
            {

                // With a continuation key that passes the check, the slot is freed for a later
                // fetch and the reader moves on; otherwise the slot becomes Done, and with rows
                // cleared below, the next call returns null.
                if (!StringUtil.jc(f.nextKey))
                {
                    f.state = StateFree;
                    ++readIndex;
                }
                else f.state = StateDone;

                ResultList<IDataRow> k = f.rows;
                f.rows = null;
                f.cursor = null;
                f.nextKey = null;
                return k;
            }
            finally
            {
                Monitor.Exit(f);
            }
        }
        public void SetIncludeSchema(bool d)
        {
            includeSchema = d;
        }

        #region Private Methods
        /// <summary>
        /// When the count is 0 (implying a demand from
        /// outside and that a cache value is needed),
        /// grab from the page result.
        /// </summary>
        /// <param name="d"></param>
        private void LoadPage(PageSlot d)
        {
            // A slot whose cursor has already been read, or that never had one, is served as it
            // is, so its permits are not released a second time.
            if(d.cursor == null) { return;
            }

            lock(d)
            {
                // Rechecked under the slot lock so two readers never drain the same cursor; the
                // second finds it null and returns.
                if (d.cursor == null) return;
                try
                {
                    string f = null;
                    ResultList<IDataRow> k = new ResultList<IDataRow>();
                    bool l = includeSchema;
                    SqlTable n = null;
                    // The fallback table name comes from the parsed statement, or for a stored
                    // procedure from the original query text, else "DUMMY"; it is used only when
                    // no schema row names a table.
                    if (query != null)
                    {
                        if (query.GetQuery().GetStatement() != null)
                        {

                            n = query.GetQuery().GetStatement().GetTable();
                        }
                        else if (query.GetCommandType() == System.Data.CommandType.StoredProcedure)
                        {
                            n = new SqlTable(query.GetQuery().GetOriginal());

                        }
                    }
                    if (n == null)
                    {
                        n = new SqlTable("DUMMY");
                    }

                    ResultList<IDataRow> o = new ResultList<IDataRow>();
                    while (!d.cursor.D() && d.cursor.E(-1))
                    {
                        IDataRow r = d.cursor.B();
                        if (r == null) break;
                        // While l holds, rows with an @isschema field are schema rows and the
                        // first one's TableName names the table. Once a data row follows schema
                        // rows, l turns off and later @isschema rows count as data. Example:
                        // schema, schema, data, schema gives two schema rows and two data rows.
                        if (l && r.oq("@isschema") != null)
                        {
                            if (f == null) f = r.oq("TableName");
                            k.Add(r);
                        }
                        else
                        {

                            if (l && k.c() > 0) l = false;
                            o.Add(r);
                        }
                    }

                    if (StringUtil.jc(f)) f = n.GetName();
                    d.rows = o;
                    // Replaced on every drained page, built from that page's schema rows.
                    columns = BuildColumnSet(executor.GetConnection(), f, k);

                }
                catch (Exception f)
                {
                    throw new PageException("MIRORELPageResult", ErrorFormatter.J(f));
                }
                finally
                {
                    // Runs whether or not the drain failed: the cursor is cleared so the slot is
                    // never drained twice, the ring permit taken by the fetch is returned,
                    // statistics use the slot's current row count, and the connection slot is
                    // released.
                    d.cursor = null;
                    cacheSemaphore.Release(1);
                    RecordPageStatistics(d.nextKey, d.rows != null ? d.rows.c() : 0);
                    ReleaseConnectionSlot(executor.GetConnection());
                }
            }
        }
        /// <summary>
        /// Called from a slot's row callback. A fetch starts only when rows@next differs from the
        /// slot's stored key, so repeated callbacks for the same page do not fetch the next one
        /// twice.
        /// </summary>
        internal void HandleNextKey(PageSlot d, RowArgs f)
        {
            string k = f.ST("rows@next", false);
            if (!StringUtil.jc(k))
            {
                if (d.nextKey == null || !d.nextKey.Equals(k))
                {
                    d.nextKey = k;
                    this.FetchNextPage(d);
                }

            }
        }
        private PageSlot NextSlot(PageSlot d)
        {
            // Wraps around the ring: with 5 slots, slot 4 is followed by slot 0.
            int f = (d.index + 1) % slots.Length;
            PageSlot k = slots[f];
            return k;
        }
        private void FetchNextPage(PageSlot d)
        {
            try
            {
                // The watcher is told before any waiting happens.
                if (nextPageWatcher != null) nextPageWatcher.OnNextPage();
                lock(pageLock)
                {
                    PageSlot f = NextSlot(d);
                    // Blocks, while holding pageLock, until a permit frees up, so read-ahead
                    // pauses until the reader drains a page; startTime is then reset so the new
                    // page gets its own timeout window.
                    cacheSemaphore.WaitOne();
                    fetchIndex++;
                    /// When you move to the next page, you may have
                    /// another timeout.
                    ///
                    startTime = Clock.t();
                    // The continuation key goes into a copy so parameters stays unchanged for
                    // later pages; offset is 0 because the key, not initialOffset, positions the
                    // next page.
                    ParamSet k = CopyParameters(parameters);

                    k.W("rows@next", d.nextKey);
                    f.cursor = executor.Q(query, queryParameters, 0, queryState, k, maxResults, ExecutionMode.t, f);
                    if (f.cursor == null)
                    {
                        f.state = StateDone;
                    }
                    else
                    {
                        f.state = StateLoading;
                    }

                }
            }
            catch (Exception f)
            {
                // The failure is logged on RFC connections, then rethrown wrapped.
                WriteLog("Error: " + StringUtil.Wr((Exception)f), 0);
                throw new PageException(ojj.e(1594), ErrorFormatter.J(f));
            }
        }
        /// <summary>
        /// Copy the parameters so that they do not have
        /// to be reused, bound or affected by any dynamic
        /// properties of the connection or itself.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static ParamSet CopyParameters(ParamSet d)
        {
            /// If there are no parameters
            /// nothing to do.
            /// 
            if (d == null) return new ParamSet();
            // Copies each entry the iterator yields into a fresh set; a null input gives an empty
            // set, so callers can always add keys.
            ParamSet f = new ParamSet();
            ParamIterator k = d.G();
            while (k.oz())
            {
                object l = k.oa();
                f.W(l, d.l(l));
            }

            return f;
        }
        private static ColumnSet BuildColumnSet(IDataConnection d, string
        f, ResultList<IDataRow> k)
        {
            // Without schema rows the result is an empty ColumnSet rather than null.
            if(k != null && k.c() > 0)
            {

                SchemaReader l = new SchemaReader(null);
                l.SetConnection(d);
                EvdeFen.Sql.ColumnInfo[] n = l.t(f, k, false);
                /// The column's BaseColumnName is odd.  It doesn't
                /// appear to be accurate or what I expected.
                /// now we set it to the column name meta data field if
                /// it's null
                EvdeFen.Sql.ColumnInfo[] o = new EvdeFen.Sql.ColumnInfo[n.Length];
                {
                    int r = 0;
                    while (r < n.Length)
                    {
                        ColumnInfo u = n[r];
                        // Each rebuilt column keeps its position and the reader's table and alias
                        // data, but takes its name from the schema rows' BaseColumnName field,
                        // falling back to the reader's column name when that field is null.
                        String v = k.qw(r).oq("BaseColumnName");
                        if (v == null ) v = u.GetColumnName();
                        o[r] = new ColumnInfo(r, u.GetTableName(), u.GetTableAlias(), v, u.GetColumnAlias(), u);
                        r++;
                    }
                }

                return new ColumnSet(o);
            }
            else
            {
                return new ColumnSet(new ColumnInfo[0]);
            }
        }
        private void WriteLog(string d, int f)
        {
            IDataConnection k = executor.GetConnection();
            // Only RfcConnection receives the message; on other connections it is dropped.
            if (k is RfcConnection) ((RfcConnection)k).y(d, f);
        }
        private void RecordPageStatistics(string d, int f)
        {
            long k = 0;
            // As in WriteLog, nothing is recorded unless the connection is an RfcConnection.
            if (!(executor.GetConnection() is RfcConnection)) return;
            RfcMetadataLoader.i((RfcConnection)executor.GetConnection(), d, f, startTime);
            // The query itself is recorded only for pages that carry a continuation key.
            if (!StringUtil.jc(d)) RfcMetadataLoader.M((RfcConnection)executor.GetConnection(), query.GetQuery(), 0, f, k);
        }
        #endregion
        /// <summary>
        /// One ring entry holding its state, open cursor, drained rows, continuation key and ring
        /// position. The executor calls OnRowsReceived on it, which forwards to the owner so a
        /// continuation key starts the next fetch.
        /// </summary>
        internal sealed class PageSlot : PageCallback
        {
            public int state = 0;
            public DataReader cursor = null;
            /// <summary>
            /// Starts as an empty list, so a slot that was never drained reads as empty rather than
            /// null until TakeCurrentRows clears it.
            /// </summary>
            public ResultList<IDataRow> rows = new ResultList<IDataRow>();
            public String nextKey = null;
            public int index = 0;
            private PageResult owner;
            public PageSlot(PageResult d)
            {
                owner = d;
            }

            public void OnRowsReceived(RowEventArgs d, RowArgs f)
            {
                owner.HandleNextKey(this, f);
            }
        }
    }
}
