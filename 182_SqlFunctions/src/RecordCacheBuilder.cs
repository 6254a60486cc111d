/*
 * Collects result rows with optional boolean normalization, serves connection, update, where and
 * query settings by name, and caches query results in a local SQLite database with timed expiry.
 * RecordCacheBuilder receives rows one at a time through ProcessRow and keeps copies in a list.
 * The four IParameterSpec classes answer name lookups from a connection, a parsed query's update
 * arguments, its WHERE tree, or a condition validator. QueryCacheManager copies a table's rows
 * into the local cache on request, reads later queries from that copy, and drops tables when their
 * entries expire or fail. ColumnModes packs empty and null handling choices into one bit-flag
 * integer, and ConnectionRegistry caps how many connections may be registered.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Threading;
using SqlFunctions;
namespace SqlFunctions
{
    internal sealed class QueryState2
    {
        public string TableName;
        public string SchemaName;
        public NameTable Options;
        public QuerySettings Provider;
    }
    /// <summary>
    /// Report handler that accumulates rows in arrival order. Callers feed rows through ProcessRow
    /// and then read them back with GetCachedRows; GetCurrentReader exposes the item built from the
    /// request's output item on the first converted row.
    /// </summary>
    internal sealed class RecordCacheBuilder: IReportHandler
    {
        /// <summary>
        /// Built only on the conversion path when the first row arrives; it stays null until then.
        /// </summary>
        private ColumnInfo2 currentItem;
        private ObjectList rows;
        private ObjectList names;
        private ObjectList types;
        /// <summary>
        /// Attribute names whose values ProcessRow rewrites to "1" or "0" on every converted row.
        /// </summary>
        private ObjectList booleanColumns;
        /// <summary>
        /// Rows accepted so far. A value of 0 triggers the column-list build and a value of 1 the
        /// one-time addition of operation attributes, so these steps depend on it being incremented
        /// after every row.
        /// </summary>
        private int count;
        private bool isUpdate;
        /// <summary>
        /// While false (the field default), ProcessRow only marks each row writable and stores the
        /// row it was given.
        /// </summary>
        private bool convertBooleans;
        private CommandRequest request;
        public RecordCacheBuilder(CommandRequest inBean, bool isUpdate)
        {
            request = inBean;
            this.isUpdate = isUpdate;
            this.rows = new ObjectList();
            this.names = new ObjectList();
            this.types = new ObjectList();
            this.booleanColumns = new ObjectList();
            count = 0;
        }

        /// <summary>
        /// Drops the request and the row list. Afterwards GetCachedRows returns null and the
        /// guarded setup block in ProcessRow is skipped.
        /// </summary>
        public void Reset()
        {
            request = null;
            this.rows = null;
        }
        /// <summary>
        /// Without boolean conversion, the incoming row is made writable and kept as is. With it,
        /// the first row builds the list of boolean columns from the output item's xs:type and name
        /// attributes. The two lists must be the same length for their positions to pair up. The
        /// second row, unless an update, adds columns from the operation attributes once.
        /// </summary>
        public void ProcessRow(ColumnInfo2 inBean)
        {
            int index;
            NameTable operations;
            ArrayListEnumerator enumerator;
            ObjectList attributes;
            RequestOptions attribute;
            ColumnInfo2 item;
            DataItem inputItem;
            DataItem target;
            string name;
            string value;

            // Unconverted path: the caller's own object is stored, so later changes the caller
            // makes to it show up in the cached list.
            if (!convertBooleans)
            {
                ((RsbItemAdapter)inBean).SetWritable(true);
                this.rows.Add(inBean);
                count++;
            }
            else
            {
                if ((request != null) && (this.rows != null))
                {
                    // First row: the column list must exist before this row is converted, so it is
                    // built here, ahead of the copy below.
                    if (count == 0)
                    {
                        currentItem = request.CreateItem();
                        currentItem.CopyFrom(request.GetOutputItem());
                        DataItem definition = ((RsbItemAdapter)currentItem).GetItem();

                        // The type and name values are read as two parallel lists, so position i
                        // in one must describe the same attribute as position i in the other.
                        this.types = definition.CollectValues("info:attr@xs:type", false);
                        this.names = definition.CollectValues("info:attr@name", false);
                        this.booleanColumns = new ObjectList();

                        // If either list is null or their counts differ, no column is taken from
                        // the definition and booleanColumns stays empty.
                        if ((this.types != null) && (this.names != null) && (this.types.ItemCount() == this.names.ItemCount()))
                        {
                            for (index = 0; index < this.types.ItemCount(); index++)
                            {
                                // The test is a lowercase prefix match. "Boolean" and "bool"
                                // qualify; "bit" does not.
                                if (this.types.ItemAt(index).ToString().ToLower().StartsWith("bool"))
                                {
                                    this.booleanColumns.Add(this.names.ItemAt(index));
                                }
                            }
                        }
                    }
                    else if (!isUpdate && count == 1)
                    {
                        operations = ((ScriptCaller)request).GetContext().atq.aiu;
                        enumerator = operations.JX();

                        while (enumerator.HasMore())
                        {
                            // Each entry reached through the enumerator is cast to
                            // OperationDescriptor. Its attribute list is scanned for domains that
                            // start with "bool".
                            attributes = ((OperationDescriptor) operations.JY(enumerator.NextItem())).Attributes;
                            for (index = 0; index < attributes.ItemCount(); index++)
                            {
                                attribute = (RequestOptions)attributes.ItemAt(index);

                                if (attribute.Domain.ToString().ToLower().StartsWith("bool"))
                                {
                                    // The attribute's Prefix, not its Domain, is the name later
                                    // looked up on each row.
                                    this.booleanColumns.Add(attribute.Prefix);
                                }
                            }
                        }
                    }
                }

                // The stored row is a fresh item from the request with the incoming row's data
                // copied in, so inBean itself is left unchanged.
                item = request.CreateItem();
                inputItem = ((RsbItemAdapter)inBean).GetItem();
                target = ((RsbItemAdapter)item).GetItem();
                target.CopyFrom(inputItem, false);

                // Every listed column is written on the copy. For example, a value "true" becomes
                // "1" if StringUtil.Jc accepts it against "true", and a value "no" becomes "0". A
                // column missing from the row is still written as "0".
                for (index = 0; index < this.booleanColumns.ItemCount(); index++)
                {
                    name = (string)this.booleanColumns.ItemAt(index);
                    value = target.GetAttribute(name);

                    if ((value != null) && (StringUtil.Jc(value, "true")))
                    {
                        target.SetAttribute(name, "1");
                    }
                    else
                    {
                        target.SetAttribute(name, "0");
                    }
                }
                this.rows.Add(item);
                count++;
            }
        }

        /// <summary>
        /// returns a list of records of {@link Bean}...not a list of properties
        /// </summary>
        /// <returns>a list of records of {@link Bean}...not a list of properties</returns>
        internal ObjectList GetCachedRows()
        {
            ObjectList result = this.rows;
            return result;
        }
        /// <summary>
        /// Returns null unless the conversion path has already processed a first row.
        /// </summary>
        internal ColumnInfo2 GetCurrentReader()
        {
            ColumnInfo2 result = this.currentItem;
            return result;
        }
    }
    /// <summary>
    /// IParameterSpec view of a CacheConnection. A few reserved names map to computed values, and
    /// every other name is read from the connection's properties.
    /// </summary>
    internal class ConnectionSettings2 : IParameterSpec {
        internal CacheConnection Options;
        public ConnectionSettings2(CacheConnection connection) {
            this.Options = connection;
        }
        /// <summary>
        /// Reserved names are checked in order before the plain property fallback. "_hashcode" and
        /// "_defaultlocation" use exact, case-sensitive string.Equals. The other reserved names go
        /// through StringUtil.Jc.
        /// </summary>
        public string GetSetting(string name) {
            string result=null;
            if(name.Equals("_hashcode")) {
                result = this.Options.ConnectionKey;
            } else if(StringUtil.Jc(name,CacheConnection.ConnectionObjectKey)) {
                result = this.Options.BuildConnectionString(false);
            } else if(name.Equals("_defaultlocation")) {
                // Uses the "Location" property when it is set. When it is null or empty, falls
                // back to the directory of the connection's default cache location.
                result = this.Options.GetConnectionProperty("Location");
                if((result==null)||(result.Length==0)) {
                    // A failure while deriving the default location is discarded. The result then
                    // stays as the empty or null property value.
                    try {
                        result = new FileHandle(this.Options.CreateDefaultCacheLocation()).GetDirectoryName();
                    } catch (Exception) {}
                }
            } else if(StringUtil.Jc(name, "emptyvaluereadmode")) {
                // These six names return mode names such as "READASNULL" or "UPDATETOEMPTY". The
                // names come from the connection's ColumnModes objects.
                result = this.Options.EmptyValueMode.GetReadMode(); 
            } else if(StringUtil.Jc(name, "emptyvalueupdatemode")) {
                result = this.Options.EmptyValueMode.ColumnResolver(); 
            } else if(StringUtil.Jc(name, "emptyvalueinsertmode")) {
                result = this.Options.EmptyValueMode.GetInsertMode();
            } else if(StringUtil.Jc(name, "nullvaluereadmode")) {
                result = this.Options.NullValueMode.GetReadMode(); 
            } else if(StringUtil.Jc(name, "nullvalueupdatemode")) {
                result = this.Options.NullValueMode.ColumnResolver(); 
            } else if(StringUtil.Jc(name, "nullvalueinsertmode")) {
                result = this.Options.NullValueMode.GetInsertMode();
            } else {
                result = this.Options.GetConnectionProperty(name);
            }
            return result;
        }
        /// <summary>
        /// Only names that start with "_" are stored, and "_hashcode" is always refused. For
        /// example, "_x" is stored and returned, while "x" and "_hashcode" return null and change
        /// nothing.
        /// </summary>
        public string SetSetting(string name, string value) {
            string result;
            if(!name.StartsWith("_") || name.Equals("_hashcode")) {
                result = null;
            } else {
                this.Options.StoreConnectionProperty(name, value);
                result = value;
            }
            return result;
        }
        /// <summary>
        /// The reserved connection-object key is appended after the connection's own property keys.
        /// </summary>
        public string[] GetSettingNames() {
            ItemList<string> result = this.Options.GetConnectionKeys();
            result.Add(CacheConnection.ConnectionObjectKey);
            string[] result2 = result.Jw(typeof(string));
            return result2;
        }
        public string GetConnectionKey() {
            string result = "_connection";
            return result;
        }
    }
    /// <summary>
    /// Read-only IParameterSpec over the arguments of a parsed update or insert query. Parameter
    /// references are resolved against the supplied parameter list.
    /// </summary>
    internal class UpdateSettings : IParameterSpec {
        private QueryDefinition query;
        private ItemList<NamedValue> parameters;
        public UpdateSettings(QueryDefinition query, ItemList<NamedValue> parameters) {
            this.query = query;
            this.parameters = parameters;
        }
        public string GetUpdateKey() {
            string result = "_update";
            return result;
        }
        /// <summary>
        /// Answers only when query.lr() or query.ll() is non-null; otherwise returns an empty
        /// array.
        /// </summary>
        public string[] GetUpdateNames() {
            string[] result2;
            if((query.lr()!=null)||(query.ll()!=null)) {
                ItemList<string> names = new ItemList<string>();
                using (EntryEnumerator<SqlArgument> enumerator = query.aeo.acy.JX()) {
                    while (enumerator.MoveNext()) {
                        SqlArgument argument = enumerator.Current;
                        names.Add(argument.Name);
                        // An argument whose value is SqlToken.Null is listed twice. An argument
                        // named "x" yields "x" and then "null:x".
                        if(argument.Value==SqlToken.Null) {
                            names.Add("null:" + argument.Name);
                        }
                    }
                }
                string[] result = names.Jw(typeof(string));
                result2 = result;
            } else {
                result2 = new string[0];
            }
            return result2;
        }
        /// <summary>
        /// Writes are not supported: nothing is stored and null is returned.
        /// </summary>
        public string SetUpdateValue(string name, string value) {
            string result;
            result = null;
            return result;
        }
        /// <summary>
        /// Returns null for a blank name, or when neither query.lr() nor query.ll() is set.
        /// Otherwise the first matching argument that produces a value wins.
        /// </summary>
        public string GetUpdateValue(string name) {
            if(((this.query.lr()==null)&&(this.query.ll()==null))||(name==null)||(name.Length<=0)) {
                return null;
            }
            using (EntryEnumerator<SqlArgument> enumerator = this.query.aeo.acy.JX()) {
                while (enumerator.MoveNext()) {
                    SqlArgument argument = enumerator.Current;
                    // Names are compared after ToLower on both sides, so "Price" matches an
                    // argument named "PRICE".
                    if(argument.Name.ToLower().Equals(name.ToLower())) {
                        if(argument.Value.IsParameter()) {
                            // A parameter reference resolves through DataTypeHelper.FindParameter.
                            // If no parameter is found, or its value is null, the loop continues
                            // to later arguments and may end by returning null.
                            NamedValue parameter = DataTypeHelper.FindParameter(this.parameters, argument.Value.Text);
                            if((parameter!=null)&&(parameter.Value!=null)) {
                                return parameter.Value.ToString();
                            }
                        } else {
                            return argument.Value.Text;
                        }
                    }
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Read-only IParameterSpec over a query's WHERE condition tree. It exposes the compared column
    /// names and the values they are compared with.
    /// </summary>
    internal class WhereSettings : IParameterSpec {
        private QueryDefinition query = null;
        private ItemList<NamedValue> parameters;
        public WhereSettings(QueryDefinition query, ItemList<NamedValue> parameters) 
        {
            this.query = query;
            this.parameters = parameters;
        }
        public string GetWhereKey() {
            string result;
            result = "_where";
            return result;
        }
        /// <summary>
        /// Returns an empty array when the query has no aeo or no condition. Otherwise the names
        /// come from a walk of the condition tree.
        /// </summary>
        public string[] GetWhereNames() {
            string[] result;
            if((this.query.aeo==null) || (this.query.aeo.adb==null)) {
                result = new string[0];
            } else {
                ItemList<string> names = new ItemList<string>();
                this.CollectColumns(this.query.aeo.adb, names);
                result = names.Jw(typeof(string));
            }
            return result;
        }
        /// <summary>
        /// Depth-first walk, left before right. Each comparison adds its lowercased left-hand token
        /// once. Condition kinds other than comparison and logical add nothing. For example, a = 1
        /// AND (B = 2 OR a = 3) yields "a", "b".
        /// </summary>
        private void CollectColumns(SqlCondition condition, ItemList<string> names) {
            if(condition is ComparisonCondition) {
                string value = ((ComparisonCondition)condition).LeftToken.Text.ToLower();
                if(!names.Contains(value)) {
                    names.Add(value);
                }
            } else if(condition is LogicalCondition) {
                SqlCondition left = ((LogicalCondition)condition).Left;
                SqlCondition right = ((LogicalCondition)condition).Right;
                this.CollectColumns(left, names);
                this.CollectColumns(right, names);
            }
        }
        /// <summary>
        /// Writes are not supported: nothing is stored and null is returned.
        /// </summary>
        public string SetWhereValue(string name, string value) {
            string result;
            result = null;
            return result;
        }
        /// <summary>
        /// The name may carry a '#' suffix that selects one of several matching values. Without it
        /// the index is 1.
        /// </summary>
        public string GetWhereValue(string name) {
            string result;
            if((this.query.aeo==null) || (this.query.aeo.adb==null))
            {
                result = null;
            } else { 
                ItemList<string> values = new ItemList<string>();
                string column = name;
                int index = 1;
                if(name.IndexOf('#') > -1) {
                    int position = name.IndexOf('#');
                    column = StringUtil.H(name, 0, position);
                    index = int.Parse(StringUtil.JY(name, position + 1));
                }
                // Zero or negative indexes are treated as 1.
                if(index <= 0) {
                    index = 1;
                }
                this.CollectValues(this.query.aeo.adb, this.parameters, column, values);
                // When no value matches, the result is null.
                if(values.Jn() <= 0) {
                    result = null;
                } else {
                    // With several matches the index is 1-based, and an index past the last match
                    // throws a "_where" error. With a single match that value is returned whatever
                    // the index.
                    if(values.Jn() > 1) {
                        if(index > values.Jn()) {
                            throw CacheErrors.l("_where", "Index out of range: The index must be between 1 and {0}.", new object[]{values.Jn()});
                        }
                        result = (string)values.JY(index - 1);
                    } else {
                        result = (string)values.JY(0);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Gathers, in left-to-right tree order, the right-hand values of comparisons whose left
        /// token matches the column. For a = 1 OR a = 2 the list is "1", "2", so index 2 returns
        /// "2".
        /// </summary>
        private void CollectValues(SqlCondition condition, ItemList<NamedValue> parameters, string column, ItemList<string> values)
        {
            if(condition is ComparisonCondition) {
                ComparisonCondition comparison = (ComparisonCondition)condition;
                string left = comparison.LeftToken.Text.ToLower();
                if(StringUtil.Jc(column, left)) {
                    // A parameter right-hand side is looked up by its token text. If no parameter
                    // is found, nothing is added, and the count of matches shrinks.
                    if(comparison.RightToken.IsParameter()) {
                        NamedValue parameter = DataTypeHelper.FindParameter(parameters, comparison.RightToken.Text);
                        if(parameter!=null) {
                            // A parameter with a null value contributes an empty string. Other
                            // values are converted with CoreHelpers.ToInvariantText.
                            values.Add(parameter.Value==null ? "" : CoreHelpers.ToInvariantText(parameter.Value));
                        }
                    } else {
                        // Literal right-hand sides are returned as their raw token text.
                        values.Add(comparison.RightToken.Text);
                    }
                }
            } else if(condition is LogicalCondition) {
                LogicalCondition logical = (LogicalCondition)condition;
                this.CollectValues(logical.Left, parameters, column, values);
                this.CollectValues(logical.Right, parameters, column, values);
            }
        }
    }
    /// <summary>
    /// IParameterSpec that forwards query setting lookups to the current ConditionValidator. Each
    /// lookup packages the mode, a possibly rewritten query, results, parameters, attributes and
    /// the connection into a QueryState.
    /// </summary>
    internal class QuerySettings : IParameterSpec {
        private int mode;
        private QueryDefinition query = null;
        private ItemList<NamedValue> parameters;
        private CacheConnection connection;
        private ConditionValidator validator;
        private NameTable attributes;
        /// <summary>
        /// Shared with the validator on every lookup through QueryState, so results stored there by
        /// one lookup are visible to later ones.
        /// </summary>
        public EntryMap<string, ItemList<ColumnInfo2>> QueryResults;
        public string QueryId;
        /// <summary>
        /// Each instance gets a fresh QueryId, and the validator is taken from the current
        /// SourceFactoryRegistry at construction time.
        /// </summary>
        internal QuerySettings(int mode, QueryDefinition query, ItemList<NamedValue> parameters, CacheConnection connection)
        {
            this.attributes = new NameTable();
            this.QueryResults = new EntryMap<string, ItemList<ColumnInfo2>>();
            this.QueryId = IdGenerator.NewId();
            this.mode = mode;
            this.parameters = parameters;
            this.query = query;
            this.connection = connection;
            this.validator = SourceFactoryRegistry.GetCurrent().T();
        }
        public QueryDefinition GetQuery()
        {
            QueryDefinition result = this.query;
            return result;
        }
        /// <summary>
        /// "_hashcode" returns the QueryId and never reaches the validator. Any other name is
        /// formatted against a query that may be substituted below.
        /// </summary>
        public string GetQuerySetting(string name) {
            QueryDefinition query = this.query;
            string text = "";
            string result;
            if(name.Equals("_hashcode")) {
                result = this.QueryId;
            } else {
                // When query.ls() is present, a SELECT * is built that reuses its adb and ada.
                // That SELECT replaces the query sent to the validator.
                if(this.query!=null && this.query.ls()!=null) {
                    SelectQuery select = new SelectQuery();
                    select.adb = this.query.ls().adb;
                    select.ada = this.query.ls().ada;
                    select.acy.Add(new SqlArgument("*"));
                    query = QueryDefinition.b(select);
                }
                // When query.la() is present, its M text is parsed and replaces any substitute
                // from above. A parse failure keeps whichever query was chosen before.
                if(this.query!=null && this.query.la()!=null) {
                    try {
                        query = QueryDefinition.p(this.query.la().M);
                    } catch (Exception) {}
                }
                // Without a validator every non-"_hashcode" name yields an empty string.
                if(this.validator!=null) {
                    text = this.validator.FormatValue(name, new QueryState(this.mode, query, this.QueryResults, this.parameters, this.attributes, this.connection));
                }
                result = text;
            }
            return result;
        }
        public string SetQueryValue(string name, string value) {
            string result;
            result = null;
            return result;
        }
        /// <summary>
        /// Relies on the validator being present to supply the names.
        /// </summary>
        public string[] GetQueryNames() {
            ItemList<string> names = this.validator.GetColumnNames();
            string[] result = names.Jw(typeof(string));
            return result;
        }
        public string GetQueryKey() {
            string result;
            result = "_query";
            return result;
        }
        /// <summary>
        /// A null table is ignored, so the previous attributes, initially an empty table, stay in
        /// use.
        /// </summary>
        public void SetParameters(NameTable attributes) {
            if(attributes!=null) {
                this.attributes = attributes;
            }
        }
        /// <summary>
        /// Gives the instance a new identity, so later "_hashcode" lookups return a different
        /// value.
        /// </summary>
        public void ResetQueryId()
        {
            this.QueryId = IdGenerator.NewId();
        }
    }
    internal class IdGenerator
    {
        /// <summary>
        /// Hex text of the hash of a new Guid. Int32 "x" formatting gives at most eight lowercase
        /// digits, and negative hashes print in two's-complement form, so -1 gives "ffffffff".
        /// </summary>
        public static string NewId() {
            string result = Guid.NewGuid().GetHashCode().ToString("x");
            return result;
        }
    }
    /// <summary>
    /// Named caches that copy a table's query results into a local SQLite database and serve later
    /// queries from that copy. All reads, populates and removals go through Dispatch under
    /// syncRoot. A timer invalidates expired entries in the background.
    /// </summary>
    internal class QueryCacheManager
    {
        /// <summary>
        /// One manager per name, created on demand by GetOrCreate and never removed here.
        /// </summary>
        private static EntryMap<string, QueryCacheManager> instances;
        /// <summary>
        /// Shared by every manager instance, so cache work on different named managers is
        /// serialized too.
        /// </summary>
        private static object syncRoot = new object();
        /// <summary>
        /// While true, as set in the constructor, entry lifetimes come from the connection's
        /// QueryCacheSize instead of cacheSize.
        /// </summary>
        private bool useConnectionCacheSize;
        private int cacheSize;
        /// <summary>
        /// Tracks the cached tables and their creation times. Keys are lowercased table names.
        /// </summary>
        private EntryMap<string, CacheEntry> entries;
        private CacheExpiryTimer timer;
        private DbCache cache;
        static QueryCacheManager() {
            QueryCacheManager.instances = new EntryMap<string, QueryCacheManager>();
        }
        /// <summary>
        /// The cache database is not opened here; Prepare opens it on first use. The timer is
        /// created but only starts when the first entry is added.
        /// </summary>
        private QueryCacheManager()
        {
            this.useConnectionCacheSize = true;
            this.cacheSize = -1;
            this.entries = new EntryMap<string, CacheEntry>();
            this.timer = null;
            this.cache = null;
            this.timer = new CacheExpiryTimer(this);
        }
        /// <summary>
        /// Unlike GetOrCreate, this only looks the name up and never creates a manager.
        /// </summary>
        public static QueryCacheManager GetInstance(string name) {
            QueryCacheManager result;
            Monitor.Enter(QueryCacheManager.instances);
            try {
                result = (QueryCacheManager)QueryCacheManager.instances.JY(name);
            } finally {
                Monitor.Exit(QueryCacheManager.instances);
            }
            return result;
        }
        /// <summary>
        /// Check and insert happen under one lock on the map, so concurrent callers with the same
        /// name share one manager.
        /// </summary>
        public static QueryCacheManager GetOrCreate(string name) {
            QueryCacheManager result;
            Monitor.Enter(QueryCacheManager.instances);
            try {
                if(QueryCacheManager.instances.ContainsKey(name)) {
                    result = QueryCacheManager.instances.JY(name);
                } else {
                    QueryCacheManager.instances.Ji(name, new QueryCacheManager());
                    result = (QueryCacheManager)QueryCacheManager.instances.JY(name);
                }
            } finally {
                Monitor.Exit(QueryCacheManager.instances);
            }
            return result;
        }
        /// <summary>
        /// Drops the named table and entry through Dispatch mode 1. Any exception is discarded so
        /// the timer thread keeps running.
        /// </summary>
        public void Invalidate(string name) {
            try {
                this.Dispatch(1, name);
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Copies the names under syncRoot, so the timer can iterate the snapshot while entries
        /// change.
        /// </summary>
        public string[] GetEntryNames() {
            ItemList<string> names = new ItemList<string>();
            lock (syncRoot) {
                ArrayListEnumerator enumerator = this.entries.JX();
                while (enumerator.HasMore()) {
                    names.Add((string)enumerator.NextItem());
                }
            }
            string[] result = names.Jw(typeof(string));
            return result;
        }
        public CacheEntry GetEntry(string name) {
            CacheEntry result = this.entries.JY(name.ToLower());
            return result;
        }
        /// <summary>
        /// Mode 0 reuses an unexpired cached table instead of repopulating it.
        /// </summary>
        public DataReaderBase Load(CacheQueryExecutor executor) {
            DataReaderBase result = this.LoadWithMode(0, executor);
            return result;
        }
        /// <summary>
        /// Returns null when the query is excluded, or when the cache cannot produce rows. Callers
        /// are expected to run the query normally in that case.
        /// </summary>
        public DataReaderBase LoadWithMode(int mode, CacheQueryExecutor executor) {
            object reader;
            DataReaderBase result;
            if(this.IsExcluded(executor)) {
                result = null;
            } else {
                reader = this.Dispatch(mode, executor);
                if(reader == null) {
                    result = null;
                } else {
                    result = (DataReaderBase)reader;
                }
            }
            return result;
        }
        /// <summary>
        /// Only applies when ExtraSchemaNames is set. The result is true when the select list has
        /// at least one function argument and every function met before the first unlisted one is
        /// named in ExtraSchemaNames. The first function not in the list forces false and stops the
        /// scan.
        /// </summary>
        private bool IsExcluded(CacheQueryExecutor executor) {
            bool result = false;
            if(ConnectorSetup.ExtraSchemaNames!=null) {
                using (EntryEnumerator<SqlArgument> enumerator = executor.CurrentQuery.Z().acy.JX()) {
                    while (enumerator.MoveNext()) {
                        SqlArgument argument = enumerator.Current;
                        if(argument is SqlFunction2) {
                            string value = ((SqlFunction2)argument).Name;
                            bool found = false;
                            string[] names = ConnectorSetup.ExtraSchemaNames;
                            for (int i = 0; i < names.Length; i++) {
                                string extraName = names[i];
                                if(StringUtil.Jc(extraName, value)) {
                                    found = true;
                                    break;
                                }
                            }
                            if(!found) {
                                result = false;
                                break;
                            }
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        public bool HasEntry(string name) {
            bool result = this.entries.ContainsKey(name.ToLower());
            return result;
        }
        /// <summary>
        /// Fills the cache table for the query's table and records an entry when rows were written.
        /// It returns false on any failure. The caller must already hold syncRoot and have created
        /// the cache.
        /// </summary>
        private bool Populate(int mode, CacheQueryExecutor executor, int lifetime) {
            bool result;
            if(this.cache==null) {
                result = false;
            } else if(executor.CurrentQuery.Z()==null) {
                result = false;
            } else {
                try {
                    this.cache.OpenConnection();
                    int[] affected = new int[1];
                    string table = executor.CurrentQuery.Z().ada;
                    QueryDefinition cacheQuery = null;
                    ItemList<NamedValue> parameters = null;
                    // Modes 2 and 3 cache the executor's own query text with its parameters. Other
                    // modes truncate and copy the whole table with SELECT *.
                    if(mode==2 || mode == 3) {
                        QueryDefinition source = executor.CurrentQuery.lQ();
                        cacheQuery = QueryDefinition.p("CACHE " + source.lT());
                        parameters = executor.GetParameters();
                    } else {
                        cacheQuery = QueryDefinition.p("CACHE WITH TRUNCATE SELECT * FROM [" + table + "]");
                    }
                    if(mode == 3) {
                        executor.ExecuteCachedQuery(this.cache, cacheQuery, parameters, affected, false);
                    } else {
                        executor.ExecuteTransaction(this.cache, cacheQuery, parameters, affected, false);
                    }
                    // When nothing was written, any existing entry and table for this name are
                    // dropped, so a later mode-0 read does not reuse stale data.
                    if(affected[0] <= 0) {
                        this.Remove(table);
                        result = false;
                    } else {
                        this.AddEntry(table, lifetime);
                        result = true;
                    }
                } catch (Exception) {
                    result = false;
                } finally {
                    try {
                        this.cache.ReleaseConnection();
                    } catch (Exception) {
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Each new entry records the current time. Starting the timer is repeated safely because
        /// Start returns early while it is already running.
        /// </summary>
        private void AddEntry(string name, int lifetime) {
            this.entries.Ji(name.ToLower(), new CacheEntry(lifetime));
            this.timer.Start();
        }
        /// <summary>
        /// Mode 1 means removal, with the table name as the argument. Every other mode is a read,
        /// with an executor as the argument.
        /// </summary>
        private object Dispatch(int mode, object argument) {
            object result = null;
            Monitor.Enter(syncRoot);
            try {
                if(mode == 1) {
                    string name = (string)argument;
                    this.Remove(name);
                } else {
                    result = this.ReadCached(mode, argument);
                }
            } finally {
                Monitor.Exit(syncRoot);
            }
            return result;
        }
        /// <summary>
        /// Ensures the cache table is ready, then runs the executor's query against the cache. The
        /// rows are wrapped with the real database's column schema for the table.
        /// </summary>
        private object ReadCached(int mode, object argument) {
            CacheQueryExecutor executor = (CacheQueryExecutor)argument;
            string table = executor.CurrentQuery.Z().ada;
            if(!this.Prepare(executor, mode)) {
                return null;
            }
            try {
                this.cache.OpenConnection();
                // The query text, command behavior and parameters come from the executor, so the
                // cached table must carry the same name the query uses.
                System.Data.IDataReader reader = this.cache.ExecuteReader(executor.CurrentQuery.lT(), DataTypeHelper.ToCommandBehavior(executor.CommandMode), executor.GetParameters());
                ItemList<ColumnInfo2> rows = MetadataBuilder.ReadRows(reader);
                ItemList<ColumnInfo2> columns = executor.Database.GetColumnSchema(table);
                EntryMap<string, ItemList<ColumnInfo2>> schemas = new EntryMap<string, ItemList<ColumnInfo2>>();
                schemas.Ji(table.ToLower(), columns);
                if(rows != null) {
                    return new SchemaDataReader2(rows, schemas, (ResolveContext)executor.CurrentQuery.Z(), executor.Database, true);
                }
            } catch (Exception) {
                this.Remove(table);
            } finally {
                if(this.cache!=null) {
                    this.cache.ReleaseConnection();
                }
            }
            return null;
        }
        /// <summary>
        /// Does nothing before a cache exists. A failed DROP shuts the whole cache down, and the
        /// entry is removed afterwards either way.
        /// </summary>
        private void Remove(string name) {
            if(this.cache==null) {
                return;
            }
            if(this.entries.ContainsKey(name.ToLower())) {
                try {
                    string sql = "DROP TABLE [" + name + "]";
                    this.cache.ExecuteCommand(sql, null);
                } catch (Exception) {
                    this.Shutdown();
                }
                this.entries.Jc(name.ToLower());
            }
            // Once the last entry is gone, the connection is closed and the timer stopped, so an
            // idle manager holds no database or timer.
            if(this.entries.JH()<=0) {
                this.Shutdown();
            }
        }
        /// <summary>
        /// Decides whether to reuse or rebuild the cached table, and opens the cache on first use.
        /// Only mode 0 can reuse an entry; all other modes always repopulate.
        /// </summary>
        private bool Prepare(CacheQueryExecutor executor, int mode) {
            SelectQuery select = executor.CurrentQuery.Z();
            // Lifetime is in seconds, and -1 means no expiry.
            int lifetime = this.useConnectionCacheSize ? executor.Database.QueryCacheSize : this.cacheSize;
            if(mode==0 && this.HasEntry(select.ada)) {
                CacheEntry entry = this.GetEntry(select.ada);
                if(entry.IsExpiredAfter(lifetime)) {
                    this.Remove(select.ada);
                } else {
                    return true;
                }
            }
            // Without a QueryCacheLocation property the cache lives in memory, so its contents are
            // lost on Shutdown.
            string location = executor.Database.GetConnectionProperty("QueryCacheLocation");
            if((location==null)||(location.Length==0)) {
                location = ":memory:";
            }
            try {
                if(this.cache==null) {
                    // A failure to create or open the cache resets all state, then reports that
                    // this SQLite connection type is the supported driver.
                    this.cache = new DbCache("Community.CsharpSqlite.SQLiteClient.SqliteConnection", "data source=file:" + location);
                    this.cache.OpenConnection();
                }
            } catch (Exception) {
                this.Shutdown();
                throw CacheErrors.l("ConnectionException", "Unable to establish a connection. The following drivers are supported with QueryCache: [{0}].", new object[]{"Community.CsharpSqlite.SQLiteClient.SqliteConnection"});
            }
            return this.Populate(mode, executor, lifetime);
        }
        /// <summary>
        /// Closes the cache, ignoring close errors, then stops the timer and forgets every entry.
        /// The next Prepare therefore starts from an empty cache.
        /// </summary>
        private void Shutdown() {
            try {
                if(this.cache!=null) {
                    this.cache.CloseConnection();
                }
            } catch (Exception) {
            }
            this.cache = null;
            this.timer.Stop();
            this.entries.Clear();
        }
    }
    /// <summary>
    /// Periodic sweeper owned by one QueryCacheManager. It invalidates entries whose own lifetime
    /// has passed.
    /// </summary>
    internal class CacheExpiryTimer
    {
        private QueryCacheManager manager;
        private System.Threading.Timer timer;

        public CacheExpiryTimer(QueryCacheManager manager)
        {
            this.timer = null;
            this.manager = manager;
        }
        /// <summary>
        /// The timer's first tick runs immediately, then every 15 seconds. A second Start while
        /// running does nothing.
        /// </summary>
        public void Start()
        {
            if (this.timer != null) return;
            this.timer = new System.Threading.Timer(OnTick, null, 0, 15000);
        }
        /// <summary>
        /// Works on a snapshot of names. An entry that disappears between snapshot and lookup comes
        /// back as null and is skipped.
        /// </summary>
        private void RemoveExpired()
        {
            string[] names = manager.GetEntryNames();
            for (int index = 0; index < names.Length; ++index)
            {
                string name = names[index];
                CacheEntry entry = manager.GetEntry(name);
                if (entry != null && entry.IsExpired())
                {
                    manager.Invalidate(name);
                }
            }
        }
        /// <summary>
        /// Disposes the timer and clears it, so a later Start creates a new one.
        /// </summary>
        public void Stop()
        {
            if (this.timer != null)
                this.timer.Dispose();
            this.timer = null;
        }
        private void OnTick(object state)
        {
            this.RemoveExpired();
        }
    }
    /// <summary>
    /// Creation time in Unix milliseconds plus a lifetime in seconds, where -1 means the entry
    /// never expires.
    /// </summary>
    internal class CacheEntry
    {
        private long created;
        private int lifetime;
        public CacheEntry(int lifetime) {
            this.created = SystemHelper.CurrentUnixMillis();
            this.lifetime = lifetime;
        }
        /// <summary>
        /// Uses the lifetime stored at creation. With lifetime 60, the entry expires once more than
        /// 60,000 ms have passed.
        /// </summary>
        public bool IsExpired() {
            bool result;
            if(this.lifetime==-1) {
                result = false;
            } else {
                long now = SystemHelper.CurrentUnixMillis();
                result = (now - this.created > (long)(this.lifetime * 1000));
            }
            return result;
        }
        /// <summary>
        /// Same test as IsExpired but with a caller-supplied lifetime. Prepare uses it with the
        /// lifetime it computes on each call, which can differ from the stored one.
        /// </summary>
        public bool IsExpiredAfter(int seconds) {
            bool result;
            if(seconds == -1) {
                result = false;
            } else {
                long now = SystemHelper.CurrentUnixMillis();
                result = (now - this.created > (long)(seconds * 1000));
            }
            return result;
        }
    }
    /// <summary>
    /// Empty and null value handling packed into one int. Bits 16–23 hold the read mode, 8–15 the
    /// update mode and 0–7 the insert mode, and each group may have at most one bit set.
    /// </summary>
    internal class ColumnModes
    {
        private static EntryMap<string, int> modesByName;
        private static EntryMap<int, string> namesByValue;
        internal int flags;
        public static ColumnModes DefaultNull;
        public static ColumnModes DefaultEmpty;
        static ColumnModes() {
            ColumnModes.modesByName = new EntryMap<string, int>();
            ColumnModes.namesByValue = new EntryMap<int, string>();
            // 65793 is 65536 + 256 + 1, READASNULL, UPDATETONULL and INSERTASNULL. 131586 is
            // 131072 + 512 + 2, the three "EMPTY" counterparts.
            ColumnModes.DefaultNull = new ColumnModes(65793);
            ColumnModes.DefaultEmpty = new ColumnModes(131586);
            ColumnModes.modesByName.Ji("READASNULL", 65536);
            ColumnModes.modesByName.Ji("READASEMPTY", 131072);
            ColumnModes.modesByName.Ji("UPDATETONULL", 256);
            ColumnModes.modesByName.Ji("UPDATETOEMPTY", 512);
            ColumnModes.modesByName.Ji("IGNOREINUPDATE", 1024);
            ColumnModes.modesByName.Ji("INSERTASNULL", 1);
            ColumnModes.modesByName.Ji("INSERTASEMPTY", 2);
            ColumnModes.modesByName.Ji("IGNOREININSERT", 4);
            ColumnModes.namesByValue.Ji(65536, "READASNULL");
            ColumnModes.namesByValue.Ji(131072, "READASEMPTY");
            ColumnModes.namesByValue.Ji(256, "UPDATETONULL");
            ColumnModes.namesByValue.Ji(512, "UPDATETOEMPTY");
            ColumnModes.namesByValue.Ji(1024, "IGNOREINUPDATE");
            ColumnModes.namesByValue.Ji(1, "INSERTASNULL");
            ColumnModes.namesByValue.Ji(2, "INSERTASEMPTY");
            ColumnModes.namesByValue.Ji(4, "IGNOREININSERT");
        }
        private ColumnModes(int flags) {
            this.flags = flags;
        }
        /// <summary>
        /// A null or empty text returns the shared DefaultEmpty instance. Otherwise groups left
        /// unspecified fall back to the EMPTY modes.
        /// </summary>
        public static ColumnModes ParseEmptyModes(string text) {
            ColumnModes result;
            if(text == null || text.Length <= 0) {
                result = ColumnModes.DefaultEmpty;
            } else {
                string modes = text;
                int[] defaults = new int[3];
                defaults[0] = ColumnModes.modesByName.JY("READASEMPTY");
                defaults[1] = ColumnModes.modesByName.JY("UPDATETOEMPTY");
                defaults[2] = ColumnModes.modesByName.JY("INSERTASEMPTY");
                result = ColumnModes.Create(modes, defaults);
            }
            return result;
        }
        /// <summary>
        /// Same as ParseEmptyModes, with the NULL modes as fallbacks.
        /// </summary>
        public static ColumnModes ParseNullModes(string text) {
            ColumnModes result;
            if(text == null || text.Length <= 0) {
                result = ColumnModes.DefaultNull;
            } else {
                string modes = text;
                int[] defaults = new int[3];
                defaults[0] = ColumnModes.modesByName.JY("READASNULL");
                defaults[1] = ColumnModes.modesByName.JY("UPDATETONULL");
                defaults[2] = ColumnModes.modesByName.JY("INSERTASNULL");
                result = ColumnModes.Create(modes, defaults);
            }
            return result;
        }
        /// <summary>
        /// Each group is checked separately: an empty group gets its default, and a group with two
        /// bits throws. For example, null modes "ReadAsEmpty, IgnoreInInsert" give 131072 + 4, and
        /// the empty update group adds 256, for 131332.
        /// </summary>
        private static ColumnModes Create(string text, int[] defaults) {
            ColumnModes result = new ColumnModes(0);
            result.ParseModes(text);
            int readBits = result.GetReadBits();
            if(readBits == 0) {
                result.flags |= defaults[0];
            } else if(ColumnModes.CountBits(readBits) > 1) {
                throw CacheErrors.l("ConnectionException", "Only one value can be specified. Possible values are ReadAsNull and ReadAsEmpty.", new object[0]);
            }
            int updateBits = result.GetUpdateBits();
            if(updateBits == 0) {
                result.flags |= defaults[1];
            } else if(ColumnModes.CountBits(updateBits) > 1) {
                throw CacheErrors.l("ConnectionException", "Only one value can be specified. Possible values are UpdateToNull, UpdateToEmpty, and IgnoreInUpdate.", new object[0]);
            }
            int insertBits = result.GetInsertBits();
            if(insertBits == 0) {
                result.flags |= defaults[2];
            } else if(ColumnModes.CountBits(insertBits) > 1) {
                throw CacheErrors.l("ConnectionException", "Only one value can be specified. Possible values are InsertAsNull, InsertAsEmpty, and IgnoreInInsert.", new object[0]);
            }
            return result;
        }
        /// <summary>
        /// Clears the lowest set bit on each pass, so the loop runs once per set bit. Read bits 3,
        /// from ReadAsNull plus ReadAsEmpty, count as 2.
        /// </summary>
        private static int CountBits(int value) {
            int count = 0;
            while (value != 0) {
                count++;
                value &= value - 1;
            }
            int result = count;
            return result;
        }
        public void ParseModes(string text) {
            string[] parts = CoreHelpers.SplitAndTrim(text, true, ",");
            for (int i = 0; i < parts.Length; i++) {
                string part = parts[i];
                this.AddMode(part);
            }
        }
        /// <summary>
        /// Names are matched after ToUpper, so "readasnull" is accepted. An unknown name throws and
        /// names the text as given.
        /// </summary>
        private void AddMode(string mode)
        {
            string key = mode.ToUpper();
            if(!ColumnModes.modesByName.ContainsKey(key)) {
                throw CacheErrors.l("ConnectionException", "Unknown mode encountered: [{0}]", new object[]{mode});
            }
            this.flags |= ColumnModes.modesByName.JY(key);
        }
        /// <summary>
        /// Each getter shifts its group down and masks 8 bits, so the result is 0 when the group is
        /// empty.
        /// </summary>
        private int GetReadBits() {
            int result = this.flags >> 16 & 255;
            return result;
        }
        private int GetUpdateBits() {
            int result = this.flags >> 8 & 255;
            return result;
        }
        private int GetInsertBits() {
            int result = this.flags & 255;
            return result;
        }
        /// <summary>
        /// The three mode getters mask one group and look up the name for the single remaining bit.
        /// For 131332, the read mask gives 131072, which maps to "READASEMPTY".
        /// </summary>
        public string GetReadMode() {
            string result = ColumnModes.namesByValue.JY(this.flags & 16711680);
            return result;
        }
        public string ColumnResolver() {
            string result = ColumnModes.namesByValue.JY(this.flags & 65280);
            return result;
        }
        public string GetInsertMode() {
            string result = ColumnModes.namesByValue.JY(this.flags & 255);
            return result;
        }
    }
    /// <summary>
    /// Process-wide map of registered connections with a configurable cap. It is reached through
    /// the single Current instance.
    /// </summary>
    internal class ConnectionRegistry
    {
        private static EntryMap<string, CacheConnection> connections = new EntryMap<string, CacheConnection>();
        private static object syncRoot = new object();
        private static int maxConnections = 255;
        private static ConnectionRegistry instance = new ConnectionRegistry();
        private ConnectionRegistry() {
        }
        /// <summary>
        /// Takes the key out under the same lock that Register uses.
        /// </summary>
        public void Release(string key)
        {
            lock (syncRoot)
            {
                ConnectionRegistry.connections.Jc(key);
            }
        }
        /// <summary>
        /// Registration fails with a ConnectionException once the map size has reached
        /// maxConnections, which is 255 unless SetLimit changed it.
        /// </summary>
        public void Register(string key, CacheConnection connection)
        {
            lock (syncRoot)
            {
                if (ConnectionRegistry.connections.JH() >= ConnectionRegistry.maxConnections)
                {
                    throw CacheErrors.l("ConnectionException", "Too many open connections. You have configured the provider to have no more than {0} connections open at a time. Ensure that connections are closed after use.", new object[] { ConnectionRegistry.maxConnections });
                }
                ConnectionRegistry.connections.Ji(key, connection);
            }
        }
        public static ConnectionRegistry Current() {
            ConnectionRegistry result = ConnectionRegistry.instance;
            return result;
        }
        /// <summary>
        /// Existing registrations are left in place; the new limit applies only to later Register
        /// calls.
        /// </summary>
        public static void SetLimit(int limit)
        {
            lock (syncRoot)
            {
                ConnectionRegistry.maxConnections = limit;
            }
        }
    }
    /// <summary>
    /// Options parsed from text and keyed by lowercased name, so lookups ignore the case of the
    /// name.
    /// </summary>
    internal class SettingsStore
    {
        private EntryMap<string, CommandLineOption> options = new EntryMap<string, CommandLineOption>();
        /// <summary>
        /// The name used as the key comes from the parsed CommandLineOption, not from the raw text.
        /// </summary>
        public void Add(string text)
        {
            CommandLineOption value = new CommandLineOption(text);
            this.options.Ji(value.GetName().ToLower(), value);
        }
        /// <summary>
        /// An option that is not present reads as false.
        /// </summary>
        public bool IsSet(string name) {
            bool result = this.GetBool(name, false);
            return result;
        }
        public bool GetBool(string name, bool defaultValue) {
            bool result;
            CommandLineOption option;
            if((option = this.options.JY(name.ToLower()))!=null) {
                result = option.GetBoolValue();
            } else {
                result = defaultValue;
            }
            return result;
        }
        /// <summary>
        /// An option that is not present reads as -1.
        /// </summary>
        public int GetInt(string name) {
            int result = this.GetIntOrDefault(name, -1);
            return result;
        }
        public int GetIntOrDefault(string name, int defaultValue) {
            int result;
            CommandLineOption option;
            if((option = this.options.JY(name.ToLower()))!=null) {
                result = option.GetIntValue();
            } else {
                result = defaultValue;
            }
            return result;
        }
        /// <summary>
        /// An option that is not present reads as an empty string. A present option returns its
        /// raw, unconverted value.
        /// </summary>
        public string GetString(string name) {
            string result = this.GetStringOrDefault(name, "");
            return result;
        }
        public string GetStringOrDefault(string name, string defaultValue) {
            string result;
            CommandLineOption option;
            if((option = this.options.JY(name.ToLower()))!=null) {
                result = option.GetRawValue();
            } else {
                result = defaultValue;
            }
            return result;
        }
    }
    internal class NameValuePair2
    {
        public string Key;
        public string Value;
    }
}
