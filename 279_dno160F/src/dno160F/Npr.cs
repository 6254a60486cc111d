/*
 * Carries out an SQL UPDATE. O checks the statement and target table, gathers column metadata,
 * turns the source rows into request records and sends them through an operation object. Rows come
 * from the statement itself or from a SELECT feeding the update. For tables with list columns, a
 * merge step folds each row's values into per-record lists. In the single-row case, results
 * collected through GR into base.C are read back by UpdateResults; multi-row work goes to S.
 */
using EvdeFen.Sql;
using Oz;
using Oz.Sql;
using System;

namespace dno160F {
	internal class Npr : NcU, t, Ae {

		private NNv context;

		public string i() {
			string a = "";
			return a;
		}

		public void O(NNv a) {
			context = a;
			E(a);
			bool skip = this.F.GetStatementType() == EvdeFen.Sql.StatementType.UPDATE;
			if (!skip) {
				throw Nvo.v("500", "Unsupported request: {0}.", new object[] { this.F.GetOriginal() });
			}
			skip = !hy.xd("Address", this.F.GetStatement().GetTableName());
			if (!skip) {
				throw Nvo.v("500", "Address is not available for insert/update/delete operations. Use the appropriate child tables such as Customer_addressbookList to insert/update/delete addressses.", new object[] { this.F.GetOriginal() });
			}
			EvdeFen.Sql.TableInfo table = gh.d((EvdeFen.Sql.IDataConnection) a.me("connection"), (string) null, (string) null, this.F.GetStatement().GetTableName(), true, true);
			string tableName = table.GetTableName();
			skip = !table.GetIsHidden();
			if (!skip) {
				throw Nvo.v("500", "The table {0} is currently marked as hidden. To display child tables, set the IncludeChildTables connection property to True.", new object[] { tableName });
			}
			bool isCustom = hy.r(table.GetExtraInfo("other:iscustomtable"), false);
			string customId = "";
			skip = !isCustom;
			if (!skip) {
				customId = table.GetExtraInfo("other:internalid");
			}
			NDL<string> records = new NDL<string>();
			NDL<EvdeFen.Sql.ColumnInfo> columns = new NDL<EvdeFen.Sql.ColumnInfo>();
			NDL<string> columnNames = new NDL<string>();
			Lt<string, string> columnMap = new Lt<string, string>();
			string listName = "";
			// listName comes from the table's other:listname extra info unless hy.ua holds for it.
			// Otherwise only custom tables whose searchname is GetList use customValueList, and
			// every other table keeps an empty listName.
			skip = hy.ua(table.GetExtraInfo("other:listname"));
			if (!skip) {
				listName = table.GetExtraInfo("other:listname");
			} else {
				skip = !isCustom || !table.GetExtraInfo("other:searchname").Equals("GetList");
				if (!skip) {
					listName = "customValueList";
				}
			}
			// N fills columns, columnNames and columnMap before tableName is replaced with
			// CustomRecord, so it still receives the real table name.
			this.N(columns, columnNames, columnMap, a, tableName);
			skip = !isCustom;
			if (!skip) {
				tableName = "CustomRecord";
			}
			string namespaceUri = table.GetExtraInfo("other:namespaceuri");
			NhS[] rows = new NhS[1];
			// With no SELECT feeding the update, exactly one row is built from the statement
			// through NpD. That build uses the table info from both bdb and the context. Otherwise
			// the rows come from X, given the SELECT's table name.
			skip = !(this.F.GetUpdate().GetSelect() == null);
			if (!skip) {
				NpD query = new NpD();
				query.b(this.F.GetStatement().GetTable().GetAlias(), gh.d((EvdeFen.Sql.IDataConnection) bdb, (string) null, (string) null, this.F.GetStatement().GetTableName(), true, true));
				query.r(this.F.GetStatement().GetTable().GetAlias(), gh.h(a, this.F.GetStatement().GetTableName()));
				query.r(bdb);
				rows[0] = query.E(this.F.GetStatement(), R);
			} else {
				rows = this.X(this.F.GetUpdate().GetSelect().GetTableName());
			}
			// baseName starts as the request table name. When hy.ua does not hold for listName, it
			// is cut to the text before the first underscore, so Customer_addressbookList becomes
			// Customer.
			string baseName = tableName;
			skip = !isCustom || !listName.Equals("");
			if (!skip) {
				records = O(columns, "CustomRecord", namespaceUri, table.GetTableName(), customId, rows);
			} else {
				skip = hy.ua(listName);
				if (!skip) {
					bda.cF("listnames", listName);
					skip = tableName.IndexOf('_') <= -1;
					if (!skip) {
						baseName = NgU.k(tableName, 0, tableName.IndexOf('_'));
					}
				}
				NwB listNode = null;
				skip = !isCustom;
				if (!skip) {
					listNode = this.h("customList");
				} else {
					listNode = this.h(baseName);
				}
				Lt<string, NhS> lists = new Lt<string, NhS>();
				NDL<NhS> entries = new NDL<NhS>();
				skip = hy.ua(listName);
				if (!skip) {
					NDL<string> listColumns = new NDL<string>();
					NDL<string> internalIds = new NDL<string>();
					for (int i = 0; i < rows.Length; i++) {
						skip = internalIds.Contains(rows[i].mF("internalid"));
						if (!skip) {
							internalIds.Add(rows[i].mF("internalid"));
						}
					}
					lists = this.e(columns, listNode, table, internalIds, listColumns, this, listName, isCustom);
					this.MergeListValues(lists, rows, listColumns, columnMap, listNode, isCustom);
				} else {
					entries = O(columnMap, rows, listNode, listName);
				}
				skip = !listName.Equals("");
				if (!skip) {
					T(columnMap, tableName, this, columnNames, columns, entries, null);
				}
				// When lists.b() is positive, Y builds from the merged lists the entries that are
				// passed to v.
				skip = lists.b() <= 0;
				if (!skip) {
					entries = Y(lists);
				}
				records = this.v(columns, listNode, entries, namespaceUri, isCustom ? table.GetExtraInfo("other:internalid") : "", "");
			}
			t operation = null;
			bool useAsync = false;
			// The operation type follows the Nvw.kB connection property: Nwe when it reads as
			// true, NwN otherwise.
			skip = hy.ua(bdb.GetConnectionProperty(Nvw.kB));
			if (!skip) {
				useAsync = hy.r(bdb.GetConnectionProperty(Nvw.kB), false);
			}
			skip = !useAsync;
			if (!skip) {
				operation = new Nwe();
			} else {
				operation = new NwN();
			}
			skip = !(this.F.GetUpdate().GetSelect() == null);
			// In the single-row path, the one record is stored under record# and earlier results
			// in base.C are cleared. After Q, results are read back by g when the operation is
			// Nwe, or by UpdateResults otherwise.
			if (!skip) {
				bda.cF("record#", records.g(0));
				base.C.Clear();
				this.Q(operation, a, bda, (Ae) this);
				skip = !useAsync;
				if (!skip) {
					this.g(tableName, true);
				} else {
					this.UpdateResults();
				}
			} else {
				this.S(tableName, operation, records, this, true, hy.ua(listName), this.F.GetUpdate().GetSelect().GetTableName());
			}
		}

