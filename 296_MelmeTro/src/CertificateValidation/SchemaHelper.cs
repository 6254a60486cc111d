/*
 * Describes tables, procedures and columns as attribute items and reads them back.
 * BuildColumnItem, which both CreateColumn* helpers call, derives a column's size, precision,
 * scale and nullability and writes its attribute set; the Get* readers turn those attributes back
 * into typed values. ColumnAttrNames and ColumnAttrTypes list most of the same keys with their
 * types. Name helpers add or strip the cache, deleted and temp suffixes, and ParseRules with
 * GetMatchingRules turn a rule string into NameRule entries. ResolveTableKind picks a table kind
 * from which script texts or resources exist, and ReadItems and ReadTableItems copy rows into
 * items.
 */
namespace CertificateValidation {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Collections;
	
	internal class SchemaHelper
	{
		public static string TrialVersionText = "N/A-Trial Version";
		
		/// <summary>
		/// The suffix tests in IsCacheName, IsTempName and IsDeletedName lowercase both sides, so
		/// "Orders#CACHE" also counts as a cache name; StripSuffix removes one of these three
		/// suffixes.
		/// </summary>
		public static string CacheSuffix = "#Cache";
		
		public static string DeletedSuffix = "#Deleted";
		
		public static string TempSuffix = "#Temp";
		
		/// <summary>
		/// Length text passed by both CreateColumn* helpers and used by BuildColumnItem when its
		/// length is null or empty; it feeds the size, precision and ColumnSize derivation there.
		/// </summary>
		public static string DefaultLengthText = "2000";
		
		/// <summary>
		/// Keys from here to NumericPrecisionKey name metadata fields; of them, BuildColumnItem
		/// writes only OrdinalPositionKey and GetColumnName reads ColumnNameKey.
		/// </summary>
		public static string TableCatalogKey = "TABLE_CAT";
		
		public static string TableSchemaKey = "TABLE_SCHEM";
		
		public static string TableNameKey = "TABLE_NAME";
		
		public static string ColumnNameKey = "COLUMN_NAME";
		
		public static string DataTypeKey = "DATA_TYPE";
		
		public static string TypeNameKey = "TYPE_NAME";
		
		public static string ColumnSizeKey = "COLUMN_SIZE";
		
		public static string BufferLengthKey = "BUFFER_LENGTH";
		
		public static string DecimalDigitsKey = "DECIMAL_DIGITS";
		
		public static string NumPrecRadixKey = "NUM_PREC_RADIX";
		
		public static string NullableKey = "NULLABLE";
		
		public static string IsAutoIncrementKey = "IS_AUTOINCREMENT";
		
		public static string IsReadOnlyKey = "ISREADONLY";
		
		public static string RemarksKey = "REMARKS";
		
		public static string ColumnDefaultKey = "COLUMN_DEF";
		
		public static string SqlDataTypeKey = "SQL_DATA_TYPE";
		
		public static string SqlDatetimeSubKey = "SQL_DATETIME_SUB";
		
		public static string CharOctetLengthKey = "CHAR_OCTET_LENGTH";
		
		public static string OrdinalPositionKey = "ORDINAL_POSITION";
		
		public static string IsNullableKey = "IS_NULLABLE";
		
		public static string IsKeyKey = "ISKEY";
		
		public static string ScopeCatalogKey = "SCOPE_CATLOG";
		
		public static string ScopeSchemaKey = "SCOPE_SCHEMA";
		
		public static string ScopeTableKey = "SCOPE_TABLE";
		
		public static string SourceDataTypeKey = "SOURCE_DATA_TYPE";
		
		public static string NumericPrecisionKey = "NUMERICPRECISION";
		
		/// <summary>
		/// Attribute names from here to NumericPrecisionAttr are all written by BuildColumnItem
		/// onto each column item (IsOwnedByDb only when a value is given), together with
		/// Properties.
		/// </summary>
		public static string IdAttr = "Id";
		
		public static string ColumnNameAttr = "ColumnName";
		
		public static string ColumnOrdinalAttr = "ColumnOrdinal";
		
		public static string OrdinalAttr = "Ordinal";
		
		public static string TableNameAttr = "TableName";
		
		public static string BaseServerNameAttr = "BaseServerName";
		
		public static string BaseSchemaNameAttr = "BaseSchemaName";
		
		public static string BaseCatalogNameAttr = "BaseCatalogName";
		
		public static string BaseTableNameAttr = "BaseTableName";
		
		public static string BaseColumnNameAttr = "BaseColumnName";
		
		public static string IsDbGeneratedAttr = "IsDBGenerated";
		
		public static string IsOwnedByDbAttr = "IsOwnedByDB";
		
		public static string ColumnSizeAttr = "ColumnSize";
		
		public static string IsLongAttr = "IsLong";
		
		public static string IsKeyAttr = "IsKey";
		
		public static string IsRowVersionAttr = "IsRowVersion";
		
		public static string SystemDataTypeAttr = "SystemDataType";
		
		public static string DataTypeAttr = "DataType";
		
		public static string IsNullableAttr = "IsNullable";
		
		public static string IsExpressionAttr = "IsExpression";
		
		public static string IsHiddenAttr = "IsHidden";
		
		public static string IsReadOnlyAttr = "IsReadOnly";
		
		public static string DescriptionAttr = "Description";
		
		public static string IsAutoIncrementAttr = "IsAutoIncrement";
		
		public static string IsUniqueAttr = "IsUnique";
		
		public static string NonVersionedProviderTypeAttr = "NonVersionedProviderType";
		
		public static string AllowDbNullAttr = "AllowDBNull";
		
		public static string ProviderTypeAttr = "ProviderType";
		
