/*
 * Defines DataTable subclasses that hold metadata about result columns, stored-procedure
 * parameters and views. SchemaTable builds a fixed set of typed columns keyed by column name,
 * fills in default flag values for new rows, and offers lookup of a column's ordinal by name plus
 * bounds-checked row access by position. ViewTable reuses that whole layout and appends one
 * view-name column. ProcedureParameterTable is a separate, unkeyed layout for parameter rows.
 */
namespace SqlFunctions {
    using data = global::System.Data;
    internal class SchemaTable : data::DataTable {
        internal SchemaTable() {
            InitializeColumns();
        }
        /// <summary>
        /// Adding a column whose name already exists throws DuplicateNameException, so calling this
        /// a second time on the same table fails. The constructor already calls it once. The key on
        /// the column-name column is what lets Rows.Find in GetColumnOrdinal work, and it rejects
        /// duplicate or null names in added rows.
        /// </summary>
        internal void InitializeColumns() {
            base.Columns.Add(new System.Data.DataColumn(ColumnNameColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(ColumnOrdinalColumn, typeof(int)));
            base.Columns.Add(new System.Data.DataColumn(TableNameColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(BaseServerNameColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(BaseSchemaNameColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(BaseCatalogNameColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(BaseTableNameColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(BaseColumnNameColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(IsAutoIncrementColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(ColumnSizeColumn, typeof(int)));
            base.Columns.Add(new System.Data.DataColumn(IsUniqueColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(IsLongColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(IsKeyColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(IsRowVersionColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(DataTypeColumn, typeof(System.Type)));
            base.Columns.Add(new System.Data.DataColumn(NonVersionedProviderTypeColumn, typeof(System.Type)));
            base.Columns.Add(new System.Data.DataColumn(AllowDBNullColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(ProviderTypeColumn, typeof(System.Type)));
            base.Columns.Add(new System.Data.DataColumn(IsExpressionColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(IsHiddenColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(IsReadOnlyColumn, typeof(bool)));
            base.Columns.Add(new System.Data.DataColumn(DescriptionColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(CompactDataTypeColumn, typeof(int)));
            base.Columns.Add(new System.Data.DataColumn(SchemaTableNameColumn, typeof(string)));
            base.Columns.Add(new System.Data.DataColumn(SchemaColumnNameColumn, typeof(string)));
            // Setting the column-name column as the sole primary key also makes it non-nullable.
            data::DataColumn[] keyColumns = new System.Data.DataColumn[1];
            keyColumns[0] = base.Columns[ColumnNameColumn];
            base.PrimaryKey = keyColumns;
            // Rows created with NewRow get these defaults: size 2000, nulls allowed, read-only
            // true, and every other listed flag false. Columns not listed here, including the
            // ordinal, start as DBNull.
            base.Columns[ColumnSizeColumn].DefaultValue = ((object)(2000));
            base.Columns[IsKeyColumn].DefaultValue = ((object)(false));
            base.Columns[IsLongColumn].DefaultValue = ((object)(false));
            base.Columns[IsExpressionColumn].DefaultValue = ((object)(false));
            base.Columns[IsRowVersionColumn].DefaultValue = ((object)(false));
            base.Columns[IsHiddenColumn].DefaultValue = ((object)(false));
            base.Columns[IsUniqueColumn].DefaultValue = ((object)(false));
            base.Columns[AllowDBNullColumn].DefaultValue = ((object)(true));
            base.Columns[IsReadOnlyColumn].DefaultValue = ((object)(true));
            base.Columns[IsAutoIncrementColumn].DefaultValue = ((object)(false));
        }
        /// <summary>
        /// Finds the row by its primary key, the column name, and returns the stored ordinal, or -1
        /// when no row has that name. For example, with a row ("Price", ordinal 2), "Price" gives 2
        /// and "Cost" gives -1. If the matching row's ordinal was left as DBNull, the int cast
        /// throws InvalidCastException.
        /// </summary>
        public int GetColumnOrdinal(string columnName) {
            data::DataRow row = base.Rows.Find((object)columnName);
            int ordinal;
            bool notFound = (row == null);
            if (notFound)
                ordinal = -1;
            else
                ordinal = (int)row[ColumnOrdinalColumn];
            return (int)ordinal;
        }
        public data::DataRow GetRow(int index) {
            data::DataRow row;
            // Valid indexes run from 0 to Count-1. With 3 rows, index 3 or -1 throws before the
            // collection is touched.
            bool inRange = index >= 0 && index < base.Rows.Count;
            if (!inRange) {
                throw new System.IndexOutOfRangeException();
            }
            row = base.Rows[index];
            return row;
        }
        /// <summary>
        /// These two upper-case names differ from TableName and BaseColumnName by more than letter
        /// case, so they sit in the table as separate columns.
        /// </summary>
        public static readonly string SchemaTableNameColumn = "TABLE_NAME";
        public static readonly string SchemaColumnNameColumn = "COLUMN_NAME";
        public static readonly string TableNameColumn = "TableName";
        public static readonly string BaseServerNameColumn = "BaseServerName";
        public static readonly string BaseSchemaNameColumn = "BaseSchemaName";
        public static readonly string BaseCatalogNameColumn = "BaseCatalogName";
        public static readonly string BaseTableNameColumn = "BaseTableName";
        /// <summary>
        /// Names taken from SchemaTableColumn match the standard ADO.NET schema-table column names,
        /// while the literal strings are defined only here.
        /// </summary>
        public static readonly string ColumnNameColumn = global::System.Data.Common.SchemaTableColumn.ColumnName;
        public static readonly string BaseColumnNameColumn = "BaseColumnName";
        public static readonly string ColumnOrdinalColumn = global::System.Data.Common.SchemaTableColumn.ColumnOrdinal;
        public static readonly string DataTypeColumn = global::System.Data.Common.SchemaTableColumn.DataType;
        public static readonly string ProviderTypeColumn = global::System.Data.Common.SchemaTableColumn.ProviderType;
        public static readonly string NonVersionedProviderTypeColumn = global::System.Data.Common.SchemaTableColumn.NonVersionedProviderType;
        public static readonly string CompactDataTypeColumn = "CompactDataType";
        public static readonly string ColumnSizeColumn = global::System.Data.Common.SchemaTableColumn.ColumnSize;
        public static readonly string DescriptionColumn = "Description";
        public static readonly string IsLongColumn = global::System.Data.Common.SchemaTableColumn.IsLong;
        public static readonly string IsKeyColumn = global::System.Data.Common.SchemaTableColumn.IsKey;
        public static readonly string IsUniqueColumn = global::System.Data.Common.SchemaTableColumn.IsUnique;
        public static readonly string IsRowVersionColumn = "IsRowVersion";
        public static readonly string IsExpressionColumn = global::System.Data.Common.SchemaTableColumn.IsExpression;
        public static readonly string IsHiddenColumn = "IsHidden";
        public static readonly string AllowDBNullColumn = global::System.Data.Common.SchemaTableColumn.AllowDBNull;
        public static readonly string IsReadOnlyColumn = "IsReadOnly";
        public static readonly string IsAutoIncrementColumn = "IsAutoIncrement";
    }
    /// <summary>
    /// This table sets no primary key, so Rows.Find on it throws MissingPrimaryKeyException, and
    /// duplicate parameter rows are accepted.
    /// </summary>
    internal sealed class ProcedureParameterTable : data::DataTable {
        public ProcedureParameterTable() {
            base.Columns.Add(new System.Data.DataColumn("ProcedureName", typeof(string)));
            base.Columns.Add(new System.Data.DataColumn("ParameterName", typeof(string)));
            // The Ordinal column holds each parameter's position as an int, while Mode stores the
            // parameter direction as free text rather than an enum.
            base.Columns.Add(new System.Data.DataColumn("Ordinal", typeof(int)));
            base.Columns.Add(new System.Data.DataColumn("Mode", typeof(string)));
            base.Columns.Add(new System.Data.DataColumn("DataType", typeof(global::System.Type)));
            base.Columns.Add(new System.Data.DataColumn("ProviderType", typeof(global::System.Type)));
            base.Columns.Add(new System.Data.DataColumn("Description", typeof(string)));
        }
    }
    /// <summary>
    /// The SchemaTable constructor runs before this body, so the view table keeps every schema
    /// column, the column-name key and the defaults. VIEW_NAME is added last, after all the
    /// inherited columns.
    /// </summary>
    internal sealed class ViewTable : SchemaTable {
        public ViewTable() {
            // VIEW_NAME is not part of the primary key, so two views can't each hold a row for the
            // same column name in one table.
            base.Columns.Add(new System.Data.DataColumn(ViewNameColumn, typeof(string)));
        }
        public static readonly string ViewNameColumn = "VIEW_NAME";
    }
    internal sealed class ArgumentHolder {
        public ArgumentHolder(string name, string value) {
        }
        public void Initialize(string name, ColumnLoader loader) {
        }
        public void SetFlag(bool flag) {
        }
        public void Apply(CacheRequest request, CacheConnection connection) {
        }
    }
}
