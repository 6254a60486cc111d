/*
 * Runs parsed SQL requests against a given service through four commands: a plain request, an
 * entity delete, an option-set value delete and an execute call. Every Oz passes the service to g
 * and calls Q before its own work, and three of the four hand DY errors to i instead of letting
 * them leave Oz. DeleteCommand turns a DELETE into a single key delete or, when it has a SELECT,
 * into batched requests, while OptionSetDeleteCommand checks table, column and value with two
 * lookup requests first. The delete commands pass themselves to Ob and gather the returned rows
 * through Fk into a collection cleared before each request, then write success counts through G.
 */
namespace rms220i
{
	using System;
	using EvdeFen.Sql;

	/// <summary>
	/// Sends an ItH request with cgv and, unlike the other commands here, does not catch DY.
	/// </summary>
	internal class ServiceRequestCommand : MLN, RY
	{
		public string Fl()
		{
			return null;
		}

		public void Oz(MxH service)
		{
			this.g(service);
			Q();
			service.hq(new ItH(), cgv);
		}
	}

	internal class DeleteCommand : MLN, RY, us
	{
		/// <summary>
		/// Filled by Fk; DeleteSingle clears it before its one request, while DeleteBulk clears it
		/// once before all batches so U receives the rows of every batch.
		/// </summary>
		internal MsC results = new MsC();

		public string Fl()
		{
			return "";
		}

		public void Oz(MxH service)
		{
			this.g(service);
			Q();
			try
			{
				ExecuteDelete(service, cgy);
			}
			catch (DY ex)
			{
				i(ex);
			}
		}

		private void ExecuteDelete(MxH service, MLj requests)
		{
			try
			{
				// Statements other than DELETE fall through and nothing is sent; a DELETE without
				// a SELECT takes the single-key path, otherwise the bulk path.
				SqlStatement statement = cgs.GetStatement();
				if (statement is SqlDeleteStatement)
				{
					SqlDeleteStatement delete = cgs.GetDelete();
					if (delete.GetSelect() == null)
					{
						DeleteSingle(delete, requests);
					}
					else
					{
						// Bulk deletes are refused only when a server version is known and is
						// below 6.0. The version is compared as a number.
						string serverVersion = cgv.tq("_persist_serverversion");
						Version parsedVersion;
						// For example "10.0" would sort below "6.0" as text but parses as version
						// 10.0 and is allowed, while an unparsable value such as "5x" falls back
						// to text comparison and is refused.
						if (!AC.OJ(serverVersion) && (Version.TryParse(serverVersion, out parsedVersion) ? parsedVersion < new Version(6, 0) : serverVersion.CompareTo("6.0") < 0))
						{
							throw new DY("CoreException", "Upsert queries (UPDATE-SELECT) are not supported in CRM 2011.");
						}
						DeleteBulk(delete, requests);
					}
				}
			}
			catch (DY ex)
			{
				throw ex;
			}
		}

		internal bH GetTableInfo(SqlDeleteStatement delete)
		{
			SqlTable table = delete.GetTable();
			string schema = table.GetSchema();
			string catalog = table.GetCatalog();
			bH tableInfo = new bH(qe.x(cgt, catalog, schema, table.GetName()));
			return tableInfo;
		}

