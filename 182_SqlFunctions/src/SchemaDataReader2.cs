/*
 * Builds a schema DataTable that describes the columns a query returns, then reads typed row
 * values out of pages of ColumnInfo2 items. The constructor collects select column pairs from a
 * SelectQuery, builds the schema table from per-table column metadata, and then derives one
 * ColumnInfo per schema row that fixes where and how each value is read. IsClosed moves the row
 * cursor and fetches the next page from the connection when the current list runs out; Advance
 * only reports whether the cursor sits on a row. GetValue reads a row's raw text, applies computed
 * or constant definitions, converts it to the column's type and rounds it to the column's scale.
 * The ordinal, knownColumns and aliases fields are filled while the schema is built and read
 * afterwards, so the constructor's order of calls matters.
 */
namespace SqlFunctions {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Transactions;
    using System.Windows.Forms;

    /// <summary>
    /// Reader whose field positions are the rows of its schema table; the columns array is
    /// index-aligned with those rows, so GetValue(i) uses the plan built for schema row i.
    /// </summary>
    internal class SchemaDataReader2 : DataReaderBase {
        #region FIELDS
        /// <summary>
        /// Cursor into rows; -1 means no row is current yet. IsClosed increments it before testing,
        /// so its first call moves to row 0.
        /// </summary>
        private int rowIndex = -1;
        /// <summary>
        /// The constructor reads the culture from this connection unconditionally, so it must be
        /// non-null at construction even though later steps test it for null.
        /// </summary>
        private CacheConnection connection;
        /// <summary>
        /// Current page of rows; IsClosed replaces the whole list each time it fetches a further
        /// page.
        /// </summary>
        private List<ColumnInfo2> rows;
        /// <summary>
        /// Counts every successful IsClosed increment across all pages and is never reset by
        /// paging; GetValue compares it with connection.ResultLimit.
        /// </summary>
        private int rowsRead = 0;
        /// <summary>
        /// Next zero-based position handed out by AddSchemaRow; BuildSchemaTable sets it back to 0
        /// when it finishes.
        /// </summary>
        private int ordinal = 0;
        private DataTable schemaTable;
        internal ResolveContext tableInfo;
        /// <summary>
        /// Filled only for SelectQuery inputs: Name holds the uppercased, possibly table-qualified
        /// column name and Value holds the argument text or base column name.
        /// </summary>
        private List<StringPair> selectColumns = new List<StringPair>();
        /// <summary>
        /// Uppercased base names of every schema row added; the check at the end of
        /// BuildSchemaTable rejects selected names that are absent here.
        /// </summary>
        private List<string> knownColumns = new List<string>();
        /// <summary>
        /// Maps each lowercased unique output name to its source "table.column" text;
        /// BuildColumnInfos uses it to replace base names of renamed columns.
        /// </summary>
        private Dictionary<string, string> aliases = new Dictionary<string, string>();
        /// <summary>
        /// One read plan per schema row, built after the schema table exists; UpdateSourceIndexes
        /// rewrites their SourceIndex values when a new page arrives.
        /// </summary>
        private ColumnInfo[] columns;
        private string culture = "";
        private bool useColumnNames = false;
        #endregion

        /// <summary>
        /// Returns name unchanged if it is free, else name plus the first free numeric suffix, and
        /// records the source under the lowercased result. Example: registering "ID" three times
        /// yields "ID", "ID1", "ID2". Lowercased keys make the check case-insensitive, so "Id"
        /// after "ID" also becomes "Id1".
        /// </summary>
        private string RegisterAlias(string name, string source) {
            string alias = name;
            int suffix = 1;
            while(aliases.ContainsKey(alias.ToLowerInvariant())) {
                alias = name + suffix;
                suffix++;
            }
            aliases[alias.ToLowerInvariant()] = source;
            return alias;
        }

        #region Public Functions
        /// <summary>
        /// Same as the full constructor with useColumnNames false.
        /// </summary>
        public SchemaDataReader2(List<ColumnInfo2> rows, EntryMap<string, ItemList<ColumnInfo2>> tables, ResolveContext tableInfo, CacheConnection connection) : this(rows, tables, tableInfo, connection, false) {
        }

