/*
 * Buffers a paged query result in a fixed ring of pages, five by default, fed by asynchronous
 * provider requests. o starts the first request; each response carrying a "rows@next" token
 * reaches v through the page's xM callback, which requests the following page into the next ring
 * slot. s, i and m drain pages in order, with LoadPage reading a page's reader into rows and a
 * schema. The pageSlots semaphore caps how many pages hold an open reader. A per-connection
 * semaphore, taken in H and given back in d, caps concurrent iterators on one connection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace dao160V
{
    internal class Rf
    {
        private const int StoredCommandType = 4;

        /// <summary>
        /// Ring of pageCount pages. readIndex and writeIndex only grow and are reduced modulo the
        /// ring length when used, so with 5 pages a readIndex of 7 reads slot 2.
        /// </summary>
        private vt[]            pages;
        private object state;
        private int offset;
        private int queryOptions;
        private EvdeFen.Sql.SQLQuery query;
        private Dyq inputs;
        private long lastRequestTime;
        private sP provider;
        private wb<EvdeFen.Sql.QueryParameter> queryParameters;
        private Az schema;
        private bool includeSchema;
        private EvdeFen.Sql.INextPageWatcher nextPageWatcher;
        private int readIndex;
        private int writeIndex;
        private int pageCount;
        private object fetchLock = new object();
        /// <summary>
        /// Starts with pageCount permits; o and FetchNextPage each take one before issuing a
        /// request, and LoadPage returns one once a page's reader has been read.
        /// </summary>
        private Semaphore pageSlots = null;
        private static int iteratorCounter = 0;
        /// <summary>
        /// Shared by every instance and keyed by the "_userconnection" property; each semaphore is
        /// created once with five permits.
        /// </summary>
        private static wn<string,Semaphore> connectionSemaphores = new wn<string,Semaphore>();

        public Rf(sP provider, EvdeFen.Sql.SQLQuery query, wb<EvdeFen.Sql.QueryParameter> queryParameters, object state, Dyq inputs, int queryOptions, int offset)
        {
            this.provider = provider;
            this.query = query;
            this.queryParameters = queryParameters;
            this.state = state;
            this.inputs = inputs;
            this.offset = offset;
            this.queryOptions = queryOptions;
            this.readIndex = this.writeIndex = 0;
            this.includeSchema = !bv.At(DjA.l.GetConfigAsString(EvdeFen.Sql.DbOptions.ResultsIncludeSchema));
            this.pageCount = DjA.l.GetConfigAsInteger(EvdeFen.Sql.DbOptions.MaxCachePageCount, 5);
            // Each slot gets a page that reports back to this instance, and u records its ring
            // position for NextPage.
            this.pages = new vt[this.pageCount];

            this.pageSlots = new Semaphore(this.pageCount, this.pageCount);
            for (int index = 0; index < this.pageCount; index++)
            {
                this.pages[index] = new vt(this);
                this.pages[index].u = index;
            }
        }

        /// <summary>
        /// Wraps rows that are already loaded. Only slot 0 is created; it has no reader and V = 2,
        /// so s and i return these rows without a load.
        /// </summary>
        public Rf(wb<DXK> rows)
        {
            this.pageCount = DjA.l.GetConfigAsInteger(EvdeFen.Sql.DbOptions.MaxCachePageCount, 5);
            this.pages = new vt[this.pageCount];
            this.readIndex = 0;
            this.writeIndex = 1;

            this.pages[this.readIndex] = new vt(this);
            this.pages[this.readIndex].R = rows;
            this.pages[this.readIndex].V = 2;

            this.pageSlots = new Semaphore(this.pageCount, this.pageCount);
        }

        /// <summary>
        /// Blocks until one of the connection's five iterator permits is free. The permit is
        /// returned by d, which LoadPage calls after reading each page.
        /// </summary>
        public static void H(EvdeFen.Sql.IDataConnection connection, Dyq parameters)
        {
            Semaphore semaphore = null;
            string connectionKey;
            int iteratorKey;
            connectionKey = connection.GetConnectionProperty("_userconnection");
            if (bv.At(connectionKey))
                throw new by("rsb:pageresult:acquire page", "Unknown connection.  Shouldn't happen!");
            // Lookup and creation happen under one lock, so two callers with a new key share a
            // single semaphore.
            lock (connectionSemaphores)
            {
                if (!connectionSemaphores.ContainsKey(connectionKey))
                {
                    semaphore = new Semaphore(0x5, 0x5);
                    connectionSemaphores.j(connectionKey, semaphore);
                }
                else
                    semaphore = connectionSemaphores.C(connectionKey);
            }
            // Cycles 0 to 9; for example, when the counter is 11 the key written is "1".
            iteratorKey = (iteratorCounter % 0xa);
            iteratorCounter++;
            parameters.F("iterator@key", string.Concat(iteratorKey));
            try
            {
                // Waits at most 120000 ms, which is two minutes.
                if (!semaphore.WaitOne(0x1d4c0))
                    throw new by("rsb:iterator", "Timeout.");
            }
            catch (Exception)
            {
                // This catch also covers the "Timeout." exception thrown inside the try, so
                // callers always see "semaphore acquire failed."
                throw new by("rsb:iterator", "semaphore acquire failed.");
            }
        }

        public static void d(EvdeFen.Sql.IDataConnection connection)
        {
            Semaphore semaphore = null;
            string connectionKey;
            connectionKey = connection.GetConnectionProperty("_userconnection");
            if (connectionSemaphores.ContainsKey(connectionKey))
                semaphore = connectionSemaphores.C(connectionKey);
            semaphore.Release(1);
        }

        public Az R()
        {
            Az result = this.schema;
            return result;
        }

        /// <summary>
        /// Issues the first request into the page at writeIndex. V becomes 1 when the provider
        /// returns a reader, and 2 when it returns none.
        /// </summary>
        public void o()
        {
            lastRequestTime = DyG.W();
            vt page;
            page = pages[writeIndex];
            // Blocks when every page slot already holds an unread reader.
            this.pageSlots.WaitOne();
            page.d = provider.D(query, queryParameters, offset, state, inputs, queryOptions, sL.qi, page);
            if (page.d == null)
                page.V = 2;
            else
                page.V = 1;
        }

        /// <summary>
        /// Returns the current page's rows without advancing readIndex, loading the reader first if
        /// one is pending.
        /// </summary>
        public wb<DXK> s()
        {
            int index = readIndex % pages.Length;
            vt page = pages[index];
            LoadPage(page);
            wb<DXK> result = page.R;
            return result;
        }

        public int i()
        {
            wb<DXK> rows = s();
            int result;
            if (rows != null)
                result = rows.X();
            else
                result = 0;
            return result;
        }

        public string v()
        {
            string result = pages[readIndex % pages.Length].b;
            return result;
        }

        public void i(EvdeFen.Sql.INextPageWatcher watcher)
        {
            nextPageWatcher = watcher;
        }

        public long N()
        {
            long result = lastRequestTime;
            return result;
        }

        /// <summary>
        /// Consumes the current page. A page with a next token is reset to V = 0 and readIndex
        /// moves on. A page without one becomes V = 2, so the next call returns null.
        /// </summary>
        public wb<DXK> m()
        {
            int index = readIndex % pages.Length;
            vt page = pages[index];
            wb<DXK> result;
            if (page.V == 2)
                return null;
            else
            {
                LoadPage(page);
                lock (page)
                {
                    if (!bv.At(page.b))
                    {
                        page.V = 0;
                        readIndex++;
                    }
                    else
                        page.V = 2;
                    wb<DXK> rows;
                    rows = page.R;
                    // The fields are cleared under the page lock so the slot can be reused by a
                    // later FetchNextPage.
                    page.R = null;
                    page.d = null;
                    page.b = null;
                    result = rows;
                }
            }
            return result;
        }

        public void L(bool include)
        {
            includeSchema = include;
        }

        private void LoadPage(vt page)
        {
            // A page whose reader has already been read, or that never had one, is returned as
            // is, so its slot and the connection permit are not released a second time.
            if (page.d == null)
                return;
            // The page lock keeps m from clearing the page while its reader is being drained.
            lock (page)
            {
                try
                {
                    string tableName = null;
                    wb<DXK> schemaRows = new wb<DXK>();
                    // Schema rows are expected first. Once a data row follows at least one schema
                    // row, readingSchema turns off, and later "@isschema" rows are kept as data.
                    bool readingSchema = includeSchema;
                    EvdeFen.Sql.SqlTable table = null;
                    if (query != null)
                    {
                        if (query.GetQuery().GetStatement() != null)
                        {
                            table = query.GetQuery().GetStatement().GetTable();
                        }
                        else if (query.GetCommandType() == StoredCommandType)
                        {
                            table = new EvdeFen.Sql.SqlTable(query.GetQuery().GetOriginal());
                        }
                    }
                    if (table == null)
                    {
                        // A placeholder name is used when no table can be derived from the query.
                        table = new EvdeFen.Sql.SqlTable("DUMMY");
                    }
                    wb<DXK> dataRows = new wb<DXK>();
                    // Reads until the reader reports b() or T(-1) fails; a null row also ends the
                    // loop.
                    while (!page.d.b() && page.d.T(-1))
                    {
                        DXK row;
                        row = page.d.C();
                        if (row == null)
                            break;
                        if (readingSchema && row.MQ("@isschema") != null)
                        {
                            // Only the first schema row's TableName is kept. When it is empty, the
                            // table resolved above is used.
                            if (tableName == null)
                                tableName = row.MQ("TableName");
                            schemaRows.Add(row);
                        }
                        else
                        {
                            if (readingSchema && schemaRows.X() > 0)
                                readingSchema = false;
                            dataRows.Add(row);
                        }
                    }
                    if (bv.At(tableName))
                        tableName = table.GetName();
                    page.R = dataRows;
                    // The schema is replaced by each loaded page, so R returns the schema of the
                    // most recently loaded page.
                    this.schema = BuildSchema(provider.GetConnection(), tableName, schemaRows);
                }
                catch (Exception ex)
                {
                    throw new by("RSBPageResult", DsD.i(ex));
                }
                finally
                {
                    // Runs on success and on failure alike, so the page slot and the connection
                    // permit are released even when reading throws.
                    page.d = null;
                    this.pageSlots.Release(1);
                    LogPageStats(page.b, (page.R != null ? page.R.X() : 0));
                    d(provider.GetConnection());
                }
            }
        }

        /// <summary>
        /// Called through the page's xM callback. It does nothing when the token is empty or equal
        /// to the page's current token, so a repeated notice does not fetch the same page twice.
        /// </summary>
        internal void v(vt page, DUm response)
        {
            string nextToken = response.Sz("rows@next", false);
            if (bv.At(nextToken)) return;
            if (page.b != null && page.b.Equals(nextToken)) return;
            page.b = nextToken;
            FetchNextPage(page);
        }

        private vt NextPage(vt page)
        {
            int index = (page.u + 1) % pages.Length;
            vt result = this.pages[index];
            return result;
        }

        /// <summary>
        /// fetchLock serialises fetches, so writeIndex and slot choice stay in order when notices
        /// arrive concurrently.
        /// </summary>
        private void FetchNextPage(vt page)
        {
            vt nextPage = null;
            Dyq nextInputs;
            try
            {
                if (this.nextPageWatcher != null)
                    this.nextPageWatcher.OnNextPage();
                lock (this.fetchLock)
                {
                    nextPage = this.NextPage(page);
                    // Blocks while every slot holds an unread reader; this throttles fetching
                    // until m or s consumes a page.
                    this.pageSlots.WaitOne();
                    this.writeIndex++;
                    this.lastRequestTime = DyG.W();
                    // The base inputs are copied so each request carries its own "rows@next" token
                    // without changing this.inputs. Offset 0 is passed because the token already
                    // locates the page.
                    nextInputs = CopyInputs(this.inputs);
                    nextInputs.F("rows@next", page.b);
                    nextPage.d = this.provider.D(this.query, this.queryParameters, 0x00, this.state, nextInputs, this.queryOptions, sL.qi, nextPage);
                    if (nextPage.d == null)
                        nextPage.V = 2;
                    else
                        nextPage.V = 1;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage("Error: " + bv.lG(ex), 0);
                throw new by("", DsD.i(ex));
            }
        }

        /// <summary>
        /// Makes a shallow copy by walking the keys. A null source yields an empty Dyq.
        /// </summary>
        private static Dyq CopyInputs(Dyq source)
        {
            if (source == null)
            {
                return new Dyq();
            }

            Dyq copy = new Dyq();
            Dyj keys = source.k();
            while (keys.Mz())
            {
                object key;
                key = keys.Mt();
                copy.F(key, source.j(key));
            }
            return copy;
        }

        private static Az BuildSchema(EvdeFen.Sql.IDataConnection connection, string tableName, wb<DXK> schemaRows)
        {
            Rq schemaReader;
            EvdeFen.Sql.ColumnInfo[] columns, result;
            int index;
            String baseColumnName;
            Az schema;
            if (schemaRows != null && schemaRows.X() > 0)
            {
                schemaReader = new Rq(null);
                schemaReader.SetConnection(connection);
                // Column i is paired with schema row i, so the reader is expected to return
                // columns in the same order as schemaRows.
                columns = schemaReader.U(tableName, schemaRows, false);
                result = new EvdeFen.Sql.ColumnInfo[columns.Length];
                for (index = 0; index < columns.Length; index++)
                {
                    EvdeFen.Sql.ColumnInfo column = columns[index];
                    // BaseColumnName from the schema row takes precedence; the column's own name
                    // is used when the row has none.
                    baseColumnName = schemaRows.nu(index).MQ("BaseColumnName");
                    if (baseColumnName == null)
                    {
                        baseColumnName = column.GetColumnName();
                    }
                    result[index] = new EvdeFen.Sql.ColumnInfo(index, column.GetTableName(), column.GetTableAlias(), baseColumnName, column.GetColumnAlias(), column);
                }
                schema = new Az(result);
            }
            else
            {
                // Without schema rows, the result is an empty schema rather than null.
                schema = new Az(new EvdeFen.Sql.ColumnInfo[0]);
            }
            return schema;
        }

        private void LogMessage(String message, int level)
        {
            EvdeFen.Sql.IDataConnection connection = provider.GetConnection();
            if (connection is tj)
            {
                ((tj)connection).t(message, level);
            }
        }

        private void LogPageStats(String nextToken, int rowCount)
        {
            long elapsed = 0L;
            // As in LogMessage, nothing is logged unless the connection is a tj.
            if (!(provider.GetConnection() is tj))
                return;
            yj.o((tj)provider.GetConnection(), nextToken, (long)rowCount, this.lastRequestTime);
            // The second statistics call is made only when the page has a next token.
            if (!bv.At(nextToken)) {
                yj.v((tj)provider.GetConnection(), query.GetQuery(), 0, (long)rowCount, elapsed);
            }
        }

        internal sealed class vt : RP
        {
            private Rf owner;
            /// <summary>
            /// Page state: 0 means free or consumed, 1 means a reader is pending, and 2 means final
            /// or nothing to read.
            /// </summary>
            public int V = 0;
            /// <summary>
            /// Pending reader. LoadPage sets it to null once the page is read.
            /// </summary>
            public DXR d = null;
            public wb<DXK> R = new wb<DXK>();
            /// <summary>
            /// Next-page token received for this page, or null.
            /// </summary>
            public String b = null;
            public int u = 0;
            public vt(Rf owner)
            {
                this.owner = owner;
            }
            public void xM(DXA source, DUm response)
            {
                owner.v(this, response);
            }
        }
    }
}
