/*
 * Runs a SELECT as a NetSuite web-services search. It registers the table's columns and builds a
 * search XML request from criteria that NpD derives from the SELECT. When the context carries a
 * rows@next token, it asks for that page of an earlier search instead. The request goes through Q
 * with this object as the row sink, and rows handed to GR pile up in base.C, which is cleared
 * before each request. Afterwards O either reports a single count (CountOnly) or walks the rows,
 * turning prefixed response names and mapped internal column names into output columns. MapColumns
 * must run before WriteColumns, because WriteColumns reads the map stored under the table name.
 */
using System;
using System.Data.CData.NetSuite;
using CData.Sql;

namespace dno160F
{
	internal class NcZ : NcU, t, Ae
	{
        /// <summary>
        /// Per-table maps from lowercased response key to column; MapColumns fills one in O and
        /// WriteColumns reads it back by table name.
        /// </summary>
        private Lt<string, Lt<string, ColumnInfo>> columnMaps = new Lt<string, Lt<string, ColumnInfo>>();
        /// <summary>
        /// Columns whose data type is 5; rebuilt in both branches of O before any row is written.
        /// </summary>
        private LX<ColumnInfo> dateColumns = new LX<ColumnInfo>();
        private string tableName = "";
        private string apiVersion = "";
        /// <summary>
        /// Value returned by NpD.I(); "CountOnly" and "InlineCount" change the page size and what
        /// is written out.
        /// </summary>
        private string countMode = "";

        public string i()
		{
			string text = "";
			return text;
		}

		public void O(NNv context)
		{
			E(context);
			string query = "";
			apiVersion = NcU.I(bdb);
			NpD parser = new NpD();
			parser.r(bdb);
			// Only SELECT is handled here; other statement kinds are rejected with the original
			// statement text.
			if (F.GetStatementType() != StatementType.SELECT)
			{
				throw Nvo.v("500", "Unsupported request: {0}.", new object[1]
				{
					F.GetOriginal()
				});
			}
			parser.b(F.GetSelect().GetTable().GetAlias(), gh.d((IDataConnection)context.me("connection"), (string)null, (string)null, F.GetStatement().GetTableName(), true, true));
			parser.r(F.GetSelect().GetTable().GetAlias(), gh.h(context, F.GetSelect().GetTableName()));
			tableName = F.GetStatement().GetTableName();
			bool listAndRetrieve = false;
			// Read once here; the flag only matters on the first-page path further down, where it
			// turns bodyfieldsonly off unless the query is CountOnly.
			if (!hy.ua(bdb.GetConnectionProperty(Nvw.k)))
			{
				string connectionProperty = bdb.GetConnectionProperty(Nvw.k);
				if (NgU.M(connectionProperty, "ListAndRetrieve"))
				{
					listAndRetrieve = true;
				}
			}
			Lt<string, ColumnInfo> columnMap = new Lt<string, ColumnInfo>();
			bda.cF("connectionobject", bdb.vq());
			bda.cF("query:table", tableName);
			ColumnInfo[] columnInformation = gh.j(context, tableName);
            MapColumns(columnInformation, columnMap);
            columnMaps.E(tableName, columnMap);
            bda.cF("limit", "" + F.GetSelect().GetLimit());
            // Page size comes from the connection property when set, otherwise 100; CountOnly then
            // overrides it with 10, as only the first row's totalrecords is read.
            if (!hy.ua(bdb.GetConnectionProperty(Nvw.N)))
            {
                bda.cF("pagesize", bdb.GetConnectionProperty(Nvw.N));
            }
            else
            {
                bda.cF("pagesize", "" + 100);
            }

            countMode = parser.I();
            if (countMode.Equals("CountOnly"))
            {
                bda.cF("pagesize", "10");
            }

            // A rows@next value has the form searchId|pageIndex, as written by WriteRow; when it
            // is present, query building is skipped and that page of the existing search is
            // fetched.
            if (!hy.ua(context.xn("rows@next")))
			{
				string[] parts = hy.xH(context.xn("rows@next"), '|');
				string searchId = parts[0];
				string pageIndex = parts[1];
				dateColumns = GetDateColumns(columnInformation);
				FetchPage(searchId, pageIndex);
			}
			else
			{
                if (listAndRetrieve && !countMode.Equals("CountOnly"))
                {
                    bda.cF("bodyfieldsonly", "false");
                }

                t requestor = new Nvk();
				// The record namespace here and the message namespace ({0} in the template) both
				// embed apiVersion.
				string searchNamespace = string.Format("urn:sales_{0}.transactions.webservices.netsuite.com", apiVersion);
				string criteria = "";
				string extraCriteria = "";
				// SearchName, when given, is passed to the parser and also becomes the xsi:type of
				// searchRecord in the template.
				string searchName = context.xn("SearchName");
				if (!hy.ua(searchName))
				{
					parser.P(searchName);
				}
                parser.t(F.GetSelect());
                criteria = parser.C();
                dateColumns = GetDateColumns(columnInformation);
				// Stays empty unless a saved search id is supplied, so the attribute is only added
				// then.
				string savedSearchAttribute = "";
				if (!hy.ua(context.xn("savedsearchid")))
				{
					savedSearchAttribute = " platformSearch:savedSearchId=\"" + hy.Op(context.xn("savedsearchid")) + "\"";
				}
				// Placeholders: {0} API version, {1} record namespace, {2} search type, {3}
				// optional saved-search attribute, {4} criteria from the parser, {5} extra
				// criteria, which stays empty here.
				query = "<search xmlns=\"urn:messages_{0}.platform.webservices.netsuite.com\">\r\n  <searchRecord xmlns:platformSearch=\"{1}\" xsi:type=\"platformSearch:{2}\"{3}>\r\n{4}{5}  </searchRecord>\r\n</search>";
				query = string.Format(query, apiVersion, searchNamespace, searchName, savedSearchAttribute, criteria, extraCriteria);
				bda.cF("query", query);
				// Clearing first keeps rows from an earlier request out of the results, since GR
				// appends to base.C.
				base.C.Clear();
				Q(requestor, context, bda, this);
			}
            // CountOnly emits a single record holding count, taken from the first returned row's
            // totalrecords, or 0 when nothing came back.
            if (countMode.Equals("CountOnly"))
            {
                if (base.C.k() > 0)
                {
                    NhS firstRow = base.C.g(0);
                    context.eL("count", firstRow.mF("totalrecords"));
                }
                else
                {
                    context.eL("count", "0");
                }

                context.mc();
            }
            else
            {
                WriteRows();
            }
		}