        /// <summary>
        /// Order matters: select columns must be collected before BuildSchemaTable reads them, and
        /// BuildColumnInfos needs the finished schema table and the aliases that BuildSchemaTable
        /// registers.
        /// </summary>
        public SchemaDataReader2(List<ColumnInfo2> rows, EntryMap<string, ItemList<ColumnInfo2>> tables, ResolveContext tableInfo, CacheConnection connection, bool useColumnNames) {
            this.rows = rows;
            this.tableInfo = tableInfo;
            this.connection = connection;
            this.useColumnNames = useColumnNames;
            culture = connection.GetConnectionProperty("culture");
            if(tableInfo is SelectQuery) {
                this.CollectSelectColumns((SelectQuery) tableInfo, tables);
            }
            // Without a tables map, one is built from rows with star columns expanded, keyed by
            // the lowercased tableInfo.ada, so the single-table lookups in BuildSchemaTable find
            // it.
            if((tables == null || (tables.Count == 0))) {
                ItemList<ColumnInfo2> columnList = MetadataBuilder.ExpandStarColumns((ItemList<ColumnInfo2>) rows, tableInfo);
                tables = new EntryMap<string, ItemList<ColumnInfo2>>();
                tables.Ji(tableInfo.ada.ToLowerInvariant(), columnList);
            }
            schemaTable = this.BuildSchemaTable(tables, tableInfo);
            columns = this.BuildColumnInfos();
        }
        /// <summary>
        /// Returns null once Reset has run.
        /// </summary>
        public override DataTable ToDataTable()  {
            return schemaTable;
        }
        #endregion

