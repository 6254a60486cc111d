/*
 * Builds and reads column, table and procedure metadata items, and picks where a table's schema
 * comes from. CreateColumnItem fills one item with a fixed set of attributes, including sizes,
 * precision and scale derived from the data type. The GetX/IsX readers pull those attributes back
 * out. Column rule directives are parsed into ColumnRule lists that FilterColumnRules and
 * IsColumnExcluded consult. ReadItemsFromReader and ReadItemsFromTable turn ADO.NET rows into
 * items whose attributes follow the result's column names. ResolveSchemaSource checks a
 * deleted-table suffix, per-table .rsd files, sys_tablecolumns.rsd and sys_data.rsd in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelmeTro;
namespace RssFormatters
{

/// <summary>
/// Stateless helper; its only shared state is the three static arrays set up once by the static
/// constructor.
/// </summary>
internal class SchemaHelper
{
	static SchemaHelper()
	{
		// ColumnNames and ColumnTypes are parallel arrays of 30 entries: the type at index i
		// belongs to the name at index i, so an entry added to one must be added at the same index
		// in the other.
		System.String[] names = new System.String[30];
		names[0] = "Id";
		names[1] = "ColumnName";
		names[2] = "ColumnOrdinal";
		names[3] = "Ordinal";
		names[4] = "TableName";
		names[5] = "BaseServerName";
		names[6] = "BaseSchemaName";
		names[7] = "BaseCatalogName";
		names[8] = "BaseTableName";
		names[9] = "BaseColumnName";
		names[10] = "IsDBGenerated";
		names[11] = "ColumnSize";
		names[12] = "IsLong";
		names[13] = "IsKey";
		names[14] = "IsRowVersion";
		names[15] = "SystemDataType";
		names[16] = "DataType";
		names[17] = "IsNullable";
		names[18] = "IsExpression";
		names[19] = "IsHidden";
		names[20] = "IsReadOnly";
		names[21] = "Description";
		names[22] = "IsAutoIncrement";
		names[23] = "IsUnique";
		names[24] = "NonVersionedProviderType";
		names[25] = "AllowDBNull";
		names[26] = "ProviderType";
		names[27] = "NumericScale";
		names[28] = "NumericPrecision";
		names[29] = "ORDINAL_POSITION";

		ColumnNames = names;
		System.Type[] types = new System.Type[30];
		types[0] = typeof(System.String);
		types[1] = typeof(System.String);
		types[2] = typeof(System.Int32);
		types[3] = typeof(System.Int32);
		types[4] = typeof(System.String);
		types[5] = typeof(System.String);
		types[6] = typeof(System.String);
		types[7] = typeof(System.String);
		types[8] = typeof(System.String);
		types[9] = typeof(System.String);
		types[10] = typeof(System.Boolean);
		types[11] = typeof(System.Int32);
		types[12] = typeof(System.Boolean);
		types[13] = typeof(System.Boolean);
		types[14] = typeof(System.Boolean);
		types[15] = typeof(System.Type);
		types[16] = typeof(System.Type);
		types[17] = typeof(System.Boolean);
		types[18] = typeof(System.Boolean);
		types[19] = typeof(System.Boolean);
		types[20] = typeof(System.Boolean);
		types[21] = typeof(System.String);
		types[22] = typeof(System.Boolean);
		types[23] = typeof(System.Boolean);
		types[24] = typeof(System.Int32);
		types[25] = typeof(System.Boolean);
		types[26] = typeof(System.Int32);
		types[27] = typeof(System.Int32);
		types[28] = typeof(System.Int32);
		types[29] = typeof(System.Int32);

		// The static field initializers below, which assign null, run before this constructor
		// body, so these assignments are the values that remain.
		ColumnTypes = types;
		// ParseColumnRules splits a directive into entries on this ';'.
		Delimiters = new char[1] { ';' };
	}

	public static System.String[] ColumnNames = null;

	public static System.Type[] ColumnTypes = null;

	public static System.Char[] Delimiters;

	/// <summary>
	/// Create the metadata item for a table, view or stored procedure.
	/// </summary>
	public static MelmeTro.RSBItem CreateTableItem(string schemaName, string tableName, ObjectKind kind, System.String properties)
	{
		// Table, view and procedure items all share the same CatalogName literal and default
		// SchemaName "API", which CreateProcedureItem and CreateColumnItem also write.
		MelmeTro.RSBItem result = ItemFactory.T();
		// When FormatterHelpers.Ve accepts the schema name, "API" is used instead.
		if (FormatterHelpers.Ve(schemaName))
		{
			schemaName = "API";
		}
		result.SetAttr("Id", tableName);
		result.SetAttr("TableName", tableName);
		result.SetAttr("CatalogName", "EvdeFen");
		result.SetAttr("SchemaName", schemaName);
		// Any kind other than Table or View, not just a procedure, is written as STORED_PROCEDURE.
		if (kind == ObjectKind.Table)
		{
			result.SetAttr("Type", "TABLE");
		}
		else
		{
			if (kind == ObjectKind.View)
			{
				result.SetAttr("Type", "VIEW");
			}
			else
			{
				result.SetAttr("Type", "STORED_PROCEDURE");
			}
		}
		result.SetAttr("Properties", properties);
		return result;
	}

	/// <summary>
	/// Create the metadata item for a stored procedure.
	/// </summary>
	public static MelmeTro.RSBItem CreateProcedureItem(string procedureName)
	{
		// Only Id, ProcedureName, CatalogName and SchemaName are set; the schema is always "API"
		// here, with no parameter to override it.
		MelmeTro.RSBItem result = ItemFactory.T();
		result.SetAttr("Id", procedureName);
		result.SetAttr("ProcedureName", procedureName);
		result.SetAttr("CatalogName", "EvdeFen");
		result.SetAttr("SchemaName", "API");
		return result;
	}

	/// <summary>
	/// Short form: precision "2000", empty description, properties and scale, no explicit
	/// nullability, not generated, IsOwnedByDB left unset, not hidden.
	/// </summary>
	public static MelmeTro.RSBItem CreateColumnItem(string tableName, string columnName, System.Int32 ordinal, System.String dataType, System.Boolean isKey, System.Boolean isReadOnly)
	{
		MelmeTro.RSBItem result = SchemaHelper.CreateColumnItem(tableName, columnName, "2000", ordinal, dataType, isKey, isReadOnly, (System.String)null, "", "", "", false, (System.String)null, false);

		return result;
	}

	/// <summary>
	/// Same defaults as the shorter overload, except that the description is passed through.
	/// </summary>
	public static MelmeTro.RSBItem CreateColumnItem(string tableName, string columnName, System.Int32 ordinal, System.String dataType, System.Boolean isKey, System.Boolean isReadOnly, System.String description)
	{
		MelmeTro.RSBItem result = SchemaHelper.CreateColumnItem(tableName, columnName, "2000", ordinal, dataType, isKey, isReadOnly, (System.String)null, description, "", "", false, (System.String)null, false);

		return result;
	}

	/// <summary>
	/// Create the metadata item for a column.
	/// </summary>
	public static MelmeTro.RSBItem CreateColumnItem(string tableName, string columnName, System.String precision, System.Int32 ordinal, System.String dataType, System.Boolean isKey, System.Boolean isReadOnly, System.String isNullable, System.String description, System.String properties, System.String scale, System.Boolean isGenerated, System.String ownedByDb, System.Boolean isHidden)
	{
		// Every attribute in the static ColumnNames list is written below, plus Properties and,
		// when given, IsOwnedByDB.
		ItemState state = new ItemState();
		SchemaItem schemaItem = new SchemaItem(state);
		schemaItem.n(true);
		MelmeTro.RSBItem item = schemaItem;
		// Null or empty precision falls back to "2000", the same size the short overloads pass.
		if (precision == null || precision.Length <= 0)
		{
			precision = "2000";
		}
		System.Int32 columnSize = ValueConverter.j(precision);
		// Precision is columnSize clamped to 1..38. If ValueConverter.j yields 2000, precision is
		// 38; if it yields 4, precision is 4.
		System.Int32 numericPrecision = System.Math.Max(1, System.Math.Min(columnSize, 38));
		// Scale defaults to 6 and is never allowed above the precision: precision 4 with no scale
		// gives min(4, 6) = 4.
		System.Int32 numericScale = 6;
		if (scale != null && scale.Length > 0)
		{
			numericScale = ValueConverter.j(scale);
		}
		numericScale = System.Math.Min(numericPrecision, numericScale);
		// Only string key columns are capped: the MaxPrimaryKeyColumnSize option wins when
		// positive, otherwise 255, so a 2000 key becomes 255.
		if (isKey && NameMatcher.m("string", dataType))
		{
			System.Int32 maxKeySize = OperationRegistry.schemaOptions.X("MaxPrimaryKeyColumnSize");
			if (maxKeySize > 0)
			{
				columnSize = System.Math.Min(maxKeySize, columnSize);
			}
			else
			{
				columnSize = System.Math.Min(255, columnSize);
			}
		}
		// An explicit isNullable string decides. Without it, a column is nullable unless it is
		// both key and read-only: isKey true and isReadOnly true give false, while any other pair
		// gives true.
		System.Boolean nullable = (isNullable != null) ? MelmeTro.RSBUtils.GetAsBool(isNullable) : (!isKey || !isReadOnly);
		item.SetAttr("IsKey", FormatterHelpers.Vs(isKey));
		item.SetAttr("IsReadOnly", FormatterHelpers.Vs(isReadOnly));
		item.SetAttr("IsHidden", FormatterHelpers.Vs(isHidden));
		// IsOwnedByDB is written only when given; IsOwnedByDb treats its absence as key and
		// read-only.
		if (ownedByDb != null)
		{
			item.SetAttr("IsOwnedByDB", ownedByDb);
		}
		// The DbType chosen here drives the switch below; the same conversion is repeated for the
		// two provider type attributes, cast to its integer value.
		System.Data.DbType dbType = ValueConverter.w(ValueConverter.T(dataType));
		System.String nullableText = nullable ? "true" : "false";
		// Id joins table and column in brackets, for example "[Orders][Id]".
		item.SetAttr("Id", System.String.Format("[{0}][{1}]", (System.Object)tableName, (System.Object)columnName));
		item.SetAttr("ColumnName", columnName);
		// String.Concat on a boxed int yields its decimal text, for example "3".
		item.SetAttr("ColumnOrdinal", System.String.Concat((System.Object)ordinal));
		item.SetAttr("Ordinal", System.String.Concat((System.Object)ordinal));
		item.SetAttr("TableName", tableName);
		item.SetAttr("BaseServerName", "");
		item.SetAttr("BaseSchemaName", "API");
		item.SetAttr("BaseCatalogName", "EvdeFen");
		item.SetAttr("BaseTableName", tableName);
		item.SetAttr("BaseColumnName", columnName);
		item.SetAttr("IsLong", "false");
		item.SetAttr("IsRowVersion", "false");
		item.SetAttr("SystemDataType", dataType);
		item.SetAttr("DataType", dataType);
		item.SetAttr("IsNullable", nullableText);
		// Concat of a bool gives "True" or "False", capitalised, unlike the lower-case
		// "true"/"false" literals used by IsNullable and AllowDBNull.
		item.SetAttr("IsDBGenerated", System.String.Concat((System.Object)isGenerated));
		item.SetAttr("IsExpression", "false");
		item.SetAttr("Description", description);
		item.SetAttr("IsAutoIncrement", "false");
		item.SetAttr("IsUnique", FormatterHelpers.Vs(isKey));
		item.SetAttr("NonVersionedProviderType", System.String.Concat((System.Object)((System.Int32)ValueConverter.w(ValueConverter.T(dataType)))));
		item.SetAttr("AllowDBNull", nullableText);
		item.SetAttr("ProviderType", System.String.Concat((System.Object)((System.Int32)ValueConverter.w(ValueConverter.T(dataType)))));
		item.SetAttr("Properties", properties);
		// ORDINAL_POSITION is one-based while Ordinal and ColumnOrdinal stay zero-based: ordinal 0
		// gives "1".
		item.SetAttr("ORDINAL_POSITION", System.String.Concat((System.Object)(ordinal + 1)));
		// Numeric types get fixed byte sizes (Int32 4, Double and Int64 8, Decimal 17) with the
		// derived precision and scale. Every other type keeps the computed columnSize and reports
		// 255 for both precision and scale.
		switch (dbType)
		{
			case System.Data.DbType.Int32:
				item.SetAttr("ColumnSize", "4");
				item.SetAttr("NumericPrecision", System.String.Concat((System.Object)numericPrecision));
				item.SetAttr("NumericScale", System.String.Concat((System.Object)numericScale));
				break;

			case System.Data.DbType.Double:
			case System.Data.DbType.Int64:
				item.SetAttr("ColumnSize", "8");
				item.SetAttr("NumericPrecision", System.String.Concat((System.Object)numericPrecision));
				item.SetAttr("NumericScale", System.String.Concat((System.Object)numericScale));
				break;

			case System.Data.DbType.Decimal:
				item.SetAttr("ColumnSize", "17");
				item.SetAttr("NumericPrecision", System.String.Concat((System.Object)numericPrecision));
				item.SetAttr("NumericScale", System.String.Concat((System.Object)numericScale));
				break;

			default:
				item.SetAttr("ColumnSize", System.String.Concat((System.Object)columnSize));
				item.SetAttr("NumericPrecision", System.String.Concat((System.Object)255));
				item.SetAttr("NumericScale", System.String.Concat((System.Object)255));
				break;
		}
		return item;
	}

	public static System.Boolean IsCacheTable(string tableName)
	{
		// Both sides are lower-cased, so "Orders#CACHE" also counts as a cache table.
		return tableName.ToLower().EndsWith("#Cache".ToLower());
	}

	public static System.Boolean IsTempTable(string tableName)
	{
		return tableName.ToLower().EndsWith("#Temp".ToLower());
	}

	public static System.Boolean IsDeletedTable(string tableName)
	{
		return tableName.ToLower().EndsWith("#Deleted".ToLower());
	}

	/// <summary>
	/// Strip the optional #Cache/#Deleted/#Temp suffix or the delimited part from a table name.
	/// </summary>
	public static System.String StripTableSuffix(string tableName)
	{
		System.String result;
		// Suffixes are tried as Cache, then Deleted, then Temp. The cut length is the name length
		// minus the suffix length: for "Orders#Cache", 12 - 6 = 6, the length of "Orders".
		if (SchemaHelper.IsCacheTable(tableName))
		{
			result = StringHelper.Y(tableName, 0, tableName.Length - ("#Cache".Length));
		}
		else
		{
			if (SchemaHelper.IsDeletedTable(tableName))
			{
				result = StringHelper.Y(tableName, 0, tableName.Length - ("#Deleted".Length));
			}
			else
			{
				if (SchemaHelper.IsTempTable(tableName))
				{
					result = StringHelper.Y(tableName, 0, tableName.Length - ("#Temp".Length));
				}
				else
				{
					// The TableNameDelimiter option applies only when no suffix matched. An empty
					// delimiter, or one not found in the name, returns the name unchanged;
					// otherwise StringHelper.Y is given the delimiter's first index.
					System.String delimiter = OperationRegistry.schemaOptions.F("TableNameDelimiter", "");
					if (!delimiter.Equals(""))
					{
						System.Int32 index = tableName.IndexOf(delimiter);
						if (index > -1)
						{
							return StringHelper.Y(tableName, 0, index);
						}
					}
					result = tableName;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Get the column rules that apply to a table.
	/// </summary>
	public static NativeCollection<ColumnRule> FilterColumnRules(string directive, string tableName)
	{
		// The directive is parsed again on every call.
		NativeCollection<ColumnRule> rules = SchemaHelper.ParseColumnRules(directive);
		NativeCollection<ColumnRule> result = new NativeCollection<ColumnRule>();
		ItemEnumerator<ColumnRule> enumerator = rules.u();
		try
		{
			while (enumerator.MoveNext())
			{
				ColumnRule rule = enumerator.Current;
				// A rule is kept if NameMatcher.m accepts the table against the rule's table or if
				// the rule's table is the "*" wildcard.
				if (NameMatcher.m(tableName, rule.TableName) || rule.TableName.Equals("*"))
				{
					result.Add(rule);
				}
			}
		}
		finally
		{
			if (enumerator != null)
			{
				((System.IDisposable)enumerator).Dispose();
			}
		}
		return result;
	}

	/// <summary>
	/// Parse a column rule directive.
	/// </summary>
	public static NativeCollection<ColumnRule> ParseColumnRules(string directive)
	{
		NativeCollection<ColumnRule> list = new NativeCollection<ColumnRule>();
		// When FormatterHelpers.Ve accepts the directive, no rules are produced.
		if (FormatterHelpers.Ve(directive))
		{
			return list;
		}
		System.String[] entries = FormatterHelpers.w(directive, true, new System.String(SchemaHelper.Delimiters));
		foreach (System.String entry in entries)
		{
			System.String[] parts = StringHelper.vO(entry, "=");
			// A "*" table stops parsing at once: an All rule for every table is appended after any
			// rules already parsed, and later entries are never read.
			if (parts[0].Equals("*"))
			{
				ColumnRule allRule = new ColumnRule();
				allRule.ColumnName = "*";
				allRule.Access = ColumnAccess.All;
				allRule.TableName = "*";
				list.Add(allRule);
				return list;
			}
			System.String[] columns = FormatterHelpers.Kj(parts[1], ',');
			foreach (System.String column in columns)
			{
				ColumnAccess access;
				if (column.Equals("*"))
				{
					access = ColumnAccess.All;
				}
				else
				{
					// A hyphen anywhere in the column marks an exclusion, and every hyphen is then
					// removed from the stored name, so "-Secret" is stored as "Secret".
					if (column.Contains("-"))
					{
						access = ColumnAccess.Exclude;
					}
					else
					{
						access = ColumnAccess.Include;
					}
				}
				ColumnRule rule = new ColumnRule();
				rule.ColumnName = (column.IndexOf('-') > -1 ? column.Replace("-", "") : column);
				rule.Access = access;
				rule.TableName = parts[0];
				list.Add(rule);
			}
		}
		return list;
	}

	public static System.Boolean HasMatchingChecksum(TableDefinition table)
	{
		HashAccumulator accumulator = new HashAccumulator();
		// When table.aeb is false the check passes without looking at the columns.
		if (!table.aeb)
		{
			return true;
		}
		ItemEnumerator<ColumnDefinition> enumerator = table.i.u();
		try
		{
			while (enumerator.MoveNext())
			{
				ColumnDefinition column = enumerator.Current;
				// Each column's V() is fed to the accumulator with the value 0. The result is true
				// only when the accumulator's n() equals table.T().R().
				accumulator.j(column.V(), (System.Object)0);
			}
		}
		finally
		{
			if (enumerator != null)
			{
				((System.IDisposable)enumerator).Dispose();
			}
		}
		return (accumulator.n() == table.T().R());
	}

	/// <summary>
	/// Check whether the query selects '*'.
	/// </summary>
	public static System.Boolean ValidateStarColumn(SelectQuery query)
	{
		ItemEnumerator<ColumnItem> enumerator = query.s.u();
		try
		{
			while (enumerator.MoveNext())
			{
				ColumnItem column = enumerator.Current;
				// The loop stops at the first "*" column; with any other column beside it the
				// query is refused with HTTP 400.
				if (column.G.Equals("*"))
				{
					if (query.s.R() > 1)
					{
						throw HttpError.i(400, "'*' must be the only column in the query when used.");
					}
					return true;
				}
			}
		}
		finally
		{
			if (enumerator != null)
			{
				((System.IDisposable)enumerator).Dispose();
			}
		}
		// False means no "*" column was found.
		return false;
	}

	/// <summary>
	/// Create column items for the attributes of the first row.
	/// </summary>
	public static NativeCollection<MelmeTro.RSBItem> BuildColumnItems(NativeCollection<MelmeTro.RSBItem> rows, TableContext context)
	{
		NativeCollection<MelmeTro.RSBItem> result = new NativeCollection<MelmeTro.RSBItem>();
		// Without rows there is nothing to read names from, so an empty list is returned.
		if (rows.R() < 1)
		{
			return result;
		}
		// Only the first row's attribute names are used; later rows that carry other attributes
		// add no columns.
		System.String[] attrs = rows.R(0).ListAttrs();
		System.Int32 ordinal = 0;
		foreach (System.String attr in attrs)
		{
			// Each attribute becomes a string, non-key, read-only column under the table name
			// context.ael, with ordinals 0, 1, 2 and so on.
			result.Add(SchemaHelper.CreateColumnItem(context.ael, attr, ordinal++, "string", false, true));
		}
		return result;
	}

	/// <summary>
	/// Determine what schema should be used.
	/// </summary>
	public static SchemaSource ResolveSchemaSource(string path, FileStore store, System.String tableName)
	{
		// A #Deleted table always reads its schema from the data, before any file is checked.
		if (tableName != null && tableName.Length > 0 && SchemaHelper.IsDeletedTable(tableName))
		{
			return SchemaSource.Data;
		}
		System.String columnsFile = "sys_tablecolumns.rsd";
		System.String columnsPath = FormatterHelpers.A(path, columnsFile);
		if (tableName != null && tableName.Length > 0)
		{
			System.String tableFile = tableName + ".rsd";
			System.String tablePath = "";
			// If combining the path with the table file throws, tablePath stays empty and only the
			// store is asked for the table's file.
			try
			{
				tablePath = FormatterHelpers.A(path, tableFile);
			}
			catch (System.Exception)
			{
			}
			// A per-table .rsd, found at the combined path or in the store, wins over the shared
			// schema files.
			if ((tablePath.Length > 0 && new PathHelper(tablePath).j()) || store.F(tableFile))
			{
				return SchemaSource.Script;
			}
		}
		SchemaSource result;
		// The file-system check for sys_tablecolumns.rsd is made only when FormatterHelpers.Ve
		// rejects the path; otherwise only the store is asked. In both branches TableColumns is
		// preferred, then Data, then Script.
		if (!FormatterHelpers.Ve(path))
		{
			if (new PathHelper(columnsPath).j() || store.F(columnsFile))
			{
				result = SchemaSource.TableColumns;
			}
			else if (SchemaHelper.HasSystemDataSchema(path, store))
			{
				result = SchemaSource.Data;
			}
			else
			{
				result = SchemaSource.Script;
			}
		}
		else
		{
			if (store.F(columnsFile))
			{
				result = SchemaSource.TableColumns;
			}
			else
			{
				if (SchemaHelper.HasSystemDataSchema(path, store))
				{
					result = SchemaSource.Data;
				}
				else
				{
					result = SchemaSource.Script;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Is there data mapped - if so we should use our own datafile.
	/// </summary>
	public static System.Boolean HasSystemDataSchema(System.String path, FileStore store)
	{
		System.String dataFile = "sys_data.rsd";
		System.String dataPath = FormatterHelpers.A(path, dataFile);
		// When the path is usable and sys_data.rsd exists there, the store is not asked.
		if (!FormatterHelpers.Ve(path))
		{
			if (new PathHelper(dataPath).j())
			{
				return true;
			}
		}
		return store.F(dataFile);
	}

	/// <summary>
	/// Get the type of a column from the columns the provider type may be in.
	/// </summary>
	public static System.Type GetColumnType(System.Data.DataRow row)
	{
		System.Type result = null;
		try
		{
			// SystemDataType is preferred over DataType. A missing column, a value that is not a
			// Type, or any exception all end in typeof(String).
			if (row.Table.Columns.Contains("SystemDataType"))
			{
				result = row["SystemDataType"] as System.Type;
			}
			else
			{
				if (row.Table.Columns.Contains("DataType"))
				{
					result = row["DataType"] as System.Type;
				}
			}
		}
		catch (System.Exception)
		{
			result = typeof(System.String);
		}
		if (result != null)
		{
			return result;
		}
		return typeof(System.String);
	}

	/// <summary>
	/// Get the name of the table this column is part of.
	/// </summary>
	internal static System.String GetTableName(MelmeTro.RSBItem item)
	{
		return item.GetAttr("TableName");
	}

	/// <summary>
	/// Get the id of the column.
	/// </summary>
	internal static System.String GetId(MelmeTro.RSBItem item)
	{
		return item.GetAttr("Id");
	}

	/// <summary>
	/// Get the name of a column from the row.
	/// </summary>
	internal static System.String GetColumnName(MelmeTro.RSBItem item)
	{
		// The upper-case COLUMN_NAME attribute, if present, wins over ColumnName.
		System.String result = item.GetAttr("COLUMN_NAME");
		if (result == null)
		{
			result = item.GetAttr("ColumnName");
		}
		return result;
	}

	internal static System.Int32 GetOrdinal(MelmeTro.RSBItem item)
	{
		return FormatterHelpers.Vr(item.GetAttr("Ordinal"));
	}

	internal static System.Boolean GetIsNullable(MelmeTro.RSBItem item)
	{
		System.Object value = ValueConverter.e(item.GetAttr("IsNullable"), typeof(System.Boolean), "");
		return FormatterHelpers.B((FormatterHelpers.Vf(value)), false);
	}

	internal static System.Int32 GetColumnSize(MelmeTro.RSBItem item)
	{
		return FormatterHelpers.Vr(item.GetAttr("ColumnSize"));
	}

	internal static System.String GetSystemDataTypeName(MelmeTro.RSBItem item)
	{
		return item.GetAttr("SystemDataType");
	}

	internal static System.Type GetSystemDataType(MelmeTro.RSBItem item)
	{
		System.Object value = ValueConverter.e(item.GetAttr("SystemDataType"), typeof(System.Type), "");
		return (System.Type)value;
	}

	internal static System.Boolean IsGeneratedColumn(MelmeTro.RSBItem item)
	{
		System.Object value = ValueConverter.e(item.GetAttr("IS_GENERATEDCOLUMN"), typeof(System.Boolean), "");
		return FormatterHelpers.B((FormatterHelpers.Vf(value)), false);
	}

	internal static System.Boolean IsKeyColumn(MelmeTro.RSBItem item)
	{
		System.String value = item.GetAttr("IsKey");
		return FormatterHelpers.B(value, false);
	}

	internal static System.Boolean IsOwnedByDb(MelmeTro.RSBItem item)
	{
		// Items made without an explicit owner flag count as owned by the database when they are
		// both key and read-only.
		if (item.GetAttr("IsOwnedByDB") == null)
		{
			return (SchemaHelper.IsKeyColumn(item) && SchemaHelper.IsReadOnlyColumn(item));
		}
		return FormatterHelpers.B(item.GetAttr("IsOwnedByDB"), false);
	}

	internal static System.String GetBaseServerName(MelmeTro.RSBItem item)
	{
		return item.GetAttr("BaseServerName");
	}

	internal static System.String GetBaseSchemaName(MelmeTro.RSBItem item)
	{
		return item.GetAttr("BaseSchemaName");
	}

	internal static System.String GetBaseCatalogName(MelmeTro.RSBItem item)
	{
		return item.GetAttr("BaseCatalogName");
	}

	internal static System.String GetBaseTableName(MelmeTro.RSBItem item)
	{
		return item.GetAttr("BaseTableName");
	}

	internal static System.String GetBaseColumnName(MelmeTro.RSBItem item)
	{
		return item.GetAttr("BaseColumnName");
	}

	internal static System.String GetDescription(MelmeTro.RSBItem item)
	{
		return item.GetAttr("Description");
	}

	internal static System.Boolean IsExpressionColumn(MelmeTro.RSBItem item)
	{
		System.Object value = ValueConverter.e(item.GetAttr("IsExpression"), typeof(System.Boolean), "");
		return FormatterHelpers.B((FormatterHelpers.Vf(value)), false);
	}

	internal static System.Boolean IsReadOnlyColumn(MelmeTro.RSBItem item)
	{
		System.Object value = ValueConverter.e(item.GetAttr("IsReadOnly"), typeof(System.Boolean), "");
		return FormatterHelpers.B((FormatterHelpers.Vf(value)), false);
	}

	internal static System.Boolean IsUniqueColumn(MelmeTro.RSBItem item)
	{
		System.Object value = ValueConverter.e(item.GetAttr("IsUnique"), typeof(System.Boolean), "");
		return FormatterHelpers.B((FormatterHelpers.Vf(value)), false);
	}

	public static System.Boolean IsColumnExcluded(NativeCollection<ColumnRule> rules, MelmeTro.RSBItem item)
	{
		// The column is identified by its "info:name" attribute, not by ColumnName.
		System.String name = item.GetAttr("info:name");
		ItemEnumerator<ColumnRule> enumerator = rules.u();
		try
		{
			while (enumerator.MoveNext())
			{
				ColumnRule rule = enumerator.Current;
				// Only Exclude rules can make this return true; Include and All rules never
				// exclude a column.
				if (NameMatcher.m(rule.ColumnName, name) && rule.Access == ColumnAccess.Exclude)
				{
					return true;
				}
			}
		}
		finally
		{
			if (enumerator != null)
			{
				((System.IDisposable)enumerator).Dispose();
			}
		}
		return false;
	}

	/// <summary>
	/// Get the type scale factor for a type.
	/// </summary>
	internal static System.Int32 GetNumericScale(MelmeTro.RSBItem item)
	{
		// Only the exact, case-sensitive names "decimal" and "double" get 6, the same default
		// scale CreateColumnItem uses.
		if (SchemaHelper.GetSystemDataTypeName(item).Equals("decimal") || SchemaHelper.GetSystemDataTypeName(item).Equals("double"))
		{
			return 6;
		}
		return 0;
	}

	/// <summary>
	/// Copy the items into new schema items.
	/// </summary>
	internal static NativeCollection<MelmeTro.RSBItem> WrapItems(ICollection<MelmeTro.RSBItem> items)
	{
		NativeCollection<MelmeTro.RSBItem> result = new NativeCollection<MelmeTro.RSBItem>();
		foreach (MelmeTro.RSBItem item in items)
		{
			// Every item must be a SchemaItem, or the cast throws InvalidCastException.
			MelmeTro.RSBItem copy = new SchemaItem(ItemState.u(((SchemaItem)(System.Object)item).B(), false), true);
			result.Add(copy);
		}
		return result;
	}

	/// <summary>
	/// Extract the data from a DataReader into our data format.
	/// </summary>
	public static NativeCollection<MelmeTro.RSBItem> ReadItemsFromReader(IDataReader reader, NativeConnection connection)
	{
		NativeCollection<MelmeTro.RSBItem> retVal;
		try
		{
			retVal = new NativeCollection<MelmeTro.RSBItem>();
			// The schema table is read before any row, since it supplies the BaseTableName of each
			// field when internal names are used.
			System.Data.DataTable schemaTable = reader.GetSchemaTable();
			// Field names are taken once and reused as the attribute names for every row.
			System.String[] names = new System.String[reader.FieldCount];
			for (System.Int32 i = 0; i < names.Length; i++)
			{
				names[i] = reader.GetName(i);
			}
			// With the UseInternalName option on, a field whose base table lists an
			// InternalColumnName for it is renamed to that internal name.
			if (OperationRegistry.schemaOptions.W("UseInternalName"))
			{
				ResultMap<System.String, ResultMap<System.String, System.String>> tableMaps = new ResultMap<System.String, ResultMap<System.String, System.String>>();
				for (System.Int32 i = 0; i < names.Length; i++)
				{
					// GetSchemaTable has one row per result column in ordinal order, so row i
					// describes field i.
					System.String tableName = schemaTable.Rows[i]["BaseTableName"] as System.String;
					if (!FormatterHelpers.Ve(tableName) && !FormatterHelpers.Ve(names[i]))
					{
						tableName = tableName.ToLower();
						// Base table names are lower-cased, and each table's columns are looked up
						// only once per call and cached in tableMaps.
						if (!tableMaps.ContainsKey(tableName))
						{
							NativeCollection<MelmeTro.RSBItem> columns = connection.u(tableName, SchemaLookup.LookupMode.Columns);
							ResultMap<System.String, System.String> internalNames = new ResultMap<System.String, System.String>();
							ItemEnumerator<MelmeTro.RSBItem> enumerator = columns.u();
							try
							{
								while (enumerator.MoveNext())
								{
									MelmeTro.RSBItem column = enumerator.Current;
									System.String columnName = GetColumnName(column);
									System.String internalName = column.GetAttr("InternalColumnName");
									if (!FormatterHelpers.Ve(columnName) && !FormatterHelpers.Ve(internalName))
									{
										internalNames.R(columnName, internalName);
									}
								}
							}
							finally
							{
								if (enumerator != null)
								{
									((System.IDisposable)enumerator).Dispose();
								}
							}
							tableMaps.R(tableName, internalNames);
						}
						if (tableMaps.ContainsKey(tableName) && tableMaps.d(tableName).ContainsKey(names[i]))
						{
							names[i] = tableMaps.d(tableName).d(names[i]);
						}
					}
				}
			}

			// Null and DBNull values become "" before conversion, so every field of every row is
			// set as an attribute.
			while (reader.Read())
			{
				ItemState state = new ItemState();
				SchemaItem schemaItem = new SchemaItem(state);
				schemaItem.n(true);
				MelmeTro.RSBItem row = schemaItem;
				for (System.Int32 i = 0; i < names.Length; i++)
				{
					System.String name = names[i];
					System.Object value = reader.GetValue(i);
					if ((value == null) || value == System.DBNull.Value)
					{
						value = "";
					}
					System.String attrName = FormatterHelpers.Va(name);
					row.SetAttr(attrName, FormatterHelpers.Vf(value));
				}
				retVal.Add(row);
			}
		}
		finally
		{
			// The reader is closed on success and on failure; any error from Close is swallowed,
			// so an exception from reading is still the one that propagates.
			try
			{
				reader.Close();
			}
			catch (System.Exception)
			{
			}
		}

		return retVal;
	}

	/// <summary>
	/// Extract the data from a DataTable into our data format.
	/// </summary>
	public static NativeCollection<MelmeTro.RSBItem> ReadItemsFromTable(DataTable table)
	{
		NativeCollection<MelmeTro.RSBItem> retVal = new NativeCollection<MelmeTro.RSBItem>();
		// The table is not closed or changed here. Null and DBNull become "" just as in
		// ReadItemsFromReader.
		foreach (System.Data.DataRow dataRow in table.Rows)
		{
			ItemState state = new ItemState();
			SchemaItem schemaItem = new SchemaItem(state);
			schemaItem.n(true);
			MelmeTro.RSBItem row = schemaItem;
			for (System.Int32 i = 0; i < table.Columns.Count; i++)
			{
				System.String col = table.Columns[i].ColumnName;
				System.Object value = dataRow[i];
				if ((value == null) || value == System.DBNull.Value)
				{
					value = "";
				}
				System.String attrName = FormatterHelpers.Va(col);
				row.SetAttr(attrName, FormatterHelpers.Vf(value));
			}
			retVal.Add(row);
		}
		return retVal;
	}

	/// <summary>
	/// Check whether the column is known in the schema.
	/// </summary>
	public static void ValidateQueryColumn(string columnName, NativeCollection<MelmeTro.RSBItem> columns, NativeCollection<MelmeTro.RSBItem> allowed, string tableName)
	{
		// A null or empty name is accepted without checking.
		if (columnName == null || columnName.Length <= 0)
		{
			return;
		}

		// The qualifier is stripped before any match, and the stripped name is what the error
		// message reports.
		columnName = SchemaHelper.StripColumnQualifier(columnName);

		ItemEnumerator<MelmeTro.RSBItem> enumerator = columns.u();
		try
		{
			// A match against any real schema column accepts the name at once.
			while (enumerator.MoveNext())
			{
				MelmeTro.RSBItem column = enumerator.Current;
				if (NameMatcher.m(columnName, GetColumnName(column)))
				{
					return;
				}
			}
		}
		finally
		{
			if (enumerator != null)
			{
				((System.IDisposable)enumerator).Dispose();
			}
		}
		enumerator = allowed.u();
		try
		{
			while (enumerator.MoveNext())
			{
				MelmeTro.RSBItem row = enumerator.Current;
				System.String pattern = GetColumnName(row);
				if (pattern == null)
				{
					continue;
				}
				// Allowed patterns: "*" accepts everything, and a trailing "*" is a
				// case-insensitive prefix match, so "Cust*" accepts "customerId". Any other
				// pattern goes to NameMatcher.m.
				if ("*".Equals(pattern))
				{
					return;
				}
				if (pattern.EndsWith("*"))
				{
					System.String prefix = pattern.ToLower().Substring(0, pattern.Length - 1);
					if (columnName.ToLower().StartsWith(prefix))
					{
						return;
					}
				}
				if (NameMatcher.m(columnName, pattern))
				{
					return;
				}
			}
		}
		finally
		{
			if (enumerator != null)
			{
				((System.IDisposable)enumerator).Dispose();
			}
		}

		// Reached only when no schema column and no allowed pattern matched.
		throw StringFormatter.q("QueryException", "Unrecognized column [{0}] in query for table [{1}].", new System.Object[] { columnName, tableName });
	}

	private static System.String StripColumnQualifier(System.String columnName)
	{
		System.String result;
		// A '#' takes precedence over '.': for "a.b#c" StringHelper.Y is given start 0 and the
		// index of the '#'. With no '#', StringHelper.vt is given the index just after the last
		// '.'.
		System.Int32 index = columnName.LastIndexOf('#');
		if (index > -1)
		{
			result = StringHelper.Y(columnName, 0, index);
		}
		else
		{
			index = columnName.LastIndexOf('.');
			if (index > -1)
			{
				result = StringHelper.vt(columnName, index + 1);
			}
			else
			{
				result = columnName;
			}
		}
		return result;
	}
}

/// <summary>
/// One parsed directive entry. TableName or ColumnName may be "*", and the name is stored with its
/// hyphens removed.
/// </summary>
internal class ColumnRule
{
	public string ColumnName;

	public string TableName;

	public ColumnAccess Access;
}

}
