/*
 * Abstract DbConnection base that serves ADO.NET schema collections and a few connection checks on
 * top of a CacheConnection core. GetSchema2 matches a collection name case-insensitively and hands
 * it to the core's own schema collection when there is one, or else to local builders. Those
 * builders either assemble fixed tables in memory (collection list, data types, connection
 * properties) or build SQL over sys_ catalog sources and pass it to the subclass's
 * ExecuteMetaQuery. Index and index-column tables are projected from the GetTables and GetColumns
 * results, and the DataTypes table is built once per instance. BuildRestrictions separately turns
 * the core's last result into a key/value table.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using System.Globalization;

namespace SqlFunctions
{
	/// <summary>
	/// Subclasses supply ExecuteMetaQuery and GetDataSourceInformationTable; all schema routing and
	/// table shaping here is shared.
	/// </summary>
	public abstract class MetaConnection : DbConnection
	{
		
		/// <summary>
		/// Created with each instance; every open-state check, schema delegation and last-result
		/// lookup in this class goes through it.
		/// </summary>
		internal CacheConnection Core = new CacheConnection();
		/// <summary>
		/// Cache for the DataTypes collection, filled on the first request in GetSchema2; later
		/// calls return this same DataTable, so changes a caller makes to it persist.
		/// </summary>
		private DataTable providerTypeTable = null;
		/// <summary>
		/// Case- and culture-insensitive, so "tables" and "TABLES" both select the Tables branch in
		/// GetSchema2; being protected and assignable, a subclass can change this matching.
		/// </summary>
		protected StringComparer NameComparer = StringComparer.InvariantCultureIgnoreCase;

		/// <summary>
		/// Protected keys for data-source properties, available to subclasses.
		/// </summary>
		protected static readonly string SupportsAnsi92Sql = "SupportsAnsi92Sql";
		protected static readonly string SupportsQuotedIdentifierParts = "SupportsQuotedIdentifierParts";
		protected static readonly string IdentifierOpenQuote = "IdentifierOpenQuote";
		protected static readonly string IdentifierCloseQuote = "IdentifierCloseQuote";
		protected static readonly string ParameterPrefix = "ParameterPrefix";
		protected static readonly string ParameterPrefixInName = "ParameterPrefixInName";
		protected static readonly string SupportsVerifySql = "SupportsVerifySQL";
		protected static readonly string ColumnAliasSupported = "ColumnAliasSupported";
		protected static readonly string TableAliasSupported = "TableAliasSupported";
		protected static readonly string TableSupported = "TableSupported";
		protected static readonly string UserSupported = "UserSupported";
		protected static readonly string SchemaSupported = "SchemaSupported";
		protected static readonly string CatalogSupported = "CatalogSupported";
		/// <summary>
		/// From here on the values come from DbMetaDataColumnNames rather than from literals.
		/// </summary>
		protected static readonly string ErrorFactory = DbMetaDataColumnNames.SupportedJoinOperators;
		protected static readonly string ParameterNamePattern = DbMetaDataColumnNames.ParameterNamePattern;
		protected static readonly string ParameterMarkerFormat = DbMetaDataColumnNames.ParameterMarkerFormat;
		protected static readonly string ParameterNameMaxLength = DbMetaDataColumnNames.ParameterNameMaxLength;
		protected static readonly string DataSourceProductName = DbMetaDataColumnNames.DataSourceProductName;
		protected static readonly string DataSourceProductVersion = DbMetaDataColumnNames.DataSourceProductVersion;
		/// <summary>
		/// Rows for the MetaDataCollections table: each MetaDataCollections element becomes one row
		/// with a collection name, a restriction count and an identifier-part count. Tables, for
		/// example, declares four restrictions, which matches GetTables reading the name at index 2
		/// and the type at index 3.
		/// </summary>
		private static readonly string metaDataCollectionsXml =
			"<?xml version='1.0' encoding='utf-8'?>" +
			"<DocumentElement>" +
			"<MetaDataCollections>" +
			"<CollectionName>MetaDataCollections</CollectionName>" +
			"<NumberOfRestrictions>0</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>0</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>DataSourceInformation</CollectionName>" +
			"<NumberOfRestrictions>0</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>0</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>DataTypes</CollectionName>" +
			"<NumberOfRestrictions>0</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>0</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>ReservedWords</CollectionName>" +
			"<NumberOfRestrictions>0</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>0</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>DataTypes</CollectionName>" +
			"<NumberOfRestrictions>0</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>0</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>DataTypes</CollectionName>" +
			"<NumberOfRestrictions>0</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>0</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>Tables</CollectionName>" +
			"<NumberOfRestrictions>4</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>3</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>Columns</CollectionName>" +
			"<NumberOfRestrictions>4</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>4</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>Views</CollectionName>" +
			"<NumberOfRestrictions>3</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>3</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>ViewColumns</CollectionName>" +
			"<NumberOfRestrictions>4</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>4</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>Indexes</CollectionName>" +
			"<NumberOfRestrictions>4</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>3</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"<MetaDataCollections>" +
			"<CollectionName>IndexColumns</CollectionName>" +
			"<NumberOfRestrictions>5</NumberOfRestrictions>" +
			"<NumberOfIdentifierParts>4</NumberOfIdentifierParts>" +
			"</MetaDataCollections>" +
			"</DocumentElement>";

		public MetaConnection()
		{
		}

		/// <summary>
		/// Builds a key/value table from the attributes of the last ColumnInfo2 in the core's last
		/// results, and returns an empty table when there are none. Each attribute name becomes a
		/// key for its value. When an attribute has several values, each key gets a 1-based suffix,
		/// so "Name" with two values gives "Name#1" and "Name#2".
		/// </summary>
		public Hashtable BuildRestrictions()
		{
			Hashtable hashtable = new Hashtable();
			// The cast requires GetLastResults to return a List<ColumnInfo2> or null; any other
			// type throws InvalidCastException.
			var list = (List<ColumnInfo2>)Core.GetLastResults(null);

			if (list == null || list.Count == 0) return hashtable;

			// Only the last entry is read; earlier entries in the list play no part.
			ColumnInfo2 dialogState = list[list.Count - 1];
			// The cast requires the last entry to be an RsbItemAdapter. Its value list is used
			// only to check the part before a colon in attribute names.
			var dict = ((RsbItemAdapter)dialogState).GetItem().GetValueList();
			// Lets an alias key be skipped when it matches a real attribute name, so the alias
			// cannot take that name's place.
			var checkedList = new List<string>(dialogState.GetAttributeNames());

			string[] checkedItems = dialogState.GetAttributeNames();
			foreach (string item in checkedItems)
			{
				// Splits at the first colon: the text before it must be in dict, and the text
				// after it becomes an extra alias key. For "Color:Shade" with "Color" in dict the
				// alias is "Shade"; without "Color" in dict, no alias is added.
				int index = item.IndexOf(":");

				string key = null;
				string value = null;
				if (index > -1)
				{
					value = item.Substring(0, index);
					key = item.Substring(index + 1);
					if (dict.Contains(value) == false)
					{
						key = null;
					}
				}

				// One pass per value of the attribute, so an attribute with zero values adds no
				// keys.
				for (int i = 0; i < dialogState.GetValueCount(item); i++)
				{
					// A single value keeps the bare name as its key; any other count takes the
					// suffixed branch on every pass.
					if (dialogState.GetValueCount(item) == 1)
					{
						if (key != null && checkedList.Contains(key) == false)
						{
							// The alias is added before the full name. Hashtable.Add throws
							// ArgumentException if either key is already present, for example when
							// two attributes yield the same alias.
							hashtable.Add(key, dialogState.GetValueAt(item, i));
						}
						hashtable.Add(item, dialogState.GetValueAt(item, i));
					}
					else
					{
						if (key != null && checkedList.Contains(key) == false)
						{
							// For three values the keys are item#1, item#2 and item#3, and the
							// alias gets the same suffixes.
							hashtable.Add(key + "#" + (i + 1), dialogState.GetValueAt(item, i));
						}
						hashtable.Add(item + "#" + (i + 1), dialogState.GetValueAt(item, i));
					}
				}
			}
			return hashtable;
		}

		/// <summary>
		/// Throws error 200 while Core.IsOpen() is true and returns quietly otherwise; the message
		/// ties it to changing the connection string.
		/// </summary>
		protected void EnsureClosed()
		{
			if (Core.IsOpen())
			{
				throw ErrorFactory2.CreateException(200, CacheErrors.Format("The connection string cannot be modified after the connection has been opened.", new object[0]));
			}
		}

		/// <summary>
		/// The core must already be open; otherwise the error built by CacheErrors.Create is thrown
		/// before Core.TestConnection runs.
		/// </summary>
		public void TestConnection2()
		{
			if (!Core.IsOpen())
			{
				throw CacheErrors.Create("ConnectionException", "A connection must be opened before it can be tested.", new object[0]);
			}

			Core.TestConnection();
		}

		internal bool IsOpen()
		{
			bool b = Core.IsOffline();
			return b;
		}

		/// <summary>
		/// The non-short-circuit &amp; makes Core.IsQueryPassthrough() run even when the first
		/// operand is false.
		/// </summary>
		internal bool IsUsable()
		{
			bool b = IsOpen() & Core.IsQueryPassthrough();
			return b;
		}

		
		/// <summary>
		/// When Core.SchemaCollection is set, the whole request goes to it, with restrictions
		/// passed unchanged, null included. Otherwise a local builder is chosen by name, and an
		/// unknown name yields an empty DataTable rather than an error.
		/// </summary>
		protected DataTable GetSchema2(string collectionName, string[] restrictions)
		{
			DataTable dataTable;
			if (Core.SchemaCollection != null)
			{
				dataTable = Core.SchemaCollection.GetSchema(collectionName, restrictions);
			}
			else
			{
				// A null array becomes a single empty string, so builders that read
				// restrictions[0] see "" and apply no filter. For example, GetTables with [""] has
				// Length 1, reads no name or type, and returns tables and views merged. A non-null
				// empty array is kept as is, so callers must pass null or at least one element for
				// builders that index restrictions[0].
				if (restrictions == null)
				{
					string[] usedRestrictions = new string[1];
					usedRestrictions[0] = "";
					restrictions = usedRestrictions;
				}
				if (NameComparer.Compare(collectionName, DbMetaDataCollectionNames.MetaDataCollections) == 0)
				{
					dataTable = MetaDataCollectionsTable();
				}
				else if (NameComparer.Compare(collectionName, DbMetaDataCollectionNames.DataSourceInformation) == 0)
				{
					dataTable = GetDataSourceInformationTable();
				}
				else if (NameComparer.Compare(collectionName, DbMetaDataCollectionNames.ReservedWords) == 0)
				{
					dataTable = GetReservedWords();
				}
				else if (NameComparer.Compare(collectionName, DbMetaDataCollectionNames.DataTypes) == 0)
				{
					// The virtual GetDataTypes runs only for the first DataTypes request; every
					// later request gets the cached table.
					if (providerTypeTable == null)
					{
						providerTypeTable = GetDataTypes();
					}
					dataTable = providerTypeTable;
				}
				else if (NameComparer.Compare(collectionName, "Tables") == 0)
				{
					dataTable = GetTables(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "Columns") == 0)
				{
					dataTable = GetColumns(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "Views") == 0)
				{
					dataTable = GetViews(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "ViewColumns") == 0)
				{
					dataTable = GetViewColumns(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "Procedures") == 0)
				{
					dataTable = GetProcedures(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "ProcedureParameters") == 0)
				{
					dataTable = GetProcedureParameters(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "Indexes") == 0 || NameComparer.Compare(collectionName, "Index") == 0)
				{
					dataTable = GetIndexes(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "IndexColumns") == 0)
				{
					dataTable = GetIndexColumns(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "ForeignKeys") == 0)
				{
					dataTable = GetForeignKeys(restrictions);
				}
				else if (NameComparer.Compare(collectionName, "ConnectionProperties") == 0)
				{
					dataTable = GetConnectionProperties();
				}
				else
				{
					dataTable = new DataTable();
				}
			}
			return dataTable;
		}

		/// <summary>
		/// The columns are declared before ReadXml so that the count text loads as int. Rows load
		/// because the table name matches the XML row element. AcceptChanges marks the rows
		/// unchanged. Setting the DefaultView sort does not reorder Rows, so only consumers that
		/// read the view see the rows by CollectionName.
		/// </summary>
		private static DataTable MetaDataCollectionsTable()
		{
			DataTable dataTable = new DataTable("MetaDataCollections");
			dataTable.Locale = CultureInfo.InvariantCulture;
			dataTable.Columns.Add("CollectionName", typeof(string));
			dataTable.Columns.Add("NumberOfRestrictions", typeof(int));
			dataTable.Columns.Add("NumberOfIdentifierParts", typeof(int));
			dataTable.BeginLoadData();
			StringReader reader = new StringReader(metaDataCollectionsXml);
			try
			{
				dataTable.ReadXml(reader);
			}
			finally
			{
				reader.Close();
			}
			dataTable.AcceptChanges();
			dataTable.EndLoadData();
			dataTable.DefaultView.Sort = "CollectionName ASC";
			DataTable result = dataTable;
			return result;
		}

		/// <summary>
		/// Builds a six-column string table from an embedded XML resource, in the same load pattern
		/// as MetaDataCollectionsTable.
		/// </summary>
		internal static DataTable GetConnectionProperties()
		{
			DataTable dataTable = new DataTable("ConnectionProperties");
			dataTable.Locale = CultureInfo.InvariantCulture;
			dataTable.Columns.Add("Name", typeof(string));
			dataTable.Columns.Add("ShortDescription", typeof(string));
			dataTable.Columns.Add("Type", typeof(string));
			dataTable.Columns.Add("Values", typeof(string));
			dataTable.Columns.Add("Default", typeof(string));
			dataTable.Columns.Add("Category", typeof(string));
			dataTable.BeginLoadData();
			// GetManifestResourceStream returns null when no resource has this name, and the
			// StreamReader constructor then throws ArgumentNullException.
			Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("sysprops.xml");
			try
			{
				StreamReader streamReader = new StreamReader(manifestResourceStream);
				try
				{
					StringReader r = new StringReader(streamReader.ReadToEnd());
					try
					{
						dataTable.ReadXml(r);
					}
					finally
					{
						r.Close();
					}
				}
				finally
				{
					if (streamReader != null)
					{
						streamReader.Dispose();
					}
				}
			}
			finally
			{
				if (manifestResourceStream != null)
				{
					manifestResourceStream.Dispose();
				}
			}
			dataTable.AcceptChanges();
			dataTable.EndLoadData();
			// Unlike MetaDataCollectionsTable, this copies the sorted view with ToTable, so the
			// returned rows are physically ordered by Category and then by Name within each
			// category.
			dataTable.DefaultView.Sort = "Category ASC, Name ASC";
			DataTable result = dataTable.DefaultView.ToTable();
			return result;
		}

		/// <summary>
		/// The default is a one-column table with no rows; because it is virtual, a subclass may
		/// supply rows.
		/// </summary>
		protected virtual DataTable GetReservedWords()
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("ReservedWord", typeof(string));
			DataTable result = dataTable;
			return result;
		}

		/// <summary>
		/// Adds one row for each of the sixteen CLR types below, in array order, through
		/// AddDataType.
		/// </summary>
		protected virtual DataTable GetDataTypes()
		{
			DataTable dataTable = CreateDataTypesSchema();
			Type[] array = new Type[]
			{
				typeof(byte),
				typeof(sbyte),
				typeof(short),
				typeof(ushort),
				typeof(int),
				typeof(uint),
				typeof(long),
				typeof(ulong),
				typeof(float),
				typeof(double),
				typeof(decimal),
				typeof(DateTime),
				typeof(Guid),
				typeof(string),
				typeof(object),
				typeof(bool)
			};
			Type[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				Type dataType = array2[i];
				AddDataType(dataTable, dataType);
			}
			DataTable result = dataTable;
			return result;
		}

		/// <summary>
		/// Declares the standard DataTypes columns. AddDataType fills only some of them, so columns
		/// such as ColumnSize and CreateFormat stay DBNull in every row.
		/// </summary>
		protected DataTable CreateDataTypesSchema()
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add(DbMetaDataColumnNames.TypeName, typeof(string));
			dataTable.Columns.Add(DbMetaDataColumnNames.ProviderDbType, typeof(int));
			dataTable.Columns.Add(DbMetaDataColumnNames.ColumnSize, typeof(int));
			dataTable.Columns.Add(DbMetaDataColumnNames.CreateFormat, typeof(string));
			dataTable.Columns.Add(DbMetaDataColumnNames.CreateParameters, typeof(string));
			dataTable.Columns.Add(DbMetaDataColumnNames.DataType, typeof(string));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsAutoIncrementable, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsBestMatch, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsCaseSensitive, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsConcurrencyType, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsFixedLength, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsFixedPrecisionScale, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsLiteralSupported, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsLong, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsNullable, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsSearchable, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsSearchableWithLike, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.IsUnsigned, typeof(bool));
			dataTable.Columns.Add(DbMetaDataColumnNames.LiteralPrefix, typeof(string));
			dataTable.Columns.Add(DbMetaDataColumnNames.LiteralSuffix, typeof(string));
			dataTable.Columns.Add(DbMetaDataColumnNames.MaximumScale, typeof(int));
			dataTable.Columns.Add(DbMetaDataColumnNames.MinimumScale, typeof(int));
			DataTable result = dataTable;
			return result;
		}
		/// <summary>
		/// TypeName takes the short name ("Int32") and DataType the full name ("System.Int32"). For
		/// string the row has IsLiteralSupported true, IsFixedLength false and quote literals. For
		/// uint it is primitive, fixed-length and unsigned. For object it is neither searchable nor
		/// literal-supported. Decimal, DateTime and Guid are not primitive, so they get
		/// IsLiteralSupported false.
		/// </summary>
		protected void AddDataType(DataTable dataTypeTable, Type dataType)
		{
			DataRow dataRow = dataTypeTable.NewRow();
			dataRow[DbMetaDataColumnNames.TypeName] = dataType.Name;
			dataRow[DbMetaDataColumnNames.ProviderDbType] = (int)DataTypeHelper.ToDbType(dataType);
			dataRow[DbMetaDataColumnNames.DataType] = dataType.ToString();
			dataRow[DbMetaDataColumnNames.IsBestMatch] = true;
			dataRow[DbMetaDataColumnNames.IsLiteralSupported] = (dataType.IsPrimitive || dataType == typeof(string));
			dataRow[DbMetaDataColumnNames.IsNullable] = true;
			dataRow[DbMetaDataColumnNames.IsFixedLength] = (dataType != typeof(string));
			dataRow[DbMetaDataColumnNames.IsSearchable] = (dataType != typeof(object));
			dataRow[DbMetaDataColumnNames.IsUnsigned] = (dataType == typeof(byte) || dataType == typeof(ushort) || dataType == typeof(uint) || dataType == typeof(ulong));
			if (dataType == typeof(string))
			{
				dataRow[DbMetaDataColumnNames.LiteralPrefix] = "'";
				dataRow[DbMetaDataColumnNames.LiteralSuffix] = "'";
			}
			dataTypeTable.Rows.Add(dataRow);
		}
		/// <summary>
		/// Produces one "PrimaryKeys" row, marked unique and primary, for each table or view that
		/// GetTables returns for the same restrictions; no index catalog is queried. The lookup
		/// "Table_Name" finds the TABLE_NAME alias because DataTable column lookup falls back to a
		/// case-insensitive match.
		/// </summary>
		protected DataTable GetIndexes(string[] restrictions)
		{
			DataTable dataTable = GetTables(restrictions);
			DataTable dataTable2 = new DataTable("Index");
			dataTable2.Columns.Add("TableName", typeof(string));
			dataTable2.Columns.Add("IndexName", typeof(string));
			dataTable2.Columns.Add("IsUnique", typeof(bool));
			dataTable2.Columns.Add("IsPrimary", typeof(bool));
			dataTable2.Columns.Add(SchemaTable.SchemaTableNameColumn, typeof(string));
			foreach (DataRow dr in dataTable.Rows)
			{
				DataRow dataRow = dataTable2.NewRow();
				dataRow[0] = dr["Table_Name"];
				dataRow[1] = "PrimaryKeys";
				dataRow[2] = true;
				dataRow[3] = true;
				dataRow[4] = dataRow[0];
				dataTable2.Rows.Add(dataRow);
			}
			DataTable result = dataTable2;
			return result;
		}
		/// <summary>
		/// Keeps only the GetColumns rows whose IsKey converts to true and files them under the
		/// index name "PrimaryKeys", matching GetIndexes. IsKey must be convertible by
		/// Convert.ToBoolean. The table and column names are also copied into the SchemaTable name
		/// columns.
		/// </summary>
		protected DataTable GetIndexColumns(string[] restrictions)
		{
			DataTable dataTable = GetColumns(restrictions);
			DataTable dataTable2 = new DataTable("IndexColumns");
			dataTable2.Columns.Add("TableName", typeof(string));
			dataTable2.Columns.Add("IndexName", typeof(string));
			dataTable2.Columns.Add("ColumnName", typeof(string));
			dataTable2.Columns.Add("Ordinal", typeof(int));
			dataTable2.Columns.Add(SchemaTable.SchemaTableNameColumn, typeof(string));
			dataTable2.Columns.Add(SchemaTable.SchemaColumnNameColumn, typeof(string));
			foreach (DataRow dr in dataTable.Rows)
			{
				if (Convert.ToBoolean(dr["IsKey"]))
				{
					DataRow dataRow = dataTable2.NewRow();
					dataRow[0] = dr["TableName"];
					dataRow[1] = "PrimaryKeys";
					dataRow[2] = dr["ColumnName"];
					dataRow[3] = dr["ColumnOrdinal"];
					dataRow[4] = dataRow[0];
					dataRow[5] = dataRow[2];
					dataTable2.Rows.Add(dataRow);
				}
			}
			DataTable result = dataTable2;
			return result;
		}
		/// <summary>
		/// Reads key columns from sys_keycolumns and keeps the rows for which
		/// CoreHelpers.ParseBoolOrDefault, with default false, returns true on the IsForeignKey
		/// text. TYPE is always "FOREIGN KEY", and both deferral columns are "NO".
		/// </summary>
		protected DataTable GetForeignKeys(string[] restrictions)
		{
			string text = "SELECT TableName, ColumnName, IsForeignKey, ReferencedTableName, ReferencedColumnName FROM sys_keycolumns";
			string tableName = string.Empty;
			// With exactly four restrictions the table name is at index 2; with any other count it
			// is at index 0.
			if (restrictions.Length == 4)
			{
				tableName = restrictions[2];
			}
			else
			{
				tableName = restrictions[0];
			}
			if (!string.IsNullOrEmpty(tableName))
			{
				text += " WHERE TableName=@p1";
			}
			DataTable dataTable = ExecuteMetaQuery(text, "@p1", tableName, new DataTable());
			DataTable dataTable2 = new DataTable("ForgeinKeys");
			dataTable2.Columns.Add("TABLE_NAME", typeof(string));
			dataTable2.Columns.Add("COLUMN_NAME", typeof(string));
			dataTable2.Columns.Add("FOREIGN_KEY_TABLE_NAME", typeof(string));
			dataTable2.Columns.Add("FOREIGN_KEY_COLUMN_NAME", typeof(string));
			dataTable2.Columns.Add("TYPE", typeof(string));
			dataTable2.Columns.Add("IS_DEFERRABLE", typeof(string));
			dataTable2.Columns.Add("INITIALLY_DEFERRED", typeof(string));
			foreach (DataRow dataRow in dataTable.Rows)
			{
				if (CoreHelpers.ParseBoolOrDefault(dataRow["IsForeignKey"].ToString(), false))
				{
					DataRow dataRow2 = dataTable2.NewRow();
					dataRow2[0] = dataRow["TableName"];
					dataRow2[1] = dataRow["ColumnName"];
					dataRow2[2] = dataRow["ReferencedTableName"];
					dataRow2[3] = dataRow["ReferencedColumnName"];
					dataRow2[4] = "FOREIGN KEY";
					dataRow2[5] = "NO";
					dataRow2[6] = "NO";
					dataTable2.Rows.Add(dataRow2);
				}
			}
			DataTable result = dataTable2;
			return result;
		}

		protected DataTable GetTables(string[] restrictions)
		{
			// {0} is filled with the literal TABLE_TYPE value and {1} with the source;
			// string.Format runs after the WHERE clause is appended.
			string text = "SELECT CatalogName as TABLE_CATALOG, SchemaName as TABLE_SCHEMA, TableName as TABLE_NAME, '{0}' as TABLE_TYPE FROM {1}";
			string tableName = "";
			int num = 0;
			if (restrictions.Length > 2)
			{
				tableName = restrictions[2];
			}
			if (restrictions.Length > 3)
			{
				if (restrictions[3] == null)
				{
					num = 0;
				}
				else if (string.Compare("TABLE", restrictions[3], true) == 0 || string.Compare("BASE TABLE", restrictions[3], true) == 0)
				{
					num = 1;
				}
				else if (string.Compare("VIEW", restrictions[3], true) == 0)
				{
					num = 2;
				}
				else
				{
					// An unrecognised type such as "SYSTEM TABLE" runs a query with WHERE 0=1,
					// which matches no rows, and returns at once.
					string cmdText = string.Format(text, "BASE TABLE", "sys_tables") + " WHERE 0=1 ";
					return ExecuteMetaQuery(cmdText, "@p1", tableName, new DataTable());
				}
			}
			if (!string.IsNullOrEmpty(tableName))
			{
				text += " WHERE TableName=@p1";
			}
			string cmdText2 = string.Format(text, "BASE TABLE", "sys_tables");
			string cmdText3 = string.Format(text, "VIEW", "sys_views");
			DataTable result;
			switch (num)
			{
			case 1:
				result = ExecuteMetaQuery(cmdText2, "@p1", tableName, new DataTable());
				break;
			case 2:
				result = ExecuteMetaQuery(cmdText3, "@p1", tableName, new DataTable());
				break;
			default:
				{
					DataTable dataTable = ExecuteMetaQuery(cmdText2, "@p1", tableName, new DataTable());
					DataTable dataTable2 = ExecuteMetaQuery(cmdText3, "@p1", tableName, new DataTable());
					// Appends the view rows to the table rows; both queries use the same aliases,
					// so their columns line up.
					dataTable.Merge(dataTable2);
					result = dataTable;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// The aliases give the column names that GetIndexColumns reads (TableName, ColumnName,
		/// ColumnOrdinal, IsKey), and IsKey is selected a second time as IsUnique. The results fill
		/// a SchemaTable. The filter comes from index 2 when there are exactly four restrictions
		/// and from index 0 otherwise, so {"Orders"} and {null, null, "Orders", null} both filter
		/// on Orders.
		/// </summary>
		protected DataTable GetColumns(string[] restrictions)
		{
			string text = "SELECT \r\n                       ColumnName, Ordinal as ColumnOrdinal, TableName, ColumnSize,\r\n                       IsDBGenerated as IsAutoIncrement,\r\n                       IsKey as IsUnique, IsKey, SystemDataType as DataType,\r\n                       SystemDataType as NonVersionedProviderType,\r\n                       IsNullable as AllowDBNull, SystemDataType as ProviderType,\r\n                       ProviderType as CompactDataType,\r\n                       IsExpression, IsReadOnly,\r\n                       Description, NumericScale, \r\n\t\t\t\t\t   NumericPrecision,\r\n                       ORDINAL_POSITION,\r\n                       TableName as TABLE_NAME,\r\n                       ColumnName as COLUMN_NAME\r\n                     FROM sys_tablecolumns";
			string tableName = string.Empty;
			if (restrictions.Length == 4)
			{
				tableName = restrictions[2];
			}
			else
			{
				tableName = restrictions[0];
			}
			if (!string.IsNullOrEmpty(tableName))
			{
				text += " WHERE TableName=@p1";
			}
			DataTable result = ExecuteMetaQuery(text, "@p1", tableName, new SchemaTable());
			return result;
		}
		/// <summary>
		/// Reads only restrictions[0] as the view name, whereas GetTables reads index 2. Every row
		/// reports CHECK_OPTION "NONE" and IS_UPDATEABLE "NO".
		/// </summary>
		protected DataTable GetViews(string[] restrictions)
		{
			string text = "SELECT CatalogName as TABLE_CATALOG, SchemaName as TABLE_SCHEMA, TableName as TABLE_NAME, 'NONE' as CHECK_OPTION, 'NO' as IS_UPDATEABLE FROM sys_views";
			string tableName = restrictions[0];
			if (!string.IsNullOrEmpty(tableName))
			{
				text += " WHERE TableName=@p1";
			}
			DataTable result = ExecuteMetaQuery(text, "@p1", tableName, new DataTable());
			return result;
		}
		/// <summary>
		/// Same shape as GetColumns but read from sys_viewcolumns, with TableName also exposed as
		/// VIEW_NAME and the rows filling a ViewTable. The filter comes from restrictions[0] only.
		/// </summary>
		protected DataTable GetViewColumns(string[] restrictions)
		{
			string text = "SELECT \r\n                       ColumnName, Ordinal as ColumnOrdinal, TableName, ColumnSize,\r\n                       IsDBGenerated as IsAutoIncrement,\r\n                       IsKey as IsUnique, IsKey, SystemDataType as DataType,\r\n                       SystemDataType as NonVersionedProviderType,\r\n                       IsNullable as AllowDBNull, SystemDataType as ProviderType,\r\n                       ProviderType as CompactDataType,\r\n                       IsExpression, IsReadOnly,\r\n                       Description,NumericScale, \r\n                       NumericPrecision,\r\n                       TableName as TABLE_NAME,\r\n                       TableName as VIEW_NAME,\r\n                       ColumnName as COLUMN_NAME\r\n                     FROM sys_viewcolumns";
			string tableName = restrictions[0];
			if (!string.IsNullOrEmpty(tableName))
			{
				text += " WHERE TableName=@p1";
			}
			DataTable result = ExecuteMetaQuery(text, "@p1", tableName, new ViewTable());
			return result;
		}
		/// <summary>
		/// Filters by procedure name from restrictions[0] when that value is non-empty.
		/// </summary>
		protected DataTable GetProcedures(string[] restrictions)
		{
			string text = "SELECT CatalogName as PROCEDURE_CATALOG, SchemaName as PROCEDURE_SCHEMA, ProcedureName as PROCEDURE_NAME FROM sys_procedures";
			string name = restrictions[0];
			if (!string.IsNullOrEmpty(name))
			{
				text += " WHERE ProcedureName=@p1";
			}
			DataTable result = ExecuteMetaQuery(text, "@p1", name, new DataTable());
			return result;
		}
		/// <summary>
		/// Filters by procedure name from restrictions[0], and the rows fill a
		/// ProcedureParameterTable.
		/// </summary>
		protected DataTable GetProcedureParameters(string[] restrictions)
		{
			string text = "SELECT\r\n                       ProcedureName, ParameterName, Ordinal,\r\n                       Direction as Mode, SystemDataType as DataType,\r\n                       SystemDataType as ProviderType, Description\r\n                     FROM sys_procedureparameters";
			string name = restrictions[0];
			if (!string.IsNullOrEmpty(name))
			{
				text += " WHERE ProcedureName=@p1";
			}
			DataTable result = ExecuteMetaQuery(text, "@p1", name, new ProcedureParameterTable());
			return result;
		}
		
		/// <summary>
		/// Close runs only when disposing is true; base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
			base.Dispose(disposing);
		}

		internal abstract DataTable ExecuteMetaQuery(string commandText, string paramPrefixedName, string paramValue, DataTable resultTable);
		/// <summary>
		/// Serves the DataSourceInformation collection; GetSchema2 calls it on each request with no
		/// caching.
		/// </summary>
		internal abstract DataTable GetDataSourceInformationTable();
	}
}
