/*
 * Builds the column list for one table in answer to a column-listing request and reports each
 * column's metadata back through the request. O reads connection settings and resolves the table,
 * then takes one of three paths. Custom list tables get a fixed column set. Custom record tables
 * get standard columns plus their own custom fields. Other tables get attribute and element
 * columns from the schema record, followed by custom-field columns. Columns gather in two
 * name-sorted lists, keys and the rest, through InsertSorted, which also renames duplicates.
 * Lookup results arrive through GR into records, and per-table overrides or a shared common
 * mapping rewrite the search metadata of schema columns.
 */
using System;
using System.Linq;
using System.Data.CData.NetSuite;
using System.Data.CData.NetSuite.Services;

namespace dno160F
{
	internal class NpN : NcU, NcU.t, NcU.Ae
	{
		/// <summary>
		/// Set by AddSchemaColumns when an internal name under the current list, such as
		/// itemList,item,customFieldList, passes its comma test. O reads it afterwards to decide
		/// whether line-level custom fields are added.
		/// </summary>
		private bool lineCustomFieldListFound = false;
		private string tableName = "";
		private string columnNameFilter = "";
		private string stringColumnSize = "";
		private string aggregateColumnSize = "";
		private string nestedListMode = "Ignore";
		/// <summary>
		/// Index of the table's type in Nvw.l or Nvw.o, or -1 when no match was made. Besides
		/// steering the customization type, a value above 0 makes AddCustomFields read its
		/// applies-to flag through Nvw.E or Nvw.S instead of the record name.
		/// </summary>
		private int searchTypeIndex = -1;
		/// <summary>
		/// Replaced in O only when the connection's version string passes its format check.
		/// AddCustomFields and AddCustomRecordFields compare it with 2013.0 to choose between
		/// script IDs and internal IDs for column names.
		/// </summary>
		private double apiVersion = Nvw.B;
		private NDL<NhS> records = new NDL<NhS>();
		/// <summary>
		/// Lowercased reference property names, by default internalid and name. They decide which
		/// children of RecordRef columns stay visible and which companion id, name and type columns
		/// are built for select fields and custom records.
		/// </summary>
		private NDL<string> referenceProperties = new NDL<string>();
		/// <summary>
		/// Both column lists are kept in case-insensitive name order by InsertSorted, except ListId
		/// and valueId, which are appended to keyColumns directly. ReportColumns sends keyColumns
		/// before columns.
		/// </summary>
		private NDL<Npe> columns = new NDL<Npe>();
		private NDL<Npe> keyColumns = new NDL<Npe>();
		/// <summary>
		/// Per-table overrides keyed by internal name and rebuilt by LoadColumnOverrides. When a
		/// schema column's internal name is a key here, ApplyCommonMapping is not used for that
		/// column.
		/// </summary>
		private Lt<string, Npe> columnOverrides = new Lt<string, Npe>();
		/// <summary>
		/// Per-column sizes from the Nvw.p connection property, keyed by lowercased column name.
		/// </summary>
		private Lt<string, string> columnSizes = new Lt<string, string>();
		public string i()
		{
			string result = "";
			return result;
		}
		/// <summary>
		/// Runs one listing. The request is stored and passed to E before anything else, and the
		/// shared common mapping table is filled. Connection settings are read before the table
		/// lookup because AddSchemaColumns and the custom-field methods use them.
		/// </summary>
		public void O(NNv request)
		{
			this.request = request;
			this.E(request);
			NpN.EnsureCommonMappings();
			string logFile = this.bdb.GetConnectionProperty("Logfile");
			// Verbosity defaults to 1, and diagnostic lines go through HV only at level 4 or
			// higher.
			int verbosity = 1;
			if (!hy.ua(this.bdb.GetConnectionProperty("Verbosity")))
			{
				verbosity = this.bdb.E("Verbosity", 1);
			}
			if (verbosity >= 4)
			{
				this.HV(request, "Listing table columns for " + request.xn("tableName"), logFile);
			}
			if (!hy.ua(this.bdb.GetConnectionProperty(Nvw.p)))
			{
				// An entry is kept only when hy.y yields exactly two pieces for it; anything else
				// is dropped without error.
				string[] sizeEntries = hy.xf(this.bdb.GetConnectionProperty(Nvw.p), true);
				for (int i = 0; i < sizeEntries.Length; i++)
				{
					string entry = sizeEntries[i];
					string[] pair = hy.y(entry, true, "=");
					if (pair.Length == 2)
					{
						this.columnSizes.E(pair[0].ToLower(), pair[1]);
					}
				}
			}
			// The version is used only when it is longer than five characters with '_' at index 4,
			// for example a six-character string shaped like 2013_1. The piece NgU.k(version, 0,
			// 4) is then passed to hy.uL.
			string version = NcU.I(this.bdb);
			if (version.Length > 5 && version.IndexOf('_') == 4)
			{
				this.apiVersion = hy.uL(NgU.k(version, 0, 4));
			}
			this.stringColumnSize = this.bdb.GetConnectionProperty(Nvw.q);
			this.aggregateColumnSize = this.bdb.GetConnectionProperty(Nvw.t);
			if (!hy.ua(this.bdb.GetConnectionProperty(Nvw.k)))
			{
				this.nestedListMode = this.bdb.GetConnectionProperty(Nvw.k);
			}
			// A configured list replaces the default pair rather than adding to it. A list without
			// internalid therefore also removes the internalId companion columns built later.
			string[] properties = null;
			if (!hy.ua(this.bdb.GetConnectionProperty(Nvw.w)))
			{
				properties = hy.xH(this.bdb.GetConnectionProperty(Nvw.w), ',');
			}
			else
			{
				properties = new string[]
				{
					"InternalId",
					"Name"
				};
			}
			for (int i = 0; i < properties.Length; i++)
			{
				this.referenceProperties.Add(properties[i].ToLower());
			}
			// The requested name is checked and then replaced with the name from the resolved
			// table info, so every later comparison uses the resolved name.
			this.tableName = request.xn("tableName");
			this.columnNameFilter = request.xn("ColumnName");
			if (hy.ua(this.tableName))
			{
				throw Nvo.v("ListColumns", "A TableName must be specified to retrieve column information.", new object[0]);
			}
			CData.Sql.TableInfo tableInfo = gh.d((CData.Sql.IDataConnection)request.me("connection"), null, null, this.tableName, true, true);
			this.tableName = tableInfo.GetTableName();
			// listName is read from the table info; when one is present, baseName is taken with
			// NgU.k up to the first underscore of the table name. In list tables, baseName becomes
			// the target of References such as baseName.InternalId.
			string listName = tableInfo.GetExtraInfo("other:listname");
			string baseName = this.tableName;
			if (!hy.ua(listName))
			{
				baseName = NgU.k(this.tableName, 0, this.tableName.IndexOf('_'));
			}
			bool isCustomTable = hy.r(tableInfo.GetExtraInfo("other:iscustomtable"), false);
			// Custom tables never go through AddSchemaColumns. GetList tables get four fixed
			// columns. Other custom tables run one lookup and build their standard and
			// custom-field columns from the single returned record.
			if (isCustomTable)
			{
				string searchName = tableInfo.GetExtraInfo("other:searchname");
				if (searchName.Equals("GetList"))
				{
					this.AddCustomListColumns();
				}
				else
				{
					if (verbosity >= 4)
					{
						this.HV(request, "Found that we are working with a custom table. Getting field information for the custom table.", logFile);
					}
					this.bda.cF("scriptid", tableInfo.GetExtraInfo("other:scriptid"));
					this.bda.cF("internalid", tableInfo.GetExtraInfo("other:internalid"));
					this.bda.cF("type", "customRecordType");
					this.bda.cF("basereftype", "CustomizationRef");
					this.bda.cF("listnames", "customFieldList_customField_filterList,customFieldList_customField_roleAccessList,customFieldList_customField_deptAccessList,customFieldList_customField_subAccessList,customFieldList_customField_translationsList");
					// records is cleared right before Q so that the count check below sees only
					// what this lookup collected.
					this.records.Clear();
					Q(new NvI(), request, this.bda, this);
					// More than one matching record is an error.
					if (this.records.k() > 1)
					{
						throw Nvo.v("ListColumns", "Only one table was requested, yet information for multiple tables was returned when searching for {0}", new object[]
						{
							request.xn("tablename")
						});
					}
					// Both methods read records.g(0), so they must run after the lookup and the
					// count check.
					this.AddCustomRecordStandardColumns();
					if (verbosity >= 4)
					{
						this.HV(request, "Adding custom column information for the custom table.", logFile);
					}
					this.AddCustomRecordFields();
				}
			}
			else
			{
				if (!hy.ua(tableInfo.GetExtraInfo("other:searchname")))
				{
					if (tableInfo.GetExtraInfo("other:searchname").Equals("TransactionSearchAdvanced") && !hy.ua(tableInfo.GetExtraInfo("other:searchtype")))
					{
						// The name, cut by NgU.k at its first underscore when that underscore is
						// past index 0, is compared case-insensitively with each entry of Nvw.l.
						// The first match sets searchTypeIndex and ends the loop.
						string typeName = this.tableName;
						if (typeName.IndexOf('_') > 0)
						{
							typeName = NgU.k(typeName, 0, typeName.IndexOf('_'));
						}
						for (int i = 0; i < Nvw.l.Length; i++)
						{
							string searchType = Nvw.l[i];
							if (searchType.ToLower().Equals(typeName.ToLower()))
							{
								this.searchTypeIndex = i;
								break;
							}
						}
					}
					else
					{
						// Same match as above, against Nvw.o, for ItemSearchAdvanced tables.
						if (tableInfo.GetExtraInfo("other:searchname").Equals("ItemSearchAdvanced") && !hy.ua(tableInfo.GetExtraInfo("other:searchtype")))
						{
							string typeName = this.tableName;
							if (typeName.IndexOf('_') > 0)
							{
								typeName = NgU.k(typeName, 0, typeName.IndexOf('_'));
							}
							for (int i = 0; i < Nvw.o.Length; i++)
							{
								string searchType = Nvw.o[i];
								if (searchType.ToLower().Equals(typeName.ToLower()))
								{
									this.searchTypeIndex = i;
									break;
								}
							}
						}
					}
				}
				// The search name's suffix is removed by testing SearchAdvanced, then Search, then
				// SearchBasic. For TransactionSearchAdvanced, IndexOf gives 11 and the prefix is
				// NgU.k(searchPrefix, 0, 11).
				string searchPrefix = tableInfo.GetExtraInfo("other:searchname");
				if (searchPrefix.EndsWith("SearchAdvanced"))
				{
					searchPrefix = NgU.k(searchPrefix, 0, searchPrefix.IndexOf("SearchAdvanced"));
				}
				else
				{
					if (searchPrefix.EndsWith("Search"))
					{
						searchPrefix = NgU.k(searchPrefix, 0, searchPrefix.IndexOf("Search"));
					}
					else
					{
						if (searchPrefix.EndsWith("SearchBasic"))
						{
							searchPrefix = NgU.k(searchPrefix, 0, searchPrefix.IndexOf("SearchBasic"));
						}
					}
				}
				if (verbosity >= 4)
				{
					this.HV(request, "SearchPrefix for the " + this.tableName + " was found to be " + searchPrefix, logFile);
				}
				// The prefix is handed to bda only when a search type was matched above.
				if (this.searchTypeIndex > -1)
				{
					this.bda.cF("searchname", searchPrefix);
				}
				string schemaFile = tableInfo.GetExtraInfo("other:schemafile");
				// Cleared again because every lookup in O collects into the same records list.
				this.records.Clear();
				((NNw)(object)request).Hi(new Npt(), this.bda, this);
				if (this.records.k() > 1)
				{
					throw Nvo.v("ListColumns", "Only one table was requested, yet information for multiple tables was returned when searching for {0}", new object[]
					{
						request.xn("tablename")
					});
				}
				// Reads the first record; the check above rules out more than one.
				NhS record = this.records.g(0);
				string customizationType = "";
				// Overrides must be loaded before AddSchemaColumns, which looks each kept column
				// up in columnOverrides.
				this.LoadColumnOverrides(this.tableName);
				if (verbosity >= 4)
				{
					this.HV(request, "Reporting attribute columns for the table.", logFile);
				}
				// Attributes are processed before elements in separate calls. The RecordRef,
				// aggregate and prefix tracking lists are local to each call, so an element is
				// never hidden because of an attribute parent.
				this.AddSchemaColumns(record, "attribute", baseName, listName);
				// For list tables, a ListId key column is appended unsorted to keyColumns, with no
				// criteria type and marked not nullable.
				if (!hy.ua(tableInfo.GetExtraInfo("other:listname")))
				{
					Npe listIdColumn = this.CreateColumn("ListId", "");
					listIdColumn.a = "";
					listIdColumn.i = true;
					listIdColumn.v = false;
					this.keyColumns.Add(listIdColumn);
				}
				if (verbosity >= 4)
				{
					this.HV(request, "Reporting element columns for the table.", logFile);
				}
				this.AddSchemaColumns(record, "element", baseName, listName);
				// Custom fields are added only while the Nvw.a setting (default true) holds. With
				// Normalizeschema on, a list table skips the body-level custom fields but can
				// still receive the line-level ones below.
				bool normalizeSchema = this.bdb.r("Normalizeschema", false);
				if (this.bdb.r(Nvw.a, true))
				{
					if (!(normalizeSchema && !hy.ua(listName)))
					{
						// The first rule that fits sets the customization type: three named
						// tables, then TimeBill, then a transaction search or a schema file
						// starting with transactions, then an item search, then the schema file's
						// ending. A table whose schema file ends in relationships.xsd gets
						// entityCustomField. When nothing fits, the type stays empty and no custom
						// fields are looked up.
						if (this.tableName.Equals("PromotionCode") || this.tableName.Equals("Charge") || this.tableName.Equals("Note"))
						{
							customizationType = "otherCustomField";
						}
						else
						{
							if (this.tableName.Equals("TimeBill"))
							{
								customizationType = "transactionColumnCustomField";
							}
							else
							{
								if ((this.searchTypeIndex > -1 && tableInfo.GetExtraInfo("other:searchname").Equals("TransactionSearchAdvanced")) || schemaFile.StartsWith("transactions"))
								{
									customizationType = "transactionBodyCustomField";
								}
								else
								{
									if (this.searchTypeIndex > -1 && tableInfo.GetExtraInfo("other:searchname").Equals("ItemSearchAdvanced"))
									{
										customizationType = "itemCustomField";
									}
									else
									{
										if (schemaFile.EndsWith("accounting.xsd"))
										{
											customizationType = "otherCustomField";
										}
										else
										{
											if (schemaFile.EndsWith("employees.xsd") || schemaFile.EndsWith("relationships.xsd") || schemaFile.EndsWith("website.xsd"))
											{
												customizationType = "entityCustomField";
											}
											else
											{
												if (schemaFile.EndsWith("scheduling.xsd") || schemaFile.EndsWith("marketing.xsd") || schemaFile.EndsWith("support.xsd"))
												{
													customizationType = "crmCustomField";
												}
											}
										}
									}
								}
							}
						}
						if (!customizationType.Equals(""))
						{
							if (verbosity >= 4)
							{
								this.HV(request, "Reporting custom field columns for the table with customization type " + customizationType, logFile);
							}
							// The type and includeinactives are set on bda before the NvX lookup,
							// and records is cleared so that AddCustomFields walks only what this
							// lookup collected.
							this.bda.cF("customizationtype", customizationType);
							this.bda.cF("includeinactives", "false");
							this.records.Clear();
							Q(new NvX(), request, this.bda, this);
							this.AddCustomFields(baseName, customizationType);
						}
					}
					// Must come after AddSchemaColumns, which sets lineCustomFieldListFound. It
					// applies only to the itemList, expenseList and lineList tables, whose custom
					// columns get the list-name prefix and report listName +
					// _customFieldListAggregate as their custom field list name.
					if (this.lineCustomFieldListFound && ("itemList".Equals(listName) || "expenseList".Equals(listName) || "lineList".Equals(listName)))
					{
						customizationType = "transactionColumnCustomField";
						this.bda.cF("customizationtype", customizationType);
						this.bda.cF("includeinactives", "false");
						this.records.Clear();
						Q(new NvX(), request, this.bda, this);
						this.AddCustomFields(baseName, customizationType, listName, listName + "_customFieldListAggregate");
					}
				}
			}
			// With ignorehiddencolumns set, columns whose X flag is true are left out entirely;
			// otherwise they are reported with ishidden true.
			bool ignoreHidden = this.bdb.r("ignorehiddencolumns", false);
			if (verbosity >= 4)
			{
				this.HV(request, "Reporting primary columns for the table.", logFile);
			}
			this.ReportColumns(this.keyColumns, ignoreHidden);
			if (verbosity >= 4)
			{
				this.HV(request, "Reporting other columns for the table.", logFile);
			}
			this.ReportColumns(this.columns, ignoreHidden);
			if (verbosity >= 4)
			{
				this.HV(request, "Finished processing metadata for the table " + this.tableName, logFile);
			}
		}
		/// <summary>
		/// The emptiness test is made once without the lock and repeated after taking the lock on
		/// syncRoot. A thread that waited therefore does not fill the table a second time, and
		/// callers after the first fill skip the lock.
		/// </summary>
		private static void EnsureCommonMappings()
		{
			if (NpN.commonMappingTable.b() == 0)
			{
				object lockObject = null;
				bool lockTaken = false;
				try
				{
					System.Threading.Monitor.Enter(lockObject = NpN.syncRoot, ref lockTaken);
					if (NpN.commonMappingTable.b() == 0)
					{
						for (int i = 0; i < NpN.commonMappings.Length; i++)
						{
							// Each row is keyed by its element 0, and ApplyCommonMapping later
							// reads elements 1 to 4 of the same row.
							NpN.commonMappingTable.E(NpN.commonMappings[i][0], NpN.commonMappings[i]);
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						System.Threading.Monitor.Exit(lockObject);
					}
				}
			}
		}
		/// <summary>
		/// Appends one record to records, the list that the count checks in O and the AddCustom
		/// methods read.
		/// </summary>
		public void GR(NhS record)
		{
			this.records.Add(record);
		}
		/// <summary>
		/// Turns the kind-prefixed values of record, read by index (kind, kind+type, kind+values,
		/// kind+onlist and others), into columns. Three local lists carry state from one index to
		/// the next: RecordRef parents, aggregate parents and list prefixes. A parent must
		/// therefore appear before its children for them to be hidden or dropped.
		/// </summary>
		private void AddSchemaColumns(NhS record, string kind, string baseName, string listName)
		{
			NDL<string> listPrefixes = new NDL<string>();
			NDL<string> recordRefNames = new NDL<string>();
			NDL<string> aggregateNames = new NDL<string>();
			for (int index = 0; index < record.mS(kind); index++)
			{
				bool isKey = false;
				string columnName = record.cB(kind, index);
				string internalName = columnName;
				bool isHidden = false;
				// For a dotted name, the parent is taken up to the last dot and the property after
				// it. The child is hidden when the parent was a RecordRef and the property is not
				// in referenceProperties, or when nestedListMode is Ignore and the parent became
				// an aggregate. The name is then flattened with underscores.
				if (internalName.IndexOf('.') > 0)
				{
					string propertyName = NgU.E(columnName, columnName.LastIndexOf('.') + 1);
					string parentName = NgU.k(columnName, 0, columnName.LastIndexOf('.'));
					if (recordRefNames.Contains(parentName) && !this.referenceProperties.Contains(propertyName.ToLower()))
					{
						isHidden = true;
					}
					else
					{
						if (NgU.M(this.nestedListMode, "Ignore") && aggregateNames.Contains(parentName))
						{
							isHidden = true;
						}
					}
					columnName = columnName.Replace(".", "_");
				}
				// Comma paths get the same RecordRef test, computed on the name after dots were
				// flattened, and are flattened to underscores too.
				if (internalName.IndexOf(',') > 0)
				{
					string propertyName = NgU.E(columnName, columnName.LastIndexOf(',') + 1);
					string parentName = NgU.k(columnName, 0, columnName.LastIndexOf(','));
					if (recordRefNames.Contains(parentName) && !this.referenceProperties.Contains(propertyName.ToLower()))
					{
						isHidden = true;
					}
					columnName = columnName.Replace(",", "_");
				}
				// Sets lineCustomFieldListFound for a name that starts with listName plus a comma
				// and ends with customFieldList. It requires a second comma and none after it; the
				// offsets passed to NgU.E are firstComma + 1 and firstComma + secondComma + 2.
				if (!hy.ua(listName) && internalName.StartsWith(listName + ",") && internalName.EndsWith("customFieldList"))
				{
					int firstComma = internalName.IndexOf(',');
					int secondComma = NgU.E(internalName, firstComma + 1).IndexOf(',');
					if (secondComma > -1 && NgU.E(internalName, firstComma + secondComma + 2).IndexOf(',') == -1)
					{
						this.lineCustomFieldListFound = true;
					}
				}
				string columnType = record.cB(kind + "type", index);
				string internalType = columnType;
				string values = record.cB(kind + "values", index);
				string references = "";
				// A column whose name matches internalid under NgU.M becomes a key. In a list
				// table it also References the parent table's InternalId.
				if (NgU.M(columnName, "internalid"))
				{
					isKey = true;
					if (!hy.ua(listName))
					{
						references = baseName + ".InternalId";
					}
				}
				// RecordRef parents are recorded under their unflattened internal name, the form
				// the dotted-child test above builds its parent from.
				if (columnType.Equals("platformCore:RecordRef"))
				{
					recordRefNames.Add(internalName);
				}
				bool containsList = hy.r(record.cB(kind + "containslist", index), false);
				// A column is kept only when three tests pass. It must match the ColumnName
				// filter, or no filter is set. If it is on a list, it must contain a list or start
				// with the current list name. Its name must not equal the list name itself.
				if ((hy.ua(this.columnNameFilter) || NgU.M(columnName, this.columnNameFilter)) && (!hy.r(record.cB(kind + "onlist", index), false) || containsList || (!hy.ua(listName) && columnName.StartsWith(listName))) && (hy.ua(listName) || !listName.Equals(columnName)))
				{
					bool underList = false;
					// A list column that is longer than a recorded prefix and starts with it
					// counts as under that list. Such a column is dropped unless it is already
					// hidden; one that also contains a list is hidden and kept.
					if (hy.r(record.cB(kind + "onlist", index), false))
					{
						for (int i = 0; i < listPrefixes.k(); i++)
						{
							string prefix = listPrefixes.g(i);
							if (columnName.Length > prefix.Length && columnName.StartsWith(prefix))
							{
								underList = true;
								if (containsList)
								{
									isHidden = true;
								}
								break;
							}
						}
					}
					if (!underList || isHidden)
					{
						// A non-xsd type, when hy.ua holds for its values, is handled in one of
						// two ways. A list container becomes an aggregate column with this.E()
						// appended to its name, and it is hidden when nestedListMode is Ignore.
						// Any other such column is skipped unless it is already hidden.
						if (hy.ua(values) && columnType.IndexOf("xsd:") != 0)
						{
							if (containsList)
							{
								// Only top-level containers, or those inside the current list,
								// become prefixes for the under-list test above.
								if (hy.ua(listName) || columnName.StartsWith(listName + "_"))
								{
									listPrefixes.Add(columnName);
								}
								columnName += this.E();
								internalType = "aggregate";
								if (NgU.M(this.nestedListMode, "Ignore"))
								{
									isHidden = true;
								}
								aggregateNames.Add(internalName);
							}
							else
							{
								if (!isHidden)
								{
									continue;
								}
							}
						}
						// In a list table, a column stays normalized only if it is inside the
						// list, a key, or lastModifiedDate.
						bool isNormalized = true;
						if (!hy.ua(listName) && !columnName.StartsWith(listName + "_") && !isKey && !columnName.Equals("lastModifiedDate"))
						{
							isNormalized = false;
						}
						bool isListColumn = false;
						// Rebuilds a list column's name from listName_ and the remainder after it,
						// where the remainder is cut by NgU.E just past its first underscore when
						// that underscore is past index 0. The column is flagged as a list column.
						if (!hy.ua(listName) && columnName.StartsWith(listName + "_"))
						{
							string suffix = NgU.E(columnName, listName.Length + 1);
							if (suffix.IndexOf('_') > 0)
							{
								suffix = NgU.E(suffix, suffix.IndexOf('_') + 1);
							}
							columnName = NgU.k(columnName, 0, listName.Length + 1) + suffix;
							isListColumn = true;
						}
						// Types are lowercased first, so xsd:dateTime matches. Both xsd:date and
						// xsd:datetime become datetime, and any type not listed, such as
						// platformCore:RecordRef, becomes string.
						columnType = columnType.ToLower();
						if (!columnType.Equals("xsd:date") && !columnType.Equals("xsd:datetime"))
						{
							if (!columnType.Equals("xsd:long"))
							{
								if (!columnType.Equals("xsd:double"))
								{
									if (!columnType.Equals("xsd:boolean"))
									{
										if (!columnType.Equals("xsd:int"))
										{
											columnType = "string";
										}
										else
										{
											columnType = "int";
										}
									}
									else
									{
										columnType = "boolean";
									}
								}
								else
								{
									columnType = "double";
								}
							}
							else
							{
								columnType = "long";
							}
						}
						else
						{
							columnType = "datetime";
						}
						Npe column = new Npe();
						column.t = references;
						column.D = isNormalized;
						column.X = isHidden;
						column.H = internalName;
						column.V = internalType;
						// A criteria type longer than six characters also sets L. For
						// SearchStringField, Substring(6) gives StringField and L becomes
						// searchcolumnStringField. For a nested path, a non-empty criteria column
						// name gets the path tail from the first comma, or from the first dot when
						// there is no comma.
						column.a = record.cB(kind + "criteriatype", index);
						column.l = isListColumn;
						if (column.a.Length > 6)
						{
							column.L = "searchcolumn" + record.cB(kind + "criteriatype", index).Substring(6);
							if (internalName.IndexOf(',') > -1 || internalName.IndexOf('.') > -1)
							{
								column.J = record.cB(kind + "criteriacolumnname", index);
								if (!hy.ua(column.J))
								{
									column.J += ((internalName.IndexOf(',') > -1) ? NgU.E(internalName, internalName.IndexOf(',')) : NgU.E(internalName, internalName.IndexOf('.')));
								}
							}
							else
							{
								column.J = record.cB(kind + "criteriacolumnname", index);
							}
						}
						column.E = columnType;
						column.B = columnName;
						column.r = record.cB(kind + "searchcolumn", index);
						column.i = isKey;
						// String sizes are chosen in this order: the per-column setting, the
						// aggregate setting for aggregates, the general string setting, then 5000
						// for aggregates. After that, 2000 applies when IsLongTextField accepts
						// the internal name, and 250 otherwise. With no settings, a column with
						// internal name memo gets 2000.
						if (columnType.Equals("string"))
						{
							if (this.columnSizes.ContainsKey(column.B.ToLower()))
							{
								// Both the presence check and the read use the lowercased name;
								// the stored keys are lowercase.
								column.s = this.columnSizes.E(column.B.ToLower());
							}
							else
							{
								if (!hy.ua(this.aggregateColumnSize) && internalType.Equals("aggregate"))
								{
									column.s = this.aggregateColumnSize;
								}
								else
								{
									if (columnType.Equals("string") && !hy.ua(this.stringColumnSize))
									{
										column.s = this.stringColumnSize;
									}
									else
									{
										if (internalType.Equals("aggregate"))
										{
											column.s = "5000";
										}
										else
										{
											if (this.IsLongTextField(column.H))
											{
												column.s = "2000";
											}
											else
											{
												column.s = "250";
											}
										}
									}
								}
							}
						}
						column.K = values;
						// maxoccurs is read through record.mF without the index, unlike the
						// per-column values above.
						column.g = (hy.ua(record.mF("maxoccurs")) ? "" : record.mF("maxoccurs"));
						// Nullable only when minoccurs, read through hy.k with default 0, is 0 and
						// the column is not a key.
						column.v = (hy.k(record.cB(kind + "minoccurs", index), 0) == 0 && !column.i);
						column.bds = false;
						// An override sets J, r, a and L even when its strings are empty, which
						// clears those fields; without one, the shared common mapping is tried.
						if (this.columnOverrides.ContainsKey(column.H))
						{
							Npe columnOverride = this.columnOverrides.E(column.H);
							column.J = columnOverride.J;
							column.r = columnOverride.r;
							column.a = columnOverride.a;
							column.L = columnOverride.L;
						}
						else
						{
							this.ApplyCommonMapping(column);
						}
						if (column.i)
						{
							this.InsertSorted(this.keyColumns, column);
						}
						else
						{
							this.InsertSorted(this.columns, column);
						}
					}
				}
			}
		}
		/// <summary>
		/// Columns for custom list tables: a long valueId key plus value, isInactive and
		/// Abbreviation, with internal paths under customValueList,customValue. valueId goes
		/// straight into keyColumns; the others are placed in sorted order.
		/// </summary>
		private void AddCustomListColumns()
		{
			Npe valueIdColumn = this.CreateColumn("valueId", "valueId");
			valueIdColumn.E = "long";
			valueIdColumn.V = "long";
			valueIdColumn.H = "customValueList,customValue,valueId";
			valueIdColumn.i = true;
			this.keyColumns.Add(valueIdColumn);
			Npe valueColumn = this.CreateColumn("value", "value");
			valueColumn.E = "string";
			valueColumn.V = "string";
			valueColumn.H = "customValueList,customValue,value";
			this.InsertSorted(this.columns, valueColumn);
			Npe inactiveColumn = this.CreateColumn("isInactive", "isinactive");
			inactiveColumn.E = "boolean";
			inactiveColumn.V = "boolean";
			inactiveColumn.H = "customValueList,customValue,isInactive";
			this.InsertSorted(this.columns, inactiveColumn);
			Npe abbreviationColumn = this.CreateColumn("Abbreviation", "abbreviation");
			abbreviationColumn.E = "string";
			abbreviationColumn.V = "string";
			abbreviationColumn.H = "customValueList,customValue,abbreviation";
			this.InsertSorted(this.columns, abbreviationColumn);
		}
		/// <summary>
		/// Exact, case-sensitive match on the internal name. A true result sets the default string
		/// size in AddSchemaColumns to 2000 instead of 250.
		/// </summary>
		private bool IsLongTextField(string name)
		{
			bool result = false;
			if (name.Equals("memo") || name.Equals("note") || name.Equals("comments") || name.Equals("message") || name.Equals("newSolutionFromMsg") || name.Equals("escalationMessage") || name.Equals("incomingMessage") || name.Equals("outgoingMessage") || name.Equals("searchSolution"))
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Body-level form with no list: names get no prefix, and the custom field list name is
		/// reported empty.
		/// </summary>
		private void AddCustomFields(string recordName, string customizationType)
		{
			this.AddCustomFields(recordName, customizationType, "", "");
		}
		/// <summary>
		/// Walks the collected custom field records and keeps those that apply to recordName.
		/// CustomTransaction, ResourceAllocation and item fields always apply. Otherwise, with a
		/// flag prefix, the test reads flagPrefix plus the record name, or plus Nvw.E or Nvw.S at
		/// searchTypeIndex when that is above 0. Without a prefix, the test is a rectype_name
		/// match. The per-record appliesToFlag is a last try. TimeBill with
		/// transactionColumnCustomField reads colTime.
		/// </summary>
		private void AddCustomFields(string recordName, string customizationType, string listName, string customFieldListName)
		{
			string appliesToFlag = "";
			bool appliesToAll = false;
			if (recordName.Equals("CustomTransaction"))
			{
				appliesToAll = true;
			}
			else
			{
				if (NgU.M(recordName, "SupportCase"))
				{
					appliesToFlag = "AppliesToCase";
				}
				else
				{
					if (NgU.M(recordName, "ManufacturingOperationTask"))
					{
						appliesToFlag = "AppliesToMfgProjectTask";
					}
					else
					{
						if (NgU.M(recordName, "CalendarEvent"))
						{
							appliesToFlag = "AppliesToEvent";
						}
						else
						{
							if (NgU.M(recordName, "Job"))
							{
								appliesToFlag = "AppliesToProject";
							}
							else
							{
								if (NgU.M(recordName, "TimeBill"))
								{
									recordName = "Time";
								}
								else
								{
									if (NgU.M(recordName, "ResourceAllocation") || customizationType.Equals("itemCustomField"))
									{
										appliesToAll = true;
									}
								}
							}
						}
					}
				}
			}
			string flagPrefix = "";
			if (customizationType.Equals("transactionBodyCustomField"))
			{
				flagPrefix = "body";
			}
			else
			{
				if (customizationType.Equals("transactionColumnCustomField"))
				{
					flagPrefix = "col";
				}
				else
				{
					if (customizationType.Equals("otherCustomField"))
					{
						flagPrefix = "";
					}
					else
					{
						if (customizationType.Equals("entityCustomField") || customizationType.Equals("crmCustomField") || customizationType.Equals("itemCustomField"))
						{
							flagPrefix = "appliesTo";
						}
					}
				}
			}
			bool sanitizeNames = false;
			sanitizeNames = this.bdb.r(Nvw.kd, sanitizeNames);
			bool useIdNames = this.bdb.r(Nvw.kk, false);
			for (int i = 0; i < this.records.k(); i++)
			{
				NhS field = this.records.g(i);
				bool applies = appliesToAll;
				if (!applies)
				{
					if (!hy.ua(flagPrefix))
					{
						if (this.searchTypeIndex > 0)
						{
							if (customizationType.Equals("transactionBodyCustomField"))
							{
								applies = hy.r(field.mF(flagPrefix + Nvw.E[this.searchTypeIndex]), false);
							}
							else
							{
								applies = hy.r(field.mF(flagPrefix + Nvw.S[this.searchTypeIndex]), false);
							}
						}
						else
						{
							applies = hy.r(field.mF(flagPrefix + recordName), false);
						}
					}
					else
					{
						if (!hy.ua(field.mF("rectype_name")) && NgU.M(recordName, field.mF("rectype_name")))
						{
							applies = true;
						}
					}
					if (!applies && !hy.ua(appliesToFlag))
					{
						applies = hy.r(field.mF(appliesToFlag), false);
					}
				}
				if (applies)
				{
					// m and H take searchrow_internalid and N takes scriptid. With Nvw.kk set, the
					// name comes from scriptid when apiVersion is above 2013.0, else from the
					// internal id; otherwise it comes from the label. Each choice goes through
					// hy.OO.
					Npe column = new Npe();
					column.m = field.mF("searchrow_internalid");
					column.N = field.mF("scriptid");
					column.H = field.mF("searchrow_internalid");
					column.c = customFieldListName;
					if (useIdNames)
					{
						if (this.apiVersion > 2013.0)
						{
							column.B = hy.OO(column.N);
						}
						else
						{
							column.B = hy.OO(column.m);
						}
					}
					else
					{
						column.B = hy.OO(field.mF("label"));
					}
					// The list prefix is added before hy.Ob runs, so sanitizing covers the whole
					// prefixed name.
					if (!hy.ua(listName))
					{
						column.B = listName + "_" + column.B;
						column.l = true;
					}
					if (sanitizeNames)
					{
						column.B = hy.Ob(column.B);
					}
					column.V = field.mF("fieldtype");
					this.AddCustomFieldColumn(column);
				}
			}
		}
		/// <summary>
		/// Builds columns for a custom record from the parallel customfieldlist_customfield lists
		/// of the single returned record. The count comes from the internalid list, and the other
		/// lists are read at the same positions. Unlike AddCustomFields, the label is used without
		/// hy.OO.
		/// </summary>
		private void AddCustomRecordFields()
		{
			bool sanitizeNames = false;
			sanitizeNames = this.bdb.r(Nvw.kd, false);
			bool useIdNames = this.bdb.r(Nvw.kk, false);
			NhS record = this.records.g(0);
			int fieldCount = record.mS("customfieldlist_customfield_internalid");
			int index = 0;
			while (index < fieldCount)
			{
				Npe column = new Npe();
				column.N = record.cB("customfieldlist_customfield_scriptid", index);
				column.H = (column.m = record.cB("customfieldlist_customfield_internalid", index));
				if (useIdNames)
				{
					if (this.apiVersion > 2013.0)
					{
						column.B = hy.OO(column.N);
					}
					else
					{
						column.B = hy.OO(column.m);
					}
				}
				else
				{
					column.B = record.cB("customfieldlist_customfield_label", index);
				}
				if (sanitizeNames)
				{
					column.B = hy.Ob(column.B);
				}
				column.V = record.cB("customfieldlist_customfield_fieldtype", index);
				this.AddCustomFieldColumn(column);
				index++;
			}
		}
		/// <summary>
		/// Completes a custom field column: not a key, custom, nullable and writable, with both
		/// search column and criteria column set to its internal name. It then sets the system type
		/// and search classes from the field type. _help and _inlineHTML fields produce no column.
		/// </summary>
		private void AddCustomFieldColumn(Npe column)
		{
			bool addColumn = true;
			column.i = false;
			column.bdt = true;
			column.v = true;
			column.bds = false;
			column.r = column.H;
			column.J = column.H;
			if (!column.V.Equals("_help") && !column.V.Equals("_inlineHTML"))
			{
				// _timeOfDay maps to datetime like _datetime; only _date maps to date.
				if (column.V.Equals("_datetime") || column.V.Equals("_date") || column.V.Equals("_timeOfDay"))
				{
					if (column.V.Equals("_datetime"))
					{
						column.E = "datetime";
					}
					else
					{
						if (column.V.Equals("_date"))
						{
							column.E = "date";
						}
						else
						{
							if (column.V.Equals("_timeOfDay"))
							{
								column.E = "datetime";
							}
						}
					}
					column.a = "SearchDateCustomField";
					column.L = "SearchColumnDateCustomField";
				}
				else
				{
					if (!column.V.Equals("_currency") && !column.V.Equals("_decimalNumber") && !column.V.Equals("_percent"))
					{
						if (column.V.Equals("_checkBox"))
						{
							column.E = "boolean";
							column.a = "SearchBooleanCustomField";
							column.L = "SearchColumnBooleanCustomField";
						}
						else
						{
							if (column.V.Equals("_integerNumber"))
							{
								column.E = "long";
								column.a = "SearchLongCustomField";
								column.L = "SearchColumnLongCustomField";
							}
							else
							{
								if (!column.V.Equals("_multipleSelect") && !column.V.Equals("_document") && !column.V.Equals("_image") && !column.V.Equals("_listRecord"))
								{
									column.E = "string";
									column.a = "SearchStringCustomField";
									column.L = "SearchColumnStringCustomField";
									if (!hy.ua(this.stringColumnSize))
									{
										column.s = this.stringColumnSize;
									}
									else
									{
										column.s = "250";
									}
								}
								else
								{
									// Select-style fields get companion internalId, externalId and
									// type columns, each made through column.j and given a suffix
									// on B and H. Multi-select names get a plural s, so Colors
									// yields Colors_internalIds with H ending in .internalId. Each
									// companion is added only if its property is in
									// referenceProperties, and the main column only if name is.
									column.E = "string";
									column.a = "SearchMultiSelectCustomField";
									if (column.V.Equals("_multipleSelect"))
									{
										column.L = "SearchColumnMultiSelectCustomField";
									}
									else
									{
										column.L = "SearchColumnSelectCustomField";
									}
									// When an aggregate size is set, it is the one applied.
									if (!hy.ua(this.aggregateColumnSize))
									{
										column.s = this.aggregateColumnSize;
									}
									else
									{
										if (!hy.ua(this.stringColumnSize))
										{
											column.s = this.stringColumnSize;
										}
										else
										{
											column.s = "2000";
										}
									}
									Npe internalIdColumn = new Npe();
									Npe externalIdColumn = new Npe();
									Npe typeIdColumn = new Npe();
									column.j(internalIdColumn);
									column.j(externalIdColumn);
									column.j(typeIdColumn);
									internalIdColumn.B += "_internalId";
									internalIdColumn.H += ".internalId";
									externalIdColumn.B += "_externalId";
									externalIdColumn.H += ".externalId";
									typeIdColumn.B += "_typeId";
									typeIdColumn.H += ".typeId";
									if (column.V.Equals("_multipleSelect"))
									{
										internalIdColumn.B += "s";
										externalIdColumn.B += "s";
										typeIdColumn.B += "s";
									}
									if (this.referenceProperties.Contains("internalid"))
									{
										this.InsertSorted(this.columns, internalIdColumn);
									}
									if (this.referenceProperties.Contains("externalid"))
									{
										this.InsertSorted(this.columns, externalIdColumn);
									}
									if (this.referenceProperties.Contains("type"))
									{
										this.InsertSorted(this.columns, typeIdColumn);
									}
									if (!this.referenceProperties.Contains("name"))
									{
										addColumn = false;
									}
								}
							}
						}
					}
					else
					{
						column.E = "double";
						column.a = "SearchDoubleCustomField";
						column.L = "SearchColumnDoubleCustomField";
					}
				}
				if (addColumn)
				{
					this.InsertSorted(this.columns, column);
				}
			}
		}
		/// <summary>
		/// Compares case-insensitively and starts trying at suffix 2. With memo and memo2 already
		/// present, Memo becomes Memo3.
		/// </summary>
		private string MakeUniqueName(NDL<Npe> list, string name)
		{
			string result = name;
			NDL<string> existingNames = new NDL<string>();
			for (int i = 0; i < list.k(); i++)
			{
				Npe existing = list.g(i);
				existingNames.Add(existing.B.ToLower());
			}
			int suffix = 1;
			while (existingNames.Contains(result.ToLower()))
			{
				suffix++;
				result = name + suffix;
			}
			return result;
		}
		/// <summary>
		/// Finds the first entry whose lowercased name sorts after the new one (culture-sensitive
		/// CompareTo) and inserts before it, or appends at the end. On an equal name the column is
		/// renamed and inserted again. Inserting Memo into amount, memo, rate renames it Memo2,
		/// which lands before rate.
		/// </summary>
		private void InsertSorted(NDL<Npe> list, Npe column)
		{
			bool inserted = false;
			for (int i = 0; i < list.k(); i++)
			{
				Npe existing = list.g(i);
				if (existing.B.ToLower().CompareTo(column.B.ToLower()) > 0)
				{
					list.b(column, i);
					inserted = true;
					break;
				}
				if (existing.B.ToLower().CompareTo(column.B.ToLower()) == 0)
				{
					column.B = this.MakeUniqueName(list, column.B);
					this.InsertSorted(list, column);
					inserted = true;
					break;
				}
			}
			if (!inserted)
			{
				list.Add(column);
			}
		}
		/// <summary>
		/// Fixed columns for custom record tables: an internalId key, externalId and isInactive.
		/// Optional columns follow from flags on the returned record: name, customRecordId, a
		/// read-only long id, created and lastModified. owner and customForm reference columns are
		/// then added for each configured reference property; the customForm ones carry an empty
		/// criteria type.
		/// </summary>
		private void AddCustomRecordStandardColumns()
		{
			NhS record = this.records.g(0);
			Npe internalIdColumn = this.CreateColumn("internalId", "internalId");
			internalIdColumn.i = true;
			internalIdColumn.a = "SearchMultiSelectField";
			internalIdColumn.L = "SearchColumnSelectField";
			internalIdColumn.v = false;
			this.InsertSorted(this.keyColumns, internalIdColumn);
			Npe externalIdColumn = this.CreateColumn("externalId", "externalId");
			externalIdColumn.a = "SearchMultiSelectField";
			externalIdColumn.L = "SearchColumnSelectField";
			this.InsertSorted(this.columns, externalIdColumn);
			Npe inactiveColumn = this.CreateColumn("isInactive", "isInactive");
			inactiveColumn.E = "boolean";
			inactiveColumn.V = "boolean";
			inactiveColumn.a = "SearchBooleanField";
			inactiveColumn.L = "SearchColumnBooleanField";
			this.InsertSorted(this.columns, inactiveColumn);
			if (hy.r(record.mF("includeName"), false))
			{
				Npe nameColumn = this.CreateColumn("name", "name");
				this.InsertSorted(this.columns, nameColumn);
			}
			if (hy.r(record.mF("enableNumbering"), false))
			{
				Npe recordIdColumn = this.CreateColumn("customRecordId", "customRecordId");
				recordIdColumn.E = "string";
				recordIdColumn.V = "string";
				recordIdColumn.a = "";
				recordIdColumn.L = "";
				this.InsertSorted(this.columns, recordIdColumn);
			}
			if (hy.r(record.mF("showId"), false))
			{
				Npe idColumn = this.CreateColumn("id", "id");
				idColumn.bds = true;
				idColumn.E = "long";
				idColumn.V = "long";
				idColumn.s = "";
				idColumn.a = "SearchLongField";
				idColumn.L = "SearchColumnLongField";
				this.InsertSorted(this.columns, idColumn);
			}
			if (hy.r(record.mF("showCreationDate"), false))
			{
				Npe createdColumn = this.CreateColumn("created", "created");
				createdColumn.E = "datetime";
				createdColumn.V = "dateTimes";
				createdColumn.a = "SearchDateField";
				createdColumn.L = "SearchColumnDateField";
				this.InsertSorted(this.columns, createdColumn);
			}
			if (hy.r(record.mF("showLastModified"), false))
			{
				Npe lastModifiedColumn = this.CreateColumn("lastModified", "lastModified");
				lastModifiedColumn.E = "datetime";
				lastModifiedColumn.V = "dateTimes";
				lastModifiedColumn.a = "SearchDateField";
				lastModifiedColumn.L = "SearchColumnDateField";
				this.InsertSorted(this.columns, lastModifiedColumn);
			}
			// name references use a comma path such as owner,name, while the internalId,
			// externalId and type ones use a dot path such as owner.internalId.
			if (this.referenceProperties.Contains("name"))
			{
				Npe refColumn = this.CreateColumn("owner_name", "owner");
				refColumn.H = "owner,name";
				refColumn.E = "string";
				refColumn.V = "RecordRef";
				refColumn.a = "SearchMultiSelectField";
				refColumn.L = "SearchColumnSelectField";
				this.InsertSorted(this.columns, refColumn);
				refColumn = this.CreateColumn("customForm_name", "customForm");
				refColumn.H = "customForm,name";
				refColumn.E = "string";
				refColumn.V = "RecordRef";
				refColumn.J = "";
				refColumn.a = "";
				refColumn.L = "SearchColumnSelectField";
				this.InsertSorted(this.columns, refColumn);
			}
			if (this.referenceProperties.Contains("internalid"))
			{
				Npe refColumn = this.CreateColumn("owner_internalId", "owner");
				refColumn.H = "owner.internalId";
				refColumn.E = "string";
				refColumn.V = "RecordRef";
				refColumn.a = "SearchMultiSelectField";
				refColumn.L = "SearchColumnSelectField";
				this.InsertSorted(this.columns, refColumn);
				refColumn = this.CreateColumn("customForm_internalId", "customForm");
				refColumn.H = "customForm.internalId";
				refColumn.E = "string";
				refColumn.V = "RecordRef";
				refColumn.J = "";
				refColumn.a = "";
				refColumn.L = "";
				refColumn.r = "";
				this.InsertSorted(this.columns, refColumn);
			}
			if (this.referenceProperties.Contains("externalid"))
			{
				Npe refColumn = this.CreateColumn("owner_externalId", "owner");
				refColumn.H = "owner.externalId";
				refColumn.E = "string";
				refColumn.V = "RecordRef";
				refColumn.a = "SearchMultiSelectField";
				refColumn.L = "SearchColumnSelectField";
				this.InsertSorted(this.columns, refColumn);
				refColumn = this.CreateColumn("customForm_externalId", "customForm");
				refColumn.H = "customForm.externalId";
				refColumn.E = "string";
				refColumn.V = "RecordRef";
				refColumn.J = "";
				refColumn.a = "";
				refColumn.L = "";
				refColumn.r = "";
				this.InsertSorted(this.columns, refColumn);
			}
			if (this.referenceProperties.Contains("type"))
			{
				Npe refColumn = this.CreateColumn("owner_type", "owner");
				refColumn.H = "owner.type";
				refColumn.E = "string";
				refColumn.V = "RecordRef";
				refColumn.a = "SearchMultiSelectField";
				refColumn.L = "SearchColumnSelectField";
				this.InsertSorted(this.columns, refColumn);
				refColumn = this.CreateColumn("customForm_type", "customForm");
				refColumn.H = "customForm.type";
				refColumn.E = "string";
				refColumn.V = "RecordRef";
				refColumn.J = "";
				refColumn.a = "";
				refColumn.L = "";
				refColumn.r = "";
				this.InsertSorted(this.columns, refColumn);
			}
		}
		/// <summary>
		/// Default column: a nullable, non-key, non-custom, normalized string column. Its internal,
		/// criteria and search names all equal internalName, with string search classes and the
		/// configured string size or 250.
		/// </summary>
		private Npe CreateColumn(string columnName, string internalName)
		{
			Npe result = new Npe
			{
				H = internalName,
				B = columnName,
				J = internalName,
				r = internalName,
				E = "string",
				a = "SearchStringField",
				L = "SearchColumnStringField",
				V = "string"
			};
			if (hy.ua(this.stringColumnSize))
			{
				result.s = "250";
			}
			else
			{
				result.s = this.stringColumnSize;
			}
			result.K = "";
			result.m = "";
			result.v = true;
			result.i = false;
			result.bds = false;
			result.bdt = false;
			result.D = true;
			return result;
		}
		/// <summary>
		/// For each column, its values are passed to request.eL under fixed keys, and request.mc()
		/// follows once per column. The name is formatted first but is only used if the column is
		/// not skipped as hidden.
		/// </summary>
		private void ReportColumns(NDL<Npe> list, bool ignoreHidden)
		{
			for (int i = 0; i < list.k(); i++)
			{
				Npe column = list.g(i);
				string columnName = this.FormatColumnName(column.B);
				if (column.X && ignoreHidden)
				{
					continue;
				}
				this.request.eL("other:internalcolumnname", column.H);
				this.request.eL("other:internaltype", column.V);
				this.request.eL("other:customfieldlistname", column.c);
				this.request.eL("columnname", columnName);
				this.request.eL("other:searchcolumn", column.r);
				this.request.eL("other:selecttype", (column.L != null) ? column.L : "");
				this.request.eL("other:internalid", column.m);
				this.request.eL("other:scriptid", column.N);
				this.request.eL("other:criteriatype", (column.a != null) ? column.a : "");
				this.request.eL("other:values", column.K);
				this.request.eL("IsKey", string.Concat(column.i));
				this.request.eL("columnsize", column.s);
				this.request.eL("description", string.Concat(new string[]
				{
					"The ",
					columnName,
					" of the ",
					this.tableName,
					"."
				}));
				this.request.eL("isnullable", string.Concat(column.v));
				this.request.eL("isreadonly", string.Concat(column.bds));
				this.request.eL("SystemDataType", column.E);
				this.request.eL("other:iscustom", string.Concat(column.bdt));
				this.request.eL("ishidden", string.Concat(column.X));
				this.request.eL("normalized", string.Concat(column.D));
				this.request.eL("other:criteriacolumnname", column.J);
				this.request.eL("other:maxoccurance", column.g);
				this.request.eL("other:islist", string.Concat(column.l));
				this.request.eL("References", column.t);
				// Keys without References are reported as generated and read-only. List-table
				// internalid keys carry References, so they are not.
				if (column.i && hy.ua(column.t))
				{
					this.request.eL("IsDBGenerated", "true");
					this.request.eL("IsReadOnly", "true");
				}
				this.request.mc();
			}
		}
		/// <summary>
		/// When hy.xH returns more than one piece for '_', each non-empty piece gets its first
		/// letter uppercased and the pieces are rejoined with underscores. Each empty piece adds
		/// one underscore. Pieces itemList and amount give ItemList_Amount, and a, empty, b give
		/// A__B. With one piece, result stays empty and the whole name's first letter is uppercased
		/// instead.
		/// </summary>
		private string FormatColumnName(string name)
		{
			string result = "";
			string[] parts = hy.xH(name, '_');
			for (int i = 0; i < parts.Length; i++)
			{
				string part = parts[i];
				if (parts.Length > 1)
				{
					if (part.Length == 0)
					{
						result += "_";
					}
					else
					{
						if (result.Length == 0)
						{
							result = NgU.k(part, 0, 1).ToUpper() + NgU.k(part, 1, part.Length);
						}
						else
						{
							result = string.Concat(new string[]
							{
								result,
								"_",
								NgU.k(part, 0, 1).ToUpper(),
								NgU.k(part, 1, part.Length)
							});
						}
					}
				}
			}
			if (result.Equals(""))
			{
				result = NgU.k(name, 0, 1).ToUpper() + NgU.k(name, 1, name.Length);
			}
			return result;
		}
		/// <summary>
		/// Replaces columnOverrides with a new table and fills it from at most one mapping array
		/// chosen by record name. Any other name leaves it empty, so every schema column falls back
		/// to ApplyCommonMapping.
		/// </summary>
		private void LoadColumnOverrides(string recordName)
		{
			this.columnOverrides = new Lt<string, Npe>();
			if (NgU.M(recordName, "Account"))
			{
				this.AddColumnOverrides(NpN.accountMappings);
			}
			else
			{
				if (NgU.M(recordName, "Classification"))
				{
					this.AddColumnOverrides(NpN.classificationMappings);
				}
				else
				{
					if (NgU.M(recordName, "Department"))
					{
						this.AddColumnOverrides(NpN.departmentMappings);
					}
					else
					{
						if (NgU.M(recordName, "ExpenseCategory"))
						{
							this.AddColumnOverrides(NpN.expenseCategoryMappings);
						}
						else
						{
							if (NgU.M(recordName, "ItemRevision"))
							{
								this.AddColumnOverrides(NpN.itemRevisionMappings);
							}
							else
							{
								if (NgU.M(recordName, "Location"))
								{
									this.AddColumnOverrides(NpN.locationMappings);
								}
								else
								{
									if (NgU.M(recordName, "RevRecTemplate"))
									{
										this.AddColumnOverrides(NpN.revRecTemplateMappings);
									}
									else
									{
										if (NgU.M(recordName, "Subsidiary"))
										{
											this.AddColumnOverrides(NpN.subsidiaryMappings);
										}
										else
										{
											if (NgU.M(recordName, "Message"))
											{
												this.AddColumnOverrides(NpN.messageMappings);
											}
											else
											{
												if (NgU.M(recordName, "Employee"))
												{
													this.AddColumnOverrides(NpN.employeeMappings);
												}
												else
												{
													if (recordName.Equals("TimeBill"))
													{
														this.AddColumnOverrides(NpN.timeBillMappings);
													}
													else
													{
														if (recordName.Equals("File"))
														{
															this.AddColumnOverrides(NpN.fileMappings);
														}
														else
														{
															if (recordName.Equals("Folder"))
															{
																this.AddColumnOverrides(NpN.folderMappings);
															}
															else
															{
																if (recordName.Equals("Campaign"))
																{
																	this.AddColumnOverrides(NpN.campaignMappings);
																}
																else
																{
																	if (recordName.Equals("Job"))
																	{
																		this.AddColumnOverrides(NpN.jobMappings);
																	}
																	else
																	{
																		if (recordName.Equals("Opportunity"))
																		{
																			this.AddColumnOverrides(NpN.opportunityMappings);
																		}
																		else
																		{
																			if (recordName.Equals("CalendarEvent"))
																			{
																				this.AddColumnOverrides(NpN.calendarEventMappings);
																			}
																			else
																			{
																				if (recordName.Equals("Issues"))
																				{
																					this.AddColumnOverrides(NpN.issueMappings);
																				}
																				else
																				{
																					if (recordName.Equals("Solution"))
																					{
																						this.AddColumnOverrides(NpN.solutionMappings);
																					}
																					else
																					{
																						if (recordName.Equals("SiteCategory"))
																						{
																							this.AddColumnOverrides(NpN.siteCategoryMappings);
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Reads groups of five, so every array passed in must have a length that is a multiple of
		/// five. For locationMappings, the key addr1 gets J empty, r address1, a empty and L
		/// SearchColumnStringField.
		/// </summary>
		private void AddColumnOverrides(string[] mappings)
		{
			for (int i = 0; i < mappings.Length; i += 5)
			{
				Npe columnOverride = new Npe
				{
					J = mappings[i + 1],
					r = mappings[i + 2],
					a = mappings[i + 3],
					L = mappings[i + 4]
				};
				this.columnOverrides.E(mappings[i], columnOverride);
			}
		}
		/// <summary>
		/// The column order differs from the override arrays: here element 1 goes to r and element
		/// 2 to J, while AddColumnOverrides puts the criteria column name first.
		/// </summary>
		private void ApplyCommonMapping(Npe column)
		{
			if (NpN.commonMappingTable.Contains(column.H))
			{
				string[] mapping = NpN.commonMappingTable.E(column.H);
				column.r = mapping[1];
				column.J = mapping[2];
				column.a = mapping[3];
				column.L = mapping[4];
			}
		}
		/// <summary>
		/// Each override array is a flat run of five-string groups: internal name, criteria column
		/// name, search column, criteria type and select type. An empty string clears that field on
		/// a matching column; folderMappings, for example, leaves isPrivate with no search column
		/// or select type.
		/// </summary>
		static NpN()
		{
			string[] array = new string[35];
			array[0] = "openingBalance";
			array[1] = "balance";
			array[2] = "balance";
			array[3] = "SearchDoubleField";
			array[4] = "SearchColumnDoubleField";
			array[5] = "cashFlowRate";
			array[6] = "cashFlowRateType";
			array[7] = "cashFlowRateType";
			array[8] = "SearchEnumMultiSelectField";
			array[9] = "SearchColumnEnumSelectField";
			array[10] = "generalRate";
			array[11] = "generalRateType";
			array[12] = "generalRateType";
			array[13] = "SearchEnumMultiSelectField";
			array[14] = "SearchColumnEnumSelectField";
			array[15] = "acctName";
			array[16] = "name";
			array[17] = "name";
			array[18] = "SearchStringField";
			array[19] = "SearchColumnStringField";
			array[20] = "acctType";
			array[21] = "type";
			array[22] = "type";
			array[23] = "SearchEnumMultiSelectField";
			array[24] = "SearchColumnEnumSelectField";
			array[25] = "acctNumber";
			array[26] = "number";
			array[27] = "number";
			array[28] = "SearchStringField";
			array[29] = "SearchColumnStringField";
			array[30] = "subsidiaryList";
			array[31] = "subsidiary";
			array[32] = "subsidiary";
			array[33] = "SearchMultiSelectField";
			array[34] = "SearchColumnSelectField";
			NpN.accountMappings = array;
			NpN.classificationMappings = new string[]
			{
				"subsidiaryList",
				"subsidiary",
				"subsidiary",
				"SearchMultiSelectField",
				"SearchColumnSelectField"
			};
			NpN.departmentMappings = new string[]
			{
				"subsidiaryList",
				"subsidiary",
				"subsidiary",
				"SearchMultiSelectField",
				"SearchColumnSelectField"
			};
			NpN.expenseCategoryMappings = new string[]
			{
				"expenseAcct",
				"account",
				"account",
				"SearchMultiSelectField",
				"SearchColumnSelectField"
			};
			NpN.itemRevisionMappings = new string[]
			{
				"inactive",
				"",
				"isInactive",
				"",
				"SearchColumnBooleanField"
			};
			NpN.locationMappings = new string[]
			{
				"addr1",
				"",
				"address1",
				"",
				"SearchColumnStringField",
				"addr2",
				"",
				"address2",
				"",
				"SearchColumnStringField",
				"addr3",
				"",
				"address3",
				"",
				"SearchColumnStringField",
				"addrText",
				"address",
				"",
				"SearchStringField",
				"",
				"addrPhone",
				"phone",
				"phone",
				"SearchStringField",
				"SearchColumnStringField",
				"subsidiaryList",
				"subsidiary",
				"subsidiary",
				"SearchMultiSelectField",
				"SearchColumnSelectField"
			};
			NpN.revRecTemplateMappings = new string[]
			{
				"amortizationType",
				"amorType",
				"amorType",
				"SearchEnumMultiSelectField",
				"SearchColumnStringField",
				"amortizationPeriod",
				"amorPeriod",
				"amorPeriod",
				"SearchLongField",
				"SearchColumnStringField"
			};
			NpN.subsidiaryMappings = new string[]
			{
				"addr1",
				"",
				"address1",
				"",
				"SearchColumnStringField",
				"addr2",
				"",
				"address2",
				"",
				"SearchColumnStringField",
				"addr3",
				"",
				"address3",
				"",
				"SearchColumnStringField",
				"addrText",
				"address",
				"",
				"SearchStringField",
				"",
				"addrPhone",
				"phone",
				"phone",
				"SearchStringField",
				"SearchColumnStringField"
			};
			NpN.messageMappings = new string[]
			{
				"incoming",
				"",
				"isIncoming",
				"",
				"SearchColumnBooleanField",
				"emailed",
				"",
				"isEmailed",
				"",
				"SearchColumnBooleanField"
			};
			NpN.employeeMappings = new string[]
			{
				"hasOfflineAccess",
				"offlineAccess",
				"offlineAccess",
				"SearchBooleanField",
				"SearchColumnBooleanField"
			};
			NpN.timeBillMappings = new string[]
			{
				"payrollItem",
				"payItem",
				"payItem",
				"SearchMultiSelectField",
				"SearchColumnSelectField",
				"supervisorApproval",
				"approved",
				"supervisorApproval",
				"SearchBooleanField",
				"SearchColumnBooleanField",
				"createdDate",
				"dateCreated",
				"dateCreated",
				"SearchDateField",
				"SearchColumnDateField",
				"lastModifiedDate",
				"lastModified",
				"lastModified",
				"SearchDateField",
				"SearchColumnDateField",
				"isBillable",
				"billable",
				"isBillable",
				"SearchBooleanField",
				"SearchColumnBooleanField",
				"tranDate",
				"date",
				"date",
				"SearchDateField",
				"SearchColumnDateField"
			};
			NpN.fileMappings = new string[]
			{
				"lastModifiedDate",
				"modified",
				"modified",
				"SearchDateField",
				"SearchColumnDateField",
				"createdDate",
				"created",
				"created",
				"SearchDateField",
				"SearchColumnDateField",
				"fileSize",
				"documentSize",
				"documentSize",
				"SearchLongField",
				"SearchColumnLongField"
			};
			NpN.folderMappings = new string[]
			{
				"isPrivate",
				"private",
				"",
				"SearchBooleanField",
				""
			};
			NpN.campaignMappings = new string[]
			{
				"totalRevenue",
				"",
				"revenue",
				"",
				"SearchColumnDoubleField"
			};
			NpN.jobMappings = new string[]
			{
				"entityStatus",
				"status",
				"entityStatus",
				"SearchMultiSelectField",
				"SearchColumnSelectField"
			};
			NpN.opportunityMappings = new string[]
			{
				"estGrossProfit",
				"tranEstGrossProfit",
				"tranEstGrossProfit",
				"SearchDoubleField",
				"SearchColumnDoubleField",
				"estGrossProfitPercent",
				"tranEstGrossProfitPct",
				"tranEstGrossProfitPct",
				"SearchDoubleField",
				"SearchColumnDoubleField",
				"createdDate",
				"dateCreated",
				"dateCreated",
				"SearchDateField",
				"SearchColumnDateField",
				"totalCostEstimate",
				"tranCostEstimate",
				"tranCostEstimate",
				"SearchDoubleField",
				"SearchColumnDoubleField",
				"altSalesRangeLow",
				"rangeLowAlt",
				"rangeLowAlt",
				"SearchDoubleField",
				"SearchColumnDoubleField",
				"altSalesRangeHigh",
				"rangeHighAlt",
				"rangeHighAlt",
				"SearchDoubleField",
				"SearchColumnDoubleField"
			};
			NpN.calendarEventMappings = new string[]
			{
				"endByDate",
				"",
				"endTime",
				"",
				"SearchColumnStringField"
			};
			NpN.issueMappings = new string[]
			{
				"issueType",
				"type",
				"type",
				"SearchMultiSelectField",
				"SearchColumnStringField",
				"issueStatus",
				"status",
				"issueStatus",
				"SearchMultiSelectField",
				"SearchColumnSelectField",
				"newDetails",
				"details",
				"",
				"SearchStringField",
				""
			};
			NpN.solutionMappings = new string[]
			{
				"solutionCode",
				"code",
				"solutionCode",
				"SearchStringField",
				"SearchColumnStringField",
				"longDescription",
				"description",
				"description",
				"SearchStringField",
				"SearchColumnStringField",
				"displayOnline",
				"isOnline",
				"displayOnline",
				"SearchBooleanField",
				"SearchColumnBooleanField"
			};
			NpN.siteCategoryMappings = new string[]
			{
				"website",
				"name",
				"name",
				"SearchMultiSelectField",
				"SearchColumnStringField"
			};
			NpN.commonMappings = new string[][]
			{
				new string[]
				{
					"createdDate",
					"dateCreated",
					"dateCreated",
					"SearchDateField",
					"SearchColumnDateField"
				}
			};
			// syncRoot is the lock object for EnsureCommonMappings, and commonMappingTable starts
			// empty until the first O call fills it.
			NpN.syncRoot = "";
			NpN.commonMappingTable = new Lt<string, string[]>();
		}
		public NpN()
		{
		}
		/// <summary>
		/// Set at the start of O and used by ReportColumns, so reporting depends on O having stored
		/// the request first.
		/// </summary>
		private NNv request;
		private static string[] accountMappings;
		private static string[] classificationMappings;
		private static string[] departmentMappings;
		private static string[] expenseCategoryMappings;
		private static string[] itemRevisionMappings;
		private static string[] locationMappings;
		private static string[] revRecTemplateMappings;
		private static string[] subsidiaryMappings;
		private static string[] messageMappings;
		private static string[] employeeMappings;
		private static string[] timeBillMappings;
		private static string[] fileMappings;
		private static string[] folderMappings;
		private static string[] campaignMappings;
		private static string[] jobMappings;
		private static string[] opportunityMappings;
		private static string[] calendarEventMappings;
		private static string[] issueMappings;
		private static string[] solutionMappings;
		private static string[] siteCategoryMappings;
		private static string[][] commonMappings;
		private static string syncRoot;
		private static Lt<string, string[]> commonMappingTable;
	}
}