		public static string NumericScaleAttr = "NumericScale";
		
		public static string NumericPrecisionAttr = "NumericPrecision";
		
		public static string PropertiesAttr = "Properties";
		
		public static string ReferenceAttr = "Reference";
		
		public static string IsForeignKeyAttr = "IsForeignKey";
		
		public static string ReferencedTableNameAttr = "ReferencedTableName";
		
		public static string ReferencedColumnNameAttr = "ReferencedColumnName";
		
		/// <summary>
		/// Table metadata keys; the first three hold the same text as TableCatalogKey,
		/// TableSchemaKey and TableNameKey but are separate fields.
		/// </summary>
		public static string TableCatalogMetaKey = "TABLE_CAT";
		
		public static string TableSchemaMetaKey = "TABLE_SCHEM";
		
		public static string TableNameMetaKey = "TABLE_NAME";
		
		public static string TableTypeMetaKey = "TABLE_TYPE";
		
		public static string RemarksMetaKey = "REMARKS";
		
		public static string TypeCatalogMetaKey = "TYPE_CAT";
		
		public static string TypeSchemaMetaKey = "TYPE_SCHEM";
		
		public static string TypeNameMetaKey = "TYPE_NAME";
		
		public static string SelfReferencingColumnMetaKey = "SELF_REFERENCING_COL_NAME";
		
		public static string RefGenerationMetaKey = "REF_GENERATION";
		
		public static string PropertiesKey = "Properties";
		
		public static string IdSourceAttr = "Id";
		
		public static string SourceTableNameAttr = "TableName";
		
		public static string SourceSchemaNameAttr = "SchemaName";
		
		public static string SourceCatalogNameAttr = "CatalogName";
		
		public static string SourceTypeAttr = "Type";
		
		public static string SourceIsHiddenAttr = "IsHidden";
		
		public static string ProcIdAttr = "Id";
		
		public static string ProcedureNameAttr = "ProcedureName";
		
		public static string ProcCatalogNameAttr = "CatalogName";
		
		public static string ProcSchemaNameAttr = "SchemaName";
		
		public static string ParamIdAttr = "Id";
		
		public static string ParamProcedureNameAttr = "ProcedureName";
		
		public static string ParameterNameAttr = "ParameterName";
		
		public static string ParameterOrdinalAttr = "Ordinal";
		
		public static string ParameterDataTypeAttr = "DataType";
		
		public static string ParameterSystemDataTypeAttr = "SystemDataType";
		
		public static string ParameterDescriptionAttr = "Description";
		
		public static string ParameterDirectionAttr = "Direction";
		
		public static string ParameterScaleAttr = "Scale";
		
		/// <summary>
		/// Filled by the static constructor together with ColumnAttrTypes as parallel arrays: the
		/// type at index i belongs to the name at index i, so the two must change together.
		/// </summary>
		public static string[] ColumnAttrNames = null;
		
		/// <summary>
		/// Null until the static constructor runs; then holds the value type for each entry of
		/// ColumnAttrNames.
		/// </summary>
		public static System.Type[] ColumnAttrTypes = null;
		
		/// <summary>
		/// Script names are joined with "." and RsdExtension into file names; ResolveTableKind
		/// looks for "sys_tablecolumns.rsd" and IsSystemTable for "sys_data.rsd".
		/// </summary>
		public static string TableColumnsProcName = "sys_tablecolumns";

        public static string ConnectProcName = "sys_connect";

        public static string DisconnectProcName = "sys_disconnect";
		
		public static string TablesProcName = "sys_tables";
		
		public static string CallProcName = "sys_call";
		
		public static string SpsProcName = "sys_sps";
		
		public static string ViewsProcName = "sys_views";

        public static string DataProcName = "sys_data";

        public static string SysPrefix = "sys_";
		
		/// <summary>
		/// ParseRules turns this array into one string and passes it to StringHelper.k to split
		/// rule text into entries.
		/// </summary>
		public static char[] AttrSeparators = new char[] {
				';'};
		
		public static string RsdExtension = "rsd";
		
		public static string InDirection = "IN";
		
		/// <summary>
		/// Builds 30 names and 30 types in matching order, e.g. index 2 pairs ColumnOrdinal with
		/// int and index 15 pairs SystemDataType with System.Type. IsOwnedByDbAttr, which
		/// BuildColumnItem may write, has no entry, and the last entry is OrdinalPositionKey, the
		/// one Key-style name in the list.
		/// </summary>
		static SchemaHelper() {
			string[] names = new string[] {
					IdAttr,
					ColumnNameAttr,
					ColumnOrdinalAttr,
					OrdinalAttr,
					TableNameAttr,
					BaseServerNameAttr,
					BaseSchemaNameAttr,
					BaseCatalogNameAttr,
					BaseTableNameAttr,
					BaseColumnNameAttr,
					IsDbGeneratedAttr,
					ColumnSizeAttr,
					IsLongAttr,
					IsKeyAttr,
					IsRowVersionAttr,
					SystemDataTypeAttr,
					DataTypeAttr,
					IsNullableAttr,
					IsExpressionAttr,
					IsHiddenAttr,
					IsReadOnlyAttr,
					DescriptionAttr,
					IsAutoIncrementAttr,
					IsUniqueAttr,
					NonVersionedProviderTypeAttr,
					AllowDbNullAttr,
					ProviderTypeAttr,
					NumericScaleAttr,
					NumericPrecisionAttr,
					OrdinalPositionKey};
			ColumnAttrNames = names;
			System.Type[] types = new System.Type[] {
					typeof(string),
					typeof(string),
					typeof(int),
					typeof(int),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(string),
					typeof(bool),
					typeof(int),
					typeof(bool),
					typeof(bool),
					typeof(bool),
					typeof(System.Type),
					typeof(System.Type),
					typeof(bool),
					typeof(bool),
					typeof(bool),
					typeof(bool),
					typeof(string),
					typeof(bool),
					typeof(bool),
					typeof(int),
					typeof(bool),
					typeof(int),
					typeof(int),
					typeof(int),
					typeof(int)};
			ColumnAttrTypes = types;
		}
		
