/*
 * Answers SELECT queries against a fixed set of virtual metadata tables (procedures, procedure
 * parameters, tables, views, table and view columns, key columns and connection properties). It
 * returns a reader built from two independent parts: the data rows and the column layout of the
 * queried table. BuildMetadataResult is the entry point: it rejects unsupported queries, fetches
 * rows through GetMetadataRows unless the check on select.adb rules them out, and takes the layout
 * from a hard-coded list, one of the static Build*Schema methods, or a generated sys_tablecolumns
 * lookup. GetMetadataRows reads one name filter from the query through GetFilterValue and routes
 * it to the connection or to the Get*Columns helpers; when no name is given, these list every
 * table, view or procedure and merge the results with AppendColumns. FillTable and CreateTable
 * separately turn a list of column descriptions into a SchemaTable with one row per column.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace SqlFunctions 
{
	internal partial class MetadataQueryBuilder
	{
		/// <summary>
		/// The only instance state: every lookup in GetMetadataRows and the Get*Columns helpers
		/// goes through this connection, and BuildMetadataResult passes it on to the returned
		/// reader.
		/// </summary>
		private CacheConnection connection;

		public MetadataQueryBuilder(CacheConnection connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// Adds one row to table for each entry in columns, in list order, so the row at position n
		/// describes columns[n]. The loop variable only indexes the list; the ColumnOrdinal cell
		/// comes from the column itself through GetOrdinal. An empty list adds no rows.
		/// </summary>
		internal static void FillTable(SchemaTable table, List<ColumnInfo2> columns)
		{
			for (int ordinal = 0; ordinal < columns.Count; ordinal++)
			{
				ColumnInfo2 column = columns[ordinal];
				DataRow row = table.NewRow();
				// Resolved once per column and written to three cells: DataType, ProviderType and
				// NonVersionedProviderType all get the same Type. Reporting a different provider
				// type means changing those assignments, not this call.
				Type systemType = MetadataBuilder.GetSystemType(column);
				row[SchemaTable.ColumnNameColumn] = MetadataBuilder.GetColumnName(column);
				row[SchemaTable.IsKeyColumn] = MetadataBuilder.GetIsKey(column);
				row[SchemaTable.IsUniqueColumn] = MetadataBuilder.GetIsUnique(column);
				row[SchemaTable.ColumnOrdinalColumn] = MetadataBuilder.GetOrdinal(column);
				row[SchemaTable.DataTypeColumn] = systemType;
				row[SchemaTable.TableNameColumn] = MetadataBuilder.GetTableName(column);
				row[SchemaTable.BaseServerNameColumn] = MetadataBuilder.GetBaseServerName(column);
				row[SchemaTable.BaseSchemaNameColumn] = MetadataBuilder.GetBaseSchemaName(column);
				row[SchemaTable.BaseCatalogNameColumn] = MetadataBuilder.GetBaseCatalogName(column);
				row[SchemaTable.BaseTableNameColumn] = MetadataBuilder.GetBaseTableName(column);
				row[SchemaTable.BaseColumnNameColumn] = MetadataBuilder.GetBaseColumnName(column);
				row[SchemaTable.DescriptionColumn] = MetadataBuilder.GetDescription(column);
				row[SchemaTable.ProviderTypeColumn] = systemType;
				row[SchemaTable.NonVersionedProviderTypeColumn] = systemType;
				row[SchemaTable.IsReadOnlyColumn] = MetadataBuilder.GetIsReadOnly(column);
				// The IsAutoIncrement cell is filled from GetIsDbGenerated, so any column that is
				// database-generated is reported as auto-increment.
				row[SchemaTable.IsAutoIncrementColumn] = MetadataBuilder.GetIsDbGenerated(column);
				row[SchemaTable.IsExpressionColumn] = MetadataBuilder.GetIsExpression(column);
				row[SchemaTable.AllowDBNullColumn] = MetadataBuilder.GetIsNullable(column);
				row[SchemaTable.ColumnSizeColumn] = MetadataBuilder.GetColumnSize(column);
				// The row is added only after every cell is set, so the table never holds a
				// half-filled row from this loop.
				table.Rows.Add(row);
			}
		}

		/// <summary>
		/// Builds an empty SchemaTable and fills it through FillTable, so the result has exactly
		/// one row per entry in columns.
		/// </summary>
		internal static SchemaTable CreateTable(List<ColumnInfo2> columns)
		{
			SchemaTable metaData = new SchemaTable();
			MetadataQueryBuilder.FillTable(metaData, columns);
			return metaData;
		}

		/// <summary>
		/// Builds the reader from two independent halves: the data rows and the column layout,
		/// which is stored in a one-entry map. Both halves choose their branch from the value of
		/// select.ada, compared without regard to case, so SYS_TABLES and sys_tables behave the
		/// same.
		/// </summary>
		public DataReaderBase BuildMetadataResult(QueryDefinition query, ItemList<NamedValue> parameters)
		{
			// When query.Z() yields null, the request is refused with a 400 error before any
			// lookup runs, so such queries never reach the connection.
			if (query.Z() == null)
				throw ErrorFactory2.CreateException(400, CacheErrors.i("Only SELECT queries can be executed on metadata tables.", new object[0]));
			SelectQuery select = query.Z();
			// Starts as an empty list, so the reader still gets a valid, row-less result when the
			// fetch below is skipped.
			ItemList<ColumnInfo2> rows = new ItemList<ColumnInfo2>();
			// Rows are fetched when select.adb is null, or when its u check against the
			// connection's IdentityScope returns anything other than false. Only a false result
			// leaves rows empty. For example, with select.adb null the condition is !(false), so
			// the fetch runs.
			if (!(select.adb != null && select.adb.u((FunctionProviderBase)this.connection.IdentityScope).Equals(false)))
				rows = this.GetMetadataRows(select, parameters);
			// Every branch of the chain below assigns this, including the final fallback, so it is
			// never null by the time it reaches the map.
			ItemList<ColumnInfo2> columns = (ItemList<ColumnInfo2>)null;
			EntryMap<string, ItemList<ColumnInfo2>> columnMap = new EntryMap<string, ItemList<ColumnInfo2>>();
			if (ConversionHelper.EqualsIgnoreCase("sys_procedures", select.ada))
			{
				columns = new ItemList<ColumnInfo2>();
				// Ordinals here are zero-based and assigned by post-increment, so Id gets 0 and
				// CatalogName gets 3; reordering the Add calls renumbers the columns. Id is the
				// only column passed true as the first flag.
				int num = 0;
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedures", "Id", num++, "string", true, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedures", "ProcedureName", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedures", "SchemaName", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedures", "CatalogName", num++, "string", false, true));
			}
			else if (ConversionHelper.EqualsIgnoreCase("sys_procedureparameters", select.ada))
			{
				columns = new ItemList<ColumnInfo2>();
				// Nine columns with ordinals 0 to 8. Ordinal and Scale are declared int,
				// SystemDataType is declared Type, and the rest are string; Id is again the only
				// column whose first flag is true.
				int num = 0;
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "Id", num++, "string", true, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "ProcedureName", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "ParameterName", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "Ordinal", num++, "int", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "DataType", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "SystemDataType", num++, "Type", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "Description", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "Direction", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_procedureparameters", "Scale", num++, "int", false, true));
			}
			else if (ConversionHelper.EqualsIgnoreCase("sys_tables", select.ada))
				columns = BuildTablesSchema();
			else if (ConversionHelper.EqualsIgnoreCase("sys_views", select.ada))
				columns = BuildViewsSchema();
			else if (ConversionHelper.EqualsIgnoreCase("sys_tablecolumns", select.ada) || ConversionHelper.EqualsIgnoreCase("sys_viewcolumns", select.ada))
				columns = BuildColumnsSchema();
			else if (ConversionHelper.EqualsIgnoreCase("sys_connection_props", select.ada))
			{
				// Six string columns with ordinals 0 to 5; none is passed true as the first flag.
				int num = 0;
				columns = new ItemList<ColumnInfo2>();
				columns.Add(MetadataBuilder.CreateColumnRow("sys_connection_props", "Name", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_connection_props", "ShortDescription", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_connection_props", "Type", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_connection_props", "Values", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_connection_props", "Default", num++, "string", false, true));
				columns.Add(MetadataBuilder.CreateColumnRow("sys_connection_props", "Category", num++, "string", false, true));
			}
			else if (ConversionHelper.EqualsIgnoreCase("sys_keycolumns", select.ada))
				columns = BuildKeyColumnsSchema();
			else
			{
				// For any other name the layout is not hard-coded: a query against
				// sys_tablecolumns is built by concatenating the value of select.ada as it stands,
				// and that query's result rows become the column list.
				string a = "Select * from sys_tablecolumns WHERE TableName=" + select.ada;
				QueryDefinition columnQuery = QueryDefinition.p(a);
				// Reuses GetMetadataRows with a null parameter list, so this layout lookup depends
				// only on the text in the generated query and not on the caller's parameters.
				columns = this.GetMetadataRows(columnQuery.Z(), (ItemList<NamedValue>)null);
			}
			// The key is lowercased with the invariant culture, so the stored key is lowercase
			// even when the query used mixed case.
			columnMap.Ji(select.ada.ToLowerInvariant(), columns);
			// The reader receives the fetched rows, the layout map, the query itself cast to
			// ResolveContext, and the connection.
			return new SchemaDataReader2((List<ColumnInfo2>)rows, columnMap, (ResolveContext)select, this.connection);
		}

        /// <summary>
        /// Returns the columns for the "Sys_Tables" virtual table.
        /// </summary>
        /// <returns>The list of column definitions that represent the table columns.</returns>
        public static ItemList<ColumnInfo2> BuildTablesSchema()
        {
            ItemList<ColumnInfo2> columnInfoCollection = new ItemList<ColumnInfo2>();
            // Zero-based ordinals: Id is 0 and Type is 4. Id is the only column passed true as the
            // first flag.
            int ordinal = 0;
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tables", "Id", ordinal++, "string", true, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tables", "SchemaName", ordinal++, "string", false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tables", "TableName", ordinal++, "string", false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tables", "CatalogName", ordinal++, "string", false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tables", "Type", ordinal++, "string", false, true));
            return columnInfoCollection;
        }

        /// <summary>
        /// Returns the columns for the "Sys_Views" virtual table.
        /// </summary> 
        /// <returns>The list of column definitions that represent the table columns.</returns>
        public static ItemList<ColumnInfo2> BuildViewsSchema()
        {
            ItemList<ColumnInfo2> qe;
           qe = new ItemList<ColumnInfo2>();
            // Same five-column layout as BuildTablesSchema, including the column named TableName,
            // but tagged sys_views; ordinals run from 0 to 4.
            int ordinal = 0;
            qe.Add(MetadataBuilder.CreateColumnRow("sys_views", "Id", ordinal++, "string", true, true));
            qe.Add(MetadataBuilder.CreateColumnRow("sys_views", "SchemaName", ordinal++, "string", false, true));
            qe.Add(MetadataBuilder.CreateColumnRow("sys_views", "TableName", ordinal++, "string", false, true));
           qe.Add(MetadataBuilder.CreateColumnRow("sys_views", "CatalogName", ordinal++, "string", false, true));
            qe.Add(MetadataBuilder.CreateColumnRow("sys_views", "Type", ordinal++, "string", false, true));
            return qe;
        }

        /// <summary>
        /// Returns the columns for the "Sys_TableColumns" and the "Sys_ViewColumns" virtual table.
        /// </summary>
        /// <returns>The list of column definitions that represent the table columns.</returns>
        public static ItemList<ColumnInfo2> BuildColumnsSchema()
        {
            ItemList<ColumnInfo2> columnInfoCollection = new ItemList<ColumnInfo2>();
            // BuildMetadataResult uses this one list for both sys_tablecolumns and
            // sys_viewcolumns, and every entry is tagged sys_tablecolumns.
            int ordinal = 0;
            // Each call passes ordinal + 1 as the ordinal but indexes MetadataBuilder.ColumnTypes
            // before the increment. For example, Id gets ordinal 1 and ColumnTypes[0], and
            // ColumnName gets 2 and ColumnTypes[1]. Each Add reads the next ColumnTypes slot, so
            // the order of these lines must match the order of that array.
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "Id", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), true, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "ColumnName", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "ColumnOrdinal", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "Ordinal", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "TableName", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "BaseServerName", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "BaseSchemaName", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "BaseCatalogName", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "BaseTableName", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "BaseColumnName", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsDBGenerated", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "ColumnSize", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsLong", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsKey", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsRowVersion", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "SystemDataType", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "DataType", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsNullable", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsExpression", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsHidden", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsReadOnly", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "Description", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsAutoIncrement", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "IsUnique", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "NonVersionedProviderType", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "AllowDBNull", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "ProviderType", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "NumericScale", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "NumericPrecision", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            // The thirtieth and last entry reads ColumnTypes[29] and gets ordinal 30. A new column
            // added here needs a matching slot in ColumnTypes, or the index goes out of range.
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_tablecolumns", "ORDINAL_POSITION", ordinal + 1, DataTypeHelper.GetTypeName(MetadataBuilder.ColumnTypes[ordinal++]), false, true));
            return columnInfoCollection;
        }

        /// <summary>
        /// Returns the columns for the "Sys_KeyColumns" virtual table.
        /// </summary>
        /// <returns>The list of column definitions that represent the table columns.</returns>
        public static ItemList<ColumnInfo2> BuildKeyColumnsSchema()
        {
            ItemList<ColumnInfo2> columnInfoCollection = new ItemList<ColumnInfo2>();
            // Six columns with zero-based ordinals. IsKey and IsForeignKey are declared boolean,
            // and no column is passed true as the first flag.
            int ordinal = 0;
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_keycolumns", "TableName", ordinal++, "string", false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_keycolumns", "ColumnName", ordinal++, "string", false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_keycolumns", "IsKey", ordinal++, "boolean", false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_keycolumns", "IsForeignKey", ordinal++, "boolean", false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_keycolumns", "ReferencedTableName", ordinal++, "string", false, true));
            columnInfoCollection.Add(MetadataBuilder.CreateColumnRow("sys_keycolumns", "ReferencedColumnName", ordinal++, "string", false, true));
            return columnInfoCollection;
        }

        /// <summary>
        /// Turns the query into data rows in two steps. First it extracts one name filter from the
        /// query, then it sends that filter to the lookup that matches the value of cmd.ada. A
        /// value with no matching branch yields an empty list rather than an error.
        /// </summary>
        private ItemList<ColumnInfo2> GetMetadataRows(SelectQuery cmd, ItemList<NamedValue> parameters)
        {
            string option;
			// The procedure tables are filtered by ProcedureName; every other table is filtered by
			// TableName.
			if (ConversionHelper.EqualsIgnoreCase(cmd.ada, "sys_procedures") || ConversionHelper.EqualsIgnoreCase(cmd.ada, "sys_procedureparameters"))
			{
				option = this.GetFilterValue(cmd, "ProcedureName", parameters);
			}
			else
			{
				option = this.GetFilterValue(cmd, "TableName", parameters);
				// A null or empty TableName filter falls back to TABLE_NAME, so either spelling in
				// the query works. If both are missing, option stays null or empty, and the
				// Get*Columns helpers below treat that as "list everything".
				if (option == null || option.Length <= 0)
					option = this.GetFilterValue(cmd, "TABLE_NAME", parameters);
			}
			ItemList<ColumnInfo2> @this;
			// Procedures are listed through connection.GetTableNames, the same call
			// GetProcedureParameterColumns uses to enumerate procedure names.
			if (ConversionHelper.EqualsIgnoreCase("sys_procedures", cmd.ada))
				@this = this.connection.GetTableNames(option);
			else if (ConversionHelper.EqualsIgnoreCase("sys_procedureparameters", cmd.ada))
				@this = this.GetProcedureParameterColumns(option);
			else if (ConversionHelper.EqualsIgnoreCase("sys_tables", cmd.ada))
				@this = this.connection.GetTables(option);
			else if (ConversionHelper.EqualsIgnoreCase("sys_views", cmd.ada))
				@this = this.connection.GetViews(option);
			else if (ConversionHelper.EqualsIgnoreCase("sys_tablecolumns", cmd.ada))
				@this = GetTableColumns(option);
			else if (ConversionHelper.EqualsIgnoreCase("sys_viewcolumns", cmd.ada))
				@this = this.GetViewColumns(option);
			else if (ConversionHelper.EqualsIgnoreCase("sys_keycolumns", cmd.ada))
				@this = this.GetKeyColumns(option);
			else if (ConversionHelper.EqualsIgnoreCase("sys_connection_props", cmd.ada))
			{
				// Connection properties ignore option entirely: all rows from
				// MetaConnection.GetConnectionProperties are converted through ReadTableRows.
				DataTable data = MetaConnection.GetConnectionProperties();
				@this = MetadataBuilder.ReadTableRows(data);
			}
			else
				@this = new ItemList<ColumnInfo2>();
			return @this;
        }

        /// <summary>
        /// Resolves the filter for columnName from cmd.adb in three cases. No matching node gives
        /// null, and a node that is not a parameter gives its own text. A parameter node is looked
        /// up by its text in parameters, and its value is returned as text.
        /// </summary>
        private string GetFilterValue(SelectQuery cmd, string columnName, ItemList<NamedValue> parameters)
        {
            SqlToken metaConstraint = DataTypeHelper.FindNode(cmd.adb, columnName);
            if (metaConstraint == null)
                return (string) null;
            if (!metaConstraint.IsParameter())
                return metaConstraint.Text;
            NamedValue column = DataTypeHelper.FindParameter(parameters, metaConstraint.Text);
            // A parameter named in the query but missing from the collection is a 400 error, not a
            // null filter.
            if (column == null)
                throw ErrorFactory2.CreateException(400, CacheErrors.i("Parameter {0} was not found in the parameter collection.", new object[] { metaConstraint.Text }));
            // The filter is always returned as a string, whatever the type of the parameter's
            // value.
            return CoreHelpers.ToInvariantText(column.Value);
        }

        /// <summary>
        /// Returns column rows for one table. When the stripped name is empty, it instead calls
        /// itself for each TableName that GetTables lists for the filter and joins the results in
        /// listing order.
        /// </summary>
        private ItemList<ColumnInfo2> GetTableColumns(string tableName)
        {
            // Null becomes an empty string, so StripTableSuffix always receives a string.
            tableName = tableName != null ? tableName : "";
            string viewName = MetadataBuilder.StripTableSuffix(tableName);
            ItemList<ColumnInfo2> result;
            // A non-empty stripped name goes straight to the connection. The recursion ends only
            // when a listed table name strips to a non-empty value.
            if (viewName != null && !viewName.Equals(""))
            {
                result = this.connection.GetColumnsWithMode(viewName, default(LookupMode));
            }
			else
			{

				// Here tableName is the coerced value, possibly empty; each listed row's TableName
				// cell is fed back into this method.
				ItemList<ColumnInfo2> tableColumns = this.connection.GetTables(tableName);
				result = new ItemList<ColumnInfo2>();
				for (int ordinal = 0; ordinal < tableColumns.Jn(); ++ordinal)
				{
					string sourceTableName = tableColumns.JY(ordinal).lZ("TableName");
					ItemList<ColumnInfo2> columnsInternal = GetTableColumns(sourceTableName);
					this.AppendColumns(columnsInternal, result);
				}
			}
			return result;
		}

        /// <summary>
        /// Mirrors GetTableColumns for views, with one difference in the empty case: GetViews
        /// receives the original viewName argument, which may still be null, rather than an empty
        /// string.
        /// </summary>
        private ItemList<ColumnInfo2> GetViewColumns(string viewName)
        {
            string tableName = MetadataBuilder.StripTableSuffix(viewName == null ? "" : viewName);
            ItemList<ColumnInfo2> result;
            // IsNullOrEmpty covers both a null and an empty result from StripTableSuffix.
            if (!CoreHelpers.IsNullOrEmpty(tableName))
            {
                result = this.connection.GetColumnsWithMode(tableName, default(LookupMode));
            }
			else
			{
				ItemList<ColumnInfo2> viewColumns = this.connection.GetViews(viewName);
				result = new ItemList<ColumnInfo2>();
				for (int ordinal = 0; ordinal < viewColumns.Jn(); ++ordinal)
				{
					// The view name is read from a cell named TableName, matching the column
					// naming used by BuildViewsSchema.
					string sourceViewName = viewColumns.JY(ordinal).lZ("TableName");
					ItemList<ColumnInfo2> columnsInternal = this.GetViewColumns(sourceViewName);
					this.AppendColumns(columnsInternal, result);
				}
			}
			return result;
		}

        /// <summary>
        /// Same shape as GetTableColumns, but the direct case asks the connection for key
        /// references. An empty filter therefore yields the key rows of every listed table, joined
        /// in order.
        /// </summary>
        private ItemList<ColumnInfo2> GetKeyColumns(string tableName)
        {
            tableName = tableName != null ? tableName : "";
            string viewName = MetadataBuilder.StripTableSuffix(tableName);
            ItemList<ColumnInfo2> result;
            if (viewName != null && !viewName.Equals(""))
            {
                result = this.connection.GetKeyReferences(viewName, default(LookupMode));
            }
			else
			{
				ItemList<ColumnInfo2> tableColumns = this.connection.GetTables(tableName);
				result = new ItemList<ColumnInfo2>();
				for (int ordinal = 0; ordinal < tableColumns.Jn(); ++ordinal)
				{
					string sourceTableName = tableColumns.JY(ordinal).lZ("TableName");
					ItemList<ColumnInfo2> columnsInternal = this.GetKeyColumns(sourceTableName);
					this.AppendColumns(columnsInternal, result);
				}
			}
			return result;
		}

        /// <summary>
        /// Retrieves procedure parameter metadata
        /// </summary>        
        private ItemList<ColumnInfo2> GetProcedureParameterColumns(string tableName)
        {
            ItemList<ColumnInfo2> result;
            // A non-empty procedure name is looked up directly. A null or empty one enumerates
            // every procedure through GetTableNames and gathers each one's parameters by its
            // ProcedureName cell. Unlike the table and view helpers, this involves no recursion.
            if (tableName != null && !tableName.Equals(""))
            {
                result = this.connection.GetProcedureParameters(tableName);
            }
			else
			{

				// tableName is null or empty here, so the enumeration receives that same null or
				// empty value as its filter.
				ItemList<ColumnInfo2> procedures = this.connection.GetTableNames(tableName);
				result = new ItemList<ColumnInfo2>();
				for (int ordinal = 0; ordinal < procedures.Jn(); ++ordinal)
				{
					ItemList<ColumnInfo2> columnsInternal = this.connection.GetProcedureParameters(procedures.JY(ordinal).lZ("ProcedureName"));
					this.AppendColumns(columnsInternal, result);
				}
			}
			return result;
		}

        /// <summary>
        /// Adds each entry of source, in index order, to the end of target. It is the merge step
        /// the Get*Columns helpers use when no name filter is given.
        /// </summary>
        private void AppendColumns(ItemList<ColumnInfo2> source, ItemList<ColumnInfo2> target)
        {
            for (int ordinal = 0; ordinal < source.Jn(); ordinal++)
            {
                target.Add(source.JY(ordinal));
            }
        }
    }
}