		/// <summary>
		/// Handles only a WHERE of the form keyColumn = literal; any other shape leaves handled
		/// false and ends in the "Id must be specified" error.
		/// </summary>
		private void DeleteSingle(SqlDeleteStatement delete, MLj requests)
		{
			try
			{
				bool handled = false;
				bH tableInfo = GetTableInfo(delete);
				SqlConditionNode condition = delete.GetCriteria();
				if (condition is SqlCriteria)
				{
					SqlCriteria criteria = (SqlCriteria) condition;
					string op = criteria.GetOperatorAsString();
					// Only "=" with a column on the left and a literal on the right qualifies; AND
					// chains, reversed operands or parameters do not.
					if (op.Equals("=") && criteria.GetLeft() is SqlGeneralColumn && criteria.GetRight() is SqlValueExpression)
					{
						SqlGeneralColumn column = (SqlGeneralColumn) criteria.GetLeft();
						if (tableInfo.w(column.GetColumnName()).GetIsKey())
						{
							SqlValueExpression valueExpression = (SqlValueExpression) criteria.GetRight();
							string id = valueExpression.Evaluate().GetValueAsString(null);
							RY request = null;
							if (AC.tx(delete.GetTableName(), "listmember") || AC.tx(delete.GetTableName(), "campaignitem"))
							{
								ColumnInfo columnInfo = tableInfo.w(column.GetColumnName());
								// For these two tables the id is a combined key, e.g. "A|B" with
								// extraCombineKey "x" gives 2 parts = 1 column + 1, so
								// SourceColumnName gets "A" and x gets "B".
								string[] keyParts = AC.tz(id, "|");
								string[] keyColumns = AC.tz(columnInfo.GetExtraInfo("extraCombineKey"), ",");
								if (keyParts.Length == keyColumns.Length + 1)
								{
									cgv.bt(columnInfo.GetExtraInfo("SourceColumnName"), keyParts[0]);
									for (int i = 0; i < keyColumns.Length; i++)
									{
										cgv.bt(keyColumns[i], keyParts[i + 1]);
									}
								}
								// When the part count does not match, no key values are set but
								// the request is still chosen and sent.
								if (AC.tx("listmember", delete.GetTableName()))
								{
									request = requests.IX();
								}
								else if (AC.tx("campaignitem", delete.GetTableName()))
								{
									request = requests.Ip();
								}
							}
							else
							{
								// Other tables send the plain id plus the entity name derived from
								// the table name by D.f.
								request = requests.Ie();
								cgv.bt(IHN.AU, id);
								string tableName = delete.GetTableName();
								string entityName = D.f(tableName);
								cgv.bt(IHN.e, entityName);
							}
							results.Clear();
							((MxM) G).Ob(request, cgv, this);
							int succeeded = 0;
							int index = 0;
							// The first row reporting failure throws with its errormessage, so the
							// later loop only ever sees successful rows.
							while (index < results.a())
							{
								MxL row = (MxL) results.L(index);
								if (AC.tt(row.f("success"), false))
								{
									succeeded++;
								}
								else
								{
									throw new DY("CoreException", row.f("errormessage"));
								}
								index++;
							}
							// The total count is written before the per-row entries, each of which
							// repeats the single requested id.
							G.hr("@affectedrows", succeeded + "");
							G.te();
							index = 0;
							while (index < results.a())
							{
								MxL row = (MxL) results.L(index);
								bool success = AC.tt(row.f("success"), false);
								if (success)
								{
									G.hr("@affectedrows", "1");
									G.hr("Id", id);
									G.hr("success", "true");
									G.te();
								}
								index++;
							}
							handled = true;
						}
					}
				}
				if (!handled)
				{
					throw IMv.H("CoreException", "The Id must be specified to delete an entity in Dynamics CRM.", new object[0]);
				}
			}
			catch (DY ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new DY("CoreException", MqD.w(ex), ex);
			}
		}

		private void DeleteBulk(SqlDeleteStatement delete, MLj requests)
		{
			try
			{
				int batchSize = N();
				string tableName = delete.GetTableName();
				if (AC.tx(tableName, "listmember") || AC.tx(tableName, "campaignitem"))
				{
					throw IMv.H("ExecuteDeleteException", "The table '{0}' does not support BULK operations.", new object[] {tableName});
				}
				SqlQueryStatement select = delete.GetSelect();
				bH tableInfo = GetTableInfo(delete);
				MwY[] rows = c(select.GetTableName());
				int rowCount = rows.Length;
				// Rounds up: 250 rows with batchSize 100 gives 250 % 100 = 50, so 2 + 1 = 3
				// batches covering rows 0–99, 100–199 and 200–249.
				int batchCount = (rowCount % batchSize != 0) ? rowCount / batchSize + 1 : rowCount / batchSize;
				string keyColumn = "";
				SqlCollection<SqlColumn> columns = select.GetColumns();
				// The first selected column that the table metadata marks as key supplies the ids;
				// if none is a key, keyColumn stays empty.
				for (int i = 0; i < columns.Size(); i++)
				{
					SqlColumn column = columns.Get(i);
					if (tableInfo.w(column.GetColumnName()).GetIsKey())
					{
						keyColumn = column.GetColumnName();
						break;
					}
				}
				results.Clear();
				// The same request object is sent once per batch; only the values FillBatch puts
				// into cgv change between sends.
				RY request = requests.Iv();
				for (int i = 0; i < batchCount; i++)
				{
					FillBatch(rows, i * batchSize, (i + 1) * batchSize - 1, keyColumn, delete);
					((MxM) G).Ob(request, cgv, this);
				}
				U(results);
			}
			catch (DY ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				throw new DY("CoreException", MqD.w(ex), ex);
			}
		}