        /// <summary>
        /// Runs only when MetadataBuilder.ValidateStarColumn returns false for the query. Each
        /// SqlArgument in query.acy becomes one pair, except that a star argument becomes one pair
        /// per column of its table.
        /// </summary>
        private void CollectSelectColumns(SelectQuery query, EntryMap<string, ItemList<ColumnInfo2>> tables) {
            if(!MetadataBuilder.ValidateStarColumn(query)) {
                // Create the columns from the select columns
                Dictionary<string, int> expandedTables = new Dictionary<string, int>();
                int index = 0;
                while(index < query.acy.Count) {
                    SqlArgument argument = query.acy[index];
                    string tableName = query.ada;
                    string columnName = argument.Name;
                    // Splits at the last dot, so "a.b.c" gives table "a.b" and column "c"; a name
                    // without a dot uses query.ada as its table.
                    int dot = argument.Name.LastIndexOf(".");
                    if((dot > -1)) {
                        tableName = argument.Name.Substring(0, dot);
                        columnName = argument.Name.Substring(dot + 1);
                    }
                    if(columnName.Equals("*")) {
                        string resolvedName = DataTypeHelper.ResolveName(query, tableName);
                        // Each resolved table is expanded once, so "t.*, t.*" adds t's columns
                        // only one time.
                        if(!expandedTables.ContainsKey(resolvedName.ToLower())) {
                            expandedTables.Add(resolvedName.ToLower(), 1);
                            ItemList<ColumnInfo2> tableColumns = tables.JY(resolvedName.ToLower());
                            if((tableColumns == null)) {
                                // A star on a table that has no entry in tables stops construction
                                // with this exception.
                                throw new Exception("Unknown table [" + tableName + "] encountered.");
                            }
                            using(EntryEnumerator<ColumnInfo2> enumerator = tableColumns.JX()) {
                                while(enumerator.MoveNext()) {
                                    string baseName = MetadataBuilder.GetColumnName(enumerator.Current);
                                    StringPair pair = new StringPair();
                                    // The Name prefix is the table text as written, not the
                                    // resolved name, uppercased; Value keeps the base name's own
                                    // case. Example: "c.*" over column "Name" gives Name "C.NAME",
                                    // Value "Name".
                                    pair.Name = (tableName.ToUpper() + ("." + baseName.ToUpper()));
                                    pair.Value = baseName;
                                    selectColumns.Add(pair);
                                }
                            }
                        }
                    }
                    else {
                        StringPair pair = new StringPair();
                        pair.Name = argument.Name.ToUpper();
                        pair.Value = argument.Text;
                        selectColumns.Add(pair);
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Adds one schema row, filling each schema column from the arguments or from the matching
        /// attribute of column, converted to the DataColumn's type with the reader's culture.
        /// Because Id is the table's primary key, a second row with the same columnName makes
        /// Rows.Add throw a ConstraintException, which is why multi-table paths rename through
        /// RegisterAlias first.
        /// </summary>
        private void AddSchemaRow(string columnName, string baseName, DataTable table, ColumnInfo2 column) {
            bool known = knownColumns.Contains(baseName.ToUpper());
            // A base name is recorded once, even when several rows share it.
            if(!known) {
                knownColumns.Add(baseName.ToUpper());
            }
            DataRow row = table.NewRow();
            // The manual enumerator with disposal in finally does what a foreach loop over Columns
            // would do.
            System.Collections.IEnumerator enumerator = table.Columns.GetEnumerator();
            try  {
                while(enumerator.MoveNext()) {
                    DataColumn dataColumn = ((DataColumn) enumerator.Current);
                    string name = dataColumn.ColumnName;
                    if(name.Equals("ColumnName") || name.Equals("Id")) {
                        row[name] = columnName;
                    }
                    else {
                        // Ordinal fields are zero-based and ORDINAL_POSITION is one-based: the
                        // third row added gets Ordinal 2 and ORDINAL_POSITION 3.
                        if(name.Equals("Ordinal") || name.Equals("ColumnOrdinal")) {
                            row[name] = ordinal;
                        }
                        else {
                            if(name.Equals("ORDINAL_POSITION")) {
                                row[name] = (ordinal + 1);
                            }
                            else {
                                row[name] = DataTypeHelper.ConvertValue(column.GetAttribute(name), dataColumn.DataType, culture);
                            }
                        }
                    }
                }
            }
            finally {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if((null != disposable)) {
                    disposable.Dispose();
                }
            }
            table.Rows.Add(row);
            // Incremented only after Rows.Add succeeds, so a failed add does not use up a
            // position.
            ordinal++;
        }

        /// <summary>
        /// Creates the schema columns from the parallel ColumnNames and ColumnTypes arrays, then
        /// fills rows in one of three ways: for a GetDeletedStatement, for a lone "*" argument, or
        /// from selectColumns. It finishes by checking that every selected name was produced.
        /// </summary>
        private DataTable BuildSchemaTable(EntryMap<string, ItemList<ColumnInfo2>> tables, ResolveContext query) {
            DataTable table = new DataTable();
            int index = 0;
            while(index < MetadataBuilder.ColumnNames.Length) {
                DataColumn dataColumn = new DataColumn(MetadataBuilder.ColumnNames[index], MetadataBuilder.ColumnTypes[index]);
                table.Columns.Add(dataColumn);
                index++;
            }
            // Makes Id unique; AddSchemaRow writes the output column name into it.
            table.PrimaryKey = new DataColumn[] {
                    table.Columns["Id"]};
            // For a GetDeletedStatement, the columns come from the list stored under the
            // lowercased query.ada.
            if(query is GetDeletedStatement) {
                List<ColumnInfo2> tableColumns = (List<ColumnInfo2>) tables.JY(query.ada.ToLower());
                // Now loop over our selected columns
                if((query.acy.Jn() > 0)) {
                    using(EntryEnumerator<SqlArgument> arguments = query.acy.JX()) {
                        while(arguments.MoveNext()) {
                            SqlArgument argument = arguments.Current;
                            foreach(ColumnInfo2 column in tableColumns) {
                                string name = column.GetAttribute("ColumnName");
                                if((string.Compare(name, argument.Name, true) == 0)) {
                                    this.AddSchemaRow(name, name, table, column);
                                    break;
                                }
                            }
                        }
                    }
                }
                else {
                    // Otherwise only columns whose IsKey attribute parses as true are described.
                    foreach(ColumnInfo2 column in tableColumns) {
                        bool isKey = DataTypeHelper.ParseBoolean(column.GetAttribute("IsKey"));
                        if(isKey) {
                            string name = column.GetAttribute("ColumnName");
                            this.AddSchemaRow(name, name, table, column);
                        }
                    }
                }
            }
            else {
                // Applies only when the single argument is exactly "*"; a qualified "t.*" or a
                // star among other arguments goes through selectColumns instead.
                if((query.acy.Count == 1) && query.acy[0].Name.Equals("*")) {
                    ColumnInfo2 column = null;
                    // When query.adg is null or its Jn() is below 1, the columns come from the one
                    // table stored under the lowercased query.ada, with their names unchanged.
                    if((query.adg == null) || (query.adg.Jn() < 1)) {
                        List<ColumnInfo2> tableColumns = (List<ColumnInfo2>) tables.JY(query.ada.ToLowerInvariant());
                        index = 0;
                        while(index < tableColumns.Count) {
                            column = tableColumns[index];
                            string name = column.GetAttribute("ColumnName");
                            this.AddSchemaRow(name, name, table, column);
                            index++;
                        }
                    }
                    else {
                        // Otherwise every table in tables contributes all its columns. The alias
                        // is the non-empty Value of a query.M entry whose Key equals the table
                        // name ignoring case; if several match, the last one wins.
                        foreach(DictionaryEntry entry in tables) {
                            string tableName = ((string) (entry.Key));
                            string alias = tableName;
                            ItemList<ColumnInfo2> tableColumns = ((ItemList<ColumnInfo2>) (entry.Value));
                            foreach(DictionaryEntry aliasEntry in query.M) {
                                if(((string) (aliasEntry.Key)).Equals(tableName, System.StringComparison.InvariantCultureIgnoreCase) && aliasEntry.Value != null && !((string) (aliasEntry.Value)).Equals("")) {
                                    alias = ((string) (aliasEntry.Value));
                                }
                            }
                            for(index = 0; index < tableColumns.Count; index++) {
                                // The attributes below are set on a new adapter around the result
                                // of DataItem.Clone, not on tableColumns[index] itself, and
                                // SetWritable(true) is called before those SetAttribute calls.
                                column = new RsbItemAdapter(DataItem.Clone(((RsbItemAdapter) (tableColumns[index])).GetItem(), false));
                                ((RsbItemAdapter) (column)).SetWritable(true);
                                string baseName = column.GetAttribute("ColumnName");
                                // Example: tables a and b both have ID; the first one processed
                                // keeps "ID" with source "a.ID" and the next becomes "ID1" with
                                // source "b.ID", so the primary key on Id is not violated.
                                string uniqueName = this.RegisterAlias(baseName, (alias + ("." + baseName)));
                                column.SetAttribute("ColumnName", uniqueName);
                                column.SetAttribute("BaseColumnName", baseName);
                                column.SetAttribute("BaseTableName", tableName);
                                this.AddSchemaRow(uniqueName, baseName, table, column);
                            }
                        }
                    }
                }
                else {
                    // Each pair is described in one of three ways, tested in order: as a computed
                    // column when the connection has a rule for its Value, as a constant when it
                    // has a default, or as a real table column.
                    foreach(StringPair selectColumn in selectColumns) {
                        FunctionInvocation function = null;
                        if(connection != null) {
                            function = connection.GetColumnRule(selectColumn.Value);
                        }
                        if((function != null)) {
                            FunctionDefinition definition = function.GetDefinition();
                            // Defaults are precision "2000" and scale "6". A CastFunction
                            // overrides precision only when it is positive and scale when it is
                            // zero or more, so CAST with precision 10 and scale 0 gives "10" and
                            // "0".
                            string precision = "2000";
                            string scale = (6).ToString();
                            bool isKey = false;
                            if((definition is CastFunction)) {
                                CastFunction cast = ((CastFunction) (definition));
                                if(cast.Precision > 0) {
                                    precision = cast.Precision.ToString();
                                }
                                if(cast.Scale >= 0) {
                                    scale = cast.Scale.ToString();
                                }
                                List<ColumnInfo2> tableColumns = (List<ColumnInfo2>) tables.JY(query.ada.ToLowerInvariant());
                                SqlArgument argument = function.Call.E().JY(0);
                                // isKey comes from the table column named like the SqlArgument
                                // from function.Call.E().JY(0); there is no break, so the last
                                // matching column decides.
                                foreach(ColumnInfo2 tableColumn in tableColumns) {
                                    if((string.Compare(tableColumn.GetAttribute("ColumnName"), argument.Name, true) == 0)) {
                                        isKey = BoolParser.@in(tableColumn.GetAttribute("IsKey"));
                                    }
                                }
                            }
                            // The generated row's column name is selectColumn.Value, and its base
                            // name, used for knownColumns, is selectColumn.Name.
                            ColumnInfo2 generated = MetadataBuilder.BuildColumnRow(query.ada, selectColumn.Name, precision, ordinal, definition.DataType, isKey, false, null, ("This column is automatically generated and maps to the formula " + definition.Name), null, scale, false, null, false);
                            this.AddSchemaRow(selectColumn.Value, selectColumn.Name, table, generated);
                        }
                        else {
                            SqlToken constant = null;
                            if(connection != null) {
                                constant = connection.GetColumnDefault(selectColumn.Value);
                            }
                            if((constant != null)) {
                                // The type is inferred from the token: number text that fits an
                                // int gives "int" ("42"), other numbers give "double" ("4.5" or
                                // "3000000000", which overflows int), booleans give "bool", and
                                // everything else gives "string".
                                string typeName = "string";
                                if((constant.Kind == ValueKind.Number)) {
                                    int parsed = -1;
                                    if(int.TryParse(constant.Text, out parsed)) {
                                        typeName = "int";
                                    }
                                    else {
                                        typeName = "double";
                                    }
                                }
                                else {
                                    if((constant.Kind == ValueKind.Boolean)) {
                                        typeName = "bool";
                                    }
                                }
                                ColumnInfo2 generated = MetadataBuilder.CreateColumnRowWithDefault(query.ada, selectColumn.Value, ordinal, typeName, false, false, "This column ia automatically generated and maps to a constant.");
                                this.AddSchemaRow(selectColumn.Value, selectColumn.Name, table, generated);
                            }
                            else {
                                // Single-table case: the first column whose name equals
                                // selectColumn.Name ignoring case is described under the name
                                // selectColumn.Value.
                                if((query.adg == null) || (query.adg.Jn() < 1)) {
                                    List<ColumnInfo2> tableColumns = (List<ColumnInfo2>) tables.JY(query.ada.ToLowerInvariant());
                                    index = 0;
                                    while(index < tableColumns.Count) {
                                        ColumnInfo2 column = tableColumns[index];
                                        if((string.Compare(column.GetAttribute("ColumnName"), selectColumn.Name, true) == 0)) {
                                            column = tableColumns[index];
                                            this.AddSchemaRow(selectColumn.Value, selectColumn.Name, table, column);
                                            break;
                                        }
                                        index++;
                                    }
                                }
                                else {
                                    // Multi-table case: a column matches when its "alias.column"
                                    // text equals selectColumn.Name ignoring case. The output name
                                    // comes from selectColumn.Value, while the recorded source
                                    // uses the real table name rather than the alias.
                                    foreach(DictionaryEntry entry in tables) {
                                        string tableName = ((string) (entry.Key));
                                        string alias = tableName;
                                        ItemList<ColumnInfo2> tableColumns = ((ItemList<ColumnInfo2>) (entry.Value));
                                        foreach(DictionaryEntry aliasEntry in query.M) {
                                            if(((string) (aliasEntry.Key)).Equals(tableName, System.StringComparison.InvariantCultureIgnoreCase) && aliasEntry.Value != null && !((string) (aliasEntry.Value)).Equals("")) {
                                                alias = ((string) (aliasEntry.Value));
                                            }
                                        }
                                        for(index = 0; index < tableColumns.Count; index++) {
                                            ColumnInfo2 column = new RsbItemAdapter(DataItem.Clone(((RsbItemAdapter) (tableColumns[index])).GetItem(), false));
                                            ((RsbItemAdapter) (column)).SetWritable(true);
                                            string baseName = column.GetAttribute("ColumnName");
                                            if((string.Compare((alias + ("." + baseName)), selectColumn.Name, true) == 0)) {
                                                string uniqueName = this.RegisterAlias(selectColumn.Value, (tableName + ("." + baseName)));
                                                column.SetAttribute("ColumnName", uniqueName);
                                                column.SetAttribute("BaseColumnName", baseName);
                                                column.SetAttribute("BaseTableName", tableName);
                                                this.AddSchemaRow(uniqueName, baseName, table, column);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Checks each selected argument: it passes if it is "*", or if its part after the
            // first dot or its full name, uppercased, is in knownColumns. Example: "t.Name" passes
            // when "NAME" or "T.NAME" was recorded; otherwise error 400 is raised.
            using(EntryEnumerator<SqlArgument> selected = query.acy.JX()) {
                while(selected.MoveNext()) {
                    SqlArgument selectedArgument = selected.Current;
                    string shortName = ((selectedArgument.Name.IndexOf(".") != -1) ? selectedArgument.Name.Substring(selectedArgument.Name.IndexOf(".") + 1) : selectedArgument.Name);
                    if((knownColumns.Contains(shortName.ToUpper()) == false) && (!shortName.Equals("*")) && (knownColumns.Contains(selectedArgument.Name.ToUpper()) == false)) {
                        throw (ErrorFactory2.CreateException(400, ("Column \"" + (selectedArgument.Name + "\" doesn\'t exist."))));
                    }
                }
            }
            // Leaves the counter at zero once the schema is complete.
            ordinal = 0;
            return table;
        }

        #region Public Functions
        /// <summary>
        /// Does not move the cursor; it is true only when rows is non-null and rowIndex lies in [0,
        /// rows.Count).
        /// </summary>
        public override bool Advance() {
            bool result;
            if((rows == null)) {
                result = false;
            }
            else {
                if((rowIndex < 0)) {
                    result = false;
                }
                else {
                    if((rowIndex >= rows.Count)) {
                        result = false;
                    }
                    else {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Moves to the next row and returns true when one is available; with rows null it returns
        /// false without moving. Example with a two-row page: calls 1 and 2 land on rows 0 and 1,
        /// and call 3 passes the end and fetches the next page.
        /// </summary>
        public override bool IsClosed() {
            bool result;
            if((rows == null)) {
                result = false;
            }
            else {
                rowIndex++;
                rowsRead++;
                // if ran out of a chunk, request the next chunk
                if(((rowIndex >= rows.Count) && (Owner != null))) {
                    rows = ((List<ColumnInfo2>) connection.ExecuteNextPage(this));
                    if((rows.Count > 0)) {
                        // Source indexes are remapped from the new page's first row only when that
                        // row is writable; otherwise the previous indexes stay in use.
                        if((((RsbItemAdapter) (rows[0])).IsItemWritable())) {
                            this.UpdateSourceIndexes((((RsbItemAdapter) (rows[0])).GetAttributeTable()));
                        }
                    }
                    // An empty page leaves rowIndex at 0, and 0 < 0 makes the call return false.
                    rowIndex = 0;
                }
                result = (rowIndex < rows.Count);
            }
            return result;
        }

        /// <summary>
        /// Afterwards Advance and IsClosed return false and ToDataTable returns null; the columns
        /// array is kept.
        /// </summary>
        public override void Reset() {
            rows = null;
            schemaTable = null;
            rowIndex = -1;
        }

        #region Nested Types
        /// <summary>
        /// Read plan for one output column. SourceIndex -1 means the value is read through
        /// ColumnAccessor instead of by position; NumericScale 255 means no rounding.
        /// </summary>
        private sealed class ColumnInfo {
            public string BaseColumnName = "";
            public string ColumnName = "";
            public string DataTypeName;
            public FunctionInvocation ComputedDefinition;
            public ItemOptions ColumnAccessor = null;
            public bool IsTrialLimited = false;
            public bool UsesBaseName = true;
            public SqlToken ConstantDefinition;
            public bool IsSystemSource = true;
            public int NumericScale;
            public int SourceIndex;
            public bool IsTypeColumn = false;
        }
        #endregion

        /// <summary>
        /// Builds one ColumnInfo per schema row. The base name is refined in this order, with later
        /// steps overriding earlier ones: alias source, the column name when ConnectorSetup is
        /// configured for a non-"sys_" table or useColumnNames is set, and then an internal column
        /// name. It also resolves the accessor, type name, source index and the flags GetValue
        /// checks.
        /// </summary>
        private ColumnInfo[] BuildColumnInfos() {
            ColumnInfo[] result = new ColumnInfo[schemaTable.Rows.Count];
            Hashtable indexes = null;
            // Reads rows.Count, so rows must be non-null here; the position map comes from the
            // first row only, and only when that row is writable.
            if((rows.Count > 0)) {
                if((((RsbItemAdapter) (rows[0])).IsItemWritable())) {
                    indexes = ((RsbItemAdapter) (rows[0])).GetAttributeTable();
                }
            }
            // Ensures GetColumnsWithMode is called at most once per base table name during one
            // build.
            Dictionary<string, List<ColumnInfo2>> baseColumnsCache = new Dictionary<string, List<ColumnInfo2>>();
            int index = 0;
            while(index < schemaTable.Rows.Count) {
                ColumnInfo info = new ColumnInfo();
                DataRow row = schemaTable.Rows[index];
                // The lowercase keys work because DataRow column lookup by name falls back to a
                // case-insensitive match.
                info.BaseColumnName = (row["basecolumnname"] as string);
                info.ColumnName = (row["columnname"] as string);
                info.UsesBaseName = !useColumnNames;
                if(string.IsNullOrEmpty(info.BaseColumnName)) {
                    info.BaseColumnName = string.Empty;
                }
                if(string.IsNullOrEmpty(info.ColumnName)) {
                    info.ColumnName = string.Empty;
                }
                // Lowercased to match the keys RegisterAlias stores, and the key used for column
                // rules and defaults below.
                info.ColumnName = info.ColumnName.ToLowerInvariant();
                if((aliases.Count > 0)) {
                    if((aliases.ContainsKey(info.ColumnName))) {
                        // Example: output "id1" registered with source "b.ID" gets base name
                        // "b.ID".
                        info.BaseColumnName = aliases[info.ColumnName];
                    }
                }
                if(ConnectorSetup.IsConfigured && (tableInfo != null) && (tableInfo.ada.ToLower().StartsWith("sys_") == false)) {
                    info.BaseColumnName = info.ColumnName;
                }
                if(useColumnNames) {
                    info.BaseColumnName = info.ColumnName;
                }
                // The internal-name lookup runs only with a connection, a non-empty BaseTableName,
                // useColumnNames off, ConnectorSetup.ConnectionSettings.s("UseInternalName") true,
                // and a table not starting with "sys_".
                if((connection != null) && (string.IsNullOrEmpty((row["BaseTableName"] as string)) == false) && (!useColumnNames && ConnectorSetup.ConnectionSettings.s("UseInternalName"))) {
                    string baseTable = (row["BaseTableName"] as string);
                    if(!baseTable.ToLower().StartsWith("sys_")) {
                        // Load base columns
                        List<ColumnInfo2> baseColumns = null;
                        if(baseColumnsCache.ContainsKey(baseTable)) {
                            baseColumns = baseColumnsCache[baseTable];
                        }
                        else {
                            baseColumns = ((List<ColumnInfo2>) connection.GetColumnsWithMode(baseTable, MetadataQueryBuilder.LookupMode.Base));
                            baseColumnsCache.Add(baseTable, baseColumns);
                        }
                        foreach(ColumnInfo2 baseColumn in baseColumns) {
                            // The first base column with a matching name and a non-empty
                            // InternalColumnName supplies the new base name; matches with an empty
                            // internal name are skipped.
                            if((string.Compare(info.BaseColumnName, MetadataBuilder.GetColumnName(baseColumn), true) == 0)) {
                                string internalName = baseColumn.GetAttribute("InternalColumnName");
                                if(!string.IsNullOrEmpty(internalName)) {
                                    info.BaseColumnName = internalName;
                                    break;
                                }
                            }
                        }
                    }
                }
                if((connection != null)) {
                    info.ComputedDefinition = connection.GetColumnRule(info.ColumnName);
                }
                // UsesBaseName starts as the inverse of useColumnNames; when it is true it is
                // recomputed to true only when ConnectorSetup is not configured, the table starts
                // with "sys_", or the computed rule is SCOPE_IDENTITY. GetValue applies a computed
                // rule only when this is true.
                if(info.UsesBaseName) {
                    // Always send scope_identity
                    info.UsesBaseName = !ConnectorSetup.IsConfigured || tableInfo.ada.ToLower().StartsWith("sys_");
                    if((info.ComputedDefinition != null)) {
                        info.UsesBaseName |= info.ComputedDefinition.GetDefinition().Name.Equals("SCOPE_IDENTITY");
                    }
                }
                // When the base name does not parse, it is converted with CoreHelpers.ToIdentifier
                // and parsed again.
                if(((info.ColumnAccessor = EngineHelpers.ParseUri(info.BaseColumnName)) == null)) {
                    info.BaseColumnName = CoreHelpers.ToIdentifier(info.BaseColumnName);
                    info.ColumnAccessor = EngineHelpers.ParseUri(info.BaseColumnName);
                }
                // Prefers a SystemDataType schema column over DataType; a missing column or a cell
                // that is not a Type leaves or yields "string".
                System.Type dataType = typeof(string);
                if(row.Table.Columns.Contains("SystemDataType")) {
                    dataType = (row["SystemDataType"] as System.Type);
                } else if(row.Table.Columns.Contains("DataType")) {
                    dataType = (row["DataType"] as System.Type);
                }
                if((dataType != null)) {
                    info.DataTypeName = (DataTypeHelper.GetTypeName(dataType));
                }
                else {
                    info.DataTypeName = "string";
                }
                // SourceIndex is the position stored under the lowercased base name in the first
                // row's attribute table, or -1 when there is no table or no entry.
                if((indexes != null)) {
                    object sourceIndex = indexes[info.BaseColumnName.ToLowerInvariant()];
                    if((sourceIndex != null)) {
                        info.SourceIndex = ((int) (sourceIndex));
                    }
                    else {
                        info.SourceIndex = -1;
                    }
                }
                else {
                    info.SourceIndex = -1;
                }
                // These unboxing casts require the ColumnSize and numericscale cells to hold ints;
                // a DBNull value there would throw InvalidCastException.
                int columnSize = (int) row["ColumnSize"];
                bool isKey = BoolParser.@in(row["IsKey"].ToString());
                // The flag is set only while the connection reports another page, for non-key
                // string columns at least as wide as the 17-character marker text; a column of
                // size 10 is never flagged.
                if((connection != null) && connection.HasNextPage && (isKey == false) && info.DataTypeName.ToLower().Equals("string") && (columnSize >= "N/A-Trial Version".Length)) {
                    info.IsTrialLimited = true;
                }
                if((connection != null)) {
                    info.ConstantDefinition = connection.GetColumnDefault(info.ColumnName);
                }
                // Constants apply under the same rule as the initial UsesBaseName recomputation:
                // ConnectorSetup not configured, or a "sys_" table.
                info.IsSystemSource = !ConnectorSetup.IsConfigured || tableInfo.ada.ToLower().StartsWith("sys_");
                info.NumericScale = (int) row["numericscale"];
                // A column typed "type" yields Type objects from GetValue instead of converted
                // text.
                info.IsTypeColumn = info.DataTypeName.Equals("type");
                result[index] = info;
                index++;
            }
            return result;
        }

        /// <summary>
        /// Repeats the source-index lookup from BuildColumnInfos against a new page's attribute
        /// table, because positions may differ between pages while base names stay the same.
        /// </summary>
        private void UpdateSourceIndexes(Hashtable indexes) {
            ColumnInfo info;
            ColumnInfo[] infos = columns;
            int index = 0;
            while(index < infos.Length) {
                info = infos[index];
                object sourceIndex = indexes[info.BaseColumnName.ToLowerInvariant()];
                if((sourceIndex != null)) {
                    info.SourceIndex = ((int) (sourceIndex));
                }
                else {
                    info.SourceIndex = -1;
                }
                index++;
            }
        }

        /// <summary>
        /// Builds a value in steps: read raw text, override it with a computed or constant
        /// definition, convert it, then round numbers. Call it only while IsClosed has left the
        /// cursor on a valid row.
        /// </summary>
        public override object GetValue(int index) {
            ColumnInfo info = columns[index];
            string text = null;
            ColumnInfo2 row;
            object value = null;
            System.Collections.ArrayList values;
            bool replaceInvalidDates;
            double number;
            decimal amount;
            object result;
            // Once more rows than connection.ResultLimit have been read across all pages, flagged
            // columns return the marker string instead of data.
            if((info.IsTrialLimited && (rowsRead > connection.ResultLimit))) {
                result = "N/A-Trial Version";
            }
            else {
                row = rows[rowIndex];
                if((info.SourceIndex > -1)) {
                    values = ((RsbItemAdapter) (row)).GetValueList();
                    // A position beyond the row's value list leaves text null, which then goes to
                    // conversion as null.
                    if((values.Count > info.SourceIndex)) {
                        text = ((string) (values[info.SourceIndex]));
                    }
                }
                else {
                    text = ((RsbItemAdapter) (row)).GetItem().GetAttributeValue(info.ColumnAccessor, true);
                }
                // Setting value here also blocks the constant override on the next line, because
                // that override requires value to be null.
                if((info.ComputedDefinition != null) & info.UsesBaseName) {
                    value = (text = (info.ComputedDefinition.Render(row)));
                }
                if((value == null) & (info.ConstantDefinition != null) & info.IsSystemSource) {
                    value = (text = info.ConstantDefinition.Text);
                }
                if(info.IsTypeColumn) {
                    // An empty type cell returns typeof(string) directly and skips rounding.
                    if(string.IsNullOrEmpty(text)) {
                        return typeof(string);
                    }
                    value = DataTypeHelper.ParseType(text);
                }
                else {
                    replaceInvalidDates = ((connection != null) && connection.ReplaceInvalidDatesWithNull());
                    value = (DataTypeHelper.ConvertColumnValue(text, info.DataTypeName, culture, replaceInvalidDates));
                }
                // Digits are clamped to Math.Round's limits: 0 to 15 for double and 0 to 28 for
                // decimal. Example: scale 2 turns 3.14159 into 3.14, a negative scale rounds to 0
                // digits, and scale 20 applied to a double uses 15.
                if(info.NumericScale != 255) {
                    if(value is double) {
                        number = ((double) (value));
                        value = (System.Math.Round(number, System.Math.Min(System.Math.Max(0, info.NumericScale), 15)));
                    }
                    else {
                        if(value is decimal) {
                            amount = ((decimal) (value));
                            value = (System.Math.Round(amount, System.Math.Min(System.Math.Max(0, info.NumericScale), 28)));
                        }
                    }
                }
                result = value;
            }
            return result;
        }

        /// <summary>
        /// Looks only at the current page and needs rows non-null, so it throws after Reset.
        /// </summary>
        public override bool HasRows() {
            bool result = (rows.Count > 0);
            return result;
        }

        /// <summary>
        /// The count returned is the number of schema columns, not the number of rows in the
        /// current chunk.
        /// </summary>
        public override int FieldCount() {
            // Equals the number of schema rows, because BuildColumnInfos sizes the array from
            // them.
            int result = (columns.Length);
            return result;
        }
        #endregion
    }
}