		/// <summary>
		/// Returns a new source item whose Id and TableName are both tableName, with fixed catalog
		/// and schema names, a Type text chosen from kind, and properties stored unchanged under
		/// Properties.
		/// </summary>
		public static MelmeTro.RSBItem CreateTableItem(string tableName, Q kind, string properties) {
			MelmeTro.RSBItem item = Hi.X();
			item.SetAttr(IdSourceAttr, tableName);
			item.SetAttr(SourceTableNameAttr, tableName);
			item.SetAttr(SourceCatalogNameAttr, "RSSBus");
			item.SetAttr(SourceSchemaNameAttr, "DynamicsCRM");
			// Only Q.Table and Q.View have their own text; any other kind value is recorded as
			// STORED_PROCEDURE.
			if (kind == Q.Table) {
				item.SetAttr(SourceTypeAttr, "TABLE");
			} else if (kind == Q.View) {
				item.SetAttr(SourceTypeAttr, "VIEW");
			} else {
				item.SetAttr(SourceTypeAttr, "STORED_PROCEDURE");
			}
			item.SetAttr(PropertiesKey, properties);
			return item;
		}
		
		/// <summary>
		/// Like CreateTableItem but for procedures: Id and ProcedureName both take procedureName,
		/// with the same fixed catalog and schema names and no type attribute.
		/// </summary>
		public static MelmeTro.RSBItem CreateProcedureItem(string procedureName) {
			MelmeTro.RSBItem item = Hi.X();
			item.SetAttr(ProcIdAttr, procedureName);
			item.SetAttr(ProcedureNameAttr, procedureName);
			item.SetAttr(ProcCatalogNameAttr, "RSSBus");
			item.SetAttr(ProcSchemaNameAttr, "DynamicsCRM");
			return item;
		}
		
		/// <summary>
		/// Passes nullable as null, so IsNullable comes from the key and read-only flags, and
		/// isOwnedByDb as null, so no IsOwnedByDb attribute is written and GetIsOwnedByDb falls
		/// back to key and read-only. Description, properties and scale text are empty, so scale
		/// starts at 6.
		/// </summary>
		public static MelmeTro.RSBItem CreateColumnItem(string tableName, string columnName, int ordinal, string dataType, bool isKey, bool isReadOnly) {
			MelmeTro.RSBItem item = SchemaHelper.BuildColumnItem(tableName, columnName, DefaultLengthText, ordinal, dataType, isKey, isReadOnly, null, "", "", "", false, null);
			return item;
		}
		
		/// <summary>
		/// Same as CreateColumnItem except that description is stored in the Description attribute.
		/// </summary>
		public static MelmeTro.RSBItem CreateColumnItemWithProps(string tableName, string columnName, int ordinal, string dataType, bool isKey, bool isReadOnly, string description) {
			MelmeTro.RSBItem item = SchemaHelper.BuildColumnItem(tableName, columnName, DefaultLengthText, ordinal, dataType, isKey, isReadOnly, null, description, "", "", false, null);
			return item;
		}
		