		/// <summary>
		/// Writes one batch into cgv as indexed entity name and id pairs plus an entitycount;
		/// nothing is written when first lies past the end of rows.
		/// </summary>
		private void FillBatch(MwY[] rows, int first, int last, string keyColumn, SqlDeleteStatement delete)
		{
			if (rows.Length >= first)
			{
				int count = 0;
				string tableName = delete.GetTableName();
				// last can point past the array on the final batch; the i < rows.Length bound
				// clamps it, e.g. rows 200–249 when last is 299.
				for (int i = first; i <= last && i < rows.Length; i++)
				{
					MwY row = rows[i];
					string id = row.tq(keyColumn);
					string entityName = D.f(tableName);
					// Indices restart at zero for each batch, so a batch of n rows fills slots 0
					// to n−1 and entitycount carries n.
					cgv.Ot(IHN.e, entityName, count);
					cgv.Ot(IHN.t, id, count);
					count++;
				}
				cgv.bt("entitycount", count + "");
			}
		}

		/// <summary>
		/// Each returned row is cast to Mws and its f() result is kept for counting after Ob
		/// returns.
		/// </summary>
		public void Fk(MwY row)
		{
			MxL result = ((Mws) row).f();
			results.Add(result);
		}
	}

	internal class OptionSetDeleteCommand : MLN, RY, us
	{
		/// <summary>
		/// Shared by Fk and all three requests in DeleteOptionSetValue, so each request clears it
		/// before sending.
		/// </summary>
		private MsC rows;

		public OptionSetDeleteCommand()
		{
			rows = new MsC();
		}

		public string Fl()
		{
			return "";
		}

		public void Fk(MwY row)
		{
			rows.Add(row);
		}

		public void Oz(MxH service)
		{
			this.g(service);
			Q();
			try
			{
				DeleteOptionSetValue();
			}
			catch (DY ex)
			{
				i(ex);
			}
		}

