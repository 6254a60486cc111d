/*
 * Defines the System.Data.DataTable shapes used for metadata results. SchemaTable's constructor
 * builds a fixed set of columns that describe one result column per row, keys rows by the column
 * name, and sets defaults so callers only fill the values that differ; its lookups find a column's
 * ordinal by name or a row by position. ViewSchemaTable adds one view-name column on top of
 * SchemaTable. StoredProcedureParametersTable is a separate DataTable with its own parameter
 * columns and no key.
 */
using System;
using System.Data;

namespace HpccSqlDriver
{
	/// <summary>
    /// Defines a table of the metadata schema result set for the views schema.
	/// </summary>
	internal sealed class ViewSchemaTable : SchemaTable
	{
        /// <summary>
        /// Name of the single column that ViewSchemaTable adds.
        /// </summary>
        public static readonly string ViewNameColumn = "VIEW_NAME";

        /// <summary>
        /// The base SchemaTable constructor runs first, so VIEW_NAME is appended after every
        /// inherited column and the ColumnName primary key still applies to each row.
        /// </summary>
        public ViewSchemaTable()
        {
            this.Columns.Add(new System.Data.DataColumn(ViewNameColumn, typeof(System.String)));
        }
	}

	/// <summary>
    /// Defines a table of the metadata schema result set for the procedures schema.
	/// </summary>
	internal sealed class StoredProcedureParametersTable : System.Data.DataTable
	{
		/// <summary>
		/// DataType and ProviderType hold System.Type objects rather than type names. With no
		/// primary key set, two rows may describe the same parameter.
		/// </summary>
		public StoredProcedureParametersTable()
		{
			this.Columns.Add(new System.Data.DataColumn("ProcedureName",typeof(System.String)));
			this.Columns.Add(new System.Data.DataColumn("ParameterName", typeof(System.String)));
			this.Columns.Add(new System.Data.DataColumn("Ordinal", typeof(System.Int32)));
			this.Columns.Add(new System.Data.DataColumn("Mode",typeof(System.String)));
			this.Columns.Add(new System.Data.DataColumn("DataType",typeof(System.Type)));
			this.Columns.Add(new System.Data.DataColumn("ProviderType",typeof(System.Type)));
			this.Columns.Add(new System.Data.DataColumn("Description",typeof(System.String)));
		}
	}

	/// <summary>
    /// Defines a table of the metadata schema result set for the table and columns schemas.
	/// </summary>
	internal class SchemaTable : System.Data.DataTable
    {

        /// <summary>
        /// The fields read from System.Data.Common.SchemaTableColumn carry the standard ADO.NET
        /// schema column names, so readers of a schema table can use the usual keys. The others are
        /// plain strings defined here.
        /// </summary>
        public static readonly string TableNameColumn = "TABLE_NAME";
        public static readonly string ColumnNameColumn = "COLUMN_NAME";
        /// <summary>
        /// "TableName" and "TABLE_NAME" are separate columns, so a row can carry a value in either
        /// one independently of the other.
        /// </summary>
        public static readonly string TableNameAlias = "TableName";
        public static readonly string BaseServerNameColumn = "BaseServerName";
        public static readonly string BaseSchemaNameColumn = "BaseSchemaName";
        public static readonly string BaseCatalogNameColumn = "BaseCatalogName";
        public static readonly string BaseTableNameColumn = "BaseTableName";
        public static readonly string SchemaColumnName = System.Data.Common.SchemaTableColumn.ColumnName;
        public static readonly string BaseColumnNameColumn = "BaseColumnName";
        public static readonly string ColumnOrdinalColumn = System.Data.Common.SchemaTableColumn.ColumnOrdinal;
        public static readonly string DataTypeColumn = System.Data.Common.SchemaTableColumn.DataType;
        public static readonly string ProviderTypeColumn = System.Data.Common.SchemaTableColumn.ProviderType;
        public static readonly string NonVersionedProviderTypeColumn = System.Data.Common.SchemaTableColumn.NonVersionedProviderType;
        public static readonly string CompactDataTypeColumn = "CompactDataType";
        public static readonly string ColumnSizeColumn = System.Data.Common.SchemaTableColumn.ColumnSize;
        public static readonly string DescriptionColumn = "Description";
        public static readonly string IsLongColumn = System.Data.Common.SchemaTableColumn.IsLong;
        public static readonly string IsKeyColumn = System.Data.Common.SchemaTableColumn.IsKey;
        public static readonly string IsUniqueColumn = System.Data.Common.SchemaTableColumn.IsUnique;
        public static readonly string IsRowVersionColumn = "IsRowVersion";
        public static readonly string IsExpressionColumn = System.Data.Common.SchemaTableColumn.IsExpression;
        public static readonly string IsHiddenColumn = "IsHidden";
        public static readonly string AllowDBNullColumn = System.Data.Common.SchemaTableColumn.AllowDBNull;
        public static readonly string IsReadOnlyColumn = "IsReadOnly";
        public static readonly string IsAutoIncrementColumn = "IsAutoIncrement";
        /// <summary>
        /// DefineColumns must run before any row is added, because the key and the default values
        /// it sets only apply to rows created after them.
        /// </summary>
        internal SchemaTable()
		{
			DefineColumns();
		}