		/// <summary>
		/// Derives size, precision, scale and nullability from the arguments, then writes every
		/// column attribute onto a fresh item. Int32, Double, Int64 and Decimal get a fixed
		/// ColumnSize with the derived precision and scale; all other types get the derived size
		/// with precision and scale of 255.
		/// </summary>
		public static MelmeTro.RSBItem BuildColumnItem(string tableName, string columnName, string length, int ordinal, string dataType, bool isKey, bool isReadOnly, string nullable, string description, string properties, string scaleText, bool isDbGenerated, string isOwnedByDb) {
			CrmRecord record = new CrmRecord();
			ItemWrapper wrapper = new ItemWrapper(record);
			wrapper.V(true);
			MelmeTro.RSBItem item = wrapper;
			// A null or empty length falls back to DefaultLengthText, the same text the
			// CreateColumn* helpers pass.
			if (length == null || length.Length <= 0) {
				length = SchemaHelper.DefaultLengthText;
			}
			int size = AttributeParser.a(length);
			// Precision is size clamped to 1..38 and is taken before the key cap below, e.g. size
			// 2000 gives 38, size 10 gives 10, and size 0 or less gives 1.
			int precision = System.Math.Max(1, System.Math.Min(size, 38));
			int scale = 6;
			// Scale starts at 6 and is replaced by the parsed scaleText only when that text is
			// non-empty.
			if (scaleText != null && scaleText.Length > 0) {
				scale = AttributeParser.a(scaleText);
			}
			// Scale never exceeds precision, e.g. precision 4 with the default scale 6 ends as 4.
			scale = System.Math.Min(precision, scale);
			// Key columns whose dataType ListHelper.HW pairs with "string" get their size capped
			// by the MaxPrimaryKeyColumnSize provider option when it is above 0, else by 255; e.g.
			// size 2000 with the option at 0 becomes 255, while the precision already taken stays
			// 38.
			if (isKey && ListHelper.HW("string", dataType)) {
				int maxKeySize = CrmConfig.ProviderOptions.c("MaxPrimaryKeyColumnSize");
				if (maxKeySize > 0) {
					size = System.Math.Min(maxKeySize, size);
				} else {
					size = System.Math.Min(255, size);
				}
			}
			// An explicit nullable text wins; otherwise non-key columns allow nulls and key
			// columns allow them only when read-only, so a writable key gives "false" for both
			// IsNullable and AllowDBNull.
			bool allowNull = nullable != null ? MelmeTro.RSBUtils.GetAsBool(nullable) : !isKey ? true : isReadOnly;
			item.SetAttr(SchemaHelper.IsKeyAttr, StringHelper.UZ(isKey));
			item.SetAttr(SchemaHelper.IsReadOnlyAttr, StringHelper.UZ(isReadOnly));
			// Written through string.Concat of the bool, which gives "True" or "False", while
			// IsNullable and AllowDBNull use the literals "true" and "false".
			item.SetAttr(SchemaHelper.IsDbGeneratedAttr, string.Concat((object) isDbGenerated));
			if (isOwnedByDb != null) {
				item.SetAttr(SchemaHelper.IsOwnedByDbAttr, isOwnedByDb);
			}
			// Drives the switch below that picks ColumnSize, precision and scale; the two
			// provider-type attributes recompute the same expression and store it as an integer.
			System.Data.DbType dbType = AttributeParser.U(AttributeParser.H(dataType));
			string allowNullText = allowNull ? "true" : "false";
			// Id combines table and column in brackets, e.g. table "Account" and column "Name"
			// give "[Account][Name]".
			item.SetAttr(SchemaHelper.IdAttr, string.Format("[{0}][{1}]", (object) tableName, (object) columnName));
			item.SetAttr(SchemaHelper.ColumnNameAttr, columnName);
			item.SetAttr(SchemaHelper.ColumnOrdinalAttr, string.Concat((object) ordinal));
			item.SetAttr(SchemaHelper.OrdinalAttr, string.Concat((object) ordinal));
			item.SetAttr(SchemaHelper.TableNameAttr, tableName);
			item.SetAttr(SchemaHelper.BaseServerNameAttr, "");
			item.SetAttr(SchemaHelper.BaseSchemaNameAttr, "DynamicsCRM");
			item.SetAttr(SchemaHelper.BaseCatalogNameAttr, "RSSBus");
			item.SetAttr(SchemaHelper.BaseTableNameAttr, tableName);
			item.SetAttr(SchemaHelper.BaseColumnNameAttr, columnName);
			item.SetAttr(SchemaHelper.IsLongAttr, "false");
			item.SetAttr(SchemaHelper.IsRowVersionAttr, "false");
			item.SetAttr(SchemaHelper.SystemDataTypeAttr, dataType);
			item.SetAttr(SchemaHelper.DataTypeAttr, dataType);
			item.SetAttr(SchemaHelper.IsNullableAttr, allowNullText);
			item.SetAttr(SchemaHelper.IsExpressionAttr, "false");
			item.SetAttr(SchemaHelper.IsHiddenAttr, "false");
			item.SetAttr(SchemaHelper.DescriptionAttr, description);
			item.SetAttr(SchemaHelper.IsAutoIncrementAttr, "false");
			item.SetAttr(SchemaHelper.IsUniqueAttr, StringHelper.UZ(isKey));
			item.SetAttr(SchemaHelper.NonVersionedProviderTypeAttr, string.Concat((object) (int) AttributeParser.U(AttributeParser.H(dataType))));
			item.SetAttr(SchemaHelper.AllowDbNullAttr, allowNullText);
			item.SetAttr(SchemaHelper.ProviderTypeAttr, string.Concat((object) (int) AttributeParser.U(AttributeParser.H(dataType))));
			item.SetAttr(SchemaHelper.PropertiesAttr, properties);
			// ORDINAL_POSITION is one-based while ColumnOrdinal and Ordinal are zero-based:
			// ordinal 0 is written as "0" there and as "1" here.
			item.SetAttr(SchemaHelper.OrdinalPositionKey, string.Concat((object) (ordinal + 1)));
			// Int32 gets size 4, Double and Int64 get 8, Decimal gets 17, each with the derived
			// precision and scale.
			switch (dbType) {
				case System.Data.DbType.Int32: 
					item.SetAttr(SchemaHelper.ColumnSizeAttr, "4");
					item.SetAttr(SchemaHelper.NumericPrecisionAttr, string.Concat((object) precision));
					item.SetAttr(SchemaHelper.NumericScaleAttr, string.Concat((object) scale));
					break;
				case System.Data.DbType.Double:
				case System.Data.DbType.Int64: 
					item.SetAttr(SchemaHelper.ColumnSizeAttr, "8");
					item.SetAttr(SchemaHelper.NumericPrecisionAttr, string.Concat((object) precision));
					item.SetAttr(SchemaHelper.NumericScaleAttr, string.Concat((object) scale));
					break;
				case System.Data.DbType.Decimal: 
					item.SetAttr(SchemaHelper.ColumnSizeAttr, "17");
					item.SetAttr(SchemaHelper.NumericPrecisionAttr, string.Concat((object) precision));
					item.SetAttr(SchemaHelper.NumericScaleAttr, string.Concat((object) scale));
					break;
				// Every other DbType keeps the possibly key-capped size as ColumnSize and writes
				// 255 for both precision and scale.
				default: 
					item.SetAttr(SchemaHelper.ColumnSizeAttr, string.Concat((object) size));
					item.SetAttr(SchemaHelper.NumericPrecisionAttr, string.Concat((object) 255));
					item.SetAttr(SchemaHelper.NumericScaleAttr, string.Concat((object) 255));
					break;
			}
			return item;
		}
		