		private void DeleteOptionSetValue()
		{
			SqlDeleteStatement delete = cgs.GetDelete();
			if (delete.GetSelect() == null)
			{
				// After MLN.T, the table, column and option value are read back from cgv by name.
				MLN.T(cgs, cgv);
				string tableName = cgv.tq("Table");
				string columnName = AC.sq(cgv.tq("ColumnName"));
				string optionSetInt = cgv.tq("OptionSetInt");
				// OptionSetInt is checked before ColumnName, so a statement missing both reports
				// the OptionSetValue error.
				if (AC.OJ(optionSetInt))
				{
					throw new DY("CoreException", "The Column 'OptionSetValue' is invalid.");
				}
				if (AC.OJ(columnName))
				{
					throw new DY("CoreException", "The 'ColumnName' must specified.");
				}
				// Without a table, only the column name is sent and no membership or value checks
				// are made.
				if (AC.OJ(tableName))
				{
					cgv.bt(IHN.Vb, columnName);
				}
				else
				{
					string entityName = D.f(tableName);
					Hzs<string, string> columns = GetTableColumns(entityName);
					// Membership is tested against internal column names, the keys of the map
					// built by GetTableColumns.
					if (!AC.OJ(columnName) && !columns.ContainsKey(columnName))
					{
						throw new DY("CoreException", AC.kL("The column {0} does not belong to the table {1}.", new string[] {columnName, entityName}));
					}
					HNz<string> values = GetOptionSetValues(entityName, columnName);
					// The value must match one of the column's option values exactly as a string,
					// e.g. "1" but not "01".
					if (!values.Contains(optionSetInt))
					{
						throw new DY("CoreException", AC.kL("The OptionSetInt '{0}' doesn't belong to Column '{1}'.", new string[] {optionSetInt, columnName}));
					}
					cgv.bt(IHN.e, entityName);
					cgv.bt(IHN.Vc, columnName);
				}
				cgv.bt(IHN.lJ, optionSetInt);
				// Cleared again because the two lookups above left their rows in the same
				// collection.
				rows.Clear();
				((MxM) G).Ob(cgy.rh(), cgv, this);
				int succeeded = 0;
				int index = 0;
				while (index < rows.a())
				{
					MwY row = (MwY) rows.L(index);
					if (AC.tt(row.tq("success"), false))
					{
						succeeded++;
					}
					else
					{
						throw new DY("CoreException", row.tq("errormessage"));
					}
					index++;
				}
				G.hr("@affectedrows", succeeded + "");
				G.te();
				index = 0;
				// Failures already threw in the first loop, so every row here writes one
				// TableName, ColumnName and OptionSetInt entry; TableName may be empty when no
				// table was given.
				while (index < rows.a())
				{
					MwY row = (MwY) rows.L(index);
					bool success = AC.tt(row.tq("success"), false);
					if (success)
					{
						G.hr("TableName", tableName);
						G.hr("ColumnName", columnName);
						G.hr("OptionSetInt", optionSetInt);
						G.te();
					}
					index++;
				}
			}
			else
			{
				// A DELETE with a SELECT is refused outright.
				throw new DY("CoreException", AC.kL("The table '{0}' does not support BULK operations.", new string[] {"OptionSetInfo"}));
			}
		}

		/// <summary>
		/// Maps internal column name to display name for entityName, skipping rows where either is
		/// empty; the table name is set on cgv itself.
		/// </summary>
		private Hzs<string, string> GetTableColumns(string entityName)
		{
			rows.Clear();
			cgv.bt("table", entityName);
			Hzs<string, string> columns = new Hzs<string, string>();
			((MxM) G).Ob(new Itt(), cgv, this);
			int index = 0;
			while (index < rows.a())
			{
				MwY row = (MwY) rows.L(index);
				string displayName = row.tq("crmdisplayname");
				string internalName = row.tq("InternalColumnName");
				if (!AC.OJ(displayName) && !AC.OJ(internalName))
				{
					columns.d(internalName, displayName);
				}
				index++;
			}
			Hzs<string, string> result = columns;
			return result;
		}

		/// <summary>
		/// Collects the non-empty OptionSetInt values returned for the column; tablename and
		/// columnname are set on a parameter object from G.tr(), not on cgv.
		/// </summary>
		private HNz<string> GetOptionSetValues(string entityName, string columnName)
		{
			rows.Clear();
			MwY parameters = G.tr();
			parameters.tv(cgv);
			parameters.bt("tablename", entityName);
			parameters.bt("columnname", columnName);
			HNz<string> values = new HNz<string>();
			((MxM) G).Ob(new MzL(), parameters, this);
			int index = 0;
			while (index < rows.a())
			{
				MwY row = (MwY) rows.L(index);
				string value = row.tq("OptionSetInt");
				if (!AC.OJ(value))
				{
					values.Add(value);
				}
				index++;
			}
			HNz<string> result = values;
			return result;
		}
	}

	internal class ServiceExecuteCommand : MLN, RY
	{
		public string Fl()
		{
			return "";
		}

		public void Oz(MxH service)
		{
			this.g(service);
			Q();
			try
			{
				((MxM) service).hX(cgy.rW(), cgv);
			}
			catch (DY ex)
			{
				i(ex);
			}
		}
	}
}