		/// <summary>
		/// Asks for one page of an earlier search by id and page index, through an NvZ requestor
		/// rather than the Nvk search requestor, with R as the context.
		/// </summary>
		private void FetchPage(string searchId, string pageIndex)
		{
			bda.cF("searchid", searchId);
			bda.cF("pageindex", pageIndex);
			base.C.Clear();
			Q(new NvZ(), R, bda, this);
		}

        /// <summary>
        /// Each collected row becomes one output record: WriteRow fills it and R.mc() is called
        /// after it.
        /// </summary>
        private void WriteRows()
        {
            int index = 0;
            while (index < base.C.k())
            {
                WriteRow(base.C.g(index), 0);
                R.mc();
                index++;
            }
        }

        /// <summary>
        /// Builds one output record in layers: single-valued netsuite: fields, then searchRow_
        /// fields, then internal and external ids, then mapped columns; the data-type-5 pass
        /// afterwards rewrites whatever those layers set for such columns.
        /// </summary>
        private void WriteRow(NhS row, int index)
		{
			string[] names = row.mp("netsuite:*");
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				if (row.mS(name) == 1)
				{
					string value = row.mF(name);
					// 9 is the length of the netsuite: prefix matched above; a _searchvalue part
					// is then dropped from the name.
					string columnName = NgU.E(name, 9);
					if (columnName.Contains("_searchvalue"))
					{
						columnName = columnName.Replace("_searchvalue", "");
					}
					R.eL(columnName, value);
				}
			}
			names = row.mp("netsuite:searchRow_*");
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				// 19 is the length of the netsuite:searchRow_ prefix matched above.
				string columnName = NgU.E(name, 19);
				string value = row.mF(name);
				R.eL(columnName, value);
			}
			// Keys of this shape come from MapColumns for search columns with an internalid
			// suffix.
			if (!hy.ua(row.mF("internalid_searchvalue_internalid")))
			{
				R.eL("internalid", row.mF("internalid_searchvalue_internalid"));
			}
			if (!hy.ua(row.mF("externalid_searchvalue_internalid")))
			{
				R.eL("externalid", row.mF("externalid_searchvalue_internalid"));
			}
			WriteColumns(row, tableName, index);
			// Reads back the value already set for each such column and writes it again through
			// NgU.k(value, 0, 10), the same call WriteColumns uses.
			Nge<ColumnInfo> enumerator = dateColumns.h();
			try
			{
				while (enumerator.MoveNext())
				{
					ColumnInfo column = enumerator.Current;
					string dateValue = R.mH().mF(column.GetColumnName());
					if (!hy.ua(dateValue))
					{
						R.eL(column.GetColumnName(), NgU.k(dateValue, 0, 10));
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
			if (countMode.Equals("InlineCount"))
			{
				R.eL("count", row.mF("totalrecords"));
			}
			// Writes the continuation token that O splits on '|' to fetch the next page; both
			// parts must be present.
			if (!hy.ua(row.mF("searchid")) && !hy.ua(row.mF("pageindex")))
			{
				R.eL("rows@next", row.mF("searchid") + "|" + row.mF("pageindex"));
			}
		}
		/// <summary>
		/// For each mapped key with at least index+1 values, writes the value at position index+1
		/// under the column's real name; WriteRow always passes 0, so position 1 is read.
		/// </summary>
		private void WriteColumns(NhS row, string table, int index)
		{
			Lt<string, ColumnInfo> columnMap = columnMaps.E(table);
			NDt keys = columnMap.u();
			while (keys.mZ())
			{
				string key = (string)keys.ma();
				ColumnInfo columnInfo = columnMap.E(key);
				if (row.mS(key) >= index + 1)
				{
					string value = row.cB(key, index + 1);
					if (columnInfo.GetDataType() == 5 && !hy.ua(value))
					{
						value = NgU.k(value, 0, 10);
					}
					R.eL(columnInfo.GetColumnName(), value);
				}
			}
		}

		/// <summary>
		/// Keys each column by its lowercased internal name with ',' and '.' turned into '_',
		/// unless that name is empty or equals the column name. Otherwise, if a search column is
		/// set that the name doesn't match, and the part after the first '_' is internalid or
		/// empty, the key is searchColumn_searchvalue plus _suffix. For example, a column with no
		/// internal name and search column entity gets entity_searchvalue. Columns meeting neither
		/// case stay out of the map.
		/// </summary>
		private void MapColumns(ColumnInfo[] columns, Lt<string, ColumnInfo> columnMap)
		{
			for (int i = 0; i < columns.Length; i++)
			{
				ColumnInfo columnInfo = columns[i];
				string internalName = columnInfo.GetExtraInfo("other:internalcolumnname");
				if (internalName == null)
				{
					internalName = "";
				}
				internalName = internalName.ToLower();
				string searchColumn = columnInfo.GetExtraInfo("other:searchcolumn");
				internalName = internalName.Replace(',', '_');
				internalName = internalName.Replace('.', '_');
				string originalName = internalName;
				string suffix = "";
				// The underscore must be neither first nor last, so a suffix is only taken when
				// text follows it.
				if (internalName.IndexOf('_') > 0 && internalName.IndexOf('_') < internalName.Length - 1)
				{
					suffix = NgU.E(internalName, internalName.IndexOf('_') + 1);
				}
				if (!internalName.Equals("") && !internalName.Equals(columnInfo.GetColumnName().ToLower()))
				{
					columnMap.E(internalName, columnInfo);
				}
				else if (!hy.ua(searchColumn) && !NgU.M(originalName, searchColumn) && (NgU.M(suffix, "internalid") || suffix.Equals("")))
				{
					columnMap.E(searchColumn + "_searchvalue" + (suffix.Equals("") ? "" : ("_" + suffix)), columnInfo);
				}
			}
		}

        private LX<ColumnInfo> GetDateColumns(ColumnInfo[] columns)
        {
            LX<ColumnInfo> result = new LX<ColumnInfo>();
            ColumnInfo[] items = columns;
            foreach (ColumnInfo item in items)
            {
                if (item.GetDataType() == 5)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Row sink passed to Q; each row handed over is appended to base.C.
        /// </summary>
        public void GR(NhS row)
		{
			base.C.Add(row);
		}
	}
}