		/// <summary>
		/// Case-insensitive suffix test; name must be non-null because it is lowercased first.
		/// </summary>
		public static bool IsCacheName(string name) {
			bool result = name.ToLower().EndsWith(SchemaHelper.CacheSuffix.ToLower());
			return result;
		}
		
		public static bool IsTempName(string name) {
			bool result = name.ToLower().EndsWith(SchemaHelper.TempSuffix.ToLower());
			return result;
		}
		
		public static bool IsDeletedName(string name) {
			bool result = name.ToLower().EndsWith(SchemaHelper.DeletedSuffix.ToLower());
			return result;
		}
		
		/// <summary>
		/// Adds "#Cache" only when absent in any letter case, so a second call gives the same
		/// result: "Orders" becomes "Orders#Cache" and "Orders#CACHE" is kept.
		/// </summary>
		public static string AddCacheSuffix(string name) {
			string result;
			if (SchemaHelper.IsCacheName(name)) {
				result = name;
			} else {
				result = string.Concat(name, SchemaHelper.CacheSuffix);
			}
			return result;
		}
		
		/// <summary>
		/// Removes at most one suffix, tested in the order cache, deleted, temp, by passing 0 and
		/// the name length minus the suffix length to TextHelper.J; e.g. "Orders#Temp" has length
		/// 11, so 6 is passed.
		/// </summary>
		public static string StripSuffix(string name) {
			string result;
			if (SchemaHelper.IsCacheName(name)) {
				result = TextHelper.J(name, 0, name.Length - SchemaHelper.CacheSuffix.Length);
			} else if (SchemaHelper.IsDeletedName(name)) {
				result = TextHelper.J(name, 0, name.Length - SchemaHelper.DeletedSuffix.Length);
			} else if (SchemaHelper.IsTempName(name)) {
				result = TextHelper.J(name, 0, name.Length - SchemaHelper.TempSuffix.Length);
			} else {
				// Only when no suffix matched: a separator read from the provider options is
				// looked up, and if found its first index is passed to TextHelper.J; an empty
				// option or an absent separator returns name unchanged.
				result = name;
				string separator = CrmConfig.ProviderOptions.f(PropertyBag.aah, "");
				if (!separator.Equals("")) {
					int index = name.IndexOf(separator);
					if (index > -1) {
						result = TextHelper.J(name, 0, index);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Keeps, in parse order, the parsed rules whose SchemaPattern ListHelper.HW pairs with
		/// schema or equals "*"; the wildcard rule from a "*" entry has SchemaPattern "*" and so is
		/// always kept.
		/// </summary>
		public static ItemList<NameRule> GetMatchingRules(string rulesText, string schema) {
			ItemList<NameRule> rules = SchemaHelper.ParseRules(rulesText);
			ItemList<NameRule> matching = new ItemList<NameRule>();
			ItemEnumerator<NameRule> enumerator = rules.q();
			try {
				while (enumerator.MoveNext()) {
					NameRule rule = enumerator.get_Current();
					if (ListHelper.HW(schema, rule.SchemaPattern) || rule.SchemaPattern.Equals("*")) {
						matching.Add(rule);
					}
				}
			} finally {
				if (enumerator != null) {
					((System.IDisposable) enumerator).Dispose();
				}
			}
			return matching;
		}
		
		/// <summary>
		/// Turns text such as "Accounts=name,-modifiedon" into one NameRule per listed column, each
		/// carrying the part before "=" as its schema pattern. Empty text per StringHelper.Hc gives
		/// an empty list.
		/// </summary>
		public static ItemList<NameRule> ParseRules(string rulesText) {
			ItemList<NameRule> rules = new ItemList<NameRule>();
			if (StringHelper.Hc(rulesText)) {
				return rules;
			}
			string[] entries = StringHelper.k(rulesText, true, new string(SchemaHelper.AttrSeparators));
			foreach (string entry in entries) {
				string[] parts = TextHelper.UM(entry, "=");
				NameRule rule;
				// A "*" entry ends parsing: rules built from earlier entries stay, one wildcard
				// rule is added, and later entries are never read.
				if (parts[0].Equals("*")) {
					rule = new NameRule();
					rule.Pattern = "*";
					rule.RuleKind = HJ.Wildcard;
					rule.SchemaPattern = "*";
					rules.Add(rule);
					return rules;
				}
				// An entry other than "*" without an "=" has no parts[1], so it is skipped.
				if (parts.Length < 2) {
					continue;
				}
				// Each comma-separated column in an entry becomes its own rule with the same
				// SchemaPattern.
				string[] columns = StringHelper.Hr(parts[1], ",");
				foreach (string column in columns) {
					HJ kind;
					// The "*" test runs first, so "*" is Wildcard; any other text containing "-"
					// is DateTime, e.g. "-modifiedon" becomes a DateTime rule with pattern
					// "modifiedon".
					if (column.Equals("*")) {
						kind = HJ.Wildcard;
					} else if (column.Contains("-")) {
						kind = HJ.DateTime;
					} else {
						kind = HJ.Column;
					}
					rule = new NameRule();
					// Every hyphen is removed from the stored pattern, not just a leading one.
					rule.Pattern = column.IndexOf('-') > -1 ? column.Replace("-", "") : column;
					rule.RuleKind = kind;
					rule.SchemaPattern = parts[0];
					rules.Add(rule);
				}
			}
			return rules;
		}
		
		public static bool MatchesKeyRules(Hs query) {
			AttributeTable keys = new AttributeTable();
			bool result;
			// A set age flag skips the AttributeTable comparison below and returns true.
			if (query.age) {
				result = true;
			} else {
				ItemEnumerator<HT> enumerator = query.agf.q();
				try {
					while (enumerator.MoveNext()) {
						HT entry = enumerator.get_Current();
						keys.UM(entry.X(), 0);
					}
				} finally {
					if (enumerator != null) {
						((System.IDisposable) enumerator).Dispose();
					}
				}
				result = keys.UZ() == query.X().R();
			}
			return result;
		}
		
		/// <summary>
		/// Scans the selected columns for "*"; when found it must stand alone, so a query selecting
		/// "*" together with any other column fails with code 400, and a query without "*" returns
		/// false.
		/// </summary>
		public static bool HasStarColumn(SelectClause query) {
			ItemEnumerator<ColumnAssignment> enumerator = query.ahe.q();
			try {
				while (enumerator.MoveNext()) {
					ColumnAssignment column = enumerator.get_Current();
					if (column.U.Equals("*")) {
						if (query.ahe.R() > 1) {
							throw B.t(400, "\'*\' must be the only column in the query when used.");
						}
						return true;
					}
				}
			} finally {
				if (enumerator != null) {
					((System.IDisposable) enumerator).Dispose();
				}
			}
			return false;
		}
		
		/// <summary>
		/// Builds read-only, non-key string columns named after the attributes of items.Uf(0), with
		/// ordinals 0, 1, 2 and so on; other items are not inspected, and when items.R() is below 1
		/// the result is empty.
		/// </summary>
		public static ItemList<MelmeTro.RSBItem> ExpandStarColumns(ItemList<MelmeTro.RSBItem> items, Statement statement) {
			ItemList<MelmeTro.RSBItem> columns = new ItemList<MelmeTro.RSBItem>();
			if (items.R() >= 1) {
				string[] names = items.Uf(0).ListAttrs();
				int ordinal = 0;
				foreach (string name in names) {
					columns.Add(SchemaHelper.CreateColumnItem(statement.ahg, name, ordinal++, "string", false, true));
				}
			}
			return columns;
		}
		
		/// <summary>
		/// Order decides the result: a deleted-suffixed table name is Local; the table's own script
		/// text or resource makes it Client; a columns script text or resource makes it Server; a
		/// data script makes it Local through IsSystemTable; anything else is Client.
		/// </summary>
		public static Hl ResolveTableKind(string location, UdJ resources, string tableName) {
			if (tableName != null && tableName.Length > 0 && SchemaHelper.IsDeletedName(tableName)) {
				return Hl.Local;
			}
			string columnsScript = SchemaHelper.TableColumnsProcName + "." + SchemaHelper.RsdExtension;
			string columnsText = StringHelper.Ug(location, columnsScript);
			if (tableName != null && tableName.Length > 0) {
				string tableScript = tableName + "." + SchemaHelper.RsdExtension;
				string tableText = "";
				// A failed read of the table script is ignored and leaves the text empty, so only
				// the resource check can then mark the table Client.
				try {
					tableText = StringHelper.Ug(location, tableScript);
				} catch (System.Exception) {
				}
				// The table script counts when its text is non-empty and passes
				// ScriptTextReader.UZ(), or when resources.fg finds the script name.
				if ((tableText.Length > 0 && new ScriptTextReader(tableText).UZ()) || resources.fg(tableScript)) {
					return Hl.Client;
				}
			}
			bool hasColumnsScript;
			// When location is empty per StringHelper.Hc, only the resource is checked and the
			// columns text read earlier is not parsed.
			if (!StringHelper.Hc(location)) {
				hasColumnsScript = new ScriptTextReader(columnsText).UZ() || resources.fg(columnsScript);
			} else {
				hasColumnsScript = resources.fg(columnsScript);
			}
			Hl kind;
			if (hasColumnsScript) {
				kind = Hl.Server;
			} else if (SchemaHelper.IsSystemTable(location, resources)) {
				kind = Hl.Local;
			} else {
				kind = Hl.Client;
			}
			return kind;
		}
		
		/// <summary>
		/// True when location is non-empty and the "sys_data.rsd" text read from it passes
		/// ScriptTextReader.UZ(); otherwise the answer comes from resources.fg for that name alone.
		/// </summary>
		public static bool IsSystemTable(string location, UdJ resources) {
			string dataScript = SchemaHelper.DataProcName + "." + SchemaHelper.RsdExtension;
			string dataText = StringHelper.Ug(location, dataScript);
			bool result;
			if (!StringHelper.Hc(location) && new ScriptTextReader(dataText).UZ()) {
				result = true;
			} else {
				result = resources.fg(dataScript);
			}
			return result;
		}
		
		/// <summary>
		/// Prefers the SystemDataType column over DataType, and falls back to typeof(string) when
		/// neither column exists, when the cell is not a System.Type (e.g. the string
		/// "System.Int32"), or when reading throws.
		/// </summary>
		public static System.Type GetColumnType(System.Data.DataRow row) {
			System.Type type = null;
			try {
				if (row.Table.Columns.Contains(SchemaHelper.SystemDataTypeAttr)) {
					type = row[SchemaHelper.SystemDataTypeAttr] as System.Type;
				} else if (row.Table.Columns.Contains(SchemaHelper.DataTypeAttr)) {
					type = row[SchemaHelper.DataTypeAttr] as System.Type;
				}
			} catch (System.Exception) {
				type = typeof(string);
			}
			if ((object) type == null) {
				type = typeof(string);
			}
			return type;
		}
		
		internal static string GetTableName(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.TableNameAttr);
			return result;
		}
		
		internal static string GetId(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.IdAttr);
			return result;
		}
		
		/// <summary>
		/// COLUMN_NAME, as found on metadata rows, takes precedence; ColumnName, as written by
		/// BuildColumnItem, is read only when COLUMN_NAME is absent.
		/// </summary>
		internal static string GetColumnName(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.ColumnNameKey);
			if (result == null) {
				result = item.GetAttr(SchemaHelper.ColumnNameAttr);
			}
			return result;
		}
		
		internal static int GetOrdinal(MelmeTro.RSBItem item) {
			int result = StringHelper.Ug(item.GetAttr(SchemaHelper.OrdinalAttr));
			return result;
		}
		
		internal static bool GetIsNullable(MelmeTro.RSBItem item) {
			object value = AttributeParser.t(item.GetAttr(SchemaHelper.IsNullableAttr), typeof(bool), "");
			bool result = StringHelper.Hc(StringHelper.Uy(value), false);
			return result;
		}
		
		internal static int GetColumnSize(MelmeTro.RSBItem item) {
			int result = StringHelper.Ug(item.GetAttr(SchemaHelper.ColumnSizeAttr));
			return result;
		}
		
		internal static string GetDataTypeName(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.SystemDataTypeAttr);
			return result;
		}
		