        /// <summary>
        /// Adds each column once. A second call would fail, since the column collection rejects a
        /// name that is already present.
        /// </summary>
        internal void DefineColumns()
		{

            this.Columns.Add(new System.Data.DataColumn(SchemaColumnName, typeof(System.String)));            
            this.Columns.Add(new System.Data.DataColumn(ColumnOrdinalColumn, typeof(System.Int32)));
            this.Columns.Add(new System.Data.DataColumn(TableNameAlias, typeof(System.String)));
            this.Columns.Add(new System.Data.DataColumn(BaseServerNameColumn, typeof(System.String)));
            this.Columns.Add(new System.Data.DataColumn(BaseSchemaNameColumn, typeof(System.String)));
            this.Columns.Add(new System.Data.DataColumn(BaseCatalogNameColumn, typeof(System.String)));
            this.Columns.Add(new System.Data.DataColumn(BaseTableNameColumn, typeof(System.String)));
            this.Columns.Add(new System.Data.DataColumn(BaseColumnNameColumn, typeof(System.String)));
            this.Columns.Add(new System.Data.DataColumn(IsAutoIncrementColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(ColumnSizeColumn, typeof(System.Int32)));
            this.Columns.Add(new System.Data.DataColumn(IsUniqueColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(IsLongColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(IsKeyColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(IsRowVersionColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(DataTypeColumn, typeof(System.Type)));
            this.Columns.Add(new System.Data.DataColumn(NonVersionedProviderTypeColumn, typeof(System.Type)));
            this.Columns.Add(new System.Data.DataColumn(AllowDBNullColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(ProviderTypeColumn, typeof(System.Type)));
            this.Columns.Add(new System.Data.DataColumn(IsExpressionColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(IsHiddenColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(IsReadOnlyColumn, typeof(System.Boolean)));
            this.Columns.Add(new System.Data.DataColumn(DescriptionColumn, typeof(System.String)));
            this.Columns.Add(new System.Data.DataColumn(CompactDataTypeColumn, typeof(System.Int32)));
            this.Columns.Add(new System.Data.DataColumn(TableNameColumn, typeof(System.String)));
            this.Columns.Add(new System.Data.DataColumn(ColumnNameColumn, typeof(System.String)));

            // Keying on ColumnName keeps column names unique within the table, so adding a
            // duplicate row throws. The key also makes Rows.Find work in GetColumnOrdinal.
            System.Data.DataColumn[] pk = new System.Data.DataColumn[1];
            pk[0] = this.Columns[SchemaTable.SchemaColumnName];
            this.PrimaryKey = pk;

            // these columns have some default value

            this.Columns[SchemaTable.ColumnSizeColumn].DefaultValue = 2000;
            // The flag columns default to false, so a new row needs only its name, ordinal and
            // types set explicitly.
            this.Columns[SchemaTable.IsKeyColumn].DefaultValue = false;
            this.Columns[SchemaTable.IsLongColumn].DefaultValue = false;
            this.Columns[SchemaTable.IsExpressionColumn].DefaultValue = false;
            this.Columns[SchemaTable.IsRowVersionColumn].DefaultValue = false;
            this.Columns[SchemaTable.IsHiddenColumn].DefaultValue = false;
            this.Columns[SchemaTable.IsUniqueColumn].DefaultValue = false;

            // Unlike the other flags, nullability and read-only default to true, and
            // auto-increment defaults to false.
            this.Columns[AllowDBNullColumn].DefaultValue = true;
            this.Columns[IsReadOnlyColumn].DefaultValue = true;
            this.Columns[IsAutoIncrementColumn].DefaultValue = false;
		}

		/// <summary>
        /// Finds the ordinal of a column by its name.
		/// </summary>
		/// <param name="column">column name for search.</param>
		/// <returns>return index of the column.</returns>
		public int GetColumnOrdinal(string column)
		{

			//--- first look in the primary key
			DataRow dr = this.Rows.Find(column);
			// Rows.Find searches the ColumnName primary key and returns null for an unknown name,
			// which is reported as -1 rather than thrown.
			if (dr == null){
				return -1;
            }else{
				// For example, a row named "Price" holding ordinal 2 makes
				// GetColumnOrdinal("Price") return 2. If the ordinal was never set, the cell holds
				// DBNull and the cast throws.
				return ((int)dr[ColumnOrdinalColumn]);			
            }
		}

		/// <summary>
        /// Get Row by index, index type is int.
		/// </summary>
		/// <param name="id">index.</param>
		/// <returns>DataRow.</returns>
        public DataRow GetRow(int id)
		{
			// Only ids from 0 to Rows.Count - 1 are accepted. With three rows, an id of 3 or -1
			// throws IndexOutOfRangeException here instead of reaching the row collection.
			if(id >= 0 && id < this.Rows.Count) 
					return this.Rows[id];
			throw new IndexOutOfRangeException();
		 }
	}
}
