/*
 * Reads rows from a remote table by building a connection item in Exec and handing it to the
 * "sapGetTable" call, while FireItem receives the rows. Exec merges the input and connection
 * settings, works out the batch size, the limit and the starting row, and loads the table's column
 * metadata to build the column list and the per-column details. It then calls either the row fetch
 * or the row-count call. FireItem cuts each raw row into fields using offsets reported with the
 * first row, normalizes the values, marks where the next page starts at the end of a batch and
 * pushes the item. Exec must run first, because it fills context, _colsDetails and the paging
 * fields that FireItem reads.
 */
using System;
using System.Text;
using Lookups;
using MelmeTro;
using MelmeTro.SapadoOps;

namespace MelmeTro.SapadoOps {
	public class RFCGetTable : Core, RSBOperation, RSBCallback {

		#region Operation Info
		/// <summary>
		/// Returns a fixed descriptor of the operation's inputs and outputs; the padding spaces
		/// inside the strings are part of the returned text.
		/// </summary>
		public string Info() {
			return new StringBuilder()
			.Append("<rsb:info")
			.Append("                     desc='Reads rows using RFC GetTables.'>")
			.Append("<input name='table'           desc='The name of the table.' />")
			.Append("<input name='*'               desc='Inputs may vary for various operations.' />")
			.Append("<output name='id'             desc='Id of the returned row.' />")
			.Append("<output name='*'              desc='Rows may be returned with many values.' />")
			.Append("</rsb:info>")
			.ToString();
		}
		#endregion

		#region Instance Variables
		/// <summary>
		/// Static, so all instances share it: it maps a query's _hashcode to its connection's
		/// _hashcode. Exec adds an entry and removes it only when it closes the connection after
		/// the last page.
		/// </summary>
		static ColumnMap CONN_CACHE = new ColumnMap();
		private RSBContext context;
		private string langMode = "";
		private string lastQueryCodeFormat = "SAP";
		private int limit = 1000;		// Number of rows to return at a time
		private int offset = 0;			// For paging, which row # to return first
		/// <summary>
		/// Rows requested per backend call. Exec may shrink it to the rows left under the limit,
		/// and FireItem compares rowIndex against it to detect the last row of a batch.
		/// </summary>
		private int _sapRowsPerCall = 100000;
		/// <summary>
		/// Absolute row number where this call starts: the query Offset, replaced by rows@next when
		/// paging continues.
		/// </summary>
		private int currRowCount = 0;
		/// <summary>
		/// 1-based position of the next row within the current call, so after n rows it is n+1.
		/// </summary>
		private int rowIndex = 1;
		private bool _retrieveCount = false;
		private RSBItem[] _tableCols = null;
		/// <summary>
		/// Per-column details, put into raw-row order by FireItem when the first row arrives.
		/// </summary>
		private ColumnList _colsDetails = new ColumnList();
		internal RSBItem connectionItem = null;
		#endregion