		/// <summary>
		/// The cast needs AttributeParser.t to return a System.Type or null; any other object makes
		/// it throw InvalidCastException.
		/// </summary>
		internal static System.Type GetSystemType(MelmeTro.RSBItem item) {
			object value = AttributeParser.t(item.GetAttr(SchemaHelper.SystemDataTypeAttr), typeof(System.Type), "");
			System.Type result = (System.Type) value;
			return result;
		}
		
		internal static bool GetIsDbGenerated(MelmeTro.RSBItem item) {
			object value = AttributeParser.t(item.GetAttr(SchemaHelper.IsDbGeneratedAttr), typeof(bool), "");
			bool result = StringHelper.Hc(StringHelper.Uy(value), false);
			return result;
		}
		
		internal static bool GetIsKey(MelmeTro.RSBItem item) {
			string value = item.GetAttr(SchemaHelper.IsKeyAttr);
			bool result = StringHelper.Hc(value, false);
			return result;
		}
		
		/// <summary>
		/// Without an explicit IsOwnedByDb attribute, a column counts as owned only when it is both
		/// key and read-only.
		/// </summary>
		internal static bool GetIsOwnedByDb(MelmeTro.RSBItem item) {
			bool result;
			if (item.GetAttr(SchemaHelper.IsOwnedByDbAttr) == null) {
				result = SchemaHelper.GetIsKey(item) && SchemaHelper.GetIsReadOnly(item);
			} else {
				result = StringHelper.Hc(item.GetAttr(SchemaHelper.IsOwnedByDbAttr), false);
			}
			return result;
		}
		
