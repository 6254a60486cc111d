/*
 * Resolves formatter class names to types, and wraps or pages query results for the data-access
 * layer. GetFormatterType looks a name up in a statically built table of known formatter types and
 * falls back to TypeResolver.t for any other name. ProxyResultSet forwards calls to an inner
 * IResultSet, running a row callback after each successful Next and a close callback before
 * closing the inner set. PagedResultSet holds one page of rows at a time and moves forward either
 * by running a paging query through FetchPage or by taking rows from a PageResultCache. It can
 * keep loaded pages in a CachedPageList so it can return to them, and it reads column values
 * through per-column bindings that are rebuilt for each new page and then passed through
 * ValueConverter.
 */
namespace App.DataAccess {
    using EvdeFen.Sql;
    using System;
    using System.Collections;
    using System.Data;

    /// <summary>
    /// Maps fully qualified formatter names to the types that implement them, using static state
    /// only.
    /// </summary>
    internal class FormatterRegistry {
        /// <summary>
        /// A name found in the table returns the listed type without consulting TypeResolver.t, so
        /// registered entries take precedence. A key matches only as LookupTable compares the
        /// string given.
        /// </summary>
        public static Type GetFormatterType(string className) {
            // The table is built lazily on first use, under a lock so that only one thread builds
            // it and no thread sees it partly filled.
            lock (specialsLock) {
            // The null check sits inside the lock, so a second thread arriving during the build
            // waits and then finds the table already filled instead of building it again.
            if (specialsFormatters == null) {
                // The field is assigned before any entries are added. This is harmless because
                // every caller passes through the lock before reaching the lookup below.
                specialsFormatters = new LookupTable<string, Type>();
                // Each line pairs a name with a formatter type, so adding a formatter means adding
                // a line here. A name registered twice is treated as LookupTable.S treats a
                // repeated key.
                specialsFormatters.S("MELMETRO.FORMATTERS.ABS2", typeof(AbsFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ACOS", typeof(AcosFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ASCII", typeof(AsciiFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ASIN", typeof(AsinFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ATAN", typeof(AtanFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ATN2", typeof(Atn2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.CEILING2", typeof(Ceiling2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.CHAR2", typeof(Char2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.CHARINDEX", typeof(CharIndexFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.CONCAT", typeof(ConcatFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.CONTAINS2", typeof(Contains2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.COS", typeof(CosFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.COT", typeof(CotFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.CURRENT_DATE", typeof(CurrentDateFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.CURRENT_TIMESTAMP", typeof(CurrentTimestampFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DATEADD2", typeof(DateAdd2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DATEDIFF2", typeof(DateDiff2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DATEFROMPARTS", typeof(DateFromPartsFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DATENAME", typeof(DateNameFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DATEPART", typeof(DatePartFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DATETIME2FROMPARTS", typeof(DateTime2FromPartsFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DATETIMEFROMPARTS", typeof(DateTimeFromPartsFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DAY2", typeof(Day2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.DEGREES", typeof(DegreesFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.EOMONTH", typeof(EomonthFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ENDSWITH2", typeof(EndsWith2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.EXP", typeof(ExpFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.EXPR2", typeof(Expr2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.FLOOR2", typeof(Floor2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.FORMAT", typeof(FormatFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.GETDATE", typeof(GetDateFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.GETUTCDATE", typeof(GetUtcDateFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.INDEXOF", typeof(IndexOfFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ISDATE", typeof(IsDateFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ISNULL", typeof(IsNullFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.JSON_EXTRACT", typeof(JsonExtractFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.LEFT", typeof(LeftFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.LEN", typeof(LenFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.LOG", typeof(LogFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.LOG10", typeof(Log10Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.LOWER", typeof(LowerFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.LTRIM", typeof(LtrimFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.MONTH2", typeof(Month2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.NCHAR", typeof(NcharFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.PATINDEX", typeof(PatindexFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.PI", typeof(PiFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.POWER", typeof(PowerFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.QUOTENAME", typeof(QuotenameFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.RADIANS", typeof(RadiansFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.RAND2", typeof(Rand2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.REPLACE2", typeof(Replace2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.REPLICATE", typeof(ReplicateFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.REVERSE", typeof(ReverseFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.RIGHT", typeof(RightFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.ROUND2", typeof(Round2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.RTRIM", typeof(RtrimFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SIGN", typeof(SignFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SIN", typeof(SinFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SMALLDATETIMEFROMPARTS", typeof(SmallDateTimeFromPartsFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SOUNDEX", typeof(SoundexFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SPACE", typeof(SpaceFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SQRT2", typeof(Sqrt2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SQUARE", typeof(SquareFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.STARTSWITH2", typeof(StartsWith2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.STR", typeof(StrFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.STUFF", typeof(StuffFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SUBSTRING2", typeof(Substring2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SYSDATETIME", typeof(SysDateTimeFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.SYSUTCDATETIME", typeof(SysUtcDateTimeFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.TAN", typeof(TanFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.TIMEFROMPARTS", typeof(TimeFromPartsFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.TRIM2", typeof(Trim2Formatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.TOSTRING", typeof(ToStringFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.UNICODE", typeof(UnicodeFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.UPPER", typeof(UpperFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.XML_EXTRACT", typeof(XmlExtractFormatter));
                specialsFormatters.S("MELMETRO.FORMATTERS.YEAR2", typeof(Year2Formatter));
            }
            }
            // The lookup runs outside the lock, which holds up because nothing here changes the
            // table after the build. ContainsKey guards the one-argument S call, so S is only
            // reached for registered names.
            if (specialsFormatters.ContainsKey(className)) {
                return specialsFormatters.S(className);
            } else {
                // Any name not in the table goes to TypeResolver.t, and what comes back for an
                // unknown name depends on that method.
                return TypeResolver.t(className);
            }
        }

        /// <summary>
        /// Stays null until the first GetFormatterType call fills it.
        /// </summary>
        private static LookupTable<string, Type> specialsFormatters = null;

        /// <summary>
        /// Private so that no outside code can take the same lock.
        /// </summary>
        private static readonly object specialsLock = new object();
    }
    
    
    /// <summary>
    /// Decorates an IResultSet: reads and metadata go straight to the inner set, while Next and
    /// Close add callbacks and wrap failures in ReplicationException.
    /// </summary>
    internal sealed class ProxyResultSet : IResultSet {
        private IResultSet inner;
        private Action<IResultSet> rowCallback;
        private Action<bool> closeCallback;
        /// <summary>
        /// The public constructor sets this to the same delegate as closeCallback. That one
        /// delegate then receives true on a normal Close and false when the row callback throws.
        /// </summary>
        private Action<bool> failureCallback;
        
        /// <summary>
        /// rowCallback and closeCallback may be null, because each call site checks before invoking
        /// them.
        /// </summary>
        public ProxyResultSet(IResultSet inner, Action<IResultSet> rowCallback, Action<bool> closeCallback) {
            this.inner = inner;
            this.rowCallback = rowCallback;
            failureCallback = this.closeCallback = closeCallback;
        }
        
        /// <summary>
        /// Leaves every field null. Next and Close both dereference inner, so it must be present
        /// before either is used.
        /// </summary>
        private ProxyResultSet() {
        }

        /// <summary>
        /// The proxy only moves forward: Previous and Absolute report false without touching the
        /// inner set.
        /// </summary>
        public bool Previous() {
            return false;
        }

        /// <summary>
        /// The inner Next runs outside the try block. Its own exceptions therefore reach the caller
        /// unwrapped, and the failure callback does not run for them.
        /// </summary>
        public bool Next() {
            bool hasRow = this.inner.Next();
            try {
                // The callback receives the inner set itself, already on the new row, so it can
                // read values before the caller does. It is skipped when there is no row.
                if (hasRow && this.rowCallback != null) {
                    this.rowCallback(this.inner);
                }
                return hasRow;
            } catch (Exception ex) {
                // Exceptions from the failure callback are swallowed so that the row callback's
                // error is the one reported.
                try {
                    if (this.failureCallback != null) {
                        this.failureCallback(false);
                    }
                } catch (Exception) {
                }
                // The row callback's exception is rethrown as ReplicationException with
                // ExceptionFormatter.S(ex) as its detail. Nothing here closes the inner set.
                throw new ReplicationException("ProxyResultSet", ExceptionFormatter.S(ex));
            }
        }

        public bool Absolute(int position) {
            return false;
        }

        /// <summary>
        /// The close callback runs first, with true. If it throws, the inner Close is skipped and
        /// the error is wrapped in ReplicationException.
        /// </summary>
        public void Close() {
            try {
                if (this.closeCallback != null) {
                    this.closeCallback(true);
                }
                this.inner.Close();
            } catch (Exception ex) {
                throw new ReplicationException("ProxyResultSet", ExceptionFormatter.S(ex));
            }
        }

        /// <summary>
        /// The remaining members delegate unchanged. Page watchers are therefore registered on the
        /// inner set, not on the proxy.
        /// </summary>
        public ColumnInfo[] GetMetadata() {
            return this.inner.GetMetadata();
        }

        public object GetValue(int column) {
            return this.inner.GetValue(column);
        }

        public object GetValue(int column, int dataType) {
            return this.inner.GetValue(column, dataType);
        }

        public int GetColumnCount() {
            return this.inner.GetColumnCount();
        }

        public int GetRowsAffected() {
            return this.inner.GetRowsAffected();
        }

        public void AddNextPageWatcher(INextPageWatcher watcher) {
            this.inner.AddNextPageWatcher(watcher);
        }
    }
    
    
    /// <summary>
    /// A forward-moving result over pages of ResultRow lists. The absolute row position is always
    /// pageOffset plus RowIndex.
    /// </summary>
    internal class PagedResultSet : ReplicateResult, INextPageWatcher, IPageResult {
        /// <summary>
        /// Holds the current page only. It is replaced whole when a new page loads and is null
        /// after Close.
        /// </summary>
        protected internal ItemList<ResultRow> Rows;
        /// <summary>
        /// The source of pages when usesResultCache is true; it stays null otherwise.
        /// </summary>
        private PageResultCache resultCache;
        /// <summary>
        /// The paging state of the first page, which Absolute(-1) uses to fetch from the start
        /// again.
        /// </summary>
        private PagingState baseQuery;
        /// <summary>
        /// The state for the next page fetch. FetchPage replaces it after each non-empty page and
        /// sets it to null when a page comes back empty.
        /// </summary>
        private PagingState currentQuery;
        /// <summary>
        /// One binding per statement column, parallel to base.n.GetColumns(). It is rebuilt per
        /// page because positions are read from each page's first row.
        /// </summary>
        private ColumnBinding[] columnBindings;
        /// <summary>
        /// Pages are appended here as they load and read back by pageNumber. It exists only when
        /// the constructor got a host and cachePages was true.
        /// </summary>
        private CachedPageList pageCache;
        /// <summary>
        /// This flag and useTableAlias choose the key used to find a column in a row's column map;
        /// see BuildColumnBindings.
        /// </summary>
        private bool skipTableQualifier;
        private bool useTableAlias;
        /// <summary>
        /// Chooses between the cache path and the query path in Next and NextPage. Only the
        /// constructors set it.
        /// </summary>
        private bool usesResultCache;
        /// <summary>
        /// When true, NextRowFromQuery writes a cursor trace line through the host on every call.
        /// </summary>
        private bool logCursor;
        /// <summary>
        /// -1 stands for unknown, and Close resets it to -1.
        /// </summary>
        private int rowsAffected = -1;
        /// <summary>
        /// The number of rows before the current page. It grows by the size of each page that is
        /// left behind.
        /// </summary>
        private int pageOffset = 0;
        /// <summary>
        /// -1 disables the value substitution in GetColumnValue; otherwise it is copied from
        /// host.aik.
        /// </summary>
        private int trialRowLimit = -1;
        /// <summary>
        /// -1 means the cursor sits before the first row of the page, and GetColumnValue refuses to
        /// read there.
        /// </summary>
        protected internal int RowIndex = -1;
        /// <summary>
        /// 0 for the first page. It is incremented on every page advance, including advances that
        /// find no page.
        /// </summary>
        private int pageNumber = 0;
        /// <summary>
        /// Notified before each page query; AddNextPageWatcher keeps out null and duplicates.
        /// </summary>
        protected internal ItemList<INextPageWatcher> PageWatchers = new ItemList<INextPageWatcher>();
        
        /// <summary>
        /// The empty instance that CreateCopy fills through CopyStateTo.
        /// </summary>
        public PagedResultSet() : base() {
        }
        
        /// <summary>
        /// The defaults are rowsAffected -1, no page cache, table-qualified keys for joins, and
        /// table aliases rather than table names.
        /// </summary>
        public PagedResultSet(ItemList<ResultRow> rows, SqlStatement statement, ReplicationHost host, QueryCommand command) : this(rows, statement, host, command, -1, false, false, true) {
        }
        
        /// <summary>
        /// BuildColumnBindings runs only after Rows is set, because the bindings are read from the
        /// first row.
        /// </summary>
        public PagedResultSet(ItemList<ResultRow> rows, SqlStatement statement, ReplicationHost host, QueryCommand command, int rowsAffected, bool cachePages, bool skipTableQualifier, bool useTableAlias) : base(statement, host, command) {
            Rows = rows;
            this.rowsAffected = rowsAffected;
            trialRowLimit = (host == null ? -1 : host.aik);
            this.skipTableQualifier = skipTableQualifier;
            this.useTableAlias = useTableAlias;
            BuildColumnBindings();
            if (host != null && cachePages) {
                pageCache = new CachedPageList();
                // The first page enters the cache at construction, so MoveToFirstPage can return
                // to it later without a query.
                pageCache.f(new PageCacheEntry(columnBindings, this.Rows));
            }
            usesResultCache = false;
            // Tracing is decided once, here, from host.gT() being at least 5 and the StringUtil.Sc
            // check on host.gq(). The result-cache constructor leaves it false.
            logCursor = host != null && host.gT() >= 5 && !StringUtil.Sc(host.gq());
        }
        
        /// <summary>
        /// Takes its first page from source and registers itself as that cache's next-page watcher.
        /// </summary>
        internal PagedResultSet(PageResultCache source, SqlStatement statement, ReplicationHost host, QueryCommand command, int rowsAffected, bool cachePages, bool skipTableQualifier, bool useTableAlias) : base(statement, host, command) {
            resultCache = source;
            resultCache.SetNextPageWatcher(this);
            // Later pages also arrive through TakeRows, in LoadNextPageFromCache, where a null
            // return ends iteration.
            Rows = source.TakeRows();
            this.rowsAffected = rowsAffected;
            trialRowLimit = (host == null ? -1 : host.aik);
            this.skipTableQualifier = skipTableQualifier;
            this.useTableAlias = useTableAlias;
            BuildColumnBindings();
            if (host != null && cachePages) {
                pageCache = new CachedPageList();
                pageCache.f(new PageCacheEntry(columnBindings, this.Rows));
            }
            usesResultCache = true;
        }

        /// <summary>
        /// Ignores null and any watcher already listed, so each watcher is notified once per page.
        /// </summary>
        public override void AddNextPageWatcher(INextPageWatcher watcher) {
            if (watcher == null) {
                return;
            }
            if (!this.PageWatchers.Contains(watcher)) {
                this.PageWatchers.Add(watcher);
            }
        }

        /// <summary>
        /// Moves back only within the current page. On the first row, or before it, this returns
        /// false and leaves RowIndex unchanged even when earlier pages exist.
        /// </summary>
        public override bool Previous() {
            if (this.Rows == null) {
                return false;
            }
            if (this.RowIndex > 0) {
                this.RowIndex--;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The path is fixed at construction, so a set built from a PageResultCache never calls
        /// FetchPage to advance.
        /// </summary>
        public override bool Next() {
            if (this.usesResultCache) {
                return this.NextRowFromCache();
            }
            return this.NextRowFromQuery();
        }

        /// <summary>
        /// Only -1 rewinds; any other position is turned into an index within the current page.
        /// Example: with pageOffset 50 and 20 rows loaded, position 55 sets RowIndex 5, position 49
        /// gives -1 (before the first row), and positions 48 and 70 throw.
        /// </summary>
        public override bool Absolute(int position) {
            // When the cache has entries, the rewind is handed to MoveToFirstPage, and its result
            // is returned without the range check below.
            if (this.pageCache != null && position == -1 && this.pageCache.K() > 0) {
                return this.MoveToFirstPage();
            }
            if (position == -1) {
                // On page 0 there is nothing to refetch; only the counters below are reset.
                if (this.pageNumber > 0) {
                    // A set fed by a result cache cannot re-run its query, so rewinding past the
                    // first page fails and keeps the loaded rows.
                    if (this.usesResultCache) {
                        return false;
                    }
                    // Rows is replaced before the fetch, so if FetchPage throws, the set is left
                    // holding an empty page.
                    this.Rows = new ItemList<ResultRow>();
                    long startTicks = Clock.P();

                    // FetchPage also notifies the watchers and replaces currentQuery, so iteration
                    // after a rewind carries on from the page after the first.
                    ItemList<ResultRow> page = this.FetchPage(this.baseQuery);
                    // Reported after the fetch, so currentQuery here is the state FetchPage left
                    // for the next page, or null at the end.
                    OptionsParser.n(this.V, (this.currentQuery == null ? null : this.currentQuery.P()), (long)page.V(), startTicks);
                    ItemEnumerator<ResultRow> enumerator = page.g();
                    try {
                        while (enumerator.MoveNext()) {
                            ResultRow row = enumerator.Current;

                            // Rows whose Hk("@isschema") is non-null are dropped; only this rewind
                            // path filters them out.
                            if (row.Hk("@isschema") != null) {
                                continue;
                            }

                            this.Rows.Add(row);
                        }
                    } finally {
                        // Disposed in finally so the enumerator is released even when adding a row
                        // throws.
                        if (enumerator != null) {
                            ((IDisposable) enumerator).Dispose();
                        }
                    }
                }

                // The counters reset even when no refetch ran, so a rewind on page 0 only moves
                // the cursor before the first row.
                this.pageNumber = 0;
                this.pageOffset = 0;
                this.RowIndex = -1;
            }
            int indexInPage = position - this.pageOffset;
            if (indexInPage >= -1 && indexInPage < this.Rows.V()) {
                this.RowIndex = indexInPage;
                return true;
            }
            // Positions outside the current page, including those on earlier pages, are rejected
            // rather than loaded.
            throw new ReplicationException("QueryResultSet", ReplicationErrors.D("Index out of range: The index must be between 1 and {0}.", new object[] { 0, this.Rows.V() }));
        }

        /// <summary>
        /// After Close, Next returns false because Rows is null. Column reads fail with the
        /// iterate-first error because RowIndex is -1.
        /// </summary>
        public override void Close() {
            this.columnBindings = null;
            this.Rows = null;
            this.RowIndex = -1;
            this.pageOffset = 0;
            this.pageCache = null;
            this.pageNumber = 0;
            this.rowsAffected = -1;
            base.Close();
        }

        /// <summary>
        /// Example: after pages of 20 and 20 rows, pageOffset is 40, so RowIndex 3 gives 43, and
        /// before the first row the result is 39.
        /// </summary>
        public override int GetAbsolutePosition() {
            return this.pageOffset + this.RowIndex;
        }

        /// <summary>
        /// The new instance gets its state through CopyStateTo, which sets the fields listed there
        /// and then the base class state.
        /// </summary>
        public override ReplicateResult CreateCopy() {
            PagedResultSet copy = new PagedResultSet();
            this.CopyStateTo(copy);
            return copy;
        }

        public override int GetRowsAffected() {
            return this.rowsAffected;
        }

        /// <summary>
        /// The INextPageWatcher hook that the result-cache constructor registers with resultCache.
        /// It relays the notification to every watcher in list order.
        /// </summary>
        public void OnNextPage() {
            int index = 0;
            while (index < this.PageWatchers.V()) {
                this.PageWatchers.Gs(index).OnNextPage();
                index++;
            }
        }

        /// <summary>
        /// Uses the same bounds as the check in Absolute but relative to the current page, and
        /// returns false instead of throwing: -1 is allowed, while GetRowsInPage() is not.
        /// </summary>
        public bool SetIndexWithinPage(int index) {
            if (index >= -1 && index < this.GetRowsInPage()) {
                this.RowIndex = index;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Has no effect when no page cache exists.
        /// </summary>
        public void SetCacheSize(int size) {
            if (this.pageCache != null) {
                this.pageCache.X(size);
            }
        }

        public int GetCacheSize() {
            return this.pageCache.W();
        }

        /// <summary>
        /// Returns 0 when Rows is null, as after Close.
        /// </summary>
        public int GetRowsInPage() {
            if (this.Rows != null) {
                return this.Rows.V();
            }
            return 0;
        }

        /// <summary>
        /// Restores the first cached page with the bindings stored alongside it, then puts the
        /// cursor before its first row. Without a page cache, or when pageCache.U() is non-zero, it
        /// changes nothing and returns false.
        /// </summary>
        public bool MoveToFirstPage() {
            if (this.pageCache != null && this.pageCache.U() == 0) {
                PageCacheEntry entry = (PageCacheEntry) this.pageCache.D(0);
                this.columnBindings = entry.Bindings;
                this.Rows = entry.CachedRows;
                this.pageNumber = 0;
                this.pageOffset = 0;
                this.RowIndex = -1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike Next, this skips any rows left in the current page and, on success, lands on the
        /// first row of the new page with RowIndex 0.
        /// </summary>
        public bool NextPage() {
            if (this.usesResultCache) {
                return this.LoadNextPageFromCache();
            }
            return this.LoadNextPageFromQuery();
        }

        public bool IsPagingSupport() {
            return true;
        }

        /// <summary>
        /// Does not copy baseQuery, resultCache, usesResultCache, trialRowLimit, the flags or the
        /// watchers. A copy therefore advances through the query path and cannot rewind by
        /// refetching.
        /// </summary>
        protected internal override void CopyStateTo(ReplicateResult target) {
            PagedResultSet copy = (PagedResultSet) target;
            copy.rowsAffected = this.rowsAffected;
            copy.Rows = this.Rows;
            copy.currentQuery = this.currentQuery;
            copy.columnBindings = this.columnBindings;
            copy.RowIndex = this.RowIndex;
            copy.pageOffset = this.pageOffset;
            copy.pageCache = this.pageCache;
            copy.pageNumber = this.pageNumber;
            base.CopyStateTo(target);
        }

        /// <summary>
        /// Reads the raw string for a column from the current row, lets a formula or SQL constant
        /// replace it, then converts it to dataType. column indexes both base.n.GetColumns() and
        /// columnBindings.
        /// </summary>
        protected internal override object GetColumnValue(int column, int dataType, int conversionFlags) {
            // A RowIndex of -1 means neither Next nor Absolute has positioned the cursor on a row
            // yet.
            if (this.RowIndex == -1) {
                throw new ReplicationException("CBaseResultSet", ReplicationErrors.D("You must iterate through the result set and check for the next row before reading from it.", new object[0]));
            }
            SqlColumn sqlColumn = base.n.GetColumns().Get(column);
            SqlColumnMeta meta = sqlColumn.GetMetadata();
            // Missing metadata, a closed set or a null row yields null rather than an error.
            if (meta == null || this.Rows == null || this.Rows.Gs(this.RowIndex) == null) {
                return null;
            } else {
                ColumnBinding binding = this.columnBindings[column];
                int valueIndex = binding.ColumnIndex;
                string value = null;
                ResultRow row = this.Rows.Gs(this.RowIndex);

                // A non-negative ColumnIndex came from the row's column map in BuildColumnBindings
                // and indexes the row's value list. An index beyond that list leaves value null.
                if (valueIndex > -1) {
                    ArrayList values = ((RowData) (object) row).Hs();
                    if (values.Count > valueIndex) {
                        value = (string) values[valueIndex];
                        // Substitutes the fixed placeholder string only for data type 16 at or
                        // past trialRowLimit. Because RowIndex is page-relative, the limit applies
                        // within each page.
                        if (this.trialRowLimit != -1 && dataType == 16 && this.RowIndex >= this.trialRowLimit) {
                            value = "N/A-Trial Version";
                        }
                    }
                } else if (!row.HF()) {
                    value = ((RowData) (object) row).n().aZ(binding.ColumnRef, true);
                }

                // A formula is checked before a constant, and either one replaces the value read
                // above.
                if (meta.Formula != null && meta.EvaluateFormula) {
                    try {
                        int returnType = -1;
                        if (meta.Formula.GetFunction() != null) {
                            returnType = meta.Formula.GetFunction().GetReturnDataType();
                        }
                        object result = meta.Formula.Evaluate(row);
                        // When the formula's function declares the requested type, its result is
                        // returned unconverted. Otherwise ValueConverter.i turns it into a string,
                        // which then goes through the conversion below.
                        if (returnType == dataType) {
                            return result;
                        }
                        value = ValueConverter.i(result);
                    } catch (Exception ex) {
                        // Any formula failure is rethrown as ReplicationException with an empty
                        // source name.
                        throw new ReplicationException("", ExceptionFormatter.S(ex));
                    }
                } else if (meta.SqlConstant != null && meta.EvaluateConstant) {
                    value = meta.SqlConstant.GetValueAsString(null);
                }

                try {
                    // For data type 16, the value is first parsed by the column's own source type
                    // and then passed to this.P.i. Without ColumnInfo it falls through to the
                    // final conversion.
                    if (dataType == 16) {
                        ColumnInfo info = meta.GetInfo();
                        if (info != null) {
                            int sourceType = info.GetDataType();
                            bool independentTime = false;
                            // Only source type 6 reads the useIndependentTime extra info, which
                            // defaults to false. When it is true, ValueConverter.c is used with
                            // false as its last argument.
                            if (sourceType == 6) {
                                independentTime = StringUtil.QQ(info.GetExtraInfo("useIndependentTime"), false);
                            }

                            if (independentTime) {
                                SyncTimestamp timestamp = (SyncTimestamp) ValueConverter.c(value, sourceType, conversionFlags, false);
                                return this.P.i(timestamp);
                            }
                            if (sourceType == 5 || sourceType == 6) {
                                SyncTimestamp timestamp = (SyncTimestamp) ValueConverter.b(value, sourceType, conversionFlags);
                                return this.P.i(timestamp);
                            }
                            object converted = ValueConverter.b(value, sourceType, conversionFlags);
                            return this.P.i(converted);
                        }
                    } else if (dataType == 5 || dataType == 6) {
                        ColumnInfo info = meta.GetInfo();
                        if (info != null) {
                            int sourceType = info.GetDataType();
                            bool independentTime = false;
                            if (sourceType == 6) {
                                independentTime = StringUtil.QQ(info.GetExtraInfo("useIndependentTime"), false);
                            }
                            if (independentTime) {
                                return ValueConverter.c(value, sourceType, conversionFlags, false);
                            }
                            if (sourceType == 5 || sourceType == 6) {
                                return ValueConverter.b(value, sourceType, conversionFlags);
                            }
                        }
                    }
                    // All other cases, including columns without ColumnInfo, convert straight to
                    // the requested dataType.
                    return ValueConverter.b(value, dataType, conversionFlags);
                } catch (Exception ex) {
                    // Conversion errors propagate unless this.h(dataType) is true. In that case
                    // they are logged through V.x when a host exists, and the read yields null.
                    if (!this.h(dataType)) {
                        throw ex;
                    }
                    if (this.V != null) {
                        this.V.x(ExceptionFormatter.S(ex), 0);
                    }
                    return null;
                }
            }
        }

        internal ItemList<ResultRow> GetRows() {
            return this.Rows;
        }

        public override int GetRowCount() {
            return this.Rows == null ? 0 : this.Rows.V();
        }

        /// <summary>
        /// These accessors let ReplicateResult code read and replace the paging state. Setting
        /// currentQuery changes where the next FetchPage starts, and setting baseQuery changes
        /// where Absolute(-1) restarts.
        /// </summary>
        internal override PagingState GetCurrentQuery() {
            return this.currentQuery;
        }

        internal override void SetCurrentQuery(PagingState query) {
            this.currentQuery = query;
        }

        internal override PagingState GetBaseQuery() {
            return this.baseQuery;
        }

        internal override void SetBaseQuery(PagingState query) {
            this.baseQuery = query;
        }

        /// <summary>
        /// Creates one binding per statement column. If the first row passes HF(), its HJ() table
        /// supplies each ColumnIndex. Otherwise ColumnIndex stays -1 and a ColumnRef is resolved
        /// from the column name.
        /// </summary>
        protected internal void BuildColumnBindings() {
            Hashtable columnMap = null;
            if (this.Rows != null && this.Rows.V() > 0 && ((RowData) (object) this.Rows.Gs(0)).HF()) {
                columnMap = ((RowData) (object) this.Rows.Gs(0)).HJ();
            }
            // With no statement, the bindings array is empty.
            if (base.n == null) {
                this.columnBindings = new ColumnBinding[0];
            } else {
                this.columnBindings = new ColumnBinding[base.n.GetColumns().Size()];
                bool isJoin = base.n.IsJoinQuery();
                for (int index = 0; index < base.n.GetColumns().Size(); index++) {
                    ColumnBinding binding = new ColumnBinding();
                    SqlColumnMeta meta = base.n.GetColumns().Get(index).GetMetadata();
                    if (columnMap != null && meta.OriginalName != null) {
                        string key;

                        // Example: in a join with useTableAlias true, a column named Price on
                        // alias o is looked up as "o.price". With skipTableQualifier set, outside
                        // a join, or for a formula column, the key is just "price".
                        if (skipTableQualifier || !isJoin || meta.Formula != null) {
                            key = meta.OriginalName.ToLower();
                        } else {
                            string tableName = useTableAlias ? meta.GetInfo().GetTableAlias() : meta.GetInfo().GetTableName();

                            key = (tableName + "." + meta.OriginalName).ToLower();
                        }

                        object position = null;

                        // The lowercased key is tried first and then OriginalName unchanged, so
                        // maps keyed in original case still match. When neither matches,
                        // ColumnIndex stays -1.
                        if (columnMap.ContainsKey(key)) {
                            position = columnMap[key];
                        } else if (columnMap.ContainsKey(meta.OriginalName)) {
                            position = columnMap[meta.OriginalName];
                        }

                        if (position != null) {
                            // The cast requires the map to store boxed int positions.
                            binding.ColumnIndex = (int) position;
                        } else {
                            binding.ColumnIndex = -1;
                        }
                    } else {
                        string name;
                        binding.ColumnIndex = -1;
                        // For joins the name is table-qualified, using the statement's table when
                        // the column has no table name of its own.
                        if (isJoin) {
                            string tableName = meta.GetInfo().GetTableName();
                            if (tableName == null) {
                                SqlTable table = base.n.GetTable();
                                if (table != null) {
                                    tableName = table.GetName();
                                }
                            }
                            name = tableName + "." + meta.OriginalName;
                        } else {
                            name = meta.OriginalName;
                        }

                        if (name != null) {
                            // If ColumnNameResolver.eI yields null for the processed name,
                            // OriginalName is rewritten in place through StringUtil.Se and
                            // resolved again. That change to the metadata stays for later calls.
                            name = StringUtil.QL(name, true);
                            if (meta != null && (binding.ColumnRef = ColumnNameResolver.eI(name)) == null) {
                                meta.OriginalName = StringUtil.Se(meta.OriginalName);
                                binding.ColumnRef = ColumnNameResolver.eI(meta.OriginalName);
                            }
                        }
                    }
                    this.columnBindings[index] = binding;
                }
            }
        }

        private bool NextRowFromQuery() {
            // The trace is written before the move, so it shows the position being left, counted
            // from 1. Example: the first call on a 20-row page logs "0 of 20".
            if (this.logCursor) {
                int rowCount = (this.Rows == null ? 0 : this.Rows.V());

                ReplicationHost host = this.V;

                object[] parts = new object[4];
                parts[0] = "QueryRS.Cursor: ";
                parts[1] = this.RowIndex + 1;
                parts[2] = " of ";
                parts[3] = rowCount;

                host.x(string.Concat(parts), 6);
            }
            if (this.Rows == null) {
                return false;
            }
            // Example: with 20 rows, indexes 0 to 19 advance in place, and the call made at 19
            // loads a new page.
            if (this.RowIndex < this.Rows.V() - 1) {
                this.RowIndex++;
                return true;
            }
            return this.LoadNextPageFromQuery();
        }

        /// <summary>
        /// Serves pages already in pageCache before querying. A freshly fetched page is appended to
        /// the cache.
        /// </summary>
        private bool LoadNextPageFromQuery() {
            // Incremented before anything else, so pageNumber also rises when no page follows.
            this.pageNumber++;
            if (this.pageCache != null && this.pageNumber < this.pageCache.K()) {
                PageCacheEntry entry = (PageCacheEntry) this.pageCache.D(this.pageNumber);
                this.columnBindings = entry.Bindings;
                this.Rows = entry.CachedRows;
                // A restored page starts at RowIndex 0, on its first row, because the caller is
                // moving onto it.
                this.RowIndex = 0;
                return true;
            }
            // A null currentQuery means FetchPage already reached the end, so no further query is
            // sent.
            if (this.currentQuery != null && this.V != null) {
                SqlParser parser = this.currentQuery.c();
                long rowLimit = this.currentQuery.L();
                // pageOffset grows by the old page's size before Rows is replaced.
                this.pageOffset += (this.Rows == null ? 0 : this.Rows.V());
                long startTicks = Clock.P();

                ItemList<ResultRow> page = this.FetchPage(this.currentQuery);
                OptionsParser.n(this.V, (this.currentQuery == null ? null : this.currentQuery.P()), (long)page.V(), startTicks);

                // FetchPage sets currentQuery to null on an empty page, so this branch runs at the
                // end of the result. It reports pageOffset plus this page's size, with the row
                // limit taken from this.b.r when b is set.
                if (this.currentQuery == null) {
                    if (this.b != null) {
                        rowLimit = this.b.r;
                    }

                    OptionsParser.n(this.V, parser, 0, (long)(this.pageOffset + page.V()), rowLimit);
                }

                // An empty page still replaces Rows, so the set ends with no rows and Previous
                // cannot step back.
                if (page.V() == 0) {
                    this.Rows = page;
                    this.RowIndex = 0;
                    return false;
                } else {
                    this.Rows = page;
                    // Bindings are rebuilt because the new page's first row decides the column
                    // positions.
                    this.BuildColumnBindings();
                    this.RowIndex = 0;
                    if (this.pageCache != null) {
                        this.pageCache.f(new PageCacheEntry(this.columnBindings, this.Rows));
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors LoadNextPageFromQuery, but new pages come from resultCache.TakeRows instead of a
        /// query.
        /// </summary>
        private bool LoadNextPageFromCache() {
            this.pageNumber++;
            if (this.pageCache != null && this.pageNumber < this.pageCache.K()) {
                PageCacheEntry entry = (PageCacheEntry) this.pageCache.D(this.pageNumber);
                this.columnBindings = entry.Bindings;
                this.Rows = entry.CachedRows;
                this.RowIndex = 0;
                return true;
            }
            this.pageOffset += (this.Rows == null ? 0 : this.Rows.V());
            // A null from TakeRows also sets Rows to null, so every later Next returns false at
            // once.
            this.Rows = this.resultCache.TakeRows();
            if (this.Rows != null) {
                this.BuildColumnBindings();
                this.RowIndex = 0;
                if (this.pageCache != null) {
                    this.pageCache.f(new PageCacheEntry(this.columnBindings, this.Rows));
                }
                return true;
            }
            this.RowIndex = 0;
            return false;
        }

        /// <summary>
        /// Same stepping as NextRowFromQuery, without the trace.
        /// </summary>
        private bool NextRowFromCache() {
            if (this.Rows == null) {
                return false;
            }
            if (this.RowIndex < this.Rows.V() - 1) {
                this.RowIndex++;
                return true;
            }
            return this.LoadNextPageFromCache();
        }

        /// <summary>
        /// Runs one page query for state and advances currentQuery: it becomes the state
        /// CreateNextPage builds from the last row, or null, with ClearPagingState called, when no
        /// rows come back. A null state returns an empty list without touching currentQuery or the
        /// watchers.
        /// </summary>
        private ItemList<ResultRow> FetchPage(PagingState state) {
            if (state == null) {
                return new ItemList<ResultRow>();
            }
            DataAccessNodeBase node = (DataAccessNodeBase) state.n();
            SqlParser parser = state.c();
            SQLQuery query = new SQLQuery(parser, 1, state.Y());

            try {
                int fetchFlags = 0;
                if (parser != null && parser.GetGetDeleted() != null) {
                    // Flag 4 is passed when the parser's GetGetDeleted() is non-null.
                    fetchFlags = 4;
                }
                int index = 0;
                // Watchers are notified before the query runs, even if it then fails or returns no
                // rows.
                while (index < this.PageWatchers.V()) {
                    this.PageWatchers.Gs(index).OnNextPage();
                    index++;
                }

                ItemList<ResultRow> page = node.ExecuteWithRetries(query, state.r(), 0, state.t(), state.X(), fetchFlags, PageFetchMode.NextPage);
                if (page.V() > 0) {
                    ResultRow lastRow = page.Gs(page.V() - 1);
                    this.currentQuery = node.CreateNextPage(lastRow, state.X(), state.t(), query, state.r(), state.L());
                    return page;
                }

                node.ClearPagingState();
                this.currentQuery = null;
                return page;
            } catch (Exception ex) {
                // Failures are logged through this.V and then rethrown as ReplicationException.
                this.V.x("Error: " + StringUtil.hK(ex), 0);
                throw new ReplicationException("", ExceptionFormatter.S(ex));
            }
        }

        /// <summary>
        /// Either ColumnIndex is a position in the row's value list, or it is -1 and ColumnRef is
        /// used instead when it is set.
        /// </summary>
        internal sealed class ColumnBinding {
            public int ColumnIndex;
            public ColumnReference ColumnRef;

            public ColumnBinding() {
            }
        }
        
        /// <summary>
        /// Keeps a page's rows together with the bindings built for them, so restoring a page also
        /// restores matching column positions.
        /// </summary>
        internal sealed class PageCacheEntry : CacheEntryBase {
            public ColumnBinding[] Bindings;
            public ItemList<ResultRow> CachedRows;
            private int rowCount;
            
            public PageCacheEntry(ColumnBinding[] bindings, ItemList<ResultRow> rows) : base() {
                this.Bindings = bindings;
                this.CachedRows = rows;
                // The count is captured here, so GetCachedCount keeps reporting it after
                // ReleaseRows drops the rows.
                rowCount = rows.V();
            }

            /// <summary>
            /// Once released, a page restored from this entry would set Rows to null, and Next
            /// would then return false.
            /// </summary>
            public override void ReleaseRows() {
                this.CachedRows = null;
            }

            public override int GetCachedCount() {
                return this.rowCount;
            }
        }
    }
}