		#region Original Query
		public void Exec( RSBContext ctx ) {
			context = ctx;

			// Get the connection
			RSBItem conn= ctx.CreateItem();
			Conversions.CopyItem(ctx.GetInputItem(), conn, false);
			MelmeTro.SapadoOps.Connection.SetupConnection(ctx, conn);
			// The table name reaches the backend call as the domain attribute.
			conn.SetAttr("domain", ctx.GetInput("table"));

			// Get the query and connection details
			RSBLanguageService iqlSvc = (RSBLanguageService)ctx.GetService("language.service");
			RSBItem query = iqlSvc.GetItem("_query");
			RSBItem connection = iqlSvc.GetItem("_connection");
			connectionItem = iqlSvc.GetItem("_connection");
			// Lower-cased so FireItem can test for an empty or "null" mode, in which initial
			// values and empty fields are dropped.
			langMode = connectionItem.GetAttr("initialvaluemode");
			if (!Conversions.IsEmptyString(langMode)) {
				langMode = langMode.ToLower();
			}
			if (!Conversions.IsEmptyString(connectionItem.GetAttr("LangCodeFormat")) ) {
				lastQueryCodeFormat = connectionItem.GetAttr("LangCodeFormat");
				// Normalized so FireItem can compare exactly, e.g. "iso 639-1" becomes "ISO639-1".
				lastQueryCodeFormat = lastQueryCodeFormat.ToUpper().Replace(" ", "");
			}

			// A positive pagesize replaces the default of 100000. A zero or negative value is kept
			// for the default read function, and other functions get 0; a non-positive batch later
			// lets the limit decide the size.
			if (!Conversions.IsEmptyString(connection.GetAttr("pagesize"))) {
				int conPS = RSBUtils.GetAsInt(connection.GetAttr("pagesize"));
				if (conPS > 0) {
					_sapRowsPerCall = conPS;
				} else {
					if (Conversions.IsEmptyString(connectionItem.GetAttr("readtablefunction")) ||
						connectionItem.GetAttr("readtablefunction").ToLower().Equals("rfc_read_table")) {
						_sapRowsPerCall = conPS;
					} else {
						_sapRowsPerCall = 0;
					}
				}
			}
			// SOAP connections are capped at 5000 rows per call.
			if (!Conversions.IsEmptyString(connectionItem.GetAttr("connectiontype")) && connectionItem.GetAttr("connectiontype").ToLower().Equals("soap") &&
				_sapRowsPerCall > 5000) {
				_sapRowsPerCall = 5000;
			}
			if (!Conversions.IsEmptyString(query.GetAttr("Offset"))) {
				offset = Conversions.ToInt(query.GetAttr("Offset"));
				currRowCount = offset;
			}
			// A rows@next input, set by FireItem on the previous page, overrides the offset as the
			// starting row.
			if (ctx.GetInput("rows@next") != null && !ctx.GetInput("rows@next").Equals("")) {
				currRowCount = RSBUtils.GetAsInt(ctx.GetInput("rows@next"));
			}
			conn.SetAttr("rowindex", "" + currRowCount);
			// The connection's max rows sets the limit unless a query cache is configured, in
			// which case there is no limit (-1). A non-positive max also means no limit, and an
			// explicit query limit overrides both.
			if (!Conversions.IsEmptyString(Connection.GetMaxRows(ctx)) &&
				Conversions.IsEmptyString(connectionItem.GetAttr("querycache"))) {
				if (RSBUtils.GetAsInt(Connection.GetMaxRows(ctx)) > 0) {
					limit = RSBUtils.GetAsInt(Connection.GetMaxRows(ctx));
				} else {
					limit = -1;
				}

			} else if (!Conversions.IsEmptyString(connectionItem.GetAttr("querycache"))) {
				limit = -1;
			}
			if (!Conversions.IsEmptyString(query.GetAttr("limit"))) {
				limit = RSBUtils.GetAsInt(query.GetAttr("limit"));
			}

			_retrieveCount = Conversions.GetAsBool(query.GetAttr("SAPCount"), false);
			// Count mode applies only when the read function is not RFC_READ_TABLE; otherwise
			// _retrieveCount is reset and rows are read normally.
			if (_retrieveCount && !Connection.GetReadTableFunction(ctx).Equals("RFC_READ_TABLE")) {
				// If they want to retrieve the count, only ask for the row count
				conn.SetAttr("rowcount", "-1");
				currRowCount = 1;
				limit = 1;

			} else {
				_retrieveCount = false;
				// Shrinks the batch to the rows left under the limit when it would overrun the
				// limit or is non-positive. Example: limit 1000, offset 0, start 0, batch 100000:
				// 1000 < 100000, so the batch becomes 1000 - 0 = 1000. With start 500 and batch
				// 300, 1000 < 800 is false and the batch stays 300.
				if (limit > 0 && 
					(limit + offset < currRowCount + _sapRowsPerCall || _sapRowsPerCall <= 0)) {
					_sapRowsPerCall = limit - (currRowCount - offset);
				}
				conn.SetAttr("rowcount", "" + _sapRowsPerCall);
			}

			// Get list of columns
			string columns = query.GetAttr("selectcolumns");
			ColumnList reqCols = new ColumnList();
			// Requested names are trimmed and upper-cased. A "*" anywhere empties the list, and an
			// empty list below keeps every table column.
			string[] colArr = columns.Split(',');
			for (int ci=0; ci<colArr.Length; ci++) {
				colArr[ci] = colArr[ci].Trim();
				if (colArr[ci].Equals("*")) { // if * was included, clear the req. cols and allow all to be returned
					reqCols = new ColumnList();
					break;
				}
				reqCols.Add(colArr[ci].ToUpper());
			}

			// Get Table Columns from SAP
			RSBItem schConn = ctx.CreateItem();
			schConn.SetAttr("connectionobject", connectionItem.GetAttr("connectionobject"));
			schConn.SetAttr("query:table", ctx.GetInput("table"));
			// Column metadata comes from a separate feed that uses the same connection object.
			_tableCols = ctx.GetFeed("sapadoGetTableColumns", schConn);
			ColumnList otherCols = new ColumnList();
			ColumnMap colLengths = new ColumnMap();
			int rowSize = 0;
			string currCol = "";
			// Builds a ColumnInfo2 for each kept column and sums lengths into rowSize; currCol
			// collects the names to send, using the properties attribute instead of the column
			// name when present.
			for (int i = 0; i < _tableCols.Length; i++) {
				string cn = _tableCols[i].GetAttr("columnname").ToUpper();
				if (reqCols.GetSize() > 0 && !reqCols.Contains(cn)) { // skip if user didn't specify this column
					continue;
				}

				string colType = _tableCols[i].GetAttr("datatype").ToUpper();
				string colQType = _tableCols[i].GetAttr("other:datatype");
				if (!Conversions.IsEmptyString(colQType)) {
					colQType = colQType.ToUpper();
				}

				string voeProps = _tableCols[i].GetAttr("properties");
				string tableCol = cn;
				if (voeProps != null && !voeProps.Equals("")) {
					otherCols.Add(_tableCols[i]);
					tableCol = voeProps;
				}
				ColumnInfo2 iqi = new ColumnInfo2();
				iqi.Name = cn;
				iqi.DataType = colType;
				if (!Conversions.IsEmptyString(colQType)) {
					iqi.OtherDataType = colQType;
				}
				string initialVal = "";

				// When other:leng is set, the length is other:leng for the default read function
				// and other:outputlen otherwise.
				if (!Conversions.IsEmptyString(_tableCols[i].GetAttr("other:leng"))) {
					int dataLeng = Conversions.ToInt(_tableCols[i].GetAttr("other:outputlen"));
					if (Conversions.IsEmptyString(connectionItem.GetAttr("readtablefunction")) ||
						connectionItem.GetAttr("readtablefunction").ToLower().Equals("rfc_read_table")) {
						iqi.Length = Conversions.ToInt(_tableCols[i].GetAttr("other:leng"));
					} else {
						iqi.Length = dataLeng;
					}
					initialVal = _tableCols[i].GetAttr("other:initialvalue");
				} else if (!Conversions.IsEmptyString(_tableCols[i].GetAttr("other"))) {
					// Otherwise the other attribute is split on commas. Token 1 is the length, and
					// token 2 is the initial value with its first and last characters stripped. A
					// value ending in "..." is expanded by repeating its first character length
					// times, e.g. "5" and "'0...'" give "0..." and then "00000".
					string[] caps = Conversions.Tokenize(_tableCols[i].GetAttr("other"), ",");
					if (caps.Length >= 3) {
						initialVal = caps[2];
						if (initialVal.Length > 2) {
							initialVal = initialVal.Substring(1, initialVal.Length-2);
						}
						if (initialVal.EndsWith("...")) {
							char initChar = initialVal[0];
							initialVal = "";
							int leng = Int32.Parse(caps[1]);
							for (int il=0; il<leng; il++) {
								initialVal += initChar;
							}
						}
					}
					iqi.Length = Conversions.ToInt(caps[1]);
				}
				if (initialVal != null && !initialVal.Equals("")) {
					iqi.InitialValue = initialVal;
				}
				_colsDetails.Add(iqi);
				if (currCol.Length > 0) {
					currCol += ",";
				}
				currCol += tableCol;
				colLengths.Add(_tableCols[i].GetAttr("columnname"), iqi.Length);
				rowSize += iqi.Length;
			}
			// The column list sent is one of three: all gathered names for "*"; "*" for a lone
			// COUNT( expression; otherwise the requested names in request order, mapped to
			// properties names, skipping COUNT( entries, with rowSize recomputed from just those
			// columns.
			if (columns.Equals("*")) {
				columns = currCol; // replace the '*'
			} else if (columns.ToUpper().Contains("COUNT(") && columns.IndexOf(",") == -1) { // if there is only one column (ex. COUNT(*)), don't sub. a value.
				columns = "*";
			} else {
				rowSize = 0;
				columns = "";
				for (int i=0; i<reqCols.GetSize(); i++) {
					string colName = (string)reqCols.Get(i);
					string newColName = colName.ToUpper();
					if (colName.StartsWith("COUNT(")) { // will cause an error if we try to return this column
						continue;
					}

					if (colLengths.ContainsKey(newColName)) {
						rowSize += (int)colLengths.Get(newColName);
					}

					for (int ci2=0; ci2<otherCols.GetSize(); ci2++) {
						RSBItem otherCol = (RSBItem)otherCols.Get(ci2);
						string vCol = otherCol.GetAttr("columnname").ToUpper();
						if (vCol.Equals(newColName)) {
							newColName = otherCol.GetAttr("properties").ToUpper();
						}
					}

					if (columns.Length > 0) {
						columns += ",";
					}
					columns += newColName;
				}
			}

			// Per the error text, the default read function returns at most 512 bytes per row, so
			// the summed column lengths are checked before any call.
			if (rowSize > 512 && Connection.GetReadTableFunction(ctx).Equals("RFC_READ_TABLE")) {
				throw new OperationException("You have selected to return "+rowSize+" bytes worth of data per row. However, SAP only allows 512 bytes to be returned. Please select fewer columns. If you need to select more than 512 bytes of data, you can install the Z_CUSTOM_READ_TABLE function to SAP and update the connection to refer to it.");
			}

			conn.SetAttr("cols", columns);

			conn.SetAttr("query", query.GetAttr("sapcriteria"));
			// The connection hash is recorded under the query hash, and the query hash travels as
			// connectionguid for later calls.
			if (!CONN_CACHE.ContainsKey(query.GetAttr("_hashcode"))) {
				CONN_CACHE.Add(query.GetAttr("_hashcode"), connectionItem.GetAttr("_hashcode"));
			}
			conn.SetAttr("connectionguid", query.GetAttr("_hashcode")); // Also set, so that aggregate functions can use the correct connection

			// Execute Real Query
			if (!_retrieveCount) {
				// The close check below reads rowIndex, which FireItem advances for each row
				// pushed.
				ctx.Call("sapGetTable", conn, this);

				// cleanup the global cache
				if (currRowCount+rowIndex >= limit+offset) {
					ctx.Call("sapCloseConnection", conn, this);
					CONN_CACHE.Remove(query.GetAttr("_hashcode"));
				}

			} else {
				ctx.Call("sapGetRowCount", conn, this);
			}

		}

