/*
 * Runs INSERT and UPSERT statements against NetSuite records. O checks the statement and table,
 * then takes the input rows either from a source SELECT or from the statement's values. Ordinary
 * tables split these rows: rows carrying an internalid are merged into the records fetched by e,
 * and rows without one become inserts, while list and custom tables take their own paths. The
 * record bodies built by the O overloads and v are sent through Q with this object as the row
 * sink, or, for INSERT...SELECT, handed to S in batches with inserts first. Rows collected by GR
 * into C are written out by WriteResults through the context kept in queryContext.
 */
using System;
using System.Data.CData.NetSuite;
using System.Security.Cryptography;
using CData.Sql;

namespace dno160F
{
	internal class Npq : NcU, t, Ae
	{
        #region Variables

        /// <summary>
        /// Kept from O so WriteResults can emit one result record per response row through it.
        /// </summary>
        private NNv queryContext;
        #endregion

        #region Public Methods

        public string i()
		{
			string text = "";
			return text;
		}

		public void O(NNv context)
        {
            queryContext = context;
            this.E(context);
            // Only INSERT and UPSERT get past this check; both the VALUES form and the
            // SELECT-source form are handled.
            if (F.GetStatementType() != StatementType.INSERT && F.GetStatementType() != StatementType.UPSERT)
            {
                throw Nvo.v("500", "Unsupported request: {0}.", new object[1] { F.GetOriginal() });
            }
            // Default requestor; it is swapped for NwN when only an update record exists, and for
            // a put variant when that connection property is true.
            t requestor = new Npv();
			string listName = "";
			// Address itself is refused; edits go through its child tables, as the message says.
			if (hy.xd("Address", F.GetStatement().GetTableName()))
			{
				throw Nvo.v("500", "Address is not available for insert/update/delete operations. Use the appropriate child tables such as Customer_addressbookList to insert/update/delete addressses.", new object[1] { F.GetOriginal() });
			}
            TableInfo tableInformation;
            tableInformation = gh.d((IDataConnection)(context.me("connection")), (string)null, (string)null, F.GetStatement().GetTableName(), true, true);

            // Hidden tables are refused before any rows are read.
            if (tableInformation.GetIsHidden()) 
            {
                throw Nvo.v("Insert", "The table {0} is currently marked as hidden. To display child tables, set the IncludeChildTables connection property to True.", new object[1] { tableInformation.GetTableName() });
            }

            bool isCustomTable = hy.r(tableInformation.GetExtraInfo("other:iscustomtable"), false);
			bool fromSelect = false;
			// The list name comes from the table's other:listname extra info; a custom table whose
			// search name is GetList falls back to customValueList.
			if (!hy.ua(tableInformation.GetExtraInfo("other:listname")))
			{
				listName = tableInformation.GetExtraInfo("other:listname");
			}
            else if (isCustomTable && tableInformation.GetExtraInfo("other:searchname").Equals("GetList"))
			{
                listName = "customValueList";
            }

            string customInternalId = "";
			if (isCustomTable)
			{
				customInternalId = tableInformation.GetExtraInfo("other:internalid");
			}
			string namespaceURI = tableInformation.GetExtraInfo("other:namespaceuri");
			NDL<string> insertRecords = new NDL<string>();
			NDL<string> updateRecords = new NDL<string>();
			NDL<ColumnInfo> columns = new NDL<ColumnInfo>();
			NDL<string> columnNames = new NDL<string>();
			Lt<string, string> columnMap = new Lt<string, string>();
            N(columns, columnNames, columnMap, context, tableInformation.GetTableName());
            // Holds the single row parsed from VALUES unless a source SELECT replaces the whole
            // array.
            NhS[] rows = new NhS[1];
			string sourceTable = "";
            // INSERT or UPSERT with a SELECT source reads its rows from the source table via X and
            // sets fromSelect, so results go through S batches instead of a single request.
            if ((F.GetStatementType() == StatementType.INSERT && F.GetInsert().GetSelect() != null) || (F.GetStatementType() == CData.Sql.StatementType.UPSERT && F.GetUpsert().GetSelect() != null))
			{
				if (F.GetStatementType() == StatementType.INSERT)
				{
					sourceTable = F.GetInsert().GetSelect().GetTableName();
				}
				else
				{
					sourceTable = F.GetUpsert().GetSelect().GetTableName();
				}
				rows = X(sourceTable);
				fromSelect = true;
			}
			else
			{
				NpD parser = new NpD();
				parser.b(F.GetStatement().GetTable().GetAlias(), gh.d((IDataConnection)bdb, (string)null, (string)null, F.GetStatement().GetTableName(), true, true));
				parser.r(F.GetStatement().GetTable().GetAlias(), gh.h(context, F.GetStatement().GetTableName()));
				parser.r(bdb);
				rows[0] = parser.E(F.GetStatement(), R);
			}
			// Stays 1 unless a list table yields exactly one existing record; then it becomes the
			// largest value count among that record's list keys.
			int listCount = 1;
			// Custom tables without a list name skip the existing-record lookup: every row goes
			// into CustomRecord insert records, and updateRecords stays empty.
			if (isCustomTable && listName.Equals(""))
			{
                insertRecords = O(columns, "CustomRecord", namespaceURI, tableInformation.GetTableName(), customInternalId, rows);
			}
			else
			{
				string recordType = tableInformation.GetTableName();
				if (!hy.ua(listName))
				{
					bda.cF("listnames", listName);
					// List tables are named parent_list, so the record type is the text before the
					// first '_'; Customer_addressbookList gives Customer.
					if (tableInformation.GetTableName().IndexOf('_') > -1)
					{
						recordType = tableInformation.GetTableName().Substring(0, tableInformation.GetTableName().IndexOf('_'));
					}
				}
				NwB recordDefinition = null;
				if (isCustomTable)
				{
					recordDefinition = h("customList");
				}
				else
				{
					recordDefinition = h(recordType);
				}
                NDL<NhS> existingRows = new NDL<NhS>();
                NDL<NhS> newRows = new NDL<NhS>();
				Lt<string, NhS> existingById = new Lt<string, NhS>();
				// Parsed rows built from the input rows with the column map; for list tables they
				// are the only rows sent, all as new rows.
				NDL<NhS> parsedRows = O(columnMap, rows, recordDefinition, listName);
				if (!hy.ua(listName))
				{
					newRows = parsedRows;
				}
				else
				{
					NDL<string> internalIds = new NDL<string>();
					if (!isCustomTable)
					{
						// Rows with an internalid contribute distinct ids for the lookup; rows
						// without one become new rows.
						for (int i = 0; i < rows.Length; i++)
						{
							NhS row = rows[i];
							if (!hy.ua(row.mF("internalid")))
							{
								if (!internalIds.Contains(row.mF("internalid")))
								{
									internalIds.Add(row.mF("internalid"));
								}
							}
							else
							{
								newRows.Add(row);
								// The new row takes the values of the parsed row at the same
								// position among new rows, keeping each value's position; this
								// runs only while such a parsed row exists.
								if (parsedRows.k() >= newRows.k())
								{
									NhS target = newRows.j();
									NhS source = parsedRows.g(newRows.k() - 1);
									string[] keys = source.mB();
									for (int j = 0; j < keys.Length; j++)
									{
										for (int k = 0; k < source.mS(keys[j]); k++)
										{
											target.Hc(keys[j], source.cB(keys[j], k), k);
										}
									}
								}
							}
						}
					}
					// Existing records are fetched only when some id was collected, or for custom
					// tables; e also fills listColumns with the names treated as repeating list
					// values.
					if (internalIds.k() > 0 || isCustomTable)
					{
						NDL<string> listColumns = new NDL<string>();
						existingById = e(columns, recordDefinition, tableInformation, internalIds, listColumns, this, listName, isCustomTable);
						Lt<string, NDL<NhS>> childRowsById = new Lt<string, NDL<NhS>>();
						for (int l = 0; l < rows.Length; l++)
						{
							NhS row = rows[l];
							// For custom tables, every input row is reduced to value, isinactive
							// and abbreviation and gathered under the single key customList.
							if (isCustomTable)
							{
								NDL<NhS> childRows = null;
								if (childRowsById.b() > 0)
								{
									childRows = childRowsById.E("customList");
								}
								else
								{
									childRows = new NDL<NhS>();
									childRowsById.E("customList", childRows);
								}

								NhS listRow = R.me();
								listRow.cF("value", row.mF("value"));
								listRow.cF("isinactive", row.mF("isinactive"));
								listRow.cF("abbreviation", row.mF("abbreviation"));
								childRows.Add(listRow);
							}
							else if (internalIds.Contains(row.mF("internalid")))
							{
								NDL<NhS> childRows = new NDL<NhS>();
								if (childRowsById.ContainsKey(row.mF("internalid")))
								{
									childRows = childRowsById.E(row.mF("internalid"));
								}
								for (int m = 0; m < parsedRows.k(); m++)
								{
									NhS parsed = parsedRows.g(m);
                                    if (parsed.cB("internalid", 0).Equals(row.mF("internalid")))
                                    {
                                        string[] keys = parsed.mB();
                                        for (int j = 0; j < keys.Length; j++)
                                        {
                                            for (int k = 0; k < parsed.mS(keys[j]); k++)
                                            {
                                                row.Hc(keys[j], parsed.cB(keys[j], k), k);
                                            }
                                        }
                                    }
								}
								childRows.Add(row);
								childRowsById.E(row.mF("internalid"), childRows);
							}
						}
                        MergeRows(existingById, childRowsById, listColumns);
                    }
				}
				existingRows = Y(existingById);
				// Without a list name, T receives the existing and the new rows together with the
				// column data.
				if (listName.Equals(""))
				{
                    T(columnMap, tableInformation.GetTableName(), this, columnNames, columns, existingRows, newRows);
                }
                else if (existingRows != null && existingRows.k() == 1)
                {
                    NhS existing = existingRows.I(0);
					string[] keys = existing.mp(listName + "_*");
					string[] listKeys = keys;
					foreach (string key in listKeys)
					{
						int count = existing.mS(key);
						if (count > listCount)
						{
							listCount = count;
						}
					}
                }
                // Update records come from existing rows and insert records from new rows; custom
                // tables also pass their internalid extra info.
                updateRecords = v(columns, recordDefinition, existingRows, namespaceURI, isCustomTable ? tableInformation.GetExtraInfo("other:internalid") : "", "");
				insertRecords = v(columns, recordDefinition, newRows, namespaceURI, isCustomTable ? tableInformation.GetExtraInfo("other:internalid") : "", "");
			}
			bool usePut = false;
			// usePut is false unless the kB connection property is set and reads as true.
			if (!hy.ua(bdb.GetConnectionProperty(Nvw.kB)))
			{
				usePut = hy.r(bdb.GetConnectionProperty(Nvw.kB), false);
			}
			if (!fromSelect)
			{
				// Only the first built record is sent: an insert record if one exists, otherwise
				// the first update record, sent with NwN.
				if (insertRecords.k() > 0)
				{
					bda.cF("record#", insertRecords.g(0));
				}
				else
				{
					bda.cF("record#", updateRecords.g(0));
					requestor = new NwN();
				}
				// Put mode swaps Npv for Npw and NwN for Nwe; the checks run in order, and none of
				// the replacements matches a later check.
				if (usePut)
				{
					if (requestor is Npv)
					{
						 requestor = new Npw();
                    }

                    if (requestor is NwN)
					{
						requestor = new Nwe();
					}

                    if (requestor is NwX)
					{
						requestor = new NwD();
					}
				}
				C.Clear();
				Q(requestor, context, bda, this);
				// In put mode g writes the results for the table; otherwise WriteResults emits
				// them, tagging list tables with listCount.
				if (usePut)
				{
                    g(tableInformation.GetTableName(), true);
				}
				else
				{
					WriteResults(!hy.ua(listName), listCount.ToString());
				}
			}
			else
			{
				// requestor is still Npv here, so INSERT keeps Npv and UPSERT uses NwX.
				if (F.GetStatementType() == StatementType.INSERT && !(requestor is NwX))
				{
					requestor = new Npv();
                }
                else
				{
					requestor = new NwX();
				}
				// The firstBatch flag passed to S is true only for whichever S call runs first.
				bool firstBatch = true;
				if (insertRecords.k() > 0)
				{
					S(tableInformation.GetTableName(), requestor, insertRecords, this, true, hy.ua(listName), sourceTable);
					firstBatch = false;
				}
				if (updateRecords.k() > 0)
				{
					S(tableInformation.GetTableName(), new NwN(), updateRecords, this, firstBatch, hy.ua(listName), sourceTable);
				}
			}
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Folds grouped child rows into the record for their id, creating a row holding just
        /// internalid when none was fetched. Values of list columns (matched in lowercase) are
        /// appended after the target's existing ones: offset is the largest value count among
        /// listColumns, and child i's value l goes to offset + i + l. So with offset 2 and one
        /// value per child, children 0 and 1 land at 2 and 3. Other fields overwrite the target
        /// when they differ.
        /// </summary>
        private void MergeRows(Lt<string, NhS> existingById, Lt<string, NDL<NhS>> childRowsById, NDL<string> listColumns)
        {
            NDt keys = childRowsById.u();
            while (keys.mZ())
            {
                string id = (string)keys.ma();
                NDL<NhS> childRows = childRowsById.E(id);
                NhS target = existingById.E(id);
                if (target == null)
                {
                    target = R.me();
                    target.cF("internalid", id);
                    existingById.E(id, target);
                }
                int offset = 0;
                for (int i = 0; i < listColumns.k(); i++)
                {
                    if (target.mS(listColumns.g(i)) > offset)
                    {
                        offset = target.mS(listColumns.g(i));
                    }
                }

                for (int i = 0; i < childRows.k(); i++)
                {
                    NhS child = childRows.g(i);
                    string[] names = child.mB();
                    for (int j = 0; j < names.Length; j++)
                    {
                        if (listColumns.Contains(names[j].ToLower()))
                        {
                            for (int l = 0; l < child.mS(names[j]); l++)
                            {
                                target.Hc(names[j], child.cB(names[j], l), offset + i + l);
                            }
                        }
                        else if (!child.mF(names[j]).Equals(target.mF(names[j])))
                        {
                            target.cF(names[j], child.mF(names[j]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each row gathered in C, copies its content onto R.mH() and writes one record to
        /// queryContext, adding netsuite:internalid from baseref_internalid when present and
        /// netsuite:listid for list tables.
        /// </summary>
        private void WriteResults(bool isList, string listId)
        {
            for (int i = 0; i < C.k(); i++)
            {
                NhS result = C.g(i);
                Nee source = ((NhL)(object)result).E();
                Nee target = ((NhL)(object)R.mH()).E();
                target.t(source.W());
                if (!hy.ua(result.mF("baseref_internalid")))
                {
                    queryContext.eL("netsuite:internalid", result.mF("baseref_internalid"));
                }

                if (isList)
                {
                    queryContext.eL("netsuite:listid", listId);
                }

                queryContext.mc();
            }
        }
        #endregion

        /// <summary>
        /// Passed as this to Q; each row handed over is appended to C.
        /// </summary>
        public void GR(NhS row)
        {
            C.Add(row);
        }
    }
}