		internal static string GetBaseServerName(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.BaseServerNameAttr);
			return result;
		}
		
		internal static string GetBaseSchemaName(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.BaseSchemaNameAttr);
			return result;
		}
		
		internal static string GetBaseCatalogName(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.BaseCatalogNameAttr);
			return result;
		}
		
		internal static string GetBaseTableName(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.BaseTableNameAttr);
			return result;
		}
		
		internal static string GetBaseColumnName(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.BaseColumnNameAttr);
			return result;
		}
		
		internal static string GetDescription(MelmeTro.RSBItem item) {
			string result = item.GetAttr(SchemaHelper.DescriptionAttr);
			return result;
		}
		
		internal static bool GetIsExpression(MelmeTro.RSBItem item) {
			object value = AttributeParser.t(item.GetAttr(SchemaHelper.IsExpressionAttr), typeof(bool), "");
			bool result = StringHelper.Hc(StringHelper.Uy(value), false);
			return result;
		}
		
		internal static bool GetIsReadOnly(MelmeTro.RSBItem item) {
			object value = AttributeParser.t(item.GetAttr(SchemaHelper.IsReadOnlyAttr), typeof(bool), "");
			bool result = StringHelper.Hc(StringHelper.Uy(value), false);
			return result;
		}
		
		internal static bool GetIsUnique(MelmeTro.RSBItem item) {
			object value = AttributeParser.t(item.GetAttr(SchemaHelper.IsUniqueAttr), typeof(bool), "");
			bool result = StringHelper.Hc(StringHelper.Uy(value), false);
			return result;
		}
		
		/// <summary>
		/// Reads the item's "info:name" attribute and returns true at the first rule that is not a
		/// DateTime rule, or that is a DateTime rule whose pattern ListHelper.HW pairs with the
		/// name; an empty list or only unpaired DateTime rules give false.
		/// </summary>
		public static bool MatchesColumnRule(ItemList<NameRule> rules, MelmeTro.RSBItem item) {
			string name = item.GetAttr("info:name");
			ItemEnumerator<NameRule> enumerator = rules.q();
			try {
				while (enumerator.MoveNext()) {
					NameRule rule = enumerator.get_Current();
					bool skip = !ListHelper.HW(rule.Pattern, name) && rule.RuleKind == HJ.DateTime && !(rule.RuleKind == HJ.Wildcard);
					if (!skip) {
						return true;
					}
				}
			} finally {
				if (enumerator != null) {
					((System.IDisposable) enumerator).Dispose();
				}
			}
			return false;
		}
		
		/// <summary>
		/// Six digits for type names exactly "decimal" or "double", matching the default scale of 6
		/// in BuildColumnItem; every other type gets 0.
		/// </summary>
		internal static int GetDecimalDigits(MelmeTro.RSBItem item) {
			int result;
			if (SchemaHelper.GetDataTypeName(item).Equals("decimal") || SchemaHelper.GetDataTypeName(item).Equals("double")) {
				result = 6;
			} else {
				result = 0;
			}
			return result;
		}
		
		/// <summary>
		/// Each source and each new item from Hi.X() is cast to ItemWrapper, so both must be of
		/// that type or the cast throws; copies keep the enumeration order of items.
		/// </summary>
		internal static ItemList<MelmeTro.RSBItem> CloneItems(System.Collections.Generic.ICollection<MelmeTro.RSBItem> items) {
			ItemList<MelmeTro.RSBItem> copies = new ItemList<MelmeTro.RSBItem>();
			foreach (MelmeTro.RSBItem source in items) {
				MelmeTro.RSBItem copy = Hi.X();
				AttributeTable attributes = ((ItemWrapper)source).UN().UZ();
				((ItemWrapper)copy).UN().Ua(attributes);
				copies.Add(copy);
			}
			return copies;
		}
		
		/// <summary>
		/// Makes one item per row and one attribute per field, keyed by StringHelper.Hp of the
		/// field name; null and DBNull are stored as empty text, so they can't be told apart from
		/// empty strings.
		/// </summary>
		public static ItemList<MelmeTro.RSBItem> ReadItems(System.Data.IDataReader reader) {
			ItemList<MelmeTro.RSBItem> items;
			try {
				items = new ItemList<MelmeTro.RSBItem>();
				while (reader.Read()) {
					CrmRecord record = new CrmRecord();
					ItemWrapper wrapper = new ItemWrapper(record);
					wrapper.V(true);
					MelmeTro.RSBItem item = wrapper;
					for (int index = 0; index < reader.FieldCount; index++) {
						string name = reader.GetName(index);
						object value = reader.GetValue(index);
						if (value == null || value == System.DBNull.Value) {
							value = "";
						}
						string key = StringHelper.Hp(name);
						item.SetAttr(key, StringHelper.Uy(value));
					}
					items.Add(item);
				}
			} finally {
				// The reader is closed whether reading succeeds or throws, and an error from Close
				// is ignored so it can't replace an earlier exception or the result.
				try {
					reader.Close();
				} catch (System.Exception) {
				}
			}
			return items;
		}
		
		/// <summary>
		/// Same row-to-item conversion as ReadItems but for a DataTable, reading columns by index;
		/// the table itself is only read.
		/// </summary>
		public static ItemList<MelmeTro.RSBItem> ReadTableItems(System.Data.DataTable table) {
			ItemList<MelmeTro.RSBItem> items = new ItemList<MelmeTro.RSBItem>();
			foreach (System.Data.DataRow row in table.Rows) {
				CrmRecord record = new CrmRecord();
				ItemWrapper wrapper = new ItemWrapper(record);
				wrapper.V(true);
				MelmeTro.RSBItem item = wrapper;
				for (int index = 0; index < table.Columns.Count; index++) {
					string name = table.Columns[index].ColumnName;
					object value = row[index];
					if (value == null || value == System.DBNull.Value) {
						value = "";
					}
					string key = StringHelper.Hp(name);
					item.SetAttr(key, StringHelper.Uy(value));
				}
				items.Add(item);
			}
			return items;
		}
		
		/// <summary>
		/// Returns quietly when the column is accepted and throws otherwise; a null or empty column
		/// is always accepted. The name is first reduced by ExtractColumnName, then checked against
		/// known columns and only then against patterns.
		/// </summary>
		public static void ValidateColumnName(string column, ItemList<MelmeTro.RSBItem> columns, ItemList<MelmeTro.RSBItem> patterns) {
			if (column == null || column.Length <= 0) {
				return;
			}
			column = SchemaHelper.ExtractColumnName(column);
			ItemEnumerator<MelmeTro.RSBItem> enumerator = columns.q();
			try {
				while (enumerator.MoveNext()) {
					MelmeTro.RSBItem item = enumerator.get_Current();
					if (ListHelper.HW(column, SchemaHelper.GetColumnName(item))) {
						return;
					}
				}
			} finally {
				if (enumerator != null) {
					((System.IDisposable) enumerator).Dispose();
				}
			}
			// Patterns are read with GetColumnName as well; entries without a name are skipped.
			enumerator = patterns.q();
			try {
				while (enumerator.MoveNext()) {
					MelmeTro.RSBItem item = enumerator.get_Current();
					string pattern = SchemaHelper.GetColumnName(item);
					if (pattern == null) {
						continue;
					}
					// A lone "*" accepts any column.
					if ("*".Equals(pattern)) {
						return;
					}
					// A trailing "*" makes a case-insensitive prefix test, e.g. pattern "Custom*"
					// accepts "customfield1" because it starts with "custom".
					if (pattern.EndsWith("*")) {
						string prefix = pattern.ToLower().Substring(0, pattern.Length - 1);
						if (column.ToLower().StartsWith(prefix)) {
							return;
						}
					}
					if (ListHelper.HW(column, pattern)) {
						return;
					}
				}
			} finally {
				if (enumerator != null) {
					((System.IDisposable) enumerator).Dispose();
				}
			}
			// Reached only when no known column and no pattern accepted the name; the message
			// shows the reduced name.
			throw new System.Exception("Unrecognized column [" + column + "], please check your query.");
		}
		
		/// <summary>
		/// The last "#" takes precedence over any ".": with a "#", 0 and its index go to
		/// TextHelper.J; otherwise the index after the last ".", e.g. 8 for "Account.Name", goes to
		/// TextHelper.Us; a name with neither is returned as is.
		/// </summary>
		private static string ExtractColumnName(string name) {
			int index = name.LastIndexOf("#");
			string result;
			if (index > -1) {
				result = TextHelper.J(name, 0, index);
			} else {
				index = name.LastIndexOf(".");
				if (index > -1) {
					result = TextHelper.Us(name, index + 1);
				} else {
					result = name;
				}
			}
			return result;
		}
	}
	
}
