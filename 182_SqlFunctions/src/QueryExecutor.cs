/*
 * Runs a parsed SQL statement against a CacheConnection and returns a reader over the rows it gets
 * back. Execute is the entry point. It checks the connection and the read-only rule, then resolves
 * the table name into a field. It sends CREATE and DROP TABLE to the table schema file, and sends
 * every other statement through getDataSet, wrapping the rows in a reader. getDataSet turns the
 * statement into name/value request headers: populateOptimizedURL and its helpers do this for
 * plain statements, and parameter binding does it for EXEC and procedure calls. Callers must set
 * the connection and call SetCommandType before SetStatement, because changing the command type
 * clears the statement.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlFunctions
{
	internal class QueryExecutor
	{
		/// <summary>
		/// Parsed statement to run; SetCommandType resets it to null, so it has to be set again
		/// afterwards.
		/// </summary>
		private QueryDefinition statement;

		/// <summary>
		/// Must be set and open before Execute, which checkConnection enforces.
		/// </summary>
		private CacheConnection connection = null;

		private int timeout = 60;

		/// <summary>
		/// The values 1 and 4 select different branches in getDataSet, getExtendedAttributes and
		/// getRealTableName.
		/// </summary>
		private int commandType = 1;

		/// <summary>
		/// Filled by Execute from getRealTableName and read by getDataSet and executeXSqlQuery, so
		/// those only see the right table after Execute has set it.
		/// </summary>
		private string tableName = null;

		/// <summary>
		/// When false, Execute skips the read-only check and always goes through executeXSqlQuery,
		/// and getDataSet builds no request headers.
		/// </summary>
		private bool parseSql = true;

		public QueryExecutor()
		{
			// Defaults to true when the ParseSql setting is absent.
			this.parseSql = ConnectorSetup.ConnectionSettings.GetBool("ParseSql", true);
		}

		public void SetStatement(QueryDefinition val)
		{
			this.statement = val;
		}

		public int GetCommandType()
		{
			int val = this.commandType;

			return val;
		}

		public void SetCommandType(int val)
		{
			this.commandType = val;
			// The statement is dropped here so it is never run under a command type other than the
			// one it was set for.
			this.statement = null;
		}

		public int GetTimeout()
		{
			int val = this.timeout;

			return val;
		}

		public void SetTimeout(int val)
		{
			this.timeout = val;
		}

		public void SetDataSource(CacheConnection val)
		{
			this.connection = val;
		}

		/// <summary>
		/// Expects a connection and a statement to be set. iRowCount is a one-element array used as
		/// an out value for the affected row count; bit 8 of flags asks for schema only.
		/// </summary>
		public DataReaderBase Execute(int flags, ItemList<NamedValue> parameters, int[] iRowCount)
		{
			this.checkConnection();
			// This only applies while parsing, because GetSelect needs a parsed statement; any
			// statement that is not a SELECT is refused.
			if (this.connection.GetBoolSetting("readonly", false) && this.parseSql && this.statement.GetSelect() == null)
			{
				throw CacheErrors.Create("ExecuteException", "The read-only datasource supports only SELECT queries.", new object[0]);
			}
			// This must come before every branch below, since the helpers read tableName instead
			// of taking it as an argument.
			this.tableName = this.getRealTableName();
			iRowCount[0] = 0;
			bool schemaOnly = false;
			if ((flags & 8) != 0)
			{
				schemaOnly = true;
			}
			// EXEC and CALL statements are routed to the generic path below even when Statement is
			// set.
			bool anyNonConstantValues = this.statement.GetExec() != null || this.statement.GetCall() != null;
			if (this.statement.GetCreateTable() != null)
			{
				this.executeCreateTableQuery();
				return new ListDataReader();
			}
			else
			{
				if (this.statement.GetDropTable() != null)
				{
					this.executeDropTableQuery();
					return new ListDataReader();
				}
				else if ((this.statement.Statement != null && !anyNonConstantValues) || !this.parseSql)
				{
					return this.executeXSqlQuery(schemaOnly, flags, parameters, iRowCount);
				}
				else
				{
					ItemList<String> attributes = this.getExtendedAttributes();
					ItemList<ColumnInfo2> data = this.getDataSet(schemaOnly, parameters);
					// Set to -1 for readers built from a fetched data set.
					iRowCount[0] = -1;
					return new TableReader(this.tableName, attributes, data, this.connection);
				}
			}
		}

		internal void SetParseSql(bool val)
		{
			this.parseSql = val;
		}

		internal bool GetParseSql()
		{
			bool val = this.parseSql;

			return val;
		}

		/// <summary>
		/// Runs only if the first schema row of sys_tables.rsd lists "post" in info:methods
		/// (case-insensitive substring). If the table already exists, IF NOT EXISTS turns the error
		/// into a no-op. Otherwise a request carrying the table name as a header is sent.
		/// </summary>
		private void executeCreateTableQuery()
		{
			string sql = "sys_tables.rsd";
			ColumnInfo2 info = this.connection.GetSchemaTables(sql, true).Get(0);
			String methods = info.GetAttribute("info:methods");
			if (methods == null || !methods.ToLower().Contains("post"))
			{
				throw CacheErrors.Create("ExecuteException", "The query cannot be executed: [CREATE TABLE] is not supported.", new object[0]);
			}
			
			CreateTableStatement createInto = this.statement.GetCreateTable();
			ItemList<ColumnInfo2> t = this.connection.GetSchemaFor(LookupMode.ByName, createInto.TableName);
			if (t.Size() > 0)
			{
				if (!createInto.IfNotExists)
				{
					throw CacheErrors.Create("ExecuteException", "The table [{0}] already exists.", new object[] { createInto.TableName });
				}
			}
			else
			{
				NameTable headers = new NameTable();
				headers.Put("table", createInto.TableName);
				this.connection.ExecuteRequest(sql, headers, 1, CallMode.Default);
			}
		}

		/// <summary>
		/// Mirrors executeCreateTableQuery: it needs "delete" in info:methods. A missing table is
		/// an error unless IF EXISTS is given. An existing table is removed with a request carrying
		/// its name as a header.
		/// </summary>
		private void executeDropTableQuery()
		{
			string sql = "sys_tables.rsd";
			ColumnInfo2 info = this.connection.GetSchemaTables(sql, true).Get(0);
			String methods = info.GetAttribute("info:methods");
			if (methods == null || !methods.ToLower().Contains("delete"))
			{
				throw CacheErrors.Create("ExecuteException", "The query cannot be executed: [DROP TABLE] is not supported.", new object[0]);
			}
			
			DropTableStatement removeFrom = this.statement.GetDropTable();
			ItemList<ColumnInfo2> t = this.connection.GetSchemaFor(LookupMode.ByName, removeFrom.TableName);
			if (t.Size() <= 0)
			{
				if (!removeFrom.IfExists)
				{
					throw CacheErrors.Create("ExecuteException", "The table [{0}] does not exist.", new object[] { removeFrom.TableName });
				}
			}
			else
			{
				NameTable headers = new NameTable();
				headers.Put("table", removeFrom.TableName);
				this.connection.ExecuteRequest(sql, headers, 3, CallMode.Default);
			}
		}

		/// <summary>
		/// Fetches the rows for the current statement. It first decides between a normal request
		/// and a script call (CallMode.Script), then builds the request headers, then picks the
		/// target file or registered operation and sends the request.
		/// </summary>
		private ItemList<ColumnInfo2> getDataSet(bool schemaOnly, ItemList<NamedValue> parameters)
		{
			CacheConnection connection = this.connection;
			// Clears paging state left by an earlier query, so a new next page is recorded only by
			// this request.
			connection.ClearNextPage();

			CallMode KEY = CallMode.Default;
			string realTableName = this.tableName;
			// A table name carrying the deleted-table suffix is looked up under its base name.
			if (MetadataBuilder.IsDeletedName(realTableName))
			{
				realTableName = MetadataBuilder.StripTableSuffix(realTableName);
			}

			String targetTable = realTableName;

			bool isDecoded = this.commandType == 1 && this.statement.GetExec() == null;
			// One-element out flag that GetSchemaFilePath fills in script mode; it is checked
			// later to decide whether a Table header is added.
			bool[] isEncoded = new bool[1];

			// For procedure calls (command type 4) or EXEC, the name is treated as a script unless
			// it matches a known table name case-insensitively.
			if (this.parseSql && (this.commandType == 4 || this.statement.GetExec() != null))
			{
				ItemList<ColumnInfo2> t = connection.GetTablesOfKind(LookupMode.All);
				bool enc = true;

				EntryEnumerator<ColumnInfo2> _i = t.ToEnumerator();
				try
				{
					while (_i.MoveNext())
					{
						ColumnInfo2 row = _i.Current;

						String value = row.GetAttribute("TableName");
						if (value != null && StringUtil.EqualsIgnoreCase(value, realTableName))
						{
							enc = false;
							break;
						}
					}
				}
				finally
				{
					if (_i != null)
					{
						_i.Dispose();
					}
				}
				if (enc)
				{
					KEY = CallMode.Script;
				}
			}

			if (KEY == CallMode.Script)
			{
				// In script mode the request targets the schema file path instead of the bare
				// table name.
				targetTable = connection.GetSchemaFilePath(realTableName, isDecoded, isEncoded);
			}
		

			ObjectList resultsMetadata = null;
			NameTable requestHeaders = null;
			int optimizationLevel = 0;
			if (this.parseSql)
			{
				// For plain statements, optimizationLevel records the statement kind: 2 for
				// UPDATE, 1 for INSERT or UPSERT, 3 for DELETE, 4 for the DeleteBy form, and 0 for
				// anything else, such as SELECT.
				if (this.commandType != 4 && this.statement.GetExec() == null)
				{
					requestHeaders = new NameTable();

					if (this.statement.Statement == null)
					{
						throw CacheErrors.Create("ConnectionException", "Invalid statement for the command type specified.", new object[0]);
					}
					
					if (isEncoded[0])
					{
						requestHeaders.Put("Table", realTableName);
					}

					if (this.statement.GetUpdate() != null)
					{
						optimizationLevel = 2;
					}
					else
					{
						if (this.statement.GetInsert() != null || this.statement.GetUpsert() != null)
						{
							optimizationLevel = 1;
						}
						else
						{
							if (this.statement.GetDelete() != null)
							{
								optimizationLevel = 3;
							}
							else
							{
								if (this.statement.GetDeleteBy() != null)
								{
									optimizationLevel = 4;
								}
							}
						}
					}
					this.populateOptimizedURL(requestHeaders, this.statement.Statement, parameters, optimizationLevel);
				}
				else
				{
					if (this.statement.GetExec() != null)
					{
						// EXEC arguments replace the caller's parameter list. Each argument name
						// loses a leading @, and placeholder values are resolved from the caller's
						// parameters; a placeholder with no match throws.
						ItemList<NamedValue> newParameters = new ItemList<NamedValue>();

						EntryEnumerator<SqlArgument> bj = this.statement.GetExec().Columns.ToEnumerator();
						try
						{
							while (bj.MoveNext())
							{
								SqlArgument dataValue = bj.Current;

								String parameterName = dataValue.Name;
								Object parameterValue = dataValue.Value.Text;

								if (parameterName.StartsWith("@"))
								{
									parameterName = StringUtil.SubstringFrom(parameterName, 1);
								}

								if (dataValue.Value.IsParameter())
								{
									NamedValue foundParameter = DataTypeHelper.FindParameter(parameters, dataValue.Value.Text);

									if (foundParameter == null)
									{
										throw CacheErrors.Create("CommandException", "Unable to bind the parameter: {0}.", new object[] { dataValue.Value.Text });
									}
									parameterValue = foundParameter.Value;
								}

								newParameters.Add(new NamedValue(parameterName, parameterValue));
							}
						}
						finally
						{
							if (bj != null)
							{
								bj.Dispose();
							}
						}

						parameters = newParameters;
					}

					// Procedure column metadata is used below to turn positional parameter names
					// into real names.
					ItemList<ColumnInfo2> targetInfo = this.connection.GetProcedureSchema(this.tableName);

					EntryEnumerator<NamedValue> bk = parameters.ToEnumerator();
					try
					{
						while (bk.MoveNext())
						{
							NamedValue param = bk.Current;

							if (param.Name != null && param.Name.Length > 0)
							{
								String t = param.Name;
								if (t.StartsWith("@"))
								{
									t = StringUtil.SubstringFrom(t, 1);
								}

								int index = -1;
								// A name that starts with a digit from 1 to 9 is read as a
								// position. For example "@2" becomes index 2 and takes the
								// info:name of the third procedure column. Indexes past the end
								// are left as they are, and unparsable names such as "2x" are
								// ignored by the empty catch.
								if (t.Length > 0 && t[0] >= '1' && t[0] <= '9')
								{
									try
									{
										index = int.Parse(t);
										if (index < targetInfo.Size())
										{
											param.Name = targetInfo.Get(index).GetAttribute("info:name");
										}
									}
									catch (System.Exception)
									{
									}
								}
							}
						}
					}
					finally
					{
						if (bk != null)
						{
							bk.Dispose();
						}
					}

					// Procedure and EXEC parameters are sent as plain headers, not through
					// populateOptimizedURL.
					requestHeaders = this.concatParameters(parameters);
				}
			}
			// Procedure calls go to sys_call.rsd when it exists in the data directory or in the
			// schema file cache; otherwise targetTable keeps its earlier value.
			if (this.commandType == 4)
			{
				String INT2 = "sys_call.rsd";
				if (CoreHelpers.FileExists(CoreHelpers.CombinePath(connection.GetDataDirectory(), INT2)) || connection.GetSchemaFileCache().Contains(INT2))
				{
					targetTable = CoreHelpers.CombinePath(connection.GetDataDirectory(), INT2);
				}
			}
			

			ItemList<ColumnInfo2> rows;

			// A disposed connection yields an empty row list without sending any request.
			if (this.connection.IsDisposed)
			{
				rows = new ItemList<ColumnInfo2>();
			}
			else
			{
				IReportOperation cachedir = null;

				// An operation type registered for the target name handles the request in place of
				// the file-based request.
				if (ConnectorSetup.ExtraOperationTypes != null && ConnectorSetup.ExtraOperationTypes.ContainsKey(targetTable))
				{
					cachedir = (IReportOperation)RuntimeHelper.CreateInstance(ConnectorSetup.ExtraOperationTypes.Get(targetTable));
				}

				if (cachedir == null)
				{
					resultsMetadata = connection.ExecuteRequest(targetTable, requestHeaders, optimizationLevel, KEY);
				}
				else
				{
					resultsMetadata = connection.ExecuteRequestObject(cachedir, requestHeaders, optimizationLevel, KEY);
				}


				// Paging is recorded only for plain reads that are not script calls, using the
				// last returned item as the page marker.
				if (resultsMetadata.ItemCount() > 0 && KEY != CallMode.Script && optimizationLevel == 0)
				{
					ColumnInfo2 lastEntry = (ColumnInfo2)resultsMetadata.GetItem(resultsMetadata.ItemCount() - 1);
					connection.SetNextPage(lastEntry, requestHeaders, targetTable, connection.QueryInterceptor);
				}

				// For a schema-only call, only the first item is kept.
				if (schemaOnly && resultsMetadata.ItemCount() > 1)
				{
					ObjectList singleParameter = new ObjectList();
					singleParameter.Add(resultsMetadata.GetItem(0));

					resultsMetadata = singleParameter;
				}

				rows = ColumnHelper.ToRowList(resultsMetadata);
			}
			return rows;
		}

		/// <summary>
		/// Turns parameters into headers, skipping any entry with a null name or value. Values are
		/// formatted with the connection's culture.
		/// </summary>
		private NameTable concatParameters(ItemList<NamedValue> parameters)
		{
			NameTable t = new NameTable();
			for (int i = 0; i < parameters.Size(); i++)
			{
				NamedValue param = parameters.Get(i);
				if (param.Name == null || param.Value == null)
				{
					continue;
				}

				t.Put(param.Name, CoreHelpers.ToCultureText(param.Value, this.connection.GetCulture()));
			}
			return t;
		}

		/// <summary>
		/// Fills headers from the statement's column list and WHERE clause so that the request can
		/// carry the filter or values itself. INSERT, UPDATE or DELETE statements with a subquery
		/// source get no headers at all.
		/// </summary>
		private void populateOptimizedURL(NameTable headers, ResolveContext stmt, ItemList<NamedValue> parameters, int optimizationLevel)
		{
			bool isInsert = stmt is InsertClause && ((InsertClause)stmt).GetSelectSource() != null;
			bool isUpdate = stmt is UpdateStatement && ((UpdateStatement)stmt).GetSelectSource() != null;
			bool isDelete = stmt is DeleteStatement && ((DeleteStatement)stmt).GetSubquery() != null;
			if (isInsert || isUpdate || isDelete)
			{
				return;
			}

			// Two metadata maps, keyed by lowercased table name, hold the main table and each
			// joined table. They are later passed to column validation.
			EntryMap<string, ItemList<ColumnInfo2>> tableMetaDataJSON = new EntryMap<string, ItemList<ColumnInfo2>>();
			EntryMap<string, ItemList<ColumnInfo2>> tableMetaDataDBQ = new EntryMap<string, ItemList<ColumnInfo2>>();
			bool flexibleSchema = ConnectorSetup.ConnectionSettings.IsSet("flexibleschema");

			try
			{
				tableMetaDataJSON.Put(stmt.TableName.ToLower(), this.connection.GetColumnsCore(stmt.TableName, MetadataQueryBuilder.LookupMode.Default, false, false));
				tableMetaDataDBQ.Put(stmt.TableName.ToLower(), this.connection.GetInputColumns(stmt.TableName));

				if (stmt.Joins.Size() > 0)
				{
					EntryEnumerator<JoinItem> tb = stmt.Joins.ToEnumerator();
					try
					{
						while (tb.MoveNext())
						{
							JoinItem join = tb.Current;

							tableMetaDataJSON.Put(join.TableName.ToLower(), this.connection.GetColumnsCore(join.TableName, MetadataQueryBuilder.LookupMode.Default, false, false));
							tableMetaDataDBQ.Put(join.TableName.ToLower(), this.connection.GetInputColumns(join.TableName));
						}
					}
					finally
					{
						if (tb != null)
						{
							tb.Dispose();
						}
					}
				}
			}
			catch (System.Exception t)
			{
				// Metadata errors are only swallowed when the flexibleschema setting is set; in
				// that case the maps may stay empty.
				if (!flexibleSchema)
				{
					throw t;
				}
			}

			if (stmt.Columns != null && optimizationLevel != 0)
			{
				EntryEnumerator<SqlArgument> ha = stmt.Columns.ToEnumerator();
				try
				{
					while (ha.MoveNext())
					{
						SqlArgument expr = ha.Current;

						// Only UPDATE under a strict schema checks that assigned columns are not
						// read-only.
						if (optimizationLevel == 2 && !flexibleSchema)
						{
							this.validateExpr(expr, tableMetaDataJSON.Get(stmt.TableName.ToLower()));
						}

						if (expr.Value.Text != null && expr.Kind == ItemKind.COLUMN)
						{
							// The true flag makes repeated assignments to one column gather into a
							// list header instead of overwriting each other.
							this.populateOptimizedURLWhenConstantCondition(headers, expr.Name, expr.Value, parameters, tableMetaDataJSON, tableMetaDataDBQ, true);
						}
					}
				}
				finally
				{
					if (ha != null)
					{
						ha.Dispose();
					}
				}
			}


			SettingsStore rsb = ConnectorSetup.ConnectionSettings;
			String allowKeyless = "AllowUpdateWithoutKey";
			bool allowKeylessUpdate = rsb.IsSet(allowKeyless);

			if (stmt.Where != null)
			{
				// UPDATE and DELETE must identify rows by key. Key columns compared in the WHERE
				// clause are gathered in validated and compared with the table's key count.
				if (optimizationLevel == 2 || optimizationLevel == 3)
				{
					String allowNonKeyInWhere = "AllowNonKeyColumnInWhereClause";
					String disallowNonKeyInWhereOp = rsb.GetString(allowNonKeyInWhere);
					bool allowNonKeyInWhereClause = disallowNonKeyInWhereOp.Equals("") || !rsb.IsSet(allowNonKeyInWhere);

					EntryMap<string, int> validated = new EntryMap<string, int>();

					// With allowNonKeyInWhereClause true, each key-column comparison is counted in
					// validated and then returns before a header is added for it.
					this.populateOptimizedURLForAttribute(headers, stmt.Where, parameters, tableMetaDataJSON, tableMetaDataDBQ, allowNonKeyInWhereClause, validated);


					if (!flexibleSchema)
					{
						ItemList<ColumnInfo2> rio = tableMetaDataJSON.Get(stmt.TableName.ToLower());
						
						int classIdx = 0;
						EntryEnumerator<ColumnInfo2> RJ = rio.ToEnumerator();
						try
						{
							while (RJ.MoveNext())
							{
								ColumnInfo2 col = RJ.Current;

								if (CoreHelpers.ParseBoolOrDefault(col.GetAttribute("IsKey"), false))
								{
									classIdx++;
								}
							}
						}
						finally
						{
							if (RJ != null)
							{
								RJ.Dispose();
							}
						}

						// Fails unless AllowUpdateWithoutKey is set, whenever the WHERE clause
						// does not cover every key column. For example, with keys Id and Region
						// and WHERE Id = 1, validated holds 1 entry against a key count of 2, so
						// this throws.
						if (!allowKeylessUpdate && (validated.Size() == 0 || validated.Size() != classIdx))
						{
							throw ErrorFactory2.CreateException(405);
						}
					}
				}
				else
				{
					this.populateOptimizedURLForAttribute(headers, stmt.Where, parameters, tableMetaDataJSON, tableMetaDataDBQ);
				}
			}
			else
			{
				// UPDATE or DELETE without any WHERE clause is refused in the same way unless
				// keyless updates are allowed.
				if (!allowKeylessUpdate && (optimizationLevel == 2 || optimizationLevel == 3))
				{
					throw ErrorFactory2.CreateException(405);
				}
			}
		}

		/// <summary>
		/// Finds the first metadata column whose name matches the assigned name case-insensitively.
		/// It throws if ISREADONLY parses as true and allowupdatereadonlycolumns is off; names that
		/// match no column pass without error.
		/// </summary>
		private void validateExpr(SqlArgument expr, ItemList<ColumnInfo2> attributes)
		{
			bool allowReadOnlyUpdate = this.connection.GetBoolSetting("allowupdatereadonlycolumns", false);

			EntryEnumerator<ColumnInfo2> _i = attributes.ToEnumerator();
			try
			{
				while (_i.MoveNext())
				{
					ColumnInfo2 attribute = _i.Current;

					String columnName = attribute.GetAttribute("ColumnName");
					String readOnly = attribute.GetAttribute("ISREADONLY");
					bool readOnlyFlag = false;

					if (readOnly != null && readOnly.Length > 0)
					{
						readOnlyFlag = BoolParser.Parse(readOnly);
					}

					if (ConversionHelper.EqualsIgnoreCase(expr.Name, columnName))
					{
						if (readOnlyFlag && !allowReadOnlyUpdate)
						{
							throw CacheErrors.Create("ReadOnlyException", "Column [{0}] could not be updated. This column is read-only.", new object[] { expr.Name });
						}
						break;
					}
				}
			}
			finally
			{
				if (_i != null)
				{
					_i.Dispose();
				}
			}
		}

		/// <summary>
		/// Walks the WHERE clause without key tracking, since it passes false and a null validated
		/// map.
		/// </summary>
		private void populateOptimizedURLForAttribute(NameTable headers, SqlCondition attribute, ItemList<NamedValue> parameters, EntryMap<string, ItemList<ColumnInfo2>> tableMetaDataJSON, EntryMap<string, ItemList<ColumnInfo2>> tableMetaDataDBQ)
		{
			this.populateOptimizedURLForAttribute(headers, attribute, parameters, tableMetaDataJSON, tableMetaDataDBQ, false, null);
		}

		/// <summary>
		/// Walks the condition tree recursively. Comparisons become headers, and anything else is
		/// handled as a LogicalCondition whose left side is walked before its right.
		/// </summary>
		private void populateOptimizedURLForAttribute(NameTable headers, SqlCondition attribute, ItemList<NamedValue> parameters, EntryMap<string, ItemList<ColumnInfo2>> tableMetaDataJSON, EntryMap<string, ItemList<ColumnInfo2>> tableMetaDataDBQ, bool allowNonKeyInWhere, EntryMap<string, int> validated)
		{
			bool flexibleSchema = ConnectorSetup.ConnectionSettings.IsSet("flexibleschema");
			if (attribute is ComparisonCondition)
			{
				ComparisonCondition expression = (ComparisonCondition)attribute;
				// Only comparisons whose left side is a bare identifier, with no function wrapped
				// around it, can become a header.
				if (expression.LeftToken.Kind != ValueKind.IDENTIFIER || expression.LeftFunction != null)
				{
					return;
				}

				// A placeholder on the left is replaced with a literal token typed from the bound
				// value: NULL, NUMBER, BOOLEAN or STRING. Such a token is no longer an IDENTIFIER,
				// so the check below adds no header for it.
				if (expression.LeftToken.IsParameter())
				{
					NamedValue foundParameter = this.getParameterByName(parameters, expression.LeftToken.Text);

					if (foundParameter.Value == null)
					{
						expression.LeftToken = SqlToken.Null;
					}
					else
					{
						if (DataTypeHelper.IsNumeric(foundParameter.Value))
						{
							expression.LeftToken = new SqlToken(string.Concat(foundParameter.Value), ValueKind.NUMBER);
						}
						else
						{
							if (foundParameter.Value is bool)
							{
								expression.LeftToken = new SqlToken(string.Concat(foundParameter.Value), ValueKind.BOOLEAN);
							}
							else
							{
								expression.LeftToken = new SqlToken(string.Concat(foundParameter.Value), true, ValueKind.STRING);
							}
						}
					}
				}

				// Key tracking runs only under a strict schema and when the caller passed a
				// validated map. The loop stops at the first column whose name matches the left
				// token.
				if (!flexibleSchema && validated != null)
				{
					ItemList<ColumnInfo2> tableAttributes = tableMetaDataJSON.Get(this.statement.Statement.TableName.ToLower());
					bool validatedAttribute = false;

					EntryEnumerator<ColumnInfo2> RJ = tableAttributes.ToEnumerator();
					try
					{
						while (RJ.MoveNext())
						{
							ColumnInfo2 col = RJ.Current;

							String columnName = MetadataBuilder.GetColumnName(col);

							if (expression.LeftToken.Equals(columnName))
							{
								validatedAttribute = MetadataBuilder.GetIsKey(col);
								if (validatedAttribute)
								{
									validated.Put(columnName.ToLower(), 1);
								}
								break;
							}
						}
					}
					finally
					{
						if (RJ != null)
						{
							RJ.Dispose();
						}
					}

					if (allowNonKeyInWhere && validatedAttribute)
					{
						return;
					}
				}

				if (expression.LeftToken.Kind == ValueKind.IDENTIFIER)
				{
					this.populateOptimizedURLWhenConstantCondition(headers, expression.LeftToken.Text, expression.RightToken, parameters, tableMetaDataJSON, tableMetaDataDBQ, false);
				}
			}
			else
			{
				LogicalCondition astExpressionList = (LogicalCondition)attribute;
				this.populateOptimizedURLForAttribute(headers, astExpressionList.Left, parameters, tableMetaDataJSON, tableMetaDataDBQ, allowNonKeyInWhere, validated);
				this.populateOptimizedURLForAttribute(headers, astExpressionList.Right, parameters, tableMetaDataJSON, tableMetaDataDBQ, allowNonKeyInWhere, validated);
			}
		}

		/// <summary>
		/// Adds one header for a column/value pair. Under a strict schema it first resolves the
		/// owning table and validates the column. It can then swap in an internal column name, and
		/// it binds placeholders or normalises literals before adding the header.
		/// </summary>
		private void populateOptimizedURLWhenConstantCondition(NameTable headers, String columnName, SqlToken value, ItemList<NamedValue> parameters, EntryMap<string, ItemList<ColumnInfo2>> tableMetaDataJSON, EntryMap<string, ItemList<ColumnInfo2>> tableMetaDataDBQ, bool disallowNonKeyInWhere)
		{
			String tableName = this.statement.Statement.TableName.ToLower();
			bool flexibleSchema = ConnectorSetup.ConnectionSettings.IsSet("flexibleschema");

			ItemList<ColumnInfo2> liE = null;
			ItemList<ColumnInfo2> dbqTableInfo = null;
			
			if (!flexibleSchema)
			{	
				liE = tableMetaDataJSON.Get(tableName);
				dbqTableInfo = tableMetaDataDBQ.Get(tableName);
				// For a qualified name such as "o.Total", the prefix "o" is looked up among the
				// statement's aliases. If it matches, the metadata of the aliased table is used;
				// if not, the prefix itself is used as the table key.
				int dotIndex = columnName.IndexOf('.');
				if (dotIndex > -1)
				{
					tableName = columnName.ToLower().Substring(0, dotIndex);

					ArrayListEnumerator m = this.statement.Statement.Aliases.ToEnumerator();
					while (m.HasMore())
					{
						String table = (String)m.NextItem();
						String alias = this.statement.Statement.Aliases.Get(table);

						if (StringUtil.EqualsIgnoreCase(alias, tableName))
						{
							tableName = table.ToLower();
							break;
						}
					}


					liE = tableMetaDataJSON.Get(tableName);
					dbqTableInfo = tableMetaDataDBQ.Get(tableName);
				}

				MetadataBuilder.ValidateColumnQuery(columnName, liE, dbqTableInfo);
			}


			String actualColumnName = columnName;

			// With UseInternalName set, the header uses the column's InternalColumnName from
			// extended metadata. Matching ignores a '#' suffix, and the original name is kept when
			// no internal name is present.
			if (ConnectorSetup.ConnectionSettings.IsSet("UseInternalName"))
			{
				ItemList<ColumnInfo2> newTableData = this.connection.GetColumnsWithMode(tableName, MetadataQueryBuilder.LookupMode.Extended);
				String newColumnName = stripColumnSuffix(columnName);

				EntryEnumerator<ColumnInfo2> it = newTableData.ToEnumerator();
				try
				{
					while (it.MoveNext())
					{
						ColumnInfo2 cols = it.Current;

						if (ConversionHelper.EqualsIgnoreCase(newColumnName, MetadataBuilder.GetColumnName(cols)))
						{
							actualColumnName = cols.GetAttribute("InternalColumnName");
							if (actualColumnName == null || actualColumnName.Length == 0)
							{
								actualColumnName = columnName;
							}
							break;
						}
					}
				}
				finally
				{
					if (it != null)
					{
						it.Dispose();
					}
				}
			}


			if (value.IsParameter())
			{
				NamedValue t = this.getParameterByName(parameters, value.Text);
				// Unbound or null-valued placeholders add nothing. The check on headers keeps the
				// first binding for a column name.
				if (t != null && t.Value != null && !headers.ContainsKey(columnName))
				{
					this.addQueryParameter(headers, actualColumnName, CoreHelpers.ToCultureText(t.Value, this.connection.GetCulture()), disallowNonKeyInWhere);
				}
			}
			else
			{
				// NULL literals produce no header. Other literals are normalised for double and
				// decimal columns, and the token's text is changed in place.
				if (value.Kind != ValueKind.NULL)
				{
					if (!flexibleSchema)
					{
						value.Text = this.convertAttributeValue(liE, columnName, value.Text);
					}
					this.addQueryParameter(headers, actualColumnName, value.Text, disallowNonKeyInWhere);
				}
			}
		}

		/// <summary>
		/// Returns the value unchanged when it is empty or when there is no metadata. Otherwise,
		/// for double and decimal columns, the value is parsed with the invariant culture and
		/// reformatted with the connection's culture; text that fails to parse is kept as is.
		/// </summary>
		private String convertAttributeValue(ItemList<ColumnInfo2> attributes, String attributeName, String value)
		{
			String dataType, conv;
			double dbl;
			decimal dec;
			if (value == null || value.Length <= 0 || attributes == null || attributes.Size() <= 0)
			{
				return value;
			}

			dataType = this.getAttributeValue(attributes, attributeName, "SystemDataType");
			conv = value;
			if ("double".Equals(dataType))
			{
				try
				{
					dbl = double.Parse(conv, CultureInfo.InvariantCulture);
					conv = CoreHelpers.ToCultureText((object)dbl, this.connection.GetCulture());
				}
				catch (System.Exception)
				{
				}
			}
			else
			{
				if ("decimal".Equals(dataType))
				{
					try
					{
						dec = decimal.Parse(conv, CultureInfo.InvariantCulture);
						conv = CoreHelpers.ToCultureText((object)dec, this.connection.GetCulture());
					}
					catch (System.Exception)
					{
					}
				}
			}

			return conv;
		}

		/// <summary>
		/// Drops a table qualifier before the first dot, so "t.Price" is looked up as "Price". It
		/// returns the requested attribute of the first column matching case-insensitively, and ""
		/// when none matches or any exception occurs.
		/// </summary>
		private String getAttributeValue(ItemList<ColumnInfo2> attributes, String attributeName, String attributeType)
		{
			int iDot;
			try
			{
				iDot = attributeName.IndexOf('.');
				if (iDot > -1)
				{
					attributeName = StringUtil.SubstringFrom(attributeName, iDot + 1);
				}

				EntryEnumerator<ColumnInfo2> t = attributes.ToEnumerator();
				try
				{
					while (t.MoveNext())
					{
						ColumnInfo2 cal = t.Current;

						String calName = MetadataBuilder.GetColumnName(cal);
						if (StringUtil.EqualsIgnoreCase(attributeName, calName))
						{
							return cal.GetAttribute(attributeType);
						}
					}
				}
				finally
				{
					if (t != null)
					{
						t.Dispose();
					}
				}
			}
			catch (System.Exception)
			{
			}
			return "";
		}

		/// <summary>
		/// Stores the value under the name without its '#' suffix. When disallowNonKeyInWhere is
		/// true and the key already exists, values gather into a list: Id=1 then Id=2 gives ["1",
		/// "2"], and a third value is appended. Otherwise the new value replaces the old one.
		/// </summary>
		private void addQueryParameter(NameTable headers, String attributeName, String value, bool disallowNonKeyInWhere)
		{
			String cutName = stripColumnSuffix(attributeName);
			if (headers.ContainsKey(cutName) && disallowNonKeyInWhere)
			{
				Object existingValue = headers.Get(cutName);
				if (existingValue is ItemList<string>)
				{
					((ItemList<string>)existingValue).Add(value);
				}
				else
				{
					String strExistingValue = (String)existingValue;
					headers.RemoveKey(cutName);
					ItemList<string> tem = new ItemList<string>();
					tem.Add(strExistingValue);
					tem.Add(value);
					headers.Put(cutName, tem);
				}
			}
			else
			{
				headers.Put(cutName, value);
			}
		}

		/// <summary>
		/// Cuts at the first '#': "Name#2" becomes "Name", and a name without '#' is returned as
		/// is.
		/// </summary>
		private String stripColumnSuffix(String s)
		{
			String str;
			if (s.Contains("#"))
			{
				str = StringUtil.Substring((s), 0, s.IndexOf('#'));
			}
			else
			{
				str = s;
			}
			return str;
		}

		private NamedValue getParameterByName(ItemList<NamedValue> parameters, String parameterName)
		{
			NamedValue t = DataTypeHelper.FindParameter(parameters, parameterName);
			return t;
		}

		/// <summary>
		/// Chooses how results are shaped. With ResultsIncludeSchema set, the fetched rows describe
		/// themselves. SELECT and DeleteBy get a schema-aware reader, and every other statement is
		/// treated as a non-query that reports one affected row.
		/// </summary>
		private DataReaderBase executeXSqlQuery(bool schemaOnly, int flags, ItemList<NamedValue> parameters, int[] iRowCount)
		{
			DataReaderBase temp;

			if (ConnectorSetup.ConnectionSettings.IsSet("ResultsIncludeSchema"))
			{
				ItemList<ColumnInfo2> result = this.getDataSet(schemaOnly, parameters);
				// A first row carrying @isnonquery marks a non-query result. It is kept as the
				// table's last results, and its affectedrows attribute becomes the row count.
				if (result.Size() > 0 && result.Get(0).GetAttribute("@isnonquery") != null)
				{
					this.connection.SetLastResults(this.tableName, result);
					iRowCount[0] = BoolParser.ParseInt(result.Get(0).GetAttribute("affectedrows"));
					temp = new ListDataReader(iRowCount[0]);
				}
				else
				{
					temp = new ResultSetReader((List<ColumnInfo2>)result, this.connection);
				}
			}
			else if (this.statement.GetSelect() != null || this.statement.GetDeleteBy() != null)
			{
				ColumnInfo2 row = null;
				DataReaderBase vt = null;
				ItemList<ColumnInfo2> result = new ItemList<ColumnInfo2>();
				ItemList<ColumnInfo2> schema = new ItemList<ColumnInfo2>();
				// Column schemas for the main table and every joined table, keyed by lowercased
				// name, are handed to SchemaDataReader2.
				EntryMap<string, ItemList<ColumnInfo2>> allSchemas = new EntryMap<string, ItemList<ColumnInfo2>>();
				if (this.tableName != null && this.tableName.Length > 0)
				{
					schema = this.connection.GetColumnsByMode(this.tableName, 0);
					allSchemas.Put(this.tableName.ToLower(), schema);
					if (this.statement.GetSelect() != null && this.statement.GetSelect().Joins.Size() > 0)
					{
						EntryEnumerator<JoinItem> io = this.statement.GetSelect().Joins.ToEnumerator();
						try
						{
							while (io.MoveNext())
							{
								JoinItem join = io.Current;

								allSchemas.Put(join.TableName.ToLower(), this.connection.GetColumnsByMode(join.TableName, 0));
							}
						}
						finally
						{
							if (io != null)
							{
								io.Dispose();
							}
						}
					}
				}

				// A single SCOPE_IDENTITY() with no table returns the connection's last result set
				// without any request, or an empty reader if there is none.
				if (this.tableName.Equals("") && this.statement.GetSelect() != null && this.statement.GetSelect().Columns.Size() == 1 && (this.statement.GetSelect().Columns.Get(0) is SqlFunction2) && this.statement.GetSelect().Columns.Get(0).Name.ToUpper().Equals("SCOPE_IDENTITY"))
				{
					result = this.connection.GetLastResultSet();
					if (result == null)
					{
						return new ListDataReader();
					}
				}
				else
				{
					if (this.statement.GetDeleteBy() != null)
					{
						result = this.getDataSet(schemaOnly, parameters);
						GetDeletedStatement deleteBy = this.statement.GetDeleteBy();
						if (result.Size() > 0)
						{
							// The DELETEBY attribute of the first row is a comma-separated key
							// list. Each key is appended as a column to the DeleteBy statement.
							String keys = result.Get(0).GetAttribute("DELETEBY");
							if (keys != null && keys.Length > 0)
							{
								String[] bd = CoreHelpers.SplitAndTrim((keys), true, ",");
								for (int z = 0; z < bd.Length; z++)
								{
									String key = bd[z];
									deleteBy.Columns.Add(new SqlArgument(key));
								}
							}
						}
					}
					else
					{
						// With flags equal to 2 and a known schema, no request is sent and the
						// reader gets an empty row list.
						if (flags != 2 || schema.Size() == 0)
						{
							// Queries over last results reuse the rows stored by an earlier
							// statement. If the first stored row lacks any selected column, the
							// WHERE clause is rebuilt from that row's key values and the table is
							// queried again.
							if (this.statement.GetSelect().UsesLastResults)
							{
								result = this.connection.GetLastResults(this.tableName);
								if (result != null && result.Size() > 0)
								{
									bool nullAllowed = false;
									row = result.Get(0);
									
									EntryEnumerator<SqlArgument> RJ = this.statement.GetSelect().Columns.ToEnumerator();
									try
									{
										while (RJ.MoveNext())
										{
											SqlArgument colName = RJ.Current;

											if (row.GetAttribute(colName.Name) == null)
											{
												nullAllowed = true;
												break;
											}
										}
									}
									finally
									{
										if (RJ != null)
										{
											RJ.Dispose();
										}
									}

									if (nullAllowed)
									{
										this.statement.GetSelect().UsesLastResults = false;
										QueryDefinition fixedStmnt = this.buildKeyQuery(this.tableName, schema, row);
										this.statement.GetSelect().Where = fixedStmnt.GetSelect().Where;
										result = this.getDataSet(schemaOnly, parameters);
									}
								}
							}
							else
							{
								result = this.getDataSet(schemaOnly, parameters);
							}
						}
					}
				}

				vt = new SchemaDataReader2((List<ColumnInfo2>)result, allSchemas, this.statement.Statement, this.connection);
				// Set after any getDataSet call above, so the reader picks up paging state
				// recorded by this request.
				vt.Owner = this.connection.nextPageState;
				temp = vt;
			}
			else
			{
				ItemList<ColumnInfo2> result = this.getDataSet(schemaOnly, parameters);
				if (this.connection.QueryCache != null)
				{
					// Writes invalidate the table's cached queries before the results are stored
					// as last results.
					this.connection.QueryCache.Invalidate(this.tableName);
				}
				this.connection.SetLastResults(this.tableName, result);
				iRowCount[0] = 1;
				temp = new ListDataReader(iRowCount[0]);
			}
			return temp;
		}

		/// <summary>
		/// Builds a key lookup from one row and parses it, so that the caller can take its WHERE
		/// clause. Key columns typed int or long are written unquoted and all other types are
		/// quoted. For example, keys Id=5 and Code=a'b give SELECT * FROM [T] WHERE [Id] = 5 AND
		/// [Code] = 'a''b'.
		/// </summary>
		private QueryDefinition buildKeyQuery(String tableName, ItemList<ColumnInfo2> tableMetaData, ColumnInfo2 data)
		{
			StringBuilder sql = new StringBuilder();
			sql.Append("SELECT * FROM [").Append(escapeIdentifier(tableName)).Append("] WHERE ");

			bool first = true;
			
			EntryEnumerator<ColumnInfo2> _i = tableMetaData.ToEnumerator();
			try
			{
				while (_i.MoveNext())
				{
					ColumnInfo2 attribute = _i.Current;

					if (!MetadataBuilder.GetIsKey(attribute))
					{
						continue;
					}

					if (!first)
					{
						sql.Append(" AND ");
					}
					String attributeName = MetadataBuilder.GetColumnName(attribute);
					sql.Append("[").Append(escapeIdentifier(attributeName)).Append("] = ");

					System.
					Type rsbDataType = DataTypeHelper.ParseType(attribute.GetAttribute("systemdatatype"));
					if (rsbDataType != null && ((rsbDataType == typeof(int)) || (rsbDataType == typeof(long))))
					{
						sql.Append(data.GetAttribute(attributeName));
					}
					else
					{
						sql.Append("'").Append(escapeLiteral(data.GetAttribute(attributeName))).Append("'");
					}

					first = false;
				}
			}
			finally
			{
				if (_i != null)
				{
					_i.Dispose();
				}
			}
			QueryDefinition t = QueryDefinition.Parse(sql.ToString());
			return t;
		}

		private static String escapeIdentifier(String name)
		{
			// Doubles closing brackets, so "a]b" becomes "a]]b"; null is passed through.
			return name == null ? name : name.Replace("]", "]]");
		}

		private static String escapeLiteral(String value)
		{
			// Doubles single quotes, so "O'Brien" becomes "O''Brien"; null is passed through.
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Lists the selected column names for command type 1 without EXEC; this is empty when the
		/// statement is not a SELECT. All other cases yield just "*".
		/// </summary>
		private ItemList<String> getExtendedAttributes()
		{
			ItemList<String> vector = new ItemList<String>();

			if (this.commandType == 1 && this.statement.GetExec() == null)
			{
				SelectQuery into = this.statement.GetSelect();
				if (into != null)
				{
					EntryEnumerator<SqlArgument> col = into.Columns.ToEnumerator();
					try
					{
						while (col.MoveNext())
						{
							SqlArgument expression = col.Current;

							vector.Add(expression.Name);
						}
					}
					finally
					{
						if (col != null)
						{
							col.Dispose();
						}
					}
				}
			}
			else
			{
				vector.Add("*");
			}
			ItemList<String> t = vector;

			return t;
		}

		/// <summary>
		/// When not parsing, or for commands that are neither type 1, EXEC nor CALL, the name comes
		/// from the QueryDefinition itself; otherwise it comes from the parsed Statement.
		/// </summary>
		private String getRealTableName()
		{
			String table;

			if (!this.parseSql)
			{
				table = this.statement.GetTableName();
			}
			else
			{
				if (this.commandType == 1 || this.statement.GetExec() != null)
				{
					table = this.statement.Statement.TableName;
				}
				else
				{
					if (this.statement.GetCall() != null)
					{
						table = this.statement.Statement.TableName;
					}
					else
					{
						table = this.statement.GetTableName();
					}
				}
			}
			return table;
		}

		/// <summary>
		/// Throws different error codes for a connection that is missing and one that is not open.
		/// </summary>
		private void checkConnection()
		{
			if (this.connection == null)
			{
				throw ErrorFactory2.CreateException(240);
			}
			else
			{
				if (!this.connection.IsOpen())
				{
					throw ErrorFactory2.CreateException(201);
				}
			}
		}
	}
}
