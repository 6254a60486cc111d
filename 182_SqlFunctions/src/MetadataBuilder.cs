/*
 * Builds and reads column and table metadata as string attributes on ColumnInfo2 rows, each a
 * writable RsbItemAdapter over a fresh DataItem. BuildColumnRow is the central factory:
 * CreateColumnRow, CreateColumnRowWithDefault and ExpandStarColumns all route through it, and the
 * Get* accessors parse its attributes back into typed values. Table names carry "#Cache",
 * "#Deleted" or "#Temp" suffixes that the name helpers test case-insensitively, and
 * ResolveMetadataSource uses the "#Deleted" test to pick a source. Column access rules are parsed
 * from a ';'-separated text, filtered per table by SelectRules, and then checked by
 * IsColumnDenied. Other entry points turn reader or DataTable rows into attribute rows and check
 * query column names against known and allowed lists.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SqlFunctions
{
	/// <summary>
	/// Stateless static helpers; the only shared state is the three static arrays set once in the
	/// static constructor.
	/// </summary>
	internal class MetadataBuilder
	{
		/// <summary>
		/// Parallel to ColumnTypes: both hold 30 entries, and entry i of one names or types entry i
		/// of the other, so an edit to one must be mirrored in the other.
		/// </summary>
		public static string[] ColumnNames;
		/// <summary>
		/// SystemDataType and DataType are typed as Type here, which is why GetColumnType reads
		/// those cells with an "as Type" cast.
		/// </summary>
		public static Type[] ColumnTypes;
		/// <summary>
		/// Separator between rule entries in ParseRules; it is turned into a string before it is
		/// passed to SplitAndTrim.
		/// </summary>
		public static char[] RuleSeparators;

		static MetadataBuilder()
		{
			ColumnNames = null;
			ColumnTypes = null;
			RuleSeparators = new char[] { ';' };
			ColumnNames = new string[] { "Id", "ColumnName", "ColumnOrdinal", "Ordinal", "TableName", "BaseServerName", "BaseSchemaName", "BaseCatalogName", "BaseTableName", "BaseColumnName", "IsDBGenerated", "ColumnSize", "IsLong", "IsKey", "IsRowVersion", "SystemDataType", "DataType", "IsNullable", "IsExpression", "IsHidden", "IsReadOnly", "Description", "IsAutoIncrement", "IsUnique", "NonVersionedProviderType", "AllowDBNull", "ProviderType", "NumericScale", "NumericPrecision", "ORDINAL_POSITION" };
			ColumnTypes = new Type[] { typeof(string), typeof(string), typeof(int), typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(int), typeof(bool), typeof(bool), typeof(bool), typeof(Type), typeof(Type), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(string), typeof(bool), typeof(bool), typeof(int), typeof(bool), typeof(int), typeof(int), typeof(int), typeof(int) };
		}

		public static ColumnInfo2 CreateTableInfo(string schemaName, string tableName, LookupMode mode, string properties)
		{
			// The row starts empty, and each attribute below is added by name, so any attribute
			// that is not set stays absent rather than blank.
			ColumnInfo2 data = ColumnHelper.CreateEmptyRow();
			// Null and empty schema names both fall back to the fixed default schema; the catalog
			// name is always the fixed literal.
			if (CoreHelpers.IsNullOrEmpty(schemaName))
			{
				schemaName = "GoogleAnalytics";
			}
			data.SetAttribute("Id", tableName);
			data.SetAttribute("TableName", tableName);
			data.SetAttribute("CatalogName", "MelmeTro");
			data.SetAttribute("SchemaName", schemaName);
			// Maps the lookup mode to a type label: table-valued functions become "TABLE",
			// scalar-valued become "VIEW", and every other mode becomes "STORED_PROCEDURE".
			if (mode == LookupMode.TABLE_VALUED_FUNCTION)
			{
				data.SetAttribute("Type", "TABLE");
			}
			else if (mode == LookupMode.SCALAR_VALUED_FUNCTION)
			{
				data.SetAttribute("Type", "VIEW");
			}
			else
			{
				data.SetAttribute("Type", "STORED_PROCEDURE");
			}
			data.SetAttribute("Properties", properties);
			return data;
		}

		public static ColumnInfo2 CreateProcedureInfo(string procedureName)
		{
			// Sets the procedure name as both Id and ProcedureName, with the same fixed catalog
			// and schema that CreateTableInfo uses by default.
			ColumnInfo2 data = ColumnHelper.CreateEmptyRow();
			data.SetAttribute("Id", procedureName);
			data.SetAttribute("ProcedureName", procedureName);
			data.SetAttribute("CatalogName", "MelmeTro");
			data.SetAttribute("SchemaName", "GoogleAnalytics");
			return data;
		}

		public static ColumnInfo2 CreateColumnRow(string tableName, string columnName, int ordinal, string dataType, bool isKey, bool isReadOnly)
		{
			// Defaults: size "2000", nullability derived from isKey and isReadOnly (nullable is
			// null), empty description, properties and scale (so scale becomes 6), not generated,
			// no IsOwnedByDB attribute, not hidden.
			ColumnInfo2 column = MetadataBuilder.BuildColumnRow(tableName, columnName, "2000", ordinal, dataType, isKey, isReadOnly, null, "", "", "", false, null, false);
			return column;
		}

		public static ColumnInfo2 CreateColumnRowWithDefault(string tableName, string columnName, int ordinal, string dataType, bool isKey, bool isReadOnly, string description)
		{
			// Same defaults as CreateColumnRow, except that the description is passed through.
			ColumnInfo2 column = MetadataBuilder.BuildColumnRow(tableName, columnName, "2000", ordinal, dataType, isKey, isReadOnly, null, description, "", "", false, null, false);
			return column;
		}

		/// <summary>
		/// Fills every metadata attribute of one column. Numeric DbTypes get fixed sizes and a
		/// clamped precision and scale; other types keep the possibly capped columnSize, with 255
		/// for precision and scale.
		/// </summary>
		public static ColumnInfo2 BuildColumnRow(string tableName, string columnName, string size, int ordinal, string dataType, bool isKey, bool isReadOnly, string nullable, string description, string properties, string scale, bool isDbGenerated, string isOwnedByDb, bool isHidden)
		{
			DataItem item = new DataItem();
			RsbItemAdapter adapter = new RsbItemAdapter(item);
			adapter.SetWritable(true);
			ColumnInfo2 column = adapter;
			// A null or empty size behaves like "2000".
			if (size == null || size.Length <= 0)
			{
				size = "2000";
			}
			int columnSize = DataTypeHelper.ParseInt(size);
			// Precision is the size clamped to 1..38: size 2000 gives 38, size 10 gives 10, and
			// size 0 gives 1.
			int precision = Math.Max(1, Math.Min(columnSize, 38));
			int numericScale = 6;
			// Scale defaults to 6 and is never allowed above precision: size 10 with scale "12"
			// gives scale 10; size 2000 with no scale gives 6.
			if (scale != null && scale.Length > 0)
			{
				numericScale = DataTypeHelper.ParseInt(scale);
			}
			numericScale = Math.Min(precision, numericScale);
			// Only string key columns are capped. With the "MaxPrimaryKeyColumnSize" value at 0
			// and size 2000, columnSize becomes 255; with the value at 100 it becomes 100. The cap
			// reaches the row only through the default switch branch.
			if (isKey && ConversionHelper.EqualsIgnoreCase("string", dataType))
			{
				int maxKeySize = ConnectorSetup.ConnectionSettings.d("MaxPrimaryKeyColumnSize");
				if (maxKeySize > 0)
				{
					columnSize = Math.Min(maxKeySize, columnSize);
				}
				else
				{
					columnSize = Math.Min(255, columnSize);
				}
			}
			// An explicit nullable text is parsed by BoolParser.@in; otherwise the column is
			// nullable unless it is both a key and read-only.
			bool isNullable = (nullable != null ? BoolParser.@in(nullable) : !isKey || !isReadOnly);
			column.SetAttribute("IsKey", CoreHelpers.BoolToString(isKey));
			column.SetAttribute("IsReadOnly", CoreHelpers.BoolToString(isReadOnly));
			column.SetAttribute("IsDBGenerated", string.Concat(isDbGenerated));
			column.SetAttribute("IsHidden", CoreHelpers.BoolToString(isHidden));
			// IsOwnedByDB is written only when given, so IsOwnedByDb below can tell an explicit
			// value from a derived one.
			if (isOwnedByDb != null)
			{
				column.SetAttribute("IsOwnedByDB", isOwnedByDb);
			}
			// The DbType picks the switch branch below; the same conversion, cast to int, fills
			// NonVersionedProviderType and ProviderType.
			DbType dbType = DataTypeHelper.ToDbType(DataTypeHelper.ParseType(dataType));
			string str = (isNullable ? "true" : "false");
			// The Id bracket-quotes table and column, so table "Orders" and column "Total" give
			// "[Orders][Total]".
			column.SetAttribute("Id", string.Format("[{0}][{1}]", (object)tableName, (object)columnName));
			column.SetAttribute("ColumnName", columnName);
			column.SetAttribute("ColumnOrdinal", string.Concat(ordinal));
			column.SetAttribute("Ordinal", string.Concat(ordinal));
			column.SetAttribute("TableName", tableName);
			column.SetAttribute("BaseServerName", "");
			column.SetAttribute("BaseSchemaName", "GoogleAnalytics");
			column.SetAttribute("BaseCatalogName", "MelmeTro");
			column.SetAttribute("BaseTableName", tableName);
			column.SetAttribute("BaseColumnName", columnName);
			column.SetAttribute("IsLong", "false");
			column.SetAttribute("IsRowVersion", "false");
			column.SetAttribute("SystemDataType", dataType);
			column.SetAttribute("DataType", dataType);
			// IsNullable and AllowDBNull share the same "true"/"false" text.
			column.SetAttribute("IsNullable", str);
			column.SetAttribute("IsExpression", "false");
			column.SetAttribute("Description", description);
			column.SetAttribute("IsAutoIncrement", "false");
			// Key columns are also flagged unique.
			column.SetAttribute("IsUnique", CoreHelpers.BoolToString(isKey));
			column.SetAttribute("NonVersionedProviderType", string.Concat((int)DataTypeHelper.ToDbType(DataTypeHelper.ParseType(dataType))));
			column.SetAttribute("AllowDBNull", str);
			column.SetAttribute("ProviderType", string.Concat((int)DataTypeHelper.ToDbType(DataTypeHelper.ParseType(dataType))));
			column.SetAttribute("Properties", properties);
			// The incoming ordinal is zero-based and ORDINAL_POSITION is one-based, so ordinal 0
			// is written as "1".
			column.SetAttribute("ORDINAL_POSITION", string.Concat((ordinal + 1)));
			// Int32 reports size 4, Double and Int64 report 8, Decimal reports 17; all three keep
			// the precision and scale worked out above.
			switch (dbType)
			{
				case System.Data.DbType.Int32:
				{
					column.SetAttribute("ColumnSize", "4");
					column.SetAttribute("NumericPrecision", string.Concat(precision));
					column.SetAttribute("NumericScale", string.Concat(numericScale));
					break;
				}
				case System.Data.DbType.Double:
				case System.Data.DbType.Int64:
				{
					column.SetAttribute("ColumnSize", "8");
					column.SetAttribute("NumericPrecision", string.Concat(precision));
					column.SetAttribute("NumericScale", string.Concat(numericScale));
					break;
				}
				case System.Data.DbType.Decimal:
				{
					column.SetAttribute("ColumnSize", "17");
					column.SetAttribute("NumericPrecision", string.Concat(precision));
					column.SetAttribute("NumericScale", string.Concat(numericScale));
					break;
				}
				default:
				{
					column.SetAttribute("ColumnSize", string.Concat(columnSize));
					column.SetAttribute("NumericPrecision", string.Concat(255));
					column.SetAttribute("NumericScale", string.Concat(255));
					break;
				}
			}
			return column;
		}

		public static bool IsCacheName(string name)
		{
			// Both sides are lowercased, so "Orders#CACHE" matches; the same case-insensitive
			// suffix test is used by IsTempName and IsDeletedName.
			bool flag = name.ToLower().EndsWith("#Cache".ToLower());
			return flag;
		}

		public static bool IsTempName(string name)
		{
			bool flag = name.ToLower().EndsWith("#Temp".ToLower());
			return flag;
		}

		public static bool IsDeletedName(string name)
		{
			bool flag = name.ToLower().EndsWith("#Deleted".ToLower());
			return flag;
		}

		/// <summary>
		/// A name that already ends in "#Cache" in any case is returned as is, so repeated calls
		/// add the suffix only once: "Orders" becomes "Orders#Cache".
		/// </summary>
		public static string EnsureCacheName(string name)
		{
			string str;
			if (MetadataBuilder.IsCacheName(name))
			{
				str = name;
			}
			else
			{
				str = string.Concat(name, "#Cache");
			}
			return str;
		}

		/// <summary>
		/// Suffixes are tested in order "#Cache", "#Deleted", then "#Temp"; the first three
		/// branches pass the name length minus the matched suffix length to StringUtil.H.
		/// </summary>
		public static string StripTableSuffix(string name)
		{
			string delimiter;
			int index;
			string result;
			if (MetadataBuilder.IsCacheName(name))
			{
				result = StringUtil.H(name, 0, name.Length - "#Cache".Length);
			}
			else if (MetadataBuilder.IsDeletedName(name))
			{
				result = StringUtil.H(name, 0, name.Length - "#Deleted".Length);
			}
			else if (!MetadataBuilder.IsTempName(name))
			{
				// Only names with none of the three suffixes reach the delimiter lookup; the name
				// is returned unchanged when the delimiter text is empty or does not occur in it.
				result = name;
				delimiter = ConnectorSetup.ConnectionSettings.Y("TableNameDelimiter", "");
				if (!delimiter.Equals(""))
				{
					index = name.IndexOf(delimiter);
					if (index > -1)
					{
						result = StringUtil.H(name, 0, index);
					}
				}
			}
			else
			{
				result = StringUtil.H(name, 0, name.Length - "#Temp".Length);
			}
			return result;
		}

		/// <summary>
		/// Keeps rules whose Table equals tableName ignoring case, or is the literal "*". For table
		/// "orders", rules for "Orders" and for "*" are both kept.
		/// </summary>
		public static ItemList<ColumnRule> SelectRules(string rulesText, string tableName)
		{
			ItemList<ColumnRule> rules = MetadataBuilder.ParseRules(rulesText);
			ItemList<ColumnRule> selected = new ItemList<ColumnRule>();
			foreach (ColumnRule rule in rules)
			{
				if (!ConversionHelper.EqualsIgnoreCase(tableName, rule.Table) && !rule.Table.Equals("*"))
				{
					continue;
				}
				selected.Add(rule);
			}
			return selected;
		}

		/// <summary>
		/// Null or empty text yields an empty list. Each entry's parts[0] is the table and parts[1]
		/// is a comma list, so parts "Orders" and "Id,-Secret,*" give Id Allow, Secret Deny and *
		/// All, all for table Orders.
		/// </summary>
		public static ItemList<ColumnRule> ParseRules(string rulesText)
		{
			ItemList<ColumnRule> rules = new ItemList<ColumnRule>();
			if (!CoreHelpers.IsNullOrEmpty(rulesText))
			{
				string[] entries = CoreHelpers.SplitAndTrim(rulesText, true, new string(MetadataBuilder.RuleSeparators));
				for (int i = 0; i < entries.Length; i++)
				{
					string entry = entries[i];
					string[] parts = StringUtil.Ji(entry, "=");
					// An entry whose table part is "*" adds one all-access rule for every table
					// and ends parsing, so later entries are ignored while earlier rules stay in
					// the list.
					if (parts[0].Equals("*"))
					{
						ColumnRule allRule = new ColumnRule()
						{
							Name = "*",
							Access = ColumnAccess.All,
							Table = "*"
						};
						rules.Add(allRule);
						return rules;
					}
					string[] names = CoreHelpers.SplitByString(parts[1], ",");
					for (int j = 0; j < names.Length; j++)
					{
						string name = names[j];
						// A leading "-" marks a Deny rule, and the stored Name drops that "-", so
						// IsColumnDenied compares the bare column name.
						ColumnAccess access = (name.Equals("*") ? ColumnAccess.All : (name.StartsWith("-") ? ColumnAccess.Deny : ColumnAccess.Allow));
						ColumnRule rule = new ColumnRule()
						{
							Name = (name.StartsWith("-") ? name.Substring(1) : name),
							Access = access,
							Table = parts[0]
						};
						rules.Add(rule);
					}
				}
			}
			return rules;
		}

		/// <summary>
		/// Simple sources return true without comparing. Otherwise the result compares names.JH()
		/// after every column name has been passed to names.Ji with loader.GetColumns().Jn().
		/// </summary>
		public static bool HasAllKeyColumns(ColumnLoader loader)
		{
			NameTable names = new NameTable();
			foreach (ColumnInfo column in loader.columns)
			{
				names.Ji(column.GetColumnName(), 0);
			}
			return (loader.isSimpleSource ? true : names.JH() == loader.GetColumns().Jn());
		}

		/// <summary>
		/// Returns false when no argument is named "*"; when one is, it returns true if
		/// query.acy.Jn() is at most 1 and throws a 400 error otherwise.
		/// </summary>
		public static bool ValidateStarColumn(SelectQuery query)
		{
			foreach (SqlArgument argument in query.acy)
			{
				if (!argument.Name.Equals("*"))
				{
					continue;
				}
				if (query.acy.Jn() <= 1)
				{
					return true;
				}
				throw ErrorFactory2.CreateException(400, "'*' must be the only column in the query when used.");
			}
			return false;
		}

		/// <summary>
		/// Only the first row's attribute names are used. Each becomes a read-only, non-key string
		/// column with ordinals 0, 1, 2..., so later rows with extra attributes add no columns.
		/// </summary>
		public static ItemList<ColumnInfo2> ExpandStarColumns(ItemList<ColumnInfo2> rows, ResolveContext context)
		{
			ItemList<ColumnInfo2> columns = new ItemList<ColumnInfo2>();
			if (rows.Jn() < 1)
			{
				return columns;
			}
			string[] names = rows.JY(0).GetAttributeNames();
			int ordinal = 0;
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				columns.Add(MetadataBuilder.CreateColumnRow(context.ada, name, ordinal++, "string", false, true));
			}
			return columns;
		}

		/// <summary>
		/// Chooses where metadata comes from. A "#Deleted" table goes straight to SystemData. A
		/// table with its own "&lt;table&gt;.rsd", on disk or in the cache, uses SchemaFile.
		/// Otherwise sys_tablecolumns.rsd, on disk or in the cache, selects TableColumns; failing
		/// that, HasSystemData picks SystemData or SchemaFile.
		/// </summary>
		public static MetadataSourceKind ResolveMetadataSource(string directory, SchemaCache cache, string tableName)
		{
			string tableColumnsFile;
			MetadataSourceKind source;
			if (tableName == null || tableName.Length <= 0 || !MetadataBuilder.IsDeletedName(tableName))
			{
				tableColumnsFile = "sys_tablecolumns.rsd";
				string tableColumnsPath = CoreHelpers.CombinePath(directory, tableColumnsFile);
				if (tableName != null && tableName.Length > 0)
				{
					string tableFile = string.Concat(tableName, ".rsd");
					string tablePath = "";
					// A failed path combine is swallowed and leaves tablePath empty, so only the
					// cache is checked for the table file.
					try
					{
						tablePath = CoreHelpers.CombinePath(directory, tableFile);
					}
					catch (Exception)
					{
					}
					if ((tablePath.Length > 0 && new FileHandle(tablePath).Exists()) || cache.HasSchema(tableFile))
					{
						source = MetadataSourceKind.SchemaFile;
						return source;
					}
				}
				// With no directory, only the schema cache is consulted for sys_tablecolumns.rsd.
				if (!CoreHelpers.IsNullOrEmpty(directory))
				{
					if (!(new FileHandle(tableColumnsPath).Exists()) && !cache.HasSchema(tableColumnsFile))
					{
						source = (MetadataBuilder.HasSystemData(directory, cache) ? MetadataSourceKind.SystemData : MetadataSourceKind.SchemaFile);
						return source;
					}
					source = MetadataSourceKind.TableColumns;
				}
				else if (!cache.HasSchema(tableColumnsFile))
				{
					source = (MetadataBuilder.HasSystemData(directory, cache) ? MetadataSourceKind.SystemData : MetadataSourceKind.SchemaFile);
				}
				else
				{
					source = MetadataSourceKind.TableColumns;
				}
			}
			else
			{
				source = MetadataSourceKind.SystemData;
			}
			return source;
		}

		/// <summary>
		/// The disk check is skipped when directory is null or empty; in every other case a missing
		/// file falls back to the schema cache lookup.
		/// </summary>
		public static bool HasSystemData(string directory, SchemaCache cache)
		{
			string str = "sys_data.rsd";
			string path = CoreHelpers.CombinePath(directory, str);
			bool flag;
			if (!CoreHelpers.IsNullOrEmpty(directory))
			{
				if ((new FileHandle(path)).Exists())
				{
					flag = true;
					return flag;
				}
			}
			flag = cache.HasSchema(str);
			return flag;
		}

		/// <summary>
		/// Prefers the SystemDataType cell and then DataType; a missing column, a cell that is not
		/// a Type, or any exception all give typeof(string).
		/// </summary>
		public static Type GetColumnType(DataRow row)
		{
			Type item = null;
			try
			{
				if (!row.Table.Columns.Contains("SystemDataType"))
				{
					if (row.Table.Columns.Contains("DataType"))
					{
						item = row["DataType"] as Type;
					}
				}
				else
				{
					item = row["SystemDataType"] as Type;
				}
			}
			catch (Exception)
			{
				item = typeof(string);
			}
			Type type = ((object)item != null ? item : typeof(string));
			return type;
		}

		internal static string GetTableName(ColumnInfo2 column)
		{
			string str = column.GetAttribute("TableName");
			return str;
		}

		internal static string GetId(ColumnInfo2 column)
		{
			string str = column.GetAttribute("Id");
			return str;
		}

		/// <summary>
		/// Prefers the "COLUMN_NAME" attribute and falls back to "ColumnName" only when the first
		/// is null.
		/// </summary>
		internal static string GetColumnName(ColumnInfo2 column)
		{
			string str = column.GetAttribute("COLUMN_NAME");
			string str1;
			if (str == null)
			{
				str = column.GetAttribute("ColumnName");
			}
			str1 = str;
			return str1;
		}

		internal static int GetOrdinal(ColumnInfo2 column)
		{
			int num = CoreHelpers.ParseInt(column.GetAttribute("Ordinal"));
			return num;
		}

		/// <summary>
		/// The attribute passes through ConvertValue to bool and back to invariant text before
		/// parsing, and missing or unparseable values read as false; GetIsDbGenerated,
		/// GetIsExpression, GetIsReadOnly and GetIsUnique follow the same steps.
		/// </summary>
		internal static bool GetIsNullable(ColumnInfo2 column)
		{
			object obj = DataTypeHelper.ConvertValue(column.GetAttribute("IsNullable"), typeof(bool), "");
			bool flag = CoreHelpers.ParseBoolOrDefault(CoreHelpers.ToInvariantText(obj), false);
			return flag;
		}

		internal static int GetColumnSize(ColumnInfo2 column)
		{
			int num = CoreHelpers.ParseInt(column.GetAttribute("ColumnSize"));
			return num;
		}

		internal static string GetSystemDataType(ColumnInfo2 column)
		{
			string str = column.GetAttribute("SystemDataType");
			return str;
		}

		internal static Type GetSystemType(ColumnInfo2 column)
		{
			Type type = (Type)DataTypeHelper.ConvertValue(column.GetAttribute("SystemDataType"), typeof(Type), "");
			return type;
		}

		internal static bool GetIsDbGenerated(ColumnInfo2 column)
		{
			object obj = DataTypeHelper.ConvertValue(column.GetAttribute("IsDBGenerated"), typeof(bool), "");
			bool flag = CoreHelpers.ParseBoolOrDefault(CoreHelpers.ToInvariantText(obj), false);
			return flag;
		}

		internal static bool GetIsKey(ColumnInfo2 column)
		{
			string str = column.GetAttribute("IsKey");
			bool flag = CoreHelpers.ParseBoolOrDefault(str, false);
			return flag;
		}

		/// <summary>
		/// An explicit IsOwnedByDB attribute wins; without one, a column counts as DB-owned only
		/// when it is both a key and read-only.
		/// </summary>
		internal static bool IsOwnedByDb(ColumnInfo2 column)
		{
			bool flag;
			if (column.GetAttribute("IsOwnedByDB") != null)
			{
				flag = CoreHelpers.ParseBoolOrDefault(column.GetAttribute("IsOwnedByDB"), false);
			}
			else
			{
				flag = (!MetadataBuilder.GetIsKey(column) ? false : MetadataBuilder.GetIsReadOnly(column));
			}
			return flag;
		}

		internal static string GetBaseServerName(ColumnInfo2 column)
		{
			string str = column.GetAttribute("BaseServerName");
			return str;
		}

		internal static string GetBaseSchemaName(ColumnInfo2 column)
		{
			string str = column.GetAttribute("BaseSchemaName");
			return str;
		}

		internal static string GetBaseCatalogName(ColumnInfo2 column)
		{
			string str = column.GetAttribute("BaseCatalogName");
			return str;
		}

		internal static string GetBaseTableName(ColumnInfo2 column)
		{
			string str = column.GetAttribute("BaseTableName");
			return str;
		}

		internal static string GetBaseColumnName(ColumnInfo2 column)
		{
			string str = column.GetAttribute("BaseColumnName");
			return str;
		}

		internal static string GetDescription(ColumnInfo2 column)
		{
			string str = column.GetAttribute("Description");
			return str;
		}

		internal static bool GetIsExpression(ColumnInfo2 column)
		{
			object obj = DataTypeHelper.ConvertValue(column.GetAttribute("IsExpression"), typeof(bool), "");
			bool flag = CoreHelpers.ParseBoolOrDefault(CoreHelpers.ToInvariantText(obj), false);
			return flag;
		}

		internal static bool GetIsReadOnly(ColumnInfo2 column)
		{
			object obj = DataTypeHelper.ConvertValue(column.GetAttribute("IsReadOnly"), typeof(bool), "");
			bool flag = CoreHelpers.ParseBoolOrDefault(CoreHelpers.ToInvariantText(obj), false);
			return flag;
		}

		internal static bool GetIsUnique(ColumnInfo2 column)
		{
			object obj = DataTypeHelper.ConvertValue(column.GetAttribute("IsUnique"), typeof(bool), "");
			bool flag = CoreHelpers.ParseBoolOrDefault(CoreHelpers.ToInvariantText(obj), false);
			return flag;
		}

		/// <summary>
		/// Matches the column's "info:name" attribute against rule names ignoring case; the first
		/// matching Deny rule makes it denied, and Allow or All rules never do.
		/// </summary>
		public static bool IsColumnDenied(ItemList<ColumnRule> rules, ColumnInfo2 column)
		{
			string str = column.GetAttribute("info:name");
			bool flag;
			foreach (ColumnRule rule in rules)
			{
				if (!ConversionHelper.EqualsIgnoreCase(rule.Name, str) || rule.Access != ColumnAccess.Deny || rule.Access == ColumnAccess.All)
				{
					continue;
				}
				flag = true;
				return flag;
			}
			flag = false;
			return flag;
		}

		/// <summary>
		/// Gives 6 only when SystemDataType is exactly "decimal" or "double" (case-sensitive),
		/// otherwise 0; 6 is also the default scale BuildColumnRow writes.
		/// </summary>
		internal static int GetNumericScale(ColumnInfo2 column)
		{
			int num;
			if ((MetadataBuilder.GetSystemDataType(column).Equals("decimal") ? true : MetadataBuilder.GetSystemDataType(column).Equals("double")))
			{
				num = 6;
			}
			else
			{
				num = 0;
			}
			return num;
		}

		/// <summary>
		/// Each element must be an RsbItemAdapter, or the cast throws InvalidCastException; each
		/// result wraps the DataItem.CloneShared result for that column's item.
		/// </summary>
		internal static ItemList<ColumnInfo2> WrapColumns(ICollection<ColumnInfo2> columns)
		{
			ItemList<ColumnInfo2> wrapped = new ItemList<ColumnInfo2>();
			foreach (ColumnInfo2 column in columns)
			{
				RsbItemAdapter adapter = new RsbItemAdapter(DataItem.CloneShared(((RsbItemAdapter)column).GetItem(), false), true);
				wrapped.Add(adapter);
			}
			return wrapped;
		}

		/// <summary>
		/// Each record becomes a writable row; null and DBNull become "", names pass through
		/// ToIdentifier, and values are stored as invariant text.
		/// </summary>
		public static ItemList<ColumnInfo2> ReadRows(IDataReader reader)
		{
			ItemList<ColumnInfo2> rows;
			try
			{
				ItemList<ColumnInfo2> result = new ItemList<ColumnInfo2>();
				while (reader.Read())
				{
					DataItem item = new DataItem();
					RsbItemAdapter adapter = new RsbItemAdapter(item);
					adapter.SetWritable(true);
					RsbItemAdapter row = adapter;
					for (int i = 0; i < reader.FieldCount; i++)
					{
						string name = reader.GetName(i);
						object value = reader.GetValue(i);
						if (value == null || value == DBNull.Value)
						{
							value = "";
						}
						string str = CoreHelpers.ToIdentifier(name);
						row.SetAttribute(str, CoreHelpers.ToInvariantText(value));
					}
					result.Add(row);
				}
				rows = result;
			}
			finally
			{
				try
				{
					reader.Close();
				}
				catch (Exception)
				{
				}
			}
			return rows;
		}

		/// <summary>
		/// Same per-row conversion as ReadRows, but taken from an in-memory DataTable, so there is
		/// no reader to close.
		/// </summary>
		public static ItemList<ColumnInfo2> ReadTableRows(DataTable table)
		{
			ItemList<ColumnInfo2> rows = new ItemList<ColumnInfo2>();
			foreach (DataRow dataRow in table.Rows)
			{
				DataItem item = new DataItem();
				RsbItemAdapter adapter = new RsbItemAdapter(item);
				adapter.SetWritable(true);
				RsbItemAdapter row = adapter;
				for (int i = 0; i < table.Columns.Count; i++)
				{
					string columnName = table.Columns[i].ColumnName;
					object value = dataRow[i];
					if (value == null || value == DBNull.Value)
					{
						value = "";
					}
					string str = CoreHelpers.ToIdentifier(columnName);
					row.SetAttribute(str, CoreHelpers.ToInvariantText(value));
				}
				rows.Add(row);
			}
			return rows;
		}

		/// <summary>
		/// Null or empty names pass. A name is accepted if it matches a known column, or an allowed
		/// entry that is "*", a prefix ending in "*", or equal ignoring case; otherwise
		/// CacheErrors.l builds the exception that is thrown.
		/// </summary>
		public static void ValidateColumnQuery(string columnName, ItemList<ColumnInfo2> knownColumns, ItemList<ColumnInfo2> allowedColumns)
		{
			if (columnName == null || columnName.Length == 0)
			{
				return;
			}
			columnName = MetadataBuilder.ExtractColumnName(columnName);
			foreach (ColumnInfo2 known in knownColumns)
			{
				if (!ConversionHelper.EqualsIgnoreCase(columnName, MetadataBuilder.GetColumnName(known)))
				{
					continue;
				}
				return;
			}
			foreach (ColumnInfo2 allowed in allowedColumns)
			{
				string str = MetadataBuilder.GetColumnName(allowed);
				if (str == null)
				{
					continue;
				}
				if ("*".Equals(str))
				{
					return;
				}
				// Prefix match is case-insensitive: allowed "Cust*" accepts "customerId".
				if (str.EndsWith("*"))
				{
					string lower = str.ToLower().Substring(0, str.Length - 1);
					if (columnName.ToLower().StartsWith(lower))
					{
						return;
					}
				}
				if (!ConversionHelper.EqualsIgnoreCase(columnName, str))
				{
					continue;
				}
				return;
			}
			throw CacheErrors.l("QueryException", "Unrecognized column [{0}] in query.", new object[] { columnName });
		}

		/// <summary>
		/// The last '#' position is used first; only when there is no '#' is the last '.' used, and
		/// names with neither come back unchanged.
		/// </summary>
		private static string ExtractColumnName(string name)
		{
			int index = name.LastIndexOf("#");
			string str;
			if (index <= -1)
			{
				index = name.LastIndexOf(".");
				if (index <= -1)
				{
					str = name;
				}
				else
				{
					str = StringUtil.JY(name, index + 1);
				}
			}
			else
			{
				str = StringUtil.H(name, 0, index);
			}
			return str;
		}
	}

	/// <summary>
	/// One access rule parsed by ParseRules: a column name, the table it applies to (or "*"), and
	/// the access kind.
	/// </summary>
	internal class ColumnRule
	{
		/// <summary>
		/// Stored without the leading "-" that marks Deny; "*" means every column.
		/// </summary>
		public string Name;

		public string Table;

		public ColumnAccess Access;
	}
}