		/// <summary>
		/// Folds each row's column values into the list object for its record. Custom tables share
		/// the customList entry, other tables are keyed by the row's internalid, and rows with no
		/// matching key are skipped. Mapped columns are written as XML under the list node. List
		/// columns are placed by listid, or by the slot whose valueid matches; every other column
		/// goes to cF.
		/// </summary>
		private void MergeListValues(Lt<string, NhS> lists, NhS[] rows, NDL<string> listColumns, Lt<string, string> columnMap, NwB listNode, bool isCustom) {
			for (int x = 0; x < rows.Length; x++) {
				NhS row = rows[x];
				string key = isCustom ? "customList" : row.mF("internalid");
				string listId = row.mF("listid");
				string valueId = row.mF("valueid");
				bool skip = lists.ContainsKey(key);
				if (!skip) {
					continue;
				}
				NhS list = lists.E(key);
				string[] names = row.mB();
				// valueIndex is reset for each row and, once found, reused for that row's later
				// columns. The lookup loop does not stop at a match, so when several slots share
				// the valueid, the last one is kept.
				int valueIndex = -1;
				for (int i = 0; i < names.Length; i++) {
					skip = !columnMap.ContainsKey(names[i].ToLower());
					if (!skip) {
						string path = columnMap.E(names[i].ToLower());
						NwB node = listNode;
						// The mapped path is walked one underscore-separated part at a time,
						// descending through h; addressbook_addr1 visits addressbook, then addr1.
						// An underscore at position 0 does not split the path, so such a path is
						// used whole.
						for (; path.Length > 0;) {
							string part = "";
							skip = path.IndexOf('_') > 0;
							if (!skip) {
								part = path;
							} else {
								part = NgU.k(path, 0, path.IndexOf('_'));
							}
							node = this.h(node, part);
							skip = path.IndexOf('_') > 0;
							if (!skip) {
								path = NgU.E(path, part.Length);
							} else {
								path = NgU.E(path, part.Length + 1);
							}
						}
						eBt writer = new eBt();
						writer.h("ResolveXPathOnSet=false");
						writer.z(row.cB(names[i], 0));
						Lt<string, string> namespaces = new Lt<string, string>();
						namespaces.E("platformMsgs", string.Format("urn:messages_{0}.platform.webservices.netsuite.com", NcU.I(bdb)));
						namespaces.E("platformCore", string.Format("urn:core_{0}.platform.webservices.netsuite.com", NcU.I(bdb)));
						namespaces.E("platformCommon", string.Format("urn:common_{0}.platform.webservices.netsuite.com", NcU.I(bdb)));
						writer.P("/[1]");
						string xml = this.M(node, "            ", writer, false, namespaces, false);
						// listid is treated as 1-based, so a listid of 3 writes to slot 2.
						int position = hy.uL(listId);
						list.Hc(names[i], xml, position - 1);
					} else {
						skip = !listColumns.Contains(names[i].ToLower()) || hy.ua(listId);
						if (!skip) {
							int position = hy.uL(listId);
							list.Hc(names[i], row.cB(names[i], 0), position - 1);
						} else {
							skip = !listColumns.Contains(names[i].ToLower()) || hy.ua(valueId);
							if (!skip) {
								skip = valueIndex > -1;
								if (!skip) {
									for (int k = 0; k < list.mS("valueid"); k++) {
										skip = !valueId.Equals(list.cB("valueid", k));
										if (!skip) {
											valueIndex = k;
											list.Hc(names[i], row.cB(names[i], 0), valueIndex);
										}
									}
								} else {
									list.Hc(names[i], row.cB(names[i], 0), valueIndex);
								}
							} else {
								list.cF(names[i], row.cB(names[i], 0));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For each collected result, passes source.W() to the target taken from R.mH(). It records
		/// baseref_internalid under netsuite:internalid on the context when hy.ua does not hold for
		/// it, and calls context.mc() once per result.
		/// </summary>
		private void UpdateResults() {
			for (int i = 0; i < base.C.k(); i++) {
				NhS result = base.C.g(i);
				Nee source = ((NhL) (object) result).E();
				Nee target = ((NhL) (object) R.mH()).E();
				target.t(source.W());
				bool skip = hy.ua(result.mF("baseref_internalid"));
				if (!skip) {
					context.eL("netsuite:internalid", result.mF("baseref_internalid"));
				}
				context.mc();
			}
		}

		/// <summary>
		/// Appends to base.C, which O clears before calling Q with this object as the Ae and which
		/// UpdateResults reads afterward.
		/// </summary>
		public void GR(NhS a) {
			base.C.Add(a);
		}
	}
}