		public void FireItem(RSBItem item) {
			if (_retrieveCount) {
				// Count mode pushes a single item carrying only the count output.
				context.SetOutput("count", item.GetAttr("sap:count"));
				context.PushItem();

			} else {
				// Reorders the column details by the offsets and lengths reported with the first row
				if (_colsDetails.GetSize() > 1) {
					ColumnInfo2 scol1 = (ColumnInfo2)_colsDetails.Get(0);
					ColumnInfo2 scol2 = (ColumnInfo2)_colsDetails.Get(1);
					// Two zero offsets mark the first row of this result. After reordering, the
					// offsets hold the reported values, so the rebuild runs once. Columns not
					// named in sap:colnames are dropped from the list.
					if (scol1.Offset == 0 && scol2.Offset == 0) { // if this is the first row of these results
						string[] colsOffs = Conversions.Tokenize(item.GetAttr("sap:colnames"), ",");
						string[] offsets = Conversions.Tokenize(item.GetAttr("sap:coloffsets"), ",");
						string[] colsLengs = Conversions.Tokenize(item.GetAttr("sap:collengths"), ",");

						ColumnList newList = new ColumnList();
						for (int i = 0; i < colsOffs.Length; i++) {
							for (int ic=0; ic<_colsDetails.GetSize(); ic++) {
								ColumnInfo2 si = (ColumnInfo2)_colsDetails.Get(ic);
								if (colsOffs[i].Equals(si.Name)) {
									si.Offset = Conversions.ToInt(offsets[i]);
									si.Length = Conversions.ToInt(colsLengs[i]);
									newList.Add(si);
									_colsDetails.Remove(ic);
									ic--;
									break;
								}
							}
						}
						_colsDetails = newList;
					}
				}

				string rawLine = item.GetAttr("sap:rawdata");
				// The raw row is read first because clearing the sap:* attributes removes it from
				// the item.
				item.ClearAttrs("sap:*"); // remove unneeded SAP attrs

				for (int i = 0; i < _colsDetails.GetSize(); i++) {
					ColumnInfo2 si = (ColumnInfo2)_colsDetails.Get(i);
					String val = "";
					// A field starting past the end of the row stays empty. One running past the
					// end takes the rest of the row; otherwise Offset and Offset+Length go to the
					// helper.
					if (rawLine.Length > si.Offset) {
						val = (rawLine.Length < (si.Offset+si.Length)) ? CertificateTextHelper.Substring(rawLine, si.Offset) : CertificateTextHelper.Substring(rawLine, si.Offset, (si.Length + si.Offset));
					}
					// In empty or "null" mode, a field equal to its column's initial value is left
					// unset. Multi-word initial values are compared with the untrimmed field,
					// single-word ones with the trimmed field.
					if (si.InitialValue != null && connectionItem != null &&
						(Conversions.IsEmptyString(langMode) || langMode.Equals("null"))) {
						if (si.InitialValue.IndexOf(" ") > -1) { // if the initial value is longer than one word, don't compare it exactly.
							if (si.InitialValue.Equals(val)) { // SAP hasn't filled in the real value yet, don't use it
								continue;
							}
						} else if (si.InitialValue.Equals(val.Trim())) {
							continue;
						}
					}
					val = val.Trim();

					// Converted only for ISO639 formats and one-character values: the character is
					// found in SAP_LANGUAGE_CODES and replaced by the entry at the same index of
					// ISO3691_LANGUAGE_CODES. Unmatched codes stay as they are.
					if (si.DataType.Equals("STRING") && si.OtherDataType.Equals("LANG")) {
						if (lastQueryCodeFormat.Equals("ISO639") || lastQueryCodeFormat.Equals("ISO639-1")) {
							if (!Conversions.IsEmptyString(val) && val.Length == 1) {
								char orig = val[0];
								for (int li = 0; li < SAP_LANGUAGE_CODES.Length; li++) {
									if (SAP_LANGUAGE_CODES[li] == orig) {
										val = ISO3691_LANGUAGE_CODES[li];
										break;
									}
								}
							}
						}
					} else if (si.DataType.Equals("DOUBLE") || si.DataType.Equals("INTEGER") || si.DataType.Equals("DECIMAL")) {
						if (!Conversions.IsEmptyString(val)) { // move the '-' into the correct location
							// Spaces are removed first, e.g. "123.45 -" becomes "123.45-" and then
							// "-123.45".
							if (val.EndsWith("-")) {
								val = val.Replace(" ", "");
								val = val.Substring(0, val.LastIndexOf("-"));
								val = "-" + val;
							}
						}
					} else if (si.DataType.Equals("DATE") && val.Length >= 8 && Conversions.IsNumber(val)) {
						int year = RSBUtils.GetAsInt(val.Substring(0, 4));
						int month = RSBUtils.GetAsInt(val.Substring(4, 2));
						int day = RSBUtils.GetAsInt(val.Substring(6, 2));
						if (year > 0 && month > 0 && month < 13 && day > 0 && day < 32) {
							SapDateTime dt = new SapDateTime(year, month, day);
							val = dt.ToString();
						} else {
							continue;
						}
					} else if (si.DataType.Equals("TIME") && val.Length >= 6 && Conversions.IsNumber(val)) {
						int hour = RSBUtils.GetAsInt(val.Substring(0, 2));
						int minute = RSBUtils.GetAsInt(val.Substring(2, 2));
						int second = RSBUtils.GetAsInt(val.Substring(4, 2));
						if (hour >= 0 && hour <= 23 && minute >= 0 && minute < 60 && second >= 0 && second < 60) {
							SapDateTime dt = new SapDateTime(1, 1, 1, hour, minute, second);
							val = dt.ToString("");
						} else {
							continue;
						}
					}

					// Empty fields are left unset in empty or "null" mode and set as empty strings
					// in any other mode.
					if (val.Equals("") && (Conversions.IsEmptyString(langMode) || langMode.Equals("null"))) {
						continue;
					} else {
						val = val.Trim();
						item.SetAttr(si.Name, val);
					}
				}

				// At the last row of a full batch, rows@next tells the caller where the next page
				// starts, e.g. start 0 and batch 300 give 300. With a positive limit it is set
				// only while that is below limit+offset.
				if (rowIndex == _sapRowsPerCall) {
					if (limit > 0) {
						if (currRowCount+rowIndex < limit+offset) {
							item.SetAttr("rows@next", (currRowCount + rowIndex) + "");
						}
					} else {
						item.SetAttr("rows@next", (currRowCount + rowIndex) + "");
					}
				}

				// Continue on to results
				rowIndex++;
				context.PushItem();
			}
		}
		#endregion
	}
}

namespace Lookups {
	/// <summary>
	/// Holds one output column's name, types, initial value and its slice of the raw row. Exec
	/// fills it from metadata, and FireItem overwrites Offset and Length from the first row.
	/// </summary>
	sealed class ColumnInfo2 {
		public String Name = "";
		public String InitialValue = null;
		public String DataType = "";
		public String OtherDataType = "";
		public int Length = 0;	// size as displayed to end-user
		public int Offset = 0;	// location of alpha-numeric data in raw sap string
	}
}
